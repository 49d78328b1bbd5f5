/*
 * Encodes one guild member's record: id, name, icon, level, power, stair, stair score, star,
 * lastTime and guildScore. Only username is a string; the other nine are varint numbers. Each
 * setter stores the value, raises that field's presence flag and zeros the cached size, so __Size,
 * Serialize and Deserialize always see which fields were actually given. Reading fills the private
 * fields directly and sets their flags, in whatever order the keys arrive.
 */
using System.IO;

namespace tcgNetwork
{
	public class GuildMemberInfo : IProto {
		/// <summary>
		/// 0 marks the cached length as stale; __Size rebuilds it from the present fields.
		/// </summary>
		private int __size;
		/// <summary>
		/// Each m_has_ flag decides whether its field appears in the byte form at all.
		/// </summary>
		private bool m_has_uid;
		private int m_uid;
		private bool m_has_username;
		private string m_username;
		private bool m_has_icon;
		private int m_icon;
		private bool m_has_lv;
		private int m_lv;
		private bool m_has_power;
		private int m_power;
		private bool m_has_stair;
		private int m_stair;
		private bool m_has_stairScore;
		private int m_stairScore;
		private bool m_has_star;
		private int m_star;
		private bool m_has_lastTime;
		private int m_lastTime;
		private bool m_has_guildScore;
		private int m_guildScore;
		public int uid {
			get { return m_uid; }
			set { m_uid = value; m_has_uid = true; __size = 0; }
		}
		public string username {
			get { return m_username; }
			set { m_username = value; m_has_username = true; __size = 0; }
		}
		public int icon {
			get { return m_icon; }
			set { m_icon = value; m_has_icon = true; __size = 0; }
		}
		public int lv {
			get { return m_lv; }
			set { m_lv = value; m_has_lv = true; __size = 0; }
		}
		public int power {
			get { return m_power; }
			set { m_power = value; m_has_power = true; __size = 0; }
		}
		public int stair {
			get { return m_stair; }
			set { m_stair = value; m_has_stair = true; __size = 0; }
		}
		public int stairScore {
			get { return m_stairScore; }
			set { m_stairScore = value; m_has_stairScore = true; __size = 0; }
		}
		public int star {
			get { return m_star; }
			set { m_star = value; m_has_star = true; __size = 0; }
		}
		public int lastTime {
			get { return m_lastTime; }
			set { m_lastTime = value; m_has_lastTime = true; __size = 0; }
		}
		public int guildScore {
			get { return m_guildScore; }
			set { m_guildScore = value; m_has_guildScore = true; __size = 0; }
		}

		public GuildMemberInfo() {}
		public GuildMemberInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				// Sum of key size plus value size for every present field; an all-unset member
				// sums to 0 and is recounted on each read.
				if (__size == 0) {
					if (m_has_uid) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(uid);
					}

					if (m_has_username) {
						// (2 << 3) + 2 = 18: the 2 in the low bits marks username as the string
						// field.
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_String(username);
					}

					if (m_has_icon) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(icon);
					}

					if (m_has_lv) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(lv);
					}

					if (m_has_power) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(power);
					}

					if (m_has_stair) {
						__size += Serializer.GetSize_Varints((6 << 3));
						__size += Serializer.GetSize_Varints(stair);
					}

					if (m_has_stairScore) {
						__size += Serializer.GetSize_Varints((7 << 3));
						__size += Serializer.GetSize_Varints(stairScore);
					}

					if (m_has_star) {
						__size += Serializer.GetSize_Varints((8 << 3));
						__size += Serializer.GetSize_Varints(star);
					}

					if (m_has_lastTime) {
						__size += Serializer.GetSize_Varints((9 << 3));
						__size += Serializer.GetSize_Varints(lastTime);
					}

					if (m_has_guildScore) {
						// guildScore, field 10: key 10 << 3 = 80.
						__size += Serializer.GetSize_Varints((10 << 3));
						__size += Serializer.GetSize_Varints(guildScore);
					}

				}
				return __size;
			}
		}

		/// <summary>
		/// Builds the bytes in a new MemoryStream and returns them as a new array via ToArray.
		/// </summary>
		public byte[] Serialize() {
			MemoryStream m = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(m);
			Serialize(bw);
			return m.ToArray();
		}
		/// <summary>
		/// Order here matches __Size and the reading switch; when adding a field, give it the next
		/// unused number in all three places.
		/// </summary>
		public void Serialize(BinaryWriter bw) {
			if (m_has_uid) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, uid);
			}

			if (m_has_username) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteString(bw, username);
			}

			if (m_has_icon) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, icon);
			}

			if (m_has_lv) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, lv);
			}

			if (m_has_power) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, power);
			}

			if (m_has_stair) {
				Serializer.WriteVarints(bw, (6 << 3));
				Serializer.WriteVarints(bw, stair);
			}

			if (m_has_stairScore) {
				Serializer.WriteVarints(bw, (7 << 3));
				Serializer.WriteVarints(bw, stairScore);
			}

			if (m_has_star) {
				Serializer.WriteVarints(bw, (8 << 3));
				Serializer.WriteVarints(bw, star);
			}

			if (m_has_lastTime) {
				Serializer.WriteVarints(bw, (9 << 3));
				Serializer.WriteVarints(bw, lastTime);
			}

			if (m_has_guildScore) {
				Serializer.WriteVarints(bw, (10 << 3));
				Serializer.WriteVarints(bw, guildScore);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			// The array's length is the budget, so the whole array is read as one member.
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			// Each Serializer read returns the bytes it consumed; subtracting them counts down to
			// the end of the message.
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				// Key >> 3 strips the low bits: 80 >> 3 = 10 picks guildScore.
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					// If uid appears twice, the later value wins.
					length -= Serializer.ReadVarints(br, out m_uid);
					m_has_uid = true;
					break;
				case 2:
					length -= Serializer.ReadString(br, out m_username);
					m_has_username = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_icon);
					m_has_icon = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_lv);
					m_has_lv = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_power);
					m_has_power = true;
					break;
				case 6:
					length -= Serializer.ReadVarints(br, out m_stair);
					m_has_stair = true;
					break;
				case 7:
					length -= Serializer.ReadVarints(br, out m_stairScore);
					m_has_stairScore = true;
					break;
				case 8:
					length -= Serializer.ReadVarints(br, out m_star);
					m_has_star = true;
					break;
				case 9:
					length -= Serializer.ReadVarints(br, out m_lastTime);
					m_has_lastTime = true;
					break;
				case 10:
					length -= Serializer.ReadVarints(br, out m_guildScore);
					m_has_guildScore = true;
					break;
				default:
					// Keys with no case are handed to SkipField with the whole key; its returned
					// count comes off length.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
