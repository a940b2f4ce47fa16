using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers.GCode;
using Ixtador.Conversion.Files.Writers.GCode;

using Ixtador.Framework;
using Ixtador.Framework.Miscellaneous;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Algorithms;

using Strings = Ixtador.Conversion.Files.Misc.ConversionFilesStrings;

namespace Ixtador.Conversion.Files.Writers
{
    /// <summary>
    /// Registers the class as a write-type conversion component tagged "NC".
    /// </summary>
    [FileConversionComponent(ConversionType.Write, typeof (GCodeWriter), "NC")]
    public class GCodeWriter : FileWriter
    {
        #region Variables

        /// <summary>
        /// Created in Initialize and closed in OnAfterWrittenShapes. WriteCommand skips writing
        /// while it is null, but the header, limits and custom-command methods call it directly.
        /// </summary>
        private StreamWriter mWriter = null;
        private string mDescriptionLine = null;
        /// <summary>
        /// Set from the setting's CoordinateType in OnBeforeWritingShapes. It selects between
        /// absolute and incremental output in every point and arc writer.
        /// </summary>
        private bool mAbsoluteMode = false;
        /// <summary>
        /// Incremental mode only: the part of the last scaled delta that was lost by rounding, in
        /// output units. It is added to the next delta so that rounding errors do not pile up over
        /// many moves.
        /// </summary>
        private double mXTemporaryOffset = 0;
        private double mYTemporaryOffset = 0;
        /// <summary>
        /// Document-to-output factor: the base Scale times the unit conversion from
        /// SetScaleAccordingToUnit. Every written coordinate is multiplied by it.
        /// </summary>
        private double mScale = 0;
        /// <summary>
        /// Last written position. In absolute mode it holds rounded output coordinates; in
        /// incremental mode it holds unscaled document coordinates. Deltas and "already there"
        /// checks are taken against it.
        /// </summary>
        private IxtadorPoint mCurrentPoint = new IxtadorPoint();
        /// <summary>
        /// Number of decimals as text, appended to "F" to build the numeric format. For example, 3
        /// gives "F3", so 1.23456 is written as 1.235.
        /// </summary>
        private string mAccuracy = null;
        private FileWritingMode mWritingMode;
        /// <summary>
        /// Whichever custom-command list was read last, from the settings, a layer, a shape or an
        /// event. WriteCustomCommands writes exactly this list.
        /// </summary>
        private IList<string> mCustomCommands;
        /// <summary>
        /// Output unit. Millimeter selects the metric unit command and scale branch, and every
        /// other value is handled as inch.
        /// </summary>
        private UnitType mWritingUnitType;

        #endregion

        /// <summary>
        /// Gives the three custom-command argument objects one and the same list, so a command
        /// added through any of them appears in all three until a hook replaces mCustomCommands.
        /// </summary>
        public GCodeWriter()
        {
            // SetDefaultValues
            WriterSettingInstance = new GCodeWriterSetting();

            CustomCommandsInsertingEventArgs customCommandsInsertingEventArgs =
               new CustomCommandsInsertingEventArgs();
            mCustomCommands = new List<string>();
            customCommandsInsertingEventArgs.CustomCommands = mCustomCommands;
            customCommandsInsertingEventArgs.WriterType = FileWriterType.Gcode;
            CustomCommandsInsertingInstance = customCommandsInsertingEventArgs;

            LayerWiseCustomCommandsInsertingEventArgs layerWiseCustomCommandsInsertingEventArgs =
              new LayerWiseCustomCommandsInsertingEventArgs();
            layerWiseCustomCommandsInsertingEventArgs.CustomCommands = mCustomCommands;
            layerWiseCustomCommandsInsertingEventArgs.WriterType = FileWriterType.Gcode;
            LayerWiseCustomCommandsInsertingInstance = layerWiseCustomCommandsInsertingEventArgs;

            ShapeWiseCustomCommandsInsertingEventArgs shapeWiseCustomCommandsInsertingEventArgs =
                new ShapeWiseCustomCommandsInsertingEventArgs();
            shapeWiseCustomCommandsInsertingEventArgs.CustomCommands = mCustomCommands;
            shapeWiseCustomCommandsInsertingEventArgs.WriterType = FileWriterType.Gcode;
            ShapeWiseCustomCommandsInsertingInstance = shapeWiseCustomCommandsInsertingEventArgs;
        }

        #region Events

        /// <summary>
        /// Raised by WriteCommand around each command it writes. The move pair is used for G00
        /// commands and the line-or-arc pair for G01, G02 and G03. Handlers add commands to the
        /// event argument's CustomCommands.
        /// </summary>
        public event EventHandler<CustomCommandsInsertingEventArgs> OnBeforeWriteMove;
        public event EventHandler<CustomCommandsInsertingEventArgs> OnAfterWrittenMove;
        public event EventHandler<CustomCommandsInsertingEventArgs> OnBeforeWriteLineOrArc;
        public event EventHandler<CustomCommandsInsertingEventArgs> OnAfterWrittenLineOrArc;

        #endregion

        #region Protected properties

