/*
 * Holds one StageBuyConfig row for protobuf-net, mixing ints and strings by tag. The serializer
 * goes through the setters when reading a message and through the getters when writing one. The
 * properties do nothing beyond storing and returning their backing fields. Tags it does not know
 * are kept in extensionObject rather than lost.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the StageBuyConfig table, 6 ints and 4 strings on tags 1 to 10. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StageBuyConfig")]
    public class StageBuyConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _RMB;

        /// <summary>
        /// RMB and MONEY are independent ints. Nothing here requires either to be positive or
        /// relates one to the other, and a value such as 300 takes two varint bytes because it is
        /// above 127.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"RMB", DataFormat = DataFormat.TwosComplement)]
        public int RMB {
            get { return _RMB; }
            set { _RMB = value; }
        }
        private int _MONEY;

        [ProtoMember(3, IsRequired = true, Name = @"MONEY", DataFormat = DataFormat.TwosComplement)]
        public int MONEY {
            get { return _MONEY; }
            set { _MONEY = value; }
        }
        private int _LockStageID;

        [ProtoMember(4, IsRequired = true, Name = @"LockStageID", DataFormat = DataFormat.TwosComplement)]
        public int LockStageID {
            get { return _LockStageID; }
            set { _LockStageID = value; }
        }
        private string _StageName;

        /// <summary>
        /// Tag 5 uses the length-delimited key (5 &lt;&lt; 3) | 2 = 42. StageTips, StageIcon and
        /// RewardPreview on tags 6, 7 and 9 use the same layout.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"StageName", DataFormat = DataFormat.Default)]
        public string StageName {
            get { return _StageName; }
            set { _StageName = value; }
        }
        private string _StageTips;

        [ProtoMember(6, IsRequired = true, Name = @"StageTips", DataFormat = DataFormat.Default)]
        public string StageTips {
            get { return _StageTips; }
            set { _StageTips = value; }
        }
        private string _StageIcon;

        [ProtoMember(7, IsRequired = true, Name = @"StageIcon", DataFormat = DataFormat.Default)]
        public string StageIcon {
            get { return _StageIcon; }
            set { _StageIcon = value; }
        }
        private int _Group;

        [ProtoMember(8, IsRequired = true, Name = @"Group", DataFormat = DataFormat.TwosComplement)]
        public int Group {
            get { return _Group; }
            set { _Group = value; }
        }
        private string _RewardPreview;

        /// <summary>
        /// RewardPreview is kept as one raw string; this class does not parse any structure inside
        /// it.
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name = @"RewardPreview", DataFormat = DataFormat.Default)]
        public string RewardPreview {
            get { return _RewardPreview; }
            set { _RewardPreview = value; }
        }
        private int _RelateChapter;

        [ProtoMember(10, IsRequired = true, Name = @"RelateChapter", DataFormat = DataFormat.TwosComplement)]
        public int RelateChapter {
            get { return _RelateChapter; }
            set { _RelateChapter = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Once the extension object exists, every call returns that same object, because the
            // helper stores it through the ref field.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
