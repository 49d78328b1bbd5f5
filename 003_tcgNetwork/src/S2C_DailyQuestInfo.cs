/*
 * Encodes and decodes a message with two optional ints, bInit (field 1) and flushNum (field 2), a
 * repeated list of nested DailyQuestInfo entries (field 3) and a repeated list of plain ints
 * (field 4), as key/value varints through Serializer. Each setter or list helper raises the
 * field's has-flag or clears the cached __size, so the next __Size read recounts. That count must
 * match Serialize byte for byte, since a parent uses it as the length prefix. Deserialize reads
 * keys until the supplied length runs out and routes each key by its field number.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_DailyQuestInfo : IProto {
		/// <summary>
		/// 0 means the size has not been computed yet; __Size recounts whenever it finds 0.
		/// </summary>
		private int __size;
		private bool m_has_bInit;
		private int m_bInit;
		private bool m_has_flushNum;
		private int m_flushNum;
		public int bInit {
			get { return m_bInit; }
			// Setting bInit, even to 0, makes it appear on the wire.
			set { m_bInit = value; m_has_bInit = true; __size = 0; }
		}
		public int flushNum {
			get { return m_flushNum; }
			set { m_flushNum = value; m_has_flushNum = true; __size = 0; }
		}
		public List<DailyQuestInfo> dailyQuests {
			// The getter returns a copy; write through dailyQuests_Add, _Set or _Remove.
			get { return m_dailyQuests.ToList(); }
			set { m_dailyQuests = value; __size = 0; }
		}
		public int dailyQuests_Count {
			get { return m_dailyQuests.Count; }
		}
		public DailyQuestInfo dailyQuests_Get(int idx) {
			return m_dailyQuests[idx];
		}
		public void dailyQuests_Set(int idx, DailyQuestInfo _val) {
			// Replacing or removing an entry clears __size, but editing an entry obtained from
			// dailyQuests_Get does not.
			m_dailyQuests[idx] = _val; __size = 0;
		}
		public void dailyQuests_Remove(int idx) {
			m_dailyQuests.RemoveAt(idx); __size = 0;
		}
		public void dailyQuests_Add(DailyQuestInfo _val) {
			m_dailyQuests.Add(_val); __size = 0;
		}
		public List<int> removeQuestList {
			get { return m_removeQuestList.ToList(); }
			set { m_removeQuestList = value; __size = 0; }
		}
		public int removeQuestList_Count {
			get { return m_removeQuestList.Count; }
		}
		public int removeQuestList_Get(int idx) {
			return m_removeQuestList[idx];
		}
		public void removeQuestList_Set(int idx, int _val) {
			m_removeQuestList[idx] = _val; __size = 0;
		}
		public void removeQuestList_Remove(int idx) {
			m_removeQuestList.RemoveAt(idx); __size = 0;
		}
		public void removeQuestList_Add(int _val) {
			m_removeQuestList.Add(_val); __size = 0;
		}
		
		List<DailyQuestInfo> m_dailyQuests = new List<DailyQuestInfo>();
		List<int> m_removeQuestList = new List<int>();

		public S2C_DailyQuestInfo() {}
		public S2C_DailyQuestInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_bInit) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(bInit);
					}

					if (m_has_flushNum) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(flushNum);
					}

					foreach (DailyQuestInfo v in m_dailyQuests) {
						// Each quest entry costs key (3 << 3) + 2 = 26, a length varint, and its
						// __Size bytes.
						__size += Serializer.GetSize_Varints((3 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					foreach (int v in m_removeQuestList) {
						// Each removed id is written as its own pair under key 4 << 3 = 32.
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
			if (m_has_bInit) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, bInit);
			}

			if (m_has_flushNum) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, flushNum);
			}

			foreach (DailyQuestInfo v in m_dailyQuests) {
				Serializer.WriteVarints(bw, (3 << 3) + 2);
				// The length prefix must equal the bytes written by v.Serialize, or the reader
				// would stop at the wrong place.
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			foreach (int v in m_removeQuestList) {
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
				// The low three key bits are dropped; for example, key 26 gives tag 3.
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_bInit);
					m_has_bInit = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_flushNum);
					m_has_flushNum = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out int __dailyQuests_msgsize);
					DailyQuestInfo __dailyQuests = new DailyQuestInfo();
					// The child decodes within its own length, so that length is subtracted from
					// the outer count on the next line.
					__dailyQuests.Deserialize(br, __dailyQuests_msgsize);
					length -= __dailyQuests_msgsize;
					m_dailyQuests.Add(__dailyQuests);
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out int __removeQuestList);
					// Each occurrence of tag 4 appends one id, so duplicates are kept and earlier
					// contents are not cleared.
					m_removeQuestList.Add(__removeQuestList);
					break;
				}
			}
		}
	}
}
