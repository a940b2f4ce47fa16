/*
 * Decodes ASCII85 text bytes into a new MemoryStream. Characters are gathered into groups of five
 * base-85 digits, and each full group becomes four bytes. A 'z' between groups writes four zero
 * bytes, and '~' stops the scan. Any partial group left at the end is written after the loop.
 */
using System.IO;

internal sealed class Ascii85Decoder : StreamFilter
{
	public MemoryStream Decode(byte[] data)
	{
		int count = 0;
		int[] group = null;
		int value = 0;
		MemoryStream result = null;
		MemoryStream memoryStream = null;
		try
		{
			memoryStream = new MemoryStream();
			count = 0;
			group = new int[5];
			for (int index = 0; index < data.Length; index++)
			{
				value = data[index] & 0xFF;
				if (value == 126)
				{
					break;
				}
				// A 'z' stands for a zero group only when no group is open; inside a group it is
				// ignored, as are whitespace and any other out-of-range bytes.
				if (value == 122 && count == 0)
				{
					memoryStream.WriteByte(0);
					memoryStream.WriteByte(0);
					memoryStream.WriteByte(0);
					memoryStream.WriteByte(0);
				}
				else if (value >= 33 && value <= 117)
				{
					group[count] = value - 33;
					count++;
					if (count == 5)
					{
						count = 0;
						int word = 0;
						for (int i = 0; i < 5; i++)
						{
							// Example: the digits 0,0,0,1,0 give 85. Five digits of 84 exceed the
							// int range, but unchecked wrapping keeps the low 32 bits that the
							// byte casts need.
							word = word * 85 + group[i];
						}
						memoryStream.WriteByte((byte)(word >> 24));
						memoryStream.WriteByte((byte)(word >> 16));
						memoryStream.WriteByte((byte)(word >> 8));
						memoryStream.WriteByte((byte)word);
					}
				}
			}
			int tail = 0;
			switch (count)
			{
			case 2:
				// Each missing digit adds 85 times its place value (85^3+85^2+85 here), and only
				// count−1 high bytes are written. A single leftover digit writes nothing.
				tail = group[0] * 85 * 85 * 85 * 85 + group[1] * 85 * 85 * 85 + 614125 + 7225 + 85;
				memoryStream.WriteByte((byte)(tail >> 24));
				break;
			case 3:
				tail = group[0] * 85 * 85 * 85 * 85 + group[1] * 85 * 85 * 85 + group[2] * 85 * 85 + 7225 + 85;
				memoryStream.WriteByte((byte)(tail >> 24));
				memoryStream.WriteByte((byte)(tail >> 16));
				break;
			case 4:
				tail = group[0] * 85 * 85 * 85 * 85 + group[1] * 85 * 85 * 85 + group[2] * 85 * 85 + group[3] * 85 + 85;
				memoryStream.WriteByte((byte)(tail >> 24));
				memoryStream.WriteByte((byte)(tail >> 16));
				memoryStream.WriteByte((byte)(tail >> 8));
				break;
			}
			// Nulling the local hands the stream to the caller, so finally closes it only when an
			// exception escaped. The returned stream's Position is at its end.
			result = memoryStream;
			memoryStream = null;
		}
		finally
		{
			if (memoryStream != null)
			{
				memoryStream.Close();
			}
		}
		return result;
	}
}
