/*
 * Holds one hero record as a protobuf-net contract with 38 required members at tags 1 to 38: six
 * ints and the rest strings. The members fall into runs by tag. ID is at 1 and two name strings at
 * 2 and 3, followed by five more strings at 4 to 8 and ten numbered Face icons at 9 to 18.
 * Align_Main and Align_Text are at 19 and 20, Default_GroupName and OpenTalk at 21 and 22, CardId
 * at 23, and Say1 to Say6 at 24 to 29. Three Area strings take 30 to 32, UnlockStage and the
 * unlock fields take 33 to 37, and CV_Author is at 38. Every property passes straight through to
 * its private field, so null strings and any int are kept as assigned.
 */
using System;
namespace tcgData
{
/// <summary>
/// The contract name matches the class name, but protobuf binary data carries only tags. Renaming a
/// member leaves encoded data readable, while changing a tag does not.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroConfig")]
public class HeroConfig : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Gives the serializer a public parameterless constructor for creating an empty instance.
    /// Until members are filled, every string is null and every int is 0.
    /// </summary>
    public HeroConfig(){}
    
    private int _ID;
    /// <summary>
    /// ID at tag 1 is a varint int. Because it is required, a record with ID 0 still writes the
    /// field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    private string _Hero_Name;
    /// <summary>
    /// Strings use DataFormat.Default, which protobuf encodes as length-prefixed UTF-8 bytes. An
    /// empty string here therefore costs two bytes: one for the tag key and one for a zero length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Hero_Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Hero_Name
    {
        get { return _Hero_Name; }
        set { _Hero_Name = value; }
    }
    private string _Tavern_Name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Tavern_Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Tavern_Name
    {
        get { return _Tavern_Name; }
        set { _Tavern_Name = value; }
    }
    private string _Hero_Icon;
    /// <summary>
    /// Tags 4 to 8 are five separate strings, each read and written on its own. Nothing in this
    /// class ties them to one another or to the Face fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Hero_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Hero_Icon
    {
        get { return _Hero_Icon; }
        set { _Hero_Icon = value; }
    }
    private string _Hurt_Icon;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Hurt_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Hurt_Icon
    {
        get { return _Hurt_Icon; }
        set { _Hurt_Icon = value; }
    }
    private string _Dead_Icon;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Dead_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Dead_Icon
    {
        get { return _Dead_Icon; }
        set { _Dead_Icon = value; }
    }
    private string _Group_Icon;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Group_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Group_Icon
    {
        get { return _Group_Icon; }
        set { _Group_Icon = value; }
    }
    private string _Full_Body;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Full_Body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Full_Body
    {
        get { return _Full_Body; }
        set { _Full_Body = value; }
    }
    private string _Face1_Icon;
    /// <summary>
    /// Face1_Icon to Face10_Icon take tags 9 to 18 in order, so FaceN sits at tag N+8. For example,
    /// Face10_Icon is at tag 18.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Face1_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face1_Icon
    {
        get { return _Face1_Icon; }
        set { _Face1_Icon = value; }
    }
    private string _Face2_Icon;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Face2_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face2_Icon
    {
        get { return _Face2_Icon; }
        set { _Face2_Icon = value; }
    }
    private string _Face3_Icon;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Face3_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face3_Icon
    {
        get { return _Face3_Icon; }
        set { _Face3_Icon = value; }
    }
    private string _Face4_Icon;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"Face4_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face4_Icon
    {
        get { return _Face4_Icon; }
        set { _Face4_Icon = value; }
    }
    private string _Face5_Icon;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Face5_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face5_Icon
    {
        get { return _Face5_Icon; }
        set { _Face5_Icon = value; }
    }
    private string _Face6_Icon;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"Face6_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face6_Icon
    {
        get { return _Face6_Icon; }
        set { _Face6_Icon = value; }
    }
    private string _Face7_Icon;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Face7_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face7_Icon
    {
        get { return _Face7_Icon; }
        set { _Face7_Icon = value; }
    }
    private string _Face8_Icon;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Face8_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face8_Icon
    {
        get { return _Face8_Icon; }
        set { _Face8_Icon = value; }
    }
    private string _Face9_Icon;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"Face9_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face9_Icon
    {
        get { return _Face9_Icon; }
        set { _Face9_Icon = value; }
    }
    private string _Face10_Icon;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"Face10_Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face10_Icon
    {
        get { return _Face10_Icon; }
        set { _Face10_Icon = value; }
    }
    private int _Align_Main;
    /// <summary>
    /// Align_Main is an int at tag 19 and Align_Text is a string at tag 20. The class does not
    /// check one against the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"Align_Main", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Align_Main
    {
        get { return _Align_Main; }
        set { _Align_Main = value; }
    }
    private string _Align_Text;
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"Align_Text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Align_Text
    {
        get { return _Align_Text; }
        set { _Align_Text = value; }
    }
    private string _Default_GroupName;
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"Default_GroupName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Default_GroupName
    {
        get { return _Default_GroupName; }
        set { _Default_GroupName = value; }
    }
    private string _OpenTalk;
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"OpenTalk", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string OpenTalk
    {
        get { return _OpenTalk; }
        set { _OpenTalk = value; }
    }
    private int _CardId;
    /// <summary>
    /// CardId at tag 23 is the one int between the string runs at 21 to 22 and 24 to 29. A value
    /// above 127 takes a second varint byte, and every tag from 16 upward already needs a two-byte
    /// key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"CardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CardId
    {
        get { return _CardId; }
        set { _CardId = value; }
    }
    private string _Say1;
    /// <summary>
    /// Say1 to Say6 fill tags 24 to 29, so SayN is at tag N+23. For example, Say6 is at tag 29.
    /// </summary>
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"Say1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Say1
    {
        get { return _Say1; }
        set { _Say1 = value; }
    }
    private string _Say2;
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"Say2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Say2
    {
        get { return _Say2; }
        set { _Say2 = value; }
    }
    private string _Say3;
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"Say3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Say3
    {
        get { return _Say3; }
        set { _Say3 = value; }
    }
    private string _Say4;
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"Say4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Say4
    {
        get { return _Say4; }
        set { _Say4 = value; }
    }
    private string _Say5;
    [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"Say5", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Say5
    {
        get { return _Say5; }
        set { _Say5 = value; }
    }
    private string _Say6;
    [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"Say6", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Say6
    {
        get { return _Say6; }
        set { _Say6 = value; }
    }
    private string _Body_Area;
    /// <summary>
    /// Body_Area, Face_Area and Gal_Area at tags 30 to 32 are plain strings. The class holds them
    /// as opaque text and does no parsing of their contents.
    /// </summary>
    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"Body_Area", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Body_Area
    {
        get { return _Body_Area; }
        set { _Body_Area = value; }
    }
    private string _Face_Area;
    [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"Face_Area", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Face_Area
    {
        get { return _Face_Area; }
        set { _Face_Area = value; }
    }
    private string _Gal_Area;
    [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"Gal_Area", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Gal_Area
    {
        get { return _Gal_Area; }
        set { _Gal_Area = value; }
    }
    private int _UnlockStage;
    /// <summary>
    /// UnlockStage at tag 33 is an int passed through unchecked, so 0 or a negative value is stored
    /// and written like any other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"UnlockStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UnlockStage
    {
        get { return _UnlockStage; }
        set { _UnlockStage = value; }
    }
    private int _UnlockFeature1;
    /// <summary>
    /// The unlock fields are split by type. UnlockFeature1 and UnlockFeature2 are ints at tags 34
    /// and 35, while UnlockFeature1Str and UnlockFeature2Str are strings at 36 and 37, so the int
    /// and the string with the same number are two tags apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"UnlockFeature1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UnlockFeature1
    {
        get { return _UnlockFeature1; }
        set { _UnlockFeature1 = value; }
    }
    private int _UnlockFeature2;
    [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"UnlockFeature2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UnlockFeature2
    {
        get { return _UnlockFeature2; }
        set { _UnlockFeature2 = value; }
    }
    private string _UnlockFeature1Str;
    [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name=@"UnlockFeature1Str", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string UnlockFeature1Str
    {
        get { return _UnlockFeature1Str; }
        set { _UnlockFeature1Str = value; }
    }
    private string _UnlockFeature2Str;
    [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"UnlockFeature2Str", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string UnlockFeature2Str
    {
        get { return _UnlockFeature2Str; }
        set { _UnlockFeature2Str = value; }
    }
    private string _CV_Author;
    /// <summary>
    /// CV_Author closes the contract at tag 38. A new member needs tag 39 or above, because reusing
    /// a lower tag would make old data decode into the wrong member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name=@"CV_Author", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string CV_Author
    {
        get { return _CV_Author; }
        set { _CV_Author = value; }
    }
    /// <summary>
    /// Returns null on every call, even when createIfMissing is true, so an instance carries no
    /// extension data of its own.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
}
}
