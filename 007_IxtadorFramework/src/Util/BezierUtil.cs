/*
 * Static helpers for cubic Bezier curves whose control points sit in a list where segment k uses
 * entries 3k to 3k+3, so neighbouring segments share an end point. They evaluate points and
 * tangent angles at a parameter u, and find the segment and u nearest a given point by dense
 * sampling. They also build polyline approximations: a public entry walks the segments, each
 * segment is split in half, and both halves are pushed on a stack. A drain loop then pops each
 * half and either appends points, when its two-quadratic approximation is close enough, or splits
 * it again. The drawing variant drops halves whose control points lie wholly outside a boundary
 * rectangle, and line and ellipse intersections are solved as polynomials in u through
 * MathUtil.FindRoot.
 */
using System;
using Ixtador.Framework.Shapes;
using System.Collections;
using System.Collections.Generic;

namespace Ixtador.Framework.Util
{
    /// <summary>
    /// Holds only static members and keeps no state between calls; results go to return values, out
    /// parameters, caller-supplied lists or a caller-supplied rectangle.
    /// </summary>
    public sealed class BezierUtil
    {
        /// <summary>
        /// Returns the closest point to the given point considering it
        /// on the bezier curve using exhausted approximation search
        /// over parameter u.
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <param name="q"></param>
        /// <returns></returns>
        static private float FindTheClosestPointOnABezierToAPointAndParameterU(IxtadorPoint p0,
                                                            IxtadorPoint p1,
                                                            IxtadorPoint p2,
                                                            IxtadorPoint p3,
                                                            IxtadorPoint q,
                                                            out float uOfPointOnBezier)
        {
            // Scans u from 0 in fixed steps, evaluates the cubic at each step and keeps the sample
            // nearest q. The nearest distance is returned and its u goes out, so the answer is
            // only as exact as the step size allows.
            float x; float y; // Coordinates of a point on the bezier curce


            // A step of 0.0005 gives about 2000 samples per call; FindParameterOfPointOnBezierPath
            // pays this cost once per segment, so a smaller step is finer but slower.
            float uDelta = 0.0005f; // the parameter interval is devided by 2000.

            float u;
            float distanceFromPointQ;
            float minimumDistanceFromPointQ = float.MaxValue;

            // Stays 0 if no sample beats float.MaxValue, for example when every distance is NaN.
            uOfPointOnBezier = 0;
            // The loop stops before u reaches 1, so the end point P3 itself is not sampled.
            // Because u is a float summed about 2000 times, the actual sample values drift
            // slightly from exact multiples of 0.0005.
            for (u = 0; u < 1; u += uDelta)
            {

                // Bernstein form of the cubic: the weights (1-u)^3, 3u(1-u)^2, 3u^2(1-u) and u^3
                // always sum to 1; at u = 0.5 they are 1/8, 3/8, 3/8 and 1/8.
                x = (1 - u) * (1 - u) * (1 - u) * p0.X +
                    3 * u * (1 - u) * (1 - u) * p1.X +
                    3 * u * u * (1 - u) * p2.X +
                    u * u * u * p3.X;

                y = (1 - u) * (1 - u) * (1 - u) * p0.Y +
                    3 * u * (1 - u) * (1 - u) * p1.Y +
                    3 * u * u * (1 - u) * p2.Y +
                    u * u * u * p3.Y;

                // The distance from q to the sampled point decides which u is kept.
                distanceFromPointQ = q.DistanceTo(x, y);

                // Strict less-than keeps the earliest u when two samples are equally near, as for
                // a point equidistant from two parts of the curve.
                if (distanceFromPointQ < minimumDistanceFromPointQ)
                {
                    minimumDistanceFromPointQ = distanceFromPointQ;
                    uOfPointOnBezier = u;
                }
            }


            return minimumDistanceFromPointQ;
        }


        /// <summary>
        /// Approximates one cubic segment by polyline points appended to approximatedPointList.
        /// Each call gets a fresh stack, so halves of different segments are never mixed. The list
        /// itself is shared, so successive segments continue the same polyline.
        /// </summary>
        static private void FindPolylineApproximationPointsForBezierSegment(
            float x0,
            float y0,
            float z0,
            float x1,
            float y1,
            float z1,
            float x2,
            float y2,
            float z2,
            float x3,
            float y3,
            float z3,
            float maximumError,
            IList<IxtadorPoint> approximatedPointList)
        {
            // Holds halves still waiting for an accept-or-split decision; each entry pairs a cubic
            // half with its quadratic approximation.
            Stack<BezierApproximationDetail> approximationStack = new Stack<BezierApproximationDetail>();

            // Seeds the stack with the two halves of the segment. The whole segment is never
            // tested as one piece, so even a straight segment yields the points of both halves.
            SubdivideBezierSegment(
                        x0, y0, z0,
                        x1, y1, z1,
                        x2, y2, z2,
                        x3, y3, z3,
                        approximationStack);

            // Returns only once every pushed half has been accepted, so the loop ends only when
            // the halves eventually meet maximumError.
            DoStackAndAddPointsToPolyline(approximationStack,
                                          maximumError,
                                          approximatedPointList);
        }


        /// <summary>
        /// Same flow as the segment function above, but at every split, halves whose control-point
        /// bounding box misses shapeBoundary are dropped, so those parts add no points.
        /// </summary>
        static private void FindPolylineApproximationPointsForBezierSegmentToDraw(
            float x0,
            float y0,
            float z0,
            float x1,
            float y1,
            float z1,
            float x2,
            float y2,
            float z2,
            float x3,
            float y3,
            float z3,
            float maximumError,
            IList<IxtadorPoint> approximatedPointList,
            IxtadorRectangle shapeBoundary)
        {
            // Same per-call stack as in the plain segment function.
            Stack<BezierApproximationDetail> approximationStack = new Stack<BezierApproximationDetail>();

            SubdivideBezierSegmentToDraw(
                        x0, y0, z0,
                        x1, y1, z1,
                        x2, y2, z2,
                        x3, y3, z3,
                        approximationStack,
                        shapeBoundary);


            // The boundary is passed on so each further split keeps applying the same cull.
            DoStackAndAddPointsToPolylineToDraw(approximationStack,
                                          maximumError, approximatedPointList, shapeBoundary);
        }


