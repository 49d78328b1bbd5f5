/*
 * Encodes and decodes one card state in protobuf wire form. It has fifteen optional int fields on
 * tags 1 to 13, 16 and 17, plus two repeated int lists on tags 14 and 15. Each scalar pairs a
 * value with an m_has_ flag that its setter raises, and only flagged fields are sized, written or,
 * after a read, marked present; list elements are always written, one key per element. Setters and
 * the _Add methods zero the cached size so __Size recounts before its next use. __Size and
 * Serialize walk the fields in the same order with the same keys.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	// A card in the fight: a monster on the board, the player itself (position 0), or, with cardIndex, a hand card a battle event changed.
	public class BattleCard : IProto {
		/// <summary>
		/// Cached byte count, with 0 meaning not yet counted. An empty card also counts to 0, so it
		/// is simply recounted on each read.
		/// </summary>
		private int __size;
		/// <summary>
		/// Each m_has_ flag records whether the matching value was set or read. A field explicitly
		/// set to 0 is therefore still sent, while one never touched is left out.
		/// </summary>
		private bool m_has_cardId;
		private int m_cardId;
		private bool m_has_fighterId;
		private int m_fighterId;
		private bool m_has_position;
		private int m_position;
		private bool m_has_uid;
		private int m_uid;
		private bool m_has_atk;
		private int m_atk;
		private bool m_has_def;
		private int m_def;
		private bool m_has_damage;
		private int m_damage;
		private bool m_has_hp;
		private int m_hp;
		private bool m_has_maxHp;
		private int m_maxHp;
		private bool m_has_curMp;
		private int m_curMp;
		private bool m_has_maxMp;
		private int m_maxMp;
		private bool m_has_auraId;
		private int m_auraId;
		private bool m_has_bHero;
		private int m_bHero;
		private bool m_has_cardIndex;
		private int m_cardIndex;
		private bool m_has_cost;
		private int m_cost;
		public int cardId {
			get { return m_cardId; }
			set { m_cardId = value; m_has_cardId = true; __size = 0; }
		}
		public int fighterId {
			get { return m_fighterId; }
			set { m_fighterId = value; m_has_fighterId = true; __size = 0; }
		}
		public int position {
			get { return m_position; }
			set { m_position = value; m_has_position = true; __size = 0; }
		}
		public int uid {
			get { return m_uid; }
			set { m_uid = value; m_has_uid = true; __size = 0; }
		}
		public int atk {
			get { return m_atk; }
			set { m_atk = value; m_has_atk = true; __size = 0; }
		}
		public int def {
			get { return m_def; }
			set { m_def = value; m_has_def = true; __size = 0; }
		}
		public int damage {
			get { return m_damage; }
			set { m_damage = value; m_has_damage = true; __size = 0; }
		}
		public int hp {
			get { return m_hp; }
			set { m_hp = value; m_has_hp = true; __size = 0; }
		}
		public int maxHp {
			get { return m_maxHp; }
			set { m_maxHp = value; m_has_maxHp = true; __size = 0; }
		}
		public int curMp {
			get { return m_curMp; }
			set { m_curMp = value; m_has_curMp = true; __size = 0; }
		}
		public int maxMp {
			get { return m_maxMp; }
			set { m_maxMp = value; m_has_maxMp = true; __size = 0; }
		}
		public int auraId {
			get { return m_auraId; }
			set { m_auraId = value; m_has_auraId = true; __size = 0; }
		}
		/// <summary>
		/// bHero is an int, not a bool, so any value round-trips, and the class gives no value a
		/// special meaning.
		/// </summary>
		public int bHero {
			get { return m_bHero; }
			set { m_bHero = value; m_has_bHero = true; __size = 0; }
		}
		/// <summary>
		/// The getter hands back a copy made by ToList, so adding to the returned list changes
		/// nothing here. To change the list, use buffList_Add or the setter, which keeps the
		/// caller's list itself as the new backing list.
		/// </summary>
		public List<int> buffList {
			get { return m_buffList.ToList(); }
			set { m_buffList = value; __size = 0; }
		}
		public void buffList_Add(int _val) {
			m_buffList.Add(_val); __size = 0;
		}
		public List<int> equipList {
			get { return m_equipList.ToList(); }
			set { m_equipList = value; __size = 0; }
		}
		public void equipList_Add(int _val) {
			m_equipList.Add(_val); __size = 0;
		}
		public int cardIndex {
			get { return m_cardIndex; }
			set { m_cardIndex = value; m_has_cardIndex = true; __size = 0; }
		}
		public int cost {
			get { return m_cost; }
			set { m_cost = value; m_has_cost = true; __size = 0; }
		}
		
		/// <summary>
		/// Both lists are created by field initializers, which run before any constructor body, so
		/// the byte[] constructor can append decoded elements to them.
		/// </summary>
		List<int> m_buffList = new List<int>();
		List<int> m_equipList = new List<int>();

		public BattleCard() {}
		public BattleCard(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_cardId) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(cardId);
					}

					if (m_has_fighterId) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(fighterId);
					}

					if (m_has_position) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(position);
					}

					if (m_has_uid) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(uid);
					}

					if (m_has_atk) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(atk);
					}

					if (m_has_def) {
						__size += Serializer.GetSize_Varints((6 << 3));
						__size += Serializer.GetSize_Varints(def);
					}

					if (m_has_damage) {
						__size += Serializer.GetSize_Varints((7 << 3));
						__size += Serializer.GetSize_Varints(damage);
					}

					if (m_has_hp) {
						__size += Serializer.GetSize_Varints((8 << 3));
						__size += Serializer.GetSize_Varints(hp);
					}

					if (m_has_maxHp) {
						__size += Serializer.GetSize_Varints((9 << 3));
						__size += Serializer.GetSize_Varints(maxHp);
					}

					if (m_has_curMp) {
						__size += Serializer.GetSize_Varints((10 << 3));
						__size += Serializer.GetSize_Varints(curMp);
					}

					if (m_has_maxMp) {
						__size += Serializer.GetSize_Varints((11 << 3));
						__size += Serializer.GetSize_Varints(maxMp);
					}

					if (m_has_auraId) {
						__size += Serializer.GetSize_Varints((12 << 3));
						__size += Serializer.GetSize_Varints(auraId);
					}

					if (m_has_bHero) {
						__size += Serializer.GetSize_Varints((13 << 3));
						__size += Serializer.GetSize_Varints(bHero);
					}

					// Repeated fields are unpacked, so each element costs its own key plus its
					// value. A buffList of [3, 7] adds 4 bytes with standard varints, written as
					// 70 03 70 07.
					foreach (int v in m_buffList) {
						__size += Serializer.GetSize_Varints((14 << 3));
						__size += Serializer.GetSize_Varints(v);
					}

					foreach (int v in m_equipList) {
						__size += Serializer.GetSize_Varints((15 << 3));
						__size += Serializer.GetSize_Varints(v);
					}

					// Tags 16 and 17 need two-byte keys, as 16 << 3 is 128 and 17 << 3 is 136,
					// both over 127; a cardIndex of 2 therefore counts 3 bytes.
					if (m_has_cardIndex) {
						__size += Serializer.GetSize_Varints((16 << 3));
						__size += Serializer.GetSize_Varints(cardIndex);
					}

					if (m_has_cost) {
						__size += Serializer.GetSize_Varints((17 << 3));
						__size += Serializer.GetSize_Varints(cost);
					}

				}
				return __size;
			}
		}

		/// <summary>
		/// Builds a fresh stream and returns its bytes; an untouched card yields an empty array.
		/// </summary>
		public byte[] Serialize() {
			MemoryStream m = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(m);
			Serialize(bw);
			return m.ToArray();
		}
		public void Serialize(BinaryWriter bw) {
			if (m_has_cardId) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, cardId);
			}

			if (m_has_fighterId) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, fighterId);
			}

			if (m_has_position) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, position);
			}

			if (m_has_uid) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, uid);
			}

			if (m_has_atk) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, atk);
			}

			if (m_has_def) {
				Serializer.WriteVarints(bw, (6 << 3));
				Serializer.WriteVarints(bw, def);
			}

			if (m_has_damage) {
				Serializer.WriteVarints(bw, (7 << 3));
				Serializer.WriteVarints(bw, damage);
			}

			if (m_has_hp) {
				Serializer.WriteVarints(bw, (8 << 3));
				Serializer.WriteVarints(bw, hp);
			}

			if (m_has_maxHp) {
				Serializer.WriteVarints(bw, (9 << 3));
				Serializer.WriteVarints(bw, maxHp);
			}

			if (m_has_curMp) {
				Serializer.WriteVarints(bw, (10 << 3));
				Serializer.WriteVarints(bw, curMp);
			}

			if (m_has_maxMp) {
				Serializer.WriteVarints(bw, (11 << 3));
				Serializer.WriteVarints(bw, maxMp);
			}

			if (m_has_auraId) {
				Serializer.WriteVarints(bw, (12 << 3));
				Serializer.WriteVarints(bw, auraId);
			}

			if (m_has_bHero) {
				Serializer.WriteVarints(bw, (13 << 3));
				Serializer.WriteVarints(bw, bHero);
			}

			// List elements go out in list order, after bHero and before cardIndex, so tag numbers
			// on the wire stay ascending.
			foreach (int v in m_buffList) {
				Serializer.WriteVarints(bw, (14 << 3));
				Serializer.WriteVarints(bw, v);
			}

			foreach (int v in m_equipList) {
				Serializer.WriteVarints(bw, (15 << 3));
				Serializer.WriteVarints(bw, v);
			}

			if (m_has_cardIndex) {
				Serializer.WriteVarints(bw, (16 << 3));
				Serializer.WriteVarints(bw, cardIndex);
			}

			if (m_has_cost) {
				Serializer.WriteVarints(bw, (17 << 3));
				Serializer.WriteVarints(bw, cost);
			}

		}

		/// <summary>
		/// Treats the whole array as one message. Reading into an instance that already holds data
		/// keeps its earlier values unless a tag overwrites them, and list elements are appended
		/// rather than replaced.
		/// </summary>
		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				// Only the field number is kept and the low three wire-type bits are dropped, so a
				// known tag is always read as a varint whatever wire type it carries.
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_cardId);
					m_has_cardId = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_fighterId);
					m_has_fighterId = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_position);
					m_has_position = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_uid);
					m_has_uid = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_atk);
					m_has_atk = true;
					break;
				case 6:
					length -= Serializer.ReadVarints(br, out m_def);
					m_has_def = true;
					break;
				case 7:
					length -= Serializer.ReadVarints(br, out m_damage);
					m_has_damage = true;
					break;
				case 8:
					length -= Serializer.ReadVarints(br, out m_hp);
					m_has_hp = true;
					break;
				case 9:
					length -= Serializer.ReadVarints(br, out m_maxHp);
					m_has_maxHp = true;
					break;
				case 10:
					length -= Serializer.ReadVarints(br, out m_curMp);
					m_has_curMp = true;
					break;
				case 11:
					length -= Serializer.ReadVarints(br, out m_maxMp);
					m_has_maxMp = true;
					break;
				case 12:
					length -= Serializer.ReadVarints(br, out m_auraId);
					m_has_auraId = true;
					break;
				case 13:
					length -= Serializer.ReadVarints(br, out m_bHero);
					m_has_bHero = true;
					break;
				case 14:
					// Each tag 14 entry adds one element, so a list with n elements arrives as n
					// separate keyed values.
					length -= Serializer.ReadVarints(br, out int __buffList);
					m_buffList.Add(__buffList);
					break;
				case 15:
					length -= Serializer.ReadVarints(br, out int __equipList);
					m_equipList.Add(__equipList);
					break;
				case 16:
					length -= Serializer.ReadVarints(br, out m_cardIndex);
					m_has_cardIndex = true;
					break;
				case 17:
					length -= Serializer.ReadVarints(br, out m_cost);
					m_has_cost = true;
					break;
				default:
					// Any other field number goes to SkipField with its whole key, and the value
					// it returns comes off the remaining length like every other read.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
