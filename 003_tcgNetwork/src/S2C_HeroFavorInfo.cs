/*
 * Encodes and decodes the heroine state as three repeated lists of Var entries under fields 1 to
 * 3, plus an optional refresh count under field 4. ListSize and WriteList share one shape for all
 * three lists. The size __Size computes matches what Serialize writes as long as both pass the
 * same tag for each list. Deserialize sends fields 1 to 3 through one branch and picks the target
 * list from the tag.
 */
using System.Collections.Generic;
using System.IO;

namespace tcgNetwork
{
	/// <summary>
	/// The player's heroines: heroLv and heroExp (id the hero, value her level or affection; a hero
	/// listed is unlocked), the action cards in hand (id the slot, value the FavorActionConfig id)
	/// and the action card refreshes used today.
	/// </summary>
	public class S2C_HeroFavorInfo : IProto {
		private int __size;
		private List<Var> m_heroLv = new List<Var>();
		private List<Var> m_heroExp = new List<Var>();
		private List<Var> m_actionCards = new List<Var>();
		private bool m_has_refreshCount;
		private int m_refreshCount;
		public List<Var> heroLv {
			// Unlike the list fields in the other messages, this getter hands back the stored list
			// itself, not a copy.
			get { return m_heroLv; }
			set { m_heroLv = value; __size = 0; }
		}
		public List<Var> heroExp {
			get { return m_heroExp; }
			set { m_heroExp = value; __size = 0; }
		}
		public List<Var> actionCards {
			get { return m_actionCards; }
			set { m_actionCards = value; __size = 0; }
		}
		public int refreshCount {
			get { return m_refreshCount; }
			set { m_refreshCount = value; m_has_refreshCount = true; __size = 0; }
		}

		public S2C_HeroFavorInfo() {}
		public S2C_HeroFavorInfo(byte[] data) { Deserialize(data); }
		public int __Size {
			get {
				if (__size == 0) {
					__size += ListSize(1, m_heroLv) + ListSize(2, m_heroExp) + ListSize(3, m_actionCards);
					if (m_has_refreshCount) {
						__size += Serializer.GetSize_Varints((4 << 3));
						__size += Serializer.GetSize_Varints(refreshCount);
					}
				}
				return __size;
			}
		}

		static int ListSize(int tag, List<Var> list) {
			int size = 0;
			foreach (var v in list) {
				// Each Var is written as key, length prefix, then its bytes, so its __Size is read
				// twice. The result sums those three parts for every entry.
				size += Serializer.GetSize_Varints((tag << 3) | (int)PBTYPE.TYPE_LENGSTR);
				size += Serializer.GetSize_Varints(v.__Size);
				size += v.__Size;
			}
			return size;
		}

		public byte[] Serialize() {
			MemoryStream m = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(m);
			Serialize(bw);
			return m.ToArray();
		}
		public void Serialize(BinaryWriter bw) {
			WriteList(bw, 1, m_heroLv);
			WriteList(bw, 2, m_heroExp);
			WriteList(bw, 3, m_actionCards);
			if (m_has_refreshCount) {
				Serializer.WriteVarints(bw, (4 << 3));
				Serializer.WriteVarints(bw, refreshCount);
			}
		}

		static void WriteList(BinaryWriter bw, int tag, List<Var> list) {
			foreach (var v in list) {
				Serializer.WriteVarints(bw, (tag << 3) | (int)PBTYPE.TYPE_LENGSTR);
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
				case 2:
				case 3:
					// Fields 1 to 3 share one decoding path. It reads the nested length, decodes
					// exactly that many bytes into a new Var, then charges them against the
					// remaining length.
					int len; length -= Serializer.ReadVarints(br, out len);
					var v = new Var();
					v.Deserialize(br, len); length -= len;
					(__tag == 1 ? m_heroLv : __tag == 2 ? m_heroExp : m_actionCards).Add(v);
					break;
				case 4:
					// The count is read straight into the backing field, bypassing the setter. The
					// presence flag is then set by hand so the value is written back out.
					length -= Serializer.ReadVarints(br, out m_refreshCount);
					m_has_refreshCount = true;
					break;
				default:
					length -= Serializer.SkipField(br, __key);
					break;
				}
			}
		}
	}
}
