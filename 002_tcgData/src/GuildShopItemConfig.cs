/*
 * Describes one shop entry as a protobuf-net contract of five required ints at tags 1 to 5. ID at
 * tag 1 is a separate member from ItemID at tag 2, and nothing here stops two entries from sharing
 * an ItemID. The properties store whatever is assigned, so zero or negative counts pass through
 * unchanged.
 */
using System;
namespace tcgData
{
[Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildShopItemConfig")]
public class GuildShopItemConfig : global::ProtoBuf.IExtensible
{
    public GuildShopItemConfig(){}
    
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
    private int _ItemNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemNum
    {
        get { return _ItemNum; }
        set { _ItemNum = value; }
    }
    private int _CostNum;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"CostNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CostNum
    {
        get { return _CostNum; }
        set { _CostNum = value; }
    }
    private int _GuildLv;
    /// <summary>
    /// GuildLv has the last tag, 5. A new member would take tag 6 or higher so that data already
    /// encoded still reads back.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"GuildLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuildLv
    {
        get { return _GuildLv; }
        set { _GuildLv = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
}
}
