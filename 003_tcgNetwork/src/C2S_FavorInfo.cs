/*
 * Holds an optional action, heroId and cardIdx as integer fields 1, 2 and 3 and converts them to
 * and from bytes. Setting a property marks it present even if the value is 0, so a zero is still
 * sent. A property never set or received reads as 0 and is left out of the output. __Size,
 * Serialize and Deserialize use the same field numbers and must change together.
 */
using System.IO;

namespace tcgNetwork
{
	public class C2S_FavorInfo : IProto {
		private int __size;
		private bool m_has_action;
		private int m_action;
		private bool m_has_heroId;
		private int m_heroId;
		private bool m_has_cardIdx;
		private int m_cardIdx;
		public int action {
			get { return m_action; }
			set { m_action = value; m_has_action = true; __size = 0; }
		}
		public int heroId {
			get { return m_heroId; }
			set { m_heroId = value; m_has_heroId = true; __size = 0; }
		}
		public int cardIdx {
			get { return m_cardIdx; }
			set { m_cardIdx = value; m_has_cardIdx = true; __size = 0; }
		}

		public C2S_FavorInfo() {}
		public C2S_FavorInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_action) {
						// Integer keys have zero low bits: field 1 gives 8, field 2 gives 16 and
						// field 3 gives 24.
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(action);
					}

					if (m_has_heroId) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(heroId);
					}

					if (m_has_cardIdx) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(cardIdx);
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

			if (m_has_heroId) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, heroId);
			}

			if (m_has_cardIdx) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, cardIdx);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				// The tag is the key shifted right three bits, which drops the low bits written
				// beside it. Unknown tags go to SkipField with the whole key.
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_action);
					m_has_action = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_heroId);
					m_has_heroId = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_cardIdx);
					m_has_cardIdx = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
