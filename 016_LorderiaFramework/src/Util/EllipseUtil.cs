using System;
using System.Collections.Generic;

using Lorderia.Framework.Shapes;
using Lorderia.Framework.Shapes.Manipulator;
using Lorderia.Framework.Factory;
using Lorderia.Framework.DataStructures;

namespace Lorderia.Framework.Util
{
    /// <summary>
    /// A collection of utility functions that can be performed on ellipses and elliptical arc type objects, 
    /// including conversions of ellipses and finding intersections of curves.
    /// </summary>
    public sealed class EllipseUtil
    {

        /// <summary>
        /// Solves for Lagrange Multipliers for NURBS conversion
        /// </summary>
        private static int lagr(LorderiaPoint a, LorderiaPoint b, LorderiaPoint c, LorderiaPoint d,
            ref double lamb1, ref double lamb2, LorderiaPoint x)
        {
            double x0, y0;
            double x1 = 1.0, y1 = 1.0;
            double x2, y2;
            double m1 = 0.0;
            double m2 = 0.0;

            x0 = a.X;
            y0 = a.Y;
            x2 = c.X;
            y2 = c.Y;
            double arg1 = Math.Atan2((double)b.Y, (double)b.X);
            double arg2 = Math.Atan2((double)d.Y, (double)d.X);
            // Folding atan2 into [0, pi) makes opposite directions equal, so only the line's slope
            // is compared, not which way it points.
            arg1 = arg1 < 0.0 ? (Math.PI + arg1) : arg1;
            arg2 = arg2 < 0.0 ? (Math.PI + arg2) : arg2;

            if (Math.Abs(arg1 - arg2) < 0.001)
                return 1;

            // A vertical first direction has no finite slope, so x1 is taken from a and y1 from
            // the other line; the next branch mirrors this for a vertical second direction.
            if (Math.Abs(arg1 - Math.PI / 2.0) < 0.001)
            {
                x1 = a.X;
                m2 = d.Y / d.X;
                y1 = y2 + m2 * (x1 - x2);
            }
            else if (Math.Abs(arg2 - Math.PI / 2.0) < 0.001)
            {
                x1 = c.X;
                m1 = b.Y / b.X;
                y1 = y0 + m1 * (x1 - x0);
            }
            else
            {
                m1 = b.Y / b.X;
                m2 = d.Y / d.X;
                x1 = (y2 - y0 + m1 * x0 - m2 * x2) / (m1 - m2);
                y1 = y0 + m1 * (x1 - x0);
            }

            // lamb1 and lamb2 are the distances from a and c to the intersection, counted in units
            // of b and d. The y components are used when the x component is zero, so a vertical
            // direction still gives a value.
            lamb1 = b.X != 0 ? (x1 - x0) / b.X : (y1 - y0) / b.Y;
            lamb2 = d.X != 0 ? (x1 - x2) / d.X : (y1 - y2) / d.Y;
            x.Copy((float)x1, (float)y1);
            return 0;
        }

        /// <summary>
        /// Solves for Rho, the weighting term in NURBS conversion
        /// </summary>
        private static double rho(LorderiaPoint a, LorderiaPoint b, LorderiaPoint c, LorderiaPoint d, LorderiaPoint e, LorderiaPoint o)
        {
            LorderiaPoint ap = new LorderiaPoint();
            LorderiaPoint bp = new LorderiaPoint();
            int ret;
            double lamb1, lamb2, k, w;
            double rho = 0.0;
            double denom = 1.0;
            lamb1 = 1.0;
            lamb2 = 1.0;

            ap.Copy((c.X - a.X), (c.Y - a.Y));
            ret = lagr(a, b, c, d, ref lamb1, ref lamb2, o);
            if (ret == 0)
            {
                bp.Copy((e.X - o.X), (e.Y - o.Y));
                // Cuts the chord a->c with the line from the apex through e; lamb2 is where e's
                // projection falls along the chord, 0 at a and 1 at c. The square root below needs
                // lamb2 strictly between 0 and 1.
                lagr(o, bp, a, ap, ref lamb1, ref lamb2, new LorderiaPoint());
                // k and w turn that chord fraction into a parameter value; numer/denom then gives
                // the weight that makes the curve pass through e.
                k = Math.Sqrt(lamb2 / (1.0 - lamb2));
                w = k / (1.0 + k);
                double numer = (1.0 - w) * (1.0 - w) * ((e.X - a.X) * (o.X - e.X) + (e.Y - a.Y) * (o.Y - e.Y)) +
                    w * w * ((e.X - c.X) * (o.X - e.X) + (e.Y - c.Y) * (o.Y - e.Y));
                denom = 2 * w * (1 - w) * ((o.X - e.X) * (o.X - e.X) + (o.Y - e.Y) * (o.Y - e.Y));
                rho = numer / denom;
            }
            else
            {
                rho = 0.0;
                lagr(e, b, a, ap, ref lamb1, ref lamb2, new LorderiaPoint());
                k = Math.Sqrt(lamb2 / (1.0 - lamb2));
                w = k / (1.0 + k);
                denom = 2.0 * w * (1.0 - w);
                o.Copy((float)(denom * b.X), (float)(denom * b.Y));
            }

            return rho;
        }

        /// <summary>
        /// Solves for interior angle
        /// </summary>
        private static double int_angle(LorderiaPoint a, LorderiaPoint b, LorderiaPoint c)
        {
            double dist1 = Math.Sqrt((double)((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y)));
            double dist2 = Math.Sqrt((double)((b.X - c.X) * (b.X - c.X) + (b.Y - c.Y) * (b.Y - c.Y)));
            double dist3 = Math.Sqrt((double)((c.X - a.X) * (c.X - a.X) + (c.Y - a.Y) * (c.Y - a.Y)));
            double theta = (dist1 * dist1 + dist2 * dist2 - dist3 * dist3) / (2 * dist1 * dist2);
            theta = Math.Abs(Math.Acos(theta));
            return theta;
        }

        /// <summary>
        /// Solves for composite weight
        /// </summary>
        private static double comp_weight(LorderiaPoint o1, LorderiaPoint p1, double eta1, LorderiaPoint o3, LorderiaPoint p3, LorderiaPoint o, LorderiaPoint p)
        {
            LorderiaPoint o2 = p3;
            double w1 = eta1;
            o2.Copy(((float)((o1.X + w1 * p1.X) / (1.0 + w1))), (float)((o1.Y + w1 * p1.Y) / (1.0 + w1)));
            p.Copy((float)((o3.X + w1 * p1.X) / (1.0 + w1)), ((float)((o3.Y + w1 * p1.Y) / (1.0 + w1))));
            o.Copy((float)((o2.X + p.X) / 2.0), (float)((o2.Y + p.Y) / 2.0));

            return Math.Sqrt((1.0 + w1) / 2.0);
        }

