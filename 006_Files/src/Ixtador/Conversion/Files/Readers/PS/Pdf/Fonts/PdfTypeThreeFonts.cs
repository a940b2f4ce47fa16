/*
 * Renders one character of a Type 3 font as a bitmap. It looks up the glyph's content stream in
 * the current font info, splits it at the BeginImageData marker, reads the operators before the
 * marker into the shared InlineImage settings, then decodes the image bytes and copies them row by
 * row into a Bitmap. SetFontProgram must run before GetOutlines, because GetOutlines reads the
 * static font info it sets. The static xshift and the InlineImage values are overwritten on every
 * call, so concurrent calls would share them.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts.TtfTables;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts
{
    public sealed class PdfTypeThreeFonts
    {
        /// <summary>
        /// Static font info that every GetOutlines call reads; it stays null until SetFontProgram
        /// assigns it.
        /// </summary>
        static PdfFontInfo mReader;
        /// <summary>
        /// Taken from the operand two tokens before an "M" operator in the glyph stream.
        /// </summary>
        static int xshift;

        public static int XShift
        {
            get { return xshift; }

            set { xshift = value; }
        }

        /// <summary>
        /// Replaces the font for all later GetOutlines calls, because the field is static.
        /// </summary>
        internal static void SetFontProgram(PdfFontInfo fontInfo)
        {
            mReader = fontInfo;
        }

        /// <summary>
        /// Returns null when the stream lacks either marker. horiDisplacement changes only when a
        /// d0 or d1 operator is found; otherwise the caller's value is kept.
        /// </summary>
        public static System.Drawing.Image GetOutlines(char characterValue, ref int horiDisplacement)
        {
            Int32 charCode = characterValue;
            string code = string.Empty;
            // Char map keys are decimal strings of the char code, for example 'A' gives "65". When
            // that key is absent, the Differences table supplies the key from the numeric code.
            if (!mReader.CharMap().ContainsKey(charCode.ToString((CultureInfo.InvariantCulture.NumberFormat))))
            {//we need to find code here
                code = mReader.Differences().GetValue(charCode).ToString();
            }
            else
            {
                code = charCode.ToString((CultureInfo.InvariantCulture.NumberFormat));
            }

            string flow = mReader.CharMap()[code].ToString();

            int i = 0;
            string setList = string.Empty;
            string imgList = string.Empty;
            byte[] imgByte;
            int imgIndex = 0;
            int setPos = flow.IndexOf("BeginImageData", StringComparison.Ordinal);
            int imgPos = flow.IndexOf("EII", StringComparison.Ordinal);

            if (setPos == -1 || imgPos == -1)
                return null;

            // Walks back from the "EII" position to the nearest newline before it, so the image
            // bytes stop before the line that holds EII. If no newline is found, imgPos stays at
            // EII.
            for (int k = imgPos; k > 0; k--)
            {
                if (flow[k] != ' ' && flow[k] == '\n')
                {
                    imgPos = k;
                    break;
                }
            }

            setList = flow.Substring(0, setPos);
            // The image text lies between the end of "BeginImageData" and that newline, with
            // leading whitespace removed.
            imgList = flow.Substring(setPos + "BeginImageData".Length, imgPos - (setPos + "BeginImageData".Length)).TrimStart();
            imgByte = new byte[imgList.Length];
            // Keeps only the low 8 bits of each char, which assumes the string holds one byte per
            // char.
            foreach (char c in imgList)
            {
                imgByte[imgIndex] = (byte)c;
                imgIndex++;
            }

            // Inserts spaces around newlines, slashes and angle brackets so that Split(' ') can
            // separate names and values. i follows positions in the growing string and skips past
            // each inserted space.
            foreach (char c1 in setList)
            {
                if (c1 == '\n' || c1 == '/' || c1 == '<' || c1 == '>')
                {
                    if (i < setList.Length - 1)
                        if (setList[i + 1] != ' ')
                        {
                            setList = setList.Insert(i + 1, " ");
                            i++;
                        }

                    if (i > 0 && i <= setList.Length)
                        if (setList[i - 1] != ' ')
                        {
                            setList = setList.Insert(i - 1, " ");
                            i++;
                        }
                }
                i++;
            } 

            // Operands come before their operator. "wx wy d0" puts the width at g-2, and "wx wy
            // llx lly urx ury d1" puts it at g-6.
            string[] imgListInfo = setList.Split(' ');
            // Used as the filter when no F key appears in the tokens.
            InlineImage.Filter = "FlateDecode";
            for (int g = 0; g < imgListInfo.Length; g++)
            {
                switch (imgListInfo[g])
                {
                    case "d0":
                        horiDisplacement = Convert.ToInt32(imgListInfo[g - 2], CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    case "d1":
                        horiDisplacement = Convert.ToInt32(imgListInfo[g - 6], CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    case "M":
                        xshift = Convert.ToInt32(imgListInfo[g - 2], CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    case "CS":
                        InlineImage.ColorSpace = imgListInfo[g + 1];
                        break;
                    case "W":
                        InlineImage.Width = Convert.ToInt32(imgListInfo[g + 1], CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    case "H":
                        InlineImage.Height = Convert.ToInt32(imgListInfo[g + 1], CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    case "BPC":
                        InlineImage.BitsPerComponent = Convert.ToInt32(imgListInfo[g + 1], CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    case "DP":
                        InlineImage.Columns = Convert.ToInt32(imgListInfo[g + 1], CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    case "DPr":
                        InlineImage.Rows = Convert.ToInt32(imgListInfo[g + 1], CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    // The filter name is read two tokens after F, one further than the other keys.
                    case "F":
                        InlineImage.Filter = imgListInfo[g + 2];
                        break;
                    // The CCITT K parameter; this key also marks the image as CCITT fax data.
                    case "Fds":
                        InlineImage.Kvalue = Convert.ToInt32(imgListInfo[g + 1], CultureInfo.InvariantCulture.NumberFormat);
                        InlineImage.IsCCITTFaxDecode = true;
                        break;
                    default:
                        break;
                }
            }

            // GetBuffer returns the whole backing array, which can be longer than the decoded
            // data. GetFinalBitmap reads only width and height worth of rows from its start.
            MemoryStream fileWriter = Decode(imgByte, InlineImage.Filter);
            fileWriter.Seek(0, SeekOrigin.Begin);
            return GetFinalBitmap("CharacterOutline", InlineImage.Width, InlineImage.Height, fileWriter.GetBuffer());

        }

        /// <summary>
        /// Maps a filter name to a decoder. ASCIIHexDecode and DCTDecode map to
        /// UnsupportedStreamFilter, and any other unmatched name leaves the filter null, so the
        /// method returns null.
        /// </summary>
        private static MemoryStream Decode(byte[] input, string filter)
        {
            StreamFilter dFilter = null;
            switch (filter)
            {
                case "FlateDecode":
                    dFilter = new DeflateDecompressor();
                    break;
                case "LZWDecode":
                    dFilter = new LzwDecodeFilter();
                    break;
                case "ASCIIHexDecode":
                    dFilter = new UnsupportedStreamFilter();
                    break;
                case "CCITTFaxDecode":
                    dFilter = new CcittDecodeFilter();
                    break;
                case "DCTDecode":
                    dFilter = new UnsupportedStreamFilter();
                    break;
                default:
                    break;
            }
            MemoryStream decoded = null;
            if (dFilter != null)
            {
                decoded = dFilter.DecodeStream(input);
            }
            return decoded;
        }

        /// <summary>
        /// Bits per component picks the format: 1 gives 1bpp indexed, 24 gives 24bpp RGB, and any
        /// other value stays Undefined.
        /// </summary>
        private static Bitmap GetFinalBitmap(string outputfileName, Int32 width, Int32 height, byte[] fileData)
        {
            System.Drawing.Imaging.PixelFormat pxFormat = System.Drawing.Imaging.PixelFormat.Undefined;
            switch (InlineImage.BitsPerComponent)
            {
                case 1:
                    pxFormat = PixelFormat.Format1bppIndexed;
                    break;
                case 24:
                    pxFormat = PixelFormat.Format24bppRgb;
                    break;
            }

            Bitmap result = null;
            Bitmap bitmap = null;
            try
            {
                bitmap = new Bitmap(width, height, pxFormat);
                BitmapData bmpData = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, pxFormat);

                // For example, a width of 10 at 1 bit per component gives ceil(10/8) = 2 source
                // bytes per row. The bitmap pads each row to its own Stride, which is why rows are
                // copied one at a time to separate offsets.
                int srcStride = (int)Math.Ceiling((width * InlineImage.BitsPerComponent) / 8.0);

                for (int y = 0; y < (int)height; y++)
                {
                    int sourceindex = y * srcStride;
                    int destinationIndex = (y * bmpData.Stride);

                    Marshal.Copy(fileData, sourceindex, new IntPtr(bmpData.Scan0.ToInt32() + destinationIndex), srcStride);

                }
                bitmap.UnlockBits(bmpData);
                // Writes the image to the relative path "CharacterOutline" before returning it.
                bitmap.Save(outputfileName);
                result = bitmap;
                // Ownership of the bitmap passes to the caller, and clearing the local keeps the
                // finally block from disposing it. If an exception is thrown, the bitmap is
                // disposed and the exception propagates.
                bitmap = null;
            }
            finally
            {

                if (bitmap != null)
                    bitmap.Dispose();
            }
            return result;
        }
    }
}
