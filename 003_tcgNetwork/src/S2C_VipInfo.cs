/*
 * Wraps one optional varint, vipPoint, at field 1; it is encoded only after being set or decoded,
 * and an empty object serializes to zero bytes.
 */
using System.IO;

namespace tcgNetwork
{
	public class S2C_VipInfo : IProto {
		private int __size;
		private bool m_has_vipPoint;
		private int m_vipPoint;
		public int vipPoint {
			get { return m_vipPoint; }
			// Setting clears the cached size, so the next __Size reflects the width of the new
			// value's varint.
			set { m_vipPoint = value; m_has_vipPoint = true; __size = 0; }
		}

		public S2C_VipInfo() {}
		public S2C_VipInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				// With vipPoint 300, key 8 takes one byte and 300 needs two varint bytes, so
				// __Size is 3.
				if (__size == 0) {
					if (m_has_vipPoint) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(vipPoint);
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
			if (m_has_vipPoint) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, vipPoint);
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
					// Repeated field 1 entries overwrite each other. Any other field number is
					// skipped.
					length -= Serializer.ReadVarints(br, out m_vipPoint);
					m_has_vipPoint = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
