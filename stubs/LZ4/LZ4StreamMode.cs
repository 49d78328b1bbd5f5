// Stand-in for lz4net (namespace LZ4): which way an LZ4Stream works.
namespace LZ4
{
	public enum LZ4StreamMode
	{
		Compress,
		Decompress
	}
}
