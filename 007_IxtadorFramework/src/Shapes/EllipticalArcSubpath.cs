using System;
using System.IO;
using Ixtador.Framework.Graphics;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador;

namespace Ixtador.Framework.Shapes
{
    /// <summary>
    /// Represents an elliptical arc subpath.
    /// </summary>
    /// <remarks><para>An elliptical arc is an arc of an ellipse. It has a user defined starting angle 
    /// in addition to the user defined end point.</para></remarks>
    [Serializable]
    public class EllipticalArcSubpath : Subpath
    {
        /// <summary>
        /// Constructs the elliptical  arc subpath.
        /// </summary>
        public EllipticalArcSubpath()
            : base()
        {
            this.SubpathType = SubpathType.EllipticalArc;
            endPoint = new IxtadorPoint();
        }

        /// <summary>
        /// Constructs the elliptical arc subpath.
        /// </summary>
        /// <param name="startAngle"></param>
        /// <param name="sweepAngle"></param>
        /// <param name="center"></param>
        /// <param name="arcAxisAngle"></param>
        /// <param name="majorLength"></param>
        /// <param name="ratioMinorMajor"></param>
        public EllipticalArcSubpath(float startAngle, float sweepAngle, IxtadorPoint center, float arcAxisAngle, float majorLength, float ratioMinorMajor)
        {
            this.SubpathType = SubpathType.EllipticalArc;
            a = majorLength;
            b = ratioMinorMajor * majorLength;
            axisAngle = arcAxisAngle;
            endPoint = new IxtadorPoint();
            float sum = startAngle + sweepAngle;
            endPoint.X = (float)(a * Math.Cos(sum) * Math.Cos(axisAngle) - b * Math.Sin(sum) * Math.Sin(axisAngle) + center.X);
            endPoint.Y = (float)(a * Math.Cos(sum) * Math.Sin(axisAngle) + b * Math.Sin(sum) * Math.Cos(axisAngle) + center.Y);
            if (sweepAngle > 0)
            {
                sweepPositive = true;
            }
            else
            {
                sweepPositive = false;
            }
            if (Math.Abs(sweepAngle) > Math.PI)
            {
                largeArc = true;
            }
            else
            {
                largeArc = false;
            }

        }
        /// <summary>
        /// Get or set the end point
        /// </summary>
        public IxtadorPoint EndPoint
        {
            get { return endPoint; }
            set { endPoint = value; }
        }

        private float axisAngle;	// angle to x-axis of the ellipse.
        private IxtadorPoint endPoint; // end point of the ellipse.
        private float a, b; // major and minor axis lenght.
        private bool largeArc; // a flag for larg arc.
        private bool sweepPositive; // a flag for positive sweep.


        /// <summary>
        /// Converts the endpoint form of the arc (start, end, radii, axis angle, large-arc and
        /// sweep flags) into a center-and-angles arc shape. It follows the usual SVG
        /// endpoint-to-center steps: halve and rotate the chord, scale up radii that are too small,
        /// find the center, then measure the start and sweep angles on the unit circle.
        /// </summary>
        private IxtadorShape GSIPTOGSIELLSP(IxtadorPoint start)
        {
            IxtadorShape res = null;
            double cx, cy, theta1, theta2;
            theta1 = 0;
            theta2 = 0;

            // Half of the chord from the end point to the start, before rotating it into the
            // ellipse's own axes.
            double x1p = (start.X - endPoint.X) / 2;
            double y1p = (start.Y - endPoint.Y) / 2;

            double x11p = (x1p) * Math.Cos(axisAngle) + y1p * Math.Sin(axisAngle);
            double y11p = -x1p * Math.Sin(axisAngle) + y1p * Math.Cos(axisAngle);

            double rx = a;
            double ry = b;

            // A start equal to the end point gives no chord to fit, so a zero-sweep arc is
            // centered on the start point. With a zero major length, ry / rx gives NaN here.
            if ((x1p == 0) && (y1p == 0))
            {
                IxtadorEllipticalArc ea = (IxtadorEllipticalArc)(ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc));
                ea.Manipulator = ShapeFactory.GetManipulator(Manipulator.IxtadorManipulatorType.EllipticalArc);
                ea.CenterPoint.Copy(start);
                ea.StartAngle = (float)theta1;
                ea.SweepAngle = (float)theta2;
                ea.MajorLength = (float)rx;
                ea.RatioMinorMajor = (float)(ry / rx);
                ea.AxisAngle = axisAngle;
                res = ea;
            }
            else if (a == 0 || b == 0)
            {
                IxtadorPolyline line = (IxtadorPolyline)(ShapeFactory.CreateShape(IxtadorShapeType.Polyline));
                line.Vertices.Add(start.Clone());
                line.Vertices.Add(endPoint.Clone());
                // The end vertex takes the start's Z so the line lies flat at one height.
                line.Vertices[1].Z = start.Z;
                res = line;
            }
            else
            {
                IxtadorEllipticalArc ea = (IxtadorEllipticalArc)(ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc));
                ea.Manipulator = ShapeFactory.GetManipulator(Manipulator.IxtadorManipulatorType.EllipticalArc);
                // This stores the absolute values back into the fields, so the subpath itself
                // loses any negative radius sign from here on.
                a = Math.Abs(a);
                b = Math.Abs(b);

