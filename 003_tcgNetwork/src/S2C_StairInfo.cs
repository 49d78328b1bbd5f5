/*
 * Holds eight optional int fields numbered 1 to 8: stair, star, oldStair, stairChest, stairScore,
 * oldStairScore, seasonBestStair and seasonBestScore. Every field is a varint with a presence
 * flag, so only assigned or decoded fields are counted by __Size and written by Serialize. Setters
 * zero the cached size. __Size, Serialize and Deserialize all handle the fields in numeric order,
 * which keeps the computed length equal to the bytes written.
 */
using System.Linq;
using System.IO;


//  消息来自类 no_id 


namespace tcgNetwork
{
    public class S2C_StairInfo : IProto
    {
        /// <summary>
        /// Cached encoded length, where 0 means stale. Each of the eight setters resets it.
        /// </summary>
        private int __size;
        /// <summary>
        /// Each m_has_ flag below pairs with the int that follows it and decides whether that field
        /// is sent. An unset field reads back as 0 but is absent from the encoded bytes.
        /// </summary>
        private bool m_has_stair;
        private int m_stair;
        private bool m_has_star;
        private int m_star;
        private bool m_has_oldStair;
        private int m_oldStair;
        private bool m_has_stairChest;
        private int m_stairChest;
        private bool m_has_stairScore;
        private int m_stairScore;
        private bool m_has_oldStairScore;
        private int m_oldStairScore;
        private bool m_has_seasonBestStair;
        private int m_seasonBestStair;
        private bool m_has_seasonBestScore;
        private int m_seasonBestScore;

        public S2C_StairInfo()
        {
        }

        public S2C_StairInfo(byte[] data)
        {
            // Decodes into a new instance whose flags all start false.
            this.Deserialize(data);
        }

        ///<summary>
        /// desc:天梯
        ///</summary>
        public int stair
        {
            get { return m_stair; }
            // Assigning 0 still marks stair present and sends it.
            set { m_stair = value; m_has_stair = true; __size = 0; }
        }

        ///<summary>
        /// desc:星星
        ///</summary>
        public int star
        {
            get { return m_star; }
            set { m_star = value; m_has_star = true; __size = 0; }
        }

        ///<summary>
        /// desc:上周天梯
        ///</summary>
        public int oldStair
        {
            get { return m_oldStair; }
            set { m_oldStair = value; m_has_oldStair = true; __size = 0; }
        }

        ///<summary>
        /// desc:天梯宝箱状态，1：已经领取，0：未领取
        ///</summary>
        public int stairChest
        {
            get { return m_stairChest; }
            // The setter accepts any int and writes it unchanged. Nothing here limits the value to
            // the 1 and 0 named in the existing description.
            set { m_stairChest = value; m_has_stairChest = true; __size = 0; }
        }

        ///<summary>
        /// desc:天梯积分
        ///</summary>
        public int stairScore
        {
            get { return m_stairScore; }
            set { m_stairScore = value; m_has_stairScore = true; __size = 0; }
        }

        ///<summary>
        /// desc:上周末天梯积分
        ///</summary>
        public int oldStairScore
        {
            get { return m_oldStairScore; }
            set { m_oldStairScore = value; m_has_oldStairScore = true; __size = 0; }
        }

        ///<summary>
        /// desc:上个赛季最佳天梯
        ///</summary>
        public int seasonBestStair
        {
            get { return m_seasonBestStair; }
            set { m_seasonBestStair = value; m_has_seasonBestStair = true; __size = 0; }
        }

        ///<summary>
        /// desc:上个赛季最佳天梯积分
        ///</summary>
        public int seasonBestScore
        {
            get { return m_seasonBestScore; }
            set { m_seasonBestScore = value; m_has_seasonBestScore = true; __size = 0; }
        }

