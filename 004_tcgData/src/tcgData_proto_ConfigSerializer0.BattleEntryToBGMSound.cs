/*
 * Converts four config record types to and from the protobuf wire format through protobuf-net's
 * ProtoReader and ProtoWriter: BattleEntryConfig is only read here, while BattleResourceConfig,
 * BattleTeachConfig and BGMSound are both written and read. Each Write first rejects any runtime
 * subtype, then emits fields in ascending field-number order, and finally appends stored extension
 * data. Integer fields are written on every call, and string fields only when they are non-null.
 * Each Read walks field headers until the reader reports no more fields, creates the target object
 * on first need, and sends unknown field numbers into extension data so a later Write can emit
 * them again. A Read over an empty message still returns a new default instance rather than null.
 */
#pragma warning disable 1591, 0612, 3021

using ProtoBuf;
using ProtoBuf.Meta;
using System;
using tcgData;

public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel
{
    /// <summary>
    /// Fills a BattleEntryConfig from the reader, reading into the passed-in instance when one is
    /// given and creating one otherwise; fields 2, 5 and 6 are strings and every other known number
    /// from 1 to 19 is an Int32, so for example field 3 carrying varint 2 sets Chapter to 2.
    /// </summary>
    private static tcgData.BattleEntryConfig Read(tcgData.BattleEntryConfig obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader yields the next field number, and a value of zero or below ends the loop
        // at the end of the message; if a field number repeats, the later value overwrites the
        // earlier one because each case is a plain assignment.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)        {
            switch (fieldNumber)
            {
                case 1:
                    // The object is created lazily inside each case so that a caller-supplied
                    // instance is updated in place; a new instance is passed to NoteObject with
                    // the reader before any value is assigned to it.
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.EntryName = source.ReadString();
                    break;
                case 3:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.Chapter = source.ReadInt32();
                    break;
                case 4:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.MapArea = source.ReadInt32();
                    break;
                case 5:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.Atlas = source.ReadString();
                    break;
                case 6:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.Sprite = source.ReadString();
                    break;
                case 7:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.Type = source.ReadInt32();
                    break;
                case 8:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.UnlockLv = source.ReadInt32();
                    break;
                case 9:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.UIBackType = source.ReadInt32();
                    break;
                case 10:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.StageNumber = source.ReadInt32();
                    break;
                case 11:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.Describe = source.ReadInt32();
                    break;
                case 12:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.Reward1 = source.ReadInt32();
                    break;
                case 13:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.RewardNum1 = source.ReadInt32();
                    break;
                case 14:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.Reward2 = source.ReadInt32();
                    break;
                case 15:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.RewardNum2 = source.ReadInt32();
                    break;
                case 16:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.PreStory = source.ReadInt32();
                    break;
                case 17:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.EndStory = source.ReadInt32();
                    break;
                case 18:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.UnLockHeroId = source.ReadInt32();
                    break;
                case 19:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    obj.TicketId = source.ReadInt32();
                    break;
                // Field numbers outside 1 to 19 still create the object, so it is not lost when a
                // message holds only unknown fields.
                default:
                    if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
                    // Unknown fields are kept as extension data on the object through its
                    // IExtensible view, which is what lets the matching Write reproduce them with
                    // AppendExtensionData.
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        // Reached when the message held no fields at all and no instance was passed in, so callers
        // receive a default BattleEntryConfig instead of null.
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleEntryConfig(), source);
        return obj;
    }

    /// <summary>
    /// Writes a BattleResourceConfig as field 1 ID and field 2 IsCanRandom as varints, then field 3
    /// ResName as a length-delimited string; these numbers must stay in step with the Read overload
    /// for the same type below.
    /// </summary>
    private static void Write(tcgData.BattleResourceConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // Compares exact Type references, so any derived type is refused here; this writer knows
        // only the three declared fields and would drop anything a subclass adds.
        if ((object)obj.GetType() != (object)typeof(tcgData.BattleResourceConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.BattleResourceConfig), obj.GetType());
        }
        // The header for field 2 as a varint encodes as key (2 << 3) | 0 = 16. Integer fields are
        // written even when they hold 0, so they always appear in the output.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ID, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        // A negative Int32 written as a varint takes ten bytes under standard protobuf encoding,
        // whereas small non-negative values such as 1 take a single byte.
        ProtoBuf.ProtoWriter.WriteInt32(obj.IsCanRandom, dest);
        // A null ResName is left out of the stream entirely, so reading it back leaves ResName at
        // whatever the new or supplied object already held; an empty string is not null and is
        // still written as a zero-length field.
        if (obj.ResName != null)
        {
            // Field 3 with the length-delimited wire type encodes as key (3 << 3) | 2 = 26.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.ResName, dest);
        }
        // Extension data gathered by an earlier Read is appended after the known fields, so
        // unknown fields come through a read-then-write round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Mirrors the BattleResourceConfig writer: field 1 goes to ID, field 2 to IsCanRandom and
    /// field 3 to ResName, and every other number goes into extension data.
    /// </summary>
    private static tcgData.BattleResourceConfig Read(tcgData.BattleResourceConfig obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleResourceConfig(), source);
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleResourceConfig(), source);
                    obj.IsCanRandom = source.ReadInt32();
                    break;
                case 3:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleResourceConfig(), source);
                    obj.ResName = source.ReadString();
                    break;
                default:
                    if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleResourceConfig(), source);
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        // An empty message with no supplied instance still yields a default BattleResourceConfig,
        // so this overload never returns null.
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleResourceConfig(), source);
        return obj;
    }

    /// <summary>
    /// Writes the seventeen BattleTeachConfig fields in numeric order; fields 14 GuideTargetParam
    /// and 15 Content are strings written only when non-null, and the other fifteen are Int32
    /// varints written on every call.
    /// </summary>
    private static void Write(tcgData.BattleTeachConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // Rejects subtypes by exact Type comparison, for the same reason as in the other writers
        // in this class.
        if ((object)obj.GetType() != (object)typeof(tcgData.BattleTeachConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.BattleTeachConfig), obj.GetType());
        }
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.BattleID, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.IndexID, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.IsLoopCheck, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.IsPauseFight, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.IsMask, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Trigger1Type, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Trigger1Param, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Trigger2Type, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Trigger2Param, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.GuideType, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.GuideParam, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.GuideAniParam, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.GuideTarget, dest);
        // Skipping a null GuideTargetParam means field 14 is absent, and the reader then leaves
        // that property untouched rather than setting it to null.
        if (obj.GuideTargetParam != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.GuideTargetParam, dest);
        }
        // Content follows the same rule as GuideTargetParam; only a non-null value produces field
        // 15.
        if (obj.Content != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.Content, dest);
        }
        // Fields 16 and 17 come after the two optional strings, which keeps the written numbers in
        // ascending order even when the strings are skipped.
        ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.CancelType, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.CancelParam, dest);
        // Extension data is appended last, after all seventeen known fields.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Reads BattleTeachConfig using the same numbering as its writer: 14 and 15 are read as
    /// strings and the rest as Int32, and the object is created on the first field seen when none
    /// is passed in.
    /// </summary>
    private static tcgData.BattleTeachConfig Read(tcgData.BattleTeachConfig obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // The loop has no fixed length; a message holding only fields 1 and 16, for example, sets
        // BattleID and CancelType and leaves the other properties at their defaults.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.BattleID = source.ReadInt32();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.IndexID = source.ReadInt32();
                    break;
                case 3:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.IsLoopCheck = source.ReadInt32();
                    break;
                case 4:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.IsPauseFight = source.ReadInt32();
                    break;
                case 5:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.IsMask = source.ReadInt32();
                    break;
                case 6:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.Trigger1Type = source.ReadInt32();
                    break;
                case 7:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.Trigger1Param = source.ReadInt32();
                    break;
                case 8:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.Trigger2Type = source.ReadInt32();
                    break;
                case 9:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.Trigger2Param = source.ReadInt32();
                    break;
                case 10:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.GuideType = source.ReadInt32();
                    break;
                case 11:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.GuideParam = source.ReadInt32();
                    break;
                case 12:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.GuideAniParam = source.ReadInt32();
                    break;
                case 13:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.GuideTarget = source.ReadInt32();
                    break;
                case 14:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.GuideTargetParam = source.ReadString();
                    break;
                case 15:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.Content = source.ReadString();
                    break;
                case 16:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.CancelType = source.ReadInt32();
                    break;
                case 17:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    obj.CancelParam = source.ReadInt32();
                    break;
                // An unrecognised number such as 18 is kept in extension data rather than causing
                // an error.
                default:
                    if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        // Covers the empty-message case, returning a default BattleTeachConfig so callers never
        // receive null.
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BattleTeachConfig(), source);
        return obj;
    }

    /// <summary>
    /// Writes a BGMSound whose first three fields, ID, Path and Random, are all strings, each
    /// written only when non-null, followed by four Int32 varint fields numbered 4 to 7.
    /// </summary>
    private static void Write(tcgData.BGMSound obj, ProtoBuf.ProtoWriter dest)
    {
        // An instance of a derived type is refused, because the writer only knows the declared
        // BGMSound fields.
        if ((object)obj.GetType() != (object)typeof(tcgData.BGMSound))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.BGMSound), obj.GetType());
        }
        // Unlike the other records in this class, ID here is a string, so a null ID is left out
        // and the message may begin with field 2 or 3.
        if (obj.ID != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.ID, dest);
        }
        if (obj.Path != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.Path, dest);
        }
        if (obj.Random != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.Random, dest);
        }
        // Loop, Fadein, Fadeout and MaxVolume are written on every call, even as 0, so a reader
        // always sees fields 4 to 7.
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Loop, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Fadein, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Fadeout, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.MaxVolume, dest);
        // Extension data kept from an earlier Read is written after field 7.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Reads BGMSound with fields 1 to 3 as strings and fields 4 to 7 as Int32, mapping each number
    /// to the same property its writer uses.
    /// </summary>
    private static tcgData.BGMSound Read(tcgData.BGMSound obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BGMSound(), source);
                    obj.ID = source.ReadString();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BGMSound(), source);
                    obj.Path = source.ReadString();
                    break;
                case 3:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BGMSound(), source);
                    obj.Random = source.ReadString();
                    break;
                case 4:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BGMSound(), source);
                    obj.Loop = source.ReadInt32();
                    break;
                case 5:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BGMSound(), source);
                    obj.Fadein = source.ReadInt32();
                    break;
                case 6:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BGMSound(), source);
                    obj.Fadeout = source.ReadInt32();
                    break;
                case 7:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BGMSound(), source);
                    obj.MaxVolume = source.ReadInt32();
                    break;
                default:
                    // Unknown numbers still create the object before their data is kept, matching
                    // the other readers in this class.
                    if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BGMSound(), source);
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        // When no fields arrived and no instance was supplied, a default BGMSound is created and
        // returned in place of null.
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BGMSound(), source);
        return obj;
    }

}

#pragma warning restore 1591, 0612, 3021
