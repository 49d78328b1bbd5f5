/*
 * Encodes and decodes one message made of five optional int fields and two repeated lists, one of
 * nested CardInfo messages and one of plain ints, as key/value varint pairs through the shared
 * Serializer helpers. Setters store the value and raise a has-flag, so only assigned scalars are
 * written, and every setter or list helper clears the cached byte count. __Size must match exactly
 * what Serialize(BinaryWriter) writes, because a parent writes this object's __Size as a length
 * prefix just before calling Serialize. Deserialize reads the same keys back, subtracting each
 * read from the remaining length until it reaches zero.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_ArenaInfo : IProto {
		/// <summary>
		/// Cached encoded length, where 0 means not yet computed; a message with nothing set stays
		/// at 0 and is simply recounted on each read.
		/// </summary>
		private int __size;
		/// <summary>
		/// A has-flag decides whether the field goes on the wire, so an unset field is skipped
		/// while one explicitly set to 0 is still written.
		/// </summary>
		private bool m_has_status;
		private int m_status;
		private bool m_has_heroId;
		private int m_heroId;
		private bool m_has_win;
		private int m_win;
		private bool m_has_fail;
		private int m_fail;
		private bool m_has_bestWin;
		private int m_bestWin;
		public int status {
			get { return m_status; }
			// Clearing __size makes the next __Size read recount every field.
			set { m_status = value; m_has_status = true; __size = 0; }
		}
		public int heroId {
			get { return m_heroId; }
			set { m_heroId = value; m_has_heroId = true; __size = 0; }
		}
		public int win {
			get { return m_win; }
			set { m_win = value; m_has_win = true; __size = 0; }
		}
		public int fail {
			get { return m_fail; }
			set { m_fail = value; m_has_fail = true; __size = 0; }
		}
		public List<CardInfo> cardList {
			// Returns a copy, so adding to the returned list leaves this message unchanged; use
			// cardList_Add or cardList_Set instead.
			get { return m_cardList.ToList(); }
			// Stores the caller's list object itself, so later edits made through that reference
			// reach this message without clearing __size.
			set { m_cardList = value; __size = 0; }
		}
		public int cardList_Count {
			get { return m_cardList.Count; }
		}
		public CardInfo cardList_Get(int idx) {
			// Hands back the stored element itself; editing it does not clear this message's
			// __size.
			return m_cardList[idx];
		}
		public void cardList_Set(int idx, CardInfo _val) {
			m_cardList[idx] = _val; __size = 0;
		}
		public void cardList_Remove(int idx) {
			m_cardList.RemoveAt(idx); __size = 0;
		}
		public void cardList_Add(CardInfo _val) {
			m_cardList.Add(_val); __size = 0;
		}
		public List<int> choiceList {
			get { return m_choiceList.ToList(); }
			set { m_choiceList = value; __size = 0; }
		}
		public int choiceList_Count {
			get { return m_choiceList.Count; }
		}
		public int choiceList_Get(int idx) {
			return m_choiceList[idx];
		}
		public void choiceList_Set(int idx, int _val) {
			m_choiceList[idx] = _val; __size = 0;
		}
		public void choiceList_Remove(int idx) {
			m_choiceList.RemoveAt(idx); __size = 0;
		}
		public void choiceList_Add(int _val) {
			m_choiceList.Add(_val); __size = 0;
		}
		public int bestWin {
			get { return m_bestWin; }
			set { m_bestWin = value; m_has_bestWin = true; __size = 0; }
		}
		
		List<CardInfo> m_cardList = new List<CardInfo>();
		List<int> m_choiceList = new List<int>();

		public S2C_ArenaInfo() {}
		public S2C_ArenaInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				// Each present scalar adds the size of its key varint plus its value varint, and
				// each list entry adds its own pair.
				if (__size == 0) {
					if (m_has_status) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(status);
					}

					if (m_has_heroId) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(heroId);
					}

					if (m_has_win) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(win);
					}

					if (m_has_fail) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(fail);
					}

					foreach (CardInfo v in m_cardList) {
						// Nested entries use key (5 << 3) + 2 = 42, then a length varint equal to
						// the entry's __Size, then the entry's bytes.
						__size += Serializer.GetSize_Varints((5 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					// The ints are not packed: each one gets its own key, 6 << 3 = 48.
					foreach (int v in m_choiceList) {
						__size += Serializer.GetSize_Varints((6 << 3));
						__size += Serializer.GetSize_Varints(v);
					}

					if (m_has_bestWin) {
						__size += Serializer.GetSize_Varints((7 << 3));
						__size += Serializer.GetSize_Varints(bestWin);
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
			// Fields are written in field-number order, 1 through 7, matching the order used by
			// __Size.
			if (m_has_status) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, status);
			}

			if (m_has_heroId) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, heroId);
			}

			if (m_has_win) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, win);
			}

			if (m_has_fail) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, fail);
			}

			foreach (CardInfo v in m_cardList) {
				Serializer.WriteVarints(bw, (5 << 3) + 2);
				// This prefix comes from v.__Size, so it has to equal the number of bytes
				// v.Serialize writes next.
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			foreach (int v in m_choiceList) {
				Serializer.WriteVarints(bw, (6 << 3));
				Serializer.WriteVarints(bw, v);
			}

			if (m_has_bestWin) {
				Serializer.WriteVarints(bw, (7 << 3));
				Serializer.WriteVarints(bw, bestWin);
			}

		}

		/// <summary>
		/// The whole array counts as the body; an empty array leaves every has-flag false and both
		/// lists empty.
		/// </summary>
		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			// ReadVarints returns the number of bytes it consumed, so length falls to zero once
			// the body has been read.
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				// Shifting off the low three bits leaves the field number; for example, key 42
				// gives tag 5.
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_status);
					m_has_status = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_heroId);
					m_has_heroId = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_win);
					m_has_win = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_fail);
					m_has_fail = true;
					break;
				case 5:
					// The child reads up to its own length, and that length is subtracted here
					// because this loop does not see the child's reads.
					length -= Serializer.ReadVarints(br, out int __cardList_msgsize);
					CardInfo __cardList = new CardInfo();
					__cardList.Deserialize(br, __cardList_msgsize);
					length -= __cardList_msgsize;
					// Entries are appended, so decoding into an object that already holds data
					// adds to its lists, while scalar fields are overwritten.
					m_cardList.Add(__cardList);
					break;
				case 6:
					length -= Serializer.ReadVarints(br, out int __choiceList);
					m_choiceList.Add(__choiceList);
					break;
				case 7:
					length -= Serializer.ReadVarints(br, out m_bestWin);
					m_has_bestWin = true;
					break;
				}
			}
		}
	}
}
