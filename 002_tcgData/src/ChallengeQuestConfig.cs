/*
 * Defines a protobuf-net message of twenty required fields at tags 1 through 20. These are ints
 * for ID, Type and the Condition group; strings for canFinishType, Name and Comment; an int
 * Treasure; four Reward and RewardNum pairs; and two icon strings. protobuf-net creates the object
 * through the parameterless constructor and sets each property by tag. The class holds no logic,
 * so the meaning of the values lies with the code that reads them.
 */
using System;
using ProtoBuf;

namespace tcgData
{
	/// <summary>
	/// Only tag numbers appear in the encoded bytes; the contract and member Name values matter for
	/// schema output, not for reading data.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChallengeQuestConfig")]
	public class ChallengeQuestConfig : global::ProtoBuf.IExtensible
	{
		public ChallengeQuestConfig() {}
		
		private int _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private int _Type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		/// <summary>
		/// Condition, ConditionVar1, ConditionVar2 and ConditionNum occupy tags 3 to 6 as four
		/// separate ints, and the class enforces no relation among them.
		/// </summary>
		private int _Condition;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Condition
		{
			get { return _Condition; }
			set { _Condition = value; }
		}

		private int _ConditionVar1;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ConditionVar1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ConditionVar1
		{
			get { return _ConditionVar1; }
			set { _ConditionVar1 = value; }
		}

		private int _ConditionVar2;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ConditionVar2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ConditionVar2
		{
			get { return _ConditionVar2; }
			set { _ConditionVar2 = value; }
		}

		private int _ConditionNum;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ConditionNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ConditionNum
		{
			get { return _ConditionNum; }
			set { _ConditionNum = value; }
		}

		/// <summary>
		/// canFinishType is a string, not an int, so it is length-prefixed on the wire; tag 7 gives
		/// key byte 0x3A.
		/// </summary>
		private string _canFinishType;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"canFinishType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string canFinishType
		{
			get { return _canFinishType; }
			set { _canFinishType = value; }
		}

		private string _Name;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		private string _Comment;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Comment
		{
			get { return _Comment; }
			set { _Comment = value; }
		}

		/// <summary>
		/// Treasure at tag 10 sits between the text fields and the reward pairs and is a plain
		/// required int.
		/// </summary>
		private int _Treasure;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Treasure", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Treasure
		{
			get { return _Treasure; }
			set { _Treasure = value; }
		}

		/// <summary>
		/// Reward1 to Reward4 each come just before their RewardNum at the next tag, across tags 11
		/// to 18. A pair with RewardNum 0 is still written, since every member is required.
		/// </summary>
		private int _Reward1;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Reward1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Reward1
		{
			get { return _Reward1; }
			set { _Reward1 = value; }
		}

		private int _RewardNum1;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"RewardNum1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardNum1
		{
			get { return _RewardNum1; }
			set { _RewardNum1 = value; }
		}

		private int _Reward2;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"Reward2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Reward2
		{
			get { return _Reward2; }
			set { _Reward2 = value; }
		}

		private int _RewardNum2;
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"RewardNum2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardNum2
		{
			get { return _RewardNum2; }
			set { _RewardNum2 = value; }
		}

		private int _Reward3;
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Reward3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Reward3
		{
			get { return _Reward3; }
			set { _Reward3 = value; }
		}

		/// <summary>
		/// RewardNum3 at tag 16 is the first field whose key needs two bytes: (16 &lt;&lt; 3) | 0 =
		/// 128, written as 0x80 0x01.
		/// </summary>
		private int _RewardNum3;
		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"RewardNum3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardNum3
		{
			get { return _RewardNum3; }
			set { _RewardNum3 = value; }
		}

		private int _Reward4;
		[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"Reward4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Reward4
		{
			get { return _Reward4; }
			set { _Reward4 = value; }
		}

		private int _RewardNum4;
		[global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"RewardNum4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardNum4
		{
			get { return _RewardNum4; }
			set { _RewardNum4 = value; }
		}

		/// <summary>
		/// IconAtlas and IconSprite at tags 19 and 20 are two separate strings; the class does not
		/// check that both are set.
		/// </summary>
		private string _IconAtlas;
		[global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"IconAtlas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string IconAtlas
		{
			get { return _IconAtlas; }
			set { _IconAtlas = value; }
		}

		private string _IconSprite;
		[global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"IconSprite", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string IconSprite
		{
			get { return _IconSprite; }
			set { _IconSprite = value; }
		}
		/// <summary>
		/// Returns null even when asked to create an extension, so no extension object is attached
		/// to this instance.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
}
