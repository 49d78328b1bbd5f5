/*
 * Holds two optional varint counters, todayNum (field 1) and score (field 2), each written only
 * when its setter or the decoder has marked it present. The getter returns 0 both for an unset
 * field and for one set to 0, but only the one that was set is written.
 */
using System.IO;

namespace tcgNetwork
{
	public class S2C_TeamPvpInfo : IProto {
		private int __size;
		private bool m_has_todayNum;
		private int m_todayNum;
		public int todayNum {
			get { return m_todayNum; }
			set { m_todayNum = value; m_has_todayNum = true; __size = 0; }
		}

		private bool m_has_score;
		private int m_score;
		public int score {
			get { return m_score; }
			set { m_score = value; m_has_score = true; __size = 0; }
		}

		public S2C_TeamPvpInfo() {}
		public S2C_TeamPvpInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				// With both fields set to values under 128, the total is 4 bytes: key 8, value,
				// key 16, value.
				if (__size == 0) {
					if (m_has_todayNum) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(todayNum);
					}
					if (m_has_score) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(score);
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
		/// <summary>
		/// Writes in field-number order, matching the sum in __Size.
		/// </summary>
		public void Serialize(BinaryWriter bw) {
			if (m_has_todayNum) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, todayNum);
			}
			if (m_has_score) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, score);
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
				// A field seen twice keeps the last value.
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_todayNum);
					m_has_todayNum = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_score);
					m_has_score = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
