/*
 * Declares ShopCardConfig, the largest record here: 29 properties at tags 1 to 29, where tag N is
 * the Nth declared property. Each property is a direct field accessor with no validation and no
 * derived values. Four item slots repeat the triple ItemN, ItemNumN, TopN. The string members,
 * such as CardList, BagSprite and UIStyle, are kept as opaque text, and any parsing happens in the
 * code that reads them.
 */
using System;

namespace tcgData
{
    /// <summary>
    /// [Serializable] and ProtoContract are independent paths. A field added without a ProtoMember
    /// attribute still travels through .NET field serialization but is ignored by protobuf-net.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = "ShopCardConfig")]
    public class ShopCardConfig : ProtoBuf.IExtensible
    {
        /// <summary>
        /// The seven string fields default to null and the 22 int fields to 0 whenever their tags
        /// are missing from the input.
        /// </summary>
        private int _ID;
        private int _SortID;
        private string _Name;
        private int _DepositID;
        private int _ShowType;
        private int _Rmb;
        private int _Gold;
        private int _Recommend;
        private string _CardList;
        private int _Item1;
        private int _ItemNum1;
        private int _Top1;
        private int _Item2;
        private int _ItemNum2;
        private int _Top2;
        private int _Item3;
        private int _ItemNum3;
        private int _Top3;
        private int _Item4;
        private int _ItemNum4;
        private int _Top4;
        private int _BagType;
        private string _BagSprite;
        private string _BagSpine;
        private int _Group;
        private string _UIStyle;
        private string _Bg;
        private string _Description;
        private int _Unlock;

        /// <summary>
        /// protobuf-net needs this constructor to create instances when it reads a record.
        /// </summary>
        public ShopCardConfig() { }

        /// <summary>
        /// Every member here has IsRequired = true, so zeros are still written and an encoded
        /// record carries every int tag even when a slot is unused.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = "SortID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int SortID
        {
            get { return _SortID; }
            set { _SortID = value; }
        }

        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = "Name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = "DepositID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int DepositID
        {
            get { return _DepositID; }
            set { _DepositID = value; }
        }

        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = "ShowType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ShowType
        {
            get { return _ShowType; }
            set { _ShowType = value; }
        }

        /// <summary>
        /// Rmb and Gold are separate ints at tags 6 and 7. Nothing here enforces that only one of
        /// them is nonzero.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = "Rmb", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Rmb
        {
            get { return _Rmb; }
            set { _Rmb = value; }
        }

        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = "Gold", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Gold
        {
            get { return _Gold; }
            set { _Gold = value; }
        }

