/*
 * Holds a server message made of four fields: an int bInit as field 1, repeated nested
 * ChallengeQuestInfo entries as field 2, repeated ints as field 3 and an int count as field 4. It
 * converts the message to and from a tagged binary form using the shared Serializer helpers.
 * Setters and list mutators record presence and zero the cached byte size, so __Size recounts on
 * its next read. Serialize writes fields 1 to 4 in order and prefixes each nested quest with its
 * own __Size. Deserialize spends a byte budget down to zero and appends nested and repeated items
 * as it meets them.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;


//  消息来自类 no_id 


namespace tcgNetwork
{
    public class S2C_ChallengeQuestInfo : IProto
    {
        /// <summary>
        /// Cached encoded length in bytes, where 0 means stale. Every setter and list mutator
        /// writes 0 here, which forces __Size to rebuild the total.
        /// </summary>
        private int __size;
        /// <summary>
        /// Presence flag for bInit. Only a field marked present is counted by __Size and written by
        /// Serialize, so assigning 0 still sends the field, while never assigning it sends nothing.
        /// </summary>
        private bool m_has_bInit;
        private int m_bInit;
        /// <summary>
        /// Repeated field 2. Each entry is encoded as its own length-prefixed block.
        /// </summary>
        private List<ChallengeQuestInfo> m_challengeQuests = new List<ChallengeQuestInfo>();
        /// <summary>
        /// Repeated field 3 of plain ints. Each value is written with its own tag rather than
        /// packed together.
        /// </summary>
        private List<int> m_removeQuestList = new List<int>();
        private bool m_has_count;
        private int m_count;

        public S2C_ChallengeQuestInfo()
        {
        }

        public S2C_ChallengeQuestInfo(byte[] data)
        {
            // Parses into the empty lists created by the field initializers, so decoded items
            // start a fresh list.
            this.Deserialize(data);
        }

        ///<summary>
        /// desc:是否是请求信息
        ///</summary>
        public int bInit
        {
            get { return m_bInit; }
            set { m_bInit = value; m_has_bInit = true; __size = 0; }
        }

        ///<summary>
        /// desc:任务
        ///</summary>
        public List<ChallengeQuestInfo> challengeQuests
        {
            // Returns a copy, so adding to the returned list changes neither the message nor its
            // cached size. Use the challengeQuests_ methods to edit the list in place.
            get { return m_challengeQuests.ToList(); }
            // Stores the given list itself as the backing list, not a copy.
            set { m_challengeQuests = value; __size = 0; }
        }

        public int challengeQuests_Count { get { return m_challengeQuests.Count; } }
        public ChallengeQuestInfo challengeQuests_Get(int idx)
        {
            return m_challengeQuests[idx];
        }

        public void challengeQuests_Set(int idx, ChallengeQuestInfo _val)
        {
            m_challengeQuests[idx] = _val; __size = 0;
        }

        public void challengeQuests_Remove(int idx)
        {
            // Removal shifts later entries down by one, so an index above idx names a different
            // quest afterwards.
            m_challengeQuests.RemoveAt(idx); __size = 0;
        }

        public void challengeQuests_Add(ChallengeQuestInfo _val)
        {
            m_challengeQuests.Add(_val); __size = 0;
        }
        ///<summary>
        /// desc:删除任务
        ///</summary>
        public List<int> removeQuestList
        {
            // Returns a copy. Edits to it do not reach the message, so use the removeQuestList_
            // methods instead.
            get { return m_removeQuestList.ToList(); }
            set { m_removeQuestList = value; __size = 0; }
        }

        public int removeQuestList_Count { get { return m_removeQuestList.Count; } }
        public int removeQuestList_Get(int idx)
        {
            return m_removeQuestList[idx];
        }

        public void removeQuestList_Set(int idx, int _val)
        {
            m_removeQuestList[idx] = _val; __size = 0;
        }

        public void removeQuestList_Remove(int idx)
        {
            m_removeQuestList.RemoveAt(idx); __size = 0;
        }

        public void removeQuestList_Add(int _val)
        {
            m_removeQuestList.Add(_val); __size = 0;
        }
        ///<summary>
        /// desc:当前可领取礼包数量
        ///</summary>
        public int count
        {
            get { return m_count; }
            set { m_count = value; m_has_count = true; __size = 0; }
        }

        public int __Size
        {
            get
            {
                // Rebuilds the total only while the cache is 0. A message with nothing present
                // sums to 0 and so is recounted on each call.
                if (__size == 0)
                {
                    if (m_has_bInit)
                    {
                        // Counts the tag bytes for field 1 and then the value bytes, matching
                        // exactly what Serialize writes for this field.
                        __size += Serializer.GetSize_Varints((1 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(bInit);
                    }
                    foreach (var v in m_challengeQuests)
                    {
                        // Each quest adds its tag, the bytes of its length prefix and its body.
                        // For example, a quest whose __Size is 10 adds the tag bytes, the varint
                        // size of 10, and 10 more.
                        __size += Serializer.GetSize_Varints((2 << 3) | (int)PBTYPE.TYPE_LENGSTR);
                        __size += Serializer.GetSize_Varints(v.__Size);
                        __size += v.__Size;
                    }
                    foreach (var v in m_removeQuestList)
                    {
                        // Every int gets its own tag, so three ids cost three tags plus three
                        // values.
                        __size += Serializer.GetSize_Varints((3 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(v);
                    }
                    if (m_has_count)
                    {
                        __size += Serializer.GetSize_Varints((4 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(count);
                    }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {
            // Writes into an in-memory stream and returns exactly the bytes produced.
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            this.Serialize(bw);
            return ms.ToArray();
        }

        /// <summary>
        /// The field order here must match __Size. Each nested quest's length prefix comes from
        /// v.__Size, so that size must reflect the quest's current contents when this runs.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_bInit)
            {
                // The tag packs the field number into the upper bits and the wire type into the
                // low three. Field 1 shifted left by 3 gives 8, which is OR'd with the varint type
                // code.
                Serializer.WriteVarints(bw, (1 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, bInit);
            }
            foreach (var v in m_challengeQuests)
            {
                Serializer.WriteVarints(bw, (2 << 3) | (int)PBTYPE.TYPE_LENGSTR);
                Serializer.WriteVarints(bw, v.__Size);
                v.Serialize(bw);
            }
            foreach (var v in m_removeQuestList)
            {
                Serializer.WriteVarints(bw, (3 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, v);
            }
            if (m_has_count)
            {
                Serializer.WriteVarints(bw, (4 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, count);
            }
        }

        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            // Uses the whole array length as the byte budget.
            this.Deserialize(br, data.Length);
        }

        /// <summary>
        /// Consumes fields until length bytes have been accounted for, subtracting whatever each
        /// read helper returns. Lists are appended to and never cleared here, so decoding twice
        /// into one instance accumulates entries.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int __tag__;
                length -= Serializer.ReadVarints(br, out __tag__);
                // Only the field number picks a case. The low three wire-type bits are shifted
                // away.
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
                            var v = new ChallengeQuestInfo();
                            // Reads the quest's byte length and hands exactly that many bytes to
                            // the child. It then deducts them here, because the child's reads do
                            // not change this counter.
                            length -= Serializer.ReadVarints(br, out subLength);
                            v.Deserialize(br, subLength);
                            length -= subLength;
                            m_challengeQuests.Add(v);
                        }
                        break;
                    case 3:
                        {
                            int v;
                            length -= Serializer.ReadVarints(br, out v);
                            m_removeQuestList.Add(v);
                        }
                        break;
                    case 4:
                        // A repeated field 4 overwrites the earlier count and keeps the last value
                        // read.
                        length -= Serializer.ReadVarints(br, out m_count);
                        m_has_count = true;
                        break;
                }
            }
        }
    }
}
