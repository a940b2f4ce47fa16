/*
 * Implements the geometric operations of the path shape by delegating to the path's start point
 * and its subpaths. Move, Rotate and Scale change the given path in place. Transform leaves it
 * alone and builds a new path from a clone. The queries and boundary methods first turn every
 * subpath into a standalone shape through GetPolylines, which chains each subpath onto the end
 * point of the one before it. They then combine the per-piece answers by taking the first match,
 * the minimum distance, or ShapeUtil's boundary helpers. Every public method casts its shape
 * argument to IxtadorPath, so any other shape type throws InvalidCastException.
 */
using System;
using System.Collections.Generic;
using Ixtador.Framework.Util;
using Ixtador.Framework;

namespace Ixtador.Framework.Shapes.Manipulator
{
    [Serializable()]
    public sealed class PathManipulator : IShapeManipulator
    {
        #region Methods for internal use (private)

        #region GetPolylines

        /// <summary>
        /// Builds one standalone shape per subpath, in subpath order. A subpath is given its
        /// starting point from outside: the path's StartPointOfPath for the first subpath,
        /// otherwise the SubpathEndPoint of the previous subpath. For example, with a start of
        /// (0,0) and subpath 0 ending at (5,0), subpath 1 is built from (5,0). An empty subpath
        /// list yields an empty list.
        /// </summary>
        private static List<IxtadorShape> GetPolylines(IxtadorPath p)
        {
            IxtadorShape aux;
            List<IxtadorShape> polylines = new List<IxtadorShape>();
            for (int i = 0; i < p.SubpathList.Count; i++)
            {
                if (i == 0)
                {
                    aux = p.SubpathList[i].GetShape(p.StartPointOfPath);
                }
                else
                {
                    aux = p.SubpathList[i].GetShape(p.SubpathList[i - 1].SubpathEndPoint);
                }
                polylines.Add(aux);
            }
            return polylines;
        }

        #endregion

        #region ReflectPoint

        /// <summary>
        /// Returns a new point that mirrors point through refPoint, computed as 2*ref - point on
        /// each axis. For example, point (2,4) reflected through (3,3) gives (4,2). Neither
        /// argument is changed.
        /// </summary>
        private static IxtadorPoint ReflectPoint(IxtadorPoint point, IxtadorPoint refPoint)
        {
            IxtadorPoint p = new IxtadorPoint();
            p.X = 2 * refPoint.X - point.X;
            p.Y = 2 * refPoint.Y - point.Y;
            return p;
        }

        #endregion
        #endregion

        #region IxtadorShape Interface Implementation

        #region ManipulatorType

        public IxtadorManipulatorType ManipulatorType
        {
            get { return IxtadorManipulatorType.Path; }
        }

        #endregion
        #region Clone

        /// <summary>
        /// Asks the factory for an empty path and lets Copy fill it from the given shape.
        /// </summary>
        public IxtadorShape Clone(IxtadorShape shape)
        {
            IxtadorShape clone = Ixtador.Framework.Factory.ShapeFactory.CreateShape(IxtadorShapeType.Path);
            clone.Copy(shape);
            return clone;
        }

        #endregion

        #region Transformational

        #region Move

        /// <summary>
        /// The start point is kept outside the subpath list, so it is moved on its own before the
        /// subpaths. Leaving it out would shift every subpath except the first subpath's starting
        /// point.
        /// </summary>
        public void Move(IxtadorShape shape, float dx, float dy)
        {
            IxtadorPath p = (IxtadorPath)shape;
            IList<Subpath> subpaths = p.SubpathList;
            p.StartPointOfPath.Move(dx, dy);
            for (int i = 0; i < subpaths.Count; i++)
            {
                subpaths[i].Move(dx, dy);
            }
        }

        #endregion
        #region Rotate

        /// <summary>
        /// Rotates the start point and every subpath, each through its own Rotate(angle), in place.
        /// </summary>
        public void Rotate(IxtadorShape shape, float angle)
        {
            IxtadorPath p = (IxtadorPath)shape;
            IList<Subpath> subpaths = p.SubpathList;
            p.StartPointOfPath.Rotate(angle);
            for (int i = 0; i < subpaths.Count; i++)
            {
                subpaths[i].Rotate(angle);
            }
        }

        /// <summary>
        /// Rotates every piece about refPoint, so the pieces stay in the same relative positions.
        /// </summary>
        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            IxtadorPath p = (IxtadorPath)shape;
            IList<Subpath> subpaths = p.SubpathList;
            p.StartPointOfPath.Rotate(angle, refPoint);
            for (int i = 0; i < subpaths.Count; i++)
            {
                subpaths[i].Rotate(angle, refPoint);
            }
        }

