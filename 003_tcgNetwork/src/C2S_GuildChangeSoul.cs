/*
 * Encodes fromKind, toKind and multiple as optional integer fields 1, 2 and 3. A field counts as
 * present only after its setter runs or Deserialize reads it, and presence, not value, decides
 * whether it is sized and written. The object can be reused, because setting a property again
 * overwrites the value and clears the cached size.
 */
using System.IO;

namespace tcgNetwork
{
	public class C2S_GuildChangeSoul : IProto {
		private int __size;
		private bool m_has_fromKind;
		private int m_fromKind;
		private bool m_has_toKind;
		private int m_toKind;
		private bool m_has_multiple;
		private int m_multiple;
		public int fromKind {
			get { return m_fromKind; }
			set { m_fromKind = value; m_has_fromKind = true; __size = 0; }
		}
		public int toKind {
			get { return m_toKind; }
			set { m_toKind = value; m_has_toKind = true; __size = 0; }
		}
		public int multiple {
			get { return m_multiple; }
			set { m_multiple = value; m_has_multiple = true; __size = 0; }
		}

		public C2S_GuildChangeSoul() {}
		public C2S_GuildChangeSoul(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				// Example: with only toKind = 5 set, the sum is the size of key 16 plus the size
				// of 5, and fromKind and multiple add nothing.
				if (__size == 0) {
					if (m_has_fromKind) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(fromKind);
					}

					if (m_has_toKind) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(toKind);
					}

					if (m_has_multiple) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(multiple);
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
			if (m_has_fromKind) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, fromKind);
			}

			if (m_has_toKind) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, toKind);
			}

			if (m_has_multiple) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, multiple);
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
				// A tag outside 1 to 3 goes to SkipField with the full key, and the byte count it
				// returns keeps length in step.
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_fromKind);
					m_has_fromKind = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_toKind);
					m_has_toKind = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_multiple);
					m_has_multiple = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
