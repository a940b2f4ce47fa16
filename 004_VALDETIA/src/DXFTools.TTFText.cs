/*
 * Turns text strings into scaled vector outlines through Windows GDI and places them by alignment
 * code. TextInfo carries one run's font name, style, size and layout fields, and resolves a .ttf
 * file name into a face name and style. TTFFont holds a face name and style, and lazily builds a
 * GDI+ Font that is used to measure line spacing. TTFText selects a 2048-unit LOGFONT into a
 * display DC, reads each character's GGO_NATIVE outline, scales it so the glyph 'A' maps to the
 * requested height, and returns one LORDERIAPolyDraw per character. GetOutlines lays glyphs left
 * to right and fills the loose and tight boxes on its first successful pass; GetOutLinesBackward
 * mirrors X; GetOutLinesAI centres each glyph and stacks them downward. The static style reader
 * parses a font file's OS/2 table, and the alignment helper shifts a start point by attachment
 * code.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml.Serialization;
using System.Globalization;

namespace VALDETIA
{
    partial class DXFTools
    {
        /// <summary>
        /// Plain data holder for one text run. The constructor leaves startOffset, looseBound and
        /// tightBound at their defaults, sets originY to 0, and sets entityList and insertionPoint
        /// to null; callers fill the rest.
        /// </summary>
        public class TextInfo
        {
            /// <summary>
            /// Requested text height, stored as given.
            /// </summary>
            public double height;
            public double width;
            public FontStyle style;
            public string fontName;
            public string text;
            /// <summary>
            /// Taken from the constructor's freshLine argument.
            /// </summary>
            public bool newLine;
            public double originY;
            public double startOffset;
            public LORDERIAPointEx insertionPoint;
            /// <summary>
            /// Starts null; the constructor creates no list.
            /// </summary>
            public ArrayList entityList;
            public Boundary looseBound;
            public Boundary tightBound;

            /// <summary>
            /// The test is case-insensitive because of ToLower. "romans.shx", "ROMANS.SHX" and
            /// "TXT" all match, while a bare face name such as "Arial" does not. ".shx" can appear
            /// anywhere after the first character, not only at the end.
            /// </summary>
            public bool IsSHXFont
            {
                get
                {
                    // IndexOf > 0 requires at least one character before ".shx", so a name that is
                    // only ".shx" does not count.
                    return (fontName.ToLower() == "txt" || fontName.ToLower().IndexOf(".shx") > 0);
                }
            }

            /// <summary>
            /// "arial.ttf" matches, but a face name given without an extension, such as "Arial",
            /// does not, even when that face is TrueType. GetFontFaceName and GetFontStyle use the
            /// same test.
            /// </summary>
            public bool IsTTFFont
            {
                get
                {
                    return (fontName.ToLower().IndexOf(".ttf") > 0);
                }
            }

            /// <summary>
            /// Copies the arguments as they are; no font lookup or file access happens here.
            /// </summary>
            public TextInfo(string fontFaceName, FontStyle fontStyle, string textString, double textHeight, double textWidth, bool freshLine)
            {
                this.height = textHeight;
                this.width = textWidth;
                this.style = fontStyle;
                this.fontName = fontFaceName;
                this.text = textString;
                this.newLine = freshLine;
                this.entityList = null;
                this.insertionPoint = null;
                this.originY = 0;
            }

            /// <summary>
            /// For a .ttf name the face name is read from the file, so "arial.ttf" resolves through
            /// windir\Fonts\arial.ttf. Any other name is returned unchanged and treated as a face
            /// name.
            /// </summary>
            public string GetFontFaceName()
            {
                // The font file is looked up only in the Windows Fonts folder, by fontName.
                string systemFonts = Environment.GetEnvironmentVariable("windir") + "\\Fonts\\";

                // Same test as IsTTFFont, repeated inline.
                if (fontName.ToLower().IndexOf(".ttf") > 0)
                {
                    string path = systemFonts + this.fontName;
                    return TTFUtil.CreateFontFaceNameFromTtfFile(path);
                }
                else
                    return fontName;
            }

            /// <summary>
            /// Mirrors GetFontFaceName: the same path rule and the same .ttf test decide whether
            /// the style comes from the file or from the stored field.
            /// </summary>
            public FontStyle GetFontStyle()
            {
                string systemFonts = Environment.GetEnvironmentVariable("windir") + "\\Fonts\\";

                if (fontName.ToLower().IndexOf(".ttf") > 0)
                {
                    string path = systemFonts + this.fontName;
                    // For .ttf names the style comes from the file's OS/2 table, and the stored
                    // style is ignored.
                    return TTFUtil.CreateFontStyleFromTtfFile(path);
                }
                else
                    return style;
            }
        }

        /// <summary>
        /// Pairs a face name with a FontStyle. Once CreateFont has built fnt, later changes to
        /// TTFFaceName or TTFStyle do not affect the cached Font, although the outline methods of
        /// TTFText read the new values directly.
        /// </summary>
        public class TTFFont
        {
            private string faceName;
            private FontStyle style;
            /// <summary>
            /// Built on first use by CreateFont and reused afterwards, including by GetLineSpacing.
            /// </summary>
            private Font fnt;

            public string TTFFaceName
            {
                get { return faceName; }
                set { faceName = value; }
            }

            public FontStyle TTFStyle
            {
                get { return style; }
                set { style = value; }
            }

            public TTFFont(string fontFaceName, FontStyle fontStyle)
            {
                faceName = fontFaceName;
                style = fontStyle;
            }

            /// <summary>
            /// Reads both values from the same file; each helper opens the file on its own.
            /// </summary>
            public TTFFont(string fontFilePath)
            {
                faceName = TTFUtil.CreateFontFaceNameFromTtfFile(fontFilePath);
                style = TTFUtil.CreateFontStyleFromTtfFile(fontFilePath);
            }

            /// <summary>
            /// Builds the font at 72 with GraphicsUnit.Inch, that is, at 72 inches.
            /// </summary>
            public Font CreateFont()
            {
                try
                {
                    if (fnt == null)
                    {
                        // Only an installed face is passed to the Font constructor, so no
                        // substitute family is cached under this face name.
                        if (TTFUtil.FontExists(faceName))
                        {
                            // The font is created once and cached in fnt. If the face is not
                            // installed, fnt stays null and null is returned; any exception is
                            // also swallowed into a null return.
                            fnt = new Font(faceName, 72, style, System.Drawing.GraphicsUnit.Inch);
                        }
                    }

                    return this.fnt;
                }
                catch
                {
                }

                return null;
            }

            /// <summary>
            /// Returns the family's line spacing scaled to the requested text height. The scale is
            /// the ratio of height to the black-box height of 'A' in the cached Font.
            /// </summary>
            public double GetLineSpacing(double height)
            {
                MAT2 matrix;

                // The identity transform: eM11 and eM22 are the fixed-point value 1.0 (val 1,
                // fract 0) and the off-diagonals are 0, so glyph metrics come back untransformed.
                matrix = new MAT2();
                FIXED one;
                FIXED zero;

                one.fract = 0;
                one.val = 1;
                zero.fract = 0;
                zero.val = 0;
                matrix.eM11 = one;
                matrix.eM22 = one;
                matrix.eM12 = zero;
                matrix.eM21 = zero;

                IntPtr hdc = TTFUtil.CreateDC("DISPLAY", null, null, System.IntPtr.Zero);
                // This local shadows the field but holds the same cached Font that CreateFont
                // returns.
                Font fnt = CreateFont();
                GLYPHMETRICS gm;
                gm = new GLYPHMETRICS();
                // ToHfont creates a new GDI handle, which is released below with DeleteObject once
                // it is deselected. If CreateFont returns null, this line throws.
                IntPtr fontHandle = fnt.ToHfont();
                IntPtr oldFont = TTFUtil.SelectObject(hdc, fontHandle);

                // Format 2u is GGO_NATIVE. Only the metrics for 'A' are wanted here, so no buffer
                // is passed.
                TTFUtil.GetGlyphOutline(hdc, (uint)65, 2u, out gm, 0, IntPtr.Zero, ref matrix);
                // The scale maps the black-box height of 'A' to the requested text height. For
                // example, height 10 with gmBlackBoxY 1400 gives about 0.00714, and a line spacing
                // of 2355 then becomes about 16.8.
                double scale = height / gm.gmBlackBoxY;
                // The previous font is reselected before the DC and handle are deleted, because a
                // GDI object should not be deleted while it is selected into a DC.
                TTFUtil.SelectObject(hdc, oldFont);
                TTFUtil.DeleteDC(hdc);
                TTFUtil.DeleteObject(fontHandle);
                // The line spacing is taken from the family in design units and multiplied by the
                // 'A'-based scale, so it tracks the same size the outlines use.
                return (double)fnt.FontFamily.GetLineSpacing(this.style) * scale;
            }
        };

        public partial class TTFText
        {
            /// <summary>
            /// On by default, so every outline method loads the kerning table unless AutoKerning is
            /// set to false first.
            /// </summary>
            bool kerning = true;
            /// <summary>
            /// Extra gap added after each glyph's advance in the horizontal layouts.
            /// </summary>
            double interCharSpacing;
            TTFFont font;
            string txtString;
            /// <summary>
            /// Written by GetOutlines on its first successful pass: the Y range equals the loose
            /// box, and X is trimmed to the first glyph's left bearing and the last glyph's ink.
            /// </summary>
            Boundary tightBoundary;
            /// <summary>
            /// Written by GetOutlines: xmax sums every glyph's advance, and ymax and ymin follow
            /// the highest glyph top and lowest glyph bottom.
            /// </summary>
            Boundary looseBoundary;
            /// <summary>
            /// Target size in output units; every outline coordinate is multiplied by height
            /// divided by a metric of 'A'.
            /// </summary>
            double height;
            /// <summary>
            /// Becomes true at the end of GetOutlines' first full pass. After that, all box updates
            /// are skipped on later calls.
            /// </summary>
            bool boundCalculated;

            public TTFFont CharFont
            {
                get { return font; }
            }

            public string TextString
            {
                get { return txtString; }
            }

            public double CharHeight
            {
                get { return height; }
            }

            public bool AutoKerning
            {
                get { return kerning; }
                set
                {
                    kerning = value;
                }
            }

            /// <summary>
            /// Shares the given TTFFont instance, including its cached Font.
            /// </summary>
            public TTFText(TTFFont fnt, string text, double textHeight)
            {
                this.font = fnt;
                this.txtString = text;
                this.height = textHeight;
            }

            /// <summary>
            /// Builds a private TTFFont from the face name and style; nothing is looked up until an
            /// outline or metric is requested.
            /// </summary>
            public TTFText(string fontFaceName, FontStyle fontStyle, string text, double textHeight)
            {
                font = new TTFFont(fontFaceName, fontStyle);
                this.txtString = text;
                this.height = textHeight;
            }

            /// <summary>
            /// The boxes are computed lazily the first time and then returned as stored until
            /// boundCalculated is reset.
            /// </summary>
            public Boundary GetTightBoundingBox()
            {
                if (!this.boundCalculated)
                    RecalculateBoundingBox();

                return this.tightBoundary;
            }

            public Boundary GetLooseBoundingBox()
            {
                if (!this.boundCalculated)
                    RecalculateBoundingBox();

                return this.looseBoundary;
            }

            /// <summary>
            /// Returns the outline mirrored along the Y axis
            /// (X coordinates are negated).
            /// </summary>
            /// <returns></returns>
            public ArrayList GetOutLinesBackward()
            {
                // Receives one LORDERIAPolyDraw per character, including glyphs without contours,
                // so on success its count equals txtString.Length. Any exception inside the try
                // replaces it with null.
                ArrayList list = new ArrayList();
                IntPtr lpvData = new IntPtr(0);
                double xShift = 0;
                TEXTMETRIC tm;
                tm = new TEXTMETRIC();
                GLYPHMETRICS gm;
                gm = new GLYPHMETRICS();
                MAT2 matrix;
                matrix = new MAT2();
                FIXED one;
                FIXED zero;

                // Builds the identity MAT2 from fixed-point 1.0 and 0, so GetGlyphOutline returns
                // outlines in their natural orientation.
                one.fract = 0;
                one.val = 1;
                zero.fract = 0;
                zero.val = 0;
                matrix.eM11 = one;
                matrix.eM22 = one;
                matrix.eM12 = zero;
                matrix.eM21 = zero;

                // Every outline is read from a display DC. The DC and the font handle created
                // below are released in the finally block.
                IntPtr hdc = TTFUtil.CreateDC("DISPLAY", null, null, System.IntPtr.Zero);
                LOGFONT lf;
                lf = new LOGFONT();

                //load the typeface
                lf.lfHeight = 2048;
                // A positive lfHeight asks GDI to match the cell height, so outline coordinates
                // come back in a 2048-unit space that scale then maps to height.
                lf.lfFaceName = this.font.TTFFaceName;
                if ((this.font.TTFStyle & FontStyle.Italic) == FontStyle.Italic)
                    lf.lfItalic = 1;

                // Weight 1000 is the top of the LOGFONT range. Underline and Strikeout in TTFStyle
                // are not carried into lf.
                if ((this.font.TTFStyle & FontStyle.Bold) == FontStyle.Bold)
                    lf.lfWeight = 1000;

                IntPtr fontHandle = TTFUtil.CreateFontIndirect(ref lf);
                IntPtr oldFont = TTFUtil.SelectObject(hdc, fontHandle);
                TTFUtil.GetTextMetrics(hdc, ref tm);

                //load the kerning table
                KerningPair[] kerningPairs = null;
                // With AutoKerning off, kerningPairs stays null, and the pair loop below is
                // skipped because it also tests kerning.
                if (kerning)
                {
                    // The first call with a null buffer returns the pair count, and the second
                    // fills an array of exactly that size.
                    int bufLength = TTFUtil.GetKerningPairs(hdc, 0, null);
                    kerningPairs = new KerningPair[bufLength];
                    TTFUtil.GetKerningPairs(hdc, bufLength, kerningPairs);
                }

                try
                {
                    // This call passes no buffer, so only gm is filled, with the metrics of 'A'
                    // that set the scale.
                    TTFUtil.GetGlyphOutline(hdc, (uint)65, 2u, out gm, 0, lpvData, ref matrix);
                    // Divides by the fractional part of the glyph origin's Y for 'A' (code 65); a
                    // zero there falls back to the same scale GetOutlines uses.
                    double scale = height / gm.gmptGlyphOrigin.y.fract;
                    if (gm.gmptGlyphOrigin.y.fract == 0)
                        scale = height / 2048;
                    // Byte sizes of the native records, used to step through the outline buffer.
                    int polygonHeaderSize = Marshal.SizeOf(typeof(TTPOLYGONHEADER));
                    int curveHeaderSize = Marshal.SizeOf(typeof(TTPOLYCURVEHEADER));
                    int pointFxSize = Marshal.SizeOf(typeof(POINTFX));

                    // Iterates over UTF-16 code units; each one is passed to GetGlyphOutline as
                    // its own character code.
                    for (int index = 0; index < txtString.Length; index++)
                    {
                        LORDERIAPolyDraw polyDraw = new LORDERIAPolyDraw();
                        ArrayList alPts = new ArrayList();
                        int ch = (int)txtString[index];
                        // Two-pass GetGlyphOutline: the first call with no buffer returns the byte
                        // size, then the buffer is allocated and filled. A glyph with no outline,
                        // such as a space, returns 0, so the polygon loop is skipped and only the
                        // advance is applied.
                        lpvData = IntPtr.Zero;
                        int nSize = (int)TTFUtil.GetGlyphOutline(hdc, (uint)ch, 2u, out gm, 0, lpvData, ref matrix);
                        lpvData = Marshal.AllocHGlobal(nSize);
                        nSize = (int)TTFUtil.GetGlyphOutline(hdc, (uint)ch, 2u, out gm, (uint)nSize, lpvData, ref matrix);
                        // Stays 0 in this method, so Y values are only scaled.
                        double yShift = 0;

                        // Kerning compares UTF-16 code units cast to short against the pair table;
                        // only the first matching pair is applied.
                        if (index > 0 && kerning)
                        {
                            foreach (KerningPair kp in kerningPairs)
                                if ((kp.wFirst == (short)txtString[index - 1])
                                    &&
                                    (kp.wSecond == (short)txtString[index]))
                                {
                                    // Kern amounts are in the same 2048-unit space as the
                                    // outlines, so scaling them by the same factor keeps them in
                                    // output units before they are added to the running X offset.
                                    xShift += ((double)kp.iKernAmount) * scale;
                                    break;
                                }
                        }

                        int offset = 0;
                        // The GGO_NATIVE buffer is a run of TTPOLYGONHEADER blocks, each cb bytes
                        // long. Inside each block, TTPOLYCURVEHEADER records are followed by cpfx
                        // POINTFX values.
                        while (offset < nSize)
                        {
                            // Each contour block begins with a TTPOLYGONHEADER holding its byte
                            // length and start point.
                            TTPOLYGONHEADER polyGonHeader = (TTPOLYGONHEADER)Marshal.PtrToStructure(new IntPtr(lpvData.ToInt64() + offset), typeof(TTPOLYGONHEADER));
                            // Only the integer part of each fixed-point coordinate is used; the
                            // fract part is dropped.
                            double xpos = polyGonHeader.pfxStart.x.val;
                            double ypos = polyGonHeader.pfxStart.y.val;
                            LORDERIAPointEx contourStart = new LORDERIAPointEx();
                            // The shifted X is negated. With scale 0.01, xShift 5 and xpos 300, X
                            // becomes -(3 + 5) = -8, so the string runs toward negative X.
                            contourStart.X = (-1) * ((double)(scale * xpos) + xShift);
                            contourStart.Y = (double)(scale * ypos) - yShift;
                            contourStart.PointType = EN_PointType.POINT;
                            // The contour start is tagged POINT, which separates it from the
                            // previous contour in the same point list.
                            alPts.Add(contourStart);

                            // cb counts the header too, so iEndPoly is the end of the whole
                            // contour block.
                            int iEndPoly = offset + polyGonHeader.cb;
                            offset += polygonHeaderSize;

                            while (offset < iEndPoly)
                            {
                                TTPOLYCURVEHEADER polyCurveHeader = (TTPOLYCURVEHEADER)Marshal.PtrToStructure(new IntPtr(lpvData.ToInt64() + offset), typeof(TTPOLYCURVEHEADER));
                                offset += curveHeaderSize;

                                // Type 1 is a run of straight segments and type 2 a quadratic
                                // spline run. Any other type is only logged.
                                switch (polyCurveHeader.wType)
                                {
                                    case 1 : //TT_PRIM_LINE
                                        // Each POINTFX is the end point of one straight segment
                                        // from the previous point.
                                        for (int j = 0; j < polyCurveHeader.cpfx; j++)
                                        {
                                            LORDERIAPointEx curvePoint = new LORDERIAPointEx();
                                            POINTFX pntFx = (POINTFX)Marshal.PtrToStructure(new IntPtr(lpvData.ToInt64() + offset), typeof(POINTFX));
                                            curvePoint.X = (-1) * (xShift + scale * pntFx.x.val);
                                            curvePoint.Y = (double)(scale * pntFx.y.val) - yShift;
                                            curvePoint.PointType = EN_PointType.LINETO;
                                            alPts.Add(curvePoint);
                                            offset += pointFxSize;
                                        }
                                        break;
                                    case 2 : //TT_PRIM_QSPLINE
                                        // Every point of a spline run is first tagged off-curve;
                                        // after the loop, the last one is retagged on-curve
                                        // because it ends the run.
                                        for (int j = 0; j < polyCurveHeader.cpfx; j++)
                                        {
                                            LORDERIAPointEx curvePoint = new LORDERIAPointEx();
                                            POINTFX pntFx = (POINTFX)Marshal.PtrToStructure(new IntPtr(lpvData.ToInt64() + offset), typeof(POINTFX));
                                            curvePoint.X = (-1) * (xShift + scale * pntFx.x.val);
                                            curvePoint.Y = (double)(scale * pntFx.y.val) - yShift;
                                            curvePoint.PointType = EN_PointType.OFFCURVE_QSPLINETO;
                                            alPts.Add(curvePoint);
                                            offset += pointFxSize;
                                        }

                                        ((LORDERIAPointEx)alPts[alPts.Count - 1]).PointType = EN_PointType.ONCURVE_QSPLINETO;
                                        break;
                                    default:
                                        Console.WriteLine("GetOutlines(): curveType = " + polyCurveHeader.wType.ToString());
                                        break;
                                }
                            }
                        }

                        // Holds every contour of this character; contours start at POINT-type
                        // entries.
                        polyDraw.PointList = alPts;
                        list.Add(polyDraw);
                        // The advance uses gmCellIncX of the glyph just read. interCharSpacing is
                        // never assigned in the shown code, so it stays 0.
                        xShift += (double)(gm.gmCellIncX * scale + interCharSpacing);
                        // An exception thrown before this line leaks the buffer.
                        Marshal.FreeHGlobal(lpvData);
                    }
                }
                catch (Exception ex)
                {
                    // A failure discards the partial result, so callers get null rather than an
                    // incomplete outline list.
                    list = null;
                    Console.WriteLine("LOGOWriter.WriteTtfString() : " + ex.Message);
                }
                finally
                {
                    // Runs on success and failure alike: the previous font is reselected, then the
                    // DC and the created font are deleted.
                    TTFUtil.SelectObject(hdc, oldFont);
                    TTFUtil.DeleteDC(hdc);
                    TTFUtil.DeleteObject(fontHandle);
                }
                return list;
            }

            /// <summary>
            /// Returns outline of the text with every character centred
            /// horizontally and the characters stacked from top to bottom.
            /// </summary>
            /// <returns></returns>

            public ArrayList GetOutLinesAI()
            {
                // nop is set to true and is not changed in this method, so every glyph is centred
                // on X = 0 and glyphs are stacked downward.
                bool nop = true;
                ArrayList list = new ArrayList();
                IntPtr lpvData = new IntPtr(0);
                double xShift = 0;
                double yShift = 0;

                TEXTMETRIC tm;
                tm = new TEXTMETRIC();
                GLYPHMETRICS gm;
                gm = new GLYPHMETRICS();
                MAT2 matrix;
                matrix = new MAT2();
                FIXED one;
                FIXED zero;
                KerningPair[] kerningPairs = null;

                one.fract = 0;
                one.val = 1;
                zero.fract = 0;
                zero.val = 0;
                matrix.eM11 = one;
                matrix.eM22 = one;
                matrix.eM12 = zero;
                matrix.eM21 = zero;
                IntPtr hdc = TTFUtil.CreateDC("DISPLAY", null, null, System.IntPtr.Zero);
                LOGFONT lf;
                lf = new LOGFONT();

                //load the typeface
                lf.lfHeight = 2048;
                lf.lfFaceName = font.TTFFaceName;
                if ((font.TTFStyle & FontStyle.Italic) == FontStyle.Italic)
                    lf.lfItalic = 1;

                if ((font.TTFStyle & FontStyle.Bold) == FontStyle.Bold)
                    lf.lfWeight = 1000;

                IntPtr fontHandle = TTFUtil.CreateFontIndirect(ref lf);
                IntPtr oldFont = TTFUtil.SelectObject(hdc, fontHandle);
                TTFUtil.GetTextMetrics(hdc, ref tm);
                OUTLINETEXTMETRIC otm;
                otm = new OUTLINETEXTMETRIC();
                // otm supplies the ascent and leading values that place the first glyph and the
                // vertical step between glyphs.
                TTFUtil.GetOutlineTextMetrics(hdc, (uint)Marshal.SizeOf(otm), ref otm);

                //load the kerning table
                if (kerning)
                {
                    int bufLength = TTFUtil.GetKerningPairs(hdc, 0, null);
                    kerningPairs = new KerningPair[bufLength];
                    TTFUtil.GetKerningPairs(hdc, bufLength, kerningPairs);
                }

                try
                {
                    TTFUtil.GetGlyphOutline(hdc, (uint)65, 2u, out gm, 0, lpvData, ref matrix);
                    // Same scale source as the other outline methods: the requested height over
                    // the Y field of the glyph origin of 'A'.
                    double scale = height / gm.gmptGlyphOrigin.y.fract;
                    int polygonHeaderSize = Marshal.SizeOf(typeof(TTPOLYGONHEADER));
                    int curveHeaderSize = Marshal.SizeOf(typeof(TTPOLYCURVEHEADER));
                    int pointFxSize = Marshal.SizeOf(typeof(POINTFX));

                    // The first glyph is lowered by ascent plus internal leading plus half the
                    // external leading, scaled. For example, 1800 + 300 + 100 / 2 = 2150 (integer
                    // division) at scale 0.005 gives yShift 10.75.
                    if (nop)
                        yShift = (double)(otm.otmAscent + otm.otmTextMetrics.tmInternalLeading + otm.otmTextMetrics.tmExternalLeading / 2) * scale;
                    else
                        yShift = 0;

                    for (int index = 0; index < txtString.Length; index++)
                    {
                        LORDERIAPolyDraw polyDraw = new LORDERIAPolyDraw();
                        ArrayList alPts = new ArrayList();
                        int ch = (int)txtString[index];
                        lpvData = IntPtr.Zero;
                        int nSize = (int)TTFUtil.GetGlyphOutline(hdc, (uint)ch, 2u, out gm, 0, lpvData, ref matrix);
                        lpvData = Marshal.AllocHGlobal(nSize);
                        nSize = (int)TTFUtil.GetGlyphOutline(hdc, (uint)ch, 2u, out gm, (uint)nSize, lpvData, ref matrix);

                        // The offset is recomputed for each glyph, not accumulated. With origin x
                        // 100, black box 1000 and scale 0.01, xShift is -6, so ink spanning 1 to
                        // 11 is moved to -5 to 5.
                        if (nop)
                            xShift = (double)(-1) * (double)(gm.gmptGlyphOrigin.x.fract + gm.gmBlackBoxX / 2) * scale;
                        else
                            yShift = 0;

                        // With nop true this block does not run, so no kerning is applied to
                        // stacked glyphs.
                        if (index > 0 && !nop && kerning)
                        {
                            foreach (KerningPair kp in kerningPairs)
                                if ((kp.wFirst == (short)txtString[index - 1])
                                    &&
                                    (kp.wSecond == (short)txtString[index]))
                                {
                                    xShift += ((double)kp.iKernAmount) * scale;
                                    break;
                                }
                        }

                        int offset = 0;

                        while (offset < nSize)
                        {
                            TTPOLYGONHEADER polyGonHeader = (TTPOLYGONHEADER)Marshal.PtrToStructure(new IntPtr(lpvData.ToInt64() + offset), typeof(TTPOLYGONHEADER));
                            double xpos = polyGonHeader.pfxStart.x.val;
                            double ypos = polyGonHeader.pfxStart.y.val;
                            LORDERIAPointEx contourStart = new LORDERIAPointEx();

                            if (!nop)
                            {
                                contourStart.X = (double)(xpos * scale + xShift);
                                contourStart.Y = (double)(ypos * scale);
                            }
                            else
                            {
                                // X gets the centring offset and Y is lowered by the running stack
                                // offset, the same rule the curve points below use.
                                contourStart.X = scale * xpos + xShift;
                                contourStart.Y = scale * ypos - yShift;
                            }

                            contourStart.PointType = EN_PointType.POINT;
                            alPts.Add(contourStart);
                            int iEndPoly = offset + polyGonHeader.cb;
                            offset += polygonHeaderSize;

                            while (offset < iEndPoly)
                            {
                                TTPOLYCURVEHEADER polyCurveHeader = (TTPOLYCURVEHEADER)Marshal.PtrToStructure(new IntPtr(lpvData.ToInt64() + offset), typeof(TTPOLYCURVEHEADER));
                                offset += curveHeaderSize;

                                switch (polyCurveHeader.wType)
                                {
                                    case 1 : //TT_PRIM_LINE
                                        for (int j = 0; j < polyCurveHeader.cpfx; j++)
                                        {
                                            LORDERIAPointEx curvePoint = new LORDERIAPointEx();
                                            POINTFX pntFx = (POINTFX)Marshal.PtrToStructure(new IntPtr(lpvData.ToInt64() + offset), typeof(POINTFX));
                                            // Same centring and lowering as the contour start, so
                                            // all points of a glyph move together.
                                            curvePoint.X = (double)(scale * pntFx.x.val + xShift);
                                            curvePoint.Y = (double)(scale * pntFx.y.val - yShift);
                                            curvePoint.PointType = EN_PointType.LINETO;
                                            alPts.Add(curvePoint);
                                            offset += pointFxSize;
                                        }
                                        break;
                                    case 2: //TT_PRIM_QSPLINE
                                        for (int j = 0; j < polyCurveHeader.cpfx; j++)
                                        {
                                            LORDERIAPointEx curvePoint = new LORDERIAPointEx();
                                            POINTFX pntFx = (POINTFX)Marshal.PtrToStructure(new IntPtr(lpvData.ToInt64() + offset), typeof(POINTFX));
                                            curvePoint.X = (double)(scale * pntFx.x.val + xShift);
                                            curvePoint.Y = (double)(scale * pntFx.y.val - yShift);
                                            curvePoint.PointType = EN_PointType.OFFCURVE_QSPLINETO;
                                            alPts.Add(curvePoint);
                                            offset += pointFxSize;
                                        }

                                        ((LORDERIAPointEx)alPts[alPts.Count - 1]).PointType = EN_PointType.ONCURVE_QSPLINETO;
                                        break;
                                    default:
                                        Console.WriteLine("GetOutlines(): curveType = " + polyCurveHeader.wType.ToString());
                                        break;
                                }
                            }
                        }
                        polyDraw.PointList = alPts;
                        list.Add(polyDraw);

                        // In the stacked layout, each glyph moves the next one down by the cell
                        // height minus internal leading. For example, tmHeight 2400 and internal
                        // leading 300 at scale 0.005 give a step of 10.5.
                        if (!nop)
                            xShift += (double)(gm.gmCellIncX * scale + interCharSpacing);
                        else
                            yShift += (otm.otmTextMetrics.tmHeight - otm.otmTextMetrics.tmInternalLeading) * scale;
                        Marshal.FreeHGlobal(lpvData);
                    }
                }
                catch (Exception ex)
                {
                    list = null;
                    Console.WriteLine("LOGOWriter.WriteTtfString() : " + ex.Message);
                }
                finally
                {
                    TTFUtil.SelectObject(hdc, oldFont);
                    TTFUtil.DeleteDC(hdc);
                    TTFUtil.DeleteObject(fontHandle);
                }
                return list;
            }

            /// <summary>
            /// returns outline of the TTF text and, on the first call,
            /// calculates its loose and tight bounding boxes.
            /// </summary>
            /// <returns></returns>
            public ArrayList GetOutlines()
            {
                // Lays glyphs left to right without mirroring, with Y only scaled. On the first
                // successful call it also fills the loose and tight boxes.
                ArrayList list = new ArrayList();
                IntPtr lpvData = new IntPtr(0);
                GLYPHMETRICS gm;
                gm = new GLYPHMETRICS();
                MAT2 matrix;
                matrix = new MAT2();
                FIXED one;
                FIXED zero;
                double xShift = 0;

                one.fract = 0;
                one.val = 1;
                zero.fract = 0;
                zero.val = 0;
                matrix.eM11 = one;
                matrix.eM22 = one;
                matrix.eM12 = zero;
                matrix.eM21 = zero;
                IntPtr hdc = TTFUtil.CreateDC("DISPLAY", null, null, System.IntPtr.Zero);
                LOGFONT lf;
                lf = new LOGFONT();

                //load the typeface
                lf.lfHeight = 2048;
                lf.lfFaceName = font.TTFFaceName;
                if ((font.TTFStyle & FontStyle.Italic) == FontStyle.Italic)
                    lf.lfItalic = 1;

                if ((font.TTFStyle & FontStyle.Bold) == FontStyle.Bold)
                    lf.lfWeight = 1000;

                IntPtr fontHandle = TTFUtil.CreateFontIndirect(ref lf);
                IntPtr oldFont = TTFUtil.SelectObject(hdc, fontHandle);

                //load the kerning table
                KerningPair[] kerningPairs = null;
                if (kerning)
                {
                    int bufLength = TTFUtil.GetKerningPairs(hdc, 0, null);
                    kerningPairs = new KerningPair[bufLength];
                    TTFUtil.GetKerningPairs(hdc, bufLength, kerningPairs);
                }

                try
                {
                    // Reads only the metrics of 'A'; no outline buffer is passed.
                    TTFUtil.GetGlyphOutline(hdc, (uint)65, 2u, out gm, 0, lpvData, ref matrix);
                    double scale = height / gm.gmptGlyphOrigin.y.fract;
                    //if gmptGlyphOrigin is 0, then scale becomes infinity
                    if (gm.gmptGlyphOrigin.y.fract == 0)
                        scale = height / 2048;

                    int polygonHeaderSize = Marshal.SizeOf(typeof(TTPOLYGONHEADER));
                    int curveHeaderSize = Marshal.SizeOf(typeof(TTPOLYCURVEHEADER));
                    int pointFxSize = Marshal.SizeOf(typeof(POINTFX));

                    for (int index = 0; index < txtString.Length; index++)
                    {
                        LORDERIAPolyDraw polyDraw = new LORDERIAPolyDraw();
                        ArrayList alPts = new ArrayList();
                        int ch = (int)txtString[index];
                        lpvData = IntPtr.Zero;
                        int nSize = (int)TTFUtil.GetGlyphOutline(hdc, (uint)ch, 2u, out gm, 0, lpvData, ref matrix);
                        lpvData = Marshal.AllocHGlobal(nSize);
                        nSize = (int)TTFUtil.GetGlyphOutline(hdc, (uint)ch, 2u, out gm, (uint)nSize, lpvData, ref matrix);

                        if (index > 0)
                        {
                            // After a space, add the current glyph's left-bearing fraction.
                            if (txtString[index - 1] == ' ')
                                xShift += gm.gmptGlyphOrigin.x.fract * scale;

                            // Only the first pair matching the previous and current character is
                            // used. Its scaled amount shifts this glyph and every glyph after it.
                            if (kerning)
                            {
                                foreach (KerningPair kp in kerningPairs)
                                    if ((kp.wFirst == (short)txtString[index - 1])
                                        &&
                                        (kp.wSecond == (short)txtString[index]))
                                    {
                                        xShift += ((double)kp.iKernAmount) * scale;
                                        break;
                                    }
                            }
                        }

                        //get tight bounding box for the first character
                        if (index == 0 && !this.boundCalculated)
                        {
                            // The tight box starts at the first glyph's left bearing. The Boundary
                            // fields are assumed to start at zero, so ymin only moves if a glyph
                            // descends below 0.
                            tightBoundary.xmin = gm.gmptGlyphOrigin.x.fract * scale;
                        }

                        //loose bounding box
                        if (!this.boundCalculated)
                        {
                            // The loose width is the sum of all advance widths; the loose height
                            // is the extreme of glyph top and bottom across all characters.
                            looseBoundary.xmax += (double)gm.gmCellIncX * scale;

                            // The glyph top is its origin Y. For example, 1500 at scale 0.01 gives
                            // 15, which raises ymax if larger.
                            double yVal = (double)gm.gmptGlyphOrigin.y.fract * scale;
                            if (looseBoundary.ymax < yVal)
                                looseBoundary.ymax = yVal;

                            // The glyph bottom is the origin minus the black-box height. For
                            // example, 1500 - 2000 = -500 gives -5 for a descender, which lowers
                            // ymin.
                            yVal = (double)(gm.gmptGlyphOrigin.y.fract - gm.gmBlackBoxY) * scale;
                            if (looseBoundary.ymin > yVal)
                                looseBoundary.ymin = yVal;
                        }

                        int offset = 0;
                        while (offset < nSize)
                        {
                            TTPOLYGONHEADER polyGonHeader = (TTPOLYGONHEADER)Marshal.PtrToStructure(new IntPtr(lpvData.ToInt64() + offset), typeof(TTPOLYGONHEADER));
                            double xpos = polyGonHeader.pfxStart.x.val;
                            double ypos = polyGonHeader.pfxStart.y.val;
                            LORDERIAPointEx contourStart = new LORDERIAPointEx();
                            // No yShift here: baselines share Y = 0 and only X moves between
                            // glyphs.
                            contourStart.X = (double)((double)xpos * scale + xShift);
                            contourStart.Y = (double)((double)ypos * scale);
                            contourStart.PointType = EN_PointType.POINT;
                            alPts.Add(contourStart);

                            int iEndPoly = offset + polyGonHeader.cb;
                            offset += polygonHeaderSize;

                            while (offset < iEndPoly)
                            {
                                TTPOLYCURVEHEADER polyCurveHeader = (TTPOLYCURVEHEADER)Marshal.PtrToStructure(new IntPtr(lpvData.ToInt64() + offset), typeof(TTPOLYCURVEHEADER));
                                offset += curveHeaderSize;

                                switch (polyCurveHeader.wType)
                                {
                                    case 1 : //TT_PRIM_LINE
                                        for (int j = 0; j < polyCurveHeader.cpfx; j++)
                                        {
                                            LORDERIAPointEx curvePoint = new LORDERIAPointEx();
                                            POINTFX pntFx = (POINTFX)Marshal.PtrToStructure(new IntPtr(lpvData.ToInt64() + offset), typeof(POINTFX));
                                            curvePoint.X = (double)(xShift + scale * pntFx.x.val);
                                            curvePoint.Y = (double)(scale * pntFx.y.val);
                                            curvePoint.PointType = EN_PointType.LINETO;
                                            alPts.Add(curvePoint);
                                            offset += pointFxSize;
                                        }
                                        break;

                                    case 2: //TT_PRIM_QSPLINE
                                        for (int j = 0; j < polyCurveHeader.cpfx; j++)
                                        {
                                            LORDERIAPointEx curvePoint = new LORDERIAPointEx();
                                            POINTFX pntFx = (POINTFX)Marshal.PtrToStructure(new IntPtr(lpvData.ToInt64() + offset), typeof(POINTFX));
                                            curvePoint.X = (double)(xShift + scale * pntFx.x.val);
                                            curvePoint.Y = (double)(scale * pntFx.y.val);
                                            curvePoint.PointType = EN_PointType.OFFCURVE_QSPLINETO;
                                            alPts.Add(curvePoint);
                                            offset += pointFxSize;
                                        }
                                        ((LORDERIAPointEx)alPts[alPts.Count - 1]).PointType = EN_PointType.ONCURVE_QSPLINETO;
                                        break;
                                    default :
                                        Console.WriteLine("GetOutlines(): curveType = " + polyCurveHeader.wType.ToString());
                                        break;
                                }
                            }
                        }
                        polyDraw.PointList = alPts;
                        list.Add(polyDraw);
                        // The next glyph starts after this glyph's scaled advance plus
                        // interCharSpacing, so kerning and space adjustments accumulate along the
                        // string.
                        xShift += (double)(gm.gmCellIncX * scale + interCharSpacing);
                        Marshal.FreeHGlobal(lpvData);
                    }

                    if (!this.boundCalculated)
                    {
                        // The tight box takes its vertical range from the loose box; only its
                        // horizontal edges differ.
                        tightBoundary.ymax = looseBoundary.ymax;
                        tightBoundary.ymin = looseBoundary.ymin;
                        // The tight right edge trims the last glyph's trailing space (advance
                        // minus black-box width) off the loose right edge. It uses gm from the
                        // final loop pass.
                        tightBoundary.xmax = looseBoundary.xmax - (double)(gm.gmCellIncX - gm.gmBlackBoxX) * scale;
                        // From here on, later calls leave both boxes untouched, so the boxes
                        // reflect the text and font of the first successful call. For example,
                        // loose xmax 30, last advance 1200, last black box 1000 and scale 0.01
                        // give tight xmax 28.
                        this.boundCalculated = true;
                    }
                }
                catch (Exception ex)
                {
                    list = null;
                    Console.WriteLine("LOGOWriter.WriteTtfString() : " + ex.Message);
                }
                finally
                {
                    TTFUtil.SelectObject(hdc, oldFont);//restore original object
                    TTFUtil.DeleteDC(hdc);//no longer needed
                    TTFUtil.DeleteObject(fontHandle);
                }
                return list;
            }
        };

        /// <summary>
        /// Reads a FontStyle straight from a TrueType file's OS/2 table. A missing file or any read
        /// error yields FontStyle.Regular.
        /// </summary>
        public static FontStyle CreateFontStyleFromTtfFile(string ttfPath)
        {
            FontStyle style;

            try
            {
                // A missing file is logged and gives Regular without opening anything.
                if (!System.IO.File.Exists(ttfPath))
                {
                    Console.WriteLine("Font file missing: " + ttfPath);
                    style = FontStyle.Regular;
                }
                else
                {
                    // The stream is closed only on the success path; an exception skips Close and
                    // the catch returns Regular.
                    System.IO.FileStream fs1 = new System.IO.FileStream(ttfPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    //Seek to the number of tables	
                    fs1.Position = 4;
                    // Bytes are read one at a time and combined by hand, because the font file
                    // stores integers big-endian.
                    int iHigh = fs1.ReadByte();
                    int iLow = fs1.ReadByte();
                    // numTables is stored big-endian at byte 4 of the font file.
                    int nTables = iHigh * 256 + iLow;

                    // Table records start at byte 12, after the offset table header.
                    fs1.Position = 12;

                    // Each table record is 16 bytes: tag, checksum, offset and length, 4 bytes
                    // each. After reading the tag, skipping 12 bytes lands on the next tag.
                    while (nTables > 0)
                    {
                        string strName = "";

                        for (int i = 0; i < 4; i++)
                        {
                            // ReadByte returns -1 at end of stream, which Convert.ToChar rejects
                            // with an exception. The catch below then returns Regular.
                            strName += Convert.ToChar(fs1.ReadByte()).ToString();
                        }

                        // On a match the stream sits just past the tag, at the checksum.
                        if (strName == "OS/2")
                            break;

                        //seek to the tag length
                        fs1.Seek(12, System.IO.SeekOrigin.Current);
                        nTables--;
                    }

                    //Over the TAG and CheckSum..Seek to the file position
                    fs1.Seek(4, System.IO.SeekOrigin.Current);
                    // These four bytes are the table's offset. For example, bytes 00 00 01 2C give
                    // 300, so the seek goes to byte 362.
                    iHigh = fs1.ReadByte();
                    iLow = fs1.ReadByte();
                    int iVHigh = fs1.ReadByte();
                    int iVLow = fs1.ReadByte();
                    // The OS/2 table offset is read big-endian from the table record, and 62 bytes
                    // into that table lies the two-byte fsSelection value, whose bits are mapped to
                    // FontStyle. If no OS/2 tag is found within nTables records, the seek runs from
                    // wherever the scan stopped.
                    fs1.Seek((iHigh * 256 * 256 * 256 + iLow * 256 * 256 + iVHigh * 256 + iVLow + 62), System.IO.SeekOrigin.Begin);
                    iHigh = fs1.ReadByte();
                    iLow = fs1.ReadByte();

                    // Each tested bit adds one style. For example, fsSelection 0x21 gives Italic |
                    // Bold, and 0 leaves Regular.
                    int fsSelection = iHigh * 256 + iLow;
                    FontStyle style1 = FontStyle.Regular;
                    if ((fsSelection & 0x01) != 0)
                        style1 |= FontStyle.Italic;
                    if ((fsSelection & 0x02) != 0)
                        style1 |= FontStyle.Underline;
                    if ((fsSelection & 0x10) != 0)
                        style1 |= FontStyle.Strikeout;
                    if ((fsSelection & 0x20) != 0)
                        style1 |= FontStyle.Bold;
                    fs1.Close();
                    style = style1;
                }
            }
            catch (Exception ex)
            {
                // Any read or seek failure is logged and reported as Regular, the same result as a
                // missing file.
                Console.WriteLine("LOGOWriter.CreateFontStyleFromTtfFile() : " + ex.Message);
                style = FontStyle.Regular;
            }

            return (style);
        }

        /// <summary>
        /// Moves the start point for a text attachment code: 2/3 shift X by half or all of the
        /// width, 4–6 raise Y by half the line term, and 7–9 by the full term. Codes 1 and others
        /// are left unchanged.
        /// </summary>
        private void ResetStartingPositionAccordingToAlignment(int attachmentValue, TextInfo textInfo,
            ref double xShift, LORDERIAPointEx startPoint, double lineHeight, double rowHeight, double tmpHeight, double textWidth)
        {
            // An extension-less name gives an empty ext; the bare name TXT is then caught by the
            // second test.
            string ext = Path.GetExtension(textInfo.fontName).ToUpper(CultureInfo.InvariantCulture);
            bool bShx = false;
            // An SHX font is detected by a .SHX extension or the bare name TXT, matching
            // IsSHXFont.
            if (ext == ".SHX" || textInfo.fontName.ToUpper(CultureInfo.InvariantCulture) == "TXT")
                bShx = true;

            // LORDERIAPointEx is a reference type, since its fields are set through an ArrayList
            // cast elsewhere, so Y changes reach the caller's point, while X moves return through
            // the ref xShift. Code 1 and unknown codes leave both unchanged.
            switch (attachmentValue)
            {
                // Moves the start left by half the text width so the text centres on the point.
                // For example, width 40 gives -20.
                case 2://TopCenter
                    xShift -= textWidth / 2;
                    break;
                // Moves the start left by the full width, so the text ends at the point.
                case 3://TopRight
                    xShift -= textWidth;
                    break;
                case 4://MiddleLeft
                    // For non-SHX fonts, the full term is lineHeight * 3 / 5 + (lineHeight -
                    // rowHeight) / 2.25, and middle codes use half of it. For example, lineHeight
                    // 10 and rowHeight 7.75 give 6 + 1 = 7, so the start moves up 3.5.
                    if (!bShx)
                        startPoint.Y += ((double)(lineHeight * 3) / 5d + (lineHeight - rowHeight) / 2.25) / 2d;
                    else
                        startPoint.Y += tmpHeight / 2.0;
                    break;
                case 5://MiddleCenter
                    // Combines the centre X shift of code 2 with the middle Y shift of code 4.
                    xShift -= textWidth / 2;
                    if (!bShx)
                        startPoint.Y += ((double)(lineHeight * 3) / 5d + (lineHeight - rowHeight) / 2.25) / 2d;
                    else
                        startPoint.Y += tmpHeight / 2.0;
                    break;
                case 6://MiddleRight
                    // Combines the right X shift of code 3 with the middle Y shift of code 4.
                    xShift -= textWidth;
                    if (!bShx)
                        startPoint.Y += ((double)(lineHeight * 3) / 5d + (lineHeight - rowHeight) / 2.25) / 2d;
                    else
                        startPoint.Y += tmpHeight / 2.0;
                    break;
                case 7://BottomLeft
                    // Bottom codes use the whole term, for example 7 with lineHeight 10 and
                    // rowHeight 7.75. SHX fonts use the full tmpHeight instead.
                    if (!bShx)
                        startPoint.Y += ((double)(lineHeight * 3) / 5d + (lineHeight - rowHeight) / 2.25);
                    else
                        startPoint.Y += tmpHeight;
                    break;
                case 8://BottomCenter
                    // Combines the centre X shift with the bottom Y shift; this case has the same
                    // arithmetic as code 7 written without the outer parentheses.
                    xShift -= textWidth / 2;
                    if (!bShx)
                        startPoint.Y += (double)(lineHeight * 3) / 5d + (lineHeight - rowHeight) / 2.25;
                    else
                        startPoint.Y += tmpHeight;
                    break;
                case 9://BottomRight
                    // Combines the right X shift with the bottom Y shift.
                    xShift -= textWidth;
                    if (!bShx)
                        startPoint.Y += ((double)(lineHeight * 3) / 5d + (lineHeight - rowHeight) / 2.25);
                    else
                        startPoint.Y += tmpHeight;
                    break;
            }
        }
    }
}
