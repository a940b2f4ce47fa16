/*
 * Extends or trims a pair of drawing entities so that a chosen end of one meets the other, closing
 * the gap between them. HandleCloseGapExtension picks a routine from both entity types. Circular
 * arcs are first copied into elliptical arcs with a ratio of 1. A polyline end is handled as a
 * temporary line built from its last two vertices, and the computed coordinates or parameters are
 * copied back onto the originals. Line–ellipse meeting points come from a quadratic in the line
 * parameter t, and ellipse–ellipse points come from a quartic in tan(θ/2); FindRoot solves both.
 * The chosen crossing then moves a line end point, or an arc's StartParam or EndParam, in place,
 * and each routine returns whether an extension was found.
 */
using System;
using System.Collections;
using System.Windows.Forms;
namespace VALDETIA
{
  partial class DXFTools
    {
        public partial class LORDERIAUtility
        {
            /// <summary>
            /// Returns true only when a matching routine reports an extension, or when an arc or
            /// elliptical arc is paired with itself. Any pair involving a CIRCLE or ELLIPSE, and
            /// any type not listed, leaves retVal false and changes nothing. Both entities are
            /// modified in place. firstEntity is passed by ref because the self-pair cases replace
            /// it with a new closed entity.
            /// </summary>
            private static bool HandleCloseGapExtension(ref LORDERIAEntity firstEntity, ref LORDERIAEntity secondEntity, Extreme extremeOfFirstEty, Extreme extremeOfSecondEty)
            {
                bool retVal = false;
                // The outer switch picks the routine by the first entity and the inner switch by
                // the second. In every call, extremeOfFirstEty travels with the object taken from
                // firstEntity, whatever the argument order.
                switch (firstEntity.EntityType)
                {
                    case EN_EntityType.LINE:
                        switch (secondEntity.EntityType)
                        {
                            case EN_EntityType.LINE:
                                // call LineLineExtension
                                retVal = LineLineExtension((LORDERIALine)firstEntity, extremeOfFirstEty, (LORDERIALine)secondEntity, extremeOfSecondEty);
                                break;
                            case EN_EntityType.CIRCLE:
                            case EN_EntityType.ELLIPSE:
                                break;
                            // The elliptical-arc routine expects the arc first, so the arc and
                            // line are passed in swapped order, each still with its own extreme.
                            case EN_EntityType.ARC:
                                // Convert the circular arc to elliptical arc, call EllipticalArcLineExtension
                                LORDERIAEllipse ellipArc = new LORDERIAEllipse();
                                LORDERIAArc arc = (LORDERIAArc)secondEntity;
                                // The routine works only on LORDERIAEllipse, so the arc is copied
                                // into a temporary ellipse with equal axes, and only that
                                // temporary receives the new parameter.
                                CreateEllipArcFromCircularArc(arc, ellipArc);
                                // Call extend line to elliptical arc
                                retVal = EllipticalArcLineExtension(ellipArc, (LORDERIALine)firstEntity, extremeOfSecondEty, extremeOfFirstEty);
                                // copy start, end angles back
                                arc.StartParam = ellipArc.StartParam;
                                arc.EndParam = ellipArc.EndParam;
                                break;
                            case EN_EntityType.ELLIPTICALARC:
                                // call EllipticalArcLineExtension
                                retVal = EllipticalArcLineExtension((LORDERIAEllipse)secondEntity, (LORDERIALine)firstEntity, extremeOfSecondEty, extremeOfFirstEty);
                                break;
                            case EN_EntityType.POLYLINE:
                                retVal = LinePolylineExtension((LORDERIALine)firstEntity, extremeOfFirstEty,
                                    (LORDERIAPolyLine)secondEntity, extremeOfSecondEty);
                                break;
                        }// end switch for second entity
                        break;
                    case EN_EntityType.CIRCLE:
                    case EN_EntityType.ELLIPSE:
                        break;
                    case EN_EntityType.ARC:
                        switch (secondEntity.EntityType)
                        {
                            case EN_EntityType.LINE:
                                // convert first entity to elliptical arc and call EllipticalArcLineExtension()
                                LORDERIAEllipse ellipArc1 = new LORDERIAEllipse();
                                LORDERIAArc arc1 = (LORDERIAArc)firstEntity;
                                CreateEllipArcFromCircularArc(arc1, ellipArc1);
                                // Call extend line to elliptical arc
                                retVal = EllipticalArcLineExtension(ellipArc1, (LORDERIALine)secondEntity, extremeOfFirstEty, extremeOfSecondEty);
                                // copy start, end angles back
                                arc1.StartParam = ellipArc1.StartParam;
                                arc1.EndParam = ellipArc1.EndParam;

                                break;
                            case EN_EntityType.CIRCLE:
                            case EN_EntityType.ELLIPSE:
                                break;
                            case EN_EntityType.ARC:
                                // When both references point to one arc, its own two ends are to
                                // be joined, so it is replaced by the full circle with the same
                                // centre and radius. Only firstEntity is reassigned; secondEntity
                                // still refers to the original arc.
                                if (firstEntity == secondEntity)
                                {
                                    // It's the same entity
                                    firstEntity = CreateCircleFromCircularArc((LORDERIAArc)firstEntity);
                                    retVal = true;
                                }
                                else
                                {
                                    // Convert the first entity to elliptical arc
                                    LORDERIAArc arc2 = (LORDERIAArc)firstEntity;
                                    LORDERIAEllipse ellipArc2 = new LORDERIAEllipse();
                                    // Both arcs need elliptical copies because ArcArcExtension
                                    // takes LORDERIAEllipse only. Afterwards each arc's parameters
                                    // are copied back from its own copy.
                                    CreateEllipArcFromCircularArc(arc2, ellipArc2);
                                    // Convert the second entity into arc, for CreateEllipArcFromCircularArc()
                                    LORDERIAArc arc3 = ((LORDERIAArc)secondEntity);
                                    LORDERIAEllipse ellipArc3 = new LORDERIAEllipse();
                                    CreateEllipArcFromCircularArc(arc3, ellipArc3);
                                    // Call Arc Arc extension
                                    retVal = ArcArcExtension(ellipArc2, ellipArc3, extremeOfFirstEty, extremeOfSecondEty);
                                    // Copy angles back
                                    arc2.StartParam = ellipArc2.StartParam;
                                    arc2.EndParam = ellipArc2.EndParam;
                                    arc3.StartParam = ellipArc3.StartParam;
                                    arc3.EndParam = ellipArc3.EndParam;
                                }
                                break;
                            case EN_EntityType.ELLIPTICALARC:
                                // Call ArcArcExtension()
                                LORDERIAArc arc4 = (LORDERIAArc)firstEntity;
                                LORDERIAEllipse ellipArc4 = new LORDERIAEllipse();
                                CreateEllipArcFromCircularArc(arc4, ellipArc4);
                                // Call Arc Arc
                                retVal = ArcArcExtension(ellipArc4, (LORDERIAEllipse)secondEntity, extremeOfFirstEty, extremeOfSecondEty);
                                // Copy angles back
                                arc4.StartParam = ellipArc4.StartParam;
                                arc4.EndParam = ellipArc4.EndParam;
                                break;
                            case EN_EntityType.POLYLINE:
                                // The polyline routine takes the polyline first, so the entities
                                // and their extremes are passed swapped. The arc conversion
                                // happens inside PolylineArcExtension.
                                retVal = PolylineArcExtension((LORDERIAPolyLine)secondEntity, extremeOfSecondEty,
                                    (LORDERIAArc)firstEntity, extremeOfFirstEty);
                                break;
                        }
                        break;
                    case EN_EntityType.ELLIPTICALARC:
                        switch (secondEntity.EntityType)
                        {
                            case EN_EntityType.LINE:
                                // Call EllipticalArcLineExtension
                                retVal = EllipticalArcLineExtension((LORDERIAEllipse)firstEntity, (LORDERIALine)secondEntity, extremeOfFirstEty, extremeOfSecondEty);
                                break;
                            case EN_EntityType.CIRCLE:
                            case EN_EntityType.ELLIPSE:
                                break;
                            case EN_EntityType.ARC:
                                // Convert the second entity to elliptical arc, call ArcArcExtension
                                LORDERIAArc arc1 = ((LORDERIAArc)secondEntity);
                                LORDERIAEllipse ellipArc1 = new LORDERIAEllipse();
                                CreateEllipArcFromCircularArc(arc1, ellipArc1);
                                // Call Arc Arc
                                retVal = ArcArcExtension((LORDERIAEllipse)firstEntity, ellipArc1, extremeOfFirstEty, extremeOfSecondEty);
                                // Copy angles back
                                arc1.StartParam = ellipArc1.StartParam;
                                arc1.EndParam = ellipArc1.EndParam;
                                break;
                            case EN_EntityType.ELLIPTICALARC:
                                // As with arcs, an elliptical arc paired with itself becomes the
                                // full ellipse it lies on, and that ellipse is assigned to
                                // firstEntity only.
                                if (firstEntity == secondEntity)
                                {
                                    // It is the same entity
                                    firstEntity = CreateEllipseFromEllipticalArc((LORDERIAEllipse)firstEntity);
                                    retVal = true;
                                }
                                else
                                {
                                    // Call Arc Arc
                                    retVal = ArcArcExtension((LORDERIAEllipse)firstEntity, (LORDERIAEllipse)secondEntity, extremeOfFirstEty, extremeOfSecondEty);
                                }
                                break;
                            case EN_EntityType.POLYLINE:
                                retVal = PolylineEllipticalArcExtension((LORDERIAPolyLine)secondEntity, extremeOfSecondEty,
                                    (LORDERIAEllipse)firstEntity, extremeOfFirstEty);
                                break;
                        }
                        break;

                    case EN_EntityType.POLYLINE:
                        switch (secondEntity.EntityType)
                        {
                            case EN_EntityType.LINE:
                                retVal = PolylineLineExtension((LORDERIAPolyLine)firstEntity, extremeOfFirstEty,
                                    (LORDERIALine)secondEntity, extremeOfSecondEty);
                                break;
                            case EN_EntityType.CIRCLE:
                            case EN_EntityType.ELLIPSE:
                                break;
                            case EN_EntityType.ARC:
                                // Convert the second entity to a elliptical arc and call utility, then copy
                                retVal = PolylineArcExtension((LORDERIAPolyLine)firstEntity, extremeOfFirstEty,
                                    (LORDERIAArc)secondEntity, extremeOfSecondEty);
                                break;
                            case EN_EntityType.ELLIPTICALARC:
                                retVal = PolylineEllipticalArcExtension((LORDERIAPolyLine)firstEntity, extremeOfFirstEty,
                                    (LORDERIAEllipse)secondEntity, extremeOfSecondEty);
                                break;
                            case EN_EntityType.POLYLINE:
                                retVal = PolylinePolylineExtension((LORDERIAPolyLine)firstEntity, extremeOfFirstEty,
                                    (LORDERIAPolyLine)secondEntity, extremeOfSecondEty);
                                break;
                        }
                        break;
                }
                return retVal;
            }

