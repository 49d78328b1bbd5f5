/*
 * Carries a repeated list of DayCount records as field 1. Each record is length-prefixed by its
 * own __Size, and __Size sums the same key, prefix and payload bytes that Serialize writes.
 * Deserialize appends decoded records. The getter returns a copy, so changes go through the
 * setter, which also clears the cached size.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_DayCountInfo : IProto {
		private int __size;
		public List<DayCount> dayCountList {
			get { return m_dayCountList.ToList(); }
			set { m_dayCountList = value; __size = 0; }
		}
		
		List<DayCount> m_dayCountList = new List<DayCount>();

		public S2C_DayCountInfo() {}
		public S2C_DayCountInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					// A 4-byte DayCount adds 1 + 1 + 4 = 6 bytes. An empty list leaves the size at
					// zero, so it is recomputed on each read, still as zero.
					foreach (DayCount v in m_dayCountList) {
						__size += Serializer.GetSize_Varints((1 << 3) + 2);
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
			foreach (DayCount v in m_dayCountList) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// Each record is decoded from exactly its prefixed length, then that length is deducted;
		/// unknown keys are skipped.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out int __dayCountList_msgsize);
					DayCount __dayCountList = new DayCount();
					__dayCountList.Deserialize(br, __dayCountList_msgsize);
					length -= __dayCountList_msgsize;
					m_dayCountList.Add(__dayCountList);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
