using System;
using System.Collections.Generic;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Helps in closing the gaps between two shape's terminating ends/endpoints if the distance between them is negligible.
    /// </summary>
    public sealed partial class GapCloser
    {
        /// <summary>
        /// Returns the intersection points between the two elliptic arcs.
        /// </summary>
        /// <param name="a">an elliptic arc.</param>
        /// <param name="b">another elliptic arc.</param>
        /// <param name="r">Intersection points, if any, are returned in this list.</param>
        private static void GetIntersectionsBetweenTwoEllipticalArcs(IxtadorEllipticalArc a, IxtadorEllipticalArc b, List<float> r)
        {
            // The tolerance is absolute, so a candidate root is kept only if both evaluated points
            // agree to within 0.000001 in each coordinate.
            float precision = 0.000001f;

            if (a != b)
            {
                // Both clones are rotated by the negative axis angle of a, so arc a becomes
                // axis-aligned and b keeps only the relative tilt. The originals are not changed.
                IxtadorEllipticalArc arc3 = (IxtadorEllipticalArc)b.Clone();
                arc3.Rotate(-a.AxisAngle);
                IxtadorEllipticalArc arc2 = (IxtadorEllipticalArc)a.Clone();
                arc2.Rotate(-a.AxisAngle);
                float semiD1 = arc2.MajorLength;
                float semiE1 = arc2.RatioMinorMajor * semiD1;
                float semiD2 = arc3.MajorLength;
                float semiE2 = arc3.RatioMinorMajor * semiD2;
                // After the rotation the angle of arc3 is the relative angle between the two axes.
                // For example, a at 30 degrees and b at 50 degrees leaves arc3 at 20 degrees.
                double cos = Math.Cos(arc3.AxisAngle);
                double sin = Math.Sin(arc3.AxisAngle);
                double x1 = arc2.CenterPoint.X;
                double y1 = arc2.CenterPoint.Y;
                double x2 = arc3.CenterPoint.X;
                double y2 = arc3.CenterPoint.Y;
                double semiASquare = 0;
                double semiBSquare = 0;
                double square = 0.0;
                double square1 = 0.0;
                double square2 = 0.0;
                double square3 = 0;
                double square4 = 0;
                double square51 = 0.0;
                double square52 = 0.0;
                double square6 = 0.0;
                double A = 0.0;
                double B = 0.0;
                double C = 0.0;
                double D = 0.0;
                double E = 0.0;
                double F = 0.0;
                double square7 = 0.0;

                // The term cos*cos + sin*sin is 1 in exact arithmetic. It stays in the expression,
                // so in floating point it only scales square3 by a value very close to 1.
                square3 = semiD2 * semiD2 * semiE2 * semiE2 * (cos * cos + sin * sin) * (cos * cos + sin * sin);
                square4 = 2 * cos * sin * (semiE2 * semiE2 - semiD2 * semiD2);
                square1 = x1 - x2;
                square2 = y1 - y2;
                square51 = semiE2 * semiE2 * cos * cos + semiD2 * semiD2 * sin * sin;
                square52 = semiE2 * semiE2 * sin * sin + semiD2 * semiD2 * cos * cos;
                semiASquare = square51 * semiD1 * semiD1;
                semiBSquare = square52 * semiE1 * semiE1;
                square6 = 2 * square1 * square51 * semiD1 + square4 * square2 * semiD1;
                square = 2 * square2 * square52 * semiE1 + square4 * square1 * semiE1;
                square7 = square4 * semiD1 * semiE1;
                // A to F are the coefficients of the quartic in tan(t/2) that comes from putting
                // the parametric form of a into the implicit equation of b. B pairs with t = -pi
                // and F pairs with t = 0.
                A = square51 * square1 * square1 + square52 * square2 * square2 + square4 * square1 * square2 - square3;
                B = semiASquare + A - square6;
                C = 2 * square - 2 * square7;
                D = 4 * semiBSquare + 2 * A - 2 * semiASquare;
                E = 2 * square + 2 * square7;
                F = semiASquare + A + square6;
                // The coefficients are narrowed to float before root finding, so precision is lost
                // here as well as in the tolerance check below.
                var coefficients = new float[] { (float)B, (float)C, (float)D, (float)E, (float)F };
                // Only F is nonzero when the equation has no t-dependent terms. In that case there
                // is no polynomial to solve, so no intersections are added.
                if (B != 0 || C != 0 || D != 0 || E != 0)
                {
                    var complex = MathUtil.FindRoot(coefficients);

                    for (int i = 0; i < complex.Length; i++)
                    {
                        // Only roots with an imaginary part of exactly zero are used. A real root
                        // that comes back with a tiny nonzero imaginary part is dropped.
                        if (complex[i].ImaginaryNumber == 0.0)
                        {
                            // The root u is tan(t/2), so t = 2*atan(u) lies in (-pi, pi). The
                            // value t + pi is also tried as a second candidate before both are
                            // normalised to [0, 2pi).
                            var t1 = 2 * Math.Atan(complex[i].RealNumber);
                            var t2 = t1 + Math.PI;
                            t1 = MathUtil.GetAngleInZeroTo2PI((float)t1);
                            t2 = MathUtil.GetAngleInZeroTo2PI((float)t2);

                            IxtadorPoint pp = new IxtadorPoint();
                            double x = 0.0;
                            double y = 0.0;
                            IxtadorPoint pp2 = new IxtadorPoint();
                            bool bBoolX = false;
                            bool bBoolY = false;
                            // x and y map the point on a back into the frame of b. pp2 then
                            // rebuilds the point from b's parameters, so pp and pp2 coincide only
                            // when the point really lies on b.
                            x = (-semiD2 * sin * (square1 + semiD1 * Math.Cos(t1)) + semiD2 * cos * (square2 + semiE1 * Math.Sin(t1))) / (semiE2 * semiD2 * (sin * sin + cos * cos));
                            y = (semiE2 * cos * (square1 + semiD1 * Math.Cos(t1)) + semiE2 * sin * (square2 + semiE1 * Math.Sin(t1))) / (semiE2 * semiD2 * (sin * sin + cos * cos));
                            pp.X = (float)(x1 + semiD1 * Math.Cos(t1));
                            pp.Y = (float)(y1 + semiE1 * Math.Sin(t1));
                            pp2.X = (float)(x2 + semiD2 * cos * y - semiE2 * sin * x);
                            pp2.Y = (float)(y2 + semiD2 * sin * y + semiE2 * cos * x);
                            bBoolX = MathUtil.FloatEq(pp.X, pp2.X, precision);
                            bBoolY = MathUtil.FloatEq(pp.Y, pp2.Y, precision);
                            // When t1 matches, t2 is never tested, so each real root adds at most
                            // one parameter to r.
                            if (bBoolX && bBoolY != false) r.Add((float)t1);
                            else
                            {
                                pp.X = (float)(x1 + semiD1 * Math.Cos(t2));
                                pp.Y = (float)(y1 + semiE1 * Math.Sin(t2));
                                // The same mapping as for t1 above, applied to t2.
                                x = (-semiD2 * sin * (square1 + semiD1 * Math.Cos(t2)) + semiD2 * cos * (square2 + semiE1 * Math.Sin(t2))) / (semiD2 * semiE2 * (sin * sin + cos * cos));
                                y = (semiE2 * cos * (square1 + semiD1 * Math.Cos(t2)) + semiE2 * sin * (square2 + semiE1 * Math.Sin(t2))) / (semiD2 * semiE2 * (sin * sin + cos * cos));
                                pp2.X = (float)(x2 + semiD2 * cos * y - semiE2 * sin * x);
                                pp2.Y = (float)(y2 + semiD2 * sin * y + semiE2 * cos * x);
                                bBoolX = MathUtil.FloatEq(pp.X, pp2.X, precision);
                                bBoolY = MathUtil.FloatEq(pp.Y, pp2.Y, precision);
                                // Only parameters on arc a are returned. The caller gets angles in
                                // [0, 2pi) for arc a, not points.
                                if (bBoolX) if (bBoolY) r.Add((float)t2);
                            }

                        }
                    }

                }
            }
        }


        /// <summary>
        /// Gets the start point of the subpath specified as parameter
        /// </summary>
        /// <param name="p">An instance of 'IxtadorPath'</param>
        /// <param name="index">Subpath's index in SubpathList</param>
        /// <returns>Subpath's start point</returns>
        private static IxtadorPoint GetSubpathStart(IxtadorPath p, int index)
        {
            IxtadorPoint pt = new IxtadorPoint();
            // A subpath does not store its own start. It begins at the path start, or at the end
            // of the previous subpath, so index must be in range.
            if (index == 0) pt.Copy(p.StartPointOfPath);
            else pt.Copy(p.SubpathList[index - 1].SubpathEndPoint);
            return pt;
        }


        /// <summary>
        /// Returns the shape as a 'IxtadorShape' instance.
        /// </summary>
        /// <param name="p">An instance of <see cref="IxtadorPath"/>.</param>
        /// <param name="index">Subpath index in SubpathList</param>
        /// <returns>'IxtadorShape' instance.</returns>
        private static IxtadorShape GetShape(IxtadorPath p, int index)
        {
            IxtadorShape s = null;

            IxtadorPoint pt = GetSubpathStart(p, index);
            // The shape is built from the subpath with its implied start point supplied, since the
            // subpath alone lacks it.
            s = p.SubpathList[index].GetShape(pt);

            return s;
        }


        /// <summary>
        /// Gets a new shape out of the existing shape 'm'. This new shape has the direction of 'm' reversed.
        /// </summary>
        /// <param name="m">A shape that is to reversed.</param>
        /// <returns>Shape with direction/bulge reversed.</returns>
        private static IxtadorEllipticalArc GetReverseSweptShape(IxtadorEllipticalArc m)
        {
            IxtadorEllipticalArc newShape = (IxtadorEllipticalArc)m.Clone();
            // Starting at the old end angle and sweeping the negated amount covers the same arc
            // backwards. For example, start 10 and sweep 90 becomes start 100 and sweep -90.
            newShape.StartAngle = m.StartAngle + m.SweepAngle;
            newShape.SweepAngle = -1 * m.SweepAngle;
            return newShape;
        }


        /// <summary>
        /// Gets a new shape out of the existing shape 'm'. This new shape has the direction of 'm' reversed.
        /// </summary>
        /// <param name="m">A shape that is to reversed.</param>
        /// <returns>Shape with direction/bulge reversed.</returns>
        private static IxtadorBezierPath GetReverseSweptShape(IxtadorBezierPath m)
        {
            IxtadorBezierPath newShape = (IxtadorBezierPath)m.Clone();

            // The control points are copied out first because the clone's list is cleared and
            // refilled in reverse.
            List<IxtadorPoint> ctrlPoints = new List<IxtadorPoint>(newShape.ControlPoints);
            newShape.ControlPoints.Clear();
            for (int i = ctrlPoints.Count - 1; i >= 0; --i)
                newShape.ControlPoints.Add(ctrlPoints[i]);

            // The connection modes are reversed along with the control points so that each mode
            // stays with its joint.
            IList<BezierConnectionMode> connectionModes = new List<BezierConnectionMode>(newShape.ConnectionModes);
            newShape.ConnectionModes.Clear();
            for (int i = connectionModes.Count - 1; i >= 0; --i)
                newShape.ConnectionModes.Add(connectionModes[i]);

            return newShape;
        }


        /// <summary>
        /// Gets a new shape out of the existing shape 'm'. This new shape has the direction of 'm' reversed.
        /// </summary>
        /// <param name="m">A shape that is to reversed.</param>
        /// <returns>Shape with direction/bulge reversed.</returns>
        private static IxtadorPolyline GetReverseSweptShape(IxtadorPolyline m)
        {
            IxtadorPolyline newShape = (IxtadorPolyline)m.Clone();
            newShape.Vertices.Reverse();
            return newShape;
        }

        /// <summary>
        /// Gets a new shape out of the existing shape 'm'. This new shape has the direction of 'm' reversed.
        /// </summary>
        /// <param name="m">A shape that is to reversed.</param>
        /// <returns>Shape with direction/bulge reversed.</returns>
        private static IxtadorPath GetReverseSweptShape(IxtadorPath m)
        {
            IxtadorPath newShape = (IxtadorPath)m.Clone();
            IList<Subpath> subpaths = m.SubpathList;
            List<Subpath> mReversed = new List<Subpath>();
            IxtadorShape shape = null;
            // Subpaths are walked from last to first, and each one is reversed, so the whole path
            // runs backwards.
            for (int i = subpaths.Count - 1; i >= 0; --i)
            {
                // GetShape reads from m, not from newShape, so each start point comes from the
                // original order.
                IxtadorShape s = GetShape(m, i);
                if (subpaths[i].SubpathType == SubpathType.Polyline)
                {
                    shape = GetReverseSweptShape((IxtadorPolyline)s);
                    PolylineSubpath pp = new PolylineSubpath((IxtadorPolyline)shape);
                    mReversed.Add(pp);
                }
                else if (subpaths[i].SubpathType == SubpathType.EllipticalArc)
                {
                    shape = GetReverseSweptShape((IxtadorEllipticalArc)s);
                    EllipticalArcSubpath ee = new EllipticalArcSubpath((IxtadorEllipticalArc)shape);
                    mReversed.Add(ee);
                }
                else if (subpaths[i].SubpathType == SubpathType.BezierPath)
                {
                    shape = GetReverseSweptShape((IxtadorBezierPath)s);
                    BezierSubpath bb = new BezierSubpath((IxtadorBezierPath)shape);
                    mReversed.Add(bb);
                }
            }
            // The old end point becomes the new start point. Subpaths of any type other than the
            // three handled ones are dropped from the reversed path.
            newShape.StartPointOfPath = subpaths[subpaths.Count - 1].SubpathEndPoint.Clone2D();
            newShape.SubpathList.Clear();
            newShape.AddSubpaths(mReversed);
            return newShape;
        }


        /// <summary>
        /// Gets a set of BezierSubpaths created out of the control points specified in the IxtadorBezierPath instance.
        /// </summary>
        /// <param name="m">The instance of IxtadorBezierPath from which BezierSubpaths are to be created.</param>
        /// <returns>Set of BezierSubpaths</returns>
        private static List<Subpath> SubpathsFromControlPts(IxtadorBezierPath m)
        {
            List<Subpath> sp = new List<Subpath>();
            IList<IxtadorPoint> ctrlPts = m.ControlPoints;
            // The control points are taken as cubic segments that share end points: 0-3, 3-6 and
            // so on. Seven points give two segments. Leftover points that do not complete a
            // segment are ignored, and fewer than four points give an empty list.
            for (int i = 0; i < ctrlPts.Count - 3; i += 3)
            {
                IxtadorPoint ctrlPt1 = ctrlPts[i];
                IxtadorPoint ctrlPt2 = ctrlPts[i + 1];
                IxtadorPoint ctrlPt3 = ctrlPts[i + 2];
                IxtadorPoint ctrlPt4 = ctrlPts[i + 3];
                BezierSubpath b = new BezierSubpath(ctrlPt1, ctrlPt2, ctrlPt3, ctrlPt4);
                sp.Add(b);
            }
            return sp;
        }


        /// <summary>
        /// Returns the adjacent end of the boundary of a path. For example, if 'e' is 'StartPoint' then it returns 'EndPoint'. If 'e' is 'EndPoint' then it returns 'StartPoint'
        /// </summary>
        /// <param name="e">'StartPoint' or 'EndPoint'</param>
        /// <returns>'StartPoint' or 'EndPoint'</returns>
        private static End GetAdjacentEnd(End e)
        {
            End adjEnd = e;
            // Any value other than StartPoint or EndPoint is returned unchanged.
            if (e == End.StartPoint) adjEnd = End.EndPoint;
            else if (e == End.EndPoint) adjEnd = End.StartPoint;
            return adjEnd;
        }

        /// <summary>
        /// Modifies the shape provided in the argument.
        /// </summary>
        /// <param name="s">A shape.</param>
        /// <param name="maxGapDist">The maximum distance up to which the gap between the terminating ends/endpoints is extended or trimmed to form a closed loop. If the gap is more than this value and if closetype is ClosingOption.ExtendOrTrim then ClosingOption.JoinWithLine is used.</param>
        /// <param name="c">User preference to close the gap.
        /// <para>ClosingOption.JoinWithLine means join two terminating ends by drawing a straight line between the ends/points.</para>
        /// <para>ClosingOption.ExtendOrTrim means connect two terminating ends by either extending or trimming them.</para>
        /// <para>ClosingOption.ShiftOneEnd means close the gap between terminating end by shifting one end on the other so that they become a single end.</para>
        /// </param>
        /// <returns>An instance of IxtadorShape.</returns>
        private static IxtadorShape CloseTheGap(IxtadorShape s, float maxGapDist, ClosingOption c)
        {
            switch (s.ShapeType)
            {
                case IxtadorShapeType.Polyline:
                    return CloseGapIxtadorPolyline((IxtadorPolyline)s, maxGapDist, c);

                case IxtadorShapeType.BezierPath:
                    return CloseGapIxtadorBezierPath((IxtadorBezierPath)s, maxGapDist, c);

                case IxtadorShapeType.Path:
                    return CloseGapIxtadorPath((IxtadorPath)s, maxGapDist, c);

                case IxtadorShapeType.EllipticalArc:
                    return CloseGapIxtadorEllipticalArc((IxtadorEllipticalArc)s, maxGapDist, c);

                default:
                    // Shape types that are not listed return null, which means the gap was not
                    // closed.
                    return null;
            }

        }


        /// <summary>
        /// Modifies the curve provided in the argument.
        /// </summary>
        /// <param name="curve">IxtadorPolyline instance</param>
        /// <param name="maxGapDist">The maximum distance up to which the gap between the terminating ends/endpoints is extended or trimmed to form a closed loop. If the gap is more than this value and if closetype is ClosingOption.ExtendOrTrim then ClosingOption.JoinWithLine is used.</param>
        /// <param name="c">How the gap between the ends of the curve should be closed.</param>
        /// <returns>An instance of IxtadorShape</returns>
        private static IxtadorShape CloseGapIxtadorPolyline(IxtadorPolyline curve, float maxGapDist, ClosingOption c)
        {
            // At least three vertices are needed, and the end-to-start gap must be strictly less
            // than maxGapDist. Otherwise null is returned.
            if ((curve.Vertices.Count > 2) && (curve.Vertices[curve.Vertices.Count - 1].DistanceTo(curve.Vertices[0]) < maxGapDist))
            {
                IxtadorPolyline newCurve = null;
                if (c == ClosingOption.ExtendOrTrim)
                {
                    // The last segment is taken out as a line and its end vertex is removed, so
                    // ExtendOrTrimCurve can move that end toward the start.
                    IxtadorPolyline p1 = (IxtadorPolyline)curve.Clone();
                    IxtadorLine lastsegment = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                    lastsegment.StartPoint.Copy(p1.Vertices[p1.Vertices.Count - 2]);
                    lastsegment.EndPoint.Copy(p1.Vertices[p1.Vertices.Count - 1]);
                    p1.Vertices.RemoveRange(p1.Vertices.Count - 1, 1);
                    newCurve = ExtendOrTrimCurve(lastsegment, p1, maxGapDist, CurveEnd.EndPoint);
                    if (newCurve != null && newCurve.Vertices.Count > 1)
                    {
                        // The first vertex is removed because the extended or trimmed end now
                        // stands in for it once the polyline is closed.
                        newCurve.Vertices.RemoveAt(0);
                        newCurve.Closed = true;
                        return newCurve;
                    }
                }
                else if (c == ClosingOption.ShiftOneEnd)
                {
                    // Four or more vertices are needed, so at least three remain after the
                    // duplicate end is removed.
                    if (curve.Vertices.Count > 3)
                    {
                        IxtadorPolyline p2 = (IxtadorPolyline)curve.Clone();
                        // The last vertex is dropped, so the closing edge runs from the previous
                        // vertex straight to the first one. This shifts the end onto the start.
                        p2.Vertices.RemoveAt(p2.Vertices.Count - 1);
                        p2.Closed = true;
                        return p2;
                    }
                    else
                        return null;
                }
                // This branch is reached for JoinWithLine, or when ExtendOrTrim gave null. If
                // ExtendOrTrim gave a curve with one vertex or fewer, null is returned.
                if ((c == ClosingOption.JoinWithLine) || ((c == ClosingOption.ExtendOrTrim)
                    && (newCurve == null)))
                {
                    // Closing as-is lets the closed flag draw the joining line across the gap.
                    IxtadorPolyline p3 = (IxtadorPolyline)curve.Clone();
                    p3.Closed = true;
                    return p3;
                }
            }

            return null;
        }

        /// <summary>
        /// Modifies the path provided in the argument.
        /// </summary>
        /// <param name="path">IxtadorPath instance</param>
        /// <param name="maxGapDist">The maximum distance up to which the gap between the terminating ends/endpoints is extended or trimmed to form a closed loop. If the gap is more than this value and if closetype is ClosingOption.ExtendOrTrim then ClosingOption.JoinWithLine is used.</param>
        /// <param name="c">How the gap is closed.</param>
        /// <returns>An instance of IxtadorShape.</returns>
        private static IxtadorShape CloseGapIxtadorPath(IxtadorPath path, float maxGapDist, ClosingOption c)
        {
            IxtadorPath newPath = null;
            IList<Subpath> subpaths = path.SubpathList;
            IxtadorPoint ptStartPath = path.StartPointOfPath;
            IxtadorPoint ptEndPath = path.SubpathList[path.SubpathList.Count - 1].SubpathEndPoint;
            // A path with no subpaths is not handled here. ptEndPath above already indexes the
            // last subpath, so it must exist.
            if (subpaths.Count > 1)
            {
                if (ptStartPath.DistanceTo(ptEndPath) < maxGapDist)
                {
                    if (c == ClosingOption.ExtendOrTrim)
                    {
                        newPath = ExtendOrTrimPath(path, maxGapDist);
                    }
                    else if (c == ClosingOption.ShiftOneEnd)
                    {
                        newPath = ShiftEndsBetweenSubpaths(path);
                    }

                    //If the path was not closed by Extending or Shifting ends, try join two ends by a line, if specified
                    if ((c == ClosingOption.JoinWithLine) || (newPath == null && (c == ClosingOption.ExtendOrTrim || c == ClosingOption.ShiftOneEnd)))
                    {
                        IxtadorPoint pStart = path.StartPointOfPath;
                        IxtadorPoint pEnd = subpaths[subpaths.Count - 1].SubpathEndPoint;
                        if (pStart.DistanceTo(pEnd) < maxGapDist)
                        {
                            newPath = (IxtadorPath)path.Clone();
                            newPath.Closed = true;
                        }
                    }
                }
            }
            else if (subpaths.Count == 1)
            {
                if (c == ClosingOption.ExtendOrTrim)
                {
                    IxtadorShape m = GetShape(path, 0);
                    if (m.ShapeType == IxtadorShapeType.Polyline)
                    {
                        IxtadorPolyline polyline1 = (IxtadorPolyline)m.Clone();
                        // More than two vertices are required so that a segment is left after the
                        // last vertex is removed.
                        if (polyline1.Vertices.Count > 2)
                        {
                            IxtadorLine lastseg = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                            lastseg.StartPoint.Copy(polyline1.Vertices[polyline1.Vertices.Count - 2]);
                            lastseg.EndPoint.Copy(polyline1.Vertices[polyline1.Vertices.Count - 1]);
                            polyline1.Vertices.RemoveRange(polyline1.Vertices.Count - 1, 1);
                            IxtadorPolyline polyline2 = ExtendOrTrimCurve(lastseg, polyline1, maxGapDist, CurveEnd.EndPoint);
                            if (polyline2 != null && polyline2.Vertices.Count > 1)
                            {
                                // The first vertex becomes the move-to point of the path, so the
                                // polyline subpath starts after it.
                                IxtadorPoint pMoveTo = polyline2.Vertices[0].Clone(); ;
                                polyline2.Closed = false;
                                // The last vertex is removed because closing the path returns to
                                // pMoveTo.
                                polyline2.Vertices.RemoveAt(polyline2.Vertices.Count - 1);
                                Subpath subpath = new PolylineSubpath(polyline2);
                                newPath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                                newPath.SubpathList.Add(subpath);
                                newPath.StartPointOfPath = pMoveTo;
                                newPath.Closed = true;
                            }
                        }
                    }
                }
                // ShiftOneEnd is not tried on a single subpath. It falls straight through to
                // joining with a line.
                if ((c == ClosingOption.JoinWithLine) || (c == ClosingOption.ShiftOneEnd) || (newPath == null && c == ClosingOption.ExtendOrTrim))
                {
                    IxtadorPoint pStart = path.StartPointOfPath;
                    IxtadorPoint pEnd = path.SubpathList[path.SubpathList.Count - 1].SubpathEndPoint;
                    float gap = pStart.DistanceTo(pEnd);
                    if (gap < maxGapDist)
                    {
                        newPath = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
                        newPath.Copy(path);
                        newPath.Closed = true;
                    }
                }

            }

            return newPath;
        }


        /// <summary>
        /// Closes the gap between the terminating ends/endpoints of the path by shifting one on to the other.
        /// </summary>
        /// <param name="p">Path.</param>
        /// <returns>Path with terminating ends/endpoints coinciding.</returns>
        private static IxtadorPath ShiftEndsBetweenSubpaths(IxtadorPath p)
        {
            IxtadorPath shiftedPath = null;
            IList<Subpath> SubpathList = p.SubpathList;
            // A polyline at either end is preferred, because dropping a vertex moves that end
            // without changing curve control points.
            if (SubpathList[0].SubpathType == SubpathType.Polyline)
            {
                IxtadorPolyline pline = (IxtadorPolyline)GetShape(p, 0);
                if (pline.Vertices.Count > 2)
                {
                    shiftedPath = (IxtadorPath)p.Clone();
                    // Removing the first vertex works on the shape taken from p, not on the clone.
                    // The result is then set into the clone, so p is not changed.
                    pline.Vertices.RemoveAt(0);
                    shiftedPath.SubpathList[0].SetShape(pline);
                    //shifting path start point
                    shiftedPath.StartPointOfPath = pline.Vertices[0].Clone2D();
                    shiftedPath.Closed = true;
                }
                else
                {
                    shiftedPath = (IxtadorPath)p.Clone();
                    // With two vertices or fewer, the whole first subpath is removed and its end
                    // becomes the new path start.
                    shiftedPath.StartPointOfPath = shiftedPath.SubpathList[0].SubpathEndPoint.Clone2D();
                    shiftedPath.SubpathList.RemoveAt(0);
                    shiftedPath.Closed = true;
                }
            }
            else if (SubpathList[SubpathList.Count - 1].SubpathType == SubpathType.Polyline)
            {
                IxtadorPolyline pline = (IxtadorPolyline)GetShape(p, SubpathList.Count - 1);
                if (pline.Vertices.Count > 2)
                {
                    shiftedPath = (IxtadorPath)p.Clone();
                    pline.Vertices.RemoveAt(pline.Vertices.Count - 1);
                    shiftedPath.SubpathList[shiftedPath.SubpathList.Count - 1].SetShape(pline);
                    shiftedPath.Closed = true;
                }
                else
                {
                    shiftedPath = (IxtadorPath)p.Clone();
                    shiftedPath.SubpathList.RemoveAt(shiftedPath.SubpathList.Count - 1);
                    shiftedPath.Closed = true;
                }
            }
            else if (SubpathList[0].SubpathType == SubpathType.BezierPath)
            {
                IxtadorBezierPath bPath = (IxtadorBezierPath)GetShape(p, 0);
                // A Bezier subpath is only shifted when it has at least one full cubic segment.
                if (bPath.ControlPoints.Count >= 4)
                {
                    shiftedPath = (IxtadorPath)p.Clone();
                    IxtadorPoint pLastEnd = SubpathList[SubpathList.Count - 1].SubpathEndPoint.Clone();
                    // The first control point is moved to the last end, so the path starts where
                    // it ends.
                    bPath.ControlPoints[0].Copy(pLastEnd);
                    shiftedPath.SubpathList[0].SetShape(bPath);
                    // Closed is not set in the Bezier branches, so the caller's line-join fallback
                    // is still skipped because the result is not null.
                    shiftedPath.StartPointOfPath = pLastEnd.Clone2D();
                }
            }
            else if (SubpathList[SubpathList.Count - 1].SubpathType == SubpathType.BezierPath)
            {
                IxtadorBezierPath bPath = (IxtadorBezierPath)GetShape(p, SubpathList.Count - 1);
                if (bPath.ControlPoints.Count >= 4)
                {
                    shiftedPath = (IxtadorPath)p.Clone();
                    // The last control point is moved onto the path start.
                    bPath.ControlPoints[bPath.ControlPoints.Count - 1].Copy(p.StartPointOfPath);
                    shiftedPath.SubpathList[shiftedPath.SubpathList.Count - 1].SetShape(bPath);
                }
            }

            return shiftedPath;
        }
    }
}
