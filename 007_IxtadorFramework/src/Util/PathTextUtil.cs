/*
 * Turns a drawing shape into a polyline that path text can follow, and measures positions and
 * lengths along that polyline. The private converters handle lines, polylines, paths, elliptical
 * arcs, Bezier paths and spirals, and any other shape type yields null. Curves are flattened
 * through ShapeExploder with a tolerance scaled to the shape's bounding box.
 * FindPolylineOfTheShapeAlongTextDirection reverses the vertex order for end-to-start text. The
 * offset, length and location methods all walk that vertex list, and treat a closed polyline as
 * having one extra segment from the last vertex back to the first.
 */
using System;
using System.Collections.Generic;
using Ixtador.Framework.Algorithms;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.UndoRedo;

namespace Ixtador.Framework.Util
{
    /// <summary>
    /// IxtadorPath, Path text ile ilgili utility fonksiyonlar icin.
    /// </summary>
    public sealed class PathTextUtil
    {  
        /// <summary>
        /// Builds a fresh polyline for the shape. It returns null when Boundary reports false or
        /// when the shape type is not one of the six handled cases. Curved shapes are flattened
        /// with a tolerance proportional to the bounding-box diagonal, so large and small shapes
        /// get similar relative accuracy.
        /// </summary>
        private static IxtadorPolyline GetConvertedPolylineOfShapeAlongTextDirection(IxtadorShape shape)
        {
            IxtadorPolyline polyline = null;

            // Only a placeholder: every converter call sits inside the Boundary branch, which
            // overwrites this value first.
            float flatness = 0.001f;

            IxtadorRectangle sizeOfShape = new IxtadorRectangle();
            if (shape.Boundary(sizeOfShape))
            {
                float diagonalOfBoundingBox = (float)Math.Sqrt(sizeOfShape.Width * sizeOfShape.Width + sizeOfShape.Height * sizeOfShape.Height);
                // For a 300 by 400 box the diagonal is 500, so the flatness becomes 0.001.
                flatness = diagonalOfBoundingBox * 0.000002f;
                // A zero-size box gives zero flatness, so a small positive tolerance is used
                // instead before it reaches the exploder.
                flatness = flatness == 0 ? 0.00001f : flatness;

                switch (shape.ShapeType)
                {
                    case IxtadorShapeType.Line:
                        polyline = ConvertLineToPolylineActAsPath((IxtadorLine)shape);
                        break;
                    case IxtadorShapeType.Polyline:
                        polyline = ConvertPolylineToPolylineActAsPath((IxtadorPolyline)shape);
                        break;
                    case IxtadorShapeType.Path:
                        polyline = ConvertIxtadorPathToPolylineActAsPathText((IxtadorPath)shape, flatness);
                        break;

                    case IxtadorShapeType.EllipticalArc:
                        polyline = ConvertEllipticArcToPolylineActAsPath((IxtadorEllipticalArc)shape, flatness);
                        break;
                    case IxtadorShapeType.BezierPath:
                        polyline = ConvertIxtadorBezierPathToPolylineActAsPathText((IxtadorBezierPath)shape, flatness);
                        break;
                    case IxtadorShapeType.Spiral:
                        polyline = ConvertIxtadorSpiralToPolylineActAsPathText((IxtadorSpiral)shape, flatness);
                        break;
                }
            }

            return polyline;
        }

       

