/*
 * Declares SFXSound, a protobuf-net record with two string properties (ID and Path) and two int
 * properties (delay and start). A serializer fills them by tag number, and the class does nothing
 * beyond property access.
 */
using System;

namespace tcgData
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = "SFXSound")]
    public class SFXSound : ProtoBuf.IExtensible
    {
        /// <summary>
        /// The string fields start as null and stay null when their tag is absent from the input.
        /// The int fields stay 0 in that case.
        /// </summary>
        private string _ID;
        private string _Path;
        private int _delay;
        private int _start;

        public SFXSound() { }

        /// <summary>
        /// ID is a string here, not an int as in the other config records, so it is written as
        /// length-prefixed UTF-8 rather than as a varint.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = ProtoBuf.DataFormat.Default)]
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = "Path", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }

        /// <summary>
        /// delay and start, at tags 3 and 4, are plain varints with no range check. A negative
        /// value is stored as given.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = "delay", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int delay
        {
            get { return _delay; }
            set { _delay = value; }
        }

        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = "start", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int start
        {
            get { return _start; }
            set { _start = value; }
        }

        #region IExtensible
        /// <summary>
        /// There is no extension store, so unrecognized tags are skipped rather than kept.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        #endregion
    }

}
