using System;
using System.Text;

namespace Ixtador.Framework.Util
{
	/// <summary>
	/// 	<para>
	/// 		String utility class.
	/// 	</para>
	/// </summary>
	public sealed class StringUtil
	{
		/// <summary>
		/// 	<para>
		/// 		Converts Unicode text to array of bytes (with ASCII characters).
		/// 	</para>
		/// </summary>
		/// <remarks>
		/// 	<para>
		/// 		This method converts Unicode text into ASCII representation
		/// 		of characters. No conversion to database code is performed.
		/// 	</para>
		/// </remarks>
		/// <returns>
		/// 	<para>
		/// 		Array of signed bytes representing ASCII characters from
		/// 		the <paramref name="text"/> input string.
		/// 	</para>
		/// </returns>
		[CLSCompliant(false)]
		public static sbyte[] UnicodeToAnsi(string text)
		{
			// The array is one longer than the text to hold a closing zero; an empty string gives
			// a single zero.
			sbyte[] resultBytes = new sbyte[text.Length + 1];
			for (int byteCount = 0; byteCount < text.Length; byteCount++)
			{
				// The cast keeps only the low 8 bits of each char, so characters above 127 become
				// negative values and any above 255 lose their high bits.
				resultBytes[byteCount] = (sbyte)text[byteCount];
			}
			resultBytes[text.Length] = (sbyte)0;
			return resultBytes;

		}
		/// <summary>
		/// 	<para>
		/// 		Converts ANSI text to Unicode.
		/// 	</para>
		/// </summary>
		/// <remarks>
		/// 	<para>
		/// 		This method sets each character to its ASCII
		/// 		representation (does not convert chars to DB code).
		/// 	</para>
		/// </remarks>
		/// <returns>
		/// 	<para>
		/// 		String in Unicode representation.
		/// 	</para>
		/// </returns>
		[CLSCompliant(false)]
		public static string AnsiToUnicode(sbyte[] ansiText)
		{
			StringBuilder sb = new StringBuilder();
			// Reading stops at the first zero or at the array end, so a missing terminator is
			// allowed.
			for (int i = 0; i < ansiText.Length && ansiText[i] != 0; i++)
			{
				// Each byte is read as unsigned, so negative bytes map to Latin-1 characters
				// and round-trip with UnicodeToAnsi for values up to 255.
				sb.Append((char)(byte)ansiText[i]);
			}
			return sb.ToString();
		}
	}
}
