/*
 * Answers geometric queries and applies transforms for a path of cubic Bezier segments stored as
 * one flat control-point list, where segment k uses points 3k to 3k+3 and neighbours share an
 * endpoint. Each public method casts the shape to IxtadorBezierPath, walks the segments in steps
 * of three, hands each four-point group to a private static helper and merges the answers by first
 * hit, all-pass, or running minimum or maximum. Transforms act on the control points alone, which
 * moves the curve too, since a Bezier curve follows an affine map of its control points. Bounds
 * come from derivative roots, distance from sampling, and hit tests from cubic roots via
 * MathUtil.FindRoot; no fields are kept.
 */
using System;
using System.Collections.Generic;

using Ixtador.Framework.Util;
using Ixtador.Framework.Factory;

namespace Ixtador.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Every method below casts its shape argument straight to IxtadorBezierPath, so passing any
    /// other shape type makes the cast throw InvalidCastException instead of returning a result.
    /// </summary>
    public class BezierPathManipulator : IShapeManipulator
    {
        //***********************************************************
        //Public Properties
        //***********************************************************
        public IxtadorManipulatorType ManipulatorType
        {
            get
            {
                // The tag is fixed, so callers that pick a manipulator by type get this one for
                // Bezier paths.
                return IxtadorManipulatorType.BezierPath;
            }
        }
     


        //***********************************************************
        //Public Interface Methods
        //***********************************************************
        public IxtadorShape Clone(IxtadorShape shape)
        {
            // The factory is always asked for a BezierPath, whatever concrete type the argument
            // has, so the clone's type does not depend on the source.
            IxtadorShape clone = ShapeFactory.CreateShape(IxtadorShapeType.BezierPath);
            // The new shape is filled from the source by its own Copy method; the clone comes back
            // as the base IxtadorShape type.
            clone.Copy(shape);

            return clone;
        }

        public void Move(IxtadorShape shape, float dx, float dy)
        {
            // Moving every control point by (dx, dy) moves the whole curve by the same amount,
            // because each curve point is a weighted sum of control points whose weights add up to
            // one.
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;

            for (int i = 0; i < bezierPath.ControlPoints.Count; i++)
            {
                // The shape is changed in place; nothing is returned, so the caller's object
                // carries the new position.
                bezierPath.ControlPoints[i].Move(dx, dy);
            }
        }

        /// <summary>
        /// Rotation without a reference point is delegated point by point to
        /// IxtadorPoint.Rotate(angle); the centre it uses is decided there.
        /// </summary>
        public void Rotate(IxtadorShape shape, float angle)
        {
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;

            for (int i = 0; i < bezierPath.ControlPoints.Count; i++)
            {
                bezierPath.ControlPoints[i].Rotate(angle);
            }
        }

        /// <summary>
        /// Each control point is rotated about the same refPoint, so the curve turns rigidly about
        /// that point.
        /// </summary>
        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;

            for (int i = 0; i < bezierPath.ControlPoints.Count; i++)
            {
                bezierPath.ControlPoints[i].Rotate(angle, refPoint);
            }
        }

        /// <summary>
        /// A single factor is applied to every control point through IxtadorPoint.Scale, which
        /// scales the drawn curve in the same way.
        /// </summary>
        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;

            for (int i = 0; i < bezierPath.ControlPoints.Count; i++)
            {
                bezierPath.ControlPoints[i].Scale(scaleFactor);
            }
        }

        /// <summary>
        /// Separate X and Y factors can stretch the curve unevenly; this stays exact because the
        /// map is still affine on the control points.
        /// </summary>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;

            for (int i = 0; i < bezierPath.ControlPoints.Count; i++)
            {
                bezierPath.ControlPoints[i].Scale(scaleX, scaleY);
            }
        }

        /// <summary>
        /// Scaling about refPoint is passed on to each point, so the curve scales about the same
        /// fixed point for every segment.
        /// </summary>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;

            for (int i = 0; i < bezierPath.ControlPoints.Count; i++)
            {
                bezierPath.ControlPoints[i].Scale(scaleX, scaleY, refPoint);
            }
        }

        /// <summary>
        /// Unlike Move, Rotate and Scale, this works on the object returned by shape.Clone() and
        /// returns that object instead of modifying the argument in place.
        /// </summary>
        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            // The six coefficients are handed unchanged to each control point's Transform; how
            // they combine is defined by IxtadorPoint.
            IxtadorBezierPath clone = (IxtadorBezierPath)shape.Clone();

            for (int i = 0; i < clone.ControlPoints.Count; i++)
            {
                clone.ControlPoints[i].Transform(a, b, c, d, xShift, yShift);
            }

            return clone;
        }

        /// <summary>
        /// Returns true at the first segment whose curve passes through the point; with fewer than
        /// four control points no segment is tested and the answer is false.
        /// </summary>
        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            bool retVal = false;

            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;
            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;

            // Segments start at indices 0, 3, 6 and so on; with 7 points this tests points 0-3 and
            // 3-6, while with 8 points index 7 is never used because 6 is not below 8 - 3.
            for (int i = 0; i < controlPoints.Count - 3; i += 3)
            {
                retVal = BezierPointMatch(controlPoints[i],
                                          controlPoints[i+1],
                                          controlPoints[i+2],
                                          controlPoints[i+3],
                                          point);

                if (retVal)
                {
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Every input gives the same Nondeterministic answer, so callers cannot learn inside or
        /// outside from this manipulator.
        /// </summary>
        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            return PointLocation.Nondeterministic;
        }

        /// <summary>
        /// Reports whether any segment meets one of the rectangle's four edges, stopping at the
        /// first segment that does.
        /// </summary>
        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            bool retVal = false;

            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;
            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;
            // One list is reused for all segments to hold the four points BezierRectangle reads by
            // index.
            List<IxtadorPoint> points = new List<IxtadorPoint>();
            int i;
            
            for (i = 0; i < controlPoints.Count - 3; i += 3)
            {
                points.Add(controlPoints[i]);
                points.Add(controlPoints[i + 1]);
                points.Add(controlPoints[i + 2]);
                points.Add(controlPoints[i + 3]);

                retVal = BezierRectangle(points, rect);
                if (retVal)
                {
                    break;
                }

                // Clearing is needed because BezierRectangle reads p[0] to p[3]; without it the
                // next segment's points would be appended after the old ones and never read.
                points.Clear();
            }

            return retVal;
        }

        /// <summary>
        /// The path counts as inside only if its first control point and every segment pass; an
        /// empty list returns false.
        /// </summary>
        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            bool retVal = false;

            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;
            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;
            int i;

            if (controlPoints.Count > 0)
            {
                IxtadorPoint p = controlPoints[0];
                // Strict comparisons mean a first point lying exactly on the rectangle's border
                // counts as outside.
                if ((p.X > rect.LowerLeftPoint.X) && (p.Y > rect.LowerLeftPoint.Y) &&
                    (p.X < rect.UpperRightPoint.X) && (p.Y < rect.UpperRightPoint.Y))
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }

                if (retVal)
                {
                    // Only each segment's b, c and d points are tested by the helper; a segment's
                    // start point is either control point 0, tested above, or the previous
                    // segment's d, already tested.
                    for (i = 0; i < controlPoints.Count - 3; i += 3)
                    {
                        retVal = BezierInsideRectangle(controlPoints[i],
                                                       controlPoints[i + 1],
                                                       controlPoints[i + 2],
                                                      controlPoints[i + 3],
                                                      rect);

                        if (!retVal)
                        {
                            break;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Containment is tested first because BezierRectangle only finds edge crossings, so a path
        /// lying wholly inside would otherwise report false.
        /// </summary>
        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            bool retVal = false;

            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;

            // The tests are made through the path's own InsideRectangle and CrossesRectangle
            // methods, and crossing is only tried when containment fails.
            retVal = bezierPath.InsideRectangle(rect);

            if (!retVal)
            {
                retVal = bezierPath.CrossesRectangle(rect);
            }

            return retVal;
        }

        /// <summary>
        /// Takes the smallest sampled distance over all segments; each segment's value comes from
        /// ShortestDistanceFromPointToBezier.
        /// </summary>
        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;
            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;
            float distance;
            // With fewer than four control points no segment runs, so float.MaxValue is returned
            // as the distance.
            float shortestDistance = float.MaxValue;
            int i;

            for (i = 0; i < controlPoints.Count - 3; i += 3)
            {
                distance = ShortestDistanceFromPointToBezier(controlPoints[i],
                                                             controlPoints[i + 1],
                                                             controlPoints[i + 2],
                                                             controlPoints[i + 3],
                                                             point);

                if (distance < shortestDistance)
                {
                    shortestDistance = distance;
                }
            }

            return shortestDistance;
        }

        /// <summary>
        /// Returns null for every input, so callers must handle a null point from this manipulator.
        /// </summary>
        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            return null;
        }

        /// <summary>
        /// The minimum X of the path is the smallest of the per-segment minima from BezierMinA,
        /// which include interior turning points, not just control points.
        /// </summary>
        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;
            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;
            float curX = float.MaxValue;
            // The starting float.MaxValue stays as the result when there are no segments, yet the
            // method still returns true.
            minimumX = float.MaxValue;
            int i;

            for (i = 0; i < controlPoints.Count - 3; i += 3)
            {
                curX = BezierMinA(controlPoints[i],
                                controlPoints[i + 1],
                                controlPoints[i + 2],
                                controlPoints[i + 3]);

                if (curX < minimumX)
                {
                    minimumX = curX;
                }
            }

            // The boolean result is true in every case, so it cannot be used to detect an empty
            // path.
            return true;
        }

        /// <summary>
        /// Same scheme as BoundaryMinimumX, but on Y through BezierMinB.
        /// </summary>
        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;
            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;
            float curY = float.MaxValue;
            minimumY = float.MaxValue;
            int i;

            for (i = 0; i < controlPoints.Count - 3; i += 3)
            {
                curY = BezierMinB(controlPoints[i],
                                controlPoints[i + 1],
                                controlPoints[i + 2],
                                controlPoints[i + 3]);

                if (curY < minimumY)
                {
                    minimumY = curY;
                }
            }

            return true;
        }

        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;
            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;
            float curX = float.MaxValue;
            // Maxima start at float.MinValue so the first segment's value always replaces it; with
            // no segments float.MinValue is what the caller receives.
            maximumX = float.MinValue;
            int i;

            for (i = 0; i < controlPoints.Count - 3; i += 3)
            {
                // BezierMaxA includes endpoints and any turning point of x(t) inside 0..1.
                curX = BezierMaxA(controlPoints[i],
                                controlPoints[i + 1],
                                controlPoints[i + 2],
                                controlPoints[i + 3]);

                if (curX > maximumX)
                {
                    maximumX = curX;
                }
            }

            return true;
        }

        /// <summary>
        /// Same scheme as BoundaryMaximumX, applied to Y through BezierMaxB.
        /// </summary>
        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;
            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;
            float curY = float.MaxValue;
            maximumY = float.MinValue;
            int i;

            for (i = 0; i < controlPoints.Count - 3; i += 3)
            {
                curY = BezierMaxB(controlPoints[i],
                                controlPoints[i + 1],
                                controlPoints[i + 2],
                                controlPoints[i + 3]);

                if (curY > maximumY)
                {
                    maximumY = curY;
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the result into the caller's lowerLeftCorner through X and Y, so the caller
        /// supplies the object that receives the corner.
        /// </summary>
        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;
            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;

            lowerLeftCorner.X = float.MaxValue;
            lowerLeftCorner.Y = float.MaxValue;
            IxtadorPoint cur = new IxtadorPoint();
            int i;

            for (i = 0; i < controlPoints.Count - 3; i += 3)
            {
                // Each call returns a fresh point, replacing the one held in cur.
                cur = BezierLLC(controlPoints[i],
                                controlPoints[i + 1],
                                controlPoints[i + 2],
                                controlPoints[i + 3]);

                // X and Y are reduced separately, so the corner can combine the minimum X of one
                // segment with the minimum Y of another.
                if (cur.X < lowerLeftCorner.X)
                {
                    lowerLeftCorner.X = cur.X;
                }

                if (cur.Y < lowerLeftCorner.Y)
                {
                    lowerLeftCorner.Y = cur.Y;
                }
            }

            return true;
        }

        /// <summary>
        /// Mirror of BoundaryLowerLeftCorner: fills the caller's point with the largest X and Y
        /// found over all segments, starting from float.MinValue.
        /// </summary>
        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;
            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;

            upperRightCorner.X = float.MinValue;
            upperRightCorner.Y = float.MinValue;
            IxtadorPoint cur = new IxtadorPoint();
            int i;

            for (i = 0; i < controlPoints.Count - 3; i += 3)
            {
                cur = BezierURC(controlPoints[i],
                                controlPoints[i + 1],
                                controlPoints[i + 2],
                                controlPoints[i + 3]);

                if (cur.X > upperRightCorner.X)
                {
                    upperRightCorner.X = cur.X;
                }

                if (cur.Y > upperRightCorner.Y)
                {
                    upperRightCorner.Y = cur.Y;
                }
            }

            return true;
        }

        /// <summary>
        /// Fills the caller's rectangle in place through its two corner points, so both corner
        /// objects must already exist on shapeBoundary.
        /// </summary>
        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;
            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;

            // Sentinels are set inverted so the first segment's box always replaces them; with no
            // segments they stay and the rectangle is left inverted.
            shapeBoundary.LowerLeftPoint.X = float.MaxValue;
            shapeBoundary.LowerLeftPoint.Y = float.MaxValue;
            shapeBoundary.UpperRightPoint.X = float.MinValue;
            shapeBoundary.UpperRightPoint.Y = float.MinValue;
            IxtadorRectangle cur;
            int i;

            for (i = 0; i < controlPoints.Count - 3; i += 3)
            {
                // One BezierBoundary call gives both extremes of a segment, so each segment's
                // derivative roots are solved once here rather than four times.
                cur = BezierBoundary(controlPoints[i],
                                     controlPoints[i + 1],
                                     controlPoints[i + 2],
                                     controlPoints[i + 3]);

                if (cur.LowerLeftPoint.X < shapeBoundary.LowerLeftPoint.X)
                {
                    shapeBoundary.LowerLeftPoint.X = cur.LowerLeftPoint.X;
                }

                if (cur.LowerLeftPoint.Y < shapeBoundary.LowerLeftPoint.Y)
                {
                    shapeBoundary.LowerLeftPoint.Y = cur.LowerLeftPoint.Y;
                }

                if (cur.UpperRightPoint.X > shapeBoundary.UpperRightPoint.X)
                {
                    shapeBoundary.UpperRightPoint.X = cur.UpperRightPoint.X;
                }

                if (cur.UpperRightPoint.Y > shapeBoundary.UpperRightPoint.Y)
                {
                    shapeBoundary.UpperRightPoint.Y = cur.UpperRightPoint.Y;
                }
            }

            return true;
        }

        /// <summary>
        /// Width is the span between the smallest left edge and the largest right edge of the
        /// per-segment boxes.
        /// </summary>
        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;
            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;

            float x0 = float.MaxValue;
            float x1 = float.MinValue;
            IxtadorRectangle boundary;
            int i;

            for (i = 0; i < controlPoints.Count - 3; i += 3)
            {
                boundary = BezierBoundary(controlPoints[i],
                                          controlPoints[i + 1],
                                          controlPoints[i + 2],
                                          controlPoints[i + 3]);

                if (boundary.LowerLeftPoint.X < x0)
                {
                    x0 = boundary.LowerLeftPoint.X;
                }

                if (boundary.UpperRightPoint.X > x1)
                {
                    x1 = boundary.UpperRightPoint.X;
                }
            }

            // For example, boxes spanning X 1..4 and 3..9 give 9 - 1 = 8; with no segments
            // float.MinValue - float.MaxValue overflows to negative infinity.
            width = x1 - x0;

            return true;
        }

        /// <summary>
        /// Same scheme as BoundaryWidth on the Y axis.
        /// </summary>
        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            IxtadorBezierPath bezierPath = (IxtadorBezierPath)shape;
            IList<IxtadorPoint> controlPoints = bezierPath.ControlPoints;

            float y0 = float.MaxValue;
            float y1 = float.MinValue;
            IxtadorRectangle boundary;
            int i;

            for (i = 0; i < controlPoints.Count - 3; i += 3)
            {
                boundary = BezierBoundary(controlPoints[i],
                                          controlPoints[i + 1],
                                          controlPoints[i + 2],
                                          controlPoints[i + 3]);

                if (boundary.LowerLeftPoint.Y < y0)
                {
                    y0 = boundary.LowerLeftPoint.Y;
                }

                if (boundary.UpperRightPoint.Y > y1)
                {
                    y1 = boundary.UpperRightPoint.Y;
                }
            }

            // For boxes spanning Y -2..5 and 0..7 the height is 7 - (-2) = 9.
            height = y1 - y0;

            return true;
        }
        //***********************************************************
        //Private Methods
        //***********************************************************
        /***********************************************************
         ** This function calculates the shortest distance from
         ** point P to a bezier curve.
         ***********************************************************/
        private static float ShortestDistanceFromPointToBezier(IxtadorPoint a, IxtadorPoint b, IxtadorPoint c, IxtadorPoint d, IxtadorPoint p)
        {
            float x;
            float y;
            float shortestDistance = float.MaxValue;
            // With a step of 0.01 the curve is sampled at about a hundred parameter values; each
            // sample is a point on the curve, so the result is never below the true shortest
            // distance.
            float t = 0.01f;
            float i;

            // The parameter accumulates in float, so the last sample lands near but not
            // necessarily at t = 1, and the exact number of samples depends on rounding.
            for (i = 0; i < 1; i += t)
            {
                // Bernstein form of the cubic: weights (1-t)^3, 3t(1-t)^2, 3t^2(1-t) and t^3 of a,
                // b, c and d; at t = 0 it gives a exactly.
                x = (1 - i) * (1 - i) * (1 - i) * a.X
                    + 3 * i * (1 - i) * (1 - i) * b.X
                    + 3 * i * i * (1 - i) * c.X
                    + i * i * i * d.X;

                y = (1 - i) * (1 - i) * (1 - i) * a.Y
                    + 3 * i * (1 - i) * (1 - i) * b.Y
                    + 3 * i * i * (1 - i) * c.Y
                    + i * i * i * d.Y;

                // Distance is measured by the point's own DistanceTo, and only the smallest value
                // seen so far is kept.
                float distance = p.DistanceTo(x, y);
                if (distance < shortestDistance)
                {
                    shortestDistance = distance;
                }
            }

            return shortestDistance;
        }

        /// <summary>
        /// Finds the exact minimum X of one segment by comparing the endpoints with x(t) at the
        /// roots of x'(t) inside 0..1. Example: X values 0, -3, -3, 0 give t1 = -9, t2 = 9, t3 = 0,
        /// so the derivative -9 + 18t is zero at t = 0.5, where x = 9(0.25) - 9(0.5) = -2.25, below
        /// both endpoints at 0.
        /// </summary>
        private static float BezierMinA(IxtadorPoint a, IxtadorPoint b, IxtadorPoint c, IxtadorPoint d)
        {
            float minX = float.MaxValue;

            double curX;
            double t, t1, t2, t3;
            double p0 = a.X;
            double p1 = b.X;
            double p2 = c.X;
            double p3 = d.X;

            // Power-basis coefficients so that x(t) = t3 t^3 + t2 t^2 + t1 t + t, equal to the
            // Bernstein form for every t.
            t = p0;
            t1 = 3 * (p1 - p0);
            t2 = 3 * (p2 - p1) - t1;
            t3 = p3 - p0 - t1 - t2;

            // These are the coefficients of x'(t) = 3 t3 t^2 + 2 t2 t + t1, whose zeros are the
            // only interior candidates for an extreme.
            double qa = 3 * t3;
            double qb = 2 * t2;
            double qc = t1;

            double r1 = -1;
            double r2 = -1;

            // A negative discriminant makes Math.Sqrt return NaN; NaN fails the 0..1 range tests
            // below, so no turning point is added and the endpoints decide.
            if (qa != 0)
            {
                r1 = (-qb + Math.Sqrt(qb * qb - 4 * qa * qc)) / (2 * qa);
                r2 = (-qb - Math.Sqrt(qb * qb - 4 * qa * qc)) / (2 * qa);
            }
            else if (qb != 0)
            {
                // With a zero leading term the derivative is linear and has one root, stored
                // twice; if qb is also zero the derivative is constant, both roots stay at -1 and
                // are skipped.
                r1 = -qc / qb;
                r2 = -qc / qb;
            }

            // The starting value is replaced here, so a.X and d.X always take over below for
            // finite coordinates.
            minX = float.PositiveInfinity;

            // A curve's extreme over 0..1 lies either at an endpoint or where the derivative is
            // zero, so these two plus the roots cover every candidate.
            if (a.X < minX)
            {
                minX = a.X;
            }

            if (d.X < minX)
            {
                minX = d.X;
            }

            // The derivative b(t) is zero at the following two points.
            // So we'll put the points in to get minimum X coordinate out of 
            // b(t).
            if ((0 <= r1) && (r1 <= 1))
            {
                // The root is put back into the power-basis cubic in double and narrowed to float
                // only when it becomes the new minimum.
                curX = t3 * (r1 * r1 * r1) + t2 * (r1 * r1) + t1 * r1 + t;

                if (curX < minX)
                {
                    minX = (float)curX;
                }
            }

            if ((0 <= r2) && (r2 <= 1))
            {
                curX = t3 * (r2 * r2 * r2) + t2 * (r2 * r2) + t1 * r2 + t;

                if (curX < minX)
                {
                    minX = (float)curX;
                }
            }

            return minX;
        }

        /// <summary>
        /// Same method as BezierMinA applied to the Y coordinates, giving the exact minimum Y of
        /// one segment.
        /// </summary>
        private static float BezierMinB(IxtadorPoint a, IxtadorPoint b, IxtadorPoint c, IxtadorPoint d)
        {
            float minY = float.MaxValue;

            double curY;
            double t, t1, t2, t3;
            double p0 = a.Y;
            double p1 = b.Y;
            double p2 = c.Y;
            double p3 = d.Y;

            t = p0;
            t1 = 3 * (p1 - p0);
            t2 = 3 * (p2 - p1) - t1;
            t3 = p3 - p0 - t1 - t2;

            double qa = 3 * t3;
            double qb = 2 * t2;
            double qc = t1;

            double r1 = -1;
            double r2 = -1;

            if (qa != 0)
            {
                r1 = (-qb + Math.Sqrt(qb * qb - 4 * qa * qc)) / (2 * qa);
                r2 = (-qb - Math.Sqrt(qb * qb - 4 * qa * qc)) / (2 * qa);
            }
            else if (qb != 0)
            {
                r1 = -qc / qb;
                r2 = -qc / qb;
            }

            minY = float.PositiveInfinity;

            if (a.Y < minY)
            {
                minY = a.Y;
            }

            if (d.Y < minY)
            {
                minY = d.Y;
            }

            // The derivative b(t) is zero at the following two points.
            // So we'll put the points in to get minimum Y coordinate out of 
            // b(t).               
            if ((0 <= r1) && (r1 <= 1))
            {
                curY = t3 * (r1 * r1 * r1) + t2 * (r1 * r1) + t1 * r1 + t;

                if (curY < minY)
                {
                    minY = (float)curY;
                }
            }

            if ((0 <= r2) && (r2 <= 1))
            {
                curY = t3 * (r2 * r2 * r2) + t2 * (r2 * r2) + t1 * r2 + t;

                if (curY < minY)
                {
                    minY = (float)curY;
                }
            }

            return minY;
        }

        /// <summary>
        /// Exact maximum X of one segment from endpoints and interior derivative roots. Example: X
        /// values 0, 3, 3, 0 give t1 = 9, t2 = -9, t3 = 0, so the derivative 9 - 18t is zero at t =
        /// 0.5 and x = -9(0.25) + 9(0.5) = 2.25.
        /// </summary>
        private static float BezierMaxA(IxtadorPoint a, IxtadorPoint b, IxtadorPoint c, IxtadorPoint d)
        {
            float maxX = float.MinValue;

            double curX;
            double t, t1, t2, t3;
            double p0 = a.X;
            double p1 = b.X;
            double p2 = c.X;
            double p3 = d.X;

            t = p0;
            t1 = 3 * (p1 - p0);
            t2 = 3 * (p2 - p1) - t1;
            t3 = p3 - p0 - t1 - t2;

            double qa = 3 * t3;
            double qb = 2 * t2;
            double qc = t1;

            double r1 = -1;
            double r2 = -1;

            if (qa != 0)
            {
                r1 = (-qb + Math.Sqrt(qb * qb - 4 * qa * qc)) / (2 * qa);
                r2 = (-qb - Math.Sqrt(qb * qb - 4 * qa * qc)) / (2 * qa);
            }
            else if (qb != 0)
            {
                r1 = -qc / qb;
                r2 = -qc / qb;
            }

            // Starting from negative infinity guarantees a.X replaces it, so the result is at
            // least the larger endpoint.
            maxX = float.NegativeInfinity;

            if (a.X > maxX)
            {
                maxX = a.X;
            }

            if (d.X > maxX)
            {
                maxX = d.X;
            }

            // The derivative b(t) is zero at the following two points.
            // So we'll put the points in to get maximum X coordinate out of 
            // b(t).	
            if ((0 <= r1) && (r1 <= 1))
            {
                curX = t3 * (r1 * r1 * r1) + t2 * (r1 * r1) + t1 * r1 + t;

                if (curX > maxX)
                {
                    maxX = (float)curX;
                }
            }

            if ((0 <= r2) && (r2 <= 1))
            {
                curX = t3 * (r2 * r2 * r2) + t2 * (r2 * r2) + t1 * r2 + t;

                if (curX > maxX)
                {
                    maxX = (float)curX;
                }
            }

            return maxX;
        }

        /// <summary>
        /// Same method as BezierMaxA applied to Y, giving the exact maximum Y of one segment.
        /// </summary>
        private static float BezierMaxB(IxtadorPoint a, IxtadorPoint b, IxtadorPoint c, IxtadorPoint d)
        {
            float maxY = float.MinValue;

            double curY;
            double t, t1, t2, t3;
            double p0 = a.Y;
            double p1 = b.Y;
            double p2 = c.Y;
            double p3 = d.Y;

            t = p0;
            t1 = 3 * (p1 - p0);
            t2 = 3 * (p2 - p1) - t1;
            t3 = p3 - p0 - t1 - t2;

            double qa = 3 * t3;
            double qb = 2 * t2;
            double qc = t1;

            double r1 = -1;
            double r2 = -1;

            if (qa != 0)
            {
                r1 = (-qb + Math.Sqrt(qb * qb - 4 * qa * qc)) / (2 * qa);
                r2 = (-qb - Math.Sqrt(qb * qb - 4 * qa * qc)) / (2 * qa);
            }
            else if (qb != 0)
            {
                r1 = -qc / qb;
                r2 = -qc / qb;
            }

            maxY = float.NegativeInfinity;

            if (a.Y > maxY)
            {
                maxY = a.Y;
            }

            if (d.Y > maxY)
            {
                maxY = d.Y;
            }

            // The derivative b(t) is zero at the following two points.
            // So we'll put the points in to get maximum Y coordinate out of 
            // b(t).	
            if ((0 <= r1) && (r1 <= 1))
            {
                curY = t3 * (r1 * r1 * r1) + t2 * (r1 * r1) + t1 * r1 + t;

                if (curY > maxY)
                {
                    maxY = (float)curY;
                }
            }

            if ((0 <= r2) && (r2 <= 1))
            {
                curY = t3 * (r2 * r2 * r2) + t2 * (r2 * r2) + t1 * r2 + t;

                if (curY > maxY)
                {
                    maxY = (float)curY;
                }
            }

            return maxY;
        }

        /// <summary>
        /// Gives the lower-left corner of one segment's tight box, combining minimum X and minimum
        /// Y; these usually come from different t values, so the returned point is generally not on
        /// the curve.
        /// </summary>
        private static IxtadorPoint BezierLLC(IxtadorPoint a, IxtadorPoint b, IxtadorPoint c, IxtadorPoint d)
        {
            IxtadorPoint minPoint = new IxtadorPoint();
            minPoint.X = float.MaxValue;
            minPoint.Y = float.MaxValue;

            double curX;
            double curY;
            double t, t1, t2, t3;
            double u, u1, u2, u3;
            double x0 = a.X;
            double x1 = b.X;
            double x2 = c.X;
            double x3 = d.X;
            double y0 = a.Y;
            double y1 = b.Y;
            double y2 = c.Y;
            double y3 = d.Y;

            // X and Y cubics get separate power-basis coefficients, t-terms for X and u-terms for
            // Y, built as in BezierMinA.
            t = x0;
            t1 = 3 * (x1 - x0);
            t2 = 3 * (x2 - x1) - t1;
            t3 = x3 - x0 - t1 - t2;

            u = y0;
            u1 = 3 * (y1 - y0);
            u2 = 3 * (y2 - y1) - u1;
            u3 = y3 - y0 - u1 - u2;

            // The derivative b(t) is zero at the following four points.
            // So we'll put the points in to get minimum X,Y coordinate out of 
            // b(t).	
            double a1 = 3 * u3;
            // Despite their names, a2 and b2 end up holding the roots of y'(t), while a1, b1 and
            // c1 are that derivative's coefficients.
            double b1 = 2 * u2;
            double c1 = u1;

            double a2 = -1;
            double b2 = -1;

            if (a1 != 0)
            {
                a2 = (-b1 + Math.Sqrt(b1 * b1 - 4 * a1 * c1)) / (2 * a1);
                b2 = (-b1 - Math.Sqrt(b1 * b1 - 4 * a1 * c1)) / (2 * a1);
            }
            else if (b1 != 0)
            {
                a2 = -c1 / b1;
                b2 = -c1 / b1;
            }

            // Same for X: a4 and b4 hold the roots of x'(t), with -1 or NaN meaning no usable
            // root.
            double a3 = 3 * t3;
            double b3 = 2 * t2;
            double c3 = t1;

            double a4 = -1;
            double b4 = -1;

            if (a3 != 0)
            {
                a4 = (-b3 + Math.Sqrt(b3 * b3 - 4 * a3 * c3)) / (2 * a3);
                b4 = (-b3 - Math.Sqrt(b3 * b3 - 4 * a3 * c3)) / (2 * a3);
            }
            else if (b3 != 0)
            {
                a4 = -c3 / b3;
                b4 = -c3 / b3;
            }

            // Endpoints seed both coordinates; interior roots below can only lower them further.
            minPoint.X = float.PositiveInfinity;
            minPoint.Y = float.PositiveInfinity;

            if (a.X < minPoint.X)
            {
                minPoint.X = a.X;
            }

            if (d.X < minPoint.X)
            {
                minPoint.X = d.X;
            }

            if (a.Y < minPoint.Y)
            {
                minPoint.Y = a.Y;
            }

            if (d.Y < minPoint.Y)
            {
                minPoint.Y = d.Y;
            }

            // Roots of y'(t) only update Y and roots of x'(t) only update X, since each coordinate
            // has its own turning points.
            if ((0 <= a2) && (a2 <= 1))
            {
                curY = u3 * (a2 * a2 * a2) + u2 * (a2 * a2) + u1 * a2 + u;

                if (curY < minPoint.Y)
                {
                    minPoint.Y = (float)curY;
                }
            }

            if ((0 <= b2) && (b2 <= 1))
            {
                curY = u3 * (b2 * b2 * b2) + u2 * (b2 * b2) + u1 * b2 + u;

                if (curY < minPoint.Y)
                {
                    minPoint.Y = (float)curY;
                }
            }

            if ((0 <= a4) && (a4 <= 1))
            {
                curX = t3 * (a4 * a4 * a4) + t2 * (a4 * a4) + t1 * a4 + t;

                if (curX < minPoint.X)
                {
                    minPoint.X = (float)curX;
                }
            }

            if ((0 <= b4) && (b4 <= 1))
            {
                curX = t3 * (b4 * b4 * b4) + t2 * (b4 * b4) + t1 * b4 + t;

                if (curX < minPoint.X)
                {
                    minPoint.X = (float)curX;
                }
            }

            return minPoint;
        }

        /// <summary>
        /// Mirror of BezierLLC that keeps maximum X and Y, so the upper-right corner also need not
        /// lie on the curve.
        /// </summary>
        private static IxtadorPoint BezierURC(IxtadorPoint a, IxtadorPoint b, IxtadorPoint c, IxtadorPoint d)
        {
            IxtadorPoint maxPoint = new IxtadorPoint();
            maxPoint.X = float.MinValue;
            maxPoint.Y = float.MinValue;

            double curX;
            double curY;
            double t, t1, t2, t3;
            double u, u1, u2, u3;
            double x0 = a.X;
            double x1 = b.X;
            double x2 = c.X;
            double x3 = d.X;
            double y0 = a.Y;
            double y1 = b.Y;
            double y2 = c.Y;
            double y3 = d.Y;

            t = x0;
            t1 = 3 * (x1 - x0);
            t2 = 3 * (x2 - x1) - t1;
            t3 = x3 - x0 - t1 - t2;

            u = y0;
            u1 = 3 * (y1 - y0);
            u2 = 3 * (y2 - y1) - u1;
            u3 = y3 - y0 - u1 - u2;

            // The derivative b(t) is zero at the following four points.
            // So we'll put the points in to get maximum X,Y coordinate out of 
            // b(t).	
            double a1 = 3 * u3;
            double b1 = 2 * u2;
            double c1 = u1;

            double a2 = -1;
            double b2 = -1;

            if (a1 != 0)
            {
                a2 = (-b1 + Math.Sqrt(b1 * b1 - 4 * a1 * c1)) / (2 * a1);
                b2 = (-b1 - Math.Sqrt(b1 * b1 - 4 * a1 * c1)) / (2 * a1);
            }
            else if (b1 != 0)
            {
                a2 = -c1 / b1;
                b2 = -c1 / b1;
            }

            double a3 = 3 * t3;
            double b3 = 2 * t2;
            double c3 = t1;

            double a4 = -1;
            double b4 = -1;

            if (a3 != 0)
            {
                a4 = (-b3 + Math.Sqrt(b3 * b3 - 4 * a3 * c3)) / (2 * a3);
                b4 = (-b3 - Math.Sqrt(b3 * b3 - 4 * a3 * c3)) / (2 * a3);
            }
            else if (b3 != 0)
            {
                a4 = -c3 / b3;
                b4 = -c3 / b3;
            }

            // Negative infinity seeds ensure both endpoints are counted before the interior roots
            // are compared.
            maxPoint.X = float.NegativeInfinity;
            maxPoint.Y = float.NegativeInfinity;

            if (a.X > maxPoint.X)
                maxPoint.X = a.X;

            if (d.X > maxPoint.X)
                maxPoint.X = d.X;

            if (a.Y > maxPoint.Y)
                maxPoint.Y = a.Y;

            if (d.Y > maxPoint.Y)
                maxPoint.Y = d.Y;

            // Only roots within 0..1 are evaluated; values outside belong to the cubic's extension
            // beyond the segment.
            if ((0 <= a2) && (a2 <= 1))
            {
                curY = u3 * (a2 * a2 * a2) + u2 * (a2 * a2) + u1 * a2 + u;

                if (curY > maxPoint.Y)
                {
                    maxPoint.Y = (float)curY;
                }
            }

            if ((0 <= b2) && (b2 <= 1))
            {
                curY = u3 * (b2 * b2 * b2) + u2 * (b2 * b2) + u1 * b2 + u;

                if (curY > maxPoint.Y)
                {
                    maxPoint.Y = (float)curY;
                }
            }
            
            if ((0 <= a4) && (a4 <= 1))
            {
                curX = t3 * (a4 * a4 * a4) + t2 * (a4 * a4) + t1 * a4 + t;

                if (curX > maxPoint.X)
                {
                    maxPoint.X = (float)curX;
                }
            }

            if ((0 <= b4) && (b4 <= 1))
            {
                curX = t3 * (b4 * b4 * b4) + t2 * (b4 * b4) + t1 * b4 + t;

                if (curX > maxPoint.X)
                {
                    maxPoint.X = (float)curX;
                }
            }

            return maxPoint;
        }

        /// <summary>
        /// Computes both corners of one segment's tight box in a single pass, sharing the
        /// derivative roots between the minimum and maximum checks.
        /// </summary>
        private static IxtadorRectangle BezierBoundary(IxtadorPoint a, IxtadorPoint b, IxtadorPoint c, IxtadorPoint d)
        {
            IxtadorRectangle retVal = new IxtadorRectangle();
            IxtadorPoint minimumPoint = new IxtadorPoint();
            IxtadorPoint maximumPoint = new IxtadorPoint();

            minimumPoint.X = float.MaxValue;
            minimumPoint.Y = float.MaxValue;
            maximumPoint.X = float.MinValue;
            maximumPoint.Y = float.MinValue;

            // The corner objects are attached to retVal before they are filled and never
            // reassigned, so the returned rectangle depends on keeping these same point objects.
            retVal.LowerLeftPoint = minimumPoint;
            retVal.UpperRightPoint = maximumPoint;

            double curY;
            double t, t1, t2, t3;
            double u, u1, u2, u3;
            double curX;
            double x0 = a.X;
            double x1 = b.X;
            double x2 = c.X;
            double x3 = d.X;
            double y0 = a.Y;
            double y1 = b.Y;
            double y2 = c.Y;
            double y3 = d.Y;

            t = x0;
            t1 = 3 * (x1 - x0);
            t2 = 3 * (x2 - x1) - t1;
            t3 = x3 - x0 - t1 - t2;

            u = y0;
            u1 = 3 * (y1 - y0);
            u2 = 3 * (y2 - y1) - u1;
            u3 = y3 - y0 - u1 - u2;

            // The derivative b(t) is zero at the following four points.
            // So we'll put the points in to get maximum X,Y coordinate out of 
            // b(t).	
            double a1 = 3 * u3;
            double b1 = 2 * u2;
            double c1 = u1;

            double a2 = -1;
            double b2 = -1;
            // Same root cases as the other helpers: two roots, one repeated root, or none left at
            // -1; NaN roots from a negative discriminant fail the range test.
            if (a1 != 0)
            {
                a2 = (-b1 + Math.Sqrt(b1 * b1 - 4 * a1 * c1)) / (2 * a1);
                b2 = (-b1 - Math.Sqrt(b1 * b1 - 4 * a1 * c1)) / (2 * a1);
            }
            else if (b1 != 0)
            {
                a2 = -c1 / b1;
                b2 = -c1 / b1;
            }

            double a3 = 3 * t3;
            double b3 = 2 * t2;
            double c3 = t1;

            double a4 = -1;
            double b4 = -1;
            if (a3 != 0)
            {
                a4 = (-b3 + Math.Sqrt(b3 * b3 - 4 * a3 * c3)) / (2 * a3);
                b4 = (-b3 - Math.Sqrt(b3 * b3 - 4 * a3 * c3)) / (2 * a3);
            }
            else if (b3 != 0)
            {
                a4 = -c3 / b3;
                b4 = -c3 / b3;
            }

            // Endpoints seed the box; for example a segment from (1, 4) to (6, 2) starts as X 1..6
            // and Y 2..4 before turning points widen it.
            if (a.X < minimumPoint.X)
            {
                minimumPoint.X = a.X;
            }

            if (d.X < minimumPoint.X)
            {
                minimumPoint.X = d.X;
            }

            if (a.Y < minimumPoint.Y)
            {
                minimumPoint.Y = a.Y;
            }

            if (d.Y < minimumPoint.Y)
            {
                minimumPoint.Y = d.Y;
            }

            if (a.X > maximumPoint.X)
            {
                maximumPoint.X = a.X;
            }

            if (d.X > maximumPoint.X)
            {
                maximumPoint.X = d.X;
            }

            if (a.Y > maximumPoint.Y)
            {
                maximumPoint.Y = a.Y;
            }

            if (d.Y > maximumPoint.Y)
            {
                maximumPoint.Y = d.Y;
            }

            // Each interior root is checked against both the minimum and the maximum of its
            // coordinate, since a turning point can be either.
            if ((0 <= a2) && (a2 <= 1))
            {
                curY = u3 * (a2 * a2 * a2) + u2 * (a2 * a2) + u1 * a2 + u;
                if (curY < minimumPoint.Y)
                {
                    minimumPoint.Y = (float)curY;
                }

                if (curY > maximumPoint.Y)
                {
                    maximumPoint.Y = (float)curY;
                }
            }

            if ((0 <= b2) && (b2 <= 1))
            {
                curY = u3 * (b2 * b2 * b2) + u2 * (b2 * b2) + u1 * b2 + u;
                if (curY < minimumPoint.Y)
                {
                    minimumPoint.Y = (float)curY;
                }

                if (curY > maximumPoint.Y)
                {
                    maximumPoint.Y = (float)curY;
                }
            }

            if ((0 <= a4) && (a4 <= 1))
            {
                curX = t3 * (a4 * a4 * a4) + t2 * (a4 * a4) + t1 * a4 + t;
                if (curX < minimumPoint.X)
                {
                    minimumPoint.X = (float)curX;
                }

                if (curX > maximumPoint.X)
                {
                    maximumPoint.X = (float)curX;
                }
            }

            if ((0 <= b4) && (b4 <= 1))
            {
                curX = t3 * (b4 * b4 * b4) + t2 * (b4 * b4) + t1 * b4 + t;
                if (curX < minimumPoint.X)
                {
                    minimumPoint.X = (float)curX;
                }

                if (curX > maximumPoint.X)
                {
                    maximumPoint.X = (float)curX;
                }
            }

            return retVal;
        }

        private static bool BezierPointMatch(IxtadorPoint a, IxtadorPoint b, IxtadorPoint c, IxtadorPoint d, IxtadorPoint e)
        {
            bool retVal = false;

            // Power-basis coefficients of x(t) - e.X: x(t) = a + 3(b-a)t + 3(a-2b+c)t^2 +
            // (-a+3b-3c+d)t^3, passed highest power first. Example: a=0,b=1,c=2,d=3, e.X=1.5
            // gives {0, 0, 3, -1.5}, so t = 0.5.
            float Ax = (a.X - e.X);
            float Bx = (-3 * a.X + 3 * b.X);
            float Cx = (3 * a.X - 6 * b.X + 3 * c.X);
            float Dx = (-a.X + 3 * b.X - 3 * c.X + d.X);
            float[] polyX = { (float)Dx, (float)Cx, (float)Bx, (float)Ax };

            // All four are zero exactly when every control point's X equals e.X; the method then
            // returns false without solving.
            if ((Ax == 0) && (Bx == 0) && (Cx == 0) && (Dx == 0))
            {
                return retVal;
            }

            // Roots of x(t) = e.X are the parameters where the curve meets the vertical line
            // through e.
            ComplexNumber[] roots = MathUtil.FindRoot(polyX);

            for (int j = 0; j < roots.Length; j++)
            {
                // Only roots whose imaginary part is exactly zero are used; each gives a parameter
                // whose Y is then compared with the point.
                if (roots[j].ImaginaryNumber == 0)
                {
                    float t = (float)roots[j].RealNumber;
                    float tty = ((1 - t) * (1 - t) * (1 - t) * a.Y) +
                                (3 * t * (1 - t) * (1 - t) * b.Y) +
                                (3 * t * t * (1 - t) * c.Y) +
                                (t * t * t * d.Y);

                    // The point lies on the curve when y(t) at that root matches e.Y within the
                    // 0.000001f tolerance passed to MathUtil.FloatEq; the first match ends the
                    // search.
                    if (MathUtil.FloatEq(e.Y, tty, 0.000001f))
                    {
                        retVal = true;
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Tests one segment for lying strictly inside r, assuming the caller has already checked
        /// the start point a.
        /// </summary>
        private static bool BezierInsideRectangle(IxtadorPoint a,IxtadorPoint b,IxtadorPoint c,IxtadorPoint d,IxtadorRectangle r)     
        {
            bool retVal = false;

            // The end point d is tested first; if it is outside, the segment cannot be inside and
            // false is returned at once.
            IxtadorPoint p = d;
            if ((p.X > r.LowerLeftPoint.X) && (p.Y > r.LowerLeftPoint.Y) &&
                (p.X < r.UpperRightPoint.X) && (p.Y < r.UpperRightPoint.Y))
            {
                retVal = true;
            }
            else
            {
                retVal = false;
            }

            // If b and c are also inside, all four control points are in the rectangle, and since
            // a cubic Bezier stays within the convex hull of its control points, the curve is
            // inside without sampling.
            if (retVal)
            {
                p = b;
                if ((p.X > r.LowerLeftPoint.X) && (p.Y > r.LowerLeftPoint.Y) &&
                    (p.X < r.UpperRightPoint.X) && (p.Y < r.UpperRightPoint.Y))
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }

                if (retVal)
                {
                    p = c;
                    if ((p.X > r.LowerLeftPoint.X) && (p.Y > r.LowerLeftPoint.Y) &&
                        (p.X < r.UpperRightPoint.X) && (p.Y < r.UpperRightPoint.Y))
                    {
                        retVal = true;
                    }
                    else
                    {
                        retVal = false;
                    }
                }

                // When b or c falls outside, the curve may still stay inside, so the curve itself
                // is approximated by short line pieces.
                if (!retVal)
                {
                    IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                    float x = 0f;
                    float y = 0f;
                    // Pieces run from B(i) to B(i + 0.01), about a hundred of them, and one line
                    // object is reused for all.
                    float step = 0.01f;
                    float i = 0f;
                    /**************************************************************
                     **This algorithm needs some special attention. It's not 100% 
                     **accurate as it's approximating Bezier curve with lines.
                     **Maybe this can be made as a special feature because this
                     **approximation is very fast.
                     **************************************************************/
                    while (i <= 1 - step)
                    {
                        // Start of the current piece, evaluated with the same Bernstein weights as
                        // elsewhere in this class.
                        x = ((1 - i) * (1 - i) * (1 - i) * a.X) +
                                  (3 * i * (1 - i) * (1 - i) * b.X) +
                                  (3 * i * i * (1 - i) * c.X) + (i * i * i * d.X);
                            
                        y = ((1 - i) * (1 - i) * (1 - i) * a.Y) +
                                 (3 * i * (1 - i) * (1 - i) * b.Y) +
                                 (3 * i * i * (1 - i) * c.Y) + (i * i * i * d.Y);

                        line.StartPoint.Copy(x, y);

                        // Advancing i before the second evaluation makes each piece's end equal to
                        // the next piece's start.
                        i += step;
                        x = ((1 - i) * (1 - i) * (1 - i) * a.X) +
                             	    (3 * i * (1 - i) * (1 - i) * b.X) +
                             	    (3 * i * i * (1 - i) * c.X) + (i * i * i * d.X);

                        y = ((1 - i) * (1 - i) * (1 - i) * a.Y) +
                              	    (3 * i * (1 - i) * (1 - i) * b.Y) +
                              	    (3 * i * i * (1 - i) * c.Y) + (i * i * i * d.Y);

                        line.EndPoint.Copy(x, y);


                        // The first piece not inside the rectangle stops the loop with false.
                        if (line.InsideRectangle(r) == true)
                        {
                            retVal = true;
                        }
                        else
                        {
                            retVal = false;
                            break;
                        }
                    }

                    // A closing piece from the last computed sample (x, y) to d is tested after
                    // the loop, and its outcome is what the method returns.
                    line.StartPoint.Copy(x, y);
                    line.EndPoint.Copy(d);
                    if (line.InsideRectangle(r) == true)
                    {
                        retVal = true;
                    }
                    else
                    {
                        retVal = false;
                    }
                }
            }
            
            return retVal;
        }

        /// <summary>
        /// Checks the four edges in order bottom, right, top, left, and stops at the first edge the
        /// segment meets. A segment that stays strictly inside touches no edge and returns false.
        /// </summary>
        private static bool BezierRectangle(List<IxtadorPoint> p, IxtadorRectangle r)
        {
            bool retVal = false;

            float Xmin = r.LowerLeftPoint.X;
            float Ymin = r.LowerLeftPoint.Y;
            float Xmax = r.UpperRightPoint.X;
            float Ymax = r.UpperRightPoint.Y;

            // The edges are built from the two corners, so this assumes LowerLeftPoint holds the
            // smaller coordinates and UpperRightPoint the larger.
            retVal = BezierLine(p, new IxtadorPoint(Xmin, Ymin), new IxtadorPoint(Xmax, Ymin));

            if (!retVal)
            {
                retVal = BezierLine(p, new IxtadorPoint(Xmax, Ymin), new IxtadorPoint(Xmax, Ymax));
            }

            if (!retVal)
            {
                retVal = BezierLine(p, new IxtadorPoint(Xmax, Ymax), new IxtadorPoint(Xmin, Ymax));
            }

            if (!retVal)
            {
                retVal = BezierLine(p, new IxtadorPoint(Xmin, Ymax), new IxtadorPoint(Xmin, Ymin));
            }

            return retVal;
        }

        /// <summary>
        /// Decides whether one cubic segment meets the edge from a to b by substituting the curve
        /// into the edge's line equation and checking each real root in 0..1.
        /// </summary>
        private static bool BezierLine(List<IxtadorPoint> p, IxtadorPoint a, IxtadorPoint b)
        {
            bool retVal = false;

            IxtadorPoint vecA = new IxtadorPoint(0, 0);
            IxtadorPoint vecB = new IxtadorPoint(0, 0);
            IxtadorPoint vecC = new IxtadorPoint(0, 0);
            IxtadorPoint vecD = new IxtadorPoint(0, 0);

            // Cubic power-basis coefficient -p0 + 3p1 - 3p2 + p3, built componentwise from the
            // helper multiplications and sums.
            vecA = Multipoint(p[0], -1);
            vecB = Multipoint(p[1], 3);
            vecC = Multipoint(p[2], -3);
            vecD = AddPoint(vecA, AddPoint(vecB, AddPoint(vecC, p[3])));

            float c3X = vecD.X;
            float c3Y = vecD.Y;

            // Quadratic coefficient 3p0 - 6p1 + 3p2.
            vecA = Multipoint(p[0], 3);
            vecB = Multipoint(p[1], -6);
            vecC = Multipoint(p[2], 3);

            vecD = AddPoint(vecA, AddPoint(vecB, vecC));

            float c2X = vecD.X;
            float c2Y = vecD.Y;

            // Linear coefficient -3p0 + 3p1; with constant p0 the curve is B(t) = c3 t^3 + c2 t^2
            // + c1 t + p0.
            vecA = Multipoint(p[0], -3);
            vecB = Multipoint(p[1], 3);

            vecC = AddPoint(vecA, vecB);

            float c1X = vecC.X;
            float c1Y = vecC.Y;
            IxtadorPoint mP0 = p[0];

            // vecP is normal to the edge and c completes the line equation vecP·q + c = 0, which
            // holds for both a and b.
            IxtadorPoint vecP = new IxtadorPoint(a.Y - b.Y, b.X - a.X);
            float c = a.X * b.Y - b.X * a.Y;

            // Dotting each coefficient with the normal gives the cubic in t whose zeros are where
            // the curve crosses the edge's infinite line. Example: edge (0,0)-(10,0) has vecP =
            // (0,10), c = 0; control points (5,-3),(5,-1),(5,1),(5,3) give {0, 0, 60, -30}, so t =
            // 0.5 at (5,0).
            double qx3 = dot(vecP, new IxtadorPoint(c3X, c3Y));
            double qx2 = dot(vecP, new IxtadorPoint(c2X, c2Y));
            double qx1 = dot(vecP, new IxtadorPoint(c1X, c1Y));
            double qx0 = dot(vecP, mP0)+ c;
            // Coefficients are ordered highest power first, the order MathUtil.FindRoot expects.
            float[] polyX ={ (float)qx3, (float)qx2, (float)qx1, (float)qx0 };

            // All four are zero when the curve lies on the edge's line or when a equals b; no
            // crossing is reported then.
            if ((qx3 == 0) && (qx2 == 0) && (qx1 == 0) && (qx0 == 0))
            {
                return retVal;
            }

            IxtadorPoint mPa = p[0];
            IxtadorPoint mPb = p[1];
            IxtadorPoint mPc = p[2];
            IxtadorPoint mPd = p[3];

            ComplexNumber[] xRoots = MathUtil.FindRoot(polyX);
            IxtadorPoint newP = new IxtadorPoint();
            for (int i = 0; i < xRoots.Length; i++)
            {
                if (xRoots[i].ImaginaryNumber == 0.0)
                {
                    float t = (float)xRoots[i].RealNumber;

                    // Roots outside 0..1 are crossings of the cubic's extension beyond the
                    // segment's endpoints, so they are skipped.
                    if ((t < 0) || (t > 1))
                        continue;

                    // The crossing point is rebuilt from the Bernstein form; newP is one object
                    // reused for every root.
                    newP.X = ((1 - t) * (1 - t) * (1 - t) * mPa.X) +
                             (3 * t * (1 - t) * (1 - t) * mPb.X) +
                             (3 * t * t * (1 - t) * mPc.X) +
                             (t * t * t * mPd.X);

                    newP.Y = ((1 - t) * (1 - t) * (1 - t) * mPa.Y) +
                             (3 * t * (1 - t) * (1 - t) * mPb.Y) +
                             (3 * t * t * (1 - t) * mPc.Y) +
                             (t * t * t * mPd.Y);
                    // A crossing of the infinite line only counts when it lies between a and b; in
                    // the example above tt gives 5/10 = 0.5, so the segment meets the edge.
                    if ((tt(newP, a, b) >= 0) && (tt(newP, a, b) <= 1))
                    {
                        retVal = true;
                        break;
                    }
                }
            }

            return retVal;

        }



        /// <summary>
        /// Returns where p lies along the direction from a to b as a fraction, 0 at a and 1 at b,
        /// assuming p is on that line. It uses X unless X gives no span or p.X equals a.X, then Y;
        /// for a = (2,0), b = (2,5), p = (2,3) it returns 3/5 = 0.6.
        /// </summary>
        private static float tt(IxtadorPoint p, IxtadorPoint a, IxtadorPoint b)
        {
            float tem;
            // When p.X equals a.X the X ratio would be 0, so Y is tried first; the later branches
            // fall back to whichever span is nonzero, and a equal to b gives 0.
            if ((a.X != b.X) && (a.X != p.X))
                tem = (p.X - a.X) / (b.X - a.X);
            else if ((b.Y != a.Y) && (p.Y != a.Y))
                tem = (p.Y - a.Y) / (b.Y - a.Y);

            else if (a.X != b.X)
                tem = (p.X - a.X) / (b.X - a.X);

            else if (b.Y != a.Y)
                tem = (p.Y - a.Y) / (b.Y - a.Y);

            else
                tem = 0;
            return tem;
        }

        /// <summary>
        /// Scales both coordinates by an integer factor into a new point, leaving p unchanged.
        /// </summary>
        private static IxtadorPoint Multipoint(IxtadorPoint p, int t)
        {
            return new IxtadorPoint(p.X * t, p.Y * t);
        }

        /// <summary>
        /// Componentwise sum returned as a new point, used to combine the weighted control points.
        /// </summary>
        private static IxtadorPoint AddPoint(IxtadorPoint a, IxtadorPoint b)
        {
            return new IxtadorPoint(a.X + b.X, a.Y + b.Y);
        }

        /// <summary>
        /// Dot product computed in float and widened to double; with the edge normal it measures
        /// signed offset from the line up to a scale.
        /// </summary>
        private static double dot(IxtadorPoint a, IxtadorPoint b)
        {
            return (a.X * b.X) + (a.Y * b.Y);
        }
    }
}
