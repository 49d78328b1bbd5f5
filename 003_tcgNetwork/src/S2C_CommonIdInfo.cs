/*
 * Wraps a single optional int id as a server message. It encodes to no bytes when id is unset, or
 * to one tagged varint entry once id has been assigned. __Size caches that length until id is set
 * again.
 */
using System.Linq;
using System.IO;


//  消息来自类 no_id 


namespace tcgNetwork
{
    public class S2C_CommonIdInfo : IProto
    {
        /// <summary>
        /// Stays 0 for a message with no id, so __Size recounts on each call and finds nothing to
        /// add.
        /// </summary>
        private int __size;
        private bool m_has_id;
        private int m_id;

        public S2C_CommonIdInfo()
        {
        }

        public S2C_CommonIdInfo(byte[] data)
        {
            this.Deserialize(data);
        }

        ///<summary>
        /// desc:表格数据ID
        ///</summary>
        public int id
        {
            get { return m_id; }
            // Assigning any value, 0 included, makes the id present so that it is written.
            set { m_id = value; m_has_id = true; __size = 0; }
        }

        public int __Size
        {
            get
            {
                if (__size == 0)
                {
                    if (m_has_id)
                    {
                        // The tag is field 1 shifted left by 3 (8) combined with the varint type
                        // code. Its bytes are counted before the value's bytes.
                        __size += Serializer.GetSize_Varints((1 << 3) | (int)PBTYPE.TYPE_VARINT);
                        __size += Serializer.GetSize_Varints(id);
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
            if (m_has_id)
            {
                Serializer.WriteVarints(bw, (1 << 3) | (int)PBTYPE.TYPE_VARINT);
                Serializer.WriteVarints(bw, id);
            }
        }

        public void Deserialize(byte[] data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            this.Deserialize(br, data.Length);
        }

        /// <summary>
        /// Reads until length is used up. An empty array leaves id at 0 and m_has_id false.
        /// </summary>
        public void Deserialize(BinaryReader br, int length)
        {
            while (length > 0)
            {
                int __tag__;
                length -= Serializer.ReadVarints(br, out __tag__);
                // Takes the field number from the tag. The wire-type bits are ignored.
                byte field = (byte)(__tag__ >> 3);
                switch (field)
                {
                    case 1:
                        length -= Serializer.ReadVarints(br, out m_id);
                        m_has_id = true;
                        break;
                }
            }
        }
    }
}