                // A lambda above 1 means the ellipse is too small to reach both ends. Scaling both
                // radii by sqrt(lambda) keeps the ratio and makes the chord fit exactly. For
                // example, lambda = 4 doubles rx and ry.
                double lambda = (x11p * x11p) / (a * a) + (y11p * y11p) / (b * b);
                if (lambda > 1)
                {
                    rx = Math.Sqrt(lambda) * a;
                    ry = Math.Sqrt(lambda) * b;
                }

                int cf;

                cf = 1;

                double rx2 = rx * rx;
                double ry2 = ry * ry;
                // The Abs keeps rounding from giving the square root a tiny negative value when
                // the radii were just scaled to fit. For an exact fit the numerator is zero and
                // the center falls on the chord midpoint.
                double toSqrt = Math.Sqrt(Math.Abs((rx2 * ry2 - rx2 * y11p * y11p - ry2 * x11p * x11p) / (rx2 * y11p * y11p + ry2 * x11p * x11p)));

                // Of the two centers that fit the chord, equal flags take the negated one. This
                // follows the SVG rule that picks a center by comparing the large-arc and sweep
                // flags.
                if (largeArc == sweepPositive)
                {
                    cx = -cf * toSqrt * (rx * y11p / ry);
                    cy = -cf * toSqrt * (-ry * x11p / rx);
                }
                else
                {
                    cx = cf * toSqrt * (rx * y11p / ry);
                    cy = cf * toSqrt * (-ry * x11p / rx);
                }


                // Rotates the center back by the axis angle and shifts it by the chord midpoint
                // into drawing coordinates.
                double x_s = cx * Math.Cos(axisAngle) - cy * Math.Sin(axisAngle) + (start.X + endPoint.X) / 2;
                double y_s = cx * Math.Sin(axisAngle) + cy * Math.Cos(axisAngle) + (start.Y + endPoint.Y) / 2;

                double InnerProduct = (x11p - cx) / rx;
                double Norm_vector1 = Math.Sqrt((x11p - cx) / rx * ((x11p - cx) / rx) + ((y11p - cy) / ry) * ((y11p - cy) / ry));
                // Only the sign is used, to choose the half-plane for Acos. Dividing by b rather
                // than ry leaves the sign unchanged because b is positive here.
                double sign = (y11p - cy) / b;

                if (sign > 0)
                {
                    theta1 = Math.Acos(InnerProduct / Norm_vector1);
                }
                else
                {
                    theta1 = -Math.Acos(InnerProduct / Norm_vector1);
                }

                double v = ((x11p - cx) / rx) * ((-x11p - cx) / rx) + ((y11p - cy) / ry) * ((-y11p - cy) / ry);
                double Norm_v = Math.Sqrt((-x11p - cx) / rx * ((-x11p - cx) / rx) + (-y11p - cy) / ry * ((-y11p - cy) / ry));

