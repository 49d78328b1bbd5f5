/*
 * Encodes and decodes a message whose only field, number 1, is an optional string. The sender sets
 * str and calls Serialize, and the receiver passes the bytes to the byte-array constructor or to
 * Deserialize. __Size and Serialize test the same presence flag, so the size covers exactly what
 * gets written.
 */
using System.IO;

namespace tcgNetwork
{
	// A request carrying one text: a cd key, a name, a search or chat text, a trade number.
	public class C2S_CommonStrInfo : IProto {
		private int __size;
		private bool m_has_str;
		private string m_str;
		public string str {
			get { return m_str; }
			set { m_str = value; m_has_str = true; __size = 0; }
		}

		public C2S_CommonStrInfo() {}
		public C2S_CommonStrInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_str) {
						// Key (1 << 3) + 2 = 10 puts the field number in the upper bits. The low
						// bits are 2, as for every string field in these messages.
						__size += Serializer.GetSize_Varints((1 << 3) + 2);
						__size += Serializer.GetSize_String(str);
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
			if (m_has_str) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				Serializer.WriteString(bw, str);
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
					length -= Serializer.ReadString(br, out m_str);
					m_has_str = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
