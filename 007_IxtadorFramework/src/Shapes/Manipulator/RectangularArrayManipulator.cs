using System.Collections.Generic;

using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Shapes.Manipulator
{
    // ========================
    //   Class
    // ========================

    /// <summary>
    /// Shape manipulator for rectangular arrays.
    /// </summary>
    public sealed class RectangularArrayManipulator : IShapeManipulator
    {
        //----------------------
        // ShapeManipulator implementation
        //----------------------

        public IxtadorManipulatorType ManipulatorType => IxtadorManipulatorType.RectangularArray;

        /// <summary>
        /// Clone the shape
        /// </summary>
        /// <param name="shape">shape to be cloned</param>
        /// <returns>the clone rectangular array object</returns>
        public IxtadorShape Clone(IxtadorShape shape)
        {
            // Unlike the rectangle clone, no manipulator is set here; the clone keeps whatever the
            // created shape has by default.
            IxtadorShape clone = ShapeFactory.CreateShape(IxtadorShapeType.RectangularArray);
            clone.Copy(shape);
            return clone;
        }

        /// <summary>
        /// Move the shape
        /// </summary>
        /// <param name="shape">the shape</param>
        /// <param name="dx">delta x distance</param>
        /// <param name="dy">delta y distance</param>
        public void Move(IxtadorShape shape, float dx, float dy)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            // Only the basic shapes are moved. Offsets and the angle are relative values, so a
            // move does not change them.
            ShapeUtil.Move(thisShape.BasicShapeList, dx, dy);
        }

        /// <summary>
        /// Rotate the shape
        /// </summary>
        /// <param name="shape">the shape</param>
        /// <param name="angle">angle to rotate in radians</param>
        public void Rotate(IxtadorShape shape, float angle)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            ShapeUtil.Rotate(thisShape.BasicShapeList, angle);
            // ArrayAngle has to track the rotation of the basic shapes, so the exploded copies
            // below come out in the same orientation.
            thisShape.ArrayAngle += angle;
        }

        /// <summary>
        /// Rotate the shape
        /// </summary>
        /// <param name="shape">the shape</param>
        /// <param name="angle">angle to rotate in radians</param>
        /// <param name="refPoint">pivot point</param>
        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            ShapeUtil.Rotate(thisShape.BasicShapeList, angle, refPoint);
            // The pivot moves the basic shapes but does not change the rotation amount, so
            // ArrayAngle rises by the same angle as in the overload without a pivot.
            thisShape.ArrayAngle += angle;
        }

        /// <summary>
        /// Scale the shape
        /// </summary>
        /// <param name="shape">the shape</param>
        /// <param name="scaleFactor">factor to scale by</param>
        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            ShapeUtil.Scale(thisShape.BasicShapeList, scaleFactor);
            // The spacing between copies scales with the shapes, so that the array keeps its
            // proportions.
            thisShape.RowOffset *= scaleFactor;
            thisShape.ColumnOffset *= scaleFactor;
        }

        /// <summary>
        /// Scale the shape differentially in the X and Y
        /// </summary>
        /// <param name="shape">the shape object</param>
        /// <param name="scaleX">factor to scale by in x</param>
        /// <param name="scaleY">factor to scale by in y</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            ShapeUtil.Scale(thisShape.BasicShapeList, scaleX, scaleY);
            // Columns are spaced along X and rows along Y, so each offset takes the factor of its
            // own axis. This pairing assumes the array is not rotated; ArrayAngle is not
            // considered.
            thisShape.ColumnOffset *= scaleX;
            thisShape.RowOffset *= scaleY;
        }

        /// <summary>
        /// Scale the shape differentially in the X and Y
        /// </summary>
        /// <param name="shape">the shape object</param>
        /// <param name="scaleX">factor to scale by in x</param>
        /// <param name="scaleY">factor to scale by in y</param>
        /// <param name="refPoint">pivot point</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            ShapeUtil.Scale(thisShape.BasicShapeList, scaleX, scaleY, refPoint);
            thisShape.ColumnOffset *= scaleX;
            thisShape.RowOffset *= scaleY;
        }

        /// <summary>
        /// Not supported for rectangular arrays
        /// </summary>
        /// <param name="shape">shape</param>
        /// <param name="a">transform matrix parameter</param>
        /// <param name="b">transform matrix parameter</param>
        /// <param name="c">transform matrix parameter</param>
        /// <param name="d">transform matrix parameter</param>
        /// <param name="xShift">translation shift in the x</param>
        /// <param name="yShift">translation shift in the y</param>
        /// <returns>always null</returns>
        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            // Always null, so callers must handle a null result and keep the original shape.
            return null;
        }

        /// <summary>
        /// Determines whether a point is on the array
        /// </summary>
        /// <param name="shape">rectangular array</param>
        /// <param name="point">point to test</param>
        /// <returns>true if the point is on one of the array shapes</returns>
        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            // Each test expands the array into its individual copies and asks each one. Its cost
            // grows with rows times columns.
            IEnumerable<IxtadorShape> arrayShapes = thisShape.ExplodedArrayShapes;

            bool pointOnShape = false;
            foreach (IxtadorShape subShape in arrayShapes)
            {
                if (subShape.IsPointOnTheShape(point))
                {
                    pointOnShape = true;
                    break;
                }
            }

            return pointOnShape;
        }

        /// <summary>
        /// Not supported for rectangular arrays
        /// </summary>
        /// <param name="shape">rectangular array shape</param>
        /// <param name="point">point to test</param>
        /// <returns>point location</returns>
        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            // No inside or outside is defined for an array, so the answer is always
            // Nondeterministic.
            return PointLocation.Nondeterministic;
        }

        /// <summary>
        /// Checks to see if the array crosses a rectangle.
        /// </summary>
        /// <param name="shape">shape to check</param>
        /// <param name="rect">rectangle to check against</param>
        /// <returns>true if the array crosses the rectangle</returns>
        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            IEnumerable<IxtadorShape> arrayShapes = thisShape.ExplodedArrayShapes;

            bool crosses = false;
            foreach (IxtadorShape subShape in arrayShapes)
            {
                if (subShape.CrossesRectangle(rect))
                {
                    crosses = true;
                    break;
                }
            }

            return crosses;
        }

        /// <summary>
        /// Checks to see if the array is inside a rectangle.
        /// </summary>
        /// <param name="shape">shape to check</param>
        /// <param name="rect">rectangle to check against</param>
        /// <returns>true if any of the array shapes is inside the rectangle</returns>
        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            IEnumerable<IxtadorShape> arrayShapes = thisShape.ExplodedArrayShapes;

            bool inside = false;
            foreach (IxtadorShape subShape in arrayShapes)
            {
                // True as soon as any one copy is fully inside, unlike a single shape, where the
                // whole shape must be inside.
                if (subShape.InsideRectangle(rect))
                {
                    inside = true;
                    break;
                }
            }

            return inside;
        }

        /// <summary>
        /// Checks to see if the array either crosses or is inside a rectangle.
        /// </summary>
        /// <param name="shape">shape to check</param>
        /// <param name="rect">rectangle to check against</param>
        /// <returns>true if the array either crosses or is inside the rectangle</returns>
        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            IEnumerable<IxtadorShape> arrayShapes = thisShape.ExplodedArrayShapes;

            bool intersects = false;
            foreach (IxtadorShape subShape in arrayShapes)
            {
                if (subShape.CrossesOrInsideRectangle(rect))
                {
                    intersects = true;
                    break;
                }
            }

            return intersects;
        }

        /// <summary>
        /// Calculates the shortest distance from the array to the point
        /// </summary>
        /// <param name="shape">shape to be measured from</param>
        /// <param name="point">point to calculate distance to</param>
        /// <returns>the shortest distance from the array to the point</returns>
        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            IEnumerable<IxtadorShape> arrayShapes = thisShape.ExplodedArrayShapes;

            // An empty array returns float.MaxValue, not the -1 that the rectangle manipulator
            // uses. A copy that returns -1 would be taken as the minimum.
            float leastDistance = float.MaxValue;
            float minDistance;

            foreach (IxtadorShape subShape in arrayShapes)
            {
                minDistance = subShape.ShortestDistanceFromPoint(point);
                if (minDistance < leastDistance)
                {
                    leastDistance = minDistance;
                }
            }

            return leastDistance;
        }

        /// <summary>
        /// Determines the closest point on the array to the point, as measured by the 
        /// array normal
        /// </summary>
        /// <param name="shape">shape in question</param>
        /// <param name="point">point to measure from</param>
        /// <returns>point on the shape</returns>
        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            IEnumerable<IxtadorShape> arrayShapes = thisShape.ExplodedArrayShapes;

            IxtadorPoint closestPoint = null;
            IxtadorPoint shapeClosestPoint;
            float leastDistance = float.MaxValue;
            float distance;

            foreach (IxtadorShape subShape in arrayShapes)
            {
                shapeClosestPoint = subShape.ClosestPointTo(point);
                // A copy whose closest point is null, such as one handled by the rectangle
                // manipulator, is skipped. If there are no copies, null is returned.
                if (shapeClosestPoint == null)
                {
                    continue;
                }
                distance = shapeClosestPoint.DistanceTo(point);
                if (distance < leastDistance)
                {
                    leastDistance = distance;
                    closestPoint = shapeClosestPoint;
                }
            }

            return closestPoint;
        }

        /// <summary>
        /// Finds the minimum x value from the shapes
        /// </summary>
        /// <param name="shape">shape measured from</param>
        /// <param name="minimumX">minimum x</param>
        /// <returns>true if successful</returns>
        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            IEnumerable<IxtadorShape> arrayShapes = thisShape.ExplodedArrayShapes;

            // The boundary methods measure the exploded copies, not the basic shapes alone, so the
            // result covers the whole array.
            return ShapeUtil.BoundaryMinimumX(arrayShapes, ref minimumX);
        }

        /// <summary>
        /// Finds the minimum y value from the shapes
        /// </summary>
        /// <param name="shape">shape measured from</param>
        /// <param name="minimumY">minimum y value</param>
        /// <returns>true if successful</returns>
        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            IEnumerable<IxtadorShape> arrayShapes = thisShape.ExplodedArrayShapes;

            return ShapeUtil.BoundaryMinimumY(arrayShapes, ref minimumY);
        }

        /// <summary>
        /// Finds the maximum x value from the shapes
        /// </summary>
        /// <param name="shape">shapes to be measured from</param>
        /// <param name="maximumX">maximum x value</param>
        /// <returns>true if successful</returns>
        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            IEnumerable<IxtadorShape> arrayShapes = thisShape.ExplodedArrayShapes;

            return ShapeUtil.BoundaryMaximumX(arrayShapes, ref maximumX);
        }

        /// <summary>
        /// Finds the maximum y value from the shapes
        /// </summary>
        /// <param name="shape">shape to be measured from</param>
        /// <param name="maximumY">maximum y value</param>
        /// <returns>true if successful</returns>
        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            IEnumerable<IxtadorShape> arrayShapes = thisShape.ExplodedArrayShapes;

            return ShapeUtil.BoundaryMaximumY(arrayShapes, ref maximumY);
        }

        /// <summary>
        /// Finds the lower left corner from the shapes' boundary
        /// </summary>
        /// <param name="shape">shape to be measured from</param>
        /// <param name="lowerLeftCorner">lower left corner</param>
        /// <returns>true if successful</returns>
        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            IEnumerable<IxtadorShape> arrayShapes = thisShape.ExplodedArrayShapes;

            return ShapeUtil.BoundaryLowerLeftCorner(arrayShapes, lowerLeftCorner);
        }

        /// <summary>
        /// Finds the upper right corner from the shapes' boundary
        /// </summary>
        /// <param name="shape">shape to be measured from</param>
        /// <param name="upperRightCorner">upper right corner</param>
        /// <returns>true if successful</returns>
        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            IEnumerable<IxtadorShape> arrayShapes = thisShape.ExplodedArrayShapes;

            return ShapeUtil.BoundaryUpperRightCorner(arrayShapes, upperRightCorner);
        }

        /// <summary>
        /// Finds the rectangle's boundary
        /// </summary>
        /// <param name="shape">shape to be measured from</param>
        /// <param name="shapeBoundary">rectangle boundary</param>
        /// <returns>true if successful</returns>
        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            IEnumerable<IxtadorShape> arrayShapes = thisShape.ExplodedArrayShapes;

            return ShapeUtil.Boundary(arrayShapes, shapeBoundary);
        }

        /// <summary>
        /// Finds the width from the shapes' boundary
        /// </summary>
        /// <param name="shape">shape to be measured from</param>
        /// <param name="width">the width</param>
        /// <returns>true if successful</returns>
        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            IEnumerable<IxtadorShape> arrayShapes = thisShape.ExplodedArrayShapes;

            return ShapeUtil.BoundaryWidth(arrayShapes, ref width);
        }

        /// <summary>
        /// Finds the height from the shapes' boundary
        /// </summary>
        /// <param name="shape">shape to be measured from</param>
        /// <param name="height">the height</param>
        /// <returns>true if successful</returns>
        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            IxtadorRectangularArray thisShape = (IxtadorRectangularArray)shape;

            IEnumerable<IxtadorShape> arrayShapes = thisShape.ExplodedArrayShapes;

            return ShapeUtil.BoundaryHeight(arrayShapes, ref height);
        }
    }
}
