/*
 * Holds one announcement: an id, a text, a list of KeyVal entries and three integer time fields.
 * All use the shared tagged layout. Scalars are written only when set. The list is written as
 * length-prefixed nested messages under field 3. Reading accepts the fields in any order and
 * appends each KeyVal as it arrives.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_AnnounceInfo : IProto {
		/// <summary>
		/// Cached size, cleared by each setter so the next __Size read recomputes it.
		/// </summary>
		private int __size;
		private bool m_has_announceId;
		private int m_announceId;
		private bool m_has_message;
		private string m_message;
		private bool m_has_startTime;
		private int m_startTime;
		private bool m_has_endTime;
		private int m_endTime;
		private bool m_has_loopTime;
		private int m_loopTime;
		public int announceId {
			get { return m_announceId; }
			set { m_announceId = value; m_has_announceId = true; __size = 0; }
		}
		public string message {
			get { return m_message; }
			set { m_message = value; m_has_message = true; __size = 0; }
		}
		/// <summary>
		/// Returns a copy of the entries. Assigning a list stores that list and clears the cached
		/// size.
		/// </summary>
		public List<KeyVal> keyVals {
			get { return m_keyVals.ToList(); }
			set { m_keyVals = value; __size = 0; }
		}
		public int startTime {
			get { return m_startTime; }
			set { m_startTime = value; m_has_startTime = true; __size = 0; }
		}
		public int endTime {
			get { return m_endTime; }
			set { m_endTime = value; m_has_endTime = true; __size = 0; }
		}
		public int loopTime {
			get { return m_loopTime; }
			set { m_loopTime = value; m_has_loopTime = true; __size = 0; }
		}
		
		List<KeyVal> m_keyVals = new List<KeyVal>();

		public S2C_AnnounceInfo() {}
		public S2C_AnnounceInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_announceId) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(announceId);
					}

					if (m_has_message) {
						// (2<<3)+2 = 18 keys the message text as a length-prefixed string.
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_String(message);
					}

					// Each KeyVal adds a key of (3<<3)+2 = 26, a varint of its own size, and its
					// bytes. These are the same pieces Serialize writes.
					foreach (KeyVal v in m_keyVals) {
						__size += Serializer.GetSize_Varints((3 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					if (m_has_startTime) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(startTime);
					}

					if (m_has_endTime) {
						__size += Serializer.GetSize_Varints((5 << 3));
						__size += Serializer.GetSize_Varints(endTime);
					}

					if (m_has_loopTime) {
						__size += Serializer.GetSize_Varints((6 << 3));
						__size += Serializer.GetSize_Varints(loopTime);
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
		/// The output order must keep each piece matched to a term in __Size, because a parent uses
		/// that size as this message's length prefix.
		/// </summary>
		public void Serialize(BinaryWriter bw) {
			if (m_has_announceId) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, announceId);
			}

			if (m_has_message) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteString(bw, message);
			}

			foreach (KeyVal v in m_keyVals) {
				Serializer.WriteVarints(bw, (3 << 3) + 2);
				// Writes the nested size before the body so that the reader knows where the KeyVal
				// ends.
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			if (m_has_startTime) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, startTime);
			}

			if (m_has_endTime) {
				Serializer.WriteVarints(bw, (5 << 3));
				Serializer.WriteVarints(bw, endTime);
			}

			if (m_has_loopTime) {
				Serializer.WriteVarints(bw, (6 << 3));
				Serializer.WriteVarints(bw, loopTime);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// Loops until length drops to 0 or below. Each read subtracts the bytes it consumed.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				length -= Serializer.ReadVarints(br, out int __key);
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					length -= Serializer.ReadVarints(br, out m_announceId);
					m_has_announceId = true;
					break;
				case 2:
					length -= Serializer.ReadString(br, out m_message);
					m_has_message = true;
					break;
				case 3:
					// Reads the nested length, hands exactly that budget to KeyVal.Deserialize,
					// and then subtracts it here.
					length -= Serializer.ReadVarints(br, out int __keyVals_msgsize);
					KeyVal __keyVals = new KeyVal();
					__keyVals.Deserialize(br, __keyVals_msgsize);
					length -= __keyVals_msgsize;
					m_keyVals.Add(__keyVals);
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_startTime);
					m_has_startTime = true;
					break;
				case 5:
					length -= Serializer.ReadVarints(br, out m_endTime);
					m_has_endTime = true;
					break;
				case 6:
					length -= Serializer.ReadVarints(br, out m_loopTime);
					m_has_loopTime = true;
					break;
				default:
					// Unknown tags are skipped with the full key so that the fields after them are
					// still read.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
