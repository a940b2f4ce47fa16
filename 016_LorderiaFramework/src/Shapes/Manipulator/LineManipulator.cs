/*
 * Implements the shape-manipulator operations for a two-point line, reading and writing only its
 * StartPoint and EndPoint and keeping no state of its own. Move, Rotate and Scale change the given
 * line in place by applying the same point operation to both ends. Transform works on a clone and
 * leaves the input untouched. Hit tests either delegate to the rectangle or PointUtil or project
 * the point onto the segment. Every boundary query fills its output from the smaller or larger
 * endpoint coordinate and always returns true.
 */
using System;
using Lorderia.Framework;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Util;

namespace Lorderia.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Geometry operations for a line shape. Every method casts the shape to LorderiaLine, so
    /// passing any other shape type throws InvalidCastException.
    /// </summary>
    [Serializable()]
    public sealed class LineManipulator : IShapeManipulator
    {
        #region IShapeManipulator Members

        public LorderiaManipulatorType ManipulatorType
        {
            get 
            {
                return LorderiaManipulatorType.Line;
            }
        }

        public LorderiaShape Clone(LorderiaShape shape)
        {
            // Creates an empty line through the factory and then copies the source's contents into
            // it.
            LorderiaShape result = ShapeFactory.CreateShape(LorderiaShapeType.Line);
            result.Copy(shape);
            return result;
        }

        public void Move(LorderiaShape shape, float dx, float dy)
        {
            LorderiaLine line = (LorderiaLine)shape;
            // Applying the same operation to both endpoints changes the whole segment, since a
            // line here is fully defined by those two points.
            line.StartPoint.Move(dx,dy);
            line.EndPoint.Move(dx, dy);
        }

        public void Rotate(LorderiaShape shape, float angle)
        {
            LorderiaLine line = (LorderiaLine)shape;
            line.StartPoint.Rotate(angle);
            line.EndPoint.Rotate(angle);
        }

        public void Rotate(LorderiaShape shape, float angle, LorderiaPoint refPoint)
        {
            LorderiaLine line = (LorderiaLine)shape;
            line.StartPoint.Rotate(angle, refPoint);
            line.EndPoint.Rotate(angle, refPoint);
        }

        public void Scale(LorderiaShape shape, float scaleFactor)
        {
            LorderiaLine line = (LorderiaLine)shape;
            line.StartPoint.Scale(scaleFactor);
            line.EndPoint.Scale(scaleFactor);
        }

        public void Scale(LorderiaShape shape, float scaleX, float scaleY)
        {
            LorderiaLine line = (LorderiaLine)shape;
            line.StartPoint.Scale(scaleX, scaleY);
            line.EndPoint.Scale(scaleX, scaleY);
        }

        public void Scale(LorderiaShape shape, float scaleX, float scaleY, LorderiaPoint refPoint)
        {
            LorderiaLine line = (LorderiaLine)shape;
            line.StartPoint.Scale(scaleX, scaleY, refPoint);
            line.EndPoint.Scale(scaleX, scaleY, refPoint);
        }

        public LorderiaShape Transform(LorderiaShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            LorderiaLine line = (LorderiaLine)shape;
            // Cloning first means the caller's line keeps its coordinates; only the returned copy
            // has the affine coefficients applied to its endpoints.
            LorderiaLine resultLine = (LorderiaLine)line.Clone();
            resultLine.StartPoint.Transform(a, b, c, d, xShift, yShift);
            resultLine.EndPoint.Transform(a, b, c, d, xShift, yShift);
            return resultLine;
        }

        public bool IsPointOnTheShape(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaLine line = (LorderiaLine)shape;
            // Worked case: start (0,0), end (4,0) and point (2,0.0005) give a cross term of
            // |0*2-4*0.0005| = 0.002, which is within 1e-3*4 = 0.004. The dot product is 8 >= 0
            // and the ratio is 2/4 <= 1, so the result is true. Point (5,0) fails the ratio at
            // 1.25. A zero-length line makes both axis extents zero, so the last test can never
            // pass and the result is false.
            double vertical = line.EndPoint.Y - line.StartPoint.Y;
            double verticalNearby = point.Y - line.StartPoint.Y;
            double horizon = line.EndPoint.X - line.StartPoint.X;
            double horizonNearby = point.X - line.StartPoint.X;
            // Three tests must all hold: the point lies within 1e-3 of the line through StartPoint
            // and EndPoint, as a circle's points do, on the side of StartPoint where EndPoint is
            // (StartPoint itself included), and its offset along a non-zero axis is at most the
            // line's extent on that axis.
            return Math.Abs(vertical * horizonNearby - horizon * verticalNearby) <= 1e-3 * Math.Sqrt(vertical * vertical + horizon * horizon)
                && vertical * verticalNearby + horizon * horizonNearby >= 0
                && (vertical != 0 && verticalNearby / vertical <= 1 || horizon != 0 && horizonNearby / horizon <= 1);
        }

        public PointLocation WhereThePointIs(LorderiaShape shape, LorderiaPoint point)
        {
            // Always answers Nondeterministic; no geometry of the line or point is consulted.
            return PointLocation.Nondeterministic;
        }

        public bool CrossesRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaLine line = (LorderiaLine)shape;
            // Crossing detection is left entirely to the rectangle's own segment test.
            return rect.CrossesLine(line.StartPoint, line.EndPoint);
        }

        public bool InsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaLine line = (LorderiaLine)shape;
            bool startInside = false;
            bool endInside = false;
            // Bounds are inclusive on all four sides, so an endpoint lying on an edge counts as
            // inside. The test assumes LowerLeftPoint is not above or right of UpperRightPoint;
            // otherwise no point passes.
            if (line.StartPoint.X >= rect.LowerLeftPoint.X && line.StartPoint.X <= rect.UpperRightPoint.X
                && line.StartPoint.Y >= rect.LowerLeftPoint.Y && line.StartPoint.Y <= rect.UpperRightPoint.Y)
            {
                startInside = true;
            }
            if (line.EndPoint.X >= rect.LowerLeftPoint.X && line.EndPoint.X <= rect.UpperRightPoint.X
                && line.EndPoint.Y >= rect.LowerLeftPoint.Y && line.EndPoint.Y <= rect.UpperRightPoint.Y)
            {
                endInside = true;
            }
            // Both endpoints inside is enough for the whole segment, because an axis-aligned
            // rectangle is convex.
            return (startInside == true && endInside == true);
        }

        public bool CrossesOrInsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaLine line = (LorderiaLine)shape;
            // The inside test runs first and short-circuits, so CrossesLine is only called for
            // lines not fully contained.
            return (InsideRectangle(shape, rect) || rect.CrossesLine(line.StartPoint, line.EndPoint));
        }

        public float ShortestDistanceFromPoint(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaLine line = (LorderiaLine)shape;
            return PointUtil.ShortestDistance(point, line.StartPoint, line.EndPoint);
        }

        public LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaLine line = (LorderiaLine)shape;

            float vx = line.EndPoint.X - line.StartPoint.X;
            float vy = line.EndPoint.Y - line.StartPoint.Y;
            float wx = point.X - line.StartPoint.X;
            float wy = point.Y - line.StartPoint.Y;

            // c1 is the dot product of the line direction with the offset to the point, that is,
            // the projection scaled by the squared length c2. c1 <= 0 means the projection falls
            // at or before StartPoint. For a zero-length line c1 is 0, so StartPoint is returned
            // and the later division by c2 is never reached.
            float c1 = vx * wx + vy * wy;
            if (c1 <= 0)
            {
                return line.StartPoint.Clone2D();
            }
            float c2 = vx * vx + vy * vy;
            // c1 >= c2 means the projection is at or past EndPoint, so the parameter would exceed
            // 1.
            if (c2 <= c1)
            {
                return line.EndPoint.Clone2D();
            }
            // Example: start (0,0), end (4,0) and point (1,3) give c1 = 4, c2 = 16 and b = 0.25,
            // so the result is (1,0).
            float b = c1 / c2;
            return new LorderiaPoint(b * vx + line.StartPoint.X, b * vy + line.StartPoint.Y);
        }

        public bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX)
        {
            LorderiaLine line = (LorderiaLine)shape;
            // When both X values are equal the else branch picks EndPoint, which gives the same
            // value.
            if (line.StartPoint.X < line.EndPoint.X)
            {
                minimumX = line.StartPoint.X;
            }
            else
            {
                minimumX = line.EndPoint.X;
            }
            return true;
        }

        public bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY)
        {
            LorderiaLine line = (LorderiaLine)shape;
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

        public bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX)
        {
            LorderiaLine line = (LorderiaLine)shape;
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

        public bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY)
        {
            LorderiaLine line = (LorderiaLine)shape;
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
        /// Writes into the caller's point instead of returning a new one. X and Y are chosen
        /// independently, so the corner need not be an endpoint: for example, (0,5)-(4,1) gives
        /// (0,1).
        /// </summary>
        public bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner)
        {
            LorderiaLine line = (LorderiaLine)shape;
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
        /// Mirror of BoundaryLowerLeftCorner, taking the larger coordinate per axis; (0,5)-(4,1)
        /// gives (4,5).
        /// </summary>
        public bool BoundaryUpperRightCorner(LorderiaShape shape, LorderiaPoint upperRightCorner)
        {
            LorderiaLine line = (LorderiaLine)shape;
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
        /// Fills the existing corner objects of shapeBoundary, so it must already hold non-null
        /// LowerLeftPoint and UpperRightPoint. The result is the same box the two corner methods
        /// would produce.
        /// </summary>
        public bool Boundary(LorderiaShape shape, LorderiaRectangle shapeBoundary)
        {
            LorderiaLine line = (LorderiaLine)shape;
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

        public bool BoundaryWidth(LorderiaShape shape, ref float width)
        {
            // Yields the absolute X difference, never a negative width; for example, endpoints at
            // X 5 and -2 give 7.
            LorderiaLine line = (LorderiaLine)shape;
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

        public bool BoundaryHeight(LorderiaShape shape, ref float height)
        {
            LorderiaLine line = (LorderiaLine)shape;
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
}
