/*
 * Computes where closed polylines cross one scan line at a given angle, for scan-line hatching.
 * CPolyline holds a polyline's points, bounding box and an angular range around the origin.
 * PolyStorage gathers polylines, rotates them by minus the scan angle so the scan line becomes the
 * x axis, finds edge crossings with y = 0, pairs them in x order and rotates each pair back.
 * Point2D carries a crossing with its polyline and edge indices and scan height, Line2D joins two
 * points into a segment with a used mark and direction, and Hole hands out its segments one at a
 * time.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;
using System.Drawing;


namespace Lorderia.Framework.Hatch
{
    /// <summary>
    /// Line point just for storage a point
    /// </summary>
    public class Point2D
    {
        /// <summary>
        /// Stored as double; the float and PointF constructors widen their input.
        /// </summary>
        public double X;
        public double Y;

        /// <summary>
        /// the slice rotated point hegiht.
        /// used for sort!
        /// 坐标点纵坐标（切片方向累加）
        /// 即原始点旋转后的高度坐标.
        /// 用于坐标排序
        /// </summary>
        public double VirtualY = 0.0;
        /// <summary>
        /// Index of the source polyline and of the edge that produced this point, set by
        /// PolyStorage.slicePoly; the copy constructor and Rotate do not carry them over.
        /// </summary>
        public int PolyIndex;
        public int LineIndex;
        /// <summary>
        /// initial the two attribute real X and Y
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public Point2D(float x, float y)
        {
            X = x;
            Y = y;
        }

        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public Point2D(Point2D pt)
        {
            X = pt.X;
            Y = pt.Y;
        }

        public Point2D(PointF pt)
        {
            X = pt.X;
            Y = pt.Y;
        }

        /// <summary>
        /// the two points are equal when their distance is less than 0.0001
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool operator ==(Point2D a, Point2D b)
        {
            // Both operands are read directly, so a null operand throws.
            double dx = a.X - b.X;
            double dy = a.Y - b.Y;

            return (Math.Sqrt(dx * dx + dy * dy) < 0.0001);

        }

        public static bool operator !=(Point2D a, Point2D b)
        {
            double dx = a.X - b.X;
            double dy = a.Y - b.Y;

            return (Math.Sqrt(dx * dx + dy * dy) > 0.0001);
        }

        /// <summary>
        /// judge whether the two point are equal or not;
        /// just in part.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            if (obj is Point2D)
            {
                Point2D another = (Point2D)obj;
                double dx = another.X - X;
                double dy = another.Y - Y;
                return Math.Sqrt(dx * dx + dy * dy) < 0.0001;
            }

            return false;
        }

        /// <summary>
        /// rotate the point: x=cx*cos-cy*sin
        ///                   y=cy*cos+cx*sin
        /// </summary>
        /// <param name="cos"></param>
        /// <param name="sin"></param>
        /// <returns></returns>
        public Point2D Rotate(double cos, double sin)
        {
            // Inside the object initializer the right-hand X and Y still read this point, so both
            // use the original coordinates. Example: (1,0) with cos 0 and sin 1 gives (0,1), a 90°
            // counter-clockwise turn.
            return new Point2D(0f, 0f) { X = X * cos - Y * sin, Y = Y * cos + X * sin };
        }

        public void RotateSelf(double cos, double sin)
        {
            // Copies are needed because X is overwritten before Y is computed from the old X.
            double x = X;
            double y = Y;
            X = x * cos - y * sin;
            Y = y * cos + x * sin;
        }

        public PointF RotatePointF(double cos, double sin)
        {
            // Same rotation, narrowed to float as a PointF.
            return new PointF(0, 0) { X = (float)(X * cos - Y * sin), Y = (float)(Y * cos + X * sin) };
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return X.ToString() + "," + Y.ToString() + "," + PolyIndex.ToString() + "," + LineIndex.ToString();
        }
    }


    /// <summary>
    /// 1.line is composed by 2 points
    /// 2.LeftToRight only when the layer is scan
    /// 线的实体是由两个端点组成的
    /// 只有画扫描填充的时才需要用到左进右出这个属性
    /// </summary>
    public class Line2D
    {
        /// <summary>
        /// Stored by reference, so changes through these fields reach the Point2D objects the
        /// caller passed.
        /// </summary>
        public Point2D Start;
        public Point2D End;
        /// <summary>
        /// 标识线段是否已经被扫描过
        /// </summary>
        public bool Flag = false;
        /// <summary>
        /// 标识线段从左到右还是从右到左，默认是左到右
        /// </summary>
        public bool LeftToRight = true;

        /// <summary>
        /// 初始化线段及线段方向，默认为左进右出
        /// </summary>
        /// <param name="startpoint"></param>
        /// <param name="endPoint"></param>
        public Line2D(Point2D startpoint, Point2D endPoint)
        {
            Start = startpoint;
            End = endPoint;
        }

        /// <summary>
        /// 初始化线段及线段方向，默认为左进右出,将线段两端向内收缩
        /// </summary>
        /// <param name="startpoint"></param>
        /// <param name="endPoint"></param>
        public Line2D(Point2D startpoint, Point2D endPoint, double dGap)
        {
            // Pulls both ends inward along x by dGap, on the caller's Point2D objects: start x 0
            // and end x 10 with a gap of 1 become 1 and 9. If Start lies right of End, the segment
            // lengthens instead.
            Start = startpoint;
            End = endPoint;
            Start.X += dGap;
            End.X -= dGap;
        }

        public Line2D(Point2D startpoint, Point2D endPoint, bool isLeftToRight)
        {
            Start = startpoint;
            End = endPoint;
            LeftToRight = isLeftToRight;
        }

        public Line2D(Point2D startpoint, Point2D endPoint, double dGap, bool isLeftToRight)
        {
            Start = startpoint;
            End = endPoint;
            Start.X += dGap;
            End.X -= dGap;
            LeftToRight = isLeftToRight;
        }

        public override string ToString()
        {
            return Flag.ToString() + " Start " + Start.ToString() + " End " + End.ToString();
        }
    }

    /// <summary>
    /// Hole declared the region that without any filling.
    /// </summary>
    public class Hole
    {
        public List<Line2D> BoundaryLineList;
        /// <summary>
        /// Segments handed out in list order by GetCanUseLine.
        /// </summary>
        public List<Line2D> LineList;
        public Hole()
        {
            LineList = new List<Line2D>();
            BoundaryLineList = new List<Line2D>();
        }

        public void AddLine(Line2D line)
        {
            LineList.Add(line);
        }

        public Line2D GetCanUseLine()
        {
            // Returns the first segment not yet taken and marks it, so each segment is returned
            // once, then null once all are taken; flags are not cleared here.
            foreach (Line2D line in LineList)
            {
                if (!line.Flag)
                {
                    line.Flag = true;
                    return line;
                }
            }
            return null;
        }

        public override string ToString()
        {
            string sHole = "";
            if (LineList != null)
            {
                sHole = LineList.Count.ToString()+":";
                foreach (Line2D line in LineList)
                {
                    sHole += line.ToString();
                }
            }
            return sHole;
        }
    }

    /// <summary>
    /// 切片多段线类，存储坐标点的封闭多段线图形
    /// </summary>
    public class CPolyline
    {
        /// <summary>
        /// Null when the constructor gets a null list; SetOffsetAndCalAngleRange and
        /// refreshBoundary then return early, and GetRotatePoly throws.
        /// </summary>
        List<Point2D> pointList;
        /// <summary>
        /// -1 until set; PolyStorage.AddPoly treats polylines with the same value as duplicates.
        /// </summary>
        int polyIndex = -1;

        /// <summary>
        /// Float extremes widened to double; they stay in place when the point list is null or
        /// empty.
        /// </summary>
        double leftBoundry = float.MaxValue;
        double bottomBoundry = float.MaxValue;
        double rightBoundry = float.MinValue;
        double topBoundry = float.MinValue;

        /// <summary>
        /// Angular range in degrees of the bounding box as seen from the origin; 0 to 360 until
        /// calAngleRange runs.
        /// </summary>
        double minAngle = 0;
        double maxAnge = 360;

        public CPolyline(List<LorderiaPoint> polylines)
        {
            if (polylines != null)
            {
                pointList = new List<Point2D>();
                for (int i = 0; i < polylines.Count; i++)
                {
                    // Coordinates are copied into new Point2D objects, so later offsets do not
                    // touch the caller's points.
                    pointList.Add(new Point2D(polylines[i].X, polylines[i].Y));
                }
            }
            refreshBoundary();
        }

        /// <summary>
        /// 偏移多段线，并重新计算多段线角度范围
        /// </summary>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        public void SetOffsetAndCalAngleRange(double dx, double dy)
        {
            if (pointList == null || pointList.Count == 0) return;

            // Offsets of 0.0001 or less on both axes are skipped, but the angle range is still
            // recalculated.
            if (Math.Abs(dx) > 0.0001 || Math.Abs(dy) > 0.0001)
            {
                foreach (Point2D pt in pointList)
                {
                    pt.X = pt.X + dx;
                    pt.Y = pt.Y + dy;
                }

                // The box is shifted along with the points instead of being recomputed, which
                // gives the same result for a pure translation.
                this.leftBoundry += dx;
                this.rightBoundry += dx;
                this.bottomBoundry += dy;
                this.topBoundry += dy;
            }

            calAngleRange();
        }


        /// <summary>
        /// 计算角度范围,理解成多段线被分割以后，以切片原点为中心，多段线角度的范围
        /// </summary>
        private void calAngleRange()
        {
            //--多段线的位置
            if (leftBoundry <= 0 && rightBoundry >= 0 && bottomBoundry <= 0 && topBoundry >= 0)
            {//切割线和多段线相交
                // A box containing the origin surrounds the slice origin, so every direction is
                // possible.
                this.minAngle = 0;
                this.maxAnge = 360;
            }
            else
            {
                // Otherwise the range spans the polar angles of the four box corners. Example: box
                // x 1..2, y 1..2 gives corner angles 45, 63.43, 45 and 26.57, so the range is
                // 26.57 to 63.43.
                double angle_br = getPointAngle(rightBoundry, topBoundry);//pt1
                double angle_bl = getPointAngle(leftBoundry, topBoundry);//pt2
                double angle_tl = getPointAngle(leftBoundry, bottomBoundry);//pt3
                double angle_tr = getPointAngle(rightBoundry, bottomBoundry);//pt4

                double a1 = Math.Min(angle_br, angle_bl);
                double a2 = Math.Min(angle_tl, angle_tr);
                this.minAngle = Math.Min(a1, a2);

                double a3 = Math.Max(angle_br, angle_bl);
                double a4 = Math.Max(angle_tl, angle_tr);
                this.maxAnge = Math.Max(a3, a4);
            }
        }

        /// <summary>
        /// 根据切片时，获取多段线每个点旋转后的坐标列表
        /// </summary>
        /// <param name="cos"></param>
        /// <param name="sin"></param>
        /// <returns></returns>
        public List<Point2D> GetRotatePoly(double cos, double sin)
        {
            // Rotate returns new points, so the stored polyline is unchanged.
            List<Point2D> result = new List<Point2D>(pointList.Count);
            foreach (Point2D pt in pointList)
            {
                Point2D tmp = pt.Rotate(cos, sin);
                result.Add(tmp);
            }
            return result;
        }

        /// <summary>
        /// Polar angle of (x, y) in degrees, from 0 up to under 360, counter-clockwise from +x;
        /// points within 0.000001 of the origin get 180.
        /// </summary>
        private double getPointAngle(double x, double y)
        {
            double length = Math.Sqrt(x * x + y * y);
            if (length < 0.000001)
                return 180;
            // Asin of |y| over the length gives a reference angle of 0 to 90, which the branches
            // below move into the right quadrant; for example (-1, 1) gives 45, then 135.
            double angle = Math.Asin(Math.Abs(y) / length);//计算出来的是弧度制
            angle = angle * 180 / Math.PI;

            if (x < 0 && y >= 0)//90~180
            {
                angle = 180 - angle;
            }
            else if (x <= 0 && y < 0)//180~270
            {
                angle = 180 + angle;
            }
            else if (x > 0 && y < 0)//270~360
            {
                // x = 0 with negative y was taken by the branch above and gives 270; x > 0 with y
                // = 0 keeps angle 0.
                angle = 360 - angle;
            }
            return angle;
        }

        /// <summary>
        /// 刷新边界范围
        /// </summary>
        /// <returns></returns>
        private bool refreshBoundary()
        {
            // Returns false without touching the bounds for a null or empty list.
            if (pointList == null || pointList.Count == 0) return false;

            this.leftBoundry = float.MaxValue;
            this.rightBoundry = float.MinValue;
            this.bottomBoundry = float.MaxValue;
            this.topBoundry = float.MinValue;

            foreach (Point2D pt in pointList)
            {
                this.leftBoundry = Math.Min(this.leftBoundry, pt.X);
                this.rightBoundry = Math.Max(this.rightBoundry, pt.X);

                this.bottomBoundry = Math.Min(this.bottomBoundry, pt.Y);
                this.topBoundry = Math.Max(this.topBoundry, pt.Y);
            }
            return true;
        }

        /// <summary>
        /// 多段线左边界
        /// </summary>
        public double LeftBoundry { get { return leftBoundry; } }
        /// <summary>
        /// 多段线右边界
        /// </summary>
        public double RightBoundry { get { return rightBoundry; } }
        /// <summary>
        /// 多段线下边界
        /// </summary>
        public double BottomBoundry { get { return bottomBoundry; } }
        /// <summary>
        /// 多段线上边界
        /// </summary>
        public double TopBoundry { get { return topBoundry; } }

        /// <summary>
        /// 多段线最大角度
        /// </summary>
        public double MaxAngle { get { return maxAnge; } }

        /// <summary>
        /// 多段线最小角度
        /// </summary>
        public double MinAngle { get { return minAngle; } }

        /// <summary>
        /// 多段线在多段线数组中下标
        /// </summary>
        public int PolyIndex
        {
            get { return polyIndex; }
            set { polyIndex = value; }
        }

        /// <summary>
        /// 多段线的点集合
        /// </summary>
        public List<Point2D> PointList { get { return pointList; } }
    }

    /// <summary>
    /// 切片多段线集合类
    /// </summary>
    public class PolyStorage
    {
        /// <summary>
        /// Scan height from the latest GetSlicePoints call, stamped on each returned point.
        /// </summary>
        double virtualY = 0;
        List<CPolyline> polyList;

        public PolyStorage()
        {
            polyList = new List<CPolyline>();
        }

        /// <summary>
        /// A polyline whose PolyIndex is already present is ignored, so the first one added with
        /// that index stays; unset indices are all -1, so only one unindexed polyline is kept.
        /// </summary>
        public void AddPoly(CPolyline poly)
        {
            foreach (CPolyline cp in polyList)
            {
                if (poly.PolyIndex == cp.PolyIndex)
                    return;
            }
            polyList.Add(poly);
        }

        /// <summary>
        /// Cuts every stored polyline with the line through the origin at angle degrees from +x and
        /// returns the crossings as entry/exit pairs in the original frame. Only this origin line
        /// is cut, so where the cut falls depends on where the polylines sit relative to the
        /// origin; vY is only recorded on the points.
        /// </summary>
        public List<Point2D> GetSlicePoints(double angle, double vY)
        {
            virtualY = vY;

            // Degrees to radians, using an approximate pi.
            double dst = angle * 3.1415926 / 180;//初始角度角度倾斜 
            double cosValue = Math.Cos(dst);//初始角度的余弦
            double sinValue = Math.Sin(dst);//初始角度的正弦

            // Rotating by -angle turns the scan line onto the x axis, so slicing only has to look
            // at y = 0.
            double ndst = -dst;

            double nCos = Math.Cos(ndst);
            double nSin = Math.Sin(ndst);

            //原始切片点列
            List<Point2D> tempList = slicePoly(nCos, nSin);

            //处理切片点列，获取新的切片点列
            List<Point2D> sliceResult = processSlicePoint(tempList, cosValue, sinValue);
            return sliceResult;
        }

        private List<Point2D> slicePoly(double nCos, double nSin)
        {
            //多段线分割后的点的集合
            List<Point2D> tempList = new List<Point2D>();

            foreach (CPolyline cpline in polyList)
            {
                List<Point2D> polyPointList = cpline.GetRotatePoly(nCos, nSin);//这个是值复制
                int lineIndex = 0;
                // Edges run between consecutive points only, so the closing edge is tested only
                // when the last point repeats the first; LineIndex equals the edge's start
                // position j.
                for (int j = 0; j < polyPointList.Count - 1; j++)
                {
                    //判断线段和切片是否相交
                    Point2D tmp;
                    bool isSlice = sliceLine(polyPointList[j], polyPointList[j + 1], out tmp);
                    if (isSlice)
                    {
                        tmp.PolyIndex = cpline.PolyIndex;
                        tmp.LineIndex = lineIndex;
                        tempList.Add(tmp);
                    }
                    lineIndex++;
                }
                polyPointList = null;
            }
            return tempList;
        }

        /// <summary>
        /// 这个切片核心算法，传进来的数据要处理，有的数据要逆时针旋转，有的要顺时针旋转
        /// </summary>
        /// <param name="tempList"></param>
        /// <param name="cos"></param>
        /// <param name="sin"></param>
        /// <returns></returns>
        private List<Point2D> processSlicePoint(List<Point2D> tempList, double cos, double sin)
        {
            //将满足条件的线段与原始数据的交点进行顺时针旋转（角度制）
            List<Point2D> result = new List<Point2D>();
            //滤除切片坐标列表中重复的点
            if (tempList != null && tempList.Count > 1)
            {
                //按X坐标排序
                tempList.Sort(
                    new Comparison<Point2D>(
                    (pt1, pt2) =>
                    {
                        // All crossings lie on y = 0 in the rotated frame, so x alone orders them
                        // along the scan line.
                        return pt1.X.CompareTo(pt2.X);
                    }
                    ));

                //如果相邻点重合并且不是同一段多段线的点，那么久可以去掉这个点，这样才能保证switch功能的连贯性
                if (tempList.Count % 2 == 1)
                {
                    // Only one point is removed here, so a list that is still odd leaves its last
                    // point unpaired below.
                    for (int i = 0; i < tempList.Count - 1; i++)
                    {
                        if (tempList[i] == tempList[i + 1])
                        {
                            if(tempList[i].PolyIndex!=tempList[i+1].PolyIndex)
                            {
                                tempList.RemoveAt(i);
                            break;
                            }
                           
                        }
                    }
                }
                // Points are taken two at a time as the start and end of a filled span: sorted
                // crossings at x 1, 3, 5, 8 give spans 1-3 and 5-8.
                for (int i = 0; i < tempList.Count - 1; i += 2)
                {
                    // Spans whose two ends lie within 0.0001 of each other are dropped.
                    if (tempList[i] != tempList[i + 1])
                    {
                        // Rotating by +angle returns the points to the polylines' frame; they are
                        // changed in place and keep PolyIndex and LineIndex.
                        tempList[i].RotateSelf(cos, sin);
                        tempList[i].VirtualY = virtualY;    //给这两个点设置虚拟Y（旋转后）
                        result.Add(tempList[i]);

                        tempList[i + 1].RotateSelf(cos, sin);
                        tempList[i + 1].VirtualY = virtualY;
                        result.Add(tempList[i + 1]);
                    }

                }
            }
            // Fewer than two crossings give an empty list.
            return result;
        }

        /// <summary>
        /// Half-open test: an edge counts when its lower end is at or below y = 0 and its upper end
        /// above it. A vertex on the line therefore counts once where the boundary passes through,
        /// and zero or two times at a peak or valley; horizontal edges never count.
        /// </summary>
        private bool sliceLine(Point2D startPoint, Point2D endPoint, out Point2D tmp)
        {
            double ydelta = 0.00001;
            double ys = 0;
            tmp = null;
            //本切片的语句只能求切片水平方向的交点
            double min = startPoint.Y;
            double max = endPoint.Y;
            if (startPoint.Y > endPoint.Y)
            {
                min = endPoint.Y;
                max = startPoint.Y;
            }

            if (min <= 0 && max > 0)
            {
                // Nearly vertical edges, with x ends within 0.00001, use the start x directly and
                // avoid a steep slope.
                if (Math.Abs(startPoint.X - endPoint.X) < ydelta)
                {
                    tmp = new Point2D(startPoint.X, ys);
                    return true;
                }
                else
                {
                    // Otherwise solve y = kx + b at y = 0: edge (0,-1) to (2,1) gives k = 1, b =
                    // -1, x = 1.
                    double k = (endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X);
                    double b = startPoint.Y - k * startPoint.X;
                    if (k == 0) return false;

                    double x = (ys - b) / k;
                    tmp = new Point2D(x, ys);
                    return true;
                }
            }
            else
                return false;
        }

        public List<CPolyline> PolyList
        {
            get { return polyList; }
        }
    }
}
