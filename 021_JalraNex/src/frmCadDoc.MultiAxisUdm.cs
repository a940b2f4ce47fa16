/*
 * Turns the document's markable shapes into polyline and motion instructions on an
 * HM_DAL_UdmGenerator. writeMultiAxisDataBin works one layer at a time: it writes the layer's
 * parameters and a recycle head, then sends circles straight through UDMGenBin. The other segments
 * are split into short pieces, joined into connected paths, ordered by sortManage and one of the
 * four band or grid sorters, and closed with a recycle tail. The fields bUdmOver and nUDMIndex,
 * and the shared GlobalManager.UDM_BinSet.UDM_Count, carry a limit on written paths across calls.
 * writeShapeFlyMarkData_bin_3D writes calibration registers, gathers every point and shifts it so
 * the smallest X is zero. It adds a lead-in point from skyWriting and writes each segment through
 * a LineToPointList overload, also inside a recycle head and tail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;

using DrataTix;
using Lorderia.Framework.Shapes;
using LORDERIA.ObjectLibrary;
using LORDERIA;
using HM_CSComm;




namespace JalraNex
{
    public partial class frmCadDoc : DevComponents.DotNetBar.Office2007Form, System.Runtime.Serialization.ISerializable
    {
        #region 四轴飞达

        /// <summary>
        /// Returns 0 when every layer was written, or -1 when the path limit UDM_Length was reached
        /// partway. A -1 leaves bUdmOver set, and the next call then skips the paths already
        /// written. For example, with a limit of 100 and 150 paths, the first call writes paths 1
        /// to 100 and returns -1, and the second call writes paths 101 to 150 and resets the state.
        /// </summary>
        public int writeMultiAxisDataBin(ref HM_DAL_UdmGenerator theUDM, bool bSelect)
        {
            int nState = 0;

            List<PointF> pfList;
            int m_nIndex;
            List<MulLines> mulList;
            int nul = 0;
            MulLines mulline;

            uint repeatTime, jumpTime;
            byte packet;

            List<PointF> shapeData;

            #region 遍历文字，2维码的填充阵列，计算跳报的时间，避免蓝光飞线出现

            LorderiaShape shp;

            bool bFirst = true;
            // Each enabled layer gets its own bracket. First come the parameters, then a recycle
            // head, then the layer's paths, then a recycle tail built from the jumpTime and packet
            // captured here.
            foreach (LorderiaLayer mLayer in m_core.GetEntityDocument().GetObjectList(LORDERIA.ObjectLibrary.EN_ListType.LAYER))
            {
                if (mLayer.EnableMarking && LayerEnableMark(mLayer))
                {
                    mLayer.UDMGenMarkParaBin(ref theUDM, ref m_CurrentMarkParameterStruct);

                    repeatTime = (uint)mLayer.MarkParameters.m_LaserPropritesStruct.m_repeatCount;//D1-回冲延时1
                    theUDM.Gen_Irmove(534839296, 128);//RI置成打标轴
                    theUDM.Gen_Immove((uint)mLayer.MarkParameters.m_LaserPropritesStruct.m_repeatCount, 1636);
                    // jumpTime from the head and the packet index read right after it must be
                    // passed unchanged to Gen_RecycleTail for this layer. Circles written by
                    // UDMGenBin below land inside this bracket, ahead of every polyline of the
                    // layer.
                    jumpTime = (uint)theUDM.Gen_RecycleHead(repeatTime, 10);
                    packet = GlobalManager.UDM_BinSet.UDM_PacketIndex;

                    // Holds the layer's non-circle geometry as endpoint pairs, where each two
                    // consecutive points form one straight segment.
                    shapeData = new List<PointF>();

                    foreach (LorderiaShape mShape in mLayer.ShapeList)
                    {
                        if (!mShape.EnableMarking)
                            continue;

                        if (bSelect && !mShape.bSelect)
                            continue;

                        // Text and barcode shapes get the jumpNum step before their data is read
                        // by Get2DdataTo3DModel further down.
                        if (mShape.ShapeType == LorderiaShapeType.Text)
                        {
                            jumpNumForText(mShape);
                        }

                        if (mShape.ShapeType == LorderiaShapeType.Barcode)
                        {
                            jumpNumForBarcode(mShape);
                        }
                        // A circle, on its own or in a group or combination, is written below by its
                        // own instruction, so its segments stay out.
                        if (mShape.ShapeType != LorderiaShapeType.CIRCLE)
                        {
                            shapeData.AddRange(mShape.Get2DdataTo3DModel());
                        }


                        // A group's or combination's data has just been added whole, child circles
                        // included. Each child circle is therefore cut back out of shapeData and
                        // written directly, while its siblings' segments stay.
                        if (mShape.ShapeType == LorderiaShapeType.Group)
                        {
                            foreach (LorderiaShape subShape in ((DrataTix.HM_Group)mShape).OtherList)
                            {
                                shp = subShape;

                                if (shp.ShapeType == LorderiaShapeType.CIRCLE)
                                {
                                    removeSegments(shapeData, shp.Get2DdataTo3DModel());
                                    shp.UDMGenBin(ref theUDM);
                                }
                            }
                        }
                        else if (mShape.ShapeType == LorderiaShapeType.Combina)
                        {
                            foreach (LorderiaShape subShape in ((DrataTix.HM_Combina)mShape).OtherList)
                            {
                                shp = subShape;

                                if (shp.ShapeType == LorderiaShapeType.CIRCLE)
                                {
                                    removeSegments(shapeData, shp.Get2DdataTo3DModel());
                                    shp.UDMGenBin(ref theUDM);
                                }
                            }
                        }
                        else if (mShape.ShapeType == LorderiaShapeType.CIRCLE)
                        {
                            mShape.UDMGenBin(ref theUDM);
                        }
                    }

                    #endregion
                    mulList = new List<MulLines>();

                    #region 分割直线

                    // Reads shapeData two points at a time, so it relies on an even count. Each
                    // segment becomes a MulLines of pieces no longer than 20, traced in
                    // LineToPointList.
                    for (int i = 0; i < shapeData.Count; i += 2)
                    {
                        mulline = LineToPointList(shapeData[i], shapeData[i + 1], 20);
                        mulList.Add(mulline);
                    }

                    #endregion

                    // Joins pieces that touch end to start into one path, so a continuous outline
                    // is written as one polyline rather than many short ones.
                    connectPolyLine(ref mulList);

                    // Collects only the paths this call will actually write, after the paging
                    // check below.
                    List<MulLines> tempList = new List<MulLines>();

                    foreach (MulLines mline in mulList)
                    {
                        // Skipping mode after an earlier -1. nUDMIndex counts paths across all
                        // layers of this call, and only those past UDM_Length are kept, so the
                        // first UDM_Length paths written before are passed over. Layers whose
                        // paths are all skipped still get their parameters, head and tail.
                        if (bUdmOver)
                        {
                            nUDMIndex++;

                            if (nUDMIndex > GlobalManager.UDM_BinSet.UDM_Length)
                            {
                                tempList.Add(mline);
                            }
                        }

                        if (!bUdmOver)
                        {
                            tempList.Add(mline);
                            // UDM_Count is not reset per layer, so the limit applies to the total
                            // path count across layers, not to each layer.
                            GlobalManager.UDM_BinSet.UDM_Count++;

                            // At the limit, the gathered paths are sorted and written, and the
                            // method leaves at once. This layer gets no recycle tail, and the
                            // shared state is kept for the next call.
                            if (GlobalManager.UDM_BinSet.UDM_Count == GlobalManager.UDM_BinSet.UDM_Length)
                            {
                                bUdmOver = true;
                                sortManage(ref tempList);

                                foreach (MulLines ml in tempList)
                                {
                                    theUDM.Gen_Polyline2D(ml.PointList);
                                }

                                return -1;
                            }
                        }
                    }

                    // Sorting covers only this layer's kept paths, so the order never mixes
                    // layers.
                    sortManage(ref tempList);

                    foreach (MulLines ml in tempList)
                    {
                        theUDM.Gen_Polyline2D(ml.PointList);
                    }

                    // Closes the bracket opened by Gen_RecycleHead for this layer, using the jump
                    // time and packet index taken from it.
                    theUDM.Gen_RecycleTail(10, jumpTime, packet);
                }
            }

            // Resets the paging state only after every layer is done. An early return of -1 skips
            // this on purpose, so the next call resumes.
            bUdmOver = false;
            nUDMIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;

            return nState;
        }

        /// <summary>
        /// Takes a child circle's segments out of the layer's data, where its group's or
        /// combination's Get2DdataTo3DModel put them in one run (the last equal run is taken);
        /// the other children's segments and the hatch stay.
        /// </summary>
        private void removeSegments(List<PointF> shapeData, List<PointF> segments)
        {
            // Starts at the last position where the run could fit and walks back, so the last
            // equal run is the one removed. An empty segments list skips the loop. No match leaves
            // shapeData unchanged. Example: 8 points and a 2-point circle check starts 6, 5, 4 and
            // so on.
            for (int at = shapeData.Count - segments.Count; segments.Count > 0 && at >= 0; at--)
            {
                // SequenceEqual compares PointF values exactly. The child's own Get2DdataTo3DModel
                // must therefore return the very same floats it contributed to its parent's data.
                if (shapeData.GetRange(at, segments.Count).SequenceEqual(segments))
                {
                    shapeData.RemoveRange(at, segments.Count);
                    return;
                }
            }
        }

        /// <summary>
        /// 分割实体线
        /// </summary>
        /// <param name="theUDM"></param>
        /// <param name="shapeData">存放单条直线的两个端点</param>
        private int pointToPolyLine(ref HM_DAL_UdmGenerator theUDM, List<PointF> shapeData)
        {
            if (shapeData == null || shapeData.Count == 0)
                return 0;

            float firstEndX, firstEndY, secondStartX, secondStartY;

            List<PointF> pfList = new List<PointF>();
            PointF pf = new PointF();

            // The first start point opens the first polyline, and the loop below only looks at
            // joints between segments.
            pf.X = shapeData[0].X;
            pf.Y = shapeData[0].Y;
            pfList.Add(pf);

            // Odd i is a segment's end and i + 1 is the next segment's start, so each step tests
            // one joint.
            for (int i = 1; i < shapeData.Count - 1; i += 2)
            {
                firstEndX = shapeData[i].X;
                firstEndY = shapeData[i].Y;
                secondStartX = shapeData[i + 1].X;
                secondStartY = shapeData[i + 1].Y;

                // Ends and starts within 0.001 on both axes count as the same point. Only one copy
                // is added, so the polyline goes on without a repeated vertex.
                if (Math.Abs(firstEndX - secondStartX) < 0.001 && Math.Abs(firstEndY - secondStartY) < 0.001)
                {
                    pf.X = firstEndX;
                    pf.Y = firstEndY;
                    pfList.Add(pf);
                }
                else
                {
                    pf.X = firstEndX;
                    pf.Y = firstEndY;
                    pfList.Add(pf);

                    // At a gap, the current polyline ends with this segment's end point, and a new
                    // one starts at the next segment's start.
                    theUDM.Gen_Polyline2D(pfList);
                    pfList.Clear();

                    pf.X = secondStartX;
                    pf.Y = secondStartY;
                    pfList.Add(pf);
                }
            }

            // The last end point closes whichever polyline is still open, so every input point
            // reaches the generator.
            pf.X = shapeData[shapeData.Count - 1].X;
            pf.Y = shapeData[shapeData.Count - 1].Y;
            pfList.Add(pf);

            theUDM.Gen_Polyline2D(pfList);

            return 1;
        }

        /// <summary>
        /// 连接折线
        /// </summary>
        /// <param name="mulLineList"></param>
        private void connectPolyLine(ref List<MulLines> mulLineList)
        {
            if (mulLineList == null || mulLineList.Count < 1)
            {
                return;
            }
            List<MulLines> tempList = new List<MulLines>();
            // tempLine is the chain being built. It is pushed to tempList when a gap appears, and
            // once more after the loop for the final chain.
            MulLines tempLine = new MulLines(mulLineList[0]);
            for (int i = 1; i < mulLineList.Count; i++)
            {
                float xOffset = Math.Abs(mulLineList[i - 1].PointList[mulLineList[i - 1].PointList.Count - 1].X - mulLineList[i].PointList[0].X);
                float yOffset = Math.Abs(mulLineList[i - 1].PointList[mulLineList[i - 1].PointList.Count - 1].Y - mulLineList[i].PointList[0].Y);
                float offset = 0.001f;
                if (xOffset < offset && yOffset < offset)
                {
                    // Starts at j = 1 because the first point equals the chain's current end and
                    // would be a repeated vertex.
                    for (int j = 1; j < mulLineList[i].PointList.Count; j++)
                    {
                        tempLine.Add(mulLineList[i].PointList[j]);
                    }
                    mulLineList[i - 1] = null;
                }
                else
                {
                    tempList.Add(tempLine);
                    tempLine = new MulLines(mulLineList[i]);
                }
                // Each input entry is nulled once it has been read, so the original list holds no
                // live references before it is cleared.
                mulLineList[i - 1] = null;
            }
            mulLineList.Clear();
            tempList.Add(tempLine);
            // Replaces the caller's list through ref, so the caller sees the merged paths and not
            // the cleared original.
            mulLineList = tempList;
        }

        /// <summary>
        /// Returns stepCount evenly spaced points from startPoint, then endPoint itself.
        /// Consecutive points are at most offseValue apart. The parameter is reused to hold the
        /// actual step.
        /// </summary>
        private MulLines LineToPointList(PointF startPoint, PointF endPoint, float offseValue)
        {
            MulLines pointList = new MulLines();
            PointF pInsert;
            double dis = Math.Sqrt(Math.Pow((double)(startPoint.X - endPoint.X), 2) + Math.Pow((startPoint.Y - endPoint.Y), 2));
            // Pieces are at most offseValue long, and there is always at least one. Example:
            // length 50 with 20 gives stepCount = 3 and a step of 16.67. Points go at 0, 16.67 and
            // 33.33, plus the end point appended below, so 3 pieces. A zero-length line gives its
            // start and end, the same point twice.
            int stepCount = (int)(dis / offseValue) + 1;

            // A line within 0.00001 of vertical is stepped in Y, because the slope k below would
            // divide by almost zero.
            if (Math.Abs((double)(startPoint.X - endPoint.X)) < 0.00001)
            {
                offseValue = (endPoint.Y - startPoint.Y) / stepCount;

                for (int j = 0; j < stepCount; j++)
                {
                    pInsert = new PointF();
                    pInsert.X = startPoint.X;
                    pInsert.Y = startPoint.Y + j * offseValue;
                    pointList.Add(pInsert);
                }
            }
            else
            {
                // Other lines step evenly in X, and Y comes from the line equation y = kx + b.
                // Example: (0,0) to (10,5) with 3 steps gives X 0, 3.33 and 6.67, and Y 0, 1.67
                // and 3.33.
                offseValue = (endPoint.X - startPoint.X) / stepCount;
                double k = (endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X);
                double b = startPoint.Y - k * startPoint.X;

                for (int j = 0; j < stepCount; j++)
                {
                    pInsert = new PointF();
                    pInsert.X = (float)(startPoint.X + j * offseValue);
                    pInsert.Y = (float)(pInsert.X * k + b);
                    pointList.Add(pInsert);
                }
            }
            // The exact end point is appended rather than computed, so rounding in the stepped
            // values cannot move the path's end.
            pointList.Add(new PointF(endPoint.X, endPoint.Y));
            return pointList;
        }

        /// <summary>
        /// Picks an ordering from FourAxis settings. SortStyle 0 uses bands along one axis and 1
        /// uses a grid of cells, with SortXFirst choosing the direction. Any other style, or fewer
        /// than two paths, leaves the order as it is.
        /// </summary>
        private void sortManage(ref List<MulLines> mulLineList)
        {
            if (mulLineList == null || mulLineList.Count < 2)
            {
                return;
            }
            if (GlobalManager.FlyMarkData.FourAxis.SortStyle == 0)
            {
                if (GlobalManager.FlyMarkData.FourAxis.SortXFirst)
                {
                    sortMul_X(ref mulLineList);
                }
                else
                {
                    sortMul_Y(ref mulLineList);
                }
            }
            else if (GlobalManager.FlyMarkData.FourAxis.SortStyle == 1)
            {
                if (GlobalManager.FlyMarkData.FourAxis.SortXFirst)
                {
                    sortMul_New_X(ref mulLineList);
                }
                else
                {
                    sortMul_New_Y(ref mulLineList);
                }
            }
        }

        /// <summary>
        /// Orders paths in horizontal bands stacked along Y, each about SortRegion tall. Even bands
        /// run left to right by X and odd bands right to left, so the walk snakes back and forth
        /// rather than jumping back to the left edge.
        /// </summary>
        private void sortMul_X(ref List<MulLines> mulLineList)
        {
            //包围盒的定义
            float xMin = float.MaxValue;
            float xMax = float.MinValue;
            float yMin = float.MaxValue;
            float yMax = float.MinValue;
            List<PointF> pf = new List<PointF>();
            //求出每条折线的包围盒
            foreach (MulLines tempLine in mulLineList)
            {
                MulLines dataLine = tempLine;
                xMin = float.MaxValue;
                xMax = float.MinValue;
                yMin = float.MaxValue;
                yMax = float.MinValue;
                foreach (PointF Point in dataLine.PointList)
                {
                    PointF p = Point;
                    xMin = Math.Min(xMin, p.X);
                    xMax = Math.Max(xMax, p.X);
                    yMin = Math.Min(yMin, p.Y);
                    yMax = Math.Max(yMax, p.Y);
                }
                // BoundaryPoint is each path's lower-left box corner (smallest X, smallest Y). It
                // alone decides band and order, and the sort methods overwrite it each time.
                dataLine.BoundaryPoint = new PointF(xMin, yMin);
            }

            //求出所有折线的包围盒
            xMin = float.MaxValue;
            xMax = float.MinValue;
            yMin = float.MaxValue;
            yMax = float.MinValue;
            foreach (MulLines tempLine in mulLineList)
            {
                MulLines dataLine = tempLine;
                foreach (PointF Point in dataLine.PointList)
                {
                    PointF p = Point;
                    xMin = Math.Min(xMin, p.X);
                    xMax = Math.Max(xMax, p.X);
                    yMin = Math.Min(yMin, p.Y);
                    yMax = Math.Max(yMax, p.Y);
                }
            }

            //确定分段的个数
            float sortRegion = GlobalManager.FlyMarkData.FourAxis.SortRegion;
            // Rounds the band count up, but ignores a fraction of 0.001 or less, and keeps at
            // least one band. Example: a Y range of 50 with SortRegion 20 gives 2.5, so 3 bands.
            float exactRegionCount = (yMax - yMin) / sortRegion;
            int regionCount = (int)exactRegionCount;
            if (exactRegionCount - regionCount > 0.001f)
            {
                regionCount++;
            }
            if (regionCount < 1)
            {
                regionCount = 1;
            }

            // Bands are then resized to split the range equally, for example 50 / 3 = 16.67 each,
            // so the last band is not a thin leftover.
            sortRegion = (yMax - yMin) / regionCount;

            List<MulLines>[] partLine = new List<MulLines>[regionCount];
            for (int i = 0; i < partLine.Length; i++)
            {
                partLine[i] = new List<MulLines>();
            }

            //将折线分至不同的区域
            foreach (MulLines tempLine in mulLineList)
            {
                MulLines dataLine = tempLine;
                // When all paths share one Y, the band size is 0 and everything goes to band 0.
                // The clamp sends a path starting exactly at yMax into the last band instead of
                // past the array.
                int index = sortRegion > 0 ? (int)((dataLine.BoundaryPoint.Y - yMin) / sortRegion) : 0;
                if (index >= regionCount)
                {
                    index = regionCount - 1;
                }
                partLine[index].Add(dataLine);
            }

            mulLineList.Clear();

            for (int i = 0; i < partLine.Length; i++)
            {
                // Alternating direction per band makes each band end near where the next one
                // begins.
                if (i % 2 == 0)
                {
                    partLine[i].Sort(new Comparison<MulLines>(
                    delegate(MulLines polyline1, MulLines polyline2)
                    {
                        return polyline1.BoundaryPoint.X.CompareTo(polyline2.BoundaryPoint.X);
                    })
                   );
                }
                else
                {
                    partLine[i].Sort(new Comparison<MulLines>(
                    delegate(MulLines polyline1, MulLines polyline2)
                    {
                        return polyline2.BoundaryPoint.X.CompareTo(polyline1.BoundaryPoint.X);
                    })
                   );
                }

                mulLineList.AddRange(partLine[i]);
            }

        }

        /// <summary>
        /// Mirror of sortMul_X. Bands are vertical strips along X, about SortRegion wide. Within
        /// each strip, paths go by their BoundaryPoint Y, upward in even strips and downward in odd
        /// ones.
        /// </summary>
        private void sortMul_Y(ref List<MulLines> mulLineList)
        {
            //包围盒的定义
            float xMin = float.MaxValue;
            float xMax = float.MinValue;
            float yMin = float.MaxValue;
            float yMax = float.MinValue;
            List<PointF> pf = new List<PointF>();
            //求出每条折线的包围盒
            foreach (MulLines tempLine in mulLineList)
            {
                MulLines dataLine = tempLine;
                xMin = float.MaxValue;
                xMax = float.MinValue;
                yMin = float.MaxValue;
                yMax = float.MinValue;
                foreach (PointF Point in dataLine.PointList)
                {
                    PointF p = Point;
                    xMin = Math.Min(xMin, p.X);
                    xMax = Math.Max(xMax, p.X);
                    yMin = Math.Min(yMin, p.Y);
                    yMax = Math.Max(yMax, p.Y);
                }
                dataLine.BoundaryPoint = new PointF(xMin, yMin);
            }

            //求出所有折线的包围盒
            xMin = float.MaxValue;
            xMax = float.MinValue;
            yMin = float.MaxValue;
            yMax = float.MinValue;
            foreach (MulLines tempLine in mulLineList)
            {
                MulLines dataLine = tempLine;
                foreach (PointF Point in dataLine.PointList)
                {
                    PointF p = Point;
                    xMin = Math.Min(xMin, p.X);
                    xMax = Math.Max(xMax, p.X);
                    yMin = Math.Min(yMin, p.Y);
                    yMax = Math.Max(yMax, p.Y);
                }
            }

            //确定分段的个数
            float sortRegion = GlobalManager.FlyMarkData.FourAxis.SortRegion;
            // Same rounding as the Y bands: an X range of 45 with SortRegion 20 gives 2.25, so 3
            // strips of 15.
            float exactRegionCount = (xMax - xMin) / sortRegion;
            int regionCount = (int)exactRegionCount;
            if (exactRegionCount - regionCount > 0.001f)
            {
                regionCount++;
            }
            if (regionCount < 1)
            {
                regionCount = 1;
            }

            sortRegion = (xMax - xMin) / regionCount;

            List<MulLines>[] partLine = new List<MulLines>[regionCount];
            for (int i = 0; i < partLine.Length; i++)
            {
                partLine[i] = new List<MulLines>();
            }

            //将折线分至不同的区域
            foreach (MulLines tempLine in mulLineList)
            {
                MulLines dataLine = tempLine;
                // Zero width puts all paths in strip 0, and the clamp keeps a path at xMax in the
                // last strip.
                int index = sortRegion > 0 ? (int)((dataLine.BoundaryPoint.X - xMin) / sortRegion) : 0;
                if (index >= regionCount)
                {
                    index = regionCount - 1;
                }
                partLine[index].Add(dataLine);
            }

            mulLineList.Clear();

            for (int i = 0; i < partLine.Length; i++)
            {
                // Upward in even strips and downward in odd ones, so consecutive strips meet at
                // the same end.
                if (i % 2 == 0)
                {
                    partLine[i].Sort(new Comparison<MulLines>(
                    delegate(MulLines polyline1, MulLines polyline2)
                    {
                        return polyline1.BoundaryPoint.Y.CompareTo(polyline2.BoundaryPoint.Y);
                    })
                   );
                }
                else
                {
                    partLine[i].Sort(new Comparison<MulLines>(
                    delegate(MulLines polyline1, MulLines polyline2)
                    {
                        return polyline2.BoundaryPoint.Y.CompareTo(polyline1.BoundaryPoint.Y);
                    })
                   );
                }

                mulLineList.AddRange(partLine[i]);
            }
        }

        /// <summary>
        /// Divides the overall box into a grid of cells about SortRegion square and puts each path
        /// in a cell by its BoundaryPoint. Rows are walked bottom to top, with cells left to right
        /// in even rows and right to left in odd rows. Within a cell, paths are chained by nearest
        /// start through Sort.
        /// </summary>
        private void sortMul_New_X(ref List<MulLines> mulLineList)
        {
            //包围盒的定义
            float xMin = float.MaxValue;
            float xMax = float.MinValue;
            float yMin = float.MaxValue;
            float yMax = float.MinValue;
            List<PointF> pf = new List<PointF>();
            //求出每条折线的包围盒
            foreach (MulLines tempLine in mulLineList)
            {
                MulLines dataLine = tempLine;
                xMin = float.MaxValue;
                xMax = float.MinValue;
                yMin = float.MaxValue;
                yMax = float.MinValue;
                foreach (PointF Point in dataLine.PointList)
                {
                    PointF p = Point;
                    xMin = Math.Min(xMin, p.X);
                    xMax = Math.Max(xMax, p.X);
                    yMin = Math.Min(yMin, p.Y);
                    yMax = Math.Max(yMax, p.Y);
                }
                dataLine.BoundaryPoint = new PointF(xMin, yMin);
            }

            //求出所有折线的包围盒
            xMin = float.MaxValue;
            xMax = float.MinValue;
            yMin = float.MaxValue;
            yMax = float.MinValue;
            foreach (MulLines tempLine in mulLineList)
            {
                MulLines dataLine = tempLine;
                foreach (PointF Point in dataLine.PointList)
                {
                    PointF p = Point;
                    xMin = Math.Min(xMin, p.X);
                    xMax = Math.Max(xMax, p.X);
                    yMin = Math.Min(yMin, p.Y);
                    yMax = Math.Max(yMax, p.Y);
                }
            }

            //确定分段的个数
            float sortRegion = GlobalManager.FlyMarkData.FourAxis.SortRegion;
            // Column and row counts are rounded separately from the same SortRegion, so cells may
            // be wider than tall. Example: an 80 by 30 box with SortRegion 20 gives 4 columns of
            // 20 and 2 rows of 15.
            float exactRegionCount = (xMax - xMin) / sortRegion;
            int numX = (int)exactRegionCount;
            if (exactRegionCount - numX > 0.001f)
            {
                numX++;
            }
            if (numX < 1)
            {
                numX = 1;
            }

            float sortRegionX = (xMax - xMin) / numX;

            exactRegionCount = (yMax - yMin) / sortRegion;
            int numY = (int)exactRegionCount;
            if (exactRegionCount - numY > 0.001f)
            {
                numY++;
            }
            if (numY < 1)
            {
                numY = 1;
            }

            float sortRegionY = (yMax - yMin) / numY;

            // Indexed [row][column], with rows along Y as the outer list, which makes rows the
            // outer walk below.
            List<List<List<MulLines>>> partLine = new List<List<List<MulLines>>>();
            for (int i = 0; i < numY; i++)
            {
                List<List<MulLines>> rowCells = new List<List<MulLines>>();
                for (int j = 0; j < numX; j++)
                {
                    List<MulLines> cell = new List<MulLines>();
                    rowCells.Add(cell);
                }
                partLine.Add(rowCells);
            }

            //将折线分至不同的区域
            foreach (MulLines tempLine in mulLineList)
            {
                MulLines dataLine = tempLine;
                int indexY = sortRegionY > 0 ? (int)((dataLine.BoundaryPoint.Y - yMin) / sortRegionY) : 0;
                if (indexY >= numY)
                {
                    indexY = numY - 1;
                }
                int indexX = sortRegionX > 0 ? (int)((dataLine.BoundaryPoint.X - xMin) / sortRegionX) : 0;
                if (indexX >= numX)
                {
                    indexX = numX - 1;
                }
                // A cell size of 0 on either axis puts every path in index 0 on that axis.
                // Clamping keeps paths at the far edge in the last row or column.
                partLine[indexY][indexX].Add(dataLine);
            }

            mulLineList.Clear();

            // The mulLineList cleared above is refilled only by Sort, cell by cell in the snaking
            // order.
            for (int i = 0; i < partLine.Count; i++)
            {
                List<List<MulLines>> tempList = partLine[i];
                for (int j = 0; j < tempList.Count; j++)
                {
                    List<MulLines> templist1;
                    if (i % 2 == 0)
                    {
                        templist1 = tempList[j];
                        Sort(templist1, ref mulLineList);
                    }
                    else
                    {
                        templist1 = tempList[tempList.Count - 1 - j];
                        Sort(templist1, ref mulLineList);
                    }
                }
            }
        }

        /// <summary>
        /// Same grid as sortMul_New_X, but stored [column][row], so the walk goes column by column.
        /// Cells run upward in even columns and downward in odd ones.
        /// </summary>
        private void sortMul_New_Y(ref List<MulLines> mulLineList)
        {
            //包围盒的定义
            float xMin = float.MaxValue;
            float xMax = float.MinValue;
            float yMin = float.MaxValue;
            float yMax = float.MinValue;
            List<PointF> pf = new List<PointF>();
            //求出每条折线的包围盒
            foreach (MulLines tempLine in mulLineList)
            {
                MulLines dataLine = tempLine;
                xMin = float.MaxValue;
                xMax = float.MinValue;
                yMin = float.MaxValue;
                yMax = float.MinValue;
                foreach (PointF Point in dataLine.PointList)
                {
                    PointF p = Point;
                    xMin = Math.Min(xMin, p.X);
                    xMax = Math.Max(xMax, p.X);
                    yMin = Math.Min(yMin, p.Y);
                    yMax = Math.Max(yMax, p.Y);
                }
                dataLine.BoundaryPoint = new PointF(xMin, yMin);
            }

            //求出所有折线的包围盒
            xMin = float.MaxValue;
            xMax = float.MinValue;
            yMin = float.MaxValue;
            yMax = float.MinValue;
            foreach (MulLines tempLine in mulLineList)
            {
                MulLines dataLine = tempLine;
                foreach (PointF Point in dataLine.PointList)
                {
                    PointF p = Point;
                    xMin = Math.Min(xMin, p.X);
                    xMax = Math.Max(xMax, p.X);
                    yMin = Math.Min(yMin, p.Y);
                    yMax = Math.Max(yMax, p.Y);
                }
            }

            //确定分段的个数
            float sortRegion = GlobalManager.FlyMarkData.FourAxis.SortRegion;
            float exactRegionCount = (xMax - xMin) / sortRegion;
            int numX = (int)exactRegionCount;
            if (exactRegionCount - numX > 0.001f)
            {
                numX++;
            }
            if (numX < 1)
            {
                numX = 1;
            }

            float sortRegionX = (xMax - xMin) / numX;

            exactRegionCount = (yMax - yMin) / sortRegion;
            int numY = (int)exactRegionCount;
            if (exactRegionCount - numY > 0.001f)
            {
                numY++;
            }
            if (numY < 1)
            {
                numY = 1;
            }

            float sortRegionY = (yMax - yMin) / numY;

            List<List<List<MulLines>>> partLine = new List<List<List<MulLines>>>();
            // The outer list runs along X here, which is the only structural difference from
            // sortMul_New_X.
            for (int i = 0; i < numX; i++)
            {
                List<List<MulLines>> rowCells = new List<List<MulLines>>();
                for (int j = 0; j < numY; j++)
                {
                    List<MulLines> cell = new List<MulLines>();
                    rowCells.Add(cell);
                }
                partLine.Add(rowCells);
            }

            //将折线分至不同的区域
            foreach (MulLines tempLine in mulLineList)
            {
                MulLines dataLine = tempLine;
                int indexY = sortRegionY > 0 ? (int)((dataLine.BoundaryPoint.Y - yMin) / sortRegionY) : 0;
                if (indexY >= numY)
                {
                    indexY = numY - 1;
                }
                int indexX = sortRegionX > 0 ? (int)((dataLine.BoundaryPoint.X - xMin) / sortRegionX) : 0;
                if (indexX >= numX)
                {
                    indexX = numX - 1;
                }
                // The index order matches the [column][row] layout built above.
                partLine[indexX][indexY].Add(dataLine);
            }

            mulLineList.Clear();

            // Odd columns read their cells from the top, so the walk snakes between columns.
            for (int i = 0; i < partLine.Count; i++)
            {
                List<List<MulLines>> tempList = partLine[i];
                for (int j = 0; j < tempList.Count; j++)
                {
                    List<MulLines> templist1;
                    if (i % 2 == 0)
                    {
                        templist1 = tempList[j];
                        Sort(templist1, ref mulLineList);
                    }
                    else
                    {
                        templist1 = tempList[tempList.Count - 1 - j];
                        Sort(templist1, ref mulLineList);
                    }
                }
            }
        }

        /// <summary>
        /// Chains paths by nearest start. After step i, position i+1 holds the path whose first
        /// point is closest, by squared distance, to path i's last point. The cell list is
        /// reordered in place, then appended to mulLineList, and an empty cell adds nothing.
        /// </summary>
        private void Sort(List<MulLines> partMulLines, ref List<MulLines> mulLineList)
        {
            if (partMulLines == null || partMulLines.Count == 0)
            {
                return;
            }
            //排序
            for (int i = 0; i < partMulLines.Count; i++)
            {
                float min = float.MaxValue;
                // Scans every later path. The first candidate always sets min, so position i+1 is
                // always filled from the scan.
                for (int j = i + 1; j < partMulLines.Count; j++)
                {
                    if (j > partMulLines.Count - 1)
                    {
                        break;
                    }
                    float dx = partMulLines[i].PointList[partMulLines[i].PointList.Count - 1].X - partMulLines[j].PointList[0].X;
                    float dy = partMulLines[i].PointList[partMulLines[i].PointList.Count - 1].Y - partMulLines[j].PointList[0].Y;
                    float distSquared = dx * dx + dy * dy;
                    // Each closer candidate is swapped into i+1, and the earlier best moves to
                    // slot j, which the scan has already passed. When the scan ends, i+1 holds the
                    // nearest of all.
                    if (distSquared < min)
                    {
                        min = distSquared;
                        MulLines templine = new MulLines();
                        templine = partMulLines[i + 1];
                        partMulLines[i + 1] = partMulLines[j];
                        partMulLines[j] = templine;
                    }
                }
            }
            // Appends after the paths of earlier cells, keeping the snaking order set by the
            // caller.
            mulLineList.AddRange(partMulLines);
        }

        #endregion

        /// <summary>
        /// Writes all shapes as one open path for flying marking. The recycle-head count is the
        /// layer's repeat count, or int.MaxValue when sameSpaceMark is set; sameSpaceMark also adds
        /// the mark space to the repeat distance. Always returns 0. nMarkCount is not read here.
        /// </summary>
        public int writeShapeFlyMarkData_bin_3D(ref HM_DAL_UdmGenerator theUDM, int nMarkCount, bool bSelect, bool sameSpaceMark)
        {
            // The dialog object is created only to read its 3D calibration values, and is disposed
            // right after.
            OblaTia.form.Adjust_3D adjustParam = new OblaTia.form.Adjust_3D();
            EvdeVio.Object.Dialog.CalibrateParameter3D adjust_Param = adjustParam.Get3DCalibrateParameter();
            adjustParam.Dispose();

            // Sends each factor as text with three decimals, so 1.5 goes out as "1.500".
            m_clsDeviceManager.HM_RegWrite_AsString(534840932, 6, adjust_Param.m_FactorA.ToString("F3"));
            m_clsDeviceManager.HM_RegWrite_AsString(534840936, 6, adjust_Param.m_FactorB.ToString("F3"));
            m_clsDeviceManager.HM_RegWrite_AsString(534840940, 6, adjust_Param.m_BaseFocalDistance.ToString("F3"));
            int nState = 0;

            List<PointF> shapeData = new List<PointF>();

            float space = GlobalManager.FlyMarkData.m_fMarkSpace;
            // Parameters come from the current layer only, although the shapes below are gathered
            // from every enabled layer.
            m_core.GetCurrentLayer().UDMGenMarkParaBin(ref theUDM, ref m_CurrentMarkParameterStruct);

            uint markTime = (uint)m_core.GetCurrentLayer().MarkParameters.m_LaserPropritesStruct.m_repeatCount;
            // With sameSpaceMark, the head gets int.MaxValue as its count and the space stays.
            // Otherwise space is 0, so the repeat distance is the shape width alone.
            if (sameSpaceMark == true)
                markTime = int.MaxValue;
            else
                space = 0;

            theUDM.Gen_Irmove(534839296, 128);
            theUDM.Gen_Immove(1, 1916);

            #region 图形数据收集

            List<PointF> pfList = new List<PointF>();

            foreach (LorderiaLayer mLayer in m_core.GetEntityDocument().GetObjectList(LORDERIA.ObjectLibrary.EN_ListType.LAYER))
            {
                if (mLayer.EnableMarking && LayerEnableMark(mLayer))
                {
                    foreach (LorderiaShape mShape in mLayer.ShapeList)
                    {
                        if (!mShape.EnableMarking)
                            continue;

                        if (bSelect && !mShape.bSelect)
                            continue;

                        if (mShape.ShapeType == LorderiaShapeType.Text)
                        {
                            jumpNumForText(mShape);
                        }

                        if (mShape.ShapeType == LorderiaShapeType.Barcode)
                        {
                            jumpNumForBarcode(mShape);
                        }

                        // Unlike writeMultiAxisDataBin, circles are not handled separately here,
                        // and all point data goes into one list of endpoint pairs.
                        pfList.AddRange(mShape.Get2DdataTo3DModel());
                    }
                }
            }

            #endregion
            #region 拼凑为自定义图形的数据结构

            if (pfList != null && pfList.Count > 0)
            {
                // Needs at least two points. The lead-in point lies m_leadLength before the first
                // segment's start, on the side away from its end.
                PointF sTmpPf = skyWriting(pfList[0], pfList[1], GlobalManager.FlyMarkData.m_leadLength);
                // The list becomes [lead, p0, p0, p1, ...]. Each original pair moves up by 2 and
                // stays at an even index, from 2 onward.
                pfList.Insert(0, pfList[0]);
                pfList.Insert(0, sTmpPf);

                float minX = float.MaxValue;
                float maxX = float.MinValue;
                for (int i = 0; i < pfList.Count; i++)
                {
                    minX = Math.Min(minX, pfList[i].X);
                    maxX = Math.Max(maxX, pfList[i].X);//找出图形的长度
                }

                // Shifts all points so the smallest X is 0, and the path then starts from the X
                // origin.
                for (int i = 0; i < pfList.Count; ++i)
                {
                    PointF pf = pfList[i];
                    pf.X -= minX;
                    pfList[i] = pf;
                }
                // Width plus space, scaled by 10000 and truncated. Example: width 30 and space 5
                // give 350000.
                uint repeatTime = (uint)((maxX - minX + space) * 10000f);

                #region 回冲

                // Moves from (0,0) to the lead point's Y before the head, so the move is outside
                // the repeated bracket.
                LineToPointList(new PointF(0, 0), new PointF(0, pfList[0].Y), ref theUDM, false, false);

                uint jumpTime = (uint)theUDM.Gen_RecycleHead(markTime, 10);
                byte packet = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                theUDM.Gen_Irmove(534839296, 128);
                theUDM.Gen_Immove(repeatTime, 1848);

                #endregion

                // Inside the bracket, moves along Y = lead.Y from X 0 to the lead point.
                LineToPointList(new PointF(0, pfList[0].Y), pfList[0], ref theUDM, false, false);

                #region 遍历生成图形

                // Pairs the list's consecutive points. Even i from 2 is an original segment, odd i
                // is the gap to the next segment, i = 0 is lead to p0, and i = 1 is the
                // zero-length p0 to p0 join.
                for (int i = 0; i < pfList.Count - 1; i ++)
                {
                    if (i % 2 == 0)
                    {
                        if (i == 0)
                        {
                            LineToPointList(pfList[i], pfList[i + 1], ref theUDM, false, false);
                        }
                        else
                        {
                            bool bRecycle = false;
                            // The last pair is an original segment because the list count is even.
                            // It gets the final flag only when no closing move follows.
                            if (i + 1 == pfList.Count - 1)
                            {
                                if (sameSpaceMark == false)
                                {
                                    bRecycle = true;
                                }
                            }
                            LineToPointList(pfList[i], pfList[i + 1], ref theUDM, true, bRecycle);
                        }  
                    }
                    else
                    {
                        LineToPointList(pfList[i], pfList[i + 1], ref theUDM,false,false);
                    }
                }
                // With sameSpaceMark, a closing move runs from the last point to (width + space,
                // lead Y), and that move carries the final flag instead.
                if (sameSpaceMark == true)
                {
                    PointF pf = new PointF();
                    pf.X = maxX - minX + space;
                    pf.Y = pfList[0].Y;
                    LineToPointList(pfList[pfList.Count - 1], pf, ref theUDM, false, true);
                }
                #endregion

                #region 异常处理

                theUDM.Gen_Irmove(534839296, 128);
                theUDM.Gen_Immove(1, 2164);

                #endregion

                // Closes the bracket opened by Gen_RecycleHead, with the jump time and packet
                // index taken from it.
                theUDM.Gen_RecycleTail(10, jumpTime, packet);
            }
            #endregion

            return nState;
        }

        /// <summary>
        /// Returns the point offsetValue away from startPoint on the extension of the line through
        /// endPoint, behind the start. Example: start (0,0), end (3,4), offset 5 gives (-3,-4).
        /// </summary>
        public PointF skyWriting(PointF startPoint, PointF endPoint, float offsetValue)
        {
            PointF point = new PointF(startPoint.X, startPoint.Y);
            // Near-vertical lines step straight along Y, away from endPoint, without computing a
            // slope.
            if (Math.Abs(startPoint.X - endPoint.X) < 0.00001)
            {
                if (startPoint.Y > endPoint.Y)
                {
                    point.X = startPoint.X;
                    point.Y = startPoint.Y + offsetValue;
                }
                else
                {
                    point.X = startPoint.X;
                    point.Y = startPoint.Y - offsetValue;
                }
            }
            else if (Math.Abs(startPoint.Y - endPoint.Y) < 0.00001)
            {
                if (startPoint.X > endPoint.X)
                {
                    point.X = startPoint.X + offsetValue;
                    point.Y = startPoint.Y;
                }
                else
                {
                    point.X = startPoint.X-offsetValue;
                    point.Y = startPoint.Y;
                }
            }
            else
            {
                float k = (endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X);
                float b = startPoint.Y - k * startPoint.X;

                // With theta from the slope's absolute value, cos and sin give the X and Y shares
                // of the offset, and each sign is set to point away from endPoint. Example: slope
                // 4/3 gives cos 0.6 and sin 0.8.
                double theta = Math.Atan(Math.Abs(k));
                if (startPoint.X < endPoint.X)
                {
                    if (startPoint.Y < endPoint.Y)
                    {
                        point.X = (float)(startPoint.X - Math.Abs(offsetValue * Math.Cos(theta)));
                        point.Y = (float)(startPoint.Y - Math.Abs(offsetValue * Math.Sin(theta)));
                    }
                    else
                    {
                        point.X = (float)(startPoint.X - Math.Abs(offsetValue * Math.Cos(theta)));
                        point.Y = (float)(startPoint.Y + Math.Abs(offsetValue * Math.Sin(theta)));
                    }
                }
                else
                {
                    if (startPoint.Y < endPoint.Y)
                    {
                        point.X = (float)(startPoint.X + Math.Abs(offsetValue * Math.Cos(theta)));
                        point.Y = (float)(startPoint.Y - Math.Abs(offsetValue * Math.Sin(theta)));
                    }
                    else
                    {
                        point.X = (float)(startPoint.X + Math.Abs(offsetValue * Math.Cos(theta)));
                        point.Y = (float)(startPoint.Y + Math.Abs(offsetValue * Math.Sin(theta)));
                    }
                }
            }
            return point;
        }
    }
}
