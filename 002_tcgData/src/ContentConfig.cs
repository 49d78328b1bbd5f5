/*
 * Maps an int id at tag 1 to a string text at tag 2 in a protobuf-net message, with no logic
 * beyond get and set.
 */
using System;
using ProtoBuf;

namespace tcgData
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ContentConfig")]
	public class ContentConfig : global::ProtoBuf.IExtensible
	{
		public ContentConfig() {}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private string _text;
		/// <summary>
		/// String tag 2 is keyed 0x12, followed by the UTF-8 byte length and then the bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string text
		{
			get { return _text; }
			set { _text = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
}
