/*
 * Holds one record of 37 values as a protobuf-net message, each public property wrapping a private
 * field and tagged 1 to 37. Six members are ints written as plain varints and the other 31 are
 * strings written length-prefixed in UTF-8. The serializer fills an instance by matching each wire
 * tag to its ProtoMember and writes the members in tag order. No property validates its value or
 * refers to another, so the one rule binding the class is that tag numbers stay fixed once data
 * exists in this format.
 */
using System;
using ProtoBuf;
using tcgEnum;

namespace tcgData {
    /// <summary>
    /// The contract name labels the message for protobuf-net, and Serializable opts the type into
    /// the runtime's own serializers as well; neither changes the tag layout below.
    /// </summary>
    [Serializable, ProtoContract(Name = @"HeroSkinConfig")]
    public class HeroSkinConfig : IExtensible {
        /// <summary>
        /// Each backing field is touched only by its property, which passes values through
        /// unchanged, so a record round-trips exactly as stored.
        /// </summary>
        private int _ID;

        /// <summary>
        /// Tag 1 is fixed by the wire format: changing it makes existing data load into the wrong
        /// member. IsRequired makes protobuf-net write the value even when it is 0, and
        /// TwosComplement encodes it as a standard varint, so 300 takes two bytes while -1 takes
        /// ten.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Hero_Icon;

        /// <summary>
        /// Strings use the default length-prefixed UTF-8 encoding; because IsRequired is set, an
        /// empty string is still written, as a field of length 0, rather than left out.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Hero_Icon", DataFormat = DataFormat.Default)]
        public string Hero_Icon {
            get { return _Hero_Icon; }
            set { _Hero_Icon = value; }
        }
        private int _HeroId;

        /// <summary>
        /// HeroId is stored exactly as given; nothing here checks it against ID or against any
        /// other record.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"HeroId", DataFormat = DataFormat.TwosComplement)]
        public int HeroId {
            get { return _HeroId; }
            set { _HeroId = value; }
        }
        private string _Hero_Name;

        [ProtoMember(4, IsRequired = true, Name = @"Hero_Name", DataFormat = DataFormat.Default)]
        public string Hero_Name {
            get { return _Hero_Name; }
            set { _Hero_Name = value; }
        }
        private string _Hurt_Icon;

        [ProtoMember(5, IsRequired = true, Name = @"Hurt_Icon", DataFormat = DataFormat.Default)]
        public string Hurt_Icon {
            get { return _Hurt_Icon; }
            set { _Hurt_Icon = value; }
        }
        private string _Dead_Icon;

        [ProtoMember(6, IsRequired = true, Name = @"Dead_Icon", DataFormat = DataFormat.Default)]
        public string Dead_Icon {
            get { return _Dead_Icon; }
            set { _Dead_Icon = value; }
        }
        private string _Group_Icon;

        [ProtoMember(7, IsRequired = true, Name = @"Group_Icon", DataFormat = DataFormat.Default)]
        public string Group_Icon {
            get { return _Group_Icon; }
            set { _Group_Icon = value; }
        }
        private string _Full_Body;

        [ProtoMember(8, IsRequired = true, Name = @"Full_Body", DataFormat = DataFormat.Default)]
        public string Full_Body {
            get { return _Full_Body; }
            set { _Full_Body = value; }
        }
        private string _Face1_Icon;

