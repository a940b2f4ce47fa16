using System;
using System.Collections;

namespace VALDETIA
{
    internal partial class DXFTools
    {
        /// <summary>
        /// The geometry helpers this copy of the utility calls, as LORDERIA.ObjectLibrary.LORDERIAUtility
        /// holds them, on the nested DXFTools types.
        /// </summary>
        public partial class LORDERIAUtility
        {
            /// <summary>
            /// The turning sense of an arc from its start and end vectors (see LORDERIA.ObjectLibrary.LORDERIAUtility).
            /// </summary>
            public static int ArcDirection(double x_s, double y_s, double x_e, double y_e)
            {
                return LORDERIA.ObjectLibrary.LORDERIAUtility.ArcDirection(x_s, y_s, x_e, y_e);
            }

            /// <summary>
            /// Intersects segment pt1-pt2 with segment pt3-pt4. The point found is written into pt. The
            /// parameters along each segment are rounded to 5 decimals, so a hit within 1e-5 of an end
            /// counts as that end. INNER means strictly inside both segments. ONEND means both
            /// parameters are exactly 0 or 1 (shared end points). OUTER covers every other crossing of
            /// the infinite lines. Parallel or collinear lines return NONE and leave pt untouched.
            /// </summary>
            public static EN_IntersectionPoint CheckLineIntersection(LORDERIAPointEx pt1, LORDERIAPointEx pt2, LORDERIAPointEx pt3, LORDERIAPointEx pt4, LORDERIAPointEx pt)
            {
                EN_IntersectionPoint none = EN_IntersectionPoint.NONE;
                double x = pt1.X;
                double num2 = pt2.X;
                double num3 = pt3.X;
                double num4 = pt4.X;
                double y = pt1.Y;
                double num6 = pt2.Y;
                double num7 = pt3.Y;
                double num8 = pt4.Y;
                double num9 = y - num7;
                double num10 = x - num3;
                double num11 = num4 - num3;
                double num12 = num8 - num7;
                double num13 = num2 - x;
                double num14 = num6 - y;
                double num15 = (num11 * num9) - (num12 * num10);
                double num16 = (num13 * num9) - (num14 * num10);
                // Determinant of the two directions. Zero means parallel or collinear.
                double num17 = (num12 * num13) - (num11 * num14);
                if (num17 == 0.0)
                {
                    return none;
                }
                // num18 is the parameter along pt1-pt2 and num19 the one along pt3-pt4.
                double num18 = Math.Round((double) (num15 / num17), 5);
                double num19 = Math.Round((double) (num16 / num17), 5);
                if (((num17 == 0.0) && (num15 == 0.0)) && (num16 == 0.0))
                {
                    none = EN_IntersectionPoint.NONE;
                    num18 = Math.Round((double) (num15 / num17), 5);
                    num19 = Math.Round((double) (num16 / num17), 5);
                    return none;
                }
                if (((num18 > 0.0) && (num18 < 1.0)) && ((num19 > 0.0) && (num19 < 1.0)))
                {
                    // The offset is cast to float before it is added, so pt loses some precision on
                    // large drawings.
                    pt.X = x + ((float) (num18 * num13));
                    pt.Y = y + ((float) (num18 * num14));
                    return EN_IntersectionPoint.INNER;
                }
                // The expression is false only when both parameters are in {0,1}, so OUTER also takes
                // cases where one parameter is 0 or 1 but the other is not.
                if (((num18 != 0.0) || ((num19 != 0.0) && (num19 != 1.0))) && (((num19 != 0.0) || ((num18 != 0.0) && (num18 != 1.0))) && (((num18 != 1.0) || ((num19 != 0.0) && (num19 != 1.0))) && ((num19 != 1.0) || ((num18 != 0.0) && (num18 != 1.0))))))
                {
                    pt.X = x + ((float) (num18 * num13));
                    pt.Y = y + ((float) (num18 * num14));
                    return EN_IntersectionPoint.OUTER;
                }
                pt.X = x + ((float) (num18 * num13));
                pt.Y = y + ((float) (num18 * num14));
                return EN_IntersectionPoint.ONEND;
            }

            public static double CrossProduct(double x1, double y1, double x2, double y2, double x3, double y3)
            {
                return LORDERIA.ObjectLibrary.LORDERIAUtility.CrossProduct(x1, y1, x2, y2, x3, y3);
            }

            public static bool DoubleEQ(double a, double b, double tolerance)
            {
                return LORDERIA.ObjectLibrary.LORDERIAUtility.DoubleEQ(a, b, tolerance);
            }

            /// <summary>
            /// Raises a rational quadratic to a cubic in weighted coordinates. The inner points hold
            /// weighted X and Y (X*W), while the two end points are the original, unweighted objects.
            /// </summary>
            public static void MakeBezierFromQBSpline(LORDERIAPointEx[] qSplinePts, LORDERIAPointEx[] bezierPts)
            {
                bezierPts[0] = qSplinePts[0];
                LORDERIAPointEx ex = new LORDERIAPointEx {
                    W = qSplinePts[0].W + ((2.0 * (qSplinePts[1].W - qSplinePts[0].W)) / 3.0),
                    X = qSplinePts[0].X * qSplinePts[0].W + ((2.0 * ((qSplinePts[1].X * qSplinePts[1].W) - (qSplinePts[0].X * qSplinePts[0].W))) / 3.0),
                    Y = qSplinePts[0].Y * qSplinePts[0].W + ((2.0 * ((qSplinePts[1].Y * qSplinePts[1].W) - (qSplinePts[0].Y * qSplinePts[0].W))) / 3.0)
                };
                LORDERIAPointEx ex3 = ex;
                bezierPts[1] = ex3;
                ex = new LORDERIAPointEx {
                    W = qSplinePts[1].W + ((qSplinePts[2].W - qSplinePts[1].W) / 3.0),
                    X = qSplinePts[1].X * qSplinePts[1].W + (((qSplinePts[2].X * qSplinePts[2].W) - (qSplinePts[1].X * qSplinePts[1].W)) / 3.0),
                    Y = qSplinePts[1].Y * qSplinePts[1].W + (((qSplinePts[2].Y * qSplinePts[2].W) - (qSplinePts[1].Y * qSplinePts[1].W)) / 3.0)
                };
                LORDERIAPointEx ex2 = ex;
                bezierPts[2] = ex2;
                bezierPts[3] = qSplinePts[2];
            }

