/*
 * Holds a repeated ShowCard field named CollectionList under tag 1, with each card encoded as
 * length-delimited bytes. __Size caches the sum of key, length prefix and card body for every
 * card, and the setter clears that cache. Serialize writes the cards in list order using the same
 * three parts. Deserialize rebuilds each card from exactly its prefixed byte count.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_ShowCardCollectionInfo : IProto {
		private int __size;
		public List<ShowCard> CollectionList {
			get { return m_CollectionList.ToList(); }
			set { m_CollectionList = value; __size = 0; }
		}
		
		List<ShowCard> m_CollectionList = new List<ShowCard>();

		public S2C_ShowCardCollectionInfo() {}
		public S2C_ShowCardCollectionInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					foreach (ShowCard v in m_CollectionList) {
						// For example, under base-128 varints a card whose __Size is 9 contributes
						// 1 byte for key 10, 1 byte for the length 9 and 9 bytes for the body, 11
						// bytes in all.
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
			foreach (ShowCard v in m_CollectionList) {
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
					length -= Serializer.ReadVarints(br, out int __CollectionList_msgsize);
					ShowCard __CollectionList = new ShowCard();
					__CollectionList.Deserialize(br, __CollectionList_msgsize);
					length -= __CollectionList_msgsize;
					m_CollectionList.Add(__CollectionList);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
