/*
 * Answers geometry questions about a path made of cubic Bezier segments and applies transforms to
 * it, working only on the path's control points. Most methods read the points in groups of four,
 * indices i to i+3 with i stepping by 3, so neighbouring segments share an end point and a path of
 * 3n+1 points has n segments. A path with fewer than four points has no segment. The transforms
 * act on each control point, and the curve follows because every curve point is a weighted average
 * of the control points. The boundary and hit tests turn each segment into power form, locate
 * extremes or crossings by solving for roots, and fold the per-segment results into one answer for
 * the whole path. The distance test samples each segment instead of solving for roots.
 */
using System;

using Lorderia.Framework.Shapes.Manipulator;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Factory;
using Lorderia.Framework.Util;

namespace CalvaLio.Shapes.Manipulator
{
    /// <summary>
    /// A class that provides utility methods working with a Bezier path (BCurvePath)
    /// The class is introduced to factor out methods and to remove redundant code. 
    /// </summary>
    [Serializable()]
    public class BCurvePathManipulator : IShapeManipulator
    {
        #region IShapeManipulator Members
        /// <summary>
        /// Marks this manipulator as the one for BCurvePath shapes; the value never changes.
        /// </summary>
        public LorderiaManipulatorType ManipulatorType
        {
            get { return LorderiaManipulatorType.BCurvePath; }
        }

        // Find the distance of the closest point on a Bezier curve by 100 sample
        private static float ShortestDistanceOnCurve(LorderiaPoint t_lorderiaPoint1, LorderiaPoint t_lorderiaPoint2, LorderiaPoint t_lorderiaPoint3, LorderiaPoint t_lorderiaPoint4, LorderiaPoint t_lorderiaPoint5) 
        {
            // Parameter step of 0.01. The float sum i runs from 0 until it reaches 1, so each
            // segment gets about 100 samples, and the distance is only as accurate as this
            // spacing.
            float t = 1e-2f;
            // Starts at float.MaxValue so the first sample always replaces it.
            float dShortest = float.MaxValue;
            for(float i=0; i<1.0; i+=t)
            {
                // Bernstein form of the cubic, with weights (1-i)^3, 3i(1-i)^2, 3i^2(1-i) and i^3,
                // which add up to 1. At i = 0 the result is exactly point 1, while points 2 and 3
                // only pull the curve toward them.
                float xi = (1-i)*(1-i)*(1-i)*t_lorderiaPoint1.X + 3*i*(1-i)*(1-i)*t_lorderiaPoint2.X + 3*i*i*(1-i)*t_lorderiaPoint3.X + i*i*i*t_lorderiaPoint4.X;
                float yi = (1-i)*(1-i)*(1-i)*t_lorderiaPoint1.Y + 3*i*(1-i)*(1-i)*t_lorderiaPoint2.Y + 3*i*i*(1-i)*t_lorderiaPoint3.Y + i*i*i*t_lorderiaPoint4.Y;
                // Point 5 is the query point; points 1 to 4 define the segment.
                float d = t_lorderiaPoint5.DistanceTo(xi, yi);
                if(d < dShortest)
                {
                    dShortest = d;
                }
            }
            return(dShortest);
        }

        // Find minimum x boundary of a Bezier curve
        private static float CurveMinimumX(LorderiaPoint t_lorderiaPointOne, LorderiaPoint t_lorderiaPointTwo, LorderiaPoint t_lorderiaPointThird, LorderiaPoint t_lorderiaPointFourth)
        {
            // Only x matters here, so the y coordinates of the control points are not read.
            double x1 = t_lorderiaPointOne.X; double x2 = t_lorderiaPointTwo.X; double x3 = t_lorderiaPointThird.X; double x4 = t_lorderiaPointFourth.X;
            // a1, a2 and a3 rewrite the control values in power form, x(u) = a3*u^3 + a2*u^2 +
            // a1*u + x1, which is the form evaluated at the candidate parameters below.
            double a1 = 3 * (x2 - x1);
            double a2 = 3 * (x3 - x2) - a1;
            double a3 = x4 - x1 - a1 - a2;
            // r1, r2 and r3 are the coefficients of the derivative 3*a3*u^2 + 2*a2*u + a1. The
            // smallest x lies either at an end point or where this derivative is zero.
            double r1 = 3 * a3; 
            double r2 = 2 * a2;
            double r3 = a1;
            // -1 means there is no root. It fails the 0..1 range check below, so a derivative with
            // no root adds no candidate.
            double u1 = -1; double u2 = -1;
            if(r1 != 0)
            { 
                // Quadratic formula. With a negative discriminant Math.Sqrt returns NaN, and every
                // comparison with NaN is false, so such roots fail the range checks and are
                // skipped.
                u1 = (-r2 + Math.Sqrt(r2 * r2 - 4 * r1 * r3)) / (2 * r1);
                u2 = (-r2 - Math.Sqrt(r2 * r2 - 4 * r1 * r3)) / (2 * r1);  
            }
            else 
            {
                if(r2 != 0)
                {
                    // When the cubic term cancels, the derivative is linear and has one root;
                    // storing it in both u1 and u2 only tests it twice. Example: x values 0, -1,
                    // -1, 0 give a1 = -3, a2 = 3, a3 = 0, so u = 3/6 = 0.5 and x(0.5) = 0.75 - 1.5
                    // = -0.75, which is the result.
                    u1 = -r3 / r2;  
                    u2 = -r3 / r2;  
                }
            }
            // The end points at u = 0 and u = 1 always lie on the curve, so they seed the minimum
            // before any interior candidate is tried.
            float xMin = float.PositiveInfinity;
            if(t_lorderiaPointOne.X < xMin)
            {
                xMin = t_lorderiaPointOne.X;
            }
            if(t_lorderiaPointFourth.X < xMin)
            {
                xMin = t_lorderiaPointFourth.X;
            }
            // A root outside 0..1 belongs to the curve's extension beyond this segment, so it is
            // ignored.
            if(0 <= u1 && u1 <= 1)
            {
                double x = a3 * (u1 * u1 * u1) + a2 * (u1 * u1) + a1 * u1 + x1;
                if(x < xMin)
                {
                    xMin = (float)x;
                }
            }
            if(0 <= u2 && u2 <= 1)
            {
                double x = a3 * (u2 * u2 * u2) + a2 * (u2 * u2) + a1 * u2 + x1;
                if(x < xMin)
                {
                    xMin = (float)x;
                }
            }
            return(xMin);
        }

        // Find minimum y boundary of a Bezier curve
        private static float CurveMinimumY(LorderiaPoint t1_lorderiaPoint1, LorderiaPoint t1_lorderiaPoint2, LorderiaPoint t1_lorderiaPoint3, LorderiaPoint t1_lorderiaPoint4)
        {
            // Same method as CurveMinimumX applied to y: the b terms are the power form, the s
            // terms are its derivative, and v1 and v2 are the candidate parameters.
            double y1 = t1_lorderiaPoint1.Y; double y2 = t1_lorderiaPoint2.Y; double y3 = t1_lorderiaPoint3.Y; double y4 = t1_lorderiaPoint4.Y;
            double b1 = 3 * (y2 - y1);
            double b2 = 3 * (y3 - y2) - b1;
            double b3 = y4 - y1 - b1 - b2;
            double s1 = 3 * b3; 
            double s2 = 2 * b2;
            double s3 = b1;
            double v1 = -1; double v2 = -1;
            if(s1 != 0)
            { 
                v1 = (-s2 + Math.Sqrt(s2 * s2 - 4 * s1 * s3)) / (2 * s1);
                v2 = (-s2 - Math.Sqrt(s2 * s2 - 4 * s1 * s3)) / (2 * s1);  
            }
            else 
            {
                if(s2 != 0)
                {
                    // A linear derivative gives one root, used twice. Example: y values 0, -2, -2,
                    // 0 give b1 = -6, b2 = 6, b3 = 0, so v = 6/12 = 0.5 and y(0.5) = 1.5 - 3 =
                    // -1.5.
                    v1 = -s3 / s2;  
                    v2 = -s3 / s2;  
                }
            }
            // Positive infinity means any finite end point replaces the starting value.
            float yMin = float.PositiveInfinity;
            if(t1_lorderiaPoint1.Y < yMin)
            {
                yMin = t1_lorderiaPoint1.Y;
            }
            if(t1_lorderiaPoint4.Y < yMin)
            {
                yMin = t1_lorderiaPoint4.Y;
            }
            // The -1 marker and NaN both fail this range test, so only real in-segment parameters
            // are evaluated.
            if(0 <= v1 && v1 <= 1)
            {
                double y = b3 * (v1 * v1 * v1) + b2 * (v1 * v1) + b1 * v1 + y1;
                if(y < yMin)
                {
                    yMin = (float)y;
                }
            }
            if(0 <= v2 && v2 <= 1)
            {
                double y = b3 * (v2 * v2 * v2) + b2 * (v2 * v2) + b1 * v2 + y1;
                if(y < yMin)
                {
                    yMin = (float)y;
                }
            }
            return(yMin);
        }

