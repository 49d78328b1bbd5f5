/*
 * Encodes an optional integer elite (tag 1) and three repeated integer lists, stageList,
 * chapterList and chapterRewardList (tags 2, 3 and 4). Every list item is written as its own
 * varint key and value rather than packed, so an empty list writes nothing and each item costs a
 * key plus its value. __Size and Serialize visit the fields in tag order. Deserialize sorts each
 * item into its list by tag, appending in wire order.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_StageScheduleInfo : IProto {
		private int __size;
		private bool m_has_elite;
		private int m_elite;
		public int elite {
			get { return m_elite; }
			set { m_elite = value; m_has_elite = true; __size = 0; }
		}
		public List<int> stageList {
			get { return m_stageList.ToList(); }
			set { m_stageList = value; __size = 0; }
		}
		public List<int> chapterList {
			// Each list getter returns a copy; edit the copy and assign it back so that the change
			// is sent and the cached size is cleared.
			get { return m_chapterList.ToList(); }
			set { m_chapterList = value; __size = 0; }
		}
		public List<int> chapterRewardList {
			get { return m_chapterRewardList.ToList(); }
			set { m_chapterRewardList = value; __size = 0; }
		}
		
		List<int> m_stageList = new List<int>();
		List<int> m_chapterList = new List<int>();
		List<int> m_chapterRewardList = new List<int>();

		public S2C_StageScheduleInfo() {}
		public S2C_StageScheduleInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_elite) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(elite);
					}

					foreach (int v in m_stageList) {
						// The keys are 16, 24 and 32 for tags 2, 3 and 4; under base-128 varints,
						// a stageList of [1, 2, 3] counts 3 × (1 + 1) = 6 bytes.
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(v);
					}

					foreach (int v in m_chapterList) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(v);
					}

					foreach (int v in m_chapterRewardList) {
						__size += Serializer.GetSize_Varints((4 << 3));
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
		public void Serialize(BinaryWriter bw) {
			if (m_has_elite) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, elite);
			}

			foreach (int v in m_stageList) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, v);
			}

			foreach (int v in m_chapterList) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, v);
			}

			foreach (int v in m_chapterRewardList) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, v);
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
					length -= Serializer.ReadVarints(br, out m_elite);
					m_has_elite = true;
					break;
				case 2:
					// Items for the three lists may be interleaved on the wire; each lands in its
					// own list by tag and keeps its relative order within that list.
					length -= Serializer.ReadVarints(br, out int __stageList);
					m_stageList.Add(__stageList);
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out int __chapterList);
					m_chapterList.Add(__chapterList);
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out int __chapterRewardList);
					m_chapterRewardList.Add(__chapterRewardList);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
