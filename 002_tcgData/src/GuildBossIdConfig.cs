/*
 * Holds one boss record as a protobuf-net contract: the ints BossId and BossHp, two strings, and
 * three numbered pairs of ints. Each public property passes straight through to its private field
 * with no checks, so any int and any string, null included, is kept as assigned. Every member is
 * required and has a fixed tag from 1 to 10, which fixes its place in the binary encoding.
 */
using System;
namespace tcgData
{
/// <summary>
/// The contract name lets protobuf-net handle the type, and the Serializable flag lets the .NET
/// runtime formatters handle it. The tags below, not the property order in source, decide the wire
/// layout, so renumbering a member breaks the reading of data already encoded.
/// </summary>
[Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBossIdConfig")]
public class GuildBossIdConfig : global::ProtoBuf.IExtensible
{
    public GuildBossIdConfig(){}
    
    private int _BossId;
    /// <summary>
    /// IsRequired makes the serializer write this value even when it is 0. TwosComplement encodes
    /// it as a plain varint, so a negative value such as -1 takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"BossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BossId
    {
        get { return _BossId; }
        set { _BossId = value; }
    }
    private int _BossHp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BossHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BossHp
    {
        get { return _BossHp; }
        set { _BossHp = value; }
    }
    private string _BossContext;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BossContext", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string BossContext
    {
        get { return _BossContext; }
        set { _BossContext = value; }
    }
    private string _BossIdPIC;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"BossIdPIC", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string BossIdPIC
    {
        get { return _BossIdPIC; }
        set { _BossIdPIC = value; }
    }
    private int _BossReward1;
    /// <summary>
    /// Tags 5 to 10 alternate between a BossReward field and the RewardNum field with the same
    /// suffix: pair 1 sits at 5 and 6, pair 2 at 7 and 8, and pair 3 at 9 and 10.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"BossReward1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BossReward1
    {
        get { return _BossReward1; }
        set { _BossReward1 = value; }
    }
    private int _RewardNum1;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"RewardNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum1
    {
        get { return _RewardNum1; }
        set { _RewardNum1 = value; }
    }
    private int _BossReward2;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"BossReward2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BossReward2
    {
        get { return _BossReward2; }
        set { _BossReward2 = value; }
    }
    private int _RewardNum2;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"RewardNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum2
    {
        get { return _RewardNum2; }
        set { _RewardNum2 = value; }
    }
    private int _BossReward3;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"BossReward3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BossReward3
    {
        get { return _BossReward3; }
        set { _BossReward3 = value; }
    }
    private int _RewardNum3;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"RewardNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum3
    {
        get { return _RewardNum3; }
        set { _RewardNum3 = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
}
}
