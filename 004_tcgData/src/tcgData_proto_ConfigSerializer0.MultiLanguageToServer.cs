#pragma warning disable 1591, 0612
using System;
using ProtoBuf.Meta;

public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel {
    /// <summary>
    /// Fills a MultiLanguageConfig from the reader. When obj is non-null, fields present in the
    /// stream overwrite its properties and absent fields keep their current values. When obj is
    /// null, a new instance is created at the first field or after the loop. All five known fields
    /// are strings (ID, ZH_CN, EN, FR, DE as fields 1 to 5), so every case has the same
    /// read-then-assign-if-not-null shape.
    /// </summary>
    private static tcgData.MultiLanguageConfig Read(tcgData.MultiLanguageConfig obj, ProtoBuf.ProtoReader reader)
    {
    // ReadFieldHeader yields the next field number, or 0 at the end of this message, which ends
    // the loop. A field that appears twice in the stream is simply assigned twice, so its last
    // occurrence wins.
    while (reader.ReadFieldHeader() > 0) { switch (reader.FieldNumber) { case 1:
    if (obj == null) { tcgData.MultiLanguageConfig obj1 = new tcgData.MultiLanguageConfig(); ProtoBuf.ProtoReader.NoteObject(obj1, reader); obj = obj1; };
    var objA = obj;
    // ReadString consumes the length-prefixed payload. The null check means a null result never
    // overwrites a value already on a caller-supplied obj.
    string strA = reader.ReadString();
    if(strA != null) { objA.ID = strA; }
    break; case 2:
    if (obj == null) { tcgData.MultiLanguageConfig obj2 = new tcgData.MultiLanguageConfig(); ProtoBuf.ProtoReader.NoteObject(obj2, reader); obj = obj2; };
    var objB = obj;
    string strB = reader.ReadString();
    if(strB != null) { objB.ZH_CN = strB; }
    break; case 3:
    if (obj == null) { tcgData.MultiLanguageConfig obj3 = new tcgData.MultiLanguageConfig(); ProtoBuf.ProtoReader.NoteObject(obj3, reader); obj = obj3; };
    var objC = obj;
    string strC = reader.ReadString();
    if(strC != null) { objC.EN = strC; }
    break; case 4:
    if (obj == null) { tcgData.MultiLanguageConfig obj4 = new tcgData.MultiLanguageConfig(); ProtoBuf.ProtoReader.NoteObject(obj4, reader); obj = obj4; };
    var objD = obj;
    string strD = reader.ReadString();
    if(strD != null) { objD.FR = strD; }
    break; case 5:
    if (obj == null) { tcgData.MultiLanguageConfig obj5 = new tcgData.MultiLanguageConfig(); ProtoBuf.ProtoReader.NoteObject(obj5, reader); obj = obj5; };
    var objE = obj;
    string strE = reader.ReadString();
    if(strE != null) { objE.DE = strE; }
    break; default:
    if (obj == null) { tcgData.MultiLanguageConfig obj6 = new tcgData.MultiLanguageConfig(); ProtoBuf.ProtoReader.NoteObject(obj6, reader); obj = obj6; }
    // Field numbers with no case are not discarded. AppendExtensionData keeps their raw bytes on
    // the object, and the Write methods emit such data again, so those fields survive a
    // read-then-write round trip.
    reader.AppendExtensionData(obj); break; }}
    // Reached with obj still null only when the stream held no fields at all. The caller then gets
    // a registered, default-constructed instance instead of null.
    if (obj == null) { tcgData.MultiLanguageConfig obj7 = new tcgData.MultiLanguageConfig(); ProtoBuf.ProtoReader.NoteObject(obj7, reader); obj = obj7; }
    return obj;
    }
    /// <summary>
    /// Writes ID as field 1 and Cost as field 2, both as varints. Integers have no default-value
    /// check, so a zero is still written. For example, ID 5 and Cost 0 encode as bytes 08 05 10 00,
    /// because each tag byte is the field number shifted left by 3, combined with wire type 0.
    /// </summary>
    private static void Write(tcgData.MultiRefreshConfig obj, ProtoBuf.ProtoWriter writer)
    {
    // Rejects derived types, since this writer knows only the exact MultiRefreshConfig fields and
    // would silently drop a subclass's extra state; ThrowUnexpectedSubtype throws instead.
    if(obj.GetType()!= typeof(tcgData.MultiRefreshConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.MultiRefreshConfig), obj.GetType());
    var valDat1 = obj.ID;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
    // Under standard protobuf int32 encoding a negative value becomes a ten-byte varint, so
    // negative values cost far more space than small positive ones.
    ProtoBuf.ProtoWriter.WriteInt32(valDat1, writer);
    var valDat2 = obj.Cost;
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat2, writer);
    // Writes the extension bytes that Read captured in its default branch, after the known fields.
    // The cast requires the record type to implement IExtensible.
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Uses the same lazy-create-and-merge loop as the other Read methods. Reading 08 05 10 00 into
    /// a null obj creates the instance in case 1, sets ID to 5, then sets Cost to 0 in case 2, and
    /// returns that instance.
    /// </summary>
    private static tcgData.MultiRefreshConfig Read(tcgData.MultiRefreshConfig obj, ProtoBuf.ProtoReader reader)
    {
    while (reader.ReadFieldHeader() > 0) { switch (reader.FieldNumber) { case 1:
    if (obj == null) { tcgData.MultiRefreshConfig obj1 = new tcgData.MultiRefreshConfig(); ProtoBuf.ProtoReader.NoteObject(obj1, reader); obj = obj1; };
    // Integer fields need no null guard because ReadInt32 returns a value type.
    obj.ID = reader.ReadInt32();
    break; case 2:
    if (obj == null) { tcgData.MultiRefreshConfig obj2 = new tcgData.MultiRefreshConfig(); ProtoBuf.ProtoReader.NoteObject(obj2, reader); obj = obj2; };
    obj.Cost = reader.ReadInt32();
    break; default:
    if (obj == null) { tcgData.MultiRefreshConfig obj3 = new tcgData.MultiRefreshConfig(); ProtoBuf.ProtoReader.NoteObject(obj3, reader); obj = obj3; }
    reader.AppendExtensionData(obj); break; }}
    // Covers an empty message: with obj null, a new MultiRefreshConfig with default ID and Cost is
    // returned.
    if (obj == null) { tcgData.MultiRefreshConfig obj4 = new tcgData.MultiRefreshConfig(); ProtoBuf.ProtoReader.NoteObject(obj4, reader); obj = obj4; }
    return obj;
    }
    /// <summary>
    /// Writes seven fields in ascending order. Only ItemName (field 3) is a string and is skipped
    /// when null; the six integers are always written. With a null ItemName the stream has no field
    /// 3, so Read leaves ItemName at whatever value the target already holds.
    /// </summary>
    private static void Write(tcgData.MultiShopConfig obj, ProtoBuf.ProtoWriter writer)
    {
    if(obj.GetType()!= typeof(tcgData.MultiShopConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.MultiShopConfig), obj.GetType());
    var valDat1 = obj.ID;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat1, writer);
    var valDat2 = obj.ItemID;
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat2, writer);
    var valDat3 = obj.ItemName;
    // A null string produces no header at all. An empty string, by contrast, is written as a
    // header followed by a zero length.
    if(valDat3 != null)
    {
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
    ProtoBuf.ProtoWriter.WriteString(valDat3, writer);
    }
    var valDat4 = obj.Number;
    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat4, writer);
    var valDat5 = obj.PriceID;
    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat5, writer);
    var valDat6 = obj.PriceNum;
    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat6, writer);
    var valDat7 = obj.Discount;
    ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat7, writer);
    // Extension data goes last, after field 7, keeping every known field ahead of any unknown
    // ones.
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// The cases are independent of each other, so fields may arrive in any order. For example,
    /// field 7 followed by field 1 creates the instance in case 7, sets Discount, and then sets ID
    /// on that same instance.
    /// </summary>
    private static tcgData.MultiShopConfig Read(tcgData.MultiShopConfig obj, ProtoBuf.ProtoReader reader)
    {
    while (reader.ReadFieldHeader() > 0) { switch (reader.FieldNumber) { case 1:
    if (obj == null) { tcgData.MultiShopConfig obj1 = new tcgData.MultiShopConfig(); ProtoBuf.ProtoReader.NoteObject(obj1, reader); obj = obj1; };
    obj.ID = reader.ReadInt32();
    break; case 2:
    if (obj == null) { tcgData.MultiShopConfig obj2 = new tcgData.MultiShopConfig(); ProtoBuf.ProtoReader.NoteObject(obj2, reader); obj = obj2; };
    obj.ItemID = reader.ReadInt32();
    break; case 3:
    if (obj == null) { tcgData.MultiShopConfig obj3 = new tcgData.MultiShopConfig(); ProtoBuf.ProtoReader.NoteObject(obj3, reader); obj = obj3; };
    var objA = obj;
    string strA = reader.ReadString();
    // Only a non-null result replaces ItemName, matching the writer, which leaves field 3 out when
    // the value is null.
    if(strA != null) { objA.ItemName = strA; }
    break; case 4:
    if (obj == null) { tcgData.MultiShopConfig obj4 = new tcgData.MultiShopConfig(); ProtoBuf.ProtoReader.NoteObject(obj4, reader); obj = obj4; };
    obj.Number = reader.ReadInt32();
    break; case 5:
    if (obj == null) { tcgData.MultiShopConfig obj5 = new tcgData.MultiShopConfig(); ProtoBuf.ProtoReader.NoteObject(obj5, reader); obj = obj5; };
    obj.PriceID = reader.ReadInt32();
    break; case 6:
    if (obj == null) { tcgData.MultiShopConfig obj6 = new tcgData.MultiShopConfig(); ProtoBuf.ProtoReader.NoteObject(obj6, reader); obj = obj6; };
    obj.PriceNum = reader.ReadInt32();
    break; case 7:
    if (obj == null) { tcgData.MultiShopConfig obj7 = new tcgData.MultiShopConfig(); ProtoBuf.ProtoReader.NoteObject(obj7, reader); obj = obj7; };
    obj.Discount = reader.ReadInt32();
    break; default:
    if (obj == null) { tcgData.MultiShopConfig obj8 = new tcgData.MultiShopConfig(); ProtoBuf.ProtoReader.NoteObject(obj8, reader); obj = obj8; }
    reader.AppendExtensionData(obj); break; }}
    // An empty stream still produces a registered MultiShopConfig with default values.
    if (obj == null) { tcgData.MultiShopConfig obj9 = new tcgData.MultiShopConfig(); ProtoBuf.ProtoReader.NoteObject(obj9, reader); obj = obj9; }
    return obj;
    }
    /// <summary>
    /// ID is always written as field 1. Icon and Path, fields 2 and 3, are written only when
    /// non-null, so a record with both null encodes as the ID field plus any extension data.
    /// </summary>
    private static void Write(tcgData.PlayerIconConfig obj, ProtoBuf.ProtoWriter writer)
    {
    if(obj.GetType()!= typeof(tcgData.PlayerIconConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.PlayerIconConfig), obj.GetType());
    var valDat1 = obj.ID;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat1, writer);
    var valDat2 = obj.Icon;
    if(valDat2 != null)
    {
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
    ProtoBuf.ProtoWriter.WriteString(valDat2, writer);
    }
    var valDat3 = obj.Path;
    if(valDat3 != null)
    {
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
    ProtoBuf.ProtoWriter.WriteString(valDat3, writer);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads ID as a varint and Icon and Path as strings. Any property whose field is absent is
    /// left untouched on an existing obj.
    /// </summary>
    private static tcgData.PlayerIconConfig Read(tcgData.PlayerIconConfig obj, ProtoBuf.ProtoReader reader)
    {
    while (reader.ReadFieldHeader() > 0) { switch (reader.FieldNumber) { case 1:
    if (obj == null) { tcgData.PlayerIconConfig obj1 = new tcgData.PlayerIconConfig(); ProtoBuf.ProtoReader.NoteObject(obj1, reader); obj = obj1; };
    obj.ID = reader.ReadInt32();
    break; case 2:
    if (obj == null) { tcgData.PlayerIconConfig obj2 = new tcgData.PlayerIconConfig(); ProtoBuf.ProtoReader.NoteObject(obj2, reader); obj = obj2; };
    var objA = obj;
    string strA = reader.ReadString();
    if(strA != null) { objA.Icon = strA; }
    break; case 3:
    if (obj == null) { tcgData.PlayerIconConfig obj3 = new tcgData.PlayerIconConfig(); ProtoBuf.ProtoReader.NoteObject(obj3, reader); obj = obj3; };
    var objB = obj;
    string strB = reader.ReadString();
    if(strB != null) { objB.Path = strB; }
    break; default:
    if (obj == null) { tcgData.PlayerIconConfig obj4 = new tcgData.PlayerIconConfig(); ProtoBuf.ProtoReader.NoteObject(obj4, reader); obj = obj4; }
    reader.AppendExtensionData(obj); break; }}
    // Returns a new registered PlayerIconConfig when the stream contained no fields.
    if (obj == null) { tcgData.PlayerIconConfig obj5 = new tcgData.PlayerIconConfig(); ProtoBuf.ProtoReader.NoteObject(obj5, reader); obj = obj5; }
    return obj;
    }
    /// <summary>
    /// RaceName (field 2) sits between two integers that are always written. When it is null, field
    /// numbers 1 and 3 appear with a gap, which Read tolerates because it dispatches on each
    /// header's number, not on position.
    /// </summary>
    private static void Write(tcgData.RaceConfig obj, ProtoBuf.ProtoWriter writer)
    {
    if(obj.GetType()!= typeof(tcgData.RaceConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.RaceConfig), obj.GetType());
    var valDat1 = obj.ID;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat1, writer);
    var valDat2 = obj.RaceName;
    if(valDat2 != null)
    {
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
    ProtoBuf.ProtoWriter.WriteString(valDat2, writer);
    }
    var valDat3 = obj.RaceDisplay;
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat3, writer);
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Field 3, RaceDisplay, is read as an Int32 varint, matching the writer's WriteInt32 for that
    /// field.
    /// </summary>
    private static tcgData.RaceConfig Read(tcgData.RaceConfig obj, ProtoBuf.ProtoReader reader)
    {
    while (reader.ReadFieldHeader() > 0) { switch (reader.FieldNumber) { case 1:
    if (obj == null) { tcgData.RaceConfig obj1 = new tcgData.RaceConfig(); ProtoBuf.ProtoReader.NoteObject(obj1, reader); obj = obj1; };
    obj.ID = reader.ReadInt32();
    break; case 2:
    if (obj == null) { tcgData.RaceConfig obj2 = new tcgData.RaceConfig(); ProtoBuf.ProtoReader.NoteObject(obj2, reader); obj = obj2; };
    var objA = obj;
    string strA = reader.ReadString();
    if(strA != null) { objA.RaceName = strA; }
    break; case 3:
    if (obj == null) { tcgData.RaceConfig obj3 = new tcgData.RaceConfig(); ProtoBuf.ProtoReader.NoteObject(obj3, reader); obj = obj3; };
    obj.RaceDisplay = reader.ReadInt32();
    break; default:
    if (obj == null) { tcgData.RaceConfig obj4 = new tcgData.RaceConfig(); ProtoBuf.ProtoReader.NoteObject(obj4, reader); obj = obj4; }
    reader.AppendExtensionData(obj); break; }}
    // An empty message still yields a default RaceConfig instead of null.
    if (obj == null) { tcgData.RaceConfig obj5 = new tcgData.RaceConfig(); ProtoBuf.ProtoReader.NoteObject(obj5, reader); obj = obj5; }
    return obj;
    }
    /// <summary>
    /// Writes ID, three optional name strings in fields 2 to 4, and Weight as field 5. For example,
    /// ID 1, First_Name "A", the other names null and Weight 10 produce field 1, field 2 with a
    /// one-byte length, and field 5, with nothing for fields 3 and 4.
    /// </summary>
    private static void Write(tcgData.RandomNameListConfig obj, ProtoBuf.ProtoWriter writer)
    {
    if(obj.GetType()!= typeof(tcgData.RandomNameListConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.RandomNameListConfig), obj.GetType());
    var valDat1 = obj.ID;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat1, writer);
    var valDat2 = obj.First_Name;
    if(valDat2 != null)
    {
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
    ProtoBuf.ProtoWriter.WriteString(valDat2, writer);
    }
    var valDat3 = obj.Second_Name;
    if(valDat3 != null)
    {
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
    ProtoBuf.ProtoWriter.WriteString(valDat3, writer);
    }
    var valDat4 = obj.Last_Name;
    if(valDat4 != null)
    {
    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
    ProtoBuf.ProtoWriter.WriteString(valDat4, writer);
    }
    var valDat5 = obj.Weight;
    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat5, writer);
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Each name case assigns only a non-null string, so a missing part keeps its prior value, and
    /// Weight is read as an Int32.
    /// </summary>
    private static tcgData.RandomNameListConfig Read(tcgData.RandomNameListConfig obj, ProtoBuf.ProtoReader reader)
    {
    while (reader.ReadFieldHeader() > 0) { switch (reader.FieldNumber) { case 1:
    if (obj == null) { tcgData.RandomNameListConfig obj1 = new tcgData.RandomNameListConfig(); ProtoBuf.ProtoReader.NoteObject(obj1, reader); obj = obj1; };
    obj.ID = reader.ReadInt32();
    break; case 2:
    if (obj == null) { tcgData.RandomNameListConfig obj2 = new tcgData.RandomNameListConfig(); ProtoBuf.ProtoReader.NoteObject(obj2, reader); obj = obj2; };
    var objA = obj;
    string strA = reader.ReadString();
    if(strA != null) { objA.First_Name = strA; }
    break; case 3:
    if (obj == null) { tcgData.RandomNameListConfig obj3 = new tcgData.RandomNameListConfig(); ProtoBuf.ProtoReader.NoteObject(obj3, reader); obj = obj3; };
    var objB = obj;
    string strB = reader.ReadString();
    if(strB != null) { objB.Second_Name = strB; }
    break; case 4:
    if (obj == null) { tcgData.RandomNameListConfig obj4 = new tcgData.RandomNameListConfig(); ProtoBuf.ProtoReader.NoteObject(obj4, reader); obj = obj4; };
    var objC = obj;
    string strC = reader.ReadString();
    if(strC != null) { objC.Last_Name = strC; }
    break; case 5:
    if (obj == null) { tcgData.RandomNameListConfig obj5 = new tcgData.RandomNameListConfig(); ProtoBuf.ProtoReader.NoteObject(obj5, reader); obj = obj5; };
    obj.Weight = reader.ReadInt32();
    break; default:
    if (obj == null) { tcgData.RandomNameListConfig obj6 = new tcgData.RandomNameListConfig(); ProtoBuf.ProtoReader.NoteObject(obj6, reader); obj = obj6; }
    reader.AppendExtensionData(obj); break; }}
    // Runs only when no field was read, so the returned object is always non-null.
    if (obj == null) { tcgData.RandomNameListConfig obj7 = new tcgData.RandomNameListConfig(); ProtoBuf.ProtoReader.NoteObject(obj7, reader); obj = obj7; }
    return obj;
    }
    /// <summary>
    /// All twelve integer fields are written unconditionally. Field numbers up to 15 fit in a
    /// one-byte tag and each varint takes at least one byte, so every RecipeConfig costs at least
    /// 24 bytes even when all values are zero.
    /// </summary>
    private static void Write(tcgData.RecipeConfig obj, ProtoBuf.ProtoWriter writer)
    {
    if(obj.GetType()!= typeof(tcgData.RecipeConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.RecipeConfig), obj.GetType());
    var valDat1 = obj.ID;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat1, writer);
    // Fields 2 to 7 alternate between an item id and its count for three pairs, so ItemId1 is
    // field 2 and ItemNum1 is field 3; the Read cases use the same numbering.
    var valDat2 = obj.ItemId1;
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat2, writer);
    var valDat3 = obj.ItemNum1;
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat3, writer);
    var valDat4 = obj.ItemId2;
    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat4, writer);
    var valDat5 = obj.ItemNum2;
    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat5, writer);
    var valDat6 = obj.ItemId3;
    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat6, writer);
    var valDat7 = obj.ItemNum3;
    ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat7, writer);
    var valDat8 = obj.LastEquipID;
    ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat8, writer);
    var valDat9 = obj.StartEquipID;
    ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat9, writer);
    var valDat10 = obj.Rank;
    ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat10, writer);
    var valDat11 = obj.PlayerLevel;
    ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat11, writer);
    var valDat12 = obj.NextEquipID;
    ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat12, writer);
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Cases 2 to 7 fill the three ItemId/ItemNum pairs in the writer's numbering. If a stream
    /// carries only some of them, the rest stay unchanged on an existing obj or at their defaults
    /// on a new one.
    /// </summary>
    private static tcgData.RecipeConfig Read(tcgData.RecipeConfig obj, ProtoBuf.ProtoReader reader)
    {
    while (reader.ReadFieldHeader() > 0) { switch (reader.FieldNumber) { case 1:
    if (obj == null) { tcgData.RecipeConfig obj1 = new tcgData.RecipeConfig(); ProtoBuf.ProtoReader.NoteObject(obj1, reader); obj = obj1; };
    obj.ID = reader.ReadInt32();
    break; case 2:
    if (obj == null) { tcgData.RecipeConfig obj2 = new tcgData.RecipeConfig(); ProtoBuf.ProtoReader.NoteObject(obj2, reader); obj = obj2; };
    obj.ItemId1 = reader.ReadInt32();
    break; case 3:
    if (obj == null) { tcgData.RecipeConfig obj3 = new tcgData.RecipeConfig(); ProtoBuf.ProtoReader.NoteObject(obj3, reader); obj = obj3; };
    obj.ItemNum1 = reader.ReadInt32();
    break; case 4:
    if (obj == null) { tcgData.RecipeConfig obj4 = new tcgData.RecipeConfig(); ProtoBuf.ProtoReader.NoteObject(obj4, reader); obj = obj4; };
    obj.ItemId2 = reader.ReadInt32();
    break; case 5:
    if (obj == null) { tcgData.RecipeConfig obj5 = new tcgData.RecipeConfig(); ProtoBuf.ProtoReader.NoteObject(obj5, reader); obj = obj5; };
    obj.ItemNum2 = reader.ReadInt32();
    break; case 6:
    if (obj == null) { tcgData.RecipeConfig obj6 = new tcgData.RecipeConfig(); ProtoBuf.ProtoReader.NoteObject(obj6, reader); obj = obj6; };
    obj.ItemId3 = reader.ReadInt32();
    break; case 7:
    if (obj == null) { tcgData.RecipeConfig obj7 = new tcgData.RecipeConfig(); ProtoBuf.ProtoReader.NoteObject(obj7, reader); obj = obj7; };
    obj.ItemNum3 = reader.ReadInt32();
    break; case 8:
    if (obj == null) { tcgData.RecipeConfig obj8 = new tcgData.RecipeConfig(); ProtoBuf.ProtoReader.NoteObject(obj8, reader); obj = obj8; };
    obj.LastEquipID = reader.ReadInt32();
    break; case 9:
    if (obj == null) { tcgData.RecipeConfig obj9 = new tcgData.RecipeConfig(); ProtoBuf.ProtoReader.NoteObject(obj9, reader); obj = obj9; };
    obj.StartEquipID = reader.ReadInt32();
    break; case 10:
    if (obj == null) { tcgData.RecipeConfig obj10 = new tcgData.RecipeConfig(); ProtoBuf.ProtoReader.NoteObject(obj10, reader); obj = obj10; };
    obj.Rank = reader.ReadInt32();
    break; case 11:
    if (obj == null) { tcgData.RecipeConfig obj11 = new tcgData.RecipeConfig(); ProtoBuf.ProtoReader.NoteObject(obj11, reader); obj = obj11; };
    obj.PlayerLevel = reader.ReadInt32();
    break; case 12:
    if (obj == null) { tcgData.RecipeConfig obj12 = new tcgData.RecipeConfig(); ProtoBuf.ProtoReader.NoteObject(obj12, reader); obj = obj12; };
    obj.NextEquipID = reader.ReadInt32();
    break; default:
    if (obj == null) { tcgData.RecipeConfig obj13 = new tcgData.RecipeConfig(); ProtoBuf.ProtoReader.NoteObject(obj13, reader); obj = obj13; }
    reader.AppendExtensionData(obj); break; }}
    // With no fields read, the caller receives a fresh registered RecipeConfig.
    if (obj == null) { tcgData.RecipeConfig obj14 = new tcgData.RecipeConfig(); ProtoBuf.ProtoReader.NoteObject(obj14, reader); obj = obj14; }
    return obj;
    }
    /// <summary>
    /// Writes id and param1 as varint fields 1 and 3, and name as field 2 only when it is non-null.
    /// </summary>
    private static void Write(tcgData.Sample obj, ProtoBuf.ProtoWriter writer)
    {
    if(obj.GetType()!= typeof(tcgData.Sample)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.Sample), obj.GetType());
    var valDat1 = obj.id;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat1, writer);
    var valDat2 = obj.name;
    if(valDat2 != null)
    {
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
    ProtoBuf.ProtoWriter.WriteString(valDat2, writer);
    }
    var valDat3 = obj.param1;
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat3, writer);
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads the same three fields back. A non-null name replaces the current one; integers are
    /// assigned directly.
    /// </summary>
    private static tcgData.Sample Read(tcgData.Sample obj, ProtoBuf.ProtoReader reader)
    {
    while (reader.ReadFieldHeader() > 0) { switch (reader.FieldNumber) { case 1:
    if (obj == null) { tcgData.Sample obj1 = new tcgData.Sample(); ProtoBuf.ProtoReader.NoteObject(obj1, reader); obj = obj1; };
    obj.id = reader.ReadInt32();
    break; case 2:
    if (obj == null) { tcgData.Sample obj2 = new tcgData.Sample(); ProtoBuf.ProtoReader.NoteObject(obj2, reader); obj = obj2; };
    var objA = obj;
    string strA = reader.ReadString();
    if(strA != null) { objA.name = strA; }
    break; case 3:
    if (obj == null) { tcgData.Sample obj3 = new tcgData.Sample(); ProtoBuf.ProtoReader.NoteObject(obj3, reader); obj = obj3; };
    obj.param1 = reader.ReadInt32();
    break; default:
    if (obj == null) { tcgData.Sample obj4 = new tcgData.Sample(); ProtoBuf.ProtoReader.NoteObject(obj4, reader); obj = obj4; }
    reader.AppendExtensionData(obj); break; }}
    // Ensures that an empty message still returns an instance.
    if (obj == null) { tcgData.Sample obj5 = new tcgData.Sample(); ProtoBuf.ProtoReader.NoteObject(obj5, reader); obj = obj5; }
    return obj;
    }
    /// <summary>
    /// Writes id and type as varint fields 1 and 2; name, ip and port are strings in fields 3 to 5,
    /// each omitted when null. port uses the String wire type, so any reader of this record must
    /// read field 5 as a string, not as an integer.
    /// </summary>
    private static void Write(tcgData.ServerConfig obj, ProtoBuf.ProtoWriter writer)
    {
    if(obj.GetType()!= typeof(tcgData.ServerConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ServerConfig), obj.GetType());
    var valDat1 = obj.id;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat1, writer);
    var valDat2 = obj.type;
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(valDat2, writer);
    var valDat3 = obj.name;
    if(valDat3 != null)
    {
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
    ProtoBuf.ProtoWriter.WriteString(valDat3, writer);
    }
    var valDat4 = obj.ip;
    if(valDat4 != null)
    {
    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
    ProtoBuf.ProtoWriter.WriteString(valDat4, writer);
    }
    var valDat5 = obj.port;
    if(valDat5 != null)
    {
    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
    ProtoBuf.ProtoWriter.WriteString(valDat5, writer);
    }
    // Ends the record by appending any stored extension data, as every Write here does after its
    // known fields.
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
}
#pragma warning restore 1591, 0612
