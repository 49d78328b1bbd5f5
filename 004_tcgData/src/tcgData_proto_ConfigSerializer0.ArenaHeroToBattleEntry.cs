/*
 * Serializes and deserializes several config record types (ArenaHeroConfig, ArenaPoolConfig,
 * AuraConfig, Battel_WordConfig, BattleConfig, BattleEntryConfig) in the protobuf wire format,
 * using protobuf-net's ProtoWriter and ProtoReader. Each Write checks the exact runtime type,
 * emits the fields in ascending field-number order, and finishes by appending any extension data
 * the object carries. Integer fields are written unconditionally as varints, and string fields
 * only when non-null. Each Read loops over field headers and dispatches on the field number,
 * creating the object lazily and storing unrecognised fields as extension data. A Write and its
 * matching Read must use the same field numbers for a record to round-trip.
 */
using ProtoBuf;
using tcgData;
public sealed partial class tcgData_proto_ConfigSerializer0 : ProtoBuf.Meta.TypeModel {
/// <summary>
/// Writes ArenaHeroConfig as fields 1 to 7, with field 2 (Name) as a string and all others as
/// varint integers.
/// </summary>
private static void Write(ArenaHeroConfig obj, ProtoBuf.ProtoWriter writer)
{
	// Rejects any subclass instance, because this routine only knows the exact type's fields. The
	// GetType call also dereferences obj, so a null obj throws before anything is written.
	if(obj.GetType() != typeof(ArenaHeroConfig)) ThrowUnexpectedSubtype(typeof(ArenaHeroConfig), obj.GetType());
		// Each header packs the field number and wire type as (field << 3) | type, with Variant
		// being 0, so field 1 starts with byte 0x08. A zero value is still written, for example ID
		// 0 becomes 0x08 0x00, and negative values take the long varint form.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.ID, writer);
		// A null Name is skipped entirely, so on reading it stays at whatever value the
		// constructor gave it. An empty string is still written as field header 0x12 followed by
		// length 0.
		if(obj.Name != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.Name, writer);
		}
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.HeroID, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.Equip1, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.Equip2, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.Equip3, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.Equip4, writer);
		// Re-emits fields that Read stored from unknown field numbers, placing them after all
		// known fields. The explicit cast to IExtensible throws InvalidCastException if the type
		// does not implement that interface.
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
}
/// <summary>
/// obj may arrive null, in which case a new instance is created; otherwise fields are merged into
/// the given instance and that same instance is returned.
/// </summary>
private static ArenaHeroConfig Read(ArenaHeroConfig obj, ProtoBuf.ProtoReader reader)
{
	int fieldNumber;
		// The loop ends when ReadFieldHeader returns 0 or less, which marks the end of the current
		// message. Fields are accepted in any order.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			switch (fieldNumber)
			{
			case 1:
{
// Creates the instance on the first field seen and registers it with the reader through NoteObject
// before any of its members are set.
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new ArenaHeroConfig(), reader); }
				// If field 1 appears twice in the stream, the later value overwrites the earlier
				// one.
				obj.ID = (int)reader.ReadInt32();
break;}
			case 2:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new ArenaHeroConfig(), reader); }
// A null result leaves the existing Name unchanged, while an empty string is assigned as is.
global::System.String __vals_Name = (global::System.String)reader.ReadString(); if(__vals_Name != null) obj.Name = __vals_Name;
break;}
			case 3:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new ArenaHeroConfig(), reader); }
				obj.HeroID = (int)reader.ReadInt32();
break;}
			case 4:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new ArenaHeroConfig(), reader); }
				obj.Equip1 = (int)reader.ReadInt32();
break;}
			case 5:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new ArenaHeroConfig(), reader); }
				obj.Equip2 = (int)reader.ReadInt32();
break;}
			case 6:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new ArenaHeroConfig(), reader); }
				obj.Equip3 = (int)reader.ReadInt32();
break;}
			case 7:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new ArenaHeroConfig(), reader); }
				obj.Equip4 = (int)reader.ReadInt32();
break;}
			default:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new ArenaHeroConfig(), reader); }
// Unknown field numbers are kept in the object's extension data, so a later Write appends them
// again rather than losing them.
reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj); break; }
			}
		// For an empty message the loop body never runs, so this line still produces a default
		// instance and the method does not return null.
		if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new ArenaHeroConfig(), reader); }
