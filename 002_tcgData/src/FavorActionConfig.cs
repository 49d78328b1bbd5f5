/*
 * Holds one favor action row for protobuf-net to map by tag: an ID, a name string at tag 2 and
 * eight ints. No member adds logic, so costs, favor values and rewards are stored and written
 * exactly as set.
 */
using System;
using ProtoBuf;

namespace tcgData {
    /// <summary>
    /// One row of the FavorActionConfig table, 9 ints and 1 string on tags 1 to 10. Ints are always
    /// written; a string only when it is not null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FavorActionConfig")]
    public class FavorActionConfig : IExtensible {
        private int _ID;

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Name;

        [ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// Icon is an int here rather than a string, so it is written as a varint on tag 3 with key
        /// byte 0x18.
        /// </summary>
        private int _Icon;

        [ProtoMember(3, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.TwosComplement)]
        public int Icon {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private int _Alignment;

        [ProtoMember(4, IsRequired = true, Name = @"Alignment", DataFormat = DataFormat.TwosComplement)]
        public int Alignment {
            get { return _Alignment; }
            set { _Alignment = value; }
        }
        private int _Cost;

        [ProtoMember(5, IsRequired = true, Name = @"Cost", DataFormat = DataFormat.TwosComplement)]
        public int Cost {
            get { return _Cost; }
            set { _Cost = value; }
        }
        /// <summary>
        /// Cost and CostVitality at tags 5 and 6 are separate varints. A reader whose input lacks
        /// either leaves it at 0, which is also what a written 0 decodes to.
        /// </summary>
        private int _CostVitality;

        [ProtoMember(6, IsRequired = true, Name = @"CostVitality", DataFormat = DataFormat.TwosComplement)]
        public int CostVitality {
            get { return _CostVitality; }
            set { _CostVitality = value; }
        }
        private int _Favor;

        [ProtoMember(7, IsRequired = true, Name = @"Favor", DataFormat = DataFormat.TwosComplement)]
        public int Favor {
            get { return _Favor; }
            set { _Favor = value; }
        }
        private int _FavorLevel;

        [ProtoMember(8, IsRequired = true, Name = @"FavorLevel", DataFormat = DataFormat.TwosComplement)]
        public int FavorLevel {
            get { return _FavorLevel; }
            set { _FavorLevel = value; }
        }
        /// <summary>
        /// RewardId and RewardNum at tags 9 and 10 form a pair only by position; nothing in this
        /// class keeps them consistent.
        /// </summary>
        private int _RewardId;

        [ProtoMember(9, IsRequired = true, Name = @"RewardId", DataFormat = DataFormat.TwosComplement)]
        public int RewardId {
            get { return _RewardId; }
            set { _RewardId = value; }
        }
        private int _RewardNum;

        [ProtoMember(10, IsRequired = true, Name = @"RewardNum", DataFormat = DataFormat.TwosComplement)]
        public int RewardNum {
            get { return _RewardNum; }
            set { _RewardNum = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags, so the serializer can write them back after a read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Returns the store that protobuf-net uses for tags above 10 or otherwise undeclared.
            // It is allocated only when createIfMissing is true.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