        /// <summary>
        /// Bezier subdivision step for polyline approximation which skips the halves
        /// lying outside of the shape boundary.
        /// </summary>
        static private void SubdivideBezierSegmentToDraw(
            float xP0,
            float yP0,
            float zP0,
            float xP1,
            float yP1,
            float zP1,
            float xP2,
            float yP2,
            float zP2,
            float xP3,
            float yP3,
            float zP3,
            Stack<BezierApproximationDetail> approximationStack,
            IxtadorRectangle shapeBoundary)
        {
            // These are on x-axis
            float xP0L1 = MidPointValue(xP0, xP1);
            // De Casteljau split at u = 0.5: P0L1, P1L1 and P2L1 are midpoints of the control
            // legs, P0L2 and P1L2 are midpoints of those, and P0L3 is the curve point at u = 0.5.
            // The first half's control points are P0, P0L1, P0L2, P0L3 and the second half's are
            // P0L3, P1L2, P2L1, P3.
            float xP1L1 = MidPointValue(xP1, xP2);
            float xP2L1 = MidPointValue(xP2, xP3);
            float xP0L2 = MidPointValue(xP0L1, xP1L1);
            float xP1L2 = MidPointValue(xP2L1, xP1L1);
            float xP0L3 = MidPointValue(xP0L2, xP1L2);
            float xP0L2Mid = MidPointValue(xP0L2, xP0L3);
            float xP1L2Mid = MidPointValue(xP1L2, xP0L3);
            // Quarter points: P0L2Quarter works out to (3*P0L2 + P0L3)/4 and P0L1Quarter to
            // (3*P0L1 + P0)/4. These are the inner control points of two quadratics that together
            // approximate the first half; the P1L2 and P2L1 versions do the same for the second
            // half.
            float xP0L2Quarter = MidPointValue(xP0L2, xP0L2Mid);
            float xP1L2Quarter = MidPointValue(xP1L2, xP1L2Mid);
            float xP0L1Mid = MidPointValue(xP0L1, xP0);
            float xP0L1Quarter = MidPointValue(xP0L1, xP0L1Mid);
            float xP2L1Mid = MidPointValue(xP2L1, xP3);
            float xP2L1Quarter = MidPointValue(xP2L1, xP2L1Mid);
            // Shared end of the two quadratics, taken as the average of their inner control
            // points, so the three points are collinear and the two quadratics' tangents line up
            // here.
            float xFirstHalfMiddle = MidPointValue(xP0L2Quarter, xP0L1Quarter);
            float xSecondHalfMiddle = MidPointValue(xP1L2Quarter, xP2L1Quarter);

            // These are on y-axis
            float yP0L1 = MidPointValue(yP0, yP1);
            float yP1L1 = MidPointValue(yP1, yP2);
            float yP2L1 = MidPointValue(yP2, yP3);
            float yP0L2 = MidPointValue(yP0L1, yP1L1);
            float yP1L2 = MidPointValue(yP2L1, yP1L1);
            float yP0L3 = MidPointValue(yP0L2, yP1L2);
            float yP0L2Mid = MidPointValue(yP0L2, yP0L3);
            float yP1L2Mid = MidPointValue(yP1L2, yP0L3);
            float yP0L2Quarter = MidPointValue(yP0L2, yP0L2Mid);
            float yP1L2Quarter = MidPointValue(yP1L2, yP1L2Mid);
            float yP0L1Mid = MidPointValue(yP0L1, yP0);
            float yP0L1Quarter = MidPointValue(yP0L1, yP0L1Mid);
            float yP2L1Mid = MidPointValue(yP2L1, yP3);
            float yP2L1Quarter = MidPointValue(yP2L1, yP2L1Mid);
            float yFirstHalfMiddle = MidPointValue(yP0L2Quarter, yP0L1Quarter);
            float ySecondHalfMiddle = MidPointValue(yP1L2Quarter, yP2L1Quarter);

            // These are on z-axis
            float zP0L1 = MidPointValue(zP0, zP1);
            float zP1L1 = MidPointValue(zP1, zP2);
            float zP2L1 = MidPointValue(zP2, zP3);
            float zP0L2 = MidPointValue(zP0L1, zP1L1);
            float zP1L2 = MidPointValue(zP2L1, zP1L1);
            float zP0L3 = MidPointValue(zP0L2, zP1L2);
            float zP0L2Mid = MidPointValue(zP0L2, zP0L3);
            float zP1L2Mid = MidPointValue(zP1L2, zP0L3);
            float zP0L2Quarter = MidPointValue(zP0L2, zP0L2Mid);
            float zP1L2Quarter = MidPointValue(zP1L2, zP1L2Mid);
            float zP0L1Mid = MidPointValue(zP0L1, zP0);
            float zP0L1Quarter = MidPointValue(zP0L1, zP0L1Mid);
            float zP2L1Mid = MidPointValue(zP2L1, zP3);
            float zP2L1Quarter = MidPointValue(zP2L1, zP2L1Mid);
            float zFirstHalfMiddle = MidPointValue(zP0L2Quarter, zP0L1Quarter);
            float zSecondHalfMiddle = MidPointValue(zP1L2Quarter, zP2L1Quarter);


            // Check whether the second half is mutually exclusive to the shape boundary
            // If so, the second half will not be considered when recursive operation.
            if (!CheckWhetherPointsAreMutuallyExclusiveToShapeBoundary(
                 xP0L3, yP0L3,
                 xP1L2, yP1L2,
                 xP2L1, yP2L1,
                 xP3, yP3,
                 shapeBoundary))
            {
                // The five points describe two quadratics, (P0L3, P1L2Quarter, SecondHalfMiddle)
                // and (SecondHalfMiddle, P2L1Quarter, P3). The cubic half is stored beside them so
                // it can be split further if they are not close enough.
                QuadraticApproximationPoints quadraticApproximationPoints = new QuadraticApproximationPoints(
                    xP0L3, yP0L3, zP0L3,
                    xP1L2Quarter, yP1L2Quarter, zP1L2Quarter,
                    xSecondHalfMiddle, ySecondHalfMiddle, zSecondHalfMiddle,
                    xP2L1Quarter, yP2L1Quarter, zP2L1Quarter,
                    xP3, yP3, zP3);

                CubicBezierPoints cubicBezierPoints = new CubicBezierPoints(
                    xP0L3, yP0L3, zP0L3,
                    xP1L2, yP1L2, zP1L2,
                    xP2L1, yP2L1, zP2L1,
                    xP3, yP3, zP3);

                BezierApproximationDetail approximationDetail = new BezierApproximationDetail(cubicBezierPoints, quadraticApproximationPoints);
                // Pushed before the first half, so the first half is popped first and points stay
                // in curve order.
                approximationStack.Push(approximationDetail);
            }


            // The first half gets the same bounding-box test with its own control points. A Bezier
            // curve stays inside the convex hull of its control points, so a box that misses the
            // boundary means the curve half misses it too.
            if (!CheckWhetherPointsAreMutuallyExclusiveToShapeBoundary(
                 xP0, yP0,
                 xP0L1, yP0L1,
                 xP0L2, yP0L2,
                 xP0L3, yP0L3,
                 shapeBoundary))
            {
                QuadraticApproximationPoints quadraticApproximationPoints = new QuadraticApproximationPoints(
                    xP0, yP0, zP0,
                    xP0L1Quarter, yP0L1Quarter, zP0L1Quarter,
                    xFirstHalfMiddle, yFirstHalfMiddle, zFirstHalfMiddle,
                    xP0L2Quarter, yP0L2Quarter, zP0L2Quarter,
                    xP0L3, yP0L3, zP0L3);

                CubicBezierPoints cubicBezierPoints = new CubicBezierPoints(
                    xP0, yP0, zP0,
                    xP0L1, yP0L1, zP0L1,
                    xP0L2, yP0L2, zP0L2,
                    xP0L3, yP0L3, zP0L3);


                BezierApproximationDetail approximationDetail = new BezierApproximationDetail(cubicBezierPoints, quadraticApproximationPoints);
                approximationStack.Push(approximationDetail);
            }
        }


