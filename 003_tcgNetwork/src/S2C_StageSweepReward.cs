/*
 * Decodes and encodes a message with two optional varint counters, gold (field 1) and exp (field
 * 2), plus a repeated list of SweepReward messages (field 3). Setters mark a field present and
 * clear the cached size. __Size sums key, length and payload bytes in the same order Serialize
 * writes them, so the length prefix written before each nested reward matches its body.
 * Deserialize walks the buffer with a byte countdown and dispatches on field number.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_StageSweepReward : IProto {
		/// <summary>
		/// Cached encoded length. 0 means not yet computed, so every setter resets it and __Size
		/// recomputes it on the next read.
		/// </summary>
		private int __size;
		private bool m_has_gold;
		private int m_gold;
		private bool m_has_exp;
		private int m_exp;
		public int gold {
			get { return m_gold; }
			set { m_gold = value; m_has_gold = true; __size = 0; }
		}
		public int exp {
			get { return m_exp; }
			set { m_exp = value; m_has_exp = true; __size = 0; }
		}
		public List<SweepReward> rewards {
			// Returns a copy, so adding to the returned list changes nothing here. The setter
			// stores the passed list itself.
			get { return m_rewards.ToList(); }
			set { m_rewards = value; __size = 0; }
		}
		
		List<SweepReward> m_rewards = new List<SweepReward>();

		public S2C_StageSweepReward() {}
		public S2C_StageSweepReward(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_gold) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(gold);
					}

					if (m_has_exp) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(exp);
					}

					foreach (SweepReward v in m_rewards) {
						// Key 26 is field 3 shifted left three bits plus wire type 2, which marks
						// a length-prefixed nested message. For example, a reward of 6 bytes costs
						// 1 + 1 + 6 = 8 bytes.
						__size += Serializer.GetSize_Varints((3 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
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
			if (m_has_gold) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, gold);
			}

			if (m_has_exp) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, exp);
			}

			foreach (SweepReward v in m_rewards) {
				Serializer.WriteVarints(bw, (3 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			// Each read returns the bytes it consumed, so length reaches 0 exactly at the end of
			// this message. Unknown fields are skipped by key, and repeated rewards are appended
			// rather than replaced.
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_gold);
					m_has_gold = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_exp);
					m_has_exp = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out int __rewards_msgsize);
					SweepReward __rewards = new SweepReward();
					__rewards.Deserialize(br, __rewards_msgsize);
					length -= __rewards_msgsize;
					m_rewards.Add(__rewards);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
