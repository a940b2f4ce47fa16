/// <summary>
/// Reverses a keyed byte-wise XOR transform in place.
/// </summary>
internal static class XorByteTransform
{
    public static byte[] Transform(byte[] key, byte[] data)
    {
        // The key needs at least three bytes, and key[1] is mixed into every output byte.
        byte state = key[1];
        int n = data.Length;
        byte prev = unchecked((byte)(n + 11 ^ (state + 7)));
        uint rnd = unchecked((key[0] | ((uint)key[2] << 8)) + ((uint)prev << 3));
        ushort high = 0;
        for (int i = 0; i < n; i++)
        {
            // One generator step yields two key bytes: the upper 16 bits' low byte on even i, then
            // their high byte on odd i.
            if ((i & 1) == 0)
            {
                rnd = unchecked(rnd * 214013u + 2531011u);
                high = (ushort)(rnd >> 16);
            }
            byte keyByte = (byte)high;
            high >>= 8;
            byte cipher = data[i];
            data[i] = unchecked((byte)(cipher ^ state ^ (prev + 3) ^ keyByte));
            // Chains on the input byte, not the result.
            prev = cipher;
        }
        return data;
    }
}