        // Find maximum x boundary of a Bezier curve
        private static float CurveMaximumX(LorderiaPoint t2_etlpoint1, LorderiaPoint t2_etlpoint2, LorderiaPoint t2_etlpoint3, LorderiaPoint t2_etlpoint4)
        {
            // Mirror of CurveMinimumX with the comparisons reversed, so end points and in-range
            // derivative roots compete for the largest x.
            double x1 = t2_etlpoint1.X; double x2 = t2_etlpoint2.X; double x3 = t2_etlpoint3.X; double x4 = t2_etlpoint4.X;
            double a1 = 3 * (x2 - x1);
            double a2 = 3 * (x3 - x2) - a1;
            double a3 = x4 - x1 - a1 - a2;
            double r1 = 3 * a3; 
            double r2 = 2 * a2;
            double r3 = a1;
            double u1 = -1; double u2 = -1;
            if(r1 != 0)
            { 
                // Example: x values 0, 2, -1, 1 give a1 = 6, a2 = -15, a3 = 10 and the derivative
                // 30u^2 - 30u + 6. Its roots near 0.276 and 0.724 give x of about 0.723 and 0.277,
                // so the end point x = 1 stays the maximum.
                u1 = (-r2 + Math.Sqrt(r2 * r2 - 4 * r1 * r3)) / (2 * r1);
                u2 = (-r2 - Math.Sqrt(r2 * r2 - 4 * r1 * r3)) / (2 * r1);  
            }
            else 
            {
                if(r2 != 0)
                {
                    // Example: x values 0, 1, 1, 0 give a1 = 3, a2 = -3, a3 = 0, so r1 = 0 and u =
                    // -3/-6 = 0.5. Then x(0.5) = -0.75 + 1.5 = 0.75, above both end points, so
                    // 0.75 is returned.
                    u1 = -r3 / r2;  
                    u2 = -r3 / r2;  
                }
            }
            // Starts at negative infinity so the first end point always replaces it.
            float xMax = float.NegativeInfinity;
            if(t2_etlpoint1.X > xMax)
            {
                xMax = t2_etlpoint1.X;
            }
            if(t2_etlpoint4.X > xMax)
            {
                xMax = t2_etlpoint4.X;
            }
            if(0 <= u1 && u1 <= 1)
            {
                double x = a3 * (u1 * u1 * u1) + a2 * (u1 * u1) + a1 * u1 + x1;
                if(x > xMax)
                {
                    xMax = (float)x;
                }
            }
            if(0 <= u2 && u2 <= 1)
            {
                double x = a3 * (u2 * u2 * u2) + a2 * (u2 * u2) + a1 * u2 + x1;
                if(x > xMax)
                {
                    xMax = (float)x;
                }
            }
            return(xMax);
        }

        // Find maximum y boundary of a Bezier curve
        private static float CurveMaximumY(LorderiaPoint t3_lorderiaPoint1, LorderiaPoint t3_lorderiaPoint2, LorderiaPoint t3_lorderiaPoint3, LorderiaPoint t3_lorderiaPoint4)
        {
            // Mirror of CurveMinimumY that keeps the largest y from the end points and from the
            // in-range roots of the y derivative.
            double y1 = t3_lorderiaPoint1.Y; double y2 = t3_lorderiaPoint2.Y; double y3 = t3_lorderiaPoint3.Y; double y4 = t3_lorderiaPoint4.Y;
            double b1 = 3 * (y2 - y1);
            double b2 = 3 * (y3 - y2) - b1;
            double b3 = y4 - y1 - b1 - b2;
            double s1 = 3 * b3; 
            double s2 = 2 * b2;
            double s3 = b1;
            double v1 = -1; double v2 = -1;
            if(s1 != 0)
            { 
                v1 = (-s2 + Math.Sqrt(s2 * s2 - 4 * s1 * s3)) / (2 * s1);
                v2 = (-s2 - Math.Sqrt(s2 * s2 - 4 * s1 * s3)) / (2 * s1);  
            }
            else 
            {
                if(s2 != 0)
                {
                    v1 = -s3 / s2;  
                    v2 = -s3 / s2;  
                }
            }
            // Negative infinity means any finite end point replaces the starting value.
            float yMax = float.NegativeInfinity;
            if(t3_lorderiaPoint1.Y > yMax)
            {
                yMax = t3_lorderiaPoint1.Y;
            }
            if(t3_lorderiaPoint4.Y > yMax)
            {
                yMax = t3_lorderiaPoint4.Y;
            }
            if(0 <= v1 && v1 <= 1)
            {
                double y = b3 * (v1 * v1 * v1) + b2 * (v1 * v1) + b1 * v1 + y1;
                if(y > yMax)
                {
                    yMax = (float)y;
                }
            }
            if(0 <= v2 && v2 <= 1)
            {
                double y = b3 * (v2 * v2 * v2) + b2 * (v2 * v2) + b1 * v2 + y1;
                if(y > yMax)
                {
                    yMax = (float)y;
                }
            }
            return(yMax);
        }

        // Find lower left point on a Bezier curve
        private static LorderiaPoint CurveLowerLeftPoint(LorderiaPoint t4_Etlpoint1, LorderiaPoint t4_Etlpoint2, LorderiaPoint t4_Etlpoint3,  LorderiaPoint t4_Etlpoint4)
        {
            // Does the work of CurveMinimumX and CurveMinimumY in one pass. X and Y of the
            // returned point are minimised separately, so the result is a corner of the segment's
            // box and usually not a point on the curve.
            LorderiaPoint lorderiaPoint=new LorderiaPoint();
            lorderiaPoint.X = float.MaxValue;
            lorderiaPoint.Y = float.MaxValue;
            double x1 = t4_Etlpoint1.X; double x2 = t4_Etlpoint2.X; double x3 = t4_Etlpoint3.X; double x4 = t4_Etlpoint4.X; 
            double y1 = t4_Etlpoint1.Y; double y2 = t4_Etlpoint2.Y; double y3= t4_Etlpoint3.Y; double y4 = t4_Etlpoint4.Y;  
            double a1, a2, a3, r1, r2, r3, u1 = -1, u2 = -1, v1 = -1, v2 = -1;
            double b1, b2, b3, s1, s2, s3;

            // Same power-form coefficients and derivative as CurveMinimumX, for the x coordinates.
            a1 = 3 * (x2 - x1);
            a2 = 3 * (x3 - x2) - a1;
            a3 = x4 - x1 - a1 - a2;
            r1 = 3 * a3; 
            r2 = 2 * a2;
            r3 = a1;
            if (r1 != 0)
            { 
                u1 = (-r2 + Math.Sqrt(r2 * r2 - 4 * r1 * r3)) / (2 * r1);
                u2 = (-r2 - Math.Sqrt(r2 * r2 - 4 * r1 * r3)) / (2 * r1);  
            }
            else 
                if (r2 != 0)
                { 
                    u1 = -r3 / r2;  
                    u2 = -r3 / r2;  
                }
     
            // Same coefficients for y, as in CurveMinimumY.
            b1 = 3 * (y2 - y1);
            b2 = 3 * (y3 - y2) - b1;
            b3 = y4 - y1 - b1 - b2;
            s1 = 3 * b3; 
            s2 = 2 * b2;
            s3 = b1;
            if (s1 != 0)
            { 
                v1 = (-s2 + Math.Sqrt(s2 * s2 - 4 * s1 * s3)) / (2 * s1);
                v2 = (-s2 - Math.Sqrt(s2 * s2 - 4 * s1 * s3)) / (2 * s1);  
            }
            else 
                if (s2 != 0)
                { 
                    v1 = -s3 / s2;  
                    v2 = -s3 / s2;  
                }
            // The comparisons below start from positive infinity, so any finite end point replaces
            // it.
            lorderiaPoint.X = float.PositiveInfinity;
            lorderiaPoint.Y = float.PositiveInfinity;
            if(t4_Etlpoint1.X < lorderiaPoint.X)
            {
                lorderiaPoint.X = t4_Etlpoint1.X;
            }
            if(t4_Etlpoint4.X < lorderiaPoint.X)
            {
                lorderiaPoint.X = t4_Etlpoint4.X;
            }
            if(t4_Etlpoint1.Y < lorderiaPoint.Y)
            {
                lorderiaPoint.Y = t4_Etlpoint1.Y;
            }
            if(t4_Etlpoint4.Y < lorderiaPoint.Y)
            {
                lorderiaPoint.Y = t4_Etlpoint4.Y;
            }
            // The y and x candidates are checked independently, because a parameter that gives an
            // extreme in y says nothing about x.
            if(0 <= v1 && v1 <= 1)
            {
                double y = b3 * (v1 * v1 * v1) + b2 * (v1 * v1) + b1 * v1 + y1;
                if(y < lorderiaPoint.Y)
                {
                    lorderiaPoint.Y = (float)y;
                }
            }
            if(0 <= v2 && v2 <= 1)
            {
                double y = b3 * (v2 * v2 * v2) + b2 * (v2 * v2) + b1 * v2 + y1;
                if(y < lorderiaPoint.Y)
                {
                    lorderiaPoint.Y = (float)y;
                }
            }
            if(0 <= u1 && u1 <= 1)
            {
                double x = a3 * (u1 * u1 * u1) + a2 * (u1 * u1) + a1 * u1 + x1;
                if(x < lorderiaPoint.X)
                {
                    lorderiaPoint.X = (float)x;
                }
            }
            if(0 <= u2 && u2 <= 1)
            {
                double x = a3 * (u2 * u2 * u2) + a2 * (u2 * u2) + a1 * u2 + x1;
                if(x < lorderiaPoint.X)
                {
                    lorderiaPoint.X = (float)x;
                }
            }
            return(lorderiaPoint);
        }

