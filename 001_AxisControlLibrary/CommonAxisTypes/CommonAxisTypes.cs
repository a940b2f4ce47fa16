/*
 * Defines the types shared by the axis control code and its drivers: the axis slots, the actions a
 * driver reports, switch wiring states, the descriptive class attribute, the event argument types
 * and the settings bag. A single axis is configured through ISingleAxis.Setup with one
 * AxisParameters and a rotary flag, then driven by move, jog and feed-rate calls. The
 * daisy-chained pair takes two parameter sets and offers X and Y variants of each call. Commands
 * return nothing, so outcomes come back only as ActionComplete events carrying an AxisAction and a
 * position, and text comes back through MessageEventArgs.
 */
using System;

namespace CommonAxisTypes
{
    /// <summary>
    /// The axis slots a driver can be served for; XY is the daisy-chained pair.
    /// </summary>
    public enum AxisKey
    {
        X,
        Y,
        Z,
        R,
        XY
    }

    /// <summary>
    /// What a driver reports through ActionComplete.
    /// </summary>
    public enum AxisAction
    {
        MoveComplete,
        MoveStopped,
        PositionRead,
        Error
    }

    /// <summary>
    /// Wiring of a switch contact; AxisParameters keeps one for the home switch and one for the
    /// limit switch.
    /// </summary>
    public enum NormallyState
    {
        NormallyOpen,
        NormallyClosed
    }

    /// <summary>
    /// The text a driver class shows about itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AxisInfoAttribute : Attribute
    {
        private readonly string axisInformation;

        public AxisInfoAttribute(string axisInformation)
        {
            this.axisInformation = axisInformation;
        }

        public string AxisInformation
        {
            get { return axisInformation; }
        }
    }

    /// <summary>
    /// Carries a message and its stack trace text as separate strings; both IErrorHandler and IAxis
    /// raise their events with it.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        private readonly string message;
        private readonly string stackTrace;

        public MessageEventArgs(string message, string stackTrace)
        {
            this.message = message;
            this.stackTrace = stackTrace;
        }

        public string Message
        {
            get { return message; }
        }

        public string StackTrace
        {
            get { return stackTrace; }
        }
    }

    /// <summary>
    /// Position is in inches for a linear axis and in degrees for the rotary.
    /// </summary>
    public class ActionCompleteEventArgs : EventArgs
    {
        private readonly AxisAction axisAction;
        private readonly double position;

        public ActionCompleteEventArgs(AxisAction axisAction, double position)
        {
            this.axisAction = axisAction;
            this.position = position;
        }

        public AxisAction AxisAction
        {
            get { return axisAction; }
        }

        public double Position
        {
            get { return position; }
        }
    }

    /// <summary>
    /// The settings of one axis as the driver receives them in Setup.
    /// </summary>
    public class AxisParameters
    {
        /// <summary>
        /// ControllerId and the serial-line fields Port to Handshake are stored as plain integers,
        /// with no range checks here.
        /// </summary>
        public int ControllerId { get; set; }
        public int Port { get; set; }
        public int BaudRate { get; set; }
        public int Parity { get; set; }
        public int StopBits { get; set; }
        public int ByteSize { get; set; }
        public int Handshake { get; set; }
        public double AxisStepsPerUnit { get; set; }
        public double AxisSpeedNormal { get; set; }
        public double AxisSetHomeOffsetAs { get; set; }
        public double AxisAcceleration { get; set; }
        public double AxisFeedRateFactor { get; set; }
        public double AxisSpeedHome { get; set; }
        public bool AxisReverseDir { get; set; }
        public bool AxisHomeAtOppositeSide { get; set; }
        public double AxisHomeOffset { get; set; }
        public bool AxisSetHomeFinalPos { get; set; }
        public double AxisFastMoveCurrent { get; set; }
        public double AxisSlowMoveCurrent { get; set; }
        public double AxisHoldCurrent { get; set; }
        public int Microsteps { get; set; }
        /// <summary>
        /// Each switch gets its own NormallyState, so a home switch and a limit switch on the same
        /// axis can be wired differently.
        /// </summary>
        public NormallyState AxisHomeSwitchState { get; set; }
        public NormallyState AxisLimitSwitchState { get; set; }
    }

    public interface IErrorHandler
    {
        event EventHandler<MessageEventArgs> ReportError;
    }

    /// <summary>
    /// GetPosition and every other command return void, so a result reaches the caller only through
    /// the events of the derived interfaces.
    /// </summary>
    public interface IAxis
    {
        event EventHandler<MessageEventArgs> AxisMessages;

        void Initialize();

        void Uninitialize();

        void Home();

        void Halt();

        void GetPosition();
    }

    public interface ISingleAxis : IAxis
    {
        event EventHandler<ActionCompleteEventArgs> ActionComplete;

        /// <summary>
        /// isRotary decides how Position in ActionCompleteEventArgs is read: degrees when true,
        /// inches otherwise.
        /// </summary>
        void Setup(AxisParameters parameters, bool isRotary);

        void MoveAbsolute(double position);

        void MoveRelative(double distance);

        void FreeMovePositive();

        void FreeMoveNegative();

        void SetFeedRate(double feedrate);

        void EnableHWJog();

        void DisableHWJog();
    }

    /// <summary>
    /// The two axes share one driver but report through separate events, so a handler can tell an X
    /// result from a Y result.
    /// </summary>
    public interface IDaisyChainedAxis : IAxis
    {
        event EventHandler<ActionCompleteEventArgs> ActionCompleteX;

        event EventHandler<ActionCompleteEventArgs> ActionCompleteY;

        /// <summary>
        /// Parameters are taken Y first, then X, which is the reverse of the X-then-Y order used by
        /// every other member.
        /// </summary>
        void Setup(AxisParameters parametersY, AxisParameters parametersX);

        void MoveAbsoluteX(double position);

        void MoveAbsoluteY(double position);

        void MoveRelativeX(double distance);

        void MoveRelativeY(double distance);

        void FreeMovePositiveX();

        void FreeMovePositiveY();

        void FreeMoveNegativeX();

        void FreeMoveNegativeY();

        void SetFeedRateX(double feedrate);

        void SetFeedRateY(double feedrate);
    }
}
