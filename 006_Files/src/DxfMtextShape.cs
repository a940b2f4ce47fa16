/*
 * Holds the settings of one multi-line text entity and turns its formatted content into a list of
 * per-character settings. TryResolveFonts is the entry point. It takes over the caller's font
 * caches and picks the text style named by the font face name. It then runs ParseMtext, which
 * walks the content, keeps nested formatting on a stack and flushes each run of plain text as
 * CharacterSetting entries, while ChangeStyle checks every font it meets. MeasureLayout later
 * drives the native text engine over such a list to record ascent, descent and the first and last
 * line heights.
 */
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers.Dxf;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Native;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Text;
using Ixtador.Framework.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

internal sealed class DxfMtextShape : LorderiaDxfShape
{
	/// <summary>
	/// Cleared by ChangeStyle whenever a font name cannot be found; TryResolveFonts sets it to true
	/// before parsing and returns its final value.
	/// </summary>
	private bool _canUseSingleText;

	/// <summary>
	/// Starts true and is cleared only by MeasureLayout, when the text height changes at or after
	/// the third character of the first line; GetUniformHeight reports it.
	/// </summary>
	private bool _singleRowMtext;

	private IxtadorPoint _insertPoint;

	private float _angle;

	private float _scaleFactor;

	private float _widthFactor;

	private float _referenceWidth;

	private float _referenceHeight;

	private float _lineSpacingFactor;

	private float _characterSpacing;

	private float _height;

	private float _currentHeight;

	private float _firstLineHeight;

	private float _lastLineHeight;

	/// <summary>
	/// Both maxima start at float.MinValue so the first MeasureCharacter call always replaces them;
	/// afterwards they only grow.
	/// </summary>
	private float _maxAscent;

	private float _maxDecent;

	private int _alignment;

	private int _drawingDirection;

	private int _columnCount;

	private string _mtext;

	private string _fontFaceName;

	private TextStyle3 _objectStyle;

	/// <summary>
	/// Filled by ParseMtext with one entry per output character, plus a '\n' entry for each
	/// paragraph break.
	/// </summary>
	private IList<CharacterSetting> _settingList;

	private IList<string> _notSupportedFontList;

	/// <summary>
	/// Names already found to exist. Like the unsupported list, it is replaced by a caller-owned
	/// list in TryResolveFonts, so lookups are shared across shapes; it is null until that call.
	/// </summary>
	private IList<string> _fontList;

	private IList<HatchPattern> _hatchPatternList;

	public DxfMtextShape()
	{
		this.SetShapeType(DxfShapeType.Mtext);
		this._insertPoint = new IxtadorPoint();
		this._fontFaceName = LocalizedStrings.ResourceString04();
		this._notSupportedFontList = new List<string>();
		this._settingList = new List<CharacterSetting>();
		this._hatchPatternList = new List<HatchPattern>();
		this._lineSpacingFactor = 1f;
		this._maxAscent = float.MinValue;
		this._maxDecent = float.MinValue;
		this._singleRowMtext = true;
	}

	public float GetMaxAscent()
	{
		return this._maxAscent;
	}

	public float GetMaxDescent()
	{
		return this._maxDecent;
	}

	public float GetFirstLineHeight()
	{
		return this._firstLineHeight;
	}

	public float GetLastLineHeight()
	{
		return this._lastLineHeight;
	}

	public bool GetUniformHeight()
	{
		return this._singleRowMtext;
	}

	public IList<CharacterSetting> GetCharacters()
	{
		return this._settingList;
	}

	public IxtadorPoint GetInsertionPoint()
	{
		return this._insertPoint;
	}

	public float GetTextHeight()
	{
		return this._height;
	}

	public void SetTextHeight(float value)
	{
		this._height = value;
	}

	public float GetRotation()
	{
		return this._angle;
	}

	public void SetRotation(float value)
	{
		this._angle = value;
	}

	public int GetAlignment()
	{
		return this._alignment;
	}

	public void SetAlignment(int value)
	{
		this._alignment = value;
	}

