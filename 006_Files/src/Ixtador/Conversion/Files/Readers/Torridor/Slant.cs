/*
 * Slants shapes by a horizontal shear: each point's X gains Y times the tangent of the angle in
 * degrees, and Y is left as it is. Lines and polylines shift their own points, and a dot is
 * sheared through a System.Drawing matrix. A true circle arc is rebuilt as an elliptical arc at
 * the origin and then moved to the sheared centre. Any other shape, or an arc that is already
 * elliptical, throws NotImplementedException, and the list overload does not catch it, so shapes
 * before the failing one stay slanted.
 */
using System;
using System.Collections.Generic;

using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes.Manipulator;

namespace Ixtador.Conversion.Files.Readers.Torridor
{
    internal static class Slant
    {
        public static void GetSlantedObject(List<IxtadorShape> shapeList, float angle)
        {
            foreach (IxtadorShape element in shapeList)
            {
                GetSlantedObject(element, angle);
            }
        }

        /// <summary>
        /// Lines and polylines change in place. Dots and circular arcs yield new shapes whose
        /// values are copied back into the caller's object.
        /// </summary>
        public static void GetSlantedObject(IxtadorShape shape, float angle)
        {
            if (shape.ShapeType == IxtadorShapeType.POLYLINE)
                GetSlantedPolyline((IxtadorPolyline)shape, angle);
            else if (shape.ShapeType == IxtadorShapeType.LINE)
                GetSlantedLine((IxtadorLine)shape, angle);
            else if (shape.ShapeType == IxtadorShapeType.DOT)
            {
                IxtadorDot slantedDot = GetSlantedDot((IxtadorDot)shape, angle);
                ((IxtadorDot)shape).X = slantedDot.X;
                ((IxtadorDot)shape).Y = slantedDot.Y;
            }
            else if (shape.ShapeType == IxtadorShapeType.CIRCULAR_ARC)
            {
                IxtadorEllipticalArc circularArc = (IxtadorEllipticalArc)shape;
                // Exact equality with 1.0 marks a circle. The shear formulas below assume equal
                // axes, so any other ratio takes the throwing branch.
                if (circularArc.RatioMinorMajor == 1.0f)
                {
                    IxtadorEllipticalArc slantedArc = GetSlantedCircularArc(circularArc, angle);
                    circularArc.MajorLength = slantedArc.MajorLength;
                    circularArc.RatioMinorMajor = slantedArc.RatioMinorMajor;
                    circularArc.AxisAngle = slantedArc.AxisAngle;
                    circularArc.StartAngle = slantedArc.StartAngle;
                    circularArc.SweepAngle = slantedArc.SweepAngle;
                    circularArc.CenterPoint.X = slantedArc.CenterPoint.X;
                    circularArc.CenterPoint.Y = slantedArc.CenterPoint.Y;
                    // Copying the manipulator matters when the sheared arc came back as a full
                    // ellipse, since GetSlantedCircularArc then swaps in the ellipse manipulator.
                    circularArc.Manipulator = slantedArc.Manipulator;
                }
                else
                    throw new NotImplementedException("Not implimented for the shape " + shape.ShapeType.ToString());
            }
            else throw new NotImplementedException("Not implimented for the shape " + shape.ShapeType.ToString());
        }

        private static void GetSlantedPolyline(IxtadorPolyline polyline, float angle)
        {
            foreach (IxtadorPoint point in polyline.Vertices)
                GetSlantedPoint(point, angle);
        }

        private static void GetSlantedLine(IxtadorLine line, float angle)
        {
            GetSlantedPoint(line.StartPoint, angle);
            GetSlantedPoint(line.EndPoint, angle);
        }

        private static void GetSlantedPoint(IxtadorPoint point, float angle)
        {
            // Example: an angle of 15 gives a tangent of about 0.268, so (2, 10) becomes (4.68,
            // 10). Points on Y = 0 never move.
            point.X += (float)(point.Y * Math.Tan(angle * Math.PI / 180));
        }

