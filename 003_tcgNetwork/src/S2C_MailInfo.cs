/*
 * Carries mail updates from the server: an optional bInit, repeated Mail records, repeated
 * integers in removeList and an optional vitalityMail value. Mail records are nested messages,
 * each written with its own length prefix taken from Mail.__Size. removeList entries are plain
 * varints, one key per entry. Deserialize appends into the existing lists, so one instance fed two
 * payloads holds the entries of both.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace tcgNetwork
{
	public class S2C_MailInfo : IProto {
		private int __size;
		private bool m_has_bInit;
		private int m_bInit;
		private bool m_has_vitalityMail;
		private int m_vitalityMail;
		public int bInit {
			get { return m_bInit; }
			set { m_bInit = value; m_has_bInit = true; __size = 0; }
		}
		public List<Mail> mails {
			// Getters return new lists built by ToList. Callers must assign through the setter for
			// a change to reach the encoding.
			get { return m_mails.ToList(); }
			set { m_mails = value; __size = 0; }
		}
		public List<int> removeList {
			get { return m_removeList.ToList(); }
			set { m_removeList = value; __size = 0; }
		}
		public int vitalityMail {
			get { return m_vitalityMail; }
			set { m_vitalityMail = value; m_has_vitalityMail = true; __size = 0; }
		}
		
		List<Mail> m_mails = new List<Mail>();
		List<int> m_removeList = new List<int>();

		public S2C_MailInfo() {}
		public S2C_MailInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					if (m_has_bInit) {
						__size += Serializer.GetSize_Varints((1 << 3));
						__size += Serializer.GetSize_Varints(bInit);
					}

					foreach (Mail v in m_mails) {
						// The field 2 key, (2 << 3) + 2 = 18, marks a length-delimited record. The
						// record's size is both written as a prefix and added to the total.
						__size += Serializer.GetSize_Varints((2 << 3) + 2);
						__size += Serializer.GetSize_Varints(v.__Size);
						__size += v.__Size;
					}

					foreach (int v in m_removeList) {
						// removeList uses field 3 with wire type 0. An empty list adds nothing,
						// and two entries add two keys and two values.
						__size += Serializer.GetSize_Varints((3 << 3));
						__size += Serializer.GetSize_Varints(v);
					}

					if (m_has_vitalityMail) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(vitalityMail);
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
			if (m_has_bInit) {
				Serializer.WriteVarints(bw, (1 << 3));
				Serializer.WriteVarints(bw, bInit);
			}

			foreach (Mail v in m_mails) {
				Serializer.WriteVarints(bw, (2 << 3) + 2);
				Serializer.WriteVarints(bw, v.__Size);
				v.Serialize(bw);
			}

			foreach (int v in m_removeList) {
				Serializer.WriteVarints(bw, (3 << 3));
				Serializer.WriteVarints(bw, v);
			}

			if (m_has_vitalityMail) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, vitalityMail);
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
					length -= Serializer.ReadVarints(br, out m_bInit);
					m_has_bInit = true;
					break;
				case 2:
					length -= Serializer.ReadVarints(br, out int __mails_msgsize);
					Mail __mails = new Mail();
					__mails.Deserialize(br, __mails_msgsize);
					length -= __mails_msgsize;
					m_mails.Add(__mails);
					break;
				case 3:
					// Each field-3 pair appends one integer, keeping the entries in the order they
					// arrived.
					length -= Serializer.ReadVarints(br, out int __removeList);
					m_removeList.Add(__removeList);
					break;
				case 4:
					length -= Serializer.ReadVarints(br, out m_vitalityMail);
					m_has_vitalityMail = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
