/*
 * Joins two open shapes into one new shape across a small gap: two elliptical arcs, a line and a
 * polyline, two polylines, or a line and an arc. For the arc pair the closest pair of ends is
 * picked; the other three methods use the ends named by the caller's Gap_Struct. GetPointOnArc
 * turns an arc's parameter angle into a point, and JoinArcs and TrimLineAndArc use it to find arc
 * ends and candidate joints. TrimPolylines turns its first polyline's end segment into a line,
 * hands it to TrimLineAndPolyline, and splices the remaining vertices back around the result. The
 * trim methods return null when the ends are not within tolerance of the joint; JoinArcs instead
 * tries MergeArcs, then TrimArcs, then a straight linking segment.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Util;
using Lorderia.Framework.Factory;
using Lorderia.Framework;
namespace Lorderia.Framework.Algorithms
{
    /// <summary>
    /// Gap Closer
    /// </summary>
    public sealed partial class GapCloser
    {
        /// <summary>
        /// Close Gap with Ellipse Start and End points
        /// </summary>
        /// <param name="_lorderiaEllipticalArc">LorderiaEllipticalArc 1</param>
        /// <param name="_lorderiaEllipticalArc1">LorderiaEllipticalArc 2</param>
        /// <param name="_tolerance">Tolerance</param>
        /// <param name="_closeoption"><see cref="ClosingOption"/></param>
        /// <returns>LorderiaShape</returns>
        private static LorderiaShape JoinArcs(LorderiaEllipticalArc _lorderiaEllipticalArc, LorderiaEllipticalArc _lorderiaEllipticalArc1, float _tolerance, ClosingOption _closeoption)
        {
            // Compares the four endpoint pairings of the two arcs and works only on the closest
            // pair. For ExtendOrTrim and ShiftOneEnd it tries MergeArcs, then TrimArcs, and builds
            // a path that links the arcs with a straight segment only if both returned null.
            // JoinWithLine builds that path directly. Any other option leaves both results null,
            // so null is returned. lorderiaShape holds the merge or trim result and lorderiaPath
            // holds the fallback; the two are combined at the end.
            LorderiaShape lorderiaShape = null;
            LorderiaPath lorderiaPath = null;
            // Each arc's ends are found by evaluating it at StartAngle and at StartAngle +
            // SweepAngle, so a negative sweep places the end point on the other side of the start.
            LorderiaPoint lorderiaPoint = GetPointOnArc(_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle);
            LorderiaPoint lorderiaPoint2 = GetPointOnArc(_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle + _lorderiaEllipticalArc.SweepAngle);
            LorderiaPoint lorderiaPoint3 = GetPointOnArc(_lorderiaEllipticalArc1, _lorderiaEllipticalArc1.StartAngle);
            LorderiaPoint lorderiaPoint4 = GetPointOnArc(_lorderiaEllipticalArc1, _lorderiaEllipticalArc1.StartAngle + _lorderiaEllipticalArc1.SweepAngle);
            float startStartDistance = lorderiaPoint.DistanceTo(lorderiaPoint3);
            float startEndDistance = lorderiaPoint.DistanceTo(lorderiaPoint4);
            float endStartDistance = lorderiaPoint2.DistanceTo(lorderiaPoint3);
            float endEndDistance = lorderiaPoint2.DistanceTo(lorderiaPoint4);
            // Math.Min returns one of its arguments unchanged, so the exact float equality tests
            // below match the chosen distance. On a tie the first matching branch wins, in the
            // order Start_Start, Start_End, End_Start, End_End. For example, two arcs whose ends
            // are all 2 apart take Start_Start. A NaN distance makes minDistance NaN, so no branch
            // matches and null is returned.
            float minDistance = Math.Min(Math.Min(Math.Min(startStartDistance, startEndDistance), endStartDistance), endEndDistance);
            // The four branches are exclusive, so at most one of them fills these lists.
            List<LorderiaPoint> linkPoints = new List<LorderiaPoint>();
            List<Subpath> subpaths = new List<Subpath>();
            if (minDistance == startStartDistance)
            {
                if ((_closeoption == ClosingOption.ExtendOrTrim || _closeoption == ClosingOption.ShiftOneEnd))
                {
                    lorderiaShape = MergeArcs(_lorderiaEllipticalArc, _lorderiaEllipticalArc1, _tolerance, Gap_Struct.Start_Start);
                }
                if ((_closeoption == ClosingOption.ExtendOrTrim || _closeoption == ClosingOption.ShiftOneEnd) && lorderiaShape == null)
                {
                    lorderiaShape = TrimArcs(_lorderiaEllipticalArc, _lorderiaEllipticalArc1, _tolerance, Gap_Struct.Start_Start);
                }
                // For JoinWithLine this runs without any merge attempt; for the other two options
                // it runs only after both MergeArcs and TrimArcs returned null.
                if (_closeoption == ClosingOption.JoinWithLine || (_closeoption == ClosingOption.ShiftOneEnd || _closeoption == ClosingOption.ExtendOrTrim) && lorderiaShape == null)
                {
                    // The first arc runs backwards here. The path goes from that arc's end to its
                    // start, across the gap to the second arc's start, and then along the second
                    // arc. The reversed copy starts at the old end angle with the sweep negated,
                    // so it covers the same points: start 0 with sweep PI/2 becomes start PI/2
                    // with sweep -PI/2.
                    lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                    lorderiaPath.StartPointOfPath = lorderiaPoint2.Clone2D();
                    LorderiaEllipticalArc lorderiaEllipticalArc = (LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone();
                    lorderiaEllipticalArc.StartAngle = _lorderiaEllipticalArc.StartAngle + _lorderiaEllipticalArc.SweepAngle;
                    lorderiaEllipticalArc.SweepAngle = -_lorderiaEllipticalArc.SweepAngle;
                    EllipticalArcSubpath item = new EllipticalArcSubpath(lorderiaEllipticalArc);
                    subpaths.Add(item);
                    linkPoints.Add(lorderiaPoint.Clone2D());
                    linkPoints.Add(lorderiaPoint3.Clone2D());
                    PolylineSubpath item2 = new PolylineSubpath(linkPoints);
                    subpaths.Add(item2);
                    EllipticalArcSubpath item3 = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc1.Clone());
                    subpaths.Add(item3);
                    lorderiaPath.AddSubpaths(subpaths);
                }
            }
            else if (minDistance == startEndDistance)
            {
                if ((_closeoption == ClosingOption.ExtendOrTrim || _closeoption == ClosingOption.ShiftOneEnd))
                {
                    lorderiaShape = MergeArcs(_lorderiaEllipticalArc, _lorderiaEllipticalArc1, _tolerance, Gap_Struct.Start_End);
                }
                if ((_closeoption == ClosingOption.ExtendOrTrim || _closeoption == ClosingOption.ShiftOneEnd) && lorderiaShape == null)
                {
                    lorderiaShape = TrimArcs(_lorderiaEllipticalArc, _lorderiaEllipticalArc1, _tolerance, Gap_Struct.Start_End);
                }
                if (_closeoption == ClosingOption.JoinWithLine || (_closeoption == ClosingOption.ShiftOneEnd || _closeoption == ClosingOption.ExtendOrTrim) && lorderiaShape == null)
                {
                    // Putting the second arc first means neither arc needs reversing. The path
                    // runs along the second arc from its start to its end, across to the first
                    // arc's start, and then along the first arc.
                    lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                    lorderiaPath.StartPointOfPath = lorderiaPoint3.Clone2D();
                    EllipticalArcSubpath item = new EllipticalArcSubpath(_lorderiaEllipticalArc1);
                    subpaths.Add(item);
                    linkPoints.Add(lorderiaPoint4.Clone2D());
                    linkPoints.Add(lorderiaPoint.Clone2D());
                    PolylineSubpath item2 = new PolylineSubpath(linkPoints);
                    subpaths.Add(item2);
                    EllipticalArcSubpath item3 = new EllipticalArcSubpath(_lorderiaEllipticalArc);
                    subpaths.Add(item3);
                    lorderiaPath.AddSubpaths(subpaths);
                }
            }
            else if (minDistance == endStartDistance)
            {
                if ((_closeoption == ClosingOption.ExtendOrTrim || _closeoption == ClosingOption.ShiftOneEnd))
                {
                    lorderiaShape = MergeArcs(_lorderiaEllipticalArc, _lorderiaEllipticalArc1, _tolerance, Gap_Struct.End_Start);
                }
                if ((_closeoption == ClosingOption.ExtendOrTrim || _closeoption == ClosingOption.ShiftOneEnd) && lorderiaShape == null)
                {
                    lorderiaShape = TrimArcs(_lorderiaEllipticalArc, _lorderiaEllipticalArc1, _tolerance, Gap_Struct.End_Start);
                }
                if (_closeoption == ClosingOption.JoinWithLine || (_closeoption == ClosingOption.ShiftOneEnd || _closeoption == ClosingOption.ExtendOrTrim) && lorderiaShape == null)
                {
                    // Both arcs keep their direction: along the first arc, across from its end to
                    // the second arc's start, then along the second arc.
                    lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                    lorderiaPath.StartPointOfPath = lorderiaPoint.Clone2D();
                    EllipticalArcSubpath item = new EllipticalArcSubpath(_lorderiaEllipticalArc);
                    subpaths.Add(item);
                    linkPoints.Add(lorderiaPoint2.Clone2D());
                    linkPoints.Add(lorderiaPoint3.Clone2D());
                    PolylineSubpath item2 = new PolylineSubpath(linkPoints);
                    subpaths.Add(item2);
                    EllipticalArcSubpath item3 = new EllipticalArcSubpath(_lorderiaEllipticalArc1);
                    subpaths.Add(item3);
                    lorderiaPath.AddSubpaths(subpaths);
                }
            }
            else if (minDistance == endEndDistance)
            {
                if ((_closeoption == ClosingOption.ExtendOrTrim || _closeoption == ClosingOption.ShiftOneEnd))
                {
                    lorderiaShape = MergeArcs(_lorderiaEllipticalArc, _lorderiaEllipticalArc1, _tolerance, Gap_Struct.End_End);
                }
                if ((_closeoption == ClosingOption.ExtendOrTrim || _closeoption == ClosingOption.ShiftOneEnd) && lorderiaShape == null)
                {
                    lorderiaShape = TrimArcs(_lorderiaEllipticalArc, _lorderiaEllipticalArc1, _tolerance, Gap_Struct.End_End);
                }
                if (_closeoption == ClosingOption.JoinWithLine || (_closeoption == ClosingOption.ShiftOneEnd || _closeoption == ClosingOption.ExtendOrTrim) && lorderiaShape == null)
                {
                    // The second arc is reversed the same way the first arc is in the Start_Start
                    // case. The path therefore runs along the first arc, across the end-to-end
                    // gap, and back along the second arc to its start.
                    lorderiaPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                    lorderiaPath.StartPointOfPath = lorderiaPoint.Clone2D();
                    EllipticalArcSubpath item = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone());
                    subpaths.Add(item);
                    linkPoints.Add(lorderiaPoint2.Clone2D());
                    linkPoints.Add(lorderiaPoint4.Clone2D());
                    PolylineSubpath item2 = new PolylineSubpath(linkPoints);
                    subpaths.Add(item2);
                    LorderiaEllipticalArc lorderiaEllipticalArc = (LorderiaEllipticalArc)_lorderiaEllipticalArc1.Clone();
                    lorderiaEllipticalArc.StartAngle = _lorderiaEllipticalArc1.StartAngle + _lorderiaEllipticalArc1.SweepAngle;
                    lorderiaEllipticalArc.SweepAngle = -_lorderiaEllipticalArc1.SweepAngle;
                    EllipticalArcSubpath item3 = new EllipticalArcSubpath(lorderiaEllipticalArc);
                    subpaths.Add(item3);
                    lorderiaPath.AddSubpaths(subpaths);
                }
            }
            // A merge or trim result takes priority. Otherwise the linked path is returned, which
            // is still null if the option matched none of the cases.
            if (lorderiaShape == null)
            {
                lorderiaShape = lorderiaPath;
            }
            return lorderiaShape;
        }
        /// <summary>
        /// Get Ellipse point
        /// </summary>
        /// <param name="_lorderiaEllipticalArc">LorderiaEllipticalArc</param>
        /// <param name="_angle">Angle</param>
        /// <returns>LorderiaPoint</returns>
        private static LorderiaPoint GetPointOnArc(LorderiaEllipticalArc _lorderiaEllipticalArc, float _angle)
        {
            // A new point is created on every call, and callers keep it as their own result.
            LorderiaPoint lorderiaPoint = new LorderiaPoint();
            float majorLength = _lorderiaEllipticalArc.MajorLength;
            float minorLength = _lorderiaEllipticalArc.RatioMinorMajor * majorLength;
            // Point at parameter angle _angle on an ellipse centred at CenterPoint, with semi-axis
            // MajorLength and the other semi-axis RatioMinorMajor times that, rotated by
            // AxisAngle. All angles are in radians because they go straight into Math.Cos and
            // Math.Sin. For example, centre (0,0), MajorLength 10, ratio 0.5 and AxisAngle 0 give
            // (10,0) at 0 and (0,5) at PI/2.
            lorderiaPoint.X = (float)(_lorderiaEllipticalArc.CenterPoint.X + majorLength * Math.Cos(_angle) * Math.Cos(_lorderiaEllipticalArc.AxisAngle) - minorLength * Math.Sin(_angle) * Math.Sin(_lorderiaEllipticalArc.AxisAngle));
            lorderiaPoint.Y = (float)(_lorderiaEllipticalArc.CenterPoint.Y + majorLength * Math.Cos(_angle) * Math.Sin(_lorderiaEllipticalArc.AxisAngle) + minorLength * Math.Sin(_angle) * Math.Cos(_lorderiaEllipticalArc.AxisAngle));
            return lorderiaPoint;
        }
        /// <summary>
        /// Close the gap with line and polyline
        /// </summary>
        /// <param name="_lorderiaLine">LorderiaLine</param>
        /// <param name="_lorderiaPolyline">LorderiaPolyline</param>
        /// <param name="_tolerance">Tolerance</param>
        /// <param name="_gapStruct">Gap_Struct</param>
        /// <returns>LorderiaPolyline</returns>
        private static LorderiaPolyline TrimLineAndPolyline(LorderiaLine _lorderiaLine, LorderiaPolyline _lorderiaPolyline, float _tolerance, Gap_Struct _gapStruct)
        {
            // Joins a line to one end of a polyline. Both the named line end and the named
            // polyline vertex must lie within tolerance of the crossing between the line and the
            // polyline's end segment. If they do not, or if CheckLineIntersection reports no
            // crossing, null is returned. The result starts at the line's other end, walks to the
            // joint, and continues along the polyline away from it. The polyline needs at least
            // two vertices because its end segment is read by index.
            LorderiaPolyline lorderiaPolyline = null;
            if (_gapStruct == Gap_Struct.Start_Start)
            {
                lorderiaPolyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                lorderiaPolyline.Vertices.Add(_lorderiaLine.EndPoint.Clone2D());
                List<LorderiaPoint> vertices = PointUtil.CreateClone(_lorderiaPolyline.Vertices);
                LorderiaPoint lorderiaPoint = new LorderiaPoint();
                // The new point passed in is read afterwards as the crossing of the line with the
                // polyline's first segment, from Vertices[0] to Vertices[1].
                if (PointUtil.CheckLineIntersection(_lorderiaLine.StartPoint, _lorderiaLine.EndPoint, _lorderiaPolyline.Vertices[0], _lorderiaPolyline.Vertices[1], lorderiaPoint) != IntersectionTypes.None)
                {
                    if (lorderiaPoint.DistanceTo(_lorderiaLine.StartPoint) < _tolerance && lorderiaPoint.DistanceTo(_lorderiaPolyline.Vertices[0]) < _tolerance)
                    {
                        float lineT = PointUtil.FindParametricTOfAPointOnLine(lorderiaPoint, _lorderiaLine.StartPoint, _lorderiaLine.EndPoint);
                        float segmentT = PointUtil.FindParametricTOfAPointOnLine(lorderiaPoint, _lorderiaPolyline.Vertices[0], _lorderiaPolyline.Vertices[1]);
                        // Example with line A to B and polyline P0, P1, P2: when both parameters
                        // are below 1, the crossing X replaces P0 and the result is B, X, P1, P2.
                        // Otherwise the line's start A is kept as the joint, nothing is dropped,
                        // and the result is B, A, P0, P1, P2.
                        if (lineT < 1f && segmentT < 1f)
                        {
                            lorderiaPolyline.Vertices.Add(lorderiaPoint);
                            vertices.RemoveAt(0);
                        }
                        else
                        {
                            lorderiaPolyline.Vertices.Add(_lorderiaLine.StartPoint.Clone2D());
                        }
                        lorderiaPolyline.Vertices.AddRange(vertices);
                    }
                    else
                    {
                        lorderiaPolyline = null;
                    }
                }
                else
                {
                    lorderiaPolyline = null;
                }
            }
            else if (_gapStruct == Gap_Struct.Start_End)
            {
                lorderiaPolyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                lorderiaPolyline.Vertices.Add(_lorderiaLine.EndPoint.Clone2D());
                List<LorderiaPoint> vertices = PointUtil.CreateClone(_lorderiaPolyline.Vertices);
                
                // Reversing puts the polyline's last vertex first, so the joint sits at that end
                // and the result walks the polyline backwards; P0, P1, P2 becomes P2, P1, P0.
                vertices.Reverse();
                LorderiaPoint lorderiaPoint = new LorderiaPoint();
                // The segment runs from the last vertex toward the second to last, matching the
                // reversed order.
                if (PointUtil.CheckLineIntersection(_lorderiaLine.StartPoint, _lorderiaLine.EndPoint, _lorderiaPolyline.Vertices[_lorderiaPolyline.Vertices.Count - 1], _lorderiaPolyline.Vertices[_lorderiaPolyline.Vertices.Count - 2], lorderiaPoint) != IntersectionTypes.None)
                {
                    if (lorderiaPoint.DistanceTo(_lorderiaLine.StartPoint) < _tolerance && lorderiaPoint.DistanceTo(_lorderiaPolyline.Vertices[_lorderiaPolyline.Vertices.Count - 1]) < _tolerance)
                    {
                        float lineT = PointUtil.FindParametricTOfAPointOnLine(lorderiaPoint, _lorderiaLine.StartPoint, _lorderiaLine.EndPoint);
                        float segmentT = PointUtil.FindParametricTOfAPointOnLine(lorderiaPoint, _lorderiaPolyline.Vertices[_lorderiaPolyline.Vertices.Count - 1], _lorderiaPolyline.Vertices[_lorderiaPolyline.Vertices.Count - 2]);
                        // With P0, P1, P2 and a crossing X, an accepted trim drops P2 and gives B,
                        // X, P1, P0; otherwise the result is B, A, P2, P1, P0.
                        if (lineT < 1f && segmentT < 1f)
                        {
                            lorderiaPolyline.Vertices.Add(lorderiaPoint);
                            vertices.RemoveAt(0);
                        }
                        else
                        {
                            lorderiaPolyline.Vertices.Add(_lorderiaLine.StartPoint.Clone2D());
                        }
                        lorderiaPolyline.Vertices.AddRange(vertices);
                    }
                    else
                    {
                        lorderiaPolyline = null;
                    }
                }
                else
                {
                    lorderiaPolyline = null;
                }
            }
            else if (_gapStruct == Gap_Struct.End_Start)
            {
                lorderiaPolyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                // The joint is at the line's end in this case, so the result starts from the
                // line's StartPoint and the tolerance checks use EndPoint.
                lorderiaPolyline.Vertices.Add(_lorderiaLine.StartPoint.Clone2D());
                List<LorderiaPoint> vertices = PointUtil.CreateClone(_lorderiaPolyline.Vertices);
                LorderiaPoint lorderiaPoint = new LorderiaPoint();
                if (PointUtil.CheckLineIntersection(_lorderiaLine.StartPoint, _lorderiaLine.EndPoint, _lorderiaPolyline.Vertices[0], _lorderiaPolyline.Vertices[1], lorderiaPoint) != IntersectionTypes.None)
                {
                    if (lorderiaPoint.DistanceTo(_lorderiaLine.EndPoint) < _tolerance && lorderiaPoint.DistanceTo(_lorderiaPolyline.Vertices[0]) < _tolerance)
                    {
                        float lineT = PointUtil.FindParametricTOfAPointOnLine(lorderiaPoint, _lorderiaLine.StartPoint, _lorderiaLine.EndPoint);
                        float segmentT = PointUtil.FindParametricTOfAPointOnLine(lorderiaPoint, _lorderiaPolyline.Vertices[0], _lorderiaPolyline.Vertices[1]);
                        // The line parameter is tested against 0 here, not against 1 as in the
                        // start-joined cases; the segment parameter must still be below 1. With
                        // line A to B and polyline P0, P1, P2, an accepted trim gives A, X, P1,
                        // P2; otherwise the result is A, B, P0, P1, P2.
                        if (lineT > 0f && segmentT < 1f)
                        {
                            lorderiaPolyline.Vertices.Add(lorderiaPoint);
                            vertices.RemoveAt(0);
                        }
                        else
                        {
                            lorderiaPolyline.Vertices.Add(_lorderiaLine.EndPoint.Clone2D());
                        }
                        lorderiaPolyline.Vertices.AddRange(vertices);
                    }
                    else
                    {
                        lorderiaPolyline = null;
                    }
                }
                else
                {
                    lorderiaPolyline = null;
                }
            }
            else if (_gapStruct == Gap_Struct.End_End)
            {
                lorderiaPolyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                // End_End combines End_Start's joint at the line's end with Start_End's reversed
                // polyline.
                lorderiaPolyline.Vertices.Add(_lorderiaLine.StartPoint.Clone2D());
                List<LorderiaPoint> vertices = PointUtil.CreateClone(_lorderiaPolyline.Vertices);
                
                vertices.Reverse();
                LorderiaPoint lorderiaPoint = new LorderiaPoint();
                if (PointUtil.CheckLineIntersection(_lorderiaLine.StartPoint, _lorderiaLine.EndPoint, _lorderiaPolyline.Vertices[_lorderiaPolyline.Vertices.Count - 1], _lorderiaPolyline.Vertices[_lorderiaPolyline.Vertices.Count - 2], lorderiaPoint) != IntersectionTypes.None)
                {
                    if (lorderiaPoint.DistanceTo(_lorderiaLine.EndPoint) < _tolerance && lorderiaPoint.DistanceTo(_lorderiaPolyline.Vertices[_lorderiaPolyline.Vertices.Count - 1]) < _tolerance)
                    {
                        float lineT = PointUtil.FindParametricTOfAPointOnLine(lorderiaPoint, _lorderiaLine.StartPoint, _lorderiaLine.EndPoint);
                        float segmentT = PointUtil.FindParametricTOfAPointOnLine(lorderiaPoint, _lorderiaPolyline.Vertices[_lorderiaPolyline.Vertices.Count - 1], _lorderiaPolyline.Vertices[_lorderiaPolyline.Vertices.Count - 2]);
                        // With P0, P1, P2, an accepted trim gives A, X, P1, P0; otherwise the
                        // result is A, B, P2, P1, P0.
                        if (lineT > 0f && segmentT < 1f)
                        {
                            lorderiaPolyline.Vertices.Add(lorderiaPoint);
                            vertices.RemoveAt(0);
                        }
                        else
                        {
                            lorderiaPolyline.Vertices.Add(_lorderiaLine.EndPoint.Clone2D());
                        }
                        lorderiaPolyline.Vertices.AddRange(vertices);
                    }
                    else
                    {
                        lorderiaPolyline = null;
                    }
                }
                else
                {
                    lorderiaPolyline = null;
                }
            }
            // Null when a join is rejected, and also when the gap type matched none of the four
            // cases.
            return lorderiaPolyline;
        }
        /// <summary>
        /// Close the gap with polyline and polyline
        /// </summary>
        /// <param name="_lorderiaPolyline">LorderiaPolyline 1</param>
        /// <param name="_lorderiaPolyline1">LorderiaPolyline 2</param>
        /// <param name="_tolerance">Tolerance</param>
        /// <param name="_gapStruct">Gap_Struct</param>
        /// <returns>LorderiaPolyline</returns>
        private static LorderiaPolyline TrimPolylines(LorderiaPolyline _lorderiaPolyline, LorderiaPolyline _lorderiaPolyline1, float _tolerance, Gap_Struct _gapStruct)
        {
            // Treats the first polyline's end segment, at the end named by _gapStruct, as a line.
            // It passes that line to TrimLineAndPolyline with the same gap type, then places the
            // first polyline's remaining vertices in front of the result. Both polylines need more
            // than one vertex; otherwise null is returned without trying. A rejected trim also
            // gives null. lorderiaLine is a scratch line whose two points are overwritten from
            // vertices.
            LorderiaLine lorderiaLine = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
            LorderiaPolyline lorderiaPolyline = null;
            List<LorderiaPoint> vertices = PointUtil.CreateClone(_lorderiaPolyline.Vertices);
            if (vertices.Count > 1 && _lorderiaPolyline1.Vertices.Count > 1)
            {
                if (_gapStruct == Gap_Struct.Start_Start)
                {
                    // The first segment is taken as the line, running vertices[0] to vertices[1].
                    // TrimLineAndPolyline starts its result at vertices[1], the far end of that segment.
                    lorderiaLine.StartPoint.Copy(vertices[0]);
                    lorderiaLine.EndPoint.Copy(vertices[1]);
                    lorderiaPolyline = TrimLineAndPolyline(lorderiaLine, _lorderiaPolyline1, _tolerance, Gap_Struct.Start_Start);
                    if (lorderiaPolyline != null)
                    {
                        if (vertices.Count > 1)
                        {
                            // Example with a first polyline v0 to v4: the returned list starts v1,
                            // then X or v0, then the second polyline. Removing v0 and v1 leaves
                            // v2, v3, v4. Reversed and inserted in front, they give v4, v3, v2,
                            // v1, X, …, so the first polyline is walked backwards into the joint.
                            vertices.RemoveRange(0, 2);
                            vertices.Reverse();
                            lorderiaPolyline.Vertices.InsertRange(0, vertices);
                        }
                    }
                }
                else if (_gapStruct == Gap_Struct.Start_End)
                {
                    lorderiaLine.StartPoint.Copy(vertices[0]);
                    lorderiaLine.EndPoint.Copy(vertices[1]);
                    // Same as Start_Start, except the second polyline is joined at its last vertex
                    // and so is walked backwards after the joint.
                    lorderiaPolyline = TrimLineAndPolyline(lorderiaLine, _lorderiaPolyline1, _tolerance, Gap_Struct.Start_End);
                    if (lorderiaPolyline != null && vertices.Count > 1)
                    {
                        vertices.RemoveRange(0, 2);
                        vertices.Reverse();
                        lorderiaPolyline.Vertices.InsertRange(0, vertices);
                    }
                }
                else if (_gapStruct == Gap_Struct.End_Start)
                {
                    // The last segment is taken as the line, running vertices[n-2] to vertices[n-1].
                    // TrimLineAndPolyline starts its result at vertices[n-2].
                    lorderiaLine.StartPoint.Copy(vertices[vertices.Count - 2]);
                    lorderiaLine.EndPoint.Copy(vertices[vertices.Count - 1]);
                    lorderiaPolyline = TrimLineAndPolyline(lorderiaLine, _lorderiaPolyline1, _tolerance, Gap_Struct.End_Start);
                    if (lorderiaPolyline != null && vertices.Count > 1)
                    {
                        // Example with v0 to v4: the returned list starts v3, then X or v4.
                        // Removing v3 and v4 leaves v0, v1, v2, which are inserted unreversed in
                        // front to give v0, v1, v2, v3, X, …, so the first polyline keeps its
                        // direction.
                        vertices.RemoveRange(vertices.Count - 2, 2);
                        lorderiaPolyline.Vertices.InsertRange(0, vertices);
                    }
                }
                else if (_gapStruct == Gap_Struct.End_End)
                {
                    lorderiaLine.StartPoint.Copy(vertices[vertices.Count - 2]);
                    lorderiaLine.EndPoint.Copy(vertices[vertices.Count - 1]);
                    // Same splice as End_Start, with the second polyline joined at its last vertex
                    // and walked backwards.
                    lorderiaPolyline = TrimLineAndPolyline(lorderiaLine, _lorderiaPolyline1, _tolerance, Gap_Struct.End_End);
                    if (lorderiaPolyline != null && vertices.Count > 1)
                    {
                        vertices.RemoveRange(vertices.Count - 2, 2);
                        lorderiaPolyline.Vertices.InsertRange(0, vertices);
                    }
                }
            }
            // Null when either polyline has fewer than two vertices or when TrimLineAndPolyline
            // rejected the join.
            return lorderiaPolyline;
        }
        /// <summary>
        /// Close the gap with Line and Ellipse Start and End points
        /// </summary>
        /// <param name="_lorderiaLine">LorderiaLine</param>
        /// <param name="_lorderiaEllipticalArc">LorderiaEllipticalArc</param>
        /// <param name="_tolerance">Tolerance</param>
        /// <param name="_gapStruct">Gap_Struct</param>
        /// <returns>LorderiaPath</returns>
        private static LorderiaPath TrimLineAndArc(LorderiaLine _lorderiaLine, LorderiaEllipticalArc _lorderiaEllipticalArc, float _tolerance, Gap_Struct _gapStruct)
        {
            // Tries each crossing angle as the new end of the arc at the end named by _gapStruct.
            // A candidate is accepted only when its point is within tolerance of both the named
            // line end and the named arc end; the arc end is the start angle for the *_Start cases
            // and start plus sweep for the *_End cases. Each accepted candidate becomes a path: a
            // two-point polyline from the line's far end to the crossing point, followed by the
            // arc reset to that angle.
            List<float> angles = new List<float>();
            // AddLineArcCrossingAngles fills the angles with angles. Each is used below as an ellipse parameter
            // in GetPointOnArc. An empty angles means no candidate, and null is returned.
            AddLineArcCrossingAngles(_lorderiaEllipticalArc, _lorderiaLine, angles);
            List<LorderiaPoint> linkPoints = new List<LorderiaPoint>();
            LorderiaPath lorderiaPath = null;
            // bestScore starts at float.MaxValue and the comparison is strict. A score of MaxValue
            // or NaN is therefore never taken, and among equal scores the earlier angle wins.
            float bestScore = float.MaxValue;
            for (int i = 0; i < angles.Count; i++)
            {
                float angle = angles[i];
                LorderiaPoint p = GetPointOnArc(_lorderiaEllipticalArc, angle);
                // linkPoints is reused across angles, so it is cleared first so that each
                // candidate holds only its own two points.
                linkPoints.Clear();
                if (_gapStruct == Gap_Struct.Start_Start)
                {
                    LorderiaPoint lorderiaPoint = GetPointOnArc(_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle);
                    float arcEndDistance = p.DistanceTo(lorderiaPoint);
                    float lineEndDistance = p.DistanceTo(_lorderiaLine.StartPoint);
                    // Example with tolerance 0.5, line start (0,0) and arc start (0.3,0): a
                    // crossing at (0.2,0) is 0.2 and 0.1 away and is accepted. A crossing at
                    // (0.6,0) is 0.6 from the line start and is rejected.
                    if (lineEndDistance < _tolerance && arcEndDistance < _tolerance)
                    {
                        LorderiaPath lorderiaPath2 = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        linkPoints.Add(_lorderiaLine.EndPoint.Clone2D());
                        linkPoints.Add(p.Clone2D());
                       
                        lorderiaPath2.StartPointOfPath = linkPoints[0].Clone2D();
                        LorderiaPolyline lorderiaPolyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                        lorderiaPolyline.Vertices.AddRange(linkPoints);
                        PolylineSubpath item = new PolylineSubpath(lorderiaPolyline);
                        lorderiaPath2.SubpathList.Add(item);
                        // ResetArcStartAngle receives the crossing angle in every case, with true
                        // for joins at the arc's start and false for joins at its end.
                        LorderiaEllipticalArc lorderiaEllipticalArc = ResetArcStartAngle(_lorderiaEllipticalArc, angle, true);
                        EllipticalArcSubpath item2 = new EllipticalArcSubpath(lorderiaEllipticalArc);
                        lorderiaPath2.SubpathList.Add(item2);
                        // Among all accepted candidates, the one with the lowest ScoreJoin
                        // score is kept.
                        float score = ScoreJoin(_lorderiaLine, _lorderiaEllipticalArc, lorderiaPolyline, lorderiaEllipticalArc);
                        if (score < bestScore)
                        {
                            bestScore = score;
                            // lorderiaPath holds a clone of the best candidate so far.
                            lorderiaPath = (LorderiaPath)lorderiaPath2.Clone();
                        }
                    }
                }
                else if (_gapStruct == Gap_Struct.End_Start)
                {
                    // For End_Start the joint is at the line's end, so the polyline starts at the
                    // line's StartPoint and the tolerance test uses EndPoint.
                    LorderiaPoint lorderiaPoint = GetPointOnArc(_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle);
                    float arcEndDistance = p.DistanceTo(lorderiaPoint);
                    float lineEndDistance = p.DistanceTo(_lorderiaLine.EndPoint);
                    if (lineEndDistance < _tolerance && arcEndDistance < _tolerance)
                    {
                        LorderiaPath lorderiaPath2 = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        linkPoints.Add(_lorderiaLine.StartPoint.Clone2D());
                        linkPoints.Add(p.Clone2D());
                      
                        lorderiaPath2.StartPointOfPath = linkPoints[0].Clone2D();
                        LorderiaPolyline lorderiaPolyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                        lorderiaPolyline.Vertices.AddRange(linkPoints);
                        PolylineSubpath item = new PolylineSubpath(lorderiaPolyline);
                        lorderiaPath2.SubpathList.Add(item);
                        LorderiaEllipticalArc lorderiaEllipticalArc = ResetArcStartAngle(_lorderiaEllipticalArc, angle, true);
                        EllipticalArcSubpath item2 = new EllipticalArcSubpath(lorderiaEllipticalArc);
                        lorderiaPath2.SubpathList.Add(item2);
                        float score = ScoreJoin(_lorderiaLine, _lorderiaEllipticalArc, lorderiaPolyline, lorderiaEllipticalArc);
                        if (score < bestScore)
                        {
                            bestScore = score;
                            lorderiaPath = (LorderiaPath)lorderiaPath2.Clone();
                        }
                    }
                }
                else if (_gapStruct == Gap_Struct.Start_End)
                {
                    // For joins at the arc's end, the reference point is the arc evaluated at
                    // StartAngle + SweepAngle.
                    LorderiaPoint lorderiaPoint = GetPointOnArc(_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle + _lorderiaEllipticalArc.SweepAngle);
                    float arcEndDistance = p.DistanceTo(lorderiaPoint);
                    float lineEndDistance = p.DistanceTo(_lorderiaLine.StartPoint);
                    if (lineEndDistance < _tolerance && arcEndDistance < _tolerance)
                    {
                        LorderiaPath lorderiaPath2 = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        linkPoints.Add(_lorderiaLine.EndPoint.Clone2D());
                        linkPoints.Add(p.Clone2D());
                     
                        lorderiaPath2.StartPointOfPath = linkPoints[0].Clone2D();
                        LorderiaPolyline lorderiaPolyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                        lorderiaPolyline.Vertices.AddRange(linkPoints);
                        PolylineSubpath item = new PolylineSubpath(lorderiaPolyline);
                        lorderiaPath2.SubpathList.Add(item);
                        LorderiaEllipticalArc lorderiaEllipticalArc = ResetArcStartAngle(_lorderiaEllipticalArc, angle, false);
                        EllipticalArcSubpath item2 = new EllipticalArcSubpath(lorderiaEllipticalArc);
                        lorderiaPath2.SubpathList.Add(item2);
                        float score = ScoreJoin(_lorderiaLine, _lorderiaEllipticalArc, lorderiaPolyline, lorderiaEllipticalArc);
                        if (score < bestScore)
                        {
                            bestScore = score;
                            lorderiaPath = (LorderiaPath)lorderiaPath2.Clone();
                        }
                    }
                }
                else if (_gapStruct == Gap_Struct.End_End)
                {
                    // End_End tests the line's end against the arc's end and starts the polyline
                    // at the line's StartPoint.
                    LorderiaPoint lorderiaPoint = GetPointOnArc(_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle + _lorderiaEllipticalArc.SweepAngle);
                    float arcEndDistance = p.DistanceTo(lorderiaPoint);
                    float lineEndDistance = p.DistanceTo(_lorderiaLine.EndPoint);
                    if (lineEndDistance < _tolerance && arcEndDistance < _tolerance)
                    {
                        LorderiaPath lorderiaPath2 = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        linkPoints.Add(_lorderiaLine.StartPoint.Clone2D());
                        linkPoints.Add(p.Clone2D());
                        lorderiaPath2.StartPointOfPath = linkPoints[0].Clone2D();
                        LorderiaPolyline lorderiaPolyline = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                        lorderiaPolyline.Vertices.AddRange(linkPoints);
                        PolylineSubpath item = new PolylineSubpath(lorderiaPolyline);
                        lorderiaPath2.SubpathList.Add(item);
                        LorderiaEllipticalArc lorderiaEllipticalArc = ResetArcStartAngle(_lorderiaEllipticalArc, angle, false);
                        EllipticalArcSubpath item2 = new EllipticalArcSubpath(lorderiaEllipticalArc);
                        lorderiaPath2.SubpathList.Add(item2);
                        float score = ScoreJoin(_lorderiaLine, _lorderiaEllipticalArc, lorderiaPolyline, lorderiaEllipticalArc);
                        if (score < bestScore)
                        {
                            bestScore = score;
                            lorderiaPath = (LorderiaPath)lorderiaPath2.Clone();
                        }
                    }
                }
            }
            // Null when angles was empty, when no candidate was within tolerance, or when the gap
            // type matched none of the four cases.
            return lorderiaPath;
        }
    }
}
