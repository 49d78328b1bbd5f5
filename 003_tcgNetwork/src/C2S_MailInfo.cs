/*
 * Encodes three optional integers, action, mailIndex and uid (fields 1 to 3), and two optional
 * strings, title and content (fields 4 and 5). Integer fields are written as a plain shifted key
 * and a varint. String fields are written as a key with low bits 2 and a Serializer string.
 * Presence flags drive both the size sum and the writes, and Deserialize sets them as it meets
 * each tag.
 */
using System.IO;

namespace tcgNetwork
{
	public class C2S_MailInfo : IProto {
		private int __size;
		private bool m_has_action;
		private int m_action;
		private bool m_has_mailIndex;
		private int m_mailIndex;
		private bool m_has_uid;
		private int m_uid;
		private bool m_has_title;
		private string m_title;
		private bool m_has_content;
		private string m_content;
		public int action {
			get { return m_action; }
			set { m_action = value; m_has_action = true; __size = 0; }
		}
		public int mailIndex {
			get { return m_mailIndex; }
			set { m_mailIndex = value; m_has_mailIndex = true; __size = 0; }
		}
		public int uid {
			get { return m_uid; }
			set { m_uid = value; m_has_uid = true; __size = 0; }
		}
		public string title {
			get { return m_title; }
			set { m_title = value; m_has_title = true; __size = 0; }
		}
		public string content {
			get { return m_content; }
			set { m_content = value; m_has_content = true; __size = 0; }
		}

		public C2S_MailInfo() {}
		public C2S_MailInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				// These five branches must stay in step with Serialize. A field counted here but
				// not written, or the reverse, would make __Size disagree with the bytes produced.
				if (__size == 0) {
					if (m_has_action) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(action);
					}

					if (m_has_mailIndex) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(mailIndex);
					}

					if (m_has_uid) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(uid);
					}

					if (m_has_title) {
						// Field 4 as a string gives (4 << 3) + 2 = 34, and field 5 gives 42.
						__size += Serializer.GetSize_Varints((4 << 3) + 2);
						__size += Serializer.GetSize_String(title);
					}

					if (m_has_content) {
						__size += Serializer.GetSize_Varints((5 << 3) + 2);
						__size += Serializer.GetSize_String(content);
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
			if (m_has_action) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, action);
			}

			if (m_has_mailIndex) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, mailIndex);
			}

			if (m_has_uid) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, uid);
			}

			// title and content follow the integers because writing goes in field order.
			// Deserialize does not need that order.
			if (m_has_title) {
				Serializer.WriteVarints(bw, (4 << 3) + 2);
				Serializer.WriteString(bw, title);
			}

			if (m_has_content) {
				Serializer.WriteVarints(bw, (5 << 3) + 2);
				Serializer.WriteString(bw, content);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			// Starting from data.Length, each case subtracts the key and value sizes, such as key
			// 34 plus a short title, until the whole message is consumed.
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_action);
					m_has_action = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_mailIndex);
					m_has_mailIndex = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_uid);
					m_has_uid = true;
					break;
				case 4:
					length -= Serializer.ReadString(br, out m_title);
					m_has_title = true;
					break;
				case 5:
					length -= Serializer.ReadString(br, out m_content);
					m_has_content = true;
					break;
				// Unknown tags are skipped so the loop can continue past them to later fields.
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
