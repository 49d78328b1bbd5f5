/*
 * Holds one record as a protobuf-net contract made only of required int members at tags 1 to 10.
 * Each property passes straight through to its private field, so the class adds no rules of its
 * own, and any check on the numbers has to happen where the records are used.
 */
using System;
namespace tcgData
{
[Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildPveConfig")]
public class GuildPveConfig : global::ProtoBuf.IExtensible
{
    public GuildPveConfig(){}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    private int _Need1;
    /// <summary>
    /// Need1 at tag 2 and NeedNum1 at tag 3 form the only numbered pair before BossHp. A second
    /// pair would need tags above 10, since tags 4 to 10 are taken.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Need1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Need1
    {
        get { return _Need1; }
        set { _Need1 = value; }
    }
    private int _NeedNum1;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"NeedNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NeedNum1
    {
        get { return _NeedNum1; }
        set { _NeedNum1 = value; }
    }
    private int _BossHp;
    /// <summary>
    /// BossHp has the same name as the field at tag 2 of GuildBossIdConfig but sits here at tag 4.
    /// The two contracts are encoded independently, so their tag numbers need not match.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"BossHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BossHp
    {
        get { return _BossHp; }
        set { _BossHp = value; }
    }
    private int _Reward1;
    /// <summary>
    /// Tags 5 to 10 hold three Reward and RewardNum pairs, interleaved in the same order as the
    /// BossReward pairs of GuildBossIdConfig.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Reward1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward1
    {
        get { return _Reward1; }
        set { _Reward1 = value; }
    }
    private int _RewardNum1;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"RewardNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum1
    {
        get { return _RewardNum1; }
        set { _RewardNum1 = value; }
    }
    private int _Reward2;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Reward2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward2
    {
        get { return _Reward2; }
        set { _Reward2 = value; }
    }
    private int _RewardNum2;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"RewardNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RewardNum2
    {
        get { return _RewardNum2; }
        set { _RewardNum2 = value; }
    }
    private int _Reward3;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Reward3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Reward3
    {
        get { return _Reward3; }
        set { _Reward3 = value; }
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
