/*
 * Carries a server friends update made of four fields. Field 1 is an int bInit, field 2 holds
 * repeated nested Friend entries, field 3 holds repeated nested Apply entries and field 4 holds
 * repeated int uids. List edits go through the _Add, _Set and _Remove methods, which zero the
 * cached size so that __Size recounts. Serialize and __Size walk fields 1 to 4 in the same order
 * and length-prefix each nested entry with its own __Size. Deserialize consumes a byte budget and
 * hands each nested block's exact length to a new Friend or Apply.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;


//  消息来自类 no_id 


namespace tcgNetwork
{
    public class S2C_FriendInfo : IProto
    {
        /// <summary>
        /// Cached encoded length, where 0 forces a recount on the next __Size read.
        /// </summary>
        private int __size;
        private bool m_has_bInit;
        private int m_bInit;
        /// <summary>
        /// Field 2 entries. Each is a nested message with its own length prefix.
        /// </summary>
        private List<Friend> m_friends = new List<Friend>();
        private List<Apply> m_applyList = new List<Apply>();
        /// <summary>
        /// Field 4 ints, with one tag per value.
        /// </summary>
        private List<int> m_removeList = new List<int>();

        public S2C_FriendInfo()
        {
        }

        public S2C_FriendInfo(byte[] data)
        {
            // Decodes into the freshly initialized empty lists.
            this.Deserialize(data);
        }

        ///<summary>
        /// desc:是否是初始buff
        ///</summary>
        public int bInit
        {
            get { return m_bInit; }
            set { m_bInit = value; m_has_bInit = true; __size = 0; }
        }

        ///<summary>
        /// desc:好友信息
        ///</summary>
        public List<Friend> friends
        {
            // Returns a copy of the list, so changes to it do not reach the message.
            get { return m_friends.ToList(); }
            // The given list becomes the backing list as is.
            set { m_friends = value; __size = 0; }
        }

        public int friends_Count { get { return m_friends.Count; } }
        public Friend friends_Get(int idx)
        {
            return m_friends[idx];
        }

        /// <summary>
        /// Replaces an existing entry, so idx must lie between 0 and friends_Count - 1.
        /// </summary>
        public void friends_Set(int idx, Friend _val)
        {
            m_friends[idx] = _val; __size = 0;
        }

        public void friends_Remove(int idx)
        {
            // Removal shifts later entries down by one, so an index above idx names a different
            // friend afterwards.
            m_friends.RemoveAt(idx); __size = 0;
        }

        public void friends_Add(Friend _val)
        {
            m_friends.Add(_val); __size = 0;
        }

        ///<summary>
        /// desc:申请列表
        ///</summary>
        public List<Apply> applyList
        {
            // Returns a copy. Use the applyList_ methods to change the message.
            get { return m_applyList.ToList(); }
            set { m_applyList = value; __size = 0; }
        }

        public int applyList_Count { get { return m_applyList.Count; } }
        public Apply applyList_Get(int idx)
        {
            return m_applyList[idx];
        }

        public void applyList_Set(int idx, Apply _val)
        {
            m_applyList[idx] = _val; __size = 0;
        }

        public void applyList_Remove(int idx)
        {
            m_applyList.RemoveAt(idx); __size = 0;
        }

        public void applyList_Add(Apply _val)
        {
            m_applyList.Add(_val); __size = 0;
        }

        ///<summary>
        /// desc:需要删除的UID,可能需要删除的朋友申请列表
        ///</summary>
        public List<int> removeList
        {
            // Returns a copy. Use the removeList_ methods to change the message.
            get { return m_removeList.ToList(); }
            set { m_removeList = value; __size = 0; }
        }

        public int removeList_Count { get { return m_removeList.Count; } }
        public int removeList_Get(int idx)
        {
            return m_removeList[idx];
        }

        public void removeList_Set(int idx, int _val)
        {
            m_removeList[idx] = _val; __size = 0;
        }

        public void removeList_Remove(int idx)
        {
            m_removeList.RemoveAt(idx); __size = 0;
        }

        public void removeList_Add(int _val)
        {
            m_removeList.Add(_val); __size = 0;
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_bInit)
                    {
                        __size += Serializer.GetSize_Varints((1 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(bInit);
                    }
                    // Each friend contributes its tag bytes, the bytes of its length prefix and
                    // its body. For example, a friend with a __Size of 20 adds the tag bytes, the
                    // varint size of 20, and 20.
                    foreach (var v in m_friends)
                    {
                        __size += Serializer.GetSize_Varints((2 << 3) | (int)PBTYPE.TYPE_LENGSTR);
                        __size += Serializer.GetSize_Varints(v.__Size);
                        __size += v.__Size;
                    }
                    foreach (var v in m_applyList)
                    {
                        __size += Serializer.GetSize_Varints((3 << 3) | (int)PBTYPE.TYPE_LENGSTR);
                        __size += Serializer.GetSize_Varints(v.__Size);
                        __size += v.__Size;
                    }
                    // Each uid carries its own tag, so three uids cost three tags plus three
                    // values.
                    foreach (var v in m_removeList)
                    {
                        __size += Serializer.GetSize_Varints((4 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(v);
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
        /// The order and framing must mirror __Size: field 1 first, then every friend, every apply
        /// and every uid.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_bInit)
            {
                Serializer.WriteVarints(bw, (1 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, bInit);
            }
            foreach (var v in m_friends)
            {
                Serializer.WriteVarints(bw, (2 << 3) | (int)PBTYPE.TYPE_LENGSTR);
                // The prefix written here is the child's __Size, which Deserialize later uses as
                // that child's exact byte budget.
                Serializer.WriteVarints(bw, v.__Size);
                v.Serialize(bw);
            }
            foreach (var v in m_applyList)
            {
                Serializer.WriteVarints(bw, (3 << 3) | (int)PBTYPE.TYPE_LENGSTR);
                Serializer.WriteVarints(bw, v.__Size);
                v.Serialize(bw);
            }
            foreach (var v in m_removeList)
            {
                Serializer.WriteVarints(bw, (4 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, v);
            }
        }

        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, data.Length);
        }

        /// <summary>
        /// Consumes tagged fields until length bytes are spent. Lists are appended to and never
        /// cleared, so a second decode into the same instance adds to the earlier entries.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int __tag__;
                length -= Serializer.ReadVarints(br, out __tag__);
                // Only the field number selects a case. The wire-type bits are dropped.
                byte field = (byte)(__tag__ >> 3);
                switch (field)
                {
                    case 1:
                        length -= Serializer.ReadVarints(br, out m_bInit);
                        m_has_bInit = true;
                        break;
                    case 2:
                        {
                            int subLength;
                            var v = new Friend();
                            // Reads the friend's length and lets the child parse exactly that many
                            // bytes. It then deducts them here, because the child does not change
                            // this counter.
                            length -= Serializer.ReadVarints(br, out subLength);
                            v.Deserialize(br, subLength);
                            length -= subLength;
                            m_friends.Add(v);
                        }
                        break;
                    case 3:
                        {
                            int subLength;
                            var v = new Apply();
                            // Same framing as for Friend, but the block becomes an Apply added to
                            // applyList.
                            length -= Serializer.ReadVarints(br, out subLength);
                            v.Deserialize(br, subLength);
                            length -= subLength;
                            m_applyList.Add(v);
                        }
                        break;
                    case 4:
                        {
                            int v;
                            // Each uid arrives as its own tagged varint and is appended in the
                            // order read.
                            length -= Serializer.ReadVarints(br, out v);
                            m_removeList.Add(v);
                        }
                        break;
                }
            }
        }
    }
}
