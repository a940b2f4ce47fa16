/*
 * Exposes axis motion control as a Component that can be placed in a designer. Its public methods
 * forward to a presenter, and its events pass the presenter's notifications back to the host. Both
 * constructors end by calling Setup, which creates the private view and subscribes forwarding
 * handlers to all nine of its events, so notifications flow from presenter to view to this
 * component to the host. Every command method reads the view's AxisPresenter property, so the
 * first command of any kind creates the presenter. The null checks drop any message raised while
 * no host handler is attached.
 */
using System;
using System.ComponentModel;

using AxisControlLibrary.Configuration;

namespace AxisControlLibrary
{
    public partial class AxisControlAPI : Component
    {
        /// <summary>
        /// Created once in Setup and never replaced; every command and the Units property go
        /// through it, so it must be set before any of them is used.
        /// </summary>
        private AxisAPIView axisAPIView;

        public AxisControlAPI()
        {
            InitializeComponent();
            Setup();
        }

        /// <summary>
        /// Registering with the container first means that disposing the container also disposes
        /// this component.
        /// </summary>
        public AxisControlAPI(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Setup();
        }

        /// <summary>
        /// Relayed from the view with this component as sender, so handlers never see the private
        /// view object.
        /// </summary>
        [Description("Messages to display.")]
        public event EventHandler<AxisMessageEventArgs> AxisMessages;

        [Description("Axis position notification.")]
        public event EventHandler<AxisPositionEventArgs> X;

        [Description("Axis position notification.")]
        public event EventHandler<AxisPositionEventArgs> Y;

        [Description("Axis position notification.")]
        public event EventHandler<AxisPositionEventArgs> Z;

        [Description("Axis position notification.")]
        public event EventHandler<AxisPositionEventArgs> R;

        /// <summary>
        /// Raised once for each X completion that the presenter reports; the arguments are an empty
        /// EventArgs, so handlers learn only which axis finished.
        /// </summary>
        [Description("Move complete notifications.")]
        public event EventHandler XMoveCompleted;

        [Description("Move complete notifications.")]
        public event EventHandler YMoveCompleted;

        [Description("Move complete notifications.")]
        public event EventHandler ZMoveCompleted;

        [Description("Move complete notifications.")]
        public event EventHandler RMoveCompleted;

        /// <summary>
        /// Read-only here; it reports the view's current value and, unlike every command method
        /// below, does not create the presenter.
        /// </summary>
        public Unit Units
        {
            get
            {
                return axisAPIView.Units;
            }
        }

        /// <summary>
        /// The first command of any kind creates the presenter through the view's lazy property.
        /// For example, if HomeX runs before Initialize, the presenter is built inside HomeX and
        /// Initialize then reuses that instance.
        /// </summary>
        public void Initialize()
        {
            axisAPIView.AxisPresenter.Initialize();
        }

        /// <summary>
        /// This still reads the lazy property, so calling it before any other command builds a
        /// presenter only to uninitialize it.
        /// </summary>
        public void Uninitialize()
        {
            axisAPIView.AxisPresenter.Uninitialize();
        }

        public void Halt()
        {
            axisAPIView.AxisPresenter.Halt();
        }

        public void GetPositions()
        {
            axisAPIView.AxisPresenter.GetPositions();
        }

        public void HomeXY()
        {
            axisAPIView.AxisPresenter.HomeXY();
        }

        public void HomeX()
        {
            axisAPIView.AxisPresenter.HomeX();
        }

        public void HomeY()
        {
            axisAPIView.AxisPresenter.HomeY();
        }

        public void HomeZ()
        {
            axisAPIView.AxisPresenter.HomeZ();
        }

        public void HomeR()
        {
            axisAPIView.AxisPresenter.HomeR();
        }

        public void GetPositionX()
        {
            axisAPIView.AxisPresenter.GetPositionX();
        }

        public void GetPositionY()
        {
            axisAPIView.AxisPresenter.GetPositionY();
        }

        public void GetPositionZ()
        {
            axisAPIView.AxisPresenter.GetPositionZ();
        }

        public void GetPositionR()
        {
            axisAPIView.AxisPresenter.GetPositionR();
        }

        public void GetPositionXY()
        {
            axisAPIView.AxisPresenter.GetPositionXY();
        }

        public void StopX()
        {
            axisAPIView.AxisPresenter.StopX();
        }

        public void StopY()
        {
            axisAPIView.AxisPresenter.StopY();
        }

        public void StopZ()
        {
            axisAPIView.AxisPresenter.StopZ();
        }

        public void StopR()
        {
            axisAPIView.AxisPresenter.StopR();
        }

        public void StopXY()
        {
            axisAPIView.AxisPresenter.StopXY();
        }

        /// <summary>
        /// The position is passed to the presenter unchanged; this class does no range check and no
        /// unit conversion.
        /// </summary>
        public void MoveAbsoluteX(double position)
        {
            axisAPIView.AxisPresenter.MoveAbsoluteX(position);
        }

