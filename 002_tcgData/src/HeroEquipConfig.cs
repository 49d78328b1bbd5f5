/*
 * Holds one equipment record as a protobuf-net contract: an ID and a Hero_Name string at tags 1
 * and 2, then four required ints at tags 3 to 6. The ID and Hero_Name members use the same tags
 * and types as in HeroConfig, though nothing in either class links a record of one to a record of
 * the other. Each property only stores and returns its field.
 */
using System;
namespace tcgData
{
[Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroEquipConfig")]
public class HeroEquipConfig : global::ProtoBuf.IExtensible
{
    public HeroEquipConfig(){}
    
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    private string _Hero_Name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Hero_Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Hero_Name
    {
        get { return _Hero_Name; }
        set { _Hero_Name = value; }
    }
    private int _Weapon;
    /// <summary>
    /// Weapon, Armor, Jewelry and Artifact are ints at tags 3 to 6. Each is written even when it is
    /// 0, because every member is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Weapon
    {
        get { return _Weapon; }
        set { _Weapon = value; }
    }
    private int _Armor;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Armor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Armor
    {
        get { return _Armor; }
        set { _Armor = value; }
    }
    private int _Jewelry;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Jewelry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Jewelry
    {
        get { return _Jewelry; }
        set { _Jewelry = value; }
    }
    private int _Artifact;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Artifact", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Artifact
    {
        get { return _Artifact; }
        set { _Artifact = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }
}
}
