/*
 * Encodes a hand card. Scalar fields 1 to 6 use presence flags like the other messages here, while
 * field 7, equipList, is a repeated number with no flag. Each equipment entry goes out as its own
 * key and value, and reading appends every field-7 value it meets to the list. __Size, Serialize
 * and Deserialize walk the fields in the same order, and setters zero the cached size.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	// A card in hand; bHero 1 marks a hero card.
	public class HandCard : IProto {
		private int __size;
		private bool m_has_cardId;
		private int m_cardId;
		private bool m_has_cardIndex;
		private int m_cardIndex;
		private bool m_has_Atk;
		private int m_Atk;
		private bool m_has_Def;
		private int m_Def;
		private bool m_has_cost;
		private int m_cost;
		private bool m_has_bHero;
		private int m_bHero;
		public int cardId {
			get { return m_cardId; }
			set { m_cardId = value; m_has_cardId = true; __size = 0; }
		}
		public int cardIndex {
			get { return m_cardIndex; }
			set { m_cardIndex = value; m_has_cardIndex = true; __size = 0; }
		}
		public int Atk {
			get { return m_Atk; }
			set { m_Atk = value; m_has_Atk = true; __size = 0; }
		}
		public int Def {
			get { return m_Def; }
			set { m_Def = value; m_has_Def = true; __size = 0; }
		}
		public int cost {
			get { return m_cost; }
			set { m_cost = value; m_has_cost = true; __size = 0; }
		}
		public int bHero {
			get { return m_bHero; }
			set { m_bHero = value; m_has_bHero = true; __size = 0; }
		}
		/// <summary>
		/// The getter hands back a copy made by ToList, so adding to it changes nothing here; build
		/// a list and assign it instead. The setter keeps the list given, not a copy.
		/// </summary>
		public List<int> equipList {
			get { return m_equipList.ToList(); }
			set { m_equipList = value; __size = 0; }
		}
		
		/// <summary>
		/// Starts empty, so a card with no equipment writes no field-7 entries and the size loop
		/// adds nothing.
		/// </summary>
		List<int> m_equipList = new List<int>();

		public HandCard() {}
		public HandCard(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_cardId) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(cardId);
					}

					if (m_has_cardIndex) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(cardIndex);
					}

					if (m_has_Atk) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(Atk);
					}

					if (m_has_Def) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(Def);
					}

					if (m_has_cost) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(cost);
					}

					if (m_has_bHero) {
						__size += Serializer.GetSize_Varints((6 << 3));
						__size += Serializer.GetSize_Varints(bHero);
					}

					// Every element costs a key plus a value: with three entries that is three
					// keys of 7 << 3 = 56 and three varints.
					foreach (int v in m_equipList) {
						__size += Serializer.GetSize_Varints((7 << 3));
						__size += Serializer.GetSize_Varints(v);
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
			if (m_has_cardId) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, cardId);
			}

			if (m_has_cardIndex) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, cardIndex);
			}

			if (m_has_Atk) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, Atk);
			}

			if (m_has_Def) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, Def);
			}

			if (m_has_cost) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, cost);
			}

			if (m_has_bHero) {
				Serializer.WriteVarints(bw, (6 << 3));
				Serializer.WriteVarints(bw, bHero);
			}

			// An empty list writes nothing; there is no count or packed block, just one key per
			// element.
			foreach (int v in m_equipList) {
				Serializer.WriteVarints(bw, (7 << 3));
				Serializer.WriteVarints(bw, v);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_cardId);
					m_has_cardId = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_cardIndex);
					m_has_cardIndex = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_Atk);
					m_has_Atk = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_Def);
					m_has_Def = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_cost);
					m_has_cost = true;
					break;
				case 6:
					length -= Serializer.ReadVarints(br, out m_bHero);
					m_has_bHero = true;
					break;
				case 7:
					// Each field-7 key brings one value, added to the end of the list;
					// deserializing into a card that already has equipment adds to it.
					length -= Serializer.ReadVarints(br, out int __equipList);
					m_equipList.Add(__equipList);
					break;
				default:
					// Unknown field numbers are handed to SkipField with the full key, and the
					// bytes it reports are taken off length.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