            /// <summary>
            /// Splits a cubic rational Bezier at t with de Casteljau steps on weighted points. backPts
            /// is the part from 0 to t and frontPts the part from t to 1. A t outside [0,1] leaves both
            /// arrays as four nulls. Only 4-point input works, because fixed indexes are used.
            /// </summary>
            public static void SubdivideBezier(LORDERIAPointEx[] orgPts, out LORDERIAPointEx[] frontPts, out LORDERIAPointEx[] backPts, double t)
            {
                frontPts = new LORDERIAPointEx[4];
                backPts = new LORDERIAPointEx[4];
                if ((t <= 1.0) && (t >= 0.0))
                {
                    LORDERIAPointEx ex;
                    LORDERIAPointEx ex2;
                    ArrayList list = new ArrayList();
                    ArrayList list2 = new ArrayList();
                    for (int i = 0; i < (orgPts.Length - 1); i++)
                    {
                        ex = new LORDERIAPointEx();
                        ex2 = orgPts[i];
                        LORDERIAPointEx ex3 = orgPts[i + 1];
                        ex.W = ex2.W + (t * (ex3.W - ex2.W));
                        ex.X = (ex2.X * ex2.W) + ((t * ((ex3.X * ex3.W) - (ex2.X * ex2.W))));
                        ex.X /= ex.W;
                        ex.Y = (ex2.Y * ex2.W) + ((t * ((ex3.Y * ex3.W) - (ex2.Y * ex2.W))));
                        ex.Y /= ex.W;
                        list.Add(ex);
                    }
                    for (int j = 0; j < (list.Count - 1); j++)
                    {
                        LORDERIAPointEx ex4 = new LORDERIAPointEx();
                        ex = (LORDERIAPointEx) list[j];
                        ex2 = (LORDERIAPointEx) list[j + 1];
                        ex4.W = ex.W + (t * (ex2.W - ex.W));
                        ex4.X = (ex.X * ex.W) + (t * ((ex2.X * ex2.W) - (ex.X * ex.W)));
                        ex4.X /= ex4.W;
                        ex4.Y = (ex.Y * ex.W) + (t * ((ex2.Y * ex2.W) - (ex.Y * ex.W)));
                        ex4.Y /= ex4.W;
                        list2.Add(ex4);
                    }
                    LORDERIAPointEx ex5 = new LORDERIAPointEx();
                    ex = (LORDERIAPointEx) list2[0];
                    ex2 = (LORDERIAPointEx) list2[1];
                    ex5.W = ex.W + (t * (ex2.W - ex.W));
                    ex5.X = (ex.X * ex.W) + ((t * ((ex2.X * ex2.W) - (ex.X * ex.W))));
                    ex5.X /= ex5.W;
                    ex5.Y = (ex.Y * ex.W) + ((t * ((ex2.Y * ex2.W) - (ex.Y * ex.W))));
                    ex5.Y /= ex5.W;
                    list2.Add(ex5);
                    backPts[0] = orgPts[0];
                    backPts[1] = (LORDERIAPointEx) list[0];
                    backPts[2] = (LORDERIAPointEx) list2[0];
                    backPts[3] = (LORDERIAPointEx) list2[2];
                    frontPts[0] = (LORDERIAPointEx) list2[2];
                    frontPts[1] = (LORDERIAPointEx) list2[1];
                    frontPts[2] = (LORDERIAPointEx) list[2];
                    frontPts[3] = orgPts[3];
                }
            }

            /// <summary>
            /// Coordinates of pt in a frame with its origin at P[0] and its X axis toward P[1]. Y is
            /// negative on the left of that direction. Example: P (0,0)-(1,0) and pt (0,1) give (0,-1).
            /// P[0] equal to P[1] divides by zero.
            /// </summary>
            public static LORDERIAPointEx TransformToRS(LORDERIAPointEx pt, LORDERIAPointEx[] P)
            {
                LORDERIAPointEx ex = new LORDERIAPointEx();
                ex.X = (((pt.X - P[0].X) * (P[1].X - P[0].X)) + ((pt.Y - P[0].Y) * (P[1].Y - P[0].Y))) / Math.Sqrt((((P[1].X - P[0].X) * (P[1].X - P[0].X)) + ((P[1].Y - P[0].Y) * (P[1].Y - P[0].Y))));
                ex.Y = (((pt.X - P[0].X) * (P[1].Y - P[0].Y)) - ((pt.Y - P[0].Y) * (P[1].X - P[0].X))) / Math.Sqrt((((P[1].X - P[0].X) * (P[1].X - P[0].X)) + ((P[1].Y - P[0].Y) * (P[1].Y - P[0].Y))));
                return ex;
            }
        }
    }
}
