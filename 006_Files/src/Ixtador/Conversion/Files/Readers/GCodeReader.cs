/*
 * Builds shapes from G-code style text and is registered for the NC and TP extensions. ReadFile
 * opens a StreamReader, Read adds a layer to DocumentOfShapes and calls Reading, and Reading pulls
 * each line through ReadLine and ExtractDataToBeConverted, then dispatches on the line's first
 * letter. G commands go to ExtractGDataToBeConverted, which sets the motion mode, arc direction,
 * positioning and units and calls Move, DrawLine or the arc methods; lines that begin with a
 * coordinate reuse the last motion mode. The drawing methods share the current position in
 * _prevXPointAxis, _prevYPointAxis and _prevZPointAxis: each reads it as the start of its shape,
 * then moves it to the end, and appends the shape to the layer at index 0. Lines in parentheses
 * are collected and, unless a fatal error stopped the loop, parsed by their position into the
 * GcodeFileInformation object, while the radius mismatch and the fatal line error are recorded in
 * ErrorInformationInstance instead of being thrown.
 */
using Ixtador.Conversion.Files.Misc;
using Ixtador.Framework;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Util;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using SysMath = System.Math;

namespace Ixtador.Conversion.Files.Readers
{
    /// <summary>
    /// Reads the NC format file.
    /// </summary>
    [FileConversionComponent(ConversionType.Read, typeof(GCodeReader), "NC")]
    [FileConversionComponent(ConversionType.Read, typeof(GCodeReader), "TP")]
    public sealed class GCodeReader : FileReader, IDisposable
    {
        #region Member Variables
        /// <summary>
        /// full circle in radians
        /// </summary>
        private const double FullCircle = 2 * SysMath.PI;

        /// <summary>
        /// full circle in radians with single precision
        /// </summary>
        private const float FullCircleSingle = (float)(2 * SysMath.PI);

        /// <summary>
        /// holds the GCode file path and read it line by line
        /// </summary>
        private StreamReader _streamReader;

        /// <summary>
        /// holds the current motion mode
        /// </summary>
        private MotionMode _gcodeMode;

        /// <summary>
        /// contains the previout position of x-axis 
        /// </summary>
        private double _prevXPointAxis;

        /// <summary>
        /// contains the previout position of y-axis 
        /// </summary>
        private double _prevYPointAxis;

        /// <summary>
        /// contains the previout position of z-axis 
        /// </summary>
        private double _prevZPointAxis;

        /// <summary>
        /// true if arcs are drawn clockwise
        /// </summary>
        private bool _isClockwise;

        /// <summary>
        /// true if coordinates are absolute, false if relative
        /// </summary>
        private bool _isAbsolutePositioning;

        /// <summary>
        /// true if a fatal error was found
        /// </summary>
        private bool _isFatalErrorThrown;

        /// <summary>
        /// true if the radius error was already reported
        /// </summary>
        private bool _isRadErrorThrown;

        /// <summary>
        /// contains number of lines for data
        /// </summary>
        private int _lineNumber;

        /// <summary>
        /// ellipticalArc contains the ellipticalArc drawn currently
        /// </summary>
        private IxtadorEllipticalArc _ellipticalArc;

        /// <summary>
        /// Contains instance of file information read from .NC file.
        /// </summary>
        private GCode.GcodeFileInformation _gcodeFileInformation;

        /// <summary>
        /// true if disposed
        /// </summary>
        private bool _isDisposed;
        #endregion member variables

        #region constructor
        /// <summary>
        /// Initialize new instance of GCodeReader class.
        /// </summary>
        public GCodeReader()
        {
            // The information object is kept in a field so that FillFileInformationInstance can
            // set its properties after the shapes are read. It is also handed to the base class
            // through FileInformationInstance.
            _gcodeFileInformation = new GCode.GcodeFileInformation();
            FileInformationInstance = _gcodeFileInformation;
            // Coordinates count as absolute until a positioning command switches them to relative.
            // _gcodeMode is left at the default value of MotionMode, so a bare coordinate line
            // before any G command is handled by whatever mode that default is.
            _isAbsolutePositioning = true;
        }     
        #endregion

        #region Private Methods

        /// <summary>
        /// Compares new point with proveious point on clockwise/counter
        /// </summary>
        /// <param name="currX">x-component of new point</param>
        /// <param name="currY">y-component of new point</param>
        /// <param name="prevX">x-component of proveious point</param>
        /// <param name="prevY">y-component of proveious point</param>
        /// <returns>indicates whether the new point is on clockwise or counter clockwise
        /// or the points are same</returns>
        private static ArcDirection ClockWiseOrCounter(double currX, double currY, double prevX, double prevY)
        {
            // The four quadrant branches below assume both points are given relative to the arc's
            // centre. The regions are tried in order: both points on the -x side, then the +x
            // side, then the +y side, then the -y side, then the mixed case at the end. SamePoint
            // is the result wherever no branch chooses a direction.
            ArcDirection direction = ArcDirection.SamePoint;
            // This branch is taken when both x values are zero or negative and at least one is
            // strictly negative. For example, curr (-1, 2) and prev (-1, 1) land here, and because
            // currY is greater than prevY the result is ClockWise.
            if ((currX <= 0 && prevX < 0) || (currX < 0 && prevX <= 0))
            {
                // - x-axis
                if (currY > prevY)
                {
                    direction = ArcDirection.ClockWise;
                }
                else if (currY < prevY)
                {
                    direction = ArcDirection.CounterClockWise;
                }
                else
                {
                    // With equal y values the vertical test cannot decide, so the horizontal step
                    // is read together with the side of the x-axis that currY lies on.
                    if (currX < prevX)
                    {
                        // Example: curr (-3, 2) and prev (-1, 2) step left above the x-axis, which
                        // gives CounterClockWise.
                        if (currY > 0)
                        {
                            direction = ArcDirection.CounterClockWise;
                        }
                        else if (currY < 0)
                        {
                            direction = ArcDirection.ClockWise;
                        }
                        else
                        {
                            direction = ArcDirection.SamePoint;
                        }
                    }
                    else if (currX > prevX)
                    {
                        if (currY > 0)
                        {
                            direction = ArcDirection.ClockWise;
                        }
                        else if (currY < 0)
                        {
                            direction = ArcDirection.CounterClockWise;
                        }
                        else
                        {
                            direction = ArcDirection.SamePoint;
                        }
                    }
                    else if (currX == prevX)
                    {
                        // This is reached only when both coordinates are equal, and the code
                        // reports that case as SemiCircle, not SamePoint.
                        direction = ArcDirection.SemiCircle;
                    }
                    else
                    {
                        // This is reached only when a comparison involves NaN, because otherwise
                        // one of <, > or == holds.
                        direction = ArcDirection.SamePoint;
                    }
                }

                return direction;
            }
            else if ((currX > 0 && prevX >= 0) || (currX >= 0 && prevX > 0))
            {
                // + x-axis
                if (currY > prevY)
                {
                    direction = ArcDirection.CounterClockWise;
                }
                else if (currY < prevY)
                {
                    direction = ArcDirection.ClockWise;
                }
                else
                {
                    if (currX < prevX)
                    {
                        if (currY > 0)
                        {
                            direction = ArcDirection.CounterClockWise;
                        }
                        else if (currY < 0)
                        {
                            direction = ArcDirection.ClockWise;
                        }
                        else
                        {
                            direction = ArcDirection.SamePoint;
                        }
                    }
                    else if (currX > prevX)
                    {
                        if (currY > 0)
                        {
                            direction = ArcDirection.ClockWise;
                        }
                        else if (currY < 0)
                        {
                            direction = ArcDirection.CounterClockWise;
                        }
                        else
                        {
                            direction = ArcDirection.SamePoint;
                        }
                    }
                    else if (currX == prevX)
                    {
                        direction = ArcDirection.SemiCircle;
                    }
                    else
                    {
                        direction = ArcDirection.SamePoint;
                    }
                }

                return direction;
            }
            else if ((currY > 0 && prevY >= 0) || (currY >= 0 && prevY > 0))
            {
                //+y-axis
                if (currX > prevX)
                {
                    direction = ArcDirection.ClockWise;
                }
                else if (currX < prevX)
                {
                    direction = ArcDirection.CounterClockWise;
                }
                else
                {
                    // With equal x values, the vertical step is read together with the side of the
                    // y-axis that currX lies on.
                    if (currY < prevY)
                    {
                        if (currX > 0)
                        {
                            direction = ArcDirection.ClockWise;
                        }
                        else if (currX < 0)
                        {
                            direction = ArcDirection.CounterClockWise;
                        }
                        else
                        {
                            direction = ArcDirection.SamePoint;
                        }
                    }
                    else if (currY > prevY)
                    {
                        if (currX > 0)
                        {
                            direction = ArcDirection.CounterClockWise;
                        }
                        else if (currX < 0)
                        {
                            direction = ArcDirection.ClockWise;
                        }
                        else
                        {
                            direction = ArcDirection.SamePoint;
                        }
                    }
                    else if (currY == prevY)
                    {
                        direction = ArcDirection.SemiCircle;
                    }
                    else
                    {
                        direction = ArcDirection.SamePoint;
                    }
                }

                return direction;
            }
            else if ((currY <= 0 && prevY < 0) || (currY < 0 && prevY <= 0))
            {
                //-y-axis
                if (currX > prevX)
                {
                    direction = ArcDirection.CounterClockWise;
                }
                else if (currX < prevX)
                {
                    direction = ArcDirection.ClockWise;
                }
                else
                {
                    if (currY < prevY)
                    {
                        if (currX > 0)
                        {
                            direction = ArcDirection.ClockWise;
                        }
                        else if (currX < 0)
                        {
                            direction = ArcDirection.CounterClockWise;
                        }
                        else
                        {
                            direction = ArcDirection.SamePoint;
                        }
                    }
                    else if (currY > prevY)
                    {
                        if (currX > 0)
                        {
                            direction = ArcDirection.CounterClockWise;
                        }
                        else if (currX < 0)
                        {
                            direction = ArcDirection.ClockWise;
                        }
                        else
                        {
                            direction = ArcDirection.SamePoint;
                        }
                    }
                    else if (currY == prevY)
                    {
                        direction = ArcDirection.SemiCircle;
                    }
                    else
                    {
                        direction = ArcDirection.SamePoint;
                    }
                }

                return direction;
            }
            else
            {
                // This last case covers points whose x values and y values both straddle or sit on
                // the axes, for example opposite quadrants. IntUndetermined is only an initial
                // value: each of the four sign tests below overwrites it with -1, 1 or 0.
                const int IntUndetermined = 5;

                int prevYDir = IntUndetermined;
                int currXDir = IntUndetermined;
                int currYDir = IntUndetermined;
                int prevXDir = IntUndetermined;

                // Each coordinate is reduced to its sign (-1, 0 or 1) so the two points can be
                // compared quadrant by quadrant.
                if (prevX < 0.0)
                {
                    prevXDir = -1;
                }
                else if (prevX > 0.0)
                {
                    prevXDir = 1;
                }
                else
                {
                    prevXDir = 0;
                }

                if (currY < 0.0)
                {
                    currYDir = -1;
                }
                else if (currY > 0.0)
                {
                    currYDir = 1;
                }
                else
                {
                    currYDir = 0;
                }

                if (currX < 0.0)
                {
                    currXDir = -1;
                }
                else if (currX > 0.0)
                {
                    currXDir = 1;
                }
                else
                {
                    currXDir = 0;
                }

                if (prevY < 0.0)
                {
                    prevYDir = -1;
                }
                else if (prevY > 0.0)
                {
                    prevYDir = 1;
                }
                else
                {
                    prevYDir = 0;
                }

                // A direction is chosen only when both the x signs and the y signs differ.
                // Otherwise the method falls through and returns SamePoint.
                if (!(prevYDir == currYDir) && !(prevXDir == currXDir))
                {
                    // The sign of the summed x values shows which side of the y-axis the pair
                    // leans to. Example: curr (2, -1) and prev (-1, 1) give a sum of 1, and since
                    // currY is below prevY the result is ClockWise.
                    if ((currX + prevX) > 0)
                    {
                        if (currY < prevY)
                        {
                            direction = ArcDirection.ClockWise;
                        }
                        else if (currY > prevY)
                        {
                            direction = ArcDirection.CounterClockWise;
                        }
                        else
                        {
                            direction = ArcDirection.SamePoint;
                        }

                        return direction;
                    }
                    else if ((currX + prevX) < 0)
                    {
                        if (currY < prevY)
                        {
                            direction = ArcDirection.CounterClockWise;
                        }
                        else if (currY > prevY)
                        {
                            direction = ArcDirection.ClockWise;
                        }
                        else
                        {
                            direction = ArcDirection.SamePoint;
                        }

                        return direction;
                    }
                    else if ((currY + prevY) > 0)
                    {
                        if (currX < prevX)
                        {
                            direction = ArcDirection.CounterClockWise;
                        }
                        else if (currX > prevX)
                        {
                            direction = ArcDirection.ClockWise;
                        }
                        else
                        {
                            direction = ArcDirection.SamePoint;
                        }

                        return direction;
                    }
                    else if ((currY + prevY) < 0)
                    {
                        if (currX < prevX)
                        {
                            direction = ArcDirection.ClockWise;
                        }
                        else if (currX > prevX)
                        {
                            direction = ArcDirection.CounterClockWise;
                        }
                        else
                        {
                            direction = ArcDirection.SamePoint;
                        }

                        return direction;
                    }
                }

                // This is reached when the points share a sign on one axis, or when both sums are
                // zero, for example curr (1, 1) and prev (-1, -1). The result is then SamePoint.
                return direction;
            }
        }