        /// <summary>
        /// Bezier subdivision step for polyline approximation.
        /// </summary>
        /// <param name="x0"></param>
        /// <param name="y0"></param>
        /// <param name="z0"></param>
        /// <param name="x1"></param>
        /// <param name="y1"></param>
        /// <param name="z1"></param>
        /// <param name="x2"></param>
        /// <param name="y2"></param>
        /// <param name="z2"></param>
        /// <param name="x3"></param>
        /// <param name="y3"></param>
        /// <param name="z3"></param>
        /// <param name="approximationStack"></param>
        static private void SubdivideBezierSegment(float x0, float y0, float z0,
                                float x1, float y1, float z1,
                                float x2, float y2, float z2,
                                float x3, float y3, float z3,
                                Stack<BezierApproximationDetail> approximationStack)
        {
            // Compute the midpoints of the line segments
            // to get the list of points to approximate the bezier


            float xP0 = x0; float yP0 = y0; float zP0 = z0;
            float xP1 = x1; float yP1 = y1; float zP1 = z1;
            float xP2 = x2; float yP2 = y2; float zP2 = z2;
            float xP3 = x3; float yP3 = y3; float zP3 = z3;

            // First de Casteljau level: midpoints of the three control legs.
            float xP0L1 = MidPointValue(xP0, xP1);
            float xP1L1 = MidPointValue(xP1, xP2);
            float xP2L1 = MidPointValue(xP2, xP3);

            float yP0L1 = MidPointValue(yP0, yP1);
            float yP1L1 = MidPointValue(yP1, yP2);
            float yP2L1 = MidPointValue(yP2, yP3);

            float zP0L1 = MidPointValue(zP0, zP1);
            float zP1L1 = MidPointValue(zP1, zP2);
            float zP2L1 = MidPointValue(zP2, zP3);


            // Second level; P0L2 is the first half's third control point and P1L2 is the second
            // half's second control point.
            float xP0L2 = MidPointValue(xP0L1, xP1L1);
            float xP1L2 = MidPointValue(xP1L1, xP2L1);


            float yP0L2 = MidPointValue(yP0L1, yP1L1);
            float yP1L2 = MidPointValue(yP1L1, yP2L1);


            float zP0L2 = MidPointValue(zP0L1, zP1L1);
            float zP1L2 = MidPointValue(zP1L1, zP2L1);


            // With P0=(0,0), P1=(0,4), P2=(4,4), P3=(4,0), the L1 points are (0,2), (2,4), (4,2)
            // and the L2 points are (1,3), (3,3). That gives P0L3 = (2,3), the curve point at u =
            // 0.5, which FindPointOnABezier also gives.
            float xP0L3 = MidPointValue(xP0L2, xP1L2);


            float yP0L3 = MidPointValue(yP0L2, yP1L2);

            float zP0L3 = MidPointValue(zP0L2, zP1L2);


            // Points of the quadratic approximations of both halves
            float xP0L2Mid = MidPointValue(xP0L2, xP0L3);
            float xP1L2Mid = MidPointValue(xP1L2, xP0L3);
            float xP0L2Quarter = MidPointValue(xP0L2, xP0L2Mid);
            float xP1L2Quarter = MidPointValue(xP1L2, xP1L2Mid);
            float xP0L1Mid = MidPointValue(xP0L1, xP0);
            float xP0L1Quarter = MidPointValue(xP0L1, xP0L1Mid);
            float xP2L1Mid = MidPointValue(xP2L1, xP3);
            float xP2L1Quarter = MidPointValue(xP2L1, xP2L1Mid);
            // For the example above, the first half's quadratic points are P0 (0,0), P0L1Quarter
            // (0,1.5), FirstHalfMiddle (0.625,2.25), P0L2Quarter (1.25,3) and P0L3 (2,3).
            float xFirstHalfMiddle = MidPointValue(xP0L2Quarter, xP0L1Quarter);
            float xSecondHalfMiddle = MidPointValue(xP1L2Quarter, xP2L1Quarter);

            float yP0L2Mid = MidPointValue(yP0L2, yP0L3);
            float yP1L2Mid = MidPointValue(yP1L2, yP0L3);
            float yP0L2Quarter = MidPointValue(yP0L2, yP0L2Mid);
            float yP1L2Quarter = MidPointValue(yP1L2, yP1L2Mid);
            float yP0L1Mid = MidPointValue(yP0L1, yP0);
            float yP0L1Quarter = MidPointValue(yP0L1, yP0L1Mid);
            float yP2L1Mid = MidPointValue(yP2L1, yP3);
            float yP2L1Quarter = MidPointValue(yP2L1, yP2L1Mid);
            float yFirstHalfMiddle = MidPointValue(yP0L2Quarter, yP0L1Quarter);
            float ySecondHalfMiddle = MidPointValue(yP1L2Quarter, yP2L1Quarter);

            float zP0L2Mid = MidPointValue(zP0L2, zP0L3);
            float zP1L2Mid = MidPointValue(zP1L2, zP0L3);
            float zP0L2Quarter = MidPointValue(zP0L2, zP0L2Mid);
            float zP1L2Quarter = MidPointValue(zP1L2, zP1L2Mid);
            float zP0L1Mid = MidPointValue(zP0L1, zP0);
            float zP0L1Quarter = MidPointValue(zP0L1, zP0L1Mid);
            float zP2L1Mid = MidPointValue(zP2L1, zP3);
            float zP2L1Quarter = MidPointValue(zP2L1, zP2L1Mid);
            float zFirstHalfMiddle = MidPointValue(zP0L2Quarter, zP0L1Quarter);
            float zSecondHalfMiddle = MidPointValue(zP1L2Quarter, zP2L1Quarter);


            // The second half is pushed first so that the first half is processed first.
            QuadraticApproximationPoints secondQuadraticApproximationPoints = new QuadraticApproximationPoints(
                xP0L3, yP0L3, zP0L3,
                xP1L2Quarter, yP1L2Quarter, zP1L2Quarter,
                xSecondHalfMiddle, ySecondHalfMiddle, zSecondHalfMiddle,
                xP2L1Quarter, yP2L1Quarter, zP2L1Quarter,
                xP3, yP3, zP3);

            // Keeping the cubic half with its quadratics lets the drain loop split it again
            // without going back to the parent segment.
            CubicBezierPoints secondCubicBezierPoints = new CubicBezierPoints(
                xP0L3, yP0L3, zP0L3,
                xP1L2, yP1L2, zP1L2,
                xP2L1, yP2L1, zP2L1,
                xP3, yP3, zP3);

            BezierApproximationDetail secondApproximationDetail = new BezierApproximationDetail(secondCubicBezierPoints, secondQuadraticApproximationPoints);
            approximationStack.Push(secondApproximationDetail);


            QuadraticApproximationPoints firstQuadraticApproximationPoints = new QuadraticApproximationPoints(
                xP0, yP0, zP0,
                xP0L1Quarter, yP0L1Quarter, zP0L1Quarter,
                xFirstHalfMiddle, yFirstHalfMiddle, zFirstHalfMiddle,
                xP0L2Quarter, yP0L2Quarter, zP0L2Quarter,
                xP0L3, yP0L3, zP0L3);

            CubicBezierPoints firstCubicBezierPoints = new CubicBezierPoints(
                xP0, yP0, zP0,
                xP0L1, yP0L1, zP0L1,
                xP0L2, yP0L2, zP0L2,
                xP0L3, yP0L3, zP0L3);

            BezierApproximationDetail firstApproximationDetail = new BezierApproximationDetail(firstCubicBezierPoints, firstQuadraticApproximationPoints);
            // Pushed last, so Pop returns the first half next; with depth-first popping, a
            // segment's points come out in order from P0 to P3.
            approximationStack.Push(firstApproximationDetail);
        }


