/*
 * Turns a closed outline into hatch geometry. The outline arrives as a flat point list in which
 * each consecutive pair of points is one contour edge, and the result uses the same pair form, so
 * each pair is one hatch or contour segment. SetHatchPara must run before GetHatchData, because
 * every routine reads the spacing, angle and flags that it copies into static fields. Each line
 * style follows the same steps. It rotates the outline so the hatch direction becomes horizontal,
 * can shrink each contour group by BorderGap, cuts the edges with horizontal scan lines and groups
 * the cut points by line. It then orders them as one-way, serpentine or contour-connected runs and
 * rotates them back. The shared floatPrecision tolerance is switched between FLOAT_GENERAL and
 * FLOAT_CONNECT around the steps, so the result of every comparison helper depends on which
 * constant was last assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorderia.Framework.Hatch;
using System.Drawing;


namespace CalvaLio.Hatch
{
    /// <summary>
    /// All state is static, so every caller shares one set of hatch settings, and SetHatchPara has
    /// to be called again before any GetHatchData call that needs different settings.
    /// </summary>
    public static class HatchAlgorithms
    {

        #region  属性

        /// <summary>
        /// Looser tolerance, ten times FLOAT_GENERAL, that is active while contours are linked and
        /// connected paths are traced. While it is set, IsPointFEqual treats points up to 0.0002
        /// apart on each axis as the same vertex.
        /// </summary>
        private const double FLOAT_CONNECT = 0.0002;            //连接线计算中，浮点数比较判断的精度
        /// <summary>
        /// Fine tolerance used for scan line generation, sorting and most other comparisons.
        /// floatPrecision is set back to this value at the end of every connected-path routine.
        /// </summary>
        private const double FLOAT_GENERAL = 0.00002;           //非连接线计算中，浮点数比较判断的精度

        /// <summary>
        /// Scan line spacing in rotated coordinates. Without uniformLine, the lines lie at y = n *
        /// hatchSpace for whole numbers n, measured from y = 0.
        /// </summary>
        private static float hatchSpace;                //扫描线之间的距离,setpara()中设置
        /// <summary>
        /// Hatch angle in degrees. Hatch2Times and Hatch3Times add to this field in place, so it
        /// differs from the pattern's Angle after they return.
        /// </summary>
        private static float hatchAngle;                //扫描线的 角度,setpara()中设置
        /// <summary>
        /// Chooses GetFinalHatchData (true), which joins scan lines along the contour, or
        /// GetFinalHatchData2 (false) for connected serpentine hatching.
        /// </summary>
        private static bool connectFrame;               //是否连接轮廓线,setpara()中设置
        /// <summary>
        /// When true, each contour group from SeparateData is scanned and ordered on its own, and
        /// the groups' results are concatenated. When false, all groups are cut by one shared set
        /// of scan lines.
        /// </summary>
        private static bool globalCal;                  //是否全局计算,setpara()中设置
        /// <summary>
        /// When true, GenerateHatchData stretches the spacing so that a whole number of lines
        /// divides the outline's height exactly.
        /// </summary>
        private static bool uniformLine;                //均匀性填充,setpara()中设置
        /// <summary>
        /// Live tolerance read by IsEqual and by every comparison helper built on it. It is a
        /// shared field, so each routine assigns the constant it needs before comparing.
        /// </summary>
        private static double floatPrecision;           //浮点数比较判断的精度，需要经常修改

        //传递界面的参数
        private static HatchPattern patternList;

        #endregion

        #region  排序函数 HatchAlgorithms
        //设置扫描线参数
        public static void SetHatchPara(HatchPattern m_patternList)
        {
            // Copies the line settings into static fields. The casts throw InvalidCastException
            // unless the pattern is a HatchPatternLine. BorderGap, WithOffset and
            // BorderGapDirection are not copied here; they are read through patternList each time
            // they are used.
            patternList = m_patternList;
            hatchSpace = ((HatchPatternLine)patternList).Spacing;
            hatchAngle = ((HatchPatternLine)patternList).Angle;
            connectFrame = ((HatchPatternLine)patternList).ConnectFrame;
            uniformLine = ((HatchPatternLine)patternList).UniformLine;
            globalCal = ((HatchPatternLine)patternList).GlobalCal;

        }

        //返回扫描线数据
        public static List<PointF> GetHatchData(List<PointF> outLineList)
        {
            // The chosen routine appends its output to this list in place. Only HatchingStyle.Line
            // produces points; the other styles, and any line style not listed, return the list
            // empty.
            List<PointF> hatchDataList = new List<PointF>();

            switch (patternList.Style)
            {
                case HatchingStyle.Line:
                    // The cast needs the same HatchPatternLine type that SetHatchPara already
                    // required.
                    HatchPatternLine patternLine = (HatchPatternLine)patternList;
                    switch (patternLine.LineStyle)
                    {
                        case HatchLineStyle.Unidirectional:
                            OneWayHatch(hatchDataList, outLineList);
                            break;

                        case HatchLineStyle.Serpentine:
                            SerpendineHatch(hatchDataList, outLineList);
                            break;

                        case HatchLineStyle.SerpentineConnected:
                           SerpentineConnect(hatchDataList, outLineList);
                            break;

                        case HatchLineStyle.Hatch2Times:
                            Hatch2Times(hatchDataList, outLineList);
                            break;

                        case HatchLineStyle.Hatch3Times:
                            Hatch3Times(hatchDataList, outLineList);
                            break;
                    }

                    break;

                case HatchingStyle.OffsetFill:
                    break;

                case HatchingStyle.OffsetInOut:
                    break;

                case HatchingStyle.Helix:
                    break;
            }

            return hatchDataList;
        }
        //单向填充函数
        private static void OneWayHatch(List<PointF> HatchDataList, List<PointF> listPointf)
        {
            // Sets the fine tolerance first, so GenerateHatchData and SortHatchData compare with
            // it no matter what a previous call left in the field.
            floatPrecision = FLOAT_GENERAL;
            List<LorderiaPoint> pointList = new List<LorderiaPoint>();

            //UV变换
            for (int i = 0; i < listPointf.Count; i++)
            {
                // Rotating by 180 - hatchAngle makes the hatch direction horizontal, so the scan
                // lines become y = constant. The final loop undoes this with hatchAngle - 180. For
                // hatchAngle 0 the turn is 180 degrees: (3, 1) becomes (-3, -1) and is mapped back
                // to (3, 1).
                LorderiaPoint tempPointf = GetRotatePoint(listPointf[i], 180 - hatchAngle);
                pointList.Add(tempPointf);
            }

            List<LorderiaPoint> HatchData = new List<LorderiaPoint>();
            List<List<LorderiaPoint>> sortHatchData = new List<List<LorderiaPoint>>();
            List<LorderiaPoint> whileTreeData = new List<LorderiaPoint>();
            List<LorderiaPoint> finalPointList = new List<LorderiaPoint>();

            // With a positive BorderGap, each contour group is replaced by its offset outline from
            // HandleBoardSpace, and the scan cuts the offset edges instead of the original ones.
            if (((HatchPatternLine)patternList).BorderGap > 0)
            {
                // SeparateData returns closed loops, with any loop found inside another merged
                // into it, so a hole stays in the same group as its outer contour.
                List<List<LorderiaPoint>> sepPointList = SeparateData(pointList);

                // Global mode: each group is cut, sorted and paired by itself, so all of one
                // group's lines come out as one block before the next group's.
                if (globalCal)
                {
                    foreach (var pointers in sepPointList)
                    {
                        List<LorderiaPoint> tempPointList = pointers;

                        // The offset outline comes back in edge-pair form, ready for
                        // GenerateHatchData.
                        List<LorderiaPoint> hatchDataNew = HandleBoardSpace(tempPointList);

                        HatchData = GenerateHatchData(hatchDataNew);        //填充线的核心算法，生成交点数据

                        //对HatchData进行排序
                        sortHatchData = SortHatchData(HatchData);

                        whileTreeData = HandHatchData(sortHatchData);           //处理交点数据

                        foreach (var tempwhiledata in whileTreeData)
                        {
                            LorderiaPoint etlp = tempwhiledata;
                            finalPointList.Add(etlp);
                        }

                        HatchData.Clear();
                        sortHatchData.Clear();

                        // With WithOffset, the offset contour is also written to the output,
                        // rotated back, as each group is handled. Hatch points are only added
                        // after the loop, so every offset contour comes before every hatch
                        // segment.
                        if (((HatchPatternLine)patternList).WithOffset)
                        {
                          for (int i = 0; i < hatchDataNew.Count; i++)
                          {
                              PointF temPointf = GetRotatePoint(hatchDataNew[i], hatchAngle-180);
                              HatchDataList.Add(temPointf);
                          }
                        }

                    }

                }
                else
                {
                    // Non-global mode reuses pointList as the pool of all groups' offset edges.
                    // One set of scan lines then cuts every group together, and a single line's
                    // pairs can span several groups.
                    pointList.Clear();
                    foreach (var pointers in sepPointList)
                    {
                        List<LorderiaPoint> tempPointList = pointers;

                        List<LorderiaPoint> hatchDataNew = HandleBoardSpace(tempPointList);

                        pointList.AddRange(hatchDataNew);

                        if (((HatchPatternLine)patternList).WithOffset)
                        {
                            for (int i = 0; i < hatchDataNew.Count; i++)
                            {
                                PointF temPointf = GetRotatePoint(hatchDataNew[i], hatchAngle - 180);
                                HatchDataList.Add(temPointf);
                            }
                        }

                    }

                    // One pass over the pooled offset edges replaces the per-group passes of the
                    // global branch.
                    HatchData = GenerateHatchData(pointList);
                    sortHatchData = SortHatchData(HatchData);
                    finalPointList = HandHatchData(sortHatchData);
                }
            }
            else
            {
                // Without a border gap, the groups are only needed in global mode. Non-global mode
                // cuts the rotated outline exactly as it arrived.
                if (globalCal)
                {
                    List<List<LorderiaPoint>> sepPointList = SeparateData(pointList);
                    foreach (var pointers in sepPointList)
                    {
                        List<LorderiaPoint> tempPointList = pointers;

                       
                        HatchData = GenerateHatchData(tempPointList);        //填充线的核心算法，生成交点数据

                        //对HatchData进行排序
                        sortHatchData = SortHatchData(HatchData);

                        whileTreeData = HandHatchData(sortHatchData);           //处理交点数据

                        foreach (var tempwhiledata in whileTreeData)
                        {
                            LorderiaPoint etlp = tempwhiledata;
                            finalPointList.Add(etlp);
                        }

                        HatchData.Clear();
                        sortHatchData.Clear();
                    }

                }
                else
                {
                    // All contours share the scan lines here, so a line crossing two separate
                    // regions yields two or more pairs on the same line.
                    HatchData = GenerateHatchData(pointList);
                    sortHatchData = SortHatchData(HatchData);
                    finalPointList = HandHatchData(sortHatchData);
                }
            }
            
            //循环数据，将数据根据角度变换到正常的坐标系中
            for (int i = 0; i < finalPointList.Count; i++)
            {
                // Rotating by hatchAngle - 180 reverses the earlier rotation, returning the points
                // to the caller's coordinates before they are appended.
                PointF tempRotatePointf = GetRotatePoint(finalPointList[i], hatchAngle - 180);
                HatchDataList.Add(tempRotatePointf);
            }
            
        }
        //锯齿状扫描函数
        private static void SerpendineHatch(List<PointF> HatchDataList, List<PointF> listPointf)
        {
            // Same pipeline and branches as OneWayHatch. The only difference is that
            // HandHatchData2 emits every odd scan line right to left, so consecutive lines run in
            // opposite directions.
            floatPrecision = FLOAT_GENERAL;

            List<LorderiaPoint> pointList = new List<LorderiaPoint>();

            for (int i = 0; i < listPointf.Count; i++)
            {
                LorderiaPoint tempPointf = GetRotatePoint(listPointf[i], 180 - hatchAngle);
                pointList.Add(tempPointf);
            }

            List<LorderiaPoint> HatchData = new List<LorderiaPoint>();
            List<List<LorderiaPoint>> sortHatchData = new List<List<LorderiaPoint>>();
            List<LorderiaPoint> whileTreeData = new List<LorderiaPoint>();
            List<LorderiaPoint> finalPointList = new List<LorderiaPoint>();

            if (((HatchPatternLine)patternList).BorderGap > 0)
            {
                List<List<LorderiaPoint>> sepPointList = SeparateData(pointList);

                if (globalCal)
                {
                    foreach (var pointers in sepPointList)
                    {
                        List<LorderiaPoint> tempPointList = pointers;

                        List<LorderiaPoint> hatchDataNew = HandleBoardSpace(tempPointList);

                        HatchData = GenerateHatchData(hatchDataNew);        //填充线的核心算法，生成交点数据

                        //对HatchData进行排序
                        sortHatchData = SortHatchData(HatchData);

                        whileTreeData = HandHatchData2(sortHatchData);           //处理交点数据

                        foreach (var tempwhiledata in whileTreeData)
                        {
                            LorderiaPoint etlp = tempwhiledata;
                            finalPointList.Add(etlp);
                        }

                        HatchData.Clear();
                        sortHatchData.Clear();

                        if (((HatchPatternLine)patternList).WithOffset)
                        {
                            for (int i = 0; i < hatchDataNew.Count; i++)
                            {
                                PointF temPointf = GetRotatePoint(hatchDataNew[i], hatchAngle - 180);
                                HatchDataList.Add(temPointf);
                            }
                        }
                    }
                }
                else
                {
                    pointList.Clear();
                    foreach (var pointers in sepPointList)
                    {
                        List<LorderiaPoint> tempPointList = pointers;

                        List<LorderiaPoint> hatchDataNew = HandleBoardSpace(tempPointList);

                        pointList.AddRange(hatchDataNew);

                        if (((HatchPatternLine)patternList).WithOffset)
                        {
                            for (int i = 0; i < hatchDataNew.Count; i++)
                            {
                                PointF temPointf = GetRotatePoint(hatchDataNew[i], hatchAngle - 180);
                                HatchDataList.Add(temPointf);
                            }
                        }

                    }

                    HatchData = GenerateHatchData(pointList);
                    sortHatchData = SortHatchData(HatchData);
                    finalPointList = HandHatchData2(sortHatchData);
                }
            }
            else
            {
                if (globalCal)
                {
                    List<List<LorderiaPoint>> sepPointList = SeparateData(pointList);
                    foreach (var pointers in sepPointList)
                    {
                        List<LorderiaPoint> tempPointList = pointers;

                       
                        HatchData = GenerateHatchData(tempPointList);        //填充线的核心算法，生成交点数据

                        //对HatchData进行排序
                        sortHatchData = SortHatchData(HatchData);

                        whileTreeData = HandHatchData2(sortHatchData);           //处理交点数据

                        foreach (var tempwhiledata in whileTreeData)
                        {
                            LorderiaPoint etlp = tempwhiledata;
                            finalPointList.Add(etlp);
                        }

                        HatchData.Clear();
                        sortHatchData.Clear();
                    }

                }
                else
                {
                    HatchData = GenerateHatchData(pointList);
                    sortHatchData = SortHatchData(HatchData);
                    finalPointList = HandHatchData2(sortHatchData);
                }
            }

            //循环数据，将数据根据角度变换到正常的坐标系中
            for (int i = 0; i < finalPointList.Count; i++)
            {
                PointF tempRotatePointf = GetRotatePoint(finalPointList[i], hatchAngle - 180);
                HatchDataList.Add(tempRotatePointf);
            }
        }
        //连续锯齿状函数
        private static void SerpentineConnect(List<PointF> HatchDataList, List<PointF> listPointf)
        {
            // Connected serpentine. Instead of independent pairs, GlobalCal or NonGlobalCal link
            // the end of one scan line to the start of the next, either along the contour or with
            // a direct segment. The overloads that take HatchDataList are the ones that apply
            // BorderGap and may write the offset contour first.
            floatPrecision = FLOAT_GENERAL;
            List<LorderiaPoint> finalPointList = new List<LorderiaPoint>();               //存储去重后的轮廓点数据
            long start = System.DateTime.Now.Ticks;

            List<LorderiaPoint> pointList = new List<LorderiaPoint>();

            for (int i = 0; i < listPointf.Count; i++)
            {
                LorderiaPoint tempPointf = GetRotatePoint(listPointf[i], 180 - hatchAngle);
                pointList.Add(tempPointf);
            }

            long d0 = System.DateTime.Now.Ticks;

            // The gap test chooses between the overloads. The globalCal test then decides whether
            // groups are connected one by one or as one pooled outline.
            if (((HatchPatternLine)patternList).BorderGap > 0)
            {
                if (globalCal)
                {
                    finalPointList = GlobalCal(pointList, HatchDataList);
                }
                else
                {
                    finalPointList = NonGlobalCal(pointList, HatchDataList);
                }

            }
            else
            {
                if (globalCal)
                {
                    finalPointList = GlobalCal(pointList);
                  
                }
                else
                {
                    finalPointList = NonGlobalCal(pointList);
                    
                }
                
            }

            long d = System.DateTime.Now.Ticks;

            double time = d - d0;

            // The connected path is produced in rotated coordinates like the other styles and is
            // turned back the same way.
            for (int i = 0; i < finalPointList.Count; i++)
            {
                PointF tempRotatePointf = GetRotatePoint(finalPointList[i], hatchAngle - 180);
                HatchDataList.Add(tempRotatePointf);
            }
            long end = System.DateTime.Now.Ticks;
            time = end - start;

        }


        //二次填充
        private static void Hatch2Times(List<PointF> HatchDataList, List<PointF> listPointf)
        {
            // The first pass uses the current hatchAngle, and the two passes' points are appended
            // one after the other, so the second direction follows the first.
            List<PointF> tempHatchDataList = new List<PointF>();
            SerpendineHatch(tempHatchDataList, listPointf);

            foreach (var tempPoint in tempHatchDataList)
            {
                HatchDataList.Add(tempPoint);
            }

            tempHatchDataList.Clear();
            // The 90 degree turn is written into the static field and stays there after return. A
            // later GetHatchData call keeps the turned angle until SetHatchPara resets it.
            hatchAngle += 90;

            SerpendineHatch(tempHatchDataList, listPointf);

            foreach (var tempPoint in tempHatchDataList)
            {
                HatchDataList.Add(tempPoint);
            }

        }

        //三次填充
        private static void Hatch3Times(List<PointF> HatchDataList, List<PointF> listPointf)
        {
            // Three serpentine passes at hatchAngle, hatchAngle + 60 and hatchAngle + 120,
            // appended in that order.
            List<PointF> tempHatchDataList = new List<PointF>();

            SerpendineHatch(tempHatchDataList, listPointf);

            foreach (var tempPoint in tempHatchDataList)
            {
                HatchDataList.Add(tempPoint);
            }

            tempHatchDataList.Clear();
            // Each increment accumulates in the static field. After return it holds the starting
            // angle plus 120 until SetHatchPara runs again.
            hatchAngle += 60;

            SerpendineHatch(tempHatchDataList, listPointf);

            foreach (var tempPoint in tempHatchDataList)
            {
                HatchDataList.Add(tempPoint);
            }

            tempHatchDataList.Clear();
            hatchAngle += 60;

            SerpendineHatch(tempHatchDataList, listPointf);

            foreach (var tempPoint in tempHatchDataList)
            {
                HatchDataList.Add(tempPoint);
            }

        }

        #endregion 

        #region  填充算法工具函数

        /// <summary>
        /// Rotates a point counter-clockwise about the origin by angle degrees, using x' = x cos u
        /// - y sin u and y' = y cos u + x sin u. For example, angle 90 maps (1, 0) to (0, 1). The
        /// coordinates are narrowed to float.
        /// </summary>
        private static LorderiaPoint GetRotatePoint(PointF p, double angle)
        {
            double u = angle * Math.PI / 180;
            double xNew = p.X * Math.Cos(u) - p.Y * Math.Sin(u);
            double yNew = p.Y * Math.Cos(u) + p.X * Math.Sin(u);
            LorderiaPoint po = new LorderiaPoint((float)xNew, (float)yNew);

            return po;
        }

        /// <summary>
        /// Same rotation as the overload above, but converting back to PointF. Called with the
        /// negated angle, it undoes the other overload up to float rounding.
        /// </summary>
        private static PointF GetRotatePoint(LorderiaPoint p, double angle)
        {
            double u = angle * Math.PI / 180;
            double xNew = p.X * Math.Cos(u) - p.Y * Math.Sin(u);
            double yNew = p.Y * Math.Cos(u) + p.X * Math.Sin(u);
            PointF po = new PointF((float)xNew, (float)yNew);

            return po;
        }

        //root填充核心算法，获取扫描线和多边形交点数据
        private static List<LorderiaPoint> GenerateHatchData(List<LorderiaPoint> pointList)
        {
            // Cuts every edge (points i and i + 1 for even i) with horizontal scan lines and
            // returns the cut points unsorted, one per edge and line. The loops stop at Count - 1,
            // so an odd trailing point forms no edge.
            List<LorderiaPoint> detectLorderia = new List<LorderiaPoint>();
            if (uniformLine)        //均匀性 扫描线子单元，通过观察均匀性测试图分析得出，虽然软件中设置的扫描线间隔根据均匀性的要求设置
            {
                //均匀性要求 扫描线间隔为子单元
                if (pointList.Count == 0)
                {
                    return detectLorderia;
                }
                // Uniform mode first finds the whole outline's Y range, then narrows the spacing
                // so that a whole number of lines fits it exactly.
                double minHatch = pointList[0].Y;
                double maxHatch = pointList[0].Y;

                foreach (LorderiaPoint point in pointList)
                {
                    maxHatch = Math.Max(maxHatch, point.Y);
                    minHatch = Math.Min(minHatch, point.Y);
                }


                double subHatchSpace = hatchSpace;
                // The ratio is rounded to four decimals before the floor, so a ratio such as
                // 9.99999 becomes 10 rather than 9. For a range of 10.5 and hatchSpace 1, the
                // ratio is 10.5, the floor is 10 and subHatchSpace becomes 1.05.
                double scanLenght = Convert.ToDouble((((maxHatch - minHatch) / hatchSpace).ToString("F4")));
                double tempScanLength = Math.Floor(scanLenght);

                subHatchSpace = (maxHatch - minHatch) / tempScanLength;

                for (int i = 0; i < pointList.Count - 1; i += 2)
                {
                    LorderiaPoint p1 = new LorderiaPoint(pointList[i].X, pointList[i].Y);
                    LorderiaPoint p2 = new LorderiaPoint(pointList[i + 1].X, pointList[i + 1].Y);

                    //确定最大、最小y值
                    double yMax1 = p1.Y > p2.Y ? p1.Y : p2.Y;
                    double yMin1 = p1.Y < p2.Y ? p1.Y : p2.Y;

                    // The start index is set one below the estimate, and the loop climbs to the
                    // first grid line not below yMin1. The assignment comes before index++, so the
                    // loop exits holding that line. With minHatch 0, subHatchSpace 1.05 and yMin1
                    // 2.2, index starts at 1 and tempStartY goes 1.05, 2.1, then stops at 3.15.
                    double temScanLength = (yMin1 - minHatch) / subHatchSpace;
                    int index = (int)Math.Floor(temScanLength) - 1;
                    double tempStartY = minHatch + index * subHatchSpace;

                    while (IsSmaller(tempStartY, yMin1))
                    {
                        tempStartY = minHatch + index * subHatchSpace;
                        index++;
                    }

                    // An edge that starts at the outline's lowest Y skips the line through that
                    // bottom vertex and starts one spacing higher.
                    if (IsEqual(yMin1, minHatch))
                    {
                        tempStartY = yMin1 + subHatchSpace;
                    }

                    // IsSmaller excludes a line equal to yMax1, while the start may equal yMin1. A
                    // line through a vertex where one edge rises and the other falls is therefore
                    // cut only once, by the edge whose lower end is there, which keeps the count
                    // on that line even.
                    for (double j = tempStartY; IsSmaller(j, yMax1); j += subHatchSpace)
                    {
                        AddCrossPoint(pointList[i], pointList[i + 1], j, detectLorderia);
                    }
                }
            }
            else        //非均匀性
            {
                // Non-uniform mode keeps the fixed spacing, anchored at y = 0 in rotated
                // coordinates, so lines from different calls with the same angle and spacing line
                // up.
                for (int i = 0; i < pointList.Count - 1; i += 2)
                {
                    LorderiaPoint p1 = new LorderiaPoint(pointList[i].X, pointList[i].Y);
                    LorderiaPoint p2 = new LorderiaPoint(pointList[i + 1].X, pointList[i + 1].Y);

                    //确定最大、最小y值
                    double yMax1 = p1.Y > p2.Y ? p1.Y : p2.Y;
                    double yMin1 = p1.Y < p2.Y ? p1.Y : p2.Y;

                    //取不小于 最小y值 的扫描线中y最大的扫描线的 y值，作为起始y值，如果 极小y值 处于扫描线上则取该值，如果 极小y值 不处于扫描 线上，则取下一条 y值 。
                    //起始y值由y0 + n*h （h为扫描线间距，h>0）计算得到
                    double tempStartY = 0;
                    if (IsBigger(yMin1, tempStartY))
                        tempStartY = (Math.Ceiling(Math.Abs(yMin1 / hatchSpace)) - 1) * hatchSpace;

                    for (double j = tempStartY; IsSmaller(j, yMax1); j += hatchSpace)
                    {
                        if (IsSmaller(j, yMin1))
                        {
                            continue;
                        }
                        AddCrossPoint(pointList[i], pointList[i + 1], j, detectLorderia);
                    }

                    //取不大于 极大y值 的扫描线中y最小的扫描线作为结束y值，如果 极大y值 处于扫描线上则取该值，如果 极大y值 不处于扫描线上，则取上一条扫描线的 y值
                    //结束y值 由 y0 - n * h 计算得到
                    tempStartY = -hatchSpace;
                    // The downward loop handles lines below 0. It starts at -hatchSpace, or at the
                    // multiple just above yMax1, and takes (yMin1, yMax1], so the line y = 0 is
                    // never cut by both loops. An edge from -4.2 to -2.5 starts at -2, skips it,
                    // then cuts -3 and -4. An edge from -1.5 to 1.5 gets 0 and 1 from the upward
                    // loop and -1 from this one.
                    if (IsSmaller(yMax1, tempStartY))
                        tempStartY = -((Math.Ceiling(Math.Abs(yMax1 / hatchSpace)) - 1) * hatchSpace);

                    for (double j = tempStartY; IsBigger(j, yMin1); j -= hatchSpace)
                    {
                        if (IsBigger(j, yMax1))
                        {
                            continue;
                        }
                        AddCrossPoint(pointList[i], pointList[i + 1], j, detectLorderia);

                    }
                }

            }

            return detectLorderia;           //待排序、去除非偶数点扫描线以及是交点在轮廓线上面的交点。

        }

        //计算该边与扫描线的交点并添加到HatchDataList
        private static void AddCrossPoint(LorderiaPoint p1, LorderiaPoint p2, double y, List<LorderiaPoint> HatchDataList)
        {

            // Finds where edge p1-p2 meets the line at height y by linear interpolation. For the
            // edge (0, 0)-(4, 2) and y = 1 it gives x = 4 / 2 * 1 + 0 = 2.
            double p1_x = p1.X;
            double p1_y = p1.Y;

            double p2_x = p2.X;
            double p2_y = p2.Y;

            double tempscanX = (p2_x - p1_x) / (p2_y - p1_y) * (y - p1_y) + p1_x;

            // A horizontal edge makes the divisor zero, so x comes out infinite or NaN and the
            // edge adds no point.
            if (double.IsNaN(tempscanX) || double.IsInfinity(tempscanX))
            {
                return;
            }

            LorderiaPoint tempscanIntersectingPoint = new LorderiaPoint(tempscanX, y);

            // Vertex_T and Vertex_B store the edge's upper and lower endpoints as the objects
            // passed in. The connected-path code follows these endpoints' index links and tests
            // other points against this edge. That is why GenerateHatchData passes its list
            // elements here and not its local copies.
            if (p1.Y > p2.Y)
            {
                tempscanIntersectingPoint.Vertex_T = p1;
                tempscanIntersectingPoint.Vertex_B = p2;
            }
            else
            {
                tempscanIntersectingPoint.Vertex_T = p2;
                tempscanIntersectingPoint.Vertex_B = p1;
            }

            HatchDataList.Add(tempscanIntersectingPoint);

        }

        //对HatchData里面交点数据进行排序
        private static List<List<LorderiaPoint>> SortHatchData(List<LorderiaPoint> HatchDataList)
        {
            // Groups the cut points into one list per scan line, ordered from the lowest line to
            // the highest, each sorted by X. Y is rounded to four decimals so that points from
            // different edges on the same line compare equal. The rounding is applied to fresh
            // copies, which still refer to the original Vertex_T and Vertex_B.
            List<LorderiaPoint> sortHatchDataList = new List<LorderiaPoint>();            //用于存储交点数据，以便进行排序
            List<List<LorderiaPoint>> sortTempHatchDataList = new List<List<LorderiaPoint>>();           //生成二维交点数组，对每一条扫描线生成一个数组，数组里面存储的是从左到右的交点数据（注意：不一定按照X轴排列，而是按照线扫方向排序）

            for (int i = 0; i < HatchDataList.Count; i++)
            {
                LorderiaPoint tempPoint = new LorderiaPoint();
                tempPoint.X = HatchDataList[i].X;
                tempPoint.Y = (float)Math.Round(HatchDataList[i].Y, 4);
                tempPoint.Vertex_B = HatchDataList[i].Vertex_B;
                tempPoint.Vertex_T = HatchDataList[i].Vertex_T;

                sortHatchDataList.Add(tempPoint);
            }

            // LINQ orderby is a stable sort, so points with the same Y keep their generation order
            // until the per-line sort by X.
            var orderBy = from ver in sortHatchDataList
                          orderby ver.Y
                          select ver;

            List<LorderiaPoint> listTemp = orderBy.ToList<LorderiaPoint>();

            List<LorderiaPoint> tempGetNum = new List<LorderiaPoint>();

            sortTempHatchDataList = new List<List<LorderiaPoint>>();

            // Consecutive points whose Y values differ by less than floatPrecision stay in one
            // group. When Y changes, the finished group is sorted by X and stored, and the current
            // point starts the next group. An input of a single point yields one group holding
            // that point.
            for (int i = 0; i < listTemp.Count; i++)
            {
                if (tempGetNum.Count >= 1 && !IsEqual(tempGetNum[tempGetNum.Count - 1].Y, listTemp[i].Y))
                {
                    var orderBy2 = from ver in tempGetNum
                                   orderby ver.X
                                   select ver;
                    List<LorderiaPoint> tempList = orderBy2.ToList<LorderiaPoint>();
                    sortTempHatchDataList.Add(tempList);

                    tempGetNum = new List<LorderiaPoint>();
                    tempGetNum.Add(listTemp[i]);
                }
                else if (i == listTemp.Count - 1)
                {
                    tempGetNum.Add(listTemp[i]);
                    var orderBy2 = from ver in tempGetNum
                                   orderby ver.X
                                   select ver;
                    List<LorderiaPoint> tempList = orderBy2.ToList<LorderiaPoint>();
                    sortTempHatchDataList.Add(tempList);
                }
                else
                {
                    tempGetNum.Add(listTemp[i]);
                }
            }

            return sortTempHatchDataList;

        }

        //处理HatchData
        private static List<LorderiaPoint> HandHatchData(List<List<LorderiaPoint>> allPointList)
        {

            // Flattens the sorted lines into left-to-right point pairs for one-way hatching. A
            // line with an odd count loses its middle point: for five points at indices 0 to 4,
            // index 5 / 2 = 2 is removed, leaving the pairs (0, 1) and (3, 4).
            List<LorderiaPoint> finalPointList = new List<LorderiaPoint>();

            for (int i = 0; i < allPointList.Count; i++)
            {
                if (allPointList[i].Count % 2 == 0)
                {
                    for (int j = 0; j < allPointList[i].Count; j++)
                    {
                        finalPointList.Add(allPointList[i][j]);
                    }
                }
                else
                {
                    for (int j = 0; j < allPointList[i].Count; j++)
                    {
                        if (!(j == allPointList[i].Count / 2))
                        {
                            finalPointList.Add(allPointList[i][j]);
                        }
                    }
                }
            }

            return finalPointList;
        }

        private static List<LorderiaPoint> HandHatchData2(List<List<LorderiaPoint>> allPointList)
        {

            // Serpentine variant of HandHatchData. Even-numbered lines keep left-to-right order
            // and odd-numbered lines are emitted right to left, so each pair starts on the side
            // where the previous line ended.
            List<LorderiaPoint> finalPointList = new List<LorderiaPoint>();

            for (int i = 0; i < allPointList.Count; i++)
            {
                // Parity is counted over the lines that have cut points, not over the geometric
                // line positions. The odd-count rule still drops index Count / 2 when walking
                // backwards, so reversing does not change which point is removed.
                if (i % 2 == 0)
                {
                    if (allPointList[i].Count % 2 == 0)
                    {
                        for (int j = 0; j < allPointList[i].Count; j++)
                        {
                            finalPointList.Add(allPointList[i][j]);
                        }
                    }
                    else
                    {
                        for (int j = 0; j < allPointList[i].Count; j++)
                        {
                            if (!(j == allPointList[i].Count / 2))
                            {
                                finalPointList.Add(allPointList[i][j]);
                            }
                        }
                    }
                }
                else
                {
                    if (allPointList[i].Count % 2 == 0)
                    {
                        for (int j = allPointList[i].Count - 1; j >= 0; j--)
                        {
                           finalPointList.Add(allPointList[i][j]);
                        }
                    }
                    else
                    {
                        for (int j = allPointList[i].Count - 1; j >= 0; j--)
                        {
                            if (!(j == allPointList[i].Count / 2))
                            {
                                finalPointList.Add(allPointList[i][j]);
                            }
                        }

                    }
                }

            }

            return finalPointList;
        }

        //连接线 全局计算
        private static List<LorderiaPoint> GlobalCal(List<LorderiaPoint> pointList)
        {
            // For each contour group, the points are linked under the loose tolerance, cut and
            // sorted under the fine one, then joined into paths under the loose one again. All
            // groups' paths are appended in group order, and floatPrecision ends at FLOAT_GENERAL.
            List<LorderiaPoint> finalPointlist = new List<LorderiaPoint>();
            List<List<LorderiaPoint>> sepPointList = SeparateData(pointList);
            List<LorderiaPoint> tempHatchDataList = new List<LorderiaPoint>();            //连接线条数据
            List<List<LorderiaPoint>> sortHatchData = new List<List<LorderiaPoint>>();
            List<LorderiaPoint> independentList = new List<LorderiaPoint>();
            List<LorderiaPoint> HatchData = new List<LorderiaPoint>();

            foreach (var pointers in sepPointList)
            {
                floatPrecision = FLOAT_CONNECT;
                // The linked copies carry index, PrevIndex and NextIndex positions inside
                // independentList. The scan runs on these copies so that each cut point's Vertex_T
                // and Vertex_B can be followed around the contour by GetOutlineData.
                independentList = GetIndependentPart2(pointers);

                floatPrecision = FLOAT_GENERAL;
                HatchData = GenerateHatchData(independentList);        //填充线的核心算法，生成交点数据

                //对HatchData进行排序
                sortHatchData = SortHatchData(HatchData);
                floatPrecision = FLOAT_CONNECT;
                // Both branches consume the lists inside sortHatchData as they build paths.
                if (connectFrame)
                {
                    //连接线端部连接在轮廓上
                    tempHatchDataList = GetFinalHatchData(independentList, sortHatchData);         //判断 连接线路经否与轮廓有交点并返回
                }
                else if (connectFrame == false)
                {
                    tempHatchDataList = GetFinalHatchData2(independentList, sortHatchData);        //不改变连接线路径并返回
                }

                foreach (LorderiaPoint p1 in tempHatchDataList)
                {
                    finalPointlist.Add(p1);

                }

                tempHatchDataList.Clear();
                HatchData.Clear();
                sortHatchData.Clear();
                independentList.Clear();

            }

            floatPrecision = FLOAT_GENERAL;

            return finalPointlist;

        }

        //连接线 全局计算，带边界偏移
        private static List<LorderiaPoint> GlobalCal(List<LorderiaPoint> pointList, List<PointF> HatchDataList)
        {
            // Same as the overload above, except that each group is first replaced by its
            // BorderGap offset outline, and the links are built on that offset outline.
            List<LorderiaPoint> finalPointlist = new List<LorderiaPoint>();
            List<List<LorderiaPoint>> sepPointList = SeparateData(pointList);
            List<LorderiaPoint> tempHatchDataList = new List<LorderiaPoint>();            //连接线条数据
            List<List<LorderiaPoint>> sortHatchData = new List<List<LorderiaPoint>>();
            List<LorderiaPoint> independentList = new List<LorderiaPoint>();
            List<LorderiaPoint> HatchData = new List<LorderiaPoint>();

            foreach (var pointers in sepPointList)
            {
                floatPrecision = FLOAT_GENERAL;

                // HandleBoardSpace runs under the fine tolerance; only the linking step below
                // needs the looser one.
                List<LorderiaPoint> hatchDataNew = HandleBoardSpace(pointers);

                floatPrecision = FLOAT_CONNECT;

                independentList = GetIndependentPart2(hatchDataNew);

                floatPrecision = FLOAT_GENERAL;

                HatchData = GenerateHatchData(independentList);        //填充线的核心算法，生成交点数据

                //对HatchData进行排序
                sortHatchData = SortHatchData(HatchData);
                floatPrecision = FLOAT_CONNECT;
                if (connectFrame)
                {
                    //连接线端部连接在轮廓上
                    tempHatchDataList = GetFinalHatchData(independentList, sortHatchData);         //判断 连接线路经否与轮廓有交点并返回
                }
                else if (connectFrame == false)
                {
                    tempHatchDataList = GetFinalHatchData2(independentList, sortHatchData);        //不改变连接线路径并返回
                }

                foreach (LorderiaPoint p1 in tempHatchDataList)
                {
                    finalPointlist.Add(p1);

                }

                tempHatchDataList.Clear();
                HatchData.Clear();
                sortHatchData.Clear();
                independentList.Clear();

                // With WithOffset, each group's offset contour is written, rotated back, as that
                // group is handled. The caller adds the path points only afterwards, so all
                // contours precede all paths.
                if (((HatchPatternLine)patternList).WithOffset)
                {
                    for (int i = 0; i < hatchDataNew.Count; i++)
                    {
                        PointF temPointf = GetRotatePoint(hatchDataNew[i], hatchAngle - 180);
                        HatchDataList.Add(temPointf);
                    }
                }

            }

            floatPrecision = FLOAT_GENERAL;

            return finalPointlist;

        }
 
        //处理hatchData 使其扫描线不是扫描到轮廓顶点上 备用方法
        private static void HandleBoardSpace2(List<LorderiaPoint> allHatchDataList)
        {
            // Shrinks each point pair along X by BorderGap at both ends, and removes a pair whose
            // ends meet or cross after shrinking. The points are modified in place.
            if (((HatchPatternLine)patternList).BorderGap > 0)
            {
                for (int i = 0; i < allHatchDataList.Count; i += 2)
                {
                    allHatchDataList[i].X += ((HatchPatternLine)patternList).BorderGap;
                    allHatchDataList[i + 1].X -= ((HatchPatternLine)patternList).BorderGap;

                    if (IsSmallerAndEqual(allHatchDataList[i + 1].X, allHatchDataList[i].X))
                    {
                        allHatchDataList.RemoveAt(i);
                        allHatchDataList.RemoveAt(i);
                    }
                }
            }
        }

        //处理hatchData 使其在轮廓的内部
        private static void HandleBoardSpace3(List<LorderiaPoint> allHatchDataList)
        {
            // Keeps only the pairs that IsPointInBoardSpace can shrink without their ends
            // crossing. Kept pairs were already moved by that call. The list's contents are then
            // replaced by the kept pairs.
            if (((HatchPatternLine)patternList).BorderGap > 0)
            {
                List<LorderiaPoint> tempList = new List<LorderiaPoint>();

                float tempBorderGap = ((HatchPatternLine)patternList).BorderGap;

                for (int i = 0; i < allHatchDataList.Count; i += 2)
                {
                    if (((HatchPatternLine)patternList).BorderGapDirection == HatchLineBorderGapDirection.Inward)
                    {
                        if (IsPointInBoardSpace(tempBorderGap, true, allHatchDataList[i], allHatchDataList[i + 1]))
                        {
                            tempList.Add(allHatchDataList[i]);
                            tempList.Add(allHatchDataList[i + 1]);
                        }
                    }
                    else
                    {
                        if (IsPointInBoardSpace(tempBorderGap, false, allHatchDataList[i], allHatchDataList[i + 1]))
                        {
                            tempList.Add(allHatchDataList[i]);
                            tempList.Add(allHatchDataList[i + 1]);
                        }
                    }
                }

                allHatchDataList.Clear();

                foreach (LorderiaPoint p in tempList)
                {

                    allHatchDataList.Add(p);
                }
            }
        }

        //按边界间距收缩一对交点，收缩后仍有效则返回true 备用方法
        private static bool IsPointInBoardSpace(float borderGap, bool dirFlag, LorderiaPoint p1, LorderiaPoint p2)
        {
            // Moves each end along the scan line by borderGap / sin(u), where u is the slope angle
            // of that end's own edge, so the end lies borderGap away from the edge line. A 45
            // degree edge with gap 1 gives a shift of about 1.414. For a vertical edge, Atan of
            // infinity is 90 degrees and the shift equals the gap.
            double uTemp1 = Math.Atan(Math.Abs(p1.Vertex_T.Y - p1.Vertex_B.Y) / Math.Abs(p1.Vertex_T.X - p1.Vertex_B.X));

            double tempGap1 = borderGap / Math.Sin(uTemp1);

            double tempP1X = p1.X + tempGap1;

            double uTemp2 = Math.Atan(Math.Abs(p2.Vertex_T.Y - p2.Vertex_B.Y) / Math.Abs(p2.Vertex_T.X - p2.Vertex_B.X));

            double tempGap2 = borderGap / Math.Sin(uTemp2);

            double tempP2X = p2.X - tempGap2;

            // The points are only changed, and true returned, when the shifted left end stays left
            // of the shifted right end.
            if (tempP1X >= tempP2X)
            {
                return false;
            }
            else
            {
                p1.X = tempP1X;
                p2.X = tempP2X;
                return true;
            }
        }

        //处理HatchData 使其轮廓内部偏移,生成的扫描线不是轮廓上面
        private static List<LorderiaPoint> HandleBoardSpace(List<LorderiaPoint> outlineList)
        {
            // Builds the BorderGap offset outline of one contour group. A new patch starts
            // whenever an edge's start differs from the previous edge's end, and each patch keeps
            // only the edges' start points as its vertex ring. The edges (A,B), (B,C), (C,A),
            // (D,E), (E,F), (F,D) give the patches [A,B,C] and [D,E,F].
            List<LorderiaPoint> insideOutLine = new List<LorderiaPoint>();
            float borderGap = ((HatchPatternLine)patternList).BorderGap;

            // A zero gap yields an empty list; the call sites shown only reach this method when
            // BorderGap is positive.
            if (borderGap == 0)
            {
                return insideOutLine;
            }

            List<LorderiaPoint> onePatchPointList = new List<LorderiaPoint>();                //一块材料的轮廓数据
            List<List<LorderiaPoint>> allPatchPL = new List<List<LorderiaPoint>>();

            for (int i = 0; i < outlineList.Count; i += 2)
            {
                if (i == 0)
                {
                    onePatchPointList.Add(new LorderiaPoint(outlineList[i].X, outlineList[i].Y));
                }
                else
                {
                    if (IsPointFEqual(outlineList[i], outlineList[i - 1]))
                    {
                        onePatchPointList.Add(new LorderiaPoint(outlineList[i].X, outlineList[i].Y));
                    }
                    else
                    {
                        allPatchPL.Add(onePatchPointList);
                        onePatchPointList = new List<LorderiaPoint>();
                        onePatchPointList.Add(new LorderiaPoint(outlineList[i].X, outlineList[i].Y));
                    }
                }
            }
            allPatchPL.Add(onePatchPointList);

            // The whole group outline is passed on, not just the patch, so the inside tests in
            // CalOffsetPoint also see holes and other loops in the group.
            GetOffsetData(allPatchPL, insideOutLine, borderGap, outlineList);

            return insideOutLine;
        }

        //计算偏移后的轮廓数据
        private static void GetOffsetData(List<List<LorderiaPoint>> pointList, List<LorderiaPoint> newOutline, float offset, List<LorderiaPoint> srcOutline)
        {
            // Offsets each vertex ring in turn, appending every ring's edges to the same
            // newOutline.
            for (int i = 0; i < pointList.Count; i++)
            {
                GetOffsetPoint(pointList[i], newOutline, offset, srcOutline);
            }
        }

        //计算偏移后的轮廓数据
        private static void GetOffsetData(List<LorderiaPoint> pointList, List<LorderiaPoint> newOutline, float offset)
        {
        }

        //偏移 pointList为一条轮廓线数据。且为首尾相连的轮廓段线
        private static void GetOffsetPoint(List<LorderiaPoint> pointList, List<LorderiaPoint> newOutline, float offset, List<LorderiaPoint> srcOutline)
        {
            // For each vertex, picks its previous and next neighbours on the closed ring, skipping
            // a neighbour that coincides with the vertex, and asks CalOffsetPoint for the shifted
            // vertex.
            List<LorderiaPoint> newPointList = new List<LorderiaPoint>();

            int num = pointList.Count;
            // A ring needs at least three vertices to have a corner angle, so shorter rings add
            // nothing to the offset outline.
            if (num < 3)
            {
                return;
            }

            for (int i = 0; i < pointList.Count; i++)
            {
                LorderiaPoint newp = new LorderiaPoint();
                if (i == 0)
                {
                    // If the ring is stored closed, with the first vertex repeated at the end,
                    // vertex 0 takes its previous neighbour from num - 2. If vertex 0 repeats at
                    // index 1, the next neighbour comes from index 2.
                    if (IsPointFEqual(pointList[0], pointList[num - 1]))
                    {
                        //第一个点与最后点相吻合
                        newp = CalOffsetPoint(pointList[0], pointList[num - 2], pointList[1], offset, srcOutline);
                    }
                    else if (IsPointFEqual(pointList[0], pointList[1]))
                    {
                        //第一个点与下一个点重复
                        newp = CalOffsetPoint(pointList[0], pointList[num - 1], pointList[2], offset, srcOutline);
                    }
                    else
                    {
                        newp = CalOffsetPoint(pointList[0], pointList[num - 1], pointList[1], offset, srcOutline);
                    }
                }
                else if (i == num - 1)//最后一点
                {
                    // The last vertex follows the same rules in mirror image, wrapping to index 0
                    // or 1 for its next neighbour.
                    if (IsPointFEqual(pointList[num - 1], pointList[num - 2]))
                    {
                        //最后一个点与上一个点重复
                        newp = CalOffsetPoint(pointList[num - 1], pointList[num - 3], pointList[0], offset, srcOutline);
                    }
                    else if (IsPointFEqual(pointList[num - 1], pointList[0]))
                    {
                        //最后一个点与第一个点重复
                        newp = CalOffsetPoint(pointList[num - 1], pointList[num - 2], pointList[1], offset, srcOutline);
                    }
                    else
                    {
                        newp = CalOffsetPoint(pointList[num - 1], pointList[num - 2], pointList[0], offset, srcOutline);
                    }
                }
                else
                {
                    // Interior vertices skip one duplicate on either side, so a doubled vertex
                    // still gets two distinct neighbours.
                    if (IsPointFEqual(pointList[i], pointList[i - 1]))
                    {
                        //当前点与前一个点重复
                        newp = CalOffsetPoint(pointList[i], pointList[i - 2], pointList[i + 1], offset, srcOutline);
                    }
                    else if (IsPointFEqual(pointList[i], pointList[i + 1]))
                    {
                        //当前点与后一个点重复
                        newp = CalOffsetPoint(pointList[i], pointList[i - 1], pointList[i + 2], offset, srcOutline);
                    }
                    else
                    {
                        newp = CalOffsetPoint(pointList[i], pointList[i - 1], pointList[i + 1], offset, srcOutline);
                    }

                }

                // A vertex with no acceptable offset is left out, and so is one whose result is
                // NaN or infinite, as happens when a neighbour coincides with it and a vector has
                // zero length. The offset ring can therefore have fewer vertices than the source
                // ring.
                if (newp == null)
                {
                    continue;
                }

                if (double.IsNaN(newp.X) || double.IsInfinity(newp.X) || double.IsNaN(newp.Y) || double.IsInfinity(newp.Y))
                {
                    continue;
                }

                newPointList.Add(newp);
            }

            if (newPointList.Count == 0)
            {
                return;
            }

            // Writes the ring back in edge-pair form: the first vertex once, every other vertex
            // twice, and the first vertex again at the end. [P0, P1, P2] becomes P0, P1, P1, P2,
            // P2, P0, which is the edges (P0,P1), (P1,P2) and (P2,P0). A ring of one vertex yields
            // P0, P0.
            for (int i = 0; i < newPointList.Count; i++)
            {
                if (i == 0)
                {
                    newOutline.Add(newPointList[i]);
                }
                else
                {
                    newOutline.Add(newPointList[i]);
                    newOutline.Add(newPointList[i]);

                }
            }
            newOutline.Add(newPointList[0]);

        }

        //偏移
        private static LorderiaPoint CalOffsetPoint(LorderiaPoint p1, LorderiaPoint p2, LorderiaPoint p3, float offset, List<LorderiaPoint> pointList)
        {
            // Shifts vertex p1 along the bisector of the corner formed with p2 (previous) and p3
            // (next). The distance along the bisector is t = offset / sin(angle / 2), which puts
            // the new point exactly offset away from both edge lines.
            LorderiaPoint newPoint = new LorderiaPoint();

            LorderiaPoint v1 = new LorderiaPoint(p2.X - p1.X, p2.Y - p1.Y);
            LorderiaPoint v2 = new LorderiaPoint(p3.X - p1.X, p3.Y - p1.Y);

            // angle is the interior angle at p1, taken from the dot product of the two edge
            // vectors.
            double angle = Math.Acos((v1.X * v2.X + v1.Y * v2.Y) / (Math.Sqrt(v1.X * v1.X + v1.Y * v1.Y) * Math.Sqrt(v2.X * v2.X + v2.Y * v2.Y)));

            LorderiaPoint absV1 = new LorderiaPoint((float)(v1.X / Math.Sqrt(v1.X * v1.X + v1.Y * v1.Y)), (float)(v1.Y / Math.Sqrt(v1.X * v1.X + v1.Y * v1.Y)));
            LorderiaPoint absV2 = new LorderiaPoint((float)(v2.X / Math.Sqrt(v2.X * v2.X + v2.Y * v2.Y)), (float)(v2.Y / Math.Sqrt(v2.X * v2.X + v2.Y * v2.Y)));

            // The sum of the two unit edge vectors points along the corner's bisector.
            LorderiaPoint normalLine = new LorderiaPoint(absV1.X + absV2.X, absV1.Y + absV2.Y);

            double newPointX = 0;
            double newPointY = 0;
            double newPointX2 = 0;
            double newPointY2 = 0;

            //沿角平分线方向求两个候选偏移点
            if (IsEqual(normalLine.X, 0))
            {
                // When the bisector is vertical or horizontal, the two candidates are simply p1
                // moved by plus or minus t along that axis.
                newPointX = p1.X;
                newPointY = p1.Y + offset / Math.Sin(angle / 2);

                newPointX2 = p1.X;
                newPointY2 = p1.Y - offset / Math.Sin(angle / 2);
            }
            else if (IsEqual(normalLine.Y, 0))
            {
                newPointX = p1.X + offset / Math.Sin(angle / 2);
                newPointY = p1.Y;
                newPointX2 = p1.X - offset / Math.Sin(angle / 2);
                newPointY2 = p1.Y;
            }
            else
            {
                double xT = 0;
                // Otherwise, both candidates are where the bisector line y = kx + b meets the
                // circle of radius t around p1, found by solving w x^2 + v x + u = 0. For the
                // corner p1 (0,0), p2 (1,0), p3 (0,1) with offset 1: the angle is 90 degrees, k =
                // 1, b = 0, t is about 1.414, w = 2, v = 0 and u = -2. That gives x = ±1 and the
                // candidates (1, 1) and (-1, -1).
                double k = normalLine.Y / normalLine.X;
                double b = p1.Y-(normalLine.Y / normalLine.X)*p1.X;

                double yT = k * xT + b;
                double t = offset / Math.Sin(angle / 2);
                double angleY = Math.Atan(k);

                double w = 1 + k * k;
                double v = 2 * k * (b - p1.Y) - 2 * (p1.X);
                double u = (p1.X) * (p1.X) + (b - p1.Y) * (b - p1.Y) - t * t;

                newPointX = (-v + Math.Sqrt(Math.Abs(v * v - 4 * w * u))) / (2 * w);
                newPointY = k * newPointX + b;

                newPointX2 = (-v - Math.Sqrt(Math.Abs(v * v - 4 * w * u))) / (2 * w);
                newPointY2 = k * newPointX2 + b;

            }

            newPoint.X = newPointX;
            newPoint.Y = newPointY;
            // Inward: use the first candidate if it lies inside the group outline and at least
            // offset from every edge, otherwise the second under the same test. If neither passes,
            // return null so GetOffsetPoint drops the vertex.
            if (((HatchPatternLine)patternList).BorderGapDirection == HatchLineBorderGapDirection.Inward)
            {
                if (!IsInPointListAreaAndBorderSpace(pointList, newPoint, offset))
                {
                    newPoint.X = newPointX2;
                    newPoint.Y = newPointY2;
                    if (!IsInPointListAreaAndBorderSpace(pointList, newPoint, offset))
                        return null;
                }
            }
            else
            {
                // Outward: if the first candidate is inside the outline, use the second; otherwise
                // keep the first. No distance check is made in this direction.
                if (IsInPointListArea(pointList, newPoint))
                {
                    newPoint.X = newPointX2;
                    newPoint.Y = newPointY2;
                }
            }

            return newPoint;
        }

        //获取偏移后的轮廓点数据
        private static List<LorderiaPoint> GetNewList(List<LorderiaPoint> pointList)
        {
            // Turns a vertex list into edge-pair form. Each point is doubled, the first copy is
            // removed and a copy of the new first point is appended. [A,B,C] becomes A,A,B,B,C,C,
            // then A,B,B,C,C, then A,B,B,C,C,A, which is the edges (A,B), (B,C), (C,A).
            List<LorderiaPoint> newPointList = new List<LorderiaPoint>();

            foreach (LorderiaPoint p in pointList)
            {
                newPointList.Add(new LorderiaPoint(p.X, p.Y));
                newPointList.Add(new LorderiaPoint(p.X, p.Y));
            }

            if (newPointList.Count > 1)
            {
                newPointList.RemoveAt(0);
                newPointList.Add(new LorderiaPoint(newPointList[0].X, newPointList[0].Y));
            }

            return newPointList;
        }

        //连接线 非全局计算
        private static List<LorderiaPoint> NonGlobalCal(List<LorderiaPoint> pointList)
        {
            // Without a gap, the whole rotated outline is linked as one list, so every contour
            // shares the same scan lines and one index space. The tolerance is switched exactly as
            // in GlobalCal.
            floatPrecision = FLOAT_CONNECT;
            List<LorderiaPoint> tempHatchDataList = new List<LorderiaPoint>();            //连接线条数据

            //根据独立部分 对pointList进行排序
            List<LorderiaPoint> independentList = GetIndependentPart2(pointList);

            // Cutting and sorting use the fine tolerance; path building below switches back to the
            // loose one.
            floatPrecision = FLOAT_GENERAL;

            List<LorderiaPoint> HatchData = GenerateHatchData(independentList);        //填充线的核心算法，生成交点数据

            //对HatchData进行排序
            List<List<LorderiaPoint>> sortHatchData = SortHatchData(HatchData);

            List<LorderiaPoint> finalPointlist = new List<LorderiaPoint>();

            floatPrecision = FLOAT_CONNECT;

            if (connectFrame)
            {
                //连接线端部连接在轮廓上
                finalPointlist = GetFinalHatchData(independentList, sortHatchData);        //判断 连接线路经否与轮廓有交点并返回
            }
            else
            {
                finalPointlist = GetFinalHatchData2(independentList, sortHatchData);        //不改变连接线路径并返回
            }

            foreach (LorderiaPoint p1 in finalPointlist)
            {
                tempHatchDataList.Add(p1);

            }

            floatPrecision = FLOAT_GENERAL;

            return tempHatchDataList;
        }

        //连接线 非全局计算
        private static List<LorderiaPoint> NonGlobalCal(List<LorderiaPoint> pointList, List<PointF> HatchDataList)
        {
            // Offsets each group and collects all the offset edges back into the caller's
            // pointList. That list is cleared first, so the rotated outline is replaced by the
            // offset one. With WithOffset, the offset contours are also written out.
            floatPrecision = FLOAT_GENERAL;

            List<List<LorderiaPoint>> sepPointList = SeparateData(pointList);
            // pointList is the rotated list owned by SerpentineConnect, so clearing it here also
            // changes that method's list.
            pointList.Clear();
            foreach (var pointers in sepPointList)
            {
                List<LorderiaPoint> tempPointList = pointers;

                List<LorderiaPoint> hatchDataNew = HandleBoardSpace(tempPointList);

                pointList.AddRange(hatchDataNew);

                if (((HatchPatternLine)patternList).WithOffset)
                {
                    for (int i = 0; i < hatchDataNew.Count; i++)
                    {
                        PointF temPointf = GetRotatePoint(hatchDataNew[i], hatchAngle - 180);
                        HatchDataList.Add(temPointf);
                    }
                }

            }

            // From here on, the pooled offset outline is linked and connected as a single list,
            // like the no-gap overload.
            floatPrecision = FLOAT_CONNECT;
            List<LorderiaPoint> tempHatchDataList = new List<LorderiaPoint>();            //连接线条数据

            //根据独立部分 对pointList进行排序
            List<LorderiaPoint> independentList = GetIndependentPart2(pointList);

            floatPrecision = FLOAT_GENERAL;

            List<LorderiaPoint> HatchData = GenerateHatchData(independentList);        //填充线的核心算法，生成交点数据

            //对HatchData进行排序
            List<List<LorderiaPoint>> sortHatchData = SortHatchData(HatchData);

            List<LorderiaPoint> finalPointlist = new List<LorderiaPoint>();

            floatPrecision = FLOAT_CONNECT;

            if (connectFrame)
            {
                //连接线端部连接在轮廓上
                finalPointlist = GetFinalHatchData(independentList, sortHatchData);        //判断 连接线路经否与轮廓有交点并返回
            }
            else
            {
                finalPointlist = GetFinalHatchData2(independentList, sortHatchData);        //不改变连接线路径并返回
            }

            foreach (LorderiaPoint p1 in finalPointlist)
            {
                tempHatchDataList.Add(p1);

            }

            floatPrecision = FLOAT_GENERAL;

            return tempHatchDataList;
        }
        #endregion

        #region  算法判定工具函数

        //Point判断
        private static bool IsPointFEqual(LorderiaPoint p1, LorderiaPoint p2)
        {
            // Two points match when both coordinates are within the current floatPrecision, so the
            // answer depends on which tolerance is active.
            if (IsEqual(p1.X, p2.X) && IsEqual(p1.Y, p2.Y))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //float判断
        private static bool IsEqual(double p1, double p2)
        {
            // Uses a strict less-than: under FLOAT_GENERAL, values exactly 0.00002 apart are not
            // equal.
            if (Math.Abs(p1 - p2) < floatPrecision)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private static bool IsBiggerAndEqual(double p1, double p2)
        {
            // Greater than or equal with tolerance; it repeats IsEqual's test inline before the
            // plain comparison.
            if (Math.Abs(p1 - p2) < floatPrecision)
            {
                return true;
            }
            else
            {
                if (p1 > p2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private static bool IsBigger(double p1, double p2)
        {
            // Strictly greater by at least the tolerance. Under FLOAT_GENERAL, 1.00001 is not
            // bigger than 1.
            if (Math.Abs(p1 - p2) < floatPrecision)
            {
                return false;
            }
            else
            {
                if (p1 > p2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private static bool IsSmallerAndEqual(double p1, double p2)
        {
            // Less than or equal with tolerance: values within floatPrecision count as equal, and
            // so pass.
            if (IsEqual(p1, p2))
            {
                return true;
            }
            else
            {
                if (p1 < p2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private static bool IsSmaller(double p1, double p2)
        {
            // Strictly smaller by at least the tolerance. A scan line equal to an edge's top Y is
            // therefore not smaller, which is what keeps GenerateHatchData from cutting at that
            // vertex twice.
            if (IsEqual(p1, p2))
            {
                return false;
            }
            else
            {
                if (p1 < p2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private static bool IsDivisible(double p1, double p2)
        {
            // Rounds p1 to six decimals and p2 to five, and compares their quotient with its
            // whole-number part. 3.0 / 1.5 = 2 gives true; 3.1 / 1.5 = 2.0667 against 2 gives
            // false. A zero in either value gives false.
            double ptemp = Convert.ToDouble(p1.ToString("F6"));
            double dtemp = Convert.ToDouble(p2.ToString("F5"));

            if (ptemp == 0 || dtemp == 0)
            {
                return false;
            }

            // The quotient is rounded to four decimals before the cast, so 1.99999 becomes 2.0000
            // and counts as whole.
            double pd = ptemp / dtemp;
            string pdStr = pd.ToString("F4");
            double pdTemp = Convert.ToDouble(pdStr);

            if (IsEqual(pd, (int)pdTemp))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //判断法向量是否同向
        private static bool IsVectorDirSame(List<LorderiaPoint> pointList, List<LorderiaPoint> tempList)
        {
            // Compares the first two edge vectors of two point lists by dot product. A negative
            // product on either pair means the edges point more than 90 degrees apart, and the
            // method returns false. Both lists need at least three points.
            LorderiaPoint v1 = new LorderiaPoint(pointList[0].X - pointList[1].X, pointList[0].Y - pointList[1].Y);
            LorderiaPoint v2 = new LorderiaPoint(tempList[0].X - tempList[1].X, tempList[0].Y - tempList[1].Y);
            LorderiaPoint v3 = new LorderiaPoint(pointList[1].X - pointList[2].X, pointList[1].Y - pointList[2].Y);
            LorderiaPoint v4 = new LorderiaPoint(tempList[1].X - tempList[2].X, tempList[1].Y - tempList[2].Y);

            if (v1.X * v2.X + v1.Y * v2.Y < 0 || v3.X * v4.X + v3.Y * v4.Y < 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion

        #region  独立部分数据修正
        private static List<List<LorderiaPoint>> SeparateData(List<LorderiaPoint> pointArray)            //将拥有的轮廓像素点分开
        {

            // Splits the flat edge list into closed loops. A loop collects copies of points until
            // a point matches the loop's first point, which closes it. With the edge pairs
            // A,B,B,C,C,A, the sixth point equals A and ends the loop.
            List<List<LorderiaPoint>> splitPointList = new List<List<LorderiaPoint>>();

            List<LorderiaPoint> tempList = new List<LorderiaPoint>();

            for (int i = 0; i < pointArray.Count; i++)
            {
                if (tempList.Count == 0)
                {
                    LorderiaPoint etlp = new LorderiaPoint(pointArray[i].X, pointArray[i].Y);
                    tempList.Add(etlp);
                }
                else if (IsPointFEqual(pointArray[i], tempList[0]))
                {
                    // The closing point is kept as well, so each loop still ends with its edge
                    // back to the start and stays in edge-pair form.
                    LorderiaPoint etlp = new LorderiaPoint(pointArray[i].X, pointArray[i].Y);
                    tempList.Add(etlp);
                    splitPointList.Add(tempList);
                    tempList = new List<LorderiaPoint>();
                }
                else
                {
                    LorderiaPoint etlp = new LorderiaPoint(pointArray[i].X, pointArray[i].Y);
                    tempList.Add(etlp);
                }
            }

            // Points left after the last closure form a final, unclosed group rather than being
            // dropped.
            if (tempList.Count > 0)
            {
                splitPointList.Add(tempList);
            }

            //分离部分获取完毕
            //开始组合 处于同一位置的轮廓线数据
            List<LorderiaPointList> lorderiaPointList = new List<LorderiaPointList>();
            // Loops are wrapped as LorderiaPointList so that HandleIndependentPartData2 can
            // compare their stored extents. They are then merged, so a loop inside another joins
            // it, and unwrapped back into plain lists.
            lorderiaPointList = GetLorderiaPointList(splitPointList);

            HandleIndependentPartData2(lorderiaPointList);
            splitPointList = new List<List<LorderiaPoint>>();
            splitPointList = GetLorderiaList(lorderiaPointList);

            return splitPointList;
        }//将拥有的轮廓像素点分开


        private static List<LorderiaPointList> GetLorderiaPointList(List<List<LorderiaPoint>> pointList)
        {
            // Wraps each loop as it is, without copying its points, and runs GenerateData on it
            // before any comparison.
            List<LorderiaPointList> newLorderiaPointList = new List<LorderiaPointList>();

            foreach (var pointers in pointList)
            {
                LorderiaPointList etlp = new LorderiaPointList();
                etlp.pointList = pointers;
                etlp.GenerateData();
                newLorderiaPointList.Add(etlp);
            }

            return newLorderiaPointList;
        }

        private static List<List<LorderiaPoint>> GetLorderiaList(List<LorderiaPointList> alist)
        {
            // Builds a new plain list for each merged loop. The point objects themselves are
            // shared with the wrapped lists.
            List<List<LorderiaPoint>> newLorderiaPointList = new List<List<LorderiaPoint>>();

            foreach (var pointers in alist)
            {
                List<LorderiaPoint> tempList = new List<LorderiaPoint>();

                foreach (LorderiaPoint p in pointers.pointList)
                {
                    tempList.Add(p);
                }

                newLorderiaPointList.Add(tempList);     
            
            }

            return newLorderiaPointList;

        }

        //分离轮廓像素点老算法，废弃
        private static List<List<LorderiaPoint>> SeparateData2(List<LorderiaPoint> pointArray)            //将拥有的轮廓像素点分开
        {

            List<List<LorderiaPoint>> splitPointList = new List<List<LorderiaPoint>>();

            List<LorderiaPoint> tempList = new List<LorderiaPoint>();

            List<LorderiaPointList> lorderiaPointList = new List<LorderiaPointList>();
            LorderiaPointList tempLorderiaPointList = new LorderiaPointList();

            for (int i = 0; i < pointArray.Count; i++)
            {
                if (tempLorderiaPointList.pointList.Count == 0)
                {
                    LorderiaPoint etlp = new LorderiaPoint(pointArray[i].X, pointArray[i].Y);
                    tempList.Add(etlp);
                }
                else if (IsPointFEqual(pointArray[i], tempList[0]))
                {
                    LorderiaPoint etlp = new LorderiaPoint(pointArray[i].X, pointArray[i].Y);
                    tempList.Add(etlp);
                    splitPointList.Add(tempList);
                    tempList = new List<LorderiaPoint>();
                }
                else
                {
                    LorderiaPoint etlp = new LorderiaPoint(pointArray[i].X, pointArray[i].Y);
                    tempList.Add(etlp);
                }
            }

            if (tempList.Count > 0)
            {
                splitPointList.Add(tempList);
            }

            HandleIndependentPartData(splitPointList);

            return splitPointList;
        }//将拥有的轮廓像素点分开

        private static List<List<LorderiaPoint>> GetIndependentPart(List<LorderiaPoint> pointArray)            //将拥有的轮廓像素点分开
        {
            // Splits and links loops the same way as GetIndependentPart2, then merges nested loops
            // with HandleIndependentPartData and returns the loops as separate lists instead of
            // one flat list.
            long s = System.DateTime.Now.Ticks;

            List<List<LorderiaPoint>> splitPointList = new List<List<LorderiaPoint>>();

            List<LorderiaPoint> tempList = new List<LorderiaPoint>();

            for (int i = 0; i < pointArray.Count; i++)
            {
                if (tempList.Count == 0)
                {
                    LorderiaPoint etlp = new LorderiaPoint(pointArray[i].X, pointArray[i].Y);
                    etlp.index = i;
                    tempList.Add(etlp);
                }
                else if (IsPointFEqual(pointArray[i], tempList[0]))
                {
                    LorderiaPoint etlp = new LorderiaPoint(pointArray[i].X, pointArray[i].Y);
                    etlp.index = i;
                    etlp.NextIndex = tempList[0].index;
                    tempList[0].PrevIndex = etlp.index;
                    tempList[tempList.Count - 1].NextIndex = etlp.index;
                    etlp.PrevIndex = tempList[tempList.Count - 1].index;
                    tempList.Add(etlp);
                    splitPointList.Add(tempList);
                    tempList = new List<LorderiaPoint>();
                }
                else
                {
                    LorderiaPoint etlp = new LorderiaPoint(pointArray[i].X, pointArray[i].Y);
                    etlp.index = i;
                    etlp.PrevIndex = tempList[tempList.Count - 1].index;
                    tempList[tempList.Count - 1].NextIndex = etlp.index;
                    tempList.Add(etlp);
                }
            }

            long t = System.DateTime.Now.Ticks;

            double time = t - s;
            HandleIndependentPartData(splitPointList);
            return splitPointList;
        }//将拥有的轮廓像素点分开

        private static List<LorderiaPoint> GetIndependentPart2(List<LorderiaPoint> pointArray)            //将拥有的轮廓像素点分开
        {
            // Copies the points and turns each closed loop into a doubly linked ring. index is the
            // point's position in pointArray, PrevIndex and NextIndex are the positions of its
            // neighbours, and the closing point links back to the loop's first point. Loops are
            // consecutive and are flattened back in order, so index also equals the point's
            // position in the returned list, which GetOutlineData relies on when it reads
            // pointList[NextIndex].
            List<List<LorderiaPoint>> splitPointList = new List<List<LorderiaPoint>>();

            List<LorderiaPoint> tempList = new List<LorderiaPoint>();

            for (int i = 0; i < pointArray.Count; i++)
            {
                // A,B,B,C,C,A at positions 0 to 5 links 0 to 1 to 2 to 3 to 4 to 5, and 5 back to
                // 0. The duplicate points at a joint are separate ring members, so a walk passes
                // each shared vertex twice.
                if (tempList.Count == 0)
                {
                    LorderiaPoint etlp = new LorderiaPoint(pointArray[i].X, pointArray[i].Y);
                    etlp.index = i;
                    tempList.Add(etlp);
                }
                else if (IsPointFEqual(pointArray[i], tempList[0]))
                {
                    // Closing a loop sets four links: the new point to the first, the first back
                    // to the new point, the previous last to the new point, and the new point back
                    // to it.
                    LorderiaPoint etlp = new LorderiaPoint(pointArray[i].X, pointArray[i].Y);
                    etlp.index = i;
                    etlp.NextIndex = tempList[0].index;
                    tempList[0].PrevIndex = etlp.index;
                    tempList[tempList.Count - 1].NextIndex = etlp.index;
                    etlp.PrevIndex = tempList[tempList.Count - 1].index;
                    tempList.Add(etlp);
                    splitPointList.Add(tempList);
                    tempList = new List<LorderiaPoint>();
                }
                else
                {
                    LorderiaPoint etlp = new LorderiaPoint(pointArray[i].X, pointArray[i].Y);
                    etlp.index = i;
                    etlp.PrevIndex = tempList[tempList.Count - 1].index;
                    tempList[tempList.Count - 1].NextIndex = etlp.index;
                    tempList.Add(etlp);
                }
            }

            // A trailing unclosed run is kept, with only its inner links set; its first point's
            // PrevIndex and last point's NextIndex keep their initial values.
            if (tempList.Count > 0)
            {
                splitPointList.Add(tempList);
            }

            // The groups are flattened again in their original order, so the linked copies line up
            // one to one with the input positions.
            List<LorderiaPoint> newPointList = new List<LorderiaPoint>();

            foreach (var pointers in splitPointList)
            {
                foreach (LorderiaPoint etlp in pointers)
                {
                    LorderiaPoint etlp1 = etlp;
                    newPointList.Add(etlp1);
                }
            }
            return newPointList;
        }//将拥有的轮廓像素点分开

        //修正独立部分数据
        private  static void HandleIndependentPartData(List<List<LorderiaPoint>> pointList)
        {
            long s = System.DateTime.Now.Ticks;

            //独立部分数据，有共同顶点的轮廓像素数据放到同一个部分

            for (int i = 0; i < pointList.Count; i++)          //循环独立部分
            {
                // Loop i is merged into loop j when their bounding boxes overlap and one has a
                // point inside the other. i is then removed and stepped back one, so the loop that
                // moves into position i is examined next.
                for (int j = i + 1; j < pointList.Count; j++)          //循环独立部分
                {
                    if (!IsCanContainList2(pointList[i], pointList[j]))
                    {
                        continue;
                    }

                    // Containment is tested both ways, because IsCanContainList only asks whether
                    // a point of the second list lies inside the first.
                    if (IsCanContainList(pointList[i], pointList[j]) || IsCanContainList(pointList[j], pointList[i]))
                    {
                        //是否被包含。不被包含的相交的可以扫描道，但是如果恰好扫描到相交的边位置时会出现问题。
                        for (int k = 0; k < pointList[i].Count; k++)        //循环独立部分中的轮廓像素点
                        {
                            pointList[j].Add(pointList[i][k]);
                        }
                        pointList.RemoveAt(i);
                        i--;
                        break;
                    }
                    else
                    {
                        continue;
                    }

                }
            }

            long e = System.DateTime.Now.Ticks;

            double time = e - s;
        }

        private static void HandleIndependentPartData2(List<LorderiaPointList> pointList)
        {
            long s = System.DateTime.Now.Ticks;

            //独立部分数据，有共同顶点的轮廓像素数据放到同一个部分

            for (int i = 0; i < pointList.Count; i++)          //循环独立部分
            {
                for (int j = i + 1; j < pointList.Count; j++)          //循环独立部分
                {
                    // Same merge as HandleIndependentPartData, but the cheap box check reads the
                    // extents stored in each LorderiaPointList.
                    if (!IsCanContainList2(pointList[i],pointList[j]))
                    {
                        continue;
                    }

                    if (IsCanContainList(pointList[i].pointList, pointList[j].pointList) || IsCanContainList(pointList[j].pointList, pointList[i].pointList))
                    {
                        //是否被包含。不被包含的相交的可以扫描道，但是如果恰好扫描到相交的边位置时会出现问题。
                        for (int k = 0; k < pointList[i].pointList.Count; k++)        //循环独立部分中的轮廓像素点
                        {
                            pointList[j].pointList.Add(pointList[i].pointList[k]);
                        }

                        // GenerateData is run on the grown list before it takes part in further
                        // comparisons.
                        pointList[j].GenerateData();
                        pointList.RemoveAt(i);
                        i--;
                        break;
                    }
                    else
                    {
                        continue;
                    }

                }
            }

            long e = System.DateTime.Now.Ticks;

            double time = e - s;
        }

        private static void HandleIndependentPartData3(List<LorderiaPointList> pointList)
        {
            long s = System.DateTime.Now.Ticks;

            for (int i = 0; i < pointList.Count; i++)          //循环独立部分
            {
                for (int j = i + 1; j < pointList.Count; j++)          //循环独立部分
                {
                    System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();

                    graphicsPath.AddCurve(ConvetPointF(pointList[i]));

                    System.Drawing.Region region = new System.Drawing.Region(graphicsPath);

                    System.Drawing.Drawing2D.GraphicsPath graphicsPath2 = new System.Drawing.Drawing2D.GraphicsPath();

                    graphicsPath2.AddCurve( ConvetPointF(pointList[j]));

                }
            }

            long e = System.DateTime.Now.Ticks;

            double time = e - s;
        }

        //转换为System.Drawing.PointF数组
        private static PointF[] ConvetPointF(LorderiaPointList points) 
        {
            // Copies coordinates into a PointF array. PointF is a struct, so assigning through
            // tempP[i] writes into the array element itself.
            PointF[] tempP = new PointF[points.pointList.Count];
            for (int i=0;i<points.pointList.Count;i++)
            {
                tempP[i].X =(float)points.pointList[i].X;
                tempP[i].Y = (float)points.pointList[i].Y;
            }

            return tempP;
        
        }

        //判断p2中是否有点在p1 中

        private static bool IsCanContainList(List<LorderiaPoint> p1, List<LorderiaPoint> p2)
        {

            // Returns true as soon as any point of p2 lies inside p1 by the ray test of
            // IsInPointListArea. A p2 that surrounds p1 without any of its points inside p1 is
            // only caught when the arguments are swapped.
            for (int i = 0; i < p2.Count; i++)
            {
                if (IsInPointListArea(p1, p2[i]))
                {
                    return true;
                }
            }
     

            return false;
        }

        private static bool IsCanContainList3(List<LorderiaPoint> p1, List<LorderiaPoint> p2)
        {
            return false;
        }


        private static bool IsCanContainList2(List<LorderiaPoint> p1, List<LorderiaPoint> p2)
        {
            // Bounding-box overlap test. In the loops below, minX ends up holding the largest X
            // and maxX the smallest, and likewise for Y and the e1 variables. So (minX + maxX) / 2
            // is the centre and (minX - maxX) / 2 a non-negative half-width.
            double minX = p1[0].X;
            double maxX = p1[0].X;
            double minY = p1[0].Y;
            double maxY = p1[0].Y;

            double e1Xmin = p2[0].X;
            double e1Xmax = p2[0].X;
            double e1Ymin = p2[0].Y;
            double e1Ymax = p2[0].Y;


            foreach (LorderiaPoint lorderia in p1)
            {
                LorderiaPoint lorderiaTemp = lorderia;
                if (minX < lorderiaTemp.X)
                {
                    minX = lorderiaTemp.X;
                }
                if (maxX > lorderiaTemp.X)
                {
                    maxX = lorderiaTemp.X;
                }
                if (minY < lorderiaTemp.Y)
                {
                    minY = lorderiaTemp.Y;
                }
                if (maxY > lorderiaTemp.Y)
                {
                    maxY = lorderiaTemp.Y;
                }
            }

            foreach (LorderiaPoint lorderia in p2)
            {
                LorderiaPoint lorderiaTemp = lorderia;
                if (e1Xmin < lorderiaTemp.X)
                {
                    e1Xmin = lorderiaTemp.X;
                }
                if (e1Xmax > lorderiaTemp.X)
                {
                    e1Xmax = lorderiaTemp.X;
                }
                if (e1Ymin < lorderiaTemp.Y)
                {
                    e1Ymin = lorderiaTemp.Y;
                }
                if (e1Ymax > lorderiaTemp.Y)
                {
                    e1Ymax = lorderiaTemp.Y;
                }
            }

            // The boxes are disjoint when their centres are further apart than the two half-widths
            // added together on either axis; touching boxes count as overlapping. X ranges 0-2 and
            // 3-5 have centres 1 and 4, and 3 > 1 + 1 gives false.
            if (Math.Abs((minX + maxX) / 2 - (e1Xmin + e1Xmax) / 2) > (minX - maxX) / 2 + (e1Xmin - e1Xmax) / 2 ||
                Math.Abs((minY + maxY) / 2 - (e1Ymin + e1Ymax) / 2) > (minY - maxY) / 2 + (e1Ymin - e1Ymax) / 2)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        private static bool IsCanContainList2(LorderiaPointList p1, LorderiaPointList p2)
        {
            // Same box test, using the extents stored in each LorderiaPointList instead of
            // rescanning the points.
            if (Math.Abs((p1.xMax + p1.xMin) / 2 - (p2.xMax + p2.xMin) / 2) > (p1.xMax - p1.xMin) / 2 + (p2.xMax - p2.xMin) / 2 ||
                Math.Abs((p1.yMax + p1.yMin) / 2 - (p2.yMax + p2.yMin) / 2) > (p1.yMax - p1.yMin) / 2 + (p2.yMax - p2.yMin) / 2)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        //判断一个点是否在轮廓线内部
        private static bool IsInPointListArea(List<LorderiaPoint> tempList, LorderiaPoint checkPoint) //x,y ,pointList
        {
            // Even-odd test with a ray toward +X: an odd number of crossed edges means the point
            // is inside. For the square (0,0)-(2,0)-(2,2)-(0,2) and the point (1,1), only the edge
            // at x = 2 counts, so the count is 1 and the point is inside.
            int count = 0;

            List<LorderiaPoint> pointList = new List<LorderiaPoint>();

            foreach (LorderiaPoint etlp in tempList)
            {
                pointList.Add(etlp);
            }
            int pointListLength = pointList.Count;
            var p1Temp = pointList[0];

            // The list is copied so that an odd trailing point, which forms no edge, can be
            // dropped without changing the caller's list.
            if (pointListLength % 2 != 0)
            {
                pointList.RemoveAt(pointListLength - 1);

                pointListLength--;
            }
            for (int i = 0; i < pointListLength; i += 2)
            {
                LorderiaPoint p1, p2;
                p1 = pointList[i];//多边形第i个顶点
                p2 = pointList[i + 1];//多边形第i+1个顶点

                // An edge counts when checkPoint.Y is above its lower end and at or below its
                // upper end. At a vertex where one edge rises and one falls, the ray therefore
                // crosses only one of them, and horizontal edges never count.
                if (IsBigger(checkPoint.Y, (Math.Min(p1.Y, p2.Y))))
                {
                    //如果目标点在该边范围内的交点上面
                    if (IsSmallerAndEqual(checkPoint.Y, (Math.Max(p1.Y, p2.Y))))
                    {
                        //如果目标点在该边范围内的交点左边
                        if (IsSmallerAndEqual(checkPoint.X, (Math.Max(p1.X, p2.X))))
                        {
                            //如果目标轮廓边不是水平的
                            if (!IsEqual(p1.Y, p2.Y))
                            {
                                //1 射线左边点 的坐标 xleft
                                double tempCheckPointX = (checkPoint.Y - p1.Y) * (p2.X - p1.X) / (p2.Y - p1.Y) + p1.X;

                                // For a vertical edge, the earlier check against the larger X
                                // already places the point on the ray's side, so it counts without
                                // interpolation.
                                if (IsEqual(p1.X, p2.X) || IsSmallerAndEqual(checkPoint.X, tempCheckPointX))
                                {
                                    count++;
                                }


                            }
                        }
                    }
                }
            }

            if (count % 2 == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        //判断一个点是否在轮廓线内部，且与各边的距离不小于边界间距
        private static bool IsInPointListAreaAndBorderSpace(List<LorderiaPoint> tempList, LorderiaPoint checkPoint, float borderGap) //x,y ,pointList
        {
            // Same ray test, but it returns false as soon as the point is closer than borderGap to
            // any edge, so true means inside with the full margin.
            int count = 0;

            List<LorderiaPoint> pointList = new List<LorderiaPoint>();

            foreach (LorderiaPoint etlp in tempList)
            {
                pointList.Add(etlp);
            }

            int pointListLength = pointList.Count;

            var p1Temp = pointList[0];

            if (pointListLength % 2 != 0)
            {
                pointList.RemoveAt(pointListLength - 1);

                pointListLength--;
            }

            for (int i = 0; i < pointListLength; i += 2)
            {
                LorderiaPoint p1, p2;
                p1 = pointList[i];//多边形第i个顶点
                p2 = pointList[i + 1];//多边形第i+1个顶点

                // The distance check comes before the crossing count, so a single close edge
                // rejects the point even if it is otherwise inside.
                if (!IsLongerBetweenPointAndLine(checkPoint, p1, p2, borderGap))
                {
                    return false;
                }

                if (IsBigger(checkPoint.Y, (Math.Min(p1.Y, p2.Y))))
                {
                    //如果目标点在该边范围内的交点上面
                    if (IsSmallerAndEqual(checkPoint.Y, (Math.Max(p1.Y, p2.Y))))
                    {
                        //如果目标点在该边范围内的交点左边
                        if (IsSmallerAndEqual(checkPoint.X, (Math.Max(p1.X, p2.X))))
                        {
                            //如果目标轮廓边不是水平的
                            if (!IsEqual(p1.Y, p2.Y))
                            {
                                //1 射线左边点 的坐标 xleft
                                double tempCheckPointX = (checkPoint.Y - p1.Y) * (p2.X - p1.X) / (p2.Y - p1.Y) + p1.X;

                                if (IsEqual(p1.X, p2.X) || IsSmallerAndEqual(checkPoint.X, tempCheckPointX))
                                {
                                    count++;
                                }


                            }
                        }
                    }
                }
            }

            if (count % 2 == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        private static bool IsLongerBetweenPointAndLine(LorderiaPoint p, LorderiaPoint p1, LorderiaPoint p2, float borderGap)
        {
            // Writes the edge line as a x + b y + c = 0, with a as the slope, b = -1 and c as the
            // intercept, and projects p onto it.
            double kTemp = (p2.Y - p1.Y) / (p2.X - p1.X);
            double aTemp = kTemp;
            double bTemp = -1;
            double cTemp = p1.Y - kTemp * p1.X;

            double pxTemp = p.X;
            double pyTemp = p.Y;

            // These are the standard foot-of-perpendicular formulas for a point (x0, y0) and the
            // line ax + by + c = 0.
            double crossPointXTemp = (bTemp * bTemp * pxTemp - aTemp * bTemp * pyTemp - aTemp * cTemp) / (aTemp * aTemp + bTemp * bTemp);
            double crossPointYTemp = (-aTemp * bTemp * pxTemp + aTemp * aTemp * pyTemp - bTemp * cTemp) / (aTemp * aTemp + bTemp * bTemp);

            // If the foot falls within the edge's X span, the perpendicular distance is compared
            // with borderGap. For the edge (0,0)-(4,0) and p (2,1): a = 0, b = -1, c = 0, the foot
            // is (2, 0) and the distance is 1, so gap 1 passes and gap 1.5 fails.
            if (IsSmallerAndEqual(crossPointXTemp, Math.Max(p1.X, p2.X)) && IsBiggerAndEqual(crossPointXTemp, Math.Min(p1.X, p2.X)))
            {
                double distance = Math.Abs((aTemp * p.X + bTemp * p.Y + cTemp) / Math.Sqrt(aTemp * aTemp + bTemp * bTemp));

                if (IsBiggerAndEqual(distance, borderGap))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // When the foot lies beyond the edge, the nearer endpoint gives the distance
                // instead, as for a point off the end of a segment.
                double distance1 = Math.Sqrt((p.X - p1.X) * (p.X - p1.X) + (p.Y - p1.Y) * (p.Y - p1.Y));
                double distance2 = Math.Sqrt((p.X - p2.X) * (p.X - p2.X) + (p.Y - p2.Y) * (p.Y - p2.Y));

                double distance = Math.Min(distance1, distance2);

                if (IsBiggerAndEqual(distance, borderGap))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }

        //获取最终的扫描线数据
        private static List<LorderiaPoint> GetFinalHatchData(List<LorderiaPoint> pointList, List<List<LorderiaPoint>> allPointList)
        {
            // Repeatedly sweeps the scan lines from bottom to top, starting a new connected path
            // with RightTreeData at each line that still holds points. RightTreeData removes the
            // points it uses from allPointList, so the lines drain as paths are built. The method
            // returns once a full sweep finds every line empty.
            List<LorderiaPoint> finalPointList = new List<LorderiaPoint>();

            //1 剔除非偶数扫描线。 2 去掉连接线端部在轮廓模块顶部等

            List<LorderiaPoint> allPoints = new List<LorderiaPoint>();

            int lineCount = allPointList.Count;

            while (true)
            {
                // The count is reset each sweep and decremented for each empty line met, so it
                // reaches zero only on a sweep where no line has points.
                lineCount = allPointList.Count;

                int i = 0;
                while (i < allPointList.Count)
                {
                    if (allPointList[i].Count == 0)
                    {
                        lineCount--;
                    }
                    else
                    {
                        // Each returned path starts with a doubled first point; dropping one copy
                        // leaves it in edge-pair form.
                        allPoints = RightTreeData(pointList, allPointList, i);

                        if (allPoints.Count > 0)
                        {
                            allPoints.RemoveAt(0);
                            for (int n = 0; n < allPoints.Count; n++)
                            {
                                finalPointList.Add(allPoints[n]);
                            }
                            allPoints.Clear();
                        }

                        //该扫描线还有交点时继续处理同一条扫描线
                        i--;
                    }
                    // Together with the i-- above, this keeps i on the same line after a path is
                    // taken, since that line may still hold pairs that did not fit the path.
                    i++;
                }

                if (allPoints.Count > 0)
                {
                    allPoints.RemoveAt(0);
                    allPoints.RemoveAt(allPoints.Count - 1);
                    for (i = 0; i < allPoints.Count; i++)
                    {
                        finalPointList.Add(allPoints[i]);
                    }
                    allPoints.Clear();
                }

                if (lineCount == 0)
                {
                    return finalPointList;
                }
            }
        }

        //从右往左查找数据
        private static List<LorderiaPoint> RightTreeData(List<LorderiaPoint> pointList, List<List<LorderiaPoint>> allPointList, int index)
        {
            // Builds one path upward from scan line index, taking at most one pair per line and
            // removing it from allPointList. The first pair is taken without conditions. Later
            // pairs join only when GetOutlineData finds contour vertices leading from the path's
            // end to them, or when the two points lie on each other's edge. The first line where
            // no pair joins ends the path.
            List<LorderiaPoint> finalPointList = new List<LorderiaPoint>();
            List<LorderiaPoint> detectPointList = new List<LorderiaPoint>();
            List<LorderiaPoint> tempPoints = new List<LorderiaPoint>();

            int j = index;

            while (j < allPointList.Count)
            {

                //不处理空的扫描线，跳过该条扫描线
                if (allPointList[j].Count == 0)
                {
                    j++;
                    continue;
                }
                else if (allPointList[j].Count == 1)
                {
                    // A line with a single cut point cannot form a pair, so that point is
                    // discarded. With the line now empty, the pairing loop finds nothing and the
                    // path ends here.
                    allPointList[j].RemoveAt(0);
                }

                // Direction follows the line's absolute index: even lines take pairs left to right
                // as (k, k + 1), odd lines right to left as (k, k - 1), so the path zigzags.
                if (j % 2 == 0)
                {
                    bool goOut = false;

                    // An odd trailing point is removed so that the remaining points pair up.
                    if (allPointList[j].Count % 2 != 0)
                    {
                        allPointList[j].RemoveAt(allPointList[j].Count - 1);
                    }

                    for (int k = 0; k < allPointList[j].Count; k += 2)
                    {
                        if (detectPointList.Count == 0)
                        {
                            // The path keeps edge-pair form with doubled joints: the first pair a,
                            // b is stored as a, a, b, b, and both points are removed from the scan
                            // line so no later path reuses them.
                            detectPointList.Add(allPointList[j][k]);
                            detectPointList.Add(allPointList[j][k]);

                            detectPointList.Add(allPointList[j][k + 1]);

                            allPointList[j].Remove(detectPointList[detectPointList.Count - 1]);
                            allPointList[j].Remove(detectPointList[detectPointList.Count - 2]);
                            detectPointList.Add(detectPointList[detectPointList.Count - 1]);

                            goOut = true;
                            break;
                        }

                        //获取当前扫描线上与之前的点直接的轮廓数据
                        List<LorderiaPoint> calPointList = GetOutlineData(allPointList[j][k], detectPointList[detectPointList.Count - 1], pointList);

                        // A pair c, d reached through contour vertices v is appended as v, v, c,
                        // c, d, d. After the final trims, a, b, b, v, v, c, c, d reads as the
                        // edges (a,b), (b,v), (v,c) and (c,d).
                        if (calPointList.Count > 0)
                        {
                            foreach (LorderiaPoint pi in calPointList)
                            {
                                detectPointList.Add(pi);
                            }

                            detectPointList.Add(allPointList[j][k]);
                            detectPointList.Add(allPointList[j][k]);
                            detectPointList.Add(allPointList[j][k + 1]);

                            allPointList[j].Remove(detectPointList[detectPointList.Count - 1]);
                            allPointList[j].Remove(detectPointList[detectPointList.Count - 2]);
                            detectPointList.Add(detectPointList[detectPointList.Count - 1]);
                            goOut = true;
                            break;
                        }

                        // With no contour vertex between the lines, the pair still joins if the
                        // new point lies on the path end's edge or the reverse; the connector is
                        // then a straight segment.
                        if (IsPointsInOneLine(allPointList[j][k], detectPointList[detectPointList.Count - 1]))
                        {
                            detectPointList.Add(allPointList[j][k]);
                            detectPointList.Add(allPointList[j][k]);
                            detectPointList.Add(allPointList[j][k + 1]);

                            allPointList[j].Remove(detectPointList[detectPointList.Count - 1]);
                            allPointList[j].Remove(detectPointList[detectPointList.Count - 2]);
                            detectPointList.Add(detectPointList[detectPointList.Count - 1]);
                            goOut = true;
                            break;
                        }
                    }

                    // No pair on this line could join. The trailing duplicate of the last point is
                    // dropped and the path is returned; the caller drops the leading duplicate.
                    if (!goOut)
                    {
                        if (detectPointList.Count > 0)
                        {
                            detectPointList.RemoveAt(detectPointList.Count - 1);
                            for (int n = 0; n < detectPointList.Count; n++)
                            {
                                finalPointList.Add(detectPointList[n]);
                            }
                        }
                        else if (finalPointList.Count > 0)
                        {
                            finalPointList.RemoveAt(finalPointList.Count - 1);
                        }


                        return finalPointList;

                    }
                }
                else
                {
                    bool goOut = false;
                    if (allPointList[j].Count % 2 != 0)
                    {
                        allPointList[j].RemoveAt(allPointList[j].Count - 1);
                    }

                    // Odd lines read pairs from the right: k is the right point and k - 1 the
                    // left, so the path leaves this line at its left end.
                    for (int k = 1; k < allPointList[j].Count; k += 2)
                    {
                        if (detectPointList.Count == 0)
                        {
                            detectPointList.Add(allPointList[j][k]);
                            detectPointList.Add(allPointList[j][k]);
                            detectPointList.Add(allPointList[j][k - 1]);

                            allPointList[j].Remove(detectPointList[detectPointList.Count - 1]);
                            allPointList[j].Remove(detectPointList[detectPointList.Count - 2]);
                            detectPointList.Add(detectPointList[detectPointList.Count - 1]);

                            goOut = true;
                            break;
                        }

                        //获取当前扫描线上与之前的点直接的轮廓数据
                        List<LorderiaPoint> calPointList = GetOutlineData(allPointList[j][k], detectPointList[detectPointList.Count - 1], pointList);

                        if (calPointList.Count > 0)
                        {
                            foreach (LorderiaPoint pi in calPointList)
                            {
                                detectPointList.Add(pi);
                            }

                            detectPointList.Add(allPointList[j][k]);
                            detectPointList.Add(allPointList[j][k]);
                            detectPointList.Add(allPointList[j][k - 1]);

                            allPointList[j].Remove(detectPointList[detectPointList.Count - 1]);
                            allPointList[j].Remove(detectPointList[detectPointList.Count - 2]);
                            detectPointList.Add(detectPointList[detectPointList.Count - 1]);
                            goOut = true;
                            break;
                        }

                        if (IsPointsInOneLine(allPointList[j][k], detectPointList[detectPointList.Count - 1]))
                        {
                            detectPointList.Add(allPointList[j][k]);
                            detectPointList.Add(allPointList[j][k]);
                            detectPointList.Add(allPointList[j][k - 1]);

                            allPointList[j].Remove(detectPointList[detectPointList.Count - 1]);
                            allPointList[j].Remove(detectPointList[detectPointList.Count - 2]);
                            detectPointList.Add(detectPointList[detectPointList.Count - 1]);
                            goOut = true;
                            break;
                        }
                    }

                    if (!goOut)
                    {
                        if (detectPointList.Count > 0)
                        {

                            detectPointList.RemoveAt(detectPointList.Count - 1);


                            for (int n = 0; n < detectPointList.Count; n++)
                            {
                                finalPointList.Add(detectPointList[n]);
                            }
                        }
                        else if (finalPointList.Count > 0)
                        {
                            finalPointList.RemoveAt(finalPointList.Count - 1);
                        }

                        return finalPointList;

                    }
                }

                j++;

            }
            // Reached when the path climbs past the top line; the same trimming applies as for an
            // early end.
            if (detectPointList.Count > 0)
            {

                detectPointList.RemoveAt(detectPointList.Count - 1);


                for (int n = 0; n < detectPointList.Count; n++)
                {
                    finalPointList.Add(detectPointList[n]);
                }
            }
            else if (finalPointList.Count > 0)
            {
                finalPointList.RemoveAt(finalPointList.Count - 1);
            }
            return finalPointList;

        }


        //获取最终的扫描线数据
        private static List<LorderiaPoint> GetFinalHatchData2(List<LorderiaPoint> pointList, List<List<LorderiaPoint>> allPointList)
        {
            // Same sweep as GetFinalHatchData, but the paths come from RightTreeData2.
            List<LorderiaPoint> finalPointList = new List<LorderiaPoint>();

            //1 剔除非偶数扫描线。 2 去掉连接线端部在轮廓模块顶部等

            List<LorderiaPoint> allPoints = new List<LorderiaPoint>();

            int lineCount = allPointList.Count;

            while (true)
            {
                lineCount = allPointList.Count;

                int i = 0;
                while (i < allPointList.Count)
                {
                    if (allPointList[i].Count == 0)
                    {
                        lineCount--;
                    }
                    else
                    {
                        // The same trim of the leading duplicate applies, since RightTreeData2
                        // also starts every path with a doubled point.
                        allPoints = RightTreeData2(pointList, allPointList, i);

                        if (allPoints.Count > 0)
                        {
                            allPoints.RemoveAt(0);
                            for (int n = 0; n < allPoints.Count; n++)
                            {
                                finalPointList.Add(allPoints[n]);
                            }
                            allPoints.Clear();
                        }

                        //该扫描线还有交点时继续处理同一条扫描线
                        i--;
                    }
                    i++;
                }

                if (allPoints.Count > 0)
                {
                    allPoints.RemoveAt(0);
                    allPoints.RemoveAt(allPoints.Count - 1);
                    for (i = 0; i < allPoints.Count; i++)
                    {
                        finalPointList.Add(allPoints[i]);
                    }
                    allPoints.Clear();
                }

                if (lineCount == 0)
                {
                    return finalPointList;
                }
            }
        }

        //从右往左查找数据
        private static List<LorderiaPoint> RightTreeData2(List<LorderiaPoint> pointList, List<List<LorderiaPoint>> allPointList, int index)
        {
            // Follows RightTreeData, but each time a pair can continue the path it consults
            // IsCanContainData. If that returns true, the joint is built as in RightTreeData. Any
            // exception yields an empty path.
            try
            {
                List<LorderiaPoint> finalPointList = new List<LorderiaPoint>();
                List<LorderiaPoint> detectPointList = new List<LorderiaPoint>();
                List<LorderiaPoint> tempPoints = new List<LorderiaPoint>();

                int j = index;

                while (j < allPointList.Count)
                {

                    //不处理空的扫描线，跳过该条扫描线
                    int tempCount = allPointList[j].Count;

                    // tempCount is read again after each removal, so the pairing loop's bounds
                    // match the trimmed line.
                    if (tempCount == 0)
                    {
                        j++;
                        continue;
                    }
                    else if (tempCount == 1)
                    {
                        allPointList[j].RemoveAt(0);
                        tempCount = allPointList[j].Count;
                    }

                    if (j % 2 == 0)
                    {
                        bool goOut = false;

                        if (tempCount % 2 != 0)
                        {
                            allPointList[j].RemoveAt(tempCount - 1);
                        }
                        tempCount = allPointList[j].Count;
                        for (int k = 0; k < tempCount; k += 2)
                        {
                            if (detectPointList.Count == 0)
                            {
                                detectPointList.Add(allPointList[j][k]);
                                detectPointList.Add(allPointList[j][k]);

                                detectPointList.Add(allPointList[j][k + 1]);

                                allPointList[j].Remove(detectPointList[detectPointList.Count - 1]);
                                allPointList[j].Remove(detectPointList[detectPointList.Count - 2]);
                                detectPointList.Add(detectPointList[detectPointList.Count - 1]);

                                goOut = true;
                                break;
                            }

                            //获取当前扫描线上与之前的点直接的轮廓数据

                            List<LorderiaPoint> calPointList = GetOutlineData(allPointList[j][k], detectPointList[detectPointList.Count - 1], pointList);

                            if (calPointList.Count > 0)
                            {

                                // On true, the contour vertices and the doubled joint are added
                                // exactly as in RightTreeData.
                                if (IsCanContainData(calPointList, allPointList[j][k], detectPointList[detectPointList.Count - 1]))
                                {

                                    foreach (LorderiaPoint pi in calPointList)
                                    {
                                        detectPointList.Add(pi);
                                    }


                                    detectPointList.Add(allPointList[j][k]);
                                    detectPointList.Add(allPointList[j][k]);
                                    detectPointList.Add(allPointList[j][k + 1]);
                                }
                                else
                                {
                                    // On false, the path end's duplicate is removed and the new
                                    // pair is added without doubling. a, a, b, b followed by c, d
                                    // becomes a, a, b, c, d, d, and after trimming a, b, c, d,
                                    // which is two separate segments with no connector, though
                                    // still in path order.
                                    detectPointList.RemoveAt(detectPointList.Count - 1);
                                    detectPointList.Add(allPointList[j][k]);
                                    detectPointList.Add(allPointList[j][k + 1]);

                                }

                                allPointList[j].Remove(detectPointList[detectPointList.Count - 1]);
                                allPointList[j].Remove(detectPointList[detectPointList.Count - 2]);
                                detectPointList.Add(detectPointList[detectPointList.Count - 1]);
                                goOut = true;
                                break;

                            }

                            if (IsPointsInOneLine(allPointList[j][k], detectPointList[detectPointList.Count - 1]))
                            {

                                // The same choice is made for a direct join, where calPointList is
                                // empty and only p1 and p2 set the X span.
                                if (IsCanContainData(calPointList, allPointList[j][k], detectPointList[detectPointList.Count - 1]))
                                {

                                    detectPointList.Add(allPointList[j][k]);
                                    detectPointList.Add(allPointList[j][k]);

                                    detectPointList.Add(allPointList[j][k + 1]);
                                }
                                else
                                {
                                    detectPointList.RemoveAt(detectPointList.Count - 1);

                                    detectPointList.Add(allPointList[j][k]);
                                    detectPointList.Add(allPointList[j][k + 1]);

                                }

                                allPointList[j].Remove(detectPointList[detectPointList.Count - 1]);
                                allPointList[j].Remove(detectPointList[detectPointList.Count - 2]);
                                detectPointList.Add(detectPointList[detectPointList.Count - 1]);
                                goOut = true;
                                break;

                            }


                        }

                        if (!goOut)
                        {
                            if (detectPointList.Count > 0)
                            {
                                detectPointList.RemoveAt(detectPointList.Count - 1);
                                for (int n = 0; n < detectPointList.Count; n++)
                                {
                                    finalPointList.Add(detectPointList[n]);
                                }
                            }
                            else if (finalPointList.Count > 0)
                            {
                                finalPointList.RemoveAt(finalPointList.Count - 1);
                            }


                            return finalPointList;

                        }
                    }
                    else
                    {

                        bool goOut = false;
                        if (tempCount % 2 != 0)
                        {
                            allPointList[j].RemoveAt(tempCount - 1);
                        }
                        tempCount = allPointList[j].Count;

                        for (int k = 1; k < tempCount; k += 2)
                        {

                            if (detectPointList.Count == 0)
                            {
                                detectPointList.Add(allPointList[j][k]);
                                detectPointList.Add(allPointList[j][k]);
                                detectPointList.Add(allPointList[j][k - 1]);

                                allPointList[j].Remove(detectPointList[detectPointList.Count - 1]);
                                allPointList[j].Remove(detectPointList[detectPointList.Count - 2]);
                                detectPointList.Add(detectPointList[detectPointList.Count - 1]);

                                goOut = true;
                                break;
                            }
                            //获取当前扫描线上与之前的点直接的轮廓数据
                            List<LorderiaPoint> calPointList = GetOutlineData(allPointList[j][k], detectPointList[detectPointList.Count - 1], pointList);

                            if (calPointList.Count > 0)
                            {

                                // The odd-line branch mirrors the even one, with k - 1 as the far
                                // point of the pair.
                                if (IsCanContainData(calPointList, allPointList[j][k], detectPointList[detectPointList.Count - 1]))
                                {
                                    foreach (LorderiaPoint pi in calPointList)
                                    {
                                        detectPointList.Add(pi);
                                    }

                                    detectPointList.Add(allPointList[j][k]);
                                    detectPointList.Add(allPointList[j][k]);
                                    detectPointList.Add(allPointList[j][k - 1]);
                                }
                                else
                                {

                                    detectPointList.RemoveAt(detectPointList.Count - 1);
                                    detectPointList.Add(allPointList[j][k]);
                                    detectPointList.Add(allPointList[j][k - 1]);

                                }
                                allPointList[j].Remove(detectPointList[detectPointList.Count - 1]);
                                allPointList[j].Remove(detectPointList[detectPointList.Count - 2]);
                                detectPointList.Add(detectPointList[detectPointList.Count - 1]);
                                goOut = true;
                                break;
                            }

                            if (IsPointsInOneLine(allPointList[j][k], detectPointList[detectPointList.Count - 1]))
                            {

                                if (IsCanContainData(calPointList, allPointList[j][k], detectPointList[detectPointList.Count - 1]))
                                {
                                    detectPointList.Add(allPointList[j][k]);
                                    detectPointList.Add(allPointList[j][k]);

                                    detectPointList.Add(allPointList[j][k - 1]);
                                }
                                else
                                {

                                    detectPointList.RemoveAt(detectPointList.Count - 1);
                                    detectPointList.Add(allPointList[j][k]);
                                    detectPointList.Add(allPointList[j][k - 1]);
                                }
                                allPointList[j].Remove(detectPointList[detectPointList.Count - 1]);
                                allPointList[j].Remove(detectPointList[detectPointList.Count - 2]);
                                detectPointList.Add(detectPointList[detectPointList.Count - 1]);
                                goOut = true;
                                break;
                            }
                        }

                        if (!goOut)
                        {
                            if (detectPointList.Count > 0)
                            {

                                detectPointList.RemoveAt(detectPointList.Count - 1);


                                for (int n = 0; n < detectPointList.Count; n++)
                                {
                                    finalPointList.Add(detectPointList[n]);
                                }
                            }
                            else if (finalPointList.Count > 0)
                            {
                                finalPointList.RemoveAt(finalPointList.Count - 1);
                            }

                            return finalPointList;

                        }
                    }

                    j++;

                }
                if (detectPointList.Count > 0)
                {

                    detectPointList.RemoveAt(detectPointList.Count - 1);


                    for (int n = 0; n < detectPointList.Count; n++)
                    {
                        finalPointList.Add(detectPointList[n]);
                    }
                }
                else if (finalPointList.Count > 0)
                {
                    finalPointList.RemoveAt(finalPointList.Count - 1);
                }

                return finalPointList;

            }
            catch (Exception)
            {
                return new List<LorderiaPoint>();
            }

        }

        //获取p1的轮廓点与P2之间的轮廓点.p1 必须是扫描线和轮廓的交点，且交点下面一个点必须是轮廓的节点
        private static List<LorderiaPoint> GetOutlineData(LorderiaPoint p1, LorderiaPoint p2, List<LorderiaPoint> pointList)
        {
            // Collects the contour vertices a connector must follow from the path's end p2 up to
            // the new cut point p1, in doubled form. It only works when p1 lies above p2. The walk
            // starts at the top vertex of p2's edge and follows the ring, gathering every vertex
            // whose Y lies between p2.Y and p1.Y, apart from copies of p1 or p2.
            try
            {
                List<LorderiaPoint> finalPointList = new List<LorderiaPoint>();

                LorderiaPoint dataPoint = new LorderiaPoint();

                if (p1.Y > p2.Y)
                {

                    // If p1's edge starts below the top of p2's edge, the two cut points lie on
                    // overlapping spans of the contour and there are no vertices to insert.
                    if (IsSmaller(p1.Vertex_B.Y, p2.Vertex_T.Y))
                    {
                        return finalPointList;
                    }


                    dataPoint = p2.Vertex_T;

                    // With a link of -1 the ring cannot be walked from this vertex, so no
                    // connector vertices are returned.
                    if (dataPoint.NextIndex == -1 || dataPoint.PrevIndex == -1)
                    {
                        return finalPointList;
                    }

                    // The walk goes through NextIndex or PrevIndex, whichever neighbour of the
                    // start vertex is at the same height or higher, so it climbs toward p1.
                    if (IsBiggerAndEqual(pointList[dataPoint.NextIndex].Y, dataPoint.Y))
                    {
                        int m = 0;
                        while (IsSmallerAndEqual(dataPoint.Y, p1.Y) && IsBiggerAndEqual(dataPoint.Y, p2.Y))
                        {
                            // The walk stops after 500 steps that collected nothing, or once more
                            // than 500 vertices have been collected, besides stopping when it
                            // leaves the Y band.
                            if (finalPointList.Count == 0 && m > 500)
                            {
                                break;
                            }
                            if (finalPointList.Count > 500)
                            {
                                break;
                            }

                            LorderiaPoint tempDataPoint = new LorderiaPoint(dataPoint.X, dataPoint.Y);

                            // Vertices equal to either cut point are skipped, so the connector
                            // never repeats its own ends.
                            if (!IsPointFEqual(p2, tempDataPoint) && !IsPointFEqual(p1, tempDataPoint))
                            {
                                finalPointList.Add(tempDataPoint);
                            }

                            // A link outside pointList ends the walk; this also covers links that
                            // point into a different list's index space.
                            if (dataPoint.NextIndex > pointList.Count - 1 || dataPoint.NextIndex < 0)
                            {
                                break;
                            }
                            dataPoint = pointList[dataPoint.NextIndex];

                            m++;
                        }
                    }
                    else if (IsBiggerAndEqual(pointList[dataPoint.PrevIndex].Y, dataPoint.Y))
                    {
                        // The backward walk is identical to the forward one above, following
                        // PrevIndex instead.
                        int m = 0;
                        while (IsSmallerAndEqual(dataPoint.Y, p1.Y) && IsBiggerAndEqual(dataPoint.Y, p2.Y))
                        {
                            if (finalPointList.Count == 0 && m > 500)
                            {
                                break;
                            }
                            if (finalPointList.Count > 500)
                            {
                                break;
                            }

                            LorderiaPoint tempDataPoint = new LorderiaPoint(dataPoint.X, dataPoint.Y);

                            if (!IsPointFEqual(p2, tempDataPoint) && !IsPointFEqual(p1, tempDataPoint))
                            {
                                finalPointList.Add(tempDataPoint);
                            }

                            if (dataPoint.PrevIndex > pointList.Count - 1 || dataPoint.PrevIndex < 0)
                            {
                                break;
                            }
                            dataPoint = pointList[dataPoint.PrevIndex];

                            m++;


                        }
                    }

                }

                // The walk must end on p1's own edge. If p1 sits on its edge's lower vertex, the
                // walk must have stopped at that edge's top vertex; otherwise the last collected
                // vertex must be the edge's lower vertex. A walk up another branch of the contour
                // is discarded.
                if (finalPointList.Count > 0)
                {
                    if (IsPointFEqual(p1, p1.Vertex_B))
                    {
                        if (!IsPointFEqual(p1.Vertex_T, dataPoint))
                        {
                            finalPointList.Clear();
                            return finalPointList;
                        }
                    }
                    else
                    {
                        if (!IsPointFEqual(finalPointList[finalPointList.Count - 1], p1.Vertex_B))
                        {
                            finalPointList.Clear();
                            return finalPointList;
                        }
                    }


                }

                // Each vertex is doubled so it can end one connector edge and start the next. A
                // single vertex V becomes V, V.
                if (finalPointList.Count == 1)
                {
                    finalPointList.Insert(0, finalPointList[0]);

                }
                else
                {
                    // Scans in steps of two, inserting a copy wherever a pair is not equal and
                    // stepping back to recheck. [A, B, C] becomes A, A, B, C, then A, A, B, B, C,
                    // and finally A, A, B, B, C, C.
                    for (int i = 0; i < finalPointList.Count; i += 2)
                    {
                        if (i + 1 == finalPointList.Count)
                        {
                            finalPointList.Insert(i, finalPointList[i]);
                            i -= 2;
                        }
                        if (!IsPointFEqual(finalPointList[i], finalPointList[i + 1]))
                        {
                            finalPointList.Insert(i, finalPointList[i]);
                            i -= 2;
                        }
                    }
                }

                return finalPointList;

            }
            catch (Exception)
            {
                return new List<LorderiaPoint>();
            }

        }

        private static bool IsCanContainData(List<LorderiaPoint> pointList, LorderiaPoint p1, LorderiaPoint p2)
        {
            double xMax = p1.X > p2.X ? p1.X : p2.X;
            double xMin = p1.X < p2.X ? p1.X : p2.X;

            for (int i = 0; i < pointList.Count; i++)
            {
                if (pointList[i].X > xMax)
                {
                    xMax = pointList[i].X;
                }
                if (pointList[i].X < xMin)
                {
                    xMin = pointList[i].X;
                }
            }

            if (xMax - xMin >= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        //两个交点是否在对方所在的轮廓边上
        private static bool IsPointsInOneLine(LorderiaPoint p1, LorderiaPoint p2)
        {

            // True when either cut point lies on the other's edge, as given by that point's
            // Vertex_B and Vertex_T. RightTreeData uses it to join two pairs directly when no
            // contour vertex lies between them.
            if (IsPointInLine(p1, p2.Vertex_B, p2.Vertex_T) || IsPointInLine(p2, p1.Vertex_B, p1.Vertex_T))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        private static bool IsPointInLine(LorderiaPoint p, LorderiaPoint p1, LorderiaPoint p2)
        {
            // yOnLine is computed before the branches, but only the last branch reads it, where
            // the edge is neither vertical nor horizontal. For p (2, 1) and the edge (0, 0)-(4,
            // 2): yOnLine = 0.5 * 2 = 1, both ranges hold, and the result is true.
            double yOnLine = (p2.Y - p1.Y) / (p2.X - p1.X) * (p.X - p1.X) + p1.Y;

            // A vertical or horizontal edge compares the fixed coordinate, then checks the range
            // along the other axis.
            if (IsEqual(p1.X, p2.X))
            {
                if (IsEqual(p.X, p1.X) && IsSmallerAndEqual(p.Y, Math.Max(p1.Y, p2.Y)) && IsBiggerAndEqual(p.Y, Math.Min(p1.Y, p2.Y)))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (IsEqual(p1.Y, p2.Y))
            {
                if (IsEqual(p.Y, p1.Y) && IsSmallerAndEqual(p.X, Math.Max(p1.X, p2.X)) && IsBiggerAndEqual(p.X, Math.Min(p1.X, p2.X)))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (IsEqual(p.Y, yOnLine) &&
                IsSmallerAndEqual(p.X, Math.Max(p1.X, p2.X)) && IsBiggerAndEqual(p.X, Math.Min(p1.X, p2.X)) &&
                IsSmallerAndEqual(p.Y, Math.Max(p1.Y, p2.Y)) && IsBiggerAndEqual(p.Y, Math.Min(p1.Y, p2.Y)))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }


        }



        #endregion
    }


}
