/*
 * Builds one IxtadorPath that closes the gap between two open shapes, where the first is a line, a
 * Bezier path or a path, so they form a single continuous outline. ClosingEndOption chooses which
 * end of each shape meets the other. ClosingOption chooses how they meet: JoinWithLine keeps both
 * shapes and adds a straight connector, and ShiftOneEnd, for a line, drops the line's point at the
 * joint so its far end runs straight to the other shape. ExtendOrTrim first calls an extend helper
 * in the arc and path cases and falls back to the join when that helper returns null; in the
 * Bezier case it is built exactly like a join. The two dispatchers route by the other shape's type
 * to type-pair helpers, some of which take the operands in swapped order and get the end option
 * through ReverseEndOption. Each result is a new path from ShapeFactory, or null for empty input,
 * an unmatched option or an unsupported shape type.
 */
using System;
using System.Collections.Generic;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using Ixtador.Common;
using Ixtador.Framework.Geometry;
using Ixtador.Framework.Surface;
using Ixtador;
using Ixtador.Framework.Report;
using Ixtador.Framework;


namespace Ixtador.Framework.Algorithms
{
    public sealed partial class GapCloser
    {
        #region Line 和 BezierPath
        /// <summary>
        /// Joins a line to a Bezier path. It builds a polyline subpath through the line's points
        /// plus one Bezier subpath per group of four control points, and orders them so the path
        /// runs continuously from its start point.
        /// </summary>
        private static IxtadorShape CloseGapLineAndBezierPath(
            IxtadorLine line,
            IxtadorBezierPath bezierPath,
            ClosingEndOption option,
            ClosingOption closingOption)
        {
            // Stays null if the control point list is empty or if option or closingOption matches
            // none of the branches below.
            IxtadorPath path = null;

            IList<IxtadorPoint> ctrlPoints = bezierPath.ControlPoints;
            // With no control points there is no Bezier end to connect to, so null is returned.
            if (ctrlPoints.Count <= 0)
                return path;

            // These four locals are reused by every segment loop below; each pass loads one cubic
            // segment.
            IxtadorPoint ctrlPoint1;
            IxtadorPoint ctrlPoint2;
            IxtadorPoint ctrlPoint3;
            IxtadorPoint ctrlPoint4;

            // Collects the vertices of the single polyline subpath; each branch fills it in the
            // order the path is walked.
            List<IxtadorPoint> pList = new List<IxtadorPoint>();

            // The line's start point is joined to the Bezier's first control point, and the path
            // begins at the line's end point.
            if (option == ClosingEndOption.EndWithPath1EndPoint)
            {
                // ExtendOrTrim is built exactly like JoinWithLine here; no extension is tried,
                // unlike the elliptical arc and path cases.
                if (closingOption == ClosingOption.JoinWithLine || closingOption == ClosingOption.ExtendOrTrim)
                {
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);

                    // Vertex order end, start, first control point walks the whole line and then
                    // adds the connector to the curve.
                    pList.Add(line.EndPoint.Clone2D());
                    pList.Add(line.StartPoint.Clone2D());
                    pList.Add(ctrlPoints[0].Clone2D());

                    // The path start is a copy of the first polyline vertex, so the polyline is
                    // the first subpath walked.
                    path.StartPointOfPath = pList[0].Clone2D();
                    PolylineSubpath polySubpath = new PolylineSubpath(pList);
                    path.SubpathList.Add(polySubpath);

                    // Segments share their end points, so i steps by 3 and each segment uses
                    // points i to i+3. With 7 control points, i takes 0 and 3, giving segments 0–3
                    // and 3–6. With 6 points only segment 0–3 is built, and with fewer than 4
                    // points no segment is built.
                    for (int i = 0; i < ctrlPoints.Count - 3; i += 3)
                    {
                        ctrlPoint1 = ctrlPoints[i];
                        ctrlPoint2 = ctrlPoints[i + 1];
                        ctrlPoint3 = ctrlPoints[i + 2];
                        ctrlPoint4 = ctrlPoints[i + 3];

                        BezierSubpath bezierSubpath = new BezierSubpath(ctrlPoint1, ctrlPoint2, ctrlPoint3, ctrlPoint4);
                        path.SubpathList.Add(bezierSubpath);
                    }
                }
                else if (closingOption == ClosingOption.ShiftOneEnd)
                {
                    // ShiftOneEnd leaves out the line's start point, so the polyline runs straight
                    // from the line's end point to the first control point, as if the line's start
                    // had been moved onto the curve.
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);

                    pList.Add(line.EndPoint.Clone2D());
                    pList.Add(ctrlPoints[0].Clone2D());

                    path.StartPointOfPath = pList[0].Clone2D();
                    PolylineSubpath polySubpath = new PolylineSubpath(pList);
                    path.SubpathList.Add(polySubpath);

                    for (int i = 0; i < ctrlPoints.Count - 3; i += 3)
                    {
                        ctrlPoint1 = ctrlPoints[i];
                        ctrlPoint2 = ctrlPoints[i + 1];
                        ctrlPoint3 = ctrlPoints[i + 2];
                        ctrlPoint4 = ctrlPoints[i + 3];

                        BezierSubpath bezierSubpath = new BezierSubpath(ctrlPoint1, ctrlPoint2, ctrlPoint3, ctrlPoint4);
                        path.SubpathList.Add(bezierSubpath);
                    }
                }
            }
            else if (option == ClosingEndOption.EndWithPath1OtherPoint)
            {
                // Here the curve comes first and the polyline follows it, ending at the line's end
                // point, so the line's start point is the end joined to the curve's last control
                // point.
                if (closingOption == ClosingOption.JoinWithLine || closingOption == ClosingOption.ExtendOrTrim)
                {
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);

                    for (int i = 0; i < ctrlPoints.Count - 3; i += 3)
                    {
                        ctrlPoint1 = ctrlPoints[i];
                        ctrlPoint2 = ctrlPoints[i + 1];
                        ctrlPoint3 = ctrlPoints[i + 2];
                        ctrlPoint4 = ctrlPoints[i + 3];

                        BezierSubpath bezierSubpath = new BezierSubpath(ctrlPoint1, ctrlPoint2, ctrlPoint3, ctrlPoint4);
                        path.SubpathList.Add(bezierSubpath);
                    }

                    // The path begins at the first control point because the Bezier segments are
                    // the first subpaths in the list.
                    path.StartPointOfPath = ctrlPoints[0].Clone2D();

                    // The polyline starts at the last control point. When the count is 3k+1, this
                    // is the end point of the last segment, so the polyline continues from where
                    // the curve stops.
                    pList.Add(ctrlPoints[ctrlPoints.Count - 1].Clone2D());
                    pList.Add(line.StartPoint.Clone2D());
                    pList.Add(line.EndPoint.Clone2D());

                    var polySubpath = new PolylineSubpath(pList);
                    path.SubpathList.Add(polySubpath);
                }
                else if (closingOption == ClosingOption.ShiftOneEnd)
                {
                    // Two-point polyline: the line's start point is left out, so the curve's last
                    // control point connects straight to the line's end point.
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);

