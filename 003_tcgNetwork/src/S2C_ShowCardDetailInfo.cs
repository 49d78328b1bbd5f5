/*
 * Encodes one optional nested GroupCardInfo under tag 1 as a length-delimited field. A presence
 * flag decides whether the field is sized and written, and the setter sets that flag for any value
 * assigned. Decoding fills the field only when tag 1 appears in the input.
 */
using System.IO;

namespace tcgNetwork
{
	public class S2C_ShowCardDetailInfo : IProto {
		private int __size;
		private bool m_has_groupCardInfo;
		private GroupCardInfo m_groupCardInfo;
		public GroupCardInfo groupCardInfo {
			get { return m_groupCardInfo; }
			set { m_groupCardInfo = value; m_has_groupCardInfo = true; __size = 0; }
		}

		public S2C_ShowCardDetailInfo() {}
		/// <summary>
		/// Decodes straight from bytes; the flag ends up set only if tag 1 was present in the data.
		/// </summary>
		public S2C_ShowCardDetailInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_groupCardInfo) {
						__size += Serializer.GetSize_Varints((1 << 3) + 2);
						// groupCardInfo.__Size is read twice, once for the length prefix and once
						// for the body count, and it must equal the number of bytes
						// groupCardInfo.Serialize writes.
						__size += Serializer.GetSize_Varints(groupCardInfo.__Size);
						__size += groupCardInfo.__Size;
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
			if (m_has_groupCardInfo) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				Serializer.WriteVarints(bw, groupCardInfo.__Size);
				groupCardInfo.Serialize(bw);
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
					length -= Serializer.ReadVarints(br, out int __groupCardInfo_msgsize);
					GroupCardInfo __groupCardInfo = new GroupCardInfo();
					__groupCardInfo.Deserialize(br, __groupCardInfo_msgsize);
					length -= __groupCardInfo_msgsize;
					// A repeated tag 1 replaces the earlier GroupCardInfo rather than merging into
					// it.
					m_groupCardInfo = __groupCardInfo;
					m_has_groupCardInfo = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
