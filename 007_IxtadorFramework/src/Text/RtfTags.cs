/*
 * Holds RTF control words as string constants for writing and parsing rich text. Verbatim strings
 * keep each backslash literal, so Bold is the two characters \ and b. The first block is standard
 * RTF, and the etl-prefixed block adds this framework's layout and hatch settings. Several tags
 * are prefixes of others, so matching must compare whole control words, not just their starting
 * text.
 */
namespace Ixtador.Framework.Text
{
	public sealed class RtfTags
	{
	    public const string Bold = @"\b";
	    public const string Italic = @"\i";
	    /// <summary>
	    /// Takes a font index N, as in \f0; it is also the start of TextHeight and FontTable.
	    /// </summary>
	    public const string FontNumber = @"\f";
	    /// <summary>
	    /// Size is in half-points, so \fs24 is 12 points.
	    /// </summary>
	    public const string TextHeight = @"\fs";
	    /// <summary>
	    /// Also the start of ParagraphDefaults.
	    /// </summary>
	    public const string Paragraph = @"\par";
        public const string FontTable = @"\fonttbl";
        public const string DefaultFont = @"\deff";
        public const string Info = @"\info";
        public const string Picture = @"\pict";
        public const string ColorTable = @"\colortbl";
	    public const string StyleSheet = @"\stylesheet";
	    /// <summary>
	    /// Resets paragraph formatting to its defaults.
	    /// </summary>
	    public const string ParagraphDefaults = @"\pard";
	    /// <summary>
	    /// Tab stop in twips from the left margin, so \tx720 sits half an inch in.
	    /// </summary>
	    public const string IndentPosition = @"\tx";
	    public const string Tab = @"\tab";
        public const string AlignVerticalTop = @"\vertalt";
        public const string AlignVerticalBottom = @"\vertalb";
        public const string AlignVerticalCenter = @"\vertalc";
        public const string AlignHorizontalLeft = @"\ql";
        public const string AlignHorizontalRight = @"\qr";
        public const string AlignHorizontalCenter = @"\qc";
        public const string UnicodeOfCharacter = @"\u";
        public const string SkipNumberOfCharacter = @"\uc";
        /// <summary>
        /// \' escapes one byte as two hex digits, and 3f is the question mark.
        /// </summary>
        public const string HexadecimalValueOfQuestionMark = @"\'3f";
        public const string HexadecimalValueToIgnoreQuestionMark = "3f";
        /// <summary>
        /// Followed by the ANSI code page number.
        /// </summary>
        public const string AnsiCodePage = @"\ansicpg";
        public const string Subscript = @"\sub";
        public const string Superscript = @"\super";
        public const string NoScript = @"\nosupersub";
        public const string SuperscriptAsHalfPoints = @"\up";
        public const string SubscriptAsHalfPoints = @"\dn";
        /// <summary>
        /// Spacing is in quarter-points; this tag is also the start of CharacterExpandTwips, which
        /// gives spacing in twips.
        /// </summary>
        public const string CharacterExpand = @"\expnd";
        public const string CharacterExpandTwips = @"\expndtw";
        /// <summary>
        /// Followed by a size in half-points above which character pairs are kerned; 0 turns
        /// kerning off.
        /// </summary>
        public const string Kerning = @"\kerning";

        // Extended text formatting tags
        public const string IxtadorIncludeBorder = @"\etlincludeborder";
        public const string IxtadorFractionalTextHeight = @"\etlfractionaltextheight";
        public const string IxtadorCharacterExpand = @"\etlcharexpand";
        public const string IxtadorCharacterRotate = @"\etlcharrotate";
        public const string IxtadorCharacterScaleX = @"\etlcharscalex";
        public const string IxtadorCharacterScaleY = @"\etlcharscaley";
        public const string IxtadorCharacterObliqueAngle = @"\etlcharoblique";
        public const string IxtadorCharacterBackward = @"\etlcharbackward";
        public const string IxtadorCharacterUpsideDown = @"\etlcharupsidedown";
        public const string IxtadorSuperscriptOffsetScale = @"\etlsuperoffset";
        public const string IxtadorSuperscriptScale = @"\etlsuperscale";
        public const string IxtadorSubscriptOffsetScale = @"\etlsuboffset";
        public const string IxtadorSubscriptScale = @"\etlsubscale";

