using LORDERIA.TTF.TTFDataStructures;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;


#pragma warning disable 1591
namespace LORDERIA.TTF
{
    public class TTFUtil
    {
        public const int GGO_NATIVE = 2;
        public const int GGO_BEZIER = 3;

        private static readonly System.Collections.Generic.List<PrivateFontCollection> mLoadedCollections = new System.Collections.Generic.List<PrivateFontCollection>();

        /// <summary>
        /// DLL for Getting Character widths
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="uFirstChar"></param>
        /// <param name="uLastChar"></param>
        /// <param name="abcVals"></param>
        /// <returns></returns>
        [DllImport("Gdi32.dll", EntryPoint = "GetCharABCWidthsW", SetLastError = true)]
        public static extern int GetCharABCWidths(IntPtr hDC, uint uFirstChar, uint uLastChar, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] ABC[] abcVals);

        /// <summary>
        /// DLL for creating device context
        /// </summary>
        /// <param name="lpDriverName"></param>
        /// <param name="lpDeviceName"></param>
        /// <param name="lpOutput"></param>
        /// <param name="devMode"></param>
        /// <returns></returns>
        [DllImport("gdi32")]
        public static extern IntPtr CreateDC(string lpDriverName, string lpDeviceName, string lpOutput, IntPtr devMode);

