/*
 * Describes the opening of a battle: an optional battle type, the two Fighters, repeated hand
 * cards and an optional noChange integer. Fields are written in number order, with noChange (field
 * 5) after the hand cards (field 4). Setters clear the cached size so __Size is recomputed. Nested
 * objects are length-prefixed by their own __Size, so their size and write paths must stay
 * consistent.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_BattleStartInfo : IProto {
		private int __size;
		private bool m_has_battleType;
		private int m_battleType;
		private bool m_has_fighter;
		private Fighter m_fighter;
		private bool m_has_oppFighter;
		private Fighter m_oppFighter;
		private bool m_has_noChange;
		private int m_noChange;
		public int battleType {
			get { return m_battleType; }
			set { m_battleType = value; m_has_battleType = true; __size = 0; }
		}
		public Fighter fighter {
			get { return m_fighter; }
			set { m_fighter = value; m_has_fighter = true; __size = 0; }
		}
		public Fighter oppFighter {
			get { return m_oppFighter; }
			set { m_oppFighter = value; m_has_oppFighter = true; __size = 0; }
		}
		/// <summary>
		/// Returns a copy, so edits to the returned list are lost. Assign a list through the setter
		/// to replace the cards and reset the cached size.
		/// </summary>
		public List<HandCard> handCards {
			get { return m_handCards.ToList(); }
			set { m_handCards = value; __size = 0; }
		}
		public int noChange {
			get { return m_noChange; }
			set { m_noChange = value; m_has_noChange = true; __size = 0; }
		}
		
		List<HandCard> m_handCards = new List<HandCard>();

		public S2C_BattleStartInfo() {}
		public S2C_BattleStartInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_battleType) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(battleType);
					}

					if (m_has_fighter) {
						// Key (2 << 3) + 2 = 18 marks a length-delimited Fighter. A Fighter of 20
						// bytes adds 1 + 1 + 20 = 22.
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_Varints(fighter.__Size);
						__size += fighter.__Size;
					}

					if (m_has_oppFighter) {
						__size += Serializer.GetSize_Varints((3 << 3) + 2);
						__size += Serializer.GetSize_Varints(oppFighter.__Size);
						__size += oppFighter.__Size;
					}

					// Every hand card adds its own key and length prefix. An empty list adds
					// nothing and needs no presence flag.
					foreach (HandCard v in m_handCards) {
						__size += Serializer.GetSize_Varints((4 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					if (m_has_noChange) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(noChange);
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
			if (m_has_battleType) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, battleType);
			}

			if (m_has_fighter) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteVarints(bw, fighter.__Size);
				fighter.Serialize(bw);
			}

			if (m_has_oppFighter) {
				Serializer.WriteVarints(bw, (3 << 3) + 2);
				Serializer.WriteVarints(bw, oppFighter.__Size);
				oppFighter.Serialize(bw);
			}

			foreach (HandCard v in m_handCards) {
				Serializer.WriteVarints(bw, (4 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			if (m_has_noChange) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, noChange);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// Decodes until length bytes are used. Nested records are read from exactly their prefixed
		/// size, then deducted. Hand cards accumulate onto the existing list, while scalars and
		/// Fighters are overwritten.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_battleType);
					m_has_battleType = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out int __fighter_msgsize);
					Fighter __fighter = new Fighter();
					__fighter.Deserialize(br, __fighter_msgsize);
					length -= __fighter_msgsize;
					m_fighter = __fighter;
					m_has_fighter = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out int __oppFighter_msgsize);
					Fighter __oppFighter = new Fighter();
					__oppFighter.Deserialize(br, __oppFighter_msgsize);
					length -= __oppFighter_msgsize;
					m_oppFighter = __oppFighter;
					m_has_oppFighter = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out int __handCards_msgsize);
					HandCard __handCards = new HandCard();
					__handCards.Deserialize(br, __handCards_msgsize);
					length -= __handCards_msgsize;
					m_handCards.Add(__handCards);
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_noChange);
					m_has_noChange = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
