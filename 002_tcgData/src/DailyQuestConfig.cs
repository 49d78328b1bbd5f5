/*
 * Defines one daily-quest row for protobuf-net, read by tag number. ID, Condition and ConditionNum
 * come first, then the two strings, four reward and count pairs on tags 6 to 13, and the two
 * QuestEntry fields last. Properties only store and return their backing fields, so no value is
 * checked on set, and a tag absent from the data leaves its field at 0 or null.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the DailyQuestConfig table, 13 ints and 2 strings on tags 1 to 15. Ints are
    /// always written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DailyQuestConfig")]
    public class DailyQuestConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Condition;

        /// <summary>
        /// Condition and ConditionNum are separate ints on tags 2 and 3 and are filled
        /// independently on a read, so a row missing one of them leaves it at 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Condition", DataFormat = DataFormat.TwosComplement)]
        public int Condition {
            get { return _Condition; }
            set { _Condition = value; }
        }
        private int _ConditionNum;

        [ProtoMember(3, IsRequired = true, Name = @"ConditionNum", DataFormat = DataFormat.TwosComplement)]
        public int ConditionNum {
            get { return _ConditionNum; }
            set { _ConditionNum = value; }
        }
        private string _Name;

        /// <summary>
        /// Name on tag 4 uses the key 0x22, the length-delimited form; an int on that tag would use
        /// 0x20 instead.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Comment;

        [ProtoMember(5, IsRequired = true, Name = @"Comment", DataFormat = DataFormat.Default)]
        public string Comment {
            get { return _Comment; }
            set { _Comment = value; }
        }
        private int _Reward1;

        /// <summary>
        /// The four rewards take tags 6 to 13 in id-then-count order, from Reward1 on 6 and
        /// RewardNum1 on 7 through Reward4 on 12 and RewardNum4 on 13.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"Reward1", DataFormat = DataFormat.TwosComplement)]
        public int Reward1 {
            get { return _Reward1; }
            set { _Reward1 = value; }
        }
        private int _RewardNum1;

        [ProtoMember(7, IsRequired = true, Name = @"RewardNum1", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum1 {
            get { return _RewardNum1; }
            set { _RewardNum1 = value; }
        }
        private int _Reward2;

        [ProtoMember(8, IsRequired = true, Name = @"Reward2", DataFormat = DataFormat.TwosComplement)]
        public int Reward2 {
            get { return _Reward2; }
            set { _Reward2 = value; }
        }
        private int _RewardNum2;

        [ProtoMember(9, IsRequired = true, Name = @"RewardNum2", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum2 {
            get { return _RewardNum2; }
            set { _RewardNum2 = value; }
        }
        private int _Reward3;

        [ProtoMember(10, IsRequired = true, Name = @"Reward3", DataFormat = DataFormat.TwosComplement)]
        public int Reward3 {
            get { return _Reward3; }
            set { _Reward3 = value; }
        }
        private int _RewardNum3;

        [ProtoMember(11, IsRequired = true, Name = @"RewardNum3", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum3 {
            get { return _RewardNum3; }
            set { _RewardNum3 = value; }
        }
        private int _Reward4;

        [ProtoMember(12, IsRequired = true, Name = @"Reward4", DataFormat = DataFormat.TwosComplement)]
        public int Reward4 {
            get { return _Reward4; }
            set { _Reward4 = value; }
        }
        private int _RewardNum4;

        /// <summary>
        /// RewardNum4 on tag 13 has the key 0x68. A count of 1000 becomes the varint 0xE8 0x07,
        /// three bytes with the key.
        /// </summary>
        [ProtoMember(13, IsRequired = true, Name = @"RewardNum4", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum4 {
            get { return _RewardNum4; }
            set { _RewardNum4 = value; }
        }
        private int _QuestEntry;

        [ProtoMember(14, IsRequired = true, Name = @"QuestEntry", DataFormat = DataFormat.TwosComplement)]
        public int QuestEntry {
            get { return _QuestEntry; }
            set { _QuestEntry = value; }
        }
        private int _QuestEntryParameter;

        /// <summary>
        /// QuestEntryParameter on tag 15 still has a one-byte key, 0x78. Every tag of this class is
        /// below 16, so each key in this row is a single byte.
        /// </summary>
        [ProtoMember(15, IsRequired = true, Name = @"QuestEntryParameter", DataFormat = DataFormat.TwosComplement)]
        public int QuestEntryParameter {
            get { return _QuestEntryParameter; }
            set { _QuestEntryParameter = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // A row read without unknown tags leaves extensionObject null; it is built only when
            // createIfMissing asks for it.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
