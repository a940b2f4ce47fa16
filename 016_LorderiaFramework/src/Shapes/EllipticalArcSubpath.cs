/*
 * Stores an elliptical arc in endpoint form: the end point, the two radii a and b, the axis
 * rotation, and flags for a large arc and a positive sweep, while the caller supplies the start
 * point. The constructors, LoadFromArc and SetShape convert from the center form of a
 * LorderiaEllipticalArc into these fields. GetShape runs BuildShape to convert back, finding the
 * center, start angle and sweep that join the given start point to the stored end point.
 * Degenerate input becomes a point-centered arc or a straight line instead. Serialize and
 * Deserialize keep a fixed field order after the base data.
 */
namespace Lorderia.Framework.Shapes
{
    using Lorderia.Framework.Factory;
    using System;
    using System.IO;

    [Serializable]
    public class EllipticalArcSubpath : Subpath
    {
        private float axisAngle;
        private LorderiaPoint endPoint;
        private float a;
        private float b;
        private bool largeArc;
        private bool sweepPositive;

        public LorderiaPoint EndPoint
        {
            get => 
                this.endPoint;
            set => 
                this.endPoint = value;
        }

        public override LorderiaPoint SubpathEndPoint =>
            this.endPoint;

        public EllipticalArcSubpath()
        {
            this.SubpathType = SubpathType.EllipticalArc;
            this.endPoint = new LorderiaPoint();
        }

        public EllipticalArcSubpath(LorderiaEllipticalArc arc)
        {
            this.SubpathType = SubpathType.EllipticalArc;
            this.LoadFromArc(arc);
        }

        /// <summary>
        /// b is the minor length, ratio times major. The end point is the parametric point at
        /// startAngle + sweepAngle, rotated by the axis angle and moved to the center. Example:
        /// major 2, ratio 0.5, axis 0, center (0,0), start 0 and sweep pi/2 give end (0,1),
        /// sweepPositive true and largeArc false.
        /// </summary>
        public EllipticalArcSubpath(float startAngle, float sweepAngle, LorderiaPoint center, float arcAxisAngle, float majorLength, float ratioMinorMajor)
        {
            this.SubpathType = SubpathType.EllipticalArc;
            this.a = majorLength;
            this.b = ratioMinorMajor * majorLength;
            this.axisAngle = arcAxisAngle;
            this.endPoint = new LorderiaPoint();
            float endAngle = startAngle + sweepAngle;
            this.endPoint.X = (float) ((((this.a * Math.Cos((double) endAngle)) * Math.Cos((double) this.axisAngle)) - ((this.b * Math.Sin((double) endAngle)) * Math.Sin((double) this.axisAngle))) + center.X);
            this.endPoint.Y = (float) ((((this.a * Math.Cos((double) endAngle)) * Math.Sin((double) this.axisAngle)) + ((this.b * Math.Sin((double) endAngle)) * Math.Cos((double) this.axisAngle))) + center.Y);
            // A sweep of exactly zero counts as not positive, and only a sweep strictly greater
            // than pi in magnitude counts as large.
            if (sweepAngle > 0f)
            {
                this.sweepPositive = true;
            }
            else
            {
                this.sweepPositive = false;
            }
            if (Math.Abs((float) sweepAngle) > Math.PI)
            {
                this.largeArc = true;
            }
            else
            {
                this.largeArc = false;
            }
        }