        /// <summary>
        /// Fills cp and kv with a quadratic rational description of the arc between p1 and p3,
        /// built from the tangents p1p and p3p and the midpoint o2. It uses k = 1, 2 or 4 pieces,
        /// with nump = 2k and 2k+1 points, and returns -1 without filling anything when the weight
        /// is -1 or below.
        /// </summary>
        private static int parametrize_arc(LorderiaEllipticalArc arc, LorderiaPoint p1, LorderiaPoint p1p, LorderiaPoint p3, LorderiaPoint p3p, LorderiaPoint o2, ref int nump, double[] kv, LorderiaPoint[] cp)
        {
            int k;
            int start2;
            double eta1;
            LorderiaPoint ret = new LorderiaPoint();
            LorderiaPoint rt = new LorderiaPoint();
            LorderiaPoint o = new LorderiaPoint();
            LorderiaPoint p = new LorderiaPoint();
            LorderiaPoint ret1 = new LorderiaPoint();
            LorderiaPoint rt1 = new LorderiaPoint();
            LorderiaPoint o1 = new LorderiaPoint();

            // A full turn cannot be built from the two end tangents, because the ends coincide, so
            // it gets the eight corner and mid-side points of the bounding box, closed by the first
            // point again, with the four-piece knots.
            if (arc.SweepAngle >= 2.0f * (float)Math.PI)
            {
                cp[0].Copy(arc.MajorLength, 0.0f);
                cp[1].Copy(cp[0].X, arc.MajorLength * arc.RatioMinorMajor);
                cp[2].Copy(0.0f, cp[1].Y);
                cp[3].Copy(cp[2].X - arc.MajorLength, cp[2].Y);
                cp[4].Copy(-arc.MajorLength, 0.0f);
                cp[5].Copy(cp[4].X, cp[4].Y - arc.MajorLength * arc.RatioMinorMajor);
                cp[6].Copy(0.0f, -arc.MajorLength * arc.RatioMinorMajor);
                cp[7].Copy(arc.MajorLength, cp[6].Y);
                cp[8].Copy(cp[0]);
                nump = 8;
                new double[] { 0.0, 0.0, 0.0, 0.25, 0.25, 0.5, 0.5, 0.75, 0.75, 1.0, 1.0, 1.0 }.CopyTo(kv, 0);

                return 1;
            }
            eta1 = rho(p1, p1p, p3, p3p, o2, ret);
            if (eta1 <= -1.0)
                return -1;
            if (eta1 >= 1.0)
                k = 1;
            else
            {
                // Wider openings need more pieces so that each piece's weight stays usable: one
                // piece when the weight is at least 1 or the apex angle is above pi/3, four when
                // the weight is negative and the angle is above pi/2, otherwise two.
                if (eta1 > 0.0 && int_angle(p1, ret, p3) > (Math.PI / 3.0))
                    k = 1;
                else if (eta1 < 0.0 && int_angle(p1, ret, p3) > (Math.PI / 2.0))
                    k = 4;
                else
                    k = 2;
            }
            nump = 2 * k;
            // Clamped quadratic knots: three zeros at the front and three ones starting at index
            // nump+1. Example: for k=2 the knots are 0,0,0,0.5,0.5,1,1,1.
            start2 = nump + 1;
            for (int j = 0; j < 3; j++)
            {
                kv[j] = 0.0;
                kv[j + start2] = 1.0;
            }
            cp[0].Copy(p1);
            cp[nump].Copy(p3);
            if (k == 1)
            {
                cp[1].Copy((float)(eta1 * ret.X), (float)(eta1 * ret.Y));
            }
            else if (k == 2)
            {
                double eta2;
                eta2 = comp_weight(p1, ret, eta1, p3, o, o1, p);
                cp[2].Copy(o1);
                cp[1].Copy((float)(eta2 * o.X), (float)(eta2 * o.Y));
                cp[3].Copy((float)(eta2 * p.X), (float)(eta2 * p.Y));
                kv[3] = kv[4] = 0.5;
            }
            else
            {
                double eta2;
                eta2 = comp_weight(p1, ret, eta1, p3, o, o1, p);
                cp[4].Copy(o1);
                eta1 = eta2;
                // The four-piece case halves each of the two halves again, passing the weight of
                // the first split as eta1 to both second-level splits.
                eta2 = comp_weight(p1, o, eta1, o1, ret1, rt1, rt);
                cp[2].Copy(rt1);
                cp[1].Copy((float)(eta2 * ret1.X), (float)(eta2 * ret1.Y));
                cp[3].Copy((float)(eta2 * rt.X), (float)(eta2 * rt.Y));
                eta2 = comp_weight(o1, p, eta1, p3, ret1, rt1, rt);
                cp[6].Copy(rt1);
                cp[5].Copy((float)(eta2 * ret1.X), (float)(eta2 * ret1.Y));
                cp[7].Copy((float)(eta2 * rt.X), (float)(eta2 * rt.Y));
                // Example: for k=4 the interior knots are 0.25,0.25,0.5,0.5,0.75,0.75, doubled at
                // each joint between pieces.
                for (int i = 0; i < 2; i++)
                {
                    kv[i + 3] = 0.25;
                    kv[i + 5] = 0.5;
                    kv[i + 7] = 0.75;
                }
            }
            return 1;
        }

        /// <summary>
        /// Projects p radially onto a circle of radius MajorLength about the center. It is only
        /// exact when RatioMinorMajor is 1, which is how its one caller uses it.
        /// </summary>
        private static LorderiaPoint point_on_ellipse(LorderiaEllipticalArc arc, LorderiaPoint p)
        {
            LorderiaPoint op = new LorderiaPoint(); ;
            float theta;
            theta = arc.CenterPoint.DirectionAngleTo(p);
            op.Copy((float)(arc.CenterPoint.X + arc.MajorLength * Math.Cos((double)theta)),
                (float)(arc.CenterPoint.Y + arc.MajorLength * Math.Sin((double)theta)));
            return op;
        }