        #endregion
        #region Scale

        /// <summary>
        /// Uniform scaling. Like the overloads below, it applies the same call to the start point
        /// and then to each subpath.
        /// </summary>
        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            IxtadorPath p = (IxtadorPath)shape;
            IList<Subpath> subpaths = p.SubpathList;
            p.StartPointOfPath.Scale(scaleFactor);
            for (int i = 0; i < subpaths.Count; i++)
            {
                subpaths[i].Scale(scaleFactor);
            }
        }

        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            IxtadorPath p = (IxtadorPath)shape;
            IList<Subpath> subpaths = p.SubpathList;
            p.StartPointOfPath.Scale(scaleX, scaleY);
            for (int i = 0; i < subpaths.Count; i++)
            {
                subpaths[i].Scale(scaleX, scaleY);
            }
        }

        /// <summary>
        /// Scales the start point and every subpath relative to refPoint, in place.
        /// </summary>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            IxtadorPath p = (IxtadorPath)shape;
            IList<Subpath> subpaths = p.SubpathList;
            p.StartPointOfPath.Scale(scaleX, scaleY, refPoint);
            for (int i = 0; i < subpaths.Count; i++)
            {
                subpaths[i].Scale(scaleX, scaleY, refPoint);
            }
        }

        #endregion
        #region Transform

        /// <summary>
        /// Returns a new path built from the transformed pieces of a clone, so the argument is not
        /// changed. Each subpath's shape is transformed with the affine coefficients and then
        /// wrapped back into a subpath of the matching kind. A piece whose shape type is not
        /// Polyline, EllipticalArc or BezierPath is not added to the result.
        /// </summary>
        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c,
            float d, float xShift, float yShift)
        {
            IxtadorPath path = (IxtadorPath)shape.Clone();
            IxtadorPath transformedPath = (IxtadorPath)Factory.ShapeFactory.CreateShape(IxtadorShapeType.Path);
            IxtadorShape ixtadorLine;
            IxtadorPolyline polyline;
            IxtadorEllipticalArc ellipticalArc;
            IxtadorBezierPath bezierPath, copyBezierPath;
            IxtadorPoint point, controlPointStart, controlPointEnd;
            List<IxtadorShape> pathShapes = GetPolylines(path);
            
            for(int i = 0; i < pathShapes.Count; i++)
            {
                ixtadorLine = pathShapes[i].Transform(a, b, c, d, xShift, yShift);
                switch(ixtadorLine.ShapeType)
                {
                    case IxtadorShapeType.Polyline:
                        polyline = (IxtadorPolyline) ixtadorLine;
                        // Polylines that end up with no vertices are dropped instead of becoming
                        // empty subpaths.
                        if (polyline.Vertices.Count > 0)
                        {
                            transformedPath.SubpathList.Add(new PolylineSubpath(polyline));
                        }
                        break;
                    case IxtadorShapeType.EllipticalArc:
                        ellipticalArc = (IxtadorEllipticalArc) ixtadorLine;
                        if (ellipticalArc == null)
                        {
                            continue;
                        }
                        transformedPath.SubpathList.Add(new EllipticalArcSubpath(ellipticalArc));
                        break;
                    // The transformed Bezier is split into one BezierSubpath per cubic segment.
                    // The first segment copies control points 0 to 3 as they stand.
                    case IxtadorShapeType.BezierPath:
                        bezierPath = (IxtadorBezierPath) ixtadorLine;
                        if (bezierPath.ControlPoints.Count > 0)
                        {
                            point = bezierPath.ControlPoints[0];
                            controlPointEnd = bezierPath.ControlPoints[2];
                            copyBezierPath = 
                                (IxtadorBezierPath)Factory.ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);
                            copyBezierPath.ControlPoints.Add(point);
                            copyBezierPath.ControlPoints.Add(bezierPath.ControlPoints[1]);
                            copyBezierPath.ControlPoints.Add(controlPointEnd);
                            point = bezierPath.ControlPoints[3];
                            // A clone of the first segment's end point becomes the start of the
                            // next segment. That next segment then does not share the point object
                            // with the previous one.
                            controlPointStart = point.Clone();
                            copyBezierPath.ControlPoints.Add(point);
                            transformedPath.SubpathList.Add(new BezierSubpath(copyBezierPath));
                            // Each further group of four points, starting at index 4, yields one
                            // more segment, as long as a whole group remains. For example, 8
                            // points give one extra segment at j = 4, while 7 points give none.
                            for (int j = 4; j <= bezierPath.ControlPoints.Count - 4; j += 4)
                            {
                                copyBezierPath = 
                                    (IxtadorBezierPath)Factory.ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);
                                copyBezierPath.ControlPoints.Add(controlPointStart);
                                copyBezierPath.ConnectionModes.Add(BezierConnectionMode.Symmetrical);
                                // The new segment's first control point is the previous segment's
                                // last control point reflected through the shared end point. For
                                // example, a previous control point of (2,4) and an end point of
                                // (3,3) give (4,2), which keeps the tangent continuous across the
                                // joint. Points j and j+1 of the transformed Bezier are not read.
                                controlPointStart = ReflectPoint(controlPointEnd, controlPointStart);
                                point = bezierPath.ControlPoints[j + 3];
                                copyBezierPath.ControlPoints.Add(controlPointStart);
                                controlPointEnd = bezierPath.ControlPoints[j + 2];
                                copyBezierPath.ControlPoints.Add(controlPointEnd);
                                copyBezierPath.ControlPoints.Add(point);
                                // The end point is cloned for the same reason as above: it becomes
                                // the start of the following segment.
                                controlPointStart = point.Clone();
                                copyBezierPath.ConnectionModes.Add(BezierConnectionMode.Symmetrical);
                                transformedPath.SubpathList.Add(new BezierSubpath(copyBezierPath));
                            }
                        }
                        break;
                }
            }
            // This start point belongs to the clone, so it is transformed in place and then reused
            // directly as the new path's start.
            point = path.StartPointOfPath;
            point.Transform(a, b, c, d, xShift, yShift);
            transformedPath.StartPointOfPath = point;
            transformedPath.Closed = path.Closed;
            return transformedPath;
        }

        #endregion

        #endregion
        #region Searching and Geometric Query

        /// <summary>
        /// Returns true as soon as any piece reports the point. A path with no subpaths gives
        /// false.
        /// </summary>
        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            bool isPointOnTheShape = false;
            IxtadorPath path = (IxtadorPath)shape;
            List<IxtadorShape> polylines = GetPolylines(path);
            for (int i = 0; i < polylines.Count; i++)
            {
                if (polylines[i].IsPointOnTheShape(point))
                {
                    isPointOnTheShape = true;
                    break;
                }
            }
            return isPointOnTheShape;
        }

        #region WhereThePointIs

        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            return PointLocation.Nondeterministic;
        }

        #endregion

        #region CrossesRectangle

        /// <summary>
        /// Returns true when any single piece crosses rect, stopping at the first one.
        /// </summary>
        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            bool crosses = false;
            IxtadorPath path = (IxtadorPath)shape;
            List<IxtadorShape> polylines = GetPolylines(path);
            for (int i = 0; i < polylines.Count; i++)
            {
                if (polylines[i].CrossesRectangle(rect))
                {
                    crosses = true;
                    break;
                }
            }
            return crosses;
        }

        #endregion
        #region InsideRectangle

        /// <summary>
        /// Returns true as soon as a single piece reports being inside rect. A path with no
        /// subpaths gives false.
        /// </summary>
        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            bool inside = false;
            IxtadorPath path = (IxtadorPath)shape;
            List<IxtadorShape> polylines = GetPolylines(path);
            for (int i = 0; i < polylines.Count; i++)
            {
                if (polylines[i].InsideRectangle(rect))
                {
                    inside = true;
                    break;
                }
            }
            return inside;
        }

        #endregion
        #region CrossesOrInsideRectangle

        /// <summary>
        /// Returns true when any piece crosses rect or lies inside it, stopping at the first one.
        /// </summary>
        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            bool crossesOrInside = false;
            IxtadorPath path = (IxtadorPath)shape;
            List<IxtadorShape> polylines = GetPolylines(path);
            for (int i = 0; i < polylines.Count; i++)
            {
                if (polylines[i].CrossesOrInsideRectangle(rect))
                {
                    crossesOrInside = true;
                    break;
                }
            }
            return crossesOrInside;
        }

        #endregion
        #region Shortest Distance

        /// <summary>
        /// Takes the minimum distance over all pieces and, for a closed path, over the closing
        /// segment as well. A path with no subpaths returns -1, and so does a path where no
        /// distance was found.
        /// </summary>
        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorPath path = (IxtadorPath)shape;
            if( path.SubpathList.Count > 0 )
            {
                float distanceAux;
                float distance = float.MaxValue;
                List<IxtadorShape> polylines = GetPolylines(path);
                for (int i = 0; i < polylines.Count; i++)
                {
                    distanceAux = polylines[i].ShortestDistanceFromPoint(point);
                    // Negative piece distances are ignored, so a piece that returns a negative
                    // value never wins the minimum.
                    if (distanceAux >= 0 && distanceAux < distance)
                    {
                        distance = distanceAux;
                    }
                }
                if (path.Closed)
                {
                    // The closing segment is a temporary line from the start point to the last
                    // subpath's end point. Clones are used so the line holds its own points and
                    // not the path's. For example, a start of (0,0) and a last end point of (4,0)
                    // give a closing line along the x axis.
                    IxtadorLine closingLine = (IxtadorLine)Factory.ShapeFactory.CreateShape(IxtadorShapeType.Line);
                    closingLine.StartPoint = path.StartPointOfPath.Clone();
                    closingLine.EndPoint = 
                        path.SubpathList[path.SubpathList.Count - 1].SubpathEndPoint.Clone();
                    distanceAux = closingLine.ShortestDistanceFromPoint(point);
                    if( distanceAux < distance)
                    {
                        distance = distanceAux;
                    }
                }
                // If no distance was taken, distance is still float.MaxValue, and the method falls
                // through to -1.
                if( distance != float.MaxValue )
                {
                    return distance;
                }
            }
            return -1;
        }

        #endregion
        #region Closest Point

        /// <summary>
        /// Keeps the candidate point nearest to the query point, measured with DistanceTo. Pieces
        /// that return null are skipped. The result is null when the path has no subpaths or when
        /// every piece returns null.
        /// </summary>
        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorPath path = (IxtadorPath)shape;
            if (path.SubpathList.Count > 0)
            {
                IxtadorPoint pointAux, closestPoint = null;
                float distanceAux;
                float distance = float.MaxValue;
                List<IxtadorShape> polylines = GetPolylines(path);
                for (int i = 0; i < polylines.Count; i++)
                {
                    pointAux = polylines[i].ClosestPointTo(point);
                    if (pointAux != null)
                    {
                        distanceAux = point.DistanceTo(pointAux);
                        if (distanceAux < distance)
                        {
                            distance = distanceAux;
                            closestPoint = pointAux;
                        }
                    }
                }
                return closestPoint;
            }
            return null;
        }

        #endregion

        #endregion
        #region Boundary

        /// <summary>
        /// Like the other boundary methods below, it passes the pieces from GetPolylines to the
        /// matching ShapeUtil helper. The bool result and the value written through the ref or
        /// point argument come from that helper.
        /// </summary>
        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            IxtadorPath path = (IxtadorPath)shape;
            List<IxtadorShape> polylines = GetPolylines(path);
            return ShapeUtil.BoundaryMinimumX(polylines, ref minimumX);
        }

        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            IxtadorPath path = (IxtadorPath)shape;
            List<IxtadorShape> polylines = GetPolylines(path);
            return ShapeUtil.BoundaryMinimumY(polylines, ref minimumY);
        }

        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            IxtadorPath path = (IxtadorPath)shape;
            List<IxtadorShape> polylines = GetPolylines(path);
            return ShapeUtil.BoundaryMaximumX(polylines, ref maximumX);
        }

        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            IxtadorPath path = (IxtadorPath)shape;
            List<IxtadorShape> polylines = GetPolylines(path);
            return ShapeUtil.BoundaryMaximumY(polylines, ref maximumY);
        }

        /// <summary>
        /// The given point receives the corner from ShapeUtil; this method does not make a new
        /// point.
        /// </summary>
        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            IxtadorPath path = (IxtadorPath)shape;
            List<IxtadorShape> polylines = GetPolylines(path);
            return ShapeUtil.BoundaryLowerLeftCorner(polylines, lowerLeftCorner);
        }

        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            IxtadorPath path = (IxtadorPath)shape;
            List<IxtadorShape> polylines = GetPolylines(path);
            return ShapeUtil.BoundaryUpperRightCorner(polylines, upperRightCorner);
        }

        /// <summary>
        /// The given rectangle is filled by ShapeUtil from the combined extent of all pieces.
        /// </summary>
        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            IxtadorPath path = (IxtadorPath)shape;
            List<IxtadorShape> polylines = GetPolylines(path);
            return ShapeUtil.Boundary(polylines, shapeBoundary);
        }

        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            IxtadorPath path = (IxtadorPath)shape;
            List<IxtadorShape> polylines = GetPolylines(path);
            return ShapeUtil.BoundaryWidth(polylines, ref width);
        }

        /// <summary>
        /// Height is computed by ShapeUtil over the same pieces that the other boundary methods
        /// use.
        /// </summary>
        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            IxtadorPath path = (IxtadorPath)shape;
            List<IxtadorShape> polylines = GetPolylines(path);
            return ShapeUtil.BoundaryHeight(polylines, ref height);
        }

        #endregion

        #endregion
    }
}
