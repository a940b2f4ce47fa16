/*
 * Joins an open polyline or a path to a line so that the two shapes become one shape. Both join
 * methods use the same steps. They measure the four distances between the line's two ends and the
 * other shape's two ends, pick the smallest, and build a new result from that pairing.
 * ExtendOrTrim first tries the matching Trim helper with the pairing's Gap_Struct value.
 * JoinWithLine keeps both line points, while ShiftOneEnd drops the line point nearest the gap. The
 * other shape's end then connects directly to the line's far end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Util;

namespace Lorderia.Framework.Algorithms
{
    /// <summary>
    /// 本类用于闭合Gap
    /// </summary>
    public sealed partial class GapCloser
    {  
        /// <summary>
        /// Line~Polyline
        /// 闭合两个图形之间的Gap
        /// </summary>
        /// <param name="_lorderiaLine"></param>
        /// <param name="_eltPolyline"></param>
        /// <param name="_tolerance"></param>
        /// <param name="_closeoption"></param>
        /// <returns></returns>
        private static LorderiaShape JoinLineAndPolyline(LorderiaLine _lorderiaLine, LorderiaPolyline _eltPolyline, float _tolerance, ClosingOption _closeoption)
        {
            // Stays null when the polyline has fewer than two vertices or is closed, so the caller
            // gets null in those cases.
            LorderiaPolyline p = null;
            if (_eltPolyline.Vertices.Count > 1 && !_eltPolyline.Closed)
            {
                // d1 and d2 measure from the line's start to the polyline's first and last vertex,
                // and d3 and d4 do the same from the line's end.
                float d1 = _lorderiaLine.StartPoint.DistanceTo(_eltPolyline.Vertices[0]);
                float d2 = _lorderiaLine.StartPoint.DistanceTo(_eltPolyline.Vertices[_eltPolyline.Vertices.Count - 1]);
                float d3 = _lorderiaLine.EndPoint.DistanceTo(_eltPolyline.Vertices[0]);
                float d4 = _lorderiaLine.EndPoint.DistanceTo(_eltPolyline.Vertices[_eltPolyline.Vertices.Count - 1]);

                // value is exactly one of the four floats, so the exact == checks below find it,
                // and on a tie the earlier check wins. For example, a line (0,0)-(10,0) and a
                // polyline starting at (12,0) and ending at (20,5) give d1=12, d2≈20.6, d3=2 and
                // d4≈11.2, so the d3 branch runs.
                float value = Math.Min(Math.Min(Math.Min(d1, d2), d3), d4);
                if (value == d1)
                {
                    // A zero distance means the ends already touch, so the closing option is
                    // ignored and the shared point is written only once.
                    if (d1 != 0.0f)
                    {
                        if (_closeoption == ClosingOption.ExtendOrTrim)
                        {
                            // TrimLineAndPolyline is told which two ends face each other through
                            // Gap_Struct.Start2Start.
                            p = TrimLineAndPolyline(_lorderiaLine, _eltPolyline, _tolerance, GapCloser.Gap_Struct.Start2Start);
                        }
                        // For ExtendOrTrim this runs only when TrimLineAndPolyline returned null, so a
                        // failed extend or trim falls back to joining with a straight segment.
                        if (_closeoption == ClosingOption.JoinWithLine || (p == null && _closeoption == ClosingOption.ExtendOrTrim))
                        {
                            // The result runs from the line's end to its start and then along the
                            // polyline from its first vertex, so it is traced against the line's
                            // own direction.
                            p = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                            p.Vertices.Add(_lorderiaLine.EndPoint.Clone2D());
                            p.Vertices.Add(_lorderiaLine.StartPoint.Clone2D());
                            List<LorderiaPoint> etllist = PointUtil.CreateClone(_eltPolyline.Vertices);
                            p.Vertices.AddRange(etllist);
                        }
                        if (_closeoption == ClosingOption.ShiftOneEnd)
                        {
                            // ShiftOneEnd leaves out the line's start, so the line's end joins the
                            // polyline's first vertex directly and the line's near end is moved
                            // onto that vertex.
                            p = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                            p.Vertices.Add(_lorderiaLine.EndPoint.Clone2D());
                            List<LorderiaPoint> etllist = PointUtil.CreateClone(_eltPolyline.Vertices);
                            p.Vertices.AddRange(etllist);
                        }
                    }
                    else
                    {
                        // The line's start equals the first vertex, so only the line's end is
                        // placed in front. For a line (10,0)-(0,0) touching a polyline at (0,0),
                        // the result starts (0,0), then (0,0) is not repeated.
                        p = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                        List<LorderiaPoint> etllist = PointUtil.CreateClone(_eltPolyline.Vertices);
                        p.Vertices.Add(_lorderiaLine.EndPoint.Clone2D());
                        p.Vertices.AddRange(etllist);
                    }
                }
                else if (value == d2)
                {
                    // In this branch the line's start is nearest the polyline's last vertex.
                    if (d2 != 0.0f)
                    {
                        if (_closeoption == ClosingOption.ExtendOrTrim)
                        {
                            p = TrimLineAndPolyline(_lorderiaLine,_eltPolyline, _tolerance, GapCloser.Gap_Struct.Start2End);
                        }
                        if (_closeoption == ClosingOption.JoinWithLine || (p == null && _closeoption == ClosingOption.ExtendOrTrim))
                        {
                            p = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                            p.Vertices.Add(_lorderiaLine.EndPoint.Clone2D());
                            p.Vertices.Add(_lorderiaLine.StartPoint.Clone2D());
                            List<LorderiaPoint> etllist = PointUtil.CreateClone(_eltPolyline.Vertices);
                            // Reversing the vertices puts the polyline's last vertex, the one
                            // nearest the line's start, right after that start point.
                            etllist.Reverse();
                            p.Vertices.AddRange(etllist);
                        }
                        if (_closeoption == ClosingOption.ShiftOneEnd)
                        {
                            p = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                            p.Vertices.Add(_lorderiaLine.EndPoint.Clone2D());
                            // Same as the JoinWithLine case but without the line's start, so the
                            // gap is bridged by the segment from the line's end to the polyline's
                            // last vertex.
                            List<LorderiaPoint> etllist = PointUtil.CreateClone(_eltPolyline.Vertices);
                            etllist.Reverse();
                            p.Vertices.AddRange(etllist);
                        }
                    }
                    else
                    {
                        // The polyline keeps its own direction here, because its last vertex
                        // already equals the line's start and the line's end can simply be
                        // appended.
                        p = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                        List<LorderiaPoint> etllist = PointUtil.CreateClone(_eltPolyline.Vertices);
                        p.Vertices.AddRange(etllist);
                        p.Vertices.Add(_lorderiaLine.EndPoint.Clone2D());
                    }
                }
                else if (value == d3)
                {
                    // In this branch the line's end is nearest the polyline's first vertex, so the
                    // line keeps its direction and leads into the polyline.
                    if (d3 != 0.0f)
                    {
                        if (_closeoption == ClosingOption.ExtendOrTrim)
                        {
                            p = TrimLineAndPolyline(_lorderiaLine, _eltPolyline, _tolerance, GapCloser.Gap_Struct.End2Start);
                        }
                        if (_closeoption == ClosingOption.JoinWithLine || (p == null && _closeoption == ClosingOption.ExtendOrTrim))
                        {
                            // With the example line (0,0)-(10,0) and polyline (12,0),(20,5), the
                            // result is (0,0),(10,0),(12,0),(20,5).
                            p = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                            p.Vertices.Add(_lorderiaLine.StartPoint.Clone2D());
                            p.Vertices.Add(_lorderiaLine.EndPoint.Clone2D());
                            List<LorderiaPoint> etllist = PointUtil.CreateClone(_eltPolyline.Vertices);
                            p.Vertices.AddRange(etllist);
                        }
                        if (_closeoption == ClosingOption.ShiftOneEnd)
                        {
                            // With the same example, ShiftOneEnd gives (0,0),(12,0),(20,5), so the
                            // line ends on the polyline's first vertex.
                            p = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                            p.Vertices.Add(_lorderiaLine.StartPoint.Clone2D());
                            List<LorderiaPoint> etllist = PointUtil.CreateClone(_eltPolyline.Vertices);
                            p.Vertices.AddRange(etllist);
                        }
                    }
                    else
                    {
                        // The line's end equals the first vertex, so only the line's start is
                        // placed in front of the polyline.
                        p = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                        List<LorderiaPoint> etllist = PointUtil.CreateClone(_eltPolyline.Vertices);
                        p.Vertices.Add(_lorderiaLine.StartPoint.Clone2D());
                        p.Vertices.AddRange(etllist);
                    }
                }
                else if (value == d4)
                {
                    // In this branch the line's end is nearest the polyline's last vertex, so the
                    // polyline is walked backward after the line.
                    if (d4 != 0.0f)
                    {
                        if (_closeoption == ClosingOption.ExtendOrTrim)
                        {
                            p = TrimLineAndPolyline(_lorderiaLine, _eltPolyline, _tolerance, GapCloser.Gap_Struct.End2End);
                        }
                        if (_closeoption == ClosingOption.JoinWithLine || (p == null && _closeoption == ClosingOption.ExtendOrTrim))
                        {
                            p = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                            p.Vertices.Add(_lorderiaLine.StartPoint.Clone2D());
                            p.Vertices.Add(_lorderiaLine.EndPoint.Clone2D());
                            List<LorderiaPoint> etllist = PointUtil.CreateClone(_eltPolyline.Vertices);
                            // Reversing the vertices makes the polyline's last vertex follow the
                            // line's end directly.
                            etllist.Reverse();
                            p.Vertices.AddRange(etllist);
                        }
                        if (_closeoption == ClosingOption.ShiftOneEnd)
                        {
                            p = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                            p.Vertices.Add(_lorderiaLine.StartPoint.Clone2D());
                            List<LorderiaPoint> etllist = PointUtil.CreateClone(_eltPolyline.Vertices);
                            etllist.Reverse();
                            p.Vertices.AddRange(etllist);
                        }
                    }
                    else
                    {
                        // The polyline is reversed and the line's start is put in front. After
                        // reversal the first vertex equals the line's end, so the result runs from
                        // the line's start to that point and then back along the polyline.
                        p = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                        List<LorderiaPoint> etllist = PointUtil.CreateClone(_eltPolyline.Vertices);
                        etllist.Reverse();
                        p.Vertices.AddRange(etllist);
                        p.Vertices.Insert(0, _lorderiaLine.StartPoint.Clone2D());
                    }
                }
            }
            // Null here means either an unusable polyline or a closing option that none of the
            // branches above handles.
            return p;
        }
        /// <summary>
        /// Line~Line
        /// 闭合两个图形之间的Gap
        /// </summary>
        /// <param name="_lorderiaLine"></param>
        /// <param name="_lorderiaLine1"></param>
        /// <param name="_tolerance"></param>
        /// <param name="_closeoption"></param>
        /// <returns></returns>
        private static LorderiaShape JoinLines(LorderiaLine _lorderiaLine, LorderiaLine _lorderiaLine1, float _tolerance, ClosingOption _closeoption)
        {
            return null;
        }
        /// <summary>
        /// Line~Path
        /// 闭合两个图形之间的Gap
        /// </summary>
        /// <param name="_lorderiaLine"></param>
        /// <param name="_lorderiaPath"></param>
        /// <param name="_tolerance"></param>
        /// <param name="_closeoption"></param>
        /// <returns></returns>
        private static LorderiaShape JoinLineAndPath(LorderiaLine _lorderiaLine, LorderiaPath _lorderiaPath, float _tolerance, ClosingOption _closeoption)
        {
            // Stays null when the path has no subpaths, because then there are no end points to
            // measure from.
            LorderiaPath p = null;
            // Scratch list for a new joining subpath. Each distance branch fills it in at most one
            // of its option branches, so it never holds points from two joins.
            List<LorderiaPoint> ep = new List<LorderiaPoint>();
            if (_lorderiaPath.SubpathList.Count > 0)
            {
                // The path's ends are its stored start point and the end point of its last
                // subpath.
                LorderiaPoint startPoint = _lorderiaPath.StartPointOfPath;
                LorderiaPoint endPoint = _lorderiaPath.SubpathList[_lorderiaPath.SubpathList.Count - 1].SubpathEndPoint;

                float d1 = _lorderiaLine.StartPoint.DistanceTo(startPoint);
                float d2 = _lorderiaLine.StartPoint.DistanceTo(endPoint);
                float d3 = _lorderiaLine.EndPoint.DistanceTo(startPoint);
                float d4 = _lorderiaLine.EndPoint.DistanceTo(endPoint);

                float value = Math.Min(Math.Min(Math.Min(d1, d2), d3), d4);
                // Unlike the polyline join, a zero distance gets no special case here.
                // TrimLineAndPath is still called for ExtendOrTrim, and duplicate points are
                // avoided by the EqualXY checks instead.
                if (value == d1)
                {
                    if (_closeoption == ClosingOption.ExtendOrTrim)
                    {
                        p = TrimLineAndPath(_lorderiaLine, _lorderiaPath, _tolerance, GapCloser.Gap_Struct.Start2Start);
                    }
                    // For ExtendOrTrim this runs only when TrimLineAndPath returned null, so it
                    // falls back to a straight joining segment.
                    if (_closeoption == ClosingOption.JoinWithLine || (p == null && _closeoption == ClosingOption.ExtendOrTrim))
                    {
                        // The edits are made on a clone of the path, and the clone becomes the
                        // result.
                        p = (LorderiaPath)_lorderiaPath.Clone();
                        // When the first subpath is a polyline, the new points are merged into it;
                        // otherwise a new polyline subpath is put in front.
                        if (p.SubpathList[0].SubpathType == SubpathType.Polyline)
                        {
                            LorderiaPolyline ap = (LorderiaPolyline)GetSubpathShape(p, 0);
                            ap.Vertices.Insert(0, _lorderiaLine.EndPoint.Clone2D());
                            // After the insert, index 1 holds the original first vertex, so the
                            // line's start is added only when it differs. For a line (5,0)-(0,0)
                            // whose start lies on the path start (5,0), the result begins
                            // (0,0),(5,0) with no repeat.
                            if (!_lorderiaLine.StartPoint.EqualXY(ap.Vertices[1]))
                            {
                                ap.Vertices.Insert(1, _lorderiaLine.StartPoint.Clone2D());
                            }
                            // The edited shape is stored back in the subpath, and StartPointOfPath
                            // is moved because the path now begins at the line's end.
                            p.SubpathList[0].SetShape(ap);
                            p.StartPointOfPath = ap.Vertices[0].Clone2D();
                        }
                        else
                        {
                            // The new subpath runs from the line's end to the line's start, then
                            // to the path's start unless the line's start already lies there.
                            ep.Add(_lorderiaLine.EndPoint.Clone2D());
                            ep.Add(_lorderiaLine.StartPoint.Clone2D());
                            if (!_lorderiaLine.StartPoint.EqualXY(startPoint))
                            {
                                ep.Add(startPoint.Clone2D());
                            }
                            PolylineSubpath ap = new PolylineSubpath(ep);
                            p.SubpathList.Insert(0, ap);
                            p.StartPointOfPath = ep[0].Clone2D();
                        }
                    }
                    if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        // ShiftOneEnd adds only the line's end in front of the path, so the line's
                        // start is replaced by the path's start.
                        p = (LorderiaPath)_lorderiaPath.Clone();
                        if (p.SubpathList[0].SubpathType == SubpathType.Polyline)
                        {
                            LorderiaPolyline ap = (LorderiaPolyline)GetSubpathShape(p, 0);
                            ap.Vertices.Insert(0, _lorderiaLine.EndPoint.Clone2D());
                            p.SubpathList[0].SetShape(ap);
                            p.StartPointOfPath = ap.Vertices[0].Clone2D();
                        }
                        else
                        {
                            ep.Add(_lorderiaLine.EndPoint.Clone2D());
                            // This two-point subpath bridges the gap straight from the line's end
                            // to the path's start.
                            ep.Add(startPoint.Clone2D());
                            PolylineSubpath ap = new PolylineSubpath(ep);
                            p.SubpathList.Insert(0, ap);
                            p.StartPointOfPath = ep[0].Clone2D();
                        }
                    }
                }
                else if (value == d2)
                {
                    if (_closeoption == ClosingOption.ExtendOrTrim)
                    {
                        p = TrimLineAndPath(_lorderiaLine, _lorderiaPath, _tolerance, GapCloser.Gap_Struct.Start2End);
                    }
                    if (_closeoption == ClosingOption.JoinWithLine || (p == null && _closeoption == ClosingOption.ExtendOrTrim))
                    {
                        // Here the line's start is nearest the path's end, so points are appended
                        // to the last subpath and StartPointOfPath stays as it is.
                        p = (LorderiaPath)_lorderiaPath.Clone();
                        if (p.SubpathList[p.SubpathList.Count - 1].SubpathType == SubpathType.Polyline)
                        {
                            LorderiaPolyline ap = (LorderiaPolyline)GetSubpathShape(p, p.SubpathList.Count - 1);
                            // The line's start is skipped when it already equals the last vertex,
                            // and the line's end always follows it.
                            if (!_lorderiaLine.StartPoint.EqualXY(ap.Vertices[ap.Vertices.Count - 1]))
                            {
                                ap.Vertices.Add(_lorderiaLine.StartPoint.Clone2D());
                            }
                            ap.Vertices.Add(_lorderiaLine.EndPoint.Clone2D());
                            p.SubpathList[p.SubpathList.Count - 1].SetShape(ap);
                        }
                        else
                        {
                            // The new subpath starts at the path's end so that it carries on from
                            // there, then runs through the line's start when distinct and on to
                            // the line's end.
                            ep.Add(endPoint.Clone2D());
                            if (!_lorderiaLine.StartPoint.EqualXY(endPoint))
                            {
                                ep.Add(_lorderiaLine.StartPoint.Clone2D());
                            }
                            ep.Add(_lorderiaLine.EndPoint.Clone2D());
                            PolylineSubpath ap = new PolylineSubpath(ep);
                            p.SubpathList.Add(ap);
                        }
                    }
                    // ShiftOneEnd appends only the line's end, bridging straight from the path's
                    // end.
                    if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        p = (LorderiaPath)_lorderiaPath.Clone();
                        if (p.SubpathList[p.SubpathList.Count - 1].SubpathType == SubpathType.Polyline)
                        {
                            LorderiaPolyline ap = (LorderiaPolyline)GetSubpathShape(p, p.SubpathList.Count - 1);
                            ap.Vertices.Add(_lorderiaLine.EndPoint.Clone2D());
                            p.SubpathList[p.SubpathList.Count - 1].SetShape(ap);
                        }
                        else
                        {
                            ep.Add(endPoint.Clone2D());
                            ep.Add(_lorderiaLine.EndPoint.Clone2D());
                            PolylineSubpath ap = new PolylineSubpath(ep);
                            p.SubpathList.Add(ap);
                        }
                    }
                }
                else if (value == d3)
                {
                    if (_closeoption == ClosingOption.ExtendOrTrim)
                    {
                        p = TrimLineAndPath(_lorderiaLine, _lorderiaPath, _tolerance, GapCloser.Gap_Struct.End2Start);
                    }
                    if (_closeoption == ClosingOption.JoinWithLine || (p == null && _closeoption == ClosingOption.ExtendOrTrim))
                    {
                        // Here the line's end is nearest the path's start, so the line is put in
                        // front in its own direction: start first, then end.
                        p = (LorderiaPath)_lorderiaPath.Clone();
                        if (p.SubpathList[0].SubpathType == SubpathType.Polyline)
                        {
                            LorderiaPolyline ap = (LorderiaPolyline)GetSubpathShape(p, 0);
                            ap.Vertices.Insert(0, _lorderiaLine.StartPoint.Clone2D());
                            // Index 1 is the original first vertex after the insert, so the line's
                            // end is added only when it is not already that point.
                            if (!_lorderiaLine.EndPoint.EqualXY(ap.Vertices[1]))
                            {
                                ap.Vertices.Insert(1, _lorderiaLine.EndPoint.Clone2D());
                            }
                            p.SubpathList[0].SetShape(ap);
                            p.StartPointOfPath = ap.Vertices[0].Clone2D();
                        }
                        else
                        {
                            // The new front subpath runs line start, line end, then path start
                            // when it differs from the line's end.
                            ep.Add(_lorderiaLine.StartPoint.Clone2D());
                            ep.Add(_lorderiaLine.EndPoint.Clone2D());
                            if (!_lorderiaLine.EndPoint.EqualXY(startPoint))
                            {
                                ep.Add(startPoint.Clone2D());
                            }
                            PolylineSubpath ap = new PolylineSubpath(ep);
                            p.SubpathList.Insert(0, ap);
                            p.StartPointOfPath = ep[0].Clone2D();
                        }
                    }
                    if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        // ShiftOneEnd puts only the line's start in front, so the line's end is
                        // replaced by the path's start.
                        p = (LorderiaPath)_lorderiaPath.Clone();
                        if (p.SubpathList[0].SubpathType == SubpathType.Polyline)
                        {
                            LorderiaPolyline ap = (LorderiaPolyline)GetSubpathShape(p, 0);
                            ap.Vertices.Insert(0, _lorderiaLine.StartPoint.Clone2D());
                            p.SubpathList[0].SetShape(ap);
                            p.StartPointOfPath = ap.Vertices[0].Clone2D();
                        }
                        else
                        {
                            ep.Add(_lorderiaLine.StartPoint.Clone2D());
                            ep.Add(startPoint.Clone2D());
                            PolylineSubpath ap = new PolylineSubpath(ep);
                            p.SubpathList.Insert(0, ap);
                            p.StartPointOfPath = ep[0].Clone2D();
                        }
                    }
                }
                else if (value == d4)
                {
                    if (_closeoption == ClosingOption.ExtendOrTrim)
                    {
                        p = TrimLineAndPath(_lorderiaLine, _lorderiaPath, _tolerance, GapCloser.Gap_Struct.End2End);
                    }
                    if (_closeoption == ClosingOption.JoinWithLine || (p == null && _closeoption == ClosingOption.ExtendOrTrim))
                    {
                        // Here the line's end is nearest the path's end, so the line is appended
                        // backward: end first, then start.
                        p = (LorderiaPath)_lorderiaPath.Clone();
                        if (p.SubpathList[p.SubpathList.Count - 1].SubpathType == SubpathType.Polyline)
                        {
                            LorderiaPolyline ap = (LorderiaPolyline)GetSubpathShape(p, p.SubpathList.Count - 1);
                            // The line's end is skipped when it equals the last vertex already, so
                            // the junction point is not written twice.
                            if (!_lorderiaLine.EndPoint.EqualXY(ap.Vertices[ap.Vertices.Count - 1]))
                            {
                                ap.Vertices.Add(_lorderiaLine.EndPoint.Clone2D());
                            }
                            ap.Vertices.Add(_lorderiaLine.StartPoint.Clone2D());
                            p.SubpathList[p.SubpathList.Count - 1].SetShape(ap);
                        }
                        else
                        {
                            // The new trailing subpath starts at the path's end, passes the line's
                            // end when distinct, and finishes at the line's start.
                            ep.Add(endPoint.Clone2D());
                            if (!_lorderiaLine.EndPoint.EqualXY(endPoint))
                            {
                                ep.Add(_lorderiaLine.EndPoint.Clone2D());
                            }
                            ep.Add(_lorderiaLine.StartPoint.Clone2D());
                            PolylineSubpath ap = new PolylineSubpath(ep);
                            p.SubpathList.Add(ap);
                        }
                    }
                    if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        // ShiftOneEnd appends only the line's start, so the path's end connects
                        // straight to it.
                        p = (LorderiaPath)_lorderiaPath.Clone();
                        if (p.SubpathList[p.SubpathList.Count - 1].SubpathType == SubpathType.Polyline)
                        {
                            LorderiaPolyline ap = (LorderiaPolyline)GetSubpathShape(p, p.SubpathList.Count - 1);
                            ap.Vertices.Add(_lorderiaLine.StartPoint.Clone2D());
                            p.SubpathList[p.SubpathList.Count - 1].SetShape(ap);
                        }
                        else
                        {
                            ep.Add(endPoint.Clone2D());
                            ep.Add(_lorderiaLine.StartPoint.Clone2D());
                            PolylineSubpath ap = new PolylineSubpath(ep);
                            p.SubpathList.Add(ap);
                        }
                    }
                }
            }
            // Null here means the path had no subpaths or the closing option matched none of the
            // branches.
            return p;
        }
    }
}
