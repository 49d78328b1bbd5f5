/*
 * Encodes four optional varint scalars (fields 1 to 4), an unpacked repeated int list heroIdList
 * at field 5, and an optional string guildName at field 6. Setters flag presence and clear the
 * cached size. __Size and Serialize visit fields in number order with matching keys. Deserialize
 * fills the scalars, appends hero ids one per field-5 key, and skips anything else.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_WatchInfo : IProto {
		/// <summary>
		/// 0 means recompute. A message with nothing set also sizes to 0, so __Size reruns its
		/// checks each time, which is cheap because it then adds nothing.
		/// </summary>
		private int __size;
		private bool m_has_stair;
		private int m_stair;
		private bool m_has_star;
		private int m_star;
		private bool m_has_stairScore;
		private int m_stairScore;
		private bool m_has_bestWin;
		private int m_bestWin;
		private bool m_has_guildName;
		private string m_guildName;
		public int stair {
			get { return m_stair; }
			set { m_stair = value; m_has_stair = true; __size = 0; }
		}
		public int star {
			get { return m_star; }
			set { m_star = value; m_has_star = true; __size = 0; }
		}
		public int stairScore {
			get { return m_stairScore; }
			set { m_stairScore = value; m_has_stairScore = true; __size = 0; }
		}
		public int bestWin {
			get { return m_bestWin; }
			set { m_bestWin = value; m_has_bestWin = true; __size = 0; }
		}
		public List<int> heroIdList {
			// A copy is returned, so heroIdList.Add on the result has no effect. There is no _Add
			// helper here, so appending means assigning a new list.
			get { return m_heroIdList.ToList(); }
			set { m_heroIdList = value; __size = 0; }
		}
		public string guildName {
			get { return m_guildName; }
			set { m_guildName = value; m_has_guildName = true; __size = 0; }
		}
		
		List<int> m_heroIdList = new List<int>();

		public S2C_WatchInfo() {}
		public S2C_WatchInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_stair) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(stair);
					}

					if (m_has_star) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(star);
					}

					if (m_has_stairScore) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(stairScore);
					}

					if (m_has_bestWin) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(bestWin);
					}

					foreach (int v in m_heroIdList) {
						// Each hero id is its own key/value pair. With one-byte values, three ids
						// cost 6 bytes.
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(v);
					}

					if (m_has_guildName) {
						// Key 50 is field 6 with wire type 2, for the length-delimited string.
						__size += Serializer.GetSize_Varints((6 << 3) + 2);
						__size += Serializer.GetSize_String(guildName);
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
			if (m_has_stair) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, stair);
			}

			if (m_has_star) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, star);
			}

			if (m_has_stairScore) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, stairScore);
			}

			if (m_has_bestWin) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, bestWin);
			}

			// An empty list writes nothing, and decoding then leaves heroIdList empty rather than
			// null.
			foreach (int v in m_heroIdList) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, v);
			}

			if (m_has_guildName) {
				Serializer.WriteVarints(bw, (6 << 3) + 2);
				Serializer.WriteString(bw, guildName);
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
					length -= Serializer.ReadVarints(br, out m_stair);
					m_has_stair = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_star);
					m_has_star = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_stairScore);
					m_has_stairScore = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_bestWin);
					m_has_bestWin = true;
					break;
				case 5:
					// Ids are appended in wire order, so decoding into an object that already has
					// ids extends the list.
					length -= Serializer.ReadVarints(br, out int __heroIdList);
					m_heroIdList.Add(__heroIdList);
					break;
				case 6:
					// A repeated field 6 overwrites the earlier name, so the last one wins.
					length -= Serializer.ReadString(br, out m_guildName);
					m_has_guildName = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
