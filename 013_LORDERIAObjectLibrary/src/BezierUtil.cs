/*
 * Finds where a cubic Bezier, given as four control points, crosses a segment or the sides of an
 * axis-aligned rectangle, and how close it comes to a point. IntersectBezier3Line turns the curve
 * into a cubic in t and keeps the roots in [0, 1] that land on the segment; the rectangle method
 * calls it once per side. ShortestDistance builds a polynomial of degree up to 5 and passes it to
 * zrhqr, which solves it as the eigenvalues of a companion matrix by calling balanc and then hqr.
 * The matrix and root arrays are indexed from 1, while coefficient arrays are indexed by power
 * from 0.
 */
using System;
using System.Collections;
using System.Drawing;

namespace LORDERIA.ObjectLibrary
{
    public class BezierUtil
    {
        public static PointF Add(PointF pt1, PointF pt2)
        {
            return new PointF(pt1.X + pt2.X, pt1.Y + pt2.Y);
        }

        /// <summary>
        /// Rescales the matrix in place, row i by 1/f and column i by f with f a power of 2, so
        /// that each row and its matching column get similar off-diagonal absolute sums; this
        /// leaves the eigenvalues unchanged. Passes over all rows repeat until a pass changes
        /// nothing. Example: a column sum of 64 and a row sum of 1 give f = 1/8, so the row is
        /// multiplied by 8 and the column by 1/8, and both sums become 8.
        /// </summary>
        public static void balanc(float[,] hessMatrix, int n)
        {
            // Powers of the binary radix change only the exponent, so the scaling adds no rounding
            // error.
            float radix = 2f;
            float sqrdx = radix*radix;

            int done = 0;
            while (done == 0)
            {
                done = 1;
                for (int i = 1; i <= n; i++)
                {
                    float r, c;
                    r = c = 0.0f;
                    for (int j = 1; j <= n; j++)
                    {
                        if (j != i)
                        {
                            c += (float)Math.Abs(hessMatrix[j, i]);
                            r += (float)Math.Abs(hessMatrix[i, j]);
                        }
                    }
                    // With a zero sum on either side there is nothing to balance, and with c at
                    // zero the first while loop below could not end.
                    if (c != 0.0 && r != 0.0)
                    {
                        float g = r/radix;
                        float f = 1.0f;
                        float s = c + r;
                        while (c < g)
                        {
                            c *= sqrdx;
                        }
                        g = r*radix;
                        while (c > g)
                        {
                            f /= radix;
                            c /= sqrdx;
                        }
                        // When f is below 1, (c + r)/f is the pair's total after scaling. It must
                        // fall under 95% of the old total s, so tiny gains do not keep the outer
                        // loop running.
                        if ((c + r)/f < ((0.95)*(double)s))
                        {
                            done = 0;
                            g = 1.0f/f;
                            for (int j = 1; j <= n; j++)
                            {
                                // The row is scaled by g here and the column by f below.
                                hessMatrix[i, j] *= g;
                            }
                            for (int j = 1; j <= n; j++)
                            {
                                hessMatrix[j, i] *= f;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The products and the sum are formed in float and only then widened to double.
        /// </summary>
        public static double Dot(PointF pt1, PointF pt2)
        {
            return pt1.X*pt2.X + pt1.Y*pt2.Y;
        }

        /// <summary>
        /// True only when both coordinates pass; with LessThan it forms a corner-wise bounding-box
        /// test, not a total order.
        /// </summary>
        public static bool GreaterThan(PointF dis, PointF that)
        {
            return ((dis.X >= that.X) && (dis.Y >= that.Y));
        }

        /// <summary>
        /// Finds the eigenvalues of the upper Hessenberg matrix in rows and columns 1..degreeOfMat,
        /// with real parts in wr and imaginary parts in wi at the same index, and overwrites the
        /// matrix. Working up from the bottom, each pass either splits off a 1x1 or 2x2 block at
        /// row nn and lowers nn, or runs a double-shift QR step on rows l..nn to shrink the last
        /// subdiagonal entries.
        /// </summary>
        public static void hqr(float[,] hessMatrix, int degreeOfMat, float[] wr, float[] wi)
        {
            int k;
            float z = 0.0f,
                y = 0.0f,
                x = 0.0f,
                w = 0.0f,
                v = 0.0f,
                u = 0.0f,
                t = 0.0f,
                s = 0.0f,
                r = 0.0f,
                q = 0.0f,
                p = 0.0f,
                oVal = 0.0f,
                anorm = 0.0f;
            anorm = 0.0f;

            // Only entries on or above the subdiagonal can be nonzero. Their sum sets the scale of
            // the split test when two diagonal neighbours are both zero.
            for (int i = 1; i <= degreeOfMat; i++)
            {
                for (int j = Max(i - 1, 1); j <= degreeOfMat; j++)
                {
                    anorm += (float)Math.Abs(hessMatrix[i, j]);
                }
            }
            int nn = degreeOfMat;
            // t sums the exceptional shifts taken off the diagonal and is added back to each
            // eigenvalue as it is stored.
            t = 0.0f;
            while (nn >= 1)
            {
                int its = 0;
                int l;
                float verticalSum;
                do
                {
                    for (l = nn; l >= 2; l--)
                    {
                        verticalSum = (float)Math.Abs(hessMatrix[l - 1, l - 1]) + (float)Math.Abs(hessMatrix[l, l]);
                        if (verticalSum == 0.0)
                        {
                            verticalSum = anorm;
                        }
                        // Adding the entry to s in float leaves s unchanged exactly when the entry
                        // is below s's precision. The entry then counts as zero and the matrix
                        // splits above row l; l ends at 1 when no split is found.
                        if ((float)Math.Abs(hessMatrix[l, l - 1]) + verticalSum == verticalSum)
                        {
                            break;
                        }
                    }

                    x = hessMatrix[nn, nn];
                    if (l == nn)
                    {
                        wr[nn] = x + t;
                        wi[nn--] = 0.0f;
                    }
                    else
                    {
                        w = hessMatrix[nn - 1, nn - 1];
                        v = hessMatrix[nn, nn - 1]*hessMatrix[nn - 1, nn];
                        if (l == nn - 1)
                        {
                            y = 0.5f*(w - x);
                            z = y*y + v;
                            oVal = (float)Math.Sqrt((double)Math.Abs(z));
                            x += t;
                            // For a real pair, oVal takes y's sign so that y + oVal adds
                            // magnitudes rather than cancelling, and the second root comes from
                            // the product of the roots, -v/oVal. Example: diagonal entries 3 and 1
                            // with v = 0 give y = 1, z = 1 and oVal = 2, so the roots are 3 and 1.
                            if (z >= 0.0)
                            {
                                oVal = y + (float)Sign(oVal, y);
                                float value = x + oVal;
                                wr[nn - 1] = wr[nn] = value;
                                if (oVal != 0.0)
                                {
                                    wr[nn] = x - v/oVal;
                                }
                                wi[nn - 1] = wi[nn] = 0.0f;
                            }
                            else
                            {
                                // A negative z gives the conjugate roots x + y ± i·sqrt(-z);
                                // diagonal entries 0 and 0 with v = -1 give ±i.
                                float value = x + y;
                                wr[nn - 1] = wr[nn] = value;
                                wi[nn] = oVal;
                                wi[nn - 1] = -oVal;
                            }
                            nn -= 2;
                        }
                        else
                        {
                            // After 10 and again after 20 iterations without a split, an
                            // exceptional shift is used. This branch runs only with l < nn - 1, so
                            // nn is at least 3 and hessMatrix[nn - 1, nn - 2] exists.
                            if (its == 10 || its == 20)
                            {
                                t += x;
                                for (int i = 1; i <= nn; i++)
                                {
                                    hessMatrix[i, i] -= x;
                                }
                                verticalSum = (float)Math.Abs(hessMatrix[nn, nn - 1]) + (float)Math.Abs(hessMatrix[nn - 1, nn - 2]);
                                w = x = 0.75f*verticalSum;
                                v = -0.4375f*verticalSum*verticalSum;
                            }
                            its++;
                            int m;
                            // Searches up from nn - 2 and stops at l or at the first m whose
                            // subdiagonal entry hessMatrix[m, m - 1], weighed against the column,
                            // is negligible, so the step can start lower. y, oVal and r hold the
                            // scaled first column of the double-shifted matrix.
                            for (m = nn - 2; m >= l; m--)
                            {
                                z = hessMatrix[m, m];
                                r = x - z;
                                verticalSum = w - z;
                                y = (r*verticalSum - v)/hessMatrix[m + 1, m] + hessMatrix[m, m + 1];
                                oVal = hessMatrix[m + 1, m + 1] - z - r - verticalSum;
                                r = hessMatrix[m + 2, m + 1];
                                verticalSum = (float)Math.Abs(y) + (float)Math.Abs(oVal) + (float)Math.Abs(r);
                                y /= verticalSum;
                                oVal /= verticalSum;
                                r /= verticalSum;
                                if (m == l)
                                {
                                    break;
                                }
                                u = (float)Math.Abs(hessMatrix[m, m - 1])*((float)Math.Abs(oVal) + (float)Math.Abs(r));
                                float scaledTerm = (float)Math.Abs(y)*((float)Math.Abs(hessMatrix[m - 1, m - 1]) + (float)Math.Abs(z) +
                                                                       (float)Math.Abs(hessMatrix[m + 1, m + 1]));
                                if (u + scaledTerm == scaledTerm)
                                {
                                    break;
                                }
                            }
                            for (int i = m + 2; i <= nn; i++)
                            {
                                hessMatrix[i, i - 2] = 0.0f;
                                if (i != m + 2)
                                {
                                    hessMatrix[i, i - 3] = 0.0f;
                                }
                            }
                            // Chases the bulge down the block. For each k, a reflection over three
                            // rows (two rows at k = nn - 1) is applied from the left to rows
                            // k..k+2 and from the right to columns k..k+2.
                            for (k = m; k <= nn - 1; k++)
                            {
                                if (k != m)
                                {
                                    y = hessMatrix[k, k - 1];
                                    oVal = hessMatrix[k + 1, k - 1];
                                    r = 0.0f;
                                    if (k != nn - 1)
                                    {
                                        r = hessMatrix[k + 2, k - 1];
                                    }
                                    x = (float)Math.Abs(y) + (float)Math.Abs(oVal) + (float)Math.Abs(r);
                                    if (x != 0.0)
                                    {
                                        y /= x;
                                        oVal /= x;
                                        r /= x;
                                    }
                                }
                                // The norm takes y's sign so that y + verticalSum cannot cancel. A
                                // zero norm leaves nothing to reflect, and the update is skipped.
                                verticalSum = Sign((float)Math.Sqrt((double)(y*y + oVal*oVal + r*r)), y);
                                if (verticalSum != 0.0)
                                {
                                    if (k == m)
                                    {
                                        if (l != m)
                                        {
                                            hessMatrix[k, k - 1] = -hessMatrix[k, k - 1];
                                        }
                                    }
                                    else
                                    {
                                        hessMatrix[k, k - 1] = -verticalSum*x;
                                    }
                                    y += verticalSum;
                                    x = y/verticalSum;
                                    z = oVal/verticalSum;
                                    verticalSum = r/verticalSum;
                                    oVal /= y;
                                    r /= y;
                                    for (int j = k; j <= nn; j++)
                                    {
                                        y = hessMatrix[k, j] + oVal*hessMatrix[k + 1, j];
                                        if (k != nn - 1)
                                        {
                                            y += r*hessMatrix[k + 2, j];
                                            hessMatrix[k + 2, j] -= y*verticalSum;
                                        }
                                        hessMatrix[k + 1, j] -= y*z;
                                        hessMatrix[k, j] -= y*x;
                                    }
                                    int limit = (nn < k + 3) ? nn : k + 3;
                                    for (int i = l; i <= limit; i++)
                                    {
                                        y = x*hessMatrix[i, k] + z*hessMatrix[i, k + 1];
                                        if (k != nn - 1)
                                        {
                                            y += verticalSum*hessMatrix[i, k + 2];
                                            hessMatrix[i, k + 2] -= y*r;
                                        }
                                        hessMatrix[i, k + 1] -= y*oVal;
                                        hessMatrix[i, k] -= y;
                                    }
                                }
                            }
                        }
                    }
                } while (l < nn - 1);
            }
        }

        /// <summary>
        /// Returns the points, as boxed PointF values, where the curve meets the segment a1–a2; the
        /// list may be empty. The curve z t³ + y t² + x t + w is substituted into the line's
        /// equation A·P + B = 0, and the cubic is solved by LORDERIAUtility.GetCubicRoots. Each
        /// root in [0, 1] is evaluated and kept if it falls within the segment's extent.
        /// </summary>
        public static ArrayList IntersectBezier3Line(PointF[] controlPts, PointF a1, PointF a2)
        {
            PointF a = new PointF(0.0f, 0.0f);
            PointF b = new PointF(0.0f, 0.0f);
            PointF c = new PointF(0.0f, 0.0f);
            PointF d = new PointF(0.0f, 0.0f);
            double[] roots = new double[4];
            ArrayList results = new ArrayList();
            double[] coeffs = new double[4];

            a = Multiply(controlPts[0], -1);
            b = Multiply(controlPts[1], 3);
            c = Multiply(controlPts[2], -3);
            d = Add(a, Add(b, Add(c, controlPts[3])));
            PointF z = new PointF(d.X, d.Y);

            a = Multiply(controlPts[0], 3);
            b = Multiply(controlPts[1], -6);
            c = Multiply(controlPts[2], 3);
            d = Add(a, Add(b, c));
            PointF y = new PointF(d.X, d.Y);

            a = Multiply(controlPts[0], -3);
            b = Multiply(controlPts[1], 3);
            c = Add(a, b);
            PointF x = new PointF(c.X, c.Y);

            PointF w = new PointF(controlPts[0].X, controlPts[0].Y);

            // A is normal to the segment and B is its offset. For a1 = (0, 0) and a2 = (1, 1), A =
            // (-1, 1) and B = 0, so A·P + B = y - x, which is zero on the line.
            PointF A = new PointF(a1.Y - a2.Y, a2.X - a1.X);
            float B = a1.X*a2.Y - a2.X*a1.Y;

            coeffs[0] = Dot(A, z); //a
            coeffs[1] = Dot(A, y); //b
            coeffs[2] = Dot(A, x); //c
            coeffs[3] = Dot(A, w) + B; //d

            int num_roots = (int) LORDERIAUtility.GetCubicRoots(coeffs, roots);

            for (int i = 0; i < num_roots; i++)
            {
                double t = roots[i];
                if (0 <= t && t <= 1)
                {
                    // Q6 is the curve point at t, built by three rounds of linear interpolation of
                    // the control points.
                    PointF Q1 = Lerp(controlPts[0], controlPts[1], t);
                    PointF Q2 = Lerp(controlPts[1], controlPts[2], t);
                    PointF Q3 = Lerp(controlPts[2], controlPts[3], t);

                    PointF Q4 = Lerp(Q1, Q2, t);
                    PointF Q5 = Lerp(Q2, Q3, t);

                    PointF Q6 = Lerp(Q4, Q5, t);
                    // A vertical segment is checked by Y alone, in either direction.
                    if (a1.X == a2.X)
                    {
                        if ((Q6.Y >= Math.Min(a1.Y, a2.Y)) && (Q6.Y <= Math.Max(a1.Y, a2.Y)))
                        {
                            results.Add(Q6);
                        }
                    }
                    else if (a1.Y == a2.Y)
                    {
                        // A horizontal segment is tested on X alone, because the box test below
                        // would need Q6.Y to equal the segment's Y exactly, which rounding rarely
                        // gives.
                        if (Math.Min(a1.X, a2.X) <= Q6.X && Q6.X <= Math.Max(a1.X, a2.X))
                        {
                            results.Add(Q6);
                        }
                    }
                    else if (GreaterThan(Q6, new PointF(Math.Min(a1.X, a2.X), Math.Min(a1.Y, a2.Y))) &&
                             LessThan(Q6, new PointF(Math.Max(a1.X, a2.X), Math.Max(a1.Y, a2.Y))))
                    {
                        results.Add(Q6);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Tests the four sides spanned by topLeft and bottomRight and concatenates their hits. A
        /// hit exactly at a corner lies on two sides and can appear twice.
        /// </summary>
        public static ArrayList IntersectBezier3Rectangle(PointF[] controlPts, PointF pt1, PointF topLeft, PointF bottomRight)
        {
            PointF topRight = new PointF(bottomRight.X, topLeft.Y);
            PointF bottomLeft = new PointF(topLeft.X, bottomRight.Y);
            ArrayList rectRoots = new ArrayList();

            ArrayList left = IntersectBezier3Line(controlPts, bottomLeft, bottomRight);
            ArrayList bottom = IntersectBezier3Line(controlPts, bottomRight, topRight);
            ArrayList right = IntersectBezier3Line(controlPts, topLeft, topRight);
            ArrayList top = IntersectBezier3Line(controlPts, bottomLeft, topLeft);

            rectRoots.AddRange(top);
            rectRoots.AddRange(right);
            rectRoots.AddRange(bottom);
            rectRoots.AddRange(left);

            return rectRoots;
        }

        /// <summary>
        /// t = 0 gives pt1 and t = 1 gives pt2; from (0, 0) to (4, 2), t = 0.25 gives (1, 0.5).
        /// </summary>
        public static PointF Lerp(PointF pt1, PointF pt2, double t)
        {
            return new PointF(pt1.X + (float) ((pt2.X - pt1.X)*t), pt1.Y + (float) ((pt2.Y - pt1.Y)*t));
        }

        public static bool LessThan(PointF dis, PointF that)
        {
            return ((dis.X <= that.X) && (dis.Y <= that.Y));
        }

        public static int Max(int a, int b)
        {
            if (a > b)
            {
                return a;
            }
            return b;
        }

        public static PointF Multiply(PointF dis, int scalar)
        {
            return new PointF(dis.X*scalar, dis.Y*scalar);
        }

        /// <summary>
        /// The curve is rewritten over s in [-1, 1], with s = -1 at the first control point and s =
        /// 1 at the last. The nearest points satisfy (curve(s) - pt)·curve'(s) = 0. The clamped
        /// real roots of that equation and the two end points are the candidates, and the smallest
        /// of their distances is returned.
        /// </summary>
        public static float ShortestDistance(PointF[] controlPts, PointF pt)
        {
            int count = 5;
            double Ax = controlPts[0].X;
            double Bx = controlPts[1].X;
            double Cx = controlPts[2].X;
            double Dx = controlPts[3].X;
            double Ay = controlPts[0].Y;
            double By = controlPts[1].Y;
            double Cy = controlPts[2].Y;
            double Dy = controlPts[3].Y;
            double Px = pt.X;
            double Py = pt.Y;

            double A = (Dx + 3.0*(Bx - Cx) - Ax)/8.0;
            double B = 3.0*(Dx - Cx - Bx + Ax)/8.0;
            double C = (Dx - Ax)/2.0 - A;
            double D = (Dx + Ax)/2.0 - B;

            double E = (Dy + 3.0*(By - Cy) - Ay)/8.0;
            double F = 3.0*(Dy - Cy - By + Ay)/8.0;
            double G = (Dy - Ay)/2.0 - E;
            double H = (Dy + Ay)/2.0 - F;

            float[] xr = new float[count + 1];
            float[] xi = new float[count + 1];
            float[] coeffs = new float[count + 1];

            // coeffs[k] is the s^k term of (x(s) - Px)·x'(s) + (y(s) - Py)·y'(s); for example, the
            // s⁵ term is 3A² + 3E².
            coeffs[5] = (float) (3*(A*A + E*E));
            coeffs[4] = (float) (5*(B*A + F*E));
            coeffs[3] = (float) (2*(B*B + F*F) + C*A + G*E + 3*(C*A + G*E));
            coeffs[2] = (float) (3*(B*C + D*A + F*G + H*E - A*Px - E*Py));
            coeffs[1] = (float) ((C*C + G*G) + 2*(D*B + H*F) - 2*B*Px - 2*F*Py);
            coeffs[0] = (float) (D*C + H*G - C*Px - G*Py);

            // Only the real parts of the roots are used. Complex roots still give candidate
            // points, and roots outside [-1, 1] are clamped to the ends.
            while (count > 0 && coeffs[count] == 0.0f)
            {
                count--;
            }
            // Leading zeros are dropped first because zrhqr divides by coeffs[count]. Example:
            // control points (0, 0), (1, 0), (2, 0), (3, 0) and pt (1.5, 1) give C = D = 1.5 and
            // all other curve coefficients zero. Only coeffs[1] = 2.25 is then nonzero, count is
            // 1, the root is s = 0, the point is (1.5, 0) and the distance is 1.
            zrhqr(coeffs, count, xr, xi);

            // temp[1..count] hold the root distances and the last two slots hold the end-point
            // distances; temp[0] is not used. With count 0, only the end points are compared.
            float[] temp = new float[count + 3];
            temp[count + 1] = (float) Math.Sqrt((Ax - Px)*(Ax - Px) + (Ay - Py)*(Ay - Py));
            temp[count + 2] = (float) Math.Sqrt((Dx - Px)*(Dx - Px) + (Dy - Py)*(Dy - Py));
            for (int i = 1; i <= count; i++)
            {
                float t = Math.Max(-1.0f, Math.Min(1.0f, xr[i]));
                double x = A*t*t*t + B*t*t + C*t + D;
                double y = E*t*t*t + F*t*t + G*t + H;
                temp[i] = (float) Math.Sqrt((x - Px)*(x - Px) + (y - Py)*(y - Py));
            }
            float shortestDistance = temp[1];
            for (int i = 2; i < count + 3; i++)
            {
                if (temp[i] < shortestDistance)
                {
                    shortestDistance = temp[i];
                }
            }

            return shortestDistance;
        }

        /// <summary>
        /// Returns |a| with b's sign, where b = 0 counts as positive: Sign(3, -0.5) is -3.
        /// </summary>
        public static float Sign(float a, float b)
        {
            return Convert.ToSingle((b >= 0.0f) ? Math.Abs(a) : -Math.Abs(a));
        }

        /// <summary>
        /// Solves the polynomial whose x^k coefficient is coefs[k] by finding the eigenvalues of
        /// its companion matrix, with row 1 holding -coefs[degree - k]/coefs[degree] and ones on
        /// the subdiagonal. coefs[degree] must be nonzero, and degree can be at most 49 for the 50
        /// by 50 matrix. Example: x² - 1 gives [[0, 1], [1, 0]], whose roots -1 and 1 are returned
        /// in rtr[1..2] sorted by real part.
        /// </summary>
        public static void zrhqr(float[] coefs, int degree, float[] rtr, float[] rti)
        {
            int i, j, j1, k;
            float t, u, v, x, y;
            int MAXM = 50;

            float[,] hessMatrix = new float[MAXM, MAXM];
            for (k = 1; k <= degree; k++)
            {
                hessMatrix[1, k] = (-coefs[(degree) - k])/coefs[degree];
                for (j = 2; j <= degree; j++)
                    hessMatrix[j, k] = 0.0f;
                if (k != degree)
                    hessMatrix[k + 1, k] = 1.0f;
            }
            balanc(hessMatrix, degree);
            hqr(hessMatrix, degree, rtr, rti);
            // An insertion sort on the real part. The break on <= keeps equal real parts in their
            // order, and each imaginary part moves with its real part.
            for (j = 2; j <= degree; j++)
            {
                x = rtr[j];
                y = rti[j];
                for (i = j - 1; i >= 1; i--)
                {
                    if (rtr[i] <= x)
                        break;
                    rtr[i + 1] = rtr[i];
                    rti[i + 1] = rti[i];
                }
                rtr[i + 1] = x;
                rti[i + 1] = y;
            }
        }
    }
}
