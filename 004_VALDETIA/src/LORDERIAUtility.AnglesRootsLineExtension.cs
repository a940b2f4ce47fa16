/*
 * Provides geometric helpers for a DXF entity model: tolerance comparisons of numbers and angles,
 * angle normalising, polynomial root finding, reading entity end points, and extending line-like
 * ends until they meet. FindRoot sends degree two to the quadratic formula. For other degrees it
 * builds a companion matrix, balances it with BalancedMatrix, takes its eigenvalues with
 * FindEigenValues and sorts them by real part. The extension helpers reduce a polyline end to its
 * first or last segment and pass point objects to the point-based LineLineExtension, which writes
 * the intersection into those points. ReversePath flips an entity's traversal direction, and
 * AppendShapeToLWPolyline uses it before adding an entity to a LW polyline's entity list.
 */
using System;
using System.Collections;

namespace VALDETIA
{
    partial class DXFTools
    {
        /// <summary>
        /// summary description for LORDERIAUtility
        /// </summary>
        public partial class LORDERIAUtility
        {
            /// <summary>
            /// check if 2 angles are equal
            /// </summary>
            /// <param name="angle1"></param>
            /// <param name="angle2"></param>
            /// <param name="tolerance"></param>
            /// <returns></returns>
            public static bool AngleEq(double angle1, double angle2, float tolerance)
            {
                // A direct match within tolerance settles it at once. Otherwise angle1 is stepped
                // by whole turns toward angle2, and each new value is compared again. Example:
                // angle1 = 0.1 and angle2 = 0.1 + 2π fail the first test, then one step of +2π
                // brings them within tolerance, so the result is true.
                if (FloatEq(angle1, angle2, tolerance))
                {
                    return true;
                }
                else
                {
                    // The turn is built from a float-rounded π, so each step adds or removes a
                    // value slightly off the double 2π; the tolerance must cover that drift over
                    // many steps.
                    float datum = 2 * (float)Math.PI;
                    // The stepping direction depends on which angle is smaller. Each loop stops as
                    // soon as angle1 crosses angle2, so only multiples of 2π up to the crossing
                    // are tried.
                    if (angle1 < angle2)
                    {
                        while (angle1 < angle2)
                        {
                            angle1 += datum;
                            if (FloatEq(angle1, angle2, tolerance))
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        while (angle1 > angle2)
                        {
                            angle1 -= datum;
                            if (FloatEq(angle1, angle2, tolerance))
                            {
                                return true;
                            }
                        }
                    }
                }
                // Reached when no whole-turn shift lands within tolerance. Example: angle1 = 0,
                // angle2 = 1, tolerance 0.01: one step gives 6.28, which is past 1, so the loop
                // ends and false is returned.
                return false;
            }

            /// <summary>
            /// check if angle is in range (angle1 + angle2) or equal with end points
            /// </summary>
            /// <param name="theta"></param>
            /// <param name="startAngle"></param>
            /// <param name="sweepAngle"></param>
            /// <param name="tolerance"></param>
            /// <returns></returns>
            public static bool AngleOnOrInsideRange(double theta, double startAngle, double sweepAngle, float tolerance)
            {
                // The sign of sweepAngle selects the test: zero checks only the start point,
                // positive sweeps counter-clockwise from startAngle, and negative sweeps
                // clockwise.
                float datum = 2 * (float)Math.PI;
                if (sweepAngle == 0) // expect only a point on start point
                {
                    // No whole-turn wrapping is done here, so theta = startAngle + 2π counts as
                    // outside even though it is the same direction.
                    return (((startAngle - tolerance <= theta) && (startAngle + tolerance >= theta)) ? true : false);
                }
                else if (sweepAngle > 0) // expect counter clock wise (CCW) sense
                {
                    // These two loops shift theta by whole turns into the window [startAngle -
                    // tolerance, startAngle - tolerance + 2π]. Only the upper bound then needs
                    // checking. Example: start 0, sweep π/2, tolerance 0.01, theta 7.0: 7.0 >
                    // 6.273, so it becomes 0.717, and 0.717 <= 1.581 returns true.
                    while (theta > (startAngle - tolerance + datum))
                    {
                        theta -= datum;
                    }
                    while (theta < (startAngle - tolerance))
                    {
                        theta += datum;
                    }
                    return theta <= (startAngle + sweepAngle + tolerance);
                }
                else // expect clockwise (CW) sense 
                {
                    // This is the mirror of the CCW case. theta is moved into [startAngle +
                    // tolerance - 2π, startAngle + tolerance], and only the lower bound start +
                    // sweep - tolerance is tested. Example: start 0, sweep -π/2, theta -1 needs no
                    // shift, and -1 >= -1.581 is true.
                    while (theta < (startAngle + tolerance - datum))
                    {
                        theta += datum;
                    }
                    while (theta > (startAngle + tolerance))
                    {
                        theta -= datum;
                    }
                    return theta >= (startAngle + sweepAngle - tolerance);
                }
            }

            /// <summary>
            /// find approximately equal
            /// </summary>
            /// <param name="value1"></param>
            /// <param name="value2"></param>
            /// <param name="tolerance"></param>
            /// <returns></returns>
            public static bool FloatEq(double value1, double value2, double tolerance)
            {
                // The product expands to d² - tolerance², where d = value1 - value2. It is
                // non-positive exactly when |d| <= |tolerance|, so the sign of tolerance does not
                // matter. Example: 1.005 vs 1 with tolerance 0.01 gives (-0.005)(0.015) < 0, so
                // the result is true.
                return (((value1 - value2 - tolerance) * (value1 - value2 + tolerance) <= 0) ? true : false);
            }

            /// <summary>
            /// Negative angles get float-rounded turns added until they are non-negative. The
            /// remainder by the double 2π then folds large positive values back, and the result is
            /// rounded to float precision. Example: -0.5 becomes about 5.7832.
            /// </summary>
            public static double GetAngleInZeroTo2PI(double angle)
            {
                while (angle < 0)
                {
                    angle += 2 * (float)Math.PI;
                }
                return (float)(angle % (2 * Math.PI));
            }

            /// <summary>
            /// Coefficients come highest power first, with degree + 1 entries. The out arrays hold
            /// one root per entry as real and imaginary parts. A root that the eigenvalue search
            /// fails to resolve comes back as NaN.
            /// </summary>
            public static void FindRoot(double[] coefficientArray, int degree, out double[] realPart, out double[] imaginaryPart)
            {
                // These arrays are used by the eigenvalue path. The degree-two helper replaces
                // them with its own new arrays.
                realPart = new double[degree];
                imaginaryPart = new double[degree];

                // The quadratic is solved in closed form, and its two roots are returned unsorted.
                if (degree == 2)
                {
                    FindRootOfDegreeTwo(coefficientArray, degree, out realPart, out imaginaryPart);
                }
                else
                {
                    // The coefficient array is reversed in place, so the caller's array is left
                    // reversed. Afterwards index k holds the coefficient of x^k, and index degree
                    // holds the leading coefficient.
                    Array.Reverse(coefficientArray);
                    // The work matrix is a fixed 50 by 50, so degree must not exceed 50. Only the
                    // leading degree-by-degree block is used.
                    int NR = 50;
                    double[,] a = new double[NR, NR];
                    for (int j = 0; j < degree; ++j)
                    {
                        // The first row of the companion matrix holds the negated coefficients
                        // divided by the leading one, and the subdiagonal holds ones. Its
                        // eigenvalues are the polynomial's roots. Example: x³ - 6x² + 11x - 6
                        // gives first row [6, -11, 6], and the eigenvalues are 1, 2 and 3.
                        a[0, j] = -coefficientArray[degree - j - 1] / coefficientArray[degree];
                        for (int i = 1; i < degree; ++i)
                        {
                            a[i, j] = 0;
                        }
                        if (j != degree - 1)
                        {
                            // Ones go on the subdiagonal only. The last column has no row below it
                            // inside the block.
                            a[j + 1, j] = 1.0;
                        }
                    }
                    // Balancing runs first so that FindEigenValues works on rows and columns of
                    // similar size. It changes the matrix but not its eigenvalues.
                    BalancedMatrix(a, degree);
                    FindEigenValues(a, degree, realPart, imaginaryPart);

                    //sort the roots roots in the acending order
                    for (int i = 1; i < degree; ++i)
                    {
                        // Insertion sort by real part: each imaginary part moves together with its
                        // real part, and equal real parts keep the order the eigenvalue routine
                        // produced.
                        double tmpR = realPart[i];
                        double tmpI = imaginaryPart[i];
                        int j = i - 1;
                        while (j >= 0 && realPart[j] > tmpR)
                        {
                            realPart[j + 1] = realPart[j];
                            imaginaryPart[j + 1] = imaginaryPart[j];
                            --j;
                        }
                        realPart[j + 1] = tmpR;
                        imaginaryPart[j + 1] = tmpI;
                    }
                }

            }

            // it simply gets the end point
            public static void GetEndPoints(LORDERIAEntity entity, LORDERIAPointEx startPoint, LORDERIAPointEx endPoint)
            {
                // Writes into the caller's point objects rather than returning new ones. For
                // entity types with no case here, such as circles and full ellipses, both points
                // are left as they were.
                EN_EntityType enEntityType = entity.EntityType;
                switch (enEntityType)
                {
                    case EN_EntityType.LINE:
                        LORDERIALine line = (LORDERIALine)entity;
                        startPoint.X = line.StartPoint.X;
                        startPoint.Y = line.StartPoint.Y;
                        endPoint.X = line.EndPoint.X;
                        endPoint.Y = line.EndPoint.Y;
                        break;
                    case EN_EntityType.CIRCLE:
                    case EN_EntityType.ELLIPSE:
                        break;
                    case EN_EntityType.ARC:
                        LORDERIAArc arc = (LORDERIAArc)entity;
                        // The arc's parameters are used directly as radians on a circle about the
                        // centre, and Direction is not consulted. Example: centre (1, 1), radius
                        // 2, StartParam 0 gives start point (3, 1).
                        double radius = arc.Radius;
                        double theta = arc.StartParam;

                        double xCenter = arc.CenterPoint.X;
                        double yCenter = arc.CenterPoint.Y;
                        startPoint.X = (double)(radius * Math.Cos(theta) + xCenter);
                        startPoint.Y = (double)(radius * Math.Sin(theta) + yCenter);

                        theta = arc.EndParam;
                        endPoint.X = (double)(radius * Math.Cos(theta) + xCenter);
                        endPoint.Y = (double)(radius * Math.Sin(theta) + yCenter);
                        break;
                    case EN_EntityType.ELLIPTICALARC:
                        LORDERIAEllipse ellipseEty = (LORDERIAEllipse)entity;
                        FindExtreamsOfElipticalArc(ellipseEty, startPoint, endPoint);
                        break;
                    case EN_EntityType.LWPOLYLINE:
                    case EN_EntityType.POLYLINE:
                        // POLYLINE and LWPOLYLINE share one case label, so this test separates
                        // them again.
                        if (entity.EntityType == EN_EntityType.LWPOLYLINE)
                        {
                            // A LW polyline's ends are the start of its first sub-entity and the
                            // end of its last, found by recursion. The two scratch points receive
                            // the unused inner ends. The entity list must not be empty.
                            ETLLWPolyLine lwPolyEty = (ETLLWPolyLine)entity;
                            ArrayList alLWPoly = lwPolyEty.EntityList;
                            LORDERIAEntity firsrstEty = (LORDERIAEntity)alLWPoly[0];
                            LORDERIAEntity lastEty = (LORDERIAEntity)alLWPoly[alLWPoly.Count - 1];
                            LORDERIAPointEx lwPolyFStartPt = new LORDERIAPointEx();
                            LORDERIAPointEx lwPolyLEndPt = new LORDERIAPointEx();

                            LORDERIAUtility.GetEndPoints(firsrstEty, startPoint, lwPolyFStartPt);
                            LORDERIAUtility.GetEndPoints(lastEty, lwPolyLEndPt, endPoint);
                        }
                        else
                        {
                            LORDERIAPolyLine polyEty = (LORDERIAPolyLine)entity;
                            ArrayList alPoly = polyEty.VerticesAray;

                            // An old-style polyline's ends are simply its first and last vertex.
                            // At least one vertex is needed.
                            startPoint.X = ((LORDERIAVertex)alPoly[0]).Vertex.X;
                            startPoint.Y = ((LORDERIAVertex)alPoly[0]).Vertex.Y;
                            endPoint.X = ((LORDERIAVertex)alPoly[alPoly.Count - 1]).Vertex.X;
                            endPoint.Y = ((LORDERIAVertex)alPoly[alPoly.Count - 1]).Vertex.Y;
                        }
                        break;
                    case EN_EntityType.SPLINE:
                        LORDERIASpline splineEty = (LORDERIASpline)entity;
                        // A spline's ends are taken as its first and last control point, with the
                        // last index taken from NoOfControlPoints.
                        startPoint.X = (double)(splineEty.ControlPoints[0].X);
                        startPoint.Y = (double)(splineEty.ControlPoints[0].Y);
                        endPoint.X = (double)(splineEty.ControlPoints[splineEty.NoOfControlPoints - 1].X);
                        endPoint.Y = (double)(splineEty.ControlPoints[splineEty.NoOfControlPoints - 1].Y);
                        break;
                }
            }

            //************************ Differentials based procedures to extend 
            //******************************* start *******************************

            private static void FindRootOfDegreeTwo(double[] coefficientArray, int degree, out double[] realPart, out double[] imaginaryPart)
            {
                // Solves a·x² + b·x + c with a, b and c in array order. A zero a gives infinite or
                // NaN parts from double division rather than an exception.
                realPart = new double[degree];
                imaginaryPart = new double[degree];
                if (degree == 2)
                {
                    // find the discriminant
                    double a = coefficientArray[0];
                    double b = coefficientArray[1];
                    double c = coefficientArray[2];
                    double discr = b * b - 4 * a * c;

                    // A positive discriminant gives two real roots, with the '+' root stored
                    // first. Example: x² - 3x + 2 has discriminant 1 and yields 2 then 1.
                    if (discr > 0)
                    {
                        realPart[0] = (double)(-b + Math.Sqrt(discr)) / (2 * a);
                        realPart[1] = (double)(-b - Math.Sqrt(discr)) / (2 * a);
                        imaginaryPart[0] = 0; imaginaryPart[1] = 0;
                    }
                    else
                    {
                        // This branch also takes a zero discriminant, which gives a repeated real
                        // root with zero imaginary parts. A negative one gives a conjugate pair.
                        // Example: x² + 1 gives 0 + 1i and 0 - 1i.
                        discr = -discr;
                        realPart[0] = -b / (2 * a);
                        realPart[1] = -b / (2 * a);
                        imaginaryPart[0] = Math.Sqrt(discr) / (2 * a);
                        imaginaryPart[1] = (double)-Math.Sqrt(discr) / (2 * a);
                    }
                }
            }

            /// <summary>
            /// Finds every eigenvalue of an upper Hessenberg matrix by shifted QR iteration with
            /// double shifts, destroying the matrix in the process. wr receives the real parts and
            /// wi the imaginary parts, and a conjugate pair occupies adjacent slots.
            /// </summary>
            private static void FindEigenValues(double[,] hessMatrix, int degreeOfMat,
                                                double[] wr, double[] wi)
            {
                // anorm is a norm of the Hessenberg part, used as a fallback scale in the
                // negligibility test. dum accumulates every exceptional shift taken off the
                // diagonal, so that it can be added back to the eigenvalues.
                double anorm = 0.0, b = 0.0, dum = 0.0, f = 0.0, g = 0.0, p = 0.0;
                for (int i = 0; i < degreeOfMat; ++i)
                {
                    // Starting at i - 1 includes the subdiagonal entry and everything above it,
                    // which is the whole nonzero part of a Hessenberg matrix.
                    for (int j = Math.Max(i - 1, 0); j < degreeOfMat; ++j)
                    {
                        anorm += Math.Abs(hessMatrix[i, j]);
                    }
                }
                // nn is the 1-based size of the still unsolved leading block. Each pass peels one
                // or two eigenvalues off its bottom until nothing is left.
                for (int nn = degreeOfMat, its, l; (nn >= 1); )
                {
                    for (its = 0; ; )
                    {
                        // Scans upward for a subdiagonal entry that is negligible against its
                        // diagonal neighbours. An entry counts as negligible when adding it to s
                        // leaves s unchanged in floating point. After the increment below, l is
                        // the 1-based first row of the unreduced block.
                        for (l = nn - 1; l > 0; --l)
                        {
                            double s = Math.Abs(hessMatrix[l - 1, l - 1]) + Math.Abs(hessMatrix[l, l]);
                            if (s == 0.0)
                            {
                                s = anorm;
                            }
                            if ((Math.Abs(hessMatrix[l, l - 1]) + s) == s)
                            {
                                break;
                            }
                        }
                        ++l;
                        double t = hessMatrix[nn - 1, nn - 1];
                        // A 1×1 block has split off. Its diagonal plus the accumulated shift is a
                        // real eigenvalue.
                        if (l == nn)
                        {
                            wr[nn - 1] = t + dum;
                            wi[nn - 1] = 0.0;
                            --nn;
                        }
                        else
                        {
                            double x = hessMatrix[nn - 2, nn - 2];
                            double y = hessMatrix[nn - 1, nn - 2] * hessMatrix[nn - 2, nn - 1];
                            // A 2×2 block has split off, and its eigenvalues come from that
                            // block's characteristic quadratic, where b is the discriminant.
                            if (l == nn - 1)
                            {
                                f = 0.5 * (x - t);
                                b = f * f + y;
                                double z = Math.Sqrt(Math.Abs(b));
                                t += dum;
                                if (b >= 0.0)
                                {
                                    // z takes the sign of f so that f + z never cancels. The
                                    // second root is then t - y/z, from the product of the roots.
                                    // Example: block [[2, 1], [1, 2]] gives f = 0, b = 1, z = 1,
                                    // and eigenvalues 3 and 1.
                                    z = (f >= 0.0 ? Math.Abs(z) : -Math.Abs(z));
                                    z = f + z;
                                    wr[nn - 1] = wr[nn - 2] = t + z;
                                    if (z != 0.0)
                                    {
                                        wr[nn - 1] = t - y / z;
                                    }
                                    wi[nn - 2] = wi[nn - 1] = 0.0;
                                }
                                else
                                {
                                    // A negative discriminant gives a conjugate pair with real
                                    // part t + f. Example: block [[0, -1], [1, 0]] yields 0 + 1i
                                    // and 0 - 1i.
                                    wr[nn - 1] = t + f;
                                    wr[nn - 2] = t + f;
                                    wi[nn - 1] = z;
                                    wi[nn - 2] = -z;
                                }
                                nn -= 2;
                            }
                            else
                            {
                                // At 10 and 20 iterations an ad-hoc shift breaks possible cycling.
                                // At 30 iterations the search stops and the unresolved roots are
                                // reported as NaN.
                                if (its == 30)
                                {
                                    // Only the first nn entries, which are still unresolved, are
                                    // set to NaN. Eigenvalues already peeled off keep their
                                    // values.
                                    for (int i = 0; i < nn; ++i)
                                    {
                                        wr[i] = double.NaN;
                                        wi[i] = double.NaN;
                                    }
                                    return;
                                }
                                if (its == 10 || its == 20)
                                {
                                    // The exceptional shift subtracts the current corner value
                                    // from the active diagonal and records it in dum. It then
                                    // replaces x, t and y with values built from the last two
                                    // subdiagonal magnitudes. That needs nn >= 3, which holds here
                                    // because l < nn - 1.
                                    dum += t;
                                    for (int i = 0; i < nn; ++i)
                                    {
                                        hessMatrix[i, i] -= t;
                                    }
                                    double s = Math.Abs(hessMatrix[nn - 1, nn - 2]) + Math.Abs(hessMatrix[nn - 2, nn - 3]);
                                    t = x = 0.75 * s;
                                    y = -0.4375 * s * s;
                                }
                                ++its;
                                int m; double z;
                                // Searches upward for a starting row m where two consecutive small
                                // subdiagonals let the double-shift step begin. f, g and p are the
                                // first column of the shifted product, scaled by their own sum to
                                // avoid overflow.
                                for (m = nn - 3; m >= l - 1; --m)
                                {
                                    z = hessMatrix[m, m];
                                    double r = t - z;
                                    double s = x - z;
                                    f = (hessMatrix[m, m + 1]) + ((r * s - y) / (hessMatrix[m + 1, m]));
                                    g = hessMatrix[m + 1, m + 1] - z - r - s;
                                    p = hessMatrix[m + 2, m + 1];
                                    s = Math.Abs(f) + Math.Abs(g) + Math.Abs(p);
                                    f /= s; g /= s; p /= s;
                                    if (m == l - 1)
                                    {
                                        break;
                                    }
                                    double u = Math.Abs(hessMatrix[m, m - 1]) * (Math.Abs(g) + Math.Abs(p));
                                    double v = Math.Abs(f) * (Math.Abs(hessMatrix[m - 1, m - 1]) +
                                        Math.Abs(z) + Math.Abs(hessMatrix[m + 1, m + 1]));
                                    if (u + v == v)
                                    {
                                        break;
                                    }
                                }
                                // Clears the entries below the subdiagonal that the step's bulge
                                // will fill, so that stale values do not enter the reflections.
                                for (int i = m + 2; i < nn; ++i)
                                {
                                    hessMatrix[i, i - 2] = 0.0;
                                    if (i != m + 2)
                                    {
                                        hessMatrix[i, i - 3] = 0.0;
                                    }
                                }
                                // Chases the bulge down the block with Householder reflections of
                                // size three, or size two on the last row pair, restoring
                                // Hessenberg form.
                                for (int k = m; k < nn - 1; ++k)
                                {
                                    if (k != m)
                                    {
                                        f = hessMatrix[k, k - 1];
                                        g = hessMatrix[k + 1, k - 1];
                                        p = 0.0;
                                        if (k != nn - 2)
                                        {
                                            p = hessMatrix[k + 2, k - 1];
                                        }
                                        if ((x = Math.Abs(f) + Math.Abs(g) + Math.Abs(p)) != 0.0)
                                        {
                                            f /= x;
                                            g /= x;
                                            p /= x;
                                        }
                                    }
                                    double s;
                                    // s is the reflector norm carrying the sign of f. A zero norm
                                    // means the column is already reduced, so that step is
                                    // skipped.
                                    if ((s = Sign(Math.Sqrt(f * f + g * g + p * p), f)) != 0.0)
                                    {
                                        if (k == m)
                                        {
                                            if (l - 1 != m)
                                            {
                                                // At the first step the existing subdiagonal is only
                                                // negated, unless the step starts at the block's
                                                // first row, where that entry lies outside the
                                                // block.
                                                hessMatrix[k, k - 1] = -hessMatrix[k, k - 1];
                                            }
                                        }
                                        else
                                        {
                                            hessMatrix[k, k - 1] = -s * x;
                                        }
                                        f += s;
                                        x = f / s; y = g / s;
                                        z = p / s;
                                        g /= f;
                                        p /= f;
                                        // Applies the reflection to rows k to k + 2 across the
                                        // active columns.
                                        for (int j = k; j < nn; ++j)
                                        {
                                            f = hessMatrix[k, j] + g * hessMatrix[k + 1, j];
                                            if (k != nn - 2)
                                            {
                                                f += p * hessMatrix[k + 2, j];
                                                hessMatrix[k + 2, j] -= f * z;
                                            }
                                            hessMatrix[k + 1, j] -= f * y;
                                            hessMatrix[k, j] -= f * x;
                                        }
                                        // Applies the reflection to columns k to k + 2. Rows past
                                        // k + 3 are zero in Hessenberg form, so the row range
                                        // stops there.
                                        int mmin = (nn - 1 < (k + 3) ? nn - 1 : (k + 3));
                                        for (int i = l - 1; i <= mmin; ++i)
                                        {
                                            f = x * hessMatrix[i, k] + y * hessMatrix[i, k + 1];
                                            if (k != nn - 2)
                                            {
                                                f += z * hessMatrix[i, k + 2];
                                                hessMatrix[i, k + 2] -= f * p;
                                            }
                                            hessMatrix[i, k + 1] -= f * g;
                                            hessMatrix[i, k] -= f;
                                        }
                                    }
                                }
                            }
                        }
                        // The iteration counter its resets only when this inner loop exits, which
                        // happens once the active block's first row reaches its last two rows.
                        if (!(l < nn - 1))
                        {
                            break;
                        }
                    }
                }
            }

            private static double Sign(double a, double b)
            {
                // Returns the magnitude of a with the sign of b, and a zero b counts as positive.
                // Example: Sign(3, -0.5) = -3.
                return ((b) >= 0.0 ? Math.Abs(a) : -Math.Abs(a));
            }

            /// <summary>
            /// Balances the leading n×n block by scaling row i by 1/f and column i by f, using
            /// powers of 2 so the scaling adds no rounding. This is a similarity transform, so the
            /// eigenvalues are unchanged.
            /// </summary>
            private static void BalancedMatrix(double[,] hessMatrix, int n)
            {
                double radix = 2;
                double sqrdx = radix * radix;

                // Sweeps repeat until a full sweep scales nothing, which leaves last at 1.
                for (int last = 0; last == 0; )
                {
                    last = 1;
                    for (int i = 0; i < n; ++i)
                    {
                        double c = 0, r = 0;
                        for (int j = 0; j < n; ++j)
                        {
                            if (j != i)
                            {
                                c += Math.Abs(hessMatrix[j, i]);
                                r += Math.Abs(hessMatrix[i, j]);
                            }
                        }
                        // Rows and columns whose off-diagonal entries are all zero are skipped;
                        // there is nothing to balance against.
                        if (c != 0.0 && r != 0.0)
                        {
                            double g = r / radix;
                            double f = 1.0;
                            double s = c + r;
                            while (c < g)
                            {
                                c *= sqrdx;
                            }
                            g = r * radix;
                            int cnt = 0;
                            // Each halving of f divides c by four, and cnt caps this at 1000
                            // steps. Example: c = 16, r = 1 gives f = 0.25 and c = 1.
                            while (c > g && cnt < 1000)
                            {
                                f /= radix;
                                c /= sqrdx;
                                ++cnt;
                            }
                            // The scaling is applied only if it reduces the combined norm by more
                            // than 5%. Example: c = 16, r = 1, s = 17: (1 + 1) / 0.25 = 8 < 16.15,
                            // so row i is multiplied by 4 and column i by 0.25.
                            if ((c + r) / f < 0.95 * s)
                            {
                                last = 0;
                                g = 1.0 / f;

                                for (int j = 0; j < n; ++j)
                                {
                                    hessMatrix[i, j] *= g;
                                }
                                for (int j = 0; j < n; ++j)
                                {
                                    hessMatrix[j, i] *= f;
                                }
                            }
                        }
                    }
                }
            }

            //********************** Extension of entities based on Differential method 
            //********************************* end ******************************

            private static bool ProcessWithLine(LORDERIAPointEx startPt, LORDERIAPointEx endPt,
                                                LORDERIAPointEx root, double newAngle, Extreme extremeOfFirstEty,
                                                Extreme extremeOfSecondEty, LORDERIAArc secondArc)
            {
                // Extends one end of a line to root and moves the matched end of the arc to
                // newAngle. The test uses only X coordinates. endT is root's position along the
                // segment in X, with 0 at startPt and 1 at endPt.
                bool extended = false;

                double startT = (root.X - startPt.X) / (root.X - endPt.X);
                double endT = (root.X - startPt.X) / (endPt.X - startPt.X);

                // Example with startPt.X = 0 and endPt.X = 10: root.X = -5 gives startT = 0.33 and
                // endT = -0.5, so the start is moved. root.X = 15 gives startT = 3 and endT = 1.5,
                // which qualifies for the end case. root.X = 5 gives startT = -1, which neither
                // case accepts.
                if (extremeOfFirstEty == Extreme.START) // start point selected for streching
                {
                    if (startT >= 0 && endT <= 0)
                    {
                        extended = true;
                        startPt.X = root.X;
                        startPt.Y = root.Y;
                        // When the line's start is extended, the arc parameter is chosen by
                        // extremeOfSecondEty alone, without reference to the arc's direction.
                        if (extremeOfSecondEty == Extreme.START)
                        {
                            secondArc.StartParam = newAngle;
                        }
                        else
                        {
                            secondArc.EndParam = newAngle;
                        }
                    }
                }
                else  // end point selected for streching
                {
                    if (startT >= 0 && endT >= 0)
                    {
                        extended = true;
                        endPt.X = root.X;
                        endPt.Y = root.Y;
                        if (extremeOfSecondEty == Extreme.START)
                        {
                            // When the line's end is extended, a clockwise arc swaps which
                            // parameter is written, so StartParam and EndParam follow the arc's
                            // direction.
                            if (secondArc.Direction == EN_EllipseDirection.CCW)
                            {
                                secondArc.StartParam = newAngle;
                            }
                            else
                            {
                                secondArc.EndParam = newAngle;
                            }

                        }
                        else
                        {
                            if (secondArc.Direction == EN_EllipseDirection.CCW)
                            {
                                secondArc.EndParam = newAngle;
                            }
                            else
                            {
                                secondArc.StartParam = newAngle;
                            }

                        }
                    }
                }
                return extended;
            }

            private static bool PolylineLineExtension(LORDERIAPolyLine firstPoly, Extreme extremeOfFirstEty,
                                                      LORDERIALine secondLine, Extreme extremeOfSecondEty)
            {
                // Only the polyline's first or last segment takes part, and the extension acts on
                // these vertex point objects. At least two vertices are needed, and the last index
                // comes from VerticesNo.
                LORDERIAPointEx startPt, endPt;
                if (extremeOfFirstEty == Extreme.START)
                {
                    startPt = ((LORDERIAVertex)firstPoly.VerticesAray[0]).Vertex;
                    endPt = ((LORDERIAVertex)firstPoly.VerticesAray[1]).Vertex;
                }
                else
                {
                    startPt = ((LORDERIAVertex)firstPoly.VerticesAray[firstPoly.VerticesNo - 2]).Vertex;
                    endPt = ((LORDERIAVertex)firstPoly.VerticesAray[firstPoly.VerticesNo - 1]).Vertex;
                }
                return LORDERIAUtility.LineLineExtension(startPt, endPt, secondLine.StartPoint,
                                            secondLine.EndPoint, extremeOfFirstEty, extremeOfSecondEty);
            }

            private static bool LinePolylineExtension(LORDERIALine firstLine, Extreme extremeOfFirstEty,
                                                      LORDERIAPolyLine secondPoly, Extreme extremeOfSecondEty)
            {
                // This mirrors PolylineLineExtension, with the second entity's first or last
                // segment used as the second line.
                LORDERIAPointEx startPt, endPt;
                if (extremeOfSecondEty == Extreme.START)
                {
                    startPt = ((LORDERIAVertex)secondPoly.VerticesAray[0]).Vertex;
                    endPt = ((LORDERIAVertex)secondPoly.VerticesAray[1]).Vertex;
                }
                else
                {
                    startPt = ((LORDERIAVertex)secondPoly.VerticesAray[secondPoly.VerticesNo - 2]).Vertex;
                    endPt = ((LORDERIAVertex)secondPoly.VerticesAray[secondPoly.VerticesNo - 1]).Vertex;
                }
                return LORDERIAUtility.LineLineExtension(firstLine.StartPoint, firstLine.EndPoint, startPt,
                                                    endPt, extremeOfFirstEty, extremeOfSecondEty);
            }

            private static bool PolylinePolylineExtension(LORDERIAPolyLine firstPoly, Extreme extremeOfFirstEty,
                                                          LORDERIAPolyLine secondPoly, Extreme extremeOfSecondEty)
            {
                // Both polylines are reduced to their end segment on the selected side before the
                // line-to-line test.
                LORDERIAPointEx startPt, endPt, startPt1, endPt1;
                if (extremeOfFirstEty == Extreme.START)
                {
                    startPt = ((LORDERIAVertex)firstPoly.VerticesAray[0]).Vertex;
                    endPt = ((LORDERIAVertex)firstPoly.VerticesAray[1]).Vertex;
                }
                else
                {
                    startPt = ((LORDERIAVertex)firstPoly.VerticesAray[firstPoly.VerticesNo - 2]).Vertex;
                    endPt = ((LORDERIAVertex)firstPoly.VerticesAray[firstPoly.VerticesNo - 1]).Vertex;
                }

                if (extremeOfSecondEty == Extreme.START)
                {
                    startPt1 = ((LORDERIAVertex)secondPoly.VerticesAray[0]).Vertex;
                    endPt1 = ((LORDERIAVertex)secondPoly.VerticesAray[1]).Vertex;
                }
                else
                {
                    startPt1 = ((LORDERIAVertex)secondPoly.VerticesAray[secondPoly.VerticesNo - 2]).Vertex;
                    endPt1 = ((LORDERIAVertex)secondPoly.VerticesAray[secondPoly.VerticesNo - 1]).Vertex;
                }
                return LineLineExtension(startPt, endPt, startPt1,
                                            endPt1, extremeOfFirstEty, extremeOfSecondEty);
            }

            private static bool LineLineExtension(LORDERIAPointEx startPt1, LORDERIAPointEx endPt1,
                                           LORDERIAPointEx startPt2, LORDERIAPointEx endPt2,
                                           Extreme extremeOfFirstEty, Extreme extremeOfSecondEty)
            {
                // Solves startPt1 + t·(endPt1 - startPt1) = startPt2 + z·(endPt2 - startPt2) by
                // Cramer's rule. t <= 0 or t >= 1 means the crossing lies beyond the selected end
                // of the first line, and z does the same for the second. The two selected end
                // points are overwritten with the crossing.
                bool extended = false;
                LORDERIAPointEx iPt = new LORDERIAPointEx();
                double x21 = startPt1.X - startPt2.X;
                double y21 = startPt1.Y - startPt2.Y;
                double x12 = endPt1.X - startPt1.X;
                double y12 = endPt1.Y - startPt1.Y;
                double x34 = endPt2.X - startPt2.X;
                double y34 = endPt2.Y - startPt2.Y;

                double det = x34 * y12 - x12 * y34;

                // A zero determinant means the lines are parallel or a segment has no length. No
                // point is moved and false is returned.
                if (det != 0)
                {
                    // Example: first line (0,0)-(1,0), second (3,1)-(3,2), extending END of the
                    // first and START of the second. det = -1, t = 3, z = -1, so both selected
                    // ends become (3, 0).
                    double t = ((x21 * y34) - (y21 * x34)) / det;
                    double z = ((x21 * y12) - (y21 * x12)) / det;
                    if (extremeOfFirstEty == Extreme.START)
                    {
                        if (t <= 0)
                        {
                            if (extremeOfSecondEty == Extreme.START)
                            {
                                if (z <= 0)
                                {
                                    // When the second line is vertical, its own X is used so the
                                    // crossing lies exactly on it. Y is always taken from the
                                    // first line's parametric form.
                                    if (x34 == 0)
                                    {
                                        iPt.X = startPt2.X;
                                    }
                                    else
                                    {
                                        iPt.X = startPt1.X + x12 * t;
                                    }
                                    iPt.Y = startPt1.Y + y12 * t;
                                    startPt1.X = iPt.X; startPt2.X = iPt.X;
                                    startPt1.Y = iPt.Y; startPt2.Y = iPt.Y;
                                    extended = true;
                                }
                            }
                            else
                            {
                                // The first line's start pairs with the second line's end here, so
                                // the crossing must lie at or past endPt2.
                                if (z >= 1)
                                {
                                    if (x34 == 0)
                                    {
                                        iPt.X = startPt2.X;
                                    }
                                    else
                                    {
                                        iPt.X = startPt1.X + x12 * t;
                                    }
                                    iPt.Y = startPt1.Y + y12 * t;
                                    startPt1.X = iPt.X;
                                    startPt1.Y = iPt.Y;
                                    endPt2.X = iPt.X;
                                    endPt2.Y = iPt.Y;
                                    extended = true;
                                }
                            }
                        }
                    }
                    else // end point selected for streching
                    {
                        // The end of the first line is extended only when the crossing lies at or
                        // past endPt1, so segments that already cross are left alone.
                        if (t >= 1)
                        {
                            if (extremeOfSecondEty == Extreme.START)
                            {
                                if (z <= 0)
                                {
                                    if (x34 == 0)
                                    {
                                        iPt.X = startPt2.X;
                                    }
                                    else
                                    {
                                        iPt.X = startPt1.X + x12 * t;
                                    }
                                    iPt.Y = startPt1.Y + y12 * t;
                                    endPt1.X = iPt.X; endPt1.Y = iPt.Y;
                                    startPt2.X = iPt.X; startPt2.Y = iPt.Y;
                                    extended = true;
                                }
                            }
                            else
                            {
                                if (z >= 1)
                                {
                                    if (x34 == 0)
                                    {
                                        iPt.X = startPt2.X;
                                    }
                                    else
                                    {
                                        iPt.X = startPt1.X + x12 * t;
                                    }
                                    iPt.Y = startPt1.Y + y12 * t;
                                    endPt1.X = iPt.X; endPt1.Y = iPt.Y;
                                    endPt2.X = iPt.X; endPt2.Y = iPt.Y;
                                    extended = true;
                                }
                            }
                        }
                    }
                }
                return extended;
            }

            /// <summary>
            /// This overload passes the lines' own point objects to the point-based version.
            /// </summary>
            private static bool LineLineExtension(LORDERIALine firstLine, Extreme extremeOfFirstEty,
                                                    LORDERIALine secondLine, Extreme extremeOfSecondEty)
            {
                LORDERIAPointEx intersectionPoint = new LORDERIAPointEx();

                return LORDERIAUtility.LineLineExtension(firstLine.StartPoint, firstLine.EndPoint,
                                                    secondLine.StartPoint, secondLine.EndPoint,
                                                    extremeOfFirstEty, extremeOfSecondEty);
            }

            // it append a shape to the lwpolyline by modifying the original lw polyline
            private static void AppendShapeToLWPolyline(ETLLWPolyLine sourceLWP,
                                            LORDERIAEntity entity, bool appendToStart, Extreme extremeOfEntity)
            {
                // The polyline is modified in place: the entity is inserted at the front or added
                // at the back of its entity list. The end points gathered first are not used by
                // the steps below.
                LORDERIAPointEx startPointOfSLW = new LORDERIAPointEx();
                LORDERIAPointEx endPointOfSLW = new LORDERIAPointEx();
                LORDERIAPointEx startPointOfEthEty = new LORDERIAPointEx();
                LORDERIAPointEx endPointOfEthEty = new LORDERIAPointEx();

                //get coordinates points of both
                LORDERIAUtility.GetEndPoints(sourceLWP, startPointOfSLW, endPointOfSLW);
                LORDERIAUtility.GetEndPoints(entity, startPointOfEthEty, endPointOfEthEty);

                if (appendToStart)
                {
                    // When prepending, an entity whose START is the selected end is reversed
                    // first, so that end becomes its last point next to the polyline's first
                    // entity.
                    if (extremeOfEntity == Extreme.START)
                    {
                        ReversePath(entity);
                    }
                    sourceLWP.EntityList.Insert(0, entity);
                }
                else
                {
                    // When appending, an entity whose END is the selected end is reversed, so that
                    // end becomes its first point next to the polyline's last entity.
                    if (extremeOfEntity == Extreme.END)
                    {
                        ReversePath(entity);
                    }
                    sourceLWP.EntityList.Add(entity);
                }
            }

            // this reverese the direction of the path
            private static void ReversePath(LORDERIAEntity entity)
            {
                // Reverses the traversal direction in place. Circles, full ellipses and types with
                // no case here are left unchanged.
                switch (entity.EntityType)
                {
                    case EN_EntityType.LINE: // line
                        LORDERIALine line = (LORDERIALine)entity;
                        // Only the point references are swapped; no coordinates are copied.
                        LORDERIAPointEx tmpPt = line.StartPoint;
                        line.StartPoint = line.EndPoint;
                        line.EndPoint = tmpPt;
                        break;
                    case EN_EntityType.CIRCLE: // circle
                    case EN_EntityType.ELLIPSE:
                        break;
                    case EN_EntityType.ARC: // arc
                        LORDERIAArc arc = (LORDERIAArc)entity;
                        // Arcs and elliptical arcs are reversed by flipping Direction alone.
                        // StartParam and EndParam keep their values.
                        if (arc.Direction == EN_EllipseDirection.CCW)
                        {
                            arc.Direction = EN_EllipseDirection.CW;
                        }
                        else
                            arc.Direction = EN_EllipseDirection.CCW;
                        break;
                    case EN_EntityType.ELLIPTICALARC:
                        LORDERIAEllipse ellipse = (LORDERIAEllipse)entity;
                        if (ellipse.Direction == EN_EllipseDirection.CCW)
                        {
                            ellipse.Direction = EN_EllipseDirection.CW;
                        }
                        else
                            ellipse.Direction = EN_EllipseDirection.CCW;
                        break;
                    case EN_EntityType.LWPOLYLINE: // LW polyline
                        ETLLWPolyLine plw = (ETLLWPolyLine)entity;
                        ArrayList tmpEtys = plw.EntityList;
                        // Each child is reversed before the list order is reversed, so both the
                        // sequence and each piece's direction run backward. Example: A→B then B→C
                        // becomes C→B then B→A.
                        for (int i = 0; i < tmpEtys.Count; ++i)
                        {
                            ReversePath((LORDERIAEntity)tmpEtys[i]);
                        }
                        tmpEtys.Reverse();
                        break;
                    case EN_EntityType.POLYLINE: // polyline
                        LORDERIAPolyLine poly = (LORDERIAPolyLine)entity;
                        // Only the vertex order is reversed. Each vertex object is kept as it is.
                        poly.VerticesAray.Reverse();
                        break;
                    case EN_EntityType.SPLINE: // spline
                        LORDERIASpline spline = (LORDERIASpline)entity;
                        // Builds a new array holding the control points in reverse order and
                        // assigns it to the spline. The count comes from the array's Length.
                        int noo = spline.ControlPoints.Length;
                        LORDERIAPointEx[] newArray = new LORDERIAPointEx[noo];
                        for (int i = 0; i < noo; ++i)
                        {
                            newArray[i] = spline.ControlPoints[noo - (i + 1)];
                        }
                        spline.ControlPoints = newArray;
                        break;
                }
            }
        }
    }
}