	public void SetDrawingDirection(int value)
	{
		this._drawingDirection = value;
	}

	public string GetContent()
	{
		return this._mtext;
	}

	public void SetContent(string value)
	{
		this._mtext = value;
	}

	public string GetFontFaceName()
	{
		return this._fontFaceName;
	}

	public void SetFontFaceName(string value)
	{
		this._fontFaceName = value;
	}

	public float GetScaleFactor()
	{
		return this._scaleFactor;
	}

	public void SetScaleFactor(float value)
	{
		this._scaleFactor = value;
	}

	public float GetWidthFactor()
	{
		return this._widthFactor;
	}

	public void SetWidthFactor(float value)
	{
		this._widthFactor = value;
	}

	public float GetCharacterSpacing()
	{
		return this._characterSpacing;
	}

	public void SetCharacterSpacing(float value)
	{
		this._characterSpacing = value;
	}

	public void SetReferenceWidth(float value)
	{
		this._referenceWidth = value;
	}

	public void SetReferenceHeight(float value)
	{
		this._referenceHeight = value;
	}

	public int GetColumnCount()
	{
		return this._columnCount;
	}

	public void SetColumnCount(int value)
	{
		this._columnCount = value;
	}

	public float GetLineSpacingFactor()
	{
		return this._lineSpacingFactor;
	}

	public void SetLineSpacingFactor(float value)
	{
		this._lineSpacingFactor = value;
	}

	public IList<HatchPattern> GetHatchPatterns()
	{
		return this._hatchPatternList;
	}

	/// <summary>
	/// Takes the first style whose trimmed name matches the font face name, ignoring case. An empty
	/// list yields a fresh style with a fixed default label, and a matching style with a blank
	/// label gets that same label. If nothing matches, _objectStyle keeps its earlier value.
	/// </summary>
	private void FindObjectStyle(IList<TextStyle3> list)
	{
		if (list.Count == 0)
		{
			this._objectStyle = new TextStyle3();
			this._objectStyle.SetLabel(EmbeddedStrings.DecodeString(-668379637));
			return;
		}
		foreach (TextStyle3 textStyle in list)
		{
			if (textStyle.GetName().ToUpperInvariant().Trim() == this.GetFontFaceName().ToUpperInvariant().Trim())
			{
				this._objectStyle = textStyle;
				if (string.IsNullOrEmpty(this._objectStyle.GetLabel().Trim()))
				{
					this._objectStyle.SetLabel(EmbeddedStrings.DecodeString(-668379637));
				}
				break;
			}
		}
	}

