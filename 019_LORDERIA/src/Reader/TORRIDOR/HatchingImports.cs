/*
 * Declares the entry points of the native LORDERIAHatching.dll, all called with StdCall. The Add
 * calls return nothing and DoHatch takes no geometry, so the library keeps added geometry and
 * hatch patterns between calls until a Clear function runs. Geometry goes in through lines,
 * polylines, ellipses or logos, and patterns through the AddHatchPattern calls. DoHatch or
 * DoHatchInFloats then returns a raw IntPtr and reports a length through its ref argument. The
 * caller must copy the data out, for example with Marshal.Copy, because the runtime does not
 * marshal a bare IntPtr.
 */
using System;

using System.Runtime.InteropServices;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.Reader.TORRIDOR
{
    class HatchingImports
    {
        #region DLL Import Function
        [DllImport("LORDERIAHatching.dll", EntryPoint = "AddLine", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void AddLine(
            float startX,
            float startY,
            float endX,
            float endY);

        /// <summary>
        /// The float[,] is blittable, so it is pinned and passed as a pointer to its row-major
        /// elements for the duration of the call only.
        /// </summary>
        [DllImport("LORDERIAHatching.dll", EntryPoint = "AddPolyLine", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void AddPolyLine(
            EN_PolyLineFlag flag,
            float[,] pointList,
            int length);
        
        [DllImport("LORDERIAHatching.dll", EntryPoint = "AddEllipse", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void AddEllipse(
            float centerX,
            float centerY,
            float endMajorX,
            float endMajorY,
            float ratioMinorMajor,
            float startAngle,
            float sweepAngle);

        /// <summary>
        /// CharSet.Ansi marshals fileName as a null-terminated string in the system code page, and
        /// characters that code page lacks are replaced. The Unicode setting on the other
        /// declarations has no effect, since none of them passes strings.
        /// </summary>
        [DllImport("LORDERIAHatching.dll", EntryPoint = "AddLogo", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void AddLogo(
            string fileName,
            float height);

        /// <summary>
        /// The double array is blittable, so it is pinned and passed by pointer rather than copied,
        /// and anything the native side writes into it is seen by the caller. SizeConst declares
        /// eight elements, so pass an array of at least that length.
        /// </summary>
        [DllImport("LORDERIAHatching.dll", EntryPoint = "AddLogoAndGetBoundary", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void AddLogoAndGetBoundary(
            string fileName,
            float height,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8, SizeConst = 8)]
            double[] boundary);

        [DllImport("LORDERIAHatching.dll", EntryPoint = "AddLogoCbn", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void AddLogoCbn(
            int pBuf,
            float height);

        [DllImport("LORDERIAHatching.dll", EntryPoint = "AddRealLogoCbn", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void AddRealLogoCbn(float[] pBuf);

        /// <summary>
        /// A bool parameter is marshalled by default as a four-byte Win32 BOOL, and the native
        /// signature must match that.
        /// </summary>
        [DllImport("LORDERIAHatching.dll", EntryPoint = "EnablePolygonWiseFilling", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void EnablePolygonWiseFilling(
            bool enablePolygonWiseFilling);

        /// <summary>
        /// Enum arguments cross as their underlying integer values, so the native side must use the
        /// same numbering as these enums.
        /// </summary>
        [DllImport("LORDERIAHatching.dll", EntryPoint = "AddHatchPatternLine", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void AddHatchPatternLine(
            float borderGap,
            EN_BorderGapDirection borderGapDirection,
            float lineGap,
            float lineAngle,
            float baseX,
            float baseY,
            EN_HatchStyle hatchStyle,
            EN_Bool includeOffset);

        [DllImport("LORDERIAHatching.dll", EntryPoint = "AddHatchPatternOffsetInOut", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void AddHatchPatternOffsetInOut(
            float insideOffsetGap,
            int insideOffsetCount,
            float outsideOffsetGap,
            int outsideOffsetCount);

        [DllImport("LORDERIAHatching.dll", EntryPoint = "AddHatchPatternOffsetFilling", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void AddHatchPatternOffsetFilling(
            float offsetGap,
            EN_OffsetStyle style);

        /// <summary>
        /// length is passed by reference for the native call to set, and the returned pointer is
        /// read as described at the top.
        /// </summary>
        [DllImport("LORDERIAHatching.dll", EntryPoint = "DoHatch", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr DoHatch(
            ref int length,
            int scaleFac);

        [DllImport("LORDERIAHatching.dll", EntryPoint = "DoHatchInFloats", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr DoHatchInFloats(ref int length);

        [DllImport("LORDERIAHatching.dll", EntryPoint = "ClearEntityList", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void ClearEntityList();

        [DllImport("LORDERIAHatching.dll", EntryPoint = "ClearListOfHatchPatterns", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void ClearListOfHatchPatterns();

        [DllImport("LORDERIAHatching.dll", EntryPoint = "ClearAll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void ClearAll();

        [DllImport("LORDERIAHatching.dll", EntryPoint = "DeleteHatchData", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void DeleteHatchData(IntPtr dataArray);

        /// <summary>
        /// Takes the same leading arguments as AddHatchPatternLine, plus an offset algorithm, a
        /// corner style and two further ints.
        /// </summary>
        [DllImport("LORDERIAHatching.dll", EntryPoint = "AddHatchPatternLineEx", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void AddHatchPatternLineEx(
            float borderGap,
            EN_BorderGapDirection borderGapDirection,
            float lineGap,
            float lineAngle,
            float baseX,
            float baseY,
            EN_HatchStyle hatchStyle,
            EN_Bool includeOffset,
            EN_OffsetAlgorithm algo,
            EN_OffsetCornerStyle cornerStyle,
            int future1,
            int future2);

        [DllImport("LORDERIAHatching.dll", EntryPoint = "AddHatchPatternOffsetInOutEx", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void AddHatchPatternOffsetInOutEx(
            float insideOffsetGap,
            int insideOffsetCount,
            float outsideOffsetGap,
            int outsideOffsetCount,
            EN_OffsetAlgorithm algo,
            EN_OffsetCornerStyle cornerStyle,
            int future1,
            int future2);

        [DllImport("LORDERIAHatching.dll", EntryPoint = "AddHatchPatternOffsetFillingEx", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void AddHatchPatternOffsetFillingEx(
            float offsetGap,
            EN_OffsetStyle style,
            EN_OffsetAlgorithm algo,
            EN_OffsetCornerStyle cornerStyle,
            int future1,
            int future2);
        
        /// <summary>
        /// isEllipsShape is marshalled as a four-byte BOOL, the same as in
        /// EnablePolygonWiseFilling.
        /// </summary>
        [DllImport("LORDERIAHatching.dll", EntryPoint = "AddHatchPatternHelixFillingEx", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void AddHatchPatternHelixFillingEx(
           float helixGap,
           EN_HelixStyle style,
           EN_OffsetAlgorithm algo,
           EN_OffsetCornerStyle cornerStyle,
           bool isEllipsShape,
           int future1,
           int future2);

        /// <summary>
        /// pointList points at the polyline's floats, x then y for each point; length is the
        /// number of floats, as for the object library's AddPolyLineEx.
        /// </summary>
        [DllImport("LORDERIAHatching.dll", EntryPoint = "AddPolyLineEx", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void AddPolyLineEx(
            EN_PolyLineFlag flag,
            IntPtr pointList,
            int length);

        #endregion
    }
}
