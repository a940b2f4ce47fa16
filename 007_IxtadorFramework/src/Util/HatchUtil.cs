/*
 * Turns boundary shapes and a list of hatch patterns into one flat float array. GetHatchedData
 * explodes the boundaries into lines, polylines and elliptical arcs. It uses a step scaled by the
 * smallest pattern gap and the bounding-box diagonal, runs each pattern's hatch algorithm on that
 * same shape list, and joins the outputs with Concatenate, which inserts or edits 40-coded records
 * to cancel the offset left by earlier patterns. AddHatchPattern and AddBoundaryShape separately
 * forward one pattern or one shape to the native hatch methods. The class keeps no state, and
 * every member is static.
 */
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Algorithms;
using Ixtador.Framework.Native;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Ixtador.Framework.Util
{
    public sealed class HatchUtil
    {
        /// <summary>
        /// Returns the smallest gap among the patterns: Spacing for Line, OffsetGap for OffsetFill,
        /// the smaller of the inside and outside gaps for OffsetInOut, and HelixGap for Helix.
        /// Other styles are skipped, and an empty list yields float.MaxValue. Each case casts by
        /// Style, so a pattern's Style has to match its class.
        /// </summary>
        static float GetMinimumGap(IEnumerable<HatchPattern> patternList)
        {
            HatchPattern pattern = null;
            float result = float.MaxValue;
            foreach (HatchPattern pattern_ in patternList)
            {
                pattern = pattern_;
                switch (pattern.Style)
                {
                    case HatchingStyle.Line:
                        {
                            HatchPatternLine line = pattern as HatchPatternLine;
                            if (line.Spacing < result)
                            {
                                result = line.Spacing;
                            }
                            break;
                        }
                    case HatchingStyle.OffsetFill:
                        {
                            HatchPatternOffset offset = pattern as HatchPatternOffset;
                            if (offset.OffsetGap < result)
                            {
                                result = offset.OffsetGap;
                            }
                            break;
                        }
                    case HatchingStyle.OffsetInOut:
                        {
                            HatchPatternOffsetInOut inout = pattern as HatchPatternOffsetInOut;
                            if (inout.InsideOffsetGap < result)
                            {
                                result = inout.InsideOffsetGap;
                            }
                            if (inout.OutsideOffsetGap < result)
                            {
                                result = inout.OutsideOffsetGap;
                            }
                            break;
                        }
                    case HatchingStyle.Helix:
                        {
                            HatchPatternHelix helix = pattern as HatchPatternHelix;
                            if (helix.HelixGap < result)
                            {
                                result = helix.HelixGap;
                            }
                            break;
                        }
                }
            }
            return result;
        }
        /// <summary>
        /// Explodes every boundary shape and keeps only lines, polylines and elliptical arcs,
        /// dropping dots and anything else. Paths are reduced to dots and polylines only, while
        /// other shapes may also yield lines and arcs.
        /// </summary>
        static List<IxtadorShape> ExplodeBoundaryShapes(IEnumerable<IxtadorShape> shapeList, IEnumerable<HatchPattern> patternList)
        {
            List<IxtadorShape> result = new List<IxtadorShape>();
            float step = GetMinimumGap(patternList);
            const float DefaultBezierTol = 2e-6f;
            // The tolerance is at most 2e-6 and is smaller only when a pattern gap is smaller. An
            // empty pattern list gives float.MaxValue above, so the tolerance is then 2e-6.
            float tolerance = step < DefaultBezierTol ? step : DefaultBezierTol;
            IxtadorRectangle rectLarge = new IxtadorRectangle();
            ShapeUtil.Boundary(shapeList, rectLarge);
            float rectLargeLen = rectLarge.UpperRightPoint.DistanceTo(rectLarge.LowerLeftPoint);
            // The explode step scales with the bounding-box diagonal. A 600 by 800 box has a
            // diagonal of 1000, and with a tolerance of 2e-6 the step is 0.002.
            float end_step = rectLargeLen * tolerance;
            // A zero step, from a single-point box or a zero gap, is replaced by 0.001 so the
            // exploder is not given zero.
            end_step = end_step == 0 ? 0.001f : end_step;
            foreach (IxtadorShape shape in shapeList)
            {
                ShapeExplodeResult explodeResult;
                if (shape.ShapeType == IxtadorShapeType.Path)
                {
                    explodeResult = ShapeExploder.ExplodeShapes(shape, ExplodeOption.DotsAndPolylines, true, end_step);
                }
                else
                {
                    explodeResult = ShapeExploder.ExplodeShapes(shape, ExplodeOption.DotsLinesPolylinesAndArcs, true, end_step);
                }
                for (int i = 0; i < explodeResult.ResultShapes.Count; i++)
                {
                    if (explodeResult.ResultShapes[i].ShapeType == IxtadorShapeType.Line ||
                        explodeResult.ResultShapes[i].ShapeType == IxtadorShapeType.Polyline ||
                        explodeResult.ResultShapes[i].ShapeType == IxtadorShapeType.EllipticalArc)
                    {
                        result.Add(explodeResult.ResultShapes[i]);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Sends one pattern to the native hatch layer, choosing the call by Style and passing that
        /// style's fields. The trailing arguments are zero, and the helix call also gets false. A
        /// style outside the four cases sends nothing.
        /// </summary>
        public static void AddHatchPattern(HatchPattern hatchPattern)
        {
            switch (hatchPattern.Style)
            {
                case HatchingStyle.Line:
                    {
                        var patternLine = hatchPattern as HatchPatternLine;
                        HatchNativeMethods.AddHatchPatternLine(patternLine.BorderGap, patternLine.BorderGapDirection, patternLine.Spacing, patternLine.Angle, patternLine.BaseX, patternLine.BaseY,
                           patternLine.LineStyle, patternLine.WithOffset, patternLine.OffsetAlgorithm, patternLine.CornerStyle, 0, 0);
                        return;
                    }
                case HatchingStyle.OffsetFill:
                    {
                        var offsetFill = hatchPattern as HatchPatternOffset;
                        HatchNativeMethods.AddHatchPatternOffsetFilling(offsetFill.OffsetGap, offsetFill.OffsetStyle, offsetFill.OffsetAlgorithm,
                            offsetFill.CornerStyle, 0, 0);
                        return;
                    }
                case HatchingStyle.OffsetInOut:
                    {
                        var offsetInOut = hatchPattern as HatchPatternOffsetInOut;
                        HatchNativeMethods.AddHatchPatternOffsetInOut(offsetInOut.InsideOffsetGap, offsetInOut.InsideOffsetCount,
                            offsetInOut.OutsideOffsetGap, offsetInOut.OutsideOffsetCount,
                            offsetInOut.OffsetAlgorithm, offsetInOut.CornerStyle, 0, 0);
                        return;
                    }
                case HatchingStyle.Helix:
                    {
                        var helix = hatchPattern as HatchPatternHelix;
                        HatchNativeMethods.AddHatchPatternHelixFilling(helix.HelixGap, helix.HelixStyle,
                            helix.OffsetAlgorithm, helix.CornerStyle, false, 0, 0);
                        return;
                    }
                default:
                    return;
            }
        }
        /// <summary>
        /// Sends one boundary shape to the native layer: lines as four float coordinates,
        /// elliptical arcs as center, major-axis vector, axis ratio and angles, and polylines as a
        /// buffer of coordinates. Other shape types are ignored.
        /// </summary>
        public static void AddBoundaryShape(IxtadorShape shape)
        {
            switch (shape.ShapeType)
            {
                case IxtadorShapeType.Line:
                    {
                        IxtadorLine line = shape as IxtadorLine;
                        HatchNativeMethods.AddLine((float)line.StartPoint.X, (float)line.StartPoint.Y, (float)line.EndPoint.X, (float)line.EndPoint.Y);
                        return;
                    }
                case IxtadorShapeType.EllipticalArc:
                    {
                        IxtadorEllipticalArc arc_curve = shape as IxtadorEllipticalArc;
                        // The major axis is passed as a vector. Math.Cos and Math.Sin take
                        // radians, so an AxisAngle of 0 with a MajorLength of 10 gives (10, 0).
                        var majorAxisX = arc_curve.MajorLength * (float)Math.Cos(arc_curve.AxisAngle);
                        var majorAxisY = arc_curve.MajorLength * (float)Math.Sin(arc_curve.AxisAngle);
                        HatchNativeMethods.AddEllipse(arc_curve.CenterPoint.X, arc_curve.CenterPoint.Y, majorAxisX, majorAxisY, arc_curve.RatioMinorMajor, arc_curve.StartAngle, arc_curve.SweepAngle);
                        return;
                    }
                case IxtadorShapeType.Polyline:
                    {
                        IxtadorPolyline polyline = shape as IxtadorPolyline;
                        // Coordinates are interleaved as x0, y0, x1, y1, so three vertices give
                        // six floats.
                        float[] pLineArray = new float[polyline.Vertices.Count * 2];
                        List<IxtadorPoint> points = polyline.Vertices;
                        for (int i = 0; i < points.Count; i++)
                        {
                            pLineArray[i * 2] = points[i].X;
                            pLineArray[i * 2 + 1] = points[i].Y;
                        }
                        // Eight bytes per vertex hold two 4-byte floats, so three vertices need 24
                        // bytes. The count passed to AddPolyLine is in floats, not vertices or
                        // bytes.
                        var pData = Marshal.AllocCoTaskMem(points.Count * 8);
                        Marshal.Copy(pLineArray, 0, pData, points.Count * 2);

                        // The flag is 1 for a closed polyline and 0 for an open one.
                        HatchPolylineFlag polylineFlag = (HatchPolylineFlag)(polyline.Closed ? 1 : 0);
                        HatchNativeMethods.AddPolyLine(polylineFlag, pData, points.Count * 2);

                        // The unmanaged buffer is freed as soon as the native call returns.
                        Marshal.FreeCoTaskMem(pData);
                        break;
                    }
                default:
                    return;
            }
        }
        /// <summary>
        /// Explodes the boundaries once and runs each pattern's PerformHatchAlgorithm on that same
        /// list, in list order. patternList is enumerated twice: first for the minimum gap, then
        /// for hatching.
        /// </summary>
        public static float[] GetHatchedData(IEnumerable<IxtadorShape> boundaryShapes, IEnumerable<HatchPattern> patternList)
        {
            List<IxtadorShape> shapeList = ExplodeBoundaryShapes(boundaryShapes, patternList);
            List<float[]> result = new List<float[]>();
            foreach (HatchPattern pattern in patternList)
            {
                result.Add(pattern.PerformHatchAlgorithm(shapeList));
            }
            return Concatenate(result);
        }
        /// <summary>
        /// Joins per-pattern arrays into one stream of records whose first float is a code. movedx
        /// and movedy sum the offsets of walked records, and prevPenUp records whether the last
        /// code walked was 42. Empty arrays are skipped.
        /// </summary>
        static float[] Concatenate(List<float[]> list)
        {
            float[] query = null;
            List<float> result = new List<float>();
            float movedx = 0.0f;
            float movedy = 0.0f;
            bool prevPenUp = false;
            foreach (float[] item in list)
            {
                query = item;
                if (query.Length == 0)
                {
                    continue;
                }

                // Once earlier arrays have moved the position, the next array is shifted back by
                // that offset. This is done by editing its leading 40 record, by editing or
                // merging with a trailing 40 record in the result, or by appending a 40 record
                // holding the negated offset.
                if (!(movedx == 0f && movedy == 0f))
                {
                    if (!prevPenUp && result.Count >= 3 && result[result.Count - 3] == 40f)
                    {
                        if (query.Length >= 3 && query[0] == 40f)
                        {
                            // Both moves are folded into the array's first record so that two 40
                            // records are not left back to back.
                            query[1] = query[1] + (result[result.Count - 2] - movedx);
                            query[2] = query[2] + (result[result.Count - 1] - movedy);
                            //이력을 제거해준다.
                            result.RemoveRange(result.Count - 3, 3);
                        }
                        else
                        {
                            result[result.Count - 2] = result[result.Count - 2] - movedx;
                            result[result.Count - 1] = result[result.Count - 1] - movedy;
                        }
                    }
                    else
                    {
                        if (query.Length >= 3 && query[0] == 40f)
                        {
                            // For example, with moved at (5, 3) and a leading record of 40, 2, 1,
                            // the record becomes 40, -3, -2. The loop below then adds these
                            // values, leaving moved at (2, 1).
                            query[1] = query[1] - movedx;
                            query[2] = query[2] - movedy;
                        }
                        else
                        {
                            result.Add(40f);
                            result.Add(-movedx);
                            result.Add(-movedy);
                        }
                    }
                }

                int subidx;
                // Walks the records to update the running offset. Codes 40, 41 and 466 take three
                // floats. Code 42 also adds its offset but takes five floats, because subidx gains
                // 2 before the loop adds 3. Any other code takes three floats and leaves the
                // offset unchanged.
                for (subidx = 0; subidx < query.Length; subidx += 3)
                {
                    int formerLineType_ = (int)query[subidx];
                    switch (formerLineType_)
                    {
                        case 40: //맨 처음 base위치
                        case 41:
                        case 466:
                            movedx += query[subidx + 1];
                            movedy += query[subidx + 2];
                            prevPenUp = false;
                            continue;
                        case 42:
                            movedx += query[subidx + 1];
                            movedy += query[subidx + 2];
                            subidx += 2;
                            prevPenUp = true;
                            break;
                    }
                }
                // subidx ends just past the last record walked, and that prefix of the array is
                // appended.
                if (subidx > 0)
                {
                    float[] range = new float[subidx];
                    Array.Copy(query, 0, range, 0, subidx);
                    result.InsertRange(result.Count, range);
                }
            }
            return result.ToArray();
        }
        /// <summary>
        /// Returns a new list holding each pattern's Clone in the same order; how deep each copy
        /// goes depends on Clone.
        /// </summary>
        public static List<HatchPattern> CreateDeepClone(IEnumerable<HatchPattern> patternList)
        {
            List<HatchPattern> result = new List<HatchPattern>();
            foreach (HatchPattern pattern in patternList)
            {
                result.Add(pattern.Clone());
            }
            return result;
        }
        /// <summary>
        /// The lists are equal only with the same count and each same-index pair passing
        /// IsPatternEqual, so order matters. Two empty lists are equal.
        /// </summary>
        public static bool IsPatternListsEqual(List<HatchPattern> patternList1, List<HatchPattern> patternList2)
        {
            if (patternList1.Count == patternList2.Count)
            {
                for (int i = 0; i < patternList1.Count; i++)
                {
                    if (!patternList1[i].IsPatternEqual(patternList2[i]))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }
}
