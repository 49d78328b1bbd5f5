/*
 * Carries a repeated list of ChangeSoulInfo records as field 1. Each record is written with key 10
 * and a length prefix taken from its own __Size, then its bytes. Deserialize decodes each record
 * from exactly that many bytes and appends it. The getter returns a copy, so the list is only
 * replaced, and the cached size reset, through the setter.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_ChangeSoulInfo : IProto {
		private int __size;
		public List<ChangeSoulInfo> changeSoulList {
			get { return m_changeSoulList.ToList(); }
			set { m_changeSoulList = value; __size = 0; }
		}
		
		List<ChangeSoulInfo> m_changeSoulList = new List<ChangeSoulInfo>();

		public S2C_ChangeSoulInfo() {}
		public S2C_ChangeSoulInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					// Each record costs a key byte, a varint length and its payload. A 3-byte
					// record adds 1 + 1 + 3 = 5.
					foreach (ChangeSoulInfo v in m_changeSoulList) {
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
			foreach (ChangeSoulInfo v in m_changeSoulList) {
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
		/// Keeps reading prefixed records until length is used; entries already in the list are
		/// kept and new ones are added after them.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out int __changeSoulList_msgsize);
					ChangeSoulInfo __changeSoulList = new ChangeSoulInfo();
					__changeSoulList.Deserialize(br, __changeSoulList_msgsize);
					length -= __changeSoulList_msgsize;
					m_changeSoulList.Add(__changeSoulList);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
