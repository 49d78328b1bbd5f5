/*
 * Maps one level record to protobuf-net as three required int members at tags 1 to 3. Each member
 * passes straight through to its private field with no range check, so zero or negative values are
 * stored as given.
 */
using System;
namespace tcgData
{
[Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildLevelConfig")]
public class GuildLevelConfig : global::ProtoBuf.IExtensible
{
    public GuildLevelConfig(){}
    
    private int _Level;
    /// <summary>
    /// Because the member is required, Level is written even when it is 0, so a record for level 0
    /// still carries the field on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Level
    {
        get { return _Level; }
        set { _Level = value; }
    }
    private int _Member;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Member", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Member
    {
        get { return _Member; }
        set { _Member = value; }
    }
    private int _Exp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Exp
    {
        get { return _Exp; }
        set { _Exp = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
}
}
