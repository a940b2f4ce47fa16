/*
 * Stream filter whose Decode always throws FileReadingException with the message Unsupported
 * encoding, so no stream routed to it can be decoded.
 */
using System.IO;
using Ixtador.Conversion.Files.Readers;

/// <summary>
/// 未対応のストリームフィルタ
/// </summary>
internal sealed class UnsupportedStreamFilter
	: StreamFilter
{
	public System.IO.MemoryStream Decode(byte[] objectContent)
	{
		throw new FileReadingException("Unsupported encoding");
	}
}
