namespace Ixtador.Conversion.Files.Misc
{
    using Ixtador.Framework.Factory;
    using Ixtador.Framework.Interfaces;
    using Ixtador.Framework.Native;
    using Ixtador.Framework.Shapes;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Text;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Xml;

    public static class FileConversionUtil
    {
        private static bool searchPSNamesInitialized = false;
        private static List<FontPropertyType> fontList = new List<FontPropertyType>();

        /// <summary>
        /// Gets the font face name from file name.
        /// For a ttf name the font file is loaded and its family name is returned.
        /// Any other name is assumed to be a face name and is returned as it is.
        /// </summary>
        /// <param name="fontFileName">file Name</param>
        /// <returns>FontfaceName read from the file or input fileName</returns>
        public static string GetFontFaceNameFromFileName(string fontFileName)
        {
            string fontFaceName;
            fontFaceName = string.Empty;
            try
            {
                // Only a name ending in .ttf is opened; any other name is returned unchanged. An
                // exception while loading the file is passed on to the caller.
                if (Path.GetExtension(fontFileName).ToUpperInvariant() == ".TTF")
                {
                    using (PrivateFontCollection privateFont = new PrivateFontCollection())
                    {
                        privateFont.AddFontFile(fontFileName);
                        // The first family found in the file is taken as the face name.
                        FontFamily fe = privateFont.Families[0];
                        fontFaceName = fe.Name;
                    }
                }
                else
                {
                    fontFaceName = fontFileName;
                }
            }
            catch (Exception)
            {
                fontFaceName = null;
                throw;
            }

            return fontFaceName;
        }
        
        /// <summary>
        /// The following codepage mapping is based on the document, Appendix G: Character Sets,
        /// https://learn.microsoft.com/en-us/openspecs/office_file_formats/ms-cfb/353f8f23-aa38-42ad-858f-c54c7c4553cd
        /// </summary>
        /// <param name="characterSet">Character set configured in RTF file.</param>
        /// <returns>Return Encoding.CodePage corresponding to a character set.</returns>
        public static int GetCodePageFromCharacterSet(int characterSet)
        {
            int codePage = 0;
            // Character sets with no case here return 0, which marks the default code page.
            switch (characterSet)
            {
                case (int)MSCharacterSet.CHARACTER_SET_ANSI:
                case (int)MSCharacterSet.CHARACTER_SET_DEFAULT:
                case (int)MSCharacterSet.CHARACTER_SET_SYMBOL:
                case (int)MSCharacterSet.CHARACTER_SET_MAC:

                    codePage = 0;  
                    break;

                case (int)MSCharacterSet.CHARACTER_SET_SHIFTJIS:
                    codePage = 932; // Japanese
                    break;

                case (int)MSCharacterSet.CHARACTER_SET_HANGUL:
                    codePage = 949; // Korean
                    break;

                case (int)MSCharacterSet.CHARACTER_SET_GB2312:
                    codePage = 936; // Chinese simplified
                    break;

                case (int)MSCharacterSet.CHARACTER_SET_CHINESEBIG5:
                    codePage = 950; // Chinese traditional
                    break;

                case (int)MSCharacterSet.CHARACTER_SET_CYRILLIC:
                    codePage = 1251; // Cyrillic
                    break;

                case (int)MSCharacterSet.CHARACTER_SET_GREEK:
                    codePage = 1253; // Greek
                    break;

                case (int)MSCharacterSet.CHARACTER_SET_TURKISH:
                    codePage = 1254; // Turkish
                    break;

                case (int)MSCharacterSet.CHARACTER_SET_HEBREW:
                    codePage = 1255; // Hebrew
                    break;

                case (int)MSCharacterSet.CHARACTER_SET_ARABIC:
                    codePage = 1256; // Arabic
                    break;

                case (int)MSCharacterSet.CHARACTER_SET_BALTIC:
                    codePage = 1257; // Baltic
                    break;

                case (int)MSCharacterSet.CHARACTER_SET_THAI:
                    codePage = 874; // Thai
                    break;

                case (int)MSCharacterSet.CHARACTER_SET_EASTEUROPE:
                    codePage = 1250; // Eastern Europe
                    break;

                case (int)MSCharacterSet.CHARACTER_SET_OEM:
                    // OEM corresponds to all OEM codepage. Cannot determine which OEM is used from 'rtf' file.
                    // set to default
                    codePage = 0;
                    break;
            }

            return codePage;
        }

        /// <summary>
        /// Create Font FileStyle Enum for an input ttf Path
        /// Method invoked by the Main UI During store Font Information
        /// Note : The fontfile in the solution shold never be locked by any process
        /// To release the lock on the input font file we have to take the ReadBytes from the file
        /// Then refelct the content buffer as FontFileStyle
        /// Returns "Regular" when the file does not exist; any exception is rethrown.
        /// </summary>
        /// <param name="ttfPath">input ttf file path</param>
        /// <returns>FontFileStyle Enum type</returns>
        public static FontStyle CreateFontStyleFromTtfFile(string ttfPath)
        {
            // read the file with a buffer 
            // until the required buffer is reached
            FontStyle fontFileStyle;

            int iIndex;
            int tblIndex;

            try
            {
                if (!File.Exists(ttfPath))
                {
                    fontFileStyle = FontStyle.Regular;
                    return fontFileStyle;
                }

                // The stream is opened read-only and closed by the using block, so the font file
                // is not kept locked after the call.
                using (FileStream fstream = new FileStream(ttfPath, FileMode.Open, FileAccess.Read))
                {
                    // The table count is the big-endian ushort at offset 4. Directory entries
                    // start at offset 12.
                    fstream.Position = 4;
                    iIndex = fstream.ReadByte();
                    int iIndexPos = fstream.ReadByte();
                    iIndex = iIndex * 256 + iIndexPos;
                    // Jumping 12 bytes To reach next Table entry
                    fstream.Position = 12;

                    while (iIndex > 0)
                    {
                        string strTblTag = string.Empty;
                        for (tblIndex = 0; tblIndex < 4; tblIndex++)
                        {
                            strTblTag += Convert.ToChar(fstream.ReadByte());
                        }

                        if (strTblTag == "OS/2")
                            break;
                        // After the 4-byte tag, 12 bytes remain in each 16-byte entry, so this
                        // lands on the next tag.
                        fstream.Seek(12, SeekOrigin.Current);
                        iIndex = iIndex - 1;
                    }

                    // Jumping 4 bytes to Read offset and 4 bytes to read length
                    fstream.Seek(4, SeekOrigin.Current);
                    iIndex = fstream.ReadByte();
                    iIndexPos = fstream.ReadByte();
                    int iPos;
                    iPos = fstream.ReadByte();
                    int iLast = fstream.ReadByte();
                    fstream.Seek((iIndex * 256 * 256 * 256) + (iIndexPos * 256 * 256) + (iPos * 256) + iLast + 50, SeekOrigin.Begin);
                    iIndex = fstream.ReadByte();
                    iIndexPos = fstream.ReadByte();

                    // The two bytes read at the fixed distance inside OS/2 are cast straight to
                    // FontStyle without masking.
                    fontFileStyle = (FontStyle)(iIndex * 256 + iIndexPos);
                }
            }
            catch (Exception)
            {
                fontFileStyle = FontStyle.Regular;
                throw;
            }

            return fontFileStyle;
        }

        /// <summary>
        /// This function searches windows font files. Finds the corresponding file for the given PostScript name.
        /// </summary>
        /// <param name="fontPSName">PostScript name to search.</param>
        /// <param name="fontProperty">FontPropertyType object</param>
        /// <returns>The file name of the font.</returns> 
        public static string GetFontFileNameFromFontPSName(string fontPSName, ref FontPropertyType fontProperty)
        {
            // List to build fonts in the windows fonts Directory 
            string fontFileName = string.Empty;
            // Unlike SearchForPS, this scans the whole fonts folder on every call and keeps no
            // cache.
            List<FontPropertyType> fontPropertyList = new List<FontPropertyType>();

            // The defaults are set first, so on no match fontProperty holds the PostScript name,
            // PSName + ".ttf" and no face name until the fallback below.
            fontProperty.PSName = fontPSName;
            fontFileName = fontPSName + ".ttf";
            fontProperty.FileName = fontFileName;
            fontProperty.FaceName = string.Empty;
            string windowsPath = Environment.GetEnvironmentVariable("windir") + "\\Fonts\\";

            // Get the TrueType files in the system fonts directory.
            string[] ttfFileNames = Directory.GetFiles(windowsPath, "*.ttf");
            FontPropertyType newFont = new FontPropertyType();
            foreach (string fileName in ttfFileNames)
            {
                newFont = new FontPropertyType();
                GetFaceNamePSNameStyleFromTtfFileName(fileName, ref newFont);
                fontPropertyList.Add(newFont);
            }

            // Get the TrueType collection files in the system fonts directory.
            ttfFileNames = Directory.GetFiles(windowsPath, "*.ttc");
            foreach (string fileName in ttfFileNames)
            {
                newFont = new FontPropertyType();
                GetFaceNamePSNameStyleFromTtcFileName(fileName, ref newFont);
                fontPropertyList.Add(newFont);
            }

            foreach (FontPropertyType font in fontPropertyList)
            {
                if (font.PSName == fontPSName)
                {
                    fontProperty.PSName = font.PSName;
                    fontProperty.FaceName = font.FaceName;
                    fontProperty.FileName = font.FileName;
                    fontFileName = font.FileName;
                    fontProperty.Style = font.Style;
                    break;
                }
            }

            // The fallback face name is cut from the file name at ".ttf". The PostScript name is
            // taken plus one more character.
            if (string.IsNullOrEmpty(fontProperty.FaceName))
            {
                fontProperty.FaceName = fontFileName.Substring(0, fontFileName.IndexOf(".ttf", StringComparison.Ordinal) + 1);
            }

            return fontFileName;
        }

