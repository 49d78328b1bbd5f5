/*
 * Hand-written protobuf-net serializers, one Write/Read pair per story config type, turn
 * StoryOptionsConfig, StoryRoleConfig and StoryScriptConfig objects into protobuf wire data and
 * back; StoryConfig has only a reader here. Each Write rejects subclasses and then emits the
 * fields in ascending field-number order. Integer fields are always written and strings only when
 * non-null. Each Read loops over field headers and dispatches on the field number, creating and
 * registering the target object on first use. Fields with numbers it does not know, on both sides,
 * pass through the extension data, so unknown fields survive a round trip.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel
{
    /// <summary>
    /// Fills obj from the reader, or builds a new StoryConfig when obj is null, and returns it;
    /// with a non-null obj this merges, so fields absent from the stream keep their old values.
    /// </summary>
    private static tcgData.StoryConfig Read(tcgData.StoryConfig obj, ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns the next field number, or zero when the message or stream ends,
        // so the loop consumes exactly one message's fields; the wire type of each field is
        // tracked by the reader for the following Read call.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 0x01:
                    {
                        // The object is created lazily on the first field and passed to NoteObject
                        // so the reader records it for reference tracking; the same guard repeats
                        // in every case because any field may come first.
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryConfig(), reader);
                        // Field 1 is a varint; if it occurs twice in the stream, the later value
                        // overwrites the earlier one, so the value 5 followed by 7 leaves ID as 7.
                        obj.ID = reader.ReadInt32();
                        break;
                    }
                case 0x02:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryConfig(), reader);
                        obj.StoryType = reader.ReadInt32();
                        break;
                    }
                // Any field number other than 1 or 2 is not dropped: AppendExtensionData stores
                // its raw bytes on obj, which therefore has to implement protobuf-net's
                // IExtensible.
                default:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryConfig(), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        // An empty message never enters the loop, so this last guard is what makes the method
        // always return an object, never null, and that object holds default values.
        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Serializes a StoryOptionsConfig as fields 1 to 8, seven varint integers and one string; obj
    /// must not be null, since calling GetType on it would throw first.
    /// </summary>
    private static void Write(tcgData.StoryOptionsConfig obj, ProtoWriter writer)
    {
        // Only the exact type is accepted; a derived instance would carry members this fixed field
        // list cannot write, so ThrowUnexpectedSubtype raises an exception instead of producing
        // partial data.
        if (((object) obj).GetType() != typeof(tcgData.StoryOptionsConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StoryOptionsConfig), ((object) obj).GetType());
        {
            int value1 = obj.GroupID;
            // The header packs the field number and wire type as (number << 3) | type, so field 1
            // as a varint is the single byte 0x08; zero values are written too, so every integer
            // field appears in the output.
            ProtoWriter.WriteFieldHeader(0x01, WireType.Variant, writer);
            // WriteInt32 uses plain varint encoding, so small non-negative values take one byte,
            // while a negative value such as -1 is sign-extended and takes ten bytes.
            ProtoWriter.WriteInt32(value1, writer);
        }
        {
            int value1 = obj.Option_L;
            ProtoWriter.WriteFieldHeader(0x02, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value1, writer);
        }
        {
            int value1 = obj.OptionNum;
            ProtoWriter.WriteFieldHeader(0x03, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value1, writer);
        }
        {
            string value1 = obj.OptionText;
            // A null OptionText is left out entirely, and on reading the property then keeps
            // whatever the new object holds by default, so null does not round-trip as an explicit
            // value.
            if (value1 != null)
            {
                // String fields use the length-delimited wire type; the header for field 4 is (4
                // << 3) | 2 = 0x22, followed by the UTF-8 byte count and the bytes.
                ProtoWriter.WriteFieldHeader(0x04, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            int value1 = obj.Jump2Group;
            ProtoWriter.WriteFieldHeader(0x05, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value1, writer);
        }
        {
            int value1 = obj.Jump2Idx;
            ProtoWriter.WriteFieldHeader(0x06, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value1, writer);
        }
        {
            int value1 = obj.Return2Group;
            ProtoWriter.WriteFieldHeader(0x07, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value1, writer);
        }
        {
            int value1 = obj.Return2Idx;
            ProtoWriter.WriteFieldHeader(0x08, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value1, writer);
        }
        // Written last, so the unknown fields that Read collected are re-emitted after the known
        // ones and pass through unchanged.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Mirror of the Write above: field numbers 1 to 8 map back to the same properties, and the
    /// order of fields in the stream does not matter because each one is dispatched by number.
    /// </summary>
    private static tcgData.StoryOptionsConfig Read(tcgData.StoryOptionsConfig obj, ProtoReader reader)
    {
        int fieldNumber;
        // Reading stops at the first zero header, at the end of the message; fields repeated in
        // the stream are applied in order, so the last one wins.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 0x01:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryOptionsConfig(), reader);
                        obj.GroupID = reader.ReadInt32();
                        break;
                    }
                case 0x02:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryOptionsConfig(), reader);
                        obj.Option_L = reader.ReadInt32();
                        break;
                    }
                case 0x03:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryOptionsConfig(), reader);
                        obj.OptionNum = reader.ReadInt32();
                        break;
                    }
                case 0x04:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryOptionsConfig(), reader);
                        // The string is read into a temporary and assigned only when non-null, so
                        // OptionText on a merged object keeps its earlier value if the reader
                        // yields no string.
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.OptionText = value1tmp;
                        break;
                    }
                case 0x05:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryOptionsConfig(), reader);
                        obj.Jump2Group = reader.ReadInt32();
                        break;
                    }
                case 0x06:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryOptionsConfig(), reader);
                        obj.Jump2Idx = reader.ReadInt32();
                        break;
                    }
                case 0x07:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryOptionsConfig(), reader);
                        obj.Return2Group = reader.ReadInt32();
                        break;
                    }
                case 0x08:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryOptionsConfig(), reader);
                        obj.Return2Idx = reader.ReadInt32();
                        break;
                    }
                default:
                    {
                        // Numbers 9 and up, or any other field this version does not handle, go to
                        // extension data and are written back by the matching Write.
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryOptionsConfig(), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        // Guarantees a non-null StoryOptionsConfig with default values even when the message has
        // no fields.
        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryOptionsConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Serializes a StoryRoleConfig: field 1 is the integer ID and fields 2 to 17 are sixteen
    /// optional strings, each skipped when null.
    /// </summary>
    private static void Write(tcgData.StoryRoleConfig obj, ProtoWriter writer)
    {
        // Same exact-type check as for the other configs; a subclass instance is refused with an
        // exception before any bytes are written.
        if (((object) obj).GetType() != typeof(tcgData.StoryRoleConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StoryRoleConfig), ((object) obj).GetType());
        {
            // ID is always written, even when it is zero, so a reader of this output always sees
            // field 1.
            int value1 = obj.ID;
            ProtoWriter.WriteFieldHeader(0x01, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value1, writer);
        }
        {
            string value1 = obj.Hero_Name;
            // The same null skip applies to each string below; a role with only ID and Hero_Name
            // set produces just two fields plus any extension data.
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x02, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Hero_Icon;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x03, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Hurt_Icon;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x04, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Dead_Icon;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x05, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Group_Icon;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x06, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Full_Body;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x07, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Face1_Icon;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x08, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Face2_Icon;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x09, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Face3_Icon;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x0A, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Face4_Icon;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x0B, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Face5_Icon;
            if (value1 != null)
            {
                // Numbers through 15 fit in a one-byte tag; field 0x0C is (12 << 3) | 2 = 0x62.
                ProtoWriter.WriteFieldHeader(0x0C, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Face6_Icon;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x0D, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Face7_Icon;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x0E, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Face8_Icon;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x0F, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Face9_Icon;
            if (value1 != null)
            {
                // From field 16 on the tag needs two bytes: (16 << 3) | 2 = 130, which
                // varint-encodes as 0x82 0x01, so these later fields cost one extra byte each.
                ProtoWriter.WriteFieldHeader(0x10, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Face10_Icon;
            if (value1 != null)
            {
                // Field 17 is the highest number here; its tag (17 << 3) | 2 = 138 encodes as 0x8A
                // 0x01.
                ProtoWriter.WriteFieldHeader(0x11, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        // Unknown fields collected during Read are appended after the seventeen known ones.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes fields 1 to 17 into a new or existing StoryRoleConfig; the case numbers must stay
    /// equal to the numbers used by its Write, or values would land in the wrong property.
    /// </summary>
    private static tcgData.StoryRoleConfig Read(tcgData.StoryRoleConfig obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 0x01:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        obj.ID = reader.ReadInt32();
                        break;
                    }
                case 0x02:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        // Each string case follows one pattern: read the value, then assign it
                        // only when it is non-null, so a merge keeps earlier values in that case.
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Hero_Name = value1tmp;
                        break;
                    }
                case 0x03:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Hero_Icon = value1tmp;
                        break;
                    }
                case 0x04:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Hurt_Icon = value1tmp;
                        break;
                    }
                case 0x05:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Dead_Icon = value1tmp;
                        break;
                    }
                case 0x06:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Group_Icon = value1tmp;
                        break;
                    }
                case 0x07:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Full_Body = value1tmp;
                        break;
                    }
                case 0x08:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        // Field 8 starts the run of ten face icon strings, numbered 8 to 17 in the
                        // same order as Face1_Icon to Face10_Icon.
                        if (value1tmp != null) value1.Face1_Icon = value1tmp;
                        break;
                    }
                case 0x09:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Face2_Icon = value1tmp;
                        break;
                    }
                case 0x0A:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Face3_Icon = value1tmp;
                        break;
                    }
                case 0x0B:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Face4_Icon = value1tmp;
                        break;
                    }
                case 0x0C:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Face5_Icon = value1tmp;
                        break;
                    }
                case 0x0D:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Face6_Icon = value1tmp;
                        break;
                    }
                case 0x0E:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Face7_Icon = value1tmp;
                        break;
                    }
                case 0x0F:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Face8_Icon = value1tmp;
                        break;
                    }
                case 0x10:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Face9_Icon = value1tmp;
                        break;
                    }
                // Hex 0x11 is field 17, Face10_Icon, the last known field; a field 18 would fall
                // through to the default case below.
                case 0x11:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Face10_Icon = value1tmp;
                        break;
                    }
                default:
                    {
                        // Any field outside 1 to 17 is kept as extension data instead of being
                        // skipped, so older readers do not lose newer fields.
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        // When no field was read, this returns a fresh default StoryRoleConfig rather than null.
        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryRoleConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Serializes a StoryScriptConfig: two integers, StoryGroup and ID, as fields 1 and 2, then
    /// eleven optional strings as fields 3 to 13.
    /// </summary>
    private static void Write(tcgData.StoryScriptConfig obj, ProtoWriter writer)
    {
        // Exact-type check; a derived StoryScriptConfig is refused by an exception and writes
        // nothing.
        if (((object) obj).GetType() != typeof(tcgData.StoryScriptConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.StoryScriptConfig), ((object) obj).GetType());
        {
            // Here StoryGroup, not ID, takes field 1; the numbering differs from the other configs
            // and must match the Read below.
            int value1 = obj.StoryGroup;
            ProtoWriter.WriteFieldHeader(0x01, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value1, writer);
        }
        {
            int value1 = obj.ID;
            ProtoWriter.WriteFieldHeader(0x02, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value1, writer);
        }
        {
            string value1 = obj.Text;
            // A null Text is left out, and the same rule holds for every string field of this
            // type.
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x03, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.ActorL_1;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x04, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.SpeakerFaceL;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x05, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.ActorR_1;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x06, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.SpeakerFaceR;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x07, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.SpeakerId;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x08, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.TalkBox;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x09, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.BackGround;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x0A, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Event;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x0B, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.Sound;
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x0C, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        {
            string value1 = obj.EnText;
            // EnText is field 13, the last known field; its tag (13 << 3) | 2 = 0x6A still fits in
            // one byte.
            if (value1 != null)
            {
                ProtoWriter.WriteFieldHeader(0x0D, WireType.String, writer);
                ProtoWriter.WriteString(value1, writer);
            }
        }
        // Unknown fields from an earlier Read are re-emitted here, after field 13.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a StoryScriptConfig; a non-null obj is merged, so repeated calls can layer several
    /// messages onto one object, with later values replacing earlier ones field by field.
    /// </summary>
    private static tcgData.StoryScriptConfig Read(tcgData.StoryScriptConfig obj, ProtoReader reader)
    {
        int fieldNumber;
        // The loop ends at the end of the message; a message holding only field 2 sets ID and
        // leaves StoryGroup and all strings at their defaults.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                // Field 1 maps to StoryGroup and field 2 to ID, the same numbering as the Write
                // above.
                case 0x01:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryScriptConfig(), reader);
                        obj.StoryGroup = reader.ReadInt32();
                        break;
                    }
                case 0x02:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryScriptConfig(), reader);
                        obj.ID = reader.ReadInt32();
                        break;
                    }
                // Strings from field 3 on use the read-then-assign-if-non-null pattern, so a null
                // result never clears a value already set.
                case 0x03:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryScriptConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Text = value1tmp;
                        break;
                    }
                case 0x04:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryScriptConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.ActorL_1 = value1tmp;
                        break;
                    }
                case 0x05:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryScriptConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.SpeakerFaceL = value1tmp;
                        break;
                    }
                case 0x06:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryScriptConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.ActorR_1 = value1tmp;
                        break;
                    }
                case 0x07:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryScriptConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.SpeakerFaceR = value1tmp;
                        break;
                    }
                case 0x08:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryScriptConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.SpeakerId = value1tmp;
                        break;
                    }
                case 0x09:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryScriptConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.TalkBox = value1tmp;
                        break;
                    }
                case 0x0A:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryScriptConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.BackGround = value1tmp;
                        break;
                    }
                case 0x0B:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryScriptConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Event = value1tmp;
                        break;
                    }
                case 0x0C:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryScriptConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.Sound = value1tmp;
                        break;
                    }
                case 0x0D:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryScriptConfig(), reader);
                        var value1 = obj;
                        string value1tmp = reader.ReadString();
                        if (value1tmp != null) value1.EnText = value1tmp;
                        break;
                    }
                default:
                    {
                        // Field numbers above 13, or any other that is not handled, are stored on
                        // obj as extension data for the next Write.
                        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryScriptConfig(), reader);
                        reader.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        // An empty message still yields a non-null default StoryScriptConfig, so callers do not
        // need a null check on the result.
        if (obj == null) ProtoReader.NoteObject(obj = new tcgData.StoryScriptConfig(), reader);
        return obj;
    }
}
