/*
 * Describes one icon record as a protobuf-net contract with an int at tag 1 and two strings at
 * tags 2 and 3, each stored and returned unchanged by its property.
 */
using System;
namespace tcgData
{
[Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildIconConfig")]
public class GuildIconConfig : global::ProtoBuf.IExtensible
{
    public GuildIconConfig(){}
    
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
    private string _Atlas;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Atlas", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Atlas
    {
        get { return _Atlas; }
        set { _Atlas = value; }
    }
    /// <summary>
    /// Returns null on every call, even when createIfMissing is true, so instances keep no
    /// extension store of their own.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
}
}
