using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the StageRewardConfig table, 2 ints on tags 1 to 2. Every field is written, zero
    /// included.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StageRewardConfig")]
    public class StageRewardConfig : IExtensible {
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