        /// <summary>
        /// Gets the Angle between two points in anticlockwise.
        /// </summary>
        /// <param name="ellipticalArcTemp">elliptical arc to add</param>
        /// <param name="prevPosPoint">current point</param>
        private void AngleMayBeModified(IxtadorEllipticalArc ellipticalArcTemp, IxtadorPoint prevPosPoint)
        {
            // On the first call only a clone of the arc is stored and the layer is left untouched.
            // Later calls treat the last shape on layer 0 as the previous arc, remove it, and work
            // out how the new arc continues from the stored one.
            if (_ellipticalArc == null)
            {
                // first time only 
                _ellipticalArc = (IxtadorEllipticalArc)ellipticalArcTemp.Clone();
            }
            else
            {
                // second time onwards circle has been drawn
                (DocumentOfShapes.LayerList[0] as IxtadorLayer).ShapeList.RemoveAt(((IxtadorLayer)DocumentOfShapes.LayerList[0]).ShapeList.Count - 1);
                // A separate copy of the position is kept because prevPosPoint is moved to the
                // computed point further down.
                IxtadorPoint prevPoint = new IxtadorPoint(prevPosPoint.X, prevPosPoint.Y);
                // The point is found at the stored start angle plus both sweeps, on a circle:
                // MajorLength is passed for both axes, around the stored centre.
                IxtadorPoint currPoint =
                    EllipseUtil.FindPointOnEllipticalArc(
                        _ellipticalArc.StartAngle + _ellipticalArc.SweepAngle + ellipticalArcTemp.SweepAngle,
                        _ellipticalArc.AxisAngle,
                        _ellipticalArc.MajorLength,
                        _ellipticalArc.MajorLength,
                        _ellipticalArc.CenterPoint);
                IxtadorPoint center = _ellipticalArc.CenterPoint;

                // The computed point is shifted by the current position before the direction test.
                currPoint.X += prevPosPoint.X;
                currPoint.Y += prevPosPoint.Y;
                double angle = 0;
                double angle2 = 0;
                // The copied position fills the first pair of arguments, which ClockWiseOrCounter
                // names current. The computed point fills the previous pair. Both are taken
                // relative to the stored centre.
                ArcDirection direction = ClockWiseOrCounter(prevPoint.X - center.X, prevPoint.Y - center.Y, currPoint.X - center.X, currPoint.Y - center.Y);
                switch (direction)
                {
                    case ArcDirection.CounterClockWise:
                        // Counterclockwise: the new arc's start angle becomes a full turn minus
                        // the stored start angle. The sweep is left unchanged. Example: a stored
                        // start of 0.5 gives 5.783.
                        angle2 = FullCircle - _ellipticalArc.StartAngle;

                        // The result is negative only when the stored start angle exceeds a full
                        // turn. Whole turns are added until it is zero or more.
                        while (angle2 < 0)
                        {
                            angle2 += FullCircle;
                        }

                        ellipticalArcTemp.StartAngle = (float)angle2;
                        break;
                    case ArcDirection.ClockWise:
                        // Clockwise: the end of the combined sweep is raised into the non-negative
                        // range by whole turns. Example: start 1, stored sweep -3 and new sweep -2
                        // give -4, which becomes 2.283.
                        angle = _ellipticalArc.StartAngle + _ellipticalArc.SweepAngle + ellipticalArcTemp.SweepAngle;

                        while (angle < 0)
                        {
                            angle += FullCircle;
                        }

                        // angle2 is still 0 on this path, so the new sweep equals the wrapped
                        // angle alone.
                        ellipticalArcTemp.SweepAngle = (float)(angle2 + angle);
                        break;
                    case ArcDirection.SemiCircle:
                        break;
                    case ArcDirection.SamePoint:
                        break;
                    default:
                        break;
                }

                // The position used by the caller is advanced to the computed point, whatever
                // direction was found.
                prevPosPoint.X = currPoint.X;
                prevPosPoint.Y = currPoint.Y;
                // The float sweep is compared by remainder against a double full turn. A sweep of
                // exactly 0 or whole turns takes this branch.
                if (ellipticalArcTemp.SweepAngle % FullCircle == 0)
                {
                    // After a full circle the stored arc is replaced by a new circle-manipulated
                    // arc. Only the radius and centre are copied, so its angles keep whatever
                    // values the factory gives them.
                    IxtadorEllipticalArc ellipticArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
                    ellipticArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.CircleManipulator);
                    ellipticArc.MajorLength = ellipticalArcTemp.MajorLength;
                    ellipticArc.CenterPoint = ellipticalArcTemp.CenterPoint;
                    _ellipticalArc = ellipticArc;
                }
                else
                {
                    // Otherwise the new arc itself is stored, not a clone, so later changes to it
                    // also reach the stored arc.
                    _ellipticalArc = ellipticalArcTemp;
                }
            }
        }

        /// <summary>
        /// Converts a string to double
        /// </summary>
        /// <param name="index">current index of the char array</param>
        /// <param name="parchr">array which contains the data to be converted</param>
        /// <returns>double value</returns>
        private static double ConvertCharToDouble(ref int index, char[] parchr)
        {
            // index points at the axis letter, and reading begins with the character after it. The
            // result is 0 when no number characters follow.
            double d1 = 0;
            string s1 = string.Empty;
            int arrayLength = parchr.Length;
            int i = index;

            for (int j = index + 1; j < arrayLength; j++)
            {
                char c1 = parchr[j];

                // Codes 91 to 122, which include the lower-case letters, are moved down by 32, so
                // an exponent written as 'e' is accepted as 'E'.
                if (c1 > 90 && c1 < 123)
                {
                    c1 = (char)((int)c1 - 32);
                }

                i = j;

                // Only digits, '+', '.', '-' and 'E' are kept. The first other character,
                // typically the next axis letter, ends the number.
                if ((c1 > 47 && c1 < 58) || c1 == 43 || c1 == 46 || (c1 == 45 || c1 == 69))
                {
                    s1 = s1 + Convert.ToString(c1, CultureInfo.InvariantCulture);
                }
                else
                {
                    break;
                }
            }

            if (!string.IsNullOrEmpty(s1))
            {
                d1 = Convert.ToDouble(s1, CultureInfo.InvariantCulture);
            }

            // The index is set one before the stopping character so that the caller's loop
            // increment lands on it. For "X-12.5Y3" the loop stops at 'Y' (6), index becomes 5,
            // and the caller's next step reads 'Y'.
            index = i - 1;

            return d1;
        }