        private static IxtadorEllipticalArc GetSlantedCircularArc(IxtadorEllipticalArc originalCircularArc, float angle)
        {
            IxtadorEllipticalArc newCircularArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.CIRCULAR_ARC);
            // Works on a clone so that the StartAngle change below does not touch the caller's
            // arc.
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)originalCircularArc.Clone();
            double epsilon = 6.0, shearFactor = Math.Tan(angle * Math.PI / 180);
            // Six decimal places: epsilon becomes 1e-6 and, once squared on the next line, 1e-12,
            // the bound for treating the new sweep as zero.
            epsilon = 1.0 / Math.Pow(10, epsilon);
            epsilon *= epsilon;
            // Add the extra angle to the start angle for the temporary calculations.
            if (ellipticalArc.AxisAngle != 0.0f)
                ellipticalArc.StartAngle += ellipticalArc.AxisAngle;
            // Works in the circle's centred frame with k the shear; the terms give the sheared
            // ellipse's tilt and both axis lengths. A zero angle leaves the tilt at 0 / 0.
            double a = 1, k = shearFactor, B = 1 + k * k, C = -ellipticalArc.MajorLength * ellipticalArc.MajorLength;
            double tilt = Math.Atan(2 * k / (B - a)) / 2;
            // For 45 degrees (k = 1, B = 2) and radius r, tilt is atan(2)/2, about 0.554 rad.
            // majorLength1 comes to about 1.618r and majorLength2 to about 0.618r, so the new
            // ratio is about 0.382.
            double majorLength1 = Math.Sqrt((2 * (C * k * k - a * B * C)) / ((k * k - a * B) * ((B - a) * Math.Sqrt(1 + (4 * k * k) / ((a - B) * (a - B))) - B - a)));
            double majorLength2 = Math.Sqrt((2 * (C * k * k - a * B * C)) / ((k * k - a * B) * ((a - B) * Math.Sqrt(1 + (4 * k * k) / ((a - B) * (a - B))) - B - a)));
            double primaryComponent = Math.Pow(majorLength1 * Math.Cos(tilt), 2), secondaryComponent = Math.Pow(majorLength1 * Math.Sin(tilt), 2);
            newCircularArc.MajorLength = (float)Math.Sqrt(primaryComponent + secondaryComponent);
            newCircularArc.RatioMinorMajor = (float)(majorLength2 / majorLength1);
            // Get the start point and end point of ellipse.
            double yCoord = (ellipticalArc.MajorLength * Math.Sin(ellipticalArc.StartAngle)), xCoord, startPointAngle, endPointAngle;
            // Each end point is the circle point at that angle, sheared the same way as in
            // GetSlantedPoint. Atan2 then gives its polar angle about the centre in radians.
            xCoord = yCoord * shearFactor + ellipticalArc.MajorLength * Math.Cos(ellipticalArc.StartAngle);
            startPointAngle = Math.Atan2(yCoord, xCoord);
            yCoord = ellipticalArc.MajorLength * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle);
            xCoord = yCoord * shearFactor + ellipticalArc.MajorLength * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle);
            endPointAngle = Math.Atan2(yCoord, xCoord);
            // Check for third and fourth quadrant angles.
            startPointAngle = startPointAngle < 0 ? (startPointAngle + 2 * Math.PI) : startPointAngle;
            endPointAngle = endPointAngle < 0 ? (endPointAngle + 2 * Math.PI) : endPointAngle;
            // Atan returns a value within (-pi/2, pi/2), so after halving, the tilt lies in
            // (-pi/4, pi/4). A negative tilt is lifted into [0, 2pi) like the end angles.
            tilt = tilt < 0 ? (tilt + 2 * Math.PI) : tilt;
            // Now get the exact start point and end point.
            startPointAngle -= tilt;
            endPointAngle -= tilt;
            newCircularArc.CenterPoint.X = 0;
            newCircularArc.CenterPoint.Y = 0;
            newCircularArc.AxisAngle = (float)tilt;
            newCircularArc.StartAngle = (float)GetAngle(startPointAngle, newCircularArc);
            newCircularArc.SweepAngle = (float)GetAngle(endPointAngle, newCircularArc) - newCircularArc.StartAngle;
            // The new sweep keeps the sign of the original sweep, wrapping by a full turn when the
            // quadrant conversion flips it.
            if (ellipticalArc.SweepAngle > 0 && newCircularArc.SweepAngle < 0)
                newCircularArc.SweepAngle += 2 * (float)Math.PI;
            else if (ellipticalArc.SweepAngle < 0 && newCircularArc.SweepAngle > 0)
                newCircularArc.SweepAngle -= 2 * (float)Math.PI;
            else if (newCircularArc.SweepAngle * newCircularArc.SweepAngle <= epsilon)
            {
                // A sweep within 1e-6 of zero means both ends landed on the same point, so the arc
                // becomes a full ellipse.
                newCircularArc.SweepAngle = 2 * (float)Math.PI;
                newCircularArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.ELLIPSE);
            }
            // The arc was built around the origin. Moving it to (cx + cy*k, cy) puts its centre
            // where the shear sends the original centre.
            newCircularArc.Move((float)(ellipticalArc.CenterPoint.X + ellipticalArc.CenterPoint.Y * shearFactor), ellipticalArc.CenterPoint.Y);
            return newCircularArc;
        }

        /// <summary>
        /// Turns a polar angle measured from the major axis into the ellipse's parametric angle
        /// using tan t = tan(theta) / RatioMinorMajor, then restores the quadrant that atan loses.
        /// With ratio 1 and theta 3pi/4, tan is -1 and atan gives -pi/4, so the second branch
        /// returns 3pi/4. Angles in (-pi/2, 0) fall through to the last line, which adds 2pi.
        /// </summary>
        private static double GetAngle(double start, IxtadorEllipticalArc ellipticArc)
        {
            if (start >= 0 && start <= Math.PI / 2)
                return Math.Atan(Math.Tan(start) / ellipticArc.RatioMinorMajor);
            else if (start > Math.PI / 2 && start <= Math.PI)
                return Math.PI + Math.Atan(Math.Tan(start) / ellipticArc.RatioMinorMajor); // atan() returns value in 4th quadrent, hence the correction.
            else if (start > Math.PI && start <= 1.5 * Math.PI
                || start > -Math.PI && start <= -Math.PI / 2)
                return Math.Atan(Math.Tan(start) / ellipticArc.RatioMinorMajor) + Math.PI; // atan() returns value in 1st quadrent, hence the correction.
            return Math.Atan(Math.Tan(start) / ellipticArc.RatioMinorMajor) + 2 * Math.PI; // atan() returns value in 4th quadrent, hence the correction.
        }

        private static IxtadorDot GetSlantedDot(IxtadorDot originalDot, float angle)
        {
            // This is the same shear as in GetSlantedPoint: Matrix.Shear(k, 0) maps x to x + k*y
            // and keeps y.
            double shearFactor = Math.Tan(angle * Math.PI / 180);
            IxtadorDot dot = (IxtadorDot)ShapeFactory.CreateShape(IxtadorShapeType.DOT);
            IxtadorPoint point = new IxtadorPoint(originalDot.X, originalDot.Y);

            using (System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix())
            {
                m.Shear((float)shearFactor, 0);
                point.Transform(m);
                dot.X = point.X;
                dot.Y = point.Y;
            }
            return dot;
        }
    }
}
