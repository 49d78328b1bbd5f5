/*
 * Holds an optional guild id, sent as varint field 1 with key 8, and an optional guild name, sent
 * as length-delimited field 2 with key 18. Setters mark presence and clear the cached size.
 * Serialize writes only present fields in number order, and Deserialize restores each one with its
 * flag, skipping unknown fields.
 */
using System.IO;

namespace tcgNetwork
{
	public class S2C_GuildInfo : IProto {
		private int __size;
		private bool m_has_guildId;
		private int m_guildId;
		private bool m_has_guildName;
		private string m_guildName;
		public int guildId {
			get { return m_guildId; }
			set { m_guildId = value; m_has_guildId = true; __size = 0; }
		}
		public string guildName {
			get { return m_guildName; }
			set { m_guildName = value; m_has_guildName = true; __size = 0; }
		}

		public S2C_GuildInfo() {}
		public S2C_GuildInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					// The id uses wire type 0, so its key is 1 << 3 = 8. For example, guildId = 7
					// costs 1 + 1 = 2 bytes.
					if (m_has_guildId) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(guildId);
					}

					if (m_has_guildName) {
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_String(guildName);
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
			if (m_has_guildId) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, guildId);
			}

			if (m_has_guildName) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteString(bw, guildName);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// Varint and string reads both return the bytes consumed, which are deducted from length.
		/// A repeated field overwrites its earlier value.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_guildId);
					m_has_guildId = true;
					break;
				case 2:
					length -= Serializer.ReadString(br, out m_guildName);
					m_has_guildName = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
