using System;
using System.Collections.Generic;

using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Shapes.Manipulator
{
    /// <summary>
    /// A class for polyline manipulation
    /// </summary>
    [Serializable]
    public sealed class RectangleManipulator : IShapeManipulator
    {
        //----------------------
        // ShapeManipulator implementation
        //----------------------

        public IxtadorManipulatorType ManipulatorType => IxtadorManipulatorType.Rectangle;

        /// <summary>
        /// Clone the polyline
        /// </summary>
        /// <param name="shape">shape to be cloned</param>
        /// <returns>the clone polyline object</returns>
        public IxtadorShape Clone(IxtadorShape shape)
        {
            // The clone is created as a polyline shape and copies the source, so a rectangle is
            // stored as a polyline whose vertices are its corners.
            IxtadorShape clone = ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            clone.Copy(shape);
            // The source's manipulator is carried over so the clone keeps behaving as a rectangle
            // and not as a plain polyline.
            clone.Manipulator = shape.Manipulator;
            return clone;
        }

        /// <summary>
        /// Move the polyline
        /// </summary>
        /// <param name="shape">the polyline</param>
        /// <param name="dx">delta x distance</param>
        /// <param name="dy">delta y distance</param>
        public void Move(IxtadorShape shape, float dx, float dy)
        {
            // Every method here casts to IxtadorPolyline, so the shape passed in must be a
            // polyline; any other type throws InvalidCastException.
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            for (int i = 0; i < pline.Vertices.Count; i++)
            {
                pline.Vertices[i].Move(dx, dy);
            }
        }

        /// <summary>
        /// Rotate the polyline
        /// </summary>
        /// <param name="shape">the polyline</param>
        /// <param name="angle">angle to rotate in radians</param>
        public void Rotate(IxtadorShape shape, float angle)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            for (int i = 0; i < pline.Vertices.Count; i++)
            {
                pline.Vertices[i].Rotate(angle);
            }
        }

        /// <summary>
        /// Rotate the polyline
        /// </summary>
        /// <param name="shape">the polyline</param>
        /// <param name="angle">angle to rotate in radians</param>
        /// <param name="refPoint">pivot point</param>
        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            for (int i = 0; i < pline.Vertices.Count; i++)
            {
                pline.Vertices[i].Rotate(angle, refPoint);
            }
        }

        /// <summary>
        /// Scale the polyline
        /// </summary>
        /// <param name="shape">the polyline</param>
        /// <param name="scaleFactor">factor to scale by</param>
        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            for (int i = 0; i < pline.Vertices.Count; i++)
            {
                pline.Vertices[i].Scale(scaleFactor);
            }
        }

        /// <summary>
        /// Scale the polyline differentially in the X and Y
        /// </summary>
        /// <param name="shape">the polyline object</param>
        /// <param name="scaleX">factor to scale by in x</param>
        /// <param name="scaleY">factor to scale by in y</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            // Uniform scaling, including a mirror on one or both axes, keeps a rectangle a
            // rectangle at any angle, so the direction check only runs when the two absolute
            // factors differ.
            if (Math.Abs(scaleX) != Math.Abs(scaleY))
            {
                // The direction of the first edge, from vertex 0 to vertex 1, is taken as the
                // rectangle's rotation. This needs at least two vertices, or the indexer throws.
                float angle = MathUtil.GetAngleInZeroTo2PI(pline.Vertices[0].DirectionAngleTo(pline.Vertices[1]));
                if (angle != 0.0f)
                {
                    // These literals are the float values of pi/2, pi and 3pi/2. At these angles,
                    // and at 0, the edges lie along the axes, so non-uniform scaling still yields
                    // a rectangle. The comparison is exact, so an angle that is off by rounding,
                    // such as 1.5707963, counts as rotated.
                    if (angle != 1.5707964f
                        && angle != 3.1415927f
                        && angle != 4.712389f)
                    {
                        // Non-uniform scaling of a rotated rectangle, will convert to polyline
                        pline.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Polyline);
                    }
                }
            }
            // The angle is read before this loop on purpose, because scaling first could change
            // the edge direction that the test depends on.
            for (int i = 0; i < pline.Vertices.Count; i++)
            {
                pline.Vertices[i].Scale(scaleX, scaleY);
            }
        }

        /// <summary>
        /// Scale the polyline differentially in the X and Y
        /// </summary>
        /// <param name="shape">the polyline object</param>
        /// <param name="scaleX">factor to scale by in x</param>
        /// <param name="scaleY">factor to scale by in y</param>
        /// <param name="refPoint">pivot point</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            // Same rule as the overload without a pivot: a non-uniform scale of a rectangle that
            // is not axis-aligned turns it into a polyline. A pivot does not change this.
            if (Math.Abs(scaleX) != Math.Abs(scaleY))
            {
                float angle = MathUtil.GetAngleInZeroTo2PI(pline.Vertices[0].DirectionAngleTo(pline.Vertices[1]));
                if (angle != 0.0f)
                {
                    if (angle != 1.5707964f
                        && angle != 3.1415927f
                        && angle != 4.712389f)
                    {
                        // Non-uniform scaling of a rotated rectangle, will convert to polyline
                        pline.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Polyline);
                    }
                }
            }
            for (int i = 0; i < pline.Vertices.Count; i++)
            {
                pline.Vertices[i].Scale(scaleX, scaleY, refPoint);
            }
        }

        /// <summary>
        /// Tansform the line by projective transform
        /// </summary>
        /// <param name="shape">shape to transform</param>
        /// <param name="a">transform matrix parameter</param>
        /// <param name="b">transform matrix parameter</param>
        /// <param name="c">transform matrix parameter</param>
        /// <param name="d">transform matrix parameter</param>
        /// <param name="xShift">translation shift in the x</param>
        /// <param name="yShift">translation shift in the y</param>
        /// <returns>the transformed polyline object</returns>
        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            // The input is cloned and the clone is transformed and returned, so the original shape
            // is left unchanged. A general matrix can shear the shape, so the result may not be a
            // rectangle.
            IxtadorPolyline transformedPolyline = (IxtadorPolyline)((IxtadorPolyline)shape).Clone();

            for (int i = 0; i < transformedPolyline.Vertices.Count; i++)
            {
                transformedPolyline.Vertices[i].Transform(a, b, c, d, xShift, yShift);
            }

            return transformedPolyline;
        }

        /// <summary>
        /// Determines whether a point is on the polyline
        /// </summary>
        /// <param name="shape">polyline</param>
        /// <param name="point">point to test</param>
        /// <returns>true if the point is on the polyline</returns>
        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            // Always false, whatever point is given.
            return false;
        }

        /// <summary>
        /// Determine if a point is in, out or on the polyline
        /// </summary>
        /// <param name="shape">polyline shape</param>
        /// <param name="point">point to test</param>
        /// <returns>point location</returns>
        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            // Open polylines have no interior, so they get Nondeterministic without any test.
            if (pline.Closed)
            {
                // Uses a ray crossing parity test for closed polylines.

                if (pline.IsPointOnTheShape(point))
                {
                    return PointLocation.OnTheShape;
                }

                float x0, x1, y0, y1;

                bool ray_tracing_includes_point = false;
                // Each edge runs from the previous vertex to the current one, starting with the
                // closing edge from the last vertex to vertex 0.
                int startIndex = pline.Vertices.Count - 1;
                if (startIndex <= 0)
                {
                    // Less than two vertices.
                    return PointLocation.Nondeterministic;
                }

                for (int index = 0; index < pline.Vertices.Count; index++)
                {
                    x0 = pline.Vertices[startIndex].X;
                    y0 = pline.Vertices[startIndex].Y;
                    x1 = pline.Vertices[index].X;
                    y1 = pline.Vertices[index].Y;

                    // Horizontal edges are skipped. The strict comparisons below also skip a ray
                    // that passes exactly through a vertex's Y, so that a vertex is not counted on
                    // both of its edges.
                    if (y0 != y1)
                    {
                        if (point.Y < y0 && point.Y > y1 || point.Y < y1 && point.Y > y0)
                        {
                            // The ray parallel to the x-axis crosses this line.
                            float inverseSlope = (point.Y - y0) * (x0 - x1) / (y0 - y1) + x0;
                            if (point.X < inverseSlope)
                            {
                                // The ray crosses the line to the right of the point.
                                ray_tracing_includes_point = !ray_tracing_includes_point;
                            }
                        }
                    }

                    startIndex = index;
                }

                if (ray_tracing_includes_point)
                {
                    return PointLocation.Inside;
                }
                else
                {
                    return PointLocation.Outside;
                }
            }
            else
            {
                return PointLocation.Nondeterministic;
            }
        }

        /// <summary>
        /// Checks to see if the polyline crosses a rectangle.
        /// </summary>
        /// <param name="shape">shape to check</param>
        /// <param name="rect">rectangle to check against</param>
        /// <returns>true if the polyline crosses the rectangle</returns>
        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            // One line object is reused for every edge; its endpoints are overwritten on each
            // pass.
            IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            int leadIndex = 0;
            int followingIndex = 0;

            if (pline.Closed)
            {
                // A closed polyline starts with the closing edge (last vertex, then vertex 0). An
                // open one starts at edge 0 to 1.
                leadIndex = pline.Vertices.Count - 1;
                followingIndex = 0;
            }
            else
            {
                leadIndex = 0;
                followingIndex = 1;
            }
            // An empty closed polyline gives leadIndex -1, and a closed polyline with one vertex
            // gives lead == following == 0. In both cases there is no edge, so the result is
            // false. An open polyline with 0 or 1 vertex skips the loop instead.
            if (leadIndex < 0 || leadIndex == followingIndex)
            {
                return false;
            }

            while (followingIndex < pline.Vertices.Count)
            {
                line.StartPoint.Copy(pline.Vertices[leadIndex]);
                line.EndPoint.Copy(pline.Vertices[followingIndex]);

                if (line.CrossesRectangle(rect))
                {
                    return true;
                }

                // The current end vertex becomes the next start, so edges follow in vertex order.
                leadIndex = followingIndex++;
            }

            // Polyline does not cross the rectangle
            return false;
        }

        /// <summary>
        /// Checks to see if the polyline is inside a rectangle.
        /// </summary>
        /// <param name="shape">shape to check</param>
        /// <param name="rect">rectangle to check against</param>
        /// <returns>true if the polyline is inside the rectangle</returns>
        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            // Every vertex must lie within the rectangle, with the edges counted as inside. An
            // empty polyline returns true. The tests are negated comparisons, so a NaN coordinate
            // also fails them.
            for (int i = 0; i < pline.Vertices.Count; i++)
            {
                if (!(pline.Vertices[i].X >= rect.LowerLeftPoint.X)
                    || !(pline.Vertices[i].X <= rect.UpperRightPoint.X)
                    || !(pline.Vertices[i].Y >= rect.LowerLeftPoint.Y)
                    || !(pline.Vertices[i].Y <= rect.UpperRightPoint.Y))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks to see if the polyline either crosses or is inside a rectangle.
        /// </summary>
        /// <param name="shape">shape to check</param>
        /// <param name="rect">rectangle to check against</param>
        /// <returns>true if the polyline either crosses or is inside the rectangle</returns>
        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            int leadIndex = 0;
            int followingIndex = 0;

            if (pline.Closed)
            {
                leadIndex = pline.Vertices.Count - 1;
                followingIndex = 0;
            }
            else
            {
                leadIndex = 0;
                followingIndex = 1;
            }
            if (leadIndex < 0 || leadIndex == followingIndex)
            {
                return false;
            }


            // A polyline with its first vertex inside the rectangle is selected at once. Later
            // vertices are checked in the loop as each edge is visited.
            if (pline.Vertices.Count > 0 && rect.PointIsInside(pline.Vertices[0]))
            {
                return true;
            }

            while (followingIndex < pline.Vertices.Count)
            {
                // A hit counts on either an edge crossing the rectangle or a vertex inside it, so
                // a polyline fully inside with no crossing is still found.
                if (rect.CrossesLine(pline.Vertices[followingIndex], pline.Vertices[leadIndex]))
                {
                    return true;
                }
                if (rect.PointIsInside(pline.Vertices[followingIndex]))
                {
                    return true;
                }

                leadIndex = followingIndex++;
            }

            // Polyline does not cross the rectangle
            return false;
        }

        /// <summary>
        /// Calculates the shortest distance from the shape to the point
        /// </summary>
        /// <param name="shape">shape to be measured from</param>
        /// <param name="point">point to calculate distance to</param>
        /// <returns>the shortest distance from the shape to the point</returns>
        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            float leastDistance = float.MaxValue;
            float minDistance;

            int leadIndex = 0;
            int followingIndex = 0;

            if (pline.Closed)
            {
                leadIndex = pline.Vertices.Count - 1;
                followingIndex = 0;
            }
            else
            {
                leadIndex = 0;
                followingIndex = 1;
            }
            if (leadIndex < 0 || leadIndex == followingIndex)
            {
                // -1 marks "no edges" (an empty polyline, or a closed one with a single vertex).
                // Callers must not treat it as a distance.
                return -1.0f;
            }

            while (followingIndex < pline.Vertices.Count)
            {
                minDistance = PointUtil.ShortestDistance(point, pline.Vertices[leadIndex], pline.Vertices[followingIndex]);
                if (minDistance < leastDistance)
                {
                    leastDistance = minDistance;
                }

                leadIndex = followingIndex++;
            }

            // If no edge was measured, the MaxValue start value is mapped to the same -1 marker.
            if (leastDistance == float.MaxValue)
            {
                leastDistance = -1.0f;
            }

            return leastDistance;
        }

        /// <summary>
        /// Determines the closest point on the shape to the point, as measured by the 
        /// shape normal
        /// </summary>
        /// <param name="shape">shape in question</param>
        /// <param name="point">point to measure from</param>
        /// <returns>point on the shape</returns>
        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            // Always null; callers must be ready for a null point.
            return null;
        }

        //----------------------
        // Boundary Methods
        //----------------------

        /// <summary>
        /// Finds the minimum x value from the shapes
        /// </summary>
        /// <param name="shape">shape measured from</param>
        /// <param name="minimumX">minimum x</param>
        /// <returns>true if successful</returns>
        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            List<IxtadorPoint> vertices = pline.Vertices;
            if (vertices.Count > 0)
            {
                // Starting at PositiveInfinity means the first vertex always replaces it. The ref
                // value is only changed when there is at least one vertex.
                minimumX = float.PositiveInfinity;
                for (int i = 0; i < vertices.Count; i++)
                {
                    if (vertices[i].X < minimumX)
                    {
                        minimumX = vertices[i].X;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the minimum y value from the shapes
        /// </summary>
        /// <param name="shape">shape measured from</param>
        /// <param name="minimumY">minimum y value</param>
        /// <returns>true if successful</returns>
        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            List<IxtadorPoint> vertices = pline.Vertices;
            if (vertices.Count > 0)
            {
                minimumY = float.PositiveInfinity;
                for (int i = 0; i < vertices.Count; i++)
                {
                    if (vertices[i].Y < minimumY)
                    {
                        minimumY = vertices[i].Y;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the maximum x value from the shapes
        /// </summary>
        /// <param name="shape">shapes to be measured from</param>
        /// <param name="maximumX">maximum x value</param>
        /// <returns>true if successful</returns>
        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            List<IxtadorPoint> vertices = pline.Vertices;
            if (vertices.Count > 0)
            {
                maximumX = float.NegativeInfinity;
                for (int i = 0; i < vertices.Count; i++)
                {
                    if (vertices[i].X > maximumX)
                    {
                        maximumX = vertices[i].X;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the maximum y value from the shapes
        /// </summary>
        /// <param name="shape">shape to be measured from</param>
        /// <param name="maximumY">maximum y value</param>
        /// <returns>true if successful</returns>
        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            List<IxtadorPoint> vertices = pline.Vertices;
            if (vertices.Count > 0)
            {
                maximumY = float.NegativeInfinity;
                for (int i = 0; i < vertices.Count; i++)
                {
                    if (vertices[i].Y > maximumY)
                    {
                        maximumY = vertices[i].Y;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the lower left corner from the shapes' boundary
        /// </summary>
        /// <param name="shape">shape to be measured from</param>
        /// <param name="lowerLeftCorner">lower left corner</param>
        /// <returns>true if successful</returns>
        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            List<IxtadorPoint> vertices = pline.Vertices;
            if (vertices.Count > 0)
            {
                // The passed-in point is filled in place. With no vertices it is left untouched
                // and false is returned.
                lowerLeftCorner.X = float.PositiveInfinity;
                lowerLeftCorner.Y = float.PositiveInfinity;
                for (int i = 0; i < vertices.Count; i++)
                {
                    if (vertices[i].X < lowerLeftCorner.X)
                    {
                        lowerLeftCorner.X = vertices[i].X;
                    }

                    if (vertices[i].Y < lowerLeftCorner.Y)
                    {
                        lowerLeftCorner.Y = vertices[i].Y;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the upper right corner from the shapes' boundary
        /// </summary>
        /// <param name="shape">shape to be measured from</param>
        /// <param name="upperRightCorner">upper right corner</param>
        /// <returns>true if successful</returns>
        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            List<IxtadorPoint> vertices = pline.Vertices;
            if (vertices.Count > 0)
            {
                upperRightCorner.X = float.NegativeInfinity;
                upperRightCorner.Y = float.NegativeInfinity;
                for (int i = 0; i < vertices.Count; i++)
                {
                    if (vertices[i].X > upperRightCorner.X)
                    {
                        upperRightCorner.X = vertices[i].X;
                    }

                    if (vertices[i].Y > upperRightCorner.Y)
                    {
                        upperRightCorner.Y = vertices[i].Y;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the rectangle's boundary
        /// </summary>
        /// <param name="shape">shape to be measured from</param>
        /// <param name="shapeBoundary">rectangle boundary</param>
        /// <returns>true if successful</returns>
        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            List<IxtadorPoint> vertices = pline.Vertices;
            if (vertices.Count > 0)
            {
                // The bounds start as an inverted infinite box, so that after one vertex they fit
                // that vertex exactly.
                shapeBoundary.UpperRightPoint.X = float.NegativeInfinity;
                shapeBoundary.UpperRightPoint.Y = float.NegativeInfinity;
                shapeBoundary.LowerLeftPoint.X = float.PositiveInfinity;
                shapeBoundary.LowerLeftPoint.Y = float.PositiveInfinity;

                for (int i = 0; i < vertices.Count; i++)
                {
                    if (vertices[i].X < shapeBoundary.LowerLeftPoint.X)
                    {
                        shapeBoundary.LowerLeftPoint.X = vertices[i].X;
                    }

                    if (vertices[i].Y < shapeBoundary.LowerLeftPoint.Y)
                    {
                        shapeBoundary.LowerLeftPoint.Y = vertices[i].Y;
                    }

                    if (vertices[i].X > shapeBoundary.UpperRightPoint.X)
                    {
                        shapeBoundary.UpperRightPoint.X = vertices[i].X;
                    }

                    if (vertices[i].Y > shapeBoundary.UpperRightPoint.Y)
                    {
                        shapeBoundary.UpperRightPoint.Y = vertices[i].Y;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the width from the shapes' boundary
        /// </summary>
        /// <param name="shape">shape to be measured from</param>
        /// <param name="width">the width</param>
        /// <returns>true if successful</returns>
        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            List<IxtadorPoint> vertices = pline.Vertices;
            if (vertices.Count > 0)
            {
                float maxX = float.NegativeInfinity;
                float minX = float.PositiveInfinity;
                for (int i = 0; i < vertices.Count; i++)
                {
                    if (vertices[i].X < minX)
                    {
                        minX = vertices[i].X;
                    }

                    if (vertices[i].X > maxX)
                    {
                        maxX = vertices[i].X;
                    }
                }

                // Example: vertex X values of 2, -3 and 5 give a width of 5 - (-3) = 8. A single
                // vertex gives 0.
                width = maxX - minX;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the height from the shapes' boundary
        /// </summary>
        /// <param name="shape">shape to be measured from</param>
        /// <param name="height">the height</param>
        /// <returns>true if successful</returns>
        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            IxtadorPolyline pline = (IxtadorPolyline)shape;

            List<IxtadorPoint> vertices = pline.Vertices;
            if (vertices.Count > 0)
            {
                float maxY = float.NegativeInfinity;
                float minY = float.PositiveInfinity;
                for (int i = 0; i < vertices.Count; i++)
                {
                    if (vertices[i].Y < minY)
                    {
                        minY = vertices[i].Y;
                    }

                    if (vertices[i].Y > maxY)
                    {
                        maxY = vertices[i].Y;
                    }
                }

                // Same rule as the width, on Y. A single vertex gives a height of 0.
                height = maxY - minY;
                return true;
            }

            return false;
        }
    }
}