        /// <summary>
        /// Gives subclasses access to mScale. A new value takes effect for coordinates written
        /// after it is set.
        /// </summary>
        protected double ScaleValue
        {
            get { return mScale; }
            set { mScale = value; }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Writes the absolute or incremental header string chosen by mAbsoluteMode.
        /// OnBeforeWritingShapes calls it after the graphic-limits block.
        /// </summary>
        private void WriteHeader()
        {
            if (mAbsoluteMode)
            {
                mWriter.WriteLine(Strings.GCode_Header_Absolute);
            }
            else
            {
                mWriter.WriteLine(Strings.GCode_Header_Incremental);
            }
        }

        /// <summary>
        /// Rapid-moves (G00) to the start of a line, polyline or arc, in the current coordinate
        /// mode, and updates mCurrentPoint as WritePoint does.
        /// </summary>
        private void WriteFirstPoint(IxtadorPoint point)
        {
            double x = point.X;
            double y = point.Y;
            // Each value is scaled, formatted with mAccuracy decimals and parsed back as a float.
            // The number compared and stored is then exactly the number that appears in the file.
            if (mAbsoluteMode)
            {
                // convert size to writing format.
                x = x * mScale;
                y = y * mScale;

                // Convert value into  single and then write that and convert that single in to double again 
                // and store its value in point.
                double singleX = System.Convert.ToSingle(x.ToString("F" + mAccuracy,
                    CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);

                double singleY = System.Convert.ToSingle(y.ToString("F" + mAccuracy,
                    CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);

                // No command is written when the rounded target equals the last written position,
                // so a shape that starts where the previous one ended gets no extra G00.
                if (mCurrentPoint.X != singleX || mCurrentPoint.Y != singleY)
                {
                    WriteCommand(string.Format(CultureInfo.InvariantCulture.NumberFormat, "G00 X{0} Y{1}",
                      singleX.ToString("F" + mAccuracy, CultureInfo.InvariantCulture.NumberFormat),
                      singleY.ToString("F" + mAccuracy, CultureInfo.InvariantCulture.NumberFormat)), true);
                }

                // Stores the rounded output coordinates, not the document point. The absolute
                // point and arc writers compare against these rounded values.
                mCurrentPoint = new IxtadorPoint((float)singleX, (float)singleY);
            }
            else
            {
                // convert size to writing format.           
                double xCoord = ((x - mCurrentPoint.X) * mScale) + mXTemporaryOffset;
                // The delta from the last document position is scaled and the carried residual
                // added, so the written step covers the error left by earlier rounding.
                double yCoord = ((y - mCurrentPoint.Y) * mScale) + mYTemporaryOffset;

                double xRemainder = System.Convert.ToSingle(xCoord.ToString("F" + mAccuracy,
                    CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);

                double yRemainder = System.Convert.ToSingle(yCoord.ToString("F" + mAccuracy,
                    CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);

                // Keeps what rounding cut off. For example, with accuracy 3, a delta of 1.0003 is
                // written as 1.000 and 0.0003 is carried to the next move.
                mXTemporaryOffset = xCoord - xRemainder;
                mYTemporaryOffset = yCoord - yRemainder;

                // A zero rounded delta would be a move of no length, so it is left out. Its
                // residual is still carried forward.
                if (xRemainder != 0 || yRemainder != 0)
                {
                    WriteCommand(string.Format(CultureInfo.InvariantCulture.NumberFormat, "G00 X{0} Y{1}",
                      xRemainder.ToString("F" + mAccuracy, CultureInfo.InvariantCulture.NumberFormat),
                      yRemainder.ToString("F" + mAccuracy, CultureInfo.InvariantCulture.NumberFormat)), true);
                }
                // In incremental mode the position is kept in document units, because the next
                // delta is taken from it before scaling.
                mCurrentPoint = point.Clone();
            }
        }

        /// <summary>
        /// Cutting move (G01) to a point after the pen is already positioned, sent to the absolute
        /// or incremental writer.
        /// </summary>
        private void WritePoint(IxtadorPoint point)
        {
            if (mAbsoluteMode)
            {
                AbsolutePointWiting(point);
            }
            else
            {
                RelativePointWriting(point);
            }
        }

        /// <summary>
        /// Sends an arc to WriteArc in absolute mode or ArcWriting in incremental mode. Both scale
        /// the arc in place, so callers pass a copy or a new arc.
        /// </summary>
        private void WriteArcAccordingToMode(IxtadorEllipticalArc ellipticalArcOrCircularArc)
        {
            if (mAbsoluteMode)
            {
                WriteArc(ellipticalArcOrCircularArc);
            }
            else
            {
                ArcWriting(ellipticalArcOrCircularArc);
            }
        }

        /// <summary>
        /// Writes a G01 with the rounded scaled delta plus the carried residual. Example with
        /// accuracy 2: two deltas of 0.004 give 0.004 → 0.00 (nothing written, 0.004 carried), then
        /// 0.008 → 0.01 written with -0.002 carried, so tiny steps add up until they reach a
        /// printable size.
        /// </summary>
        private void RelativePointWriting(IxtadorPoint point)
        {
            // convert size to writing format.
            double xCoord = ((point.X - mCurrentPoint.X) * mScale) + mXTemporaryOffset;
            double yCoord = ((point.Y - mCurrentPoint.Y) * mScale) + mYTemporaryOffset;

            // Convert value into  single and then write that and convert that single in to double again 
            // and store its value in point.
            double singleX = System.Convert.ToSingle(xCoord.ToString("F" + mAccuracy,
                CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);

            double singleY = System.Convert.ToSingle(yCoord.ToString("F" + mAccuracy,
                CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);

            // The residual and the position are updated before the zero test, so a skipped move
            // still moves the reference point.
            mXTemporaryOffset = xCoord - singleX;
            mYTemporaryOffset = yCoord - singleY;
            mCurrentPoint = point.Clone();

            // The move is written only when at least one rounded axis step is nonzero.
            if (singleX != 0 || singleY != 0)
            {
                WriteCommand(string.Format(CultureInfo.InvariantCulture.NumberFormat, "G01 X{0} Y{1}",
                    singleX.ToString("F" + mAccuracy, CultureInfo.InvariantCulture.NumberFormat),
                    singleY.ToString("F" + mAccuracy, CultureInfo.InvariantCulture.NumberFormat)), false);
            }
        }

        /// <summary>
        /// Writes a G01 to the scaled point rounded to mAccuracy decimals, and only when that point
        /// differs from the last written position.
        /// </summary>
        private void AbsolutePointWiting(IxtadorPoint point)
        {
            // convert size to writing format.
            double xCoord = point.X * mScale;
            double yCoord = point.Y * mScale;

            // Convert value into  single and then write that and convert that single in to double again 
            // and store its value in point.
            double singleX = System.Convert.ToSingle(xCoord.ToString("F" + mAccuracy,
                CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

            double singleY = System.Convert.ToSingle(yCoord.ToString("F" + mAccuracy,
                CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

            // A line whose rounded end equals the current position writes no command.
            if (mCurrentPoint.X != singleX || mCurrentPoint.Y != singleY)
            {
                WriteCommand(string.Format(CultureInfo.InvariantCulture.NumberFormat, "G01 X{0} Y{1}",
                    singleX.ToString("F" + mAccuracy, CultureInfo.InvariantCulture),
                    singleY.ToString("F" + mAccuracy, CultureInfo.InvariantCulture)), false);
            }

            // The position is updated even when nothing was written, and it is stored as the
            // rounded value.
            mCurrentPoint = new IxtadorPoint((float)singleX, (float)singleY);
        }

        /// <summary>
        /// Maps any angle into [0, 2π). It adds 2π until the angle is not negative and then takes
        /// the remainder. For example, -π/2 becomes 3π/2 and 5π becomes π.
        /// </summary>
        private double NormalizeAngle(double angle)
        {
            while (angle < 0)
                angle += 2 * Math.PI;
            return angle % (2 * Math.PI);
        }

        /// <summary>
        /// Point at parameter angle startAngle on an ellipse with semi-axes majorAxisLength and
        /// minorAxisLength, rotated by axisAngle about centerPoint. It returns {x, y}; at angle 0
        /// with axisAngle 0 this is (cx + major, cy).
        /// </summary>
        private double[] GetPointOnEllipse(
            double startAngle, double axisAngle,
            double majorAxisLength, double minorAxisLength, IxtadorPoint centerPoint)
        {
            double xCenter = centerPoint.X;
            double yCenter = centerPoint.Y;
            
            return new []{
                xCenter + majorAxisLength * Math.Cos(startAngle) * Math.Cos(axisAngle) - minorAxisLength * Math.Sin(startAngle) * Math.Sin(axisAngle),
                yCenter + majorAxisLength * Math.Cos(startAngle) * Math.Sin(axisAngle) + minorAxisLength * Math.Sin(startAngle) * Math.Cos(axisAngle),
            };
        }

        /// <summary>
        /// Absolute-mode arc: rapid-moves to the arc start if needed, then writes G02 or G03 with
        /// the absolute end point and I/J as the center offset from the start.
        /// </summary>
        private void WriteArc(IxtadorEllipticalArc ellipticalArcOrCircularArc)
        {
            // This is the end angle of the arc (start plus sweep), brought into [0, 2π) for
            // GetPointOnEllipse.
            double sweepAngle = NormalizeAngle(ellipticalArcOrCircularArc.SweepAngle + ellipticalArcOrCircularArc.StartAngle);

            // Initializing variables
            double[] startPoint;
            
            // Scaling of scale
            ellipticalArcOrCircularArc.Scale((float)mScale);

            // Finding start and end values.
            startPoint = GetPointOnEllipse(ellipticalArcOrCircularArc.StartAngle, ellipticalArcOrCircularArc.AxisAngle, ellipticalArcOrCircularArc.MajorLength,ellipticalArcOrCircularArc.RatioMinorMajor * ellipticalArcOrCircularArc.MajorLength, ellipticalArcOrCircularArc.CenterPoint);

            // When the arc uses the circle manipulator its end is set equal to its start, so a
            // full circle is written as one arc that returns to its starting point.
            double[] endPoint = ellipticalArcOrCircularArc.Manipulator == ShapeFactory.GetManipulator(IxtadorManipulatorType.Circle)
                                    ? new []{startPoint[0], startPoint[1]}
                                    : GetPointOnEllipse(sweepAngle,ellipticalArcOrCircularArc.AxisAngle,ellipticalArcOrCircularArc.MajorLength,
                                                             ellipticalArcOrCircularArc.RatioMinorMajor * ellipticalArcOrCircularArc.MajorLength, ellipticalArcOrCircularArc.CenterPoint);

            // Writing of start coordinates.
            double singleStartX = System.Convert.ToSingle(startPoint[0].ToString("F" + mAccuracy,
                CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);
            double singleStartY = System.Convert.ToSingle(startPoint[1].ToString("F" + mAccuracy,
                CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);

            // Positions at the rounded arc start with a G00 only when the pen is not already
            // there.
            if (mCurrentPoint.X != singleStartX || mCurrentPoint.Y != singleStartY)
            {
                WriteCommand(string.Format(CultureInfo.InvariantCulture.NumberFormat, "G00 X{0} Y{1}",
                    singleStartX.ToString("F" + mAccuracy, CultureInfo.InvariantCulture),
                    singleStartY.ToString("F" + mAccuracy, CultureInfo.InvariantCulture)), true);
            }

            // Sets X and Y on the existing mCurrentPoint object instead of creating a new point,
            // as the other writers do.
            mCurrentPoint.X = (float)singleStartX;
            mCurrentPoint.Y = (float)singleStartY;

            double singleEndX = System.Convert.ToSingle(endPoint[0].ToString("F" + mAccuracy,
                CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);

            double singleEndY = System.Convert.ToSingle(endPoint[1].ToString("F" + mAccuracy,
                CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);
            
            // A first I/J value, the center minus the start. It only places the arcCenter passed
            // next, because WriteOffsetToCenter overwrites both values.
            double x = ellipticalArcOrCircularArc.CenterPoint.X;
            double y = ellipticalArcOrCircularArc.CenterPoint.Y;
            x -= startPoint[0];
            y -= startPoint[1];
            
            double singleX = System.Convert.ToSingle(
              x.ToString("F" + mAccuracy, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            
            double singleY = System.Convert.ToSingle(
              y.ToString("F" + mAccuracy, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);       
                  
            // The end point and center offset are rounded on their own, so the center is moved
            // onto the chord's perpendicular bisector. This makes the start and end points equally
            // far from the center in the written I/J.
            WriteOffsetToCenter(new IxtadorPoint((float)singleStartX, (float)singleStartY), 
                                new IxtadorPoint((float)singleEndX, (float)singleEndY), 
                                new IxtadorPoint((float)(singleStartX + singleX), (float)(singleStartY + singleY)),
                                ref singleX, ref singleY);
                                            
            // A sweep of zero or more writes G02, and a negative sweep writes G03.
            if (ellipticalArcOrCircularArc.SweepAngle >= 0)
            {
                // Writting of arc
                WriteCommand(string.Format(CultureInfo.InvariantCulture, "G02 X{0} Y{1} I{2} J{3}",
                  singleEndX.ToString("F" + mAccuracy, CultureInfo.InvariantCulture),
                  singleEndY.ToString("F" + mAccuracy, CultureInfo.InvariantCulture),
                  singleX.ToString("F" + mAccuracy, CultureInfo.InvariantCulture),
                  singleY.ToString("F" + mAccuracy, CultureInfo.InvariantCulture)), false);
            }
            else
            {
                // Writting of arc
                WriteCommand(string.Format(CultureInfo.InvariantCulture, "G03 X{0} Y{1} I{2} J{3}",
                  singleEndX.ToString("F" + mAccuracy, CultureInfo.InvariantCulture),
                  singleEndY.ToString("F" + mAccuracy, CultureInfo.InvariantCulture),
                  singleX.ToString("F" + mAccuracy, CultureInfo.InvariantCulture),
                  singleY.ToString("F" + mAccuracy, CultureInfo.InvariantCulture)), false);
            }

            // After the arc, the position is the rounded end point. For a full circle this is the
            // start point again.
            mCurrentPoint.X = (float)singleEndX;
            mCurrentPoint.Y = (float)singleEndY;
        }

        /// <summary>
        /// Incremental-mode arc. It writes a relative G00 to the arc start through WriteFirstPoint,
        /// then a G02 or G03 whose X/Y are the rounded end-minus-start delta and whose I/J are the
        /// rounded center-minus-start delta. Residuals are carried as for lines.
        /// </summary>
        private void ArcWriting(IxtadorEllipticalArc ellipticalArcOrCircularArc)
        {
            double sweepAngle = NormalizeAngle(ellipticalArcOrCircularArc.SweepAngle + ellipticalArcOrCircularArc.StartAngle);
            
            //Initializing variables
            double[] startPoint;            
            
            // Scaling of scale
            ellipticalArcOrCircularArc.Scale((float)mScale);
            
            // Finding start and end values.
            startPoint = GetPointOnEllipse(ellipticalArcOrCircularArc.StartAngle, ellipticalArcOrCircularArc.AxisAngle,
                      ellipticalArcOrCircularArc.MajorLength, ellipticalArcOrCircularArc.RatioMinorMajor * ellipticalArcOrCircularArc.MajorLength,
                      ellipticalArcOrCircularArc.CenterPoint);

            // As in WriteArc, the end equals the start for the circle manipulator. Otherwise the
            // end angle is passed through a float cast.
            var endPoint = ellipticalArcOrCircularArc.Manipulator == ShapeFactory.GetManipulator(IxtadorManipulatorType.Circle)
                                ? new []{startPoint[0], startPoint[1]}
                                : GetPointOnEllipse((float)sweepAngle, ellipticalArcOrCircularArc.AxisAngle, ellipticalArcOrCircularArc.MajorLength,
                                  ellipticalArcOrCircularArc.RatioMinorMajor * ellipticalArcOrCircularArc.MajorLength, ellipticalArcOrCircularArc.CenterPoint);

            double startPointX = startPoint[0];
            double startPointY = startPoint[1];
            double endPointX = endPoint[0];
            double endPointY = endPoint[1];
            
            // The start plus the residual is taken before WriteFirstPoint changes the residual. It
            // serves only as the reference origin for the center correction below.
            double xCord = startPointX + mXTemporaryOffset;
            double yCord = startPointY + mYTemporaryOffset;

            // Convert value into  single and then write that and convert that single in to double again 
            // and store its value in point.
            xCord = System.Convert.ToSingle(xCord.ToString("F" + mAccuracy,
                CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);

            yCord = System.Convert.ToSingle(yCord.ToString("F" + mAccuracy,
                CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);

            // Writing start point.
            WriteFirstPoint(new IxtadorPoint((float)(startPointX / mScale),
                                  (float)(startPointY / mScale)));

            // WriteFirstPoint has left mCurrentPoint at the arc start. It is replaced here with
            // the arc end in document units (the scaled point divided by mScale), so the next
            // delta starts from where the arc ends.
            mCurrentPoint = new IxtadorPoint((float)(endPointX / mScale),
                                  (float)(endPointY / mScale));

            // The end delta uses the residual left by the G00 to the start, so the arc's written
            // step also takes up that rounding error.
            endPointX = endPointX + mXTemporaryOffset - startPointX;
            endPointY = endPointY + mYTemporaryOffset - startPointY;
                        
            double singleEndX = System.Convert.ToSingle(
              endPointX.ToString("F" + mAccuracy, CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);

            double singleEndY = System.Convert.ToSingle(
              endPointY.ToString("F" + mAccuracy, CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);

            double x = ellipticalArcOrCircularArc.CenterPoint.X;
            double y = ellipticalArcOrCircularArc.CenterPoint.Y;
            // The I/J offset is taken from the arc start and includes the same residual as the end
            // delta.
            x = x + mXTemporaryOffset - startPointX;
            y = y + mYTemporaryOffset - startPointY;

            double singleX = System.Convert.ToSingle(
              x.ToString("F" + mAccuracy, CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);

            double singleY = System.Convert.ToSingle(
              y.ToString("F" + mAccuracy, CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);

            // The start, end and center are built in one frame around xCord/yCord. After the
            // correction, the returned I/J stay relative to the start as G-code expects.
            WriteOffsetToCenter(new IxtadorPoint((float)xCord, (float)yCord), 
                                new IxtadorPoint((float)(xCord + singleEndX), (float)(yCord + singleEndY)), 
                                new IxtadorPoint((float)(xCord + singleX), (float)(yCord + singleY)),
                                ref singleX, ref singleY);
                                            
            // Only the end-point rounding is carried forward. The I/J rounding does not affect the
            // position.
            mXTemporaryOffset = endPointX - singleEndX;
            mYTemporaryOffset = endPointY - singleEndY;
            
            // The same direction rule as in WriteArc: a sweep of zero or more writes G02, and a
            // negative sweep writes G03.
            if (ellipticalArcOrCircularArc.SweepAngle >= 0)
            {
                // Writting of Arc
                WriteCommand(string.Format(CultureInfo.InvariantCulture.NumberFormat, "G02 X{0} Y{1} I{2} J{3}",
                  singleEndX.ToString("F" + mAccuracy, CultureInfo.InvariantCulture),
                  singleEndY.ToString("F" + mAccuracy, CultureInfo.InvariantCulture),
                  singleX.ToString("F" + mAccuracy, CultureInfo.InvariantCulture),
                  singleY.ToString("F" + mAccuracy, CultureInfo.InvariantCulture)), false);
            }
            else
            {
                // Writting of Arc
                WriteCommand(string.Format(CultureInfo.InvariantCulture.NumberFormat, "G03 X{0} Y{1} I{2} J{3}",
                  singleEndX.ToString("F" + mAccuracy, CultureInfo.InvariantCulture.NumberFormat),
                  singleEndY.ToString("F" + mAccuracy, CultureInfo.InvariantCulture.NumberFormat),
                  singleX.ToString("F" + mAccuracy, CultureInfo.InvariantCulture.NumberFormat),
                  singleY.ToString("F" + mAccuracy, CultureInfo.InvariantCulture.NumberFormat)), false);
            }
        }

        /// <summary>
        /// Replaces x and y with the offset from startPoint to the foot of the perpendicular from
        /// arcCenter to the chord's perpendicular bisector. The result is a center that is exactly
        /// equidistant from start and end. Example: start (0,0), end (2,2), center (0.1,2) gives
        /// the foot (0.05,1.95), so x = 0.05 and y = 1.95.
        /// </summary>
        private void WriteOffsetToCenter(IxtadorPoint startPoint, IxtadorPoint endPoint, IxtadorPoint arcCenter, ref double x, ref double y)
        {
            // Calculate CenterPoint offset
            // CenterPoint is known, startPoint is known, radius are the same = endPoint unknown
            // intersection of chord and perpendicular bisector (yPosCenter - yPosStartPoint) = m(xPoint - xCenter) and 
            // point is on perpendicular bisector ((yPoint - yCenter) = - 1/m(xCenter - xPoint)) is endPoint
            // m = (ypoint - ystartPoint)/(xpoint - xstartPoint)
            
            // Find the midpoint of the chord between start point and end point.
            IxtadorPoint midPoint = new IxtadorPoint((endPoint.X + startPoint.X) / 2 , (endPoint.Y + startPoint.Y) / 2);
            // Filled by one of the three branches below: a sloped, a horizontal or a vertical
            // chord.
            IxtadorPoint point = new IxtadorPoint();

            // Calculate the gradient of the chord between the start and end positions
            // m = (ypoint - ystartPoint)/(xpoint - xstartPoint)
            if(endPoint.X - startPoint.X != 0)
            {
                // The chord is not vertical here, so the division is safe.
                double gradOfChord = (endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X);

                if(gradOfChord != 0)
                {
                    // Calculate the gradient of the bisector
                    double gradientOfBisector = -1 * (1 / gradOfChord);

                    // The bisector passes through the chord midpoint with gradient -1/m. For the
                    // example, m = 1 and the midpoint is (1,1), so the intercept b = 2.
                    double bisectorIntercept = midPoint.Y - (gradientOfBisector * midPoint.X);

                    // Calculate the intercept of the chord
                    double chordIntercept = arcCenter.Y - (gradOfChord * arcCenter.X);

                    // The point lies on the bisector and on the line through the center with the gradient of the chord
                    // This means that : b + mx = c + nx


                    point.X = (float)((bisectorIntercept - chordIntercept) / (gradOfChord - gradientOfBisector));
                    
                    // Solving b + nx = c + mx gives the intersection. In the example c = 1.9, so x
                    // = (2 - 1.9) / (1 - (-1)) = 0.05 and y = 0.05 + 1.9 = 1.95.
                    point.Y = (float)(gradOfChord * point.X + chordIntercept);
                }
                else
                {
                    // For a horizontal chord the bisector is vertical through the midpoint, and
                    // the center keeps its own Y.
                    point.X = midPoint.X;
                    point.Y = arcCenter.Y;
                }
            }
            else
            {
                // For a vertical chord the bisector is horizontal through the midpoint, and the
                // center keeps its own X. Start and end points that coincide, as for a full
                // circle, also land here, which gives the midpoint Y, the start's own Y.
                point.X = arcCenter.X;
                point.Y = midPoint.Y;
            }

            // The final offsets are rounded to mAccuracy decimals, so the written I/J match the
            // values returned here.
            x = System.Convert.ToSingle((point.X - startPoint.X).ToString("F" + mAccuracy,
                CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);

            y = System.Convert.ToSingle((point.Y - startPoint.Y).ToString("F" + mAccuracy,
                CultureInfo.InvariantCulture.NumberFormat), CultureInfo.InvariantCulture.NumberFormat);
        }

        /// <summary>
        /// Breaks a complex shape into simpler ones using the shape-property-keeping option and the
        /// base MinSegmentSizeToExplode, then writes each result through WriteShape.
        /// </summary>
        private void ExplodeAndWrite(IxtadorShape ixtadorShape )
        {
            ShapeExplodeResult result =
                ShapeExploder.ExplodeShapes(ixtadorShape, ExplodeOption.SingleShapeHasSamePropertyAsOriginal, true,MinSegmentSizeToExplode);            
            foreach (IxtadorShape shape in result.ResultShapes)
            {
                // This tests the shape passed in, not the loop item, so for a Dot input none of
                // the results are written.
                if (!(ixtadorShape.ShapeType == IxtadorShapeType.Dot))
                {
                    WriteShape(shape);
                }
            }
        }

        /// <summary>
        /// Writes the descriptive block before the G-code. It is framed by the same separator line
        /// and holds the description, product name, output time, the bounding box in document units
        /// and then scaled, the scaled height and width, and the unit. It needs mScale to be final
        /// already.
        /// </summary>
        private void WriteGraphicLimits()
        {
            IxtadorRectangle ixtadorRectangle = new IxtadorRectangle();

            mWriter.WriteLine(LocalizedStrings.ResourceString18());
            mWriter.WriteLine(LocalizedStrings.ResourceString16(), mDescriptionLine);
          
            // Application.ProductName is the WinForms product name of the running program.
            string dateOfLastEdit = Application.ProductName;           
            mWriter.WriteLine(LocalizedStrings.ResourceString14(), dateOfLastEdit);
           
            // The time is written in invariant-culture format, so the file's text does not depend
            // on the machine's regional settings.
            DateTime dateOfOutput = DateTime.Now;
            mWriter.WriteLine(LocalizedStrings.ResourceString15(), 
                              dateOfOutput.ToString(CultureInfo.InvariantCulture));
            // Get the graphic limits.
            ixtadorRectangle = DocumentOfShapes.DocumentBoundingBox;

            // With no bounding box, the coordinate and size lines are left out and only the unit
            // and closing separator follow.
            if (ixtadorRectangle != null)
            {
                mWriter.WriteLine(LocalizedStrings.ResourceString19(),
                                  ixtadorRectangle.UpperRightPoint.X.ToString("F" + mAccuracy, CultureInfo.InvariantCulture),
                                  ixtadorRectangle.UpperRightPoint.Y.ToString("F" + mAccuracy, CultureInfo.InvariantCulture));

                mWriter.WriteLine(LocalizedStrings.ResourceString20(),
                                  ixtadorRectangle.LowerLeftPoint.X.ToString("F" + mAccuracy, CultureInfo.InvariantCulture),
                                  ixtadorRectangle.LowerLeftPoint.Y.ToString("F" + mAccuracy, CultureInfo.InvariantCulture));

                // The same corners multiplied by mScale, so they appear in the output unit next to
                // the unscaled values above.
                mWriter.WriteLine(LocalizedStrings.ResourceString12(),
                                    (ixtadorRectangle.UpperRightPoint.X * mScale).ToString("F" + mAccuracy, CultureInfo.InvariantCulture),
                                    (ixtadorRectangle.UpperRightPoint.Y * mScale).ToString("F" + mAccuracy, CultureInfo.InvariantCulture));

                mWriter.WriteLine(LocalizedStrings.ResourceString13(),
                    (ixtadorRectangle.LowerLeftPoint.X * mScale).ToString("F" + mAccuracy, CultureInfo.InvariantCulture),
                    (ixtadorRectangle.LowerLeftPoint.Y * mScale).ToString("F" + mAccuracy, CultureInfo.InvariantCulture));

                // Writing Graphic Height and Graphic Width; the unit follows in any case.
                mWriter.WriteLine(LocalizedStrings.ResourceString17(),
                                  (ixtadorRectangle.Height * mScale).ToString("F" + mAccuracy, CultureInfo.InvariantCulture));

                mWriter.WriteLine(LocalizedStrings.ResourceString22(),
                                  (ixtadorRectangle.Width * mScale).ToString("F" + mAccuracy, CultureInfo.InvariantCulture));
            }

            // The unit is written as the enum's text form, in every case.
            mWriter.WriteLine(LocalizedStrings.ResourceString21(), mWritingUnitType);
            mWriter.WriteLine(LocalizedStrings.ResourceString18());
        }

        #region To write to an exact representation of an elliptical arc use only line and arc.
        /// <summary>
        /// Writes a circle or circular arc according to mWritingMode: Line explodes it into
        /// segments, LineAndArc writes it as one arc, and LineAndQuadrantArc splits it into arcs of
        /// at most 90 degrees. Any other mode writes nothing.
        /// </summary>
        private void WriteLinesFromExportedCurve(IxtadorEllipticalArc ellipticalArc)
        {
            // The arc writers scale the arc they get in place, so they work on this copy and the
            // document's shape is left unchanged.
            IxtadorEllipticalArc ixtadorEllipticalArc = (IxtadorEllipticalArc)ellipticalArc.Clone();

            switch (mWritingMode)
            {
                // The explode option keeps the shape's properties, and the results are written one
                // by one as simpler shapes.
                case FileWritingMode.Line:
                    ExplodeAndWrite(ixtadorEllipticalArc);
                    break;
                // A full circle goes out as one G02 or G03 whose end equals its start.
                case FileWritingMode.LineAndArc:
                    WriteArcAccordingToMode(ixtadorEllipticalArc);
                    break;
                // Splits the sweep into pieces of at most π/2, and at most four of them. Example:
                // a sweep of 3π/4 gives a piece of π/2 from the start angle, then the remaining
                // π/4 from start + π/2.
                case FileWritingMode.LineAndQuadrantArc:
                    // Start angle of the Ellipse.
                    double startAngle = ellipticalArc.StartAngle;

                    // Sweep angle of Ellipse.
                    double balanceSweepAngle = ellipticalArc.SweepAngle;

                    // Each quadrant is 90 degree or 1.5708 radians
                    double quadrantSweepAngle = Math.PI / 2;

                    // Save sweep angle.
                    double argument = ellipticalArc.SweepAngle;

                    // Each quadrant.
                    int quadrantCount = 0;
                    // The step follows the sweep's sign, so a negative sweep is cut into pieces of
                    // -π/2 and the pieces keep its direction.
                    quadrantSweepAngle = argument > 0 ? quadrantSweepAngle : -quadrantSweepAngle;
                                        
                    // Assumes circle is divided into 4 quadrant from 0 to 360 and arc of other angle is made from 
                    // two / combination of quadrant.
                    while (quadrantCount++ < 4 && (balanceSweepAngle * balanceSweepAngle) > 0)
                    {
                        // Each quadrant/combination of quadrant of ellipse.
                        IxtadorEllipticalArc ixtadorEllipticalArc1 =
                            (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);

                        // The pieces get the circular-arc manipulator, so the arc writers never
                        // handle a piece as a full circle and compute each end from the sweep.
                        // Only the center, major length, ratio, start and sweep are copied into a
                        // piece.
                        ixtadorEllipticalArc1.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.CircularArc);

                        // Set parameters of each quadrants.
                        ixtadorEllipticalArc1.CenterPoint = ixtadorEllipticalArc.CenterPoint.Clone();
                        ixtadorEllipticalArc1.MajorLength = ixtadorEllipticalArc.MajorLength;
                        ixtadorEllipticalArc1.RatioMinorMajor = ixtadorEllipticalArc.RatioMinorMajor;
                        ixtadorEllipticalArc1.StartAngle = (float)startAngle;

                        // Compares what is left of the sweep with a quarter turn. A full π/2 piece
                        // is cut only when more than that remains.
                        if (Math.Abs(argument) > Math.Abs(quadrantSweepAngle))
                        {
                            ixtadorEllipticalArc1.SweepAngle = (float)quadrantSweepAngle;
                            balanceSweepAngle -= quadrantSweepAngle;
                        }
                        else
                        {
                            // The remaining sweep fits in one piece, so this is the last piece.
                            // balanceSweepAngle set to 0 also ends the loop.
                            balanceSweepAngle = 0;
                            ixtadorEllipticalArc1.SweepAngle = (float)argument;
                        }

                        // Each Quadrant.
                        WriteArcAccordingToMode(ixtadorEllipticalArc1);

                        // Add the quadrant sweep angle.
                        if ((balanceSweepAngle * balanceSweepAngle) < SquaredSmallestStep)
                        {
                            // A remainder whose square is below SquaredSmallestStep is dropped
                            // instead of being written as a tiny arc.
                            balanceSweepAngle = 0;
                            argument = 0.0f;
                        }
                        else
                        {
                            // The next piece starts where this one ended, and argument holds the
                            // sweep still to be written.
                            startAngle = startAngle + quadrantSweepAngle;
                            argument = balanceSweepAngle;
                        }
                    }                               
                    break;
            }
        }
        #endregion
      
        /// <summary>
        /// Writes each string of mCustomCommands as its own line, unchanged. It must only be called
        /// while mCustomCommands is not null.
        /// </summary>
        private void WriteCustomCommands()
        {
            foreach (string command in mCustomCommands)
            {
                mWriter.WriteLine(command);
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Multiplies mScale by the factor from the document unit (Inch when there is no document)
        /// to the output unit. A unit of Inch selects inch output, and any other unit selects
        /// millimetres. Because it multiplies, mScale must be reset first, or calling it twice
        /// applies the factor twice.
        /// </summary>
        protected void SetScaleAccordingToUnit(Unit unit)
        {
            // value if nothing is set by user is taken as.
            Unit Unit;
            // With no document, the source unit is taken as inch.
            if (DocumentOfShapes == null)
            {
                Unit = new Unit(UnitType.Inch);
            }
            else
            {
                Unit = DocumentOfShapes.Units;
            }
           

            // Inch output: millimetre and centimetre values are multiplied by 1/25.4 and 1/2.54.
            if (unit.UnitType == UnitType.Inch)
            {
                switch (Unit.UnitType)
                {
                    case UnitType.Inch:
                        break;
                    case UnitType.Milimeter:
                        // Example: a 254 mm document value becomes 254 × 0.03937… = 10 inches.
                        mScale *= 0.0393700787401;
                        break;
                    case UnitType.Centimeter:
                        mScale *= 0.393700787401;
                        break;
                    case UnitType.Custom:
                        // The Custom case can only occur when the unit came from DocumentOfShapes,
                        // so the document is present here. One custom unit is 1/CustomUnitsPerInch
                        // inches.
                        mScale *= 1.0 / (DocumentOfShapes.Units.CustomUnitsPerInch);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Metric output: inch values are multiplied by 25.4 and centimetres by 10;
                // millimetres are kept as they are.
                switch (Unit.UnitType)
                {
                    case UnitType.Inch:
                        // Example: 2 inches × 25.4 = 50.8 mm.
                        mScale *= 25.4;
                        break;
                    case UnitType.Centimeter:
                        mScale *= 10.0;
                        break;
                    case UnitType.Custom:
                        mScale *= 25.4 * (1.0 / (DocumentOfShapes.Units.CustomUnitsPerInch));
                        break;
                    case UnitType.Milimeter:
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        ///  Writes/Records the comand into buffer.
        /// </summary>
        /// <param name="command">Command/Custom command to be written</param>
        /// <param name="moveCommand">Checks for the before or after write event</param>
        protected virtual void WriteCommand(string command, bool moveCommand)
        {
            // The before-events run only when at least one before-handler is attached. Each run
            // makes a fresh argument object and writes whatever commands the handler left in it.
            if (mWriter != null)
            {
                // write any command before the actual command has been written
                if (OnBeforeWriteMove != null || OnBeforeWriteLineOrArc != null)
                {
                    CustomCommandsInsertingEventArgs customCommandsInsertingEventArgs =
                        new CustomCommandsInsertingEventArgs();

                    // G00 positioning commands raise the move event, and cutting commands raise
                    // the line-or-arc event.
                    if (moveCommand)
                    {
                        InvokeOnBeforeWriteMove(customCommandsInsertingEventArgs);
                    }
                    else
                    {
                        InvokeOnBeforeWriteLineOrArc(customCommandsInsertingEventArgs);
                    }

                    // This replaces the shared field with the handler's list, so later hooks read
                    // their own instance again before writing.
                    mCustomCommands = customCommandsInsertingEventArgs.CustomCommands;

                    if (mCustomCommands != null)
                    {
                        if (mCustomCommands.Count > 0)
                        {
                            WriteCustomCommands();
                        }
                    }
                }

                // actual command has been written
                mWriter.WriteLine(command);

                // write any command after the actual command has been written
                if (OnAfterWrittenMove != null || OnAfterWrittenLineOrArc != null)
                {
                    // After the command is written, the after-events run the same way.
                    CustomCommandsInsertingEventArgs customCommandsInsertingEventArgs =
                       new CustomCommandsInsertingEventArgs();

                    if (moveCommand)
                    {
                        InvokeOnAfterWrittenMove(customCommandsInsertingEventArgs);
                    }
                    else
                    {
                        InvokeOnAfterWrittenLineOrArc(customCommandsInsertingEventArgs);
                    }
                    // The null and empty check guards WriteCustomCommands, which iterates the list
                    // directly.
                    mCustomCommands = customCommandsInsertingEventArgs.CustomCommands;

                    if (mCustomCommands != null && mCustomCommands.Count > 0)
                    {
                        WriteCustomCommands();
                    }
                }
            }
        }

        /// <summary>
        /// The handler is copied to a local before the null check, so an unsubscribe between the
        /// check and the call cannot leave a null delegate to invoke.
        /// </summary>
        protected void InvokeOnBeforeWriteMove(CustomCommandsInsertingEventArgs eventArg)
        {
            EventHandler<CustomCommandsInsertingEventArgs> temp = OnBeforeWriteMove;
            if (temp != null)
                temp(this, eventArg);
        }

        protected void InvokeOnAfterWrittenMove(CustomCommandsInsertingEventArgs eventArg)
        {
            EventHandler<CustomCommandsInsertingEventArgs> temp = OnAfterWrittenMove;
            if (temp != null)
                temp(this, eventArg);
        }

        protected void InvokeOnBeforeWriteLineOrArc(CustomCommandsInsertingEventArgs eventArg)
        {
            EventHandler<CustomCommandsInsertingEventArgs> temp = OnBeforeWriteLineOrArc;
            if (temp != null)
                temp(this, eventArg);
        }

        protected void InvokeOnAfterWrittenLineOrArc(CustomCommandsInsertingEventArgs eventArg)
        {
            EventHandler<CustomCommandsInsertingEventArgs> temp = OnAfterWrittenLineOrArc;
            if (temp != null)
                temp(this, eventArg);
        }

        /// <summary>
        /// Must run after Initialize, since mWriter is used directly. The order matters: mScale is
        /// set first, so the limits block and all coordinates use the final scale, and the header
        /// and unit command come before any move.
        /// </summary>
        protected override void OnBeforeWritingShapes()
        {
            base.OnBeforeWritingShapes();

            var gcodeWritingSetting = (GCodeWriterSetting)WriterSettingInstance;
            mAccuracy = WritingAccuracy.ToString(CultureInfo.InvariantCulture);
            mAbsoluteMode = gcodeWritingSetting.CoordinateType == WritingCoordinateType.Absolute;
            mWritingUnitType = gcodeWritingSetting.WritingUnitType;
            mDescriptionLine = gcodeWritingSetting.FileDescription;
            mWritingMode = gcodeWritingSetting.WritingMode;
            // mScale is reset from the base Scale before the unit factor is applied, so the factor
            // is applied once per writing run.
            mScale = Scale;
            
            SetScaleAccordingToUnit(new Unit(mWritingUnitType));
            WriteGraphicLimits();
            WriteHeader();

            // Only millimetre output writes the metric unit command; every other unit writes the
            // inch command.
            if (mWritingUnitType == UnitType.Milimeter)
            {
                mWriter.WriteLine(Strings.GCode_Select_Unit_As_MM);
            }
            else
            {
                mWriter.WriteLine(Strings.GCode_Select_Unit_As_Inch);
            }

            // Global custom commands from the settings-level instance go after the header, before
            // any shape.
            mCustomCommands = CustomCommandsInsertingInstance.CustomCommands;

            if (mCustomCommands != null && mCustomCommands.Count > 0)
            {
                WriteCustomCommands();
            }
        }

        /// <summary>
        /// Writes the global custom commands again, now at the end of the file. StreamWriter.Close
        /// flushes and also closes the underlying WritingStream.
        /// </summary>
        protected override void OnAfterWrittenShapes()
        {
            base.OnAfterWrittenShapes();
            mCustomCommands = CustomCommandsInsertingInstance.CustomCommands;

            if (mCustomCommands != null)
            {
                if (mCustomCommands.Count > 0)
                {
                    WriteCustomCommands();
                }
            }

            if (mWriter != null)
            {
                mWriter.Close();
            }
        }

        /// <summary>
        /// Writes the layer's custom commands before its shapes. The after-layer hook reads the
        /// same property, so an unchanged list is written on both sides of the layer.
        /// </summary>
        protected override void OnBeforeWritingLayer()
        {
            base.OnBeforeWritingLayer();
            mCustomCommands = LayerWiseCustomCommandsInsertingInstance.CustomCommands;

            if (mCustomCommands != null)
            {
                if (mCustomCommands.Count > 0)
                {
                    WriteCustomCommands();
                }
            }
        }

        protected override void OnAfterWrittenLayer()
        {
            base.OnAfterWrittenLayer();
            mCustomCommands = LayerWiseCustomCommandsInsertingInstance.CustomCommands;

            if (mCustomCommands != null)
            {
                if (mCustomCommands.Count > 0)
                {
                    WriteCustomCommands();
                }
            }
        }

        /// <summary>
        /// Same pattern per shape: the shape-level list is written before and after each shape's
        /// commands.
        /// </summary>
        protected override void OnBeforeWritingShape()
        {
            base.OnBeforeWritingShape();
            mCustomCommands = ShapeWiseCustomCommandsInsertingInstance.CustomCommands;

            if (mCustomCommands != null)
            {
                if (mCustomCommands.Count > 0)
                {
                    WriteCustomCommands();
                }
            }
        }

        protected override void OnAfterWrittenShape()
        {
            base.OnAfterWrittenShape();
            mCustomCommands = ShapeWiseCustomCommandsInsertingInstance.CustomCommands;

            if (mCustomCommands != null)
            {
                if (mCustomCommands.Count > 0)
                {
                    WriteCustomCommands();
                }
            }
        }

        /// <summary>
        /// Creates the StreamWriter over WritingStream. Only IOException is turned into false.
        /// Other exceptions from the constructor, such as those for a null or non-writable stream,
        /// propagate.
        /// </summary>
        protected override bool Initialize()
        {
            bool returnValue = true;
            try
            {
                mWriter = new StreamWriter(WritingStream);
            }
            catch (IOException)
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// A line is a G00 to its start (skipped when already there) followed by a G01 to its end.
        /// </summary>
        protected override void WriteShapeLine(IxtadorLine line)
        {
            WriteFirstPoint(line.StartPoint);
            WritePoint(line.EndPoint);
        }

        /// <summary>
        /// Positions at the first vertex, then cuts to each next vertex in order. An empty polyline
        /// that is not closed writes nothing.
        /// </summary>
        protected override void WriteShapePolyline(IxtadorPolyline polyline)
        {
            // Since lisp passes IxtadorPolyline and its derived type so using 'as' or 'is' all type checking are not 
            // applicable for it so do this.
            IxtadorPolyline ixtadorPolyline = (IxtadorPolyline)polyline.Clone();

            // Write the first point.
            if (ixtadorPolyline.Vertices.Count > 0)
            {
                WriteFirstPoint(ixtadorPolyline.Vertices[0]);
            }

            // Write all the points
            for (int count = 1; count < ixtadorPolyline.Vertices.Count; count++)
            {
                WritePoint(polyline.Vertices[count]);
            }

            // Write the last and the first point if the polyline is closed.
            if (ixtadorPolyline.Closed)
            {
                // The pen is already at the last vertex, so this usually writes no move and only
                // resets the reference point. The G01 back to vertex 0 then closes the outline.
                WriteFirstPoint(ixtadorPolyline.Vertices[ixtadorPolyline.Vertices.Count - 1]);

                // Write the first point.
                // This is done to complete the polyline.
                WritePoint(ixtadorPolyline.Vertices[0]);
            }

        }

        /// <summary>
        /// Ellipses and elliptical arcs are always exploded into simpler shapes, whatever the
        /// writing mode, unlike circles and circular arcs.
        /// </summary>
        protected override void WriteShapeEllipticalArc(IxtadorEllipticalArc ellipticalArc)
        {
            ExplodeAndWrite((IxtadorEllipticalArc)ellipticalArc.Clone());
        }

        protected override void WriteShapeEllipse(IxtadorEllipticalArc ellipse)
        {
            ExplodeAndWrite((IxtadorEllipticalArc)ellipse.Clone());
        }

        /// <summary>
        /// Circles and circular arcs follow mWritingMode through WriteLinesFromExportedCurve, which
        /// copies them first.
        /// </summary>
        protected override void WriteShapeCircularArc(IxtadorEllipticalArc circularArc)
        {
            WriteLinesFromExportedCurve(circularArc);
        }

        protected override void WriteShapeCircle(IxtadorEllipticalArc circle)
        {
            WriteLinesFromExportedCurve(circle);
        }

        protected override void WriteShapeText(IxtadorText text)
        {
            ExplodeAndWrite((IxtadorText)text.Clone());
        }
      
        protected override void WriteShapeBezierPath(IxtadorBezierPath bezierPath)
        {
            ExplodeAndWrite((IxtadorBezierPath)bezierPath.Clone());
        }

        /// <summary>
        /// Dots produce no G-code output.
        /// </summary>
        protected override void WriteShapeDot(IxtadorDot dot)
        {
            // nothing to do;  
        }

        protected override void WriteShapeGroup(IxtadorGroup group)
        {
            ExplodeAndWrite((IxtadorGroup)group.Clone());
        }

        protected override void WriteShapePath(IxtadorPath path)
        {
            ExplodeAndWrite((IxtadorPath)path.Clone());
        }

        protected override void WriteShapeHatch(IxtadorHatch hatch)
        {
            ExplodeAndWrite((IxtadorHatch)hatch.Clone());
        }

        protected override void WriteShapePolarArray(IxtadorPolarArray polarArray)
        {
            ExplodeAndWrite((IxtadorPolarArray)polarArray.Clone());
        }

        protected override void WriteShapeRectangularArray(IxtadorRectangularArray rectangularArray)
        {
            ExplodeAndWrite((IxtadorRectangularArray)rectangularArray.Clone());
        }

        protected override void WriteShapeLogo(IxtadorLogo logo)
        {
            ExplodeAndWrite((IxtadorLogo)logo.Clone());
        }

        /// <summary>
        /// Images produce no G-code output.
        /// </summary>
        protected override void WriteShapeImage(IxtadorImage image)
        {
            //nothing to do
        }

        protected override void WriteShapeBarcode(IxtadorBarcode barcode)
        {
            ExplodeAndWrite((IxtadorBarcode)barcode.Clone());
        }

        protected override void WriteShapeSpiral(IxtadorSpiral spiral)
        {
            ExplodeAndWrite((IxtadorSpiral)spiral.Clone());
        }

        protected override void WriteShapeSimpleText(IxtadorSimpleText simpleText)
        {
            ExplodeAndWrite((IxtadorSimpleText)simpleText.Clone());
        }

        protected override void WriteShapePathText(IxtadorPathText pathText)
        {
            ExplodeAndWrite((IxtadorPathText)pathText.Clone());
        }

        /// <summary>
        /// Builds a polyline through the first, second and third corners and back to the first,
        /// giving the outline of a triangle.
        /// </summary>
        protected override void WriteShapeThreeDFace(Ixtador3DFace threeDFace)
        {
            IxtadorPolyline ixtadorPolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            ixtadorPolyline.Vertices.Add(threeDFace.FirstCornerPoint.Clone());
            ixtadorPolyline.Vertices.Add(threeDFace.SecondCornerPoint.Clone());
            ixtadorPolyline.Vertices.Add(threeDFace.ThirdCornerPoint.Clone());
            // Repeating the first corner closes the outline without setting Closed, so the
            // polyline writer adds no extra closing move.
            ixtadorPolyline.Vertices.Add(threeDFace.FirstCornerPoint.Clone());
            WriteShapePolyline(ixtadorPolyline);
        }
        #endregion
    }
}
