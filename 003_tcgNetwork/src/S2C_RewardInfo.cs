/*
 * Encodes and decodes a message whose only content is a repeated list of nested DrawReward entries
 * under field 1. Each entry is written as a key, a length varint and the entry's bytes through
 * Serializer. With an empty list, __Size stays 0, Serialize writes nothing, and decoding zero
 * bytes yields an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_RewardInfo : IProto {
		private int __size;
		public List<DrawReward> rewards {
			// Returns a copy; add, replace or remove through the rewards_ helpers so __size is
			// cleared.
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
		
		List<DrawReward> m_rewards = new List<DrawReward>();

		public S2C_RewardInfo() {}
		public S2C_RewardInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					foreach (DrawReward v in m_rewards) {
						// Each reward costs key (1 << 3) + 2 = 10, a varint of its __Size, and
						// then its bytes.
						__size += Serializer.GetSize_Varints((1 << 3) + 2);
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
			foreach (DrawReward v in m_rewards) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				// This length must match what v.Serialize writes, because the decoder uses it to
				// bound the nested read.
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
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out int __rewards_msgsize);
					DrawReward __rewards = new DrawReward();
					// The reward decodes within its own length, which is subtracted from the outer
					// count, and the result is appended without clearing earlier entries.
					__rewards.Deserialize(br, __rewards_msgsize);
					length -= __rewards_msgsize;
					m_rewards.Add(__rewards);
					break;
				}
			}
		}
	}
}
