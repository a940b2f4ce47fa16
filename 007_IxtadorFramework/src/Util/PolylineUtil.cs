/*
 * Addresses positions on a polyline as a PolylineParameter, which pairs a segment index with a
 * parametric T along that segment, and works on polylines with these positions. Segment i runs
 * from vertex i to vertex i+1; where indices are taken modulo the vertex count, a closed polyline
 * also has a wrapping segment from the last vertex back to vertex 0. The helpers turn a parameter
 * into a point, decide whether two parameters meet at one location, cut out the section between
 * two parameters, and map a free point to a parameter by projecting it onto its nearest segment
 * with PointUtil. A separate group tests a point for containment or contact and computes the
 * signed shoelace area, whose sign IsReverse uses as the orientation.
 */
using System;
using System.Collections.Generic;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;

namespace Ixtador.Framework.Util
{
    /// <summary>
    /// A position on a polyline, ordered first by segment and then by T, so (1, 0.9) sorts before
    /// (2, 0.1). T is not clamped here, and (1, 1) and (2, 0) compare as different even though they
    /// usually name the same vertex; AreParametersSame resolves such pairs.
    /// </summary>
    public struct PolylineParameter : IComparable<PolylineParameter>
    {
        private int _Segment;
        private double _T;

        public PolylineParameter(int segment, double t)
        {
            _Segment = segment;
            _T = t;
        }

        /// <summary>
        /// Polyline segment index.
        /// </summary>
        public int Segment
        {
            get
            {
                return _Segment;
            }
            set
            {
                _Segment = value;
            }
        }

        /// <summary>
        /// Parametric representation of point
        /// </summary>
        public double T
        {
            get
            {
                return _T;
            }
            set
            {
                _T = value;
            }
        }

        public override string ToString()
        {
            // Both numbers are formatted with the invariant culture, so T always prints with '.'
            // as the decimal separator whatever the current culture is.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "PolylineParameter({0},{1})", _Segment.ToString(System.Globalization.CultureInfo.InvariantCulture), _T.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        #region IComparable<PolylineParameter> Members

        public int CompareTo(PolylineParameter other)
        {
            // T is compared only when both parameters lie on the same segment; otherwise the
            // segment index alone decides the order.
            if (_Segment == other._Segment)
                return T.CompareTo(other.T);
            else
                return _Segment.CompareTo(other._Segment);
        }

        #endregion
    }

