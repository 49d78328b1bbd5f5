/*
 * Carries a server goods sync made of three fields: an int flag as field 1, an int var as field 2
 * and repeated nested Goods entries as field 3. Scalar setters mark presence and zero the cached
 * size, and the goods list is edited through the goods_ methods. __Size, Serialize and Deserialize
 * all process fields 1, 2 and 3 in that order. Each Goods is written after a length prefix equal
 * to its own __Size.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;


//  消息来自类 no_id 


namespace tcgNetwork
{
    public class S2C_SyncGoods : IProto
    {
        /// <summary>
        /// Cached encoded length, where 0 means stale. Setters and goods_ mutators reset it.
        /// </summary>
        private int __size;
        private bool m_has_flag;
        private int m_flag;
        private bool m_has_var;
        /// <summary>
        /// Field 2 value. It is named var, which works as a property name because var is only a
        /// contextual keyword; the foreach loops below still declare implicitly typed locals.
        /// </summary>
        private int m_var;
        private List<Goods> m_goods = new List<Goods>();

        public S2C_SyncGoods()
        {
        }

        public S2C_SyncGoods(byte[] data)
        {
            // Decodes into an instance whose goods list starts empty.
            this.Deserialize(data);
        }

        ///<summary>
        /// desc:是否是定时奖励：1：是
        ///</summary>
        public int flag
        {
            get { return m_flag; }
            set { m_flag = value; m_has_flag = true; __size = 0; }
        }

        ///<summary>
        /// desc:如果是定时奖励：
        ///</summary>
        public int var
        {
            get { return m_var; }
            set { m_var = value; m_has_var = true; __size = 0; }
        }

        public List<Goods> goods
        {
            // Returns a copy, so edits to it do not change the message or its cached size.
            get { return m_goods.ToList(); }
            // Stores the given list itself as the backing list.
            set { m_goods = value; __size = 0; }
        }

        public int goods_Count { get { return m_goods.Count; } }
        public Goods goods_Get(int idx)
        {
            return m_goods[idx];
        }

        public void goods_Set(int idx, Goods _val)
        {
            m_goods[idx] = _val; __size = 0;
        }

        public void goods_Remove(int idx)
        {
            // Removal shifts later entries down by one, so an index above idx names a different
            // item afterwards.
            m_goods.RemoveAt(idx); __size = 0;
        }

        public void goods_Add(Goods _val)
        {
            m_goods.Add(_val); __size = 0;
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_flag)
                    {
                        __size += Serializer.GetSize_Varints((1 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(flag);
                    }
                    if (m_has_var)
                    {
                        __size += Serializer.GetSize_Varints((2 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(var);
                    }
                    // Each Goods adds its tag bytes, the bytes of its length prefix and its body.
                    // For example, a Goods with a __Size of 6 adds the tag, the varint for 6, and
                    // 6 bytes.
                    foreach (var v in m_goods)
                    {
                        __size += Serializer.GetSize_Varints((3 << 3) | (int)PBTYPE.TYPE_LENGSTR);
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

        /// <summary>
        /// Writes flag and var only if present, then every Goods in list order.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_flag)
            {
                Serializer.WriteVarints(bw, (1 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, flag);
            }
            if (m_has_var)
            {
                Serializer.WriteVarints(bw, (2 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, var);
            }
            foreach (var v in m_goods)
            {
                Serializer.WriteVarints(bw, (3 << 3) | (int)PBTYPE.TYPE_LENGSTR);
                // The length prefix is taken from v.__Size, and Deserialize uses it as that Goods'
                // exact byte budget.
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
        /// Consumes tagged fields until length is spent. Goods are appended, so decoding into a
        /// non-empty instance keeps the earlier entries.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int __tag__;
                length -= Serializer.ReadVarints(br, out __tag__);
                // Only the field number picks a case. The wire-type bits are dropped.
                byte field = (byte)(__tag__ >> 3);
                switch (field)
                {
                    case 1:
                        length -= Serializer.ReadVarints(br, out m_flag);
                        m_has_flag = true;
                        break;
                    case 2:
                        length -= Serializer.ReadVarints(br, out m_var);
                        m_has_var = true;
                        break;
                    case 3:
                        {
                            int subLength;
                            var v = new Goods();
                            // Reads the Goods length and lets the child parse that many bytes. It
                            // then deducts them here, because the child's reads do not change this
                            // counter.
                            length -= Serializer.ReadVarints(br, out subLength);
                            v.Deserialize(br, subLength);
                            length -= subLength;
                            m_goods.Add(v);
                        }
                        break;
                }
            }
        }
    }
}
