/*
 * Encodes five optional fields: signMonth as a length-delimited string under tag 1, and signCount,
 * canSign, addSignCount and canAddSign as varint integers under tags 2 to 5. Each field has a
 * presence flag, set by its setter or by Deserialize. __Size and Serialize visit the flagged
 * fields in tag order. Deserialize accepts fields in any order, overwrites a value when its tag
 * repeats and skips unknown tags.
 */
using System.IO;

namespace tcgNetwork
{
	public class S2C_SignInfo : IProto {
		private int __size;
		private bool m_has_signMonth;
		private string m_signMonth;
		private bool m_has_signCount;
		private int m_signCount;
		private bool m_has_canSign;
		/// <summary>
		/// canSign and canAddSign are plain ints on the wire; no range is enforced here, so any int
		/// value is accepted.
		/// </summary>
		private int m_canSign;
		private bool m_has_addSignCount;
		private int m_addSignCount;
		private bool m_has_canAddSign;
		private int m_canAddSign;
		public string signMonth {
			get { return m_signMonth; }
			set { m_signMonth = value; m_has_signMonth = true; __size = 0; }
		}
		public int signCount {
			get { return m_signCount; }
			set { m_signCount = value; m_has_signCount = true; __size = 0; }
		}
		public int canSign {
			get { return m_canSign; }
			set { m_canSign = value; m_has_canSign = true; __size = 0; }
		}
		public int addSignCount {
			get { return m_addSignCount; }
			set { m_addSignCount = value; m_has_addSignCount = true; __size = 0; }
		}
		public int canAddSign {
			get { return m_canAddSign; }
			set { m_canAddSign = value; m_has_canAddSign = true; __size = 0; }
		}

		public S2C_SignInfo() {}
		public S2C_SignInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_signMonth) {
						// The string key is (1 << 3) + 2 = 10, wire type 2. The string's own size
						// comes from GetSize_String, which must match what WriteString emits, or a
						// parent's length prefix will be off.
						__size += Serializer.GetSize_Varints((1 << 3) + 2);
						__size += Serializer.GetSize_String(signMonth);
					}

					if (m_has_signCount) {
						// The integer keys are 16, 24, 32 and 40 for tags 2 to 5; under base-128
						// varints, a signCount of 7 adds 1 + 1 = 2 bytes.
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(signCount);
					}

					if (m_has_canSign) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(canSign);
					}

					if (m_has_addSignCount) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(addSignCount);
					}

					if (m_has_canAddSign) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(canAddSign);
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
			if (m_has_signMonth) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				Serializer.WriteString(bw, signMonth);
			}

			if (m_has_signCount) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, signCount);
			}

			if (m_has_canSign) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, canSign);
			}

			if (m_has_addSignCount) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, addSignCount);
			}

			if (m_has_canAddSign) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, canAddSign);
			}

		}

		/// <summary>
		/// Decodes a whole byte array as one message, using the array's length as the budget.
		/// </summary>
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
					// ReadString reports the bytes it consumed, and those are taken off the
					// remaining length like every other read.
					length -= Serializer.ReadString(br, out m_signMonth);
					m_has_signMonth = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_signCount);
					m_has_signCount = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_canSign);
					m_has_canSign = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_addSignCount);
					m_has_addSignCount = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_canAddSign);
					m_has_canAddSign = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
