/*
 * Turns boundary shapes and hatch patterns into one flat stream of hatch records, or passes them
 * one item at a time to the native hatch routines. Each record is an opcode float followed by
 * relative dx, dy values: 40 and 41 take three floats and 42 takes five. ExplodeBoundaryShapes
 * first reduces the boundaries to lines, polylines and elliptical arcs. Each pattern's
 * getHatchData then yields a block of records, and MergeHatchData chains those blocks into a
 * single stream. For 3D-style line patterns, hatch output is turned back into shapes with
 * hatchArrayDataConventToShape and PointToPolyLine, so it can be inset again and hatched at
 * shifted angles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorderia.Framework.Hatch;
using Lorderia.Framework.Shapes;
using System.Drawing;
using Lorderia.Framework.Native;
using System.Runtime.InteropServices;
using Lorderia.Framework.Algorithms;

namespace Lorderia.Framework.Util
{
    /// <summary>
    /// This is the base hatch util class
    /// </summary>
    public sealed class HatchUtil
    {
        #region Constructor
        /// <summary>
        ///Initializes  a new instance of the HatchUtil 
        /// </summary>
        private HatchUtil()
        {
        }
        #endregion
        /// <summary>
        /// Returns the smallest spacing or gap across the patterns: Spacing for Line, OffsetGap for
        /// OffsetFill, the smaller of the inside and outside gaps for OffsetInOut, and HelixGap for
        /// Helix. If the sequence is empty or has none of these styles, float.MaxValue comes back
        /// unchanged. Example: a Line pattern with spacing 0.5 and a Helix with gap 0.3 give 0.3.
        /// </summary>
        private static float GetMinimumSpacing(IEnumerable<HatchPattern> m_HatchPattern)
        {
            float dist = float.MaxValue;
            foreach (HatchPattern m_CurPattern in m_HatchPattern)
            {
                switch (m_CurPattern.Style)
                {
                    case HatchingStyle.Line:
                        HatchPatternLine pattern_line = m_CurPattern as HatchPatternLine;
                        if (pattern_line.Spacing < dist)
                        {
                            dist = pattern_line.Spacing;
                        }
                        break;
                    case HatchingStyle.OffsetFill:
                        HatchPatternOffset pattern_Offset = m_CurPattern as HatchPatternOffset;
                        if (pattern_Offset.OffsetGap < dist)
                        {
                            dist = pattern_Offset.OffsetGap;
                        }
                        break;
                    // Both gaps take part, so the inside and outside offsets each count as a
                    // separate candidate for the minimum.
                    case HatchingStyle.OffsetInOut:
                        HatchPatternOffsetInOut pattern_InOut = m_CurPattern as HatchPatternOffsetInOut;
                        if (pattern_InOut.InsideOffsetGap < dist)
                        {
                            dist = pattern_InOut.InsideOffsetGap;
                        }
                        if (pattern_InOut.OutsideOffsetGap < dist)
                        {
                            dist = pattern_InOut.OutsideOffsetGap;
                        }
                        break;
                    case HatchingStyle.Helix:
                        HatchPatternHelix pattern_Helix = m_CurPattern as HatchPatternHelix;
                        if (pattern_Helix.HelixGap < dist)
                        {
                            dist = pattern_Helix.HelixGap;
                        }
                        break;
                }
            }
            return dist;
        }

        #region Public Function

        /// <summary>
        /// Explodes every boundary shape and keeps only the Line, Polyline and EllipticalArc
        /// pieces, which are the kinds the hatching steps below handle. Pieces of any other type in
        /// the explode result are dropped. The result is a new list, while the pieces themselves
        /// come from ShapeExploder.
        /// </summary>
        public static List<LorderiaShape> ExplodeBoundaryShapes(IEnumerable<LorderiaShape> t_Etlshape, IEnumerable<HatchPattern> t_HatchPattern)
        {
            List<LorderiaShape> lstResult = new List<LorderiaShape>();
            // Minimum circle radius handed to the exploder for every shape in this call.
            float m_minCircleR = 0.02f;
            ShapeExplodeResult explodeResult;
            foreach (LorderiaShape m_LorderiaShape in t_Etlshape)
            {
                explodeResult = new ShapeExplodeResult();
                // Path shapes are exploded only into polylines. Every other shape type may also
                // yield lines and arcs.
                if (m_LorderiaShape.ShapeType == LorderiaShapeType.Path)
                {
                    #region 路径
                    explodeResult = ShapeExploder.ExplodeShapes(m_LorderiaShape, ExplodeOption.Polylines, true, m_minCircleR);
                    #endregion
                }
                else
                {
                    #region
                    explodeResult = ShapeExploder.ExplodeShapes(m_LorderiaShape, ExplodeOption.LinesPolylinesAndArcs, true, m_minCircleR);
                    #endregion
                }

                for (int i = 0; i < explodeResult.ResultShapes.Count; i++)
                {
                    if (explodeResult.ResultShapes[i].ShapeType == LorderiaShapeType.Line || explodeResult.ResultShapes[i].ShapeType == LorderiaShapeType.Polyline || explodeResult.ResultShapes[i].ShapeType == LorderiaShapeType.EllipticalArc)
                    {
                        lstResult.Add(explodeResult.ResultShapes[i]);
                    }
                }
            }
            return lstResult;
        }
        /// <summary>
        /// Adds a hatch descriptor
        /// </summary>
        /// <param name="hatchPattern">The hatch pattern which will be added.</param>
        public static void AddHatchPattern(HatchPattern hatchPattern)
        {
            // Sends one pattern to the native hatch engine, dispatching on Style and casting to
            // the matching subclass. Styles other than the four listed send nothing.
            switch (hatchPattern.Style)
            {
                case HatchingStyle.Line:
                    #region Line
                    HatchPatternLine lineHatch = hatchPattern as HatchPatternLine;
                    float dAngle = lineHatch.Angle;
                    // Angles within 0.1 of zero are sent as 180, and angles of exactly ±180 are
                    // sent as 0. The value is then converted from degrees to radians. Examples:
                    // 0.05 becomes 180, which is π; 45 becomes about 0.785 rad.
                    if (Math.Abs(((HatchPatternLine)hatchPattern).Angle) < 0.1)
                        dAngle = 180;
                    if (Math.Abs(((HatchPatternLine)hatchPattern).Angle) == 180)
                        dAngle = 0;
                    HatchNativeMethods.AddHatchPatternLine(
                        lineHatch.BorderGap,
                        lineHatch.BorderGapDirection,
                        lineHatch.Spacing,
                        (float)(dAngle * Math.PI) / 180f,
                        lineHatch.BaseX, lineHatch.BaseY,
                        lineHatch.LineStyle, lineHatch.WithOffset,
                        lineHatch.OffsetAlgorithm,
                        lineHatch.CornerStyle,1,1);
                    #endregion
                    break;
                case HatchingStyle.OffsetFill:
                    #region Offset Fill
                    HatchPatternOffset offsetHatch = hatchPattern as HatchPatternOffset;
                    HatchNativeMethods.AddHatchPatternOffsetFilling(
                        offsetHatch.OffsetGap,
                        offsetHatch.OffsetStyle,
                        offsetHatch.OffsetAlgorithm,
                        offsetHatch.CornerStyle, 0, 0);
                    #endregion
                    break;
                case HatchingStyle.OffsetInOut:
                    #region  Offset In Out
                    HatchPatternOffsetInOut offsetInOutHatch =
                        hatchPattern as HatchPatternOffsetInOut;
                    HatchNativeMethods.AddHatchPatternOffsetInOut(
                        offsetInOutHatch.InsideOffsetGap,
                        offsetInOutHatch.InsideOffsetCount,
                        offsetInOutHatch.OutsideOffsetGap,
                        offsetInOutHatch.OutsideOffsetCount,
                        offsetInOutHatch.OffsetAlgorithm,
                        offsetInOutHatch.CornerStyle, 0, 0);
                    #endregion
                    break;
                case HatchingStyle.Helix:
                    #region  Helix
                    HatchPatternHelix helixHatch = hatchPattern as HatchPatternHelix;
                    HatchNativeMethods.AddHatchPatternHelixFilling(helixHatch.HelixGap,
                        helixHatch.HelixStyle,
                        helixHatch.OffsetAlgorithm,
                        helixHatch.CornerStyle,
                        false, 0, 0);
                    #endregion
                    break;
            }
        }

        /// <summary>
        /// Adds a boundary shape.
        /// </summary>
        /// <param name="shape">The boundary shape which will be added.</param>
        public static void AddBoundaryShape(LorderiaShape shape)
        {
            // Sends one boundary shape to the native engine. Polylines, elliptical arcs and lines
            // are handled; any other shape type is silently ignored.
            switch (shape.ShapeType)
            {
                case LorderiaShapeType.Polyline:
                    #region Polyline
                    LorderiaPolyline polyline = (LorderiaPolyline)shape;
                    // Vertices are flattened as X0, Y0, X1, Y1 and so on. For example, 3 vertices
                    // give 6 floats.
                    float[] boundaryData = new float[polyline.Vertices.Count * 2];
                    List<LorderiaPoint> lstPoints = ((LorderiaPolyline)shape).Vertices;
                    for (int i = 0; i < lstPoints.Count; i++)
                    {
                        boundaryData[i * 2] = lstPoints[i].X;
                        boundaryData[i * 2 + 1] = lstPoints[i].Y;
                    }
                    //预留X和Y的空间,8 字节 
                    IntPtr polylineData = Marshal.AllocCoTaskMem(lstPoints.Count * 8);
                    // The unmanaged buffer holds 8 bytes per vertex, which is two 4-byte floats,
                    // so 3 vertices take 24 bytes. The count passed to AddPolyLine is the number
                    // of floats, not vertices.
                    Marshal.Copy(boundaryData, 0, polylineData, lstPoints.Count * 2);
                    HatchPolylineFlag flag = polyline.Closed ?
                        HatchPolylineFlag.Closed : HatchPolylineFlag.Open;
                    HatchNativeMethods.AddPolyLine(flag, polylineData, lstPoints.Count * 2);
                    // The buffer is freed as soon as AddPolyLine returns, so the pointer is valid
                    // only for the duration of that call.
                    Marshal.FreeCoTaskMem(polylineData);
                    #endregion
                    break;
                case LorderiaShapeType.EllipticalArc:
                    #region Elliptical Arc
                    LorderiaEllipticalArc arc = (LorderiaEllipticalArc)shape;
                    // The major axis is passed as a vector built from MajorLength and AxisAngle,
                    // with the angle in radians. Example: length 10 at angle 0 gives (10, 0).
                    float x = arc.MajorLength * (float)(System.Math.Cos(arc.AxisAngle));
                    float y = arc.MajorLength * (float)(System.Math.Sin(arc.AxisAngle));
                    HatchNativeMethods.AddEllipse(arc.CenterPoint.X, arc.CenterPoint.Y,
                        x, y, arc.RatioMinorMajor,
                        arc.StartAngle, arc.SweepAngle);
                    #endregion
                    break;
                case LorderiaShapeType.Line:
                    #region Line
                    LorderiaLine line = (LorderiaLine)shape;
                    HatchNativeMethods.AddLine(line.StartPoint.X, line.StartPoint.Y,
                        line.EndPoint.X, line.EndPoint.Y);
                    #endregion
                    break;
            }
        }
        /// <summary>
        /// Gets the hatched data.
        /// </summary>
        /// <param name="boundaryShapes">The boundary shape which will be added.</param>
        /// <param name="patternList">The hatch pattern list which be added.</param>
        /// <returns>A hatched data.</returns>
        public static float[] GetHatchedData1(IEnumerable<LorderiaShape> boundaryShapes,
            IEnumerable<HatchPattern> patternList)
        {
            // Hatches the exploded boundary with each pattern in turn. A Line pattern flagged
            // Mark3DStyle with FillTimes > 0 is repeated FillTimes times on the same boundary.
            // Each pass is rotated by OffsetAngle·i and has its BorderGap grown by InwardScale·i.
            // Example: Angle 30, OffsetAngle 10, BorderGap 1, InwardScale 0.5 and FillTimes 3 give
            // passes (30, 1), (40, 1.5) and (50, 2).
            List<LorderiaShape> loc_listLorderiaShape = ExplodeBoundaryShapes(boundaryShapes, patternList);
            List<float[]> hatvhDataList = new List<float[]>();
            foreach (HatchPattern loc_pattern in patternList)
            {
                if (loc_pattern.Style == HatchingStyle.Line &&
                    ((HatchPatternLine)loc_pattern).Mark3DStyle)
                {
                    int count = ((HatchPatternLine)loc_pattern).FillTimes;
                    if (count > 0)
                    {
                        List<HatchPattern> hatchpatternList =
                            new List<HatchPattern>();
                        for (int i = 0; i < count; i++)
                        {
                            // Each pass edits a clone, so the caller's pattern keeps its own angle
                            // and border gap.
                            HatchPattern newloc_pattern = loc_pattern.Clone();
                            HatchPatternLine newloc_patternLine =
                                (HatchPatternLine)newloc_pattern;
                            newloc_patternLine.Angle =
                                newloc_patternLine.Angle +
                                ((HatchPatternLine)loc_pattern).OffsetAngle * i;
                            newloc_patternLine.BorderGap =
                                newloc_patternLine.BorderGap +
                                ((HatchPatternLine)loc_pattern).InwardScale * i;
                            hatvhDataList.Add(
                                newloc_patternLine.getHatchData(loc_listLorderiaShape));
                        }
                        // Reverse flips the whole list gathered so far, including blocks from
                        // earlier patterns, so the last pass comes first in the merged output.
                        hatvhDataList.Reverse();
                    }
                    else
                    {
                        hatvhDataList.Add(loc_pattern.getHatchData(loc_listLorderiaShape));
                    }
                }
                else
                {
                    hatvhDataList.Add(loc_pattern.getHatchData(loc_listLorderiaShape));
                }
            }
            return MergeHatchData(
                    hatvhDataList);
        }

        /// <summary>
        /// 生成Hatch数据
        /// </summary>
        /// <param name="boundaryShapes">外壳数据</param>
        /// <param name="patternList">填充型状列表，或成为刀路参数表list</param>
        /// <returns></returns>
        public static float[] GetHatchedData(IEnumerable<LorderiaShape> boundaryShapes, IEnumerable<HatchPattern> patternList)
        {
            // Hatches the exploded boundary with each pattern. A 3D-style line pattern with
            // FillTimes > 0 first hatches a trimmed copy of the boundary at its own angle. It then
            // hatches up to FillTimes−1 further outlines, each inset from the previous one and
            // rotated by one more OffsetAngle step. Other patterns hatch the exploded boundary
            // once.
            List<LorderiaShape> loc_listLorderiaShape = ExplodeBoundaryShapes(
               boundaryShapes, patternList);
            List<float[]> hatvhDataList = new List<float[]>();
            foreach (HatchPattern loc_pattern in patternList)
            {
                if (loc_pattern.Style == HatchingStyle.Line &&
                    ((HatchPatternLine)loc_pattern).Mark3DStyle)
                {
                    int count = ((HatchPatternLine)loc_pattern).FillTimes;
                    if (count > 0)
                    {
                        #region
                        //1,生成单斜线的数据,根据上下起始偏移量修正单斜线的数据
                        List<LorderiaShape> patternShapeList = loc_listLorderiaShape;
                        // Only when an offset is positive is the boundary deep-cloned and clamped,
                        // because firstAndEndLineOffset moves vertices in place. Without the
                        // clone, the shared exploded list used by later patterns would change too.
                        if ((((HatchPatternLine)loc_pattern).FirstLineOffset > 0) || (((HatchPatternLine)loc_pattern).EndLineOffset > 0))
                        {
                            patternShapeList = firstAndEndLineOffset(ShapeUtil.CreateDeepClone(loc_listLorderiaShape), ((HatchPatternLine)loc_pattern).FirstLineOffset, ((HatchPatternLine)loc_pattern).EndLineOffset);
                        }
                        float[] tempLine = loc_pattern.getHatchData(patternShapeList);
                        hatvhDataList.Add(tempLine);
                        //2,生成数据偏移图形的数据
                        List<LorderiaShape> FirstOffsetList = patternShapeList;
                        // A positive BorderGap insets the outline once before the extra passes.
                        // With no border gap, those passes reuse the trimmed boundary directly.
                        if (((HatchPatternLine)loc_pattern).BorderGap > 0)
                        {
                            FirstOffsetList = getFirstOffsetOutLine(FirstOffsetList, (HatchPatternLine)loc_pattern);
                        }
                        List<List<LorderiaShape>> allShapeList = new List<List<LorderiaShape>>();
                        int tempTimes = ((HatchPatternLine)loc_pattern).FillTimes;
                        float tempInOffset = ((HatchPatternLine)loc_pattern).InwardScale;
                        // With an inward scale of about zero, every extra pass reuses the same
                        // outline, giving FillTimes−1 copies. Otherwise each outline is inset
                        // InwardScale further than the one before. That chain stops early if an
                        // inset produces no data.
                        if (tempInOffset <= 0.0001)
                        {
                            for (int i = 0; i < tempTimes - 1; i++)
                            {
                                allShapeList.Add(FirstOffsetList);
                            }
                        }
                        else
                        {
                            HatchPatternOffsetInOut inOutHatch =
                                    new HatchPatternOffsetInOut();
                            inOutHatch.InsideOffsetCount = 1;
                            inOutHatch.InsideOffsetGap = tempInOffset;
                            inOutHatch.OutsideOffsetCount = 0;
                            inOutHatch.OutsideOffsetGap = 0;
                            // For example, FillTimes 3 asks for at most 2 inset outlines.
                            diGuiHanshu(ref allShapeList, FirstOffsetList, inOutHatch, tempTimes - 1);
                        }
                        List<HatchPattern> posPatternList = new List<HatchPattern>();
                        for (int i = 0; i < allShapeList.Count; i++)
                        {
                            List<LorderiaShape> tempList = allShapeList[i];
                            HatchPattern tempLocpattern = loc_pattern.Clone();
                            HatchPatternLine tempLine_Loc = (HatchPatternLine)tempLocpattern;
                            // Extra passes run with BorderGap 0 and WithOffset off, since the
                            // outline they receive is already inset. Pass i is turned by
                            // OffsetAngle·(i+1), so the first extra pass sits one step away from
                            // the base angle.
                            tempLine_Loc.BorderGap = 0;
                            tempLine_Loc.WithOffset = false;
                            tempLine_Loc.Angle = tempLine_Loc.Angle + ((HatchPatternLine)loc_pattern).OffsetAngle * (i + 1);
                            hatvhDataList.Add(tempLine_Loc.getHatchData(tempList));
                        }
                        // This reverses all blocks collected so far, so the innermost pass comes
                        // first in the merged output.
                        hatvhDataList.Reverse();
                        #endregion
                    }
                    else
                    {
                        hatvhDataList.Add(loc_pattern.getHatchData(loc_listLorderiaShape));
                    }
                }
                else
                {
                    hatvhDataList.Add(loc_pattern.getHatchData(loc_listLorderiaShape));
                }
            }
            return MergeHatchData(hatvhDataList);
        }

        /// <summary>
        /// Gets the hatch boundary exploder data
        /// </summary>
        /// <param name="boundaryShapes">The boundary shape which will be added.</param>
        /// <returns>The ShapeExplodeResult.</returns>
        public static ShapeExplodeResult GetExploderData(IEnumerable<LorderiaShape> boundaryShapes)
        {
            ShapeExplodeResult result = new ShapeExplodeResult();
            // Explodes the boundaries one level with the flag set to false and tolerance 0.001,
            // returning the exploder result unfiltered.
            result = ShapeExploder.ExplodeShapes(
                boundaryShapes, ExplodeOption.OneLevel, false, 0.001f);
            return result;
        }
        /// <summary>
        /// Clamps the Y of every polyline vertex and line endpoint into the band [minY + endOffset,
        /// maxY − firstOffset]. Here minY and maxY are measured over polylines and lines only. The
        /// shapes are changed in place, and only polylines and lines go into the returned list.
        /// Example: Y from 0 to 100 with first 5 and end 10 clamps every Y into [10, 95].
        /// </summary>
        private static List<LorderiaShape> firstAndEndLineOffset(List<LorderiaShape> loc_listLorderiaShape, float firstOffset, float endOffset)
        {
            // A null or empty list returns null rather than an empty list.
            if (loc_listLorderiaShape == null || loc_listLorderiaShape.Count <= 0)
            {
                return null;
            }
            List<LorderiaShape> loc_new_listLorderiaShape = new List<LorderiaShape>();
            // Only the Y fields of these bounds are read. The X fields stay at their starting
            // extremes.
            PointF minPoint = new PointF(float.MaxValue, float.MaxValue);
            PointF maxPoint = new PointF(float.MinValue, float.MinValue);
            //获取线条的maxpoint,minpoint
            foreach (LorderiaShape tempItem in loc_listLorderiaShape)
            {
                switch (tempItem.ShapeType)
                {
                    case LorderiaShapeType.Polyline:
                        LorderiaPolyline Polyline = (LorderiaPolyline)tempItem;
                        List<LorderiaPoint> listPoint = Polyline.Vertices;
                        for (int i = 0; i < listPoint.Count; i++)
                        {
                            minPoint.Y = Math.Min(listPoint[i].Y, minPoint.Y);
                            maxPoint.Y = Math.Max(listPoint[i].Y, maxPoint.Y);
                        }
                        break;
                    case LorderiaShapeType.Line:
                        LorderiaLine Line = (LorderiaLine)tempItem;
                        minPoint.Y = Math.Min(Line.StartPoint.Y, minPoint.Y);
                        minPoint.Y = Math.Min(Line.EndPoint.Y, minPoint.Y);
                        maxPoint.Y = Math.Max(Line.StartPoint.Y, maxPoint.Y);
                        maxPoint.Y = Math.Max(Line.EndPoint.Y, maxPoint.Y);
                        break;
                }
            }
            for (int i = 0; i < loc_listLorderiaShape.Count; i++)
            {
                switch (loc_listLorderiaShape[i].ShapeType)
                {
                    case LorderiaShapeType.Polyline:
                        List<LorderiaPoint> listPoint = ((LorderiaPolyline)loc_listLorderiaShape[i]).Vertices;
                        for (int listnum = 0; listnum < listPoint.Count; listnum++)
                        {
                            // The upper clamp runs before the lower one. If the two offsets add up
                            // to more than the height, the band is inverted and every point ends
                            // at minY + endOffset.
                            if (listPoint[listnum].Y > (maxPoint.Y - firstOffset))
                            {
                                listPoint[listnum].Y = maxPoint.Y - firstOffset;
                            }
                            if (listPoint[listnum].Y < (minPoint.Y + endOffset))
                            {
                                listPoint[listnum].Y = minPoint.Y + endOffset;
                            }
                        }
                        ((LorderiaPolyline)loc_listLorderiaShape[i]).Vertices = listPoint;
                        loc_new_listLorderiaShape.Add(loc_listLorderiaShape[i]);
                        break;
                    case LorderiaShapeType.Line:
                        if (((LorderiaLine)loc_listLorderiaShape[i]).StartPoint.Y > (maxPoint.Y - firstOffset))
                        {
                            ((LorderiaLine)loc_listLorderiaShape[i]).StartPoint.Y = maxPoint.Y - firstOffset;
                        }
                        if (((LorderiaLine)loc_listLorderiaShape[i]).StartPoint.Y < (minPoint.Y + endOffset))
                        {
                            ((LorderiaLine)loc_listLorderiaShape[i]).StartPoint.Y = minPoint.Y + endOffset;
                        }
                        if (((LorderiaLine)loc_listLorderiaShape[i]).EndPoint.Y > (maxPoint.Y - firstOffset))
                        {
                            ((LorderiaLine)loc_listLorderiaShape[i]).EndPoint.Y = maxPoint.Y - firstOffset;
                        }
                        if (((LorderiaLine)loc_listLorderiaShape[i]).EndPoint.Y < (minPoint.Y + endOffset))
                        {
                            ((LorderiaLine)loc_listLorderiaShape[i]).EndPoint.Y = minPoint.Y + endOffset;
                        }
                        loc_new_listLorderiaShape.Add(loc_listLorderiaShape[i]);
                        break;
                }
            }
            return loc_new_listLorderiaShape;
        }
        /// <summary>
        /// Insets the outline once per call using the inside offset in inOutHatch. The merged
        /// result is turned back into shapes, stored in allShapeList, and fed into the next call.
        /// Recursion stops when an inset yields no records or the count runs out. Example: nCount 2
        /// stores two outlines, and the third call drops to −1 and stops.
        /// </summary>
        private static void diGuiHanshu(ref List<List<LorderiaShape>> allShapeList, List<LorderiaShape> loc_listLorderiaShape, HatchPatternOffsetInOut inOutHatch, int nCount)
        {
            List<float[]> hatvhDataList = new List<float[]>();
            float[] tempHatch = inOutHatch.getHatchData(loc_listLorderiaShape);
            // The count is decremented before the test, so a call made with nCount 0 stores
            // nothing.
            nCount--;
            if (tempHatch.Length != 0 && nCount >= 0)
            {
                hatvhDataList.Add(tempHatch);
                float[] tempHatch1 = MergeHatchData(hatvhDataList);
                List<LorderiaShape> loc_listLorderiaShape1 = hatchArrayDataConventToShape(tempHatch1);
                allShapeList.Add(loc_listLorderiaShape1);
                diGuiHanshu(ref allShapeList, loc_listLorderiaShape1, inOutHatch, nCount);
            }
        }
        /// <summary>
        /// Makes a single inside offset at the pattern's BorderGap and converts the merged records
        /// back into shapes. This produces the first inset outline for the extra 3D passes.
        /// </summary>
        private static List<LorderiaShape> getFirstOffsetOutLine(List<LorderiaShape> loc_listLorderiaShape, HatchPatternLine current)
        {
            List<float[]> hatvhDataList = new List<float[]>();
            HatchPatternOffsetInOut inOutHatch = new HatchPatternOffsetInOut();
            inOutHatch.InsideOffsetCount = 1;
            inOutHatch.InsideOffsetGap = current.BorderGap;
            inOutHatch.OutsideOffsetCount = 0;
            inOutHatch.OutsideOffsetGap = 0;
            hatvhDataList.Add(inOutHatch.getHatchData(loc_listLorderiaShape));
            float[] tempHatch1 = MergeHatchData(hatvhDataList);
            return hatchArrayDataConventToShape(tempHatch1);
        }

        /// <summary>
        /// Same recursion as the other overload, but it stores each step's raw hatch array instead
        /// of the rebuilt shapes. The shapes are still rebuilt, because they drive the next inset.
        /// </summary>
        private static void diGuiHanshu(ref List<float[]> hatchDataList, List<LorderiaShape> loc_listLorderiaShape, HatchPatternOffsetInOut inOutHatch, int nCount)
        {
            List<float[]> tempList = new List<float[]>();
            float[] tempHatch = inOutHatch.getHatchData(loc_listLorderiaShape);
            nCount--;
            if (tempHatch.Length != 0 && nCount >= 0)
            {
                tempList.Add(tempHatch);
                float[] tempHatch1 = MergeHatchData(tempList);
                List<LorderiaShape> loc_listLorderiaShape1 = hatchArrayDataConventToShape(tempHatch1);
                hatchDataList.Add(tempHatch);
                diGuiHanshu(ref hatchDataList, loc_listLorderiaShape1, inOutHatch, nCount);
            }
        }

        #region For Text Hatch

        /// <summary>
        /// Hatches text outlines given as points. The points are turned into lines or polylines by
        /// PointToPolyLine and are not exploded. Each pattern hatches them once, and the blocks are
        /// merged in pattern order.
        /// </summary>
        public static float[] GetHatchedDataForText(List<PointF> listPoint, IEnumerable<HatchPattern> patternList)
        {
            List<LorderiaShape> loc_listLorderiaShape = new List<LorderiaShape>();
            PointF[] listPoint1 = listPoint.ToArray();
            PointToPolyLine(listPoint1, ref loc_listLorderiaShape);

            List<float[]> hatvhDataList = new List<float[]>();
            foreach (HatchPattern loc_pattern in patternList)
            {
               hatvhDataList.Add( loc_pattern.getHatchData(loc_listLorderiaShape));
            }
            return MergeHatchData(hatvhDataList);
        }
        /// <summary>
        /// Replays a hatch record stream to rebuild shapes. The pen starts at (0, 0). A 40 record
        /// moves it by dx, dy without drawing. A 41 record adds the segment's start and end points,
        /// then advances the pen. A negative opcode ends the scan. Example: [40,1,2, 41,3,0,
        /// 41,0,4] gives points (1,2),(4,2),(4,2),(4,6), which PointToPolyLine joins into one
        /// polyline.
        /// </summary>
        private static List<LorderiaShape> hatchArrayDataConventToShape(float[] m_HatchData)
        {
            double a = 0, b = 0;
            List<PointF> loc_listpoint = new List<PointF>();
            PointF loc_point = new PointF(0,0);
            int Length = m_HatchData.Length;
            float[] hatchdata = new float[5];
            int A1 = 3;
            // The step A1 follows the current record's size: 3 after a 40 or 41 record, 5 after a
            // 42 record. For any other opcode, the step stays as the previous record set it.
            for (int i = 0; i < Length - 1; i += A1)
            {
                hatchdata[0] = m_HatchData[i];
                if (hatchdata[0] < 0)
                {
                    break;
                }
                hatchdata[1] = m_HatchData[i + 1];
                hatchdata[2] = m_HatchData[i + 2];
                switch ((int)hatchdata[0])
                {
                    case 40:
                        a += hatchdata[1];
                        b += hatchdata[2];
                        A1 = 3;
                        break;
                    case 41:
                        loc_point.X = (float)a;
                        loc_point.Y = (float)b;
                        loc_listpoint.Add(loc_point);
                        loc_point.X = (float)a + hatchdata[1];
                        loc_point.Y = (float)b + hatchdata[2];
                        loc_listpoint.Add(loc_point);
                        a += hatchdata[1];
                        b += hatchdata[2];
                        A1 = 3;
                        break;
                    // A 42 record is read in full but does not move the pen or add points; it only
                    // sets the five-float step.
                    case 42:
                        hatchdata[3] = m_HatchData[i + 3];
                        hatchdata[4] = m_HatchData[i + 4];
                        A1 = 5;
                        break;
                }
            }
            List<LorderiaShape> etlshape = new List<LorderiaShape>();
            PointF[] loc_pointArray = loc_listpoint.ToArray();
            PointToPolyLine(loc_pointArray, ref etlshape);
            return etlshape;
        }
        /// <summary>
        /// Expects points laid out as a start point followed by pairs of (end of one segment, start
        /// of the next). Pairs closer than 0.001 on both axes continue the current chain. A wider
        /// pair closes the chain at its first point and opens a new chain at its second. Any
        /// exception, such as an empty array, returns false.
        /// </summary>
        private static bool PointToPolyLine(PointF[] pointDataArray,
            ref List<LorderiaShape> shapeList)
        {
            try
            {
                if (pointDataArray == null)
                {
                    return false;
                }
                float startX, startY, endX, endY;
                List<LorderiaPoint> ListLorderiaPoint = new List<LorderiaPoint>();
                // The first point always opens the first chain, which is why an empty array throws
                // here and takes the false path.
                ListLorderiaPoint.Add(new LorderiaPoint(pointDataArray[0].X, pointDataArray[0].Y, 0.0f));
                for (int i = 1; i < pointDataArray.Length - 1; i += 2)
                {
                    startX = pointDataArray[i].X;
                    startY = pointDataArray[i].Y;
                    endX = pointDataArray[i + 1].X;
                    endY = pointDataArray[i + 1].Y;
                    // Nearly coincident points mean the segments touch, so one copy of the point
                    // joins the chain instead of splitting it.
                    if (Math.Abs(startX - endX) < 0.001 && Math.Abs(startY - endY) < 0.001)
                    {
                        ListLorderiaPoint.Add(new LorderiaPoint(startX, startY, 0.0f));
                        continue;
                    }
                    ListLorderiaPoint.Add(new LorderiaPoint(startX, startY, 0.0f));
                    PointToPolyLineTemp(ListLorderiaPoint, ref shapeList);
                    ListLorderiaPoint = new List<LorderiaPoint>();
                    ListLorderiaPoint.Add(new LorderiaPoint(endX, endY, 0.0f));
                }
                // The final point closes the last chain, which is then emitted even if only this
                // one segment remains.
                ListLorderiaPoint.Add(new LorderiaPoint(pointDataArray[pointDataArray.Length - 1].X,
                   pointDataArray[pointDataArray.Length - 1].Y, 0.0f));
                PointToPolyLineTemp(ListLorderiaPoint, ref shapeList);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A chain of exactly two points becomes a LorderiaLine. Any other count becomes a
        /// LorderiaPolyline that uses this list as its vertices.
        /// </summary>
        private static void PointToPolyLineTemp(List<LorderiaPoint> pointList, ref List<LorderiaShape> shapeList)
        {
            if (pointList.Count == 2)
            {
                LorderiaLine Line = new LorderiaLine(pointList[0], pointList[1]);
                shapeList.Add(Line);
            }
            else
            {
                Lorderia.Framework.Shapes.LorderiaPolyline template = new Lorderia.Framework.Shapes.LorderiaPolyline();
                template.Vertices = pointList;
                shapeList.Add(template);
            }
        }

        #endregion

        /// <summary>
        /// 合并生成的一系列Hatch数据
        /// </summary>
        /// <param name="t_listFloat">多段Hatch数据</param>
        /// <returns></returns>
        public static float[] MergeHatchData(List<float[]> t_listFloat)
        {
            // Appends the blocks in order into one stream. Every block's coordinates start from
            // the origin, so a relative move is inserted or adjusted at each seam to carry the pen
            // from the previous block's end back to that start. The arrays in t_listFloat are
            // altered in place when their opening move is adjusted.
            List<float> hatvhDataList1 = new List<float>();
            // These sum the dx, dy of every record copied so far. That running total is what each
            // later block's opening move is shifted by.
            float dirCenterX1 = 0, dirCenterY1 = 0;
            // This is true when the last record counted was a 42 record. In that case the
            // three-float lookback below would not land on an opcode.
            bool isLastFill = false;
            foreach (float[] hatvhData in t_listFloat)
            {
                // The first block, and any block reached while the running sum is still (0, 0), is
                // copied without a seam move.
                if (dirCenterX1 != 0 || dirCenterY1 != 0)
                {
                    // When the merged output already ends with a move record (a 40 three floats
                    // from the end), that move is reused instead of appending another one, so two
                    // moves never sit back to back. This is skipped after a 42 record, because its
                    // five-float layout would make the lookback land on the wrong slot.
                    if (!isLastFill && hatvhDataList1.Count >= 3 && hatvhDataList1[hatvhDataList1.Count - 3] == 40)
                    {
                        // Example: the merged stream ends with 40,4,1, the sum is (20,6), and the
                        // next block opens with 40,3,2. The new move becomes (3+4−20, 2+1−6) =
                        // (−13, −3), replacing the old trailing move.
                        if (hatvhData.Length >= 3 && hatvhData[0] == 40)
                        {
                            hatvhData[1] += hatvhDataList1[hatvhDataList1.Count - 2] - dirCenterX1;
                            hatvhData[2] += hatvhDataList1[hatvhDataList1.Count - 1] - dirCenterY1;
                            // This removes the last three floats, the op, dx and dy of the trailing
                            // move.
                            hatvhDataList1.RemoveRange(hatvhDataList1.Count - 3, 3);
                        }
                        else
                        {
                            hatvhDataList1[hatvhDataList1.Count - 2] -= dirCenterX1;
                            hatvhDataList1[hatvhDataList1.Count - 1] -= dirCenterY1;
                        }
                    }
                    else
                    {
                        // Example: after [40,5,5, 41,10,0] the sum is (15,5). A next block opening
                        // with 40,2,3 becomes 40,−13,−2, which carries the pen from (15,5) to the
                        // block's start at (2,3).
                        if (hatvhData.Length >= 3 && hatvhData[0] == 40)
                        {
                            hatvhData[1] -= dirCenterX1;
                            hatvhData[2] -= dirCenterY1;
                        }
                        else
                        {
                            // A block that does not open with a move gets a separate
                            // return-to-origin move written ahead of it.
                            hatvhDataList1.Add(40);
                            hatvhDataList1.Add(-dirCenterX1);
                            hatvhDataList1.Add(-dirCenterY1);
                        }
                    }
                }
                int length;
                // This walk measures how many floats make up the records and adds their dx, dy to
                // the running sum. A 42 record is skipped as five floats, and each other opcode as
                // three.
                for (length = 0; length < hatvhData.Length; )
                {
                    switch ((int)hatvhData[length])
                    {
                        case 40:
                        case 41:
                            dirCenterX1 += hatvhData[length + 1];
                            dirCenterY1 += hatvhData[length + 2];
                            isLastFill = false;
                            break;
                        case 42:
                            dirCenterX1 += hatvhData[length + 1];
                            dirCenterY1 += hatvhData[length + 2];
                            length += 2;
                            isLastFill = true;
                            break;
                        case 466:
                            dirCenterX1 += hatvhData[length + 1];
                            dirCenterY1 += hatvhData[length + 2];
                            isLastFill = false;
                            break;
                        default:
                            break;
                    }
                    length += 3;
                }
                // Only the first length floats of the block are copied, which is exactly the span
                // the record walk stepped over.
                if (length > 0)
                {
                    float[] objInPolyline = new float[length];
                    Array.Copy(hatvhData, 0, objInPolyline, 0, length);
                    hatvhDataList1.InsertRange(hatvhDataList1.Count, objInPolyline);
                }
            }
            return hatvhDataList1.ToArray();
        }

        /// <summary>
        /// Returns a new list holding a Clone of each pattern in the original order.
        /// </summary>
        public static List<HatchPattern> CreateDeepClone(IEnumerable<HatchPattern> patternList)
        {
            List<HatchPattern> list = new List<HatchPattern>();
            foreach (HatchPattern pattern in patternList)
            {
                list.Add(pattern.Clone());
            }
            return list;
        }

        /// <summary>
        /// The lists count as equal only with the same length and with IsPatternEqual true at every
        /// index. The same patterns in a different order compare unequal.
        /// </summary>
        public static bool IsPatternListsEqual(
            List<HatchPattern> patternList1,
            List<HatchPattern> patternList2)
        {
            if (patternList1.Count == patternList2.Count)
            {
                for (int i = 0; i < patternList1.Count; i++)
                {
                    if (!patternList1[i].IsPatternEqual(patternList2[i]))
                        return false;
                }
                return true;
            }
            else
                return false;
        }
        #endregion
    }
}
