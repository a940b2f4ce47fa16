using System;
using System.Linq;

using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Shapes.Manipulator
{
    #region LineManipulator class

    /// <summary>
    ///     The manipulator used to manipulate IxtadorLine.
    /// </summary>
    [Serializable]
    public sealed class LineManipulator : IShapeManipulator
    {
        #region IShapeManipulator Members

        /// <summary>
        ///     Returns the type of this manipulator.
        /// </summary>
        public IxtadorManipulatorType ManipulatorType
        {
            get { return IxtadorManipulatorType.Line; }
        }

        /// <summary>
        ///     Returns a deep copy of the given IxtadorLine.
        ///     DEEP COPY!
        /// </summary>
        /// <param name="shape">The line to be manipulated.</param>
        /// <returns>A deep copy of the line.</returns>
        public IxtadorShape Clone(IxtadorShape shape)
        {
            // A fresh line comes from the factory and then takes the given shape's values through
            // Copy.
            IxtadorShape res = ShapeFactory.CreateShape(IxtadorShapeType.Line);
            res.Copy(shape);

            return res;
        }

        /// <summary>
        ///     Moves the given line by the amounts given in 'dx' and 'dy'.
        /// </summary>
        /// <param name="shape">The line to be manipulated.</param>
        /// <param name="dx">The amount to move the line in the x-axis.</param>
        /// <param name="dy">The amount to move the line in the y-axis.</param>
        public void Move(IxtadorShape shape, float dx, float dy)
        {
            // Every member casts without checking, so passing a shape that is not a IxtadorLine
            // throws InvalidCastException.
            IxtadorLine line = (IxtadorLine)shape;

            // Both endpoints must get the same offset, or the line changes length and direction
            // rather than moving.
            line.StartPoint.Move(dx, dy);
            line.EndPoint.Move(dx, dy);
        }

        /// <summary>
        ///     Rotates the given line by the given angle.
        /// </summary>
        /// <param name="shape">The line to be manipulated.</param>
        /// <param name="angle">The angle to the rotate the line. Measured in-degrees. Can be positive or negative.</param>
        public void Rotate(IxtadorShape shape, float angle)
        {
            IxtadorLine line = (IxtadorLine)shape;

            // Each endpoint is rotated on its own, and the line follows because rotation keeps
            // straight segments straight.
            line.StartPoint.Rotate(angle);
            line.EndPoint.Rotate(angle);
        }

        /// <summary>
        ///     Rotates a line about the given reference point.
        /// </summary>
        /// <param name="shape">The line to rotate.</param>
        /// <param name="angle">The angle to the rotate the line. Measured in-degrees. Can be positive or negative.</param>
        /// <param name="refPoint">The reference point that shall serve as pivot in rotating the line.</param>
        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            IxtadorLine line = (IxtadorLine)shape;

            // The same pivot is used for both ends so the segment rotates rigidly about refPoint.
            line.StartPoint.Rotate(angle, refPoint);
            line.EndPoint.Rotate(angle, refPoint);
        }

        /// <summary>
        ///     Scales the given line by the factor specified in 'scaleFactor'.
        /// </summary>
        /// <param name="shape">The line to scale.</param>
        /// <param name="scaleFactor">The factor to scale the line. Assumes value greater than 0.0.</param>
        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            IxtadorLine line = (IxtadorLine)shape;

            // Scaling both endpoints by one factor keeps the line's direction and multiplies its
            // length by that factor.
            line.StartPoint.Scale(scaleFactor);
            line.EndPoint.Scale(scaleFactor);
        }

        /// <summary>
        ///     Scales the given line by the amount specified in the x and y-axis.
        /// </summary>
        /// <param name="shape">The line to scale.</param>
        /// <param name="scaleX">Factor to scale along the x-axis. Assumes value greater than 0.0.</param>
        /// <param name="scaleY">Factor to scale along the y-axis. Assumes value greater than 0.0.</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            IxtadorLine line = (IxtadorLine)shape;

            line.StartPoint.Scale(scaleX, scaleY);
            line.EndPoint.Scale(scaleX, scaleY);
        }

        /// <summary>
        ///     Scales the given line using the reference point as pivot.
        /// </summary>
        /// <param name="shape">The line to scale.</param>
        /// <param name="scaleX">Factor to scale along the x-axis. Assumes value greater than 0.0.</param>
        /// <param name="scaleY">Factor to scale along the y-axis. Assumes value greater than 0.0.</param>
        /// <param name="refPoint">The reference point.</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            IxtadorLine line = (IxtadorLine)shape;

            // Both ends use the same pivot and factors, so the pivot stays fixed while the segment
            // stretches.
            line.StartPoint.Scale(scaleX, scaleY, refPoint);
            line.EndPoint.Scale(scaleX, scaleY, refPoint);
        }

        /// <summary>
        ///     Performs a linear transformation(shear, scale, rotation) on the given line.
        ///     This is done by using a transformation matrix and the matrix is applied to the line to achieve the desired transformation.
        ///     Transformation matrix: 
        ///             a    b    0
        ///             c    d    0
        ///             Tx   Ty   1
        /// </summary>
        /// <param name="shape">The line to be transformed.</param>
        /// <param name="a">Matrix value.</param>
        /// <param name="b">Matrix value.</param>
        /// <param name="c">Matrix value.</param>
        /// <param name="d">Matrix value.</param>
        /// <param name="xShift">Matrix value.</param>
        /// <param name="yShift">Matrix value.</param>
        /// <returns>A deep copy of the given line after the linear transformation has been applied.</returns>
        public IxtadorShape Transform(IxtadorShape shape, 
                                  float a, 
                                  float b, 
                                  float c, 
                                  float d, 
                                  float xShift, 
                                  float yShift)
        {
            IxtadorLine line = (IxtadorLine)shape;
            // Unlike Move, Rotate and Scale, which change the given line in place, this works on a
            // clone and leaves the given line unchanged.
            IxtadorLine newLine = (IxtadorLine)line.Clone();

            // Both endpoints get the same matrix, and a linear map sends segments to segments, so
            // moving the ends is enough.
            newLine.StartPoint.Transform(a, b, c, d, xShift, yShift);
            newLine.EndPoint.Transform(a, b, c, d, xShift, yShift);

            return newLine;
        }

        /// <summary>
        ///     Determines whether the given point falls within the line.
        /// </summary>
        /// <param name="shape">The line used to verify containment.</param>
        /// <param name="point">The point to verify.</param>
        /// <returns>True if the point falls within the line, false otherwise.</returns>
        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorLine line = (IxtadorLine)shape;

            // The algorithm for finding if a point lies on a line are as follows: 
            // 1) Find the slopes of the triangle p1, p2, point 
            // point and p2 , p1 and point. Use arc tangent, atan2() function. 
            // 2)check whether the Point variable is within the line segment's range. 
            // Note: If both the slopes are same then the point lies on the line, otherwise it doesn't. 'atan2' will return the same value only if the two slopes are same.

            double aAngle = System.Math.Atan2(line.EndPoint.Y - line.StartPoint.Y, line.EndPoint.X - line.StartPoint.X);
            double bAngle = System.Math.Atan2(point.Y - line.StartPoint.Y, point.X - line.StartPoint.X);

            // Both angles are measured from the start point. The point lies on the ray from the
            // start through the end when it is the start itself, or when it lies on the end's side
            // and its distance from the line (its distance from the start times the sine of the
            // angle between) is at most 1e-3. For example, with start (0,0), end (4,2) and point
            // (2,1), Atan2(2,4) equals Atan2(1,2).
            double bDistance = point.DistanceTo(line.StartPoint);
            if (bDistance == 0 || System.Math.Abs(System.Math.Sin(aAngle - bAngle)) * bDistance <= 1e-3 && System.Math.Cos(aAngle - bAngle) > 0)
            {
                // check whether the point is within the line segment
                if ((line.EndPoint.Y - line.StartPoint.Y != 0.0 && ((double)(point.Y - line.StartPoint.Y) / (double)(line.EndPoint.Y - line.StartPoint.Y)) <= 1.0) ||
                    (line.EndPoint.X - line.StartPoint.X != 0.0 && ((double)(point.X - line.StartPoint.X) / (double)(line.EndPoint.X - line.StartPoint.X)) <= 1.0))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        ///     Determines where the given point falls with respect to this line.
        ///     NOT APPLICABLE for this kind of manipulator.
        /// </summary>
        /// <param name="shape">The line used to verify the containment.</param>
        /// <param name="point">The point to verify.</param>
        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            // Lines enclose no area, so no inside or outside location is reported for any point.
            return PointLocation.Nondeterministic;
        }

        /// <summary>
        ///     Determines whether the given line crosses the given IxtadorRectangle.
        /// </summary>
        /// <param name="shape">The line to verify.</param>
        /// <param name="rect">The IxtadorRectangle used to verify.</param>
        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorLine line = (IxtadorLine)shape;
            // The crossing test is left to the rectangle, given just the two endpoints.
            return rect.CrossesLine(line.StartPoint, line.EndPoint);
        }

        /// <summary>
        ///     Determines whether the given line inside inside a rectangle.
        /// </summary>
        /// <param name="shape">The line to verify.</param>
        /// <param name="rect">The rectangle used to verify.</param>
        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorLine line = (IxtadorLine)shape;

            Boolean insideStart = false;
            Boolean insideEnd = false;

            // The bounds are inclusive, so an endpoint lying exactly on an edge of the rectangle
            // counts as inside.
            if (line.StartPoint.X >= rect.LowerLeftPoint.X)
            {
                if (line.StartPoint.X <= rect.UpperRightPoint.X &&
                    line.StartPoint.Y >= rect.LowerLeftPoint.Y &&
                    line.StartPoint.Y <= rect.UpperRightPoint.Y)
                {
                    insideStart = true;
                }
            }

            if (line.EndPoint.X >= rect.LowerLeftPoint.X &&
                line.EndPoint.X <= rect.UpperRightPoint.X &&
                line.EndPoint.Y >= rect.LowerLeftPoint.Y &&
                line.EndPoint.Y <= rect.UpperRightPoint.Y)
            {
                insideEnd = true;
            }

            // The line counts as inside only when both endpoints are inside, which holds for any
            // straight segment in a rectangle because the rectangle is convex.
            if (insideStart == true)
            {
                return insideEnd;
            }

            return false;
        }

        /// <summary>
        ///     Determines whether a line crosses or is insside a rectangle.
        /// </summary>
        /// <param name="shape">The line to verify</param>
        /// <param name="rect">The rectangle used to verify.</param>
        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorLine line = (IxtadorLine)shape;
            // A line wholly inside crosses no edge, so the inside test is needed as well as the
            // crossing test. The inside test runs first and can skip the crossing test.
            return this.InsideRectangle(shape, rect) || rect.CrossesLine(line.StartPoint, line.EndPoint);
        }

        /// <summary>
        ///     Determines the shortest distance of a line from a point.
        /// </summary>
        /// <param name="shape">The line to use.</param>
        /// <param name="point">The point to which the distance will be computed from.</param>
        /// <returns>The shortest distance of the line from a point.</returns>
        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorLine line = (IxtadorLine)shape;
            // The distance to the segment is worked out from the two endpoints by PointUtil.
            return PointUtil.ShortestDistance(point, line.StartPoint, line.EndPoint);
        }

        /// <summary>
        ///     Returns the point on the line that is closest to the given point.
        /// </summary>
        /// <param name="shape">The line to use.</param>
        /// <param name="point">The reference point.</param>
        /// <returns>The point on the line closest to the specified reference point.</returns>
        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorLine line = (IxtadorLine)shape;

            // compute the line normal
            float deltaX = line.EndPoint.X - line.StartPoint.X;
            float deltaY = line.EndPoint.Y - line.StartPoint.Y;

            // deltaX and deltaY with start point translated to origin
            float beginX = point.X - line.StartPoint.X;
            float beginY = point.Y - line.StartPoint.Y;

            /* The formula computes the ratio of the dot product of
             *      u = ( end point - start point )
             *  and
             *      v = ( point - start point )
             *  to the length of the line.
             */

            // compute dot( u, v )
            float dotUV = deltaX * beginX + deltaY * beginY;

            // test if the closest point is the start or end point
            if (dotUV <= 0.0f) // start point
            {
                // The returned point is a separate object from the line's own endpoint, so callers
                // can change it without moving the line.
                return line.StartPoint.Clone2D();
            }

            // compute dot( u, u )
            float dotUU = deltaX * deltaX + deltaY * deltaY;

            // The projection reaches or passes the end when dot(u,v) is at least |u|², so the end
            // point is nearest.
            if (dotUU <= dotUV) // end point
            {
                return line.EndPoint.Clone2D();
            }

            // interpolation ratio, when dot( u, v ) != 0
            float ratio = dotUV / dotUU;

            IxtadorPoint pointOnLine = new IxtadorPoint(ratio * deltaX + line.StartPoint.X,
                                           ratio * deltaY + line.StartPoint.Y);

            return pointOnLine;
        }

        /// <summary>
        ///     Returns the boundary minimum x value.
        /// </summary>
        /// <param name="shape">The line to use.</param>
        /// <param name="minimumX">Reference parameter which returns the minimum x value when the function completes.</param>
        /// <returns>True if successfull, false otherwise.</returns>
        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            IxtadorLine line = (IxtadorLine)shape;

            // When the two x values are equal, the end point's x is used, which is the same value.
            if (line.StartPoint.X < line.EndPoint.X)
            {
                minimumX = line.StartPoint.X;
            }
            else
            {
                minimumX = line.EndPoint.X;
            }

            // This always returns true, because a line always has two endpoints to bound it.
            return true;
        }

        /// <summary>
        ///     Returns the boundary minimum y value.
        /// </summary>
        /// <param name="shape">The line to use.</param>
        /// <param name="minimumY">Reference parameter which returns the minimum y value when the function completes.</param>
        /// <returns>True if successfull, false otherwise.</returns>
        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            IxtadorLine line = (IxtadorLine)shape;

            if (line.StartPoint.Y < line.EndPoint.Y)
            {
                minimumY = line.StartPoint.Y;
            }
            else
            {
                minimumY = line.EndPoint.Y;
            }

            return true;
        }

        /// <summary>
        ///     Returns the boundary maximum x value.
        /// </summary>
        /// <param name="shape">The line to use.</param>
        /// <param name="maximumX">Reference parameter which returns the maximum x value when the function completes.</param>
        /// <returns>True if successfull, false otherwise.</returns>
        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            IxtadorLine line = (IxtadorLine)shape;

            if (line.StartPoint.X > line.EndPoint.X)
            {
                maximumX = line.StartPoint.X;
            }
            else
            {
                maximumX = line.EndPoint.X;
            }

            return true;
        }

        /// <summary>
        ///     Returns the boundary maximum y value.
        /// </summary>
        /// <param name="shape">The line to use.</param>
        /// <param name="maximumY">Reference parameter which returns the maximum y value when the function completes.</param>
        /// <returns>True if successfull, false otherwise.</returns>
        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            IxtadorLine line = (IxtadorLine)shape;

            if (line.StartPoint.Y > line.EndPoint.Y)
            {
                maximumY = line.StartPoint.Y;
            }
            else
            {
                maximumY = line.EndPoint.Y;
            }

            return true;
        }

        /// <summary>
        ///     Returns the boundary lower left corner of the line.
        /// </summary>
        /// <param name="shape">The line to use.</param>
        /// <param name="lowerLeftCorner">Reference parameter which returns the lower left corner when the function completes.</param>
        /// <returns>True if successfull, false otherwise.</returns>
        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            IxtadorLine line = (IxtadorLine)shape;

            // This writes into the caller's point object rather than creating a new one, so the
            // argument must not be null.
            if (line.StartPoint.X < line.EndPoint.X)
            {
                lowerLeftCorner.X = line.StartPoint.X;
            }
            else
            {
                lowerLeftCorner.X = line.EndPoint.X;
            }
            if (line.StartPoint.Y < line.EndPoint.Y)
            {
                lowerLeftCorner.Y = line.StartPoint.Y;
            }
            else
            {
                lowerLeftCorner.Y = line.EndPoint.Y;
            }

            return true;
        }

        /// <summary>
        ///     Returns the boundary upper right corner of the line.
        /// </summary>
        /// <param name="shape">The line to use.</param>
        /// <param name="upperRightCorner">Reference parameter which returns the upper right corner when the function completes.</param>
        /// <returns>True if successfull, false otherwise.</returns>
        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            IxtadorLine line = (IxtadorLine)shape;

            // As with the lower-left corner, the result is written into the point the caller
            // passed in.
            if (line.StartPoint.X > line.EndPoint.X)
            {
                upperRightCorner.X = line.StartPoint.X;
            }
            else
            {
                upperRightCorner.X = line.EndPoint.X;
            }
            if (line.StartPoint.Y > line.EndPoint.Y)
            {
                upperRightCorner.Y = line.StartPoint.Y;
            }
            else
            {
                upperRightCorner.Y = line.EndPoint.Y;
            }

            return true;
        }

        /// <summary>
        ///     Returns the boundary of the line.
        /// </summary>
        /// <param name="shape">The line to use.</param>
        /// <param name="shapeBoundary">Reference parameter which returns the boundary when the function completes.</param>
        /// <returns>True if successfull, false otherwise.</returns>
        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            IxtadorLine line = (IxtadorLine)shape;

            // The rectangle's corner points are updated in place. The result is always ordered,
            // with the lower-left corner at or below and left of the upper-right one.
            if (line.StartPoint.X < line.EndPoint.X)
            {
                shapeBoundary.LowerLeftPoint.X = line.StartPoint.X;
                shapeBoundary.UpperRightPoint.X = line.EndPoint.X;
            }
            else
            {
                shapeBoundary.LowerLeftPoint.X = line.EndPoint.X;
                shapeBoundary.UpperRightPoint.X = line.StartPoint.X;
            }

            if (line.StartPoint.Y < line.EndPoint.Y)
            {
                shapeBoundary.LowerLeftPoint.Y = line.StartPoint.Y;
                shapeBoundary.UpperRightPoint.Y = line.EndPoint.Y;
            }
            else
            {
                shapeBoundary.LowerLeftPoint.Y = line.EndPoint.Y;
                shapeBoundary.UpperRightPoint.Y = line.StartPoint.Y;
            }

            return true;
        }

        /// <summary>
        ///     Returns the boundary width.
        ///     The shape's boundary width is the difference between the boundary's maximum x value and the boundary's minimum x value.
        /// </summary>
        /// <param name="shape">The line to use.</param>
        /// <param name="width">Reference parameter which returns value when the function completes.</param>
        /// <returns>True if successfull, false otherwise.</returns>
        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            IxtadorLine line = (IxtadorLine)shape;

            // Width is the absolute x span and is never negative. A vertical line gives 0.
            if (line.StartPoint.X < line.EndPoint.X)
            {
                width = line.EndPoint.X - line.StartPoint.X;
            }
            else
            {
                width = line.StartPoint.X - line.EndPoint.X;
            }

            return true;
        }

        /// <summary>
        ///     Returns the boundary height.
        ///     The shape's boundary height is the difference between the boundary's maximum y value and the boundary's minimum y value.
        /// </summary>
        /// <param name="shape">The line to use.</param>
        /// <param name="height">Reference parameter which returns value when the function completes.</param>
        /// <returns>True if successfull, false otherwise.</returns>
        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            IxtadorLine line = (IxtadorLine)shape;

            // Height is the absolute y span and is never negative. A horizontal line gives 0.
            if (line.StartPoint.Y < line.EndPoint.Y)
            {
                height = line.EndPoint.Y - line.StartPoint.Y;
            }
            else
            {
                height = line.StartPoint.Y - line.EndPoint.Y;
            }

            return true;
        }

        #endregion
    }

    #endregion
}
