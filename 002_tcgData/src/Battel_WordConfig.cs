/*
 * Keeps a TalkId, a HeroId and a TalkTxt string as one protobuf-net record; the contract name
 * repeats the class name as spelled.
 */
using System;
using ProtoBuf;

namespace tcgData
{
    [System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Battel_WordConfig")]
    public class Battel_WordConfig : global::ProtoBuf.IExtensible
    {
        public Battel_WordConfig() {}
        
        private int _TalkId;
        /// <summary>
        /// TalkId, not ID, takes member 1 here, so the key byte is still 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TalkId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TalkId
        {
            get { return _TalkId; }
            set { _TalkId = value; }
        }
        private int _HeroId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"HeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HeroId
        {
            get { return _HeroId; }
            set { _HeroId = value; }
        }
        private string _TalkTxt;
        /// <summary>
        /// TalkTxt is length-prefixed UTF-8. A 3-byte text writes key 0x1A, then length 0x03, then
        /// the bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"TalkTxt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string TalkTxt
        {
            get { return _TalkTxt; }
            set { _TalkTxt = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
    }
}
