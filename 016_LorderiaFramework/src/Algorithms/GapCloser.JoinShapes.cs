/*
 * Joins loose shapes into chains by matching their end points within a tolerance, and closes
 * chains or single shapes whose two ends meet. JoinShapes puts both ends of every shape into a
 * TwoDTree of EndPointElement entries, with each pair linked as partners. It walks the tree's
 * enumerator, grows a chain with FindNearestShape and JoinTwoShapes, and tries CloseShape before
 * each extension. A used flag on each element, always set together with its partner's, stops any
 * shape from being taken twice. TrimPathEnds, CloseArc and CloseBezierPath are closing helpers for
 * paths, arcs and Bezier paths, and each returns null when it cannot close.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Util;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.DataStructures;
using Lorderia.Framework.Factory;
using Manipulator = Lorderia.Framework.Shapes.Manipulator;

namespace Lorderia.Framework.Algorithms
{
    public sealed partial class GapCloser
    {
        #region Private Functions

        /// <summary>
        /// Closes a path by moving its first and last subpaths' outer ends onto the point where
        /// they cross, and returns null when no such point is found. Polyline-polyline,
        /// polyline-arc, arc-polyline and arc-arc pairs are handled, and any other pair of subpath
        /// types gives null. The crossing must lie within _tolerance of both old ends, so a gap of
        /// 0.3 with a tolerance of 0.5 can close, while a gap of 0.8 cannot.
        /// </summary>
        private static LorderiaPath TrimPathEnds(LorderiaPath _lorderiaPath, Single _tolerance)
        {
            LorderiaPath closedPath = null;

            // Edits go into the clone's subpath list, so the caller's path is not changed; the
            // shapes themselves are still read from _lorderiaPath.
            LorderiaPath pathClone = (LorderiaPath)_lorderiaPath.Clone();

            IList<Subpath> subpaths = pathClone.SubpathList;

            // Only the first and last subpaths are looked at; subpaths between them are copied
            // over unchanged.
            if (subpaths[0].SubpathType == SubpathType.Polyline)
            {
                if (subpaths[subpaths.Count - 1].SubpathType == SubpathType.Polyline)
                {
                    LorderiaPolyline lastPolyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath, subpaths.Count - 1);
                    LorderiaPolyline firstPolyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath, 0);

                    LorderiaPoint intersection = new LorderiaPoint();

                    IntersectionTypes intersectionType = IntersectionTypes.None;
                    // Each end needs at least two vertices to form an end segment; otherwise the
                    // type stays None and nothing is trimmed.
                    if (firstPolyline.Vertices.Count > 1 && lastPolyline.Vertices.Count > 1)
                        intersectionType = PointUtil.CheckLineIntersection(
                                    firstPolyline.Vertices[0], firstPolyline.Vertices[1],
                                    lastPolyline.Vertices[lastPolyline.Vertices.Count - 1], lastPolyline.Vertices[lastPolyline.Vertices.Count - 2],
                                    intersection);

                    if (intersectionType != IntersectionTypes.None)
                    {
                        // The crossing of the two infinite lines is used only when it lies close
                        // to both open ends, which keeps far-off crossings of nearly parallel
                        // segments from being taken.
                        if (intersection.DistanceTo(firstPolyline.Vertices[0]) < _tolerance && intersection.DistanceTo(lastPolyline.Vertices[lastPolyline.Vertices.Count - 1]) < _tolerance)
                        {
                            Single firstParameterT = PointUtil.FindParametricTOfAPointOnLine(intersection, firstPolyline.Vertices[0], firstPolyline.Vertices[1]);
                            Single lastParameterT = PointUtil.FindParametricTOfAPointOnLine(intersection, lastPolyline.Vertices[lastPolyline.Vertices.Count - 1], lastPolyline.Vertices[lastPolyline.Vertices.Count - 2]);
                            // A t below 1 on both segments keeps the new end short of each
                            // segment's inner vertex, so the end segment is not collapsed or
                            // flipped.
                            if (firstParameterT < 1 && lastParameterT < 1)
                            {
                                // The open end vertex is swapped for the crossing point on both
                                // polylines, so the two ends coincide exactly.
                                firstPolyline.Vertices.RemoveAt(0);
                                firstPolyline.Vertices.Insert(0, intersection);
                                subpaths[0].SetShape(firstPolyline);

                                lastPolyline.Vertices.RemoveAt(lastPolyline.Vertices.Count - 1);
                                lastPolyline.Vertices.Add(intersection);
                                subpaths[subpaths.Count - 1].SetShape(lastPolyline);


                                // A fresh path receives the edited subpaths, and its start is set
                                // to the shared crossing point because the first subpath's start
                                // is taken from StartPointOfPath.
                                closedPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                                AppendSubpaths(closedPath, subpaths);
                                closedPath.StartPointOfPath = intersection.Clone();
                                closedPath.Closed = true;
                            }
                        }
                    }
                }
                else if (subpaths[subpaths.Count - 1].SubpathType == SubpathType.EllipticalArc)
                {
                    LorderiaEllipticalArc lastArc = (LorderiaEllipticalArc)GetSubpathShape(_lorderiaPath, subpaths.Count - 1);
                    LorderiaPolyline firstPolyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath, 0);

                    // A zero sweep or a polyline with a single vertex gives nothing to intersect,
                    // so the path is left open.
                    if (lastArc.SweepAngle != 0 && firstPolyline.Vertices.Count > 1)
                    {
                        LorderiaLine firstSegment = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
                        firstSegment.StartPoint.Copy(firstPolyline.Vertices[0]);
                        firstSegment.EndPoint.Copy(firstPolyline.Vertices[1]);

                        List<Single> angles = new List<Single>();

                        // Fills angles with the candidate crossings of the polyline's first
                        // segment and the last arc; the list may stay empty, and then the loop
                        // does nothing.
                        AddLineArcCrossingAngles(lastArc, firstSegment, angles);

                        for (Int32 i = 0; i < angles.Count; i++)
                        {
                            Single angle = angles[i];
                            LorderiaPoint pointOnArc = GetPointOnArc(lastArc, angle);
                            // The arc ends at StartAngle + SweepAngle; a point near it is the
                            // arc's open end.
                            LorderiaPoint arcEndPoint = GetPointOnArc(lastArc, lastArc.StartAngle + lastArc.SweepAngle);
                            Single distanceToArcEnd = pointOnArc.DistanceTo(arcEndPoint);

                            Single distanceToPolylineStart = pointOnArc.DistanceTo(firstPolyline.Vertices[0]);

                            // A candidate is accepted only if it lies within _tolerance of both
                            // the polyline start and the arc end; the first accepted candidate
                            // wins through the break.
                            if (distanceToPolylineStart < _tolerance && distanceToArcEnd < _tolerance)
                            {
                                Single parameterT = PointUtil.FindParametricTOfAPointOnLine(pointOnArc, firstSegment.StartPoint, firstSegment.EndPoint);
                                if (parameterT < 1)
                                {
                                    firstPolyline.Vertices.RemoveAt(0);
                                    firstPolyline.Vertices.Insert(0, pointOnArc);
                                    subpaths[0].SetShape(firstPolyline);

                                    // The trimmed arc is reversed before it is stored, so that it
                                    // is stored in the reversed direction as the path's last
                                    // subpath.
                                    LorderiaEllipticalArc trimmedArc = ResetArcStartAngle(lastArc, angle, false);
                                    LorderiaEllipticalArc adjustedArc = ReverseArc(trimmedArc);

                                    subpaths[subpaths.Count - 1].SetShape(adjustedArc);

                                    closedPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                                    AppendSubpaths(closedPath, subpaths);
                                    closedPath.StartPointOfPath = pointOnArc.Clone();
                                    closedPath.Closed = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (subpaths[0].SubpathType == SubpathType.EllipticalArc)
            {
                if (subpaths[subpaths.Count - 1].SubpathType == SubpathType.Polyline)
                {
                    LorderiaEllipticalArc firstArc = (LorderiaEllipticalArc)GetSubpathShape(_lorderiaPath, 0);
                    LorderiaPolyline lastPolyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath, subpaths.Count - 1);

                    // Same guards as the mirrored case above: a non-zero sweep and at least two
                    // vertices in the polyline.
                    if (firstArc.SweepAngle != 0 && lastPolyline.Vertices.Count > 1)
                    {
                        LorderiaLine lastSegment = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
                        // The last segment is built from the final vertex back to the one before
                        // it, so t = 0 is at the polyline's open end.
                        lastSegment.StartPoint.Copy(lastPolyline.Vertices[lastPolyline.Vertices.Count - 1]);
                        lastSegment.EndPoint.Copy(lastPolyline.Vertices[lastPolyline.Vertices.Count - 2]);


                        List<Single> angles = new List<Single>();

                        AddLineArcCrossingAngles(firstArc, lastSegment, angles);

                        for (Int32 i = 0; i < angles.Count; i++)
                        {
                            Single angle = angles[i];
                            LorderiaPoint pointOnArc = GetPointOnArc(firstArc, angle);

                            // For the first arc the open end is its start angle, so the distance
                            // is measured there.
                            LorderiaPoint arcStartPoint = GetPointOnArc(firstArc, firstArc.StartAngle);
                            Single distanceToArcStart = pointOnArc.DistanceTo(arcStartPoint);

                            Single distanceToPolylineEnd = pointOnArc.DistanceTo(lastPolyline.Vertices[lastPolyline.Vertices.Count - 1]);

                            if (distanceToPolylineEnd < _tolerance && distanceToArcStart < _tolerance)
                            {
                                Single parameterT = PointUtil.FindParametricTOfAPointOnLine(pointOnArc, lastSegment.StartPoint, lastSegment.EndPoint);
                                if (parameterT < 1)
                                {
                                    // The polyline's final vertex is replaced by the crossing
                                    // point, which becomes the joint with the trimmed first arc.
                                    lastPolyline.Vertices.RemoveAt(lastPolyline.Vertices.Count - 1);
                                    lastPolyline.Vertices.Add(pointOnArc);
                                    subpaths[subpaths.Count - 1].SetShape(lastPolyline);

                                    // The first arc keeps its direction here, unlike the last-arc
                                    // cases, which reverse the trimmed arc.
                                    LorderiaEllipticalArc trimmedArc = ResetArcStartAngle(firstArc, angle, true);
                                    subpaths[0].SetShape(trimmedArc);

                                    closedPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                                    AppendSubpaths(closedPath, subpaths);
                                    closedPath.StartPointOfPath = pointOnArc.Clone();
                                    closedPath.Closed = true;

                                    break;
                                }
                            }
                        }
                    }
                }
                //---EllipticalArc To EllipticalArch---Start
                else if (subpaths[subpaths.Count - 1].SubpathType == SubpathType.EllipticalArc)
                {
                    LorderiaEllipticalArc firstArc = (LorderiaEllipticalArc)GetSubpathShape(_lorderiaPath, 0);
                    LorderiaEllipticalArc lastArc = (LorderiaEllipticalArc)GetSubpathShape(_lorderiaPath, subpaths.Count - 1);

                    List<Single> angles = new List<Single>();

                    // Candidate angles are measured on the first arc; each one is turned into a
                    // point and then into an angle on the last arc.
                    AddArcArcCrossingAngles(firstArc, lastArc, angles);

                    for (Int32 i = 0; i < angles.Count; i++)
                    {
                        Single angle = angles[i];
                        LorderiaPoint pointOnFirstArc = GetPointOnArc(firstArc, angle);
                        
                        // The same point is expressed as an angle on the last arc, so both arcs
                        // can be trimmed to one location.
                        Single angleOnLastArc = GetAngleOnArc(lastArc, pointOnFirstArc);

                        LorderiaPoint firstArcStartPoint = GetPointOnArc(firstArc, firstArc.StartAngle);
                        LorderiaPoint lastArcEndPoint = GetPointOnArc(lastArc, lastArc.StartAngle + lastArc.SweepAngle);

                        Single distanceToFirstStart = pointOnFirstArc.DistanceTo(firstArcStartPoint);
                        Single distanceToLastEnd = pointOnFirstArc.DistanceTo(lastArcEndPoint);

                        if (distanceToLastEnd < _tolerance && distanceToFirstStart < _tolerance)
                        {
                            // Accepts the point only if it lies before the first arc's end and
                            // after the last arc's start, going in each arc's sweep direction.
                            // Both comparisons use angles normalized to [0, 2π). A sweep that
                            // wraps past 0 can therefore compare differently from the raw angles.
                            if (((firstArc.SweepAngle >= 0 && MathUtil.GetAngleInZeroTo2PI(angle) < MathUtil.GetAngleInZeroTo2PI(firstArc.StartAngle + firstArc.SweepAngle)) ||
                                (firstArc.SweepAngle < 0 && MathUtil.GetAngleInZeroTo2PI(angle) > MathUtil.GetAngleInZeroTo2PI(firstArc.StartAngle + firstArc.SweepAngle)))
                                &&
                                ((lastArc.SweepAngle >= 0 && MathUtil.GetAngleInZeroTo2PI(angleOnLastArc) > MathUtil.GetAngleInZeroTo2PI(lastArc.StartAngle)) ||
                                (lastArc.SweepAngle < 0 && MathUtil.GetAngleInZeroTo2PI(angleOnLastArc) < MathUtil.GetAngleInZeroTo2PI(lastArc.StartAngle))))
                            {
                                LorderiaEllipticalArc trimmedFirstArc = ResetArcStartAngle(firstArc, angle, true);
                                subpaths[0].SetShape(trimmedFirstArc);

                                LorderiaEllipticalArc trimmedLastArc = ResetArcStartAngle(lastArc, angleOnLastArc, false);
                                LorderiaEllipticalArc adjustedLastArc = ReverseArc(trimmedLastArc);

                                subpaths[subpaths.Count - 1].SetShape(adjustedLastArc);

                                closedPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                                AppendSubpaths(closedPath, subpaths);
                                closedPath.StartPointOfPath = pointOnFirstArc.Clone();
                                closedPath.Closed = true;
                                break;
                            }
                        }
                    }
                }
                //---EllipticalArc To EllipticalArch---End
            }

            // Still null when no type pair matched or no candidate passed every test.
            return closedPath;
        }

        /// <summary>
        /// Adds the given subpaths to the end of the path's list in their original order.
        /// </summary>
        private static void AppendSubpaths(LorderiaPath _lorderiaPath, IList<Subpath> _lstSubpath)
        {
            for (Int32 i = 0; i < _lstSubpath.Count; i++)
            {
                _lorderiaPath.SubpathList.Add(_lstSubpath[i]);
            }
        }

        /// <summary>
        /// Turns an arc into a closed shape when its two ends nearly meet, and returns null
        /// otherwise. ExtendOrTrim and ShiftOneEnd give a full ellipse or circle, JoinWithLine
        /// gives a closed path around the arc, and any other option gives null.
        /// </summary>
        private static LorderiaShape CloseArc(LorderiaEllipticalArc _lorderiaElipticalArc, Single _tolerance, ClosingOption _closeOption)
        {
            LorderiaPoint startPoint = GetPointOnArc(_lorderiaElipticalArc, _lorderiaElipticalArc.StartAngle);
            LorderiaPoint endPoint = GetPointOnArc(_lorderiaElipticalArc, _lorderiaElipticalArc.StartAngle + _lorderiaElipticalArc.SweepAngle);

            // The sweep must exceed half a turn, so an arc of 350 degrees whose ends are close can
            // close, while a short arc with ends close by chance cannot; a sweep of exactly π
            // fails.
            if (Math.Abs(_lorderiaElipticalArc.SweepAngle) > (Single)Math.PI && startPoint.DistanceTo(endPoint) < _tolerance)
            {
                if (_closeOption == ClosingOption.ExtendOrTrim ||
                    _closeOption == ClosingOption.ShiftOneEnd)
                {
                    // The manipulator is compared with the factory's elliptical-arc manipulator;
                    // an arc with any other manipulator falls through to the circular-arc test and
                    // otherwise to null.
                    if (_lorderiaElipticalArc.Manipulator == ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.EllipticalArc))
                    {
                        LorderiaEllipticalArc closedEllipse = (LorderiaEllipticalArc)_lorderiaElipticalArc.Clone();
                        closedEllipse.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.Ellipse);
                        // A full turn from angle 0 replaces the partial sweep, so the small gap
                        // between the ends disappears rather than being bridged.
                        closedEllipse.StartAngle = 0;
                        closedEllipse.SweepAngle = (Single)Math.PI * 2;
                        return closedEllipse;
                    }
                    else if (_lorderiaElipticalArc.Manipulator == ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.CircularArc))
                    {
                        LorderiaEllipticalArc closedCircle = (LorderiaEllipticalArc)_lorderiaElipticalArc.Clone();
                        closedCircle.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.Circle);
                        closedCircle.StartAngle = 0;
                        closedCircle.SweepAngle = (Single)Math.PI * 2;
                        return closedCircle;
                    }
                }
                else if (_closeOption == ClosingOption.JoinWithLine)
                {
                    startPoint = GetPointOnArc(_lorderiaElipticalArc, _lorderiaElipticalArc.StartAngle);
                    endPoint = GetPointOnArc(_lorderiaElipticalArc, _lorderiaElipticalArc.StartAngle + _lorderiaElipticalArc.SweepAngle);
                    // The arc stays as it is, and the path's Closed flag supplies the link from
                    // its end back to the start point.
                    LorderiaPath closedPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                    EllipticalArcSubpath arcSubpath = new EllipticalArcSubpath((LorderiaEllipticalArc)_lorderiaElipticalArc.Clone());
                    closedPath.SubpathList.Add(arcSubpath);
                    closedPath.StartPointOfPath = startPoint.Clone2D();
                    closedPath.Closed = true;
                    return closedPath;
                }
            }

            return null;
        }

        /// <summary>
        /// Closes a Bezier path with at least four control points whose first and last points lie
        /// within _tolerance. JoinWithLine and ExtendOrTrim return a closed path of subpaths built
        /// from a clone, ShiftOneEnd returns a clone whose last point is moved onto the first, and
        /// every other case returns null.
        /// </summary>
        private static LorderiaShape CloseBezierPath(LorderiaBezierPath _lorderiaBezierPath, Single _tolerance, ClosingOption _closeOption)
        {
            // Below four control points there is not even one full cubic segment, so nothing is
            // closed.
            if (_lorderiaBezierPath.ControlPoints.Count >= 4)
            {
                LorderiaPoint startPoint = _lorderiaBezierPath.ControlPoints[0];
                LorderiaPoint endPoint = _lorderiaBezierPath.ControlPoints[_lorderiaBezierPath.ControlPoints.Count - 1];

                if (startPoint.DistanceTo(endPoint) < _tolerance)
                {
                    if (_closeOption == ClosingOption.JoinWithLine ||
                        _closeOption == ClosingOption.ExtendOrTrim)
                    {
                        LorderiaPath closedPath = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        List<Subpath> subpaths = SubpathsFromControlPoints((LorderiaBezierPath)_lorderiaBezierPath.Clone());

                        closedPath.AddSubpaths(subpaths);
                        // The path's start is the first control point, matching where the first
                        // built subpath begins.
                        closedPath.StartPointOfPath = _lorderiaBezierPath.ControlPoints[0].Clone2D();
                        closedPath.Closed = true;

                        return closedPath;
                    }
                    else if (_closeOption == ClosingOption.ShiftOneEnd)
                    {
                        if (_lorderiaBezierPath.ControlPoints[0].DistanceTo(_lorderiaBezierPath.ControlPoints[_lorderiaBezierPath.ControlPoints.Count - 1]) < _tolerance)
                        {
                            LorderiaBezierPath shiftedBezier = (LorderiaBezierPath)_lorderiaBezierPath.Clone();
                            // Only the clone's last point is moved, onto the first, so the
                            // caller's Bezier path keeps its points.
                            shiftedBezier.ControlPoints[shiftedBezier.ControlPoints.Count - 1].Copy(shiftedBezier.ControlPoints[0]);

                            return shiftedBezier;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the shape of the next unused end-point element and marks both of that shape's
        /// ends as used. When the enumerator runs out it resets once and scans from the start, so
        /// elements passed over earlier are still found; a second run-out returns null.
        /// </summary>
        private static LorderiaShape GetNextUnusedShape(IEnumerator<ITwoDTreeElement> _enumerator)
        {
            // Allows only one reset, so a tree with no unused elements left ends the loop instead
            // of cycling forever.
            Boolean restarted = false;
            while (true)
            {
                if (_enumerator.MoveNext())
                {
                    if (!((EndPointElement)_enumerator.Current).IsUsed())
                    {
                        break;
                    }
                }
                else if (restarted)
                {
                    return null;
                }
                else
                {
                    // This relies on the tree's enumerator supporting Reset.
                    _enumerator.Reset();
                    restarted = true;
                }
            }

            LorderiaShape shape = ((EndPointElement)_enumerator.Current).GetShape();
            
            ((EndPointElement)_enumerator.Current).SetUsed(true);
            ((EndPointElement)_enumerator.Current).GetPartner().SetUsed(true);
            return shape;
        }

        /// <summary>
        /// Adds two partnered elements per shape to a new tree, one for each end point; an empty
        /// input gives an empty tree.
        /// </summary>
        private static TwoDTree BuildEndPointTree(IEnumerable<LorderiaShape> _shapes)
        {
            TwoDTree tree = new TwoDTree();

            // Reused as scratch points for every shape; this is sound because the EndPointElement
            // constructor copies X and Y instead of keeping the point.
            LorderiaPoint startPoint = new LorderiaPoint();
            LorderiaPoint endPoint = new LorderiaPoint();
            
            EndPointElement startElement = default(EndPointElement);
            EndPointElement endElement = default(EndPointElement);

            foreach (LorderiaShape shape in _shapes)
            {
                GetEndPoints(shape, startPoint, endPoint);
                startElement = new EndPointElement(startPoint, shape);
                endElement = new EndPointElement(endPoint, shape);

                // The two-way link lets any code that finds one end mark the whole shape as used.
                startElement.SetPartner(endElement);
                endElement.SetPartner(startElement);

                tree.AddElement(startElement);
                tree.AddElement(endElement);
            }

            return tree;
        }

        /// <summary>
        /// Looks for the unused end point nearest to either of the two given points and returns its
        /// shape, or null. One running minimum covers both searches, so the nearer match wins
        /// wherever it was found. With the strict less-than, a tie goes to the match found near
        /// _lorderiaPoint1. The chosen element and its partner are marked used before returning.
        /// </summary>
        private static LorderiaShape FindNearestShape(TwoDTree _twoDTree, LorderiaPoint _lorderiaPoint1, LorderiaPoint _lorderiaPoint2, Single _tolerance)
        {
            LorderiaShape nearestShape = null;

            EndPointElement nearestElement = null;

            Single nearestDistance = Single.PositiveInfinity;
            // Only elements within _tolerance of the point are returned as candidates; every
            // element in this tree is an EndPointElement, so the cast in the loop holds.
            ITwoDTreeElement[] candidates = _twoDTree.NearestSet(_lorderiaPoint1.X, _lorderiaPoint1.Y, _tolerance);

            foreach (EndPointElement element in candidates)
            {
                if (!element.IsUsed())
                {
                    Single distance = _lorderiaPoint1.DistanceTo(element.X, element.Y);
                    if (distance < nearestDistance)
                    {
                        nearestElement = element;
                        nearestShape = element.GetShape();
                        nearestDistance = distance;
                    }
                }
            }

            candidates = _twoDTree.NearestSet(_lorderiaPoint2.X, _lorderiaPoint2.Y, _tolerance);

            foreach (EndPointElement element in candidates)
            {
                if (!element.IsUsed())
                {
                    Single distance = _lorderiaPoint2.DistanceTo(element.X, element.Y);
                    if (distance < nearestDistance)
                    {
                        nearestElement = element;
                        nearestShape = element.GetShape();
                        nearestDistance = distance;
                    }
                }
            }

            // The distance test still applies, so a candidate at exactly _tolerance is rejected.
            if (nearestShape != null && nearestDistance < _tolerance)
            {
                nearestElement.SetUsed(true);
                nearestElement.GetPartner().SetUsed(true);

                return nearestShape;
            }
            else
            {
                return null;
            }
        }

        #endregion
        
        #region Public Functions

        /// <summary>
        /// Joins the given shapes into chains and closed shapes and returns them sorted into
        /// ResultShapes, JoinedShapes and NonJoinedShapes. Every input shape is taken exactly once,
        /// through the used flags in the end-point tree. An empty input returns an empty result.
        /// </summary>
        public static GapCloseResult JoinShapes(IEnumerable<LorderiaShape> shapesToJoin, Single closingTolerance, ClosingOption option)
        {
            GapCloseResult result = new GapCloseResult();

            LorderiaShape joinedShape = null;
            // Always hold the end points of the shape being extended: joinedShape while a chain is
            // being built, otherwise currentShape.
            LorderiaPoint startPoint = new LorderiaPoint();
            LorderiaPoint endPoint = new LorderiaPoint();

            TwoDTree endPointTree = BuildEndPointTree(shapesToJoin);

            IEnumerator<ITwoDTreeElement> enumerator = endPointTree.GetEnumerator();

            // This loop only finds the first unused element; the inner loop then works through all
            // the shapes and the method returns from inside.
            while (enumerator.MoveNext())
            {
                if (!(((EndPointElement)enumerator.Current).IsUsed()))
                {
                    LorderiaShape currentShape = ((EndPointElement)enumerator.Current).GetShape();
                    ((EndPointElement)enumerator.Current).SetUsed(true);
                    ((EndPointElement)enumerator.Current).GetPartner().SetUsed(true);

                    GetEndPoints(currentShape, startPoint, endPoint);

                    // Each pass first tries to close the current chain or shape, then tries to
                    // extend it by the nearest matching end, and when neither works it stores it
                    // and moves on to the next unused shape. It ends when GetNextUnusedShape
                    // returns null.
                    while (true)
                    {
                        LorderiaShape resultShape;

                        if (joinedShape != null)
                        {
                            // A chain that closes is stored as a result, and its parts were
                            // already added to JoinedShapes as they were joined.
                            resultShape = CloseShape(joinedShape, closingTolerance, option);

                            if (resultShape != null)
                            {
                                result.ResultShapes.Add(resultShape);
                                joinedShape = null;

                                currentShape = GetNextUnusedShape(enumerator);

                                if (currentShape == null)
                                {
                                    break;
                                }
                                GetEndPoints(currentShape, startPoint, endPoint);
                                continue;
                            }
                        }
                        else
                        {
                            // A single shape that closes by itself counts both as a result and as
                            // a joined shape.
                            resultShape = CloseShape(currentShape, closingTolerance, option);

                            if (resultShape != null)
                            {
                                result.ResultShapes.Add(resultShape);
                                result.JoinedShapes.Add(currentShape);

                                currentShape = GetNextUnusedShape(enumerator);

                                if (currentShape == null)
                                {
                                    break;
                                }
                                GetEndPoints(currentShape, startPoint, endPoint);
                                continue;
                            }
                        }

                        // Both ends are searched, so a chain can grow from either end. For
                        // example, with a tolerance of 0.5, a line ending at (10,0) and another
                        // starting at (10,0.1) match at a distance of 0.1.
                        LorderiaShape nearestShape = FindNearestShape(endPointTree, startPoint, endPoint, closingTolerance);

                        // With no neighbour left, a lone shape is listed as not joined, while a
                        // chain of joined shapes is kept as a result.
                        if (nearestShape == null)
                        {
                            if (joinedShape == null)
                            {
                                result.NonJoinedShapes.Add(currentShape);
                            }
                            else
                            {
                                result.ResultShapes.Add(joinedShape);
                                joinedShape = null;
                            }

                            currentShape = GetNextUnusedShape(enumerator);

                            if (currentShape == null)
                            {
                                break;
                            }
                            GetEndPoints(currentShape, startPoint, endPoint);
                        }
                        else
                        {
                            if (joinedShape == null)
                            {
                                resultShape = JoinTwoShapes(currentShape, nearestShape, closingTolerance, option);

                                // When the join fails, the current shape is given up and the
                                // neighbour, already marked used, becomes the new current shape,
                                // so it is not lost.
                                if (resultShape == null)
                                {
                                    result.NonJoinedShapes.Add(currentShape);

                                    currentShape = nearestShape; GetEndPoints(currentShape, startPoint, endPoint);
                                    joinedShape = null;
                                }
                                else
                                {
                                    joinedShape = resultShape;
                                    result.JoinedShapes.Add(currentShape);
                                    result.JoinedShapes.Add(nearestShape);
                                    // Later searches use the combined shape's outer ends, because
                                    // the inner joint is no longer open.
                                    GetEndPoints(joinedShape, startPoint, endPoint);
                                }
                            }
                            else
                            {
                                resultShape = JoinTwoShapes(joinedShape, nearestShape, closingTolerance, option);

                                // When extending a chain fails, the chain is kept as it stands and
                                // the neighbour becomes the start of a new chain.
                                if (resultShape == null)
                                {
                                    result.ResultShapes.Add(joinedShape);

                                    currentShape = nearestShape; GetEndPoints(currentShape, startPoint, endPoint);
                                    joinedShape = null;
                                }
                                else
                                {
                                    joinedShape = resultShape;
                                    result.JoinedShapes.Add(nearestShape);
                                    GetEndPoints(joinedShape, startPoint, endPoint);
                                }
                            }
                        }
                    }

                    // A chain still open when the shapes run out is kept as a result.
                    if (joinedShape != null)
                    {
                        result.ResultShapes.Add(joinedShape);
                    }

                    return result;
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// One end point of a shape in the tree, holding the owning shape, a link to the element
        /// for the other end, and a used flag shared in practice with that partner.
        /// </summary>
        private sealed class EndPointElement : ITwoDTreeElement
        {
            private LorderiaShape m_shape;
            private EndPointElement m_partner;
            private Single m_x;
            private Single m_y;
            private Boolean m_used;

            public Single X
            {
                get { return m_x; }
            }

            public Single Y
            {
                get { return m_y; }
            }

            /// <summary>
            /// The coordinates are copied, so later changes to _point do not move the element in
            /// the tree.
            /// </summary>
            public EndPointElement(LorderiaPoint _point, LorderiaShape _shape)
            {
                m_x = _point.X;
                m_y = _point.Y;
                m_shape = _shape;
            }

            public EndPointElement GetPartner()
            {
                return m_partner;
            }

            public void SetPartner(EndPointElement _partner)
            {
                m_partner = _partner;
            }

            public LorderiaShape GetShape()
            {
                return m_shape;
            }

            public Boolean IsUsed()
            {
                return m_used;
            }

            public void SetUsed(Boolean _used)
            {
                m_used = _used;
            }
        }
    }
}
