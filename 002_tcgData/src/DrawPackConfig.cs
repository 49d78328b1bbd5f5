/*
 * Describes one draw pack row as 28 tagged properties that protobuf-net reads and writes by
 * number. Text and picture fields come first, then paired type and number cost fields, then pool
 * ids, then a last block of text. The class holds no logic: every getter and setter only passes
 * its backing field through, and the serializer reaches the data through the properties. Unknown
 * tags found on read are parked in the extension store, so a later write puts them back.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the DrawPackConfig table, 17 ints and 11 strings on tags 1 to 28. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DrawPackConfig")]
    public class DrawPackConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _PackType;

        [ProtoMember(2, IsRequired = true, Name = @"PackType", DataFormat = DataFormat.TwosComplement)]
        public int PackType {
            get { return _PackType; }
            set { _PackType = value; }
        }
        /// <summary>
        /// Tag 3 is the first string. This one and tags 4 to 9 go out as length-prefixed UTF-8, so
        /// a value costs its byte length plus a key byte and a length varint; 3 bytes of text costs
        /// 5 bytes.
        /// </summary>
        private string _Pic;

        [ProtoMember(3, IsRequired = true, Name = @"Pic", DataFormat = DataFormat.Default)]
        public string Pic {
            get { return _Pic; }
            set { _Pic = value; }
        }
        private string _Frame;

        [ProtoMember(4, IsRequired = true, Name = @"Frame", DataFormat = DataFormat.Default)]
        public string Frame {
            get { return _Frame; }
            set { _Frame = value; }
        }
        private string _Name;

        [ProtoMember(5, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _NameCH;

        [ProtoMember(6, IsRequired = true, Name = @"NameCH", DataFormat = DataFormat.Default)]
        public string NameCH {
            get { return _NameCH; }
            set { _NameCH = value; }
        }
        private string _TypeIcon;

        [ProtoMember(7, IsRequired = true, Name = @"TypeIcon", DataFormat = DataFormat.Default)]
        public string TypeIcon {
            get { return _TypeIcon; }
            set { _TypeIcon = value; }
        }
        private string _IntroduceIcon;

        [ProtoMember(8, IsRequired = true, Name = @"IntroduceIcon", DataFormat = DataFormat.Default)]
        public string IntroduceIcon {
            get { return _IntroduceIcon; }
            set { _IntroduceIcon = value; }
        }
        private string _UiPosition;

        [ProtoMember(9, IsRequired = true, Name = @"UiPosition", DataFormat = DataFormat.Default)]
        public string UiPosition {
            get { return _UiPosition; }
            set { _UiPosition = value; }
        }
        /// <summary>
        /// The cost fields come in pairs of a type and a number under consecutive tags: 10 and 11,
        /// 12 and 13, and so on. The serializer ties no meaning between the two halves of a pair,
        /// so keeping them matched rests with whatever fills the row.
        /// </summary>
        private int _CostType1;

        [ProtoMember(10, IsRequired = true, Name = @"CostType1", DataFormat = DataFormat.TwosComplement)]
        public int CostType1 {
            get { return _CostType1; }
            set { _CostType1 = value; }
        }
        private int _CostNum1;

        [ProtoMember(11, IsRequired = true, Name = @"CostNum1", DataFormat = DataFormat.TwosComplement)]
        public int CostNum1 {
            get { return _CostNum1; }
            set { _CostNum1 = value; }
        }
        private int _CostType2;

        [ProtoMember(12, IsRequired = true, Name = @"CostType2", DataFormat = DataFormat.TwosComplement)]
        public int CostType2 {
            get { return _CostType2; }
            set { _CostType2 = value; }
        }
        private int _CostNum2;

        [ProtoMember(13, IsRequired = true, Name = @"CostNum2", DataFormat = DataFormat.TwosComplement)]
        public int CostNum2 {
            get { return _CostNum2; }
            set { _CostNum2 = value; }
        }
        private int _Cost10_Type1;

        [ProtoMember(14, IsRequired = true, Name = @"Cost10_Type1", DataFormat = DataFormat.TwosComplement)]
        public int Cost10_Type1 {
            get { return _Cost10_Type1; }
            set { _Cost10_Type1 = value; }
        }
        private int _Cost10_Num1;

        [ProtoMember(15, IsRequired = true, Name = @"Cost10_Num1", DataFormat = DataFormat.TwosComplement)]
        public int Cost10_Num1 {
            get { return _Cost10_Num1; }
            set { _Cost10_Num1 = value; }
        }
        /// <summary>
        /// Tag 16 is the first whose key takes two bytes: 16 × 8 + wire type 0 = 128, past the 127
        /// a single varint byte holds. So every field from here to tag 28 costs one byte more than
        /// those above.
        /// </summary>
        private int _Cost10_Type2;

        [ProtoMember(16, IsRequired = true, Name = @"Cost10_Type2", DataFormat = DataFormat.TwosComplement)]
        public int Cost10_Type2 {
            get { return _Cost10_Type2; }
            set { _Cost10_Type2 = value; }
        }
        private int _Cost10_Num2;

        [ProtoMember(17, IsRequired = true, Name = @"Cost10_Num2", DataFormat = DataFormat.TwosComplement)]
        public int Cost10_Num2 {
            get { return _Cost10_Num2; }
            set { _Cost10_Num2 = value; }
        }
        private int _Cost_Soul_Type1;

        [ProtoMember(18, IsRequired = true, Name = @"Cost_Soul_Type1", DataFormat = DataFormat.TwosComplement)]
        public int Cost_Soul_Type1 {
            get { return _Cost_Soul_Type1; }
            set { _Cost_Soul_Type1 = value; }
        }
        private int _Cost_Soul_Num1;

        [ProtoMember(19, IsRequired = true, Name = @"Cost_Soul_Num1", DataFormat = DataFormat.TwosComplement)]
        public int Cost_Soul_Num1 {
            get { return _Cost_Soul_Num1; }
            set { _Cost_Soul_Num1 = value; }
        }
        /// <summary>
        /// The pool ids at tags 20 to 23 are written like any other int. Because of IsRequired a
        /// zero still goes on the wire, so a reader cannot tell an unset pool from one set to 0.
        /// </summary>
        private int _RegularPool;

        [ProtoMember(20, IsRequired = true, Name = @"RegularPool", DataFormat = DataFormat.TwosComplement)]
        public int RegularPool {
            get { return _RegularPool; }
            set { _RegularPool = value; }
        }
        private int _BetterPool;

        [ProtoMember(21, IsRequired = true, Name = @"BetterPool", DataFormat = DataFormat.TwosComplement)]
        public int BetterPool {
            get { return _BetterPool; }
            set { _BetterPool = value; }
        }
        private int _BestPool;

        [ProtoMember(22, IsRequired = true, Name = @"BestPool", DataFormat = DataFormat.TwosComplement)]
        public int BestPool {
            get { return _BestPool; }
            set { _BestPool = value; }
        }
        private int _SoulPool;

        [ProtoMember(23, IsRequired = true, Name = @"SoulPool", DataFormat = DataFormat.TwosComplement)]
        public int SoulPool {
            get { return _SoulPool; }
            set { _SoulPool = value; }
        }
        /// <summary>
        /// When read, a missing string tag leaves its field null rather than empty, since the
        /// backing field starts null and nothing in this class assigns it.
        /// </summary>
        private string _Word_AD1;

        [ProtoMember(24, IsRequired = true, Name = @"Word_AD1", DataFormat = DataFormat.Default)]
        public string Word_AD1 {
            get { return _Word_AD1; }
            set { _Word_AD1 = value; }
        }
        private string _Word_AD2;

        [ProtoMember(25, IsRequired = true, Name = @"Word_AD2", DataFormat = DataFormat.Default)]
        public string Word_AD2 {
            get { return _Word_AD2; }
            set { _Word_AD2 = value; }
        }
        private string _Word_AD3;

        [ProtoMember(26, IsRequired = true, Name = @"Word_AD3", DataFormat = DataFormat.Default)]
        public string Word_AD3 {
            get { return _Word_AD3; }
            set { _Word_AD3 = value; }
        }
        private int _MaxNum;

        /// <summary>
        /// MaxNum sits at tag 27 between strings. Its wire type comes from its C# type, so turning
        /// it into a string while keeping tag 27 would leave earlier rows holding a varint where a
        /// length-prefixed value is expected.
        /// </summary>
        [ProtoMember(27, IsRequired = true, Name = @"MaxNum", DataFormat = DataFormat.TwosComplement)]
        public int MaxNum {
            get { return _MaxNum; }
            set { _MaxNum = value; }
        }
        private string _Description;

        [ProtoMember(28, IsRequired = true, Name = @"Description", DataFormat = DataFormat.Default)]
        public string Description {
            get { return _Description; }
            set { _Description = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Returns the store kept in extensionObject, allocating it only when createIfMissing
            // is true. protobuf-net asks for it when it meets a tag outside 1 to 28.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
