/*
 * Carries a list of HandCard messages, each under field 1 with wire type 2 and its own length
 * prefix. Size, write and read all walk the list in the same order.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_BattleChangeInfo : IProto {
		private int __size;
		/// <summary>
		/// The getter copies the list. Assigning a list stores it and clears the cached size.
		/// </summary>
		public List<HandCard> handCards {
			get { return m_handCards.ToList(); }
			set { m_handCards = value; __size = 0; }
		}
		
		List<HandCard> m_handCards = new List<HandCard>();

		public S2C_BattleChangeInfo() {}
		public S2C_BattleChangeInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					foreach (HandCard v in m_handCards) {
						// (1<<3)+2 = 10 is the key for each length-prefixed HandCard.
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
			foreach (HandCard v in m_handCards) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				// Writes the card's size first so that the reader can bound its nested read.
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
					// Appends each HandCard after reading exactly its prefixed length.
					length -= Serializer.ReadVarints(br, out int __handCards_msgsize);
					HandCard __handCards = new HandCard();
					__handCards.Deserialize(br, __handCards_msgsize);
					length -= __handCards_msgsize;
					m_handCards.Add(__handCards);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
