/*
 * Describes one protobuf-net message of fifty fields at tags 1 through 50, with no gaps. Seven
 * fields are strings and the rest are ints written as plain varints. Every member is marked
 * required, so zero values still reach the wire. protobuf-net builds an instance with the
 * parameterless constructor and fills each property by tag; the class itself only gets and sets
 * backing fields. In the stored bytes, fields are identified by tag number, not by property name.
 */
using System;
using ProtoBuf;

namespace tcgData
{
	/// <summary>
	/// The contract Name feeds schema output and type naming, but the encoded bytes carry only tag
	/// numbers, so renaming the class alone does not change the data.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CardConfig")]
	public class CardConfig : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net needs this parameterless constructor to create the object before it assigns
		/// fields; any field absent from the input keeps its default of 0 or null.
		/// </summary>
		public CardConfig() {}
		
		/// <summary>
		/// Each backing field starts at the type default, so an unset int reads as 0 and an unset
		/// string as null.
		/// </summary>
		private int _ID;
		/// <summary>
		/// Tag 1 as a varint gives key byte 0x08. An ID of 300 encodes as 0x08 0xAC 0x02: the value
		/// is split into 7-bit groups, lowest group first.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private string _Name;
		/// <summary>
		/// Strings use the length-delimited wire type, so tag 2 gets key byte 0x12, followed by the
		/// UTF-8 byte count and then the bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		private int _Cost;
		/// <summary>
		/// Cost at tag 3 has key byte 0x18, so a cost of 5 takes two bytes in all, 0x18 0x05.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Cost
		{
			get { return _Cost; }
			set { _Cost = value; }
		}

		private int _Atk;
		/// <summary>
		/// TwosComplement writes the raw int as a varint, so a negative Atk such as -1 takes ten
		/// bytes. Switching DataFormat on an existing tag changes the bytes and breaks reading data
		/// written before.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Atk
		{
			get { return _Atk; }
			set { _Atk = value; }
		}

		private int _Def;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Def", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Def
		{
			get { return _Def; }
			set { _Def = value; }
		}

		private int _Pic;
		/// <summary>
		/// Pic at tag 6 and PicID at tag 8 are separate ints; nothing in this class links them or
		/// checks one against the other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Pic
		{
			get { return _Pic; }
			set { _Pic = value; }
		}

		private string _atlas;
		/// <summary>
		/// The property keeps the lowercase name atlas, and the schema Name matches it exactly, so
		/// other code must use that spelling.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"atlas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string atlas
		{
			get { return _atlas; }
			set { _atlas = value; }
		}

		private int _PicID;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"PicID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PicID
		{
			get { return _PicID; }
			set { _PicID = value; }
		}

		private int _TestCard;
		/// <summary>
		/// TestCard, Free and Make are plain ints rather than bools, so the class accepts any int
		/// value, not just 0 or 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"TestCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TestCard
		{
			get { return _TestCard; }
			set { _TestCard = value; }
		}

		private int _Free;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Free", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Free
		{
			get { return _Free; }
			set { _Free = value; }
		}

		private int _Make;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Make", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Make
		{
			get { return _Make; }
			set { _Make = value; }
		}

		private string _MakeSource;
		/// <summary>
		/// MakeSource sits at tag 12, next to the int Make at tag 11, but it is a string and is
		/// encoded length-prefixed.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"MakeSource", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string MakeSource
		{
			get { return _MakeSource; }
			set { _MakeSource = value; }
		}

		private int _Rare;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Rare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Rare
		{
			get { return _Rare; }
			set { _Rare = value; }
		}

		private int _Series;
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"Series", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Series
		{
			get { return _Series; }
			set { _Series = value; }
		}

		private int _Alignment;
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Alignment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Alignment
		{
			get { return _Alignment; }
			set { _Alignment = value; }
		}

		private string _AlignDesc;
		/// <summary>
		/// From tag 16 on, keys no longer fit in one byte. AlignDesc's key is (16 &lt;&lt; 3) | 2 =
		/// 130, written as 0x82 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"AlignDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string AlignDesc
		{
			get { return _AlignDesc; }
			set { _AlignDesc = value; }
		}

