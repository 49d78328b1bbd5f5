/*
 * Encodes a server message whose only content is repeated field 1 of nested Var entries. Each
 * entry is written as a tag, a length prefix equal to that Var's __Size, and its body. The list is
 * changed through the vars_ methods, which zero the cached size. Deserialize appends one Var for
 * each field-1 block until the byte budget is used up.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;


//  消息来自类 no_id 


namespace tcgNetwork
{
    public class S2C_Vars : IProto
    {
        /// <summary>
        /// Cached encoded length. An empty list sums to 0, so __Size recounts on every call.
        /// </summary>
        private int __size;
        private List<Var> m_vars = new List<Var>();

        public S2C_Vars()
        {
        }

        public S2C_Vars(byte[] data)
        {
            this.Deserialize(data);
        }

        public List<Var> vars
        {
            // Returns a copy, so edits to it do not reach the message; use vars_Add, vars_Set or
            // vars_Remove instead.
            get { return m_vars.ToList(); }
            // Stores the given list as the backing list.
            set { m_vars = value; __size = 0; }
        }

        public int vars_Count { get { return m_vars.Count; } }
        public Var vars_Get(int idx)
        {
            return m_vars[idx];
        }

        public void vars_Set(int idx, Var _val)
        {
            m_vars[idx] = _val; __size = 0;
        }

        public void vars_Remove(int idx)
        {
            m_vars.RemoveAt(idx); __size = 0;
        }

        public void vars_Add(Var _val)
        {
            m_vars.Add(_val); __size = 0;
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    // For example, two Vars with __Size 4 and 7 give two tags, the varint sizes of
                    // 4 and 7, and 11 body bytes.
                    foreach (var v in m_vars)
                    {
                        __size += Serializer.GetSize_Varints((1 << 3) | (int)PBTYPE.TYPE_LENGSTR);
                        __size += Serializer.GetSize_Varints(v.__Size);
                        __size += v.__Size;
                    }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            this.Serialize(bw);
            return ms.ToArray();
        }

        public void Serialize(BinaryWriter bw)
        {
            foreach (var v in m_vars)
            {
                Serializer.WriteVarints(bw, (1 << 3) | (int)PBTYPE.TYPE_LENGSTR);
                // The prefix must equal the bytes v.Serialize writes, because the reader hands
                // exactly that many bytes to the Var.
                Serializer.WriteVarints(bw, v.__Size);
                v.Serialize(bw);
            }
        }

        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, data.Length);
        }

        /// <summary>
        /// Appends rather than replaces, so decoding into a non-empty instance keeps the earlier
        /// Vars.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int __tag__;
                length -= Serializer.ReadVarints(br, out __tag__);
                byte field = (byte)(__tag__ >> 3);
                switch (field)
                {
                    case 1:
                        {
                            int subLength;
                            var v = new Var();
                            // Reads the Var's length and lets the child parse exactly that many
                            // bytes. It then deducts them here, because the child does not touch
                            // this counter.
                            length -= Serializer.ReadVarints(br, out subLength);
                            v.Deserialize(br, subLength);
                            length -= subLength;
                            m_vars.Add(v);
                        }
                        break;
                }
            }
        }
    }
}
