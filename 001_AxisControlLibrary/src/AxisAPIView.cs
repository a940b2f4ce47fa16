/*
 * Turns the presenter's view callbacks into .NET events for the enclosing component. The presenter
 * calls OnMessage, SetPosition and OnMoveComplete on this object, and each call goes, by axis, to
 * one event raised with this view as sender. The presenter is built lazily from this instance, so
 * the view exists and its events can be wired before any presenter work runs. A raise is skipped
 * when its event has no subscribers, so a callback that arrives before wiring is dropped, not
 * queued.
 */
using System;
using System.Windows.Forms;

using AxisControlLibrary.Configuration;

using CommonAxisTypes;

namespace AxisControlLibrary
{
    public partial class AxisControlAPI
    {
        /// <summary>
        /// Nested and private, so only the enclosing component can create it or subscribe to it;
        /// the component wires all nine events right after construction.
        /// </summary>
        private class AxisAPIView : IAxisView
        {
            /// <summary>
            /// Null until the AxisPresenter property is first read; after that the same instance is
            /// reused for every command.
            /// </summary>
            private AxisPresenter axisPresenter;
            /// <summary>
            /// Backing value for Units; it keeps the default value of Unit until the setter runs,
            /// and nothing in this class sets it.
            /// </summary>
            private Unit units;

            internal AxisAPIView()
            {
            }

            public event EventHandler<AxisMessageEventArgs> AxisMessages;
            public event EventHandler<AxisPositionEventArgs> X;
            public event EventHandler<AxisPositionEventArgs> Y;
            public event EventHandler<AxisPositionEventArgs> Z;
            public event EventHandler<AxisPositionEventArgs> R;
            public event EventHandler XMoveCompleted;
            public event EventHandler YMoveCompleted;
            public event EventHandler ZMoveCompleted;
            public event EventHandler RMoveCompleted;

            public Unit Units
            {
                get
                {
                    return units;
                }

                set
                {
                    units = value;
                }
            }

            /// <summary>
            /// Resolves to the directory of the executable that started the process, not the
            /// current working directory.
            /// </summary>
            public string StartupPath
            {
			    get
			    {
                    return Application.StartupPath;
                }
            }

            /// <summary>
            /// The presenter, which sets up the axes, is made on the first call, once the host has
            /// subscribed to the events, so that set-up messages reach it.
            /// </summary>
            internal AxisPresenter AxisPresenter
            {
                get
                {
                    return axisPresenter ?? (axisPresenter = new AxisPresenter(this));
                }
            }

            public void OnSetup(AxisType axisType, string controllerType, bool daisyChained)
            {
            }

            /// <summary>
            /// The message text is passed on unchanged, and every message goes to the single
            /// AxisMessages event.
            /// </summary>
            public void OnMessage(string message)
            {
                RaiseAxisMessages(message);
            }

            /// <summary>
            /// The position arrives as text and is forwarded as text; an axis value other than X,
            /// Y, Z or R falls through the switch and raises nothing.
            /// </summary>
            public void SetPosition(AxisType axisType, string position)
            {
			    switch (axisType)
			    {
                    case AxisType.X:
                        RaiseX(position);
                        break;
                    case AxisType.Y:
                        RaiseY(position);
                        break;
                    case AxisType.Z:
                        RaiseZ(position);
                        break;
                    case AxisType.R:
                        RaiseR(position);
                        break;
                }
            }

            /// <summary>
            /// Only the axis picks the event and the action argument is not read, so completions of
            /// different actions on the same axis, such as Z, all raise ZMoveCompleted.
            /// </summary>
            public void OnMoveComplete(AxisType axisType, AxisAction axisAction)
            {
			    switch (axisType)
			    {
                    case AxisType.X:
                        RaiseXMoveComplete();
                        break;
                    case AxisType.Y:
                        RaiseYMoveComplete();
                        break;
                    case AxisType.Z:
                        RaiseZMoveComplete();
                        break;
                    case AxisType.R:
                        RaiseRMoveComplete();
                        break;
                }
            }

            /// <summary>
            /// The null test means no subscribers; without it, invoking an empty event would throw
            /// a NullReferenceException.
            /// </summary>
            private void RaiseAxisMessages(string message)
            {
                if (AxisMessages != null)
                {
                    AxisMessages(this, new AxisMessageEventArgs(message));
                }
            }

            private void RaiseX(string position)
            {
                if (X != null)
                {
                    X(this, new AxisPositionEventArgs(position));
                }
            }

            private void RaiseY(string position)
            {
                if (Y != null)
                {
                    Y(this, new AxisPositionEventArgs(position));
                }
            }

            private void RaiseZ(string position)
            {
                if (Z != null)
                {
                    Z(this, new AxisPositionEventArgs(position));
                }
            }

            private void RaiseR(string position)
            {
                if (R != null)
                {
                    R(this, new AxisPositionEventArgs(position));
                }
            }

            /// <summary>
            /// A fresh EventArgs is created for every raise, so the move-complete events tell
            /// handlers only which event fired.
            /// </summary>
            private void RaiseXMoveComplete()
            {
                if (XMoveCompleted != null)
                {
                    XMoveCompleted(this, new EventArgs());
                }
            }

            private void RaiseYMoveComplete()
            {
                if (YMoveCompleted != null)
                {
                    YMoveCompleted(this, new EventArgs());
                }
            }

            private void RaiseZMoveComplete()
            {
                if (ZMoveCompleted != null)
                {
                    ZMoveCompleted(this, new EventArgs());
                }
            }

            private void RaiseRMoveComplete()
            {
                if (RMoveCompleted != null)
                {
                    RMoveCompleted(this, new EventArgs());
                }
            }
        }
    }
}
