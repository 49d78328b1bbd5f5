/*
 * Converts the tcgData configuration records to and from the protobuf wire format through static
 * Write and Read overloads on a TypeModel subclass, chosen by the record type in their signature.
 * Each Write first rejects any object whose runtime type is not exactly the declared one. It then
 * emits members as a field header plus value in ascending field number, ints always and strings
 * only when non-null, and finally appends stored unknown fields. Each Read loops over field
 * headers until none are left, creates the target on the first field when given null, assigns
 * known numbers and passes unknown ones to the object's extension store. Field numbers must match
 * the DataMember orders on the records.
 */
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel
{
    /// <summary>
    /// Merges into obj when it is non-null: only fields present in the input overwrite it, and the
    /// rest keep their prior values. With null, it builds a new ServerConfig.
    /// </summary>
    private static tcgData.ServerConfig Read(tcgData.ServerConfig obj, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader yields the next field number, and a value of 0 or less ends the loop at
        // the end of the message. For example, bytes 08 05 read as field 1 with value 5, setting
        // id to 5.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The object is created inside the loop, on the first field that arrives, and
            // registered with the reader through NoteObject before any member is assigned.
            if (obj == null)
            {
                obj = new tcgData.ServerConfig();
                ProtoReader.NoteObject(obj, reader);
            }
            // The string cases share one local so each can check for null before assigning.
            string text;
            switch (field)
            {
                case 1:
                    // A repeated field 1 simply overwrites id, so the last occurrence in the input
                    // wins.
                    obj.id = reader.ReadInt32();
                    break;
                case 2:
                    obj.type = reader.ReadInt32();
                    break;
                case 3:
                    text = reader.ReadString();
                    // A null result leaves the current name in place rather than storing null.
                    if (text != null) obj.name = text;
                    break;
                case 4:
                    text = reader.ReadString();
                    if (text != null) obj.ip = text;
                    break;
                case 5:
                    text = reader.ReadString();
                    if (text != null) obj.port = text;
                    break;
                // Unknown numbers are kept, not dropped. AppendExtensionData stores them in the
                // object's extension through its IExtensible implementation, where a Write that
                // calls ProtoWriter.AppendExtensionData can emit them again.
                default:
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Reached only when the input held no fields. An empty message still returns a new
        // ServerConfig with every member at its initializer, never null.
        if (obj == null)
        {
            obj = new tcgData.ServerConfig();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// All thirteen ints are written without a check. A member still at int.MinValue goes out as
    /// -2147483648, which as a negative Int32 varint takes ten bytes.
    /// </summary>
    private static void Write(tcgData.SevenDepositConfig obj, ProtoWriter writer)
    {
        // Only the exact type passes. A derived instance goes to ThrowUnexpectedSubtype, since any
        // members it adds have no field numbers here.
        if (obj.GetType() != typeof(tcgData.SevenDepositConfig))
        {
            ThrowUnexpectedSubtype(typeof(tcgData.SevenDepositConfig), obj.GetType());
        }
        // Field 1 with WireType.Variant gives the one-byte header 0x08, from (1 << 3) | 0. Every
        // header up to field 15 fits in one byte, so field 13 below is 0x68.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ID, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.Day, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.Num, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.Reward1, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.RewardNum1, writer);
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.Reward2, writer);
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.RewardNum2, writer);
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.Reward3, writer);
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.RewardNum3, writer);
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.Reward4, writer);
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.RewardNum4, writer);
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.Reward5, writer);
        ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.RewardNum5, writer);
        // Stored unknown fields are appended after the known ones, so a record that is read and
        // written again keeps fields this code does not handle.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Each case is one assignment, so input order does not matter: fields 13 then 1 fill the
    /// object the same as 1 then 13.
    /// </summary>
    private static tcgData.SevenDepositConfig Read(tcgData.SevenDepositConfig obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new tcgData.SevenDepositConfig();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1: obj.ID = reader.ReadInt32(); break;
                case 2: obj.Day = reader.ReadInt32(); break;
                case 3: obj.Num = reader.ReadInt32(); break;
                case 4: obj.Reward1 = reader.ReadInt32(); break;
                case 5: obj.RewardNum1 = reader.ReadInt32(); break;
                case 6: obj.Reward2 = reader.ReadInt32(); break;
                case 7: obj.RewardNum2 = reader.ReadInt32(); break;
                case 8: obj.Reward3 = reader.ReadInt32(); break;
                case 9: obj.RewardNum3 = reader.ReadInt32(); break;
                case 10: obj.Reward4 = reader.ReadInt32(); break;
                case 11: obj.RewardNum4 = reader.ReadInt32(); break;
                case 12: obj.Reward5 = reader.ReadInt32(); break;
                case 13: obj.RewardNum5 = reader.ReadInt32(); break;
                default: reader.AppendExtensionData(obj); break;
            }
        }
        // Follows the same empty-input rule as ServerConfig's Read: no fields still yields a new
        // object.
        if (obj == null)
        {
            obj = new tcgData.SevenDepositConfig();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes nine ints in field order 1 to 9, each pair written even when unset. The bytes
    /// therefore cannot show whether a pair held int.MinValue by default or by assignment.
    /// </summary>
    private static void Write(tcgData.SevenLoginConfig obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(tcgData.SevenLoginConfig))
        {
            ThrowUnexpectedSubtype(typeof(tcgData.SevenLoginConfig), obj.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ID, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ItemId1, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ItemNum1, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ItemId2, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ItemNum2, writer);
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ItemId3, writer);
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ItemNum3, writer);
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ItemId4, writer);
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ItemNum4, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Absent fields keep int.MinValue only when obj was null on entry; a passed-in obj keeps
    /// whatever it already held for them.
    /// </summary>
    private static tcgData.SevenLoginConfig Read(tcgData.SevenLoginConfig obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new tcgData.SevenLoginConfig();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1: obj.ID = reader.ReadInt32(); break;
                case 2: obj.ItemId1 = reader.ReadInt32(); break;
                case 3: obj.ItemNum1 = reader.ReadInt32(); break;
                case 4: obj.ItemId2 = reader.ReadInt32(); break;
                case 5: obj.ItemNum2 = reader.ReadInt32(); break;
                case 6: obj.ItemId3 = reader.ReadInt32(); break;
                case 7: obj.ItemNum3 = reader.ReadInt32(); break;
                case 8: obj.ItemId4 = reader.ReadInt32(); break;
                case 9: obj.ItemNum4 = reader.ReadInt32(); break;
                default: reader.AppendExtensionData(obj); break;
            }
        }
        if (obj == null)
        {
            obj = new tcgData.SevenLoginConfig();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Each string is copied to a local and checked. Null skips both header and value, leaving the
    /// field absent, while an empty string is still written as a zero-length field.
    /// </summary>
    private static void Write(tcgData.SE_Config obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(tcgData.SE_Config))
        {
            ThrowUnexpectedSubtype(typeof(tcgData.SE_Config), obj.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ID, writer);
        string prefabName = obj.Prefab_Name;
        if (prefabName != null)
        {
            // WireType.String is length-delimited. For field 2 the header byte is 0x12, from (2 <<
            // 3) | 2, followed by the byte length and the UTF-8 bytes.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(prefabName, writer);
        }
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.Delay, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.Loop, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.AOE_Type, writer);
        string sound = obj.Sound;
        if (sound != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoWriter.WriteString(sound, writer);
        }
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.Black, writer);
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.Turn, writer);
        string shake = obj.Shake;
        if (shake != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            ProtoWriter.WriteString(shake, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Ints and strings share one loop. The string cases assign only a non-null result, so an
    /// existing value survives a null read.
    /// </summary>
    private static tcgData.SE_Config Read(tcgData.SE_Config obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new tcgData.SE_Config();
                ProtoReader.NoteObject(obj, reader);
            }
            string text;
            switch (field)
            {
                case 1:
                    obj.ID = reader.ReadInt32();
                    break;
                case 2:
                    text = reader.ReadString();
                    if (text != null) obj.Prefab_Name = text;
                    break;
                case 3:
                    obj.Delay = reader.ReadInt32();
                    break;
                case 4:
                    obj.Loop = reader.ReadInt32();
                    break;
                case 5:
                    obj.AOE_Type = reader.ReadInt32();
                    break;
                case 6:
                    text = reader.ReadString();
                    if (text != null) obj.Sound = text;
                    break;
                case 7:
                    obj.Black = reader.ReadInt32();
                    break;
                case 8:
                    obj.Turn = reader.ReadInt32();
                    break;
                case 9:
                    text = reader.ReadString();
                    if (text != null) obj.Shake = text;
                    break;
                default:
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            obj = new tcgData.SE_Config();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Even field 1 is conditional here because ID is a string. With ID and Path both null, the
    /// message starts at field 3.
    /// </summary>
    private static void Write(tcgData.SFXSound obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(tcgData.SFXSound))
        {
            ThrowUnexpectedSubtype(typeof(tcgData.SFXSound), obj.GetType());
        }
        string id = obj.ID;
        if (id != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(id, writer);
        }
        string path = obj.Path;
        if (path != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(path, writer);
        }
        // delay and start are always written, like every int member.
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.delay, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.start, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Follows the same merge and empty-input rules as the other Read overloads, with the string
    /// cases first because fields 1 and 2 are text.
    /// </summary>
    private static tcgData.SFXSound Read(tcgData.SFXSound obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new tcgData.SFXSound();
                ProtoReader.NoteObject(obj, reader);
            }
            string text;
            switch (field)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) obj.ID = text;
                    break;
                case 2:
                    text = reader.ReadString();
                    if (text != null) obj.Path = text;
                    break;
                case 3:
                    obj.delay = reader.ReadInt32();
                    break;
                case 4:
                    obj.start = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            obj = new tcgData.SFXSound();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Emits the same field numbers and wire types as the ShieldWordConfig overload, so bytes from
    /// either Write decode with either Read.
    /// </summary>
    private static void Write(tcgData.ShieldSymbolConfig obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(tcgData.ShieldSymbolConfig))
        {
            ThrowUnexpectedSubtype(typeof(tcgData.ShieldSymbolConfig), obj.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ID, writer);
        string keyWord = obj.KeyWord;
        if (keyWord != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(keyWord, writer);
        }
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ErrorID, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// A KeyWord read as null leaves the old value, while ID and ErrorID are overwritten by each
    /// occurrence of fields 1 and 3.
    /// </summary>
    private static tcgData.ShieldSymbolConfig Read(tcgData.ShieldSymbolConfig obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new tcgData.ShieldSymbolConfig();
                ProtoReader.NoteObject(obj, reader);
            }
            string text;
            switch (field)
            {
                case 1:
                    obj.ID = reader.ReadInt32();
                    break;
                case 2:
                    text = reader.ReadString();
                    if (text != null) obj.KeyWord = text;
                    break;
                case 3:
                    obj.ErrorID = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            obj = new tcgData.ShieldSymbolConfig();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes the same three fields as the ShieldSymbolConfig overload. A new member must be added
    /// to both the record and this pair of methods under a fresh number.
    /// </summary>
    private static void Write(tcgData.ShieldWordConfig obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(tcgData.ShieldWordConfig))
        {
            ThrowUnexpectedSubtype(typeof(tcgData.ShieldWordConfig), obj.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ID, writer);
        string keyWord = obj.KeyWord;
        if (keyWord != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(keyWord, writer);
        }
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.ErrorID, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Field numbers above 3 go to the extension store, so data written with extra fields survives
    /// a read and rewrite.
    /// </summary>
    private static tcgData.ShieldWordConfig Read(tcgData.ShieldWordConfig obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new tcgData.ShieldWordConfig();
                ProtoReader.NoteObject(obj, reader);
            }
            string text;
            switch (field)
            {
                case 1:
                    obj.ID = reader.ReadInt32();
                    break;
                case 2:
                    text = reader.ReadString();
                    if (text != null) obj.KeyWord = text;
                    break;
                case 3:
                    obj.ErrorID = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // No fields at all still returns a new ShieldWordConfig rather than null.
        if (obj == null)
        {
            obj = new tcgData.ShieldWordConfig();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
}
