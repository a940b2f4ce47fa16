/*
 * Shows a borderless wait dialog while a zoom view's Explode runs on a worker thread. Load starts
 * that thread. A 50 ms timer then animates the progress bar and polls the view's bExplodeEnd flag.
 * Once the flag is set, the timer aborts the thread if it is not already aborted and closes the
 * form, and the closing handler stops the timer. Only the constructor that takes a view sets up
 * the bar and the timer.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace DrataTix
{
    public partial class ExplodeWaittingForm : DevComponents.DotNetBar.Office2007Form
    {
        private bool bEnd = false;

        private Thread thread;

        private bool bFirstRun = true;

        private UserControl_ZoomView m_view = null;

        public ExplodeWaittingForm()
        {
            InitializeComponent();
        }

        public ExplodeWaittingForm(UserControl_ZoomView view)
        {
            InitializeComponent();

            m_view = view;

            this.progressBarX1.Step = 5;
            this.progressBarX1.Minimum = 0;
            this.progressBarX1.Maximum = 100;

            this.timer1.Enabled = true;
            this.timer1.Interval = 50;

            this.CenterToScreen();
        }

        private delegate void myDelegate();
        private void ExplodeWaittingForm_Load(object sender, EventArgs e)
        {
            // Invoke runs the delegate on the UI thread, which hands Explode to a new thread so
            // the form keeps painting and ticking while the work runs.
            this.Invoke(new EventHandler(delegate(object a, EventArgs b)
            {
                myDelegate _delegate = new myDelegate(m_view.Explode);

                thread = new Thread(new ThreadStart(_delegate.Invoke));
                thread.Start();
            }));
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The form reaches its end through this flag on the view; until it is set, the form
            // stays open and the bar keeps cycling.
            if (m_view.bExplodeEnd)
            {
                if (thread.ThreadState != ThreadState.Aborted)
                {
                    thread.Abort();
                }

                this.Close();
            }
            else
            {
                // The value climbs from 0 to 100 by 1 on each tick and then wraps to 0. One sweep
                // takes 101 ticks, about 5 seconds at 50 ms.
                if (progressBarX1.Value < progressBarX1.Maximum)
                    this.progressBarX1.Value += 1;
                else
                    this.progressBarX1.Value = 0;
            }
        }

        private void ExplodeWaittingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer keeps later ticks from calling Close or Abort again once the form
            // is closing.
            this.timer1.Enabled = false;
        }
    }
}