        static private void DoStackAndAddPointsToPolyline(Stack<BezierApproximationDetail> approximationStack,
                                                          float maximumError,
                                                          IList<IxtadorPoint> approximatedPointList)
        {
            // Depth-first: a rejected half is replaced on top of the stack by its own two halves,
            // so it is refined fully before the next half in curve order is examined.
            while (approximationStack.Count > 0)
            {
                BezierApproximationDetail approximationDetail = approximationStack.Pop();
                QuadraticApproximationPoints quadraticApproximationPoints = approximationDetail.ApproximatedPoints;

                // Appends points and returns true when both quadratics are within maximumError;
                // otherwise nothing is appended and the half is split.
                if (!AddApproximatedPointsForQuadraticParbolaToThePolyline(quadraticApproximationPoints,
                                                                      maximumError,
                                                                      approximatedPointList))
                {
                    CubicBezierPoints cubicBezierPoints = approximationDetail.BezierPoints;

                    // The two new halves land on top of the stack, with the first half uppermost.
                    SubdivideBezierSegment(cubicBezierPoints.XP0, cubicBezierPoints.YP0, cubicBezierPoints.ZP0,
                                        cubicBezierPoints.XP1, cubicBezierPoints.YP1, cubicBezierPoints.ZP1,
                                        cubicBezierPoints.XP2, cubicBezierPoints.YP2, cubicBezierPoints.ZP2,
                                        cubicBezierPoints.XP3, cubicBezierPoints.YP3, cubicBezierPoints.ZP3,
                                        approximationStack);
                }
            }
        }


        /// <summary>
        /// Same loop as DoStackAndAddPointsToPolyline, but rejected halves are split with the
        /// boundary cull applied.
        /// </summary>
        static private void DoStackAndAddPointsToPolylineToDraw(Stack<BezierApproximationDetail> approximationStack,
                                                          float maximumError,
                                                          IList<IxtadorPoint> approximatedPointList,
                                                          IxtadorRectangle shapeBoundary)
        {
            while (approximationStack.Count > 0)
            {
                BezierApproximationDetail approximationDetail = approximationStack.Pop();
                QuadraticApproximationPoints quadraticApproximationPoints = approximationDetail.ApproximatedPoints;

                if (!AddApproximatedPointsForQuadraticParbolaToThePolyline(quadraticApproximationPoints,
                                                                      maximumError,
                                                                      approximatedPointList))
                {
                    CubicBezierPoints cubicBezierPoints = approximationDetail.BezierPoints;

                    // Rejected halves go back through the culling split, so any part that extends
                    // outside the boundary is trimmed again at each level.
                    SubdivideBezierSegmentToDraw(cubicBezierPoints.XP0, cubicBezierPoints.YP0, cubicBezierPoints.ZP0,
                                        cubicBezierPoints.XP1, cubicBezierPoints.YP1, cubicBezierPoints.ZP1,
                                        cubicBezierPoints.XP2, cubicBezierPoints.YP2, cubicBezierPoints.ZP2,
                                        cubicBezierPoints.XP3, cubicBezierPoints.YP3, cubicBezierPoints.ZP3,
                                        approximationStack,
                                        shapeBoundary);
                }
            }
        }