                double Norm_vector2 = Math.Sqrt((x11p - cx) / rx * ((x11p - cx) / rx) + (y11p - cy) / ry * ((y11p - cy) / ry));

                sign = ((x11p - cx) / rx) * ((-y11p - cy) / ry) - ((y11p - cy) / ry) * ((-x11p - cx) / rx);

                // Rounding can push the cosine slightly past ±1, which would make Acos return NaN,
                // so it is clamped.
                double cos = v / (Norm_v * Norm_vector2);
                if (cos > 1)
                {
                    cos = 1;
                }
                else if (cos < -1)
                {
                    cos = -1;
                }


                if (sign > 0)
                {
                    theta2 = Math.Acos(cos);
                }
                else
                {
                    theta2 = -Math.Acos(cos);
                }

                // The sweep is brought into [0, 2π] for a positive sweep and into [-2π, 0] for a
                // negative one, so its sign always matches the sweep flag.
                if (sweepPositive == true)
                {
                    while (theta2 < 0)
                    {
                        theta2 += 2 * Math.PI;
                    }
                    while (theta2 > 2 * Math.PI)
                    {
                        theta2 -= 2 * Math.PI;
                    }

                }
                else
                {
                    while (theta2 > 0)
                    {
                        theta2 -= 2 * Math.PI;
                    }
                    while (theta2 < -2 * Math.PI)
                    {
                        theta2 += 2 * Math.PI;
                    }
                }
                ea.StartAngle = (float)theta1;
                ea.SweepAngle = (float)theta2;

                ea.MajorLength = (float)rx;
                ea.RatioMinorMajor = (float)(ry / rx);
             
                ea.AxisAngle = axisAngle;
                ea.CenterPoint.X = (float)x_s;
                ea.CenterPoint.Y = (float)y_s;
		// These are exact float comparisons. Only a ratio of exactly 1 and a sweep of exactly
		// (float)2π pick the circle or full-ellipse manipulator; anything else stays an arc.
		if (ea.RatioMinorMajor == 1)
                {
                    if (ea.SweepAngle == (float)(2 * Math.PI))
                    {
                        ea.Manipulator = ShapeFactory.GetManipulator(Manipulator.IxtadorManipulatorType.Circle);
                    }
                    else
                    {
                        ea.Manipulator = ShapeFactory.GetManipulator(Manipulator.IxtadorManipulatorType.CircularArc);
                    }
                }
                else
                {
                    if (ea.SweepAngle == (float)(2 * Math.PI))
                    {
                        ea.Manipulator = ShapeFactory.GetManipulator(Manipulator.IxtadorManipulatorType.Ellipse);
                    }
                    else
                    {
                        ea.Manipulator = ShapeFactory.GetManipulator(Manipulator.IxtadorManipulatorType.EllipticalArc);
                    }

                }