        /// <summary>
        /// ellips-to-bezier
        /// Uses PostScript's circle to cubic Bezier equations to return an approximated Bezier Path
        /// </summary>
        private static LorderiaBezierPath EllipseToBez(LorderiaEllipticalArc arc, double maxAngle)
        {
            // Bezier curve control points
            LorderiaPoint c1 = new LorderiaPoint();
            LorderiaPoint c2 = new LorderiaPoint();

            // To be returned
            LorderiaBezierPath bezPath = (LorderiaBezierPath)ShapeFactory.CreateShape(LorderiaShapeType.BezierPath);

            double etaP = 0.0;
            double eta1, etaRem, eta2, etaC1, etaC2, etaS, ealpha;
            double lambda1, lambda2;  // start and end angles of the current piece in curve scratch space
            double x1, y1, x2, y2;  // endpoints of the current piece
            double x1c1, y1c1, x2c2, y2c2;  // displacement vectors for Bezier curve control points
            double xc1, yc1, xc2, yc2;
            double x, y, a, b, cPhi;

            int start = 1;

            a = arc.MajorLength;
            b = a * arc.RatioMinorMajor;
            x = arc.CenterPoint.X;
            y = arc.CenterPoint.Y;
            cPhi = arc.AxisAngle;

            if (arc.SweepAngle < 0.0f)
            {
                // A negative sweep is traced forward instead: starting at StartAngle + 2*pi +
                // SweepAngle, which is the arc's far end, and sweeping -SweepAngle, covers the
                // same points in the positive direction.
                eta1 = eta2 = arc.StartAngle + (2 * (float)Math.PI + arc.SweepAngle);
                ealpha = -arc.SweepAngle;
            }
            else
            {
                eta1 = eta2 = arc.StartAngle;
                ealpha = arc.SweepAngle;
            }
            etaRem = ealpha;

            // Each pass through this loop produces one cubic Bezier curve.
            while (Math.Abs(arc.SweepAngle) > etaP)
            {
                if (etaRem >= maxAngle)
                {
                    etaP += maxAngle;
                    ealpha = maxAngle;
                    etaRem -= maxAngle;
                    eta1 = eta2;
                    eta2 = eta2 + maxAngle;
                }
                else
                {
                    ealpha = etaRem;
                    etaP = Math.Abs(arc.SweepAngle);
                    eta1 = eta2;
                }

                // etaC1, etaC2 and etaS turn the piece's end angles into the parametric angles
                // lambda1 and lambda2 used below, so that the point formulas take the axis lengths
                // a and b into account.
                etaC1 = Math.PI - ealpha - eta1;
                etaC2 = Math.Atan2(b * Math.Sin(etaC1), a * Math.Cos(etaC1));
                etaS = Math.Atan2(b * Math.Sin(eta1), a * Math.Cos(eta1));
                etaC1 = ealpha + eta1 + etaC1 - etaC2;

                lambda1 = Math.Atan2(Math.Sin(etaS) / b, Math.Cos(etaS) / a);
                lambda2 = Math.Atan2(Math.Sin(etaC1) / b, Math.Cos(etaC1) / a);

                // Handle length factor for one cubic piece spanning lambda2 - lambda1 in
                // parametric angle. Example: a quarter piece of pi/2 gives sin=1, tan(pi/4)=1,
                // (sqrt(7)-1)/3 = 0.5486, close to the familiar 0.5523 circle constant.
                double cubeLength = (Math.Sin(lambda2 - lambda1) * (Math.Sqrt(4 + 3 * Math.Tan((lambda2 - lambda1) / 2) * Math.Tan((lambda2 - lambda1) / 2)) - 1)) / 3;

                // Only the very first piece emits its start point and first handle; every later
                // piece starts at the end point already added by the piece before it.
                if (start == 1)
                {
                    // Point of the ellipse rotated by cPhi: center + R(cPhi) * (a cos lambda, b
                    // sin lambda). The x1c1/y1c1 lines below are its derivative, the tangent used
                    // for the handles.
                    x1 = x + a * Math.Cos(cPhi) * Math.Cos(lambda1) - b * Math.Sin(cPhi) * Math.Sin(lambda1);
                    y1 = y + a * Math.Sin(cPhi) * Math.Cos(lambda1) + b * Math.Cos(cPhi) * Math.Sin(lambda1);
                    c1 = new LorderiaPoint((float)x1, (float)y1);
                    bezPath.ControlPoints.Add(c1);
                    bezPath.ConnectionModes.Add(BezierConnectionMode.Cusp);
                    x1c1 = -a * Math.Cos(cPhi) * Math.Sin(lambda1) - b * Math.Sin(cPhi) * Math.Cos(lambda1);
                    y1c1 = -a * Math.Sin(cPhi) * Math.Sin(lambda1) + b * Math.Cos(cPhi) * Math.Cos(lambda1);
                    xc1 = x1 + cubeLength * x1c1;
                    yc1 = y1 + cubeLength * y1c1;
                    c1 = new LorderiaPoint((float)xc1, (float)yc1);
                    bezPath.ControlPoints.Add(c1);
                    start = start + 1;
                }
                x2 = x + a * Math.Cos(cPhi) * Math.Cos(lambda2) - b * Math.Sin(cPhi) * Math.Sin(lambda2);
                y2 = y + a * Math.Sin(cPhi) * Math.Cos(lambda2) + b * Math.Cos(cPhi) * Math.Sin(lambda2);
                x2c2 = -a * Math.Cos(cPhi) * Math.Sin(lambda2) - b * Math.Sin(cPhi) * Math.Cos(lambda2);
                y2c2 = -a * Math.Sin(cPhi) * Math.Sin(lambda2) + b * Math.Cos(cPhi) * Math.Cos(lambda2);
                xc2 = x2 - cubeLength * x2c2;
                yc2 = y2 - cubeLength * y2c2;
                // On the first pass start has just become 2, so nothing is added here; later
                // passes first add c2, the mirrored handle from the previous pass, as this cubic's
                // first inner control point.
                if (start != 2)
                    bezPath.ControlPoints.Add(c2);
                c1 = new LorderiaPoint((float)xc2, (float)yc2);
                bezPath.ControlPoints.Add(c1);
                c1 = new LorderiaPoint((float)x2, (float)y2);
                bezPath.ControlPoints.Add(c1);
                bezPath.ConnectionModes.Add(BezierConnectionMode.Cusp);

                // uses PostScript's circle to cubic Bezier equations
                // ref: comp.graphics.algorithms FAQ, Jim Blinn, "How to Draw an Ellipse..."
                c2 = mirror(new LorderiaPoint((float)x2, (float)y2), new LorderiaPoint((float)xc2, (float)yc2), etaRem, maxAngle);
                start = start + 1;
            }
            return bezPath;
        }

        /// <summary>
        /// Produces the first inner control point of the next cubic from the last end point P1 and
        /// the control point P2 before it, so the joint stays tangent-continuous. While more than a
        /// full piece remains (rem &gt; ealpha) it is the plain reflection 2*P1 - P2; otherwise the
        /// handle is shortened by rem/ealpha for the shorter last piece. Example: P1=(1,0),
        /// P2=(1,-0.5), scale 0.5 gives (1,0.25).
        /// </summary>
        private static LorderiaPoint mirror(LorderiaPoint P1, LorderiaPoint P2, double rem, double ealpha)
        {
            LorderiaPoint controlPoint = new LorderiaPoint();
            if (rem > ealpha)
            {
                controlPoint.X = 2 * P1.X - P2.X;
                controlPoint.Y = 2 * P1.Y - P2.Y;
            }
            else
            {
                double scale = rem / ealpha;
                controlPoint.X = (float)((1.0f + scale) * P1.X) - (float)(scale * P2.X);
                controlPoint.Y = (float)((1.0f + scale) * P1.Y) - (float)(scale * P2.Y);
            }

            return controlPoint;
        }

