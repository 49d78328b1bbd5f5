/*
 * Declares ShopTabNameConfig, a protobuf-net record keyed at tag 1 by Group rather than ID. It
 * also holds a GroupName string and four more ints: Order, paddingLeft, width and GridLength. Like
 * the other records, it only stores values and leaves their use to callers.
 */
using System;

namespace tcgData
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = "ShopTabNameConfig")]
    public class ShopTabNameConfig : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Absent tags leave GroupName null and the ints at 0.
        /// </summary>
        private int _Group;
        private string _GroupName;
        private int _Order;
        private int _paddingLeft;
        private int _width;
        private int _GridLength;

        public ShopTabNameConfig() { }

        /// <summary>
        /// Group matches by name the Group members of ShopCardConfig, ShopHeroConfig and
        /// ShopItemConfig. Nothing here links them, and any grouping is done by callers.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Group", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Group
        {
            get { return _Group; }
            set { _Group = value; }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = "GroupName", DataFormat = ProtoBuf.DataFormat.Default)]
        public string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; }
        }

        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = "Order", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Order
        {
            get { return _Order; }
            set { _Order = value; }
        }

        /// <summary>
        /// The wire uses only tags 4 and 5 for paddingLeft and width, so renaming these lower-case
        /// properties would not change the encoded bytes, only the generated schema names.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = "paddingLeft", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int paddingLeft
        {
            get { return _paddingLeft; }
            set { _paddingLeft = value; }
        }

        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = "width", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }

        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = "GridLength", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int GridLength
        {
            get { return _GridLength; }
            set { _GridLength = value; }
        }

        #region IExtensible
        /// <summary>
        /// Returns null, so tags other than 1 to 6 are discarded on read.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
        #endregion
    }

}
