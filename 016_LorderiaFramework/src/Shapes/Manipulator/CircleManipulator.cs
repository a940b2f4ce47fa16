/*
 * Implements the shape manipulator for elliptical arcs that act as circles, reading MajorLength as
 * the radius. Moves, rotations and scaling edit the shape's centre, axis angle, start and sweep in
 * place. A scale with unequal factor sizes leaves an ellipse and hands the shape to the Ellipse
 * manipulator. Transform cannot work on the parameters, so it explodes the arc into a polyline,
 * transforms the vertices and fits a circular arc back, keeping the polyline when no fit is found.
 * The distance and boundary methods here treat the shape as the full circle of radius MajorLength,
 * while CrossesRectangle uses the real axes and arc range through SegmentCrossesArc.
 */
using System;
using System.Collections.Generic;

using Lorderia.Framework.Util;

namespace Lorderia.Framework.Shapes.Manipulator
{
    [Serializable]
    public sealed class CircleManipulator : IShapeManipulator
    {
        public LorderiaManipulatorType ManipulatorType
        {
            get { return LorderiaManipulatorType.Circle; }
        }


        /// <summary>
        /// Finds whether the segment from S to E meets the arc of the axis-aligned ellipse with
        /// semi-axes majorLength and minorLength. Substituting P(t) = S + t(E − S) into b²x² + a²y²
        /// = a²b² gives the quadratic desA·t² + desB·t + desC = 0, and real roots with t in [0, 1]
        /// are crossing points.
        /// </summary>
        private static bool SegmentCrossesArc(float majorLength, float minorLength, LorderiaPoint center, float startAngle, float sweepAngle, LorderiaPoint segmentStart, LorderiaPoint segmentEnd)
        {
            bool res         = false;

            double dx        = segmentEnd.X - segmentStart.X;
            double dy        = segmentEnd.Y - segmentStart.Y;
            double dx0       = segmentStart.X - center.X;
            double dy0       = segmentStart.Y - center.Y;
            double desA      = minorLength * minorLength * dx * dx + majorLength * majorLength * dy * dy;
            double desB      = minorLength * minorLength * 2 * dx * dx0 + majorLength * majorLength * 2 * dy * dy0;
            double desC      = minorLength * minorLength * dx0 * dx0 + majorLength * majorLength * dy0 * dy0 - majorLength * majorLength * minorLength * minorLength;
            float[] eq       = {(float)desA, (float)desB, (float)desC};

            // With nonzero axes, both leading coefficients are 0 only for a zero-length segment,
            // which is treated as no crossing.
            if (desA != 0 || desB != 0)
            {
                // For example, a unit circle at the origin and the segment from (-2, 0) to (2, 0)
                // give 16t² − 16t + 3 = 0, so t = 0.25 and t = 0.75, which are the points (-1, 0)
                // and (1, 0).
                ComplexNumber[] resultLst = MathUtil.FindRoot(eq);

                for (int i = 0; i < resultLst.Length; i++)
                {
                    if (resultLst[i].ImaginaryNumber == 0)
                    {
                        float t = (float)resultLst[i].RealNumber;

                        if (t >= 0 && t <= 1)
                        {
                            // Dividing by the semi-axes maps the point onto the unit circle, so
                            // Atan2 gives the parameter angle that is compared with StartAngle and
                            // SweepAngle; in the example above that is π and then 0.
                            double x     = (t * dx + dx0) / majorLength;
                            double y     = (t * dy + dy0) / minorLength;
                            float angle  = (float)Math.Atan2(y, x);

                            bool check   = MathUtil.AngleOnOrInsideRange(angle, startAngle, sweepAngle);
                            if (check == true)
                            {
                                // There is no early exit: every root is checked, and one hit
                                // inside the arc range is enough.
                                res = true;
                            }
                        }
                    }
                }
            }
            return res;
        }

        public LorderiaShape Clone(LorderiaShape shape)
        {
            // The copy is always created as an EllipticalArc, whatever the concrete type of the
            // source.
            LorderiaShape result = Factory.ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
            
            result.Copy(shape);

            return result;
        }
        