        public int __Size
        {
            get
            {
                // Recounts only while the cache is stale. Each present field adds the bytes of its
                // tag and of its value, so having stair and star present adds two tags and two
                // values.
                if (__size == 0)
                {
                    if (m_has_stair)
                    {
                        // The tag is the field number shifted left by 3, combined with the varint
                        // type code. Fields 1 to 8 shift to 8, 16, 24 and so on up to 64.
                        __size += Serializer.GetSize_Varints((1 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(stair);
                    }
                    if (m_has_star)
                    {
                        __size += Serializer.GetSize_Varints((2 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(star);
                    }
                    if (m_has_oldStair)
                    {
                        __size += Serializer.GetSize_Varints((3 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(oldStair);
                    }
                    if (m_has_stairChest)
                    {
                        __size += Serializer.GetSize_Varints((4 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(stairChest);
                    }
                    if (m_has_stairScore)
                    {
                        __size += Serializer.GetSize_Varints((5 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(stairScore);
                    }
                    if (m_has_oldStairScore)
                    {
                        __size += Serializer.GetSize_Varints((6 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(oldStairScore);
                    }
                    if (m_has_seasonBestStair)
                    {
                        __size += Serializer.GetSize_Varints((7 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(seasonBestStair);
                    }
                    if (m_has_seasonBestScore)
                    {
                        __size += Serializer.GetSize_Varints((8 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(seasonBestScore);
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
        /// Writes the present fields in order 1 to 8, the same sequence that __Size counts.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_has_stair)
            {
                Serializer.WriteVarints(bw, (1 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, stair);
            }
            if (m_has_star)
            {
                Serializer.WriteVarints(bw, (2 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, star);
            }
            if (m_has_oldStair)
            {
                Serializer.WriteVarints(bw, (3 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, oldStair);
            }
            if (m_has_stairChest)
            {
                Serializer.WriteVarints(bw, (4 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, stairChest);
            }
            if (m_has_stairScore)
            {
                Serializer.WriteVarints(bw, (5 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, stairScore);
            }
            if (m_has_oldStairScore)
            {
                Serializer.WriteVarints(bw, (6 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, oldStairScore);
            }
            if (m_has_seasonBestStair)
            {
                Serializer.WriteVarints(bw, (7 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, seasonBestStair);
            }
            if (m_has_seasonBestScore)
            {
                Serializer.WriteVarints(bw, (8 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, seasonBestScore);
            }
        }

        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            // Uses the full array length as the byte budget.
            this.Deserialize(br, data.Length);
        }

        /// <summary>
        /// Decodes tag and value pairs until length reaches zero. Each of the field numbers 1 to 8
        /// fills one int and sets its flag. Fields absent from the bytes keep their earlier values
        /// and flags.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int __tag__;
                length -= Serializer.ReadVarints(br, out __tag__);
                // The shift drops the three wire-type bits. The byte cast keeps field numbers up
                // to 255, which covers 1 to 8.
                byte field = (byte)(__tag__ >> 3);
                switch (field)
                {
                    case 1:
                        length -= Serializer.ReadVarints(br, out m_stair);
                        m_has_stair = true;
                        break;
                    case 2:
                        length -= Serializer.ReadVarints(br, out m_star);
                        m_has_star = true;
                        break;
                    case 3:
                        length -= Serializer.ReadVarints(br, out m_oldStair);
                        m_has_oldStair = true;
                        break;
                    case 4:
                        // Stores whatever int the bytes hold, with no check on its range.
                        length -= Serializer.ReadVarints(br, out m_stairChest);
                        m_has_stairChest = true;
                        break;
                    case 5:
                        length -= Serializer.ReadVarints(br, out m_stairScore);
                        m_has_stairScore = true;
                        break;
                    case 6:
                        length -= Serializer.ReadVarints(br, out m_oldStairScore);
                        m_has_oldStairScore = true;
                        break;
                    case 7:
                        length -= Serializer.ReadVarints(br, out m_seasonBestStair);
                        m_has_seasonBestStair = true;
                        break;
                    case 8:
                        length -= Serializer.ReadVarints(br, out m_seasonBestScore);
                        m_has_seasonBestScore = true;
                        break;
                }
            }
        }
    }
}
