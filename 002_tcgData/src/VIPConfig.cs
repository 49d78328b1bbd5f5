/*
 * Holds one table row for protobuf-net, mapping each property to a fixed tag number through its
 * ProtoMember attribute. The tags fall into three bands. Tags 1 and 2 come first, then four
 * alternating pairs on tags 3 to 10, then eight ints on tags 11 to 18 whose names reappear with a
 * _Format suffix on tags 19 to 26. The serializer sets properties through their setters on read
 * and writes them in ascending tag order. It keeps undeclared tags in the extension object so that
 * they survive a round trip.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the VIPConfig table, 18 ints and 8 strings on tags 1 to 26. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"VIPConfig")]
    public class VIPConfig : IExtensible {
        /// <summary>
        /// ID and VipPoint, like every int here, are TwosComplement varints. A VipPoint of 1000
        /// encodes in two bytes after its key, while a negative one takes ten.
        /// </summary>
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _VipPoint;

        [ProtoMember(2, IsRequired = true, Name = @"VipPoint", DataFormat = DataFormat.TwosComplement)]
        public int VipPoint {
            get { return _VipPoint; }
            set { _VipPoint = value; }
        }
        /// <summary>
        /// Reward1 to Reward4 and Reward_Item1 to Reward_Item4 alternate on tags 3 to 10, so
        /// RewardN sits on tag 2N+1 and Reward_ItemN on tag 2N+2; for N = 3 that gives tags 7 and
        /// 8.
        /// </summary>
        private int _Reward1;

        [ProtoMember(3, IsRequired = true, Name = @"Reward1", DataFormat = DataFormat.TwosComplement)]
        public int Reward1 {
            get { return _Reward1; }
            set { _Reward1 = value; }
        }
        private int _Reward_Item1;

        [ProtoMember(4, IsRequired = true, Name = @"Reward_Item1", DataFormat = DataFormat.TwosComplement)]
        public int Reward_Item1 {
            get { return _Reward_Item1; }
            set { _Reward_Item1 = value; }
        }
        private int _Reward2;

        [ProtoMember(5, IsRequired = true, Name = @"Reward2", DataFormat = DataFormat.TwosComplement)]
        public int Reward2 {
            get { return _Reward2; }
            set { _Reward2 = value; }
        }
        private int _Reward_Item2;

        [ProtoMember(6, IsRequired = true, Name = @"Reward_Item2", DataFormat = DataFormat.TwosComplement)]
        public int Reward_Item2 {
            get { return _Reward_Item2; }
            set { _Reward_Item2 = value; }
        }
        private int _Reward3;

        [ProtoMember(7, IsRequired = true, Name = @"Reward3", DataFormat = DataFormat.TwosComplement)]
        public int Reward3 {
            get { return _Reward3; }
            set { _Reward3 = value; }
        }
        private int _Reward_Item3;

        [ProtoMember(8, IsRequired = true, Name = @"Reward_Item3", DataFormat = DataFormat.TwosComplement)]
        public int Reward_Item3 {
            get { return _Reward_Item3; }
            set { _Reward_Item3 = value; }
        }
        private int _Reward4;

        [ProtoMember(9, IsRequired = true, Name = @"Reward4", DataFormat = DataFormat.TwosComplement)]
        public int Reward4 {
            get { return _Reward4; }
            set { _Reward4 = value; }
        }
        private int _Reward_Item4;

        [ProtoMember(10, IsRequired = true, Name = @"Reward_Item4", DataFormat = DataFormat.TwosComplement)]
        public int Reward_Item4 {
            get { return _Reward_Item4; }
            set { _Reward_Item4 = value; }
        }
        /// <summary>
        /// From here on, each int on tag T has a string partner, named with _Format, on tag T + 8.
        /// For example, Vitality_Buy is on 11 and Vitality_Buy_Format on 19, and Stair_Chest is on
        /// 18 and Stair_Chest_Format on 26. The class keeps each pair as separate values and never
        /// fills one from the other.
        /// </summary>
        private int _Vitality_Buy;

        [ProtoMember(11, IsRequired = true, Name = @"Vitality_Buy", DataFormat = DataFormat.TwosComplement)]
        public int Vitality_Buy {
            get { return _Vitality_Buy; }
            set { _Vitality_Buy = value; }
        }
        private int _Guild_Change;

        [ProtoMember(12, IsRequired = true, Name = @"Guild_Change", DataFormat = DataFormat.TwosComplement)]
        public int Guild_Change {
            get { return _Guild_Change; }
            set { _Guild_Change = value; }
        }
        private int _Favor_Change;

        [ProtoMember(13, IsRequired = true, Name = @"Favor_Change", DataFormat = DataFormat.TwosComplement)]
        public int Favor_Change {
            get { return _Favor_Change; }
            set { _Favor_Change = value; }
        }
        private int _Draw_Soul;

        [ProtoMember(14, IsRequired = true, Name = @"Draw_Soul", DataFormat = DataFormat.TwosComplement)]
        public int Draw_Soul {
            get { return _Draw_Soul; }
            set { _Draw_Soul = value; }
        }
        private int _Quest_Challenge;

        [ProtoMember(15, IsRequired = true, Name = @"Quest_Challenge", DataFormat = DataFormat.TwosComplement)]
        public int Quest_Challenge {
            get { return _Quest_Challenge; }
            set { _Quest_Challenge = value; }
        }
        private int _Stage_Refresh;

        /// <summary>
        /// Tags 16 and up need a two-byte key, since 16 &lt;&lt; 3 is 128, past the one-byte varint
        /// limit of 127.
        /// </summary>
        [ProtoMember(16, IsRequired = true, Name = @"Stage_Refresh", DataFormat = DataFormat.TwosComplement)]
        public int Stage_Refresh {
            get { return _Stage_Refresh; }
            set { _Stage_Refresh = value; }
        }
        private int _Sign;

        [ProtoMember(17, IsRequired = true, Name = @"Sign", DataFormat = DataFormat.TwosComplement)]
        public int Sign {
            get { return _Sign; }
            set { _Sign = value; }
        }
        private int _Stair_Chest;

        [ProtoMember(18, IsRequired = true, Name = @"Stair_Chest", DataFormat = DataFormat.TwosComplement)]
        public int Stair_Chest {
            get { return _Stair_Chest; }
            set { _Stair_Chest = value; }
        }
        /// <summary>
        /// The _Format strings use DataFormat.Default, which writes wire type 2, a varint length
        /// and then the UTF-8 bytes. A 10-byte string on tag 19 therefore costs 2 key bytes (key
        /// 154), 1 length byte and 10 data bytes.
        /// </summary>
        private string _Vitality_Buy_Format;

        [ProtoMember(19, IsRequired = true, Name = @"Vitality_Buy_Format", DataFormat = DataFormat.Default)]
        public string Vitality_Buy_Format {
            get { return _Vitality_Buy_Format; }
            set { _Vitality_Buy_Format = value; }
        }
        private string _Guild_Change_Format;

        [ProtoMember(20, IsRequired = true, Name = @"Guild_Change_Format", DataFormat = DataFormat.Default)]
        public string Guild_Change_Format {
            get { return _Guild_Change_Format; }
            set { _Guild_Change_Format = value; }
        }
        private string _Favor_Change_Format;

        [ProtoMember(21, IsRequired = true, Name = @"Favor_Change_Format", DataFormat = DataFormat.Default)]
        public string Favor_Change_Format {
            get { return _Favor_Change_Format; }
            set { _Favor_Change_Format = value; }
        }
        private string _Draw_Soul_Format;

        [ProtoMember(22, IsRequired = true, Name = @"Draw_Soul_Format", DataFormat = DataFormat.Default)]
        public string Draw_Soul_Format {
            get { return _Draw_Soul_Format; }
            set { _Draw_Soul_Format = value; }
        }
        private string _Quest_Challenge_Format;

        [ProtoMember(23, IsRequired = true, Name = @"Quest_Challenge_Format", DataFormat = DataFormat.Default)]
        public string Quest_Challenge_Format {
            get { return _Quest_Challenge_Format; }
            set { _Quest_Challenge_Format = value; }
        }
        private string _Stage_Refresh_Format;

        [ProtoMember(24, IsRequired = true, Name = @"Stage_Refresh_Format", DataFormat = DataFormat.Default)]
        public string Stage_Refresh_Format {
            get { return _Stage_Refresh_Format; }
            set { _Stage_Refresh_Format = value; }
        }
        private string _Sign_Format;

        [ProtoMember(25, IsRequired = true, Name = @"Sign_Format", DataFormat = DataFormat.Default)]
        public string Sign_Format {
            get { return _Sign_Format; }
            set { _Sign_Format = value; }
        }
        /// <summary>
        /// Tag 26 is the last one used. A new column needs an unused tag such as 27, because
        /// renumbering an existing tag makes stored rows decode into the wrong property.
        /// </summary>
        private string _Stair_Chest_Format;

        [ProtoMember(26, IsRequired = true, Name = @"Stair_Chest_Format", DataFormat = DataFormat.Default)]
        public string Stair_Chest_Format {
            get { return _Stair_Chest_Format; }
            set { _Stair_Chest_Format = value; }
        }
        /// <summary>
        /// Null until an undeclared tag turns up on read. The helper gets the field by ref so it
        /// can create and store the extension when createIfMissing is true, and leave it null
        /// otherwise.
        /// </summary>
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
