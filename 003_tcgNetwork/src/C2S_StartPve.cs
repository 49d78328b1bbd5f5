/*
 * Encodes cardIndex, stageId and type as optional integer fields 1, 2 and 3 and decodes them back.
 * The parameterless Serialize creates its own memory stream and writer and returns the stream's
 * bytes. The writer overload appends to whatever stream the caller supplies. Deserialize(byte[])
 * measures the array and hands it to the length-driven loop.
 */
using System.IO;

namespace tcgNetwork
{
	public class C2S_StartPve : IProto {
		private int __size;
		private bool m_has_cardIndex;
		private int m_cardIndex;
		private bool m_has_stageId;
		private int m_stageId;
		private bool m_has_type;
		private int m_type;
		public int cardIndex {
			get { return m_cardIndex; }
			set { m_cardIndex = value; m_has_cardIndex = true; __size = 0; }
		}
		public int stageId {
			get { return m_stageId; }
			set { m_stageId = value; m_has_stageId = true; __size = 0; }
		}
		public int type {
			get { return m_type; }
			set { m_type = value; m_has_type = true; __size = 0; }
		}

		public C2S_StartPve() {}
		public C2S_StartPve(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				// Zero marks the size as not computed. Since any setter writes zero here, the sum
				// is rebuilt from the current flags on the next read.
				if (__size == 0) {
					if (m_has_cardIndex) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(cardIndex);
					}

					if (m_has_stageId) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(stageId);
					}

					if (m_has_type) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(type);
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
			if (m_has_cardIndex) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, cardIndex);
			}

			if (m_has_stageId) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, stageId);
			}

			// type is written last with key 24, and a type of 0 is still sent if it was set.
			if (m_has_type) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, type);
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
				// Cases 1 to 3 must use the same numbers as the keys written above, or values
				// would land in the wrong fields.
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_cardIndex);
					m_has_cardIndex = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_stageId);
					m_has_stageId = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_type);
					m_has_type = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
