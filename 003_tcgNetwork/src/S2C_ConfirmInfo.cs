/*
 * Carries two optional integers, msgHead and code, as varint fields 1 and 2. Setters mark each as
 * present and clear the cached size. Only present fields are written, and Deserialize restores
 * both values and their flags, skipping unknown fields.
 */
using System.IO;

namespace tcgNetwork
{
	public class S2C_ConfirmInfo : IProto {
		private int __size;
		private bool m_has_msgHead;
		private int m_msgHead;
		private bool m_has_code;
		private int m_code;
		public int msgHead {
			get { return m_msgHead; }
			set { m_msgHead = value; m_has_msgHead = true; __size = 0; }
		}
		public int code {
			get { return m_code; }
			set { m_code = value; m_has_code = true; __size = 0; }
		}

		public S2C_ConfirmInfo() {}
		public S2C_ConfirmInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_msgHead) {
						// Wire type 0 means a plain varint, so the key is just 1 << 3 = 8. With
						// msgHead = 5 and code = 0 both set, the size is 1 + 1 + 1 + 1 = 4,
						// because a set zero is still written.
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(msgHead);
					}

					if (m_has_code) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(code);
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
			if (m_has_msgHead) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, msgHead);
			}

			if (m_has_code) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, code);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// Each ReadVarints return value is taken as the bytes it used. Reading stops when the
		/// count reaches zero.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_msgHead);
					m_has_msgHead = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_code);
					m_has_code = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
