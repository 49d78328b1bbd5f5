/*
 * Wraps a repeated KeyVal field (tag 1, length-delimited) for encoding and decoding. Serialize
 * writes each pair as key 10, then the pair's __Size as a varint length, then the pair's own
 * bytes. __Size and KeyVal.Serialize must therefore agree on the byte count, or a reader will fall
 * out of step. Deserialize appends the decoded pairs in wire order.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_SetCommonPair : IProto {
		private int __size;
		public List<KeyVal> pairs {
			get { return m_pairs.ToList(); }
			set { m_pairs = value; __size = 0; }
		}
		
		List<KeyVal> m_pairs = new List<KeyVal>();

		public S2C_SetCommonPair() {}
		public S2C_SetCommonPair(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					foreach (KeyVal v in m_pairs) {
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
			foreach (KeyVal v in m_pairs) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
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
					// The nested decoder is given exactly the declared length, and that length is
					// then taken off here in one step, which keeps this loop's budget in step with
					// the reader's position.
					length -= Serializer.ReadVarints(br, out int __pairs_msgsize);
					KeyVal __pairs = new KeyVal();
					__pairs.Deserialize(br, __pairs_msgsize);
					length -= __pairs_msgsize;
					m_pairs.Add(__pairs);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