        // Find upper right point on a Bezier curve
        private static LorderiaPoint CurveUpperRightPoint(LorderiaPoint t5_lorderiaPoint,  LorderiaPoint t5_lorderiaPoint2,  LorderiaPoint t5_lorderiaPoint3,  LorderiaPoint t5_lorderiaPoint4)
        {
            // Counterpart of CurveLowerLeftPoint. It keeps the largest X and the largest Y, each
            // taken from the end points and from its own in-range derivative roots.
            LorderiaPoint lorderiaPoint=new LorderiaPoint();
            lorderiaPoint.X = float.MinValue;
            lorderiaPoint.Y = float.MinValue;
            double x1 = t5_lorderiaPoint.X; double x2 = t5_lorderiaPoint2.X; double x3 = t5_lorderiaPoint3.X; double x4 = t5_lorderiaPoint4.X; 
            double y1 = t5_lorderiaPoint.Y; double y2 = t5_lorderiaPoint2.Y; double y3= t5_lorderiaPoint3.Y; double y4 = t5_lorderiaPoint4.Y;  
            double a1, a2, a3, r1, r2, r3, u1 = -1, u2 = -1, v1 = -1, v2 = -1;
            double b1, b2, b3, s1, s2, s3;

            a1 = 3 * (x2 - x1);
            a2 = 3 * (x3 - x2) - a1;
            a3 = x4 - x1 - a1 - a2;
            r1 = 3 * a3; 
            r2 = 2 * a2;
            r3 = a1;
            if (r1 != 0)
            { 
                u1 = (-r2 + Math.Sqrt(r2 * r2 - 4 * r1 * r3)) / (2 * r1);
                u2 = (-r2 - Math.Sqrt(r2 * r2 - 4 * r1 * r3)) / (2 * r1);  
            }
            else 
                if (r2 != 0)
                { 
                    u1 = -r3 / r2;  
                    u2 = -r3 / r2;  
                }
     
            b1 = 3 * (y2 - y1);
            b2 = 3 * (y3 - y2) - b1;
            b3 = y4 - y1 - b1 - b2;
            s1 = 3 * b3; 
            s2 = 2 * b2;
            s3 = b1;
            if (s1 != 0)
            { 
                v1 = (-s2 + Math.Sqrt(s2 * s2 - 4 * s1 * s3)) / (2 * s1);
                v2 = (-s2 - Math.Sqrt(s2 * s2 - 4 * s1 * s3)) / (2 * s1);  
            }
            else 
                if (s2 != 0)
                { 
                    v1 = -s3 / s2;  
                    v2 = -s3 / s2;  
                }
            // Negative infinity means the first end point compared always wins.
            lorderiaPoint.X = float.NegativeInfinity;
            lorderiaPoint.Y = float.NegativeInfinity;
            if(t5_lorderiaPoint.X > lorderiaPoint.X)
            {
                lorderiaPoint.X = t5_lorderiaPoint.X;
            }
            if(t5_lorderiaPoint4.X > lorderiaPoint.X)
            {
                lorderiaPoint.X = t5_lorderiaPoint4.X;
            }
            if(t5_lorderiaPoint.Y > lorderiaPoint.Y)
            {
                lorderiaPoint.Y = t5_lorderiaPoint.Y;
            }
            if(t5_lorderiaPoint4.Y > lorderiaPoint.Y)
            {
                lorderiaPoint.Y = t5_lorderiaPoint4.Y;
            }
            // A y extreme and an x extreme usually occur at different parameters, so the corner
            // they form is usually off the curve.
            if(0 <= v1 && v1 <= 1)
            {
                double y = b3 * (v1 * v1 * v1) + b2 * (v1 * v1) + b1 * v1 + y1;
                if(y > lorderiaPoint.Y)
                {
                    lorderiaPoint.Y = (float)y;
                }
            }
            if(0 <= v2 && v2 <= 1)
            {
                double y = b3 * (v2 * v2 * v2) + b2 * (v2 * v2) + b1 * v2 + y1;
                if(y > lorderiaPoint.Y)
                {
                    lorderiaPoint.Y = (float)y;
                }
            }
            if(0 <= u1 && u1 <= 1)
            {
                double x = a3 * (u1 * u1 * u1) + a2 * (u1 * u1) + a1 * u1 + x1;
                if(x > lorderiaPoint.X)
                {
                    lorderiaPoint.X = (float)x;
                }
            }
            if(0 <= u2 && u2 <= 1)
            {
                double x = a3 * (u2 * u2 * u2) + a2 * (u2 * u2) + a1 * u2 + x1;
                if(x > lorderiaPoint.X)
                {
                    lorderiaPoint.X = (float)x;
                }
            }
            return(lorderiaPoint);
        }

        // Find boundary of a Bezier curve, assuming its boundary to be a quarilateral 
        private static LorderiaRectangle CurveBoundary(LorderiaPoint t6_lorderiaPoint1, LorderiaPoint t6_lorderiaPoint2, LorderiaPoint t6_lorderiaPoint3, LorderiaPoint t6_lorderiaPoint4)
        {
            // Builds the segment's bounding box in one pass. It uses the same derivative roots as
            // the single-axis methods, but each candidate is compared with both the low side and
            // the high side.
            LorderiaRectangle rectBoundaryOfCurve= new LorderiaRectangle();
            LorderiaPoint lowerLeftBoundaryPointOfCurve = new LorderiaPoint();
            LorderiaPoint upperRightBoundaryPointOfCurve = new LorderiaPoint();
            // The low corner starts at float.MaxValue and the high corner at float.MinValue, the
            // most negative float, so finite end points always replace them.
            lowerLeftBoundaryPointOfCurve.X = float.MaxValue;
            lowerLeftBoundaryPointOfCurve.Y = float.MaxValue;
            upperRightBoundaryPointOfCurve.X = float.MinValue;
            upperRightBoundaryPointOfCurve.Y = float.MinValue;
            rectBoundaryOfCurve.LowerLeftPoint = lowerLeftBoundaryPointOfCurve;
            rectBoundaryOfCurve.UpperRightPoint = upperRightBoundaryPointOfCurve;
            double x1 = t6_lorderiaPoint1.X; double x2 = t6_lorderiaPoint2.X; double x3 = t6_lorderiaPoint3.X; double x4 = t6_lorderiaPoint4.X; 
            double y1 = t6_lorderiaPoint1.Y; double y2 = t6_lorderiaPoint2.Y; double y3= t6_lorderiaPoint3.Y; double y4 = t6_lorderiaPoint4.Y;  
            double a1, a2, a3, r1, r2, r3, u1=-1, u2=-1, v1=-1, v2=-1;
            double b1, b2, b3, s1, s2, s3;

            // Power form and derivative for x, giving candidate parameters u1 and u2.
            a1 = 3 * (x2 - x1);
            a2 = 3 * (x3 - x2) - a1;
            a3 = x4 - x1 - a1 - a2;
            r1 = 3 * a3; 
            r2 = 2 * a2;
            r3 = a1;
            if(r1 != 0)
            { 
                u1 = (-r2 + Math.Sqrt(r2*r2 - 4*r1*r3)) / (2*r1);
                u2 = (-r2 - Math.Sqrt(r2*r2 - 4*r1*r3)) / (2*r1);  
            }
            else 
                if(r2 != 0)
                { 
                    u1 = -r3 / r2;  
                    u2 = -r3 / r2;  
               }
     
            // Power form and derivative for y, giving candidate parameters v1 and v2.
            b1 = 3 * (y2 - y1);
            b2 = 3 * (y3 - y2) - b1;
            b3 = y4 - y1 - b1 - b2;
            s1 = 3 * b3; 
            s2 = 2 * b2;
            s3 = b1;
            if(s1 != 0)
            { 
                v1 = (-s2 + Math.Sqrt(s2 * s2 - 4 * s1 * s3)) / (2 * s1);
                v2 = (-s2 - Math.Sqrt(s2 * s2 - 4 * s1 * s3)) / (2 * s1);  
            }
            else 
                if(s2 != 0)
                { 
                    v1 = -s3 / s2;  
                    v2 = -s3 / s2;  
                }


            // Both end points lie on the curve, so they set the box before any interior extreme is
            // tried.
            if(t6_lorderiaPoint1.X < lowerLeftBoundaryPointOfCurve.X)
            {
                lowerLeftBoundaryPointOfCurve.X = t6_lorderiaPoint1.X;
            }
            if(t6_lorderiaPoint4.X < lowerLeftBoundaryPointOfCurve.X)
            {
                lowerLeftBoundaryPointOfCurve.X = t6_lorderiaPoint4.X;
            }
            if(t6_lorderiaPoint1.Y < lowerLeftBoundaryPointOfCurve.Y)
            {
                lowerLeftBoundaryPointOfCurve.Y = t6_lorderiaPoint1.Y;
            }
            if(t6_lorderiaPoint4.Y < lowerLeftBoundaryPointOfCurve.Y)
            {
                lowerLeftBoundaryPointOfCurve.Y = t6_lorderiaPoint4.Y;
            }
            if(t6_lorderiaPoint1.X > upperRightBoundaryPointOfCurve.X)
            {
                upperRightBoundaryPointOfCurve.X = t6_lorderiaPoint1.X;
            }
            if(t6_lorderiaPoint4.X > upperRightBoundaryPointOfCurve.X)
            {
                upperRightBoundaryPointOfCurve.X = t6_lorderiaPoint4.X;
            }
            if(t6_lorderiaPoint1.Y > upperRightBoundaryPointOfCurve.Y)
            {
                upperRightBoundaryPointOfCurve.Y = t6_lorderiaPoint1.Y;
            }
            if(t6_lorderiaPoint4.Y > upperRightBoundaryPointOfCurve.Y)
            {
                upperRightBoundaryPointOfCurve.Y = t6_lorderiaPoint4.Y;
            }
            // One in-range root can be either a minimum or a maximum, so it is tested against both
            // sides of the box.
            if(0 <= v1 && v1 <= 1)
            {
                double y = b3 * (v1 * v1 * v1) + b2 * (v1 * v1) + b1 * v1 + y1;
                if(y < lowerLeftBoundaryPointOfCurve.Y)
                {
                    lowerLeftBoundaryPointOfCurve.Y = (float)y;
                }
                if(y > upperRightBoundaryPointOfCurve.Y)
                {
                    upperRightBoundaryPointOfCurve.Y = (float)y;
                }
            }
            if(0 <= v2 && v2 <= 1)
            {
                double y = b3 * (v2 * v2 * v2) + b2 * (v2 * v2) + b1 * v2 + y1;
                if(y < lowerLeftBoundaryPointOfCurve.Y)
                {
                    lowerLeftBoundaryPointOfCurve.Y = (float)y;
                }
                if(y > upperRightBoundaryPointOfCurve.Y)
                {
                    upperRightBoundaryPointOfCurve.Y = (float)y;
                }
            }
            // The x candidates update the box in the same two-sided way.
            if(0 <= u1 && u1 <= 1)
            {
                double x = a3 * (u1 * u1 * u1) + a2 * (u1 * u1) + a1 * u1 + x1;
                if(x < lowerLeftBoundaryPointOfCurve.X)
                {
                    lowerLeftBoundaryPointOfCurve.X = (float)x;
                }
                if(x > upperRightBoundaryPointOfCurve.X)
                {
                    upperRightBoundaryPointOfCurve.X = (float)x;
                }
            }
            if(0 <= u2 && u2 <= 1)
            {
                double x = a3 * (u2 * u2 * u2) + a2 * (u2 * u2) + a1 * u2 + x1;
                if(x < lowerLeftBoundaryPointOfCurve.X)
                {
                    lowerLeftBoundaryPointOfCurve.X = (float)x;
                }
                if(x > upperRightBoundaryPointOfCurve.X)
                {
                    upperRightBoundaryPointOfCurve.X = (float)x;
                }
            }
            return(rectBoundaryOfCurve);
        }