        [ProtoBuf.ProtoMember(8, IsRequired = true, Name = "Recommend", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Recommend
        {
            get { return _Recommend; }
            set { _Recommend = value; }
        }

        /// <summary>
        /// CardList is a single string at tag 9, not a repeated field. Any list structure inside it
        /// is a convention of its readers, not of the wire format.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired = true, Name = "CardList", DataFormat = ProtoBuf.DataFormat.Default)]
        public string CardList
        {
            get { return _CardList; }
            set { _CardList = value; }
        }

        /// <summary>
        /// Item slots fill tags 10 to 21 in groups of three. Slot N has ItemN at tag 3N+7, ItemNumN
        /// at tag 3N+8 and TopN at tag 3N+9. For example, slot 2 uses tags 13, 14 and 15.
        /// </summary>
        [ProtoBuf.ProtoMember(10, IsRequired = true, Name = "Item1", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Item1
        {
            get { return _Item1; }
            set { _Item1 = value; }
        }

        [ProtoBuf.ProtoMember(11, IsRequired = true, Name = "ItemNum1", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum1
        {
            get { return _ItemNum1; }
            set { _ItemNum1 = value; }
        }

        [ProtoBuf.ProtoMember(12, IsRequired = true, Name = "Top1", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Top1
        {
            get { return _Top1; }
            set { _Top1 = value; }
        }

        [ProtoBuf.ProtoMember(13, IsRequired = true, Name = "Item2", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Item2
        {
            get { return _Item2; }
            set { _Item2 = value; }
        }

        [ProtoBuf.ProtoMember(14, IsRequired = true, Name = "ItemNum2", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum2
        {
            get { return _ItemNum2; }
            set { _ItemNum2 = value; }
        }

        [ProtoBuf.ProtoMember(15, IsRequired = true, Name = "Top2", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Top2
        {
            get { return _Top2; }
            set { _Top2 = value; }
        }

        [ProtoBuf.ProtoMember(16, IsRequired = true, Name = "Item3", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Item3
        {
            get { return _Item3; }
            set { _Item3 = value; }
        }

        [ProtoBuf.ProtoMember(17, IsRequired = true, Name = "ItemNum3", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum3
        {
            get { return _ItemNum3; }
            set { _ItemNum3 = value; }
        }

        [ProtoBuf.ProtoMember(18, IsRequired = true, Name = "Top3", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Top3
        {
            get { return _Top3; }
            set { _Top3 = value; }
        }

        [ProtoBuf.ProtoMember(19, IsRequired = true, Name = "Item4", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Item4
        {
            get { return _Item4; }
            set { _Item4 = value; }
        }

        [ProtoBuf.ProtoMember(20, IsRequired = true, Name = "ItemNum4", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum4
        {
            get { return _ItemNum4; }
            set { _ItemNum4 = value; }
        }

        [ProtoBuf.ProtoMember(21, IsRequired = true, Name = "Top4", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Top4
        {
            get { return _Top4; }
            set { _Top4 = value; }
        }

        /// <summary>
        /// Tags 22 to 29 come after the item slots. Adding a fifth slot in place would mean
        /// renumbering them, which breaks saved data, so new members need unused tags of 30 or
        /// above.
        /// </summary>
        [ProtoBuf.ProtoMember(22, IsRequired = true, Name = "BagType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int BagType
        {
            get { return _BagType; }
            set { _BagType = value; }
        }

        /// <summary>
        /// BagSprite and BagSpine are independent strings at tags 23 and 24. Either can be null
        /// without affecting BagType.
        /// </summary>
        [ProtoBuf.ProtoMember(23, IsRequired = true, Name = "BagSprite", DataFormat = ProtoBuf.DataFormat.Default)]
        public string BagSprite
        {
            get { return _BagSprite; }
            set { _BagSprite = value; }
        }

        [ProtoBuf.ProtoMember(24, IsRequired = true, Name = "BagSpine", DataFormat = ProtoBuf.DataFormat.Default)]
        public string BagSpine
        {
            get { return _BagSpine; }
            set { _BagSpine = value; }
        }

        [ProtoBuf.ProtoMember(25, IsRequired = true, Name = "Group", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Group
        {
            get { return _Group; }
            set { _Group = value; }
        }

        [ProtoBuf.ProtoMember(26, IsRequired = true, Name = "UIStyle", DataFormat = ProtoBuf.DataFormat.Default)]
        public string UIStyle
        {
            get { return _UIStyle; }
            set { _UIStyle = value; }
        }

        [ProtoBuf.ProtoMember(27, IsRequired = true, Name = "Bg", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Bg
        {
            get { return _Bg; }
            set { _Bg = value; }
        }

        [ProtoBuf.ProtoMember(28, IsRequired = true, Name = "Description", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Unlock is the last tag, 29. Like every int here, a negative value is written as a
        /// ten-byte varint.
        /// </summary>
        [ProtoBuf.ProtoMember(29, IsRequired = true, Name = "Unlock", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Unlock
        {
            get { return _Unlock; }
            set { _Unlock = value; }
        }

        #region IExtensible
        /// <summary>
        /// Returning null means tags beyond those declared are skipped when reading and lost on
        /// re-serialization.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        #endregion
    }

}
