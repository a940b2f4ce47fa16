/*
 * Declares the managed bindings to the native TrueType text library ETLTTF.DLL, which turns text
 * into outline geometry, caret data, metrics and hatch fill patterns. No binding takes a handle or
 * context argument. Font, layout, path and hatch settings therefore go into the library through
 * separate setter calls, characters are added with AppendCharacters, and results come back through
 * ref IntPtr buffers and caller-supplied float arrays. Every entry point uses cdecl and passes
 * strings as UTF-16. A static constructor initializes the library with the current integer scale
 * and sets the arc conversion mode before any binding runs, and the IntegerScale property
 * re-initializes the library when the scale changes.
 */
namespace Ixtador.Framework.Native
{
    using Ixtador.Framework.Util;
    using Ixtador.Framework.Hatch;
    using System;
    using System.Runtime.InteropServices;
    /// <summary>
    /// Marked non-CLS-compliant because SetNurbPathPolyline exposes a float* pointer parameter, and
    /// pointer types are outside the Common Language Specification.
    /// </summary>
    [CLSCompliant(false)]
    public static class TextNativeMethods
    {
        /// <summary>
        /// Every DllImport in the class names this library. The runtime loads it on the first
        /// native call, and if the file cannot be found that call throws DllNotFoundException.
        /// </summary>
        public const string TtfDllName = "ETLTTF.DLL";