        /// <summary>
        /// DLL for creating compatible device context
        /// </summary>
        /// <param name="hDC"></param>
        /// <returns></returns>
        [DllImport("gdi32")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        /// <summary>
        /// DLL for getting desktop window
        /// </summary>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        /// <summary>
        /// DLL for fetching device context
        /// </summary>
        /// <param name="ptr"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr ptr);

        /// <summary>
        /// DLL for releasing device context
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="hdc"></param>
        /// <returns></returns>
        [DllImport("user32")]
        public static extern int ReleaseDC(int hwnd, int hdc);

        /// <summary>
        /// DLL for selecting an object into device context.
        /// </summary>
        /// <param name="hDC"></param>
        /// <param name="hObject"></param>
        /// <returns></returns>
        [DllImport("gdi32")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        /// <summary>
        /// DLL for creating a Logical font.
        /// </summary>
        /// <param name="lpLogFont"></param>
        /// <returns></returns>
        [DllImport("gdi32.dll", EntryPoint = "CreateFontIndirectW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr CreateFontIndirect(ref LOGFONT lpLogFont);

        /// <summary>
        /// DLL for deleting Windows GDI object
        /// </summary>
        /// <param name="hObject"></param>
        /// <returns></returns>
        [DllImport("gdi32")]
        public static extern IntPtr DeleteObject(IntPtr hObject);

        /// <summary>
        /// DLL for deleting device context
        /// </summary>
        /// <param name="hDC"></param>
        /// <returns></returns>
        [DllImport("gdi32")]
        public static extern IntPtr DeleteDC(IntPtr hDC);

        /// <summary>
        /// DLL for getting text metric's information for the currently selected font
        /// </summary>
        /// <param name="metrics"></param>
        /// <returns></returns>
        [DllImport("Gdi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetTextMetrics(IntPtr hDC, ref TEXTMETRIC lpMetrics);

        /// <summary>
        /// DLL for getting the outline of a glyph
        /// </summary>
        /// <param name="uChar"></param>
        /// <param name="uFormat"></param>
        /// <param name="lpgm"></param>
        /// <param name="cbBuffer"></param>
        /// <param name="lpvBuffer"></param>
        /// <param name="lpmat2"></param>
        /// <returns></returns>
        [DllImport("Gdi32.dll", EntryPoint = "GetGlyphOutlineW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern uint GetGlyphOutline(IntPtr hdc, uint uChar, uint uFormat, out GLYPHMETRICS lpgm, uint cbBuffer, IntPtr lpvBuffer, ref MAT2 lpmat2);

        /// <summary>
        /// DLL for getting Kerning Pairs
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="nNumPairs"></param>
        /// <param name="kerningPairs"></param>
        /// <returns></returns>
        [DllImport("Gdi32.dll", EntryPoint = "GetKerningPairsW", SetLastError = true)]
        public static extern int GetKerningPairs(IntPtr hdc, int nNumPairs, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] KerningPair[] kerningPairs);

        /// <summary>
        /// DLL for Multiplying 16/24-bit numbers and dividing by 32-bit number.
        /// </summary>
        /// <param name="number"></param>
        /// <param name="numerator"></param>
        /// <param name="denominator"></param>
        /// <returns></returns>
        [DllImport("Kernel32.dll", SetLastError = true)]
        public static extern int MulDiv(int number, int numerator, int denominator);

        /// <summary>
        /// Method to get the Outline Text Metrics' information for a TTF font
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="cbData"></param>
        /// <param name="lpotm"></param>
        /// <returns></returns>
        [DllImport("gdi32.dll", SetLastError = true)]
        public static extern uint GetOutlineTextMetrics(IntPtr hdc, uint cbData, ref OUTLINETEXTMETRIC lpotm);

        public static string GetTTFFile(string ttfNameToSearch, System.Drawing.FontStyle style)
        {
            FNameMapper fnmap = new FNameMapper();
            return fnmap.getFileFromName(ttfNameToSearch, style);
        }

        public static string GetFileFromAnyFace(string psNameToSearch, ref LORDERIA.TTF.TTFFontTables.FONT_PROPERTIES matchedFont)
        {
            FNameMapper fnmap = new FNameMapper();
            return fnmap.searchForPs(psNameToSearch, ref matchedFont);
        }

         /// <summary>
        /// Method to get the font style of a true type font, from a true type font file
        /// </summary>
        /// <param name="ttfPath"></param>
        /// <returns></returns>
        public static System.Drawing.FontStyle CreateFontStyleFromTtfFile(string ttfPath)
        {
            try
            {
                //Open the true type font file
                FileStream mFile = new FileStream(ttfPath, FileMode.Open, FileAccess.Read);
                //Set the pointer to number of tables.
                mFile.Position = 4;
                //Read 2 bytes at a time to get Number of Table records.
                int mByte1 = mFile.ReadByte();
                int mByte2 = mFile.ReadByte();
                // The sfnt header stores numTables big-endian at byte 4, so the high byte is
                // multiplied by 256: bytes 0x00 0x0F give 15 tables.
                int mNoOfTables = mByte1 * 256 + mByte2;
                //Set the pointer to Font Header Table
                mFile.Position = 12;
                string mTableTag;
                // If no "head" tag is found, the loop ends on the byte after the last record, and
                // the reads below take whatever follows as a table record.
                while (mNoOfTables > 0)
                {
                    mTableTag = "";
                    for (int i = 0; i < 4; i++)
                    {
                        mTableTag += Convert.ToChar(mFile.ReadByte());
                    }

                    // The check runs before the seek, so on a match the stream sits four bytes
                    // into the matching record, just past the tag.
                    if (mTableTag == "head")
                        break;
                    //The table is 16-bytes long. Move 12 bytes, since already used 4 bytes.
                    mFile.Seek(12, System.IO.SeekOrigin.Current);
                    mNoOfTables--;
                }

                //4-bytes were already used by table tag, so skip another 4 bytes.
                mFile.Seek(4, System.IO.SeekOrigin.Current);

                //Next 4-bytes is offset. Read it.
                mByte1 = mFile.ReadByte();
                mByte2 = mFile.ReadByte();
                int mByte3 = mFile.ReadByte();
                int mByte4 = mFile.ReadByte();
                // The record offset is a big-endian 32-bit value: bytes 00 00 01 2C give 300.
                int mOffset = mByte1 * 256 * 256 * 256 + mByte2 * 256 * 256 + mByte3 * 256 + mByte4;

                //We need the Mac Style flag bytes. These are at offset 44 from beginning of font header table.
                mFile.Seek(mOffset + 36, System.IO.SeekOrigin.Begin);
                //Skip 8 bytes to get to mac style.
                mByte1 = mFile.ReadByte(); mByte2 = mFile.ReadByte(); mByte3 = mFile.ReadByte(); mByte4 = mFile.ReadByte();
                // These eight reads only move the stream forward; the values are discarded, so 36
                // + 8 places the next read at byte 44 of the head table.
                mByte3 = mFile.ReadByte(); mByte4 = mFile.ReadByte(); mByte3 = mFile.ReadByte(); mByte4 = mFile.ReadByte();

                //Read Mac flag bytes.
                mByte1 = mFile.ReadByte();
                mByte2 = mFile.ReadByte();
                // macStyle bit 0 is bold and bit 1 is italic, matching FontStyle.Bold (1) and
                // FontStyle.Italic (2); a value of 3 becomes Bold | Italic.
                System.Drawing.FontStyle fStyle = (System.Drawing.FontStyle)(mByte1 * 256 + mByte2);

                // An exception before this line skips Close, leaving the file handle open.
                mFile.Close();

                return fStyle;
            }
            catch (Exception ex)
            {
                Console.WriteLine("LOGOWriter.CreateFontStyleFromTtfFile() : " + ex.Message);
                // Any read or parse failure falls back to Regular, so callers cannot tell a
                // failure apart from a regular font.
                return System.Drawing.FontStyle.Regular;
            }
        }

        /// <summary>
        /// Get a font with appropriate font, using a true type font file
        /// </summary>
        /// <param name="ttfPath"></param>
        /// <returns></returns>
        public static System.Drawing.Font CreateFontFromTtfFile(string ttfPath)
        {
            try
            {
                // The style comes from the file's own head table, so the Font is built with the
                // style the file declares.
                System.Drawing.FontStyle fStyle = CreateFontStyleFromTtfFile(ttfPath);

                PrivateFontCollection fCollection = new PrivateFontCollection();
                fCollection.AddFontFile(ttfPath);

                // Only the first family in the collection is used, even if the file holds more
                // than one.
                System.Drawing.FontFamily fFamily = fCollection.Families[0];

                // The em height is passed as the size, so the Font is sized in font design units.
                return new System.Drawing.Font(fFamily, fFamily.GetEmHeight(fStyle), fStyle);
            }
            catch (Exception ex)
            {
                Console.WriteLine("LOGOWriter.CreateFontFromTtfFile() : " + ex.Message);
                // Callers must handle null when the file cannot be loaded or parsed.
                return null;
            }
        }


        /// <summary>
        /// Method to get the font face name from a font file.
        /// </summary>
        /// <param name="ttfPath"></param>
        /// <returns></returns>
        public static string GetFontFaceNameFromTtfFile(string ttfPath)
        {
            try
            {
                PrivateFontCollection fCollection = new PrivateFontCollection();
                fCollection.AddFontFile(ttfPath);

                System.Drawing.FontFamily fFamily = fCollection.Families[0];
                return fFamily.Name;
            }
            catch (Exception ex)
            {
                Console.WriteLine("LOGOWriter.GetFontFaceNameFromTtfFile() : " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Method to get a font, using the font file and required font style.
        /// </summary>
        /// <param name="ttfPath"></param>
        /// <param name="fntStyle"></param>
        /// <returns></returns>
        public static System.Drawing.Font CreateFontFromTtfFile(string ttfPath, FontStyle fntStyle)
        {
            try
            {
                PrivateFontCollection fCollection = new PrivateFontCollection();
                fCollection.AddFontFile(ttfPath);

                System.Drawing.FontFamily fFamily = fCollection.Families[0];
                // The collection is kept alive, because the returned Font uses its font data.
                Font fnt = new System.Drawing.Font(fFamily, fFamily.GetEmHeight(fntStyle), fntStyle);
                lock (mLoadedCollections)
                {
                    mLoadedCollections.Add(fCollection);
                }

                return fnt;
            }
            catch (Exception ex)
            {
                Console.WriteLine("LOGOWriter.CreateFontFromTtfFile() : " + ex.Message);
                return null;
            }
        }

        public static string CreateFontFaceNameFromTtfFile(string ttfPath)
        {
            try
            {
                // A missing file returns null before the collection is created, so only load
                // failures reach the catch block.
                if (!File.Exists(ttfPath))
                {
                    Console.WriteLine("Font file missing: " + ttfPath);
                    return null;
                }

                PrivateFontCollection fCollection = new PrivateFontCollection();
                fCollection.AddFontFile(ttfPath);

                System.Drawing.FontFamily fFamily = fCollection.Families[0];
                // The name is copied out before the family and collection are disposed, because
                // the string is returned after both are gone.
                string fFamilyName = fFamily.Name;
                fFamily.Dispose();
                fCollection.Dispose();
                return fFamilyName;
            }
            catch (Exception ex)
            {
                Console.WriteLine("LOGOWriter.CreateFontFaceNameFromTtfFile() : " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Check if the the font already exists or not
        /// </summary>
        /// <param name="fontFaceName"></param>
        /// <returns></returns>
        public static bool FontExists(string fontFaceName)
        {
            //Check installed font collection
            InstalledFontCollection fcollection = new InstalledFontCollection();
            foreach (System.Drawing.FontFamily fFamily in fcollection.Families)
            {
                // The match is an exact, case-sensitive comparison of family names.
                if (fFamily.Name == fontFaceName)
                    return true;
            }

            return false;
        }




        /// <summary>
        ///  Method to get the codepage for appropriate charset.
        /// </summary>
        /// <param name="charSet"></param>
        /// <returns></returns>
        public static int CharSet2CodePage(int charSet)
        {
            // Any charset not listed, and the ones that map to 0 below, return 0.
            int mCodepage = 0;
            switch (charSet)
            {
                case 0x00: //ANSI_CHARSET
                    mCodepage = 0;
                    break;
                case 0x01: //DEFAULT_CHARSET
                    mCodepage = 0;
                    break;
                case 0x02: //SYMBOL_CHARSET
                    mCodepage = 0;
                    break;
                case 0x4d: //MAC_CHARSET
                    mCodepage = 0;
                    break;
                case 0x80: //SHIFTJIS_CHARSET  
                    mCodepage = 932;
                    break;
                case 0x81: //HANGEUL_CHARSET
                    mCodepage = 949;
                    break;
                case 0x86: //GB2312_CHARSET
                    mCodepage = 936;
                    break;
                case 0x87:
                    mCodepage = 0;
                    break;
                case 0x88: //CHINESEBIG5_CHARSET
                    mCodepage = 950;
                    break;

                case 0xa1: //GREEK_CHARSET
                    mCodepage = 1253;
                    break;
                case 0xa2: //TURKISH_CHARSET 
                    mCodepage = 1254;
                    break;
                case 0xb1: //HEBREW_CHARSET
                    mCodepage = 1255;
                    break;
                case 0xb2: //ARABIC_CHARSET
                    mCodepage = 1256;
                    break;
                case 0xba: //BALTIC_CHARSET
                    mCodepage = 1257;
                    break;

                case 0xcc: //RUSSIAN_CHARSET
                    mCodepage = 1251;
                    break;
                case 0xde: //THAI_CHARSET
                    mCodepage = 874;
                    break;
                case 0xee: //EASTEUROPE_CHARSET
                    mCodepage = 1250;
                    break;
                case 0xff: //OEM_CHARSET
                    mCodepage = 0;
                    break;


            }
            return mCodepage;
        }

        /// <summary>
        /// Simplified method to get AItoDXFScaler as we will not consider Kerning method.
        /// </summary>
        /// <param name="fontFaceName"></param>
        /// <returns></returns>
        public static double AItoDXFScaler(string fontFaceName)
        {
            TEXTMETRIC lpMetrics = new TEXTMETRIC();

            LOGFONT lf = new LOGFONT();
            MAT2 mat = new MAT2();
            FIXED zeroFixed, unitFixed;

            zeroFixed.fract = 0;
            zeroFixed.val = 0;

            unitFixed.fract = 0;
            unitFixed.val = 1;

            // A fixed height of 0x800 (2048) is requested so the glyph origin and metrics below
            // are taken at one known size.
            lf.lfHeight = 0x800;
            lf.lfWeight = 400;
            lf.lfQuality = 1;
            lf.lfPitchAndFamily = 34;
            lf.lfOutPrecision = 3;
            lf.lfClipPrecision = 2;
            lf.lfFaceName = fontFaceName;

            // An identity matrix: eM11 and eM22 are 1.0 and the shear terms are 0, so
            // GetGlyphOutline returns the glyph unscaled.
            mat.eM11 = unitFixed;
            mat.eM22 = unitFixed;
            mat.eM12 = zeroFixed;
            mat.eM21 = zeroFixed;

            GLYPHMETRICS gm = new GLYPHMETRICS();

            // A display DC is created here and deleted at the end; the font stays selected into it
            // until the original object is restored.
            IntPtr dc1 = CreateDC("DISPLAY", null, null, IntPtr.Zero);
            IntPtr font1 = CreateFontIndirect(ref lf);
            IntPtr oldObj = SelectObject(dc1, font1);

            GetTextMetrics(dc1, ref lpMetrics);
            GetTextMetrics(dc1, ref lpMetrics);

            // A null buffer with size 0 fills only the metrics in gm for 'A' and copies no outline
            // data.
            GetGlyphOutline(dc1, 'A', GGO_NATIVE, out gm, 0, IntPtr.Zero, ref mat);

            // The result is the fract part of the glyph origin y divided by ascent plus descent
            // minus internal leading; with fract 1200 and 1800 + 400 - 200 = 2000 it gives 0.6.
            double d = (double)gm.gmptGlyphOrigin.y.fract / (double)(lpMetrics.tmAscent + lpMetrics.tmDescent - lpMetrics.tmInternalLeading);

            // The previous object is restored before the font is deleted, so the font is no longer
            // selected into the DC when DeleteObject runs.
            SelectObject(dc1, oldObj);

            DeleteObject(font1);
            DeleteDC(dc1);

            return d;
        }
    }
}
#pragma warning restore 1591