        // Utility to see if the point is on part of the Bezier curve 
        private static bool IsPointOnCurve(LorderiaPoint t7_lorderiaPoint1, LorderiaPoint t7_lorderiaPoint2, LorderiaPoint t7_lorderiaPoint3, LorderiaPoint t7_lorderiaPoint4, LorderiaPoint t7_lorderiaPoint5)
        {
            // Solves x(t) = point.X for t, then checks whether the curve's y at that t matches
            // point.Y. The x match comes from the root itself, so only y needs comparing.
            bool boolIsPointOnCurve=false;
            // Coefficients of x(t) - point.X. fA is the constant term and fD the cubic term; they
            // go to FindRoot highest power first.
            float fA = t7_lorderiaPoint1.X - t7_lorderiaPoint5.X;
            // fB, fC and fD are 3(x2 - x1), 3x1 - 6x2 + 3x3 and -x1 + 3x2 - 3x3 + x4.
            // CurveIntersectsSegment builds the same expansion with point arithmetic.
            float fB = -3 * t7_lorderiaPoint1.X + 3 * t7_lorderiaPoint2.X;
            float fC = 3 * t7_lorderiaPoint1.X - 6 * t7_lorderiaPoint2.X + 3 * t7_lorderiaPoint3.X;
            float fD = -t7_lorderiaPoint1.X + 3 * t7_lorderiaPoint2.X - 3 * t7_lorderiaPoint3.X + t7_lorderiaPoint4.X;
            float[] polynomial = new float[] {fD, fC, fB, fA}; // f(t) = fA*t^0(a) +fB*t^1(a) + fC*t^2(a) + fD*t^3(a) 
            // When all four coefficients are zero, x(t) equals point.X for every t; root finding
            // is skipped and the result is false.
            if(fA != 0 || fB != 0 || fC != 0 || fD != 0)
            { 
                // MathUtil.FindRoot returns complex roots, and only roots whose imaginary part is
                // exactly zero are used.
                ComplexNumber[] result = MathUtil.FindRoot(polynomial); 
                for(int i=0; i<result.Length; i++)
                {
                    if(result[i].ImaginaryNumber == 0.00f)
                    { 
                        float fT = (float)result[i].RealNumber;
                        // Bernstein form for y, evaluated at the root.
                        float compStoreY = (1 - fT) * (1 - fT) * (1 - fT) * t7_lorderiaPoint1.Y + 
                            3 * fT * (1 - fT) * (1 - fT) * t7_lorderiaPoint2.Y +
                            3 * fT * fT * (1 - fT) * t7_lorderiaPoint3.Y +
                            fT * fT * fT * t7_lorderiaPoint4.Y;
                        // y must agree to within 1e-6, as judged by MathUtil.FloatEq.
                        if(MathUtil.FloatEq((t7_lorderiaPoint5.Y), compStoreY, 1e-6f))
                        {
                            boolIsPointOnCurve = true;
                            // The first root that matches decides; the point counts as on the
                            // curve if any real root fits.
                            break;
                        }
                    }
                }
            }
            return(boolIsPointOnCurve); 
        }

        // Utility to see if the Bezier curve is inside a rectangle
        private static bool IsCurveInsideRectangle(LorderiaPoint t8_lorderiaPoint1, LorderiaPoint t8_lorderiaPoint2, LorderiaPoint t1_lorderiaPoint3, LorderiaPoint t8_lorderiaPoint3, LorderiaRectangle t_LorderiaRect)
        {
            // The caller passes the parameters in curve order: start, first handle, second handle
            // (t1_lorderiaPoint3), end (t8_lorderiaPoint3). The start point is not tested here.
            // InsideRectangle tests control point 0, and each later segment starts at the previous
            // segment's end, which this method has already tested.
            LorderiaPoint lorderiaPosPtStore = t8_lorderiaPoint3;
            // The comparisons are strict, so a point lying on a rectangle edge counts as outside.
            // If the end point fails, the result is false at once.
            bool boolBz = (lorderiaPosPtStore.X > t_LorderiaRect.LowerLeftPoint.X && lorderiaPosPtStore.Y > t_LorderiaRect.LowerLeftPoint.Y && lorderiaPosPtStore.X < t_LorderiaRect.UpperRightPoint.X && lorderiaPosPtStore.Y < t_LorderiaRect.UpperRightPoint.Y);
            if(boolBz)
            {
                boolBz = (t8_lorderiaPoint2.X > t_LorderiaRect.LowerLeftPoint.X && t8_lorderiaPoint2.Y > t_LorderiaRect.LowerLeftPoint.Y && t8_lorderiaPoint2.X < t_LorderiaRect.UpperRightPoint.X && t8_lorderiaPoint2.Y < t_LorderiaRect.UpperRightPoint.Y);
                // When the start, the end and both handles are strictly inside, the segment lies
                // within the convex hull of its control points, and the rectangle contains that
                // hull. Sampling is then not needed.
                if(boolBz)
                {
                    boolBz = (t1_lorderiaPoint3.X > t_LorderiaRect.LowerLeftPoint.X && t1_lorderiaPoint3.Y > t_LorderiaRect.LowerLeftPoint.Y && t1_lorderiaPoint3.X < t_LorderiaRect.UpperRightPoint.X && t1_lorderiaPoint3.Y < t_LorderiaRect.UpperRightPoint.Y);
                }
                // A handle outside the rectangle does not prove that the curve leaves it, so the
                // curve itself is checked as a chain of short chords.
                if(!boolBz)
                {
                    // One line shape from the factory is reused for every chord; only its end
                    // points change.
                    LorderiaLine lorderiaLn = (LorderiaLine) ShapeFactory.CreateShape(LorderiaShapeType.Line); ;
                    float pointX = 0f;
                    float pointY = 0f;
                    // Step of 0.01 in t. The loop runs while the chord start is at most 0.99,
                    // which gives about 100 chords.
                    float fPSum = 0.01f; 
                    float fPDif = 0.00f;
                    while(fPDif<=(1 - fPSum)) 
                    {
                        // Chord start at t = fPDif, in Bernstein form, with the handles and the
                        // end in curve order.
                        pointX = (1 - fPDif) * (1 - fPDif) * (1 - fPDif) * t8_lorderiaPoint1.X + 3 * fPDif * (1 - fPDif) * (1 - fPDif) * t8_lorderiaPoint2.X + 3 * fPDif * fPDif * (1 - fPDif) * t1_lorderiaPoint3.X + fPDif * fPDif * fPDif * t8_lorderiaPoint3.X;
                        pointY = (1 - fPDif) * (1 - fPDif) * (1 - fPDif) * t8_lorderiaPoint1.Y + 3 * fPDif * (1 - fPDif) * (1 - fPDif) * t8_lorderiaPoint2.Y + 3 * fPDif * fPDif * (1 - fPDif) * t1_lorderiaPoint3.Y + fPDif * fPDif * fPDif * t8_lorderiaPoint3.Y;
                        lorderiaLn.StartPoint.Copy(pointX, pointY);
                        // Advancing t before computing the chord end makes each chord begin where
                        // the previous one ended, so the chain has no gaps.
                        fPDif = fPDif + fPSum; 
                        pointX = (1 - fPDif) * (1 - fPDif) * (1 - fPDif) * t8_lorderiaPoint1.X + 3 * fPDif * (1 - fPDif) * (1 - fPDif) * t8_lorderiaPoint2.X + 3 * fPDif * fPDif * (1 - fPDif) * t1_lorderiaPoint3.X + fPDif * fPDif * fPDif * t8_lorderiaPoint3.X;
                        pointY = (1 - fPDif) * (1 - fPDif) * (1 - fPDif) * t8_lorderiaPoint1.Y + 3 * fPDif * (1 - fPDif) * (1 - fPDif) * t8_lorderiaPoint2.Y + 3 * fPDif * fPDif * (1 - fPDif) * t1_lorderiaPoint3.Y + fPDif * fPDif * fPDif * t8_lorderiaPoint3.Y;
                        lorderiaLn.EndPoint.Copy(pointX, pointY);
                        // The loop stops at the first chord that is not inside; pointX and pointY
                        // then hold that chord's end point.
                        if(!lorderiaLn.InsideRectangle(t_LorderiaRect))
                            break; 
                    }
                    // A closing chord runs from the last computed point to the exact end point,
                    // because float steps of 0.01 need not land on t = 1. Its test gives the final
                    // answer.
                    lorderiaLn.StartPoint.Copy(pointX, pointY);
                    lorderiaLn.EndPoint.Copy(t8_lorderiaPoint3);
                    boolBz = lorderiaLn.InsideRectangle(t_LorderiaRect);
                }
            }
            return(boolBz);
        }