        /// <summary>
        /// Given two chords of a circular arc, this function finds the circle's center point
        /// from the intersection of their perpendicular bisectors.
        /// </summary>
        private static LorderiaPoint find_center(LorderiaPoint chord1Start, LorderiaPoint chord1End, LorderiaPoint chord2Start, LorderiaPoint chord2End)
        {
            LorderiaPoint centerPoint;
            LineEquation perpendicularBisector1, perpendicularBisector2;

            perpendicularBisector1 = LineEquation.FindPerpendicularBisectorLineEquation(chord1Start, chord1End);
            perpendicularBisector2 = LineEquation.FindPerpendicularBisectorLineEquation(chord2Start, chord2End);

            centerPoint = perpendicularBisector1.Intersection(perpendicularBisector2);

            return centerPoint;
        }

        /// <summary>
        /// Puts the two angles in order and, when the axes are given the wrong way round, swaps
        /// them and shifts both angles by pi/2. Both are then rewritten as pi/2 - angle, the form
        /// the length series expects.
        /// </summary>
        private static void angles_and_direction(float startAngle, float sweepAngle, ref float majorLength, ref float minorLength, ref float startAngleInArcAdjustedForAspectRatio, ref float endOfArcAdjustedForAspectRatio)
        {
            if ((startAngle > 0 && sweepAngle <= 0) ||
                (startAngle < 0 && sweepAngle < 0 && startAngle > sweepAngle) ||
                (startAngle > sweepAngle))
            {
                startAngleInArcAdjustedForAspectRatio = sweepAngle;
                endOfArcAdjustedForAspectRatio = startAngle;
            }
            else
            {
                startAngleInArcAdjustedForAspectRatio = startAngle;
                endOfArcAdjustedForAspectRatio = sweepAngle;
            }

            if (majorLength < minorLength)
            {
                float temp = minorLength;
                minorLength = majorLength;
                majorLength = temp;

                startAngleInArcAdjustedForAspectRatio = startAngleInArcAdjustedForAspectRatio - (float)Math.PI / 2.0f;
                endOfArcAdjustedForAspectRatio = endOfArcAdjustedForAspectRatio - (float)Math.PI / 2.0f;
            }

            startAngleInArcAdjustedForAspectRatio = (float)Math.PI / 2.0f - startAngleInArcAdjustedForAspectRatio;
            endOfArcAdjustedForAspectRatio = (float)Math.PI / 2.0f - endOfArcAdjustedForAspectRatio;
        }

        /// <summary>
        /// Converts an elliptical arc into NURBS control points and a knot vector.
        /// </summary>
        /// <param name="arc">The elliptical arc to convert</param>
        /// <param name="controlPoints">Receives the weighted control points</param>
        /// <param name="knotVector">Receives the knot vector</param>
        public static void EllipseToNurbs(LorderiaEllipticalArc arc, List<LorderiaPointW> controlPoints, List<float> knotVector)
        {
            double teta1x, teta1y, teta2x, teta2y, teta0x, teta0y, m2;
            LorderiaPoint mp = new LorderiaPoint();
            LorderiaPoint p1 = new LorderiaPoint();
            LorderiaPoint p2 = new LorderiaPoint();
            LorderiaPoint p1p = new LorderiaPoint();
            LorderiaPoint p2p = new LorderiaPoint();

            teta1x = arc.MajorLength * Math.Cos((double)arc.StartAngle);
            teta1y = arc.MajorLength * arc.RatioMinorMajor * Math.Sin((double)arc.StartAngle);
            teta2x = arc.MajorLength * Math.Cos((double)(arc.StartAngle + arc.SweepAngle));
            teta2y = arc.MajorLength * arc.RatioMinorMajor * Math.Sin((double)(arc.StartAngle + arc.SweepAngle));
            p1.Copy((float)teta1x, (float)teta1y);
            p2.Copy((float)teta2x, (float)teta2y);
            mp.Copy((float)(arc.MajorLength * Math.Cos((double)(arc.StartAngle + arc.SweepAngle / 2.0f))),
                (float)(arc.MajorLength * arc.RatioMinorMajor * Math.Sin((double)(arc.StartAngle + arc.SweepAngle / 2.0f))));

            // These are derivatives of (a cos t, b sin t), the tangent directions at the two ends.
            // They are normalised to unit length below, so an axis length of zero divides by zero.
            teta0x = -arc.MajorLength * Math.Sin((double)arc.StartAngle);
            teta0y = arc.MajorLength * arc.RatioMinorMajor * Math.Cos((double)arc.StartAngle);

            teta1x = -arc.MajorLength * Math.Sin((double)(arc.StartAngle + arc.SweepAngle));
            teta1y = arc.MajorLength * arc.RatioMinorMajor * Math.Cos((double)(arc.StartAngle + arc.SweepAngle));

            m2 = Math.Sqrt((teta0x * teta0x + teta0y * teta0y));
            p1p.Copy((float)(teta0x / m2), (float)(teta0y / m2));

            m2 = Math.Sqrt((teta1x * teta1x + teta1y * teta1y));
            p2p.Copy((float)(teta1x / m2), (float)(teta1y / m2));

            // Sized for the largest case k=4: 2*4+1 = 9 control points and 2*4+4 = 12 knots. All
            // 12 knots are appended, so for k below 4 the trailing entries are the zeros the array
            // starts with.
            double[] kv = new double[12];
            LorderiaPoint[] cp = new LorderiaPoint[9];
            for (int i = 0; i < 9; i++)
                cp[i] = new LorderiaPoint();

            int nump = 0;
            parametrize_arc(arc, p1, p1p, p2, p2p, mp, ref nump, kv, cp);
            for (int i = 0; i <= nump; i++)
                controlPoints.Add(new LorderiaPointW(cp[i]));
            for (int i = 0; i < kv.Length; i++)
                knotVector.Add((float)kv[i]);
        }

        /// <summary>
        /// Finds the parametric angle of a point on an elliptical arc.  The point specified 
        /// must be on (or close to) the elliptical arc.  The center of the arc is assumed to
        /// be at (0,0).
        /// </summary>
        /// <param name="pointOnEllipticalArc">The point on the elliptical arc to test for its parametric angle.
        /// Its center point is assumed to be (0.0, 0.0).</param>
        /// <returns>Parametric angle from +x axis of ellipse</returns>
        public static double ParametricAngleOfPointOnEllipticalArc(LorderiaPoint pointOnEllipticalArc, float majorAxisLength, float minorAxisLength)
        {
            float x = pointOnEllipticalArc.X;
            // Stretching y by major/minor turns the ellipse into a circle of radius major, where
            // atan2 gives the parametric angle. Example: (0,1) with major 2 and minor 1 becomes
            // (0,2), giving pi/2. A minor length of zero divides by zero.
            float y = pointOnEllipticalArc.Y * (majorAxisLength / minorAxisLength);

            return Math.Atan2(y, x);
        }

