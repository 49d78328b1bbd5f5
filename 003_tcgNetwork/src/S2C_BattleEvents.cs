/*
 * Carries a list of EventInfo messages, each under field 1 behind a length prefix. events_Count
 * gives the entry count without building the copy that the events getter returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_BattleEvents : IProto {
		private int __size;
		public List<EventInfo> events {
			get { return m_events.ToList(); }
			set { m_events = value; __size = 0; }
		}
		/// <summary>
		/// Reads Count from the backing list directly, so it avoids the ToList copy made by the
		/// events getter.
		/// </summary>
		public int events_Count {
			get { return m_events.Count; }
		}
		
		List<EventInfo> m_events = new List<EventInfo>();

		public S2C_BattleEvents() {}
		public S2C_BattleEvents(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					foreach (EventInfo v in m_events) {
						// Each event adds key 10, a varint of its size, and its body.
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
			foreach (EventInfo v in m_events) {
				Serializer.WriteVarints(bw, (1 << 3) + 2);
				// The prefix is the event's __Size, which must match what its Serialize writes.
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
					// Each event is read within its stated length and appended in order.
					length -= Serializer.ReadVarints(br, out int __events_msgsize);
					EventInfo __events = new EventInfo();
					__events.Deserialize(br, __events_msgsize);
					length -= __events_msgsize;
					m_events.Add(__events);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
