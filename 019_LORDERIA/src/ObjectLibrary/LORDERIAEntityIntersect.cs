/*
 * Computes where 2D line segments and circles cross, with static methods returning null or an
 * ArrayList of LORDERIAPointEx. LineLineIntersect writes each segment as y = kx + b, handles
 * vertical segments separately, and accepts the crossing only inside both segments' coordinate
 * ranges. LineCircleIntersect writes the segment as a parametric line and solves a quadratic
 * against the circle; the point-pair overload wraps its points in a temporary line and delegates.
 * CircleCircleIntersect finds where two circle outlines cross by locating their common chord on
 * the line between the centres.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace LORDERIA.ObjectLibrary
{
    public class LORDERIAEntityIntersect
    {
        /// <summary>
        /// Returns null when the segments share an endpoint, when they are parallel (equal slopes
        /// or both vertical), or when their lines meet outside either segment.
        /// </summary>
        public static LORDERIAPointEx LineLineIntersect(LORDERIAPointEx lorderiaPoint1, LORDERIAPointEx lorderiaPoint2, LORDERIAPointEx lorderiaPoint3, LORDERIAPointEx lorderiaPoint4)
        {
            LORDERIAPointEx pointInsection = null;
            double Line1Point1X = lorderiaPoint1.X;
            double Line1Point1Y = lorderiaPoint1.Y;
            double Line1Point2X = lorderiaPoint2.X;
            double Line1Point2Y = lorderiaPoint2.Y;
            double Line2Point1X = lorderiaPoint3.X;
            double Line2Point1Y = lorderiaPoint3.Y;
            double Line2Point2X = lorderiaPoint4.X;
            double Line2Point2Y = lorderiaPoint4.Y;

            // Exact coordinate equality is used, so segments touching only at a shared endpoint
            // report no intersection instead of that point.
            if ((Line1Point1X == Line2Point1X && Line1Point1Y == Line2Point1Y) || (Line1Point1X == Line2Point2X && Line1Point1Y == Line2Point2Y))
            {
                return null;
            }
            else if ((Line1Point2X == Line2Point1X && Line1Point2Y == Line2Point1Y) || (Line1Point2X == Line2Point2X && Line1Point2Y == Line2Point2Y))
            {
                return null;
            }
            else
            {
                double k1, b1, k2, b2, x, y;

                if (Line1Point1X != Line1Point2X)
                {
                    // Slope and y-intercept from two points. For (0,1) and (2,5): k1 = (1-5)/(0-2)
                    // = 2 and b1 = (0*5 - 2*1)/(0-2) = 1, giving y = 2x + 1.
                    k1 = (Line1Point1Y - Line1Point2Y) / (Line1Point1X - Line1Point2X);
                    b1 = (Line1Point1X * Line1Point2Y - Line1Point2X * Line1Point1Y) / (Line1Point1X - Line1Point2X);

                    if (Line2Point1X != Line2Point2X)
                    {
                        k2 = (Line2Point1Y - Line2Point2Y) / (Line2Point1X - Line2Point2X);
                        b2 = (Line2Point1X * Line2Point2Y - Line2Point2X * Line2Point1Y) / (Line2Point1X - Line2Point2X);
                        
                        // k1 and k2 must not be equal if intersterction point exit
                        if (k1 == k2)
                        {
                            return null;
                        }

                        // Solves k1*x + b1 = k2*x + b2. For y = 2x + 1 and y = -x + 4: x =
                        // (4-1)/(2+1) = 1 and y = (2*4 - (-1)*1)/3 = 3.
                        x = (b2 - b1) / (k1 - k2);
                        y = (k1 * b2 - k2 * b1) / (k1 - k2);
                        // For a horizontal segment its exact Y is used instead of the computed
                        // one, so rounding cannot push y outside that segment's zero-height range
                        // and fail the <= 0 test below.
                        if (k1 == 0)
                            y = Line1Point1Y;
                        else if (k2 == 0)
                            y = Line2Point1Y;

                        // (x - a)(x - b) <= 0 holds only when x lies between a and b inclusive.
                        // For example, x = 1 on a segment from x = 0 to 2 gives 1 * -1 = -1. The
                        // test is applied to both coordinates of both segments.
                        if ((x - Line1Point1X) * (x - Line1Point2X) <= 0 && (y - Line1Point1Y) * (y - Line1Point2Y) <= 0 &&
                            (x - Line2Point1X) * (x - Line2Point2X) <= 0 && (y - Line2Point1Y) * (y - Line2Point2Y) <= 0)
                        {
                            pointInsection = new LORDERIAPointEx();
                            pointInsection.X = x;
                            pointInsection.Y = y;
                        }

                    }
                    else
                    {
                        // Second segment is vertical, so x is its X and y comes from the first
                        // segment's equation. Its x test is skipped because x equals its X
                        // exactly.
                        b2 = Line2Point1X;
                        x = Line2Point1X;
                        y = k1 * b2 + b1;
                        if (k1 == 0)
                            y = Line1Point1Y;

                        if ((b2 - Line1Point1X) * (b2 - Line1Point2X) <= 0 && (y - Line1Point1Y) * (y - Line1Point2Y) <= 0 &&
                            (y - Line2Point1Y) * (y - Line2Point2Y) <= 0)
                        {
                            pointInsection = new LORDERIAPointEx();
                            pointInsection.X = x;
                            pointInsection.Y = y;
                        }
                    }

                }
                else
                {
                    // Both segments vertical means parallel or collinear, reported as no
                    // intersection.
                    if (Line2Point1X == Line2Point2X)
                    {
                        return null;
                    }

                    // First segment is vertical: x is fixed at its X and y comes from the second
                    // segment's equation.
                    b1 = Line1Point1X;
                    k2 = (Line2Point1Y - Line2Point2Y) / (Line2Point1X - Line2Point2X);
                    b2 = (Line2Point1X * Line2Point2Y - Line2Point2X * Line2Point1Y) / (Line2Point1X - Line2Point2X);
                    x = Line1Point1X;
                    y = k2 * b1 + b2;
                    if (k2 == 0)
                        y = Line2Point1Y;

                    if ((y - Line1Point1Y) * (y - Line1Point2Y) <= 0 && (x - Line2Point1X) * (x - Line2Point2X) <= 0 &&
                        (y - Line2Point1Y) * (y - Line2Point2Y) <= 0)
                    {
                        pointInsection = new LORDERIAPointEx();
                        pointInsection.X = x;
                        pointInsection.Y = y;
                    }
                }
                // Still null here if the crossing fell outside either segment's range.
                return pointInsection;
            }
        }

        /// <summary>
        /// Builds a line from the two points as start and end and uses the line overload, so both
        /// give the same result.
        /// </summary>
        public static ArrayList LineCircleIntersect(LORDERIAPointEx lorderiaPoint1, LORDERIAPointEx lorderiaPoint2, LORDERIAPointEx centerLorderiaPoint, double radious)
        {
            ArrayList intersection = new ArrayList();
            LORDERIALine tempLorderiaLine = new LORDERIALine();
            tempLorderiaLine.StartPoint = lorderiaPoint1;
            tempLorderiaLine.EndPoint = lorderiaPoint2;
            return LineCircleIntersect(tempLorderiaLine, centerLorderiaPoint, radious);
        }

        /// <summary>
        /// Solves |p1 + t(p2 - p1) - centre|² = r² as c*t² + i*t + f = 0. The roots are not limited
        /// to 0..1, so points on the infinite line beyond the segment's ends are returned too.
        /// </summary>
        public static ArrayList LineCircleIntersect(LORDERIALine lorderiaLine, LORDERIAPointEx centerLorderiaPoint, double radious)
        {
            ArrayList intersection = new ArrayList();

            LORDERIAPointEx p1 = lorderiaLine.StartPoint;
            LORDERIAPointEx p2 = lorderiaLine.EndPoint;

            //apply the circle equations here first;
            double a, b, c, i;
            a = p2.X - p1.X;
            b = p2.Y - p1.Y;
            c = Math.Pow((a), 2) + Math.Pow((b), 2);  //denominator of Eq. (19-5)
            i = 2 * (a * (p1.X - centerLorderiaPoint.X) + b * (p1.Y - centerLorderiaPoint.Y));

            double f, discriminant;
            // f is the squared distance from p1 to the centre minus r², and is negative when p1
            // lies inside the circle.
            f = Math.Pow(p1.X - centerLorderiaPoint.X, 2) + Math.Pow(p1.Y - centerLorderiaPoint.Y, 2) - Math.Pow(radious, 2);
            discriminant = Math.Pow(i, 2) - 4 * c * f;

            // Returns an empty list when p1 and p2 nearly coincide (c tiny) or when the
            // discriminant is negative. For p1 (-2,0), p2 (2,0), centre (0,0), r 1: c = 16, i =
            // -16, f = 3, discriminant = 256 - 192 = 64.
            if (c > 0.000001 && (discriminant >= 0))
            {
                // Only an exactly zero discriminant yields one point. A nearly tangent line gives
                // two very close points.
                if (discriminant == 0) // line is tangent, one intersection point
                {
                    double root = -i / (2 * c);
                    double x = p1.X + root * a;
                    double y = p1.Y + root * b;

                    LORDERIAPointEx pt = new LORDERIAPointEx(x, y);
                    intersection.Add(pt);
                }
                else
                {
                    // Continuing the example: t = (16 + 8)/32 = 0.75 gives (1,0), and then t = (16
                    // - 8)/32 = 0.25 gives (-1,0).
                    double root1 = (-i + Math.Sqrt(discriminant)) / (2 * c);
                    double x1 = p1.X + root1 * a;
                    double y1 = p1.Y + root1 * b;

                    LORDERIAPointEx pt1 = new LORDERIAPointEx(x1, y1);
                    intersection.Add(pt1);

                    root1 = (-i - Math.Sqrt(discriminant)) / (2 * c);
                    x1 = p1.X + root1 * a;
                    y1 = p1.Y + root1 * b;
                    pt1 = new LORDERIAPointEx(x1, y1);
                    intersection.Add(pt1);
                }

            }

            return intersection;
        }


        /// <summary>
        /// Returns two points where the circle outlines cross, or an empty list when they do not
        /// meet.
        /// </summary>
        public static ArrayList CircleCircleIntersect(LORDERIAPointEx CenterLorderiaPoint1, double radius1, LORDERIAPointEx CenterLorderiaPoint2, double radius2)
        {
            ArrayList intersections = new ArrayList();

            double dx, dy, d;

            dx = (CenterLorderiaPoint2.X - CenterLorderiaPoint1.X);
            dy = (CenterLorderiaPoint2.Y - CenterLorderiaPoint1.Y);

            d = Math.Sqrt(dx * dx + dy * dy);

            // Concentric circles give no points, even when both radii are equal.
            if (d == 0)
                return intersections;

            // Because of <=, circles that only touch externally also return an empty list.
            if (radius1 + radius2 <= d)   //checks case 1, 2 and 7 
                return intersections;

            // One circle strictly inside the other returns empty. Internal tangency (difference
            // equal to d) passes, giving a zero chord half-length and the same point twice.
            if (radius1 > radius2)   //redundancy of the code is to avoid expensive mod( ) function
            {
                if (radius1 - radius2 > d)  //checks for case 3
                    return intersections;
            }
            else
            {
                if (radius2 - radius1 > d) //checks case 4
                    return intersections;
            }

            // Distance from the first centre, along the centre line, to the common chord: (d² +
            // r1² - r2²)/(2d). Centres (0,0) and (6,0) with both radii 5 give 36/12 = 3.
            double distnCntrIntrsctn = (Math.Pow(d, 2) + Math.Pow(radius1, 2) - Math.Pow(radius2, 2)) / (2 * d);

            // Half-length of the chord. In the example this is sqrt(25 - 9) = 4.
            double distnInrsctns = Math.Sqrt(Math.Pow(radius1, 2) - Math.Pow(distnCntrIntrsctn, 2));


            double xL, yL;
            //finding the location of the point on line joining the two centers where the common chord meets the line 
            xL = CenterLorderiaPoint1.X + dx * distnCntrIntrsctn / d;
            yL = CenterLorderiaPoint1.Y + dy * distnCntrIntrsctn / d;


            double dx1, dy1, x1, x2, y1, y2;  //to calculate the location of the points of intersection
            // Rotates the centre direction (dx, dy) by a quarter turn to (-dy, dx) and scales it
            // to the half-chord. In the example this gives (0, 4), so the points are (3,4) and
            // (3,-4).
            dx1 = -dy * distnInrsctns / d;
            dy1 = dx * distnInrsctns / d;

            x1 = xL + dx1;
            y1 = yL + dy1;

            x2 = xL - dx1;
            y2 = yL - dy1;

            // The first point lies counter-clockwise of the direction from the first centre to the
            // second, and the second point lies clockwise of it.
            intersections.Add(new LORDERIAPointEx(x1, y1));
            intersections.Add(new LORDERIAPointEx(x2, y2));
            return intersections;

        }


    }
}
