/*
 * Carries a battle's state for a reconnecting client: five optional integers, the player's and
 * opponent's Fighter, and repeated hand and layout cards. They are encoded in the protobuf wire
 * layout, where each value follows a varint key of (field number << 3) plus a wire type. Each
 * setter marks its field present and clears the cached size. Serialize writes only present fields
 * in field-number order, using each nested object's __Size as its length prefix. Deserialize reads
 * fields back until the given byte count is spent.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_BattleReconnectInfo : IProto {
		/// <summary>
		/// Cached encoded length, where zero means not yet computed. Every setter resets it so that
		/// __Size rebuilds it on the next read.
		/// </summary>
		private int __size;
		/// <summary>
		/// Presence flags decide what is written: an unset field is left out, but a field
		/// explicitly set to zero is still sent.
		/// </summary>
		private bool m_has_battleType;
		private int m_battleType;
		private bool m_has_bigRound;
		private int m_bigRound;
		private bool m_has_stage;
		private int m_stage;
		private bool m_has_stageTime;
		private int m_stageTime;
		private bool m_has_layoutEnd;
		private int m_layoutEnd;
		private bool m_has_fighter;
		private Fighter m_fighter;
		private bool m_has_oppFighter;
		private Fighter m_oppFighter;
		public int battleType {
			get { return m_battleType; }
			set { m_battleType = value; m_has_battleType = true; __size = 0; }
		}
		public int bigRound {
			get { return m_bigRound; }
			set { m_bigRound = value; m_has_bigRound = true; __size = 0; }
		}
		public int stage {
			get { return m_stage; }
			set { m_stage = value; m_has_stage = true; __size = 0; }
		}
		public int stageTime {
			get { return m_stageTime; }
			set { m_stageTime = value; m_has_stageTime = true; __size = 0; }
		}
		public int layoutEnd {
			get { return m_layoutEnd; }
			set { m_layoutEnd = value; m_has_layoutEnd = true; __size = 0; }
		}
		public Fighter fighter {
			get { return m_fighter; }
			set { m_fighter = value; m_has_fighter = true; __size = 0; }
		}
		public Fighter oppFighter {
			get { return m_oppFighter; }
			set { m_oppFighter = value; m_has_oppFighter = true; __size = 0; }
		}
		/// <summary>
		/// The getter returns a new copy, so adding to it changes nothing here. To change the
		/// cards, assign a list through the setter, which keeps that list itself and resets the
		/// cached size. Repeated fields have no presence flag, so an empty list writes nothing.
		/// </summary>
		public List<HandCard> handCards {
			get { return m_handCards.ToList(); }
			set { m_handCards = value; __size = 0; }
		}
		public List<LayoutCard> layoutList {
			get { return m_layoutList.ToList(); }
			set { m_layoutList = value; __size = 0; }
		}
		
		List<HandCard> m_handCards = new List<HandCard>();
		List<LayoutCard> m_layoutList = new List<LayoutCard>();

		public S2C_BattleReconnectInfo() {}
		public S2C_BattleReconnectInfo(byte[] data) { Deserialize(data); }
		/// <summary>
		/// Counts key bytes, length prefixes and payloads exactly as Serialize writes them. The two
		/// must agree, because a parent message writes this value as the length prefix ahead of the
		/// bytes. For example, with only battleType = 3 set, key 8 takes 1 byte and the value takes
		/// 1 byte, giving 2.
		/// </summary>
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_battleType) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(battleType);
					}

					if (m_has_bigRound) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(bigRound);
					}

					if (m_has_stage) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(stage);
					}

					if (m_has_stageTime) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(stageTime);
					}

					if (m_has_layoutEnd) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(layoutEnd);
					}

					if (m_has_fighter) {
						// Wire type 2 marks a length-delimited value: key 50, then the nested size
						// as a varint, then its bytes. A 30-byte Fighter therefore costs 1 + 1 +
						// 30 = 32.
						__size += Serializer.GetSize_Varints((6 << 3) + 2);
						__size += Serializer.GetSize_Varints(fighter.__Size);
						__size += fighter.__Size;
					}

					if (m_has_oppFighter) {
						__size += Serializer.GetSize_Varints((7 << 3) + 2);
						__size += Serializer.GetSize_Varints(oppFighter.__Size);
						__size += oppFighter.__Size;
					}

					// Each card becomes its own field-8 record, so n cards cost n keys and n
					// length prefixes.
					foreach (HandCard v in m_handCards) {
						__size += Serializer.GetSize_Varints((8 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					foreach (LayoutCard v in m_layoutList) {
						__size += Serializer.GetSize_Varints((9 << 3) + 2);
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
			if (m_has_battleType) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, battleType);
			}

			if (m_has_bigRound) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, bigRound);
			}

			if (m_has_stage) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, stage);
			}

			if (m_has_stageTime) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, stageTime);
			}

			if (m_has_layoutEnd) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, layoutEnd);
			}

			if (m_has_fighter) {
				Serializer.WriteVarints(bw, (6 << 3) + 2);
				Serializer.WriteVarints(bw, fighter.__Size);
				fighter.Serialize(bw);
			}

			if (m_has_oppFighter) {
				Serializer.WriteVarints(bw, (7 << 3) + 2);
				Serializer.WriteVarints(bw, oppFighter.__Size);
				oppFighter.Serialize(bw);
			}

			foreach (HandCard v in m_handCards) {
				Serializer.WriteVarints(bw, (8 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			foreach (LayoutCard v in m_layoutList) {
				Serializer.WriteVarints(bw, (9 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// Reads key/value pairs until length reaches zero. Each Serializer read's return value is
		/// subtracted as the bytes consumed, so a nested Deserialize must use exactly its prefixed
		/// size for the count to stay in step.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				// Only the field number picks the case; the low three wire-type bits are not
				// checked for known fields.
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_battleType);
					m_has_battleType = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_bigRound);
					m_has_bigRound = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_stage);
					m_has_stage = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_stageTime);
					m_has_stageTime = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_layoutEnd);
					m_has_layoutEnd = true;
					break;
				case 6:
					// Reads the length prefix, decodes a new Fighter from exactly that many bytes,
					// then deducts them. A second field 6 replaces the first.
					length -= Serializer.ReadVarints(br, out int __fighter_msgsize);
					Fighter __fighter = new Fighter();
					__fighter.Deserialize(br, __fighter_msgsize);
					length -= __fighter_msgsize;
					m_fighter = __fighter;
					m_has_fighter = true;
					break;
				case 7:
					length -= Serializer.ReadVarints(br, out int __oppFighter_msgsize);
					Fighter __oppFighter = new Fighter();
					__oppFighter.Deserialize(br, __oppFighter_msgsize);
					length -= __oppFighter_msgsize;
					m_oppFighter = __oppFighter;
					m_has_oppFighter = true;
					break;
				case 8:
					length -= Serializer.ReadVarints(br, out int __handCards_msgsize);
					HandCard __handCards = new HandCard();
					__handCards.Deserialize(br, __handCards_msgsize);
					length -= __handCards_msgsize;
					// Entries are appended, so deserializing into an instance that already holds
					// cards adds to them.
					m_handCards.Add(__handCards);
					break;
				case 9:
					length -= Serializer.ReadVarints(br, out int __layoutList_msgsize);
					LayoutCard __layoutList = new LayoutCard();
					__layoutList.Deserialize(br, __layoutList_msgsize);
					length -= __layoutList_msgsize;
					m_layoutList.Add(__layoutList);
					break;
				default:
					// Unknown fields are skipped using the full key, so the key's wire type
					// decides how many bytes are passed over.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
