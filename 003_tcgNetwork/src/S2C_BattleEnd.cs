/*
 * Reports two optional integers, winner (field 1) and star (field 2), as varint pairs. Each is
 * written only after it was set or read. __Size caches the total until a setter clears it.
 */
using System.IO;

namespace tcgNetwork
{
	public class S2C_BattleEnd : IProto {
		private int __size;
		/// <summary>
		/// The m_has_ flags let a set value of 0 still be sent, while an untouched field is left
		/// out.
		/// </summary>
		private bool m_has_winner;
		private int m_winner;
		private bool m_has_star;
		private int m_star;
		public int winner {
			get { return m_winner; }
			set { m_winner = value; m_has_winner = true; __size = 0; }
		}
		public int star {
			get { return m_star; }
			set { m_star = value; m_has_star = true; __size = 0; }
		}

		public S2C_BattleEnd() {}
		public S2C_BattleEnd(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					// For example, with winner 1 and star 3 both set, the size is 4 bytes: keys 8
					// and 16 plus the two values.
					if (m_has_winner) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(winner);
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
			if (m_has_winner) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, winner);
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
		/// Reads pairs until length is used up. A repeated tag overwrites the earlier value.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_winner);
					m_has_winner = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_star);
					m_has_star = true;
					break;
				default:
					// Fields other than 1 and 2 are skipped by their full key.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