return obj;
}
/// <summary>
/// Writes ArenaPoolConfig as three varint fields. For example, ID 5, ItemID 300 and SE_Level 0
/// encode as 08 05, 10 AC 02 and 18 00, where 300 splits into 0x2C with the continuation bit (0xAC)
/// followed by 0x02.
/// </summary>
private static void Write(ArenaPoolConfig obj, ProtoBuf.ProtoWriter writer)
{
	if(obj.GetType() != typeof(ArenaPoolConfig)) ThrowUnexpectedSubtype(typeof(ArenaPoolConfig), obj.GetType());
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.ID, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.ItemID, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.SE_Level, writer);
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
}
/// <summary>
/// Mirrors the ArenaPoolConfig Write using the same field numbers 1 to 3, so the three integers
/// round-trip and any other fields go to extension data.
/// </summary>
private static ArenaPoolConfig Read(ArenaPoolConfig obj, ProtoBuf.ProtoReader reader)
{
	int fieldNumber;
		// Same header loop as the other Read routines; a stream holding only unknown fields still
		// yields a new instance carrying them as extension data.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			switch (fieldNumber)
			{
			case 1:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new ArenaPoolConfig(), reader); }
				obj.ID = (int)reader.ReadInt32();
break;}
			case 2:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new ArenaPoolConfig(), reader); }
				obj.ItemID = (int)reader.ReadInt32();
break;}
			case 3:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new ArenaPoolConfig(), reader); }
				obj.SE_Level = (int)reader.ReadInt32();
break;}
			default:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new ArenaPoolConfig(), reader); }
reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj); break; }
			}
		if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new ArenaPoolConfig(), reader); }
return obj;
}
/// <summary>
/// Writes AuraConfig as four varint fields numbered 1 to 4. Because there are no strings, all four
/// headers are present in every output, even when the values are zero.
/// </summary>
private static void Write(AuraConfig obj, ProtoBuf.ProtoWriter writer)
{
	if(obj.GetType() != typeof(AuraConfig)) ThrowUnexpectedSubtype(typeof(AuraConfig), obj.GetType());
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.ID, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.Area, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.Areaparameter, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.BuffID, writer);
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
}
/// <summary>
/// Reads AuraConfig, assigning ID, Area, Areaparameter and BuffID from fields 1 to 4; any field
/// missing from the stream keeps its prior or default value.
/// </summary>
private static AuraConfig Read(AuraConfig obj, ProtoBuf.ProtoReader reader)
{
	int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			switch (fieldNumber)
			{
			case 1:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new AuraConfig(), reader); }
				obj.ID = (int)reader.ReadInt32();
break;}
			case 2:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new AuraConfig(), reader); }
				obj.Area = (int)reader.ReadInt32();
break;}
			case 3:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new AuraConfig(), reader); }
				obj.Areaparameter = (int)reader.ReadInt32();
break;}
			case 4:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new AuraConfig(), reader); }
				obj.BuffID = (int)reader.ReadInt32();
break;}
			default:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new AuraConfig(), reader); }
reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj); break; }
			}
		if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new AuraConfig(), reader); }
return obj;
}
/// <summary>
/// Writes Battel_WordConfig as two varint ints (TalkId and HeroId), followed by TalkTxt as field 3
/// only when it is non-null.
/// </summary>
private static void Write(Battel_WordConfig obj, ProtoBuf.ProtoWriter writer)
{
	if(obj.GetType() != typeof(Battel_WordConfig)) ThrowUnexpectedSubtype(typeof(Battel_WordConfig), obj.GetType());
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.TalkId, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.HeroId, writer);
		if(obj.TalkTxt != null)
		{
			// The String wire type makes the header (3 << 3) | 2 = 0x1A, followed by the length
			// prefix and the text bytes.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.TalkTxt, writer);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
}
/// <summary>
/// Reads Battel_WordConfig; field 3 uses the same null guard as the other string fields, so a null
/// read never clears an existing TalkTxt.
/// </summary>
private static Battel_WordConfig Read(Battel_WordConfig obj, ProtoBuf.ProtoReader reader)
{
	int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			switch (fieldNumber)
			{
			case 1:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Battel_WordConfig(), reader); }
				obj.TalkId = (int)reader.ReadInt32();
break;}
			case 2:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Battel_WordConfig(), reader); }
				obj.HeroId = (int)reader.ReadInt32();
break;}
			case 3:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Battel_WordConfig(), reader); }
global::System.String __vals_TalkTxt = (global::System.String)reader.ReadString(); if(__vals_TalkTxt != null) obj.TalkTxt = __vals_TalkTxt;
break;}
			default:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Battel_WordConfig(), reader); }
reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj); break; }
			}
		if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Battel_WordConfig(), reader); }