        /// <summary>
        /// Tests one half and, if it passes, appends its points; the return value tells the drain
        /// loop whether the half was accepted or must be split.
        /// </summary>
        static private bool AddApproximatedPointsForQuadraticParbolaToThePolyline(QuadraticApproximationPoints quadraticApproximationPoints,
            float maximumError,
            IList<IxtadorPoint> approximatedPointList)
        {
            bool isApproximatedEnough = false;

            if (IsTheQuadraticApproximationSatisfying(quadraticApproximationPoints, maximumError))
            {
                isApproximatedEnough = true;


                // Only the first accepted piece in an empty list adds its start point. Every later
                // piece starts where the previous one ended, so adding its start would duplicate a
                // point. A list passed in non-empty therefore gets no start point.
                if (approximatedPointList.Count == 0)
                {
                    approximatedPointList.Add(new IxtadorPoint(quadraticApproximationPoints.XP0,
                                        quadraticApproximationPoints.YP0,
                                        quadraticApproximationPoints.ZP0));
                }

                // Only on-curve points of the quadratics are kept: the shared middle XP2 and the
                // end XP4. The inner control points XP1 and XP3 serve only the error test, so each
                // accepted half adds two points.
                approximatedPointList.Add(new IxtadorPoint(quadraticApproximationPoints.XP2,
                quadraticApproximationPoints.YP2,
                quadraticApproximationPoints.ZP2));

                approximatedPointList.Add(new IxtadorPoint(quadraticApproximationPoints.XP4,
                quadraticApproximationPoints.YP4,
                quadraticApproximationPoints.ZP4));
            }

            return isApproximatedEnough;
        }
        /// <summary>
        /// Returns that the given approximation is satisfying.
        /// </summary>
        /// <param name="quadraticApproximationPoints"></param>
        /// <param name="maximumError"></param>
        /// <returns></returns>
        static private bool IsTheQuadraticApproximationSatisfying(QuadraticApproximationPoints quadraticApproximationPoints,
                                                             float maximumError)
        {
            bool IsSatisfying = false;


            float error1; float error2;

            // Each quadratic piece is measured separately, and the half passes only if both pieces
            // pass.
            error1 = FindErrorForQuadraticApproximationPart(quadraticApproximationPoints.XP0, quadraticApproximationPoints.YP0,
                                                            quadraticApproximationPoints.XP1, quadraticApproximationPoints.YP1,
                                                            quadraticApproximationPoints.XP2, quadraticApproximationPoints.YP2);

            error2 = FindErrorForQuadraticApproximationPart(quadraticApproximationPoints.XP2, quadraticApproximationPoints.YP2,
                                                            quadraticApproximationPoints.XP3, quadraticApproximationPoints.YP3,
                                                            quadraticApproximationPoints.XP4, quadraticApproximationPoints.YP4);

            // Strict comparison: an error equal to maximumError is rejected and leads to another
            // split.
            if ( error1 < maximumError && error2 < maximumError)
                IsSatisfying = true;


            return IsSatisfying;
        }


        /// <summary>
        /// Measures one quadratic by a single sample at t = 0.5, compared against the chord from P0
        /// to P2.
        /// </summary>
        static private float FindErrorForQuadraticApproximationPart(float xP0, float yP0, float xP1, float yP1,
                                                             float xP2, float yP2)
        {
            float minimumError = float.MaxValue;

            float tValue = 0.5f;
            // Angle of the chord from P0 to P2, in radians from Math.Atan2, ranging from -pi to
            // pi.
            float direction = (float)(Math.Atan2(yP2 - yP0, xP2 - xP0));

            // A quadratic Bezier at t = 0.5 reduces to (P0 + 2*P1 + P2)/4; for P0=(0,0), P1=(1,2),
            // P2=(2,0) this is (1,1).
            float xOnCurve = (1 - tValue) * (1 - tValue) * xP0 +
                                 2 * (1 - tValue) * tValue * xP1 +
                                 tValue * tValue * xP2;

            float yOnCurve = (1 - tValue) * (1 - tValue) * yP0 +
                                 2 * (1 - tValue) * tValue * yP1 +
                                 tValue * tValue * yP2;

            // The chord's start point and angle, together with the curve point, go to
            // PointUtil.DistanceToProjection, and its result is returned as this piece's error.
            minimumError = PointUtil.DistanceToProjection(xP0, yP0, direction, xOnCurve, yOnCurve);

            
            return minimumError;
        }


        /// <summary>
        /// Returns the middle value of the given values.
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        public static float MidPointValue(float value1, float value2)
        {
            // Plain average, e.g. MidPointValue(2, 5) = 3.5; used for every de Casteljau and
            // quarter point above.
            return (value1 + value2) / 2;
        }


        /// <summary>
        /// Find the rectangle which closes the control point list.
        /// </summary>
        /// <param name="xP0"></param>
        /// <param name="yP0"></param>
        /// <param name="xP1"></param>
        /// <param name="yP1"></param>
        /// <param name="xP2"></param>
        /// <param name="yP2"></param>
        /// <param name="xP3"></param>
        /// <param name="yP3"></param>
        /// <param name="shapeBoundary"></param>
        /// <returns></returns>
        public static bool BoundaryOfPointList(float xP0, float yP0,
                                                float xP1, float yP1,
                                                float xP2, float yP2,
                                                float xP3, float yP3,
                                                IxtadorRectangle shapeBoundary)
        {
            // Resets the given rectangle so that any real coordinate replaces the start values;
            // the rectangle is overwritten in place and its old bounds play no part.
            shapeBoundary.UpperRightPoint.X = float.NegativeInfinity;
            shapeBoundary.UpperRightPoint.Y = float.NegativeInfinity;
            shapeBoundary.LowerLeftPoint.X = float.PositiveInfinity;
            shapeBoundary.LowerLeftPoint.Y = float.PositiveInfinity;

            // LowerLeftPoint collects the smallest x and y of the four points, and UpperRightPoint
            // below collects the largest. For (0,0), (0,4), (4,4), (4,0) the box is (0,0) to
            // (4,4). A NaN coordinate fails every comparison and is skipped.
            if (xP0 < shapeBoundary.LowerLeftPoint.X)
                shapeBoundary.LowerLeftPoint.X = xP0;
            if (yP0 < shapeBoundary.LowerLeftPoint.Y)
                shapeBoundary.LowerLeftPoint.Y = yP0;

            if (xP1 < shapeBoundary.LowerLeftPoint.X)
                shapeBoundary.LowerLeftPoint.X = xP1;
            if (yP1 < shapeBoundary.LowerLeftPoint.Y)
                shapeBoundary.LowerLeftPoint.Y = yP1;

            if (xP2 < shapeBoundary.LowerLeftPoint.X)
                shapeBoundary.LowerLeftPoint.X = xP2;
            if (yP2 < shapeBoundary.LowerLeftPoint.Y)
                shapeBoundary.LowerLeftPoint.Y = yP2;

            if (xP3 < shapeBoundary.LowerLeftPoint.X)
                shapeBoundary.LowerLeftPoint.X = xP3;
            if (yP3 < shapeBoundary.LowerLeftPoint.Y)
                shapeBoundary.LowerLeftPoint.Y = yP3;


            if (xP0 > shapeBoundary.UpperRightPoint.X)
                shapeBoundary.UpperRightPoint.X = xP0;
            if (yP0 > shapeBoundary.UpperRightPoint.Y)
                shapeBoundary.UpperRightPoint.Y = yP0;

            if (xP1 > shapeBoundary.UpperRightPoint.X)
                shapeBoundary.UpperRightPoint.X = xP1;
            if (yP1 > shapeBoundary.UpperRightPoint.Y)
                shapeBoundary.UpperRightPoint.Y = yP1;

            if (xP2 > shapeBoundary.UpperRightPoint.X)
                shapeBoundary.UpperRightPoint.X = xP2;
            if (yP2 > shapeBoundary.UpperRightPoint.Y)
                shapeBoundary.UpperRightPoint.Y = yP2;

            if (xP3 > shapeBoundary.UpperRightPoint.X)
                shapeBoundary.UpperRightPoint.X = xP3;
            if (yP3 > shapeBoundary.UpperRightPoint.Y)
                shapeBoundary.UpperRightPoint.Y = yP3;



            // Returns true on every call; the result is held in shapeBoundary.
            return true;
        }



