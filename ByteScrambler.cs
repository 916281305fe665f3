internal static class ByteScrambler
{
	/// <summary>
	/// Decodes in place and returns the same array. The key needs at least three bytes.
	/// </summary>
	public static byte[] XorDecode(byte[] key, byte[] data)
	{
		byte b = key[1];
		int length = data.Length;
		byte previous = (byte)((length + 11) ^ (b + 7));
		uint state = (key[0] | ((uint)key[2] << 8)) + ((uint)previous << 3);
		ushort bits = 0;
		for (int i = 0; i < length; i++)
		{
			// One generator step supplies keystream bytes for two positions.
			if ((i & 1) == 0)
			{
				state = state * 214013u + 2531011u;
				bits = (ushort)(state >> 16);
			}
			byte low = (byte)bits;
			bits >>= 8;
			byte current = data[i];
			data[i] = (byte)(current ^ b ^ (previous + 3) ^ low);
			previous = current;
		}
		return data;
	}
}
