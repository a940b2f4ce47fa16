/*
 * Turns one parsed DXF text entity into a list of per-character settings and works out whether its
 * fonts can be found. ProcessMtext picks the matching text style, then creates one
 * CharacterSetting per character of the string with the style's font, its FontStyle, the text
 * height and a private copy of the hatch patterns. Font names are checked against available and
 * unavailable lists shared with the caller, so each name is probed only once across texts. After
 * ProcessMtext, GenerateRtfString turns the characters into RTF and CalculateLineHeight measures
 * an ascent through the native text engine. SetHatchPatternList must be called before ProcessMtext
 * for the characters to get those hatches.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Native;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Text;
using Ixtador.Framework.Util;
using Ixtador.Conversion.Files.Misc;

namespace Ixtador.Conversion.Files.Readers.Dxf
{
	/// <summary>
	/// Converts the <see cref="DxfText"/> from .dxf to <see cref="TextObject"/> in .shp extension.
	/// </summary>
	internal sealed class DxfText : LorderiaDxfShape
	{
		#region Private Fields

		private IxtadorPoint firstAlignmentPoint = null;
		private IxtadorPoint secondAlignmentPoint = null;
		private float textHeight = 0.0F;
		private float textRotation = 0.0F;
		private float xScaleFactorWidth = 1.0F;
		private float obliqueAngle = 0.0F;
		private float maxAscent;
		private int textGenerationFlag = 0;
		private int horizontalTextJustificationType = 0;
		private int verticalTextJustificationType = 0;
		private string stringItself = null;
		/// <summary>
		/// SetTextStyle compares this name to the style names ignoring case and surrounding spaces.
		/// </summary>
		private string textStyleName = "standard";
		private IList<CharacterSetting> characterSettingList = null;
		/// <summary>
		/// Acts as a template: every character receives its own deep clone, so later changes to
		/// this list do not reach characters already built.
		/// </summary>
		private IList<HatchPattern> hatchPatternList = new List<HatchPattern>();
		/// <summary>
		/// These start as private lists, but ProcessMtext swaps in the caller's lists, so fonts
		/// checked here are recorded in them and reused by other texts that share them.
		/// </summary>
		private IList<string> unavailableFonts = null;
		private IList<string> availableFonts = null;
		private Style textStyle;
		/// <summary>
		/// Cleared whenever a font turns out to be missing; ProcessMtext sets it to true at the
		/// start and returns it.
		/// </summary>
		private bool allFontsAvailable = false;

		#endregion Private Fields

		#region Public Properties

		public IList<CharacterSetting> Characters
		{
			get { return this.characterSettingList; }
		}

		public IxtadorPoint FirstAlignmentPoint
		{
			get { return this.firstAlignmentPoint; }
		}

		public float TextHeight
		{
			set { this.textHeight = value; }
		}

		public string StringItself
		{
			get { return this.stringItself; }
			set { this.stringItself = value; }
		}

		public float TextRotation
		{
			get { return this.textRotation; }
			set { this.textRotation = value; }
		}

		public float XScaleFactorWidth
		{
			set { this.xScaleFactorWidth = value; }
		}

		public float ObliqueAngle
		{
			set { this.obliqueAngle = value; }
		}

		public string TextStyleName
		{
			get { return this.textStyleName; }
			set { this.textStyleName = value; }
		}

		public int TextGenerationFlag
		{
			set { this.textGenerationFlag = value; }
		}

		public int HorizontalTextJustificationType
		{
			set { this.horizontalTextJustificationType = value; }
		}

		public IxtadorPoint SecondAlignmentPoint
		{
			get { return this.secondAlignmentPoint; }
		}

		public int VerticalTextJustificationType
		{
			set { this.verticalTextJustificationType = value; }
		}
		
		public IList<HatchPattern> HatchPatternList
		{
			get { return this.hatchPatternList; }
		}

		/// <summary>
		/// Stays 0 until CalculateLineHeight runs with a non-empty list.
		/// </summary>
		public float LineHeight
		{
			get { return this.maxAscent; }
		}
		#endregion Public Properties

		#region Constructor Methods

		public DxfText()
		{
			this.SetShapeType(DxfShapeType.Text);
			this.firstAlignmentPoint = new IxtadorPoint();
			this.secondAlignmentPoint = new IxtadorPoint();
			this.xScaleFactorWidth = 1.0F;
			this.textStyleName = "standard";
			this.characterSettingList = new List<CharacterSetting>();
			this.unavailableFonts = new List<string>();
			this.availableFonts = new List<string>();
		}
		#endregion Constructor Methods

		#region Private Methods

		/// <summary>
		/// An empty list gives a new default style with txt.shx. Otherwise the first style whose
		/// trimmed name matches ignoring case is taken. If none matches, textStyle keeps its
		/// earlier value, or gets the same default style when it has none yet.
		/// </summary>
		private void SetTextStyle(IList<Style> styles)
		{
			if (styles.Count == 0)
			{
				this.textStyle = new Style();
				this.textStyle.PrimaryFontFileName = "txt.shx";
			}
			else
			{
				foreach (Style style in styles)
				{
					if (style.Name.ToUpperInvariant().Trim() == this.TextStyleName.ToUpperInvariant().Trim())
					{
						this.textStyle = style;
						if (string.IsNullOrEmpty(this.textStyle.PrimaryFontFileName.Trim()))
						{
							this.textStyle.PrimaryFontFileName = "txt.shx";
						}
						break;
					}
				}
				if (this.textStyle == null)
				{
					this.textStyle = new Style();
					this.textStyle.PrimaryFontFileName = "txt.shx";
				}
			}
		}

		/// <summary>
		/// Appends one entry per character of currentText to characters, in order, all with the
		/// same font, style and height; null or empty text adds nothing. For example "AB" appends
		/// two entries, each with its own hatch clone.
		/// </summary>
		private void UpdateCharacterList(IList<CharacterSetting> characters, string currentText, string fontFileName, FontStyle fontStyle, double textHeight)
		{
			if (!string.IsNullOrEmpty(currentText))
			{
				for (int i = 0; i < currentText.Length; i++)
				{
					char characterToAdd = currentText[i];
					CharacterSetting characterSetting = new CharacterSetting();
					characterSetting.Character = characterToAdd;
					this.SetFontFaceName(characterSetting, fontFileName);
					characterSetting.HatchPatternList = HatchUtil.CreateDeepClone(this.hatchPatternList);
					characterSetting.FontStyle = fontStyle;
					characterSetting.TextHeight = (float) textHeight;
					characters.Add(characterSetting);
				}
			}
		}

		/// <summary>
		/// The name is trimmed and upper-cased first, and an empty name becomes TXT.SHX; the name
		/// must not be null, since Trim is called on it. For example " arial.ttf " becomes
		/// "ARIAL.TTF", has no ".SHX" and has ".TTF" at index 5, so it takes the TrueType branch.
		/// </summary>
		private void SetFontFaceName(CharacterSetting characterSetting, string fontFileName)
		{
			fontFileName = fontFileName.Trim();
			fontFileName = fontFileName.ToUpperInvariant();
			if (string.IsNullOrEmpty(fontFileName))
			{
				fontFileName = "TXT.SHX";
			}
			// IndexOf greater than 0 needs at least one character before the extension, so a name
			// that is only ".SHX" falls to the last branch. Shape fonts keep the file name as
			// their face name.
			if (fontFileName.IndexOf(".SHX", StringComparison.OrdinalIgnoreCase) > 0)
			{
				characterSetting.FontFaceName = fontFileName;
				// The two lists act as a cache: IsFontExist runs only for a name in neither list,
				// and a name already known to be missing still clears allFontsAvailable.
				if (!this.availableFonts.Contains(fontFileName))
				{
					if (this.unavailableFonts.Contains(fontFileName))
					{
						this.allFontsAvailable = false;
					}
					else
					{
						if (FileConversionUtil.IsFontExist(fontFileName))
						{
							this.availableFonts.Add(fontFileName);
						}
						else
						{
							this.unavailableFonts.Add(fontFileName);
							this.allFontsAvailable = false;
						}
					}
				}
			}
			else
			{
				// For TrueType files, a found font gets its face name from the file, while a
				// missing one keeps the file name as face name.
				if (fontFileName.IndexOf(".TTF", StringComparison.Ordinal) > 0)
				{
					if (this.availableFonts.Contains(fontFileName))
					{
						characterSetting.FontFaceName = FileConversionUtil.GetFontFaceNameFromFileName(fontFileName);
					}
					else
					{
						if (this.unavailableFonts.Contains(fontFileName))
						{
							characterSetting.FontFaceName = fontFileName;
							this.allFontsAvailable = false;
						}
						else
						{
							if (FileConversionUtil.IsFontExist(fontFileName))
							{
								characterSetting.FontFaceName = FileConversionUtil.GetFontFaceNameFromFileName(fontFileName);
								this.availableFonts.Add(fontFileName);
							}
							else
							{
								this.unavailableFonts.Add(fontFileName);
								characterSetting.FontFaceName = fontFileName;
								this.allFontsAvailable = false;
							}
						}
					}
				}
				else
				{
					// Any other name is used as the face name as it is, while the availability
					// lists are still checked and updated.
					if (!this.availableFonts.Contains(fontFileName))
					{
						if (!this.unavailableFonts.Contains(fontFileName))
						{
							if (FileConversionUtil.IsFontExist(fontFileName))
							{
								this.availableFonts.Add(fontFileName);
							}
							else
							{
								this.unavailableFonts.Add(fontFileName);
								this.allFontsAvailable = false;
							}
						}
						else
						{
							this.allFontsAvailable = false;
						}
					}
					characterSetting.FontFaceName = fontFileName;
				}
			}
		}
		#endregion Private Methods


		/// <summary>
		/// Returns true only if every font met during this call was found. Each call appends to
		/// Characters rather than replacing it.
		/// </summary>
		public bool ProcessMtext(IList<Style> styles, IList<string> availableFonts, IList<string> unavailableFonts)
		{
			// Reset first, so the result reflects only the fonts checked during this call.
			this.allFontsAvailable = true;
			this.unavailableFonts = unavailableFonts;
			this.availableFonts = availableFonts;
			this.SetTextStyle(styles);
			var textHeight = (double)this.textHeight;
			var fontName = this.textStyle.PrimaryFontFileName;

			this.UpdateCharacterList(characterSettingList, stringItself, fontName, textStyle.TextStyle, textHeight);
			return allFontsAvailable;
		}

		public string GenerateRtfString()
		{
			return new RtfGenerator().GenerateRtf(this.characterSettingList);
		}

		/// <summary>
		/// Stores the reference, not a copy; the clones are made later, per character, inside
		/// ProcessMtext.
		/// </summary>
		public void SetHatchPatternList(IList<HatchPattern> hatchPatternList)
		{
			this.hatchPatternList = hatchPatternList;
		}

		/// <summary>
		/// Reads only the first character's font face, style and height, lays out a single "A" in a
		/// native text handle and takes the ascent of its line; an empty list leaves LineHeight
		/// unchanged.
		/// </summary>
		public void CalculateLineHeight(IList<CharacterSetting> characters)
		{
			if (characters.Count > 0)
			{
				// The handle is released at the end of this block, so any code added between these
				// calls needs to reach ReleaseTextHandle.
				IntPtr textHandle = TextNativeMethods.CreateAndInitializeTextHandle();
				TextNativeMethods.FinishText(textHandle);
				TextNativeMethods.SetDefaults(textHandle);
				TextNativeMethods.SetFontFace(textHandle, characters[0].FontFaceName);
				TextNativeMethods.SetFontStyle(textHandle, characters[0].FontStyle);
				TextNativeMethods.SetTextHeight(textHandle, characters[0].TextHeight);
				TextNativeMethods.AppendCharacters(textHandle, "A");
				CharacterLineGapInfo[] extremes = TextUtil.GetCharacterLineGaps(textHandle);
				TextNativeMethods.FinishText(textHandle);
				TextNativeMethods.ReleaseTextHandle(textHandle);

				// Casting the ascent to float before dividing keeps the fraction: for example an
				// ascent of 250 with a scale of 100 gives 2.5 rather than 2.
				this.maxAscent = (float)extremes[0].Ascent / TextNativeMethods.IntegerScale;
			}
		}



	}
}