        /// <summary>
        /// The \* marks an ignorable destination, so readers that do not know the word skip its
        /// whole group.
        /// </summary>
        public const string IxtadorHatchTable = @"\*\etlhatchtable";

        public const string IxtadorHatchNumber = @"\etlhatchnumber";
        public const string IxtadorHatchClear = @"\etlhatchclear";

        public const string IxtadorHatchList = @"\etlhatchlist";
        /// <summary>
        /// Prefix of nine of the ten tags after it, so whole-word matching matters here.
        /// </summary>
        public const string IxtadorHatchLine = @"\etlhatchline";
        public const string IxtadorHatchLineSpace = @"\etlhatchlinespace";
        public const string IxtadorHatchLineBorderGap = @"\etlhatchlinebordergap";
        public const string IxtadorHatchLineBorderGapDirection = @"\etlhatchbordergapdirection";
        public const string IxtadorHatchLineAngle = @"\etlhatchlineangle";
        public const string IxtadorHatchLineBaseX = @"\etlhatchlinebasex";
        public const string IxtadorHatchLineBaseY = @"\etlhatchlinebasey";
        public const string IxtadorHatchLineStyle = @"\etlhatchlinestyle";
        public const string IxtadorHatchLineOffsetAlgorithm = @"\etlhatchlineoffsetalgorithm";
        public const string IxtadorHatchLineCornerStyle = @"\etlhatchlinecornerstyle";
        public const string IxtadorHatchLineWithOffset = @"\etlhatchlinewithOffset";
        /// <summary>
        /// Prefix of all eleven hatch offset tags after it.
        /// </summary>
        public const string IxtadorHatchOffset = @"\etlhatchoffset";
        public const string IxtadorHatchOffsetGap = @"\etlhatchoffsetgap";
        public const string IxtadorHatchOffsetAlgorithm = @"\etlhatchoffsetalgorithm";
        public const string IxtadorHatchOffsetCornerStyle = @"\etlhatchoffsetcornerstyle";
        public const string IxtadorHatchOffsetStyle = @"\etlhatchoffsetstyle";
        public const string IxtadorHatchOffsetInOut = @"\etlhatchoffsetinout";
        public const string IxtadorHatchOffsetInCount = @"\etlhatchoffsetincount";
        public const string IxtadorHatchOffsetInGap = @"\etlhatchoffsetingap";
        public const string IxtadorHatchOffsetOutCount = @"\etlhatchoffsetoutcount";
        public const string IxtadorHatchOffsetOutGap = @"\etlhatchoffsetoutgap";
        public const string IxtadorHatchOffsetInOutAlgorithm = @"\etlhatchoffsetinoutalgorithm";
        public const string IxtadorHatchOffsetInOutCornerStyle = @"\etlhatchoffsetinoutcornerstyle";
        /// <summary>
        /// Prefix of the helix gap, algorithm, corner style and style tags.
        /// </summary>
        public const string IxtadorHatchHelix = @"\etlhatchhelix";
        public const string IxtadorHatchHelixGap = @"\etlhatchhelixgap";
        public const string IxtadorHatchHelixAlgorithm = @"\etlhatchhelixalgorithm";
        public const string IxtadorHatchHelixCornerStyle = @"\etlhatchhelixcornerstyle";
        public const string IxtadorHatchHelixStyle = @"\etlhatchhelixstyle";

        /// <summary>
        /// An ignorable destination like the hatch table, so readers that lack it skip the group.
        /// </summary>
        public const string IxtadorExtendedProperties = @"\*\etlextended";

        // This tag is something like "\etlvariable<number><value>". Number is used to identify
        // this variable content as one of the variables in the RTF header. When the TextShape
        // with the RTF text is re-evaluated, the tools replace the content between "}" and "\etlvariable<number>"
        // with the corresponding value in RTF header which is <value>.
        public const string IxtadorVariable = @"\*\etlvariable";
	}
}
