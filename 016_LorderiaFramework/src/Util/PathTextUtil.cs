/*
 * Measures and places positions along a polyline used as a text path. It reverses the path for
 * end-to-start text, finds the segment a point projects onto, turns a point into a distance along
 * the path and a distance back into a point, and sums the path length. Closed polylines get an
 * extra wrap segment from the last vertex to the first, by looping to Count + 1 and indexing
 * modulo Count. The shape-based methods go through GetPolylineOfShape and return 0 or null when it
 * yields no polyline.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Util
{
    /// <summary>
    /// 沿路径文字的几何计算
    /// </summary>
    public sealed class PathTextUtil
    {
        /// <summary>
        /// Only static members are offered, so no instance is created.
        /// </summary>
        private PathTextUtil()
        {
        }

        private static LorderiaPolyline GetPolylineOfShape(LorderiaShape shape)
        {
            LorderiaPolyline polyline = null;
            LorderiaRectangle boundary = new LorderiaRectangle();
            if (shape.Boundary(boundary))
            {
                float diagonal = (float)Math.Sqrt(boundary.Width * boundary.Width + boundary.Height * boundary.Height);
                // The tolerance scales with the boundary's diagonal: a 3 by 4 boundary has
                // diagonal 5 and tolerance 0.005, and a zero-size boundary falls back to 0.001.
                float tolerance = diagonal * 0.001f;
                tolerance = tolerance == 0f ? 0.001f : tolerance;
                LorderiaShapeType shapeType = shape.ShapeType;
            }
            return polyline;
        }

        public static LorderiaPolyline FindPolylineOfTheShapeAlongTextDirection(LorderiaShape shape, PathTextDirection direction)
        {
            LorderiaPolyline polyline = GetPolylineOfShape(shape);
            if (polyline != null && direction == PathTextDirection.EndToStart)
            {
                // A closed polyline keeps its start vertex. [A,B,C,D] reverses to [D,C,B,A], A is
                // inserted in front and the trailing A removed, giving [A,D,C,B]: the same loop
                // walked the other way from A. The returned polyline's vertex list is changed in
                // place.
                if (polyline.Closed && polyline.Vertices.Count > 0)
                {
                    LorderiaPoint first = polyline.Vertices[0].Clone();
                    polyline.Vertices.Reverse();
                    polyline.Vertices.Insert(0, first);
                    polyline.Vertices.RemoveAt(polyline.Vertices.Count - 1);
                }
                else
                {
                    polyline.Vertices.Reverse();
                }
            }
            return polyline;
        }

        /// <summary>
        /// Returns the start-vertex index of the segment onto which the point projects within the
        /// segment (0 ≤ t ≤ 1) at the smallest distance. An open polyline of 4 vertices has
        /// segments 0 to 2; a closed one adds segment 3, from vertex 3 back to vertex 0.
        /// </summary>
        public static int FindProjectedPointSegment(LorderiaPolyline polyline, LorderiaPoint point)
        {
            List<LorderiaPoint> vertices = polyline.Vertices;
            int segment = 0;
            float minDistance = float.MaxValue;
            bool found = false;
            int end = polyline.Closed ? vertices.Count + 1 : vertices.Count;
            for (int i = 1; i < end; i++)
            {
                float angle = vertices[(i - 1) % vertices.Count].DirectionAngleTo(vertices[i % vertices.Count]);
                LorderiaPoint projected = PointUtil.ProjectedPointOnGivenLine(vertices[i - 1], angle, point);
                float t = PointUtil.FindParametricTOfAPointOnLine(projected, vertices[(i - 1) % vertices.Count], vertices[i % vertices.Count]);
                if (t >= 0f && t <= 1f)
                {
                    float distance = projected.DistanceTo(point);
                    if (distance < minDistance)
                    {
                        found = true;
                        minDistance = distance;
                        segment = i - 1;
                    }
                }
            }
            // When no foot falls inside any segment, the segment is chosen by which end vertex is
            // closer. The "end" choice yields end-2, the last segment index the loop can choose.
            if (!found && vertices.Count > 0)
            {
                float distanceToStart = vertices[0].DistanceTo(point);
                // For a closed polyline (end - 1) % Count is 0, so both distances are equal and
                // the wrap segment is chosen.
                float distanceToEnd = vertices[(end - 1) % vertices.Count].DistanceTo(point);
                if (distanceToStart < distanceToEnd)
                    segment = 0;
                else
                    segment = Math.Max(end - 2, 0);
            }
            return segment;
        }

        public static float FindOffsetOfTheGivenPointOnTheShapeAlongDirectionGiven(LorderiaShape shape, PathTextDirection textDirection, LorderiaPoint point)
        {
            float offset = 0f;
            LorderiaPolyline polyline = FindPolylineOfTheShapeAlongTextDirection(shape, textDirection);
            if (polyline != null)
            {
                offset = FindOffsetOfTheGivenPointAlongThePolyline(polyline, point);
            }
            return offset;
        }

        /// <summary>
        /// Sums the lengths of all segments before the chosen one, then adds the distance from that
        /// segment's start to the point's projection. For vertices (0,0), (3,0), (3,4) and point
        /// (5,2), segment 0's projection (5,0) lies past its end and segment 1 holds (3,2), so the
        /// offset is 3 + 2 = 5.
        /// </summary>
        public static float FindOffsetOfTheGivenPointAlongThePolyline(LorderiaPolyline polyline, LorderiaPoint point)
        {
            List<LorderiaPoint> vertices = polyline.Vertices;
            int segment = FindProjectedPointSegment(polyline, point);
            float offset = 0f;
            // An empty vertex list still yields segment 0, which this check turns into an offset
            // of 0.
            if (segment > -1 && segment < vertices.Count)
            {
                for (int i = 1; i <= segment; i++)
                {
                    float length = vertices[(i - 1) % vertices.Count].DistanceTo(vertices[i % vertices.Count]);
                    offset += length;
                }
                float angle = vertices[segment % vertices.Count].DirectionAngleTo(vertices[(segment + 1) % vertices.Count]);
                LorderiaPoint projected = PointUtil.ProjectedPointOnGivenLine(vertices[segment % vertices.Count], angle, point);
                float partial = vertices[segment % vertices.Count].DistanceTo(projected);
                offset += partial;
            }
            return offset;
        }

        /// <summary>
        /// Reversal does not change segment lengths, so this matches the overload without a
        /// direction. A closed unit square of four vertices measures 4, and an open one measures 3.
        /// </summary>
        public static float FindLengthOfShape(LorderiaShape shape, PathTextDirection direction)
        {
            float length = 0f;
            LorderiaPolyline polyline = FindPolylineOfTheShapeAlongTextDirection(shape, direction);
            if (polyline != null)
            {
                List<LorderiaPoint> vertices = polyline.Vertices;
                for (int end = polyline.Closed ? vertices.Count + 1 : vertices.Count, i = 1; i < end; i++)
                {
                    float segmentLength = vertices[(i - 1) % vertices.Count].DistanceTo(vertices[i % vertices.Count]);
                    length += segmentLength;
                }
            }
            return length;
        }

        public static float FindLengthOfShape(LorderiaShape shape)
        {
            float length = 0f;
            LorderiaPolyline polyline = GetPolylineOfShape(shape);
            if (polyline != null)
            {
                List<LorderiaPoint> vertices = polyline.Vertices;
                for (int end = polyline.Closed ? vertices.Count + 1 : vertices.Count, i = 1; i < end; i++)
                {
                    float segmentLength = vertices[(i - 1) % vertices.Count].DistanceTo(vertices[i % vertices.Count]);
                    length += segmentLength;
                }
            }
            return length;
        }

        /// <summary>
        /// Reads the path shape, text direction and start offset from the path text to place the
        /// text's start.
        /// </summary>
        public static LorderiaPoint FindLocationPointOfTheText(LorderiaPathText pathText)
        {
            LorderiaPoint location = null;
            LorderiaPolyline polyline = FindPolylineOfTheShapeAlongTextDirection(pathText.Path, pathText.TextDirection);
            if (polyline != null)
            {
                location = FindLocationPointOnThePolyline(polyline, pathText.StartOffset);
            }
            return location;
        }

        /// <summary>
        /// Walks the segments, subtracting each length from the offset until a segment is long
        /// enough, then steps the remainder along that segment's direction. With vertices (0,0),
        /// (3,0), (3,4) and offset 5, the first segment leaves 2, giving (3,2) on the second.
        /// </summary>
        public static LorderiaPoint FindLocationPointOnThePolyline(LorderiaPolyline polyline, float startOffset)
        {
            LorderiaPoint location = null;
            float totalLength = FindLengthOfShape(polyline);
            // Offsets not strictly between 0 and the total length, 0 included, fall back to a copy
            // of the first vertex; a polyline with no vertices gives null.
            if (startOffset < totalLength && startOffset > 0f)
            {
                List<LorderiaPoint> vertices = polyline.Vertices;
                float remaining = startOffset;
                for (int end = polyline.Closed ? vertices.Count + 1 : vertices.Count, i = 1; i < end; i++)
                {
                    float segmentLength = vertices[(i - 1) % vertices.Count].DistanceTo(vertices[i % vertices.Count]);
                    if (segmentLength >= remaining)
                    {
                        location = new LorderiaPoint();
                        float angle = vertices[(i - 1) % vertices.Count].DirectionAngleTo(vertices[i % vertices.Count]);
                        location.X = vertices[(i - 1) % vertices.Count].X + remaining * (float)Math.Cos(angle);
                        location.Y = vertices[(i - 1) % vertices.Count].Y + remaining * (float)Math.Sin(angle);
                        break;
                    }
                    remaining -= segmentLength;
                }
            }
            else
            {
                List<LorderiaPoint> vertices = polyline.Vertices;
                if (vertices.Count > 0)
                {
                    location = new LorderiaPoint();
                    location.Copy(vertices[0]);
                }
            }
            return location;
        }
    }
}
