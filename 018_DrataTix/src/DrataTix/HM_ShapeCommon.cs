/*
 * Static helpers let new shapes reuse hatch drawing, mark-parameter and mark-data output. They
 * also cover drawing, picking, extents and PLT export for elliptical arcs, all driven by the
 * polyline from ArcToPolyLine. The UDM writers take the shape plus a callback that writes its
 * outline. They wrap outline and hatch in an optional repeat loop and record both as written
 * through nUDMIndex and nUDMIndexHatch. The instance part holds one edit snapshot: Edit_Start must
 * run first, and each Edit_Do call recomputes the arc from that snapshot rather than from the
 * arc's current values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Globalization;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    /// <summary>
    /// 新图元共用的填充与打标输出；圆、圆弧、椭圆的作图、编辑、拾取与输出（图形都由
    /// ArcToPolyLine 的折线表示，角度以度为单位）。
    /// </summary>
    [Serializable]
    public class HM_ShapeCommon
    {
        /// <summary>
        /// Snapshot taken by Edit_Start. The Edit_Do methods read only these, so repeated calls
        /// during one drag do not compound.
        /// </summary>
        private PointF m_center;
        private PointF m_majorAxisEnd;
        private float m_majorLength;
        private float m_ratio;
        private float m_startAngle;

        /// <summary>
        /// 有填充图案时画填充线，IsCalHatchDate 置位时先重算
        /// </summary>
        public static void DrawHatch(LorderiaShape shape, Graphics g, UserControl_ZoomView view)
        {
            // Without a pattern the old hatch points are cleared, so neither drawing nor output
            // reuses a stale fill.
            if (shape.PatternDataList.Count == 0)
            {
                shape.HatchPointData.Clear();
                return;
            }
            // IsCalHatchDate is the dirty flag set by edits. Clearing it after UpdateLoadedData
            // rebuilds the fill once per change instead of on every repaint.
            if (shape.IsCalHatchDate)
            {
                CDrawEx.UpdateLoadedData(view, shape, shape.PatternDataList, shape.HatchPointData);
                shape.IsCalHatchDate = false;
            }
            // connectLinesF splits the hatch points into separate runs, and each run is drawn as
            // one pixel polyline. Runs under two points are skipped because DrawLines needs at
            // least two.
            foreach (List<PointF> piece in shape.connectLinesF(shape.HatchPointData))
            {
                if (piece.Count < 2)
                    continue;
                PointF[] pixels = new PointF[piece.Count];
                for (int i = 0; i < piece.Count; i++)
                {
                    pixels[i] = new PointF(view.GetPixelFromValueX(piece[i].X), view.GetPixelFromValueY(piece[i].Y));
                }
                g.DrawLines(shape.DrawPenColor, pixels);
            }
        }

        /// <summary>
        /// 图元自己的打标参数语句：与图层相同的写法（LorderiaLayer.UDMGenMarkParaBin），参数取图元的
        /// MarkParameters，只写与上一个参数值不同的项
        /// </summary>
        public static int UDMGenMarkParaBin(LorderiaShape shape, ref HM_DAL_UdmGenerator theUDM, ref GlobalManager.DefaultMarkParemeterStruct lastMarkParameter)
        {
            // A throwaway layer carries the shape's MarkParameters so the layer's writer can be
            // reused unchanged. That writer compares against lastMarkParameter, which is passed
            // through by ref.
            LorderiaLayer layer = new LorderiaLayer();
            layer.MarkParameters = shape.MarkParameters;
            return layer.UDMGenMarkParaBin(ref theUDM, ref lastMarkParameter);
        }

        /// <summary>
        /// 打标数据：重复次数大于 1 时用循环包住轮廓与填充；轮廓与填充按 bMarkOutLineFirst
        /// 的先后各输出一次（nUDMIndex、nUDMIndexHatch 为 0 时）
        /// </summary>
        public static int UDMGenBin(LorderiaShape shape, ref HM_DAL_UdmGenerator theUDM, Action<HM_DAL_UdmGenerator> writeOutline, bool withRepeat)
        {
            // A repeat count of 0 or 1 writes no loop. Only values above 1 add a head and a tail
            // around both passes.
            int repeat = shape.MarkParameters.m_LaserPropritesStruct.m_repeatCount;
            uint offset = 0;
            byte addr = 0;
            if (withRepeat && repeat > 1)
            {
                // The offset, and the packet index read right after the head, are handed to the
                // tail so it can refer back to the loop start.
                offset = (uint)theUDM.Gen_RecycleHead((uint)repeat, (byte)ETLUDMDataPacketType.Recycle);
                addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
            }
            int r = 1;
            for (int pass = 0; pass < 2; pass++)
            {
                // outlinePass is true on pass 0 when bMarkOutLineFirst is set, and on pass 1
                // otherwise. For example, with bMarkOutLineFirst false, pass 0 writes the hatch
                // and pass 1 writes the outline.
                bool outlinePass = (pass == 0) == shape.bMarkOutLineFirst;
                // Only an index of 0 means not yet written. BarcodeTextUDM resets it to 0 to force
                // another write.
                if (outlinePass && shape.OutLine && shape.nUDMIndex == 0)
                {
                    writeOutline(theUDM);
                }
                // An empty HatchPointData writes nothing, and r keeps its value of 1.
                if (!outlinePass && shape.HatchLine && shape.nUDMIndexHatch == 0 && shape.HatchPointData.Count > 0)
                {
                    r = shape.GetHatchDataUDMGenBin(ref theUDM);
                }
            }
            if (withRepeat && repeat > 1)
            {
                // Up to 10000 repeats close with a recycle tail. Above that the loop ends with a
                // jump to offset instead.
                if (repeat <= 10000)
                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, offset, addr);
                else
                    theUDM.Gen_Jmp(offset);
            }
            // Both indexes become -1, so a later call skips this shape until they are reset to 0.
            shape.nUDMIndex = -1;
            shape.nUDMIndexHatch = -1;
            // Only a -1 from the hatch writer is passed on; every other result becomes 1.
            return r == -1 ? -1 : 1;
        }

        /// <summary>
        /// 飞行打标：与 HM_PolyLine2D 相同，重复次数大于 1 时用循环包住；轮廓与填充按 bMarkOutLineFirst
        /// 的先后各输出一次，填充取飞行的逐段输出
        /// </summary>
        public static int UDMGenBinFly(LorderiaShape shape, ref HM_DAL_UdmGenerator theUDM, Action<HM_DAL_UdmGenerator> writeOutline, bool withRepeat)
        {
            // Uses the same ordering rule as UDMGenBin, with differences: no index or empty-hatch
            // checks, no packet address for the tail, and the result is always 1.
            int repeat = shape.MarkParameters.m_LaserPropritesStruct.m_repeatCount;
            uint offset = 0;
            if (withRepeat && repeat > 1)
                offset = (uint)theUDM.Gen_RecycleHead((uint)repeat, (byte)ETLUDMDataPacketType.Recycle);
            for (int pass = 0; pass < 2; pass++)
            {
                bool outlinePass = (pass == 0) == shape.bMarkOutLineFirst;
                if (outlinePass && shape.OutLine)
                    writeOutline(theUDM);
                if (!outlinePass && shape.HatchLine)
                    shape.GetHatchDataUDMGenBinFly(ref theUDM);
            }
            if (withRepeat && repeat > 1)
                theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, offset);
            return 1;
        }

        /// <summary>
        /// 以折线输出一串点
        /// </summary>
        public static void GenPolyline(HM_DAL_UdmGenerator theUDM, List<LorderiaPoint> points)
        {
            // An empty or single-point list forms no segment, so nothing is written.
            if (points.Count < 2)
                return;
            List<PointF> list = new List<PointF>();
            foreach (LorderiaPoint pt in points)
            {
                list.Add(new PointF(pt.X, pt.Y));
            }
            theUDM.Gen_Polyline2D(list);
        }

        /// <summary>
        /// 图形的折线点，止于终止角；整圆/整椭圆由 ArcToPolyLine 首尾闭合一次
        /// </summary>
        public static List<LorderiaPoint> GetPoints(LorderiaEllipticalArc arc)
        {
            // Every arc helper below goes through this call, so the polyline is rebuilt on each
            // draw, hit test and export.
            return arc.ArcToPolyLine();
        }

        public static void Draw(Graphics g, Pen pen, LorderiaEllipticalArc arc, UserControl_ZoomView view)
        {
            List<LorderiaPoint> points = GetPoints(arc);
            if (points.Count < 2)
                return;
            PointF[] pixels = new PointF[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                pixels[i] = new PointF(view.GetPixelFromValueX(points[i].X), view.GetPixelFromValueY(points[i].Y));
            }
            g.DrawLines(pen, pixels);
        }

        public static bool FindExtents(LorderiaEllipticalArc arc, LORDERIAPointEx lowerLeft, LORDERIAPointEx upperRight)
        {
            List<LorderiaPoint> points = GetPoints(arc);
            // An empty polyline returns false and leaves both output points untouched. Otherwise
            // both start at the first point before the min/max sweep.
            if (points.Count == 0)
                return false;
            lowerLeft.X = upperRight.X = points[0].X;
            lowerLeft.Y = upperRight.Y = points[0].Y;
            foreach (LorderiaPoint pt in points)
            {
                lowerLeft.X = Math.Min(lowerLeft.X, pt.X);
                lowerLeft.Y = Math.Min(lowerLeft.Y, pt.Y);
                upperRight.X = Math.Max(upperRight.X, pt.X);
                upperRight.Y = Math.Max(upperRight.Y, pt.Y);
            }
            return true;
        }

        /// <summary>
        /// 光标（像素换算后）到折线的距离小于视图误差时算选中
        /// </summary>
        public static bool IsCursorOnEntity(LorderiaEllipticalArc arc, UserControl_ZoomView view, PointVal_t ptCursor)
        {
            List<LorderiaPoint> points = GetPoints(arc);
            // The cursor and every vertex are converted to pixels, so fError acts as a
            // screen-distance tolerance at any zoom. Fewer than two points yield false.
            PointF cursor = new PointF(view.GetPixelFromValueX(ptCursor.x), view.GetPixelFromValueY(ptCursor.y));
            for (int i = 1; i < points.Count; i++)
            {
                PointF p1 = new PointF(view.GetPixelFromValueX(points[i - 1].X), view.GetPixelFromValueY(points[i - 1].Y));
                PointF p2 = new PointF(view.GetPixelFromValueX(points[i].X), view.GetPixelFromValueY(points[i].Y));
                if (CDrawEx.ShortestDistance(cursor, p1, p2) < view.fError)
                    return true;
            }
            return false;
        }

        public static bool IsRectangleOnEntity(LorderiaEllipticalArc arc, RectangleF rect)
        {
            foreach (LorderiaPoint pt in GetPoints(arc))
            {
                // A hit needs at least one polyline vertex inside rect, edges included.
                if (pt.X >= rect.Left && pt.X <= rect.Right && pt.Y >= rect.Top && pt.Y <= rect.Bottom)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 刻印的点：轮廓与填充，bMarkOutLineFirst 定先后
        /// </summary>
        public static List<List<LorderiaPoint>> GetShapePoints(LorderiaShape shape)
        {
            List<List<LorderiaPoint>> shapePoints = new List<List<LorderiaPoint>>();
            // Parts are appended in marking order: outline before the hatch when bMarkOutLineFirst
            // is set, after it otherwise. A disabled part adds nothing.
            if (shape.bMarkOutLineFirst && shape.OutLine)
                shapePoints.AddRange(shape.GetBoundaryPoints());
            if (shape.HatchLine)
                shapePoints.AddRange(shape.GetHatchPoints());
            if (!shape.bMarkOutLineFirst && shape.OutLine)
                shapePoints.AddRange(shape.GetBoundaryPoints());
            return shapePoints;
        }

        public static List<List<LorderiaPoint>> GetBoundaryPoints(LorderiaEllipticalArc arc)
        {
            List<List<LorderiaPoint>> rings = new List<List<LorderiaPoint>>();
            rings.Add(GetPoints(arc));
            return rings;
        }

        /// <summary>
        /// PLT 坐标为模型值乘 40，与其他图元相同
        /// </summary>
        public static void ConventToPlt(LorderiaEllipticalArc arc, StreamWriter sw)
        {
            List<LorderiaPoint> points = GetPoints(arc);
            if (points.Count < 2)
                return;
            // Example: a first point (1.5, 2) becomes "PU60,80;". InvariantCulture keeps '.' as
            // the decimal separator under any locale.
            string info = "PU" + (points[0].X * 40).ToString(CultureInfo.InvariantCulture) + "," + (points[0].Y * 40).ToString(CultureInfo.InvariantCulture) + ";";
            // Every following point is a pen-down move, so the whole arc is written as one line.
            for (int i = 1; i < points.Count; i++)
            {
                info += "PD" + (points[i].X * 40).ToString(CultureInfo.InvariantCulture) + "," + (points[i].Y * 40).ToString(CultureInfo.InvariantCulture) + ";";
            }
            sw.WriteLine(info);
        }

        /// <summary>
        /// 供三维、旋转、多轴与飞行打标的数据：刻印的点（GetShapePoints）每段一对 (起点, 终点)，
        /// 与 HM_PolyLine2D 及填充数据相同
        /// </summary>
        public static List<PointF> Get2DdataTo3DModel(LorderiaShape shape)
        {
            List<PointF> list = new List<PointF>();
            foreach (List<LorderiaPoint> points in shape.GetShapePoints())
            {
                // A polyline of n points adds n - 1 pairs. A three-point run gives four entries,
                // and a lone point gives none.
                for (int i = 0; i + 1 < points.Count; i++)
                {
                    list.Add(new PointF(points[i].X, points[i].Y));
                    list.Add(new PointF(points[i + 1].X, points[i + 1].Y));
                }
            }
            return list;
        }

        #region 编辑：Edit_Start 记下的状态为基准
        public void Edit_Start(LorderiaEllipticalArc arc)
        {
            m_center = new PointF(arc.CenterPoint.X, arc.CenterPoint.Y);
            m_majorAxisEnd = new PointF(arc.majorAxisEndPt.X, arc.majorAxisEndPt.Y);
            m_majorLength = arc.MajorLength;
            m_ratio = arc.RatioMinorMajor;
            m_startAngle = arc.StartAngle;
        }

        public void Edit_DoPan(LorderiaEllipticalArc arc, double fDeltaX, double fDeltaY)
        {
            // Offsets are measured from the drag start, so the caller passes the total delta each
            // time.
            arc.CenterPoint.X = m_center.X + (float)fDeltaX;
            arc.CenterPoint.Y = m_center.Y + (float)fDeltaY;
        }

        /// <summary>
        /// 圆心按比例相对参考点移动；长轴按 X 比例、短轴按 Y 比例缩放，
        /// keepRound 时两轴都取两个比例的几何平均值，与 016 LorderiaShape.Edit_DoExtent_Double 缩放长度相同
        /// （组的属性面板锁定比例时先设高再设宽，两步合起来圆按近于同一比例缩放）
        /// </summary>
        public void Edit_DoExtent(LorderiaEllipticalArc arc, PointVal_t ptRefrence, double fScaleX, double fScaleY, bool keepRound)
        {
            // The center moves along its line from the reference point by the given factors.
            // Example: reference (0,0), center (2,3), factors 2 and 0.5 give (4, 1.5).
            arc.CenterPoint.X = (float)(ptRefrence.x + (m_center.X - ptRefrence.x) * fScaleX);
            arc.CenterPoint.Y = (float)(ptRefrence.y + (m_center.Y - ptRefrence.y) * fScaleY);
            // Absolute values keep lengths positive. A negative factor only flips the center
            // across the reference.
            double sx = Math.Abs(fScaleX);
            double sy = Math.Abs(fScaleY);
            if (keepRound)
            {
                // Example: factors 4 and 1 both become 2, so a circle stays round while its area
                // grows by the same factor 4.
                sx = sy = Math.Sqrt(sx * sy);
            }
            arc.MajorLength = (float)(m_majorLength * sx);
            // The major axis end is scaled like a vector, with no reference point.
            arc.majorAxisEndPt.X = (float)(m_majorAxisEnd.X * sx);
            arc.majorAxisEndPt.Y = (float)(m_majorAxisEnd.Y * sx);
            // RatioMinorMajor is rescaled so the minor axis follows sy. Example: ratio 1, sx 2, sy
            // 0.5 gives 0.25. A zero X factor skips this, avoiding a division by zero.
            if (sx > 0)
            {
                arc.RatioMinorMajor = (float)(m_ratio * sy / sx);
            }
        }

        /// <summary>
        /// 圆心绕参考点旋转 fAngle 度，起始角随之增加
        /// </summary>
        public void Edit_DoRotate(LorderiaEllipticalArc arc, PointVal_t ptReference, double fAngle)
        {
            // Rotates the center about the reference, counter-clockwise for positive angles in
            // model axes. Example: center (10,0) turned about (0,0) by 90 moves to (0,10), and the
            // start angle grows by 90.
            double a = fAngle * Math.PI / 180.0;
            double dx = m_center.X - ptReference.x;
            double dy = m_center.Y - ptReference.y;
            arc.CenterPoint.X = (float)(ptReference.x + dx * Math.Cos(a) - dy * Math.Sin(a));
            arc.CenterPoint.Y = (float)(ptReference.y + dx * Math.Sin(a) + dy * Math.Cos(a));
            arc.StartAngle = (float)(m_startAngle + fAngle);
        }
        #endregion

        /// <summary>
        /// 以竖直线 x = x0（horizontal）或水平线 y = y0 为轴镜像：圆心与长轴端点镜像，角度 φ 变为 180° - φ 或 -φ。
        /// ArcToPolyLine 从 StartAngle 沿 Direction 走 SweepAngle，镜像后走向相反，所以从原来的另一端起走
        /// </summary>
        public static int Mirror(LorderiaEllipticalArc arc, double x0, double y0, bool horizontal)
        {
            // end is the far end of the sweep: StartAngle plus SweepAngle for CW, minus it
            // otherwise.
            float end = arc.Direction == EN_EllipseDirection.CW ? arc.StartAngle + arc.SweepAngle : arc.StartAngle - arc.SweepAngle;
            // Example: horizontal, start 30, sweep 60, CW gives end 90 and new start (180 - 90) %
            // 360 = 90. C# % keeps the sign, so the other case can give negative angles such as
            // -90.
            arc.StartAngle = ((horizontal ? 180 : 0) - end) % 360;
            if (horizontal)
            {
                // Reflection across x = x0 mirrors the center. The axis end, being a vector, only
                // changes sign.
                arc.CenterPoint.X = (float)(2 * x0 - arc.CenterPoint.X);
                arc.majorAxisEndPt.X = -arc.majorAxisEndPt.X;
            }
            else
            {
                arc.CenterPoint.Y = (float)(2 * y0 - arc.CenterPoint.Y);
                arc.majorAxisEndPt.Y = -arc.majorAxisEndPt.Y;
            }
            return 0;
        }

        /// <summary>
        /// 从圆心到 pt 的半径
        /// </summary>
        public static double Distance(LorderiaPoint center, PointVal_t pt)
        {
            return Math.Sqrt((pt.x - center.X) * (pt.x - center.X) + (pt.y - center.Y) * (pt.y - center.Y));
        }

        /// <summary>
        /// 从圆心看 pt 的角度（度，0~360）
        /// </summary>
        public static double AngleDeg(LorderiaPoint center, PointVal_t pt)
        {
            double a = Math.Atan2(pt.y - center.Y, pt.x - center.X) * 180.0 / Math.PI;
            // Atan2 returns (-180, 180], and negatives gain 360. Example: a point straight below
            // the center gives -90, which becomes 270.
            return a < 0 ? a + 360.0 : a;
        }
    }
}
