/*
 * Handles elliptical-arc shapes that are treated as circular arcs, with MajorLength as the radius
 * and CenterPoint as the center. Each method casts the incoming shape to IxtadorEllipticalArc and
 * either edits its center, axis, start and sweep, or answers a geometric query about it. Scaling
 * keeps the shape a circle only when both factors have the same magnitude; otherwise it hands the
 * shape over to the Ellipse manipulator. A general Transform samples the arc into points, maps
 * them, and refits a circular arc or falls back to a polyline. Containment, distance and
 * bounding-box queries use the full circle, and most of them ignore the start and sweep angles.
 */
using System;
namespace Ixtador.Framework.Shapes.Manipulator
{
    using System;
    using System.Collections.Generic;
    using Ixtador.Framework.Util;
    using Ixtador.Framework.Section;
    using Ixtador.Framework.Algorithms;
    using Ixtador.Framework.Factory;
    
    [Serializable]
    public sealed class CircleManipulator : IShapeManipulator
    {
        public IxtadorManipulatorType ManipulatorType
        {
            get { return IxtadorManipulatorType.Circle; }
        }
        
        /// <summary>
        /// Builds a fresh EllipticalArc through the factory and copies every value from the source
        /// onto it, so the result is a separate shape object rather than the same reference.
        /// </summary>
        public IxtadorShape Clone(IxtadorShape shape)
        {
            IxtadorShape newShape = ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            newShape.Copy(shape);
            return newShape;
        }
        
        /// <summary>
        /// Only the center is shifted, because radius, axis, start and sweep are unaffected by a
        /// translation.
        /// </summary>
        public void Move(IxtadorShape shape, float dx, float dy)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            ellipArc.CenterPoint.Move(dx, dy);
        }
        
