/*
 * Holds one mail and converts it to and from a protobuf-style byte layout. Each field is written
 * as a varint key followed by its value. The key is the field number shifted left three bits, plus
 * a wire type: 0 for a varint, 2 for a length-prefixed value. Only scalar fields whose m_has_ flag
 * is set are written, along with every entry of the two lists. __Size adds up the same pieces
 * Serialize writes, so a parent message can prefix this mail with its length. Deserialize reads
 * keys until the byte count it is given is used up.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	// One mail; args fill the text, mailRewards are the attached items.
	public class Mail : IProto {
		/// <summary>
		/// Cached encoded length, where 0 means not yet computed. Every setter writes 0 here so
		/// that the next __Size read recomputes it.
		/// </summary>
		private int __size;
		/// <summary>
		/// Each m_has_ flag records whether its field was set or read. An unset scalar field is
		/// left out of the output entirely, even when its value is 0.
		/// </summary>
		private bool m_has_mailIndex;
		private int m_mailIndex;
		private bool m_has_type;
		private int m_type;
		private bool m_has_showId;
		private int m_showId;
		private bool m_has_fromUid;
		private int m_fromUid;
		private bool m_has_fromName;
		private string m_fromName;
		private bool m_has_head;
		private string m_head;
		private bool m_has_message;
		private string m_message;
		private bool m_has_hasReward;
		private int m_hasReward;
		private bool m_has_read;
		private int m_read;
		private bool m_has_receiveTime;
		private int m_receiveTime;
		public int mailIndex {
			get { return m_mailIndex; }
			set { m_mailIndex = value; m_has_mailIndex = true; __size = 0; }
		}
		public int type {
			get { return m_type; }
			set { m_type = value; m_has_type = true; __size = 0; }
		}
		public int showId {
			get { return m_showId; }
			set { m_showId = value; m_has_showId = true; __size = 0; }
		}
		public int fromUid {
			get { return m_fromUid; }
			set { m_fromUid = value; m_has_fromUid = true; __size = 0; }
		}
		public string fromName {
			get { return m_fromName; }
			set { m_fromName = value; m_has_fromName = true; __size = 0; }
		}
		public string head {
			get { return m_head; }
			set { m_head = value; m_has_head = true; __size = 0; }
		}
		public string message {
			get { return m_message; }
			set { m_message = value; m_has_message = true; __size = 0; }
		}
		/// <summary>
		/// The getter returns a new list built by ToList, so adding to the returned list leaves the
		/// mail unchanged. To change the entries, assign a whole list, which also clears the cached
		/// size.
		/// </summary>
		public List<KeyVal> args {
			get { return m_args.ToList(); }
			set { m_args = value; __size = 0; }
		}
		public List<Arg> mailRewards {
			get { return m_mailRewards.ToList(); }
			set { m_mailRewards = value; __size = 0; }
		}
		public int hasReward {
			get { return m_hasReward; }
			set { m_hasReward = value; m_has_hasReward = true; __size = 0; }
		}
		public int read {
			get { return m_read; }
			set { m_read = value; m_has_read = true; __size = 0; }
		}
		public int receiveTime {
			get { return m_receiveTime; }
			set { m_receiveTime = value; m_has_receiveTime = true; __size = 0; }
		}
		
		/// <summary>
		/// Both lists start empty rather than null, so the foreach loops in __Size and Serialize
		/// work on a fresh mail. Deserialize appends to them.
		/// </summary>
		List<KeyVal> m_args = new List<KeyVal>();
		List<Arg> m_mailRewards = new List<Arg>();

		public Mail() {}
		/// <summary>
		/// Treats the whole array as this one message, so its full length is the byte budget.
		/// </summary>
		public Mail(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				// A mail with nothing set sums to 0, so it is recomputed on every read, but it
				// still returns 0.
				if (__size == 0) {
					if (m_has_mailIndex) {
						// The key for field 1 with wire type 0 is 1<<3 = 8, which fits in one
						// varint byte.
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(mailIndex);
					}

					if (m_has_type) {
						__size += Serializer.GetSize_Varints((2 << 3));
						__size += Serializer.GetSize_Varints(type);
					}

					if (m_has_showId) {
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(showId);
					}

					if (m_has_fromUid) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(fromUid);
					}

					if (m_has_fromName) {
						// (5<<3)+2 = 42 marks field 5 as wire type 2, because a string carries its
						// length before its bytes. GetSize_String must count what WriteString
						// writes, length included.
						__size += Serializer.GetSize_Varints((5 << 3) + 2);
						__size += Serializer.GetSize_String(fromName);
					}

					if (m_has_head) {
						__size += Serializer.GetSize_Varints((6 << 3) + 2);
						__size += Serializer.GetSize_String(head);
					}

					if (m_has_message) {
						__size += Serializer.GetSize_Varints((7 << 3) + 2);
						__size += Serializer.GetSize_String(message);
					}

					// Each KeyVal adds three pieces: its key, the varint of its own __Size, and
					// that many bytes. These are the same three pieces Serialize writes for it.
					foreach (KeyVal v in m_args) {
						__size += Serializer.GetSize_Varints((8 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					foreach (Arg v in m_mailRewards) {
						__size += Serializer.GetSize_Varints((9 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					if (m_has_hasReward) {
						__size += Serializer.GetSize_Varints((10 << 3));
						__size += Serializer.GetSize_Varints(hasReward);
					}

					if (m_has_read) {
						__size += Serializer.GetSize_Varints((11 << 3));
						__size += Serializer.GetSize_Varints(read);
					}

					if (m_has_receiveTime) {
						__size += Serializer.GetSize_Varints((12 << 3));
						__size += Serializer.GetSize_Varints(receiveTime);
					}

				}
				return __size;
			}
		}

		/// <summary>
		/// Encodes into an in-memory stream and returns the bytes. The overload below does the
		/// actual writing.
		/// </summary>
		public byte[] Serialize() {
			MemoryStream m = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(m);
			Serialize(bw);
			return m.ToArray();
		}
		/// <summary>
		/// Every branch here needs a matching term in __Size, because parents write that size as
		/// this mail's length prefix. Fields go out in ascending field-number order.
		/// </summary>
		public void Serialize(BinaryWriter bw) {
			if (m_has_mailIndex) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, mailIndex);
			}

			if (m_has_type) {
				Serializer.WriteVarints(bw, (2 << 3));
				Serializer.WriteVarints(bw, type);
			}

			if (m_has_showId) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, showId);
			}

			if (m_has_fromUid) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, fromUid);
			}

			if (m_has_fromName) {
				Serializer.WriteVarints(bw, (5 << 3) + 2);
				Serializer.WriteString(bw, fromName);
			}

			if (m_has_head) {
				Serializer.WriteVarints(bw, (6 << 3) + 2);
				Serializer.WriteString(bw, head);
			}

			if (m_has_message) {
				Serializer.WriteVarints(bw, (7 << 3) + 2);
				Serializer.WriteString(bw, message);
			}

			foreach (KeyVal v in m_args) {
				Serializer.WriteVarints(bw, (8 << 3) + 2);
				// The length prefix comes from v.__Size, so the nested message's cached size must
				// be current when it is written.
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			foreach (Arg v in m_mailRewards) {
				Serializer.WriteVarints(bw, (9 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			if (m_has_hasReward) {
				Serializer.WriteVarints(bw, (10 << 3));
				Serializer.WriteVarints(bw, hasReward);
			}

			if (m_has_read) {
				Serializer.WriteVarints(bw, (11 << 3));
				Serializer.WriteVarints(bw, read);
			}

			if (m_has_receiveTime) {
				Serializer.WriteVarints(bw, (12 << 3));
				Serializer.WriteVarints(bw, receiveTime);
			}

		}

		public void Deserialize(byte[] data) {
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}
		/// <summary>
		/// Reads key/value pairs until length bytes are consumed. Fields may arrive in any order,
		/// and a repeated scalar tag overwrites the earlier value.
		/// </summary>
		public void Deserialize(BinaryReader br, int length) {
			while (length > 0) {
				// Each Serializer read returns the number of bytes it consumed, and that count is
				// taken off length.
				length -= Serializer.ReadVarints(br, out int __key);
				// The low three bits hold the wire type, so shifting them off leaves the field
				// number. For example, key 42 gives tag 5.
				byte __tag = (byte)(__key >> 3);
				switch (__tag) {
				case 1:
					// Reads straight into the backing field, bypassing the setter and its __size
					// reset.
					length -= Serializer.ReadVarints(br, out m_mailIndex);
					m_has_mailIndex = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out m_type);
					m_has_type = true;
					break;
				case 3:
					length -= Serializer.ReadVarints(br, out m_showId);
					m_has_showId = true;
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_fromUid);
					m_has_fromUid = true;
					break;
				case 5:
					length -= Serializer.ReadString(br, out m_fromName);
					m_has_fromName = true;
					break;
				case 6:
					length -= Serializer.ReadString(br, out m_head);
					m_has_head = true;
					break;
				case 7:
					length -= Serializer.ReadString(br, out m_message);
					m_has_message = true;
					break;
				case 8:
					// The nested KeyVal is read with its own length prefix, and then that length
					// is taken off. The outer count stays in step with the reader only if
					// KeyVal.Deserialize reads exactly msgsize bytes.
					length -= Serializer.ReadVarints(br, out int __args_msgsize);
					KeyVal __args = new KeyVal();
					__args.Deserialize(br, __args_msgsize);
					length -= __args_msgsize;
					// Repeated entries are appended in arrival order.
					m_args.Add(__args);
					break;
				case 9:
					length -= Serializer.ReadVarints(br, out int __mailRewards_msgsize);
					Arg __mailRewards = new Arg();
					__mailRewards.Deserialize(br, __mailRewards_msgsize);
					length -= __mailRewards_msgsize;
					m_mailRewards.Add(__mailRewards);
					break;
				case 10:
					length -= Serializer.ReadVarints(br, out m_hasReward);
					m_has_hasReward = true;
					break;
				case 11:
					length -= Serializer.ReadVarints(br, out m_read);
					m_has_read = true;
					break;
				case 12:
					length -= Serializer.ReadVarints(br, out m_receiveTime);
					m_has_receiveTime = true;
					break;
				default:
					// SkipField gets the full key, wire type included, and returns the bytes it
					// passed over. This lets an unknown field be skipped instead of stopping the
					// read.
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