        /// <summary>
        /// True when ShapeUtil.IsRectanglesAreMutuallyExclusive reports that the four control
        /// points' bounding box and shapeBoundary are mutually exclusive; the drawing subdivision
        /// drops a half in that case.
        /// </summary>
        static private bool CheckWhetherPointsAreMutuallyExclusiveToShapeBoundary( float xP0, float yP0, 
                                                                            float xP1, float yP1, 
                                                                            float xP2, float yP2, 
                                                                            float xP3, float yP3, IxtadorRectangle shapeBoundary)
        {
            bool isMutuallyExclusive = false;
            IxtadorRectangle upperLeftRectangle = null; ;
            // A new rectangle is built on each call, so this test never modifies shapeBoundary
            // itself.
            upperLeftRectangle = new IxtadorRectangle();

            // BoundaryOfPointList always returns true, so the exclusivity test always runs.
            if (BoundaryOfPointList(xP0, yP0,
                                                xP1, yP1,
                                                xP2, yP2,
                                                xP3, yP3,
                                                upperLeftRectangle))
            {
                isMutuallyExclusive = ShapeUtil.IsRectanglesAreMutuallyExclusive(upperLeftRectangle, shapeBoundary);
            }


            return isMutuallyExclusive;
        }


        /// <summary>
        /// Finds point on the given bezier path.
        /// </summary>
        /// <param name="point0"></param>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <param name="point3"></param>
        /// <param name="uOfThePoint"></param>
        /// <returns></returns>
        public static IxtadorPoint FindPointOnABezier(IxtadorPoint point0,
                                                  IxtadorPoint point1,
                                                  IxtadorPoint point2,
                                                  IxtadorPoint point3,
                                                  float uOfThePoint)
        {
            // Null is returned for any u outside 0 to 1, including NaN, since both comparisons
            // then fail.
            IxtadorPoint pointOnBezier = null;

            if (uOfThePoint >= 0)
            {
                if ( uOfThePoint <= 1)
                {
                    float u = uOfThePoint;

                    pointOnBezier = new IxtadorPoint();

                    // Same Bernstein formula as the sampling search. With control points (0,0),
                    // (0,4), (4,4), (4,0) and u = 0.5, x = (0 + 0 + 12 + 4)/8 = 2 and y = (0 + 12
                    // + 12 + 0)/8 = 3.
                    float x = (1 - u) * (1 - u) * (1 - u) * point0.X +
                        3 * u * (1 - u) * (1 - u) * point1.X +
                        3 * u * u * (1 - u) * point2.X +
                        u * u * u * point3.X;

                    float y = (1 - u) * (1 - u) * (1 - u) * point0.Y +
                        3 * u * (1 - u) * (1 - u) * point1.Y +
                        3 * u * u * (1 - u) * point2.Y +
                        u * u * u * point3.Y;

                    // Only X and Y are computed; Z keeps whatever the parameterless IxtadorPoint
                    // constructor gives it.
                    pointOnBezier.X = x;
                    pointOnBezier.Y = y;
                }
            }

            return pointOnBezier;
        }


        /// <summary>
        /// Fins the point on the bezier path using the given bezier parameter.
        /// </summary>
        /// <param name="bezierParameterOfThePoint"></param>
        /// <param name="bezierPath"></param>
        /// <returns></returns>
        public static IxtadorPoint FindPointOnABezierPath(BezierParameter bezierParameterOfThePoint,
                                                        IxtadorBezierPath bezierPath)
        {
            // Stays null when the segment lacks four control points or U is outside 0 to 1.
            IxtadorPoint pointOnBezierPath = null;

            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;
            // Segment k starts at control point 3k because each segment shares its first point
            // with the previous segment's last. With seven control points, segment 0 uses indices
            // 0 to 3 and segment 1 uses 3 to 6.
            int firstControlPointDataIndex = 3 * bezierParameterOfThePoint.Segment;

            // Index 3k+3 must exist: with seven points, segment 1 passes (6 < 7), but segment 2
            // needs index 9 and yields null.
            if ( firstControlPointDataIndex + 3 < controlPoints.Count)
            {
                // U is stored as a double in BezierParameter but evaluated in float precision.
                float uOfThePoint = (float)bezierParameterOfThePoint.U;

                // Checked on the double value before the cast; U of exactly 0 or 1 is accepted and
                // gives the segment's start or end point.
                if (bezierParameterOfThePoint.U >= 0 &&
                    bezierParameterOfThePoint.U <= 1)
                {
                    pointOnBezierPath = FindPointOnABezier(
                        controlPoints[firstControlPointDataIndex],
                        controlPoints[firstControlPointDataIndex+1],
                        controlPoints[firstControlPointDataIndex+2],
                        controlPoints[firstControlPointDataIndex+3],
                        uOfThePoint);
                }
            }
            return pointOnBezierPath;
        }


        /// <summary>
        /// Finds the parameter point.
        /// </summary>
        /// <param name="pointToFindParameter"></param>
        /// <param name="bezierPath"></param>
        /// <returns></returns>
        public static BezierParameter FindParameterOfPointOnBezierPath(IxtadorPoint pointToFindParameter, IxtadorBezierPath bezierPath)
        {
            // The default BezierParameter, with segment 0 and U 0, is returned when no segment
            // exists, that is, with fewer than four control points.
            BezierParameter bezierParameter = new BezierParameter();
            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;
            float minDistanceToPoint = float.MaxValue;
            float u;

            float distnace;
            float realMinDistanceToPoint = 0;

            // -1 marks that no segment has won yet.
            int realIndex = -1;
            // Visits segments starting at control indices 0, 3, 6 and so on; each visit runs the
            // 2000-sample search, so the cost grows linearly with the segment count.
            for ( int index = 0; index < controlPoints.Count - 3; index += 3 )
            {
                distnace = FindTheClosestPointOnABezierToAPointAndParameterU(
                    controlPoints[index + 0],
                    controlPoints[index + 1],
                    controlPoints[index + 2],
                    controlPoints[index + 3],
                    pointToFindParameter,
                    out u);


                // Strict less-than keeps the earlier segment when two are equally near, such as at
                // the shared end point of neighbouring segments.
                if ( distnace < minDistanceToPoint)
                {
                    minDistanceToPoint = distnace;
                    realIndex = index/3;
                    // realMinDistanceToPoint holds the best sample's u, not a distance, and it
                    // becomes U of the result.
                    realMinDistanceToPoint = u;
                }
            }


            // realIndex stays -1 only when the loop never ran or no distance beat float.MaxValue.
            // Otherwise a parameter is returned however far the point lies from the curve.
            if (realIndex >= 0)
            {
                bezierParameter = new BezierParameter(realIndex, realMinDistanceToPoint);
            }


            return bezierParameter;
        }


