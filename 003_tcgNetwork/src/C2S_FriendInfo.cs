/*
 * Encodes three optional integers, action, uid and status, plus an optional chat string, as fields
 * 1 to 4. Properties record presence, and __Size adds up the keys and values of the present
 * fields. Serialize writes those fields in ascending field order. Deserialize fills them back from
 * a byte count and skips tags other than 1 to 4.
 */
using System.IO;

namespace tcgNetwork
{
	public class C2S_FriendInfo : IProto {
		private int __size;
		private bool m_has_action;
		private int m_action;
		private bool m_has_uid;
		private int m_uid;
		private bool m_has_status;
		private int m_status;
		private bool m_has_chat;
		private string m_chat;
		public int action {
			get { return m_action; }
			set { m_action = value; m_has_action = true; __size = 0; }
		}
		public int uid {
			get { return m_uid; }
			set { m_uid = value; m_has_uid = true; __size = 0; }
		}
		public int status {
			get { return m_status; }
			set { m_status = value; m_has_status = true; __size = 0; }
		}
		public string chat {
			get { return m_chat; }
			set { m_chat = value; m_has_chat = true; __size = 0; }
		}

		public C2S_FriendInfo() {}
		public C2S_FriendInfo(byte[] data) { Deserialize(data); }
		/// <summary>
		/// Returns the encoded byte length, computing it only when the cache is zero. Every setter
		/// zeroes the cache, so a changed value is counted again.
		/// </summary>
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_action) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(action);
					}

					if (m_has_uid) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(uid);
					}

					if (m_has_status) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(status);
					}

					if (m_has_chat) {
						// Field 4 is the only string here, so its key carries low bits 2: (4 << 3)
						// + 2 = 34, while the integer keys are 8, 16 and 24.
						__size += Serializer.GetSize_Varints((4 << 3) + 2);
						__size += Serializer.GetSize_String(chat);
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

			if (m_has_uid) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, uid);
			}

			if (m_has_status) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, status);
			}

			if (m_has_chat) {
				Serializer.WriteVarints(bw, (4 << 3) + 2);
				Serializer.WriteString(bw, chat);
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
					length -= Serializer.ReadVarints(br, out m_action);
					m_has_action = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_uid);
					m_has_uid = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_status);
					m_has_status = true;
					break;
				case 4:
					// ReadString returns the bytes it consumed, and the loop subtracts them like
					// any other field so the remaining length stays accurate.
					length -= Serializer.ReadString(br, out m_chat);
					m_has_chat = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
