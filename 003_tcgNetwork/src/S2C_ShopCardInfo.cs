/*
 * Encodes a repeated list of integer ids under tag 1, writing each id as its own key 8 and varint
 * value rather than as one packed block. __Size adds the key size plus the value size for every
 * id. Deserialize appends each decoded id, so order and duplicates are kept as sent.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_ShopCardInfo : IProto {
		private int __size;
		public List<int> ids {
			get { return m_ids.ToList(); }
			set { m_ids = value; __size = 0; }
		}
		
		List<int> m_ids = new List<int>();

		public S2C_ShopCardInfo() {}
		public S2C_ShopCardInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					foreach (int v in m_ids) {
						__size += Serializer.GetSize_Varints((1 << 3));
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
			foreach (int v in m_ids) {
				Serializer.WriteVarints(bw, (1 << 3));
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
					// An id list of [3, 200] arrives as two tag-1 entries and each is appended;
					// any ids already in the list from earlier use stay in front of them.
					length -= Serializer.ReadVarints(br, out int __ids);
					m_ids.Add(__ids);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
