/*
 * Defines two protobuf-net records, SevenDepositConfig and SevenLoginConfig. Each is a flat set of
 * int properties over private fields and has no logic of its own. A serializer creates an instance
 * with the public parameterless constructor, fills it by tag number, and writes it back the same
 * way. No member reads another, so the properties can be set or read in any order. Rewards come as
 * RewardN/RewardNumN pairs, five per deposit record, and items come as ItemIdN/ItemNumN pairs,
 * four per login record.
 */
using System;

namespace tcgData
{
    /// <summary>
    /// [Serializable] lets .NET field-based serializers copy the private fields. The ProtoContract
    /// Name only names the message in protobuf-net schema output, because the wire carries tag
    /// numbers and no names.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = "SevenDepositConfig")]
    public class SevenDepositConfig : ProtoBuf.IExtensible
    {
        /// <summary>
        /// None of these fields is initialized, so any tag missing from the input leaves its value
        /// at 0. A value of 0 read back cannot be told apart from an absent field.
        /// </summary>
        private int _ID;
        private int _Day;
        private int _Num;
        private int _Reward1;
        private int _RewardNum1;
        private int _Reward2;
        private int _RewardNum2;
        private int _Reward3;
        private int _RewardNum3;
        private int _Reward4;
        private int _RewardNum4;
        private int _Reward5;
        private int _RewardNum5;

        /// <summary>
        /// protobuf-net uses this parameterless constructor to create instances while
        /// deserializing. Removing it, or giving the class only constructors with parameters, would
        /// stop reading from working.
        /// </summary>
        public SevenDepositConfig() { }

        /// <summary>
        /// Tag 1 identifies ID on the wire. Tags 1 to 13 in this class must stay unique and
        /// unchanged, or data already saved will load into the wrong properties. IsRequired = true
        /// writes the value even when it is 0. TwosComplement writes a plain varint, so a negative
        /// value takes ten bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = "Day", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Day
        {
            get { return _Day; }
            set { _Day = value; }
        }

        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = "Num", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }

        /// <summary>
        /// Rewards fill tags 4 to 13 in pairs. For N from 1 to 5, RewardN sits at tag 2N+2 and
        /// RewardNumN at tag 2N+3. For example, Reward3 is tag 8 and RewardNum3 is tag 9.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = "Reward1", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Reward1
        {
            get { return _Reward1; }
            set { _Reward1 = value; }
        }

        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = "RewardNum1", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum1
        {
            get { return _RewardNum1; }
            set { _RewardNum1 = value; }
        }

        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = "Reward2", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Reward2
        {
            get { return _Reward2; }
            set { _Reward2 = value; }
        }

        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = "RewardNum2", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum2
        {
            get { return _RewardNum2; }
            set { _RewardNum2 = value; }
        }

        [ProtoBuf.ProtoMember(8, IsRequired = true, Name = "Reward3", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Reward3
        {
            get { return _Reward3; }
            set { _Reward3 = value; }
        }

        [ProtoBuf.ProtoMember(9, IsRequired = true, Name = "RewardNum3", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum3
        {
            get { return _RewardNum3; }
            set { _RewardNum3 = value; }
        }

        [ProtoBuf.ProtoMember(10, IsRequired = true, Name = "Reward4", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Reward4
        {
            get { return _Reward4; }
            set { _Reward4 = value; }
        }

        [ProtoBuf.ProtoMember(11, IsRequired = true, Name = "RewardNum4", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum4
        {
            get { return _RewardNum4; }
            set { _RewardNum4 = value; }
        }

        [ProtoBuf.ProtoMember(12, IsRequired = true, Name = "Reward5", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Reward5
        {
            get { return _Reward5; }
            set { _Reward5 = value; }
        }

        [ProtoBuf.ProtoMember(13, IsRequired = true, Name = "RewardNum5", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int RewardNum5
        {
            get { return _RewardNum5; }
            set { _RewardNum5 = value; }
        }

        #region IExtensible
        /// <summary>
        /// Returning null gives protobuf-net nowhere to keep fields with unrecognized tags, and
        /// createIfMissing is ignored. Such fields are dropped on read and are not written back
        /// out.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        #endregion
    }

    /// <summary>
    /// Follows the same pattern as SevenDepositConfig: ID at tag 1, then four ItemIdN/ItemNumN
    /// pairs at tags 2 through 9.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = "SevenLoginConfig")]
    public class SevenLoginConfig : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Fields left unset, or missing from the input, stay 0.
        /// </summary>
        private int _ID;
        private int _ItemId1;
        private int _ItemNum1;
        private int _ItemId2;
        private int _ItemNum2;
        private int _ItemId3;
        private int _ItemNum3;
        private int _ItemId4;
        private int _ItemNum4;

        public SevenLoginConfig() { }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// ItemIdN sits at tag 2N and ItemNumN at tag 2N+1. For example, ItemId4 is tag 8 and
        /// ItemNum4 is tag 9.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = "ItemId1", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ItemId1
        {
            get { return _ItemId1; }
            set { _ItemId1 = value; }
        }

        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = "ItemNum1", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum1
        {
            get { return _ItemNum1; }
            set { _ItemNum1 = value; }
        }

        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = "ItemId2", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ItemId2
        {
            get { return _ItemId2; }
            set { _ItemId2 = value; }
        }

        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = "ItemNum2", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum2
        {
            get { return _ItemNum2; }
            set { _ItemNum2 = value; }
        }

        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = "ItemId3", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ItemId3
        {
            get { return _ItemId3; }
            set { _ItemId3 = value; }
        }

        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = "ItemNum3", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum3
        {
            get { return _ItemNum3; }
            set { _ItemNum3 = value; }
        }

        [ProtoBuf.ProtoMember(8, IsRequired = true, Name = "ItemId4", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ItemId4
        {
            get { return _ItemId4; }
            set { _ItemId4 = value; }
        }

        [ProtoBuf.ProtoMember(9, IsRequired = true, Name = "ItemNum4", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum4
        {
            get { return _ItemNum4; }
            set { _ItemNum4 = value; }
        }

        #region IExtensible
        /// <summary>
        /// Null means unknown tags are discarded. Re-serializing a record read from data that had
        /// extra fields loses those fields.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        #endregion
    }

}
