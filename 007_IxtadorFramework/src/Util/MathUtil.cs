using System;
using System.Linq;

using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Util
{
    /**
     * This namespace, Ixtador.Framework.Util, contains utility classes
     * for various small tasks.
     */
    /// <summary>
    /// Provide math functions, such as angle comparisons.
    /// </summary>
    public sealed class MathUtil
    {
        /// <summary>
        /// Coefficients are ordered from the highest power down, so a*x^2 + b*x + c arrives as {a,
        /// b, c}. Both output arrays are sized to the degree and stay all zero unless degree is
        /// exactly 2.
        /// </summary>
        private static void SolveQuadratic(double[] coefficients, int degree, out double[] realParts, out double[] imaginaryParts)
        {
            realParts = new double[degree];
            imaginaryParts = new double[degree];

            if (degree == 2)
            {
                double a = coefficients[0];
                double b = coefficients[1];
                double c = coefficients[2];

                // A zero discriminant goes to the else branch, where negating it leaves zero, so
                // the two equal real roots come out with zero imaginary parts.
                double disc = b * b - 4.0 * a * c;
                if (disc > 0)
                {
                    realParts[0] = (-b + System.Math.Sqrt(disc)) / (2 * a);
                    realParts[1] = (-b - System.Math.Sqrt(disc)) / (2 * a);

                    imaginaryParts[0] = 0;
                    imaginaryParts[1] = 0;
                }
                else
                {
                    // Here the discriminant is zero or negative, so its negation is safe to pass
                    // to Sqrt. For x^2 + 1, {1, 0, 1}: disc = -4, giving roots 0 + 1i and 0 - 1i.
                    disc = -disc;
                    realParts[0] = -b / (2 * a);
                    realParts[1] = -b / (2 * a);

                    imaginaryParts[0] = System.Math.Sqrt(disc) / (2 * a);
                    imaginaryParts[1] = -System.Math.Sqrt(disc) / (2 * a);
                }
            }
        }

        /// <summary>
        /// Coefficients arrive highest power first as {a, b, c, d}. Both output arrays are sized to
        /// the degree and stay all zero unless degree is exactly 3.
        /// </summary>
        private static void SolveCubic(double[] coefficients, int degree, out double[] realParts, out double[] imaginaryParts)
        {
            realParts = new double[degree];
            imaginaryParts = new double[degree];

            if (degree == 3)
            {
                double u;
                double v;
                double r;

                double a = coefficients[0];
                double b = coefficients[1];
                double c = coefficients[2];
                double d = coefficients[3];

                // This value is overwritten before it is read; only the q^3 + r^2 form below
                // decides which branch runs.
                double disc = -4 * b * b * b * d + b * b * c * c - 4 * a * c * c * c + 18 * a * b * c * d - 27 * a * a * d * d;

                // q and r are the depressed-cubic terms of the Cardano method, with the -b/(3a)
                // shift applied when the roots are assembled.
                double q = (3 * a * c - b * b) / (9 * a * a);
                r = (9 * a * b * c - 27 * a * a * d - 2 * b * b * b) / (54 * a * a * a);

                // When q^3 + r^2 >= 0 there is one real root plus a complex-conjugate pair, or
                // repeated real roots when it is exactly zero.
                disc = q * q * q + r * r;
                if (disc >= 0.0)
                {
                    // Pow returns NaN for a negative base with a fractional exponent, so the cube
                    // root of a negative number is taken as the negated cube root of its
                    // magnitude.
                    if ((r + System.Math.Sqrt(disc)) > 0)
                    {
                        u = System.Math.Pow(r + System.Math.Sqrt(disc), 1.0 / 3.0);
                    }
                    else
                    {
                        u = System.Math.Pow(-(r + System.Math.Sqrt(disc)), 1.0 / 3.0);
                        u = -u;
                    }

                    // The same sign handling as for u, so that v is a real cube root.
                    if ((r - System.Math.Sqrt(disc)) > 0)
                    {
                        v = System.Math.Pow(r - System.Math.Sqrt(disc), 1.0 / 3.0);
                    }
                    else
                    {
                        v = System.Math.Pow(-(r - System.Math.Sqrt(disc)), 1.0 / 3.0);
                        v = -v;
                    }

                    // For x^3 - 1, {1, 0, 0, -1}: q = 0, r = 0.5, u = 1, v = 0, which gives the
                    // real root 1 and the pair -0.5 +/- 0.866i.
                    realParts[0] = u + v - b / (3 * a);
                    realParts[1] = -(u + v) / 2 - b / (3 * a);
                    realParts[2] = -(u + v) / 2 - b / (3 * a);

                    imaginaryParts[0] = 0;
                    imaginaryParts[1] = System.Math.Sqrt(3) * (u - v) / 2;
                    imaginaryParts[2] = -System.Math.Sqrt(3) * (u - v) / 2;
                }
                else
                {
                    // In this branch q^3 + r^2 < 0 and q < 0, so r*r - disc = -q^3 is positive and
                    // rho is the modulus of r + i*sqrt(-disc). That keeps r / rho inside [-1, 1]
                    // for Acos.
                    double rho = System.Math.Sqrt(r * r - disc);
                    double phi = System.Math.Acos(r / rho);

                    double rhoCubeRoot = System.Math.Pow(rho, 1.0 / 3.0);
                    double phiThird = phi / 3.0;

                    // The two cube roots are complex conjugates, so re1 == re2 and im2 == -im1.
                    // All three roots are real, which is why every imaginary part is set to zero.
                    double re1 = rhoCubeRoot * System.Math.Cos(phiThird);
                    double im1 = rhoCubeRoot * System.Math.Sin(phiThird);
                    double re2 = rhoCubeRoot * System.Math.Cos(-phiThird);
                    double im2 = rhoCubeRoot * System.Math.Sin(-phiThird);

                    realParts[0] = re1 + re2 - b / (3 * a);
                    realParts[1] = -(re1 + re2) / 2 - b / (3 * a) - System.Math.Sqrt(3) * (im1 - im2) / 2;
                    realParts[2] = -(re1 + re2) / 2 - b / (3 * a) + System.Math.Sqrt(3) * (im1 - im2) / 2;

                    imaginaryParts[0] = 0;
                    imaginaryParts[1] = 0;
                    imaginaryParts[2] = 0;
                }
            }
        }

        /// <summary>
        /// The struct array starts as default values and is filled in place, one root per degree.
        /// Degree 0 gives an empty array.
        /// </summary>
        private static ComplexNumber[] FindComplexRoots(double[] coefficients, int degree)
        {
            double[] realParts, imaginaryParts;
            SolvePolynomial(coefficients, degree, out realParts, out imaginaryParts);

            ComplexNumber[] roots = new ComplexNumber[degree];

            for (int i = 0; i < degree; i++)
            {
                roots[i].RealNumber = realParts[i];
                roots[i].ImaginaryNumber = imaginaryParts[i];
            }

            return roots;
        }

        /// <summary>
        /// Coefficients are ordered highest power first and already trimmed, so the first entry is
        /// non-zero. Degrees above 100 leave all-zero arrays of that length and report no failure.
        /// </summary>
        private static void SolvePolynomial(double[] coefficientArray, int degree, out double[] realParts, out double[] imaginaryParts)
        {
            realParts = new double[degree];
            imaginaryParts = new double[degree];

            if (degree == 0)
                return;

            if (degree == 1)
            {
                realParts = new double[degree];
                imaginaryParts = new double[degree];

                // For 2x + 4, {2, 4}: the root is -4 / 2 = -2.
                realParts[0] = -coefficientArray[1] / coefficientArray[0];
                return;
            }

            if (degree == 2)
            {
                SolveQuadratic(coefficientArray, degree, out realParts, out imaginaryParts);
                return;
            }

            if (degree == 3)
            {
                SolveCubic(coefficientArray, degree, out realParts, out imaginaryParts);
                return;
            }

            // Degrees from 4 through 100 go to the general solver.
            if (degree <= 100)
            {
                  PolynomialSolver.FindRoots(coefficientArray, degree, out realParts, out imaginaryParts);
            }

        }

        // Find the degree of the polynomial, given the arrayOfCoefficients
        private static int GetDegree(double[] coefficients)
        {
            // Leading zero coefficients are skipped to find the real degree. {0, 0, 1, 2} gives 3
            // - 2 = 1. An all-zero array stops at the last entry and gives degree 0. An empty
            // array throws on the first index.
            int i = 0;
            int degree = coefficients.Length - 1;

            while (coefficients[i] == 0.0)
            {
                if (i >= degree)
                    break;

                i++;
            }

            degree -= i;

            return degree;
        }

        // Find the degree of the polynomial, given the arrayOfCoefficients
        private static int GetDegree(float[] coefficients)
        {
            // Same rule as the double version: {0f, 3f, 1f} gives degree 1. An all-zero array
            // gives 0.
            int i = 0;
            int degree = coefficients.Length - 1;

            while (coefficients[i] == 0.0f)
            {
                if (i >= degree)
                    break;

                i++;
            }

            degree -= i;

            return degree;
        }

        // Create a modified array of coefficients which the degree of the equation
        private static double[] TrimCoefficients(double[] coefficients, int degree)
        {

            // The trailing degree + 1 coefficients are kept and the leading zeros are dropped. For
            // {0, 0, 1, 2} with degree 1 the result is {1, 2}.
            double[] result = new double[degree + 1];

            int extraZeros = coefficients.Length - 1 - degree;

            for (int i = 0; i <= degree; i++)
                result[i] = coefficients[extraZeros + i];

            return result;
        }

        // Create a modified array of coefficients which the degree of the equation
        private static double[] TrimCoefficients(float[] coefficients, int degree)
        {

            // Same as the double version, and the values are also widened to double for the
            // solvers.
            double[] result = new double[degree + 1];

            int extraZeros = coefficients.Length - 1 - degree;

            for (int i = 0; i <= degree; i++)
                result[i] = coefficients[extraZeros + i];

            return result;
        }


        /// <summary>
        /// Determine if an arbitrary angle is between two given angles.
        /// </summary>
        /// <param name="theta">The angle to check (in Radians).</param>
        /// <param name="startAngle">The absolute start angle in Radians (positive or negative).</param>
        /// <param name="sweepAngle">The absolute sweep angle in Radians
        /// (sweep angles are positive in the CCW direction; to have this angle to be in [1st-quadrant, last-quadrant],
        /// the sweepAngle must be positive).
        /// start angle + sweep angle = end angle.</param>
        /// <returns></returns>
        public static bool AngleInsideRange(float theta, float startAngle, float sweepAngle)
        {
            // Theta is first shifted by whole turns into [startAngle, startAngle + 2*PI], then
            // compared with the end. Both bounds are excluded, except that a theta exactly 2*PI
            // above the start is not wrapped back, so it is tested against the end unchanged.
            float TWO_PI = (float)(2 * System.Math.PI);

            // A zero sweep covers no open interval, so nothing is inside it.
            if (sweepAngle == 0)
                return false;

            if (sweepAngle > 0)
            {
                while (theta > (startAngle + TWO_PI))
                    theta -= TWO_PI;
                while (theta < startAngle) theta += TWO_PI;
                return (theta < startAngle + sweepAngle);
            }
            else
            {
                // For a negative (clockwise) sweep the window is mirrored: theta is brought into
                // [startAngle - 2*PI, startAngle] and must lie above the end angle.
                while (theta < (startAngle - TWO_PI))
                    theta += TWO_PI;
                while (theta > startAngle) theta -= TWO_PI;
                return (theta > startAngle + sweepAngle);
            }
        }


        /// <summary>
        /// Determine if an arbitrary angle is between two given angles.
        /// </summary>
        /// <param name="theta">The angle to check (in Radians).</param>
        /// <param name="startAngle">The absolute start angle in Radians (positive or negative).</param>
        /// <param name="sweepAngle">The absolute sweep angle in Radians
        /// (sweep angles are positive in the CCW direction; to have this angle to be in [1st-quadrant, last-quadrant],
        /// the sweepAngle must be positive).
        /// start angle + sweep angle = end angle.</param>
        /// <returns></returns>
        public static bool AngleInsideRange(double theta, double startAngle, double sweepAngle)
        {
            // Same rules as the float version. With start 3*PI/2 and sweep PI/2, theta 0.1 is
            // wrapped to 0.1 + 2*PI and lies inside.
            double TWO_PI = 2 * System.Math.PI;

            if (sweepAngle == 0) return false;

            if (sweepAngle > 0)
            {
                while (theta > startAngle + TWO_PI)
                    theta -= TWO_PI;
                while (theta < startAngle) theta += TWO_PI;
                return (theta < startAngle + sweepAngle);
            }
            else
            {
                while (theta < (startAngle - TWO_PI))
                    theta += TWO_PI;
                while (theta > startAngle) theta -= TWO_PI;
                return (theta > startAngle + sweepAngle);
            }
        }

        // boolean method to determine if a value lies between two values; not includes the two values
        /// <summary>
        /// Determine if a value is between two other values (not including
        /// the two values); using float values.
        /// </summary>
        /// <param name="valueToCheck"></param>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        public static bool ValueInsideRange(float valueToCheck, float value1, float value2)
        {

            // The bounds may come in either order; they are sorted first so that the strict
            // comparison works both ways.
            float minValue = value1;
            float maxValue = value2;

            if (value1 > value2)
            {
                minValue = value2;
                maxValue = value1;
            }

            return ((valueToCheck > minValue) && (valueToCheck < maxValue));

        }

        /// <summary>
        /// Determine if a value is between two other values (not including
        /// the two values); using double values.
        /// </summary>
        /// <param name="valueToCheck"></param>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        public static bool ValueInsideRange(double valueToCheck, double value1, double value2)
        {

            // Bounds in either order. Any comparison with NaN is false, so a NaN value is never
            // inside.
            double minValue = value1;
            double maxValue = value2;

            if (value1 > value2)
            {
                minValue = value2;
                maxValue = value1;
            }

            return ((valueToCheck > minValue) && (valueToCheck < maxValue));

        }

        /// <summary>
        /// Determine if a value is between two other values (not including
        /// the two values); using integer values.
        /// </summary>
        /// <param name="valueToCheck"></param>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        public static bool ValueInsideRange(int valueToCheck, int value1, int value2)
        {

            // Bounds in either order. Equal bounds always give false, because the interval is
            // empty.
            int minValue = value1;
            int maxValue = value2;

            if (value1 > value2)
            {
                minValue = value2;
                maxValue = value1;
            }

            return ((valueToCheck > minValue) && (valueToCheck < maxValue));
        }

        // boolean method to determine if a value lies between two values; including the two values
        /// <summary>
        /// Determine if a value is between or on two other (barrier) values; using floats.
        /// </summary>
        public static bool ValueOnOrInsideRange(float valueToCheck, float value1, float value2)
        {

            // Bounds in either order, with both ends included. Equal bounds match only that exact
            // value.
            float minValue = value1;
            float maxValue = value2;

            if (value1 > value2)
            {
                minValue = value2;
                maxValue = value1;
            }

            return ((valueToCheck >= minValue) && (valueToCheck <= maxValue));

        }

        /// <summary>
        /// Determine if a value is between or on two other (barrier) values; using doubles.
        /// </summary>
        public static bool ValueOnOrInsideRange(double valueToCheck, double value1, double value2)
        {

            // Bounds in either order, with both ends included.
            double minValue = value1;
            double maxValue = value2;

            if (value1 > value2)
            {
                minValue = value2;
                maxValue = value1;
            }

            return ((valueToCheck >= minValue) && (valueToCheck <= maxValue));

        }

        /// <summary>
        /// Determine if a value is between or on two other (barrier) values; using integers.
        /// </summary>
        public static bool ValueOnOrInsideRange(int valueToCheck, int value1, int value2)
        {

            int minValue = value1;
            int maxValue = value2;

            if (value1 > value2)
            {
                minValue = value2;
                maxValue = value1;
            }

            // For integers this is the same as minValue <= v && v <= maxValue, written as a
            // negation.
            return !((valueToCheck < minValue) || (valueToCheck > maxValue));

        }

        // boolean method to determine if an arbitrary angle is between two given angles; including startAngle and endAngle
        public static bool AngleOnOrInsideRange(float theta, float startAngle, float sweepAngle)
        {
            // A zero sweep matches only an exact equal angle, with no wrap. So 2*PI does not match
            // 0.
            float TWO_PI = (float)(2 * System.Math.PI);
            if (sweepAngle == 0)
            {
                if (startAngle == theta)
                    return true;
                else
                    return false;
            }

            if (sweepAngle > 0)
            {
                // The same wrapping as AngleInsideRange, but both the start and the end are
                // included.
                while (theta > startAngle + TWO_PI)
                    theta -= TWO_PI;
                while (theta < startAngle) theta += TWO_PI;
                return (theta <= (startAngle + sweepAngle));
            }
            else
            {
                while (theta < startAngle - TWO_PI)
                    theta += TWO_PI;
                while (theta > startAngle) theta -= TWO_PI;
                return (theta >= (startAngle + sweepAngle));
            }
        }

        // boolean method to determine if an arbitrary angle is between two given angles; including startAngle and endAngle
        public static bool AngleOnOrInsideRange(double theta, double startAngle, double sweepAngle)
        {
            double TWO_PI = 2 * System.Math.PI;
            if (sweepAngle == 0)
            {
                if (startAngle == theta)
                    return true;
                else
                    return false;
            }

            if (sweepAngle > 0)
            {
                while (theta > startAngle + TWO_PI)
                    theta -= TWO_PI;
                while (theta < startAngle) theta += TWO_PI;
                return (theta <= startAngle + sweepAngle);
            }
            else
            {
                while (theta < startAngle - TWO_PI)
                    theta += TWO_PI;
                while (theta > startAngle) theta -= TWO_PI;
                return (theta >= startAngle + sweepAngle);
            }
        }

        // boolean method to determine if an arbitrary angle is between two given angles; including startAngle and endAngle
        public static bool AngleOnOrInsideRange(float theta, float startAngle, float sweepAngle, float tolerance)
        {
            // Tolerance widens the window at both ends. The wrap base is moved to startAngle -
            // tolerance so that a theta just before the start is not pushed a full turn forward
            // and missed.
            float TWO_PI = (float)(2 * System.Math.PI);
            if (sweepAngle == 0)
            {
                // A zero sweep becomes a tolerance check around the start, with no wrap.
                if ((startAngle - tolerance <= theta) && (startAngle + tolerance >= theta))
                    return true;
                else
                    return false;
            }

            if (sweepAngle > 0)
            {
                while (theta > startAngle - tolerance + TWO_PI)
                    theta -= TWO_PI;
                while (theta < startAngle - tolerance) theta += TWO_PI;
                return (theta <= (startAngle + sweepAngle + tolerance));
            }
            else
            {
                // For a clockwise sweep the wrap base moves the other way, to startAngle +
                // tolerance.
                while (theta < startAngle + tolerance - TWO_PI)
                    theta += TWO_PI;
                while (theta > startAngle + tolerance) theta -= TWO_PI;
                return (theta >= (startAngle + sweepAngle - tolerance));
            }
        }

        // boolean method to determine if an arbitrary angle is between two given angles; including startAngle and endAngle
        public static bool AngleOnOrInsideRange(double theta, double startAngle, double sweepAngle, double tolerance)
        {
            // Same rules as the float tolerance version.
            double TWO_PI = 2 * System.Math.PI;
            if (sweepAngle == 0)
            {
                if ((startAngle - tolerance <= theta) && (startAngle + tolerance >= theta))
                    return true;
                else
                    return false;
            }

            if (sweepAngle > 0)
            {
                while (theta > startAngle - tolerance + TWO_PI)
                    theta -= TWO_PI;
                while (theta < startAngle - tolerance) theta += TWO_PI;
                return (theta <= (startAngle + sweepAngle + tolerance));
            }
            else
            {
                while (theta < startAngle + tolerance - TWO_PI)
                    theta += TWO_PI;
                while (theta > startAngle + tolerance) theta -= TWO_PI;
                return (theta >= (startAngle + sweepAngle - tolerance));
            }
        }


        /// <summary>
        /// Floating point number comparison. 
        /// Determine if value1 is within a tolerance of value2.
        /// </summary>
        /// <param name="value1">The first value in a two-value compare.</param>
        /// <param name="value2">The second value in a two-value compare.</param>
        /// <param name="tolerance">The tolerance between value1 and value2,
        /// such that they are considered to be the same.</param>
        /// <returns></returns>
        public static bool FloatEq(float value1, float value2, float tolerance)
        {
            // The product of (d - tol) and (d + tol) is at most zero exactly when -tol <= d <=
            // tol. Example: values 1.0 and 1.05 with tol 0.1 give (-0.15)(0.05) < 0, which is
            // equal. A negative tolerance still matches when |d| <= |tol|.
            float temp = value1 - value2;
            float minusTol = tolerance;

            return (temp - minusTol) * (value1 - value2 + tolerance) <= 0f;
        }


        /// <summary>
        /// Double-precision floating point number comparison. 
        /// Determine if value1 is within a tolerance of value2.
        /// </summary>
        /// <param name="value1">The first value in a two-value compare.</param>
        /// <param name="value2">The second value in a two-value compare.</param>
        /// <param name="tolerance">The tolerance between value1 and value2,
        /// such that they are considered to be the same.</param>
        /// <returns></returns>
        public static bool DoubleEq(double value1, double value2, double tolerance)
        {
            // Same product test as FloatEq. Very large differences can overflow to infinity, and
            // any NaN input gives false.
            double temp = value1 - value2;
            double minusTol = tolerance;

            return (temp - minusTol) * (value1 - value2 + tolerance) <= 0d;
        }


        /// <summary>
        /// Determine if two angles are equal within a tolerance.
        /// </summary>
        public static bool AngleEq(float angle1, float angle2, float tolerance)
        {
            // angle1 is stepped by whole turns toward angle2 and checked after each step. The loop
            // ends once it passes angle2, so every turn-multiple near angle2 is tried.
            if (FloatEq(angle1, angle2, tolerance)) return true;
            if (angle1 < angle2)
            {
                while (angle1 < angle2)
                {
                    angle1 += 2f * (float)System.Math.PI;
                    if (FloatEq(angle1, angle2, tolerance))
                        return true;
                }
            }
            else
            {
                while (angle1 > angle2)
                {
                    angle1 -= 2f * (float)System.Math.PI;
                    if (FloatEq(angle1, angle2, tolerance))
                        return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Find the measure of the CCW angle formed by two rays, with the first
        /// ray swept counter-clockwise from the first angle to the second angle.
        /// </summary>
        /// <param name="startAngle">The angle of Ray 1.</param>
        /// <param name="endAngle">The angle of Ray 2.</param>
        public static float AngleDifferenceCCW(float startAngle, float endAngle)
        {
            // The start is moved to zero or above, and the end is moved to the start or above. The
            // result therefore lies in [0, 2*PI) when the end starts within a turn below the
            // start. Example: start -PI/2, end 0 gives start 3*PI/2, end 2*PI, result PI/2.
            while (startAngle < 0)
                startAngle += ((float)System.Math.PI * 2f);
            while (endAngle < startAngle)
                endAngle += ((float)System.Math.PI * 2f);

            return (endAngle - startAngle);
        }

       /// <summary>
        /// Find the polynomial root of the given coefficient array.
       /// </summary>
       /// <param name="coefficientArray"></param>
        /// <returns></returns>
        public static ComplexNumber[] FindRoot(float[] coefficientArray)
        {
            // Leading zeros are trimmed first so the solvers can divide by the leading
            // coefficient.
            int degree = GetDegree(coefficientArray);
            double[] arrayOfCoefficients = TrimCoefficients(coefficientArray, degree);

            ComplexNumber[] roots = FindComplexRoots(arrayOfCoefficients, degree);

            return roots;
        }

       /// <summary>
        /// Find the polynomial root of the given coefficient array.
       /// </summary>
       /// <param name="coefficientArray"></param>
        /// <returns></returns>
        public static ComplexNumber[] FindRoot(double[] coefficientArray)
        {
            int degree = GetDegree(coefficientArray);
            double[] arrayOfCoefficients = TrimCoefficients(coefficientArray, degree);

            ComplexNumber[] roots = FindComplexRoots(arrayOfCoefficients, degree);

            return roots;
        }

        /// <summary>
        /// Convert an angle to its equivalent angle in the range [0, PI*2)
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static float GetAngleInZeroTo2PI(float angle)
        {
            // The angle is raised to zero or above first, because % keeps the sign of the
            // dividend. Example: -PI/2 becomes 3*PI/2.
            while (angle < 0f)
                angle += ((float)System.Math.PI * 2f);
            return (angle % (2f * (float)System.Math.PI));
        }

        /// <summary>
        /// Convert an angle to its equivalent angle in the range [0, PI*2)
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static double GetAngleInZeroTo2PI(double angle)
        {
            while (angle < 0)
                angle += (System.Math.PI * 2);
            return (angle % (2 * System.Math.PI));
        }

        /// <summary>
        /// Convert an angle to its equivalent angle in the range [-PI, PI)
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static float GetAngleInMinusPIToPlusPI(float angle)
        {
            // After the two loops the angle lies in [-PI, PI]. The % does not change a value in
            // that range.
            while (angle < -(float)System.Math.PI)
                angle += (float)(System.Math.PI * 2f);
            while (angle > (float)System.Math.PI)
                angle -= (float)(System.Math.PI * 2f);
            return (float)(angle % (System.Math.PI * 2f));
        }


        /// <summary>
        /// Find the cross product of two vectors:
        /// 
        /// vectorA is defined as follows:
        ///  * the vector's origin is the endpoint of the middle line segment
        ///  * the vector's destination is the arrow point of the middle line segment
        /// 
        /// vectorB is defined as follows:
        ///  * the vector's origin is the endpoint of the middle line segment
        ///  * the vector's destination is the endpoint of the second line segment
        /// 
        /// Cross product is found by:
        ///  * calculating the x &amp; y components of each vector, vectorA &amp; vectorB
        ///  * calculating crossProduct = vectorA.x*vectorB.y - vectorA.y*vectorB.x
        /// 
        /// IF the cross product is POSITIVE - rotation
        ///  is counter-clockwise from vectorA to vectorB, where
        /// IF the cross product is NEGATIVE - rotation is clockwise
        ///  from vectorA to vectorB.
        ///</summary>
        /// <param name="vector1StartPoint"></param>
        /// <param name="commonPoint"></param>
        /// <param name="vector2EndPoint"></param>
        public static float CrossProduct(IxtadorPoint vector1StartPoint, IxtadorPoint commonPoint, IxtadorPoint vector2EndPoint)
        {

            // The first vector runs from the start point to the common point, and the second from
            // the common point to the end point. Example: (0,0), (1,0), (1,1) gives 1*1 - 0*0 = 1,
            // a left turn (counter-clockwise).
            float vector1x = commonPoint.X - vector1StartPoint.X;
            float vector1y = commonPoint.Y - vector1StartPoint.Y;

            float vector2x = vector2EndPoint.X - commonPoint.X;
            float vector2y = vector2EndPoint.Y - commonPoint.Y;

            float crossProduct = (vector1x * vector2y) - (vector1y * vector2x);

            return crossProduct;
        }
        /// <summary>
        /// The two vectors are built from independent start and end points. A positive result means
        /// vector2 is counter-clockwise of vector1.
        /// </summary>
        public static float CrossProduct(IxtadorPoint vector1StartPoint, IxtadorPoint vector1EndPoint,
            IxtadorPoint vector2StartPoint, IxtadorPoint vector2EndPoint)
        {

            float vector1x = vector1EndPoint.X - vector1StartPoint.X;
            float vector1y = vector1EndPoint.Y - vector1StartPoint.Y;

            float vector2x = vector2EndPoint.X - vector2StartPoint.X;
            float vector2y = vector2EndPoint.Y - vector2StartPoint.Y;

            float crossProduct = (vector1x * vector2y) - (vector1y * vector2x);

            return crossProduct;
        }


        /// <summary>
        /// Solve cosCoefficient*cos(x)+sinCoefficient*sin(x)=constant to find
        /// x, two x values where the equation will be true.
        /// </summary>
        /// <returns>True if two roots are found; false if no roots are found.</returns>
        public static bool SolveTrigonometricEquation(float cosCoefficient, float sinCoefficient, float constant, out float theta1, out float theta2)
        {
            // Writing a*cos x + b*sin x = c as sqrt(m)*sin(x + alpha) = -c...
            double m = cosCoefficient * cosCoefficient + sinCoefficient * sinCoefficient;
            // The strict > rejects the tangent case |c| == sqrt(m), which has a single root. It
            // also rejects a = b = 0.
            if (m > constant * constant)
            {
                double sqrtM = System.Math.Sqrt(m);
                // The argument order is (cos, sin) on purpose: alpha is the phase with tan(alpha)
                // = a/b, which fits the sin(x + alpha) form.
                double alpha = System.Math.Atan2((double)cosCoefficient, (double)sinCoefficient);
                // Example: cos x = 0.5 gives a = 1, b = 0, c = 0.5, so alpha = PI/2 and beta =
                // asin(-0.5) = -PI/6. The roots are -2*PI/3 and 2*PI/3 - PI... both satisfy cos =
                // -0.5 under this sign rule, so constant is on the right-hand side with the sign
                // flipped.
                double beta = System.Math.Asin(-constant / sqrtM);

                theta1 = (float)(-alpha + beta);
                // The second root is the mirror of beta in the sine, PI - beta. The roots are not
                // normalized, so they may fall outside [0, 2*PI).
                theta2 = (float)(-alpha + System.Math.PI - beta);
                return true;
            }
            else
            {
                theta1 = 0;
                theta2 = 0;
                return false;
            }
        }


        /// <summary>
        /// Solve cosCoefficient*cos(x)+sinCoefficient*sin(x)=constant to find
        /// x, two x values where the equation will be true.
        /// </summary>
        /// <returns>True if two roots are found; false if no roots are found.</returns>
        public static bool SolveTrigonometricEquation(double cosCoefficient, double sinCoefficient, double constant, out double theta1, out double theta2)
        {
            double m = cosCoefficient * cosCoefficient + sinCoefficient * sinCoefficient;
            if (m > constant * constant)
            {
                double sqrtM = System.Math.Sqrt(m);
                double alpha = System.Math.Atan2(cosCoefficient, sinCoefficient);
                double beta = System.Math.Asin(-constant / sqrtM);

                // The same formula as the float version, computed in double.
                theta1 = -alpha + beta;
                theta2 = -alpha - beta + System.Math.PI;
                return true;
            }
            else
            {
                theta1 = 0;
                theta2 = 0;
                return false;
            }
        }

        /// <summary>
        /// Find the standard deviation of a set of values.
        /// </summary>
        /// <param name="values">The collection of floats where standard deviation is desired.</param>
        /// <returns>A float that represents the standard deviation for the collection given.</returns>
        public static float StandardDeviation(params float[] values)
        {
            // This is the population deviation, dividing by n rather than n - 1. An empty array
            // gives NaN through the mean.
            float mean = MathUtil.Mean(values);
            float sum = 0f;
            foreach (float value in values)
            {
                float d = (float)value;
                sum += (float)((d - mean) * (d - mean));
            }

            // The sum is accumulated in float, so precision drops for large sets or large values.
            double retVal = System.Math.Sqrt((double)(sum / values.Length));
            return (float)retVal;
        }

        /// <summary>
        /// Find the sum of the items in a collection.
        /// </summary>
        /// <param name="values">The items to sum.</param>
        /// <returns>The sum of <paramref name="values"/>.</returns>
        public static float Sum(params float[] values)
        {
            // An empty array sums to 0.
            float sum = 0f;
            foreach (float value in values)
            {
                float d = (float)value;
                sum += (float)d;
            }
            return sum;
        }

        /// <summary>
        /// Find the mean (average) of the items in a collection.
        /// </summary>
        /// <param name="values">The items to average.</param>
        /// <returns>The average of <paramref name="values"/>.</returns>
        public static float Mean(params float[] values)
        {
            float sum = 0f;
            foreach (float value in values)
            {
                float d = (float)value;
                sum += (float)d;
            }
            // An empty array gives 0/0 = NaN rather than an exception.
            return sum / values.Length;
        }

        /// <summary>
        /// Converts an angle measured in radians to an approximately equivalent 
        /// angle measured in degrees.</summary>
        /// <param name="angleInRadians">The angle, in radians, to convert.</param>
        /// <returns>The angle, in degrees, equivalent to radians.</returns> 
        public static float ToDegrees(float angleInRadians)
        {
            float a = angleInRadians;
            // The multiply is carried out in double before narrowing back to float.
            return (float)(a * 180 / System.Math.PI);
        }

        /// <summary>
        /// Converts an angle measured in degrees to an approximately equivalent 
        /// angle measured in radians.</summary>
        /// <param name="angleInDegrees">The angle, in degrees, to convert.</param>
        /// <returns>The angle, in radians, equivalent to degrees.</returns>
        public static float ToRadians(float angleInDegrees)
        {
            float a = angleInDegrees;
            return (float)(a * System.Math.PI / 180);
        }
    }
}
