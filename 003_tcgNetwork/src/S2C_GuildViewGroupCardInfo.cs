/*
 * Holds one card group as sent by the server: an optional name string, an optional heroId,
 * repeated integer equips and repeated nested CardInfo records. Each optional scalar has an m_has_
 * flag that its setter or Deserialize sets. Only flagged fields are sized and written, so a field
 * that was assigned its default value is still sent. __Size and Serialize walk the fields in the
 * same order and must stay in step.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_GuildViewGroupCardInfo : IProto {
		private int __size;
		/// <summary>
		/// Presence flags stay false until the matching setter runs. An unset name is therefore
		/// left out of the encoding rather than written as null.
		/// </summary>
		private bool m_has_groupCardName;
		private string m_groupCardName;
		private bool m_has_heroId;
		private int m_heroId;
		public string groupCardName {
			get { return m_groupCardName; }
			set { m_groupCardName = value; m_has_groupCardName = true; __size = 0; }
		}
		public int heroId {
			get { return m_heroId; }
			set { m_heroId = value; m_has_heroId = true; __size = 0; }
		}
		public List<int> equips {
			get { return m_equips.ToList(); }
			set { m_equips = value; __size = 0; }
		}
		public List<CardInfo> cardList {
			get { return m_cardList.ToList(); }
			set { m_cardList = value; __size = 0; }
		}
		
		List<int> m_equips = new List<int>();
		List<CardInfo> m_cardList = new List<CardInfo>();

		public S2C_GuildViewGroupCardInfo() {}
		public S2C_GuildViewGroupCardInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_groupCardName) {
						__size += Serializer.GetSize_Varints((1 << 3) + 2);
						__size += Serializer.GetSize_String(groupCardName);
					}

					if (m_has_heroId) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(heroId);
					}

					foreach (int v in m_equips) {
						// Each equip is its own key/value pair under field 3 with wire type 0 (key
						// 24), not a packed list. Three equips cost six varints.
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(v);
					}

					foreach (CardInfo v in m_cardList) {
						__size += Serializer.GetSize_Varints((4 << 3) + 2);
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
			if (m_has_groupCardName) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				Serializer.WriteString(bw, groupCardName);
			}

			if (m_has_heroId) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, heroId);
			}

			foreach (int v in m_equips) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, v);
			}

			foreach (CardInfo v in m_cardList) {
				Serializer.WriteVarints(bw, (4 << 3) + 2);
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
				// Shifting off the low three wire-type bits gives the field number, e.g. key 34 →
				// 34 >> 3 = 4 for a cardList entry.
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadString(br, out m_groupCardName);
					m_has_groupCardName = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_heroId);
					m_has_heroId = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out int __equips);
					m_equips.Add(__equips);
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out int __cardList_msgsize);
					CardInfo __cardList = new CardInfo();
					__cardList.Deserialize(br, __cardList_msgsize);
					length -= __cardList_msgsize;
					m_cardList.Add(__cardList);
					break;
				default:
					// Unknown field numbers are skipped using the wire type held in the key, so
					// extra fields from the sender do not derail the loop.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
