/*
 * Holds three optional integers, normalChestStartTime, winChestStartTime and winCount, as protobuf
 * fields 1 to 3. Each is written as a key byte followed by a varint value. Setters mark presence
 * and drop the cached size, so the next __Size read recomputes it from the present fields.
 */
using System.IO;

namespace tcgNetwork
{
	public class S2C_NewChestInfo : IProto {
		private int __size;
		/// <summary>
		/// The presence flags are set only by setters or by decoding, and the default values of
		/// unset fields are never written.
		/// </summary>
		private bool m_has_normalChestStartTime;
		private int m_normalChestStartTime;
		private bool m_has_winChestStartTime;
		private int m_winChestStartTime;
		private bool m_has_winCount;
		private int m_winCount;
		public int normalChestStartTime {
			get { return m_normalChestStartTime; }
			set { m_normalChestStartTime = value; m_has_normalChestStartTime = true; __size = 0; }
		}
		public int winChestStartTime {
			get { return m_winChestStartTime; }
			set { m_winChestStartTime = value; m_has_winChestStartTime = true; __size = 0; }
		}
		public int winCount {
			get { return m_winCount; }
			set { m_winCount = value; m_has_winCount = true; __size = 0; }
		}

		public S2C_NewChestInfo() {}
		public S2C_NewChestInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_normalChestStartTime) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(normalChestStartTime);
					}

					if (m_has_winChestStartTime) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(winChestStartTime);
					}

					if (m_has_winCount) {
						__size += Serializer.GetSize_Varints((3 << 3));
						// Example under standard varint encoding: with only winCount set to 3,
						// __Size is 2, one byte for key 24 and one for the value.
						__size += Serializer.GetSize_Varints(winCount);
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
			if (m_has_normalChestStartTime) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, normalChestStartTime);
			}

			if (m_has_winChestStartTime) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, winChestStartTime);
			}

			if (m_has_winCount) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, winCount);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				// Decoding overwrites the stored value each time a field repeats, so the last
				// occurrence wins.
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_normalChestStartTime);
					m_has_normalChestStartTime = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_winChestStartTime);
					m_has_winChestStartTime = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_winCount);
					m_has_winCount = true;
					break;
				default:
					// Unrecognised fields are skipped, so the loop stays aligned with the
					// remaining byte count.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
