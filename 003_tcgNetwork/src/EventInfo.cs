/*
 * Encodes and decodes a battle event made of optional scalars (knock, buffId, eventType,
 * deadReason), a repeated nested SmallEventInfo at tag 4, and repeated integers dead and beforeAtk
 * at tags 6 and 7. Each nested event is written as a key, a varint length taken from the child's
 * __Size, then the child's own bytes. Decoding reads that length and hands exactly that many bytes
 * to a new SmallEventInfo. Each list here also has an _Add method that appends and clears the
 * cached size.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	// One battle event.
	public class EventInfo : IProto {
		private int __size;
		private bool m_has_knock;
		private int m_knock;
		private bool m_has_buffId;
		private int m_buffId;
		private bool m_has_eventType;
		private int m_eventType;
		private bool m_has_deadReason;
		private int m_deadReason;
		public int knock {
			get { return m_knock; }
			set { m_knock = value; m_has_knock = true; __size = 0; }
		}
		public int buffId {
			get { return m_buffId; }
			set { m_buffId = value; m_has_buffId = true; __size = 0; }
		}
		public int eventType {
			get { return m_eventType; }
			set { m_eventType = value; m_has_eventType = true; __size = 0; }
		}
		/// <summary>
		/// Returns a copy, so editing it does not reach the message. Use smallEvents_Add instead,
		/// which also resets __size so the next __Size includes the new entry.
		/// </summary>
		public List<SmallEventInfo> smallEvents {
			get { return m_smallEvents.ToList(); }
			set { m_smallEvents = value; __size = 0; }
		}
		/// <summary>
		/// This clears only the parent's size. Changing an item's fields after it is added and
		/// after __Size was read leaves the parent's cached total unchanged, so finish building
		/// each SmallEventInfo before adding it.
		/// </summary>
		public void smallEvents_Add(SmallEventInfo _val) {
			m_smallEvents.Add(_val); __size = 0;
		}
		public int deadReason {
			get { return m_deadReason; }
			set { m_deadReason = value; m_has_deadReason = true; __size = 0; }
		}
		public List<int> dead {
			get { return m_dead.ToList(); }
			set { m_dead = value; __size = 0; }
		}
		public void dead_Add(int _val) {
			m_dead.Add(_val); __size = 0;
		}
		public List<int> beforeAtk {
			get { return m_beforeAtk.ToList(); }
			set { m_beforeAtk = value; __size = 0; }
		}
		public void beforeAtk_Add(int _val) {
			m_beforeAtk.Add(_val); __size = 0;
		}
		
		List<SmallEventInfo> m_smallEvents = new List<SmallEventInfo>();
		List<int> m_dead = new List<int>();
		List<int> m_beforeAtk = new List<int>();

		public EventInfo() {}
		public EventInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_knock) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(knock);
					}

					if (m_has_buffId) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(buffId);
					}

					if (m_has_eventType) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(eventType);
					}

					foreach (SmallEventInfo v in m_smallEvents) {
						// A nested entry costs three parts: key 34 ((4 << 3) + 2), the varint of
						// the child's length, and the child's bytes. For example, a 5-byte child
						// adds the key's size, the size of varint 5, and 5.
						__size += Serializer.GetSize_Varints((4 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					if (m_has_deadReason) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(deadReason);
					}

					foreach (int v in m_dead) {
						__size += Serializer.GetSize_Varints((6 << 3));
						__size += Serializer.GetSize_Varints(v);
					}

					foreach (int v in m_beforeAtk) {
						__size += Serializer.GetSize_Varints((7 << 3));
						__size += Serializer.GetSize_Varints(v);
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
			if (m_has_knock) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, knock);
			}

			if (m_has_buffId) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, buffId);
			}

			if (m_has_eventType) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, eventType);
			}

			foreach (SmallEventInfo v in m_smallEvents) {
				Serializer.WriteVarints(bw, (4 << 3) + 2);
				// This prefix must equal what v.Serialize writes, because the reader uses it to
				// bound the child's decode.
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			if (m_has_deadReason) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, deadReason);
			}

			foreach (int v in m_dead) {
				Serializer.WriteVarints(bw, (6 << 3));
				Serializer.WriteVarints(bw, v);
			}

			foreach (int v in m_beforeAtk) {
				Serializer.WriteVarints(bw, (7 << 3));
				Serializer.WriteVarints(bw, v);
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
					length -= Serializer.ReadVarints(br, out m_knock);
					m_has_knock = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_buffId);
					m_has_buffId = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_eventType);
					m_has_eventType = true;
					break;
				case 4:
					// The child decodes from the same reader, bounded by msgsize. The parent then
					// subtracts msgsize itself, since the child's own countdown is not returned.
					length -= Serializer.ReadVarints(br, out int __smallEvents_msgsize);
					SmallEventInfo __smallEvents = new SmallEventInfo();
					__smallEvents.Deserialize(br, __smallEvents_msgsize);
					length -= __smallEvents_msgsize;
					m_smallEvents.Add(__smallEvents);
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_deadReason);
					m_has_deadReason = true;
					break;
				case 6:
					// dead and beforeAtk values are appended in wire order, with duplicates kept.
					length -= Serializer.ReadVarints(br, out int __dead);
					m_dead.Add(__dead);
					break;
				case 7:
					length -= Serializer.ReadVarints(br, out int __beforeAtk);
					m_beforeAtk.Add(__beforeAtk);
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
