/*
 * Encodes four optional ints under tags 1 to 4. Each is a varint key (8, 16, 24, 32) followed by a
 * varint value. Setters flag the field and clear the size cache, and __Size, Serialize and
 * Deserialize all walk the same four tags in the same order.
 */
using System.IO;

namespace tcgNetwork
{
	public class StageCount : IProto {
		/// <summary>
		/// Zero marks the size as stale. Every setter writes 0 here, and __Size recomputes before
		/// answering.
		/// </summary>
		private int __size;
		private bool m_has_stageId;
		private int m_stageId;
		private bool m_has_remainCount;
		private int m_remainCount;
		private bool m_has_buyCount;
		private int m_buyCount;
		private bool m_has_maxCount;
		private int m_maxCount;
		public int stageId {
			get { return m_stageId; }
			set { m_stageId = value; m_has_stageId = true; __size = 0; }
		}
		public int remainCount {
			get { return m_remainCount; }
			set { m_remainCount = value; m_has_remainCount = true; __size = 0; }
		}
		public int buyCount {
			get { return m_buyCount; }
			set { m_buyCount = value; m_has_buyCount = true; __size = 0; }
		}
		public int maxCount {
			get { return m_maxCount; }
			set { m_maxCount = value; m_has_maxCount = true; __size = 0; }
		}

		public StageCount() {}
		public StageCount(byte[] data) { Deserialize(data); }
		/// <summary>
		/// If no field is set, the sum stays 0. The getter then walks the flags again on every read
		/// and returns 0, and Serialize writes no bytes.
		/// </summary>
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_stageId) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(stageId);
					}

					if (m_has_remainCount) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(remainCount);
					}

					if (m_has_buyCount) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(buyCount);
					}

					if (m_has_maxCount) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(maxCount);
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

			if (m_has_remainCount) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, remainCount);
			}

			if (m_has_buyCount) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, buyCount);
			}

			if (m_has_maxCount) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, maxCount);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// Only tags found in the stream change state. Decoding just tag 2 into a new object leaves
		/// the other three unflagged, so they stay absent if it is encoded again.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_stageId);
					m_has_stageId = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_remainCount);
					m_has_remainCount = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_buyCount);
					m_has_buyCount = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_maxCount);
					m_has_maxCount = true;
					break;
				default:
					// Any tag past 4 is skipped using its full key, and the bytes skipped come off
					// the budget.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
