/// <summary>
/// Scrambles a char buffer in place. InitKeyTable must run first: it seeds Module1's generator and
/// fills 256 signed key entries, and Encode indexes them by position, so length must not exceed
/// 256. Encode takes an XOR checksum of the first length chars, then makes two passes. Each pass
/// adds a key entry, terms from the previous output, the running checksum and the distance from the
/// end, and writes the result back, so the second pass works on the first pass's output. Result
/// bytes past length stay 0. Checksum returns the sum of the chars plus their bitwise OR.
/// </summary>
internal class Scrambler
{
	private sbyte[] keyTable;
	public byte[] Encode(char[] bytes, int length)
	{
		byte[] result = null;
		result = new byte[bytes.Length];
		byte checksum = 0;
		int i = 0;
		while (i < length)
		{
			checksum = (byte)(checksum ^ (byte)bytes[i]);
			i++;
		}
		byte previous = 0;
		for (int pass = 0; pass < 2; pass++)
		{
			int j = 0;
			while (j < length)
			{
				checksum = (byte)(checksum ^ bytes[j]);
				byte value = (byte)bytes[j];
				value = (byte)(value + (this.keyTable[j] + (previous >> 3) + previous % 7 + checksum % 11 + (length - j) % 9));
				previous = value;
				result[j] = value;
				bytes[j] = (char)value;
				checksum = (byte)(checksum ^ previous);
				j++;
			}
		}
		return result;
	}
	public int Checksum(char[] bytes, int length)
	{
		int bits = 0;
		int sum = bits;
		int i = 0;
		while (i < length)
		{
			sum += (int)bytes[i];
			bits |= (int)bytes[i];
			i++;
		}
		return sum + bits;
	}
	public void InitKeyTable(int SEED)
	{
		Module1.SeedRandom((uint)SEED);
		this.keyTable = new sbyte[256];
		int num = 0;
		while (num < 256)
		{
			this.keyTable[num] = unchecked((sbyte)(Module1.NextRandom() % 256));
			num++;
		}
	}
}
