/*
 * Holds one deposit row as plain fields that protobuf-net fills on read and walks by tag number on
 * write, with no logic between the setters and the wire. Each property pairs a private backing
 * field with a ProtoMember tag. The serializer goes through the properties, not the fields. The
 * explicit IExtensible method keeps the bytes of tags this class does not declare. Nothing checks
 * ranges or links between values, so any int or string set here is written as given.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the DepositConfig table, 10 ints and 4 strings on tags 1 to 14. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DepositConfig")]
    public class DepositConfig : IExtensible {
        /// <summary>
        /// Tag 1 is written even when it is 0, because IsRequired turns off protobuf-net's usual
        /// omission of default values. A reader whose input lacks the tag leaves it at 0.
        /// </summary>
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Money;

        [ProtoMember(2, IsRequired = true, Name = @"Money", DataFormat = DataFormat.TwosComplement)]
        public int Money {
            get { return _Money; }
            set { _Money = value; }
        }
        private int _ShopCardId;

        [ProtoMember(3, IsRequired = true, Name = @"ShopCardId", DataFormat = DataFormat.TwosComplement)]
        public int ShopCardId {
            get { return _ShopCardId; }
            set { _ShopCardId = value; }
        }
        private int _RMB;

        /// <summary>
        /// TwosComplement writes a plain varint. For example, 300 takes two bytes after the
        /// one-byte key 0x20 (tag 4, wire type 0), while any negative value takes ten.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"RMB", DataFormat = DataFormat.TwosComplement)]
        public int RMB {
            get { return _RMB; }
            set { _RMB = value; }
        }
        private int _returnId;

        [ProtoMember(5, IsRequired = true, Name = @"returnId", DataFormat = DataFormat.TwosComplement)]
        public int returnId {
            get { return _returnId; }
            set { _returnId = value; }
        }
        private int _returnnum;

        [ProtoMember(6, IsRequired = true, Name = @"returnnum", DataFormat = DataFormat.TwosComplement)]
        public int returnnum {
            get { return _returnnum; }
            set { _returnnum = value; }
        }
        private int _firstRMB;

        [ProtoMember(7, IsRequired = true, Name = @"firstRMB", DataFormat = DataFormat.TwosComplement)]
        public int firstRMB {
            get { return _firstRMB; }
            set { _firstRMB = value; }
        }
        private int _firstNum;

        [ProtoMember(8, IsRequired = true, Name = @"firstNum", DataFormat = DataFormat.TwosComplement)]
        public int firstNum {
            get { return _firstNum; }
            set { _firstNum = value; }
        }
        private int _monthId;

        [ProtoMember(9, IsRequired = true, Name = @"monthId", DataFormat = DataFormat.TwosComplement)]
        public int monthId {
            get { return _monthId; }
            set { _monthId = value; }
        }
        private string _type;

        /// <summary>
        /// Tag 10 is the first length-prefixed string, with key byte 0x52 (10 × 8 + wire type 2).
        /// Moving a string onto an int tag, or the reverse, would leave stored rows carrying the
        /// wrong wire type for that tag.
        /// </summary>
        [ProtoMember(10, IsRequired = true, Name = @"type", DataFormat = DataFormat.Default)]
        public string type {
            get { return _type; }
            set { _type = value; }
        }
        private int _ishot;

        [ProtoMember(11, IsRequired = true, Name = @"ishot", DataFormat = DataFormat.TwosComplement)]
        public int ishot {
            get { return _ishot; }
            set { _ishot = value; }
        }
        private string _EMATag;

        [ProtoMember(12, IsRequired = true, Name = @"EMATag", DataFormat = DataFormat.Default)]
        public string EMATag {
            get { return _EMATag; }
            set { _EMATag = value; }
        }
        private string _SDK37ShopId;

        [ProtoMember(13, IsRequired = true, Name = @"SDK37ShopId", DataFormat = DataFormat.Default)]
        public string SDK37ShopId {
            get { return _SDK37ShopId; }
            set { _SDK37ShopId = value; }
        }
        private string _iosProductId;

        [ProtoMember(14, IsRequired = true, Name = @"iosProductId", DataFormat = DataFormat.Default)]
        public string iosProductId {
            get { return _iosProductId; }
            set { _iosProductId = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Extensible.GetExtensionObject creates the store only when createIfMissing is true.
            // So a row read without unknown tags keeps extensionObject null and carries nothing
            // extra.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