	/// <summary>
	/// Walks _mtext once. A backslash starts a formatting code, and most codes read a parameter up
	/// to the next ';' and change the current style. Codes that change font, size, underline or
	/// line first flush the pending text, so that text keeps the style it was written in. Braces
	/// push and pop style copies, and every other character goes through IsDoubleChar into the
	/// pending text.
	/// </summary>
	private void ParseMtext()
	{
		// Set when an inline font code (\F or \f) is met; at the end it decides whether the
		// base-font result saved in useFile is restored.
		bool flag = false;
		bool useFile = true;
		TextStyle2 mtextStyle = new TextStyle2();
		List<TextStyle2> list = new List<TextStyle2>();
		int num2 = 0;
		string text = string.Empty;
		mtextStyle.SetWidth(this._height);
		mtextStyle.SetFontName(this._objectStyle.GetLabel());
		this.ChangeStyle(mtextStyle, this._objectStyle.GetLabel());
		// If the base font was not found, that result is saved in useFile and the flag is reset,
		// so inline font changes are judged on their own. When the text has no inline font code,
		// the saved result is put back at the end.
		if (!this._canUseSingleText)
		{
			useFile = false;
			this._canUseSingleText = true;
		}
		mtextStyle.SetStyle(this._objectStyle.GetFontStyle());
		list.Add(mtextStyle);
		for (int i = 0; i < this._mtext.Length; i++)
		{
			if (this._mtext[i] == '\\')
			{
				i++;
				// A lone backslash at the very end stops parsing.
				if (i >= this._mtext.Length)
				{
					break;
				}
				switch (this._mtext[i])
				{
					case 'A':
					{
						i++;
						num2 = this.FindParameterEnd(i);
						float num3;
						if (num2 > i && float.TryParse(this._mtext.Substring(i, num2 - i - 1), out num3))
						{
							mtextStyle.SetWidth(mtextStyle.GetWidth() * num3);
							mtextStyle.SetAlignment((int)num3);
						}
						i = num2;
						continue;
					}
					case 'C':
					{
						i++;
						num2 = this.FindParameterEnd(i);
						int characterset;
						if (int.TryParse(this._mtext.Substring(i, num2 - i), out characterset))
						{
							mtextStyle.SetCharset(characterset);
						}
						i = num2;
						continue;
					}
					case 'F':
					{
						flag = true;
						this.AddString(ref text, mtextStyle);
						this.GetFontName(ref i, mtextStyle);
						this.ChangeStyle(mtextStyle, mtextStyle.GetFontName());
						// A font code with no '|' part carries no style flags, so nothing more is
						// read.
						if (i >= this._mtext.Length || this._mtext[i] == ';')
						{
							continue;
						}
						this.GetFontStyle(ref i, mtextStyle);
						// Appends a fixed suffix to the font name unless it already contains
						// either of two fixed markers.
						if (mtextStyle.GetFontName().ToUpperInvariant().IndexOf(EmbeddedStrings.DecodeString(-668379399), StringComparison.Ordinal) < 0 && mtextStyle.GetFontName().ToUpperInvariant().IndexOf(EmbeddedStrings.DecodeString(-668379405), StringComparison.Ordinal) < 0)
						{
							mtextStyle.SetFontName(mtextStyle.GetFontName() + EmbeddedStrings.DecodeString(-668379411));
						}
						continue;
					}
					case 'H':
					{
						this.AddString(ref text, mtextStyle);
						i++;
						num2 = this.FindParameterEnd(i);
						double num8;
						// A value ending in 'x' is relative. With "\H2x;" the '2' before the 'x'
						// is parsed and the current size is doubled, while "\H2.5;" sets the size
						// to 2.5.
						if (this._mtext[num2 - 1] == 'x')
						{
							if (double.TryParse(this._mtext.Substring(i, num2 - i - 1), out num8))
							{
								mtextStyle.SetWidth(mtextStyle.GetWidth() * (float)num8);
							}
						}
						else
						{
							if (double.TryParse(this._mtext.Substring(i, num2 - i), out num8))
							{
								mtextStyle.SetWidth((float)num8);
							}
						}
						i = num2;
						continue;
					}
					case 'L':
					{
						this.AddString(ref text, mtextStyle);
						mtextStyle.SetStyle(mtextStyle.GetStyle() | FontStyle.Underline);
						continue;
					}
					case 'O':
					{
						mtextStyle.SetIsBold(true);
						continue;
					}
					case 'P':
					{
						this.AddString(ref text, mtextStyle);
						this.AddNewLine();
						continue;
					}
					case 'Q':
					{
						i++;
						num2 = this.FindParameterEnd(i);
						float num5;
						if (float.TryParse(this._mtext.Substring(i, num2 - i), out num5))
						{
							mtextStyle.SetSpacing((float)((double)num5 * 3.1415926535897931 / 180.0));
						}
						i = num2;
						continue;
					}
					case 'T':
					{
						i++;
						// Leaving i on the closing ';' lets the loop's i++ step past it. With
						// "\T1.2;ab", i moves from the 'T' at 1 to 2 and the end is 5. "1.2" is
						// parsed, i becomes 5, and parsing resumes at 'a'.
						num2 = this.FindParameterEnd(i);
						float num6;
						if (float.TryParse(this._mtext.Substring(i, num2 - i), out num6))
						{
							mtextStyle.SetHeight(num6);
						}
						i = num2;
						continue;
					}
					// With weight 0, the four hex digits after "\U+" are decoded at once.
					// Otherwise the escape is kept as text, so ConvertToShiftJIS decodes it after
					// the code-page conversion. In both cases i += 5 plus the loop's i++ skips
					// "U+" and the four digits.
					case 'U':
					{
						char unicodeChar;
						if (mtextStyle.GetWeight() == 0)
						{
							if (TryReadHexChar(this._mtext, i + 2, out unicodeChar))
							{
								text += unicodeChar;
							}
						}
						else if (i + 6 <= this._mtext.Length)
						{
							text = text + "\\U+" + this._mtext.Substring(i + 2, 4);
						}
						i += 5;
						continue;
					}
					case 'W':
					{
						i++;
						num2 = this.FindParameterEnd(i);
						float num7;
						if (float.TryParse(this._mtext.Substring(i, num2 - i), out num7))
						{
							mtextStyle.SetOblique(num7);
						}
						i = num2;
						continue;
					}
					case 'f':
					{
						flag = true;
						this.AddString(ref text, mtextStyle);
						this.GetFontName(ref i, mtextStyle);
						this.ChangeStyle(mtextStyle, mtextStyle.GetFontName());
						if (i < this._mtext.Length && this._mtext[i] != ';')
						{
							this.GetFontStyle(ref i, mtextStyle);
							continue;
						}
						continue;
					}
					case 'l':
					{
						this.AddString(ref text, mtextStyle);
						mtextStyle.SetStyle(mtextStyle.GetStyle() & ~FontStyle.Underline);
						continue;
					}
					case 'o':
					{
						mtextStyle.SetIsBold(false);
						continue;
					}
					case '{':
					{
						text += "{";
						continue;
					}
					case '}':
					{
						text += "}";
						continue;
					}
					case '\\':
					{
						text += "\\";
						continue;
					}
					case '~':
					{
						text += " ";
						continue;
					}
					case 'p':
					{
						i++;
						num2 = this.FindParameterEnd(i);
						i = num2;
						continue;
					}
					default:
						continue;
				}
			}
			else
			{
				// An opening brace flushes pending text and pushes a copy of the current style, so
				// codes inside the braces change only that copy.
				if (this._mtext[i] == '{')
				{
					this.AddString(ref text, mtextStyle);
					mtextStyle = mtextStyle.Clone();
					list.Add(mtextStyle);
				}
				else
				{
					// A closing brace pops the top style and resumes with a copy of the new top;
					// if the pop empties the stack, the current style stays in use.
					if (this._mtext[i] == '}')
					{
						this.AddString(ref text, mtextStyle);
						if (list.Count > 0)
						{
							list.RemoveAt(list.Count - 1);
						}
						if (list.Count > 0)
						{
							mtextStyle = list[list.Count - 1].Clone();
						}
					}
					else
					{
						this.IsDoubleChar(ref i, ref text);
					}
				}
			}
		}
		this.AddString(ref text, mtextStyle);
		if (!flag)
		{
			this._canUseSingleText = useFile;
		}
	}