                res = ea;
            }
            return res;
        }

        /// <summary>
        /// Rebuilds the endpoint form from a center-and-angles arc: the radii, the axis, the end
        /// point evaluated at start plus sweep, and both flags.
        /// </summary>
        private void GSIELLSPTOGSIPT(IxtadorEllipticalArc ea)
        {

            a = ea.MajorLength;
            b = ea.RatioMinorMajor * ea.MajorLength;
            axisAngle = ea.AxisAngle;
            endPoint = new IxtadorPoint();

            float sum = ea.StartAngle + ea.SweepAngle;

            endPoint.X = (float)(a * Math.Cos((double)sum) * Math.Cos((double)(axisAngle))
            - b * Math.Sin(sum) * Math.Sin(axisAngle) + ea.CenterPoint.X);
            endPoint.Y = (float)(a * Math.Cos((double)sum) * Math.Sin((double)(axisAngle))
            + b * Math.Sin(sum) * Math.Cos(axisAngle) + ea.CenterPoint.Y);


            if (ea.SweepAngle > 0)
            {
                sweepPositive = true;
            }
            else
            {
                sweepPositive = false;
            }

            // A sweep of exactly π counts as a small arc.
            if (Math.Abs(ea.SweepAngle) > Math.PI)
            {
                largeArc = true;
            }
            else
            {
                largeArc = false;
            }

        }
        /// <summary>
        /// Returns the coordinates of the end point of the subpath.
        /// </summary>
        public override IxtadorPoint SubpathEndPoint
        {
            get { return endPoint; }
        }
        /// <summary>
        /// Constructs a shape based upon it's descriptive data.
        /// </summary>
        /// <param name="startPoint">The starting point.</param>
        /// <returns>Returns the shape described by this subpath when it starts at the given point.</returns>
        public override IxtadorShape GetShape(IxtadorPoint startPoint)
        {
            // The result is a polyline for a degenerate arc, so only an arc shape has its center
            // raised to the start's Z.
            IxtadorShape ls = GSIPTOGSIELLSP(startPoint);
            if (ls.ShapeType == IxtadorShapeType.EllipticalArc)
            {
                IxtadorEllipticalArc ea = (IxtadorEllipticalArc)ls;
                ea.CenterPoint.Z = startPoint.Z;
            }
            return ls;
        }

        /// <summary>
        /// Returns the tangent direction at the end point
        /// </summary>
        /// <returns></returns>
        public override float GetTangentDirectionAtEndPoint(IxtadorPoint startPoint)
        {
            float dir = 0;
            // For a zero radius GetShape returns a polyline, whose direction runs from the start
            // to the end point.
            IxtadorShape shape = GetShape(startPoint);
            if (shape.ShapeType != IxtadorShapeType.EllipticalArc)
            {
                return (float)Math.Atan2(endPoint.Y - startPoint.Y, endPoint.X - startPoint.X);
            }
            IxtadorEllipticalArc ea = (IxtadorEllipticalArc)shape;
            float sum = ea.StartAngle + ea.SweepAngle;

            if (ea.SweepAngle > 0)
            {
                // The tangent direction on the unit-parameter ellipse is (-sin t, ratio·cos t).
                // Adding π reverses it for a clockwise sweep. Adding AxisAngle turns it from the
                // ellipse's axis into drawing coordinates.
                dir = (float)(Math.Atan2(ea.RatioMinorMajor * Math.Cos(sum), -Math.Sin(sum)) + ea.AxisAngle);
            }
            else
            {
                dir = (float)(Math.Atan2(ea.RatioMinorMajor * Math.Cos(sum), -Math.Sin(sum)) + Math.PI + ea.AxisAngle);
            }


            return dir;

        }
        /// <summary>
        /// Resets the subpath to match the shape's data.
        /// </summary>
        /// <param name="shape">The shape to set from.</param>
        /// <remarks>Only elliptical arc shapes are taken over; other shapes leave the subpath unchanged.</remarks>
        public override void SetShape(IxtadorShape shape)
        {
            IxtadorShape gs = shape;
            if (gs.ShapeType == IxtadorShapeType.EllipticalArc)
            {
                GSIELLSPTOGSIPT((IxtadorEllipticalArc)shape);
            }
        }
        /// <summary>
        /// Creates a deep clone.
        /// </summary>
        /// <returns>Returns a deep clone.</returns>
        public override Subpath Clone()
        {
            EllipticalArcSubpath rs = new EllipticalArcSubpath();
            rs.SubpathType = this.SubpathType;
            rs.a = a;
            rs.b = b;
            rs.axisAngle = axisAngle;
            rs.endPoint = endPoint.Clone();
            rs.largeArc = largeArc;
            rs.sweepPositive = sweepPositive;
            return rs;
        }
        /// <summary>
        /// Moves the shape the specified amount.
        /// </summary>
        /// <param name="dx">The horizontal amount to change.</param>
        /// <param name="dy">The vertical amount to change.</param>
        public override void Move(float dx, float dy)
        {
            // Only the end point moves. The start comes from the previous subpath, and the center
            // is recomputed from both ends in GetShape.
            endPoint.Move(dx, dy);
        }
        /// <summary>
        /// Rotates the shape the specified amount.
        /// </summary>
        /// <param name="angle">The amount to rotate.</param>
        public override void Rotate(float angle)
        {
            endPoint.Rotate(angle);
            axisAngle += angle;
        }
        /// <summary>
        /// Rotates the shape the specified amount around the reference point 
        /// </summary>
        /// <param name="angle">The amount to rotate.</param>
        /// <param name="refPoint">The point of rotation</param>
        public override void Rotate(float angle, IxtadorPoint refPoint)
        {
            endPoint.Rotate(angle, refPoint);
            axisAngle += angle;
        }
        /// <summary>
        /// Scales the shape the specified amount.
        /// </summary>
        /// <param name="scaleFactor">The amount to scale.</param>
        public override void Scale(float scaleFactor)
        {
            Scale(scaleFactor, scaleFactor);
        }
        /// <summary>
        /// Scales the shape the specified amount in the x and y axis.
        /// </summary>
        /// <param name="scaleX">The amount to scale in the x axis.</param>
        /// <param name="scaleY">The amount to scale in the y axis.</param>
        public override void Scale(float scaleX, float scaleY)
        {
            //  x(t)= a cos θ cos t − b sin θ sin t+h
            // y(t)= a cos θ sin t + b sin θ cos t+ k
            // ((xcosƟ+ ysin Ɵ) / a)^2 + ((xsinƟ – ycosƟ) / b)^2 = 1
            // f(x,y) = Ax^2 + By^2 + Cxy + Dx + Ey + F
            double a2 = a;
            double b2 = b;
            double theta = axisAngle;
            double A = b2 * b2 - (b2 * b2 + a2 * a2) * Math.Pow(Math.Cos(theta), 2);    // A
            double B = b2 * b2 - (b2 * b2 + a2 * a2) * Math.Pow(Math.Sin(theta), 2);    // B
            double C = a2 * b2 * Math.Sin(2 * theta);                                  // C
            double C4 = C * (Math.Pow(scaleX, 2.0) - Math.Pow(scaleY, 2.0));
            double C5 = A * Math.Pow(scaleX, 2.0) + B * Math.Pow(scaleY, 2.0);
            // When both terms are zero, as with a uniform scale on a circle, any angle works, so 0
            // is used to avoid 0/0.
            double phi12 = (C4 == 0 && C5 == 0) ? (0) : Math.Atan(C4 / C5) / 2;
            double ap = (a2 * Math.Cos(phi12) * Math.Cos(theta) - b2 * Math.Sin(phi12) * Math.Sin(theta)) * scaleX;
            double bp = (a2 * Math.Cos(phi12) * Math.Sin(theta) + b2 * Math.Sin(phi12) * Math.Cos(theta)) * scaleY;
            double nap = Math.Sqrt(ap * ap + bp * bp);
            double app = (a2 * Math.Cos(phi12 + Math.PI / 2) * Math.Cos(theta) - b2 * Math.Sin(phi12 + Math.PI / 2) * Math.Sin(theta)) * scaleX;
            double bpp = (a2 * Math.Cos(phi12 + Math.PI / 2) * Math.Sin(theta) + b2 * Math.Sin(phi12 + Math.PI / 2) * Math.Cos(theta)) * scaleY;
            double npp = Math.Sqrt(app * app + bpp * bpp);
            endPoint.Scale(scaleX, scaleY);
            // The new major and minor lengths are the lengths of the scaled radius vectors at
            // phi12 and phi12 + π/2. For a 10 by 5 ellipse at θ = 0 scaled by (2, 1), these give a
            // = 20 and b = 5.
            float ratioMinorMajor = (float)(npp / nap);
            axisAngle = (float)Math.Atan2(bp, ap);
            // A mirroring scale (one negative factor) reverses the direction of travel, so the
            // sweep flag flips.
            if ((scaleX * scaleY) < 0)
            {
                sweepPositive = !sweepPositive;
            }
            a = (float)nap;
            // This must run after a is assigned, because it uses the new major length.
            b = this.a * ratioMinorMajor;
        }

        /// <summary>
        /// Scales the shape the specified amount in the x and y axis around the reference point 
        /// </summary>
        /// <param name="scaleX">The amount to scale in the x axis.</param>
        /// <param name="scaleY">The amount to scale in the y axis.</param>
        /// <param name="refPoint">The point of the scaling</param>
        public override void Scale(float scaleX, float scaleY, IxtadorPoint refPoint)
        {
            //  x(t)= a cos θ cos t − b sin θ sin t+h
            // y(t)= a cos θ sin t + b sin θ cos t+ k
            // ((xcosƟ+ ysin Ɵ) / a)^2 + ((xsinƟ – ycosƟ) / b)^2 = 1
            // f(x,y) = Ax^2 + By^2 + Cxy + Dx + Ey + F
            double a2 = a;
            double b2 = b;
            double theta = axisAngle;
            double A = b2 * b2 - (b2 * b2 + a2 * a2) * Math.Pow(Math.Cos(theta), 2);    // A
            double B = b2 * b2 - (b2 * b2 + a2 * a2) * Math.Pow(Math.Sin(theta), 2);    // B
            double C = a2 * b2 * Math.Sin(2 * theta);                                  // C
            double C4 = C * (Math.Pow(scaleX, 2.0) - Math.Pow(scaleY, 2.0));
            double C5 = A * Math.Pow(scaleX, 2.0) + B * Math.Pow(scaleY, 2.0);
            double phi12 = (C4 == 0 && C5 == 0) ? (0) : Math.Atan(C4 / C5) / 2;
            double ap = (a2 * Math.Cos(phi12) * Math.Cos(theta) - b2 * Math.Sin(phi12) * Math.Sin(theta)) * scaleX;
            double bp = (a2 * Math.Cos(phi12) * Math.Sin(theta) + b2 * Math.Sin(phi12) * Math.Cos(theta)) * scaleY;
            double nap = Math.Sqrt(ap * ap + bp * bp);
            double app = (a2 * Math.Cos(phi12 + Math.PI / 2) * Math.Cos(theta) - b2 * Math.Sin(phi12 + Math.PI / 2) * Math.Sin(theta)) * scaleX;
            double bpp = (a2 * Math.Cos(phi12 + Math.PI / 2) * Math.Sin(theta) + b2 * Math.Sin(phi12 + Math.PI / 2) * Math.Cos(theta)) * scaleY;
            double npp = Math.Sqrt(app * app + bpp * bpp);

            endPoint.Scale(scaleX, scaleY, refPoint);
            float ratioMinorMajor = (float)(npp / nap);
            axisAngle = (float)Math.Atan2(bp, ap);
            if ((scaleX * scaleY) < 0)
            {
                sweepPositive = !sweepPositive;
            }

            a = (float)nap;
            b = this.a * ratioMinorMajor;
        }

        #region IBinarySerializable Members
        /// <summary>
        /// Writes the object to binary
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="serializeVersion"></param>
        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);
            writer.Write(axisAngle);
            // A presence flag comes before the optional end point. Deserialize reads the same
            // flag, so the order of fields here is the binary layout.
            if (endPoint != null)
            {
                writer.Write(true);
                endPoint.Serialize(writer);
            }
            else
            {
                writer.Write(false);
            }
            writer.Write(a);
            writer.Write(b);
            writer.Write(largeArc);
            writer.Write(sweepPositive);
        }
        /// <summary>
        /// Reads object from binary 
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="deserializeVersion"></param>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            axisAngle = reader.ReadSingle();
            if (reader.ReadBoolean())
            {
                // This reads into the existing point instance. After a load that set it to null, a
                // later load with the flag set would dereference null.
                endPoint.Deserialize(reader);
            }
            else
            {
                endPoint = null;
            }
            a = reader.ReadSingle();
            b = reader.ReadSingle();
            largeArc = reader.ReadBoolean();
            sweepPositive = reader.ReadBoolean();
        }
        #endregion
    }
}
