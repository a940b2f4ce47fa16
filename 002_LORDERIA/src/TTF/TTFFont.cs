using System;
using System.Drawing;

namespace LORDERIA.TTF
{
    /// <summary>
    /// Wraps TTF functionality
    /// </summary>
    public class TTFFont
    {
        private string faceName;
        private Font fnt;
        private FontStyle style;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fontFilePath">the full path to the TrueType font</param>
        public TTFFont(string fontFilePath)
        {
            faceName = TTFUtil.CreateFontFaceNameFromTtfFile(fontFilePath);
            style = TTFUtil.CreateFontStyleFromTtfFile(fontFilePath);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fontFaceName">the face name of the font</param>
        /// <param name="fontStyle">the style to apply to the typeface</param>
        public TTFFont(string fontFaceName, FontStyle fontStyle)
        {
            faceName = fontFaceName;
            style = fontStyle;
        }

        /// <summary>
        /// Creates a Font specified in the System.Drawing assembly.
        /// </summary>
        /// <returns>a Font</returns>
        public Font CreateFont()
        {
            Font d;
            try
            {
                // The font is built once and reused. A failed build leaves it null, so the next
                // call tries again.
                if (fnt == null)
                {
                    // Checking the face first avoids the Font constructor quietly substituting a
                    // default family for a name that isn't installed. An unknown face makes this
                    // method return null.
                    if (TTFUtil.FontExists(faceName))
                    {
                        fnt = new Font(faceName, 72, style, GraphicsUnit.Inch);
                    }
                }
                d = fnt;
            }
            catch
            {
                d = null;
            }
            return d;
        }

        /// <summary>
        /// Get the line spacing in pixels with the maximum height being passed as 
        /// an argument.
        /// </summary>
        /// <param name="height">the height to be applied to each glyph when calculating 
        /// line spacing</param>
        /// <returns>the distance between line spacing in pixels</returns>
        public double GetLineSpacing(double height)
        {
            TTFDataStructures.FIXED eM11;
            eM11.fract = 0;
            eM11.val = 1;
            TTFDataStructures.FIXED zero;
            zero.fract = 0;
            zero.val = 0;
            // This is the identity transform. Each FIXED is val + fract/65536, so eM11 and eM22
            // are 1.0 and eM12 and eM21 are 0.
            TTFDataStructures.MAT2 mat2 = new TTFDataStructures.MAT2();
            mat2.eM11 = eM11;
            mat2.eM22 = eM11;
            mat2.eM12 = zero;
            mat2.eM21 = zero;
            Font f = this.CreateFont();
            if (f == null)
            {
                throw new InvalidOperationException("The font could not be created.");
            }
            IntPtr dc = TTFUtil.CreateDC("DISPLAY", null, null, IntPtr.Zero);
            TTFDataStructures.GLYPHMETRICS gm = new TTFDataStructures.GLYPHMETRICS();
            IntPtr hfont = f.ToHfont();
            IntPtr sh = TTFUtil.SelectObject(dc, hfont);
            // A buffer size of 0 with no buffer makes the call fill only the glyph metrics, not
            // the outline.
            TTFUtil.GetGlyphOutline(dc, (uint)'A', (uint)TTFUtil.GGO_NATIVE, out gm, 0, IntPtr.Zero, ref mat2);
            // The ratio scales by the black-box height of 'A'. For example, height 2.5 over a
            // 500-unit box gives 0.005.
            double _ratio = height / (double)gm.gmBlackBoxY;
            // The previous object goes back into the DC before the DC and the font handle are
            // deleted. A font still selected into a DC should not be deleted.
            TTFUtil.SelectObject(dc, sh);
            TTFUtil.DeleteDC(dc);
            TTFUtil.DeleteObject(hfont);
            // The family line spacing is in design units, so it is scaled by the same ratio.
            return f.FontFamily.GetLineSpacing(style) * _ratio;
        }

        public string TTFFaceName
        {
            get { return faceName; }
            set { faceName = value; fnt = null; }
        }

        public FontStyle TTFStyle
        {
            get { return style; }
            set { style = value; fnt = null; }
        }
    }
}
