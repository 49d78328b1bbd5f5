/*
 * Holds four optional integer fields, endTime, canGetMonthReward, hasDeposit and hasFirstDeposit,
 * as protobuf fields 1 to 4 with wire type 0. Some names read as yes/no values, but all four are
 * plain ints and are sized and written the same way. Each setter marks its field present. __Size
 * and Serialize handle the fields in numbered order, while Deserialize takes them in whatever
 * order they arrive.
 */
using System.IO;

namespace tcgNetwork
{
	public class S2C_MonthInfo : IProto {
		private int __size;
		/// <summary>
		/// Each m_has_ flag and value pair backs one property. The flags start false, so a new
		/// instance encodes to zero bytes.
		/// </summary>
		private bool m_has_endTime;
		private int m_endTime;
		private bool m_has_canGetMonthReward;
		private int m_canGetMonthReward;
		private bool m_has_hasDeposit;
		private int m_hasDeposit;
		private bool m_has_hasFirstDeposit;
		private int m_hasFirstDeposit;
		public int endTime {
			get { return m_endTime; }
			set { m_endTime = value; m_has_endTime = true; __size = 0; }
		}
		public int canGetMonthReward {
			get { return m_canGetMonthReward; }
			set { m_canGetMonthReward = value; m_has_canGetMonthReward = true; __size = 0; }
		}
		public int hasDeposit {
			get { return m_hasDeposit; }
			set { m_hasDeposit = value; m_has_hasDeposit = true; __size = 0; }
		}
		public int hasFirstDeposit {
			get { return m_hasFirstDeposit; }
			set { m_hasFirstDeposit = value; m_has_hasFirstDeposit = true; __size = 0; }
		}

		public S2C_MonthInfo() {}
		public S2C_MonthInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_endTime) {
						__size += Serializer.GetSize_Varints((1 << 3));
						// With all four fields set, the total is four one-byte keys (8, 16, 24,
						// 32) plus the four value varints.
						__size += Serializer.GetSize_Varints(endTime);
					}

					if (m_has_canGetMonthReward) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(canGetMonthReward);
					}

					if (m_has_hasDeposit) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(hasDeposit);
					}

					if (m_has_hasFirstDeposit) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(hasFirstDeposit);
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
			if (m_has_endTime) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, endTime);
			}

			if (m_has_canGetMonthReward) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, canGetMonthReward);
			}

			if (m_has_hasDeposit) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, hasDeposit);
			}

			if (m_has_hasFirstDeposit) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, hasFirstDeposit);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				// The key read here combines field number and wire type. For example, a key of 24
				// maps to field 3, hasDeposit.
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_endTime);
					m_has_endTime = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_canGetMonthReward);
					m_has_canGetMonthReward = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_hasDeposit);
					m_has_hasDeposit = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_hasFirstDeposit);
					m_has_hasFirstDeposit = true;
					break;
				default:
					// Fields other than 1 to 4 are skipped using their wire type, leaving the four
					// stored values untouched.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
