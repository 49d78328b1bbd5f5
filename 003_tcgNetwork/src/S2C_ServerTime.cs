/*
 * Encodes three optional integer fields, serverTime (tag 1), timezone (tag 2) and clientNo (tag
 * 3), each as a varint key with wire type 0 followed by a varint value. Each field has a presence
 * flag, set by its setter or by Deserialize. Only flagged fields are counted by __Size or written
 * by Serialize, so a field explicitly set to 0 is still sent, while an unset field is left out.
 */
using System.IO;

namespace tcgNetwork
{
	public class S2C_ServerTime : IProto {
		private int __size;
		private bool m_has_serverTime;
		private int m_serverTime;
		private bool m_has_timezone;
		private int m_timezone;
		private bool m_has_clientNo;
		private int m_clientNo;
		public int serverTime {
			get { return m_serverTime; }
			set { m_serverTime = value; m_has_serverTime = true; __size = 0; }
		}
		public int timezone {
			get { return m_timezone; }
			set { m_timezone = value; m_has_timezone = true; __size = 0; }
		}
		public int clientNo {
			get { return m_clientNo; }
			set { m_clientNo = value; m_has_clientNo = true; __size = 0; }
		}

		public S2C_ServerTime() {}
		public S2C_ServerTime(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_serverTime) {
						// The key for tag 1 with wire type 0 is 1 << 3 = 8; under base-128
						// varints, a serverTime of 100 adds 1 + 1 = 2 bytes here.
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(serverTime);
					}

					if (m_has_timezone) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(timezone);
					}

					if (m_has_clientNo) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(clientNo);
					}

				}
				return __size;
			}
		}

		/// <summary>
		/// Builds the encoding in a fresh memory stream and returns its contents as a new array.
		/// </summary>
		public byte[] Serialize() {
			MemoryStream m = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(m);
			Serialize(bw);
			return m.ToArray();
		}
		public void Serialize(BinaryWriter bw) {
			if (m_has_serverTime) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, serverTime);
			}

			if (m_has_timezone) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, timezone);
			}

			if (m_has_clientNo) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, clientNo);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				// Fields may arrive in any order; a repeated tag overwrites the earlier value, and
				// the loop stops once length reaches zero.
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_serverTime);
					m_has_serverTime = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_timezone);
					m_has_timezone = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_clientNo);
					m_has_clientNo = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
