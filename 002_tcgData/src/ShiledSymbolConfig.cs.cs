/*
 * Declares ShieldSymbolConfig, a three-field protobuf-net record: int ID at tag 1, string KeyWord
 * at tag 2 and int ErrorID at tag 3. Its tags and types match ShieldWordConfig exactly, so bytes
 * written from one parse cleanly as the other.
 */
using System;

namespace tcgData
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = "ShieldSymbolConfig")]
    public class ShieldSymbolConfig : ProtoBuf.IExtensible
    {
        private int _ID;
        /// <summary>
        /// KeyWord stays null until it is set or read from data that contains tag 2.
        /// </summary>
        private string _KeyWord;
        private int _ErrorID;

        public ShieldSymbolConfig() { }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = "KeyWord", DataFormat = ProtoBuf.DataFormat.Default)]
        public string KeyWord
        {
            get { return _KeyWord; }
            set { _KeyWord = value; }
        }

        /// <summary>
        /// ErrorID is stored as given. Nothing here checks it against any other table.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = "ErrorID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ErrorID
        {
            get { return _ErrorID; }
            set { _ErrorID = value; }
        }

        #region IExtensible
        /// <summary>
        /// Returns null, so any tag other than 1 to 3 in the input is discarded.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        #endregion
    }

}