        public void MoveAbsoluteY(double position)
        {
            axisAPIView.AxisPresenter.MoveAbsoluteY(position);
        }

        public void MoveAbsoluteZ(double position)
        {
            axisAPIView.AxisPresenter.MoveAbsoluteZ(position);
        }

        public void MoveAbsoluteR(double position)
        {
            axisAPIView.AxisPresenter.MoveAbsoluteR(position);
        }
        
        /// <summary>
        /// As with MoveAbsoluteX, the value goes through unchanged, and what the XY variants do
        /// with it is decided by the presenter.
        /// </summary>
        public void MoveAbsoluteXYX(double position)
        {
            axisAPIView.AxisPresenter.MoveAbsoluteXYX(position);
        }

        public void MoveAbsoluteXYY(double position)
        {
            axisAPIView.AxisPresenter.MoveAbsoluteXYY(position);
        }

        /// <summary>
        /// The distance is forwarded as given; its sign and meaning are left to the presenter.
        /// </summary>
        public void MoveRelativeX(double distance)
        {
            axisAPIView.AxisPresenter.MoveRelativeX(distance);
        }

        public void MoveRelativeY(double distance)
        {
            axisAPIView.AxisPresenter.MoveRelativeY(distance);
        }

        public void MoveRelativeZ(double distance)
        {
            axisAPIView.AxisPresenter.MoveRelativeZ(distance);
        }

        public void MoveRelativeR(double distance)
        {
            axisAPIView.AxisPresenter.MoveRelativeR(distance);
        }

        public void MoveRelativeXYX(double distance)
        {
            axisAPIView.AxisPresenter.MoveRelativeXYX(distance);
        }

        public void MoveRelativeXYY(double distance)
        {
            axisAPIView.AxisPresenter.MoveRelativeXYY(distance);
        }

        public void WriteParameterFile()
        {
            axisAPIView.AxisPresenter.WriteParameterFile();
        }

        /// <summary>
        /// The lens number is forwarded without any check, so zero or negative values reach the
        /// presenter as they are.
        /// </summary>
        public void ChangeOffsetForLensSetting(int newLensNumber)
        {
            axisAPIView.AxisPresenter.ChangeOffsetForLensSetting(newLensNumber);
        }

        /// <summary>
        /// The lambdas capture this instance, so the view holds references back to the component
        /// while the view lives; handlers are added once and never removed.
        /// </summary>
        private void Setup()
        {
            axisAPIView = new AxisAPIView();

            axisAPIView.AxisMessages += (o, e) => OnAxisMessages(e.Message);
            axisAPIView.X += (o, e) => OnX(e.Position);
            axisAPIView.Y += (o, e) => OnY(e.Position);
            axisAPIView.Z += (o, e) => OnZ(e.Position);
            axisAPIView.R += (o, e) => OnR(e.Position);
            // The sender and arguments of the view's move-complete events are ignored; only which
            // event fired matters.
            axisAPIView.XMoveCompleted += (e, i) => { OnXMoveComplete(); };
            axisAPIView.YMoveCompleted += (e, i) => { OnYMoveComplete(); };
            axisAPIView.ZMoveCompleted += (e, i) => { OnZMoveComplete(); };
            axisAPIView.RMoveCompleted += (e, i) => { OnRMoveComplete(); };
        }

        /// <summary>
        /// Re-raises with this component as sender and new arguments carrying the same text; with
        /// no host handlers the message is dropped.
        /// </summary>
        private void OnAxisMessages(string message)
        {
            if (AxisMessages != null)
            {
                AxisMessages(this, new AxisMessageEventArgs(message));
            }
        }

        private void OnX(string position)
        {
            if (X != null)
            {
                X(this, new AxisPositionEventArgs(position));
            }
        }

        private void OnY(string position)
        {
            if (Y != null)
            {
                Y(this, new AxisPositionEventArgs(position));
            }
        }

        private void OnZ(string position)
        {
            if (Z != null)
            {
                Z(this, new AxisPositionEventArgs(position));
            }
        }

        private void OnR(string position)
        {
            if (R != null)
            {
                R(this, new AxisPositionEventArgs(position));
            }
        }        

        /// <summary>
        /// The null test skips the raise when the host has not subscribed, so move completions that
        /// come before subscription are lost.
        /// </summary>
        private void OnXMoveComplete()
        {
            if (XMoveCompleted != null)
            {
                XMoveCompleted(this, new EventArgs());
            }
        }

        private void OnYMoveComplete()
        {
            if (YMoveCompleted != null)
            {
                YMoveCompleted(this, new EventArgs());
            }
        }

        private void OnZMoveComplete()
        {
            if (ZMoveCompleted != null)
            {
                ZMoveCompleted(this, new EventArgs());
            }
        }

        private void OnRMoveComplete()
        {
            if (RMoveCompleted != null)
            {
                RMoveCompleted(this, new EventArgs());
            }
        }
    }
}
