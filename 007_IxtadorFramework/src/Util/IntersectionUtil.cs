/*
 * Finds where an infinite straight line, given by coefficients A, B and C, crosses lines,
 * polylines, elliptical arcs, cubic Bezier paths and composite paths, and turns those crossings
 * into either points or shape-local parameters. Public entry points switch on ShapeType and pass
 * the work to private per-shape solvers. Polylines are tested edge by edge, arcs are rotated into
 * an axis-aligned frame and solved as a trigonometric equation, and Bezier segments are solved as
 * cubic polynomials. A flag chooses whether crossings must lie on the shape or may fall on its
 * extensions, and FindLineIntersectionsWithShape can also keep only crossings inside the given
 * segment. Every method appends to the output list it is given and never clears it.
 */
namespace Ixtador.Framework.Util
{
    #region Using Directives

    using Ixtador.Framework.DataStructures;
    using Ixtador.Framework.Shapes;
    using System;
    using System.Collections.Generic;

    #endregion ' Using Directives '

    /// <summary>
    /// Holds only static methods and no fields, so each call works solely on its arguments and the
    /// caller-supplied output list.
    /// </summary>
    public sealed class IntersectionUtil
    {
        /// <summary>
        /// Collects a PolylineParameter, made of edge index and t along that edge, for each edge
        /// the line crosses at or between its two vertices. Edge i runs from vertex i to vertex
        /// i+1, and the modulo lets a closed polyline's last edge wrap back to vertex 0. Example: 4
        /// open vertices give edges 0 to 2; closed, they give edges 0 to 3, with edge 3 running
        /// from vertex 3 to vertex 0.
        /// </summary>
        private static void FindLineIntersectionWithPolyline1(LineEquation line, IxtadorPolyline polyline, IList<PolylineParameter> intersectionPointParameterList)
        {
            List<IxtadorPoint> pointList = polyline.Vertices;
            // An open polyline with n vertices has n-1 edges and a closed one has n; with no
            // vertices the loop does nothing in either case.
            int endIndex = polyline.Closed ? pointList.Count : pointList.Count - 1;
            for (int index = 0; index < endIndex; index++)
            {
                IxtadorPoint intersection = line.Intersection(pointList[index], pointList[(index + 1) % pointList.Count]);
                if (intersection != null)
                {
                    float t = PointUtil.FindParametricTOfAPointOnLine(intersection, pointList[index], pointList[(index + 1) % pointList.Count]);
                    // Both ends are inclusive, so a line through a shared vertex can be reported
                    // twice: once as t = 1 on one edge and once as t = 0 on the next.
                    if (t >= 0.0f && t <= 1.0f)
                    {
                        intersectionPointParameterList.Add(new PolylineParameter(index, t));
                    }
                }
            }
        }

        /// <summary>
        /// Same edge walk as FindLineIntersectionWithPolyline1, but the first and last edges keep
        /// crossings at any t, so hits on the extensions past the polyline's two ends are included;
        /// inner edges still need t in 0..1. For a closed polyline the two edges that accept any t
        /// are edge 0 and the wrap-around edge.
        /// </summary>
        private static void FindLineIntersectionWithPolyline2(LineEquation line, IxtadorPolyline polyline, IList<PolylineParameter> intersectionPointParameterList)
        {
            List<IxtadorPoint> pointList = polyline.Vertices;
            int endIndex = polyline.Closed ? pointList.Count : pointList.Count - 1;
            for (int index = 0; index < endIndex; index++)
            {
                IxtadorPoint intersection = line.Intersection(pointList[index], pointList[(index + 1) % pointList.Count]);
                if (intersection != null)
                {
                    float t = PointUtil.FindParametricTOfAPointOnLine(intersection, pointList[index], pointList[(index + 1) % pointList.Count]);
                    // Example: with 5 open vertices endIndex is 4, so edges 0 and 3 accept any t
                    // while edges 1 and 2 must lie within 0..1. With only two vertices the single
                    // edge is both first and last, so every crossing is kept.
                    if (index == 0 || index == endIndex - 1)
                    {
                        intersectionPointParameterList.Add(new PolylineParameter(index, t));
                    }
                    else if (t >= 0.0f && t <= 1.0f)
                    {
                        intersectionPointParameterList.Add(new PolylineParameter(index, t));
                    }
                }
            }
        }

