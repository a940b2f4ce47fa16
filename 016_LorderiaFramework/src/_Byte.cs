/*
 * Transforms byteVal2 in place and returns that same array, XORing each byte with byteVal[1], with
 * 3 plus the previous original byte, and with a pseudo-random byte from a linear congruential
 * state seeded from byteVal[0], byteVal[2] and the length; byteVal needs at least three bytes.
 */
using System.Security.Cryptography;

internal static class _Byte
{
    /// <summary>
    /// 加密算法
    /// </summary>
    /// <param name="byteVal"></param>
    /// <param name="byteVal2"></param>
    /// <returns></returns>
    public static byte[] Getbyte(byte[] byteVal, byte[] byteVal2)
    {
        byte keyByte = byteVal[1];
        int length = byteVal2.Length;
        byte previous = (byte)((length + 11) ^ (keyByte + 7));
        uint state = (uint)(byteVal[0] + (byteVal[2] << 8)) + (uint)(previous << 3);
        ushort random = 0;
        for (int i = 0; i < length; i++)
        {
            // Each state step gives 16 bits: the even index uses the low byte, the next odd index
            // the high byte.
            if ((i & 1) == 0)
            {
                state = (state * 214013) + 2531011;
                random = (ushort)(state >> 0x10);
            }
            byte randomByte = (byte)random;
            random = (ushort)(random >> 8);
            byte current = byteVal2[i];
            byteVal2[i] = (byte)((current ^ keyByte) ^ ((previous + 3) ^ randomByte));
            previous = current;
        }
        return byteVal2;
    }

}
