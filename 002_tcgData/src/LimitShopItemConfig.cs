/*
 * Holds one record of seven ints, tagged 1 to 7, as a protobuf-net message; every field is written
 * as a varint and marked required, so zeros go on the wire too. The properties pass values through
 * and never relate one to another.
 */
using System;
using ProtoBuf;
using tcgEnum;

namespace tcgData {
    [Serializable, ProtoContract(Name = @"LimitShopItemConfig")]
    public class LimitShopItemConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _ItemID;

        /// <summary>
        /// ItemID with ItemNum forms one id-and-count pair, and UseItemID with UseItemNum another;
        /// the class keeps each of the four as an independent field.
        /// </summary>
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
        private int _UseItemID;

        [ProtoMember(4, IsRequired = true, Name = @"UseItemID", DataFormat = DataFormat.TwosComplement)]
        public int UseItemID {
            get { return _UseItemID; }
            set { _UseItemID = value; }
        }
        private int _UseItemNum;

        [ProtoMember(5, IsRequired = true, Name = @"UseItemNum", DataFormat = DataFormat.TwosComplement)]
        public int UseItemNum {
            get { return _UseItemNum; }
            set { _UseItemNum = value; }
        }
        private int _BuyCount;

        /// <summary>
        /// BuyCount and ActivityID are stored as given; nothing here compares BuyCount with
        /// anything or limits it to positive values, so -1 would round-trip as a ten-byte varint.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"BuyCount", DataFormat = DataFormat.TwosComplement)]
        public int BuyCount {
            get { return _BuyCount; }
            set { _BuyCount = value; }
        }
        private int _ActivityID;

        [ProtoMember(7, IsRequired = true, Name = @"ActivityID", DataFormat = DataFormat.TwosComplement)]
        public int ActivityID {
            get { return _ActivityID; }
            set { _ActivityID = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
