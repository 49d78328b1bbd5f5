/*
 * Holds one record as a protobuf-net message of ten ints, tagged 1 to 10: an ID, Lv, and four
 * ItemIdN and ItemNumN pairs. The pairs are flat fields rather than a repeated list, so a record
 * always carries exactly four slots, and every one is written because each is marked required.
 */
using System;
using ProtoBuf;
using tcgEnum;

namespace tcgData {
    [Serializable, ProtoContract(Name = @"LvRewardConfig")]
    public class LvRewardConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Lv;

        /// <summary>
        /// Lv is stored as given; the class does not tie it to ID, so two records may hold the same
        /// Lv.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Lv", DataFormat = DataFormat.TwosComplement)]
        public int Lv {
            get { return _Lv; }
            set { _Lv = value; }
        }
        private int _ItemId1;

        /// <summary>
        /// The pairs interleave on the wire: ItemId1 is tag 3 and ItemNum1 tag 4, up to ItemId4 at
        /// 9 and ItemNum4 at 10, so an id always has the tag one below its count.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"ItemId1", DataFormat = DataFormat.TwosComplement)]
        public int ItemId1 {
            get { return _ItemId1; }
            set { _ItemId1 = value; }
        }
        private int _ItemNum1;

        [ProtoMember(4, IsRequired = true, Name = @"ItemNum1", DataFormat = DataFormat.TwosComplement)]
        public int ItemNum1 {
            get { return _ItemNum1; }
            set { _ItemNum1 = value; }
        }
        private int _ItemId2;

        [ProtoMember(5, IsRequired = true, Name = @"ItemId2", DataFormat = DataFormat.TwosComplement)]
        public int ItemId2 {
            get { return _ItemId2; }
            set { _ItemId2 = value; }
        }
        private int _ItemNum2;

        [ProtoMember(6, IsRequired = true, Name = @"ItemNum2", DataFormat = DataFormat.TwosComplement)]
        public int ItemNum2 {
            get { return _ItemNum2; }
            set { _ItemNum2 = value; }
        }
        private int _ItemId3;

        [ProtoMember(7, IsRequired = true, Name = @"ItemId3", DataFormat = DataFormat.TwosComplement)]
        public int ItemId3 {
            get { return _ItemId3; }
            set { _ItemId3 = value; }
        }
        private int _ItemNum3;

        [ProtoMember(8, IsRequired = true, Name = @"ItemNum3", DataFormat = DataFormat.TwosComplement)]
        public int ItemNum3 {
            get { return _ItemNum3; }
            set { _ItemNum3 = value; }
        }
        private int _ItemId4;

        /// <summary>
        /// An unused fourth pair set to 0 and 0 still costs four bytes, one tag byte and one value
        /// byte per field.
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name = @"ItemId4", DataFormat = DataFormat.TwosComplement)]
        public int ItemId4 {
            get { return _ItemId4; }
            set { _ItemId4 = value; }
        }
        private int _ItemNum4;

        [ProtoMember(10, IsRequired = true, Name = @"ItemNum4", DataFormat = DataFormat.TwosComplement)]
        public int ItemNum4 {
            get { return _ItemNum4; }
            set { _ItemNum4 = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
