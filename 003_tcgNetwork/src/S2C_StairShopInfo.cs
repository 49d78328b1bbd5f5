/*
 * Encodes an optional resetCount and a repeated int list shopIndexList, both as plain varints. The
 * list is unpacked: each entry gets its own key, and decoding appends one entry per key it meets.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_StairShopInfo : IProto {
		private int __size;
		private bool m_has_resetCount;
		private int m_resetCount;
		public int resetCount {
			get { return m_resetCount; }
			set { m_resetCount = value; m_has_resetCount = true; __size = 0; }
		}
		public List<int> shopIndexList {
			// The getter copies. The setter stores the given list, and __Size stays cached until a
			// setter runs again.
			get { return m_shopIndexList.ToList(); }
			set { m_shopIndexList = value; __size = 0; }
		}
		
		List<int> m_shopIndexList = new List<int>();

		public S2C_StairShopInfo() {}
		public S2C_StairShopInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_resetCount) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(resetCount);
					}

					foreach (int v in m_shopIndexList) {
						// Example with one-byte varints: shopIndexList [5, 7] adds key 16, 5, key
						// 16, 7, which is 4 bytes.
						__size += Serializer.GetSize_Varints((2 << 3));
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
			if (m_has_resetCount) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, resetCount);
			}

			foreach (int v in m_shopIndexList) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, v);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				// The key's low three bits (the wire type) are dropped to get the tag, but the
				// full key is passed to SkipField so it knows how much to skip.
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_resetCount);
					m_has_resetCount = true;
					break;
				case 2:
					// Entries accumulate in arrival order. Deserializing into an object that
					// already holds entries appends after them.
					length -= Serializer.ReadVarints(br, out int __shopIndexList);
					m_shopIndexList.Add(__shopIndexList);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
