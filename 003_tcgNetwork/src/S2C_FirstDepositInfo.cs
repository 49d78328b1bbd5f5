/*
 * An empty message: __Size is always zero, Serialize writes nothing so the byte-array form is
 * empty, and Deserialize skips every field present until the given length is used.
 */
using System.IO;

namespace tcgNetwork
{
	public class S2C_FirstDepositInfo : IProto {
		private int __size;

		public S2C_FirstDepositInfo() {}
		public S2C_FirstDepositInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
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
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
