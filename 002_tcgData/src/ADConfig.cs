/*
 * Holds one record of seven values, two ints and five strings, that protobuf-net converts to and
 * from its binary format by member number. The serializer creates the object through the public
 * parameterless constructor and then sets each property. The class does no parsing or checking, so
 * Date, EndTime and OpenTime stay raw text.
 */
using System;
using ProtoBuf;

namespace tcgData
{
    [System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ADConfig")]
    public class ADConfig : global::ProtoBuf.IExtensible
    {
        public ADConfig() {}
        
        private int _ID;
        /// <summary>
        /// Member 1 is this value's identity on the wire, with key (1 &lt;&lt; 3) | 0 = 0x08.
        /// Renaming the property keeps old data readable; renumbering it does not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _ADName;
        /// <summary>
        /// The Default format for a string means length-prefixed UTF-8, with key (2 &lt;&lt; 3) | 2
        /// = 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ADName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ADName
        {
            get { return _ADName; }
            set { _ADName = value; }
        }
        private string _Date;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        private string _Icon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private string _EndTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"EndTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        private string _OpenTime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"OpenTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string OpenTime
        {
            get { return _OpenTime; }
            set { _OpenTime = value; }
        }
        private int _UI;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"UI", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int UI
        {
            get { return _UI; }
            set { _UI = value; }
        }
        /// <summary>
        /// Returning null leaves no store for undeclared field numbers, so they are dropped when
        /// reading.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
    }
}
