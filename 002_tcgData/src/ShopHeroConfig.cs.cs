/*
 * Declares ShopHeroConfig, an eight-property protobuf-net record mixing ints and strings at tags 1
 * to 8. It is read and written by tag number and has no logic of its own. Its Rmb, Gold,
 * Recommend, Name and Group members share names with ShopCardConfig members, but they use
 * different tag numbers, so the two messages are not interchangeable on the wire.
 */
using System;

namespace tcgData
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = "ShopHeroConfig")]
    public class ShopHeroConfig : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unset or absent fields read as 0 for the ints and null for the three strings.
        /// </summary>
        private int _ID;
        private int _Rmb;
        private int _Gold;
        private string _Atlas;
        private string _Icon;
        private int _Recommend;
        private string _Name;
        private int _Group;

        public ShopHeroConfig() { }

        /// <summary>
        /// Tags 1 to 8 follow declaration order. Changing any of them makes existing data decode
        /// into the wrong members.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Rmb (tag 2) and Gold (tag 3) are stored as given, and this class checks neither their
        /// sign nor any relation between them.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = "Rmb", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Rmb
        {
            get { return _Rmb; }
            set { _Rmb = value; }
        }

        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = "Gold", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Gold
        {
            get { return _Gold; }
            set { _Gold = value; }
        }

        /// <summary>
        /// Atlas and Icon are raw strings at tags 4 and 5. The class does not check that they are
        /// set or that they refer to anything.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = "Atlas", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Atlas
        {
            get { return _Atlas; }
            set { _Atlas = value; }
        }

        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = "Icon", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = "Recommend", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Recommend
        {
            get { return _Recommend; }
            set { _Recommend = value; }
        }

        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = "Name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Group is the last tag, 8. It is a plain int, and any link to ShopTabNameConfig.Group is
        /// made by callers.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired = true, Name = "Group", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Group
        {
            get { return _Group; }
            set { _Group = value; }
        }

        #region IExtensible
        /// <summary>
        /// No extension store, so unknown tags in the input are dropped.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        #endregion
    }

}
