/*
 * Holds two strings, colorType at tag 1 and color at tag 2, as a protobuf-net message. Both use
 * the default length-prefixed UTF-8 string encoding, and the class has no logic.
 */
using System;
using ProtoBuf;

namespace tcgData
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ContentColorConfig")]
	public class ContentColorConfig : global::ProtoBuf.IExtensible
	{
		public ContentColorConfig() {}
		
		private string _colorType;
		/// <summary>
		/// Tag 1 with the length-delimited wire type gives key byte 0x0A.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"colorType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string colorType
		{
			get { return _colorType; }
			set { _colorType = value; }
		}

		private string _color;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"color", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string color
		{
			get { return _color; }
			set { _color = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return null; }
	}
	
}
