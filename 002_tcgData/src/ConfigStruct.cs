#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace tcgData {

/// <summary>
/// MainQuestConfig holds eighteen members with tags 1 to 18 in declaration order: sixteen ints and
/// two strings at tags 7 and 8. Tags 1 to 15 take a one-byte key on the wire and 16 to 18 take two.
/// The key is the tag times eight plus the wire type, and 16 × 8 = 128 no longer fits in the seven
/// payload bits of one varint byte.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"MainQuestConfig")]
public class MainQuestConfig : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// The empty public constructor lets a deserializer create an instance before it sets members.
    /// Until a setter runs, every int member reads 0 and every string member reads null.
    /// </summary>
    public MainQuestConfig() {}

    private int _GroupId;
    /// <summary>
    /// On the wire, only the tag number 1 identifies this member; the Name text just labels it in a
    /// schema. Renumbering a tag means earlier bytes no longer map to this member, so tags must
    /// stay fixed once data exists. IsRequired = true makes the member written even when it holds
    /// 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GroupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GroupId
    {
        // Get and set pass the field through unchanged, so any int, including 0 or a negative
        // value, is stored as given.
        get { return _GroupId; }
        set { _GroupId = value; }
    }
    private int _GroupNumber;
    /// <summary>
    /// TwosComplement writes the int as a plain varint of its value, seven bits per byte. For
    /// example, 5 takes one byte and 300 takes two, while a negative value such as -1 is
    /// sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"GroupNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GroupNumber
    {
        get { return _GroupNumber; }
        set { _GroupNumber = value; }
    }
    private int _Level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Level
    {
        get { return _Level; }
        set { _Level = value; }
    }
    private int _Condition;
    /// <summary>
    /// Condition, ConditionVar1 and ConditionNum are three independent ints. Nothing in this class
    /// ties the meaning or range of the other two to the value of Condition.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Condition
    {
        get { return _Condition; }
        set { _Condition = value; }
    }
    private int _ConditionVar1;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ConditionVar1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ConditionVar1
    {
        get { return _ConditionVar1; }
        set { _ConditionVar1 = value; }
    }
    private int _ConditionNum;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ConditionNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ConditionNum
    {
        get { return _ConditionNum; }
        set { _ConditionNum = value; }
    }
    private string _Name;
    /// <summary>
    /// Default format for a string means a length-delimited field. With tag 7 the key byte is 7 × 8
    /// + 2 = 58, followed by the byte length and the UTF-8 bytes, so a three-letter ASCII name
    /// takes 1 + 1 + 3 = 5 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
        get { return _Name; }
        set { _Name = value; }
    }
    private string _Comment;
    /// <summary>
    /// Comment is an ordinary data member at tag 8 and is serialized like Name. It is not a code
    /// comment or metadata.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Comment
    {
        get { return _Comment; }
        set { _Comment = value; }
    }
    private int _Reward1;
    /// <summary>
    /// The reward pairs interleave: RewardN has tag 7 + 2N and RewardNumN has tag 8 + 2N. For
    /// example, Reward3 is tag 13 and RewardNum3 is tag 14. Nothing here requires both members of a
    /// pair to be set together.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Reward1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward1
    {
        get { return _Reward1; }
        set { _Reward1 = value; }
    }
    private int _RewardNum1;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"RewardNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum1
    {
        get { return _RewardNum1; }
        set { _RewardNum1 = value; }
    }
    private int _Reward2;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Reward2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward2
    {
        get { return _Reward2; }
        set { _Reward2 = value; }
    }
    private int _RewardNum2;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"RewardNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum2
    {
        get { return _RewardNum2; }
        set { _RewardNum2 = value; }
    }
    private int _Reward3;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Reward3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward3
    {
        get { return _Reward3; }
        set { _Reward3 = value; }
    }
    private int _RewardNum3;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"RewardNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum3
    {
        get { return _RewardNum3; }
        set { _RewardNum3 = value; }
    }
    private int _Reward4;
    /// <summary>
    /// Reward4 at tag 15 is the last member whose key still fits in one byte: 15 × 8 + 0 = 120,
    /// which is below 128.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Reward4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward4
    {
        get { return _Reward4; }
        set { _Reward4 = value; }
    }
    private int _RewardNum4;
    /// <summary>
    /// RewardNum4 at tag 16 is the first member with a two-byte key: 16 × 8 = 128, encoded as 0x80
    /// 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"RewardNum4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum4
    {
        get { return _RewardNum4; }
        set { _RewardNum4 = value; }
    }
    private int _QuestEntry;
    /// <summary>
    /// QuestEntry at tag 17 has key 17 × 8 = 136, written as the two varint bytes 0x88 0x01.
    /// QuestEntryParameter at tag 18 likewise takes two key bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"QuestEntry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int QuestEntry
    {
        get { return _QuestEntry; }
        set { _QuestEntry = value; }
    }
    private int _QuestEntryParameter;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"QuestEntryParameter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int QuestEntryParameter
    {
        get { return _QuestEntryParameter; }
        set { _QuestEntryParameter = value; }
    }
    /// <summary>
    /// The explicit IExtensible implementation is reachable only through an interface reference. It
    /// returns null whatever createIfMissing is, so no extension object is ever supplied for fields
    /// beyond those declared here.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