        public void Move(LorderiaShape shape, float dx, float dy)
        {
            LorderiaEllipticalArc circularShape = (LorderiaEllipticalArc)shape;

            // Only the centre moves; the axes, angles and radius are all relative to it.
            circularShape.CenterPoint.Move(dx, dy);
        }

        public void Rotate(LorderiaShape shape, float angle)
        {
            LorderiaEllipticalArc circularShape = (LorderiaEllipticalArc)shape;

            // The turn is carried by AxisAngle alone; StartAngle and SweepAngle are left as they
            // are.
            circularShape.CenterPoint.Rotate(angle);
            circularShape.AxisAngle += angle;
        }

        public void Rotate(LorderiaShape shape, float angle, LorderiaPoint refPoint)
        {
            LorderiaEllipticalArc circularShape = (LorderiaEllipticalArc)shape;
            
            // Same as the overload above, except that the centre turns about refPoint.
            circularShape.CenterPoint.Rotate(angle, refPoint);
            circularShape.AxisAngle += angle;            
        }
        
        public void Scale(LorderiaShape shape, float scaleFactor)
        {
            // A uniform scale; a negative factor flips both axes, which the sign test below treats
            // as a turn, not a mirror.
            this.Scale(shape, scaleFactor, scaleFactor);
        }
        
        public void Scale(LorderiaShape shape, float scaleX, float scaleY)
        {
            LorderiaEllipticalArc circularShape = (LorderiaEllipticalArc)shape;
            
            // The images of the points at parameter angles rot1 and rot1 + π/2 under the scale
            // become the new semi-axes: (x, y) gives the new axis direction and MajorLength, and
            // (x1, y1) gives the other axis.
            double majorLength     =  circularShape.MajorLength;
            double minorLength     =  circularShape.MajorLength * circularShape.RatioMinorMajor;
            double rot0            =  circularShape.AxisAngle;
            double c               =  minorLength * minorLength - (minorLength * minorLength + majorLength * majorLength) * Math.Pow(Math.Cos(rot0), 2);
            double d               =  minorLength * minorLength - (minorLength * minorLength + majorLength * majorLength) * Math.Pow(Math.Sin(rot0), 2);
            double e               =  majorLength * minorLength * Math.Sin(2 * rot0);
            double f               =  e * (Math.Pow(scaleX, 2) - Math.Pow(scaleY, 2));
            double g               =  c * Math.Pow(scaleX, 2) + d * Math.Pow(scaleY, 2);
            // For a circle, f and g both vanish and Atan(0 / 0) would be NaN, so the guard uses 0
            // instead. For example, radius 2, axis angle 0 and scale 3 give c = −4, d = 4 and e =
            // 0, then (x, y) = (6, 0) and (x1, y1) ≈ (0, 6), a ratio of 1.
            double rot1            =  (f == 0 && g == 0) ? 0.0 : Math.Atan(f / g) / 2.0;
            
            double x               =  (majorLength * Math.Cos(rot1) * Math.Cos(rot0) - minorLength * Math.Sin(rot1) * Math.Sin(rot0)) * scaleX;
            double y               =  (majorLength * Math.Cos(rot1) * Math.Sin(rot0) + minorLength * Math.Sin(rot1) * Math.Cos(rot0)) * scaleY;
            double newMajorLength  =  Math.Sqrt(x * x + y * y);

            double x1              =  (majorLength * Math.Cos(rot1 + Math.PI / 2.0) * Math.Cos(rot0) - minorLength * Math.Sin(rot1 + Math.PI / 2.0) * Math.Sin(rot0)) * scaleX;
            double y1              =  (majorLength * Math.Cos(rot1 + Math.PI / 2.0) * Math.Sin(rot0) + minorLength * Math.Sin(rot1 + Math.PI / 2.0) * Math.Cos(rot0)) * scaleY;
            double newMinorLength  =  Math.Sqrt(x1 * x1 + y1 * y1);
            
            circularShape.CenterPoint.Scale(scaleX, scaleY);
            // length = ratio * majorLength
            circularShape.RatioMinorMajor  =  (float)(newMinorLength / newMajorLength);
            
            
            // deltaAxisAngle is how far the scale turned the axis direction; the circle branch
            // below uses it to move that turn from AxisAngle into the start angle.
            float deltaAxisAngle           =  (float)Math.Atan2(y, x) - circularShape.AxisAngle;
            circularShape.AxisAngle        =  (float)Math.Atan2(y, x);
            circularShape.MajorLength      =  (float)newMajorLength;

            // if no more circular shape
            if (Math.Abs(scaleX) != Math.Abs(scaleY))
            {
                // The shape keeps the new axis angle, and its start and sweep are left untouched.
                circularShape.Manipulator = Factory.ShapeFactory.GetManipulator(LorderiaManipulatorType.Ellipse);
            }
            else
            {
                // change axis angle to align shape on the top of the original shape
                circularShape.AxisAngle   -= deltaAxisAngle;
                // A mirror reflects the parameter as well, so the start is reflected about the
                // turn and the sweep direction is reversed.
                if (scaleX * scaleY < 0)
                {
                    // For example, scaleX = −1 and scaleY = 1 on a circle with axis angle 0 put
                    // (x, y) at (−1, 0), so delta is π. The axis returns to 0, a start of 0.5
                    // becomes π − 0.5 (its mirror across the Y axis), and the sweep is negated.
                    circularShape.StartAngle = deltaAxisAngle - circularShape.StartAngle;
                    circularShape.SweepAngle = -circularShape.SweepAngle;
                }
                else
                {
                    // With no mirror, the turn simply moves from the axis to the start angle, so
                    // the arc keeps its drawn position.
                    circularShape.StartAngle += deltaAxisAngle;
                }
            }
        }

