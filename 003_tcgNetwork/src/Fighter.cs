/*
 * Encodes and decodes one fighter record. It has nine optional scalar fields at tags 1 to 9 (uid,
 * then name as a string, then job, hp, maxHp, magic, maxMagic, cardNum, cardLibrary as varints)
 * and a repeated nested BattleCard list at tag 10. Scalar setters flag the field present and clear
 * the cached size. __Size and Serialize visit fields in tag order, embedding each BattleCard as
 * key, length prefix and body. Deserialize accepts fields in any order, building a new BattleCard
 * for each tag-10 entry and appending it.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	// One side of a battle: the hero and the monster cards on its board.
	public class Fighter : IProto {
		/// <summary>
		/// __size is 0 until __Size is read and again after any setter runs. __Size reads each
		/// BattleCard's own __Size twice per card, once for the prefix and once for the body.
		/// </summary>
		private int __size;
		private bool m_has_uid;
		private int m_uid;
		/// <summary>
		/// The name string is optional like the integers. Whether it is sent depends on m_has_name,
		/// not on its content.
		/// </summary>
		private bool m_has_name;
		private string m_name;
		private bool m_has_job;
		private int m_job;
		private bool m_has_hp;
		private int m_hp;
		private bool m_has_maxHp;
		private int m_maxHp;
		private bool m_has_magic;
		private int m_magic;
		private bool m_has_maxMagic;
		private int m_maxMagic;
		private bool m_has_cardNum;
		private int m_cardNum;
		private bool m_has_cardLibrary;
		private int m_cardLibrary;
		public int uid {
			get { return m_uid; }
			set { m_uid = value; m_has_uid = true; __size = 0; }
		}
		public string name {
			get { return m_name; }
			set { m_name = value; m_has_name = true; __size = 0; }
		}
		public int job {
			get { return m_job; }
			set { m_job = value; m_has_job = true; __size = 0; }
		}
		/// <summary>
		/// hp and maxHp are separate fields, each sent only if set. Nothing here ties one to the
		/// other or checks their range.
		/// </summary>
		public int hp {
			get { return m_hp; }
			set { m_hp = value; m_has_hp = true; __size = 0; }
		}
		public int maxHp {
			get { return m_maxHp; }
			set { m_maxHp = value; m_has_maxHp = true; __size = 0; }
		}
		public int magic {
			get { return m_magic; }
			set { m_magic = value; m_has_magic = true; __size = 0; }
		}
		public int maxMagic {
			get { return m_maxMagic; }
			set { m_maxMagic = value; m_has_maxMagic = true; __size = 0; }
		}
		public int cardNum {
			get { return m_cardNum; }
			set { m_cardNum = value; m_has_cardNum = true; __size = 0; }
		}
		public int cardLibrary {
			get { return m_cardLibrary; }
			set { m_cardLibrary = value; m_has_cardLibrary = true; __size = 0; }
		}
		/// <summary>
		/// Returns a copy made by ToList, and there is no battleCards_Add. To add a card, read the
		/// list, add to the copy and assign it back, which also clears __size.
		/// </summary>
		public List<BattleCard> battleCards {
			get { return m_battleCards.ToList(); }
			set { m_battleCards = value; __size = 0; }
		}
		
		/// <summary>
		/// Stays non-null unless null is assigned. __Size, Serialize and Deserialize all iterate
		/// over it or append to it directly.
		/// </summary>
		List<BattleCard> m_battleCards = new List<BattleCard>();

		public Fighter() {}
		public Fighter(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_uid) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(uid);
					}

					if (m_has_name) {
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_String(name);
					}

					if (m_has_job) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(job);
					}

					if (m_has_hp) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(hp);
					}

					if (m_has_maxHp) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(maxHp);
					}

					if (m_has_magic) {
						__size += Serializer.GetSize_Varints((6 << 3));
						__size += Serializer.GetSize_Varints(magic);
					}

					if (m_has_maxMagic) {
						__size += Serializer.GetSize_Varints((7 << 3));
						__size += Serializer.GetSize_Varints(maxMagic);
					}

					if (m_has_cardNum) {
						__size += Serializer.GetSize_Varints((8 << 3));
						__size += Serializer.GetSize_Varints(cardNum);
					}

					if (m_has_cardLibrary) {
						__size += Serializer.GetSize_Varints((9 << 3));
						__size += Serializer.GetSize_Varints(cardLibrary);
					}

					foreach (BattleCard v in m_battleCards) {
						// The key for tag 10 with wire type 2 is 82 ((10 << 3) + 2). The child's
						// length is counted twice: once as its varint prefix and once as its body.
						__size += Serializer.GetSize_Varints((10 << 3) + 2);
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
			if (m_has_uid) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, uid);
			}

			if (m_has_name) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteString(bw, name);
			}

			if (m_has_job) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, job);
			}

			if (m_has_hp) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, hp);
			}

			if (m_has_maxHp) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, maxHp);
			}

			if (m_has_magic) {
				Serializer.WriteVarints(bw, (6 << 3));
				Serializer.WriteVarints(bw, magic);
			}

			if (m_has_maxMagic) {
				Serializer.WriteVarints(bw, (7 << 3));
				Serializer.WriteVarints(bw, maxMagic);
			}

			if (m_has_cardNum) {
				Serializer.WriteVarints(bw, (8 << 3));
				Serializer.WriteVarints(bw, cardNum);
			}

			if (m_has_cardLibrary) {
				Serializer.WriteVarints(bw, (9 << 3));
				Serializer.WriteVarints(bw, cardLibrary);
			}

			// Cards are written in list order, and Deserialize appends them in the order read, so
			// order survives a round trip.
			foreach (BattleCard v in m_battleCards) {
				Serializer.WriteVarints(bw, (10 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// Each branch subtracts what it consumed. For tag 10 that is the prefix's varint plus the
		/// msgsize handed to the child.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_uid);
					m_has_uid = true;
					break;
				case 2:
					length -= Serializer.ReadString(br, out m_name);
					m_has_name = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_job);
					m_has_job = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_hp);
					m_has_hp = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_maxHp);
					m_has_maxHp = true;
					break;
				case 6:
					length -= Serializer.ReadVarints(br, out m_magic);
					m_has_magic = true;
					break;
				case 7:
					length -= Serializer.ReadVarints(br, out m_maxMagic);
					m_has_maxMagic = true;
					break;
				case 8:
					length -= Serializer.ReadVarints(br, out m_cardNum);
					m_has_cardNum = true;
					break;
				case 9:
					length -= Serializer.ReadVarints(br, out m_cardLibrary);
					m_has_cardLibrary = true;
					break;
				case 10:
					length -= Serializer.ReadVarints(br, out int __battleCards_msgsize);
					BattleCard __battleCards = new BattleCard();
					__battleCards.Deserialize(br, __battleCards_msgsize);
					length -= __battleCards_msgsize;
					m_battleCards.Add(__battleCards);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
