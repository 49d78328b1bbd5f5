/*
 * Defines message classes, each implementing IProto, that turn their fields into bytes and back
 * through the shared Serializer helpers. Most fields pair a value with a has-flag that its setter
 * or the decoder sets, and only flagged fields are written; a few fields have no flag and are
 * written on every call. Serialize writes each field as a tag followed by its value, in ascending
 * field-number order. Deserialize reads tags until the given byte count is used up and routes each
 * value by field number. __Size adds up the same tags and values and caches the total until a
 * setter clears it.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace tcgNetwork
{
    /// <summary>
    /// Message with five optional integer fields numbered 1 to 5, all varint-encoded and each
    /// guarded by its own has-flag.
    /// </summary>
    public class Activity : IProto
    {
        /// <summary>
        /// Cached encoded length where 0 means not yet computed; every setter writes 0 here so the
        /// next __Size read starts over. A message with no flags set really does encode to 0 bytes,
        /// so it is recounted on each read and still yields 0.
        /// </summary>
        private int __size;
        /// <summary>
        /// Assigning through the setter marks the field present even when the value is 0, so it
        /// will then be written. Nothing in the class turns the flag back to false.
        /// </summary>
        public int activityId { get { return m_activityId; } set { m_activityId = value; m_has_activityId = true; __size = 0; } }
        private bool m_has_activityId;
        private int m_activityId;
        public int num { get { return m_num; } set { m_num = value; m_has_num = true; __size = 0; } }
        private bool m_has_num;
        private int m_num;
        public int maxNum { get { return m_maxNum; } set { m_maxNum = value; m_has_maxNum = true; __size = 0; } }
        private bool m_has_maxNum;
        private int m_maxNum;
        public int startTime { get { return m_startTime; } set { m_startTime = value; m_has_startTime = true; __size = 0; } }
        private bool m_has_startTime;
        private int m_startTime;
        public int endTime { get { return m_endTime; } set { m_endTime = value; m_has_endTime = true; __size = 0; } }
        private bool m_has_endTime;
        private int m_endTime;

        /// <summary>
        /// A fresh instance has every has-flag false, so Serialize writes zero bytes and __Size is
        /// 0 until a setter runs.
        /// </summary>
        public Activity() { }
        /// <summary>
        /// Decodes the whole array as one message, with data.Length as the byte budget.
        /// </summary>
        public Activity(byte[] data) { this.Deserialize(data); }

        /// <summary>
        /// Must equal the number of bytes Serialize(BinaryWriter) emits, so any field added to
        /// Serialize needs the matching tag and value terms here.
        /// </summary>
        public int __Size
        {
            get
            {
                // Recompute only when a setter has cleared the cache; otherwise the earlier total
                // is returned unchanged.
                if(__size == 0)
                {
                    if (m_has_activityId)
                    {
                        // Tags put the field number above the low three bits: 1 << 3 is 8 for
                        // field 1, and the low bits stay 0 for a plain integer value.
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(activityId);
                    }
                    if (m_has_num)
                    {
                        __size += Serializer.GetSize_Varints(2 << 3);
                        __size += Serializer.GetSize_Varints(num);
                    }
                    if (m_has_maxNum)
                    {
                        __size += Serializer.GetSize_Varints(3 << 3);
                        __size += Serializer.GetSize_Varints(maxNum);
                    }
                    if (m_has_startTime)
                    {
                        __size += Serializer.GetSize_Varints(4 << 3);
                        // Field 4 gives tag 4 << 3 = 32; its value is sized from the property,
                        // which reads the same backing field.
                        __size += Serializer.GetSize_Varints(startTime);
                    }
                    if (m_has_endTime)
                    {
                        __size += Serializer.GetSize_Varints(5 << 3);
                        __size += Serializer.GetSize_Varints(endTime);
                    }
                }
                return __size;
            }
        }

        /// <summary>
        /// Buffers the output in a memory stream and returns its contents, so the array length
        /// should match __Size.
        /// </summary>
        public byte[] Serialize()
        {            MemoryStream ms = new MemoryStream();BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        /// <summary>
        /// Writes only the fields whose flag is set, in field order 1 to 5, each as a tag varint
        /// and then a value varint; __Size and Deserialize must stay in step with this list.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {            if (m_has_activityId)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                Serializer.WriteVarints(bw, activityId);
            }            if (m_has_num)
            {
                Serializer.WriteVarints(bw, 2 << 3);
                Serializer.WriteVarints(bw, num);
            }            if (m_has_maxNum)
            {
                Serializer.WriteVarints(bw, 3 << 3);
                Serializer.WriteVarints(bw, maxNum);
            }            if (m_has_startTime)
            {
                Serializer.WriteVarints(bw, 4 << 3);
                Serializer.WriteVarints(bw, startTime);
            }            if (m_has_endTime)
            {
                Serializer.WriteVarints(bw, 5 << 3);
                Serializer.WriteVarints(bw, endTime);
            }        }
        /// <summary>
        /// Wraps the array in a reader and decodes it to the end, treating its full length as the
        /// message.
        /// </summary>
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, data.Length);
        }
        /// <summary>
        /// Counts down the bytes still owed to this message. Each Serializer read returns the
        /// number of bytes it consumed, which is subtracted from length, so the loop stops once the
        /// budget reaches zero or below. The reader can therefore sit inside a larger stream as
        /// long as the caller passes this message's exact length.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                // Every field begins with a tag, so the tag is read and its bytes deducted before
                // the value.
                length -= Serializer.ReadVarints(br, out tag);
                // Shifting right by three drops the low type bits and leaves the field number,
                // e.g. tag 32 becomes 4; the byte cast keeps only the low eight bits of the
                // result.
                byte fieldid = (byte)(tag >> 3);
                switch (fieldid)
                {
                    case 1:
                    {
                        // Values go straight into the backing field rather than through the
                        // setter, so the has-flag is set explicitly on the next line. If field 1
                        // appears more than once, the last value read is the one kept.
                        length -= Serializer.ReadVarints(br, out m_activityId);
                        m_has_activityId = true;
                    }
                    break;
                    case 2:
                    {
                        length -= Serializer.ReadVarints(br, out m_num);
                        m_has_num = true;
                    }
                    break;
                    case 3:
                    {
                        length -= Serializer.ReadVarints(br, out m_maxNum);
                        m_has_maxNum = true;
                    }
                    break;
                    case 4:
                    {
                        length -= Serializer.ReadVarints(br, out m_startTime);
                        m_has_startTime = true;
                    }
                    break;
                    case 5:
                    {
                        // Field 5 is the last field this class reads; its flag is set the same way
                        // as the others.
                        length -= Serializer.ReadVarints(br, out m_endTime);
                        m_has_endTime = true;
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Message with two optional integers (fields 1 and 2) and a repeated integer list (field 3)
    /// that has no has-flag; an empty list simply writes nothing.
    /// </summary>
    public class StageTicketInfo : IProto
    {
        private int __size;
        public int ticketId { get { return m_ticketId; } set { m_ticketId = value; m_has_ticketId = true; __size = 0; } }
        private bool m_has_ticketId;
        private int m_ticketId;
        public int stageIndex { get { return m_stageIndex; } set { m_stageIndex = value; m_has_stageIndex = true; __size = 0; } }
        private bool m_has_stageIndex;
        private int m_stageIndex;
        /// <summary>
        /// The getter returns a copy made by ToList, so editing the returned list does not change
        /// the message. The setter, by contrast, stores the caller's list object itself, so the
        /// message and the caller share it afterwards.
        /// </summary>
        public List<int> stageList { get { return m_stageList.ToList(); } set { m_stageList = value; __size = 0; } }
        public int stageList_Count { get { return m_stageList.Count; } }
        /// <summary>
        /// Indexes straight into the backing list, so an index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int stageList_Get(int idx) { return m_stageList[idx]; }
        /// <summary>
        /// Each in-place change to the list clears the size cache so __Size is recounted.
        /// </summary>
        public void stageList_Set(int idx, int _val) { m_stageList[idx] = _val; __size = 0; }
        public void stageList_Remove(int idx) { m_stageList.RemoveAt(idx); __size = 0; }
        /// <summary>
        /// Appends at the end, which is also the position it will take when written.
        /// </summary>
        public void stageList_Add(int _val) { m_stageList.Add(_val); __size = 0; }
        /// <summary>
        /// Starts as an empty list so Count, foreach and Add work on a new instance without a null
        /// check.
        /// </summary>
        private List<int> m_stageList = new List<int>();

        public StageTicketInfo() { }
        public StageTicketInfo(byte[] data) { this.Deserialize(data); }

        public int __Size
        {
            get
            {
                if(__size == 0)
                {
                    if (m_has_ticketId)
                    {
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(ticketId);
                    }
                    if (m_has_stageIndex)
                    {
                        __size += Serializer.GetSize_Varints(2 << 3);
                        __size += Serializer.GetSize_Varints(stageIndex);
                    }
                    // Every element is counted with its own tag; for the list {5, 7} this adds two
                    // tag sizes (24 each) plus the sizes of 5 and 7.
                    foreach(var v in m_stageList)
                    {
                        __size += Serializer.GetSize_Varints(3 << 3);
                        __size += Serializer.GetSize_Varints(v);
                    }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {            MemoryStream ms = new MemoryStream();BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        public void Serialize(BinaryWriter bw)
        {            if (m_has_ticketId)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                Serializer.WriteVarints(bw, ticketId);
            }            if (m_has_stageIndex)
            {
                Serializer.WriteVarints(bw, 2 << 3);
                Serializer.WriteVarints(bw, stageIndex);
            }            foreach(var v in m_stageList)
            {
                // Each element is written separately as tag 3 << 3 = 24 and then its value, not as
                // one length-prefixed block, so the decoder sees one field-3 entry per element.
                Serializer.WriteVarints(bw, 3 << 3);
                Serializer.WriteVarints(bw, v);
            }        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, data.Length);
        }
        /// <summary>
        /// Same tag loop as the other classes; scalar fields overwrite, while field 3 accumulates.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                // For field 3, tag 24 >> 3 gives 3 and routes to the list branch.
                byte fieldid = (byte)(tag >> 3);
                switch (fieldid)
                {
                    case 1:
                    {
                        length -= Serializer.ReadVarints(br, out m_ticketId);
                        m_has_ticketId = true;
                    }
                    break;
                    case 2:
                    {
                        length -= Serializer.ReadVarints(br, out m_stageIndex);
                        m_has_stageIndex = true;
                    }
                    break;
                    case 3:
                    {
                        // The value is read into a local first because the list element cannot be
                        // an out target.
                        int v;
                        length -= Serializer.ReadVarints(br, out v);
                        // Each occurrence is appended, so decoding into an instance that already
                        // holds elements adds to them rather than replacing them.
                        m_stageList.Add(v);
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Message with four optional varint fields. Here startTime and endTime are fields 3 and 4,
    /// while in Activity they are 4 and 5, so field numbers are set per class and cannot be copied
    /// between them.
    /// </summary>
    public class BuyCountInfo : IProto
    {
        /// <summary>
        /// Same caching rule as the other classes: 0 forces a recount on the next __Size read.
        /// </summary>
        private int __size;
        public int shopIndex { get { return m_shopIndex; } set { m_shopIndex = value; m_has_shopIndex = true; __size = 0; } }
        private bool m_has_shopIndex;
        private int m_shopIndex;
        public int buyCount { get { return m_buyCount; } set { m_buyCount = value; m_has_buyCount = true; __size = 0; } }
        private bool m_has_buyCount;
        private int m_buyCount;
        public int startTime { get { return m_startTime; } set { m_startTime = value; m_has_startTime = true; __size = 0; } }
        private bool m_has_startTime;
        private int m_startTime;
        public int endTime { get { return m_endTime; } set { m_endTime = value; m_has_endTime = true; __size = 0; } }
        private bool m_has_endTime;
        private int m_endTime;

        public BuyCountInfo() { }
        public BuyCountInfo(byte[] data) { this.Deserialize(data); }

        public int __Size
        {
            get
            {
                if(__size == 0)
                {
                    if (m_has_shopIndex)
                    {
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(shopIndex);
                    }
                    if (m_has_buyCount)
                    {
                        __size += Serializer.GetSize_Varints(2 << 3);
                        __size += Serializer.GetSize_Varints(buyCount);
                    }
                    if (m_has_startTime)
                    {
                        // Field 3 gives tag 3 << 3 = 24 and field 4 gives 32.
                        __size += Serializer.GetSize_Varints(3 << 3);
                        __size += Serializer.GetSize_Varints(startTime);
                    }
                    if (m_has_endTime)
                    {
                        __size += Serializer.GetSize_Varints(4 << 3);
                        __size += Serializer.GetSize_Varints(endTime);
                    }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {            MemoryStream ms = new MemoryStream();BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        /// <summary>
        /// Emits shopIndex, buyCount, startTime and endTime in that order, skipping any whose flag
        /// is unset.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {            if (m_has_shopIndex)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                Serializer.WriteVarints(bw, shopIndex);
            }            if (m_has_buyCount)
            {
                Serializer.WriteVarints(bw, 2 << 3);
                Serializer.WriteVarints(bw, buyCount);
            }            if (m_has_startTime)
            {
                Serializer.WriteVarints(bw, 3 << 3);
                Serializer.WriteVarints(bw, startTime);
            }            if (m_has_endTime)
            {
                Serializer.WriteVarints(bw, 4 << 3);
                Serializer.WriteVarints(bw, endTime);
            }        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, data.Length);
        }
        /// <summary>
        /// Decodes fields 1 to 4 into the backing fields and marks each one present as it is read.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                byte fieldid = (byte)(tag >> 3);
                switch (fieldid)
                {
                    case 1:
                    {
                        length -= Serializer.ReadVarints(br, out m_shopIndex);
                        m_has_shopIndex = true;
                    }
                    break;
                    case 2:
                    {
                        length -= Serializer.ReadVarints(br, out m_buyCount);
                        m_has_buyCount = true;
                    }
                    break;
                    case 3:
                    {
                        length -= Serializer.ReadVarints(br, out m_startTime);
                        m_has_startTime = true;
                    }
                    break;
                    case 4:
                    {
                        length -= Serializer.ReadVarints(br, out m_endTime);
                        m_has_endTime = true;
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Two-field message: uid as field 1 and status as field 2, both optional varints.
    /// </summary>
    public class FriendStatus : IProto
    {
        private int __size;
        public int uid { get { return m_uid; } set { m_uid = value; m_has_uid = true; __size = 0; } }
        private bool m_has_uid;
        private int m_uid;
        public int status { get { return m_status; } set { m_status = value; m_has_status = true; __size = 0; } }
        private bool m_has_status;
        private int m_status;

        public FriendStatus() { }
        public FriendStatus(byte[] data) { this.Deserialize(data); }

        public int __Size
        {
            get
            {
                if(__size == 0)
                {
                    // Each present field adds the size of its tag (8 for uid, 16 for status) and
                    // the size of its value.
                    if (m_has_uid)
                    {
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(uid);
                    }
                    if (m_has_status)
                    {
                        __size += Serializer.GetSize_Varints(2 << 3);
                        __size += Serializer.GetSize_Varints(status);
                    }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {            MemoryStream ms = new MemoryStream();BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        /// <summary>
        /// A message with only status set encodes as tag 16 followed by the status varint, with
        /// nothing for uid.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {            if (m_has_uid)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                Serializer.WriteVarints(bw, uid);
            }            if (m_has_status)
            {
                Serializer.WriteVarints(bw, 2 << 3);
                Serializer.WriteVarints(bw, status);
            }        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, data.Length);
        }
        /// <summary>
        /// Reads uid and status until the byte budget runs out; a field that never appears keeps
        /// its flag false.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                byte fieldid = (byte)(tag >> 3);
                switch (fieldid)
                {
                    case 1:
                    {
                        length -= Serializer.ReadVarints(br, out m_uid);
                        m_has_uid = true;
                    }
                    break;
                    case 2:
                    {
                        length -= Serializer.ReadVarints(br, out m_status);
                        m_has_status = true;
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Item-style message with an id at field 1 and a num at field 2, both optional varints.
    /// </summary>
    public class Goods : IProto
    {
        private int __size;
        public int id { get { return m_id; } set { m_id = value; m_has_id = true; __size = 0; } }
        private bool m_has_id;
        private int m_id;
        public int num { get { return m_num; } set { m_num = value; m_has_num = true; __size = 0; } }
        private bool m_has_num;
        private int m_num;

        public Goods() { }
        public Goods(byte[] data) { this.Deserialize(data); }

        public int __Size
        {
            get
            {
                if(__size == 0)
                {
                    // An absent id contributes nothing, so an object with only num set encodes
                    // just tag 16 and the num value.
                    if (m_has_id)
                    {
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(id);
                    }
                    if (m_has_num)
                    {
                        __size += Serializer.GetSize_Varints(2 << 3);
                        __size += Serializer.GetSize_Varints(num);
                    }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {            MemoryStream ms = new MemoryStream();BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        /// <summary>
        /// Field order here matches __Size and Deserialize: id first, then num.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {            if (m_has_id)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                Serializer.WriteVarints(bw, id);
            }            if (m_has_num)
            {
                Serializer.WriteVarints(bw, 2 << 3);
                Serializer.WriteVarints(bw, num);
            }        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, data.Length);
        }
        /// <summary>
        /// Each decoded value sets the matching flag so a later Serialize writes it back out.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                byte fieldid = (byte)(tag >> 3);
                switch (fieldid)
                {
                    case 1:
                    {
                        length -= Serializer.ReadVarints(br, out m_id);
                        m_has_id = true;
                    }
                    break;
                    case 2:
                    {
                        length -= Serializer.ReadVarints(br, out m_num);
                        m_has_num = true;
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Integer pair message with id at field 1 and value at field 2, both optional varints.
    /// </summary>
    public class Var : IProto
    {
        private int __size;
        public int id { get { return m_id; } set { m_id = value; m_has_id = true; __size = 0; } }
        private bool m_has_id;
        private int m_id;
        /// <summary>
        /// Inside this setter, value is C#'s contextual setter parameter and shadows the property,
        /// so m_value = value stores the incoming argument. Outside the setter, as in __Size and
        /// Serialize, value refers to the property.
        /// </summary>
        public int value { get { return m_value; } set { m_value = value; m_has_value = true; __size = 0; } }
        private bool m_has_value;
        private int m_value;

        public Var() { }
        public Var(byte[] data) { this.Deserialize(data); }

        public int __Size
        {
            get
            {
                if(__size == 0)
                {
                    if (m_has_id)
                    {
                        __size += Serializer.GetSize_Varints(1 << 3);
                        __size += Serializer.GetSize_Varints(id);
                    }
                    if (m_has_value)
                    {
                        __size += Serializer.GetSize_Varints(2 << 3);
                        // Here value is the property, so this sizes the stored m_value.
                        __size += Serializer.GetSize_Varints(value);
                    }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {            MemoryStream ms = new MemoryStream();BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        /// <summary>
        /// Writes id and then value, each only when its flag is set.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {            if (m_has_id)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                Serializer.WriteVarints(bw, id);
            }            if (m_has_value)
            {
                Serializer.WriteVarints(bw, 2 << 3);
                Serializer.WriteVarints(bw, value);
            }        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, data.Length);
        }
        /// <summary>
        /// Field 2 decodes into m_value directly, bypassing the property and its setter.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                byte fieldid = (byte)(tag >> 3);
                switch (fieldid)
                {
                    case 1:
                    {
                        length -= Serializer.ReadVarints(br, out m_id);
                        m_has_id = true;
                    }
                    break;
                    case 2:
                    {
                        length -= Serializer.ReadVarints(br, out m_value);
                        m_has_value = true;
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Message mixing varint fields (uid as an unsigned integer, result as a signed one) with
    /// string fields (gateAddr, key, msg) that use the string read and write helpers.
    /// </summary>
    public class UserLoginResult : IProto
    {
        private int __size;
        /// <summary>
        /// Unsigned, so its size and read calls go through unsigned or ulong overloads rather than
        /// the int ones the other classes use.
        /// </summary>
        public uint uid { get { return m_uid; } set { m_uid = value; m_has_uid = true; __size = 0; } }
        private bool m_has_uid;
        private uint m_uid;
        public string gateAddr { get { return m_gateAddr; } set { m_gateAddr = value; m_has_gateAddr = true; __size = 0; } }
        private bool m_has_gateAddr;
        private string m_gateAddr;
        public string key { get { return m_key; } set { m_key = value; m_has_key = true; __size = 0; } }
        private bool m_has_key;
        private string m_key;
        public int result { get { return m_result; } set { m_result = value; m_has_result = true; __size = 0; } }
        private bool m_has_result;
        private int m_result;
        public string msg { get { return m_msg; } set { m_msg = value; m_has_msg = true; __size = 0; } }
        private bool m_has_msg;
        private string m_msg;

        public UserLoginResult() { }
        public UserLoginResult(byte[] data) { this.Deserialize(data); }

        public int __Size
        {
            get
            {
                if(__size == 0)
                {
                    if (m_has_uid)
                    {
                        __size += Serializer.GetSize_Varints(1 << 3);
                        // The cast to ulong selects the unsigned sizing overload, which should
                        // match the overload WriteVarints picks for a uint.
                        __size += Serializer.GetSize_Varints((ulong)uid);
                    }
                    if (m_has_gateAddr)
                    {
                        // String fields carry 2 in the low three bits: 2 << 3 | 2 is 18, and 3 <<
                        // 3 | 2 is 26 for key. GetSize_String must count exactly what WriteString
                        // emits.
                        __size += Serializer.GetSize_Varints(2 << 3 | 2);
                        __size += Serializer.GetSize_String(gateAddr);
                    }
                    if (m_has_key)
                    {
                        __size += Serializer.GetSize_Varints(3 << 3 | 2);
                        __size += Serializer.GetSize_String(key);
                    }
                    if (m_has_result)
                    {
                        __size += Serializer.GetSize_Varints(4 << 3);
                        __size += Serializer.GetSize_Varints(result);
                    }
                    if (m_has_msg)
                    {
                        // The msg tag is 5 << 3 | 2 = 42; the string's own size is added only when
                        // msg is flagged.
                        __size += Serializer.GetSize_Varints(5 << 3 | 2);
                        __size += Serializer.GetSize_String(msg);
                    }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {            MemoryStream ms = new MemoryStream();BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        /// <summary>
        /// The order is uid, gateAddr, key, result, msg, which follows the field numbers; string
        /// fields are written only when flagged.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {            if (m_has_uid)
            {
                Serializer.WriteVarints(bw, 1 << 3);
                // uid is passed as a uint, so the writer overload is chosen by that type.
                Serializer.WriteVarints(bw, uid);
            }            if (m_has_gateAddr)
            {
                Serializer.WriteVarints(bw, 2 << 3 | 2);
                Serializer.WriteString(bw, gateAddr);
            }            if (m_has_key)
            {
                Serializer.WriteVarints(bw, 3 << 3 | 2);
                Serializer.WriteString(bw, key);
            }            if (m_has_result)
            {
                Serializer.WriteVarints(bw, 4 << 3);
                Serializer.WriteVarints(bw, result);
            }            if (m_has_msg)
            {
                Serializer.WriteVarints(bw, 5 << 3 | 2);
                Serializer.WriteString(bw, msg);
            }        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, data.Length);
        }
        /// <summary>
        /// Each string read also returns its consumed byte count, which is deducted from length
        /// just as the varint reads are.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                // Tag 18 >> 3 gives field 2 and tag 42 >> 3 gives field 5, so the low type bits
                // play no part in routing.
                byte fieldid = (byte)(tag >> 3);
                switch (fieldid)
                {
                    case 1:
                    {
                        // Reads straight into the unsigned backing field through an out-uint
                        // overload.
                        length -= Serializer.ReadVarints(br, out m_uid);
                        m_has_uid = true;
                    }
                    break;
                    case 2:
                    {
                        // Strings land directly in the backing field; the flag is then set so the
                        // string will be written back on the next Serialize.
                        length -= Serializer.ReadString(br, out m_gateAddr);
                        m_has_gateAddr = true;
                    }
                    break;
                    case 3:
                    {
                        length -= Serializer.ReadString(br, out m_key);
                        m_has_key = true;
                    }
                    break;
                    case 4:
                    {
                        length -= Serializer.ReadVarints(br, out m_result);
                        m_has_result = true;
                    }
                    break;
                    case 5:
                    {
                        length -= Serializer.ReadString(br, out m_msg);
                        m_has_msg = true;
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Account-binding message with string and integer fields plus an enum at field 2. The enum is
    /// the only field without a has-flag, so it is sized and written on every call.
    /// </summary>
    public class PlatformUser : IProto
    {
        private int __size;
        /// <summary>
        /// Enum values are stored as their integers on the wire; the set is not contiguous because
        /// DEVICE is 99.
        /// </summary>
        public enum PlatformType
        {
            Engine = 0,
            MI = 1,
            SE = 2,
            YM = 3,
            DEVICE = 99,
        }
        public string platformId { get { return m_platformId; } set { m_platformId = value; m_has_platformId = true; __size = 0; } }
        private bool m_has_platformId;
        private string m_platformId;
        /// <summary>
        /// No has-flag: a new object holds Engine (0) and still writes it, so the receiver always
        /// sees field 2.
        /// </summary>
        public PlatformUser.PlatformType platform { get { return m_platform; } set { m_platform = value; __size = 0; } }
        private PlatformUser.PlatformType m_platform;
        public string platformSession { get { return m_platformSession; } set { m_platformSession = value; m_has_platformSession = true; __size = 0; } }
        private bool m_has_platformSession;
        private string m_platformSession;
        public int platformUid { get { return m_platformUid; } set { m_platformUid = value; m_has_platformUid = true; __size = 0; } }
        private bool m_has_platformUid;
        private int m_platformUid;
        public int serverID { get { return m_serverID; } set { m_serverID = value; m_has_serverID = true; __size = 0; } }
        private bool m_has_serverID;
        private int m_serverID;
        public string channelId { get { return m_channelId; } set { m_channelId = value; m_has_channelId = true; __size = 0; } }
        private bool m_has_channelId;
        private string m_channelId;
        public int version { get { return m_version; } set { m_version = value; m_has_version = true; __size = 0; } }
        private bool m_has_version;
        private int m_version;
        public string key { get { return m_key; } set { m_key = value; m_has_key = true; __size = 0; } }
        private bool m_has_key;
        private string m_key;

        public PlatformUser() { }
        public PlatformUser(byte[] data) { this.Deserialize(data); }

        public int __Size
        {
            get
            {
                if(__size == 0)
                {
                    if (m_has_platformId)
                    {
                        // Field 1 is a string, giving tag 1 << 3 | 2 = 10.
                        __size += Serializer.GetSize_Varints(1 << 3 | 2);
                        __size += Serializer.GetSize_String(platformId);
                    }
                    // Counted every time, without a flag check: tag 2 << 3 = 16 plus the enum's
                    // integer, for example 99 for DEVICE.
                    __size += Serializer.GetSize_Varints(2 << 3);
                    __size += Serializer.GetSize_Varints((int)platform);
                    if (m_has_platformSession)
                    {
                        __size += Serializer.GetSize_Varints(3 << 3 | 2);
                        __size += Serializer.GetSize_String(platformSession);
                    }
                    if (m_has_platformUid)
                    {
                        __size += Serializer.GetSize_Varints(4 << 3);
                        __size += Serializer.GetSize_Varints(platformUid);
                    }
                    if (m_has_serverID)
                    {
                        __size += Serializer.GetSize_Varints(5 << 3);
                        __size += Serializer.GetSize_Varints(serverID);
                    }
                    if (m_has_channelId)
                    {
                        __size += Serializer.GetSize_Varints(6 << 3 | 2);
                        __size += Serializer.GetSize_String(channelId);
                    }
                    if (m_has_version)
                    {
                        __size += Serializer.GetSize_Varints(7 << 3);
                        __size += Serializer.GetSize_Varints(version);
                    }
                    if (m_has_key)
                    {
                        // The last field, key, uses tag 8 << 3 | 2 = 66.
                        __size += Serializer.GetSize_Varints(8 << 3 | 2);
                        __size += Serializer.GetSize_String(key);
                    }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {            MemoryStream ms = new MemoryStream();BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        /// <summary>
        /// Writes platformId if flagged, then platform on every call, then the remaining flagged
        /// fields in order 3 to 8, matching __Size.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {            if (m_has_platformId)
            {
                Serializer.WriteVarints(bw, 1 << 3 | 2);
                Serializer.WriteString(bw, platformId);
            }            Serializer.WriteVarints(bw, 2 << 3);
            // The enum is converted to int before writing, so the wire holds its numeric value.
            Serializer.WriteVarints(bw, (int)platform);            if (m_has_platformSession)
            {
                Serializer.WriteVarints(bw, 3 << 3 | 2);
                Serializer.WriteString(bw, platformSession);
            }            if (m_has_platformUid)
            {
                Serializer.WriteVarints(bw, 4 << 3);
                Serializer.WriteVarints(bw, platformUid);
            }            if (m_has_serverID)
            {
                Serializer.WriteVarints(bw, 5 << 3);
                Serializer.WriteVarints(bw, serverID);
            }            if (m_has_channelId)
            {
                Serializer.WriteVarints(bw, 6 << 3 | 2);
                Serializer.WriteString(bw, channelId);
            }            if (m_has_version)
            {
                Serializer.WriteVarints(bw, 7 << 3);
                Serializer.WriteVarints(bw, version);
            }            if (m_has_key)
            {
                Serializer.WriteVarints(bw, 8 << 3 | 2);
                Serializer.WriteString(bw, key);
            }        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, data.Length);
        }
        /// <summary>
        /// Decodes fields 1 to 8; fields 1, 3, 6 and 8 are strings and the rest are varints.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                byte fieldid = (byte)(tag >> 3);
                switch (fieldid)
                {
                    case 1:
                    {
                        length -= Serializer.ReadString(br, out m_platformId);
                        m_has_platformId = true;
                    }
                    break;
                    case 2:
                    {
                        // The value is read into a local int because the out argument cannot be
                        // the enum-typed field.
                        int v;
                        length -= Serializer.ReadVarints(br, out v);
                        // The cast accepts any integer, so a number that matches no named member,
                        // such as 5, is stored as is.
                        m_platform = (PlatformUser.PlatformType)v;
                    }
                    break;
                    case 3:
                    {
                        length -= Serializer.ReadString(br, out m_platformSession);
                        m_has_platformSession = true;
                    }
                    break;
                    case 4:
                    {
                        length -= Serializer.ReadVarints(br, out m_platformUid);
                        m_has_platformUid = true;
                    }
                    break;
                    case 5:
                    {
                        length -= Serializer.ReadVarints(br, out m_serverID);
                        m_has_serverID = true;
                    }
                    break;
                    case 6:
                    {
                        length -= Serializer.ReadString(br, out m_channelId);
                        m_has_channelId = true;
                    }
                    break;
                    case 7:
                    {
                        length -= Serializer.ReadVarints(br, out m_version);
                        m_has_version = true;
                    }
                    break;
                    case 8:
                    {
                        length -= Serializer.ReadString(br, out m_key);
                        m_has_key = true;
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Reply message whose errCode (field 1) and serverTime (field 2) have no flags and are emitted
    /// on every call, while args (a string) and bFirst stay optional.
    /// </summary>
    public class LoginReturn : IProto
    {
        private int __size;
        /// <summary>
        /// Setting errCode only clears the size cache; there is no presence flag for it.
        /// </summary>
        public int errCode { get { return m_errCode; } set { m_errCode = value; __size = 0; } }
        private int m_errCode;
        public int serverTime { get { return m_serverTime; } set { m_serverTime = value; __size = 0; } }
        private int m_serverTime;
        public string args { get { return m_args; } set { m_args = value; m_has_args = true; __size = 0; } }
        private bool m_has_args;
        private string m_args;
        public int bFirst { get { return m_bFirst; } set { m_bFirst = value; m_has_bFirst = true; __size = 0; } }
        private bool m_has_bFirst;
        private int m_bFirst;

        public LoginReturn() { }
        public LoginReturn(byte[] data) { this.Deserialize(data); }

        public int __Size
        {
            get
            {
                if(__size == 0)
                {
                    // errCode and serverTime are always counted, so even a new instance has a
                    // nonzero __Size and encodes at least tags 8 and 16 with zero values.
                    __size += Serializer.GetSize_Varints(1 << 3);
                    __size += Serializer.GetSize_Varints(errCode);
                    __size += Serializer.GetSize_Varints(2 << 3);
                    __size += Serializer.GetSize_Varints(serverTime);
                    if (m_has_args)
                    {
                        __size += Serializer.GetSize_Varints(3 << 3 | 2);
                        __size += Serializer.GetSize_String(args);
                    }
                    // bFirst is field 4, so its tag is 32 with an integer value.
                    if (m_has_bFirst)
                    {
                        __size += Serializer.GetSize_Varints(4 << 3);
                        __size += Serializer.GetSize_Varints(bFirst);
                    }
                }
                return __size;
            }
        }

        public byte[] Serialize()
        {            MemoryStream ms = new MemoryStream();BinaryWriter bw = new BinaryWriter(ms);
            Serialize(bw);
            return ms.ToArray();
        }
        /// <summary>
        /// Writes errCode and serverTime on every call, then args and bFirst only if flagged,
        /// matching the order used in __Size.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {            Serializer.WriteVarints(bw, 1 << 3);
            // Tag 8 and the errCode varint, then tag 16 starting the serverTime field.
            Serializer.WriteVarints(bw, errCode);            Serializer.WriteVarints(bw, 2 << 3);
            Serializer.WriteVarints(bw, serverTime);            if (m_has_args)
            {
                Serializer.WriteVarints(bw, 3 << 3 | 2);
                Serializer.WriteString(bw, args);
            }            if (m_has_bFirst)
            {
                Serializer.WriteVarints(bw, 4 << 3);
                Serializer.WriteVarints(bw, bFirst);
            }        }
        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, data.Length);
        }
        /// <summary>
        /// Decodes fields 1 to 4; the first two only overwrite their values, since they have no
        /// flag to set.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int tag;
                length -= Serializer.ReadVarints(br, out tag);
                byte fieldid = (byte)(tag >> 3);
                switch (fieldid)
                {
                    case 1:
                    {
                        // A message missing field 1 leaves errCode at its previous value, 0 on a
                        // fresh instance.
                        length -= Serializer.ReadVarints(br, out m_errCode);
                    }
                    break;
                    case 2:
                    {
                        length -= Serializer.ReadVarints(br, out m_serverTime);
                    }
                    break;
                    case 3:
                    {
                        // args is field 3, the only string here; it is read with the string helper
                        // and marked present.
                        length -= Serializer.ReadString(br, out m_args);
                        m_has_args = true;
                    }
                    break;
                    case 4:
                    {
                        // bFirst is read as a plain integer and flagged so it is written back out.
                        length -= Serializer.ReadVarints(br, out m_bFirst);
                        m_has_bFirst = true;
                    }
                    break;
                }
            }
        }
    }
}