            /// <summary>
            /// Fills an existing LORDERIAEllipse so that it traces the same curve as the circular
            /// arc. The major-axis vector (Radius, 0) lies along X with length Radius, and
            /// RatioMinorMajor 1 makes the minor axis the same length. Parameters, direction and
            /// centre are copied across. Example: an arc of radius 3 centred at (5,2) gives
            /// EndMajorPoint (3,0) and centre (5,2).
            /// </summary>
            private static void CreateEllipArcFromCircularArc(LORDERIAArc arc, LORDERIAEllipse ellipArc)
            {
                ellipArc.StartParam = arc.StartParam;
                ellipArc.EndParam = arc.EndParam;
                ellipArc.RatioMinorMajor = 1.0;
                ellipArc.EndMajorPoint = new LORDERIAPointEx(arc.Radius, 0.0);
                ellipArc.Direction = arc.Direction;
                ellipArc.CenterPoint.X = arc.CenterPoint.X;
                ellipArc.CenterPoint.Y = arc.CenterPoint.Y;
            }

            /// <summary>
            /// Builds the full circle (parameters 0 to 2π) on which the arc lies, keeping its
            /// radius and centre; the arc itself is left unchanged.
            /// </summary>
            private static LORDERIACircle CreateCircleFromCircularArc(LORDERIAArc arc)
            {
                LORDERIACircle circle = new LORDERIACircle();
                circle.StartParam = 0;
                circle.EndParam = 2.0 * Math.PI;
                circle.Radius = arc.Radius;
                circle.CenterPoint.X = arc.CenterPoint.X;
                circle.CenterPoint.Y = arc.CenterPoint.Y;
                return circle;
            }

            /// <summary>
            /// Builds the full ellipse (parameters 0 to 2π) with the arc's centre, major-axis
            /// vector and ratio, and sets its EntityType to ELLIPSE; the arc itself is left
            /// unchanged.
            /// </summary>
            private static LORDERIAEllipse CreateEllipseFromEllipticalArc(LORDERIAEllipse ellipticArc)
            {
                LORDERIAEllipse ellipse = new LORDERIAEllipse();
                ellipse.StartParam = 0;
                ellipse.EndParam = 2.0 * Math.PI;
                ellipse.RatioMinorMajor = ellipticArc.RatioMinorMajor;
                ellipse.EndMajorPoint.X = ellipticArc.EndMajorPoint.X;
                ellipse.EndMajorPoint.Y = ellipticArc.EndMajorPoint.Y;
                ellipse.CenterPoint.X = ellipticArc.CenterPoint.X;
                ellipse.CenterPoint.Y = ellipticArc.CenterPoint.Y;
                ellipse.EntityType = EN_EntityType.ELLIPSE;
                return ellipse;
            }