        /// <summary>
        /// Identical to the two-factor overload except that the centre is scaled about refPoint;
        /// the axis and angle results do not depend on refPoint.
        /// </summary>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY, LorderiaPoint refPoint)
        {
            LorderiaEllipticalArc circularShape = (LorderiaEllipticalArc)shape;

            double majorLength = circularShape.MajorLength;
            double minorLength = circularShape.MajorLength * circularShape.RatioMinorMajor;
            double rot0 = circularShape.AxisAngle;
            double c = minorLength * minorLength - (minorLength * minorLength + majorLength * majorLength) * Math.Pow(Math.Cos(rot0), 2);
            double d = minorLength * minorLength - (minorLength * minorLength + majorLength * majorLength) * Math.Pow(Math.Sin(rot0), 2);
            double e = majorLength * minorLength * Math.Sin(2 * rot0);
            double f = e * (Math.Pow(scaleX, 2) - Math.Pow(scaleY, 2));
            double g = c * Math.Pow(scaleX, 2) + d * Math.Pow(scaleY, 2);
            double rot1 = (f == 0 && g == 0) ? 0.0 : Math.Atan(f / g) / 2.0;

            double x = (majorLength * Math.Cos(rot1) * Math.Cos(rot0) - minorLength * Math.Sin(rot1) * Math.Sin(rot0)) * scaleX;
            double y = (majorLength * Math.Cos(rot1) * Math.Sin(rot0) + minorLength * Math.Sin(rot1) * Math.Cos(rot0)) * scaleY;
            double newMajorLength = Math.Sqrt(x * x + y * y);

            double x1 = (majorLength * Math.Cos(rot1 + Math.PI / 2.0) * Math.Cos(rot0) - minorLength * Math.Sin(rot1 + Math.PI / 2.0) * Math.Sin(rot0)) * scaleX;
            double y1 = (majorLength * Math.Cos(rot1 + Math.PI / 2.0) * Math.Sin(rot0) + minorLength * Math.Sin(rot1 + Math.PI / 2.0) * Math.Cos(rot0)) * scaleY;
            double newMinorLength = Math.Sqrt(x1 * x1 + y1 * y1);

            circularShape.CenterPoint.Scale(scaleX, scaleY, refPoint);
            // length = ratio * majorLength
            circularShape.RatioMinorMajor = (float)(newMinorLength / newMajorLength);


            float deltaAxisAngle = (float)Math.Atan2(y, x) - circularShape.AxisAngle;
            circularShape.AxisAngle = (float)Math.Atan2(y, x);
            circularShape.MajorLength = (float)newMajorLength;

            // if non circular shape
            if (Math.Abs(scaleX) != Math.Abs(scaleY))
            {
                // if non circular
                circularShape.Manipulator = Factory.ShapeFactory.GetManipulator(LorderiaManipulatorType.Ellipse);
            }
            else
            {
                // change axis angle to align shape on the top of the original shape
                circularShape.AxisAngle -= deltaAxisAngle;
                // A mirror reflects the parameter as well, so the start is reflected about the
                // turn and the sweep direction is reversed.
                if (scaleX * scaleY < 0)
                {
                    circularShape.StartAngle = deltaAxisAngle - circularShape.StartAngle;
                    circularShape.SweepAngle = -circularShape.SweepAngle;
                }
                else
                {
                    circularShape.StartAngle += deltaAxisAngle;
                }
            }
        }

