/*
 * Represents a PDF array as an ordered list of PdfObject and builds one by scanning a char chunk.
 * ParseArray walks from startPos, skips spaces, lets PdfObject.CreateObject parse each element and
 * returns at the first ']', reporting in d how many characters it consumed.
 */
using System;
using System.Collections;
using Ixtador.Conversion.Files.Readers.PS;
using Ixtador.Conversion.Files.Readers.PS.Pdf;
using System.Collections.Generic;

/// <summary>
/// PDF配列。
/// 配列はオブジェクトのリストです。
/// </summary>
internal sealed class PdfArray : PdfObject
{
	private List<PdfObject> array;
	/// <summary>
	/// 初期化する
	/// </summary>
	public PdfArray()
	{
		TypeOfPdfObject = PdfObjectType.Array;
		array = new List<PdfObject>();
	}
	/// <summary>
	/// リストを返す
	/// </summary>
	/// <returns>IList<PdfObject></returns>
	public IList<PdfObject> Elements()
	{
		return array;
	}
	/// <summary>
	/// チャンク文字から配列オブジェクトを作る
	/// </summary>
	/// <param name="chunk"></param>
	/// <param name="startPos"></param>
	/// <param name="d"></param>
	/// <returns></returns>
	public static PdfArray ParseArray(char[] chunk, int startPos, out int d)
	{
		PdfArray pdfArray = new PdfArray();
		PdfObject pdfObject;
		int pos = startPos;
		int size;
		while (pos < chunk.Length)
		{
			char c = chunk[pos];
			switch (c)
			{
				// Only the space character is skipped here; any other character, including other
				// whitespace, is handed to CreateObject.
				case ' ':                        
					break;
				case ']':
					pos += 1;
					// d counts the closing bracket: with startPos 5 and ']' at 9, pos becomes 10
					// and d is 5.
					size = pos - startPos;
					d = size;
					return pdfArray;
				default:							
					pdfObject = PdfObject.CreateObject(chunk, pos, out size);
					// Together with the step at the loop end this moves past size + 1 characters,
					// so CreateObject's size is treated as the offset of the element's last
					// character; an element at 4 with size 3 puts the next read at 8.
					pos += size;
					pdfArray.array.Add(pdfObject);
					break;
			}
			pos += 1;
		}
		d = pos - startPos;
		return pdfArray;
	}
}