            /// <summary>
            /// Extends the chosen end of a polyline to an elliptical arc by treating its end
            /// segment as a line, so the polyline needs at least two vertices. For START the
            /// temporary line runs from vertex 0 to vertex 1, and for END from the second-last
            /// vertex to the last. In both cases the line's matching extreme is the polyline end to
            /// move, so extremeOfFirstEty is passed through unchanged.
            /// </summary>
            private static bool PolylineEllipticalArcExtension(LORDERIAPolyLine firstPoly, Extreme extremeOfFirstEty, LORDERIAEllipse secondArc, Extreme extremeOfSecondEty)
            {
                LORDERIAPointEx startPoint;
                LORDERIAPointEx endPoint;
                if (extremeOfFirstEty == Extreme.START)
                {
                    // Get the start vertex and the vertex next to it
                    startPoint = ((LORDERIAVertex)firstPoly.VerticesAray[0]).Vertex;
                    endPoint = ((LORDERIAVertex)firstPoly.VerticesAray[1]).Vertex;
                }
                else
                {
                    // Get the second last vertex and last vertex
                    startPoint = ((LORDERIAVertex)firstPoly.VerticesAray[firstPoly.VerticesNo - 2]).Vertex;
                    endPoint = ((LORDERIAVertex)firstPoly.VerticesAray[firstPoly.VerticesNo - 1]).Vertex;
                }
                // Create a temporary line entity
                LORDERIALine tempLine = new LORDERIALine(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);

                // The arc goes first and the line second, with the extremes swapped to match that
                // order. The arc's StartParam or EndParam is updated directly on secondArc.
                bool retVal = EllipticalArcLineExtension(secondArc, tempLine, extremeOfSecondEty, extremeOfFirstEty);
                if (retVal)
                // Got extension, copy the changed temporary line back to polyline
                {
                    // Both ends are written back, although EllipticalArcLineExtension moves only
                    // one of them. The writes go into the point objects read from the vertex list,
                    // so the polyline itself changes.
                    startPoint.X = tempLine.StartPoint.X;
                    startPoint.Y = tempLine.StartPoint.Y;
                    endPoint.X = tempLine.EndPoint.X;
                    endPoint.Y = tempLine.EndPoint.Y;
                }
                return retVal;
            }

