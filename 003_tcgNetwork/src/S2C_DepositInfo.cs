/*
 * Holds one optional string, depositId, sent as length-delimited field 1 with key (1 << 3) + 2 =
 * 10. The setter marks it present and clears the cached size. Serialize writes it only when
 * present, and Deserialize sets it and its flag when field 1 arrives.
 */
using System.IO;

namespace tcgNetwork
{
	public class S2C_DepositInfo : IProto {
		private int __size;
		private bool m_has_depositId;
		private string m_depositId;
		public string depositId {
			get { return m_depositId; }
			set { m_depositId = value; m_has_depositId = true; __size = 0; }
		}

		public S2C_DepositInfo() {}
		public S2C_DepositInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_depositId) {
						__size += Serializer.GetSize_Varints((1 << 3) + 2);
						__size += Serializer.GetSize_String(depositId);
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
			if (m_has_depositId) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				Serializer.WriteString(bw, depositId);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// A repeated field 1 overwrites the earlier string. Other fields are skipped using their
		/// key's wire type.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadString(br, out m_depositId);
					m_has_depositId = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
