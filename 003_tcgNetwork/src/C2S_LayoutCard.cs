/*
 * Encodes six optional integer fields, numbered 1 to 6, of a tagged binary message and reads them
 * back. Each property setter records presence and clears the cached size. __Size, Serialize and
 * Deserialize walk the fields in the same order with the same field numbers. A field that was
 * never set is neither counted nor written. After a read, a field missing from the input keeps its
 * previous value and flag.
 */
using System.IO;

namespace tcgNetwork
{
	public class C2S_LayoutCard : IProto {
		private int __size;
		private bool m_has_bigRound;
		private int m_bigRound;
		private bool m_has_cardIndex;
		private int m_cardIndex;
		private bool m_has_position;
		private int m_position;
		private bool m_has_sideType;
		private int m_sideType;
		private bool m_has_side;
		private int m_side;
		private bool m_has_targetId;
		private int m_targetId;
		public int bigRound {
			get { return m_bigRound; }
			set { m_bigRound = value; m_has_bigRound = true; __size = 0; }
		}
		public int cardIndex {
			get { return m_cardIndex; }
			set { m_cardIndex = value; m_has_cardIndex = true; __size = 0; }
		}
		public int position {
			get { return m_position; }
			set { m_position = value; m_has_position = true; __size = 0; }
		}
		public int sideType {
			get { return m_sideType; }
			set { m_sideType = value; m_has_sideType = true; __size = 0; }
		}
		public int side {
			get { return m_side; }
			set { m_side = value; m_has_side = true; __size = 0; }
		}
		public int targetId {
			get { return m_targetId; }
			set { m_targetId = value; m_has_targetId = true; __size = 0; }
		}

		public C2S_LayoutCard() {}
		public C2S_LayoutCard(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				// Example: with only cardIndex = 3 and targetId = 1200 set, the size is the varint
				// sizes of key 16 and 3 plus those of key 48 and 1200.
				if (__size == 0) {
					if (m_has_bigRound) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(bigRound);
					}

					if (m_has_cardIndex) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(cardIndex);
					}

					if (m_has_position) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(position);
					}

					if (m_has_sideType) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(sideType);
					}

					if (m_has_side) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(side);
					}

					if (m_has_targetId) {
						// Key (6 << 3) = 48. All six fields here are integers, so none of the keys
						// add the string marker 2.
						__size += Serializer.GetSize_Varints((6 << 3));
						__size += Serializer.GetSize_Varints(targetId);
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
		/// Writing follows field order 1 to 6, matching __Size, so the counted bytes equal the
		/// bytes Serialize appends to bw.
		/// </summary>
		public void Serialize(BinaryWriter bw) {
			if (m_has_bigRound) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, bigRound);
			}

			if (m_has_cardIndex) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, cardIndex);
			}

			if (m_has_position) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, position);
			}

			if (m_has_sideType) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, sideType);
			}

			if (m_has_side) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, side);
			}

			if (m_has_targetId) {
				Serializer.WriteVarints(bw, (6 << 3));
				Serializer.WriteVarints(bw, targetId);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		public void Deserialize(BinaryReader br, int length) {
			// The loop relies on length matching the message bytes. Each read subtracts what it
			// consumed, and the loop stops once length is zero or below.
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				// Tags 1 to 6 map back to the same fields Serialize wrote, and any other tag is
				// skipped with its full key.
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_bigRound);
					m_has_bigRound = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_cardIndex);
					m_has_cardIndex = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_position);
					m_has_position = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_sideType);
					m_has_sideType = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_side);
					m_has_side = true;
					break;
				case 6:
					length -= Serializer.ReadVarints(br, out m_targetId);
					m_has_targetId = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