        /// <summary>
        /// Finds the parametric angle of a point on an elliptical arc.  The point specified 
        /// must be on (or close to) the elliptical arc.  The center of the arc is assumed to
        /// be at (0,0).
        /// </summary>
        /// <returns>Parametric angle from +x axis of ellipse</returns>
        public static double ParametricAngleOfPointOnEllipticalArc(double xOfEllipticalArc, double yOfEllipticalArc, float majorAxisLength, float minorAxisLength)
        {
            double x = xOfEllipticalArc;
            double y = yOfEllipticalArc * (majorAxisLength / minorAxisLength);

            return Math.Atan2(y, x);
        }

        /// <summary>
        /// Iterative routine to find parametric angle of an ellipse.  Assumes ellipse is centered at (0,0).
        /// </summary>
        public static float FindAngleForArcLength(float lengthOfArc, float startAngle, float sweepAngle, float majorLength, float minorLength)
        {
            float epsilon = 0.00001f;
            float angle = 0.0f;

            float lineFunctionStartAngle = (float)startAngle;
            float lineFunctionEndAngle = (float)(sweepAngle + startAngle);

            // Moves the end angle by whole turns until it lies within one turn of the start, in
            // the direction of the sweep. A zero sweep takes the else branch and ends one full
            // turn below the start.
            if (sweepAngle > 0)
            {
                for (; (lineFunctionStartAngle < lineFunctionEndAngle); lineFunctionEndAngle -= 2f * (float)Math.PI) ;
                for (; (lineFunctionStartAngle >= lineFunctionEndAngle); lineFunctionEndAngle += 2f * (float)Math.PI) ;
            }
            else
            {
                for (; (lineFunctionStartAngle > lineFunctionEndAngle); lineFunctionEndAngle += 2f * (float)Math.PI) ;
                for (; (lineFunctionStartAngle <= lineFunctionEndAngle); lineFunctionEndAngle -= 2f * (float)Math.PI) ;
            }

            //bisect until the calculated arc length converges within epsilon
            float calculatedLengthOfArc = 0.0f;
            float oldCalculatedLengthOfArc = -1.0f;

            calculatedLengthOfArc = FindLengthOfEllipticalArc(startAngle, (lineFunctionEndAngle + lineFunctionStartAngle) / 2.0f, majorLength, minorLength);

            // Bisection: the measured length always runs from startAngle to the midpoint of the
            // bracket, and the upper end moves down when that length is too long. It stops when
            // two successive lengths differ by less than epsilon and returns the upper end of the
            // bracket.
            while (!MathUtil.FloatEq(calculatedLengthOfArc, oldCalculatedLengthOfArc, epsilon))
            {
                oldCalculatedLengthOfArc = calculatedLengthOfArc;

                if (calculatedLengthOfArc > lengthOfArc)
                    lineFunctionEndAngle = ((lineFunctionEndAngle + lineFunctionStartAngle) / 2.0f);
                else
                    lineFunctionStartAngle = ((lineFunctionEndAngle + lineFunctionStartAngle) / 2.0f);

                calculatedLengthOfArc = FindLengthOfEllipticalArc(startAngle, (lineFunctionEndAngle + lineFunctionStartAngle) / 2.0f, majorLength, minorLength);
            }

            angle = lineFunctionEndAngle;

            return angle;
        }

        /// <summary>
        /// Finds the length of an elliptical arc using a series expansion of the incomplete
        /// elliptic integral of the second kind.
        /// </summary>
        /// <returns>Length of elliptical arc. (float)</returns>
        public static float FindLengthOfEllipticalArc(float startAngle, float endAngle, float majorLength, float minorLength)
        {
            float length = 0.0f;
            float tempStartAngle = 0.0f;
            float tempEndOfArc = 0.0f;
            float e = 0.0f;
            double firstFractionalPart = 0.0;
            double mlsFirstPart = 0.0;
            float endAngleInArcAdjustedForAspectRatio = 0.0f;

            //find angles and adjust for minor/major length possiblities
            angles_and_direction(startAngle, endAngle, ref majorLength, ref minorLength, ref tempStartAngle, ref tempEndOfArc);

            // Eccentricity of the ellipse after any axis swap. Equal axes give 0, so every series
            // term drops away and the length is major times the angle difference. Example: radius
            // 2 from 0 to pi/2 gives pi.
            e = (float)Math.Sqrt(1 - Math.Pow(minorLength / majorLength, 2));
            endAngleInArcAdjustedForAspectRatio = tempEndOfArc;

            // The cosNFactorial values follow the reduction rule integral(sin^n) = -sin^(n-1)cos/n
            // + (n-1)/n * integral(sin^(n-2)). They feed the series for the incomplete elliptic
            // integral, which is cut off after e^14, so accuracy falls as e approaches 1.
            double cos2Factorial = (-0.5 * (Math.Sin((double)endAngleInArcAdjustedForAspectRatio) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio)) + endAngleInArcAdjustedForAspectRatio / 2);

            double cos4Factorial = (-0.25 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 3.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 0.75 * cos2Factorial);

            double cos6Factorial = (-0.16666666666666666 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 5.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 0.8333333333333334 * cos4Factorial);

            double cos8Factorial = (-0.125 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 7.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 0.875 * cos6Factorial);

            double cos10Factorial = (-0.1 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 9.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 0.9 * cos8Factorial);

            double cos12Factorial = (-0.08333333333333333 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 11.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 0.9166666666666666 * cos10Factorial);

            mlsFirstPart = majorLength * (endAngleInArcAdjustedForAspectRatio - 0.25 * Math.Pow(e, 2.0) * (-1.0 * Math.Sin((double)endAngleInArcAdjustedForAspectRatio) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + endAngleInArcAdjustedForAspectRatio) - 0.03125 * Math.Pow(e, 4.0) * (-1.0 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 3.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 3.0 * cos2Factorial) - 0.010416666666666666 * Math.Pow(e, 6.0) * (-1.0 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 5.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 5.0 * cos4Factorial) - 0.0048828125 * Math.Pow(e, 8.0) * (-1.0 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 7.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 7.0 * cos6Factorial) - 0.002734375 * Math.Pow(e, 10.0) * (-1.0 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 9.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 9.0 * cos8Factorial) - 0.001708984375 * Math.Pow(e, 12.0) * (-1.0 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 11.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 11.0 * cos10Factorial) - 0.0011509486607142857 * Math.Pow(e, 14.0) * (-1.0 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 13.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 13.0 * cos12Factorial));

            endAngleInArcAdjustedForAspectRatio = tempStartAngle;

            cos2Factorial = (-0.5 * (Math.Sin((double)endAngleInArcAdjustedForAspectRatio) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio)) + endAngleInArcAdjustedForAspectRatio / 2f);

            cos4Factorial = (-0.25 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 3.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 0.75 * cos2Factorial);

            cos6Factorial = (-0.16666666666666666 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 5.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 0.8333333333333334 * cos4Factorial);

            cos8Factorial = (-0.125 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 7.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 0.875 * cos6Factorial);

            cos10Factorial = (-0.1 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 9.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 0.9 * cos8Factorial);

