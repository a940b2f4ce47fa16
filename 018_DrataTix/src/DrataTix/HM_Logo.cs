/*
 * Keeps a logo shape as a list of polylines in world coordinates and carries it through drawing,
 * editing, hit testing, serialization and export to laser data and PLT text. The polylines live in
 * the inherited vertices list, and pointCount mirrors their total point count. Above 10000 points,
 * drawing, hit testing and editing switch to a cheaper path that works on the bounding rectangle
 * held in LeftBound, RightBound, UpBound and DownBound. An edit session runs Edit_Start, then any
 * number of Edit_DoExtent, Edit_DoPan or Edit_DoRotate calls, then Edit_End; small shapes are
 * recomputed on each call from a snapshot taken at start, while large shapes apply only the last
 * recorded edit at the end. FindExtents refreshes the bounds, and RefreshLocationSystem turns them
 * into the anchor point chosen by the global location setting.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using LORDERIA.ObjectLibrary;

using System.Drawing.Drawing2D;
using System.Globalization;


using Lorderia.Framework.Shapes;

namespace DrataTix
{  
    /// <summary>
    /// Logo entity whose geometry is a list of polylines, serialized through the protected
    /// constructor and GetObjectData below, which store the points as parallel float arrays of X
    /// and Y values.
    /// </summary>
    [Serializable]
    public class HM_Logo : LorderiaLogo, I_HM_EntityCommon    //封装此类
    {
        #region 变量定义
        /// <summary>
        /// View used for world-to-pixel conversion, edit mode checks and bound refresh; drawing,
        /// hit testing and SetLocation dereference it, so it must be set through the constructor or
        /// SetView before they run.
        /// </summary>
        UserControl_ZoomView m_view;

        /// <summary>
        /// Total number of points over all polylines, kept by SetLogoPoints, SetNewVertices,
        /// SetVertices and readVertices and compared with 10000 to choose the large-data paths;
        /// AddPolyline and Edit_DoContrac_Expand leave it unchanged.
        /// </summary>
        int pointCount = 0; //点的总数

        //插入文字时候
        public string stFilePath = null;

        /// <summary>
        /// ResourceCollectBack copies this file into the application's Data folder under the entity
        /// ID and then points this field at the copy.
        /// </summary>
        public string stActionFilePath = null; //旋转动作文件名字

        /// <summary>
        /// Copy of every point taken by Edit_Start when pointCount is at most 10000; each edit call
        /// recomputes vertices from it, so repeated drag updates replace each other instead of
        /// piling up, and Edit_End clears it.
        /// </summary>
        List<List<PointF>> tempEditPointList;
        /// <summary>
        /// Meaning depends on editMode: the scale reference point for 1, the total pan offset for
        /// 2, the rotation centre for 3; editProcssData reads it in that sense.
        /// </summary>
        PointF tmpEditPoint = new PointF(); //临时编辑点
        /// <summary>
        /// X and Y factors of the last Edit_DoExtent call, replayed by editProcssData for large
        /// shapes.
        /// </summary>
        PointF tmpScale = new PointF();  //编辑比例
        /// <summary>
        /// Logo angle captured by Edit_Start; the rotation made during the current edit is
        /// m_nlogoAngle minus this value.
        /// </summary>
        float tmpAngle = 0;  //编辑角度
        /// <summary>
        /// Kind of the last edit call, read by editProcssData; the starting value 0 matches no
        /// branch there, so nothing is applied.
        /// </summary>
        int editMode = 0; //编辑模式：1 缩放 2 平移 3 旋转

        /// <summary>
        /// Axis-aligned bounds in world units written by FindExtents; they feed the anchor point,
        /// the large-data outline and hit test, and the tolerance in RemoveOverlaps and
        /// CloseAllPoly, so they are only current after FindExtents has run.
        /// </summary>
        public double LeftBound;   //静态边界
        public double RightBound;  //静态边界
        public double UpBound;     //静态边界
        public double DownBound;   //静态边界

        /// <summary>
        /// Filled by FindExtents in the order maxX, minX, maxY, minY.
        /// </summary>
        List<double> boundMaxMin = new List<double>();	//形工件区域的范围值

        //存储UL数据到数据集的信息
        uint noffset = 0;
        /// <summary>
        /// Together with noffset, holds what Gen_RecycleHead returned and the packet index at that
        /// moment; both are handed to Gen_RecycleTail or Gen_Jmp to close the repeat loop that
        /// UDMGenBin opened.
        /// </summary>
        byte Addr = 0;

        LorderiaPoint ptLocation = new LorderiaPoint();

        //轮廓循环类型
        const byte RECYCLE_TYPE_OUTLINE = 10;
        #endregion


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_view"></param>
        public HM_Logo(UserControl_ZoomView _view)
        {
            // Allocates empty point lists so later methods can iterate vertices on a fresh shape;
            // the view is stored for coordinate conversion and edit mode checks.
            this.entityType = LorderiaShapeType.Logo;

            m_LocalPoint = new LorderiaPoint();
            m_LowerLeftPoint = new LorderiaPoint();
            m_UpperRightPoint = new LorderiaPoint();

            m_view = _view;

            vertices = new List<List<LorderiaPoint>>();
            // The flat Vertices list is kept empty; the polylines in vertices hold the geometry.
            Vertices = new List<LorderiaPoint>(); //实体序列化用
        }


        /// <summary>
        /// 通过点序列设置logo线段，并连接所有点
        /// </summary>
        public void SetLogoPoints(List<PointF> pointList)
        {
            // Replaces all polylines with the ones connectLines builds from the given points, then
            // recounts pointCount from the result so the large-data switch matches the new
            // geometry.
            vertices = this.connectLines(pointList);

            //计算点总数
            pointCount = 0;
            if (vertices != null && vertices.Count > 0)
            {
                foreach (List<LorderiaPoint> polyline in vertices)
                {
                    if (polyline != null)
                    {
                        pointCount += polyline.Count;
                    }
                }
            }

            // Forces a collection once the previous polylines, which can hold many thousands of
            // points, are no longer referenced.
            GC.Collect(); //手动回收垃圾
        }


        /// <summary>
        /// 重置所有点的坐标
        /// </summary>
        public void SetNewVertices(List<List<LorderiaPoint>> polylineList)
        {
            //计算点总数
            pointCount = 0;

            // Deep-copies every point into new lists, so later edits to this shape never move the
            // caller's points; null polylines are dropped and a null argument yields an empty
            // shape with pointCount 0.
            if (polylineList != null)
            {
                vertices = new List<List<LorderiaPoint>>(polylineList.Count);
                List<LorderiaPoint> tmpList;
                foreach (List<LorderiaPoint> polyline in polylineList)
                {
                    if (polyline != null)
                    {
                        tmpList = new List<LorderiaPoint>(polyline.Count);
                        foreach (LorderiaPoint pt in polyline)
                        {
                            tmpList.Add(new LorderiaPoint(pt.X, pt.Y));
                        }
                        vertices.Add(tmpList);
                        pointCount += polyline.Count;
                    }
                }
            }
            else
            {
                vertices = new List<List<LorderiaPoint>>();
            }
        }


        /// <summary>
        /// 重置所有点的坐标
        /// </summary>
        public void SetVertices(List<List<LorderiaPoint>> polylineList, int count)
        {
            //计算点总数
            pointCount = count;
            // Takes the caller's list itself rather than a copy and accepts count as the point
            // total unchecked; a count that does not match the points changes which drawing,
            // hit-test and edit path runs.
            vertices = polylineList;
        }


        /// <summary>
        /// 添加线段
        /// </summary>
        /// <param name="polyline">点的线段</param>
        public void AddPolyline(List<LorderiaPoint> polyline)
        {
            // Stores the caller's list by reference; null or empty polylines are ignored, and
            // pointCount is not recounted.
            if (vertices == null)
            {
                vertices = new List<List<LorderiaPoint>>();
            }

            if (polyline != null && polyline.Count > 0)
            {
                vertices.Add(polyline);
            }
        }

        /// <summary>
        /// 设置视图对象
        /// </summary>
        /// <param name="_view"></param>
        public void SetView(ref UserControl_ZoomView _view)
        {
            // Replaces the view used for pixel conversion and mode checks.
            this.m_view = _view;
        }

        public override LorderiaShape Clone()
        {
            // The clone gets deep copies of the points through SetNewVertices, so the two shapes
            // can be edited independently; colour, angle and anchor are copied across explicitly
            // after the base fields.
            HM_Logo newLogo = new HM_Logo(m_view);
            this.CopyEntityFields(newLogo);
            newLogo.ColorRGB = this.ColorRGB;
            newLogo.m_nlogoAngle = this.m_nlogoAngle;
            //点集
            Vertices = new List<LorderiaPoint>();  //序列化用
            newLogo.SetNewVertices(vertices);
            newLogo.NewLocationX = base.NewLocationX;
            newLogo.NewLocationY = base.NewLocationY;

            return newLogo;
        }


        /// <summary>
        /// 实体序列化时的构造函数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected HM_Logo(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            //读定点数据
            bool bSucess = readVertices(info);
            // Current data carries xPolyList and yPolyList; when reading them throws, the older
            // flat Vertices entry is read instead and split into polylines by connectLines.
            if (!bSucess)
            {
                //if none, convert Vertices to points.
                List<LorderiaPoint> oldVertices = (List<LorderiaPoint>)info.GetValue("Vertices", typeof(List<LorderiaPoint>));
                vertices = base.connectLines(oldVertices);
            }

            // The angle was written as a float and is read back as a double, then narrowed to
            // float again.
            m_nlogoAngle = (float)info.GetDouble("LogoAngle");  //Logo旋转角度

            Vertices = new List<LorderiaPoint>(); //实体序列化用
        }


        /// <summary>
        /// 读取实体的顶点
        /// </summary>
        /// <returns></returns>
        private bool readVertices(SerializationInfo info)
        {
            // Any exception, such as a missing entry or a y array shorter than its x array, makes
            // this return false so the constructor falls back to the older format. Each x array is
            // paired with the y array at the same index. Example: x [[1,2],[5]] and y [[3,4],[6]]
            // give polylines (1,3),(2,4) and (5,6), and pointCount 3.
            try
            {
                //计算点总数
                pointCount = 0;

                List<float[]> xPolyList = (List<float[]>)info.GetValue("xPolyList", typeof(List<float[]>));
                List<float[]> yPolyList = (List<float[]>)info.GetValue("yPolyList", typeof(List<float[]>));

                vertices = new List<List<LorderiaPoint>>(xPolyList.Count);
                for (int i = 0; i < xPolyList.Count; i++)
                {
                    List<LorderiaPoint> polyline = new List<LorderiaPoint>(xPolyList[i].Length);
                    for (int j = 0; j < xPolyList[i].Length; j++)
                    {
                        polyline.Add(new LorderiaPoint(xPolyList[i][j], yPolyList[i][j]));
                        pointCount++;
                    }
                    vertices.Add(polyline);
                }

                // Only the temporary lists are emptied. The points have already been copied into
                // new LorderiaPoint objects.
                xPolyList.Clear();
                yPolyList.Clear();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// 序列化实体数据
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            //添加顶点
            saveVertices(info);

            //最后保存顶点类
            List<LorderiaPoint> vertices_vison = new List<LorderiaPoint>();
            // An empty Vertices_Vision list is written alongside the point arrays.
            info.AddValue("Vertices_Vision", vertices_vison);

            //logo角度序列化
            info.AddValue("LogoAngle", m_nlogoAngle);  //Logo旋转角度

            // The logo's own entries are added first, then the base class writes its fields into
            // the same info.
            base.GetObjectData(info, context);
        }


        /// <summary>
        /// 保存顶点
        /// </summary>
        /// <param name="info"></param>
        private void saveVertices(SerializationInfo info)
        {
            //将列表转为点数组
            List<float[]> xPolyList = new List<float[]>(vertices.Count);
            // Parallel lists: the i-th x array and the i-th y array describe the same polyline,
            // which readVertices depends on when pairing them.
            List<float[]> yPolyList = new List<float[]>(vertices.Count);


            if (vertices != null && vertices.Count > 0)
            {
                foreach (List<LorderiaPoint> polyline in vertices)
                {
                    // Empty polylines are not saved. Single-point marks are kept.
                    if (polyline != null && polyline.Count > 0)
                    {
                        float[] xPolyline = new float[polyline.Count];
                        float[] yPolyline = new float[polyline.Count];
                        for (int i = 0; i < polyline.Count; i++)
                        {
                            xPolyline[i] = polyline[i].X;
                            yPolyline[i] = polyline[i].Y;
                        }

                        xPolyList.Add(xPolyline);
                        yPolyList.Add(yPolyline);
                    }
                }
            }

            //保存
            info.AddValue("xPolyList", xPolyList);
            // Stored under the names readVertices looks for; renaming either key breaks loading of
            // saved shapes.
            info.AddValue("yPolyList", yPolyList);
        }


        /// <summary>
        /// 设置对象属性
        /// </summary>
        /// <param name="theParam"></param>
        public override void HM_SetObjectParam(object theParam)
        {
            // The parameter must be an HM_Property_Logo; any other type throws
            // InvalidCastException at this cast.
            HM_Property_Logo curProperty = (HM_Property_Logo)theParam;
            this.RestoreShape(curProperty);

        }


        /// <summary>
        /// 获取对象属性
        /// </summary>
        /// <returns></returns>
        public override object HM_GetObjectParam()
        {
            // Builds a property snapshot from the current anchor, size and angle; RestoreShape
            // applies such a snapshot back.
            HM_Property_Logo param = new HM_Property_Logo(this);

            param.LoctionX = base.NewLocationX;
            param.LoctionY = base.NewLocationY;
            param.Height = base.Height;
            param.Width = base.Width;
            param.Angle = base.LogoAngle;

            return param;
        }


        /// <summary>
        /// 设置对象属性
        /// </summary>
        public void RestoreShape(HM_Property_Logo newParam)
        {
            // Refreshes the anchor first so the deltas below are measured from the current bounds.
            RefreshLocationSystem();

            //先设置角度
            base.LogoAngle = newParam.Angle;
            //设置高度和宽度，从而改变图形大小
            base.Height = newParam.Height;
            base.Width = newParam.Width;
            //设置位置
            float dx = newParam.LoctionX - base.NewLocationX;
            float dy = newParam.LoctionY - base.NewLocationY;
            // SetLocation2 moves the points, then calls FindExtents and RefreshLocationSystem, so
            // each pass below measures the remaining distance from a freshly computed anchor.
            SetLocation2(dx, dy);

            //设置高度和宽度，从而改变图形大小
            base.Height = newParam.Height;
            base.Width = newParam.Width;
            //设置位置
            dx = newParam.LoctionX - base.NewLocationX;
            dy = newParam.LoctionY - base.NewLocationY;
            // Size and location are applied a second time, then location a third time. Example:
            // anchor at (10,10) and target (15,10) moves by 5; if the anchor afterwards reads
            // (14,10), the next pass moves it by a further 1.
            SetLocation2(dx, dy);

            //再次重置位置，防止出现角度误差
            dx = newParam.LoctionX - base.NewLocationX;
            dy = newParam.LoctionY - base.NewLocationY;
            SetLocation2(dx, dy);

        }


        public void HM_GenerateShape(SerializationInfo info, StreamingContext context)
        {

        }


        /// <summary>
        /// 设置形体参数
        /// </summary>
        /// <param name="theDummyShape"></param>
        public override void HM_SetObjectData(ref LorderiaShape theDummyShape)
        {

        }


        /// <summary>
        /// 执行翻转Y处理
        /// </summary>
        public override int Edit_DoFlip_Y()
        {
            // Negates every Y, mirroring the points about the line y = 0, then lets the base class
            // flip its own state.
            if (vertices != null)
            {
                foreach (List<LorderiaPoint> polyline in vertices)
                {
                    if (polyline != null)
                    {
                        foreach (LorderiaPoint pt in polyline)
                        {
                            pt.Y *= -1;
                        }
                    }
                }
            }
            base.Edit_DoFlip_Y();

            return 0;
        }

        /// <summary>
        /// 执行翻转X处理
        /// </summary>
        public override int Edit_DoFlip_X()
        {
            // Negates every X, mirroring the points about the line x = 0, then lets the base class
            // flip its own state.
            if (vertices != null)
            {
                foreach (List<LorderiaPoint> polyline in vertices)
                {
                    if (polyline != null)
                    {
                        foreach (LorderiaPoint pt in polyline)
                        {
                            pt.X *= -1;
                        }
                    }
                }
            }
            base.Edit_DoFlip_X();

            return 0;
        }


        /// <summary>
        /// 执行水平镜像
        /// </summary>
        public override int Edit_Horizontal_Turn(PointVal_t tPoint)
        {
            if (vertices != null)
            {
                foreach (List<LorderiaPoint> polyline in vertices)
                {
                    if (polyline != null)
                    {
                        foreach (LorderiaPoint pt in polyline)
                        {
                            // Mirrors about the vertical line x = c with x' = 2c - x; example with
                            // c = 3: x = 5 becomes 1 and x = 3 stays 3.
                            pt.X = -1 * pt.X + (float)(2 * tPoint.x);
                        }
                    }
                }
            }

            return 0;
        }


        /// <summary>
        /// 执行垂直镜像
        /// </summary>
        public override int Edit_Vertical_Turn(PointVal_t tPoint)
        {
            if (vertices != null)
            {
                foreach (List<LorderiaPoint> polyline in vertices)
                {
                    if (polyline != null)
                    {
                        foreach (LorderiaPoint pt in polyline)
                        {
                            // Mirrors about the horizontal line y = c with y' = 2c - y; example
                            // with c = 1: y = 4 becomes -2.
                            pt.Y = -1 * pt.Y + (float)(2 * tPoint.y);
                        }
                    }
                }
            }

            return 0;
        }


        /// <summary>
        /// 鼠标操作
        /// </summary>
        public override bool OnLButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            //设定点操作
            if (m_view.EditMode == (EEditMode.Default))
            {
            }
            //绘图操作
            else if (m_view.EditMode == EEditMode.Insert)
            {
                // In insert mode the first left click finishes placing the logo and returns true;
                // any later click returns false. Other modes change nothing.
                if (!m_bPlotFinished)
                {
                    m_bPlotFinished = true;
                    return m_bPlotFinished;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }


        /// <summary>
        /// 右键和鼠标操作
        /// </summary>
        public override bool OnRButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            //设定点操作
            if (m_view.EditMode == EEditMode.Default)
            {

            }
            //绘图操作
            else if (m_view.EditMode == EEditMode.Insert)
            {
                // In insert mode placing finishes only on a right click whose counter is 2.
                if (!m_bPlotFinished && nMouseClickCounter == 2)
                {
                    m_bPlotFinished = true;
                    return m_bPlotFinished;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// 鼠标操作
        /// </summary>
        public override bool OnMouseMove(int nMouseClickCounter, PointVal_t ptVal)
        {
            return true;
        }

        /// <summary>
        /// 鼠标操作
        /// </summary>
        public override bool OnLButtonUp(int nMouseClickCounter, PointVal_t ptVal)
        {
            return true;
        }


        /// <summary>
        /// 编辑跟踪时绘制临时形体
        /// </summary>
        public override void Draw_Temp(Graphics g)
        {
            // Above 10000 points only the bounding rectangle, moved by the pending edit, is drawn
            // while dragging, because for large shapes the real points are transformed only at
            // Edit_End.
            if (pointCount > 10000)
            {
                drawTmpBigData(g, Pens.Blue);
            }
            else
            {
                drawPolylines(g, Pens.Blue, vertices);
            }
        }


        /// <summary>
        /// 绘制临时的大数据
        /// </summary>
        private void drawTmpBigData(Graphics g, Pen pen)
        {
            long time0 = DateTime.Now.Ticks;
            //绘制临时边界
            List<List<LorderiaPoint>> tmpBigData = new List<List<LorderiaPoint>>();
            List<LorderiaPoint> tmpBound = new List<LorderiaPoint>();
            // Five corners with the first repeated at the end, so DrawLines closes the rectangle.
            tmpBound.Add(new LorderiaPoint(LeftBound, DownBound));
            tmpBound.Add(new LorderiaPoint(LeftBound, UpBound));
            tmpBound.Add(new LorderiaPoint(RightBound, UpBound));
            tmpBound.Add(new LorderiaPoint(RightBound, DownBound));
            tmpBound.Add(new LorderiaPoint(LeftBound, DownBound));
            tmpBigData.Add(tmpBound);

            // editProcssData applies the current edit to this rectangle copy only; the stored
            // bounds and vertices stay as they were at Edit_Start.
            editProcssData(tmpBigData);   //修正编辑过程中线段的位置

            drawPolylines(g, pen, tmpBigData);
            long time1 = DateTime.Now.Ticks;
        }


        /// <summary>
        /// 绘制最终形体
        /// </summary>
        public override void Draw_Final(Graphics g)
        {
            long time0 = DateTime.Now.Ticks;
            //线条绘制
            drawPolylines(g, this.DrawPenColor, vertices);

            //编辑状态下，每次显示前生成填充数据
            if (vertices != null)
            {
                // Hatch data is recomputed by CDrawEx.UpdateLoadedData only when IsCalHatchDate is
                // set, and the flag is then cleared so later redraws reuse HatchPointData.
                if (this.PatternDataList.Count > 0)
                {
                    if (this.IsCalHatchDate)
                    {
                        CDrawEx.UpdateLoadedData(m_view, this, this.PatternDataList, this.HatchPointData);
                        this.IsCalHatchDate = false;
                    }

                    // The flat hatch points are grouped into point lists that Draw_Hatch turns
                    // into path figures.
                    List<List<PointF>> allList = this.connectLinesF(this.HatchPointData);
                    Draw_Hatch(g, allList);
                }
                else
                {
                    // With no pattern the hatch path and points are emptied, which also removes
                    // hatch lines from hit testing and from the point lists sent to export.
                    this.GraphicsHatchPath.Reset();  //重置填充路径
                    this.HatchPointData.Clear();   //填充数据无效
                }
            }

            //显示完成后，垃圾回收
            if (pointCount > 10000)
            {
                // Large shapes create many temporary pixel lists per redraw; a collection is
                // forced after drawing them.
                GC.Collect(); //手动回收垃圾
            }

            long time1 = DateTime.Now.Ticks;
        }


        /// <summary>
        /// 绘制线段序列
        /// </summary>
        private void drawPolylines(Graphics g, Pen pen, List<List<LorderiaPoint>> polylineList)
        {
            // Points are converted to pixels through the view. A one-point polyline is drawn as a
            // filled square, since DrawLines needs two or more points.
            if (polylineList == null || polylineList.Count == 0)
            {
                return;
            }

            //获取画笔颜色
            SolidBrush brush = new SolidBrush(pen.Color);

            //遍历当前形体内所有线段
            foreach (List<LorderiaPoint> polyline in polylineList)
            {
                if (polyline != null && polyline.Count > 0)
                {
                    if (polyline.Count == 1)
                    {
                        //当前点
                        float px = m_view.GetPixelFromValueX(polyline[0].X);
                        float py = m_view.GetPixelFromValueY(polyline[0].Y);
                        float rLength = 4;
                        // The square has sides of 4 pixels centred on the point; a point at pixel
                        // (100,50) fills from (98,48) to (102,52).
                        g.FillRectangle(brush, px - rLength / 2, py - rLength / 2, rLength, rLength);
                    }
                    else
                    {
                        List<PointF> lineList = new List<PointF>();
                        foreach (LorderiaPoint pt in polyline)
                        {
                            PointF current = new PointF(m_view.GetPixelFromValueX(pt.X), m_view.GetPixelFromValueY(pt.Y));
                            lineList.Add(current);
                        }
                        g.DrawLines(pen, lineList.ToArray());
                    }
                }
            }
        }


        /// <summary>
        /// 组内绘制填充图案
        /// </summary>
        private void Draw_Hatch(Graphics g, List<List<PointF>> allList)
        {
            long time0 = DateTime.Now.Ticks;

            // The path is rebuilt from scratch on each draw and kept in pixel coordinates, which
            // IsCursorOnEntity relies on when it measures the cursor against path points.
            this.GraphicsHatchPath.Reset();

            foreach (List<PointF> pointList in allList)
            {
                List<PointF> screenPt = new List<PointF>();
                foreach (PointF pt in pointList)
                {
                    PointF pfTemp = new PointF(m_view.GetPixelFromValueX(pt.X), m_view.GetPixelFromValueY(pt.Y));
                    screenPt.Add(pfTemp);
                }

                // Each point list becomes its own figure so separate lists are not joined; lists
                // with fewer than two points add nothing.
                this.GraphicsHatchPath.StartFigure();
                //绘制线
                if (screenPt.Count == 2)
                {
                    this.GraphicsHatchPath.AddLine(screenPt[0], screenPt[1]);
                }
                else if (screenPt.Count > 2)
                {
                    this.GraphicsHatchPath.AddLines(screenPt.ToArray());
                }
            }

            g.DrawPath(this.DrawPenColor, this.GraphicsHatchPath); //绘制路径

            long time1 = DateTime.Now.Ticks;
        }


        public override int Edit_Start()
        {
            //大数据保存的数据点
            if (pointCount <= 10000)
            {
                // Snapshot only when pointCount is at most 10000; larger shapes keep no copy and
                // are transformed once in Edit_End.
                tempEditPointList = new List<List<PointF>>(vertices.Count);
                for (int i = 0; i < vertices.Count; i++)
                {
                    List<PointF> polyline = new List<PointF>(vertices[i].Count);
                    foreach (LorderiaPoint pt in vertices[i])
                    {
                        polyline.Add(new PointF(pt.X, pt.Y));
                    }
                    tempEditPointList.Add(polyline);
                }
            }
            // Stored so the rotation made during this edit can later be derived as a difference.
            tmpAngle = m_nlogoAngle;//记录临时角度值
            //执行旧版本的操作
            base.Edit_Start();

            return 0;
        }


        public override int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            // Records the mode, reference point and factors so editProcssData can replay this
            // scale for large shapes.
            editMode = 1; //缩放模式
            tmpEditPoint = new PointF((float)ptRefrence.x, (float)ptRefrence.y); //记录临时基准点
            tmpScale = new PointF((float)fScaleX, (float)fScaleY);

            //大数据不算
            if (pointCount <= 10000)
            {
                //数据还原
                for (int i = 0; i < tempEditPointList.Count; i++)
                {
                    for (int j = 0; j < tempEditPointList[i].Count; j++)
                    {
                        // Each call scales from the snapshot, not from the current points, so the
                        // factors are relative to the shape at Edit_Start. Example: reference
                        // (0,0), snapshot point (2,3), factors 2 and 0.5 give (4,1.5).
                        vertices[i][j].X = (float)(ptRefrence.x + (tempEditPointList[i][j].X - ptRefrence.x) * fScaleX);
                        vertices[i][j].Y = (float)(ptRefrence.y + (tempEditPointList[i][j].Y - ptRefrence.y) * fScaleY);
                    }
                }
            }

            return 0;
        }


        /// <summary>
        /// 执行平移处理
        /// </summary>
        public override int Edit_DoPan(double fDeltaX, double fDeltaY)
        {
            editMode = 2; //平移模式
            // The deltas are the total offset since Edit_Start, recorded for replay by
            // editProcssData.
            tmpEditPoint.X = (float)(fDeltaX);  //平移偏移量
            tmpEditPoint.Y = (float)(fDeltaY);

            //大数据不算
            if (pointCount <= 10000)
            {
                for (int i = 0; i < tempEditPointList.Count; i++)
                {
                    for (int j = 0; j < tempEditPointList[i].Count; j++)
                    {
                        // Offset is applied to the snapshot, so the latest call fully defines the
                        // result; example: snapshot (1,1) with delta (3,-2) gives (4,-1).
                        vertices[i][j].X = tempEditPointList[i][j].X + (float)fDeltaX;
                        vertices[i][j].Y = tempEditPointList[i][j].Y + (float)fDeltaY;
                    }
                }
            }

            return 0;
        }


        /// <summary>
        /// 执行旋转处理
        /// </summary>
        public override int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {
            editMode = 3; //旋转模式
            tmpEditPoint.X = (float)ptReference.x;  //旋转基点
            tmpEditPoint.Y = (float)ptReference.y;

            // Base rotation start and end calls bracket the per-point rotation and the angle
            // update.
            base.Edit_DoRotate_Start(ptReference, fAngle);

            //大数据不算
            if (pointCount <= 10000)
            {
                for (int i = 0; i < tempEditPointList.Count; i++)
                {
                    for (int j = 0; j < tempEditPointList[i].Count; j++)
                    {
                        // Each point is rotated about ptReference from its snapshot copy into the
                        // live point.
                        base.Edit_DoRotate_LorderiaPoint(vertices[i][j], tempEditPointList[i][j], ptReference, fAngle);
                    }
                }
            }
            // fAngle is the total rotation since Edit_Start, so the stored angle is the start
            // angle plus it; editProcssData later takes the difference back out for large shapes.
            m_nlogoAngle = tmpAngle + (float)fAngle;
            base.Edit_DoRotate_End();

            return 0;
        }


        /// <summary>
        /// 执行关键点编辑模式中处理
        /// </summary>
        public override int Edit_DoProximityPoint(int nProximityPoint, PointVal_t ptReference, double fDeltaX, double fDeltaY)
        {

            return 0;
        }


        public override int Edit_End()
        {
            //大数据不算
            if (pointCount <= 10000)
            {
                // Small shapes already hold their final points, so only the snapshot is dropped.
                tempEditPointList.Clear();
            }
            else   //大数据处理
            {
                // Large shapes now get the last recorded scale, pan or rotation applied once to
                // the real points.
                editProcssData(vertices);
            }

            base.Edit_End(); //脏操作
            return 0;
        }

        //旋转用时测试------------------------------------
        private void rotatoTimeTest()
        {
            List<List<PointF>> tempEditPointList = new List<List<PointF>>(vertices.Count);
            for (int i = 0; i < vertices.Count; i++)
            {
                List<PointF> polyline = new List<PointF>(vertices[i].Count);
                foreach (LorderiaPoint pt in vertices[i])
                {
                    polyline.Add(new PointF(pt.X, pt.Y));
                }
                tempEditPointList.Add(polyline);
            }


            long time0 = DateTime.Now.Ticks;
            PointVal_t ptReference = new PointVal_t(10, 10);
            double fAngle = 30;
            int ptNum = 0; //测试



            double rad = fAngle * Math.PI / 180;
            double cosValue = Math.Cos(rad);
            double sinValue = Math.Sin(rad);

            for (int k = 0; k < 10; k++)
            {
                for (int i = 0; i < tempEditPointList.Count; i++)
                {
                    for (int j = 0; j < tempEditPointList[i].Count; j++)
                    {
                        base.Edit_DoRotate_LorderiaPoint(vertices[i][j], tempEditPointList[i][j], cosValue, sinValue);
                        ptNum++;
                    }
                }
            }
            long time1 = DateTime.Now.Ticks;

            Console.WriteLine("旋转用时" + (time1 - time0).ToString() + " 个数" + ptNum.ToString());

        }


        //大数据编辑操作
        private void editProcssData(List<List<LorderiaPoint>> polylineList)
        {
            // Applies the last recorded edit directly to the given points, changing them in place;
            // running it twice on the same points applies the edit twice.
            if (polylineList == null || polylineList.Count == 0)
            {
                return;
            }

            //缩放
            if (editMode == 1)
            {
                foreach (List<LorderiaPoint> polyline in polylineList)
                {
                    // Empty polylines are left untouched in every mode.
                    if (polyline != null && polyline.Count > 0)
                    {
                        foreach (LorderiaPoint pt in polyline)
                        {
                            // Scales about tmpEditPoint; example reference (1,1), factors 2 and 3,
                            // point (2,2) gives (3,4).
                            pt.X = (float)(tmpEditPoint.X + (pt.X - tmpEditPoint.X) * tmpScale.X);
                            pt.Y = (float)(tmpEditPoint.Y + (pt.Y - tmpEditPoint.Y) * tmpScale.Y);
                        }
                    }
                }
            }

            //平移
            if (editMode == 2)
            {
                foreach (List<LorderiaPoint> polyline in polylineList)
                {
                    if (polyline != null && polyline.Count > 0)
                    {
                        foreach (LorderiaPoint pt in polyline)
                        {
                            // tmpEditPoint holds the total pan offset in this mode, added once to
                            // each point.
                            pt.X += tmpEditPoint.X;
                            pt.Y += tmpEditPoint.Y;
                        }
                    }
                }
            }


            //旋转
            if (editMode == 3)
            {
                //计算角度
                double rad = (m_nlogoAngle - tmpAngle) * Math.PI / 180;
                // Rotation is the degrees gained since Edit_Start, converted to radians; example
                // start angle 10, current 30 rotates by 20 degrees about tmpEditPoint.
                double cosValue = Math.Cos(rad);
                double sinValue = Math.Sin(rad);
                PointVal_t ptReference = new PointVal_t(tmpEditPoint.X, tmpEditPoint.Y);

                foreach (List<LorderiaPoint> polyline in polylineList)
                {
                    if (polyline != null && polyline.Count > 0)
                    {
                        foreach (LorderiaPoint pt in polyline)
                        {
                            base.Edit_DoRotate_LorderiaPoint(pt, pt, ptReference, cosValue, sinValue);
                        }
                    }
                }
            }
        }


        public override void Edit_SetRotate(PointVal_t ptReference, double fAngle)
        {
            if (vertices != null && vertices.Count > 0)
            {
                // Converts degrees to radians once and rotates every point in place about
                // ptReference.
                double rad = fAngle * Math.PI / 180;
                double cosValue = Math.Cos(rad);
                double sinValue = Math.Sin(rad);

                foreach (List<LorderiaPoint> polyline in vertices)
                {
                    if (polyline != null)
                    {
                        foreach (LorderiaPoint pt in polyline)
                        {
                            base.Edit_DoRotate_LorderiaPoint(pt, pt, ptReference, cosValue, sinValue);
                        }
                    }
                }
            }

            m_nlogoAngle += (float)fAngle;
            // The stored angle is reduced with the C# remainder, which keeps the sign: 350 plus 20
            // gives 10, while -30 stays -30.
            m_nlogoAngle = m_nlogoAngle % 360;
            base.Edit_SetRotate(ptReference, fAngle);
        }


        public override int Edit_DoContrac_Expand(float fDelta)
        {
            // ClipperOffSet builds offset contours at distance fDelta from the current polylines;
            // they are computed before the old polylines are cleared and then replace them.
            List<List<LorderiaPoint>> newPolylineList = this.ClipperOffSet(vertices, fDelta);

            vertices.Clear();
            foreach (List<LorderiaPoint> polyline in newPolylineList)
            {
                // A copy of the first point is appended so every offset contour ends where it starts.
                // Example: A,B,C becomes A,B,C,A.
                polyline.Add(new LorderiaPoint(polyline[0].X, polyline[0].Y));
                vertices.Add(polyline); //保证闭合
            }

            return 0;
        }

        //图形内偏移测试
        private int offsetTest(float fDelta)
        {
            try
            {
                float width = (float)(this.RightBound - this.LeftBound);
                float height = (float)(this.UpBound - this.DownBound);
                float cx = (float)(this.RightBound + this.LeftBound) / 2;
                float cy = (float)(this.UpBound + this.DownBound) / 2;
                float r = (Math.Min(width, height) / 2);

                int num = (int)(r / fDelta);
                List<List<LorderiaPoint>> tmpOriginal = new List<List<LorderiaPoint>>();
                for (int k = 1; k < num; k++)
                {
                    foreach (List<LorderiaPoint> polyline in this.vertices)
                    {
                        List<LorderiaPoint> tmpVertices = new List<LorderiaPoint>();
                        foreach (LorderiaPoint pt in polyline)
                        {
                            LorderiaPoint tmpPt = new LorderiaPoint();
                            if (pt.X > cx)
                            {
                                tmpPt.X = pt.X - fDelta * k;
                            }
                            else
                            {
                                tmpPt.X = pt.X + fDelta * k;
                            }

                            if (pt.Y > cy)
                            {
                                tmpPt.Y = pt.Y - fDelta * k;
                            }
                            else
                            {
                                tmpPt.Y = pt.Y + fDelta * k;
                            }
                            tmpVertices.Add(tmpPt);
                        }
                        tmpOriginal.Add(tmpVertices);
                    }
                }

                this.vertices.AddRange(tmpOriginal);
            }
            catch (Exception error_msg)
            {
                System.Windows.Forms.MessageBox.Show(error_msg.ToString());
            }

            return 0;
        }


        /// <summary>
        /// 绘制关键点（仅在编辑模式下绘制）
        /// </summary>
        public override void DrawProximityPoints(Graphics g)
        {
            //不显示
            bProximityPoints = false;


            if (bProximityPoints)
            {
                ArrayList list = new ArrayList();
                list = ADDProximityPoint(list);
                ArrayList screenList = m_view.ToPixelFFromValue_LORDERIAPointEX(ref list);
                base.DrawProximityPoints(g, ref screenList);
            }
        }


        /// <summary>
        /// 增加关键点优化
        /// </summary>
        /// <param name="proximityList"></param>
        /// <returns></returns>
        public override ArrayList ADDProximityPoint(ArrayList proximityList)
        {
            // Returns the given list emptied, so the logo offers no key points.
            proximityList.Clear();
            return proximityList;
        }


        #region 外部使用方法

        /// <summary>
        /// Exposes the list FindExtents clears and refills; assigning a new list replaces the one
        /// it writes into.
        /// </summary>
        public List<double> BoundMaxMin
        {
            get { return boundMaxMin; }
            set { boundMaxMin = value; }
        }


        /// <summary>
        /// 查询形体范围
        /// </summary>
        /// <returns>成功为True, 失败为False</returns>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            if (vertices != null && vertices.Count > 0)
            {
                // Min and max start from the first point of the first polyline, so vertices[0]
                // must hold at least one point.
                entityLowerLeftPt.X = vertices[0][0].X;
                entityLowerLeftPt.Y = vertices[0][0].Y;

                entityUpperRightPt.X = vertices[0][0].X;
                entityUpperRightPt.Y = vertices[0][0].Y;


                foreach (List<LorderiaPoint> polyline in vertices)
                {
                    if (polyline != null)
                    {
                        foreach (LorderiaPoint pt in polyline)
                        {
                            // Widens the box over every point of every non-null polyline. Example:
                            // points (1,5) and (4,2) give lower-left (1,2) and upper-right (4,5).
                            entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, pt.X);
                            entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, pt.Y);

                            entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, pt.X);
                            entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, pt.Y);
                        }
                    }
                }

                double maxX = entityUpperRightPt.X;
                double minX = entityLowerLeftPt.X;
                double maxY = entityUpperRightPt.Y;
                double minY = entityLowerLeftPt.Y;


                // Width and height come from the same box; in the example above both are 3.
                m_nWidth = (float)(entityUpperRightPt.X - entityLowerLeftPt.X);
                m_nHeight = (float)(entityUpperRightPt.Y - entityLowerLeftPt.Y);
                //线段序列的//旋转框对于当前旋转角度的边界
                boundMaxMin.Clear();
                // Order is maxX, minX, maxY, minY.
                boundMaxMin.Add(maxX);
                boundMaxMin.Add(minX);
                boundMaxMin.Add(maxY);
                boundMaxMin.Add(minY);
                //留作备用
                LeftBound = minX;
                RightBound = maxX;
                UpBound = maxY;
                DownBound = minY;

                // The anchor is recomputed from the bounds just stored, so it follows every
                // extents refresh.
                RefreshLocationSystem();
            }

            //没有线段，返回false
            return (vertices.Count > 0);
        }


        /// <summary>
        /// 获得对象的定位点坐标
        /// </summary>
        /// <returns></returns>
        public override LORDERIAPointEx GetLocationPoint()
        {
            // Uses the base LocationX, LocationY and LocationZ, not the NewLocation anchor
            // computed by RefreshLocationSystem.
            return new LORDERIAPointEx() { X = LocationX, Y = LocationY, Z = LocationZ };
        }


        /// <summary>
        /// 返回实体的角度
        /// </summary>
        /// <returns>旋转角度</returns>
        public override double GetShapeAngle()
        {
            // Reports 0 whatever the logo angle; the logo's rotation is held in m_nlogoAngle.
            return 0;
        }


        /// <summary>
        /// 判断光标是否落在实体上
        /// </summary>
        /// <param name="ptCursor"></param>
        public override bool IsCursorOnEntity(PointVal_t ptCursor)
        {
            // The whole test runs in pixels: the cursor is converted to screen coordinates and
            // compared with the view's fError tolerance.
            double nError = m_view.fError;

            //当前光标点转换为屏幕坐标
            PointVal_t pxPointCursor = new PointVal_t();
            pxPointCursor.x = m_view.GetPixelFromValueX(ptCursor.x);
            pxPointCursor.y = m_view.GetPixelFromValueY(ptCursor.y);

            //大数据直接计算边界
            if (pointCount + this.GraphicsHatchPath.PointCount > 10000)
            {
                // When outline and hatch points together exceed 10000, only the bounding rectangle
                // is tested. Screen Y grows downward, so UpBound maps to the smaller pixel y and
                // the test is top < y < bottom.
                float left = m_view.GetPixelFromValueX(LeftBound);
                float right = m_view.GetPixelFromValueX(RightBound);
                float top = m_view.GetPixelFromValueY(UpBound);     //正好相反
                float bottom = m_view.GetPixelFromValueY(DownBound);   //和窗口坐标方向一直
                //与边界的关系  
                if (pxPointCursor.x > left && pxPointCursor.x < right && pxPointCursor.y < bottom && pxPointCursor.y > top)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            LORDERIAPointEx lstXPoint = new LORDERIAPointEx(pxPointCursor.x, pxPointCursor.y);


            if (vertices != null && vertices.Count > 0)
            {
                double x1, y1, x2, y2; //用于求实体像素坐标	
                //遍历所有线段
                foreach (List<LorderiaPoint> polyline in vertices)
                {
                    //遍历当前线段内所有直线段
                    for (int j = 0; j < polyline.Count - 1; j++)
                    {
                        // Each pair of neighbouring points forms a segment; the cursor hits when
                        // its pixel distance to any segment is below the tolerance, and the first
                        // hit returns at once.
                        x1 = m_view.GetPixelFromValueX(polyline[j].X);
                        y1 = m_view.GetPixelFromValueY(polyline[j].Y);
                        x2 = m_view.GetPixelFromValueX(polyline[j + 1].X);
                        y2 = m_view.GetPixelFromValueY(polyline[j + 1].Y);

                        //检测点是否在直线段上
                        double dDistance = CDrawEx.dis_ptoline(x1, y1, x2, y2, lstXPoint.X, lstXPoint.Y);
                        if (dDistance < nError)
                        {
                            return true;
                        }
                    }
                }
            }

            //根据路径判定线段位置（属于外部直线了）
            if (this.GraphicsHatchPath.PointCount > 0)
            {
                double tempX = m_view.GetPixelFromValueX(ptCursor.x);
                double tempY = m_view.GetPixelFromValueY(ptCursor.y);
                PointF[] hatchArray = new PointF[this.GraphicsHatchPath.PointCount];
                // The path is already in pixels from Draw_Hatch, so its points are compared
                // without conversion.
                hatchArray = this.GraphicsHatchPath.PathPoints;

                // Path points are taken two at a time as separate segments (0-1, 2-3, ...),
                // matching hatch lines made of two points; with an odd count the last point is
                // ignored.
                for (int i = 0; i < hatchArray.Length - 1; i += 2)
                {
                    double dDistance = CDrawEx.dis_ptoline(hatchArray[i].X, hatchArray[i].Y, hatchArray[i + 1].X, hatchArray[i + 1].Y, tempX, tempY);
                    //确定点到直线的距离...
                    if (dDistance < nError)
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// 判断形体是否在矩形内
        /// </summary>
        public override bool IsRectangleOnEntity(RectangleF rect)
        {
            //大数据没有做快速文字算法
            foreach (List<LorderiaPoint> polyline in vertices)
            {
                // Works in world coordinates on the rectangle as given: a segment counts when
                // either end lies inside, or when RSIntersection reports that it crosses the
                // rectangle. Top is the smaller Y, as RectangleF defines it.
                for (int j = 0; j < polyline.Count - 1; j++)
                {
                    //右边矩形
                    double x1 = polyline[j].X; ;
                    double y1 = polyline[j].Y;
                    double x2 = polyline[j + 1].X; ;
                    double y2 = polyline[j + 1].Y;

                    if (x1 >= rect.Left && x1 <= rect.Right && y1 <= rect.Bottom && y1 >= rect.Top
                        || x2 >= rect.Left && x2 <= rect.Right && y2 <= rect.Bottom && y2 >= rect.Top)
                    {
                        return true;
                    }

                    if (RSIntersection(rect, polyline[j], polyline[j + 1]))
                    {
                        return true;
                    }
                }
            }

            //填充数据判定
            if (this.HatchPointData.Count > 0)
            {
                // Hatch data is read as consecutive point pairs, each pair one segment, with the
                // same end-point and crossing tests as the outline.
                for (int i = 0; i < this.HatchPointData.Count - 1; i += 2)
                {
                    //右边矩形
                    double x1 = this.HatchPointData[i].X; ;
                    double y1 = this.HatchPointData[i].Y;
                    double x2 = this.HatchPointData[i + 1].X; ;
                    double y2 = this.HatchPointData[i + 1].Y;

                    if (x1 >= rect.Left && x1 <= rect.Right && y1 <= rect.Bottom && y1 >= rect.Top
                        || x2 >= rect.Left && x2 <= rect.Right && y2 <= rect.Bottom && y2 >= rect.Top)
                    {
                        return true;
                    }

                    if (RSIntersection(rect, this.HatchPointData[i], this.HatchPointData[i + 1]))
                    {
                        return true;
                    }
                }
            }                  

            return false;
        }


        public override void ResourceCollectBack()
        {
            //旋转的动作文件复制
            string newActionFilePath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase
                    + @"Data\" + this.GetID().ToString() + System.IO.Path.GetExtension(stActionFilePath);
            // The copy sits in the Data folder under the application base, named by the entity ID
            // plus the original extension; ID 7 with a .txt file gives Data\7.txt.
            GlobalManager.FileProcess.FileCopy(stActionFilePath, newActionFilePath);

            stActionFilePath = newActionFilePath;

            base.ResourceCollectBack();
        }

        public override void ResourceRestore()
        {
            base.ResourceRestore();
        }

        public override void ResourceDestory()
        {
            // Drops both point lists; methods that iterate vertices need new points before they
            // are called again.
            Vertices = null;
            vertices = null;
        }

        #endregion


        #region 其他方法

        public override string GetPropertyType()
        {
            // Property type reported to the property editor.
            return "Logo";
        }

        public override string GetShapeName()
        {
            // With a non-empty shape name, the name and the resource text are joined by an
            // underscore; otherwise only the resource text is returned.
            if (this.ShapeName != null && this.ShapeName != "")
            {
                return this.ShapeName + "_" + ZoomCtrlResource._19;
            }
            return ZoomCtrlResource._19;
        }


        [System.ComponentModel.Browsable(false)]
        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                // Wraps the local point, created empty in the constructor, in a read-only object.
                return new LorderiaPointReadOnly(m_LocalPoint); //Logo中的没有点
            }
        }

        public override int UDMGenBin(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            int nResult = 0;

            // With bMarkOutLineFirst the outline is written before the hatch, otherwise after it.
            // Callers set nUDMIndex and nUDMIndexHatch to 0 before a fresh write; a negative index
            // writes nothing for that part.
            if (bMarkOutLineFirst)
            {
                // A repeat count above 1 wraps each part between Gen_RecycleHead and a closing
                // record carrying that count; 1 or less writes each part once with no loop
                // records.
                if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {
                    if (this.OutLine)
                    {
                        // Index 0 starts from the first polyline; a positive index means an
                        // earlier call stopped at a full buffer after that many polylines, and
                        // PointToPolyLine2 continues from there.
                        if (0 == nUDMIndex)
                        {
                            uint number = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            noffset = (uint)theUDM.Gen_RecycleHead(number, RECYCLE_TYPE_OUTLINE);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            nResult = PointToPolyLine(ref theUDM);

                            //跳转比较节省资源
                            if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 10000)
                            {
                                theUDM.Gen_Jmp(noffset); //专门用于数据集循环。（没有延时阻塞）
                            }
                            else
                            {
                                theUDM.Gen_RecycleTail(RECYCLE_TYPE_OUTLINE, noffset, Addr);
                            }
                        }
                        else if (nUDMIndex > 0)
                        {
                            //得到此时写入  数据行数
                            uint number = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            noffset = (uint)theUDM.Gen_RecycleHead(number, RECYCLE_TYPE_OUTLINE);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            nResult = PointToPolyLine2(ref theUDM);

                            //回头跳 不能封零位
                            theUDM.Gen_RecycleTail(RECYCLE_TYPE_OUTLINE, noffset, Addr);
                        }

                        // -1 means the buffer filled; returning at once leaves the indexes where
                        // they stopped so a later call can resume.
                        if (-1 == nResult)   //数据索引行已满
                        {
                            return nResult;
                        }
                    }

                    // Hatch uses nUDMIndexHatch under the same rule: 0 starts
                    // GetHatchDataUDMGenBin, a positive value resumes with GetHatchDataUDMGenBin2.
                    if (this.HatchLine)
                    {
                        if (0 == nUDMIndexHatch)
                        {
                            //得到此时写入  数据行数
                            uint number = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            noffset = (uint)theUDM.Gen_RecycleHead(number, RECYCLE_TYPE_OUTLINE);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            nResult = GetHatchDataUDMGenBin(ref theUDM);
                            //回头跳 不能封零位
                            theUDM.Gen_RecycleTail(RECYCLE_TYPE_OUTLINE, noffset, Addr);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            uint number = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            noffset = (uint)theUDM.Gen_RecycleHead(number, RECYCLE_TYPE_OUTLINE);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            nResult = GetHatchDataUDMGenBin2(ref theUDM);

                            //回头跳 不能封零位
                            theUDM.Gen_RecycleTail(RECYCLE_TYPE_OUTLINE, noffset, Addr);
                        }

                        if (-1 == nResult)   //数据索引行已满
                        {
                            return nResult;
                        }
                    }
                }
                else
                {
                    if (this.OutLine)
                    {
                        if (0 == nUDMIndex)
                        {
                            nResult = PointToPolyLine(ref theUDM);
                        }
                        else if (nUDMIndex > 0)
                        {
                            nResult = PointToPolyLine2(ref theUDM);
                        }

                        if (-1 == nResult)   //数据索引行已满
                        {
                            return nResult;
                        }
                    }

                    if (this.HatchLine)
                    {
                        if (0 == nUDMIndexHatch)
                        {
                            nResult = GetHatchDataUDMGenBin(ref theUDM);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            nResult = GetHatchDataUDMGenBin2(ref theUDM);
                        }

                        if (-1 == nResult)   //数据索引行已满
                        {
                            return nResult;
                        }
                    }

                }
            }
            else
            {
                // Hatch-first order; the loop wrapping matches the branch above, with
                // Gen_RecycleTail closing every loop.
                if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
                {
                    if (this.HatchLine)
                    {
                        if (0 == nUDMIndexHatch)
                        {
                            //得到此时写入  数据行数
                            uint number = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            noffset = (uint)theUDM.Gen_RecycleHead(number, RECYCLE_TYPE_OUTLINE);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            nResult = GetHatchDataUDMGenBin(ref theUDM);
                            //回头跳 不能封零位
                            theUDM.Gen_RecycleTail(RECYCLE_TYPE_OUTLINE, noffset, Addr);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            uint number = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            noffset = (uint)theUDM.Gen_RecycleHead(number, RECYCLE_TYPE_OUTLINE);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            nResult = GetHatchDataUDMGenBin2(ref theUDM);

                            //回头跳 不能封零位
                            theUDM.Gen_RecycleTail(RECYCLE_TYPE_OUTLINE, noffset, Addr);
                        }

                        if (-1 == nResult)   //数据索引行已满
                        {
                            return nResult;
                        }
                    }

                    if (this.OutLine)
                    {
                        if (0 == nUDMIndex)
                        {
                            //得到此时写入  数据行数
                            uint number = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            noffset = (uint)theUDM.Gen_RecycleHead(number, RECYCLE_TYPE_OUTLINE);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            nResult = PointToPolyLine(ref theUDM);

                            //回头跳 不能封零位
                            theUDM.Gen_RecycleTail(RECYCLE_TYPE_OUTLINE, noffset, Addr);
                        }
                        else if (nUDMIndex > 0)
                        {
                            //得到此时写入  数据行数
                            uint number = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            noffset = (uint)theUDM.Gen_RecycleHead(number, RECYCLE_TYPE_OUTLINE);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            nResult = PointToPolyLine2(ref theUDM);

                            //回头跳 不能封零位
                            theUDM.Gen_RecycleTail(RECYCLE_TYPE_OUTLINE, noffset, Addr);
                        }

                        if (-1 == nResult)   //数据索引行已满
                        {
                            return nResult;
                        }
                    }

                }
                else
                {
                    if (this.HatchLine)
                    {
                        if (0 == nUDMIndexHatch)
                        {
                            nResult = GetHatchDataUDMGenBin(ref theUDM);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            nResult = GetHatchDataUDMGenBin2(ref theUDM);
                        }

                        if (-1 == nResult)   //数据索引行已满
                        {
                            return nResult;
                        }
                    }

                    if (this.OutLine)
                    {
                        if (0 == nUDMIndex)
                        {
                            nResult = PointToPolyLine(ref theUDM);
                        }
                        else if (nUDMIndex > 0)
                        {
                            nResult = PointToPolyLine2(ref theUDM);
                        }

                        if (-1 == nResult)   //数据索引行已满
                        {
                            return nResult;
                        }
                    }
                }
            }

            //恢复原值
            nUDMIndex = -1;
            // Both indexes end at -1, so calling again without resetting them to 0 writes nothing
            // and still returns 1.
            nUDMIndexHatch = -1;

            return 1;
        }

        /// <summary>
        /// 把数据转换为UDM（分组雕刻模式）
        /// </summary>
        /// <param name="theUDM"></param>
        /// <returns></returns>
        public override int UDMGroupGenBin(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            // Same ordering and resume rules as UDMGenBin, but the parts are written once with no
            // loop records.
            int nResult = 0;

            if (bMarkOutLineFirst)
            {
                if (this.OutLine)
                {
                    if (0 == nUDMIndex)
                    {
                        nResult = PointToPolyLine(ref theUDM);
                    }
                    else if (nUDMIndex > 0)
                    {
                        nResult = PointToPolyLine2(ref theUDM);
                    }

                    if (-1 == nResult)   //数据索引行已满
                    {
                        return nResult;
                    }
                }

                if (this.HatchLine)
                {
                    if (0 == nUDMIndexHatch)
                    {
                        nResult = GetHatchDataUDMGenBin(ref theUDM);
                    }
                    else if (nUDMIndexHatch > 0)
                    {
                        nResult = GetHatchDataUDMGenBin2(ref theUDM);
                    }

                    if (-1 == nResult)   //数据索引行已满
                    {
                        return nResult;
                    }
                }
            }
            else
            {
                if (this.HatchLine)
                {
                    if (0 == nUDMIndexHatch)
                    {
                        nResult = GetHatchDataUDMGenBin(ref theUDM);
                    }
                    else if (nUDMIndexHatch > 0)
                    {
                        nResult = GetHatchDataUDMGenBin2(ref theUDM);
                    }

                    if (-1 == nResult)   //数据索引行已满
                    {
                        return nResult;
                    }
                }

                if (this.OutLine)
                {
                    if (0 == nUDMIndex)
                    {
                        nResult = PointToPolyLine(ref theUDM);
                    }
                    else if (nUDMIndex > 0)
                    {
                        nResult = PointToPolyLine2(ref theUDM);
                    }

                    if (-1 == nResult)   //数据索引行已满
                    {
                        return nResult;
                    }
                }
            }

            //恢复原值
            nUDMIndex = -1;
            nUDMIndexHatch = -1;

            return 1;
        }

        /// <summary>
        /// 点坐标转多段线--END
        /// </summary>
        /// <param name="theUDM"></param>
        /// <returns></returns>
        private int PointToPolyLine(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            // Each non-empty polyline becomes one Gen_Polyline2D record and is counted in the
            // global UDM_Count and in nUDMIndex. Example: five polylines and a buffer that fills
            // after the third return -1 with nUDMIndex 3; PointToPolyLine2 then writes the fourth
            // and fifth. After the last polyline nUDMIndex is set to -1 and 1 is returned.
            if (vertices != null && vertices.Count > 0)
            {
                foreach (List<LorderiaPoint> polyline in vertices)
                {
                    if (polyline != null && polyline.Count > 0)
                    {
                        List<PointF> genPt = new List<PointF>();
                        foreach (LorderiaPoint pt in polyline)
                        {
                            genPt.Add(new PointF(pt.X, pt.Y));
                        }

                        theUDM.Gen_Polyline2D(genPt);

                        //统一累计
                        GlobalManager.UDM_BinSet.UDM_Count++;
                        //累计索引加
                        nUDMIndex++;

                        //数据行已满
                        if ((GlobalManager.UDM_BinSet.UDM_Count) == GlobalManager.UDM_BinSet.UDM_Length)
                        {
                            return -1;
                        }
                    }
                }
            }

            //恢复原来的值
            nUDMIndex = -1;

            return 1;
        }

        /// <summary>
        /// 点坐标转多段线--MIDDLE
        /// </summary>
        /// <param name="theUDM"></param>
        /// <returns></returns>
        private int PointToPolyLine2(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            // nIndex counts polylines passed. The first nUDMIndex non-empty ones were sent in an
            // earlier call.
            int nIndex = 0;

            if (vertices != null && vertices.Count > 0)
            {
                foreach (List<LorderiaPoint> polyline in vertices)
                {
                    if (polyline != null && polyline.Count > 0)
                    {
                        // With nUDMIndex 3, the first three non-empty polylines only advance
                        // nIndex; empty ones are skipped without counting, matching how
                        // PointToPolyLine counted them.
                        if (nIndex < nUDMIndex)
                        {
                            nIndex++;
                        }
                        else
                        {
                            List<PointF> genPt = new List<PointF>();
                            foreach (LorderiaPoint pt in polyline)
                            {
                                genPt.Add(new PointF(pt.X, pt.Y));
                            }

                            // On resume the count and buffer-full check work as in PointToPolyLine.
                            theUDM.Gen_Polyline2D(genPt);

                            GlobalManager.UDM_BinSet.UDM_Count++;
                            nUDMIndex++;
                            nIndex++;

                            if ((GlobalManager.UDM_BinSet.UDM_Count) == GlobalManager.UDM_BinSet.UDM_Length)
                            {
                                return -1;
                            }
                        }
                    }
                }
            }

            //恢复原来的值
            nUDMIndex = -1;

            return 1;
        }

        public override void ConventToPlt(System.IO.StreamWriter sw)
        {
            // Each polyline becomes one PLT text line, then the base class writes its part.
            if (vertices != null && vertices.Count > 0)
            {
                foreach (List<LorderiaPoint> polyline in vertices)
                {
                    if (polyline != null)
                    {
                        pointToStr(sw, polyline);
                    }
                }
            }
            base.ConventToPlt(sw); //父类函数
        }


        /// <summary>
        /// 将点集转换为PLT
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="pointList"></param>
        private void pointToStr(System.IO.StreamWriter sw, List<LorderiaPoint> pointList)
        {
            // Polylines with fewer than two points are skipped. Coordinates are multiplied by 40
            // and printed with the invariant culture, so the decimal point is always a dot; the
            // first point is a pen-up move and the rest pen-down. Example: (1,2),(3,4.5) gives
            // PU40,80;PD120,180;
            if (pointList == null || pointList.Count <= 1)
            {
                return;
            }

            //第一个点
            string plt = "PU" + (pointList[0].X * 40).ToString(CultureInfo.InvariantCulture) + "," + (pointList[0].Y * 40).ToString(CultureInfo.InvariantCulture) + ";";

            //第二个点开始
            for (int i = 1; i < pointList.Count; i++)
            {
                //第二个点开始
                plt += "PD" + (pointList[i].X * 40).ToString(CultureInfo.InvariantCulture) + "," + (pointList[i].Y * 40).ToString(CultureInfo.InvariantCulture) + ";";
            }

            //历遍完毕写一整行
            sw.WriteLine(plt);
        }


        /// <summary>
        /// 获取图形点集
        /// </summary>
        public override List<PointF> Get2DdataTo3DModel()
        {
            // Returns a flat list in which each pair of points is one segment; outline polylines
            // are split into neighbouring pairs, so A,B,C gives A,B,B,C, while hatch data is
            // appended as stored. The order follows bMarkOutLineFirst.
            List<PointF> theKidneyDataList = new List<PointF>();
            if (vertices == null || vertices.Count == 0)
            {
                return theKidneyDataList;
            }

            if (bMarkOutLineFirst)
            {
                //按顺序添加轮廓线和填充
                if (this.OutLine)
                {
                    foreach (List<LorderiaPoint> polyline in vertices)
                    {
                        if (polyline != null)
                        {
                            for (int i = 0; i < polyline.Count - 1; i++)
                            {
                                theKidneyDataList.Add(new PointF(polyline[i].X, polyline[i].Y));
                                theKidneyDataList.Add(new PointF(polyline[i + 1].X, polyline[i + 1].Y));
                            }
                        }
                    }
                }
                if (this.HatchLine)
                {
                    //按顺序添加轮廓线和填充
                    theKidneyDataList.AddRange(this.HatchPointData);
                }
            }
            else
            {
                //按顺序添加轮廓线和填充
                if (this.HatchLine)
                {
                    //按顺序添加轮廓线和填充
                    theKidneyDataList.AddRange(this.HatchPointData);
                }
                if (this.OutLine)
                {
                    foreach (List<LorderiaPoint> polyline in vertices)
                    {
                        if (polyline != null && polyline.Count > 1)
                        {
                            for (int i = 0; i < polyline.Count - 1; i++)
                            {
                                theKidneyDataList.Add(new PointF(polyline[i].X, polyline[i].Y));
                                theKidneyDataList.Add(new PointF(polyline[i + 1].X, polyline[i + 1].Y));
                            }
                        }
                    }
                }
            }

            return theKidneyDataList;
        }


        /// <summary>
        /// 刷新3维数据
        /// </summary>
        public override void RefreshDataFor3D()
        {
            //重新生成数据（内部已经有视图是否已经加载的判定）
            try
            {
                // Draw_Final is called with no Graphics; if it throws, the catch repeats only the
                // hatch data update so HatchPointData is current before the base refresh runs.
                this.Draw_Final(null);
            }
            catch
            {
                //大数据不计算了
                if (vertices != null)
                {
                    if (this.PatternDataList.Count > 0)
                    {
                        if (this.IsCalHatchDate)
                        {
                            CDrawEx.UpdateLoadedData(m_view, this, this.PatternDataList, this.HatchPointData);
                            this.IsCalHatchDate = false;
                        }
                    }
                    else
                    {
                        this.HatchPointData.Clear();   //填充数据无效
                    }
                }
            }
            base.RefreshDataFor3D();
        }


        public override void RefreshBound()
        {
            // The view bounds are refreshed before the base class refreshes its own.
            m_view.ReFresh_ZoomViewBound();
            base.RefreshBound();
        }


        public override LorderiaPoint GetFlyMarkFirstOnePenPosition()
        {
            // Returns a new default point rather than a point taken from the polylines.
            return new LorderiaPoint();
        }


        public override bool CompareShapeEquals(object obj)
        {
            // Reports every comparison as unequal, even with the same object.
            return false;
        }

        #region 坐标偏移相关

        /// <summary>
        /// 根据内部数据刷新定位系统
        /// </summary>
        public void RefreshLocationSystem()
        {
            //获取当前定位值
            switch (GlobalManager.HM_GlobalData._SystemParam.m_location)
            {
                // Picks the anchor from the stored bounds by the global location setting, using
                // edges for sides and midpoints for centres. Example: left 0, right 10, down 0, up
                // 4 gives (5,2) for CENTER and (10,4) for TOP_RIGHT; an unlisted value leaves the
                // anchor unchanged.
                case (int)LOCATION_ARERA.TOP_LEFT:
                    base.NewLocationX = (float)LeftBound;
                    base.NewLocationY = (float)UpBound;
                    break;
                case (int)LOCATION_ARERA.TOP_CENTER:
                    base.NewLocationX = (float)((LeftBound + RightBound) / 2);
                    base.NewLocationY = (float)UpBound;
                    break;
                case (int)LOCATION_ARERA.TOP_RIGHT:
                    base.NewLocationX = (float)RightBound;
                    base.NewLocationY = (float)UpBound;
                    break;
                case (int)LOCATION_ARERA.CENTER_LEFT:
                    base.NewLocationX = (float)LeftBound;
                    base.NewLocationY = (float)((UpBound + DownBound) / 2);
                    break;
                case (int)LOCATION_ARERA.CENTER:
                    base.NewLocationX = (float)((LeftBound + RightBound) / 2);
                    base.NewLocationY = (float)((UpBound + DownBound) / 2);
                    break;
                case (int)LOCATION_ARERA.CENTER_RIGHT:
                    base.NewLocationX = (float)RightBound;
                    base.NewLocationY = (float)((UpBound + DownBound) / 2);
                    break;
                case (int)LOCATION_ARERA.BOTTOM_LEFT:
                    base.NewLocationX = (float)LeftBound;
                    base.NewLocationY = (float)DownBound;
                    break;
                case (int)LOCATION_ARERA.BOTTOM_CENTER:
                    base.NewLocationX = (float)((LeftBound + RightBound) / 2);
                    base.NewLocationY = (float)DownBound;
                    break;
                case (int)LOCATION_ARERA.BOTTOM_RIGHT:
                    base.NewLocationX = (float)RightBound;
                    base.NewLocationY = (float)DownBound;
                    break;
            } //方位转换
        }


        /// <summary>
        /// 相对坐标偏移
        /// </summary>
        public void SetLocation(float dx, float dy)
        {
            //存储数据
            if (vertices != null && vertices.Count > 0)
            {
                // Moves every point of every non-empty polyline by the offset.
                foreach (List<LorderiaPoint> polyline in vertices)
                {
                    // Single-point polylines are moved by both SetLocation variants.
                    if (polyline != null && polyline.Count > 0)
                    {
                        foreach (LorderiaPoint pt in polyline)
                        {
                            pt.X += dx;
                            pt.Y += dy;
                        }
                    }
                }
            }

            //重新计算影响的数据
            m_view.ReFresh_ZoomViewBound();
            // Unlike SetLocation2, FindExtents is not called here; the anchor is recomputed from
            // whatever bounds are stored after the view refresh.
            RefreshLocationSystem();
        }

        /// <summary>
        /// 相对坐标偏移
        /// </summary>
        public void SetLocation2(float dx, float dy)
        {
            //存储数据
            if (vertices != null && vertices.Count > 0)
            {
                foreach (List<LorderiaPoint> polyline in vertices)
                {
                    if (polyline != null && polyline.Count > 0)
                    {
                        foreach (LorderiaPoint pt in polyline)
                        {
                            pt.X += dx;
                            pt.Y += dy;
                        }
                    }
                }
            }

            //重新计算影响的数据
            FindExtents(new LORDERIAPointEx(0, 0, 0), new LORDERIAPointEx(0, 0, 0));
            // The two points passed to FindExtents are scratch outputs; what matters is that the
            // bounds and size are recomputed before the anchor.
            RefreshLocationSystem();
        }


        /// <summary>
        /// 设置新的定位值
        /// </summary>
        public override void SetNewLocation(float m_locationX, float m_locationY, bool IsAbs)
        {
            float dx, dy;
            if (IsAbs)
            {
                // With IsAbs the arguments are the target anchor and the offset is target minus
                // current, e.g. anchor (5,2) and target (8,2) give dx 3, dy 0; otherwise the
                // arguments are already the offset.
                dx = m_locationX - this.NewLocationX;
                dy = m_locationY - this.NewLocationY;
            }
            else
            {
                dx = m_locationX;
                dy = m_locationY;
            }

            //设置相对偏移
            SetLocation(dx, dy);
            base.SetNewLocation(m_locationX, m_locationY, IsAbs);
        }

        #endregion

        #endregion

        #region logo there

        /// <summary>
        /// 获取所有边界点
        /// </summary>
        public override List<List<LorderiaPoint>> GetBoundaryPoints()
        {
            // Returns the live list, not a copy, so changes made by the caller move the shape
            // itself.
            return vertices;
        }



        /// <summary>
        /// 返回所有形体点
        /// </summary>
        public override List<List<LorderiaPoint>> GetShapePoints()
        {
            // Outline and hatch lists are combined in the order set by bMarkOutLineFirst; the
            // outline lists added are the live ones.
            List<List<LorderiaPoint>> allPolyline = new List<List<LorderiaPoint>>();

            if (bMarkOutLineFirst)
            {
                //按顺序添加轮廓线和填充
                if (this.OutLine)
                {
                    allPolyline.AddRange(GetBoundaryPoints());
                }
                if (this.HatchLine)
                {
                    //按顺序添加轮廓线和填充
                    allPolyline.AddRange(this.GetHatchPoints());
                }
            }
            else
            {
                //按顺序添加轮廓线和填充
                if (this.HatchLine)
                {
                    //按顺序添加轮廓线和填充
                    allPolyline.AddRange(this.GetHatchPoints());
                }
                if (this.OutLine)
                {
                    //按顺序添加轮廓线和填充
                    allPolyline.AddRange(GetBoundaryPoints());
                }
            }

            return allPolyline;
        }

        /// <summary>
        /// 重叠相减
        /// </summary>
        public void RemoveOverlaps()
        {
            //设置高精度 
            float overlapsWidth = (float)(Math.Max(RightBound - LeftBound, UpBound - DownBound));
            // Tolerance is one thousandth of the larger bound size, held between 0.001 and 0.1: a
            // size of 50 gives 0.05, 500 gives 0.5 and is cut to 0.1. The bounds must be current,
            // so FindExtents should have run after the last change.
            float error = overlapsWidth / 1000; //千分之一
            if (error < 0.001)
            {
                error = 0.001f;
            }
            if (error > 0.1)
            {
                error = 0.1f;
            }
            // The tolerance is set on ProcessPolyline before DeleteSamePolyline runs, and the
            // returned list replaces vertices.
            ProcessPolyline.error = error;
            vertices = ProcessPolyline.DeleteSamePolyline(vertices);
        }

        /// <summary>
        /// 每根线段收尾相连
        /// </summary>
        public void CloseAllPoly()
        {
            //设置高精度
            float overlapsWidth = (float)(Math.Max(RightBound - LeftBound, UpBound - DownBound));
            // Same tolerance rule as RemoveOverlaps, between 0.001 and 0.1.
            float error = overlapsWidth / 1000; //千分之一
            if (error < 0.001)
            {
                error = 0.001f;
            }
            if (error > 0.1)
            {
                error = 0.1f;
            }
            ProcessPolyline.error = error;
            // ClosePolyline receives vertices by reference, so it can change the polylines or
            // replace the list.
            ProcessPolyline.ClosePolyline(ref vertices);
        }

        #endregion
    }
}