        /// <summary>
        /// The center point turns by its own one-argument Rotate. AxisAngle advances by the same
        /// angle so the arc keeps its orientation relative to the center, and StartAngle stays
        /// untouched because it follows the axis.
        /// </summary>
        public void Rotate(IxtadorShape shape, float angle)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            ellipArc.CenterPoint.Rotate(angle);
            ellipArc.AxisAngle += angle;
        }
        
        /// <summary>
        /// Works like the one-argument overload, but the center turns about refPoint. AxisAngle
        /// still advances by the full angle, since the orientation of an arc does not depend on the
        /// pivot.
        /// </summary>
        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            ellipArc.CenterPoint.Rotate(angle, refPoint);
            ellipArc.AxisAngle += angle;
        }
        
        /// <summary>
        /// A single factor means uniform scaling, so the shape always stays on the circle branch of
        /// the two-factor overload.
        /// </summary>
        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            Scale(shape, scaleFactor, scaleFactor);
        }
        
        /// <summary>
        /// The new shape is found from the images of two conjugate points. Here a and b are the
        /// semi-axes, r is the axis angle, and t solves tan(2t) = N/D, which picks the parameter
        /// whose scaled point P lies on an axis of the new ellipse. Q, at t + pi/2, gives the other
        /// axis.
        /// </summary>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            double a = ellipArc.MajorLength;
            double b = a * ellipArc.RatioMinorMajor;
            double r = ellipArc.AxisAngle;
            double A = b * b - (b * b + a * a) * Math.Pow(Math.Cos(r), 2);
            double B = b * b - (b * b + a * a) * Math.Pow(Math.Sin(r), 2);
            double C = a * b * Math.Sin(2 * r);
            double N = C * (Math.Pow((double)scaleX, 2) - Math.Pow((double)scaleY, 2));
            double D = A * Math.Pow((double)scaleX, 2) + B * Math.Pow((double)scaleY, 2);
            // The guard avoids 0/0 and the NaN it would produce. Example: a circle of radius 2 at
            // r = 0 scaled by (2, 2) gives A = -4, B = 4, C = 0, so N = 0 and D = -16 + 16 = 0.
            // Then t = 0, P = (4, 0) and Q = (0, 4), so aP = bP = 4 and the ratio is 1.
            double t = N == 0 && D == 0 ? 0 : Math.Atan(N / D) / 2;
            double xP = (a * Math.Cos(t) * Math.Cos(r) - b * Math.Sin(t) * Math.Sin(r)) * scaleX;
            double yP = (a * Math.Cos(t) * Math.Sin(r) + b * Math.Sin(t) * Math.Cos(r)) * scaleY;
            double aP = Math.Sqrt(xP * xP + yP * yP);
            double xQ = (a * Math.Cos(t + Math.PI / 2) * Math.Cos(r) - b * Math.Sin(t + Math.PI / 2) * Math.Sin(r)) * scaleX;
            double yQ = (a * Math.Cos(t + Math.PI / 2) * Math.Sin(r) + b * Math.Sin(t + Math.PI / 2) * Math.Cos(r)) * scaleY;
            double bP = Math.Sqrt(xQ * xQ + yQ * yQ);
            ellipArc.CenterPoint.Scale(scaleX, scaleY);
            ellipArc.RatioMinorMajor = (float)(bP / aP);
            
            // This must be computed before AxisAngle is overwritten on the next line, because the
            // uniform branch uses the difference to undo the axis change.
            float axisAngleChange = (float)Math.Atan2(yP, xP) - ellipArc.AxisAngle;
            ellipArc.AxisAngle = (float)Math.Atan2(yP, xP);
            ellipArc.MajorLength = (float)aP;
            // Unequal magnitudes turn the circle into a true ellipse. Swapping the manipulator
            // sends all later operations on this shape to the ellipse logic.
            if(Math.Abs(scaleX) != Math.Abs(scaleY))
            {
                ellipArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Ellipse);
            }
            else
            {
                // For uniform scaling the shape is still a circle; the axis is restored and the
                // turn is moved into StartAngle so the arc keeps covering the same points. For
                // example, scaling by (-1, -1) turns P through pi, and that pi ends up in
                // StartAngle. A mirror reflects the parameter as well, so the start is reflected
                // about the turn and the sweep direction is reversed.
                ellipArc.AxisAngle -= axisAngleChange;
                if (scaleX * scaleY < 0)
                {
                    // Example: mirroring by (1, -1) at r = 0 gives axisAngleChange = 0. A start of
                    // 0.5 then becomes -0.5, and a sweep of 1 becomes -1.
                    ellipArc.StartAngle = axisAngleChange - ellipArc.StartAngle;
                    ellipArc.SweepAngle = -ellipArc.SweepAngle;
                }
                else
                {
                    ellipArc.StartAngle += axisAngleChange;
                }
            }
        }
        
        /// <summary>
        /// Uses the same axis computation as the two-factor overload. The only difference is that
        /// the center is scaled about refPoint instead of by the point's own Scale.
        /// </summary>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            double a = ellipArc.MajorLength;
            double b = a * ellipArc.RatioMinorMajor;
            double r = ellipArc.AxisAngle;
            double A = b * b - (b * b + a * a) * Math.Pow(Math.Cos(r), 2);
            double B = b * b - (b * b + a * a) * Math.Pow(Math.Sin(r), 2);
            double C = a * b * Math.Sin(2 * r);
            double N = C * (Math.Pow((double)scaleX, 2) - Math.Pow((double)scaleY, 2));
            double D = A * Math.Pow((double)scaleX, 2) + B * Math.Pow((double)scaleY, 2);
            double t = N == 0 && D == 0 ? 0 : Math.Atan(N / D) / 2;
            double xP = (a * Math.Cos(t) * Math.Cos(r) - b * Math.Sin(t) * Math.Sin(r)) * scaleX;
            double yP = (a * Math.Cos(t) * Math.Sin(r) + b * Math.Sin(t) * Math.Cos(r)) * scaleY;
            double aP = Math.Sqrt(xP * xP + yP * yP);
            double xQ = (a * Math.Cos(t + Math.PI / 2) * Math.Cos(r) - b * Math.Sin(t + Math.PI / 2) * Math.Sin(r)) * scaleX;
            double yQ = (a * Math.Cos(t + Math.PI / 2) * Math.Sin(r) + b * Math.Sin(t + Math.PI / 2) * Math.Cos(r)) * scaleY;
            double bP = Math.Sqrt(xQ * xQ + yQ * yQ);
            ellipArc.CenterPoint.Scale(scaleX, scaleY, refPoint);
            ellipArc.RatioMinorMajor = (float)(bP / aP);
            
            float axisAngleChange = (float)Math.Atan2(yP, xP) - ellipArc.AxisAngle;
            ellipArc.AxisAngle = (float)Math.Atan2(yP, xP);
            ellipArc.MajorLength = (float)aP;
            if(Math.Abs(scaleX) != Math.Abs(scaleY))
            {
                ellipArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Ellipse);
            }
            else
            {
                ellipArc.AxisAngle -= axisAngleChange;
                if (scaleX * scaleY < 0)
                {
                    ellipArc.StartAngle = axisAngleChange - ellipArc.StartAngle;
                    ellipArc.SweepAngle = -ellipArc.SweepAngle;
                }
                else
                {
                    ellipArc.StartAngle += axisAngleChange;
                }
            }
        }
        
        /// <summary>
        /// Applies the coefficients a, b, c, d and the shift to sampled points of the arc, then
        /// tries to read a circular arc back from them. Sample spacing is 0.1% of the radius; for
        /// example, a radius of 100 gives a spacing of 0.1.
        /// </summary>
        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            List<IxtadorPoint> pointList = new List<IxtadorPoint>();
            float dTMinorArc = ellipArc.MajorLength * 0.001f;
            // A zero radius would give a zero spacing, so a fixed 0.001 is used instead.
            dTMinorArc = (dTMinorArc == 0.0f ? 0.001f: dTMinorArc);
            ShapeExplodeResult shapeExplodeResult = ShapeExploder.ExplodeShapes(ellipArc, ExplodeOption.DotsAndPolylines, false, dTMinorArc);
            // Each pass overwrites pointList, so after the loop it holds the vertices of the last
            // result shape.
            for (int i = 0; i < shapeExplodeResult.ResultShapes.Count; ++i)
            {
                IxtadorPolyline localPolyline = (IxtadorPolyline)shapeExplodeResult.ResultShapes[i];
                pointList = localPolyline.Vertices;
            }
            for (int i = 0; i < pointList.Count; ++i)
            {
                pointList[i].Transform(a, b, c, d, xShift, yShift);
            }
            
            // A positive sweep maps to clockwise = true. A zero or negative sweep maps to false.
            bool clockwise = ellipArc.SweepAngle <= 0 ?  false : true;
            // Fewer than six transformed points are not handed to the arc fit and are returned as
            // a polyline.
            if (pointList.Count >= 6)
            {
                IxtadorEllipticalArc newArc = EllipseUtil.CreateCircularArc(pointList, clockwise, ManipulatorType);
                if (newArc != null)
                {
                    // The fitted arc is given the Circle manipulator so it keeps circle behavior
                    // from here on.
                    newArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Circle);
                    return newArc;
                }
                else
                {
                    IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                    polyline.Vertices = pointList;
                    return polyline;
                }
            }
            else
            {
                IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                polyline.Vertices = pointList;
                return polyline;
            }
        }
        
        /// <summary>
        /// Tests against the whole circle: a point counts when its distance from the center is
        /// within 0.001 of the radius. Start and sweep are not consulted.
        /// </summary>
        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            float l_D;
            l_D = ellipArc.CenterPoint.DistanceTo(point);
            if (Math.Abs(l_D - ellipArc.MajorLength) <= 0.001)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Uses the same 0.001 band as IsPointOnTheShape, checked first. Outside that band, a
        /// distance below the radius means Inside and anything else means Outside.
        /// </summary>
        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            float l_D;
            l_D = ellipArc.CenterPoint.DistanceTo(point);
            if (Math.Abs(l_D - ellipArc.MajorLength) <= 0.001)
            {
                return PointLocation.OnTheShape;
            }
            else if (l_D < ellipArc.MajorLength)
            {
                return PointLocation.Inside;
            }
            else
            {
                return PointLocation.Outside;
            }
        }

        /// <summary>
        /// Substitutes the segment point start + u*(end - start), taken relative to the center,
        /// into the axis-aligned ellipse equation multiplied by xRadius²·yRadius². This gives
        /// quadA·u² + quadB·u + quadC = 0. Each real root u in [0, 1] is a crossing, and its
        /// parametric angle is then checked against the arc's range.
        /// </summary>
        private static bool ArcCrossesSegment(float xRadius, float yRadius, IxtadorPoint center, float startAngle, float sweepAngle, IxtadorPoint segmentStart, IxtadorPoint segmentEnd)
        {
            bool intersects = false;
            double segmentDx = 0.0;
            double segmentDy = 0.0;
            double offsetX = 0.0;
            double offsetY = 0.0;
            double quadA = 0.0;
            double quadB = 0.0;
            double quadC = 0.0;

            segmentDx = segmentEnd.X - segmentStart.X;
            segmentDy = segmentEnd.Y - segmentStart.Y;
            offsetX = segmentStart.X - center.X;
            offsetY = segmentStart.Y - center.Y;

            // Example: a radius-1 circle at the origin and a segment from (-2, 0) to (2, 0) give
            // 16u² - 16u + 3 = 0. Its roots are 0.25 and 0.75, which are the points (-1, 0) and
            // (1, 0) with angles pi and 0.
            quadA = yRadius * yRadius * segmentDx * segmentDx + xRadius * xRadius * segmentDy * segmentDy;
            quadB = yRadius * yRadius * 2 * segmentDx * offsetX + xRadius * xRadius * 2 * segmentDy * offsetY;
            quadC = yRadius * yRadius * offsetX * offsetX + xRadius * xRadius * offsetY * offsetY - xRadius * xRadius * yRadius * yRadius;

            float[] polynomial = new float[3] { (float)quadA, (float)quadB, (float)quadC };
            // A zero-length segment makes both quadA and quadB zero. It is never tested and
            // reports no crossing.
            if (quadA != 0.0 || quadB != 0.0)
            {
                ComplexNumber[] roots = MathUtil.FindRoot(polynomial);
                for (int j = 0; j < roots.Length; j++)
                {
                    // Only roots whose imaginary part is exactly zero count as real crossings.
                    if (roots[j].ImaginaryNumber == 0)
                    {
                        float argument = (float)roots[j].RealNumber;
                        if (argument >= 0 && argument <= 1)
                        {
                            // Dividing by the radii turns the hit point into unit-circle
                            // coordinates. Atan2 of those is the ellipse parameter angle, not the
                            // polar angle of the point.
                            double C = (argument * segmentDx + offsetX) / xRadius;
                            double D = (argument * segmentDy + offsetY) / yRadius;
                            float alpha = (float)System.Math.Atan2(D, C);

                            bool onEllipticalArc = MathUtil.AngleOnOrInsideRange(alpha, startAngle, sweepAngle);
                            if (onEllipticalArc)
                            {
                                intersects = true;
                            }
                        }
                    }
                }
            }
            return intersects;
        }
        
        /// <summary>
        /// The ellipse is tested in its own frame. The rectangle corners are turned by -axisAngle
        /// about the center, which lines the ellipse axes up with x and y as ArcCrossesSegment
        /// expects. The radii use RatioMinorMajor, so the test also serves non-circular shapes.
        /// </summary>
        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            bool crossesRectangle = false; ;
            float xRadius = ellipArc.MajorLength;
            float yRadius = ellipArc.MajorLength * ellipArc.RatioMinorMajor;
            IxtadorPoint center = ellipArc.CenterPoint;
            float axisAngle = ellipArc.AxisAngle;
            float startAngle = ellipArc.StartAngle;
            float sweepAngle = ellipArc.SweepAngle;

            float xMin = rect.LowerLeftPoint.X;
            float yMin = rect.LowerLeftPoint.Y;
            float xMax = rect.UpperRightPoint.X;
            float yMax = rect.UpperRightPoint.Y;
            IxtadorPoint bl = new IxtadorPoint(xMin, yMin);
            IxtadorPoint tl = new IxtadorPoint(xMin, yMax);
            IxtadorPoint tr = new IxtadorPoint(xMax, yMax);
            IxtadorPoint br = new IxtadorPoint(xMax, yMin);
            bl.Rotate(-axisAngle, center);
            tl.Rotate(-axisAngle, center);
            tr.Rotate(-axisAngle, center);
            br.Rotate(-axisAngle, center);

            // The edges are checked in the order left, top, right, bottom, stopping at the first
            // one the arc crosses. An arc lying wholly inside or outside without touching an edge
            // gives false.
            crossesRectangle = ArcCrossesSegment(xRadius, yRadius, center, startAngle, sweepAngle, bl, tl);
            if (crossesRectangle)
            {
                return true;
            }
            crossesRectangle = ArcCrossesSegment(xRadius, yRadius, center, startAngle, sweepAngle, tl, tr);
            if (crossesRectangle)
            {
                return true;
            }
            crossesRectangle = ArcCrossesSegment(xRadius, yRadius, center, startAngle, sweepAngle, tr, br);
            if (crossesRectangle)
            {
                return true;
            }
            crossesRectangle = ArcCrossesSegment(xRadius, yRadius, center, startAngle, sweepAngle, br, bl);
            if (crossesRectangle)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Compares the shape's own boundary box with rect using inclusive bounds, so a box
        /// touching rect's edges still counts as inside.
        /// </summary>
        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            IxtadorRectangle rectB = new IxtadorRectangle();
            ellipArc.Boundary(rectB);
            bool insideRectangle = rectB.LowerLeftPoint.X >= rect.LowerLeftPoint.X
                && rectB.LowerLeftPoint.X <= rect.UpperRightPoint.X
                && rectB.LowerLeftPoint.Y >= rect.LowerLeftPoint.Y
                && rectB.LowerLeftPoint.Y <= rect.UpperRightPoint.Y
                && rectB.UpperRightPoint.X >= rect.LowerLeftPoint.X
                && rectB.UpperRightPoint.X <= rect.UpperRightPoint.X
                && rectB.UpperRightPoint.Y >= rect.LowerLeftPoint.Y
                && rectB.UpperRightPoint.Y <= rect.UpperRightPoint.Y;
            return insideRectangle;
        }
        
        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            // Containment catches an arc enclosed by the rectangle, which the edge-crossing test
            // alone misses. The || skips the crossing test when the arc is already inside.
            return ellipArc.InsideRectangle(rect) || ellipArc.CrossesRectangle(rect);
        }
        
        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            // Measures the distance to the full circle. Example: with radius 5 at the origin, the
            // point (0, 3) gives 2 and the point (0, 8) gives 3.
            return (float)Math.Abs(ellipArc.CenterPoint.DistanceTo(point) - ellipArc.MajorLength);
        }
        
        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            // Projects the point radially onto the circle, ignoring start and sweep. When the
            // point equals the center, Atan2(0, 0) is 0, so the result is the rightmost point (cx
            // + R, cy).
            double theta = Math.Atan2((point.Y - ellipArc.CenterPoint.Y), (point.X - ellipArc.CenterPoint.X));
            return new IxtadorPoint(
                (float)(ellipArc.CenterPoint.X + ellipArc.MajorLength * Math.Cos(theta)),
                (float)(ellipArc.CenterPoint.Y + ellipArc.MajorLength * Math.Sin(theta)));
        }
        
        /// <summary>
        /// This and the following boundary methods describe the box of the whole circle, center ±
        /// radius, and always report success with true.
        /// </summary>
        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            minimumX = ellipArc.CenterPoint.X - ellipArc.MajorLength;
            return true;
        }
        
        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            minimumY = ellipArc.CenterPoint.Y - ellipArc.MajorLength;
            return true;
        }
        
        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            maximumX = ellipArc.CenterPoint.X + ellipArc.MajorLength;
            return true;
        }
        
        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            maximumY = ellipArc.CenterPoint.Y + ellipArc.MajorLength;
            return true;
        }
        
        /// <summary>
        /// Writes into the caller's point through Copy rather than returning a new point, so the
        /// caller must pass a non-null instance.
        /// </summary>
        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            lowerLeftCorner.Copy(
                ellipArc.CenterPoint.X - ellipArc.MajorLength,
                ellipArc.CenterPoint.Y - ellipArc.MajorLength);
            return true;
        }
        
        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            upperRightCorner.Copy(
                ellipArc.CenterPoint.X + ellipArc.MajorLength,
                ellipArc.CenterPoint.Y + ellipArc.MajorLength);
            return true;
        }
        
        /// <summary>
        /// Fills both corners of the caller's rectangle. InsideRectangle relies on this box when
        /// checking containment.
        /// </summary>
        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            shapeBoundary.LowerLeftPoint.Copy(
                ellipArc.CenterPoint.X - ellipArc.MajorLength, 
                ellipArc.CenterPoint.Y - ellipArc.MajorLength);
            shapeBoundary.UpperRightPoint.Copy(
                ellipArc.CenterPoint.X + ellipArc.MajorLength, 
                ellipArc.CenterPoint.Y + ellipArc.MajorLength);
            return true;
        }
        
        /// <summary>
        /// Width and height are both the diameter, since the box covers the full circle.
        /// </summary>
        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            width = 2 * ellipArc.MajorLength;
            return true;
        }
        
        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            height = 2 * ellipArc.MajorLength;
            return true;
        }
    }
}