        /// <summary>
        /// Search PS name in the ttfs in the fonts folder.
        /// </summary>
        /// <param name="psNameToSearch">PS Name to search.</param>
        /// <param name="matchedFont">matched FontPropertyType object.</param>
        /// <returns>file name.</returns>
        public static string SearchForPS(string psNameToSearch, ref FontPropertyType matchedFont)
        {

            // When nothing matches, the return value is the search name plus ".ttf". Only then
            // does matchedFont keep what the caller passed in.
            string output = psNameToSearch + ".ttf";
            // Find the *.ttf files inside the directory
            if (!searchPSNamesInitialized)
            {
                // The flag is set before the folder is scanned, so the font list is built once per
                // process. If the scan throws, the list stays partial and is not rebuilt. Fonts
                // installed later are not seen.
                searchPSNamesInitialized = true;
                string windowsPath = Environment.GetEnvironmentVariable("windir") + "\\Fonts\\";
                string[] ttfFileNames = Directory.GetFiles(windowsPath, "*.ttf");
                foreach (string fileName in ttfFileNames)
                {
                    FontPropertyType newFont = new FontPropertyType();
                    ReadTtfFontProperties(fileName, ref newFont);
                    fontList.Add(newFont);
                }

                // Get the TrueType collection files in the system fonts directory.
                ttfFileNames = Directory.GetFiles(windowsPath, "*.ttc");
                foreach (string fileName in ttfFileNames)
                {

                    FontPropertyType newFont = new FontPropertyType();
                    ReadTtcFontProperties(fileName, ref newFont);
                    fontList.Add(newFont);
                }
            }

            // Every "MT" is removed. Then options after a comma or a hyphen are cut off and
            // scanned for Italic or Heavy. "Arial-BoldItalicMT" becomes "Arial-BoldItalic" and
            // then "Arial", with italic set.
            if (psNameToSearch.Contains("MT"))
            {
                psNameToSearch = psNameToSearch.Replace("MT", string.Empty);
            }

            bool optionPresent = false;
            bool italic = false;
            bool heavy = false;

            if (psNameToSearch.Contains(","))
            {
                optionPresent = true;
                char[] splitter = { ',' };
                string[] stringSplit = psNameToSearch.Split(splitter);
                psNameToSearch = stringSplit[0];
                for (int i = 1; i < stringSplit.Length; i++)
                {
                    if (stringSplit[i].Contains("Italic"))
                    {
                        italic = true;
                    }

                    if (stringSplit[i].Contains("Heavy"))
                    {
                        heavy = true;
                    }
                }
            }

            if (psNameToSearch.Contains("-"))
            {
                optionPresent = true;
                char[] splitter = { '-' };
                string[] stringSplit = psNameToSearch.Split(splitter);
                psNameToSearch = stringSplit[0];
                for (int i = 1; i < stringSplit.Length; i++)
                {
                    if (stringSplit[i].Contains("Italic"))
                    {
                        italic = true;
                    }

                    if (stringSplit[i].Contains("Heavy"))
                    {
                        heavy = true;
                    }
                }
            }

            foreach (FontPropertyType font in fontList)
            {
                string matchedFaceName = font.FaceName;
                string noSpaceFaceName = string.Empty;
                if(matchedFaceName !=null)
                {
                    // Face names are compared with "MT" and commas removed, so a face name can
                    // match a PostScript name stripped the same way.
                    noSpaceFaceName = matchedFaceName.Replace("MT", string.Empty);
                    noSpaceFaceName = noSpaceFaceName.Replace(",", string.Empty);
                }

                // The first match in folder order wins: .ttf files first, then .ttc files.
                if (font.PSName == psNameToSearch || noSpaceFaceName == psNameToSearch)
                {
                    matchedFont.PSName = font.PSName;
                    matchedFont.FaceName = font.FaceName;
                    matchedFont.FileName = font.FileName;
                    matchedFont.Style = font.Style;
                    output = font.FileName;
                    if (optionPresent)
                    {
                        if (italic && heavy)
                        {
                            matchedFont.Style = FontStyle.Italic | FontStyle.Bold;
                        }
                        else if (italic)
                        {
                            matchedFont.Style = FontStyle.Italic;
                        }
                        else if (heavy)
                        {
                            matchedFont.Style = FontStyle.Bold;
                        }
                    }

                    break;
                }
            }

            return output;
        }

        /// <summary>
        /// Use Stroke font to get the text height value.
        /// </summary>
        /// <param name="fontFaceName">font facename</param>
        /// <param name="currentTextHeight">current text height</param>
        /// <returns>mapped textheight value</returns>
        public static float MapAndGetTextHeight(string fontFaceName, float currentTextHeight)
        {
            float textHeight;

            //Initialize Text Metrics
            TextMetric txMetric = new TextMetric();
            LogFont logFont = new LogFont();
            Mat2 transform = new Mat2();
            Fixed eM11 = new Fixed();
            Fixed eM12 = new Fixed();
            GlyphMetrics textMetrix = new GlyphMetrics();

            TextNativeMethods.FinishText();
            TextNativeMethods.SetDefaults();

            eM11.Fract = 0;
            eM11.FixedValue = 1;
            eM12.Fract = 0;
            eM12.FixedValue = 0;

            // A large logical height of 2048 keeps the integer glyph metrics precise enough for a
            // ratio.
            logFont.Height = 2048;
            logFont.Weight = FontWeight.FW_NORMAL;
            logFont.Quality = FontQuality.DRAFT_QUALITY;
            logFont.PitchAndFamily = FontPitchAndFamily.FF_SWISS | FontPitchAndFamily.VARIABLE_PITCH;

            // Stroke precision asks GDI for a stroke font where one is available.
            logFont.OutPrecision = FontOutPrecision.OUT_STROKE_PRECIS;
            logFont.ClipPrecision = FontClipPrecision.CLIP_STROKE_PRECIS;

            logFont.FaceName = fontFaceName; //Setting FontName.
            // Identity transform: eM11 and eM22 are 1, and the off-diagonal entries are 0.
            transform.SetEM11(eM11);
            transform.SetEM22(eM11);
            transform.SetEM12(eM12);
            transform.SetEM21(eM12);

            // A display DC is enough because only metrics are read and nothing is drawn.
            IntPtr hdc = Gdi32NativeMethods.CreateDC("DISPLAY", null, null, IntPtr.Zero);   // Creat a DC for the current screen
            IntPtr hFontIndirect = Gdi32NativeMethods.CreateFontIndirect(ref logFont);      // creat a Logical Font Indirect
            IntPtr hOrgFont = Gdi32NativeMethods.SelectObject(hdc, hFontIndirect);

            // Get the text metrics information
            Gdi32NativeMethods.GetTextMetrics(hdc, ref txMetric);

            // read the outline for "A" alphabet to get max height
            Gdi32NativeMethods.GetGlyphOutline(hdc, 'A', GlyphOutlineFormat.GGO_NATIVE, out textMetrix, 0, IntPtr.Zero, ref transform);

            // Calculate text height
            textHeight = (float)textMetrix.GMGlyphOriginPoint.Y.Fract / (float)(txMetric.TMAscent + txMetric.TMDescent - txMetric.TMInternalLeading);

            // The original font is selected back before the new one is deleted, because GDI must
            // not delete a font that is still selected into a DC.
            Gdi32NativeMethods.SelectObject(hdc, hOrgFont);
            Gdi32NativeMethods.DeleteObject(hFontIndirect);
            Gdi32NativeMethods.DeleteDC(hdc);

            // The ratio is scaled to the caller's height: a ratio of 0.7 with a height of 10 gives
            // 7.
            textHeight *= currentTextHeight;

            TextNativeMethods.FinishText();

            return textHeight;
        }

