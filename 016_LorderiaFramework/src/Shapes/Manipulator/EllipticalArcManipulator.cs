/*
 * Moves, rotates and scales an elliptical arc by editing its centre, axis angle, lengths and
 * parameter angles, and answers hit, rectangle, distance and bounding-box queries. A point of the
 * arc at parametric angle t lies at the centre plus MajorLength·cos t along the axis direction and
 * MajorLength·RatioMinorMajor·sin t across it. The point belongs to the arc when t falls in the
 * range from StartAngle over SweepAngle. Point and rectangle queries first undo the axis rotation,
 * and rectangle crossing and point distance reduce to real polynomial roots from
 * MathUtil.FindRoot. The class has no fields, so calls share no state and need no order.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Linq;
using Lorderia.Framework;
using Lorderia.Framework.Util;

#endregion

namespace Lorderia.Framework.Shapes.Manipulator
{
    /// <summary>
    /// Manipulator for elliptical arcs. Every member casts the incoming shape to
    /// LorderiaEllipticalArc, so passing any other shape type throws InvalidCastException. The arc
    /// is stored as centre, MajorLength, RatioMinorMajor (minor length = MajorLength * ratio),
    /// AxisAngle, StartAngle and SweepAngle, all angles in radians.
    /// </summary>
    [Serializable]
    public sealed class EllipticalArcManipulator : IShapeManipulator
    {
        #region IShapeManipulator Members

        public LorderiaManipulatorType ManipulatorType
        {
            get { return LorderiaManipulatorType.EllipticalArc; }
        }

        /// <summary>
        /// Creates a new elliptical-arc shape through Factory.ShapeFactory and fills it by calling
        /// its Copy with the given shape, so the result is a separate object. The input is not cast
        /// here; how a non-arc input is handled is up to Copy.
        /// </summary>
        public LorderiaShape Clone(LorderiaShape shape)
        {
            LorderiaShape result = Factory.ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
            result.Copy(shape);

            return result;
        }

        /// <summary>
        /// Translation shifts only the centre. The lengths and all three angles are measured from
        /// the centre and the major axis, so they stay valid as they are.
        /// </summary>
        public void Move(LorderiaShape shape, float dx, float dy)
        {
            LorderiaEllipticalArc arc = (LorderiaEllipticalArc)shape;
            arc.CenterPoint.Move(dx, dy);
        }

        /// <summary>
        /// Turns the centre with LorderiaPoint.Rotate and adds the same angle to AxisAngle.
        /// StartAngle and SweepAngle are measured from the major axis, so they need no change.
        /// AxisAngle is not wrapped, so repeated calls can carry it past 2π, which the cos and sin
        /// uses in this class accept.
        /// </summary>
        public void Rotate(LorderiaShape shape, float angle)
        {
            LorderiaEllipticalArc arc = (LorderiaEllipticalArc)shape;

            arc.CenterPoint.Rotate(angle);
            arc.AxisAngle += angle;
        }
        /// <summary>
        /// Same as the overload above, except that the centre turns about refPoint. The shape's own
        /// orientation changes by the same angle whatever the pivot, so AxisAngle again just gains
        /// angle.
        /// </summary>
        public void Rotate(LorderiaShape shape, float angle, LorderiaPoint refPoint)
        {
            LorderiaEllipticalArc arc = (LorderiaEllipticalArc)shape;

            arc.CenterPoint.Rotate(angle, refPoint);
            arc.AxisAngle += angle;
        }

        /// <summary>
        /// Uniform scaling goes through the two-factor overload. With equal factors H is zero
        /// there, so axisAngle1 is 0. For factor 2 on MajorLength 4 with ratio 0.5, the result has
        /// MajorLength 8, ratio 0.5, an AxisAngle pointing the same way, and StartAngle and
        /// SweepAngle unchanged.
        /// </summary>
        public void Scale(LorderiaShape shape, float scaleFactor)
        {
            Scale(shape, scaleFactor, scaleFactor);
        }

        /// <summary>
        /// Maps the ellipse through x' = scaleX·x, y' = scaleY·y and re-expresses the image as
        /// centre, lengths and angles. The scaled point at parameter t is Q(t), and its distance
        /// from the centre is stationary where Q(t)·Q'(t) = 0, which gives tan(2t) = H / G. That
        /// parameter, axisAngle1, and axisAngle1 + π/2 give the new axis ends. Their lengths become
        /// the new major length and ratio, and StartAngle is re-measured from axisAngle1.
        /// </summary>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;

            // All inputs are read into locals before any property is written, so the assignments
            // at the end do not feed back into this computation.
            double arcMajorLen = ellipticalArc.MajorLength;
            double arcMinorLen = arcMajorLen * ellipticalArc.RatioMinorMajor;
            double arcAxisAngle = ellipticalArc.AxisAngle;

            // With a and b the major and minor lengths and θ the axis angle: f = b²·sin²θ −
            // a²·cos²θ, g = b²·cos²θ − a²·sin²θ and h = a·b·sin 2θ. These are the pieces of
            // d|Q(t)|²/dt = 0 once it is grouped by sin 2t and cos 2t.
            double f = arcMinorLen * arcMinorLen -
                        (arcMinorLen * arcMinorLen + arcMajorLen * arcMajorLen) * Math.Pow(Math.Cos(arcAxisAngle), 2);
            double g = arcMinorLen * arcMinorLen -
                        (arcMinorLen * arcMinorLen + arcMajorLen * arcMajorLen) * Math.Pow(Math.Sin(arcAxisAngle), 2);
            double h = arcMinorLen * arcMajorLen * Math.Sin(2 * arcAxisAngle);
            // H / G is tan(2·axisAngle1). For a unit circle with axis 0 and factors (2, 1), f =
            // −1, g = 1 and h = 0, so H = 0, G = −3 and axisAngle1 = 0.
            double H = h * (Math.Pow((double)scaleX, 2) - Math.Pow((double)scaleY, 2));
            double G = f * Math.Pow((double)scaleX, 2) + g * Math.Pow((double)scaleY, 2);
            // When both H and G are zero, the division would be 0/0 and give NaN, so 0 is used
            // instead. This happens for a circle scaled equally or by (−1, 1). A zero G with a
            // non-zero H divides to an infinity, Atan of that gives ±π/2, and axisAngle1 becomes
            // ±π/4.
            double axisAngle1 = (H == 0.0 && G == 0.0 ? 0.0 : Math.Atan(H / G) / 2.0);

            // New axis lengths
            double cosParamCosAxis = Math.Cos(axisAngle1) * Math.Cos(arcAxisAngle);
            // Products of the cos and sin of the parameter and of the axis angle, shared by the
            // two rows of the rotation that places a parametric point on the rotated ellipse.
            double sinParamSinAxis = Math.Sin(axisAngle1) * Math.Sin(arcAxisAngle);
            double cosParamSinAxis = Math.Cos(axisAngle1) * Math.Sin(arcAxisAngle);
            double sinParamCosAxis = Math.Sin(axisAngle1) * Math.Cos(arcAxisAngle);

            // A1, B1 is the scaled image of the point at parameter axisAngle1, taken relative to
            // the centre, and its length is the new major length. In the (2, 1) circle example A1
            // = 2 and B1 = 0, so the new length is 2.
            double A1 = (arcMajorLen * cosParamCosAxis - arcMinorLen * sinParamSinAxis) * scaleX;
            double B1 = (arcMajorLen * cosParamSinAxis + arcMinorLen * sinParamCosAxis) * scaleY;
            double newMajorLen = Math.Sqrt(A1 * A1 + B1 * B1);
            // A2, B2 is the image of the point a quarter turn of parameter later, which is the
            // other stationary direction. In the same example A2 = 0 and B2 = 1, so the new minor
            // length is 1 and the ratio is 0.5.
            double A2 = (arcMajorLen * Math.Cos(axisAngle1 + Math.PI / 2) * Math.Cos(arcAxisAngle) - arcMinorLen * Math.Sin(axisAngle1 + Math.PI / 2) * Math.Sin(arcAxisAngle)) * scaleX;
            double B2 = (arcMajorLen * Math.Cos(axisAngle1 + Math.PI / 2) * Math.Sin(arcAxisAngle) + arcMinorLen * Math.Sin(axisAngle1 + Math.PI / 2) * Math.Cos(arcAxisAngle)) * scaleY;
            double newMinorLen = Math.Sqrt(A2 * A2 + B2 * B2);

            // The centre moves by the same factors; this overload uses LorderiaPoint.Scale without
            // a reference point.
            ellipticalArc.CenterPoint.Scale(scaleX, scaleY);
            // The two lengths are not reordered, so the ratio can exceed 1. A unit circle scaled
            // by (1, 2) gets G = 3 and axisAngle1 = 0, giving MajorLength 1 and ratio 2.
            ellipticalArc.RatioMinorMajor = (float)(newMinorLen / newMajorLen);
            // The new axis points along (A1, B1). Atan2 returns it in (−π, π], so a negative
            // factor can turn it by π: factors (−1, 1) on a circle with axis 0 give AxisAngle π.
            ellipticalArc.AxisAngle = (float)Math.Atan2(B1, A1);

            // A single negative factor is a reflection, which reverses the direction of travel
            // along the curve, so StartAngle and SweepAngle change sign. Two negative factors
            // amount to a half-turn and keep the direction. Example: a unit circle with axis 0,
            // StartAngle 0.5 and SweepAngle 1, scaled by (−1, 1), gets axisAngle1 0, AxisAngle π,
            // StartAngle −0.5 and SweepAngle −1. That spans directions π − 0.5 to π − 1.5, the
            // mirror image of 0.5 to 1.5.
            if (scaleX < 0 && scaleY < 0)
            {
                ellipticalArc.StartAngle = (float)(ellipticalArc.StartAngle - axisAngle1);
                ellipticalArc.SweepAngle = ellipticalArc.SweepAngle;
            }
            else if (scaleX < 0)
            {
                ellipticalArc.StartAngle = (float)(-(float)(ellipticalArc.StartAngle - axisAngle1));
                ellipticalArc.SweepAngle = -ellipticalArc.SweepAngle;
            }
            else if (scaleY < 0)
            {
                ellipticalArc.StartAngle = (float)(-(float)(ellipticalArc.StartAngle - axisAngle1));
                ellipticalArc.SweepAngle = -ellipticalArc.SweepAngle;
            }
            else
            {
                // Non-negative factors keep the direction of travel; only the parameter origin
                // moves, from the old major axis to axisAngle1.
                ellipticalArc.StartAngle = (float)(ellipticalArc.StartAngle - axisAngle1);
                ellipticalArc.SweepAngle = ellipticalArc.SweepAngle;
            }

            // MajorLength is written last. Its new value was already used above through the local
            // newMajorLen, so this order does not change the result.
            ellipticalArc.MajorLength = (float)newMajorLen;
        }

        /// <summary>
        /// Same computation as the overload without refPoint, because the shape of the image does
        /// not depend on the fixed point of the scaling; only the centre is scaled about refPoint.
        /// </summary>
        public void Scale(LorderiaShape shape, float scaleX, float scaleY, LorderiaPoint refPoint)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;

            double arcMajorLen = ellipticalArc.MajorLength;
            double arcMinorLen = arcMajorLen * ellipticalArc.RatioMinorMajor;
            double arcAxisAngle = ellipticalArc.AxisAngle;

            double f = arcMinorLen * arcMinorLen -
                        (arcMinorLen * arcMinorLen + arcMajorLen * arcMajorLen) * Math.Pow(Math.Cos(arcAxisAngle), 2);
            double g = arcMinorLen * arcMinorLen -
                        (arcMinorLen * arcMinorLen + arcMajorLen * arcMajorLen) * Math.Pow(Math.Sin(arcAxisAngle), 2);
            double h = arcMinorLen * arcMajorLen * Math.Sin(2 * arcAxisAngle);
            double H = h * (Math.Pow((double)scaleX, 2) - Math.Pow((double)scaleY, 2));
            double G = f * Math.Pow((double)scaleX, 2) + g * Math.Pow((double)scaleY, 2);
            double axisAngle1 = (H == 0.0 && G == 0.0 ? 0.0 : Math.Atan(H / G) / 2.0);

            // New axis lengths
            double cosParamCosAxis = Math.Cos(axisAngle1) * Math.Cos(arcAxisAngle);
            double sinParamSinAxis = Math.Sin(axisAngle1) * Math.Sin(arcAxisAngle);
            double cosParamSinAxis = Math.Cos(axisAngle1) * Math.Sin(arcAxisAngle);
            double sinParamCosAxis = Math.Sin(axisAngle1) * Math.Cos(arcAxisAngle);

            double A1 = (arcMajorLen * cosParamCosAxis - arcMinorLen * sinParamSinAxis) * scaleX;
            double B1 = (arcMajorLen * cosParamSinAxis + arcMinorLen * sinParamCosAxis) * scaleY;
            double newMajorLen = Math.Sqrt(A1 * A1 + B1 * B1);
            double A2 = (arcMajorLen * Math.Cos(axisAngle1 + Math.PI / 2) * Math.Cos(arcAxisAngle) - arcMinorLen * Math.Sin(axisAngle1 + Math.PI / 2) * Math.Sin(arcAxisAngle)) * scaleX;
            double B2 = (arcMajorLen * Math.Cos(axisAngle1 + Math.PI / 2) * Math.Sin(arcAxisAngle) + arcMinorLen * Math.Sin(axisAngle1 + Math.PI / 2) * Math.Cos(arcAxisAngle)) * scaleY;
            double newMinorLen = Math.Sqrt(A2 * A2 + B2 * B2);

            // The centre is scaled about refPoint. For the same factors, the lengths and angles
            // set below match those of the other overload.
            ellipticalArc.CenterPoint.Scale(scaleX, scaleY, refPoint);
            ellipticalArc.RatioMinorMajor = (float)(newMinorLen / newMajorLen);
            ellipticalArc.AxisAngle = (float)Math.Atan2(B1, A1);

            if (scaleX < 0 && scaleY < 0)
            {
                ellipticalArc.StartAngle = (float)(ellipticalArc.StartAngle - axisAngle1);
                ellipticalArc.SweepAngle = ellipticalArc.SweepAngle;
            }
            else if (scaleX < 0)
            {
                ellipticalArc.StartAngle = (float)(-(float)(ellipticalArc.StartAngle - axisAngle1));
                ellipticalArc.SweepAngle = -ellipticalArc.SweepAngle;
            }
            else if (scaleY < 0)
            {
                ellipticalArc.StartAngle = (float)(-(float)(ellipticalArc.StartAngle - axisAngle1));
                ellipticalArc.SweepAngle = -ellipticalArc.SweepAngle;
            }
            else
            {
                ellipticalArc.StartAngle = (float)(ellipticalArc.StartAngle - axisAngle1);
                ellipticalArc.SweepAngle = ellipticalArc.SweepAngle;
            }

            ellipticalArc.MajorLength = (float)newMajorLen;
        }

        public LorderiaShape Transform(LorderiaShape shape, float a, float b, float c, float d,
                                  float xShift, float yShift)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            List<LorderiaPoint> verts = new List<LorderiaPoint>();
            float minorLen = ellipticalArc.MajorLength * 0.001f;
            minorLen = (minorLen == 0.0f ? 0.001f : minorLen);
            LorderiaPolyline result = (LorderiaPolyline)Factory.ShapeFactory.CreateShape(
                                                    LorderiaShapeType.Polyline);
            
            result.Vertices = verts;

            return result;
        }

        /// <summary>
        /// Tests the point against the curve in the arc's own frame. If it lies on the full ellipse
        /// within 0.001, its parametric angle is checked against the arc's range. A point farther
        /// than MajorLength from the minor axis makes Acos return NaN; every comparison then fails
        /// and the result is false.
        /// </summary>
        public bool IsPointOnTheShape(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            // Works on a fresh point, so the caller's point is neither moved nor rotated.
            LorderiaPoint tmpPoint = new LorderiaPoint();
            tmpPoint.Copy(point);
            // Translating first and then rotating about the origin puts the centre at (0, 0) and
            // the major axis on x.
            tmpPoint.Move(-ellipticalArc.CenterPoint.X, -ellipticalArc.CenterPoint.Y);
            tmpPoint.Rotate(-ellipticalArc.AxisAngle);

            // check if the slope of the ray from the origin to the given 
            // point intersects the ellipse within the given arc segment
            double angle = Math.Acos(tmpPoint.X / ellipticalArc.MajorLength);
            // If the point is on the ellipse, angle is its parametric angle t (x = a·cos t), and
            // |x·tan t| = a·|sin t|. Scaled by the ratio below, this becomes the |y| the ellipse
            // has at that x. Example: MajorLength 2, ratio 0.5 and local point (1, 0.866) give
            // angle π/3 and curvex 1.732, then 0.866, which equals |y|.
            float curvex = (float)Math.Abs(tmpPoint.X * Math.Tan(angle));
            float curvey = Math.Abs(tmpPoint.Y);
            // Near t = π/2 the point is close to the minor axis, where x·tan t is unreliable, so
            // the expected |y| is taken directly as the minor length MajorLength·RatioMinorMajor.
            if (Math.Abs(angle - Math.PI / 2) < 0.001)
            {
                curvex = ellipticalArc.MajorLength;
                curvex *= ellipticalArc.RatioMinorMajor;
            }
            else if (Math.Abs(angle - Math.PI) < 0.001 || Math.Abs(angle) < 0.001)
            {
                // Near t = 0 or π the point is at an end of the major axis, where y changes
                // steeply with x, so the test compares |x| with MajorLength instead.
                curvex = ellipticalArc.MajorLength;
                curvey = Math.Abs(tmpPoint.X);
            }
            else
            {
                // General case: scaling a·|sin t| by the ratio gives b·|sin t|.
                curvex *= ellipticalArc.RatioMinorMajor;
            }
            // An absolute tolerance of 0.001 in drawing units, the same for every arc size.
            if (Math.Abs(curvex - curvey) < 0.001)
            {
                // Acos only covers 0 to PI. Points below the major axis are mirrored to 2PI minus
                // the angle to land in the lower half.
                if (Math.Atan2(tmpPoint.Y, tmpPoint.X) < 0)
                {
                    angle = 2 * Math.PI - angle;
                }
                // A StartAngle in (−2π, 0) is moved into [0, 2π) to match the range of angle after
                // the mirroring above.
                float arcstart = ellipticalArc.StartAngle;
                arcstart = (arcstart < 0f ? (float)(2 * Math.PI + arcstart) : arcstart);
                // The two clauses accept a positive sweep (angle between start and start + sweep)
                // and a negative one (the same span walked the other way). Both ends are
                // inclusive.
                if (angle >= arcstart && angle <= arcstart + ellipticalArc.SweepAngle || 
                    angle <= arcstart && angle >= arcstart + ellipticalArc.SweepAngle)
                {
                    // the point is on the arc
                    return true;
                }
            }
            
            return false;
        }
        /// <summary>
        /// Classifies a point against a full ellipse with the same curve test as IsPointOnTheShape.
        /// The point is on the shape within 0.001, inside when |y| is below the ellipse's |y| at
        /// that x, and outside otherwise. Points beyond the ends of the major axis give NaN from
        /// Acos, fail both comparisons and come out Outside.
        /// </summary>
        public PointLocation WhereThePointIs(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            // An arc whose sweep is less than a whole turn bounds no region, so only full ellipses
            // are classified; SweepAngle π, for example, returns Nondeterministic.
            if (Math.Abs(ellipticalArc.SweepAngle) < 2.0f * Math.PI)
            {
                return PointLocation.Nondeterministic;
            }

            LorderiaPoint tmpPoint = new LorderiaPoint();
            tmpPoint.Copy(point);
            tmpPoint.Move(-ellipticalArc.CenterPoint.X, -ellipticalArc.CenterPoint.Y);
            tmpPoint.Rotate(-ellipticalArc.AxisAngle);
            
            // check if the slope of the ray from the origin to the given 
            // point intersects the ellipse within the given arc segment
            double angle = Math.Acos(tmpPoint.X / ellipticalArc.MajorLength);
            // Same expected-|y| computation and special cases as in IsPointOnTheShape.
            float curvex = (float)Math.Abs(tmpPoint.X * Math.Tan(angle));
            float curvey = Math.Abs(tmpPoint.Y);
            if (Math.Abs(angle - Math.PI / 2) < 0.001)
            {
                curvex = ellipticalArc.MajorLength;
                curvex *= ellipticalArc.RatioMinorMajor;
            }
            else if (Math.Abs(angle - Math.PI) < 0.001 || Math.Abs(angle) < 0.001)
            {
                curvex = ellipticalArc.MajorLength;
                curvey = Math.Abs(tmpPoint.X);
            }
            else
            {
                curvex *= ellipticalArc.RatioMinorMajor;
            }
            // Example with MajorLength 2 and ratio 0.5: local point (1, 0.5) has expected |y|
            // 0.866, so 0.5 < 0.866 gives Inside, while (1, 1) gives Outside.
            if (Math.Abs(curvex - curvey) < 0.001)
            {
                // the point is on the arc
                return PointLocation.OnTheShape;
            }
            else if (curvey < curvex)
            {
                // the point is inside the ellipse
                return PointLocation.Inside;
            }
            else
            {
                // the point is outside the ellipse
                return PointLocation.Outside;
            }
        }

        /// <summary>
        /// Reports whether the arc meets any rectangle edge. The corners are turned by −AxisAngle
        /// about the centre, which makes the ellipse axis-aligned while each edge stays a straight
        /// segment, and each edge then goes to IntersectionChecker. An arc lying wholly inside the
        /// rectangle touches no edge and gives false, and so does a rectangle lying wholly inside
        /// the ellipse.
        /// </summary>
        public bool CrossesRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            // MajorLength lies along the local x axis and MajorLength·RatioMinorMajor along y, in
            // the order IntersectionChecker expects.
            float majorlen = ellipticalArc.MajorLength;
            float minorlen = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;
            LorderiaPoint center = ellipticalArc.CenterPoint;
            float axisangle = ellipticalArc.AxisAngle;
            float arcstart = ellipticalArc.StartAngle;
            float arcsweep = ellipticalArc.SweepAngle;
            float left = rect.LowerLeftPoint.X;
            float bot = rect.LowerLeftPoint.Y;
            float right = rect.UpperRightPoint.X;
            float top = rect.UpperRightPoint.Y;

            // The corners are new point objects built from the two stored points, so rotating them
            // leaves rect unchanged.
            LorderiaPoint pointLL = new LorderiaPoint(left, bot);
            LorderiaPoint pointUL = new LorderiaPoint(left, top);
            LorderiaPoint pointUR = new LorderiaPoint(right, top);
            LorderiaPoint pointLR = new LorderiaPoint(right, bot);
            pointLL.Rotate(-axisangle, center);
            pointUL.Rotate(-axisangle, center);
            pointUR.Rotate(-axisangle, center);
            pointLR.Rotate(-axisangle, center);
            // Edges are checked in the order left, top, right, bottom, stopping at the first hit.
            bool crsoearc = IntersectionChecker(majorlen, minorlen, center, arcstart, 
                                                arcsweep, pointLL, pointUL);
            if (crsoearc)
                return true;
            crsoearc = IntersectionChecker(majorlen, minorlen, center, arcstart, 
                                                arcsweep, pointUL, pointUR);
            if (crsoearc)
                return true;
            crsoearc = IntersectionChecker(majorlen, minorlen, center, arcstart, 
                                                arcsweep, pointUR, pointLR);
            if (crsoearc)
                return true;
            crsoearc = IntersectionChecker(majorlen, minorlen, center, arcstart, 
                                                arcsweep, pointLR, pointLL);
            return crsoearc;
        }
        /// <summary>
        /// Gets the arc's bounding box through the arc's Boundary method into a fresh rectangle.
        /// Returns true when both corners of that box lie within rect, edges included.
        /// </summary>
        public bool InsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            LorderiaRectangle tmpRect = new LorderiaRectangle();
            ellipticalArc.Boundary(tmpRect);

            return (tmpRect.LowerLeftPoint.X >= rect.LowerLeftPoint.X &&
                    tmpRect.LowerLeftPoint.X <= rect.UpperRightPoint.X &&
                    tmpRect.LowerLeftPoint.Y >= rect.LowerLeftPoint.Y &&
                    tmpRect.LowerLeftPoint.Y <= rect.UpperRightPoint.Y &&

                    tmpRect.UpperRightPoint.X >= rect.LowerLeftPoint.X &&
                    tmpRect.UpperRightPoint.X <= rect.UpperRightPoint.X &&
                    tmpRect.UpperRightPoint.Y >= rect.LowerLeftPoint.Y &&
                    tmpRect.UpperRightPoint.Y <= rect.UpperRightPoint.Y);
        }

        /// <summary>
        /// True when the arc lies inside rect or crosses one of its edges; the crossing test runs
        /// only when the inside test fails.
        /// </summary>
        public bool CrossesOrInsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;

            return ellipticalArc.InsideRectangle(rect) ||
                    ellipticalArc.CrossesRectangle(rect);
        }

        /// <summary>
        /// Returns the distance from the point to the arc, measured in the arc's own frame. For a
        /// true ellipse the candidates are the two endpoints and the feet of normals from the
        /// point, found as quartic roots. For a circle the result is the radial gap when the
        /// point's direction falls in the arc's range, and otherwise the distance to the nearer
        /// endpoint.
        /// </summary>
        public float ShortestDistanceFromPoint(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            float majorlen = ellipticalArc.MajorLength;
            float minorlen = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;
            float arcStart = ellipticalArc.StartAngle;
            float arcSweep = ellipticalArc.SweepAngle;

            // Clone2D gives a separate point. Rotating it by −AxisAngle about the centre and then
            // shifting by −centre puts the centre at the origin and the major axis on x.
            LorderiaPoint rotatedPoint = point.Clone2D();
            rotatedPoint.Rotate(-ellipticalArc.AxisAngle, ellipticalArc.CenterPoint);
            rotatedPoint.Move(-ellipticalArc.CenterPoint.X, -ellipticalArc.CenterPoint.Y);

            // Exact float comparison: only a ratio of exactly 1 takes the circular path, and any
            // other ratio, however close, uses the quartic.
            if (ellipticalArc.RatioMinorMajor != 1.0f)
            {
                // With a = majorlen, b = minorlen and point (p, q), a point (x, y) on the ellipse
                // is a foot of the normal when (p − x)·y/b² = (q − y)·x/a². Solving for y and
                // substituting into x²/a² + y²/b² = 1 gives the quartic in x whose coefficients
                // follow. Its roots are therefore x-coordinates, not angles.
                double a2 = majorlen * majorlen;
                double b2 = minorlen * minorlen;

                // This can be solved by Algebra using:
                // let x = rcost, y = rsint, therefore
                // x = acosT, y = bsinT
                // => obtain the polynomial of 't'

                // Create the coefficients and constant of the quartic
                double fourthDegreeCoeff = Math.Pow((b2 - a2), 2);
                double thirdDegreeCoeff = -2.0f * a2 * rotatedPoint.X * (a2 - b2);
                double secondDegreeCoeff = a2 * (a2 * Math.Pow(rotatedPoint.X, 2) + b2 * Math.Pow(rotatedPoint.Y, 2)
                                                    - (b2 - a2) * (b2 - a2));
                double firstDegreeCoeff = 2 * a2 * a2 * rotatedPoint.X * (a2 - b2);
                // For p = 0 the odd-degree coefficients and the constant all vanish, leaving only
                // the x⁴ and x² terms.
                double constant = -a2 * a2 * a2 * Math.Pow(rotatedPoint.X, 2);

                // find the candidate solution of the polynomial that 
                // produces the least radius of the ellipse from the point 
                // at an angles within the given arc segment
                float[] rvalues = new float[4];
                // Sized for the at most four roots of a quartic; indexrvalues counts the roots
                // kept.
                int indexrvalues = 0;
                LorderiaPoint aPoint = new LorderiaPoint();
                float[] quadratics ;

                // If the three middle coefficients are all zero, the root finder is skipped and no
                // roots are kept. This happens when p = 0 and b²·q² equals (a² − b²)², and the
                // distance then comes from the later checks alone.
                if (firstDegreeCoeff != 0.0 || secondDegreeCoeff != 0.0 
                    || thirdDegreeCoeff != 0.0)
                {
                    quadratics = new float[]{(float)fourthDegreeCoeff,
                                             (float)thirdDegreeCoeff,
                                             (float)secondDegreeCoeff,
                                             (float)firstDegreeCoeff,
                                             (float)constant};
                    // find possible angles that yield closest point 
                    // on the ellipse
                    ComplexNumber[] roots = MathUtil.FindRoot(quadratics);
                    // Only roots whose imaginary part is exactly zero are kept, narrowed to float.
                    for (int iroots = 0; iroots < roots.Length; iroots++)
                    {
                        if (roots[iroots].ImaginaryNumber == 0)
                        {
                            rvalues[indexrvalues] = (float)roots[iroots].RealNumber;
                            indexrvalues++;
                        }
                    }
                }

                // start off with start angles and end angles of the arc
                double aty = majorlen * Math.Cos(arcStart);
                // Arc endpoints in the local frame: (a·cos start, b·sin start), and the same at
                // start + sweep.
                double btx = minorlen * Math.Sin(arcStart);
                double endy = majorlen * Math.Cos(arcStart + arcSweep);
                double cendx = minorlen * Math.Sin(arcStart + arcSweep);
                // The smaller endpoint distance is the starting best, so an arc with no qualifying
                // normal foot still gets a distance.
                double distofaspoint = rotatedPoint.DistanceTo((float)aty, (float)btx);
                double distofaepoint = rotatedPoint.DistanceTo((float)endy, (float)cendx);
                if (distofaspoint > distofaepoint)
                    distofaspoint = distofaepoint;

                // check if the slope of the ray from the domain points to the given 
                // point intersects the ellipse within the given arc segment
                for (int i = 0; i < indexrvalues; i++)
                {
                    // The y on the ellipse for this x, up to sign. Abs keeps Sqrt defined when
                    // rounding puts |x| a little above a. Both +y and −y are tried below.
                    btx = minorlen * Math.Sqrt(Math.Abs(1 - rvalues[i] * rvalues[i] / a2 ));

                    aPoint.X = rvalues[i];
                    aPoint.Y = (float)btx;
                    // A candidate counts only if its parametric angle lies within the arc's range,
                    // ends included.
                    double arcp = EllipseUtil.ParametricAngleOfPointOnEllipticalArc(aPoint, majorlen, minorlen);
                    bool haveAnswer = MathUtil.AngleOnOrInsideRange((float)arcp, arcStart, arcSweep);
                    if (haveAnswer)
                    {
                        // compare the slope of the lines formed any points on the 
                        // ellipse and the given point and the line formed by 
                        // the given point and the center of ellipse
                        double tmpAngle1 = Math.Atan2(btx * a2, rvalues[i] * b2);
                        // tmpAngle1 is the direction of the ellipse normal at the candidate, along
                        // (x·b², y·a²), and tmpAngle2 is the direction from the candidate to the
                        // point. They agree within 0.01 rad only when the point lies on that
                        // normal, which rejects the wrong sign of y.
                        double tmpAngle2 = Math.Atan2((rotatedPoint.Y - btx), 
                                                        (rotatedPoint.X - rvalues[i]));
                        // The ±π forms accept a point on the inner side of the curve, where the
                        // direction to it is opposite the outward normal. Both signs are needed
                        // because Atan2 results lie in (−π, π], so the opposite direction can fall
                        // on either side.
                        if (MathUtil.DoubleEq(tmpAngle1, tmpAngle2, 0.01f) ||
                                MathUtil.DoubleEq(tmpAngle1 + System.Math.PI, tmpAngle2, 0.01f) ||
                                MathUtil.DoubleEq(tmpAngle1 - System.Math.PI, tmpAngle2, 0.01f))
                        {
                            double tmpdist = rotatedPoint.DistanceTo(rvalues[i], (float)btx);
                            if (tmpdist < distofaspoint)
                                distofaspoint = tmpdist;
                        }
                    }
                    // Repeats the same test for the mirrored candidate below the major axis.
                    btx = -btx;
                    
                    aPoint.X = rvalues[i];
                    aPoint.Y = (float)btx;
                    arcp = EllipseUtil.ParametricAngleOfPointOnEllipticalArc(aPoint, majorlen, minorlen);
                    haveAnswer = MathUtil.AngleOnOrInsideRange((float)arcp, arcStart, arcSweep);
                    if (haveAnswer)
                    {
                        // compare the slope of the lines formed any points on the 
                        // ellipse and the given point and the line formed by 
                        // the given point and the center of ellipse
                        double tmpAngle1 = Math.Atan2(btx * a2, rvalues[i] * b2);
                        double tmpAngle2 = Math.Atan2((rotatedPoint.Y - btx),
                                                        (rotatedPoint.X - rvalues[i]));
                        if (MathUtil.DoubleEq(tmpAngle1, tmpAngle2, 0.01f) ||
                                MathUtil.DoubleEq(tmpAngle1 + System.Math.PI, tmpAngle2, 0.01f) ||
                                MathUtil.DoubleEq(tmpAngle1 - System.Math.PI, tmpAngle2, 0.01f))
                        {
                            double tmpdist = rotatedPoint.DistanceTo(rvalues[i], (float)btx);
                            if (tmpdist < distofaspoint)
                                distofaspoint = tmpdist;
                        }
                    }
                }

                // check the ends of the minor axis of the ellipse
                // check if any point on the minor axis is close to the given point
                float distOfMinorAxis;
                if (FindAClosestPointOnTheMinorAxisToGivenPoint(rotatedPoint, majorlen, minorlen,
                                    arcStart, arcSweep,
                                    out distOfMinorAxis))
                {
                    if (distOfMinorAxis < distofaspoint)
                        distofaspoint = distOfMinorAxis;
                }
                // The smallest candidate distance kept above.
                return (float)distofaspoint;
            }
            else 
            {
                // circular arc, so we need to deal as such

                if (Math.Abs(arcSweep) >= 2.0f * Math.PI)
                {
                    // last check for closeness of point to arc if the 
                    // sweep is more than one circle
                    // check if the point is within the circle
                    return (float)Math.Abs(rotatedPoint.DistanceTo(0, 0) - majorlen);
                }

                // For a circle, the direction of the point from the centre equals the parametric
                // angle, so it can be checked directly against the arc's range.
                float angle = PointUtil.DirectionAngleTo(0f, 0f, rotatedPoint);

                // Within the range, the nearest arc point lies on the ray toward the point, so the
                // distance is |distance to centre − radius|. Arcs of a full turn or more already
                // returned this value above without a range check.
                if (MathUtil.AngleOnOrInsideRange(angle, arcStart, arcSweep))
                {
                    // the point is within the angle sweep of the arc and is 
                    // perpendicular to same direction of the major axis
                    return (float)Math.Abs(rotatedPoint.DistanceTo(0, 0) - majorlen);
                }
                else
                {
                    // last check for closeness of point to arc if the segment's angle 
                    // is one circle or less
                    // compare the slope of the lines formed any points on the 
                    // ellipse and the given point and the line formed by 
                    // the given point and the center of ellipse
                    float distToStartPoint = rotatedPoint.DistanceTo(
                                                  (float)(majorlen * Math.Cos(arcStart)), 
                                                  (float)(majorlen * Math.Sin(arcStart)));
                    float distToEndPoint = rotatedPoint.DistanceTo(
                                                  (float)(majorlen * Math.Cos(arcStart + arcSweep)),
                                                  (float)(majorlen * Math.Sin(arcStart + arcSweep)));

                    // Outside the range the nearer endpoint wins, with the start point taken on a
                    // tie. Example: radius 2, start 0, sweep π/2 and local point (−3, 0) put the
                    // endpoints (2, 0) and (0, 2) at 5 and about 3.606, so 3.606 is returned.
                    if (distToStartPoint <= distToEndPoint)
                    {
                        return distToStartPoint;
                    }
                    else
                    {
                        return distToEndPoint;
                    }
                }
            }
        }

        public LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point)
        {
            LorderiaPoint retVal = null;

            return retVal;
        }

        /// <summary>
        /// Overwrites minimumX with the smallest x of the arc, ignoring what the caller passed in,
        /// and returns true. The candidates are the two endpoints and the two points of the full
        /// ellipse where x is extreme. Each extreme is added only if its parametric angle falls
        /// inside the arc's range.
        /// </summary>
        public bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;

            // consider the two end points of the arc first
            float minorlen = ellipticalArc.MajorLength;
            // minorlen holds MajorLength, the length along AxisAngle, and majorlen holds
            // MajorLength·RatioMinorMajor, the length across it; the formulas below use them in
            // that sense.
            float majorlen = minorlen * ellipticalArc.RatioMinorMajor;
            // The x of the point at parameter t is centre.X + minorlen·cos t·cos θ − majorlen·sin
            // t·sin θ, with θ = AxisAngle. Here t is StartAngle, and StartAngle + SweepAngle for
            // the end point.
            double startPtX = ellipticalArc.CenterPoint.X + 
                                minorlen * Math.Cos(ellipticalArc.StartAngle) * 
                                                  Math.Cos(ellipticalArc.AxisAngle) -
                                majorlen * Math.Sin(ellipticalArc.StartAngle) *
                                                  Math.Sin(ellipticalArc.AxisAngle);
            double endPtX = ellipticalArc.CenterPoint.X +
                                minorlen * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * 
                                                    Math.Cos(ellipticalArc.AxisAngle) -
                                majorlen * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * 
                                                  Math.Sin(ellipticalArc.AxisAngle);
            minimumX = (float)Math.Min(startPtX, endPtX);

            // check the minor axis
            double minorAngle1 = Math.Atan2(- majorlen * Math.Sin(ellipticalArc.AxisAngle),
                                            minorlen * Math.Cos(ellipticalArc.AxisAngle));
            // Setting dx/dt = −minorlen·sin t·cos θ − majorlen·cos t·sin θ to zero gives tan t =
            // −majorlen·sin θ / (minorlen·cos θ), and minorAngle1 is that solution from Atan2.
            if (MathUtil.AngleInsideRange((float)minorAngle1,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                // Only an extreme that the arc actually passes through can push the box beyond its
                // endpoints.
                float pointX = (float)(ellipticalArc.CenterPoint.X +
                                       minorlen * Math.Cos(minorAngle1) * Math.Cos(ellipticalArc.AxisAngle) -
                                       majorlen * Math.Sin(minorAngle1) * Math.Sin(ellipticalArc.AxisAngle));
                
                minimumX = Math.Min(minimumX, pointX);
            }
            // The other extreme lies half a turn away. Adding 3π and taking the remainder by 2π
            // shifts the angle by π and leaves it in [0, 2π).
            minorAngle1 = (minorAngle1 + 3 * Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)minorAngle1,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointX = (float)(ellipticalArc.CenterPoint.X +
                                       minorlen * Math.Cos(minorAngle1) * Math.Cos(ellipticalArc.AxisAngle) -
                                       majorlen * Math.Sin(minorAngle1) * Math.Sin(ellipticalArc.AxisAngle));

                minimumX = Math.Min(minimumX, pointX);
            }

            return true;
        }

        /// <summary>
        /// Same scheme as BoundaryMinimumX for y, with the smallest y written into minimumY. Here
        /// y(t) = centre.Y + minorlen·cos t·sin θ + majorlen·sin t·cos θ, whose derivative vanishes
        /// at tan t = majorlen·cos θ / (minorlen·sin θ), solved with Atan2 below.
        /// </summary>
        public bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;

            // consider the two end points of the arc first
            float minorlen = ellipticalArc.MajorLength;
            float majorlen = minorlen * ellipticalArc.RatioMinorMajor;
            double startPtY = ellipticalArc.CenterPoint.Y +
                                minorlen * Math.Cos(ellipticalArc.StartAngle) *
                                                  Math.Sin(ellipticalArc.AxisAngle) +
                                majorlen * Math.Sin(ellipticalArc.StartAngle) *
                                                  Math.Cos(ellipticalArc.AxisAngle);
            double endPtY = ellipticalArc.CenterPoint.Y +
                                minorlen * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                                                    Math.Sin(ellipticalArc.AxisAngle) +
                                majorlen * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                                                  Math.Cos(ellipticalArc.AxisAngle);
            minimumY = (float)Math.Min(startPtY, endPtY);

            // check the minor axis
            double minorAngle1 = Math.Atan2(majorlen * Math.Cos(ellipticalArc.AxisAngle),
                                            minorlen * Math.Sin(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)minorAngle1,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointY = (float)(ellipticalArc.CenterPoint.Y +
                                       minorlen * Math.Cos(minorAngle1) * Math.Sin(ellipticalArc.AxisAngle) +
                                       majorlen * Math.Sin(minorAngle1) * Math.Cos(ellipticalArc.AxisAngle));

                minimumY = Math.Min(minimumY, pointY);
            }
            minorAngle1 = (minorAngle1 + 3 * Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)minorAngle1,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointY = (float)(ellipticalArc.CenterPoint.Y +
                                       minorlen * Math.Cos(minorAngle1) * Math.Sin(ellipticalArc.AxisAngle) +
                                       majorlen * Math.Sin(minorAngle1) * Math.Cos(ellipticalArc.AxisAngle));

                minimumY = Math.Min(minimumY, pointY);
            }

            return true;
        }

        /// <summary>
        /// Mirror of BoundaryMinimumX, taking the largest x of the endpoints and of the in-range x
        /// extremes of the ellipse; maximumX is overwritten.
        /// </summary>
        public bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;

            // consider the two end points of the arc first
            float minorlen = ellipticalArc.MajorLength;
            float majorlen = minorlen * ellipticalArc.RatioMinorMajor;
            double startPtX = ellipticalArc.CenterPoint.X + 
                                minorlen * Math.Cos(ellipticalArc.StartAngle) * 
                                                  Math.Cos(ellipticalArc.AxisAngle) -
                                majorlen * Math.Sin(ellipticalArc.StartAngle) *
                                                  Math.Sin(ellipticalArc.AxisAngle);
            double endPtX = ellipticalArc.CenterPoint.X +
                                minorlen * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * 
                                                    Math.Cos(ellipticalArc.AxisAngle) -
                                majorlen * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * 
                                                  Math.Sin(ellipticalArc.AxisAngle);
            maximumX = (float)Math.Max(startPtX, endPtX);

            // check the minor axis
            double minorAngle1 = Math.Atan2(- majorlen * Math.Sin(ellipticalArc.AxisAngle),
                                            minorlen * Math.Cos(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)minorAngle1,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointX = (float)(ellipticalArc.CenterPoint.X +
                                       minorlen * Math.Cos(minorAngle1) * Math.Cos(ellipticalArc.AxisAngle) -
                                       majorlen * Math.Sin(minorAngle1) * Math.Sin(ellipticalArc.AxisAngle));
                
                maximumX = Math.Max(maximumX, pointX);
            }
            minorAngle1 = (minorAngle1 + 3 * Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)minorAngle1,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointX = (float)(ellipticalArc.CenterPoint.X +
                                       minorlen * Math.Cos(minorAngle1) * Math.Cos(ellipticalArc.AxisAngle) -
                                       majorlen * Math.Sin(minorAngle1) * Math.Sin(ellipticalArc.AxisAngle));

                maximumX = Math.Max(maximumX, pointX);
            }

            return true;
        }

        /// <summary>
        /// Mirror of BoundaryMinimumY, taking the largest y; maximumY is overwritten.
        /// </summary>
        public bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;

            // consider the two end points of the arc first
            float minorlen = ellipticalArc.MajorLength;
            float majorlen = minorlen * ellipticalArc.RatioMinorMajor;
            double startPtY = ellipticalArc.CenterPoint.Y +
                                minorlen * Math.Cos(ellipticalArc.StartAngle) *
                                                  Math.Sin(ellipticalArc.AxisAngle) +
                                majorlen * Math.Sin(ellipticalArc.StartAngle) *
                                                  Math.Cos(ellipticalArc.AxisAngle);
            double endPtY = ellipticalArc.CenterPoint.Y +
                                minorlen * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                                                    Math.Sin(ellipticalArc.AxisAngle) +
                                majorlen * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                                                  Math.Cos(ellipticalArc.AxisAngle);
            maximumY = (float)Math.Max(startPtY, endPtY);

            // check the minor axis
            double minorAngle1 = Math.Atan2(majorlen * Math.Cos(ellipticalArc.AxisAngle),
                                            minorlen * Math.Sin(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)minorAngle1,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointY = (float)(ellipticalArc.CenterPoint.Y +
                                       minorlen * Math.Cos(minorAngle1) * Math.Sin(ellipticalArc.AxisAngle) +
                                       majorlen * Math.Sin(minorAngle1) * Math.Cos(ellipticalArc.AxisAngle));

                maximumY = Math.Max(maximumY, pointY);
            }
            minorAngle1 = (minorAngle1 + 3 * Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)minorAngle1,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointY = (float)(ellipticalArc.CenterPoint.Y +
                                       minorlen * Math.Cos(minorAngle1) * Math.Sin(ellipticalArc.AxisAngle) +
                                       majorlen * Math.Sin(minorAngle1) * Math.Cos(ellipticalArc.AxisAngle));

                maximumY = Math.Max(maximumY, pointY);
            }

            return true;
        }

        /// <summary>
        /// Sets both coordinates of the given point to the box minima. The y comes from the
        /// endpoints and the in-range y extremes, then the x from the endpoints and the in-range x
        /// extremes. The point object passed in is written to, not replaced.
        /// </summary>
        public bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            
            // consider the two end points of the arc first
            float minorlen = ellipticalArc.MajorLength;
            float majorlen = minorlen * ellipticalArc.RatioMinorMajor;
            double startPtX = ellipticalArc.CenterPoint.X + 
                                minorlen * Math.Cos(ellipticalArc.StartAngle) * 
                                                  Math.Cos(ellipticalArc.AxisAngle) -
                                majorlen * Math.Sin(ellipticalArc.StartAngle) *
                                                  Math.Sin(ellipticalArc.AxisAngle);
            double endPtX = ellipticalArc.CenterPoint.X +
                                minorlen * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * 
                                                    Math.Cos(ellipticalArc.AxisAngle) -
                                majorlen * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * 
                                                  Math.Sin(ellipticalArc.AxisAngle);
            double startPtY = ellipticalArc.CenterPoint.Y +
                                minorlen * Math.Cos(ellipticalArc.StartAngle) *
                                                  Math.Sin(ellipticalArc.AxisAngle) +
                                majorlen * Math.Sin(ellipticalArc.StartAngle) *
                                                  Math.Cos(ellipticalArc.AxisAngle);
            double endPtY = ellipticalArc.CenterPoint.Y +
                                minorlen * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                                                    Math.Sin(ellipticalArc.AxisAngle) +
                                majorlen * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                                                  Math.Cos(ellipticalArc.AxisAngle);
            lowerLeftCorner.X = (float)Math.Min(startPtX, endPtX);
            lowerLeftCorner.Y = (float)Math.Min(startPtY, endPtY);

            double minorAngleY = Math.Atan2(majorlen * Math.Cos(ellipticalArc.AxisAngle),
                                            minorlen * Math.Sin(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)minorAngleY,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointY = (float)(ellipticalArc.CenterPoint.Y +
                                       minorlen * Math.Cos(minorAngleY) * Math.Sin(ellipticalArc.AxisAngle) +
                                       majorlen * Math.Sin(minorAngleY) * Math.Cos(ellipticalArc.AxisAngle));

                lowerLeftCorner.Y = Math.Min(lowerLeftCorner.Y, pointY);
            }
            minorAngleY = (minorAngleY + 3 * Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)minorAngleY, 
                                        ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointY = (float)(ellipticalArc.CenterPoint.Y +
                                       minorlen * Math.Cos(minorAngleY) * Math.Sin(ellipticalArc.AxisAngle) +
                                       majorlen * Math.Sin(minorAngleY) * Math.Cos(ellipticalArc.AxisAngle));

                lowerLeftCorner.Y = Math.Min(lowerLeftCorner.Y, pointY);
            }

            double minorAngleX = Math.Atan2(- majorlen * Math.Sin(ellipticalArc.AxisAngle),
                                            minorlen * Math.Cos(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)minorAngleX, 
                                        ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointX = (float)(ellipticalArc.CenterPoint.X +
                                       minorlen * Math.Cos(minorAngleX) * Math.Cos(ellipticalArc.AxisAngle) -
                                       majorlen * Math.Sin(minorAngleX) * Math.Sin(ellipticalArc.AxisAngle));

                lowerLeftCorner.X = Math.Min(lowerLeftCorner.X, pointX);
            }
            minorAngleX = (minorAngleX + 3 * Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)minorAngleX, 
                                        ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointX = (float)(ellipticalArc.CenterPoint.X +
                                       minorlen * Math.Cos(minorAngleX) * Math.Cos(ellipticalArc.AxisAngle) -
                                       majorlen * Math.Sin(minorAngleX) * Math.Sin(ellipticalArc.AxisAngle));

                lowerLeftCorner.X = Math.Min(lowerLeftCorner.X, pointX);
            }

            return true;
        }

        /// <summary>
        /// Counterpart of BoundaryLowerLeftCorner using maxima: writes the largest y, then the
        /// largest x, into the given point.
        /// </summary>
        public bool BoundaryUpperRightCorner(LorderiaShape shape, LorderiaPoint upperRightCorner)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;
            
            // consider the two end points of the arc first
            float minorlen = ellipticalArc.MajorLength;
            float majorlen = minorlen * ellipticalArc.RatioMinorMajor;
            double startPtX = ellipticalArc.CenterPoint.X + 
                                minorlen * Math.Cos(ellipticalArc.StartAngle) * 
                                                  Math.Cos(ellipticalArc.AxisAngle) -
                                majorlen * Math.Sin(ellipticalArc.StartAngle) *
                                                  Math.Sin(ellipticalArc.AxisAngle);
            double endPtX = ellipticalArc.CenterPoint.X +
                                minorlen * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * 
                                                    Math.Cos(ellipticalArc.AxisAngle) -
                                majorlen * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * 
                                                  Math.Sin(ellipticalArc.AxisAngle);
            double startPtY = ellipticalArc.CenterPoint.Y +
                                minorlen * Math.Cos(ellipticalArc.StartAngle) *
                                                  Math.Sin(ellipticalArc.AxisAngle) +
                                majorlen * Math.Sin(ellipticalArc.StartAngle) *
                                                  Math.Cos(ellipticalArc.AxisAngle);
            double endPtY = ellipticalArc.CenterPoint.Y +
                                minorlen * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                                                    Math.Sin(ellipticalArc.AxisAngle) +
                                majorlen * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                                                  Math.Cos(ellipticalArc.AxisAngle);
            upperRightCorner.X = (float)Math.Max(startPtX, endPtX);
            upperRightCorner.Y = (float)Math.Max(startPtY, endPtY);

            double minorAngleY = Math.Atan2(majorlen * Math.Cos(ellipticalArc.AxisAngle),
                                            minorlen * Math.Sin(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)minorAngleY, 
                                        ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointY = (float)(ellipticalArc.CenterPoint.Y +
                                       minorlen * Math.Cos(minorAngleY) * Math.Sin(ellipticalArc.AxisAngle) +
                                       majorlen * Math.Sin(minorAngleY) * Math.Cos(ellipticalArc.AxisAngle));

                upperRightCorner.Y = Math.Max(upperRightCorner.Y, pointY);
            }
            minorAngleY = (minorAngleY + 3 * Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)minorAngleY, 
                                        ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointY = (float)(ellipticalArc.CenterPoint.Y +
                                       minorlen * Math.Cos(minorAngleY) * Math.Sin(ellipticalArc.AxisAngle) +
                                       majorlen * Math.Sin(minorAngleY) * Math.Cos(ellipticalArc.AxisAngle));

                upperRightCorner.Y = Math.Max(upperRightCorner.Y, pointY);
            }

            double minorAngleX = Math.Atan2(- majorlen * Math.Sin(ellipticalArc.AxisAngle),
                                            minorlen * Math.Cos(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)minorAngleX, 
                                        ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointX = (float)(ellipticalArc.CenterPoint.X +
                                       minorlen * Math.Cos(minorAngleX) * Math.Cos(ellipticalArc.AxisAngle) -
                                       majorlen * Math.Sin(minorAngleX) * Math.Sin(ellipticalArc.AxisAngle));

                upperRightCorner.X = Math.Max(upperRightCorner.X, pointX);
            }
            minorAngleX = (minorAngleX + 3 * Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)minorAngleX, 
                                        ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointX = (float)(ellipticalArc.CenterPoint.X +
                                       minorlen * Math.Cos(minorAngleX) * Math.Cos(ellipticalArc.AxisAngle) -
                                       majorlen * Math.Sin(minorAngleX) * Math.Sin(ellipticalArc.AxisAngle));

                upperRightCorner.X = Math.Max(upperRightCorner.X, pointX);
            }

            return true;
        }

        /// <summary>
        /// Fills shapeBoundary with the arc's axis-aligned bounding box in one pass, combining the
        /// endpoint box with each in-range x and y extreme of the ellipse. Example: centre (0, 0),
        /// MajorLength 2, ratio 0.5, AxisAngle 0, start 0, sweep π gives endpoints (2, 0) and (−2,
        /// 0). The y extreme at t = π/2 lies within the span and adds y = 1, while the one at 3π/2
        /// lies outside, so the box runs from (−2, 0) to (2, 1).
        /// </summary>
        public bool Boundary(LorderiaShape shape, LorderiaRectangle shapeBoundary)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;

            // consider the two end points of the arc first
            float minorlen = ellipticalArc.MajorLength;
            float majorlen = minorlen * ellipticalArc.RatioMinorMajor;
            double startPtX = ellipticalArc.CenterPoint.X + 
                                minorlen * Math.Cos(ellipticalArc.StartAngle) * 
                                                  Math.Cos(ellipticalArc.AxisAngle) -
                                majorlen * Math.Sin(ellipticalArc.StartAngle) *
                                                  Math.Sin(ellipticalArc.AxisAngle);
            double endPtX = ellipticalArc.CenterPoint.X +
                                minorlen * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * 
                                                    Math.Cos(ellipticalArc.AxisAngle) -
                                majorlen * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * 
                                                  Math.Sin(ellipticalArc.AxisAngle);
            double startPtY = ellipticalArc.CenterPoint.Y +
                                minorlen * Math.Cos(ellipticalArc.StartAngle) *
                                                  Math.Sin(ellipticalArc.AxisAngle) +
                                majorlen * Math.Sin(ellipticalArc.StartAngle) *
                                                  Math.Cos(ellipticalArc.AxisAngle);
            double endPtY = ellipticalArc.CenterPoint.Y +
                                minorlen * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                                                    Math.Sin(ellipticalArc.AxisAngle) +
                                majorlen * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                                                  Math.Cos(ellipticalArc.AxisAngle);
            shapeBoundary.LowerLeftPoint.X = (float)Math.Min(startPtX, endPtX);
            shapeBoundary.LowerLeftPoint.Y = (float)Math.Min(startPtY, endPtY);
            shapeBoundary.UpperRightPoint.X = (float)Math.Max(startPtX, endPtX);
            shapeBoundary.UpperRightPoint.Y = (float)Math.Max(startPtY, endPtY);

            // check the minor axis in the y direction
            double minorAngleY = Math.Atan2(majorlen * Math.Cos(ellipticalArc.AxisAngle),
                                            minorlen * Math.Sin(ellipticalArc.AxisAngle));

            if (MathUtil.AngleInsideRange((float)minorAngleY,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointY = (float)(ellipticalArc.CenterPoint.Y +
                                       minorlen * Math.Cos(minorAngleY) * Math.Sin(ellipticalArc.AxisAngle) +
                                       majorlen * Math.Sin(minorAngleY) * Math.Cos(ellipticalArc.AxisAngle));

                shapeBoundary.LowerLeftPoint.Y = Math.Min(shapeBoundary.LowerLeftPoint.Y, pointY);
                shapeBoundary.UpperRightPoint.Y = Math.Max(shapeBoundary.UpperRightPoint.Y, pointY);
            }
            minorAngleY = (minorAngleY + 3 * Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)minorAngleY,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointY = (float)(ellipticalArc.CenterPoint.Y +
                                       minorlen * Math.Cos(minorAngleY) * Math.Sin(ellipticalArc.AxisAngle) +
                                       majorlen * Math.Sin(minorAngleY) * Math.Cos(ellipticalArc.AxisAngle));

                shapeBoundary.LowerLeftPoint.Y = Math.Min(shapeBoundary.LowerLeftPoint.Y, pointY);
                shapeBoundary.UpperRightPoint.Y = Math.Max(shapeBoundary.UpperRightPoint.Y, pointY);
            }

            // check the minor axis in the x direction
            double minorAngleX = Math.Atan2(- majorlen * Math.Sin(ellipticalArc.AxisAngle),
                                            minorlen * Math.Cos(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)minorAngleX,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointX = (float)(ellipticalArc.CenterPoint.X +
                                       minorlen * Math.Cos(minorAngleX) * Math.Cos(ellipticalArc.AxisAngle) -
                                       majorlen * Math.Sin(minorAngleX) * Math.Sin(ellipticalArc.AxisAngle));

                shapeBoundary.LowerLeftPoint.X = Math.Min(shapeBoundary.LowerLeftPoint.X, pointX);
                shapeBoundary.UpperRightPoint.X = Math.Max(shapeBoundary.UpperRightPoint.X, pointX);
            }
            minorAngleX = (minorAngleX + 3 * Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)minorAngleX,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointX = (float)(ellipticalArc.CenterPoint.X +
                                       minorlen * Math.Cos(minorAngleX) * Math.Cos(ellipticalArc.AxisAngle) -
                                       majorlen * Math.Sin(minorAngleX) * Math.Sin(ellipticalArc.AxisAngle));

                shapeBoundary.LowerLeftPoint.X = Math.Min(shapeBoundary.LowerLeftPoint.X, pointX);
                shapeBoundary.UpperRightPoint.X = Math.Max(shapeBoundary.UpperRightPoint.X, pointX);
            }

            return true;
        }

        /// <summary>
        /// Width from the same x candidates as BoundaryMinimumX and BoundaryMaximumX, computed
        /// together. For a full turn of an ellipse with AxisAngle 0 it is 2·MajorLength.
        /// </summary>
        public bool BoundaryWidth(LorderiaShape shape, ref float width)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;

            // consider the two end points of the arc first
            float minorlen = ellipticalArc.MajorLength;
            float majorlen = minorlen * ellipticalArc.RatioMinorMajor;
            double startPtX = ellipticalArc.CenterPoint.X + 
                                minorlen * Math.Cos(ellipticalArc.StartAngle) * 
                                                  Math.Cos(ellipticalArc.AxisAngle) -
                                majorlen * Math.Sin(ellipticalArc.StartAngle) *
                                                  Math.Sin(ellipticalArc.AxisAngle);
            double endPtX = ellipticalArc.CenterPoint.X +
                                minorlen * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * 
                                                    Math.Cos(ellipticalArc.AxisAngle) -
                                majorlen * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) * 
                                                  Math.Sin(ellipticalArc.AxisAngle);
            float minimumX = (float)Math.Min(startPtX, endPtX);
            float maximumX = (float)Math.Max(startPtX, endPtX);

            // check the minor axis in the x direction
            double minorAngleX = Math.Atan2(- majorlen * Math.Sin(ellipticalArc.AxisAngle),
                                            minorlen * Math.Cos(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)minorAngleX,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointX = (float)(ellipticalArc.CenterPoint.X +
                                       minorlen * Math.Cos(minorAngleX) * Math.Cos(ellipticalArc.AxisAngle) -
                                       majorlen * Math.Sin(minorAngleX) * Math.Sin(ellipticalArc.AxisAngle));

                minimumX = Math.Min(minimumX, pointX);
                maximumX = Math.Max(maximumX, pointX);
            }
            minorAngleX = (minorAngleX + 3 * Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)minorAngleX,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointX = (float)(ellipticalArc.CenterPoint.X +
                                       minorlen * Math.Cos(minorAngleX) * Math.Cos(ellipticalArc.AxisAngle) -
                                       majorlen * Math.Sin(minorAngleX) * Math.Sin(ellipticalArc.AxisAngle));

                minimumX = Math.Min(minimumX, pointX);
                maximumX = Math.Max(maximumX, pointX);
            }
            width = maximumX - minimumX;

            return true;
        }

        /// <summary>
        /// Height from the endpoints' y and the in-range y extremes. For a full turn of an ellipse
        /// with AxisAngle 0 it is 2·MajorLength·RatioMinorMajor.
        /// </summary>
        public bool BoundaryHeight(LorderiaShape shape, ref float height)
        {
            LorderiaEllipticalArc ellipticalArc = (LorderiaEllipticalArc)shape;

            // consider the two end points of the arc first
            float minorlen = ellipticalArc.MajorLength;
            float majorlen = minorlen * ellipticalArc.RatioMinorMajor;
            double startPtY = ellipticalArc.CenterPoint.Y +
                                minorlen * Math.Cos(ellipticalArc.StartAngle) *
                                                  Math.Sin(ellipticalArc.AxisAngle) +
                                majorlen * Math.Sin(ellipticalArc.StartAngle) *
                                                  Math.Cos(ellipticalArc.AxisAngle);
            double endPtY = ellipticalArc.CenterPoint.Y +
                                minorlen * Math.Cos(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                                                    Math.Sin(ellipticalArc.AxisAngle) +
                                majorlen * Math.Sin(ellipticalArc.StartAngle + ellipticalArc.SweepAngle) *
                                                  Math.Cos(ellipticalArc.AxisAngle);
            float minimumY = (float)Math.Min(startPtY, endPtY);
            float maximumY = (float)Math.Max(startPtY, endPtY);

            double minorAngleY = Math.Atan2(majorlen * Math.Cos(ellipticalArc.AxisAngle),
                                            minorlen * Math.Sin(ellipticalArc.AxisAngle));
            if (MathUtil.AngleInsideRange((float)minorAngleY,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointY = (float)(ellipticalArc.CenterPoint.Y +
                                       minorlen * Math.Cos(minorAngleY) * Math.Sin(ellipticalArc.AxisAngle) +
                                       majorlen * Math.Sin(minorAngleY) * Math.Cos(ellipticalArc.AxisAngle));

                minimumY = Math.Min(minimumY, pointY);
                maximumY = Math.Max(maximumY, pointY);
            }
            minorAngleY = (minorAngleY + 3 * Math.PI) % (2 * Math.PI);
            if (MathUtil.AngleInsideRange((float)minorAngleY,
                                          ellipticalArc.StartAngle, ellipticalArc.SweepAngle))
            {
                float pointY = (float)(ellipticalArc.CenterPoint.Y +
                                       minorlen * Math.Cos(minorAngleY) * Math.Sin(ellipticalArc.AxisAngle) +
                                       majorlen * Math.Sin(minorAngleY) * Math.Cos(ellipticalArc.AxisAngle));

                minimumY = Math.Min(minimumY, pointY);
                maximumY = Math.Max(maximumY, pointY);
            }
            height = maximumY - minimumY;

            return true;
        }

        #endregion

#region STATIC METHODS

        /// <summary>
        /// Tests the segment point1–point2 against an ellipse centred at center, with semi-axis
        /// majorlen along x and minorlen along y. The segment is P(s) = point1 + s·(point2 −
        /// point1). Substituting into minorlen²·x² + majorlen²·y² = majorlen²·minorlen² (x, y
        /// relative to center) gives second·s² + first·s + zero = 0. A root in [0, 1] is a
        /// crossing, and it counts only if its parametric angle falls within start and sweep.
        /// </summary>
        private static bool IntersectionChecker(float majorlen, float minorlen,
                                                LorderiaPoint center, 
                                                float start, float sweep,
                                                LorderiaPoint point1, LorderiaPoint point2)
        {
            bool retVal = false;
            // tempx, tempy is the segment's direction vector, and tempoffx, tempoffy is its start
            // relative to the centre.
            double tempx = point2.X - point1.X;
            double tempy = point2.Y - point1.Y;
            double tempoffx = point1.X - center.X;
            double tempoffy = point1.Y - center.Y;
            // Example: a unit circle at the origin and the segment (−2, 0) to (2, 0) give second =
            // 16, first = −16 and zero = 3. The roots are 0.25 and 0.75, which are the points (−1,
            // 0) and (1, 0).
            double second = minorlen * minorlen * tempx * tempx + 
                            majorlen * majorlen * tempy * tempy;
            double first = minorlen * minorlen * 2 * tempx * tempoffx + 
                            majorlen * majorlen * 2 * tempy * tempoffy;
            double zero = minorlen * minorlen * tempoffx * tempoffx + 
                          majorlen * majorlen * tempoffy * tempoffy - 
                          majorlen * majorlen * minorlen * minorlen;
            // The coefficients go to FindRoot as floats, highest degree first, as the quartic does
            // in ShortestDistanceFromPoint.
            float[] quadratics = new float[]{(float)second, 
                                             (float)first,
                                             (float)zero};

            // With non-zero axes, second is zero only for a zero-length segment, and first is then
            // zero too; such a segment is reported as not crossing.
            if (second != 0.0 || first != 0.0)
            {
                ComplexNumber[] roots = MathUtil.FindRoot(quadratics);
                for (int iroots = 0; iroots < roots.Length; iroots++)
                {
                    if (roots[iroots].ImaginaryNumber == 0)
                    {
                        float solnT = (float)roots[iroots].RealNumber;
                        // Roots outside [0, 1] meet the ellipse on the segment's extension, not on
                        // the segment itself.
                        if (solnT >= 0f && 
                            solnT <= 1f)
                        {
                            // Dividing by the semi-axes turns the hit point into (cos t, sin t),
                            // so Atan2 yields its parametric angle t; the two hits in the example
                            // above give π and 0.
                            double tmpx = (solnT * tempx + tempoffx)/majorlen;
                            double tmpy = (solnT * tempy + tempoffy)/minorlen;
                            float anglep = (float)Math.Atan2(tmpy, tmpx);
                            bool onarc = MathUtil.AngleOnOrInsideRange(anglep,
                                                                    start, sweep);
                            if (onarc)
                            {
                                // The loop continues after a hit, and the result is true if any
                                // root qualified.
                                retVal = true;
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        private static bool FindAClosestPointOnTheMinorAxisToGivenPoint(
                                        LorderiaPoint point,
                                        float majorlen, float minorlen,
                                        float arcStart, float arcSweep,
                                        out float distance)
        {
            distance = float.MaxValue;
            return false;
        }

#endregion
    }
}
