/*
 * Carries one record of thirty-one members, twenty-three ints and eight strings, which
 * protobuf-net converts to and from its binary format. The serializer builds the object with the
 * public constructor and then sets each property by member number. Members 16 to 25 alternate
 * Reward and RewardNum fields in five numbered pairs. The class keeps them as separate flat
 * properties and does no combining, validation or time handling itself.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace tcgData
{
    [System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityConfig")]
    public class ActivityConfig : global::ProtoBuf.IExtensible
    {
        public ActivityConfig() {}
        
        private int _ID;
        /// <summary>
        /// Because IsRequired is true, an ID of 0 is still written as key 0x08 followed by 0x00
        /// instead of being omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _OpenType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"OpenType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OpenType
        {
            get { return _OpenType; }
            set { _OpenType = value; }
        }
        private int _OpenDate;
        /// <summary>
        /// OpenDate is stored as an int, unlike the string date fields in ADConfig; this class does
        /// not convert it to any date type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"OpenDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OpenDate
        {
            get { return _OpenDate; }
            set { _OpenDate = value; }
        }
        private int _Duration;
        /// <summary>
        /// Duration is a raw int with no unit or range check here. A negative value is legal and
        /// encodes as a ten-byte varint, because TwosComplement sign-extends it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Duration
        {
            get { return _Duration; }
            set { _Duration = value; }
        }
        private int _ActivityType;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ActivityType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ActivityType
        {
            get { return _ActivityType; }
            set { _ActivityType = value; }
        }
        private int _UnlockLv;
        /// <summary>
        /// UnlockLv holds any int; no comparison against a level happens in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"UnlockLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int UnlockLv
        {
            get { return _UnlockLv; }
            set { _UnlockLv = value; }
        }
        private int _RewardMailShowId;
        /// <summary>
        /// RewardMailShowId and ReturnReward are plain ints, and no lookup is performed on them
        /// here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"RewardMailShowId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardMailShowId
        {
            get { return _RewardMailShowId; }
            set { _RewardMailShowId = value; }
        }
        private int _ReturnReward;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"ReturnReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ReturnReward
        {
            get { return _ReturnReward; }
            set { _ReturnReward = value; }
        }
        private int _Var;
        /// <summary>
        /// The use of Var and Var2 is not defined in this class; both are written every time, even
        /// at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Var", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Var
        {
            get { return _Var; }
            set { _Var = value; }
        }
        private int _Var2;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Var2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Var2
        {
            get { return _Var2; }
            set { _Var2 = value; }
        }
        private string _GoodsID;
        /// <summary>
        /// GoodsID is kept as a string, not an int, so its value is length-prefixed UTF-8 and
        /// numeric text is not parsed.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"GoodsID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string GoodsID
        {
            get { return _GoodsID; }
            set { _GoodsID = value; }
        }
        private int _StartTime;
        /// <summary>
        /// StartTime and EndTime are ints on the wire. A large positive value such as 1,000,000,000
        /// takes five varint bytes, since each byte carries seven bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"StartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }
        private int _EndTime;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        private string _MultipleType;
        /// <summary>
        /// MultipleType is a string, while Multiple, the next member, is an int; the class does not
        /// tie one to the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"MultipleType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string MultipleType
        {
            get { return _MultipleType; }
            set { _MultipleType = value; }
        }
        private int _Multiple;
        /// <summary>
        /// Member 15 is the last whose key fits in one byte: (15 &lt;&lt; 3) | 0 = 120, which is
        /// below 128.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Multiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Multiple
        {
            get { return _Multiple; }
            set { _Multiple = value; }
        }
        private int _Reward1;
        /// <summary>
        /// From member 16 on, every key needs two varint bytes: (16 &lt;&lt; 3) | 0 = 128, written
        /// as 0x80 0x01. Reward1 here and RewardNum1 at 17 begin the alternating run that ends with
        /// RewardNum5 at 25.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Reward1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward1
        {
            get { return _Reward1; }
            set { _Reward1 = value; }
        }
        private int _RewardNum1;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"RewardNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum1
        {
            get { return _RewardNum1; }
            set { _RewardNum1 = value; }
        }
        private int _Reward2;
        /// <summary>
        /// Each RewardN sits at an even number and its RewardNumN at the following odd number.
        /// Inserting a member into this run needs fresh numbers, because reusing a number makes old
        /// data decode into the wrong property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"Reward2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward2
        {
            get { return _Reward2; }
            set { _Reward2 = value; }
        }
        private int _RewardNum2;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"RewardNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum2
        {
            get { return _RewardNum2; }
            set { _RewardNum2 = value; }
        }
        private int _Reward3;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"Reward3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward3
        {
            get { return _Reward3; }
            set { _Reward3 = value; }
        }
        private int _RewardNum3;
        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"RewardNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum3
        {
            get { return _RewardNum3; }
            set { _RewardNum3 = value; }
        }
        private int _Reward4;
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"Reward4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward4
        {
            get { return _Reward4; }
            set { _Reward4 = value; }
        }
        private int _RewardNum4;
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"RewardNum4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum4
        {
            get { return _RewardNum4; }
            set { _RewardNum4 = value; }
        }
        private int _Reward5;
        [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"Reward5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Reward5
        {
            get { return _Reward5; }
            set { _Reward5 = value; }
        }
        private int _RewardNum5;
        [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"RewardNum5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum5
        {
            get { return _RewardNum5; }
            set { _RewardNum5 = value; }
        }
        private string _Title;
        /// <summary>
        /// Members 26 to 31 are all strings. A string key uses wire type 2, so member 26 gives (26
        /// &lt;&lt; 3) | 2 = 210, written as 0xD2 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"Title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        private string _Description;
        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"Description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private string _BgIcon;
        [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"BgIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BgIcon
        {
            get { return _BgIcon; }
            set { _BgIcon = value; }
        }
        private string _SystemIcon;
        [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"SystemIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SystemIcon
        {
            get { return _SystemIcon; }
            set { _SystemIcon = value; }
        }
        private string _TypeIcon;
        [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"TypeIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string TypeIcon
        {
            get { return _TypeIcon; }
            set { _TypeIcon = value; }
        }
        private string _Jump2UI;
        /// <summary>
        /// Jump2UI is held as text; the class does not resolve or check what it names.
        /// </summary>
        [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"Jump2UI", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Jump2UI
        {
            get { return _Jump2UI; }
            set { _Jump2UI = value; }
        }
        /// <summary>
        /// Returning null means there is no extension store, so undeclared field numbers read from
        /// input, such as any above 31, are not retained.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
    }
}