        // Method to see if any part of a Bezier curve is on a rectangle.
        private static bool CurveCrossesRectangle(System.Collections.Generic.List<LorderiaPoint> t_listLorderiaPoint, LorderiaRectangle t_lorderiaRect1)
        {
            // The rectangle's four edges are tested in turn (bottom, right, top, left), and the
            // first hit ends the search. The list must hold the segment's four control points at
            // indices 0 to 3.
            float fMinX = t_lorderiaRect1.LowerLeftPoint.X;
            float fMinY = t_lorderiaRect1.LowerLeftPoint.Y;
            float fMaxX = t_lorderiaRect1.UpperRightPoint.X;
            float fMaxY = t_lorderiaRect1.UpperRightPoint.Y;
            // Bottom edge, from the low corner to (maxX, minY). Each edge is a finite segment, so
            // a curve that meets only an edge's extension does not count.
            bool boolCb1 = CurveIntersectsSegment(t_listLorderiaPoint, new LorderiaPoint(fMinX, fMinY), new LorderiaPoint(fMaxX, fMinY));
            if(!boolCb1) 
            { 
                boolCb1 = CurveIntersectsSegment(t_listLorderiaPoint, new LorderiaPoint(fMaxX, fMinY), new LorderiaPoint(fMaxX, fMaxY));
            }
            if(!boolCb1) 
            {
                boolCb1 = CurveIntersectsSegment(t_listLorderiaPoint, new LorderiaPoint(fMaxX, fMaxY), new LorderiaPoint(fMinX, fMaxY));
            }
            if(!boolCb1) 
            {
                boolCb1 = CurveIntersectsSegment(t_listLorderiaPoint, new LorderiaPoint(fMinX, fMaxY), new LorderiaPoint(fMinX, fMinY));
            }
            return(boolCb1);
        }

        /// <summary>
        /// Tests whether one cubic segment, held in the first four entries of the list, meets the
        /// segment from t_listetlpt2 to t_listetlpt3. The curve is written as a cubic in t and
        /// substituted into the line equation of the segment. Each real root in 0..1 is then
        /// checked to fall between the segment's ends.
        /// </summary>
        private static bool CurveIntersectsSegment(System.Collections.Generic.List<LorderiaPoint> t_listetlpt1, LorderiaPoint t_listetlpt2, LorderiaPoint t_listetlpt3)
        {
            bool boolInt = false;
		    LorderiaPoint lorderiaPoint1=new LorderiaPoint(0.0f, 0.0f); 
            LorderiaPoint lorderiaPoint2=new LorderiaPoint(0.0f, 0.0f); 
            LorderiaPoint lorderiaPoint3=new LorderiaPoint(0.0f, 0.0f);
            LorderiaPoint lorderiaPoint4=new LorderiaPoint(0.0f, 0.0f);
            // These steps build the power-form coefficients as points: cubic -P0 + 3P1 - 3P2 + P3,
            // quadratic 3P0 - 6P1 + 3P2, linear -3P0 + 3P1, constant P0. Together they give C(t) =
            // etlpt4*t^3 + etlpt3*t^2 + etlpt2*t + etlpt1.
            lorderiaPoint1 = MultiplyPoint(t_listetlpt1[0], -1); 
            lorderiaPoint2 = MultiplyPoint(t_listetlpt1[1], 3);
            lorderiaPoint3 = MultiplyPoint(t_listetlpt1[2], -3);
            lorderiaPoint4 = AddPoints(lorderiaPoint1, AddPoints(lorderiaPoint2, AddPoints(lorderiaPoint3, t_listetlpt1[3])));
            LorderiaPoint etlpt4=new LorderiaPoint(lorderiaPoint4.X, lorderiaPoint4.Y);
            lorderiaPoint1 = MultiplyPoint(t_listetlpt1[0], 3); 
            lorderiaPoint2 = MultiplyPoint(t_listetlpt1[1], -6);
            lorderiaPoint3 = MultiplyPoint(t_listetlpt1[2], 3);
            lorderiaPoint4 = AddPoints(lorderiaPoint1, AddPoints(lorderiaPoint2, lorderiaPoint3));
            LorderiaPoint etlpt3=new LorderiaPoint(lorderiaPoint4.X, lorderiaPoint4.Y);
            lorderiaPoint1 = MultiplyPoint(t_listetlpt1[0], -3);
            lorderiaPoint2 = MultiplyPoint(t_listetlpt1[1], 3);
            lorderiaPoint3 = AddPoints(lorderiaPoint1, lorderiaPoint2);
            LorderiaPoint etlpt2=new LorderiaPoint(lorderiaPoint3.X, lorderiaPoint3.Y);
            LorderiaPoint etlpt1=new LorderiaPoint(t_listetlpt1[0].X, t_listetlpt1[0].Y);
            // etlptd is a normal to the segment, (A.Y - B.Y, B.X - A.X). num makes etlptd·Q + num
            // zero for every Q on the line through A and B; for Q = A the terms cancel.
            LorderiaPoint etlptd=new LorderiaPoint(t_listetlpt2.Y - t_listetlpt3.Y, t_listetlpt3.X -  t_listetlpt2.X);
            float num=t_listetlpt2.X * t_listetlpt3.Y - t_listetlpt3.X * t_listetlpt2.Y;
            // Putting C(t) into the line equation gives a cubic whose coefficients are the normal
            // dotted with each power-form point, with num added to the constant term. Example: the
            // edge (0,0) to (10,0) gives normal (0,10) and num 0, so the equation becomes 10*y(t)
            // = 0.
            double numdouble1 = DotProduct(etlptd, etlpt4);
            double numdouble2 = DotProduct(etlptd, etlpt3);
            double numdouble3 = DotProduct(etlptd, etlpt2);
            double numdouble4 = DotProduct(etlptd, etlpt1) + num;
            // The coefficients are listed highest power first, the order FindRoot receives them
            // in.
            float[] arrayy = new float[]{(float)numdouble1, (float)numdouble2, (float)numdouble3, (float)numdouble4}; 
            // When every coefficient is zero, the whole curve satisfies the line equation; that
            // case skips root finding and returns false.
            if(numdouble1!=0 || numdouble2!=0 || numdouble3!=0 || numdouble4!=0)
            { 
    		    LorderiaPoint as1 = t_listetlpt1[0]; 
    		    LorderiaPoint as2 = t_listetlpt1[1]; 
    		    LorderiaPoint as3 = t_listetlpt1[2]; 
                LorderiaPoint as4 = t_listetlpt1[3];   
                ComplexNumber[] complexStore = MathUtil.FindRoot(arrayy); 
                LorderiaPoint temp=new LorderiaPoint();
                for(int i=0; i<complexStore.Length; i++)
                {
                    if(complexStore[i].ImaginaryNumber == 0.00f)
                    { 
                        float fT = (float)complexStore[i].RealNumber;
                        // Roots outside 0..1 lie on the curve's extension beyond this segment.
                        if(fT>=0 && fT<=1)
                        {
                            temp.X = (1 - fT) * (1 - fT) * (1 - fT) * as1.X + 3 * fT * (1 - fT) * (1 - fT) * as2.X + 3 * fT * fT * (1 - fT) * as3.X + fT * fT * fT * as4.X;
                            temp.Y = (1 - fT) * (1 - fT) * (1 - fT) * as1.Y + 3 * fT * (1 - fT) * (1 - fT) * as2.Y + 3 * fT * fT * (1 - fT) * as3.Y + fT * fT * fT * as4.Y;
                            // A root puts the curve point on the infinite line. SegmentParameter
                            // then tells whether the point lies between A (0) and B (1).
                            float fV = SegmentParameter(temp, t_listetlpt2, t_listetlpt3);
                            if(fV>=0 && fV<=1)
                            {
                                boolInt=true;
                                break;
                            }
                        }
                    }
                }
            }
            return(boolInt);
        }

