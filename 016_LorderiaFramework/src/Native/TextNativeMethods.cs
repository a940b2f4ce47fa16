/*
 * Declares the P/Invoke bindings for a native text-outline library, plus a few GDI and user32
 * calls for device contexts. The library calls fall into three groups: setters that configure
 * fonts, layout modes, hatch patterns, paths and word wrap; AppendCharacters, which feeds in text;
 * and getters that return outlines, caret data and metrics through pointers and caller-supplied
 * arrays. None of the library calls takes a handle or context, so any configuration they set can
 * only live in the native library and is shared by every caller in the process. The class keeps
 * one piece of state of its own, the scale sent to InitializeTtf. The static constructor sends it
 * once on first use, and IntegerScale sends it again whenever it changes.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Lorderia.Framework.Hatch;
using Lorderia.Framework.Util;

namespace Lorderia.Framework.Native
{
    /// <summary>
    /// Wrapper class for native [DllImports] for ttf library calls.
    /// </summary>
    [CLSCompliant(false)]
    public class TextNativeMethods
    {
        //Dllname for TTFLIB
        public const string TtfDllName = "ETLTTF.DLL";

        /// <summary>
        /// Retrieves outline  of a character.
        /// </summary>
        public const int GgoNative = 2;

        /// <summary>
        /// Holds the scale last sent to InitializeTtf and is shared by the static constructor and
        /// the IntegerScale accessors. It starts at 10000, the value the static constructor sends
        /// before any other static member of the class is used.
        /// </summary>
        static private float float1 = 10000;

        /// <summary>
        /// The export name differs from the managed name only in case, so EntryPoint carries the
        /// binding. The managed method can be renamed, but the EntryPoint string must stay as it
        /// is. The scale travels as a 32-bit single by value.
        /// </summary>
        [DllImport(TtfDllName, EntryPoint = "InitializeTTF", SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                      CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern void InitializeTtf(System.Single integerScale);

        /// <summary>
        /// Setting this property can call into the native library. On the first access, the static
        /// constructor has already sent 10000. So a first assignment of 5000 results in
        /// InitializeTtf(10000) and then InitializeTtf(5000).
        /// </summary>
        public static float IntegerScale
        {
            get
            {
                // Returns the cached field; the value is not read back from the native side.
                return float1;
            }
            set
            {
                // Skips re-initialising when the value is unchanged. Assigning 10000 at start-up
                // makes no call, while assigning 2.5 makes one. NaN never equals itself, so
                // assigning float.NaN calls InitializeTtf on every assignment.
                if (float1 != value)
                {
                    // The field is updated before the native call. If InitializeTtf throws, the
                    // getter already reports the new value, and assigning that same value again
                    // will not retry the call.
                    float1 = value;
                    InitializeTtf(float1);
                }
            }
        }

        /// <summary>
        /// Runs once per AppDomain, before the first use of any static member of this class,
        /// including the extern methods and the GDI wrappers.
        /// </summary>
        static TextNativeMethods()
        {
            try
            {
                // Any exception, such as a missing DLL or export, is discarded here. Otherwise
                // type initialisation would fail, and a failed type initialiser makes every member
                // of this class unusable for the rest of the AppDomain. With the catch in place,
                // the problem instead surfaces from the later individual calls into the library.
                InitializeTtf(float1);
            }
            catch
            {
            }
        }

        /// <summary>
        /// There is no EntryPoint, so the export is looked up by the managed method name. Renaming
        /// this or any other such method changes the symbol searched for, and the first call then
        /// throws EntryPointNotFoundException. The int result is handed back unexamined.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetDefaults();


        /// <summary>
        /// The string is passed as a null-terminated UTF-16 pointer, valid only for the duration of
        /// the call.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetFontFace([MarshalAs(UnmanagedType.LPWStr)]String faceName);


        /// <summary>
        /// MarshalAs I4 fixes the argument at four bytes on the wire, whatever the enum's declared
        /// base type.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetFontStyle([MarshalAs(UnmanagedType.I4)]TtfFontStyle style);


        /// <summary>
        /// The height is passed as a 32-bit float by value; no unit conversion happens on the
        /// managed side.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetTextHeight(System.Single height);

        /// <summary>
        /// The argument is a single float by value, like the other single-value setters that
        /// follow.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetHorizontalCharGap(System.Single gap);


        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetVerticalCharGap(System.Single gap);


        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetCharacterAngle(System.Single angle);


        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetObliqueAngle(System.Single angle);


        /// <summary>
        /// Arguments are positional, X scale first and then Y; swapping them here swaps them
        /// natively.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetCharacterScale(System.Single scaleX, System.Single scaleY);



        /// <summary>
        /// UnmanagedType.Bool sends a 4-byte Win32 BOOL, with true as nonzero and false as zero.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetAutoKern([MarshalAs(UnmanagedType.Bool)]bool autoKern);

        /// <summary>
        /// Both percentages are floats in the order size, then lowered offset; the superscript
        /// setter mirrors this order with a raised offset.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetPropsSubscript(System.Single percentageSize, System.Single percentageLowered);


        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetPropsSuperscript(System.Single percentageSize, System.Single percentageRaised);


        /// <summary>
        /// Each mode setter below takes no arguments and binds by its own name. Whatever mode they
        /// switch is held entirely in the native library.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetModeHorizontal();

        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetModeVertical();

        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetModeCharacterForward();



        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetModeCharacterBackward();


        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetModeCharacterUpside();


        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetModeCharacterUpsideDown();


        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetModeSubscript();


        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetModeSuperscript();


        /// <summary>
        /// The export spells the name "SetModeNoscript" while the managed method uses "NoScript",
        /// so EntryPoint is required to bind it.
        /// </summary>
        [DllImport(TtfDllName, EntryPoint = "SetModeNoscript", SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetModeNoScript();

        /// <summary>
        /// Arguments go in the order radius, centre X, centre Y, start angle, and the clockwise
        /// variant below uses the same order.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetNurbPathCircleCCW(System.Single radius, System.Single centerX, System.Single centerY, System.Single startAngleCCW);

        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetNurbPathCircleCW(System.Single radius, System.Single centerX, System.Single centerY, System.Single startAngleCW);

        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetModePathText();

        /// <summary>
        /// A float return comes back by value from the native function.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern System.Single GetPathLengthOfCharacters();

        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int IncludeBorder([MarshalAs(UnmanagedType.Bool)]bool includeBorder);

        /// <summary>
        /// Binds to the "Ex" export under a shorter managed name. The twelve arguments are
        /// positional, and each enum argument is sent as its underlying integer. Renumbering
        /// members of the hatch enums therefore changes what the native side receives. future1 and
        /// future2 are passed through exactly as given.
        /// </summary>
        [DllImport(TtfDllName, EntryPoint = "AddTTFHatchPatternLineEx", SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int AddTtfHatchPatternLine(float borderGap, HatchLineBorderGapDirection borderGapDirection, float lineGap, float lineAngle,
            float baseX, float baseY, HatchLineStyle hatchStyle, [MarshalAs(UnmanagedType.Bool)]bool includeOffsetBorder, HatchOffsetAlgorithm algorithm, HatchCornerStyle cornerStyle,
            int future1, int future2);

        /// <summary>
        /// Same marshaling as the line-pattern call: enums as integers, an "Ex" export behind
        /// EntryPoint, and two trailing ints passed through.
        /// </summary>
        [DllImport(TtfDllName, EntryPoint = "AddTTFHatchPatternOffsetFillingEx", SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int AddTtfHatchPatternOffsetFilling(float offsetGap, HatchOffsetStyle style, HatchOffsetAlgorithm algorithm, HatchCornerStyle cornerStyle,
            int future1, int future2);

        [DllImport(TtfDllName, EntryPoint = "AddTTFHatchPatternHelixFillingEx", SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int AddTtfHatchPatternHelix(float helixGap, HelixStyle style, HatchOffsetAlgorithm algorithm,
            HatchCornerStyle cornerStyle, int future1, int future2);

        /// <summary>
        /// Inside and outside offsets each pair a float gap with an int count, in
        /// inside-then-outside order.
        /// </summary>
        [DllImport(TtfDllName, EntryPoint = "AddTTFHatchPatternOffsetInOutEx", SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int AddTtfHatchPatternOffsetInOut(float insideOffsetGap, int insideOffsetCount, float outsideOffsetGap, int outsideOffsetCount, HatchOffsetAlgorithm algorithm, HatchCornerStyle cornerStyle,
            int future1, int future2);

        /// <summary>
        /// Binds to the "Ex" export. The text goes over as UTF-16, so characters outside the Basic
        /// Multilingual Plane arrive as surrogate pairs.
        /// </summary>
        [DllImport(TtfDllName, EntryPoint = "AppendCharactersEx", SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int AppendCharacters([MarshalAs(UnmanagedType.LPWStr)]String text);

        /// <summary>
        /// The ref IntPtr lets the native side write a pointer back into the caller's variable.
        /// Because float is blittable, the array is pinned and written in place, and the caller
        /// sees the results directly. No array length is passed, so the caller's array must already
        /// be large enough for whatever the export writes.
        /// </summary>
        [DllImport(TtfDllName, EntryPoint = "GetOutLinesEx", SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int GetOutLines(int charPosition, TtfReturnType returnTypeData, ref IntPtr buffer, float[] boundingBox);

        /// <summary>
        /// Has no access modifier, so it is private and callable only from inside this class. The
        /// native side writes a pointer into the ref argument.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        extern static int GetCaretPositions(ref IntPtr t_intPtr);

        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        extern static int GetCaretPositionData(ref IntPtr t_intPtr);


        /// <summary>
        /// Returns a float by value, as do the two metric getters that follow.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern System.Single GetMaximumAscent();

        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern System.Single GetMaximumDecent();


        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern System.Single GetMaximumLineGap();

        /// <summary>
        /// Fills the caller's array in place; it must be sized beforehand, since its length is
        /// never passed.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern void GetTotalBoundingBox(float[] floatBoundingBox);

        /// <summary>
        /// The native side writes a pointer into the ref argument.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int GetCustomFontRange(ref IntPtr characterRange);

        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int FinishText();

        /// <summary>
        /// The export name is all upper-case "TTF", so EntryPoint is needed for the managed
        /// spelling.
        /// </summary>
        [DllImport(TtfDllName, EntryPoint = "ClearTTFHatchPatterns", SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int ClearTtfHatchPatterns();

        /// <summary>
        /// The pointer is passed by value, so the caller's IntPtr still holds the same address
        /// after the call returns.
        /// </summary>
        [DllImport(TtfDllName, EntryPoint = "DeleteTTFData", SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern void DeleteTtfData(IntPtr ttfDataArray);

        /// <summary>
        /// Binds by name and receives a pointer by value, like DeleteTtfData.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern void DeleteCaretData(IntPtr ttfDataArray);

        /// <summary>
        /// Two pointers come back, one through each ref argument.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int GetMultilineCaretPositionData(ref IntPtr caretPositions, ref IntPtr textLineEnd);


        /// <summary>
        /// The face name is marshaled as UTF-16 through the class-wide CharSet. The style here is a
        /// plain int rather than TtfFontStyle. The struct goes by reference, so the native side
        /// writes its fields straight into the caller's variable.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern void GetFontInformation(string fontFaceName, int style, ref FontInformation fontInfo);

        //WORDWRAP
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetTextBoxWidth(float wordWrapWidth);

        /// <summary>
        /// Takes a single float by value.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetTextBoxHeight(float wordWrapWidth);

        /// <summary>
        /// Sent as a 4-byte BOOL through the explicit MarshalAs.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetModeWordWrap([MarshalAs(UnmanagedType.Bool)]bool wordWrapEnabled);

        /// <summary>
        /// The native side receives only a pointer to the array's first element, so the count is
        /// its only measure of size. The count must not exceed indentPositions.Length.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetIndentPositions(float[] indentPositions, int indentPositionLength);


        /// <summary>
        /// The alignment enum is sent as its underlying integer value, and the vertical counterpart
        /// below works the same way.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetTextHorizontalAlign(TextHorizontalAlign alignStyle);

        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetTextVerticalAlign(TextVerticalAlign alignStyle);


        /// <summary>
        /// Takes one float; the spacing style is set separately by SetLineSpacingStyle.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetLineSpacing(float lineSpace);

        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetLineSpacingStyle(TextLineSpaceStyle lineSpaceStyle);


        /// <summary>
        /// Returns an int directly, with no out-parameters.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int GetTextLineCount();


        /// <summary>
        /// The native side writes back three values through the ref arguments: a pointer, a count
        /// and the top Y coordinate.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
              CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int GetMultilineCaretPositionData(ref IntPtr caretPositions, ref int cursorCount, ref float topY);

        /// <summary>
        /// Marshals exactly like GetOutLines. The bounding-box array is written in place and must
        /// be sized by the caller.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
              CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int GetMultilineOutLines(int charPosition, TtfReturnType returnTypeData, ref IntPtr ptrBuffer, float[] boundingBox);


        /// <summary>
        /// Sends the nested enum as its 32-bit value, 0 to 3.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetPathTextAlign(EN_PathTextAlign pathTextAlign);

        /// <summary>
        /// A bool without MarshalAs defaults to a 4-byte Win32 BOOL in P/Invoke, the same as the
        /// explicitly annotated bool parameters.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                  CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetPathTextFlip(bool pathTextFlip);

        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetDeformPathCharacters(bool deform);

        /// <summary>
        /// Unlike the neighbouring setters, this sends an 8-byte double.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
                 CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetPathTextSpacing(double pathTextSpacing);


        /// <summary>
        /// The caller must keep the buffer pinned, for example with fixed, for the duration of the
        /// call. Pointer parameters, like the uint returns further down, are not CLS-compliant,
        /// which is why the class carries CLSCompliant(false).
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
         CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern unsafe int SetNurbPathPolyline(float* pointList, int length, float startOffset);

        /// <summary>
        /// Binds to the same export as the pointer overload. Passing ref array[0] hands over the
        /// address of the whole array, and the runtime pins it for the call. length tells the
        /// native side how much to read.
        /// </summary>
        [DllImport(TtfDllName, SetLastError = false, CharSet = System.Runtime.InteropServices.CharSet.Unicode,
         CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, BestFitMapping = false, ExactSpelling = false)]
        public static extern int SetNurbPathPolyline(ref float pointList, int length, float startOffset);

        // First implementation of GDI required operations.
        [DllImport("Gdi32.dll", CharSet = CharSet.Auto)]
        public static extern uint GetOutlineTextMetrics(
            IntPtr hdc, uint dataCB, IntPtr pointerZero);

        /// <summary>
        /// Returns the object previously selected into the DC. SetLastError lets
        /// Marshal.GetLastWin32Error report why the call failed.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError = true)]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hObject);

        /// <summary>
        /// Creates a memory DC, which must be released with DeleteDC and not ReleaseDC.
        /// </summary>
        [DllImport("gdi32")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        /// <summary>
        /// Deletes DCs obtained from CreateDC or CreateCompatibleDC.
        /// </summary>
        [DllImport("Gdi32.dll")]
        public static extern uint DeleteDC(IntPtr hdc);

        /// <summary>
        /// GDI objects should be deselected from any DC before being passed here.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern uint DeleteObject(IntPtr hdc);

        /// <summary>
        /// Pairs only with DCs obtained from a window, not with ones created by CreateDC or
        /// CreateCompatibleDC.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint ReleaseDC(IntPtr hwnd, IntPtr hdc);

        /// <summary>
        /// The strings are marshaled as UTF-16, and devMode is passed through as a raw pointer.
        /// </summary>
        [DllImport("gdi32", CharSet = CharSet.Unicode)]
        public static extern IntPtr CreateDC(string lpDriverName, string lpDeviceName, string lpOutput, IntPtr devMode);

        /// <summary>
        /// The explicit values 0 to 3 are exactly what SetPathTextAlign sends, so renumbering a
        /// member changes the alignment the native side applies.
        /// </summary>
        public enum EN_PathTextAlign : int
        {
            /// <summary>
            /// 0
            /// </summary> 
            Baseline = 0,
            /// <summary>
            /// 1
            /// </summary>
            Ascender = 1,
            /// <summary>
            /// 2
            /// </summary>
            Decender = 2,
            /// <summary>
            /// 3
            /// </summary>
            Center = 3
        }

        /// <summary>
        /// A C# struct defaults to sequential layout, so the native side sees one float followed by
        /// seven ints, 32 bytes in total, in declaration order. Reordering, adding or retyping
        /// fields shifts every later offset that GetFontInformation writes.
        /// </summary>
        public struct FontInformation
        {
            /// <summary>
            /// Ratio a/g of the font
            /// </summary>
            public float ratioAoverg;

            /// <summary>
            /// ascent of the font in TTF unit.
            /// </summary>
            public int ascent;

            /// <summary>
            /// decent of the font in TTF unit.
            /// </summary>
            public int decent;

            /// <summary>
            /// line gap of the font in TTF unit.
            /// </summary>
            public int lineGap;

            /// <summary>
            /// Em height of the font in TTF unit.
            /// </summary>
            public int emHeight;

            /// <summary>
            /// top of this font's bounding box  in TTF unit.
            /// </summary>
            public int fontBoxTop;

            /// <summary>
            /// bottom of this font's bounding box  in TTF unit.
            /// </summary>
            public int fontBoxBottom;

            /// <summary>
            /// top of the 'ㅣ' character of this font in TTF unit.
            /// </summary>
            public int topHeight;
        }
    }
}
