/*
 * Performs geometry on a polyline's list of vertices. Move, Rotate and Scale change the vertices
 * in place, while Transform works on a clone and returns it. The edge queries (IsPointOnTheShape,
 * CrossesRectangle, ShortestDistanceFromPoint, ClosestPointTo) share one walk in which index i
 * trails j by one. For a closed polyline the walk starts on the closing edge, from the last vertex
 * to vertex 0; for an open one it starts on the edge from vertex 0 to 1. Either way, fewer than
 * two vertices means there is no edge. The boundary methods scan every vertex from infinite
 * starting values and return false for an empty list without touching their outputs.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Util;

namespace Lorderia.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Geometry operations for polylines. Every method casts the shape to LorderiaPolyline, so any
    /// other shape type throws InvalidCastException.
    /// </summary>
    [Serializable]
    public sealed class PolylineManipulator : IShapeManipulator
    {
        #region IShapeManipulator implementation
        public LorderiaManipulatorType ManipulatorType
        {
            get { return LorderiaManipulatorType.Polyline; }
        }

        public LorderiaShape Clone(LorderiaShape shape)
        {
            // A new polyline from the factory copies the source, so the clone does not share the
            // source's vertex list.
            LorderiaShape clone = ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
            clone.Copy(shape);
            return clone;
        }

        public void Move(LorderiaShape shape, float dx, float dy)
        {
            // Each vertex moves by its own Move. The shape keeps the same vertex objects and
            // count.
            LorderiaPolyline p = (LorderiaPolyline)shape;
            for (int i = 0; i < p.Vertices.Count; i++)
            {
                p.Vertices[i].Move(dx, dy);
            }
        }

        /// <summary>
        /// Each vertex rotates through its own Rotate. No common centre is computed here.
        /// </summary>
        public void Rotate(LorderiaShape shape, float angle)
        {
            LorderiaPolyline p = (LorderiaPolyline)shape;
            for (int i = 0; i < p.Vertices.Count; i++)
            {
                p.Vertices[i].Rotate(angle);
            }
        }

        public void Rotate(LorderiaShape shape, float angle, LorderiaPoint refPoint)
        {
            LorderiaPolyline p = (LorderiaPolyline)shape;
            for (int i = 0; i < p.Vertices.Count; i++)
            {
                p.Vertices[i].Rotate(angle, refPoint);
            }
        }

        /// <summary>
        /// Uniform scaling is delegated to each vertex. No centre point is computed here.
        /// </summary>
        public void Scale(LorderiaShape shape, float scaleFactor)
        {
            LorderiaPolyline p = (LorderiaPolyline)shape;
            for (int i = 0; i < p.Vertices.Count; i++)
            {
                p.Vertices[i].Scale(scaleFactor);
            }
        }

        public void Scale(LorderiaShape shape, float scaleX, float scaleY)
        {
            LorderiaPolyline p = (LorderiaPolyline)shape;
            for (int i = 0; i < p.Vertices.Count; i++)
            {
                p.Vertices[i].Scale(scaleX, scaleY);
            }
        }

        /// <summary>
        /// Each vertex scales about refPoint, so refPoint itself stays fixed.
        /// </summary>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY, LorderiaPoint refPoint)
        {
            LorderiaPolyline p = (LorderiaPolyline)shape;
            for (int i = 0; i < p.Vertices.Count; i++)
            {
                p.Vertices[i].Scale(scaleX, scaleY, refPoint);
            }
        }

        /// <summary>
        /// The polyline is cloned first and only the clone's vertices are transformed. The caller's
        /// shape stays unchanged and the transformed copy is returned.
        /// </summary>
        public LorderiaShape Transform(LorderiaShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            LorderiaPolyline p = (LorderiaPolyline)((LorderiaPolyline)shape).Clone();
            for (int i = 0; i < p.Vertices.Count; i++)
            {
                p.Vertices[i].Transform(a, b, c, d, xShift, yShift);
            }

            return p;
        }

        /// <summary>
        /// Tests each edge in the shared walk and returns true at the first edge the point lies on.
        /// A closed polyline also tests its closing edge.
        /// </summary>
        public bool IsPointOnTheShape(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaPolyline p = (LorderiaPolyline)shape;
            int i, j;
            if (p.Closed)
            {
                i = p.Vertices.Count - 1;
                j = 0;
            }
            else
            {
                i = 0;
                j = 1;
            }

            // Closed with 0 vertices gives i = -1, and closed with 1 vertex gives i == j == 0. An
            // open polyline with fewer than two vertices skips the loop below and also returns
            // false.
            if (i < 0 || i == j)
            {
                return false; // no edge exists
            }

            while (j < p.Vertices.Count)
            {
                double dx1, dx2, dy1, dy2;  // Just intermediate calc variables
                double a1, a2;              // Cross and dot products used to find if the point is on the edge or not
                // (dx1, dy1) runs along the edge from vertex i to vertex j, and (dx2, dy2) runs
                // from vertex i to the point. Example: for edge (0,0)->(10,0) and point
                // (5,0.0005), a1 = -0.005 against a tolerance of 0.01, a2 = 50, and dx2/dx1 = 0.5,
                // so the point is on the edge. For point (15,0), dx2/dx1 = 1.5 and the edge is
                // rejected.
                dx1 = p.Vertices[j].X - p.Vertices[i].X;
                dx2 = point.X - p.Vertices[i].X;
                dy1 = p.Vertices[j].Y - p.Vertices[i].Y;
                dy2 = point.Y - p.Vertices[i].Y;
                // The point lies on the edge's ray when it is within 1e-3 of the edge's line, on
                // the side of vertex i where vertex j is; vertex i itself counts.
                a1 = dy1 * dx2 - dx1 * dy2;
                a2 = dx1 * dx2 + dy1 * dy2;
                if (Math.Abs(a1) <= 1e-3 * Math.Sqrt(dx1 * dx1 + dy1 * dy1) && a2 >= 0)
                {
                    // Below statement checks whether the point between the beginning and ending
                    // points of the line. This check is required when the line segment is zero 
                    // and all the points will be on the line segment found by this algorithm
                    if ((dy1 != 0 && dy2 / dy1 <= 1) || (dx1 != 0 && dx2 / dx1 <= 1))
                    {
                        return true;
                    }
                }
                // The current end vertex becomes the next start, so each vertex after the first
                // opens exactly one edge.
                i = j++;
            }

            return false;
        }

        /// <summary>
        /// Only closed polylines have an inside. Points on an edge are reported before the ray
        /// test, so the tolerance in IsPointOnTheShape decides the boundary.
        /// </summary>
        public PointLocation WhereThePointIs(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaPolyline p = (LorderiaPolyline)shape;
            if (!p.Closed)
            {
                return PointLocation.Nondeterministic;
            }

            if (p.IsPointOnTheShape(point))
            {
                return PointLocation.OnTheShape;
            }

            bool inside = false;
            int i = p.Vertices.Count - 1;
            // Fewer than two vertices leaves no area to test.
            if (i <= 0)
            {
                return PointLocation.Nondeterministic;
            }

            int j = 0;
            while (j < p.Vertices.Count)
            {
                float x1 = p.Vertices[i].X;
                float y1 = p.Vertices[i].Y;
                float x2 = p.Vertices[j].X;
                float y2 = p.Vertices[j].Y;
                // Even-odd ray test along +X. Horizontal edges are skipped; each edge includes its
                // lower end and excludes its upper end, so a vertex level with the point counts once.
                if ((y1 != y2) && ((point.Y < y1 && point.Y >= y2) || (point.Y < y2 && point.Y >= y1)))
                {
                    // The right side is the X at which the edge reaches point.Y. Example: for the
                    // square (0,0),(10,0),(10,10),(0,10) and point (5,5), the edge at x=10 toggles
                    // because 5 < 10, and the edge at x=0 does not. That is one crossing, so the
                    // point is Inside.
                    if (point.X < (((point.Y - y1) * (x1 - x2)) / (y1 - y2)) + x1)
                    {
                        inside = !inside;
                    }
                }
                i = j++;
            }

            if (inside)
            {
                return PointLocation.Inside;
            }

            return PointLocation.Outside;
        }

        /// <summary>
        /// Returns true at the first edge that rect.CrossesLine accepts. Fewer than two vertices
        /// returns false.
        /// </summary>
        public bool CrossesRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaPolyline p = (LorderiaPolyline)shape;
            int i, j;
            if (p.Closed)
            {
                i = p.Vertices.Count - 1;
                j = 0;
            }
            else
            {
                i = 0;
                j = 1;
            }

            if (i < 0 || i == j)
            {
                return false; // no edge exists
            }

            while (j < p.Vertices.Count)
            {
                if (rect.CrossesLine(p.Vertices[i], p.Vertices[j]))
                {
                    return true;
                }
                i = j++;
            }
            return false;
        }

        /// <summary>
        /// Every vertex must lie within the rectangle, bounds included. Because a rectangle is
        /// convex, the segments between those vertices are then inside too. A polyline with no
        /// vertices returns true because the loop never runs.
        /// </summary>
        public bool InsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaPolyline line = (LorderiaPolyline)shape;
            for (int i = 0; i < line.Vertices.Count; i++)
            {
                if (line.Vertices[i].X < rect.LowerLeftPoint.X || line.Vertices[i].X > rect.UpperRightPoint.X ||
                    line.Vertices[i].Y < rect.LowerLeftPoint.Y || line.Vertices[i].Y > rect.UpperRightPoint.Y)
                {
                    return false;
                }
            }
            return true;
        }

        public bool CrossesOrInsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaPolyline line = (LorderiaPolyline)shape;
            // Uses the polyline's own InsideRectangle and CrossesRectangle. The containment test
            // runs first, and when it succeeds the crossing test is skipped.
            return line.InsideRectangle(rect) || line.CrossesRectangle(rect);
        }

        /// <summary>
        /// Returns the smallest distance from the point to any edge, or -1 when there is no edge.
        /// </summary>
        public float ShortestDistanceFromPoint(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaPolyline p = (LorderiaPolyline)shape;
            float shortestDistance = float.MaxValue;
            int i, j;

            if (p.Closed)
            {
                i = p.Vertices.Count - 1;
                j = 0;
            }
            else
            {
                i = 0;
                j = 1;
            }
            if (i < 0 || i == j)
            {
                return -1f; // no edge exists
            }

            while (j < p.Vertices.Count)
            {
                float shortestDistanceFromCurrentLineSegment = PointUtil.ShortestDistance(point, p.Vertices[i], p.Vertices[j]);
                if (shortestDistanceFromCurrentLineSegment < shortestDistance) // this is the shortest distance yet!
                {
                    shortestDistance = shortestDistanceFromCurrentLineSegment;
                }
                i = j++;
            }
            // This is still float.MaxValue only when no edge gave a smaller value. For example,
            // every distance was NaN, because a comparison with NaN is false. That case is treated
            // like having no edge.
            if (shortestDistance == float.MaxValue)
            {
                shortestDistance = -1f;
            }
            return shortestDistance;
        }

        /// <summary>
        /// Finds the nearest edge as ShortestDistanceFromPoint does, then projects the point onto
        /// that edge. The strict &lt; keeps the first edge found on a tie, and on a closed polyline
        /// that is the closing edge. It returns null when there is no edge.
        /// </summary>
        public LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaPolyline p = (LorderiaPolyline)shape;
            float shortestDistance = float.MaxValue;
            int closestlySegementedIndex = -1;
            int i, j;

            if (p.Closed)
            {
                i = p.Vertices.Count - 1;
                j = 0;
            }
            else
            {
                i = 0;
                j = 1;
            }
            if (i < 0 || i == j)
            {
                return null; // no edge exists
            }

            while (j < p.Vertices.Count)
            {
                float shortestDistanceFromCurrentLineSegment = PointUtil.ShortestDistance(point, p.Vertices[i], p.Vertices[j]);
                if (shortestDistanceFromCurrentLineSegment < shortestDistance) // this is the shortest distance yet!
                {
                    shortestDistance = shortestDistanceFromCurrentLineSegment;
                    // Only the edge's end index is kept. Its start index is rebuilt below from the
                    // walk's rule.
                    closestlySegementedIndex = j;
                }
                i = j++;
            }
            if (closestlySegementedIndex == -1)
                return null;

            int closest0;
            // End index 0 occurs only for the closing edge of a closed polyline, whose start is
            // the last vertex.
            if (closestlySegementedIndex == 0)
            {
                closest0 = p.Vertices.Count - 1;
            }
            else
            {
                closest0 = closestlySegementedIndex - 1;
            }
            float p12x21 = p.Vertices[closestlySegementedIndex].X - p.Vertices[closest0].X;
            float p12y21 = p.Vertices[closestlySegementedIndex].Y - p.Vertices[closest0].Y;
            float p1x1x0 = point.X - p.Vertices[closest0].X;
            float p1y1y0 = point.Y - p.Vertices[closest0].Y;

            // The projection of the point onto the edge is measured from the start vertex. A value
            // of 0 or less means the point lies before the start, and this also covers a
            // zero-length edge.
            float dotProduct = p12x21 * p1x1x0 + p12y21 * p1y1y0;

            if (dotProduct <= 0f)
            {
                return p.Vertices[closest0].Clone2D();
            }

            float dotNorm = p12x21 * p12x21 + p12y21 * p12y21;
            // A dot product that reaches the squared edge length means the projection lies at or
            // past the end vertex. Example: edge (0,0)->(10,0) with point (12,1) gives 120 >= 100,
            // so (10,0) is returned.
            if (dotNorm <= dotProduct)
            {
                return p.Vertices[closestlySegementedIndex].Clone2D();
            }

            //shortest distance is on the segment
            float t = dotProduct / dotNorm;

            // Example: edge (0,0)->(10,0) with point (4,3) gives dot 40 and norm 100, so t = 0.4
            // and the result is (4,0).
            return new LorderiaPoint(t * p12x21 + p.Vertices[closest0].X, t * p12y21 + p.Vertices[closest0].Y);
        }

        /// <summary>
        /// Returns false and leaves minimumX unchanged for an empty polyline. Otherwise minimumX
        /// holds the smallest vertex X.
        /// </summary>
        public bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX)
        {
            LorderiaPolyline line = (LorderiaPolyline)shape;
            List<LorderiaPoint> m_Vertices = line.Vertices;
            if (m_Vertices.Count > 0)
            {
                minimumX = float.PositiveInfinity;
                for (int i = 0; i < m_Vertices.Count; i++)
                {
                    if (m_Vertices[i].X < minimumX)
                    {
                        minimumX = m_Vertices[i].X;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same scan as BoundaryMinimumX, for the smallest vertex Y.
        /// </summary>
        public bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY)
        {
            LorderiaPolyline line = (LorderiaPolyline)shape;
            List<LorderiaPoint> m_Vertices = line.Vertices;
            if (m_Vertices.Count > 0)
            {
                minimumY = float.PositiveInfinity;
                for (int i = 0; i < m_Vertices.Count; i++)
                {
                    if (m_Vertices[i].Y < minimumY)
                    {
                        minimumY = m_Vertices[i].Y;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false for an empty polyline without touching maximumX. Starting at negative
        /// infinity, the first vertex always sets the value.
        /// </summary>
        public bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX)
        {
            LorderiaPolyline line = (LorderiaPolyline)shape;
            List<LorderiaPoint> m_Vertices = line.Vertices;
            if (m_Vertices.Count > 0)
            {
                maximumX = float.NegativeInfinity;
                for (int i = 0; i < m_Vertices.Count; i++)
                {
                    if (m_Vertices[i].X > maximumX)
                    {
                        maximumX = m_Vertices[i].X;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same scan as BoundaryMaximumX, for the largest vertex Y.
        /// </summary>
        public bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY)
        {
            LorderiaPolyline line = (LorderiaPolyline)shape;
            List<LorderiaPoint> m_Vertices = line.Vertices;
            if (m_Vertices.Count > 0)
            {
                maximumY = float.NegativeInfinity;
                for (int i = 0; i < m_Vertices.Count; i++)
                {
                    if (m_Vertices[i].Y > maximumY)
                    {
                        maximumY = m_Vertices[i].Y;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The caller's point is overwritten in place with the smallest X and the smallest Y, which
        /// can come from different vertices.
        /// </summary>
        public bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner)
        {
            LorderiaPolyline line = (LorderiaPolyline)shape;
            List<LorderiaPoint> m_Vertices = line.Vertices;
            if (m_Vertices.Count > 0)
            {
                lowerLeftCorner.X = float.PositiveInfinity;
                lowerLeftCorner.Y = float.PositiveInfinity;
                for (int i = 0; i < m_Vertices.Count; i++)
                {
                    if (m_Vertices[i].X < lowerLeftCorner.X)
                    {
                        lowerLeftCorner.X = m_Vertices[i].X;
                    }
                    if (m_Vertices[i].Y < lowerLeftCorner.Y)
                    {
                        lowerLeftCorner.Y = m_Vertices[i].Y;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the largest X and the largest Y into the caller's point, each taken independently
        /// over all vertices.
        /// </summary>
        public bool BoundaryUpperRightCorner(LorderiaShape shape, LorderiaPoint upperRightCorner)
        {
            LorderiaPolyline line = (LorderiaPolyline)shape;
            List<LorderiaPoint> m_Vertices = line.Vertices;
            if (m_Vertices.Count > 0)
            {
                upperRightCorner.X = float.NegativeInfinity;
                upperRightCorner.Y = float.NegativeInfinity;
                for (int i = 0; i < m_Vertices.Count; i++)
                {
                    if (m_Vertices[i].X > upperRightCorner.X)
                    {
                        upperRightCorner.X = m_Vertices[i].X;
                    }
                    if (m_Vertices[i].Y > upperRightCorner.Y)
                    {
                        upperRightCorner.Y = m_Vertices[i].Y;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the caller's rectangle in place, so its corner points must already exist. On an
        /// empty polyline it returns false and leaves the rectangle unchanged.
        /// </summary>
        public bool Boundary(LorderiaShape shape, LorderiaRectangle shapeBoundary)
        {
            LorderiaPolyline line = (LorderiaPolyline)shape;
            List<LorderiaPoint> m_Vertices = line.Vertices;
            if (m_Vertices.Count > 0)
            {
                shapeBoundary.UpperRightPoint.X = float.NegativeInfinity;
                shapeBoundary.UpperRightPoint.Y = float.NegativeInfinity;
                shapeBoundary.LowerLeftPoint.X = float.PositiveInfinity;
                shapeBoundary.LowerLeftPoint.Y = float.PositiveInfinity;
                for (int i = 0; i < m_Vertices.Count; i++)
                {
                    if (m_Vertices[i].X < shapeBoundary.LowerLeftPoint.X)
                    {
                        shapeBoundary.LowerLeftPoint.X = m_Vertices[i].X;
                    }
                    if (m_Vertices[i].Y < shapeBoundary.LowerLeftPoint.Y)
                    {
                        shapeBoundary.LowerLeftPoint.Y = m_Vertices[i].Y;
                    }
                    if (m_Vertices[i].X > shapeBoundary.UpperRightPoint.X)
                    {
                        shapeBoundary.UpperRightPoint.X = m_Vertices[i].X;
                    }
                    if (m_Vertices[i].Y > shapeBoundary.UpperRightPoint.Y)
                    {
                        shapeBoundary.UpperRightPoint.Y = m_Vertices[i].Y;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Width is the largest X minus the smallest X. Example: vertex X values 2, 7 and -1 give
        /// 8, and a single vertex gives 0.
        /// </summary>
        public bool BoundaryWidth(LorderiaShape shape, ref float width)
        {
            LorderiaPolyline line = (LorderiaPolyline)shape;
            List<LorderiaPoint> m_Vertices = line.Vertices;
            if (m_Vertices.Count > 0)
            {
                float xMax = float.NegativeInfinity;
                float xMin = float.PositiveInfinity;
                for (int i = 0; i < m_Vertices.Count; i++)
                {
                    if (m_Vertices[i].X < xMin)
                    {
                        xMin = m_Vertices[i].X;
                    }
                    if (m_Vertices[i].X > xMax)
                    {
                        xMax = m_Vertices[i].X;
                    }
                }
                width = xMax - xMin;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Height is the largest Y minus the smallest Y, or 0 for a single vertex. It returns false
        /// on an empty polyline and leaves height unchanged.
        /// </summary>
        public bool BoundaryHeight(LorderiaShape shape, ref float height)
        {
            LorderiaPolyline line = (LorderiaPolyline)shape;
            List<LorderiaPoint> m_Vertices = line.Vertices;
            if (m_Vertices.Count > 0)
            {
                float yMax = float.NegativeInfinity;
                float yMin = float.PositiveInfinity;
                for (int i = 0; i < m_Vertices.Count; i++)
                {
                    if (m_Vertices[i].Y < yMin)
                    {
                        yMin = m_Vertices[i].Y;
                    }
                    if (m_Vertices[i].Y > yMax)
                    {
                        yMax = m_Vertices[i].Y;
                    }
                }
                height = yMax - yMin;
                return true;
            }
            return false;
        }
        #endregion
    }
}
