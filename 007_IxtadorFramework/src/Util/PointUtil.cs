using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using Ixtador.Framework.Shapes;
namespace Ixtador.Framework.Util
{
    /// <summary>
    /// Static geometry helpers that work on IxtadorPoint and on raw float coordinates. Within each
    /// group of overloads, every overload uses the same formula and differs only in how the
    /// coordinates are passed in.
    /// </summary>
    public sealed class PointUtil
    {
        /// <summary>
        /// Each entry of the result is item.Clone(), so adding, removing or moving entries of the
        /// returned list leaves the source sequence's membership alone. An empty input gives an
        /// empty list.
        /// </summary>
        public static List<IxtadorPoint> CreateClone(IEnumerable<IxtadorPoint> pointList)
        {
            List<IxtadorPoint> l_ret = new List<IxtadorPoint>();
            foreach (IxtadorPoint item in pointList)
            {
                l_ret.Add(item.Clone());
            }
            return l_ret;
        }
        /// <summary>
        /// Finds shortest distance from a point to a line segment through a point.
        /// </summary>
        /// <returns>Shortest distance of given point from the segment line.</returns>
        public static float ShortestDistance(IxtadorPoint pt, IxtadorPoint pt1, IxtadorPoint pt2)
        {
            // AB is the segment vector and AP runs from the segment start to the query point. The
            // projection parameter t is dot(AP,AB)/|AB|², and it is clamped to [0,1] by the two
            // early returns below.
            float ABx = pt2.X - pt1.X;
            float ABy = pt2.Y - pt1.Y;
            float APx = pt.X - pt1.X;
            float APy = pt.Y - pt1.Y;

            // Finds dot product of AP and AB Vectors
            float dotProduct = ABx * APx + ABy * APy;
            // If the dot product is zero or negative, the foot of the perpendicular lies at or
            // before pt1, so pt1 is the nearest point. A zero-length segment also ends here,
            // because its dot product is 0, so the division below never sees a zero denominator.
            if (dotProduct <= 0)
            {
                return pt.DistanceTo(pt1);
            }
            float magnitudeSquaredOfAB = ABx * ABx + ABy * ABy;
            // If the dot product is at least |AB|², then t is 1 or more, so pt2 is the nearest
            // point.
            if (magnitudeSquaredOfAB <= dotProduct)
            {
                return pt.DistanceTo(pt2);
            }

            // Here t lies strictly between 0 and 1. Example: pt1=(0,0), pt2=(10,0), pt=(4,3) gives
            // dot=40, |AB|²=100 and t=0.4. The foot is (4,0) and the distance is 3.
            float t = dotProduct / magnitudeSquaredOfAB;
            return pt.DistanceTo(t * ABx + pt1.X, t * ABy + pt1.Y);
        }
        /// <summary>
        /// Finds shortest distance from a point to a line segment.
        /// </summary>
        /// <returns>Shortest distance of given point from the segment line.</returns>
        public static float ShortestDistance(IxtadorPoint pt, float x1, float y1, float x2, float y2)
        {
            // Same clamped projection as the point overload, with the segment given as raw
            // coordinates.
            float ABx = x2 - x1;
            float ABy = y2 - y1;
            float APx = pt.X - x1;
            float APy = pt.Y - y1;

            // Finds dot product of AP and AB Vectors
            float dotProduct = ABx * APx + ABy * APy;
            // Covers points before the start and a zero-length segment, which keeps the division
            // below safe from a zero denominator.
            if (dotProduct <= 0)
            {
                return pt.DistanceTo(x1, y1);
            }
            float magnitudeSquaredOfAB = ABx * ABx + ABy * ABy;
            if (magnitudeSquaredOfAB <= dotProduct)
            {
                return pt.DistanceTo(x2, y2);
            }

            float t = dotProduct / magnitudeSquaredOfAB;
            return pt.DistanceTo(t * ABx + x1, t * ABy + y1);
        }
        /// <summary>
        /// Finds shortest distance from a point to a line segment.
        /// </summary>
        /// <returns>Shortest distance of given point from the segment line.</returns>
        public static float ShortestDistance(float x, float y, float x1, float y1, float x2, float y2)
        {
            // Same clamped projection, with every value given as floats.
            float ABx = x2 - x1;
            float ABy = y2 - y1;
            float APx = x - x1;
            float APy = y - y1;

            // Finds dot product of AP and AB Vectors
            float dotProduct = ABx * APx + ABy * APy;
            // Covers points before the start and a zero-length segment, which keeps the division
            // below safe from a zero denominator.
            if (dotProduct <= 0)
            {
                return Distance(x, y, x1, y1);
            }
            float magnitudeSquaredOfAB = ABx * ABx + ABy * ABy;
            if (magnitudeSquaredOfAB <= dotProduct)
            {
                return Distance(x, y, x2, y2);
            }

            float t = dotProduct / magnitudeSquaredOfAB;
            return Distance(x, y, t * ABx + x1, t * ABy + y1);
        }
        /// <summary>
        /// Finds squared shortest distance from a point to a line segment.
        /// </summary>
        /// <returns>Squared shortest distance of given point from the segment line.</returns>
        public static float ShortestDistanceSquared(float x, float y, float x1, float y1, float x2, float y2)
        {
            // Same clamping as ShortestDistance but without the square root. The order of results
            // is the same, so it suits comparing which segment is nearer.
            float ABx = x2 - x1;
            float ABy = y2 - y1;
            float APx = x - x1;
            float APy = y - y1;

            // Finds dot product of AP and AB Vectors
            float dotProduct = ABx * APx + ABy * APy;
            // Covers points before the start and a zero-length segment, which keeps the division
            // below safe from a zero denominator.
            if (dotProduct <= 0)
            {
                return DistanceSquared(x, y, x1, y1);
            }
            float magnitudeSquaredOfAB = ABx * ABx + ABy * ABy;
            if (magnitudeSquaredOfAB <= dotProduct)
            {
                return DistanceSquared(x, y, x2, y2);
            }

            float t = dotProduct / magnitudeSquaredOfAB;
            // Example: for (4,3) against (0,0)-(10,0) this returns 9, where ShortestDistance
            // returns 3.
            return DistanceSquared(x, y, t * ABx + x1, t * ABy + y1);
        }
        

