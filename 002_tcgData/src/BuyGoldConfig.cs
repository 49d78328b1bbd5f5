using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the BuyGoldConfig table, 4 ints on tags 1 to 4. Every field is written, zero
    /// included.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BuyGoldConfig")]
    public class BuyGoldConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Rmb;

        [ProtoMember(2, IsRequired = true, Name = @"Rmb", DataFormat = DataFormat.TwosComplement)]
        public int Rmb {
            get { return _Rmb; }
            set { _Rmb = value; }
        }
        private int _Gold;

        [ProtoMember(3, IsRequired = true, Name = @"Gold", DataFormat = DataFormat.TwosComplement)]
        public int Gold {
            get { return _Gold; }
            set { _Gold = value; }
        }
        private int _type;

        [ProtoMember(4, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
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
