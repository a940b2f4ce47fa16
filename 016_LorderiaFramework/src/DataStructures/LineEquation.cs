using System;
using System.Linq;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Util;

namespace Lorderia.Framework.DataStructures
{
    /// <summary>
    /// A class representing the Equation of a Line.
    /// This will be of the form ax + by + c. This class contains methods for rotation.
    /// </summary>
    public sealed partial class LineEquation
    {
        #region Data Members

        /// <summary>
        /// The value of a in the equation.
        /// </summary>
        double aCoefficient;

        /// <summary>
        /// The value of b in the equation.
        /// </summary>
        double bCoefficient;

        /// <summary>
        /// The value of c in the equation.
        /// </summary>
        double cCoefficient;

        #endregion


        #region Constructures

        /// <summary>
        /// Constructor to initialize the equation with known coefficients. 
        /// </summary>
        /// <param name="a">Co-efficient of x</param>
        /// <param name="b">Co-efficient of y</param>
        /// <param name="c">Co-efficient of the constant</param>
        public LineEquation()
        {
        }

        /// <summary>
        /// The equation of the line through the start and end point of a line shape.
        /// </summary>
        public LineEquation(LorderiaLine line)
            : this(line.StartPoint, line.EndPoint)
        {
        }

        public LineEquation(double a, double b, double c)
        {
            aCoefficient = a;
            bCoefficient = b;
            cCoefficient = c;
        }

        /// <summary>
        /// Constructor to initialize the equation using two points-startpoint and endpoint of the line.
        /// The direction of the line is thus from the startPoint to the endPoint.
        /// </summary>
        /// <param name="startPoint">Start Point On Line</param>
        /// <param name="endPoint">End Point On Line</param>
        public LineEquation(LorderiaPoint startPoint, LorderiaPoint endPoint)
        {
            // Line formed by the equation X(Y0-Y1) + Y(X1-X0) + Y0(X0-X1) - X0(Y0-Y1) = 0

            aCoefficient = (double)startPoint.Y - endPoint.Y;
            bCoefficient = -((double)startPoint.X - endPoint.X);
            // The coefficients come from the determinant form of the line through two points, so
            // both points give zero when substituted.
            cCoefficient = startPoint.Y * ((double)startPoint.X - endPoint.X) -
                           startPoint.X * ((double)startPoint.Y - endPoint.Y);

            // A is scaled to 1 only when the line is not horizontal; a horizontal line keeps its
            // raw B and C, so callers cannot assume A is always 0 or 1 with B normalised.
            if (aCoefficient != 0)
            {
                // Set Values to one. To prevent errors due to Changes in data type
                bCoefficient = bCoefficient / aCoefficient;
                // B and C are divided before A is overwritten, because both divisions need the
                // original A.
                cCoefficient = cCoefficient / aCoefficient;
                aCoefficient = 1;
            }
        }

