/*
 * Pairs two ints, replaceId at tag 1 and beRreplaceId at tag 2, as a protobuf-net message. Both
 * are required, so a zero value is still written.
 */
using System;
using ProtoBuf;

namespace tcgData
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CardReplace")]
	public class CardReplace : global::ProtoBuf.IExtensible
	{
		public CardReplace() {}
		
		private int _replaceId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"replaceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int replaceId
		{
			get { return _replaceId; }
			set { _replaceId = value; }
		}

		private int _beRreplaceId;
		/// <summary>
		/// Tag 2 as a varint has key byte 0x10, so a value of 7 encodes as 0x10 0x07.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"beRreplaceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int beRreplaceId
		{
			get { return _beRreplaceId; }
			set { _beRreplaceId = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
}
