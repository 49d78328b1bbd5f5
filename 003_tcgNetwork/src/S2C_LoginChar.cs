/*
 * Holds the character data the server sends at login as nine optional protobuf fields numbered 1
 * to 9: uid, username, lv, exp, gold, rmb, ticket, icon and registTime. Every setter records
 * presence and clears the cached size. Only present fields are counted by __Size and written by
 * Serialize, both in field-number order. Deserialize accepts fields in any order, and a repeated
 * scalar field overwrites the earlier value.
 */
using System.IO;

namespace tcgNetwork
{
	public class S2C_LoginChar : IProto {
		/// <summary>
		/// Cached byte count. Any setter resets it, and the getter rebuilds it only when it is 0.
		/// </summary>
		private int __size;
		/// <summary>
		/// Each m_has_ flag marks a field as present. It turns true on set or decode and is never
		/// cleared, so leaving a value out again needs a fresh instance.
		/// </summary>
		private bool m_has_uid;
		private int m_uid;
		private bool m_has_username;
		private string m_username;
		private bool m_has_lv;
		private int m_lv;
		private bool m_has_exp;
		private int m_exp;
		private bool m_has_gold;
		private int m_gold;
		private bool m_has_rmb;
		private int m_rmb;
		private bool m_has_ticket;
		private int m_ticket;
		private bool m_has_icon;
		private int m_icon;
		private bool m_has_registTime;
		private int m_registTime;
		public int uid {
			get { return m_uid; }
			set { m_uid = value; m_has_uid = true; __size = 0; }
		}
		public string username {
			get { return m_username; }
			set { m_username = value; m_has_username = true; __size = 0; }
		}
		public int lv {
			get { return m_lv; }
			set { m_lv = value; m_has_lv = true; __size = 0; }
		}
		public int exp {
			get { return m_exp; }
			set { m_exp = value; m_has_exp = true; __size = 0; }
		}
		public int gold {
			get { return m_gold; }
			set { m_gold = value; m_has_gold = true; __size = 0; }
		}
		public int rmb {
			get { return m_rmb; }
			set { m_rmb = value; m_has_rmb = true; __size = 0; }
		}
		public int ticket {
			get { return m_ticket; }
			set { m_ticket = value; m_has_ticket = true; __size = 0; }
		}
		public int icon {
			get { return m_icon; }
			set { m_icon = value; m_has_icon = true; __size = 0; }
		}
		public int registTime {
			get { return m_registTime; }
			set { m_registTime = value; m_has_registTime = true; __size = 0; }
		}

		public S2C_LoginChar() {}
		public S2C_LoginChar(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_uid) {
						// The key for field 1 with wire type 0 is 1 << 3 = 8, which fits in one
						// varint byte. Keys stay one byte up to field 15.
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(uid);
					}

					if (m_has_username) {
						// Strings use wire type 2, giving key (2 << 3) + 2 = 18. Their size comes
						// from GetSize_String, which pairs with WriteString in Serialize, so the
						// two must agree.
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_String(username);
					}

					if (m_has_lv) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(lv);
					}

					if (m_has_exp) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(exp);
					}

					if (m_has_gold) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(gold);
					}

					if (m_has_rmb) {
						__size += Serializer.GetSize_Varints((6 << 3));
						__size += Serializer.GetSize_Varints(rmb);
					}

					if (m_has_ticket) {
						__size += Serializer.GetSize_Varints((7 << 3));
						__size += Serializer.GetSize_Varints(ticket);
					}

					if (m_has_icon) {
						__size += Serializer.GetSize_Varints((8 << 3));
						__size += Serializer.GetSize_Varints(icon);
					}

					if (m_has_registTime) {
						__size += Serializer.GetSize_Varints((9 << 3));
						__size += Serializer.GetSize_Varints(registTime);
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
			// The write order follows field numbers 1 to 9, the same order __Size sums them in.
			if (m_has_uid) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, uid);
			}

			if (m_has_username) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteString(bw, username);
			}

			if (m_has_lv) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, lv);
			}

			if (m_has_exp) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, exp);
			}

			if (m_has_gold) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, gold);
			}

			if (m_has_rmb) {
				Serializer.WriteVarints(bw, (6 << 3));
				Serializer.WriteVarints(bw, rmb);
			}

			if (m_has_ticket) {
				Serializer.WriteVarints(bw, (7 << 3));
				Serializer.WriteVarints(bw, ticket);
			}

			if (m_has_icon) {
				Serializer.WriteVarints(bw, (8 << 3));
				Serializer.WriteVarints(bw, icon);
			}

			if (m_has_registTime) {
				Serializer.WriteVarints(bw, (9 << 3));
				Serializer.WriteVarints(bw, registTime);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				// Each read call's return value is taken off length, so the loop ends once the
				// byte count passed in has been consumed.
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_uid);
					m_has_uid = true;
					break;
				case 2:
					// ReadString writes straight into m_username. The flag is set afterwards so a
					// decoded name is written back out when the message is serialized again.
					length -= Serializer.ReadString(br, out m_username);
					m_has_username = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_lv);
					m_has_lv = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_exp);
					m_has_exp = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_gold);
					m_has_gold = true;
					break;
				case 6:
					length -= Serializer.ReadVarints(br, out m_rmb);
					m_has_rmb = true;
					break;
				case 7:
					length -= Serializer.ReadVarints(br, out m_ticket);
					m_has_ticket = true;
					break;
				case 8:
					length -= Serializer.ReadVarints(br, out m_icon);
					m_has_icon = true;
					break;
				case 9:
					length -= Serializer.ReadVarints(br, out m_registTime);
					m_has_registTime = true;
					break;
				default:
					// Any other field number is skipped according to its wire type rather than
					// rejected.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
