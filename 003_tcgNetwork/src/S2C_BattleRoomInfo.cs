/*
 * Holds four optional strings describing a battle room's address and identity, sent as
 * length-delimited fields 1 to 4. Setters mark a field present and clear the cached size.
 * Serialize writes only present fields in number order, and Deserialize reads them back until the
 * given length is used, skipping unknown fields.
 */
using System.IO;

namespace tcgNetwork
{
	public class S2C_BattleRoomInfo : IProto {
		private int __size;
		private bool m_has_ip;
		private string m_ip;
		private bool m_has_port;
		/// <summary>
		/// The port is stored and sent as a string, not as a number.
		/// </summary>
		private string m_port;
		private bool m_has_roomId;
		private string m_roomId;
		private bool m_has_roomKey;
		private string m_roomKey;
		public string ip {
			get { return m_ip; }
			set { m_ip = value; m_has_ip = true; __size = 0; }
		}
		public string port {
			get { return m_port; }
			set { m_port = value; m_has_port = true; __size = 0; }
		}
		public string roomId {
			get { return m_roomId; }
			set { m_roomId = value; m_has_roomId = true; __size = 0; }
		}
		public string roomKey {
			get { return m_roomKey; }
			set { m_roomKey = value; m_has_roomKey = true; __size = 0; }
		}

		public S2C_BattleRoomInfo() {}
		public S2C_BattleRoomInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_ip) {
						// Key (1 << 3) + 2 = 10 fits in one byte. The string size must match what
						// WriteString writes, because a parent uses __Size as this message's
						// length prefix.
						__size += Serializer.GetSize_Varints((1 << 3) + 2);
						__size += Serializer.GetSize_String(ip);
					}

					if (m_has_port) {
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_String(port);
					}

					if (m_has_roomId) {
						__size += Serializer.GetSize_Varints((3 << 3) + 2);
						__size += Serializer.GetSize_String(roomId);
					}

					if (m_has_roomKey) {
						__size += Serializer.GetSize_Varints((4 << 3) + 2);
						__size += Serializer.GetSize_String(roomKey);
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
			if (m_has_ip) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				Serializer.WriteString(bw, ip);
			}

			if (m_has_port) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteString(bw, port);
			}

			if (m_has_roomId) {
				Serializer.WriteVarints(bw, (3 << 3) + 2);
				Serializer.WriteString(bw, roomId);
			}

			if (m_has_roomKey) {
				Serializer.WriteVarints(bw, (4 << 3) + 2);
				Serializer.WriteString(bw, roomKey);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// Each ReadString return value is deducted as bytes consumed. If a field number repeats,
		/// the later string overwrites the earlier one.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadString(br, out m_ip);
					m_has_ip = true;
					break;
				case 2:
					length -= Serializer.ReadString(br, out m_port);
					m_has_port = true;
					break;
				case 3:
					length -= Serializer.ReadString(br, out m_roomId);
					m_has_roomId = true;
					break;
				case 4:
					length -= Serializer.ReadString(br, out m_roomKey);
					m_has_roomKey = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
