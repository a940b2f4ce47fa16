/*
 * Rebuilds a line, polyline or elliptical arc so that it meets an elliptical arc at a shared point
 * near the ends that nearly touch, and uses those joins on the end subpaths of a path. Each
 * shape-to-arc method takes candidate angles from a nearest-point search. It keeps only those
 * whose point lies within tol of the chosen ends of both shapes, and builds a path of the reworked
 * first shape followed by the arc cut at that angle. Of those, it returns the candidate that
 * changes total length least and passes a sweep check. PathLineArcDelta supplies that length
 * score, and AnglesSweepCorrectly rejects cuts that change an arc's sweep size by more than π/2.
 * GapClosePath picks the first or last subpath of a path by the endSide value, hands it to
 * PolylineToPolyline or LineToArc, and writes the result into a copy of the path.
 */
#region Uses
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;
#endregion
namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Class used to find nearest shapes
    /// </summary>
    public sealed partial class GapCloser
    {
#region Shape To Shape Closests
        /// <summary>
        /// Replaces a line and an arc that nearly meet with a path: a two-point polyline ending on
        /// the arc, then the arc cut at that same point. Start and End test the line's start point,
        /// and the swap values test its end point. Start and Start_Swap test the arc's start, while
        /// End and End_Swap test its end. The polyline runs from the untested line end, so the
        /// tested end is moved onto the arc. Returns null if no candidate passes.
        /// </summary>
        private static IxtadorPath LineToArc(
            IxtadorLine lnA, //target line
            IxtadorEllipticalArc elArcB, //line to be adjusted
            float tol,
            endSide endA)
        {
            // Candidate angles on the arc are filled in by NearestPointsOnArcToLine; if none are
            // added, the loop is skipped and null is returned.
            List<float> nearestAngles = new List<float>();
            NearestPointsOnArcToLine(elArcB, lnA, nearestAngles);
            float dgtoPtA = 0;
            float dgtoPtB = 0;
            IxtadorPoint tempPt;
            IxtadorEllipticalArc arcB2;
            List<IxtadorPoint> ptList = new List<IxtadorPoint>();
            IxtadorPath pathRes = null;
            IxtadorPath pathTarg = null;
            // Lowest length change found so far; a candidate wins only with a strictly lower
            // score, so on a tie the earlier angle is kept.
            float minLength = float.MaxValue;
            for (int i = 0; i < nearestAngles.Count; i++)
            {
                float tA = nearestAngles[i];
                // The candidate joint is the point on the arc's ellipse at angle tA.
                IxtadorPoint ptA = EllipseToPointAtAngle(elArcB, tA);
                ptList.Clear();

                if (endA == endSide.Start)
                {
                    // Both distances must be below tol, so the joint must be near the arc's start
                    // and the line's start at once; with tol 0.5, distances 0.2 and 0.3 pass,
                    // while 0.2 and 0.6 do not.
                    tempPt = EllipseToPointAtAngle(elArcB, elArcB.StartAngle);
                    dgtoPtB = ptA.DistanceTo(tempPt);
                    dgtoPtA = ptA.DistanceTo(lnA.StartPoint);
                    if (dgtoPtA < tol && dgtoPtB < tol)
                    {
                        pathRes = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        // The polyline runs from the line's end point to the joint, so the joint
                        // takes the place of the line's start point.
                        ptList.Add(lnA.EndPoint.Clone2D());
                        ptList.Add(ptA.Clone2D());
                        // The path begins at the far, unmoved end of the line, so the polyline
                        // leads into the arc.
                        pathRes.StartPointOfPath = ptList[0].Clone2D();
                        IxtadorPolyline poly = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                        poly.Vertices.AddRange(ptList);
                        PolylineSubpath subPolyLine = new PolylineSubpath(poly);
                        pathRes.SubpathList.Add(subPolyLine);
                        // The true flag is used wherever the arc's start is the tested end, and
                        // false wherever its end is.
                        arcB2 = BreakArcFromAngle(elArcB, tA, true); //given sweep - incremental
                        EllipticalArcSubpath subArcRest = new EllipticalArcSubpath(arcB2);
                        pathRes.SubpathList.Add(subArcRest);
                        // Score is the total length change of line plus arc between before and
                        // after; see PathLineArcDelta.
                        float d = PathLineArcDelta(lnA, elArcB, poly, arcB2);
                        // A candidate must pass the sweep check and beat the best score; otherwise
                        // it is dropped even if it lies within tol.
                        if (AnglesSweepCorrectly(elArcB, arcB2) && d < minLength)
                        {
                            minLength = d;
                            pathTarg = (IxtadorPath)pathRes.Clone();
                        }
                    }
                }
                else if (endA == endSide.Start_Swap)
                {
                    // Start_Swap tests the arc's start against the line's end point, so the
                    // polyline runs from the line's start point to the joint.
                    tempPt = EllipseToPointAtAngle(elArcB, elArcB.StartAngle);
                    dgtoPtB = ptA.DistanceTo(tempPt);
                    dgtoPtA = ptA.DistanceTo(lnA.EndPoint);
                    if (dgtoPtA < tol && dgtoPtB < tol)
                    {
                        pathRes = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        ptList.Add(lnA.StartPoint.Clone2D());
                        ptList.Add(ptA.Clone2D());
                        pathRes.StartPointOfPath = ptList[0].Clone2D();
                        IxtadorPolyline poly = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                        poly.Vertices.AddRange(ptList);
                        PolylineSubpath subPolyLine = new PolylineSubpath(poly);
                        pathRes.SubpathList.Add(subPolyLine);
                        arcB2 = BreakArcFromAngle(elArcB, tA, true); //given sweep - incremental
                        EllipticalArcSubpath subArcRest = new EllipticalArcSubpath(arcB2);
                        pathRes.SubpathList.Add(subArcRest);
                        float d = PathLineArcDelta(lnA, elArcB, poly, arcB2);
                        if (AnglesSweepCorrectly(elArcB, arcB2) && d < minLength)
                        {
                            minLength = d;
                            pathTarg = (IxtadorPath)pathRes.Clone();
                        }
                    }
                }
                else if (endA == endSide.End)
                {
                    // StartAngle + SweepAngle is the arc's end angle; for example, start 0.5 with
                    // sweep -1.0 ends at -0.5.
                    tempPt = EllipseToPointAtAngle(elArcB, elArcB.StartAngle + elArcB.SweepAngle);
                    dgtoPtB = ptA.DistanceTo(tempPt);
                    dgtoPtA = ptA.DistanceTo(lnA.StartPoint);
                    if (dgtoPtA < tol && dgtoPtB < tol)
                    {
                        pathRes = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        ptList.Add(lnA.EndPoint.Clone2D());
                        ptList.Add(ptA.Clone2D());
                        pathRes.StartPointOfPath = ptList[0].Clone2D();
                        IxtadorPolyline poly = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                        poly.Vertices.AddRange(ptList);
                        PolylineSubpath subPolyLine = new PolylineSubpath(poly);
                        pathRes.SubpathList.Add(subPolyLine);
                        // The arc's end is the tested end here, so the false flag is passed.
                        arcB2 = BreakArcFromAngle(elArcB, tA, false); //negate sweep - decremental
                        EllipticalArcSubpath subArcRest = new EllipticalArcSubpath(arcB2);
                        pathRes.SubpathList.Add(subArcRest);
                        float d = PathLineArcDelta(lnA, elArcB, poly, arcB2);
                        if (AnglesSweepCorrectly(elArcB, arcB2) && d < minLength)
                        {
                            minLength = d;
                            pathTarg = (IxtadorPath)pathRes.Clone();
                        }
                    }
                }
                else if (endA == endSide.End_Swap)
                {
                    // End_Swap tests the arc's end against the line's end point, so the polyline
                    // starts from the line's start point.
                    tempPt = EllipseToPointAtAngle(elArcB, elArcB.StartAngle + elArcB.SweepAngle);
                    dgtoPtB = ptA.DistanceTo(tempPt);
                    dgtoPtA = ptA.DistanceTo(lnA.EndPoint);
                    if (dgtoPtA < tol && dgtoPtB < tol)
                    {
                        pathRes = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        ptList.Add(lnA.StartPoint.Clone2D());
                        ptList.Add(ptA.Clone2D());
                        pathRes.StartPointOfPath = ptList[0].Clone2D();
                        IxtadorPolyline poly = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                        poly.Vertices.AddRange(ptList);
                        PolylineSubpath subPolyLine = new PolylineSubpath(poly);
                        pathRes.SubpathList.Add(subPolyLine);
                        arcB2 = BreakArcFromAngle(elArcB, tA, false); //negate sweep - decremental
                        EllipticalArcSubpath subArcRest = new EllipticalArcSubpath(arcB2);
                        pathRes.SubpathList.Add(subArcRest);
                        float d = PathLineArcDelta(lnA, elArcB, poly, arcB2);
                        if (AnglesSweepCorrectly(elArcB, arcB2) && d < minLength)
                        {
                            minLength = d;
                            pathTarg = (IxtadorPath)pathRes.Clone();
                        }
                    }
                }
            }
            // Holds the best-scoring path, or null when no angle was within tol of both ends or
            // every cut failed the sweep check.
            return pathTarg;
        }
        /// <summary>
        /// Same search as LineToArc, but the first shape is a polyline. Only its first segment
        /// (Start, End) or last segment (swap values) is tested against the arc. The joint replaces
        /// that segment's outer vertex, and the other vertices are kept in the result.
        /// </summary>
        private static IxtadorPath PolylineToArc(
           IxtadorPolyline polyA, //target line
           IxtadorEllipticalArc elArcB, //line to be adjusted
           float tol,
           endSide endA)
        {
            List<IxtadorPoint> pts = polyA.Vertices;
            IxtadorPath pathRes = null;
            IxtadorPath pathTarg = null;
            // With fewer than two vertices there is no segment to test, so null is returned.
            if (pts.Count > 1)
            {
                List<float> nearestAngles = new List<float>();
                // A temporary line holding the tested segment, used only for the nearest-point
                // search and the distance checks.
                IxtadorLine lnA = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                if (endA == endSide.Start || endA == endSide.End)
                {
                    // For Start and End, the first segment is used, and lnA.StartPoint is the
                    // polyline's first vertex.
                    lnA.StartPoint.Copy(pts[0]);
                    lnA.EndPoint.Copy(pts[1]);
                }
                else if (endA == endSide.Start_Swap || endA == endSide.End_Swap)
                {
                    // For the swap values, the last segment is used, and lnA.EndPoint is the
                    // polyline's last vertex.
                    lnA.StartPoint.Copy(pts[pts.Count - 2]);
                    lnA.EndPoint.Copy(pts[pts.Count - 1]);
                }
                NearestPointsOnArcToLine(elArcB, lnA, nearestAngles);
                float dgtoPtA = 0;
                float dgtoPtB = 0;
                IxtadorPoint tempPt;
                IxtadorEllipticalArc arcB2;
                List<IxtadorPoint> ptList = new List<IxtadorPoint>();
                // Lowest length change so far; ties keep the earlier candidate.
                float minLength = float.MaxValue;
                for (int i = 0; i < nearestAngles.Count; i++)
                {
                    float tA = nearestAngles[i];
                    IxtadorPoint ptA = EllipseToPointAtAngle(elArcB, tA);
                    ptList.Clear();
                    // ptList is rebuilt from the original vertices on every candidate, so the
                    // removals below do not pile up across iterations.
                    ptList = PointUtil.CreateClone(pts);

                    if (endA == endSide.Start)
                    {
                        // The joint must be within tol of the arc's start and of the polyline's
                        // first vertex.
                        tempPt = EllipseToPointAtAngle(elArcB, elArcB.StartAngle);
                        dgtoPtB = ptA.DistanceTo(tempPt);
                        dgtoPtA = ptA.DistanceTo(lnA.StartPoint);
                        if (dgtoPtA < tol && dgtoPtB < tol)
                        {
                            pathRes = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                            // With vertices P0,P1,P2 this gives P1,P2, then P2,P1, then P2,P1,ptA:
                            // the path starts at the far end, and the joint takes P0's place.
                            ptList.RemoveAt(0);
                            ptList.Reverse();
                            ptList.Add(ptA.Clone2D());
                            pathRes.StartPointOfPath = ptList[0].Clone2D();
                            IxtadorPolyline poly = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                            poly.Vertices.AddRange(ptList);
                            PolylineSubpath subPolyLine = new PolylineSubpath(poly);
                            pathRes.SubpathList.Add(subPolyLine);
                            // The arc's start is the tested end, so the true flag is passed.
                            arcB2 = BreakArcFromAngle(elArcB, tA, true); //given sweep - incremental
                            EllipticalArcSubpath subArcRest = new EllipticalArcSubpath(arcB2);
                            pathRes.SubpathList.Add(subArcRest);
                            // The score compares the whole original polyline, not just its tested
                            // segment, with the rebuilt one, plus the arc's change.
                            float d = PathLineArcDelta(polyA, elArcB, poly, arcB2);
                            if (AnglesSweepCorrectly(elArcB, arcB2) && d < minLength)
                            {
                                minLength = d;
                                pathTarg = (IxtadorPath)pathRes.Clone();
                            }
                        }
                    }
                    else if (endA == endSide.Start_Swap)
                    {
                        // Start_Swap tests the arc's start against the polyline's last vertex.
                        tempPt = EllipseToPointAtAngle(elArcB, elArcB.StartAngle);
                        dgtoPtB = ptA.DistanceTo(tempPt);
                        dgtoPtA = ptA.DistanceTo(lnA.EndPoint);
                        if (dgtoPtA < tol && dgtoPtB < tol)
                        {
                            pathRes = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                            // With P0,P1,P2 this gives P0,P1,ptA: the joint takes P2's place, and
                            // the vertex order is kept.
                            ptList.RemoveAt(ptList.Count - 1);
                            ptList.Add(ptA.Clone2D());
                            pathRes.StartPointOfPath = ptList[0].Clone2D();
                            IxtadorPolyline poly = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                            poly.Vertices.AddRange(ptList);
                            PolylineSubpath subPolyLine = new PolylineSubpath(poly);
                            pathRes.SubpathList.Add(subPolyLine);
                            arcB2 = BreakArcFromAngle(elArcB, tA, true); //given sweep - incremental
                            EllipticalArcSubpath subArcRest = new EllipticalArcSubpath(arcB2);
                            pathRes.SubpathList.Add(subArcRest);
                            float d = PathLineArcDelta(polyA, elArcB, poly, arcB2);
                            if (AnglesSweepCorrectly(elArcB, arcB2) && d < minLength)
                            {
                                minLength = d;
                                pathTarg = (IxtadorPath)pathRes.Clone();
                            }
                        }
                    }
                    else if (endA == endSide.End)
                    {
                        // End tests the arc's end against the polyline's first vertex; the vertex
                        // edit matches the Start branch.
                        tempPt = EllipseToPointAtAngle(elArcB, elArcB.StartAngle + elArcB.SweepAngle);
                        dgtoPtB = ptA.DistanceTo(tempPt);
                        dgtoPtA = ptA.DistanceTo(lnA.StartPoint);
                        if (dgtoPtA < tol && dgtoPtB < tol)
                        {
                            pathRes = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                            ptList.RemoveAt(0);
                            ptList.Reverse();
                            ptList.Add(ptA.Clone2D());
                            pathRes.StartPointOfPath = ptList[0].Clone2D();
                            IxtadorPolyline poly = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                            poly.Vertices.AddRange(ptList);
                            PolylineSubpath subPolyLine = new PolylineSubpath(poly);
                            pathRes.SubpathList.Add(subPolyLine);
                            // The arc's end is the tested end, so the false flag is passed.
                            arcB2 = BreakArcFromAngle(elArcB, tA, false); //negate sweep - decremental
                            EllipticalArcSubpath subArcRest = new EllipticalArcSubpath(arcB2);
                            pathRes.SubpathList.Add(subArcRest);
                            float d = PathLineArcDelta(polyA, elArcB, poly, arcB2);
                            if (AnglesSweepCorrectly(elArcB, arcB2) && d < minLength)
                            {
                                minLength = d;
                                pathTarg = (IxtadorPath)pathRes.Clone();
                            }
                        }
                    }
                    else if (endA == endSide.End_Swap)
                    {
                        // End_Swap tests the arc's end against the polyline's last vertex; the
                        // vertex edit matches the Start_Swap branch.
                        tempPt = EllipseToPointAtAngle(elArcB, elArcB.StartAngle + elArcB.SweepAngle);
                        dgtoPtB = ptA.DistanceTo(tempPt);
                        dgtoPtA = ptA.DistanceTo(lnA.EndPoint);
                        if (dgtoPtA < tol && dgtoPtB < tol)
                        {
                            pathRes = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                            ptList.RemoveAt(ptList.Count - 1);
                            ptList.Add(ptA.Clone2D());
                            pathRes.StartPointOfPath = ptList[0].Clone2D();
                            IxtadorPolyline poly = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                            poly.Vertices.AddRange(ptList);
                            PolylineSubpath subPolyLine = new PolylineSubpath(poly);
                            pathRes.SubpathList.Add(subPolyLine);
                            arcB2 = BreakArcFromAngle(elArcB, tA, false); //negate sweep - decremental
                            EllipticalArcSubpath subArcRest = new EllipticalArcSubpath(arcB2);
                            pathRes.SubpathList.Add(subArcRest);
                            float d = PathLineArcDelta(polyA, elArcB, poly, arcB2);
                            if (AnglesSweepCorrectly(elArcB, arcB2) && d < minLength)
                            {
                                minLength = d;
                                pathTarg = (IxtadorPath)pathRes.Clone();
                            }
                        }
                    }
                }
            }
            // Null when no candidate passed, or when the polyline had fewer than two vertices.
            return pathTarg;
        }
        /// <summary>
        /// Joins two arcs at a common point. Each candidate angle on arcA gives a point, and the
        /// nearest angle on arcB to that point gives arcB's cut. Start tests both starts,
        /// Start_Swap tests arcA's end and arcB's start, End tests arcA's start and arcB's end, and
        /// End_Swap tests both ends. The path is arcA's cut piece reversed, then arcB's cut piece.
        /// The candidate with the lowest length change that passes the sweep check on both arcs is
        /// returned, or null if none does.
        /// </summary>
        private static IxtadorPath ArcToArc(
            IxtadorEllipticalArc arcA, //target line
            IxtadorEllipticalArc arcB, //line to be adjusted
            float tol,
            endSide end)
        {
            List<float> nearestAngles = new List<float>();
            // Candidate angles are found on arcA; arcB's matching angle is found separately for
            // each one.
            NearestPointsOnArcToArc(arcA, arcB, nearestAngles);
            float dgtoPtA = 0;
            float dgtoPtB = 0;
            IxtadorEllipticalArc arcATemp;
            IxtadorEllipticalArc arcA2 = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            IxtadorEllipticalArc arcB2 = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            IxtadorPath pathRes = null;
            IxtadorPath pathTarg = null;
            float minLength = float.MaxValue;
            for (int i = 0; i < nearestAngles.Count; i++)
            {
                float tA = nearestAngles[i];
                IxtadorPoint ptACr = EllipseToPointAtAngle(arcA, tA);
                // tB is arcB's angle nearest to the candidate point, so the two cuts can differ in
                // angle but land at nearby points.
                float tB = NearestPointOnArcToPoint(arcB, ptACr);
                if (end == endSide.Start)
                {
                    // Both arcs' start points must be within tol of the candidate point.
                    IxtadorPoint ptAStart = EllipseToPointAtAngle(arcA, arcA.StartAngle);
                    IxtadorPoint ptBStart = EllipseToPointAtAngle(arcB, arcB.StartAngle);
                    dgtoPtA = ptACr.DistanceTo(ptAStart);
                    dgtoPtB = ptACr.DistanceTo(ptBStart);
                    if (dgtoPtA < tol && dgtoPtB < tol)
                    {
                        pathRes = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        // For arcA, true is passed where its start is the tested end and false
                        // where its end is; the same rule holds for arcB's flag.
                        arcATemp = BreakArcFromAngle(arcA, tA, true); //given sweep 
                        arcA2 = (IxtadorEllipticalArc)arcATemp.Clone();
                        // Reverse the cut piece by starting at its old end angle and negating the
                        // sweep, so it traces the same curve the other way; start 0.2 with sweep
                        // 1.0 becomes start 1.2 with sweep -1.0.
                        arcA2.StartAngle = arcATemp.StartAngle + arcATemp.SweepAngle;
                        arcA2.SweepAngle = -arcATemp.SweepAngle;
                        // The path starts where the reversed piece starts.
                        pathRes.StartPointOfPath = EllipseToPointAtAngle(arcA2, arcA2.StartAngle).Clone2D();
                        EllipticalArcSubpath subArc1 = new EllipticalArcSubpath(arcA2);
                        pathRes.SubpathList.Add(subArc1);
                        // arcB's start is the tested end, so its cut uses the true flag.
                        arcB2 = BreakArcFromAngle(arcB, tB, true);
                        EllipticalArcSubpath subArc2 = new EllipticalArcSubpath(arcB2);
                        pathRes.SubpathList.Add(subArc2);
                        // Score is the length change of arcA plus that of arcB.
                        float d = PathLineArcDelta(arcA, arcB, arcA2, arcB2);
                        // Both arcs must pass the sweep check. When arcA2's sweep sign differs
                        // from arcA's, AnglesSweepCorrectly still compares their sizes by adding
                        // the two sweeps.
                        if (AnglesSweepCorrectly(arcA, arcA2) && AnglesSweepCorrectly(arcB, arcB2) && d < minLength)
                        {
                            minLength = d;
                            pathTarg = (IxtadorPath)pathRes.Clone();
                        }
                    }
                }
                else if (end == endSide.Start_Swap)
                {
                    // Start_Swap tests arcA's end point and arcB's start point.
                    IxtadorPoint ptAEnd = EllipseToPointAtAngle(arcA, arcA.StartAngle + arcA.SweepAngle);
                    IxtadorPoint ptBStart = EllipseToPointAtAngle(arcB, arcB.StartAngle);
                    dgtoPtA = ptACr.DistanceTo(ptAEnd);
                    dgtoPtB = ptACr.DistanceTo(ptBStart);
                    if (dgtoPtA < tol && dgtoPtB < tol)
                    {
                        pathRes = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        // arcA's end is the tested end, so its cut uses the false flag; the
                        // reversal below is the same in every branch.
                        arcATemp = BreakArcFromAngle(arcA, tA, false);
                        arcA2 = (IxtadorEllipticalArc)arcATemp.Clone();
                        arcA2.StartAngle = arcATemp.StartAngle + arcATemp.SweepAngle;
                        arcA2.SweepAngle = -arcATemp.SweepAngle;
                        pathRes.StartPointOfPath = EllipseToPointAtAngle(arcA2, arcA2.StartAngle).Clone2D();
                        EllipticalArcSubpath subArc1 = new EllipticalArcSubpath(arcA2);
                        pathRes.SubpathList.Add(subArc1);
                        arcB2 = BreakArcFromAngle(arcB, tB, true);
                        EllipticalArcSubpath subArc2 = new EllipticalArcSubpath(arcB2);
                        pathRes.SubpathList.Add(subArc2);
                        float d = PathLineArcDelta(arcA, arcB, arcA2, arcB2);
                        if (AnglesSweepCorrectly(arcA, arcA2) && AnglesSweepCorrectly(arcB, arcB2) && d < minLength)
                        {
                            minLength = d;
                            pathTarg = (IxtadorPath)pathRes.Clone();
                        }
                    }
                }
                else if (end == endSide.End)
                {
                    // End tests arcA's start point and arcB's end point.
                    IxtadorPoint ptAStart = EllipseToPointAtAngle(arcA, arcA.StartAngle);
                    IxtadorPoint ptBEnd = EllipseToPointAtAngle(arcB, arcB.StartAngle + arcB.SweepAngle);
                    dgtoPtA = ptACr.DistanceTo(ptAStart);
                    dgtoPtB = ptACr.DistanceTo(ptBEnd);
                    if (dgtoPtA < tol && dgtoPtB < tol)
                    {
                        pathRes = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        arcATemp = BreakArcFromAngle(arcA, tA, true);
                        arcA2 = (IxtadorEllipticalArc)arcATemp.Clone();
                        arcA2.StartAngle = arcATemp.StartAngle + arcATemp.SweepAngle;
                        arcA2.SweepAngle = -arcATemp.SweepAngle;
                        pathRes.StartPointOfPath = EllipseToPointAtAngle(arcA2, arcA2.StartAngle).Clone2D();
                        EllipticalArcSubpath subArc1 = new EllipticalArcSubpath(arcA2);
                        pathRes.SubpathList.Add(subArc1);
                        // arcB's end is the tested end, so its cut uses the false flag.
                        arcB2 = BreakArcFromAngle(arcB, tB, false);
                        EllipticalArcSubpath subArc2 = new EllipticalArcSubpath(arcB2);
                        pathRes.SubpathList.Add(subArc2);
                        float d = PathLineArcDelta(arcA, arcB, arcA2, arcB2);
                        if (AnglesSweepCorrectly(arcA, arcA2) && AnglesSweepCorrectly(arcB, arcB2) && d < minLength)
                        {
                            minLength = d;
                            pathTarg = (IxtadorPath)pathRes.Clone(); 
                        }
                    }
                }
                else if (end == endSide.End_Swap)
                {
                    // End_Swap tests the end points of both arcs, so both cuts use the false flag.
                    IxtadorPoint ptAEnd = EllipseToPointAtAngle(arcA, arcA.StartAngle + arcA.SweepAngle);
                    IxtadorPoint ptBEnd = EllipseToPointAtAngle(arcB, arcB.StartAngle + arcB.SweepAngle);
                    dgtoPtA = ptACr.DistanceTo(ptAEnd);
                    dgtoPtB = ptACr.DistanceTo(ptBEnd);
                    if (dgtoPtA < tol && dgtoPtB < tol)
                    {
                        pathRes = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        arcATemp = BreakArcFromAngle(arcA, tA, false);
                        arcA2 = (IxtadorEllipticalArc)arcATemp.Clone();
                        arcA2.StartAngle = arcATemp.StartAngle + arcATemp.SweepAngle;
                        arcA2.SweepAngle = -arcATemp.SweepAngle;
                        pathRes.StartPointOfPath = EllipseToPointAtAngle(arcA2, arcA2.StartAngle).Clone2D();
                        EllipticalArcSubpath subArc1 = new EllipticalArcSubpath(arcA2);
                        pathRes.SubpathList.Add(subArc1);
                        arcB2 = BreakArcFromAngle(arcB, tB, false);
                        EllipticalArcSubpath subArc2 = new EllipticalArcSubpath(arcB2);
                        pathRes.SubpathList.Add(subArc2);
                        float d = PathLineArcDelta(arcA, arcB, arcA2, arcB2);
                        if (AnglesSweepCorrectly(arcA, arcA2) && AnglesSweepCorrectly(arcB, arcB2) && d < minLength)
                        {
                            minLength = d;
                            pathTarg = (IxtadorPath)pathRes.Clone(); 
                        }
                    }
                }
            }
            // Null when no candidate was near both chosen ends or none passed both sweep checks.
            return pathTarg;
        }
        /// <summary>
        /// Scores a candidate by how much the two shapes' lengths changed, as |lengthA - lengthA2|
        /// + |lengthB - lengthB2|. For example, a line of 10 rebuilt as a polyline of 10.5 and an
        /// arc of 20 cut to 18 scores 0.5 + 2 = 2.5; callers keep the lowest score. The absolute
        /// values stop a lengthening of one shape from cancelling a shortening of the other.
        /// </summary>
        private static float PathLineArcDelta(
            IxtadorShape shapeA,
            IxtadorShape shapeB,
            IxtadorShape shapeA2,
            IxtadorShape shapeB2)
        {
            float lengthA = PathTextUtil.FindLengthOfShape(shapeA);
            float lengthA2 = PathTextUtil.FindLengthOfShape(shapeA2);
            float lengthB = PathTextUtil.FindLengthOfShape(shapeB);
            float lengthB2 = PathTextUtil.FindLengthOfShape(shapeB2);
            float delta = (float)Math.Abs(lengthA - lengthA2) + (float)Math.Abs(lengthB - lengthB2);
            return delta;
        }
        /// <summary>
        /// Checks that a cut arc's sweep size stays within π/2 (about 1.5708) of the original's,
        /// regardless of direction. In both branches, |diff| equals the difference of the absolute
        /// sweeps. For example, orig 1.0 and new -0.9 give 0.1 and pass, while orig 3.0 and new 1.0
        /// give 2.0 and fail.
        /// </summary>
        private static bool AnglesSweepCorrectly(
            IxtadorEllipticalArc arcOrig,
            IxtadorEllipticalArc arcNew)
        {
            bool correct = true;
            float diff = 0f;
            // A sweep of zero is counted with the non-negative sweeps.
            if ((arcOrig.SweepAngle >= 0f && arcNew.SweepAngle >= 0f) || (arcOrig.SweepAngle < 0f && arcNew.SweepAngle < 0f))
            {
                diff = arcNew.SweepAngle - arcOrig.SweepAngle;
            }
            else
            {
                // With opposite signs, adding the sweeps gives the same size difference that
                // subtracting gives when the signs match.
                diff = arcNew.SweepAngle + arcOrig.SweepAngle;
            }
            // The test is strict, so a difference of exactly π/2 still passes.
            if (Math.Abs(diff) > Math.PI / 2)
            {
                correct = false;
            }
            return correct;
        }
#endregion
#region Path To Shape Closests
        /// <summary>
        /// Fits a line to one end of a path. Start and Start_Swap work on the first subpath, and
        /// End and End_Swap work on the last. A polyline subpath goes to PolylineToPolyline and an
        /// elliptical arc subpath goes to LineToArc, each with the same endSide value, and the
        /// result is written into a copy of the path. Returns null when the path has no subpaths,
        /// the chosen subpath is of another type, or the fit fails.
        /// </summary>
        private static IxtadorPath GapClosePath(
            IxtadorLine line,
            IxtadorPath pathSurround,
            float tol,
            endSide ePath)
        {
            IxtadorPath pathRes = null;
            IList<Subpath> subs = pathSurround.SubpathList;
            // An empty subpath list skips all branches, leaving null.
            if (subs.Count > 0)
            {
                if (ePath == endSide.Start)
                {
                    if (subs[0].SubpathType == SubpathType.Polyline)
                    {
                        // GetSubpathShape's result is cast by the SubpathType checked just above.
                        IxtadorPolyline polyA = (IxtadorPolyline)GetSubpathShape(pathSurround, 0);
                        IxtadorPolyline polyRes = PolylineToPolyline(line, polyA, tol, endSide.Start);
                        // A null or empty polyline means no fit, and pathRes stays null.
                        if (polyRes != null && polyRes.Vertices.Count > 0)
                        {
                            // The copy's first subpath takes the new polyline, and the path start
                            // moves to its first vertex so both agree.
                            pathRes = (IxtadorPath)pathSurround.Clone();
                            pathRes.StartPointOfPath = polyRes.Vertices[0].Clone2D();
                            pathRes.SubpathList[0].SetShape(polyRes);
                        }
                    }
                    else if (subs[0].SubpathType == SubpathType.EllipticalArc)
                    {
                        IxtadorEllipticalArc arc = (IxtadorEllipticalArc)GetSubpathShape(pathSurround, 0);
                        // LineToArc returns a path of two subpaths: the polyline, then the cut
                        // arc.
                        IxtadorPath resPath = LineToArc(line, arc, tol, endSide.Start);
                        if (resPath != null)
                        {
                            pathRes = (IxtadorPath)pathSurround.Clone();
                            // The arc subpath is removed and LineToArc's two subpaths are inserted
                            // in its place, so later subpaths follow the cut arc.
                            pathRes.SubpathList.RemoveAt(0);
                            pathRes.StartPointOfPath = resPath.StartPointOfPath.Clone2D();
                            pathRes.InsertSubpaths(0, resPath.SubpathList);
                        }
                    }
                }
                else if (ePath == endSide.End)
                {
                    // End and End_Swap work on the last subpath of the original path.
                    if (subs[subs.Count - 1].SubpathType == SubpathType.Polyline)
                    {
                        IxtadorPolyline polyA = (IxtadorPolyline)GetSubpathShape(pathSurround, subs.Count - 1);
                        IxtadorPolyline polyRes = PolylineToPolyline(line, polyA, tol, endSide.End);
                        if (polyRes != null && polyRes.Vertices.Count > 0)
                        {
                            // The End cases make their copy through ClonePathWithoutClosed rather
                            // than Clone, and the new polyline then goes into subpath 0 of that
                            // copy.
                            pathRes = ClonePathWithoutClosed(pathSurround);
                            pathRes.StartPointOfPath = polyRes.Vertices[0].Clone2D();
                            pathRes.SubpathList[0].SetShape(polyRes);
                        }
                    }
                    else if (subs[subs.Count - 1].SubpathType == SubpathType.EllipticalArc)
                    {
                        IxtadorEllipticalArc arc = (IxtadorEllipticalArc)GetSubpathShape(pathSurround, subs.Count - 1);
                        // The arc result from LineToArc is inserted at index 0 of the copy, after
                        // subpath 0 is removed.
                        IxtadorPath resPath = LineToArc(line, arc, tol, endSide.End);
                        if (resPath != null)
                        {
                            pathRes = ClonePathWithoutClosed(pathSurround);
                            pathRes.StartPointOfPath = resPath.StartPointOfPath.Clone2D();
                            pathRes.SubpathList.RemoveAt(0);
                            pathRes.InsertSubpaths(0, resPath.SubpathList);
                        }
                    }
                }
                else if (ePath == endSide.Start_Swap)
                {
                    // Start_Swap works on the first subpath, like Start, but passes Start_Swap so
                    // the line's end point is tested.
                    if (subs[0].SubpathType == SubpathType.Polyline)
                    {
                        IxtadorPolyline polyA = (IxtadorPolyline)GetSubpathShape(pathSurround, 0);
                        IxtadorPolyline polyRes = PolylineToPolyline(line, polyA, tol, endSide.Start_Swap);
                        if (polyRes != null && polyRes.Vertices.Count > 0)
                        {
                            pathRes = (IxtadorPath)pathSurround.Clone();
                            pathRes.StartPointOfPath = polyRes.Vertices[0].Clone2D();
                            pathRes.SubpathList[0].SetShape(polyRes);
                        }
                    }
                    else if (subs[0].SubpathType == SubpathType.EllipticalArc)
                    {
                        IxtadorEllipticalArc arc = (IxtadorEllipticalArc)GetSubpathShape(pathSurround, 0);
                        IxtadorPath resPath = LineToArc(line, arc, tol, endSide.Start_Swap);
                        if (resPath != null)
                        {
                            pathRes = (IxtadorPath)pathSurround.Clone();
                            pathRes.SubpathList.RemoveAt(0);
                            pathRes.StartPointOfPath = resPath.StartPointOfPath.Clone2D();
                            pathRes.InsertSubpaths(0, resPath.SubpathList);
                        }
                    }
                }
                else if (ePath == endSide.End_Swap)
                {
                    // End_Swap works on the last subpath, like End, but passes End_Swap on to the
                    // fitting call.
                    if (subs[subs.Count - 1].SubpathType == SubpathType.Polyline)
                    {
                        IxtadorPolyline polyA = (IxtadorPolyline)GetSubpathShape(pathSurround, subs.Count - 1);
                        IxtadorPolyline polyRes = PolylineToPolyline(line, polyA, tol, endSide.End_Swap);
                        if (polyRes != null && polyRes.Vertices.Count > 0)
                        {
                            pathRes = ClonePathWithoutClosed(pathSurround);
                            pathRes.StartPointOfPath = polyRes.Vertices[0].Clone2D();
                            pathRes.SubpathList[0].SetShape(polyRes);
                        }
                    }
                    else if (subs[subs.Count - 1].SubpathType == SubpathType.EllipticalArc)
                    {
                        IxtadorEllipticalArc arc = (IxtadorEllipticalArc)GetSubpathShape(pathSurround, subs.Count - 1);
                        IxtadorPath resPath = LineToArc(line, arc, tol, endSide.End_Swap);
                        if (resPath != null)
                        {
                            pathRes = ClonePathWithoutClosed(pathSurround);
                            pathRes.StartPointOfPath = resPath.StartPointOfPath.Clone2D();
                            pathRes.SubpathList.RemoveAt(0);
                            pathRes.InsertSubpaths(0, resPath.SubpathList);
                        }
                    }
                }
            }
            // Null unless the chosen end subpath was a polyline or an arc and its fit succeeded.
            return pathRes;
        }  
#endregion 
        }
}
