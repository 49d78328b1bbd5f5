/*
 * Describes one record of eleven members, three ints and eight strings, which protobuf-net maps to
 * and from its binary format by member number. Instances start empty from the public constructor
 * and receive their values through the property setters during reading. Nothing here links the
 * values to each other or interprets strings such as SubTypes or DiscountTypeIcons.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace tcgData
{
    [System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityClassConfig")]
    public class ActivityClassConfig : global::ProtoBuf.IExtensible
    {
        public ActivityClassConfig() {}
        
        private int _ID;
        /// <summary>
        /// IsRequired = true makes the serializer write the value even when it equals the default,
        /// so an ID of 0 still costs two bytes: key 0x08, then 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Type;
        /// <summary>
        /// TwosComplement writes the int as a plain varint. For example, 300 becomes the two bytes
        /// 0xAC 0x02, while any negative value is sign-extended and takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        private string _SubTypes;
        /// <summary>
        /// SubTypes is one length-prefixed string; this class does not split or convert it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"SubTypes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SubTypes
        {
            get { return _SubTypes; }
            set { _SubTypes = value; }
        }
        private string _ActivityTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ActivityTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ActivityTime
        {
            get { return _ActivityTime; }
            set { _ActivityTime = value; }
        }
        private string _Description;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private string _Title;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        private string _BGIcon;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"BGIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BGIcon
        {
            get { return _BGIcon; }
            set { _BGIcon = value; }
        }
        private string _BannerName;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"BannerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BannerName
        {
            get { return _BannerName; }
            set { _BannerName = value; }
        }
        private string _InnerDescription;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"InnerDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string InnerDescription
        {
            get { return _InnerDescription; }
            set { _InnerDescription = value; }
        }
        private string _DiscountTypeIcons;
        /// <summary>
        /// Member numbers run from 1 to 11 with no gaps, and all are below 16, so each key fits in
        /// one byte. A new member needs a number not yet used here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"DiscountTypeIcons", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string DiscountTypeIcons
        {
            get { return _DiscountTypeIcons; }
            set { _DiscountTypeIcons = value; }
        }
        private int _BannerPriority;
        /// <summary>
        /// BannerPriority, like the other ints, accepts any value; nothing here clamps or validates
        /// it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"BannerPriority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BannerPriority
        {
            get { return _BannerPriority; }
            set { _BannerPriority = value; }
        }
        /// <summary>
        /// With no extension object, fields the class does not declare are not kept when a record
        /// is read and written back.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return null; }
    }
}
