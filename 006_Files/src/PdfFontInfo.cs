/*
 * Plain holder for the properties of one PDF font, from its names and encoding to its lookup
 * tables. Every field is written through its Set method and read back through the matching getter
 * with no checks or conversion, so unset references stay null, ints stay 0 and isEmbedded stays
 * false. Reference values are stored and returned as the same objects, so arrays and tables are
 * shared with the code that set them.
 */
using System;
using System.Collections;
using Ixtador.Conversion.Files.Readers.PS;

/// <summary>
/// フォントの管理情報を保持するクラス
/// </summary>
internal sealed class PdfFontInfo
{
	/// <summary>
	/// Untyped table: keys and values come back as object, so readers must cast them to whatever
	/// the code that filled it stored.
	/// </summary>
	private Hashtable glyphMap;
	
	/// <summary>
	/// Kept as a raw int; no bits are interpreted or validated here.
	/// </summary>
	private int flags;
	
	/// <summary>
	/// Stored as given and never used by this class itself.
	/// </summary>
	private FontTableReader fontFile;
	
	private string baseFont;
	
	/// <summary>
	/// The getter returns this same array, so a caller writing into it changes the matrix every
	/// other reader of this font sees.
	/// </summary>
	private double[] fontMatrix;
	
	/// <summary>
	/// Nothing ties firstChar to lastChar; the setters accept any pair, including one where the
	/// first exceeds the last.
	/// </summary>
	private int firstChar;
	
	private int lastChar;
	
	/// <summary>
	/// Shared by reference like fontMatrix: the setter keeps the caller's array, so later edits to
	/// that array show through here.
	/// </summary>
	private string[] differences;
	
	private PdfFontEncoding encoding;
	
	private string fontName;
	
	private PdfFontSubType subType;
	
	/// <summary>
	/// Stays false until SetIsEmbedded runs; nothing here checks it against whether a font file has
	/// been set.
	/// </summary>
	private bool isEmbedded;
	
	/// <summary>
	/// Handled like glyphMap as an untyped Hashtable; the two tables are independent and setting
	/// one leaves the other unchanged.
	/// </summary>
	private Hashtable charMap;
	
	/// <summary>
	/// Gets the character map.
	/// </summary>
	/// <returns>
	/// A <see cref="System.Collections.Hashtable" />
	/// </returns>
	public Hashtable CharMap()
	{
		return charMap;
	}
	/// <summary>
	/// Sets the character map.
	/// </summary>
	/// <param name="value">
	/// A <see cref="System.Collections.Hashtable" />
	/// </param>
	public void SetCharMap(Hashtable value)
	{
		this.charMap = value;
	}
	
	/// <summary>
	/// Gets the glyph map.
	/// </summary>
	/// <returns>
	/// A <see cref="System.Collections.Hashtable" />
	/// </returns>
	public Hashtable GlyphMap()
	{
		return glyphMap;
	}
	/// <summary>
	/// Sets the glyph map.
	/// </summary>
	/// <param name="value">
	/// A <see cref="System.Collections.Hashtable" />
	/// </param>
	public void SetGlyphMap(Hashtable value)
	{
		this.glyphMap = value;
	}
	
	/// <summary>
	/// Gets the flags.
	/// </summary>
	/// <returns>
	/// A <see cref="System.Int32" />
	/// </returns>
	public int Flags()
	{
		return flags;
	}
	/// <summary>
	/// Sets the flags.
	/// </summary>
	/// <param name="value">
	/// A <see cref="System.Int32" />
	/// </param>
	public void SetFlags(int value)
	{
		this.flags = value;
	}
	
	/// <summary>
	/// Gets the font file.
	/// </summary>
	/// <returns>
	/// A <see cref="FontTableReader" />
	/// </returns>
	public FontTableReader FontFile()
	{
		return fontFile;
	}
	/// <summary>
	/// Sets the font file.
	/// </summary>
	/// <param name="value">
	/// A <see cref="FontTableReader" />
	/// </param>
	public void SetFontFile(FontTableReader value)
	{
		this.fontFile = value;
	}
	
