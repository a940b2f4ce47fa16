// Stand-in for an axis driver module: a simulated axis (no controller, no serial port) for
// AxisControlLibrary. A move or home takes the axis to its target at once and reports the position,
// then the end of the move; a free move runs at the feed rate until Halt.
using System;
using System.Diagnostics;
using CommonAxisTypes;

namespace AxisDriver
{
    [AxisInfo("Simulated axis")]
    public class SimulatedAxis : ISingleAxis, IDaisyChainedAxis
    {
        // One simulated axis; the daisy-chained pair uses x and y.
        private readonly Motion x = new Motion();
        private readonly Motion y = new Motion();

        public event EventHandler<MessageEventArgs> AxisMessages;
        public event EventHandler<ActionCompleteEventArgs> ActionComplete;
        public event EventHandler<ActionCompleteEventArgs> ActionCompleteX;
        public event EventHandler<ActionCompleteEventArgs> ActionCompleteY;

        public void Setup(AxisParameters parameters, bool isRotary)
        {
            x.FeedRate = parameters.AxisSpeedNormal;
        }

        public void Setup(AxisParameters parametersY, AxisParameters parametersX)
        {
            x.FeedRate = parametersX.AxisSpeedNormal;
            y.FeedRate = parametersY.AxisSpeedNormal;
        }

        public void Initialize()
        {
        }

        public void Uninitialize()
        {
            Halt();
        }

        public void Home()
        {
            MoveTo(x, 0, ActionComplete);
            MoveTo(x, 0, ActionCompleteX);
            MoveTo(y, 0, ActionCompleteY);
        }

        public void Halt()
        {
            Stop(x, ActionComplete);
            Stop(x, ActionCompleteX);
            Stop(y, ActionCompleteY);
        }

        public void GetPosition()
        {
            Raise(ActionComplete, AxisAction.PositionRead, x.Position);
            Raise(ActionCompleteX, AxisAction.PositionRead, x.Position);
            Raise(ActionCompleteY, AxisAction.PositionRead, y.Position);
        }

        public void MoveAbsolute(double position) { MoveTo(x, position, ActionComplete); }
        public void MoveRelative(double distance) { MoveTo(x, x.Position + distance, ActionComplete); }
        public void FreeMovePositive() { x.Start(1); }
        public void FreeMoveNegative() { x.Start(-1); }
        public void SetFeedRate(double feedrate) { x.FeedRate = feedrate; }

        // There are no jog buttons on a simulated axis.
        public void EnableHWJog() { }
        public void DisableHWJog() { }

        public void MoveAbsoluteX(double position) { MoveTo(x, position, ActionCompleteX); }
        public void MoveAbsoluteY(double position) { MoveTo(y, position, ActionCompleteY); }
        public void MoveRelativeX(double distance) { MoveTo(x, x.Position + distance, ActionCompleteX); }
        public void MoveRelativeY(double distance) { MoveTo(y, y.Position + distance, ActionCompleteY); }
        public void FreeMovePositiveX() { x.Start(1); }
        public void FreeMovePositiveY() { y.Start(1); }
        public void FreeMoveNegativeX() { x.Start(-1); }
        public void FreeMoveNegativeY() { y.Start(-1); }
        public void SetFeedRateX(double feedrate) { x.FeedRate = feedrate; }
        public void SetFeedRateY(double feedrate) { y.FeedRate = feedrate; }

        private void MoveTo(Motion motion, double position, EventHandler<ActionCompleteEventArgs> handler)
        {
            motion.Stop();
            motion.Position = position;
            Raise(handler, AxisAction.PositionRead, position);
            Raise(handler, AxisAction.MoveComplete, position);
        }

        private void Stop(Motion motion, EventHandler<ActionCompleteEventArgs> handler)
        {
            if (motion.Stop())
            {
                Raise(handler, AxisAction.PositionRead, motion.Position);
                Raise(handler, AxisAction.MoveStopped, motion.Position);
            }
        }

        private void Raise(EventHandler<ActionCompleteEventArgs> handler, AxisAction action, double position)
        {
            if (handler != null)
            {
                handler(this, new ActionCompleteEventArgs(action, position));
            }
        }

        /// <summary>
        /// Position in inches (degrees for the rotary); a free move adds feed rate times the time
        /// it ran when it stops.
        /// </summary>
        private class Motion
        {
            private readonly Stopwatch running = new Stopwatch();
            private int direction;

            internal double Position { get; set; }
            internal double FeedRate { get; set; }

            internal void Start(int direction)
            {
                Stop();
                this.direction = direction;
                running.Restart();
            }

            internal bool Stop()
            {
                if (!running.IsRunning)
                {
                    return false;
                }

                running.Stop();
                Position += direction * FeedRate * running.Elapsed.TotalSeconds;
                return true;
            }
        }
    }
}
