/*
 * Carries two optional integer fields, rewardIndex (field 1) and sevenIndex (field 2), both
 * varint-encoded. Setting either property marks it present and clears the cached size. Only
 * present fields reach the wire.
 */
using System.IO;

namespace tcgNetwork
{
	public class S2C_LvRewardInfo : IProto {
		private int __size;
		/// <summary>
		/// A property left unset reads as 0 but is not sent, while one set to 0 is sent. The flag,
		/// not the value, decides the encoding.
		/// </summary>
		private bool m_has_rewardIndex;
		private int m_rewardIndex;
		private bool m_has_sevenIndex;
		private int m_sevenIndex;
		public int rewardIndex {
			get { return m_rewardIndex; }
			set { m_rewardIndex = value; m_has_rewardIndex = true; __size = 0; }
		}
		public int sevenIndex {
			get { return m_sevenIndex; }
			set { m_sevenIndex = value; m_has_sevenIndex = true; __size = 0; }
		}

		public S2C_LvRewardInfo() {}
		public S2C_LvRewardInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_rewardIndex) {
						// Each present field costs one key byte (8 or 16) plus the varint of its
						// value. Under standard varint encoding, rewardIndex 5 gives 1 + 1 = 2
						// bytes.
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(rewardIndex);
					}

					if (m_has_sevenIndex) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(sevenIndex);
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
			if (m_has_rewardIndex) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, rewardIndex);
			}

			if (m_has_sevenIndex) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, sevenIndex);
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
				switch (__tag) {
				case 1:
					// Decoding assigns the backing field directly and then sets the flag,
					// mirroring what the setter does minus the size reset.
					length -= Serializer.ReadVarints(br, out m_rewardIndex);
					m_has_rewardIndex = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_sevenIndex);
					m_has_sevenIndex = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
