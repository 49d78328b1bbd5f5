/*
 * Defines a protobuf-net message of sixteen required fields at tags 1 to 16. They are ID, the
 * strings ChapterName and ChapterNum, ChapterIcon, three Reward and RewardNum pairs,
 * ChapterBossId, StoryIcon, UnlockLv and three Word_AD strings. The type only holds data:
 * protobuf-net creates it through the parameterless constructor and fills it by tag number.
 */
using System;
using ProtoBuf;

namespace tcgData
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChapterConfig")]
	public class ChapterConfig : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// An instance built here has its ints at 0 and its strings at null until protobuf-net or
		/// other code assigns them.
		/// </summary>
		public ChapterConfig() {}
		
		private int _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private string _ChapterName;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ChapterName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string ChapterName
		{
			get { return _ChapterName; }
			set { _ChapterName = value; }
		}

		/// <summary>
		/// ChapterNum is a string, not an int, so it is encoded length-prefixed, and this class
		/// does not limit it to digits.
		/// </summary>
		private string _ChapterNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ChapterNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string ChapterNum
		{
			get { return _ChapterNum; }
			set { _ChapterNum = value; }
		}

		/// <summary>
		/// ChapterIcon and StoryIcon at tags 4 and 12 are plain ints; nothing here ties them to any
		/// other field.
		/// </summary>
		private int _ChapterIcon;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ChapterIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ChapterIcon
		{
			get { return _ChapterIcon; }
			set { _ChapterIcon = value; }
		}

		/// <summary>
		/// Reward1 to Reward3 alternate with RewardNum1 to RewardNum3 across tags 5 to 10, with
		/// each count at the tag after its reward.
		/// </summary>
		private int _Reward1;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Reward1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Reward1
		{
			get { return _Reward1; }
			set { _Reward1 = value; }
		}

		private int _RewardNum1;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"RewardNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardNum1
		{
			get { return _RewardNum1; }
			set { _RewardNum1 = value; }
		}

		private int _Reward2;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Reward2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Reward2
		{
			get { return _Reward2; }
			set { _Reward2 = value; }
		}

		private int _RewardNum2;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"RewardNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardNum2
		{
			get { return _RewardNum2; }
			set { _RewardNum2 = value; }
		}

		private int _Reward3;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Reward3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Reward3
		{
			get { return _Reward3; }
			set { _Reward3 = value; }
		}

		private int _RewardNum3;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"RewardNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardNum3
		{
			get { return _RewardNum3; }
			set { _RewardNum3 = value; }
		}

		private int _ChapterBossId;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"ChapterBossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ChapterBossId
		{
			get { return _ChapterBossId; }
			set { _ChapterBossId = value; }
		}

		private int _StoryIcon;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"StoryIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StoryIcon
		{
			get { return _StoryIcon; }
			set { _StoryIcon = value; }
		}

		/// <summary>
		/// UnlockLv accepts any int; the class applies no lower or upper bound.
		/// </summary>
		private int _UnlockLv;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"UnlockLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int UnlockLv
		{
			get { return _UnlockLv; }
			set { _UnlockLv = value; }
		}

		/// <summary>
		/// Word_AD1 to Word_AD3 fill tags 14 to 16. Word_AD3 needs a two-byte key, (16 &lt;&lt; 3)
		/// | 2 = 130, written as 0x82 0x01.
		/// </summary>
		private string _Word_AD1;
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"Word_AD1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Word_AD1
		{
			get { return _Word_AD1; }
			set { _Word_AD1 = value; }
		}

		private string _Word_AD2;
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Word_AD2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Word_AD2
		{
			get { return _Word_AD2; }
			set { _Word_AD2 = value; }
		}

		private string _Word_AD3;
		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Word_AD3", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Word_AD3
		{
			get { return _Word_AD3; }
			set { _Word_AD3 = value; }
		}
		/// <summary>
		/// Returns null whether createIfMissing is true or false, so the message keeps no extension
		/// data.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
}
