/*
 * Converts several table-row config types (GiantMonConfig, GlobalConfig, GuildBossIdConfig,
 * GuildIconConfig, GuildLevelConfig, GuildPveConfig, GuildShopItemConfig) to and from the protobuf
 * wire format, with one static Write and one static Read per type. Each Write emits the fields in
 * ascending field-number order, then appends any stored extension data. Each Read loops over field
 * headers until the reader reports the end, creates the target lazily, and keeps unknown fields as
 * extension data. Writer and reader must agree on the same field numbers and wire types for a row
 * to round-trip.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel
{
    /// <summary>
    /// Encodes one GiantMonConfig as eight numbered fields; obj must be non-null, since GetType()
    /// is called on it first.
    /// </summary>
    private static void Write(tcgData.GiantMonConfig obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted, so an instance of a derived class throws through
        // ThrowUnexpectedSubtype instead of silently losing its extra members.
        if ((object) obj.GetType() != typeof (tcgData.GiantMonConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof (tcgData.GiantMonConfig), obj.GetType());
        // Integer fields are written whatever their value, zero included. For example, ID = 7
        // becomes the tag byte 0x08 (field 1 shifted left by 3, wire type 0) followed by the
        // varint byte 0x07.
        int num1 = obj.ID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num1, writer);
        int num2 = obj.BuffID;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num2, writer);
        // IsBlur and IsShowAtkDef are plain ints here, not bools, so any int value passes through
        // unchanged; a negative value takes ten bytes as a varint.
        int num3 = obj.IsBlur;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num3, writer);
        int num4 = obj.IsShowAtkDef;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num4, writer);
        // A string field is omitted when null, so a reader sees the same thing for null and
        // absent. An empty string is still written, as a zero-length field.
        string str1 = obj.AniName1;
        if (str1 != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(str1, writer);
        }
        int num5 = obj.EffectID1;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num5, writer);
        string str2 = obj.AniName2;
        if (str2 != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            ProtoWriter.WriteString(str2, writer);
        }
        int num6 = obj.EffectID2;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num6, writer);
        // Unknown fields kept from an earlier Read are written back after the known ones, so a
        // round trip keeps data this code has no property for.
        ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
    }
    
    /// <summary>
    /// Decodes fields into obj when the caller passes one, merging over its current values, or into
    /// a new instance when obj is null; the same instance is returned.
    /// </summary>
    private static tcgData.GiantMonConfig Read(tcgData.GiantMonConfig obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the message or sub-message, which ends the loop;
        // fields may arrive in any order.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // Each case creates and registers the instance only on the first field seen,
                    // so the object is noted with the reader before any value is set on it.
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GiantMonConfig()), reader);
                    // If a field number repeats in the stream, each later value overwrites the
                    // earlier one, so the last occurrence wins.
                    obj.ID = reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GiantMonConfig()), reader);
                    obj.BuffID = reader.ReadInt32();
                    continue;
                case 3:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GiantMonConfig()), reader);
                    obj.IsBlur = reader.ReadInt32();
                    continue;
                case 4:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GiantMonConfig()), reader);
                    obj.IsShowAtkDef = reader.ReadInt32();
                    continue;
                case 5:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GiantMonConfig()), reader);
                    // The local alias only holds the target while the string is read.
                    tcgData.GiantMonConfig giantMonConfig1 = obj;
                    string str1 = reader.ReadString();
                    // When ReadString yields null, AniName1 keeps whatever value the object
                    // already had.
                    if (str1 != null)
                    {
                        giantMonConfig1.AniName1 = str1;
                        continue;
                    }
                    continue;
                case 6:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GiantMonConfig()), reader);
                    obj.EffectID1 = reader.ReadInt32();
                    continue;
                case 7:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GiantMonConfig()), reader);
                    tcgData.GiantMonConfig giantMonConfig2 = obj;
                    string str2 = reader.ReadString();
                    if (str2 != null)
                    {
                        giantMonConfig2.AniName2 = str2;
                        continue;
                    }
                    continue;
                case 8:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GiantMonConfig()), reader);
                    obj.EffectID2 = reader.ReadInt32();
                    continue;
                // Any field number other than 1 to 8 is not skipped but stored on the object as
                // extension data, which the matching Write emits again.
                default:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GiantMonConfig()), reader);
                    reader.AppendExtensionData((IExtensible) obj);
                    continue;
            }
        }
        // A message with no fields still produces a new, registered GiantMonConfig with default
        // values, so the method does not return null.
        if (obj == null)
            ProtoReader.NoteObject((object) (obj = new tcgData.GiantMonConfig()), reader);
        return obj;
    }
    
    /// <summary>
    /// Writes a GlobalConfig as two varint fields and one optional string, under the same
    /// exact-type rule as the other writers.
    /// </summary>
    private static void Write(tcgData.GlobalConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object) obj.GetType() != typeof (tcgData.GlobalConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof (tcgData.GlobalConfig), obj.GetType());
        int num1 = obj.ID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num1, writer);
        // Value is written even when it is 0, so a reader that merges into an existing object gets
        // 0 rather than keeping an older value.
        int num2 = obj.Value;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num2, writer);
        // Parameter is written as field 3 with the length-delimited wire type only when it is
        // non-null.
        string str = obj.Parameter;
        if (str != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(str, writer);
        }
        ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
    }

    /// <summary>
    /// Reads a GlobalConfig field by field; fields 1 and 2 are varints, field 3 a string, and
    /// everything else goes to extension data.
    /// </summary>
    private static tcgData.GlobalConfig Read(tcgData.GlobalConfig obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GlobalConfig()), reader);
                    obj.ID = reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GlobalConfig()), reader);
                    obj.Value = reader.ReadInt32();
                    continue;
                case 3:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GlobalConfig()), reader);
                    // If the stream holds field 3 twice, the second string replaces the first,
                    // while a null result leaves Parameter as it was.
                    tcgData.GlobalConfig globalConfig = obj;
                    string str = reader.ReadString();
                    if (str != null)
                    {
                        globalConfig.Parameter = str;
                        continue;
                    }
                    continue;
                // Unrecognised field numbers still force the object into existence before they are
                // stored as extension data.
                default:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GlobalConfig()), reader);
                    reader.AppendExtensionData((IExtensible) obj);
                    continue;
            }
        }
        // Covers an empty payload: the caller always gets an instance back, never null.
        if (obj == null)
            ProtoReader.NoteObject((object) (obj = new tcgData.GlobalConfig()), reader);
        return obj;
    }
    
    /// <summary>
    /// Writes a GuildBossIdConfig as ten fields: two ints, two optional strings, then three pairs
    /// of ints in fields 5 to 10.
    /// </summary>
    private static void Write(tcgData.GuildBossIdConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(tcgData.GuildBossIdConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.GuildBossIdConfig), obj.GetType());
        int num1 = obj.BossId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num1, writer);
        int num2 = obj.BossHp;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num2, writer);
        // BossContext (field 3) and BossIdPIC (field 4) are the only optional members; both are
        // skipped when null.
        string str1 = obj.BossContext;
        if (str1 != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(str1, writer);
        }
        string str2 = obj.BossIdPIC;
        if (str2 != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(str2, writer);
        }
        // The pairs are numbered in interleaved order: BossReward1 is 5, RewardNum1 is 6,
        // BossReward2 is 7, and so on, and the reader's cases must use the same mapping.
        int num3 = obj.BossReward1;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num3, writer);
        int num4 = obj.RewardNum1;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num4, writer);
        int num5 = obj.BossReward2;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num5, writer);
        int num6 = obj.RewardNum2;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num6, writer);
        int num7 = obj.BossReward3;
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num7, writer);
        int num8 = obj.RewardNum3;
        // Field 10 shows how the tag is built: (10 << 3) | 0 = 80, still small enough to fit in a
        // single varint byte, 0x50.
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num8, writer);
        ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
    }

    /// <summary>
    /// Reads a GuildBossIdConfig; cases 1 to 10 match the numbers used by its Write, so changing
    /// one side without the other would put values into the wrong members.
    /// </summary>
    private static tcgData.GuildBossIdConfig Read(tcgData.GuildBossIdConfig obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildBossIdConfig()), reader);
                    obj.BossId = reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildBossIdConfig()), reader);
                    obj.BossHp = reader.ReadInt32();
                    continue;
                case 3:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildBossIdConfig()), reader);
                    // As with the other string cases, a null read keeps the previous BossContext
                    // rather than clearing it.
                    tcgData.GuildBossIdConfig guildBossIdConfig1 = obj;
                    string str1 = reader.ReadString();
                    if (str1 != null)
                    {
                        guildBossIdConfig1.BossContext = str1;
                        continue;
                    }
                    continue;
                case 4:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildBossIdConfig()), reader);
                    // Same pattern for BossIdPIC on field 4.
                    tcgData.GuildBossIdConfig guildBossIdConfig2 = obj;
                    string str2 = reader.ReadString();
                    if (str2 != null)
                    {
                        guildBossIdConfig2.BossIdPIC = str2;
                        continue;
                    }
                    continue;
                case 5:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildBossIdConfig()), reader);
                    // Fields 5 to 10 hold the reward pairs in the same interleaved order the
                    // writer uses.
                    obj.BossReward1 = reader.ReadInt32();
                    continue;
                case 6:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildBossIdConfig()), reader);
                    obj.RewardNum1 = reader.ReadInt32();
                    continue;
                case 7:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildBossIdConfig()), reader);
                    obj.BossReward2 = reader.ReadInt32();
                    continue;
                case 8:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildBossIdConfig()), reader);
                    obj.RewardNum2 = reader.ReadInt32();
                    continue;
                case 9:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildBossIdConfig()), reader);
                    obj.BossReward3 = reader.ReadInt32();
                    continue;
                case 10:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildBossIdConfig()), reader);
                    obj.RewardNum3 = reader.ReadInt32();
                    continue;
                // Field numbers above 10, or 0-free gaps not listed, fall here and are kept as
                // extension data.
                default:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildBossIdConfig()), reader);
                    reader.AppendExtensionData((IExtensible) obj);
                    continue;
            }
        }
        // Ensures an instance exists even when no field was read.
        if (obj == null)
            ProtoReader.NoteObject((object) (obj = new tcgData.GuildBossIdConfig()), reader);
        return obj;
    }
    
    /// <summary>
    /// Writes a GuildIconConfig: the ID as varint field 1, then Icon and Atlas as optional string
    /// fields 2 and 3.
    /// </summary>
    private static void Write(tcgData.GuildIconConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(tcgData.GuildIconConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.GuildIconConfig), obj.GetType());
        int num = obj.ID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num, writer);
        // Icon and Atlas are checked separately, so either one can be present without the other.
        string str1 = obj.Icon;
        if (str1 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(str1, writer);
        }
        string str2 = obj.Atlas;
        if (str2 != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(str2, writer);
        }
        ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
    }

    /// <summary>
    /// Reads a GuildIconConfig; a string field that comes back null leaves the existing value,
    /// which matters when obj was passed in non-null.
    /// </summary>
    private static tcgData.GuildIconConfig Read(tcgData.GuildIconConfig obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildIconConfig()), reader);
                    obj.ID = reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildIconConfig()), reader);
                    // The alias refers to the same object as obj; the assignment goes to obj's
                    // Icon.
                    tcgData.GuildIconConfig guildIconConfig1 = obj;
                    string str1 = reader.ReadString();
                    if (str1 != null)
                    {
                        guildIconConfig1.Icon = str1;
                        continue;
                    }
                    continue;
                case 3:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildIconConfig()), reader);
                    tcgData.GuildIconConfig guildIconConfig2 = obj;
                    string str2 = reader.ReadString();
                    if (str2 != null)
                    {
                        guildIconConfig2.Atlas = str2;
                        continue;
                    }
                    continue;
                // Extra fields beyond 3 are kept on the object for a later Write.
                default:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildIconConfig()), reader);
                    reader.AppendExtensionData((IExtensible) obj);
                    continue;
            }
        }
        // The empty-message case returns a fresh GuildIconConfig.
        if (obj == null)
            ProtoReader.NoteObject((object) (obj = new tcgData.GuildIconConfig()), reader);
        return obj;
    }

    /// <summary>
    /// Writes a GuildLevelConfig as three varint fields with no optional members, so every call
    /// emits all of Level, Member and Exp.
    /// </summary>
    private static void Write(tcgData.GuildLevelConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(tcgData.GuildLevelConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.GuildLevelConfig), obj.GetType());
        int num1 = obj.Level;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num1, writer);
        int num2 = obj.Member;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num2, writer);
        int num3 = obj.Exp;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num3, writer);
        ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
    }

    /// <summary>
    /// Reads a GuildLevelConfig; with only int fields, every known case is a straight assignment,
    /// and repeats overwrite.
    /// </summary>
    private static tcgData.GuildLevelConfig Read(tcgData.GuildLevelConfig obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                        ProtoReader.NoteObject((object)(obj = new tcgData.GuildLevelConfig()), reader);
                    obj.Level = reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildLevelConfig()), reader);
                    obj.Member = reader.ReadInt32();
                    continue;
                case 3:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildLevelConfig()), reader);
                    obj.Exp = reader.ReadInt32();
                    continue;
                // Anything other than fields 1 to 3 goes to extension data.
                default:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildLevelConfig()), reader);
                    reader.AppendExtensionData((IExtensible) obj);
                    continue;
            }
        }
        // A zero-field message still yields a registered instance with default values.
        if (obj == null)
            ProtoReader.NoteObject((object) (obj = new tcgData.GuildLevelConfig()), reader);
        return obj;
    }

    /// <summary>
    /// Writes a GuildPveConfig as ten varint fields; none are conditional, so each call emits all
    /// ten tags.
    /// </summary>
    private static void Write(tcgData.GuildPveConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(tcgData.GuildPveConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.GuildPveConfig), obj.GetType());
        int num1 = obj.ID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num1, writer);
        // Need1 and NeedNum1 sit in fields 2 and 3, ahead of BossHp in field 4; this numbering
        // must match the reader's cases.
        int num2 = obj.Need1;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num2, writer);
        int num3 = obj.NeedNum1;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num3, writer);
        int num4 = obj.BossHp;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num4, writer);
        // Reward and count pairs follow in fields 5 to 10, interleaved as Reward1, RewardNum1,
        // Reward2, and so on.
        int num5 = obj.Reward1;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num5, writer);
        int num6 = obj.RewardNum1;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num6, writer);
        int num7 = obj.Reward2;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num7, writer);
        int num8 = obj.RewardNum2;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num8, writer);
        int num9 = obj.Reward3;
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num9, writer);
        int num10 = obj.RewardNum3;
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num10, writer);
        ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
    }

    /// <summary>
    /// Reads a GuildPveConfig, with the same lazy creation and last-value-wins rule as the other
    /// readers.
    /// </summary>
    private static tcgData.GuildPveConfig Read(tcgData.GuildPveConfig obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildPveConfig()), reader);
                    obj.ID = reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildPveConfig()), reader);
                    obj.Need1 = reader.ReadInt32();
                    continue;
                case 3:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildPveConfig()), reader);
                    obj.NeedNum1 = reader.ReadInt32();
                    continue;
                case 4:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildPveConfig()), reader);
                    // BossHp here is field 4, unlike GuildBossIdConfig, where BossHp is field 2;
                    // each type keeps its own numbering.
                    obj.BossHp = reader.ReadInt32();
                    continue;
                case 5:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildPveConfig()), reader);
                    obj.Reward1 = reader.ReadInt32();
                    continue;
                case 6:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildPveConfig()), reader);
                    obj.RewardNum1 = reader.ReadInt32();
                    continue;
                case 7:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildPveConfig()), reader);
                    obj.Reward2 = reader.ReadInt32();
                    continue;
                case 8:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildPveConfig()), reader);
                    obj.RewardNum2 = reader.ReadInt32();
                    continue;
                case 9:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildPveConfig()), reader);
                    obj.Reward3 = reader.ReadInt32();
                    continue;
                case 10:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildPveConfig()), reader);
                    obj.RewardNum3 = reader.ReadInt32();
                    continue;
                // Unknown field numbers are stored as extension data, not dropped.
                default:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildPveConfig()), reader);
                    reader.AppendExtensionData((IExtensible) obj);
                    continue;
            }
        }
        // Returns a new default instance when the message had no fields.
        if (obj == null)
            ProtoReader.NoteObject((object) (obj = new tcgData.GuildPveConfig()), reader);
        return obj;
    }

    /// <summary>
    /// Writes a GuildShopItemConfig as five varint fields, 1 to 5, in declaration order, then any
    /// extension data.
    /// </summary>
    private static void Write(tcgData.GuildShopItemConfig obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(tcgData.GuildShopItemConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.GuildShopItemConfig), obj.GetType());
        int num1 = obj.ID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num1, writer);
        int num2 = obj.ItemID;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num2, writer);
        int num3 = obj.ItemNum;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num3, writer);
        int num4 = obj.CostNum;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num4, writer);
        // GuildLv is field 5 and is written even when 0.
        int num5 = obj.GuildLv;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num5, writer);
        ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
    }

    /// <summary>
    /// Reads a GuildShopItemConfig; cases 1 to 5 mirror the writer's numbering.
    /// </summary>
    private static tcgData.GuildShopItemConfig Read(tcgData.GuildShopItemConfig obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildShopItemConfig()), reader);
                    obj.ID = reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildShopItemConfig()), reader);
                    obj.ItemID = reader.ReadInt32();
                    continue;
                case 3:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildShopItemConfig()), reader);
                    obj.ItemNum = reader.ReadInt32();
                    continue;
                case 4:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildShopItemConfig()), reader);
                    obj.CostNum = reader.ReadInt32();
                    continue;
                case 5:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildShopItemConfig()), reader);
                    obj.GuildLv = reader.ReadInt32();
                    continue;
                // Fields beyond 5 are kept as extension data so they survive being written out
                // again.
                default:
                    if (obj == null)
                        ProtoReader.NoteObject((object) (obj = new tcgData.GuildShopItemConfig()), reader);
                    reader.AppendExtensionData((IExtensible) obj);
                    continue;
            }
        }
        // As in every reader here, an empty message still yields an instance rather than null.
        if (obj == null)
            ProtoReader.NoteObject((object) (obj = new tcgData.GuildShopItemConfig()), reader);
        return obj;
    }
}