        /// <summary>
        /// Converts back to center form for the start point t_lorderiaPoint. Half the chord is
        /// rotated by minus the axis angle into the ellipse's own frame, giving rotatedX and
        /// rotatedY.
        /// </summary>
        private LorderiaShape BuildShape(LorderiaPoint t_lorderiaPoint)
        {
            double halfDx = (t_lorderiaPoint.X - this.endPoint.X) / 2.0;
            double halfDy = (t_lorderiaPoint.Y - this.endPoint.Y) / 2.0;
            double rotatedX = (halfDx * Math.Cos((double) this.axisAngle)) + (halfDy * Math.Sin((double) this.axisAngle));
            double rotatedY = (-halfDx * Math.Sin((double) this.axisAngle)) + (halfDy * Math.Cos((double) this.axisAngle));
            double radiusX = this.a;
            double radiusY = this.b;
            // When both points coincide no arc is defined, so an arc shape with only its center
            // set to the start point is returned. This return also keeps the denominator of
            // coefficient below from being zero.
            if ((halfDx == 0.0) && (halfDy == 0.0))
            {
                LorderiaEllipticalArc pointArc = (LorderiaEllipticalArc) ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
                pointArc.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.EllipticalArc);
                pointArc.CenterPoint.Copy(t_lorderiaPoint);
                return pointArc;
            }
            // A zero radius turns the segment into a straight line from start to end, with the end
            // vertex given the start's Z.
            if ((this.a == 0f) || (this.b == 0f))
            {
                LorderiaPolyline line;
                line = (LorderiaPolyline) ShapeFactory.CreateShape(LorderiaShapeType.Line);
                line.Vertices.Add(t_lorderiaPoint.Clone());
                line.Vertices.Add(this.endPoint.Clone());
                line.Vertices[1].Z = t_lorderiaPoint.Z;
                return line;
            }
            LorderiaEllipticalArc arc = (LorderiaEllipticalArc) ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
            arc.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.EllipticalArc);
            // The radii are stored back as absolute values, so the fields stay non-negative after
            // the first call.
            this.a = Math.Abs(this.a);
            this.b = Math.Abs(this.b);
            // A radiiCheck above 1 means the ellipse is too small to reach both points, and
            // scaling both radii by its square root makes it just fit. Example: start (4,0), end
            // (0,0), axis 0 and a = b = 1 give rotatedX 2, radiiCheck 4 and radii 2.
            double radiiCheck = ((rotatedX * rotatedX) / ((double) (this.a * this.a))) + ((rotatedY * rotatedY) / ((double) (this.b * this.b)));
            if (radiiCheck > 1.0)
            {
                radiusX = Math.Sqrt(radiiCheck) * this.a;
                radiusY = Math.Sqrt(radiiCheck) * this.b;
            }
            double radiusXSquared = radiusX * radiusX;
            double radiusYSquared = radiusY * radiusY;
            // This is the distance factor of the center from the chord midpoint in the rotated
            // frame. With radii that just fit, the numerator is zero, so in the example
            // coefficient is 0 and the center is the midpoint (2,0). Abs keeps a rounding result
            // just below zero from giving NaN.
            double coefficient = Math.Sqrt(Math.Abs((double) ((((radiusXSquared * radiusYSquared) - ((radiusXSquared * rotatedY) * rotatedY)) - ((radiusYSquared * rotatedX) * rotatedX)) / (((radiusXSquared * rotatedY) * rotatedY) + ((radiusYSquared * rotatedX) * rotatedX)))));
            // Two centers fit the points, and the sign picks one: the value is negated when
            // largeArc equals sweepPositive.
            double centerPrimeX = (this.largeArc == this.sweepPositive) ? (-coefficient * ((radiusX * rotatedY) / radiusY)) : (coefficient * ((radiusX * rotatedY) / radiusY));
            double centerPrimeY = (this.largeArc == this.sweepPositive) ? (-coefficient * ((-radiusY * rotatedX) / radiusX)) : (coefficient * ((-radiusY * rotatedX) / radiusX));
            // The rotated center is turned back by the axis angle and moved by the chord midpoint
            // into drawing coordinates.
            double centerX = ((centerPrimeX * Math.Cos((double) this.axisAngle)) - (centerPrimeY * Math.Sin((double) this.axisAngle))) + ((t_lorderiaPoint.X + this.endPoint.X) / 2.0);
            double centerY = ((centerPrimeX * Math.Sin((double) this.axisAngle)) + (centerPrimeY * Math.Cos((double) this.axisAngle))) + ((t_lorderiaPoint.Y + this.endPoint.Y) / 2.0);
            // Start vector u runs from the center to the start point, scaled by the radii. Its
            // angle is Acos of its x part over its length, negated when its y part is not
            // positive.
            double startVectorX = (rotatedX - centerPrimeX) / radiusX;
            double startVectorLength = Math.Sqrt(((((rotatedX - centerPrimeX) / radiusX) * ((rotatedX - centerPrimeX) / radiusX)) + (((rotatedY - centerPrimeY) / radiusY) * ((rotatedY - centerPrimeY) / radiusY))));
            double sign = (rotatedY - centerPrimeY) / radiusY;
            double startAngle = (sign > 0.0) ? Math.Acos(startVectorX / startVectorLength) : -Math.Acos(startVectorX / startVectorLength);
            // End vector v is built the same way for the end point, which sits at minus rotatedX,
            // minus rotatedY in this frame. The dot and cross products of u and v give the
            // unsigned angle and its sign.
            double dot = (((rotatedX - centerPrimeX) / radiusX) * ((-rotatedX - centerPrimeX) / radiusX)) + (((rotatedY - centerPrimeY) / radiusY) * ((-rotatedY - centerPrimeY) / radiusY));
            double endVectorLength = Math.Sqrt(((((-rotatedX - centerPrimeX) / radiusX) * ((-rotatedX - centerPrimeX) / radiusX)) + (((-rotatedY - centerPrimeY) / radiusY) * ((-rotatedY - centerPrimeY) / radiusY))));
            double startVectorNorm = Math.Sqrt(((((rotatedX - centerPrimeX) / radiusX) * ((rotatedX - centerPrimeX) / radiusX)) + (((rotatedY - centerPrimeY) / radiusY) * ((rotatedY - centerPrimeY) / radiusY))));
            sign = (((rotatedX - centerPrimeX) / radiusX) * ((-rotatedY - centerPrimeY) / radiusY)) - (((rotatedY - centerPrimeY) / radiusY) * ((-rotatedX - centerPrimeX) / radiusX));
            double cosine = dot / (endVectorLength * startVectorNorm);
            // Rounding can push the ratio just outside -1 to 1, where Acos returns NaN.
            if (cosine > 1.0)
            {
                cosine = 1.0;
            }
            else if (cosine < -1.0)
            {
                cosine = -1.0;
            }
            double sweepAngle = (sign > 0.0) ? Math.Acos(cosine) : -Math.Acos(cosine);
            // The sweep is brought into 0 to 2pi for a positive sweep and into -2pi to 0
            // otherwise. In the example u = (1,0) and v = (-1,0), so cosine is -1 and the cross
            // product is 0. Acos then gives -pi, and with sweepPositive the loop adds 2pi to make
            // pi, a half circle.
            if (this.sweepPositive)
            {
                while (sweepAngle < 0.0)
                {
                    sweepAngle += 6.2831853071795862;
                }
                while (sweepAngle > 6.2831853071795862)
                {
                    sweepAngle -= 6.2831853071795862;
                }
            }
            else
            {
                while (sweepAngle > 0.0)
                {
                    sweepAngle -= 6.2831853071795862;
                }
                while (sweepAngle < -6.2831853071795862)
                {
                    sweepAngle += 6.2831853071795862;
                }
            }
            arc.StartAngle = (float) startAngle;
            arc.SweepAngle = (float) sweepAngle;
            arc.MajorLength = (float) radiusX;
            arc.RatioMinorMajor = (float) (radiusY / radiusX);
            arc.AxisAngle = this.axisAngle;
            arc.CenterPoint.X = (float) centerX;
            arc.CenterPoint.Y = (float) centerY;
            // A ratio of exactly 1 takes the circle manipulators, and any other ratio takes the
            // ellipse manipulators. The sweep is compared with 2pi as rounded to float, so only a
            // sweep that is exactly a full turn after the float cast counts as closed; the
            // example's sweep of pi gets CircularArc.
            if (arc.RatioMinorMajor == 1f)
            {
                if (arc.SweepAngle == 6.2831854820251465)
                {
                    arc.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.Circle);
                    return arc;
                }
                arc.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.CircularArc);
                return arc;
            }
            if (arc.SweepAngle == 6.2831854820251465)
            {
                arc.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.Ellipse);
                return arc;
            }
            arc.Manipulator = ShapeFactory.GetManipulator(Manipulator.LorderiaManipulatorType.EllipticalArc);
            return arc;
        }

        /// <summary>
        /// Same conversion as the center-form constructor, reading from t_ellipArc; a new end point
        /// object replaces any earlier one.
        /// </summary>
        private void LoadFromArc(LorderiaEllipticalArc t_ellipArc)
        {
            this.a = t_ellipArc.MajorLength;
            this.b = t_ellipArc.RatioMinorMajor * t_ellipArc.MajorLength;
            this.axisAngle = t_ellipArc.AxisAngle;
            this.endPoint = new LorderiaPoint();
            float endAngle = t_ellipArc.StartAngle + t_ellipArc.SweepAngle;
            this.endPoint.X = (float) ((((this.a * Math.Cos((double) endAngle)) * Math.Cos((double) this.axisAngle)) - ((this.b * Math.Sin((double) endAngle)) * Math.Sin((double) this.axisAngle))) + t_ellipArc.CenterPoint.X);
            this.endPoint.Y = (float) ((((this.a * Math.Cos((double) endAngle)) * Math.Sin((double) this.axisAngle)) + ((this.b * Math.Sin((double) endAngle)) * Math.Cos((double) this.axisAngle))) + t_ellipArc.CenterPoint.Y);
            if (t_ellipArc.SweepAngle > 0f)
            {
                this.sweepPositive = true;
            }
            else
            {
                this.sweepPositive = false;
            }
            if (Math.Abs(t_ellipArc.SweepAngle) > Math.PI)
            {
                this.largeArc = true;
            }
            else
            {
                this.largeArc = false;
            }
        }

        /// <summary>
        /// Arc results, including the coincident-point case, get the start point's Z on their
        /// center; line results already carry it on their vertices.
        /// </summary>
        public override LorderiaShape GetShape(LorderiaPoint startPoint)
        {
            LorderiaShape shape = this.BuildShape(startPoint);
            if (shape.ShapeType == LorderiaShapeType.EllipticalArc)
            {
                LorderiaEllipticalArc arc = (LorderiaEllipticalArc) shape;
                arc.CenterPoint.Z = startPoint.Z;
            }
            return shape;
        }

        /// <summary>
        /// A line from GetShape (zero radius) gives the direction from the start to the end point.
        /// The tangent uses the parametric end angle scaled by the axis ratio, turned by pi for a
        /// negative sweep and by the axis angle into drawing coordinates.
        /// </summary>
        public override float GetTangentDirectionAtEndPoint(LorderiaPoint startPoint)
        {
            // Rebuilds the shape on every call, which runs BuildShape and so can rewrite a and b
            // to their absolute values.
            LorderiaEllipticalArc shape = this.GetShape(startPoint) as LorderiaEllipticalArc;
            if (shape == null)
            {
                return startPoint.DirectionAngleTo(this.endPoint);
            }
            float endAngle = shape.StartAngle + shape.SweepAngle;
            float direction;
            // A sweep of exactly zero takes the reversed branch. Example: ratio 1, axis 0, end
            // angle 0 and a positive sweep give Atan2(1, -0) = pi/2, pointing straight up along
            // the circle.
            if (shape.SweepAngle > 0f)
            {
                direction = (float) (Math.Atan2((double) (shape.RatioMinorMajor * Math.Cos((double) endAngle)), -Math.Sin((double) endAngle)) + shape.AxisAngle);
            }
            else
            {
                direction = (float) (Math.Atan2((double) (shape.RatioMinorMajor * Math.Cos((double) endAngle)), -Math.Sin((double) endAngle)) + Math.PI + shape.AxisAngle);
            }
            return direction;
        }

        public override void SetShape(LorderiaShape shape)
        {
            if (shape.ShapeType == LorderiaShapeType.EllipticalArc)
            {
                this.LoadFromArc((LorderiaEllipticalArc) shape);
            }
        }

        public override Subpath Clone() => 
            new EllipticalArcSubpath { 
                SubpathType = this.SubpathType, 
                a = this.a, 
                b = this.b, 
                axisAngle = this.axisAngle, 
                endPoint = this.endPoint.Clone(), 
                largeArc = this.largeArc, 
                sweepPositive = this.sweepPositive
            };

        /// <summary>
        /// Order: base data, axisAngle, a presence flag followed by the end point when it is
        /// present, then a, b, largeArc and sweepPositive; Deserialize reads in the same order.
        /// </summary>
        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            base.Serialize(writer, serializeVersion);
            writer.Write(this.axisAngle);
            if (this.endPoint == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                this.endPoint.Serialize(writer);
            }
            writer.Write(this.a);
            writer.Write(this.b);
            writer.Write(this.largeArc);
            writer.Write(this.sweepPositive);
        }

        /// <summary>
        /// Reads into the existing end point object; a false flag sets it to null.
        /// </summary>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            base.Deserialize(reader, deserializeVersion);
            this.axisAngle = reader.ReadSingle();
            if (reader.ReadBoolean())
            {
                this.endPoint.Deserialize(reader);
            }
            else
            {
                this.endPoint = null;
            }
            this.a = reader.ReadSingle();
            this.b = reader.ReadSingle();
            this.largeArc = reader.ReadBoolean();
            this.sweepPositive = reader.ReadBoolean();
        }
    }
}