        /// <summary>
        /// Determines whether the font corresponding to the name exists.
        /// 
        /// If name is a TTF file name then File.Exists() is used to check if
        /// the TTF file exists in the font folder.
        /// 
        /// If the name is a font name then font facename is searched in the list 
        /// of currently installed fonts.
        /// </summary>
        /// <param name="fontName">Name of the font file or the font name.</param>
        /// <returns>True if font exists; else false.</returns>
        public static bool IsFontExist(string fontName)
        {
            bool bFontExists = false;

            // A name with any extension is treated as a file and checked on disk. A name without
            // one is compared case-insensitively against installed family names.
            string strExtn = Path.GetExtension(fontName);

            if (!string.IsNullOrEmpty(strExtn))
            {
                string fontFaceName;

                // consider only ttf fonts with below condition.
                if (strExtn.ToUpperInvariant() == ".TTF")
                {
                    // A .ttf name is looked for in the Windows Fonts folder.
                    fontFaceName = Environment.GetEnvironmentVariable("windir") + @"\Fonts\" + fontName;
                }
                else
                {
                    // get current executables path.
                    if (string.IsNullOrEmpty(Path.GetDirectoryName(fontName)))
                    {
                        string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                        fontFaceName = Path.Combine(Path.Combine(exePath, @"Fonts\"), fontName);
                    }
                    else
                    {
                        fontFaceName = fontName;
                    }
                }

                if (File.Exists(fontFaceName))
                {
                    bFontExists = true;
                }
            }
            else
            {
                string installedFont;

                using (InstalledFontCollection fonts = new InstalledFontCollection())
                {
                    fontName = fontName.ToUpperInvariant();
                    // Search for a installed ttf font with name.
                    for (int index = 0; index < fonts.Families.Length; index++)
                    {
                        installedFont = fonts.Families[index].Name.ToUpperInvariant();
                        if (installedFont == fontName)
                        {
                            bFontExists = true;
                            break;
                        }
                    }
                }
            }

            return bFontExists;
        }

        /// <summary>
        /// Method to set the leagal font list for each style in wpfhost
        /// It send aback a new dictionary with all the combinations of a font type and Style.
        /// </summary>
        /// <param name="fontsList">fonts list.</param>
        /// <param name="setDefaults">if set to <c>true</c> [set defaults].</param>
        public static void CheckSubstitutedFontListValues(Dictionary<string, string> fontsList, bool setDefaults)
        {
            string strExePath;

            strExePath = GetSubstitutionFontValue();

            // Check whether have to override or not
            if (setDefaults)
            {
                OverrideValuesInFontList(fontsList, strExePath);
            }
            else
            {
                ValidateFontsListValues(fontsList, strExePath);
            }
        }

        /// <summary>
        /// Convert Quadratic control points to cubic control points.
        /// </summary>
        /// <param name="startPoint">start Point.</param>
        /// <param name="controlPoint">control Point.</param>
        /// <param name="endPoint">end Point.</param>
        /// <param name="controlPoint1">cubic Bezier control Point1.</param>
        /// <param name="controlPoint2">cubic Bezier control Point2.</param>
        public static void ConvertQuadraticToCubicBezier(IxtadorPoint startPoint, IxtadorPoint controlPoint, IxtadorPoint endPoint, IxtadorPoint controlPoint1, IxtadorPoint controlPoint2)
        {
            // Standard degree elevation: cp1 = start + 2/3 (control - start), and cp2 = cp1 + (end
            // - start) / 3, which equals end + 2/3 (control - end). For start (0,0), control (3,3)
            // and end (6,0), this gives cp1 (2,2) and cp2 (4,2).
            controlPoint1.X = startPoint.X + ((2.0f * (1.0f / 3.0f)) * (controlPoint.X - startPoint.X));
            controlPoint1.Y = startPoint.Y + ((2.0f * (1.0f / 3.0f)) * (controlPoint.Y - startPoint.Y));

            controlPoint2.X = controlPoint1.X + ((endPoint.X - startPoint.X) / 3f);
            controlPoint2.Y = controlPoint1.Y + ((endPoint.Y - startPoint.Y) / 3f);
        }

        /// <summary>
        /// Convert Spline curve to Cubic Bezier curve or path.
        /// </summary>
        /// <param name="knots">Knot points of spline.</param>
        /// <param name="controlPoints">control points</param>
        /// <param name="weights">weigth points</param>
        /// <returns>Cubic Bezier path.</returns>
        public static IxtadorBezierPath ConvertSplineToCubicBezierPath(IList<float> knots, IList<IxtadorPoint> controlPoints, IList<float> weights)
        {
            // Number of points(3D points.)
            int ctrlPntCnt = controlPoints.Count;
            IxtadorBezierPath bzPath = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.Bezier);

            // Fewer than four points are turned into one cubic segment directly, without using the
            // knots or weights.
            if (ctrlPntCnt < 4)
            {
                IxtadorPoint[] bzPtCpy;

                float OnethirdMultiply2 = 2.0f / 3.0f;
                float OnethirdMultiply = 1.0f / 3.0f;

                // Provide the different combinations with respect to available points. 
                bzPtCpy = new IxtadorPoint[4];

                // generally it should be atleat 2 points.
                if (ctrlPntCnt == 1)
                {
                    bzPtCpy[0] = controlPoints[0];
                    bzPtCpy[1] = controlPoints[0];
                    bzPtCpy[2] = controlPoints[0];
                    bzPtCpy[3] = controlPoints[0];
                }
                else if (ctrlPntCnt == 2)
                {
                    // Has to consider 2 points.
                    // Get a Mid point between two points.
                    float xVal = (controlPoints[0].X + controlPoints[1].X) / 2.0f;
                    float yVal = (controlPoints[0].Y + controlPoints[1].Y) / 2.0f;

                    // Consider mid point as one of the control point for cubic bezier.
                    IxtadorPoint initPoint = controlPoints[0];
                    IxtadorPoint midPoint = new IxtadorPoint(xVal, yVal);
                    IxtadorPoint finalPoint = controlPoints[1];

                    // Calculate the control points needed. 
                    float bx = OnethirdMultiply2 * (midPoint.X - initPoint.X);
                    float by = OnethirdMultiply2 * (midPoint.Y - initPoint.Y);
                    float cx = (OnethirdMultiply2 * (midPoint.X - initPoint.X)) + (OnethirdMultiply * (finalPoint.X - initPoint.X));
                    float cy = (OnethirdMultiply2 * (midPoint.Y - initPoint.Y)) + (OnethirdMultiply * (finalPoint.Y - initPoint.Y));

                    bzPtCpy[0] = initPoint;
                    bzPtCpy[1] = new IxtadorPoint((initPoint.X + bx), (initPoint.Y + by));
                    bzPtCpy[2] = new IxtadorPoint((initPoint.X + cx), (initPoint.Y + cy));
                    bzPtCpy[3] = finalPoint;
                }
                else if (ctrlPntCnt == 3)
                {
                    // If we get only three points -- we are using a Bezier interpolation formula.

                    // Consider first three points as control point for cubic bezier.
                    IxtadorPoint initPoint = controlPoints[0];
                    IxtadorPoint midPoint = controlPoints[1];
                    IxtadorPoint finalPoint = controlPoints[2];

                    // Calculate the control points needed. 
                    float bx = OnethirdMultiply2 * (midPoint.X - initPoint.X);
                    float by = OnethirdMultiply2 * (midPoint.Y - initPoint.Y);
                    float cx = (OnethirdMultiply2 * (midPoint.X - initPoint.X)) + (OnethirdMultiply * (finalPoint.X - initPoint.X));
                    float cy = (OnethirdMultiply2 * (midPoint.Y - initPoint.Y)) + (OnethirdMultiply * (finalPoint.Y - initPoint.Y));

                    bzPtCpy[0] = initPoint;
                    bzPtCpy[1] = new IxtadorPoint((initPoint.X + bx), (initPoint.Y + by));
                    bzPtCpy[2] = new IxtadorPoint((initPoint.X + cx), (initPoint.Y + cy));
                    bzPtCpy[3] = finalPoint;
                }

                for (int index = 0; index < bzPtCpy.Length; index++)
                {
                    bzPath.ControlPoints.Add(bzPtCpy[index]);
                }
            }
            else
            {
                List<IxtadorPoint[]> bits = new List<IxtadorPoint[]>();
                // When there are no more knots than control points, no segments are built and the
                // path is returned empty.
                if (knots.Count > controlPoints.Count)
                {
                    Bezify(knots, controlPoints, weights, bits);

                    IxtadorPoint[] bz_ctrl_pnt = bits[0];
                    // The shared start point is added only once. After it, each segment adds its
                    // three remaining points, so consecutive segments join at their common end
                    // point.
                    bzPath.ControlPoints.Add(bz_ctrl_pnt[0]);
                    bzPath.ConnectionModes.Add(BezierConnectionMode.CBZ);

                    for (int index = 0; index < bits.Count; index++)
                    {
                        bz_ctrl_pnt = bits[index];
                        bzPath.ControlPoints.Add(bz_ctrl_pnt[1]);
                        bzPath.ControlPoints.Add(bz_ctrl_pnt[2]);
                        bzPath.ControlPoints.Add(bz_ctrl_pnt[3]);
                        bzPath.ConnectionModes.Add(BezierConnectionMode.CBZ);
                    }
                }
            }

            return bzPath;
        }

        /// <summary>
        /// Reduces the degree of each Bezier segment by one.
        /// </summary>
        /// <param name="bezierControlPoints">Control points of the Bezier segments.</param>
        /// <param name="p">Current degree of the segments.</param>
        /// <param name="newBezierCtrlPoints">Receives the control points of the reduced segments.</param>
        public static void ReduceDegreeOfBezier(IList<IxtadorPoint[]> bezierControlPoints, int p, IList<IxtadorPoint[]> newBezierCtrlPoints)
        {
            // Segments of degree 3 or lower are left alone and nothing is added to the output.
            // Only degree 4 and up is reduced.
            const int minAppBzDegree = 3;
            int step1;
            int step2;
            int onPoints;
            int remPoints;
            int indexBz;
            float alpha;
            float oneminusalpha;
            // True when p is even. In that case the forward and backward recursions meet without
            // overlap. When p is odd, the middle point is computed from both sides and averaged at
            // 744.
            bool oddDegree = ((p % 2) == 0) ? true : false;

            if (p > minAppBzDegree)
            {
                for (indexBz = 0; indexBz < bezierControlPoints.Count; indexBz++)
                {
                    IxtadorPoint[] switchctrPnt = bezierControlPoints[indexBz];
                    // A degree-p segment has p + 1 points; the reduced one has p. The end points
                    // are copied unchanged, so the reduced curve keeps the same start and end.
                    IxtadorPoint[] newCtrl = new IxtadorPoint[p];
                    onPoints = (p - 1) / 2;

                    if (oddDegree)
                    {
                        remPoints = onPoints;
                    }
                    else
                    {
                        remPoints = onPoints - 1;
                    }

                    newCtrl[0] = new IxtadorPoint();
                    newCtrl[0].X = switchctrPnt[0].X;
                    newCtrl[0].Y = switchctrPnt[0].Y;
                    newCtrl[0].Z = switchctrPnt[0].Z;

                    newCtrl[p - 1] = new IxtadorPoint();
                    newCtrl[p - 1].X = switchctrPnt[p].X;
                    newCtrl[p - 1].Y = switchctrPnt[p].Y;
                    newCtrl[p - 1].Z = switchctrPnt[p].Z;

                    // Forward recursion from the start. Each new point is solved from the original
                    // point at the same index and the new point before it, using alpha = index /
                    // p.
                    for (int index = 1; index <= remPoints; index++)
                    {
                        alpha = (float)index / (float)p;
                        oneminusalpha = 1 - alpha;
                        newCtrl[index] = new IxtadorPoint();
                        newCtrl[index].X = (switchctrPnt[index].X - (alpha * newCtrl[index - 1].X)) / oneminusalpha;
                        newCtrl[index].Y = (switchctrPnt[index].Y - (alpha * newCtrl[index - 1].Y)) / oneminusalpha;
                        newCtrl[index].Z = (switchctrPnt[index].Z - (alpha * newCtrl[index - 1].Z)) / oneminusalpha;
                    }

                    // Backward recursion from the end. For p = 4, onPoints is 1, so index 1 comes
                    // from the forward pass and index 2 from this one. For p = 5, indices 2 and 3
                    // come from here, and index 2 is then replaced by the average below.
                    if ((p - 2) <= (onPoints + 1))
                    {
                        step1 = p - 2;
                        step2 = onPoints + 1;
                    }
                    else
                    {
                        step1 = onPoints + 1;
                        step2 = p - 2;
                    }

                    for (int index = step1; index <= step2; index++)
                    {
                        alpha = (float)(index + 1) / (float)p;
                        newCtrl[index] = new IxtadorPoint();
                        newCtrl[index].X = (switchctrPnt[index + 1].X - ((1 - alpha) * newCtrl[index + 1].X)) / alpha;
                        newCtrl[index].Y = (switchctrPnt[index + 1].Y - ((1 - alpha) * newCtrl[index + 1].Y)) / alpha;
                        newCtrl[index].Z = (switchctrPnt[index + 1].Z - ((1 - alpha) * newCtrl[index + 1].Z)) / alpha;
                    }

                    // For odd p the middle point is estimated once from each side and the two are
                    // averaged. This spreads the error of a non-exact reduction evenly across the
                    // curve.
                    if (!oddDegree)
                    {
                        alpha = (float)onPoints / (float)p;
                        oneminusalpha = 1 - alpha;
                        IxtadorPoint newValOne = new IxtadorPoint();
                        newValOne.X = (switchctrPnt[onPoints].X - (alpha * newCtrl[onPoints - 1].X)) / oneminusalpha;
                        newValOne.Y = (switchctrPnt[onPoints].Y - (alpha * newCtrl[onPoints - 1].Y)) / oneminusalpha;
                        newValOne.Z = (switchctrPnt[onPoints].Z - (alpha * newCtrl[onPoints - 1].Z)) / oneminusalpha;

                        alpha = (float)(onPoints + 1) / (float)p;
                        oneminusalpha = 1 - alpha;
                        IxtadorPoint newValTwo = new IxtadorPoint();
                        newValTwo.X = (switchctrPnt[onPoints + 1].X - (oneminusalpha * newCtrl[onPoints + 1].X)) / alpha;
                        newValTwo.Y = (switchctrPnt[onPoints + 1].Y - (oneminusalpha * newCtrl[onPoints + 1].Y)) / alpha;
                        newValTwo.Z = (switchctrPnt[onPoints + 1].Z - (oneminusalpha * newCtrl[onPoints + 1].Z)) / alpha;

                        newCtrl[onPoints] = new IxtadorPoint();
                        newCtrl[onPoints].X = 0.5f * (newValOne.X + newValTwo.X);
                        newCtrl[onPoints].Y = 0.5f * (newValOne.Y + newValTwo.Y);
                        newCtrl[onPoints].Z = 0.5f * (newValOne.Z + newValTwo.Z);
                    }

                    newBezierCtrlPoints.Add(newCtrl);
                }
            }

        }

        /// <summary>
        /// This function is in charge of breaking down the given big number of vertices into group of 
        /// Ixtador3D faces. Which is enough to render it in display intermediate layerContainer.
        /// </summary>
        /// <param name="vertices">vertices which require addecuate Ixtador3DFaces object to get draw in display.</param>
        /// <returns>returns List of Ixtador3DFaces.</returns>
        public static IList<Ixtador3DFace> Create3DFaces(IList<IxtadorPoint> vertices)
        {
            List<Ixtador3DFace> ixtador3DFacesList = new List<Ixtador3DFace>();

            Ixtador3DFace ixtador3DFaces = (Ixtador3DFace)ShapeFactory.CreateShape(IxtadorShapeType.Ixtador3DFace);
            IxtadorPoint curtPoint;

            // List contains only three coordinates points that defines 3Dface.
            List<IxtadorPoint> ixtadorPointList = new List<IxtadorPoint>();
            int index = 0;
            // Only the first four distinct vertices are used. Each later point is the first of
            // vertices 1 to 3 that differs from the previous point added, so duplicates do not
            // produce faces with a zero-length edge.
            if (vertices.Count > 0)
            {
                // Get the very first point from remaining points
                if (index < vertices.Count && vertices[index] != null)
                {
                    ixtadorPointList.Add(vertices[index++]);
                }

                // Create 4rth Point in current face
                if (index++ < vertices.Count)
                {
                    curtPoint = CalculatePointBasedOnThreePoints(ixtadorPointList[ixtadorPointList.Count - 1], 2, vertices);

                    if (curtPoint != null)
                    {
                        ixtadorPointList.Add(curtPoint);
                    }
                }

                // Create 5th point in current face.
                if (index++ < vertices.Count)
                {
                    curtPoint = CalculatePointBasedOnThreePoints(ixtadorPointList[ixtadorPointList.Count - 1], 3, vertices);
                    if (curtPoint != null)
                    {
                        ixtadorPointList.Add(curtPoint);
                    }
                }

                // Create 6th point in current face.
                if (index < vertices.Count)
                {
                    curtPoint = CalculatePointBasedOnThreePoints(ixtadorPointList[ixtadorPointList.Count - 1], 4, vertices);
                    if (curtPoint != null)
                    {
                        ixtadorPointList.Add(curtPoint);
                    }
                }

                switch (ixtadorPointList.Count)
                {
                    case 0:
                        ixtador3DFaces = null;
                        break;

                    case 1:

                        // It's not possible but forcing to draw for preventing exception.
                        ixtador3DFaces.FirstCornerPoint = ixtadorPointList[0];
                        ixtador3DFaces.SecondCornerPoint = ixtadorPointList[0].Clone();
                        ixtador3DFaces.ThirdCornerPoint = ixtadorPointList[0].Clone();

                        ixtador3DFacesList.Add(ixtador3DFaces);

                        break;

                    case 2:

                        ixtador3DFaces.FirstCornerPoint = ixtadorPointList[0];
                        ixtador3DFaces.SecondCornerPoint = ixtadorPointList[1];
                        ixtador3DFaces.ThirdCornerPoint = ixtadorPointList[1].Clone();

                        ixtador3DFacesList.Add(ixtador3DFaces);

                        break;

                    case 3:

                        ixtador3DFaces.FirstCornerPoint = ixtadorPointList[0];
                        ixtador3DFaces.SecondCornerPoint = ixtadorPointList[1];
                        ixtador3DFaces.ThirdCornerPoint = ixtadorPointList[2];

                        ixtador3DFacesList.Add(ixtador3DFaces);

                        break;

                    case 4:

                        // If there is a interaction, we will take the interaction as the 3rd point.
                        // This helps us to emulate Ixtador3DFace.
                        IxtadorPoint intsection = CalculateIntesectionBetweenTwoLines(ixtadorPointList[0], ixtadorPointList[1], ixtadorPointList[2], ixtadorPointList[3]);

                        if (intsection != null)
                        {
                            // We had the intesection and storing the 6 points into 2 2-3Dface list.
                            ixtador3DFaces.FirstCornerPoint = ixtadorPointList[0];
                            ixtador3DFaces.SecondCornerPoint = intsection.Clone();
                            ixtador3DFaces.ThirdCornerPoint = ixtadorPointList[3];

                            ixtador3DFacesList.Add(ixtador3DFaces);

                            ixtador3DFaces = (Ixtador3DFace)ShapeFactory.CreateShape(IxtadorShapeType.Ixtador3DFace);
                            ixtador3DFaces.FirstCornerPoint = intsection.Clone();
                            ixtador3DFaces.SecondCornerPoint = ixtadorPointList[1];
                            ixtador3DFaces.ThirdCornerPoint = ixtadorPointList[2];

                            ixtador3DFacesList.Add(ixtador3DFaces);
                        }
                        else
                        {
                            // Checking Second case, whether it has interaction
                            // by switching the orders.
                            intsection = CalculateIntesectionBetweenTwoLines(ixtadorPointList[0], ixtadorPointList[3], ixtadorPointList[1], ixtadorPointList[2]);

                            if (intsection != null)
                            {
                                // We had the intesection and storing the 6 points into 2 2-3Dface list.
                                ixtador3DFaces.FirstCornerPoint = ixtadorPointList[0];
                                ixtador3DFaces.SecondCornerPoint = ixtadorPointList[1];
                                ixtador3DFaces.ThirdCornerPoint = intsection.Clone();

                                ixtador3DFacesList.Add(ixtador3DFaces);

                                ixtador3DFaces = (Ixtador3DFace)ShapeFactory.CreateShape(IxtadorShapeType.Ixtador3DFace);

                                ixtador3DFaces.FirstCornerPoint = intsection.Clone();
                                ixtador3DFaces.SecondCornerPoint = ixtadorPointList[2];
                                ixtador3DFaces.ThirdCornerPoint = ixtadorPointList[3];

                                ixtador3DFacesList.Add(ixtador3DFaces);
                            }
                            else
                            {
                                // Regualr case, there is no interactions into the points.
                                ixtador3DFaces.FirstCornerPoint = ixtadorPointList[0];
                                ixtador3DFaces.SecondCornerPoint = ixtadorPointList[1];
                                ixtador3DFaces.ThirdCornerPoint = ixtadorPointList[2];

                                ixtador3DFacesList.Add(ixtador3DFaces);

                                ixtador3DFaces = (Ixtador3DFace)ShapeFactory.CreateShape(IxtadorShapeType.Ixtador3DFace);

                                ixtador3DFaces.FirstCornerPoint = ixtadorPointList[0].Clone();
                                ixtador3DFaces.SecondCornerPoint = ixtadorPointList[2].Clone();
                                ixtador3DFaces.ThirdCornerPoint = ixtadorPointList[3];

                                ixtador3DFacesList.Add(ixtador3DFaces);
                            }
                        }
                        break;
                }
            }

            return ixtador3DFacesList;
        }

        /// <summary>
        /// Calculate losest distance between two nearest points so that it helps to break a shape into its points with adequate acuracy
        /// Allows us to form any shape into points. Max value is controlled here to overcome runtime exceptions and Performances.
        /// </summary>
        /// <param name="shape">shape to break</param>
        /// <returns>returns the losset distance between points that forms geometry path.</returns>
        public static float GenerateMinimumSegmentSizeToExplodeShape(IxtadorShape shape)
        {
            IxtadorRectangle boundary = new IxtadorRectangle();
            float minDistance = 0.001f;
            // The size is 0.001 of the bounding-box diagonal. A 300 by 400 box gives a diagonal of
            // 500 and a size of 0.5. A zero result, or a shape without a boundary, falls back to
            // 0.001.
            if (shape.Boundary(boundary))
            {
                double rectWid = Math.Pow(boundary.Width, 2);
                double rectHei = Math.Pow(boundary.Height, 2);

                double sqrtofBoundRect = Math.Sqrt(rectWid + rectHei);
                minDistance = (float)(sqrtofBoundRect * 0.001f);
                minDistance = minDistance == 0 ? 0.001f : minDistance;
            }

            return minDistance;
        }

        /// <summary>
        /// Calculate conversion factors for extrusion vectors
        /// </summary>
        /// <param name="extrusion">extrusion vector value</param>
        /// <returns>conversion factors for extrusion vectors</returns>
        public static float[] CalculateConversionFactorsForOCSToWCS(float[] extrusion)
        {
            // Warning:  Conversion factors of this method does not apply for Ellipse
            // and for Arc-Angle-related properties (starting and ending angle).  In
            // the latter case, the conversion consists of adding the angle of rotation
            // of the arbitrary axes, which can be received into the method WCSToOCS.
            float extrusionX = extrusion[0];
            float extrusionY = extrusion[1];
            float extrusionZ = extrusion[2];

            // Arbitrary axis algorithm: use the world Y axis when the extrusion is close to the world Z axis.
            float[] worldAxis;
            // Arbitrary-axis rule: when both X and Y of the extrusion are below 1/64, the cross
            // product uses world Y instead of world Z, so the result never nears zero length.
            if (Math.Abs(extrusionX) < 1.0d / 64.0d && Math.Abs(extrusionY) < 1.0d / 64.0d)
            {
                worldAxis = new float[] { 0f, 1f, 0f };
            }
            else
            {
                worldAxis = new float[] { 0f, 0f, 1f };
            }

            // A is the cross product of the world axis and the extrusion, which is the OCS X axis.
            // W is the extrusion crossed with A, which is the OCS Y axis.
            double Ax = (extrusionZ * worldAxis[1]) - (extrusionY * worldAxis[2]);
            double Ay = (extrusionX * worldAxis[2]) - (extrusionZ * worldAxis[0]);
            double Az = (extrusionY * worldAxis[0]) - (extrusionX * worldAxis[1]);

            double Wx = (extrusionY * Az) - (extrusionZ * Ay);
            double Wy = (extrusionZ * Ax) - (extrusionX * Az);
            double Wz = (extrusionX * Ay) - (extrusionY * Ax);

            // Only the X part of the unit OCS X axis and the Y part of the unit OCS Y axis are
            // returned. For extrusion (0,0,1), A is (1,0,0) and W is (0,1,0), giving 1 and 1.
            float[] conversionFactors = new float[2];
            conversionFactors[0] =
                (float)(Ax / Math.Sqrt((Ax * Ax) + (Ay * Ay) + (Az * Az)));
            conversionFactors[1] =
                (float)(Wy / Math.Sqrt((Wx * Wx) + (Wy * Wy) + (Wz * Wz)));
            return conversionFactors;
        }

        /// <summary>
        /// Process Mirroring from the center of the given shape
        /// </summary>
        /// <param name="shapeToMirror">Shape to mirror.</param>
        public static void ProcessMirroring(IxtadorShape shapeToMirror)
        {
            float newOffest;
            float angle;
            IxtadorPoint rotationPoint;

            // create a temnporary line and rotate it.
            IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            line.StartPoint = new IxtadorPoint(0, 0);
            line.EndPoint = new IxtadorPoint(0, 1);
            IxtadorLine newLine = (IxtadorLine)line.Clone();

            // The line from (0,0) to (0,1) only supplies an angle and a turning point. The shape
            // is rotated by that angle, mirrored about the line y = -newOffest, and rotated back.
            angle = line.StartPoint.DirectionAngleTo(line.EndPoint);
            rotationPoint = line.StartPoint.Clone();

            //rotate the temporary line to vertical
            newLine.Rotate(-angle, rotationPoint);

            // do the mirroring
            newOffest = -newLine.EndPoint.Y;
            newLine.Move(0, newOffest);

            //move and rotate the shape
            shapeToMirror.Rotate(-angle, rotationPoint);
            shapeToMirror.Move(0, newOffest);
            shapeToMirror.Scale(1, -1);
            shapeToMirror.Move(0, -newOffest);
            shapeToMirror.Rotate(angle, rotationPoint);
        }

        /// <summary>
        /// Arcs the length of the cubic bezier.
        /// </summary>
        /// <param name="controlPoints">The control points.</param>
        /// <param name="fraction">The fraction.</param>
        /// <returns></returns>
        public static float ArcLengthOfCubicBezier(IList<IxtadorPoint> controlPoints, float fraction)
        {
            float totalArcLength = 0f;
            float currentPointX, currentPointY;
            float fractionPointCount = 0f;

            // Exactly four control points are needed. Any other count, or a null first point,
            // returns 0.
            if (controlPoints.Count == 4)
            {
                IxtadorPoint currentFraction;

                IxtadorPoint prePoint = controlPoints[0];
                if (prePoint != null)
                {
                    do
                    {
                        // The distance between successive sampled points is summed to approximate
                        // the length up to the given fraction.
                        currentFraction = CalculateBezierPoint(controlPoints, fractionPointCount);

                        if (currentFraction != null)
                        {
                            currentPointX = currentFraction.X - prePoint.X;
                            currentPointY = currentFraction.Y - prePoint.Y;
                            totalArcLength += (float)Math.Sqrt((currentPointX * currentPointX) + (currentPointY * currentPointY));
                        }

                        prePoint = currentFraction;
                    }
                    while (fractionPointCount <= fraction);
                }
            }

            return totalArcLength;
        }

        /// <summary>
        /// Method to get values of a ttf file by opening it with the stream method
        /// Returns false in every case.
        /// </summary>
        private static bool GetFaceNamePSNameStyleFromTtfFileName(string fileName, ref FontPropertyType fontProperties)
        {
            string strData = string.Empty;
            int ii;
            FileStream fstream = null;
            bool errorcode = false;

            TtfOffsetTable offsetTable = new TtfOffsetTable();

            byte[] fileBytes = new byte[100];
            char[] name = new char[100];

            TtfTableDirectory tableDir = new TtfTableDirectory(4, 0x00000000, 0x00000000, 0x00000000);

            try
            {
                fstream = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                //hold the ttf file name
                fontProperties.FileName = Path.GetFileName(fileName);
                fstream.Read(fileBytes, 0, 12);

               
                // The TrueType offset table is big-endian: version major and minor, then the table
                // count at bytes 4 and 5. Table directory entries of 16 bytes each start at byte
                // 12.
                offsetTable.MajorVersion = ConvertBytesToUnsignedShort(fileBytes[0], fileBytes[1]);
                offsetTable.MinorVersion = ConvertBytesToUnsignedShort(fileBytes[2], fileBytes[3]);
                offsetTable.NumberOfTables = ConvertBytesToUnsignedShort(fileBytes[4], fileBytes[5]);

                // Files whose version is not 1.0 return early with only FileName set, so FaceName,
                // PSName and Style keep their defaults.
                if (offsetTable.MajorVersion != 1 || offsetTable.MinorVersion != 0)
                {
                    return errorcode;
                }

                // loading
                for (ii = 0; ii < offsetTable.NumberOfTables; ii++)
                {
                    // Each directory entry holds the tag in bytes 0 to 3, a checksum, the offset
                    // in bytes 8 to 11 and the length in bytes 12 to 15.
                    fstream.Read(fileBytes, 0, 16);

                    // reading of the ttf table entry, which has the name to search in the table
                    for (int tagIndex = 0; tagIndex < 4; tagIndex++)
                    {
                        tableDir.SZTag[tagIndex] = (char)fileBytes[tagIndex];
                    }

                    strData = new string(tableDir.SZTag);

                    // compare the table name with the table entries in the ttf file
                    if (string.Compare(strData, "name", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        long filePosition;

                        tableDir.Offset = ConvertFourBytesToULong(fileBytes, 8, 11);
                        tableDir.Length = ConvertFourBytesToULong(fileBytes, 12, 15);

                        fstream.Seek((long)tableDir.Offset, SeekOrigin.Begin);
                        // The name table header holds format, record count and the offset of the
                        // string storage. Each 12-byte record that follows holds platform,
                        // encoding, language, name ID, length and offset.
                        fstream.Read(fileBytes, 0, 6);

                        TtfNameTableHeader tableHeader = new TtfNameTableHeader();

                        tableHeader.RecordCount = ConvertBytesToUnsignedShort(fileBytes[2], fileBytes[3]);
                        tableHeader.StorageOffset = ConvertBytesToUnsignedShort(fileBytes[4], fileBytes[5]);

                        TtfNameRecord tableRecord = new TtfNameRecord();

                        for (int jj = 0; jj < tableHeader.RecordCount; jj++)
                        {
                            fstream.Read(fileBytes, 0, 12);

                            tableRecord.NameId = ConvertBytesToUnsignedShort(fileBytes[6], fileBytes[7]);
                            tableRecord.StringLength = ConvertBytesToUnsignedShort(fileBytes[8], fileBytes[9]);
                            tableRecord.StringOffset = ConvertBytesToUnsignedShort(fileBytes[10], fileBytes[11]);

                            // fontProperties should be created based on case other, case 6 may have
                            // 2 character bytes in case of some fonts, if the encoding is unicode.
                            if (tableRecord.NameId == (int)TtfNameID.PostScript ||
                                tableRecord.NameId == (int)TtfNameID.FamilyName)
                            {
                                // The position is saved so the record loop can resume after
                                // reading a string elsewhere in the file.
                                filePosition = fstream.Position;

                                fstream.Seek((long)tableDir.Offset + tableRecord.StringOffset + tableHeader.StorageOffset, SeekOrigin.Begin);
                                // The buffer is 100 bytes, so a string longer than that makes Read
                                // throw.
                                fstream.Read(fileBytes, 0, Convert.ToInt32(tableRecord.StringLength));

                                // Records whose first byte is zero are skipped, which passes over
                                // two-byte big-endian text with a zero high byte. Each byte of a
                                // taken record becomes one char. A later matching record
                                // overwrites an earlier one.
                                if (fileBytes[0] != 0)
                                {
                                    for (int index = 0; index < Convert.ToInt32(tableRecord.StringLength); index++)
                                    {
                                        name[index] = (char)fileBytes[index];
                                    }

                                    strData = new string(name, 0, Convert.ToInt32(tableRecord.StringLength));

                                    switch (tableRecord.NameId)
                                    {
                                        case (int)TtfNameID.FamilyName:
                                            fontProperties.FaceName = strData;
                                            break;
                                        case (int)TtfNameID.PostScript:
                                            fontProperties.PSName = strData;
                                            break;
                                    }
                                }

                                // return to current position
                                fstream.Seek(filePosition, SeekOrigin.Begin);
                            }
                        }
                    }
                    else if (string.Compare(strData, "OS/2", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        long filePosition = fstream.Position;
                        tableDir.Offset = ConvertFourBytesToULong(fileBytes, 8, 11);
                        tableDir.Length = ConvertFourBytesToULong(fileBytes, 12, 15);

                        // Reads two big-endian bytes at a fixed distance into the OS/2 table. The
                        // raw value is cast to FontStyle without masking.
                        tableDir.Offset += 44;
                        fstream.Seek((long)tableDir.Offset, SeekOrigin.Begin);
                        int data = fstream.ReadByte();
                        int dataPosition = fstream.ReadByte();

                        fontProperties.Style = (FontStyle)((data * 256) + dataPosition);
                        // Returns to the directory so the next 16-byte entry is read from the
                        // right place.
                        fstream.Seek(filePosition, SeekOrigin.Begin);
                    }
                }
            }
            finally
            {
                if (fstream != null)
                {
                    fstream.Close();
                }
            }

            return errorcode;
        }

        /// <summary>
        /// Method to get values of a ttc file by opening it with the stream method
        /// </summary>
        private static void GetFaceNamePSNameStyleFromTtcFileName(string fileName, ref FontPropertyType fontProperty)
        {
            // opens a bytestream directly to the file that needs to be read
            // helps in faster reading of bytes
            string strData = string.Empty;
            int ii;

            FileStream fstream = null;

            try
            {
                fstream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                // The names are read as zero-terminated byte strings from a fixed offset in the
                // collection file, with one char per byte.
                fstream.Seek(210, SeekOrigin.Begin);
                ii = fstream.ReadByte();

                while (ii > 0)
                {
                    strData = strData + ((char)ii).ToString();
                    ii = fstream.ReadByte();
                }

                // FileName is built from the face name plus .ttc, not taken from the real file
                // name.
                fontProperty.FaceName = strData;
                fontProperty.FileName = strData + ".ttc";

                ii = fstream.ReadByte();
                strData = string.Empty;
                while (ii > 0)
                {
                    strData = strData + ((char)ii).ToString();
                    ii = fstream.ReadByte();
                }

                fontProperty.PSName = strData;
            }
            finally
            {
                if (fstream != null)
                {
                    fstream.Close();
                }
            }
        }

        /// <summary>
        /// Method to get values of a ttf file by opening it with the stream method.
        /// The file name is taken from the part of the path after its last underscore.
        /// Returns false in every case.
        /// </summary>
        private static bool ReadTtfFontProperties(string fileName, ref FontPropertyType fontProperty)
        {
            string strData = string.Empty;
            int ii;
            FileStream fstream = null;
            bool errorcode = false;

            TtfOffsetTable offsetTable = new TtfOffsetTable();

            byte[] fileBytes = new byte[100];
            char[] name = new char[100];

            try
            {
                fstream = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                // FileName is the part after the last underscore. Without an underscore the
                // position is -1 and the whole path is kept.
                int position = fileName.LastIndexOf("_", StringComparison.Ordinal);
                int length = fileName.Length;
                fontProperty.FileName = fileName.Substring(position + 1, (length - position) - 1);

                fstream.Read(fileBytes, 0, 12);

                offsetTable.MajorVersion = ConvertBytesToUnsignedShort(fileBytes[0], fileBytes[1]);
                offsetTable.MinorVersion = ConvertBytesToUnsignedShort(fileBytes[2], fileBytes[3]);
                offsetTable.NumberOfTables = ConvertBytesToUnsignedShort(fileBytes[4], fileBytes[5]);

                if (offsetTable.MajorVersion != 1 || offsetTable.MinorVersion != 0)
                {
                    return errorcode;
                }

                TtfTableDirectory tableDir = new TtfTableDirectory(4, 0x00000000, 0x00000000, 0x00000000);

                for (ii = 0; ii < offsetTable.NumberOfTables; ii++)
                {
                    fstream.Read(fileBytes, 0, 16);

                    // reading of the ttf table entry, which has the name to search in the table
                    for (int si = 0; si < tableDir.SZTag.Length; si++)
                    {
                        tableDir.SZTag[si] = (char)fileBytes[si];
                    }

                    strData = new string(tableDir.SZTag);

                    if (string.Compare(strData, "name", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        tableDir.Offset = ConvertFourBytesToULong(fileBytes, 8, 11);
                        tableDir.Length = ConvertFourBytesToULong(fileBytes, 12, 15);

                        fstream.Seek((long)tableDir.Offset, SeekOrigin.Begin);

                        TtfNameTableHeader tableHeader = new TtfNameTableHeader();

                        fstream.Read(fileBytes, 0, 6);

                        tableHeader.RecordCount = ConvertBytesToUnsignedShort(fileBytes[2], fileBytes[3]);
                        tableHeader.StorageOffset = ConvertBytesToUnsignedShort(fileBytes[4], fileBytes[5]);

                        TtfNameRecord tableRecord = new TtfNameRecord();

                        for (int jj = 0; jj < tableHeader.RecordCount; jj++)
                        {
                            fstream.Read(fileBytes, 0, 12);

                            tableRecord.NameId = ConvertBytesToUnsignedShort(fileBytes[6], fileBytes[7]);
                            tableRecord.StringLength = ConvertBytesToUnsignedShort(fileBytes[8], fileBytes[9]);
                            tableRecord.StringOffset = ConvertBytesToUnsignedShort(fileBytes[10], fileBytes[11]);

                            if (tableRecord.NameId == (int)TtfNameID.PostScript || tableRecord.NameId == (int)TtfNameID.FamilyName)
                            {
                                long flpos = fstream.Position;

                                fstream.Seek((long)tableDir.Offset + tableRecord.StringOffset + tableHeader.StorageOffset, SeekOrigin.Begin);

                                fstream.Read(fileBytes, 0, (int)tableRecord.StringLength);

                                if (fileBytes[0] != 0)
                                {
                                    for (int si = 0; si < tableRecord.StringLength; si++)
                                    {
                                        name[si] = (char)fileBytes[si];
                                    }

                                    strData = new string(name, 0, (int)tableRecord.StringLength);

                                    switch (tableRecord.NameId)
                                    {
                                        case (int)TtfNameID.FamilyName:
                                            fontProperty.FaceName = strData;

                                            break;
                                        case (int)TtfNameID.PostScript:
                                            fontProperty.PSName = strData;

                                            break;
                                    }
                                }

                                fstream.Seek(flpos, SeekOrigin.Begin);
                            }
                        }
                    }
                    else if (string.Compare(strData, "OS/2", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        long filePosition = fstream.Position;
                        tableDir.Offset = ConvertFourBytesToULong(fileBytes, 8, 11);
                        tableDir.Length = ConvertFourBytesToULong(fileBytes, 12, 15);
                        tableDir.Offset += 44;

                        fstream.Seek((long)tableDir.Offset, SeekOrigin.Begin);
                        int data = fstream.ReadByte();
                        int dataPosition = fstream.ReadByte();
                        // ReadByte returns -1 at the end of the stream; this turns that into 255
                        // before the value is combined.
                        if (data < 0)
                        {
                            data += 256;
                        }

                        // Here the bits are decoded by SetFontStyleSubNode, whereas
                        // GetFaceNamePSNameStyleFromTtfFileName stores the raw value.
                        SetFontStyleSubNode(ref fontProperty, (data << 8) + dataPosition);
                        fstream.Seek(filePosition, SeekOrigin.Begin);
                    }
                }
            }
            finally
            {
                if (fstream != null)
                {
                    fstream.Close();
                }
            }

            return errorcode;
        }

        /// <summary>
        /// Method to get values of a ttc file by opening it with the stream method.
        /// Returns false in every case.
        /// </summary>
        private static bool ReadTtcFontProperties(string fileName, ref FontPropertyType fontProperty)
        {
            bool errorcode = false;
            string strData;
            int ii;
            FileStream fstream = null;

            try
            {
                fstream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                // Same fixed-offset read as GetFaceNamePSNameStyleFromTtcFileName; the face name
                // comes first and the PostScript name follows it.
                fstream.Seek(210, SeekOrigin.Begin);
                ii = fstream.ReadByte();
                strData = string.Empty;
                while (ii > 0)
                {
                    strData = strData + ((char)ii).ToString();
                    ii = fstream.ReadByte();
                }

                fontProperty.FaceName = strData;
                fontProperty.FileName = strData + ".ttc";

                ii = fstream.ReadByte();
                strData = string.Empty;
                while (ii > 0)
                {
                    strData = strData + ((char)ii).ToString();
                    ii = fstream.ReadByte();
                }

                fontProperty.PSName = strData;
            }
            finally
            {
                if (fstream != null)
                {
                    fstream.Close();
                }
            }

            return errorcode;
        }

        /// <summary>
        /// Broke down utility to set the Font Style value in the output Font PropertiesType
        /// </summary>
        /// <param name="fontProperty">The font property.</param>
        /// <param name="fontStyle">The font style.</param>
        private static void SetFontStyleSubNode(ref FontPropertyType fontProperty, int fontStyle)
        {
            // Bit 0 marks bold, bit 1 italic and bit 2 underline.
            if ((fontStyle & 0x1) != 0 && (fontStyle & 0x2) != 0)
            {
                fontProperty.Style = FontStyle.Bold | FontStyle.Italic;
            }
            else if ((fontStyle & 0x1) != 0)
            {
                fontProperty.Style = FontStyle.Bold;
            }
            else if ((fontStyle & 0x2) != 0)
            {
                fontProperty.Style = FontStyle.Italic;
            }
            else if ((fontStyle & 0x4) != 0)
            {
                fontProperty.Style = FontStyle.Underline;
            }
        }

        /// <summary>
        /// Converts four character bytes to unsigned long.
        /// </summary>
        /// <param name="charBytes">The char bytes.</param>
        /// <param name="startIndex">The start index.</param>
        /// <param name="endIndex">The end index.</param>
        /// <returns></returns>
        private static ulong ConvertFourBytesToULong(byte[] charBytes, int startIndex, int endIndex)
        {
            ulong value = 0;
            for (int index = startIndex; index <= endIndex; index++)
            {
                // Big-endian: each byte is shifted in from the right. The bytes 00 00 01 0A give
                // 266.
                value <<= 8;
                value |= charBytes[index];
            }

            return value;
        }

        /// <summary>
        /// This method converts byte to unsigned short value
        /// </summary>
        /// <param name="iByte_1">byte of input</param>
        /// <param name="iByte_2">byte of input</param>
        /// <returns>unsigned short</returns>
        private static ushort ConvertBytesToUnsignedShort(byte iByte_1, byte iByte_2)
        {
            byte bytNone = iByte_1;
            // Big-endian pair: 0x01 and 0x02 give 258.
            return (ushort)((bytNone << 8) | (iByte_2));
        }

        /// <summary>
        /// Beziefies the specified ks.
        /// </summary>
        /// <param name="ks">The ks.</param>
        /// <param name="cps">The CPS.</param>
        /// <param name="ws">The ws.</param>
        /// <param name="bits">The bits.</param>
        private static void Bezify(IList<float> ks, IList<IxtadorPoint> cps, IList<float> ws, IList<IxtadorPoint[]> bits)
        {
            // Degree is knots minus control points minus one. With 8 knots and 4 control points, n
            // = 7, p = 3 and nm = 3, which is a cubic whose segments go straight to bits.
            int n = ks.Count - 1;
            int p = cps.Count - 1;
            int nm = n - p - 1;

            List<IxtadorPoint[]> cb = new List<IxtadorPoint[]>();

            // With a degree of zero or less nothing is added to bits.
            if (nm > 0)
            {
                int sIndex;
                // Scales the caller's control points in place by their weights, so the list passed
                // in is changed by this call. Promote divides the segment copies back, not these
                // originals.
                for (sIndex = 0; sIndex < cps.Count; sIndex++)
                {
                    cps[sIndex].X *= ws[sIndex];
                    cps[sIndex].Y *= ws[sIndex];
                    cps[sIndex].Z *= ws[sIndex];
                }

                Promote(p, nm, ks, cps, ws, cb);

                // Quadratic segments are raised to cubic so that every piece handed back has four
                // points.
                if (nm == 2)
                {
                    IxtadorPoint iiu = new IxtadorPoint();
                    IxtadorPoint utu = new IxtadorPoint();
                    for (int ed = 0; ed < cb.Count; ed++)
                    {
                        IxtadorPoint[] ginrc = new IxtadorPoint[4];
                        IxtadorPoint[] inc = cb[ed];
                        // iiu and utu are reused for every segment, so they are cloned before
                        // being stored. Otherwise all segments would share the last values.
                        ConvertQuadraticToCubicBezier(inc[0], inc[1], inc[2], iiu, utu);

                        ginrc[0] = inc[0].Clone();
                        ginrc[1] = iiu.Clone();
                        ginrc[2] = utu.Clone();
                        ginrc[3] = inc[2].Clone();

                        bits.Add(ginrc);
                    }
                }
                else if (nm == 3)
                {
                    for (int ii = 0; ii < cb.Count; ii++)
                    {
                        bits.Add(cb[ii]);
                    }
                }
                else
                {
                    IList<IxtadorPoint[]> tempcb = new List<IxtadorPoint[]>();
                    // Higher degrees are lowered one step at a time until they reach cubic. Each
                    // pass replaces the segments in cb in place; the segment count stays the same,
                    // and only the point count drops by one.
                    for (; nm > 3; nm--)
                    {
                        ReduceDegreeOfBezier(cb, nm, tempcb);
                        for (int ii = 0; ii < tempcb.Count; ii++)
                        {
                            cb[ii] = tempcb[ii];
                        }

                        tempcb.Clear();
                    }

                    for (int ii = 0; ii < cb.Count; ii++)
                    {
                        bits.Add(cb[ii]);
                    }
                }
            }
        }

        /// <summary>
        /// Splits the weighted spline into Bezier segments of degree <paramref name="nm"/> by knot insertion.
        /// </summary>
        /// <param name="p">Index of the last control point.</param>
        /// <param name="nm">Degree of the spline.</param>
        /// <param name="ks">The knots.</param>
        /// <param name="cps">The weighted control points.</param>
        /// <param name="ws">The weights.</param>
        /// <param name="cb">Receives the control points of the Bezier segments.</param>
        private static void Promote(int p, int nm, IList<float> ks, IList<IxtadorPoint> cps, IList<float> ws, IList<IxtadorPoint[]> cb)
        {
            // Knot-insertion pass that cuts the weighted spline into Bezier segments of degree nm.
            // nh is the index of the last knot the scan may reach, and j and j2 mark the start and
            // end knot of the segment being built.
            int nh = p + nm + 1;
            int j = nm;
            int j2 = nm + 1;

            int x, ii, xi, alfs, ind, kk;
            float alf, den;

            IxtadorPoint[] bpts = new IxtadorPoint[nm + 1];
            float[] bw = new float[nm + 1];

            IxtadorPoint[] nextbpts = new IxtadorPoint[nm - 1];
            float[] nextbw = new float[nm - 1];

            List<float[]> s = new List<float[]>();

            bool done = false;

            for (x = 0; x <= nm; x++)
            {
                bpts[x] = cps[x].Clone();
                bw[x] = ws[x];
            }

            while (j2 < nh)
            {
                // Break curve
                x = j2;

                // Skips over repeated knots so that j2 ends on the last copy. ind is then the
                // multiplicity of that knot; for knots 0,0,0,0,1,2,2,2,2, stopping at 1 gives ind
                // 1.
                for (; j2 < nh && ks[j2 + 1] == ks[j2]; j2++)
                {
                }

                ind = j2 - x + 1;

                // A knot already repeated nm times is a segment break, so no insertion is needed.
                // Otherwise it is inserted nm - ind times.
                if (ind < nm)
                {
                    // There is a knot insertion to do
                    float[] alfa = new float[nm - ind];
                    // The alphas are ratios of knot spans measured from ks[j]. Each one blends a
                    // point with its left neighbour, and the loop at 1633 runs downward so bpts[kk
                    // - 1] is still the old value when it is read.
                    den = ks[j2] - ks[j];
                    for (ii = nm; ii > ind; ii--)
                    {
                        alfa[ii - (ind + 1)] = den / (ks[j + ii] - ks[j]);
                    }

                    alfs = (nm - ind);
                    for (xi = 1; xi <= alfs; xi++)
                    {
                        int rr = alfs - xi;
                        int r = ind + xi;

                        for (kk = nm; kk >= r; kk--)
                        {
                            alf = alfa[kk - r];
                            bpts[kk].X = (alf * bpts[kk].X) + ((1 - alf) * bpts[kk - 1].X);
                            bpts[kk].Y = (alf * bpts[kk].Y) + ((1 - alf) * bpts[kk - 1].Y);
                            bpts[kk].Z = (alf * bpts[kk].Z) + ((1 - alf) * bpts[kk - 1].Z);

                            bw[kk] = (alf * bw[kk]) + ((1 - alf) * bw[kk - 1]);
                        }

                        if (j2 < nh)
                        {
                            // The last point of each insertion step becomes a leading point of the
                            // next segment, filled in reverse order through rr. nextbpts has nm -
                            // 1 slots because at most nm - 1 insertions happen per knot.
                            nextbpts[rr] = bpts[nm].Clone();
                            nextbw[rr] = bw[nm];
                        }
                    }
                }

                // Stored away knot vector values
                cb.Add(bpts);
                s.Add(bw);

                bpts = new IxtadorPoint[nm + 1];
                bw = new float[nm + 1];

                for (ii = 0; ii < nextbpts.Length; ii++)
                {
                    if (nextbpts[ii] != null)
                    {
                        bpts[ii] = nextbpts[ii].Clone();
                        bw[ii] = nextbw[ii];
                    }
                }

                nextbpts = new IxtadorPoint[nm - 1];
                nextbw = new float[nm - 1];

                if (j2 < nh)
                {
                    // Copies the original control points that the next segment shares. Reaching
                    // past cps.Count means the last knot span has been handled, and done stops the
                    // outer loop.
                    for (ii = nm - ind; ii <= nm; ii++)
                    {
                        int w = j2 - nm + ii;
                        if (ii >= 0 && w < cps.Count)
                        {
                            bpts[ii] = cps[w].Clone();
                            bw[ii] = ws[w];
                        }

                        if (w >= cps.Count)
                        {
                            done = true;
                            break;
                        }
                    }

                    j = j2;
                    j2++;
                }

                if (done)
                    break; // we gone outside the spline domain, so done now
            }

            // Points were multiplied by their weights before this pass. Dividing by the blended
            // weights gives back ordinary coordinates for a rational spline. This must stay the
            // last step, after every insertion.
            for (ii = 0; ii < cb.Count; ii++)
            {
                bpts = cb[ii];
                bw = s[ii];
                for (j = 0; j < nm + 1; j++)
                {
                    bpts[j].X /= bw[j];
                    bpts[j].Y /= bw[j];
                    bpts[j].Z /= bw[j];
                }
            }
        }

        /// <summary>
        /// Calculate a point that would construct a 3d face with its adjacent points in the list
        /// </summary>
        /// <param name="basePoint">Selectd base point to calculate the point based on the nth position.</param>
        /// <param name="crossPosition">NTH possition from the current index to get the desired point</param>
        /// <param name="vertices">complete list of input vertices.</param>
        /// <returns>Calculated point base upon nth position</returns>
        private static IxtadorPoint CalculatePointBasedOnThreePoints(IxtadorPoint basePoint, int crossPosition, IList<IxtadorPoint> vertices)
        {
            // A null base point gives null, and the caller then adds no point for that position.
            if (basePoint == null)
            {
                return null;
            }

            // crossPosition sets the first vertex index to try. Later indices up to 3 are tried in
            // order until one differs from the base point.
            if (crossPosition == 2)
            {
                if (1 < vertices.Count && !basePoint.EqualXYZ(vertices[1]))
                {
                    return vertices[1];
                }

                if (2 < vertices.Count && !basePoint.EqualXYZ(vertices[2]))
                {
                    return vertices[2];
                }

                if (3 < vertices.Count && !basePoint.EqualXYZ(vertices[3]))
                {
                    return vertices[3];
                }
            }
            else if (crossPosition == 3)
            {
                if (2 < vertices.Count && !basePoint.EqualXYZ(vertices[2]))
                {
                    return vertices[2];
                }

                if (3 < vertices.Count && !basePoint.EqualXYZ(vertices[3]))
                {
                    return vertices[3];
                }
            }
            else if (crossPosition == 4)
            {
                if (3 < vertices.Count && !basePoint.EqualXYZ(vertices[3]))
                {
                    return vertices[3];
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the substitution font value.
        /// </summary>
        /// <returns>substitution font value</returns>
        private static string GetSubstitutionFontValue()
        {
            string strExePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            string substituteFilePath = Path.Combine(strExePath, LocalizedStrings.ResourceString11());

            // getting default font name
            string strntFace = string.Empty;
            string strDefaultFont = "SimSun";
            XmlDocument xdoc = new XmlDocument();
            // No resolver is set, so external resources referenced from the substitution file are
            // not fetched while it loads.
            xdoc.XmlResolver = null;
            int fontNumberCnt = 0;
            bool result = false;

            // XML file found
            if (File.Exists(substituteFilePath))
            {
                try
                {
                    xdoc.Load(substituteFilePath);
                    XmlNodeList xfontNames = xdoc.GetElementsByTagName("Name");

                    if (xfontNames.Count > 0)
                    {
                        // Looks for the first Name element whose first child is UnknownFont with
                        // the text Fonts\. In that element, the candidates are tried from its
                        // third child onward.
                        while (!result && fontNumberCnt < xfontNames.Count)
                        {
                            // A Name element without children ends the whole search, not just this
                            // element.
                            if (!(xfontNames[fontNumberCnt].ChildNodes.Count > 0))
                            {
                                break;
                            }

                            XmlNode xndCurrent = xfontNames[fontNumberCnt].ChildNodes[0];

                            if (xndCurrent.Name == "UnknownFont" && xndCurrent.InnerText == @"Fonts\")
                            {
                                // a substitute font nodes are located
                                for (int loadFontNumber = 0; loadFontNumber < xfontNames[fontNumberCnt].ChildNodes.Count; loadFontNumber++)
                                {
                                    // The XmlNodeList indexer returns null past the end, so
                                    // running off the child list gives null rather than an
                                    // exception.
                                    xndCurrent = xfontNames[fontNumberCnt].ChildNodes[2 + (loadFontNumber)];

                                    // substitute font found
                                    if (xndCurrent != null)
                                    {
                                        strntFace = xndCurrent.InnerText;
                                        if (IsFontExist(strntFace))
                                        {
                                            result = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            fontNumberCnt++;
                        }
                    }

                    // When no candidate existed, strntFace still holds the last one tried, and
                    // that name is returned.
                    if (!string.IsNullOrEmpty(strntFace))
                    {
                        if (Path.GetExtension(strntFace).ToUpperInvariant() == ".TTF")
                        {
                            // get font face name from the FileName
                            strntFace = GetFontFaceNameFromFileName(strntFace);
                        }
                        else if (!string.IsNullOrEmpty(Path.GetExtension(strntFace)))
                        {
                            // a font file without a directory is looked up in the Fonts folder of the executable
                            if (string.IsNullOrEmpty(Path.GetDirectoryName(strntFace)))
                            {
                                strntFace = Path.Combine(Path.Combine(strExePath, @"Fonts\"), strntFace);
                            }
                        }

                        return strntFace;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

            // Without a usable substitute from the file, SimSun is used if it is installed.
            // Otherwise the first installed family is returned.
            if (IsFontExist(strDefaultFont))
            {
                return strDefaultFont;
            }
            else
            {
                string fontName = string.Empty;

                using (InstalledFontCollection installedFonts = new InstalledFontCollection())
                {
                    fontName = installedFonts.Families[0].Name;
                }

                return fontName;
            }
        }

        /// <summary>
        /// This function will be called when 
        /// either the FontsList is initially loaded or when the text is re-imported 
        /// Every entry of the FontsList is set to the substitute value.
        /// </summary>
        /// <param name="fontsList">The fonts list.</param>
        /// <param name="fontName">Sunstitute fontName from file</param>
        private static void OverrideValuesInFontList(Dictionary<string, string> fontsList, string fontName)
        {
            // The keys are copied first because assigning a value while enumerating
            // Dictionary.Keys throws InvalidOperationException.
            List<string> listFontKeys = new List<string>(fontsList.Keys);

            for (int i = 0; i < listFontKeys.Count; i++)
            {
                string t = listFontKeys[i];
                fontsList[t] = fontName;
            }
        }

        /// <summary>
        /// This function will be called when 
        /// either the FontsList is initially loaded or when the text is re-imported 
        /// The function will check whether the substitute value is present in 
        /// FontsList or not If Not update in FontsList with new value 
        /// </summary>
        /// <param name="fontsList">fonts list to be substituted</param>
        /// <param name="stdFontName">Standard font name</param>
        private static void ValidateFontsListValues(Dictionary<string, string> fontsList, string stdFontName)
        {
            string strFontValue;

            // The keys are copied for the same reason as in OverrideValuesInFontList.
            List<string> listFontKeys = new List<string>(fontsList.Keys);

            for (int index = 0; index < listFontKeys.Count; index++)
            {
                string t = listFontKeys[index];
                strFontValue = fontsList[t];

                // Empty values and missing fonts are replaced with the standard font. Names
                // without an extension or with .ttf go through GetFontFaceNameFromFileName. Other
                // bare file names are given the path of the executable's Fonts folder.
                if (string.IsNullOrEmpty(strFontValue))
                {
                    fontsList[t] = stdFontName;
                    continue;
                }

                // if value indicates non-existable font then switch to standard one 
                if (!IsFontExist(strFontValue))
                {
                    fontsList[t] = stdFontName;
                    continue;
                }

                // If the given font name contains only the filename,
                // then it should convert into FaceName
                if (string.IsNullOrEmpty(Path.GetExtension(strFontValue)) || Path.GetExtension(strFontValue).ToUpperInvariant() == ".TTF")
                {
                    // get font face name from the FileName
                    fontsList[t] = GetFontFaceNameFromFileName(strFontValue);
                }
                else if (string.IsNullOrEmpty(Path.GetDirectoryName(strFontValue)))
                {
                    // a font file without a directory is looked up in the Fonts folder of the executable
                    string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    fontsList[t] = Path.Combine(Path.Combine(exePath, @"Fonts\"), strFontValue);
                }
            }
        }

        /// <summary>
        /// Calculates the bezier point.
        /// </summary>
        /// <param name="controlPoints">The coordinates list.</param>
        /// <param name="fraction">Controls the number of points in the bezier.</param>
        private static IxtadorPoint CalculateBezierPoint(IList<IxtadorPoint> controlPoints, float fraction)
        {
            IxtadorPoint output = new IxtadorPoint();
            // Cubic Bernstein form. At a fraction of 0.5, the weights are 1/8, 3/8, 3/8 and 1/8.
            // Only X and Y are computed.
            float tempVal = 1 - fraction;
            output.X = (controlPoints[0].X * tempVal * tempVal * tempVal) + (3.0f * controlPoints[1].X * tempVal * tempVal * fraction) + (3.0f * controlPoints[2].X * tempVal * fraction * fraction) + (controlPoints[3].X * fraction * fraction * fraction);
            output.Y = (controlPoints[0].Y * tempVal * tempVal * tempVal) + (3.0f * controlPoints[1].Y * tempVal * tempVal * fraction) + (3.0f * controlPoints[2].Y * tempVal * fraction * fraction) + (controlPoints[3].Y * fraction * fraction * fraction);
            return output;
        }

        /// <summary>
        /// Calculates the intersection point of the segment line1Point1-line1Point2
        /// with the segment line2Point1-line2Point2.
        /// </summary>
        /// <param name="line1Point1">Start of the first segment.</param>
        /// <param name="line1Point2">End of the first segment.</param>
        /// <param name="line2Point1">Start of the second segment.</param>
        /// <param name="line2Point2">End of the second segment.</param>
        /// <returns>The intersection point, or null when the segments do not cross inside both of them.</returns>
        private static IxtadorPoint CalculateIntesectionBetweenTwoLines(IxtadorPoint line1Point1, IxtadorPoint line1Point2, IxtadorPoint line2Point1, IxtadorPoint line2Point2)
        {
            // return value.
            IxtadorPoint interVertic = null;

            double startDeltaY = line1Point1.Y - line2Point1.Y;
            double startDeltaX = line1Point1.X - line2Point1.X;
            double line2DeltaX = line2Point2.X - line2Point1.X;
            double line2DeltaY = line2Point2.Y - line2Point1.Y;
            double line1DeltaX = line1Point2.X - line1Point1.X;
            double line1DeltaY = line1Point2.Y - line1Point1.Y;

            // Numerators of the parameters along both segments.
            double mTopNrom = (line2DeltaX * startDeltaY) - (line2DeltaY * startDeltaX);
            double mBotNrom = (line1DeltaX * startDeltaY) - (line1DeltaY * startDeltaX);

            // Common denominator; zero when the segments are parallel.
            double finNorin = (line2DeltaY * line1DeltaX) - (line2DeltaX * line1DeltaY);

            // A zero denominator means the segments are parallel or collinear, and null is
            // returned.
            if (finNorin != 0)
            {
                double mTop = mTopNrom / finNorin;
                double mBot = mBotNrom / finNorin;

                // The test is strict, so segments that only touch at an end point do not count.
                // Only X and Y are set on the result; its Z is left at the point's default.
                if (mTop > 0 && mTop < 1.0 && mBot > 0 && mBot < 1.0)
                {
                    interVertic = new IxtadorPoint();

                    interVertic.X = (float)(line1Point1.X + (mTop * line1DeltaX));
                    interVertic.Y = (float)(line1Point1.Y + (mTop * line1DeltaY));
                }
            }

            return interVertic;
        }
    }
}
