/*
 * Holds a drawn shape built from clicked points and turned into a chain of cubic Bezier segments,
 * and carries it through drawing, hit testing, editing, serialization and output to marking
 * scripts, binary marking data and PLT text. Mouse handlers collect Vertices in insert mode.
 * threePointToFourPoint turns the vertices, plus the live cursor point while plotting, into
 * ControlPoints. The draw methods call it, and bezierConventToPoints, GenScript and
 * changeMarkDirection read the result. Edits use three steps: Edit_Start snapshots Vertices, the
 * Edit_Do methods compute positions from that snapshot, and Edit_End clears it. Hatch lines are
 * start/end pairs in HatchPointData, ordered against the outline by bMarkOutLineFirst.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Runtime.Serialization;
using System.Collections.Generic;
using LORDERIA.ObjectLibrary;
using DrataTix;
using System.Drawing;
using System.Globalization;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Shapes.Manipulator;

namespace DrataTix
{
#region 插补类(多边形)

    /// <summary>
    /// Serialization stores only what GetObjectData adds. m_view is not among it, so a deserialized
    /// instance needs SetView before any method that uses the view.
    /// </summary>
    [Serializable()]
    public class HM_BezierCurve2D : CalvaLio.Shapes.LorderiaBCurvePath, I_HM_EntityCommon
    {
        /// <summary>
        /// Zoom view used for pixel conversion, the edit mode checks, the hit tolerance fError and
        /// distance calculation; set by the constructor or SetView.
        /// </summary>
        private UserControl_ZoomView m_view;

        /// <summary>
        /// The getter always reports BezierPath; the setter writes entityType, which does not
        /// change what this getter returns.
        /// </summary>
        public override LorderiaShapeType ShapeType
        {
            get { return LorderiaShapeType.BezierPath; }
            set { entityType = value; }
        }

        /// <summary>
        /// Last cursor position while plotting; threePointToFourPoint appends it as a provisional
        /// final point until m_bPlotFinished is set. Edit_Start also uses it as scratch storage and
        /// overwrites it.
        /// </summary>
        PointF tempPoint = new PointF(0f,0f);
        /// <summary>
        /// Snapshot of Vertices taken by Edit_Start; pan, proximity, rotate and scale read it by
        /// vertex index, so it must hold one entry per vertex until Edit_End clears it.
        /// </summary>
        List<PointF> tempEditPointList = new List<PointF>();

        /// <summary>
        /// Offset returned by Gen_RecycleHead; as a field it keeps its value between UDMGenBin
        /// calls, and Gen_RecycleTail there uses whatever head was written last.
        /// </summary>
        private uint noffset = 0;
        /// <summary>
        /// Packet index captured right after the loop head is written, passed to Gen_RecycleTail
        /// together with noffset.
        /// </summary>
        private byte Addr = 0;
        /// <summary>
        /// Backing value for LocationZ; nothing else in this class changes it.
        /// </summary>
        private double locationZ = 0;

        /// <summary>
        /// Binds the view and installs a BezierPathManipulator; vertices are added afterwards by
        /// OnLButtonDown or by Clone.
        /// </summary>
        public HM_BezierCurve2D(UserControl_ZoomView _view)
        {
           
            m_view = _view;
            entityType = LorderiaShapeType.BezierPath;
            Manipulator = new BezierPathManipulator();
           
        }
        /// <summary>
        /// Rebinds the view; the deserialization constructor leaves m_view unset, so this must run
        /// before drawing or mouse handling on a loaded shape.
        /// </summary>
        public void SetView(ref UserControl_ZoomView _view)
        {
            m_view = _view;
        }
        #region 重写基类方法
        //划定规则
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            
            // Fills the two caller-supplied points with the box of Vertices. Every control point
            // lies on a segment between consecutive vertices, so the Bezier segments stay inside
            // this box. With no vertices the points are left untouched and false is returned.
            if (Vertices.Count > 0)
            {
                // Seeding with the first vertex means a single vertex gives a box of zero width
                // and height.
                entityLowerLeftPt.X = (double)Vertices[0].X;
                entityLowerLeftPt.Y = (double)Vertices[0].Y;
                entityUpperRightPt.X = (double)Vertices[0].X;
                entityUpperRightPt.Y = (double)Vertices[0].Y;

                foreach (LorderiaPoint pt in Vertices)
                {
                    // 更新左下角坐标 
                    entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, (double)pt.X);
                    entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, (double)pt.Y);
                    // 更新右上角坐标
                    entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, (double)pt.X);
                    entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, (double)pt.Y);
                }
                // Location is recomputed from the same vertices before width and height are
                // stored, so the Width and Height setters, which scale about the location and
                // divide by width or height, see values from one call.
                RefreshLocationSystem();
                width = entityUpperRightPt.X - entityLowerLeftPt.X;
                height = entityUpperRightPt.Y - entityLowerLeftPt.Y;
            }

            return Vertices.Count > 0;
        }
        //左键
        public override bool OnLButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            // In insert mode and while plotting, each left click adds one vertex at the clicked
            // model position, narrowed to float; a negative click counter adds nothing. This
            // handler never sets the finished flag, so it returns false in every case.
            if (m_view.EditMode == EEditMode.Insert)
            {
                if (!m_bPlotFinished)
                {
                    if (nMouseClickCounter < 0) return m_bPlotFinished;
                    Vertices.Add(new LorderiaPoint((float)ptVal.x, (float)ptVal.y));
                    return m_bPlotFinished;
                }
            }

            return false;
        }
        //右键
        public override bool OnRButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Insert)
            {
                // Right click ends plotting only once the click counter exceeds 2. At 1 or 2 the
                // shape stays open and false is returned; at 3 m_bPlotFinished is set and true is
                // returned.
                if (!m_bPlotFinished && nMouseClickCounter <= 2)
                {
                    m_bPlotFinished = false;
                    return m_bPlotFinished;
                }

                if (!m_bPlotFinished && nMouseClickCounter > 2)
                {
                    m_bPlotFinished = true;
                    return m_bPlotFinished;
                }
            }

            return false;
        }
        //鼠标移动
        public override bool OnMouseMove(int nMouseClickCounter, PointVal_t ptVal)
        {
            // Only records the cursor for the preview; Vertices is not changed, so moving the
            // mouse alters what Draw_Temp shows and nothing else.
            if (m_view.EditMode == EEditMode.Insert)
            {
                if (!m_bPlotFinished)
                {
                    tempPoint.X = (float)ptVal.x;
                    tempPoint.Y = (float)ptVal.y;
                    return m_bPlotFinished;
                }
            }
            return false;
        }

        public override bool OnLButtonUp(int nMouseClickCounter, PointVal_t ptVal)
        {
            // In move mode a release with click counter 1 marks the shape finished; the method
            // returns true whatever the mode.
            if (m_view.EditMode == EEditMode.Move) //平移画图模式时
            {
                if (1 == nMouseClickCounter)
                    m_bPlotFinished = true;
            }

            return true;
        }

        //将各个折点转化为贝兹曲线的4个控制点(例如三个控制点是1，2，3，那么贝兹四个控制点为1，2，2，3)
        //检测当为偶数个控制点的时候(3,4,7,8点是控制点，1,6是切点，2 和5重合)
        private void threePointToFourPoint()
        {
            // Rebuilds ControlPoints so that every other input point lies on the curve. With an
            // odd count n it yields 1 + 3(n-1)/2 points: p0, p0+2/3(p1-p0), p1+2/3(p2-p1), p2 and
            // so on, so p0, p2, p4 are on the curve and p1, p3 only pull it. Example:
            // (0,0),(3,3),(6,0) gives (0,0),(2,2),(5,1),(6,0).
            ControlPoints.Clear();
            int pointNum = Vertices.Count;
            // With no vertices ControlPoints stays empty; both draw methods return before calling
            // this in that case.
            if (pointNum <= 0) return;
            //填充初始化数组
            List<LorderiaPoint> pt = new List<LorderiaPoint>();
            for (int i = 0; i < pointNum; i++)
            {
                pt.Add(new LorderiaPoint(Vertices[i].X, Vertices[i].Y));
            }
            //拖动的时候把要动态拖动的点也包括进去（只有最后ntemp+1点是拖动点）
            if (!m_bPlotFinished)
            {
                // While plotting, the cursor position joins as the provisional last point, so the
                // preview curve follows the mouse.
                pt.Add(new LorderiaPoint(tempPoint.X,tempPoint.Y));
            }
            //==============检测当为偶数个控制点的时候(3,4,7,8点是控制点，1,6是切点，2 和5重合)=============
            pointNum = pt.Count;
            int k = 0;
            LorderiaPoint Ptemp1, Ptemp2;

            if (pointNum % 2 == 1)
            {
                // Each pass adds one on-curve point and up to two derived points, advancing k by
                // 2; the final pass adds only the last point because k then reaches pointNum.
                for (k = 0; k < pointNum;)
                {
                    ControlPoints.Add(pt[k]);
                    k++;
                    
                    if (k < pointNum)
                    {
                        // Derived point two thirds of the way from the previous input point to the
                        // current one.
                        Ptemp1 = new LorderiaPoint(pt[k - 1].X + (pt[k].X - pt[k - 1].X) * 2 / 3, pt[k - 1].Y + (pt[k].Y - pt[k - 1].Y) * 2 / 3);
                        ControlPoints.Add(Ptemp1);
                        k++;

                        if (k < pointNum)
                        {
                            Ptemp2 = new LorderiaPoint(pt[k - 1].X + (pt[k].X - pt[k - 1].X) * 2 / 3, pt[k - 1].Y + (pt[k].Y - pt[k - 1].Y) * 2 / 3);
                            ControlPoints.Add(Ptemp2);
                        }
                    }

                }
            }
            else if (pointNum % 2 == 0)//不算最后一个
            {
                // Even count: the same pairing runs over all but the last point, and the spare
                // last point is joined by a straight cubic below. With p0..p3 the loop gives p0,
                // p0+2/3(p1-p0), p1+2/3(p2-p1), p2, then p2+1/3(p3-p2), p2+2/3(p3-p2), p3, seven
                // points in all. With two points the loop adds only p0 and the result is a
                // straight line.
                for (k = 0; k < pointNum - 1;)
                {
                    ControlPoints.Add(pt[k]);
                    k++;
                    
                    if (k < pointNum - 1)
                    {
                        Ptemp1 = new LorderiaPoint(pt[k - 1].X + (pt[k].X - pt[k - 1].X) * 2 / 3, pt[k - 1].Y + (pt[k].Y - pt[k - 1].Y) * 2 / 3);
                        ControlPoints.Add(Ptemp1);
                        k++;

                        if (k < pointNum - 1)
                        {
                            Ptemp2 = new LorderiaPoint(pt[k - 1].X + (pt[k].X - pt[k - 1].X) * 2 / 3, pt[k - 1].Y + (pt[k].Y - pt[k - 1].Y) * 2 / 3);
                            ControlPoints.Add(Ptemp2);
                        }
                    }
                }
                //考虑最后两个点
                LorderiaPoint pCs1 = new LorderiaPoint(pt[pointNum - 2].X + (pt[pointNum - 1].X - pt[pointNum - 2].X) / 3, pt[pointNum - 2].Y + (pt[pointNum - 1].Y - pt[pointNum - 2].Y) / 3);
                LorderiaPoint pCs2 = new LorderiaPoint(pt[pointNum - 2].X + (pt[pointNum - 1].X - pt[pointNum - 2].X) * 2 / 3, pt[pointNum - 2].Y + (pt[pointNum - 1].Y - pt[pointNum - 2].Y) * 2 / 3);

                // Control points at one and two thirds along the last segment keep the final cubic
                // a straight line from pt[pointNum - 2] to the last point.
                ControlPoints.Add(pCs1);
                ControlPoints.Add(pCs2);
                ControlPoints.Add(pt[pointNum - 1]);
            }
        }
        //临时绘图
        public override void Draw_Temp(Graphics g)
        {
            //将控制点依次转换为像素坐标，存放在一个列表中
            List<PointF> PointList = new List<PointF>();
            PointF pointTemp = new PointF();
            int pointNum = Vertices.Count;
            // Nothing is drawn without vertices. Otherwise control points are rebuilt, including
            // the cursor point while plotting, mapped to pixels and drawn in blue.
            // Graphics.DrawBeziers expects 1 + 3k points, which the rebuild gives for two or more
            // input points.
            if (pointNum <= 0) return;

            float tempx, tempy;
            threePointToFourPoint();

            for (int i = 0; i < ControlPoints.Count; i++)
            {
                tempx = (float)ControlPoints[i].X;
                tempy = (float)ControlPoints[i].Y;
                pointTemp.X = (float)m_view.GetPixelFromValueX(tempx);
                pointTemp.Y = (float)m_view.GetPixelFromValueY(tempy);
                PointList.Add(pointTemp);
               
            }

            g.DrawBeziers(Pens.Blue, PointList.ToArray());
            PointList.Clear();
        }
        //最后绘图
        public override void Draw_Final(Graphics g)
        {
            List<PointF> PointList = new List<PointF>();
            PointF pointTemp = new PointF();
            int pointNum = Vertices.Count;
            if (pointNum <= 0) return;
            
            // Same rebuild as Draw_Temp; once plotting is finished no cursor point is added, so
            // the final curve comes from Vertices alone.
            threePointToFourPoint();
            
            for (int i = 0; i < ControlPoints.Count; i++)
            {
                pointTemp.X = (float)m_view.GetPixelFromValueX(ControlPoints[i].X);
                pointTemp.Y = (float)m_view.GetPixelFromValueY(ControlPoints[i].Y);
                PointList.Add(pointTemp);

            }

            #region 输出完整贝塞尔曲线
            g.DrawBeziers(DrawPenColor, PointList.ToArray());
            #endregion
            PointList.Clear();
            // Hatch lines exist only when a pattern is assigned; without one the cached path and
            // points are cleared, so hit tests and output see no hatch.
            if (PatternDataList.Count > 0)
            {
                PointF pStart = new PointF(0f, 0f); PointF pEnd = new PointF(0f, 0f);

                // HatchPointData is recomputed only when IsCalHatchDate is set, and the flag is
                // then cleared, so later draws reuse the cached lines until something sets it
                // again.
                if (IsCalHatchDate)
                {
                    CDrawEx.UpdateLoadedData(m_view, this, PatternDataList, HatchPointData);     //更新数据
                    IsCalHatchDate = false;
                }
                // The path is rebuilt in pixel coordinates on every final draw; IsCursorOnEntity
                // reads these pixel points, so hatch hit testing reflects the view as of the last
                // Draw_Final.
                GraphicsHatchPath.Reset(); //初始化
                // Each stored start/end pair becomes its own figure so separate hatch lines are
                // not joined; the Count - 1 bound skips a trailing unpaired point.
                for (int i = 0; i < HatchPointData.Count - 1; i += 2)
                {
                    pStart.X = m_view.GetPixelFromValueX(HatchPointData[i].X);
                    pStart.Y = m_view.GetPixelFromValueY(HatchPointData[i].Y);

                    pEnd.X = m_view.GetPixelFromValueX(HatchPointData[i + 1].X);
                    pEnd.Y = m_view.GetPixelFromValueY(HatchPointData[i + 1].Y);
                    GraphicsHatchPath.StartFigure();
                    GraphicsHatchPath.AddLine(pStart, pEnd);

                }
                g.DrawPath(DrawPenColor, GraphicsHatchPath);
            }
            else
            {
                GraphicsHatchPath.Reset();
                HatchPointData.Clear();
            }
        }

        //克隆图元的方法
        public override LorderiaShape Clone()
        {
            // The copy shares this view, gets base fields from CopyEntityFields and a new
            // LorderiaPoint for each vertex of this shape. ControlPoints is not copied here; the
            // copy's draw methods rebuild it from Vertices.
            HM_BezierCurve2D pDwgEntity = new HM_BezierCurve2D(m_view);

            this.CopyEntityFields(pDwgEntity);

            pDwgEntity.Flag = plFlag;
            pDwgEntity.StartWidth = startWidthVal;
            pDwgEntity.EndWidth = endWidthVal;
            pDwgEntity.CurveType = curveTypeVal;
            pDwgEntity.ColorRGB = ColorRGB;

            foreach (LorderiaPoint pt2d in Vertices)
            {
                pDwgEntity.Vertices.Add(new LorderiaPoint(pt2d.X, pt2d.Y));

            }

            pDwgEntity.LocationX = LocationX;
            pDwgEntity.LocationY = LocationY;
            return pDwgEntity;
        }


        //反序列化的构造函数
        protected HM_BezierCurve2D(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
           
            // Keys must match those written by GetObjectData. Field initializers still run, so the
            // cursor point and edit snapshot start fresh, while m_view stays unset until SetView.
            Vertices = (List<LorderiaPoint>)info.GetValue("Vertices", typeof(List<LorderiaPoint>));
            VerticesAray_Vision = (System.Collections.ArrayList)info.GetValue("this.VerticesAray_Vision", typeof(System.Collections.ArrayList));
           
        }
        //序列化的构造函数
        public override void  GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            

            // Writes the vertex list and VerticesAray_Vision under the keys the deserialization
            // constructor reads, then lets the base add its own values.
            info.AddValue("Vertices", Vertices);

            info.AddValue("this.VerticesAray_Vision", VerticesAray_Vision);
            

            base.GetObjectData(info, context);
        }
        //属性栏内容取出
        public override void HM_SetObjectParam(object theParam)
        {
            // Casts to this shape's property type, so any other parameter type throws
            // InvalidCastException, then calls RestoreParam with this shape.
            HM_Property_BezierCurve2D pParam = (HM_Property_BezierCurve2D)theParam;
            pParam.RestoreParam(this);
        }
        //属性栏内容更新
        public override object HM_GetObjectParam()
        {
            // Creates a new property object from this shape on each call.
            HM_Property_BezierCurve2D pParam = new HM_Property_BezierCurve2D(this);

            return pParam;
        }
        //文件流内容读取
        public void HM_GenerateShape(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        //计算数据填充
        public override void HM_SetObjectData(ref LorderiaShape theDummyShape)
        {
        }

        //去除已经被删除的边界元素的提示点
        public override System.Collections.ArrayList ADDProximityPoint(System.Collections.ArrayList proximityList)
        {
            // The incoming list is cleared and refilled with one model-unit point per vertex, and
            // that same list object is returned; control points and curve samples are not
            // included.
            proximityList.Clear();
            foreach (LorderiaPoint pt in Vertices)
            {
                LORDERIAPointEx coord = new LORDERIAPointEx((double)pt.X, (double)pt.Y);
               proximityList.Add(coord);
            }

            return proximityList;
        }
        //绘制辅助线
        public override void DrawProximityPoints(Graphics g)
        {

            System.Collections.ArrayList proximityList = new System.Collections.ArrayList();
            proximityList = ADDProximityPoint(proximityList);
            // The vertex points are converted to pixels by the view before the base class draws
            // them.
            System.Collections.ArrayList proximityPt = m_view.ToPixelFFromValue_LORDERIAPointEX(ref proximityList);
            for (int i = 1; i < VerticesAray.Count; i++)
            {
                Pen myPen = new Pen(System.Drawing.Color.Red, 1);
                //设置DashStyle属性
                myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            }
            base.DrawProximityPoints(g, ref proximityPt);  //调用基类的方法实现辅助线的绘制
        }

        /// <summary>
        /// 将贝塞尔曲线离散化为一组点（每段参数t从0到1，步长0.02）。
        /// 立方曲线方程：xt = ax*t*t*t+bx*t*t+cx*t+dx; yt = ay*t*t*t+by*t*t+cy*t+dy;
        ///  c = 3(p2-p1);
        ///  b = 3(p3-p2)-c;
        ///  a = p4-p1-c-b;
        /// </summary>
        /// <returns></returns>
        public List<PointF> bezierConventToPoints()
        {
            List<PointF> points = new List<PointF>();
            int count = ControlPoints.Count;
            // Steps through ControlPoints in groups of four that share end points (indices 0-3,
            // 3-6, 6-9 and so on); fewer than four control points give an empty list.
            // ControlPoints is read as last rebuilt by a draw method.
            for (int i = 3; i < count; i += 3)
            {
                float ax, bx, cx, ay, by, cy, t2, t3;
                // t runs 0, 0.02, 0.04 and onward while it stays at or below 1, so each segment
                // gives about fifty samples and the shared point between segments can appear
                // twice.
                for (double t = 0; t <= 1; t += 0.02)
                {
                    // Coefficients depend only on the segment. Example: control x values 0, 1, 2,
                    // 3 give cx = 3, bx = 3*1 - 3 = 0, ax = 3 - 0 - 3 - 0 = 0, so x = 3t and t =
                    // 0.5 samples x = 1.5.
                    cx = (float)(3 * (ControlPoints[i - 2].X - ControlPoints[i - 3].X));
                    bx = (float)(3 * (ControlPoints[i - 1].X - ControlPoints[i - 2].X) - cx);
                    ax = (float)(ControlPoints[i].X - ControlPoints[i - 3].X - cx - bx);
                    cy = (float)(3 * (ControlPoints[i - 2].Y - ControlPoints[i - 3].Y));
                    by = (float)(3 * (ControlPoints[i - 1].Y - ControlPoints[i - 2].Y) - cy);
                    ay = (float)(ControlPoints[i].Y - ControlPoints[i - 3].Y - cy - by);
                    t2 = (float)(t * t);
                    t3 = (float)(t2 * t);
                    PointF pt = new PointF(0f, 0f);
                    pt.X = (float)(ax * t3 + bx * t2 + cx * t + ControlPoints[i - 3].X);
                    pt.Y = (float)(ay * t3 + by * t2 + cy * t + ControlPoints[i - 3].Y);
                    points.Add(pt);
                }
            }
            return points;
        }

        /// <summary>
        /// 鼠标点击判定：先将贝塞尔曲线离散成点，逐点计算与点击位置的距离；
        /// 再将填充线按线段计算点击位置到线段的距离。
        /// </summary>
        /// <param name="ptCursor"></param>
        /// <returns></returns>
        public override bool IsCursorOnEntity(PointVal_t ptCursor)
        {
            // The view's fError is the tolerance for both tests; a curve sample closer than it by
            // Calc_Distance counts as a hit.
            double nEFrom =m_view.fError;
            List<PointF> bezierToLines = bezierConventToPoints();
           
            // No samples means fewer than four control points; false is returned without checking
            // hatch lines.
            if (bezierToLines == null ||bezierToLines.Count <= 0)
            {
                return false;
            }
            for (int i = 0; i < bezierToLines.Count; i++)
            {
                double dis = m_view.Calc_Distance(bezierToLines[i].X, bezierToLines[i].Y, ptCursor);
                if (dis < nEFrom)
                {
                    return true;
                }
            }
            // The hatch path holds pixel points from Draw_Final, so the cursor is converted to
            // pixels and tested against each line, two path points per line.
            if (GraphicsHatchPath.PointCount>0)
            {
                double from_x = m_view.GetPixelFromValueX(ptCursor.x);
                double from_y = m_view.GetPixelFromValueY(ptCursor.y);
                #region 阵列成线段判定

                PointF[] arrHatch = new PointF[GraphicsHatchPath.PointCount];
                arrHatch = GraphicsHatchPath.PathPoints;
                for (int i = 0; i < arrHatch.Length-1;i+=2)
                {
                    double d = CDrawEx.dis_ptoline(arrHatch[i].X, arrHatch[i].Y,
                                                  arrHatch[i + 1].X, arrHatch[i + 1].Y, from_x, from_y);
                    if (d < nEFrom)
                    {
                        return true;
                    }
                }
                #endregion 
            }
            return false;
        }


        //鼠标框选判定
        public override bool IsRectangleOnEntity(RectangleF rect)
        {

            //本算法是将贝兹曲线拆分出线段后，与矩形框进行的矩形判断（4边与线的相交，及端点是否在矩形内）
            List<PointF> bezierToLines = bezierConventToPoints();
            // Consecutive samples are treated as short segments: a hit is either end inside the
            // rectangle, with Top taken as the smaller y, or the segment crossing its border by
            // RSIntersection. Samples are in model units and the rectangle is used as given.
            for (int i = 0; i < bezierToLines.Count-1; i++)
            {
                double x1;
                double y1;
                double x2;
                double y2;
                x1 = bezierToLines[i].X;
                y1 = bezierToLines[i].Y;
                x2 = bezierToLines[i+1].X;
                y2 = bezierToLines[i+1].Y;
                
                if ((x1 >= rect.Left && x1 <= rect.Right && y1 <= rect.Bottom && y1 >= rect.Top) ||
                     (x2 >= rect.Left && x2 <= rect.Right && y2 <= rect.Bottom && y2 >= rect.Top))
                {//如果存在曲线的点在框内则判定为成功。
                    return true;
                }
                if (base.RSIntersection(rect, bezierToLines[i], bezierToLines[i + 1]))
                {
                    return true;
                }
            }
            //阵列的判定
            if (HatchPointData.Count > 0)
            {
                // Hatch lines are tested as stored start/end pairs with the same two checks.
                for (int i = 0; i < HatchPointData.Count - 1;i+=2 )
                {
                    double x1;
                    double y1;
                    double x2;
                    double y2;
                    x1 = HatchPointData[i].X;
                    y1 = HatchPointData[i].Y;
                    x2 = HatchPointData[i + 1].X;
                    y2 = HatchPointData[i + 1].Y;

                    if ((x1 >= rect.Left && x1 <= rect.Right && y1 <= rect.Bottom && y1 >= rect.Top) ||
                         (x2 >= rect.Left && x2 <= rect.Right && y2 <= rect.Bottom && y2 >= rect.Top))
                    {//如果存在填充线的点在框内则判定为成功。
                        return true;
                    }
                    if (base.RSIntersection(rect, HatchPointData[i], HatchPointData[i + 1]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        //开始编辑的方法
        public override int Edit_Start()
        {
            // With no vertices it returns before base.Edit_Start. Otherwise each vertex is copied
            // by value through tempPoint, which is left holding the last vertex.
            int pointNum = Vertices.Count;
            if (pointNum <= 0) return 0;
            tempEditPointList.Clear();
            for (int i = 0; i < pointNum; i++)
            {
                tempPoint.X = Vertices[i].X;
                tempPoint.Y = Vertices[i].Y;
                tempEditPointList.Add(tempPoint);
            }
            base.Edit_Start();
            return 0;
        }

        public override int Edit_DoPan(double fDeltaX, double fDeltaY) //进行平移，fDeltaX为x的变化坐标，fDeltaY为Y的变化坐标
        {
            // Deltas are totals since Edit_Start, applied to the snapshot. Example: snapshot
            // (10,5), calls with (2,0) then (3,1) leave the vertex at (13,6), not (15,6). Without
            // a prior Edit_Start the snapshot is empty and indexing it throws.
            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertices[i].X = tempEditPointList[i].X + (float)fDeltaX;
                Vertices[i].Y = tempEditPointList[i].Y + (float)fDeltaY;
            }
            return 0;
        }

        public override int Edit_DoProximityPoint(int nProximityPoint, PointVal_t ptReference, double fDeltaX, double fDeltaY)
        {
            // Only the vertex whose index equals nProximityPoint moves, by the total delta from
            // its snapshot; an index outside the list changes nothing and ptReference is not read.
            for (int i = 0; i < Vertices.Count; i++)
            {
                if (i == nProximityPoint)
                {
                    Vertices[i].X = tempEditPointList[i].X + (float)fDeltaX;
                    Vertices[i].Y = tempEditPointList[i].Y + (float)fDeltaY;
                }
            }
            return 0;
        }

        public override int Edit_DoRotate(PointVal_t ptReference, double fAngle)      //点旋转，以ptReference为初始点，fAngle为旋转的角度
        {
            // Each vertex is rotated from its snapshot position about ptReference between the base
            // start and end calls, so repeated calls with growing angles do not stack rotations.
            base.Edit_DoRotate_Start(ptReference, fAngle);
            for (int i = 0; i < Vertices.Count; i++)
            {
                base.Edit_DoRotate_LorderiaPoint(Vertices[i], tempEditPointList[i], ptReference, fAngle);
            }
            base.Edit_DoRotate_End();
            return 0;
        }

        public override int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)   //进行缩放 以ptReference为缩放参考点，fScaleX为Ｘ方向的缩放比例，fScaleY为Ｙ方向的缩放比例
        {
            // Scales each snapshot point about ptRefrence. Example: reference (0,0), snapshot
            // (4,2), scales 2 and 0.5 give (8,1).
            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertices[i].X = (float)ptRefrence.x + (float)((tempEditPointList[i].X - ptRefrence.x) * fScaleX);
                Vertices[i].Y = (float)ptRefrence.y + (float)((tempEditPointList[i].Y - ptRefrence.y) * fScaleY);
            }
            return 0;
        }

        public override int Edit_End()              //结束改变
        {
            // Clearing the snapshot means any Edit_Do call after this needs a new Edit_Start.
            tempEditPointList.Clear();
            base.Edit_End();
            return 0;
        }

        public override int Edit_DoFlip_Y()
        {
            // Negates Y of the current vertices, mirroring across y = 0 rather than about the
            // shape; no snapshot is used, so this works outside an edit cycle.
            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertices[i].Y *= -1;
            }
            base.Edit_DoFlip_Y();
            return 0;
        }

        public override int Edit_DoFlip_X()
        {
            // Negates X of the current vertices, mirroring across x = 0.
            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertices[i].X *= -1;
            }
            base.Edit_DoFlip_X();
            return 0;
        }
        //水平镜像
        public override int Edit_Horizontal_Turn(PointVal_t point)
        {
            // Mirrors about the vertical line x = point.x: X becomes 2*point.x - X. Example:
            // point.x = 5 turns X = 3 into 7.
            for(int i=0;i<Vertices.Count;i++)
            {
                Vertices[i].X=-1*Vertices[i].X+(float)(2*point.x);
            }
            return 0;
        }
        //垂直镜像
        public override int Edit_Vertical_Turn(PointVal_t point)
        {
            // Mirrors about the horizontal line y = point.y the same way.
            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertices[i].Y = -1 * Vertices[i].Y +(float)(2* point.y);
            }
            return 0;
        }
        //设置旋转方法，方向
        public override void Edit_SetRotate(PointVal_t ptReference, double fAngle)      //set the rotate angle
        {
            // A full snapshot, rotate and clear cycle is needed because Edit_DoRotate reads the
            // snapshot; the base version is then called with the same arguments.
            Edit_Start();
            Edit_DoRotate(ptReference, fAngle);
            Edit_End();
            base.Edit_SetRotate(ptReference, fAngle);
        }

        //以下是视频定位系统涉及到的方法
        public override int Edit_Start_Vision()
        {
            // The vision variants only call the base start and end; their pan and rotate leave the
            // vertices unchanged.
            base.Edit_Start();
            return 0;

        }
        public override int Edit_DoPan_Vision(double fDeltaX, double fDeltaY)
        {
            return 0;
        }
        public override int Edit_DoRotate_Vision(PointVal_t ptReference, double fAngle)      //点旋转，以ptReference为初始点，fAngle为旋转的角度
        {
            
            return 0;
        }
        public override int Edit_End_vision()
        {
            base.Edit_End();
            return 0;
        }

        #endregion 重写基类方法



        #region 打标脚本生成BG文件
        //生成打标脚本
        public override void GenScript(ref StringBuilder strScript)
        {
            // Writes one line, bezier2d 0,count, then x,y,z for each control point with six
            // decimals and a closing semicolon; nothing is written without control points. Example
            // with 4 points: bezier2d 0,4, then twelve values.
            string szBezier2dMarkCommand = "bezier2d ";

            if (ControlPoints.Count <= 0)
            return;
            //添加节点数
            int pQNum1 = ControlPoints.Count;
            string szQNum1 = pQNum1.ToString() + ",";
            //添加节点
            string PtStartPointID = "0,";//顶点 
            string[] sX = new string[ControlPoints.Count];
            string[] sY = new string[ControlPoints.Count];
            string[] sZ = new string[ControlPoints.Count];
            string szPNum1 = "";
            for (int i = 0; i < ControlPoints.Count; i++)
            {
                sX[i] = ControlPoints[i].X.ToString("F6") + ",";
                sY[i] = ControlPoints[i].Y.ToString("F6") + ",";
                // Every Z except the last is followed by a comma, so the value list closes right
                // before the semicolon.
                if (i < ControlPoints.Count-1)
                {
                    sZ[i] = ControlPoints[i].Z.ToString("F6") + ",";
                }
                if (i == ControlPoints.Count-1)
                {
                    sZ[ControlPoints.Count - 1] = (ControlPoints[ControlPoints.Count - 1].Z).ToString("F6"); ;
                }
                szPNum1 += sX[i]+sY[i]+sZ[i];
                if (i == ControlPoints.Count - 1)
                {
                    // The command is assembled and appended only at the last index.
                    string szCommandAll = szBezier2dMarkCommand + PtStartPointID + szQNum1 + szPNum1+";\r\n";
                    strScript.Append(szCommandAll);
                    
                }
            }
        }
        /// <summary>
        /// 按图形的打标方向输出ControlPoints的值
        /// </summary>
        /// <param name="theUDM"></param>
        private void changeMarkDirection(ref HM_DAL_UdmGenerator theUDM)
        {
            // Copies ControlPoints into vertices with X, Y and Z. For any direction other than
            // LeftToRight the list is reversed; a cubic chain read backwards traces the same curve
            // from the other end.
            List<LORDERIAVertex> pArr = new List<LORDERIAVertex>();
            for (int i = 0; i < ControlPoints.Count; i++)
            {
                LORDERIAVertex vetertex = new LORDERIAVertex();
                vetertex.Vertex.X = ControlPoints[i].X;
                vetertex.Vertex.Y = ControlPoints[i].Y;
                vetertex.Vertex.Z = ControlPoints[i].Z;
                pArr.Add(vetertex);

            }
            if (bMarkDirection == LorderiaShapeMarkDirection.LeftToRight)
            {
                theUDM.Gen_Bezier2D(pArr);
            }
            else
            {
                pArr.Reverse();  //反转arr元素顺序
                theUDM.Gen_Bezier2D(pArr);
            }
           
        }
        //UDM 生成方法
        public override int  UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {

            // nUDMIndex and nUDMIndexHatch act as progress markers: 0 writes the part from the
            // start, a positive hatch value continues through GetHatchDataUDMGenBin2, and -1
            // skips. A hatch writer returning -1 aborts at once, leaving the markers unchanged.
            int ret = 0; uint npos;
            // Outline first; with a repeat count above 1 both parts are wrapped in one loop, whose
            // head the outline writes when due, otherwise the hatch writes it when the outline is
            // off.
            if (bMarkOutLineFirst)
            {
                if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {
                    if (OutLine)
                    {
                        if (0 == nUDMIndex)
                        {
                            npos = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            // Gen_RecycleHead takes the repeat count and returns an offset, stored
                            // with the current packet index for the matching tail.
                            noffset = (uint)theUDM.Gen_RecycleHead(npos, (byte)ETLUDMDataPacketType.Recycle);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            changeMarkDirection(ref theUDM);
                        }
                        nUDMIndex = -1;
                    }
                    if (HatchLine)
                    {
                        if (0 == nUDMIndexHatch)
                        {
                            if (!OutLine)
                            {
                                npos = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                                noffset = (uint)theUDM.Gen_RecycleHead(npos, (byte)ETLUDMDataPacketType.Recycle);
                                Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            }
                            ret = GetHatchDataUDMGenBin(ref theUDM);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            ret = GetHatchDataUDMGenBin2(ref theUDM);
                        }
                        if (-1 == ret)
                        {
                            return ret;
                        }
                    }
                    // The tail is written on every pass through this branch and uses the stored
                    // noffset and Addr.
                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                }
                else
                {
                    // Repeat count 1 or less: no loop, outline then hatch.
                    if (OutLine)
                    {
                        if (0 == nUDMIndex)
                        {
                            changeMarkDirection(ref theUDM);
                        }
                        nUDMIndex = -1;
                    }
                    if (HatchLine)
                    {
                        if (0 == nUDMIndexHatch)
                        {
                            ret = GetHatchDataUDMGenBin(ref theUDM);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            ret = GetHatchDataUDMGenBin2(ref theUDM);
                        }
                        if (-1 == ret)
                        {
                            return ret;
                        }
                    }
                }
            }
            else
            {
                // Hatch first: this opening path writes the loop head whenever the hatch has not
                // yet been written and the repeat count is above 1.
                if (HatchLine && MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {
                    if (0 == nUDMIndexHatch)
                    {
                        npos = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                        noffset = (uint)theUDM.Gen_RecycleHead(npos, (byte)ETLUDMDataPacketType.Recycle);
                        Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                        ret = GetHatchDataUDMGenBin(ref theUDM);
                    }
                    else if (nUDMIndexHatch > 0)
                    {
                        ret = GetHatchDataUDMGenBin2(ref theUDM);
                    }
                    if (-1 == ret)
                    {
                        return ret;
                    }
                }
                // Outline part of the hatch-first order; it opens the loop itself only when there
                // is no hatch, otherwise the tail uses the stored head values.
                if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {
                    if (OutLine)
                    {
                        if (0 == nUDMIndex)
                        {
                            if (!HatchLine)
                            {
                                npos = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                                noffset = (uint)theUDM.Gen_RecycleHead(npos, (byte)ETLUDMDataPacketType.Recycle);
                                Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            }
                            changeMarkDirection(ref theUDM);
                        }
                        nUDMIndex = -1;
                    }
                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                }
                else
                {//只要外轮廓或者是阵列
                    // No loop: hatch then outline.
                    if (HatchLine)
                    {
                        if (0 == nUDMIndexHatch)
                        {
                            ret = GetHatchDataUDMGenBin(ref theUDM);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            ret = GetHatchDataUDMGenBin2(ref theUDM);
                        }
                        if (-1 == ret)
                        {
                            return ret;
                        }
                    }
                    if (OutLine)
                    {
                        if (0 == nUDMIndex)
                        {
                            changeMarkDirection(ref theUDM);
                        }
                        nUDMIndex = -1;
                    }
                }
            }
            // Both markers end at -1, so later calls skip the outline and hatch; 1 reports
            // success.
            nUDMIndex = -1;
            nUDMIndexHatch = -1;
            return 1;
        }

        public override int UDMGroupGenBin(ref HM_DAL_UdmGenerator theUDM)
        {

            // Same ordering and progress markers as UDMGenBin, with no repeat loop head or tail.
            int ret = 0;
            if (bMarkOutLineFirst)
            {
                if (OutLine)
                {
                    if (0 == nUDMIndex)
                    {
                        changeMarkDirection(ref theUDM);
                    }
                    nUDMIndex = -1;
                }
                if (HatchLine)
                {
                    if (0 == nUDMIndexHatch)
                    {
                        ret = GetHatchDataUDMGenBin(ref theUDM);
                    }
                    else if (nUDMIndexHatch > 0)
                    {
                        ret = GetHatchDataUDMGenBin2(ref theUDM);
                    }
                    if (-1 == ret)
                    {
                        return ret;
                    }
                }
            }
            else
            {
                if (HatchLine)
                {
                    if (0 == nUDMIndexHatch)
                    {
                        ret = GetHatchDataUDMGenBin(ref theUDM);
                    }
                    else if (nUDMIndexHatch > 0)
                    {
                        ret = GetHatchDataUDMGenBin2(ref theUDM);
                    }
                    if (-1 == ret)
                    {
                        return ret;
                    }
                }
                if (OutLine)
                {
                    if (0 == nUDMIndex)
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
        
        public override int UDMGenBinFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {

            // Fly mode ignores the progress markers and writes each enabled part on every call.
            // This local noffset hides the field, the tail takes only the offset, and hatch
            // results are not checked; 1 is always returned.
            uint npos, noffset;
            if (bMarkOutLineFirst)
            {//先打标外轮廓
                if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {
                    //add for repeat mark count
                    noffset = 0;
                    npos = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                    noffset = (uint)theUDM.Gen_RecycleHead(npos, (byte)ETLUDMDataPacketType.Recycle);
                    if (OutLine)
                    {
                        changeMarkDirection(ref theUDM);
                    }
                    if (HatchLine)
                    {
                        GetHatchDataUDMGenBinFly(ref theUDM);
                    }
                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset);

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
                //先打标填充 
                if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {
                    //add for repeat mark count
                    noffset = 0;
                    npos = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                    noffset = (uint)theUDM.Gen_RecycleHead(npos, (byte)ETLUDMDataPacketType.Recycle);
                    if (HatchLine)
                    {
                        GetHatchDataUDMGenBinFly(ref theUDM);
                    }
                    if (OutLine)
                    {
                        changeMarkDirection(ref theUDM);
                    }
                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset);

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
            return 1;
        }
        public override int UDMGenBinGroupFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            // Ordering only: no loop and no progress markers.
            if (bMarkOutLineFirst)
            {//先打标外轮廓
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
                //先打标填充 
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



        #endregion 打标脚本生成BG文件

        //飞行工作状态修改矢量轮廓的(旋转元素角度)
        //绕元素矩形中心点旋转dAngle
        public override int AlterFlyMarkAngle(double dAngle)
        {
            // Rotates about the centre of the vertex box, for example (2,1) for a box from (0,0)
            // to (4,2). Edit_Start comes first because Edit_DoRotate reads the snapshot; with no
            // vertices FindExtents returns false and nothing rotates.
            Edit_Start();
            LORDERIAPointEx pMin = new LORDERIAPointEx();
            LORDERIAPointEx pMax = new LORDERIAPointEx();
            if (FindExtents(pMin,pMax))
            {
                Edit_DoRotate(new PointVal_t((pMin.X+pMax.X)/2,(pMax.Y+pMin.Y)/2), dAngle);
            }
            Edit_End();
            return 0;
        }
        /// <summary>
        /// 插补线条
        /// </summary>
        /// <param name="g"></param>
        /// <param name="fFeedSpeed"></param>
        /// <param name="bSimSleep"></param>
        public override void Interpolation(Graphics g, double fFeedSpeed, double bSimSleep)
        {
            // Simulated interpolation draws nothing for this shape.
            return;
        }


       

        #region 实体属性:左下X,Y，宽度，高度,中心位置(X,Y)

        public override string GetPropertyType()
        {
            // CompareShapeEquals checks this string before casting the other object.
            return "BezierCurve";
        }

        public override string GetShapeName()
        {
            // Appends the resource text to the shape name with an underscore, or uses the resource
            // text alone when the name is null or empty.
            if (ShapeName!=null&&ShapeName!="")
            {
                return ShapeName+"_"+ZoomCtrlResource._7;  
            }
            else
            {
                return ZoomCtrlResource._7;    
            }
        }
        public override double GetLeft()
        {
            // The four edge getters return 0, so the centre getters and BoundingRectangle report a
            // zero-size box at the origin; the vertex box comes from FindExtents.
            return 0;
        }
        public override double GetRight()
        {
            return 0;
        }
        public override double GetHCenter()
        {
            return (GetLeft() + (GetRight() - GetLeft()) / 2);
        }
        public override double GetTop()
        {
            return 0;
        }
        public override double GetBottom()
        {
            return 0;
        }
        public override double GetVMiddle()
        {
            return (GetBottom() + (GetTop() - GetBottom()) / 2);
        }

        public override RectangleF BoundingRectangle()
        {
            // Built as left, bottom, width right - left, height top - bottom.
            return new RectangleF((float)GetLeft(), (float)GetBottom(), (float)(GetRight() - GetLeft()), (float)(GetTop() - GetBottom()));
        }

        /// <summary>
        /// 属性显示,需要有属性编辑框，当文本焦点离开时，需要更新当前系统元素
        /// </summary>
        public double Width
        {
            get { return width; }
            set 
            {
                // Non-positive values are ignored. X coordinates are scaled about locationX by
                // value / width, and width itself is not updated, so the getter changes only after
                // FindExtents runs again. Example: width 10, locationX 10, new value 20 gives
                // factor 2 and moves X = 15 to 20.
                if (value <= 0)
                {
                    return;
                }
                double fScaleX;
                fScaleX = value / width;

                //宽度就是x方向
                if(fScaleX!=1)
                {
                    for (int i = 0; i < Vertices.Count;i++ )
                    {
                        Vertices[i].X = (float)(locationX + (Vertices[i].X - locationX) * fScaleX);
                    }
                }
            }
        }
        public double Height
        {
            get { return height;}
            set 
            {
                // Same as Width for Y, scaled about the Y location by value / height.
                if (value <= 0)
                {
                    return;
                }
                double fScaleY;
                fScaleY = value /height;
                //高度就是Y方向
                 if(fScaleY!=1)
                {
                    for (int i = 0; i < Vertices.Count;i++ )
                    {
                        Vertices[i].Y = (float)(locationY + (Vertices[i].Y - LocationY) * fScaleY);
                    }
                }
            }
        }
        public double LocationX
        {
            get { return locationX; }
            set
            {
                // Sets only the stored anchor; vertices stay where they are, while SetNewLocation
                // moves them.
                locationX = value;
            }
        }
        public double LocationY
        {
            get { return locationY; }
            set
            {
                locationY = value;
            }
        }
        public  double LocationZ
        {
            get { return locationZ; }
            set
            {
                locationZ = value;
            }
        }

        #endregion


        #region 转化为plt打标脚本
        public override void ConventToPlt(StreamWriter sw)
        {

            #region 向plt脚本赋值边界
            //依此处理顶点
            List<PointF> points = bezierConventToPoints();
            // Samples come from ControlPoints as last rebuilt; with none, nothing is written and
            // the base is not called.
            if (points == null||points.Count<=0)
            {
                return;
            }
            // The first sample is a pen-up move and each later one a pen-down move, coordinates
            // multiplied by 40 and written with invariant culture. Example: (1.5, 2) becomes
            // PD60,80; and the whole outline is one line.
            string strTemp = "PU" + (points[0].X*40).ToString(CultureInfo.InvariantCulture) + "," + (points[0].Y*40).ToString(CultureInfo.InvariantCulture) + ";";
            for (int i = 1; i < points.Count; i++)
            {
                strTemp +=
                              "PD" + (points[i].X*40).ToString(CultureInfo.InvariantCulture) + "," + (points[i].Y*40) .ToString(CultureInfo.InvariantCulture)+ ";";
            }
            sw.WriteLine(strTemp);
            //调用父类的方法
            base.ConventToPlt(sw);
            #endregion
        }
        #endregion
        /// <summary>
        /// 返回飞行打标的第一个定位点位置
        /// </summary>
        /// <returns></returns>
        public override LorderiaPoint GetFlyMarkFirstOnePenPosition()
        {
            // Matches changeMarkDirection: the first and last control points equal the first and
            // last vertices, so the first vertex is returned for LeftToRight and the last
            // otherwise, both with Z 0; needs at least one vertex.
            if (bMarkDirection == LorderiaShapeMarkDirection.LeftToRight)
            {
                return new LorderiaPoint(Vertices[0].X, Vertices[0].Y, 0);
            }
            else
            {
                return new LorderiaPoint(Vertices[Vertices.Count - 1].X, Vertices[Vertices.Count - 1].Y,0);
            }
        }

        /// <summary>
        /// 获取待虚拟加工的数据
        /// </summary>
        /// <returns></returns>
        public override List<PointF> Get2DdataTo3DModel()
        {
            List<PointF> lstpoints = new List<PointF>();
            List<PointF> pArrbound = new List<PointF>();
            // Segments go out as start/end pairs: each neighbouring pair of curve samples adds two
            // points, so inner samples appear twice, matching the pair layout of HatchPointData;
            // the order follows bMarkOutLineFirst.
            if(bMarkOutLineFirst)
            {
                if (OutLine)
            {
                    pArrbound = bezierConventToPoints();
                    for (int i = 0; i < pArrbound.Count-1; i++)
                    {
                        lstpoints.Add(new PointF(pArrbound[i].X, pArrbound[i].Y));
                        lstpoints.Add(new PointF(pArrbound[i + 1].X, pArrbound[i + 1].Y));
                    }
                }
                if (HatchLine)
                {//填充线条
                    lstpoints.AddRange(HatchPointData);
                }
            }
            else
            {
                //填充线条
                if (HatchLine)
                {
                    lstpoints.AddRange(HatchPointData);
                }
                if (OutLine)
                {
                    pArrbound = bezierConventToPoints();
                    for (int i = 0; i < pArrbound.Count - 1; i++)
                    {
                        lstpoints.Add(new PointF(pArrbound[i].X, pArrbound[i].Y));
                        lstpoints.Add(new PointF(pArrbound[i + 1].X, pArrbound[i + 1].Y));
                    }
                }
              
            }

           
            return lstpoints;
        }
        /// <summary>
        /// 重新加载3d数据
        /// </summary>
        public override void RefreshDataFor3D()
        {
            try
            {
                // Called with no Graphics, Draw_Final rebuilds ControlPoints and then throws at
                // its first draw call when vertices exist, before the hatch step; the catch
                // repeats that hatch step. With no vertices Draw_Final returns early and the hatch
                // is not refreshed.
                Draw_Final(null);
            }
            catch (Exception)
            {
                //填充线图形的生成
                if (PatternDataList.Count > 0)
                {

                    if (IsCalHatchDate)
                    {
                        CDrawEx.UpdateLoadedData(m_view, this, PatternDataList, HatchPointData);     //更新数据
                        IsCalHatchDate = false;
                    }
                }
                else
                {
                    //清空数据
                    HatchPointData.Clear();
                }
            }
            // The base refresh runs after the control points and hatch data are updated.
            base.RefreshDataFor3D();
        }

        /// <summary>
        /// 刷新图元数据构成的边界大小
        /// </summary>
        public override void RefreshBound()
        {
            // The view recomputes its bounds before the base refresh runs.
            m_view.ReFresh_ZoomViewBound();
            base.RefreshBound();
        }

        public override bool CompareShapeEquals(object obj)
        {
            // Shapes match when the property type strings are equal and the vertices agree one by
            // one in X and Y by EqualXY; a different vertex count returns false, and control
            // points, hatch data and location are not compared.
            if (GetPropertyType() != (obj as LorderiaShape).GetPropertyType())
            {
                return false;
            }
            HM_BezierCurve2D pDex = (HM_BezierCurve2D)obj;
            if (this.Vertices.Count == pDex.Vertices.Count)
            {
                for (int i = 0; i < this.Vertices.Count; i++)
                {
                    if (!this.Vertices[i].EqualXY(pDex.Vertices[i]))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        public void RefreshLocationSystem()
        {//更新当前元素定位坐标，已经与放置元素的方位一致
            // Picks the anchor from the vertex box by the global m_location: 0 to 2 use the top
            // (YMax), 3 to 5 the middle, 6 to 8 the bottom (YMin), each left, centre, right
            // across. Example: vertices (0,0) and (4,2) with 4 give (2,1). Other values or no
            // vertices leave it unchanged.
            if (Vertices.Count > 0)
            {
                float XMax, XMin,YMax,YMin;
                XMax =  XMin = Vertices[0].X;
                YMax = YMin = Vertices[0].Y;

                foreach (LorderiaPoint pt in Vertices)
                {
                    // 更新左下角坐标 
                    XMin = Math.Min(XMin,pt.X);
                    YMin = Math.Min(YMin, pt.Y);
                    // 更新右上角坐标
                    XMax = Math.Max(XMax, pt.X);
                    YMax = Math.Max(YMax, pt.Y);
                }
                switch (GlobalManager.HM_GlobalData._SystemParam.m_location)
                {
                    case 0: LocationX = XMin;
                        LocationY = YMax;
                        break;
                    case 1: LocationX = (XMax + XMin) / 2;
                        LocationY = YMax;
                        break;
                    case 2: LocationX = XMax;
                        LocationY = YMax;
                        break;
                    case 3: LocationX = XMin;
                        LocationY = (YMax + YMin) / 2;
                        break;
                    case 4: LocationX = (XMax + XMin) / 2;
                        LocationY = (YMax + YMin) / 2;
                        break;
                    case 5: LocationX = XMax;
                        LocationY = (YMax + YMin) / 2;
                        break;
                    case 6: LocationX = XMin;
                        LocationY = YMin;
                        break;
                    case 7: LocationX = (XMax + XMin) / 2;
                        LocationY = YMin;
                        break;
                    case 8: LocationX = XMax;
                        LocationY = YMin;
                        break;
                }
            }
        }

        //根据偏移量设定图元定位位置
        public void SetLocation(float dx, float dy)
        {
            // Translates every vertex by dx and dy without updating LocationX or LocationY.
            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertices[i].X += dx;
                Vertices[i].Y += dy;

            }
        }
        /// <summary>
        /// 读取PC上位机图元偏移参数
        /// </summary>
        /// <param name="m_locationX"></param>
        /// <param name="m_locationY"></param>
        public override void SetNewLocation(float m_locationX, float m_locationY,bool IsAbs)
        {
            float dx,dy;
            // Absolute mode moves by the difference between target and current location, relative
            // mode by the arguments themselves. Example: LocationX 10, target 15, absolute gives
            // dx = 5. The base receives the original arguments.
            if (IsAbs)
            {
                dx =(float) (m_locationX - LocationX);
                dy =(float) (m_locationY - LocationY);
            }
            else
            {
                dx = m_locationX;
                dy = m_locationY;
            }
            for (int i = 0; i < Vertices.Count; i++)
            {
                Vertices[i].X += dx;
                Vertices[i].Y += dy;

            }
            base.SetNewLocation(m_locationX, m_locationY,IsAbs);
        }
        /// <summary>
        /// 获取边界点集合
        /// </summary>
        /// <returns></returns>
        public override List<List<LorderiaPoint>> GetBoundaryPoints()
        {
            // 返回贝塞尔曲线离散后的点
            List<List<LorderiaPoint>> ptlist = new List<List<LorderiaPoint>>();
            // A single list holding the sampled curve points, taken from ControlPoints as last
            // rebuilt.
            List<PointF> points = bezierConventToPoints();
            List<LorderiaPoint> boundary = new List<LorderiaPoint>();
            foreach (PointF pt in points)
            {
                boundary.Add(new LorderiaPoint(pt));
            }
            ptlist.Add(boundary);
            return ptlist;
        }
        public override List<List<LorderiaPoint>> GetShapePoints()
        {
            List<List<LorderiaPoint>> getPoints = new List<List<LorderiaPoint>>(); 
            // Outline and hatch lists in the order set by bMarkOutLineFirst, each included only
            // when enabled.
            if (bMarkOutLineFirst)
            {
                //外边框
                if (OutLine)
                {
                    getPoints.AddRange(GetBoundaryPoints());
                }
                //如果有填充线
                if (HatchLine)
                {//添加
                    getPoints.AddRange(GetHatchPoints());
                }

            }
            else
            {
                if (HatchLine)
                {//添加
                    getPoints.AddRange(GetHatchPoints());
                }
                //外边框
                if (OutLine)
                {//添加
                    getPoints.AddRange(GetBoundaryPoints());
                }
            }
            return getPoints;
        }

    }
    #endregion
}