        public LorderiaShape Transform(LorderiaShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            LorderiaEllipticalArc	inShape	  = (LorderiaEllipticalArc)shape;            
            List<LorderiaPoint>      results   = new List<LorderiaPoint>();   
            // The chord tolerance is 0.1% of the major length, for example 0.05 for a length of
            // 50, with 0.001 used when the length is 0.
            float deflection              = inShape.MajorLength * 0.001f;
            deflection                    = (deflection == 0) ? 0.001f : deflection;
            
            Algorithms.ShapeExplodeResult result = Algorithms.ShapeExploder.ExplodeShapes(inShape, Algorithms.ExplodeOption.Polylines, false, deflection);
            
            // Each pass overwrites results, so only the vertices of the last polyline produced are
            // kept; with no result shapes the list stays empty.
            for (int i = 0; i < result.ResultShapes.Count; i++)
            {
                LorderiaPolyline polyShape = (LorderiaPolyline)result.ResultShapes[i];
                results = polyShape.Vertices;
            }
            for (int i = 0; i < results.Count; i++)
            {
                // The vertices are transformed after explosion, so the fit below sees the
                // transformed arc.
                results[i].Transform(a, b, c, d, xShift, yShift);
            }
            bool clockwise  = (inShape.SweepAngle > 0);

            // Fewer than six points, including an empty list, are returned as a polyline without
            // trying a fit.
            if (results.Count < 6)
            {
                LorderiaPolyline poly    = (LorderiaPolyline)Factory.ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                poly.Vertices       = results;
                
                return poly;
            }

            // A null result means no arc could be fitted to the transformed points, and the
            // polyline is returned instead.
            LorderiaEllipticalArc resultEntityShape   = (LorderiaEllipticalArc)EllipseUtil.CreateCircularArc(results, clockwise, this.ManipulatorType);

            if (resultEntityShape == null)
            {
                LorderiaPolyline poly    = (LorderiaPolyline)Factory.ShapeFactory.CreateShape(LorderiaShapeType.Polyline);
                poly.Vertices       = results;
                
                return poly;
            }

            resultEntityShape.Manipulator  = Factory.ShapeFactory.GetManipulator(LorderiaManipulatorType.Circle);

            return resultEntityShape;
        }

        public bool IsPointOnTheShape(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaEllipticalArc	inShape	    = (LorderiaEllipticalArc)shape;            
            float                length     = inShape.CenterPoint.DistanceTo(point);
			
			// Uses only the distance from the centre, within 1e-3 of MajorLength, so the ratio and
			// the arc range are ignored; with centre (0, 0) and length 5, the point (3, 4) is on
			// the shape.
			return (Math.Abs(length - inShape.MajorLength) <= 1e-3);
        }

