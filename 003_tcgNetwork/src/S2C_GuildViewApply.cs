/*
 * Encodes and decodes a server message with one repeated field, a list of GuildApply entries, each
 * written as field 1 with a length prefix. Serialize(BinaryWriter) writes each entry's __Size
 * before its body, so that size must match the bytes the entry's own Serialize writes.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_GuildViewApply : IProto {
		private int __size;
		public List<GuildApply> applyList {
			// Returns a copy, so adding to the returned list does not change the message. Assign
			// the property to replace the list.
			get { return m_applyList.ToList(); }
			set { m_applyList = value; __size = 0; }
		}
		
		List<GuildApply> m_applyList = new List<GuildApply>();

		public S2C_GuildViewApply() {}
		public S2C_GuildViewApply(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					foreach (GuildApply v in m_applyList) {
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
			foreach (GuildApply v in m_applyList) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			// Deserialize appends to m_applyList rather than clearing it, so reusing an instance
			// piles up entries from every payload.
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out int __applyList_msgsize);
					GuildApply __applyList = new GuildApply();
					__applyList.Deserialize(br, __applyList_msgsize);
					length -= __applyList_msgsize;
					m_applyList.Add(__applyList);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
