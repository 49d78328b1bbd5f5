/*
 * Encodes and decodes a message made of a repeated list of nested DrawCardTime entries (field 1)
 * and two optional ints, weeks (field 2) and weeks2 (field 3), as key/value varints through
 * Serializer. Setters and list helpers clear the cached size, and __Size and Serialize visit the
 * fields in the same order, so the counted length matches the written bytes. Deserialize reads
 * keys until the given length is used up and dispatches on the field number.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_DrawTimeInfo : IProto {
		private int __size;
		private bool m_has_weeks;
		private int m_weeks;
		private bool m_has_weeks2;
		private int m_weeks2;
		public List<DrawCardTime> times {
			// Returns a copy; changes to the stored list go through the times_ helpers.
			get { return m_times.ToList(); }
			set { m_times = value; __size = 0; }
		}
		public int times_Count {
			get { return m_times.Count; }
		}
		public DrawCardTime times_Get(int idx) {
			return m_times[idx];
		}
		public void times_Set(int idx, DrawCardTime _val) {
			m_times[idx] = _val; __size = 0;
		}
		public void times_Remove(int idx) {
			m_times.RemoveAt(idx); __size = 0;
		}
		public void times_Add(DrawCardTime _val) {
			m_times.Add(_val); __size = 0;
		}
		public int weeks {
			get { return m_weeks; }
			// weeks and weeks2 each carry their own has-flag, so either can be sent without the
			// other.
			set { m_weeks = value; m_has_weeks = true; __size = 0; }
		}
		public int weeks2 {
			get { return m_weeks2; }
			set { m_weeks2 = value; m_has_weeks2 = true; __size = 0; }
		}
		
		List<DrawCardTime> m_times = new List<DrawCardTime>();

		public S2C_DrawTimeInfo() {}
		public S2C_DrawTimeInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					foreach (DrawCardTime v in m_times) {
						// Each time entry costs key (1 << 3) + 2 = 10, a length varint, and then
						// its own __Size bytes.
						__size += Serializer.GetSize_Varints((1 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					if (m_has_weeks) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(weeks);
					}

					if (m_has_weeks2) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(weeks2);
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
			foreach (DrawCardTime v in m_times) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				// This prefix has to equal what v.Serialize writes, because the decoder uses it to
				// bound the nested read.
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			if (m_has_weeks) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, weeks);
			}

			if (m_has_weeks2) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, weeks2);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			// length is the number of body bytes still unread, and each ReadVarints call returns
			// how many bytes it consumed.
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out int __times_msgsize);
					DrawCardTime __times = new DrawCardTime();
					// The child reads within its own length, which is then taken off the outer
					// count.
					__times.Deserialize(br, __times_msgsize);
					length -= __times_msgsize;
					m_times.Add(__times);
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_weeks);
					m_has_weeks = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_weeks2);
					m_has_weeks2 = true;
					break;
				}
			}
		}
	}
}
