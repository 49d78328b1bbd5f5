/*
 * Writes four shop configuration types to the protobuf wire format and reads three of them back,
 * as fixed per-type methods on a protobuf-net TypeModel. Each Write rejects subclasses, then emits
 * every member as a numbered field header and value, then re-emits any unknown fields the object
 * kept. Each Read loops over field headers until the reader reports the end, routes each number to
 * one member, creates the object on first need, and stores unknown numbers as extension data. A
 * Write and its Read must agree on each field number and wire type, or values land in the wrong
 * member or end up as extension data.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel
{
	/// <summary>
	/// Emits fields 1 to 29 in ascending order. Integer fields are written every time, even when
	/// zero, while string fields are written only when non-null. Known fields come first, and any
	/// extension data captured by Read is appended last.
	/// </summary>
	private static void Write(tcgData.ShopCardConfig obj, global::ProtoBuf.ProtoWriter dest)
	{
		// Only the exact type passes. A subclass instance throws here instead of being written
		// without its extra members.
		if ((object)obj.GetType() != (object)typeof(tcgData.ShopCardConfig))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ShopCardConfig), obj.GetType());
		}
		// A zero ID is still written. Field 1 with value 0 becomes the two bytes 0x08 0x00.
		int iD = obj.ID;
		// Wire type 0 is a varint. The header key is (field << 3) | wireType, so field 1 gives (1
		// << 3) | 0 = 8.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(iD, dest);
		int sortID = obj.SortID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(sortID, dest);
		// A null Name is left out of the stream entirely. Read then never touches Name, so the
		// reading object keeps its constructor default rather than getting null or an empty
		// string.
		string name = obj.Name;
		if (name != null)
		{
			// Wire type 2 is length-delimited: a byte-length varint, then UTF-8 bytes. Field 3
			// gives key (3 << 3) | 2 = 26.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, (global::ProtoBuf.WireType)2, dest);
			global::ProtoBuf.ProtoWriter.WriteString(name, dest);
		}
		int depositID = obj.DepositID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(depositID, dest);
		int showType = obj.ShowType;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(showType, dest);
		// Rmb, Gold and the other ints go through WriteInt32 as plain varints. A negative value is
		// sign-extended to 64 bits, so it always takes ten bytes on the wire.
		int rmb = obj.Rmb;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(rmb, dest);
		int gold = obj.Gold;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(gold, dest);
		int recommend = obj.Recommend;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(recommend, dest);
		string cardList = obj.CardList;
		if (cardList != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, (global::ProtoBuf.WireType)2, dest);
			global::ProtoBuf.ProtoWriter.WriteString(cardList, dest);
		}
		// The four Item, ItemNum and Top triples occupy consecutive numbers 10 to 21. Triple n
		// starts at 10 + 3 × (n − 1), so Item3 is 10 + 6 = 16. Renumbering one member without the
		// matching Read case would shift values into the wrong members.
		int item = obj.Item1;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(item, dest);
		int itemNum = obj.ItemNum1;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemNum, dest);
		int top = obj.Top1;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(top, dest);
		int item2 = obj.Item2;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(item2, dest);
		int itemNum2 = obj.ItemNum2;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemNum2, dest);
		int top2 = obj.Top2;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(top2, dest);
		// From field 16 the header key no longer fits in one varint byte. Field 16 gives (16 << 3)
		// | 0 = 128, which is written as 0x80 0x01.
		int item3 = obj.Item3;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(item3, dest);
		int itemNum3 = obj.ItemNum3;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemNum3, dest);
		int top3 = obj.Top3;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(top3, dest);
		int item4 = obj.Item4;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(item4, dest);
		int itemNum4 = obj.ItemNum4;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemNum4, dest);
		int top4 = obj.Top4;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(top4, dest);
		int bagType = obj.BagType;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(bagType, dest);
		// BagSprite and BagSpine follow the same rule as the other strings: they are skipped on
		// null, not written as empty.
		string bagSprite = obj.BagSprite;
		if (bagSprite != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, (global::ProtoBuf.WireType)2, dest);
			global::ProtoBuf.ProtoWriter.WriteString(bagSprite, dest);
		}
		string bagSpine = obj.BagSpine;
		if (bagSpine != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, (global::ProtoBuf.WireType)2, dest);
			global::ProtoBuf.ProtoWriter.WriteString(bagSpine, dest);
		}
		int group = obj.Group;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(group, dest);
		string uIStyle = obj.UIStyle;
		if (uIStyle != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, (global::ProtoBuf.WireType)2, dest);
			global::ProtoBuf.ProtoWriter.WriteString(uIStyle, dest);
		}
		string bg = obj.Bg;
		if (bg != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, (global::ProtoBuf.WireType)2, dest);
			global::ProtoBuf.ProtoWriter.WriteString(bg, dest);
		}
		string description = obj.Description;
		if (description != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, (global::ProtoBuf.WireType)2, dest);
			global::ProtoBuf.ProtoWriter.WriteString(description, dest);
		}
		// Field 29 gives key (29 << 3) | 0 = 232, which is written as the two bytes 0xE8 0x01.
		int unlock = obj.Unlock;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(unlock, dest);
		// Re-emits unknown fields that Read stored through IExtensible, so numbers this code does
		// not know survive a read-then-write round trip. The cast throws InvalidCastException if
		// the type does not implement IExtensible.
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
	}

	/// <summary>
	/// Merges the stream into obj when obj is non-null; otherwise creates an instance on the first
	/// field. Fields may arrive in any order. A number seen twice overwrites the earlier value, so
	/// the last one wins.
	/// </summary>
	private static tcgData.ShopCardConfig Read(tcgData.ShopCardConfig obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the message, which ends the loop. Each case must
		// consume exactly its field's value, or the next header is read from the middle of data.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				// The instance is created lazily, inside whichever case comes first. NoteObject
				// registers it with the reader before any member is set.
				if (obj == null)
				{
					tcgData.ShopCardConfig result;
					global::ProtoBuf.ProtoReader.NoteObject(result = new tcgData.ShopCardConfig(), source);
					obj = result;
				}
				// The value is decoded according to the wire type taken from the header just read.
				obj.ID = source.ReadInt32();
				break;
			case 2:
				if (obj == null)
				{
					tcgData.ShopCardConfig result2;
					global::ProtoBuf.ProtoReader.NoteObject(result2 = new tcgData.ShopCardConfig(), source);
					obj = result2;
				}
				obj.SortID = source.ReadInt32();
				break;
			case 3:
				if (obj == null)
				{
					tcgData.ShopCardConfig result3;
					global::ProtoBuf.ProtoReader.NoteObject(result3 = new tcgData.ShopCardConfig(), source);
					obj = result3;
				}
				{
					tcgData.ShopCardConfig shopCardConfig = obj;
					// Only a non-null result is assigned. On the null path the member keeps its
					// current value: the caller's value when merging, or the default of a fresh
					// object.
					string name = source.ReadString();
					if (name != null)
					{
						shopCardConfig.Name = name;
					}
				}
				break;
			case 4:
				if (obj == null)
				{
					tcgData.ShopCardConfig result4;
					global::ProtoBuf.ProtoReader.NoteObject(result4 = new tcgData.ShopCardConfig(), source);
					obj = result4;
				}
				obj.DepositID = source.ReadInt32();
				break;
			case 5:
				if (obj == null)
				{
					tcgData.ShopCardConfig result5;
					global::ProtoBuf.ProtoReader.NoteObject(result5 = new tcgData.ShopCardConfig(), source);
					obj = result5;
				}
				obj.ShowType = source.ReadInt32();
				break;
			case 6:
				if (obj == null)
				{
					tcgData.ShopCardConfig result6;
					global::ProtoBuf.ProtoReader.NoteObject(result6 = new tcgData.ShopCardConfig(), source);
					obj = result6;
				}
				obj.Rmb = source.ReadInt32();
				break;
			case 7:
				if (obj == null)
				{
					tcgData.ShopCardConfig result7;
					global::ProtoBuf.ProtoReader.NoteObject(result7 = new tcgData.ShopCardConfig(), source);
					obj = result7;
				}
				obj.Gold = source.ReadInt32();
				break;
			case 8:
				if (obj == null)
				{
					tcgData.ShopCardConfig result8;
					global::ProtoBuf.ProtoReader.NoteObject(result8 = new tcgData.ShopCardConfig(), source);
					obj = result8;
				}
				obj.Recommend = source.ReadInt32();
				break;
			case 9:
				if (obj == null)
				{
					tcgData.ShopCardConfig result9;
					global::ProtoBuf.ProtoReader.NoteObject(result9 = new tcgData.ShopCardConfig(), source);
					obj = result9;
				}
				{
					tcgData.ShopCardConfig shopCardConfig = obj;
					string cardList = source.ReadString();
					if (cardList != null)
					{
						// CardList is stored as one string, exactly as read. No parsing into a
						// list happens here.
						shopCardConfig.CardList = cardList;
					}
				}
				break;
			case 10:
				if (obj == null)
				{
					tcgData.ShopCardConfig result10;
					global::ProtoBuf.ProtoReader.NoteObject(result10 = new tcgData.ShopCardConfig(), source);
					obj = result10;
				}
				obj.Item1 = source.ReadInt32();
				break;
			case 11:
				if (obj == null)
				{
					tcgData.ShopCardConfig result11;
					global::ProtoBuf.ProtoReader.NoteObject(result11 = new tcgData.ShopCardConfig(), source);
					obj = result11;
				}
				obj.ItemNum1 = source.ReadInt32();
				break;
			case 12:
				if (obj == null)
				{
					tcgData.ShopCardConfig result12;
					global::ProtoBuf.ProtoReader.NoteObject(result12 = new tcgData.ShopCardConfig(), source);
					obj = result12;
				}
				obj.Top1 = source.ReadInt32();
				break;
			case 13:
				if (obj == null)
				{
					tcgData.ShopCardConfig result13;
					global::ProtoBuf.ProtoReader.NoteObject(result13 = new tcgData.ShopCardConfig(), source);
					obj = result13;
				}
				obj.Item2 = source.ReadInt32();
				break;
			case 14:
				if (obj == null)
				{
					tcgData.ShopCardConfig result14;
					global::ProtoBuf.ProtoReader.NoteObject(result14 = new tcgData.ShopCardConfig(), source);
					obj = result14;
				}
				obj.ItemNum2 = source.ReadInt32();
				break;
			case 15:
				if (obj == null)
				{
					tcgData.ShopCardConfig result15;
					global::ProtoBuf.ProtoReader.NoteObject(result15 = new tcgData.ShopCardConfig(), source);
					obj = result15;
				}
				obj.Top2 = source.ReadInt32();
				break;
			case 16:
				if (obj == null)
				{
					tcgData.ShopCardConfig result16;
					global::ProtoBuf.ProtoReader.NoteObject(result16 = new tcgData.ShopCardConfig(), source);
					obj = result16;
				}
				obj.Item3 = source.ReadInt32();
				break;
			case 17:
				if (obj == null)
				{
					tcgData.ShopCardConfig result17;
					global::ProtoBuf.ProtoReader.NoteObject(result17 = new tcgData.ShopCardConfig(), source);
					obj = result17;
				}
				obj.ItemNum3 = source.ReadInt32();
				break;
			case 18:
				if (obj == null)
				{
					tcgData.ShopCardConfig result18;
					global::ProtoBuf.ProtoReader.NoteObject(result18 = new tcgData.ShopCardConfig(), source);
					obj = result18;
				}
				obj.Top3 = source.ReadInt32();
				break;
			case 19:
				if (obj == null)
				{
					tcgData.ShopCardConfig result19;
					global::ProtoBuf.ProtoReader.NoteObject(result19 = new tcgData.ShopCardConfig(), source);
					obj = result19;
				}
				obj.Item4 = source.ReadInt32();
				break;
			case 20:
				if (obj == null)
				{
					tcgData.ShopCardConfig result20;
					global::ProtoBuf.ProtoReader.NoteObject(result20 = new tcgData.ShopCardConfig(), source);
					obj = result20;
				}
				obj.ItemNum4 = source.ReadInt32();
				break;
			case 21:
				if (obj == null)
				{
					tcgData.ShopCardConfig result21;
					global::ProtoBuf.ProtoReader.NoteObject(result21 = new tcgData.ShopCardConfig(), source);
					obj = result21;
				}
				obj.Top4 = source.ReadInt32();
				break;
			case 22:
				if (obj == null)
				{
					tcgData.ShopCardConfig result22;
					global::ProtoBuf.ProtoReader.NoteObject(result22 = new tcgData.ShopCardConfig(), source);
					obj = result22;
				}
				obj.BagType = source.ReadInt32();
				break;
			case 23:
				if (obj == null)
				{
					tcgData.ShopCardConfig result23;
					global::ProtoBuf.ProtoReader.NoteObject(result23 = new tcgData.ShopCardConfig(), source);
					obj = result23;
				}
				{
					tcgData.ShopCardConfig shopCardConfig = obj;
					string bagSprite = source.ReadString();
					if (bagSprite != null)
					{
						shopCardConfig.BagSprite = bagSprite;
					}
				}
				break;
			case 24:
				if (obj == null)
				{
					tcgData.ShopCardConfig result24;
					global::ProtoBuf.ProtoReader.NoteObject(result24 = new tcgData.ShopCardConfig(), source);
					obj = result24;
				}
				{
					tcgData.ShopCardConfig shopCardConfig = obj;
					string bagSpine = source.ReadString();
					if (bagSpine != null)
					{
						shopCardConfig.BagSpine = bagSpine;
					}
				}
				break;
			case 25:
				if (obj == null)
				{
					tcgData.ShopCardConfig result25;
					global::ProtoBuf.ProtoReader.NoteObject(result25 = new tcgData.ShopCardConfig(), source);
					obj = result25;
				}
				obj.Group = source.ReadInt32();
				break;
			case 26:
				if (obj == null)
				{
					tcgData.ShopCardConfig result26;
					global::ProtoBuf.ProtoReader.NoteObject(result26 = new tcgData.ShopCardConfig(), source);
					obj = result26;
				}
				{
					tcgData.ShopCardConfig shopCardConfig = obj;
					string uIStyle = source.ReadString();
					if (uIStyle != null)
					{
						shopCardConfig.UIStyle = uIStyle;
					}
				}
				break;
			case 27:
				if (obj == null)
				{
					tcgData.ShopCardConfig result27;
					global::ProtoBuf.ProtoReader.NoteObject(result27 = new tcgData.ShopCardConfig(), source);
					obj = result27;
				}
				{
					tcgData.ShopCardConfig shopCardConfig = obj;
					string bg = source.ReadString();
					if (bg != null)
					{
						shopCardConfig.Bg = bg;
					}
				}
				break;
			case 28:
				if (obj == null)
				{
					tcgData.ShopCardConfig result28;
					global::ProtoBuf.ProtoReader.NoteObject(result28 = new tcgData.ShopCardConfig(), source);
					obj = result28;
				}
				{
					tcgData.ShopCardConfig shopCardConfig = obj;
					string description = source.ReadString();
					if (description != null)
					{
						shopCardConfig.Description = description;
					}
				}
				break;
			case 29:
				if (obj == null)
				{
					tcgData.ShopCardConfig result29;
					global::ProtoBuf.ProtoReader.NoteObject(result29 = new tcgData.ShopCardConfig(), source);
					obj = result29;
				}
				obj.Unlock = source.ReadInt32();
				break;
			default:
				if (obj == null)
				{
					tcgData.ShopCardConfig result30;
					global::ProtoBuf.ProtoReader.NoteObject(result30 = new tcgData.ShopCardConfig(), source);
					obj = result30;
				}
				source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
				break;
			}
		}
		// An empty stream never enters the loop. A new default instance is returned instead, so
		// the caller never gets null back from this method.
		if (obj == null)
		{
			tcgData.ShopCardConfig result31;
			global::ProtoBuf.ProtoReader.NoteObject(result31 = new tcgData.ShopCardConfig(), source);
			obj = result31;
		}
		return obj;
	}

	/// <summary>
	/// Writes eight fields, numbered 1 to 8. Each header key fits in one byte, the largest being (8
	/// &lt;&lt; 3) | 2 = 66 for a string field. The field numbers here are independent of
	/// ShopCardConfig's, even for members with the same name, such as Name, which is 7 here and 3
	/// there.
	/// </summary>
	private static void Write(tcgData.ShopHeroConfig obj, global::ProtoBuf.ProtoWriter dest)
	{
		// As with ShopCardConfig, any subclass is rejected before a single byte is written.
		if ((object)obj.GetType() != (object)typeof(tcgData.ShopHeroConfig))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ShopHeroConfig), obj.GetType());
		}
		int iD = obj.ID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(iD, dest);
		int rmb = obj.Rmb;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(rmb, dest);
		int gold = obj.Gold;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(gold, dest);
		// Atlas, Icon and Name are written only when non-null. Their absence leaves the defaults
		// in place on read.
		string atlas = obj.Atlas;
		if (atlas != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, (global::ProtoBuf.WireType)2, dest);
			global::ProtoBuf.ProtoWriter.WriteString(atlas, dest);
		}
		string icon = obj.Icon;
		if (icon != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, (global::ProtoBuf.WireType)2, dest);
			global::ProtoBuf.ProtoWriter.WriteString(icon, dest);
		}
		int recommend = obj.Recommend;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(recommend, dest);
		string name = obj.Name;
		if (name != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, (global::ProtoBuf.WireType)2, dest);
			global::ProtoBuf.ProtoWriter.WriteString(name, dest);
		}
		int group = obj.Group;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(group, dest);
		// Unknown fields kept from an earlier Read come after field 8. A later read routes them
		// back into extension data again.
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
	}

	/// <summary>
	/// Same lazy-create and merge pattern as the ShopCardConfig reader. Cases 1 to 8 mirror the
	/// Write field numbers, and everything else goes to extension data.
	/// </summary>
	private static tcgData.ShopHeroConfig Read(tcgData.ShopHeroConfig obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (obj == null)
				{
					tcgData.ShopHeroConfig result;
					global::ProtoBuf.ProtoReader.NoteObject(result = new tcgData.ShopHeroConfig(), source);
					obj = result;
				}
				obj.ID = source.ReadInt32();
				break;
			case 2:
				if (obj == null)
				{
					tcgData.ShopHeroConfig result2;
					global::ProtoBuf.ProtoReader.NoteObject(result2 = new tcgData.ShopHeroConfig(), source);
					obj = result2;
				}
				obj.Rmb = source.ReadInt32();
				break;
			case 3:
				if (obj == null)
				{
					tcgData.ShopHeroConfig result3;
					global::ProtoBuf.ProtoReader.NoteObject(result3 = new tcgData.ShopHeroConfig(), source);
					obj = result3;
				}
				obj.Gold = source.ReadInt32();
				break;
			case 4:
				if (obj == null)
				{
					tcgData.ShopHeroConfig result4;
					global::ProtoBuf.ProtoReader.NoteObject(result4 = new tcgData.ShopHeroConfig(), source);
					obj = result4;
				}
				{
					tcgData.ShopHeroConfig shopHeroConfig = obj;
					// Null results are ignored, so merging a stream that lacks field 4 keeps the
					// existing Atlas.
					string atlas = source.ReadString();
					if (atlas != null)
					{
						shopHeroConfig.Atlas = atlas;
					}
				}
				break;
			case 5:
				if (obj == null)
				{
					tcgData.ShopHeroConfig result5;
					global::ProtoBuf.ProtoReader.NoteObject(result5 = new tcgData.ShopHeroConfig(), source);
					obj = result5;
				}
				{
					tcgData.ShopHeroConfig shopHeroConfig = obj;
					string icon = source.ReadString();
					if (icon != null)
					{
						shopHeroConfig.Icon = icon;
					}
				}
				break;
			case 6:
				if (obj == null)
				{
					tcgData.ShopHeroConfig result6;
					global::ProtoBuf.ProtoReader.NoteObject(result6 = new tcgData.ShopHeroConfig(), source);
					obj = result6;
				}
				obj.Recommend = source.ReadInt32();
				break;
			case 7:
				if (obj == null)
				{
					tcgData.ShopHeroConfig result7;
					global::ProtoBuf.ProtoReader.NoteObject(result7 = new tcgData.ShopHeroConfig(), source);
					obj = result7;
				}
				{
					tcgData.ShopHeroConfig shopHeroConfig = obj;
					string name = source.ReadString();
					if (name != null)
					{
						shopHeroConfig.Name = name;
					}
				}
				break;
			case 8:
				if (obj == null)
				{
					tcgData.ShopHeroConfig result8;
					global::ProtoBuf.ProtoReader.NoteObject(result8 = new tcgData.ShopHeroConfig(), source);
					obj = result8;
				}
				obj.Group = source.ReadInt32();
				break;
			// Field numbers 9 and above for this type are kept as extension data, not rejected.
			default:
				if (obj == null)
				{
					tcgData.ShopHeroConfig result9;
					global::ProtoBuf.ProtoReader.NoteObject(result9 = new tcgData.ShopHeroConfig(), source);
					obj = result9;
				}
				source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
				break;
			}
		}
		// With no fields at all, the result is a fresh default ShopHeroConfig rather than null.
		if (obj == null)
		{
			tcgData.ShopHeroConfig result10;
			global::ProtoBuf.ProtoReader.NoteObject(result10 = new tcgData.ShopHeroConfig(), source);
			obj = result10;
		}
		return obj;
	}

	/// <summary>
	/// All eight members are ints and are always written. An all-zero instance with no extension
	/// data encodes as eight one-byte keys, each followed by a one-byte 0, for 16 bytes in total.
	/// </summary>
	private static void Write(tcgData.ShopItemConfig obj, global::ProtoBuf.ProtoWriter dest)
	{
		if ((object)obj.GetType() != (object)typeof(tcgData.ShopItemConfig))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ShopItemConfig), obj.GetType());
		}
		// Index is field 1 and ID is field 2 here, unlike the ShopCard and ShopHero writers, where
		// ID is field 1.
		int index = obj.Index;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(index, dest);
		int iD = obj.ID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(iD, dest);
		int itemNum = obj.ItemNum;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemNum, dest);
		int rmb = obj.Rmb;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(rmb, dest);
		int gold = obj.Gold;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(gold, dest);
		int recommend = obj.Recommend;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(recommend, dest);
		int group = obj.Group;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(group, dest);
		// IsHide is carried as an int varint, not a bool, so any integer value round-trips
		// unchanged.
		int isHide = obj.IsHide;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(isHide, dest);
		// Extension data goes last, after field 8.
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
	}

	/// <summary>
	/// Reads fields 1 to 8 into the matching ints, in any order, with the last duplicate winning.
	/// It merges into obj when one is supplied.
	/// </summary>
	private static tcgData.ShopItemConfig Read(tcgData.ShopItemConfig obj, global::ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (obj == null)
				{
					tcgData.ShopItemConfig result;
					global::ProtoBuf.ProtoReader.NoteObject(result = new tcgData.ShopItemConfig(), source);
					obj = result;
				}
				obj.Index = source.ReadInt32();
				break;
			case 2:
				if (obj == null)
				{
					tcgData.ShopItemConfig result2;
					global::ProtoBuf.ProtoReader.NoteObject(result2 = new tcgData.ShopItemConfig(), source);
					obj = result2;
				}
				obj.ID = source.ReadInt32();
				break;
			case 3:
				if (obj == null)
				{
					tcgData.ShopItemConfig result3;
					global::ProtoBuf.ProtoReader.NoteObject(result3 = new tcgData.ShopItemConfig(), source);
					obj = result3;
				}
				obj.ItemNum = source.ReadInt32();
				break;
			case 4:
				if (obj == null)
				{
					tcgData.ShopItemConfig result4;
					global::ProtoBuf.ProtoReader.NoteObject(result4 = new tcgData.ShopItemConfig(), source);
					obj = result4;
				}
				obj.Rmb = source.ReadInt32();
				break;
			case 5:
				if (obj == null)
				{
					tcgData.ShopItemConfig result5;
					global::ProtoBuf.ProtoReader.NoteObject(result5 = new tcgData.ShopItemConfig(), source);
					obj = result5;
				}
				obj.Gold = source.ReadInt32();
				break;
			case 6:
				if (obj == null)
				{
					tcgData.ShopItemConfig result6;
					global::ProtoBuf.ProtoReader.NoteObject(result6 = new tcgData.ShopItemConfig(), source);
					obj = result6;
				}
				obj.Recommend = source.ReadInt32();
				break;
			case 7:
				if (obj == null)
				{
					tcgData.ShopItemConfig result7;
					global::ProtoBuf.ProtoReader.NoteObject(result7 = new tcgData.ShopItemConfig(), source);
					obj = result7;
				}
				obj.Group = source.ReadInt32();
				break;
			case 8:
				if (obj == null)
				{
					tcgData.ShopItemConfig result8;
					global::ProtoBuf.ProtoReader.NoteObject(result8 = new tcgData.ShopItemConfig(), source);
					obj = result8;
				}
				obj.IsHide = source.ReadInt32();
				break;
			// Unknown numbers, such as a field 9 added by a newer writer, are kept through
			// IExtensible so that Write can emit them again.
			default:
				if (obj == null)
				{
					tcgData.ShopItemConfig result9;
					global::ProtoBuf.ProtoReader.NoteObject(result9 = new tcgData.ShopItemConfig(), source);
					obj = result9;
				}
				source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
				break;
			}
		}
		// Guarantees a non-null return even for an empty message.
		if (obj == null)
		{
			tcgData.ShopItemConfig result10;
			global::ProtoBuf.ProtoReader.NoteObject(result10 = new tcgData.ShopItemConfig(), source);
			obj = result10;
		}
		return obj;
	}

	/// <summary>
	/// Writes six fields. Field 2 is the only string, and fields 1 and 3 to 6 are always written
	/// ints.
	/// </summary>
	private static void Write(tcgData.ShopTabNameConfig obj, global::ProtoBuf.ProtoWriter dest)
	{
		// Exact-type check, as in the other writers: a subclass throws.
		if ((object)obj.GetType() != (object)typeof(tcgData.ShopTabNameConfig))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.ShopTabNameConfig), obj.GetType());
		}
		int group = obj.Group;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(group, dest);
		// A null GroupName is omitted, and the other fields are still written.
		string groupName = obj.GroupName;
		if (groupName != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, (global::ProtoBuf.WireType)2, dest);
			global::ProtoBuf.ProtoWriter.WriteString(groupName, dest);
		}
		int order = obj.Order;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(order, dest);
		// paddingLeft and width are read from obj under those exact member names and written as
		// fields 4 and 5.
		int paddingLeft = obj.paddingLeft;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(paddingLeft, dest);
		int width = obj.width;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(width, dest);
		int gridLength = obj.GridLength;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, (global::ProtoBuf.WireType)0, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(gridLength, dest);
		// Captured unknown fields are appended after field 6.
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
	}
}
