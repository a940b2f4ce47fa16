/*
 * Fills closed outlines with concentric contours: each outline group is shrunk inward again and
 * again by a fixed gap with the Clipper offset library until nothing is left, and every resulting
 * ring is returned as flat line segments. GenerateHatchData converts the input points, groups them
 * through OutlineProcess, calls offsetHatch for each group and flattens the rings with
 * polylineToLines. Coordinates go into Clipper as integers by multiplying by scale and come back
 * by dividing by it. The gap, corner style, ring order and algorithm setting make up the pattern's
 * state, which Clone, IsPatternEqual, Serialize and Deserialize all carry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using Lorderia.Framework.Shapes;
using AlviRia.Hatch;

namespace Lorderia.Framework.Hatch
{
    /// <summary>
    /// 偏移填充
    /// </summary>
    [Serializable]
    public class HatchPatternOffset : HatchPattern
    {
        /// <summary>
        /// 放大的比例
        /// </summary>
        private const float scale = 10000;
        /// <summary>
        /// Settings read by offsetHatch and copied by Clone, compared by IsPatternEqual and written
        /// by Serialize.
        /// </summary>
        private HatchOffsetStyle m_HatchOffsetStyle;
        private HatchOffsetAlgorithm m_HatchOffsetAlogrithm;
        private HatchCornerStyle m_HatchCornerStyle;

        /// <summary>
        /// Gap between neighbouring rings in outline units, behind OffsetGap; Scale multiplies it
        /// and Serialize writes it first.
        /// </summary>
        private float m_d = 0.2F;

        public HatchPatternOffset()
            : base()
        {
            // Same value as the field initializer; the algorithm setting is left at its enum
            // default.
            OffsetGap = 0.2F;
            OffsetStyle = HatchOffsetStyle.InwardToOut;
            CornerStyle = HatchCornerStyle.Sharp;
        }
        /// <summary>
        /// 克隆自己
        /// </summary>
        /// <returns></returns>
        public override HatchPattern Clone()
        {
            // A new object is built so the copy shares no state with this pattern; it takes over
            // all four settings.
            HatchPatternOffset newPattern = new HatchPatternOffset();
            newPattern.OffsetGap = this.OffsetGap;
            newPattern.CornerStyle = this.CornerStyle;
            newPattern.OffsetAlgorithm = this.OffsetAlgorithm;
            newPattern.OffsetStyle = this.OffsetStyle;
            return newPattern;
        }
        /// <summary>
        /// 生成HatchData
        /// </summary>
        /// <param name="outlinePolys"></param>
        /// <returns></returns>
        public override List<PointF> GenerateHatchData(List<List<Shapes.LorderiaPoint>> outlinePolys)
        {
            // Gathers the rings of all outline groups in the order they are produced.
            List<List<PointF>> pathHatch = new List<List<PointF>>();
            // Null or empty input yields an empty segment list rather than an exception.
            if (outlinePolys == null || outlinePolys.Count == 0)
            {
                return new List<PointF>();
            }

            List<List<PointF>> newOutline = new List<List<PointF>>();
            foreach (var outline in outlinePolys)
            {
                var newPoint = new List<PointF>();
                foreach (var point in outline)
                {
                    newPoint.Add(point.ToPointF());
                }
                newOutline.Add(newPoint);
            }
            try
            {
                // The converted outlines are grouped, and each group's outline list is offset on
                // its own.
                OutlineProcess outlineDeal = new OutlineProcess(newOutline);
                var cubeList = outlineDeal.Classify();

                foreach (var cube in cubeList)
                {
                    var solution = offsetHatch(cube.GetOutlineList());
                    pathHatch.AddRange(solution);
                }
            }
            catch (Exception e)
            {
                // On any failure a message box is shown and the rings gathered so far still go on
                // to segments below, so the caller gets a partial result, not an exception.
                System.Windows.Forms.MessageBox.Show("HatchPatternOffsetInOut Error:" + e.ToString());
            }
            return polylineToLines(pathHatch);
        }


        /// <summary>
        /// Turns each contour into its segments, as start and end point pairs.
        /// </summary>
        private List<PointF> polylineToLines(List<List<PointF>> polylines)
        {
            List<PointF> lines = new List<PointF>();
            foreach (List<PointF> polyline in polylines)
            {
                // A polyline of n points gives n - 1 segments as 2(n - 1) points; e.g. a closed
                // square of 5 points gives 4 segments, 8 points. Polylines of 0 or 1 point add
                // nothing.
                for (int i = 1; i < polyline.Count; i++)
                {
                    lines.Add(polyline[i - 1]);
                    lines.Add(polyline[i]);
                }
            }
            return lines;
        }

        private List<List<PointF>> offsetFast(List<List<LorderiaPoint>> outlinePolys)
        {
            List<List<PointF>> pathHatch = new List<List<PointF>>();

            foreach (List<LorderiaPoint> outlinePath in outlinePolys)
            {
                if (outlinePath == null || outlinePath.Count == 0)
                {
                    continue;
                }
                float minx = float.MaxValue;
                float maxx = float.MinValue;
                float miny = float.MaxValue;
                float maxy = float.MinValue;
                double ox = 0, oy = 0;
                foreach (LorderiaPoint lorderiaPoint in outlinePath)
                {
                    var localPoint = lorderiaPoint;
                    minx = Math.Min(minx, localPoint.X);
                    maxx = Math.Max(maxx, localPoint.X);
                    miny = Math.Min(miny, localPoint.Y);
                    maxy = Math.Max(maxy, localPoint.Y);
                }
                ox = (maxx + minx) * 0.5;
                oy = (maxy + miny) * 0.5;



                var radius = (float)Math.Min(maxx - minx, maxy - miny);
                int iteration = (int)(radius * 0.5 / m_d + 0.5f);
                if (iteration < 1)
                {
                    return pathHatch;
                }
                var interval = 1 / (double)iteration;
                var individualOutline = new List<List<PointF>>();
                for (double step = interval; step < 1; step += interval)
                {
                    var onePoint = new List<PointF>();
                    foreach (LorderiaPoint lorderiaPoint in outlinePath)
                    {
                        var localPoint = lorderiaPoint;
                        var newX = (float)(ox + (localPoint.X - ox) * (step));
                        var newY = (float)(oy + (localPoint.Y - oy) * (step));
                        onePoint.Add(new PointF(newX, newY));
                    }
                    if (onePoint.Count > 0)
                    {
                        individualOutline.Add(onePoint);
                    }
                }
                if (individualOutline.Count > 0)
                {
                    if (OffsetStyle == HatchOffsetStyle.InwardToOut)
                    {
                        individualOutline.Reverse();
                    }
                    pathHatch.AddRange(individualOutline);
                    individualOutline = null;
                }
            }
            return pathHatch;
        }

        /// <summary>
        /// 使用Clipper的算法进行Offset
        /// </summary>
        /// <param name="outlineList"></param>
        /// <returns></returns>
        private List<List<PointF>> offsetHatch(List<List<PointF>> outlineList)
        {
            // Sharp corners use miter joins; any other corner style falls back to square joins.
            ClipperLib.JoinType joinType = ClipperLib.JoinType.jtSquare;
            if (CornerStyle == HatchCornerStyle.Sharp)
            {
                joinType = ClipperLib.JoinType.jtMiter;
            }

            // Scaled to integers, then simplified with the even-odd rule, so self-intersections
            // are resolved and a contour lying inside another counts as a hole.
            var res = ClipperLib.Clipper.SimplifyPolygons(pointToIntPoint(outlineList), ClipperLib.PolyFillType.pftEvenOdd);

            // The constructor takes the miter limit and arc tolerance; the miter limit is then
            // raised to 1000 so sharp corners stay pointed instead of being squared off at large
            // insets.
            ClipperLib.ClipperOffset offset = new ClipperLib.ClipperOffset(2, 0.25);
            offset.MiterLimit = 1000;
            offset.AddPaths(res, joinType, ClipperLib.EndType.etClosedPolygon);
            List<List<ClipperLib.IntPoint>> solution = new List<List<ClipperLib.IntPoint>>();
            // Each pass offsets the original simplified paths by i gaps, not the previous ring.
            // E.g. gap 0.2 gives deltas of -2000, -4000, ... integer units; a 2 by 2 square yields
            // rings at insets 0.2, 0.4, 0.6 and 0.8 and runs out once the inset reaches 1.0. The
            // bound of 9999 passes caps very large shapes.
            for (int i = 1; i < 10000; i++)
            {
                List<List<ClipperLib.IntPoint>> curSolution = new List<List<ClipperLib.IntPoint>>();
                offset.Execute(ref curSolution, -(i * this.OffsetGap * scale));
                // An empty result means the shape has shrunk away completely, so no deeper pass
                // can yield anything.
                if (curSolution.Count == 0)
                {
                    break;
                }
                solution.AddRange(curSolution);
            }


            // The list runs from outermost to innermost ring; reversing the whole list puts the
            // innermost first, which also flips the order of rings within one pass.
            if (OffsetStyle == HatchOffsetStyle.InwardToOut)
            {
                solution.Reverse();
            }

            return intToPoint(solution);
        }

        /// <summary>
        /// PointF转为ClipperLib.IntPoint
        /// </summary>
        /// <param name="outlineList"></param>
        /// <returns></returns>
        private List<List<ClipperLib.IntPoint>> pointToIntPoint(List<List<PointF>> outlineList)
        {
            // Null or empty input gives an empty list, so Clipper receives no paths.
            List<List<ClipperLib.IntPoint>> outlineInt = new List<List<ClipperLib.IntPoint>>();
            if (outlineList == null || outlineList.Count == 0)
            {
                return outlineInt;
            }
            foreach (var outline in outlineList)
            {
                var intoneOutline = new List<ClipperLib.IntPoint>();
                foreach (var point in outline)
                {
                    // Multiplying by 10000 keeps a precision of 0.0001 units in Clipper's integer
                    // coordinates; e.g. 1.5 becomes 15000.
                    intoneOutline.Add(new ClipperLib.IntPoint(point.X * scale, point.Y * scale));
                }
                outlineInt.Add(intoneOutline);
            }
            return outlineInt;
        }
        private List<List<PointF>> intToPoint(List<List<ClipperLib.IntPoint>> solution)
        {
            List<List<PointF>> pathHatch = new List<List<PointF>>();
            foreach (var outline in solution)
            {
                var intoneOutline = new List<PointF>();
                foreach (var point in outline)
                {
                    // Dividing by the same scale returns to outline units.
                    var temppoint = new PointF(point.X / scale, point.Y / scale);
                    intoneOutline.Add(temppoint);
                }
                if (intoneOutline != null && intoneOutline.Count > 0)
                {
                    // Appending the first point closes the ring, so polylineToLines also emits the
                    // edge back to the start.
                    intoneOutline.Add(intoneOutline[0]);
                    pathHatch.Add(intoneOutline);
                }
            }
            return pathHatch;
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="deserializeVersion"></param>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            // Fields are read in exactly the order Serialize writes them: gap, offset style,
            // corner style, algorithm.
            m_d = reader.ReadSingle();
            m_HatchOffsetStyle = (HatchOffsetStyle)reader.ReadInt32();
            m_HatchCornerStyle = (HatchCornerStyle)reader.ReadInt32();
            m_HatchOffsetAlogrithm = (HatchOffsetAlgorithm)reader.ReadInt32();
        }
        /// <summary>
        /// 判断是否相等
        /// </summary>
        public override bool IsPatternEqual(HatchPattern hatchPattern)
        {
            // The style is checked first so the cast below targets an offset pattern.
            if (hatchPattern.Style != HatchingStyle.OffsetFill)
            {
                return false;
            }

            HatchPatternOffset pattern = hatchPattern as HatchPatternOffset;
            if (pattern.CornerStyle != this.CornerStyle)
            {
                return false;
            }
            if (pattern.OffsetAlgorithm != this.OffsetAlgorithm)
            {
                return false;
            }
            // Exact float comparison, so gaps that differ only by rounding count as different
            // patterns.
            if (pattern.OffsetGap != this.OffsetGap)
            {
                return false;
            }
            if (pattern.OffsetStyle != this.OffsetStyle)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 缩放
        /// </summary>
        /// <param name="scaleFactor"></param>
        public override void Scale(float scaleFactor)
        {
            // Only the ring gap is scaled; e.g. factor 2 turns a 0.2 gap into 0.4, halving the
            // ring count over the same area.
            this.m_d *= scaleFactor;
        }
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="serializeVersion"></param>
        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            // The order here must match Deserialize; enum values are stored as 32-bit integers.
            writer.Write(this.m_d);
            writer.Write((int)m_HatchOffsetStyle);
            writer.Write((int)m_HatchCornerStyle);
            writer.Write((int)m_HatchOffsetAlogrithm);
        }
        /// <summary>
        /// 角落类型
        /// </summary>
        public HatchCornerStyle CornerStyle
        {
            get { return this.m_HatchCornerStyle; }
            set { this.m_HatchCornerStyle = value; }
        }
        /// <summary>
        /// 偏移算法类型
        /// </summary>
        public HatchOffsetAlgorithm OffsetAlgorithm
        {
            get { return this.m_HatchOffsetAlogrithm; }
            set { this.m_HatchOffsetAlogrithm = value; }
        }
        /// <summary>
        /// 偏移距离
        /// </summary>
        public float OffsetGap
        {
            // Each offset pass in offsetHatch reads this value, multiplied by the pass number and
            // scale.
            get { return this.m_d; }
            set { this.m_d = value; }
        }
        /// <summary>
        /// 偏移的类型
        /// </summary>
        public HatchOffsetStyle OffsetStyle
        {
            get { return this.m_HatchOffsetStyle; }
            set { this.m_HatchOffsetStyle = value; }
        }
        /// <summary>
        /// 类型
        /// </summary>
        public override HatchingStyle Style
        {
            // Always OffsetFill, which IsPatternEqual uses to recognise offset patterns.
            get { return HatchingStyle.OffsetFill; }
        }

        public override int TagID
        {
            // Reads and writes the tag field declared by the base class.
            get { return tag; }
            set { tag = value; }
        }
    }
}