        /// <summary>
        /// Face1_Icon to Face10_Icon take tags 9 to 18 in order. They are ten separate fields, not
        /// a repeated one, so code that walks them must name each property, and adding more needs
        /// new unused tags above 37.
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name = @"Face1_Icon", DataFormat = DataFormat.Default)]
        public string Face1_Icon {
            get { return _Face1_Icon; }
            set { _Face1_Icon = value; }
        }
        private string _Face2_Icon;

        [ProtoMember(10, IsRequired = true, Name = @"Face2_Icon", DataFormat = DataFormat.Default)]
        public string Face2_Icon {
            get { return _Face2_Icon; }
            set { _Face2_Icon = value; }
        }
        private string _Face3_Icon;

        [ProtoMember(11, IsRequired = true, Name = @"Face3_Icon", DataFormat = DataFormat.Default)]
        public string Face3_Icon {
            get { return _Face3_Icon; }
            set { _Face3_Icon = value; }
        }
        private string _Face4_Icon;

        [ProtoMember(12, IsRequired = true, Name = @"Face4_Icon", DataFormat = DataFormat.Default)]
        public string Face4_Icon {
            get { return _Face4_Icon; }
            set { _Face4_Icon = value; }
        }
        private string _Face5_Icon;

        [ProtoMember(13, IsRequired = true, Name = @"Face5_Icon", DataFormat = DataFormat.Default)]
        public string Face5_Icon {
            get { return _Face5_Icon; }
            set { _Face5_Icon = value; }
        }
        private string _Face6_Icon;

        [ProtoMember(14, IsRequired = true, Name = @"Face6_Icon", DataFormat = DataFormat.Default)]
        public string Face6_Icon {
            get { return _Face6_Icon; }
            set { _Face6_Icon = value; }
        }
        private string _Face7_Icon;

        [ProtoMember(15, IsRequired = true, Name = @"Face7_Icon", DataFormat = DataFormat.Default)]
        public string Face7_Icon {
            get { return _Face7_Icon; }
            set { _Face7_Icon = value; }
        }
        private string _Face8_Icon;

        [ProtoMember(16, IsRequired = true, Name = @"Face8_Icon", DataFormat = DataFormat.Default)]
        public string Face8_Icon {
            get { return _Face8_Icon; }
            set { _Face8_Icon = value; }
        }
        private string _Face9_Icon;

        [ProtoMember(17, IsRequired = true, Name = @"Face9_Icon", DataFormat = DataFormat.Default)]
        public string Face9_Icon {
            get { return _Face9_Icon; }
            set { _Face9_Icon = value; }
        }
        private string _Face10_Icon;

        [ProtoMember(18, IsRequired = true, Name = @"Face10_Icon", DataFormat = DataFormat.Default)]
        public string Face10_Icon {
            get { return _Face10_Icon; }
            set { _Face10_Icon = value; }
        }
        private string _Align_Text;

        [ProtoMember(19, IsRequired = true, Name = @"Align_Text", DataFormat = DataFormat.Default)]
        public string Align_Text {
            get { return _Align_Text; }
            set { _Align_Text = value; }
        }
        private string _Default_GroupName;

        [ProtoMember(20, IsRequired = true, Name = @"Default_GroupName", DataFormat = DataFormat.Default)]
        public string Default_GroupName {
            get { return _Default_GroupName; }
            set { _Default_GroupName = value; }
        }
        private string _OpenTalk;

        [ProtoMember(21, IsRequired = true, Name = @"OpenTalk", DataFormat = DataFormat.Default)]
        public string OpenTalk {
            get { return _OpenTalk; }
            set { _OpenTalk = value; }
        }
        private int _CardId;

        /// <summary>
        /// CardId is an int placed among strings; protobuf-net orders fields by tag number, so it
        /// is written as field 22, after OpenTalk at 21 and before Say1 at 23.
        /// </summary>
        [ProtoMember(22, IsRequired = true, Name = @"CardId", DataFormat = DataFormat.TwosComplement)]
        public int CardId {
            get { return _CardId; }
            set { _CardId = value; }
        }
        private string _Say1;

        /// <summary>
        /// Say1 to Say6 fill tags 23 to 28; like the face icons they are independent fields, so
        /// each can be set or left alone without affecting the others.
        /// </summary>
        [ProtoMember(23, IsRequired = true, Name = @"Say1", DataFormat = DataFormat.Default)]
        public string Say1 {
            get { return _Say1; }
            set { _Say1 = value; }
        }
        private string _Say2;

        [ProtoMember(24, IsRequired = true, Name = @"Say2", DataFormat = DataFormat.Default)]
        public string Say2 {
            get { return _Say2; }
            set { _Say2 = value; }
        }
        private string _Say3;

        [ProtoMember(25, IsRequired = true, Name = @"Say3", DataFormat = DataFormat.Default)]
        public string Say3 {
            get { return _Say3; }
            set { _Say3 = value; }
        }
        private string _Say4;

        [ProtoMember(26, IsRequired = true, Name = @"Say4", DataFormat = DataFormat.Default)]
        public string Say4 {
            get { return _Say4; }
            set { _Say4 = value; }
        }
        private string _Say5;

        [ProtoMember(27, IsRequired = true, Name = @"Say5", DataFormat = DataFormat.Default)]
        public string Say5 {
            get { return _Say5; }
            set { _Say5 = value; }
        }
        private string _Say6;

        [ProtoMember(28, IsRequired = true, Name = @"Say6", DataFormat = DataFormat.Default)]
        public string Say6 {
            get { return _Say6; }
            set { _Say6 = value; }
        }
        private string _Body_Area;

        /// <summary>
        /// Body_Area, Face_Area and Gal_Area are kept as raw strings at tags 29 to 31; the class
        /// does no parsing, so any format inside them is not checked here.
        /// </summary>
        [ProtoMember(29, IsRequired = true, Name = @"Body_Area", DataFormat = DataFormat.Default)]
        public string Body_Area {
            get { return _Body_Area; }
            set { _Body_Area = value; }
        }
        private string _Face_Area;

        [ProtoMember(30, IsRequired = true, Name = @"Face_Area", DataFormat = DataFormat.Default)]
        public string Face_Area {
            get { return _Face_Area; }
            set { _Face_Area = value; }
        }
        private string _Gal_Area;

        [ProtoMember(31, IsRequired = true, Name = @"Gal_Area", DataFormat = DataFormat.Default)]
        public string Gal_Area {
            get { return _Gal_Area; }
            set { _Gal_Area = value; }
        }
        private int _UnlockStage;

        /// <summary>
        /// UnlockStage, tag 32, is a plain int with no range check; a value of 0 is written like
        /// any other because IsRequired is set.
        /// </summary>
        [ProtoMember(32, IsRequired = true, Name = @"UnlockStage", DataFormat = DataFormat.TwosComplement)]
        public int UnlockStage {
            get { return _UnlockStage; }
            set { _UnlockStage = value; }
        }
        private int _UnlockFeature1;

        /// <summary>
        /// UnlockFeature1 and UnlockFeature2 (tags 33, 34) sit beside UnlockFeature1Str and
        /// UnlockFeature2Str (tags 35, 36); setting one of a pair leaves the other unchanged, so
        /// keeping them consistent is up to the caller.
        /// </summary>
        [ProtoMember(33, IsRequired = true, Name = @"UnlockFeature1", DataFormat = DataFormat.TwosComplement)]
        public int UnlockFeature1 {
            get { return _UnlockFeature1; }
            set { _UnlockFeature1 = value; }
        }
        private int _UnlockFeature2;

        [ProtoMember(34, IsRequired = true, Name = @"UnlockFeature2", DataFormat = DataFormat.TwosComplement)]
        public int UnlockFeature2 {
            get { return _UnlockFeature2; }
            set { _UnlockFeature2 = value; }
        }
        private string _UnlockFeature1Str;

        [ProtoMember(35, IsRequired = true, Name = @"UnlockFeature1Str", DataFormat = DataFormat.Default)]
        public string UnlockFeature1Str {
            get { return _UnlockFeature1Str; }
            set { _UnlockFeature1Str = value; }
        }
        private string _UnlockFeature2Str;

        [ProtoMember(36, IsRequired = true, Name = @"UnlockFeature2Str", DataFormat = DataFormat.Default)]
        public string UnlockFeature2Str {
            get { return _UnlockFeature2Str; }
            set { _UnlockFeature2Str = value; }
        }
        private string _CV_Author;

        /// <summary>
        /// CV_Author holds tag 37, the highest in use. A property may be renamed without breaking
        /// stored data as long as its tag is kept, since readers match fields by tag.
        /// </summary>
        [ProtoMember(37, IsRequired = true, Name = @"CV_Author", DataFormat = DataFormat.Default)]
        public string CV_Author {
            get { return _CV_Author; }
            set { _CV_Author = value; }
        }

        /// <summary>
        /// Returning null gives protobuf-net no extension object in which to keep fields whose tags
        /// are not declared here, so such fields are dropped when a record is read and are not
        /// written back.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
