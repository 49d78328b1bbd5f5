/*
 * Carries a list of DrawReward entries, each written as a length-delimited field 1 record prefixed
 * by that reward's __Size. Deserialize appends each decoded reward, and the getter hands out a
 * copy, so changes must go through the setter to reach the message and clear its cached size.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_CdKeyRewardInfo : IProto {
		private int __size;
		public List<DrawReward> rewards {
			get { return m_rewards.ToList(); }
			set { m_rewards = value; __size = 0; }
		}
		
		List<DrawReward> m_rewards = new List<DrawReward>();

		public S2C_CdKeyRewardInfo() {}
		public S2C_CdKeyRewardInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					// Per reward: one byte for key 10, a varint for its size, then its bytes. For
					// example, two 5-byte rewards give 2 × (1 + 1 + 5) = 14.
					foreach (DrawReward v in m_rewards) {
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
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// Reads each prefixed reward from exactly its stated size and deducts it; other field
		/// numbers are skipped by key.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out int __rewards_msgsize);
					DrawReward __rewards = new DrawReward();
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
