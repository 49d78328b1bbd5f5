/*
 * Encodes an optional integer bInit (tag 1, varint) and a repeated nested StageCount list (tag 2,
 * length-delimited). __Size and Serialize walk the fields in the same order: bInit only when
 * flagged, then each StageCount as key 18, its __Size and its bytes. This keeps the cached size
 * equal to the number of bytes written. Deserialize appends decoded entries to stageCountList in
 * wire order.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_StageCountInfo : IProto {
		private int __size;
		private bool m_has_bInit;
		/// <summary>
		/// bInit is an int on the wire; the flag, not the value, decides whether it is sent, so a
		/// bInit of 0 is still sent once it has been set.
		/// </summary>
		private int m_bInit;
		public int bInit {
			get { return m_bInit; }
			set { m_bInit = value; m_has_bInit = true; __size = 0; }
		}
		public List<StageCount> stageCountList {
			get { return m_stageCountList.ToList(); }
			set { m_stageCountList = value; __size = 0; }
		}
		
		List<StageCount> m_stageCountList = new List<StageCount>();

		public S2C_StageCountInfo() {}
		public S2C_StageCountInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_bInit) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(bInit);
					}

					foreach (StageCount v in m_stageCountList) {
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

			foreach (StageCount v in m_stageCountList) {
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
					length -= Serializer.ReadVarints(br, out m_bInit);
					m_has_bInit = true;
					break;
				case 2:
					// For example, a StageCount of 5 bytes arrives as key 18, length 5 and 5 body
					// bytes, taking 7 bytes off length under base-128 varints.
					length -= Serializer.ReadVarints(br, out int __stageCountList_msgsize);
					StageCount __stageCountList = new StageCount();
					__stageCountList.Deserialize(br, __stageCountList_msgsize);
					length -= __stageCountList_msgsize;
					m_stageCountList.Add(__stageCountList);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