        // Get the parameter of a point along a line segment
        private static float SegmentParameter(LorderiaPoint t1_lorderiaPoint, LorderiaPoint t1_lorderiaPoint2, LorderiaPoint t1_lorderiaPoint3)
        {
            // Assumes the point already lies on the line through the two ends, so one coordinate
            // is enough. The X ratio is used when the segment is not vertical, otherwise the Y
            // ratio.
            float retValue = 0.0f;
            // The extra point-versus-start test passes over an X ratio that would be exactly 0 and
            // uses the Y ratio instead when that one is defined. Example: A (0,0), B (10,0), P
            // (4,0) give 4/10 = 0.4; a vertical edge (5,0) to (5,8) with P (5,2) skips to Y and
            // gives 2/8 = 0.25.
            if(t1_lorderiaPoint2.X != t1_lorderiaPoint3.X && t1_lorderiaPoint.X != t1_lorderiaPoint2.X)
                retValue =(t1_lorderiaPoint.X - t1_lorderiaPoint2.X) / (t1_lorderiaPoint3.X  - t1_lorderiaPoint2.X);
            else
                if(t1_lorderiaPoint3.Y != t1_lorderiaPoint2.Y && t1_lorderiaPoint.Y != t1_lorderiaPoint2.Y)
                    retValue =(t1_lorderiaPoint.Y - t1_lorderiaPoint2.Y) / (t1_lorderiaPoint3.Y  - t1_lorderiaPoint2.Y);
                else
                    if(t1_lorderiaPoint2.X != t1_lorderiaPoint3.X)
                        retValue = (t1_lorderiaPoint.X - t1_lorderiaPoint2.X) / (t1_lorderiaPoint3.X - t1_lorderiaPoint2.X);
                    else 
                        if(t1_lorderiaPoint3.Y != t1_lorderiaPoint2.Y)
                            retValue = (t1_lorderiaPoint.Y - t1_lorderiaPoint2.Y) / (t1_lorderiaPoint3.Y  - t1_lorderiaPoint2.Y);
            // When the two ends coincide, every branch is skipped and 0 is returned.
            return(retValue);
        }

        /// <summary>
        /// Multiplies both coordinates by an integer factor and returns the result as a new point;
        /// the input point is not modified.
        /// </summary>
        private static LorderiaPoint MultiplyPoint(LorderiaPoint t4_lorderiaPoint1, int t_num)
        {
    		return new LorderiaPoint(t4_lorderiaPoint1.X*t_num, t4_lorderiaPoint1.Y*t_num);
        }

        /// <summary>
        /// Adds two points component by component and returns the result as a new point.
        /// </summary>
        private static LorderiaPoint AddPoints(LorderiaPoint loc_Etlpt, LorderiaPoint t_lorderiaPoint)
        {
    		return new LorderiaPoint(loc_Etlpt.X + t_lorderiaPoint.X, loc_Etlpt.Y + t_lorderiaPoint.Y);
        }

        /// <summary>
        /// Dot product of two points treated as vectors. CurveIntersectsSegment uses it to apply
        /// the segment normal to each power-form coefficient.
        /// </summary>
        private static double DotProduct(LorderiaPoint t_lorderiaPt, LorderiaPoint t_lorderiaPt2)
        {
    		return t_lorderiaPt.X * t_lorderiaPt2.X + t_lorderiaPt.Y * t_lorderiaPt2.Y;
        }

        #region Public Methods
        /// <summary>
        /// Creates a new Bezier path shape that copies the given shape.
        /// </summary>
        /// <param name="shape"></param>
        public LorderiaShape Clone(LorderiaShape shape)
        {
            // The factory supplies a new BezierPath object and the given shape's data is copied
            // into it.
            LorderiaShape shapeClone = ShapeFactory.CreateShape(LorderiaShapeType.BezierPath);
            shapeClone.Copy(shape);
            return shapeClone;
        }
        #endregion

        #region Geometric Manipulation
        /// <summary>
        /// Move the shape by dx units in the X axis and dy units in the Y axis. The manipulation alters the passed-in shape object.
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        public void Move(LorderiaShape shape, float dx, float dy)
        {
            // The cast fails for any shape that is not a LorderiaBCurvePath. Moving every control
            // point by the same amount moves every curve point by that amount, because the
            // Bernstein weights add up to 1.
            LorderiaBCurvePath bCurvePath = (LorderiaBCurvePath) shape;
            for (int i = 0; i < bCurvePath.ControlPoints.Count; i++)
            {
                bCurvePath.ControlPoints[i].Move(dx, dy);
            }
        }

		/// <summary>
		/// Rotate the shape through an amount of angle. The rotation alters the passed-in shape object.
		/// </summary>
		/// <param name="shape"></param>
		/// <param name="angle"></param>
		public void Rotate(LorderiaShape shape, float angle)
		{
			// Each control point is rotated; since curve points are affine combinations of the
			// control points, the curve rotates with them.
			LorderiaBCurvePath bCurvePath = (LorderiaBCurvePath) shape;
			for (int i = 0; i < bCurvePath.ControlPoints.Count; i++)
			{
				bCurvePath.ControlPoints[i].Rotate(angle);
			}
		}

        /// <summary>
        /// Rotate the shape through an amount of angle with respect to a reference coordinate. The rotation alters the passed-in shape object.
		/// </summary>
		/// <param name="shape"></param>
		/// <param name="angle"></param>
        /// <param name="refPoint"></param>
		public void Rotate(LorderiaShape shape, float angle, LorderiaPoint refPoint)
		{
			// Same as the other Rotate, except that refPoint is passed to each control point's
			// Rotate.
			LorderiaBCurvePath bCurvePath = (LorderiaBCurvePath) shape;
			for (int i = 0; i < bCurvePath.ControlPoints.Count; i++)
			{
				bCurvePath.ControlPoints[i].Rotate(angle, refPoint);
			}
		}

		/// <summary>
		/// Scale the shape by a scale factor. The scaling alters the passed-in shape object.
        /// (Scaling a curve is equivalent to scaling its control points)
		/// </summary>
		/// <param name="shape"></param>
		/// <param name="scaleFactor"></param>
		public void Scale(LorderiaShape shape, float scaleFactor)
		{
			LorderiaBCurvePath bCurvePath = (LorderiaBCurvePath) shape;
			for (int i = 0; i < bCurvePath.ControlPoints.Count; i++)
			{
				bCurvePath.ControlPoints[i].Scale(scaleFactor);
			}
		}

		/// <summary>
		/// Scale the shape by an amount on the X axis and an amount on the Y axis. The scaling alters the passed-in shape object.
        /// (Scaling a curve is equivalent to scaling its control points)
		/// </summary>
		/// <param name="shape"></param>
		/// <param name="scaleX"></param>
		/// <param name="scaleY"></param>
		public void Scale(LorderiaShape shape, float scaleX, float scaleY)
		{
			LorderiaBCurvePath bCurvePath = (LorderiaBCurvePath) shape;
			for (int i = 0; i < bCurvePath.ControlPoints.Count; i++)
			{
				bCurvePath.ControlPoints[i].Scale(scaleX, scaleY);
			}
		}

        /// <summary>
		/// Scale the shape by an amount on the X axis and an amount on the Y axis with respect to a reference coordinate. The scaling alters the passed-in shape object.
        /// (Scaling a curve is equivalent to scaling its control points)
		/// </summary>
		/// <param name="shape"></param>
		/// <param name="scaleX"></param>
		/// <param name="scaleY"></param>
        /// <param name="refPoint"></param>
		public void Scale(LorderiaShape shape, float scaleX, float scaleY, LorderiaPoint refPoint)
		{
			LorderiaBCurvePath bCurvePath = (LorderiaBCurvePath) shape;
			for (int i = 0; i < bCurvePath.ControlPoints.Count; i++)
			{
				bCurvePath.ControlPoints[i].Scale(scaleX, scaleY, refPoint);
			}
		}

        /// <summary>
		/// Affine tranformation by transformation matrix (a, b, c, d) and translation factor (xShift, yShift). The tranformation creates and returns another shape object (the original one is unaffected).
        /// (Transforming a curve is equivalent to transforming its control points)
		/// </summary>
		/// <param name="shape"></param>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="c"></param>
		/// <param name="d"></param>
		/// <param name="xShift"></param>
		/// <param name="yShift"></param>
		public LorderiaShape Transform(LorderiaShape shape, float a, float b, float c, float d, float xShift, float yShift)
		{
			// Uses the shape's own Clone rather than this class's Clone and transforms the copy's
			// control points. Callers must use the returned shape to see the result.
			LorderiaBCurvePath bCurvePath = (LorderiaBCurvePath) shape.Clone();
			for (int i = 0; i < bCurvePath.ControlPoints.Count; i++)
			{
				bCurvePath.ControlPoints[i].Transform(a, b, c, d, xShift, yShift);
			}
			return bCurvePath;
		}
        #endregion