		private int _Sex;
		[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Sex
		{
			get { return _Sex; }
			set { _Sex = value; }
		}

		private int _owner;
		/// <summary>
		/// owner keeps a lowercase property name, as atlas does; on the wire it is identified by
		/// tag 18.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"owner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		private int _Race1;
		/// <summary>
		/// Race1 and Race2 are independent required ints at tags 19 and 20, and both are written
		/// even when one is 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"Race1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Race1
		{
			get { return _Race1; }
			set { _Race1 = value; }
		}

		private int _Race2;
		[global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"Race2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Race2
		{
			get { return _Race2; }
			set { _Race2 = value; }
		}

		private string _GiantMonResName;
		/// <summary>
		/// GiantMonResName is a string at tag 21; the setter stores whatever it is given, with no
		/// trimming or check.
		/// </summary>
		[global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"GiantMonResName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string GiantMonResName
		{
			get { return _GiantMonResName; }
			set { _GiantMonResName = value; }
		}

		private int _CardCallEffectID;
		[global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"CardCallEffectID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CardCallEffectID
		{
			get { return _CardCallEffectID; }
			set { _CardCallEffectID = value; }
		}

		private int _CardType;
		/// <summary>
		/// CardType and CardMode at tags 23 and 24 are bare ints; the class defines no enum or
		/// range for them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"CardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CardType
		{
			get { return _CardType; }
			set { _CardType = value; }
		}

		private int _CardMode;
		[global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"CardMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CardMode
		{
			get { return _CardMode; }
			set { _CardMode = value; }
		}

		private int _Target;
		[global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"Target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Target
		{
			get { return _Target; }
			set { _Target = value; }
		}

		private int _TargetType;
		[global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"TargetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TargetType
		{
			get { return _TargetType; }
			set { _TargetType = value; }
		}

		private int _ReserveTarget;
		/// <summary>
		/// ReserveTarget follows Target and TargetType at tags 25 to 27, and all three are stored
		/// without validation.
		/// </summary>
		[global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"ReserveTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ReserveTarget
		{
			get { return _ReserveTarget; }
			set { _ReserveTarget = value; }
		}

		private string _RuleText;
		/// <summary>
		/// RuleText at tag 28 is stored as given; the setter does no formatting or length check.
		/// </summary>
		[global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"RuleText", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string RuleText
		{
			get { return _RuleText; }
			set { _RuleText = value; }
		}

		private int _Aura;
		[global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"Aura", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Aura
		{
			get { return _Aura; }
			set { _Aura = value; }
		}

		private int _Buff1;
		/// <summary>
		/// Buff1 through Buff7 fill tags 30 to 36 in order. Tag 37 is already taken, so any further
		/// field of this kind needs a tag above 50.
		/// </summary>
		[global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"Buff1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Buff1
		{
			get { return _Buff1; }
			set { _Buff1 = value; }
		}

		private int _Buff2;
		[global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"Buff2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Buff2
		{
			get { return _Buff2; }
			set { _Buff2 = value; }
		}

		private int _Buff3;
		[global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"Buff3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Buff3
		{
			get { return _Buff3; }
			set { _Buff3 = value; }
		}

		private int _Buff4;
		[global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"Buff4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Buff4
		{
			get { return _Buff4; }
			set { _Buff4 = value; }
		}

		private int _Buff5;
		[global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"Buff5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Buff5
		{
			get { return _Buff5; }
			set { _Buff5 = value; }
		}

		private int _Buff6;
		[global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"Buff6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Buff6
		{
			get { return _Buff6; }
			set { _Buff6 = value; }
		}

		private int _Buff7;
		[global::ProtoBuf.ProtoMember(36, IsRequired = true, Name=@"Buff7", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Buff7
		{
			get { return _Buff7; }
			set { _Buff7 = value; }
		}

		private int _Sell_Resource1;
		/// <summary>
		/// The Sell_Resource fields at tags 37 to 40 alternate Sell_Resource1, its _Price,
		/// Sell_Resource2 and its _Price. The class keeps no link between a resource and its price.
		/// </summary>
		[global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"Sell_Resource1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Sell_Resource1
		{
			get { return _Sell_Resource1; }
			set { _Sell_Resource1 = value; }
		}

		private int _Sell_Resource1_Price;
		[global::ProtoBuf.ProtoMember(38, IsRequired = true, Name=@"Sell_Resource1_Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Sell_Resource1_Price
		{
			get { return _Sell_Resource1_Price; }
			set { _Sell_Resource1_Price = value; }
		}

		private int _Sell_Resource2;
		[global::ProtoBuf.ProtoMember(39, IsRequired = true, Name=@"Sell_Resource2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Sell_Resource2
		{
			get { return _Sell_Resource2; }
			set { _Sell_Resource2 = value; }
		}

		private int _Sell_Resource2_Price;
		[global::ProtoBuf.ProtoMember(40, IsRequired = true, Name=@"Sell_Resource2_Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Sell_Resource2_Price
		{
			get { return _Sell_Resource2_Price; }
			set { _Sell_Resource2_Price = value; }
		}

		private int _Make_Resource1;
		/// <summary>
		/// The Make_Resource fields at tags 41 to 44 repeat the same pairing as the sell fields,
		/// again with no check tying a price to its resource.
		/// </summary>
		[global::ProtoBuf.ProtoMember(41, IsRequired = true, Name=@"Make_Resource1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Make_Resource1
		{
			get { return _Make_Resource1; }
			set { _Make_Resource1 = value; }
		}

		private int _Make_Resource1_Price;
		[global::ProtoBuf.ProtoMember(42, IsRequired = true, Name=@"Make_Resource1_Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Make_Resource1_Price
		{
			get { return _Make_Resource1_Price; }
			set { _Make_Resource1_Price = value; }
		}

		private int _Make_Resource2;
		[global::ProtoBuf.ProtoMember(43, IsRequired = true, Name=@"Make_Resource2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Make_Resource2
		{
			get { return _Make_Resource2; }
			set { _Make_Resource2 = value; }
		}

		private int _Make_Resource2_Price;
		[global::ProtoBuf.ProtoMember(44, IsRequired = true, Name=@"Make_Resource2_Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Make_Resource2_Price
		{
			get { return _Make_Resource2_Price; }
			set { _Make_Resource2_Price = value; }
		}

		private int _Frag_ID;
		/// <summary>
		/// Frag_ID and Frag_Num at tags 45 and 46 are stored independently. A Frag_Num of 0 is
		/// still written because the member is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(45, IsRequired = true, Name=@"Frag_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Frag_ID
		{
			get { return _Frag_ID; }
			set { _Frag_ID = value; }
		}

		private int _Frag_Num;
		[global::ProtoBuf.ProtoMember(46, IsRequired = true, Name=@"Frag_Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Frag_Num
		{
			get { return _Frag_Num; }
			set { _Frag_Num = value; }
		}

		private int _Arena_Type;
		[global::ProtoBuf.ProtoMember(47, IsRequired = true, Name=@"Arena_Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Arena_Type
		{
			get { return _Arena_Type; }
			set { _Arena_Type = value; }
		}

		private string _Painter;
		/// <summary>
		/// Painter at tag 48 is the last string field; the remaining tags, 49 and 50, are ints.
		/// </summary>
		[global::ProtoBuf.ProtoMember(48, IsRequired = true, Name=@"Painter", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Painter
		{
			get { return _Painter; }
			set { _Painter = value; }
		}

		private int _BaseID;
		[global::ProtoBuf.ProtoMember(49, IsRequired = true, Name=@"BaseID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int BaseID
		{
			get { return _BaseID; }
			set { _BaseID = value; }
		}

		private int _MainType;
		/// <summary>
		/// MainType closes the range at tag 50, whose varint key is 400, written as 0x90 0x03. Tags
		/// 1 to 50 are all used, so a new field must take a number above 50.
		/// </summary>
		[global::ProtoBuf.ProtoMember(50, IsRequired = true, Name=@"MainType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MainType
		{
			get { return _MainType; }
			set { _MainType = value; }
		}
		/// <summary>
		/// Returns null even when createIfMissing is true, so the object keeps no extension data of
		/// its own.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
}
