/*
 * Carries a repeated list of GroupCardInfo records as field 1, each written with key 10, a varint
 * length from its own __Size, and its bytes. Deserialize rebuilds each record from exactly that
 * many bytes and appends it. The getter returns a copy, so replace the list through the setter,
 * which also clears the cached size.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_GroupCardInfo : IProto {
		private int __size;
		public List<GroupCardInfo> groupCardInfo {
			get { return m_groupCardInfo.ToList(); }
			set { m_groupCardInfo = value; __size = 0; }
		}
		
		List<GroupCardInfo> m_groupCardInfo = new List<GroupCardInfo>();

		public S2C_GroupCardInfo() {}
		public S2C_GroupCardInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					// Each record costs a key byte, a varint length and its payload. A 200-byte
					// record needs a two-byte varint prefix, so it adds 1 + 2 + 200 = 203.
					foreach (GroupCardInfo v in m_groupCardInfo) {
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
			foreach (GroupCardInfo v in m_groupCardInfo) {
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
		/// Nested records are read and deducted one at a time until length is spent; unknown field
		/// numbers are skipped by key.
		/// </summary>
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
					m_groupCardInfo.Add(__groupCardInfo);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
