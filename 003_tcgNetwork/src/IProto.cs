using System.IO;

namespace tcgNetwork
{
	// A message of the wire protocol: it knows its encoded size and writes and reads itself.
	public interface IProto
	{
		int __Size { get; }

		byte[] Serialize();

		void Serialize(BinaryWriter bw);

		void Deserialize(byte[] data);

		void Deserialize(BinaryReader br, int length);
	}
}
