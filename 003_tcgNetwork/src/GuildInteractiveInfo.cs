/*
 * Encodes one entry of guild interaction data: its index, an rtype number, the acting player's id,
 * name, icon, stair and stair score, a chat text and chatTime, a groupCardName, heroId, and an
 * opponent's id and name with a winner value. Each of the fourteen fields has a presence flag set
 * by its setter, and only flagged fields reach the byte form. __Size, Serialize and Deserialize
 * list the fields in the same numeric order, so a field's number and key must agree across all
 * three. Four fields are strings (4, 8, 10 and 13); the rest are varint numbers.
 */
using System.IO;

namespace tcgNetwork
{
	public class GuildInteractiveInfo : IProto {
		/// <summary>
		/// Length cache shared by all setters; zero means __Size must sum the fields again.
		/// </summary>
		private int __size;
		private bool m_has_guildInfoIndex;
		private int m_guildInfoIndex;
		/// <summary>
		/// Paired with m_rtype; when false, rtype is not sent, even though its getter still returns
		/// 0.
		/// </summary>
		private bool m_has_rtype;
		private int m_rtype;
		private bool m_has_uid;
		private int m_uid;
		private bool m_has_username;
		private string m_username;
		private bool m_has_icon;
		private int m_icon;
		private bool m_has_stair;
		private int m_stair;
		private bool m_has_stairScore;
		private int m_stairScore;
		private bool m_has_chat;
		private string m_chat;
		private bool m_has_chatTime;
		private int m_chatTime;
		private bool m_has_groupCardName;
		private string m_groupCardName;
		private bool m_has_heroId;
		private int m_heroId;
		private bool m_has_oppUid;
		private int m_oppUid;
		private bool m_has_oppUsername;
		private string m_oppUsername;
		private bool m_has_winner;
		private int m_winner;
		public int guildInfoIndex {
			get { return m_guildInfoIndex; }
			// Marking presence and clearing the cache in every setter keeps __Size in step with
			// what Serialize will write.
			set { m_guildInfoIndex = value; m_has_guildInfoIndex = true; __size = 0; }
		}
		public int rtype {
			get { return m_rtype; }
			set { m_rtype = value; m_has_rtype = true; __size = 0; }
		}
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
		public int stair {
			get { return m_stair; }
			set { m_stair = value; m_has_stair = true; __size = 0; }
		}
		public int stairScore {
			get { return m_stairScore; }
			set { m_stairScore = value; m_has_stairScore = true; __size = 0; }
		}
		public string chat {
			get { return m_chat; }
			set { m_chat = value; m_has_chat = true; __size = 0; }
		}
		public int chatTime {
			get { return m_chatTime; }
			set { m_chatTime = value; m_has_chatTime = true; __size = 0; }
		}
		public string groupCardName {
			get { return m_groupCardName; }
			set { m_groupCardName = value; m_has_groupCardName = true; __size = 0; }
		}
		public int heroId {
			get { return m_heroId; }
			set { m_heroId = value; m_has_heroId = true; __size = 0; }
		}
		public int oppUid {
			get { return m_oppUid; }
			set { m_oppUid = value; m_has_oppUid = true; __size = 0; }
		}
		public string oppUsername {
			get { return m_oppUsername; }
			set { m_oppUsername = value; m_has_oppUsername = true; __size = 0; }
		}
		public int winner {
			get { return m_winner; }
			set { m_winner = value; m_has_winner = true; __size = 0; }
		}

		public GuildInteractiveInfo() {}
		public GuildInteractiveInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				// The cached total is reused until a setter zeros it; an empty message sums to 0
				// and is re-summed on each read.
				if (__size == 0) {
					if (m_has_guildInfoIndex) {
						// Field 1 varint key: 1 << 3 = 8, low bits 0.
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(guildInfoIndex);
					}

					if (m_has_rtype) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(rtype);
					}

					if (m_has_uid) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(uid);
					}

					if (m_has_username) {
						// username is field 4 with string mark 2: (4 << 3) + 2 = 34.
						__size += Serializer.GetSize_Varints((4 << 3) + 2);
						__size += Serializer.GetSize_String(username);
					}

