/*
 * Geometry helpers on the nested DXFTools types, for points with an X, Y and weight W. The arc
 * direction, cross product and tolerance comparison forward to
 * LORDERIA.ObjectLibrary.LORDERIAUtility with the same arguments. The rest is computed here:
 * classifying where two segments meet, turning a quadratic spline span into cubic Bezier control
 * points, splitting a weighted cubic at a parameter, and expressing a point in a frame laid along
 * two points. The segment test writes its point into an object the caller passes in, and the
 * Bezier helpers fill arrays the caller sizes or reads.
 */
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
            /// Solves pt1 + ua·(pt2−pt1) = pt3 + ub·(pt4−pt3) and writes that point into pt. For
            /// example, with pt1=(0,0), pt2=(2,0), pt3=(1,−1) and pt4=(1,1): numeratorA=2,
            /// numeratorB=2 and denominator=4, so ua=ub=0.5. That gives INNER with pt=(1,0).
            /// </summary>
            public static EN_IntersectionPoint CheckLineIntersection(LORDERIAPointEx pt1, LORDERIAPointEx pt2, LORDERIAPointEx pt3, LORDERIAPointEx pt4, LORDERIAPointEx pt)
            {
                EN_IntersectionPoint result = EN_IntersectionPoint.NONE;
                double x1 = pt1.X;
                double x2 = pt2.X;
                double x3 = pt3.X;
                double x4 = pt4.X;
                double y1 = pt1.Y;
                double y2 = pt2.Y;
                double y3 = pt3.Y;
                double y4 = pt4.Y;
                double dy31 = y1 - y3;
                double dx31 = x1 - x3;
                double dx43 = x4 - x3;
                double dy43 = y4 - y3;
                double dx21 = x2 - x1;
                double dy21 = y2 - y1;
                double numeratorA = (dx43 * dy31) - (dy43 * dx31);
                double numeratorB = (dx21 * dy31) - (dy21 * dx31);
                double denominator = (dy43 * dx21) - (dx43 * dy21);
                // A zero denominator means the segments are parallel or on one line, so NONE is
                // returned and pt is left as it was.
                if (denominator == 0.0)
                {
                    return result;
                }
                // ua is the parameter along pt1-pt2 and ub the one along pt3-pt4.
                double ua = Math.Round(numeratorA / denominator, 5);
                double ub = Math.Round(numeratorB / denominator, 5);
                if (((denominator == 0.0) && (numeratorA == 0.0)) && (numeratorB == 0.0))
                {
                    result = EN_IntersectionPoint.NONE;
                    ua = Math.Round(numeratorA / denominator, 5);
                    ub = Math.Round(numeratorB / denominator, 5);
                    return result;
                }
                if (((ua > 0.0) && (ua < 1.0)) && ((ub > 0.0) && (ub < 1.0)))
                {
                    pt.X = x1 + ((float) (ua * dx21));
                    pt.Y = y1 + ((float) (ua * dy21));
                    return EN_IntersectionPoint.INNER;
                }
                // This condition fails only when ua and ub are both 0 or 1, that is, when an end
                // of one segment lies on an end of the other; that case is ONEND. Every other
                // case, such as ua=0.5 with ub=1.3, or ua=0.5 with ub=0, is OUTER, with pt still
                // set on the line through pt1 and pt2.
                if (((ua != 0.0) || ((ub != 0.0) && (ub != 1.0))) && (((ub != 0.0) || ((ua != 0.0) && (ua != 1.0))) && (((ua != 1.0) || ((ub != 0.0) && (ub != 1.0))) && ((ub != 1.0) || ((ua != 0.0) && (ua != 1.0))))))
                {
                    pt.X = x1 + ((float) (ua * dx21));
                    pt.Y = y1 + ((float) (ua * dy21));
                    return EN_IntersectionPoint.OUTER;
                }
                pt.X = x1 + ((float) (ua * dx21));
                pt.Y = y1 + ((float) (ua * dy21));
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
            /// Raises a quadratic span to a cubic: the inner control points lie 2/3 of the way from
            /// qSplinePts[0] to qSplinePts[1], and 1/3 of the way from qSplinePts[1] to
            /// qSplinePts[2]. With all weights 1, (0,0), (3,3) and (6,0) give (0,0), (2,2), (4,2)
            /// and (6,0). X and Y are combined from the weight-scaled coordinates and are not
            /// divided by the new W. qSplinePts needs three entries and bezierPts four.
            /// </summary>
            public static void MakeBezierFromQBSpline(LORDERIAPointEx[] qSplinePts, LORDERIAPointEx[] bezierPts)
            {
                bezierPts[0] = qSplinePts[0];
                LORDERIAPointEx ctrlPt = new LORDERIAPointEx {
                    W = qSplinePts[0].W + ((2.0 * (qSplinePts[1].W - qSplinePts[0].W)) / 3.0),
                    X = qSplinePts[0].X * qSplinePts[0].W + ((2.0 * ((qSplinePts[1].X * qSplinePts[1].W) - (qSplinePts[0].X * qSplinePts[0].W))) / 3.0),
                    Y = qSplinePts[0].Y * qSplinePts[0].W + ((2.0 * ((qSplinePts[1].Y * qSplinePts[1].W) - (qSplinePts[0].Y * qSplinePts[0].W))) / 3.0)
                };
                bezierPts[1] = ctrlPt;
                ctrlPt = new LORDERIAPointEx {
                    W = qSplinePts[1].W + ((qSplinePts[2].W - qSplinePts[1].W) / 3.0),
                    X = qSplinePts[1].X * qSplinePts[1].W + (((qSplinePts[2].X * qSplinePts[2].W) - (qSplinePts[1].X * qSplinePts[1].W)) / 3.0),
                    Y = qSplinePts[1].Y * qSplinePts[1].W + (((qSplinePts[2].Y * qSplinePts[2].W) - (qSplinePts[1].Y * qSplinePts[1].W)) / 3.0)
                };
                bezierPts[2] = ctrlPt;
                bezierPts[3] = qSplinePts[2];
            }

            /// <summary>
            /// Splits a four-point weighted cubic at t by de Casteljau steps. Each step blends the
            /// weights linearly and the weight-scaled coordinates, then divides by the blended
            /// weight. backPts runs from orgPts[0] to the split point and frontPts from the split
            /// point to orgPts[3]. A t outside 0..1 leaves both arrays unfilled.
            /// </summary>
            public static void SubdivideBezier(LORDERIAPointEx[] orgPts, out LORDERIAPointEx[] frontPts, out LORDERIAPointEx[] backPts, double t)
            {
                frontPts = new LORDERIAPointEx[4];
                backPts = new LORDERIAPointEx[4];
                if ((t <= 1.0) && (t >= 0.0))
                {
                    LORDERIAPointEx ex;
                    LORDERIAPointEx ex2;
                    ArrayList firstLevel = new ArrayList();
                    ArrayList secondLevel = new ArrayList();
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
                        firstLevel.Add(ex);
                    }
                    // For example, at t=0.5 with weights 1, the points (0,0), (0,2), (2,2) and
                    // (2,0) give the first level (0,1), (1,2), (2,1). The second level is
                    // (0.5,1.5), (1.5,1.5), and the split point is (1,1.5).
                    for (int j = 0; j < (firstLevel.Count - 1); j++)
                    {
                        LORDERIAPointEx midPt = new LORDERIAPointEx();
                        ex = (LORDERIAPointEx) firstLevel[j];
                        ex2 = (LORDERIAPointEx) firstLevel[j + 1];
                        midPt.W = ex.W + (t * (ex2.W - ex.W));
                        midPt.X = (ex.X * ex.W) + (t * ((ex2.X * ex2.W) - (ex.X * ex.W)));
                        midPt.X /= midPt.W;
                        midPt.Y = (ex.Y * ex.W) + (t * ((ex2.Y * ex2.W) - (ex.Y * ex.W)));
                        midPt.Y /= midPt.W;
                        secondLevel.Add(midPt);
                    }
                    LORDERIAPointEx splitPt = new LORDERIAPointEx();
                    ex = (LORDERIAPointEx) secondLevel[0];
                    ex2 = (LORDERIAPointEx) secondLevel[1];
                    splitPt.W = ex.W + (t * (ex2.W - ex.W));
                    splitPt.X = (ex.X * ex.W) + ((t * ((ex2.X * ex2.W) - (ex.X * ex.W))));
                    splitPt.X /= splitPt.W;
                    splitPt.Y = (ex.Y * ex.W) + ((t * ((ex2.Y * ex2.W) - (ex.Y * ex.W))));
                    splitPt.Y /= splitPt.W;
                    // The split point is appended as secondLevel[2], which is where both halves
                    // read it.
                    secondLevel.Add(splitPt);
                    backPts[0] = orgPts[0];
                    backPts[1] = (LORDERIAPointEx) firstLevel[0];
                    backPts[2] = (LORDERIAPointEx) secondLevel[0];
                    backPts[3] = (LORDERIAPointEx) secondLevel[2];
                    frontPts[0] = (LORDERIAPointEx) secondLevel[2];
                    frontPts[1] = (LORDERIAPointEx) secondLevel[1];
                    frontPts[2] = (LORDERIAPointEx) firstLevel[2];
                    frontPts[3] = orgPts[3];
                }
            }

            /// <summary>
            /// X is the distance of pt along the unit direction from P[0] to P[1], and Y is its
            /// signed distance across that line, positive to the right of the direction. With
            /// P[0]=(0,0), P[1]=(4,0) and pt=(2,−3), the result is (2,3). P[0] and P[1] must
            /// differ, since their distance is the divisor.
            /// </summary>
            public static LORDERIAPointEx TransformToRS(LORDERIAPointEx pt, LORDERIAPointEx[] P)
            {
                LORDERIAPointEx result = new LORDERIAPointEx();
                result.X = (((pt.X - P[0].X) * (P[1].X - P[0].X)) + ((pt.Y - P[0].Y) * (P[1].Y - P[0].Y))) / Math.Sqrt((((P[1].X - P[0].X) * (P[1].X - P[0].X)) + ((P[1].Y - P[0].Y) * (P[1].Y - P[0].Y))));
                result.Y = (((pt.X - P[0].X) * (P[1].Y - P[0].Y)) - ((pt.Y - P[0].Y) * (P[1].X - P[0].X))) / Math.Sqrt((((P[1].X - P[0].X) * (P[1].X - P[0].X)) + ((P[1].Y - P[0].Y) * (P[1].Y - P[0].Y))));
                return result;
            }
        }
    }
}
