using System.IO;
using System.Text;

namespace tcgNetwork
{
	// The wire runtime of the messages: protobuf varints and length-delimited UTF-8 strings.
	// Every Read method returns the number of bytes it took, which the messages subtract from
	// the length left to read.
	public static class Serializer
	{
		public static int GetSize_Varints(int value)
		{
			// A negative int32 is sign-extended to 64 bits, so it always takes ten bytes.
			return GetSize_Varints((ulong)(long)value);
		}

		public static int GetSize_Varints(long value)
		{
			return GetSize_Varints((ulong)value);
		}

		public static int GetSize_Varints(uint value)
		{
			return GetSize_Varints((ulong)value);
		}

		public static int GetSize_Varints(ulong value)
		{
			int size = 1;
			while (value >= 0x80)
			{
				value >>= 7;
				size++;
			}
			return size;
		}

		public static int GetSize_String(string value)
		{
			int length = Encoding.UTF8.GetByteCount(value ?? string.Empty);
			return GetSize_Varints(length) + length;
		}

		public static void WriteVarints(BinaryWriter bw, int value)
		{
			WriteVarints(bw, (ulong)(long)value);
		}

		public static void WriteVarints(BinaryWriter bw, long value)
		{
			WriteVarints(bw, (ulong)value);
		}

		public static void WriteVarints(BinaryWriter bw, uint value)
		{
			WriteVarints(bw, (ulong)value);
		}

		public static void WriteVarints(BinaryWriter bw, ulong value)
		{
			while (value >= 0x80)
			{
				bw.Write((byte)(value | 0x80));
				value >>= 7;
			}
			bw.Write((byte)value);
		}

		public static void WriteString(BinaryWriter bw, string value)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
			WriteVarints(bw, bytes.Length);
			bw.Write(bytes);
		}

		public static int ReadVarints(BinaryReader br, out ulong value)
		{
			value = 0;
			int count = 0;
			int shift = 0;
			byte b;
			do
			{
				b = br.ReadByte();
				count++;
				value |= (ulong)(b & 0x7F) << shift;
				shift += 7;
			}
			while ((b & 0x80) != 0);
			return count;
		}

		public static int ReadVarints(BinaryReader br, out long value)
		{
			int count = ReadVarints(br, out ulong v);
			value = (long)v;
			return count;
		}

		public static int ReadVarints(BinaryReader br, out int value)
		{
			int count = ReadVarints(br, out ulong v);
			value = (int)v;
			return count;
		}

		public static int ReadVarints(BinaryReader br, out uint value)
		{
			int count = ReadVarints(br, out ulong v);
			value = (uint)v;
			return count;
		}

		public static int ReadString(BinaryReader br, out string value)
		{
			int count = ReadVarints(br, out int length);
			byte[] bytes = br.ReadBytes(length);
			if (bytes.Length < length)
			{
				throw new EndOfStreamException();
			}
			value = Encoding.UTF8.GetString(bytes);
			return count + length;
		}

		// Skips the value of a field this message doesn't know, by the wire type in its key.
		public static int SkipField(BinaryReader br, int key)
		{
			switch ((PBTYPE)(key & 7))
			{
			case PBTYPE.TYPE_VARINT:
				return ReadVarints(br, out ulong _);
			case PBTYPE.TYPE_FIXED64:
				br.ReadBytes(8);
				return 8;
			case PBTYPE.TYPE_FIXED32:
				br.ReadBytes(4);
				return 4;
			default:
				int count = ReadVarints(br, out int length);
				br.ReadBytes(length);
				return count + length;
			}
		}
	}
}