        #region Geometric Info
        /// <summary>
        /// Tests each segment in turn with IsPointOnCurve and stops at the first match. A path with
        /// fewer than four control points has no segment and gives false.
        /// </summary>
        public bool IsPointOnTheShape(LorderiaShape shape, LorderiaPoint point)
        {
            bool boolIsPointOnCurve=false;
    		LorderiaBCurvePath bsurfPoints=(LorderiaBCurvePath)shape;    
            System.Collections.Generic.IList<LorderiaPoint> lorderiaPointsCtrl = bsurfPoints.ControlPoints;
            // Segments share end points. With seven control points, i takes 0 and 3, covering
            // points 0-3 and 3-6; the loop stops at i = 6 because 6 < 4 is false.
            for(int i=0; i<lorderiaPointsCtrl.Count-3; i+=3)  
            {	                                                    
                boolIsPointOnCurve = IsPointOnCurve(lorderiaPointsCtrl[i], lorderiaPointsCtrl[i+1], lorderiaPointsCtrl[i+2], lorderiaPointsCtrl[i+3], point);
                if(boolIsPointOnCurve)
                {
                    break;
                }
            }  
            return(boolIsPointOnCurve);
        }

        public PointLocation WhereThePointIs(LorderiaShape shape, LorderiaPoint point)
        {
            return PointLocation.Nondeterministic;
        }

        /// <summary>
        /// True when any segment's curve meets any edge of rect. A curve that lies wholly inside or
        /// wholly outside without touching an edge gives false.
        /// </summary>
        public bool CrossesRectangle(LorderiaShape shape, LorderiaRectangle rect)
        { 
            bool boolCr=false;
    		LorderiaBCurvePath bsurfFltn=(LorderiaBCurvePath)shape;    
            System.Collections.Generic.IList<LorderiaPoint> lorderiaPointsCtrlFltn = bsurfFltn.ControlPoints;
            System.Collections.Generic.List<LorderiaPoint> lorderiaPoints = new System.Collections.Generic.List<LorderiaPoint>();//for checking intersection/overlap.
            for(int i=0; i<lorderiaPointsCtrlFltn.Count-3; i+=3)  
            {	                                                    
                lorderiaPoints.Add(lorderiaPointsCtrlFltn[i]);
                lorderiaPoints.Add(lorderiaPointsCtrlFltn[i+1]);
                lorderiaPoints.Add(lorderiaPointsCtrlFltn[i+2]);
                lorderiaPoints.Add(lorderiaPointsCtrlFltn[i+3]);
                // Only this segment's four points are in the list when it is tested.
                boolCr = CurveCrossesRectangle(lorderiaPoints, rect);
                if(boolCr)
                {
                    break;
                }     
                // Clearing keeps the next segment's points at indices 0-3, the only ones
                // CurveIntersectsSegment reads. After a hit the loop has already ended before this
                // step.
                lorderiaPoints.Clear();
            } 
            return(boolCr);
        }

        /// <summary>
        /// True only when the first control point and every segment lie strictly inside rect.
        /// </summary>
        public bool InsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            bool boolIr=false;
    		LorderiaBCurvePath bsurfInt=(LorderiaBCurvePath)shape;    
            System.Collections.Generic.IList<LorderiaPoint> lorderiaPointsCtrl = bsurfInt.ControlPoints; 
            // An empty path is reported as not inside.
            if (lorderiaPointsCtrl.Count > 0)
            {
                // Control point 0 is the start of the first segment, and IsCurveInsideRectangle
                // does not test segment starts, so it is tested here. With one to three points
                // there is no segment and this test alone decides.
                LorderiaPoint lorderiaPosPt = lorderiaPointsCtrl[0];
                boolIr = (lorderiaPosPt.X > rect.LowerLeftPoint.X && lorderiaPosPt.Y > rect.LowerLeftPoint.Y && lorderiaPosPt.X < rect.UpperRightPoint.X && lorderiaPosPt.Y < rect.UpperRightPoint.Y);
                if(boolIr)
                {
                    for(int i=0; i<lorderiaPointsCtrl.Count-3; i+=3)  
                    {	                                                    
                        boolIr = IsCurveInsideRectangle(lorderiaPointsCtrl[i], lorderiaPointsCtrl[i+1], lorderiaPointsCtrl[i+2], lorderiaPointsCtrl[i+3], rect);
                        // The first segment found outside ends the loop with false.
                        if(!boolIr)
                        {
                            break;
                        }     
                    } 
                }
            }
            return(boolIr);
        }

        /// <summary>
        /// Goes through the shape's own InsideRectangle and CrossesRectangle. Because of ||, the
        /// crossing test runs only when the inside test is false.
        /// </summary>
        public bool CrossesOrInsideRectangle(LorderiaShape shape, LorderiaRectangle rect)
        {
            LorderiaBCurvePath bShape = (LorderiaBCurvePath)shape;
            return(bShape.InsideRectangle(rect) || bShape.CrossesRectangle(rect));
        }

        /// <summary>
        /// Smallest sampled distance over all segments. The result stays float.MaxValue when the
        /// path has fewer than four control points.
        /// </summary>
        public float ShortestDistanceFromPoint(LorderiaShape shape, LorderiaPoint point)
        {
    		LorderiaBCurvePath bheap = (LorderiaBCurvePath)shape;    
            System.Collections.Generic.IList<LorderiaPoint> lorderiaPCtrl = bheap.ControlPoints; 
            float dShortest = float.MaxValue;
            for(int i=0; i<lorderiaPCtrl.Count-3; i+=3) 
            {
                // Each segment's distance comes from about 100 samples, so the result can be
                // slightly above the exact distance.
                float d = ShortestDistanceOnCurve(lorderiaPCtrl[i], lorderiaPCtrl[i+1], lorderiaPCtrl[i+2], lorderiaPCtrl[i+3], point);
                if(d < dShortest)
                {
                    dShortest = d;
                }
            }
            return(dShortest);
        }

        public LorderiaPoint ClosestPointTo(LorderiaShape shape, LorderiaPoint point)
        {
            return null;
        }

        #region Boundary
        /// <summary>
        /// Takes CurveMinimumX over every segment and keeps the smallest in minimumX, which stays
        /// float.MaxValue when there is no segment. The return value is always true.
        /// </summary>
        public bool BoundaryMinimumX(LorderiaShape shape, ref float minimumX)
        {
    		LorderiaBCurvePath bxF = (LorderiaBCurvePath)shape;    
            System.Collections.Generic.IList<LorderiaPoint> lorderiaPCtrl = bxF.ControlPoints;
            minimumX = float.MaxValue;
            for(int i=0; i<lorderiaPCtrl.Count-3; i+=3)  
            {	
                float bxMin = CurveMinimumX(lorderiaPCtrl[i], lorderiaPCtrl[i+1], lorderiaPCtrl[i+2], lorderiaPCtrl[i+3]);
                if (bxMin < minimumX)
                {
                    minimumX = (float)bxMin;
                }
            }
            return(true);
        }

        /// <summary>
        /// Takes CurveMinimumY over every segment and keeps the smallest in minimumY, which stays
        /// float.MaxValue when there is no segment; always returns true.
        /// </summary>
        public bool BoundaryMinimumY(LorderiaShape shape, ref float minimumY)
        {
    		LorderiaBCurvePath byF = (LorderiaBCurvePath)shape;    
            System.Collections.Generic.IList<LorderiaPoint> lorderiaPCtrl = byF.ControlPoints;
            minimumY = float.MaxValue;
            for(int i=0; i<lorderiaPCtrl.Count-3; i+=3)  
            {	
                float byMin = CurveMinimumY(lorderiaPCtrl[i], lorderiaPCtrl[i+1], lorderiaPCtrl[i+2], lorderiaPCtrl[i+3]);
                if (byMin < minimumY)
                {
                    minimumY = (float)byMin;
                }
            }
            return(true);
        }

        /// <summary>
        /// Takes CurveMaximumX over every segment and keeps the largest in maximumX, which stays
        /// float.MinValue, the most negative float, when there is no segment; always returns true.
        /// </summary>
        public bool BoundaryMaximumX(LorderiaShape shape, ref float maximumX)
        {
    		LorderiaBCurvePath bxS = (LorderiaBCurvePath)shape;    
            System.Collections.Generic.IList<LorderiaPoint> lorderiaPCtrl = bxS.ControlPoints;
            maximumX = float.MinValue;
            for(int i=0; i<lorderiaPCtrl.Count-3; i+=3)  
            {	
                float bxMax = CurveMaximumX(lorderiaPCtrl[i], lorderiaPCtrl[i+1], lorderiaPCtrl[i+2], lorderiaPCtrl[i+3]);
                if (bxMax > maximumX)
                {
                    maximumX = (float)bxMax;
                }
            }
            return(true);
        }

