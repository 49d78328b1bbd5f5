/*
 * Carries two optional ints in protobuf varint form, action on field 1 and arg on field 2. A field
 * is sent only if its setter was called, so setting arg to 0 still writes it, while never setting
 * it leaves it out.
 */
using System.IO;

namespace tcgNetwork
{
	public class C2S_ArenaInfo : IProto {
		private int __size;
		private bool m_has_action;
		private int m_action;
		private bool m_has_arg;
		private int m_arg;
		public int action {
			get { return m_action; }
			set { m_action = value; m_has_action = true; __size = 0; }
		}
		public int arg {
			get { return m_arg; }
			set { m_arg = value; m_has_arg = true; __size = 0; }
		}

		public C2S_ArenaInfo() {}
		public C2S_ArenaInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_action) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(action);
					}

					if (m_has_arg) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(arg);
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
			if (m_has_action) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, action);
			}

			if (m_has_arg) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, arg);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// Reads key/value pairs until the byte budget in length is spent, subtracting the value
		/// each read returns as bytes consumed. Unknown tags go to SkipField with their whole key,
		/// wire-type bits included, and a tag seen twice overwrites the first value.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_action);
					m_has_action = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_arg);
					m_has_arg = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
