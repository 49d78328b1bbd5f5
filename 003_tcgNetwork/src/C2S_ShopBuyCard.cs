/*
 * Encodes two optional integers, id as field 1 and num as field 2, and decodes them from bytes.
 * Setters mark presence and reset the cached size. Serialize writes present fields with keys 8 and
 * 16, and Deserialize accepts them by tag in any order.
 */
using System.IO;

namespace tcgNetwork
{
	public class C2S_ShopBuyCard : IProto {
		private int __size;
		private bool m_has_id;
		private int m_id;
		private bool m_has_num;
		private int m_num;
		public int id {
			get { return m_id; }
			set { m_id = value; m_has_id = true; __size = 0; }
		}
		public int num {
			get { return m_num; }
			set { m_num = value; m_has_num = true; __size = 0; }
		}

		public C2S_ShopBuyCard() {}
		public C2S_ShopBuyCard(byte[] data) { Deserialize(data); }
		/// <summary>
		/// Example: id = 7 and num = 2 give the sizes of key 8, value 7, key 16 and value 2 added
		/// together. The sum is cached until a setter runs.
		/// </summary>
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_id) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(id);
					}

					if (m_has_num) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(num);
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
			if (m_has_id) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, id);
			}

			if (m_has_num) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, num);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			// An empty array makes length 0, so the loop is skipped and both fields read as 0 with
			// their flags false.
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_id);
					m_has_id = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_num);
					m_has_num = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
