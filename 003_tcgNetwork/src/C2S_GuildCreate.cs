/*
 * Encodes an optional guildName string (field 1), icon integer (field 2) and qq string (field 3).
 * Because string and integer fields alternate, each branch must pair the right key with the right
 * writer. Strings use WriteString and a key with low bits 2, while the integer uses WriteVarints
 * and a plain shifted key. __Size mirrors Serialize branch for branch.
 */
using System.IO;

namespace tcgNetwork
{
	public class C2S_GuildCreate : IProto {
		private int __size;
		private bool m_has_guildName;
		private string m_guildName;
		private bool m_has_icon;
		private int m_icon;
		private bool m_has_qq;
		private string m_qq;
		public string guildName {
			get { return m_guildName; }
			// Assigning null still marks the name present, so Serialize will call WriteString with
			// null.
			set { m_guildName = value; m_has_guildName = true; __size = 0; }
		}
		public int icon {
			get { return m_icon; }
			set { m_icon = value; m_has_icon = true; __size = 0; }
		}
		public string qq {
			get { return m_qq; }
			set { m_qq = value; m_has_qq = true; __size = 0; }
		}

		public C2S_GuildCreate() {}
		public C2S_GuildCreate(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_guildName) {
						// The key for field 1 as a string is (1 << 3) + 2 = 10, and field 3 gives
						// (3 << 3) + 2 = 26.
						__size += Serializer.GetSize_Varints((1 << 3) + 2);
						__size += Serializer.GetSize_String(guildName);
					}

					if (m_has_icon) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(icon);
					}

					if (m_has_qq) {
						__size += Serializer.GetSize_Varints((3 << 3) + 2);
						__size += Serializer.GetSize_String(qq);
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
			if (m_has_guildName) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				Serializer.WriteString(bw, guildName);
			}

			if (m_has_icon) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, icon);
			}

			if (m_has_qq) {
				Serializer.WriteVarints(bw, (3 << 3) + 2);
				Serializer.WriteString(bw, qq);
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
					// Values are read straight into the backing fields, so the presence flag is
					// set by hand right after each read rather than through the setter.
					length -= Serializer.ReadString(br, out m_guildName);
					m_has_guildName = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_icon);
					m_has_icon = true;
					break;
				case 3:
					length -= Serializer.ReadString(br, out m_qq);
					m_has_qq = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