        /// <summary>
        /// Find the direction angle of the point on the bezier curve.
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <param name="uOfThePoint"></param>
        /// <returns></returns>
        public static float FindDirectionAngleOfAPointOnBezier(IxtadorPoint p0,
                                                                IxtadorPoint p1,
                                                                IxtadorPoint p2,
                                                                IxtadorPoint p3,
                                                                float uOfThePoint)
        {
            float derAt_T_X;
            float derAt_T_Y;
            float directionAngle = 0;

            // Outside 0 to 1 the angle stays 0, the same value returned for a tangent along the
            // positive x axis, so the two cases can't be told apart from the result.
            if (uOfThePoint >= 0)
            {
                if ( uOfThePoint <= 1)
                {
                    float u = uOfThePoint;

                    // Derivative of the cubic: the Bernstein weights differentiate to -3(1-u)^2,
                    // 3(3u^2-4u+1), 3(2u-3u^2) and 3u^2. At u = 0 this is 3*(P1 - P0), so when P0
                    // equals P1 the derivative vanishes there and the angle carries no direction.
                    derAt_T_X = -p0.X * 3 * (1 - u) * (1 - u) + 3 * p1.X * ( 3 * u * u - 4 * u + 1) + 3 * p2.X *  (2 * u - 3 * u * u) + (p3.X * 3 * u * u);
                    derAt_T_Y = -p0.Y * 3 * (1 - u) * (1 - u) + 3 * p1.Y * ( 3 * u * u - 4 * u + 1) + 3 * p2.Y * (2 * u - 3 * u * u) + (p3.Y * 3 * u * u);

                    // Angle in radians from the positive x axis, ranging from -pi to pi. For the
                    // example curve at u = 0.5 the derivative is (6, 0), giving an angle of 0.
                    directionAngle = (float)Math.Atan2(derAt_T_Y, derAt_T_X);
                }
            }

            return directionAngle;
        }


        /// <summary>
        /// Walks every complete segment and appends all their points to one list. The list is
        /// non-empty after the first segment, so later segments add no duplicate start point.
        /// </summary>
        public static void FindPolylineApproximationToBezierPath(IxtadorBezierPath bezierPath, float maximumError, IList<IxtadorPoint> approximatedPointList)
        {
            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;

            // Count - 3 bounds the loop so index + 3 is always valid. Fewer than four control
            // points append nothing, and trailing points that do not complete a segment are
            // ignored.
            for (int index = 0; index < controlPoints.Count - 3; index += 3)
            {
                // Each segment gets its own stack, but all segments append to
                // approximatedPointList in segment order.
                FindPolylineApproximationPointsForBezierSegment(
                    controlPoints[index + 0].X,
                    controlPoints[index + 0].Y,
                    controlPoints[index + 0].Z,
                    controlPoints[index + 1].X,
                    controlPoints[index + 1].Y,
                    controlPoints[index + 1].Z,
                    controlPoints[index + 2].X,
                    controlPoints[index + 2].Y,
                    controlPoints[index + 2].Z,
                    controlPoints[index + 3].X,
                    controlPoints[index + 3].Y,
                    controlPoints[index + 3].Z,
                    maximumError,
                    approximatedPointList);

            }
        }

        /// <summary>
        /// Reads only the control points at indices 0 to 3, so only the first segment is
        /// approximated and the list must hold at least four points.
        /// </summary>
        public static void FindPolylineApproximationToBezierToDraw(IList<IxtadorPoint> bezierControlPoints, float maximumError, 
            IxtadorRectangle boundaryRectangle, IList<IxtadorPoint> approximatedPointList)
        {
            int offsetInBezierControlPoints = 0;
            FindPolylineApproximationPointsForBezierSegmentToDraw(
                bezierControlPoints[offsetInBezierControlPoints + 0].X,
                bezierControlPoints[offsetInBezierControlPoints + 0].Y,
                bezierControlPoints[offsetInBezierControlPoints + 0].Z,
                bezierControlPoints[offsetInBezierControlPoints + 1].X,
                bezierControlPoints[offsetInBezierControlPoints + 1].Y,
                bezierControlPoints[offsetInBezierControlPoints + 1].Z,
                bezierControlPoints[offsetInBezierControlPoints + 2].X,
                bezierControlPoints[offsetInBezierControlPoints + 2].Y,
                bezierControlPoints[offsetInBezierControlPoints + 2].Z,
                bezierControlPoints[offsetInBezierControlPoints + 3].X,
                bezierControlPoints[offsetInBezierControlPoints + 3].Y,
                bezierControlPoints[offsetInBezierControlPoints + 3].Z,
                maximumError,
                approximatedPointList,
                boundaryRectangle);
        }


        #region Find Intersection between bezier and other shapes

