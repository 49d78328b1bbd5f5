/*
 * Encodes and decodes a message holding a repeated list of nested DrawReward entries under field 1
 * and two optional ints, money (field 2) and ticket (field 3), as key/value varints through
 * Serializer. Setters and list helpers clear the cached size, so __Size and Serialize count and
 * write the same bytes, in field order. Deserialize dispatches on the field number in each key
 * until the given length is used up.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_ArenaRewardInfo : IProto {
		private int __size;
		private bool m_has_money;
		private int m_money;
		private bool m_has_ticket;
		private int m_ticket;
		public List<DrawReward> rewards {
			// Returns a copy; use the rewards_ helpers to change the stored list.
			get { return m_rewards.ToList(); }
			set { m_rewards = value; __size = 0; }
		}
		public int rewards_Count {
			get { return m_rewards.Count; }
		}
		public DrawReward rewards_Get(int idx) {
			return m_rewards[idx];
		}
		public void rewards_Set(int idx, DrawReward _val) {
			m_rewards[idx] = _val; __size = 0;
		}
		public void rewards_Remove(int idx) {
			m_rewards.RemoveAt(idx); __size = 0;
		}
		public void rewards_Add(DrawReward _val) {
			m_rewards.Add(_val); __size = 0;
		}
		public int money {
			get { return m_money; }
			// The has-flag makes money go on the wire even when it is set to 0; if it is never
			// set, it is left out.
			set { m_money = value; m_has_money = true; __size = 0; }
		}
		public int ticket {
			get { return m_ticket; }
			set { m_ticket = value; m_has_ticket = true; __size = 0; }
		}
		
		List<DrawReward> m_rewards = new List<DrawReward>();

		public S2C_ArenaRewardInfo() {}
		public S2C_ArenaRewardInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					foreach (DrawReward v in m_rewards) {
						// Each reward costs a key varint for (1 << 3) + 2 = 10, a varint holding
						// its __Size, and then its own bytes.
						__size += Serializer.GetSize_Varints((1 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					if (m_has_money) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(money);
					}

					if (m_has_ticket) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(ticket);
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
			foreach (DrawReward v in m_rewards) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				// The length written here must match what v.Serialize emits, because the reader
				// uses it to bound the nested decode.
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			if (m_has_money) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, money);
			}

			if (m_has_ticket) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, ticket);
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
					// The nested reward reads exactly this many bytes, and those bytes are then
					// taken off the outer length.
					length -= Serializer.ReadVarints(br, out int __rewards_msgsize);
					DrawReward __rewards = new DrawReward();
					__rewards.Deserialize(br, __rewards_msgsize);
					length -= __rewards_msgsize;
					// Rewards accumulate across repeated Deserialize calls, because nothing clears
					// the list first.
					m_rewards.Add(__rewards);
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_money);
					m_has_money = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_ticket);
					m_has_ticket = true;
					break;
				}
			}
		}
	}
}
