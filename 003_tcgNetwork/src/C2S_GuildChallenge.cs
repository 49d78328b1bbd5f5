/*
 * Sends two optional integers, groupCardId as field 1 and uid as field 2, in the same tagged
 * format as the other request messages. Serialize(BinaryWriter) does the writing, and the
 * parameterless Serialize wraps it in a memory stream to return a byte array. The byte-array
 * constructor runs Deserialize over the whole array.
 */
using System.IO;

namespace tcgNetwork
{
	public class C2S_GuildChallenge : IProto {
		private int __size;
		private bool m_has_groupCardId;
		private int m_groupCardId;
		private bool m_has_uid;
		private int m_uid;
		public int groupCardId {
			get { return m_groupCardId; }
			set { m_groupCardId = value; m_has_groupCardId = true; __size = 0; }
		}
		public int uid {
			get { return m_uid; }
			set { m_uid = value; m_has_uid = true; __size = 0; }
		}

		public C2S_GuildChallenge() {}
		public C2S_GuildChallenge(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_groupCardId) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(groupCardId);
					}

					if (m_has_uid) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(uid);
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
			// Only fields whose presence flag is set are written, so an unset uid adds no bytes.
			if (m_has_groupCardId) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, groupCardId);
			}

			if (m_has_uid) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, uid);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				// Each pass consumes one key and one value. With an empty array, length starts at
				// 0 and nothing is read, which leaves both fields absent.
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_groupCardId);
					m_has_groupCardId = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_uid);
					m_has_uid = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
