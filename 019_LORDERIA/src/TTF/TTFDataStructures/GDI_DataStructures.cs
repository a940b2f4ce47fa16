/*
 * Provides managed copies of GDI structures used with font calls through platform invoke, plus a
 * plain boundary box. The marshaller copies fields by position, so each struct's field order and
 * field sizes must match the native structure exactly. Structs without a StructLayout attribute
 * still get sequential layout by default in C#.
 */
using System;
using System.Runtime.InteropServices;
namespace LORDERIA.TTF.TTFDataStructures
{
    #region GDI Structures
    /// <summary>
    /// Describes a logical font for CreateFontIndirect. Marshalled in declaration order with
    /// Unicode characters; the face name is cut to 32 characters including the terminator.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct LOGFONT
    {
        /// <summary>
        /// A negative height asks GDI to match the character height, a positive one the cell
        /// height, and zero picks a default size.
        /// </summary>
        public int lfHeight;
        public int lfWidth;
        /// <summary>
        /// Escapement and orientation are in tenths of a degree, so 900 means 90 degrees.
        /// </summary>
        public int lfEscapement;
        public int lfOrientation;
        /// <summary>
        /// Weight runs from 0 to 1000, where 400 is normal and 700 is bold.
        /// </summary>
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 0x20)]
        public string lfFaceName;
    }

    /// <summary>
    /// Basic metrics of the font selected into a device context.
    /// </summary>
    public struct TEXTMETRIC
    {
        public int tmHeight;
        public int tmAscent;
        public int tmDescent;
        public int tmInternalLeading;
        public int tmExternalLeading;
        public int tmAveCharWidth;
        public int tmMaxCharWidth;
        public int tmWeight;
        public int tmOverhang;
        public int tmDigitizedAspectX;
        public int tmDigitizedAspectY;
        /// <summary>
        /// These character fields are single bytes, which is the layout of the ANSI form of the
        /// native structure.
        /// </summary>
        public byte tmFirstChar;
        public byte tmLastChar;
        public byte tmDefaultChar;
        public byte tmBreakChar;
        public byte tmItalic;
        public byte tmUnderlined;
        public byte tmStruckOut;
        public byte tmPitchAndFamily;
        public byte tmCharSet;
    }

    public struct PANOSE
    {
        public byte bFamilyType;
        public byte bSerifStyle;
        public byte bWeight;
        public byte bProportion;
        public byte bContrast;
        public byte bStrokeVariation;
        public byte bArmStyle;
        public byte bLetterform;
        public byte bMidline;
        public byte bXHeight;
    }

    public struct POINT
    {
        public int x;
        public int y;
    }

    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>
    /// Metrics of a TrueType font. The field order follows the native structure.
    /// </summary>
    public struct OUTLINETEXTMETRIC
    {
        /// <summary>
        /// Native code sets this to the total size in bytes, counting the name strings stored after
        /// the structure.
        /// </summary>
        public uint otmSize;
        public TEXTMETRIC otmTextMetrics;
        /// <summary>
        /// With TEXTMETRIC at 56 bytes (eleven ints and nine bytes, padded to a multiple of four),
        /// this byte sits at offset 60, the PANOSE bytes at 61 to 70, and otmfsSelection at 72.
        /// </summary>
        public byte otmFiller;
        public PANOSE otmPanoseNumber;
        public uint otmfsSelection;
        public uint otmfsType;
        public int otmsCharSlopeRise;
        public int otmsCharSlopeRun;
        public int otmItalicAngle;
        public uint otmEMSquare;
        public int otmAscent;
        public int otmDescent;
        public uint otmLineGap;
        public uint otmsCapEmHeight;
        public uint otmsXHeight;
        public RECT otmrcFontBox;
        public int otmMacAscent;
        public int otmMacDescent;
        public uint otmMacLineGap;
        public uint otmusMinimumPPEM;
        public POINT otmptSubscriptSize;
        public POINT otmptSubscriptOffset;
        public POINT otmptSuperscriptSize;
        public POINT otmptSuperscriptOffset;
        public uint otmsStrikeoutSize;
        public int otmsStrikeoutPosition;
        public int otmsUnderscoreSize;
        public int otmsUnderscorePosition;
        /// <summary>
        /// Native code fills these as byte offsets from the start of the returned buffer to the
        /// name strings, not as addresses that can be read directly.
        /// </summary>
        public IntPtr otmpFamilyName;
        public IntPtr otmpFaceName;
        public IntPtr otmpStyleName;
        public IntPtr otmpFullName;
    }

    /// <summary>
    /// Boundary coordinates of a rectangular box: lower left (xmin, ymin), upper right (xmax, ymax).
    /// </summary>
    public struct Boundary
    {
        public double xmin;
        public double ymin;
        public double xmax;
        public double ymax;

        /// <summary>
        /// Stores the values as given without reordering, so a minimum larger than its maximum
        /// gives an inverted box.
        /// </summary>
        public Boundary(double xMin, double yMin, double xMax, double yMax)
        {
            xmin = xMin;
            ymin = yMin;
            xmax = xMax;
            ymax = yMax;
        }
    }
    #endregion
}
