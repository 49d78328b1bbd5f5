/*
 * Holds one card-display record as optional scalar fields plus a repeated int list, and turns it
 * into and back from protobuf-style bytes through the shared Serializer helpers. Each setter marks
 * its field present and clears the cached size. __Size then totals exactly the bytes that
 * Serialize(BinaryWriter) emits, walking the fields in the same tag order. Deserialize reads
 * key/value pairs until its byte budget is spent and fills the private fields directly. A message
 * that embeds this one reads __Size first, so its length prefix matches what is written.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class ShowCard : IProto {
		/// <summary>
		/// Cached encoded length, where 0 means not yet computed. Every setter resets it, so the
		/// next __Size read rebuilds it from the current fields.
		/// </summary>
		private int __size;
		/// <summary>
		/// The presence flags, not the values, decide what is written. A field set to 0 is still
		/// sent, while one never set or decoded is left out. A flag is never cleared once it is on.
		/// </summary>
		private bool m_has_showCardIndex;
		private int m_showCardIndex;
		private bool m_has_showCardName;
		private string m_showCardName;
		private bool m_has_playerName;
		private string m_playerName;
		private bool m_has_jobId;
		private int m_jobId;
		private bool m_has_stair;
		private int m_stair;
		private bool m_has_stairScore;
		private int m_stairScore;
		private bool m_has_collectionTime;
		private int m_collectionTime;
		public int showCardIndex {
			get { return m_showCardIndex; }
			set { m_showCardIndex = value; m_has_showCardIndex = true; __size = 0; }
		}
		public string showCardName {
			get { return m_showCardName; }
			set { m_showCardName = value; m_has_showCardName = true; __size = 0; }
		}
		public string playerName {
			get { return m_playerName; }
			set { m_playerName = value; m_has_playerName = true; __size = 0; }
		}
		public int jobId {
			get { return m_jobId; }
			set { m_jobId = value; m_has_jobId = true; __size = 0; }
		}
		public int stair {
			get { return m_stair; }
			set { m_stair = value; m_has_stair = true; __size = 0; }
		}
		public int stairScore {
			get { return m_stairScore; }
			set { m_stairScore = value; m_has_stairScore = true; __size = 0; }
		}
		public int collectionTime {
			get { return m_collectionTime; }
			set { m_collectionTime = value; m_has_collectionTime = true; __size = 0; }
		}
		public List<int> equipList {
			// The getter returns a copy, so adding to it leaves the message unchanged. The setter
			// keeps the list it is given rather than a copy, and is the only way to change what is
			// sent.
			get { return m_equipList.ToList(); }
			set { m_equipList = value; __size = 0; }
		}
		
		List<int> m_equipList = new List<int>();

		public ShowCard() {}
		public ShowCard(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_showCardIndex) {
						// A key is the field number shifted left three bits plus the wire type.
						// Varint field 1 gives 8, and string field 2 below gives (2 << 3) + 2 =
						// 18.
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(showCardIndex);
					}

					if (m_has_showCardName) {
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_String(showCardName);
					}

					if (m_has_playerName) {
						__size += Serializer.GetSize_Varints((3 << 3) + 2);
						__size += Serializer.GetSize_String(playerName);
					}

					if (m_has_jobId) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(jobId);
					}

					if (m_has_stair) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(stair);
					}

					if (m_has_stairScore) {
						__size += Serializer.GetSize_Varints((6 << 3));
						__size += Serializer.GetSize_Varints(stairScore);
					}

					if (m_has_collectionTime) {
						__size += Serializer.GetSize_Varints((7 << 3));
						__size += Serializer.GetSize_Varints(collectionTime);
					}

					// Each element gets its own key, 8 << 3 = 64, so three entries cost three keys
					// plus three values. An empty list adds nothing.
					foreach (int v in m_equipList) {
						__size += Serializer.GetSize_Varints((8 << 3));
						__size += Serializer.GetSize_Varints(v);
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
		/// Fields go out in the same order and under the same flags as in __Size, so a length
		/// prefix taken from __Size equals the bytes written here.
		/// </summary>
		public void Serialize(BinaryWriter bw) {
			if (m_has_showCardIndex) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, showCardIndex);
			}

			if (m_has_showCardName) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteString(bw, showCardName);
			}

			if (m_has_playerName) {
				Serializer.WriteVarints(bw, (3 << 3) + 2);
				Serializer.WriteString(bw, playerName);
			}

			if (m_has_jobId) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, jobId);
			}

			if (m_has_stair) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, stair);
			}

			if (m_has_stairScore) {
				Serializer.WriteVarints(bw, (6 << 3));
				Serializer.WriteVarints(bw, stairScore);
			}

			if (m_has_collectionTime) {
				Serializer.WriteVarints(bw, (7 << 3));
				Serializer.WriteVarints(bw, collectionTime);
			}

			foreach (int v in m_equipList) {
				Serializer.WriteVarints(bw, (8 << 3));
				Serializer.WriteVarints(bw, v);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// length is the byte budget for this message. Each read returns the bytes it used, and the
		/// loop stops once the budget reaches zero or below. The tag is the key shifted right three
		/// bits and cast to byte, so the wire type is not checked for known tags.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_showCardIndex);
					m_has_showCardIndex = true;
					break;
				case 2:
					length -= Serializer.ReadString(br, out m_showCardName);
					m_has_showCardName = true;
					break;
				case 3:
					length -= Serializer.ReadString(br, out m_playerName);
					m_has_playerName = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_jobId);
					m_has_jobId = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_stair);
					m_has_stair = true;
					break;
				case 6:
					length -= Serializer.ReadVarints(br, out m_stairScore);
					m_has_stairScore = true;
					break;
				case 7:
					length -= Serializer.ReadVarints(br, out m_collectionTime);
					m_has_collectionTime = true;
					break;
				case 8:
					// Repeated entries are appended and the list is never cleared first, so
					// decoding into an object that already holds items keeps the old ones. A
					// scalar tag seen twice keeps the last value.
					length -= Serializer.ReadVarints(br, out int __equipList);
					m_equipList.Add(__equipList);
					break;
				default:
					// Tags outside 1 to 8 hand SkipField the full key, wire type included, and
					// charge whatever it consumed to the budget.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