return obj;
}
/// <summary>
/// Writes BattleConfig as fields 1 to 14. Fields 2, 4, 12, 13 and 14 are strings written only when
/// non-null, and the rest are varint ints that are always written.
/// </summary>
private static void Write(BattleConfig obj, ProtoBuf.ProtoWriter writer)
{
	if(obj.GetType() != typeof(BattleConfig)) ThrowUnexpectedSubtype(typeof(BattleConfig), obj.GetType());
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.ID, writer);
		if(obj.BattleName != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.BattleName, writer);
		}
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.BossHide, writer);
		// Each optional string is checked on its own, so a record with only BGM set writes field 4
		// but skips fields 2, 12, 13 and 14, keeping ascending order among those written.
		if(obj.BGM != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.BGM, writer);
		}
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.BattleResType, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.OpenTalk_Player, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.OpenTalk_Enemy, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.BattleMode, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.BattleGridType, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.PresetDeck, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.BossDeck, writer);
		// BossName, BossIcon and UserHeadIcon occupy fields 12 to 14, so renumbering any of them
		// would break compatibility with data already written and with the Read switch below.
		if(obj.BossName != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.BossName, writer);
		}
		if(obj.BossIcon != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.BossIcon, writer);
		}
		if(obj.UserHeadIcon != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.UserHeadIcon, writer);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
}
/// <summary>
/// Reads BattleConfig with one case per field number 1 to 14; the string cases 2, 4, 12, 13 and 14
/// carry the same null guard before assignment.
/// </summary>
private static BattleConfig Read(BattleConfig obj, ProtoBuf.ProtoReader reader)
{
	int fieldNumber;
		// Because dispatch is per header, a stream with fields in a different order, or with some
		// fields absent, still fills whichever members are present.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			switch (fieldNumber)
			{
			case 1:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
				obj.ID = (int)reader.ReadInt32();
break;}
			case 2:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
global::System.String __vals_BattleName = (global::System.String)reader.ReadString(); if(__vals_BattleName != null) obj.BattleName = __vals_BattleName;
break;}
			case 3:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
				obj.BossHide = (int)reader.ReadInt32();
break;}
			case 4:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
global::System.String __vals_BGM = (global::System.String)reader.ReadString(); if(__vals_BGM != null) obj.BGM = __vals_BGM;
break;}
			case 5:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
				obj.BattleResType = (int)reader.ReadInt32();
break;}
			case 6:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
				obj.OpenTalk_Player = (int)reader.ReadInt32();
break;}
			case 7:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
				obj.OpenTalk_Enemy = (int)reader.ReadInt32();
break;}
			case 8:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
				obj.BattleMode = (int)reader.ReadInt32();
break;}
			case 9:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
				obj.BattleGridType = (int)reader.ReadInt32();
break;}
			case 10:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
				obj.PresetDeck = (int)reader.ReadInt32();
break;}
			case 11:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
				obj.BossDeck = (int)reader.ReadInt32();
break;}
			case 12:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
global::System.String __vals_BossName = (global::System.String)reader.ReadString(); if(__vals_BossName != null) obj.BossName = __vals_BossName;
break;}
			case 13:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
global::System.String __vals_BossIcon = (global::System.String)reader.ReadString(); if(__vals_BossIcon != null) obj.BossIcon = __vals_BossIcon;
break;}
			case 14:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
global::System.String __vals_UserHeadIcon = (global::System.String)reader.ReadString(); if(__vals_UserHeadIcon != null) obj.UserHeadIcon = __vals_UserHeadIcon;
break;}
			// Field numbers above 14, or any other unlisted value, fall here and are stored as
			// extension data on the instance.
			default:
{
if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj); break; }
			}
		// Guarantees a non-null result even when the stream contained no fields at all.
		if(obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BattleConfig(), reader); }
return obj;
}
/// <summary>
/// Writes BattleEntryConfig as fields 1 to 19. EntryName (2), Atlas (5) and Sprite (6) are strings
/// written only when non-null, and the other sixteen are varint ints written unconditionally.
/// </summary>
private static void Write(BattleEntryConfig obj, ProtoBuf.ProtoWriter writer)
{
	if(obj.GetType() != typeof(BattleEntryConfig)) ThrowUnexpectedSubtype(typeof(BattleEntryConfig), obj.GetType());
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.ID, writer);
		if(obj.EntryName != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.EntryName, writer);
		}
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.Chapter, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.MapArea, writer);
		if(obj.Atlas != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.Atlas, writer);
		}
		if(obj.Sprite != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.Sprite, writer);
		}
		// From field 7 onward every member is an integer, so each write is a header plus the
		// value, for example field 19 gets header (19 << 3) | 0 = 152, which needs two varint
		// bytes, 0x98 0x01.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.Type, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.UnlockLv, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.UIBackType, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.StageNumber, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.Describe, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.Reward1, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.RewardNum1, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.Reward2, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.RewardNum2, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.PreStory, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.EndStory, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.UnLockHeroId, writer);
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)obj.TicketId, writer);
		// Extension data goes last here as well, after field 19, so unknown fields kept from an
		// earlier read follow all the known ones.
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
}
}
