/*
 * Encodes a server message with two optional ints: uid as field 1 and type as field 2. Each is
 * sent as a tagged varint only after it has been assigned. Setters zero the cached size, and
 * __Size sums the tag and value lengths of the present fields. Serialize writes the fields in that
 * same order, and Deserialize fills them back while counting bytes down to zero.
 */
using System.Linq;
using System.IO;


//  消息来自类 no_id 


namespace tcgNetwork
{
    public class S2C_FightInfo : IProto
    {
        private int __size;
        private bool m_has_uid;
        private int m_uid;
        /// <summary>
        /// Without this flag, a type of 0 and an unset type would look alike. The flag alone
        /// decides whether field 2 is written.
        /// </summary>
        private bool m_has_type;
        private int m_type;

        public S2C_FightInfo()
        {
        }

        public S2C_FightInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        ///<summary>
        /// desc:对战玩家UID
        ///</summary>
        public int uid
        {
            get { return m_uid; }
            set { m_uid = value; m_has_uid = true; __size = 0; }
        }

        ///<summary>
        /// desc:战斗类型
        ///</summary>
        public int type
        {
            get { return m_type; }
            set { m_type = value; m_has_type = true; __size = 0; }
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_uid)
                    {
                        // The tag for field 1 is 1 shifted left by 3 (8) combined with the varint
                        // type code. Field 2's tag shifts to 16 in the same way.
                        __size += Serializer.GetSize_Varints((1 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(uid);
                    }
                    if (m_has_type)
                    {
                        __size += Serializer.GetSize_Varints((2 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(type);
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
            if (m_has_uid)
            {
                Serializer.WriteVarints(bw, (1 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, uid);
            }
            if (m_has_type)
            {
                Serializer.WriteVarints(bw, (2 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, type);
            }
        }

        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, data.Length);
        }

        /// <summary>
        /// Each case subtracts the bytes its read used. A repeated field number keeps the last
        /// value read.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int __tag__;
                length -= Serializer.ReadVarints(br, out __tag__);
                // Only the field number is used. The wire-type bits are shifted away.
                byte field = (byte)(__tag__ >> 3);
                switch (field)
                {
                    case 1:
                        length -= Serializer.ReadVarints(br, out m_uid);
                        m_has_uid = true;
                        break;
                    case 2:
                        length -= Serializer.ReadVarints(br, out m_type);
                        m_has_type = true;
                        break;
                }
            }
        }
    }
}
