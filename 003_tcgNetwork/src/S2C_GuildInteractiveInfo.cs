/*
 * Carries a server message that holds a repeated list of GuildInteractiveInfo entries and a
 * repeated list of integers named removeList, encoded in the protobuf wire format. __Size works
 * out the encoded length ahead of time, and an outer message writes it as a length prefix before
 * it calls Serialize(BinaryWriter). Deserialize reads key/value pairs until the byte count it was
 * given is used up.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_GuildInteractiveInfo : IProto {
		/// <summary>
		/// Cached encoded size, where 0 means not yet computed. A message with no entries therefore
		/// recomputes it on every read. Both setters reset it to 0.
		/// </summary>
		private int __size;
		public List<GuildInteractiveInfo> info {
			get { return m_info.ToList(); }
			set { m_info = value; __size = 0; }
		}
		public List<int> removeList {
			get { return m_removeList.ToList(); }
			set { m_removeList = value; __size = 0; }
		}
		
		List<GuildInteractiveInfo> m_info = new List<GuildInteractiveInfo>();
		List<int> m_removeList = new List<int>();

		public S2C_GuildInteractiveInfo() {}
		public S2C_GuildInteractiveInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					foreach (GuildInteractiveInfo v in m_info) {
						// Key 10 is field 1 shifted left three bits plus wire type 2
						// (length-delimited). The key is followed by the nested length, then the
						// nested bytes.
						__size += Serializer.GetSize_Varints((1 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					foreach (int v in m_removeList) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(v);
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
			foreach (GuildInteractiveInfo v in m_info) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			foreach (int v in m_removeList) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, v);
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
					length -= Serializer.ReadVarints(br, out int __info_msgsize);
					GuildInteractiveInfo __info = new GuildInteractiveInfo();
					__info.Deserialize(br, __info_msgsize);
					length -= __info_msgsize;
					m_info.Add(__info);
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out int __removeList);
					m_removeList.Add(__removeList);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
