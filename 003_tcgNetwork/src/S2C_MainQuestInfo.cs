/*
 * Encodes and decodes a message with an optional int bInit (field 1), a repeated list of nested
 * MainQuestInfo entries (field 2) and a repeated list of plain ints (field 3), as key/value
 * varints through Serializer. Setters and list helpers clear the cached __size, and __Size and
 * Serialize walk the fields in the same order, so a parent's length prefix matches the bytes
 * written. Deserialize reads keys until the supplied length reaches zero, appending to the lists
 * and overwriting bInit.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_MainQuestInfo : IProto {
		private int __size;
		private bool m_has_bInit;
		private int m_bInit;
		public int bInit {
			get { return m_bInit; }
			// Setting bInit raises its has-flag, so it is written even when it is 0.
			set { m_bInit = value; m_has_bInit = true; __size = 0; }
		}
		public List<MainQuestInfo> mainQuests {
			// Returns a copy; mutate the stored quests through the mainQuests_ helpers.
			get { return m_mainQuests.ToList(); }
			set { m_mainQuests = value; __size = 0; }
		}
		public int mainQuests_Count {
			get { return m_mainQuests.Count; }
		}
		public MainQuestInfo mainQuests_Get(int idx) {
			return m_mainQuests[idx];
		}
		public void mainQuests_Set(int idx, MainQuestInfo _val) {
			// Replacing an entry clears __size, but edits made inside an entry obtained from
			// mainQuests_Get do not.
			m_mainQuests[idx] = _val; __size = 0;
		}
		public void mainQuests_Remove(int idx) {
			m_mainQuests.RemoveAt(idx); __size = 0;
		}
		public void mainQuests_Add(MainQuestInfo _val) {
			m_mainQuests.Add(_val); __size = 0;
		}
		public List<int> removeQuestList {
			get { return m_removeQuestList.ToList(); }
			// Keeps the caller's list object, so later edits to that same list reach this message
			// without clearing __size.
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
		
		List<MainQuestInfo> m_mainQuests = new List<MainQuestInfo>();
		List<int> m_removeQuestList = new List<int>();

		public S2C_MainQuestInfo() {}
		public S2C_MainQuestInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_bInit) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(bInit);
					}

					foreach (MainQuestInfo v in m_mainQuests) {
						// Each quest costs key (2 << 3) + 2 = 18, a varint holding its __Size, and
						// then its bytes.
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					foreach (int v in m_removeQuestList) {
						// Removed ids are written one pair each under key 3 << 3 = 24, not packed.
						__size += Serializer.GetSize_Varints((3 << 3));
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

			foreach (MainQuestInfo v in m_mainQuests) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				// The prefix must equal the number of bytes v.Serialize writes next.
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			foreach (int v in m_removeQuestList) {
				Serializer.WriteVarints(bw, (3 << 3));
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
				// Shifting off the low three bits gives the field number; for example, key 18
				// gives tag 2.
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_bInit);
					m_has_bInit = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out int __mainQuests_msgsize);
					MainQuestInfo __mainQuests = new MainQuestInfo();
					// The child is bounded by its own length, and that length is subtracted from
					// the outer count afterwards.
					__mainQuests.Deserialize(br, __mainQuests_msgsize);
					length -= __mainQuests_msgsize;
					m_mainQuests.Add(__mainQuests);
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out int __removeQuestList);
					// Ids are appended as they arrive, so duplicates and any earlier contents are
					// kept.
					m_removeQuestList.Add(__removeQuestList);
					break;
				}
			}
		}
	}
}
