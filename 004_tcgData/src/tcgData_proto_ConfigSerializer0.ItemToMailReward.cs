/*
 * Converts tcgData configuration records to and from the protocol buffers wire format through
 * protobuf-net's ProtoReader and ProtoWriter, as members of a TypeModel subclass. Write methods
 * check the exact runtime type, then emit fields in ascending field-number order: integers as
 * Variant, text as length-delimited String. Read methods pull field headers until the reader
 * reports zero, create the target object on first need, and map each known number to a property.
 * Both sides must agree on numbers and wire types for each type. Unrecognised fields are stored on
 * the object as extension data and replayed at the end of Write, so unknown content survives a
 * read-then-write round trip.
 */
#pragma warning disable CS1591, CS0612, CS3021
using global::System;
using global::System.Collections.Generic;
using global::ProtoBuf;
using global::ProtoBuf.Meta;

public sealed partial class tcgData_proto_ConfigSerializer0 : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills instance from the current message, or a new ItemConfig when instance is null. Fields
    /// absent from the stream keep whatever the instance already held or its constructor set, so
    /// passing an existing object merges into it. Field numbers 1 to 12 map to the properties
    /// below.
    /// </summary>
    private static global::tcgData.ItemConfig Read(global::tcgData.ItemConfig instance, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader yields the next field number, or zero at the end of the current message,
        // which stops the loop. For example, a tag byte 0x38 (7 << 3 | 0) comes back as field 7,
        // wire type Variant, and lands in the ItemType case.
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        switch(fieldNumber)
        {
            // Any number outside 1 to 12 arrives here, such as a field 13 written by a newer
            // schema.
            default:
            // Creation is lazy, and every creation in this method is immediately followed by
            // NoteObject, which registers the new object with the reader for protobuf-net's object
            // tracking. The same two-step guard opens each case so whichever field comes first
            // builds the object.
            if(instance == null) { instance = new global::tcgData.ItemConfig(); ProtoReader.NoteObject(instance, source); }
            // The unknown field's payload is consumed and kept on the instance. The next
            // ReadFieldHeader therefore starts at a real header, and a later Write of this object
            // can emit the field again.
            source.AppendExtensionData(instance);
            break;
            case 1: 
            {
                if(instance == null) { instance = new global::tcgData.ItemConfig(); ProtoReader.NoteObject(instance, source); }
                // ReadInt32 decodes the varint. If field 1 appears twice, the second value
                // overwrites the first, so the last occurrence wins.
                instance.ID = source.ReadInt32();
                break;
            }
            case 2: 
            {
                if(instance == null) { instance = new global::tcgData.ItemConfig(); ProtoReader.NoteObject(instance, source); }
                // .String ItemName
                    global::tcgData.ItemConfig __bind__instance = instance;
                        // The null test below means a null result never replaces a value already
                        // on the instance. An empty string read from the wire is non-null and is
                        // assigned.
                        string __tmp_value__ = source.ReadString();
                        if(__tmp_value__ != null)
                            __bind__instance.ItemName = __tmp_value__;
                break;
            }
            case 3: 
            {
                if(instance == null) { instance = new global::tcgData.ItemConfig(); ProtoReader.NoteObject(instance, source); }
                // .String ItemComment
                    global::tcgData.ItemConfig __bind__instance = instance;
                        string __tmp_value__ = source.ReadString();
                        if(__tmp_value__ != null)
                            __bind__instance.ItemComment = __tmp_value__;
                break;
            }
            case 4: 
            {
                if(instance == null) { instance = new global::tcgData.ItemConfig(); ProtoReader.NoteObject(instance, source); }
                // Rare is a plain varint like ID; a zero on the wire is assigned, not skipped.
                instance.Rare = source.ReadInt32();
                break;
            }
            case 5: 
            {
                if(instance == null) { instance = new global::tcgData.ItemConfig(); ProtoReader.NoteObject(instance, source); }
                // .String Altas
                    global::tcgData.ItemConfig __bind__instance = instance;
                        string __tmp_value__ = source.ReadString();
                        if(__tmp_value__ != null)
                            __bind__instance.Altas = __tmp_value__;
                break;
            }
            case 6: 
            {
                if(instance == null) { instance = new global::tcgData.ItemConfig(); ProtoReader.NoteObject(instance, source); }
                // .String Icon
                    global::tcgData.ItemConfig __bind__instance = instance;
                        string __tmp_value__ = source.ReadString();
                        if(__tmp_value__ != null)
                            __bind__instance.Icon = __tmp_value__;
                break;
            }
            case 7: 
            {
                if(instance == null) { instance = new global::tcgData.ItemConfig(); ProtoReader.NoteObject(instance, source); }
                instance.ItemType = source.ReadInt32();
                break;
            }
            case 8: 
            {
                if(instance == null) { instance = new global::tcgData.ItemConfig(); ProtoReader.NoteObject(instance, source); }
                instance.MaxCount = source.ReadInt32();
                break;
            }
            case 9: 
            {
                if(instance == null) { instance = new global::tcgData.ItemConfig(); ProtoReader.NoteObject(instance, source); }
                // Integer cases differ only in the target property, so adding a field means a new
                // case number plus the same guard-then-assign pair.
                instance.PurposeItem = source.ReadInt32();
                break;
            }
            case 10: 
            {
                if(instance == null) { instance = new global::tcgData.ItemConfig(); ProtoReader.NoteObject(instance, source); }
                // .String Source
                    global::tcgData.ItemConfig __bind__instance = instance;
                        string __tmp_value__ = source.ReadString();
                        if(__tmp_value__ != null)
                            __bind__instance.Source = __tmp_value__;
                break;
            }
            case 11: 
            {
                if(instance == null) { instance = new global::tcgData.ItemConfig(); ProtoReader.NoteObject(instance, source); }
                instance.Free = source.ReadInt32();
                break;
            }
            case 12: 
            {
                if(instance == null) { instance = new global::tcgData.ItemConfig(); ProtoReader.NoteObject(instance, source); }
                // Field 12 is the highest number this reader maps; 13 and above go to the default
                // branch and are kept as extension data.
                instance.TreasureId = source.ReadInt32();
                break;
            }
        }
        // Reached only when the loop body never ran, as for a zero-length message. The object is
        // made here, so callers never receive null.
        if(instance == null)
        {
            instance = new global::tcgData.ItemConfig();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Emits a KeywordConfig as fields 1 to 3 plus retained extension data. The Read for the same
    /// type below decodes these same numbers.
    /// </summary>
    private static void Write(global::tcgData.KeywordConfig obj, ProtoWriter dest)
    {
        // Only the exact KeywordConfig type is accepted. A subclass instance makes
        // ThrowUnexpectedSubtype throw instead of being written with only its base fields. A null
        // obj fails at GetType, so callers must pass an object.
        if(obj.GetType() != typeof(global::tcgData.KeywordConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.KeywordConfig), obj.GetType());
        int num;
            // ID is written even when zero. Header byte 0x08 (field 1, wire type 0) is followed by
            // the varint, so ID 0 costs two bytes and ID 300 costs three (0x08, 0xAC, 0x02).
            num = obj.ID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            // A null KeyWords is left out entirely, and reading then leaves the property at the
            // new object's constructor value. An empty string is still written as a header plus a
            // zero length.
            if(obj.KeyWords != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(obj.KeyWords, dest);
            }
            if(obj.Tips != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(obj.Tips, dest);
            }
            // Replays fields an earlier Read stored as extension data. Because it runs last, those
            // fields follow the known ones in the output.
            ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Same loop and lazy creation as the ItemConfig reader, mapping fields 1 to 3; an existing
    /// instance is merged into rather than replaced.
    /// </summary>
    private static global::tcgData.KeywordConfig Read(global::tcgData.KeywordConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        switch(fieldNumber)
        {
            default:
            if(instance == null) { instance = new global::tcgData.KeywordConfig(); ProtoReader.NoteObject(instance, source); }
            // Keeps unknown fields so the KeywordConfig writer's final AppendExtensionData can
            // write them back.
            source.AppendExtensionData(instance);
            break;
            case 1: 
            {
                if(instance == null) { instance = new global::tcgData.KeywordConfig(); ProtoReader.NoteObject(instance, source); }
                instance.ID = source.ReadInt32();
                break;
            }
            case 2: 
            {
                if(instance == null) { instance = new global::tcgData.KeywordConfig(); ProtoReader.NoteObject(instance, source); }
                // .String KeyWords
                    global::tcgData.KeywordConfig __bind__instance = instance;
                        // An empty message or a missing field 2 leaves KeyWords untouched; only a
                        // non-null read value is assigned.
                        string __tmp_value__ = source.ReadString();
                        if(__tmp_value__ != null)
                            __bind__instance.KeyWords = __tmp_value__;
                break;
            }
            case 3: 
            {
                if(instance == null) { instance = new global::tcgData.KeywordConfig(); ProtoReader.NoteObject(instance, source); }
                // .String Tips
                    global::tcgData.KeywordConfig __bind__instance = instance;
                        string __tmp_value__ = source.ReadString();
                        if(__tmp_value__ != null)
                            __bind__instance.Tips = __tmp_value__;
                break;
            }
        }
        // Guarantees a non-null result for an empty message, as in every Read here.
        if(instance == null)
        {
            instance = new global::tcgData.KeywordConfig();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes the four integer fields unconditionally and the three Unlock strings only when
    /// non-null, after the same exact-type check.
    /// </summary>
    private static void Write(global::tcgData.LevelConfig obj, ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::tcgData.LevelConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.LevelConfig), obj.GetType());
        int num;
            // num is reused for each integer property, and each value gets its own header first.
            // Numbers 1 to 4 here must stay in step with cases 1 to 4 in the LevelConfig reader.
            num = obj.Level;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.Exp;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            // A negative VitalityLimit is still written as a Variant through WriteInt32. Under the
            // protocol buffers int32 encoding it then takes ten bytes instead of one or two.
            num = obj.VitalityLimit;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.Vitality;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            // Each Unlock string has its own null check, so any subset of fields 5, 6 and 7 may
            // appear. For example, with only Unlock2 set, the output holds fields 1 to 4 and 6.
            if(obj.Unlock1 != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(obj.Unlock1, dest);
            }
            if(obj.Unlock2 != null)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                ProtoWriter.WriteString(obj.Unlock2, dest);
            }
            if(obj.Unlock3 != null)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                ProtoWriter.WriteString(obj.Unlock3, dest);
            }
            ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes fields 1 to 7 into a LevelConfig. Integers are assigned as read, while the strings
    /// are assigned only when the reader returns non-null.
    /// </summary>
    private static global::tcgData.LevelConfig Read(global::tcgData.LevelConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        switch(fieldNumber)
        {
            default:
            if(instance == null) { instance = new global::tcgData.LevelConfig(); ProtoReader.NoteObject(instance, source); }
            source.AppendExtensionData(instance);
            break;
            case 1: 
            {
                if(instance == null) { instance = new global::tcgData.LevelConfig(); ProtoReader.NoteObject(instance, source); }
                // Level, Exp, VitalityLimit and Vitality share one pattern. A zero written by
                // Write comes back as zero, because the writer never omits these fields.
                instance.Level = source.ReadInt32();
                break;
            }
            case 2: 
            {
                if(instance == null) { instance = new global::tcgData.LevelConfig(); ProtoReader.NoteObject(instance, source); }
                instance.Exp = source.ReadInt32();
                break;
            }
            case 3: 
            {
                if(instance == null) { instance = new global::tcgData.LevelConfig(); ProtoReader.NoteObject(instance, source); }
                instance.VitalityLimit = source.ReadInt32();
                break;
            }
            case 4: 
            {
                if(instance == null) { instance = new global::tcgData.LevelConfig(); ProtoReader.NoteObject(instance, source); }
                instance.Vitality = source.ReadInt32();
                break;
            }
            case 5: 
            {
                if(instance == null) { instance = new global::tcgData.LevelConfig(); ProtoReader.NoteObject(instance, source); }
                // .String Unlock1
                    global::tcgData.LevelConfig __bind__instance = instance;
                        // The __bind__instance alias points at the same object as instance; the
                        // assignment goes through it to Unlock1.
                        string __tmp_value__ = source.ReadString();
                        if(__tmp_value__ != null)
                            __bind__instance.Unlock1 = __tmp_value__;
                break;
            }
            case 6: 
            {
                if(instance == null) { instance = new global::tcgData.LevelConfig(); ProtoReader.NoteObject(instance, source); }
                // .String Unlock2
                    global::tcgData.LevelConfig __bind__instance = instance;
                        string __tmp_value__ = source.ReadString();
                        if(__tmp_value__ != null)
                            __bind__instance.Unlock2 = __tmp_value__;
                break;
            }
            case 7: 
            {
                if(instance == null) { instance = new global::tcgData.LevelConfig(); ProtoReader.NoteObject(instance, source); }
                // .String Unlock3
                    global::tcgData.LevelConfig __bind__instance = instance;
                        string __tmp_value__ = source.ReadString();
                        if(__tmp_value__ != null)
                            __bind__instance.Unlock3 = __tmp_value__;
                break;
            }
        }
        // An empty message still produces a registered LevelConfig rather than null.
        if(instance == null)
        {
            instance = new global::tcgData.LevelConfig();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Mixes types by number: an integer at 1, three optional strings at 2 to 4, then an integer at
    /// 5. EffectID is therefore always written after whichever strings are present.
    /// </summary>
    private static void Write(global::tcgData.LevelTexture obj, ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::tcgData.LevelTexture))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.LevelTexture), obj.GetType());
        int num;
            num = obj.ID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            // Null names are skipped one by one, so a LevelTexture with only ID and EffectID set
            // writes just fields 1 and 5.
            if(obj.MainName != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(obj.MainName, dest);
            }
            if(obj.FlowerName != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(obj.FlowerName, dest);
            }
            if(obj.HuanName != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(obj.HuanName, dest);
            }
            // EffectID is written unconditionally, like ID. Its header byte is 0x28 (5 << 3 | 0).
            num = obj.EffectID;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads a LevelTexture by matching field numbers, not positions. A stream that puts field 5
    /// before the strings decodes to the same object.
    /// </summary>
    private static global::tcgData.LevelTexture Read(global::tcgData.LevelTexture instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        switch(fieldNumber)
        {
            default:
            if(instance == null) { instance = new global::tcgData.LevelTexture(); ProtoReader.NoteObject(instance, source); }
            source.AppendExtensionData(instance);
            break;
            case 1: 
            {
                if(instance == null) { instance = new global::tcgData.LevelTexture(); ProtoReader.NoteObject(instance, source); }
                instance.ID = source.ReadInt32();
                break;
            }
            case 2: 
            {
                if(instance == null) { instance = new global::tcgData.LevelTexture(); ProtoReader.NoteObject(instance, source); }
                // .String MainName
                    global::tcgData.LevelTexture __bind__instance = instance;
                        string __tmp_value__ = source.ReadString();
                        if(__tmp_value__ != null)
                            __bind__instance.MainName = __tmp_value__;
                break;
            }
            case 3: 
            {
                if(instance == null) { instance = new global::tcgData.LevelTexture(); ProtoReader.NoteObject(instance, source); }
                // .String FlowerName
                    global::tcgData.LevelTexture __bind__instance = instance;
                        string __tmp_value__ = source.ReadString();
                        if(__tmp_value__ != null)
                            __bind__instance.FlowerName = __tmp_value__;
                break;
            }
            case 4: 
            {
                if(instance == null) { instance = new global::tcgData.LevelTexture(); ProtoReader.NoteObject(instance, source); }
                // .String HuanName
                    global::tcgData.LevelTexture __bind__instance = instance;
                        string __tmp_value__ = source.ReadString();
                        if(__tmp_value__ != null)
                            __bind__instance.HuanName = __tmp_value__;
                break;
            }
            case 5: 
            {
                if(instance == null) { instance = new global::tcgData.LevelTexture(); ProtoReader.NoteObject(instance, source); }
                // EffectID is the last known field for this type. A later number, such as 6, goes
                // to the default branch and is kept as extension data.
                instance.EffectID = source.ReadInt32();
                break;
            }
        }
        // Covers a zero-length LevelTexture message, so the caller always gets a registered
        // object.
        if(instance == null)
        {
            instance = new global::tcgData.LevelTexture();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// All seven LimitShopItemConfig properties are integers and all are written unconditionally,
    /// in order 1 to 7. If every value is below 128, the known fields take exactly 14 bytes, one
    /// header byte plus one value byte each.
    /// </summary>
    private static void Write(global::tcgData.LimitShopItemConfig obj, ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::tcgData.LimitShopItemConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.LimitShopItemConfig), obj.GetType());
        int num;
            num = obj.ID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.ItemID;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.ItemNum;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.UseItemID;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.UseItemNum;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.BuyCount;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.ActivityID;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            // Any extension data kept from reading this object is appended after field 7.
            ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Maps fields 1 to 7 back onto LimitShopItemConfig with the same guard-then-assign shape. A
    /// message missing, say, BuyCount leaves that property at its constructor value.
    /// </summary>
    private static global::tcgData.LimitShopItemConfig Read(global::tcgData.LimitShopItemConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        switch(fieldNumber)
        {
            default:
            if(instance == null) { instance = new global::tcgData.LimitShopItemConfig(); ProtoReader.NoteObject(instance, source); }
            source.AppendExtensionData(instance);
            break;
            case 1: 
            {
                if(instance == null) { instance = new global::tcgData.LimitShopItemConfig(); ProtoReader.NoteObject(instance, source); }
                instance.ID = source.ReadInt32();
                break;
            }
            case 2: 
            {
                if(instance == null) { instance = new global::tcgData.LimitShopItemConfig(); ProtoReader.NoteObject(instance, source); }
                instance.ItemID = source.ReadInt32();
                break;
            }
            case 3: 
            {
                if(instance == null) { instance = new global::tcgData.LimitShopItemConfig(); ProtoReader.NoteObject(instance, source); }
                instance.ItemNum = source.ReadInt32();
                break;
            }
            case 4: 
            {
                if(instance == null) { instance = new global::tcgData.LimitShopItemConfig(); ProtoReader.NoteObject(instance, source); }
                instance.UseItemID = source.ReadInt32();
                break;
            }
            case 5: 
            {
                if(instance == null) { instance = new global::tcgData.LimitShopItemConfig(); ProtoReader.NoteObject(instance, source); }
                instance.UseItemNum = source.ReadInt32();
                break;
            }
            case 6: 
            {
                if(instance == null) { instance = new global::tcgData.LimitShopItemConfig(); ProtoReader.NoteObject(instance, source); }
                // A repeated field 6 overwrites BuyCount, so the last value in the stream is the
                // one kept.
                instance.BuyCount = source.ReadInt32();
                break;
            }
            case 7: 
            {
                if(instance == null) { instance = new global::tcgData.LimitShopItemConfig(); ProtoReader.NoteObject(instance, source); }
                instance.ActivityID = source.ReadInt32();
                break;
            }
        }
        // Zero fields read means the object is created here, keeping the non-null return rule.
        if(instance == null)
        {
            instance = new global::tcgData.LimitShopItemConfig();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes LvRewardConfig as ID, Lv, then four id/count pairs. Pair n uses field 2n+1 for the id
    /// and 2n+2 for the count; pair 3, for example, puts ItemId3 at 7 and ItemNum3 at 8.
    /// </summary>
    private static void Write(global::tcgData.LvRewardConfig obj, ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::tcgData.LvRewardConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.LvRewardConfig), obj.GetType());
        int num;
            num = obj.ID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.Lv;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            // Pairs are written even when both values are zero, so all ten fields are always
            // present in the output.
            num = obj.ItemId1;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.ItemNum1;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.ItemId2;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.ItemNum2;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.ItemId3;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.ItemNum3;
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.ItemId4;
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            num = obj.ItemNum4;
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            // Extension data goes after field 10, the highest known number for this type.
            ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads the same ten-field layout. Cases 3 to 10 alternate between ItemId and ItemNum,
    /// following the 2n+1 and 2n+2 rule used by the writer.
    /// </summary>
    private static global::tcgData.LvRewardConfig Read(global::tcgData.LvRewardConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        switch(fieldNumber)
        {
            default:
            if(instance == null) { instance = new global::tcgData.LvRewardConfig(); ProtoReader.NoteObject(instance, source); }
            source.AppendExtensionData(instance);
            break;
            case 1: 
            {
                if(instance == null) { instance = new global::tcgData.LvRewardConfig(); ProtoReader.NoteObject(instance, source); }
                instance.ID = source.ReadInt32();
                break;
            }
            case 2: 
            {
                if(instance == null) { instance = new global::tcgData.LvRewardConfig(); ProtoReader.NoteObject(instance, source); }
                instance.Lv = source.ReadInt32();
                break;
            }
            case 3: 
            {
                if(instance == null) { instance = new global::tcgData.LvRewardConfig(); ProtoReader.NoteObject(instance, source); }
                // ItemId1 and ItemNum1 arrive as separate fields. Nothing here checks that both
                // members of a pair are present, so one can be set while the other keeps its prior
                // value.
                instance.ItemId1 = source.ReadInt32();
                break;
            }
            case 4: 
            {
                if(instance == null) { instance = new global::tcgData.LvRewardConfig(); ProtoReader.NoteObject(instance, source); }
                instance.ItemNum1 = source.ReadInt32();
                break;
            }
            case 5: 
            {
                if(instance == null) { instance = new global::tcgData.LvRewardConfig(); ProtoReader.NoteObject(instance, source); }
                instance.ItemId2 = source.ReadInt32();
                break;
            }
            case 6: 
            {
                if(instance == null) { instance = new global::tcgData.LvRewardConfig(); ProtoReader.NoteObject(instance, source); }
                instance.ItemNum2 = source.ReadInt32();
                break;
            }
            case 7: 
            {
                if(instance == null) { instance = new global::tcgData.LvRewardConfig(); ProtoReader.NoteObject(instance, source); }
                instance.ItemId3 = source.ReadInt32();
                break;
            }
            case 8: 
            {
                if(instance == null) { instance = new global::tcgData.LvRewardConfig(); ProtoReader.NoteObject(instance, source); }
                instance.ItemNum3 = source.ReadInt32();
                break;
            }
            case 9: 
            {
                if(instance == null) { instance = new global::tcgData.LvRewardConfig(); ProtoReader.NoteObject(instance, source); }
                instance.ItemId4 = source.ReadInt32();
                break;
            }
            case 10: 
            {
                if(instance == null) { instance = new global::tcgData.LvRewardConfig(); ProtoReader.NoteObject(instance, source); }
                // ItemNum4 is field 10, the last mapped case; field 11 and above fall to the
                // default branch.
                instance.ItemNum4 = source.ReadInt32();
                break;
            }
        }
        // An empty message yields a fresh LvRewardConfig here rather than null.
        if(instance == null)
        {
            instance = new global::tcgData.LvRewardConfig();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Same shape as the KeywordConfig writer: integer ID at 1, then optional strings HEAD at 2 and
    /// MESSAGE at 3, with an exact-type check first.
    /// </summary>
    private static void Write(global::tcgData.MailRewardConfig obj, ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::tcgData.MailRewardConfig))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.MailRewardConfig), obj.GetType());
        int num;
            num = obj.ID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
            // When present, HEAD goes out under tag byte 0x12 (2 << 3 | 2), followed by the UTF-8
            // byte length and the bytes. For example, a 5-byte string costs 7 bytes in all.
            if(obj.HEAD != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(obj.HEAD, dest);
            }
            if(obj.MESSAGE != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(obj.MESSAGE, dest);
            }
            // Unknown fields kept from an earlier read of this MailRewardConfig are written after
            // field 3.
            ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads ID, HEAD and MESSAGE; any other number is kept as extension data on the instance.
    /// </summary>
    private static global::tcgData.MailRewardConfig Read(global::tcgData.MailRewardConfig instance, ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        switch(fieldNumber)
        {
            default:
            if(instance == null) { instance = new global::tcgData.MailRewardConfig(); ProtoReader.NoteObject(instance, source); }
            source.AppendExtensionData(instance);
            break;
            case 1: 
            {
                if(instance == null) { instance = new global::tcgData.MailRewardConfig(); ProtoReader.NoteObject(instance, source); }
                instance.ID = source.ReadInt32();
                break;
            }
            case 2: 
            {
                if(instance == null) { instance = new global::tcgData.MailRewardConfig(); ProtoReader.NoteObject(instance, source); }
                // .String HEAD
                    global::tcgData.MailRewardConfig __bind__instance = instance;
                        // HEAD is replaced only by a non-null read result, so merging into an
                        // existing object cannot null it out.
                        string __tmp_value__ = source.ReadString();
                        if(__tmp_value__ != null)
                            __bind__instance.HEAD = __tmp_value__;
                break;
            }
            case 3: 
            {
                if(instance == null) { instance = new global::tcgData.MailRewardConfig(); ProtoReader.NoteObject(instance, source); }
                // .String MESSAGE
                    global::tcgData.MailRewardConfig __bind__instance = instance;
                        string __tmp_value__ = source.ReadString();
                        if(__tmp_value__ != null)
                            __bind__instance.MESSAGE = __tmp_value__;
                break;
            }
        }
        // A message with no fields still returns a new, registered MailRewardConfig.
        if(instance == null)
        {
            instance = new global::tcgData.MailRewardConfig();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
}
