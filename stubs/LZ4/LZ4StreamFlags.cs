// Stand-in for lz4net (namespace LZ4): options of an LZ4Stream.
using System;

namespace LZ4
{
	[Flags]
	public enum LZ4StreamFlags
	{
		None = 0,
		// Read returns what one block holds instead of waiting to fill the caller's buffer.
		InteractiveRead = 1
	}
}