        /// <summary>
        /// Finds the midpoint in between given values.
        /// </summary>
        public static IxtadorPoint MidPoint(float x0, float y0, float x1, float y1)
        {
            // Example: (0,0) and (4,2) give (2,1).
            return new IxtadorPoint((x0 + x1) / 2, (y0 + y1) / 2);
        }
        /// <summary>
        /// Finds distance from one point to another using given coordinate values.
        /// </summary>
        /// <param name="x0">X value of first point.</param>
        /// <param name="y0">Y value of first point.</param>
        /// <param name="x1">X value of second point.</param>
        /// <param name="y1">Y value of second point.</param>
        public static float Distance(float x0, float y0, float x1, float y1)
        {
            // Example: (0,0) to (3,4) gives 5.
            return (float)Math.Sqrt((x0 - x1) * (x0 - x1) + (y0 - y1) * (y0 - y1));
        }
        /// <summary>
        /// Finds squared distance from one point to another using given coordinate values.
        /// </summary>
        /// <param name="x0">X value of first point.</param>
        /// <param name="y0">Y value of first point.</param>
        /// <param name="x1">X value of second point.</param>
        /// <param name="y1">Y value of second point.</param>
        public static float DistanceSquared(float x0, float y0, float x1, float y1)
        {
            // Example: (0,0) to (3,4) gives 25. With no square root, this is cheaper for
            // comparisons.
            return (x0 - x1) * (x0 - x1) + (y0 - y1) * (y0 - y1);
        }
        /// <summary>
        /// Calculates Atan2(dY, dX) of given reference point to direction point. reference vector = [(1,0), referencePoint(0,0)].
        /// </summary>
        /// <param name="referencePointX">Direction is found with respect to reference vector directed from this point to origin.</param>
        /// <param name="referencePointY">Direction is found with respect to reference vector directed from this point to origin.</param>
        /// <param name="directionPointX">Direction to this point is being found.</param>
        /// <param name="directionPointY">Direction to this point is being found.</param>
        /// <returns>Direction angle in which pair of points are looking at. Returns values between -Math.PI and Math.PI (inclusively).</returns>
        public static float DirectionAngleTo(float referencePointX, float referencePointY, float directionPointX, float directionPointY)
        {
            // Math.Atan2 returns a value in [-π, π], and 0 points along +X. Example: from (1,1) to
            // (1,2) gives π/2.
            return (float)Math.Atan2(directionPointY - referencePointY, directionPointX - referencePointX);
        }
        /// <summary>
        /// Calculates Atan2(dY, dX) of given reference point to direction point. reference vector = [(1,0), referencePoint(0,0)].
        /// </summary>
        /// <param name="referencePointX">Direction is found with respect to reference vector directed from this point to origin.</param>
        /// <param name="referencePointY">Direction is found with respect to reference vector directed from this point to origin.</param>
        /// <param name="directionPoint">Direction to this point is being found.</param>
        /// <returns>Direction angle in which pair of points are looking at. Returns values between -Math.PI and Math.PI (inclusively).</returns>
        public static float DirectionAngleTo(float referencePointX, float referencePointY, IxtadorPoint directionPoint)
        {
            // Same as the float overload. Example: from (0,0) to (-1,0) gives π.
            return (float)Math.Atan2(directionPoint.Y - referencePointY, directionPoint.X - referencePointX);
        }
        /// <summary>
        /// Finds the midpoint in between given two points.
        /// </summary>
        /// <param name="pt0">First point.</param>
        /// <param name="pt1">Second point.</param>
        /// <returns>Returns the point in the middle of given points.</returns>
        public static IxtadorPoint MidPoint(IxtadorPoint pt0, IxtadorPoint pt1)
        {
            // Example: (0,0) and (4,2) give (2,1).
            return new IxtadorPoint((pt0.X + pt1.X) / 2, (pt0.Y + pt1.Y) / 2);
        }
        /// <summary>
        /// Finds the midpoint in between given two points.
        /// </summary>
        /// <param name="pt0">First point.</param>
        /// <param name="pt1">Second point.</param>
        /// <returns>Returns the point in the middle of given points.</returns>
        public static IxtadorPointW MidPoint(IxtadorPointW pt0, IxtadorPointW pt1)
        {
            // Same arithmetic for the IxtadorPointW variant.
            return new IxtadorPointW((pt0.X + pt1.X) / 2, (pt0.Y + pt1.Y) / 2);
        }
        /// <summary>
        /// Finds the angle between the two vectors built upon reference point.
        /// </summary>
        /// <param name="referencePoint">Reference vectors' common point.</param>
        /// <param name="directionPoint">First vector point.</param>
        /// <param name="endPoint">Second vector point.</param>
        /// <returns>Returns angle between two vectors built upon refrence point in radians.</returns>
        public static float ThreePointAngle(IxtadorPoint referencePoint ,IxtadorPoint directionPoint, IxtadorPoint endPoint)
        {
            // Both angles are measured from +X around referencePoint.
            double anglePoint = Math.Atan2(endPoint.Y - referencePoint.Y,endPoint.X - referencePoint.X);
            double angleDirectionPoint = Math.Atan2(directionPoint.Y - referencePoint.Y, directionPoint.X - referencePoint.X);
            // This brings anglePoint into [0, 2π).
            while (anglePoint < 0)
            {
                anglePoint += 2 * Math.PI;
            }
            // This raises angleDirectionPoint until it is at least anglePoint, so the result
            // always lies in (-2π, 0]. Example: reference (0,0), direction (1,0) and end (0,1)
            // give anglePoint π/2 and direction 0→2π, so the result is -3π/2.
            while (angleDirectionPoint < anglePoint)
            {
                angleDirectionPoint += 2 * Math.PI;
            }
            return (float)(anglePoint - angleDirectionPoint);
        }
        /// <summary>
        /// Finds the intersection type between given lines and stores intersection point in given (and modified) intersectionPoint parameter.
        /// </summary>
        /// <returns>Intersection type</returns>
        public static IntersectionTypes CheckLineIntersection(IxtadorLine lineA, IxtadorLine lineB, IxtadorPoint intersectionPoint)
        {
            return CheckLineIntersection(lineA.StartPoint, lineA.EndPoint, lineB.StartPoint, lineB.EndPoint, intersectionPoint);
        }
        /// <summary>
        /// Finds the intersection type between given lines and stores intersection point in given (and modified) intersectionPoint parameter.
        /// </summary>
        /// <returns>Intersection type</returns>
        public static IntersectionTypes CheckLineIntersection(float aX1, float aY1, float aX2, float aY2, IxtadorPoint startPointB, IxtadorPoint endPointB, IxtadorPoint intersectionPoint)
        {
            return CheckLineIntersection(aX1, aY1, aX2, aY2, startPointB.X, startPointB.Y, endPointB.X, endPointB.Y, intersectionPoint);
        }
        /// <summary>
        /// Finds the intersection type between given lines and stores intersection point in given (and modified) intersectionPoint parameter.
        /// </summary>
        /// <returns>Intersection type</returns>
        public static IntersectionTypes CheckLineIntersection(IxtadorPoint startPointA, IxtadorPoint endPointA, IxtadorPoint startPointB, IxtadorPoint endPointB, IxtadorPoint intersectionPoint)
        {
            return CheckLineIntersection(startPointA.X, startPointA.Y, endPointA.X, endPointA.Y, startPointB.X, startPointB.Y, endPointB.X, endPointB.Y, intersectionPoint);
        }
        /// <summary>
        /// Finds the intersection type between given lines and stores intersection point in given (and modified) intersectionPoint parameter.
        /// </summary>
        /// <returns>Intersection type</returns>
        public static IntersectionTypes CheckLineIntersection(float aX1, float aY1, float aX2, float aY2, float bX1, float bY1, float bX2, float bY2, IxtadorPoint intersectionPoint)
        {
            // Ua is the parameter along A (a1→a2) and Ub the parameter along B (b1→b2). Both come
            // from Cramer's rule on the two parametric line equations.
            IntersectionTypes returnValue = IntersectionTypes.None;
            double Ua, Ub, denominator;
            double deltaYA = aY1 - bY1;
            double deltaXA = aX1 - bX1;
            double deltaXB = bX2 - bX1;
            double deltaYB = bY2 - bY1;
            double deltaXAB = aX2 - aX1;
            double deltaYAB = aY2 - aY1;

            double dA = deltaXB * deltaYA - deltaYB * deltaXA;
            double dB = deltaXAB * deltaYA - deltaYAB * deltaXA;
            // A zero denominator means the lines are parallel or collinear. The method then
            // returns None and leaves intersectionPoint unwritten.
            denominator = deltaYB * deltaXAB - deltaXB * deltaYAB;
            if (denominator != 0)
            {
                Ua = dA / denominator;
                Ub = dB / denominator;

                // The point is written for any non-parallel pair, even when it lies outside both
                // segments. Example: A (0,0)-(2,0) and B (1,-1)-(1,1) give Ua=0.5, Ub=0.5 and the
                // point (1,0).
                intersectionPoint.X = (float)(aX1 + (Ua * deltaXAB));
                intersectionPoint.Y = (float)(aY1 + (Ua * deltaYAB));

                // Ua is compared exactly against 0 and 1, so only an exact hit counts as OnStartA
                // or OnEndA. Values that are merely close fall into the Outer or Inner cases.
                if (Ua < 0)
                {
                    returnValue = IntersectionTypes.OuterStartA;
                }
                else
                    if (Ua == 0)
                {
                    returnValue = IntersectionTypes.OnStartA;
                }
                else
                        if (Ua > 0 && Ua < 1)
                {
                    returnValue = IntersectionTypes.InnerA;
                }
                else
                            if (Ua == 1)
                {
                    returnValue = IntersectionTypes.OnEndA;
                }
                else
                                if (Ua > 1)
                {
                    returnValue = IntersectionTypes.OuterEndA;
                }

                // The B classification is OR-ed onto the A classification, so the result carries
                // one A flag and one B flag. The example above gives InnerA | InnerB.
                if (Ub < 0)
                {
                    returnValue |= IntersectionTypes.OuterStartB;
                }
                else
                    if (Ub == 0)
                {
                    returnValue |= IntersectionTypes.OnStartB;
                }
                else
                        if (Ub > 0 && Ub < 1)
                {
                    returnValue |= IntersectionTypes.InnerB;
                }
                else
                            if (Ub == 1)
                {
                    returnValue |= IntersectionTypes.OnEndB;
                }
                else
                                if (Ub > 1)
                {
                    returnValue |= IntersectionTypes.OuterEndB;
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Projects a point onto given vector from a given vector's start point.
        /// </summary>
        /// <returns>Returns a new projected point onto given vector.</returns>
        public static IxtadorPoint ProjectedPointOnGivenLine(float lineStartX, float lineStartY, float lineDirection, float pointXToProject, float pointYToProject)
        {
            // lineDirection is an angle in radians, (cos,sin) is the line's unit direction and
            // (sin,-cos) its normal. dist is the signed offset of the point along that normal,
            // measured from lineStart. Moving back by dist along the normal puts the point on the
            // infinite line, with no clamping to a segment. Example: start (0,0), direction 0 and
            // point (3,2) give dist=-2 and the result (3,0).
            double lineDirectionSin = Math.Sin(lineDirection);
            double lineDirectionCos = Math.Cos(lineDirection);
            double dist = pointXToProject * lineDirectionSin - pointYToProject * lineDirectionCos - lineStartX * lineDirectionSin + lineStartY * lineDirectionCos;
            double projectedX = pointXToProject - dist * lineDirectionSin;
            double projectedY = pointYToProject + dist * lineDirectionCos;
            return new IxtadorPoint((float)projectedX, (float)projectedY);
        }
        /// <summary>
        /// Projects a point onto given vector from a given vector's start point.
        /// </summary>
        /// <returns>Returns a new projected point onto given vector.</returns>
        public static IxtadorPoint ProjectedPointOnGivenLine(IxtadorPoint lineStart, float lineDirection, IxtadorPoint pointToProject)
        {
            // Same projection, with lineStart and the point given as IxtadorPoint.
            double lineDirectionSin = Math.Sin(lineDirection);
            double lineDirectionCos = Math.Cos(lineDirection);
            double dist = pointToProject.X * lineDirectionSin - pointToProject.Y * lineDirectionCos - lineStart.X * lineDirectionSin + lineStart.Y * lineDirectionCos;
            double projectedX = pointToProject.X - dist * lineDirectionSin;
            double projectedY = pointToProject.Y + dist * lineDirectionCos;
            return new IxtadorPoint((float)projectedX, (float)projectedY);
        }

        /// <summary>
        /// Projects a point onto given vector from a given vector's start point.
        /// </summary>
        /// <returns>Returns a new projected point onto given vector.</returns>
        public static IxtadorPoint ProjectedPointOnGivenLine(IxtadorPoint lineStart, float lineDirection, float pointXToProject, float pointYToProject)
        {
            // Same projection, with the point given as raw coordinates.
            double lineDirectionSin = Math.Sin(lineDirection);
            double lineDirectionCos = Math.Cos(lineDirection);
            double dist = pointXToProject * lineDirectionSin - pointYToProject * lineDirectionCos - lineStart.X * lineDirectionSin + lineStart.Y * lineDirectionCos;
            double projectedX = pointXToProject - dist * lineDirectionSin;
            double projectedY = pointYToProject + dist * lineDirectionCos;
            return new IxtadorPoint((float)projectedX, (float)projectedY);
        }
        /// <summary>
        /// Finds the distance between point's projection onto given line and the given point itselfs.
        /// </summary>
        /// <returns>Returns the distance between point's projection onto given line and the given point itselfs.</returns>
        public static float DistanceToProjection(IxtadorPoint lineStart, float lineDirection, IxtadorPoint pointToProject)
        {
            // This is the same signed normal offset as ProjectedPointOnGivenLine with the sign
            // flipped. The absolute value makes the sign irrelevant. Example: start (0,0),
            // direction 0 and point (3,2) give 2.
            double lineDirectionSin = Math.Sin(lineDirection);
            double lineDirectionCos = Math.Cos(lineDirection);
            double dist = -pointToProject.X * lineDirectionSin + pointToProject.Y * lineDirectionCos + lineStart.X * lineDirectionSin - lineStart.Y * lineDirectionCos;
            return Math.Abs((float)dist);
        }
        /// <summary>
        /// Finds the distance between point's projection onto given line and the given point itselfs.
        /// </summary>
        /// <returns>Returns the distance between point's projection onto given line and the given point itselfs.</returns>
        public static float DistanceToProjection(IxtadorPoint lineStart, float lineDirection, float pointXToProject, float pointYToProject)
        {
            // Same computation as the overload above.
            double lineDirectionSin = Math.Sin(lineDirection);
            double lineDirectionCos = Math.Cos(lineDirection);
            double dist = -pointXToProject * lineDirectionSin + pointYToProject * lineDirectionCos + lineStart.X * lineDirectionSin - lineStart.Y * lineDirectionCos;
            return Math.Abs((float)dist);
        }
        /// <summary>
        /// Finds the distance between point's projection onto given line and the given point itselfs.
        /// </summary>
        /// <returns>Returns the distance between point's projection onto given line and the given point itselfs.</returns>
        public static float DistanceToProjection(float lineStartX, float lineStartY, float lineDirection, float pointXToProject, float pointYToProject)
        {
            // Same computation as the overload above.
            double lineDirectionSin = Math.Sin(lineDirection);
            double lineDirectionCos = Math.Cos(lineDirection);
            double dist = -pointXToProject * lineDirectionSin + pointYToProject * lineDirectionCos + lineStartX * lineDirectionSin - lineStartY * lineDirectionCos;
            return Math.Abs((float)dist);
        }
        /// <summary>
        /// Transforms given points according to given 'matrix'
        /// </summary>
        /// <param name="matrix">Transform matrix</param>
        /// <param name="points">List of points to be translated to new coordinate matrix</param>
        public static void TransformPoints(Matrix matrix, IxtadorPoint[] points)
        {
            // Each point is transformed in place through its own Transform call. The array keeps
            // the same objects.
            foreach (IxtadorPoint k_item in points)
            {
                k_item.Transform(matrix);
            }
        }
        /// <summary>
        /// Finds the parametric t value of given point on given line. t value is found from formula = (point.y - linepoint0.Y + (point.x - linepoint0.X))/(linepoint1.Y - linepoint0.Y + (linepoint1.X - linepoint0.X))
        /// </summary>
        /// <param name="pointToGetTValue">Point on line</param>
        /// <param name="startPointOfLine">Line's start point</param>
        /// <param name="endPointOfLine">Line's end point</param>
        /// <returns>Returns parametric t value of given point on given line range[0,1]</returns>
        public static float FindParametricTOfAPointOnLine(IxtadorPoint pointToGetTValue, IxtadorPoint startPointOfLine, IxtadorPoint endPointOfLine)
        {
            // tan(π/8)≈0.414 and tan(3π/8)≈2.414 bracket slopes near 45°. For those slopes, t uses
            // the Y change alone. Otherwise it divides by dx+dy, which would be near zero for a
            // line running at -45°. A vertical line makes the float slope infinite, so it takes
            // the second branch.
            float lineSlopeOfTwoPoints = Math.Abs((endPointOfLine.Y - startPointOfLine.Y) / (endPointOfLine.X - startPointOfLine.X));
            float t = 0;
            if ((lineSlopeOfTwoPoints > (float)Math.Tan((Math.PI) / 8)) && (lineSlopeOfTwoPoints < (float)Math.Tan((3 * Math.PI) / 8)))
            {
                t = (pointToGetTValue.Y - startPointOfLine.Y) / (endPointOfLine.Y - startPointOfLine.Y);
            }
            else
            {
                // Example: start (0,0), end (10,0) and point (4,0) give (0+4)/(0+10)=0.4. The
                // result is not clamped, so a point past the end gives more than 1.
                t = (pointToGetTValue.Y - startPointOfLine.Y + (pointToGetTValue.X - startPointOfLine.X)) / (endPointOfLine.Y - startPointOfLine.Y + (endPointOfLine.X - startPointOfLine.X));
            }
            return t;
        }

        /// <summary>
        /// Finds the parametric t value of given point on given line. t value is found from formula = (point.y - linepoint0.Y + (point.x - linepoint0.X))/(linepoint1.Y - linepoint0.Y + (linepoint1.X - linepoint0.X))
        /// </summary>
        /// <param name="pointToGetTValue">Point on line</param>
        /// <param name="startPointOfLine">Line's start point</param>
        /// <param name="endPointOfLine">Line's end point</param>
        /// <returns>Returns parametric t value of given point on given line range[0,1]</returns>
        public static float FindParametricTOfAPointOnLine(float xOfPointToGetTValue, float yOfPointToGetTValue, float startPointOfLineX, float startPointOfLineY, float endPointOfLineX, float endPointOfLineY)
        {
            // Same branch choice as the point overload: near-45° slopes use the Y change alone,
            // the rest use dx+dy.
            float lineSlopeOfTwoPoints = Math.Abs((endPointOfLineY - startPointOfLineY) / (endPointOfLineX - startPointOfLineX));
            float t = 0;
            if ((lineSlopeOfTwoPoints > (float)Math.Tan((Math.PI) / 8)) && (lineSlopeOfTwoPoints < (float)Math.Tan((3 * Math.PI) / 8)))
            {
                t = (yOfPointToGetTValue - startPointOfLineY) / (endPointOfLineY - startPointOfLineY);
            }
            else
            {
                // Same dx+dy form as the point overload, and the result is not clamped either.
                t = (yOfPointToGetTValue - startPointOfLineY + (xOfPointToGetTValue - startPointOfLineX)) / (endPointOfLineY - startPointOfLineY + (endPointOfLineX - startPointOfLineX));
            }
            return t;
        }

        /// <summary>
        /// Returns point on line depending on parametric equation of line
        /// </summary>
        /// <param name="t">parametric equation's t</param>
        /// <param name="startPoint">line's start point</param>
        /// <param name="endPoint">line's end point</param>
        /// <returns>Returns point on line depending on parametric equation of line</returns>
        public static IxtadorPoint GetParametricPoint(float t, IxtadorPoint startPoint, IxtadorPoint endPoint)
        {
            // t is not clamped. 0 gives startPoint, 1 gives endPoint, and other values interpolate
            // or extrapolate. Example: t=0.25 on (0,0)-(8,4) gives (2,1).
            IxtadorPoint pointToGet = new IxtadorPoint();
            pointToGet.X = (t) * (endPoint.X - startPoint.X) + startPoint.X;
            pointToGet.Y = (t) * (endPoint.Y - startPoint.Y) + startPoint.Y;
            return pointToGet;
        }

    }
}
