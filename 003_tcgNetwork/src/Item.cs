/*
 * Encodes an item as two optional varint fields, itemId (key 8) and itemNum (key 16), using the
 * same presence flags, cached size and tagged read loop as the other messages here.
 */
using System.IO;

namespace tcgNetwork
{
	public class Item : IProto {
		private int __size;
		private bool m_has_itemId;
		private int m_itemId;
		private bool m_has_itemNum;
		private int m_itemNum;
		public int itemId {
			get { return m_itemId; }
			set { m_itemId = value; m_has_itemId = true; __size = 0; }
		}
		public int itemNum {
			get { return m_itemNum; }
			// Setting itemNum, even to 0, raises its flag so the count is sent.
			set { m_itemNum = value; m_has_itemNum = true; __size = 0; }
		}

		public Item() {}
		public Item(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_itemId) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(itemId);
					}

					if (m_has_itemNum) {
						// 2 << 3 = 16; both fields are numbers, so neither key carries the string
						// mark 2.
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(itemNum);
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
			if (m_has_itemId) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, itemId);
			}

			if (m_has_itemNum) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, itemNum);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				// Each read returns its byte count, so length falls to 0 when the item's bytes are
				// used up.
				length -= Serializer.ReadVarints(br, out int __key);
				// 16 >> 3 = 2 routes to itemNum; other numbers fall through to SkipField.
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_itemId);
					m_has_itemId = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_itemNum);
					m_has_itemNum = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
