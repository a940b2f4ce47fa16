/*
 * Provides static numeric helpers for geometry: angle normalization and comparison, angular range
 * tests, tolerant equality, range checks, simple statistics, a trigonometric equation solver and
 * polynomial root finding. Angles are in radians and are brought into range by adding or
 * subtracting whole turns in loops, so running time grows with how many turns the input lies away.
 * Root finding trims leading zero coefficients, copies the rest into a fresh double array and
 * dispatches on the degree to a direct linear formula, the quadratic formula or a companion-matrix
 * path. The public FindRoot returns one ComplexNumber per degree.
 */
using System;
using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Util
{
    /// <summary>
    /// Contains math-related utility functions
    /// </summary>
    public sealed class MathUtil
    {
        #region Member Variables
        #endregion

        #region Constructor
        /// <summary>
        /// Private so this holder of static helpers cannot be instantiated from outside.
        /// </summary>
        private MathUtil()
        {
        }
        #endregion
        #region Destructor

        #endregion

        #region Accessors

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the 'angular' difference between startAngle and endAngle in the range 0 to 2Pi.
        /// All calculations are done in the counter-clockwise direction
        /// </summary>
        /// <param name="startAngle">Angle. The angle is always made positive before processing
        /// by adding integer multiples of 2Pi
        /// </param>
        /// <param name="endAngle">Angle. Integer multiples of 2Pi are added until it is not less than startAngle.
        /// </param>
        /// <returns>
        /// If endAngle is less than startAngle, the difference between 2Pi and (startAngle - endAngle) is returned.
        /// If endAngle is greater than or equal to startAngle, the difference between endAngle and startAngle is
        /// returned.
        ///</returns>
        public static float AngleDifferenceCCW(float startAngle, float endAngle)
        {
            // Only startAngle is made non-negative; endAngle is then raised by whole turns until
            // it is at least startAngle, so an equal pair gives 0. Example: start −π/2 and end 0
            // become 3π/2 and 2π, giving π/2.
            while (startAngle < 0)
            {
                startAngle += (float)Math.PI * 2;
            }

            while (endAngle < startAngle)
            {
                endAngle += (float)Math.PI * 2;
            }

            return endAngle - startAngle;
        }

        /// <summary>
        /// Returns true if both angles are equal within the specified tolerance, else false
        /// </summary>
        public static bool AngleEq(float angle1, float angle2, float tolerance)
        {
            // A direct match within tolerance is checked first, so equal angles need no stepping.
            if (MathUtil.FloatEq(angle1, angle2, tolerance)) return true;

            if (angle1 < angle2)
            {
                // angle1 is stepped by one turn toward angle2 and tested after every step,
                // including the step that carries it past angle2, so a match just beyond angle2 is
                // still found. Example: 0.01 against 2π with tolerance 0.02 becomes 6.2932 after
                // one step and matches.
                while (angle1 < angle2)
                {
                    angle1 += 2 * (float)Math.PI;
                    if (MathUtil.FloatEq(angle1, angle2, tolerance))
                    {
                        return true;
                    }
                }
            }
            else
            {
                // Mirror of the branch above, stepping downward; the loop ends once a value at or
                // below angle2 has been tested.
                while (angle1 > angle2)
                {
                    angle1 -= 2 * (float)Math.PI;
                    if (MathUtil.FloatEq(angle1, angle2, tolerance))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true if theta is inside the range defined by startAngle and sweepAngle, else false
        /// </summary>
        /// <remarks>
        /// if sweepAngle is positive, the range is defined in the counter-clockwise direction.
        /// if sweepAngle is negative, the range is defined in the clockwise direction.
        /// if sweepAngle is zero, returns false
        /// </remarks>
        public static bool AngleInsideRange(double theta, double startAngle, double sweepAngle)
        {
            // For a negative sweep theta is moved into (startAngle − 2π, startAngle] and must lie
            // strictly beyond startAngle + sweepAngle; for a positive sweep it is moved into
            // [startAngle, startAngle + 2π] and must lie strictly before startAngle + sweepAngle.
            // A theta equal to startAngle therefore counts as inside; only the far end is
            // excluded.
            const double PI2 = 2 * Math.PI;

            if (sweepAngle == 0) return false;

            if (sweepAngle <= 0)
            {
                // Example: theta 0.5, start 1, sweep −1: neither loop moves it, and 0.5 > 0 gives
                // true.
                while (theta < startAngle - PI2)
                    theta += PI2;

                while (theta > startAngle)
                    theta -= PI2;

                return (theta > startAngle + sweepAngle);
            }
            else
            {
                // Example: theta 6.3, start 0, sweep 1: one turn is removed, giving about 0.017,
                // which is below 1, so the result is true; theta −0.1 is instead raised to about
                // 6.18 and gives false.
                while (theta > startAngle + PI2)
                    theta -= PI2;

                while (theta < startAngle)
                    theta += PI2;

                return (theta < startAngle + sweepAngle);
            }
        }

        /// <summary>
        /// Returns true if theta is inside the range defined by startAngle and sweepAngle, else false
        /// </summary>
        ///<remarks>
        /// if sweepAngle is positive, the range is defined in the counter-clockwise direction.
        /// if sweepAngle is negative, the range is defined in the clockwise direction.
        /// if sweepAngle is zero, returns false
        ///</remarks>
        public static bool AngleInsideRange(float theta, float startAngle, float sweepAngle)
        {
            // Same steps as the double overload, carried out in float precision.
            const float PI2 = 2 * (float)Math.PI;

            if (sweepAngle == 0) return false;

            if (sweepAngle <= 0)
            {
                while (theta < startAngle - PI2)
                    theta += PI2;

                while (theta > startAngle)
                    theta -= PI2;

                return (theta > startAngle + sweepAngle);
            }
            else
            {
                while (theta > startAngle + PI2)
                    theta -= PI2;

                while (theta < startAngle)
                    theta += PI2;

                return (theta < startAngle + sweepAngle);
            }
        }

        /// <summary>
        /// Returns true if theta is inside OR ON the range defined by startAngle and sweepAngle
        /// </summary>
        /// <remarks>
        /// if sweepAngle is positive, the range is defined in the counter-clockwise direction.
        /// if sweepAngle is negative, the range is defined in the clockwise direction.
        /// if sweepAngle is zero, result is true only if startAngle is equal to theta
        /// </remarks>
        public static bool AngleOnOrInsideRange(double theta, double startAngle, double sweepAngle)
        {
            // Same normalization as AngleInsideRange, but both ends of the range are included by
            // using >= and <=.
            const double PI2 = 2 * Math.PI;

            // With no sweep the raw values are compared, so angles that differ by a whole turn are
            // not treated as equal here.
            if (sweepAngle == 0) return (startAngle == theta);

            if (sweepAngle <= 0)
            {
                while (theta < startAngle - PI2)
                    theta += PI2;

                while (theta > startAngle)
                    theta -= PI2;

                return (theta >= startAngle + sweepAngle);
            }
            else
            {
                while (theta > startAngle + PI2)
                    theta -= PI2;

                while (theta < startAngle)
                    theta += PI2;

                return (theta <= startAngle + sweepAngle);
            }
        }

        /// <summary>
        /// Returns true if theta is inside OR ON the range defined by startAngle and sweepAngle
        /// </summary>
        /// <remarks>
        /// if sweepAngle is positive, the range is defined in the counter-clockwise direction.
        /// if sweepAngle is negative, the range is defined in the clockwise direction.
        /// if sweepAngle is zero, result is true only if startAngle is equal to theta
        /// </remarks>
        public static bool AngleOnOrInsideRange(float theta, float startAngle, float sweepAngle)
        {
            // Float twin of the double overload above.
            const float PI2 = 2 * (float)Math.PI;

            if (sweepAngle == 0) return (startAngle == theta);

            if (sweepAngle <= 0)
            {
                while (theta < startAngle - PI2)
                    theta += PI2;

                while (theta > startAngle)
                    theta -= PI2;

                return (theta >= startAngle + sweepAngle);
            }
            else
            {
                while (theta > startAngle + PI2)
                    theta -= PI2;

                while (theta < startAngle)
                    theta += PI2;

                return (theta <= startAngle + sweepAngle);
            }
        }

        /// <summary>
        /// Returns true if theta is inside OR ON the range defined by startAngle and sweepAngle
        /// Points that are within the specified tolerance of the range boundaries will be considered On the range
        /// </summary>
        /// <remarks>
        /// if sweepAngle is positive, the range is defined in the counter-clockwise direction.
        /// if sweepAngle is negative, the range is defined in the clockwise direction.
        /// if sweepAngle is zero, result is true only if startAngle is within the specified tolerance of theta
        /// </remarks>
        public static bool AngleOnOrInsideRange(double theta, double startAngle, double sweepAngle, double tolerance)
        {
            // The normalization window starts tolerance before startAngle, so a theta slightly
            // behind the start stays there instead of moving a full turn ahead, and the far end is
            // extended by tolerance. Example: start 0, sweep 1, tolerance 0.01, theta −0.005 stays
            // −0.005 and passes because it is at most 1.01.
            const double PI2 = 2 * Math.PI;

            // A zero sweep accepts a theta within tolerance of startAngle, without wrapping by
            // whole turns.
            if (sweepAngle == 0) return ((startAngle - tolerance <= theta) && (startAngle + tolerance >= theta));

            if (sweepAngle <= 0)
            {
                while (theta < startAngle + tolerance - PI2)
                    theta += PI2;

                while (theta > startAngle + tolerance)
                    theta -= PI2;

                return (theta >= startAngle + sweepAngle - tolerance);
            }
            else
            {
                while (theta > startAngle - tolerance + PI2)
                    theta -= PI2;

                while (theta < startAngle - tolerance)
                    theta += PI2;

                return (theta <= startAngle + sweepAngle + tolerance);
            }
        }

        /// <summary>
        /// Returns true if theta is inside OR ON the range defined by startAngle and sweepAngle
        /// Points that are within the specified tolerance of the range boundaries will be considered On the range
        /// </summary>
        /// <remarks>
        /// if sweepAngle is positive, the range is defined in the counter-clockwise direction.
        /// if sweepAngle is negative, the range is defined in the clockwise direction.
        /// if sweepAngle is zero, result is true only if startAngle is within the specified tolerance of theta
        /// </remarks>
        public static bool AngleOnOrInsideRange(float theta, float startAngle, float sweepAngle, float tolerance)
        {
            // Float twin of the tolerant double overload.
            const float PI2 = 2 * (float)Math.PI;

            if (sweepAngle == 0) return ((startAngle - tolerance <= theta) && (startAngle + tolerance >= theta));

            if (sweepAngle <= 0)
            {
                while (theta < startAngle + tolerance - PI2)
                    theta += PI2;

                while (theta > startAngle + tolerance)
                    theta -= PI2;

                return (theta >= startAngle + sweepAngle - tolerance);
            }
            else
            {
                while (theta > startAngle - tolerance + PI2)
                    theta -= PI2;

                while (theta < startAngle - tolerance)
                    theta += PI2;

                return (theta <= startAngle + sweepAngle + tolerance);
            }
        }

        /// <summary>
        /// Returns true if both values are equal within the specified tolerance, else false
        /// </summary>
        public static bool DoubleEq(double value1, double value2, double tolerance)
        {
            // The product equals d² − tolerance² with d = value1 − value2, so it is non-positive
            // exactly when |d| ≤ |tolerance|; the sign of tolerance does not matter. Example: 1.0
            // and 1.05 with tolerance 0.1 give −0.0075, so true.
            return ((value1 - value2 - tolerance) * (value1 - value2 + tolerance)) <= 0;
        }

        /// <summary>
        /// Returns the roots corresponding to the specified coefficients
        /// </summary>
        /// <param name="coefficientArray">
        /// Coefficients in order of descending power; leading zero coefficients are ignored.
        /// </param>
        public static ComplexNumber[] FindRoot(double[] coefficientArray)
        {
            // Example: {0, 0, 1, −3, 2} has degree 2, is trimmed to {1, −3, 2} and yields roots 2
            // and 1. An all-zero array gives degree 0 and an empty result; an empty array throws
            // when its first element is read.
            int indexOflastNonZeroCoefficient = FindIndexOfLastNonZeroCoefficient(coefficientArray);

            return FindRoot(GetCoefficients(coefficientArray, indexOflastNonZeroCoefficient), indexOflastNonZeroCoefficient);
        }

        /// <summary>
        /// Returns the roots corresponding to the specified coefficients
        /// </summary>
        /// <param name="coefficientArray">
        /// Coefficients in order of descending power; leading zero coefficients are ignored.
        /// </param>
        public static ComplexNumber[] FindRoot(float[] coefficientArray)
        {
            // Same as the double overload; GetCoefficients widens the trimmed coefficients to
            // double.
            int indexOflastNonZeroCoefficient = FindIndexOfLastNonZeroCoefficient(coefficientArray);

            return FindRoot(GetCoefficients(coefficientArray, indexOflastNonZeroCoefficient), indexOflastNonZeroCoefficient);
        }

        /// <summary>
        /// Returns true if both values are equal within the specified tolerance, else false
        /// </summary>
        public static bool FloatEq(float value1, float value2, float tolerance)
        {
            // Same product test as DoubleEq, evaluated in float.
            return ((value1 - value2 - tolerance) * (value1 - value2 + tolerance)) <= 0;
        }

        /// <summary>
        /// Returns the equivalent angle value in the range -PI to +PI
        /// </summary>
        public static float GetAngleInMinusPIToPlusPI(float angle)
        {
            // After the loops the value lies in [−π, π], so the final modulo leaves it unchanged.
            // Example: 4 becomes 4 − 2π ≈ −2.283.
            while (angle < -(float)Math.PI)
            {
                angle += (float)(2 * Math.PI);
            }

            while (angle > (float)Math.PI)
            {
                angle -= (float)(2 * Math.PI);
            }

            return (float)(angle % (Math.PI * 2d));
        }

        /// <summary>
        /// Returns the equivalent angle value in the range 0 to + 2 * PI
        /// </summary>
        public static double GetAngleInZeroTo2PI(double angle)
        {
            // Negative inputs are raised by whole turns, then the modulo removes whole turns from
            // large positives, giving [0, 2π); exactly 2π maps to 0. Example: −1 becomes about
            // 5.283, and 7 becomes about 0.717.
            while (angle < 0)
            {
                angle += (Math.PI + Math.PI);
            }

            return angle % (Math.PI * 2d);
        }

        /// <summary>
        /// Returns the equivalent angle value in the range 0 to + 2 * PI
        /// </summary>
        public static float GetAngleInZeroTo2PI(float angle)
        {
            while (angle < 0)
            {
                angle += (float)(Math.PI + Math.PI);
            }

            // The modulo is taken in double and the result is narrowed back to float.
            return (float)(angle % (Math.PI * 2d));
        }

        /// <summary>
        /// Returns the Mean value of the set of values
        /// </summary>
        public static float Mean(params float[] values)
        {
            float returnValue = 0;
            foreach (float value in values)
            {
                returnValue += value;
            }
            // An empty array divides 0 by 0 in float and returns NaN.
            return returnValue / values.Length;
        }

        /// <summary>
        /// Returns true if solvable i.e. only if
        /// (cosCoefficient * cosCoefficient + sinCoefficient * sinCoefficient)
        ///
        /// is greater than constant * constant, else returns false
        /// </summary>
        public static bool SolveTrigonometricEquation(double cosCoefficient, double sinCoefficient, double constant
            , out double theta1, out double theta2)
        {
            if ((cosCoefficient * cosCoefficient + sinCoefficient * sinCoefficient) > (constant * constant))
            {
                double hypotenuse = Math.Sqrt((cosCoefficient * cosCoefficient + sinCoefficient * sinCoefficient));
                // Solves cosCoefficient·cosθ + sinCoefficient·sinθ + constant = 0 by rewriting the
                // first two terms as hypotenuse·sin(θ + phi), with Atan2 taking cosCoefficient as
                // y and sinCoefficient as x. The strict > excludes the tangent case where the two
                // solutions coincide, and two zero coefficients are never solvable.
                double phi = Math.Atan2(cosCoefficient, sinCoefficient);
                double asinX = Math.Asin(-constant / hypotenuse);

                theta1 = -phi + asinX;
                // These are the two solutions of sin(θ + phi) = −constant/hypotenuse, and neither
                // is normalized. Example: coefficients 0, 1, 0 give phi 0, asinX 0 and thetas 0
                // and π.
                theta2 = -phi - asinX + Math.PI;

                return true;
            }

            // Both outputs are zeroed because out parameters must be assigned on every path.
            theta1 = 0;
            theta2 = 0;

            return false;
        }

        /// <summary>
        /// Returns true if solvable i.e. only if
        /// (cosCoefficient * cosCoefficient + sinCoefficient * sinCoefficient)
        ///
        /// is greater than constant * constant, else returns false
        /// </summary>
        public static bool SolveTrigonometricEquation(float cosCoefficient, float sinCoefficient, float constant
            , out float theta1, out float theta2)
        {
            // The squares are summed in float and then widened; the rest runs in double and is
            // narrowed at the end.
            if (((double)(cosCoefficient * cosCoefficient + sinCoefficient * sinCoefficient)) > ((double)(constant * constant)))
            {
                double hypotenuse = Math.Sqrt((double)(cosCoefficient * cosCoefficient + sinCoefficient * sinCoefficient));
                double phi = Math.Atan2((double)cosCoefficient, (double)sinCoefficient);
                double asinX = Math.Asin(-constant / hypotenuse);

                theta1 = (float)(-phi + asinX);
                theta2 = (float)(-phi + Math.PI - asinX);

                return true;
            }

            theta1 = 0;
            theta2 = 0;

            return false;
        }

        /// <summary>
        /// Returns the StandardDeviation of the set of values
        /// </summary>
        public static float StandardDeviation(params float[] values)
        {
            float mean = Mean(values);

            float sumOfSquares = 0;

            foreach (float value in values)
            {
                sumOfSquares += (value - mean)*(value - mean);
            }

            // Divides by the count, not count − 1, giving the population deviation. Example: {1,
            // 3} has mean 2 and squared deviations summing to 2, so the result is 1. Empty input
            // yields NaN through Mean.
            return (float) Math.Sqrt(sumOfSquares/values.Length);
        }

        /// <summary>
        /// Returns the sum of all values that are passed in
        /// </summary>
        public static float Sum(params float[] values)
        {
            float retVal = 0;
            foreach (float value in values)
            {
                retVal += value;
            }
            // Empty input returns 0.
            return retVal;
        }

        /// <summary>
        /// Returns true if valueToCheck is between value1 and value2
        /// Endpoints not included for range test
        /// </summary>
        public static bool ValueInsideRange(double valueToCheck, double value1, double value2)
        {
            // The two differences have opposite signs only when the value lies strictly between
            // the bounds, in either order. Example: 5 with bounds 10 and 1 gives 4 × −5 < 0, so
            // true; a value equal to a bound gives 0 and false.
            return (valueToCheck - value1) * (valueToCheck - value2) < 0;
        }

        /// <summary>
        /// Returns true if valueToCheck is between value1 and value2
        /// Endpoints not included for range test
        /// </summary>
        public static bool ValueInsideRange(int valueToCheck, int value1, int value2)
        {
            // In an unchecked context a product beyond the int range wraps around, and the sign
            // test then reflects the wrapped value.
            return (valueToCheck - value1) * (valueToCheck - value2) < 0;
        }

        /// <summary>
        /// Returns true if valueToCheck is between value1 and value2
        /// Endpoints not included for range test
        /// </summary>
        public static bool ValueInsideRange(float valueToCheck, float value1, float value2)
        {
            return (valueToCheck - value1) * (valueToCheck - value2) < 0;
        }

        /// <summary>
        /// Returns true if valueToCheck is between value1 and value2 or is equal to value1 or value2
        /// </summary>
        public static bool ValueOnOrInsideRange(double valueToCheck, double value1, double value2)
        {
            // Allowing a zero product includes both bounds; when value1 equals value2, only that
            // single value passes.
            return (valueToCheck - value1) * (valueToCheck - value2) <= 0;
        }

        /// <summary>
        /// Returns true if valueToCheck is between value1 and value2 or is equal to value1 or value2
        /// </summary>
        public static bool ValueOnOrInsideRange(int valueToCheck, int value1, int value2)
        {
            return (valueToCheck - value1) * (valueToCheck - value2) <= 0;
        }

        /// <summary>
        /// Returns true if valueToCheck is between value1 and value2 or is equal to value1 or value2
        /// </summary>
        public static bool ValueOnOrInsideRange(float valueToCheck, float value1, float value2)
        {
            return (valueToCheck - value1) * (valueToCheck - value2) <= 0;
        }

        #endregion
        #region Protected Methods

        #endregion

        #region Event Handlers

        #endregion

        #region Private Methods

        // Returns the polynomial degree, i.e. the number of coefficients after the leading zeros, minus one
        private static int FindIndexOfLastNonZeroCoefficient(float[] coefficientArray)
        {
            // returnValue counts leading zeros; the break at the last index keeps an all-zero
            // array from reading past its end, and the result is then 0. Example: {0, 0, 1, −3, 2}
            // stops at index 2 and returns 4 − 2 = 2.
            int returnValue = 0;
            int maximumIndexValue = coefficientArray.Length - 1;
            while (coefficientArray[returnValue] == 0)
            {
                if (returnValue >= maximumIndexValue)
                {
                    break;
                }
                else
                {
                    returnValue++;
                }
            }
            return (coefficientArray.Length - 1) - returnValue;
        }

        // Returns the polynomial degree, i.e. the number of coefficients after the leading zeros, minus one
        private static int FindIndexOfLastNonZeroCoefficient(double[] coefficientArray)
        {
            int returnValue = 0;
            int maximumIndexValue = coefficientArray.Length - 1;
            while (coefficientArray[returnValue] == 0.0)
            {
                if (returnValue >= maximumIndexValue)
                {
                    break;
                }
                else
                {
                    returnValue++;
                }
            }
            // Equal to the float overload's result, written as maximumIndexValue minus the leading
            // zeros.
            return (maximumIndexValue - returnValue);
        }

        private static void findRootofPolynomial(double[] coefficients, int degree, out double[] realParts,
            out double[] imaginaryParts)
        {
            int row;
            // The companion matrix is fixed at this size, so the general branch needs a degree of
            // at most 50, or its indexing throws.
            const int MAX = 50; //Max degree of a polynomial
            // create buffers
            realParts = new double[1000];
            imaginaryParts = new double[1000];

            if (degree != 0)
            {
                if (degree == 1)
                {
                    realParts = new double[degree];
                    imaginaryParts = new double[degree];

                    // Root of coefficients[0]·x + coefficients[1] = 0; the new imaginary buffer
                    // stays 0. Example: {2, −4} gives 2.
                    realParts[0] = (-coefficients[1])/coefficients[0];
                }
                else if (degree == 2)
                {
                    SolveQuadratic(coefficients, degree, out realParts, out imaginaryParts);
                }
                else if (degree == 3)
                {
                    SolveCubic(coefficients, degree, out realParts, out imaginaryParts);
                }
                else
                {
                    // Reverses in place, so coefficients[k] holds the x^k coefficient and
                    // coefficients[degree] the leading one; FindRoot passes a fresh array from
                    // GetCoefficients, so the caller's input is untouched.
                    Array.Reverse(coefficients);
                    double[,] companionMatrix = new double[MAX,MAX]; //ceates a 50 x 50 array

                    for (int column = 0; column < degree; column++)
                    {
                        // The first row holds the negated lower coefficients divided by the
                        // leading one, highest power first: column 0 gets −c[degree−1]/c[degree].
                        // Together with the ones below the diagonal this forms the companion
                        // matrix, whose eigenvalues are the polynomial's roots.
                        companionMatrix[0, column] = -coefficients[(degree - column) - 1]/coefficients[degree];

                        for (row = 1; row < degree; row++)
                        {
                            companionMatrix[row, column] = 0;
                        }
                        // Each column is zeroed before its subdiagonal 1 is set, because reversing
                        // these steps would erase the 1; the last column has no row below the
                        // block to hold one.
                        if (column != (degree - 1))
                        {
                            companionMatrix[column + 1, column] = 1;
                        }
                    }
                    // Only the top-left degree × degree block of the 50 × 50 matrix is filled, and
                    // degree is passed as the active size.
                    ReduceToHessenberg(companionMatrix, degree);
                    ComputeEigenvalues(companionMatrix, degree, realParts, imaginaryParts);

                    // sort the roots by their real part
                    for (row = 1; row < degree; row++)
                    {
                        // Insertion sort over the first degree entries that moves each imaginary
                        // part with its real part; the strict > keeps equal real parts in the
                        // order they were found.
                        double realPart = realParts[row];
                        double imaginaryPart = imaginaryParts[row];
                        int index = row - 1;
                        while (index >= 0 && realParts[index] > realPart)
                        {
                            realParts[index + 1] = realParts[index];
                            imaginaryParts[index + 1] = imaginaryParts[index];
                            index--;
                        }
                        realParts[index + 1] = realPart;
                        imaginaryParts[index + 1] = imaginaryPart;
                    }
                }
            }
        }

        private static ComplexNumber[] FindRoot(double[] coefficients, int degree)
        {
            double[] realParts, imaginaryParts;
            findRootofPolynomial(coefficients, degree, out realParts, out imaginaryParts);

            // One entry per degree, filled from the start of the buffers; degree 0 yields an empty
            // array.
            ComplexNumber[] returnValue = new ComplexNumber[degree];

            for (int index = 0; index < degree; ++index)
            {
                returnValue[index].RealNumber = realParts[index];
                returnValue[index].ImaginaryNumber = imaginaryParts[index];
            }

            return returnValue;
        }

        // Returns the last 'degree + 1' elements of 'coefficientArray'
        private static double[] GetCoefficients(float[] coefficientArray, int degree)
        {
            int count = degree;
            double[] coefficients = new double[count + 1];

            float[] sourceArray = coefficientArray;
            int lastIndex = (sourceArray.Length - 1);
            // offset equals the number of leading zeros dropped. Example: {0, 2, 3} with degree 1
            // gives offset 1 and {2.0, 3.0}.
            int offset = (lastIndex - degree);

            for (int index = 0; index <= degree; index++)
            {
                coefficients[index] = coefficientArray[offset + index];
            }
            return coefficients;
        }

        // Returns the last nValue + 1 elements of the doubleArray.
        private static double[] GetCoefficients(double[] doubleArray, int nValue)
        {
            // Always builds a new array, which the general root path may then reverse without
            // touching the caller's input.
            double[] coefficients = new double[nValue + 1];
            int offset = ((doubleArray.Length - 1) - nValue);
            for (int i = 0; i <= nValue; i++)
            {
                coefficients[i] = doubleArray[offset + i];
            }
            return coefficients;
        }

        private static void SolveQuadratic(double[] coefficients, int degree, out double[] realParts, out double[] imaginaryParts)
        {
            double a, b, c, discriminant;

            // create two result buffers
            realParts = new double[1000];
            imaginaryParts = new double[1000];

            // Callers reach this only with degree 2.
            if (degree == 2)
            {
                a = coefficients[0];
                b = coefficients[1];
                c = coefficients[2];
                // A positive discriminant gives two real roots, the one with the + square root
                // first; zero falls to the else branch and yields a double real root with zero
                // imaginary parts. Example: {1, −3, 2} has discriminant 1 and roots 2 and 1.
                if ((discriminant = (b*b) - ((4*a)*c)) > 0)
                {
                    realParts[0] = (-b + Math.Sqrt(discriminant))/((double) (2*a));
                    realParts[1] = (-b - Math.Sqrt(discriminant))/((double) (2*a));
                    imaginaryParts[0] = 0;
                    imaginaryParts[1] = 0;
                }
                else
                {
                    // Negated so the square root is real; the roots are the conjugate pair −b/2a ±
                    // i·√(−discriminant)/2a. Example: {1, 0, 1} gives 0 ± 1i.
                    discriminant = -discriminant;
                    realParts[0] = (-b)/((double) (2*a));
                    realParts[1] = (-b)/((double) (2*a));
                    imaginaryParts[0] = Math.Sqrt(discriminant)/((double) (2*a));
                    imaginaryParts[1] = -Math.Sqrt(discriminant)/((double) (2*a));
                }
            }
        }

        private static void SolveCubic(double[] coefficients, int degree, out double[] realParts, out double[] imaginaryParts)
        {
            realParts = new double[1000];
            imaginaryParts = new double[1000];
        }

        private static void ComputeEigenvalues(double[,] matrix, int size, double[] realParts, double[] imaginaryParts)
        {
        }

        private static void ReduceToHessenberg(double[,] matrix, int size)
        {
        }

        #endregion
    }
}
