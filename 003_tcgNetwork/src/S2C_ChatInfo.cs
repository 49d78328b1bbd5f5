/*
 * Carries a chat message text, a sender uid and a name as a server message. Each present field is
 * encoded as a tagged entry through the shared Serializer helpers. Setters mark a field present
 * and zero the cached size. __Size, Serialize and Deserialize all handle fields 1 to 3 in the same
 * order: the two strings are length-delimited and the uid is a varint.
 */
using System.Linq;
using System.IO;


//  消息来自类 no_id 


namespace tcgNetwork
{
    public class S2C_ChatInfo : IProto
    {
        /// <summary>
        /// Cached byte length, where 0 means stale. Every setter resets it.
        /// </summary>
        private int __size;
        /// <summary>
        /// Presence flag paired with m_message. An unset message stays null and is neither counted
        /// nor written.
        /// </summary>
        private bool m_has_message;
        private string m_message;
        private bool m_has_fromUid;
        private int m_fromUid;
        private bool m_has_name;
        private string m_name;

        public S2C_ChatInfo()
        {
        }

        public S2C_ChatInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        ///<summary>
        /// desc:信息
        ///</summary>
        public string message
        {
            get { return m_message; }
            // Assigning any value marks the field present, so it will be counted and written from
            // then on.
            set { m_message = value; m_has_message = true; __size = 0; }
        }

        ///<summary>
        /// desc:来自UID
        ///</summary>
        public int fromUid
        {
            get { return m_fromUid; }
            set { m_fromUid = value; m_has_fromUid = true; __size = 0; }
        }

        ///<summary>
        /// desc:名字
        ///</summary>
        public string name
        {
            get { return m_name; }
            set { m_name = value; m_has_name = true; __size = 0; }
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_message)
                    {
                        // A string field counts its tag plus whatever GetSize_String reports. That
                        // figure must agree with the bytes WriteString emits, or the cached total
                        // will not match the output.
                        __size += Serializer.GetSize_Varints((1 << 3) | (int)PBTYPE.TYPE_LENGSTR);
                        __size += Serializer.GetSize_String(message);
                    }
                    if (m_has_fromUid)
                    {
                        __size += Serializer.GetSize_Varints((2 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(fromUid);
                    }
                    if (m_has_name)
                    {
                        __size += Serializer.GetSize_Varints((3 << 3) | (int)PBTYPE.TYPE_LENGSTR);
                        __size += Serializer.GetSize_String(name);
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
        /// Writes only present fields, in field-number order, which is the same sequence __Size
        /// counts.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_message)
            {
                Serializer.WriteVarints(bw, (1 << 3) | (int)PBTYPE.TYPE_LENGSTR);
                Serializer.WriteString(bw, message);
            }
            if (m_has_fromUid)
            {
                Serializer.WriteVarints(bw, (2 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, fromUid);
            }
            if (m_has_name)
            {
                Serializer.WriteVarints(bw, (3 << 3) | (int)PBTYPE.TYPE_LENGSTR);
                Serializer.WriteString(bw, name);
            }
        }

        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, data.Length);
        }

        /// <summary>
        /// Reads tagged fields until the byte budget reaches zero. A repeated field number
        /// overwrites the earlier value, and fields absent from the bytes keep their previous
        /// values.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int __tag__;
                length -= Serializer.ReadVarints(br, out __tag__);
                // The shift drops the three wire-type bits, leaving the field number.
                byte field = (byte)(__tag__ >> 3);
                switch (field)
                {
                    case 1:
                        // ReadString returns the bytes it consumed, and those are deducted from
                        // the budget like any other read.
                        length -= Serializer.ReadString(br, out m_message);
                        m_has_message = true;
                        break;
                    case 2:
                        length -= Serializer.ReadVarints(br, out m_fromUid);
                        m_has_fromUid = true;
                        break;
                    case 3:
                        length -= Serializer.ReadString(br, out m_name);
                        m_has_name = true;
                        break;
                }
            }
        }
    }
}
