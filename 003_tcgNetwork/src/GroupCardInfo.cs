/*
 * Encodes and decodes a card group: optional cardIndex, name and jobId at tags 1 to 3, a repeated
 * integer equipList at tag 4, and a repeated nested CardInfo list at tag 5. CardInfo entries
 * travel as length-prefixed sub-messages whose prefix comes from CardInfo.__Size. Decoding hands
 * each prefix to CardInfo.Deserialize as its byte bound. This class only reads, writes or appends
 * to the two lists, which start empty, and never clears them.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class GroupCardInfo : IProto {
		private int __size;
		private bool m_has_cardIndex;
		private int m_cardIndex;
		private bool m_has_name;
		private string m_name;
		private bool m_has_jobId;
		private int m_jobId;
		public int cardIndex {
			get { return m_cardIndex; }
			set { m_cardIndex = value; m_has_cardIndex = true; __size = 0; }
		}
		public string name {
			get { return m_name; }
			set { m_name = value; m_has_name = true; __size = 0; }
		}
		public int jobId {
			get { return m_jobId; }
			set { m_jobId = value; m_has_jobId = true; __size = 0; }
		}
		/// <summary>
		/// The getter copies the list, and there is no _Add method. Make changes to a copy and
		/// assign it back, so that __size is reset.
		/// </summary>
		public List<int> equipList {
			get { return m_equipList.ToList(); }
			set { m_equipList = value; __size = 0; }
		}
		public List<CardInfo> cardList {
			get { return m_cardList.ToList(); }
			set { m_cardList = value; __size = 0; }
		}
		
		List<int> m_equipList = new List<int>();
		List<CardInfo> m_cardList = new List<CardInfo>();

		public GroupCardInfo() {}
		public GroupCardInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_cardIndex) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(cardIndex);
					}

					if (m_has_name) {
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_String(name);
					}

					if (m_has_jobId) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(jobId);
					}

					foreach (int v in m_equipList) {
						// Each equipment id is its own key-value pair (key 32 = 4 << 3). So [7, 7]
						// writes two entries and reads back as two.
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(v);
					}

					foreach (CardInfo v in m_cardList) {
						// Key 42 = (5 << 3) + 2. For each CardInfo both the prefix and the body
						// length come from v.__Size, so CardInfo must serialize exactly that many
						// bytes.
						__size += Serializer.GetSize_Varints((5 << 3) + 2);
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
			if (m_has_cardIndex) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, cardIndex);
			}

			if (m_has_name) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteString(bw, name);
			}

			if (m_has_jobId) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, jobId);
			}

			foreach (int v in m_equipList) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, v);
			}

			foreach (CardInfo v in m_cardList) {
				Serializer.WriteVarints(bw, (5 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// Repeated calls on one instance add to equipList and cardList rather than replacing them.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_cardIndex);
					m_has_cardIndex = true;
					break;
				case 2:
					length -= Serializer.ReadString(br, out m_name);
					m_has_name = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_jobId);
					m_has_jobId = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out int __equipList);
					m_equipList.Add(__equipList);
					break;
				case 5:
					// The prefix value both bounds the child's loop and is subtracted from this
					// message's remaining length.
					length -= Serializer.ReadVarints(br, out int __cardList_msgsize);
					CardInfo __cardList = new CardInfo();
					__cardList.Deserialize(br, __cardList_msgsize);
					length -= __cardList_msgsize;
					m_cardList.Add(__cardList);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