					if (m_has_icon) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(icon);
					}

					if (m_has_stair) {
						__size += Serializer.GetSize_Varints((6 << 3));
						__size += Serializer.GetSize_Varints(stair);
					}

					if (m_has_stairScore) {
						__size += Serializer.GetSize_Varints((7 << 3));
						__size += Serializer.GetSize_Varints(stairScore);
					}

					if (m_has_chat) {
						__size += Serializer.GetSize_Varints((8 << 3) + 2);
						__size += Serializer.GetSize_String(chat);
					}

					if (m_has_chatTime) {
						__size += Serializer.GetSize_Varints((9 << 3));
						__size += Serializer.GetSize_Varints(chatTime);
					}

					if (m_has_groupCardName) {
						// Two-digit field numbers follow the same rule: (10 << 3) + 2 = 82 for
						// groupCardName.
						__size += Serializer.GetSize_Varints((10 << 3) + 2);
						__size += Serializer.GetSize_String(groupCardName);
					}

					if (m_has_heroId) {
						__size += Serializer.GetSize_Varints((11 << 3));
						__size += Serializer.GetSize_Varints(heroId);
					}

					if (m_has_oppUid) {
						__size += Serializer.GetSize_Varints((12 << 3));
						__size += Serializer.GetSize_Varints(oppUid);
					}

					if (m_has_oppUsername) {
						__size += Serializer.GetSize_Varints((13 << 3) + 2);
						__size += Serializer.GetSize_String(oppUsername);
					}

					if (m_has_winner) {
						// Highest field, winner: 14 << 3 = 112.
						__size += Serializer.GetSize_Varints((14 << 3));
						__size += Serializer.GetSize_Varints(winner);
					}

				}
				return __size;
			}
		}

		/// <summary>
		/// Returns only the bytes written to a fresh stream; use the writer overload to append into
		/// a stream already in use.
		/// </summary>
		public byte[] Serialize() {
			MemoryStream m = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(m);
			Serialize(bw);
			return m.ToArray();
		}
		/// <summary>
		/// Writes present fields in ascending number. A field added here must also be added to
		/// __Size with the same key, or the two will disagree on length.
		/// </summary>
		public void Serialize(BinaryWriter bw) {
			if (m_has_guildInfoIndex) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, guildInfoIndex);
			}

			if (m_has_rtype) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, rtype);
			}

			if (m_has_uid) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, uid);
			}

			if (m_has_username) {
				Serializer.WriteVarints(bw, (4 << 3) + 2);
				Serializer.WriteString(bw, username);
			}

			if (m_has_icon) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, icon);
			}

			if (m_has_stair) {
				Serializer.WriteVarints(bw, (6 << 3));
				Serializer.WriteVarints(bw, stair);
			}

			if (m_has_stairScore) {
				Serializer.WriteVarints(bw, (7 << 3));
				Serializer.WriteVarints(bw, stairScore);
			}

			if (m_has_chat) {
				Serializer.WriteVarints(bw, (8 << 3) + 2);
				Serializer.WriteString(bw, chat);
			}

			if (m_has_chatTime) {
				Serializer.WriteVarints(bw, (9 << 3));
				Serializer.WriteVarints(bw, chatTime);
			}

			if (m_has_groupCardName) {
				Serializer.WriteVarints(bw, (10 << 3) + 2);
				Serializer.WriteString(bw, groupCardName);
			}

			if (m_has_heroId) {
				Serializer.WriteVarints(bw, (11 << 3));
				Serializer.WriteVarints(bw, heroId);
			}

			if (m_has_oppUid) {
				Serializer.WriteVarints(bw, (12 << 3));
				Serializer.WriteVarints(bw, oppUid);
			}

			if (m_has_oppUsername) {
				Serializer.WriteVarints(bw, (13 << 3) + 2);
				Serializer.WriteString(bw, oppUsername);
			}

			if (m_has_winner) {
				Serializer.WriteVarints(bw, (14 << 3));
				Serializer.WriteVarints(bw, winner);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			// Reads key and value pairs until the byte budget is spent; each Serializer call
			// returns how many bytes it took.
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				// Key 112 >> 3 = 14 routes to winner; key 34 >> 3 = 4 routes to username.
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					// A repeated field number simply overwrites the earlier value and sets the
					// flag again.
					length -= Serializer.ReadVarints(br, out m_guildInfoIndex);
					m_has_guildInfoIndex = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_rtype);
					m_has_rtype = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_uid);
					m_has_uid = true;
					break;
				case 4:
					length -= Serializer.ReadString(br, out m_username);
					m_has_username = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_icon);
					m_has_icon = true;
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
					// chat, like the other string fields, is filled by ReadString, whose returned
					// byte count comes off the budget.
					length -= Serializer.ReadString(br, out m_chat);
					m_has_chat = true;
					break;
				case 9:
					length -= Serializer.ReadVarints(br, out m_chatTime);
					m_has_chatTime = true;
					break;
				case 10:
					length -= Serializer.ReadString(br, out m_groupCardName);
					m_has_groupCardName = true;
					break;
				case 11:
					length -= Serializer.ReadVarints(br, out m_heroId);
					m_has_heroId = true;
					break;
				case 12:
					length -= Serializer.ReadVarints(br, out m_oppUid);
					m_has_oppUid = true;
					break;
				case 13:
					length -= Serializer.ReadString(br, out m_oppUsername);
					m_has_oppUsername = true;
					break;
				case 14:
					length -= Serializer.ReadVarints(br, out m_winner);
					m_has_winner = true;
					break;
				default:
					// Numbers with no case here are stepped over by SkipField, given the whole
					// key, so input carrying extra field numbers still parses.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
