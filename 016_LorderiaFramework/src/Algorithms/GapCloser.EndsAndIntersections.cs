/*
 * Geometry helpers for closing gaps between shapes and within one shape. Two methods append
 * crossing angles to a caller's list: the line case solves a quadratic and the ellipse case solves
 * a quartic in the tangent of the half-angle. Both use MathUtil.FindRoot after turning both shapes
 * by the first ellipse's negated AxisAngle. The path helpers rebuild a subpath as a full shape
 * from the previous end point, and the reversing and shifting code relies on this. GetEndPoints
 * copies a shape's two ends into points the caller owns. CloseShape closes a shape whose ends lie
 * within a tolerance by extending or trimming, by shifting one end, or by joining with a line, and
 * it builds its results on clones.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Util;
using LorderiaPoint = Lorderia.Framework.Shapes.LorderiaPoint;

namespace Lorderia.Framework.Algorithms
{
    public sealed partial class GapCloser
    {
        #region Crossings, subpaths, end points and closing one shape

        /// <summary>
        /// Adds the angles at which the line crosses the ellipse to _lstFlaot.
        /// </summary>
        /// <param name="_lorderiaEllipticalArc"></param>
        /// <param name="_lorderiaLine"></param>
        /// <param name="_lstFlaot"></param>
        private static void AddLineArcCrossingAngles(LorderiaEllipticalArc _lorderiaEllipticalArc, LorderiaLine _lorderiaLine, List<float> _lstFlaot)
        {
            //让椭圆和直线同时向上次的反方向旋转
            LorderiaLine tempLine = (LorderiaLine)_lorderiaLine.Clone();
            // The line and the ellipse are both turned by the arc's negated AxisAngle. The
            // quadratic below treats the major semi-axis as lying along x and the minor along y,
            // so it is solved in this turned frame and not on the originals.
            tempLine.Rotate(-_lorderiaEllipticalArc.AxisAngle);
            LorderiaEllipticalArc tempArc = (LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone();
            tempArc.Rotate(-_lorderiaEllipticalArc.AxisAngle);
            //set a = majorLen,b = minorLen
            double major = tempArc.MajorLength;
            // The minor length comes from the ratio. For a major length of 10 and a ratio of 0.5
            // it is 5.
            double minor = tempArc.RatioMinorMajor * major;
            //求解交点问题
            double vectorX = tempLine.EndPoint.X - tempLine.StartPoint.X;
            // The line is written as P(t) = Start + t·(vectorX, vectorY), and centerX/centerY hold
            // its start relative to the ellipse centre. So t = 0 is the start point and t = 1 is
            // the end point.
            double vectorY = tempLine.EndPoint.Y - tempLine.StartPoint.Y;
            double centerX = tempLine.StartPoint.X - tempArc.CenterPoint.X;
            double centerY = tempLine.StartPoint.Y - tempArc.CenterPoint.Y;
            // calculate a and b
            double equation_a = minor * minor * vectorX * vectorX +
                                major * major * vectorY * vectorY;
            // Substituting P(t) into minor²·x² + major²·y² = major²·minor² gives equation_a·t² +
            // equation_b·t + equation_c = 0. With non-zero axes, equation_a is zero only for a
            // zero-length line.
            double equation_b = minor * minor * 2 * vectorX * centerX
                                + major * major * 2 * vectorY * centerY;
            double equation_c = minor * minor * centerX * centerX
                                + major * major * centerY * centerY -
                                major * major * minor * minor;
            // The coefficients are listed from the t² term down to the constant.
            double[] polyRoot = { equation_a, equation_b, equation_c };

            // according the param to calc the gap
            if (equation_a != 0 || equation_b != 0)
            {
                // This is reached unless equation_a and equation_b are both zero. In that case no
                // angle is added and the list is left unchanged.
                ComplexNumber[] resultRoot = MathUtil.FindRoot(polyRoot);
                for (int i = 0; i < resultRoot.Length; i++)
                {
                    // Complex roots mean the infinite line misses the ellipse. Roots are not
                    // limited to [0, 1], so crossings on the line's extension past either end are
                    // added too.
                    if (resultRoot[i].ImaginaryNumber == 0) //Real number, no imaginary part
                    {
                        double root = resultRoot[i].RealNumber;
                        // Undoing the translation and the axis scaling gives the ellipse
                        // parameter. Example: with major 4, minor 2 and a hit at (0, 2) relative
                        // to the centre, cosθ is 0 and sinθ is 1, so θ = π/2.
                        double cosTheta = (root * vectorX + centerX) / major;
                        double sinTheta = (root * vectorY + centerY) / minor;
                        // Atan2 yields θ between −π and π. It is the parametric angle of the
                        // ellipse in the turned frame, not the polar angle of the point.
                        float theta = (float)Math.Atan2(sinTheta, cosTheta);
                        _lstFlaot.Add(theta);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the angles on the first ellipse at which the two ellipses cross to _lstFlaot.
        /// </summary>
        /// <param name="_lorderiaEllipticalArc1"></param>
        /// <param name="_lorderiaEllipticalArc2"></param>
        /// <param name="_lstFlaot"></param>
        private static void AddArcArcCrossingAngles(LorderiaEllipticalArc _lorderiaEllipticalArc1, LorderiaEllipticalArc _lorderiaEllipticalArc2, List<float> _lstFlaot)
        {
            //the Small value
            float delta = 0.000001f;
            //Skip when both ellipses are the same one
            if (_lorderiaEllipticalArc1 != _lorderiaEllipticalArc2)
            {
                //让椭圆和直线同时向上次的反方向旋转
                LorderiaEllipticalArc tempArc = (LorderiaEllipticalArc)_lorderiaEllipticalArc2.Clone();
                // Both ellipses are turned by the first one's negated AxisAngle. In this frame the
                // first ellipse is treated as axis-aligned, and only the second keeps a tilt,
                // which is read into cosa and sina below.
                tempArc.Rotate(-_lorderiaEllipticalArc1.AxisAngle);
                LorderiaEllipticalArc tempArc1 = (LorderiaEllipticalArc)_lorderiaEllipticalArc1.Clone();
                tempArc1.Rotate(-_lorderiaEllipticalArc1.AxisAngle);
                //set a = majorLen,b = minorLen
                float major = tempArc1.MajorLength;
                float minor = tempArc1.RatioMinorMajor * major;
                float major1 = tempArc.MajorLength;
                float minor1 = tempArc.RatioMinorMajor * major1;
                // cosa and sina come from the AxisAngle that tempArc reports after the turn.
                double cosa = Math.Cos(tempArc.AxisAngle);
                double sina = Math.Sin(tempArc.AxisAngle);
                double centerX = tempArc1.CenterPoint.X;
                double centerY = tempArc1.CenterPoint.Y;
                double centerX1 = tempArc.CenterPoint.X;
                double centerY1 = tempArc.CenterPoint.Y;
                //求解交点问题
                double equation_angle = major1 * major1 * minor1 * minor1 * // parameter 0 for param a ^4
                                        (cosa * cosa + sina * sina) * (cosa * cosa + sina * sina);
                // cosa² + sina² is 1 up to rounding, so equation_angle above is major1²·minor1²,
                // the constant of the second ellipse's implicit equation.
                double equation_angle1 = 2 * cosa * sina * (minor1 * minor1 - major1 * major1); //param 1 for param a ^3
                // vt_a1 and vt_b1 hold the first centre minus the second, the offset used in every
                // coefficient that follows.
                double vt_a1 = centerX - centerX1;
                double vt_b1 = centerY - centerY1;
                // equation_ab, equation_ab1 and equation_angle1 are the x², y² and xy coefficients
                // of the tilted second ellipse, for points taken relative to its centre. The first
                // ellipse's point (vt_a1 + major·cos dt, vt_b1 + minor·sin dt) is substituted with
                // u = tan(dt/2), which gives a quartic in u.
                double equation_ab = minor1 * minor1 * cosa * cosa +
                                     major1 * major1 * sina * sina;  //param 2 for param a ^2
                double equation_ab1 = minor1 * minor1 * sina * sina +
                                     major1 * major1 * cosa * cosa;  //param 2 for param b ^2
                double equation_sum1 = equation_ab * major * major;  //param 4 for param a ^2
                double equation_sum2 = equation_ab1 * minor * minor;  //param 4 for param b ^2
                double equation_a2 = 2 * equation_ab * vt_a1 * major + equation_angle1 * vt_b1 * major;//param 3 for param a
                double equation_a3 = 2 * vt_b1 * equation_ab1 * minor + //param 3 for param b
                                    equation_angle1 * vt_a1 * minor;
                double equation_all = equation_angle1 * major * minor;  // param 1 for param a ^2 * b ^2 
                double equation_const = equation_ab * vt_a1 * vt_a1 +    //param 0 for param 
                                        equation_ab1 * vt_b1 * vt_b1 +
                                        equation_angle1 * vt_a1 * vt_b1 -
                                        equation_angle;
                // result_equ2 and result_equ6 differ only in the sign of equation_a2, and
                // result_equ3 and result_equ5 differ only in the sign of equation_all.
                double result_equ2 = equation_sum1 + equation_const - equation_a2; // param 0 for parama & b
                double result_equ3 = 2 * equation_a3 - 2 * equation_all;//param 1  for parama & b
                double result_equ4 = 4 * equation_sum2 + 2 * equation_const - 2 * equation_sum1;//param2  for parama & b
                double result_equ5 = 2 * equation_a3 + 2 * equation_all; //param 3  for parama & b
                double result_equ6 = equation_sum1 + equation_const + equation_a2;//param 4  for parama & b
                // polyRoot runs from the u⁴ coefficient (result_equ2) down to the constant
                // (result_equ6), the same high-to-low order as in the line case. The coefficients
                // are narrowed to float here.
                float[] polyRoot = { (float)result_equ2, (float)result_equ3, (float)result_equ4, (float)result_equ5, (float)result_equ6 };
                // according the param to calc the gap
                if (result_equ2 != 0 || result_equ3 != 0 || result_equ4 != 0 || result_equ5 != 0)
                {
                    // The solve is skipped when the u⁴ to u¹ coefficients are all zero; the
                    // constant alone is not checked.
                    ComplexNumber[] resultRoot = MathUtil.FindRoot(polyRoot);
                    for (int i = 0; i < resultRoot.Length; i++)
                    {
                        if (resultRoot[i].ImaginaryNumber == 0) //Real number, no imaginary part
                        {
                            // Each real root u maps back to dt = 2·atan(u), which lies strictly
                            // between −π and π, so dt = π has no finite u. Example: u = 1 gives dt
                            // = π/2 and dt1 = 3π/2.
                            double dt = 2 * Math.Atan(resultRoot[i].RealNumber);
                            double dt1 = dt + Math.PI;
                            dt = MathUtil.GetAngleInZeroTo2PI((float)dt);
                            dt1 = MathUtil.GetAngleInZeroTo2PI((float)dt1);
                            LorderiaPoint point = new LorderiaPoint();
                            LorderiaPoint point1 = new LorderiaPoint();
                            // cosTheta and sinTheta are the point at dt, taken relative to the
                            // second centre, projected onto the second ellipse's tilted axes and
                            // divided by minor1 and major1. point1 is then rebuilt from them.
                            double cosTheta = ((-major1 * sina * (vt_a1 + major * Math.Cos(dt)) + major1 * cosa * (vt_b1 + minor * Math.Sin(dt)))) / (minor1 * major1 * (sina * sina + cosa * cosa));
                            double sinTheta = (minor1 * cosa * (vt_a1 + major * Math.Cos(dt)) + minor1 * sina * (vt_b1 + minor * Math.Sin(dt))) / (minor1 * major1 * (sina * sina + cosa * cosa));
                            //calc the intersection Point
                            point.X = (float)(centerX + major * Math.Cos(dt));
                            point.Y = (float)(centerY + minor * Math.Sin(dt));
                            point1.X = (float)(centerX1 + major1 * cosa * sinTheta - minor1 * sina * cosTheta);
                            point1.Y = (float)(centerY1 + major1 * sina * sinTheta + minor1 * cosa * cosTheta);

                            // Both coordinates must agree within delta (0.000001) for dt to be
                            // kept.
                            bool ptEqual_x = MathUtil.FloatEq(point.X, point1.X, delta);
                            bool ptEqual_y = MathUtil.FloatEq(point.Y, point1.Y, delta);
                            if (ptEqual_x == true && ptEqual_y == true)//两个椭圆求交的用法,现在是第一个角度值
                            {
                                // At most one of dt and dt1 is added for each real root.
                                _lstFlaot.Add((float)dt);
                            }
                            else
                            {
                                // dt did not match, so the first ellipse's point is recomputed at
                                // the opposite parameter dt1 = dt + π.
                                point.X = (float)(centerX + major * Math.Cos(dt1));
                                point.Y = (float)(centerY + minor * Math.Sin(dt1));
                                // The same mapping as in the dt branch above, applied to dt1.
                                cosTheta = ((-major1 * sina * (vt_a1 + major * Math.Cos(dt1)) + major1 * cosa * (vt_b1 + minor * Math.Sin(dt1)))) / (minor1 * major1 * (sina * sina + cosa * cosa));
                                sinTheta = (minor1 * cosa * (vt_a1 + major * Math.Cos(dt1)) + minor1 * sina * (vt_b1 + minor * Math.Sin(dt1))) / (minor1 * major1 * (sina * sina + cosa * cosa));

                                point1.X = (float)(centerX1 + major1 * cosa * sinTheta - minor1 * sina * cosTheta);
                                point1.Y = (float)(centerY1 + major1 * sina * sinTheta + minor1 * cosa * cosTheta);
                                ptEqual_x = MathUtil.FloatEq(point.X, point1.X, delta);
                                ptEqual_y = MathUtil.FloatEq(point.Y, point1.Y, delta);
                                if (ptEqual_x == true && ptEqual_y == true)//两个椭圆求交的用法，现在是第二个角度值
                                {
                                    // If dt1 does not match either, this root adds nothing.
                                    _lstFlaot.Add((float)dt1);
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the point where subpath _index begins. Subpath 0 begins at the path start, and
        /// each later one begins at the previous subpath's end point. _index must be in [0, count].
        /// </summary>
        private static LorderiaPoint GetSubpathStart(LorderiaPath _lorderiaPath, int _index)
        {
            LorderiaPoint point = new LorderiaPoint();
            if (_index == 0)
            {
                point.Copy(_lorderiaPath.StartPointOfPath);
            }
            else
            {
                // Example: _index 2 starts at the end point of subpath 1.
                point.Copy(_lorderiaPath.SubpathList[_index - 1].SubpathEndPoint);
            }
            return point;
        }

        /// <summary>
        /// Builds subpath _index as a standalone shape. Unlike GetSubpathStart, _index must be
        /// below the subpath count, because SubpathList[_index] is read.
        /// </summary>
        private static LorderiaShape GetSubpathShape(LorderiaPath _lorderiaPath, int _index)
        {
            LorderiaPoint point = GetSubpathStart(_lorderiaPath, _index);
            // A subpath holds no start point of its own, so it needs the one from GetSubpathStart to
            // become a full shape.
            return _lorderiaPath.SubpathList[_index].GetShape(point);
        }

        /// <summary>
        /// Returns the same arc traced the other way: the start moves to the old end angle and the
        /// sweep is negated. Example: start 0 and sweep π/2 become start π/2 and sweep −π/2.
        /// </summary>
        private static LorderiaEllipticalArc ReverseArc(LorderiaEllipticalArc _lorderiaEllipticalArc)
        {
            LorderiaEllipticalArc arc = (LorderiaEllipticalArc)_lorderiaEllipticalArc.Clone();
            arc.StartAngle = _lorderiaEllipticalArc.StartAngle + _lorderiaEllipticalArc.SweepAngle;
            arc.SweepAngle = -_lorderiaEllipticalArc.SweepAngle;
            return arc;
        }

        private static LorderiaBezierPath ReverseBezierPath(LorderiaBezierPath _lorderiaBezierPath)
        {
            LorderiaBezierPath bezier = (LorderiaBezierPath)_lorderiaBezierPath.Clone();
            // The clone's control points are copied aside first, because the clone's list is
            // cleared and then refilled from the last point to the first.
            List<LorderiaPoint> controlPoints = new List<LorderiaPoint>();
            controlPoints.AddRange(bezier.ControlPoints);
            bezier.ControlPoints.Clear();
            for (int i = controlPoints.Count - 1; i >= 0; i--)
            {
                bezier.ControlPoints.Add(controlPoints[i]);
            }
            // The connection modes are reversed the same way, so their order follows the reversed
            // control points.
            IList<BezierConnectionMode> connectionModes = new List<BezierConnectionMode>(bezier.ConnectionModes);
            bezier.ConnectionModes.Clear();
            for (int i = connectionModes.Count - 1; i >= 0; i--)
            {
                bezier.ConnectionModes.Add(connectionModes[i]);
            }
            return bezier;
        }

        private static LorderiaPolyline ReversePolyline(LorderiaPolyline _lorderiaPolyline)
        {
            LorderiaPolyline polyline = (LorderiaPolyline)_lorderiaPolyline.Clone();
            // List.Reverse reorders the clone's vertex list in place.
            polyline.Vertices.Reverse();
            return polyline;
        }

        /// <summary>
        /// Rebuilds the path from its last subpath to its first, reversing each one, so the old end
        /// becomes the new start.
        /// </summary>
        private static LorderiaPath ReversePath(LorderiaPath _lorderiaPath)
        {
            LorderiaPath path = (LorderiaPath)_lorderiaPath.Clone();
            IList<Subpath> subpaths = _lorderiaPath.SubpathList;
            List<Subpath> reversedSubpaths = new List<Subpath>();
            for (int i = subpaths.Count - 1; i >= 0; i--)
            {
                // Shapes are read from the original path, whose start points are still in place.
                // Each subpath needs the end of the one before it as its start.
                LorderiaShape shape = GetSubpathShape(_lorderiaPath, i);
                LorderiaShape reversedShape;
                // Only the three subpath types below are handled; a subpath of any other type adds
                // nothing to the result.
                switch (subpaths[i].SubpathType)
                {
                    case SubpathType.Polyline:
                        reversedShape = ReversePolyline((LorderiaPolyline)shape);
                        PolylineSubpath polylineSubpath = new PolylineSubpath((LorderiaPolyline)reversedShape);
                        reversedSubpaths.Add(polylineSubpath);
                        break;
                    case SubpathType.EllipticalArc:
                        reversedShape = ReverseArc((LorderiaEllipticalArc)shape);
                        EllipticalArcSubpath arcSubpath = new EllipticalArcSubpath((LorderiaEllipticalArc)reversedShape);
                        reversedSubpaths.Add(arcSubpath);
                        break;
                    case SubpathType.BezierPath:
                        reversedShape = ReverseBezierPath((LorderiaBezierPath)shape);
                        BezierSubpath bezierSubpath = new BezierSubpath((LorderiaBezierPath)reversedShape);
                        reversedSubpaths.Add(bezierSubpath);
                        break;
                }
            }
            // Needs at least one subpath. Example: start A with subpaths ending at B and C gives
            // start C, followed by subpaths ending at B and then A.
            path.StartPointOfPath = subpaths[subpaths.Count - 1].SubpathEndPoint.Clone2D();
            // Clearing first makes AddSubpaths replace the clone's subpaths instead of appending
            // to them.
            path.SubpathList.Clear();
            path.AddSubpaths(reversedSubpaths);
            return path;
        }

        /// <summary>
        /// Splits the control points into cubic pieces of four points, each piece sharing its first
        /// point with the previous piece's last.
        /// </summary>
        private static List<Subpath> SubpathsFromControlPoints(LorderiaBezierPath _lorderiaBezierPath)
        {
            List<Subpath> subpaths = new List<Subpath>();
            IList<LorderiaPoint> pointList = _lorderiaBezierPath.ControlPoints;
            // Example: 7 points give pieces 0–3 and 3–6. 6 points give only 0–3, so points 4 and 5
            // go unused. Fewer than 4 points give an empty list.
            for (int i = 0; i < pointList.Count - 3; i += 3)
            {
                LorderiaPoint p0 = pointList[i];
                LorderiaPoint p1 = pointList[i + 1];
                LorderiaPoint p2 = pointList[i + 2];
                LorderiaPoint p3 = pointList[i + 3];

                BezierSubpath bezier = new BezierSubpath(p0, p1, p2, p3);
                subpaths.Add(bezier);
            }

            return subpaths;
        }

        /// <summary>
        /// Copies a shape's first and last point into the two points the caller owns and returns
        /// true. For an unlisted type, or a shape too small to have ends, it returns false without
        /// writing either point.
        /// </summary>
        private static bool GetEndPoints(LorderiaShape _lorderiaShape, LorderiaPoint _lorderiaPoint1, LorderiaPoint _lorderiaPoint2)
        {
            switch (_lorderiaShape.ShapeType)
            {
                case LorderiaShapeType.Polyline:
                    return GetPolylineEndPoints((LorderiaPolyline)_lorderiaShape, _lorderiaPoint1, _lorderiaPoint2);
                case LorderiaShapeType.EllipticalArc:
                    return GetArcEndPoints((LorderiaEllipticalArc)_lorderiaShape, _lorderiaPoint1, _lorderiaPoint2);
                case LorderiaShapeType.Line:
                    return GetLineEndPoints((LorderiaLine)_lorderiaShape, _lorderiaPoint1, _lorderiaPoint2);
                case LorderiaShapeType.Path:
                    return GetPathEndPoints((LorderiaPath)_lorderiaShape, _lorderiaPoint1, _lorderiaPoint2);
                case LorderiaShapeType.BezierPath:
                    return GetBezierPathEndPoints((LorderiaBezierPath)_lorderiaShape, _lorderiaPoint1, _lorderiaPoint2);
                default:
                    return false;
            }
        }

        private static bool GetLineEndPoints(LorderiaLine _lorderiaLine, LorderiaPoint _lorderiaPoint1, LorderiaPoint _lorderiaPoint2)
        {
            _lorderiaPoint1.Copy(_lorderiaLine.StartPoint);
            _lorderiaPoint2.Copy(_lorderiaLine.EndPoint);
            return true;
        }

        private static bool GetArcEndPoints(LorderiaEllipticalArc _lorderiaEllipticalArc, LorderiaPoint _lorderiaPoint1, LorderiaPoint _lorderiaPoint2)
        {
            // The ends are sampled at StartAngle and at StartAngle + SweepAngle, so with a
            // negative sweep they still come out in tracing order.
            LorderiaPoint arcStartPoint = GetPointOnArc(_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle);
            LorderiaPoint arcEndPoint = GetPointOnArc(_lorderiaEllipticalArc, _lorderiaEllipticalArc.StartAngle + _lorderiaEllipticalArc.SweepAngle);
            _lorderiaPoint1.Copy(arcStartPoint);
            _lorderiaPoint2.Copy(arcEndPoint);
            return true;
        }

        private static bool GetPolylineEndPoints(LorderiaPolyline _lorderiaPolyline, LorderiaPoint _lorderiaPoint1, LorderiaPoint _lorderiaPoint2)
        {
            // At least two vertices are needed; a single vertex returns false.
            if (_lorderiaPolyline.Vertices.Count > 1)
            {
                _lorderiaPoint1.Copy(_lorderiaPolyline.Vertices[0]);
                _lorderiaPoint2.Copy(_lorderiaPolyline.Vertices[_lorderiaPolyline.Vertices.Count - 1]);
                return true;
            }
            return false;
        }

        private static bool GetBezierPathEndPoints(LorderiaBezierPath _lorderiaBezierPath, LorderiaPoint _lorderiaPoint1, LorderiaPoint _lorderiaPoint2)
        {
            IList<LorderiaPoint> pointList = _lorderiaBezierPath.ControlPoints;
            // A single control point passes this check and then serves as both ends.
            if (pointList.Count > 0)
            {
                _lorderiaPoint1.Copy(pointList[0]);
                _lorderiaPoint2.Copy(pointList[pointList.Count - 1]);
                return true;
            }
            return false;
        }

        private static bool GetPathEndPoints(LorderiaPath _lorderiaPath, LorderiaPoint _lorderiaPoint1, LorderiaPoint _lorderiaPoint2)
        {
            // An empty subpath list returns false. Otherwise the ends are StartPointOfPath and the
            // last subpath's end point.
            if (_lorderiaPath.SubpathList.Count > 0)
            {
                _lorderiaPoint1.Copy(_lorderiaPath.StartPointOfPath);
                _lorderiaPoint2.Copy(_lorderiaPath.SubpathList[_lorderiaPath.SubpathList.Count - 1].SubpathEndPoint);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries to close a shape whose ends lie closer than _tolerance. Unsupported types return null.
        /// </summary>
        private static LorderiaShape CloseShape(LorderiaShape _lorderiaShape, float _tolerance, ClosingOption _closeOption)
        {
            // Line has no case here, so it yields null even though GetEndPoints accepts it.
            switch (_lorderiaShape.ShapeType)
            {
                case LorderiaShapeType.Polyline:
                    return ClosePolyline((LorderiaPolyline)_lorderiaShape, _tolerance, _closeOption);
                case LorderiaShapeType.EllipticalArc:
                    return CloseArc((LorderiaEllipticalArc)_lorderiaShape, _tolerance, _closeOption);
                case LorderiaShapeType.Path:
                    return ClosePath((LorderiaPath)_lorderiaShape, _tolerance, _closeOption);
                case LorderiaShapeType.BezierPath:
                    return CloseBezierPath((LorderiaBezierPath)_lorderiaShape, _tolerance, _closeOption);
                default:
                    return null;
            }
        }

        private static LorderiaShape ClosePolyline(LorderiaPolyline _polyline, float _tolerance, ClosingOption _closeOption)
        {
            // Nothing is done unless there are more than two vertices and the last vertex is
            // within _tolerance of the first.
            if (_polyline.Vertices.Count > 2 && _polyline.Vertices[_polyline.Vertices.Count - 1].DistanceTo(_polyline.Vertices[0]) < _tolerance)
            {
                LorderiaPolyline polyline1 = null;
                if (_closeOption == ClosingOption.ExtendOrTrim)
                {
                    // The last segment becomes a separate line and the clone loses its last
                    // vertex. TrimLineAndPolyline then receives both with Gap_Struct.ExtendBoth.
                    LorderiaPolyline polyline = (LorderiaPolyline)_polyline.Clone();
                    LorderiaLine line = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
                    line.StartPoint.Copy(polyline.Vertices[polyline.Vertices.Count - 2]);
                    line.EndPoint.Copy(polyline.Vertices[polyline.Vertices.Count - 1]);
                    polyline.Vertices.RemoveRange(polyline.Vertices.Count - 1, 1);
                    polyline1 = TrimLineAndPolyline(line, polyline, _tolerance, Gap_Struct.ExtendBoth);
                    // A non-null result with one vertex or fewer is not used. Because polyline1 is
                    // then not null, the join fallback below is skipped and null is returned.
                    if (polyline1 != null && polyline1.Vertices.Count > 1)
                    {
                        // The result's first vertex is removed before it is marked closed.
                        polyline1.Vertices.RemoveAt(0);
                        polyline1.Closed = true;
                        return polyline1;
                    }
                }
                else if (_closeOption == ClosingOption.ShiftOneEnd)
                {
                    // Shifting needs more than three vertices, which is stricter than the outer
                    // check, so three vertices give null. Example: A, B, C, D with D near A
                    // becomes A, B, C, closed, so the last edge runs from C to A.
                    if (_polyline.Vertices.Count > 3)
                    {
                        LorderiaPolyline polyline = (LorderiaPolyline)_polyline.Clone();
                        polyline.Vertices.RemoveAt(polyline.Vertices.Count - 1);
                        polyline.Closed = true;
                        return polyline;
                    }
                    return null;
                }
                // Joining keeps every vertex and only marks the clone closed, so the closing edge
                // spans the gap. ExtendOrTrim also lands here when the trim returned null.
                if (_closeOption == ClosingOption.JoinWithLine || (polyline1 == null && (_closeOption == ClosingOption.ExtendOrTrim)))
                {
                    LorderiaPolyline polyline = (LorderiaPolyline)_polyline.Clone();
                    polyline.Closed = true;
                    return polyline;
                }
            }
            return null;
        }

        private static LorderiaShape ClosePath(LorderiaPath _lorderiaPath, float _tolerance, ClosingOption _closeOption)
        {
            // Requires at least one subpath, because the last subpath's end is read before the
            // count is checked. With several subpaths whose ends lie _tolerance or farther apart,
            // null is returned.
            IList<Subpath> subpaths = _lorderiaPath.SubpathList;
            LorderiaPath path = null;
            LorderiaPoint pathStartPoint = _lorderiaPath.StartPointOfPath;
            LorderiaPoint pathEndPoint = _lorderiaPath.SubpathList[_lorderiaPath.SubpathList.Count - 1].SubpathEndPoint;
            if (subpaths.Count > 1)
            {
                if (pathStartPoint.DistanceTo(pathEndPoint) < _tolerance)
                {
                    if (_closeOption == ClosingOption.ExtendOrTrim)
                    {
                        // TrimPathEnds and ShiftPathEnd may return null, and that falls through to
                        // the join below.
                        path = TrimPathEnds(_lorderiaPath, _tolerance);
                    }
                    else if (_closeOption == ClosingOption.ShiftOneEnd)
                    {
                        path = ShiftPathEnd(_lorderiaPath);
                    }
                    if (_closeOption == ClosingOption.JoinWithLine || (path == null && (_closeOption == ClosingOption.ExtendOrTrim || _closeOption == ClosingOption.ShiftOneEnd)))
                    {
                        LorderiaPoint startPoint = _lorderiaPath.StartPointOfPath;
                        LorderiaPoint endPoint = subpaths[subpaths.Count - 1].SubpathEndPoint;
                        // This repeats the distance test made above, on the same two points.
                        float distance = startPoint.DistanceTo(endPoint);
                        if (distance < _tolerance)
                        {
                            path = (LorderiaPath)_lorderiaPath.Clone();
                            path.Closed = true;
                        }
                    }
                    return path;
                }
            }
            else if (subpaths.Count == 1)
            {
                // With a single subpath, ExtendOrTrim makes no distance test of its own;
                // _tolerance only reaches TrimLineAndPolyline. Only a polyline subpath with more
                // than two vertices is tried, and there is no join fallback, so a failed trim
                // returns null.
                if (_closeOption == ClosingOption.ExtendOrTrim)
                {
                    LorderiaShape shape = GetSubpathShape(_lorderiaPath, 0);
                    if (shape.ShapeType == LorderiaShapeType.Polyline)
                    {
                        LorderiaPolyline polyline = (LorderiaPolyline)shape.Clone();
                        if (polyline.Vertices.Count > 2)
                        {
                            LorderiaLine line = (LorderiaLine)ShapeFactory.CreateShape(LorderiaShapeType.Line);
                            line.StartPoint.Copy(polyline.Vertices[polyline.Vertices.Count - 2]);
                            line.EndPoint.Copy(polyline.Vertices[polyline.Vertices.Count - 1]);
                            polyline.Vertices.RemoveRange(polyline.Vertices.Count - 1, 1);

                            LorderiaPolyline trimmedPolyline = TrimLineAndPolyline(line, polyline, _tolerance, Gap_Struct.ExtendBoth);
                            if (trimmedPolyline != null && trimmedPolyline.Vertices.Count > 1)
                            {
                                // The trimmed polyline's first vertex is cloned as the path start,
                                // and its last vertex is dropped before the rest is wrapped in a
                                // new subpath.
                                LorderiaPoint point = trimmedPolyline.Vertices[0].Clone();
                                // The polyline itself stays open; the closed flag is set on the
                                // new path instead.
                                trimmedPolyline.Closed = false;
                                trimmedPolyline.Vertices.RemoveAt(trimmedPolyline.Vertices.Count - 1);
                                Subpath polylineSubpath = new PolylineSubpath(trimmedPolyline);
                                path = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                                path.SubpathList.Add(polylineSubpath);
                                path.StartPointOfPath = point;
                                path.Closed = true;
                            }
                        }
                    }
                }
                else if (_closeOption == ClosingOption.JoinWithLine || _closeOption == ClosingOption.ShiftOneEnd)
                {
                    // JoinWithLine and ShiftOneEnd behave the same here: a copy is marked closed
                    // when the ends lie within _tolerance, and a single subpath is never shifted.
                    LorderiaPoint point1End = _lorderiaPath.StartPointOfPath;
                    LorderiaPoint point2End = _lorderiaPath.SubpathList[_lorderiaPath.SubpathList.Count - 1].SubpathEndPoint;
                    float distance = point1End.DistanceTo(point2End);
                    if (distance < _tolerance)
                    {
                        path = (LorderiaPath)ShapeFactory.CreateShape(LorderiaShapeType.Path);
                        path.Copy(_lorderiaPath);
                        path.Closed = true;
                    }
                }
            }
            return path;
        }

        /// <summary>
        /// Closes the path by moving one end. It tries, in order, a polyline first subpath, a
        /// polyline last subpath, a Bézier first subpath and a Bézier last subpath, and returns
        /// null if none apply. It expects at least one subpath.
        /// </summary>
        private static LorderiaPath ShiftPathEnd(LorderiaPath _lorderiaPath)
        {
            LorderiaPath path = null;
            IList<Subpath> subpathList = _lorderiaPath.SubpathList;
            if (subpathList[0].SubpathType == SubpathType.Polyline)
            {
                LorderiaPolyline polyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath, 0);
                // Update the start and end point of path.
                if (polyline.Vertices.Count > 2)
                {
                    path = (LorderiaPath)_lorderiaPath.Clone();
                    // The first vertex is dropped, and the path start moves to the new first
                    // vertex. Example: vertices P, Q, R become Q, R, with the path starting at Q.
                    polyline.Vertices.RemoveAt(0);
                    path.SubpathList[0].SetShape(polyline);
                    path.StartPointOfPath = polyline.Vertices[0].Clone2D();
                    path.Closed = true;
                }
                else
                {
                    // With two vertices or fewer, the whole first subpath is removed and the path
                    // starts where that subpath ended.
                    path = (LorderiaPath)_lorderiaPath.Clone();
                    path.StartPointOfPath = path.SubpathList[0].SubpathEndPoint.Clone2D();
                    path.SubpathList.RemoveAt(0);
                    path.Closed = true;
                }
            }
            else if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.Polyline)
            {
                LorderiaPolyline polyline = (LorderiaPolyline)GetSubpathShape(_lorderiaPath, subpathList.Count - 1);
                if (polyline.Vertices.Count > 2)
                {
                    path = (LorderiaPath)_lorderiaPath.Clone();
                    // This mirrors the first case at the other end: the last vertex is dropped and
                    // the path start stays where it was.
                    polyline.Vertices.RemoveAt(polyline.Vertices.Count - 1);
                    path.SubpathList[path.SubpathList.Count - 1].SetShape(polyline);
                    path.Closed = true;
                }
                else
                {
                    path = (LorderiaPath)_lorderiaPath.Clone();
                    // A short last subpath is removed entirely, so the path now ends where the
                    // previous subpath ended.
                    path.SubpathList.RemoveAt(path.SubpathList.Count - 1);
                    path.Closed = true;
                }
            }
            else if (subpathList[0].SubpathType == SubpathType.BezierPath)
            {
                LorderiaBezierPath bezier = (LorderiaBezierPath)GetSubpathShape(_lorderiaPath, 0);
                // At least four control points, one full cubic piece, are needed; otherwise null
                // is returned.
                if (bezier.ControlPoints.Count >= 4)
                {
                    path = (LorderiaPath)_lorderiaPath.Clone();
                    // Update the start and end point of path.
                    LorderiaPoint point = subpathList[subpathList.Count - 1].SubpathEndPoint.Clone();
                    // The first control point is overwritten with the path's end point, and the
                    // path start is set to match, so start and end coincide.
                    bezier.ControlPoints[0].Copy(point);
                    path.SubpathList[0].SetShape(bezier);
                    path.StartPointOfPath = point.Clone2D();
                }
            }
            else if (subpathList[subpathList.Count - 1].SubpathType == SubpathType.BezierPath)
            {
                LorderiaBezierPath bezier = (LorderiaBezierPath)GetSubpathShape(_lorderiaPath, subpathList.Count - 1);
                if (bezier.ControlPoints.Count >= 4)
                {
                    path = (LorderiaPath)_lorderiaPath.Clone();
                    // Update the end point of path.
                    LorderiaPoint point = _lorderiaPath.StartPointOfPath;
                    // The last control point takes the coordinates of the original path's start,
                    // so the end meets the start.
                    bezier.ControlPoints[bezier.ControlPoints.Count - 1].Copy(point);
                    path.SubpathList[path.SubpathList.Count - 1].SetShape(bezier);
                }
            }
            return path;
        }

        #endregion

    }
}
