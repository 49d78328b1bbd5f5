/*
 * Carries two lists: LayoutCard entries under field 1 and BattleCard entries under field 2. Both
 * are written as length-prefixed nested messages. Serialize writes all field-1 entries before all
 * field-2 entries. Deserialize does not rely on that order, because it routes each entry by its
 * tag and appends it to the matching list.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_BattleLayoutEvent : IProto {
		private int __size;
		/// <summary>
		/// Despite the name, this list holds LayoutCard entries. The getter returns a copy, and
		/// assigning a list clears the cached size.
		/// </summary>
		public List<LayoutCard> events {
			get { return m_events.ToList(); }
			set { m_events = value; __size = 0; }
		}
		public List<BattleCard> battleCards {
			get { return m_battleCards.ToList(); }
			set { m_battleCards = value; __size = 0; }
		}
		
		List<LayoutCard> m_events = new List<LayoutCard>();
		List<BattleCard> m_battleCards = new List<BattleCard>();

		public S2C_BattleLayoutEvent() {}
		public S2C_BattleLayoutEvent(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					foreach (LayoutCard v in m_events) {
						// Each LayoutCard costs key (1<<3)+2 = 10, a varint of its size, and its
						// body.
						__size += Serializer.GetSize_Varints((1 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					foreach (BattleCard v in m_battleCards) {
						// Each BattleCard uses key (2<<3)+2 = 18 with the same three pieces.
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
		/// <summary>
		/// The two lists are written one after the other. The size terms in __Size must match each
		/// nested Serialize.
		/// </summary>
		public void Serialize(BinaryWriter bw) {
			foreach (LayoutCard v in m_events) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			foreach (BattleCard v in m_battleCards) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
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
					// Reads the LayoutCard inside its prefixed length, subtracts that length, and
					// appends the card.
					length -= Serializer.ReadVarints(br, out int __events_msgsize);
					LayoutCard __events = new LayoutCard();
					__events.Deserialize(br, __events_msgsize);
					length -= __events_msgsize;
					m_events.Add(__events);
					break;
				case 2:
					// BattleCard entries are handled the same way, whether or not they arrive
					// interleaved with layout entries.
					length -= Serializer.ReadVarints(br, out int __battleCards_msgsize);
					BattleCard __battleCards = new BattleCard();
					__battleCards.Deserialize(br, __battleCards_msgsize);
					length -= __battleCards_msgsize;
					m_battleCards.Add(__battleCards);
					break;
				default:
					// Unknown tags are skipped so that the rest of the message still reads.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
