/*
 * Encodes an optional integer bInit (tag 1, varint) and a repeated nested StageStar list,
 * stageStarList (tag 2, length-delimited). __Size caches the byte count of the flagged integer
 * plus every StageStar's key, length prefix and body. Serialize writes exactly those parts in that
 * order. Deserialize decodes each StageStar from its stated length and appends it.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_StageStarInfo : IProto {
		/// <summary>
		/// Zero also serves as the not-yet-computed marker, and the setters reset it to zero; an
		/// empty message therefore recomputes its size every time it is read.
		/// </summary>
		private int __size;
		private bool m_has_bInit;
		private int m_bInit;
		public int bInit {
			get { return m_bInit; }
			set { m_bInit = value; m_has_bInit = true; __size = 0; }
		}
		public List<StageStar> stageStarList {
			get { return m_stageStarList.ToList(); }
			set { m_stageStarList = value; __size = 0; }
		}
		
		List<StageStar> m_stageStarList = new List<StageStar>();

		public S2C_StageStarInfo() {}
		public S2C_StageStarInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_bInit) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(bInit);
					}

					foreach (StageStar v in m_stageStarList) {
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
			if (m_has_bInit) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, bInit);
			}

			foreach (StageStar v in m_stageStarList) {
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
			// length counts the bytes left for this message. When the message is nested, length is
			// the parent's length prefix, so reading stops at the end of this message rather than
			// at the end of the stream.
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_bInit);
					m_has_bInit = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out int __stageStarList_msgsize);
					StageStar __stageStarList = new StageStar();
					__stageStarList.Deserialize(br, __stageStarList_msgsize);
					length -= __stageStarList_msgsize;
					m_stageStarList.Add(__stageStarList);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
