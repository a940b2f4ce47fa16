/*
 * Groups closed outlines into fill regions by nesting. Each outline becomes a Polyline with a
 * bounding box and box area, and the constructor drops empty outlines and orders the rest largest
 * box first. Classify walks that order: each unclaimed outline starts a HatchCube and claims every
 * later outline it contains, judged first by bounding boxes and then by a ray-crossing test on one
 * vertex. The claim marks live in Polyline.Flag and stay set after Classify returns. Groups come
 * back in the order of their lowest input index, and ClassifyFast skips the nesting test, giving
 * one outline per group.
 */
using Lorderia.Framework.Shapes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AlviRia.Hatch
{
    public class OutlineProcess
    {
        /// <summary>
        /// Outlines kept by the constructor, sorted by descending bounding-box area; this order
        /// lets Classify treat earlier entries as possible containers of later ones.
        /// </summary>
        private List<Polyline> polyList;
        public OutlineProcess(List<List<PointF>> outlineList) 
        {
            polyList = new List<Polyline>();
            foreach (var pList in outlineList)
            {
                var tmpPoly = new Polyline(pList);
                // RefreshBoundary fails for a null or empty point list, so such outlines are
                // dropped and never get an index.
                if (tmpPoly.RefreshBoundary())
                {
                    // Index is the position among kept outlines, taken before sorting, so it
                    // records input order; with inputs A, empty, B the indices are 0 and 1.
                    tmpPoly.Index = polyList.Count;
                    polyList.Add(tmpPoly);
                }
            }
            // Larger bounding box first; List.Sort is not stable, so outlines of equal area may
            // come out in any order.
            polyList.Sort(new Comparison<Polyline>(
                (pt1, pt2) =>
                {
                    return pt2.Area.CompareTo(pt1.Area);
                }));
        }

        public List<HatchCube> Classify()
        {
            var hatchList = new List<HatchCube>();
            int i;
            for (i = 0; i < polyList.Count; i++)
            {
                var curPly = polyList[i];
                // Already claimed by an earlier, larger group.
                if (curPly.Flag) continue;
                else
                {
                    var cubeTmp = new HatchCube();
                    curPly.Flag = true;
                    cubeTmp.AddPoly(curPly);
                    // Only later outlines, whose boxes are no larger, are tested, each against
                    // curPly, the outermost found so far, so holes and islands nested at any depth
                    // inside it all join the same group.
                    for (int j = i + 1; j < polyList.Count; j++)
                    {
                        var EmbedPly = polyList[j];
                        if (EmbedPly.Flag)
                            continue;
                        else
                        {
                            PolyPostion resultPostion = curPly.ComparePolyline(EmbedPly);
                            if (PolyPostion.Contains == resultPostion)
                            {
                                EmbedPly.Flag = true;
                                cubeTmp.AddPoly(EmbedPly);
                            }
                            else if (PolyPostion.BeContains == resultPostion)
                            {
                                // BeContains means the later outline encloses curPly; with areas
                                // sorted this needs equal bounding boxes, and that outline then
                                // becomes the container for the rest of the scan.
                                EmbedPly.Flag = true;
                                cubeTmp.AddPoly(EmbedPly);
                                curPly = EmbedPly;
                            }
                        }
                    }
                    hatchList.Add(cubeTmp);
                }
            }
            // Every kept outline should land in exactly one group, so member counts must add up to
            // polyList.Count; otherwise a message box is shown and the list is still returned.
            int changdu = 0;
            foreach (var tmp in hatchList)
            {
                var tt = tmp;
                changdu += tt.polyList.Count;
            }
            if (polyList.Count != changdu)
            {
                MessageBox.Show("填充计算错误");
            }
            // A group's Index is its smallest member index, so this restores the input order of
            // each group's earliest outline.
            hatchList.Sort(new Comparison<HatchCube>(
                (pt1, pt2) =>
                {
                    return pt1.Index.CompareTo(pt2.Index);
                }
                ));
            return hatchList;
        }

        public List<HatchCube> ClassifyFast()
        {
            var hatchList = new List<HatchCube>();
            int i = 0;
            // No containment test: each outline becomes its own group, and Flag is neither read
            // nor set.
            for (; i < polyList.Count; i++)
            {
                var curPly = polyList[i];
                var cubeTmp = new HatchCube();
                cubeTmp.AddPoly(curPly);
                hatchList.Add(cubeTmp);
            }
            // Each group's Index is its single outline's index, so the result follows input order.
            hatchList.Sort(new Comparison<HatchCube>(
                (pt1, pt2) =>
                {
                    return pt1.Index.CompareTo(pt2.Index);
                }
                ));
            return hatchList;
        }

        //判断线段是否与矩形相交
        public bool isLineIntersectRectangle(PointF start, PointF end, 
            float rectangleLeftTopX, float rectangleLeftTopY,
            float rectangleRightBottomX, float rectangleRightBottomY)
        {
            // Tests the segment against an axis-aligned rectangle in two stages: the rectangle
            // must straddle or touch the infinite line, then the segment must not lie wholly
            // beyond one side. Example: segment (0,0)-(2,2) with corners (1,3) and (3,1) gives
            // a=-2, b=2, c=0 and corner values 4 and -4, then passes the extent test, so it
            // returns true.
            float lineHeadX = start.X;
            float lineHeadY = start.Y;

            float lineTailX = end.X;
            float lineTailY = end.Y;

            //直线方程的系数
            float a = lineHeadY - lineTailY;
            // a, b and c describe the line a*x + b*y + c = 0 through both endpoints; the sign of
            // a*x + b*y + c tells which side of it a point lies on.
            float b = lineTailX - lineHeadX;
            float c = lineHeadX * lineTailY - lineTailX * lineHeadY;

            // Each diagonal is checked: if its two corners give opposite signs, or one gives zero,
            // the line passes through or touches the rectangle.
            if ((a * rectangleLeftTopX + b * rectangleLeftTopY + c >= 0 && a * rectangleRightBottomX + b * rectangleRightBottomY + c <= 0)
                    || (a * rectangleLeftTopX + b * rectangleLeftTopY + c <= 0 && a * rectangleRightBottomX + b * rectangleRightBottomY + c >= 0)
                    || (a * rectangleLeftTopX + b * rectangleRightBottomY + c >= 0 && a * rectangleRightBottomX + b * rectangleLeftTopY + c <= 0)
                    || (a * rectangleLeftTopX + b * rectangleRightBottomY + c <= 0 && a * rectangleRightBottomX + b * rectangleLeftTopY + c >= 0))
            {

                //判断线段的最大最小值是否在矩形内
                //确保leftTopX <= rightBottomX
                if (rectangleLeftTopX > rectangleRightBottomX)
                {
                    float tmp = rectangleLeftTopX;
                    rectangleLeftTopX = rectangleRightBottomX;
                    rectangleRightBottomX = tmp;
                }
                //确保leftTopY >= rightBottomY
                if (rectangleLeftTopY < rectangleRightBottomY)
                {
                    // The corners may arrive in any order; after these swaps the top value is the
                    // larger y, so y grows upward here.
                    float tmp = rectangleLeftTopY;
                    rectangleLeftTopY = rectangleRightBottomY;
                    rectangleRightBottomY = tmp;
                }

                // Both endpoints left of, right of, above or below the rectangle means only the
                // infinite line reaches it, not the segment.
                if ((lineHeadX < rectangleLeftTopX && lineTailX < rectangleLeftTopX)
                        || (lineHeadX > rectangleRightBottomX && lineTailX > rectangleRightBottomX)
                        || (lineHeadY > rectangleLeftTopY && lineTailY > rectangleLeftTopY)
                        || (lineHeadY < rectangleRightBottomY && lineTailY < rectangleRightBottomY))
                {
                    return false;
                }
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 判断图形之间的相对封闭关系
    /// </summary>
    public class HatchCube
    {
        /// <summary>
        /// Members in the order added; the outline that started the group comes first.
        /// </summary>
        public List<Polyline> polyList;
        /// <summary>
        /// Smallest Index among members, int.MaxValue while empty; used to sort groups.
        /// </summary>
        public int Index;
        public HatchCube()
        {
            polyList = new List<Polyline>();
            Index = int.MaxValue;
        }

        public bool AddPoly(Polyline poly)
        {
            // Null is rejected by returning false, leaving Index unchanged.
            if (poly != null)
            {
                polyList.Add(poly);
                Index = Math.Min(Index, poly.Index);
                return true;
            }
            return false;
        }

        public List<List<PointF>> GetOutlineList()
        {
            var result = new List<List<PointF>>();
            foreach (var poly in polyList)
            {
                // These are the point lists the outlines were built from, not copies.
                result.Add(poly.PointList);
            }
            return result;
        }

        public override string ToString()
        {
            return "Cube:" + polyList.Count.ToString();
        }
    }

    public class Polyline
    {
        /// <summary>
        /// Bounds start at the opposite extremes so the first point sets them; until
        /// RefreshBoundary succeeds they describe no real box.
        /// </summary>
        private float leftBoundry = float.MaxValue;
        private float rightBoundry = float.MinValue;
        private float bottomBoundry = float.MaxValue;
        private float topBoundry = float.MinValue;
        private List<PointF> pointList;
        /// <summary>
        /// Claim mark read and set by OutlineProcess.Classify once an outline joins a group.
        /// </summary>
        public bool Flag = false;
        private int index = 0;
        /// <summary>
        /// Bounding-box area, not polygon area; zero when all points share one x or one y.
        /// </summary>
        private float area = 0;

        public Polyline(List<PointF> pList) 
        {
            // A null list leaves pointList null, which RefreshBoundary reports as failure.
            if (pList != null)
            {
                Flag = false;
                pointList = pList;
            }
        }

        public bool RefreshBoundary()
        {
            if (pointList == null || pointList.Count == 0)
                return false;
            leftBoundry = float.MaxValue;
            rightBoundry = float.MinValue;
            bottomBoundry = float.MaxValue;
            topBoundry = float.MinValue;
            foreach (var pt in pointList)
            {
                leftBoundry = Math.Min(leftBoundry, pt.X);
                rightBoundry = Math.Max(rightBoundry, pt.X);

                bottomBoundry = Math.Min(bottomBoundry, pt.Y);
                topBoundry = Math.Max(topBoundry, pt.Y);
            }
            // Example: points (0,0), (4,0), (4,3) give bounds 0..4 by 0..3 and area 12.
            area = (rightBoundry - leftBoundry) * (topBoundry - bottomBoundry);
            return true;
        }

        /// <summary>
        /// Returns Contains when this box encloses the other's and the other's first point lies
        /// inside this polygon, BeContains for the reverse, and Split otherwise, including
        /// overlapping boxes with no enclosure. Only one vertex is tested, so crossing outlines are
        /// judged by that vertex alone. With equal boxes the Contains branch is tried first.
        /// </summary>
        public PolyPostion ComparePolyline(Polyline polyline)
        {
            //先判断外接矩形是否相离
            if (this.leftBoundry > polyline.rightBoundry ||
                this.rightBoundry < polyline.leftBoundry ||
                this.bottomBoundry > polyline.topBoundry ||
               this.topBoundry < polyline.bottomBoundry)
            {
                //外接矩形完全相离
                return PolyPostion.Split;
            }
            //再判断图形是否互相包含
            if (this.leftBoundry <= polyline.LeftBoundry &&
                this.bottomBoundry <= polyline.BottomBoundry &&
                this.rightBoundry >= polyline.RightBoundry &&
               this.TopBoundry >= polyline.TopBoundry)
            {
                var result = isPointInsidePolygon(polyline.PointList[0], this.pointList);
                if (!result)
                    return PolyPostion.Split;
                else
                    return PolyPostion.Contains;
            }
            else if (polyline.LeftBoundry <= this.leftBoundry &&
                polyline.BottomBoundry <= this.bottomBoundry &&
                polyline.RightBoundry >= this.rightBoundry &&
                polyline.TopBoundry >= this.TopBoundry)
            {
                var result = isPointInsidePolygon(pointList[0], polyline.PointList);
                if (!result)
                    return PolyPostion.Split;
                else
                    return PolyPostion.BeContains;
            }
            else
                return PolyPostion.Split;
        }

        /// <summary>
        /// Ray-crossing test: counts edges crossed by a ray from targetPt toward +x, odd meaning
        /// inside. Each vertex counts only at the upper end of an edge, so a ray through a shared
        /// vertex counts once where the boundary passes through and zero or two times at a peak or
        /// valley.
        /// </summary>
        private bool isPointInsidePolygon(PointF targetPt, List<PointF> pointList)
        {
            int counter = 0;
            // Starting from the last point makes the first edge the closing edge, so the list need
            // not repeat its first point.
            PointF pa = pointList[pointList.Count - 1];//默认点集的最后一个点为第一起点
            for (int i = 0; i < pointList.Count; i++)
            {
                PointF pb = pointList[i];
                // Keeps edges whose y range includes the ray's y, ends inclusive.
                if ((targetPt.Y - pa.Y) * (targetPt.Y - pb.Y) <= 0)
                {
                    double dy = pb.Y - pa.Y;
                    double dx = pb.X - pa.X;
                    //相交点的x坐标
                    double x = (double)((targetPt.Y - pa.Y) * dx) / dy + pa.X;
                    // A horizontal edge only reaches here when the ray lies on it; x is then 0/0,
                    // which is NaN and fails this test, so horizontal edges never count.
                    if ((x - pa.X) * (x - pb.X) <= 0)
                    {
                        // Crossings at or right of the point count, so a point lying on an edge
                        // can count as inside.
                        if (x >= targetPt.X)
                        {
                            double angle = Math.Atan2((double)(pb.Y - pa.Y), (double)(pb.X - pa.X));
                            // Upward edge: pa is the lower end, so a crossing exactly at pa is
                            // skipped.
                            if (angle > 0 && angle < Math.PI)
                            {
                                if (x != pa.X || targetPt.Y != pa.Y)
                                {
                                    counter++;
                                }
                            }
                            else if (angle < 0 && angle > -Math.PI)
                            {
                                // Downward edge: pb is the lower end and is skipped instead.
                                if (x != pb.X || targetPt.Y != pb.Y)
                                {
                                    counter++;
                                }
                            }
                        }
                    }
                }
                pa = pb;
            }
            return counter % 2 == 1;
        }

        /// <summary>
        /// Same crossing-number idea with half-open y tests; the first condition ensures the two y
        /// values differ, so the division never divides by zero.
        /// </summary>
        private bool pInPoly(PointF targetPt, List<PointF> pointList)
        {
            bool c = false;
            for (int i = 0, j = pointList.Count - 1; i < pointList.Count; j = i++)//测量顶点的顺序没有任何影响 
            {
                if (((pointList[i].Y > targetPt.Y) != (pointList[j].Y > targetPt.Y)) &&
                (targetPt.X < (pointList[j].X - pointList[i].X) * (targetPt.Y - pointList[i].Y) / (pointList[j].Y - pointList[i].Y) + pointList[i].X))
                    c = !c;
            }
            return c;
        }

        /// <summary>
        /// Same test over separate x and y lists; nvert must not exceed either list's length.
        /// </summary>
        private bool pInPoly1(int nvert, List<float> vertx, List<float> verty, float testx, float testy)
        {
            bool c = false;
            for (int i = 0, j = nvert - 1; i < nvert; j = i++)//测量顶点的顺序没有任何影响 
            {
                if (((verty[i] > testy) != (verty[j] > testy)) &&
                (testx < (vertx[j] - vertx[i]) * (testy - verty[i]) / (verty[j] - verty[i]) + vertx[i]))
                    c = !c;
            }
            return c;
        }

        public override string ToString()
        {
            return "Polyline:" + pointList.Count.ToString();
        }

        public float LeftBoundry
        {
            get
            {
                return leftBoundry;
            }
        }

        public float RightBoundry
        {
            get
            {
                return rightBoundry;
            }
        }

        public float BottomBoundry
        {
            get
            {
                return bottomBoundry;
            }
        }

        public float TopBoundry
        {
            get
            {
                return topBoundry;
            }
        }

        public List<PointF> PointList
        {
            get { return pointList; }
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        public float Area
        {
            get
            {
                return area;
            }
        }
    }
}
