using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the DrawPoolConfig table, 4 ints on tags 1 to 4. Every field is written, zero
    /// included.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DrawPoolConfig")]
    public class DrawPoolConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _ItemID;

        [ProtoMember(2, IsRequired = true, Name = @"ItemID", DataFormat = DataFormat.TwosComplement)]
        public int ItemID {
            get { return _ItemID; }
            set { _ItemID = value; }
        }
        private int _Number;

        [ProtoMember(3, IsRequired = true, Name = @"Number", DataFormat = DataFormat.TwosComplement)]
        public int Number {
            get { return _Number; }
            set { _Number = value; }
        }
        private int _SE_Level;

        [ProtoMember(4, IsRequired = true, Name = @"SE_Level", DataFormat = DataFormat.TwosComplement)]
        public int SE_Level {
            get { return _SE_Level; }
            set { _SE_Level = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