        /// <summary>
        /// Point-returning variant used by FindIntersectionWithLine. It walks the edges and applies
        /// the 0..1 test like FindLineIntersectionWithPolyline1, but it appends the intersection
        /// points themselves, in edge order, instead of edge parameters.
        /// </summary>
        private static void FindLineIntersectionWithPolyline(LineEquation line, IxtadorPolyline polyline, IList<IxtadorPoint> intersectionPointList)
        {
            List<IxtadorPoint> pointList = polyline.Vertices;
            int endIndex = polyline.Closed ? pointList.Count : pointList.Count - 1;
            for (int index = 0; index < endIndex; index++)
            {
                // The line intersection is tested against t, so only crossings between the two
                // vertices, ends included, are added.
                IxtadorPoint intersection = line.Intersection(pointList[index], pointList[(index + 1) % pointList.Count]);
                if (intersection != null)
                {
                    float t = PointUtil.FindParametricTOfAPointOnLine(intersection, pointList[index], pointList[(index + 1) % pointList.Count]);
                    if (t >= 0.0f && t <= 1.0f)
                    {
                        intersectionPointList.Add(intersection);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the points where the line crosses an elliptical arc, limited to the arc's own
        /// angular range. Rotating both the arc and the line by the negative axis angle makes the
        /// ellipse axis-aligned, so a point on it is centre + (rx cos t, ry sin t). Substituting
        /// that point into the line equation leaves one equation in t, which
        /// MathUtil.SolveTrigonometricEquation solves. FindLineIntersectionsWithEllipticalArc uses
        /// the same set-up but returns angles.
        /// </summary>
        public static void LineEllipticalArcIntersection(LineEquation lineEquation, IxtadorEllipticalArc arcToFindIntersect, IList<IxtadorPoint> intersectionPointList)
        {
            // Rotating a clone keeps the rotation off the caller's arc.
            IxtadorEllipticalArc cloneArc = (IxtadorEllipticalArc)arcToFindIntersect.Clone();
            //rotate arc by negative angle
            cloneArc.Rotate(-arcToFindIntersect.AxisAngle);

            // The line has to be rotated by the same angle as the arc so both sit in one frame;
            // rotating only one of them would solve against a mismatched line.
            LineEquation rotatedEquation = lineEquation.GetRotatedEquation(-arcToFindIntersect.AxisAngle);

            //rx variable
            double major = cloneArc.MajorLength;

            //ry variable
            double minor = cloneArc.MajorLength * cloneArc.RatioMinorMajor;

            // substitute coefficients into equation a * rx * cos(t) + b * ry * sin(t) = c
            double a = rotatedEquation.A;
            double b = rotatedEquation.B;
            double c = rotatedEquation.C;

            //center
            //x0
            double color = cloneArc.CenterPoint.X;

            //y0       
            double mov = cloneArc.CenterPoint.Y;


            // ap and bp are the cos t and sin t coefficients after substitution, and cp gathers
            // the terms that do not depend on t, which is the line evaluated at the ellipse
            // centre. Example: rx = 2, ry = 1, centre (0,0) and the line x = 1 written as A = 1, B
            // = 0, C = -1 give ap = 2, bp = 0 and cp = -1, so 2 cos t - 1 = 0 and cos t = 1/2.
            double ap = a * major;
            double bp = b * minor;
            double cp = a * color + b * mov + c;

            double t1;
            double t2;
            // A false return leaves the output list untouched; a true one yields two angles, t1
            // and t2, in the rotated frame.
            if (MathUtil.SolveTrigonometricEquation(ap, bp, cp, out t1, out t2))
            {
                List<double> tList = new List<double>();
                tList.Add(t1);
                tList.Add(t2);
                for (int index = 0; index < tList.Count; index++)
                {
                    double t = tList[index];

                    // The point is rebuilt from the original arc's axis angle, length and centre,
                    // so it lies in unrotated coordinates. Only solutions within the rotated
                    // clone's start and sweep are added, so the rest of the full ellipse is skipped.
                    IxtadorPoint point = EllipseUtil.FindPointOnEllipticalArc((float)t, arcToFindIntersect.AxisAngle, arcToFindIntersect.MajorLength, arcToFindIntersect.MajorLength * arcToFindIntersect.RatioMinorMajor, arcToFindIntersect.CenterPoint);
                    if (point != null && MathUtil.AngleOnOrInsideRange(t, cloneArc.StartAngle, cloneArc.SweepAngle))
                    {
                        intersectionPointList.Add(point);
                    }
                }
            }
        }

        /// <summary>
        /// Walks a cubic Bezier path segment by segment. Consecutive segments share an end control
        /// point, so segment k uses control points 3k to 3k+3. Each segment's roots come back as
        /// raw t values, and only those within 0..1, the segment's own span, become
        /// BezierParameters. Example: 7 control points give index 0 and 3, that is segments 0 and
        /// 1; an 8th or 9th point that cannot complete a segment is ignored.
        /// </summary>
        private static void FindLineIntersectionWithBezier(LineEquation line, IxtadorBezierPath bezier, IList<BezierParameter> intersectionPointParameterList)
        {
            List<double> tList = new List<double>();
            IList<IxtadorPoint> cPoints = bezier.ControlPoints;
            for (int index = 0; index < cPoints.Count - 3; index += 3)
            {
                // tList is reused across segments and must be cleared before each call, or roots
                // from earlier segments would be tagged with this segment's index.
                tList.Clear();
                FindLineIntersectionWithBezier(line, cPoints[index], cPoints[index + 1], cPoints[index + 2], cPoints[index + 3], tList);
                if (tList.Count > 0)
                {
                    for (int i = 0; i < tList.Count; i++)
                    {
                        double t = tList[i];

                        if (t >= 0 && t <= 1)
                        {
                            BezierParameter bp = new BezierParameter(index / 3, t);
                            intersectionPointParameterList.Add(bp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Variant used when findIntersectionOnlyOnShape is false. The first and last segments keep
        /// roots at any t, which reaches onto the cubic's continuation beyond the path's two ends,
        /// while inner segments still need t in 0..1.
        /// </summary>
        private static void FindLineIntersectionWithBezierPath2(LineEquation line, IxtadorBezierPath bezier, IList<BezierParameter> intersectionPointParameterList)
        {
            List<double> tList = new List<double>();
            IList<IxtadorPoint> cPoints = bezier.ControlPoints;
            // For a path of 3n+1 control points, Count - 4 is the index where the last segment
            // starts. Example: 7 points give 3, so the segment at index 3 is last; 4 points give
            // 0, so the single segment is both first and last.
            int lastSubshapeIndex = cPoints.Count - 4;
            for (int index = 0; index < cPoints.Count - 3; index += 3)
            {
                tList.Clear();
                FindLineIntersectionWithBezier(line, cPoints[index], cPoints[index + 1], cPoints[index + 2], cPoints[index + 3], tList);
                if (tList.Count > 0)
                {
                    for (int i = 0; i < tList.Count; i++)
                    {
                        double t = tList[i];
                        if (index == 0 || index == lastSubshapeIndex)
                        {
                            BezierParameter bp = new BezierParameter(index / 3, t);
                            intersectionPointParameterList.Add(bp);
                        }
                        else if (t >= 0 && t <= 1)
                        {
                            BezierParameter bp = new BezierParameter(index / 3, t);
                            intersectionPointParameterList.Add(bp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Substitutes the cubic Bezier B(t) = (1-t)^3 p0 + 3(1-t)^2 t p1 + 3(1-t) t^2 p2 + t^3 p3
        /// into A x + B y + C = 0 and collects powers of t. The sums term1+term2, term3+term4 and
        /// term5+term6 are the t^3, t^2 and t coefficients, and term7 is the constant, which is the
        /// line evaluated at p0. Roots are appended to tList with no 0..1 check, so callers decide
        /// which to keep.
        /// </summary>
        private static void FindLineIntersectionWithBezier(LineEquation line, IxtadorPoint p0, IxtadorPoint p1, IxtadorPoint p2, IxtadorPoint p3, IList<double> tList)
        {
            double a = line.A;
            double b = line.B;
            double c = line.C;

            double term1 = -p0.X * a + 3 * p1.X * a - 3 * p2.X * a + p3.X * a;
            double term2 = -p0.Y * b + 3 * p1.Y * b - 3 * p2.Y * b + p3.Y * b;
            double term3 = 3 * p0.X * a - 6 * p1.X * a + 3 * p2.X * a;
            double term4 = 3 * p0.Y * b - 6 * p1.Y * b + 3 * p2.Y * b;
            double term5 = -3 * p0.X * a + 3 * p1.X * a;
            double term6 = -3 * p0.Y * b + 3 * p1.Y * b;
            double term7 = p0.X * a + p0.Y * b + c;

            double[] coefArray = new double[4];
            coefArray[0] = term1 + term2;
            coefArray[1] = term3 + term4;
            coefArray[2] = term5 + term6;
            coefArray[3] = term7;
            // When every t-dependent coefficient is zero, A x + B y + C has the same value all
            // along the segment, so the segment lies wholly on the line or never meets it, and no
            // root is sought. Example: p0 = p1 = p2 = p3 makes all three sums zero.
            if (term1 + term2 != 0 || term3 + term4 != 0 || term5 + term6 != 0)
            {
                ComplexNumber[] rootList = MathUtil.FindRoot(coefArray);
                for (int index = 0; index < rootList.Length; index++)
                {
                    // Only roots whose imaginary part is exactly zero count as crossings; complex
                    // roots are dropped.
                    if (rootList[index].ImaginaryNumber == 0)
                    {
                        double t = rootList[index].RealNumber;
                        tList.Add(t);
                    }
                }
            }
        }

        /// <summary>
        /// On-shape version for composite paths. PathUtil.FindSubShapeOfPath fetches each subpath
        /// as a standalone shape, which is then intersected by the matching per-shape routine in
        /// on-shape mode. Each local result is wrapped in a PathParameter that carries the subpath
        /// type and index. All results are gathered first and then sorted, so the caller receives
        /// them in PathParameter's own order rather than in subpath order.
        /// </summary>
        private static void FindLineIntersectionWithPath(LineEquation line, IxtadorPath path, IList<PathParameter> intersectionPointParameterList)
        {
            List<PolylineParameter> polylineShapeList = new List<PolylineParameter>();
            List<float> thetaList = new List<float>();
            List<BezierParameter> bezierShapeList = new List<BezierParameter>();
            List<PathParameter> pathShapeList = new List<PathParameter>();

            IList<Subpath> subpathList = path.SubpathList;

            // The loop below treats endIndex as inclusive, so a closed path asks
            // FindSubShapeOfPath for one index past the last subpath; a null result for any index
            // is skipped.
            int endIndex = path.Closed ? subpathList.Count : subpathList.Count - 1;
            for (int index = 0; index <= endIndex; index++)
            {
                IxtadorShape subShape = PathUtil.FindSubShapeOfPath(path, index);
                if (subShape != null)
                {
                    switch (subShape.ShapeType)
                    {
                        case IxtadorShapeType.Polyline:
                            // The scratch lists are cleared before each subpath so that earlier
                            // results are not wrapped again under a later index.
                            polylineShapeList.Clear();
                            FindLineIntersectionWithPolyline1(line, (IxtadorPolyline)subShape, polylineShapeList);
                            for (int subIndex = 0; subIndex < polylineShapeList.Count; subIndex++)
                            {
                                pathShapeList.Add(new PathParameter(SubpathType.Polyline, index, polylineShapeList[subIndex].Segment, polylineShapeList[subIndex].T));
                            }
                            break;

                        case IxtadorShapeType.EllipticalArc:
                            thetaList.Clear();
                            IxtadorEllipticalArc arc = (IxtadorEllipticalArc)subShape;
                            // Arc results are angles, so PathUtil.CreateEllipticalArcPathParameter
                            // turns each one into a PathParameter; the polyline and Bezier cases
                            // copy segment and t directly.
                            FindLineIntersectionsWithEllipticalArc(line, arc, true, thetaList);
                            for (int subIndex = 0; subIndex < thetaList.Count; subIndex++)
                            {
                                PathParameter pathParameter = PathUtil.CreateEllipticalArcPathParameter(arc, thetaList[subIndex], index);
                                pathShapeList.Add(pathParameter);
                            }
                            break;

                        case IxtadorShapeType.BezierPath:
                            bezierShapeList.Clear();
                            FindLineIntersectionWithBezier(line, (IxtadorBezierPath)subShape, bezierShapeList);
                            for (int subIndex = 0; subIndex < bezierShapeList.Count; subIndex++)
                            {
                                pathShapeList.Add(new PathParameter(SubpathType.BezierPath, index, bezierShapeList[subIndex].Segment, bezierShapeList[subIndex].U));
                            }
                            break;
                    }
                }
            }
            // Only the new results are sorted; entries already in the caller's list stay ahead of
            // them and are not sorted with them.
            pathShapeList.Sort();
            for (int index = 0; index < pathShapeList.Count; index++)
            {
                intersectionPointParameterList.Add(pathShapeList[index]);
            }
        }

        /// <summary>
        /// Off-shape version. It walks the subpaths like FindLineIntersectionWithPath, but it
        /// chooses the on-shape flag for each index and appends results straight to the caller's
        /// list in subpath order, without sorting.
        /// </summary>
        private static void FindLineIntersectionWithPath2(LineEquation line, IxtadorPath path, IList<PathParameter> intersectionPointParameterList)
        {
            List<PolylineParameter> polylineShapeList = new List<PolylineParameter>();
            List<float> thetaList = new List<float>();
            List<BezierParameter> bezierShapeList = new List<BezierParameter>();
            IList<Subpath> subpathList = path.SubpathList;
            int endIndex = path.Closed ? subpathList.Count : subpathList.Count - 1;
            bool subshapeLessThanLastSubshapeIndex = false;
            for (int index = 0; index <= endIndex; index++)
            {
                // For a closed path every subpath is checked on-shape only. For an open path, only
                // subpath 0 and the one at endIndex drop the restriction. Example: an open path of
                // 3 subpaths has endIndex 2, so subpaths 0 and 2 accept extension hits and subpath
                // 1 does not. For an arc subpath, off-shape mode covers the whole ellipse.
                subshapeLessThanLastSubshapeIndex = path.Closed ? true : index != 0 && index != endIndex ? true : false;
                IxtadorShape subShape = PathUtil.FindSubShapeOfPath(path, index);
                if (subShape != null)
                {
                    switch (subShape.ShapeType)
                    {
                        case IxtadorShapeType.Polyline:
                            polylineShapeList.Clear();
                            FindLineIntersectionsWithPolyline(line, (IxtadorPolyline)subShape, subshapeLessThanLastSubshapeIndex, polylineShapeList);
                            for (int subIndex = 0; subIndex < polylineShapeList.Count; subIndex++)
                            {
                                intersectionPointParameterList.Add(new PathParameter(SubpathType.Polyline, index, polylineShapeList[subIndex].Segment, polylineShapeList[subIndex].T));
                            }
                            break;

                        case IxtadorShapeType.EllipticalArc:
                            thetaList.Clear();
                            IxtadorEllipticalArc arc = (IxtadorEllipticalArc)subShape;
                            FindLineIntersectionsWithEllipticalArc(line, arc, subshapeLessThanLastSubshapeIndex, thetaList);
                            for (int subIndex = 0; subIndex < thetaList.Count; subIndex++)
                            {
                                PathParameter pathParameter = PathUtil.CreateEllipticalArcPathParameter(arc, thetaList[subIndex], index);
                                intersectionPointParameterList.Add(pathParameter);
                            }
                            break;

                        case IxtadorShapeType.BezierPath:
                            bezierShapeList.Clear();
                            FindLineIntersectionsWithBezierPath(line, (IxtadorBezierPath)subShape, subshapeLessThanLastSubshapeIndex, bezierShapeList);
                            for (int subIndex = 0; subIndex < bezierShapeList.Count; subIndex++)
                            {
                                intersectionPointParameterList.Add(new PathParameter(SubpathType.BezierPath, index, bezierShapeList[subIndex].Segment, bezierShapeList[subIndex].U));
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Point-returning dispatcher. Polyline, arc, Bezier and path crossings are restricted to
        /// the shape, and the parameter results for Bezier paths and paths are turned back into
        /// points, skipping any that come back null. Any ShapeType without a case leaves
        /// intersectionPointList unchanged.
        /// </summary>
        public static void FindIntersectionWithLine(LineEquation lineEquation, IxtadorShape shapeToFindIntersect, IList<IxtadorPoint> intersectionPointList)
        {
            switch (shapeToFindIntersect.ShapeType)
            {
                case IxtadorShapeType.Line:

                    // No t test is applied here; the point is added exactly as
                    // LineEquation.Intersection returns it.
                    IxtadorPoint point = lineEquation.Intersection((IxtadorLine)shapeToFindIntersect);
                    if (point != null)
                    {
                        intersectionPointList.Add(point);
                    }
                    break;

                case IxtadorShapeType.Polyline:
                    FindLineIntersectionWithPolyline(lineEquation, (IxtadorPolyline)shapeToFindIntersect, intersectionPointList);
                    break;

                case IxtadorShapeType.EllipticalArc:
                    LineEllipticalArcIntersection(lineEquation, (IxtadorEllipticalArc)shapeToFindIntersect, intersectionPointList);
                    break;

                case IxtadorShapeType.BezierPath:
                    IxtadorBezierPath bezier = (IxtadorBezierPath)shapeToFindIntersect;
                    List<BezierParameter> bezierParameterList = new List<BezierParameter>();
                    FindLineIntersectionsWithBezierPath(lineEquation, bezier, true, bezierParameterList);
                    for (int index = 0; index < bezierParameterList.Count; index++)
                    {
                        IxtadorPoint intersectPoint = BezierUtil.FindPointOnABezierPath(bezierParameterList[index], bezier);
                        if (intersectPoint != null)
                        {
                            intersectionPointList.Add(intersectPoint);
                        }
                    }
                    break;

                case IxtadorShapeType.Path:
                    IxtadorPath path = (IxtadorPath)shapeToFindIntersect;
                    IList<PathParameter> paramList = new List<PathParameter>();
                    FindLineIntersectionsWithPath(lineEquation, path, true, paramList);
                    for (int index = 0; index < paramList.Count; index++)
                    {
                        IxtadorPoint intersectPoint = PathUtil.FindPointOnPath(path, paramList[index]);
                        if (intersectPoint != null)
                        {
                            intersectionPointList.Add(intersectPoint);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the crossing as t along lineToFindIntersect, from start to end. With
        /// findIntersectionOnlyOnShape set, only t within 0..1 is kept; otherwise a crossing on the
        /// segment's extension, such as t = -0.5 before the start, is returned as well. A null
        /// intersection adds nothing.
        /// </summary>
        public static void FindLineIntersectionsWithLine(LineEquation lineEquation, IxtadorLine lineToFindIntersect, bool findIntersectionOnlyOnShape, IList<float> intersectionTList)
        {
            IxtadorPoint intersection = lineEquation.Intersection(lineToFindIntersect);
            if (intersection != null)
            {
                float t = PointUtil.FindParametricTOfAPointOnLine(intersection, lineToFindIntersect.StartPoint, lineToFindIntersect.EndPoint);
                if (findIntersectionOnlyOnShape)
                {
                    if (t >= 0.0f && t <= 1.0f)
                    {
                        intersectionTList.Add(t);
                    }
                }
                else
                {
                    intersectionTList.Add(t);
                }
            }
        }

        /// <summary>
        /// The flag picks the edge walk: true keeps every edge within 0..1, and false lets the
        /// first and last edges extend.
        /// </summary>
        public static void FindLineIntersectionsWithPolyline(LineEquation lineEquation, IxtadorPolyline polylineToFindIntersect, bool findIntersectionOnlyOnShape, IList<PolylineParameter> intersectionPointParameterList)
        {
            if (findIntersectionOnlyOnShape)
            {
                FindLineIntersectionWithPolyline1(lineEquation, polylineToFindIntersect, intersectionPointParameterList);
            }
            else
            {
                FindLineIntersectionWithPolyline2(lineEquation, polylineToFindIntersect, intersectionPointParameterList);
            }
        }

        /// <summary>
        /// Uses the same rotated-frame set-up as LineEllipticalArcIntersection, but returns the
        /// solved angles t1 and t2 as floats instead of points. Callers rebuild the points by
        /// passing these angles, together with the arc's original axis angle, to
        /// EllipseUtil.FindPointOnEllipticalArc, as LineEllipticalArcIntersection does.
        /// </summary>
        public static void FindLineIntersectionsWithEllipticalArc(LineEquation lineEquation, IxtadorEllipticalArc arcToFindIntersect, bool findIntersectionOnlyOnShape, IList<float> intersectionThetaList)
        {
            IxtadorEllipticalArc cloneArc = (IxtadorEllipticalArc)arcToFindIntersect.Clone();
            //Rotate arc by negative angle
            cloneArc.Rotate(-arcToFindIntersect.AxisAngle);

            //Rotate line equation by negative angle
            LineEquation rotatedEquation = lineEquation.GetRotatedEquation(-arcToFindIntersect.AxisAngle);

            //rx variable
            double major = cloneArc.MajorLength;

            //ry variable
            double minor = cloneArc.MajorLength * cloneArc.RatioMinorMajor;

            // substitute coefficients into equation a * rx * cos(t) + b * ry * sin(t) = c
            double a = rotatedEquation.A;
            double b = rotatedEquation.B;
            double c = rotatedEquation.C;

            //center
            //x0
            double color = cloneArc.CenterPoint.X;

            //y0       
            double mov = cloneArc.CenterPoint.Y;

            double ap = a * major;
            double bp = b * minor;
            double cp = a * color + b * mov + c;

            double t1;
            double t2;
            if (MathUtil.SolveTrigonometricEquation(ap, bp, cp, out t1, out t2))
            {
                // In off-shape mode both angles are kept even outside the arc's sweep, so the
                // result covers the full ellipse. In on-shape mode each angle is tested
                // separately, so zero, one or two may be added.
                if (findIntersectionOnlyOnShape)
                {
                    if (MathUtil.AngleOnOrInsideRange(t1, cloneArc.StartAngle, cloneArc.SweepAngle))
                    {
                        intersectionThetaList.Add((float)t1);
                    }
                    if (MathUtil.AngleOnOrInsideRange(t2, cloneArc.StartAngle, cloneArc.SweepAngle))
                    {
                        intersectionThetaList.Add((float)t2);
                    }
                }
                else
                {
                    intersectionThetaList.Add((float)t1);
                    intersectionThetaList.Add((float)t2);
                }
            }
        }

        /// <summary>
        /// The flag works the same way for Bezier paths: true limits every segment to 0..1, and
        /// false lets the first and last segments extend.
        /// </summary>
        public static void FindLineIntersectionsWithBezierPath(LineEquation lineEquation, IxtadorBezierPath bezierPath, bool findIntersectionOnlyOnShape, IList<BezierParameter> bezierParameterList)
        {
            if (findIntersectionOnlyOnShape)
            {
                FindLineIntersectionWithBezier(lineEquation, bezierPath, bezierParameterList);
            }
            else
            {
                FindLineIntersectionWithBezierPath2(lineEquation, bezierPath, bezierParameterList);
            }
        }

        /// <summary>
        /// The on-shape branch also sorts its results, while the off-shape branch keeps subpath
        /// order.
        /// </summary>
        public static void FindLineIntersectionsWithPath(LineEquation lineEquation, IxtadorPath path, bool findIntersectionOnlyOnShape, IList<PathParameter> pathParameterList)
        {
            if (findIntersectionOnlyOnShape)
            {
                FindLineIntersectionWithPath(lineEquation, path, pathParameterList);
            }
            else
            {
                FindLineIntersectionWithPath2(lineEquation, path, pathParameterList);
            }
        }

        /// <summary>
        /// Rebuilds a point from a ShapeIntersectionParameter, reading Segment, Value and, for
        /// paths, SubShapeIndex in the way FindLineIntersectionsWithShape stores them for each
        /// shape. Returns null for any ShapeType without a case, and otherwise whatever the
        /// per-shape helper returns.
        /// </summary>
        public static IxtadorPoint FindPointOnShape(IxtadorShape shape, ShapeIntersectionParameter intersectionParameter)
        {
            IxtadorPoint ixtadorPoint = null;
            switch (shape.ShapeType)
            {
                case IxtadorShapeType.Polyline:

                    IxtadorPolyline polyShape = shape as IxtadorPolyline;
                    // For polylines, Segment is the edge index and Value is t along that edge.
                    PolylineParameter polylineParameter = new PolylineParameter(intersectionParameter.Segment, intersectionParameter.Value);
                    ixtadorPoint = PolylineUtil.PointOnPolyline(polyShape, polylineParameter);
                    break;



                case IxtadorShapeType.EllipticalArc:
                    IxtadorEllipticalArc arcShape = shape as IxtadorEllipticalArc;
                    // For an arc, Value is the ellipse angle, used with the arc's own axis angle,
                    // length and centre.
                    double t = (double)intersectionParameter.Value;
                    ixtadorPoint = EllipseUtil.FindPointOnEllipticalArc((float)t, arcShape.AxisAngle, arcShape.MajorLength, arcShape.MajorLength * arcShape.RatioMinorMajor, arcShape.CenterPoint);
                    break;

                case IxtadorShapeType.Line:
                    IxtadorLine lineShape = shape as IxtadorLine;
                    double t1 = (double)intersectionParameter.Value;
                    ixtadorPoint = PointUtil.GetParametricPoint((float)t1, lineShape.StartPoint, lineShape.EndPoint);
                    break;

                case IxtadorShapeType.Path:
                    IxtadorPath pathShape = shape as IxtadorPath;
                    // The subpath type is read from the path at SubShapeIndex, so that index must
                    // be valid for SubpathList.
                    int subIndex = intersectionParameter.SubShapeIndex;
                    PathParameter pathParam = new PathParameter(pathShape.SubpathList[subIndex].SubpathType, subIndex, intersectionParameter.Segment, intersectionParameter.Value);
                    ixtadorPoint = PathUtil.FindPointOnPath(pathShape, pathParam);
                    break;

                case IxtadorShapeType.BezierPath:
                    IxtadorBezierPath bezier = shape as IxtadorBezierPath;
                    BezierParameter bParam = new BezierParameter(intersectionParameter.Segment, intersectionParameter.Value);
                    ixtadorPoint = BezierUtil.FindPointOnABezierPath(bParam, bezier);
                    break;
            }
            return ixtadorPoint;
        }

        /// <summary>
        /// Extends the segment to an infinite LineEquation, intersects it with the shape, and then
        /// applies two independent filters. findIntersectionOnlyOnShape is passed down to the
        /// per-shape routine. findIntersectionOnlyOnLine is applied here: each crossing point is
        /// rebuilt and its t is measured from line.StartPoint to line.EndPoint. The stored Value is
        /// always the shape's own parameter, never t along the given line.
        /// </summary>
        public static void FindLineIntersectionsWithShape(IxtadorLine line, IxtadorShape shapeToFindIntersect, bool findIntersectionOnlyOnLine, bool findIntersectionOnlyOnShape, IList<ShapeIntersectionParameter> intersectionParameterList)
        {
            LineEquation lineEquation = new LineEquation(line);
            switch (shapeToFindIntersect.ShapeType)
            {
                case IxtadorShapeType.Polyline:
                    IxtadorPolyline polyline = (IxtadorPolyline)shapeToFindIntersect;
                    List<PolylineParameter> polylineParamList = new List<PolylineParameter>();
                    FindLineIntersectionsWithPolyline(lineEquation, polyline, findIntersectionOnlyOnShape, polylineParamList);
                    for (int index = 0; index < polylineParamList.Count; index++)
                    {
                        IxtadorPoint intersectionPoint = PolylineUtil.PointOnPolyline(polyline, polylineParamList[index]);
                        // t runs along the given segment, 0 at StartPoint and 1 at EndPoint, so
                        // under the line restriction a crossing beyond either end is dropped.
                        float t = PointUtil.FindParametricTOfAPointOnLine(intersectionPoint, line.StartPoint, line.EndPoint);
                        if (findIntersectionOnlyOnLine)
                        {
                            if (t >= 0.0f && t <= 1.0f)
                            {
                                intersectionParameterList.Add(new ShapeIntersectionParameter() { Segment = polylineParamList[index].Segment, Value = polylineParamList[index].T });
                            }
                        }
                        else
                        {
                            intersectionParameterList.Add(new ShapeIntersectionParameter() { Segment = polylineParamList[index].Segment, Value = polylineParamList[index].T });
                        }
                    }
                    break;

                case IxtadorShapeType.EllipticalArc:
                    IxtadorEllipticalArc arc = (IxtadorEllipticalArc)shapeToFindIntersect;
                    List<float> thetaList = new List<float>();
                    FindLineIntersectionsWithEllipticalArc(lineEquation, arc, findIntersectionOnlyOnShape, thetaList);
                    for (int index = 0; index < thetaList.Count; index++)
                    {
                        IxtadorPoint intersectionPoint = EllipseUtil.FindPointOnEllipticalArc(thetaList[index], arc.AxisAngle, arc.MajorLength, arc.MajorLength * arc.RatioMinorMajor, arc.CenterPoint);
                        float t = PointUtil.FindParametricTOfAPointOnLine(intersectionPoint, line.StartPoint, line.EndPoint);
                        if (findIntersectionOnlyOnLine)
                        {
                            if (t >= 0.0f && t <= 1.0f)
                            {
                                // Arc and line results set only Value and leave Segment and
                                // SubShapeIndex at their defaults; FindPointOnShape reads only
                                // Value for these two types.
                                intersectionParameterList.Add(new ShapeIntersectionParameter() { Value = thetaList[index] });
                            }
                        }
                        else
                        {
                            intersectionParameterList.Add(new ShapeIntersectionParameter() { Value = thetaList[index] });
                        }
                    }
                    break;

                case IxtadorShapeType.Line:
                    IxtadorLine line1 = (IxtadorLine)shapeToFindIntersect;
                    List<float> tList = new List<float>();
                    FindLineIntersectionsWithLine(lineEquation, line1, findIntersectionOnlyOnShape, tList);
                    for (int index = 0; index < tList.Count; index++)
                    {
                        IxtadorPoint intersectionPoint = PointUtil.GetParametricPoint(tList[index], line1.StartPoint, line1.EndPoint);
                        float t = PointUtil.FindParametricTOfAPointOnLine(intersectionPoint, line.StartPoint, line.EndPoint);
                        if (findIntersectionOnlyOnLine)
                        {
                            if (t >= 0.0f && t <= 1.0f)
                            {
                                intersectionParameterList.Add(new ShapeIntersectionParameter() { Value = tList[index] });
                            }
                        }
                        else
                        {
                            intersectionParameterList.Add(new ShapeIntersectionParameter() { Value = tList[index] });
                        }
                    }
                    break;

                case IxtadorShapeType.Path:
                    IxtadorPath path = (IxtadorPath)shapeToFindIntersect;
                    IList<PathParameter> pathParameterList = new List<PathParameter>();
                    FindLineIntersectionsWithPath(lineEquation, path, findIntersectionOnlyOnShape, pathParameterList);
                    for (int index = 0; index < pathParameterList.Count; index++)
                    {
                        IxtadorPoint intersectionPoint = PathUtil.FindPointOnPath(path, pathParameterList[index]);
                        float t = PointUtil.FindParametricTOfAPointOnLine(intersectionPoint, line.StartPoint, line.EndPoint);
                        if (findIntersectionOnlyOnLine)
                        {
                            if (t >= 0.0f && t <= 1.0f)
                            {
                                // Path results also record SubpathIndex as SubShapeIndex, which
                                // FindPointOnShape needs to find the subpath and its type.
                                intersectionParameterList.Add(new ShapeIntersectionParameter() { Segment = pathParameterList[index].Segment, Value = pathParameterList[index].Value, SubShapeIndex = pathParameterList[index].SubpathIndex });
                            }
                        }
                        else
                        {
                            intersectionParameterList.Add(new ShapeIntersectionParameter() { Segment = pathParameterList[index].Segment, Value = pathParameterList[index].Value, SubShapeIndex = pathParameterList[index].SubpathIndex });
                        }
                    }
                    break;

                case IxtadorShapeType.BezierPath:
                    IxtadorBezierPath bezierPath = (IxtadorBezierPath)shapeToFindIntersect;
                    IList<BezierParameter> bezierParameterList = new List<BezierParameter>();
                    FindLineIntersectionsWithBezierPath(lineEquation, bezierPath, findIntersectionOnlyOnShape, bezierParameterList);
                    for (int index = 0; index < bezierParameterList.Count; index++)
                    {
                        IxtadorPoint intersectionPoint = BezierUtil.FindPointOnABezierPath(bezierParameterList[index], bezierPath);
                        float t = PointUtil.FindParametricTOfAPointOnLine(intersectionPoint, line.StartPoint, line.EndPoint);
                        if (findIntersectionOnlyOnLine)
                        {
                            if (t >= 0.0f && t <= 1.0f)
                            {
                                // For Bezier paths, Segment is the segment number (control-point
                                // index divided by 3) and Value is U, the local t within that
                                // segment.
                                intersectionParameterList.Add(new ShapeIntersectionParameter() { Segment = bezierParameterList[index].Segment, Value = bezierParameterList[index].U });
                            }
                        }
                        else
                        {
                            intersectionParameterList.Add(new ShapeIntersectionParameter() { Segment = bezierParameterList[index].Segment, Value = bezierParameterList[index].U });
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets both restrictions, so crossings must lie within the segment and on the shape
        /// itself.
        /// </summary>
        public static void FindLineIntersectionsWithShapeIntersectsOnlyOnBothShapes(IxtadorLine line, IxtadorShape shapeToFindIntersect, IList<ShapeIntersectionParameter> intersectionParameterList)
        {
            FindLineIntersectionsWithShape(line, shapeToFindIntersect, true, true, intersectionParameterList);
        }

        /// <summary>
        /// Always restricts crossings to the given segment; the caller chooses whether the shape's
        /// extensions count.
        /// </summary>
        public static void FindLineIntersectionsWithShapeIntersectsOnlyOnGivenLine(IxtadorLine line, IxtadorShape shapeToFindIntersect, bool findIntersectionOnlyOnShape, IList<ShapeIntersectionParameter> intersectionParameterList)
        {
            FindLineIntersectionsWithShape(line, shapeToFindIntersect, true, findIntersectionOnlyOnShape, intersectionParameterList);
        }
    }
}
