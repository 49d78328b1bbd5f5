/*
 * Carries a repeated ShowCard field, showCardList, under tag 1, using the same layout as the other
 * nested lists: key 10, then the card's __Size as a varint, then the card's bytes. __Size caches
 * the total until the list is reassigned. Deserialize appends cards in wire order, reading each
 * one from exactly its stated length.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_ShowCardInfo : IProto {
		private int __size;
		public List<ShowCard> showCardList {
			// The getter hands out a copy, so changes to it are not sent unless the list is
			// assigned back, which also clears the cached size.
			get { return m_showCardList.ToList(); }
			set { m_showCardList = value; __size = 0; }
		}
		
		List<ShowCard> m_showCardList = new List<ShowCard>();

		public S2C_ShowCardInfo() {}
		public S2C_ShowCardInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					foreach (ShowCard v in m_showCardList) {
						__size += Serializer.GetSize_Varints((1 << 3) + 2);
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
			foreach (ShowCard v in m_showCardList) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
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
					length -= Serializer.ReadVarints(br, out int __showCardList_msgsize);
					ShowCard __showCardList = new ShowCard();
					__showCardList.Deserialize(br, __showCardList_msgsize);
					length -= __showCardList_msgsize;
					m_showCardList.Add(__showCardList);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