	private int FindParameterEnd(int start)
	{
		int end = this._mtext.IndexOf(';', start);
		return end < 0 ? this._mtext.Length : end;
	}

	private static bool TryReadHexChar(string source, int start, out char value)
	{
		ushort code;
		if (start + 4 <= source.Length && ushort.TryParse(source.Substring(start, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
		{
			value = (char)code;
			return true;
		}
		value = '\0';
		return false;
	}

	/// <summary>
	/// Turns "%%d", "%%p" and "%%c", in either case, into the degree, plus-minus and diameter
	/// signs; a character that does not start "%%" is appended as is.
	/// </summary>
	private void IsDoubleChar(ref int index, ref string str)
	{
		if (this._mtext[index] == '%' && this._mtext.Length > index + 1 && this._mtext[index + 1] == '%')
		{
			if (this._mtext.Length > index + 2)
			{
				switch (this._mtext[index + 2])
				{
					case 'D':
					case 'd':
						str += "°";
						break;
					case 'P':
					case 'p':
						str += "±";
						break;
					case 'C':
					case 'c':
						str += "Ø";
						break;
					default:
						str += "%%";
						index -= 2;
						break;
				}
			}
			// Together with the loop's i++, this skips all three characters of a recognised code.
			index += 2;
			return;
		}
		str += this._mtext[index];
	}

	/// <summary>
	/// Reads the font name after the code letter, stopping at '|', ';' or the end. It leaves
	/// currentPos on that stop character, so the caller can tell whether style flags follow.
	/// </summary>
	private void GetFontName(ref int currentPos, TextStyle2 mtextStyle)
	{
		currentPos++;
		mtextStyle.SetFontName(string.Empty);
		while (currentPos < this._mtext.Length && this._mtext[currentPos] != '|' && this._mtext[currentPos] != ';')
		{
			mtextStyle.SetFontName(mtextStyle.GetFontName() + this._mtext[currentPos]);
			currentPos++;
		}
		mtextStyle.SetFontName(mtextStyle.GetFontName().Trim());
	}

	/// <summary>
	/// Parses the '|'-separated flags after the font name. "b1"/"b0" set or clear bold and
	/// "i1"/"i0" italic, while "c&lt;n&gt;" stores n through SetWeight and "p&lt;n&gt;" through
	/// SetLayer. For example, "|b1|i0|c128;\P" sets bold, clears italic and stores 128.
	/// </summary>
	private void GetFontStyle(ref int currentPos, TextStyle2 mtextStyle)
	{
		currentPos++;
		int num;
		int end = this._mtext.IndexOf(";\\", currentPos, StringComparison.OrdinalIgnoreCase);
		if (end < 0)
		{
			end = this._mtext.Length;
		}
		string value = this._mtext.Substring(currentPos, end - currentPos);
		value = value.Insert(value.Length, "|");
		// Puts currentPos on end, the ';' that closes the code, so the caller's i++ passes it.
		currentPos += value.Length - 1;
		int num2 = 0;
		// Each pass reads one segment: its first character is the key, and the rest up to the next
		// '|' is the value. The loop stops when no '|' is left or a segment is empty.
		for (int i = value.IndexOf("|", num2, StringComparison.OrdinalIgnoreCase); i > num2; i = value.IndexOf("|", num2, StringComparison.Ordinal))
		{
			string text = value.Substring(num2, 1);
			if (text == "b")
			{
				if (value[num2 + 1] == '1')
				{
					mtextStyle.SetStyle(mtextStyle.GetStyle() | FontStyle.Bold);
				}
				else
				{
					mtextStyle.SetStyle(mtextStyle.GetStyle() & ~FontStyle.Bold);
				}
			}
			else if (text == "i")
			{
				if (value[num2 + 1] == '1')
				{
					mtextStyle.SetStyle(mtextStyle.GetStyle() | FontStyle.Italic);
				}
				else
				{
					mtextStyle.SetStyle(mtextStyle.GetStyle() & ~FontStyle.Italic);
				}
			}
			else if (text == "c")
			{
				if (int.TryParse(value.Substring(num2 + 1, i - num2 - 1), out num))
				{
					mtextStyle.SetWeight(num);
				}
			}
			else if (text == "p")
			{
				if (int.TryParse(value.Substring(num2 + 1, i - num2 - 1), out num))
				{
					mtextStyle.SetLayer(num);
				}
			}
			num2 = i + 1;
		}
	}

	/// <summary>
	/// Emits the pending text with the current style and then empties it, so the same characters
	/// are never emitted twice; a non-zero weight first sends the text through the code-page
	/// conversion.
	/// </summary>
	private void AddString(ref string text, TextStyle2 mtextStyle)
	{
		if (!string.IsNullOrEmpty(text))
		{
			if (mtextStyle.GetWeight() != 0)
			{
				text = ConvertToShiftJIS(text, mtextStyle.GetWeight());
			}
			this.AddString(text, mtextStyle);
			text = string.Empty;
		}
	}

	/// <summary>
	/// Sets the native engine's font face, style and height, appends one fixed sample character and
	/// reads its line gaps. The ascent and the sign-flipped descent are divided by IntegerScale and
	/// kept as running maxima. The ref target takes this character's height whenever it exceeds
	/// _firstLineHeight.
	/// </summary>
	private void MeasureCharacter(CharacterSetting setting, ref float maxHorizontalScale)
	{
		TextNativeMethods.SetFontFace(setting.FontFaceName);
		TextNativeMethods.SetFontStyle(setting.FontStyle);
		TextNativeMethods.SetTextHeight(setting.TextHeight);
		TextNativeMethods.AppendCharacters("き");
		CharacterLineGapInfo[] characterLineGaps = TextUtil.GetCharacterLineGaps();
		float num = characterLineGaps[0].Ascent / TextNativeMethods.IntegerScale * 1f;
		float num2 = characterLineGaps[0].Decent / TextNativeMethods.IntegerScale * -1f;
		if (num > this._maxAscent)
		{
			this._maxAscent = num;
		}
		if (num2 > this._maxDecent)
		{
			this._maxDecent = num2;
		}
		if (setting.TextHeight > this._firstLineHeight)
		{
			maxHorizontalScale = setting.TextHeight;
		}
	}

	/// <summary>
	/// The newline entry copies the last emitted character's settings, so it carries their font and
	/// height; with no earlier entry it uses a default setting.
	/// </summary>
	private void AddNewLine()
	{
		CharacterSetting characterSetting = new CharacterSetting();
		if (this._settingList.Count > 0)
		{
			characterSetting = this._settingList[this._settingList.Count - 1].Clone();
		}
		characterSetting.Character = '\n';
		this._settingList.Add(characterSetting);
	}

	/// <summary>
	/// Adds one CharacterSetting per character, built from the style. The text height comes from
	/// the style width, the horizontal scale from the oblique value, and the oblique angle from the
	/// spacing value.
	/// </summary>
	private void AddString(string value, TextStyle2 mtextStyle)
	{
		bool flag = true;
		int num = -1;
		value = value.Replace("\\~", string.Empty);
		// Escaped double backslashes become '\0' first, so the scan below does not see them.
		value = value.Replace("\\\\", "\0");
		while (flag)
		{
			// Each backslash not followed by a space is replaced, together with the character
			// after it, by a fixed character and a space. The search then continues just past the
			// replaced position.
			num = value.IndexOf("\\", num + 1, StringComparison.Ordinal);
			if (num != -1)
			{
				if (value.Length > num + 1)
				{
					if (value[num + 1] != ' ')
					{
						if (value.Length > num + 2)
						{
							value = value.Substring(0, num) + "叩 " + value.Substring(num + 2);
						}
						else
						{
							value = value.Substring(0, num) + "叩 ";
						}
					}
				}
			}
			else
			{
				flag = false;
			}
		}
		value = value.Replace(EmbeddedStrings.DecodeString(-668379517), "\\");
		foreach (char c in value)
		{
			CharacterSetting characterSetting = new CharacterSetting
			{
				Character = c, 
				FontFaceName = mtextStyle.GetFontName(), 
				FontStyle = mtextStyle.GetStyle(), 
				TextHeight = mtextStyle.GetWidth(), 
				CharacterScaleX = mtextStyle.GetOblique()
			};
			// A non-zero value from a \T code sets the horizontal gap to zero.
			if (mtextStyle.GetHeight() != 0f)
			{
				characterSetting.HorizontalCharGap = 0f;
			}
			characterSetting.CharacterObliqueAngle = mtextStyle.GetSpacing();
			// Every character gets its own result of CreateDeepClone on the shape's pattern list.
			characterSetting.HatchPatternList = HatchUtil.CreateDeepClone<HatchPattern>(this._hatchPatternList);
			this._settingList.Add(characterSetting);
		}
	}

	/// <summary>
	/// Resolves a font name and records in the shared caches whether it exists; a name not found
	/// clears _canUseSingleText. The name is trimmed and upper-cased first, so cache entries are
	/// upper-case. Names containing "SHX" after the first character become a path in the
	/// Ixtador_Resources folder beside the running assembly. Names containing "TTF" become the face
	/// name from FileConversionUtil when found. Other names are kept as given.
	/// </summary>
	private void ChangeStyle(TextStyle2 mtextStyle, string fileName)
	{
		string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		fileName = fileName.Trim();
		fileName = fileName.ToUpperInvariant();
		// An empty name falls back to the path of "standard" in that resources folder.
		if (string.IsNullOrEmpty(fileName))
		{
			fileName = Path.Combine(Path.Combine(directoryName, "Ixtador_Resources"), "standard");
		}
		if (fileName.ToUpperInvariant().IndexOf("SHX", StringComparison.OrdinalIgnoreCase) > 0)
		{
			mtextStyle.SetFontName(Path.Combine(Path.Combine(directoryName, "Ixtador_Resources"), fileName));
			if (!this._fontList.Contains(fileName))
			{
				if (!this._notSupportedFontList.Contains(fileName))
				{
					if (FileConversionUtil.IsFontExist(fileName))
					{
						this._fontList.Add(fileName);
					}
					else
					{
						this._notSupportedFontList.Add(fileName);
						this._canUseSingleText = false;
					}
				}
				else
				{
					this._canUseSingleText = false;
				}
			}
		}
		else
		{
			if (fileName.ToUpperInvariant().IndexOf("TTF", StringComparison.Ordinal) > 0)
			{
				if (this._fontList.Contains(fileName))
				{
					mtextStyle.SetFontName(FileConversionUtil.GetFontFaceNameFromFileName(fileName));
				}
				else
				{
					if (this._notSupportedFontList.Contains(fileName))
					{
						mtextStyle.SetFontName(fileName);
						this._canUseSingleText = false;
					}
					else
					{
						if (FileConversionUtil.IsFontExist(fileName))
						{
							mtextStyle.SetFontName(FileConversionUtil.GetFontFaceNameFromFileName(fileName));
							this._fontList.Add(fileName);
						}
						else
						{
							this._notSupportedFontList.Add(fileName);
							mtextStyle.SetFontName(fileName);
							this._canUseSingleText = false;
						}
					}
				}
			}
			else
			{
				if (!this._fontList.Contains(fileName))
				{
					if (!this._notSupportedFontList.Contains(fileName))
					{
						if (FileConversionUtil.IsFontExist(fileName))
						{
							this._fontList.Add(fileName);
						}
						else
						{
							this._notSupportedFontList.Add(fileName);
							this._canUseSingleText = false;
						}
					}
					else
					{
						this._canUseSingleText = false;
					}
				}
				mtextStyle.SetFontName(fileName);
			}
		}
	}

	/// <summary>
	/// Each character of text holds one byte of a code-page string and is cut to its low byte. The
	/// bytes are converted from the code page mapped from charset into UTF-16, and the result is
	/// rebuilt from little-endian pairs. For example, the pair 0x42, 0x30 gives 0x3042. "\U+"
	/// escapes are decoded directly instead.
	/// </summary>
	private static string ConvertToShiftJIS(string text, int charset)
	{
		string text2 = string.Empty;
		int num = 0;
		int num2 = text.IndexOf("\\U+", num, StringComparison.OrdinalIgnoreCase);
		if (num2 < 0)
		{
			int num3 = text.Length;
			byte[] array = new byte[num3];
			for (int i = 0; i < num3; i++)
			{
				array[i] = (byte)text[num + i];
			}
			byte[] bytes = Encoding.Convert(Encoding.GetEncoding(FileConversionUtil.GetCodePageFromCharacterSet(charset)), Encoding.GetEncoding("unicode"), array);
			for (int j = 0; j < bytes.Length; j += 2)
			{
				int num4 = (int)((int)bytes[j + 1] * 256 + bytes[j]);
				text2 += (char)num4;
			}
		}
		else
		{
			// Text is handled in segments. With "ab\U+0041c", the first pass converts "ab" and
			// decodes 'A', and num moves to 9. No further escape is found, so num2 becomes the
			// length 10. The second pass converts "c", and num2 equal to the length ends the loop.
			while (num < text.Length)
			{
				int num5 = num2 - num;
				byte[] array2 = new byte[num5];
				for (int k = 0; k < num5; k++)
				{
					array2[k] = (byte)text[num + k];
				}
				byte[] bytes2 = Encoding.Convert(Encoding.GetEncoding(FileConversionUtil.GetCodePageFromCharacterSet(charset)), Encoding.GetEncoding("unicode"), array2);
				for (int l = 0; l < bytes2.Length; l += 2)
				{
					int num6 = (int)((int)bytes2[l + 1] * 256 + bytes2[l]);
					text2 += (char)num6;
				}
				if (num2 != text.Length)
				{
					char unicodeChar;
					if (TryReadHexChar(text, num2 + 3, out unicodeChar))
					{
						text2 += unicodeChar;
					}
					// An escape is "\U+" plus four hex digits, seven characters in all; Math.Min
					// keeps num within the text when an escape is cut short.
					num = Math.Min(num2 + 7, text.Length);
					num2 = text.IndexOf("\\U+", num, StringComparison.OrdinalIgnoreCase);
					if (num2 < 0)
					{
						num2 = text.Length;
					}
				}
				else
				{
					num = text.Length;
				}
			}
		}
		return text2;
	}

	public static string ConvertToRtf(IList<CharacterSetting> settings)
	{
		RtfGenerator rtfGenerator = new RtfGenerator();
		string result = rtfGenerator.GenerateRtf(settings);
		return result;
	}

	/// <summary>
	/// Must run before the character list is read, since ChangeStyle uses the font lists assigned
	/// here. The return value is _canUseSingleText as ParseMtext leaves it, so a missing base font
	/// can be discounted when inline font codes exist.
	/// </summary>
	public bool TryResolveFonts(IList<TextStyle3> styleList, IList<string> usableFontList, IList<string> notSupportedFontList)
	{
		this._fontList = usableFontList;
		this._notSupportedFontList = notSupportedFontList;
		this._canUseSingleText = true;
		this.FindObjectStyle(styleList);
		this.ParseMtext();
		return this._canUseSingleText;
	}

	public void SetHatchPatterns(IList<HatchPattern> list)
	{
		this._hatchPatternList = list;
	}

	/// <summary>
	/// Treats everything up to and including the first '\n' as the first line. There the native
	/// engine is set up only when the text height changes, which updates _firstLineHeight. The rest
	/// is compared against the last height of the first line and updates _lastLineHeight. An empty
	/// list does nothing.
	/// </summary>
	public void MeasureLayout(IList<CharacterSetting> settings)
	{
		if (settings.Count > 0)
		{
			int num = 0;
			CharacterSetting characterSetting = settings[0];
			// Ends any earlier text in the native engine and restores its defaults before
			// measuring; the text is ended again after measuring.
			TextNativeMethods.FinishText();
			TextNativeMethods.SetDefaults();
			this._currentHeight = 0f;
			// The condition tests the setting read on the previous pass, so the '\n' is still
			// examined and num then points just past it.
			while (characterSetting.Character != '\n' && num < settings.Count)
			{
				characterSetting = settings[num];
				if (this._currentHeight != characterSetting.TextHeight)
				{
					// A height change at index 2 or later clears the uniform-height flag; changes
					// at the first two characters do not.
					if (num > 1)
					{
						this._singleRowMtext = false;
					}
					this.MeasureCharacter(characterSetting, ref this._firstLineHeight);
					this._currentHeight = characterSetting.TextHeight;
				}
				num++;
			}
			this._lastLineHeight = this._firstLineHeight;
			if (num < settings.Count)
			{
				for (int i = num; i < settings.Count; i++)
				{
					characterSetting = settings[i];
					if (this._currentHeight != characterSetting.TextHeight)
					{
						this.MeasureCharacter(characterSetting, ref this._lastLineHeight);
					}
				}
			}
			TextNativeMethods.FinishText();
		}
	}
}