        public PointLocation WhereThePointIs(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaEllipticalArc	inShape	    = (LorderiaEllipticalArc)shape;            
            float                length     = inShape.CenterPoint.DistanceTo(point);

            // The tolerance test comes first, so a point up to 1e-3 inside the circle reports
            // OnTheShape rather than Inside.
            if (Math.Abs(length - inShape.MajorLength) <= 1e-3)
            {
                return PointLocation.OnTheShape;
            }
            else if (length < inShape.MajorLength)
            {
                return PointLocation.Inside;
            }
            return PointLocation.Outside;
        }

        public bool CrossesRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaEllipticalArc	inShape	   = (LorderiaEllipticalArc)shape;
            float                majorLen  = inShape.MajorLength;            
            float                minorLen  = inShape.MajorLength * inShape.RatioMinorMajor;
            LorderiaPoint             center    = inShape.CenterPoint;
            float                rotation  = inShape.AxisAngle;
            float                sAngle    = inShape.StartAngle;
            float                eAngle    = inShape.SweepAngle;

            float left   = rect.LowerLeftPoint.X;
            float bottom = rect.LowerLeftPoint.Y;
            float right  = rect.UpperRightPoint.X;
            float top    = rect.UpperRightPoint.Y;

            LorderiaPoint LL = new LorderiaPoint(left,  bottom);
            LorderiaPoint UL = new LorderiaPoint(left,  top);
            LorderiaPoint UR = new LorderiaPoint(right, top);
            LorderiaPoint LR = new LorderiaPoint(right, bottom);

            // Turning the corners by −AxisAngle about the centre puts them in the ellipse's own
            // frame, which SegmentCrossesArc needs because it assumes axis-aligned axes.
            LL.Rotate(-rotation, center);
            UL.Rotate(-rotation, center);
            UR.Rotate(-rotation, center);
            LR.Rotate(-rotation, center);

            // Edges are tested in order and the first crossing returns; a rectangle wholly inside
            // the arc or wholly around it touches no edge and gives false.
            bool check  = SegmentCrossesArc(majorLen, minorLen, center, sAngle, eAngle, LL, UL);
            if (check == true)
            {
                return true;
            }

            check   = SegmentCrossesArc(majorLen, minorLen, center, sAngle, eAngle, UL, UR);
            if (check == true)
            {
                return true;
            }

            check   = SegmentCrossesArc(majorLen, minorLen, center, sAngle, eAngle, UR, LR);
            if (check == true)
            {
                return true;
            }

            check   = SegmentCrossesArc(majorLen, minorLen, center, sAngle, eAngle, LR, LL);
            if (check == true)
            {
                return true;
            }
            return false;
        }
        
        public bool InsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaEllipticalArc	inShape	      = (LorderiaEllipticalArc)shape;            
            LorderiaRectangle         shapeBoundary = new LorderiaRectangle();
            inShape.Boundary(shapeBoundary);

