/*
 * Carries an integer isInit flag and a list of Item messages. Each Item is written as field 2 with
 * a length prefix from its own __Size. Deserialize appends Items in arrival order, and the flag is
 * sent only when it was set.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_BagInfo : IProto {
		private int __size;
		private bool m_has_isInit;
		private int m_isInit;
		public int isInit {
			get { return m_isInit; }
			set { m_isInit = value; m_has_isInit = true; __size = 0; }
		}
		/// <summary>
		/// Returns a copy, so changes must go through assigning a list, which also resets the
		/// cached size.
		/// </summary>
		public List<Item> items {
			get { return m_items.ToList(); }
			set { m_items = value; __size = 0; }
		}
		
		List<Item> m_items = new List<Item>();

		public S2C_BagInfo() {}
		public S2C_BagInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_isInit) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(isInit);
					}

					// Each Item adds a key of 18, a varint of its size, and its body.
					foreach (Item v in m_items) {
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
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
			if (m_has_isInit) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, isInit);
			}

			foreach (Item v in m_items) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				// The length prefix must equal the bytes Item.Serialize writes, because readers
				// use it to find the Item's end.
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
					length -= Serializer.ReadVarints(br, out m_isInit);
					m_has_isInit = true;
					break;
				case 2:
					// Reads the Item inside its stated byte count, then takes that count off this
					// message's remaining length.
					length -= Serializer.ReadVarints(br, out int __items_msgsize);
					Item __items = new Item();
					__items.Deserialize(br, __items_msgsize);
					length -= __items_msgsize;
					m_items.Add(__items);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