            cos12Factorial = (-0.08333333333333333 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 11.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 0.9166666666666666 * cos10Factorial);

            firstFractionalPart = majorLength * (endAngleInArcAdjustedForAspectRatio - 0.25 * Math.Pow(e, 2.0) * (-1.0 * Math.Sin((double)endAngleInArcAdjustedForAspectRatio) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + endAngleInArcAdjustedForAspectRatio) - 0.03125 * Math.Pow(e, 4.0) * (-1.0 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 3.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 3.0 * cos2Factorial) - 0.010416666666666666 * Math.Pow(e, 6.0) * (-1.0 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 5.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 5.0 * cos4Factorial) - 0.0048828125 * Math.Pow(e, 8.0) * (-1.0 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 7.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 7.0 * cos6Factorial) - 0.002734375 * Math.Pow(e, 10.0) * (-1.0 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 9.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 9.0 * cos8Factorial) - 0.001708984375 * Math.Pow(e, 12.0) * (-1.0 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 11.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 11.0 * cos10Factorial) - 0.0011509486607142857 * Math.Pow(e, 14.0) * (-1.0 * Math.Pow(Math.Sin((double)endAngleInArcAdjustedForAspectRatio), 13.0) * Math.Cos((double)endAngleInArcAdjustedForAspectRatio) + 13.0 * cos12Factorial));

            // Both angles were rewritten as pi/2 - angle, which reverses their order, so the start
            // value minus the end value is the positive length.
            length = (float)(firstFractionalPart - mlsFirstPart);

