/*
 * Inflates a byte array of deflate data into a new MemoryStream by reading a DeflateStream in
 * 100-byte chunks until Read returns zero.
 */
using System.IO;
using System.IO.Compression;

internal sealed class DeflateDecompressor : StreamFilter
{
	public MemoryStream Decompress(byte[] data)
	{
		MemoryStream input = null;
		MemoryStream output = null;
		MemoryStream result = null;
		try
		{
			input = new MemoryStream();
			output = new MemoryStream();
			// The first two bytes are skipped, so an array shorter than two bytes gives a negative
			// count and Write throws.
			input.Write(data, 2, data.Length - 2);
			input.Seek(0L, SeekOrigin.Begin);

			DeflateStream deflate = new DeflateStream(input, CompressionMode.Decompress, false);

			int total = 0;
			int read = 0;
			do
			{
				byte[] buffer = new byte[100];
				read = deflate.Read(buffer, 0, buffer.Length);

				total += read;
				output.Write(buffer, 0, read);
			} while (read > 0);

			// Clearing output keeps finally from closing the returned stream, whose position is
			// left at its end.
			result = output;
			output = null;
		}
		finally
		{
			if (input != null)
			{
				input.Close();
			}

			if (output != null)
			{
				output.Close();
			}
		}

		return result;
	}
}
