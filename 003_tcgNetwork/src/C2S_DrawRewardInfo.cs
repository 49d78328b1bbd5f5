/*
 * Carries three optional integers, drawId, count and free, as fields 1 to 3 of a tagged binary
 * message. Each setter stores the value, marks it present and clears the cached size. Serialize
 * writes only present fields, in field order, each as a key varint followed by a value varint.
 * Deserialize reads keys until the byte budget is spent and skips fields it does not know.
 */
using System.IO;

namespace tcgNetwork
{
	public class C2S_DrawRewardInfo : IProto {
		private int __size;
		private bool m_has_drawId;
		private int m_drawId;
		private bool m_has_count;
		private int m_count;
		private bool m_has_free;
		private int m_free;
		public int drawId {
			get { return m_drawId; }
			set { m_drawId = value; m_has_drawId = true; __size = 0; }
		}
		public int count {
			get { return m_count; }
			set { m_count = value; m_has_count = true; __size = 0; }
		}
		public int free {
			get { return m_free; }
			set { m_free = value; m_has_free = true; __size = 0; }
		}

		public C2S_DrawRewardInfo() {}
		public C2S_DrawRewardInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				// A cached size of zero means not yet computed, and any setter resets it, so the
				// next read sums the key and value varint sizes again. With no field set the sum
				// is zero, so it is recomputed on every read.
				if (__size == 0) {
					if (m_has_drawId) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(drawId);
					}

					if (m_has_count) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(count);
					}

					if (m_has_free) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(free);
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
			if (m_has_drawId) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, drawId);
			}

			if (m_has_count) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, count);
			}

			if (m_has_free) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, free);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			// length counts down by the bytes each Serializer read reports, so the loop ends when
			// the given length is used up. A repeated field keeps its last value.
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_drawId);
					m_has_drawId = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_count);
					m_has_count = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_free);
					m_has_free = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
