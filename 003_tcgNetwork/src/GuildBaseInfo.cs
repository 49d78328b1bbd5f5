/*
 * Carries a guild's summary fields and encodes them with the same flag-guarded key-and-value
 * layout as the other messages in this namespace. Setters mark presence and clear the cached size.
 * __Size, Serialize and Deserialize then all walk the same five field numbers in the same order,
 * with guildName as the only string field.
 */
using System.IO;

namespace tcgNetwork
{
	public class GuildBaseInfo : IProto {
		/// <summary>
		/// Holds the summed length of the present fields; any setter resets it to 0 to force a
		/// recount.
		/// </summary>
		private int __size;
		private bool m_has_guildId;
		private int m_guildId;
		private bool m_has_guildName;
		private string m_guildName;
		private bool m_has_lv;
		private int m_lv;
		private bool m_has_memberCount;
		private int m_memberCount;
		private bool m_has_guildImage;
		private int m_guildImage;
		public int guildId {
			get { return m_guildId; }
			set { m_guildId = value; m_has_guildId = true; __size = 0; }
		}
		public string guildName {
			get { return m_guildName; }
			set { m_guildName = value; m_has_guildName = true; __size = 0; }
		}
		public int lv {
			get { return m_lv; }
			set { m_lv = value; m_has_lv = true; __size = 0; }
		}
		public int memberCount {
			get { return m_memberCount; }
			set { m_memberCount = value; m_has_memberCount = true; __size = 0; }
		}
		public int guildImage {
			get { return m_guildImage; }
			set { m_guildImage = value; m_has_guildImage = true; __size = 0; }
		}

		public GuildBaseInfo() {}
		public GuildBaseInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				// A message with no fields set also sums to 0, so it is simply re-summed on every
				// read.
				if (__size == 0) {
					if (m_has_guildId) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(guildId);
					}

					if (m_has_guildName) {
						// Key 18: field 2 with 2 in the low bits, the mark used here for string
						// fields.
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_String(guildName);
					}

					if (m_has_lv) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(lv);
					}

					if (m_has_memberCount) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(memberCount);
					}

					if (m_has_guildImage) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(guildImage);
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
		/// <summary>
		/// Appends to the caller's writer rather than a new stream, so several messages can be
		/// written back to back; __Size sums exactly the fields this method writes.
		/// </summary>
		public void Serialize(BinaryWriter bw) {
			if (m_has_guildId) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, guildId);
			}

			if (m_has_guildName) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteString(bw, guildName);
			}

			if (m_has_lv) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, lv);
			}

			if (m_has_memberCount) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, memberCount);
			}

			if (m_has_guildImage) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, guildImage);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// length must be this message's own byte count. The loop keeps reading while any remains,
		/// so on a shared reader a larger value would run into the data that follows.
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
				case 3:
					length -= Serializer.ReadVarints(br, out m_lv);
					m_has_lv = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_memberCount);
					m_has_memberCount = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_guildImage);
					m_has_guildImage = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
