/*
 * Encodes and decodes a message with one optional integer field (tag 1, varint) and a repeated
 * nested RankPlayer field (tag 2, length-delimited), using a protobuf-style tag and length wire
 * format. __Size works out the encoded byte count and caches it. Serialize uses that count for
 * each row's length prefix, and a parent message uses it for this one; every setter clears the
 * cache back to zero. Deserialize spends a byte budget down to zero and dispatches on the tag of
 * each key it reads.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	// A rank list: its type (the C2S_RANK_INFO id) and its rows in rank order.
	public class S2C_RankInfo : IProto {
		/// <summary>
		/// Cached encoded length, where 0 means it must be recomputed, so an empty message is
		/// recomputed every time it is read.
		/// </summary>
		private int __size;
		private bool m_has_typeId;
		private int m_typeId;
		public int typeId {
			get { return m_typeId; }
			set { m_typeId = value; m_has_typeId = true; __size = 0; }
		}
		public List<RankPlayer> ranks {
			// Returns a copy, so adding rows to the result leaves the message unchanged; to change
			// the rows, assign the list back through this setter, which also clears the cached
			// size.
			get { return m_ranks.ToList(); }
			set { m_ranks = value; __size = 0; }
		}
		List<RankPlayer> m_ranks = new List<RankPlayer>();

		public S2C_RankInfo() {}
		public S2C_RankInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_typeId) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(typeId);
					}
					foreach (RankPlayer v in m_ranks) {
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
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
		public void Serialize(BinaryWriter bw) {
			if (m_has_typeId) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, typeId);
			}
			foreach (RankPlayer v in m_ranks) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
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
					length -= Serializer.ReadVarints(br, out m_typeId);
					m_has_typeId = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out int __ranks_msgsize);
					RankPlayer __ranks = new RankPlayer();
					__ranks.Deserialize(br, __ranks_msgsize);
					length -= __ranks_msgsize;
					m_ranks.Add(__ranks);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