/// <summary>
/// MatchingConfig pairs an int ID with Name and Icon strings and an int Alignment. All four tags
/// are below 16, so every key is one byte. Alignment is stored as any int with no range check.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"MatchingConfig")]
public class MatchingConfig : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// All int members start at 0 and both strings at null until set.
    /// </summary>
    public MatchingConfig() {}

    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    private string _Name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
        get { return _Name; }
        set { _Name = value; }
    }
    private string _Icon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Icon
    {
        get { return _Icon; }
        set { _Icon = value; }
    }
    private int _Alignment;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Alignment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Alignment
    {
        get { return _Alignment; }
        set { _Alignment = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

/// <summary>
/// MessageConfig holds an int ID, one string for each of EN, ZH_CN, FR and DE, and a Color string.
/// Color is kept as text and is not parsed into any color value here.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"MessageConfig")]
public class MessageConfig : global::ProtoBuf.IExtensible
{
    public MessageConfig() {}

    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    private string _EN;
    /// <summary>
    /// Strings occupy tags 2 to 6 after the int ID at tag 1. A new member needs an unused tag, such
    /// as 7, so that data already written keeps decoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"EN", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string EN
    {
        get { return _EN; }
        set { _EN = value; }
    }
    private string _ZH_CN;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ZH_CN", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ZH_CN
    {
        get { return _ZH_CN; }
        set { _ZH_CN = value; }
    }
    private string _FR;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FR", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string FR
    {
        get { return _FR; }
        set { _FR = value; }
    }
    private string _DE;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"DE", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string DE
    {
        get { return _DE; }
        set { _DE = value; }
    }
    private string _Color;
    /// <summary>
    /// Color is stored exactly as written, so an empty string, a null or malformed text are all
    /// accepted by the setter.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Color", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Color
    {
        get { return _Color; }
        set { _Color = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

/// <summary>
/// Misc holds a text key and a text value. Numbers or flags kept in Value stay strings, and this
/// class does no parsing.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"Misc")]
public class Misc : global::ProtoBuf.IExtensible
{
    public Misc() {}

    private string _ID;
    /// <summary>
    /// ID is a string here, unlike the int IDs in most other classes in this file. Looking it up by
    /// key therefore compares text, and "01" and "1" count as different keys.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    private string _Value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Value
    {
        get { return _Value; }
        set { _Value = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

/// <summary>
/// MonthSignInConfig holds four ints: Month, Day, ItemId and ItemNum. Nothing checks that Day fits
/// Month, so Month 2 with Day 31 is stored as given.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"MonthSignInConfig")]
public class MonthSignInConfig : global::ProtoBuf.IExtensible
{
    public MonthSignInConfig() {}

    private int _Month;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Month
    {
        get { return _Month; }
        set { _Month = value; }
    }
    private int _Day;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Day
    {
        get { return _Day; }
        set { _Day = value; }
    }
    private int _ItemId;
    /// <summary>
    /// ItemId and ItemNum are separate ints. A zero or negative ItemNum is not rejected here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemId
    {
        get { return _ItemId; }
        set { _ItemId = value; }
    }
    private int _ItemNum;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemNum
    {
        get { return _ItemNum; }
        set { _ItemNum = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

/// <summary>
/// MonthSignInExtraConfig uses lower-case member names. The wire mapping comes from the tags 1 to
/// 3, not the names, so renaming a property leaves protobuf bytes unchanged. Renaming a private
/// field would still change what a name-recording field serializer writes.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"MonthSignInExtraConfig")]
public class MonthSignInExtraConfig : global::ProtoBuf.IExtensible
{
    public MonthSignInExtraConfig() {}

    private int _month;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int month
    {
        get { return _month; }
        set { _month = value; }
    }
    private int _extraItemID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"extraItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int extraItemID
    {
        get { return _extraItemID; }
        set { _extraItemID = value; }
    }
    private int _extraNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"extraNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int extraNum
    {
        get { return _extraNum; }
        set { _extraNum = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

/// <summary>
/// MuiltiPointConfig holds an ID plus WinPoint and LosePoint ints. A negative value such as -10 is
/// accepted and, under TwosComplement, takes ten bytes on the wire.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"MuiltiPointConfig")]
public class MuiltiPointConfig : global::ProtoBuf.IExtensible
{
    public MuiltiPointConfig() {}

    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    private int _WinPoint;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"WinPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WinPoint
    {
        get { return _WinPoint; }
        set { _WinPoint = value; }
    }
    private int _LosePoint;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"LosePoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int LosePoint
    {
        get { return _LosePoint; }
        set { _LosePoint = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

/// <summary>
/// MultiLanguageConfig has a string ID and orders its texts differently from MessageConfig: ZH_CN
/// is tag 2 here but tag 3 there, and EN is tag 3 here but tag 2 there. Bytes from one class
/// therefore cannot be read as the other, even though the member names match.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"MultiLanguageConfig")]
public class MultiLanguageConfig : global::ProtoBuf.IExtensible
{
    public MultiLanguageConfig() {}

    private string _ID;
    /// <summary>
    /// As in Misc, the key is text, so the ID is matched by string comparison, not by number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    private string _ZH_CN;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ZH_CN", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ZH_CN
    {
        get { return _ZH_CN; }
        set { _ZH_CN = value; }
    }
    private string _EN;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"EN", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string EN
    {
        get { return _EN; }
        set { _EN = value; }
    }
    private string _FR;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FR", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string FR
    {
        get { return _FR; }
        set { _FR = value; }
    }
    private string _DE;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"DE", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string DE
    {
        get { return _DE; }
        set { _DE = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

/// <summary>
/// MultiRefreshConfig holds only an int ID and an int Cost. Cost accepts any int, including 0 or a
/// negative value.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"MultiRefreshConfig")]
public class MultiRefreshConfig : global::ProtoBuf.IExtensible
{
    public MultiRefreshConfig() {}

    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    private int _Cost;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Cost
    {
        get { return _Cost; }
        set { _Cost = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

/// <summary>
/// MultiShopConfig stores ItemID together with an ItemName string. Nothing keeps the two
/// consistent, so changing one leaves the other as it was.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"MultiShopConfig")]
public class MultiShopConfig : global::ProtoBuf.IExtensible
{
    public MultiShopConfig() {}

    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    private int _ItemID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemID
    {
        get { return _ItemID; }
        set { _ItemID = value; }
    }
    private string _ItemName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ItemName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ItemName
    {
        get { return _ItemName; }
        set { _ItemName = value; }
    }
    private int _Number;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Number
    {
        get { return _Number; }
        set { _Number = value; }
    }
    private int _PriceID;
    /// <summary>
    /// PriceID and PriceNum are two independent ints, like the ItemID and Number pair. No check
    /// requires PriceNum to be positive.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"PriceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PriceID
    {
        get { return _PriceID; }
        set { _PriceID = value; }
    }
    private int _PriceNum;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"PriceNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PriceNum
    {
        get { return _PriceNum; }
        set { _PriceNum = value; }
    }
    private int _Discount;
    /// <summary>
    /// Discount is a plain int. Its scale is not fixed by this class, and any value is accepted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Discount
    {
        get { return _Discount; }
        set { _Discount = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

/// <summary>
/// PlayerIconConfig keeps Icon and Path as two separate strings. Nothing here joins or validates
/// them.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"PlayerIconConfig")]
public class PlayerIconConfig : global::ProtoBuf.IExtensible
{
    public PlayerIconConfig() {}

    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    private string _Icon;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Icon
    {
        get { return _Icon; }
        set { _Icon = value; }
    }
    private string _Path;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Path", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Path
    {
        get { return _Path; }
        set { _Path = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

/// <summary>
/// RaceConfig stores RaceDisplay as an int rather than a bool, so any int value round-trips
/// unchanged.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"RaceConfig")]
public class RaceConfig : global::ProtoBuf.IExtensible
{
    public RaceConfig() {}

    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    private string _RaceName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RaceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RaceName
    {
        get { return _RaceName; }
        set { _RaceName = value; }
    }
    private int _RaceDisplay;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"RaceDisplay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RaceDisplay
    {
        get { return _RaceDisplay; }
        set { _RaceDisplay = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

/// <summary>
/// RandomNameListConfig holds three name-part strings and an int Weight per row. Weight has no
/// check here, so 0 or a negative value is stored as given.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"RandomNameListConfig")]
public class RandomNameListConfig : global::ProtoBuf.IExtensible
{
    public RandomNameListConfig() {}

    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    private string _First_Name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"First_Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string First_Name
    {
        get { return _First_Name; }
        set { _First_Name = value; }
    }
    private string _Second_Name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Second_Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Second_Name
    {
        get { return _Second_Name; }
        set { _Second_Name = value; }
    }
    private string _Last_Name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Last_Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Last_Name
    {
        get { return _Last_Name; }
        set { _Last_Name = value; }
    }
    private int _Weight;
    /// <summary>
    /// Weight is tag 5, which follows the three string tags 2 to 4, so its key byte is 5 × 8 + 0 =
    /// 40.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Weight
    {
        get { return _Weight; }
        set { _Weight = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

/// <summary>
/// RecipeConfig lists three item pairs where ItemIdN has tag 2N and ItemNumN has tag 2N + 1. For
/// example, ItemId2 is tag 4 and ItemNum2 is tag 5. The equip IDs, Rank and PlayerLevel follow at
/// tags 8 to 12.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"RecipeConfig")]
public class RecipeConfig : global::ProtoBuf.IExtensible
{
    public RecipeConfig() {}

    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    private int _ItemId1;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ItemId1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemId1
    {
        get { return _ItemId1; }
        set { _ItemId1 = value; }
    }
    private int _ItemNum1;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ItemNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemNum1
    {
        get { return _ItemNum1; }
        set { _ItemNum1 = value; }
    }
    private int _ItemId2;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ItemId2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemId2
    {
        get { return _ItemId2; }
        set { _ItemId2 = value; }
    }
    private int _ItemNum2;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ItemNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemNum2
    {
        get { return _ItemNum2; }
        set { _ItemNum2 = value; }
    }
    private int _ItemId3;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ItemId3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemId3
    {
        get { return _ItemId3; }
        set { _ItemId3 = value; }
    }
    private int _ItemNum3;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ItemNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemNum3
    {
        get { return _ItemNum3; }
        set { _ItemNum3 = value; }
    }
    private int _LastEquipID;
    /// <summary>
    /// LastEquipID, StartEquipID and NextEquipID are independent ints at tags 8, 9 and 12. This
    /// class neither follows nor checks any chain between them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"LastEquipID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int LastEquipID
    {
        get { return _LastEquipID; }
        set { _LastEquipID = value; }
    }
    private int _StartEquipID;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"StartEquipID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StartEquipID
    {
        get { return _StartEquipID; }
        set { _StartEquipID = value; }
    }
    private int _Rank;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Rank
    {
        get { return _Rank; }
        set { _Rank = value; }
    }
    private int _PlayerLevel;
    /// <summary>
    /// PlayerLevel and Rank are plain ints without bounds. A value of 0 is indistinguishable from a
    /// member that was never set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"PlayerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PlayerLevel
    {
        get { return _PlayerLevel; }
        set { _PlayerLevel = value; }
    }
    private int _NextEquipID;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"NextEquipID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NextEquipID
    {
        get { return _NextEquipID; }
        set { _NextEquipID = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

/// <summary>
/// Sample holds an int id, a name string and an int param1 at tags 1 to 3, with the same accessor
/// and attribute pattern as the other classes.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"Sample")]
public class Sample : global::ProtoBuf.IExtensible
{
    public Sample() {}

    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
        get { return _id; }
        set { _id = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
        get { return _name; }
        set { _name = value; }
    }
    private int _param1;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int param1
    {
        get { return _param1; }
        set { _param1 = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

/// <summary>
/// ServerConfig holds an int id, an int type, and the name, ip and port as strings.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract(Name=@"ServerConfig")]
public class ServerConfig : global::ProtoBuf.IExtensible
{
    public ServerConfig() {}

    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
        get { return _id; }
        set { _id = value; }
    }
    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
        get { return _type; }
        set { _type = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
        get { return _name; }
        set { _name = value; }
    }
    private string _ip;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ip
    {
        get { return _ip; }
        set { _ip = value; }
    }
    private string _port;
    /// <summary>
    /// port is kept as text, not a number. Values such as "8080" and "abc" are both stored, and no
    /// range or format check happens here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string port
    {
        get { return _port; }
        set { _port = value; }
    }
    /// <summary>
    /// Like every class in this file, it returns null for the extension object regardless of
    /// createIfMissing.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => null;
}

}  // end namespace tcgData

#endregion Designer generated code
