/*
 * Defines one StairConfig row as a protobuf-net contract. It has a few strings near the front and
 * at tag 10, then star counts, then six Reward and RewardNum int pairs on tags 11 to 22. The
 * serializer fills an instance by calling the setters tag by tag on read and pulls values through
 * the getters on write. Every property stores directly into its backing field. Data on tags
 * outside 1 to 22 is held in extensionObject between a read and a later write.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the StairConfig table, 18 ints and 4 strings on tags 1 to 22. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StairConfig")]
    public class StairConfig : IExtensible {
        /// <summary>
        /// All backing fields start at 0 or null, because the class defines no constructor or
        /// initializers.
        /// </summary>
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _BattleName;

        [ProtoMember(2, IsRequired = true, Name = @"BattleName", DataFormat = DataFormat.Default)]
        public string BattleName {
            get { return _BattleName; }
            set { _BattleName = value; }
        }
        private string _StairRank;

        [ProtoMember(3, IsRequired = true, Name = @"StairRank", DataFormat = DataFormat.Default)]
        public string StairRank {
            get { return _StairRank; }
            set { _StairRank = value; }
        }
        private string _TreasureBox;

        [ProtoMember(4, IsRequired = true, Name = @"TreasureBox", DataFormat = DataFormat.Default)]
        public string TreasureBox {
            get { return _TreasureBox; }
            set { _TreasureBox = value; }
        }
        private int _RankNum;

        [ProtoMember(5, IsRequired = true, Name = @"RankNum", DataFormat = DataFormat.TwosComplement)]
        public int RankNum {
            get { return _RankNum; }
            set { _RankNum = value; }
        }
        private int _Star;

        /// <summary>
        /// Star, LostStar and AddStar are separate ints. No code here keeps LostStar or AddStar
        /// within Star or non-negative, and a negative value costs ten bytes under TwosComplement.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"Star", DataFormat = DataFormat.TwosComplement)]
        public int Star {
            get { return _Star; }
            set { _Star = value; }
        }
        private int _LostStar;

        [ProtoMember(7, IsRequired = true, Name = @"LostStar", DataFormat = DataFormat.TwosComplement)]
        public int LostStar {
            get { return _LostStar; }
            set { _LostStar = value; }
        }
        private int _AddStar;

        [ProtoMember(8, IsRequired = true, Name = @"AddStar", DataFormat = DataFormat.TwosComplement)]
        public int AddStar {
            get { return _AddStar; }
            set { _AddStar = value; }
        }
        private int _GuildChangeSoul;

        [ProtoMember(9, IsRequired = true, Name = @"GuildChangeSoul", DataFormat = DataFormat.TwosComplement)]
        public int GuildChangeSoul {
            get { return _GuildChangeSoul; }
            set { _GuildChangeSoul = value; }
        }
        private string _WinItems;

        /// <summary>
        /// WinItems on tag 10 is kept as one raw string with key (10 &lt;&lt; 3) | 2 = 82; this
        /// class does not split or parse it.
        /// </summary>
        [ProtoMember(10, IsRequired = true, Name = @"WinItems", DataFormat = DataFormat.Default)]
        public string WinItems {
            get { return _WinItems; }
            set { _WinItems = value; }
        }
        private int _Reward1;

        /// <summary>
        /// Reward1 and RewardNum1 form a pair only by name and tag order: 11 with 12, 13 with 14,
        /// and so on up to 21 with 22. The class does not check that both halves are set together.
        /// </summary>
        [ProtoMember(11, IsRequired = true, Name = @"Reward1", DataFormat = DataFormat.TwosComplement)]
        public int Reward1 {
            get { return _Reward1; }
            set { _Reward1 = value; }
        }
        private int _RewardNum1;

        [ProtoMember(12, IsRequired = true, Name = @"RewardNum1", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum1 {
            get { return _RewardNum1; }
            set { _RewardNum1 = value; }
        }
        private int _Reward2;

        [ProtoMember(13, IsRequired = true, Name = @"Reward2", DataFormat = DataFormat.TwosComplement)]
        public int Reward2 {
            get { return _Reward2; }
            set { _Reward2 = value; }
        }
        private int _RewardNum2;

        [ProtoMember(14, IsRequired = true, Name = @"RewardNum2", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum2 {
            get { return _RewardNum2; }
            set { _RewardNum2 = value; }
        }
        private int _Reward3;

        [ProtoMember(15, IsRequired = true, Name = @"Reward3", DataFormat = DataFormat.TwosComplement)]
        public int Reward3 {
            get { return _Reward3; }
            set { _Reward3 = value; }
        }
        private int _RewardNum3;

        /// <summary>
        /// From tag 16 on, field keys need two varint bytes, because (16 &lt;&lt; 3) | 0 = 128 is
        /// one past the 127 a single byte can hold. RewardNum3 and every later field each spend an
        /// extra byte per row.
        /// </summary>
        [ProtoMember(16, IsRequired = true, Name = @"RewardNum3", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum3 {
            get { return _RewardNum3; }
            set { _RewardNum3 = value; }
        }
        private int _Reward4;

        [ProtoMember(17, IsRequired = true, Name = @"Reward4", DataFormat = DataFormat.TwosComplement)]
        public int Reward4 {
            get { return _Reward4; }
            set { _Reward4 = value; }
        }
        private int _RewardNum4;

        [ProtoMember(18, IsRequired = true, Name = @"RewardNum4", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum4 {
            get { return _RewardNum4; }
            set { _RewardNum4 = value; }
        }
        private int _Reward5;

        [ProtoMember(19, IsRequired = true, Name = @"Reward5", DataFormat = DataFormat.TwosComplement)]
        public int Reward5 {
            get { return _Reward5; }
            set { _Reward5 = value; }
        }
        private int _RewardNum5;

        [ProtoMember(20, IsRequired = true, Name = @"RewardNum5", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum5 {
            get { return _RewardNum5; }
            set { _RewardNum5 = value; }
        }
        private int _Reward6;

        [ProtoMember(21, IsRequired = true, Name = @"Reward6", DataFormat = DataFormat.TwosComplement)]
        public int Reward6 {
            get { return _Reward6; }
            set { _Reward6 = value; }
        }
        private int _RewardNum6;

        /// <summary>
        /// As the highest tag, 22 gives key (22 &lt;&lt; 3) | 0 = 176, written as the two bytes
        /// 0xB0 0x01.
        /// </summary>
        [ProtoMember(22, IsRequired = true, Name = @"RewardNum6", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum6 {
            get { return _RewardNum6; }
            set { _RewardNum6 = value; }
        }
        /// <summary>
        /// Stays null until the serializer first needs to store unknown fields. It is not a
        /// ProtoMember and has no tag of its own.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Hands the lazy creation to the protobuf-net helper, which writes any new object back
            // into extensionObject through the ref argument.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
