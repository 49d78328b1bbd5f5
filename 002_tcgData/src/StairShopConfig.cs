using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the StairShopConfig table, 5 ints on tags 1 to 5. Every field is written, zero
    /// included.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StairShopConfig")]
    public class StairShopConfig : IExtensible {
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
        private int _ItemNum;

        [ProtoMember(3, IsRequired = true, Name = @"ItemNum", DataFormat = DataFormat.TwosComplement)]
        public int ItemNum {
            get { return _ItemNum; }
            set { _ItemNum = value; }
        }
        private int _Score;

        [ProtoMember(4, IsRequired = true, Name = @"Score", DataFormat = DataFormat.TwosComplement)]
        public int Score {
            get { return _Score; }
            set { _Score = value; }
        }
        private int _Stair;

        [ProtoMember(5, IsRequired = true, Name = @"Stair", DataFormat = DataFormat.TwosComplement)]
        public int Stair {
            get { return _Stair; }
            set { _Stair = value; }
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
