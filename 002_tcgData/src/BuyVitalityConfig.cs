/*
 * Declares a protobuf-net message with two ints, ID at tag 1 and Cost at tag 2. Both are marked
 * required, so protobuf-net writes them even when they are 0. The class carries data only and has
 * no logic.
 */
using System;
using ProtoBuf;

namespace tcgData
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuyVitalityConfig")]
	public class BuyVitalityConfig : global::ProtoBuf.IExtensible
	{
		public BuyVitalityConfig() {}
		
		private int _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private int _Cost;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Cost
		{
			get { return _Cost; }
			set { _Cost = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
}
