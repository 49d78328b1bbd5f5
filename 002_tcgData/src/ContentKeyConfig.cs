/*
 * Stores an int type at tag 1 and a string key at tag 2 as a protobuf-net message; the class has
 * no behavior of its own.
 */
using System;
using ProtoBuf;

namespace tcgData
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ContentKeyConfig")]
	public class ContentKeyConfig : global::ProtoBuf.IExtensible
	{
		public ContentKeyConfig() {}
		
		private int _type;
		/// <summary>
		/// type is a plain varint, so values 0 through 127 fit in one byte after the 0x08 key.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private string _key;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string key
		{
			get { return _key; }
			set { _key = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
}
