/*
 * Encodes and decodes a client-to-server request with three integer fields (channel, type, money)
 * and two string fields (orderInfo1, orderInfo2), each optional and tracked by its own presence
 * flag. Setters mark a field present and drop the cached size. __Size sums the key and value
 * lengths of present fields, Serialize writes them in tag order 1 to 5, and Deserialize reads them
 * back in whatever order they arrive. A money that was never set is not written at all, while one
 * explicitly set to 0 is.
 */
using System.IO;

namespace tcgNetwork
{
	public class C2S_WxCreateDeposit : IProto {
		private int __size;
		private bool m_has_channel;
		private int m_channel;
		private bool m_has_type;
		private int m_type;
		private bool m_has_money;
		private int m_money;
		/// <summary>
		/// Strings, like the integers, are sent only when their flag is set. Assigning one through
		/// its setter marks it present whatever the value is.
		/// </summary>
		private bool m_has_orderInfo1;
		private string m_orderInfo1;
		private bool m_has_orderInfo2;
		private string m_orderInfo2;
		public int channel {
			get { return m_channel; }
			set { m_channel = value; m_has_channel = true; __size = 0; }
		}
		public int type {
			get { return m_type; }
			set { m_type = value; m_has_type = true; __size = 0; }
		}
		public int money {
			get { return m_money; }
			set { m_money = value; m_has_money = true; __size = 0; }
		}
		public string orderInfo1 {
			get { return m_orderInfo1; }
			set { m_orderInfo1 = value; m_has_orderInfo1 = true; __size = 0; }
		}
		public string orderInfo2 {
			get { return m_orderInfo2; }
			set { m_orderInfo2 = value; m_has_orderInfo2 = true; __size = 0; }
		}

		public C2S_WxCreateDeposit() {}
		public C2S_WxCreateDeposit(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_channel) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(channel);
					}

					if (m_has_type) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(type);
					}

					if (m_has_money) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(money);
					}

					if (m_has_orderInfo1) {
						// Key 34 = (4 << 3) + 2, where wire type 2 marks a length-delimited value,
						// which GetSize_String measures. orderInfo2 uses key 42.
						__size += Serializer.GetSize_Varints((4 << 3) + 2);
						__size += Serializer.GetSize_String(orderInfo1);
					}

					if (m_has_orderInfo2) {
						__size += Serializer.GetSize_Varints((5 << 3) + 2);
						__size += Serializer.GetSize_String(orderInfo2);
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
		/// This method fixes the field order on the wire (1 to 5). __Size must count exactly what
		/// is written here, so a field added to one must be added to the other.
		/// </summary>
		public void Serialize(BinaryWriter bw) {
			if (m_has_channel) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, channel);
			}

			if (m_has_type) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, type);
			}

			if (m_has_money) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, money);
			}

			if (m_has_orderInfo1) {
				Serializer.WriteVarints(bw, (4 << 3) + 2);
				Serializer.WriteString(bw, orderInfo1);
			}

			if (m_has_orderInfo2) {
				Serializer.WriteVarints(bw, (5 << 3) + 2);
				Serializer.WriteString(bw, orderInfo2);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				// Only the tag (key >> 3) picks the branch. For known tags the wire type in the
				// low three bits is not checked, and unknown tags go to SkipField with the full
				// key.
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_channel);
					m_has_channel = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_type);
					m_has_type = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_money);
					m_has_money = true;
					break;
				case 4:
					// ReadString's return value is subtracted just like the varint reads, which
					// keeps length in step with the stream position.
					length -= Serializer.ReadString(br, out m_orderInfo1);
					m_has_orderInfo1 = true;
					break;
				case 5:
					length -= Serializer.ReadString(br, out m_orderInfo2);
					m_has_orderInfo2 = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
