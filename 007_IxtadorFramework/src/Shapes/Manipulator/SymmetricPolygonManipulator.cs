/*
 * Performs moves, rotations, scaling, hit tests and bounding-box queries on a polyline shape by
 * working directly on its vertex list. Transformations apply the same operation to each vertex in
 * turn. A scale with unequal X and Y magnitudes also replaces the shape's manipulator with the
 * general polyline one. Segment queries walk consecutive vertex pairs, starting with the closing
 * edge from the last vertex to the first when the polyline is closed. Bounding queries scan single
 * vertices. The class declares no fields, so one instance can serve any number of shapes.
 */
using System;
using System.Collections.Generic;

namespace Ixtador.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Manipulator for symmetric polygons. Every method casts the shape to IxtadorPolyline, so it
    /// must only be attached to polyline shapes; any other shape throws InvalidCastException.
    /// </summary>
    [Serializable]
    public sealed class SymmetricPolygonManipulator : IShapeManipulator
    {
	 	#region Properties Get/Set
        /// <summary>
        /// Fixed value that identifies this manipulator kind; it is the value passed to
        /// ShapeFactory.GetManipulator elsewhere in this class to pick a manipulator.
        /// </summary>
        public IxtadorManipulatorType ManipulatorType
        {
            get { return IxtadorManipulatorType.SymmetricPolygon; }
        }        
        #endregion	

	 	#region Methods

        /// <summary>
        /// Builds the copy as a fresh Polyline from the factory and fills it through Copy, whatever
        /// the runtime type of the source shape.
        /// </summary>
        public IxtadorShape Clone(IxtadorShape shape)
        {
            IxtadorShape newShape = Ixtador.Framework.Factory.ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            newShape.Copy(shape);
            // Assigns the same manipulator reference rather than creating a new one, so the clone
            // and the source share one manipulator object.
            newShape.Manipulator = shape.Manipulator;
            return newShape;
        }

        /// <summary>
        /// Translates the shape by shifting each vertex by the same dx and dy, which leaves edge
        /// lengths and angles unchanged.
        /// </summary>
        public void Move(IxtadorShape shape, float dx, float dy)
        {
            IxtadorPolyline p =(IxtadorPolyline)shape;

            for (int i = 0; i < p.Vertices.Count; ++i)
            {
                p.Vertices[i].Move(dx, dy);
            }
        }

        /// <summary>
        /// Rotates each vertex through IxtadorPoint.Rotate(angle) with no reference point, so the
        /// shape turns about whatever centre that overload uses.
        /// </summary>
        public void Rotate(IxtadorShape shape, float angle)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            for (int i = 0; i < p.Vertices.Count; ++i)
            {
                p.Vertices[i].Rotate(angle);
            }
        }

        /// <summary>
        /// Passing the same refPoint to every vertex makes the whole outline turn rigidly about
        /// that one point.
        /// </summary>
        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;
            
            for (int i = 0; i < p.Vertices.Count; ++i)
            {
                p.Vertices[i].Rotate(angle, refPoint);
            }
        }
        
        /// <summary>
        /// A single factor applies to both axes, so the shape keeps its proportions and its
        /// manipulator is left unchanged.
        /// </summary>
        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;
            
            for (int i = 0; i < p.Vertices.Count; ++i)
            {
                p.Vertices[i].Scale(scaleFactor);
            }
        }

        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            // Equal magnitudes, such as (2, -2), mean a uniform scale, possibly combined with a
            // reflection, so the symmetric manipulator is kept. Unequal ones, such as (2, 1),
            // switch to the polyline manipulator. The switch happens before scaling, but the loop
            // below still scales the vertices in this call.
            if (Math.Abs(scaleX) != Math.Abs(scaleY))
            {
                // becomes asymmetric polygon
                p.Manipulator = Ixtador.Framework.Factory.ShapeFactory.GetManipulator(IxtadorManipulatorType.Polyline);
            }
            
            for (int i = 0; i < p.Vertices.Count; ++i)
            {
                p.Vertices[i].Scale(scaleX, scaleY);
            }
        }

        public void Scale(IxtadorShape shape, float scaleX, float scaleY, 
            IxtadorPoint refPoint)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            // Same rule as the overload without a reference point: only unequal absolute factors
            // replace the manipulator, and the vertices are then scaled about refPoint.
            if (Math.Abs(scaleX) != Math.Abs(scaleY))
            {
                // becomes asymmetric polygon
                p.Manipulator = Ixtador.Framework.Factory.ShapeFactory.GetManipulator(IxtadorManipulatorType.Polyline);
            }

            for (int i = 0; i < p.Vertices.Count; ++i)
            {
                p.Vertices[i].Scale(scaleX, scaleY, refPoint);
            }
        }

        public IxtadorShape Transform(IxtadorShape shape,
            float a, float b, float c, float d, float xShift, float yShift)
        {
            return null;
        }
        
        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            return false;
        }

        /// <summary>
        /// Classifies the point as on the outline, inside, outside or Nondeterministic using an
        /// even-odd ray cast toward +X. Only closed polylines get a definite answer.
        /// </summary>
        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            if (p.Closed)
            {
                // The polyline's own outline test runs first, so a point on an edge is reported as
                // OnTheShape before the parity count could count it as inside or outside.
                if (p.IsPointOnTheShape(point))
                {
                    return PointLocation.OnTheShape;
                }
                        
                // Within each step, x1 and y2 hold the previous vertex j, and x2 and y1 hold the
                // current vertex i.
                float x1, x2, y1, y2;

                bool inside = false;

                // Stepping through each edge making up polygon, n edges. 
                int j = p.Vertices.Count - 1;
                
                // Fewer than two vertices gives no edge to cross, so the result is
                // Nondeterministic rather than Outside.
                if (j <= 0)
                {
                    return PointLocation.Nondeterministic;
                }

                // j starts at the last index and takes the old i after each step, so the first
                // edge examined is the closing edge from the last vertex to the first. With 4
                // vertices the edges are (3,0), (0,1), (1,2), (2,3).
                for (int i = 0; i < p.Vertices.Count; j = i++)
                {
                    x1 = p.Vertices[j].X;
                    y2 = p.Vertices[j].Y;

                    x2 = p.Vertices[i].X;
                    y1 = p.Vertices[i].Y;

                    // Horizontal edges are skipped; they could never cross a horizontal ray
                    // cleanly, and skipping them avoids the division by zero below.
                    if (y2 != y1)
                    {
                        // Half-open bounds: an edge counts at its lower end but not at its upper
                        // end, so a vertex at the point's height is crossed exactly once.
                        if (((point.Y < y2) && (point.Y >= y1)) ||
                            ((point.Y < y1) && (point.Y >= y2)))
                        {
                            // Finds the X where the edge meets the point's height and counts a
                            // crossing only if that X lies to the right of the point. For the
                            // square (0,0),(4,0),(4,4),(0,4) and the point (1,2), the left edge
                            // meets at X=0, which is not counted, and the right edge meets at X=4,
                            // which is counted. One crossing makes the point Inside.
                            if (point.X < ((point.Y - y2) * (x1 - x2) / (y2 - y1) + x1))
                            {
                                // Each counted crossing flips the parity; an odd total means the
                                // point is inside.
                                inside = (inside ? false : true);
                            }
                        }
                    }
                } 

                if (inside)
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
        /// Reports whether any segment of the polyline crosses the rectangle by testing one edge at
        /// a time with IxtadorLine.CrossesRectangle.
        /// </summary>
        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            // One line object is reused for every edge: its start and end points are overwritten
            // by Copy on each pass instead of allocating a new line per segment.
            IxtadorLine L = (IxtadorLine)Ixtador.Framework.Factory.ShapeFactory.CreateShape(IxtadorShapeType.Line);

            int start = 0;
            int end = 0;

            // Closed polylines begin with the edge from the last vertex back to vertex 0, and open
            // ones begin with the edge from vertex 0 to vertex 1.
            if (p.Closed)
            {
                start = p.Vertices.Count - 1;
                end = 0;
            }
            else
            {
                start = 0;
                end = 1;
            }
            
            // A closed polyline with no vertices gives start -1 and returns false without entering
            // the loop.
            if (start >= 0)
            {
                // A closed polyline with one vertex gives start == end == 0, a zero-length edge,
                // so it returns false. An open polyline with 0 or 1 vertices fails the while
                // condition instead.
                if (start != end)
                {
                    while (end < p.Vertices.Count)
                    {
                        L.StartPoint.Copy(p.Vertices[start]);
                        L.EndPoint.Copy(p.Vertices[end]);
                        if (L.CrossesRectangle(rect))
                        {
                            return true;
                        }
                        // Moves the window one vertex forward: start takes the old end, then end
                        // increments. A closed polyline with 3 vertices yields (2,0), (0,1),
                        // (1,2); an open one yields (0,1), (1,2).
                        start = end++;
                    }
                }
            }
            
            return false;
        }

        /// <summary>
        /// Tests only the vertices against inclusive bounds. An axis-aligned rectangle is convex,
        /// so when every vertex lies within it, each straight edge between them does too.
        /// </summary>
        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            for (int i = 0; i < p.Vertices.Count; ++i)
            {
                if ((p.Vertices[i].X >= rect.LowerLeftPoint.X) &&
                    (p.Vertices[i].X <= rect.UpperRightPoint.X) &&
                    (p.Vertices[i].Y >= rect.LowerLeftPoint.Y) &&
                    (p.Vertices[i].Y <= rect.UpperRightPoint.Y))
                {                    
                }
                else
                {
                    return false;
                }
            }

            // Reached when no vertex lies outside, which includes a polyline with no vertices.
            return true;
        }

        /// <summary>
        /// Walks the edges in the same order as CrossesRectangle but asks each edge whether it
        /// crosses or lies inside the rectangle, returning on the first edge that does.
        /// </summary>
        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            IxtadorLine L = (IxtadorLine)Ixtador.Framework.Factory.ShapeFactory.CreateShape(IxtadorShapeType.Line);

            int start = 0;
            int end = 0;

            if (p.Closed)
            {
                start = p.Vertices.Count - 1;
                end = 0;
            }
            else
            {
                start = 0;
                end = 1;
            }
            
            if (start >= 0)
            {
                if (start != end)
                {
                    while (end < p.Vertices.Count)
                    {
                        L.StartPoint.Copy(p.Vertices[start]);
                        L.EndPoint.Copy(p.Vertices[end]);
                        if (L.CrossesOrInsideRectangle(rect))
                        {
                            return true;
                        }
                        start = end++;
                    }
                }
            }
            
            return false;
        }

        /// <summary>
        /// Returns the smallest point-to-segment distance over all edges, including the closing
        /// edge when the polyline is closed.
        /// </summary>
        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            // The float.MaxValue start means the first segment distance always replaces it, so it
            // serves only as a marker for the case where no segment was examined.
            float minDistance = float.MaxValue;

            float distance;

            int start = 0;
            int end = 0;

            if (p.Closed)
            {
                start = p.Vertices.Count - 1;
                end = 0;
            }
            else
            {
                start = 0;
                end = 1;
            }

            if (start >= 0)
            {
                if (start != end)
                {
                    while (end < p.Vertices.Count)
                    {
                        // Each distance comes from PointUtil.ShortestDistance over the current
                        // segment, so the overall minimum depends on that helper's treatment of
                        // points that project beyond a segment's ends.
                        distance = Ixtador.Framework.Util.PointUtil.ShortestDistance(point, p.Vertices[start], p.Vertices[end]);
                        if (distance < minDistance) 
                        {
                            minDistance = distance;
                        }
                        start = end++;
                    }
                }
            }

            // The minimum is still float.MaxValue only when no segment was visited, as with fewer
            // than two vertices, and then -1 is returned as a result that no real distance can
            // produce.
            if (minDistance == float.MaxValue)
            {
                minDistance = -1;
            }

            return minDistance;
        }

        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            return null;
        }

        /// <summary>
        /// Returns false for an empty vertex list and leaves minimumX untouched; otherwise it
        /// writes the smallest vertex X and returns true.
        /// </summary>
        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            List<IxtadorPoint> ixtadorPoints = p.Vertices;

            if (ixtadorPoints.Count > 0)
            {
                // Seeding with positive infinity lets the first vertex always replace it, so no
                // vertex needs special handling.
                minimumX = float.PositiveInfinity;

                for (int i = 0; i < ixtadorPoints.Count; ++i)
                {
                    if (ixtadorPoints[i].X < minimumX)
                    {
                        minimumX = ixtadorPoints[i].X;
                    }                    
                }

                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Mirrors BoundaryMinimumX for the Y coordinate: empty input returns false and leaves
        /// minimumY as it was.
        /// </summary>
        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            List<IxtadorPoint> ixtadorPoints = p.Vertices;

            if (ixtadorPoints.Count > 0)
            {
                minimumY = float.PositiveInfinity;

                for (int i = 0; i < ixtadorPoints.Count; ++i)
                {
                    if (ixtadorPoints[i].Y < minimumY)
                    {
                        minimumY = ixtadorPoints[i].Y;
                    }                    
                }

                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Largest vertex X, seeded with negative infinity so the first vertex always wins; returns
        /// false and leaves maximumX unchanged when there are no vertices.
        /// </summary>
        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            List<IxtadorPoint> ixtadorPoints = p.Vertices;

            if (ixtadorPoints.Count > 0)
            {
                maximumX = float.NegativeInfinity;

                for (int i = 0; i < ixtadorPoints.Count; ++i)
                {
                    if (ixtadorPoints[i].X > maximumX)
                    {
                        maximumX = ixtadorPoints[i].X;
                    }                    
                }

                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Largest vertex Y, with the same seeding and the same empty-list behaviour as
        /// BoundaryMaximumX.
        /// </summary>
        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            List<IxtadorPoint> ixtadorPoints = p.Vertices;

            if (ixtadorPoints.Count > 0)
            {
                maximumY = float.NegativeInfinity;

                for (int i = 0; i < ixtadorPoints.Count; ++i)
                {
                    if (ixtadorPoints[i].Y > maximumY)
                    {
                        maximumY = ixtadorPoints[i].Y;
                    }                    
                }

                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Writes into the caller's point object rather than returning a new one; the X and Y
        /// minima are tracked independently, so the corner need not be an actual vertex.
        /// </summary>
        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            List<IxtadorPoint> ixtadorPoints = p.Vertices;

            if (ixtadorPoints.Count > 0)
            {
                // Both coordinates are overwritten before the scan, so any earlier contents of
                // lowerLeftCorner are discarded whenever the list is non-empty.
                lowerLeftCorner.X = float.PositiveInfinity;
                lowerLeftCorner.Y = float.PositiveInfinity;

                for (int i = 0; i < ixtadorPoints.Count; ++i)
                {
                    if (ixtadorPoints[i].X < lowerLeftCorner.X)
                    {
                        lowerLeftCorner.X = ixtadorPoints[i].X;
                    }
                    if (ixtadorPoints[i].Y < lowerLeftCorner.Y)
                    {
                        lowerLeftCorner.Y = ixtadorPoints[i].Y;
                    }
                }
                
                return true;
            }
            
            return false;            
        }

        /// <summary>
        /// Fills the caller's point with the independent X and Y maxima. With vertices (1,5) and
        /// (4,2) the corner is (4,5), which is not a vertex.
        /// </summary>
        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            List<IxtadorPoint> ixtadorPoints = p.Vertices;

            if (ixtadorPoints.Count > 0)
            {
                upperRightCorner.X = float.NegativeInfinity;
                upperRightCorner.Y = float.NegativeInfinity;

                for (int i = 0; i < ixtadorPoints.Count; ++i)
                {
                    if (ixtadorPoints[i].X > upperRightCorner.X)
                    {
                        upperRightCorner.X = ixtadorPoints[i].X;
                    }
                    if (ixtadorPoints[i].Y > upperRightCorner.Y)
                    {
                        upperRightCorner.Y = ixtadorPoints[i].Y;
                    }
                }
                
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Computes all four extremes in one pass over the vertices and stores them in the caller's
        /// rectangle. On an empty list it returns false and the rectangle keeps its previous
        /// corners.
        /// </summary>
        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            List<IxtadorPoint> ixtadorPoints = p.Vertices;

            if (ixtadorPoints.Count > 0)
            {
                shapeBoundary.UpperRightPoint.X = float.NegativeInfinity;
                shapeBoundary.UpperRightPoint.Y = float.NegativeInfinity;

                shapeBoundary.LowerLeftPoint.X = float.PositiveInfinity;
                shapeBoundary.LowerLeftPoint.Y = float.PositiveInfinity;

                for (int i = 0; i < ixtadorPoints.Count; ++i)
                {
                    if (ixtadorPoints[i].X < shapeBoundary.LowerLeftPoint.X)
                    {
                        shapeBoundary.LowerLeftPoint.X = ixtadorPoints[i].X;
                    }
                    if (ixtadorPoints[i].Y < shapeBoundary.LowerLeftPoint.Y)
                    {
                        shapeBoundary.LowerLeftPoint.Y = ixtadorPoints[i].Y;
                    }

                    if (ixtadorPoints[i].X > shapeBoundary.UpperRightPoint.X)
                    {
                        shapeBoundary.UpperRightPoint.X = ixtadorPoints[i].X;
                    }
                    if (ixtadorPoints[i].Y > shapeBoundary.UpperRightPoint.Y)
                    {
                        shapeBoundary.UpperRightPoint.Y = ixtadorPoints[i].Y;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Only X values are scanned, and the minimum and maximum are tracked together in one pass.
        /// </summary>
        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            List<IxtadorPoint> ixtadorPoints = p.Vertices;

            if (ixtadorPoints.Count > 0)
            {
                float maximumX = float.NegativeInfinity;
                float minimumX = float.PositiveInfinity;

                for (int i = 0; i < ixtadorPoints.Count; ++i)
                {
                    if (ixtadorPoints[i].X < minimumX)
                    {
                        minimumX = ixtadorPoints[i].X;
                    }

                    if (ixtadorPoints[i].X > maximumX)
                    {
                        maximumX = ixtadorPoints[i].X;
                    }
                }
                       
                // For vertex X values 1, 5 and 3 the width is 5 - 1 = 4. A single vertex gives 0.
                width = maximumX - minimumX;
                
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same single-pass scan as BoundaryWidth, on Y values; Y values 2, 7 and 4 give a height
        /// of 5. An empty list returns false and leaves height unchanged.
        /// </summary>
        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            IxtadorPolyline p = (IxtadorPolyline)shape;

            List<IxtadorPoint> ixtadorPoints = p.Vertices;

            if (ixtadorPoints.Count > 0)
            {
                float maximumY = float.NegativeInfinity;
                float minimumY = float.PositiveInfinity;

                for (int i = 0; i < ixtadorPoints.Count; ++i)
                {
                    if (ixtadorPoints[i].Y < minimumY)
                    {
                        minimumY = ixtadorPoints[i].Y;
                    }

                    if (ixtadorPoints[i].Y > maximumY)
                    {
                        maximumY = ixtadorPoints[i].Y;
                    }
                }
                       
                height = maximumY - minimumY;
                
                return true;
            }

            return false;
        }
        #endregion	
    }
}