        /// <summary>
        /// Bezier and line intersection.
        /// </summary>
        /// <param name="lineStartPoint"></param>
        /// <param name="lineEndPoint"></param>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <param name="intersectionUList"></param>
        public static void FindBezierLineIntersection(IxtadorPoint lineStartPoint, 
                                                       IxtadorPoint lineEndPoint, 
                                                       IxtadorPoint p0, 
                                                       IxtadorPoint p1, 
                                                       IxtadorPoint p2, 
                                                       IxtadorPoint p3,
                                                       IList<float> intersectionUList)
        {
            // The line through the two points is treated as infinite: only its start point and
            // direction (xa, ya) enter the equation, so roots beyond either end point are found
            // too.
            float x1 = lineStartPoint.X;
            float y1 = lineStartPoint.Y;
            float x2 = lineEndPoint.X;
            float y2 = lineEndPoint.Y;

            float ya = y2 - y1;
            float xa = x2 - x1;


            // The cubic in power form is A u^3 + B u^2 + C u + D, with A = -P0+3P1-3P2+P3, B =
            // 3P0-6P1+3P2, C = -3P0+3P1 and D = P0. Each coefficient is that vector crossed with
            // the line direction; D also subtracts the line start, so the sum is zero exactly when
            // the curve point lies on the line.
            float coefficientA = ( - p0.X + 3 * p1.X - 3 * p2.X + p3.X) * ya - (-p0.Y + 3 * p1.Y - 3 * p2.Y + p3.Y) * xa;
            float coefficientB = (3 * p0.X - 6 * p1.X + 3 * p2.X) * ya - (3 * p0.Y - 6 * p1.Y +  3 * p2.Y) * xa;
            float coefficientC = (-3 * p0.X + 3 * p1.X) * ya - (-3 * p0.Y + 3 * p1.Y) * xa;
            float coefficientD = (p0.X - x1) * ya - (p0.Y - y1) * xa;

            // Highest power first, in the order the coefficients were built.
            float[] coefficientList = new float[]{coefficientA, coefficientB, coefficientC, coefficientD};

            // The root finder is called only if B, C or D is nonzero; coefficientA is not part of
            // this check.
            if ( coefficientB != 0 || coefficientC != 0 || coefficientD != 0)
            {
                ComplexNumber[] solutionList = MathUtil.FindRoot( coefficientList);


                for ( int index = 0; index < solutionList.Length; index++)
                {
                    // Only roots with an imaginary part of exactly zero are kept. The values are
                    // not limited to 0 to 1, and intersectionUList is only appended to, never
                    // cleared.
                    if ( solutionList[index].ImaginaryNumber == 0)
                    {
                        float uValue = (float)(solutionList[index].RealNumber);
                        intersectionUList.Add(uValue);
                    }
                }
            }
        }

        /// <summary>
        /// Substitutes the cubic into b^2 x^2 + a^2 y^2 - a^2 b^2 = 0, the ellipse with semi-axes a
        /// and b centred at the origin and aligned with the axes, which gives a degree-six
        /// polynomial in u.
        /// </summary>
        public static void FindBezierArcIntersection(IxtadorPoint p0, IxtadorPoint p1, IxtadorPoint p2, IxtadorPoint p3, IxtadorEllipticalArc arc,
            IList<float> intersectionUList)
        {
            // Only MajorLength and RatioMinorMajor are read from the arc, so the control points
            // must be given in the ellipse's own frame. For MajorLength 2 and ratio 0.5, b = 1 and
            // the equation is x^2 + 4y^2 - 4 = 0.
            float a = arc.MajorLength;
            float b = arc.RatioMinorMajor * a;

            // Same power-form coefficients as in the line case: x(u) = bAx_2 u^3 + bBx_2 u^2 +
            // bCx_2 u + bDx_2, and likewise for y.
            float bAx_2 = -p0.X + 3 * p1.X - 3 * p2.X + p3.X;
            float bBx_2 = 3 * p0.X - 6 * p1.X + 3 * p2.X;
            float bCx_2 = -3 * p0.X + 3 * p1.X;
            float bDx_2 = p0.X;

            float bAy_2 = -p0.Y + 3 * p1.Y - 3 * p2.Y + p3.Y;
            float bBy_2 = 3 * p0.Y - 6 * p1.Y + 3 * p2.Y;
            float bCy_2 = -3 * p0.Y + 3 * p1.Y;
            float bDy_2 = p0.Y;

            // Each c below is the coefficient of its power after squaring x(u) and y(u). For
            // example, u^4 collects Bx^2 + 2 Ax Cx from x squared, weighted by b^2, plus the
            // matching y terms weighted by a^2.
            float bsquare_2 = b * b;
            float asquare_2 = a * a;
            // [6] * u6
            float c6 = bsquare_2 * bAx_2 * bAx_2 + asquare_2 * bAy_2 * bAy_2;
            // [5] * u5
            float c5 = 2 * bsquare_2 * bAx_2 * bBx_2 + 2 * asquare_2 * bAy_2 * bBy_2;
            // [4] * u4
            float c4 = bsquare_2 * bBx_2 * bBx_2 + 2 * bsquare_2 * bCx_2 * bAx_2 + asquare_2 * bBy_2 * bBy_2 + 2 * asquare_2 * bCy_2 * bAy_2;
            // [3] * u3
            float c3 = 2 * bsquare_2 * bCx_2 * bBx_2 + 2 * bsquare_2 * bDx_2 * bAx_2 + 2 * asquare_2 * bCy_2 * bBy_2 + 2 * asquare_2 * bDy_2 * bAy_2;
            // [2] * u2
            float c2 = bsquare_2 * bCx_2 * bCx_2 + 2 * bsquare_2 * bDx_2 * bBx_2 + asquare_2 * bCy_2 * bCy_2 + 2 * asquare_2 * bDy_2 * bBy_2;
            // [1] * u1 
            float c1 = 2 * bsquare_2 * bCx_2 * bDx_2 + 2 * asquare_2 * bCy_2 * bDy_2;
            // [0]
            float c0 = bsquare_2 * bDx_2 * bDx_2 + asquare_2 * bDy_2 * bDy_2
                                                 - asquare_2 * bsquare_2;


            // Highest power first, with the float coefficients widened to double.
            double[] coefficientList_2 = new double[] {c6, c5, c4, c3, c2, c1, c0};

            // c6 is not part of this nonzero check; any nonzero value among c5 to c0 sends the
            // polynomial to the root finder.
            if (  c5 != 0 || c4 != 0 || c3 != 0 || c2 != 0 || c1 != 0 || c0 != 0)
            {
                ComplexNumber[] solutionList = MathUtil.FindRoot(coefficientList_2);


                for (int index = 0; index < solutionList.Length; index++)
                {
                    // Real roots are appended without limiting u to 0 to 1. Since nothing beyond
                    // the two lengths is read from the arc, these are intersections with the whole
                    // ellipse.
                    if (solutionList[index].ImaginaryNumber == 0)
                    {
                        float uValue = (float)(solutionList[index].RealNumber);
                        intersectionUList.Add(uValue);
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// A path counts as closed when the first and last control points match according to
        /// EqualXY.
        /// </summary>
        public static bool IsBezierClosed(IxtadorBezierPath bezierPath)
        {
            IList<IxtadorPoint> pointList = bezierPath.ControlPoints;

            bool isClosed = false;

            // An empty list is reported as not closed; with a single point, that point is compared
            // with itself.
            if ( pointList.Count > 0)
            {
                isClosed = pointList[0].EqualXY( pointList[pointList.Count - 1]);
            }
            
            return isClosed;
        }
    }
}
