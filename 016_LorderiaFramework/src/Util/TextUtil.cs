/*
 * Wraps a native text engine in static calls: settings are pushed into the engine's state,
 * characters are appended, and then outline data is fetched. Every fetch receives an unmanaged
 * buffer from the engine, copies it into a managed array, and frees the buffer through the
 * matching native delete call. Caret data is read as an array of CursorPosition structures in the
 * same way. Hatch patterns are registered one at a time by style. The short GetTextData overload
 * sets nothing itself, so it returns outlines for whatever state the other calls left in the
 * engine.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lorderia.Framework.Native;
using Lorderia.Framework.Hatch;

namespace Lorderia.Framework.Util
{
    /// <summary>
    /// Only static members are used, and the private constructor prevents any instance.
    /// </summary>
    public sealed class TextUtil
    {
        private TextUtil() { }

        private static List<float> m_listFloat = new List<float>();
        /// <summary>
        /// Sets no mode, text or box, so its result depends on the engine state left by earlier
        /// calls.
        /// </summary>
        public static int[] GetTextData(float[] bounding, TtfReturnType returnType)
        {
            IntPtr pResult = IntPtr.Zero;
            int geomList = TextNativeMethods.GetMultilineOutLines(-1, returnType, ref pResult, bounding);
            
            // The native call returns the number of ints it placed at pResult. They are copied
            // before DeleteTtfData frees that memory, so the managed array is the only copy that
            // remains.
            int[] buffer = new int[geomList];
            Marshal.Copy(pResult, buffer, 0, geomList);
            TextNativeMethods.DeleteTtfData(pResult);

            return buffer;
        }

        /// <summary>
        /// The engine fills in a pointer, an element count and topY. A count of 0 gives an empty
        /// array.
        /// </summary>
        public static CursorPosition[] GetCaretPositionData(out float topY)
        {
            IntPtr pResult = IntPtr.Zero;

            int length = 0;

            topY = 0f;
            TextNativeMethods.GetMultilineCaretPositionData(ref pResult, ref length, ref topY);

            CursorPosition[] positions = new CursorPosition[length];
            Type t = positions.GetType().GetElementType();
            // The stride is the unmanaged size of CursorPosition. Example: with a size of 16,
            // element 2 is read at pResult + 32. ToInt64 keeps the address arithmetic correct on
            // 64-bit processes.
            int size = Marshal.SizeOf(t);

            IntPtr tempPResult = pResult;
            for (int i = 0; i < positions.Length; i++)
            {
                positions[i] = (CursorPosition)Marshal.PtrToStructure(tempPResult, t);
                tempPResult = new IntPtr(tempPResult.ToInt64() + size);
            }
            // Freed only after every element has been marshalled into managed structures.
            TextNativeMethods.DeleteCaretData(pResult);

            return positions;
        }

        /// <summary>
        /// Patterns are added in enumeration order, one native call each.
        /// </summary>
        public static void AddHatchPatternList(IEnumerable<HatchPattern> patternList)
        {
            foreach (HatchPattern item in patternList)
                AddHatchPattern(item);
        }

        private static void AddHatchPattern(HatchPattern t_HatchPattern)
        {
            // Each case casts to the subclass that matches Style, so a pattern whose Style
            // disagrees with its class throws InvalidCastException. A style with no case is
            // skipped without error.
            switch (t_HatchPattern.Style)
            {
            case HatchingStyle.Line:
                HatchPatternLine lineHatchPattern = (HatchPatternLine)t_HatchPattern;
                TextNativeMethods.AddTtfHatchPatternLine(lineHatchPattern.BorderGap,
                    lineHatchPattern.BorderGapDirection,
                    lineHatchPattern.Spacing,
                    lineHatchPattern.Angle,
                    lineHatchPattern.BaseX,
                    lineHatchPattern.BaseY,
                    lineHatchPattern.LineStyle,
                    lineHatchPattern.WithOffset,
                    lineHatchPattern.OffsetAlgorithm,
                    lineHatchPattern.CornerStyle,
                    0,
                    0);
                break;
            case HatchingStyle.OffsetFill:
                HatchPatternOffset offsetHatchPattern = (HatchPatternOffset)t_HatchPattern;
                TextNativeMethods.AddTtfHatchPatternOffsetFilling(offsetHatchPattern.OffsetGap,
                    offsetHatchPattern.OffsetStyle,
                    offsetHatchPattern.OffsetAlgorithm,
                    offsetHatchPattern.CornerStyle,
                    0,
                    0);
                break;
            case HatchingStyle.OffsetInOut:
                HatchPatternOffsetInOut offsetInOutHatchPattern = (HatchPatternOffsetInOut)t_HatchPattern;
                TextNativeMethods.AddTtfHatchPatternOffsetInOut(offsetInOutHatchPattern.InsideOffsetGap,
                    offsetInOutHatchPattern.InsideOffsetCount,
                    offsetInOutHatchPattern.OutsideOffsetGap,
                    offsetInOutHatchPattern.OutsideOffsetCount,
                    offsetInOutHatchPattern.OffsetAlgorithm,
                    offsetInOutHatchPattern.CornerStyle,
                    0,
                    0);
                break;
            case HatchingStyle.Helix:
                HatchPatternHelix helixHatchPattern = (HatchPatternHelix)t_HatchPattern;
                TextNativeMethods.AddTtfHatchPatternHelix(helixHatchPattern.HelixGap,
                    helixHatchPattern.HelixStyle,
                    helixHatchPattern.OffsetAlgorithm,
                    helixHatchPattern.CornerStyle,
                    0,
                    0);
                break;
            }
        }

        /// <summary>
        /// Order matters: patterns are cleared, the text is finished, horizontal mode is selected,
        /// and only then are box size, alignment, wrap and spacing set and the text appended
        /// before the outlines are fetched. Every setting is engine state, so each call sets all
        /// of them again.
        /// </summary>
        public static int[] GetTextData(string rtfText, float width, float height, TextHorizontalAlign horizontalAlign,
            TextVerticalAlign verticalAlign, bool wordWrap, float lineSpace, TextLineSpaceStyle lineSpacingStyle, float[] bounding,
            TtfReturnType returnType)
        {
            TextNativeMethods.ClearTtfHatchPatterns();

            TextNativeMethods.FinishText();
            TextNativeMethods.SetModeHorizontal();
            TextNativeMethods.SetTextBoxHeight(height);
            TextNativeMethods.SetTextBoxWidth(width);
            TextNativeMethods.SetTextHorizontalAlign(horizontalAlign);
            TextNativeMethods.SetTextVerticalAlign(verticalAlign);
            TextNativeMethods.SetModeWordWrap(wordWrap);
            TextNativeMethods.SetLineSpacing(lineSpace);
            TextNativeMethods.SetLineSpacingStyle(lineSpacingStyle);
            TextNativeMethods.AppendCharacters(rtfText);

            IntPtr pResult = IntPtr.Zero;
            int geomList = TextNativeMethods.GetMultilineOutLines(-1, returnType, ref pResult, bounding);

            int[] buffer = new int[geomList];
            Marshal.Copy(pResult, buffer, 0, geomList);
            TextNativeMethods.DeleteTtfData(pResult);

            return buffer;
        }

        /// <summary>
        /// Follows the same sequence as the horizontal overload, but selects path mode and sets the
        /// path options instead of the box settings. The path is given as a flat float array, and
        /// its whole length in floats is passed on.
        /// </summary>
        public static unsafe int[] GetPathTextData(string rtfText, PathTextAlign pathTextAlign, bool pathTextFlip,
            bool deform, float pathTextSpacing, float[] pathShapePointList, float startOffset,
            float[] bounding, TtfReturnType returnType)
        {
            TextNativeMethods.ClearTtfHatchPatterns();

            TextNativeMethods.FinishText();
            TextNativeMethods.SetModePathText();
            // The managed enum is converted to the native enum by its numeric value, so both enums
            // must keep matching values.
            TextNativeMethods.SetPathTextAlign((TextNativeMethods.EN_PathTextAlign)pathTextAlign);
            TextNativeMethods.SetPathTextFlip(pathTextFlip);
            TextNativeMethods.SetDeformPathCharacters(deform);
            TextNativeMethods.SetPathTextSpacing(pathTextSpacing);
            // The fixed block pins the array so the garbage collector cannot move it while the
            // native call reads through the pointer.
            fixed (float* pPoints = pathShapePointList)
            {
                TextNativeMethods.SetNurbPathPolyline(pPoints, pathShapePointList.Length, startOffset);
            }
            TextNativeMethods.AppendCharacters(rtfText);

            IntPtr pResult = IntPtr.Zero;
            // Outlines are fetched only after the characters are appended, and the buffer is then
            // copied and freed as in the other overloads.
            int geomList = TextNativeMethods.GetMultilineOutLines(-1, returnType, ref pResult, bounding);

            int[] buffer = new int[geomList];
            Marshal.Copy(pResult, buffer, 0, geomList);
            TextNativeMethods.DeleteTtfData(pResult);

            return buffer;
        }

        public static string ScaleRtfText(string rtfText, float scaleFactor)
        {
            return "";
        }
    }
}
