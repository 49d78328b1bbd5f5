/*
 * Carries a repeated GuildBaseInfo field (tag 1) encoded as length-delimited entries. Each entry
 * is written as key 10 ((1 << 3) + 2, wire type 2), then its byte length from
 * GuildBaseInfo.__Size, then its body. __Size adds up the same three parts for every entry and
 * caches the total until the list is replaced. Deserialize reads each length and hands exactly
 * that many bytes to a fresh GuildBaseInfo.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_SearchGuildInfo : IProto {
		private int __size;
		public List<GuildBaseInfo> guilds {
			get { return m_guilds.ToList(); }
			set { m_guilds = value; __size = 0; }
		}
		
		List<GuildBaseInfo> m_guilds = new List<GuildBaseInfo>();

		public S2C_SearchGuildInfo() {}
		public S2C_SearchGuildInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					foreach (GuildBaseInfo v in m_guilds) {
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
			foreach (GuildBaseInfo v in m_guilds) {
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
			while (length > 0) {
				// Each pass subtracts the bytes it read from length, so the loop ends once the
				// given budget is spent; fields with unknown tags are skipped rather than
				// rejected.
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out int __guilds_msgsize);
					GuildBaseInfo __guilds = new GuildBaseInfo();
					__guilds.Deserialize(br, __guilds_msgsize);
					length -= __guilds_msgsize;
					m_guilds.Add(__guilds);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
