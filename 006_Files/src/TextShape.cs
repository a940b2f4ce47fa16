/*
 * Holds the values of a text entity and turns its text into per-character settings, font lookups
 * and RTF. After the setters, TryResolveFonts picks a TextStyle3 by font name. It then adds one
 * CharacterSetting per character, carrying that style's label as font file, its font style, the
 * height and a clone of the hatch patterns. It returns false when any looked-up font was not
 * found. The two name lists passed in are adopted and appended to, so sharing them across shapes
 * saves repeated existence checks. GenerateRtf reads the settings built this way, and
 * ComputeLineGap measures the ascent of the first entry of a given settings list through native
 * text calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers.Dxf;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Native;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Text;
using Ixtador.Framework.Util;

internal sealed class TextShape : LorderiaDxfShape
{
	private IxtadorPoint position;
	private IxtadorPoint alignmentPoint;
	private float textHeight;
	private float rotation;
	private float widthFactor;
	private float obliqueAngle;
	private float highestLineOffset;
	private int attachment;
	private int direction;
	private int lineSpacingStyle;
	private string textValue;
	private string fontName;
	/// <summary>
	/// Filled by TryResolveFonts; GetCharacterSettings returns this same list.
	/// </summary>
	private IList<CharacterSetting> characterSettings;
	/// <summary>
	/// Replaced by the caller's list in TryResolveFonts; names are recorded trimmed and
	/// upper-cased.
	/// </summary>
	private IList<string> unknownFontDefinitons;
	private IList<string> ixtadorFontFilenames;
	private TextStyle3 textStyle;
	/// <summary>
	/// Reset to true by each TryResolveFonts and cleared by any font name that is not found.
	/// </summary>
	private bool onlyUseExistingFonts;
	private IList<HatchPattern> hatchPatternList = new List<HatchPattern>();

	#region Constructors
	public TextShape()
	{
		SetShapeType(DxfShapeType.Text);

		this.position = new IxtadorPoint();
		this.alignmentPoint = new IxtadorPoint();
		this.widthFactor = 1.0f;

		// Starts as the default style name, so a shape with no font set selects the style with
		// that name.
		this.fontName = TextStyle3.DefaultName;
		this.characterSettings = new List<CharacterSetting>();
		this.unknownFontDefinitons = new List<string>();
		this.ixtadorFontFilenames = new List<string>();
	}
	#endregion

	public IList<CharacterSetting> GetCharacterSettings()
	{
		return this.characterSettings;
	}

	public IxtadorPoint GetLocation()
	{
		return this.position;
	}

	public void SetTextHeight(float value)
	{
		this.textHeight = value;
	}

	public string GetText()
	{
		return this.textValue;
	}

	public void SetText(string value)
	{
		this.textValue = value;
	}

	public float GetRotation()
	{
		return this.rotation;
	}

	public void SetRotation(float value)
	{
		this.rotation = value;
	}

	public void SetWidthFactor(float value)
	{
		this.widthFactor = value;
	}

	public void SetObliqueAngle(float value)
	{
		this.obliqueAngle = value;
	}

	public string GetFontName()
	{
		return this.fontName;
	}

	public void SetFontName(string value)
	{
		this.fontName = value;
	}

	public void SetAttachment(int value)
	{
		this.attachment = value;
	}

	public void SetDirection(int value)
	{
		this.direction = value;
	}

	public IxtadorPoint GetAlignmentPoint()
	{
		return this.alignmentPoint;
	}

	public void SetLineSpacingStyle(int value)
	{
		this.lineSpacingStyle = value;
	}

	public IList<HatchPattern> GetHatchPatterns()
	{
		return this.hatchPatternList;
	}


	public float GetLineGap()
	{
		return this.highestLineOffset;
	}

	/// <summary>
	/// Style names are matched ignoring case and surrounding spaces. With no styles a default style
	/// is made; if no name matches, the previous style stays, or a default style is made on the first call.
	/// </summary>
	private void SelectTextStyle(IList<TextStyle3> textStyles)
	{
		if (textStyles.Count == 0)
		{
			this.textStyle = new TextStyle3();
			this.textStyle.SetLabel(TextStyle3.DefaultFontName);
			return;
		}
		foreach (TextStyle3 s in textStyles)
		{
			if (s.GetName().ToUpperInvariant().Trim() == this.GetFontName().ToUpperInvariant().Trim())
			{
				this.textStyle = s;
				// The label is set on the style object from the caller's list, so the default name
				// persists on that shared style.
				if (string.IsNullOrEmpty(this.textStyle.GetLabel().Trim()))
				{
					this.textStyle.SetLabel(TextStyle3.DefaultFontName);
				}
				break;
			}
		}
		if (this.textStyle == null)
		{
			this.textStyle = new TextStyle3();
			this.textStyle.SetLabel(TextStyle3.DefaultFontName);
		}
	}

	private void ObtainCharacters(IList<CharacterSetting> characterSettings, string textValue, string styleFontFilename, FontStyle fontStyle, double textHeight)
	{
		// Null or empty text adds nothing, so TryResolveFonts then returns true.
		if (!string.IsNullOrEmpty(textValue))
		{
			foreach (char character in textValue)
			{
				CharacterSetting characterSetting = new CharacterSetting();
				characterSetting.Character = character;

				this.ObtainFontFace(characterSetting, styleFontFilename);
				// Uses the pattern list current at this call, so SetHatchPatterns must come before
				// TryResolveFonts for patterns to apply.
				characterSetting.HatchPatternList = HatchUtil.CreateDeepClone(this.hatchPatternList);
				characterSetting.FontStyle = fontStyle;
				characterSetting.TextHeight = (float)textHeight;

				characterSettings.Add(characterSetting);
			}
		}
	}

	/// <summary>
	/// Sets the <see cref="CharacterSetting.FontFaceName"/> property taking into account what kind of 
	/// <paramref name="currentFontFilename"/> it recievs. That is: Just File Name( Verdana.TTF ), Just Font Name( Verdana ) or
	/// a file with GSF (SELF DEFINED) extension. 
	/// </summary>
	private void ObtainFontFace(CharacterSetting characterSetting, string currentFontFilename)
	{
		// Normalised before any lookup so the cached names in both lists compare in one form.
		currentFontFilename = currentFontFilename.Trim();
		currentFontFilename = currentFontFilename.ToUpperInvariant();

		if (string.IsNullOrEmpty(currentFontFilename))
		{
			currentFontFilename = TextStyle3.DefaultFontName;
		}

		// The test is greater than 0, so the extension must follow at least one character: "A.GSF"
		// matches, but ".GSF" alone does not. A GSF name is used as the face name as it stands.
		if (currentFontFilename.IndexOf(".GSF", StringComparison.OrdinalIgnoreCase) > 0)
		{
			characterSetting.FontFaceName = currentFontFilename;
			// Each name is checked on disk only once; later calls find it in one of the two lists.
			// A name already known as missing still clears the flag.
			if (!this.ixtadorFontFilenames.Contains(currentFontFilename))
			{
				if (!this.unknownFontDefinitons.Contains(currentFontFilename))
				{
					if (FileConversionUtil.IsFontExist(currentFontFilename))
					{
						this.ixtadorFontFilenames.Add(currentFontFilename);
					}
					else
					{
						this.unknownFontDefinitons.Add(currentFontFilename);
						this.onlyUseExistingFonts = false;
					}
				}
				else
				{
					this.onlyUseExistingFonts = false;
				}
			}
		}
		else
		{
			// Ordinal is enough because the name is already upper-cased; this matches both .TTF
			// and .TTC.
			if (currentFontFilename.IndexOf(".TT", StringComparison.Ordinal) > 0)
			{
				//.TTF or .TTC
				if (this.ixtadorFontFilenames.Contains(currentFontFilename))
				{
					// A found TrueType file gets its face name from the file, while a missing one
					// keeps the file name.
					characterSetting.FontFaceName = FileConversionUtil.GetFontFaceNameFromFileName(currentFontFilename);
				}
				else if (this.unknownFontDefinitons.Contains(currentFontFilename))
				{
					characterSetting.FontFaceName = currentFontFilename;
					this.onlyUseExistingFonts = false;
				}
				else
				{
					if (FileConversionUtil.IsFontExist(currentFontFilename))
					{
						characterSetting.FontFaceName = FileConversionUtil.GetFontFaceNameFromFileName(currentFontFilename);
						this.ixtadorFontFilenames.Add(currentFontFilename);
					}
					else
					{
						this.unknownFontDefinitons.Add(currentFontFilename);
						characterSetting.FontFaceName = currentFontFilename;
						this.onlyUseExistingFonts = false;
					}
				}
			}
			else
			{
				// Any other name is taken as a face name and goes through the same caching before
				// being used as it stands.
				if (!this.ixtadorFontFilenames.Contains(currentFontFilename))
				{
					if (!this.unknownFontDefinitons.Contains(currentFontFilename))
					{
						if (FileConversionUtil.IsFontExist(currentFontFilename))
						{
							this.ixtadorFontFilenames.Add(currentFontFilename);
						}
						else
						{
							this.unknownFontDefinitons.Add(currentFontFilename);
							this.onlyUseExistingFonts = false;
						}
					}
					else
					{
						this.onlyUseExistingFonts = false;
					}
				}
				characterSetting.FontFaceName = currentFontFilename;
			}
		}
	}

	public bool TryResolveFonts(IList<TextStyle3> textStyles, IList<string> ixtadorFontFilenames, IList<string> unknownFontDefinitons)
	{
		// Reset first so the result reflects only the lookups of this call.
		this.onlyUseExistingFonts = true;
		// Stored by reference, so names added here are visible to the caller afterwards.
		this.unknownFontDefinitons = unknownFontDefinitons;
		this.ixtadorFontFilenames = ixtadorFontFilenames;
		this.SelectTextStyle(textStyles);
		// Appends without clearing, so a second call adds every character again.
		this.ObtainCharacters(this.characterSettings, this.textValue, this.textStyle.GetLabel(), this.textStyle.GetFontStyle(), this.textHeight);
		return this.onlyUseExistingFonts;
	}

	/// <summary>
	/// Will convert the text used in the LorderiaEntity to RTF that will be used
	/// in the actual IXTADOR LorderiaEntity
	/// </summary>
	public string GenerateRtf()
	{
		RtfGenerator generator = new RtfGenerator();
		// Before TryResolveFonts the settings list is empty, and the RTF is built from no
		// characters.
		string textRTF = generator.GenerateRtf(this.characterSettings);
		return textRTF;
	}

	public void SetHatchPatterns(IList<HatchPattern> hatchPatternList)
	{
		this.hatchPatternList = hatchPatternList;
	}

	public void ComputeLineGap(IList<CharacterSetting> characterSettings)
	{
		// An empty list leaves highestLineOffset unchanged, which is 0 on a new shape.
		if (characterSettings.Count > 0)
		{
			// The native calls are bracketed by FinishText, so the measurement starts and ends
			// with a finished text run.
			TextNativeMethods.FinishText();
			TextNativeMethods.SetDefaults();

			// Only the first setting's face, style and height are measured; later characters with
			// other fonts do not change the result.
			TextNativeMethods.SetFontFace(characterSettings[0].FontFaceName);
			TextNativeMethods.SetFontStyle(characterSettings[0].FontStyle);
			TextNativeMethods.SetTextHeight(characterSettings[0].TextHeight);
			TextNativeMethods.AppendCharacters("Ag");

			CharacterLineGapInfo[] charLineGaps = TextUtil.GetCharacterLineGaps();
			TextNativeMethods.FinishText();

			// Only the first gap entry is used, and its integer ascent is divided by IntegerScale:
			// an ascent of 1200 with a scale of 100 gives 12.
			this.highestLineOffset = ((float)charLineGaps[0].Ascent / (float)(TextNativeMethods.IntegerScale)) * 1.0f;
		}
	}
}
