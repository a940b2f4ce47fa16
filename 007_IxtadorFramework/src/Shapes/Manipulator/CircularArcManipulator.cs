using System;

using Ixtador.Framework.Algorithms;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Shapes.Manipulator
{
    /// <summary>
    /// This class is an implementation of the IShapeManipulator interface with <c>IxtadorManipulatorType.CircularArc</c>
    /// manipulator type.
    /// An arc or a ellipse arc is a special cases of <c>IxtadorEllipticalArc</c> shape.
    /// </summary>
    /// <implements>InterfaceIsType IShapeManipulator</implements>
    [Serializable]
    public sealed class CircularArcManipulator : IShapeManipulator
    {   
        #region IShapeManipulator Members

        /// <summary>
        /// Gets the IxtadorManipulatorType of the manipulator.
        /// </summary>
        public IxtadorManipulatorType ManipulatorType
        {
            get { return IxtadorManipulatorType.CircularArc; }
        }

        /// <summary>
        /// Clone a shape using the shape manipulator.
        /// </summary>
        /// <param name="shape">The shape being cloned, must be a IxtadorEllipticalArc.</param>
        /// <returns>A new shape that is clone of the original one.</returns>
        public IxtadorShape Clone(IxtadorShape shape)
        {
            // The copy is always created as an EllipticalArc. Its contents come from the source
            // shape.
            IxtadorShape ellipticalArc = ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            ellipticalArc.Copy(shape);

            return ellipticalArc;
        }

        /// <summary>
        /// Moves a shape by a shift in X and Y directions.
        /// </summary>
        /// <param name="shape">The shape being moved, must be a IxtadorEllipticalArc.</param>
        /// <param name="dx">The shift in the X direction.</param>
        /// <param name="dy">The shift in the Y direction.</param>
        public void Move(IxtadorShape shape, float dx, float dy)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;
            ellipticalArc.CenterPoint.Move(dx, dy);
        }

        /// <summary>
        /// Rotates a shape around its CenterPoint by a specified angle.
        /// </summary>
        /// <param name="shape">The shape being rotated, must be a IxtadorEllipticalArc.</param>
        /// <param name="angle">The angle being rotated.</param>
        public void Rotate(IxtadorShape shape, float angle)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;
            ellipticalArc.CenterPoint.Rotate(angle);
            // AxisAngle accumulates the rotation with no wrapping, so repeated rotations can grow
            // it past 2π.
            ellipticalArc.AxisAngle = ellipticalArc.AxisAngle + angle;
        }

        /// <summary>
        /// Rotates a shape around a reference point by a specified angle.
        /// </summary>
        /// <param name="shape">The shape being rotated, must be a IxtadorEllipticalArc.</param>
        /// <param name="angle">The angle being rotated.</param>
        /// <param name="refPoint">The point for the rotation center.</param>
        public void Rotate(IxtadorShape shape, float angle, IxtadorPoint refPoint)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;
            ellipticalArc.CenterPoint.Rotate(angle, refPoint);
            // The center rotates about refPoint. The axis turns by the same angle, so the arc
            // keeps its orientation relative to the rotation.
            ellipticalArc.AxisAngle = ellipticalArc.AxisAngle + angle;
        }

        /// <summary>
        /// Scales the specified shape by a scaling factor.
        /// Scaling factors in X and Y are the same.
        /// </summary>
        /// <param name="shape">The shape being scaled, must be a IxtadorEllipticalArc.</param>
        /// <param name="scaleFactor">The scaling factor in X and Y directions.</param>
        public void Scale(IxtadorShape shape, float scaleFactor)
        {
            Scale(shape, scaleFactor, scaleFactor);
        }

        /// <summary>
        /// Scales the specified shape by scaling factors in X and Y directions.
        /// </summary>
        /// <param name="shape">The shape being scaled, must be a IxtadorEllipticalArc.</param>
        /// <param name="scaleX">The scaling factor in X direction</param>
        /// <param name="scaleY">The scaling factor in Y direction</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;

            double a1 = ellipticalArc.MajorLength;
            double b1 = a1 * ellipticalArc.RatioMinorMajor;
            double theta = ellipticalArc.AxisAngle;
            // A, B and C are the coefficients of the arc's implicit conic before scaling. They
            // feed the angle of the new principal axes once X and Y are stretched by different
            // amounts.
            double A = b1 * b1 - (b1 * b1 + a1 * a1) * Math.Pow(Math.Cos(theta), 2);
            double C = b1 * b1 - (b1 * b1 + a1 * a1) * Math.Pow(Math.Sin(theta), 2);
            double B = a1 * b1 * Math.Sin(2 * theta);

            // With equal |scaleX| and |scaleY|, primeB is zero, so alpha comes out 0 and the axes
            // are unchanged.
            double primeB = B * (Math.Pow(scaleX, 2) - Math.Pow(scaleY, 2));
            double primeA = A * Math.Pow(scaleX, 2) + C * Math.Pow(scaleY, 2);
            // The guard avoids 0/0 = NaN when both terms vanish. For example, a circle with a = b
            // = 10 scaled by (2, 2) gives A = -100 and C = 100, so primeA = -400 + 400 = 0 and
            // primeB = 0, and alpha is set to 0.
            double alpha = (primeB == 0 && primeA == 0) ? 0 : Math.Atan(primeB / primeA) / 2;
            // (x1, y1) is the point at parameter alpha on the original axis, mapped through the
            // scale. Its length is the new major half-length. For the circle above, (x1, y1) =
            // (20, 0) and A1 = 20.
            double x1 = (a1 * Math.Cos(alpha) * Math.Cos(theta) - b1 * Math.Sin(alpha) * Math.Sin(theta)) * scaleX;
            double y1 = (a1 * Math.Cos(alpha) * Math.Sin(theta) + b1 * Math.Sin(alpha) * Math.Cos(theta)) * scaleY;
            double A1 = Math.Sqrt(x1 * x1 + y1 * y1);

            // This is the point a quarter turn further in parameter. Its scaled length is the new
            // minor half-length B1, so a circle keeps the ratio B1 / A1 = 1.
            double x2 = (a1 * Math.Cos(alpha + Math.PI / 2) * Math.Cos(theta) - 
                b1 * Math.Sin(alpha + Math.PI / 2) * Math.Sin(theta)) * scaleX;
            double y2 = (a1 * Math.Cos(alpha + Math.PI / 2) * Math.Sin(theta) +
                b1 * Math.Sin(alpha + Math.PI / 2) * Math.Cos(theta)) * scaleY;
            double B1 = Math.Sqrt(x2 * x2 + y2 * y2);

            // The center is scaled separately. The lengths and angles below depend only on the
            // arc's own geometry.
            ellipticalArc.CenterPoint.Scale(scaleX, scaleY);
            ellipticalArc.RatioMinorMajor = (float)(B1 / A1);
            // primeTheta must be taken before AxisAngle is overwritten, because the uniform-scale
            // branch at the end uses it to undo the axis change.
            float primeTheta = (float)Math.Atan2(y1, x1) - ellipticalArc.AxisAngle;
            // Atan2 reflects the sign of scaleX and scaleY. With (-1, -1) on an arc whose axis is
            // at 0, (x1, y1) = (-a, 0), so the axis becomes π.
            ellipticalArc.AxisAngle = (float)Math.Atan2(y1, x1);

            // Both factors negative is a half-turn, which keeps orientation. So the start and
            // sweep keep their sign and only alpha is removed.
            if (scaleX < 0 && scaleY < 0)
            {
                ellipticalArc.StartAngle =
                    (float)(ellipticalArc.StartAngle - alpha);
                ellipticalArc.SweepAngle =
                    (float)ellipticalArc.SweepAngle;
            }
            else if (scaleX < 0)
            {
                ellipticalArc.StartAngle =
                    (float)(-(ellipticalArc.StartAngle - alpha));
                ellipticalArc.SweepAngle =
                    (float)(-ellipticalArc.SweepAngle);
            }
            else if (scaleY < 0)
            {
                ellipticalArc.StartAngle =
                    (float)(-(ellipticalArc.StartAngle - alpha));
                ellipticalArc.SweepAngle =
                    (float)(-ellipticalArc.SweepAngle);
            }
            else
            {
                ellipticalArc.StartAngle =
                    (float)(ellipticalArc.StartAngle - alpha);
                ellipticalArc.SweepAngle =
                    (float)ellipticalArc.SweepAngle;
            }

            // MajorLength is written last because the intermediate values above were computed from
            // the old length in a1.
            ellipticalArc.MajorLength = (float)A1;

            // change manipulator if aspect ratio will be changed.
            if (Math.Abs(scaleX) != Math.Abs(scaleY))
            {
                ellipticalArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.EllipticalArc);
            }
            else
            {
                // For uniform scaling, the axis turn picked up from the signs is moved into the
                // start angle. The arc stays in the same place, but AxisAngle returns to its value
                // before the scale. For example, with (-1, -1), primeTheta = π: the axis goes back
                // to 0 and the start advances by π.
                ellipticalArc.AxisAngle -= primeTheta;
                ellipticalArc.StartAngle += primeTheta;
            }
        }

        /// <summary>
        /// Scales the specified shape by scaling factors in X and Y directions around the specified reference point.
        /// </summary>
        /// <param name="shape">The shape being scaled, must be a IxtadorEllipticalArc.</param>
        /// <param name="scaleX">The scaling factor in X direction</param>
        /// <param name="scaleY">The scaling factor in Y direction</param>
        /// <param name="refPoint">A IxtadorPoint that represent the reference point</param>
        public void Scale(IxtadorShape shape, float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;
            double a1 = ellipticalArc.MajorLength;
            double b1 = a1 * ellipticalArc.RatioMinorMajor;
            double theta = ellipticalArc.AxisAngle;
            // This is the same derivation as the two-factor Scale. Only the center is scaled about
            // refPoint instead.
            double A = b1 * b1 - (b1 * b1 + a1 * a1) * Math.Pow(Math.Cos(theta), 2);
            double C = b1 * b1 - (b1 * b1 + a1 * a1) * Math.Pow(Math.Sin(theta), 2);
            double B = a1 * b1 * Math.Sin(2 * theta);

            double primeB = B * (Math.Pow(scaleX, 2) - Math.Pow(scaleY, 2));
            double primeA = A * Math.Pow(scaleX, 2) + C * Math.Pow(scaleY, 2);
            double alpha = (primeB == 0 && primeA == 0) ? 0 : Math.Atan(primeB / primeA) / 2;
            double x1 = (a1 * Math.Cos(alpha) * Math.Cos(theta) - b1 * Math.Sin(alpha) * Math.Sin(theta)) * scaleX;
            double y1 = (a1 * Math.Cos(alpha) * Math.Sin(theta) + b1 * Math.Sin(alpha) * Math.Cos(theta)) * scaleY;
            double A1 = Math.Sqrt(x1 * x1 + y1 * y1);

            double x2 = (a1 * Math.Cos(alpha + Math.PI / 2) * Math.Cos(theta) - 
                b1 * Math.Sin(alpha + Math.PI / 2) * Math.Sin(theta)) * scaleX;
            double y2 = (a1 * Math.Cos(alpha + Math.PI / 2) * Math.Sin(theta) +
                b1 * Math.Sin(alpha + Math.PI / 2) * Math.Cos(theta)) * scaleY;
            double B1 = Math.Sqrt(x2 * x2 + y2 * y2);

            ellipticalArc.CenterPoint.Scale(scaleX, scaleY, refPoint);
            ellipticalArc.RatioMinorMajor = (float)(B1 / A1);
            // This is taken before AxisAngle is overwritten, for use in the uniform branch below.
            float primeTheta = (float)Math.Atan2(y1, x1) - ellipticalArc.AxisAngle;
            ellipticalArc.AxisAngle = (float)Math.Atan2(y1, x1); 

            if (scaleX < 0 && scaleY < 0)
            {
                ellipticalArc.StartAngle = 
                    (float)(ellipticalArc.StartAngle - alpha);
                ellipticalArc.SweepAngle = 
                    (float)ellipticalArc.SweepAngle;
            }
            else if (scaleX < 0)
            {
                ellipticalArc.StartAngle =
                    (float)(-(ellipticalArc.StartAngle - alpha));
                ellipticalArc.SweepAngle =
                    (float)(-ellipticalArc.SweepAngle);
            }
            else if (scaleY < 0)
            {
                ellipticalArc.StartAngle = 
                    (float)(-(ellipticalArc.StartAngle - alpha));
                ellipticalArc.SweepAngle = 
                    (float)(-ellipticalArc.SweepAngle);
            }
            else
            {
                ellipticalArc.StartAngle =
                    (float)(ellipticalArc.StartAngle - alpha);
                ellipticalArc.SweepAngle =
                    (float)ellipticalArc.SweepAngle;
            }

            ellipticalArc.MajorLength = (float)A1;

            // change manipulator if aspect ratio will be changed.
            if (Math.Abs(scaleX) != Math.Abs(scaleY))
            {
                ellipticalArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.EllipticalArc);
            }
            else
            {
                ellipticalArc.AxisAngle -= primeTheta;
                ellipticalArc.StartAngle += primeTheta;
            }
        }

        /// <summary>
        /// Transforms the specified shape using two points, must be scaling in X and Y.
        /// The transformation result should follow the following transformation:<br/>
        /// xt = a * x + c * y + moveX<br/>
        /// yt = b * x + d * y + moveY<br/>
        /// </summary>
        /// <param name="shape">
        /// The shape being transformed, must be a IxtadorEllipticalArc.
        /// </param>
        /// <param name="a">The class factor for X in the transformation matrix</param>
        /// <param name="b">The class factor for X in the transformation matrix</param>
        /// <param name="c">The class factor for Y in the transformation matrix</param>
        /// <param name="d">The class factor for Y in the transformation matrix</param>
        /// <param name="xShift">Amount of shift in the X direction</param>
        /// <param name="yShift">Amount of shift in the Y direction</param>
        /// <returns>The result shape that represents the transformed shape</returns>
        public IxtadorShape Transform(IxtadorShape shape, float a, float b, float c, float d, float xShift, float yShift)
        {
            // convert ellipse to polyline and transform the polyline
            // a new ellipse should be retrieved from the transformed polyline
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;

            System.Collections.Generic.List<IxtadorPoint> p
                = new System.Collections.Generic.List<IxtadorPoint>();
            // The sampling step is one thousandth of the major length, so a major length of 200
            // gives a step of 0.2. A zero length would give a step of 0, so 1e-3 is used instead.
            float step = ellipticalArc.MajorLength * 1e-3f;
            step = (step == 0) ? 1e-3f : step;

            ShapeExplodeResult explodeResult = ShapeExploder.ExplodeShapes((IxtadorShape)ellipticalArc,
                ExplodeOption.DotsAndPolylines, false, step);

            // Each pass replaces p, so only the vertices of the last polyline in the result are
            // used. If the explode returns nothing, p stays empty and an empty polyline is
            // returned.
            for (int i = 0; i < explodeResult.ResultShapes.Count; i++)
            {
                IxtadorPolyline polyline = (IxtadorPolyline)explodeResult.ResultShapes[i];
                p = polyline.Vertices;
            }

            for (int i = 0; i < p.Count; i++)
            {
                // The vertices are transformed in place, so the exploded polyline's points are the
                // ones changed.
                p[i].Transform(a, b, c, d, xShift, yShift);
            }

            // A positive sweep is passed as clockwise. A zero or negative sweep is passed as
            // counter-clockwise.
            bool clockwise = ellipticalArc.SweepAngle > 0 ? true : false;
            IxtadorEllipticalArc resultShape;
            // Fewer than six samples are not fitted back to an arc. The transformed points are
            // returned as a polyline instead.
            if (p.Count >= 6)
            {
                resultShape = EllipseUtil.CreateCircularArc(p, clockwise, this.ManipulatorType);

                // A null result means no circular arc fits the transformed points, for example
                // after a non-uniform transform. The points are then kept as a polyline.
                if (resultShape != null)
                {
                    resultShape.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.CircularArc);
                    return resultShape;
                }
                else
                {
                    IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                    polyline.Vertices = p;
                    return (IxtadorShape)polyline;
                }
            }
            else
            {
                IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                polyline.Vertices = p;
                return (IxtadorShape)polyline;
            }
        }
        #endregion

        #region ShapeManipulatorUtilFunctions
        /// <summary>
        /// Tests whether the specified shape contain the point.
        /// </summary>
        /// <param name="shape">The shape being checked, must be a IxtadorEllipticalArc.</param>
        /// <param name="point">The point for the containment test.</param>
        /// <returns>True if the shape contains the point. False otherwise.</returns>
        public bool IsPointOnTheShape(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;
            float a = ellipticalArc.MajorLength;
            float b = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;
            float cX = ellipticalArc.CenterPoint.X;
            float cY = ellipticalArc.CenterPoint.Y;
            float theta = ellipticalArc.AxisAngle;
            float startAngle = ellipticalArc.StartAngle;
            float sweepAngle = ellipticalArc.SweepAngle;

            // check y = cY + b * sin(angle)
            float angle = (float)Math.Acos((point.X - cX) / a);

            // angle is positive
            if (MathUtil.AngleInsideRange(angle - theta, startAngle, sweepAngle))
            {
                float check = cY + b * (float)Math.Sin(angle);
                // The computed y must lie within 1e-3 of point.Y, as a circle's points do.
                if (Math.Abs(check - point.Y) <= 1e-3)
                    return true;
            }

            // angle is negative
            angle = (float)(-Math.Acos((point.X - cX) / a));
            if (MathUtil.AngleInsideRange(angle - theta, startAngle, sweepAngle))
            {
                float check = cY + b * (float)Math.Sin(angle);
                if (Math.Abs(check - point.Y) <= 1e-3)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Determines the location of the point given its x and y coordinates.
        /// </summary>
        /// <param name="shape">The shape being tested, must be a IxtadorEllipticalArc.</param>
        /// <param name="point">The point to be tested.</param>
        /// <returns>The location of the point relative to the shape.</returns>
        public PointLocation WhereThePointIs(IxtadorShape shape, IxtadorPoint point)
        {
            // No inside or outside answer is computed for this shape. Nondeterministic is always
            // returned.
            return PointLocation.Nondeterministic;
        }

        /// <summary>
        /// Tests whether a shape crosses (partially overlap) a rectangle.
        /// </summary>
        /// <param name="shape">The shape being tested, must be a IxtadorEllipticalArc.</param>
        /// <param name="rect">The rectangle being tested.</param>
        /// <returns>
        /// True if the shape and the rectangle cross.
        /// False if the shape and the rectangle do not cross.
        /// </returns>
        public bool CrossesRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;
            float a = ellipticalArc.MajorLength;
            float b = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;
            float cX = ellipticalArc.CenterPoint.X;
            float cY = ellipticalArc.CenterPoint.Y;
            float theta = ellipticalArc.AxisAngle;
            float startAngle = ellipticalArc.StartAngle;
            float sweepAngle = ellipticalArc.SweepAngle;

            float llX = rect.LowerLeftPoint.X;
            float llY = rect.LowerLeftPoint.Y;
            float urX = rect.UpperRightPoint.X;
            float urY = rect.UpperRightPoint.Y;

            // check y = cY + b * sin(angle) with x = llX, urX
            float angle = (float)Math.Acos((llX - cX) / a);
            if (MathUtil.AngleInsideRange(angle - theta, startAngle, sweepAngle))
            {
                float y = cY + b * (float)Math.Sin(angle);
                if (MathUtil.ValueOnOrInsideRange(y, llY, urY))
                    return true;
            }
            angle = (float)(-Math.Acos((llX - cX) / a));
            if (MathUtil.AngleInsideRange(angle - theta, startAngle, sweepAngle))
            {
                float y = cY + b * (float)Math.Sin(angle);
                if (MathUtil.ValueOnOrInsideRange(y, llY, urY))
                    return true;
            }
            angle = (float)Math.Acos((urX - cX) / a);
            if (MathUtil.AngleInsideRange(angle - theta, startAngle, sweepAngle))
            {
                float y = cY + b * (float)Math.Sin(angle);
                if (MathUtil.ValueOnOrInsideRange(y, llY, urY))
                    return true;
            }
            angle = (float)(-Math.Acos((urX - cX) / a));
            if (MathUtil.AngleInsideRange(angle - theta, startAngle, sweepAngle))
            {
                float y = cY + b * (float)Math.Sin(angle);
                if (MathUtil.ValueOnOrInsideRange(y, llY, urY))
                    return true;
            }

            // check x = cX + a * cos(angle) with y = llY, urY
            angle = (float)Math.Asin((llY - cY) / b);
            if (MathUtil.AngleInsideRange(angle - theta, startAngle, sweepAngle))
            {
                float x = cX + a * (float)Math.Cos(angle);
                if (MathUtil.ValueOnOrInsideRange(x, llX, urX))
                    return true;
            }
            angle = (float)(Math.PI - Math.Asin((llY - cY) / b));
            if (MathUtil.AngleInsideRange(angle - theta, startAngle, sweepAngle))
            {
                float x = cX + a * (float)Math.Cos(angle);
                if (MathUtil.ValueOnOrInsideRange(x, llX, urX))
                    return true;
            }
            angle = (float)Math.Asin((urY - cY) / b);
            if (MathUtil.AngleInsideRange(angle - theta, startAngle, sweepAngle))
            {
                float x = cX + a * (float)Math.Cos(angle);
                if (MathUtil.ValueOnOrInsideRange(x, llX, urX))
                    return true;
            }
            angle = (float)(Math.PI - Math.Asin((urY - cY) / b));
            if (MathUtil.AngleInsideRange(angle - theta, startAngle, sweepAngle))
            {
                float x = cX + a * (float)Math.Cos(angle);
                if (MathUtil.ValueOnOrInsideRange(x, llX, urX))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Tests whether a shape inside a rectangle.
        /// </summary>
        /// <param name="shape">The shape being tested, must be a IxtadorEllipticalArc.</param>
        /// <param name="rect">The rectangle being tested.</param>
        /// <returns>
        /// True if the shape is overlapped or within the rectangle.
        /// False if the shape is completely outside of the rectangle.
        /// </returns>
        public bool InsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;

            // Both corners of the arc's bounding box must lie within rect, inclusive on every
            // side. A box that only touches rect's edges still counts as inside.
            IxtadorRectangle bounding = new IxtadorRectangle();
            ellipticalArc.Boundary(bounding);

            bool insideTest =
                bounding.LowerLeftPoint.X >= rect.LowerLeftPoint.X &&
                bounding.LowerLeftPoint.X <= rect.UpperRightPoint.X &&
                bounding.LowerLeftPoint.Y >= rect.LowerLeftPoint.Y &&
                bounding.LowerLeftPoint.Y <= rect.UpperRightPoint.Y &&
                bounding.UpperRightPoint.X >= rect.LowerLeftPoint.X &&
                bounding.UpperRightPoint.X <= rect.UpperRightPoint.X &&
                bounding.UpperRightPoint.Y >= rect.LowerLeftPoint.Y &&
                bounding.UpperRightPoint.Y <= rect.UpperRightPoint.Y;

            return insideTest;
        }

        /// <summary>
        /// Tests to see whether a shape is overlapping, crossing, or inside a rectangle.
        /// </summary>
        /// <param name="shape">The shape being tested, must be a IxtadorEllipticalArc.</param>
        /// <param name="rect">The rectangle being tested.</param>
        /// <returns>
        /// True if the shape is overlapped or within the rectangle.
        /// False if the shape is completely outside of the rectangle.
        /// </returns>
        public bool CrossesOrInsideRectangle(IxtadorShape shape, IxtadorRectangle rect)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;
            // The cheaper bounding-box test runs first. The crossing test runs only when the box
            // is not fully inside.
            return ellipticalArc.InsideRectangle(rect) || ellipticalArc.CrossesRectangle(rect);
        }

        /// <summary>
        /// Provide a measure of the distance from a point to the edge of a shape.
        /// </summary>
        /// <param name="shape">The shape being tested, must be a IxtadorEllipticalArc.</param>
        /// <param name="point">The point being tested.</param>
        /// <returns>
        /// A float value represents the shortest distance from the point to the edge of the shape.
        /// </returns>
        public float ShortestDistanceFromPoint(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;

            float shortestDistance = 0;

            // The direction to the point is compared with the sweep measured from the
            // axis-adjusted start. When it falls inside, the nearest point lies on the curve along
            // that ray.
            float directionAngle = ellipticalArc.CenterPoint.DirectionAngleTo(point);

            if (MathUtil.AngleInsideRange(
                directionAngle, ellipticalArc.StartAngle + ellipticalArc.AxisAngle, ellipticalArc.SweepAngle))
            {
                // This treats the shape as a circle of radius MajorLength. The distance is
                // |distance to center - radius|, so a point 13 from the center of a radius-10 arc
                // gives 3.
                shortestDistance =
                    (float) Math.Abs(ellipticalArc.CenterPoint.DistanceTo(point) - ellipticalArc.MajorLength);
            }
            else
            {
                // When the direction falls outside the sweep, the nearest point is one of the two
                // endpoints.
                float startPointDistance = (float)(point.DistanceTo(
                     (float)(ellipticalArc.CenterPoint.X + ellipticalArc.MajorLength * Math.Cos(
                     ellipticalArc.StartAngle + ellipticalArc.AxisAngle)),
                     (float)(ellipticalArc.CenterPoint.Y + ellipticalArc.MajorLength * Math.Sin(
                     ellipticalArc.StartAngle + ellipticalArc.AxisAngle))));

                float endPointDistance = (float)(point.DistanceTo((float)
                     (ellipticalArc.CenterPoint.X + ellipticalArc.MajorLength * Math.Cos(
                     ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle)),
                     (float)(ellipticalArc.CenterPoint.Y + ellipticalArc.MajorLength * Math.Sin(
                     ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle))));

                shortestDistance = startPointDistance > endPointDistance ? endPointDistance : startPointDistance;
            }

            return shortestDistance;
        }

        /// <summary>
        /// Find the closest point of a shape to the test point.
        /// </summary>
        /// <param name="shape">The shape being tested, must be a IxtadorEllipticalArc.</param>
        /// <param name="point">The point being tested.</param>
        /// <returns>A IxtadorPoint represents the closest point</returns>
        public IxtadorPoint ClosestPointTo(IxtadorShape shape, IxtadorPoint point)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;

            IxtadorPoint result = new IxtadorPoint();
            float startAngle = ellipticalArc.StartAngle + ellipticalArc.AxisAngle;
            float endAngle = ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle;
            float directionAngle = ellipticalArc.CenterPoint.DirectionAngleTo(point);
            // The range test handles negative sweeps, where endAngle < startAngle, and directions
            // that differ by a full turn.
            if (MathUtil.AngleInsideRange(directionAngle, startAngle, ellipticalArc.SweepAngle))
            {
                result.Copy(
                    (float)(ellipticalArc.CenterPoint.X + ellipticalArc.MajorLength * Math.Cos(directionAngle)),
                    (float)(ellipticalArc.CenterPoint.Y + ellipticalArc.MajorLength * Math.Sin(directionAngle)));
            }
            else
            {
                IxtadorPoint startPoint = new IxtadorPoint(
                    (float)(ellipticalArc.CenterPoint.X + ellipticalArc.MajorLength * Math.Cos(startAngle)),
                    (float)(ellipticalArc.CenterPoint.Y + ellipticalArc.MajorLength * Math.Sin(startAngle)));

                IxtadorPoint endPoint = new IxtadorPoint(
                    (float)(ellipticalArc.CenterPoint.X + ellipticalArc.MajorLength * Math.Cos(endAngle)),
                    (float)(ellipticalArc.CenterPoint.Y + ellipticalArc.MajorLength * Math.Sin(endAngle)));

                float startDistance = point.DistanceTo(startPoint);
                float endDistance = point.DistanceTo(endPoint);

                // On a tie, the end point is returned.
                if (startDistance < endDistance)
                {
                    result = startPoint.Clone();
                }
                else
                {
                    result = endPoint.Clone();
                }
            }

            return result;
        }

        /// <summary>
        /// Calculate the boundary minimum x value of a shape.
        /// </summary>
        /// <param name="shape">The shape for which boundary minimum x is calculated,
        /// must be a IxtadorEllipticalArc.</param>
        /// <param name="minimumX">The boundary minimum x output value.</param>
        /// <returns>True if is successfully operated.</returns>
        public bool BoundaryMinimumX(IxtadorShape shape, ref float minimumX)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;
            float a = ellipticalArc.MajorLength;
            float b = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;

            // for starting point:
            // x = cX + a * cos(alpha) * cos(beta) - b * sin(alpha) * sin(beta)
            double x1 = ellipticalArc.CenterPoint.X + a * Math.Cos(ellipticalArc.StartAngle) *
            Math.Cos(ellipticalArc.AxisAngle) - b * Math.Sin(ellipticalArc.StartAngle) *
            Math.Sin(ellipticalArc.AxisAngle);

            // for end point:
            double x2 = ellipticalArc.CenterPoint.X + a * Math.Cos(
            ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Cos(ellipticalArc.AxisAngle) -
            b * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Sin(ellipticalArc.AxisAngle);

            // This starts from the two endpoints. Interior extremes are merged in only when their
            // parameter lies within the sweep.
            minimumX = (float)Math.Min(x1, x2);

            // for the first mini: when involves angle: -Arctan (b.sin (theta) / (a * cos (theta)));
            double theta1 = Math.Atan2(-b * Math.Sin(ellipticalArc.AxisAngle), a * Math.Cos(ellipticalArc.AxisAngle));
            float minX;
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                minX = (float)(ellipticalArc.CenterPoint.X + a * Math.Cos(theta1) *
                Math.Cos(ellipticalArc.AxisAngle) -
                b * Math.Sin(theta1) * Math.Sin(ellipticalArc.AxisAngle));
                minimumX = Math.Min(minimumX, minX);
            }

            // for the second mini: when involves angle: Pi - Arctan (b.sin (theta) / (a * cos (theta)));
            theta1 = (theta1 + Math.PI * 3) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                minX = (float)(ellipticalArc.CenterPoint.X + a * Math.Cos(theta1) *
                Math.Cos(ellipticalArc.AxisAngle) -
                b * Math.Sin(theta1) * Math.Sin(ellipticalArc.AxisAngle));
                minimumX = Math.Min(minimumX, minX);
            }

            return true;
        }

        /// <summary>
        /// Calculate the boundary minimum y value of a shape.
        /// </summary>
        /// <param name="shape">The shape for which boundary minimum y is calculated,
        /// must be a IxtadorEllipticalArc.</param>
        /// <param name="minimumY">The boundary minimum y output value.</param>
        /// <returns>True if is successfully operated.</returns>
        public bool BoundaryMinimumY(IxtadorShape shape, ref float minimumY)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;

            float a = ellipticalArc.MajorLength;
            float b = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;
            // for starting point:
            // y = cY + a * cos(alpha) * sin(beta) + b * sin(alpha) * cos(beta)
            double y1 = ellipticalArc.CenterPoint.Y + a * Math.Cos(ellipticalArc.StartAngle) *
                Math.Sin(ellipticalArc.AxisAngle) + b * Math.Sin(ellipticalArc.StartAngle) *
                Math.Cos(ellipticalArc.AxisAngle);

            // for end point:
            double y2 = ellipticalArc.CenterPoint.Y + a * Math.Cos(
            ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Sin(ellipticalArc.AxisAngle) +
            b * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Cos(ellipticalArc.AxisAngle);

            minimumY = (float)Math.Min(y1, y2);

            // for the first max: when involves angle: Arctan (b.cos (theta) / (a * sin (theta)));
            double theta1 = Math.Atan2(b * Math.Cos(ellipticalArc.AxisAngle), a * Math.Sin(ellipticalArc.AxisAngle));
            float minY;
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                minY = (float)(ellipticalArc.CenterPoint.Y + a * Math.Cos(theta1) *
                Math.Sin(ellipticalArc.AxisAngle) +
                b * Math.Sin(theta1) * Math.Cos(ellipticalArc.AxisAngle));
                minimumY = Math.Min(minimumY, minY);
            }

            // for second mini: when involves angle: Pi - Arctan (b.cos (theta) / (a * sin (theta)));
            theta1 = (theta1 + Math.PI * 3) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                minY = (float)(ellipticalArc.CenterPoint.Y + a * Math.Cos(theta1) *
                Math.Sin(ellipticalArc.AxisAngle) +
                b * Math.Sin(theta1) * Math.Cos(ellipticalArc.AxisAngle));
                minimumY = Math.Min(minimumY, minY);
            }

            return true;
        }

        /// <summary>
        /// Calculate the boundary maximum x value of a shape.
        /// </summary>
        /// <param name="shape">The shape for which boundary maximum x is calculated,
        /// must be a IxtadorEllipticalArc.</param>
        /// <param name="maximumX">The boundary maximum x output value.</param>
        /// <returns>True if is successfully operated.</returns>
        public bool BoundaryMaximumX(IxtadorShape shape, ref float maximumX)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;
            float a = ellipticalArc.MajorLength;
            float b = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;
            // for starting point:
            // x = cX + a * cos(alpha) * cos(beta) - b * sin(alpha) * sin(beta)
            double x1 = ellipticalArc.CenterPoint.X + a * Math.Cos(ellipticalArc.StartAngle) *
            Math.Cos(ellipticalArc.AxisAngle) - b * Math.Sin(ellipticalArc.StartAngle) *
            Math.Sin(ellipticalArc.AxisAngle);

            // for end point:
            double x2 = ellipticalArc.CenterPoint.X + a * Math.Cos(
            ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Cos(ellipticalArc.AxisAngle) -
            b * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Sin(ellipticalArc.AxisAngle);

            maximumX = (float)Math.Max(x1, x2);

            // for the first mini: when involves angle: -Arctan (b.sin (theta) / (a * cos (theta)));
            double theta1 = Math.Atan2(-b * Math.Sin(ellipticalArc.AxisAngle), a * Math.Cos(ellipticalArc.AxisAngle));
            float maxX;
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                maxX = (float)(ellipticalArc.CenterPoint.X + a * Math.Cos(theta1) *
                Math.Cos(ellipticalArc.AxisAngle) -
                b * Math.Sin(theta1) * Math.Sin(ellipticalArc.AxisAngle));
                maximumX = Math.Max(maximumX, maxX);
            }

            // for the second mini: when involves angle: Pi - Arctan (b.sin (theta) / (a * cos (theta)));
            theta1 = (theta1 + Math.PI * 3) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                maxX = (float)(ellipticalArc.CenterPoint.X + a * Math.Cos(theta1) *
                Math.Cos(ellipticalArc.AxisAngle) -
                b * Math.Sin(theta1) * Math.Sin(ellipticalArc.AxisAngle));
                maximumX = Math.Max(maximumX, maxX);
            }

            return true;
        }

        /// <summary>
        /// Calculate the boundary maximum y value of a shape.
        /// </summary>
        /// <param name="shape">The shape for which boundary maximum y is calculated,
        /// must be a IxtadorEllipticalArc.</param>
        /// <param name="maximumY">The boundary maximum y output value.</param>
        /// <returns>True if is successfully operated.</returns>
        public bool BoundaryMaximumY(IxtadorShape shape, ref float maximumY)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;

            float a = ellipticalArc.MajorLength;
            float b = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;
            // for starting point:
            // y = cY + a * cos(alpha) * sin(beta) + b * sin(alpha) * cos(beta)
            double y1 = ellipticalArc.CenterPoint.Y + a * Math.Cos(ellipticalArc.StartAngle) *
                Math.Sin(ellipticalArc.AxisAngle) + b * Math.Sin(ellipticalArc.StartAngle) *
                Math.Cos(ellipticalArc.AxisAngle);

            // for end point:
            double y2 = ellipticalArc.CenterPoint.Y + a * Math.Cos(
            ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Sin(ellipticalArc.AxisAngle) +
            b * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Cos(ellipticalArc.AxisAngle);

            maximumY = (float)Math.Max(y1, y2);

            // for the first max: when involves angle: Arctan (b.cos (theta) / (a * sin (theta)));
            double theta1 = Math.Atan2(b * Math.Cos(ellipticalArc.AxisAngle), a * Math.Sin(ellipticalArc.AxisAngle));
            float maxY;
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                maxY = (float)(ellipticalArc.CenterPoint.Y + a * Math.Cos(theta1) *
                Math.Sin(ellipticalArc.AxisAngle) +
                b * Math.Sin(theta1) * Math.Cos(ellipticalArc.AxisAngle));
                maximumY = Math.Max(maximumY, maxY);
            }

            // for second mini: when involves angle: Pi - Arctan (b.cos (theta) / (a * sin (theta)));
            theta1 = (theta1 + Math.PI * 3) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                maxY = (float)(ellipticalArc.CenterPoint.Y + a * Math.Cos(theta1) *
                Math.Sin(ellipticalArc.AxisAngle) +
                b * Math.Sin(theta1) * Math.Cos(ellipticalArc.AxisAngle));
                maximumY = Math.Max(maximumY, maxY);
            }

            return true;
        }

        /// <summary>
        /// Calculate the boundary lower left corner of a shape.
        /// </summary>
        /// <param name="shape">The shape for which boundary lower left corner is calculated,
        /// must be a IxtadorEllipticalArc.</param>
        /// <param name="lowerLeftCorner">The boundary lower left corner output value.</param>
        /// <returns>True if is successfully operated.</returns>
        public bool BoundaryLowerLeftCorner(IxtadorShape shape, IxtadorPoint lowerLeftCorner)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;
            float a = ellipticalArc.MajorLength;
            float b = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;
            // for starting point:
            // x = cX + a * cos(alpha) * cos(beta) - b * sin(alpha) * sin(beta)
            // y = cY + a * cos(alpha) * sin(beta) + b * sin(alpha) * cos(beta)
            double x1 = ellipticalArc.CenterPoint.X + a * Math.Cos(ellipticalArc.StartAngle) *
            Math.Cos(ellipticalArc.AxisAngle) - b * Math.Sin(ellipticalArc.StartAngle) *
            Math.Sin(ellipticalArc.AxisAngle);
            double y1 = ellipticalArc.CenterPoint.Y + a * Math.Cos(ellipticalArc.StartAngle) *
            Math.Sin(ellipticalArc.AxisAngle) + b * Math.Sin(ellipticalArc.StartAngle) *
            Math.Cos(ellipticalArc.AxisAngle);

            // for end point:
            double x2 = ellipticalArc.CenterPoint.X + a * Math.Cos(
            ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Cos(ellipticalArc.AxisAngle) -
            b * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
            Math.Sin(ellipticalArc.AxisAngle);
            double y2 = ellipticalArc.CenterPoint.Y + a * Math.Cos(
            ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Sin(ellipticalArc.AxisAngle) +
            b * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Cos(ellipticalArc.AxisAngle);

            // The corner starts from the endpoint values. Each coordinate is then lowered
            // independently by whichever extremes fall inside the sweep.
            lowerLeftCorner.X = (float)Math.Min(x1, x2);
            lowerLeftCorner.Y = (float)Math.Min(y1, y2);

            // for the first max: when involves angle: Arctan (b.cos (theta) / (a * sin (theta)));
            double theta1 = Math.Atan2(b * Math.Cos(ellipticalArc.AxisAngle), a * Math.Sin(ellipticalArc.AxisAngle));
            float minY;
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                minY = (float)(ellipticalArc.CenterPoint.Y + a * Math.Cos(theta1) *
                Math.Sin(ellipticalArc.AxisAngle) +
                b * Math.Sin(theta1) * Math.Cos(ellipticalArc.AxisAngle));
                lowerLeftCorner.Y = Math.Min(lowerLeftCorner.Y, minY);
            }

            // for second mini: when involves angle: Pi - Arctan (b.cos (theta) / (a * sin (theta)));
            theta1 = (theta1 + Math.PI * 3) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                minY = (float)(ellipticalArc.CenterPoint.Y + a * Math.Cos(theta1) *
                Math.Sin(ellipticalArc.AxisAngle) +
                b * Math.Sin(theta1) * Math.Cos(ellipticalArc.AxisAngle));
                lowerLeftCorner.Y = Math.Min(lowerLeftCorner.Y, minY);
            }

            // for the first mini: when involves angle: -Arctan (b.sin (theta) / (a * cos (theta)));
            theta1 = Math.Atan2(-b * Math.Sin(ellipticalArc.AxisAngle), a * Math.Cos(ellipticalArc.AxisAngle));
            float minX;
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                minX = (float)(ellipticalArc.CenterPoint.X + a * Math.Cos(theta1) *
                Math.Cos(ellipticalArc.AxisAngle) -
                b * Math.Sin(theta1) * Math.Sin(ellipticalArc.AxisAngle));
                lowerLeftCorner.X = Math.Min(lowerLeftCorner.X, minX);
            }

            // for the second mini: when involves angle: Pi - Arctan (b.sin (theta) / (a * cos (theta)));
            theta1 = (theta1 + Math.PI * 3) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                minX = (float)(ellipticalArc.CenterPoint.X + a * Math.Cos(theta1) *
                Math.Cos(ellipticalArc.AxisAngle) -
                b * Math.Sin(theta1) * Math.Sin(ellipticalArc.AxisAngle));
                lowerLeftCorner.X = Math.Min(lowerLeftCorner.X, minX);
            }

            return true;
        }
        /// <summary>
        /// Calculate the boundary upper right corner of a shape.
        /// </summary>
        /// <param name="shape">The shape for which boundary upper right corner is calculated,
        /// must be a IxtadorEllipticalArc.</param>
        /// <param name="upperRightCorner">The boundary upper right corner output value.</param>
        /// <returns>True if is successfully operated.</returns>
        public bool BoundaryUpperRightCorner(IxtadorShape shape, IxtadorPoint upperRightCorner)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;
            float a = ellipticalArc.MajorLength;
            float b = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;
            // for starting point:
            // x = cX + a * cos(alpha) * cos(beta) - b * sin(alpha) * sin(beta)
            // y = cY+ a * cos(alpha) * sin(beta) + b * sin(alpha) * cos(beta)
            double x1 = ellipticalArc.CenterPoint.X + a * Math.Cos(ellipticalArc.StartAngle) *
            Math.Cos(ellipticalArc.AxisAngle) - b * Math.Sin(ellipticalArc.StartAngle) *
            Math.Sin(ellipticalArc.AxisAngle);
            double y1 = ellipticalArc.CenterPoint.Y + a * Math.Cos(ellipticalArc.StartAngle) *
            Math.Sin(ellipticalArc.AxisAngle) + b * Math.Sin(ellipticalArc.StartAngle) *
            Math.Cos(ellipticalArc.AxisAngle);

            // for end point:
            double x2 = ellipticalArc.CenterPoint.X + a * Math.Cos(
            ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Cos(ellipticalArc.AxisAngle) -
            b * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Sin(ellipticalArc.AxisAngle);
            double y2 = ellipticalArc.CenterPoint.Y + a * Math.Cos(
            ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Sin(ellipticalArc.AxisAngle) +
            b * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * Math.Cos(ellipticalArc.AxisAngle);

            // The corner starts from the endpoint values. Each coordinate is then raised
            // independently by whichever extremes fall inside the sweep.
            upperRightCorner.X = (float)Math.Max(x1, x2);
            upperRightCorner.Y = (float)Math.Max(y1, y2);

            // for the first max: when involves angle: Arctan (b.cos (theta) / (a * sin (theta)));
            double theta1 = Math.Atan2(b * Math.Cos(ellipticalArc.AxisAngle), a * Math.Sin(ellipticalArc.AxisAngle));
            float maxY;
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                maxY = (float)(ellipticalArc.CenterPoint.Y + a * Math.Cos(theta1) *
                Math.Sin(ellipticalArc.AxisAngle) +
                b * Math.Sin(theta1) * Math.Cos(ellipticalArc.AxisAngle));
                upperRightCorner.Y = Math.Max(upperRightCorner.Y, maxY);
            }

            // for second mini: when involves angle: Pi - Arctan (b.cos (theta) / (a * sin (theta)));
            theta1 = (theta1 + Math.PI * 3) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                maxY = (float)(ellipticalArc.CenterPoint.Y + a * Math.Cos(theta1) *
                Math.Sin(ellipticalArc.AxisAngle) +
                b * Math.Sin(theta1) * Math.Cos(ellipticalArc.AxisAngle));
                upperRightCorner.Y = Math.Max(upperRightCorner.Y, maxY);
            }

            // for the first mini: when involves angle: -Arctan (b.sin (theta) / (a * cos (theta)));
            theta1 = Math.Atan2(-b * Math.Sin(ellipticalArc.AxisAngle), a * Math.Cos(ellipticalArc.AxisAngle));
            float maxX;
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                maxX = (float)(ellipticalArc.CenterPoint.X + a * Math.Cos(theta1) *
                Math.Cos(ellipticalArc.AxisAngle) -
                b * Math.Sin(theta1) * Math.Sin(ellipticalArc.AxisAngle));
                upperRightCorner.X = Math.Max(upperRightCorner.X, maxX);
            }

            // for the second mini: when involves angle: Pi - Arctan (b.sin (theta) / (a * cos (theta)));
            theta1 = (theta1 + Math.PI * 3) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                maxX = (float)(ellipticalArc.CenterPoint.X + a * Math.Cos(theta1) *
                Math.Cos(ellipticalArc.AxisAngle) -
                b * Math.Sin(theta1) * Math.Sin(ellipticalArc.AxisAngle));
                upperRightCorner.X = Math.Max(upperRightCorner.X, maxX);
            }

            return true;
        }

        /// <summary>
        /// Calculate the boundary of a shape as a rectangle.
        /// </summary>
        /// <param name="shape">The shape for which boundary is calculated,
        /// must be a IxtadorEllipticalArc.</param>
        /// <param name="shapeBoundary">The rectangular boundary output value.</param>
        /// <returns>True if is successfully operated.</returns>
        public bool Boundary(IxtadorShape shape, IxtadorRectangle shapeBoundary)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;

            float a = ellipticalArc.MajorLength;
            float b = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;
            // for starting point:
            double x1 = ellipticalArc.CenterPoint.X + a * Math.Cos(
                ellipticalArc.StartAngle + ellipticalArc.AxisAngle);
            double y1 = ellipticalArc.CenterPoint.Y + b * Math.Sin(
                ellipticalArc.StartAngle + ellipticalArc.AxisAngle);

            // for end point:
            double x2 = ellipticalArc.CenterPoint.X + a * Math.Cos(
                ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle);
            double y2 = ellipticalArc.CenterPoint.Y + b * Math.Sin(
                ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle);

            shapeBoundary.LowerLeftPoint.X = (float)Math.Min(x1, x2);
            shapeBoundary.LowerLeftPoint.Y = (float)Math.Min(y1, y2);
            shapeBoundary.UpperRightPoint.X = (float)Math.Max(x1, x2);
            shapeBoundary.UpperRightPoint.Y = (float)Math.Max(y1, y2);

            // for the first max: when involves angle: Arctan (b.cos (theta) / (a * sin (theta)));
            double theta1 = Math.Atan2(b * Math.Cos(ellipticalArc.AxisAngle), a * Math.Sin(ellipticalArc.AxisAngle));
            float maxY;
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                maxY = (float)(ellipticalArc.CenterPoint.Y + a * Math.Cos(theta1) *
                Math.Sin(ellipticalArc.AxisAngle) +
                b * Math.Sin(theta1) * Math.Cos(ellipticalArc.AxisAngle));
                // Each extreme updates both the lower and upper bound, because an interior extreme
                // may be either the minimum or the maximum.
                shapeBoundary.LowerLeftPoint.Y = Math.Min(shapeBoundary.LowerLeftPoint.Y, maxY);
                shapeBoundary.UpperRightPoint.Y = Math.Max(shapeBoundary.UpperRightPoint.Y, maxY);
            }

            // for second mini: when involves angle: Pi - Arctan (b.cos (theta) / (a * sin (theta)));
            theta1 = (theta1 + Math.PI * 3) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                maxY = (float)(ellipticalArc.CenterPoint.Y + a * Math.Cos(theta1) *
                Math.Sin(ellipticalArc.AxisAngle) +
                b * Math.Sin(theta1) * Math.Cos(ellipticalArc.AxisAngle));
                shapeBoundary.LowerLeftPoint.Y = Math.Min(shapeBoundary.LowerLeftPoint.Y, maxY);
                shapeBoundary.UpperRightPoint.Y = Math.Max(shapeBoundary.UpperRightPoint.Y, maxY);
            }

            // for the first mini: when involves angle: -Arctan (b.sin (theta) / (a * cos (theta)));
            theta1 = Math.Atan2(-b * Math.Sin(ellipticalArc.AxisAngle), a * Math.Cos(ellipticalArc.AxisAngle));
            float maxX;
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                maxX = (float)(ellipticalArc.CenterPoint.X + a * Math.Cos(theta1) *
                Math.Cos(ellipticalArc.AxisAngle) -
                b * Math.Sin(theta1) * Math.Sin(ellipticalArc.AxisAngle));
                shapeBoundary.LowerLeftPoint.X = Math.Min(shapeBoundary.LowerLeftPoint.X, maxX);
                shapeBoundary.UpperRightPoint.X = Math.Max(shapeBoundary.UpperRightPoint.X, maxX);
            }

            // for the second mini: when involves angle: Pi - Arctan (b.sin (theta) / (a * cos (theta)));
            theta1 = (theta1 + Math.PI * 3) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                maxX = (float)(ellipticalArc.CenterPoint.X + a * Math.Cos(theta1) *
                Math.Cos(ellipticalArc.AxisAngle) -
                b * Math.Sin(theta1) * Math.Sin(ellipticalArc.AxisAngle));
                shapeBoundary.LowerLeftPoint.X = Math.Min(shapeBoundary.LowerLeftPoint.X, maxX);
                shapeBoundary.UpperRightPoint.X = Math.Max(shapeBoundary.UpperRightPoint.X, maxX);
            }

            return true;
        }

        /// <summary>
        /// Provide a measure of the width of a shape.
        /// </summary>
        /// <param name="shape">The shape which width is measured, must be a IxtadorEllipticalArc.</param>
        /// <param name="width">The width of the shape.</param>
        /// <returns>True if is successfully operated.</returns>
        public bool BoundaryWidth(IxtadorShape shape, ref float width)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;

            float a = ellipticalArc.MajorLength;
            float b = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;
            // for starting point:
            double x1 = ellipticalArc.CenterPoint.X + a * Math.Cos(
                ellipticalArc.StartAngle + ellipticalArc.AxisAngle);

            // for end point:
            double x2 = ellipticalArc.CenterPoint.X + a * Math.Cos(
                ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle);

            // Width is the span between the smallest and largest x among the endpoints and any x
            // extremes in the sweep, so it is never negative.
            float minX = (float)Math.Min(x1, x2);
            float maxX = (float)Math.Max(x1, x2);

            // for the first mini: when involves angle: -Arctan (b.sin (theta) / (a * cos (theta)));
            double theta1 = Math.Atan2(-b * Math.Sin(ellipticalArc.AxisAngle), a * Math.Cos(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float destX = (float)(ellipticalArc.CenterPoint.X + a * Math.Cos(theta1) *
                Math.Cos(ellipticalArc.AxisAngle) -
                b * Math.Sin(theta1) * Math.Sin(ellipticalArc.AxisAngle));
                minX = Math.Min(minX, destX);
                maxX = Math.Max(maxX, destX);
            }

            // for the second mini: when involves angle: Pi - Arctan (b.sin (theta) / (a * cos (theta)));
            theta1 = (theta1 + Math.PI * 3) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange(
                (float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float destX = (float)(ellipticalArc.CenterPoint.X + a * Math.Cos(theta1) *
                Math.Cos(ellipticalArc.AxisAngle) -
                b * Math.Sin(theta1) * Math.Sin(ellipticalArc.AxisAngle));
                minX = Math.Min(minX, destX);
                maxX = Math.Max(maxX, destX);
            }

            width = maxX - minX;

            return true;
        }

        /// <summary>
        /// Provide a measure of the height of a shape.
        /// </summary>
        /// <param name="shape">The shape which height is measured, must be a IxtadorEllipticalArc.</param>
        /// <param name="height">The height of the shape.</param>
        /// <returns>True if is successfully operated.</returns>
        public bool BoundaryHeight(IxtadorShape shape, ref float height)
        {
            IxtadorEllipticalArc ellipticalArc = (IxtadorEllipticalArc)shape;

            float a = ellipticalArc.MajorLength;
            float b = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;
            // for starting point:
            double y1 = ellipticalArc.CenterPoint.Y + b * Math.Sin(
                ellipticalArc.StartAngle + ellipticalArc.AxisAngle);

            // for end point:
            double y2 = ellipticalArc.CenterPoint.Y + b * Math.Sin(
                ellipticalArc.StartAngle + ellipticalArc.AxisAngle + ellipticalArc.SweepAngle);

            // Height is the span between the smallest and largest y among the endpoints and any y
            // extremes in the sweep, so it is never negative.
            float minY = (float)Math.Min(y1, y2);
            float maxY = (float)Math.Max(y1, y2);

            // for the first max: when involves angle: Arctan (b.cos (theta) / (a * sin (theta)));
            double theta1 = Math.Atan2(b * Math.Cos(ellipticalArc.AxisAngle), a * Math.Sin(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange
                ((float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float destY = (float)(ellipticalArc.CenterPoint.Y + a * Math.Cos(theta1) *
                Math.Sin(ellipticalArc.AxisAngle) +
                b * Math.Sin(theta1) * Math.Cos(ellipticalArc.AxisAngle));
                minY = Math.Min(minY, destY);
                maxY = Math.Max(maxY, destY);
            }

            // for second mini: when involves angle: Pi - Arctan (b.cos (theta) / (a * sin (theta)));
            theta1 = (theta1 + Math.PI * 3) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange
                ((float)theta1, ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float destY = (float)(ellipticalArc.CenterPoint.Y + a * Math.Cos(theta1) *
                Math.Sin(ellipticalArc.AxisAngle) +
                b * Math.Sin(theta1) * Math.Cos(ellipticalArc.AxisAngle));
                minY = Math.Min(minY, destY);
                maxY = Math.Max(maxY, destY);
            }

            height = maxY - minY;
            return true;
        }
        #endregion
    }
}
