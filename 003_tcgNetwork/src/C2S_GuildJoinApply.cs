/*
 * Encodes two optional integers, uid as field 1 and agree as field 2, and decodes them back.
 * Serialize writes present fields in field order. Deserialize accepts them in any order, since it
 * dispatches on each key's tag.
 */
using System.IO;

namespace tcgNetwork
{
	public class C2S_GuildJoinApply : IProto {
		private int __size;
		private bool m_has_uid;
		private int m_uid;
		private bool m_has_agree;
		private int m_agree;
		public int uid {
			get { return m_uid; }
			set { m_uid = value; m_has_uid = true; __size = 0; }
		}
		public int agree {
			get { return m_agree; }
			set { m_agree = value; m_has_agree = true; __size = 0; }
		}

		public C2S_GuildJoinApply() {}
		public C2S_GuildJoinApply(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				// With both fields unset the size stays at zero, which is also the not-computed
				// marker, so the empty case is recomputed each time at no real cost.
				if (__size == 0) {
					if (m_has_uid) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(uid);
					}

					if (m_has_agree) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(agree);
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
			if (m_has_uid) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, uid);
			}

			if (m_has_agree) {
				// agree = 0 is still written, as key 16 followed by 0, because only the presence
				// flag is tested.
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, agree);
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
					length -= Serializer.ReadVarints(br, out m_uid);
					m_has_uid = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_agree);
					m_has_agree = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