    /// <summary>
    /// Stateless static helpers; the polyline passed in is only read, and new points are returned
    /// as clones or fresh instances.
    /// </summary>
    public sealed class PolylineUtil
    {
        /// <summary>
        /// Finds index of line segment the point is closest to.
        /// </summary>
        /// <param name="point">Point on polyline</param>
        /// <returns>index of line segment the point is closest to</returns>
        static int ClosestSegmentIndex(IxtadorPolyline polyline, IxtadorPoint point)
        {
            List<IxtadorPoint> vertices = polyline.Vertices;
            // Segment 0 is the first candidate, so the polyline needs at least two vertices.
            // Because the later comparison is strict, a tie keeps the lower segment index.
            float currentDist = PointUtil.ShortestDistance(point, vertices[0], vertices[1]);
            int retVal = 0;
            // vi is the end vertex of segment vi-1. For a closed polyline with 4 vertices,
            // endIndex is 5, so vi runs 2..4 and checks segments 1, 2 and 3; segment 3 reaches
            // vertex 4 % 4 = 0.
            int endIndex = (polyline.Closed ? vertices.Count + 1 : vertices.Count);
            float dist;
            for (int vi = 2; vi < endIndex; ++vi)
            {
                dist = PointUtil.ShortestDistance(point, vertices[(vi - 1) % vertices.Count], vertices[vi % vertices.Count]);
                if (dist < currentDist)
                {
                    currentDist = dist;
                    retVal = vi - 1;
                }
            }
            return retVal;

        }
        /// <summary>
        /// Method to return whether the specified Point is inside the Polyline
        /// </summary>
        /// <param name="polyline">Polyline</param>
        /// <param name="point">Point whose position inside polyline is queried for</param>
        /// <returns>True if inside, false otherwise.</returns>
        public static bool IsPointInsidePolyline(IxtadorPolyline polyline, IxtadorPoint point)
        {
            float x1, y1, x2, y2;
            // Even-odd ray casting: c flips once for each edge that crosses the horizontal line
            // through the point to the point's right. The closing edge from the last vertex to
            // vertex 0 is always tested, whether or not the polyline is closed.
            bool c = false;
            int i, j;
            j = polyline.Vertices.Count - 1;
            // With fewer than two vertices there is no edge, so the result is false.
            if (j <= 0)
                return false;
            for (i = 0; i < polyline.Vertices.Count; j = i++)
            {
                x1 = polyline.Vertices[j].X;
                y1 = polyline.Vertices[j].Y;
                x2 = polyline.Vertices[i].X;
                y2 = polyline.Vertices[i].Y;
                // Horizontal edges are skipped. This also keeps y1 - y2 nonzero in the division
                // below.
                if (y1 != y2)
                {
                    // The strict comparisons mean an edge never counts when the point's Y equals
                    // an endpoint's Y.
                    if (((point.Y < y1 && point.Y > y2) || (point.Y < y2 && point.Y > y1)))
                    {
                        // This is the X at which the edge crosses the point's Y. For the edge from
                        // (4,0) to (4,10) and the point (1,5), it gives (5-0)*(4-4)/(0-10)+4 = 4,
                        // and 1 < 4 flips c.
                        if (point.X < (point.Y - y1) * (x1 - x2) / (y1 - y2) + x1)
                        {
                            c = !c;
                        }
                    }
                }

            }
            return c;
        }
        /// <summary>
        /// Method to return whether the specified Point is inside the Polyline
        /// </summary>
        /// <param name="vertices">Polyline vertices</param>
        /// <param name="point">Point whose position inside polyline is queried for</param>
        /// <returns>True if inside, false otherwise.</returns>
        public static bool IsPointInsidePolyline(IxtadorPoint[] vertices, IxtadorPoint point)
        {
            // The same crossing test as the overload above, applied to a plain vertex array.
            float x1, y1, x2, y2;
            bool c = false;
            int i, j;
            j = vertices.Length - 1;
            if (j <= 0)
                return false;
            for (i = 0; i < vertices.Length; j = i++)
            {
                x1 = vertices[j].X;
                y1 = vertices[j].Y;
                x2 = vertices[i].X;
                y2 = vertices[i].Y;
                if (y1 != y2)
                {
                    if (((point.Y < y1 && point.Y > y2) || (point.Y < y2 && point.Y > y1)))
                    {
                        if (point.X < (point.Y - y1) * (x1 - x2) / (y1 - y2) + x1)
                        {
                            c = !c;
                        }
                    }
                }

            }
            return c;
        }

