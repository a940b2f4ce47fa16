using System;
using System.Collections.Generic;
using System.Linq;
using Ixtador.Framework.Util;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Algorithms;

namespace Ixtador.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Shape manipulator for elliptical arc type.
    /// </summary>
    [Serializable]
    public sealed class EllipticalArcManipulator : IShapeManipulator
    {
        /// <summary>
        /// Gets elliptical arc manipulator type.
        /// </summary>
        public IxtadorManipulatorType ManipulatorType 
        {
            get
            {
                return IxtadorManipulatorType.EllipticalArc;
            }
        }

        /// <summary>
        /// Creates clone for a elliptical arc.
        /// </summary>
        /// <param name="shape">original elliptical arc to clone.</param>
        /// <returns>cloned shape.</returns>
        public IxtadorShape Clone(IxtadorShape shape)
        {
            IxtadorShape newShape = ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            newShape.Copy(shape);
            return newShape;
        }

        /// <summary>
        /// Move the shape to a specified distance along x and y directions.
        /// </summary>
        /// <param name="shape">The shape to be moved.</param>
        /// <param name="dx">Distance on the x direction.</param>
        /// <param name="dy">Distance on the y direction.</param>
        public void Move(IxtadorShape shape, float dx, float dy)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            ellipArc.CenterPoint.Move(dx, dy);
        }

        /// <summary>
        /// Rotates the shape around the origin by an angle.
        /// </summary>
        /// <param name="shape">The shape to be rotated.</param>
        /// <param name="angle">Angle to be rotated.</param>
        public void Rotate(IxtadorShape shape, float angle)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            ellipArc.CenterPoint.Rotate(angle);
            ellipArc.AxisAngle += angle;
        }

        /// <summary>
        /// Rotates the shape around the specified point by an angle.
        /// </summary>
        /// <param name="shape">The shape to be rotated.</param>
        /// <param name="refPoint">Point to rotate around.</param>
        /// <param name="angle">Angle to be rotated.</param>
        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            ellipArc.CenterPoint.Rotate(angle, refPoint);
            ellipArc.AxisAngle += angle;
        }

        /// <summary>
        /// Scales the shape from the origin by specified factor.
        /// </summary>
        /// <param name="shape">The shape to be scaled.</param>
        /// <param name="scaleFactor">Scale factor.</param>
        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            Scale(shape, scaleFactor, scaleFactor);
        }

        /// <summary>
        /// Scales the shape from the origin by specified factors.
        /// </summary>
        /// <param name="shape">The shape to be scaled.</param>
        /// <param name="scaleX">Scale factor for x direction.</param>
        /// <param name="scaleY">Scale factor for y direction.</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            // Maps the ellipse through the axis-aligned scale and rebuilds it from the new
            // semi-axes. A, B and C come from the ellipse's quadratic form. theta2 is the
            // parametric angle whose image becomes the new major axis; theta2 + π/2 gives the new
            // minor axis. Example: a = 2, b = 1, AxisAngle = 0, scale (2, 1) gives A = -4, B = 1,
            // C = 0, D = 0, E = -15, so theta2 = 0. Then newA = 4 and newB = 1, so the ratio is
            // 0.25 and the axis angle stays 0.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            double a = ellipArc.MajorLength;
            double b = a * ellipArc.RatioMinorMajor;
            double theta1 = ellipArc.AxisAngle;
            double A = b * b - (b * b + a * a) * Math.Pow(Math.Cos(theta1), 2);
            double B = b * b - (b * b + a * a) * Math.Pow(Math.Sin(theta1), 2);
            double C = a * b * Math.Sin(2 * theta1);
            double D = C * (Math.Pow(scaleX, 2) - Math.Pow(scaleY, 2));
            double E = A * Math.Pow(scaleX, 2) + B * Math.Pow(scaleY, 2);
            // When D and E are both zero (a circle under uniform scale), D / E would be 0/0 and
            // give NaN, so theta2 is forced to 0.
            double theta2 = (D == 0 && E == 0) ? 0.0 : Math.Atan(D / E) / 2.0;
            double newX = (a * Math.Cos(theta2) * Math.Cos(theta1) - b * Math.Sin(theta2) * Math.Sin(theta1)) * scaleX;
            double newY = (a * Math.Cos(theta2) * Math.Sin(theta1) + b * Math.Sin(theta2) * Math.Cos(theta1)) * scaleY;
            double newA = Math.Sqrt(newX * newX + newY * newY);
            double newX1 = (a * Math.Cos(theta2 + Math.PI / 2) * Math.Cos(theta1) - b * Math.Sin(theta2 + Math.PI / 2) * Math.Sin(theta1)) * scaleX;
            double newY1 = (a * Math.Cos(theta2 + Math.PI / 2) * Math.Sin(theta1) + b * Math.Sin(theta2 + Math.PI / 2) * Math.Cos(theta1)) * scaleY;
            double newB = Math.Sqrt(newX1 * newX1 + newY1 * newY1);
            ellipArc.CenterPoint.Scale(scaleX, scaleY);
            ellipArc.RatioMinorMajor = (float)(newB / newA);
            // Atan2 takes the scale signs into account, so a mirrored major axis points the right
            // way. The result is in (-π, π].
            ellipArc.AxisAngle = (float)Math.Atan2(newY, newX);
            // Scaling by two negative factors is a rotation by π, so the arc keeps its
            // orientation. Only the parametric start shifts by theta2.
            if (scaleX < 0 && scaleY < 0)
            {
                ellipArc.StartAngle = (float)(ellipArc.StartAngle - theta2);
                ellipArc.SweepAngle = (float)(ellipArc.SweepAngle);
            }
            else if (scaleX < 0)
            {
                ellipArc.StartAngle = (float)(-(ellipArc.StartAngle - theta2));
                ellipArc.SweepAngle = (float)(-(ellipArc.SweepAngle));
            }
            else if (scaleY < 0)
            {
                ellipArc.StartAngle = (float)(-(ellipArc.StartAngle - theta2));
                ellipArc.SweepAngle = (float)(-(ellipArc.SweepAngle));
            }
            else
            {
                ellipArc.StartAngle = (float)(ellipArc.StartAngle - theta2);
                ellipArc.SweepAngle = (float)(ellipArc.SweepAngle);
            }
            // Assigned last. The new ratio and axis angle were computed from the old length held
            // in a, so assignment order among the properties does not change the result.
            ellipArc.MajorLength = (float)newA;
        }

        /// <summary>
        /// Scales the shape from the specified reference point by specified factors.
        /// </summary>
        /// <param name="shape">The shape to be scaled.</param>
        /// <param name="refPoint">Reference point to scale.</param>
        /// <param name="scaleX">Scale factor for x direction.</param>
        /// <param name="scaleY">Scale factor for y direction.</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            // Same computation as the two-factor Scale above, except the center is scaled about
            // refPoint instead of the origin. The axis, ratio and angle updates do not depend on
            // refPoint.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            double a = ellipArc.MajorLength;
            double b = a * ellipArc.RatioMinorMajor;
            double theta1 = ellipArc.AxisAngle;
            double A = b * b - (b * b + a * a) * Math.Pow(Math.Cos(theta1), 2);
            double B = b * b - (b * b + a * a) * Math.Pow(Math.Sin(theta1), 2);
            double C = a * b * Math.Sin(2 * theta1);
            double D = C * (Math.Pow(scaleX, 2) - Math.Pow(scaleY, 2));
            double E = A * Math.Pow(scaleX, 2) + B * Math.Pow(scaleY, 2);
            // Forced to 0 when both terms are zero, which avoids atan(0/0) = NaN.
            double theta2 = (D == 0 && E == 0) ? 0.0 : Math.Atan(D / E) / 2.0;
            double newX = (a * Math.Cos(theta2) * Math.Cos(theta1) - b * Math.Sin(theta2) * Math.Sin(theta1)) * scaleX;
            double newY = (a * Math.Cos(theta2) * Math.Sin(theta1) + b * Math.Sin(theta2) * Math.Cos(theta1)) * scaleY;
            double newA = Math.Sqrt(newX * newX + newY * newY);
            double newX1 = (a * Math.Cos(theta2 + Math.PI / 2) * Math.Cos(theta1) - b * Math.Sin(theta2 + Math.PI / 2) * Math.Sin(theta1)) * scaleX;
            double newY1 = (a * Math.Cos(theta2 + Math.PI / 2) * Math.Sin(theta1) + b * Math.Sin(theta2 + Math.PI / 2) * Math.Cos(theta1)) * scaleY;
            double newB = Math.Sqrt(newX1 * newX1 + newY1 * newY1);
            ellipArc.CenterPoint.Scale(scaleX, scaleY, refPoint);
            ellipArc.RatioMinorMajor = (float)(newB / newA);
            ellipArc.AxisAngle = (float)Math.Atan2(newY, newX);
            // Both factors negative is a rotation by π and keeps orientation. Exactly one negative
            // mirrors the arc, so start and sweep are negated.
            if (scaleX < 0 && scaleY < 0)
            {
                ellipArc.StartAngle = (float)(ellipArc.StartAngle - theta2);
                ellipArc.SweepAngle = (float)(ellipArc.SweepAngle);
            }
            else if (scaleX < 0)
            {
                ellipArc.StartAngle = (float)(-(ellipArc.StartAngle - theta2));
                ellipArc.SweepAngle = (float)(-(ellipArc.SweepAngle));
            }
            else if (scaleY < 0)
            {
                ellipArc.StartAngle = (float)(-(ellipArc.StartAngle - theta2));
                ellipArc.SweepAngle = (float)(-(ellipArc.SweepAngle));
            }
            else
            {
                ellipArc.StartAngle = (float)(ellipArc.StartAngle - theta2);
                ellipArc.SweepAngle = (float)(ellipArc.SweepAngle);
            }
            ellipArc.MajorLength = (float)newA;
        }

        /// <summary>
        /// Transforms a shape with parameters and a and d elements represent scaling,
        /// b and c elements represents shearing, shiftX and shiftY represent
        /// translation.
        /// </summary>
        /// <param name="shape">The shape to be transformed.</param>
        /// <param name="a">a element in the transform matrix</param>
        /// <param name="b">b element in the transform matrix</param>
        /// <param name="c">c element in the transform matrix</param>
        /// <param name="d">d element in the transform matrix</param>
        /// <param name="xShift">moving distance on the x axis</param>
        /// <param name="yShift">moving distance on the y axis</param>
        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            // A uniform scale with no shear keeps the shape an elliptical arc. This case works on
            // a clone, so the input shape is left unchanged and no polyline approximation is
            // needed.
            if (b == 0 && c == 0 && a == d)
            {
                IxtadorEllipticalArc transformed = (IxtadorEllipticalArc)shape.Clone();
                transformed.Scale(a); transformed.Move(xShift, yShift); return transformed;
            }

            // Any other matrix is applied to sampled points and the result is refitted. The
            // sampling tolerance is 0.1% of the major length, so a length of 1000 samples at 1.0.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            List<IxtadorPoint> result = new List<IxtadorPoint>();
            float delta = ellipArc.MajorLength * 0.001f;
            // A zero-length arc would give a zero tolerance, so a fixed 0.001 is used instead.
            delta = (delta == 0) ? 0.001f : delta;
            ShapeExplodeResult explodeResult = ShapeExploder.ExplodeShapes(ellipArc, ExplodeOption.DotsAndPolylines, false, delta);
            // Each pass replaces result, so only the vertices of the last polyline in the explode
            // result are kept. An empty explode result leaves result empty, and an empty polyline
            // is returned.
            for (int i = 0; i < explodeResult.ResultShapes.Count; i++)
            {
                IxtadorPolyline polyline = (IxtadorPolyline)explodeResult.ResultShapes[i];
                result = polyline.Vertices;
            }
            // The vertices are transformed in place; they are the same objects held by the
            // exploded polyline.
            for (int ii = 0; ii < result.Count; ii++)
            {
                result[ii].Transform(a, b, c, d, xShift, yShift);                
            }

            // A zero sweep counts as clockwise.
            bool isCCW = ((ellipArc.SweepAngle > 0) ? true : false);

            // A refit is only attempted with six or more points. Fewer points always come back as
            // a polyline.
            if (result.Count >= 6)
            {
                IxtadorEllipticalArc approx = EllipseUtil.CreateCircularArc(result, isCCW, ManipulatorType);
                // CreateCircularArc may return null when no arc fits the points; the polyline
                // below is then the fallback.
                if (approx != null)
                    return approx;

                IxtadorPolyline approxPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                approxPolyline.Vertices = result;
                return approxPolyline;
            }
            else
            {
                IxtadorPolyline resultPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                resultPolyline.Vertices = result;
                return resultPolyline;
            }
        }

        /// <summary>
        /// Returns whether the point is exactly on the given shape.
        /// This function will only test if the point is on one of the vertices of the plygon or
        /// on any line connecting two vertices of the shape.
        /// It will not test whether the point is inside the shape.
        /// </summary>
        /// <param name="shape">Shape to test.</param>
        /// <param name="point">the current point</param>
        /// <returns>True if the point is exactly on the given shape.</returns>
        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            // Brings the point into the ellipse's own frame: center at the origin, major axis
            // along x.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            IxtadorPoint pt = new IxtadorPoint();
            pt.Copy(point);
            pt.Move(-ellipArc.CenterPoint.X, -ellipArc.CenterPoint.Y);
            pt.Rotate(-ellipArc.AxisAngle);
            // Acos gives an angle in [0, π]. When |x| > MajorLength the argument is outside [-1,
            // 1] and the result is NaN. Every later comparison is then false, and the method
            // returns false.
            double angle = Math.Acos(pt.X / ellipArc.MajorLength);
            // Because cos(angle) = x / a, |x · tan(angle)| equals a · sin(angle). Multiplied by
            // the ratio below, it becomes b · sin(angle), the |y| a point on the ellipse has at
            // that x.
            float newX = (float)Math.Abs(pt.X * Math.Tan(angle));
            float newY = (float)Math.Abs(pt.Y);
            // Near π/2, tan grows without bound. The expected |y| is then taken directly as the
            // minor semi-axis.
            if (Math.Abs(angle - Math.PI / 2) < 0.001)
            {
                newX = ellipArc.MajorLength;
                newX *= ellipArc.RatioMinorMajor;
            }
            else if (Math.Abs(angle - Math.PI) < 0.001 || Math.Abs(angle) < 0.001)
            {
                newX = ellipArc.MajorLength;
                newY = (float)Math.Abs(pt.X);
            }
            else
            {
                newX *= ellipArc.RatioMinorMajor;
            }

            // Tolerance is an absolute 0.001 in drawing units, not scaled by the ellipse size.
            if (Math.Abs(newX - newY) < 0.001)//on ellipse
            {
                // Acos cannot tell the upper and lower halves apart, so points below the major
                // axis are mirrored to 2π minus the angle, moving them out of [0, π].
                if(Math.Atan2(pt.Y, pt.X) < 0) angle = 2 * Math.PI - angle;
                float startAngle = ellipArc.StartAngle;
                // A negative start angle is moved into [0, 2π) so it can be compared with the
                // angle above.
                startAngle = startAngle < 0 ? (float)(2 * Math.PI + startAngle) : startAngle;
                // Accepts both positive and negative sweeps by testing the interval in either
                // order.
                if (angle >= startAngle && angle <= startAngle + ellipArc.SweepAngle
                    || angle <= startAngle && angle >= startAngle + ellipArc.SweepAngle)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns whether the point is on the boundary of the shape,
        /// inside the shape or totally outside the shape.
        /// This function will return undeterministic if the shape is not a full
        /// ellipse (an arc).
        /// </summary>
        /// <param name="shape">Shape to test.</param>
        /// <param name="point">the current point</param>
        /// <returns>whether the point is on the boundary of the shape,inside the shape...</returns>
        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            // Inside and outside are only defined for a closed curve. Any sweep shorter than a
            // full turn returns Nondeterministic.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            if (Math.Abs(ellipArc.SweepAngle) >= 2 * Math.PI)//ellipse
            {
                IxtadorPoint pt = new IxtadorPoint();
                pt.Copy(point);
                pt.Move(-ellipArc.CenterPoint.X, -ellipArc.CenterPoint.Y);
                pt.Rotate(-ellipArc.AxisAngle);
                // A point with |x| beyond the major semi-axis makes Acos return NaN. Both
                // comparisons below are then false, so it falls through to Outside.
                double angle = Math.Acos(pt.X / ellipArc.MajorLength);
                float newX = (float)Math.Abs(pt.X * Math.Tan(angle));
                float newY = (float)Math.Abs(pt.Y);
                if (Math.Abs(angle - Math.PI / 2) < 0.001)
                {
                    newX = ellipArc.MajorLength;
                    newX *= ellipArc.RatioMinorMajor;
                }
                else if (Math.Abs(angle - Math.PI) < 0.001 || Math.Abs(angle) < 0.001)
                {
                    newX = ellipArc.MajorLength;
                    newY = (float)Math.Abs(pt.X);
                }
                else
                {
                    newX *= ellipArc.RatioMinorMajor;
                }

                // Compares the point's |y| with the ellipse's |y| at the same x. Equal within
                // 0.001 means on the boundary; smaller means inside.
                if (Math.Abs(newX - newY) < 0.001)//on the shape
                {
                    return PointLocation.OnTheShape;
                }
                else if (newY < newX)//inside the shape
                {
                    return PointLocation.Inside;
                }
                else//outside the shape
                {
                    return PointLocation.Outside;
                }
            }

            return PointLocation.Nondeterministic;
        }

        /// <summary>
        /// Returns whether the boundaries of the given shape and the given 
        /// rectangle have any cross points.
        /// </summary>
        /// <param name="shape">Shape to test.</param>
        /// <param name="rect">Rectangle to test.</param>
        /// <returns>True if the two boundaries have any cross point, false otherwise.</returns>
        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            // Only edge crossings count. An arc lying wholly inside the rectangle, or a rectangle
            // wholly inside the ellipse, returns false.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            bool found = false;

            float a = ellipArc.MajorLength;
            float b = ellipArc.MajorLength * ellipArc.RatioMinorMajor;
            IxtadorPoint c = ellipArc.CenterPoint;
            float d = ellipArc.AxisAngle;
            float e = ellipArc.StartAngle;
            float f = ellipArc.SweepAngle;

            float llx = rect.LowerLeftPoint.X;
            float lly = rect.LowerLeftPoint.Y;
            float urx = rect.UpperRightPoint.X;
            float ury = rect.UpperRightPoint.Y;

            IxtadorPoint p1 = new IxtadorPoint(llx, lly);
            IxtadorPoint p2 = new IxtadorPoint(llx, ury);
            IxtadorPoint p3 = new IxtadorPoint(urx, ury);
            IxtadorPoint p4 = new IxtadorPoint(urx, lly);

            // The corners are rotated by -AxisAngle about the center so that EllipArcCrossLine can
            // treat the ellipse as axis-aligned. The rectangle edges become a rotated
            // quadrilateral.
            p1.Rotate(-d, c);
            p2.Rotate(-d, c);
            p3.Rotate(-d, c);
            p4.Rotate(-d, c);

            // Tests the four edges in order and stops at the first crossing.
            found = EllipArcCrossLine(a, b, c, e, f, p1, p2);
            if (found) return true;

            found = EllipArcCrossLine(a, b, c, e, f, p2, p3);
            if (found) return true;

            found = EllipArcCrossLine(a, b, c, e, f, p3, p4);
            if (found) return true;

            found = EllipArcCrossLine(a, b, c, e, f, p4, p1);
            if (found) return true;

            return false;
        }

        /// <summary>
        /// Returns whether the shape is completely inside the given 
        /// rectangle.
        /// </summary>
        /// <param name="shape">Shape to test.</param>
        /// <param name="rect">Rectangle to test.</param>
        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            // Uses the arc's own bounding box, so only the swept part counts, not the full
            // ellipse.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            IxtadorRectangle boundary = new IxtadorRectangle();
            ellipArc.Boundary(boundary);
            // Both box corners must lie within the rectangle. Touching its edges counts as inside.
            bool insideRect = (boundary.LowerLeftPoint.X >= rect.LowerLeftPoint.X &&
                    boundary.LowerLeftPoint.X <= rect.UpperRightPoint.X &&
                    boundary.LowerLeftPoint.Y >= rect.LowerLeftPoint.Y &&
                    boundary.LowerLeftPoint.Y <= rect.UpperRightPoint.Y &&
                    boundary.UpperRightPoint.X >= rect.LowerLeftPoint.X &&
                    boundary.UpperRightPoint.X <= rect.UpperRightPoint.X &&
                    boundary.UpperRightPoint.Y >= rect.LowerLeftPoint.Y &&
                    boundary.UpperRightPoint.Y <= rect.UpperRightPoint.Y);

            return insideRect;
        }

        /// <summary>
        /// Returns whether the boundaries of the given shape and the given 
        /// rectangle have any cross point or the shape is completely in the 
        /// rectangle.
        /// </summary>
        /// <param name="shape">Shape to test.</param>
        /// <param name="rect">Rectangle to test.</param>
        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            // The cheaper bounding-box test runs first, and the edge tests run only when it fails.
            return (ellipArc.InsideRectangle(rect) ||
                ellipArc.CrossesRectangle(rect));
        }

        /// <summary>
        /// Returns the shortest distance between the given point and
        /// any point on the shape.
        /// </summary>
        /// <param name="shape">Shape in the distance calculation.</param>
        /// <param name="point">Point in the distance calculation.</param>
        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;

            //Major and minor parameters. (a: major axis; b: minor axis)
            float a = ellipArc.MajorLength;
            float b = ellipArc.MajorLength * ellipArc.RatioMinorMajor;
            //Start angle after the rotation. (d: start angle)
            float d = ellipArc.StartAngle;
            //Sweep angle (e: sweep angle)
            float e = ellipArc.SweepAngle;

            //Point after coordinate transformation. 
            //The new x axis lies in the direction of the major axis.
            //The center of the ellipse (before rotation) is its origin.
            IxtadorPoint pt = point.Clone2D();
            // Rotates about the center first, then translates, which leaves the point in the frame
            // where the ellipse is centered at the origin with its major axis along x. Distances
            // are unchanged by this, so the result applies in world coordinates.
            pt.Rotate(-ellipArc.AxisAngle, ellipArc.CenterPoint);
            pt.Move(-ellipArc.CenterPoint.X, -ellipArc.CenterPoint.Y);

            //Minimal distance between the given point and the shape.
            double dis = double.MaxValue;

            // Exact float compare. Only a ratio of exactly 1 takes the circle path below.
            if (ellipArc.RatioMinorMajor != 1)
            {
                double a2 = a * a;
                double b2 = b * b;

                // These are the coefficients of a quartic in x whose roots are the x-coordinates
                // of points on the ellipse where the normal passes through pt. A quartic has at
                // most four real roots, which is the size of fF.
                double fA = (a2 - b2) * (a2 - b2);
                double fB = -2 * a2 * pt.X * (a2 - b2);
                double fC = a2 * (a2 * pt.X * pt.X + b2 * pt.Y * pt.Y - (a2 - b2) * (a2 - b2));
                double fD = 2 * a2 * a2 * pt.X * (a2 - b2);
                double fE = -a2 * a2 * a2 * pt.X * pt.X;

                float[] fF = new float[4];
                int num = 0;
                IxtadorPoint p = new IxtadorPoint();

                float[] coeff = new float[5] {
                    (float)fA, (float)fB, (float)fC, (float)fD, (float)fE };
                ComplexNumber[] result = null;
                // When pt.X is 0 and fC is 0, only fA and fE remain and the root search is
                // skipped. The endpoints and the radial distance then decide the result.
                if (!(fD == 0 && fC == 0 && fB == 0))
                {
                    result = MathUtil.FindRoot(coeff);
                    for (int i = 0; i < result.Length; i++)
                    {
                        // Complex roots have no point on the real ellipse and are dropped. The
                        // test is exact, so roots with tiny imaginary parts are dropped too.
                        if (result[i].ImaginaryNumber == 0)
                        {
                            fF[num] = (float)result[i].RealNumber;
                            num++;
                        }
                    }
                }

                double distance = 0;
                // Both endpoints of the arc seed the minimum, which covers cases where no normal
                // foot lies within the sweep.
                double fG = a * Math.Cos(d);
                double fH = b * Math.Sin(d);
                double fI = a * Math.Cos(d + e);
                double fJ = b * Math.Sin(d + e);
                dis = pt.DistanceTo((float)fG, (float)fH);
                distance = pt.DistanceTo((float)fI, (float)fJ);
                if (dis > distance) dis = distance;

                for (int i = 0; i < num; i++)
                {
                    // Each root x gives two ellipse points, ±y. The upper one is tried here and
                    // the lower one after fH is negated. Abs guards against 1 - x²/a² going
                    // slightly negative from rounding.
                    fH = b * Math.Sqrt(Math.Abs(1 - fF[i] * fF[i] / a2));
                    p.X = fF[i];
                    p.Y = (float)fH;
                    double angle = EllipseUtil.ParametricAngleOfPointOnEllipticalArc(p, a, b);
                    // Normal feet outside the swept range are not on the arc.
                    bool inside = MathUtil.AngleOnOrInsideRange((float)angle, d, e);
                    if (inside)
                    {
                        // angleP is the direction of the ellipse normal, (x/a², y/b²) scaled. The
                        // candidate is kept only if pt lies along that normal in either direction.
                        // The ±π forms handle the opposite direction and wrap-around, within 0.01
                        // rad.
                        double angleP = Math.Atan2(fH * a2, fF[i] * b2);
                        double angleP1 = Math.Atan2(pt.Y - fH, pt.X - fF[i]);
                        if (MathUtil.DoubleEq(angleP, angleP1, 0.01f) //same angle
                            || MathUtil.DoubleEq(angleP + Math.PI, angleP1, 0.01f)
                            || MathUtil.DoubleEq(angleP - Math.PI, angleP1, 0.01f))
                        {
                            distance = pt.DistanceTo(fF[i], (float)fH);
                            if (distance < dis)
                            {
                                dis = distance;
                            }
                        }
                    }

                    // Mirrors the candidate to the lower half of the ellipse for the same x.
                    fH = -fH;
                    p.X = fF[i];
                    p.Y = (float)fH;
                    angle = EllipseUtil.ParametricAngleOfPointOnEllipticalArc(p, a, b);
                    inside = MathUtil.AngleOnOrInsideRange((float)angle, d, e);
                    if (inside)
                    {
                        double angleP = Math.Atan2(fH * a2, fF[i] * b2);
                        double angleP1 = Math.Atan2(pt.Y - fH, pt.X - fF[i]);
                        if (MathUtil.DoubleEq(angleP, angleP1, 0.01f)//same angle
                            || MathUtil.DoubleEq(angleP + Math.PI, angleP1, 0.01f)
                            || MathUtil.DoubleEq(angleP - Math.PI, angleP1, 0.01f))
                        {
                            distance = pt.DistanceTo(fF[i], (float)fH);
                            if (distance < dis)
                            {
                                dis = distance;
                            }
                        }
                    }
                }

                float radialDistance;
                // The distance along the ray from the center is added as one more candidate. It is
                // ignored when the ray misses the arc.
                bool found = RadialDistanceToArc(pt, a, b, d, e, out radialDistance);
                if (found && radialDistance < dis)
                {
                    dis = radialDistance;
                }
            }
            else//No difference between the major and minor part
            {
                // A full circle needs only |r - a|. Example: r = 5, a = 3 gives 2.
                if (Math.Abs(e) >= 2 * Math.PI)//The whole ellipse
                    return (float)Math.Abs(pt.DistanceTo(0, 0) - a);
                else
                {
                    //Judge whether the point is inside the arc.
                    float aa = PointUtil.DirectionAngleTo(0, 0, pt);

                    // Inside the angular range of the arc, the nearest point lies on the ray
                    // through pt, so the distance is again |r - a|.
                    if (MathUtil.AngleOnOrInsideRange(aa, d, e))
                    {
                        //The point is inside the circular arc.
                        return (float)Math.Abs(pt.DistanceTo(0, 0) - a);
                    }

                    // Otherwise the nearest point is one of the two endpoints.
                    float dis1 = pt.DistanceTo((float)(a * Math.Cos(d)), (float)(a * Math.Sin(d)));
                    float dis2 = pt.DistanceTo((float)(a * Math.Cos(d + e)), (float)(a * Math.Sin(d + e)));
                    return dis1 > dis2 ? dis2 : dis1;
                }
            }
            return (float)dis;
        }

        /// <summary>
        /// Returns the closest point on the shape to the given point.
        /// </summary>
        /// <param name="shape">Shape to test.</param>
        /// <param name="point">Point in the calculation.</param>
        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            IxtadorPoint p = null;

            // The ellipse path solves the same normal-foot quartic as ShortestDistanceFromPoint,
            // and also remembers which point gives the minimum.
            if (ellipArc.RatioMinorMajor != 1)
            {
                float a = ellipArc.MajorLength;
                float b = ellipArc.MajorLength * ellipArc.RatioMinorMajor;
                float d = ellipArc.StartAngle;
                float e = ellipArc.SweepAngle;

                //Point after coordinate transformation. 
                //The new x axis lies in the direction of the major axis.
                //The center of the ellipse (before rotation) is its origin.
                IxtadorPoint pt = point.Clone2D();
                // Moves the point into the ellipse's own frame. The candidate found there is moved
                // back by the inverse steps at the end.
                pt.Rotate(-ellipArc.AxisAngle, ellipArc.CenterPoint);
                pt.Move(-ellipArc.CenterPoint.X, -ellipArc.CenterPoint.Y);

                double dis = double.MaxValue;
                double a2 = a * a;
                double b2 = b * b;

                double fA = (a2 - b2) * (a2 - b2);
                double fB = -2 * a2 * pt.X * (a2 - b2);
                double fC = a2 * (a2 * pt.X * pt.X + b2 * pt.Y * pt.Y - (a2 - b2) * (a2 - b2));
                double fD = 2 * a2 * a2 * pt.X * (a2 - b2);
                double fE = -a2 * a2 * a2 * pt.X * pt.X;

                float[] fF = new float[4];
                int num = 0;

                float[] coeff = new float[5] { 
                    (float)fA, (float)fB, (float)fC, (float)fD, (float)fE };
                ComplexNumber[] result = null;
                // When fB, fC and fD are all zero, no roots are searched. p stays null, and the
                // endpoint branch below chooses the result.
                if (!(fD == 0 && fC == 0 && fB == 0))
                {
                    result = MathUtil.FindRoot(coeff);
                    for (int i = 0; i < result.Length; i++)
                    {
                        if (result[i].ImaginaryNumber == 0)
                        {
                            fF[num] = (float)result[i].RealNumber;
                            num++;
                        }
                    }
                }
                double dist = 0;
                double fG = b * Math.Sin(d);
                for (int i = 0; i < num; i++)
                {
                    // The upper-half candidate for this root is tried first, then the lower half
                    // after fG is negated. Abs absorbs small negative rounding under the root.
                    fG = b * Math.Sqrt(Math.Abs(1 - fF[i] * fF[i] / a2));
                    IxtadorPoint origPt = new IxtadorPoint(fF[i], (float)fG);
                    double ang = EllipseUtil.ParametricAngleOfPointOnEllipticalArc(origPt, a, b);
                    bool inside = MathUtil.AngleOnOrInsideRange((float)ang, d, e);
                    if (inside)
                    {
                        // The candidate is kept only if pt lies on the ellipse normal at it, in
                        // either direction, within 0.01 rad.
                        double angleP = Math.Atan2(fG * a2, fF[i] * b2);
                        double angleP1 = Math.Atan2(pt.Y - fG, pt.X - fF[i]);
                        if (MathUtil.DoubleEq(angleP, angleP1, 0.01f)//same angle
                            || MathUtil.DoubleEq(angleP + Math.PI, angleP1, 0.01f)
                            || MathUtil.DoubleEq(angleP - Math.PI, angleP1, 0.01f))
                        {
                            dist = pt.DistanceTo(fF[i], (float)fG);
                            if (dist < dis)
                            {
                                dis = dist;
                                p = origPt.Clone();
                            }
                        }
                    }

                    fG = -fG;
                    origPt = new IxtadorPoint(fF[i], (float)fG);
                    ang = EllipseUtil.ParametricAngleOfPointOnEllipticalArc(origPt, a, b);
                    inside = MathUtil.AngleOnOrInsideRange((float)ang, d, e);
                    if (inside)
                    {
                        double angleP = Math.Atan2(fG * a2, fF[i] * b2);
                        double angleP1 = Math.Atan2(pt.Y - fG, pt.X - fF[i]);
                        if (MathUtil.DoubleEq(angleP, angleP1, 0.01f)//same angle
                            || MathUtil.DoubleEq(angleP + Math.PI, angleP1, 0.01f)
                            || MathUtil.DoubleEq(angleP - Math.PI, angleP1, 0.01f))
                        {
                            dist = pt.DistanceTo(fF[i], (float)fG);
                            if (dist < dis)
                            {
                                dis = dist;
                                p = origPt.Clone();
                            }
                        }
                    }
                }

                // A normal foot was found on the arc. It is mapped back to world coordinates and
                // still compared against the endpoints.
                if (p != null)
                {
                    // Translate and then rotate about the center, which undoes the
                    // rotate-then-translate done on pt above.
                    p.Move(ellipArc.CenterPoint.X, ellipArc.CenterPoint.Y);
                    p.Rotate(ellipArc.AxisAngle, ellipArc.CenterPoint);

                    IxtadorPoint startPt =
                        GetEllipticalArcPointFromAngle(ellipArc.StartAngle, ellipArc.CenterPoint,
                        ellipArc.MajorLength, ellipArc.MajorLength * ellipArc.RatioMinorMajor, ellipArc.AxisAngle);
                    IxtadorPoint endPt =
                        GetEllipticalArcPointFromAngle(ellipArc.StartAngle + ellipArc.SweepAngle, ellipArc.CenterPoint,
                        ellipArc.MajorLength, ellipArc.MajorLength * ellipArc.RatioMinorMajor, ellipArc.AxisAngle);
                    // These distances are measured in world coordinates, so they can be compared
                    // directly with dis from the local frame; rotation and translation keep
                    // lengths.
                    float dis1 = point.DistanceTo(startPt);
                    float dis2 = point.DistanceTo(endPt);
                    if (dis1 < dis || dis2 < dis)
                    {
                        if (dis1 < dis2)
                            p = startPt.Clone();
                        else
                            p = endPt.Clone();
                    }
                }
                else
                {
                    // No normal foot lies on the arc, so the nearer endpoint is the answer. On a
                    // tie the end point is chosen.
                    IxtadorPoint startPt =
                        GetEllipticalArcPointFromAngle(ellipArc.StartAngle, ellipArc.CenterPoint,
                        ellipArc.MajorLength, ellipArc.MajorLength * ellipArc.RatioMinorMajor, ellipArc.AxisAngle);
                    IxtadorPoint endPt =
                        GetEllipticalArcPointFromAngle(ellipArc.StartAngle + ellipArc.SweepAngle, ellipArc.CenterPoint,
                        ellipArc.MajorLength, ellipArc.MajorLength * ellipArc.RatioMinorMajor, ellipArc.AxisAngle);
                    float dis1 = point.DistanceTo(startPt);
                    float dis2 = point.DistanceTo(endPt);
                    if (dis1 < dis2)
                        p = startPt.Clone();
                    else
                        p = endPt.Clone();
                }
            }
            else//No difference between the major and minor parts
            {
                // For a circle the start and end directions are measured in world terms, so
                // AxisAngle is added to the start.
                p = new IxtadorPoint();
                float a = ellipArc.StartAngle + ellipArc.AxisAngle;
                float b = ellipArc.StartAngle + ellipArc.AxisAngle + ellipArc.SweepAngle;
                float dir = ellipArc.CenterPoint.DirectionAngleTo(point);
                // Accepts the direction for either sign of sweep. Outside that interval the nearer
                // endpoint is used.
                if ((dir <= b && dir >= a) || (dir <= a && dir >= b))
                    p.Copy((float)(ellipArc.CenterPoint.X + ellipArc.MajorLength * Math.Cos(dir)),
                        (float)(ellipArc.CenterPoint.Y + ellipArc.MajorLength * Math.Sin(dir)));
                else
                {
                    IxtadorPoint pt1 = new IxtadorPoint((float)(ellipArc.CenterPoint.X + ellipArc.MajorLength * Math.Cos(ellipArc.StartAngle + ellipArc.AxisAngle)),
                        (float)(ellipArc.CenterPoint.Y + ellipArc.MajorLength * Math.Sin(ellipArc.StartAngle + ellipArc.AxisAngle)));
                    IxtadorPoint pt2 = new IxtadorPoint((float)(ellipArc.CenterPoint.X + ellipArc.MajorLength * Math.Cos(ellipArc.StartAngle + ellipArc.AxisAngle + ellipArc.SweepAngle)),
                        (float)(ellipArc.CenterPoint.Y + ellipArc.MajorLength * Math.Sin(ellipArc.StartAngle + ellipArc.AxisAngle + ellipArc.SweepAngle)));
                    float dis1 = point.DistanceTo(pt1);
                    float dis2 = point.DistanceTo(pt2);
                    if (dis1 < dis2) p = pt1.Clone();
                    else p = pt2.Clone();
                }
            }
            return p;
        }

        /// <summary>
        /// Returns the minimum X value along a line that is parallel to the x-axis.
        /// </summary>
        /// <param name="shape">Shape to get boundary.</param>
        /// <param name="minimumX">Reference for the minimum X value.</param>
        /// <returns>True if operation is successful, false otherwise.</returns>
        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            // The x-extent comes from the two endpoints plus any point within the sweep where
            // dx/dt = 0 on x(t) = cx + a·cos t·cosφ - b·sin t·sinφ.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            float majorSemiAxis = ellipArc.MajorLength;
            float minorSemiAxis = ellipArc.MajorLength * ellipArc.RatioMinorMajor;

            double p0X = ellipArc.CenterPoint.X +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle) * Math.Cos(ellipArc.AxisAngle) -
                minorSemiAxis * Math.Sin(ellipArc.StartAngle) * Math.Sin(ellipArc.AxisAngle);
            double p1X = ellipArc.CenterPoint.X +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Cos(ellipArc.AxisAngle) -
                minorSemiAxis * Math.Sin(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Sin(ellipArc.AxisAngle);

            // The endpoints are seeded first, so an arc that contains no extreme still gets a
            // bound.
            minimumX = (float)Math.Min(p0X, p1X);

            //Find X coordinate min and max of the elliptical arc
            double angle = Math.Atan2(
                -minorSemiAxis * Math.Sin(ellipArc.AxisAngle),
                majorSemiAxis * Math.Cos(ellipArc.AxisAngle));

            float X;
            if (MathUtil.AngleInsideRange((float)angle, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                X = (float)(ellipArc.CenterPoint.X + majorSemiAxis * Math.Cos(angle) * Math.Cos(ellipArc.AxisAngle) -
                    minorSemiAxis * Math.Sin(angle) * Math.Sin(ellipArc.AxisAngle));
                minimumX = Math.Min(minimumX, X);
            }

            // The second candidate is π further, wrapped by %. In C#, % keeps the sign of a
            // negative dividend, so the result can lie in (-2π, 2π).
            angle = (angle + Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)angle, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                X = (float)(ellipArc.CenterPoint.X + majorSemiAxis * Math.Cos(angle) * Math.Cos(ellipArc.AxisAngle) -
                    minorSemiAxis * Math.Sin(angle) * Math.Sin(ellipArc.AxisAngle));
                minimumX = Math.Min(minimumX, X);
            }

            return true;
        }

        /// <summary>
        /// Returns the minimum Y value along a line that is parallel to the y-axis.
        /// </summary>
        /// <param name="shape">Shape to get boundary.</param>
        /// <param name="minimumY">Reference for the minimum Y value.</param>
        /// <returns>True if operation is successful, false otherwise.</returns>
        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            // Same scheme for y(t) = cy + a·cos t·sinφ + b·sin t·cosφ: start from the endpoints
            // and add any extreme that lies within the sweep.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            float majorSemiAxis = ellipArc.MajorLength;
            float minorSemiAxis = ellipArc.MajorLength * ellipArc.RatioMinorMajor;

            double p0Y = ellipArc.CenterPoint.Y +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle) * Math.Sin(ellipArc.AxisAngle) +
                minorSemiAxis * Math.Sin(ellipArc.StartAngle) * Math.Cos(ellipArc.AxisAngle);
            double p1Y = ellipArc.CenterPoint.Y +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Sin(ellipArc.AxisAngle) +
                minorSemiAxis * Math.Sin(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Cos(ellipArc.AxisAngle);

            minimumY = (float)Math.Min(p0Y, p1Y);

            //Find Y coordinate min and max of the elliptical arc
            double angle = Math.Atan2(
                minorSemiAxis * Math.Cos(ellipArc.AxisAngle),
                majorSemiAxis * Math.Sin(ellipArc.AxisAngle));

            float Y;
            if (MathUtil.AngleInsideRange((float)angle, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                Y = (float)(ellipArc.CenterPoint.Y + majorSemiAxis * Math.Cos(angle) * Math.Sin(ellipArc.AxisAngle) +
                    minorSemiAxis * Math.Sin(angle) * Math.Cos(ellipArc.AxisAngle));
                minimumY = Math.Min(minimumY, Y);
            }

            angle = (angle + Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)angle, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                Y = (float)(ellipArc.CenterPoint.Y + majorSemiAxis * Math.Cos(angle) * Math.Sin(ellipArc.AxisAngle) +
                    minorSemiAxis * Math.Sin(angle) * Math.Cos(ellipArc.AxisAngle));
                minimumY = Math.Min(minimumY, Y);
            }

            return true;
        }

        /// <summary>
        /// Returns the maximum X value along a line that is parallel to the x-axis.
        /// </summary>
        /// <param name="shape">Shape to get boundary.</param>
        /// <param name="maximumX">Reference for the maximum X value.</param>
        /// <returns>True if operation is successful, false otherwise.</returns>
        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            // Same candidates as BoundaryMinimumX, keeping the largest instead of the smallest.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            float majorSemiAxis = ellipArc.MajorLength;
            float minorSemiAxis = ellipArc.MajorLength * ellipArc.RatioMinorMajor;

            double p0X = ellipArc.CenterPoint.X +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle) * Math.Cos(ellipArc.AxisAngle) -
                minorSemiAxis * Math.Sin(ellipArc.StartAngle) * Math.Sin(ellipArc.AxisAngle);
            double p1X = ellipArc.CenterPoint.X +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Cos(ellipArc.AxisAngle) -
                minorSemiAxis * Math.Sin(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Sin(ellipArc.AxisAngle);

            maximumX = (float)Math.Max(p0X, p1X);

            //Find X coordinate min and max of the elliptical arc
            double angle = Math.Atan2(
                -minorSemiAxis * Math.Sin(ellipArc.AxisAngle),
                majorSemiAxis * Math.Cos(ellipArc.AxisAngle));

            float X;
            if (MathUtil.AngleInsideRange((float)angle, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                X = (float)(ellipArc.CenterPoint.X + majorSemiAxis * Math.Cos(angle) * Math.Cos(ellipArc.AxisAngle) -
                    minorSemiAxis * Math.Sin(angle) * Math.Sin(ellipArc.AxisAngle));
                maximumX = Math.Max(maximumX, X);
            }

            angle = (angle + Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)angle, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                X = (float)(ellipArc.CenterPoint.X + majorSemiAxis * Math.Cos(angle) * Math.Cos(ellipArc.AxisAngle) -
                    minorSemiAxis * Math.Sin(angle) * Math.Sin(ellipArc.AxisAngle));
                maximumX = Math.Max(maximumX, X);
            }

            return true;
        }

        /// <summary>
        /// Returns the maximum Y value along a line that is parallel to the y-axis.
        /// </summary>
        /// <param name="shape">Shape to get boundary.</param>
        /// <param name="maximumY">Reference for the maximum Y value.</param>
        /// <returns>True if operation is successful, false otherwise.</returns>
        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            // Same candidates as BoundaryMinimumY, keeping the largest.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            float majorSemiAxis = ellipArc.MajorLength;
            float minorSemiAxis = ellipArc.MajorLength * ellipArc.RatioMinorMajor;

            double p0Y = ellipArc.CenterPoint.Y +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle) * Math.Sin(ellipArc.AxisAngle) +
                minorSemiAxis * Math.Sin(ellipArc.StartAngle) * Math.Cos(ellipArc.AxisAngle);
            double p1Y = ellipArc.CenterPoint.Y +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Sin(ellipArc.AxisAngle) +
                minorSemiAxis * Math.Sin(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Cos(ellipArc.AxisAngle);

            maximumY = (float)Math.Max(p0Y, p1Y);

            //Find Y coordinate min and max of the elliptical arc
            double angle = Math.Atan2(
                minorSemiAxis * Math.Cos(ellipArc.AxisAngle),
                majorSemiAxis * Math.Sin(ellipArc.AxisAngle));

            float Y;
            if (MathUtil.AngleInsideRange((float)angle, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                Y = (float)(ellipArc.CenterPoint.Y + majorSemiAxis * Math.Cos(angle) * Math.Sin(ellipArc.AxisAngle) +
                    minorSemiAxis * Math.Sin(angle) * Math.Cos(ellipArc.AxisAngle));
                maximumY = Math.Max(maximumY, Y);
            }

            angle = (angle + Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)angle, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                Y = (float)(ellipArc.CenterPoint.Y + majorSemiAxis * Math.Cos(angle) * Math.Sin(ellipArc.AxisAngle) +
                    minorSemiAxis * Math.Sin(angle) * Math.Cos(ellipArc.AxisAngle));
                maximumY = Math.Max(maximumY, Y);
            }

            return true;
        }

        /// <summary>
        /// Returns the lower left corner of the shape boundary along a line that is parallel to both axes.
        /// </summary>
        /// <param name="shape">Shape to get boundary.</param>
        /// <param name="lowerLeftCorner">Reference for the lower left corner of the boundary.</param>
        /// <returns>True if operation is successful, false otherwise.</returns>
        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            // Combines the x and y minimum searches. The first angle found is the y extreme and
            // the later one is the x extreme, reusing px for both.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            float majorSemiAxis = ellipArc.MajorLength;
            float minorSemiAxis = ellipArc.MajorLength * ellipArc.RatioMinorMajor;

            double p0X = ellipArc.CenterPoint.X +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle) * Math.Cos(ellipArc.AxisAngle) -
                minorSemiAxis * Math.Sin(ellipArc.StartAngle) * Math.Sin(ellipArc.AxisAngle);
            double p1X = ellipArc.CenterPoint.X +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Cos(ellipArc.AxisAngle) -
                minorSemiAxis * Math.Sin(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Sin(ellipArc.AxisAngle);
            double p0Y = ellipArc.CenterPoint.Y +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle) * Math.Sin(ellipArc.AxisAngle) +
                minorSemiAxis * Math.Sin(ellipArc.StartAngle) * Math.Cos(ellipArc.AxisAngle);
            double p1Y = ellipArc.CenterPoint.Y +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Sin(ellipArc.AxisAngle) +
                minorSemiAxis * Math.Sin(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Cos(ellipArc.AxisAngle);

            lowerLeftCorner.X = (float)Math.Min(p0X, p1X);
            lowerLeftCorner.Y = (float)Math.Min(p0Y, p1Y);

            //Find X and Y coordinate min of the elliptical arc
            double px = Math.Atan2(
                minorSemiAxis * Math.Cos(ellipArc.AxisAngle),
                majorSemiAxis * Math.Sin(ellipArc.AxisAngle));

            float py;
            float bothPX;
            if (MathUtil.AngleInsideRange((float)px, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                py = (float)(ellipArc.CenterPoint.Y + majorSemiAxis * Math.Cos(px) * Math.Sin(ellipArc.AxisAngle) +
                    minorSemiAxis * Math.Sin(px) * Math.Cos(ellipArc.AxisAngle));
                lowerLeftCorner.Y = Math.Min(lowerLeftCorner.Y, py);
            }

            px = (px + Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)px, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                py = (float)(ellipArc.CenterPoint.Y + majorSemiAxis * Math.Cos(px) * Math.Sin(ellipArc.AxisAngle) +
                    minorSemiAxis * Math.Sin(px) * Math.Cos(ellipArc.AxisAngle));
                lowerLeftCorner.Y = Math.Min(lowerLeftCorner.Y, py);
            }

            px = Math.Atan2(
                -minorSemiAxis * Math.Sin(ellipArc.AxisAngle),
                majorSemiAxis * Math.Cos(ellipArc.AxisAngle));

            if (MathUtil.AngleInsideRange((float)px, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                bothPX = (float)(ellipArc.CenterPoint.X + majorSemiAxis * Math.Cos(px) * Math.Cos(ellipArc.AxisAngle) -
                    minorSemiAxis * Math.Sin(px) * Math.Sin(ellipArc.AxisAngle));
                lowerLeftCorner.X = Math.Min(lowerLeftCorner.X, bothPX);
            }

            px = (px + Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)px, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                bothPX = (float)(ellipArc.CenterPoint.X + majorSemiAxis * Math.Cos(px) * Math.Cos(ellipArc.AxisAngle) -
                    minorSemiAxis * Math.Sin(px) * Math.Sin(ellipArc.AxisAngle));
                lowerLeftCorner.X = Math.Min(lowerLeftCorner.X, bothPX);
            }

            return true;
        }

        /// <summary>
        /// Returns the upper right corner of the shape boundary along a line that is parallel to both axes.
        /// </summary>
        /// <param name="shape">Shape to get boundary.</param>
        /// <param name="upperRightCorner">Reference for the upper right corner of the boundary.</param>
        /// <returns>True if operation is successful, false otherwise.</returns>
        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            // Combines the x and y maximum searches, with the same candidate angles as
            // BoundaryLowerLeftCorner.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            float majorSemiAxis = ellipArc.MajorLength;
            float minorSemiAxis = ellipArc.MajorLength * ellipArc.RatioMinorMajor;

            double p0X = ellipArc.CenterPoint.X +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle) * Math.Cos(ellipArc.AxisAngle) -
                minorSemiAxis * Math.Sin(ellipArc.StartAngle) * Math.Sin(ellipArc.AxisAngle);
            double p1X = ellipArc.CenterPoint.X +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Cos(ellipArc.AxisAngle) -
                minorSemiAxis * Math.Sin(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Sin(ellipArc.AxisAngle);
            double p0Y = ellipArc.CenterPoint.Y +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle) * Math.Sin(ellipArc.AxisAngle) +
                minorSemiAxis * Math.Sin(ellipArc.StartAngle) * Math.Cos(ellipArc.AxisAngle);
            double p1Y = ellipArc.CenterPoint.Y +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Sin(ellipArc.AxisAngle) +
                minorSemiAxis * Math.Sin(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Cos(ellipArc.AxisAngle);

            upperRightCorner.X = (float)Math.Max(p0X, p1X);
            upperRightCorner.Y = (float)Math.Max(p0Y, p1Y);

            //Find X and Y coordinate max of the elliptical arc
            double px = Math.Atan2(
                minorSemiAxis * Math.Cos(ellipArc.AxisAngle),
                majorSemiAxis * Math.Sin(ellipArc.AxisAngle));

            float py;
            float bothPX;
            if (MathUtil.AngleInsideRange((float)px, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                py = (float)(ellipArc.CenterPoint.Y + majorSemiAxis * Math.Cos(px) * Math.Sin(ellipArc.AxisAngle) +
                    minorSemiAxis * Math.Sin(px) * Math.Cos(ellipArc.AxisAngle));
                upperRightCorner.Y = Math.Max(upperRightCorner.Y, py);
            }

            px = (px + Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)px, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                py = (float)(ellipArc.CenterPoint.Y + majorSemiAxis * Math.Cos(px) * Math.Sin(ellipArc.AxisAngle) +
                    minorSemiAxis * Math.Sin(px) * Math.Cos(ellipArc.AxisAngle));
                upperRightCorner.Y = Math.Max(upperRightCorner.Y, py);
            }

            px = Math.Atan2(
                -minorSemiAxis * Math.Sin(ellipArc.AxisAngle),
                majorSemiAxis * Math.Cos(ellipArc.AxisAngle));

            if (MathUtil.AngleInsideRange((float)px, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                bothPX = (float)(ellipArc.CenterPoint.X + majorSemiAxis * Math.Cos(px) * Math.Cos(ellipArc.AxisAngle) -
                    minorSemiAxis * Math.Sin(px) * Math.Sin(ellipArc.AxisAngle));
                upperRightCorner.X = Math.Max(upperRightCorner.X, bothPX);
            }

            px = (px + Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)px, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                bothPX = (float)(ellipArc.CenterPoint.X + majorSemiAxis * Math.Cos(px) * Math.Cos(ellipArc.AxisAngle) -
                    minorSemiAxis * Math.Sin(px) * Math.Sin(ellipArc.AxisAngle));
                upperRightCorner.X = Math.Max(upperRightCorner.X, bothPX);
            }

            return true;
        }

        /// <summary>
        /// Returns the shape boundary along a line that is parallel to both axes.
        /// </summary>
        /// <param name="shape">Shape to get boundary.</param>
        /// <param name="shapeBoundary">Reference for the boundary to be returned.</param>
        /// <returns>True if operation is successful, false otherwise.</returns>
        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            // Fills both corners in one pass from the endpoints plus the interior x and y
            // extremes. InsideRectangle relies on this box.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            float majorSemiAxis = ellipArc.MajorLength;
            float minorSemiAxis = ellipArc.MajorLength * ellipArc.RatioMinorMajor;

            double p0X = ellipArc.CenterPoint.X +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle) * Math.Cos(ellipArc.AxisAngle) -
                minorSemiAxis * Math.Sin(ellipArc.StartAngle) * Math.Sin(ellipArc.AxisAngle);
            double p1X = ellipArc.CenterPoint.X +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Cos(ellipArc.AxisAngle) -
                minorSemiAxis * Math.Sin(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Sin(ellipArc.AxisAngle);
            double p0Y = ellipArc.CenterPoint.Y +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle) * Math.Sin(ellipArc.AxisAngle) +
                minorSemiAxis * Math.Sin(ellipArc.StartAngle) * Math.Cos(ellipArc.AxisAngle);
            double p1Y = ellipArc.CenterPoint.Y +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Sin(ellipArc.AxisAngle) +
                minorSemiAxis * Math.Sin(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Cos(ellipArc.AxisAngle);

            shapeBoundary.LowerLeftPoint.X = (float)Math.Min(p0X, p1X);
            shapeBoundary.UpperRightPoint.X = (float)Math.Max(p0X, p1X);
            shapeBoundary.LowerLeftPoint.Y = (float)Math.Min(p0Y, p1Y);
            shapeBoundary.UpperRightPoint.Y = (float)Math.Max(p0Y, p1Y);

            //Find X and Y coordinate min and max of the elliptical arc
            double px = Math.Atan2(
                minorSemiAxis * Math.Cos(ellipArc.AxisAngle),
                majorSemiAxis * Math.Sin(ellipArc.AxisAngle));

            float py;
            float bothPX;
            if (MathUtil.AngleInsideRange((float)px, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                py = (float)(ellipArc.CenterPoint.Y + majorSemiAxis * Math.Cos(px) * Math.Sin(ellipArc.AxisAngle) +
                    minorSemiAxis * Math.Sin(px) * Math.Cos(ellipArc.AxisAngle));
                shapeBoundary.LowerLeftPoint.Y = Math.Min(shapeBoundary.LowerLeftPoint.Y, py);
                shapeBoundary.UpperRightPoint.Y = Math.Max(shapeBoundary.UpperRightPoint.Y, py);
            }

            px = (px + Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)px, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                py = (float)(ellipArc.CenterPoint.Y + majorSemiAxis * Math.Cos(px) * Math.Sin(ellipArc.AxisAngle) +
                    minorSemiAxis * Math.Sin(px) * Math.Cos(ellipArc.AxisAngle));
                shapeBoundary.LowerLeftPoint.Y = Math.Min(shapeBoundary.LowerLeftPoint.Y, py);
                shapeBoundary.UpperRightPoint.Y = Math.Max(shapeBoundary.UpperRightPoint.Y, py);
            }

            px = Math.Atan2(
                -minorSemiAxis * Math.Sin(ellipArc.AxisAngle),
                majorSemiAxis * Math.Cos(ellipArc.AxisAngle));

            if (MathUtil.AngleInsideRange((float)px, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                bothPX = (float)(ellipArc.CenterPoint.X + majorSemiAxis * Math.Cos(px) * Math.Cos(ellipArc.AxisAngle) -
                    minorSemiAxis * Math.Sin(px) * Math.Sin(ellipArc.AxisAngle));
                shapeBoundary.LowerLeftPoint.X = Math.Min(shapeBoundary.LowerLeftPoint.X, bothPX);
                shapeBoundary.UpperRightPoint.X = Math.Max(shapeBoundary.UpperRightPoint.X, bothPX);
            }

            px = (px + Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)px, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                bothPX = (float)(ellipArc.CenterPoint.X + majorSemiAxis * Math.Cos(px) * Math.Cos(ellipArc.AxisAngle) -
                    minorSemiAxis * Math.Sin(px) * Math.Sin(ellipArc.AxisAngle));
                shapeBoundary.LowerLeftPoint.X = Math.Min(shapeBoundary.LowerLeftPoint.X, bothPX);
                shapeBoundary.UpperRightPoint.X = Math.Max(shapeBoundary.UpperRightPoint.X, bothPX);
            }

            return true;
        }

        /// <summary>
        /// Returns the shape width along a line that is parallel to the x-axis.
        /// </summary>
        /// <param name="shape">Shape to get boundary.</param>
        /// <param name="width">Reference for the shape width to be returned.</param>
        /// <returns>True if operation is successful, false otherwise.</returns>
        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            // Width is max x minus min x over the same candidates as Boundary, so it is never
            // negative.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            float majorSemiAxis = ellipArc.MajorLength;
            float minorSemiAxis = ellipArc.MajorLength * ellipArc.RatioMinorMajor;

            double p0X = ellipArc.CenterPoint.X +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle) * Math.Cos(ellipArc.AxisAngle) -
                minorSemiAxis * Math.Sin(ellipArc.StartAngle) * Math.Sin(ellipArc.AxisAngle);
            double p1X = ellipArc.CenterPoint.X +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Cos(ellipArc.AxisAngle) -
                minorSemiAxis * Math.Sin(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Sin(ellipArc.AxisAngle);

            float lowerLeftX = (float)Math.Min(p0X, p1X);
            float upperRightX = (float)Math.Max(p0X, p1X);

            //Find X coordinate min and max of the elliptical arc
            double angle = Math.Atan2(
                -minorSemiAxis * Math.Sin(ellipArc.AxisAngle),
                majorSemiAxis * Math.Cos(ellipArc.AxisAngle));

            float X;
            if (MathUtil.AngleInsideRange((float)angle, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                X = (float)(ellipArc.CenterPoint.X + majorSemiAxis * Math.Cos(angle) * Math.Cos(ellipArc.AxisAngle) -
                    minorSemiAxis * Math.Sin(angle) * Math.Sin(ellipArc.AxisAngle));
                lowerLeftX = Math.Min(lowerLeftX, X);
                upperRightX = Math.Max(upperRightX, X);
            }

            angle = (angle + Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)angle, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                X = (float)(ellipArc.CenterPoint.X + majorSemiAxis * Math.Cos(angle) * Math.Cos(ellipArc.AxisAngle) -
                    minorSemiAxis * Math.Sin(angle) * Math.Sin(ellipArc.AxisAngle));
                lowerLeftX = Math.Min(lowerLeftX, X);
                upperRightX = Math.Max(upperRightX, X);
            }

            width = upperRightX - lowerLeftX;

            return true;
        }

        /// <summary>
        /// Returns the shape height along a line that is parallel to the y-axis.
        /// </summary>
        /// <param name="shape">Shape to get boundary.</param>
        /// <param name="height">Reference for the shape height to be returned.</param>
        /// <returns>True if operation is successful, false otherwise.</returns>
        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            // Height is max y minus min y over the same candidates as Boundary.
            IxtadorEllipticalArc ellipArc = (IxtadorEllipticalArc)shape;
            float majorSemiAxis = ellipArc.MajorLength;
            float minorSemiAxis = ellipArc.MajorLength * ellipArc.RatioMinorMajor;

            double p0Y = ellipArc.CenterPoint.Y +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle) * Math.Sin(ellipArc.AxisAngle) +
                minorSemiAxis * Math.Sin(ellipArc.StartAngle) * Math.Cos(ellipArc.AxisAngle);
            double p1Y = ellipArc.CenterPoint.Y +
                majorSemiAxis * Math.Cos(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Sin(ellipArc.AxisAngle) +
                minorSemiAxis * Math.Sin(ellipArc.StartAngle + ellipArc.SweepAngle) * Math.Cos(ellipArc.AxisAngle);

            float lowerLeftY = (float)Math.Min(p0Y, p1Y);
            float upperRightY = (float)Math.Max(p0Y, p1Y);

            //Find Y coordinate min and max of the elliptical arc
            double angle = Math.Atan2(
                minorSemiAxis * Math.Cos(ellipArc.AxisAngle),
                majorSemiAxis * Math.Sin(ellipArc.AxisAngle));

            float Y;
            if (MathUtil.AngleInsideRange((float)angle, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                Y = (float)(ellipArc.CenterPoint.Y + majorSemiAxis * Math.Cos(angle) * Math.Sin(ellipArc.AxisAngle) +
                    minorSemiAxis * Math.Sin(angle) * Math.Cos(ellipArc.AxisAngle));
                lowerLeftY = Math.Min(lowerLeftY, Y);
                upperRightY = Math.Max(upperRightY, Y);
            }

            angle = (angle + Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)angle, ellipArc.StartAngle, ellipArc.SweepAngle))
            {
                Y = (float)(ellipArc.CenterPoint.Y + majorSemiAxis * Math.Cos(angle) * Math.Sin(ellipArc.AxisAngle) +
                    minorSemiAxis * Math.Sin(angle) * Math.Cos(ellipArc.AxisAngle));
                lowerLeftY = Math.Min(lowerLeftY, Y);
                upperRightY = Math.Max(upperRightY, Y);
            }

            height = upperRightY - lowerLeftY;

            return true;
        }

        /// <summary>
        /// Returns the distance between a point (relative to the ellipse center, in the
        /// ellipse's own axes) and the arc, measured along the ray from the center through the point.
        /// </summary>
        /// <param name="point">Point relative to the ellipse center.</param>
        /// <param name="majorAxis">Major semi axis.</param>
        /// <param name="minorAxis">Minor semi axis.</param>
        /// <param name="startAngle">Start angle of the arc.</param>
        /// <param name="sweepAngle">Sweep angle of the arc.</param>
        /// <param name="distance">The distance found.</param>
        /// <returns>True if the ray meets the arc, false otherwise.</returns>
        private static bool RadialDistanceToArc(IxtadorPoint point, float majorAxis, float minorAxis,
            float startAngle, float sweepAngle, out float distance)
        {
            float[] distances = new float[2];
            // Scales pt by s so that s·pt lies on the ellipse: s²(b²x² + a²y²) = a²b². The roots
            // are ±s, and the distance is |1 - s|·|pt|. Example: a = 2, b = 1, pt = (4, 0) gives s
            // = ±0.5, points (2, 0) and (-2, 0), distances 2 and 6.
            float fA = minorAxis * minorAxis * (point.X * point.X) + majorAxis * majorAxis * (point.Y * point.Y);
            float fB = 0;
            float fC = -majorAxis * majorAxis * minorAxis * minorAxis;
            float[] coeff = new float[3] { fA, fB, fC };

            // At the center there is no ray direction, and the minor semi-axis is returned as the
            // distance.
            if (point.EqualXY(0, 0))
            {
                distance = minorAxis;
                return true;
            }

            // A quadratic has at most two roots, which is why distances has two slots. Only points
            // within the sweep count.
            if (fA != 0 || fB != 0)
            {
                ComplexNumber[] result = MathUtil.FindRoot(coeff);
                int num = 0;
                for (int i = 0; i < result.Length; i++)
                {
                    if (result[i].ImaginaryNumber == 0)
                    {
                        IxtadorPoint p = new IxtadorPoint();
                        p.X = (float)result[i].RealNumber * point.X;
                        p.Y = (float)result[i].RealNumber * point.Y;
                        double angle = EllipseUtil.ParametricAngleOfPointOnEllipticalArc(p, majorAxis, minorAxis);
                        bool inside = MathUtil.AngleOnOrInsideRange((float)angle, startAngle, sweepAngle);
                        if (inside)
                        {
                            distances[num] = p.DistanceTo(point);
                            num++;
                        }
                    }
                }

                // With no accepted root, distance holds 0 while the method returns false. Callers
                // must check the return value before using it.
                distance = distances[0];
                if (num == 2 && distances[num - 1] < distance)
                {
                    distance = distances[num - 1];
                }
                return num > 0;
            }

            distance = float.MaxValue;
            return false;
        }

        /// <summary>
        /// Returns whether the elliptical arc (not rotated) crosses the line segment.
        /// </summary>
        /// <param name="majorAxis">Major semi axis.</param>
        /// <param name="minorAxis">Minor semi axis.</param>
        /// <param name="center">Center of the ellipse.</param>
        /// <param name="startAngle">Start angle of the arc.</param>
        /// <param name="sweepAngle">Sweep angle of the arc.</param>
        /// <param name="lineStart">Start point of the segment.</param>
        /// <param name="lineEnd">End point of the segment.</param>
        /// <returns>True if the arc crosses the segment, false otherwise.</returns>
        private static bool EllipArcCrossLine(float majorAxis, float minorAxis, IxtadorPoint center,
            float startAngle, float sweepAngle, IxtadorPoint lineStart, IxtadorPoint lineEnd)
        {
            bool crosses = false;
            // Points on the segment are lineStart + t·(dx, dy) with t in [0, 1]. Putting this into
            // x²/a² + y²/b² = 1 gives the quadratic in t below.
            double dx = lineEnd.X - lineStart.X;
            double dy = lineEnd.Y - lineStart.Y;
            double ox = lineStart.X - center.X;
            double oy = lineStart.Y - center.Y;
            double fA = minorAxis * minorAxis * dx * dx + majorAxis * majorAxis * dy * dy;
            double fB = minorAxis * minorAxis * 2f * dx * ox + majorAxis * majorAxis * 2f * dy * oy;
            double fC = minorAxis * minorAxis * ox * ox + majorAxis * majorAxis * oy * oy - majorAxis * majorAxis * minorAxis * minorAxis;

            // Example: a = 2, b = 1, centered segment from (0, -2) to (0, 2) gives 64t² - 64t + 12
            // = 0. The roots are t = 0.25 and 0.75, which are the points (0, -1) and (0, 1).
            float[] coeff = new float[3] { (float)fA, (float)fB, (float)fC };
            // A zero-length segment makes fA and fB zero, and it is never reported as crossing.
            if (fA != 0 || fB != 0)
            {
                ComplexNumber[] result = MathUtil.FindRoot(coeff);
                for (int i = 0; i < result.Length; i++)
                {
                    if (result[i].ImaginaryNumber == 0)
                    {
                        float t = (float)result[i].RealNumber;
                        if (t >= 0 && t <= 1)
                        {
                            // Dividing by the semi-axes turns the hit point into (cos t, sin t),
                            // so Atan2 gives the parametric angle compared with the arc range.
                            double cosValue = (t * dx + ox) / majorAxis;
                            double sinValue = (t * dy + oy) / minorAxis;
                            float angle = (float)Math.Atan2(sinValue, cosValue);
                            bool inside = MathUtil.AngleOnOrInsideRange(angle, startAngle, sweepAngle);
                            if (inside)
                            {
                                crosses = true;
                            }
                        }
                    }
                }
            }
            return crosses;
        }

        /// <summary>
        /// Returns the point of the elliptical arc at the given parametric angle.
        /// </summary>
        /// <param name="angle">Parametric angle.</param>
        /// <param name="center">Center of the ellipse.</param>
        /// <param name="majorAxis">Major semi axis.</param>
        /// <param name="minorAxis">Minor semi axis.</param>
        /// <param name="axisAngle">Rotation angle of the major axis.</param>
        /// <returns>The point on the ellipse.</returns>
        private static IxtadorPoint GetEllipticalArcPointFromAngle(float angle, IxtadorPoint center,
            float majorAxis, float minorAxis, float axisAngle)
        {
            // Evaluates the point (a·cos t, b·sin t), rotates it by axisAngle and shifts it to the
            // center. The computation is in float, unlike the double sums in the boundary methods.
            IxtadorPoint point = new IxtadorPoint();
            float cosAngle = (float)Math.Cos(angle);
            float sinAngle = (float)Math.Sin(angle);
            float cosAxis = (float)Math.Cos(axisAngle);
            float sinAxis = (float)Math.Sin(axisAngle);
            point.X = center.X + majorAxis * cosAngle * cosAxis - minorAxis * sinAngle * sinAxis;
            point.Y = center.Y + majorAxis * cosAngle * sinAxis + minorAxis * sinAngle * cosAxis;
            return point;
        }
    }
}
