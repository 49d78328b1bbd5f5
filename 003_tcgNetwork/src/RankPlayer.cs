/*
 * Encodes one rank-list row as six optional fields in the shared tagged layout. Integers use wire
 * type 0 and the name uses wire type 2. __Size mirrors Serialize term by term and stays cached
 * until a setter clears it. Deserialize accepts the tags in any order until the given byte count
 * is spent.
 */
using System.IO;

namespace tcgNetwork
{
	// One row of a rank list: the player (or guild) at that rank and his ladder place.
	public class RankPlayer : IProto {
		/// <summary>
		/// Cached encoded length, reset to 0 by every setter. A row with no field set always
		/// reports 0.
		/// </summary>
		private int __size;
		/// <summary>
		/// The m_has_ flags decide which fields are written, so a value of 0 that was explicitly
		/// set is still sent.
		/// </summary>
		private bool m_has_rank;
		private int m_rank;
		private bool m_has_playerId;
		private int m_playerId;
		private bool m_has_name;
		private string m_name;
		private bool m_has_num;
		private int m_num;
		private bool m_has_stairScore;
		private int m_stairScore;
		private bool m_has_star;
		private int m_star;
		public int rank {
			get { return m_rank; }
			set { m_rank = value; m_has_rank = true; __size = 0; }
		}
		public int playerId {
			get { return m_playerId; }
			set { m_playerId = value; m_has_playerId = true; __size = 0; }
		}
		public string name {
			get { return m_name; }
			set { m_name = value; m_has_name = true; __size = 0; }
		}
		public int num {
			get { return m_num; }
			set { m_num = value; m_has_num = true; __size = 0; }
		}
		public int stairScore {
			get { return m_stairScore; }
			set { m_stairScore = value; m_has_stairScore = true; __size = 0; }
		}
		public int star {
			get { return m_star; }
			set { m_star = value; m_has_star = true; __size = 0; }
		}

		public RankPlayer() {}
		public RankPlayer(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				// For example, a row with only rank 1 set costs 2 bytes: key 8 and value 1, each
				// one varint byte.
				if (__size == 0) {
					if (m_has_rank) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(rank);
					}
					if (m_has_playerId) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(playerId);
					}
					if (m_has_name) {
						// (3<<3)+2 = 26 marks the name as length-prefixed.
						__size += Serializer.GetSize_Varints((3 << 3) + 2);
						__size += Serializer.GetSize_String(name);
					}
					if (m_has_num) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(num);
					}
					if (m_has_stairScore) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(stairScore);
					}
					if (m_has_star) {
						__size += Serializer.GetSize_Varints((6 << 3));
						__size += Serializer.GetSize_Varints(star);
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
		/// Writes the set fields in field-number order. Each branch must match a term in __Size.
		/// </summary>
		public void Serialize(BinaryWriter bw) {
			if (m_has_rank) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, rank);
			}
			if (m_has_playerId) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, playerId);
			}
			if (m_has_name) {
				Serializer.WriteVarints(bw, (3 << 3) + 2);
				Serializer.WriteString(bw, name);
			}
			if (m_has_num) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, num);
			}
			if (m_has_stairScore) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, stairScore);
			}
			if (m_has_star) {
				Serializer.WriteVarints(bw, (6 << 3));
				Serializer.WriteVarints(bw, star);
			}
		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				// The returned byte count is subtracted so that the loop stops once the row's
				// length is consumed.
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_rank);
					m_has_rank = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_playerId);
					m_has_playerId = true;
					break;
				case 3:
					length -= Serializer.ReadString(br, out m_name);
					m_has_name = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_num);
					m_has_num = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_stairScore);
					m_has_stairScore = true;
					break;
				case 6:
					length -= Serializer.ReadVarints(br, out m_star);
					m_has_star = true;
					break;
				default:
					// Unknown tags are skipped using the full key, so the remaining fields are
					// still read.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
