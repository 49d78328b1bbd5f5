/*
 * Encodes and decodes a record of seven optional scalar fields (uid, username, fromKind, toKind,
 * remainCount, totalCount, startTime) plus a repeated integer field, changeUidList, at tag 8. The
 * scalars use presence flags. The list has none and is written as one tagged varint per element,
 * so an empty list writes nothing. Setters clear the cached size, __Size and Serialize walk the
 * fields in the same tag order, and Deserialize appends each tag-8 value it meets to the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class ChangeSoulInfo : IProto {
		private int __size;
		private bool m_has_uid;
		private int m_uid;
		private bool m_has_username;
		private string m_username;
		private bool m_has_fromKind;
		private int m_fromKind;
		private bool m_has_toKind;
		private int m_toKind;
		private bool m_has_remainCount;
		private int m_remainCount;
		private bool m_has_totalCount;
		private int m_totalCount;
		private bool m_has_startTime;
		private int m_startTime;
		public int uid {
			get { return m_uid; }
			set { m_uid = value; m_has_uid = true; __size = 0; }
		}
		public string username {
			get { return m_username; }
			set { m_username = value; m_has_username = true; __size = 0; }
		}
		public int fromKind {
			get { return m_fromKind; }
			set { m_fromKind = value; m_has_fromKind = true; __size = 0; }
		}
		public int toKind {
			get { return m_toKind; }
			set { m_toKind = value; m_has_toKind = true; __size = 0; }
		}
		public int remainCount {
			get { return m_remainCount; }
			set { m_remainCount = value; m_has_remainCount = true; __size = 0; }
		}
		public int totalCount {
			get { return m_totalCount; }
			set { m_totalCount = value; m_has_totalCount = true; __size = 0; }
		}
		public int startTime {
			get { return m_startTime; }
			set { m_startTime = value; m_has_startTime = true; __size = 0; }
		}
		/// <summary>
		/// The getter returns a copy via ToList, so Add or Remove on the result changes neither the
		/// message nor its cached size. To change the list, build a new one and assign it. The
		/// setter keeps the caller's list object itself, so later edits to that object change what
		/// is serialized but do not clear __size.
		/// </summary>
		public List<int> changeUidList {
			get { return m_changeUidList.ToList(); }
			set { m_changeUidList = value; __size = 0; }
		}
		
		/// <summary>
		/// Starts empty so Deserialize can append to it and Serialize can iterate it. The setter
		/// must not be given null, since __Size, Serialize and Deserialize all use the list without
		/// a null check.
		/// </summary>
		List<int> m_changeUidList = new List<int>();

		public ChangeSoulInfo() {}
		public ChangeSoulInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_uid) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(uid);
					}

					if (m_has_username) {
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_String(username);
					}

					if (m_has_fromKind) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(fromKind);
					}

					if (m_has_toKind) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(toKind);
					}

					if (m_has_remainCount) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(remainCount);
					}

					if (m_has_totalCount) {
						__size += Serializer.GetSize_Varints((6 << 3));
						__size += Serializer.GetSize_Varints(totalCount);
					}

					if (m_has_startTime) {
						__size += Serializer.GetSize_Varints((7 << 3));
						__size += Serializer.GetSize_Varints(startTime);
					}

					// Each element costs its own key plus value. For [3, 5] that is two keys of 64
					// (8 << 3) and two varints, not one packed block.
					foreach (int v in m_changeUidList) {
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
		public void Serialize(BinaryWriter bw) {
			if (m_has_uid) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, uid);
			}

			if (m_has_username) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteString(bw, username);
			}

			if (m_has_fromKind) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, fromKind);
			}

			if (m_has_toKind) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, toKind);
			}

			if (m_has_remainCount) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, remainCount);
			}

			if (m_has_totalCount) {
				Serializer.WriteVarints(bw, (6 << 3));
				Serializer.WriteVarints(bw, totalCount);
			}

			if (m_has_startTime) {
				Serializer.WriteVarints(bw, (7 << 3));
				Serializer.WriteVarints(bw, startTime);
			}

			foreach (int v in m_changeUidList) {
				Serializer.WriteVarints(bw, (8 << 3));
				Serializer.WriteVarints(bw, v);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// State is not cleared first. Calling this on a used instance overwrites whichever scalars
		/// appear and appends tag-8 values after the existing list entries.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_uid);
					m_has_uid = true;
					break;
				case 2:
					length -= Serializer.ReadString(br, out m_username);
					m_has_username = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_fromKind);
					m_has_fromKind = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_toKind);
					m_has_toKind = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_remainCount);
					m_has_remainCount = true;
					break;
				case 6:
					length -= Serializer.ReadVarints(br, out m_totalCount);
					m_has_totalCount = true;
					break;
				case 7:
					length -= Serializer.ReadVarints(br, out m_startTime);
					m_has_startTime = true;
					break;
				case 8:
					// Duplicates are kept and order follows the wire, so a list read back matches
					// the one written.
					length -= Serializer.ReadVarints(br, out int __changeUidList);
					m_changeUidList.Add(__changeUidList);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