                    for (int i = 0; i < ctrlPoints.Count - 3; i += 3)
                    {
                        ctrlPoint1 = ctrlPoints[i];
                        ctrlPoint2 = ctrlPoints[i + 1];
                        ctrlPoint3 = ctrlPoints[i + 2];
                        ctrlPoint4 = ctrlPoints[i + 3];

                        BezierSubpath bezierSubpath = new BezierSubpath(ctrlPoint1, ctrlPoint2, ctrlPoint3, ctrlPoint4);
                        path.SubpathList.Add(bezierSubpath);
                    }

                    path.StartPointOfPath = ctrlPoints[0].Clone2D();

                    pList.Add(ctrlPoints[ctrlPoints.Count - 1].Clone2D());
                    pList.Add(line.EndPoint.Clone2D());

                    var polySubpath = new PolylineSubpath(pList);
                    path.SubpathList.Add(polySubpath);
                }
            }
            else if (option == ClosingEndOption.EndWithPath2EndPoint)
            {
                // Mirror of the first branch: the line's end point is joined to the first control
                // point, and the path begins at the line's start point.
                if (closingOption == ClosingOption.JoinWithLine || closingOption == ClosingOption.ExtendOrTrim)
                {
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);

                    pList.Add(line.StartPoint.Clone2D());
                    pList.Add(line.EndPoint.Clone2D());
                    pList.Add(ctrlPoints[0].Clone2D());

                    path.StartPointOfPath = pList[0].Clone2D();
                    PolylineSubpath polySubpath = new PolylineSubpath(pList);
                    path.SubpathList.Add(polySubpath);

                    for (int i = 0; i < ctrlPoints.Count - 3; i += 3)
                    {
                        ctrlPoint1 = ctrlPoints[i];
                        ctrlPoint2 = ctrlPoints[i + 1];
                        ctrlPoint3 = ctrlPoints[i + 2];
                        ctrlPoint4 = ctrlPoints[i + 3];

                        BezierSubpath bezierSubpath = new BezierSubpath(ctrlPoint1, ctrlPoint2, ctrlPoint3, ctrlPoint4);
                        path.SubpathList.Add(bezierSubpath);
                    }
                }
                else if (closingOption == ClosingOption.ShiftOneEnd)
                {
                    // Only the line's start point and the first control point form the polyline,
                    // so the line's end point is the one dropped.
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);

                    pList.Add(line.StartPoint.Clone2D());
                    pList.Add(ctrlPoints[0].Clone2D());

                    path.StartPointOfPath = pList[0].Clone2D();
                    PolylineSubpath polySubpath = new PolylineSubpath(pList);
                    path.SubpathList.Add(polySubpath);

                    for (int i = 0; i < ctrlPoints.Count - 3; i += 3)
                    {
                        ctrlPoint1 = ctrlPoints[i];
                        ctrlPoint2 = ctrlPoints[i + 1];
                        ctrlPoint3 = ctrlPoints[i + 2];
                        ctrlPoint4 = ctrlPoints[i + 3];

                        BezierSubpath bezierSubpath = new BezierSubpath(ctrlPoint1, ctrlPoint2, ctrlPoint3, ctrlPoint4);
                        path.SubpathList.Add(bezierSubpath);
                    }
                }
            }
            else if (option == ClosingEndOption.EndWithPath2OtherPoint)
            {
                // The curve comes first; the polyline then runs from its last control point to the
                // line's end point and back along the line to its start point.
                if (closingOption == ClosingOption.JoinWithLine || closingOption == ClosingOption.ExtendOrTrim)
                {
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                    for (int i = 0; i < ctrlPoints.Count - 3; i += 3)
                    {
                        ctrlPoint1 = ctrlPoints[i];
                        ctrlPoint2 = ctrlPoints[i + 1];
                        ctrlPoint3 = ctrlPoints[i + 2];
                        ctrlPoint4 = ctrlPoints[i + 3];

                        BezierSubpath bezierSubpath = new BezierSubpath(ctrlPoint1, ctrlPoint2, ctrlPoint3, ctrlPoint4);
                        path.SubpathList.Add(bezierSubpath);
                    }

                    path.StartPointOfPath = ctrlPoints[0].Clone2D();

                    pList.Add(ctrlPoints[ctrlPoints.Count - 1].Clone2D());
                    pList.Add(line.EndPoint.Clone2D());
                    pList.Add(line.StartPoint.Clone2D());

                    var polySubpath = new PolylineSubpath(pList);
                    path.SubpathList.Add(polySubpath);
                }
                else if (closingOption == ClosingOption.ShiftOneEnd)
                {
                    // Two-point polyline from the last control point to the line's start point,
                    // dropping the line's end point.
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                    for (int i = 0; i < ctrlPoints.Count - 3; i += 3)
                    {
                        ctrlPoint1 = ctrlPoints[i];
                        ctrlPoint2 = ctrlPoints[i + 1];
                        ctrlPoint3 = ctrlPoints[i + 2];
                        ctrlPoint4 = ctrlPoints[i + 3];

                        BezierSubpath bezierSubpath = new BezierSubpath(ctrlPoint1, ctrlPoint2, ctrlPoint3, ctrlPoint4);
                        path.SubpathList.Add(bezierSubpath);
                    }

                    path.StartPointOfPath = ctrlPoints[0].Clone2D();

                    pList.Add(ctrlPoints[ctrlPoints.Count - 1].Clone2D());
                    pList.Add(line.StartPoint.Clone2D());

                    var polySubpath = new PolylineSubpath(pList);
                    path.SubpathList.Add(polySubpath);
                }
            }

            // The path is returned as an IxtadorShape; it is still null if no branch ran.
            return path;
        }
        #endregion

        #region Line 和 EllipticalArc
        /// <summary>
        /// Joins a line to an elliptical arc. With ExtendOrTrim it first asks
        /// ExtendLineAndEllipticalArc for a result and otherwise builds a polyline connector plus
        /// an arc subpath. The tolerance is used only by that extend call.
        /// </summary>
        private static IxtadorShape CloseGapLineAndEllipticalArc(
            IxtadorLine line,
            IxtadorEllipticalArc EllipticalArc,
            ClosingEndOption option,
            float tolerance,
            ClosingOption closingOption)
        {
            // The arc's end points are found from its angles. For a start angle of 30 and a sweep
            // of 90, firstPoint is evaluated at 30 and lastPoint at 120.
            IxtadorPoint firstPoint = GetFirstPointOfEllipticalArc(EllipticalArc, EllipticalArc.StartAngle);
            IxtadorPoint lastPoint = GetFirstPointOfEllipticalArc(
                EllipticalArc,
                EllipticalArc.StartAngle + EllipticalArc.SweepAngle);


            // Stays null when option or closingOption matches none of the branches.
            IxtadorPath path = null;

            List<IxtadorPoint> pList = new List<IxtadorPoint>();
            // Subpaths are gathered here and added in one AddSubpaths call. Their order must match
            // the walking order starting at StartPointOfPath.
            List<Subpath> subpathList = new List<Subpath>();

            // The line's start point meets the arc's first point, and the path begins at the
            // line's end point.
            if (option == ClosingEndOption.EndWithPath1EndPoint)
            {
                if (closingOption == ClosingOption.ExtendOrTrim)
                {
                    // The extend helper may return null; the condition below then falls back to
                    // the JoinWithLine construction.
                    path = ExtendLineAndEllipticalArc(line, EllipticalArc, tolerance, ExtendTrimEndOption.EndWithPath1EndPoint);
                }

                // This runs for JoinWithLine, or for ExtendOrTrim only when extension gave null. A
                // non-null extended path skips both this block and the ShiftOneEnd block and is
                // returned as is.
                if (closingOption == ClosingOption.JoinWithLine || (path == null && closingOption == ClosingOption.ExtendOrTrim))
                {
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                    path.StartPointOfPath = line.EndPoint.Clone2D();

                    pList.Add(line.EndPoint.Clone2D());
                    pList.Add(line.StartPoint.Clone2D());
                    pList.Add(firstPoint.Clone2D());

                    PolylineSubpath polylineSubpath = new PolylineSubpath(pList);
                    subpathList.Add(polylineSubpath);

                    // The arc subpath wraps a clone of the arc rather than the input object.
                    EllipticalArcSubpath ellipticalArcSubpath = new EllipticalArcSubpath((IxtadorEllipticalArc)EllipticalArc.Clone());
                    subpathList.Add(ellipticalArcSubpath);

                    path.AddSubpaths(subpathList);
                }
                else if (closingOption == ClosingOption.ShiftOneEnd)
                {
                    // ShiftOneEnd drops the line's start point, so the polyline goes straight from
                    // the line's end point to the arc's first point.
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                    path.StartPointOfPath = line.EndPoint.Clone2D();

                    pList.Add(line.EndPoint.Clone2D());
                    pList.Add(firstPoint.Clone2D());

                    PolylineSubpath polylineSubpath = new PolylineSubpath(pList);
                    subpathList.Add(polylineSubpath);

                    EllipticalArcSubpath ellipticalArcSubpath = new EllipticalArcSubpath((IxtadorEllipticalArc)EllipticalArc.Clone());
                    subpathList.Add(ellipticalArcSubpath);

                    path.AddSubpaths(subpathList);
                }
            }
            else if (option == ClosingEndOption.EndWithPath2OtherPoint)
            {
                // The arc comes first; its end point connects to the line's end point, and the
                // path finishes at the line's start point.
                if (closingOption == ClosingOption.ExtendOrTrim)
                {
                    path = ExtendLineAndEllipticalArc(line, EllipticalArc, tolerance, ExtendTrimEndOption.EndWithPath2OtherPoint);
                }

                if (closingOption == ClosingOption.JoinWithLine || (path == null && closingOption == ClosingOption.ExtendOrTrim))
                {
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                    // The path begins at the arc's first point because the arc subpath is added
                    // before the polyline.
                    path.StartPointOfPath = firstPoint.Clone2D();

                    EllipticalArcSubpath ellipticalArcSubpath = new EllipticalArcSubpath((IxtadorEllipticalArc)EllipticalArc.Clone());
                    subpathList.Add(ellipticalArcSubpath);

                    // The polyline begins at lastPoint, the arc's end at StartAngle + SweepAngle,
                    // so it continues from where the arc stops.
                    pList.Add(lastPoint.Clone2D());
                    pList.Add(line.EndPoint.Clone2D());
                    pList.Add(line.StartPoint.Clone2D());

                    PolylineSubpath polylineSubpath = new PolylineSubpath(pList);
                    subpathList.Add(polylineSubpath);

                    path.AddSubpaths(subpathList);
                }
                else if (closingOption == ClosingOption.ShiftOneEnd)
                {
                    // Two-point polyline from the arc's end to the line's start point, leaving out
                    // the line's end point.
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                    path.StartPointOfPath = firstPoint.Clone2D();

                    EllipticalArcSubpath ellipticalArcSubpath = new EllipticalArcSubpath((IxtadorEllipticalArc)EllipticalArc.Clone());
                    subpathList.Add(ellipticalArcSubpath);

                    pList.Add(lastPoint.Clone2D());
                    pList.Add(line.StartPoint.Clone2D());

                    PolylineSubpath polylineSubpath = new PolylineSubpath(pList);
                    subpathList.Add(polylineSubpath);

                    path.AddSubpaths(subpathList);
                }
            }
            else if (option == ClosingEndOption.EndWithPath1OtherPoint)
            {
                // The arc comes first; its end point connects to the line's start point, and the
                // path finishes at the line's end point.
                if (closingOption == ClosingOption.ExtendOrTrim)
                {
                    path = ExtendLineAndEllipticalArc(line, EllipticalArc, tolerance, ExtendTrimEndOption.EndWithPath1OtherPoint);
                }

                if (closingOption == ClosingOption.JoinWithLine || (path == null && closingOption == ClosingOption.ExtendOrTrim))
                {
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                    path.StartPointOfPath = firstPoint.Clone2D();

                    EllipticalArcSubpath ellipticalArcSubpath = new EllipticalArcSubpath((IxtadorEllipticalArc)EllipticalArc.Clone());
                    subpathList.Add(ellipticalArcSubpath);

                    pList.Add(lastPoint.Clone2D());
                    pList.Add(line.StartPoint.Clone2D());
                    pList.Add(line.EndPoint.Clone2D());

                    PolylineSubpath polylineSubpath = new PolylineSubpath(pList);
                    subpathList.Add(polylineSubpath);

                    path.AddSubpaths(subpathList);
                }
                else if (closingOption == ClosingOption.ShiftOneEnd)
                {
                    // Two-point polyline from the arc's end straight to the line's end point,
                    // dropping the line's start point.
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                    path.StartPointOfPath = firstPoint.Clone2D();

                    EllipticalArcSubpath ellipticalArcSubpath = new EllipticalArcSubpath((IxtadorEllipticalArc)EllipticalArc.Clone());
                    subpathList.Add(ellipticalArcSubpath);

                    pList.Add(lastPoint.Clone2D());
                    pList.Add(line.EndPoint.Clone2D());

                    PolylineSubpath polylineSubpath = new PolylineSubpath(pList);
                    subpathList.Add(polylineSubpath);

                    path.AddSubpaths(subpathList);
                }
            }
            else if (option == ClosingEndOption.EndWithPath2EndPoint)
            {
                // The line's end point meets the arc's first point, and the path begins at the
                // line's start point.
                if (closingOption == ClosingOption.ExtendOrTrim)
                {
                    path = ExtendLineAndEllipticalArc(line, EllipticalArc, tolerance, ExtendTrimEndOption.EndWithPath2EndPoint);
                }

                if (closingOption == ClosingOption.JoinWithLine || (path == null && closingOption == ClosingOption.ExtendOrTrim))
                {
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                    path.StartPointOfPath = line.StartPoint.Clone2D();

                    pList.Add(line.StartPoint.Clone2D());
                    pList.Add(line.EndPoint.Clone2D());
                    pList.Add(firstPoint.Clone2D());
                    PolylineSubpath polylineSubpath = new PolylineSubpath(pList);
                    subpathList.Add(polylineSubpath);

                    EllipticalArcSubpath ellipticalArcSubpath = new EllipticalArcSubpath((IxtadorEllipticalArc)EllipticalArc.Clone());
                    subpathList.Add(ellipticalArcSubpath);

                    path.AddSubpaths(subpathList);
                }
                else if (closingOption == ClosingOption.ShiftOneEnd)
                {
                    // ShiftOneEnd keeps only the line's start point, which connects directly to
                    // the arc's first point.
                    path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                    path.StartPointOfPath = line.StartPoint.Clone2D();

                    pList.Add(line.StartPoint.Clone2D());
                    pList.Add(firstPoint.Clone2D());
                    PolylineSubpath polylineSubpath = new PolylineSubpath(pList);
                    subpathList.Add(polylineSubpath);

                    EllipticalArcSubpath ellipticalArcSubpath = new EllipticalArcSubpath((IxtadorEllipticalArc)EllipticalArc.Clone());
                    subpathList.Add(ellipticalArcSubpath);

                    path.AddSubpaths(subpathList);
                }

            }

            // Returns the extended path, the built path, or null.
            return path;
        }
        #endregion

        #region Line
        /// <summary>
        /// Routes a path and a second shape to the helper for that shape type. For line, polyline,
        /// arc and Bezier shapes, the helpers receive the other shape first and the path second.
        /// </summary>
        private static IxtadorShape CloseGapFreeEndLine(
            IxtadorPath path,
            IxtadorShape shape,
            ClosingEndOption option,
            float tolerance,
            ClosingOption closingOption)
        {
            // Only these five shape types are handled; any other type gives null.
            switch (shape.ShapeType)
            {
                case IxtadorShapeType.Line:
                    // Because the operands are passed in swapped order here, the option goes
                    // through ReverseEndOption; the same holds for the next three cases.
                    return ExtendLinePath(
                        (IxtadorLine)shape,
                        path,
                        ReverseEndOption(option),
                        tolerance,
                        closingOption);

                case IxtadorShapeType.Polyline:
                    return ExtendPolylinePath(
                        (IxtadorPolyline)shape,
                        path,
                        ReverseEndOption(option),
                        tolerance,
                        closingOption);

                case IxtadorShapeType.EllipticalArc:
                    return ExtendEllipticalArcPath(
                        (IxtadorEllipticalArc)shape,
                        path,
                        ReverseEndOption(option),
                        tolerance,
                        closingOption);

                // The Bezier helper takes no tolerance, so tolerance is not passed on in this
                // case.
                case IxtadorShapeType.BezierPath:
                    return ExtendBezierPath(
                        (IxtadorBezierPath)shape,
                        path,
                        ReverseEndOption(option),
                        closingOption);

                case IxtadorShapeType.Path:
                    // Two paths keep their original order, so the option is passed unchanged.
                    return ClosedPath(
                        path,
                        (IxtadorPath)shape,
                        option,
                        tolerance,
                        closingOption);

                default:
                    // Unsupported shape types produce no closed shape.
                    return null;
            }
        }
        #endregion

        #region Path
        /// <summary>
        /// 关闭开口区域
        /// </summary>
        private static IxtadorShape ClosedPath(
            IxtadorPath path1,
            IxtadorPath path2,
            ClosingEndOption option,
            float tolerance,
            ClosingOption closingOption)
        {
            // Stays null if either path has no subpaths, or if the options match no branch.
            IxtadorPath path = null;

            IList<Subpath> firstSubpathList = path1.SubpathList;
            IList<Subpath> secondSubpathList = path2.SubpathList;
            // A path with no subpaths has no end to join, so null is returned before any option is
            // checked.
            if (firstSubpathList.Count <= 0)
                return path;

            if (secondSubpathList.Count <= 0)
                return path;

            // Joins path1 at its end point: path1 is reversed so that end comes last, and path2 is
            // appended after it.
            if (option == ClosingEndOption.EndWithPath1EndPoint)
            {
                if (closingOption == ClosingOption.ExtendOrTrim)
                {
                    // ExtendPath may give null; the condition below then falls back to combining
                    // the two paths.
                    path = ExtendPath(path1, path2, tolerance, ExtendTrimEndOption.EndWithPath1EndPoint);
                }

                // Unlike the line cases, ShiftOneEnd is not built here. It is handled in the same
                // branch as JoinWithLine and passed on to CombinePath as closingOption.
                if (closingOption == ClosingOption.JoinWithLine || closingOption == ClosingOption.ShiftOneEnd
                    || (path == null && closingOption == ClosingOption.ExtendOrTrim))
                {
                    // 反序
                    IxtadorPath tempPath = ReverseSubPath(path1);
                    // CombinePath receives a clone of path2 rather than path2 itself.
                    IxtadorPath newPath = (IxtadorPath)path2.Clone();
                    path = CombinePath(tempPath, newPath, closingOption);
                }
            }
            else if (option == ClosingEndOption.EndWithPath1OtherPoint)
            {
                // Joins at path1's other point: path2 is placed first and path1 follows, so path2
                // runs into path1's start.
                if (closingOption == ClosingOption.ExtendOrTrim)
                {
                    path = ExtendPath(path1, path2, tolerance, ExtendTrimEndOption.EndWithPath1OtherPoint);
                }

                if (closingOption == ClosingOption.JoinWithLine || closingOption == ClosingOption.ShiftOneEnd
                    || (path == null && closingOption == ClosingOption.ExtendOrTrim))
                {
                    // 拼接
                    IxtadorPath tempPath = (IxtadorPath)path1.Clone();
                    IxtadorPath newPath = (IxtadorPath)path2.Clone();
                    // Argument order decides which path is walked first; here path2's clone comes
                    // before path1's clone.
                    path = CombinePath(newPath, tempPath, closingOption);
                }

            }
            else if (option == ClosingEndOption.EndWithPath2EndPoint)
            {
                // Joins at path2's end point: path1 comes first and path2 follows it unchanged.
                if (closingOption == ClosingOption.ExtendOrTrim)
                {
                    path = ExtendPath(path1, path2, tolerance, ExtendTrimEndOption.EndWithPath2EndPoint);
                }

                if (closingOption == ClosingOption.JoinWithLine || closingOption == ClosingOption.ShiftOneEnd
                    || (path == null && closingOption == ClosingOption.ExtendOrTrim))
                {
                    // 拼接
                    IxtadorPath tempPath = (IxtadorPath)path1.Clone();
                    IxtadorPath newPath = (IxtadorPath)path2.Clone();
                    // Both operands are clones, in their original order.
                    path = CombinePath(tempPath, newPath, closingOption);
                }
            }
            else if (option == ClosingEndOption.EndWithPath2OtherPoint)
            {
                // Joins at path2's other point: path2 is reversed and appended after path1.
                if (closingOption == ClosingOption.ExtendOrTrim)
                {
                    path = ExtendPath(path1, path2, tolerance, ExtendTrimEndOption.EndWithPath2OtherPoint);
                }

                if (closingOption == ClosingOption.JoinWithLine || closingOption == ClosingOption.ShiftOneEnd
                    || (path == null && closingOption == ClosingOption.ExtendOrTrim))
                {
                    // 反序
                    IxtadorPath tempPath = ReverseSubPath(path2);
                    IxtadorPath newPath = (IxtadorPath)path1.Clone();
                    // path1's clone leads and the reversed path2 follows it.
                    path = CombinePath(newPath, tempPath, closingOption);
                }
            }

            // Returns the extended or combined path, or null.
            return path;
        }
        #endregion

        #region BezierPath
        /// <summary>
        /// Routes a Bezier path and a second shape to the helper for that shape pair. These calls
        /// take no tolerance.
        /// </summary>
        private static IxtadorShape CloseGapFreeEndBezierPath(
            IxtadorBezierPath bezierPath,
            IxtadorShape shape,
            ClosingEndOption option,
            ClosingOption closingOption)
        {
            // Five shape types are handled; any other type gives null.
            switch (shape.ShapeType)
            {
                case IxtadorShapeType.Line:
                    // The line helper takes the line first and the Bezier path second, so the
                    // option goes through ReverseEndOption; the polyline and arc cases below do
                    // the same.
                    return CloseGapLineAndBezierPath((IxtadorLine)shape, bezierPath, ReverseEndOption(option), closingOption);

                case IxtadorShapeType.Polyline:
                    return CloseGapPolylineAndBezierPath((IxtadorPolyline)shape, bezierPath, ReverseEndOption(option), closingOption);

                case IxtadorShapeType.EllipticalArc:
                    return CloseGapEllipticalArcAndBezierPath((IxtadorEllipticalArc)shape, bezierPath, ReverseEndOption(option), closingOption);

                case IxtadorShapeType.Path:
                    // ExtendBezierPath takes the Bezier path first and the path second, which
                    // matches this method's order, so the option is passed unchanged.
                    return ExtendBezierPath(bezierPath, (IxtadorPath)shape, option, closingOption);

                case IxtadorShapeType.BezierPath:
                    // Two Bezier paths keep their order, so the option is unchanged.
                    return CloseGapBezierPath(bezierPath, (IxtadorBezierPath)shape, option, closingOption);

                default:
                    // Unsupported shape types produce no closed shape.
                    return null;
            }
        }
        #endregion
    }
}