        /// <summary>
        /// Convert IxtadorLine to polyline
        /// </summary>
        private static IxtadorPolyline ConvertLineToPolylineActAsPath(IxtadorLine line)
        {
            // The end points are cloned, so later edits to the polyline, such as the reversal for
            // end-to-start text, do not move the original line.
            IxtadorPolyline polyline =(IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

            List<IxtadorPoint> nodes = new List<IxtadorPoint>();
            nodes.Add(line.StartPoint.Clone());
            nodes.Add(line.EndPoint.Clone());

            polyline.Vertices = nodes;

            return polyline;
        }

        /// <summary>
        /// Convert IxtadorPolyline to polyline
        /// </summary>
        private static IxtadorPolyline ConvertPolylineToPolylineActAsPath(IxtadorPolyline ixtadorPolyline)
        {
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

            // Vertices are copied through PointUtil.CreateClone and the closed flag is carried
            // over. The result can then be reversed in place without touching the source polyline.
            polyline.Vertices = PointUtil.CreateClone(ixtadorPolyline.Vertices);
            polyline.Closed=ixtadorPolyline.Closed;

            return polyline;
        }

        /// <summary>
        /// Whether the result is closed depends only on the arc's manipulator. An arc driven by the
        /// ellipse or circle manipulator from ShapeFactory is treated as a closed curve, and any
        /// other arc as open.
        /// </summary>
        private static IxtadorPolyline ConvertEllipticArcToPolylineActAsPath(IxtadorEllipticalArc line, float flatness)
        {
            IxtadorPolyline polyline;
            if (line.Manipulator == ShapeFactory.GetManipulator(Shapes.Manipulator.IxtadorManipulatorType.Ellipse)
                || line.Manipulator == ShapeFactory.GetManipulator(Shapes.Manipulator.IxtadorManipulatorType.Circle))
            {
                polyline = ConvertEllipticArcToClosedPolyline(line, flatness);
            }
            else
            {
                polyline = ConvertEllipticArcToNonClosedPolyline(line, flatness);
            }

            return polyline;
        }

        /// <summary>
        /// Flattens the Bezier path by exploding it into polylines and joining their vertices in
        /// result order; dot results are skipped. With no control points, the factory-created
        /// polyline is returned as is, which also keeps IsBezierCurveClosed from indexing an empty
        /// list.
        /// </summary>
        private static IxtadorPolyline ConvertIxtadorBezierPathToPolylineActAsPathText(IxtadorBezierPath bezierPath, float flatness)
        {
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

            if (bezierPath.ControlPoints.Count > 0)
            {
                ShapeExplodeResult result = ShapeExploder.ExplodeShapes(bezierPath, ExplodeOption.DotsAndPolylines,true, flatness);
                List<IxtadorPoint> nodes = new List<IxtadorPoint>();
                for (int i = 0; i < result.ResultShapes.Count; i++)
                {
                    if (result.ResultShapes[i].ShapeType == IxtadorShapeType.Polyline)
                    {
                        nodes.AddRange(((IxtadorPolyline)result.ResultShapes[i]).Vertices);
                    }
                }

                // The closed flag comes from comparing the first and last control points, not from
                // the exploded output.
                polyline.Closed = IsBezierCurveClosed(bezierPath);
                polyline.Vertices = nodes;
            }

            return polyline;
        }

        /// <summary>
        /// Uses the same flattening as the Bezier case, but with no empty-input check. The spiral
        /// counts as closed when its ReturnToStart flag is set.
        /// </summary>
        private static IxtadorPolyline ConvertIxtadorSpiralToPolylineActAsPathText(IxtadorSpiral spiral, float flatness)
        {
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

            ShapeExplodeResult result = ShapeExploder.ExplodeShapes(spiral, ExplodeOption.DotsAndPolylines, true, flatness);
            List<IxtadorPoint> nodes = new List<IxtadorPoint>();
            for (int i = 0; i < result.ResultShapes.Count; i++)
            {
                if (result.ResultShapes[i].ShapeType == IxtadorShapeType.Polyline)
                {
                    nodes.AddRange(((IxtadorPolyline)result.ResultShapes[i]).Vertices);
                }
            }

            polyline.Closed = spiral.ReturnToStart;
            polyline.Vertices = nodes;

            return polyline;
        }

        /// <summary>
        /// Convert eliptic arc to closed polyline
        /// </summary>
        private static IxtadorPolyline ConvertEllipticArcToClosedPolyline(IxtadorEllipticalArc line, float flatness)
        {
            // Used for arcs with an ellipse or circle manipulator, and the result is always marked
            // closed. A zero sweep angle skips exploding and returns the polyline as the factory
            // made it.
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

            if (line.SweepAngle != 0)
            {
                ShapeExplodeResult result = ShapeExploder.ExplodeShapes(line, ExplodeOption.DotsAndPolylines, true, flatness);
                List<IxtadorPoint> nodes = new List<IxtadorPoint>();
                for (int i = 0; i < result.ResultShapes.Count; i++)
                {
                    if (result.ResultShapes[i].ShapeType == IxtadorShapeType.Polyline)
                    {
                        nodes.AddRange(((IxtadorPolyline)result.ResultShapes[i]).Vertices);
                    }
                }

                polyline.Closed = true;
                polyline.Vertices = nodes;
            }

            return polyline;
        }


        /// <summary>
        /// Convert eliptic arc to non closed polyline
        /// </summary>
        private static IxtadorPolyline ConvertEllipticArcToNonClosedPolyline(IxtadorEllipticalArc line, float flatness)
        {
            // Works like the closed version for plain arcs, with the same zero-sweep guard and
            // flattening. The result is marked open, so the text path ends at the arc's last
            // point.
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

            if (line.SweepAngle != 0)
            {
                ShapeExplodeResult result = ShapeExploder.ExplodeShapes(line, ExplodeOption.DotsAndPolylines, true, flatness);
                List<IxtadorPoint> nodes = new List<IxtadorPoint>();
                for (int i = 0; i < result.ResultShapes.Count; i++)
                {
                    if (result.ResultShapes[i].ShapeType == IxtadorShapeType.Polyline)
                    {
                        nodes.AddRange(((IxtadorPolyline)result.ResultShapes[i]).Vertices);
                    }
                }

                polyline.Closed = false;
                polyline.Vertices = nodes;
            }

            return polyline;
        }

        /// <summary>
        /// A path is flattened one subpath at a time, each rebuilt as a standalone shape with its
        /// own start point. All vertices are appended into one list in subpath order, and the
        /// closed flag is taken from the path itself.
        /// </summary>
        private static IxtadorPolyline ConvertIxtadorPathToPolylineActAsPathText(IxtadorPath line, float flatness)
        {
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);

            List<IxtadorPoint> nodes = new List<IxtadorPoint>();

            List<IxtadorShape> subPaths = CreateShapeListForSubpaths(line); 
            for (int j = 0; j < subPaths.Count;j++)
            {
                // Each subpath shape is exploded with the same flatness, computed once from the
                // whole path's bounding box.
                ShapeExplodeResult result = ShapeExploder.ExplodeShapes(subPaths[j], ExplodeOption.DotsAndPolylines,true, flatness);

                for (int i = 0; i < result.ResultShapes.Count; i++)
                {
                    if (result.ResultShapes[i].ShapeType == IxtadorShapeType.Polyline)
                    {
                        nodes.AddRange(((IxtadorPolyline)result.ResultShapes[i]).Vertices);
                    }
                }
            }
            
            polyline.Closed = line.Closed;
            polyline.Vertices = nodes;
         
            return polyline;
        }

