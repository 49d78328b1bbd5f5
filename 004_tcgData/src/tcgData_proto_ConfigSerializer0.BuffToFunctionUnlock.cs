/*
 * Writes and reads the tcgData config rows from BuffConfig through FunctionUnlockConfig, plus a
 * reader for EV_FunctionConfig, using protobuf-net's ProtoWriter and ProtoReader inside this
 * TypeModel. Each Write checks the exact runtime type, emits a header and value per field in
 * ascending number, and then replays stored unknown fields. Each Read loops over field headers
 * until none remain. It creates the row on the first field, assigns members by field number, and
 * returns a non-null row even for empty input. A row passed into Read is updated in place rather
 * than replaced.
 */
#pragma warning disable 1591, 0612, 3021

using ProtoBuf;
using ProtoBuf.Meta;
using System;

public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel
{
    // The type list and the Serialize/Deserialize switches name these tables too, but their
    // writers and readers were missing. They follow the same pattern as the others: fields in
    // ascending number, ints always written, a null string left out, unknown numbers kept as
    // extension data.
    private static void Write(tcgData.BuffConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // The Type objects are compared by reference, so an instance of a class derived from
        // BuffConfig goes to ThrowUnexpectedSubtype instead of being written without its extra
        // members.
        if ((object)obj.GetType() != (object)typeof(tcgData.BuffConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.BuffConfig), obj.GetType());
        }
        // The header for field 1 with wire type Variant is the key (1 << 3) | 0 = 8. Under
        // protobuf varint rules, a negative ID takes ten bytes.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ID, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.BuffEffect, dest);
        // The null check alone decides whether field 3 appears. A reader that never sees field 3
        // leaves BuffParam as the row already had it.
        if (obj.BuffParam != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.BuffParam, dest);
        }
        // This comes after the known fields, so values kept from an earlier read under unknown
        // numbers are written back and survive a read/write round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static tcgData.BuffConfig Read(tcgData.BuffConfig obj, ProtoBuf.ProtoReader source)
    {
        // fieldNumber holds the number of the header just read. A value of 0 or below means this
        // message has no more fields and ends the loop.
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // The row is created only when the first field arrives. NoteObject hands the
                    // new instance to the reader before any member is set. Every case repeats this
                    // guard because any field may come first.
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuffConfig(), source);
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuffConfig(), source);
                    obj.BuffEffect = source.ReadInt32();
                    break;
                case 3:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuffConfig(), source);
                    obj.BuffParam = source.ReadString();
                    break;
                default:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuffConfig(), source);
                    // A field number with no case is kept on obj through its IExtensible side, so
                    // a later Write can emit it again.
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        // With no fields at all, a fresh BuffConfig is still created and noted, so callers never
        // get null back.
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuffConfig(), source);
        return obj;
    }

    private static void Write(tcgData.BuyEliteStageConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // The same exact-type guard as in every writer here. Only a BuyEliteStageConfig itself
        // passes.
        if ((object)obj.GetType() != (object)typeof(tcgData.BuyEliteStageConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.BuyEliteStageConfig), obj.GetType());
        }
        // ID and then Cost, each a header followed by a value. With ID 3 and Cost 50, the output
        // starts with key 8 and the key for field 2 is 16.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ID, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Cost, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static tcgData.BuyEliteStageConfig Read(tcgData.BuyEliteStageConfig obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // When a row is supplied, the read merges into it. A stream holding only field 2 changes
        // Cost and leaves ID as it was.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuyEliteStageConfig(), source);
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuyEliteStageConfig(), source);
                    obj.Cost = source.ReadInt32();
                    break;
                default:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuyEliteStageConfig(), source);
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        // An empty stream with a null obj yields a new row whose ints keep their defaults.
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuyEliteStageConfig(), source);
        return obj;
    }

    private static void Write(tcgData.BuyGoldConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // A derived type is refused here too, before any byte is written, so a failed call leaves
        // dest untouched.
        if ((object)obj.GetType() != (object)typeof(tcgData.BuyGoldConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.BuyGoldConfig), obj.GetType());
        }
        // Four int fields, numbered 1 to 4 and written in that order. Read accepts them in any
        // order because it switches on each header's number.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ID, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Rmb, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Gold, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        // Field 4 goes to the lower-case type member. The wire only knows the number 4, so
        // renaming the member would not change the bytes.
        ProtoBuf.ProtoWriter.WriteInt32(obj.type, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static tcgData.BuyGoldConfig Read(tcgData.BuyGoldConfig obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // Each header read here moves the reader past one field. Every case then reads that
        // field's value, so the loop never sees the same field twice.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuyGoldConfig(), source);
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuyGoldConfig(), source);
                    obj.Rmb = source.ReadInt32();
                    break;
                case 3:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuyGoldConfig(), source);
                    obj.Gold = source.ReadInt32();
                    break;
                case 4:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuyGoldConfig(), source);
                    // A later field 4 in the same stream overwrites an earlier one, because the
                    // assignment just replaces the value.
                    obj.type = source.ReadInt32();
                    break;
                default:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuyGoldConfig(), source);
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuyGoldConfig(), source);
        return obj;
    }

    private static void Write(tcgData.BuyVitalityConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // BuyVitalityConfig is rejected if its runtime type differs in any way, including a
        // subclass.
        if ((object)obj.GetType() != (object)typeof(tcgData.BuyVitalityConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.BuyVitalityConfig), obj.GetType());
        }
        // The layout matches BuyEliteStageConfig, with ID under 1 and Cost under 2. Bytes written
        // for either decode field for field into the other by number.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ID, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Cost, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static tcgData.BuyVitalityConfig Read(tcgData.BuyVitalityConfig obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuyVitalityConfig(), source);
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuyVitalityConfig(), source);
                    obj.Cost = source.ReadInt32();
                    break;
                default:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuyVitalityConfig(), source);
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        // The returned row is the one passed in when obj was non-null, otherwise the one created
        // on the first field or here.
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.BuyVitalityConfig(), source);
        return obj;
    }

    private static void Write(tcgData.EV_WordConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // Type check first, so the header sequence below is only started for an exact
        // EV_WordConfig.
        if ((object)obj.GetType() != (object)typeof(tcgData.EV_WordConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.EV_WordConfig), obj.GetType());
        }
        // Three ints go under 1 to 3 as Variant, and the strings use wire type String, which is
        // length-delimited.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.TalkId, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.IsSelf, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.MonCardId, dest);
        // Frame and Talk are tested separately, so either can be present without the other. A row
        // with both null writes only fields 1 to 3 and any extension data.
        if (obj.Frame != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.Frame, dest);
        }
        // Talk comes last among the known fields, keeping the ascending order before the extension
        // data is appended.
        if (obj.Talk != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.Talk, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static tcgData.EV_WordConfig Read(tcgData.EV_WordConfig obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_WordConfig(), source);
                    obj.TalkId = source.ReadInt32();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_WordConfig(), source);
                    obj.IsSelf = source.ReadInt32();
                    break;
                case 3:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_WordConfig(), source);
                    obj.MonCardId = source.ReadInt32();
                    break;
                // Fields 4 and 5 take ReadString, matching the String wire type the writer uses
                // for them. Every other known number is read as Int32.
                case 4:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_WordConfig(), source);
                    obj.Frame = source.ReadString();
                    break;
                case 5:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_WordConfig(), source);
                    obj.Talk = source.ReadString();
                    break;
                default:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_WordConfig(), source);
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        // A stream with no fields produces an EV_WordConfig whose strings stay null and whose ints
        // stay at their defaults.
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_WordConfig(), source);
        return obj;
    }

    private static void Write(tcgData.FavorActionConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type guard keeps FavorActionConfig writing only its own ten known fields.
        if ((object)obj.GetType() != (object)typeof(tcgData.FavorActionConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.FavorActionConfig), obj.GetType());
        }
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ID, dest);
        // Name sits at field 2 between ints, so the null test happens mid-sequence. The numbers
        // still come out ascending whether Name is written or not.
        if (obj.Name != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.Name, dest);
        }
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Icon, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Alignment, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Cost, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.CostVitality, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Favor, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.FavorLevel, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.RewardId, dest);
        // Field 10's header is the key (10 << 3) = 80, still under 128.
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.RewardNum, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static tcgData.FavorActionConfig Read(tcgData.FavorActionConfig obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // Ten known numbers map one to one onto members. Anything else, including 11 and above,
        // goes to extension data.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorActionConfig(), source);
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorActionConfig(), source);
                    obj.Name = source.ReadString();
                    break;
                case 3:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorActionConfig(), source);
                    obj.Icon = source.ReadInt32();
                    break;
                case 4:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorActionConfig(), source);
                    obj.Alignment = source.ReadInt32();
                    break;
                case 5:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorActionConfig(), source);
                    obj.Cost = source.ReadInt32();
                    break;
                case 6:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorActionConfig(), source);
                    obj.CostVitality = source.ReadInt32();
                    break;
                case 7:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorActionConfig(), source);
                    obj.Favor = source.ReadInt32();
                    break;
                case 8:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorActionConfig(), source);
                    obj.FavorLevel = source.ReadInt32();
                    break;
                case 9:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorActionConfig(), source);
                    obj.RewardId = source.ReadInt32();
                    break;
                case 10:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorActionConfig(), source);
                    obj.RewardNum = source.ReadInt32();
                    break;
                default:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorActionConfig(), source);
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorActionConfig(), source);
        return obj;
    }

    private static void Write(tcgData.FavorBattleConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // Only an exact FavorBattleConfig gets past this check.
        if ((object)obj.GetType() != (object)typeof(tcgData.FavorBattleConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.FavorBattleConfig), obj.GetType());
        }
        // Five ints under 1 to 5 come before the two optional strings, so a row with null titles
        // writes just five fields plus extension data.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ID, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Lv, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.StoryId, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.StageId, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Num, dest);
        // DateTitle and BindTitle take numbers 6 and 7 here. FavorStoryConfig uses the same member
        // names at the same numbers, but with ints ahead of them that do not match this table's
        // fields.
        if (obj.DateTitle != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.DateTitle, dest);
        }
        if (obj.BindTitle != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.BindTitle, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static tcgData.FavorBattleConfig Read(tcgData.FavorBattleConfig obj, ProtoBuf.ProtoReader source)
    {
        // The switch below mirrors the writer's numbers, so field 3 fills StoryId and field 4
        // fills StageId whatever order they arrive in.
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorBattleConfig(), source);
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorBattleConfig(), source);
                    obj.Lv = source.ReadInt32();
                    break;
                case 3:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorBattleConfig(), source);
                    obj.StoryId = source.ReadInt32();
                    break;
                case 4:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorBattleConfig(), source);
                    obj.StageId = source.ReadInt32();
                    break;
                case 5:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorBattleConfig(), source);
                    obj.Num = source.ReadInt32();
                    break;
                case 6:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorBattleConfig(), source);
                    obj.DateTitle = source.ReadString();
                    break;
                case 7:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorBattleConfig(), source);
                    obj.BindTitle = source.ReadString();
                    break;
                default:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorBattleConfig(), source);
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorBattleConfig(), source);
        return obj;
    }

    private static void Write(tcgData.FavorHeroConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // A derived FavorHeroConfig is refused before any output.
        if ((object)obj.GetType() != (object)typeof(tcgData.FavorHeroConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.FavorHeroConfig), obj.GetType());
        }
        // The three reward pairs take consecutive numbers: RewardId1 and RewardNum1 on 4 and 5, up
        // to RewardId3 and RewardNum3 on 8 and 9.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ID, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Lv, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Exp, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.RewardId1, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.RewardNum1, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.RewardId2, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.RewardNum2, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.RewardId3, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.RewardNum3, dest);
        // FavorTalk is the only string and sits at 10, between the reward pairs and the last two
        // ints. A null FavorTalk simply leaves a gap in the numbers.
        if (obj.FavorTalk != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.FavorTalk, dest);
        }
        // EmotionId and TrainStage are written unconditionally at 11 and 12, after the optional
        // string.
        ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.EmotionId, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.TrainStage, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static tcgData.FavorHeroConfig Read(tcgData.FavorHeroConfig obj, ProtoBuf.ProtoReader source)
    {
        // Twelve known numbers, one case each. A stream holding only some of them leaves the rest
        // of a supplied row unchanged.
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorHeroConfig(), source);
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorHeroConfig(), source);
                    obj.Lv = source.ReadInt32();
                    break;
                case 3:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorHeroConfig(), source);
                    obj.Exp = source.ReadInt32();
                    break;
                case 4:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorHeroConfig(), source);
                    obj.RewardId1 = source.ReadInt32();
                    break;
                case 5:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorHeroConfig(), source);
                    obj.RewardNum1 = source.ReadInt32();
                    break;
                case 6:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorHeroConfig(), source);
                    obj.RewardId2 = source.ReadInt32();
                    break;
                case 7:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorHeroConfig(), source);
                    obj.RewardNum2 = source.ReadInt32();
                    break;
                case 8:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorHeroConfig(), source);
                    obj.RewardId3 = source.ReadInt32();
                    break;
                case 9:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorHeroConfig(), source);
                    obj.RewardNum3 = source.ReadInt32();
                    break;
                case 10:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorHeroConfig(), source);
                    obj.FavorTalk = source.ReadString();
                    break;
                case 11:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorHeroConfig(), source);
                    obj.EmotionId = source.ReadInt32();
                    break;
                case 12:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorHeroConfig(), source);
                    obj.TrainStage = source.ReadInt32();
                    break;
                default:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorHeroConfig(), source);
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorHeroConfig(), source);
        return obj;
    }

    private static void Write(tcgData.FavorStoryConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // Type check as in the other writers.
        if ((object)obj.GetType() != (object)typeof(tcgData.FavorStoryConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.FavorStoryConfig), obj.GetType());
        }
        // HeroId, FavorLevel and StoryId are ints under 2 to 4.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ID, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.HeroId, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.FavorLevel, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.StoryId, dest);
        // NormalStoryId is written and read as a string, unlike StoryId, so the two are not
        // interchangeable on the wire.
        if (obj.NormalStoryId != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.NormalStoryId, dest);
        }
        if (obj.DateTitle != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.DateTitle, dest);
        }
        if (obj.BindTitle != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.BindTitle, dest);
        }
        if (obj.NormalTitle != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.NormalTitle, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static tcgData.FavorStoryConfig Read(tcgData.FavorStoryConfig obj, ProtoBuf.ProtoReader source)
    {
        // Fields 5 to 8 are all read with ReadString. Changing NormalStoryId to an int would need
        // both this case and the writer's wire type to change together.
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorStoryConfig(), source);
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorStoryConfig(), source);
                    obj.HeroId = source.ReadInt32();
                    break;
                case 3:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorStoryConfig(), source);
                    obj.FavorLevel = source.ReadInt32();
                    break;
                case 4:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorStoryConfig(), source);
                    obj.StoryId = source.ReadInt32();
                    break;
                case 5:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorStoryConfig(), source);
                    obj.NormalStoryId = source.ReadString();
                    break;
                case 6:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorStoryConfig(), source);
                    obj.DateTitle = source.ReadString();
                    break;
                case 7:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorStoryConfig(), source);
                    obj.BindTitle = source.ReadString();
                    break;
                case 8:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorStoryConfig(), source);
                    obj.NormalTitle = source.ReadString();
                    break;
                default:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorStoryConfig(), source);
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorStoryConfig(), source);
        return obj;
    }

    private static void Write(tcgData.FavorTalkConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // Rejects anything but an exact FavorTalkConfig.
        if ((object)obj.GetType() != (object)typeof(tcgData.FavorTalkConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.FavorTalkConfig), obj.GetType());
        }
        // This table has no int at field 1. The first four numbers are all optional strings, so a
        // row with every string null writes only fields 5 and 6.
        if (obj.TalkGroup != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.TalkGroup, dest);
        }
        if (obj.TalkTXT != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.TalkTXT, dest);
        }
        if (obj.Sound != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.Sound, dest);
        }
        if (obj.FaceIcon != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.FaceIcon, dest);
        }
        // Usage and Part are always written, so every FavorTalkConfig output contains at least
        // these two headers.
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Usage, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Part, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static tcgData.FavorTalkConfig Read(tcgData.FavorTalkConfig obj, ProtoBuf.ProtoReader source)
    {
        // With no ID field, nothing here identifies a row. Reading into a supplied obj only
        // overwrites the members whose numbers appear.
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorTalkConfig(), source);
                    obj.TalkGroup = source.ReadString();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorTalkConfig(), source);
                    obj.TalkTXT = source.ReadString();
                    break;
                case 3:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorTalkConfig(), source);
                    obj.Sound = source.ReadString();
                    break;
                case 4:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorTalkConfig(), source);
                    obj.FaceIcon = source.ReadString();
                    break;
                case 5:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorTalkConfig(), source);
                    obj.Usage = source.ReadInt32();
                    break;
                case 6:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorTalkConfig(), source);
                    obj.Part = source.ReadInt32();
                    break;
                default:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorTalkConfig(), source);
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FavorTalkConfig(), source);
        return obj;
    }

    private static void Write(tcgData.FirstRmb obj, ProtoBuf.ProtoWriter dest)
    {
        // Only an exact FirstRmb passes the type check.
        if ((object)obj.GetType() != (object)typeof(tcgData.FirstRmb))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.FirstRmb), obj.GetType());
        }
        // ID is field 1, and Icon and CardIcon are optional strings at 2 and 3.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ID, dest);
        if (obj.Icon != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.Icon, dest);
        }
        if (obj.CardIcon != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(obj.CardIcon, dest);
        }
        // Six Item/ItemNum pairs fill numbers 4 to 15: ItemN sits at 2N + 2 and ItemNumN at 2N +
        // 3. For example, Item4 is 10 and ItemNum4 is 11.
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Item1, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ItemNum1, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Item2, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ItemNum2, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Item3, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ItemNum3, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Item4, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ItemNum4, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Item5, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ItemNum5, dest);
        ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.Item6, dest);
        // Field 15's header is (15 << 3) = 120, the highest key in this file and still below 128.
        ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ItemNum6, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static tcgData.FirstRmb Read(tcgData.FirstRmb obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // Fifteen cases follow, one per known number. A number outside 1 to 15 falls to the
        // default and is kept as extension data.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    obj.ID = source.ReadInt32();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    obj.Icon = source.ReadString();
                    break;
                case 3:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    obj.CardIcon = source.ReadString();
                    break;
                case 4:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    obj.Item1 = source.ReadInt32();
                    break;
                case 5:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    obj.ItemNum1 = source.ReadInt32();
                    break;
                case 6:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    obj.Item2 = source.ReadInt32();
                    break;
                case 7:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    obj.ItemNum2 = source.ReadInt32();
                    break;
                case 8:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    obj.Item3 = source.ReadInt32();
                    break;
                case 9:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    obj.ItemNum3 = source.ReadInt32();
                    break;
                case 10:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    obj.Item4 = source.ReadInt32();
                    break;
                case 11:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    obj.ItemNum4 = source.ReadInt32();
                    break;
                case 12:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    obj.Item5 = source.ReadInt32();
                    break;
                case 13:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    obj.ItemNum5 = source.ReadInt32();
                    break;
                case 14:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    obj.Item6 = source.ReadInt32();
                    break;
                case 15:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    obj.ItemNum6 = source.ReadInt32();
                    break;
                default:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FirstRmb(), source);
        return obj;
    }

    private static void Write(tcgData.FunctionUnlockConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type guard also covers this single-field table.
        if ((object)obj.GetType() != (object)typeof(tcgData.FunctionUnlockConfig))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.FunctionUnlockConfig), obj.GetType());
        }
        // ID is the only known field, so it is the only value this writer emits itself.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(obj.ID, dest);
        // Any other values read earlier under numbers 2 and up are written back here from the
        // row's extension data.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static tcgData.FunctionUnlockConfig Read(tcgData.FunctionUnlockConfig obj, ProtoBuf.ProtoReader source)
    {
        // Every number except 1 goes to the default branch, so all other data in the stream is
        // kept on the row rather than dropped.
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FunctionUnlockConfig(), source);
                    obj.ID = source.ReadInt32();
                    break;
                default:
                    // The row is created and noted even when the first field is unknown, so
                    // extension data always has a row to attach to.
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FunctionUnlockConfig(), source);
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.FunctionUnlockConfig(), source);
        return obj;
    }

    // EV_FunctionConfig has its writer beside the other E tables; this is the reader that
    // matches it, field for field.
    private static tcgData.EV_FunctionConfig Read(tcgData.EV_FunctionConfig obj, ProtoBuf.ProtoReader source)
    {
        // Numbers map to members with an offset of three for the data slots. Field 1 is
        // FunctionId, 2 and 3 are strings, and 4 to 10 fill FunctionData_1 to FunctionData_7, so
        // field 7 lands in FunctionData_4.
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_FunctionConfig(), source);
                    obj.FunctionId = source.ReadInt32();
                    break;
                case 2:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_FunctionConfig(), source);
                    obj.FunctionName = source.ReadString();
                    break;
                case 3:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_FunctionConfig(), source);
                    obj.FunctionDesc = source.ReadString();
                    break;
                case 4:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_FunctionConfig(), source);
                    // The data slots are each read as Int32. A header for any of 4 to 10 is
                    // expected to carry a varint value.
                    obj.FunctionData_1 = source.ReadInt32();
                    break;
                case 5:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_FunctionConfig(), source);
                    obj.FunctionData_2 = source.ReadInt32();
                    break;
                case 6:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_FunctionConfig(), source);
                    obj.FunctionData_3 = source.ReadInt32();
                    break;
                case 7:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_FunctionConfig(), source);
                    obj.FunctionData_4 = source.ReadInt32();
                    break;
                case 8:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_FunctionConfig(), source);
                    obj.FunctionData_5 = source.ReadInt32();
                    break;
                case 9:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_FunctionConfig(), source);
                    obj.FunctionData_6 = source.ReadInt32();
                    break;
                case 10:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_FunctionConfig(), source);
                    obj.FunctionData_7 = source.ReadInt32();
                    break;
                default:
                    if (obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_FunctionConfig(), source);
                    source.AppendExtensionData(obj as ProtoBuf.IExtensible);
                    break;
            }
        }
        // The same non-null guarantee as the other readers: an empty stream still returns a new
        // EV_FunctionConfig.
        if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new tcgData.EV_FunctionConfig(), source);
        return obj;
    }
}