        /// <summary>
        /// Sequential layout keeps the fields in declaration order, so GetFontInformation can fill
        /// the struct through a ref parameter. Reordering the fields, adding fields or changing
        /// their types would change the layout the native side writes into.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FontInformation
        {
            public float ratioAoverg;
            public int ascent;
            public int decent;
            public int lineGap;
            public int emHeight;
            public int fontBoxTop;
            public int fontBoxBottom;
            public int topHeight;
        }
        /// <summary>
        /// Holds the scale handed to InitializeTtf, starting at 10000. Writing this field directly
        /// skips re-initialization, so changes should go through IntegerScale.
        /// </summary>
        private static float integerScaleValue = 10000.0f;
        /// <summary>
        /// EntryPoint is given because the export is named InitializeTTF, while the managed name
        /// uses different casing. Unlike the setters below, this call returns nothing.
        /// </summary>
        [DllImport(TtfDllName, EntryPoint = "InitializeTTF", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void InitializeTtf(float integerScale);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetDefaults();

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetFontFace(string faceName);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetFontStyle(TtfFontStyle style);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetTextHeight(float height);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetHorizontalCharGap(float gap);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetVerticalCharGap(float gap);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetCharacterAngle(float angle);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetObliqueAngle(float angle);

        // Anisotropic scaling
        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetCharacterScale(float scaleX, float scaleY);

        /// <summary>
        /// The flag is marshaled as a four-byte Win32 BOOL, not as a one-byte value.
        /// </summary>
        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetAutoKern([MarshalAs(UnmanagedType.Bool)] bool autoKern);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetPropsSubscript(float percentageSize, float percentageLowered);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetPropsSuperscript(float percentageSize, float percentageRaised);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetModeHorizontal();

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetModeVertical();

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetModeCharacterForward();

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetModeCharacterBackward();

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetModeCharacterUpside();

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetModeCharacterUpsideDown();

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetModeSubscript();

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetModeSuperscript();

        /// <summary>
        /// The export is spelled SetModeNoscript, with a lower-case s, so EntryPoint keeps the
        /// binding working even though the managed name is cased differently.
        /// </summary>
        [DllImport(TtfDllName, EntryPoint = "SetModeNoscript", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetModeNoScript();

        // Text along path.
        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetNurbPathCircleCCW(float radius, float centerX, float centerY, float startAngleCCW);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetNurbPathCircleCW(float radius, float centerX, float centerY, float startAngleCW);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetModePathText();

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern float GetPathLengthOfCharacters();

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int IncludeBorder([MarshalAs(UnmanagedType.Bool)] bool includeBorder);

        /// <summary>
        /// This binding and the three that follow each name an export ending in Ex, and the managed
        /// names drop that suffix. Each parameter list must match its native export exactly,
        /// because cdecl does not check argument counts or sizes.
        /// </summary>
        [DllImport(TtfDllName, EntryPoint = "AddTTFHatchPatternLineEx", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int AddTtfHatchPatternLine(float borderGap, HatchLineBorderGapDirection borderGapDirection,
                        float lineGap, float lineAngle, float baseX, float baseY, HatchLineStyle hatchStyle, [MarshalAs(UnmanagedType.Bool)] bool includeOffsetBorder,
                        HatchOffsetAlgorithm algorithm, HatchCornerStyle cornerStyle, int future1, int future2);

        [DllImport(TtfDllName, EntryPoint = "AddTTFHatchPatternOffsetFillingEx", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int AddTtfHatchPatternOffsetFilling(float offsetGap, HatchOffsetStyle style, HatchOffsetAlgorithm algorithm,
                        HatchCornerStyle cornerStyle, int future1, int future2);

        [DllImport(TtfDllName, EntryPoint = "AddTTFHatchPatternHelixFillingEx", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int AddTtfHatchPatternHelix(float helixGap, HelixStyle style, HatchOffsetAlgorithm algorithm, HatchCornerStyle cornerStyle,
                        int future1, int future2);

        [DllImport(TtfDllName, EntryPoint = "AddTTFHatchPatternOffsetInOutEx", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int AddTtfHatchPatternOffsetInOut(float insideOffsetGap, int insideOffsetCount,
                        float outsideOffsetGap, int outsideOffsetCount, HatchOffsetAlgorithm algorithm, HatchCornerStyle cornerStyle, int future1, int future2);

        /// <summary>
        /// Binds the AppendCharactersEx export and passes the text as UTF-16.
        /// </summary>
        [DllImport(TtfDllName, EntryPoint = "AppendCharactersEx", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int AppendCharacters(string text);

        /// <summary>
        /// The native side writes a pointer into buffer. Because float[] is blittable, boundingBox
        /// is pinned for the call, so values written into it by the library show up in the managed
        /// array. The caller must allocate the array; its length is not checked here.
        /// </summary>
        [DllImport(TtfDllName, EntryPoint = "GetOutLinesEx", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetOutLines(int charPosition, TtfReturnType returnTypeData, ref IntPtr buffer, float[] boundingBox);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private static extern int GetCaretPositionData(ref IntPtr p0);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern float GetMaximumAscent();

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern float GetMaximumDecent();

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern float GetMaximumLineGap();

        /// <summary>
        /// The caller supplies the array, which is pinned for the call so the library's writes land
        /// directly in it; the required length is not checked on the managed side.
        /// </summary>
        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void GetTotalBoundingBox(float[] floatBoundingBox);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetCustomFontRange(ref IntPtr characterRange);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int FinishText();

        [DllImport(TtfDllName, EntryPoint = "ClearTTFHatchPatterns", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int ClearTtfHatchPatterns();

        [DllImport(TtfDllName, EntryPoint = "DeleteTTFData", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void DeleteTtfData(IntPtr ttfDataArray);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void DeleteCaretData(IntPtr ttfDataArray);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetMultilineCaretPositionData(ref IntPtr caretPositions, ref IntPtr textLineEnd);

        /// <summary>
        /// Gets font Information for the given font from the user font directory. 
        /// </summary>
        /// <param name="fontFaceName">Name of the font.</param>
        /// <param name="style">style of the font (Regular, blod, italic..)</param>
        /// <param name="fontInfo">font information</param>
        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void GetFontInformation(string fontFaceName, int style, ref FontInformation fontInfo);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetTextBoxWidth(float wordWrapWidth);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetTextBoxHeight(float wordWrapWidth);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetModeWordWrap([MarshalAs(UnmanagedType.Bool)] bool wordWrapEnabled);

        /// <summary>
        /// The native side receives only a pointer to the first element, so indentPositionLength
        /// must give the number of entries, normally indentPositions.Length.
        /// </summary>
        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetIndentPositions(float[] indentPositions, int indentPositionLength);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetTextHorizontalAlign(TextHorizontalAlign alignStyle);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetTextVerticalAlign(TextVerticalAlign alignStyle);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetLineSpacing(float lineSpace);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetLineSpacingStyle(TextLineSpaceStyle lineSpaceStyle);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetTextLineCount();

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetMultilineCaretPositionData(ref IntPtr caretPositions, ref int cursorCount, ref float topY);

        /// <summary>
        /// The struct is passed by reference, so the library can write its results into the
        /// caller's variable.
        /// </summary>
        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetCharacterLineGapInfo(ref CharacterLineGapInfo characterLineGaps);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetMultilineOutLines(int charPosition, TtfReturnType returnTypeData, ref IntPtr ptrBuffer, float[] boundingBox);

        /// <summary>
        /// The export name uses the upper-case FNT spelling, so EntryPoint maps it to the managed
        /// name SetFntConversionMode.
        /// </summary>
        [DllImport(TtfDllName, EntryPoint = "SetFNTConversionMode", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetFntConversionMode(FontArcConversionStyle arcConversionStyle);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetPathTextAlign(PathTextAlign pathTextAlign);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetPathTextFlip([MarshalAs(UnmanagedType.Bool)] bool pathTextFlip);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetDeformPathCharacters([MarshalAs(UnmanagedType.Bool)] bool deform);

        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetPathTextSpacing(double pathTextSpacing);

        /// <summary>
        /// Callers need an unsafe context and usually a fixed block that pins a float array for the
        /// length of the call; the pointer must not outlive that pin.
        /// </summary>
        [DllImport(TtfDllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public unsafe static extern int SetNurbPathPolyline(float* pointList, int length, float startOffset);

        /// <summary>
        /// Any call into this class, including an extern one, triggers this constructor once, after
        /// the integerScaleValue initializer has run. The empty catch swallows every exception,
        /// such as DllNotFoundException, so the type still finishes initializing and a load failure
        /// only surfaces on the next native call.
        /// </summary>
        static TextNativeMethods()
        {
            //static constructor to initialize the lorderiaTTF.dll. 
            try
            {
                // Reads the scale through the property, which at this point returns the field
                // initializer value of 10000.
                InitializeTtf(IntegerScale);
                // Both calls share one try block, so if InitializeTtf throws, the arc conversion
                // mode is never set.
                SetFntConversionMode(FontArcConversionStyle.ArcsAsArcs);
            }
            catch
            {
            };
        }

        /// <summary>
        /// The getter returns the cached scale. The setter calls InitializeTtf only when the value
        /// actually changes: setting 10000 again does nothing, while setting 1000 reinitializes the
        /// library with 1000. Unlike the static constructor, the setter does not catch exceptions
        /// from the native call.
        /// </summary>
        public static float IntegerScale
        {
            get
            {
                return integerScaleValue;
            }
            set
            {
                // This is an exact float comparison, so any value that differs in its bits, even
                // slightly, counts as a change and re-initializes the library.
                if (integerScaleValue != value)
                {
                    // The field is updated before the native call, so if InitializeTtf throws,
                    // IntegerScale already reports the new value.
                    integerScaleValue = value;
                    InitializeTtf(integerScaleValue);
                }
            }
        }
    }
}
