/*
 * Sits between an IAxisView and an AxisServer. It turns view commands (home, move, jog, stop, feed
 * rate, hardware jog) into calls on whichever axes the server holds, and turns axis completion
 * events back into formatted view updates. Construction starts a background log writer, then Setup
 * initializes the server, picks inch or millimetre display from its units, and wires handlers for
 * the daisy-chained XY axis and the single X, Y, Z and R axes. Linear positions cross the axis
 * boundary in inches and are scaled by unitFactor to and from UI units, while R values pass
 * through unscaled. Errors are queued under a lock and written to AxisLog.txt by the logging
 * thread, which Uninitialize stops with a null sentinel before joining it. Settings and lens
 * changes update the shared Config singleton and rewrite a fixed-order parameter file.
 */
using AxisControlLibrary.Configuration;
using CommonAxisTypes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace AxisControlLibrary
{
    /// <summary>
    /// Each public axis command first looks its axis up by key and does nothing when the server
    /// lacks it. The single-axis commands soft-cast to ISingleAxis, and most XY commands hard-cast
    /// to IDaisyChainedAxis.
    /// </summary>
    class AxisPresenter
    {
        /// <summary>
        /// Display formats for positions: three decimals in inch mode and two in metric. R always
        /// uses MetricFormat whatever the units.
        /// </summary>
        private const string InchFormat = "#0.000";
        private const string MetricFormat = "#0.00";
        /// <summary>
        /// Full path of the append-only log, fixed in the constructor from the view's startup
        /// folder.
        /// </summary>
        private readonly string logFile;
        /// <summary>
        /// Monitor for logItems: every enqueue and dequeue happens inside a lock on this object,
        /// and Pulse/Wait on it hand items to the logging thread.
        /// </summary>
        private readonly object logFileLocker = new object();
        private IAxisView view;
        /// <summary>
        /// Pending log entries in FIFO order; a null or empty entry is the sentinel that ends
        /// ConsumeLogItems.
        /// </summary>
        private Queue<string> logItems = new Queue<string>();
        private Thread logfileThread;
        private AxisServer axisServer;
        private Config config = null;
        /// <summary>
        /// Set in Setup to match the server's units and read by the position handlers.
        /// </summary>
        private string numberFormat = InchFormat;
        /// <summary>
        /// Multiplier from inches to UI units: 1 in inch mode, 25.4 in metric. It starts at 1 and
        /// is set once in Setup.
        /// </summary>
        private double unitFactor = 1;

        /// <summary>
        /// The logging thread starts before Setup, so errors reported while the server initializes
        /// and the axes are wired are already written to disk. It is a background thread, so it
        /// does not keep the process alive if Uninitialize is never called.
        /// </summary>
        public AxisPresenter(IAxisView view)
        {
            this.config = Config.Instance;
            this.view = view;
            this.axisServer = new AxisServer();
            this.logFile = view.StartupPath + "\\AxisLog.txt";
            this.logfileThread = new Thread(ConsumeLogItems);
            this.logfileThread.IsBackground = true;
            this.logfileThread.Start();

            Setup();
        }

        /// <summary>
        /// Initializes each axis the server holds, in the server's order. The constructor only
        /// initializes the server and wires events, so the axes themselves need this call.
        /// </summary>
        public void Initialize()
        {
            foreach (var axis in this.axisServer.Axes)
            {
                axis.Initialize();
            }
        }

        /// <summary>
        /// Shutdown order matters. The null sentinel is queued first, so everything logged earlier
        /// is written before the thread exits. The axes are then uninitialized and the server
        /// disposed, and finally the thread is joined. A second call skips the server block because
        /// axisServer is null, and Join returns at once because the thread has already ended.
        /// </summary>
        public void Uninitialize()
        {
            EnqueueMessage(null);

            if (this.axisServer != null)
            {
                foreach (var axis in this.axisServer.Axes)
                {
                    axis.Uninitialize();
                }

                this.axisServer.Dispose();
                this.axisServer = null;
            }

            this.logfileThread.Join();
        }

        /// <summary>
        /// Sends Halt to every axis the server holds. Like Initialize and GetPositions, it
        /// dereferences axisServer directly, so it belongs between construction and Uninitialize.
        /// </summary>
        public void Halt()
        {
            foreach (var axis in this.axisServer.Axes)
            {
                axis.Halt();
            }
        }

        /// <summary>
        /// Results do not come back here. Each axis reports its position through its completion
        /// event with AxisAction.PositionRead, and the handlers below format it and push it to the
        /// view.
        /// </summary>
        public void GetPositions()
        {
            foreach (var axis in this.axisServer.Axes)
            {
                axis.GetPosition();
            }
        }

        /// <summary>
        /// Unlike the other Home methods, the served axis is soft-cast to IDaisyChainedAxis before
        /// Home is called on it.
        /// </summary>
        public void HomeXY()
        {
            if (this.axisServer.Contains(AxisKey.XY))
            {
                var axis = this.axisServer.ServeAxis(AxisKey.XY) as IDaisyChainedAxis;
                axis.Home();
            }
        }

        /// <summary>
        /// Checks Contains before ServeAxis, the same guard GetAxis applies, so a missing X axis is
        /// a no-op.
        /// </summary>
        public void HomeX()
        {
            if (this.axisServer.Contains(AxisKey.X))
            {
                var axis = this.axisServer.ServeAxis(AxisKey.X);
                axis.Home();
            }
        }

        public void HomeY()
        {
            if (this.axisServer.Contains(AxisKey.Y))
            {
                var axis = this.axisServer.ServeAxis(AxisKey.Y);
                axis.Home();
            }
        }

        public void HomeZ()
        {
            if (this.axisServer.Contains(AxisKey.Z))
            {
                var axis = this.axisServer.ServeAxis(AxisKey.Z);
                axis.Home();
            }
        }

        public void HomeR()
        {
            if (this.axisServer.Contains(AxisKey.R))
            {
                var axis = this.axisServer.ServeAxis(AxisKey.R);
                axis.Home();
            }
        }

        /// <summary>
        /// Only requests a read; the value reaches the view later through AxisX_ActionComplete, or
        /// through the XY handler for a chained X.
        /// </summary>
        public void GetPositionX()
        {
            var x = GetAxis(AxisKey.X);
            if (x != null)
            {
                x.GetPosition();
            }
        }

        public void GetPositionY()
        {
            var y = GetAxis(AxisKey.Y);
            if (y != null)
            {
                y.GetPosition();
            }
        }

        public void GetPositionZ()
        {
            var z = GetAxis(AxisKey.Z);
            if (z != null)
            {
                z.GetPosition();
            }
        }

        public void GetPositionR()
        {
            var r = GetAxis(AxisKey.R);
            if (r != null)
            {
                r.GetPosition();
            }
        }

        public void GetPositionXY()
        {
            var xy = GetAxis(AxisKey.XY);
            if (xy != null)
            {
                xy.GetPosition();
            }
        }

        /// <summary>
        /// Halt is followed by a position request, so the view receives a PositionRead showing
        /// where the axis actually stopped.
        /// </summary>
        public void StopX()
        {
            var x = GetAxis(AxisKey.X);
            if (x != null)
            {
                x.Halt();
                x.GetPosition();
            }
        }

        public void StopY()
        {
            var y = GetAxis(AxisKey.Y);
            if (y != null)
            {
                y.Halt();
                y.GetPosition();
            }
        }

        public void StopZ()
        {
            var z = GetAxis(AxisKey.Z);
            if (z != null)
            {
                z.Halt();
                z.GetPosition();
            }
        }

        public void StopR()
        {
            var r = GetAxis(AxisKey.R);
            if (r != null)
            {
                r.Halt();
                r.GetPosition();
            }
        }

        public void StopXY()
        {
            var xy = GetAxis(AxisKey.XY);
            if (xy != null)
            {
                xy.Halt();
                xy.GetPosition();
            }
        }

        /// <summary>
        /// The target arrives in UI units and is divided by unitFactor. In metric mode 50.8 becomes
        /// 50.8 / 25.4 = 2 inches; in inch mode it passes through unchanged.
        /// </summary>
        public void MoveAbsoluteX(double position)
        {
            var x = GetAxis(AxisKey.X) as ISingleAxis;
            if (x != null)
            {
                x.MoveAbsolute(UIUnitsToInch(unitFactor, position));
            }
        }

        public void MoveAbsoluteY(double position)
        {
            var y = GetAxis(AxisKey.Y) as ISingleAxis;
            if (y != null)
            {
                y.MoveAbsolute(UIUnitsToInch(unitFactor, position));
            }
        }

        public void MoveAbsoluteZ(double position)
        {
            var z = GetAxis(AxisKey.Z) as ISingleAxis;
            if (z != null)
            {
                z.MoveAbsolute(UIUnitsToInch(unitFactor, position));
            }
        }

        /// <summary>
        /// No unit conversion: the rotary keeps its own units (the parameter file remarks name
        /// degrees), so the millimetre factor is not applied to it.
        /// </summary>
        public void MoveAbsoluteR(double position)
        {
            var r = GetAxis(AxisKey.R) as ISingleAxis;
            if (r != null)
            {
                r.MoveAbsolute(position);
            }
        }

        /// <summary>
        /// A hard cast is used here, so a served XY axis that is not an IDaisyChainedAxis throws
        /// InvalidCastException. The null check only covers an absent XY key.
        /// </summary>
        public void MoveAbsoluteXYX(double position)
        {
            var xy = (IDaisyChainedAxis)GetAxis(AxisKey.XY);
            if (xy != null)
            {
                xy.MoveAbsoluteX(UIUnitsToInch(unitFactor, position));
            }
        }

        public void MoveAbsoluteXYY(double position)
        {
            var xy = (IDaisyChainedAxis)GetAxis(AxisKey.XY);
            if (xy != null)
            {
                xy.MoveAbsoluteY(UIUnitsToInch(unitFactor, position));
            }
        }

        /// <summary>
        /// Distances convert the same way as absolute targets: a relative move of -12.7 in metric
        /// mode sends -0.5 inches.
        /// </summary>
        public void MoveRelativeX(double distance)
        {
            var x = GetAxis(AxisKey.X) as ISingleAxis;
            if (x != null)
            {
                x.MoveRelative(UIUnitsToInch(unitFactor, distance));
            }
        }

        public void MoveRelativeY(double distance)
        {
            var y = GetAxis(AxisKey.Y) as ISingleAxis;
            if (y != null)
            {
                y.MoveRelative(UIUnitsToInch(unitFactor, distance));
            }
        }

        public void MoveRelativeZ(double distance)
        {
            var z = GetAxis(AxisKey.Z) as ISingleAxis;
            if (z != null)
            {
                z.MoveRelative(UIUnitsToInch(unitFactor, distance));
            }
        }

        /// <summary>
        /// Like MoveAbsoluteR, the rotary distance is sent as given.
        /// </summary>
        public void MoveRelativeR(double distance)
        {
            var r = GetAxis(AxisKey.R) as ISingleAxis;
            if (r != null)
            {
                r.MoveRelative(distance);
            }
        }

        public void MoveRelativeXYX(double distance)
        {
            var xy = (IDaisyChainedAxis)GetAxis(AxisKey.XY);
            if (xy != null)
            {
                xy.MoveRelativeX(UIUnitsToInch(unitFactor, distance));
            }
        }

        public void MoveRelativeXYY(double distance)
        {
            var xy = (IDaisyChainedAxis)GetAxis(AxisKey.XY);
            if (xy != null)
            {
                xy.MoveRelativeY(UIUnitsToInch(unitFactor, distance));
            }
        }

        /// <summary>
        /// SwapJogButtons inverts the mapping, so with it set the positive button drives
        /// FreeMoveNegative. JogXNegative mirrors this, which keeps the two buttons opposite under
        /// either setting.
        /// </summary>
        public void JogXPositive()
        {
            var jogger = GetAxis(AxisKey.X) as ISingleAxis;
            if (jogger != null)
            {
                if ((bool)this.config[AxisType.X].SwapJogButtons)
                {
                    jogger.FreeMoveNegative();
                }
                else
                {
                    jogger.FreeMovePositive();
                }
            }
        }

        public void JogYPositive()
        {
            var jogger = GetAxis(AxisKey.Y) as ISingleAxis;
            if (jogger != null)
            {
                if ((bool)this.config[AxisType.Y].SwapJogButtons)
                {
                    jogger.FreeMoveNegative();
                }
                else
                {
                    jogger.FreeMovePositive();
                }
            }
        }

        public void JogZPositive()
        {
            var jogger = GetAxis(AxisKey.Z) as ISingleAxis;
            if (jogger != null)
            {
                if ((bool)this.config[AxisType.Z].SwapJogButtons)
                {
                    jogger.FreeMoveNegative();
                }
                else
                {
                    jogger.FreeMovePositive();
                }
            }
        }

        public void JogRPositive()
        {
            var jogger = GetAxis(AxisKey.R) as ISingleAxis;
            if (jogger != null)
            {
                if ((bool)this.config[AxisType.R].SwapJogButtons)
                {
                    jogger.FreeMoveNegative();
                }
                else
                {
                    jogger.FreeMovePositive();
                }
            }
        }

        /// <summary>
        /// The X half of the chained axis takes its swap flag from the X axis configuration, and
        /// the Y half from Y. One setting per direction therefore serves both single and chained
        /// hardware.
        /// </summary>
        public void JogXYXPositive()
        {
            var jogger = (IDaisyChainedAxis)GetAxis(AxisKey.XY);
            if (jogger != null)
            {
                if ((bool)this.config[AxisType.X].SwapJogButtons)
                {
                    jogger.FreeMoveNegativeX();
                }
                else
                {
                    jogger.FreeMovePositiveX();
                }
            }
        }

        public void JogXYYPositive()
        {
            var jogger = (IDaisyChainedAxis)GetAxis(AxisKey.XY);
            if (jogger != null)
            {
                if ((bool)this.config[AxisType.Y].SwapJogButtons)
                {
                    jogger.FreeMoveNegativeY();
                }
                else
                {
                    jogger.FreeMovePositiveY();
                }
            }
        }

        /// <summary>
        /// Mirror of JogXPositive: with SwapJogButtons set, the negative button drives
        /// FreeMovePositive.
        /// </summary>
        public void JogXNegative()
        {
            var jogger = GetAxis(AxisKey.X) as ISingleAxis;
            if (jogger != null)
            {
                if ((bool)this.config[AxisType.X].SwapJogButtons)
                {
                    jogger.FreeMovePositive();
                }
                else
                {
                    jogger.FreeMoveNegative();
                }
            }
        }

        public void JogYNegative()
        {
            var jogger = GetAxis(AxisKey.Y) as ISingleAxis;
            if (jogger != null)
            {
                if ((bool)this.config[AxisType.Y].SwapJogButtons)
                {
                    jogger.FreeMovePositive();
                }
                else
                {
                    jogger.FreeMoveNegative();
                }
            }
        }

        public void JogZNegative()
        {
            var jogger = GetAxis(AxisKey.Z) as ISingleAxis;
            if (jogger != null)
            {
                if ((bool)this.config[AxisType.Z].SwapJogButtons)
                {
                    jogger.FreeMovePositive();
                }
                else
                {
                    jogger.FreeMoveNegative();
                }
            }
        }

        public void JogRNegative()
        {
            var jogger = GetAxis(AxisKey.R) as ISingleAxis;
            if (jogger != null)
            {
                if ((bool)this.config[AxisType.R].SwapJogButtons)
                {
                    jogger.FreeMovePositive();
                }
                else
                {
                    jogger.FreeMoveNegative();
                }
            }
        }

        public void JogXYXNegative()
        {
            var jogger = (IDaisyChainedAxis)GetAxis(AxisKey.XY);
            if (jogger != null)
            {
                if ((bool)this.config[AxisType.X].SwapJogButtons)
                {
                    jogger.FreeMovePositiveX();
                }
                else
                {
                    jogger.FreeMoveNegativeX();
                }
            }
        }

        public void JogXYYNegative()
        {
            var jogger = (IDaisyChainedAxis)GetAxis(AxisKey.XY);
            if (jogger != null)
            {
                if ((bool)this.config[AxisType.Y].SwapJogButtons)
                {
                    jogger.FreeMovePositiveY();
                }
                else
                {
                    jogger.FreeMoveNegativeY();
                }
            }
        }

        /// <summary>
        /// Feed rate is passed without unitFactor scaling, unlike positions and distances, so its
        /// value is the same whichever display unit is active.
        /// </summary>
        public void SetFeedrateX(double feedrate)
        {
            var x = GetAxis(AxisKey.X) as ISingleAxis;
            if (x != null)
            {
                x.SetFeedRate(feedrate);
            }
        }

        public void SetFeedrateY(double feedrate)
        {
            var y = GetAxis(AxisKey.Y) as ISingleAxis;
            if (y != null)
            {
                y.SetFeedRate(feedrate);
            }
        }

        public void SetFeedrateZ(double feedrate)
        {
            var z = GetAxis(AxisKey.Z) as ISingleAxis;
            if (z != null)
            {
                z.SetFeedRate(feedrate);
            }
        }

        public void SetFeedrateR(double feedrate)
        {
            var r = GetAxis(AxisKey.R) as ISingleAxis;
            if (r != null)
            {
                r.SetFeedRate(feedrate);
            }
        }

        /// <summary>
        /// Uses a soft cast, unlike the XY move and jog methods, so an XY axis of another kind is
        /// skipped silently here.
        /// </summary>
        public void SetFeedrateXYX(double feedrate)
        {
            var xy = GetAxis(AxisKey.XY) as IDaisyChainedAxis;
            if (xy != null)
            {
                xy.SetFeedRateX(feedrate);
            }
        }

        public void SetFeedrateXYY(double feedrate)
        {
            var xy = GetAxis(AxisKey.XY) as IDaisyChainedAxis;
            if (xy != null)
            {
                xy.SetFeedRateY(feedrate);
            }
        }

        /// <summary>
        /// The parameter file is rewritten only when the dialog closes with OK, but RestartRequired
        /// is returned on every close, including Cancel. The dialog is handed the live server and
        /// the same Config singleton this presenter holds in config.
        /// </summary>
        public bool DisplaySettings()
        {
            var form = new Settings(this.axisServer, Config.Instance);
            if (form.ShowDialog() == DialogResult.OK)
            {
                WriteParameterFile();
            }

            return form.RestartRequired;
        }

        /// <summary>
        /// CurrentLens is set first because ChangeHomeOffsetWhenLensChanges reads it to choose
        /// which stored lens values to copy. The file is written last, so it captures all four
        /// axes' updated offsets. A lens number outside 1 to 3 leaves the offsets as they were but
        /// still rewrites the file.
        /// </summary>
        public void ChangeOffsetForLensSetting(int newLensNumber)
        {
            this.config.CurrentLens.Value = newLensNumber;
            ChangeHomeOffsetWhenLensChanges(AxisType.X);
            ChangeHomeOffsetWhenLensChanges(AxisType.Y);
            ChangeHomeOffsetWhenLensChanges(AxisType.Z);
            ChangeHomeOffsetWhenLensChanges(AxisType.R);
            WriteParameterFile();
        }

        /// <summary>
        /// Writes a positional file with no labels. First come five lines per axis (port,
        /// controller id, feed rate factor, steps per unit, home offset) for X, Y, Z, R. Then come
        /// two lines per axis for the set-home flag and value, then three lines per axis for limit
        /// switch state, home side and direction, and finally the remarks trailer.
        /// </summary>
        public void WriteParameterFile()
        {
            // The Axis subfolder must already exist; File.CreateText throws
            // DirectoryNotFoundException otherwise.
            string paramFile = view.StartupPath + "\\Axis\\AxisParameters.txt";
            // Default trailer, used when no earlier file exists or the earlier file holds no '='.
            // It begins with the '=' characters that later rewrites search for.
            var remarks = "==========\r\n";
            remarks += "PortNo\r\n";
            remarks += "ControllerID\r\n";
            remarks += "SpeedFactor\r\n";
            remarks += "DistanceFactor\r\n";
            remarks += "Offset\r\n";
            remarks += "x4\r\n";
            remarks += "Use the value given below.\r\n";
            remarks += "Set Home Offset To\r\n";
            remarks += "x4\r\n";
            remarks += "AxisLimitSwitchState\r\n";
            remarks += "AxisHomeAtOppositeSide\r\n";
            remarks += "AxisReverseDir\r\n";
            remarks += "x4\r\n";
            remarks += "Note: All values are in inch (or degrees for the rotary).";

            // Keeps an existing trailer. Everything from the first '=' in the old file onward is
            // reused, and the value lines this method writes above it mark where it begins. If no
            // '=' is found, the default remarks stay.
            if (File.Exists(paramFile))
            {
                var data = File.ReadAllText(paramFile);
                if (!string.IsNullOrEmpty(data))
                {
                    var remIndex = data.IndexOf('=');
                    if (remIndex != -1)
                    {
                        remarks = data.Substring(remIndex);
                    }
                }
            }

            // CreateText truncates any existing file, which is why the old trailer was read into
            // memory first.
            using (StreamWriter file = File.CreateText(paramFile))
            {
                // The invariant culture keeps a decimal point in values such as 0.5 whatever the
                // machine's regional settings.
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.X].ComPort.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.X].ControllerId.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.X].AxisFeedrateFactor.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.X].AxisStepsPerUnit.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.X].AxisHomeOffset.Value));

                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.Y].ComPort.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.Y].ControllerId.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.Y].AxisFeedrateFactor.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.Y].AxisStepsPerUnit.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.Y].AxisHomeOffset.Value));

                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.Z].ComPort.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.Z].ControllerId.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.Z].AxisFeedrateFactor.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.Z].AxisStepsPerUnit.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.Z].AxisHomeOffset.Value));

                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.R].ComPort.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.R].ControllerId.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.R].AxisFeedrateFactor.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.R].AxisStepsPerUnit.Value));
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", this.config[AxisType.R].AxisHomeOffset.Value));

                // When the final-position flag is off, the value line is forced to "0" instead of
                // the stored AxisSetHomeOffsetAs, so there are always two lines per axis here.
                // Example: flag true with value 1.25 writes "1" then "1.25"; flag false writes "0"
                // then "0".
                file.WriteLine((bool)this.config[AxisType.X].AxisSetHomeFinalPos.Value ? "1" : "0");
                var enSetAs = (bool)this.config[AxisType.X].AxisSetHomeFinalPos.Value ? Convert.ToString(this.config[AxisType.X].AxisSetHomeOffsetAs.Value, CultureInfo.InvariantCulture) : "0";
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", enSetAs));

                file.WriteLine((bool)this.config[AxisType.Y].AxisSetHomeFinalPos.Value ? "1" : "0");
                enSetAs = (bool)this.config[AxisType.Y].AxisSetHomeFinalPos.Value ? Convert.ToString(this.config[AxisType.Y].AxisSetHomeOffsetAs.Value, CultureInfo.InvariantCulture) : "0";
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", enSetAs));

                file.WriteLine((bool)this.config[AxisType.Z].AxisSetHomeFinalPos.Value ? "1" : "0");
                enSetAs = (bool)this.config[AxisType.Z].AxisSetHomeFinalPos.Value ? Convert.ToString(this.config[AxisType.Z].AxisSetHomeOffsetAs.Value, CultureInfo.InvariantCulture) : "0";
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", enSetAs));

                file.WriteLine((bool)this.config[AxisType.R].AxisSetHomeFinalPos.Value ? "1" : "0");
                enSetAs = (bool)this.config[AxisType.R].AxisSetHomeFinalPos.Value ? Convert.ToString(this.config[AxisType.R].AxisSetHomeOffsetAs.Value, CultureInfo.InvariantCulture) : "0";
                file.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}", enSetAs));

                // Limit switch state is written as its integer value. The two booleans after it
                // are inverted on output: true writes "0" and false writes "1", so AxisReverseDir
                // = true gives "0".
                file.WriteLine((int)this.config[AxisType.X].AxisLimitSwitchState);
                file.WriteLine((bool)this.config[AxisType.X].AxisHomeAtOppositeSide ? "0" : "1");
                file.WriteLine((bool)this.config[AxisType.X].AxisReverseDir ? "0" : "1");

                file.WriteLine((int)this.config[AxisType.Y].AxisLimitSwitchState);
                file.WriteLine((bool)this.config[AxisType.Y].AxisHomeAtOppositeSide ? "0" : "1");
                file.WriteLine((bool)this.config[AxisType.Y].AxisReverseDir ? "0" : "1");

                file.WriteLine((int)this.config[AxisType.Z].AxisLimitSwitchState);
                file.WriteLine((bool)this.config[AxisType.Z].AxisHomeAtOppositeSide ? "0" : "1");
                file.WriteLine((bool)this.config[AxisType.Z].AxisReverseDir ? "0" : "1");

                file.WriteLine((int)this.config[AxisType.R].AxisLimitSwitchState);
                file.WriteLine((bool)this.config[AxisType.R].AxisHomeAtOppositeSide ? "0" : "1");
                file.WriteLine((bool)this.config[AxisType.R].AxisReverseDir ? "0" : "1");

                // The trailer is written last, so the '=' it starts with comes after every value
                // line and is found by the next rewrite.
                file.WriteLine(remarks);
            }
        }

        /// <summary>
        /// One flag maps to two axis calls. Nothing is cached here, so each call goes straight to
        /// the axis.
        /// </summary>
        public void EnableHWJogX(bool enable)
        {
            var x = GetAxis(AxisKey.X) as ISingleAxis;
            if (x != null)
            {
                if (enable)
                {
                    x.EnableHWJog();
                }
                else
                {
                    x.DisableHWJog();
                }
            }
        }

        public void EnableHWJogY(bool enable)
        {
            var y = GetAxis(AxisKey.Y) as ISingleAxis;
            if (y != null)
            {
                if (enable)
                {
                    y.EnableHWJog();
                }
                else
                {
                    y.DisableHWJog();
                }
            }
        }

        public void EnableHWJogZ(bool enable)
        {
            var z = GetAxis(AxisKey.Z) as ISingleAxis;
            if (z != null)
            {
                if (enable)
                {
                    z.EnableHWJog();
                }
                else
                {
                    z.DisableHWJog();
                }
            }
        }

        public void EnableHWJogR(bool enable)
        {
            var r = GetAxis(AxisKey.R) as ISingleAxis;
            if (r != null)
            {
                if (enable)
                {
                    r.EnableHWJog();
                }
                else
                {
                    r.DisableHWJog();
                }
            }
        }

        /// <summary>
        /// Copies the three home settings stored for the current lens into the active fields of one
        /// axis. For lens 1, the LENS1 values become AxisHomeOffset, AxisSetHomeOffsetAs and
        /// AxisSetHomeFinalPos. Any other lens number besides 1, 2 or 3 changes nothing.
        /// </summary>
        private void ChangeHomeOffsetWhenLensChanges(AxisType axisType)
        {
            if (this.config.CurrentLens.Value == 1)
            {
                this.config[axisType].AxisHomeOffset.Value = this.config[axisType].LENS1HomeOffset.Value;
                this.config[axisType].AxisSetHomeOffsetAs.Value = this.config[axisType].LENS1HomeOffsetAs.Value;
                this.config[axisType].AxisSetHomeFinalPos.Value = this.config[axisType].LENS1AxisSetHomeFinalPos.Value;
            }
            else if (this.config.CurrentLens.Value == 2)
            {
                this.config[axisType].AxisHomeOffset.Value = this.config[axisType].LENS2HomeOffset.Value;
                this.config[axisType].AxisSetHomeOffsetAs.Value = this.config[axisType].LENS2HomeOffsetAs.Value;
                this.config[axisType].AxisSetHomeFinalPos.Value = this.config[axisType].LENS2AxisSetHomeFinalPos.Value;
            }
            else if (this.config.CurrentLens.Value == 3)
            {
                this.config[axisType].AxisHomeOffset.Value = this.config[axisType].LENS3HomeOffset.Value;
                this.config[axisType].AxisSetHomeOffsetAs.Value = this.config[axisType].LENS3HomeOffsetAs.Value;
                this.config[axisType].AxisSetHomeFinalPos.Value = this.config[axisType].LENS3AxisSetHomeFinalPos.Value;
            }
        }

        /// <summary>
        /// Any unit other than Inch yields 25.4, the number of millimetres in an inch.
        /// </summary>
        private static double SetUnitFactor(Unit units)
        {
            return units == Unit.Inch ? 1 : 25.4;
        }

        /// <summary>
        /// Example in metric mode: 25.4 / 25.4 = 1 inch. The divisor is never zero because
        /// SetUnitFactor only returns 1 or 25.4 and the field starts at 1.
        /// </summary>
        private static double UIUnitsToInch(double unitFactor, double uiUnitsValue)
        {
            return uiUnitsValue / unitFactor;
        }

        /// <summary>
        /// Inverse of UIUnitsToInch: 0.5 inch * 25.4 = 12.7 in metric mode.
        /// </summary>
        private static double InchToUIUnits(double unitFactor, double inchValue)
        {
            return inchValue * unitFactor;
        }

        /// <summary>
        /// Returns AxisInformation from the first attribute whose exact runtime type is
        /// AxisInfoAttribute; inherited attributes are included because GetCustomAttributes is
        /// called with true. Attributes of derived types fail the == type test. Returns an empty
        /// string when none matches.
        /// </summary>
        private static string GetAxisInfoAttribute(Type t)
        {
            var attributes = t.GetCustomAttributes(true).Where(ai => ai.GetType() == typeof(AxisInfoAttribute));
            var information = string.Empty;
            foreach (AxisInfoAttribute ai in attributes)
            {
                information = ai.AxisInformation;
                break;
            }

            return information;
        }

        /// <summary>
        /// The ReportError handler is attached before Initialize, so failures raised during server
        /// initialization reach the log. Units are read after Initialize, and unitFactor and
        /// numberFormat are set before any axis is wired, so the first position event already
        /// formats correctly.
        /// </summary>
        private void Setup()
        {
            this.axisServer.ReportError += (object sender, MessageEventArgs e) =>
            {
                EnqueueMessage(e.Message, e.StackTrace);
            };

            this.axisServer.Initialize(this.view.StartupPath);
            this.view.Units = this.axisServer.Units;
            this.unitFactor = SetUnitFactor(this.axisServer.Units);
            // Chosen from view.Units, which was just assigned from the server, so it agrees with
            // unitFactor.
            this.numberFormat = this.view.Units == Unit.Inch ? InchFormat : MetricFormat;

            // XY is wired before the single axes. If the server holds both an XY axis and single X
            // or Y axes, the view receives OnSetup for that axis type twice, with the single-axis
            // call last.
            SetupXY();
            SetupX();
            SetupY();
            SetupZ();
            SetupR();
        }

        /// <summary>
        /// Each Setup method catches and logs whatever it throws, so one failing axis does not stop
        /// the remaining axes from being wired.
        /// </summary>
        private void SetupXY()
        {
            try
            {
                var xy = this.axisServer.ServeAxis(AxisKey.XY) as IDaisyChainedAxis;
                if (xy != null)
                {
                    xy.ActionCompleteY += new EventHandler<ActionCompleteEventArgs>(AxisXY_ActionCompleteY);
                    xy.ActionCompleteX += new EventHandler<ActionCompleteEventArgs>(AxisXY_ActionCompleteX);
                    xy.AxisMessages += new EventHandler<MessageEventArgs>(AxisMessages);
                    // Both halves report the same attribute text. The true flag marks them as
                    // parts of a chained axis, unlike the false passed by the single-axis setups.
                    this.view.OnSetup(AxisType.X, GetAxisInfoAttribute(xy.GetType()), true);
                    this.view.OnSetup(AxisType.Y, GetAxisInfoAttribute(xy.GetType()), true);
                }
            }
            catch (Exception ex)
            {
                EnqueueMessage(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Shared by every axis. It routes through the two-argument EnqueueMessage, so the text
        /// reaches the log with its stack and is also shown in the view.
        /// </summary>
        private void AxisMessages(object sender, MessageEventArgs e)
        {
            EnqueueMessage(e.Message, e.StackTrace);
        }

        /// <summary>
        /// The log entry is message + " Stack:- " + stackTrace, while the view receives only the
        /// message. Because the separator is always added, the entry is never null or empty and
        /// cannot be mistaken for the shutdown sentinel.
        /// </summary>
        private void EnqueueMessage(string message, string stackTrace)
        {
            EnqueueMessage(message + " Stack:- " + stackTrace);
            view.OnMessage(message);
        }

        /// <summary>
        /// Producer side of the log queue: enqueue under the lock, then Pulse to wake
        /// ConsumeLogItems if it is waiting. Passing null, as Uninitialize does, queues the stop
        /// sentinel.
        /// </summary>
        private void EnqueueMessage(string message)
        {
            lock (logFileLocker)
            {
                logItems.Enqueue(message);
                Monitor.Pulse(logFileLocker);
            }
        }

        /// <summary>
        /// The memory barrier keeps the reads of unitFactor and numberFormat below current when the
        /// event is raised on another thread. MoveComplete and MoveStopped both reach
        /// OnMoveComplete with the action itself, so the view can tell them apart. AxisAction
        /// values not listed are ignored.
        /// </summary>
        private void AxisXY_ActionCompleteX(object sender, ActionCompleteEventArgs e)
        {
            Thread.MemoryBarrier();
            switch (e.AxisAction)
            {
                case AxisAction.MoveComplete:
                case AxisAction.MoveStopped:
                    {
                        this.view.OnMoveComplete(AxisType.X, e.AxisAction);
                        break;
                    }

                case AxisAction.PositionRead:
                    {
                        // Positions arrive in inches. In inch mode, 1.23456 formats as "1.235". In
                        // metric mode it becomes 31.357824 and shows as "31.36". CurrentCulture
                        // decides the decimal separator shown.
                        var position = InchToUIUnits(this.unitFactor, e.Position);
                        this.view.SetPosition(AxisType.X, position.ToString(this.numberFormat, CultureInfo.CurrentCulture));
                        break;
                    }

                case AxisAction.Error:
                    {
                        // A literal marker replaces the number, so the view shows that the read
                        // failed.
                        this.view.SetPosition(AxisType.X, "ERROR");
                        break;
                    }
            }
        }

        /// <summary>
        /// Same handling as the X half of the chain, reported under AxisType.Y.
        /// </summary>
        private void AxisXY_ActionCompleteY(object sender, ActionCompleteEventArgs e)
        {
            Thread.MemoryBarrier();
            switch (e.AxisAction)
            {
                case AxisAction.MoveComplete:
                case AxisAction.MoveStopped:
                    {
                        this.view.OnMoveComplete(AxisType.Y, e.AxisAction);
                        break;
                    }

                case AxisAction.PositionRead:
                    {
                        var position = InchToUIUnits(this.unitFactor, e.Position);
                        this.view.SetPosition(AxisType.Y, position.ToString(this.numberFormat, CultureInfo.CurrentCulture));
                        break;
                    }

                case AxisAction.Error:
                    {
                        this.view.SetPosition(AxisType.Y, "ERROR");
                        break;
                    }
            }
        }

        /// <summary>
        /// Soft cast to ISingleAxis: an X entry of another kind is skipped without logging.
        /// </summary>
        private void SetupX()
        {
            try
            {
                var x = this.axisServer.ServeAxis(AxisKey.X) as ISingleAxis;
                if (x != null)
                {
                    x.ActionComplete += new EventHandler<ActionCompleteEventArgs>(AxisX_ActionComplete);
                    x.AxisMessages += new EventHandler<MessageEventArgs>(AxisMessages);
                    this.view.OnSetup(AxisType.X, GetAxisInfoAttribute(x.GetType()), false);
                }
            }
            catch (Exception ex)
            {
                EnqueueMessage(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Same dispatch as the XY handlers, for the stand-alone X axis.
        /// </summary>
        private void AxisX_ActionComplete(object sender, ActionCompleteEventArgs e)
        {
            Thread.MemoryBarrier();
            switch (e.AxisAction)
            {
                case AxisAction.MoveComplete:
                case AxisAction.MoveStopped:
                    {
                        this.view.OnMoveComplete(AxisType.X, e.AxisAction);
                        break;
                    }

                case AxisAction.PositionRead:
                    {
                        var position = InchToUIUnits(this.unitFactor, e.Position);
                        this.view.SetPosition(AxisType.X, position.ToString(this.numberFormat, CultureInfo.CurrentCulture));
                        break;
                    }

                case AxisAction.Error:
                    {
                        this.view.SetPosition(AxisType.X, "ERROR");
                        break;
                    }
            }
        }

        /// <summary>
        /// Same wiring as SetupX, for the single Y axis.
        /// </summary>
        private void SetupY()
        {
            try
            {
                var y = this.axisServer.ServeAxis(AxisKey.Y) as ISingleAxis;
                if (y != null)
                {
                    y.ActionComplete += new EventHandler<ActionCompleteEventArgs>(AxisY_ActionComplete);
                    y.AxisMessages += new EventHandler<MessageEventArgs>(AxisMessages);
                    this.view.OnSetup(AxisType.Y, GetAxisInfoAttribute(y.GetType()), false);
                }
            }
            catch (Exception ex)
            {
                EnqueueMessage(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Same dispatch as AxisX_ActionComplete, reported under AxisType.Y.
        /// </summary>
        private void AxisY_ActionComplete(object sender, ActionCompleteEventArgs e)
        {
            Thread.MemoryBarrier();
            switch (e.AxisAction)
            {
                case AxisAction.MoveComplete:
                case AxisAction.MoveStopped:
                    {
                        this.view.OnMoveComplete(AxisType.Y, e.AxisAction);
                        break;
                    }

                case AxisAction.PositionRead:
                    {
                        var position = InchToUIUnits(this.unitFactor, e.Position);
                        this.view.SetPosition(AxisType.Y, position.ToString(this.numberFormat, CultureInfo.CurrentCulture));
                        break;
                    }

                case AxisAction.Error:
                    {
                        this.view.SetPosition(AxisType.Y, "ERROR");
                        break;
                    }
            }
        }

        /// <summary>
        /// Same wiring as SetupX, for the single Z axis.
        /// </summary>
        private void SetupZ()
        {
            try
            {
                var z = this.axisServer.ServeAxis(AxisKey.Z) as ISingleAxis;
                if (z != null)
                {
                    z.ActionComplete += new EventHandler<ActionCompleteEventArgs>(AxisZ_ActionComplete);
                    z.AxisMessages += new EventHandler<MessageEventArgs>(AxisMessages);
                    this.view.OnSetup(AxisType.Z, GetAxisInfoAttribute(z.GetType()), false);
                }
            }
            catch (Exception ex)
            {
                EnqueueMessage(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Same dispatch as AxisX_ActionComplete, reported under AxisType.Z.
        /// </summary>
        private void AxisZ_ActionComplete(object sender, ActionCompleteEventArgs e)
        {
            Thread.MemoryBarrier();
            switch (e.AxisAction)
            {
                case AxisAction.MoveComplete:
                case AxisAction.MoveStopped:
                    {
                        this.view.OnMoveComplete(AxisType.Z, e.AxisAction);
                        break;
                    }

                case AxisAction.PositionRead:
                    {
                        var position = InchToUIUnits(this.unitFactor, e.Position);
                        this.view.SetPosition(AxisType.Z, position.ToString(this.numberFormat, CultureInfo.CurrentCulture));
                        break;
                    }

                case AxisAction.Error:
                    {
                        this.view.SetPosition(AxisType.Z, "ERROR");
                        break;
                    }
            }
        }

        /// <summary>
        /// Same wiring as SetupX, for the rotary axis.
        /// </summary>
        private void SetupR()
        {
            try
            {
                var r = this.axisServer.ServeAxis(AxisKey.R) as ISingleAxis;
                if (r != null)
                {
                    r.ActionComplete += new EventHandler<ActionCompleteEventArgs>(AxisR_ActionComplete);
                    r.AxisMessages += new EventHandler<MessageEventArgs>(AxisMessages);
                    this.view.OnSetup(AxisType.R, GetAxisInfoAttribute(r.GetType()), false);
                }
            }
            catch (Exception ex)
            {
                EnqueueMessage(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Unlike the linear handlers, the position is shown as received, without unitFactor, and
        /// always with two decimals: 90 becomes "90.00" in either unit mode.
        /// </summary>
        private void AxisR_ActionComplete(object sender, ActionCompleteEventArgs e)
        {
            Thread.MemoryBarrier();
            switch (e.AxisAction)
            {
                case AxisAction.MoveComplete:
                case AxisAction.MoveStopped:
                    {
                        this.view.OnMoveComplete(AxisType.R, e.AxisAction);
                        break;
                    }

                case AxisAction.PositionRead:
                    {
                        double position = e.Position;
                        this.view.SetPosition(AxisType.R, position.ToString(MetricFormat, CultureInfo.CurrentCulture));
                        break;
                    }

                case AxisAction.Error:
                    {
                        this.view.SetPosition(AxisType.R, "ERROR");
                        break;
                    }
            }
        }

        /// <summary>
        /// Null means the server has no axis under that key. Every caller checks for null before
        /// using the result.
        /// </summary>
        private IAxis GetAxis(AxisKey axisKey)
        {
            if (this.axisServer.Contains(axisKey))
            {
                return this.axisServer.ServeAxis(axisKey);
            }

            return null;
        }

        /// <summary>
        /// The only consumer of logItems, running on logfileThread. The inner while, rather than an
        /// if, re-checks the count after each wake, so it dequeues only when an item exists. The
        /// file write happens after the lock is released, so producers never wait on disk I/O.
        /// </summary>
        private void ConsumeLogItems()
        {
            while (true)
            {
                var logItem = string.Empty;
                lock (logFileLocker)
                {
                    while (this.logItems.Count == 0)
                    {
                        Monitor.Wait(logFileLocker);
                    }

                    logItem = this.logItems.Dequeue();
                }

                // A null or empty item ends the thread; items queued after the sentinel are never
                // written.
                if (string.IsNullOrEmpty(logItem))
                {
                    return;
                }

                // Each entry is the local time formatted with the invariant culture, then " - ",
                // the item and a blank line. AppendAllText opens and closes the file for every
                // entry and creates it if absent.
                File.AppendAllText(
                    this.logFile,
                    string.Format(
                                    CultureInfo.InvariantCulture,
                                    "{0} - {1}\r\n\r\n",
                                    DateTime.Now,
                                    logItem));
            }
        }
    }
}
