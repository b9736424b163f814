/// <summary>
/// Global functions of the program: the seeded pseudo-random generator behind Scrambler's key
/// table. It is the C runtime's srand/rand pair, so stored password encodings stay valid.
/// </summary>
internal static class Module1
{
	private static uint holdRandom = 1;

	public static void SeedRandom(uint seed)
	{
		holdRandom = seed;
	}

	public static int NextRandom()
	{
		holdRandom = unchecked(holdRandom * 214013u + 2531011u);
		return (int)((holdRandom >> 16) & 0x7fff);
	}
}