            /// <summary>
            /// Works like PolylineEllipticalArcExtension, except that the circular arc is first
            /// copied into an elliptical arc with CreateEllipArcFromCircularArc and its new
            /// parameters are copied back onto secondArc afterwards.
            /// </summary>
            private static bool PolylineArcExtension(LORDERIAPolyLine firstPoly, Extreme extremeOfFirstEty, LORDERIAArc secondArc, Extreme extremeOfSecondEty)
            {
                LORDERIAPointEx startPoint;
                LORDERIAPointEx endPoint;
                if (extremeOfFirstEty == Extreme.START)
                {
                    // Get the start vertex and the vertex next to it
                    startPoint = ((LORDERIAVertex)firstPoly.VerticesAray[0]).Vertex;
                    endPoint = ((LORDERIAVertex)firstPoly.VerticesAray[1]).Vertex;
                }
                else
                {
                    // Get the second last vertex and last vertex
                    startPoint = ((LORDERIAVertex)firstPoly.VerticesAray[firstPoly.VerticesNo - 2]).Vertex;
                    endPoint = ((LORDERIAVertex)firstPoly.VerticesAray[firstPoly.VerticesNo - 1]).Vertex;
                }
                // Create a temporary line entity
                LORDERIAEllipse ellipArc = new LORDERIAEllipse();
                LORDERIALine tempLine = new LORDERIALine(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
                CreateEllipArcFromCircularArc(secondArc, ellipArc);
                bool retVal = EllipticalArcLineExtension(ellipArc, tempLine, extremeOfSecondEty, extremeOfFirstEty);

                // Copy the temporary line back to polyline
                startPoint.X = tempLine.StartPoint.X;
                startPoint.Y = tempLine.StartPoint.Y;
                endPoint.X = tempLine.EndPoint.X;
                endPoint.Y = tempLine.EndPoint.Y;
                //Copy the start and end params
                secondArc.StartParam = ellipArc.StartParam;
                secondArc.EndParam = ellipArc.EndParam;
                return retVal;
            }

            /// <summary>
            /// Collects, as ellipse angles, the points where the segment from the line's start to
            /// its end (t from 0 to 1) crosses the arc's ellipse. The work is done on clones turned
            /// by minus the major-axis angle, so the given entities are not changed. Each root t is
            /// mapped to a parameter theta on the rotated clone and passed to AddThetaToThetaList
            /// only when AngleOnOrInsideRange reports false for it against the arc's start and
            /// sweep.
            /// </summary>
            private static void EllipticalArcLineIntersection(LORDERIAEllipse ellipticalArc, LORDERIALine line, ArrayList thetaList)
            {
                // This zero tolerance is handed to AddThetaToThetaList's check against the arc's
                // end angles. The range check itself uses 1e-6.
                float theTolerance = 0F;
                LORDERIALine concLine = (LORDERIALine)line.Clone();
                double sineAngle = Math.Atan2(ellipticalArc.EndMajorPoint.Y, ellipticalArc.EndMajorPoint.X);
                // The sweep is measured on the unrotated arc and later paired with the rotated
                // clone's StartParam.
                double sweepAngle = CalculateSweepAngle(ellipticalArc);
                double sineAngleDegree = sineAngle * 180.0 / Math.PI;

                // rotate along center to align elliptical line with X axis
                concLine.SetNewAngle(-sineAngleDegree);

                LORDERIAEllipse concArc = (LORDERIAEllipse)ellipticalArc.Clone();
                concArc.SetNewAngle(-sineAngleDegree);

                // Calculate M, N

                double m = Math.Sqrt((concArc.EndMajorPoint.X * concArc.EndMajorPoint.X) + (concArc.EndMajorPoint.Y * concArc.EndMajorPoint.Y));
                double n = concArc.RatioMinorMajor * m;

                double dx = concLine.EndPoint.X - concLine.StartPoint.X;
                double dy = concLine.EndPoint.Y - concLine.StartPoint.Y;
                double x0xc = concLine.StartPoint.X - concArc.CenterPoint.X;
                double y0yc = concLine.StartPoint.Y - concArc.CenterPoint.Y;

                // Putting the line point (x0 + t·dx, y0 + t·dy), measured from the centre, into
                // n²x² + m²y² = m²n² gives this quadratic in t. Its t², t and constant
                // coefficients are listed highest power first.
                double tSquaredCoeff = n * n * dx * dx + m * m * dy * dy;

                double tCoeff = (n * n * 2 * dx * x0xc) + (m * m * 2 * dy * y0yc);

                double constantTerm = (n * n * x0xc * x0xc) + (m * m * y0yc * y0yc) - (m * m * n * n);
                double[] coeff = { tSquaredCoeff, tCoeff, constantTerm };
                double[] tempT = new double[2];
                double[] errorStatus = new double[2];

                // Both coefficients are zero only when the line has no length; no root is then
                // sought and the list is left as it was.
                if (tSquaredCoeff != 0 || tCoeff != 0)
                {
                    // Discriminant is zero then one root otherwise two roots
                    FindRoot(coeff, 2, out tempT, out errorStatus);
                    // Get the candidate value from two roots
                    for (int i = 0; i < 2; i++)
                    {
                        if (errorStatus[i] == 0)
                        {
                            double t = tempT[i];
                            // Line intersects with ellipse must between start and end point
                            if (t >= 0 && t <= 1)
                            {
                                // Dividing the offset from the centre by the semi-axes gives the
                                // cosine and sine of the ellipse parameter, and Atan2 returns
                                // theta in (−π, π]. Example: with m = 2, n = 1 and an offset of
                                // (0, 1), theta is π/2.
                                double cosOfSineAngle = (t * dx + x0xc) / m;
                                double sinOfSineAngle = (t * dy + y0yc) / n;

                                double theta = Math.Atan2(sinOfSineAngle, cosOfSineAngle);
                                if (!AngleOnOrInsideRange(theta, concArc.StartParam, sweepAngle, 0.000001F))
                                {
                                    AddThetaToThetaList(theta, thetaList, concArc.StartParam, sweepAngle, theTolerance);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Finds line parameters t, not angles, at which the infinite line through the line's
            /// start and end meets the arc's ellipse, and passes each root to
            /// UpdateTListOfLineExtendToByArc. Here t = 0 is the start point and t = 1 the end
            /// point, so values outside 0..1 lie on an extension. Both entities are cloned and
            /// turned by minus the major-axis angle so the ellipse's axes run along X and Y, which
            /// the implicit equation below assumes.
            /// </summary>
            private static void LineEllipticArcIntersection(LORDERIALine line, LORDERIAEllipse ellipticArc, ArrayList tList)
            {
                LORDERIALine concLine = (LORDERIALine)line.Clone();
                double sineAngle = Math.Atan2(ellipticArc.EndMajorPoint.Y, ellipticArc.EndMajorPoint.X);
                double sineAngleDegree = sineAngle * 180.0 / Math.PI;

                // rotate along center to align elliptical line with X axis
                concLine.SetNewAngle(-sineAngleDegree);

                LORDERIAEllipse concArc = (LORDERIAEllipse)ellipticArc.Clone();
                concArc.SetNewAngle(-sineAngleDegree);

                // Calculate M, N
                double a = Math.Sqrt(ellipticArc.EndMajorPoint.X * ellipticArc.EndMajorPoint.X + ellipticArc.EndMajorPoint.Y * ellipticArc.EndMajorPoint.Y);
                double b = concArc.RatioMinorMajor * a;
                LORDERIAPointEx center = (LORDERIAPointEx)concArc.CenterPoint.Clone();

                // temp1 to temp7 expand b²(x0 + t·dx)² + a²(y0 + t·dy)² = a²b², where (x0, y0) is
                // the start point measured from the centre. The t² coefficient is temp1 + temp2,
                // the t coefficient is temp3 + temp4, and the constant is temp6 + temp7 − temp5.
                double temp1 = Math.Pow((a * (concLine.EndPoint.Y - concLine.StartPoint.Y)), 2);
                double temp2 = Math.Pow((b * (concLine.EndPoint.X - concLine.StartPoint.X)), 2);
                double temp3 = 2 * Math.Pow(a, 2) * (concLine.EndPoint.Y - concLine.StartPoint.Y) * (concLine.StartPoint.Y - center.Y);
                double temp4 = 2 * Math.Pow(b, 2) * (concLine.EndPoint.X - concLine.StartPoint.X) * (concLine.StartPoint.X - center.X);
                double temp5 = Math.Pow(b, 2) * Math.Pow(a, 2);
                double temp6 = Math.Pow(b * (concLine.StartPoint.X - center.X), 2);
                double temp7 = Math.Pow(a * (concLine.StartPoint.Y - center.Y), 2);
                double tSquaredCoeff = temp1 + temp2;
                double tCoeff = temp3 + temp4;
                double constantTerm = temp6 + temp7 - temp5;
                double[] coeff = { tSquaredCoeff, tCoeff, constantTerm };
                double[] tempT = new double[2];
                double[] errorStatus = new double[2];
                // Both coefficients are zero only when the rotated line has no length, so the
                // solver is skipped then.
                if (tSquaredCoeff != 0 || tCoeff != 0)
                {
                    // Discriminant is zero then one root otherwise two roots
                    FindRoot(coeff, 2, out tempT, out errorStatus);
                }
                // Each entry with an errorStatus of zero is treated as a root, checked against the
                // arc and added through AddtToTList.
                for (int i = 0; i < 2; i++)
                {
                    if (errorStatus[i] == 0)
                    {
                        float t = (float)tempT[i];
                        UpdateTListOfLineExtendToByArc(tList, concLine, concArc, t);
                    }
                }
            }

            /// <summary>
            /// Keeps a root t only when the angle it maps to gets a false result from
            /// AngleOnOrInsideRange on the boundary arc. The point at t on extendLine, measured
            /// from the centre and divided by the semi-axes, gives the cosine and sine of the
            /// ellipse parameter. The formula assumes the arc's major axis already lies along X, as
            /// it does on the rotated clones from LineEllipticArcIntersection.
            /// </summary>
            private static void UpdateTListOfLineExtendToByArc(ArrayList tList, LORDERIALine extendLine, LORDERIAEllipse boundaryArc, double t)
            {
                // Get M, N axis of boundary 
                double m = Math.Sqrt(boundaryArc.EndMajorPoint.X * boundaryArc.EndMajorPoint.X + boundaryArc.EndMajorPoint.Y * boundaryArc.EndMajorPoint.Y);
                double n = boundaryArc.RatioMinorMajor * m;
                // Center point
                LORDERIAPointEx cp = boundaryArc.CenterPoint;
                // sweep angle of arc
                double sweepAngle = CalculateSweepAngle(boundaryArc);

                // Calculate the theta
                double cosTheta = (t * (extendLine.EndPoint.X - extendLine.StartPoint.X) + (extendLine.StartPoint.X - cp.X)) / m;
                double sinTheta = (t * (extendLine.EndPoint.Y - extendLine.StartPoint.Y) + (extendLine.StartPoint.Y - cp.Y)) / n;
                double theta = Math.Atan2(sinTheta, cosTheta);

                // Check if the candidate value is on the boundary arc
                if (!AngleOnOrInsideRange(theta, boundaryArc.StartParam, sweepAngle, 0.000001F))
                {
                    AddtToTList(t, tList);
                }

            }

            /// <summary>
            /// Adds t unless an equal value is already present or t lies within 1e-6 of 0 or 1, the
            /// line's current end points. Example: t = 1.0000004 is dropped and t = 1.3 is added.
            /// </summary>
            private static void AddtToTList(double t, ArrayList tList)
            {
                float theTolerance = 0.000001F;
                // ArrayList.IndexOf compares with Equals on the boxed double, so only exactly
                // equal values count as duplicates.
                int index = tList.IndexOf(t);
                if (index < 0 && !FloatEq(t, 0.0, theTolerance) && !FloatEq(t, 1.0, theTolerance))
                {
                    tList.Add(t);
                }
            }

            /// <summary>
            /// Extends one end of the line to the arc's ellipse and moves the chosen end of the arc
            /// to the same point. extremeOffistEty picks the arc parameter to replace, and
            /// extremeOfSecondEty picks the line end that moves. The list filled here holds line
            /// parameters t. Returns false and leaves both entities untouched when no crossing lies
            /// beyond the chosen line end.
            /// </summary>
            public static bool EllipticalArcLineExtension(LORDERIAEllipse ellipArc, LORDERIALine line,
                Extreme extremeOffistEty, Extreme extremeOfSecondEty)
            {
                bool retVal = false;
                ArrayList thetaList = new ArrayList();
                double x = 0.0;
                double y = 0.0;
                LineEllipticArcIntersection(line, ellipArc, thetaList);
                if (thetaList.Count > 0)
                {
                    if (extremeOfSecondEty == Extreme.START)
                    {
                        // 1.0 is the "not found" marker; every candidate accepted below is at most
                        // 0, so none can equal 1.0.
                        double theta = 1.0;
                        // Check which one is extrapolation, find the maximum negative theta
                        for (int i = 0; i < thetaList.Count; i++)
                        {
                            double t = (double)thetaList[i];
                            // Only a t at or before the start can extend the start, and the
                            // largest such t is the crossing nearest behind the start point.
                            // Example: from candidates −2.5, −0.4 and 1.7 the start branch picks
                            // −0.4.
                            if (t <= 0)
                            {
                                if (theta == 1.0)
                                {
                                    theta = t;
                                }
                                else
                                {
                                    if (t > theta)
                                    {
                                        theta = t;
                                    }
                                }
                            }
                        }
                        if (theta != 1.0)
                        {
                            retVal = true;
                            // The new end point is interpolated along the original direction. With
                            // start (0,0), end (1,0) and t = −0.4 it becomes (−0.4, 0).
                            x = theta * (line.EndPoint.X - line.StartPoint.X) + line.StartPoint.X;
                            y = theta * (line.EndPoint.Y - line.StartPoint.Y) + line.StartPoint.Y;
                            line.StartPoint.X = x;
                            line.StartPoint.Y = y;
                        }
                    }
                    else
                    {
                        // −1 is the "not found" marker here because accepted candidates are at
                        // least 1. The smallest t ≥ 1 is the crossing nearest beyond the end
                        // point, which is 1.7 in the example list above.
                        double t1 = -1;
                        // Check which one is extrapolation, find the minimum theta
                        for (int i = 0; i < thetaList.Count; i++)
                        {
                            double t = (double)thetaList[i];
                            if (t >= 1)
                            {
                                if (t1 == -1)
                                {
                                    t1 = t;
                                }
                                else
                                {
                                    if (t < t1)
                                    {
                                        t1 = t;
                                    }
                                }
                            }
                        }
                        if (t1 != -1)
                        {
                            retVal = true;
                            // StartPoint has not been changed on this path, so the interpolation
                            // uses the original segment.
                            x = t1 * (line.EndPoint.X - line.StartPoint.X) + line.StartPoint.X;
                            y = t1 * (line.EndPoint.Y - line.StartPoint.Y) + line.StartPoint.Y;
                            line.EndPoint.X = x;
                            line.EndPoint.Y = y;
                        }
                    }//end else
                }// end if
                // x and y hold the new line end, which lies on the ellipse. Its ellipse parameter
                // becomes the arc's new start or end, so the two entities meet at that point.
                if (retVal)
                {
                    // Check which end to extend
                    double theta = AngleOfPointOnEllipse(x, y, ellipArc);
                    if (extremeOffistEty == Extreme.START)
                    {
                        ellipArc.StartParam = theta;
                    }
                    else
                    {
                        ellipArc.EndParam = theta;
                    }
                }
                return retVal;
            }

            /// <summary>
            /// Inverts PointOnEllipseOfGivenAngle: it subtracts the centre, turns the offset by
            /// minus the major-axis angle and divides by the semi-axes to get the cosine and sine
            /// of the parameter, then returns their Atan2 in (−π, π]. Example: centre (0,0),
            /// EndMajorPoint (2,0), ratio 0.5 and point (0,1) give cosine 0 and sine 1, so π/2.
            /// </summary>
            private static double AngleOfPointOnEllipse(double x, double y, LORDERIAEllipse ellipArc)
            {
                double sineAngle = Math.Atan2(ellipArc.EndMajorPoint.Y, ellipArc.EndMajorPoint.X);
                double majorRad = Math.Sqrt(ellipArc.EndMajorPoint.X * ellipArc.EndMajorPoint.X + ellipArc.EndMajorPoint.Y * ellipArc.EndMajorPoint.Y);
                double minorRadius = ellipArc.RatioMinorMajor * majorRad;

                double centerX = ellipArc.CenterPoint.X;
                double centerY = ellipArc.CenterPoint.Y;

                double cosOfSineAngle = Math.Cos(sineAngle);
                double sinOfSineAngle = Math.Sin(sineAngle);

                // Rotate with center of ellipse as ref point to align ellipse with X axix, M is in the direction X and N in the Y
                double cosTheta = (x * cosOfSineAngle + y * sinOfSineAngle - centerX * cosOfSineAngle - centerY * sinOfSineAngle) / majorRad;
                double sinTheta = (centerX * sinOfSineAngle - centerY * cosOfSineAngle - x * sinOfSineAngle + y * cosOfSineAngle) / minorRadius;
                //Calculate theta , no need to do for separate quadrant, atan2 returns the -PI to PI
                return Math.Atan2(sinTheta, cosTheta);

            }

            /// <summary>
            /// Evaluates the rotated parametric form: the point (a·cosθ, b·sinθ) in the ellipse's
            /// own axes is turned by the major-axis angle and moved to the centre. Example: centre
            /// (0,0), EndMajorPoint (2,0), ratio 0.5 and angle π/2 give (0, 1).
            /// </summary>
            private static LORDERIAPointEx PointOnEllipseOfGivenAngle(double angle, LORDERIAEllipse ellipArc)
            {
                double sineAngle = Math.Atan2(ellipArc.EndMajorPoint.Y, ellipArc.EndMajorPoint.X);
                double majorRad = Math.Sqrt(ellipArc.EndMajorPoint.X * ellipArc.EndMajorPoint.X + ellipArc.EndMajorPoint.Y * ellipArc.EndMajorPoint.Y);
                double minorRadius = ellipArc.RatioMinorMajor * majorRad;

                double centerX = ellipArc.CenterPoint.X;
                double centerY = ellipArc.CenterPoint.Y;

                double cosOfSineAngle = Math.Cos(sineAngle);
                double sinOfSineAngle = Math.Sin(sineAngle);
                // c = c + a*cos(theta)*Cos(alpha) - b*sin(theta)*sin(alpha)
                // d = c + a*cos(theta)*Sin(alpha) + b*sin(theta)*cos (alpha)

                double cosTheta = Math.Cos(angle);
                double sinTheta = Math.Sin(angle);
                // Calculate on the origin which CenterX, centerY are on the same line
                // a = majorRad, b = minorRadius
                double x = centerX + majorRad * cosOfSineAngle * cosTheta - minorRadius * sinOfSineAngle * sinTheta;
                double y = centerY + majorRad * sinOfSineAngle * cosTheta + minorRadius * cosOfSineAngle * sinTheta;
                return new LORDERIAPointEx(x, y);
            }

            /// <summary>
            /// Extends ellipArc1's chosen end to the nearest crossing with ellipArc2's ellipse,
            /// then moves ellipArc2's chosen end to the same point. For START, each candidate is
            /// shifted by whole turns to the largest value not above StartParam and the largest
            /// result is taken. For END, candidates are shifted to at least StartParam + sweep and
            /// the smallest is taken. Example: StartParam 1, sweep 2 and candidates 0.5 and 4 give
            /// 0.5 for START and 4 for END.
            /// </summary>
            public static bool ArcArcExtension(LORDERIAEllipse ellipArc1, LORDERIAEllipse ellipArc2, Extreme extremeOffistEty, Extreme extremeOfSecondEty)
            {
                bool retVal = false;
                ArrayList thetaList = new ArrayList();
                double sweepAngle = CalculateSweepAngle(ellipArc1);
                double extendAngle = 0.0;
                ArcArcIntersection(ellipArc1, ellipArc2, thetaList);
                if (thetaList.Count > 0)
                {
                    if (extremeOffistEty == Extreme.START)
                    {
                        // Create a list where jump 2PI of angle which is less than start theta of ellipArc1
                        ArrayList tList = CreateThetaListLessThanGivenValue(thetaList, ellipArc1.StartParam);
                        // Sort , pick the largest value
                        tList.Sort();
                        extendAngle = (double)tList[tList.Count - 1];
                        ellipArc1.StartParam = extendAngle;
                    }
                    else
                    {
                        // Create a list where jump 2PI of angle which is greater than endTheta of ellipArc1
                        ArrayList tList = CreateThetaListGreaterThanGivenValue(thetaList, ellipArc1.StartParam + sweepAngle);
                        // Sort , pick the smallest value
                        tList.Sort();
                        extendAngle = (double)tList[0];
                        ellipArc1.EndParam = extendAngle;

                    }
                    retVal = true;
                }
                if (retVal)
                {
                    // The new end of ellipArc1 is turned into a point and then into ellipArc2's
                    // own parameter, because the two ellipses have different parameters for the
                    // same point.
                    LORDERIAPointEx p = PointOnEllipseOfGivenAngle(extendAngle, ellipArc1);
                    extendAngle = AngleOfPointOnEllipse(p.X, p.Y, ellipArc2);
                    if (extremeOfSecondEty == Extreme.START)
                    {
                        ellipArc2.StartParam = extendAngle;
                    }
                    else
                    {
                        ellipArc2.EndParam = extendAngle;
                    }
                }
                return retVal;
            }

            /// <summary>
            /// Returns the forward span from StartParam to EndParam in [0, 2π) by moving EndParam
            /// by whole turns into [StartParam, StartParam + 2π). Example: start 5.5 and end 0.5
            /// give 0.5 + 2π − 5.5 ≈ 1.283; equal start and end give 0.
            /// </summary>
            private static double CalculateSweepAngle(LORDERIAEllipse ellipArc)
            {
                double temp = CreateThetaGreaterThanGivenValue(ellipArc.EndParam, ellipArc.StartParam);
                return (temp - ellipArc.StartParam);
            }

            /// <summary>
            /// Shifts theta by whole turns into (maximumTheta − 2π, maximumTheta]. The first loop
            /// lifts theta to at least the bound and the second steps it back down, so inputs from
            /// either side end in the same window. Example: theta 7 with maximum 1 gives about
            /// 0.717.
            /// </summary>
            public static double CreateThetaLessThanGivenValue(double theta, double maximumTheta)
            {
                while (theta < maximumTheta)
                {
                    // The step is 2π rounded to single precision rather than Math.PI's double
                    // value.
                    theta += 2.0F * (float)Math.PI;
                }
                while (theta > maximumTheta)
                {
                    theta -= 2.0F * (float)Math.PI;
                }
                return theta;
            }

            /// <summary>
            /// Mirrors CreateThetaLessThanGivenValue by shifting theta by whole turns into
            /// [minimumTheta, minimumTheta + 2π). Example: theta 0.5 with minimum 5.5 gives about
            /// 6.783.
            /// </summary>
            public static double CreateThetaGreaterThanGivenValue(double theta, double minimumTheta)
            {
                while (theta > minimumTheta)
                {
                    theta -= 2.0F * (float)Math.PI;
                }
                while (theta < minimumTheta)
                {
                    theta += 2.0F * (float)Math.PI;
                }
                return theta;
            }

            /// <summary>
            /// Applies the CreateThetaLessThanGivenValue shift to every entry and returns the
            /// results in a new list in the same order. Entries must be boxed doubles, and the
            /// input list is not changed.
            /// </summary>
            public static ArrayList CreateThetaListLessThanGivenValue(ArrayList thetaList, double maximumTheta)
            {
                ArrayList retList = new ArrayList();
                for (int i = 0; i < thetaList.Count; i++)
                {
                    double theta = (double)thetaList[i];
                    while (theta < maximumTheta)
                    {
                        theta += 2.0F * (float)Math.PI;
                    }
                    while (theta > maximumTheta)
                    {
                        theta -= 2.0F * (float)Math.PI;
                    }
                    retList.Add(theta);
                }
                return retList;
            }

            /// <summary>
            /// Applies the CreateThetaGreaterThanGivenValue shift to every entry, moving each into
            /// [minimumTheta, minimumTheta + 2π), and returns them in a new list.
            /// </summary>
            public static ArrayList CreateThetaListGreaterThanGivenValue(ArrayList thetaList, double minimumTheta)
            {
                ArrayList retList = new ArrayList();
                for (int i = 0; i < thetaList.Count; i++)
                {
                    double theta = (double)thetaList[i];
                    while (theta > minimumTheta)
                    {
                        theta -= 2.0F * (float)Math.PI;
                    }
                    while (theta < minimumTheta)
                    {
                        theta += 2.0F * (float)Math.PI;
                    }
                    retList.Add(theta);
                }
                return retList;
            }

            /// <summary>
            /// Turns point about refPoint by angle radians, counter-clockwise when Y points up, and
            /// writes the result into point; refPoint is only read. The terms expand refPoint +
            /// R·(point − refPoint). Example: point (2,1) turned about (1,1) by π/2 becomes (1,2).
            /// </summary>
            public static void Rotate(double angle, LORDERIAPointEx point, LORDERIAPointEx refPoint)
            {
                double cosOfAngle = Math.Cos(angle);
                double sinOfAngle = Math.Sin(angle);
                // save the values, as later on we have to use them
                double savedValueX = point.X;
                double saveValueY = point.Y;
                point.X = savedValueX * cosOfAngle - saveValueY * sinOfAngle + refPoint.X * (1.0 - cosOfAngle) + refPoint.Y * sinOfAngle;
                point.Y = saveValueY * cosOfAngle + savedValueX * sinOfAngle + refPoint.Y * (1.0 - cosOfAngle) - refPoint.X * sinOfAngle;
            }

            /// <summary>
            /// Translates point in place by (dx, dy).
            /// </summary>
            public static void Move(LORDERIAPointEx point, double dx, double dy)
            {
                point.X = point.X + dx;
                point.Y = point.Y + dy;
            }
            /// <summary>
            /// Collects parameters on ellipArc1 at which its ellipse crosses ellipArc2's ellipse,
            /// measured on a copy turned so arc1's major axis lies along X. A point of arc1,
            /// written as the offset (m + a·cosθ, n + b·sinθ) from arc2's centre, is put into
            /// arc2's rotated implicit equation o·X² + p·Y² + l·X·Y = k. The tan(θ/2) substitution
            /// turns that into a quartic. Each root is confirmed by mapping the point onto arc2 and
            /// comparing coordinates.
            /// </summary>
            private static void ArcArcIntersection(LORDERIAEllipse ellipArc1, LORDERIAEllipse ellipArc2, ArrayList thetaList)
            {
                // c = c + a*cos(theta)*cos(alpha) - b*sin(theta)*sin(alpha)
                // d = d + a*cos(theta)*sin(alpha) + b*sin(theta)*cos(alpha)

                // to make the following calculation simple, rotate both arcs so ellipArc1 is aligned with the X axis
                float theTolerance = 0.000001F;
                LORDERIAEllipse newEllipArc1 = (LORDERIAEllipse)ellipArc1.Clone();
                double angle = Math.Atan2(ellipArc1.EndMajorPoint.Y, ellipArc1.EndMajorPoint.X);
                double angleDegree = angle * 180.0 / Math.PI;
                newEllipArc1.SetNewAngle(-angleDegree);

                LORDERIAEllipse newEllipArc2 = (LORDERIAEllipse)ellipArc2.Clone();
                newEllipArc2.SetNewAngle(-angleDegree);

                double aRad = Math.Sqrt(newEllipArc1.EndMajorPoint.X * newEllipArc1.EndMajorPoint.X + newEllipArc1.EndMajorPoint.Y * newEllipArc1.EndMajorPoint.Y);
                double bRad = newEllipArc1.RatioMinorMajor * aRad;
                double cRad = Math.Sqrt(newEllipArc2.EndMajorPoint.X * newEllipArc2.EndMajorPoint.X + newEllipArc2.EndMajorPoint.Y * newEllipArc2.EndMajorPoint.Y);
                double dRad = newEllipArc2.RatioMinorMajor * cRad;

                double alpha = Math.Atan2(newEllipArc2.EndMajorPoint.Y, newEllipArc2.EndMajorPoint.X);

                double cosOfAlpha = Math.Cos(alpha);
                double sinOfAlpha = Math.Sin(alpha);

                double centerX1 = newEllipArc1.CenterPoint.X;
                double centerY1 = newEllipArc1.CenterPoint.Y;
                double centerX2 = newEllipArc2.CenterPoint.X;
                double centerY2 = newEllipArc2.CenterPoint.Y;

                // The (cos²α + sin²α) factors equal 1, so k is c²d². o, p and l are the X², Y² and
                // X·Y coefficients of arc2's ellipse turned by alpha and scaled by c²d².
                double k = cRad * cRad * dRad * dRad * (cosOfAlpha * cosOfAlpha + sinOfAlpha * sinOfAlpha) * (cosOfAlpha * cosOfAlpha + sinOfAlpha * sinOfAlpha);
                double l = 2 * (cosOfAlpha) * (sinOfAlpha) * (dRad * dRad - cRad * cRad);
                double m = centerX1 - centerX2;
                double n = centerY1 - centerY2;
                double o = (dRad * dRad * cosOfAlpha * cosOfAlpha) + (cRad * cRad * sinOfAlpha * sinOfAlpha);
                double p = (dRad * dRad * sinOfAlpha * sinOfAlpha) + (cRad * cRad * cosOfAlpha * cosOfAlpha);
                // q, r, s, t, u and v are the coefficients of cos²θ, sin²θ, cosθ, sinθ, cosθ·sinθ
                // and the constant term after putting X = m + a·cosθ and Y = n + b·sinθ. Here t is
                // a coefficient, not a line parameter.
                double q = o * aRad * aRad;
                double r = p * bRad * bRad;
                double s = 2 * m * o * aRad + l * n * aRad;
                double t = 2 * n * p * bRad + l * m * bRad;
                double u = l * aRad * bRad;
                double v = o * m * m + p * n * n + l * m * n - k;
                // With T = tan(θ/2), cosθ = (1 − T²)/(1 + T²) and sinθ = 2T/(1 + T²). Multiplying
                // through by (1 + T²)² gives temp1·T⁴ + temp2·T³ + temp3·T² + temp4·T + temp5 = 0,
                // so coeff lists the powers from highest to lowest.
                double temp1 = q + v - s;
                double temp2 = 2 * t - 2 * u;
                double temp3 = 4 * r + 2 * v - 2 * q;
                double temp4 = 2 * t + 2 * u;
                double temp5 = q + v + s;
                double[] coeff = { temp1, temp2, temp3, temp4, temp5 };
                double[] tanOfHalfThetaArr = new double[4];
                double[] errorStatusArr = new double[4];

                double sweepAngle1 = CalculateSweepAngle(newEllipArc1);
                double sweepAngle2 = CalculateSweepAngle(newEllipArc2);

                // No roots are sought when every non-constant coefficient is zero.
                if (temp1 != 0 || temp2 != 0 || temp3 != 0 || temp4 != 0)
                {
                    FindRoot(coeff, 4, out tanOfHalfThetaArr, out errorStatusArr);
                    for (int i = 0; i < 4; i++)
                    {
                        if (errorStatusArr[i] == 0)
                        {
                            double theta1, theta2;
                            double tanOfHalfTheta = tanOfHalfThetaArr[i];
                            // 2·atan(T) lies in (−π, π), and theta2 is the opposite angle, which
                            // is tried when theta1 fails the check below.
                            theta1 = 2 * Math.Atan(tanOfHalfTheta);
                            theta2 = theta1 + Math.PI;
                            theta1 = GetAngleInZeroTo2PI(theta1);
                            theta2 = GetAngleInZeroTo2PI(theta2);
                            // intersection points
                            LORDERIAPointEx interPointArc1 = new LORDERIAPointEx();
                            LORDERIAPointEx interPointArc2 = new LORDERIAPointEx();

                            double cosOfTheta = Math.Cos(theta1);
                            double sinOfTheta = Math.Sin(theta1);
                            // Maps the point onto arc2: the offset from arc2's centre is turned by
                            // minus alpha and divided by arc2's semi-axes, giving the cosine and
                            // sine of arc2's parameter. Mapping forward again reproduces the point
                            // only when it truly lies on arc2's ellipse.
                            double cosTheta2 = (dRad * cosOfAlpha * (m + aRad * cosOfTheta) + dRad * sinOfAlpha * (n + bRad * sinOfTheta)) / (dRad * cRad * (sinOfAlpha * sinOfAlpha + cosOfAlpha * cosOfAlpha));
                            double sinTheta2 = (-cRad * sinOfAlpha * (m + aRad * cosOfTheta) + cRad * cosOfAlpha * (n + bRad * sinOfTheta)) / (dRad * cRad * (sinOfAlpha * sinOfAlpha + cosOfAlpha * cosOfAlpha));
                            double theta2Value = Math.Atan2(sinTheta2, cosTheta2);
                            interPointArc1.X = centerX1 + aRad * Math.Cos(theta1);
                            interPointArc1.Y = centerY1 + bRad * Math.Sin(theta1);
                            interPointArc2.X = centerX2 + cRad * cosOfAlpha * cosTheta2 - dRad * sinOfAlpha * sinTheta2;
                            interPointArc2.Y = centerY2 + cRad * sinOfAlpha * cosTheta2 + dRad * cosOfAlpha * sinTheta2;

                            // Coordinates that match within 1e-6 confirm theta1 as a real crossing
                            // rather than a spurious root. A confirmed angle is passed on only
                            // when AngleOnOrInsideRange reports false for both arcs.
                            bool xEquals = FloatEq(interPointArc1.X, interPointArc2.X, theTolerance);
                            bool yEquals = FloatEq(interPointArc1.Y, interPointArc2.Y, theTolerance);

                            if (xEquals && yEquals)
                            {
                                if (!AngleOnOrInsideRange(theta1, newEllipArc1.StartParam, sweepAngle1, theTolerance) &&
                                    !AngleOnOrInsideRange(theta2Value, newEllipArc2.StartParam, sweepAngle2, theTolerance))
                                {
                                    AddThetaToThetaList(theta1, thetaList, newEllipArc1.StartParam, sweepAngle1, theTolerance);
                                }
                            }
                            else // search other solution
                            {
                                // When theta1 fails, the opposite angle theta2 goes through range
                                // checks and a coordinate comparison built the same way.
                                if (!AngleOnOrInsideRange(theta2, newEllipArc1.StartParam, sweepAngle1, theTolerance) &&
                                    !AngleOnOrInsideRange(theta2Value, newEllipArc2.StartParam, sweepAngle2, theTolerance))
                                {
                                    interPointArc1.X = centerX1 + aRad * Math.Cos(theta2);
                                    interPointArc1.Y = centerY1 + bRad * Math.Sin(theta2);
                                    cosTheta2 = (dRad * cosOfAlpha * (m + aRad * Math.Cos(theta2)) + dRad * sinOfAlpha * (n + bRad * Math.Sin(theta2))) / (dRad * cRad * (sinOfAlpha * sinOfAlpha + cosOfAlpha * cosOfAlpha));
                                    sinTheta2 = (-cRad * sinOfAlpha * (m + aRad * Math.Cos(theta2)) + cRad * cosOfAlpha * (n + bRad * Math.Sin(theta2))) / (dRad * cRad * (sinOfAlpha * sinOfAlpha + cosOfAlpha * cosOfAlpha));
                                    interPointArc2.X = centerX2 + cRad * cosOfAlpha * cosTheta2 - dRad * sinOfAlpha * sinTheta2;
                                    interPointArc2.Y = centerY2 + cRad * sinOfAlpha * cosTheta2 + dRad * cosOfAlpha * sinTheta2;

                                    xEquals = FloatEq(interPointArc1.X, interPointArc2.X, theTolerance);
                                    yEquals = FloatEq(interPointArc1.Y, interPointArc2.Y, theTolerance);

                                    if (xEquals && yEquals)
                                    {
                                        AddThetaToThetaList(theta2, thetaList, newEllipArc1.StartParam, sweepAngle1, theTolerance);
                                    }
                                }// end if
                            }// end else
                        }// end if
                    }// end for
                }
            }
            /// <summary>
            /// Adds theta unless an equal boxed double is already present, or AngleEq matches it
            /// within tolerance to the start angle or the end angle (start + sweep). As a result,
            /// the arc's current ends are never returned as extension targets.
            /// </summary>
            public static void AddThetaToThetaList(double theta, ArrayList thetaList, double startAngle, double sweepAngle, float tolerance)
            {
                int index = thetaList.IndexOf(theta);
                if (index < 0 && !AngleEq(theta, startAngle, tolerance) && !AngleEq(theta, startAngle + sweepAngle, tolerance))
                {
                    thetaList.Add(theta);
                }
            }

        }
    }
}