	/// <summary>
	/// Gets the base font.
	/// </summary>
	/// <returns>
	/// A <see cref="System.String" />
	/// </returns>
	public string BaseFont()
	{
		return baseFont;
	}
	/// <summary>
	/// Sets the base font.
	/// </summary>
	/// <param name="value">
	/// A <see cref="System.String" />
	/// </param>
	public void SetBaseFont(string value)
	{
		this.baseFont = value;
	}
	
	/// <summary>
	/// Gets the font matrix.
	/// </summary>
	/// <returns>
	/// A <see cref="System.Double[]" />
	/// </returns>
	public double[] FontMatrix()
	{
		return fontMatrix;
	}
	/// <summary>
	/// Sets the font matrix.
	/// </summary>
	/// <param name="value">
	/// A <see cref="System.Double[]" />
	/// </param>
	public void SetFontMatrix(double[] value)
	{
		this.fontMatrix = value;
	}
	
	/// <summary>
	/// Gets the first char.
	/// </summary>
	/// <returns>
	/// A <see cref="System.Int32" />
	/// </returns>
	public int FirstChar()
	{
		return firstChar;
	}
	/// <summary>
	/// Sets the first char.
	/// </summary>
	/// <param name="value">
	/// A <see cref="System.Int32" />
	/// </param>
	public void SetFirstChar(int value)
	{
		this.firstChar = value;
	}
	
	/// <summary>
	/// Gets the last char.
	/// </summary>
	/// <returns>
	/// A <see cref="System.Int32" />
	/// </returns>
	public int LastChar()
	{
		return lastChar;
	}
	/// <summary>
	/// Sets the last char.
	/// </summary>
	/// <param name="value">
	/// A <see cref="System.Int32" />
	/// </param>
	public void SetLastChar(int value)
	{
		this.lastChar = value;
	}
	
	/// <summary>
	/// Gets the differences.
	/// </summary>
	/// <returns>
	/// A <see cref="System.String[]" />
	/// </returns>
	public string[] Differences()
	{
		return differences;
	}
	/// <summary>
	/// Sets the differences.
	/// </summary>
	/// <param name="value">
	/// A <see cref="System.String[]" />
	/// </param>
	public void SetDifferences(string[] value)
	{
		this.differences = value;
	}
	
	/// <summary>
	/// Gets the font encoding.
	/// </summary>
	/// <returns>
	/// A <see cref="PdfFontEncoding" />
	/// </returns>
	public PdfFontEncoding Encoding()
	{
		return encoding;
	}
	/// <summary>
	/// Sets the font encoding.
	/// </summary>
	/// <param name="value">
	/// A <see cref="PdfFontEncoding" />
	/// </param>
	public void SetEncoding(PdfFontEncoding value)
	{
		this.encoding = value;
	}
	
	/// <summary>
	/// Gets the name of the font.
	/// </summary>
	/// <returns>
	/// A <see cref="System.String" />
	/// </returns>
	public string FontName()
	{
		return fontName;
	}
	/// <summary>
	/// Sets the name of the font.
	/// </summary>
	/// <param name="value">
	/// A <see cref="System.String" />
	/// </param>
	public void SetFontName(string value)
	{
		this.fontName = value;
	}
	
	/// <summary>
	/// Gets the TYPE of the font sub.
	/// </summary>
	/// <returns>
	/// A <see cref="PdfFontSubType" />
	/// </returns>
	public PdfFontSubType SubType()
	{
		return subType;
	}
	/// <summary>
	/// Sets the TYPE of the font sub.
	/// </summary>
	/// <param name="value">
	/// A <see cref="PdfFontSubType" />
	/// </param>
	public void SetSubType(PdfFontSubType value)
	{
		this.subType = value;
	}
	
	/// <summary>
	/// Gets whether the font is embedded.
	/// </summary>
	/// <returns>
	/// A <see cref="System.Boolean" />
	/// </returns>
	public bool IsEmbedded()
	{
		return isEmbedded;
	}
	/// <summary>
	/// Sets whether the font is embedded.
	/// </summary>
	/// <param name="value">
	/// A <see cref="System.Boolean" />
	/// </param>
	public void SetIsEmbedded(bool value)
	{
		this.isEmbedded = value;
	}
}
