/*
 * Same optional-field pattern with two ints, stageId under key 8 and star under key 16. Only
 * fields that were set or decoded are written or counted.
 */
using System.IO;

namespace tcgNetwork
{
	public class StageStar : IProto {
		private int __size;
		private bool m_has_stageId;
		private int m_stageId;
		private bool m_has_star;
		private int m_star;
		public int stageId {
			get { return m_stageId; }
			set { m_stageId = value; m_has_stageId = true; __size = 0; }
		}
		public int star {
			get { return m_star; }
			set { m_star = value; m_has_star = true; __size = 0; }
		}

		public StageStar() {}
		public StageStar(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				// With both fields set, the size is GetSize_Varints(8) + GetSize_Varints(stageId)
				// + GetSize_Varints(16) + GetSize_Varints(star).
				if (__size == 0) {
					if (m_has_stageId) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(stageId);
					}

					if (m_has_star) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(star);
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

			if (m_has_star) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, star);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// Each read returns its byte count, which is taken off length. The loop ends once the
		/// budget given by the caller or by data.Length is used up.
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
					length -= Serializer.ReadVarints(br, out m_star);
					m_has_star = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
