/*
 * Turns config records into protocol buffers bytes through protobuf-net's ProtoWriter, and its
 * Read methods rebuild records from a ProtoReader. Every Write rejects subtypes and emits fields
 * in rising field-number order. It writes each int field even when zero, skips null strings, and
 * finishes by re-emitting any unknown fields stored on the object. Every Read loops over field
 * headers until the reader reports none left, creates the target lazily on the first field and
 * assigns members by field number. It stores unrecognised fields as extension data, so a read
 * followed by a write carries those fields through unchanged.
 */
using System;
using global::System.Collections.Generic;
using global::ProtoBuf;
using global::ProtoBuf.Meta;

public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel {
    #region Write methods
    /// <summary>
    /// Writes a TeachConfig as eighteen int fields (1 to 16, 19 and 20) and two strings (17 and
    /// 18), then any retained unknown fields. Field numbers here must match the case labels in
    /// Read(TeachConfig), or values come back in the wrong members.
    /// </summary>
    private static void Write(tcgData.TeachConfig obj, ProtoWriter dest) {
        // Only the exact TeachConfig type is accepted. A derived instance throws here instead of
        // being written with only the members listed below, which Read would then rebuild as a
        // plain TeachConfig.
        if(((object)(obj)).GetType() != typeof(tcgData.TeachConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.TeachConfig), ((object)(obj)).GetType());
        int num;
        num = obj.groupID;
        // Every int is written with its header even when it is zero, so a reader always sees an
        // explicit value. Example: groupID 5 gives header byte 0x08 (field 1 shifted left three,
        // wire type 0) and then 0x05. Under the protobuf encoding a negative int becomes ten
        // varint bytes.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.IndexID;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.PlayerType;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.GroupStartTag;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.GroupOverTag;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.GroupOverRecord;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        // IsLoopCheck and IsMask are plain ints on the wire like the other numeric members, so any
        // int value round-trips, not just 0 and 1.
        num = obj.IsLoopCheck;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.IsMask;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Trigger1Type;
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Trigger1Param;
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Trigger2Type;
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Trigger2Param;
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.GuideType;
        ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.GuideParam;
        ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.GuideAniParam;
        ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.GuideTarget;
        ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        string str;
        str = obj.GuideTargetParam;
        // A null string writes nothing, not even a header, so Read leaves that member at whatever
        // value the object already had. Example: field 17 with wire type 2 needs header 17*8+2 =
        // 138, the two varint bytes 0x8A 0x01, then the length and the UTF-8 bytes.
        if(str != null) {
            ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        // Content uses the same null guard at field 18 as GuideTargetParam above.
        str = obj.Content;
        if(str != null) {
            ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        // CancelType and CancelParam are written after the two strings because their field
        // numbers, 19 and 20, are higher, which keeps the output in ascending field order.
        num = obj.CancelType;
        ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.CancelParam;
        ProtoWriter.WriteFieldHeader(20, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        // Re-emits the unknown fields that the default branch of Read stored on this object, after
        // all known fields. Field numbers this code does not handle therefore survive a
        // read-then-write round trip.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    #endregion
    #region Read methods
    /// <summary>
    /// Fills obj in place when the caller passes an instance, otherwise creates one; the result is
    /// never null. Fields may arrive in any order, and each header selects one member. If the same
    /// field number appears twice, the later value overwrites the earlier one.
    /// </summary>
    private static tcgData.TeachConfig Read(tcgData.TeachConfig obj, ProtoReader source)
    {
        int num;
        // ReadFieldHeader yields the next field number and returns zero when the message or its
        // length-limited region ends, which ends the loop.
        while((num = source.ReadFieldHeader()) > 0) {
            switch(num) {
            case 1:
                {
                    // Creation waits until a field is actually seen, and NoteObject registers the
                    // new instance with the reader before any member is set. Every branch repeats
                    // this guard because any field may come first.
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    // ReadInt32 decodes using the wire type taken from the header just read, which
                    // matches the varint that Write emits for field 1.
                    tmp.groupID = source.ReadInt32();
                    continue;
                }
            case 2:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.IndexID = source.ReadInt32();
                    continue;
                }
            case 3:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.PlayerType = source.ReadInt32();
                    continue;
                }
            case 4:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.GroupStartTag = source.ReadInt32();
                    continue;
                }
            case 5:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.GroupOverTag = source.ReadInt32();
                    continue;
                }
            case 6:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.GroupOverRecord = source.ReadInt32();
                    continue;
                }
            case 7:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.IsLoopCheck = source.ReadInt32();
                    continue;
                }
            case 8:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.IsMask = source.ReadInt32();
                    continue;
                }
            case 9:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.Trigger1Type = source.ReadInt32();
                    continue;
                }
            case 10:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.Trigger1Param = source.ReadInt32();
                    continue;
                }
            case 11:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.Trigger2Type = source.ReadInt32();
                    continue;
                }
            case 12:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.Trigger2Param = source.ReadInt32();
                    continue;
                }
            case 13:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.GuideType = source.ReadInt32();
                    continue;
                }
            case 14:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.GuideParam = source.ReadInt32();
                    continue;
                }
            case 15:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.GuideAniParam = source.ReadInt32();
                    continue;
                }
            case 16:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.GuideTarget = source.ReadInt32();
                    continue;
                }
            case 17:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    var val = source.ReadString();
                    // The member is assigned only when a non-null string comes back, so otherwise
                    // a value already on a passed-in obj is kept.
                    if(val != null) tmp.GuideTargetParam = val;
                    continue;
                }
            case 18:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    var val = source.ReadString();
                    if(val != null) tmp.Content = val;
                    continue;
                }
            case 19:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.CancelType = source.ReadInt32();
                    continue;
                }
            case 20:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    var tmp = obj;
                    tmp.CancelParam = source.ReadInt32();
                    continue;
                }
            default:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
                    // Any field number outside 1 to 20 is copied into the object's extension data
                    // rather than dropped, which is why the object must exist first. Write's
                    // AppendExtensionData emits it again.
                    source.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // obj is still null here only when the input had no fields and no instance was passed. An
        // empty message therefore yields a default-constructed TeachConfig rather than null.
        if(obj == null) ProtoReader.NoteObject(obj = new tcgData.TeachConfig(), source);
        return obj;
    }
    #endregion
    #region Write methods
    /// <summary>
    /// Writes a UserConditionConfig: ints at fields 1, 2, 4, 5 and 6, the Display string at field 3
    /// in between so the numbers rise strictly, then any stored unknown fields.
    /// </summary>
    private static void Write(tcgData.UserConditionConfig obj, ProtoWriter dest) {
        // The same exact-type rule as for TeachConfig applies, so a derived instance throws
        // instead of being written partially.
        if(((object)(obj)).GetType() != typeof(tcgData.UserConditionConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.UserConditionConfig), ((object)(obj)).GetType());
        int num;
        num = obj.ID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Location;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        string str;
        str = obj.Display;
        // Display is the only optional member of this type; the five int fields always appear,
        // even when zero.
        if(str != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        num = obj.AP;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Challenge;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.MailOrChat;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        // Stored unknown fields follow field 6, so they come after every known field.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    #endregion
    #region Read methods
    /// <summary>
    /// Mirrors Write(UserConditionConfig): cases 1 to 6 map back to the same members, and only
    /// field 3 is read as a string. An existing obj is merged into, and for a duplicated field
    /// number the last occurrence wins.
    /// </summary>
    private static tcgData.UserConditionConfig Read(tcgData.UserConditionConfig obj, ProtoReader source)
    {
        int num;
        // Example: the bytes 08 07 10 02 decode as field 1 (ID) = 7, then header 0x10 (2<<3 | 0)
        // gives field 2 (Location) = 2. The next header read returns zero at the end of the
        // message and the loop exits.
        while((num = source.ReadFieldHeader()) > 0) {
            switch(num) {
            case 1:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.UserConditionConfig(), source);
                    var tmp = obj;
                    tmp.ID = source.ReadInt32();
                    continue;
                }
            case 2:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.UserConditionConfig(), source);
                    var tmp = obj;
                    tmp.Location = source.ReadInt32();
                    continue;
                }
            case 3:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.UserConditionConfig(), source);
                    var tmp = obj;
                    var val = source.ReadString();
                    if(val != null) tmp.Display = val;
                    continue;
                }
            case 4:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.UserConditionConfig(), source);
                    var tmp = obj;
                    tmp.AP = source.ReadInt32();
                    continue;
                }
            case 5:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.UserConditionConfig(), source);
                    var tmp = obj;
                    tmp.Challenge = source.ReadInt32();
                    continue;
                }
            case 6:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.UserConditionConfig(), source);
                    var tmp = obj;
                    tmp.MailOrChat = source.ReadInt32();
                    continue;
                }
            default:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.UserConditionConfig(), source);
                    // Any field number other than 1 to 6 is kept as extension data on obj so that
                    // Write can emit it again.
                    source.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // An input with no fields and no passed instance returns a new default
        // UserConditionConfig.
        if(obj == null) ProtoReader.NoteObject(obj = new tcgData.UserConditionConfig(), source);
        return obj;
    }
    #endregion
    #region Write methods
    /// <summary>
    /// Writes a UXSound, whose three members are all strings. Each is skipped when null, so an
    /// instance with all three null contributes only its stored unknown fields.
    /// </summary>
    private static void Write(tcgData.UXSound obj, ProtoWriter dest) {
        if(((object)(obj)).GetType() != typeof(tcgData.UXSound)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.UXSound), ((object)(obj)).GetType());
        string str;
        str = obj.ID;
        if(str != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        str = obj.Path;
        if(str != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        // preloadOn is written as a raw string at field 3; it is not parsed or checked here.
        str = obj.preloadOn;
        if(str != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    #endregion
    #region Read methods
    /// <summary>
    /// Reads a UXSound from fields 1 to 3, all strings. A missing field leaves its member
    /// untouched: the existing value on a passed-in obj, or the constructor's value on a new one.
    /// </summary>
    private static tcgData.UXSound Read(tcgData.UXSound obj, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch(num) {
            case 1:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.UXSound(), source);
                    var tmp = obj;
                    var val = source.ReadString();
                    if(val != null) tmp.ID = val;
                    continue;
                }
            case 2:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.UXSound(), source);
                    var tmp = obj;
                    var val = source.ReadString();
                    if(val != null) tmp.Path = val;
                    continue;
                }
            case 3:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.UXSound(), source);
                    var tmp = obj;
                    var val = source.ReadString();
                    if(val != null) tmp.preloadOn = val;
                    continue;
                }
            default:
                {
                    if(obj == null) ProtoReader.NoteObject(obj = new tcgData.UXSound(), source);
                    // Field numbers above 3, or any other unhandled number, go to extension data
                    // for Write to replay.
                    source.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // With no fields and no instance passed, a fresh UXSound is returned instead of null.
        if(obj == null) ProtoReader.NoteObject(obj = new tcgData.UXSound(), source);
        return obj;
    }
    #endregion
    #region Write methods
    /// <summary>
    /// Writes a VIPConfig as eighteen int fields at 1 to 18, always present, then eight optional
    /// format strings at 19 to 26, then stored unknown fields. Each count at 11 to 18 sits eight
    /// field numbers below the string with the same name prefix; for example, Vitality_Buy is at 11
    /// and Vitality_Buy_Format at 19.
    /// </summary>
    private static void Write(tcgData.VIPConfig obj, ProtoWriter dest) {
        // The exact-type check works as in the other Write methods: a subclass of VIPConfig
        // throws.
        if(((object)(obj)).GetType() != typeof(tcgData.VIPConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.VIPConfig), ((object)(obj)).GetType());
        int num;
        num = obj.ID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.VipPoint;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        // The reward block alternates Reward and Reward_Item for indices 1 to 4, at fields 3 to
        // 10, and both of each pair are written unconditionally.
        num = obj.Reward1;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Reward_Item1;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Reward2;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Reward_Item2;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Reward3;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Reward_Item3;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Reward4;
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Reward_Item4;
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Vitality_Buy;
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Guild_Change;
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Favor_Change;
        ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Draw_Soul;
        ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Quest_Challenge;
        ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Stage_Refresh;
        // Headers for fields 1 to 15 fit in one byte; from field 16 on they take two. Example:
        // Stage_Refresh at 16 gives 16*8 = 128, encoded as 0x80 0x01.
        ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Sign;
        ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        num = obj.Stair_Chest;
        ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        string str;
        str = obj.Vitality_Buy_Format;
        // Each format string is written only when it is non-null. For field 19 the header is
        // 19*8+2 = 154, encoded as 0x9A 0x01.
        if(str != null) {
            ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        str = obj.Guild_Change_Format;
        if(str != null) {
            ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        str = obj.Favor_Change_Format;
        if(str != null) {
            ProtoWriter.WriteFieldHeader(21, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        str = obj.Draw_Soul_Format;
        if(str != null) {
            ProtoWriter.WriteFieldHeader(22, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        str = obj.Quest_Challenge_Format;
        if(str != null) {
            ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        str = obj.Stage_Refresh_Format;
        if(str != null) {
            ProtoWriter.WriteFieldHeader(24, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        str = obj.Sign_Format;
        if(str != null) {
            ProtoWriter.WriteFieldHeader(25, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        str = obj.Stair_Chest_Format;
        if(str != null) {
            ProtoWriter.WriteFieldHeader(26, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
        // Unknown fields kept on obj are appended last, after field 26.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    #endregion
}
