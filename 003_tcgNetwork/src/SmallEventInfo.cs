/*
 * Carries ten optional scalar fields, four repeated int lists and two repeated BattleCard lists
 * under tags 1 to 16, encoded with the Serializer helpers. Setters and the _Add methods all zero
 * the size cache. __Size adds up keys and values, and for each BattleCard it adds the card's own
 * __Size plus a varint length prefix. Serialize writes the fields in tag order and places each
 * card after that prefix. Deserialize gives each nested card exactly the prefixed number of bytes
 * from the shared reader.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	// One step of a battle event; attacker is "uid_position".
	public class SmallEventInfo : IProto {
		/// <summary>
		/// Zero means not computed. Setters and _Add methods both clear it, so any change is picked
		/// up on the next __Size read.
		/// </summary>
		private int __size;
		/// <summary>
		/// Each flag turns on in its setter or when its tag is decoded, and nothing turns it off.
		/// Once present, a field is sent on every later Serialize.
		/// </summary>
		private bool m_has_smallIndex;
		private int m_smallIndex;
		private bool m_has_attacker;
		private string m_attacker;
		private bool m_has_canAtk;
		private int m_canAtk;
		private bool m_has_effectType;
		private int m_effectType;
		private bool m_has_effectSuc;
		private int m_effectSuc;
		private bool m_has_suckBlood;
		private int m_suckBlood;
		private bool m_has_suckBlood2;
		private int m_suckBlood2;
		private bool m_has_playerHp;
		private int m_playerHp;
		private bool m_has_playerHp2;
		private int m_playerHp2;
		private bool m_has_buffId;
		private int m_buffId;
		public int smallIndex {
			get { return m_smallIndex; }
			set { m_smallIndex = value; m_has_smallIndex = true; __size = 0; }
		}
		public string attacker {
			get { return m_attacker; }
			set { m_attacker = value; m_has_attacker = true; __size = 0; }
		}
		public int canAtk {
			get { return m_canAtk; }
			set { m_canAtk = value; m_has_canAtk = true; __size = 0; }
		}
		public int effectType {
			get { return m_effectType; }
			set { m_effectType = value; m_has_effectType = true; __size = 0; }
		}
		public int effectSuc {
			get { return m_effectSuc; }
			set { m_effectSuc = value; m_has_effectSuc = true; __size = 0; }
		}
		public int suckBlood {
			get { return m_suckBlood; }
			set { m_suckBlood = value; m_has_suckBlood = true; __size = 0; }
		}
		public int suckBlood2 {
			get { return m_suckBlood2; }
			set { m_suckBlood2 = value; m_has_suckBlood2 = true; __size = 0; }
		}
		public int playerHp {
			get { return m_playerHp; }
			set { m_playerHp = value; m_has_playerHp = true; __size = 0; }
		}
		public int playerHp2 {
			get { return m_playerHp2; }
			set { m_playerHp2 = value; m_has_playerHp2 = true; __size = 0; }
		}
		public int buffId {
			get { return m_buffId; }
			set { m_buffId = value; m_has_buffId = true; __size = 0; }
		}
		public List<int> addBuffs {
			// Getters hand out copies, so adding to a returned list has no effect. Use the
			// matching _Add method, which also resets the cached size, or assign a whole list.
			get { return m_addBuffs.ToList(); }
			set { m_addBuffs = value; __size = 0; }
		}
		public void addBuffs_Add(int _val) {
			m_addBuffs.Add(_val); __size = 0;
		}
		public List<int> removeHandCards {
			get { return m_removeHandCards.ToList(); }
			set { m_removeHandCards = value; __size = 0; }
		}
		public void removeHandCards_Add(int _val) {
			m_removeHandCards.Add(_val); __size = 0;
		}
		public List<int> immTargets {
			get { return m_immTargets.ToList(); }
			set { m_immTargets = value; __size = 0; }
		}
		public void immTargets_Add(int _val) {
			m_immTargets.Add(_val); __size = 0;
		}
		public List<int> bossEvents {
			get { return m_bossEvents.ToList(); }
			set { m_bossEvents = value; __size = 0; }
		}
		public void bossEvents_Add(int _val) {
			m_bossEvents.Add(_val); __size = 0;
		}
		public List<BattleCard> battleCards {
			get { return m_battleCards.ToList(); }
			set { m_battleCards = value; __size = 0; }
		}
		public void battleCards_Add(BattleCard _val) {
			m_battleCards.Add(_val); __size = 0;
		}
		public List<BattleCard> handCards {
			get { return m_handCards.ToList(); }
			set { m_handCards = value; __size = 0; }
		}
		public void handCards_Add(BattleCard _val) {
			m_handCards.Add(_val); __size = 0;
		}
		
		/// <summary>
		/// The lists start empty rather than null, so a fresh message loops over nothing and its
		/// size comes to 0.
		/// </summary>
		List<int> m_addBuffs = new List<int>();
		List<int> m_removeHandCards = new List<int>();
		List<int> m_immTargets = new List<int>();
		List<int> m_bossEvents = new List<int>();
		List<BattleCard> m_battleCards = new List<BattleCard>();
		List<BattleCard> m_handCards = new List<BattleCard>();

		public SmallEventInfo() {}
		public SmallEventInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_smallIndex) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(smallIndex);
					}

					if (m_has_attacker) {
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_String(attacker);
					}

					if (m_has_canAtk) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(canAtk);
					}

					if (m_has_effectType) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(effectType);
					}

					if (m_has_effectSuc) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(effectSuc);
					}

					if (m_has_suckBlood) {
						__size += Serializer.GetSize_Varints((6 << 3));
						__size += Serializer.GetSize_Varints(suckBlood);
					}

					if (m_has_suckBlood2) {
						__size += Serializer.GetSize_Varints((7 << 3));
						__size += Serializer.GetSize_Varints(suckBlood2);
					}

					if (m_has_playerHp) {
						__size += Serializer.GetSize_Varints((8 << 3));
						__size += Serializer.GetSize_Varints(playerHp);
					}

					if (m_has_playerHp2) {
						__size += Serializer.GetSize_Varints((9 << 3));
						__size += Serializer.GetSize_Varints(playerHp2);
					}

					if (m_has_buffId) {
						__size += Serializer.GetSize_Varints((10 << 3));
						__size += Serializer.GetSize_Varints(buffId);
					}

					foreach (int v in m_addBuffs) {
						__size += Serializer.GetSize_Varints((11 << 3));
						__size += Serializer.GetSize_Varints(v);
					}

					foreach (int v in m_removeHandCards) {
						__size += Serializer.GetSize_Varints((12 << 3));
						__size += Serializer.GetSize_Varints(v);
					}

					foreach (int v in m_immTargets) {
						__size += Serializer.GetSize_Varints((13 << 3));
						__size += Serializer.GetSize_Varints(v);
					}

					foreach (int v in m_bossEvents) {
						__size += Serializer.GetSize_Varints((14 << 3));
						__size += Serializer.GetSize_Varints(v);
					}

					// Each embedded card costs a key, a varint of its length, and the body. For
					// example, a card whose __Size is 10 adds GetSize_Varints(122) +
					// GetSize_Varints(10) + 10.
					foreach (BattleCard v in m_battleCards) {
						__size += Serializer.GetSize_Varints((15 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					// Keys for the higher tags grow past 127: (16 << 3) + 2 = 130. That is why
					// each key's size comes from GetSize_Varints instead of being counted as one
					// byte.
					foreach (BattleCard v in m_handCards) {
						__size += Serializer.GetSize_Varints((16 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

				}
				return __size;
			}
		}

		public byte[] Serialize() {
			MemoryStream m = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(m);
			Serialize(bw);
			return m.ToArray();
		}
		public void Serialize(BinaryWriter bw) {
			if (m_has_smallIndex) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, smallIndex);
			}

			if (m_has_attacker) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteString(bw, attacker);
			}

			if (m_has_canAtk) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, canAtk);
			}

			if (m_has_effectType) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, effectType);
			}

			if (m_has_effectSuc) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, effectSuc);
			}

			if (m_has_suckBlood) {
				Serializer.WriteVarints(bw, (6 << 3));
				Serializer.WriteVarints(bw, suckBlood);
			}

			if (m_has_suckBlood2) {
				Serializer.WriteVarints(bw, (7 << 3));
				Serializer.WriteVarints(bw, suckBlood2);
			}

			if (m_has_playerHp) {
				Serializer.WriteVarints(bw, (8 << 3));
				Serializer.WriteVarints(bw, playerHp);
			}

			if (m_has_playerHp2) {
				Serializer.WriteVarints(bw, (9 << 3));
				Serializer.WriteVarints(bw, playerHp2);
			}

			if (m_has_buffId) {
				Serializer.WriteVarints(bw, (10 << 3));
				Serializer.WriteVarints(bw, buffId);
			}

			foreach (int v in m_addBuffs) {
				Serializer.WriteVarints(bw, (11 << 3));
				Serializer.WriteVarints(bw, v);
			}

			foreach (int v in m_removeHandCards) {
				Serializer.WriteVarints(bw, (12 << 3));
				Serializer.WriteVarints(bw, v);
			}

			foreach (int v in m_immTargets) {
				Serializer.WriteVarints(bw, (13 << 3));
				Serializer.WriteVarints(bw, v);
			}

			foreach (int v in m_bossEvents) {
				Serializer.WriteVarints(bw, (14 << 3));
				Serializer.WriteVarints(bw, v);
			}

			// The prefix is the card's own __Size, and a reader splits the stream by it. A card
			// whose size and written bytes disagreed would shift every field that follows.
			foreach (BattleCard v in m_battleCards) {
				Serializer.WriteVarints(bw, (15 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			foreach (BattleCard v in m_handCards) {
				Serializer.WriteVarints(bw, (16 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// The budget starts at the byte count this message owns, for example data.Length from the
		/// array overload. Every read subtracts what it consumed, and decoding stops when nothing
		/// is left.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					// Scalar tags overwrite the stored value and set the flag, so a repeated tag
					// leaves only its last value.
					length -= Serializer.ReadVarints(br, out m_smallIndex);
					m_has_smallIndex = true;
					break;
				case 2:
					length -= Serializer.ReadString(br, out m_attacker);
					m_has_attacker = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_canAtk);
					m_has_canAtk = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_effectType);
					m_has_effectType = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_effectSuc);
					m_has_effectSuc = true;
					break;
				case 6:
					length -= Serializer.ReadVarints(br, out m_suckBlood);
					m_has_suckBlood = true;
					break;
				case 7:
					length -= Serializer.ReadVarints(br, out m_suckBlood2);
					m_has_suckBlood2 = true;
					break;
				case 8:
					length -= Serializer.ReadVarints(br, out m_playerHp);
					m_has_playerHp = true;
					break;
				case 9:
					length -= Serializer.ReadVarints(br, out m_playerHp2);
					m_has_playerHp2 = true;
					break;
				case 10:
					length -= Serializer.ReadVarints(br, out m_buffId);
					m_has_buffId = true;
					break;
				case 11:
					length -= Serializer.ReadVarints(br, out int __addBuffs);
					m_addBuffs.Add(__addBuffs);
					break;
				case 12:
					length -= Serializer.ReadVarints(br, out int __removeHandCards);
					m_removeHandCards.Add(__removeHandCards);
					break;
				case 13:
					length -= Serializer.ReadVarints(br, out int __immTargets);
					m_immTargets.Add(__immTargets);
					break;
				case 14:
					length -= Serializer.ReadVarints(br, out int __bossEvents);
					m_bossEvents.Add(__bossEvents);
					break;
				case 15:
					// For a nested card, read its length prefix, build a fresh BattleCard, and let
					// it consume exactly that many bytes from the shared reader. Both the prefix
					// bytes and the body come off this message's budget. A 10-byte card with a
					// one-byte prefix reduces length by 11 after its key.
					length -= Serializer.ReadVarints(br, out int __battleCards_msgsize);
					BattleCard __battleCards = new BattleCard();
					__battleCards.Deserialize(br, __battleCards_msgsize);
					length -= __battleCards_msgsize;
					m_battleCards.Add(__battleCards);
					break;
				case 16:
					// Tag 16 follows the same nested path as tag 15 but lands in m_handCards. Only
					// the tag decides which list a BattleCard joins.
					length -= Serializer.ReadVarints(br, out int __handCards_msgsize);
					BattleCard __handCards = new BattleCard();
					__handCards.Deserialize(br, __handCards_msgsize);
					length -= __handCards_msgsize;
					m_handCards.Add(__handCards);
					break;
				default:
					// Unknown tags are stepped over with the full key, so newer senders can add
					// fields without breaking this reader.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
