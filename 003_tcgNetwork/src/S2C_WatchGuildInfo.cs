/*
 * Encodes a guild view with eleven fields: eight varint ints, two strings (guildName at 2, notice
 * at 8) and a repeated GuildMemberInfo list at 11. Each scalar and string has its own presence
 * flag, set by its setter or by the decoder, and only flagged fields are sized and written. __Size
 * and Serialize walk the fields in the same order with the same keys. A parent message relies on
 * that when it writes this object's size as a length prefix. Deserialize dispatches on field
 * number and appends members.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_WatchGuildInfo : IProto {
		/// <summary>
		/// Cached encoded length. Every setter clears it, and __Size rebuilds it from the presence
		/// flags. Edits inside a member already in the list leave it unchanged.
		/// </summary>
		private int __size;
		private bool m_has_guildId;
		private int m_guildId;
		private bool m_has_guildName;
		/// <summary>
		/// Strings have their own flag, so whether the field is written depends only on that flag,
		/// not on the string's content.
		/// </summary>
		private string m_guildName;
		private bool m_has_icon;
		private int m_icon;
		private bool m_has_guildImage;
		private int m_guildImage;
		private bool m_has_lv;
		private int m_lv;
		private bool m_has_exp;
		private int m_exp;
		private bool m_has_qq;
		private int m_qq;
		private bool m_has_notice;
		private string m_notice;
		private bool m_has_needStair;
		private int m_needStair;
		private bool m_has_canAutoJoin;
		private int m_canAutoJoin;
		public int guildId {
			get { return m_guildId; }
			set { m_guildId = value; m_has_guildId = true; __size = 0; }
		}
		public string guildName {
			get { return m_guildName; }
			set { m_guildName = value; m_has_guildName = true; __size = 0; }
		}
		public int icon {
			get { return m_icon; }
			set { m_icon = value; m_has_icon = true; __size = 0; }
		}
		public int guildImage {
			get { return m_guildImage; }
			set { m_guildImage = value; m_has_guildImage = true; __size = 0; }
		}
		public int lv {
			get { return m_lv; }
			set { m_lv = value; m_has_lv = true; __size = 0; }
		}
		public int exp {
			get { return m_exp; }
			set { m_exp = value; m_has_exp = true; __size = 0; }
		}
		public int qq {
			get { return m_qq; }
			set { m_qq = value; m_has_qq = true; __size = 0; }
		}
		public string notice {
			get { return m_notice; }
			set { m_notice = value; m_has_notice = true; __size = 0; }
		}
		public int needStair {
			get { return m_needStair; }
			set { m_needStair = value; m_has_needStair = true; __size = 0; }
		}
		public int canAutoJoin {
			get { return m_canAutoJoin; }
			set { m_canAutoJoin = value; m_has_canAutoJoin = true; __size = 0; }
		}
		/// <summary>
		/// The getter returns a copy. The setter keeps the caller's list, and later changes to that
		/// list don't clear __Size.
		/// </summary>
		public List<GuildMemberInfo> members {
			get { return m_members.ToList(); }
			set { m_members = value; __size = 0; }
		}
		
		List<GuildMemberInfo> m_members = new List<GuildMemberInfo>();

		public S2C_WatchGuildInfo() {}
		public S2C_WatchGuildInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_guildId) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(guildId);
					}

					if (m_has_guildName) {
						// Key 18 is field 2 with wire type 2, marking a length-delimited string
						// rather than a varint.
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_String(guildName);
					}

					if (m_has_icon) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(icon);
					}

					if (m_has_guildImage) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(guildImage);
					}

					if (m_has_lv) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(lv);
					}

					if (m_has_exp) {
						__size += Serializer.GetSize_Varints((6 << 3));
						__size += Serializer.GetSize_Varints(exp);
					}

					if (m_has_qq) {
						__size += Serializer.GetSize_Varints((7 << 3));
						__size += Serializer.GetSize_Varints(qq);
					}

					if (m_has_notice) {
						__size += Serializer.GetSize_Varints((8 << 3) + 2);
						__size += Serializer.GetSize_String(notice);
					}

					if (m_has_needStair) {
						__size += Serializer.GetSize_Varints((9 << 3));
						__size += Serializer.GetSize_Varints(needStair);
					}

					if (m_has_canAutoJoin) {
						// Field 10's key is 80, still under 128, so every key in this message fits
						// in one varint byte (field 11's key is 90).
						__size += Serializer.GetSize_Varints((10 << 3));
						__size += Serializer.GetSize_Varints(canAutoJoin);
					}

					foreach (GuildMemberInfo v in m_members) {
						// Each member costs key 90, a varint of its size, and its bytes. A member
						// of 200 bytes adds 1 + 2 + 200 = 203.
						__size += Serializer.GetSize_Varints((11 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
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
		/// The order here matches __Size, though only the byte total must agree; the decoder
		/// accepts fields in any order.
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

			if (m_has_icon) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, icon);
			}

			if (m_has_guildImage) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, guildImage);
			}

			if (m_has_lv) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, lv);
			}

			if (m_has_exp) {
				Serializer.WriteVarints(bw, (6 << 3));
				Serializer.WriteVarints(bw, exp);
			}

			if (m_has_qq) {
				Serializer.WriteVarints(bw, (7 << 3));
				Serializer.WriteVarints(bw, qq);
			}

			if (m_has_notice) {
				Serializer.WriteVarints(bw, (8 << 3) + 2);
				Serializer.WriteString(bw, notice);
			}

			if (m_has_needStair) {
				Serializer.WriteVarints(bw, (9 << 3));
				Serializer.WriteVarints(bw, needStair);
			}

			if (m_has_canAutoJoin) {
				Serializer.WriteVarints(bw, (10 << 3));
				Serializer.WriteVarints(bw, canAutoJoin);
			}

			foreach (GuildMemberInfo v in m_members) {
				Serializer.WriteVarints(bw, (11 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// length is this message's byte budget. The top-level overload passes the whole array
		/// length, and a parent passes the length prefix it read.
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
					// ReadString returns the bytes it consumed for the string field, which the
					// countdown subtracts like any other read.
					length -= Serializer.ReadString(br, out m_guildName);
					m_has_guildName = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_icon);
					m_has_icon = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_guildImage);
					m_has_guildImage = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_lv);
					m_has_lv = true;
					break;
				case 6:
					length -= Serializer.ReadVarints(br, out m_exp);
					m_has_exp = true;
					break;
				case 7:
					length -= Serializer.ReadVarints(br, out m_qq);
					m_has_qq = true;
					break;
				case 8:
					length -= Serializer.ReadString(br, out m_notice);
					m_has_notice = true;
					break;
				case 9:
					length -= Serializer.ReadVarints(br, out m_needStair);
					m_has_needStair = true;
					break;
				case 10:
					length -= Serializer.ReadVarints(br, out m_canAutoJoin);
					m_has_canAutoJoin = true;
					break;
				// Each field-11 occurrence builds a new member from exactly its prefixed length
				// and appends it, so the member list keeps wire order.
				case 11:
					length -= Serializer.ReadVarints(br, out int __members_msgsize);
					GuildMemberInfo __members = new GuildMemberInfo();
					__members.Deserialize(br, __members_msgsize);
					length -= __members_msgsize;
					m_members.Add(__members);
					break;
				default:
					// Unknown numbers are passed with the full key, so SkipField can read the wire
					// type from its low three bits.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