        /// <summary>
        /// Constructor to initialize the equation using two float points(X0 Y0) and (X1 Y1).
        /// The direction of the line is thus from the X0,Y0 to X1, Y1.
        /// </summary>
        public LineEquation(float startPointX, float startPointY,
                            float endPointX, float endPointY)
        {
            // Line formed by the equation X(Y0-Y1) + Y(X1-X0) + Y0(X0-X1) - X0(Y0-Y1) = 0

            aCoefficient = (double)startPointY - endPointY;
            bCoefficient = -((double)startPointX - endPointX);
            cCoefficient = startPointY * ((double)startPointX - endPointX) -
                           startPointX * ((double)startPointY - endPointY);

            // Same normalisation as the point constructor: when the line is horizontal, A is zero
            // and nothing is scaled.
            if (aCoefficient != 0)
            {
                // Set Values divided by A to one. To prevent errors due to Larger Data types
                // Example : 100X+200Y+300 = 0 would simplify  to X+2Y+3 = 0
                bCoefficient = bCoefficient / aCoefficient;
                // Example: start (0,0), end (2,4) gives A=-4, B=2, C=0, which becomes X - 0.5Y + 0
                // = 0.
                cCoefficient = cCoefficient / aCoefficient;
                aCoefficient = 1;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Co-efficient of X
        /// </summary>
        public double A
        {
            get
            { return aCoefficient; }
            set
            { aCoefficient = value; }
        }

        /// <summary>
        /// Co-efficient of Y
        /// </summary>
        public double B
        {
            get
            { return bCoefficient; }
            set
            { bCoefficient = value; }
        }

        /// <summary>
        /// Co-efficient of constant
        /// </summary>
        public double C
        {
            get
            { return cCoefficient; }
            set
            { cCoefficient = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// To substitute the values of Point X & Y in the equation of a line
        /// </summary>
        /// <param name="point">Point with X & Y values</param>
        /// <returns>result of ax+by+c</returns>
        public double SubstitutePoint(LorderiaPoint point)
        {
            // The sign of the result tells which side of the line the point lies on, and zero
            // means on the line; its size is a distance only when A squared plus B squared is 1.
            return aCoefficient * point.X + bCoefficient * point.Y + cCoefficient;
        }

        /// <summary>
        /// To substitute the values of x & y in the equation of a line
        /// </summary>
        /// <param name="x">X value</param>
        /// <param name="y">Y value</param>
        /// <returns>result of ax+by+c</returns>
        public double SubstitutePoint(double x, double y)
        {
            return aCoefficient * x + bCoefficient * y + cCoefficient;
        }

        /// <summary>
        /// To substitute values of x & y from a line in the equation of a line
        /// </summary>
        /// <param name="line">LorderiaLine</param>
        /// <param name="point">LorderiaPoint</param>
        /// <returns>result of ax+by+c</returns>
        public static double SubstitutePoint(LorderiaLine line, LorderiaPoint point)
        {
            LineEquation equation = new LineEquation(line);
            return equation.SubstitutePoint(point);
        }
        #endregion

        /// <summary>
        /// To Get a New Rotated equation when rotated by a given angle
        /// A rotation angle of 0 returns an unrotated copy of the Line Equation.
        /// Otherwise a new rotated Line Equation is created.
        /// </summary>
        /// <param name="angle">Radians</param>
        /// <returns>Equation of the Rotated Line</returns>
        public LineEquation GetRotatedEquation(float angle)
        {
            LineEquation rotatedEquation = new LineEquation(A, B, C);

            // A zero angle, or an equation with A and B both zero, returns a plain copy of the
            // coefficients.
            if (angle != 0)
            {
                // If A and B are not both Zero.
                // Let X On the Line Remain Constant and Change The Value Of Y.
                // Rotate The New Point of X and Y By And Angle 'angle' with respect to a center being the standard x,y origin.
                // Construct Another Rotated Line in a similar manner by Changing X
                // New Line Equation Can then be formed by Two Rotated Points.
                LorderiaPoint PointFoundX1 = new LorderiaPoint();
                LorderiaPoint PointFoundX2 = new LorderiaPoint();

                if (A != 0 || B != 0)
                {
                    // Two distinct points on the line are picked, rotated about the origin, and
                    // then joined into a new equation; each branch chooses points that avoid
                    // dividing by a zero coefficient.
                    if (A == 0)
                    {
                        PointFoundX1.X = 0;
                        PointFoundX1.Y = (float)((-1 * C) / B);
                        PointFoundX2.X = 1;
                        PointFoundX2.Y = (float)((-1 * C) / B);
                    }
                    else if (B == 0)
                    {
                        PointFoundX1.Y = 0;
                        PointFoundX1.X = (float)((-1 * C) / A);
                        PointFoundX2.Y = 1;
                        PointFoundX2.X = (float)((-1 * C) / A);
                    }
                    else
                    {
                        // The points at X = 0 and X = 1 are used here; they are always distinct
                        // because B is not zero.
                        PointFoundX1.X = 0;
                        PointFoundX1.Y = (float)((-1 * C) / B);
                        PointFoundX2.X = 1;
                        PointFoundX2.Y = (float)((-1 * C - A) / B);
                    }
                    // Points are stored as float, so the rotated equation loses precision compared
                    // with the double coefficients.
                    PointFoundX1.Rotate(angle);
                    PointFoundX2.Rotate(angle);
                    rotatedEquation = new LineEquation(PointFoundX1, PointFoundX2);
                }
            }
            return rotatedEquation;
        }

        #region Intersection Point Methods

        /// <summary>
        /// To Compute the intersection Point Of two Lines.
        /// NOTE : Point of Intersection shall exist for entire line i.e. -infinity to + infinity in both directions.
        /// e.g.If the two lines are represented by (3X+5) = 0 and (5Y) = 0
        /// The solution uses the determinant Rule for solving a system of equations.
        /// </summary>
        /// <param name="lineEquation">LineEquation to find intersection point with</param>
        /// <returns>Point of Intersction, Null if No Point Of Intersection</returns>
        public LorderiaPoint Intersection(LineEquation lineEquation)
        {
            LorderiaPoint pointOfIntersection = new LorderiaPoint();

            // Both A zero means both lines are horizontal, and both B zero means both are
            // vertical; parallel lines have no single crossing, so null is returned.
            if (this.A == 0 && lineEquation.A == 0 || this.B == 0 && lineEquation.B == 0)
                pointOfIntersection = null;
            else if (this.A == 0 && lineEquation.B == 0)
            {
                pointOfIntersection.Y = (float)(-1 * C / B);
                pointOfIntersection.X = (float)(-1 * lineEquation.C / lineEquation.A);
            }
            else if (this.B == 0 && lineEquation.A == 0)
            {
                pointOfIntersection.Y = (float)(-1 * lineEquation.C / lineEquation.B);
                pointOfIntersection.X = (float)(-1 * C / A);
            }
            else if (this.A != lineEquation.A || this.B != lineEquation.B ||
                this.A != this.B || lineEquation.A != lineEquation.B)
            {
                // Cramer's rule: a zero determinant means parallel or coincident lines, and null
                // is returned.
                double determinant = -1 * lineEquation.A * this.B + this.A * lineEquation.B;
                if (determinant == 0)
                    return null;

                double y = ((lineEquation.A * this.C - this.A * lineEquation.C) /
                    determinant);

                pointOfIntersection.Y = (float)y;
                // X is recovered by adding the two equations; if the A values cancel, it subtracts
                // them instead, and if that is zero too there is no usable X.
                if (this.A + lineEquation.A != 0)
                    pointOfIntersection.X = (float)(-1 * (this.C + lineEquation.C + y * (this.B + lineEquation.B)) /
                        (this.A + lineEquation.A));
                else
                {
                    if (this.A - lineEquation.A != 0)
                        pointOfIntersection.X = (float)(-1 * (this.C - lineEquation.C + y * (this.B - lineEquation.B)) /
                        (this.A - lineEquation.A));
                    else
                        pointOfIntersection = null;
                }
            }
            else
            {
                pointOfIntersection = null;
            }

            return pointOfIntersection;
        }

        /// <summary>
        /// To Compute the intersection Point Of LineEquation and Line.
        /// NOTE : Both lines are treated as infinite lines.
        /// </summary>
        /// <param name="line">Line to find intersection point with</param>
        /// <returns>Point of Intersction, Null if No Point Of Intersection</returns>
        public LorderiaPoint Intersection(LorderiaLine line)
        {
            LorderiaPoint pointOfIntersection = new LorderiaPoint();

            pointOfIntersection = null;
            pointOfIntersection = Intersection(new LineEquation(line));
            return pointOfIntersection;
        }

        /// <summary>
        /// To Compute the intersection Point Of LineEquation and Line.
        /// NOTE : Point of Intersection must lie on the segment between startPoint and endPoint.
        /// </summary>
        /// <param name="startPoint">Start point of the segment</param>
        /// <param name="endPoint">End point of the segment</param>
        /// <returns>Point of Intersction, Null if No Point Of Intersection</returns>
        public LorderiaPoint Intersection(LorderiaPoint startPoint, LorderiaPoint endPoint)
        {
            LorderiaPoint pointOfIntersection = new LorderiaPoint();

            pointOfIntersection = null;
            pointOfIntersection = Intersection(new LineEquation(startPoint, endPoint));
            
            // A start value of -5 lies outside 0..1, so a missing crossing fails the segment test
            // below.
            double t = -5;
            if (pointOfIntersection != null)
                t = PointUtil.FindParametricTOfAPointOnLine(pointOfIntersection, startPoint, endPoint);
            else
                pointOfIntersection = null;
            // t must lie in [0,1] for the point to fall between startPoint and endPoint; a NaN t
            // fails both comparisons and is rejected.
            if (!(t >= 0) || !(t <= 1))
                pointOfIntersection = null;

            return pointOfIntersection;
        }

        /// <summary>
        /// To Compute the intersection Point Of two Lines.
        /// NOTE : Both lines are treated as infinite lines.
        /// </summary>
        /// <param name="line1">First Line Of type LorderiaLine</param>
        /// <param name="line2">Second Line Of type LorderiaLine</param>
        /// <returns>Point of Intersection, Null if No Point Of Intersection</returns>
        public static LorderiaPoint Intersection(LorderiaLine line1, LorderiaLine line2)
        {
            LorderiaPoint pointOfIntersection = new LorderiaPoint();
            pointOfIntersection = null;
            pointOfIntersection = new LineEquation(line1).Intersection(new LineEquation(line2));
            return pointOfIntersection;
        }

        /// <summary>
        /// To Compute the intersection Point Of two Lines.
        /// NOTE : Both lines are treated as infinite lines.
        /// </summary>
        /// <param name="startPointOfLine1">Start Point On First Line</param>
        /// <param name="endPointOfLine1">End Point On First Line</param>
        /// <param name="startPointOfLine2">Start Point On Second Line</param>
        /// <param name="endPointOfLine2">End Point On Second Line</param>
        /// <returns>Point of Intersection, Null if No Point Of Intersection</returns>
        public static LorderiaPoint Intersection(LorderiaPoint startPointOfLine1, LorderiaPoint endPointOfLine1,
                                            LorderiaPoint startPointOfLine2, LorderiaPoint endPointOfLine2)
        {
            LorderiaPoint pointOfIntersection = new LorderiaPoint();
            pointOfIntersection = null;
            pointOfIntersection = new LineEquation(startPointOfLine1, endPointOfLine1).
                Intersection(new LineEquation(startPointOfLine2, endPointOfLine2));
            return pointOfIntersection;
        }

        #endregion //Intersection Point Methods

        #region Get Bisector LineEquation Method

        /// <summary>
        /// Gets the angle bisectors of two line equations.
        /// Returned array contains 2 line equations.
        /// </summary>
        /// <param name="line1Equation">First line equation</param>
        /// <param name="line2Equation">Second line equation</param>
        /// <returns>Line Equation</returns>
        public static LineEquation[] CreateBisector(LineEquation line1Equation, LineEquation line2Equation)
        {
            double norm1, norm2;
            LineEquation[] lineEquation = new LineEquation[2];
            LineEquation Bisector1 = new LineEquation();
            LineEquation Bisector2 = new LineEquation();

            lineEquation[0] = Bisector1;
            lineEquation[1] = Bisector2;

            // Each equation is scaled by the other's norm, so both are weighted equally; the
            // difference and the sum give the two perpendicular bisectors.
            norm1 = System.Math.Sqrt(line1Equation.A * line1Equation.A + line1Equation.B * line1Equation.B);
            norm2 = System.Math.Sqrt(line2Equation.A * line2Equation.A + line2Equation.B * line2Equation.B);

            // A zero-norm input (A and B both zero) makes one bisector all zeros.
            lineEquation[0].A = norm2 * line1Equation.A - norm1 * line2Equation.A;
            lineEquation[0].B = norm2 * line1Equation.B - norm1 * line2Equation.B;
            lineEquation[0].C = norm2 * line1Equation.C - norm1 * line2Equation.C;

            lineEquation[1].A = norm2 * line1Equation.A + norm1 * line2Equation.A;
            lineEquation[1].B = norm2 * line1Equation.B + norm1 * line2Equation.B;
            lineEquation[1].C = norm2 * line1Equation.C + norm1 * line2Equation.C;

            return lineEquation;
        }

        /// <summary>
        /// Gets the angle bisectors of two line equations.
        /// Returned array contains 2 line equations.
        /// </summary>
        /// <param name="line1">Angular Line 1</param>
        /// <param name="line2">Angular Line 2</param>
        /// <returns>Line Equation</returns>
        public static LineEquation[] CreateBisector(LorderiaLine line1, LorderiaLine line2)
        {
            LineEquation[] lineEquation = new LineEquation[2];

            LineEquation line1Equation = new LineEquation(line1);
            LineEquation line2Equation = new LineEquation(line2);
            lineEquation = CreateBisector(line1Equation, line2Equation);

            return lineEquation;
        }

        #endregion

        #region Get Perpendicular/Parallel LineEquation Methods

        /// <summary>
        /// Finds the perpendicular bisector line equation of a line.
        /// </summary>
        /// <param name="line">Given line</param>
        /// <returns>Perpendicular bisector line equation</returns>
        public static LineEquation FindPerpendicularBisectorLineEquation(LorderiaLine line)
        {
            LineEquation lineEquation = new LineEquation(line);
            LorderiaPoint mediateBisectorPoint = PointUtil.MidPoint(line.StartPoint, line.EndPoint);

            LineEquation perpendicularBisectorLineEquation = new LineEquation();
            // The normal is swapped to (B, -A), and C is chosen so that the midpoint satisfies the
            // equation.
            perpendicularBisectorLineEquation.A = lineEquation.B;
            perpendicularBisectorLineEquation.B = -lineEquation.A;
            perpendicularBisectorLineEquation.C = -lineEquation.B * mediateBisectorPoint.X + lineEquation.A * mediateBisectorPoint.Y;

            return perpendicularBisectorLineEquation;
        }

        /// <summary>
        /// Finds the perpendicular bisector line equation of a line.
        /// </summary>
        /// <param name="startPoint">Start point</param>
        /// <param name="endPoint">End Point</param>
        /// <returns>Perpendicular bisector line equation</returns>
        public static LineEquation FindPerpendicularBisectorLineEquation(LorderiaPoint startPoint, LorderiaPoint endPoint)
        {
            LineEquation lineEquation = new LineEquation(startPoint, endPoint);
            LorderiaPoint mediateBisectorPoint = PointUtil.MidPoint(startPoint, endPoint);

            LineEquation perpendicularBisectorLineEquation = new LineEquation();
            perpendicularBisectorLineEquation.A = lineEquation.B;
            perpendicularBisectorLineEquation.B = -lineEquation.A;
            perpendicularBisectorLineEquation.C = -lineEquation.B * mediateBisectorPoint.X + lineEquation.A * mediateBisectorPoint.Y;

            return perpendicularBisectorLineEquation;
        }

        /// <summary>
        /// Finds Equation of perpendicular Of This Line Equation.
        /// </summary>
        /// <param name="pointAtPerpendicular">Point at Perpendicular</param>
        /// <returns>PerpendicularLine Equation</returns>
        public LineEquation FindPerpendicularLineEquation(LorderiaPoint pointAtPerpendicular)
        {
            LineEquation perpendicularLineEquation = new LineEquation();
            perpendicularLineEquation.A = this.B;
            perpendicularLineEquation.B = -this.A;
            // C is set so that pointAtPerpendicular gives zero in the new equation.
            perpendicularLineEquation.C = -this.B * pointAtPerpendicular.X + this.A * pointAtPerpendicular.Y;

            return perpendicularLineEquation;
        }

        /// <summary>
        /// Finds Equation of perpendicular.
        /// </summary>
        /// <param name="lineToGetPerpendicular">Line to get perpendicular</param>
        /// <param name="pointAtPerpendicular">Point at Perpendicular</param>
        /// <returns>PerpendicularLine Equation</returns>
        public static LineEquation FindPerpendicularLineEquation(LorderiaLine lineToGetPerpendicular, LorderiaPoint pointAtPerpendicular)
        {
            LineEquation perpendicularLineEquation;

            LineEquation lineEquation = new LineEquation(lineToGetPerpendicular);
            perpendicularLineEquation = lineEquation.FindPerpendicularLineEquation(pointAtPerpendicular);

            return perpendicularLineEquation;
        }

        /// <summary>
        /// Finds Equation of perpendicular.
        /// </summary>
        /// <param name="startPointOfLine">Start point of line to get perpendicular</param>
        /// <param name="endPointOfLine">End point of line to get perpendicular</param>
        /// <param name="pointAtPerpendicular">Point at Perpendicular</param>
        /// <returns>PerpendicularLine Equation</returns>
        public static LineEquation FindPerpendicularLineEquation(LorderiaPoint startPointOfLine, LorderiaPoint endPointOfLine, LorderiaPoint pointAtPerpendicular)
        {
            LineEquation perpendicularLineEquation;

            LineEquation lineEquation = new LineEquation(startPointOfLine, endPointOfLine);
            perpendicularLineEquation = lineEquation.FindPerpendicularLineEquation(pointAtPerpendicular);

            return perpendicularLineEquation;
        }

        /// <summary>
        /// Finds equation of parallelLineEquation offset by given amount
        /// </summary>
        /// <param name="startPointOfLine">Start point of line to get parallel</param>
        /// <param name="endPointOfLine">End point of line to get parallel</param>
        /// <param name="offset">Offset amount</param>
        /// <returns>ParallelLine Equation</returns>
        public static LineEquation FindParallelLineEquation(LorderiaPoint startPointOfLine, LorderiaPoint endPointOfLine, double offset)
        {
            LineEquation parallelLineEquation;
            LineEquation lineEquation = new LineEquation (startPointOfLine, endPointOfLine);
            parallelLineEquation = lineEquation.FindParallelLineEquation(offset);
            return parallelLineEquation;
        }

        /// <summary>
        /// Finds equation of parallelLineEquation offset by given amount
        /// </summary>
        /// <param name="lineToGetParallel">Line to get parallel</param>
        /// <param name="offset">Offset amount</param>
        /// <returns>ParallelLine Equation</returns>
        public static LineEquation FindParallelLineEquation(LorderiaLine lineToGetParallel, double offset)
        {
            LineEquation parallelLineEquation;
            LineEquation lineEquation = new LineEquation(lineToGetParallel);
            parallelLineEquation = lineEquation.FindParallelLineEquation(offset);
            return parallelLineEquation;
        }

        /// <summary>
        /// Finds equation of parallelLineEquation offset by given amount
        /// </summary>
        /// <param name="offset">Offset amount</param>
        /// <returns>ParallelLine Equation</returns>
        public LineEquation FindParallelLineEquation(double offset)
        {
            LineEquation parallelLineEquation = new LineEquation();
            parallelLineEquation.A = A;
            parallelLineEquation.B = B;
            // The shift in C is scaled by the norm, so offset is a perpendicular distance.
            // Example: X + 0Y + 0 with offset 2 gives X + 2 = 0, the line X = -2.
            parallelLineEquation.C = C + offset * System.Math.Sqrt (A * A + B * B);
            return parallelLineEquation;
        }

        #endregion//Perpendicular LineEquation Methods

        #region ToString

        /// <summary>
        /// Overriden ToString
        /// </summary>
        public override string ToString()
        {
            string[] formattedString = new string[7];
            formattedString[0] = "("; 
            // The current culture is used, so the decimal separator follows the user's locale.
            formattedString[1] = A.ToString(System.Globalization.CultureInfo.CurrentCulture);
            formattedString[2] = "X + ";
            formattedString[3] = B.ToString(System.Globalization.CultureInfo.CurrentCulture);
            formattedString[4] = "Y + ";
            formattedString[5] = C.ToString(System.Globalization.CultureInfo.CurrentCulture);
            formattedString[6] = ") = 0";

            return String.Concat(formattedString);
        }
        #endregion

    }
}//end namespace
