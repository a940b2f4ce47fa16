/*
 * Joins open shapes whose ends lie within a closing tolerance into longer or closed shapes, and
 * closes single paths, elliptical arcs and Bezier paths whose own ends nearly meet. JoinShapes
 * puts both ends of each open, joinable shape into a two dimensional tree. It then grows a chain
 * from one shape: it finds the nearest unused end near either end of the current shape, merges
 * with it through TryJoin and repeats with the merged shape. When no neighbour is left,
 * TryClosingShape tries to close the chain on itself and GetNext starts the next chain; the Done
 * flag on each tree end is the shared state that stops a shape from being used twice, and an end
 * and its opposite are marked together. A small class at the end records a layer index before and
 * after a sequence change.
 */
using System;
using System.Collections.Generic;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Layers;
using Ixtador.Framework.DataStructures;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// A static class that includes functions to be used to close gaps between shapes.
    /// Finds intersection points and joints elliptical arcs. All gap 
    /// closing operations require a closing tolerance, which determines which gaps will 
    /// be closed and which will be left alone.
    /// </summary>
    public sealed partial class GapCloser
    {
        #region private fields and helper methods

        /// <summary>
        /// Tries to Join a given path by extending or trimming its subpaths
        /// </summary>
        /// <param name="inpath">The path whose first and last subpaths are joined.</param>
        /// <param name="closingTolerance">The largest gap that is closed.</param>
        /// <returns>The closed path, or null if the ends could not be joined.</returns>
        static IxtadorPath JoinPath(IxtadorPath inpath, float closingTolerance)
        {
            // Closes a path by meeting its first and last subpaths at a shared point:
            // intersections between the two end subpaths, lines or elliptical arcs, are found, the
            // ends are moved onto one within tolerance and a closed path is built. The result is
            // null when no intersection qualifies, or when an end subpath is neither a line nor an
            // elliptical arc. The path must have at least one subpath, since index 0 is read
            // unconditionally.
            IxtadorPath result = null;
            // Edits are written into the subpath entries of this clone through SetShape, while the
            // shapes themselves are read from inpath through GetSubpath.
            IxtadorPath path = (IxtadorPath)inpath.Clone();
            IList<Subpath> stemp = path.SubpathList;
            // Holds the best closed path found so far and is what the method returns; it stays
            // null if no candidate passes every check.
            IxtadorPath castedResult = null;
            // Smallest length, computed from the original and edited shapes, among accepted
            // candidates in the arc cases, so that of several intersections only one is kept; the
            // line to line case has a single candidate and does not use it.
            float dMin    = float.MaxValue;

            if (stemp[0].SubpathType == SubpathType.Line)
            {

                if (stemp[stemp.Count - 1].SubpathType == SubpathType.Line)
                {
                    // Line subpaths are handled as polylines; with a single subpath, first and
                    // last refer to the same one.
                    IxtadorPolyline lastSubpath = (IxtadorPolyline)GetSubpath(inpath, stemp.Count - 1);
                    IxtadorPolyline firstSubpath = (IxtadorPolyline)GetSubpath(inpath, 0);

                    IxtadorPoint intPoint = new IxtadorPoint();

                    IntersectionTypes intType = IntersectionTypes.NotIntersecting;
                    // A segment needs two vertices; otherwise intType stays NotIntersecting and
                    // nothing is joined. Both segments are taken from the path's open end inwards,
                    // first vertex toward second and last vertex toward the one before it, and
                    // intPoint receives the crossing point.
                    if (firstSubpath.Vertices.Count > 1 && lastSubpath.Vertices.Count > 1)
                        intType = PointUtil.CheckLineIntersection(firstSubpath.Vertices[0],
                        firstSubpath.Vertices[1], lastSubpath.Vertices[lastSubpath.Vertices.Count - 1], lastSubpath.Vertices[lastSubpath.Vertices.Count - 2],
                        intPoint);

                    if (intType != IntersectionTypes.NotIntersecting)
                    {
                        // Both open ends must lie within tolerance of the crossing; with a
                        // tolerance of 0.5, end distances of 0.3 and 0.4 pass, while 0.3 and 0.6
                        // leave the path unjoined.
                        if (intPoint.DistanceTo(firstSubpath.Vertices[0]) < closingTolerance && intPoint.DistanceTo(lastSubpath.Vertices[lastSubpath.Vertices.Count - 1]) < closingTolerance)
                        {
                            // Taking t as 0 at the open end and 1 at the inner vertex, requiring t
                            // below 1 keeps the crossing before the inner vertex, so moving the
                            // end vertex trims or extends the end segment without folding it back
                            // past its neighbour.
                            float firstSubpathT = PointUtil.FindParametricTOfAPointOnLine(intPoint, firstSubpath.Vertices[0], firstSubpath.Vertices[1]);
                            float lastSubpathT = PointUtil.FindParametricTOfAPointOnLine(intPoint, lastSubpath.Vertices[lastSubpath.Vertices.Count - 1], lastSubpath.Vertices[lastSubpath.Vertices.Count - 2]);

                            if (firstSubpathT < 1f && lastSubpathT < 1f)
                            {
                                // The open end vertices of both polylines are replaced by the
                                // crossing, so the path's two ends coincide exactly, and SetShape
                                // stores the edited polylines back into the cloned entries.
                                firstSubpath.Vertices.RemoveAt(0);
                                firstSubpath.Vertices.Insert(0, intPoint);
                                stemp[0].SetShape(firstSubpath);
                                lastSubpath.Vertices.RemoveAt(lastSubpath.Vertices.Count - 1);
                                lastSubpath.Vertices.Add(intPoint);
                                stemp[stemp.Count - 1].SetShape(lastSubpath);

                                // The new path gets the edited subpaths in their original order
                                // and starts at the crossing, which is now both its first and last
                                // point.
                                result = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                                AddSubpaths(result, stemp);
                                result.StartPointOfPath = intPoint.Clone();
                                result.Closed = true;
                                castedResult = result;
                            }
                        }
                    }
                }
                else if (stemp[stemp.Count - 1].SubpathType == SubpathType.EllipticalArc)
                {
                    // Here firstSubpath holds the last subpath, an arc, and circularSubpath holds
                    // the first subpath, a polyline.
                    IxtadorEllipticalArc firstSubpath = (IxtadorEllipticalArc)(GetSubpath(inpath, stemp.Count - 1));
                    IxtadorPolyline circularSubpath = (IxtadorPolyline)GetSubpath(inpath, 0);
                    // Only the clone is edited, so circularSubpath keeps its original vertices for
                    // the length comparison below.
                    IxtadorPolyline circularSubpathTemp = (IxtadorPolyline)circularSubpath.Clone();
                    // An arc with zero sweep has no extent to trim and is skipped.
                    if (firstSubpath.SweepAngle != 0)
                    {
                        if (circularSubpathTemp.Vertices.Count > 1)
                        {
                            // A line through the polyline's first two vertices, starting at the
                            // open end, is intersected with the arc.
                            IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                            line.StartPoint.Copy(circularSubpathTemp.Vertices[0]);
                            line.EndPoint.Copy(circularSubpathTemp.Vertices[1]);

                            List<float> intParams = new List<float>();

                            // intParams is filled with the arc angles at which it meets the line;
                            // each angle is tried as a candidate join point.
                            CalculateLineEllipticalArcIntersections(firstSubpath, line, intParams);
                            for (int i = 0; i < intParams.Count; i++)
                            {
                                float tparam = intParams[i];

                                IxtadorPoint intPoint = GetEllipticalArcPointForAngle(firstSubpath, tparam);
                                // The arc's end, at start plus sweep, is the end that must meet
                                // the polyline's first vertex.
                                IxtadorPoint lastPoint = GetEllipticalArcPointForAngle(firstSubpath, firstSubpath.StartAngle + firstSubpath.SweepAngle);

                                float distStart = intPoint.DistanceTo(lastPoint);
                                float distEnd = intPoint.DistanceTo(circularSubpathTemp.Vertices[0]);

                                // Both the arc's end and the polyline's open vertex must lie
                                // within tolerance of the crossing.
                                if (distEnd < closingTolerance && distStart < closingTolerance)
                                {
                                    // As in the line to line case, t below 1 keeps the join point
                                    // before the second vertex of the polyline.
                                    float t = PointUtil.FindParametricTOfAPointOnLine(intPoint, line.StartPoint, line.EndPoint);
                                    if (t < 1f)
                                    {
                                        circularSubpathTemp.Vertices.RemoveAt(0);
                                        circularSubpathTemp.Vertices.Insert(0, intPoint);
                                        stemp[0].SetShape(circularSubpathTemp);
                                        // The arc is cut at the join angle with the flag false,
                                        // the form used where an arc's end is moved; the cases
                                        // where the arc is the first subpath pass true. Only arcs
                                        // ending at the join point are passed through
                                        // CreateRotatedEllipticalArc.
                                        IxtadorEllipticalArc remainingEllipse = GetEllipseBetweenAngles(firstSubpath, tparam, false);
                                        IxtadorEllipticalArc newEllipticalArc = CreateRotatedEllipticalArc(remainingEllipse);
                                        stemp[stemp.Count - 1].SetShape(newEllipticalArc);

                                        result = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                                        AddSubpaths(result, stemp);

                                        result.StartPointOfPath = intPoint.Clone();
                                        result.Closed = true;
                                        // A candidate is kept only if the trimmed arc keeps a
                                        // centre close to the original and its computed length
                                        // beats every earlier candidate; with lengths 12.5 then
                                        // 3.1, the 3.1 candidate wins whatever the order. result
                                        // holds the same Subpath objects as stemp, which later
                                        // candidates overwrite through SetShape, so the winner is
                                        // kept as a clone rather than as result itself.
                                        float arcLen = CalculateCircularPolylineLength(circularSubpath, firstSubpath, circularSubpathTemp, remainingEllipse);
                                        if (AreCentersClose(firstSubpath, remainingEllipse) && arcLen < dMin)
                                        {
                                            dMin = arcLen;
                                            castedResult = (IxtadorPath)result.Clone();
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
            else if (stemp[0].SubpathType == SubpathType.EllipticalArc)
            {
                if (stemp[stemp.Count - 1].SubpathType == SubpathType.Line)
                {
                    // The mirror case: the first subpath is an arc and the last is a polyline, so
                    // the arc's start must meet the polyline's last vertex.
                    IxtadorEllipticalArc firstSubpath = (IxtadorEllipticalArc)(GetSubpath(inpath, 0));
                    IxtadorPolyline lastSubpath = (IxtadorPolyline)GetSubpath(inpath, stemp.Count - 1);
                    IxtadorPolyline lastSubpathTemp = (IxtadorPolyline)lastSubpath.Clone();
                    if (firstSubpath.SweepAngle != 0)
                    {
                        if (lastSubpathTemp.Vertices.Count > 1)
                        {
                            IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                            // The line runs from the polyline's last vertex, the open end, toward
                            // the one before it.
                            line.StartPoint.Copy(lastSubpathTemp.Vertices[lastSubpathTemp.Vertices.Count - 1]);
                            line.EndPoint.Copy(lastSubpathTemp.Vertices[lastSubpathTemp.Vertices.Count - 2]);

                            List<float> intParams = new List<float>();

                            CalculateLineEllipticalArcIntersections(firstSubpath, line, intParams);
                            for (int i = 0; i < intParams.Count; i++)
                            {
                                float tparam = intParams[i];

                                IxtadorPoint intPoint = GetEllipticalArcPointForAngle(firstSubpath, tparam);
                                IxtadorPoint firstPoint = GetEllipticalArcPointForAngle(firstSubpath, firstSubpath.StartAngle);

                                float distStart = intPoint.DistanceTo(firstPoint);
                                float distEnd = intPoint.DistanceTo(lastSubpathTemp.Vertices[lastSubpathTemp.Vertices.Count - 1]);

                                if (distEnd < closingTolerance && distStart < closingTolerance)
                                {
                                    float t = PointUtil.FindParametricTOfAPointOnLine(intPoint, line.StartPoint, line.EndPoint);
                                    if (t < 1f)
                                    {
                                        // The polyline's last vertex is replaced by the join
                                        // point; the arc is cut with the flag true and is stored
                                        // without rotation.
                                        lastSubpathTemp.Vertices.RemoveAt(lastSubpathTemp.Vertices.Count - 1);
                                        lastSubpathTemp.Vertices.Add(intPoint);
                                        stemp[stemp.Count - 1].SetShape(lastSubpathTemp);
                                        IxtadorEllipticalArc remainingEllipse = GetEllipseBetweenAngles(firstSubpath, tparam, true);
                                        stemp[0].SetShape(remainingEllipse);

                                        result = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                                        AddSubpaths(result, stemp);

                                        result.StartPointOfPath = intPoint.Clone();
                                        result.Closed = true;
                                        // Same selection rule as in the mirrored case: the centre
                                        // must stay close to the original and the smallest
                                        // computed length wins, kept as a clone.
                                        float arcLen = CalculateCircularPolylineLength(lastSubpath, firstSubpath, lastSubpathTemp, remainingEllipse);
                                        if (AreCentersClose(firstSubpath, remainingEllipse) && arcLen < dMin)
                                        {
                                            dMin = arcLen;
                                            castedResult = (IxtadorPath)result.Clone();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (stemp[stemp.Count - 1].SubpathType == SubpathType.EllipticalArc)
                {
                    // Both ends are arcs; intersection angles come from the first arc and each
                    // point is converted to an angle on the last arc.
                    IxtadorEllipticalArc firstSubpath = (IxtadorEllipticalArc)(GetSubpath(inpath, 0));
                    IxtadorEllipticalArc lastSubpath = (IxtadorEllipticalArc)(GetSubpath(inpath, stemp.Count - 1));

                    List<float> intParams = new List<float>();

                    CalculateEllipticalArcEllipticalArcIntersections(firstSubpath, lastSubpath, intParams);
                    for (int i = 0; i < intParams.Count; i++)
                    {
                        float tparam = intParams[i];
                        IxtadorPoint intPoint = GetEllipticalArcPointForAngle(firstSubpath, tparam);
                        // tparam1 is the angle of the same point on the last arc, needed to cut
                        // that arc and to check its direction.
                        float tparam1 = GetAngleOfAPointOnEllipticalArc(lastSubpath, intPoint);

                        IxtadorPoint startPoint    = GetEllipticalArcPointForAngle(firstSubpath, firstSubpath.StartAngle);
                        // The last arc's end, at start plus sweep, and the first arc's start are
                        // the two ends that must meet at the crossing.
                        IxtadorPoint secondPoint = GetEllipticalArcPointForAngle(lastSubpath,
                            lastSubpath.StartAngle + lastSubpath.SweepAngle);

                        float distEnd = intPoint.DistanceTo(secondPoint);
                        float distStart    = intPoint.DistanceTo(startPoint);

                        // Besides both distances being within tolerance, the intersection angle
                        // must lie before the first arc's end in its sweep direction and after
                        // the last arc's start in the last arc's own direction, so each arc is
                        // trimmed inward rather than wrapped round. Angles are normalised into 0
                        // to 2π before they are compared.
                        if ((distEnd < closingTolerance && distStart < closingTolerance) &&
                            ((firstSubpath.SweepAngle >= 0 && MathUtil.GetAngleInZeroTo2PI(tparam) < MathUtil.GetAngleInZeroTo2PI(firstSubpath.StartAngle + firstSubpath.SweepAngle)) ||
                             (firstSubpath.SweepAngle < 0 && MathUtil.GetAngleInZeroTo2PI(tparam) > MathUtil.GetAngleInZeroTo2PI(firstSubpath.StartAngle + firstSubpath.SweepAngle))) && 
                            ((lastSubpath.SweepAngle >= 0 && MathUtil.GetAngleInZeroTo2PI(tparam1) > MathUtil.GetAngleInZeroTo2PI(lastSubpath.StartAngle)) ||
                             (lastSubpath.SweepAngle < 0 && MathUtil.GetAngleInZeroTo2PI(tparam1) < MathUtil.GetAngleInZeroTo2PI(lastSubpath.StartAngle))))
                        {
                            // For a first arc starting at 0 with sweep π/2 and so ending near
                            // 1.571, a crossing at angle 1.4 passes the first arc's direction test
                            // since 1.4 is below 1.571. The first arc is cut with the flag true,
                            // the last with false and then rotated.
                            IxtadorEllipticalArc firstRemaining = GetEllipseBetweenAngles(firstSubpath, tparam, true);
                            stemp[0].SetShape(firstRemaining);
                            IxtadorEllipticalArc lastRemaining1 = GetEllipseBetweenAngles(lastSubpath, tparam1, false);
                            IxtadorEllipticalArc lastRemaining = CreateRotatedEllipticalArc(lastRemaining1);
                            stemp[stemp.Count - 1].SetShape(lastRemaining);

                            result = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                            AddSubpaths(result, stemp);

                            result.StartPointOfPath = intPoint.Clone();
                            result.Closed = true;
                            // Lengths and centres are compared using the unrotated last arc, and
                            // both arcs must keep centres close to their originals.
                            float arcLen = CalculateEllipticalArcLength(firstSubpath, lastSubpath, firstRemaining, lastRemaining1);
                            if (AreCentersClose(firstSubpath, firstRemaining) && AreCentersClose(lastSubpath, lastRemaining1) && arcLen < dMin)
                            {
                                dMin = arcLen;
                                castedResult = (IxtadorPath)result.Clone();
                            }
                        }
                    }

                }
            }
            // Null when no candidate passed, including paths whose end subpaths are neither lines
            // nor elliptical arcs.
            return castedResult;
        }

        static void AddSubpaths(IxtadorPath path, IList<Subpath> subList)
        {
            // Appends the entries themselves in list order after any subpaths already in path, so
            // the path shares them with subList.
            for (int i = 0; i < subList.Count; i++)
            {
                path.SubpathList.Add(subList[i]);
            }
        }

        static IxtadorShape TryJoinClosedEllipticalArc(IxtadorEllipticalArc ellipticalArc, float closingTolerance, ClosingOption closingOption)
        {
            // Closes an arc on itself when it sweeps more than half a turn in either direction and
            // its two ends lie within tolerance; a sweep of 5.9 radians with ends 0.05 apart under
            // a tolerance of 0.1 is closed, while a sweep of 3 radians never is, however close its
            // ends. Options not handled here, or an arc whose manipulator matches neither arc
            // manipulator, give null.
            IxtadorEllipticalArc result = null;

            IxtadorPoint startPoint = GetEllipticalArcPointForAngle(ellipticalArc, ellipticalArc.StartAngle);
            IxtadorPoint endPoint = GetEllipticalArcPointForAngle(ellipticalArc, ellipticalArc.StartAngle + ellipticalArc.SweepAngle);
            if (Math.Abs(ellipticalArc.SweepAngle) > (float)Math.PI)
            {
                if (startPoint.DistanceTo(endPoint) < closingTolerance)
                {
                    if (closingOption == ClosingOption.ExtendOrTrim ||
                        closingOption == ClosingOption.ShiftOneEnd)
                    {
                        // The arc becomes a full ellipse or circle: on a clone, its manipulator is
                        // switched to the closed form, its start angle set to 0 and its sweep to a
                        // full 2π, so the input keeps its own values.
                        if (ellipticalArc.Manipulator == ShapeFactory.GetManipulator(Manipulator.IxtadorManipulatorType.EllipticalArc))
                        {
                            result = (IxtadorEllipticalArc)ellipticalArc.Clone();
                            result.Manipulator = ShapeFactory.GetManipulator(Manipulator.IxtadorManipulatorType.Ellipse);
                            result.StartAngle = 0f;
                            result.SweepAngle = (float)(2f * Math.PI);
                            return result;
                        }
                        if (ellipticalArc.Manipulator == ShapeFactory.GetManipulator(Manipulator.IxtadorManipulatorType.CircularArc))
                        {
                            result = (IxtadorEllipticalArc)ellipticalArc.Clone();
                            result.Manipulator = ShapeFactory.GetManipulator(Manipulator.IxtadorManipulatorType.Circle);
                            result.StartAngle = 0f;
                            result.SweepAngle = (float)(2f * Math.PI);
                            return result;
                        }
                    }
                    else if (closingOption == ClosingOption.JoinWithLine)
                    {
                        startPoint = GetEllipticalArcPointForAngle(ellipticalArc, ellipticalArc.StartAngle);
                        endPoint = GetEllipticalArcPointForAngle(ellipticalArc, ellipticalArc.StartAngle + ellipticalArc.SweepAngle);
                        // With JoinWithLine the arc is kept as drawn and wrapped as the only
                        // subpath of a path marked closed, starting at the arc's start point.
                        IxtadorPath newEntity = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        EllipticalArcSubpath subpath = new EllipticalArcSubpath((IxtadorEllipticalArc)ellipticalArc.Clone());
                        newEntity.SubpathList.Add(subpath as Subpath);
                        newEntity.StartPointOfPath = startPoint.Clone2D();
                        newEntity.Closed = true;

                        return newEntity;
                    }
                }
            }
            return null;
        }

        static IxtadorShape TryCloseBezier(IxtadorBezierPath bPath, float tolerance, ClosingOption closingOption)
        {
            // At least four control points are needed, one cubic segment of start, two controls
            // and end; the first and last control points are the curve's ends and must lie within
            // tolerance.
            if (bPath.ControlPoints.Count >= 4)
            {
                IxtadorPoint startPoint = bPath.ControlPoints[0];
                IxtadorPoint endPoint = bPath.ControlPoints[bPath.ControlPoints.Count - 1];
                if (startPoint.DistanceTo(endPoint) < tolerance)
                {
                    if (closingOption == ClosingOption.JoinWithLine || closingOption == ClosingOption.ExtendOrTrim)
                    {
                        // JoinWithLine and ExtendOrTrim both turn a clone of the Bezier into path
                        // subpaths and mark that path closed from its first control point.
                        IxtadorPath newResult = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        List<Subpath> convertedPathList = BezierToPathConverter((IxtadorBezierPath)bPath.Clone());
                        newResult.AddSubpaths(convertedPathList);
                        newResult.StartPointOfPath = bPath.ControlPoints[0].Clone2D();
                        newResult.Closed = true;
                        return newResult;
                    }
                    else if (closingOption == ClosingOption.ShiftOneEnd)
                    {
                        if (bPath.ControlPoints[0].DistanceTo(bPath.ControlPoints[bPath.ControlPoints.Count - 1]) < tolerance)
                        {
                            // ShiftOneEnd keeps a Bezier: on a clone, the last control point is
                            // copied onto the first, so the two ends coincide exactly.
                            IxtadorBezierPath result = (IxtadorBezierPath)bPath.Clone();
                            result.ControlPoints[result.ControlPoints.Count - 1].Copy(result.ControlPoints[0]);
                            return result;
                        }
                    }
                }
            }
            return null;
        }

        static IxtadorShape GetNext(IEnumerator<ITwoDTreeElement> enumerator)
        {
            // Returns the shape of the next end whose Done flag is clear and marks that end and
            // its opposite end done, so the shape is taken once. When the enumerator runs out it
            // is reset and scanned once more from the start; running out a second time returns
            // null, which ends the main loop in JoinShapes.
            bool supended = false;
            IxtadorShape result = null;
            while (true)
            {
                if (!enumerator.MoveNext())
                {
                    if (supended)
                    {
                        result = null;
                        break;
                    }
                    else
                    {
                        enumerator.Reset();
                    }
                    supended = true;
                    continue;
                }
                else
                {
                    // Ends already used by a chain or a join are skipped.
                    if (((TwoDEnds)enumerator.Current).Done())
                    {
                        continue;
                    }
                    else
                    {
                        result = ((TwoDEnds)enumerator.Current).GetShape();
                        ((TwoDEnds)enumerator.Current).Done(true);
                        ((TwoDEnds)enumerator.Current).GetOppositeEnd().Done(true);
                    }
                    break;
                }
            }
            return result;
        }

        static TwoDTree CreateJoinTree(IEnumerable<IxtadorShape> shapeListToJoin, IList<IxtadorShape> nonJoinedShapesList)
        {
            // Builds the tree of shape ends: each open shape whose start and end points can be
            // read adds two ends linked to each other, and any other shape goes into
            // nonJoinedShapesList.
            TwoDTree jointTree = new TwoDTree();

            // These two points are refilled for each shape; TwoDEnds copies their coordinates into
            // its own fields, so reusing them does not move earlier ends.
            IxtadorPoint startP = new IxtadorPoint();
            IxtadorPoint endP = new IxtadorPoint();
            bool added = false;
            TwoDEnds end1;
            TwoDEnds end2;
            foreach (IxtadorShape shape in shapeListToJoin)
            {
                added = false;
                if (IsJoinalbeClosed(shape) && ShapeUtil.GetShapeStartEndPoints(shape, startP, endP))
                {
                    end1 = new TwoDEnds(startP, shape, TwoDEndFlag.Start);
                    end2 = new TwoDEnds(endP, shape, TwoDEndFlag.End);
                    end1.SetOppositeEnd(end2);
                    end2.SetOppositeEnd(end1);

                    jointTree.AddElement(end1);
                    jointTree.AddElement(end2);
                    added = true;
                }
                if (!added)
                {
                    nonJoinedShapesList.Add(shape);
                }
            }
            return jointTree;
        }

        static bool IsJoinalbeClosed(IxtadorShape shape)
        {
            // True for open shapes: every line, polylines and paths not marked closed, Bezier
            // paths not closed, and elliptical arcs whose manipulator is a circular or elliptical
            // arc, so full circles and ellipses are left out; images and all other types give
            // false.
            bool result = false;
            switch (shape.ShapeType)
            {
                case IxtadorShapeType.Line:
                    result = true;
                    break;
                case IxtadorShapeType.Polyline:
                    result = !((IxtadorPolyline)shape).Closed;
                    break;
                case IxtadorShapeType.EllipticalArc:
                    IxtadorEllipticalArc arc = shape as IxtadorEllipticalArc;
                    result = (arc.Manipulator.ManipulatorType == Manipulator.IxtadorManipulatorType.CircularArc ||
                    arc.Manipulator.ManipulatorType == Manipulator.IxtadorManipulatorType.EllipticalArc);
                    break;
                case IxtadorShapeType.BezierPath:
                    result = (!BezierUtil.IsBezierClosed((IxtadorBezierPath)shape));
                    break;
                case IxtadorShapeType.Path:
                    result = (!((IxtadorPath)shape).Closed);
                    break;
                case IxtadorShapeType.Image:
                    break;
                default:
                    break;
            }
            return result;
        }

        static FindNearestResult FindNearestJointableShape(TwoDTree tdt, IxtadorShape chkedShape, IxtadorPoint endPoint, TwoDEndFlag flag, float closingTolerance)
        {
            // Starts as the default value, whose success flag is false, so a failed search needs
            // no further setup.
            FindNearestResult result = new FindNearestResult();
            IxtadorShape chckedShape = null;
            TwoDEnds oppositeEnd = null;
            float length;
            float minLength = float.PositiveInfinity;
            // Among the undone ends the tree returns near endPoint, the closest is chosen; on
            // equal distances the first one seen is kept. JoinShapes marks the current shape's own
            // ends done before searching, so the shape never finds itself.
            ITwoDTreeElement[] elements = tdt.NearestSet(endPoint.X, endPoint.Y, closingTolerance);
            foreach (TwoDEnds element in elements)
            {
                if (!element.Done())
                {
                    length = endPoint.DistanceTo(element.X, element.Y);
                    if (length < minLength)
                    {
                        oppositeEnd = element;
                        chckedShape = element.GetShape();
                        minLength = length;
                    }
                }
            }
            // The distance must also be strictly below the tolerance, so an end exactly at the
            // tolerance is not joined.
            if (chckedShape != null && minLength < closingTolerance)
            {
                // The position pairs the flag of the searched end with that of the found end; the
                // current shape's end joined to the neighbour's start, for example, gives
                // EndStart.
                TwoDEndPosition position = TwoDEndPosition.StartStart;

                if (flag == TwoDEndFlag.Start && oppositeEnd.GetEndFlag() == TwoDEndFlag.Start)
                {
                    position = TwoDEndPosition.StartStart;
                }
                else if (flag == TwoDEndFlag.Start && oppositeEnd.GetEndFlag() == TwoDEndFlag.End)
                {
                    position = TwoDEndPosition.StartEnd;

                }
                else if (flag == TwoDEndFlag.End && oppositeEnd.GetEndFlag() == TwoDEndFlag.Start)
                {
                    position = TwoDEndPosition.EndStart;

                }
                else if (flag == TwoDEndFlag.End && oppositeEnd.GetEndFlag() == TwoDEndFlag.End)
                {
                    position = TwoDEndPosition.EndEnd;
                }
                result = new FindNearestResult(chkedShape, chckedShape, oppositeEnd, position, minLength, true);

            }
            return result;
        }

        static void CloseJoin(TwoDEnds end)
        {
            // Marks the found end and its opposite end done, so the neighbour shape cannot be
            // chosen again by any later search.
            TwoDEnds opp = end;
            opp.Done(true);
            opp.GetOppositeEnd().Done(true);
        }

        #endregion

        #region public static methods

        /// <summary>
        /// Receives and enumerable of shapes, and joins the shapes as possible as described by the given closing
        /// parameters. The shapes that are not joined with others but closed enough to be be joined are
        /// put into a list of "joinable but empty". The other open shapes that are not joined with anything 
        /// are directly put into "left unjoined open shapes" list.
        ///</summary>
        /// <param name="shapeListToJoin">An enumerable of shapes which need to be evaluated for joining. </param>
        /// <param name="closingTolerance">A float value representing the the tolerance while closing the gaps between two or more shapes (in unit system).
        /// Gaps bigger than this value will be ignored.</param>
        /// <param name="option">The closing option enumeration describing the way the closing or joining objects should be done.
        /// Can be Join With Line, Shift One End, Extend Or Trim, Filled Elliptical Arc or Ellipse</param>
        /// <returns>A gap closing result that includes the joined shapes and the result of attempted joining 
        /// and the shapes not joined with any other.</returns>
        public static GapCloseResult JoinShapes(IEnumerable<IxtadorShape> shapeListToJoin, float closingTolerance, ClosingOption option)
        {
            IxtadorShape curr;
            // Shapes not in the tree go straight to NonJoinedShapes, shapes merged into a chain go
            // to JoinedShapes, the final shape of a chain goes to ResultShapes, and a seed that
            // joins nothing and cannot be closed goes to NonJoinedShapes.
            GapCloseResult result = new GapCloseResult();
            IxtadorShape first = null;
            IxtadorPoint startPoint = new IxtadorPoint();
            IxtadorPoint endPoint = new IxtadorPoint();


            IList<IxtadorShape> nonJoinedShapes = new List<IxtadorShape>();

            TwoDTree jointTree = CreateJoinTree(shapeListToJoin, nonJoinedShapes);

            foreach (IxtadorShape shape in nonJoinedShapes)
            {
                curr = shape;
                result.NonJoinedShapes.Add(curr);
            }
            // The first undone end in tree order seeds the first chain; an empty tree returns the
            // result holding only the non-joinable shapes.
            IEnumerator<ITwoDTreeElement> enumerator = jointTree.GetEnumerator();
            while (true)
            {
                if (enumerator.MoveNext())
                {
                    if (((TwoDEnds)enumerator.Current).Done())
                    {
                        continue;
                    }
                    first = ((TwoDEnds)enumerator.Current).GetShape();
                    ((TwoDEnds)enumerator.Current).Done(true);
                    ((TwoDEnds)enumerator.Current).GetOppositeEnd().Done(true);
                    break;
                }
                return result;
            }

            IxtadorShape nextJoinedShape = null;
            IxtadorShape currJoinedShape;
            IxtadorShape tempJoinedShape = null;
            // True while the current chain's seed shape has not yet been filed, so it is added to
            // a list only once per chain.
            bool isNewResult = true;

            Neighbor closestEnd = Neighbor.None;

            while (first != null)
            {
                nextJoinedShape = null;
                currJoinedShape = null;
                tempJoinedShape = first;
                // Shapes whose end points cannot be read are filed without searching: as
                // non-joined if they are a chain's seed, otherwise as a chain's final result.
                if (ShapeUtil.GetShapeStartEndPoints(tempJoinedShape, startPoint, endPoint))
                {
                    FindNearestResult resultStart = FindNearestJointableShape(jointTree, tempJoinedShape, startPoint, TwoDEndFlag.Start, closingTolerance);
                    FindNearestResult resultEnd = FindNearestJointableShape(jointTree, tempJoinedShape, endPoint, TwoDEndFlag.End, closingTolerance);

                    // When both ends have a neighbour, the closer one is taken; on equal distances
                    // the end side wins, so 0.2 at both ends chooses Ending.
                    if (resultStart.Success() && resultEnd.Success())
                    {
                        if (resultStart.Distance() < resultEnd.Distance())
                            closestEnd = Neighbor.Starting;
                        else
                            closestEnd = Neighbor.Ending;

                    }

                    else if (resultStart.Success())
                        closestEnd = Neighbor.Starting;

                    else if (resultEnd.Success())
                        closestEnd = Neighbor.Ending;

                    else
                    {
                        closestEnd = Neighbor.None;
                        nextJoinedShape = null;
                    }

                    if (closestEnd == Neighbor.Starting)
                    {
                        // The neighbour's ends are marked done before TryJoin runs, so they stay
                        // used even if the join fails.
                        tempJoinedShape = resultStart.FirstShape();
                        currJoinedShape = resultStart.NearestShape();
                        CloseJoin(resultStart.NearestEnd());
                        nextJoinedShape = TryJoin(resultStart.FirstShape(), resultStart.NearestShape(), resultStart.Position(), closingTolerance, option);
                    }
                    else if (closestEnd == Neighbor.Ending)
                    {
                        tempJoinedShape = resultEnd.FirstShape();
                        currJoinedShape = resultEnd.NearestShape();
                        CloseJoin(resultEnd.NearestEnd());
                        nextJoinedShape = TryJoin(resultEnd.FirstShape(), resultEnd.NearestShape(), resultEnd.Position(), closingTolerance, option);
                    }

                    // On a successful join the seed is filed once, the neighbour is filed as
                    // joined, and the merged shape becomes the current shape. For A from (0,0) to
                    // (1,0) and B from (1.05,0) to (2,0) with tolerance 0.1, A's end finds B's
                    // start 0.05 away, giving EndStart; if TryJoin merges them, A and B go to
                    // JoinedShapes and the merged shape is searched next from (0,0) and (2,0).
                    if (nextJoinedShape != null)
                    {
                        if (isNewResult && tempJoinedShape != null)
                        {
                            result.JoinedShapes.Add(tempJoinedShape);
                            isNewResult = false;
                        }
                        if (currJoinedShape != null)
                        {
                            result.JoinedShapes.Add(currJoinedShape);
                        }
                        first = nextJoinedShape;
                    }
                    else
                    {
                        // No neighbour, or the join failed: the current shape is tried on its own.
                        // A closed result is filed in ResultShapes; otherwise an unjoined seed
                        // counts as non-joined, while a chain that grew stays open in
                        // ResultShapes.
                        nextJoinedShape = TryClosingShape(tempJoinedShape, closingTolerance, option);

                        if (nextJoinedShape != null)
                        {
                            if (isNewResult)
                            {
                                result.JoinedShapes.Add(tempJoinedShape);
                                isNewResult = false;
                            }
                            result.ResultShapes.Add(nextJoinedShape);
                        }
                        else if (isNewResult)
                        {
                            result.NonJoinedShapes.Add(tempJoinedShape);
                            isNewResult = false;
                        }
                        else
                        {
                            result.ResultShapes.Add(tempJoinedShape);
                        }

                        // If a join failed, the neighbour, whose ends are already done, seeds the
                        // next chain so it is not lost; otherwise GetNext supplies the next unused
                        // shape.
                        if (currJoinedShape != null)
                        {
                            first = currJoinedShape;
                            isNewResult = true;
                        }
                        else
                        {
                            first = GetNext(enumerator);
                            isNewResult = true;
                        }
                    }
                }
                else
                {
                    if (isNewResult)
                    {
                        result.NonJoinedShapes.Add(tempJoinedShape);
                        isNewResult = false;
                    }
                    else
                    {
                        result.ResultShapes.Add(tempJoinedShape);
                    }
                    first = GetNext(enumerator);
                    isNewResult = true;

                }
            }
            // Reached once GetNext finds no unused end.
            return result;
        }
        #endregion

        /// <summary>
        /// The outcome of a search for the nearest joinable end of another shape.
        /// </summary>
        private struct FindNearestResult
        {
            /// <summary>
            /// Carrier of one search outcome; the default value has null shapes and success false.
            /// </summary>
            private IxtadorShape firstShape;
            private IxtadorShape nearestShape;
            private TwoDEndPosition position;
            private bool success;
            private float distance;
            private TwoDEnds nearestEnd;

            /// <summary>
            /// nearestEnd is kept so the caller can mark the neighbour's ends done through
            /// CloseJoin.
            /// </summary>
            public FindNearestResult(IxtadorShape firstShape, IxtadorShape nearestShape, TwoDEnds nearestEnd, TwoDEndPosition position, float distance, bool success)
            {
                this.firstShape = firstShape;
                this.nearestShape = nearestShape;
                this.position = position;
                this.success = success;
                this.distance = distance;
                this.nearestEnd = nearestEnd;
            }

            public IxtadorShape FirstShape()
            {
                return firstShape;
            }

            public IxtadorShape NearestShape()
            {
                return nearestShape;
            }

            public TwoDEndPosition Position()
            {
                return position;
            }

            public bool Success()
            {
                return success;
            }

            public float Distance()
            {
                return distance;
            }

            public TwoDEnds NearestEnd()
            {
                return nearestEnd;
            }
        }

        /// <summary>
        /// One end of a shape, stored in the two dimensional tree.
        /// </summary>
        private sealed class TwoDEnds : ITwoDTreeElement
        {
            /// <summary>
            /// One end point of a shape in the tree, linked to the other end of the same shape
            /// through oppositeEnd.
            /// </summary>
            private IxtadorShape shape;
            private TwoDEnds oppositeEnd;
            private TwoDEndFlag endFlag;
            private float x;
            private float y;
            /// <summary>
            /// Set when the shape owning this end has been taken by a chain or joined; it is never
            /// cleared here, so within one JoinShapes call a shape is processed once.
            /// </summary>
            private bool done;

            public TwoDEnds(IxtadorPoint point, IxtadorShape shape, TwoDEndFlag endFlag)
            {
                // Coordinates are copied at construction, so later changes to the passed point do
                // not move this end.
                this.x = point.X;
                this.y = point.Y;
                this.shape = shape;
                this.endFlag = endFlag;
            }

            public TwoDEnds GetOppositeEnd()
            {
                return oppositeEnd;
            }

            public void SetOppositeEnd(TwoDEnds end)
            {
                oppositeEnd = end;
            }

            public IxtadorShape GetShape()
            {
                return shape;
            }

            public TwoDEndFlag GetEndFlag()
            {
                return endFlag;
            }

            public bool Done()
            {
                return done;
            }

            public void Done(bool done)
            {
                this.done = done;
            }

            public float X
            {
                get { return x; }
            }

            public float Y
            {
                get { return y; }
            }
        }
    }

    /// <summary>
    /// Describes the reasons for change between shape before and after editing. 
    /// </summary>
    public class LayerIndexChangeDetail : SequenceChangeDetail
    {
        /// <summary>
        /// Layer indices of the shape before and after the change; both remain settable after
        /// construction.
        /// </summary>
        private int layerBeforeIndex;
        private int layerAfterIndex;
        /// <summary>
        ///  Intsences of this class are used as value for the key value in the parameterChanges dictionary of 
        ///  <see cref="SequenceChangedEventArgs"/> instances
        /// </summary>
        /// <param name="layerBeforeIndex">The before status of the layer index of the shape</param>
        /// <param name="layerAfterIndex">The after status of the layer index of the shape</param>
        public LayerIndexChangeDetail(int layerBeforeIndex, int layerAfterIndex) : 
            base()
        {
            // The change type is fixed to LayerIndexChange for every instance.
            this.ChangeType = SequenceChangeType.LayerIndexChange;
            this.layerBeforeIndex = layerBeforeIndex;
            this.layerAfterIndex = layerAfterIndex;
        }
        /// <summary>
        /// The Before Status of the layer
        /// </summary>
        public int LayerBeforeIndex
        {
            get { return layerBeforeIndex; }
            set { layerBeforeIndex = value; }
        }
        /// <summary>
        /// The After Status of the layer
        /// </summary>
        public int LayerAfterIndex
        {
            get { return layerAfterIndex; }
            set { layerAfterIndex = value; }
        }
    }
}
