namespace tcgNetwork
{
	// The wire type in the low three bits of a field key.
	public enum PBTYPE
	{
		TYPE_VARINT = 0,
		TYPE_FIXED64 = 1,
		TYPE_LENGSTR = 2,
		TYPE_FIXED32 = 5,
	}
}
