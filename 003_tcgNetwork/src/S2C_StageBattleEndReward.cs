/*
 * Encodes four optional integer fields, exp, gold, goldCount and favor (tags 1 to 4, varint),
 * followed by a repeated nested Arg list, rewards, under tag 5 as length-delimited entries.
 * Presence flags decide which of the integers are sized and written, while every reward in the
 * list is always written. __Size caches the total byte count for callers that length-prefix this
 * message, and the setters clear it.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_StageBattleEndReward : IProto {
		private int __size;
		private bool m_has_exp;
		private int m_exp;
		private bool m_has_gold;
		private int m_gold;
		private bool m_has_goldCount;
		private int m_goldCount;
		private bool m_has_favor;
		private int m_favor;
		public int exp {
			get { return m_exp; }
			set { m_exp = value; m_has_exp = true; __size = 0; }
		}
		public int gold {
			get { return m_gold; }
			set { m_gold = value; m_has_gold = true; __size = 0; }
		}
		public int goldCount {
			get { return m_goldCount; }
			set { m_goldCount = value; m_has_goldCount = true; __size = 0; }
		}
		public int favor {
			get { return m_favor; }
			set { m_favor = value; m_has_favor = true; __size = 0; }
		}
		public List<Arg> rewards {
			get { return m_rewards.ToList(); }
			set { m_rewards = value; __size = 0; }
		}
		
		/// <summary>
		/// Rewards keep the order in which they were received or assigned. Deserialize appends to
		/// this list, so decoding into an instance that already holds rewards adds to them.
		/// </summary>
		List<Arg> m_rewards = new List<Arg>();

		public S2C_StageBattleEndReward() {}
		public S2C_StageBattleEndReward(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_exp) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(exp);
					}

					if (m_has_gold) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(gold);
					}

					if (m_has_goldCount) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(goldCount);
					}

					if (m_has_favor) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(favor);
					}

					foreach (Arg v in m_rewards) {
						// Each reward adds key 42 ((5 << 3) + 2), a varint of its size and its
						// body; under base-128 varints, a 6-byte Arg costs 1 + 1 + 6 = 8 bytes.
						__size += Serializer.GetSize_Varints((5 << 3) + 2);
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
			if (m_has_exp) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, exp);
			}

			if (m_has_gold) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, gold);
			}

			if (m_has_goldCount) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, goldCount);
			}

			if (m_has_favor) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, favor);
			}

			// Rewards are written after the four integers, in the same order __Size counted them,
			// although a reader does not depend on field order.
			foreach (Arg v in m_rewards) {
				Serializer.WriteVarints(bw, (5 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				// Reads one key per pass; the tag is key >> 3, and for unknown tags the whole key,
				// including its low wire-type bits, goes to SkipField.
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_exp);
					m_has_exp = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_gold);
					m_has_gold = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_goldCount);
					m_has_goldCount = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_favor);
					m_has_favor = true;
					break;
				case 5:
					// The reward's length is read first; then that many bytes go to a new Arg and
					// are taken off the budget in one step.
					length -= Serializer.ReadVarints(br, out int __rewards_msgsize);
					Arg __rewards = new Arg();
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
