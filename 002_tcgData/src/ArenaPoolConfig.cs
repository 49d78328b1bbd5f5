/*
 * Maps three ints, ID, ItemID and SE_Level, to protobuf-net members 1 to 3. Instances come from
 * the public constructor and are filled by the setters.
 */
using System;
using ProtoBuf;

namespace tcgData
{
    [System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaPoolConfig")]
    public class ArenaPoolConfig : global::ProtoBuf.IExtensible
    {
        public ArenaPoolConfig() {}
        
        private int _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _ItemID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }
        }
        private int _SE_Level;
        /// <summary>
        /// SE_Level is written as a varint whatever its value, so a level of 0 still adds two
        /// bytes: 0x18, then 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"SE_Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SE_Level
        {
            get { return _SE_Level; }
            set { _SE_Level = value; }
        }
        /// <summary>
        /// Returning null keeps no store for undeclared fields.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
    }
}
