/*
 * Describes one FirstRmb row for protobuf-net: two strings on tags 2 and 3, then six Item and
 * ItemNum int pairs on tags 4 to 15. protobuf-net builds instances on read by calling the setters
 * tag by tag and emits them on write through the getters. The class adds no logic in either
 * direction. The pairs are six independent properties rather than a list, so adding a seventh pair
 * means a new property with a new tag. Unrecognized tags survive a round trip in extensionObject.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the FirstRmb table, 13 ints and 2 strings on tags 1 to 15. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FirstRmb")]
    public class FirstRmb : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Icon;

        /// <summary>
        /// Tag 2 carries a length-delimited value with field key (2 &lt;&lt; 3) | 2 = 18, and like
        /// every string here it starts null until set.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.Default)]
        public string Icon {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private string _CardIcon;

        [ProtoMember(3, IsRequired = true, Name = @"CardIcon", DataFormat = DataFormat.Default)]
        public string CardIcon {
            get { return _CardIcon; }
            set { _CardIcon = value; }
        }
        private int _Item1;

        /// <summary>
        /// Item1 and ItemNum1 are linked only by their numbering; nothing in this class checks that
        /// one is set whenever the other is, and the same holds for pairs 2 to 6.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"Item1", DataFormat = DataFormat.TwosComplement)]
        public int Item1 {
            get { return _Item1; }
            set { _Item1 = value; }
        }
        private int _ItemNum1;

        [ProtoMember(5, IsRequired = true, Name = @"ItemNum1", DataFormat = DataFormat.TwosComplement)]
        public int ItemNum1 {
            get { return _ItemNum1; }
            set { _ItemNum1 = value; }
        }
        private int _Item2;

        [ProtoMember(6, IsRequired = true, Name = @"Item2", DataFormat = DataFormat.TwosComplement)]
        public int Item2 {
            get { return _Item2; }
            set { _Item2 = value; }
        }
        private int _ItemNum2;

        [ProtoMember(7, IsRequired = true, Name = @"ItemNum2", DataFormat = DataFormat.TwosComplement)]
        public int ItemNum2 {
            get { return _ItemNum2; }
            set { _ItemNum2 = value; }
        }
        private int _Item3;

        [ProtoMember(8, IsRequired = true, Name = @"Item3", DataFormat = DataFormat.TwosComplement)]
        public int Item3 {
            get { return _Item3; }
            set { _Item3 = value; }
        }
        private int _ItemNum3;

        [ProtoMember(9, IsRequired = true, Name = @"ItemNum3", DataFormat = DataFormat.TwosComplement)]
        public int ItemNum3 {
            get { return _ItemNum3; }
            set { _ItemNum3 = value; }
        }
        private int _Item4;

        [ProtoMember(10, IsRequired = true, Name = @"Item4", DataFormat = DataFormat.TwosComplement)]
        public int Item4 {
            get { return _Item4; }
            set { _Item4 = value; }
        }
        private int _ItemNum4;

        [ProtoMember(11, IsRequired = true, Name = @"ItemNum4", DataFormat = DataFormat.TwosComplement)]
        public int ItemNum4 {
            get { return _ItemNum4; }
            set { _ItemNum4 = value; }
        }
        private int _Item5;

        [ProtoMember(12, IsRequired = true, Name = @"Item5", DataFormat = DataFormat.TwosComplement)]
        public int Item5 {
            get { return _Item5; }
            set { _Item5 = value; }
        }
        private int _ItemNum5;

        [ProtoMember(13, IsRequired = true, Name = @"ItemNum5", DataFormat = DataFormat.TwosComplement)]
        public int ItemNum5 {
            get { return _ItemNum5; }
            set { _ItemNum5 = value; }
        }
        private int _Item6;

        [ProtoMember(14, IsRequired = true, Name = @"Item6", DataFormat = DataFormat.TwosComplement)]
        public int Item6 {
            get { return _Item6; }
            set { _Item6 = value; }
        }
        private int _ItemNum6;

        /// <summary>
        /// Tag 15 is the last tag whose key still fits in one byte: (15 &lt;&lt; 3) | 0 = 120,
        /// under the 128 limit of a single varint byte. Any tag added after it costs two key bytes
        /// per row.
        /// </summary>
        [ProtoMember(15, IsRequired = true, Name = @"ItemNum6", DataFormat = DataFormat.TwosComplement)]
        public int ItemNum6 {
            get { return _ItemNum6; }
            set { _ItemNum6 = value; }
        }
        /// <summary>
        /// Holds the unknown-field data and stays null until the serializer asks for it with
        /// creation allowed.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Reuses the stored extension object when there is one. Otherwise the helper creates
            // one only if createIfMissing is true and stores it back through the ref field.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
