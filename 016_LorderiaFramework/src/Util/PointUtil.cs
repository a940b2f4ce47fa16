using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;
using System.Drawing.Drawing2D;

namespace Lorderia.Framework.Util
{
    /// <summary>
    /// This class provides point maintenance utility.
    /// </summary>
    public sealed class PointUtil
    {
        /// <summary>
        /// Constructor of point util class...
        /// </summary>
        private PointUtil() { }
        /// <summary>
        /// Checks the intersection of two lines.
        /// </summary>
        /// <param name="lineA">First line</param>
        /// <param name="lineB">Second line</param>
        /// <param name="intersectionPoint">Intersected point</param>
        /// <returns>Intersecion type</returns>
        public static IntersectionTypes CheckLineIntersection(LorderiaLine lineA, LorderiaLine lineB , LorderiaPoint intersectionPoint)
        {
            return CheckLineIntersection(lineA.StartPoint, lineA.EndPoint, lineB.StartPoint, lineB.EndPoint, intersectionPoint);
        }
        /// <summary>
        /// Checks the intersection of two lines.
        /// </summary>
        /// <param name="startPointA">First line's start point</param>
        /// <param name="endPointA">First line's end point</param>
        /// <param name="startPointB">Second line's start point</param>
        /// <param name="endPointB">Second line's end point</param>
        /// <param name="intersectionPoint">Intersected point</param>
        /// <returns>Intersecion type</returns>
        public static IntersectionTypes CheckLineIntersection(LorderiaPoint startPointA, LorderiaPoint endPointA, LorderiaPoint startPointB, LorderiaPoint endPointB, LorderiaPoint intersectionPoint)
        {
            return CheckLineIntersection(startPointA.X, startPointA.Y, endPointA.X, endPointA.Y, startPointB.X, startPointB.Y, endPointB.X, endPointB.Y, intersectionPoint);
        }
        /// <summary>
        /// Checks the intersection of two lines.
        /// </summary>
        /// <param name="aX1">First line's start point X</param>
        /// <param name="aY1">First line's start point Y</param>
        /// <param name="aX2">First line's end point X</param>
        /// <param name="aY2">First line's end point Y</param>
        /// <param name="startPointB">Second line's start point</param>
        /// <param name="endPointB">Second line's end point</param>
        /// <param name="intersectionPoint">Intersected point</param>
        /// <returns>Intersecion type</returns>
        public static IntersectionTypes CheckLineIntersection(float aX1, float aY1, float aX2, float aY2, LorderiaPoint startPointB, LorderiaPoint endPointB, LorderiaPoint intersectionPoint)
        {
            return CheckLineIntersection(aX1, aY1, aX2, aY2, startPointB.X, startPointB.Y, endPointB.X, endPointB.Y, intersectionPoint);
        }
        /// <summary>
        /// Checks the intersection of two lines.
        /// </summary>
        /// <param name="aX1">First line's start point X</param>
        /// <param name="aY1">First line's start point Y</param>
        /// <param name="aX2">First line's end point X</param>
        /// <param name="aY2">First line's end point Y</param>
        /// <param name="bX1">Second line's start point X</param>
        /// <param name="bY1">Second line's start point Y</param>
        /// <param name="bX2">Second line's end point X</param>
        /// <param name="bY2">Second line's end point Y</param>
        /// <param name="intersectionPoint">Intersected point</param>
        /// <returns>Intersecion type</returns>
        public static IntersectionTypes CheckLineIntersection(float aX1, float aY1, float aX2, float aY2, float bX1, float bY1, float bX2, float bY2, LorderiaPoint intersectionPoint)
        {
            // Parametric intersection of the two infinite lines: point = A1 + uA*(A2-A1) = B1 +
            // uB*(B2-B1). The result is a flag set with one A part and one B part, or None.
            IntersectionTypes result = IntersectionTypes.None;
            // denominator
            double den = (double)(bY2 - bY1) * (aX2 - aX1) - (double)(bX2 - bX1) * (aY2 - aY1);

            // numerator
            double n = (double)(bX2 - bX1) * (aY1 - bY1) - (double)(bY2 - bY1) * (aX1 - bX1);
            // Numerator for uB; continuing the example, nu = 2*(0+1) - 0*(0-1) = 2, so uB = 0.5,
            // the middle of B.
            double nu = (double)(aX2 - aX1) * (aY1 - bY1) - (double)(aY2 - aY1) * (aX1 - bX1);

            // Parallel, collinear or degenerate lines skip everything below, so intersectionPoint
            // is left untouched and None is returned; callers must check for None before reading
            // the point.
            if (den != 0)
            {
                // For the example, n = 0*(0+1) - 2*(0-1) = 2, so uA = 0.5 and the point is (1,0),
                // tagged InnerA | InnerB.
                double uA = n / den;
                double uB = nu / den;

                // interection point
                intersectionPoint.X = (aX1 + (float)(uA * (aX2 - aX1)));
                // The point is written into the caller's object, so the caller must pass a
                // non-null instance. It is set even when the intersection falls outside both
                // segments.
                intersectionPoint.Y = (aY1 + (float)(uA * (aY2 - aY1)));

                // is it on a or not?
                if (uA < 0)
                {
                    result = IntersectionTypes.OuterStartA;
                }
                else if (uA == 0)
                {
                    // Exact float equality, so a value that only lands near 0 or 1 after rounding
                    // is classed as Outer or Inner, not On.
                    result = IntersectionTypes.OnStartA;
                }
                else if ((uA > 0) && (uA < 1))
                {
                    result = IntersectionTypes.InnerA;
                }
                else if (uA == 1)
                {
                    result = IntersectionTypes.OnEndA;
                }
                else if (uA > 1)
                {
                    result = IntersectionTypes.OuterEndA;
                }

                // is is on b?
                if (uB < 0)
                {
                    // The B part is combined with the A result here and returned at once; the
                    // final return is reached only for OuterEndB, NaN, or the parallel case.
                    return result | IntersectionTypes.OuterStartB;
                }
                else if (uB == 0)
                {
                    return (result | IntersectionTypes.OnStartB);
                }
                else if ((uB > 0) && (uB < 1))
                {
                    return (result | IntersectionTypes.InnerB);
                }
                else if (uB == 1)
                {
                    return (result | IntersectionTypes.OnEndB);
                }
                else if (uB > 1)
                {
                    result |= IntersectionTypes.OuterEndB;
                }
            }

            return result;
        }
        /// <summary>
        /// Clones the given point lists.
        /// </summary>
        /// <param name="pointList">Point lists which gets to be cloned</param>
        /// <returns>Cloned point lists</returns>
        public static List<LorderiaPoint> CreateClone(IEnumerable<LorderiaPoint> pointList)
        {
            // Each point is cloned, so moving a returned point leaves the source list as it was. A
            // null list throws once the foreach starts.
            List<LorderiaPoint> clonedPts = new List<LorderiaPoint>();

            foreach (LorderiaPoint pt in pointList)
                clonedPts.Add(pt.Clone());

            return clonedPts;
        }
        /// <summary>
        /// Finds the angle between two points. The angle is the direction from one point to the other point. 
        /// </summary>
        /// <param name="referencePointX">The point from which the angle is measured</param>
        /// <param name="referencePointY">The point from which the angle is measured</param>
        /// <param name="directionPoint">The angle is measured from Reference to this point</param>
        /// <returns>Angle in radians</returns>
        public static float DirectionAngleTo(float referencePointX, float referencePointY, LorderiaPoint directionPoint)
        {
            // Atan2 takes (dy, dx), so the result lies in (-PI, PI], with 0 along +X. Example:
            // reference (0,0), direction (0,1) gives PI/2.
            return (float)Math.Atan2(directionPoint.Y - referencePointY, directionPoint.X - referencePointX);
        }
        /// <summary>
        /// Finds the angle between two points. The angle is the direction from one point to the other point.
        /// </summary>
        /// <param name="referencePointX">The point from which the angle is measured</param>
        /// <param name="referencePointY">The point from which the angle is measured</param>
        /// <param name="directionPointX">The angle is measured from Reference to this point</param>
        /// <param name="directionPointY">The angle is measured from Reference to this point</param>
        /// <returns>Angle in radians</returns>
        public static float DirectionAngleTo(float referencePointX, float referencePointY, float directionPointX, float directionPointY)
        {
            return (float)Math.Atan2(directionPointY - referencePointY, directionPointX - referencePointX);
        }
        /// <summary>
        /// Finds the distance between two points.
        /// </summary>
        /// <param name="x0">start point coordinate</param>
        /// <param name="y0">start point coordinate</param>
        /// <param name="x1">end point coordinate</param>
        /// <param name="y1">end point coordinate</param>
        /// <returns>The distance</returns>
        public static float Distance(float x0, float y0, float x1, float y1)
        {
            // The differences are squared in float before the root, so very large coordinates can
            // overflow to infinity.
            return (float)Math.Sqrt((x0 - x1) * (x0 - x1) + (y0 - y1) * (y0 - y1));
        }
        /// <summary>
        /// Finds the squared distance between two points.
        /// </summary>
        /// <param name="x0">start point coordinate</param>
        /// <param name="y0">start point coordinate</param>
        /// <param name="x1">end point coordinate</param>
        /// <param name="y1">end point coordinate</param>
        /// <returns>The squared distance</returns>
        public static float DistanceSquared(float x0, float y0, float x1, float y1)
        {
            // Skipping the square root keeps the ordering of distances, which is enough when only
            // comparing them.
            return (x0 - x1) * (x0 - x1) + (y0 - y1) * (y0 - y1);
        }
        /// <summary>
        /// Computes the perpendicular distance of a point from a line, given the line's direction
        /// </summary>
        /// <param name="lineStart">Start of line</param>
        /// <param name="lineDirection">Direction of line. This value is found using PointUtil.DirectionAngleTo or PointUtil.ThreePointAngle</param>
        /// <param name="pointToProject">Point to project onto the line</param>
        /// <returns>Perpendicular distance from the given point to the line</returns>
        public static float DistanceToProjection(LorderiaPoint lineStart, float lineDirection, LorderiaPoint pointToProject)
        {
            // The signed distance is the cross product of the unit direction (cos, sin) with the
            // vector from lineStart to the point; Abs drops the side. Example: direction 0, start
            // (0,0), point (3,4) gives 4.
            double sinOfLineDirection = Math.Sin(lineDirection);
            double cosOfLineDirection = Math.Cos(lineDirection);
            return (float)Math.Abs(-pointToProject.X * sinOfLineDirection + pointToProject.Y * cosOfLineDirection + lineStart.X * sinOfLineDirection - lineStart.Y * cosOfLineDirection);
        }
        /// <summary>
        /// Computes the perpendicular distance of a point from a line, given the line's direction
        /// </summary>
        /// <param name="lineStart">Start of line</param>
        /// <param name="lineDirection">Direction of line. This value is found using PointUtil.DirectionAngleTo or PointUtil.ThreePointAngle</param>
        /// <param name="pointXToProject">Point X to project onto the line</param>
        /// <param name="pointYToProject">Point Y to project onto the line</param>
        /// <returns>Perpendicular distance from the given point to the line</returns>
        public static float DistanceToProjection(LorderiaPoint lineStart, float lineDirection, float pointXToProject, float pointYToProject)
        {
            // Same formula as the LorderiaPoint overload, with the point given as separate
            // coordinates.
            double sinOfLineDirection = Math.Sin(lineDirection);
            double cosOfLineDirection = Math.Cos(lineDirection);
            return (float)Math.Abs(-pointXToProject * sinOfLineDirection + pointYToProject * cosOfLineDirection + lineStart.X * sinOfLineDirection - lineStart.Y * cosOfLineDirection);
        }
        /// <summary>
        /// Computes the perpendicular distance of a point from a line, given the line's direction
        /// </summary>
        /// <param name="lineDirection">Direction of line. This value is found using PointUtil.DirectionAngleTo or PointUtil.ThreePointAngle</param>
        /// <param name="pointXToProject">Point X to project onto the line</param>
        /// <param name="pointYToProject">Point Y to project onto the line</param>
        /// <returns>Perpendicular distance from the given point to the line</returns>
        public static float DistanceToProjection(float lineStartX, float lineStartY, float lineDirection, float pointXToProject, float pointYToProject)
        {
            // Same formula with the line start also given as coordinates. The line is infinite, so
            // the distance is not clamped to any segment.
            double sinOfLineDirection = Math.Sin(lineDirection);
            double cosOfLineDirection = Math.Cos(lineDirection);
            return (float)Math.Abs(-pointXToProject * sinOfLineDirection + pointYToProject * cosOfLineDirection + lineStartX * sinOfLineDirection - lineStartY * cosOfLineDirection);
        }
        /// <summary>
        /// Finds the parametric value t for a given intersection point
        /// </summary>
        /// <param name="pointToGetTValue">The intersection point whose t value is needed</param>
        /// <param name="startPointOfLine">Starting point of line</param>
        /// <param name="endPointOfLine">End point of line</param>
        public static float FindParametricTOfAPointOnLine(LorderiaPoint pointToGetTValue, LorderiaPoint startPointOfLine, LorderiaPoint endPointOfLine)
        {
            // A vertical line divides by zero here; float division yields infinity or NaN and does
            // not throw.
            float slope = Math.Abs((endPointOfLine.Y - startPointOfLine.Y) / (endPointOfLine.X - startPointOfLine.X));

            // Between 22.5 and 67.5 degrees the Y difference alone gives t. Otherwise t uses the
            // sum of the X and Y differences, which stays non-zero for near-horizontal and
            // near-vertical lines. It is exact only when the point lies on the line.
            if (slope > (float)Math.Tan(22.5 * Math.PI / 180) && slope < (float)Math.Tan(67.5 * Math.PI / 180))
                return ((pointToGetTValue.Y - startPointOfLine.Y) / (endPointOfLine.Y - startPointOfLine.Y));
            else
                return ((pointToGetTValue.Y - startPointOfLine.Y + (pointToGetTValue.X - startPointOfLine.X)) / (endPointOfLine.Y - startPointOfLine.Y + (endPointOfLine.X - startPointOfLine.X)));
        }
        /// <summary>
        /// Returns a point on a line spanning between two given points. 't' is the parametric form of the line. The parametric value t should be between 0 and 1.
        /// </summary>
        public static LorderiaPoint GetParametricPoint(float t, LorderiaPoint startPoint, LorderiaPoint endPoint)
        {
            // t is not clamped; values outside 0..1 give points on the extension of the line.
            // Example: t = 0.5 between (0,0) and (4,2) gives (2,1).
            LorderiaPoint pointOnTheLine = new LorderiaPoint();
            pointOnTheLine.X = t * (endPoint.X - startPoint.X) + startPoint.X;
            pointOnTheLine.Y = t * (endPoint.Y - startPoint.Y) + startPoint.Y;
            return pointOnTheLine;
        }
        /// <summary>
        /// This function is used to compute the mid point between two points.
        /// </summary>
        /// <param name="pt0">First point</param>
        /// <param name="pt1">Second point</param>
        /// <returns>Mid point of given two points</returns>
        public static LorderiaPoint MidPoint(LorderiaPoint pt0, LorderiaPoint pt1)
        {
            // Coordinates are summed before halving, which can overflow only for floats near their
            // maximum.
            return new LorderiaPoint((pt0.X + pt1.X) / 2, (pt0.Y + pt1.Y) / 2);
        }
        /// <summary>
        /// Projects a point onto a line. The line is given by its starting point and its direction.
        /// </summary>
        /// <param name="lineStart">Start of line</param>
        /// <param name="lineDirection">Direction of line. This value is found using PointUtil.DirectionAngleTo or PointUtil.ThreePointAngle</param>
        /// <param name="pointToProject">Point to project onto the line</param>
        /// <returns>The point at the vertical projection of the given point</returns>
        public static LorderiaPoint ProjectedPointOnGivenLine(LorderiaPoint lineStart, float lineDirection, LorderiaPoint pointToProject)
        {
            double sinOfLineDirection = Math.Sin(lineDirection);
            double cosOfLineDirection = Math.Cos(lineDirection);

            // Signed perpendicular offset of the point from the line through lineStart with
            // direction (cos, sin). The sign matches the step below so that subtracting it lands
            // on the line.
            double distance = pointToProject.X * sinOfLineDirection - pointToProject.Y * cosOfLineDirection - lineStart.X * sinOfLineDirection + lineStart.Y * cosOfLineDirection;

            // Moves the point back along the normal (sin, -cos). Example: direction 0, start
            // (0,0), point (3,4): distance = -4, giving (3,0).
            double startPointOfPerpendicularLineX = pointToProject.X - distance * sinOfLineDirection;
            double startPointOfPerpendicularLineY = pointToProject.Y + distance * cosOfLineDirection;

            return new LorderiaPoint((float)startPointOfPerpendicularLineX, (float)startPointOfPerpendicularLineY);
        }
        /// <summary>
        /// Projects a point onto a line. The line is given by its starting point and its direction.
        /// </summary>
        /// <param name="lineStart">Start of line</param>
        /// <param name="lineDirection">Direction of line. This value is found using PointUtil.DirectionAngleTo or PointUtil.ThreePointAngle</param>
        /// <param name="pointXToProject">Point X to project onto the line</param>
        /// <param name="pointYToProject">Point Y to project onto the line</param>
        /// <returns>The point at the vertical projection of the given point</returns>
        public static LorderiaPoint ProjectedPointOnGivenLine(LorderiaPoint lineStart, float lineDirection, float pointXToProject, float pointYToProject)
        {
            // Same projection as the LorderiaPoint overload, taking the point as separate
            // coordinates. The projection may fall beyond lineStart in either direction.
            double sinOfLineDirection = Math.Sin(lineDirection);
            double cosOfLineDirection = Math.Cos(lineDirection);

            double distance = pointXToProject * sinOfLineDirection - pointYToProject * cosOfLineDirection - lineStart.X * sinOfLineDirection + lineStart.Y * cosOfLineDirection;

            double startPointOfPerpendicularLineX = pointXToProject - distance * sinOfLineDirection;
            double startPointOfPerpendicularLineY = pointYToProject + distance * cosOfLineDirection;

            return new LorderiaPoint((float)startPointOfPerpendicularLineX, (float)startPointOfPerpendicularLineY);
        }
        /// <summary>
        /// This function is used to compute the shortest distance from a point to a given line.
        /// </summary>
        /// <param name="pt">Point to measure the distance</param>
        /// <param name="pt1">Start point of a line</param>
        /// <param name="pt2">End point of a line</param>
        /// <returns>Computed shortest distance</returns>
        public static float ShortestDistance(LorderiaPoint pt, LorderiaPoint pt1, LorderiaPoint pt2)
        {
            // Implementation:
            // Find the projection of the given point onto the line segment (pt1,pt2)
            // Include proper checks to see if the projection lies outside the line segment

            float x21 = pt2.X - pt1.X;
            // This is a segment distance, not an infinite-line distance: the projection is clamped
            // to the end points.
            float y21 = pt2.Y - pt1.Y;
            float x1p = pt.X - pt1.X;
            float y1p = pt.Y - pt1.Y;

            float lhs = x21 * x1p + y21 * y1p;            // (p-1) * (2-1)
            // Squared segment length. When it is zero, lhs is also zero, so the first check
            // returns the distance to pt1 and the division below is never reached.
            float rhs = x21 * x21 + y21 * y21;            // (2-1) * (2-1) 

            // if the projection is out of bounds...
            if (lhs <= 0)         // clockwise greater than 90 degrees
                return pt.DistanceTo(pt1);
            // lhs >= rhs means the projection parameter is at least 1, so the nearest point is
            // pt2. Example: pt1 (0,0), pt2 (2,0), pt (3,1) gives lhs 6, rhs 4, so the distance is
            // to pt2.
            if (rhs <= lhs)       // counter-clockwise greater than 90 degrees
                return pt.DistanceTo(pt2);

            // otherwise, it's on the line, and its projection is...
            float u = lhs / rhs;     // magnitude of p's projection onto (1-2)

            // u lies strictly in (0,1) here. Example: pt (1,1) on the segment above gives u = 0.5,
            // the foot at (1,0), and distance 1.
            return pt.DistanceTo(u * x21 + pt1.X, u * y21 + pt1.Y);
        }
        /// <summary>
        /// This function is used to compute the shortest distance from a point to a given line.
        /// </summary>
        /// <param name="pt">Point to measure the distance</param>
        /// <param name="x1">Start point X of a line</param>
        /// <param name="y1">Start point Y of a line</param>
        /// <param name="x2">End point X of a line</param>
        /// <param name="y2">End point Y a line</param>
        /// <returns>Computed shortest distance</returns>
        public static float ShortestDistance(LorderiaPoint pt, float x1, float y1, float x2, float y2)
        {
            // Implementation:
            // Find the projection of the given point onto the line segment (pt1,pt2)
            // Include proper checks to see if the projection lies outside the line segment

            float x21 = x2 - x1;
            // Same clamped segment distance as the LorderiaPoint overload, with the segment given
            // as coordinates.
            float y21 = y2 - y1;
            float x1p = pt.X - x1;
            float y1p = pt.Y - y1;

            float lhs = x21 * x1p + y21 * y1p;            // (p-1) * (2-1)
            float rhs = x21 * x21 + y21 * y21;            // (2-1) * (2-1) 

            // if the projection is out of bounds...
            if (lhs <= 0)         // clockwise greater than 90 degrees
                return pt.DistanceTo(x1, y1);
            // The projection is past the end point (parameter >= 1), so the end point is nearest.
            if (rhs <= lhs)       // counter-clockwise greater than 90 degrees
                return pt.DistanceTo(x2, y2);

            // otherwise, it's on the line, and its projection is...
            float u = lhs / rhs;     // magnitude of p's projection onto (1-2)

            // u lies strictly in (0,1), so the foot of the perpendicular lies inside the segment.
            return pt.DistanceTo(u * x21 + x1, u * y21 + y1);
        }
        /// <summary>
        /// This function is used to compute the shortest distance from a point to a given line.
        /// </summary>
        /// <param name="x">Point's X coordinatess</param>
        /// <param name="y">Point's Y coordinatess</param>
        /// <param name="x1">Start point X of a line</param>
        /// <param name="y1">Start point Y of a line</param>
        /// <param name="x2">End point X of a line</param>
        /// <param name="y2">End point Y a line</param>
        /// <returns>Computed shortest distance</returns>
        public static float ShortestDistance(float x, float y, float x1, float y1, float x2, float y2)
        {
            // Implementation:
            // Find the projection of the given point onto the line segment (pt1,pt2)
            // Include proper checks to see if the projection lies outside the line segment

            float x21 = x2 - x1;
            // Float-only version of the clamped segment distance; it uses Distance instead of the
            // point's own DistanceTo.
            float y21 = y2 - y1;
            float x1p = x - x1;
            float y1p = y - y1;

            float lhs = x21 * x1p + y21 * y1p;            // (p-1) * (2-1)
            float rhs = x21 * x21 + y21 * y21;            // (2-1) * (2-1) 

            // if the projection is out of bounds...
            if (lhs <= 0)         // clockwise greater than 90 degrees
                return Distance(x, y, x1, y1);
            // The projection parameter is >= 1, so the nearest point is (x2, y2).
            if (rhs <= lhs)       // counter-clockwise greater than 90 degrees
                return Distance(x, y, x2, y2);

            // otherwise, it's on the line, and its projection is...
            float u = lhs / rhs;     // magnitude of p's projection onto (1-2)

            // Foot of the perpendicular inside the segment at parameter u.
            return Distance(x, y, u * x21 + x1, u * y21 + y1);
        }
        /// <summary>
        /// This function is used to compute the squared shortest distance from a point to a given line.
        /// </summary>
        /// <param name="x">Point's X coordinatess</param>
        /// <param name="y">Point's Y coordinatess</param>
        /// <param name="x1">Start point X of a line</param>
        /// <param name="y1">Start point Y of a line</param>
        /// <param name="x2">End point X of a line</param>
        /// <param name="y2">End point Y a line</param>
        /// <returns>Computed squared shortest distance</returns>
        public static float ShortestDistanceSquared(float x, float y, float x1, float y1, float x2, float y2)
        {
            // Implementation:
            // Find the projection of the given point onto the line segment (pt1,pt2)
            // Include proper checks to see if the projection lies outside the line segment

            float x21 = x2 - x1;
            // Same clamping as ShortestDistance, but the square root is never taken, which suits
            // threshold comparisons against a squared tolerance.
            float y21 = y2 - y1;
            float x1p = x - x1;
            float y1p = y - y1;

            float lhs = x21 * x1p + y21 * y1p;            // (p-1) * (2-1)
            float rhs = x21 * x21 + y21 * y21;            // (2-1) * (2-1) 

            // if the projection is out of bounds...
            if (lhs <= 0)         // clockwise greater than 90 degrees
                return DistanceSquared(x, y, x1, y1);
            // The projection parameter is >= 1, so the squared distance is to (x2, y2).
            if (rhs <= lhs)       // counter-clockwise greater than 90 degrees
                return DistanceSquared(x, y, x2, y2);

            // otherwise, it's on the line, and its projection is...
            float u = lhs / rhs;     // magnitude of p's projection onto (1-2)

            // Squared distance to the foot of the perpendicular inside the segment.
            return DistanceSquared(x, y, u * x21 + x1, u * y21 + y1);
        }
        /// <summary>
        /// Finds the angle of a point from a reference point in relation to another end point.
        /// </summary>
        /// <param name="referencePoint">Reference point</param>
        /// <param name="directionPoint">Point for which the angle is needed</param>
        /// <param name="endPoint">End point</param>
        /// <returns>Angle is in radians</returns>
        public static float ThreePointAngle(LorderiaPoint referencePoint, LorderiaPoint directionPoint, LorderiaPoint endPoint)
        {
            // Both angles are measured at referencePoint with Atan2, so each starts in (-PI, PI].
            double slope = Math.Atan2(endPoint.Y - referencePoint.Y, endPoint.X - referencePoint.X);

            double shortestAngle = Math.Atan2(directionPoint.Y - referencePoint.Y, directionPoint.X - referencePoint.X);

            // Assure that the angle is positive and not negative.
            while (slope < 0)
                slope += (Math.PI * 2);

            // Raising shortestAngle until it is at least slope keeps slope - shortestAngle in
            // (-2*PI, 0]. Example: slope 0, direction angle PI/2 gives -PI/2.
            while (shortestAngle < slope)
                shortestAngle += (Math.PI * 2);

            // A non-positive result, in radians. Negate it for a clockwise sweep from endPoint to
            // directionPoint.
            return (float)(slope - shortestAngle);
        }
        /// <summary>
        /// Transforms the given points using the given matrix.
        /// </summary>
        /// <param name="matrix">Matrix for tansformation</param>
        /// <param name="points">Points to be transformed</param>
        public static void TransformPoints(Matrix matrix, LorderiaPoint[] points)
        {
            // Each point is changed in place; no copies are made. A null array throws.
            foreach (LorderiaPoint pt in points)
                pt.Transform(matrix);
        }
    }
}
