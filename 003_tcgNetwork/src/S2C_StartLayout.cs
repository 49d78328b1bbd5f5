/*
 * Encodes a round snapshot with seven fields: two varint scalars (bigRound, startTime), two
 * optional Fighter messages, and three repeated card lists of HandCard or BattleCard. Each nested
 * message is written as key, then a varint length from its __Size, then its Serialize output, so
 * size and serialization must agree field for field. The _Add helpers append and clear the cached
 * size. The list getters return copies, so adding through them is lost. Decoding accepts fields in
 * any order and appends list entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	// Start of a placement round: the round, both players' state, the cards drawn (handCards) and those burnt on a full hand (surplusCards), the board cards to sync, and the round's start time.
	public class S2C_StartLayout : IProto {
		/// <summary>
		/// Cached total length. Every setter and _Add resets it, but edits inside a nested Fighter
		/// or card already stored here do not.
		/// </summary>
		private int __size;
		private bool m_has_bigRound;
		private int m_bigRound;
		private bool m_has_fighter;
		private Fighter m_fighter;
		private bool m_has_oppFighter;
		private Fighter m_oppFighter;
		private bool m_has_startTime;
		private int m_startTime;
		public int bigRound {
			get { return m_bigRound; }
			set { m_bigRound = value; m_has_bigRound = true; __size = 0; }
		}
		/// <summary>
		/// Once set, fighter must not be null, because __Size and Serialize dereference it whenever
		/// the presence flag is true.
		/// </summary>
		public Fighter fighter {
			get { return m_fighter; }
			set { m_fighter = value; m_has_fighter = true; __size = 0; }
		}
		public Fighter oppFighter {
			get { return m_oppFighter; }
			set { m_oppFighter = value; m_has_oppFighter = true; __size = 0; }
		}
		public List<HandCard> handCards {
			get { return m_handCards.ToList(); }
			set { m_handCards = value; __size = 0; }
		}
		/// <summary>
		/// Appends to the stored list. Calling Add on the handCards getter result would only change
		/// a copy.
		/// </summary>
		public void handCards_Add(HandCard _val) {
			m_handCards.Add(_val); __size = 0;
		}
		public List<HandCard> surplusCards {
			get { return m_surplusCards.ToList(); }
			set { m_surplusCards = value; __size = 0; }
		}
		public void surplusCards_Add(HandCard _val) {
			m_surplusCards.Add(_val); __size = 0;
		}
		public List<BattleCard> battleCards {
			get { return m_battleCards.ToList(); }
			set { m_battleCards = value; __size = 0; }
		}
		public void battleCards_Add(BattleCard _val) {
			m_battleCards.Add(_val); __size = 0;
		}
		public int startTime {
			get { return m_startTime; }
			set { m_startTime = value; m_has_startTime = true; __size = 0; }
		}
		
		List<HandCard> m_handCards = new List<HandCard>();
		List<HandCard> m_surplusCards = new List<HandCard>();
		List<BattleCard> m_battleCards = new List<BattleCard>();

		public S2C_StartLayout() {}
		public S2C_StartLayout(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_bigRound) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(bigRound);
					}

					if (m_has_fighter) {
						// Key 18 is field 2 with wire type 2. A Fighter whose __Size is 40 adds 1
						// + 1 + 40 = 42 bytes.
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_Varints(fighter.__Size);
						__size += fighter.__Size;
					}

					if (m_has_oppFighter) {
						__size += Serializer.GetSize_Varints((3 << 3) + 2);
						__size += Serializer.GetSize_Varints(oppFighter.__Size);
						__size += oppFighter.__Size;
					}

					foreach (HandCard v in m_handCards) {
						__size += Serializer.GetSize_Varints((4 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					// surplusCards uses the same HandCard type as handCards; only the field number
					// (5 vs 4) tells them apart on the wire.
					foreach (HandCard v in m_surplusCards) {
						__size += Serializer.GetSize_Varints((5 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					foreach (BattleCard v in m_battleCards) {
						__size += Serializer.GetSize_Varints((6 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					if (m_has_startTime) {
						// startTime is field 7 even though it is the fourth property, so output
						// order follows field numbers, not declaration order.
						__size += Serializer.GetSize_Varints((7 << 3));
						__size += Serializer.GetSize_Varints(startTime);
					}

				}
				return __size;
			}
		}

		/// <summary>
		/// Returns only this message's body. No outer key or length prefix is added, unlike the
		/// nested writes in Serialize(BinaryWriter).
		/// </summary>
		public byte[] Serialize() {
			MemoryStream m = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(m);
			Serialize(bw);
			return m.ToArray();
		}
		public void Serialize(BinaryWriter bw) {
			if (m_has_bigRound) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, bigRound);
			}

			if (m_has_fighter) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteVarints(bw, fighter.__Size);
				fighter.Serialize(bw);
			}

			if (m_has_oppFighter) {
				Serializer.WriteVarints(bw, (3 << 3) + 2);
				Serializer.WriteVarints(bw, oppFighter.__Size);
				oppFighter.Serialize(bw);
			}

			foreach (HandCard v in m_handCards) {
				Serializer.WriteVarints(bw, (4 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			foreach (HandCard v in m_surplusCards) {
				Serializer.WriteVarints(bw, (5 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			foreach (BattleCard v in m_battleCards) {
				Serializer.WriteVarints(bw, (6 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			if (m_has_startTime) {
				Serializer.WriteVarints(bw, (7 << 3));
				Serializer.WriteVarints(bw, startTime);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// length counts down the bytes of this message. Nested reads subtract both their length
		/// prefix and their body, so the loop stops at this message's boundary even when the reader
		/// continues past it.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_bigRound);
					m_has_bigRound = true;
					break;
				case 2:
					// A new Fighter is built for each occurrence, so a repeated field 2 replaces
					// the earlier fighter and the last one wins.
					length -= Serializer.ReadVarints(br, out int __fighter_msgsize);
					Fighter __fighter = new Fighter();
					__fighter.Deserialize(br, __fighter_msgsize);
					length -= __fighter_msgsize;
					m_fighter = __fighter;
					m_has_fighter = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out int __oppFighter_msgsize);
					Fighter __oppFighter = new Fighter();
					__oppFighter.Deserialize(br, __oppFighter_msgsize);
					length -= __oppFighter_msgsize;
					m_oppFighter = __oppFighter;
					m_has_oppFighter = true;
					break;
				// Cases 4 to 6 append, so each occurrence adds one card to its list.
				case 4:
					length -= Serializer.ReadVarints(br, out int __handCards_msgsize);
					HandCard __handCards = new HandCard();
					__handCards.Deserialize(br, __handCards_msgsize);
					length -= __handCards_msgsize;
					m_handCards.Add(__handCards);
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out int __surplusCards_msgsize);
					HandCard __surplusCards = new HandCard();
					__surplusCards.Deserialize(br, __surplusCards_msgsize);
					length -= __surplusCards_msgsize;
					m_surplusCards.Add(__surplusCards);
					break;
				case 6:
					length -= Serializer.ReadVarints(br, out int __battleCards_msgsize);
					BattleCard __battleCards = new BattleCard();
					__battleCards.Deserialize(br, __battleCards_msgsize);
					length -= __battleCards_msgsize;
					m_battleCards.Add(__battleCards);
					break;
				case 7:
					length -= Serializer.ReadVarints(br, out m_startTime);
					m_has_startTime = true;
					break;
				default:
					// Unknown field numbers are skipped using the key's wire type, so decoding
					// continues past them.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
