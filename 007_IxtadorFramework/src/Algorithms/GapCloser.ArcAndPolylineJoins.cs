/*
 * Joins pairs of open shapes into one continuous shape: an elliptical arc with a Bezier path, two
 * elliptical arcs, a line with a polyline, or two polylines. The ends that meet depend on a
 * bounding corner or a GapOption. Arc end points come from ConvertPolarCoordinateToXY, which
 * evaluates each arc at StartAngle and at StartAngle + SweepAngle. CloseGapBetweenEllipses maps
 * the corner to a GapOption. For ExtendOrTrim and ShiftOneEnd it tries
 * CloseGapBetweenEllipsesByIntersection, then CloseGapBetweenEllipsesByExtension, and builds a
 * straight-connector path only when both return null; JoinWithLine builds that path directly.
 * CloseGapBetweenPolylines turns one end segment of the first polyline into a temporary line, lets
 * CloseGapBetweenLineAndPolyline trim or join it against the second polyline, then puts the rest
 * of the first polyline back in front.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Util;
using Ixtador.Framework.Factory;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// A class for providing closing gap between various 
    /// shapes.
    /// </summary>
    public sealed partial class GapCloser
    {
        /// <summary>
        /// Closing a gap between an ellipse and a Bezier Curve path
        /// at a certain corner of the bounding rectangle of the 
        /// ellipse.
        /// </summary>
        /// <remarks>
        /// The Bounding rectangle has 4 corners (TopLeft, TopRight, 
        /// BottomLeft, and BottomRight).
        /// </remarks>
        /// <param name="ellipticalArc">An ellipse or elliptical arc.</param>
        /// <param name="path">A Bezier curve-based path.</param>
        /// <param name="boundingCorner">A bounding corner (TopLeft, TopRight, 
        /// BottomLeft, BottomRight).</param>
        /// <param name="option">A margin option that will decide how this can be done.</param>
        private static IxtadorShape CloseGapBetweenEllipseAndBezierPath(IxtadorEllipticalArc ellipticalArc, IxtadorBezierPath path,
                                     EffectiveCorner boundingCorner, ClosingOption option)
        {
            // Stays null, and is returned as null, when the path has no control points or the
            // option is not JoinWithLine, ExtendOrTrim or ShiftOneEnd. Those three options are
            // handled identically. Every corner builds the same three pieces (the Bezier segments,
            // one straight connector, a clone of the arc); only their order and the path's
            // direction change.
            IxtadorPath resultVector = null;
            IList<IxtadorPoint> tmpPList = path.ControlPoints;
            List<IxtadorPoint> tmpList;

            // Both arc end points are computed from the angles rather than read from the arc. The
            // top corners connect the path to the arc's start point; the bottom corners connect
            // the arc's end point to the path.
            IxtadorPoint startPoint =
                GapCloser.ConvertPolarCoordinateToXY(ellipticalArc, ellipticalArc.StartAngle); // The start point of the ellipse
            IxtadorPoint endPoint = GapCloser.ConvertPolarCoordinateToXY(
                ellipticalArc, ellipticalArc.StartAngle + ellipticalArc.SweepAngle); // The end point of the ellipse

            // Besides the null result for an empty list, this check keeps tmpList[0] and
            // tmpList[Count - 1] in range for the code below.
            if (tmpPList.Count > 0)
            {
                // p1 to p4 hold one cubic segment at a time; tmpPList2 receives the two points of
                // the straight connector.
                IxtadorPoint p1, p2, p3, p4;
                List<IxtadorPoint> tmpPList2 = new List<IxtadorPoint>();

                if (boundingCorner == EffectiveCorner.TopLeft)
                {
                    if ((option == ClosingOption.JoinWithLine) ||
                        (option == ClosingOption.ExtendOrTrim) ||
                        (option == ClosingOption.ShiftOneEnd))
                    {
                        resultVector = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        tmpList = PointUtil.CreateClone(tmpPList);
                        // The list returned by PointUtil.CreateClone is reversed, not
                        // ControlPoints itself, so the path is drawn from its last control point
                        // back to its first. Its original first point then meets the arc's start.
                        // Example with control points A, B, C, D: the segment built is D, C, B, A
                        // and the connector runs from A to the arc's start.
                        tmpList.Reverse();
                        // Control points are read as consecutive cubic segments that share end
                        // points, stepping by three. With 7 points, i takes 0 and 3, giving
                        // segments 0-3 and 3-6, and the same point object is p4 of one segment and
                        // p1 of the next. Points after the last full group of four are not turned
                        // into a curve.
                        for (int i = 0; i < tmpList.Count - 3; i += 3)
                        {
                            p1 = tmpList[i];
                            p2 = tmpList[i + 1];
                            p3 = tmpList[i + 2];
                            p4 = tmpList[i + 3];
                            BezierSubpath sp = new BezierSubpath(p1, p2, p3, p4);
                            resultVector.SubpathList.Add(sp);
                        }

                        // The path begins at the first point of the list, the connector goes from
                        // the last point of the list to the arc's start, and the arc follows, so
                        // the pieces are drawn end to end.
                        resultVector.StartPointOfPath = tmpList[0].Clone2D();
                        tmpPList2.Add(tmpList[tmpList.Count - 1].Clone2D());
                        tmpPList2.Add(startPoint.Clone2D());
                        PolylineSubpath lineSubpath = new PolylineSubpath(tmpPList2);
                        resultVector.SubpathList.Add(lineSubpath);
                        EllipticalArcSubpath ellipticalArcSubpath =
                            new EllipticalArcSubpath((IxtadorEllipticalArc)ellipticalArc.Clone());
                        resultVector.SubpathList.Add(ellipticalArcSubpath);
                    }
                }
                else if (boundingCorner == EffectiveCorner.TopRight)
                {
                    if ((option == ClosingOption.JoinWithLine) ||
                        (option == ClosingOption.ExtendOrTrim) ||
                        (option == ClosingOption.ShiftOneEnd))
                    {
                        resultVector = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        // No reversal here: the path keeps its own direction, starting at its
                        // first control point, and its last control point is joined to the arc's
                        // start.
                        tmpList = PointUtil.CreateClone(tmpPList);
                        for (int i = 0; i < tmpList.Count - 3; i += 3)
                        {
                            p1 = tmpList[i];
                            p2 = tmpList[i + 1];
                            p3 = tmpList[i + 2];
                            p4 = tmpList[i + 3];
                            BezierSubpath sp = new BezierSubpath(p1, p2, p3, p4);
                            resultVector.SubpathList.Add(sp);
                        }

                        resultVector.StartPointOfPath = tmpList[0].Clone2D();
                        tmpPList2.Add(tmpList[tmpList.Count - 1].Clone2D());
                        tmpPList2.Add(startPoint.Clone2D());
                        PolylineSubpath lineSubpath = new PolylineSubpath(tmpPList2);
                        resultVector.SubpathList.Add(lineSubpath);
                        EllipticalArcSubpath ellipticalArcSubpath =
                            new EllipticalArcSubpath((IxtadorEllipticalArc)ellipticalArc.Clone());
                        resultVector.SubpathList.Add(ellipticalArcSubpath);
                    }
                }
                else if (boundingCorner == EffectiveCorner.BottomLeft)
                {
                    if ((option == ClosingOption.JoinWithLine) ||
                        (option == ClosingOption.ExtendOrTrim) ||
                        (option == ClosingOption.ShiftOneEnd))
                    {
                        resultVector = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        // For the bottom corners the arc comes first. The path starts at the arc's
                        // start point and draws the arc; a connector then runs from the arc's end
                        // point to the path's first control point, and the Bezier segments follow
                        // in their stored order.
                        resultVector.StartPointOfPath = startPoint.Clone2D();
                        EllipticalArcSubpath ellipticalArcSubpath =
                            new EllipticalArcSubpath((IxtadorEllipticalArc)ellipticalArc.Clone());
                        resultVector.SubpathList.Add(ellipticalArcSubpath);
                        tmpList = PointUtil.CreateClone(tmpPList);
                        tmpPList2.Add(endPoint.Clone2D());
                        tmpPList2.Add(tmpList[0].Clone2D());
                        PolylineSubpath lineSubpath = new PolylineSubpath(tmpPList2);
                        resultVector.SubpathList.Add(lineSubpath);
                        for (int i = 0; i < tmpList.Count - 3; i += 3)
                        {
                            p1 = tmpList[i];
                            p2 = tmpList[i + 1];
                            p3 = tmpList[i + 2];
                            p4 = tmpList[i + 3];
                            BezierSubpath sp = new BezierSubpath(p1, p2, p3, p4);
                            resultVector.SubpathList.Add(sp);
                        }
                    }
                }
                else if (boundingCorner == EffectiveCorner.BottomRight)
                {
                    if ((option == ClosingOption.JoinWithLine) ||
                        (option == ClosingOption.ExtendOrTrim) ||
                        (option == ClosingOption.ShiftOneEnd))
                    {
                        resultVector = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        resultVector.StartPointOfPath = startPoint.Clone2D();
                        EllipticalArcSubpath ellipticalArcSubpath =
                            new EllipticalArcSubpath((IxtadorEllipticalArc)ellipticalArc.Clone());
                        resultVector.SubpathList.Add(ellipticalArcSubpath);
                        tmpList = PointUtil.CreateClone(tmpPList);
                        // Reversed so the connector from the arc's end meets the path's last
                        // control point and the Bezier segments are then drawn from last to first.
                        tmpList.Reverse();
                        tmpPList2.Add(endPoint.Clone2D());
                        tmpPList2.Add(tmpList[0].Clone2D());
                        PolylineSubpath lineSubpath = new PolylineSubpath(tmpPList2);
                        resultVector.SubpathList.Add(lineSubpath);
                        for (int i = 0; i < tmpList.Count - 3; i += 3)
                        {
                            p1 = tmpList[i];
                            p2 = tmpList[i + 1];
                            p3 = tmpList[i + 2];
                            p4 = tmpList[i + 3];
                            BezierSubpath sp = new BezierSubpath(p1, p2, p3, p4);
                            resultVector.SubpathList.Add(sp);
                        }
                    }
                }
            }

            return resultVector;
        }

        /// <summary>
        /// Closing a gap between two ellipses at certain corners of
        /// the bounding rectangles of the ellipses.
        /// </summary>
        /// <remarks>
        /// The Bounding rectangle has 4 corners (TopLeft, TopRight, 
        /// BottomLeft, and BottomRight).
        /// </remarks>
        /// <param name="ellipticalArc1">A first ellipse or elliptical arc.</param>
        /// <param name="ellipticalArc2">A second ellipse or elliptical arc.</param>
        /// <param name="boundingCorner">A bounding corner (TopLeft, TopRight, 
        /// BottomLeft, BottomRight).</param>
        /// <param name="lookForwardLength">This parameter determines how far the algorithm 
        /// search for the margin.</param>
        /// <param name="option">A margin option that will decide how this can be done.</param>
        private static IxtadorShape CloseGapBetweenEllipses(IxtadorEllipticalArc ellipticalArc1, IxtadorEllipticalArc ellipticalArc2,
                                     EffectiveCorner boundingCorner, float lookForwardLength, ClosingOption option)
        {
            // resultShape holds what the intersection or extension helper returns; resultVector
            // holds the connector path. Only one is returned, and resultShape wins when both could
            // be set.
            IxtadorShape resultShape = null;
            IxtadorPath resultVector = null;
            // All four end points are computed up front; each corner's connector path uses three
            // of them.
            IxtadorPoint startPoint1 = GapCloser.ConvertPolarCoordinateToXY(
                ellipticalArc1, ellipticalArc1.StartAngle);
            IxtadorPoint endPoint1 = GapCloser.ConvertPolarCoordinateToXY(
                ellipticalArc1, ellipticalArc1.StartAngle + ellipticalArc1.SweepAngle);
            IxtadorPoint startPoint2 = GapCloser.ConvertPolarCoordinateToXY(
                ellipticalArc2, ellipticalArc2.StartAngle);
            IxtadorPoint endPoint2 = GapCloser.ConvertPolarCoordinateToXY(
                ellipticalArc2, ellipticalArc2.StartAngle + ellipticalArc2.SweepAngle);

            // Shared by whichever corner branch runs; that branch fills them once with the two
            // connector points and the three subpaths before handing the subpaths to AddSubpaths.
            List<IxtadorPoint> points = new List<IxtadorPoint>();
            List<Subpath> subpaths = new List<Subpath>();

            // The corner selects which ends meet and the GapOption passed to both helpers. TopLeft
            // joins the two start points, TopRight joins arc1's start to arc2's end, BottomLeft
            // joins arc1's end to arc2's start, and BottomRight joins the two end points.
            if (boundingCorner == EffectiveCorner.TopLeft)
            {
                // ExtendOrTrim first
                if ((option == ClosingOption.ExtendOrTrim) ||
                    (option == ClosingOption.ShiftOneEnd))
                {
                    resultShape = CloseGapBetweenEllipsesByIntersection(ellipticalArc1, ellipticalArc2,
                        lookForwardLength, GapOption.GapBetweenLineStartAndPolylineStart);
                }

                // ExtendOrTrim second
                if ((option == ClosingOption.ExtendOrTrim) ||
                    (option == ClosingOption.ShiftOneEnd))
                {
                    // Extension is tried only when the intersection helper returned null, so a
                    // shape from intersection is kept over one from extension.
                    if (resultShape == null)
                    {
                        resultShape = CloseGapBetweenEllipsesByExtension(ellipticalArc1, ellipticalArc2,
                            lookForwardLength, GapOption.GapBetweenLineStartAndPolylineStart);
                    }
                }

                // JoinWithLine
                if ((option == ClosingOption.JoinWithLine) ||
                    (((option == ClosingOption.ShiftOneEnd) ||
                    (option == ClosingOption.ExtendOrTrim)) && (resultShape == null)))
                {
                    // Reached for JoinWithLine directly, or for ExtendOrTrim and ShiftOneEnd when
                    // neither helper produced a shape.
                    resultVector = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                    resultVector.StartPointOfPath = endPoint1.Clone2D();
                    // To join the two start points in one continuous path, arc1 is drawn
                    // backwards. Its clone starts at the old end angle and its sweep is negated,
                    // so it covers the same points from end to start. Example: start 0 and sweep
                    // π/2 become start π/2 and sweep −π/2. The path thus begins at endPoint1,
                    // reaches startPoint1, crosses to startPoint2 and follows arc2 forward.
                    IxtadorEllipticalArc reversedEllipticalArc1 = (IxtadorEllipticalArc)ellipticalArc1.Clone();
                    reversedEllipticalArc1.StartAngle = ellipticalArc1.StartAngle + ellipticalArc1.SweepAngle;
                    reversedEllipticalArc1.SweepAngle = -ellipticalArc1.SweepAngle;
                    EllipticalArcSubpath ellipticalArcSubpath =
                        new EllipticalArcSubpath(reversedEllipticalArc1);
                    subpaths.Add(ellipticalArcSubpath);
                    points.Add(startPoint1.Clone2D());
                    points.Add(startPoint2.Clone2D());
                    PolylineSubpath lineSubpath = new PolylineSubpath(points);
                    subpaths.Add(lineSubpath);
                    EllipticalArcSubpath ellipticalArc2Subpath =
                        new EllipticalArcSubpath((IxtadorEllipticalArc)ellipticalArc2.Clone());
                    subpaths.Add(ellipticalArc2Subpath);
                    resultVector.AddSubpaths(subpaths);
                }
            }
            else if (boundingCorner == EffectiveCorner.TopRight)
            {
                if ((option == ClosingOption.ExtendOrTrim) ||
                    (option == ClosingOption.ShiftOneEnd))
                {
                    resultShape = CloseGapBetweenEllipsesByIntersection(ellipticalArc1, ellipticalArc2,
                        lookForwardLength, GapOption.GapBetweenLineStartAndPolylineEnd);
                }

                if ((option == ClosingOption.ExtendOrTrim) ||
                    (option == ClosingOption.ShiftOneEnd))
                {
                    if (resultShape == null)
                    {
                        resultShape = CloseGapBetweenEllipsesByExtension(ellipticalArc1, ellipticalArc2,
                            lookForwardLength, GapOption.GapBetweenLineStartAndPolylineEnd);
                    }
                }

                if ((option == ClosingOption.JoinWithLine) ||
                    (((option == ClosingOption.ShiftOneEnd) ||
                    (option == ClosingOption.ExtendOrTrim)) && (resultShape == null)))
                {
                    resultVector = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                    // Arc2 is drawn first so that its end point can meet arc1's start; neither arc
                    // needs reversing.
                    resultVector.StartPointOfPath = startPoint2.Clone2D();
                    EllipticalArcSubpath ellipticalArc2Subpath =
                        new EllipticalArcSubpath((IxtadorEllipticalArc)ellipticalArc2.Clone());
                    subpaths.Add(ellipticalArc2Subpath);
                    points.Add(endPoint2.Clone2D());
                    points.Add(startPoint1.Clone2D());
                    PolylineSubpath lineSubpath = new PolylineSubpath(points);
                    subpaths.Add(lineSubpath);
                    EllipticalArcSubpath ellipticalArcSubpath =
                        new EllipticalArcSubpath((IxtadorEllipticalArc)ellipticalArc1.Clone());
                    subpaths.Add(ellipticalArcSubpath);
                    resultVector.AddSubpaths(subpaths);
                }
            }
            else if (boundingCorner == EffectiveCorner.BottomLeft)
            {
                if ((option == ClosingOption.ExtendOrTrim) ||
                    (option == ClosingOption.ShiftOneEnd))
                {
                    resultShape = CloseGapBetweenEllipsesByIntersection(ellipticalArc1, ellipticalArc2,
                        lookForwardLength, GapOption.GapBetweenLineEndAndPolylineStart);
                }

                if ((option == ClosingOption.ExtendOrTrim) ||
                    (option == ClosingOption.ShiftOneEnd))
                {
                    if (resultShape == null)
                    {
                        resultShape = CloseGapBetweenEllipsesByExtension(ellipticalArc1, ellipticalArc2,
                            lookForwardLength, GapOption.GapBetweenLineEndAndPolylineStart);
                    }
                }

                if ((option == ClosingOption.JoinWithLine) ||
                   (((option == ClosingOption.ShiftOneEnd) ||
                   (option == ClosingOption.ExtendOrTrim)) && (resultShape == null)))
                {
                    resultVector = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                    // Both arcs keep their own direction: arc1, then a connector from its end
                    // point to arc2's start point, then arc2.
                    resultVector.StartPointOfPath = startPoint1.Clone2D();
                    EllipticalArcSubpath ellipticalArcSubpath =
                        new EllipticalArcSubpath((IxtadorEllipticalArc)ellipticalArc1.Clone());
                    subpaths.Add(ellipticalArcSubpath);
                    points.Add(endPoint1.Clone2D());
                    points.Add(startPoint2.Clone2D());
                    PolylineSubpath lineSubpath = new PolylineSubpath(points);
                    subpaths.Add(lineSubpath);
                    EllipticalArcSubpath ellipticalArc2Subpath =
                        new EllipticalArcSubpath((IxtadorEllipticalArc)ellipticalArc2.Clone());
                    subpaths.Add(ellipticalArc2Subpath);
                    resultVector.AddSubpaths(subpaths);
                }
            }
            else if (boundingCorner == EffectiveCorner.BottomRight)
            {
                if ((option == ClosingOption.ExtendOrTrim) ||
                    (option == ClosingOption.ShiftOneEnd))
                {
                    resultShape = CloseGapBetweenEllipsesByIntersection(ellipticalArc1, ellipticalArc2,
                        lookForwardLength, GapOption.GapBetweenLineEndAndPolylineEnd);
                }

                if ((option == ClosingOption.ExtendOrTrim) ||
                    (option == ClosingOption.ShiftOneEnd))
                {
                    if (resultShape == null)
                    {
                        resultShape = CloseGapBetweenEllipsesByExtension(ellipticalArc1, ellipticalArc2,
                            lookForwardLength, GapOption.GapBetweenLineEndAndPolylineEnd);
                    }
                }

                if ((option == ClosingOption.JoinWithLine) ||
                    ((option == ClosingOption.ExtendOrTrim ||
                    option == ClosingOption.ShiftOneEnd) && resultShape == null))
                {
                    resultVector = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                    resultVector.StartPointOfPath = startPoint1.Clone2D();
                    EllipticalArcSubpath ellipticalArcSubpath =
                        new EllipticalArcSubpath((IxtadorEllipticalArc)ellipticalArc1.Clone());
                    subpaths.Add(ellipticalArcSubpath);
                    points.Add(endPoint1.Clone2D());
                    points.Add(endPoint2.Clone2D());
                    PolylineSubpath lineSubpath = new PolylineSubpath(points);
                    subpaths.Add(lineSubpath);
                    // Arc2 is reversed by the same angle swap used for arc1 at TopLeft, so after
                    // the connector reaches endPoint2 the path follows arc2 back to its start.
                    IxtadorEllipticalArc reversedEllipticalArc2 =
                        (IxtadorEllipticalArc)ellipticalArc2.Clone();
                    reversedEllipticalArc2.StartAngle =
                        ellipticalArc2.StartAngle + ellipticalArc2.SweepAngle;
                    reversedEllipticalArc2.SweepAngle = -ellipticalArc2.SweepAngle;
                    EllipticalArcSubpath reversedEllipticalArc2Subpath =
                        new EllipticalArcSubpath(reversedEllipticalArc2);
                    subpaths.Add(reversedEllipticalArc2Subpath);
                    resultVector.AddSubpaths(subpaths);
                }
            }
            // Falls back to the connector path, which is still null when the option is none of the
            // three handled ones or the corner matches no branch.
            if (resultShape == null)
            {
                resultShape = resultVector;
            }

            return resultShape;
        }

        /// <summary>
        /// Convert a polar coordinate to a rectangular coordinate. 
        /// </summary>
        /// <param name="ellipticalArc">An ellipse or elliptical arc.</param>
        /// <param name="angle">An angle.</param>
        /// <returns>A point in the rectangular coordinate system.</returns>
        private static IxtadorPoint ConvertPolarCoordinateToXY(IxtadorEllipticalArc ellipticalArc, float angle)
        {
            // Evaluates a rotated, translated ellipse: x = cx + a·cos t·cos φ − b·sin t·sin φ and
            // y = cy + a·cos t·sin φ + b·sin t·cos φ, with φ = AxisAngle. Math.Cos and Math.Sin
            // take radians, so angle and AxisAngle are read as radians. The angle is the ellipse's
            // parameter, not the direction from the center to the point; when a ≠ b the two agree
            // only at multiples of π/2.
            IxtadorPoint point = new IxtadorPoint();
            float a = ellipticalArc.MajorLength;
            // MajorLength serves as the semi-axis along AxisAngle, and the other semi-axis is
            // scaled from it. Example: center (10, 5), MajorLength 4 and ratio 0.5 give b = 2.
            // With AxisAngle 0 and angle π/2 the point is (10, 7); with AxisAngle π/2 and angle 0
            // it is (10, 9).
            float b = ellipticalArc.RatioMinorMajor * a;
            point.X = (float)(ellipticalArc.CenterPoint.X + a * Math.Cos(angle) * Math.Cos(ellipticalArc.AxisAngle) -
                b * Math.Sin(angle) * Math.Sin(ellipticalArc.AxisAngle));
            point.Y = (float)(ellipticalArc.CenterPoint.Y + a * Math.Cos(angle) * Math.Sin(ellipticalArc.AxisAngle) +
                b * Math.Sin(angle) * Math.Cos(ellipticalArc.AxisAngle));
            return point;
        }

        /// <summary>
        /// Detect a valid intersection and close a gap provided that they can be extended
        /// or trimmed.
        /// </summary>
        /// <param name="line">A line.</param>
        /// <param name="polyline">A polyline.</param>
        /// <param name="lookForwardLength">This parameter determines how far the algorithm 
        /// search for the margin.</param>
        /// <param name="option">A gap option that will decide how this can be done.</param>
        private static IxtadorPolyline CloseGapBetweenLineAndPolyline(IxtadorLine line, IxtadorPolyline polyline,
                                               float lookForwardLength, GapOption option)
        {
            // Each option builds a new polyline that starts at the line's far end, passes through
            // the joint and continues through the polyline away from the joined vertex. It returns
            // null when CheckLineIntersection reports Parallel, when the intersection is not
            // nearer than lookForwardLength to both joined ends, or when the option matches no
            // branch. The polyline needs at least two vertices, since its first two or last two
            // are indexed.
            IxtadorPolyline resultPolyline = null;
            if (option == GapOption.GapBetweenLineStartAndPolylineStart)
            {
                // The result is created before the tests and set back to null when they fail.
                resultPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                // The line's start is the joined end here, so its EndPoint comes first and the
                // line is walked backwards toward the joint.
                resultPolyline.Vertices.Add(line.EndPoint.Clone2D());
                List<IxtadorPoint> tmpVertices = PointUtil.CreateClone(polyline.Vertices);
                IxtadorPoint intersectPoint = new IxtadorPoint();
                // The intersection is computed between the given line and the polyline's first
                // segment (vertices 0 and 1). intersectPoint is passed in, and its coordinates are
                // afterwards used as the joint.
                IntersectionTypes type = PointUtil.CheckLineIntersection(
                    line.StartPoint, line.EndPoint, polyline.Vertices[0], polyline.Vertices[1], intersectPoint);
                if (type != IntersectionTypes.Parallel)
                {
                    // Both distances must be strictly below lookForwardLength. With a length of 5,
                    // distances of 3 and 4 pass, while a distance of exactly 5 rejects the join
                    // and the method returns null.
                    if ((intersectPoint.DistanceTo(line.StartPoint) < lookForwardLength) &&
                    (intersectPoint.DistanceTo(polyline.Vertices[0]) < lookForwardLength))
                    {
                        // t1 is measured along the line from StartPoint to EndPoint, and t2 along
                        // the polyline from vertex 0 to vertex 1.
                        float t1 = PointUtil.FindParametricTOfAPointOnLine(
                            intersectPoint, line.StartPoint, line.EndPoint);
                        float t2 = PointUtil.FindParametricTOfAPointOnLine(
                            intersectPoint, polyline.Vertices[0], polyline.Vertices[1]);
                        // When both are below 1, the intersection becomes the shared corner and
                        // vertex 0 is dropped from the copy, giving [line end, intersection, v1,
                        // v2, …]. Otherwise the line's start is kept and the polyline follows
                        // unchanged, giving [line end, line start, v0, v1, …], so the gap is
                        // bridged by the straight step from the line's start to v0.
                        if ((t1 < 1.0f) && (t2 < 1.0f))
                        {
                            resultPolyline.Vertices.Add(intersectPoint);
                            tmpVertices.RemoveAt(0);
                        }
                        else
                        {
                            resultPolyline.Vertices.Add(line.StartPoint.Clone2D());
                        }
                        resultPolyline.Vertices.AddRange(tmpVertices);
                    }
                    else
                    {
                        resultPolyline = null;
                    }
                }
                else
                {
                    resultPolyline = null;
                }
            }
            else if (option == GapOption.GapBetweenLineStartAndPolylineEnd)
            {
                resultPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                resultPolyline.Vertices.Add(line.EndPoint.Clone2D());
                List<IxtadorPoint> tmpVertices = PointUtil.CreateClone(polyline.Vertices);
                // The polyline's last segment is joined here, so the copy is reversed to run from
                // the last vertex back to the first. The segment is passed as (last, second to
                // last), so t2 is measured from the joined vertex inward, just as in the start
                // case.
                tmpVertices.Reverse();
                IxtadorPoint intersectPoint = new IxtadorPoint();
                IntersectionTypes type = PointUtil.CheckLineIntersection(
                    line.StartPoint, line.EndPoint,
                    polyline.Vertices[polyline.Vertices.Count - 1], polyline.Vertices[polyline.Vertices.Count - 2],
                    intersectPoint);
                if (type != IntersectionTypes.Parallel)
                {
                    if ((intersectPoint.DistanceTo(line.StartPoint) < lookForwardLength) &&
                    (intersectPoint.DistanceTo(polyline.Vertices[polyline.Vertices.Count - 1]) < lookForwardLength))
                    {
                        float t1 = PointUtil.FindParametricTOfAPointOnLine(
                            intersectPoint, line.StartPoint, line.EndPoint);
                        float t2 = PointUtil.FindParametricTOfAPointOnLine(
                            intersectPoint, polyline.Vertices[polyline.Vertices.Count - 1],
                            polyline.Vertices[polyline.Vertices.Count - 2]);
                        if ((t1 < 1.0f) && (t2 < 1.0f))
                        {
                            resultPolyline.Vertices.Add(intersectPoint);
                            // On the reversed copy, index 0 is the polyline's last vertex, which
                            // the intersection replaces.
                            tmpVertices.RemoveAt(0);
                        }
                        else
                        {
                            resultPolyline.Vertices.Add(line.StartPoint.Clone2D());
                        }
                        resultPolyline.Vertices.AddRange(tmpVertices);
                    }
                    else
                    {
                        resultPolyline = null;
                    }
                }
                else
                {
                    resultPolyline = null;
                }
            }
            else if (option == GapOption.GapBetweenLineEndAndPolylineStart)
            {
                resultPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                // The line's end is the joined end, so the result starts at the line's StartPoint
                // and walks forward toward the joint.
                resultPolyline.Vertices.Add(line.StartPoint.Clone2D());
                List<IxtadorPoint> tmpVertices = PointUtil.CreateClone(polyline.Vertices);
                IxtadorPoint intersectPoint = new IxtadorPoint();
                IntersectionTypes type = PointUtil.CheckLineIntersection(
                   line.StartPoint, line.EndPoint, polyline.Vertices[0], polyline.Vertices[1], intersectPoint);
                if (type != IntersectionTypes.Parallel)
                {
                    if ((intersectPoint.DistanceTo(line.EndPoint) < lookForwardLength) &&
                   (intersectPoint.DistanceTo(polyline.Vertices[0]) < lookForwardLength))
                    {
                        float t1 = PointUtil.FindParametricTOfAPointOnLine(
                            intersectPoint, line.StartPoint, line.EndPoint);
                        float t2 = PointUtil.FindParametricTOfAPointOnLine(
                            intersectPoint, polyline.Vertices[0], polyline.Vertices[1]);
                        // t1 is still measured from StartPoint toward EndPoint, so with EndPoint
                        // now the joined end the test on it becomes t1 > 0 instead of t1 < 1. t2
                        // keeps its test because the polyline side is still measured from the
                        // joined vertex.
                        if ((t1 > 0.0f) && (t2 < 1.0f))
                        {
                            resultPolyline.Vertices.Add(intersectPoint);
                            tmpVertices.RemoveAt(0);
                        }
                        else
                        {
                            resultPolyline.Vertices.Add(line.EndPoint.Clone2D());
                        }
                        resultPolyline.Vertices.AddRange(tmpVertices);
                    }
                    else
                    {
                        resultPolyline = null;
                    }
                }
                else
                {
                    resultPolyline = null;
                }
            }
            else if (option == GapOption.GapBetweenLineEndAndPolylineEnd)
            {
                resultPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                resultPolyline.Vertices.Add(line.StartPoint.Clone2D());
                List<IxtadorPoint> tmpVertices = PointUtil.CreateClone(polyline.Vertices);
                // Reversed as in the start-to-end case, giving [line start, intersection or line
                // end, polyline vertices from last to first].
                tmpVertices.Reverse();
                IxtadorPoint intersectPoint = new IxtadorPoint();
                IntersectionTypes type = PointUtil.CheckLineIntersection(
                    line.StartPoint, line.EndPoint,
                    polyline.Vertices[polyline.Vertices.Count - 1], polyline.Vertices[polyline.Vertices.Count - 2],
                    intersectPoint);

                if (type != IntersectionTypes.Parallel)
                {
                    if ((intersectPoint.DistanceTo(line.EndPoint) < lookForwardLength) &&
                   (intersectPoint.DistanceTo(polyline.Vertices[polyline.Vertices.Count - 1]) <
                   lookForwardLength))
                    {
                        float t1 = PointUtil.FindParametricTOfAPointOnLine(
                            intersectPoint, line.StartPoint, line.EndPoint);
                        float t2 = PointUtil.FindParametricTOfAPointOnLine(
                            intersectPoint, polyline.Vertices[polyline.Vertices.Count - 1],
                            polyline.Vertices[polyline.Vertices.Count - 2]);
                        if ((t1 > 0.0f) && (t2 < 1.0f))
                        {
                            resultPolyline.Vertices.Add(intersectPoint);
                            tmpVertices.RemoveAt(0);
                        }
                        else
                        {
                            resultPolyline.Vertices.Add(line.EndPoint.Clone2D());
                        }
                        resultPolyline.Vertices.AddRange(tmpVertices);
                    }
                    else
                    {
                        resultPolyline = null;
                    }
                }
                else
                {
                    resultPolyline = null;
                }
            }

            return resultPolyline;
        }

        /// <summary>
        /// Closing the gap between two lines or polylines.
        /// </summary>
        /// <remarks>
        /// If the two shapes are polylines, this algorithm only uses the first or last two vertices
        /// of the first polyline to close the gap. It does not guarantee the right result.
        /// </remarks>
        /// <param name="polyline1">A first polyline.</param>
        /// <param name="polyline2">A second polyline.</param>
        /// <param name="lookForwardLength">This parameter determines how far the algorithm 
        /// search for the margin.</param>
        /// <param name="option">A gap option that will decide how this can be done.</param>
        private static IxtadorPolyline CloseGapBetweenPolylines(IxtadorPolyline polyline1, IxtadorPolyline polyline2,
                                               float lookForwardLength, GapOption option)
        {
            // Only one segment of polyline1 takes part in the joint: its first two vertices for
            // the start options, or its last two for the end options, become a temporary line. The
            // remaining vertices are put back in front of the result afterwards.
            IxtadorLine tmpLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            IxtadorPolyline resultPolyline = null;
            // The two checks below leave the result null when either polyline has fewer than two
            // vertices, which CloseGapBetweenLineAndPolyline needs for its indexing.
            List<IxtadorPoint> tmpPoints = PointUtil.CreateClone(polyline1.Vertices);

            if (tmpPoints.Count > 1)
            {
                if (polyline2.Vertices.Count > 1)
                {
                    if (option == GapOption.GapBetweenLineStartAndPolylineStart)
                    {
                        tmpLine.StartPoint.Copy(tmpPoints[0]);
                        tmpLine.EndPoint.Copy(tmpPoints[1]);
                        resultPolyline = CloseGapBetweenLineAndPolyline(tmpLine, polyline2, lookForwardLength,
                                              GapOption.GapBetweenLineStartAndPolylineStart);
                        if ((resultPolyline != null) && (tmpPoints.Count > 1))
                        {
                            // The line function returns [v1, joint, polyline2 …], where the joint
                            // is the intersection or v0. Removing v0 and v1 from the copy and
                            // reversing the rest puts polyline1's far end first. Example with v0
                            // to v3: [v3, v2] is inserted, giving [v3, v2, v1, joint, …], a
                            // polyline that runs through polyline1 backwards into polyline2.
                            tmpPoints.RemoveRange(0, 2);
                            tmpPoints.Reverse();
                            resultPolyline.Vertices.InsertRange(0, tmpPoints);
                        }
                    }
                    else if (option == GapOption.GapBetweenLineStartAndPolylineEnd)
                    {
                        tmpLine.StartPoint.Copy(tmpPoints[0]);
                        tmpLine.EndPoint.Copy(tmpPoints[1]);
                        resultPolyline = CloseGapBetweenLineAndPolyline(tmpLine, polyline2, lookForwardLength,
                                              GapOption.GapBetweenLineStartAndPolylineEnd);
                        if ((resultPolyline != null) && (tmpPoints.Count > 1))
                        {
                            tmpPoints.RemoveRange(0, 2);
                            tmpPoints.Reverse();
                            resultPolyline.Vertices.InsertRange(0, tmpPoints);
                        }
                    }
                    else if (option == GapOption.GapBetweenLineEndAndPolylineStart)
                    {
                        // The segment from the second-to-last to the last vertex becomes the
                        // temporary line, and the line function returns [that second-to-last
                        // vertex, intersection or last vertex, polyline2 …].
                        tmpLine.StartPoint.Copy(tmpPoints[tmpPoints.Count - 2]);
                        tmpLine.EndPoint.Copy(tmpPoints[tmpPoints.Count - 1]);
                        resultPolyline = CloseGapBetweenLineAndPolyline(tmpLine, polyline2, lookForwardLength,
                                              GapOption.GapBetweenLineEndAndPolylineStart);
                        if ((resultPolyline != null) && (tmpPoints.Count > 1))
                        {
                            // The last two vertices are removed from the copy and the rest are
                            // inserted in their own order. Example with v0 to v4: [v0, v1, v2] is
                            // inserted, giving [v0, v1, v2, v3, intersection or v4, polyline2 …].
                            tmpPoints.RemoveRange(tmpPoints.Count - 2, 2);
                            resultPolyline.Vertices.InsertRange(0, tmpPoints);
                        }
                    }
                    else if (option == GapOption.GapBetweenLineEndAndPolylineEnd)
                    {
                        tmpLine.StartPoint.Copy(tmpPoints[tmpPoints.Count - 2]);
                        tmpLine.EndPoint.Copy(tmpPoints[tmpPoints.Count - 1]);
                        resultPolyline = CloseGapBetweenLineAndPolyline(tmpLine, polyline2, lookForwardLength,
                                              GapOption.GapBetweenLineEndAndPolylineEnd);
                        if ((resultPolyline != null) && (tmpPoints.Count > 1))
                        {
                            tmpPoints.RemoveRange(tmpPoints.Count - 2, 2);
                            resultPolyline.Vertices.InsertRange(0, tmpPoints);
                        }
                    }
                }
            }

            // Null when either polyline is too short, when the option matches no branch, or when
            // the line function found no acceptable joint.
            return resultPolyline;
        }
    }
}