        /// <summary>
        /// Gets the X, Y, Z coordinates and checks for change in new points with respect to old points
        /// </summary>
        /// <param name="parchr">contains the data</param>
        /// <param name="index">current index</param>
        /// <param name="CX">x-component of present point</param>
        /// <param name="CY">y-component of present point</param>
        /// <param name="CZ">z-component of present point</param>
        /// <param name="isX">true if x component is changed than previous component</param>
        /// <param name="isY">true if y component is changed than previous component</param>
        /// <param name="isZ">true if z component is changed than previous component</param>
        private void FindXYZPositions(char[] parchr, int index, ref double CX, ref double CY, ref double CZ, ref bool isX, ref bool isY, ref bool isZ)
        {
            // Only upper-case axis letters match here. index is passed by value, so the caller's
            // position in the array does not move.
            switch (parchr[index])
            {
                case 'X':
                    CX = ConvertCharToDouble(ref index, parchr);
                    // A flag is raised only when the parsed value differs from the stored
                    // position. Repeating the current coordinate leaves it false.
                    if (CX != this._prevXPointAxis)
                    {
                        isX = true;
                    }

                    break;
                case 'Y':
                    CY = ConvertCharToDouble(ref index, parchr);
                    if (CY != this._prevYPointAxis)
                    {
                        isY = true;
                    }

                    break;
                case 'Z':
                    CZ = ConvertCharToDouble(ref index, parchr);
                    if (CZ != this._prevZPointAxis)
                    {
                        isZ = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// Extracts X, Y, Z coordinates and draws a line to the absolute position
        /// </summary>
        /// <param name="strDataToExtract">contains data to extract</param>
        private void ExtractXYZCoordinates(string strDataToExtract)
        {
            // AX, AY and AZ start at the current position, so an axis that is missing from the
            // data keeps its value when the position is updated below.
            double CX = 0, CY = 0, CZ = 0;
            double AX = this._prevXPointAxis;
            double AY = this._prevYPointAxis;
            double AZ = this._prevZPointAxis;
            bool isXChanged = false;
            bool isYChanged = false;
            bool isZChanged = false;
            bool isAnyChanged = false;
            ExtractCoordinateValues(strDataToExtract, ref CX, ref CY, ref CZ, ref AX, ref AY, ref AZ, ref isXChanged, ref isYChanged, ref isZChanged, ref isAnyChanged);

            // A line is drawn whenever any axis word is present, even if its value equals the
            // current position. Such a line has zero length.
            if (isAnyChanged)
            {
                // The start of the line is always the current position before this command.
                IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                line.StartPoint.X = (float)this._prevXPointAxis;
                line.StartPoint.Y = (float)this._prevYPointAxis;
                line.StartPoint.Z = (float)this._prevZPointAxis;
                
                // Axes given in the data take the parsed absolute value, and missing axes stay
                // where they were.
                if (isXChanged)
                {
                    line.EndPoint.X = (float)CX;
                }
                else
                {
                    line.EndPoint.X = (float)this._prevXPointAxis;
                }

                if (isYChanged)
                {
                    line.EndPoint.Y = (float)CY;
                }
                else
                {
                    line.EndPoint.Y = (float)this._prevYPointAxis;
                }

                if (isZChanged)
                {
                    line.EndPoint.Z = (float)CZ;
                }
                else
                {
                    line.EndPoint.Z = (float)this._prevZPointAxis;
                }

                // The position is updated only after the line's start point has been read from it.
                // Updating earlier would make the line start at its own end.
                this._prevXPointAxis = AX;
                this._prevYPointAxis = AY;
                this._prevZPointAxis = AZ;
                (DocumentOfShapes.LayerList[0] as IxtadorLayer).ShapeList.Add(line);
            }
        }

        /// <summary>
        /// Extracts X, Y, Z coordinates and draws a line to the position relative to the current one
        /// </summary>
        /// <param name="strDataToExtract">contains data to extract</param>
        private void ExtractRelativeXYZCoordinates(string strDataToExtract)
        {
            // The values read are offsets from the current position, not target coordinates. AX,
            // AY and AZ are filled but not used on this path.
            double CX = 0, CY = 0, CZ = 0;
            double AX = this._prevXPointAxis;
            double AY = this._prevYPointAxis;
            double AZ = this._prevZPointAxis;
            bool isXChanged = false;
            bool isYChanged = false;
            bool isZChanged = false;
            bool isAnyChanged = false;
            ExtractCoordinateValues(strDataToExtract, ref CX, ref CY, ref CZ, ref AX, ref AY, ref AZ, ref isXChanged, ref isYChanged, ref isZChanged, ref isAnyChanged);

            if (isAnyChanged)
            {
                // Example: from (10, 5, 0), the data "X2 Y-1" draws a line to (12, 4, 0), and the
                // position moves there.
                IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                line.StartPoint.X = (float)this._prevXPointAxis;
                line.StartPoint.Y = (float)this._prevYPointAxis;
                line.StartPoint.Z = (float)this._prevZPointAxis;
                if (isXChanged)
                {
                    // Each axis's end point is computed from the old position before that axis of
                    // the position is advanced. The start point was already copied above.
                    line.EndPoint.X = (float)(CX + this._prevXPointAxis);
                    this._prevXPointAxis = this._prevXPointAxis + CX;
                }
                else
                {
                    line.EndPoint.X = (float)this._prevXPointAxis;
                }

                if (isYChanged)
                {
                    line.EndPoint.Y = (float)(CY + this._prevYPointAxis);
                    this._prevYPointAxis = this._prevYPointAxis + CY;
                }
                else
                {
                    line.EndPoint.Y = (float)this._prevYPointAxis;
                }

                if (isZChanged)
                {
                    line.EndPoint.Z = (float)(CZ + this._prevZPointAxis);
                    this._prevZPointAxis = this._prevZPointAxis + CZ;
                }
                else
                {
                    line.EndPoint.Z = (float)this._prevZPointAxis;
                }

                (DocumentOfShapes.LayerList[0] as IxtadorLayer).ShapeList.Add(line);
            }
        }

        /// <summary>
        /// Reads the X, Y, Z values of the data and marks which of them were given
        /// </summary>
        /// <param name="strDataToExtract">contains data to extract</param>
        /// <param name="CX">x value read</param>
        /// <param name="CY">y value read</param>
        /// <param name="CZ">z value read</param>
        /// <param name="AX">x value read, unchanged if not given</param>
        /// <param name="AY">y value read, unchanged if not given</param>
        /// <param name="AZ">z value read, unchanged if not given</param>
        /// <param name="isXChanged">true if x value is given</param>
        /// <param name="isYChanged">true if y value is given</param>
        /// <param name="isZChanged">true if z value is given</param>
        /// <param name="isAnyChanged">true if any value is given</param>
        private static void ExtractCoordinateValues(
            string strDataToExtract,
            ref double CX,
            ref double CY,
            ref double CZ,
            ref double AX,
            ref double AY,
            ref double AZ,
            ref bool isXChanged,
            ref bool isYChanged,
            ref bool isZChanged,
            ref bool isAnyChanged)
        {
            // The whole string is scanned. Each axis word found sets its value and its flag, and
            // when an axis appears twice the later value wins.
            char[] parchr1 = strDataToExtract.ToCharArray();
            int lengthArr1 = strDataToExtract.Length;
            for (int indexVar1 = 0; indexVar1 < lengthArr1; indexVar1++)
            {
                char item = parchr1[indexVar1];
                // Codes between 'Z' and '{' are moved down by 32, so lower-case axis letters are
                // read like upper-case ones.
                if (item > 'Z' && item < '{')
                {
                    item = (char)(item - 32);
                }

                switch (item)
                {
                    case 'X':
                        // ConvertCharToDouble moves indexVar1 to just before the character that
                        // ended the number, so the loop continues at the next word.
                        CX = ConvertCharToDouble(ref indexVar1, parchr1);
                        AX = CX;
                        isXChanged = true;
                        isAnyChanged = true;
                        break;
                    case 'Y':
                        CY = ConvertCharToDouble(ref indexVar1, parchr1);
                        AY = CY;
                        isYChanged = true;
                        isAnyChanged = true;
                        break;
                    case 'Z':
                        CZ = ConvertCharToDouble(ref indexVar1, parchr1);
                        AZ = CZ;
                        isZChanged = true;
                        isAnyChanged = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the value of U, V, W, I, J, R from the .nc file
        /// </summary>
        /// <param name="strData">string which contains the values</param>
        /// <param name="U">U contains the end point x-coordinate</param>
        /// <param name="V">V contains the end point y-coordinate</param>
        /// <param name="W">W contains the end point z-coordinate</param>
        /// <param name="I">I contains the center point x-coordinate</param>
        /// <param name="J">J contains the center point y-coordinate</param>
        /// <param name="R">R contains the radius</param>
        /// <returns>true if no radius is given</returns>
        private bool FindUVWIJR(string[] strData, ref double U, ref double V, ref double W, ref double I, ref double J, ref double R)
        {
            // The tokens come from splitting the line on single spaces. Each token is one letter
            // followed by its number, for example "X10" or "I-5".
            bool isZZero = true;
            bool isRelArcCtr = false;
            bool isRelArcU = false;

            for (int indx = 0; indx < strData.Length; indx++)
            {
                // Only the first character of each token picks its meaning. The rest of the token
                // is parsed as a number with the invariant culture.
                string strTemp = strData[indx].Substring(0, 1);
                char chr = Convert.ToChar(strTemp, CultureInfo.InvariantCulture);
                // Codes below 90 are moved up by 32, turning upper-case letters into lower case so
                // they match the cases below.
                if (chr < 90)
                {
                    chr = (char)(chr + 32);
                }

                switch (chr)
                {
                    case 'x':
                        strTemp = strData[indx].Substring(1, strData[indx].Length - 1);
                        U = Convert.ToDouble(strTemp, CultureInfo.InvariantCulture);
                        break;
                    case 'y':
                        strTemp = strData[indx].Substring(1, strData[indx].Length - 1);
                        V = Convert.ToDouble(strTemp, CultureInfo.InvariantCulture);
                        break;
                    case 'z':
                        strTemp = strData[indx].Substring(1, strData[indx].Length - 1);
                        W = Convert.ToDouble(strTemp, CultureInfo.InvariantCulture);
                        break;
                    case 'i':
                        strTemp = strData[indx].Substring(1, strData[indx].Length - 1);
                        I = Convert.ToDouble(strTemp, CultureInfo.InvariantCulture) + this._prevXPointAxis;
                        isRelArcU = true;
                        break;
                    case 'j':
                        strTemp = strData[indx].Substring(1, strData[indx].Length - 1);
                        J = Convert.ToDouble(strTemp, CultureInfo.InvariantCulture) + this._prevYPointAxis;
                        isRelArcCtr = true;
                        break;
                    case 'r':
                        // A radius word clears the returned flag, so the caller draws the arc from
                        // the radius rather than from a centre.
                        isZZero = false;
                        strTemp = strData[indx].Substring(1, strData[indx].Length - 1);
                        // The R value that is read is the radius.
                        R = Convert.ToDouble(strTemp, CultureInfo.InvariantCulture);
                        break;
                }
            }

            if (!isRelArcU)
            {
                I = this._prevXPointAxis;
            }

            if (!isRelArcCtr)
            {
                J = this._prevYPointAxis;
            }

            // The result is true when no R word was present. Example: current (10, 0) and "X0 Y10
            // I-10 J0" give U 0, V 10, centre (0, 0) and true.
            return isZZero;
        }
        
        /// <summary>
        /// Brings the ending angle next to the starting angle in the drawing direction
        /// </summary>
        /// <param name="nextAngle">starting angle of the ellipticarc</param>
        /// <param name="currAngle">ending angle of the ellipticarc</param>
        private void GetAngle(double nextAngle, ref double currAngle)
        {
            // The end angle is shifted by whole turns until it lies on the drawing side of the
            // start angle. The sweep is then end minus start.
            double wholeCircle = FullCircle;

            // Clockwise: the two loops leave currAngle in (nextAngle - 2π, nextAngle], so the
            // sweep is zero or negative. Example: start 1 and end 3 give an end of -3.283 and a
            // sweep of -4.283.
            if (this._isClockwise)
            {
                while (currAngle < nextAngle)
                {
                    currAngle = currAngle + wholeCircle;
                }

                while (currAngle > nextAngle)
                {
                    currAngle = currAngle - wholeCircle;
                }
            }
            else
            {
                // Counterclockwise: the result lies in [nextAngle, nextAngle + 2π), so the sweep
                // is zero or positive. Example: start 1 and end 0.5 give an end of 6.783 and a
                // sweep of 5.783.
                while (currAngle > nextAngle)
                {
                    currAngle = currAngle - wholeCircle;
                }

                while (currAngle < nextAngle)
                {
                    currAngle = currAngle + wholeCircle;
                }
            }
        }

        /// <summary>
        /// Creates an ellipticalArc and initializes the IxtadorEllipticaArc pamaters
        /// </summary>
        /// <param name="manipulatorType">type of the manipulator</param>
        /// <param name="startAngle">starting angle of the ellipticalArc</param>
        /// <param name="sweepAngle">sweeping angle for the ellipticalArc</param>
        /// <param name="cPointX">x-component of the center point</param>
        /// <param name="cPointY">y-component of the center point</param>
        /// <param name="majorLength">radius of the ellipticalArc</param>
        /// <param name="axisAngle">angle between the x - axis and major axis</param>
        /// <returns>ellipticalArc</returns>
        private static IxtadorEllipticalArc CreateEllipticalArc(
            IxtadorManipulatorType manipulatorType, 
            float startAngle, 
            float sweepAngle, 
            float cPointX, 
            float cPointY, 
            float majorLength, 
            float axisAngle)
        {
            // The manipulator type decides how the arc is edited later. The callers pass
            // CircleManipulator for full circles and EllipseManipulator for partial arcs.
            IxtadorEllipticalArc tempEllipticalArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            tempEllipticalArc.Manipulator = ShapeFactory.GetManipulator(manipulatorType);
            tempEllipticalArc.StartAngle = startAngle;
            tempEllipticalArc.SweepAngle = sweepAngle;
            // The centre is set through the X and Y of the CenterPoint the factory created, not by
            // assigning a new point.
            tempEllipticalArc.CenterPoint.X = cPointX;
            tempEllipticalArc.CenterPoint.Y = cPointY;
            tempEllipticalArc.MajorLength = majorLength;
            tempEllipticalArc.AxisAngle = axisAngle;
            return tempEllipticalArc;
        }

        /// <summary>
        /// draws the elliptical arc
        /// </summary>
        /// <param name="U">U contains the end point x-component</param>
        /// <param name="V">V contains the end point y-component</param>
        /// <param name="radius">Radius of ellipticalArc</param>
        private void DrawEllipticArc(double radius, double U, double V)
        {
            double dV, dU;

            IxtadorEllipticalArc tempEllipticalArc;
            double difference = 0;
            double startingAngle = 0, endAngle = 0;

            // dU and dV are the distance from the current position to the end point. Below they
            // decide between a partial arc and a full circle.
            dU = U - this._prevXPointAxis;
            dV = V - this._prevYPointAxis;

            Ixtador.Framework.Shapes.Manipulator.IxtadorManipulatorType manipulatorType = Ixtador.Framework.Shapes.Manipulator.IxtadorManipulatorType.EllipseManipulator;
            IxtadorPoint startingPoint = new IxtadorPoint((float)this._prevXPointAxis, (float)this._prevYPointAxis);

            // No centre is known here, so the start angle is taken from the current position's own
            // coordinates on a circle of the given radius. The same radius is passed for both
            // axes.
            startingAngle = EllipseUtil.ParametricAngleOfPointOnEllipticalArc(startingPoint, (float)radius, (float)radius);

            // should be between 0 and 2 PI
            while (startingAngle < 0)
            {
                // The angle is brought into [0, 2π) by whole turns before the centre is derived
                // from it.
                startingAngle += FullCircle;
            }

            // The centre is placed one radius back from the start point along the start angle, so
            // the start lies on the circle. With start (10, 0), radius 5 and an angle of 0, the
            // centre lands at (5, 0).
            float cPointX = (float)(this._prevXPointAxis - (radius * SysMath.Cos(startingAngle)));
            float cPointY = (float)(this._prevYPointAxis - (radius * SysMath.Sin(startingAngle)));

            // The squared steps are compared with SquaredThreshold. If either axis moves more than
            // that, a partial arc is built; otherwise the end equals the start and a full circle
            // is drawn.
            if (dU * dU > SquaredThreshold || dV * dV > SquaredThreshold)
            {
                IxtadorPoint endingPoint = new IxtadorPoint((float)U, (float)V);
                // Like the start angle, the end angle comes from the end point's own coordinates,
                // not from coordinates relative to the centre computed above.
                endAngle = EllipseUtil.ParametricAngleOfPointOnEllipticalArc(endingPoint, (float)radius, (float)radius);
                // GetAngle uses _isClockwise, which ExtractGDataToBeConverted sets before calling
                // in here, to place the end angle on the drawing side.
                this.GetAngle(startingAngle, ref endAngle);
                difference = endAngle - startingAngle;

                // A sweep too small to see is turned into a full turn drawn as a circle, so start
                // and end points that meet after wrapping still produce a closed shape.
                if (difference * difference < SquaredThreshold)
                {
                    difference = FullCircleSingle;
                    endAngle = 0.0f;
                    manipulatorType = IxtadorManipulatorType.CircleManipulator;
                }

                tempEllipticalArc = CreateEllipticalArc(
                    manipulatorType, 
                    (float)startingAngle, 
                    (float)difference, 
                    cPointX, 
                    cPointY, 
                    (float)radius, 
                    0);
            }
            else
            {
                // The end coincides with the start, so the whole circle is drawn from angle 0 with
                // the circle manipulator.
                manipulatorType = IxtadorManipulatorType.CircleManipulator;
                tempEllipticalArc = CreateEllipticalArc(
                    manipulatorType, 
                    0, 
                    FullCircleSingle, 
                    cPointX, 
                    cPointY, 
                    (float)radius, 
                    0);
            }

            (DocumentOfShapes.LayerList[0] as IxtadorLayer).ShapeList.Add(tempEllipticalArc);
        }
        
        /// <summary>
        /// Draws the elliptical arc around the given center point
        /// </summary>
        /// <param name="U">x-component of end point</param>
        /// <param name="V">y-component of end point</param>
        /// <param name="cX">x-component of center point</param>
        /// <param name="cY">y-component of center point</param>
        private void DrawEllipticArc(double cX, double cY, double U, double V)
        {
            IxtadorEllipticalArc tempEllipticalArc;
            double difference = 0;
            double startingAngle = 0, endAngle = 0;

            // The current position is the start of the arc. dU and dV measure how far the end lies
            // from it.
            double dU = U - this._prevXPointAxis;
            double dV = V - this._prevYPointAxis;
            // The radius is the centre-to-end distance. FindDistance also compares it with the
            // centre-to-start distance and records a mismatch.
            float radius = this.FindDistance(this._prevXPointAxis, this._prevYPointAxis, U, V, cX, cY);

            Ixtador.Framework.Shapes.Manipulator.IxtadorManipulatorType manipulatorType = Ixtador.Framework.Shapes.Manipulator.IxtadorManipulatorType.EllipseManipulator;

            if (dU * dU > SquaredThreshold || dV * dV > SquaredThreshold)
            {
                // Atan2 of the start relative to the centre gives the start angle, and the loop
                // below moves it into [0, 2π).
                startingAngle = SysMath.Atan2(this._prevYPointAxis - cY, this._prevXPointAxis - cX);

                // should be between 0 and 2 PI
                while (startingAngle < 0)
                {
                    startingAngle = startingAngle + FullCircle;
                }

                // The end angle stays in Atan2's range (-π, π]. GetAngle moves it next to the
                // start angle.
                endAngle = SysMath.Atan2(V - cY, U - cX);

                // Example: centre (0, 0), start (10, 0) and end (0, 10) give a start of 0 and an
                // end of 1.571. Counterclockwise that is a sweep of 1.571; clockwise the end
                // becomes -4.712, a sweep of -4.712.
                this.GetAngle(startingAngle, ref endAngle);

                difference = endAngle - startingAngle;

                // A sweep too small to see is again drawn as a full circle with the circle
                // manipulator.
                if (difference * difference < SquaredThreshold)
                {
                    difference = FullCircleSingle;
                    endAngle = 0.0f;
                    manipulatorType = IxtadorManipulatorType.CircleManipulator;
                }

                tempEllipticalArc = CreateEllipticalArc(
                    manipulatorType, 
                    (float)startingAngle, 
                    (float)difference, 
                    (float)cX,
                    (float)cY, 
                    radius, 
                    0);
            }
            else
            {
                 // For a full circle the radius is taken again as the distance from the centre to
                 // the end point.
                 radius = (float)SysMath.Sqrt((cX - U) * (cX - U) + (cY - V) * (cY - V));

                manipulatorType = IxtadorManipulatorType.CircleManipulator;
                tempEllipticalArc = CreateEllipticalArc(
                    manipulatorType,
                    0,
                    FullCircleSingle,
                    (float)cX,
                    (float)cY,
                    radius,
                    0);
            }

            (DocumentOfShapes.LayerList[0] as IxtadorLayer).ShapeList.Add(tempEllipticalArc);
        }

        /// <summary>
        /// Finds the distance between end and center point and reports a radius mismatch once
        /// </summary>
        /// <param name="sX">start point x-component</param>
        /// <param name="sY">start point y-component</param>
        /// <param name="eX">end point x-component</param>
        /// <param name="eY">endpoint y-component</param>
        /// <param name="cX">center point x-component</param>
        /// <param name="cY">center point y-component</param>
        /// <returns>distance / radius between two points</returns>
        private float FindDistance(double sX, double sY, double eX, double eY, double cX, double cY)
        {
            object[] messageArguments;
            // radius is the centre-to-end distance and square is the centre-to-start distance;
            // both are plain distances, not squares.
            double radius = SysMath.Sqrt((eX - cX) * (eX - cX) + (eY - cY) * (eY - cY));
            double square = SysMath.Sqrt((sX - cX) * (sX - cX) + (sY - cY) * (sY - cY));

            // The mismatch is reported once per reader instance, and nothing here clears the flag
            // again. Later mismatches, even in a later read, add no message.
            if (!this._isRadErrorThrown)
            {
                // The two distances are compared exactly with Equals, so any floating-point
                // difference counts. Example: centre (0, 0), start (10, 0) and end (0, 10.001) add
                // the message and return 10.001.
                if (!square.Equals(radius))
                {
                    // The message text comes from the resource strings, filled in with the current
                    // physical line number from ReadLine.
                    string error = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString17(), messageArguments = new object[] { this._lineNumber });
                    this.ErrorInformationInstance.ErrorInformation.Add(error);
                    this._isRadErrorThrown = true;
                }
            }

            // The centre-to-end distance is returned whether or not the distances matched.
            return (float)radius;
        }

        /// <summary>
        /// draws a line in absolute or relative positioning
        /// </summary>
        /// <param name="strDataToExtract">contains data to extract</param>
        private void DrawLine(string strDataToExtract)
        {
            // _isAbsolutePositioning is switched by the positioning commands in
            // ExtractGDataToBeConverted. Both paths append a line and advance the position.
            if (this._isAbsolutePositioning)
            {
                this.ExtractXYZCoordinates(strDataToExtract);
            }
            else
            {
                this.ExtractRelativeXYZCoordinates(strDataToExtract);
            }
        }

        /// <summary>
        /// draws an arc to an absolute end point
        /// </summary>
        /// <param name="strDataToExtract">contains data to extract</param>
        private void DrawCurvedGLine(string strDataToExtract)
        {
            // The data is split on single spaces, which ExtractDataToBeConverted has placed before
            // every word.
            string[] strData = strDataToExtract.Trim(' ').Split(' ');
            // Any word that is missing keeps its 0. In absolute mode, an arc without an X word
            // therefore ends at x = 0.
            double U = 0.0, V = 0.0, W = 0.0, I = 0.0, J = 0.0, R = 0.0;
            bool isZZero = this.FindUVWIJR(strData, ref U, ref V, ref W, ref I, ref J, ref R);
            if (isZZero)
            {
                this.DrawEllipticArc(I, J, U, V);
            }
            else
            {
                this.DrawEllipticArc(R, U, V);
            }

            // The position is moved to the end only after drawing, because both DrawEllipticArc
            // overloads read it as the arc's start. Z is not changed by arcs, and W is read but
            // not used.
            this._prevXPointAxis = U;
            this._prevYPointAxis = V;
        }

        /// <summary>
        /// draws an arc to an end point relative to the current position
        /// </summary>
        /// <param name="data">contains data to extract</param>
        private void DrawRelativeCurvedGLine(string data)
        {
            string[] strData = data.Trim(' ').Split(' ');
            double U = 0.0, V = 0.0, W = 0.0, I = 0.0, J = 0.0, R = 0.0;
            bool isZZero = this.FindUVWIJR(strData, ref U, ref V, ref W, ref I, ref J, ref R);

            // U and V are offsets here. A missing X or Y word leaves that coordinate unchanged,
            // because its offset stays 0.
            double endPointX = this._prevXPointAxis + U;
            double endPointY = this._prevYPointAxis + V;
            double centerPointX = I;
            double centerPointY = J;
            if (isZZero)
            {
                this.DrawEllipticArc(centerPointX, centerPointY, endPointX, endPointY);
            }
            else
            {
                this.DrawEllipticArc(R, endPointX, endPointY);
            }

            // As in the absolute case, the position moves to the end point only after the arc has
            // been drawn from the old one.
            this._prevXPointAxis = endPointX;
            this._prevYPointAxis = endPointY;
        }

        /// <summary>
        /// Reads the X, Y, Z values of the data
        /// </summary>
        /// <param name="dataToExtract">contains data</param>
        /// <param name="CX">x value, unchanged if not given</param>
        /// <param name="CY">y value, unchanged if not given</param>
        /// <param name="CZ">z value, unchanged if not given</param>
        private static void ExtractXYZValues(string dataToExtract, ref double CX, ref double CY, ref double CZ)
        {
            // Only the axes found in the data are written to the ref arguments. The others keep
            // whatever value the caller passed in.
            char[] parchr1 = dataToExtract.ToCharArray();
            for (int indexVar1 = 0; indexVar1 < parchr1.Length; indexVar1++)
            {
                char item = parchr1[indexVar1];
                // Codes between 'Z' and '{' are moved down by 32, so lower-case axis letters
                // match.
                if (item > 'Z')
                {
                    if (item < '{')
                    {
                        item = (char)(item - 32);
                    }
                }

                switch (item)
                {
                    case 'X':
                        CX = ConvertCharToDouble(ref indexVar1, parchr1);
                        break;
                    case 'Y':
                        CY = ConvertCharToDouble(ref indexVar1, parchr1);
                        break;
                    case 'Z':
                        CZ = ConvertCharToDouble(ref indexVar1, parchr1);
                        break;
                }
            }
        }

        /// <summary>
        /// Moves the current position to the given absolute position without drawing
        /// </summary>
        /// <param name="data">string which contains the data</param>
        private void MoveToPosition(string data)
        {
            // The position fields are passed by ref, so each given axis replaces the current
            // coordinate directly and the others stay put. Nothing is drawn.
            ExtractXYZValues(data, ref this._prevXPointAxis, ref this._prevYPointAxis, ref this._prevZPointAxis);
        }

        /// <summary>
        /// Moves the current position by the given offsets without drawing
        /// </summary>
        /// <param name="data">string which contains the data</param>
        private void MoveByOffset(string data)
        {
            // The offsets start at 0 so that axes missing from the data do not move.
            double offsetX = 0;
            double offsetY = 0;
            double offsetZ = 0;
            ExtractXYZValues(data, ref offsetX, ref offsetY, ref offsetZ);
            // Example: from (10, 5, 0), the data "X2" moves the position to (12, 5, 0).
            this._prevXPointAxis += offsetX;
            this._prevYPointAxis += offsetY;
            this._prevZPointAxis += offsetZ;
        }

        /// <summary>
        /// Moves the current position in absolute or relative positioning without drawing
        /// </summary>
        /// <param name="data">string which contains the data</param>
        private void Move(string data)
        {
            // Rapid moves follow the same positioning flag as drawn lines but only change the
            // current position.
            if (this._isAbsolutePositioning)
            {
                this.MoveToPosition(data);
            }
            else
            {
                this.MoveByOffset(data);
            }
        }

        /// <summary>
        /// Gets the command at the start of the data, up to the first coordinate or separator
        /// </summary>
        /// <param name="parchr">array which contains the data</param>
        /// <param name="length">number of characters to look at</param>
        /// <returns>the command in upper case</returns>
        private static string ExtractCommand(char[] parchr, int length)
        {
            // Characters are collected up to the first X, Y, Z, space or comma, and lower-case
            // letters are folded to upper case. "G01 X5" gives "G01" and "G1X5" gives "G1".
            string command = string.Empty;
            for (int index = 0; index < length; index++)
            {
                char item = parchr[index];
                if (item > 'Z')
                {
                    if (item < '{')
                    {
                        item = (char)(item - 32);
                    }
                }

                // Letters other than the three axis letters do not stop the scan, so the result
                // relies on ExtractDataToBeConverted having put a space after the command.
                if (item == 'X' || item == 'Y' || item == 'Z' || item == ' ' || item == ',')
                {
                    break;
                }

                command += Convert.ToString(item, CultureInfo.InvariantCulture);
            }

            return command;
        }

        /// <summary>
        /// Creates a line from the current position
        /// </summary>
        /// <param name="isXChanged">true if x component is given</param>
        /// <param name="isYChanged">true if y component is given</param>
        /// <param name="isZChanged">true if z component is given</param>
        /// <param name="CX">x-component of the end point</param>
        /// <param name="CY">y-component of the end point</param>
        /// <param name="CZ">z-component of the end point</param>
        /// <returns>the line</returns>
        private IxtadorLine CreateLine(bool isXChanged, bool isYChanged, bool isZChanged, double CX, double CY, double CZ)
        {
            // The line is built the same way as in ExtractXYZCoordinates, but it is returned
            // without being added to a layer and without moving the current position.
            IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            line.StartPoint.X = (float)this._prevXPointAxis;
            line.StartPoint.Y = (float)this._prevYPointAxis;
            line.StartPoint.Z = (float)this._prevZPointAxis;
            if (isXChanged)
            {
                line.EndPoint.X = (float)CX;
            }
            else
            {
                line.EndPoint.X = (float)this._prevXPointAxis;
            }

            if (isYChanged)
            {
                line.EndPoint.Y = (float)CY;
            }
            else
            {
                line.EndPoint.Y = (float)this._prevYPointAxis;
            }

            if (isZChanged)
            {
                line.EndPoint.Z = (float)CZ;
            }
            else
            {
                line.EndPoint.Z = (float)this._prevZPointAxis;
            }

            return line;
        }
        #endregion

        #region Reading .NC
        /// <summary>
        /// Reads the .NC file.
        /// </summary>
        private void Reading()
        {
            string dataToBeExtracted;
            string currentLine;
            string currentLineUpper;
            char item;
            IList<string> information = new List<string>();
            // ReadLine returns null at the end of the stream, which ends the loop. Empty strings
            // come back for blank lines.
            while ((currentLine = this.ReadLine()) != null)
            {
                // Cancellation is checked before each line. Shapes already added stay in the
                // document, and Read then reports failure.
                if (this.FileReaderContext != null && this.FileReaderContext.IsCanceled)
                {
                    break;
                }

                // An upper-case copy of the trimmed raw line is kept for the end-marker test
                // below, because the normalised line has a different layout.
                currentLineUpper = currentLine.ToUpper(CultureInfo.CurrentCulture);
                // Blank and whitespace-only lines arrive here as empty strings, since ReadLine
                // trims them.
                if (currentLine == string.Empty)
                {
                    continue;
                }

                // Normalisation removes spaces, folds the line to upper case and puts a single
                // space before each word. A fatal error raised inside it stops reading at once.
                currentLine = this.ExtractDataToBeConverted(currentLine);
                if (this._isFatalErrorThrown)
                {
                    break;
                }

                // A null result carries no data, so the line is skipped.
                if (currentLine == null)
                {
                    continue;
                }

                // A line equal to either end marker stops reading. Lines after it are never looked
                // at.
                if (currentLineUpper == Resources.PercentASWELL || currentLineUpper == "%ASCII")
                {
                    break;
                }

                // A leading line-number word is removed so the rest of the line is processed.
                while (currentLine.Length > 0 && currentLine[0] == 'N')
                {
                    int numberEnd = currentLine.IndexOf(' ');
                    currentLine = numberEnd < 0 ? string.Empty : currentLine.Substring(numberEnd + 1);
                }

                // Lines of one character or less hold no command and coordinate pair, so they are
                // skipped.
                if (currentLine.Length <= 1)
                {
                    continue;
                }

                dataToBeExtracted = currentLine.Substring(0, 1);
                item = Convert.ToChar(dataToBeExtracted, CultureInfo.InvariantCulture);

                // Codes up to 90, except '(', are moved up by 32, turning upper-case letters into
                // lower case for the switch below.
                if (item <= 90)
                {
                    if (item != '(')
                    {
                        item = (char)(item + 32);
                    }
                }

                switch (item)
                {
                    case '(':
                        // Comment lines are kept in file order. FillFileInformationInstance reads
                        // them by position, so the order of the comment lines in the file decides
                        // which field each one fills.
                        information.Add(currentLine);
                        continue;
                    case 'g':
                        // Lines starting with G carry their own command, which also sets the mode
                        // used by later coordinate-only lines.
                        this.ExtractGDataToBeConverted(currentLine);
                        break;
                    // M commands are read past without any effect on the shapes or the state.
                    case 'm':
                        break;
                    case 'x':
                        // A line that begins with a coordinate repeats the last motion mode: rapid
                        // mode moves without drawing and linear mode draws a line. Arcs are not
                        // repeated this way.
                        switch (this._gcodeMode)
                        {
                            case MotionMode.NonModal:
                                continue;
                            case MotionMode.Rapid:
                                this.MoveToPosition(currentLine);
                                break;
                            case MotionMode.Linear:
                                this.DrawLine(currentLine);
                                break;
                        }

                        break;
                    case 'y':
                        if (this._gcodeMode == MotionMode.Rapid)
                        {
                            this.MoveToPosition(currentLine);
                        }
                        else if (this._gcodeMode == MotionMode.Linear)
                        {
                            this.DrawLine(currentLine);
                        }

                        break;
                    case 'z':
                        if (this._gcodeMode == MotionMode.Rapid)
                        {
                            this.MoveToPosition(currentLine);
                        }
                        else if (this._gcodeMode == MotionMode.Linear)
                        {
                            this.DrawLine(currentLine);
                        }

                        break;
                    case 'n':
                        int index = currentLine.IndexOf(' ');
                        currentLine = currentLine.Substring(index);
                        continue;
                }
            }

            // A fatal error leaves the file information untouched. A cancelled read still fills it
            // from the comments seen so far.
            if (!this._isFatalErrorThrown)
            {
                this.FillFileInformationInstance(information);
            }
        }

        /// <summary>
        /// Reads a line from .NC files, removes extra spaces if any 
        /// </summary>
        /// <param name="currentLine">string which contains the contents of a GCode file</param>
        /// <returns>extra spaces of the string removed returned</returns>
        private string ExtractDataToBeConverted(string currentLine)
        {
            // The first pass drops every space. If nothing else is left, null is returned and the
            // line is skipped by the caller.
            string dataToBeConverted = null;
            for (int indexVar = 0; indexVar < currentLine.Length; indexVar++)
            {
                char item = Convert.ToChar(currentLine.Substring(indexVar, 1), CultureInfo.InvariantCulture);
                if (item != ' ')
                {
                    dataToBeConverted += item.ToString(CultureInfo.InvariantCulture);
                }
            }

            if (dataToBeConverted != null)
            {
                // The second pass rebuilds the upper-cased line word by word, with a space before
                // each word that starts with a letter.
                currentLine = dataToBeConverted.ToUpper(CultureInfo.CurrentCulture);
                dataToBeConverted = null;
                for (int i = 0; i < currentLine.Length; i++)
                {
                    char item = Convert.ToChar(currentLine.Substring(i, 1), CultureInfo.InvariantCulture);
                    // A '(' anywhere returns the whole line as it is after the first pass, so
                    // comment text reaches the caller without its spaces.
                    if (item == '(')
                    {
                        return currentLine;
                    }

                    // A G word is copied with the digits that follow it and no leading space.
                    // Example: "G1X-448.54Y3" becomes "G1 X-448.54 Y3".
                    if (item == 'G')
                    {
                        dataToBeConverted += item.ToString(CultureInfo.InvariantCulture);
                        if ((i + 1) == currentLine.Length)
                        {
                            break;
                        }

                        item = Convert.ToChar(currentLine.Substring(i + 1, 1), CultureInfo.InvariantCulture);
                        while (!char.IsLetter(item))
                        {
                            dataToBeConverted += item.ToString(CultureInfo.InvariantCulture);
                            i++;
                            if ((i + 1) == currentLine.Length)
                            {
                                break;
                            }

                            item = Convert.ToChar(currentLine.Substring(i + 1, 1), CultureInfo.InvariantCulture);
                        }

                        // The index steps past the G word's last digit. item already holds the
                        // next character, so if it is a letter it is handled as a new word just
                        // below.
                        i++;
                    }

                    if (char.IsLetter(item))
                    {
                        // each word is written with a blank space before it,
                        // for example N0240G1X-448.54 becomes N0240 G1 X-448.54
                        dataToBeConverted += " ";
                        dataToBeConverted += item.ToString(CultureInfo.InvariantCulture);
                        if ((i + 1) == currentLine.Length)
                        {
                            break;
                        }

                        item = Convert.ToChar(currentLine.Substring(i + 1, 1), CultureInfo.InvariantCulture);
                        // The characters after a letter, such as digits, signs and points, are
                        // appended until the next letter starts a new word.
                        while (!char.IsLetter(item) || item == '.')
                        {
                            dataToBeConverted += item.ToString(CultureInfo.InvariantCulture);
                            i++;
                            if ((i + 1) == currentLine.Length)
                            {
                                break;
                            }

                            item = Convert.ToChar(currentLine.Substring(i + 1, 1), CultureInfo.InvariantCulture);
                        }
                    }
                    else
                    {
                        // A word that starts with a non-letter, such as a leading digit, replaces
                        // everything built so far with the whole space-free line.
                        dataToBeConverted = currentLine;
                    }
                }

                if (dataToBeConverted == null)
                {
                    // The fatal flag makes Reading stop at once and skip the file information.
                    this._isFatalErrorThrown = true;
                    this.ErrorInformationInstance.ErrorInformation.Add(ResourceStrings.GetString10());
                }
                else
                {
                    // Trim removes the space placed before the first word.
                    dataToBeConverted = dataToBeConverted.Trim();
                }
            }

            return dataToBeConverted;
        }

        /// <summary>
        /// reads a line from the .nc file and removes the line number and spaces
        /// </summary>
        /// <returns>string which contains the whole line of the GCode file</returns>
        private string ReadLine()
        {
            string strToModify = string.Empty;
            // At the end of the stream ReadLine returns null, which is passed back unchanged to
            // end the read loop.
            strToModify = this._streamReader.ReadLine();
            // The counter counts every physical line, including blank ones, so error messages
            // refer to positions in the file.
            this._lineNumber++;
            if (!string.IsNullOrEmpty(strToModify))
            {
                strToModify = strToModify.Trim();
                // A line that starts with the line-number prefix has everything up to and
                // including the first space removed. If there is no space, IndexOf gives -1 and
                // Remove(0, 0) leaves the line as it is.
                if (strToModify.IndexOf(Resources.SlackN, StringComparison.Ordinal) == 0)
                {
                    int indexForSlackN = strToModify.IndexOf(Resources.Space, StringComparison.Ordinal);
                    strToModify = strToModify.Remove(0, indexForSlackN + 1);
                }
            }
         
            return strToModify;
        }

        /// <summary>
        /// Processes a G command line: moves, lines, arcs, positioning and units
        /// </summary>
        /// <param name="data">string which contains the data</param>
        private void ExtractGDataToBeConverted(string data)
        {
            // The command is the text up to the first axis letter, space or comma. Commands that
            // match none of the cases are ignored.
            switch (ExtractCommand(data.ToCharArray(), data.Length))
            {
                case Resources.L1:
                    {
                        // Rapid mode is stored so that later coordinate-only lines also move
                        // without drawing. The first two characters are dropped before the
                        // coordinates are read.
                        this._gcodeMode = MotionMode.Rapid;
                        data = data.Substring(2, data.Length - 2);
                        data = data.Trim();
                        this.Move(data);
                        break;
                    }
                case Resources.L01:
                    {
                        // Same as the case above, except that the command takes three characters.
                        this._gcodeMode = MotionMode.Rapid;
                        data = data.Substring(3, data.Length - 3);
                        data = data.Trim();
                        this.Move(data);
                        break;
                    }
                case Resources.L2:
                    {
                        // Linear mode is stored so that later coordinate-only lines also draw
                        // lines.
                        this._gcodeMode = MotionMode.Linear;
                        data = data.Substring(3, data.Length - 3);
                        data = data.Trim();
                        this.DrawLine(data);
                        break;
                    }
                case Resources.L03:
                    {
                        // Arc commands set only the direction flag and leave _gcodeMode unchanged.
                        // The flag is set before drawing because GetAngle reads it.
                        data = data.Substring(3, data.Length - 3);
                        this._isClockwise = true;
                        this.ExtractCurvedGDataToBeConverted(data);
                        break;
                    }
                case Resources.L3:
                    {
                        // Like the previous linear case, this switches to linear mode and draws a
                        // line from the coordinates.
                        this._gcodeMode = MotionMode.Linear;
                        data = data.Substring(3, data.Length - 3);
                        data = data.Trim();
                        this.DrawLine(data);
                        break;
                    }
                case Resources.L02:
                    {
                        data = data.Substring(3, data.Length - 3);
                        this._isClockwise = true;
                        this.ExtractCurvedGDataToBeConverted(data);
                        break;
                    }

                case Resources.L90:
                    {
                        data = data.Substring(3, data.Length - 3);
                        // These two arc cases draw with _isClockwise set to false, so GetAngle
                        // produces a sweep of zero or more.
                        this._isClockwise = false;
                        this.ExtractCurvedGDataToBeConverted(data);
                        break;
                    }
                case Resources.L9:
                    {
                        data = data.Substring(3, data.Length - 3);
                        this._isClockwise = false;
                        this.ExtractCurvedGDataToBeConverted(data);
                        break;
                    }

                case Resources.L91:
                    {
                        // This only switches to linear mode; nothing is drawn or moved.
                        this._gcodeMode = MotionMode.Linear;
                        break;
                    }

                case Resources.M30:
                    {
                        // The two positioning cases only switch the flag. It affects every later
                        // line, arc and move.
                        this._isAbsolutePositioning = true;
                        break;
                    }

                case Resources.M31:
                    {
                        this._isAbsolutePositioning = false;
                        break;
                    }

                case Resources.L92:
                    {
                        // The unit cases replace the document's unit without scaling any
                        // coordinates already read.
                        DocumentOfShapes.Units = new Unit(UnitType.in_);
                        break;
                    }

                case Resources.L21:
                    {
                        DocumentOfShapes.Units = new Unit(UnitType.mm);
                        break;
                    }
            }
        }

        /// <summary>
        /// Draws an arc in absolute or relative positioning
        /// </summary>
        /// <param name="strLine">string line</param>
        private void ExtractCurvedGDataToBeConverted(string strLine)
        {
            // Arc data is not trimmed here; both arc methods trim it before splitting on spaces.
            if (this._isAbsolutePositioning)
            {
                this.DrawCurvedGLine(strLine);
            }
            else
            {
                this.DrawRelativeCurvedGLine(strLine);
            }
        }

        /// <summary>
        /// fills the file information read from GCode file into FilneInformationInstance
        /// </summary>
        /// <param name="information">contains the comments read from GCode file</param>
        private void FillFileInformationInstance(IList<string> information)
        {
            // Each comment line is matched to a field by its index in the list. Index 0 and
            // anything past 10 are ignored.
            string strValue = string.Empty;
            string strKey = string.Empty;
            List<string> strTemp = new List<string>();
            int intIndexOfStartingCharacter;
            // Each resource string is cut at its first ':' and the part before it is the key
            // searched for in the comment.
            char[] splitString = { ':' };

            for (int intIndexOfInformation = 0; intIndexOfInformation < information.Count; intIndexOfInformation++)
            {
                switch (intIndexOfInformation)
                {
                    case 1:
                        {
                            // The value starts one character after the key, which skips the ':'.
                            // It is then cut at the last ')' and trimmed. For "(Key: 12.5)" with
                            // key "Key", the value is "12.5".
                            strKey = LocalizedStrings.ResourceString16().Split(splitString)[0];
                            intIndexOfStartingCharacter = information[intIndexOfInformation].IndexOf(strKey, StringComparison.Ordinal);

                            // If the key is not in the line, the field keeps its value and the
                            // next comment is read.
                            if (intIndexOfStartingCharacter != -1)
                            {
                                intIndexOfStartingCharacter += strKey.Length + 1;
                                strValue = information[intIndexOfInformation].Substring(intIndexOfStartingCharacter);
                                strValue = strValue.Remove(strValue.LastIndexOf(')')).Trim();
                                this._gcodeFileInformation.FileDescription = strValue;
                            }

                            break;
                        }

                    case 2:
                        {
                            strKey = LocalizedStrings.ResourceString14().Split(splitString)[0];
                            intIndexOfStartingCharacter = information[intIndexOfInformation].IndexOf(strKey, StringComparison.Ordinal);

                            if (intIndexOfStartingCharacter != -1)
                            {
                                intIndexOfStartingCharacter += strKey.Length + 1;
                                strValue = information[intIndexOfInformation].Substring(intIndexOfStartingCharacter);
                                strValue = strValue.Remove(strValue.LastIndexOf(')')).Trim();
                                this._gcodeFileInformation.FileCreatedBy = strValue;
                            }

                            break;
                        }

                    case 3:
                        {
                            strKey = LocalizedStrings.ResourceString15().Split(splitString)[0];
                            intIndexOfStartingCharacter = information[intIndexOfInformation].IndexOf(strKey, StringComparison.Ordinal);

                            if (intIndexOfStartingCharacter != -1)
                            {
                                intIndexOfStartingCharacter += strKey.Length + 1;
                                strValue = information[intIndexOfInformation].Substring(intIndexOfStartingCharacter);
                                strValue = strValue.Remove(strValue.LastIndexOf(')')).Trim();
                                // The created-on value is split on ':', space and '/', with empty
                                // parts removed.
                                strTemp.AddRange(strValue.Split(new[] { ':', ' ', '/' }, StringSplitOptions.RemoveEmptyEntries));

                                // Exactly seven parts are required. The first six are read as
                                // month, day, year, hour, minute and second in that order, parsed
                                // with the current culture, and the seventh is not used.
                                if (strTemp.Count == 7)
                                {
                                    int month = Convert.ToInt32(strTemp[0], CultureInfo.CurrentCulture);
                                    int day = Convert.ToInt32(strTemp[1], CultureInfo.CurrentCulture);
                                    int year = Convert.ToInt32(strTemp[2], CultureInfo.CurrentCulture);
                                    int hour = Convert.ToInt32(strTemp[3], CultureInfo.CurrentCulture);
                                    int minute = Convert.ToInt32(strTemp[4], CultureInfo.CurrentCulture);
                                    int seconds = Convert.ToInt32(strTemp[5], CultureInfo.CurrentCulture);
                                    this._gcodeFileInformation.FileCreatedOn = new DateTime(year, month, day, hour, minute, seconds);
                                }
                            }

                            break;
                        }

                    case 4:
                        {
                            strKey = LocalizedStrings.ResourceString19().Split(splitString)[0];
                            intIndexOfStartingCharacter = information[intIndexOfInformation].IndexOf(strKey, StringComparison.Ordinal);

                            if (intIndexOfStartingCharacter != -1)
                            {
                                intIndexOfStartingCharacter += strKey.Length + 1;
                                strValue = information[intIndexOfInformation].Substring(intIndexOfStartingCharacter);
                                strValue = strValue.Remove(strValue.LastIndexOf(')')).Trim();
                                // Points are split on brackets, commas and spaces, so a value like
                                // "(1.5, 2)" gives "1.5" and "2". Anything other than exactly two
                                // parts is ignored.
                                strTemp.AddRange(strValue.Split(new[] { '(', ',', ' ', ')' }, StringSplitOptions.RemoveEmptyEntries));

                                if (strTemp.Count == 2)
                                {
                                    IxtadorPoint maxBoundaryValue = new IxtadorPoint(
                                        Convert.ToSingle(strTemp[0], CultureInfo.InvariantCulture),
                                        Convert.ToSingle(strTemp[1], CultureInfo.InvariantCulture));
                                    this._gcodeFileInformation.OriginalBoundaryMaxPoint = maxBoundaryValue;
                                }
                            }

                            break;
                        }

                    case 5:
                        {
                            strKey = LocalizedStrings.ResourceString20().Split(splitString)[0];
                            intIndexOfStartingCharacter = information[intIndexOfInformation].IndexOf(strKey, StringComparison.Ordinal);

                            if (intIndexOfStartingCharacter != -1)
                            {
                                intIndexOfStartingCharacter += strKey.Length + 1;
                                strValue = information[intIndexOfInformation].Substring(intIndexOfStartingCharacter);
                                strValue = strValue.Remove(strValue.LastIndexOf(')')).Trim();
                                strTemp.AddRange(strValue.Split(new[] { '(', ',', ' ', ')' }, StringSplitOptions.RemoveEmptyEntries));

                                if (strTemp.Count == 2)
                                {
                                    IxtadorPoint minBoundaryValue = new IxtadorPoint(
                                        Convert.ToSingle(strTemp[0], CultureInfo.InvariantCulture),
                                        Convert.ToSingle(strTemp[1], CultureInfo.InvariantCulture));
                                    this._gcodeFileInformation.OriginalBoundaryMinPoint = minBoundaryValue;
                                }
                            }

                            break;
                        }

                    case 6:
                        {
                            strKey = LocalizedStrings.ResourceString12().Split(splitString)[0];
                            intIndexOfStartingCharacter = information[intIndexOfInformation].IndexOf(strKey, StringComparison.Ordinal);

                            if (intIndexOfStartingCharacter != -1)
                            {
                                intIndexOfStartingCharacter += strKey.Length + 1;
                                strValue = information[intIndexOfInformation].Substring(intIndexOfStartingCharacter);
                                strValue = strValue.Remove(strValue.LastIndexOf(')')).Trim();
                                strTemp.AddRange(strValue.Split(new[] { '(', ',', ' ', ')' }, StringSplitOptions.RemoveEmptyEntries));

                                if (strTemp.Count == 2)
                                {
                                    IxtadorPoint maxBoundaryValue = new IxtadorPoint(
                                        Convert.ToSingle(strTemp[0], CultureInfo.InvariantCulture),
                                        Convert.ToSingle(strTemp[1], CultureInfo.InvariantCulture));
                                    this._gcodeFileInformation.BoundaryMaxPoint = maxBoundaryValue;
                                }
                            }

                            break;
                        }

                    case 7:
                        {
                            strKey = LocalizedStrings.ResourceString13().Split(splitString)[0];
                            intIndexOfStartingCharacter = information[intIndexOfInformation].IndexOf(strKey, StringComparison.Ordinal);

                            if (intIndexOfStartingCharacter != -1)
                            {
                                intIndexOfStartingCharacter += strKey.Length + 1;
                                strValue = information[intIndexOfInformation].Substring(intIndexOfStartingCharacter);
                                strValue = strValue.Remove(strValue.LastIndexOf(')')).Trim();
                                strTemp.AddRange(strValue.Split(new[] { '(', ',', ' ', ')' }, StringSplitOptions.RemoveEmptyEntries));

                                if (strTemp.Count == 2)
                                {
                                    IxtadorPoint minBoundaryValue = new IxtadorPoint(
                                        Convert.ToSingle(strTemp[0], CultureInfo.InvariantCulture),
                                        Convert.ToSingle(strTemp[1], CultureInfo.InvariantCulture));
                                    this._gcodeFileInformation.BoundaryMinPoint = minBoundaryValue;
                                }
                            }

                            break;
                        }

                    case 8:
                        {
                            strKey = LocalizedStrings.ResourceString17().Split(splitString)[0];
                            intIndexOfStartingCharacter = information[intIndexOfInformation].IndexOf(strKey, StringComparison.Ordinal);

                            if (intIndexOfStartingCharacter != -1)
                            {
                                intIndexOfStartingCharacter += strKey.Length + 1;
                                strValue = information[intIndexOfInformation].Substring(intIndexOfStartingCharacter);
                                
                                strValue = strValue.Remove(strValue.LastIndexOf(')')).Trim();
                                // The height is parsed as a single with the invariant culture.
                                // Text that is not a number makes Convert.ToSingle throw.
                                this._gcodeFileInformation.FileHeight = Convert.ToSingle(strValue, CultureInfo.InvariantCulture);
                            }

                            break;
                        }

                    case 9:
                        {
                            strKey = LocalizedStrings.ResourceString22().Split(splitString)[0];
                            intIndexOfStartingCharacter = information[intIndexOfInformation].IndexOf(strKey, StringComparison.Ordinal);

                            if (intIndexOfStartingCharacter != -1)
                            {
                                intIndexOfStartingCharacter += strKey.Length + 1;
                                strValue = information[intIndexOfInformation].Substring(intIndexOfStartingCharacter);
                                strValue = strValue.Remove(strValue.LastIndexOf(')')).Trim();
                                this._gcodeFileInformation.FileWidth = Convert.ToSingle(strValue, CultureInfo.InvariantCulture);
                            }

                            break;
                        }

                    case 10:
                        {
                            strKey = LocalizedStrings.ResourceString21().Split(splitString)[0];
                            intIndexOfStartingCharacter = information[intIndexOfInformation].IndexOf(strKey, StringComparison.Ordinal);

                            if (intIndexOfStartingCharacter != -1)
                            {
                                intIndexOfStartingCharacter += strKey.Length + 1;
                                strValue = information[intIndexOfInformation].Substring(intIndexOfStartingCharacter);
                                strValue = strValue.Remove(strValue.LastIndexOf(')')).Trim();
                                //// Gcode constantly defines its value in english only
                                this._gcodeFileInformation.UnitOfFile = FindInchOrMmGCode(strValue);
                            }

                            break;
                        }
                }

                // The list is cleared after each comment because AddRange appends. Without this,
                // the part counts checked above would include earlier comments.
                strTemp.Clear();
            }
        }

        /// <summary>
        /// finds the unit named in the gcode header
        /// </summary>
        /// <param name="valueInString">string which contains the units</param>
        /// <returns>Unit</returns>
        private static Unit FindInchOrMmGCode(string valueInString)
        {
            // The value is trimmed and lower-cased with the current culture before it is compared
            // with the resource names.
            valueInString = valueInString.Trim().ToLower(CultureInfo.CurrentCulture);
            switch (valueInString)
            {
                case Resources.f00:
                    return new Unit(UnitType.ft);
                case Resources.c_dot_m:
                    return new Unit(UnitType.cm);
                case Resources.d_p_i:
                    return new Unit(UnitType.in_);
                case Resources.i_n_c_h_e_s:
                // The last named case and every value that matches nothing give millimetres.
                default:
                    return new Unit(UnitType.mm);
            }
        }
        #endregion Reading .NC

        #region Overriden Methods

        /// <summary>
        /// Runs the Read algorithm
        /// </summary>
        /// <returns>if successful return true else false</returns>
        private bool Read()
        {
            // The result is true unless the read was cancelled. It is also true when
            // DocumentOfShapes is null, in which case nothing is read.
            bool wasSuccessful = true;
            bool isExceptionOccured = false;
            if (this.DocumentOfShapes != null)
            {
                // The new layer is appended to the document. The drawing methods write to the
                // layer at index 0, which is this layer only when the document had none before.
                IxtadorLayer ixtadorLayer = new IxtadorLayer();
                ixtadorLayer.LayerName = Resources.layerName;
                this.DocumentOfShapes.LayerList.Add(ixtadorLayer);
                try
                {
                    this.Reading();
                    if (this.FileReaderContext != null && this.FileReaderContext.IsCanceled)
                    {
                        wasSuccessful = false;
                    }
                    else if (!isExceptionOccured)
                    {
                        wasSuccessful = true;
                    }
                }
                catch (IOException)
                {
                    // Exceptions from reading, including parse failures and IOException, reach the
                    // caller of ReadFile.
                    throw;
                }
            }

            if (this._streamReader != null)
            {
                // The reader is closed here and again by ReadFile. Closing a StreamReader twice
                // has no further effect.
                this._streamReader.Close();
            }

            return wasSuccessful;
        }

        /// <summary>
        /// Template method for reading file.
        /// </summary>
        /// <param name="filePath">The path of the file to read.</param>
        /// <returns>True, if file was read successfully, else false.</returns>
        protected override bool ReadFile(string filePath)
        {
            bool wasSuccessful = false;
            // Only the reader is replaced on each call. The current position, modes, flags and
            // line counter carry over from any earlier read on the same instance.
            if (this._streamReader != null)
            {
                this._streamReader.Close();
            }

            // A path that does not exist returns false without reading, adding a layer or
            // recording an error.
            if (File.Exists(filePath))
            {
                // Encoding.Default is used, and its meaning depends on the runtime, so files with
                // non-ASCII characters may decode differently between runtimes.
                this._streamReader = new StreamReader(filePath, Encoding.Default);
                wasSuccessful = this.Read();
                this._streamReader.Close();
            }

            return wasSuccessful;
        }

        /// <summary>
        /// Template method for reading a stream.
        /// </summary>
        /// <param name="stream">The stream to read.</param>
        /// <returns>True, if stream was read successfully, else false.</returns>
        protected override bool ReadFile(Stream stream)
        {
            bool wasSuccessful = false;
            if (this._streamReader != null)
            {
                this._streamReader.Close();
            }

            // Closing this StreamReader also closes the stream that was passed in, so the caller
            // cannot use that stream after reading.
            this._streamReader = new StreamReader(stream);
            wasSuccessful = this.Read();
            this._streamReader.Close();
            return wasSuccessful;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases all resources used by this instance of the GCodeReader class.
        /// </summary>
        public void Dispose()
        {
            // Resources are released here, and GC.SuppressFinalize tells the runtime that no
            // finalization is needed for this instance.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases all resources used by this instance of the GCodeReader class.
        /// </summary>
        /// <param name="isDisposing">If true, its called by user, else its called by Garbage collector.</param>
        private void Dispose(bool isDisposing)
        {
            // The reader is disposed only when called with true. The flag is then set, so later
            // calls do nothing more.
            if (!this._isDisposed)
            {
                if (isDisposing)
                {
                    if (this._streamReader != null)
                    {
                        this._streamReader.Dispose();
                    }
                }
            }

            this._isDisposed = true;
        }

        #endregion
    }
}
