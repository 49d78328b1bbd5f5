/*
 * Encodes and decodes a pair of optional ints in protobuf wire form through the Serializer
 * helpers, using field 1 for key and field 2 for value. Each field is written only after its
 * setter has run. Every setter clears the cached size, so __Size recounts it on its next read.
 */
using System.IO;

namespace tcgNetwork
{
	public class Arg : IProto {
		/// <summary>
		/// Zero means not yet counted. An Arg with no fields set also counts to 0, so it is simply
		/// recounted on every read.
		/// </summary>
		private int __size;
		private bool m_has_key;
		private int m_key;
		private bool m_has_value;
		private int m_value;
		public int key {
			get { return m_key; }
			set { m_key = value; m_has_key = true; __size = 0; }
		}
		public int value {
			get { return m_value; }
			set { m_value = value; m_has_value = true; __size = 0; }
		}

		public Arg() {}
		public Arg(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_key) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(key);
					}

					if (m_has_value) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(value);
					}

				}
				return __size;
			}
		}

		/// <summary>
		/// With key 5 and value 300, standard varints give the bytes 08 05 10 AC 02, five in all.
		/// </summary>
		public byte[] Serialize() {
			MemoryStream m = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(m);
			Serialize(bw);
			return m.ToArray();
		}
		public void Serialize(BinaryWriter bw) {
			if (m_has_key) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, key);
			}

			if (m_has_value) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, value);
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
					length -= Serializer.ReadVarints(br, out m_key);
					m_has_key = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_value);
					m_has_value = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