        /// <summary>
        /// Takes CurveMaximumY over every segment and keeps the largest in maximumY, which stays
        /// float.MinValue when there is no segment; always returns true.
        /// </summary>
        public bool BoundaryMaximumY(LorderiaShape shape, ref float maximumY)
        {
    		LorderiaBCurvePath byS = (LorderiaBCurvePath)shape;    
            System.Collections.Generic.IList<LorderiaPoint> lorderiaPCtrl = byS.ControlPoints;
            maximumY = float.MinValue;
            for(int i=0; i<lorderiaPCtrl.Count-3; i+=3)  
            {	
                float byMax = CurveMaximumY(lorderiaPCtrl[i], lorderiaPCtrl[i+1], lorderiaPCtrl[i+2], lorderiaPCtrl[i+3]);
                if (byMax > maximumY)
                {
                    maximumY = (float)byMax;
                }
            }
            return(true);
        }

        /// <summary>
        /// Writes into the point passed in rather than returning a new one. The corner comes from
        /// getMinMax, the extremes over every control point including the handles, not from the
        /// curve extremes that Boundary uses, so it can lie beyond the curve's tight box.
        /// </summary>
        public bool BoundaryLowerLeftCorner(LorderiaShape shape, LorderiaPoint lowerLeftCorner)
        {
    		LorderiaBCurvePath bLLC = (LorderiaBCurvePath)shape;    
            System.Collections.Generic.IList<LorderiaPoint> lorderiaPCtrl = bLLC.ControlPoints;
            lowerLeftCorner.X = float.MaxValue;
            lowerLeftCorner.Y = float.MaxValue;

            System.Collections.Generic.List<double> lstminmax = new System.Collections.Generic.List<double>();
            
			// The list starts empty, so indexes 0 and 1 hold minX and minY.
			lstminmax = getMinMax(lstminmax, shape);
			lowerLeftCorner.X = (float)lstminmax[0];
			lowerLeftCorner.Y = (float)lstminmax[1];
               
            return true;
        }
         /// <summary>
         /// Appends minX, minY, maxX and maxY of all control points to lstPoint and returns that
         /// same list. Callers read indexes 0-3, so they must pass an empty list. The path needs at
         /// least one control point, because index 0 seeds all four values.
         /// </summary>
         public System.Collections.Generic.List<double> getMinMax(System.Collections.Generic.List<double> lstPoint ,LorderiaShape shape)
        {
    		LorderiaBCurvePath path = (LorderiaBCurvePath)shape;    
            System.Collections.Generic.IList<LorderiaPoint> controlPoints = path.ControlPoints; 
            
    
			double minX = controlPoints[0].X;
			double minY = controlPoints[0].Y;
			double maxX = controlPoints[0].X;
			double maxY = controlPoints[0].Y;
		  	// Example: points (0,0), (2,5), (4,-1) give min (0,-1) and max (4,5).
		  	for(int i = 1; i < controlPoints.Count; i++)
			{
				minX = (minX < controlPoints[i].X) ? minX : controlPoints[i].X;
				minY = (minY < controlPoints[i].Y) ? minY : controlPoints[i].Y;
				maxX = (maxX > controlPoints[i].X) ? maxX : controlPoints[i].X;
				maxY = (maxY > controlPoints[i].Y) ? maxY : controlPoints[i].Y;
			}
            lstPoint.Add(minX);
            lstPoint.Add(minY);
            lstPoint.Add(maxX);
            lstPoint.Add(maxY);
            return lstPoint;
        }
        
        
        /// <summary>
        /// Counterpart of BoundaryLowerLeftCorner: it writes maxX and maxY, indexes 2 and 3 of the
        /// getMinMax list, into the point passed in.
        /// </summary>
        public bool BoundaryUpperRightCorner(LorderiaShape shape, LorderiaPoint upperRightCorner)
        {
    		LorderiaBCurvePath bLLC = (LorderiaBCurvePath)shape;    
            System.Collections.Generic.IList<LorderiaPoint> lorderiaPCtrl = bLLC.ControlPoints;
            upperRightCorner.X = float.MinValue;
            upperRightCorner.Y = float.MinValue;
            System.Collections.Generic.List<double> lstminmax = new System.Collections.Generic.List<double>();
            
			lstminmax = getMinMax(lstminmax, shape);
			upperRightCorner.X = (float)lstminmax[2];
			upperRightCorner.Y = (float)lstminmax[3];
            
            return(true);
        }

        /// <summary>
        /// Fills shapeBoundary in place with the union of the per-segment boxes from CurveBoundary.
        /// With no segment the corners keep their starting values: the low corner at float.MaxValue
        /// and the high corner at float.MinValue.
        /// </summary>
        public bool Boundary(LorderiaShape shape, LorderiaRectangle shapeBoundary)
        {
    		LorderiaBCurvePath bBndy = (LorderiaBCurvePath)shape;    
            System.Collections.Generic.IList<LorderiaPoint> bBndyPoints = bBndy.ControlPoints;
            shapeBoundary.LowerLeftPoint.X = float.MaxValue;
            shapeBoundary.LowerLeftPoint.Y = float.MaxValue;
            shapeBoundary.UpperRightPoint.X = float.MinValue;
            shapeBoundary.UpperRightPoint.Y = float.MinValue;

            // Each segment's box can only widen the running union, never shrink it.
            for (int i=0; i<bBndyPoints.Count-3; i+=3)
            {
                LorderiaRectangle lorderiaRect = CurveBoundary(bBndyPoints[i], bBndyPoints[i+1], bBndyPoints[i+2], bBndyPoints[i+3]);
                //lower left
                if(lorderiaRect.LowerLeftPoint.X < shapeBoundary.LowerLeftPoint.X)
                {
                    shapeBoundary.LowerLeftPoint.X = lorderiaRect.LowerLeftPoint.X;
                }
                if(lorderiaRect.LowerLeftPoint.Y < shapeBoundary.LowerLeftPoint.Y)
                {
                    shapeBoundary.LowerLeftPoint.Y = lorderiaRect.LowerLeftPoint.Y;
                }
                //upper right
                if(lorderiaRect.UpperRightPoint.X > shapeBoundary.UpperRightPoint.X)
                {
                    shapeBoundary.UpperRightPoint.X = lorderiaRect.UpperRightPoint.X;
                }
                if(lorderiaRect.UpperRightPoint.Y > shapeBoundary.UpperRightPoint.Y)
                {
                    shapeBoundary.UpperRightPoint.Y = lorderiaRect.UpperRightPoint.Y;
                }
            }

            return(true);
        }

        /// <summary>
        /// Width of the union of the segment boxes along X. Example: two segments with x ranges
        /// 0..4 and 3..9 give a width of 9.
        /// </summary>
        public bool BoundaryWidth(LorderiaShape shape, ref float width)
        {
    		LorderiaBCurvePath bBndyWdth = (LorderiaBCurvePath)shape;    
            System.Collections.Generic.IList<LorderiaPoint> bBndyWdthPoints = bBndyWdth.ControlPoints;
            float bBndyWdthXMin = float.MaxValue;
            float bBndyWdthXMax = float.MinValue;
            for (int i=0; i<bBndyWdthPoints.Count-3; i+=3)
            {
                LorderiaRectangle lorderiaRect = CurveBoundary(bBndyWdthPoints[i], bBndyWdthPoints[i+1], bBndyWdthPoints[i+2], bBndyWdthPoints[i+3]);
                if(lorderiaRect.LowerLeftPoint.X < bBndyWdthXMin)
                {
                    bBndyWdthXMin = lorderiaRect.LowerLeftPoint.X;
                }
                if(lorderiaRect.UpperRightPoint.X > bBndyWdthXMax)
                {
                    bBndyWdthXMax = lorderiaRect.UpperRightPoint.X;
                }
            }
            // With no segment this is float.MinValue - float.MaxValue, which overflows to negative
            // infinity.
            width = bBndyWdthXMax - bBndyWdthXMin;
            return(true);
        }

        /// <summary>
        /// Height of the union of the segment boxes along Y, computed the same way as
        /// BoundaryWidth.
        /// </summary>
        public bool BoundaryHeight(LorderiaShape shape, ref float height)
        {
    		LorderiaBCurvePath bBndyHght = (LorderiaBCurvePath)shape;    
            System.Collections.Generic.IList<LorderiaPoint> bBndyHghtPoints = bBndyHght.ControlPoints;
            float bBndyHghtYMin = float.MaxValue;
            float bBndyHghtYMax = float.MinValue;
            for (int i=0; i<bBndyHghtPoints.Count-3; i+=3)
            {
                LorderiaRectangle lorderiaRect = CurveBoundary(bBndyHghtPoints[i], bBndyHghtPoints[i+1], bBndyHghtPoints[i+2], bBndyHghtPoints[i+3]);
                if(lorderiaRect.LowerLeftPoint.Y < bBndyHghtYMin)
                {
                    bBndyHghtYMin = lorderiaRect.LowerLeftPoint.Y;
                }
                if(lorderiaRect.UpperRightPoint.Y > bBndyHghtYMax)
                {
                    bBndyHghtYMax = lorderiaRect.UpperRightPoint.Y;
                }
            }
            // With no segment this is float.MinValue - float.MaxValue, which overflows to negative
            // infinity.
            height = bBndyHghtYMax - bBndyHghtYMin;
            return(true);
        }
        #endregion

        #endregion

        #endregion
    }
}
