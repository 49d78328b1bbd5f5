/*
 * Declares ShopItemConfig, an all-int protobuf-net record of eight properties at tags 1 to 8. Each
 * property is a plain field accessor. Unlike the other records here, tag 1 holds Index and ID
 * moves to tag 2.
 */
using System;

namespace tcgData
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = "ShopItemConfig")]
    public class ShopItemConfig : ProtoBuf.IExtensible
    {
        /// <summary>
        /// All eight fields are ints that default to 0 when their tag is missing, so an absent
        /// IsHide reads the same as an explicit 0.
        /// </summary>
        private int _Index;
        private int _ID;
        private int _ItemNum;
        private int _Rmb;
        private int _Gold;
        private int _Recommend;
        private int _Group;
        private int _IsHide;

        public ShopItemConfig() { }

        /// <summary>
        /// Index takes tag 1 and ID takes tag 2. Tooling that assumes ID is always the first field
        /// would read Index instead.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Index", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = "ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// ItemNum is a single count at tag 3. Nothing stops it from being 0 or negative.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = "ItemNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ItemNum
        {
            get { return _ItemNum; }
            set { _ItemNum = value; }
        }

        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = "Rmb", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Rmb
        {
            get { return _Rmb; }
            set { _Rmb = value; }
        }

        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = "Gold", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Gold
        {
            get { return _Gold; }
            set { _Gold = value; }
        }

        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = "Recommend", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Recommend
        {
            get { return _Recommend; }
            set { _Recommend = value; }
        }

        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = "Group", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Group
        {
            get { return _Group; }
            set { _Group = value; }
        }

        /// <summary>
        /// IsHide is an int, not a bool, so any nonzero value, not just 1, is stored and written as
        /// a varint. How it is read is up to callers.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired = true, Name = "IsHide", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int IsHide
        {
            get { return _IsHide; }
            set { _IsHide = value; }
        }

        #region IExtensible
        /// <summary>
        /// Null extension object: fields with unrecognized tags are not kept.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        #endregion
    }

}