            return length;

        }

        /// <summary>
        /// Finds the closest point on a given elliptical arc to a point, projecting the point to the elliptical arc.
        /// </summary>
        /// <param name="ellipticalArc">ellipse to project to</param>
        /// <param name="point">Point to project to ellipse</param>
        /// <returns>null if none found, point on the elliptical arc nearest the specified point otherwise</returns>
        public static LorderiaPoint ClosestProjectedPointOnEllipse(LorderiaEllipticalArc ellipticalArc, LorderiaPoint point)
        {
            LorderiaPoint point1 = null;

            // An exact ratio of 1 uses the radial projection. A ratio even slightly off 1 goes
            // through the quartic below, whose leading coefficient is then nearly zero.
            if (ellipticalArc.RatioMinorMajor == 1.0f)
            {
                point1 = point_on_ellipse(ellipticalArc, point);
            }
            else
            {
                float majorLength = ellipticalArc.MajorLength;
                float minorLength = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;
                LorderiaPoint transformedPoint = point.Clone2D();

                // The point is rotated about the center and then shifted so the ellipse sits at
                // the origin with its axes along x and y. The result is shifted back and rotated
                // back in the reverse order below.
                transformedPoint.Rotate(-ellipticalArc.AxisAngle, ellipticalArc.CenterPoint); //work along x, y axis
                transformedPoint.Move(-ellipticalArc.CenterPoint.X, -ellipticalArc.CenterPoint.Y);//work at origin

                double minDist = double.MaxValue;

                double majorLength2 = majorLength * majorLength;
                double minorLength2 = minorLength * minorLength;

                float[] coefficients = new float[5];
                double term4, term3, term2, term1, term0;
                // Coefficients of the quartic in x whose roots are the x coordinates where the
                // normal to the ellipse passes through the point, the candidate nearest points.
                term4 = (majorLength2 - minorLength2) * (majorLength2 - minorLength2);
                term3 = (-2 * majorLength2 * transformedPoint.X * (majorLength2 - minorLength2));
                term2 = (majorLength2 * ((majorLength2 * transformedPoint.X * transformedPoint.X) + minorLength2 * (transformedPoint.Y * transformedPoint.Y)
                    - (majorLength2 - minorLength2) * (majorLength2 - minorLength2)));
                term1 = (2 * (majorLength2 * majorLength2) * transformedPoint.X * (majorLength2 - minorLength2));
                term0 = (-(majorLength2 * majorLength2 * majorLength2) * transformedPoint.X * transformedPoint.X);
                float[] roots = new float[4];

                int numRealRoots = 0;

                LorderiaPoint pointTemp = new LorderiaPoint();

                coefficients[0] = (float)term4;
                coefficients[1] = (float)term3;
                coefficients[2] = (float)term2;
                coefficients[3] = (float)term1;
                coefficients[4] = (float)term0;

                ComplexNumber[] complexRoots = null;

                // When term1, term2 and term3 are all zero no roots are searched for, and null is
                // returned.
                if (term1 != 0.0 || term2 != 0.0 || term3 != 0.0)
                {
                    complexRoots = MathUtil.FindRoot(coefficients);

                    for (int i = 0; i < complexRoots.Length; i++)
                    {
                        // Only roots whose imaginary part is exactly zero count as real; each one
                        // gives two candidates, at +y and -y.
                        if (complexRoots[i].ImaginaryNumber == 0.0)
                        {
                            roots[numRealRoots] = (float)complexRoots[i].RealNumber;
                            numRealRoots++;
                        }
                    }
                }

                double yy1, maxDist;

                maxDist = 0;
                for (int i = 0; i < numRealRoots; i++)
                {
                    // Abs keeps the root from failing when rounding puts |x| slightly beyond the
                    // major length.
                    yy1 = minorLength * Math.Sqrt(Math.Abs(1 - ((roots[i] * roots[i]) / majorLength2)));
                    pointTemp.X = roots[i];
                    pointTemp.Y = (float)yy1;
                    maxDist = transformedPoint.DistanceTo(roots[i], (float)yy1);
                    if (maxDist < minDist)
                    {
                        minDist = maxDist;
                        point1 = pointTemp.Clone();
                    }

                    yy1 = -yy1;
                    pointTemp.X = roots[i];
                    pointTemp.Y = (float)yy1;
                    maxDist = transformedPoint.DistanceTo(roots[i], (float)yy1);
                    if (maxDist < minDist)
                    {
                        minDist = maxDist;
                        point1 = pointTemp.Clone();
                    }
                }

                if (point1 != null)
                {
                    point1.Move(ellipticalArc.CenterPoint.X, ellipticalArc.CenterPoint.Y);
                    point1.Rotate(ellipticalArc.AxisAngle, ellipticalArc.CenterPoint);
                }
            }

            return point1;

        }

        /// <summary>
        /// Finds the intersections of an elliptical arc with a line.  Remember that the ellipical arc
        /// is bounded so that the intersection of the arc and the line may not exist!
        /// </summary>
        /// <param name="ellipticalArc">The ellipcial arc to find the intersection points of with the line</param>
        /// <param name="line">The line to intersect with the ellipse</param>
        /// <returns>An array of intersection infos, or null if no intersection exists.</returns>
        public static EllipticalArcLineIntersectionInfo[] IntersectionsOfEllipticalArcAndLine(LorderiaEllipticalArc ellipticalArc, LorderiaLine line)
        {
            return IntersectionsOfEllipticalArcAndLine(ellipticalArc, line.StartPoint, line.EndPoint);
        }

        /// <summary>
        /// Finds the intersections of an elliptical arc with a line.  Remember that the ellipical arc
        /// is bounded so that the intersection of the arc and the line may not exist!
        /// </summary>
        /// <param name="ellipticalArc">The ellipcial arc to find the intersection points of with the line</param>
        /// <param name="startPoint">The start point of the line to intersect with the ellipse</param>
        /// <param name="endPoint">The end point of the line to intersect with the ellipse</param>
        /// <returns>An array of intersection infos, or null if no intersection exists.</returns>
        public static EllipticalArcLineIntersectionInfo[] IntersectionsOfEllipticalArcAndLine(LorderiaEllipticalArc ellipticalArc, LorderiaPoint startPoint, LorderiaPoint endPoint)
        {
            return IntersectionsOfEllipticalArcAndLine(ellipticalArc, startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
        }

        /// <summary>
        /// Finds the intersections of an elliptical arc with a line.  Remember that the ellipical arc
        /// is bounded so that the intersection of the arc and the line may not exist!
        /// </summary>
        /// <param name="ellipticalArc">The ellipcial arc to find the intersection points of with the line</param>
        /// <param name="startX">The X component of the start point of the line to intersect with the ellipse</param>
        /// <param name="startY">The Y component of the start point of the line to intersect with the ellipse</param>
        /// <param name="endX">The X component of the end point of the line to intersect with the ellipse</param>
        /// <param name="endY">The Y component of the end point of the line to intersect with the ellipse</param>
        /// <returns>An array of intersection infos, or null if no intersection exists.</returns>
        public static EllipticalArcLineIntersectionInfo[] IntersectionsOfEllipticalArcAndLine(LorderiaEllipticalArc ellipticalArc, float startX, float startY, float endX, float endY)
        {
            double centerX = ellipticalArc.CenterPoint.X;
            double centerY = ellipticalArc.CenterPoint.Y;
            double majorR = ellipticalArc.MajorLength;
            double minorR = ellipticalArc.MajorLength * ellipticalArc.RatioMinorMajor;

            // Rotates both line ends by -AxisAngle about the center, so the ellipse can be handled
            // with axes along x and y. The returned theta values are parametric angles in that
            // frame.
            double cos = Math.Cos(-ellipticalArc.AxisAngle);
            double sin = Math.Sin(-ellipticalArc.AxisAngle);

            double startTransformedX = startX * cos - startY * sin + centerX * (1 - cos) + centerY * sin;
            double startTransformedY = startY * cos + startX * sin + centerY * (1 - cos) - centerX * sin;
            double endTransformedX = endX * cos - endY * sin + centerX * (1 - cos) + centerY * sin;
            double endTransformedY = endY * cos + endX * sin + centerY * (1 - cos) - centerX * sin;

            double deltaX = endTransformedX - startTransformedX;
            double deltaY = endTransformedY - startTransformedY;

            // The line condition cross(delta, P(t) - start) = 0, with P(t) = center + (majorR cos
            // t, minorR sin t), becomes a*cos t + b*sin t = c, solved for the two angles tmin and
            // tmax.
            double a = (deltaY * majorR);
            double b = -deltaX * minorR;
            double c = deltaX * (startTransformedY - centerY) - deltaY * (startTransformedX - centerX);

            double tmin;
            double tmax;

            double theta1 = 0.0;
            double theta2 = 0.0;

            double t1 = 0.0;
            double t2 = 0.0;

            bool oneExists = false;
            bool otherExists = false;

            if (MathUtil.SolveTrigonometricEquation(a, b, c, out tmin, out tmax))
            {
                //intersection exists on the ellipse
                if (MathUtil.AngleOnOrInsideRange(tmin, ellipticalArc.StartAngle, ellipticalArc.SweepAngle) == true)
                {
                    theta1 = tmin;
                    // The line parameter is found by adding the x and y parts of P(theta) - start
                    // and dividing by deltaX + deltaY. One division then covers lines in any
                    // direction, as long as deltaX + deltaY is not zero. t from 0 to 1 means the
                    // point lies between the two ends.
                    t1 = (centerX +
                        centerY +
                        majorR * Math.Cos(tmin) +
                        minorR * Math.Sin(tmin) -
                        startTransformedY -
                        startTransformedX) / (deltaX + deltaY);
                    if (MathUtil.ValueOnOrInsideRange(t1, 0.0, 1.0))
                    {
                        oneExists = true;
                    }
                }

                //check if the second value lies on elliptical arc and on line
                if (MathUtil.AngleOnOrInsideRange(tmax, ellipticalArc.StartAngle, ellipticalArc.SweepAngle) == true)
                {
                    theta2 = tmax;
                    t2 = (centerX +
                            centerY +
                            majorR * Math.Cos(tmax) +
                            minorR * Math.Sin(tmax) -
                            startTransformedY -
                            startTransformedX) /
                            (deltaX + deltaY);
                    if (MathUtil.ValueOnOrInsideRange(t2, 0.0, 1.0))
                    {
                        otherExists = true;
                    }
                }

                // An angle is kept only when it lies in the arc's angle range and its t lies in
                // [0,1]; results come out in tmin, tmax order.
                if (oneExists == true && otherExists == true)
                {
                    EllipticalArcLineIntersectionInfo[] results = new EllipticalArcLineIntersectionInfo[2];
                    results[0].Theta = theta1;
                    results[0].T = t1;
                    results[1].Theta = theta2;
                    results[1].T = t2;

                    return results;
                }
                else if (oneExists == true)
                {
                    EllipticalArcLineIntersectionInfo[] results = new EllipticalArcLineIntersectionInfo[1];
                    results[0].Theta = theta1;
                    results[0].T = t1;

                    return results;
                }
                else if (otherExists == true)
                {
                    EllipticalArcLineIntersectionInfo[] results = new EllipticalArcLineIntersectionInfo[1];
                    results[0].Theta = theta2;
                    results[0].T = t2;

                    return results;
                }
            }

            return null;
        }

        /// <summary>
        /// Takes an ellipical arc and converts it (approximates it) to an arbitrary Bezier path.
        /// </summary>
        /// <param name="ellipticalArc">The ellipical arc to approximate with a Bezier path</param>
        /// <returns>A path of Bezier strokes</returns>
        public static LorderiaBezierPath EllipticalArcToBezierPath(LorderiaEllipticalArc ellipticalArc)
        {
            LorderiaBezierPath bezierPath = (LorderiaBezierPath)ShapeFactory.CreateShape(LorderiaShapeType.BezierPath);
            double smallestIncrementalAngle;

            // Splits the sweep into the fewest equal pieces of at most pi/2. Example: a sweep of
            // 3*pi/4 gives ceil(1.5) = 2 pieces of 3*pi/8.
            smallestIncrementalAngle = ellipticalArc.SweepAngle / Math.Ceiling(ellipticalArc.SweepAngle / (Math.PI / 2.0));

            bezierPath = EllipseToBez(ellipticalArc, smallestIncrementalAngle);

            return bezierPath;
        }

        /// <summary>
        /// Takes an ellipical arc and converts it (approximates it) to an arbitrary Bezier path.
        /// </summary>
        /// <param name="ellipticalArc">The ellipical arc to approximate with a Bezier path.</param>
        /// <param name="minimumDividingAngle">The most precise angle to use to break out individual dividing angle pieces.</param>
        /// <returns>A Bezier path of strokes that comprise the elliptical arc below the tolerance of the minimum dividing angle.</returns>
        public static LorderiaBezierPath EllipticalArcToBezierPath(LorderiaEllipticalArc ellipticalArc, float minimumDividingAngle)
        {
            LorderiaBezierPath bezierPath = (LorderiaBezierPath)ShapeFactory.CreateShape(LorderiaShapeType.BezierPath);
            double increment;

            // Angles above pi/2 fall back to the same equal split as the overload without an
            // angle.
            if (minimumDividingAngle > Math.PI / 2.0)
                increment = ellipticalArc.SweepAngle / Math.Ceiling(ellipticalArc.SweepAngle / (Math.PI / 2.0));
            else
                increment = minimumDividingAngle;

            bezierPath = EllipseToBez(ellipticalArc, increment);

            return bezierPath;
        }

        /// <summary>
        /// Creates a circular arc from a list of points specified (such as hatt or temp polyline)
        /// </summary>
        /// <param name="vertexList">The list of points to create the circular arc upon (could be an arc with tangents, or just a plain arc, etc.)</param>
        /// <param name="arcCcw">The direction of the arc to create (clock-wise or counter-clockwise.)  True means counter-clockwise.  False means clockwise</param>
        /// <param name="type">The manipulator type; circles and ellipses produce a full circle</param>
        /// <returns>The circular arc, or null if the points do not lie on one circle</returns>
        public static LorderiaEllipticalArc CreateCircularArc(IList<LorderiaPoint> vertexList, bool arcCcw, LorderiaManipulatorType type)
        {

            // The list needs at least four points to reach indices 2 and Count-4. Centers from
            // chords near the start and near the end are compared, so the points must all lie on
            // one circle for an arc to come out.
            int i = vertexList.Count;
            LorderiaPoint cp1 = vertexList[0];
            LorderiaPoint cp2 = vertexList[2];
            LorderiaPoint cp3 = vertexList[i / 2];
            LorderiaPoint cp4 = vertexList[i / 2 + 1];
            LorderiaPoint cp5 = vertexList[vertexList.Count - 4];
            LorderiaPoint cp6 = vertexList[vertexList.Count - 1];
            LorderiaEllipticalArc arc = null;

            LorderiaPoint center1 = find_center(cp1, cp2, cp3, cp4);
            double radius1 = center1.DistanceTo(cp1);
            LorderiaPoint center2 = find_center(cp3, cp4, cp5, cp6);
            LorderiaPolyline myPL = (LorderiaPolyline)ShapeFactory.CreateShape(LorderiaShapeType.Polyline);

            for (int j = 0; j < vertexList.Count; j++)
                myPL.Vertices.Add(vertexList[j]);

            // The two centers must agree within 0.0001 times the radius; for example, with radius
            // 100 they may be 0.01 apart.
            if (MathUtil.FloatEq(center1.DistanceTo(center2), 0.0f, (float)radius1 * 0.0001f))
            {
                LorderiaPoint center = new LorderiaPoint(center1.X, center1.Y);
                double radius = radius1;

                double startAngle = Math.Atan2(((double)cp1.Y - center.Y), ((double)cp1.X - center.X));
                double sweepAngle = Math.Atan2(((double)cp6.Y - center.Y), ((double)cp6.X - center.X));

                if (type == LorderiaManipulatorType.Circle || type == LorderiaManipulatorType.Ellipse)
                {
                    startAngle = 0;
                    sweepAngle = 2.0 * Math.PI;
                }
                else if (arcCcw)
                {
                    // For counter-clockwise arcs the end angle is brought into [start, start +
                    // 2*pi), which makes the sweep below positive. The clockwise branch brings it
                    // into (start - 2*pi, start], which makes the sweep zero or negative.
                    for (; (sweepAngle > startAngle); sweepAngle -= Math.PI * 2.0) ;
                    for (; (sweepAngle < startAngle); sweepAngle += Math.PI * 2.0) ;
                }
                else
                {
                    while (sweepAngle < startAngle)
                        sweepAngle += Math.PI * 2.0;

                    for (; (sweepAngle > startAngle); sweepAngle -= Math.PI * 2.0) ;
                }

                arc = (LorderiaEllipticalArc)ShapeFactory.CreateShape(LorderiaShapeType.EllipticalArc);
                arc.Manipulator = ShapeFactory.GetManipulator(LorderiaManipulatorType.CircularArc);
                arc.MajorLength = (float)radius;
                arc.RatioMinorMajor = 1;
                arc.CenterPoint = center;
                arc.StartAngle = (float)startAngle;
                // SweepAngle holds the signed difference; the end angle itself is not stored.
                arc.SweepAngle = (float)(sweepAngle - startAngle);
                arc.AxisAngle = 0;
            }

            return arc;
        }

        /// <summary>
        /// Provides the (x, y) location of any point u with respect to the angle of an ellipse.
        /// </summary>
        /// <param name="angleToFindPoint">The angle to find the point along the elliptical arc</param>
        /// <param name="axisAngle">The rotation angle of the major axis</param>
        /// <param name="majorLength">The length of the major axis side</param>
        /// <param name="minorLength">The length of the minor axis side</param>
        /// <param name="centerPoint">The center point of this elliptical arc</param>
        /// <returns>The point on the elliptical arc</returns>
        public static LorderiaPoint FindPointOnEllipticalArc(float angleToFindPoint, float axisAngle, float majorLength, float minorLength, LorderiaPoint centerPoint)
        {
            LorderiaPoint intersectionPoint = new LorderiaPoint();

            // Standard rotated ellipse: center + R(axisAngle) * (major cos u, minor sin u), where
            // u is the parametric angle, not the polar angle to the point.
            intersectionPoint.X = centerPoint.X
                    + majorLength
                    * (float)Math.Cos((double)angleToFindPoint)
                    * (float)Math.Cos((double)axisAngle)
                    - minorLength
                    * (float)Math.Sin((double)angleToFindPoint)
                    * (float)Math.Sin((double)axisAngle);
            intersectionPoint.Y = centerPoint.Y
                    + majorLength
                    * (float)Math.Cos((double)angleToFindPoint)
                    * (float)Math.Sin((double)axisAngle)
                    + minorLength
                    * (float)Math.Sin((double)angleToFindPoint)
                    * (float)Math.Cos((double)axisAngle);

            return intersectionPoint;
        }
    }
}
