/*
 * Declares ShieldWordConfig, a protobuf-net record of int ID, string KeyWord and int ErrorID at
 * tags 1 to 3. Its layout is identical to ShieldSymbolConfig, with no shared base type.
 */
using System;

namespace tcgData
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = "ShieldWordConfig")]
    public class ShieldWordConfig : ProtoBuf.IExtensible
    {
        private int _ID;
        /// <summary>
        /// A missing tag leaves the string null and the ints 0.
        /// </summary>
        private string _KeyWord;
        private int _ErrorID;

        public ShieldWordConfig() { }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// KeyWord is one length-prefixed UTF-8 string. The class does not trim, split or compare
        /// it, so any matching is done by callers.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = "KeyWord", DataFormat = ProtoBuf.DataFormat.Default)]
        public string KeyWord
        {
            get { return _KeyWord; }
            set { _KeyWord = value; }
        }

        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = "ErrorID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ErrorID
        {
            get { return _ErrorID; }
            set { _ErrorID = value; }
        }

        #region IExtensible
        /// <summary>
        /// The null extension object means fields with unknown tags are not preserved.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        #endregion
    }

}
