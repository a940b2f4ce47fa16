/*
 * Keeps a curve shape as control vertices in world coordinates and passes them through the zoom
 * view for drawing, hit testing and mouse plotting. It also writes them out as a script line,
 * marking-controller packets, PLT pen commands or point lists. The view's edit mode drives the
 * mouse handlers: while plotting, each left click appends a vertex, and a right click after more
 * than two clicks ends plotting. Edits must run in Start, Do, End order, because Edit_Start
 * snapshots the vertices into tempEditPointList and pan, scale, single-point moves and rotation
 * compute new positions from that snapshot. Hatch segments live in HatchPointData as consecutive
 * point pairs and are rebuilt from PatternDataList only when IsCalHatchDate is set. The anchor
 * location and cached size come from FindExtents and RefreshLocationSystem, which reads a global
 * anchor setting.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using LORDERIA.ObjectLibrary;
using System.Runtime.Serialization;
using Lorderia.Framework.Shapes;
using System.Collections;
using System.IO;
using System.Globalization;
using Lorderia.Framework.Shapes.Manipulator;
using CalvaLio.Shapes.Manipulator;

namespace DrataTix
{
    /// <summary>
    /// Curve entity built on the library B-curve path that implements I_HM_EntityCommon; it is
    /// marked Serializable and pairs with the protected serialization constructor and GetObjectData
    /// further down.
    /// </summary>
    [Serializable]
    public class HM_BCurve : CalvaLio.Shapes.LorderiaBCurvePath,I_HM_EntityCommon
    {
        #region
        //平面对象使用变量
        private UserControl_ZoomView m_view;        //图形绘制对象
        /// <summary>
        /// Reused scratch point that holds the tracked cursor position while plotting in Insert
        /// mode and also serves as the copy buffer in Edit_Start; because PointF is a struct, each
        /// Add stores a copy.
        /// </summary>
        private PointF tempPoint = new PointF(0, 0);
        /// <summary>
        /// Pixel-space buffer that the draw methods fill and clear right after each DrawCurve call,
        /// so it is empty between draws.
        /// </summary>
        private List<PointF> outLinePointList = new List<PointF>();
        /// <summary>
        /// Snapshot of vertex positions taken by Edit_Start; the edit methods index it by vertex
        /// index, so while an edit is in progress its count must match Vertices.
        /// </summary>
        private List<PointF> tempEditPointList = new List<PointF>();

        /// <summary>
        /// Value returned by Gen_RecycleHead, kept so the matching Gen_RecycleTail in UDMGenBin can
        /// close the same block.
        /// </summary>
        private uint noffset = 0;
        /// <summary>
        /// Packet index read from the global UDM bin set just after a recycle head is written and
        /// handed back to Gen_RecycleTail.
        /// </summary>
        private Byte Addr = 0;
        /// <summary>
        /// Backing field for LocationZ; no other member here reads it.
        /// </summary>
        private double locationZ = 0;
        #endregion

        #region
        /// <summary>
        /// BCurve构造函数
        /// </summary>
        /// <param name="_view">图形绘制对象</param>
        public HM_BCurve(UserControl_ZoomView _view)
        {
            // Stores the view that every world-to-pixel conversion and every edit-mode check goes
            // through; the mouse, draw and hit-test methods dereference it.
            m_view = _view;
            this.entityType = LorderiaShapeType.BCurvePath;
            this.Manipulator = new BCurvePathManipulator();
        }
        /// <summary>
        /// The serialization constructor does not set m_view, so a deserialized instance needs this
        /// call before it draws, hit-tests or handles mouse input.
        /// </summary>
        public void SetView(ref UserControl_ZoomView _view)
        {
            m_view = _view;
        }
        #endregion

        #region
        /// <summary>
        /// 计算功能函数
        /// </summary>
        /// <returns></returns>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            // Writes the bounds into the caller's objects; with no vertices both objects are left
            // untouched and false is returned.
            if (Vertices.Count > 0)
            {
                // Both corners start at the first vertex, so min and max begin from a real point
                // rather than from zero, which would wrongly stretch the box to include the
                // origin.
                entityLowerLeftPt.X = Vertices[0].X;
                entityLowerLeftPt.Y = Vertices[0].Y;
                entityUpperRightPt.X = Vertices[0].X;
                entityUpperRightPt.Y = Vertices[0].Y;
                foreach (Lorderia.Framework.Shapes.LorderiaPoint p in Vertices)
                {
                    entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, p.X);
                    entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, p.Y);
                    entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, p.X);
                    entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, p.Y);
                }
                // Also refreshes the anchor and caches width and height, which the Width and
                // Height setters later use as scale denominators. Example: vertices (1,2) and
                // (5,-3) give corners (1,-3) and (5,2), width 4 and height 5.
                RefreshLocationSystem();
                width = entityUpperRightPt.X - entityLowerLeftPt.X;
                height = entityUpperRightPt.Y - entityLowerLeftPt.Y;
            }
            return Vertices.Count > 0;
        }

        /// <summary>
        /// Returns true only when plotting has finished. In Insert mode with plotting unfinished,
        /// each left click adds the clicked world point as a vertex and returns false; Default mode
        /// and other modes do nothing and return false.
        /// </summary>
        public override bool OnLButtonDown(Int32 nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Default)
            {
            }
            else if (m_view.EditMode == EEditMode.Insert)
            {
                if (false == m_bPlotFinished)
                {
                    if (nMouseClickCounter >= 0)
                    {
                        // Coordinates arrive as doubles and vertices hold floats, hence the cast;
                        // a negative click counter adds nothing.
                        this.Vertices.Add(new Lorderia.Framework.Shapes.LorderiaPoint((float)ptVal.x, (float)ptVal.y));
                    }
                    return m_bPlotFinished;
                }
                else
                {
                    if (m_view.EditMode == EEditMode.Move)
                    {
                        if (0 == nMouseClickCounter)
                        {
                            //记录起始位置  
                            m_bPlotFinished = false;
                        }
                    }
                    return false;
                }
            }
            return false;
        }

        public override bool OnRButtonDown(Int32 nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Default)
            {
                return false;
            }
            else if (m_view.EditMode == EEditMode.Insert)
            {
                // Plotting ends on a right click only after more than two clicks, that is with a
                // counter of 3 or more; earlier right clicks are ignored and plotting continues.
                if (false == m_bPlotFinished && nMouseClickCounter > 2)
                {
                    m_bPlotFinished = true;
                    return m_bPlotFinished;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public override bool OnMouseMove(Int32 nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Default)
            {
                if (this.IsPointInsidePolygon(new LORDERIAPointEx(ptVal.x, ptVal.y)))
                {

                }

            }
            else if (m_view.EditMode == EEditMode.Insert)
            {
                if (false == m_bPlotFinished)
                {
                    // Only records the cursor so Draw_Temp can extend the preview curve to it; no
                    // vertex is added.
                    tempPoint.X = (float)ptVal.x;
                    tempPoint.Y = (float)ptVal.y;
                    return m_bPlotFinished;
                }
            }
            else if (m_view.EditMode == EEditMode.Move) 
            {
                if (nMouseClickCounter > 0) 
                {
                    
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true in every mode; in Move mode a counter of exactly 1 sets m_bPlotFinished
        /// back to true.
        /// </summary>
        public override bool OnLButtonUp(Int32 nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Default)
            {
                return true;
            }
            else if (m_view.EditMode == EEditMode.Insert)
            {
            }
            else if (m_view.EditMode == EEditMode.Move)
            {
                if (1 == nMouseClickCounter)
                {
                    //记录终止位置
                    m_bPlotFinished = true;
                }
            }
            return true;
        }

        #endregion

        #region
        /// <summary>
        /// 绘图功能函数
        /// </summary>
        public override void Draw_Temp(Graphics g)
        {
            // Preview drawing that converts each vertex to pixels and, while plotting is
            // unfinished, adds the tracked cursor point so the curve follows the mouse; an empty
            // vertex list draws nothing.
            int cnt = Vertices.Count;
            if (cnt <= 0)
                return;
            PointF p = new PointF();
            for (int i = 0; i < cnt; i++)
            {
                p.X = (float)m_view.GetPixelFromValueX(Vertices[i].X);
                p.Y = (float)m_view.GetPixelFromValueY(Vertices[i].Y);
                // p is a struct, so each Add stores a copy and reusing p on the next pass leaves
                // earlier entries unchanged.
                outLinePointList.Add(p);
            }
            if (cnt > 0 && !m_bPlotFinished)
            {
                p.X = (float)m_view.GetPixelFromValueX(tempPoint.X);
                p.Y = (float)m_view.GetPixelFromValueY(tempPoint.Y);
                outLinePointList.Add(p);
            }
            // Graphics.DrawCurve draws a cardinal spline that passes through every given point, so
            // the preview passes through the vertices themselves.
            g.DrawCurve(Pens.Blue, outLinePointList.ToArray());
            // The buffer is shared with Draw_Final and must be empty before the next draw, or old
            // points would be drawn again.
            outLinePointList.Clear();
        }

        /// <summary>
        /// Final drawing with the shape's own pen: the curve through the vertices, then the hatch
        /// segments when a pattern is assigned.
        /// </summary>
        public override void Draw_Final(Graphics g)
        {
            PointF p = new PointF(0, 0);
            PointF p2 = new PointF(0, 0);
            int cnt = Vertices.Count;
            if (cnt <= 0) 
                return;
            for (int i = 0; i < cnt;i++ )
            {
                p.X = m_view.GetPixelFromValueX(Vertices[i].X);
                p.Y = m_view.GetPixelFromValueY(Vertices[i].Y);
                outLinePointList.Add(p);
            }
            g.DrawCurve(this.DrawPenColor, outLinePointList.ToArray());
            outLinePointList.Clear();
            if (PatternDataList.Count > 0)
            {
                // Hatch geometry is recomputed from the pattern only while IsCalHatchDate is set,
                // and the flag is then cleared so later redraws reuse HatchPointData without
                // recomputing.
                if (IsCalHatchDate)
                {
                    CDrawEx.UpdateLoadedData(m_view, this, PatternDataList, HatchPointData);
                    this.IsCalHatchDate = false;
                }
                this.GraphicsHatchPath.Reset();
                // HatchPointData holds independent segments as consecutive pairs (0-1, 2-3, ...);
                // the Count-1 bound skips a trailing unpaired point. Example: 5 points yield
                // segments 0-1 and 2-3.
                for (int i = 0; i < HatchPointData.Count - 1; i += 2)
                {
                    p.X = m_view.GetPixelFromValueX(HatchPointData[i].X);
                    p.Y = m_view.GetPixelFromValueY(HatchPointData[i].Y);
                    p2.X = m_view.GetPixelFromValueX(HatchPointData[i + 1].X);
                    p2.Y = m_view.GetPixelFromValueY(HatchPointData[i + 1].Y);
                    // StartFigure keeps each segment as its own figure, so the path does not join
                    // one segment's end to the next one's start; IsCursorOnEntity relies on this
                    // two-point layout.
                    this.GraphicsHatchPath.StartFigure();
                    this.GraphicsHatchPath.AddLine(p, p2);
                }
                g.DrawPath(this.DrawPenColor, this.GraphicsHatchPath);
            }
            else
            {
                // Without a pattern, old hatch geometry is discarded so hit testing and export no
                // longer see stale segments.
                this.GraphicsHatchPath.Reset();
                HatchPointData.Clear();
            }
        }
        #endregion

        #region
        /// <summary>
        /// 对象复制
        /// </summary>
        /// <returns></returns>
        public override LorderiaShape Clone()
        {
            // Creates a curve on the same view, copies the shared entity fields and style values,
            // then copies each vertex into a new point so moving the clone's points does not move
            // this shape's points.
            HM_BCurve stringObj = new HM_BCurve(m_view);
            this.CopyEntityFields(stringObj);
            stringObj.Flag = this.plFlag;
            stringObj.StartWidth = this.startWidthVal;
            stringObj.EndWidth = this.endWidthVal;
            stringObj.CurveType = this.curveTypeVal;
            stringObj.ColorRGB = this.ColorRGB;
            foreach (LorderiaPoint p in Vertices)
            {
                stringObj.Vertices.Add(new Lorderia.Framework.Shapes.LorderiaPoint(p.X, p.Y));
            }
            // The anchor is copied as is rather than recomputed from the copied vertices.
            stringObj.LocationX = LocationX;
            stringObj.LocationY = LocationY;
            return stringObj;
        }
        #endregion

        #region
        /// <summary>
        /// 对象序列化，以便保存输出
        /// </summary>
        protected HM_BCurve(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            // Restores the vertices and VerticesAray_Vision under the same key strings that
            // GetObjectData writes; the keys must stay identical in both methods.
            Vertices = (List<LorderiaPoint>)info.GetValue("Vertices", typeof(List<Lorderia.Framework.Shapes.LorderiaPoint>));
            VerticesAray_Vision = (ArrayList)info.GetValue("VerticesAray_Vision", typeof(ArrayList));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // This class's data is added first, then the base adds the inherited fields.
            info.AddValue("Vertices", Vertices);
            info.AddValue("VerticesAray_Vision", VerticesAray_Vision);
            base.GetObjectData(info, context);
        }
        #endregion

        #region
        /// <summary>
        /// 对象自定义函数
        /// </summary>
        /// <param name="theParam"></param>
        public override void HM_SetObjectParam(object theParam)
        {
            // The cast throws InvalidCastException if theParam is not an HM_Property_BCurve; the
            // property object's RestoreParam is then given this curve.
            HM_Property_BCurve myparam;
            myparam = (HM_Property_BCurve)theParam;
            myparam.RestoreParam(this);
        }

        public override object HM_GetObjectParam()
        {
            // Builds a new property object from this curve; HM_SetObjectParam accepts the same
            // type.
            return new HM_Property_BCurve(this);
        }

        public void HM_GenerateShape(SerializationInfo info, StreamingContext context)
        {

        }
        #endregion

        public override void HM_SetObjectData(ref LorderiaShape theDummyShape)
        {
        }

        public override void DrawProximityPoints(Graphics g)
        {
            // The flag is set just before the test, so the branch below runs on every call.
            this.bProximityPoints = true;
            if (this.bProximityPoints == true)
            {
                ArrayList earr = new ArrayList();
                // World-space proximity points are collected, converted to pixels through the
                // view, and then drawn by the base.
                earr = ADDProximityPoint(earr);
                ArrayList parr = m_view.ToPixelFFromValue_LORDERIAPointEX(ref earr);
                base.DrawProximityPoints(g, ref parr);
            }
        }

        #region
        /// <summary>
        /// 判定功能函数
        /// </summary>
        /// <param name="ptCursor"></param>
        /// <returns></returns>
        public override bool IsCursorOnEntity(PointVal_t ptCursor)
        {
            // A disabled shape never reports a hit.
            if (!Enable)
                return false;
            // The hit tolerance comes from the view and is compared with the distances computed
            // below.
            double fErr = m_view.fError;

            // First test: any sampled curve point whose view-computed distance to the cursor is
            // under the tolerance counts as a hit. Only the sample points are checked, not the
            // spans between them.
            List<PointF> points = bezierConventToPoints();
            double equation;
            for (int i = 0; i < points.Count; i++)
            {
                equation = m_view.Calc_Distance(points[i].X, points[i].Y, ptCursor);
                if (equation < fErr)
                {
                    return true;
                }
            }


            double x, y;
            PointF[] PathArray;
            double dnStep;
            // Second test over the hatch segments. GraphicsHatchPath was filled with pixel
            // coordinates in Draw_Final, so the cursor is converted to pixels first.
            if (GraphicsHatchPath.PointCount > 0)
            {
                x = m_view.GetPixelFromValueX(ptCursor.x);
                y = m_view.GetPixelFromValueY(ptCursor.y);
                PathArray = new PointF[GraphicsHatchPath.PointCount];
                PathArray = GraphicsHatchPath.PathPoints;
                // Path points pair up as start and end because Draw_Final adds each hatch line as
                // its own two-point figure; a trailing odd point is skipped.
                for (int i = 0; i < PathArray.Length - 1; i += 2)
                {
                    dnStep = CDrawEx.dis_ptoline(PathArray[i].X, PathArray[i].Y, PathArray[i + 1].X, PathArray[i + 1].Y, x, y);
                    if (dnStep < fErr)
                    {
                        return true;
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Reports a hit when either end of a sampled curve span lies inside rect or RSIntersection
        /// reports the span crossing it; the same test then runs over the hatch pairs.
        /// </summary>
        public override bool IsRectangleOnEntity(RectangleF rect)
        {
            List<PointF> points = bezierConventToPoints();
            double x, y, dx, dy;
            for (int i = 0; i < points.Count - 1; i++)
            {
                x = points[i].X;
                y = points[i].Y;
                dx = points[i + 1].X;
                dy = points[i + 1].Y;
                // RectangleF.Top is Y and Bottom is Y plus Height, so for a non-negative height
                // this is an inclusive containment test.
                if (x >= rect.Left && x <= rect.Right && y <= rect.Bottom && y >= rect.Top)
                {
                    return true;
                }
                if (dx >= rect.Left && dx <= rect.Right && dy <= rect.Bottom && dy >= rect.Top)
                {
                    return true;
                }
                if (RSIntersection(rect, points[i], points[i + 1]))
                {
                    return true;
                }

            }
            // HatchPointData holds world coordinates (Draw_Final converts them to pixels only for
            // drawing), and here they are compared with rect directly, in pairs as when drawn.
            if (HatchPointData.Count > 0)
            {
                for (int i = 0; i < HatchPointData.Count - 1; i += 2)
                {
                    x = HatchPointData[i].X;
                    y = HatchPointData[i].Y;
                    dx = HatchPointData[i + 1].X;
                    dy = HatchPointData[i + 1].Y;
                    if (x >= rect.Left && x <= rect.Right && y <= rect.Bottom && y >= rect.Top)
                    {
                        return true;
                    }
                    if (dx >= rect.Left && dx <= rect.Right && dy <= rect.Bottom && dy >= rect.Top)
                    {
                        return true;
                    }
                    if (RSIntersection(rect, HatchPointData[i], HatchPointData[i + 1]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        // Editting Methods
        public override int Edit_Start()
        {
            // Snapshots every vertex and then calls the base start; with no vertices it returns 0
            // at once, without the snapshot and without the base call.
            int n = Vertices.Count;
            if (n <= 0)
                return 0;
            tempEditPointList.Clear();
            for (int i = 0; i < n; i++)
            {
                // tempPoint is reused as the copy buffer, so once an edit starts it holds the last
                // vertex instead of the cursor.
                tempPoint.X = Vertices[i].X;
                tempPoint.Y = Vertices[i].Y;
                tempEditPointList.Add(tempPoint);
            }
            base.Edit_Start();
            return 0;
        }

        /// <summary>
        /// Offsets are applied to the snapshot, not to the current position, so repeated calls
        /// during a drag do not add up. Example: snapshot (10,5) with delta (3,-2) always gives
        /// (13,3), however many calls came before.
        /// </summary>
        public override int Edit_DoPan(double fDeltaX, double fDeltaY)
        {
            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertices[i].X = tempEditPointList[i].X + (float)fDeltaX;//只有原来的点加上差值才为当前坐标值，否则为相对于起始试修改坐标
                Vertices[i].Y = tempEditPointList[i].Y + (float)fDeltaY;
            }
            return 0;
        }

        /// <summary>
        /// Scales each snapshot point about the reference point. Example: reference (0,0), snapshot
        /// (4,2) and scales 1.5 and 2 give (6,4). A scale of 0 collapses every vertex onto the
        /// reference coordinate.
        /// </summary>
        public override int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertices[i].X = (float)ptRefrence.x + (float)((tempEditPointList[i].X - ptRefrence.x) * fScaleX);
                Vertices[i].Y = (float)ptRefrence.y + (float)((tempEditPointList[i].Y - ptRefrence.y) * fScaleY);
            }
            return 0;
        }

        /// <summary>
        /// Moves only the vertex at index nProximityPoint by the delta from its snapshot; an index
        /// outside the vertex range changes nothing, and ptReference is not used.
        /// </summary>
        public override int Edit_DoProximityPoint(int nProximityPoint,
            PointVal_t ptReference, double fDeltaX, double fDeltaY)
        {
            for (int i = 0; i < Vertices.Count; i++)
            {
                if (i == nProximityPoint)
                {
                    Vertices[i].X = tempEditPointList[i].X + (float)fDeltaX;//只有原来的点加上差值才为当前坐标值，否则为相对于起始试修改坐标
                    Vertices[i].Y = tempEditPointList[i].Y + (float)fDeltaY;
                }
            }
            return 0;
        }

        /// <summary>
        /// Rotation runs through the base helpers in start, per-vertex, end order, and each vertex
        /// is rotated about ptReference from its snapshot position.
        /// </summary>
        public override int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {
            base.Edit_DoRotate_Start(ptReference, fAngle);
            for (int i = 0; i < Vertices.Count; i++)
            {
                base.Edit_DoRotate_LorderiaPoint(Vertices[i], tempEditPointList[i], ptReference, fAngle);
            }
            base.Edit_DoRotate_End();
            return 0;
        }

        /// <summary>
        /// Drops the snapshot, so another Edit_Start is needed before any further Do call.
        /// </summary>
        public override int Edit_End()
        {
            tempEditPointList.Clear();
            base.Edit_End();
            return 0;
        }

        /// <summary>
        /// 图元以起始点为中心相对于y轴翻转
        /// </summary>
        /// <returns></returns>
        public override int Edit_DoFlip_Y()
        {
            // Negates every Y, which mirrors the vertices across the line Y = 0 in world
            // coordinates; it works on the current vertices, so no snapshot is needed, and the
            // base is then informed.
            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertices[i].Y *= -1;
            }
            base.Edit_DoFlip_Y();
            return 0;
        }

        /// <summary>
        /// 图元以起始点为中心相对于x轴翻转
        /// </summary>
        /// <returns></returns>
        public override int Edit_DoFlip_X()
        {
            // Negates every X, which mirrors across the line X = 0 in world coordinates, then
            // informs the base.
            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertices[i].X *= -1;
            }
            base.Edit_DoFlip_X();
            return 0;
        }

        /// <summary>
        /// 图元以point为中心横向翻转
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override int Edit_Horizontal_Turn(PointVal_t point)
        {
            // Mirrors about the vertical line x = point.x using x' = 2*point.x - x. Example:
            // point.x 10 and x 3 give 17. The base is not called here.
            for (int i = 0; i < Vertices.Count; ++i)
            {
                Vertices[i].X = Vertices[i].X * -1 + (float)(2 * point.x);
            }

            return 0;
        }

        /// <summary>
        /// 图元以point为中心纵向翻转
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override int Edit_Vertical_Turn(PointVal_t point)
        {
            // Mirrors about the horizontal line y = point.y using y' = 2*point.y - y. Example:
            // point.y 4 and y 1 give 7.
            for (int i = 0; i < Vertices.Count; ++i)
            {
                Vertices[i].Y = Vertices[i].Y * -1 + (float)(2 * point.y);
            }

            return 0;
        }
        public override void Edit_SetRotate(LORDERIA.ObjectLibrary.PointVal_t ptReference, double fAngle)
        {
            // A complete snapshot, rotate and release cycle, so a one-shot rotation works without
            // an outer edit session; the base then records the angle.
            this.Edit_Start();
            this.Edit_DoRotate(ptReference, fAngle);
            this.Edit_End();
            base.Edit_SetRotate(ptReference, fAngle);
        }
        //******************视野使用适合批量图元处理方式编辑方法*********************//
        public override int Edit_Start_Vision()
        {
            // The batch path runs only the base start bookkeeping and takes no vertex snapshot.
            base.Edit_Start();
            return 0;
        }

        /// <summary>
        /// Leaves the vertices untouched and returns 0.
        /// </summary>
        public override int Edit_DoPan_Vision(double fDeltaX, double fDeltaY)
        {
            return 0;
        }

        /// <summary>
        /// Starts only the base rotation bookkeeping; no vertex is rotated here.
        /// </summary>
        public override int Edit_DoRotate_Vision(PointVal_t ptReference, double fAngle)
        {
            base.Edit_DoRotate_Start(ptReference, fAngle);
            return 0;
        }

        public override int Edit_End_vision()
        {
            base.Edit_End();
            return 0;
        }
        #endregion


        #region
        /// <summary>
        ///运动指令脚本生成
        /// </summary>
        /// <param name="strScript"></param>
        public override void GenScript(ref StringBuilder strScript)
        {
            // Appends one line made of the prefix, the literal 2, the vertex count, then x, y and
            // z for each vertex with six decimals, ending in ';' and CRLF. Example: (1,2,0) and
            // (3,4,0) give "bspline2d 2,2,1.000000,2.000000,0.000000,3.000000,4.000000,0.000000;".
            string synDraw = "bspline2d ";
            if (0 >= Vertices.Count)
            {
                return;
            }
            int dim = Vertices.Count;
            string len = dim.ToString() + ",";
            string c = "2,";
            string[] arrx = new string[Vertices.Count];
            string[] arry = new string[Vertices.Count];
            string[] arrz = new string[Vertices.Count];
            string ctrpts = "";
            for (int i = 0; i < Vertices.Count; i++)
            {
                arrx[i] = Vertices[i].X.ToString("F6") + ",";
                arry[i] = Vertices[i].Y.ToString("F6") + ",";
                // Every coordinate gets a trailing comma except the last Z, so the list runs right
                // up to the semicolon.
                if (i < Vertices.Count - 1)
                {
                    arrz[i] = Vertices[i].Z.ToString("F6") + ",";
                }
                if (i == Vertices.Count - 1)
                {
                    arrz[Vertices.Count - 1] = Vertices[Vertices.Count - 1].Z.ToString("F6");
                }
                ctrpts += arrx[i] + arry[i] + arrz[i];
                if (i == Vertices.Count - 1)
                {
                    // The line is built only on the last pass, once ctrpts holds every vertex; an
                    // empty list has already returned and writes nothing.
                    string strbspline = synDraw + c + len + ctrpts + ";"+"\r\n";
                    strScript.Append(strbspline);
                }

            }

        }
        /// <summary>
        ///UDM指令生成
        /// </summary>
        /// <param name="theUDM"></param>
        private void changeMarkDirection(ref HM_DAL_UdmGenerator theUDM)
        {
            // Copies each vertex, including Z, into controller vertices and emits one BSpline2D
            // command. When the direction is not LeftToRight the order is reversed, so marking
            // starts at the last vertex, as GetFlyMarkFirstOnePenPosition assumes.
            List<LORDERIAVertex> tvertex = new List<LORDERIAVertex>();
            for (int i = 0; i < Vertices.Count; i++)
            {
                LORDERIAVertex temp = new LORDERIAVertex();
                temp.Vertex.X = Vertices[i].X;
                temp.Vertex.Y = Vertices[i].Y;
                temp.Vertex.Z = Vertices[i].Z;
                tvertex.Add(temp);
            }
            if (bMarkDirection == LorderiaShapeMarkDirection.LeftToRight)
                theUDM.Gen_BSpline2D(tvertex);
            else
            {
                tvertex.Reverse();
                theUDM.Gen_BSpline2D(tvertex);
            }
        }
        /// <summary>
        ///UDM指令生成
        /// </summary>
        /// <param name="theUDM"></param>
        /// <returns></returns>
        public override int UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            // Emits outline and hatch packets in the order set by bMarkOutLineFirst. With a repeat
            // count above 1, the content is wrapped in a recycle head and tail pair whose head
            // carries that count.
            int hatchResult = 0;
            uint n;
            if (bMarkOutLineFirst)
            {
                if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {
                    if (OutLine)
                    {
                        // nUDMIndex of 0 means the outline is still to be emitted; it is set to -1
                        // afterwards so later calls skip it.
                        if (nUDMIndex == 0)
                        {
                            n = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            // The head is written together with the first outline emission, and
                            // noffset and Addr are saved for the tail.
                            noffset = (uint)theUDM.Gen_RecycleHead(n, (byte)ETLUDMDataPacketType.Recycle);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            changeMarkDirection(ref theUDM);
                        }
                        nUDMIndex = -1;
                    }
                    if (HatchLine)
                    {
                        if (nUDMIndexHatch == 0)
                        {
                            // When the outline is disabled the head was not written above, so the
                            // hatch branch writes it here instead.
                            if (OutLine == false)
                            {
                                n = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                                noffset = (uint)theUDM.Gen_RecycleHead(n, (byte)ETLUDMDataPacketType.Recycle);
                                Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            }
                            // nUDMIndexHatch of 0 starts hatch output with the first routine, a
                            // positive value uses the second routine, and a negative value writes
                            // no hatch.
                            hatchResult = GetHatchDataUDMGenBin(ref theUDM);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            hatchResult = GetHatchDataUDMGenBin2(ref theUDM);
                        }

                        // A result of -1 ends the method at once and is returned as is; the
                        // recycle tail is then not written and the index fields are not reset.
                        if (-1 == hatchResult)
                        {
                            return hatchResult;
                        }
                    }
                    // Closes the recycle block with the offset and packet index saved when the
                    // head was written.
                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                }
                else
                {
                    if (OutLine)
                    {
                        if (nUDMIndex == 0)
                        {
                            changeMarkDirection(ref theUDM);
                        }
                        nUDMIndex = -1;
                    }
                    if (HatchLine)
                    {
                        if (nUDMIndexHatch == 0)
                        {
                            hatchResult = GetHatchDataUDMGenBin(ref theUDM);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            hatchResult = GetHatchDataUDMGenBin2(ref theUDM);
                        }
                        if (-1 == hatchResult)
                        {
                            return hatchResult;
                        }
                    }
                }
            }
            else
            {
                // Hatch-first order: the head is written with the first hatch emission, or by the
                // outline branch when hatch is switched off.
                if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {

                    if (HatchLine)
                    {
                        if (nUDMIndexHatch == 0)
                        {
                            n = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            noffset = (uint)theUDM.Gen_RecycleHead(n, (byte)ETLUDMDataPacketType.Recycle);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            hatchResult = GetHatchDataUDMGenBin(ref theUDM);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            hatchResult = GetHatchDataUDMGenBin2(ref theUDM);
                        }
                        if (-1 == hatchResult)
                        {
                            return hatchResult;
                        }
                    }
                    if (OutLine)
                    {
                        if (nUDMIndex == 0)
                        {
                            if (HatchLine == false)
                            {
                                n = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                                noffset = (uint)theUDM.Gen_RecycleHead(n, (byte)ETLUDMDataPacketType.Recycle);
                                Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            }
                            changeMarkDirection(ref theUDM);
                        }
                        nUDMIndex = -1;
                    }
                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                }
                else
                {
                    if (HatchLine)
                    {
                        if (nUDMIndexHatch == 0)
                        {
                            hatchResult = GetHatchDataUDMGenBin(ref theUDM);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            hatchResult = GetHatchDataUDMGenBin2(ref theUDM);
                        }
                        if (-1 == hatchResult)
                        {
                            return hatchResult;
                        }
                    }
                    if (OutLine)
                    {
                        if (nUDMIndex == 0)
                        {
                            changeMarkDirection(ref theUDM);
                        }
                        nUDMIndex = -1;
                    }
                }
            }
            // Both indices end at -1, so another call emits nothing until they are set to 0 or
            // above again; 1 signals success.
            nUDMIndex = -1;
            nUDMIndexHatch = -1;
            return 1;
        }
        /// <summary>
        ///UDM指令生成
        /// </summary>
        /// <param name="theUDM"></param>
        /// <returns></returns>
        public override int UDMGroupGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            // Same ordering, index handling and -1 abort as UDMGenBin, but it never writes a
            // recycle head or tail.
            int hatchResult = 0;
            if (bMarkOutLineFirst)
            {

                if (OutLine)
                {
                    if (nUDMIndex == 0)
                    {
                        changeMarkDirection(ref theUDM);
                    }
                    nUDMIndex = -1;
                }
                if (HatchLine)
                {
                    if (nUDMIndexHatch == 0)
                    {
                        hatchResult = GetHatchDataUDMGenBin(ref theUDM);
                    }
                    else if (nUDMIndexHatch > 0)
                    {
                        hatchResult = GetHatchDataUDMGenBin2(ref theUDM);
                    }
                    if (-1 == hatchResult)
                    {
                        return hatchResult;
                    }
                }
            }
            else
            {
                if (HatchLine)
                {
                    if (nUDMIndexHatch == 0)
                    {
                        hatchResult = GetHatchDataUDMGenBin(ref theUDM);
                    }
                    else if (nUDMIndexHatch > 0)
                    {
                        hatchResult = GetHatchDataUDMGenBin2(ref theUDM);
                    }
                    if (-1 == hatchResult)
                    {
                        return hatchResult;
                    }
                }
                if (OutLine)
                {
                    if (nUDMIndex == 0)
                    {
                        changeMarkDirection(ref theUDM);
                    }
                    nUDMIndex = -1;
                }
            }
            nUDMIndex = -1;
            nUDMIndexHatch = -1;
            return 1;
        }
        /// <summary>
        ///Fly UDM指令生成
        /// </summary>
        /// <param name="theUDM"></param>
        /// <returns></returns>
        public override int UDMGenBinFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            // Fly-mode output ignores nUDMIndex and nUDMIndexHatch and emits the enabled parts on
            // every call; hatch results are not checked, and the method returns 0 in every case.
            uint i, n;
            if (bMarkOutLineFirst)
            {

                if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {
                    i = 0;
                    n = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                    // The head's return value goes straight to the two-argument Gen_RecycleTail
                    // overload, and no packet index is saved in this mode.
                    i = (uint)theUDM.Gen_RecycleHead(n, (byte)ETLUDMDataPacketType.Recycle);
                    if (OutLine)
                    {
                        changeMarkDirection(ref theUDM);
                    }
                    if (HatchLine)
                    {
                        GetHatchDataUDMGenBinFly(ref theUDM);
                    }
                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, i);
                }
                else
                {
                    if (OutLine)
                    {
                        changeMarkDirection(ref theUDM);
                    }
                    if (HatchLine)
                    {
                        GetHatchDataUDMGenBinFly(ref theUDM);
                    }
                }
            }
            else
            {
                if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {
                    i = 0;
                    n = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                    i = (uint)theUDM.Gen_RecycleHead(n, (byte)ETLUDMDataPacketType.Recycle);
                    if (HatchLine)
                    {
                        GetHatchDataUDMGenBinFly(ref theUDM);
                    }
                    if (OutLine)
                    {
                        changeMarkDirection(ref theUDM);
                    }
                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, i);
                }
                else
                {
                    if (HatchLine)
                    {
                        GetHatchDataUDMGenBinFly(ref theUDM);
                    }
                    if (OutLine)
                    {
                        changeMarkDirection(ref theUDM);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Group fly-mode variant with no recycle wrapping that returns 1 in every case.
        /// </summary>
        public override int UDMGenBinGroupFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            if (bMarkOutLineFirst)
            {
                if (OutLine)
                {
                    changeMarkDirection(ref theUDM);
                }
                if (HatchLine)
                {
                    GetHatchDataUDMGenBinFly(ref theUDM);
                }
            }
            else
            {
                if (HatchLine)
                {
                    GetHatchDataUDMGenBinFly(ref theUDM);
                }
                if (OutLine)
                {
                    changeMarkDirection(ref theUDM);
                }
            }
            return 1;
        }

        public override int AlterFlyMarkAngle(double dAngle)
        {
            // Rotates the curve by dAngle about the center of its vertex bounding box. Example:
            // extents (0,0) to (4,2) give center (2,1). With no vertices FindExtents fails,
            // nothing rotates and 0 is still returned.
            Edit_Start();
            LORDERIAPointEx entityLowerLeftPt = new LORDERIAPointEx();
            LORDERIAPointEx entityUpperRightPt = new LORDERIAPointEx();
            if (FindExtents(entityLowerLeftPt, entityUpperRightPt))
            {
                Edit_DoRotate(new PointVal_t((entityLowerLeftPt.X + entityUpperRightPt.X) / 2, (entityUpperRightPt.Y + entityLowerLeftPt.Y) / 2), dAngle);
            }
            Edit_End();
            return 0;
        }

        /// <summary>
        /// Does nothing, so interpolation for this shape leaves the graphics untouched.
        /// </summary>
        public override void Interpolation(Graphics g,double fFeedSpeed, double bSimSleep)
        {

        }

        /// <summary>
        /// 获得图元属性类型
        /// </summary>
        /// <returns></returns>
        public override string GetPropertyType()
        {
            // This key is compared in CompareShapeEquals before the other object is cast to
            // HM_BCurve.
            return "BCurve";
        }
        public override string GetShapeName()
        {
            // A non-empty shape name is followed by an underscore and the resource label;
            // otherwise the label is returned alone.
            if (ShapeName != null && ShapeName != "")
            {
                return ShapeName + "_" + ZoomCtrlResource._6;
            }
            else
                return ZoomCtrlResource._6;
        }
        public override double GetLeft()
        {
            return 0;
        }
        public override double GetRight()
        {
            return 0;
        }
        public override double GetHCenter()
        {
            return GetLeft() + (GetRight() - GetLeft()) / 2;
        }
        public override double GetTop()
        {
            return 0;
        }
        public override double GetBottom()
        {
            return 0f;
        }
        public override double GetVMiddle()
        {
            return GetBottom() + (GetTop() - GetBottom()) / 2;
        }
        public override RectangleF BoundingRectangle()
        {
            return new RectangleF((float)GetLeft(), (float)GetBottom(), (float)(GetRight() - GetLeft()), (float)(GetTop() - GetBottom()));
        }
        public double Width//以实现属性服务，以供客户面板属性显示
        {
            get { return width; }
            // Rescales X about locationX by value / width, using the width cached by the last
            // FindExtents. Non-positive values and a zero cached width are ignored, which also
            // avoids dividing by zero. Example: width 4, value 8, locationX 1: X 3 becomes 5.
            set 
            {
                if (value <= 0 || width == 0)
                    return;
                double m_scaleX = value / width;
                if (m_scaleX != 1)
                {
                    for (int i = 0; i < Vertices.Count; i++)
                    {
                        Vertices[i].X = (float)(locationX + (Vertices[i].X - locationX) * m_scaleX);
                    }
                }
            }
        }
        public double Height
        {
            get { return height; }
            // Rescales Y about the anchor Y by value / height under the same guards. Example:
            // height 5, value 10, anchor Y 2: Y 4 becomes 6.
            set 
            {
                if (value <= 0 || height == 0)
                    return;
                double m_scaleY = value / height;
                if (m_scaleY != 1)
                {
                    for (int i = 0; i < Vertices.Count; i++)
                    {
                        Vertices[i].Y = (float)(locationY + (Vertices[i].Y - LocationY) * m_scaleY);
                    }
                }
            }
        }
        /// <summary>
        /// The anchor is set by RefreshLocationSystem and read by SetNewLocation and the size
        /// setters.
        /// </summary>
        public double LocationX
        {
            get { return locationX; }
            set { locationX = value; }
        }
        public double LocationY
        {
            get { return locationY; }
            set { locationY = value; }
        }
        public double LocationZ
        {
            get { return locationZ; }
            set { locationZ = value; }
        }
        /// <summary>
        /// 输出Plt文件时调用
        /// </summary>
        /// <param name="sw"></param>
        public override void ConventToPlt(StreamWriter sw)
        {
            // Writes a pen-up to the first sampled point and then a pen-down to each later point,
            // all on one line, with coordinates multiplied by 40 and formatted in the invariant
            // culture. Example: (1.5,2) becomes "PU60,80;". An empty or null sample list writes
            // nothing.
            List<PointF> tempPointList = bezierConventToPoints();
            if (null == tempPointList || tempPointList.Count <= 0)
                return;
            string strLine = "PU" + (tempPointList[0].X * 40).ToString(CultureInfo.InvariantCulture) + "," + (tempPointList[0].Y * 40).ToString(CultureInfo.InvariantCulture) + ";";
            for (int i = 1; i < tempPointList.Count; i++)
            {
                strLine += "PD" + (tempPointList[i].X * 40).ToString(CultureInfo.InvariantCulture) + "," + (tempPointList[i].Y * 40).ToString(CultureInfo.InvariantCulture) + ";";
            }
            sw.WriteLine(strLine);
            // The base is called only after this shape's line has been written.
            base.ConventToPlt(sw);
        }

        public override LorderiaPoint GetFlyMarkFirstOnePenPosition()
        {
            // Matches changeMarkDirection: the first vertex for LeftToRight, otherwise the last,
            // with Z forced to 0. At least one vertex is needed, because indexing an empty list
            // throws ArgumentOutOfRangeException.
            if (bMarkDirection == LorderiaShapeMarkDirection.LeftToRight)
                return new LorderiaPoint(Vertices[0].X, Vertices[0].Y, 0);
            else
                return new LorderiaPoint(Vertices[Vertices.Count - 1].X, Vertices[Vertices.Count - 1].Y, 0);
        }

        public override List<PointF> Get2DdataTo3DModel()
        {
            // Turns the sampled curve into point pairs with each interior point repeated, so it
            // shares the segment-pair layout of HatchPointData. Example: samples A, B, C give A,
            // B, B, C. The order follows bMarkOutLineFirst.
            List<PointF> result = new List<PointF>();
            List<PointF> tarResult = new List<PointF>();
            if (bMarkOutLineFirst)
            {
                if (OutLine)
                {
                    tarResult = this.bezierConventToPoints();
                    for (int i = 0; i < tarResult.Count - 1; i++)
                    {
                        result.Add(new PointF(tarResult[i].X, tarResult[i].Y));
                        result.Add(new PointF(tarResult[i + 1].X, tarResult[i + 1].Y));
                    }
                }
                if (HatchLine)
                    result.AddRange(this.HatchPointData);
            }
            else
            {
                if (HatchLine)
                    result.AddRange(this.HatchPointData);
                if (OutLine)
                {
                    tarResult = this.bezierConventToPoints();
                    for (int i = 0; i < tarResult.Count - 1; i++)
                    {
                        result.Add(new PointF(tarResult[i].X, tarResult[i].Y));
                        result.Add(new PointF(tarResult[i + 1].X, tarResult[i + 1].Y));
                    }
                }
            }
            return result;
        }


        public override bool CompareShapeEquals(object obj)
        {
            // Two shapes are equal when the type keys match, the vertex counts match and every
            // vertex pair passes EqualXY in the same order. obj must be a LorderiaShape, or the
            // cast throws.
            if (GetPropertyType() != ((LorderiaShape)obj).GetPropertyType())
                return false;
            HM_BCurve tarObj = (HM_BCurve)obj;
            if (this.Vertices.Count == tarObj.Vertices.Count)
            {
                for (int i = 0; i < this.Vertices.Count; i++)
                {
                    if (!this.Vertices[i].EqualXY(tarObj.Vertices[i]))
                        return false;
                }
                return true;
            }
            else
                return false;
        }

        public override void RefreshDataFor3D()
        {
            // Uses the same lazy hatch rebuild as Draw_Final but draws nothing, so 3D consumers
            // see current HatchPointData.
            if (this.PatternDataList.Count > 0)
            {
                if (IsCalHatchDate)
                {
                    CDrawEx.UpdateLoadedData(m_view, this, PatternDataList, HatchPointData);
                    this.IsCalHatchDate = false;
                }
            }
            else
            {
                HatchPointData.Clear();
            }
            base.RefreshDataFor3D();
        }

        public override void RefreshBound()
        {
            // The view's bounds are refreshed before the base refresh runs.
            m_view.ReFresh_ZoomViewBound();
            base.RefreshBound();
        }

        public void RefreshLocationSystem()
        {
            // Chooses the anchor from a global setting 0 to 8, read as a 3 by 3 grid row by row: 0
            // to 2 use maxY, 3 to 5 the Y middle, and 6 to 8 minY, each row taking minX, the X
            // middle and maxX in turn. Any other value leaves the anchor unchanged.
            if (Vertices.Count > 0)
            {
                float maxX, minX, maxY, minY;
                maxX = minX = Vertices[0].X;
                maxY = minY = Vertices[0].Y;
                foreach (Lorderia.Framework.Shapes.LorderiaPoint p in Vertices)
                {
                    minX = Math.Min(minX, p.X);
                    minY = Math.Min(minY, p.Y);
                    maxX = Math.Max(maxX, p.X);
                    maxY = Math.Max(maxY, p.Y);
                }
                // Example: bounds x 0..4 and y 0..2 with setting 4 give an anchor of (2,1);
                // setting 0 gives (0,2).
                switch (GlobalManager.HM_GlobalData._SystemParam.m_location)
                {
                    case 0: LocationX = minX; LocationY = maxY;
                        break;
                    case 1: LocationX = (maxX + minX) / 2; LocationY = maxY;
                        break;
                    case 2: LocationX = maxX; LocationY = maxY;
                        break;
                    case 3: LocationX = minX; LocationY = (maxY + minY) / 2;
                        break;
                    case 4: LocationX = (maxX + minX) / 2; LocationY = (maxY + minY) / 2;
                        break;
                    case 5: LocationX = maxX; LocationY = (maxY + minY) / 2;
                        break;
                    case 6: LocationX = minX; LocationY = minY;
                        break;
                    case 7: LocationX = (maxX + minX) / 2; LocationY = minY;
                        break;
                    case 8: LocationX = maxX; LocationY = minY;
                        break;
                }
            }

        }

        /// <summary>
        /// Shifts the vertices only, without touching the anchor and without calling the base.
        /// </summary>
        public void SetLocation(float dx,float dy)
        {
            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertices[i].X = Vertices[i].X + dx;
                Vertices[i].Y = Vertices[i].Y + dy;
            }
        }
        /// <summary>
        /// In absolute mode the offset moves the current anchor onto the target. Example: anchor
        /// (2,1) and target (5,5) give an offset of (3,4). In relative mode the arguments are the
        /// offset, and the base receives the original arguments either way.
        /// </summary>
        public override void SetNewLocation(float m_locationX, float m_locationY, bool IsAbs)
        {
            float dx, dy;
            if (IsAbs)
            {
                dx = (float)(m_locationX - LocationX);
                dy = (float)(m_locationY - LocationY);
            }
            else
            {
                dx = m_locationX;
                dy = m_locationY;
            }
            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertices[i].X = Vertices[i].X + dx;
                Vertices[i].Y = Vertices[i].Y + dy;
            }
            base.SetNewLocation(m_locationX, m_locationY, IsAbs);
        }

        public override List<List<LorderiaPoint>> GetBoundaryPoints()
        {
            // Returns a single boundary loop made of the sampled curve points.
            List<List<LorderiaPoint>> boundary = new List<List<LorderiaPoint>>();
            List<PointF> pHameLoop = bezierConventToPoints();
            List<LorderiaPoint> point = new List<LorderiaPoint>();
            foreach (PointF p in pHameLoop)
            {
                point.Add(new LorderiaPoint(p));
            }
            boundary.Add(point);
            return boundary;
        }


        public override List<List<LorderiaPoint>> GetShapePoints()
        {
            // The outline loop and the hatch point lists are added in the marking order set by
            // bMarkOutLineFirst, skipping any part that is disabled.
            List<List<LorderiaPoint>> freedots = new List<List<LorderiaPoint>>();
            if (bMarkOutLineFirst)
            {
                if (OutLine)
                {
                    freedots.AddRange(GetBoundaryPoints());
                }
                if (HatchLine)
                {
                    freedots.AddRange(GetHatchPoints());
                }
            }
            else
            {
                if (HatchLine)
                    freedots.AddRange(GetHatchPoints());
                if (OutLine)
                {
                    freedots.AddRange(GetBoundaryPoints());
                }
            }
            return freedots;
        }
        #endregion
    }
}
