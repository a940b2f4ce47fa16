/*
 * Holds the text of one PDF string object and extracts it from a char chunk. ParseString scans
 * from d, tracking parenthesis depth so nested pairs are kept while the outer pair is dropped,
 * keeps the digits after a top-level '<' as plain text, and stops at the matching ')' or a
 * top-level '>'. It reports in size the offset of that closing delimiter from d.
 */
using System;
using Ixtador.Conversion.Files.Readers.PS;
using Ixtador.Conversion.Files.Readers.PS.Pdf;

/// <summary>
/// PDF文字列。
/// </summary>
internal sealed class PdfString
	: PdfObject
{
	/// <summary>
	/// _取得した文字列
	/// </summary>
	private string value;
	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="value"></param>
	public PdfString(string value)
		: base(PdfObjectType.String)
	{
		this.value = value;
	}
	/// <summary>
	/// チャンク文字から対象の文字を切り出し
	/// </summary>
	/// <param name="c"></param>
	/// <param name="d"></param>
	/// <param name="size"></param>
	/// <returns></returns>
	public static PdfString ParseString(char[] c, int d, out int size)
	{
		PdfString pdfString = null;
		string extractedString = string.Empty;
		int isize = 0;
		int i = d;
		bool hexString = false;
		int depth = 0;
		bool escaped = false;
		for (; i < c.Length; i++)
		{
			char checkChar = c[i];
			if (escaped)
			{
				extractedString += checkChar.ToString();
				escaped = false;
				continue;
			}
			switch (checkChar)
			{
				case '\\':
					if (depth > 0)
					{
						// Inside parentheses a backslash is kept and the following character is
						// appended without being interpreted, so \) stays in the text and does not
						// end the string.
						escaped = true;
					}
					extractedString += checkChar.ToString();
					continue;
				case '(':
					if (depth++ > 0)
					{
						extractedString += checkChar.ToString();
					}
					continue;
				case '<':
					if (depth > 0)
					{
						extractedString += checkChar.ToString();
						continue;
					}
					hexString = true;
					continue;
				case '>':
					if (depth > 0)
					{
						extractedString += checkChar.ToString();
						continue;
					}
					// For (ab) at d = 0 the outer '(' is dropped, ab collected and isize = 3; for
					// <41> the result is the text 41, not a decoded byte. Pushing i past the end
					// leaves the loop.
					isize = i - d;
					i = i + c.Length + 10;
					continue;
				case ')':
					if (--depth > 0)
					{
						extractedString += checkChar.ToString();
						continue;
					}
					isize = i - d;
					i = i + c.Length + 10;
					continue;
				default:
					extractedString += checkChar.ToString();
					break;
			}
		}
		// An empty result, as for (), returns null; without a closing delimiter size stays 0.
		if (!string.IsNullOrEmpty(extractedString))
		{			
			pdfString = new PdfString(extractedString);
		}
		size = isize;
		return pdfString;
	}
	/// <summary>
	/// 値を返す
	/// </summary>
	/// <returns></returns>
	public override string ToString()
	{
		return this.value.ToString();
	}
}
