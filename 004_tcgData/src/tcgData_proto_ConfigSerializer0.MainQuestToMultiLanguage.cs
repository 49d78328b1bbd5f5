/*
 * Encodes and decodes the config row types field by field as a protobuf-net TypeModel part. Each
 * Write first rejects subclasses, emits every int as a varint even when it is zero, emits each
 * string only when it is non-null, and appends any stored extension data last. Each Read loops
 * over field headers, creates the target object when the first field arrives, assigns the known
 * fields, and buffers unknown ones into the object's extension store so that a later Write
 * reproduces them. The field numbers in each Write must match those in its Read.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using tcgData;

public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel
{
    /// <summary>
    /// Emits fields 1 to 18 in declaration order, and every int is written even at zero, so a
    /// default row still costs two bytes per int field.
    /// </summary>
    private static void Write(MainQuestConfig value, ProtoWriter writer)
    {
        // The comparison is on the exact type, so a subclass instance makes ThrowUnexpectedSubtype
        // throw instead of being written with only its base fields.
        if (value.GetType() != typeof(MainQuestConfig))
        {
            ThrowUnexpectedSubtype(typeof(MainQuestConfig), value.GetType());
        }
        // The header for field 1 with the Variant wire type is (1<<3)|0 = 0x08, so GroupId = 3 is
        // written as 08 03; a negative value is sign-extended and takes ten bytes after the
        // header.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.GroupId, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.GroupNumber, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.Level, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.Condition, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.ConditionVar1, writer);
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.ConditionNum, writer);
        // A null Name is skipped, which leaves Name null when a fresh object is read; a non-null
        // Name goes out length-delimited with header (7<<3)|2 = 58.
        if (value.Name != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            ProtoWriter.WriteString(value.Name, writer);
        }
        if (value.Comment != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            ProtoWriter.WriteString(value.Comment, writer);
        }
        // Field 16's header (16<<3)|0 = 128 is the first that needs two bytes (0x80 0x01), so
        // RewardNum4, QuestEntry and QuestEntryParameter each carry a two-byte header.
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.Reward1, writer);
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.RewardNum1, writer);
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.Reward2, writer);
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.RewardNum2, writer);
        ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.Reward3, writer);
        ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.RewardNum3, writer);
        ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.Reward4, writer);
        ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.RewardNum4, writer);
        ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.QuestEntry, writer);
        ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.QuestEntryParameter, writer);
        // Unknown fields that Read captured are appended after field 18, so a round trip keeps
        // them, though they end up behind the known fields even if they came first originally.
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }

    /// <summary>
    /// When value is passed in, the stream is merged into it: only fields present in the stream are
    /// assigned, and absent fields keep their previous values.
    /// </summary>
    private static MainQuestConfig Read(MainQuestConfig value, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message, which ends the loop; any
        // positive result is a field number to handle.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The object is created only when the first field arrives, so a passed-in instance is
            // never replaced; NoteObject registers the new object with the reader for reference
            // tracking.
            if (value == null)
            {
                value = new MainQuestConfig();
                ProtoReader.NoteObject(value, reader);
            }
            // The case numbers must mirror those in Write; if a case assigned the wrong property,
            // values would be swapped on every round trip.
            switch (field)
            {
                case 1:
                    // If a field number appears more than once, each occurrence overwrites the
                    // last, so the final one wins.
                    value.GroupId = reader.ReadInt32();
                    break;
                case 2:
                    value.GroupNumber = reader.ReadInt32();
                    break;
                case 3:
                    value.Level = reader.ReadInt32();
                    break;
                case 4:
                    value.Condition = reader.ReadInt32();
                    break;
                case 5:
                    value.ConditionVar1 = reader.ReadInt32();
                    break;
                case 6:
                    value.ConditionNum = reader.ReadInt32();
                    break;
                case 7:
                    string name = reader.ReadString();
                    // Only a non-null result is assigned, so an earlier Name survives if the
                    // reader yields null.
                    if (name != null)
                    {
                        value.Name = name;
                    }
                    break;
                case 8:
                    string comment = reader.ReadString();
                    if (comment != null)
                    {
                        value.Comment = comment;
                    }
                    break;
                case 9:
                    value.Reward1 = reader.ReadInt32();
                    break;
                case 10:
                    value.RewardNum1 = reader.ReadInt32();
                    break;
                case 11:
                    value.Reward2 = reader.ReadInt32();
                    break;
                case 12:
                    value.RewardNum2 = reader.ReadInt32();
                    break;
                case 13:
                    value.Reward3 = reader.ReadInt32();
                    break;
                case 14:
                    value.RewardNum3 = reader.ReadInt32();
                    break;
                case 15:
                    value.Reward4 = reader.ReadInt32();
                    break;
                case 16:
                    value.RewardNum4 = reader.ReadInt32();
                    break;
                case 17:
                    value.QuestEntry = reader.ReadInt32();
                    break;
                case 18:
                    value.QuestEntryParameter = reader.ReadInt32();
                    break;
                default:
                    // Unrecognized field numbers are consumed into the object's extension store
                    // rather than skipped; this moves the reader to the next header and lets Write
                    // re-emit them.
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
        }
        // When value was null and the message had no headers, a fresh, registered MainQuestConfig
        // with default fields is returned instead of null.
        if (value == null)
        {
            value = new MainQuestConfig();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Maps ID, Name, Icon and Alignment to fields 1 to 4. For example, ID 5, Name "S1", Icon null
    /// and Alignment 2 encode as 08 05 12 02 53 31 20 02, with no bytes for Icon.
    /// </summary>
    private static void Write(MatchingConfig value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(MatchingConfig))
        {
            ThrowUnexpectedSubtype(typeof(MatchingConfig), value.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.ID, writer);
        // The property is read into a local once, so the null test and the write use the same
        // value.
        string name = value.Name;
        if (name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        string icon = value.Icon;
        if (icon != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(icon, writer);
        }
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.Alignment, writer);
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }

    /// <summary>
    /// Follows the same merge pattern as the MainQuestConfig reader: fields 1 to 4 are assigned,
    /// null strings are ignored and unknown fields are kept as extension data.
    /// </summary>
    private static MatchingConfig Read(MatchingConfig value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new MatchingConfig();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.ID = reader.ReadInt32();
                    break;
                case 2:
                    string name = reader.ReadString();
                    if (name != null)
                    {
                        value.Name = name;
                    }
                    break;
                case 3:
                    string icon = reader.ReadString();
                    if (icon != null)
                    {
                        value.Icon = icon;
                    }
                    break;
                case 4:
                    value.Alignment = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
        }
        // If a non-null value is passed and the message is empty, that same instance is returned
        // untouched.
        if (value == null)
        {
            value = new MatchingConfig();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// EN is field 2 and ZH_CN is field 3 here, the reverse of MultiLanguageConfig below, so the
    /// language field numbers of the two types are not interchangeable.
    /// </summary>
    private static void Write(MessageConfig value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(MessageConfig))
        {
            ThrowUnexpectedSubtype(typeof(MessageConfig), value.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.ID, writer);
        string english = value.EN;
        if (english != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(english, writer);
        }
        string chinese = value.ZH_CN;
        if (chinese != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(chinese, writer);
        }
        string french = value.FR;
        if (french != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(french, writer);
        }
        string german = value.DE;
        if (german != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(german, writer);
        }
        // Color is field 6 and, like every string here, is left out when null, so it stays null on
        // a freshly read object.
        string color = value.Color;
        if (color != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoWriter.WriteString(color, writer);
        }
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }

    /// <summary>
    /// Reads fields 1 to 6 with the numbers mirroring the writer above; for example, field 3 lands
    /// in ZH_CN, not EN.
    /// </summary>
    private static MessageConfig Read(MessageConfig value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new MessageConfig();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.ID = reader.ReadInt32();
                    break;
                case 2:
                    string english = reader.ReadString();
                    if (english != null)
                    {
                        value.EN = english;
                    }
                    break;
                case 3:
                    string chinese = reader.ReadString();
                    if (chinese != null)
                    {
                        value.ZH_CN = chinese;
                    }
                    break;
                case 4:
                    string french = reader.ReadString();
                    if (french != null)
                    {
                        value.FR = french;
                    }
                    break;
                case 5:
                    string german = reader.ReadString();
                    if (german != null)
                    {
                        value.DE = german;
                    }
                    break;
                case 6:
                    string color = reader.ReadString();
                    if (color != null)
                    {
                        value.Color = color;
                    }
                    break;
                default:
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
        }
        if (value == null)
        {
            value = new MessageConfig();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Misc has only string fields, so an instance with both ID and Value null writes nothing
    /// except its extension data.
    /// </summary>
    private static void Write(Misc value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(Misc))
        {
            ThrowUnexpectedSubtype(typeof(Misc), value.GetType());
        }
        // Field 1 is length-delimited here, with header (1<<3)|2 = 0x0A, because ID is a string.
        string id = value.ID;
        if (id != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(id, writer);
        }
        string text = value.Value;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }

    /// <summary>
    /// Reading an empty message with a null value gives a Misc whose ID and Value are both null.
    /// </summary>
    private static Misc Read(Misc value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Misc();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    string id = reader.ReadString();
                    if (id != null)
                    {
                        value.ID = id;
                    }
                    break;
                case 2:
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        value.Value = text;
                    }
                    break;
                default:
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
        }
        if (value == null)
        {
            value = new Misc();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// All four ints are fields 1 to 4 and are written unconditionally, so Month = 0 or ItemNum = 0
    /// still appears on the wire.
    /// </summary>
    private static void Write(MonthSignInConfig value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(MonthSignInConfig))
        {
            ThrowUnexpectedSubtype(typeof(MonthSignInConfig), value.GetType());
        }
        // The headers for fields 1 to 4 are 08, 10, 18 and 20, so Month = 12 encodes as 08 0C.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.Month, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.Day, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.ItemId, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.ItemNum, writer);
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }

    /// <summary>
    /// Fills Month, Day, ItemId and ItemNum from fields 1 to 4; an absent field stays 0 on a fresh
    /// object and keeps its value on a passed-in one.
    /// </summary>
    private static MonthSignInConfig Read(MonthSignInConfig value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new MonthSignInConfig();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.Month = reader.ReadInt32();
                    break;
                case 2:
                    value.Day = reader.ReadInt32();
                    break;
                case 3:
                    value.ItemId = reader.ReadInt32();
                    break;
                case 4:
                    value.ItemNum = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
        }
        if (value == null)
        {
            value = new MonthSignInConfig();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// The lower-case properties go out as varint fields 1, 2 and 3, each written even when it is
    /// zero.
    /// </summary>
    private static void Write(MonthSignInExtraConfig value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(MonthSignInExtraConfig))
        {
            ThrowUnexpectedSubtype(typeof(MonthSignInExtraConfig), value.GetType());
        }
        // For example, month = 3 with extraItemID = 0 still writes 08 03 10 00 for the first two
        // fields.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.month, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.extraItemID, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.extraNum, writer);
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }

    /// <summary>
    /// Mirrors the writer above; any other field number goes into this MonthSignInExtraConfig's
    /// extension store.
    /// </summary>
    private static MonthSignInExtraConfig Read(MonthSignInExtraConfig value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new MonthSignInExtraConfig();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.month = reader.ReadInt32();
                    break;
                case 2:
                    value.extraItemID = reader.ReadInt32();
                    break;
                case 3:
                    value.extraNum = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
        }
        if (value == null)
        {
            value = new MonthSignInExtraConfig();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// ID, WinPoint and LosePoint become varint fields 1 to 3, so a small value such as WinPoint =
    /// 10 costs two bytes: 10 0A.
    /// </summary>
    private static void Write(MuiltiPointConfig value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(MuiltiPointConfig))
        {
            ThrowUnexpectedSubtype(typeof(MuiltiPointConfig), value.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.ID, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.WinPoint, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.LosePoint, writer);
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }

    /// <summary>
    /// Reads fields 1 to 3 back with the same rules as the other readers: the object is created on
    /// the first field, and an empty message still returns an object.
    /// </summary>
    private static MuiltiPointConfig Read(MuiltiPointConfig value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new MuiltiPointConfig();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.ID = reader.ReadInt32();
                    break;
                case 2:
                    value.WinPoint = reader.ReadInt32();
                    break;
                case 3:
                    value.LosePoint = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData((IExtensible)value);
                    break;
            }
        }
        if (value == null)
        {
            value = new MuiltiPointConfig();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// The ID is a string, so unlike the int IDs it is optional on the wire, and field 1 is absent
    /// when ID is null.
    /// </summary>
    private static void Write(MultiLanguageConfig value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(MultiLanguageConfig))
        {
            ThrowUnexpectedSubtype(typeof(MultiLanguageConfig), value.GetType());
        }
        string id = value.ID;
        if (id != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(id, writer);
        }
        // ZH_CN takes field 2 and EN takes field 3 here, the reverse of MessageConfig, so a reader
        // for this type must use these same numbers.
        string chinese = value.ZH_CN;
        if (chinese != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(chinese, writer);
        }
        string english = value.EN;
        if (english != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(english, writer);
        }
        string french = value.FR;
        if (french != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(french, writer);
        }
        string german = value.DE;
        if (german != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(german, writer);
        }
        // Extension data goes last, after field 5, as in every other writer in this class.
        ProtoWriter.AppendExtensionData((IExtensible)value, writer);
    }
}
