/*
 * Turns a triangle mesh into a height grid and drapes flat 2D drawing data onto that grid.
 * RefreshGrid reads the mesh as consecutive vertex triples and cuts it at Y levels gridGap apart.
 * It pairs the crossing points into segments, and buildGrid then samples every slice at X steps of
 * gridGap, keeping the highest Z; zMin marks grid points where no surface was hit. The grid and
 * its bounds are shared state for the projection methods, so RefreshGrid must run first, and
 * without a grid those methods skip the Z lookup. Depending on PasteStyle, points are first moved
 * in X or Y, either by surface-length wrapping from Centry2D or by cylinder-width scaling. They
 * then get a Z from a bilinear lookup in the grid, and the Cut variant instead splits polylines
 * where they leave the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenneLin.Algorithm
{
    /// <summary>
    /// 投影方法
    /// </summary>
    public class Projection
    {
        /// <summary>
        /// Grid bounds written by buildGrid: xMin/xMax span every slice segment end, yMin/yMax are
        /// the Y of the first and last slice, and zMin is the lowest Z among segment ends. zMin
        /// also serves as the floor value of grid points where no surface was found, and many tests
        /// below treat a Z within 0.001 of it as off the model.
        /// </summary>
        private float xMin = 0, xMax = 0, yMin = 0, yMax = 0, zMin = 0, zMax = 0;

        /// <summary>
        /// 网格间隙
        /// </summary>
        private float gridGap = 1.0f;

        /// <summary>
        /// 中心点坐标
        /// </summary>
        private System.Drawing.PointF centry2D = new System.Drawing.PointF();

        //端点与边界重合则防止出错
        private float leftBoundry = float.MaxValue, rightBoundry = float.MinValue, bottomBoundry = float.MaxValue, topBoundry = float.MinValue;

        /// <summary>
        /// Per grid row, the X distance between the first and last point whose Z differs from zMin,
        /// filled by get3DModelBoundaryList and read by twoToThreeCylinderX; a row with no such
        /// point gives 0.
        /// </summary>
        private List<float> xLenList = new List<float>();

        /// <summary>
        /// Per grid column, the Y distance between the first and last off-floor point, filled by
        /// get3DModelBoundaryList and read by twoToThreeCylinderY.
        /// </summary>
        private List<float> yLenList = new List<float>();

        /// <summary>
        /// Largest entry written to xLenList on the last boundary pass, taken over all rows.
        /// </summary>
        private float xlenMax = 0;

        /// <summary>
        /// Largest entry written to yLenList on the last boundary pass, taken over all columns.
        /// </summary>
        private float ylenMax = 0;

        /// <summary>
        /// Chooses the pipeline: Projection only sets Z, WrapX/WrapY/WrapXY first stretch
        /// coordinates along the surface, and CylinderX/CylinderY first scale them by row or column
        /// width.
        /// </summary>
        private ProjectionStyle pasteStyle = ProjectionStyle.Projection;

        /// <summary>
        /// Height grid indexed [row][column]: row r is slice r at Y near yMin + r * gridGap, and
        /// column c is at X = xMin + c * gridGap. It is null until RefreshGrid builds it, and every
        /// projection step checks for at least 4 rows before using it.
        /// </summary>
        private List<List<PointF3D>> gridPoint;


        /// <summary>
        /// 新的投影处理方法。由于原投影方法在贴圆柱时存在缺陷，此方法在针对大面积平面时比较合适。
        /// </summary>
        /// <param name="listPoint3D">待投影的三维坐标点</param>
        /// <param name="gap">投影间距</param>
        public bool RefreshGrid(List<PointF3D> listPoint3D, float gap)
        {
            #region 时间统计
            long nowTicks = System.DateTime.Now.Ticks;
            #endregion


            try
            {

                // A mesh needs at least one triangle; with fewer points the grid is cleared and
                // zMin reset to 0, so later projections skip the grid lookup.
                if (listPoint3D == null || listPoint3D.Count < 3)
                {
                    zMin = 0.0f;
                    gridPoint = null;
                    return false;
                }

                // The same gap sets both the slice spacing along Y and the sample spacing along X,
                // and every later grid-index conversion divides by it.
                gridGap = gap;

                // Each inner list is one Y slice holding segment end points in adjacent pairs, or
                // a two-point placeholder at that Y when the slice hit nothing.
                List<List<PointF3D>> resLineCutPoint = sliceShape(listPoint3D, gridGap);

                List<List<Line3D>> lineList = new List<List<Line3D>>();
                for (int i = 0; i < resLineCutPoint.Count; i++)
                {
                    List<Line3D> lineCutList = new List<Line3D>();
                    // Steps by two because each slice list holds whole segments as adjacent pairs,
                    // so its count is even.
                    for (int j = 0; j < resLineCutPoint[i].Count; j = j + 2)
                    {
                        // The ends are ordered along X, as buildGrid reads StartPoint.X as the
                        // lower end.
                        lineCutList.Add(new Line3D(resLineCutPoint[i][j], resLineCutPoint[i][j + 1], 0));
                    }
                    lineList.Add(lineCutList);
                }

                //将层分切的点构造成三维点网格
                gridPoint = buildGrid(lineList);
            }
            catch (Exception ex)
            {
                // Any exception during slicing is shown in a message box and reported as false;
                // gridPoint is only assigned after buildGrid returns, so it keeps its previous
                // value in that case.
                System.Windows.Forms.MessageBox.Show("Prohection Error 1" + ex.ToString());
                return false;
            }

            #region 时间统计
            long endTicks = System.DateTime.Now.Ticks;
            #endregion

            // True means no exception reached the handler above; buildGrid catches its own errors
            // and can still have produced a null grid, which callers see through GridPoint.
            return true;
        }


        /// <summary>
        /// 将二维数据投影到三维模型上
        /// </summary>
        /// <param name="layerList">待转换的分层数据</param>
        public void GetProjectionDataNew(ref List<Layer3D> layerList)
        {
            try
            {

                #region 时间统计
                long nowTicks = System.DateTime.Now.Ticks;
                #endregion




                //首先判断贴图方式是什么
                if (pasteStyle == ProjectionStyle.CylinderX || pasteStyle == ProjectionStyle.CylinderY)
                {
                    //则需要获得这样的参数
                    if (gridPoint != null && gridPoint.Count >= 4)
                    {
                        // Cylinder styles need the per-row and per-column off-floor widths,
                        // recomputed from the current grid on every call before any polyline is
                        // scaled.
                        get3DModelBoundaryList(gridPoint);  //获得一系列边界列表
                    }
                }


                //循环每一个层切数据
                foreach (Layer3D layer in layerList)
                {
                    foreach (ShapeDataOf3D shape in layer.ShapeList)
                    {
                        foreach (Polyline3D pl in shape.PolylineList)
                        {
                            //循环每一个线
                            //如果存在模型，则进行一一计算投影
                            if (gridPoint != null && gridPoint.Count >= 4)
                            {
                                // The helpers below rewrite the points of this vertex list, and
                                // the list is then assigned back to the polyline.
                                List<PointF3D> tmplist = pl.Vertices;
                                // Wrap styles move X and/or Y first, so the Z lookup below uses
                                // the wrapped position.
                                if (pasteStyle == ProjectionStyle.WrapX || pasteStyle == ProjectionStyle.WrapY || pasteStyle == ProjectionStyle.WrapXY)
                                {
                                    twoToThreeDataNoLoss(ref tmplist, gridPoint);
                                }
                                else if (pasteStyle == ProjectionStyle.CylinderX)
                                {
                                    twoToThreeCylinderX(ref tmplist, gridPoint);
                                }
                                else if (pasteStyle == ProjectionStyle.CylinderY)
                                {
                                    twoToThreeCylinderY(ref tmplist, gridPoint);
                                }

                                // Runs for every style, Projection included, and sets Z by
                                // bilinear lookup at the point's X and Y, which may have been
                                // moved above.
                                twoToThreeData(ref tmplist, gridPoint);
                                pl.Vertices = tmplist;
                            }
                        }
                    }
                }


                #region 时间统计
                long endTicks = System.DateTime.Now.Ticks;
                #endregion

            }
            catch (Exception ex)
            {
                // Errors are only shown; polylines processed before the failure keep their new
                // vertices.
                System.Windows.Forms.MessageBox.Show("Projection Error 3" + ex.ToString());
            }
        }

        /// <summary>
        /// 将二维数据投影到三维模型上。本方法将在原有二维模型基础上进行剪切采样
        /// </summary>
        /// <param name="layerList">待转换的分层数据</param>
        public void GetProjectionDataNewCut(ref List<Layer3D> layerList)
        {
            try
            {

                #region 时间统计
                long nowTicks = System.DateTime.Now.Ticks;
                #endregion

                //循环每一个层切数据
                foreach (Layer3D layer in layerList)
                {
                    foreach (ShapeDataOf3D shape in layer.ShapeList)
                    {
                        // Collects the pieces that replace this shape's polylines; a shape can end
                        // up with more or fewer polylines than it had.
                        List<Polyline3D> resPolylineList = new List<Polyline3D>();
                        foreach (Polyline3D pl in shape.PolylineList)
                        {
                            //循环每一个线
                            //如果存在模型，则进行一一计算投影
                            if (gridPoint != null && gridPoint.Count >= 4)
                            {
                                List<PointF3D> tmplist = pl.Vertices;
                                // Every style other than Projection goes through
                                // twoToThreeDataNoLoss here, which only moves coordinates for the
                                // Wrap styles; cylinder scaling is not applied on this path.
                                if (pasteStyle != ProjectionStyle.Projection)
                                {
                                    twoToThreeDataNoLoss(ref tmplist, gridPoint);
                                }

                                //将原model上被遮挡的部分删除掉。
                                List<Polyline3D> tmpPolylineList = twoToThreeDataCut(ref tmplist, gridPoint);
                                // The source vertices are dropped because the cut pieces replace
                                // this polyline.
                                pl.Vertices = null;
                                // Points that fall off the model are discarded, so a polyline that
                                // never touches the model contributes nothing.
                                resPolylineList.AddRange(tmpPolylineList);
                            }
                            else
                            {
                                // With no grid to cut against, the polyline stays as it is.
                                resPolylineList.Add(pl);
                            }
                        }

                        //去掉原有的多段线，添加新的Polylines
                        shape.ResourceDestory();
                        shape.AddPolylines(resPolylineList);
                    }
                }


                #region 时间统计
                long endTicks = System.DateTime.Now.Ticks;
                #endregion

            }
            catch (Exception ex)
            {

                System.Windows.Forms.MessageBox.Show("Projection Error 3" + ex.ToString());
            }
        }

        /// <summary>
        /// 将二维数据投影到三维模型上
        /// </summary>
        /// <param name="layerPoint2D">待转换的二维数据</param>
        /// <param name="gap">两点之间的距离</param>
        /// <returns></returns>
        public List<List<List<PointF3D>>> GetProjectionData(List<List<List<System.Drawing.PointF>>> layerPoint2D, float gap, ref List<Layer3D> layerList)
        {
            // The result mirrors the input: one entry per layer, each a flat list of the 3D
            // polylines from all shapes of that layer, while layerList receives the same data as
            // Layer3D objects.
            List<List<List<PointF3D>>> resLayerPoint3D = new List<List<List<PointF3D>>>();
            try
            {

                #region 时间统计
                long nowTicks = System.DateTime.Now.Ticks;
                #endregion

                // The caller's list is replaced, not appended to.
                layerList = new List<Layer3D>();

                foreach (List<List<System.Drawing.PointF>> layer in layerPoint2D)
                {
                    List<List<PointF3D>> layerPolylines3D = new List<List<PointF3D>>();

                    #region 构造分层数据结构

                    Layer3D newLayer = new Layer3D();

                    #endregion



                    foreach (List<System.Drawing.PointF> lines in layer)
                    {
                        #region
                        List<List<PointF3D>> shapePolyline = new List<List<PointF3D>>();
                        ShapeDataOf3D shape = new ShapeDataOf3D();
                        #endregion

                        // A one-point path cannot form a segment, so it is kept as a single point
                        // starting at Z 0 and projected directly.
                        if (lines.Count == 1)
                        {
                            #region 处理路径只有一个点的情况？？？？？？
                            List<PointF3D> tmpList = new List<PointF3D>();

                            tmpList.Add(new PointF3D(lines[0].X, lines[0].Y, 0));

                            if (gridPoint != null && gridPoint.Count >= 4)
                            {
                                // Only WrapXY wraps on this path; WrapX and WrapY get the plain Z
                                // lookup, and cylinder styles are not scaled.
                                if (pasteStyle == ProjectionStyle.WrapXY)
                                {
                                    twoToThreeDataNoLoss(ref tmpList, gridPoint);
                                }
                                twoToThreeData(ref tmpList, gridPoint);
                            }

                            shapePolyline.Add(tmpList);
                            #endregion
                        }
                        else
                        {

                            // Paths with two or more points are read as independent segments
                            // (points 0-1, 2-3 and so on); an odd point count throws on lines[i +
                            // 1], which the catch below reports.
                            for (int i = 0; i < lines.Count; i += 2)
                            {
                                #region 每两个点组成一条线段
                                //在线段上设置点，点间距为gap.
                                List<PointF3D> tmpList = Algorithms.LineToPointList(lines[i], lines[i + 1], gap, zMin);

                                //将每个平面上的点投影到三维模型上
                                if (gridPoint != null && gridPoint.Count >= 4)
                                {
                                    if (pasteStyle == ProjectionStyle.WrapXY)
                                    {
                                        twoToThreeDataNoLoss(ref tmpList, gridPoint);
                                    }

                                    // Runs whether or not wrapping moved the samples, giving every
                                    // sample its surface Z.
                                    twoToThreeData(ref tmpList, gridPoint);
                                }

                                //将完成投影转换的polygyon添加到列表中
                                shapePolyline.Add(tmpList);
                                #endregion
                            }
                        }


                        //将三维数据转成正确的顺序
                        shapePolyline = connectPolyline(shapePolyline);

                        #region 构造分层数据结构
                        // connectPolyline has already joined segments that meet end to start, so
                        // the shape gets one polyline per connected run.
                        shape.AddPolylines(shapePolyline);

                        layerPolylines3D.AddRange(shapePolyline);

                        newLayer.AddShape(shape);
                        #endregion
                    }
                    resLayerPoint3D.Add(layerPolylines3D);

                    #region 构造分层数据结构
                    layerList.Add(newLayer);
                    #endregion
                }
                #region 时间统计
                long endTicks = System.DateTime.Now.Ticks;
                #endregion

            }
            catch (Exception ex)
            {

                // Layers finished before an error are still returned, and layerList holds the
                // matching partial set.
                System.Windows.Forms.MessageBox.Show("Projection Error 3" + ex.ToString());
            }

            return resLayerPoint3D;
        }


        /// <summary>
        /// 将二维数据投影到三维模型上（为了处理线条只有一个点的情况，这种情况暂时不用这个方法来处理）
        /// </summary>
        /// <param name="listPoint2D">待转换的二维数据</param>
        /// <returns></returns>
        public List<List<List<PointF3D>>> GetProjectionData(List<List<System.Drawing.PointF>> listPoint2D)
        {
            // Each input point becomes its own one-point polyline, so the result is layers of
            // single-point lists rather than joined paths.
            List<List<List<PointF3D>>> resLayerPoint3D = new List<List<List<PointF3D>>>();
            try
            {
                //循环每一个层切数据
                foreach (List<System.Drawing.PointF> layer in listPoint2D)
                {
                    List<List<PointF3D>> layerPolylines3D = new List<List<PointF3D>>();

                    //循环每一个线
                    for (int i = 0; i < layer.Count; i++)
                    {
                        //将每一个点投影到模型上
                        List<PointF3D> pointList = new List<PointF3D>();

                        // Starts at the current zMin, which stays the point's Z if there is no
                        // grid.
                        pointList.Add(new PointF3D(layer[i].X, layer[i].Y, zMin));

                        //将每个平面上的点投影到三维模型上
                        if (gridPoint != null && gridPoint.Count >= 4)
                        {
                            // As in the other overload, only WrapXY is wrapped here.
                            if (pasteStyle == ProjectionStyle.WrapXY)
                            {
                                twoToThreeDataNoLoss(ref pointList, gridPoint);
                            }
                            twoToThreeData(ref pointList, gridPoint);
                        }
                        //将完成投影转换的polygyon添加到列表中
                        layerPolylines3D.Add(pointList);
                    }
                    resLayerPoint3D.Add(layerPolylines3D);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Projection Error 4" + ex.ToString());
            }
            return resLayerPoint3D;
        }

        /// <summary>
        /// 由于Polyline是按照逆时针排序的，转换为三维模型时，需要按照原始的顺序进行排序，用此方法进行移动改变Polyline的顺序
        /// </summary>
        /// <param name="polylineList">带排序的Polyline列表</param>
        /// <returns>排序完成的Polyline列表</returns>
        private List<List<PointF3D>> connectPolyline(List<List<PointF3D>> polylineList)
        {
            List<List<PointF3D>> resPolyline = new List<List<PointF3D>>();
            // Empty or null input gives an empty list rather than null.
            if (polylineList == null || polylineList.Count < 1)
            {
                return resPolyline;
            }
            List<PointF3D> newPolyline = new List<PointF3D>();

            // The first polyline seeds the current run; each later one either extends that run or
            // closes it and starts a new one.
            newPolyline.AddRange(polylineList[0]);

            // Join tolerance, compared against the XY gap only; Z is ignored.
            float distanceStep = 0.001f;

            for (int i = 0; i < polylineList.Count - 1; i++)
            {
                // E.g. segments (0,0)-(1,0), (1,0)-(2,0) and (5,0)-(6,0): the first two join into
                // (0,0),(1,0),(2,0), and the third starts a new run, giving two polylines.
                float x = polylineList[i][polylineList[i].Count - 1].X - polylineList[i + 1][0].X;
                float y = polylineList[i][polylineList[i].Count - 1].Y - polylineList[i + 1][0].Y;
                if (Math.Sqrt(x * x + y * y) < distanceStep)
                {
                    //相连接
                    for (int j = 1; j < polylineList[i + 1].Count; j++)
                    {
                        // Index 0 of the joined polyline is skipped because it duplicates the
                        // current run's last point.
                        newPolyline.Add(polylineList[i + 1][j]);
                    }
                }
                else
                {
                    resPolyline.Add(newPolyline);
                    newPolyline = new List<PointF3D>();
                    newPolyline.AddRange(polylineList[i + 1]);
                }
            }
            // The last run is never closed inside the loop, so it is added here.
            resPolyline.Add(newPolyline);

            return resPolyline;
        }


        //将网格调整为新的网格（只包含网格有交点的数据）
        private List<List<PointF3D>> checkGridLine()
        {
            // 先检查gridPoint是否满足顺序要求（由于添加第一条线问题，如果两个点高度一样，默认不进行排序）
            List<List<PointF3D>> gridPointLine = new List<List<PointF3D>>();
            // A missing or empty grid gives an empty list.
            if (gridPoint == null || gridPoint.Count == 0)
            {
                return gridPointLine;
            }


            //手动检查gridPoint中点高程顺序是否正确
            foreach (List<PointF3D> pntlist in gridPoint)
            {
                // Each row is a new list, but its entries are the same PointF3D objects as in
                // gridPoint, so changing their coordinates changes the grid too.
                List<PointF3D> tmpPntList = new List<PointF3D>();
                foreach (PointF3D pnt in pntlist)
                {
                    tmpPntList.Add(pnt);
                }
                gridPointLine.Add(tmpPntList);
            }
            return gridPointLine;
        }
        //将Line转为Point
        private List<List<PointF3D>> checkHorizontalLines(List<List<Line3D>> horizontalLines)
        {
            // Flattens all slices into one list of two-point lists, start then end, without
            // recording which slice each came from.
            List<List<PointF3D>> resLines = new List<List<PointF3D>>();
            for (int i = 0; i < horizontalLines.Count; i++)
            {
                for (int j = 0; j < horizontalLines[i].Count; j++)
                {
                    List<PointF3D> pList = new List<PointF3D>();
                    pList.Add(horizontalLines[i][j].StartPoint);
                    pList.Add(horizontalLines[i][j].EndPoint);
                    resLines.Add(pList);
                }
            }
            // The flattened result is also kept in silceLines.
            silceLines = resLines;
            return resLines;
        }
        #region XY坐标转坐标Z值

        /// <summary>
        /// 原始的逐点投影算法
        /// </summary>
        /// <param name="polyline"></param>
        /// <param name="gridPoint"></param>
        private void twoToThreeData(ref List<PointF3D> polyline, List<List<PointF3D>> gridPoint)
        {
            // Grid cells lie between adjacent points, so a row of n points has n - 1 cells; the
            // first row's length is used for all rows.
            int colNum = gridPoint[0].Count - 1;
            int rowNum = gridPoint.Count - 1;

            for (int i = 0; i < polyline.Count; i++)
            {
                PointF3D point = polyline[i];

                #region 二维坐标到对应网格坐标系的坐标转换
                // Fractional grid coordinates: the integer part picks the cell and the remainder
                // gives the position inside it.
                float dy = (point.Y - yMin) / gridGap;
                float dx = (point.X - xMin) / gridGap;
                #endregion

                #region 对应网格坐标系的坐标数值投影到三维坐标系的坐标数值
                // Points left of or below the grid, or at or beyond its last row or column line,
                // get zMin.
                if (dy >= 0 && dx >= 0)
                {
                    int r = (int)dy;
                    int c = (int)dx;

                    if (r < rowNum && c < colNum)
                    {
                        // xdis is the fractional offset between rows r and r + 1, and ydis the
                        // offset between columns c and c + 1.
                        float xdis = dy - r;
                        float ydis = dx - c;
                        float rightZValue = gridPoint[r + 1][c].Z;
                        float rightUpZValue = gridPoint[r + 1][c + 1].Z;
                        // A corner at the floor takes the value of its partner in the same row, so
                        // a model edge is not pulled down towards zMin inside a cell; only when
                        // both corners are on the floor does that row stay at zMin.
                        if (rightZValue - zMin < 0.001) rightZValue = rightUpZValue;
                        if (rightUpZValue - zMin < 0.001) rightUpZValue = rightZValue;
                        // Interpolates along X within row r + 1.
                        float rightAllZValue = rightZValue - ydis * (rightZValue - rightUpZValue);

                        float leftZValue = gridPoint[r][c].Z;
                        float leftUpZValue = gridPoint[r][c + 1].Z;
                        if (leftZValue - zMin < 0.001) leftZValue = leftUpZValue;
                        if (leftUpZValue - zMin < 0.001) leftUpZValue = leftZValue;
                        float leftAllZValue = leftZValue - ydis * (leftZValue - leftUpZValue);

                        // Then interpolates between the two rows. E.g. dy 2.25 and dx 3.5 with
                        // row-2 corners 4 and 6 and row-3 corners 8 and 10: the rows give 5 and 9,
                        // and Z = 5 + 0.25 * 4 = 6.
                        point.Z = leftAllZValue - xdis * (leftAllZValue - rightAllZValue);
                    }
                    else
                    {
                        point.Z = zMin;
                    }
                }
                else
                {
                    point.Z = zMin;
                }

                #endregion

                polyline[i] = point;
            }
        }

        /// <summary>
        /// 原始的逐点投影算法
        /// 切割版本
        /// 增加返回值并目的：
        /// 1，切割出不在模型范围内的区域
        /// 2，每一个返回值都是一个独立的Polyline3D子集
        /// </summary>
        /// <param name="polyline"></param>
        /// <param name="gridPoint"></param>
        private List<Polyline3D> twoToThreeDataCut(ref List<PointF3D> polyline, List<List<PointF3D>> gridPoint)
        {
            //返回值，切割完成分离后的线段
            List<Polyline3D> polylineList3D = new List<Polyline3D>();
            // pl3D is the run being built; it is moved to the result whenever a cut point ends it.
            Polyline3D pl3D = new Polyline3D();
            bool isCut = false;

            // Cell counts as in twoToThreeData: a row of n points has n - 1 cells.
            int colNum = gridPoint[0].Count - 1;
            int rowNum = gridPoint.Count - 1;

            for (int i = 0; i < polyline.Count; i++)
            {
                PointF3D point = polyline[i];

                #region 二维坐标到对应网格坐标系的坐标转换
                float dy = (point.Y - yMin) / gridGap;
                float dx = (point.X - xMin) / gridGap;
                #endregion

                #region 对应网格坐标系的坐标数值投影到三维坐标系的坐标数值
                if (dy >= 0 && dx >= 0)
                {
                    int r = (int)dy;
                    int c = (int)dx;

                    if (r < rowNum && c < colNum)
                    {
                        float xdis = dy - r;
                        float ydis = dx - c;
                        // Bilinear Z as in twoToThreeData but without replacing floor corners,
                        // because a cell touching the floor is cut out below anyway.
                        float rightZValue = gridPoint[r + 1][c].Z - ydis * (gridPoint[r + 1][c].Z - gridPoint[r + 1][c + 1].Z);
                        float leftZValue = gridPoint[r][c].Z - ydis * (gridPoint[r][c].Z - gridPoint[r][c + 1].Z);

                        point.Z = leftZValue - xdis * (leftZValue - rightZValue);

                        // A point is kept only if all four corners of its cell are off the floor;
                        // one floor corner marks it as off the model.
                        if (Math.Abs(gridPoint[r + 1][c].Z - zMin) < 0.001 ||
                            Math.Abs(gridPoint[r + 1][c + 1].Z - zMin) < 0.001 ||
                            Math.Abs(gridPoint[r][c].Z - zMin) < 0.001 ||
                            Math.Abs(gridPoint[r][c + 1].Z - zMin) < 0.001)
                        {
                            isCut = true;
                        }
                        else
                        {
                            isCut = false;
                        }

                    }
                    else
                    {
                        // Points outside the grid are always cut.
                        point.Z = zMin;
                        isCut = true;
                    }
                }
                else
                {
                    point.Z = zMin;
                    isCut = true;
                }

                #endregion

                polyline[i] = point;

                #region 对Polyline进行切割
                // A cut point is dropped and ends the current run; e.g. kept, kept, cut, kept
                // gives two pieces with two points and one point.
                if (isCut)
                {
                    // Empty runs, from several cut points in a row or a cut first point, are not
                    // emitted.
                    if (pl3D.Vertices.Count > 0)
                    {
                        polylineList3D.Add(pl3D);
                    }
                    pl3D = new Polyline3D();
                }
                else
                {
                    pl3D.AddPoint(point);
                }
                #endregion
            }

            //最后一个polyline
            if (pl3D.Vertices.Count > 0)
            {
                // The trailing run has no cut point after it, so it is emitted here.
                polylineList3D.Add(pl3D);
            }

            return polylineList3D;
        }


        /// <summary>
        /// Non-Loss 算法进行逐点转换
        /// </summary>
        /// <param name="polyline"></param>
        /// <param name="gridPoint"></param>
        private void twoToThreeDataNoLoss(ref List<PointF3D> polyline, List<List<PointF3D>> gridPoint)
        {
            int colNum = gridPoint[0].Count - 1;
            int rowNum = gridPoint.Count - 1;

            //以图形页面的中心作为起点，从该点开始生长
            float xCenter = centry2D.X;
            float yCenter = centry2D.Y;

            // Index of the grid row and column the walk starts from: half a cell is subtracted
            // before truncating, e.g. a centre X of 50 with xMin 0 and gap 1 gives c2 = (int)49.5
            // = 49.
            int r2 = (int)(((yCenter - yMin) / gridGap) - 0.5f);
            int c2 = (int)(((xCenter - xMin) / gridGap) - 0.5f);

            //点区别两个相邻点较远的情况
            float stepMaxDistance = 10.0f;
            for (int i = 0; i < polyline.Count; i++)
            {
                PointF3D point = polyline[i];

                // Plane distance from the start column's X (read in row 0) and the start row's Y
                // (read in column 0); the walks below find where this much surface length runs
                // out.
                float x_dis = Math.Abs(point.X - gridPoint[0][c2].X);
                float y_dis = Math.Abs(point.Y - gridPoint[r2][0].Y);

                // Cell of the unmoved point: the X walk runs along row r, and the Y walk along
                // column c, and each compares with c2 or r2 to pick a side.
                int r = (int)((point.Y - yMin) / gridGap);
                int c = (int)((point.X - xMin) / gridGap);



                #region X方向转换
                // X wrapping runs for WrapX and WrapXY, and only for points whose row is inside
                // the grid; other points keep their X.
                if (pasteStyle == ProjectionStyle.WrapX || pasteStyle == ProjectionStyle.WrapXY)
                {
                    if (r >= 0 && r < rowNum)
                    {
                        // Points in columns left of c2 walk leftwards from c2 towards column 1;
                        // the rest walk rightwards.
                        if (c < c2)
                        {
                            //往右边走
                            float walkedLength = 0;
                            //如果采样点在x方向的左边
                            for (int col = c2; col > 0; col--)
                            {
                                // Reaching column 1 means the walk ran out of columns before
                                // covering x_dis; X is shifted by the surface length walked minus
                                // the plane distance from column 0 to the centre.
                                if (col - 1 == 0)
                                {
                                    point.X += walkedLength - Math.Abs(gridPoint[r][0].X - xCenter);
                                    break;
                                }
                                float x_sub = Math.Abs(gridPoint[r][col].X - gridPoint[r][col - 1].X);
                                float z_sub = Math.Abs(gridPoint[r][col].Z - gridPoint[r][col - 1].Z);
                                //点区别两个相邻点较远的情况
                                float newLen = (float)Math.Sqrt(x_sub * x_sub + z_sub * z_sub);
                                // Steps steeper than stepMaxDistance in Z per unit of X count only
                                // their X width, so near-vertical walls in the grid do not use up
                                // length.
                                if (Math.Abs(z_sub / x_sub) > stepMaxDistance)
                                {
                                    newLen = x_sub;
                                }
                                walkedLength += newLen;
                                // E.g. x_dis 5 with surface steps of 2, 2, 2: walkedLength hits 6 on the
                                // third step, 1 past the target, so the point lands at (2 - 1) / 2
                                // = half of that step.
                                if (walkedLength >= x_dis)
                                {
                                    point.X = (newLen - (walkedLength - x_dis)) / newLen * (gridPoint[r][col - 1].X - gridPoint[r][col].X) + gridPoint[r][col].X;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            //往左边走
                            float walkedLength = 0;
                            //如果采样点在X方向的右边
                            for (int col = c2; col < colNum; col++)
                            {
                                // The rightward walk stops when the next column is the
                                // second-to-last, shifting X in the same way as at the left edge.
                                if (col + 1 == colNum - 1)
                                {
                                    point.X -= walkedLength - Math.Abs(gridPoint[r][colNum - 1].X - xCenter);
                                    break;
                                }
                                float x_sub = Math.Abs(gridPoint[r][col + 1].X - gridPoint[r][col].X);
                                float z_sub = Math.Abs(gridPoint[r][col + 1].Z - gridPoint[r][col].Z);
                                //点区别两个相邻点较远的情况
                                float newLen = (float)Math.Sqrt(x_sub * x_sub + z_sub * z_sub);
                                if (Math.Abs(z_sub / x_sub) > stepMaxDistance)
                                {
                                    newLen = x_sub;
                                }
                                walkedLength += newLen;
                                if (walkedLength >= x_dis)
                                {
                                    // Places the point back from column col + 1 by the overshoot:
                                    // e.g. steps of X 1 and Z 1 (length 1.414) and x_dis 2
                                    // overshoot by 0.828 on the second step, so X ends 0.586 of a
                                    // column short of col + 1.
                                    point.X = (walkedLength - x_dis) / newLen * (gridPoint[r][col].X - gridPoint[r][col + 1].X) + gridPoint[r][col + 1].X;
                                    break;
                                }
                            }
                        }

                    }
                }
                #endregion

                #region Y方向转换
                // Y wrapping runs for WrapY and WrapXY, on the already wrapped X but along the
                // column c of the original X.
                if (pasteStyle == ProjectionStyle.WrapY || pasteStyle == ProjectionStyle.WrapXY)
                {

                    if (c >= 0 && c < colNum)
                    {
                        if (r < r2)
                        {
                            //往上边走
                            float walkedLength = 0;
                            //如果采样点在y方向的左边
                            for (int row = r2; row > 0; row--)
                            {
                                if (row - 1 == 0)
                                {
                                    point.Y += walkedLength - Math.Abs(gridPoint[0][c].Y - yCenter);
                                    break;
                                }
                                // Row differences are signed here; grid rows come from slices at
                                // increasing Y, so y_sub is the positive gap between slice levels.
                                float y_sub = gridPoint[row][c].Y - gridPoint[row - 1][c].Y;
                                float z_sub = gridPoint[row][c].Z - gridPoint[row - 1][c].Z;
                                //点区别两个相邻点较远的情况
                                float newLen = (float)Math.Sqrt(y_sub * y_sub + z_sub * z_sub);
                                if (Math.Abs(z_sub / y_sub) > stepMaxDistance)
                                {
                                    newLen = y_sub;
                                }
                                walkedLength += newLen;
                                if (walkedLength >= y_dis)
                                {
                                    // Places the point between rows row - 1 and row, at the
                                    // overshoot fraction measured from row - 1.
                                    point.Y = (walkedLength - y_dis) / newLen * (gridPoint[row][c].Y - gridPoint[row - 1][c].Y) + gridPoint[row - 1][c].Y;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            //往下边走
                            float walkedLength = 0;
                            //如果采样点在y方向的右边
                            for (int row = r2; row < rowNum; row++)
                            {
                                // The downward walk stops when the next row is the second-to-last,
                                // shifting Y in the same way as the top edge case.
                                if (row + 1 == rowNum - 1)
                                {
                                    point.Y -= walkedLength - Math.Abs(gridPoint[rowNum - 1][c].Y - yCenter);
                                    break;
                                }
                                float y_sub = gridPoint[row + 1][c].Y - gridPoint[row][c].Y;
                                float z_sub = gridPoint[row + 1][c].Z - gridPoint[row][c].Z;
                                //点区别两个相邻点较远的情况
                                float newLen = (float)Math.Sqrt(y_sub * y_sub + z_sub * z_sub);
                                if (Math.Abs(z_sub / y_sub) > stepMaxDistance)
                                {
                                    newLen = y_sub;
                                }
                                walkedLength += newLen;
                                if (walkedLength >= y_dis)
                                {
                                    point.Y = (walkedLength - y_dis) / newLen * (gridPoint[row][c].Y - gridPoint[row + 1][c].Y) + gridPoint[row + 1][c].Y;
                                    break;
                                }
                            }
                        }

                    }
                }
                #endregion

                polyline[i] = point;
            }
        }
        /// <summary>
        /// Save Back UP
        /// </summary>
        /// <param name="polyline"></param>
        /// <param name="gridPoint"></param>
        private void twoToThreeDataNoLossSave(ref List<PointF3D> polyline, List<List<PointF3D>> gridPoint)
        {
            // Same walk as twoToThreeDataNoLoss, but it always wraps both X and Y whatever
            // PasteStyle is, starts from the middle of the grid bounds instead of Centry2D, and
            // compares slope without an absolute value.
            int colNum = gridPoint[0].Count - 1;
            int rowNum = gridPoint.Count - 1;

            //计算模型的中线，第一层时从该点开始生长
            float xCenter = (xMin + xMax) / 2.0f;
            float yCenter = (yMin + yMax) / 2.0f;

            // E.g. xMin 0, xMax 100 and gap 1 give xCenter 50 and c2 49.
            int r2 = (int)(((yCenter - yMin) / gridGap) - 0.5f);
            int c2 = (int)(((xCenter - xMin) / gridGap) - 0.5f);

            //点区别两个相邻点较远的情况
            float pasteStep = 10;

            for (int i = 0; i < polyline.Count; i++)
            {
                PointF3D point = polyline[i];

                float x_dis = Math.Abs(point.X - gridPoint[0][c2].X);
                float y_dis = Math.Abs(point.Y - gridPoint[r2][0].Y);

                int r = (int)((point.Y - yMin) / gridGap);
                int c = (int)((point.X - xMin) / gridGap);

                #region X方向转换

                if (r >= 0 && r < rowNum)
                {
                    if (c < c2)
                    {
                        //往右边走
                        float walkedLength = 0;
                        for (int col = c2; col > 0; col--)
                        {
                            if (col - 1 == 0)
                            {
                                point.X += walkedLength - Math.Abs(gridPoint[r][0].X - xCenter);
                                break;
                            }
                            float x_sub = Math.Abs(gridPoint[r][col].X - gridPoint[r][col - 1].X);
                            float z_sub = Math.Abs(gridPoint[r][col].Z - gridPoint[r][col - 1].Z);
                            //点区别两个相邻点较远的情况
                            float newLen = (float)Math.Sqrt(x_sub * x_sub + z_sub * z_sub);
                            // Both differences are absolute in the X walk, so this test matches
                            // the Abs test in twoToThreeDataNoLoss.
                            if (z_sub / x_sub > pasteStep)
                            {
                                newLen = x_sub;
                            }
                            walkedLength += newLen;
                            if (walkedLength >= x_dis)
                            {
                                point.X = (newLen - (walkedLength - x_dis)) / newLen * (gridPoint[r][col - 1].X - gridPoint[r][col].X) + gridPoint[r][col].X;
                                break;
                            }
                        }
                    }
                    else
                    {
                        //往左边走
                        float walkedLength = 0;
                        for (int col = c2; col < colNum; col++)
                        {
                            if (col + 1 == colNum - 1)
                            {
                                point.X -= walkedLength - Math.Abs(gridPoint[r][colNum - 1].X - xCenter);
                                break;
                            }
                            float x_sub = Math.Abs(gridPoint[r][col + 1].X - gridPoint[r][col].X);
                            float z_sub = Math.Abs(gridPoint[r][col + 1].Z - gridPoint[r][col].Z);
                            //点区别两个相邻点较远的情况
                            float newLen = (float)Math.Sqrt(x_sub * x_sub + z_sub * z_sub);
                            if (z_sub / x_sub > pasteStep)
                            {
                                newLen = x_sub;
                            }
                            walkedLength += newLen;
                            if (walkedLength >= x_dis)
                            {
                                point.X = (walkedLength - x_dis) / newLen * (gridPoint[r][col].X - gridPoint[r][col + 1].X) + gridPoint[r][col + 1].X;
                                break;
                            }
                        }
                    }

                }
                #endregion

                #region Y方向转换


                if (c >= 0 && c < colNum)
                {
                    if (r < r2)
                    {
                        //往上边走
                        float walkedLength = 0;
                        for (int row = r2; row > 0; row--)
                        {
                            if (row - 1 == 0)
                            {
                                point.Y += walkedLength - Math.Abs(gridPoint[0][c].Y - yCenter);
                                break;
                            }
                            float y_sub = gridPoint[row][c].Y - gridPoint[row - 1][c].Y;
                            float z_sub = gridPoint[row][c].Z - gridPoint[row - 1][c].Z;
                            //点区别两个相邻点较远的情况
                            float newLen = (float)Math.Sqrt(y_sub * y_sub + z_sub * z_sub);
                            // y_sub and z_sub are signed here, so only steps where Y and Z rise
                            // together can exceed pasteStep and fall back to their Y width.
                            if (z_sub / y_sub > pasteStep)
                            {
                                newLen = y_sub;
                            }
                            walkedLength += newLen;
                            if (walkedLength >= y_dis)
                            {
                                point.Y = (walkedLength - y_dis) / newLen * (gridPoint[row][c].Y - gridPoint[row - 1][c].Y) + gridPoint[row - 1][c].Y;
                                break;
                            }
                        }
                    }
                    else
                    {
                        //往下边走
                        float walkedLength = 0;
                        for (int row = r2; row < rowNum; row++)
                        {
                            if (row + 1 == rowNum - 1)
                            {
                                point.Y -= walkedLength - Math.Abs(gridPoint[rowNum - 1][c].Y - yCenter);
                                break;
                            }
                            float y_sub = gridPoint[row + 1][c].Y - gridPoint[row][c].Y;
                            float z_sub = gridPoint[row + 1][c].Z - gridPoint[row][c].Z;
                            //点区别两个相邻点较远的情况
                            float newLen = (float)Math.Sqrt(y_sub * y_sub + z_sub * z_sub);
                            if (z_sub / y_sub > pasteStep)
                            {
                                newLen = y_sub;
                            }
                            walkedLength += newLen;
                            if (walkedLength >= y_dis)
                            {
                                point.Y = (walkedLength - y_dis) / newLen * (gridPoint[row][c].Y - gridPoint[row + 1][c].Y) + gridPoint[row + 1][c].Y;
                                break;
                            }
                        }
                    }

                }


                #endregion

                polyline[i] = point;
            }
        }


        /// <summary>
        /// 圆柱形模型的转换
        /// 原理：先对圆柱形的模型进行高度上的转换（先进行高度转换的原因是可以获得每个层切停止的Y值），
        /// 再进行曲面的转换，
        /// </summary>
        /// <param name="polyline"></param>
        /// <param name="tmpGridPoint"></param>
        private void twoToThreeCylinderX(ref List<PointF3D> polyline, List<List<PointF3D>> tmpGridPoint)
        {
            if (xLenList == null)
            {
                return;
            }

            // Row range of the boundary set by Set2DBoundary, in grid rows; only rows inside this
            // range and inside xLenList count towards the reference width.
            int bottom = (int)((bottomBoundry - yMin) / gridGap);
            int top = (int)((topBoundry - yMin) / gridGap);

            //寻找模型上下边界在x方向的最大值
            float xMaxTmp = 0;
            // xMaxTmp becomes the widest off-floor row in that range and serves as the full width
            // the drawing is scaled against.
            for (int i = bottom; i < top; i++)
            {
                if (i >= 0 && i < xLenList.Count)
                {
                    xMaxTmp = Math.Max(xMaxTmp, xLenList[i]);
                }
            }

            float xCenter = centry2D.X;
            float yCenter = centry2D.Y;


            for (int i = 0; i < polyline.Count; i++)
            {
                PointF3D point = polyline[i];

                int r = (int)((point.Y - yMin) / gridGap);
                int nextr = r + 1;

                // Points whose row or next row lies outside xLenList keep their X.
                if (r < 0 || r >= xLenList.Count) continue;
                if (nextr < 0 || nextr >= xLenList.Count) continue;

                float currentLineX = xLenList[r];
                float nextLineX = xLenList[nextr];

                // Fractional position between rows r and r + 1, used to blend their widths.
                double y = (point.Y - yMin) / gridGap - r;

                double xlenTmp = currentLineX + y * (nextLineX - currentLineX);

                // E.g. a widest row of 100 and a blended width of 60 give percent 0.6, so a point
                // 30 right of the centre moves to 18.
                double percent = xlenTmp / xMaxTmp;
                // With no off-floor row in range, percent is forced to 1 and X stays as it is.
                if (xMaxTmp < 0.001)
                {
                    percent = 1.0;
                }

                // Scales about Centry2D.X, so the drawing's centre line stays put and each row is
                // squeezed to the model's width at that height.
                point.X = (float)(xCenter + (point.X - xCenter) * percent);

                polyline[i] = point;

            }

        }


        /// <summary>
        /// 圆柱形模型的转换
        /// 原理：先对圆柱形的模型进行宽度上的转换，
        /// 再进行曲面的转换，
        /// </summary>
        /// <param name="polyline"></param>
        /// <param name="tmpGridPoint"></param>
        private void twoToThreeCylinderY(ref List<PointF3D> polyline, List<List<PointF3D>> tmpGridPoint)
        {
            if (yLenList == null)
            {
                return;
            }

            // Column range from the left and right boundary, mirroring the row range in
            // twoToThreeCylinderX.
            int left = (int)((leftBoundry - xMin) / gridGap);
            int right = (int)((rightBoundry - xMin) / gridGap);

            //寻找模型左右边界在y方向的最大值
            float xMaxTmp = 0;
            // Despite its name, xMaxTmp here holds the tallest off-floor column in range.
            for (int i = left; i < right; i++)
            {
                if (i >= 0 && i < yLenList.Count)
                {
                    xMaxTmp = Math.Max(xMaxTmp, yLenList[i]);
                }
            }

            float xCenter = centry2D.X;
            float yCenter = centry2D.Y;


            for (int i = 0; i < polyline.Count; i++)
            {
                PointF3D point = polyline[i];

                int c = (int)((point.X - xMin) / gridGap);
                int nextc = c + 1;

                // Points outside the columns known to yLenList keep their Y.
                if (c < 0 || c >= yLenList.Count) continue;
                if (nextc < 0 || nextc >= yLenList.Count) continue;

                float currentLineY = yLenList[c];
                float nextLineY = yLenList[nextc];

                // Fractional position between columns c and c + 1, used to blend their heights.
                double x = (point.X - xMin) / gridGap - c;

                double ylenTmp = currentLineY + x * (nextLineY - currentLineY);

                double percent = ylenTmp / xMaxTmp;
                if (xMaxTmp < 0.001)
                {
                    percent = 1.0;
                }

                // Y is scaled about Centry2D.Y by the blended column height over the tallest
                // column, e.g. 60 over 100 moves a point 30 above the centre to 18.
                point.Y = (float)(yCenter + (point.Y - yCenter) * percent);

                polyline[i] = point;

            }

        }

        /// <summary>
        ///根据网格数据，找到每行每列数据的剩余区域的长度，用来作为圆柱面的贴图尺寸
        /// </summary>
        private void get3DModelBoundaryList(List<List<PointF3D>> tmpGridPoint)
        {
            try
            {
                // Rebuilt from scratch on each call, so the lists follow the grid passed in.
                xLenList = new List<float>();
                xlenMax = 0;

                //寻找模型黑色部分在每行上的在x方向上的最大值（用于贴圆柱）
                for (int i = 0; i < tmpGridPoint.Count; i++)
                {
                    // Both ends start at the row's first X, so a row with no off-floor point gets
                    // width 0.
                    float xLeft = tmpGridPoint[i][0].X;
                    float xRegin = tmpGridPoint[i][0].X;
                    for (int j = 0; j < tmpGridPoint[i].Count; j++)
                    {
                        float tmpZ = tmpGridPoint[i][j].Z;
                        //如果点的Z坐标大于最低的Z坐标，那么就是我贴图的边界
                        if (Math.Abs(tmpZ - zMin) > 0.001)
                        {
                            // First off-floor point from the left.
                            xLeft = tmpGridPoint[i][j].X;
                            break;
                        }
                    }
                    for (int j = tmpGridPoint[i].Count - 1; j >= 0; j--)
                    {
                        float tmpZ = tmpGridPoint[i][j].Z;
                        //如果点的Z坐标大于最低的Z坐标，那么就是我贴图的边界
                        if (Math.Abs(tmpZ - zMin) > 0.001)
                        {
                            // First off-floor point from the right; the width is this X minus the
                            // left one.
                            xRegin = tmpGridPoint[i][j].X;
                            break;
                        }
                    }

                    float xlen = xRegin - xLeft;
                    xlenMax = Math.Max(xlenMax, xlen);
                    xLenList.Add(xlen);
                }

                //寻找模型黑色部分在每列上的在y方向上的最大值（用于贴圆柱）
                yLenList = new List<float>();
                ylenMax = 0;
                // Transposes the grid so columns can be scanned like rows; every row is read at
                // each column index of row 0, so all rows must be at least as long as the first.
                List<List<PointF3D>> verticalGridPoint = new List<List<PointF3D>>();
                for (int j = 0; j < tmpGridPoint[0].Count; j++)
                {
                    List<PointF3D> newPointDownList = new List<PointF3D>();
                    for (int i = 0; i < tmpGridPoint.Count; i++)
                    {
                        newPointDownList.Add(tmpGridPoint[i][j]);
                    }
                    verticalGridPoint.Add(newPointDownList);
                }
                for (int i = 0; i < verticalGridPoint.Count; i++)
                {
                    float yTop = verticalGridPoint[i][0].Y;
                    float yBottom = verticalGridPoint[i][0].Y;
                    for (int j = 0; j < verticalGridPoint[i].Count; j++)
                    {
                        float tmpZ = verticalGridPoint[i][j].Z;
                        //如果点的Z坐标大于最低的Z坐标，那么就是我贴图的边界
                        if (Math.Abs(tmpZ - zMin) > 0.001)
                        {
                            yTop = verticalGridPoint[i][j].Y;
                            break;
                        }
                    }
                    for (int j = verticalGridPoint[i].Count - 1; j >= 0; j--)
                    {
                        float tmpZ = verticalGridPoint[i][j].Z;
                        //如果点的Z坐标大于最低的Z坐标，那么就是我贴图的边界
                        if (Math.Abs(tmpZ - zMin) > 0.001)
                        {
                            yBottom = verticalGridPoint[i][j].Y;
                            break;
                        }
                    }

                    // Column height is the Y of the last off-floor point minus the first, with
                    // rows at increasing Y.
                    float ylen = yBottom - yTop;
                    ylenMax = Math.Max(ylenMax, ylen);
                    yLenList.Add(ylen);
                }
                verticalGridPoint = null;
            }
            catch (Exception ex)
            {
                // A failure leaves the lists partly filled, and the cylinder methods then use
                // whatever entries exist.
                System.Windows.Forms.MessageBox.Show("Projection refreshBoundary" + ex.ToString());
            }
        }
        #endregion





        /// <summary>
        /// 设置投影范围
        /// </summary>
        /// <param name="_leftBoundry"></param>
        /// <param name="_rightBoundry"></param>
        /// <param name="_bottomBoundry"></param>
        /// <param name="_topBoundry"></param>
        public void Set2DBoundary(float _leftBoundry, float _rightBoundry, float _bottomBoundry, float _topBoundry)
        {
            // Stored for the cylinder styles, which turn these into grid row and column ranges;
            // their order is not checked.
            leftBoundry = _leftBoundry;
            rightBoundry = _rightBoundry;
            bottomBoundry = _bottomBoundry;
            topBoundry = _topBoundry;
        }


        /// <summary>
        /// 根据层切线段构造三维网格
        /// </summary>
        /// <param name="lineList">每层层切集合</param>
        /// <returns>生成的网格</returns>
        private List<List<PointF3D>> buildGridTmp(List<List<Line3D>> lineList)
        {
            // Takes the same input as buildGrid and returns null for no slices or an empty first
            // slice.
            if (lineList == null || lineList.Count == 0)
                return null;
            if (lineList[0] == null || lineList[0].Count == 0)
                return null;


            #region 计算边界
            xMin = float.MaxValue;
            xMax = float.MinValue;
            // Y bounds come from the first segment of the first and last slice, so slices are read
            // as being in increasing Y.
            yMin = lineList[0][0].StartPoint.Y;
            yMax = lineList[lineList.Count - 1][0].StartPoint.Y;
            zMin = float.MaxValue;
            foreach (List<Line3D> lines in lineList)
            {
                foreach (Line3D line in lines)
                {
                    xMin = Math.Min(xMin, line.StartPoint.X);
                    xMin = Math.Min(xMin, line.EndPoint.X);
                    xMax = Math.Max(xMax, line.StartPoint.X);
                    xMax = Math.Max(xMax, line.EndPoint.X);
                    zMin = Math.Min(zMin, line.StartPoint.Z);
                    zMin = Math.Min(zMin, line.EndPoint.Z);
                }
            }
            #endregion

            List<List<PointF3D>> gridPointLine = new List<List<PointF3D>>();


            for (int i = 0; i < lineList.Count; i++)
            {
                List<Line3D> horizontalLines = lineList[i];
                List<PointF3D> gridRowPointList = new List<PointF3D>();

                //建立网络，入安置间距建立网格点
                for (float x = xMin; x <= xMax; x += gridGap)
                {
                    // Each sample starts at zMin and takes the highest Z of the segments covering
                    // its X, so where surfaces overlap the upper one wins.
                    PointF3D gridPoint = new PointF3D();
                    gridPoint.X = x;
                    gridPoint.Y = horizontalLines[0].StartPoint.Y;
                    gridPoint.Z = zMin;

                    foreach (Line3D line in horizontalLines)
                    {
                        if (x >= line.StartPoint.X && x <= line.EndPoint.X)
                        {
                            float z = getZcoord(line.StartPoint, line.EndPoint, x);
                            gridPoint.Z = Math.Max(gridPoint.Z, z);
                        }
                    }
                    gridRowPointList.Add(gridPoint);

                    //如果循环离边界超出一个网格，那么直接选择，添加一个边界点，确保网格跟模型边界一致
                    if (x < xMax && x + gridGap > xMax)
                    {
                        // When the next step would pass xMax, an extra sample is placed exactly at
                        // xMax so the row reaches the model edge; its Z comes from the EndPoint of
                        // the segments covering the last regular x.
                        gridPoint = new PointF3D();
                        gridPoint.X = xMax;
                        gridPoint.Y = horizontalLines[0].StartPoint.Y;
                        gridPoint.Z = zMin;
                        foreach (Line3D line in horizontalLines)
                        {
                            if (x >= line.StartPoint.X && x <= line.EndPoint.X)
                            {
                                float z = line.EndPoint.Z;
                                gridPoint.Z = Math.Max(gridPoint.Z, z);
                            }
                        }
                        gridRowPointList.Add(gridPoint);
                    }
                }
                gridPointLine.Add(gridRowPointList);

            }

            return gridPointLine;
        }
        /// <summary>
        /// 根据层切线段构造三维网格
        /// </summary>
        /// <param name="lineList">每层层切集合</param>
        /// <returns>生成的网格</returns>
        private List<List<PointF3D>> buildGrid(List<List<Line3D>> lineList)
        {
            try
            {


                if (lineList == null || lineList.Count == 0)
                    return null;
                if (lineList[0] == null || lineList[0].Count == 0)
                    return null;

                #region 计算边界
                // Bounds are recomputed from every segment end on each build; zMin starts at
                // float.MaxValue so the lowest end Z is kept.
                xMin = float.MaxValue;
                xMax = float.MinValue;
                // Y bounds come from the first segment of the first and last slice.
                yMin = lineList[0][0].StartPoint.Y;
                yMax = lineList[lineList.Count - 1][0].StartPoint.Y;
                zMin = float.MaxValue;
                foreach (List<Line3D> lines in lineList)
                {
                    foreach (Line3D line in lines)
                    {
                        xMin = Math.Min(xMin, line.StartPoint.X);
                        xMin = Math.Min(xMin, line.EndPoint.X);
                        xMax = Math.Max(xMax, line.StartPoint.X);
                        xMax = Math.Max(xMax, line.EndPoint.X);
                        zMin = Math.Min(zMin, line.StartPoint.Z);
                        zMin = Math.Min(zMin, line.EndPoint.Z);
                    }
                }
                #endregion

                List<List<PointF3D>> gridPointLine = new List<List<PointF3D>>();


                for (int i = 0; i < lineList.Count; i++)

                {
                    List<Line3D> horizontalLines = lineList[i];
                    List<PointF3D> gridRowPointList = new List<PointF3D>();

                    //建立网格，按照设置间距建立网格点
                    for (float x = xMin; x <= xMax; x += gridGap)
                    {
                        // Columns come from repeated float addition, so the last column may fall
                        // just short of xMax; every row gets the same count.
                        PointF3D gridPoint = new PointF3D(x, horizontalLines[0].StartPoint.Y, zMin); //这样修改可以在线条中没有交点的网格处，赋z最小值，且每一层网格中的第一个点和最后一个点随线条交点而变化
                        gridRowPointList.Add(gridPoint);
                    }
                    gridPointLine.Add(gridRowPointList);
                }



                int colNum = gridPointLine[0].Count - 1;
                int rowNum = gridPointLine.Count - 1;

                #region 计算图形分层中一个层的所有交线（即图形的水平投影）与每个网格相交的网格点，以此点的Z坐标作为对应层中网格点的Z坐标
                for (int i = 0; i < lineList.Count; i++)
                {
                    //循环同一层中的每条直线，处理方法如下
                    List<Line3D> horizontalLines = lineList[i];

                    foreach (Line3D line in horizontalLines)
                    {
                        // Segment ends in column units; the truncated values give the inclusive
                        // range of columns to sample.
                        float xStartX = (line.StartPoint.X - xMin) / gridGap;
                        float yEndX = (line.EndPoint.X - xMin) / gridGap;
                        // A fraction above 0.9 is rounded up, e.g. 7.95 becomes column 8, so float
                        // error just below a grid line still counts that line.
                        int xStartXInt = (int)xStartX;
                        int yEndXInt = (int)yEndX;

                        //此处应该对判断完整性进行约定 如yEndX为16.83999999
                        if (xStartX - xStartXInt > 0.9)
                            xStartXInt++;
                        if (yEndX - yEndXInt > 0.9)
                            yEndXInt++;

                        // Columns just outside the segment, such as a truncated start column, make
                        // getZcoord return zMin, which the Max below ignores.
                        for (int j = xStartXInt; j <= yEndXInt; j++)
                        {
                            //循环中的关键，找到网格点


                            if (j < gridPointLine[0].Count)
                            {
                                // The sample X is recomputed from the index rather than read from
                                // the grid point, so it can differ slightly from the X stored by
                                // the accumulating loop above.
                                float x = xMin + j * gridGap;
                                float z = getZcoord(line.StartPoint, line.EndPoint, x);
                                // Keeping the maximum makes the grid follow the upper surface
                                // where several segments cover one column.
                                gridPointLine[i][j].Z = Math.Max(gridPointLine[i][j].Z, z);
                            }
                        }
                    }
                }
                #endregion


                return gridPointLine;
            }
            catch (Exception ex)
            {
                // Any failure gives a null grid, which RefreshGrid stores and still reports as
                // success.
                System.Windows.Forms.MessageBox.Show("buildGrid Error:" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 处理第一行/末行数据， 防止被加工件中有暴露在模型外面的
        /// </summary>
        /// <param name="grid">投影网格</param>
        private void processBoundaryZ(ref List<List<PointF3D>> grid)
        {
            // In each row, floor points before the first off-floor point take its Z, and floor
            // points after the last one take that last Z. E.g. Z 0,0,5,6,0 with zMin 0 becomes
            // 5,5,5,6,6, and inner floor points are left alone.
            foreach (List<PointF3D> row in grid)
            {
                for (int i = 0; i < row.Count; i++)
                {
                    PointF3D point = row[i];
                    if (Math.Abs(point.Z - zMin) > 0.001)
                    {
                        for (int j = 0; j < i; j++)
                        {
                            row[j].Z = point.Z;
                        }
                        break;
                    }
                }
                // A row with no off-floor point is left untouched by both scans.
                for (int i = row.Count - 1; i >= 0; i--)
                {
                    PointF3D point = row[i];
                    if (Math.Abs(point.Z - zMin) > 0.001)
                    {
                        for (int j = row.Count - 1; j > i; j--)
                        {
                            row[j].Z = point.Z;
                        }
                        break;
                    }
                }
            }
        }



        /// <summary>
        /// 取设定的Zmin和相交线Z的最大值
        /// </summary>
        /// <param name="start">线段的起始点</param>
        /// <param name="end">线段的终止点</param>
        /// <param name="x">目标交线点的x坐标</param>
        /// <returns></returns>
        private float getZcoord(PointF3D start, PointF3D end, float x)
        {
            // Segments must have StartPoint.X no greater than EndPoint.X; a reversed segment never
            // passes the range test and always yields zMin. A segment shorter than 0.0001 in X, or
            // flat in Z, returns its start Z.
            float z = zMin;
            if (x < start.X || x > end.X)
                return z;
            else if (end.X - start.X < 0.0001f)
                z = start.Z;
            else if (Math.Abs(end.Z - start.Z) < 0.0001f)
                z = start.Z;

            else
            {
                // x can still equal an endpoint here, and those cases return that endpoint's Z
                // directly.
                if (x <= start.X)
                    z = start.Z;
                else if (x >= end.X)
                    z = end.Z;

                else
                {
                    // Linear interpolation along X, e.g. start at X 2 with Z 1, end at X 6 with Z
                    // 9, x 3: a quarter of the way, so Z = 3.
                    double deltaX = x - start.X;
                    double xLen = end.X - start.X;
                    double zLen = end.Z - start.Z;
                    z = (float)(deltaX / xLen * zLen + start.Z);
                }

            }
            return z;
        }

        /// <summary>
        /// 对切片进行自动切割，并返回切除后的图形片。
        /// </summary>
        /// <param name="listPoint3D"></param>
        /// <param name="sliceGridGap"></param>
        /// <returns></returns>
        private List<List<PointF3D>> sliceShape_Old(List<PointF3D> listPoint3D, float sliceGridGap)
        {
            // Earlier slicing scheme: only regionNum buckets, triangles assigned from the level
            // above their lowest Y, and slice levels taken from index 1.
            float max = float.MinValue;
            float min = float.MaxValue;


            #region 取得点集Y的最大最小值

            foreach (PointF3D p3d in listPoint3D)
            {
                max = Math.Max(max, p3d.Y);
                min = Math.Min(min, p3d.Y);
            }
            #endregion

            #region 接着，以每个网格line-gap不断截取出一个LIST。
            float pointListRegion = (max - min) / sliceGridGap;
            int regionNum = (int)pointListRegion;
            List<PointF3D>[] pointListArray = new List<PointF3D>[regionNum];
            for (int i = 0; i < pointListArray.Length; i++)
            {
                pointListArray[i] = new List<PointF3D>();
            }

            //这一步是返 将点集按高度分区的过程.
            for (int i = 0; i < listPoint3D.Count; i += 3)
            {
                float y1 = listPoint3D[i].Y;
                float y2 = listPoint3D[i + 1].Y;
                float y3 = listPoint3D[i + 2].Y;

                float yMax = Math.Max(Math.Max(y1, y2), y3);
                float yMin = Math.Min(Math.Min(y1, y2), y3);

                float yMinRegion = (yMin - min) / sliceGridGap;
                float yMaxRegin = (yMax - min) / sliceGridGap;

                #region 去除边界值，实际偏差取值范围为[0,0.0001)
                //剔除重合于边界值的魔鬼常量值！
                if (yMaxRegin - (int)yMaxRegin < 0.0001)
                {
                    // When the top lies within 0.0001 above a level, that level is excluded, so a
                    // triangle touching a level only at its top is not listed there.
                    for (int j = (int)yMinRegion + 1; j <= (int)yMaxRegin - 1; j++)
                    {
                        pointListArray[j].Add(listPoint3D[i]);
                        pointListArray[j].Add(listPoint3D[i + 1]);
                        pointListArray[j].Add(listPoint3D[i + 2]);
                    }
                }
                else if (yMaxRegin - (int)yMaxRegin > 0.0001)
                {
                    //此时的括号仅满足大于边界值并不在边界值0.0001以内的情况.
                    //两个平面交错于图形集合的最高高度层情况，导致个数比层数多1。
                    if (yMaxRegin > regionNum)
                        yMaxRegin -= 1;
                    // A yMaxRegin above regionNum would index past the buckets, so it is pulled
                    // back by one level.
                    for (int j = (int)yMinRegion + 1; j <= (int)yMaxRegin; j++)
                    {
                        pointListArray[j].Add(listPoint3D[i]);
                        pointListArray[j].Add(listPoint3D[i + 1]);
                        pointListArray[j].Add(listPoint3D[i + 2]);
                    }
                }
                else
                    Console.WriteLine("相等");
                #endregion
            }

            List<List<PointF3D>> sliceLines = new List<List<PointF3D>>();
            // Slices start at index 1, level min + gridGap, so level min itself is not cut.
            for (int i = 1; i < regionNum; i++)
            {
                float dNewLayerValue = min + i * sliceGridGap;
                List<PointF3D> pntOneLayer = layerIntersectionPoints(pointListArray[i], dNewLayerValue);
                if (pntOneLayer == null || pntOneLayer.Count == 0)
                {
                    PointF3D pnt = new PointF3D();
                    pnt.Y = dNewLayerValue;
                    pntOneLayer = new List<PointF3D>();
                    pntOneLayer.Add(pnt);
                    pntOneLayer.Add(pnt);
                }
                sliceLines.Add(pntOneLayer);
            }
            return sliceLines;
            #endregion
        }


        /// <summary>
        /// 根据给定的层数动态生成分层
        /// </summary>
        /// <param name="listPoint3D">点集</param>
        /// <param name="sliceGridGap">两层递增值</param>
        /// <returns></returns>
        private List<List<PointF3D>> sliceShape(List<PointF3D> listPoint3D, float sliceGridGap)
        {
            // Y range of all points; triangles are read as consecutive triples, so the count must
            // be a multiple of three.
            float max = float.MinValue;
            float min = float.MaxValue;

            #region 取得点集Y的最大最小值

            foreach (PointF3D p3d in listPoint3D)
            {
                max = Math.Max(max, p3d.Y);
                min = Math.Min(min, p3d.Y);
            }
            #endregion

            #region 接着，以每个网格line-gap不断截取出一个LIST。
            // Number of slice levels, e.g. Y 0 to 10.5 with gap 1 gives regionNum 10.
            float pointListRegion = (max - min) / sliceGridGap;
            int regionNum = (int)pointListRegion;  //小于1的数也会提前上升,即切片在某一区域形成轨迹最多的地方会有两组相交的点。
            // One bucket per level plus one for triangles reaching level regionNum; bucket m holds
            // the triangles whose Y range contains min + m * gap.
            List<PointF3D>[] pointListArray = new List<PointF3D>[regionNum + 1];
            for (int i = 0; i < pointListArray.Length; i++)
            {
                pointListArray[i] = new List<PointF3D>();
            }


            //这一步是返 将点集按高度分区的过程.
            for (int i = 0; i < listPoint3D.Count; i += 3)
            {
                float y1 = listPoint3D[i].Y;
                float y2 = listPoint3D[i + 1].Y;
                float y3 = listPoint3D[i + 2].Y;

                float yMax = Math.Max(Math.Max(y1, y2), y3);
                float yMin = Math.Min(Math.Min(y1, y2), y3);

                float yMinRegion = ((yMin - min) / sliceGridGap);
                float yMaxRegin = ((yMax - min) / sliceGridGap);

                // n is the first level at or above the triangle's lowest Y: the truncated index is
                // raised unless the fraction is under 0.0001, so a vertex on a level still counts.
                // E.g. gap 1, min 0 and triangle Y 1.3 to 3.7 give n 2, so the triangle goes under
                // levels 2 and 3.
                int n = (int)yMinRegion;

                //n 表示最小值region/取值整数部分/作为region数组下标
                if (yMinRegion - n > 0.0001)
                {
                    n = n + 1;  //注意区域递增顺序问题
                }

                for (int m = n; m <= (int)yMaxRegin; m++)
                {
                    pointListArray[m].Add(listPoint3D[i]);
                    pointListArray[m].Add(listPoint3D[i + 1]);
                    pointListArray[m].Add(listPoint3D[i + 2]);
                }




            }


            List<List<PointF3D>> sliceLines = new List<List<PointF3D>>();
            // Only levels 0 to regionNum - 1 are cut, e.g. levels 0 to 9 for the range above;
            // bucket regionNum is filled but not sliced.
            for (int i = 0; i < regionNum; i++)
            {
                float dNewLayerValue = min + i * sliceGridGap;
                List<PointF3D> pntOneLayer = layerIntersectionPoints(pointListArray[i], dNewLayerValue);
                // A level that hits nothing still yields one degenerate segment at that Y, so
                // every level becomes a grid row with a known Y in buildGrid.
                if (pntOneLayer == null || pntOneLayer.Count == 0)
                {
                    PointF3D pnt = new PointF3D();
                    pnt.Y = dNewLayerValue;
                    pntOneLayer = new List<PointF3D>();
                    pntOneLayer.Add(pnt);
                    pntOneLayer.Add(pnt);
                }
                sliceLines.Add(pntOneLayer);
            }
            return sliceLines;
            #endregion

        }

        /// <summary>
        /// 获取平面点集与相交线间的交点集
        /// 这是从点集中读取三角区域各个边上的端点与Y坐标值相交处的参数的过程。
        /// </summary>
        /// <param name="pointList3D">构成层面的点集</param>
        /// <param name="yValue">层面值</param>
        /// <returns></returns>
        private List<PointF3D> layerIntersectionPoints(List<PointF3D> pointList3D, float yValue)
        {
            // The output is a flat list in which each adjacent pair is one segment: the chord of
            // one triangle at this Y.
            List<PointF3D> cutPoints = new List<PointF3D>();
            for (int i = 0; i < pointList3D.Count; i += 3)
            {
                PointF3D p3d1 = pointList3D[i];
                PointF3D p3d2 = pointList3D[i + 1];
                PointF3D p3d3 = pointList3D[i + 2];

                List<PointF3D> ps = new List<PointF3D>();
                PointF3D tempPoint = new PointF3D();
                // All three edges are tested in turn; a level through the triangle's interior hits
                // exactly two of them.
                if (getSlicedPoint(p3d1, p3d2, yValue, ref tempPoint))
                {
                    ps.Add(tempPoint);
                }

                tempPoint = new PointF3D();
                if (getSlicedPoint(p3d2, p3d3, yValue, ref tempPoint))
                {
                    ps.Add(tempPoint);
                }

                tempPoint = new PointF3D();
                if (getSlicedPoint(p3d3, p3d1, yValue, ref tempPoint))
                {
                    ps.Add(tempPoint);
                }
                // Two hits make the segment, while none or one adds nothing. Three hits occur when
                // the level passes through a vertex, because both edges meeting there report it;
                // the repeat that Equals finds is then dropped.
                if (ps.Count == 2)
                {
                    cutPoints.AddRange(ps);
                }
                else if (ps.Count == 3)
                {
                    //处理重合点情况
                    if (ps[0].Equals(ps[1]))
                    {
                        ps.Remove(ps[1]);
                        cutPoints.AddRange(ps);
                    }
                    else if (ps[0].Equals(ps[2]))
                    {
                        ps.Remove(ps[2]);
                        cutPoints.AddRange(ps);
                    }
                    else if (ps[1].Equals(ps[2]))
                    {
                        ps.Remove(ps[1]);
                        cutPoints.AddRange(ps);
                    }
                    else
                    {
                        // If Equals finds no repeat, the first hit is dropped and the other two
                        // form the segment.
                        ps.Remove(ps[0]);
                        cutPoints.AddRange(ps);
                    }
                }
            }
            return cutPoints;
        }

        private bool getSlicedPoint(PointF3D p1, PointF3D p2, float yValue, ref PointF3D slicedPoint)
        {
            // The range test is inclusive, so an edge with an end exactly on the level counts as
            // crossing it.
            if (Math.Max(p1.Y, p2.Y) >= yValue && Math.Min(p1.Y, p2.Y) <= yValue)
            {
                // An edge lying flat at the level returns its first end rather than dividing by a
                // near-zero Y span.
                if (Math.Abs(p1.Y - p2.Y) < 0.0001f)
                {
                    slicedPoint.X = p1.X;
                    slicedPoint.Y = p1.Y;
                    slicedPoint.Z = p1.Z;
                    return true;
                }
                // r is the fraction from p2 towards p1, e.g. p1 at Y 4, p2 at Y 0 and level 1 give
                // r 0.25, a quarter of the way from p2.
                double r = (yValue - p2.Y) / (p1.Y - p2.Y);
                slicedPoint.X = (float)(r * (p1.X - p2.X) + p2.X);
                slicedPoint.Y = yValue;
                slicedPoint.Z = (float)(r * (p1.Z - p2.Z) + p2.Z);
                return true;
            }
            return false;
        }
        #region properties
        /// <summary>
        /// 构造的平面
        /// </summary>
        public List<List<PointF3D>> GridPoint
        {
            get
            {
                // Returns the live grid field, so a later ResourceDestory also nulls the rows a
                // caller is holding.
                return gridPoint;
            }
        }

        /// <summary>
        /// 网格的高度
        /// </summary>
        public float GridGap
        {
            get
            {
                // The gap of the last RefreshGrid call, used for both slice and column spacing; it
                // is 1 before any call.
                return gridGap;
            }
        }

        /// <summary>
        /// Z值的最小值
        /// </summary>
        public float ZMinValue
        {
            // Floor Z of the current grid; it is 0 before any build and after RefreshGrid rejects
            // too few points.
            get { return zMin; }
        }

        /// <summary>
        /// 设置和获取贴图方式
        /// </summary>
        public ProjectionStyle PasteStyle
        {
            get
            {
                return pasteStyle;
            }
            set
            {
                // Takes effect on the next projection call; the grid itself does not depend on it.
                pasteStyle = value;
            }
        }

        /// <summary>
        /// 图形页面的中心值（从2D中获取）
        /// </summary>
        public System.Drawing.PointF Centry2D
        {
            set
            {
                // Centre used by the Wrap walk and the cylinder scaling; twoToThreeDataNoLoss
                // turns it into grid indices without checking them.
                centry2D = value;
            }
            get
            {
                return centry2D;
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void ResourceDestory()
        {
            // Calls ResourceDestory on every grid point and nulls every slot before dropping the
            // grid, so RefreshGrid must run again before projecting.
            if (gridPoint != null)
            {
                for (int i = 0; i < gridPoint.Count; i++)
                {
                    if (gridPoint[i] != null)
                    {
                        for (int j = 0; j < gridPoint[i].Count; j++)
                        {
                            if (gridPoint[i][j] != null)
                            {
                                gridPoint[i][j].ResourceDestory();
                                gridPoint[i][j] = null;
                            }
                        }
                    }
                    gridPoint[i] = null;
                }
            }
            gridPoint = null;
        }


        /// <summary>
        /// 层切集合，假如一层的集合为list list PointF3D为A，那么层切集合内的元素排列为A[0][0] A[0][1] A[1][0] A[1][1]
        /// </summary>
        private List<List<PointF3D>> silceLines = new List<List<PointF3D>>();
        #endregion
    }
}