        /// <summary>
        /// Check whether the specified point lies on this polyline.
        /// </summary>
        /// <param name="point">Point to check.</param>
        /// <returns>True if polyline segments contains the point, false otherwise.</returns>
        public static bool IsPointOnThePolyline(IxtadorPoint[] vertices, IxtadorPoint point)
        {
            double h0dX, h0dY, p0dX, p0dY;
            // An empty array gives prev = -1 and a single vertex gives prev == cur; both return
            // false. Like the inside test, the loop starts with the closing edge from the last
            // vertex to the first.
            int prev = vertices.Length - 1, cur = 0;
            if (prev < 0 || prev == cur)
                return false;
            for (; cur < vertices.Length; prev = cur++)
            {
                h0dX = vertices[cur].X - vertices[prev].X;
                p0dX = point.X - vertices[prev].X;
                h0dY = vertices[cur].Y - vertices[prev].Y;
                p0dY = point.Y - vertices[prev].Y;
                // Equal angles from prev to cur and from prev to the point place the point on the
                // ray that leaves prev through cur. The check uses exact floating-point equality,
                // so a point off the ray by any rounding amount is rejected.
                if (Math.Atan2(h0dY, h0dX) == Math.Atan2(p0dY, p0dX))
                {
                    // Once the directions match, whichever delta is nonzero gives the point's
                    // fraction along the edge. For the edge (0,0)-(4,0), the point (2,0) gives 2/4
                    // = 0.5 and lies on it; the point (6,0) gives 1.5 and fails this edge.
                    if ((h0dY != 0 && p0dY / h0dY <= 1) || (h0dX != 0 && p0dX / h0dX <= 1))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Finds the point on Polyline indicated by given parameter
        /// </summary>
        /// <param name="polyline">Polyline</param>
        /// <param name="parameter">Parameter indicating position in polyline</param>
        /// <returns>Returns point on polyline signified by parameter</returns>
        public static IxtadorPoint PointOnPolyline(IxtadorPolyline polyline, PolylineParameter parameter)
        {
            // The valid segments are 0..Count-1 for a closed polyline and 0..Count-2 for an open
            // one; any other index falls through to the exception.
            if ((polyline.Closed && parameter.Segment < polyline.Vertices.Count)
                || (parameter.Segment < polyline.Vertices.Count - 1))
            {
                int secondIndex = parameter.Segment;
                if (parameter.T == 0)
                {
                    // T equal to 0 or 1 returns an exact clone of the vertex, so no interpolation
                    // rounding is added at endpoints.
                    return polyline.Vertices[secondIndex].Clone();
                }
                else
                    if (parameter.T == 1)
                {
                    return polyline.Vertices[(secondIndex + 1) % polyline.Vertices.Count].Clone();
                }
                else
                {
                    double xChange = ((double)polyline.Vertices[(secondIndex + 1) % polyline.Vertices.Count].X) - ((double)polyline.Vertices[secondIndex].X);
                    double yChange = ((double)polyline.Vertices[(secondIndex + 1) % polyline.Vertices.Count].Y) - ((double)polyline.Vertices[secondIndex].Y);
                    // A zero-length segment maps every T to its start vertex.
                    if (yChange == 0)
                    {
                        if (xChange == 0)
                            return polyline.Vertices[secondIndex].Clone();
                    }
                    // Linear interpolation, done in double. For the segment (0,0)-(10,4) and T =
                    // 0.25, the result is (2.5, 1). A T outside 0..1 extrapolates along the
                    // segment's line.
                    return new IxtadorPoint((float)(polyline.Vertices[secondIndex].X + parameter.T * xChange), (float)(polyline.Vertices[secondIndex].Y + parameter.T * yChange));
                }
            }
            throw new ArgumentOutOfRangeException("parameter.Segment");
        }
        /// <summary>
        /// Checks whether both parameters point to same location in given polyline
        /// </summary>
        /// <param name="polyline">Polyline</param>
        /// <param name="parameter1">First parameter</param>
        /// <param name="parameter2">Second parameter</param>
        /// <returns></returns>
        public static bool AreParametersSame(IxtadorPolyline polyline, PolylineParameter parameter1, PolylineParameter parameter2)
        {
            // Both parameters are range-checked with the same limits as PointOnPolyline, but here
            // a bad index throws before any comparison is made.
            if (polyline.Closed)
            {
                if (parameter1.Segment >= polyline.Vertices.Count)
                    throw new ArgumentOutOfRangeException("parameter1.Segment");
                if (parameter2.Segment >= polyline.Vertices.Count)
                    throw new ArgumentOutOfRangeException("parameter2.Segment");
            }
            else
            {
                if (parameter1.Segment >= polyline.Vertices.Count - 1)
                    throw new ArgumentOutOfRangeException("parameter1.Segment");
                if (parameter2.Segment >= polyline.Vertices.Count - 1)
                    throw new ArgumentOutOfRangeException("parameter2.Segment");
            }
            // On one segment, the parameters match when their T values are equal or when the
            // segment has zero length, since every T then maps to the same vertex.
            if (parameter1.Segment == parameter2.Segment)
            {
                if (parameter1.T == parameter2.T)
                    return true;
                //check for zero length segment
                float xLen = polyline.Vertices[(parameter1.Segment + 1) % polyline.Vertices.Count].X - polyline.Vertices[parameter1.Segment].X;
                float yLen = polyline.Vertices[(parameter1.Segment + 1) % polyline.Vertices.Count].Y - polyline.Vertices[parameter1.Segment].Y;
                if (xLen == 0)
                {
                    if (yLen == 0)
                        return true;
                }
                return false;
            }
            PolylineParameter pLower, pHigher;
            if (parameter1.CompareTo(parameter2) < 0)
            {
                pLower = parameter1;
                pHigher = parameter2;
            }
            else
            {
                pLower = parameter2;
                pHigher = parameter1;
            }
            float pLowerX, pLowerY, pHigherX, pHigherY;
            // Across segments, only parameters that resolve to a vertex are compared: T of 0 or 1,
            // or any T on a zero-length segment. Any other T returns false without computing
            // coordinates. For example, (1, 1) and (2, 0) both resolve to vertex 2 and return
            // true.
            if (pLower.T == 0)
            {
                pLowerX = polyline.Vertices[pLower.Segment].X;
                pLowerY = polyline.Vertices[pLower.Segment].Y;
            }
            else
                if (pLower.T == 1)
            {
                pLowerX = polyline.Vertices[(pLower.Segment + 1) % polyline.Vertices.Count].X;
                pLowerY = polyline.Vertices[(pLower.Segment + 1) % polyline.Vertices.Count].Y;
            }
            else
            {
                //check zero length
                float xLen = polyline.Vertices[(pLower.Segment + 1) % polyline.Vertices.Count].X - polyline.Vertices[pLower.Segment].X;
                float yLen = polyline.Vertices[(pLower.Segment + 1) % polyline.Vertices.Count].Y - polyline.Vertices[pLower.Segment].Y;
                if (xLen == 0 && yLen == 0)
                {
                    pLowerX = polyline.Vertices[pLower.Segment].X;
                    pLowerY = polyline.Vertices[pLower.Segment].Y;
                }
                else
                    return false;
            }
            if (pHigher.T == 0)
            {
                pHigherX = polyline.Vertices[pHigher.Segment].X;
                pHigherY = polyline.Vertices[pHigher.Segment].Y;
            }
            else
                if (pHigher.T == 1)
            {
                pHigherX = polyline.Vertices[(pHigher.Segment + 1) % polyline.Vertices.Count].X;
                pHigherY = polyline.Vertices[(pHigher.Segment + 1) % polyline.Vertices.Count].Y;
            }
            else
            {
                //check for zero length
                float xLen = polyline.Vertices[(pHigher.Segment + 1) % polyline.Vertices.Count].X - polyline.Vertices[pHigher.Segment].X;
                float yLen = polyline.Vertices[(pHigher.Segment + 1) % polyline.Vertices.Count].Y - polyline.Vertices[pHigher.Segment].Y;
                if (xLen == 0 && yLen == 0)
                {
                    pHigherX = polyline.Vertices[pHigher.Segment].X;
                    pHigherY = polyline.Vertices[pHigher.Segment].Y;
                }
                else
                    return false;
            }
            return (pHigherX - pLowerX == 0) && (pHigherY - pLowerY == 0);
        }
        /// <summary>
        /// Creates polyline between two parameters specified.
        /// </summary>
        /// <param name="polyline">Polyline to build a section of.</param>
        /// <param name="parameter1">First parameter</param>
        /// <param name="parameter2">Second parameter</param>
        /// <returns>Polyline that specifies section of original polyline. Null if resulting polyline isn't valid</returns>
        public static IxtadorPolyline CreatePolylineFromParameters(IxtadorPolyline polyline, PolylineParameter parameter1, PolylineParameter parameter2)
        {
            // The section always runs from parameter1 to parameter2, whichever one comes first
            // along the polyline. Its vertices come out in polyline order and are reversed at the
            // end if needed.
            IxtadorPolyline nPolyline = ShapeFactory.CreateShape(IxtadorShapeType.Polyline) as IxtadorPolyline;
            PolylineParameter pLower, pHigher;
            if (parameter1.CompareTo(parameter2) < 0)
            {
                pLower = parameter1;
                pHigher = parameter2;
            }
            else
            {
                pLower = parameter2;
                pHigher = parameter1;
            }
            // When pLower.T is 1 on a segment of nonzero length, its point equals vertex
            // pLower.Segment+1, which the loop adds anyway.
            if (pLower.T != 1 || AreParametersSame(polyline, pLower, new PolylineParameter(pLower.Segment, 0)))
                nPolyline.Vertices.Add(PointOnPolyline(polyline, pLower));
            // The loop adds the end vertex of each whole segment between the two parameters.
            // Zero-length segments are skipped so that no point is repeated. For an open polyline
            // v0..v3 with parameters (0, 0.5) and (2, 0.5), the result is mid(seg0), v1, v2,
            // mid(seg2).
            for (int si = pLower.Segment; si < pHigher.Segment; ++si)
            {
                //ignore zero length segments
                float xChange = polyline.Vertices[si + 1].X - polyline.Vertices[si].X;
                float yChange = polyline.Vertices[si + 1].Y - polyline.Vertices[si].Y;
                if (xChange != 0 || yChange != 0)
                    nPolyline.Vertices.Add(polyline.Vertices[si + 1].Clone());
            }
            // A pHigher with T = 0 is the start vertex of its segment, which the loop has already
            // added.
            if (pHigher.T != 0)
                nPolyline.Vertices.Add(PointOnPolyline(polyline, pHigher));
            if (parameter1.CompareTo(parameter2) > 0)
                nPolyline.Vertices.Reverse();
            // A single point or none is not a usable polyline, so the method returns null.
            if (nPolyline.Vertices.Count <= 1)
                return null;
            return nPolyline;
        }
        /// <summary>
        /// Finds the parameter of projection of given point onto polyline.
        /// </summary>
        /// <param name="polyline">Polyline</param> 
        /// <param name="point">Point to find projection from</param>
        /// <returns>Parameter of projection</returns>
        public static PolylineParameter FindPolylineParameterOfProjectedPointOnPolyline(IxtadorPolyline polyline, IxtadorPoint pointToFindProjection)
        {
            List<IxtadorPoint> vertices = polyline.Vertices;
            // The point is projected onto the infinite line through the nearest segment. When the
            // nearest point on that segment is an endpoint, the projection lands at or beyond it,
            // and the resulting T falls outside 0..1.
            int segment = ClosestSegmentIndex(polyline, pointToFindProjection);
            // ProjectedPointOnGivenLine treats this value as the line's angle in radians, through
            // its sine and cosine.
            float lineDirection = vertices[segment].DirectionAngleTo(vertices[(segment + 1) % vertices.Count]);
            IxtadorPoint projectedPoint = PointUtil.ProjectedPointOnGivenLine(vertices[segment], lineDirection, pointToFindProjection);
            // FindParametricTOfAPointOnLine derives T from the Y offsets alone when the segment's
            // absolute slope lies between tan(pi/8) and tan(3pi/8). Otherwise it uses the sum of
            // the X and Y offsets.
            float intersectionParameter = PointUtil.FindParametricTOfAPointOnLine(projectedPoint, vertices[segment], vertices[(segment + 1) % vertices.Count]);
            PolylineParameter ppResult = new PolylineParameter(segment, intersectionParameter);
            return ppResult;
        }
        /// <summary>
        /// Returns whether polyline is cw or ccw. If polyline is clockwise returns true else returns false
        /// </summary>
        /// <param name="polyline"></param>
        /// <returns>Returns whether polyline is cw or ccw. If polyline is clockwise returns true else returns false.</returns>
        public static bool IsReverse(IxtadorPolyline polyline)
        {
            // The result is true for a negative area and also for a zero area, as in degenerate or
            // empty polylines. With Y pointing up, a counterclockwise loop has positive area and
            // gives false.
            bool returnValue = false;
            float area = FindAreaOfPolyline(polyline);
            bool isPositiveSign = area > 0 ? true : false;
            returnValue = !isPositiveSign;
            return returnValue;
        }
        /// <summary>
        /// Returns area of a polyline
        /// </summary>
        /// <param name="polyline">Polyline</param>
        /// <returns>Returns area of the given polyline</returns>
        public static float FindAreaOfPolyline(IxtadorPolyline polyline)
        {
            float area = 0;
            // Move is applied to the points returned by PointUtil.CreateClone rather than to
            // polyline.Vertices directly.
            List<IxtadorPoint> vertices = PointUtil.CreateClone(polyline.Vertices);
            if (vertices.Count > 0)
            {
                // The negated first vertex is passed to Move, which shifts the loop so that it
                // starts at the origin. The shoelace sum is unchanged by such a shift, and smaller
                // coordinates lose less float precision in the products.
                float pivotX = -vertices[0].X;
                float pivotY = -vertices[0].Y;
                for (int i = 0; i < vertices.Count; ++i)
                {
                    vertices[i].Move(pivotX, pivotY);
                }
                
            
                // Shoelace sum, with i % Count closing the loop back to vertex 0 even for an open
                // polyline. For the square (0,0),(1,0),(1,1),(0,1), the terms are 0, 1, 1 and 0,
                // giving an area of 2 / 2 = 1. An empty list returns 0.
                for (int i = 1; i <= vertices.Count; ++i)
                {
                    area += vertices[i-1].X * vertices[i%vertices.Count].Y -
                         vertices[i-1].Y * vertices[i%vertices.Count].X;
                }
            }
            return area / (float)2;
        }
    }
}
