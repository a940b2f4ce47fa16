using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Algorithms
{
    /// <summary>
    /// Thins a vertex list in place, keeping only the points needed to stay within the tolerance.
    /// </summary>
    public sealed class PolylineSimplifier
    {
        /// <summary>
        /// Uses the Douglas-Peucker algorithm to reduce the number of points.
        /// </summary>
        /// <param name="ptList"></param>
        /// <param name="tol"></param>
        private static void DouglasPeuckerSimplifier(IList<LorderiaPoint> ptList, float tol)
        {
           
                // Lists with fewer than three points have nothing to remove.
                if (ptList == null || ptList.Count < 3)
                    return;
                int first = 0;
                int last = ptList.Count - 1;
                List<int> pivots = new List<int>();
                pivots.Add(first);
                pivots.Add(last);

                //Adjust for polygon WCS-12162
                while (last > 0 && ptList[first].EqualXY(ptList[last]))
                {
                    last--;
                }
                pivots.Add(last);

                SimplifyPath(ptList, first, last, tol, pivots);

                pivots.Sort();
                // Removal runs backwards so earlier indices stay valid while items are removed.
                for (int i = ptList.Count - 1; i >= 0; i--)
                {
                    if (pivots.BinarySearch(i) < 0)
                        ptList.RemoveAt(i);
                }
            
        }

        /// <summary>
        /// Calculate the perpendicular of the point from the line.
        /// </summary>
        /// <param name="ptStart"></param>
        /// <param name="ptEnd"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        private static float CalculatePerpendicularDist(LorderiaPoint ptStart, LorderiaPoint ptEnd, LorderiaPoint point)
        {
            // Twice the triangle area divided by the base length gives the height, e.g. start
            // (0,0), end (4,0), point (2,3): area 6, base 4, height 3. A zero-length base gives a
            // division by zero.
            float area = (float)Math.Abs(.5 * (ptStart.X * ptEnd.Y + ptEnd.X * point.Y + point.X * ptStart.Y - ptEnd.X * ptStart.Y - point.X * ptEnd.Y - ptStart.X * point.Y));
            float bottom = (float)Math.Sqrt((ptStart.X - ptEnd.X) * (ptStart.X - ptEnd.X) + (ptStart.Y - ptEnd.Y) * (ptStart.Y - ptEnd.Y));
            float height = area / bottom * 2;
            return height;
        }

        /// <summary>
        /// Recursively collects the points that lie farther than the tolerance.
        /// </summary>
        /// <param name="ptList"></param>
        /// <param name="firstIndex"></param>
        /// <param name="lastIndex"></param>
        /// <param name="tol"></param>
        /// <param name="pivots"></param>
        private static void SimplifyPath(IList<LorderiaPoint> ptList, int firstIndex, int lastIndex, float tol, List<int> pivots)
        {
            float maxDist = 0;
            int maxIndex = 0;
            for (int i = firstIndex + 1; i < lastIndex; i++)
            {
                float perpendiularDist = CalculatePerpendicularDist(ptList[firstIndex], ptList[lastIndex], ptList[i]);
                if (perpendiularDist > maxDist)
                {
                    maxDist = perpendiularDist;
                    maxIndex = i;
                }
            }

            if (maxDist > tol)
            {
                // Index 0 can only be kept when no interior point set it, which happens when
                // distances come out as NaN from duplicate points.
                if (maxIndex == 0)
                    return; // this case holds true for the shapes & lines with duplicate points

                // The farthest point is kept and both halves are refined; recursion depth grows
                // with the number of kept points.
                pivots.Add(maxIndex);
                SimplifyPath(ptList, firstIndex, maxIndex, tol, pivots);
                SimplifyPath(ptList, maxIndex, lastIndex, tol, pivots);
            }
        }

        /// <summary>
        /// Simplify the shape using the tolerance specified.
        /// </summary>
        /// <param name="polyline"></param>
        /// <param name="simplifyTolerance"></param>
        public static void SimplifyPolyline(LorderiaPolyline polyline, float simplifyTolerance)
        {
            DouglasPeuckerSimplifier(polyline.Vertices, simplifyTolerance);
        }

        public static void SimplifyPolyline(IList<LorderiaPoint> vertices, float simplifyTolerance)
        {
            DouglasPeuckerSimplifier(vertices, simplifyTolerance);
        }
    }
}