        /// <summary>
        /// Returns true when the first and last control points match in X and Y. The list must not
        /// be empty, since both ends are read by index.
        /// </summary>
        private static bool IsBezierCurveClosed(IxtadorBezierPath curve)
        {
            IList<IxtadorPoint> points = curve.ControlPoints;
            bool result = false;
            if (points[0].EqualXY(points[points.Count - 1]))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Subpaths store only where they end. The start of a subpath is therefore the end of the
        /// subpath before it, and the first subpath starts at the path's StartPointOfPath. The
        /// value is copied into a new point, so GetShape receives a separate object rather than the
        /// path's own point.
        /// </summary>
        private static IxtadorPoint GetStartPointOfSubpath(IxtadorPath ixtadorPath, int index)
        {
            IxtadorPoint point=new IxtadorPoint();
            if (index == 0)
            {
                point.Copy( ixtadorPath.StartPointOfPath);
            }
            else
            {
                point.Copy(ixtadorPath.SubpathList[index - 1].SubpathEndPoint);
            }

            return point;
        }

        private static IxtadorShape CreateShapeFromSubpath(IxtadorPath ixtadorPath, int index)
        {
            IList<Subpath> subPathList = ixtadorPath.SubpathList;
            IxtadorPoint startPoint = GetStartPointOfSubpath(ixtadorPath, index);
            IxtadorShape shape=subPathList[index].GetShape(startPoint);

            return shape;
        }

        /// <summary>
        /// Produces one shape per subpath, in list order. An empty SubpathList yields an empty list
        /// and therefore a polyline with no vertices.
        /// </summary>
        private static List<IxtadorShape> CreateShapeListForSubpaths(IxtadorPath line)
        {
            List<IxtadorShape> shapes = new List<IxtadorShape>();
            for (int i = 0; i < line.SubpathList.Count; i++)
            {
                IxtadorShape shape = CreateShapeFromSubpath(line, i);
                shapes.Add(shape);
            }

            return shapes;
        }

        /// <summary>
        /// Convert a shape into polyline shape depends on the direction given.
        /// </summary>
        /// <param name="direction">Direction of text.</param>
        public static IxtadorPolyline FindPolylineOfTheShapeAlongTextDirection(IxtadorShape shape,PathTextDirection direction)
        {
            // The conversion builds a new polyline on each call, and the steps below reorder only
            // this returned vertex list.
            IxtadorPolyline convertedPolyline = GetConvertedPolylineOfShapeAlongTextDirection(shape);

            if (convertedPolyline != null)
            {
                if (direction == PathTextDirection.EndToStart)
                {
                    // A closed polyline must keep its first vertex as the text start, so only the
                    // direction of travel flips. Example: [A, B, C, D] reverses to [D, C, B, A], A
                    // is inserted in front giving [A, D, C, B, A], and the trailing duplicate is
                    // removed, leaving [A, D, C, B].
                    if (convertedPolyline.Closed && convertedPolyline.Vertices.Count > 0)
                    {
                        IxtadorPoint point=convertedPolyline.Vertices[0].Clone();
                        convertedPolyline.Vertices.Reverse();
                        convertedPolyline.Vertices.Insert(0,point);
                        convertedPolyline.Vertices.RemoveAt(convertedPolyline.Vertices.Count-1);
                    }
                    else
                    {
                        // An open polyline simply runs from its old last vertex to its old first
                        // one.
                        convertedPolyline.Vertices.Reverse();                        
                    }
                }
            }

            return convertedPolyline;
        }

        /// <summary>
        /// Returns the index of the segment whose in-range projection lies nearest the point, where
        /// segment k runs from vertex k to vertex k+1. For a closed polyline the last segment wraps
        /// from the final vertex back to vertex 0. When no projection falls within any segment, the
        /// nearer polyline end decides.
        /// </summary>
        public static int FindProjectedPointSegment(IxtadorPolyline polyline, IxtadorPoint point)
        {
            List<IxtadorPoint> vertices = polyline.Vertices;

            int segment = 0;
             
            float distance;
            float minDistance = float.MaxValue;

            bool hasProjectedPoint = false;
            // One extra iteration for a closed polyline adds the wrap-around segment. The modulo
            // indexing below maps index vertices.Count back to 0.
            int count = polyline.Closed ? vertices.Count + 1 : vertices.Count;
            for (int i = 1; i < count; i++)
            {
                float direction = vertices[(i - 1)% vertices.Count].DirectionAngleTo(vertices[i % vertices.Count]);
                IxtadorPoint foundPoint = PointUtil.ProjectedPointOnGivenLine(vertices[i - 1], direction, point);

                float t = PointUtil.FindParametricTOfAPointOnLine(foundPoint, vertices[(i - 1) % vertices.Count], vertices[i % vertices.Count]);
                // A t between 0 and 1 means the projection lies between the two vertices. Outside
                // that range the projection lies on the extension of the segment and is ignored.
                if (t >= 0 && t <= 1)
                {
                    distance = foundPoint.DistanceTo(point);
                    // The strict comparison keeps the earlier segment when two projections are
                    // equally close, such as at a shared vertex.
                    if (distance < minDistance)
                    {
                        hasProjectedPoint = true;
                        minDistance = distance;
                        segment = i - 1;
                    }
                }
            }

            //eger hicbir point bulunamamis ise ilk veya son segment secilmelidir
            if (!hasProjectedPoint && vertices.Count > 0)
            {
                // Example: for the open polyline (0,0) to (10,0) and the point (-5,3), t is below
                // 0, so nothing is found. The point is about 5.8 from the first vertex and about
                // 15.3 from the last, so segment 0 is chosen.
                float disToFirst = vertices[0].DistanceTo(point);
                // For a closed polyline count - 1 wraps to vertex 0, so both distances are equal
                // and the else branch picks the wrap-around segment.
                float disToNext = vertices[(count - 1) % vertices.Count].DistanceTo(point);
                if (disToFirst< disToNext)
                {
                    segment = 0;
                }
                else
                {
                    // This gives count - 2, the last segment index the loop can choose. For an
                    // open polyline with four vertices it is 2, the segment ending at the last vertex.
                    segment = Math.Max(count - 2, 0);
                }
            }
            return segment;
        }

        /// <summary>
        /// Converts the shape in the given text direction and measures how far along it the point
        /// lies. Returns 0 when the shape cannot be converted.
        /// </summary>
        public static float FindOffsetOfTheGivenPointOnTheShapeAlongDirectionGiven(IxtadorShape shape,PathTextDirection textDirection,IxtadorPoint point)
        {
            float offset = 0;
            IxtadorPolyline convertedPolyline = FindPolylineOfTheShapeAlongTextDirection(shape, textDirection); 

            if (convertedPolyline != null)
            {
                offset = FindOffsetOfTheGivenPointAlongThePolyline(convertedPolyline, point);
            }

            return offset;
        }

        /// <summary>
        /// The result is the summed length of every segment before the chosen one, plus the
        /// distance from that segment's start vertex to the projected point. Example: on (0,0),
        /// (3,0), (3,4), if the point projects to (3,2) on segment 1, the result is 3 + 2 = 5.
        /// </summary>
        public static float FindOffsetOfTheGivenPointAlongThePolyline(IxtadorPolyline polyline, IxtadorPoint point)
        {
            float offset = 0;           
            List<IxtadorPoint> vertices = polyline.Vertices;

            int segment=FindProjectedPointSegment(polyline, point);

            float length = 0;

            if (segment > -1)
            {
                // With an empty vertex list the segment is 0, so this test fails and the result is
                // 0.
                if (segment < vertices.Count)
                {
                    for (int i = 1; i <= segment; i++)
                    {
                        // Here offset holds only the current segment's length; the running total
                        // is kept in length, which is what is returned.
                        offset = vertices[(i - 1) % vertices.Count].DistanceTo(vertices[i % vertices.Count]);
                        length += offset;
                    }

                    float direction = vertices[segment % vertices.Count].DirectionAngleTo(vertices[(segment+1) % vertices.Count]);
                    IxtadorPoint projectedPoint = PointUtil.ProjectedPointOnGivenLine(vertices[segment % vertices.Count], direction, point);

                    // This distance has no sign, so it is measured the same way whichever side of
                    // the start vertex the projection lands on.
                    float projectedPointOffset = vertices[segment % vertices.Count].DistanceTo(projectedPoint);

                    length += projectedPointOffset;
                }
            }

            return length;
        }

        /// <summary>
        /// Returns the total length of the converted shape, including the closing segment when
        /// closed. Reversing the vertices does not change the sum, so this matches the shape-only
        /// overload. A shape that cannot be converted measures 0.
        /// </summary>
        public static float FindLengthOfShape(IxtadorShape shape,PathTextDirection direction)
        {
            float startOffset = 0;
            float offset = 0;
            
            IxtadorPolyline convertedPolyline = FindPolylineOfTheShapeAlongTextDirection(shape,direction); 

            if (convertedPolyline != null)
            {
                List<IxtadorPoint> vertices = convertedPolyline.Vertices;

                int count = convertedPolyline.Closed ? vertices.Count + 1 : vertices.Count;
                for (int i = 1; i < count; i++)
                {
                    startOffset = vertices[(i - 1) % vertices.Count].DistanceTo(vertices[i % vertices.Count]);
                    offset += startOffset;
                }
            }

            return offset;   
        }

        /// <summary>
        /// Sums the segment lengths of an already converted polyline, and a null polyline measures
        /// 0. FindLocationPointOnThePolyline uses this sum to bound the start offset.
        /// </summary>
        public static float FindLengthOfShape(IxtadorPolyline convertedPolyline)
        {
            float startOffset = 0;
            float offset = 0;

            if (convertedPolyline != null)
            {
                List<IxtadorPoint> vertices = convertedPolyline.Vertices;

                int count = convertedPolyline.Closed ? vertices.Count + 1 : vertices.Count;
                for (int i = 1; i < count; i++)
                {
                    startOffset = vertices[(i - 1) % vertices.Count].DistanceTo(vertices[i % vertices.Count]);
                    offset += startOffset;
                }
            }

            return offset;
        }

        /// <summary>
        /// Gives the same sum as the other overloads, but converts the shape without applying any
        /// text direction.
        /// </summary>
        public static float FindLengthOfShape(IxtadorShape shape)
        {
            float startOffset = 0;
            float offset = 0;

            IxtadorPolyline convertedPolyline = GetConvertedPolylineOfShapeAlongTextDirection(shape); 

            if (convertedPolyline != null)
            {
                List<IxtadorPoint> vertices = convertedPolyline.Vertices;

                int count = convertedPolyline.Closed ? vertices.Count + 1 : vertices.Count;
                for (int i = 1; i < count; i++)
                {
                    startOffset = vertices[(i - 1) % vertices.Count].DistanceTo(vertices[i % vertices.Count]);
                    offset += startOffset;
                }
            }

            return offset;   
        }
        
        /// <summary>
        /// Finds where the text starts: the path is converted in the text's direction and
        /// StartOffset is measured along it. Returns null when the path cannot be converted.
        /// </summary>
        public static IxtadorPoint FindLocationPointOfTheText(IxtadorPathText pathText)
        {
            IxtadorPoint locationPoint=null;
            IxtadorPolyline convertedPolyline = FindPolylineOfTheShapeAlongTextDirection(pathText.Path,pathText.TextDirection);
            if (convertedPolyline != null)
            {
                locationPoint = FindLocationPointOnThePolyline(convertedPolyline, pathText.StartOffset);
            }

            return locationPoint;
        }

        /// <summary>
        /// Polyline uzerinde baslangic offsetine gore lokasyon noktasini bulur.
        /// Bulunan nokta baslangic icin kullanilir.
        /// </summary>
        public static IxtadorPoint FindLocationPointOnThePolyline(IxtadorPolyline polyline, float startOffset)
        {            
            // Walks the segments, subtracting each length from the remaining offset until one
            // segment is long enough, then steps along that segment by what remains. Offsets of
            // zero or below, or at or beyond the total length, fall through to the first vertex.
            // Example: on (0,0), (3,0), (3,4) with offset 5, the first segment leaves 2, and the
            // point is placed 2 units along the second segment.
            IxtadorPoint point = null;
            float length = FindLengthOfShape(polyline);

            if (startOffset < length)
            {
                if (startOffset > 0)
                {
                    float curOffset;
                    List<IxtadorPoint> vertices = polyline.Vertices;

                    float currentOffset = startOffset;

                    int count = polyline.Closed ? vertices.Count + 1 : vertices.Count;
                    for (int i = 1; i < count; i++)
                    {
                        curOffset = vertices[(i - 1) % vertices.Count].DistanceTo(vertices[i % vertices.Count]);

                        // When the remaining offset equals a segment length exactly, the else
                        // branch runs and the point lands on that segment's end vertex.
                        if (curOffset < currentOffset)
                        {
                            currentOffset -= curOffset;
                        }
                        else
                        {
                            point = new IxtadorPoint();
                            float direction = vertices[(i - 1) % vertices.Count].DirectionAngleTo(vertices[i % vertices.Count]);
                            point.X = vertices[(i - 1) % vertices.Count].X + currentOffset * (float)Math.Cos(direction);
                            point.Y = vertices[(i - 1) % vertices.Count].Y + currentOffset * (float)Math.Sin(direction);

                            break;
                        }
                    }
                }
            }

            // Covers offsets outside the open range between zero and the total length. An empty
            // polyline still returns null.
            if (point == null)
            {
                List<IxtadorPoint> vertices = polyline.Vertices;
                if (vertices.Count > 0)
                {
                    point = new IxtadorPoint();
                    point.Copy( vertices[0]);
                }
            }

            return point;
        }

        /// <summary>
        /// Looks up the changed path text's shape and layer indices in the document. It then wraps
        /// them, with the changed shape and the pre-change snapshot, into an undo command for the
        /// given target document id. The document must already contain the changed shape, otherwise
        /// an ArgumentException is thrown.
        /// </summary>
        public static ICommand CreatePathTextPropertyChangedCmd(IxtadorPathText snapshotOfShapeBeforeChange, IxtadorPathText changedPathText, ShapeDocument document, int undoRedoTargetDocumentId)
        {
            CompositeIndex index = document.FindShapeIndex(changedPathText);

            if (index == null)
            {
                throw new ArgumentException("Bad");
            }
            else
            {
                PathTextPropertyChangeCmd undoCmd = new PathTextPropertyChangeCmd(undoRedoTargetDocumentId, changedPathText, snapshotOfShapeBeforeChange, index.ShapeIndex, index.LayerIndex);
                return undoCmd;
            }
        }      
    }
}