            // Both corners of the shape's bounding box must lie in the rectangle, edges included.
            return ((shapeBoundary.LowerLeftPoint.X >= rect.LowerLeftPoint.X) && (shapeBoundary.LowerLeftPoint.X <= rect.UpperRightPoint.X)
                 && (shapeBoundary.LowerLeftPoint.Y >= rect.LowerLeftPoint.Y) && (shapeBoundary.LowerLeftPoint.Y <= rect.UpperRightPoint.Y)
                 && (shapeBoundary.UpperRightPoint.X >= rect.LowerLeftPoint.X) && (shapeBoundary.UpperRightPoint.X <= rect.UpperRightPoint.X)
                 && (shapeBoundary.UpperRightPoint.Y >= rect.LowerLeftPoint.Y) && (shapeBoundary.UpperRightPoint.Y <= rect.UpperRightPoint.Y));
        }

        public bool CrossesOrInsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaEllipticalArc	inShape	    = (LorderiaEllipticalArc)shape;
            
            // Containment is checked first; the crossing test runs only when the shape is not
            // inside.
            return (inShape.InsideRectangle(rect) || inShape.CrossesRectangle(rect));
        }

        public float ShortestDistanceFromPoint(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaEllipticalArc	inShape	    = (LorderiaEllipticalArc)shape;
            float                distance   = inShape.CenterPoint.DistanceTo(point);

            // Distance to the full circle of radius MajorLength: centre (0, 0), length 5 and the
            // point (0, 2) give 3.
            return (float)Math.Abs(distance - inShape.MajorLength);
        }

        public LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaEllipticalArc	inShape	      = (LorderiaEllipticalArc)shape;
            // A point exactly at the centre gives Atan2(0, 0) = 0, so the result is the point one
            // radius along +X.
            double               theta        = Math.Atan2(point.Y - inShape.CenterPoint.Y, point.X - inShape.CenterPoint.X);

            return new LorderiaPoint((float)(inShape.CenterPoint.X + inShape.MajorLength * Math.Cos(theta)), (float)(inShape.CenterPoint.Y + inShape.MajorLength * Math.Sin(theta)));
        }
        
        public bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX)
        {
            LorderiaEllipticalArc   inShape = (LorderiaEllipticalArc)shape;
            // The boundary methods below use the full circle, centre ± MajorLength, whatever the
            // start and sweep, and always return true.
            minimumX = inShape.CenterPoint.X - inShape.MajorLength;
            return true;
        }

        public bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY)
        {
            LorderiaEllipticalArc   inShape = (LorderiaEllipticalArc)shape;
            minimumY = inShape.CenterPoint.Y - inShape.MajorLength;

            return true;
        }

        public bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX)
        {
            LorderiaEllipticalArc   inShape = (LorderiaEllipticalArc)shape;
            maximumX = inShape.CenterPoint.X + inShape.MajorLength;

            return true;
        }

        public bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY)
        {
            LorderiaEllipticalArc   inShape = (LorderiaEllipticalArc)shape;
            maximumY = inShape.CenterPoint.Y + inShape.MajorLength;

            return true;
        }

        public bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner)
        {
            LorderiaEllipticalArc   inShape = (LorderiaEllipticalArc)shape;
            lowerLeftCorner.Copy(inShape.CenterPoint.X - inShape.MajorLength, inShape.CenterPoint.Y - inShape.MajorLength);

            return true;
        }

        public bool BoundaryUpperRightCorner(LorderiaShape shape, LorderiaPoint upperRightCorner)
        {
            LorderiaEllipticalArc   inShape = (LorderiaEllipticalArc)shape;
            upperRightCorner.Copy(inShape.CenterPoint.X + inShape.MajorLength, inShape.CenterPoint.Y + inShape.MajorLength);

            return true;
        }

        public bool Boundary(LorderiaShape shape, LorderiaRectangle shapeBoundary)
        {
            LorderiaEllipticalArc   inShape = (LorderiaEllipticalArc)shape;
    
            shapeBoundary.LowerLeftPoint.Copy(inShape.CenterPoint.X - inShape.MajorLength, inShape.CenterPoint.Y - inShape.MajorLength);
            shapeBoundary.UpperRightPoint.Copy(inShape.CenterPoint.X + inShape.MajorLength, inShape.CenterPoint.Y + inShape.MajorLength);

            return true;
        }

        public bool BoundaryWidth(LorderiaShape shape, ref float width)
        {
            LorderiaEllipticalArc   inShape = (LorderiaEllipticalArc)shape;
            // Width and height are both the diameter, 2 × MajorLength.
            width = 2 * inShape.MajorLength;
            return true;
        }

        public bool BoundaryHeight(LorderiaShape shape, ref float height)
        {
            LorderiaEllipticalArc   inShape = (LorderiaEllipticalArc)shape;
            height = 2 * inShape.MajorLength;
            return true;
        }

    }
}
