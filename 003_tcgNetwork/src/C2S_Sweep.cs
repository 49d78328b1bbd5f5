/*
 * Encodes and decodes a client-to-server message holding two optional integers, stageId and count,
 * as tagged varint fields. Each setter stores its value, marks the field present and clears the
 * cached size. __Size, Serialize and Deserialize then act only on the fields marked present.
 */
using System.IO;

namespace tcgNetwork
{
	public class C2S_Sweep : IProto {
		/// <summary>
		/// Cached encoded length, where 0 means "not computed yet". Every setter resets it and
		/// __Size rebuilds it on the next read. A message with no fields set therefore recomputes,
		/// to 0, every time.
		/// </summary>
		private int __size;
		private bool m_has_stageId;
		private int m_stageId;
		private bool m_has_count;
		private int m_count;
		public int stageId {
			get { return m_stageId; }
			set { m_stageId = value; m_has_stageId = true; __size = 0; }
		}
		public int count {
			get { return m_count; }
			set { m_count = value; m_has_count = true; __size = 0; }
		}

		public C2S_Sweep() {}
		public C2S_Sweep(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_stageId) {
						// Key 8 is field 1 shifted left three bits, with wire type 0 (varint) in
						// the low bits. Field 2 gives key 16.
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(stageId);
					}

					if (m_has_count) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(count);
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
			if (m_has_stageId) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, stageId);
			}

			if (m_has_count) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, count);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			// length counts down the bytes still belonging to this message, and each Serializer
			// read returns how many bytes it consumed. Fields may arrive in any order, and a
			// repeated tag overwrites the earlier value.
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_stageId);
					m_has_stageId = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_count);
					m_has_count = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
