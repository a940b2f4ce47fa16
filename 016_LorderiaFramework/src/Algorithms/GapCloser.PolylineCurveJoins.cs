/*
 * Joins two open shapes into one LorderiaPath by finding the closest pair of their endpoints and
 * bridging that gap. For a polyline paired with a Bezier path or an elliptical arc, the code
 * compares four endpoint distances. The nearest pairing decides which shape leads the path and
 * whether the polyline's vertices are reversed. The ClosingOption then decides how the gap is
 * bridged: JoinWithLine adds the other shape's endpoint to the polyline so a straight segment
 * spans the gap, and ShiftOneEnd drops the polyline's nearest vertex so its neighbour connects
 * straight to that endpoint. ExtendOrTrim first tries TrimPolylineAndArc for arcs and otherwise
 * builds the same path as JoinWithLine, while JoinLineWith passes a line to the join method that
 * matches the other shape's type.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Util;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Factory;

namespace Lorderia.Framework.Algorithms
{
    public sealed partial class GapCloser
    {
        #region Polyline and Bezier path
        /// <summary>
        /// Builds one path from a polyline and a cubic Bezier path, putting the nearest ends next
        /// to each other. ExtendOrTrim builds exactly the same path as JoinWithLine here. Returns
        /// null when either point list is empty or the option is none of the three handled. It also
        /// returns null when any distance is NaN, because Math.Min then yields NaN, which equals
        /// none of the four values.
        /// </summary>
        private static LorderiaShape JoinPolylineAndBezierPath(LorderiaPolyline _lorderiaPolyline, LorderiaBezierPath _lorderiaBezierpath, ClosingOption _closeoption)
        {
            LorderiaPath returnShape = null;
            // pointList1 holds the Bezier control points and pointList2 holds the polyline
            // vertices, the reverse of the parameter order; every branch below relies on this
            // pairing.
            IList<LorderiaPoint> pointList1 = _lorderiaBezierpath.ControlPoints;
            List<LorderiaPoint> pointList2 = _lorderiaPolyline.Vertices;
            if (pointList1.Count > 0 && pointList2.Count > 0)
            {
                // dist1 is polyline start to Bezier start, dist2 is polyline start to Bezier end,
                // dist3 is polyline end to Bezier start, and dist4 is polyline end to Bezier end.
                float dist1 = pointList2[0].DistanceTo(pointList1[0]);
                float dist2 = pointList2[0].DistanceTo(pointList1[pointList1.Count - 1]);
                float dist3 = pointList2[pointList2.Count - 1].DistanceTo(pointList1[0]);
                float dist4 = pointList2[pointList2.Count - 1].DistanceTo(pointList1[pointList1.Count - 1]);
                // The minimum is exactly one of the four values, so the equality tests below
                // choose a branch. On a tie the earlier test wins: with dist1 = dist3 = 0.5 as the
                // smallest, the dist1 branch runs.
                float minimumdist = Math.Min(Math.Min(Math.Min(dist1, dist2), dist3), dist4);
                // Collects the points of the polyline subpath, including the Bezier endpoint that
                // bridges the gap.
                List<LorderiaPoint> pointList = new List<LorderiaPoint>();
                if (minimumdist == dist1)
                {
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ExtendOrTrim)
                    {
                        returnShape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        List<LorderiaPoint> listShapePoints = PointUtil.CreateClone(pointList2);
                        // Reversing makes the polyline end at its first vertex, the one nearest
                        // the Bezier start S. Vertices A,B,C become C,B,A, and adding S gives
                        // C,B,A,S.
                        listShapePoints.Reverse();
                        pointList.AddRange(listShapePoints);
                        pointList.Add(pointList1[0].Clone2D());
                        // The polyline leads the path here, so the path starts at the polyline's
                        // last vertex.
                        returnShape.StartPointOfPath = pointList[0].Clone2D();
                        PolylineSubpath plySubpath = new PolylineSubpath(pointList);
                        returnShape.SubpathList.Add(plySubpath);
                        // Each cubic segment uses four consecutive control points, and the next
                        // segment starts at the previous segment's end point, so i steps by 3.
                        // With 7 points i takes 0 and 3, giving segments 0–3 and 3–6. With 8
                        // points the eighth is left over and skipped, and with fewer than 4 points
                        // no segment is added.
                        for (int i = 0; i < pointList1.Count - 3; i += 3)
                        {
                            LorderiaPoint startpoint = pointList1[i];
                            LorderiaPoint controlpoint1 = pointList1[i + 1];
                            LorderiaPoint controlpoint2 = pointList1[i + 2];
                            LorderiaPoint endpoint = pointList1[i + 3];
                            BezierSubpath bezierPath = new BezierSubpath(startpoint, controlpoint1, controlpoint2, endpoint);
                            returnShape.SubpathList.Add(bezierPath);
                        }
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        returnShape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        List<LorderiaPoint> listShapePoints = PointUtil.CreateClone(pointList2);
                        // Removing A before the reversal drops the vertex nearest the Bezier, so B
                        // joins S directly: A,B,C becomes C,B,S. A single-vertex polyline leaves
                        // only S, which then also becomes the path start.
                        listShapePoints.RemoveAt(0);
                        listShapePoints.Reverse();
                        pointList.AddRange(listShapePoints);
                        pointList.Add(pointList1[0].Clone2D());
                        returnShape.StartPointOfPath = pointList[0].Clone2D();
                        PolylineSubpath plySubpath = new PolylineSubpath(pointList);
                        returnShape.SubpathList.Add(plySubpath);
                        for (int i = 0; i < pointList1.Count - 3; i += 3)
                        {
                            LorderiaPoint startpoint = pointList1[i];
                            LorderiaPoint controlpoint1 = pointList1[i + 1];
                            LorderiaPoint controlpoint2 = pointList1[i + 2];
                            LorderiaPoint endpoint = pointList1[i + 3];
                            BezierSubpath bezierPath = new BezierSubpath(startpoint, controlpoint1, controlpoint2, endpoint);
                            returnShape.SubpathList.Add(bezierPath);
                        }
                    }

                }
                else if (minimumdist == dist2)
                {
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ExtendOrTrim)
                    {
                        returnShape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        // The Bezier leads in this branch. Its segments go first, then a polyline
                        // that starts at the Bezier end E and runs forward, so E,A,B,C bridges E
                        // to the polyline start A.
                        for (int i = 0; i < pointList1.Count - 3; i += 3)
                        {
                            LorderiaPoint startpoint = pointList1[i];
                            LorderiaPoint controlpoint1 = pointList1[i + 1];
                            LorderiaPoint controlpoint2 = pointList1[i + 2];
                            LorderiaPoint endpoint = pointList1[i + 3];
                            BezierSubpath bezierPath = new BezierSubpath(startpoint, controlpoint1, controlpoint2, endpoint);
                            returnShape.SubpathList.Add(bezierPath);
                        }
                        // The path start is the Bezier's first control point, because the Bezier
                        // segments come first in SubpathList.
                        returnShape.StartPointOfPath = pointList1[0].Clone2D();
                        pointList.Add(pointList1[pointList1.Count - 1].Clone2D());
                        List<LorderiaPoint> listShapePoints = PointUtil.CreateClone(pointList2);
                        pointList.AddRange(listShapePoints);
                        PolylineSubpath plySubpath = new PolylineSubpath(pointList);
                        returnShape.SubpathList.Add(plySubpath);
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        returnShape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        for (int i = 0; i < pointList1.Count - 3; i += 3)
                        {
                            LorderiaPoint startpoint = pointList1[i];
                            LorderiaPoint controlpoint1 = pointList1[i + 1];
                            LorderiaPoint controlpoint2 = pointList1[i + 2];
                            LorderiaPoint endpoint = pointList1[i + 3];
                            BezierSubpath bezierPath = new BezierSubpath(startpoint, controlpoint1, controlpoint2, endpoint);
                            returnShape.SubpathList.Add(bezierPath);
                        }
                        returnShape.StartPointOfPath = pointList1[0].Clone2D();
                        pointList.Add(pointList1[pointList1.Count - 1].Clone2D());
                        List<LorderiaPoint> listShapePoints = PointUtil.CreateClone(pointList2);
                        // Removing A, the vertex nearest E, gives E,B,C, so the Bezier end
                        // connects straight to B.
                        listShapePoints.RemoveAt(0);
                        pointList.AddRange(listShapePoints);
                        PolylineSubpath plySubpath = new PolylineSubpath(pointList);
                        returnShape.SubpathList.Add(plySubpath);
                    }

                }
                else if (minimumdist == dist3)
                {
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ExtendOrTrim)
                    {
                        returnShape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        // The polyline keeps its order and S is added after its last vertex:
                        // A,B,C,S, followed by the Bezier segments.
                        List<LorderiaPoint> listShapePoints = PointUtil.CreateClone(pointList2);
                        pointList.AddRange(listShapePoints);
                        pointList.Add(pointList1[0].Clone2D());
                        returnShape.StartPointOfPath = pointList[0].Clone2D();
                        PolylineSubpath plySubpath = new PolylineSubpath(pointList);
                        returnShape.SubpathList.Add(plySubpath);
                        for (int i = 0; i < pointList1.Count - 3; i += 3)
                        {
                            LorderiaPoint startpoint = pointList1[i];
                            LorderiaPoint controlpoint1 = pointList1[i + 1];
                            LorderiaPoint controlpoint2 = pointList1[i + 2];
                            LorderiaPoint endpoint = pointList1[i + 3];
                            BezierSubpath bezierPath = new BezierSubpath(startpoint, controlpoint1, controlpoint2, endpoint);
                            returnShape.SubpathList.Add(bezierPath);
                        }
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        returnShape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        List<LorderiaPoint> listShapePoints = PointUtil.CreateClone(pointList2);
                        // Removing the last vertex C gives A,B,S. A single-vertex polyline leaves
                        // only S.
                        listShapePoints.RemoveAt(listShapePoints.Count - 1);
                        pointList.AddRange(listShapePoints);
                        pointList.Add(pointList1[0].Clone2D());
                        returnShape.StartPointOfPath = pointList[0].Clone2D();
                        PolylineSubpath plySubpath = new PolylineSubpath(pointList);
                        returnShape.SubpathList.Add(plySubpath);
                        for (int i = 0; i < pointList1.Count - 3; i += 3)
                        {
                            LorderiaPoint startpoint = pointList1[i];
                            LorderiaPoint controlpoint1 = pointList1[i + 1];
                            LorderiaPoint controlpoint2 = pointList1[i + 2];
                            LorderiaPoint endpoint = pointList1[i + 3];
                            BezierSubpath bezierPath = new BezierSubpath(startpoint, controlpoint1, controlpoint2, endpoint);
                            returnShape.SubpathList.Add(bezierPath);
                        }
                    }
                }
                else if (minimumdist == dist4)
                {
                    if (_closeoption == ClosingOption.JoinWithLine || _closeoption == ClosingOption.ExtendOrTrim)
                    {
                        returnShape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        // The Bezier leads again, but it meets the polyline's end, so the polyline
                        // is walked backwards from E: E,C,B,A.
                        for (int i = 0; i < pointList1.Count - 3; i += 3)
                        {
                            LorderiaPoint startpoint = pointList1[i];
                            LorderiaPoint controlpoint1 = pointList1[i + 1];
                            LorderiaPoint controlpoint2 = pointList1[i + 2];
                            LorderiaPoint endpoint = pointList1[i + 3];
                            BezierSubpath bezierPath = new BezierSubpath(startpoint, controlpoint1, controlpoint2, endpoint);
                            returnShape.SubpathList.Add(bezierPath);
                        }
                        returnShape.StartPointOfPath = pointList1[0].Clone2D();
                        pointList.Add(pointList1[pointList1.Count - 1].Clone2D());
                        List<LorderiaPoint> listShapePoints = PointUtil.CreateClone(pointList2);
                        listShapePoints.Reverse();
                        pointList.AddRange(listShapePoints);
                        PolylineSubpath plySubpath = new PolylineSubpath(pointList);
                        returnShape.SubpathList.Add(plySubpath);
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        returnShape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        for (int i = 0; i < pointList1.Count - 3; i += 3)
                        {
                            LorderiaPoint startpoint = pointList1[i];
                            LorderiaPoint controlpoint1 = pointList1[i + 1];
                            LorderiaPoint controlpoint2 = pointList1[i + 2];
                            LorderiaPoint endpoint = pointList1[i + 3];
                            BezierSubpath bezierPath = new BezierSubpath(startpoint, controlpoint1, controlpoint2, endpoint);
                            returnShape.SubpathList.Add(bezierPath);
                        }
                        returnShape.StartPointOfPath = pointList1[0].Clone2D();
                        pointList.Add(pointList1[pointList1.Count - 1].Clone2D());
                        List<LorderiaPoint> listShapePoints = PointUtil.CreateClone(pointList2);
                        // C is removed before the reversal, so the result is E,B,A and B takes the
                        // place of the dropped end.
                        listShapePoints.RemoveAt(listShapePoints.Count - 1);
                        listShapePoints.Reverse();
                        pointList.AddRange(listShapePoints);
                        PolylineSubpath plySubpath = new PolylineSubpath(pointList);
                        returnShape.SubpathList.Add(plySubpath);
                    }
                }
            }
            return returnShape;
        }
        #endregion Polyline and Bezier path

        #region Polyline and elliptical arc
        /// <summary>
        /// Joins an open polyline with at least two vertices to an elliptical arc. ExtendOrTrim
        /// first tries TrimPolylineAndArc and falls back to a joining line when that returns null. A
        /// closed polyline, or one with fewer vertices, yields null.
        /// </summary>
        private static LorderiaShape JoinPolylineAndArc(LorderiaPolyline _eltPolyline, LorderiaEllipticalArc _eltEllipticaArc, float _tolerance, ClosingOption _closeoption)
        {

            LorderiaPath returnshape = null;
            List<Subpath> subpaths = new List<Subpath>();
            // The arc's endpoints are not stored as points, so they are computed from its angles
            // before any distance is measured.
            if (_eltPolyline.Vertices.Count > 1 && _eltPolyline.Closed == false)
            {
                // pt1 is the arc start and pt2 the arc end. With StartAngle 30 and SweepAngle 90,
                // pt2 is taken at angle 120.
                LorderiaPoint pt1 = GetPointOnArc(_eltEllipticaArc, _eltEllipticaArc.StartAngle);
                LorderiaPoint pt2 = GetPointOnArc(_eltEllipticaArc, _eltEllipticaArc.StartAngle + _eltEllipticaArc.SweepAngle);
                // Same four pairings as the Bezier join: dist1 polyline start–pt1, dist2 polyline
                // start–pt2, dist3 polyline end–pt1, dist4 polyline end–pt2.
                float dist1 = _eltPolyline.Vertices[0].DistanceTo(pt1);
                float dist2 = _eltPolyline.Vertices[0].DistanceTo(pt2);
                float dist3 = _eltPolyline.Vertices[_eltPolyline.Vertices.Count - 1].DistanceTo(pt1);
                float dist4 = _eltPolyline.Vertices[_eltPolyline.Vertices.Count - 1].DistanceTo(pt2);
                float minimumdist = Math.Min(Math.Min(Math.Min(dist1, dist2), dist3), dist4);
                // The branches are tested in the order dist1, dist4, dist2, dist3, so ties resolve
                // in that order, unlike in the Bezier join.
                if (minimumdist == dist1)
                {
                    if (_closeoption == ClosingOption.ExtendOrTrim)
                    {
                        // EndPoint_Trim goes with the start-to-start pairing. If
                        // TrimPolylineAndArc returns null, returnshape stays null and the next
                        // test builds a joining line instead.
                        returnshape = TrimPolylineAndArc(_eltPolyline, _eltEllipticaArc, _tolerance, Gap_Struct.EndPoint_Trim);
                    }

                    // When a trim has already succeeded, returnshape is non-null, this test fails
                    // and the ShiftOneEnd test cannot match, so the trimmed shape is returned as
                    // it is.
                    if (_closeoption == ClosingOption.JoinWithLine || (returnshape == null && _closeoption == ClosingOption.ExtendOrTrim))
                    {
                        returnshape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        List<LorderiaPoint> pointList1 = PointUtil.CreateClone(_eltPolyline.Vertices);
                        // A,B,C becomes C,B,A. The path start is read from C before pt1 is added,
                        // which gives C,B,A,pt1, and the arc follows from pt1.
                        pointList1.Reverse();
                        returnshape.StartPointOfPath = pointList1[0].Clone2D();
                        pointList1.Add(pt1.Clone2D());
                        PolylineSubpath sbPath1 = new PolylineSubpath(pointList1);
                        subpaths.Add(sbPath1);
                        EllipticalArcSubpath arcPath1 = new EllipticalArcSubpath((LorderiaEllipticalArc)_eltEllipticaArc.Clone());
                        subpaths.Add(arcPath1);
                        returnshape.AddSubpaths(subpaths);
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        returnshape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        List<LorderiaPoint> pointList1 = PointUtil.CreateClone(_eltPolyline.Vertices);
                        // A is removed before the reversal: C,B,pt1. With exactly two vertices
                        // this leaves B,pt1.
                        pointList1.RemoveAt(0);
                        pointList1.Reverse();
                        returnshape.StartPointOfPath = pointList1[0].Clone2D();
                        pointList1.Add(pt1.Clone2D());
                        PolylineSubpath sbPath1 = new PolylineSubpath(pointList1);
                        subpaths.Add(sbPath1);
                        EllipticalArcSubpath arcPath1 = new EllipticalArcSubpath((LorderiaEllipticalArc)_eltEllipticaArc.Clone());
                        subpaths.Add(arcPath1);
                        returnshape.AddSubpaths(subpaths);
                    }

                }
                else if (minimumdist == dist4)
                {
                    if (_closeoption == ClosingOption.ExtendOrTrim)
                    {
                        // StartPoint_Trim goes with the end-to-end pairing.
                        returnshape = TrimPolylineAndArc(_eltPolyline, _eltEllipticaArc, _tolerance, Gap_Struct.StartPoint_Trim);
                    }

                    if (_closeoption == ClosingOption.JoinWithLine || (returnshape == null && _closeoption == ClosingOption.ExtendOrTrim))
                    {
                        returnshape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        // The arc leads the path, so the path starts at the arc start pt1.
                        returnshape.StartPointOfPath = pt1.Clone2D();
                        EllipticalArcSubpath arcpath1 = new EllipticalArcSubpath((LorderiaEllipticalArc)_eltEllipticaArc.Clone());
                        subpaths.Add(arcpath1);
                        List<LorderiaPoint> pointlist = PointUtil.CreateClone(_eltPolyline.Vertices);
                        pointlist.Add(pt2.Clone2D());
                        // Adding pt2 and then reversing puts the arc end first: A,B,C,pt2 becomes
                        // pt2,C,B,A, bridging the arc end to the polyline end and then walking
                        // back to the polyline start.
                        pointlist.Reverse();
                        PolylineSubpath path1 = new PolylineSubpath(pointlist);
                        subpaths.Add(path1);
                        returnshape.AddSubpaths(subpaths);
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        returnshape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        returnshape.StartPointOfPath = pt1.Clone2D();
                        EllipticalArcSubpath arcpath1 = new EllipticalArcSubpath((LorderiaEllipticalArc)_eltEllipticaArc.Clone());
                        subpaths.Add(arcpath1);
                        List<LorderiaPoint> pointlist = PointUtil.CreateClone(_eltPolyline.Vertices);
                        // Removing C first gives A,B,pt2, which reverses to pt2,B,A.
                        pointlist.RemoveAt(pointlist.Count - 1);
                        pointlist.Add(pt2.Clone2D());
                        pointlist.Reverse();
                        PolylineSubpath path1 = new PolylineSubpath(pointlist);
                        subpaths.Add(path1);
                        returnshape.AddSubpaths(subpaths);
                    }

                }
                else if (minimumdist == dist2)
                {
                    if (_closeoption == ClosingOption.ExtendOrTrim)
                    {
                        // The ExtendOrTrim request is labelled with the structure-start to
                        // ellipse-end pairing, so that TrimPolylineAndArc treats the correct ends.
                        returnshape = TrimPolylineAndArc(_eltPolyline, _eltEllipticaArc, _tolerance, Gap_Struct.Line_ConnectingStartofDstructure_to_EndofElip_Trim);
                    }

                    if (_closeoption == ClosingOption.JoinWithLine || (returnshape == null && _closeoption == ClosingOption.ExtendOrTrim))
                    {
                        returnshape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        // The arc leads here too, and the polyline follows in its own order after
                        // the bridging point: pt2,A,B,C.
                        returnshape.StartPointOfPath = pt1.Clone2D();
                        EllipticalArcSubpath arcpath1 = new EllipticalArcSubpath((LorderiaEllipticalArc)_eltEllipticaArc.Clone());
                        subpaths.Add(arcpath1);
                        List<LorderiaPoint> pointlist = new List<LorderiaPoint>();
                        pointlist.Add(pt2.Clone2D());
                        pointlist.AddRange(PointUtil.CreateClone(_eltPolyline.Vertices));
                        PolylineSubpath path1 = new PolylineSubpath(pointlist);
                        subpaths.Add(path1);
                        returnshape.AddSubpaths(subpaths);
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        returnshape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        returnshape.StartPointOfPath = pt1.Clone2D();
                        EllipticalArcSubpath arcpath1 = new EllipticalArcSubpath((LorderiaEllipticalArc)_eltEllipticaArc.Clone());
                        subpaths.Add(arcpath1);
                        List<LorderiaPoint> pointlist = PointUtil.CreateClone(_eltPolyline.Vertices);
                        // Pointlist, with a capital P, is a separate list from pointlist. It is
                        // built as pt2,A,B,C, and RemoveAt(1) drops A, the vertex nearest the arc
                        // end, giving pt2,B,C.
                        List<LorderiaPoint> Pointlist = new List<LorderiaPoint>();
                        Pointlist.Add(pt2.Clone2D());
                        Pointlist.AddRange(pointlist);
                        Pointlist.RemoveAt(1);
                        PolylineSubpath path1 = new PolylineSubpath(Pointlist);
                        subpaths.Add(path1);
                        returnshape.AddSubpaths(subpaths);
                    }

                }
                else if (minimumdist == dist3)
                {
                    if (_closeoption == ClosingOption.ExtendOrTrim)
                    {
                        // For the end-to-start pairing, the trim request carries the Gap_Struct
                        // value that names the end of the structure and the start of the ellipse.
                        returnshape = TrimPolylineAndArc(_eltPolyline, _eltEllipticaArc, _tolerance, Gap_Struct.Line_ConnectingEndofDstructure_to_StartofElip_Trim);
                    }

                    if (_closeoption == ClosingOption.JoinWithLine || (returnshape == null && _closeoption == ClosingOption.ExtendOrTrim))
                    {
                        returnshape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        // The polyline keeps its order and leads the path from A: A,B,C,pt1, then
                        // the arc.
                        List<LorderiaPoint> pointlist = PointUtil.CreateClone(_eltPolyline.Vertices);
                        returnshape.StartPointOfPath = pointlist[0].Clone2D();
                        pointlist.Add(pt1.Clone2D());
                        PolylineSubpath Path = new PolylineSubpath(pointlist);
                        subpaths.Add(Path);
                        EllipticalArcSubpath arcpath1 = new EllipticalArcSubpath((LorderiaEllipticalArc)_eltEllipticaArc.Clone());
                        subpaths.Add(arcpath1);
                        returnshape.AddSubpaths(subpaths);
                    }
                    else if (_closeoption == ClosingOption.ShiftOneEnd)
                    {
                        returnshape = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        List<LorderiaPoint> pointlist = PointUtil.CreateClone(_eltPolyline.Vertices);
                        // Removing C gives A,B,pt1. The path start is read after the removal and
                        // is still A, because at least two vertices were present.
                        pointlist.RemoveAt(pointlist.Count - 1);
                        returnshape.StartPointOfPath = pointlist[0].Clone2D();
                        pointlist.Add(pt1.Clone2D());
                        PolylineSubpath Path = new PolylineSubpath(pointlist);
                        subpaths.Add(Path);
                        EllipticalArcSubpath arcpath1 = new EllipticalArcSubpath((LorderiaEllipticalArc)_eltEllipticaArc.Clone());
                        subpaths.Add(arcpath1);
                        returnshape.AddSubpaths(subpaths);
                    }

                }

            }
            // Stays null when the guard fails, when the option matches no branch, or when a NaN
            // distance matches none of the equality tests.
            return returnshape;
        }
        #endregion Polyline and elliptical arc

        #region Line and any shape
        /// <summary>
        /// Chooses the join method by the second shape's ShapeType and casts that shape to the
        /// matching class, while the line is always passed first. Any other shape type returns
        /// null, which means no join was attempted.
        /// </summary>
        private static LorderiaShape JoinLineWith(LorderiaLine _lorderiaLine, LorderiaShape _lorderiaShape, float _tolerance, ClosingOption _closeoption)
        {
            switch (_lorderiaShape.ShapeType)
            {
                case LorderiaShapeType.Polyline:
                    return JoinLineAndPolyline(_lorderiaLine, (LorderiaPolyline)_lorderiaShape, _tolerance, _closeoption);
                case LorderiaShapeType.EllipticalArc:
                    return JoinLineAndArc(_lorderiaLine, (LorderiaEllipticalArc)_lorderiaShape, _tolerance, _closeoption);
                case LorderiaShapeType.Line:
                    return JoinLines(_lorderiaLine, (LorderiaLine)_lorderiaShape, _tolerance, _closeoption);
                case LorderiaShapeType.Path:
                    return JoinLineAndPath(_lorderiaLine, (LorderiaPath)_lorderiaShape, _tolerance, _closeoption);
                case LorderiaShapeType.BezierPath:
                    // The Bezier case passes no _tolerance value, so the gap size has no effect when
                    // joining a line to a Bezier path.
                    return JoinLineAndBezierPath(_lorderiaLine, (LorderiaBezierPath)_lorderiaShape, _closeoption);
                default:
                    return null;
            }
        }
        #endregion
    }
}
