/*
 * Encodes two optional strings, qq as field 1 and notice as field 2, each written through
 * Serializer as a key followed by the string. Reading loops over the given byte length, routes
 * tags 1 and 2 to ReadString and skips anything else.
 */
using System.IO;

namespace tcgNetwork
{
	public class C2S_GuildQqNotice : IProto {
		private int __size;
		private bool m_has_qq;
		private string m_qq;
		private bool m_has_notice;
		private string m_notice;
		public string qq {
			get { return m_qq; }
			set { m_qq = value; m_has_qq = true; __size = 0; }
		}
		public string notice {
			get { return m_notice; }
			set { m_notice = value; m_has_notice = true; __size = 0; }
		}

		public C2S_GuildQqNotice() {}
		public C2S_GuildQqNotice(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_qq) {
						// String keys carry low bits 2, so field 1 is 10 and field 2 is 18. The
						// string size itself comes from GetSize_String.
						__size += Serializer.GetSize_Varints((1 << 3) + 2);
						__size += Serializer.GetSize_String(qq);
					}

					if (m_has_notice) {
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_String(notice);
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
			if (m_has_qq) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				Serializer.WriteString(bw, qq);
			}

			if (m_has_notice) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteString(bw, notice);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// length must be the byte count of this message alone, since the loop stops only when it
		/// reaches zero or below.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadString(br, out m_qq);
					m_has_qq = true;
					break;
				case 2:
					// If notice appears twice in the input, the second read replaces the first and
					// the flag stays true.
					length -= Serializer.ReadString(br, out m_notice);
					m_has_notice = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
