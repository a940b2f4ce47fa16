using System;

namespace Lorderia.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Manipulates the dot shape.
    /// </summary>
    public sealed class DotManipulator : IShapeManipulator
    {
        public LorderiaManipulatorType ManipulatorType
        {
            get { return LorderiaManipulatorType.Dot; }
        }

        /// <summary>
        /// Clones the passed shape.
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public LorderiaShape Clone(LorderiaShape shape)
        {
            LorderiaShape clone = Factory.ShapeFactory.CreateShape(LorderiaShapeType.Dot);
            clone.Copy(shape);
            return clone;
        }

        /// <summary>
        /// Moves the shape by dx, dy.
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        public void Move(LorderiaShape shape, float dx, float dy)
        {
            // The cast throws InvalidCastException for any shape that is not a LorderiaDot; every
            // method here that casts shares that precondition.
            LorderiaDot dot = (LorderiaDot)shape;
            dot.X += dx;
            dot.Y += dy;
        }

        /// <summary>
        /// Rotates the dot around the origin. Angle is in radian.
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="angle"></param>
        public void Rotate(LorderiaShape shape, float angle)
        {
            LorderiaDot dot = (LorderiaDot)shape;

            // The old coordinates are copied first because the new Y needs the original X; using
            // dot.X after it has been overwritten would skew the result.
            float X = dot.X;
            float Y = dot.Y;
            // Standard counterclockwise rotation about the origin: with angle = pi/2, the point
            // (1, 0) becomes about (0, 1).
            dot.X = (float)(X * Math.Cos((double)angle) - Y * Math.Sin((double)angle));
            dot.Y = (float)(Y * Math.Cos((double)angle) + X * Math.Sin((double)angle));

        }

        /// <summary>
        /// Rotate with angle around the given reference point (refPoint). Angle is in radian.
        /// </summary>
        /// <param name="angle"></param>
        /// <param name="refPoint"></param>
        public void Rotate(LorderiaShape shape, float angle, LorderiaPoint refPoint)
        {
            LorderiaDot dot = (LorderiaDot)shape;
            // Cosine and sine are computed once and truncated to float, so both coordinates use
            // the same rounded values.
            float cos = (float)Math.Cos((double)angle);
            float sin = (float)Math.Sin((double)angle);

            float X = dot.X;
            float Y = dot.Y;

            // This expands translate to refPoint, rotate, translate back. Example: the dot (2, 1)
            // rotated by pi/2 about (1, 1) gives X = 0 - 1 + 1 + 1 = 1 and Y = 0 + 2 + 1 - 1 = 2,
            // so the result is (1, 2).
            dot.X = X * cos - Y * sin + refPoint.X * (1.0f - cos) + refPoint.Y * sin;
            dot.Y = Y * cos + X * sin + refPoint.Y * (1.0f - cos) - refPoint.X * sin;
        }

        /// <summary>
        /// Scales the shape by the given scaleFactor.
        /// </summary>
        /// <param name="scaleFactor"></param>
        public void Scale(LorderiaShape shape, float scaleFactor)
        {
            // Scaling is about the origin, so a dot away from the origin moves as well; a factor
            // of 0 collapses it onto (0, 0).
            LorderiaDot dot = (LorderiaDot)shape;
            dot.X *= scaleFactor;
            dot.Y *= scaleFactor;
        }

        /// <summary>
        /// Scales the shape by the given scaleX and scaleY.
        /// </summary>
        /// <param name="scaleX"></param>
        /// <param name="scaleY"></param>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY)
        {
            LorderiaDot dot = (LorderiaDot)shape;
            dot.X *= scaleX;
            dot.Y *= scaleY;
        }

        /// <summary>
        /// Scales the shape by the given scaleX and scaleY around the passed reference point (refPoint).
        /// </summary>
        /// <param name="scaleX"></param>
        /// <param name="scaleY"></param>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY, LorderiaPoint refPoint)
        {
            LorderiaDot dot = (LorderiaDot)shape;
            // Example: X = 5, refPoint.X = 1 and scaleX = 2 give (5 - 1) * 2 + 1 = 9; a dot lying
            // on refPoint stays in place.
            dot.X = (dot.X - refPoint.X) * scaleX + refPoint.X;
            dot.Y = (dot.Y - refPoint.Y) * scaleY + refPoint.Y;
        }

        /// <summary>
        /// Transforms the shape.
        /// </summary>
        /// <returns>Returns the transformed shape.
        /// </returns>
        public LorderiaShape Transform(LorderiaShape shape, float a, float b, float c, float d,
                                    float xShift, float yShift)
        {
            // The input dot is not modified; the result is a separate clone holding the mapped
            // coordinates.
            LorderiaDot dot = (LorderiaDot)shape;
            // Cloning first keeps the dot's other properties in the result, and then only X and Y
            // are replaced.
            LorderiaDot rotDot = (LorderiaDot)dot.Clone();
            float X = dot.X;
            float Y = dot.Y;

            // x' = x*a + y*b + xshift
            // y' = x*c + y*d + yshift
            rotDot.X = X * a + Y * b + xShift;
            // Example: a = 0, b = -1, c = 1, d = 0 with no shift maps (1, 0) to (0, 1), the same
            // as Rotate with pi/2.
            rotDot.Y = X * c + Y * d + yShift;

            return rotDot;
        }

        /// <summary>
        /// Returns true if the given point is on the shape.
        /// </summary>
        /// <param name="point">
        /// Point to determine whether it is located on the shape or not.
        /// </param>
        /// <remarks>Used by picking or mouse over events.</remarks>
        public bool IsPointOnTheShape(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaDot dot = (LorderiaDot)shape;
            // This is an exact coordinate match through EqualXY with no pick tolerance, so
            // distance-based picking should rely on ShortestDistanceFromPoint.
            return (point.EqualXY(dot.X, dot.Y));
        }

        /// <summary>
        /// Determines where the point is in comparison to the shape.
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public PointLocation WhereThePointIs(LorderiaShape shape, LorderiaPoint point)
        {
            // No inside or outside exists for a single point, so this always reports
            // Nondeterministic.
            return PointLocation.Nondeterministic;
        }

        /// <summary>
        /// Returns true if the shape crosses the rectangle. A dot never crosses a rectangle.
        /// </summary>
        public bool CrossesRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            return false;
        }

        /// <summary>
        /// Returns true if the shape is entirely in the rectangle.
        /// </summary>
        /// <param name="rect">The calculation does not work if the coordinates in the rectangle aren't normalized.</param>
        public bool InsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaDot dot = (LorderiaDot)shape;
            // Inside and crosses-or-inside give the same answer because a point can never straddle
            // an edge.
            return rect.PointIsInside(dot.X, dot.Y);
        }

        /// <summary>
        /// Returns true if the shape crosses or entirely in the rectangle.
        /// </summary>
        public bool CrossesOrInsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaDot dot = (LorderiaDot)shape;
            return rect.PointIsInside(dot.X, dot.Y);
        }

        /// <summary>
        /// Returns the shortest distance between the shape and the given point
        /// </summary>
        /// <param name="point">
        /// The point to which the distance is measured.
        /// </param>
        /// <returns>
        /// Returns the shortest distance.
        /// </returns>
        /// <remarks>Used by picking or mouse over method.</remarks>
        public float ShortestDistanceFromPoint(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaDot dot = (LorderiaDot)shape;
            return point.DistanceTo(dot.X, dot.Y);
        }

        /// <summary>
        /// Returns the closest point on the shape to the given LorderiaPoint.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaDot dot = (LorderiaDot)shape;
            // Returns a new point object, so a caller that changes it does not move the dot.
            return new LorderiaPoint(dot.X, dot.Y);
        }

        #region Shape boundary operations
        /// <summary>
        /// Returns the minimum "x" coordinate of a shape.
        /// </summary>
        public bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX)
        {
            LorderiaDot dot = (LorderiaDot)shape;
            // For a single point the minimum and maximum on each axis are both the dot's own
            // coordinate, so every boundary query succeeds.
            minimumX = dot.X;
            return true;
        }

        /// <summary>
        /// Returns the minimum "y" coordinate of a shape.
        /// </summary>
        public bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY)
        {
            LorderiaDot dot = (LorderiaDot)shape;
            minimumY = dot.Y;
            return true;
        }

        /// <summary>
        /// Returns the maximum "x" coordinate of a shape.
        /// </summary>
        public bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX)
        {
            LorderiaDot dot = (LorderiaDot)shape;
            maximumX = dot.X;
            return true;
        }

        /// <summary>
        /// Returns the maximum "y" coordinate of a shape.
        /// </summary>
        public bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY)
        {
            LorderiaDot dot = (LorderiaDot)shape;
            maximumY = dot.Y;
            return true;
        }

        /// <summary>
        /// Returns the lower left corner of the boundaryRectangle, which contains all points of the shape.
        /// </summary>
        public bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner)
        {
            LorderiaDot dot = (LorderiaDot)shape;
            // The caller supplies the point and it is overwritten in place; a null argument fails
            // here.
            lowerLeftCorner.Copy(dot.X, dot.Y);
            return true;
        }

        /// <summary>
        /// Returns the upper right corner of the boundaryRectangle, which contains all points of the shape.
        /// </summary>
        public bool BoundaryUpperRightCorner(LorderiaShape shape, LorderiaPoint upperRightCorner)
        {
            LorderiaDot dot = (LorderiaDot)shape;
            upperRightCorner.Copy(dot.X, dot.Y);
            return true;
        }

        /// <summary>
        /// Returns the boundary shape of the shape via the given parameter.
        /// </summary>
        public bool Boundary(LorderiaShape shape, LorderiaRectangle shapeBoundary)
        {
            LorderiaDot dot = (LorderiaDot)shape;
            // Both corners collapse onto the dot, giving a zero-area rectangle.
            shapeBoundary.LowerLeftPoint.Copy(dot.X, dot.Y);
            shapeBoundary.UpperRightPoint.Copy(dot.X, dot.Y);
            return true;
        }
        public bool BoundaryWidth(LorderiaShape shape, ref float width)
        {
            // Width and height are always 0 and succeed without reading the shape, so even a
            // non-dot argument passes here.
            width = 0;
            return true;
        }

        public bool BoundaryHeight(LorderiaShape shape, ref float height)
        {
            height = 0;
            return true;
        }
#endregion Shape boundary operations
    }
}
