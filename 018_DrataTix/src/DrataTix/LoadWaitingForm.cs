/*
 * Borderless waiting form with a progress bar. While it shows, a worker thread loads logo dot data
 * from a file path through the view. On Load it starts a 50 ms timer that keeps the bar moving,
 * then starts the worker. When the worker sets bEnd, the next tick aborts the thread if needed and
 * closes the form. Afterwards the caller reads the result from DotsArray.
 */
using DevComponents.DotNetBar;
using HM_BLL_Action;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace DrataTix
{
	/// <summary>
	/// 请等待窗体类
	/// </summary>
	public class LoadWaitingForm : Office2007Form
	{
		private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
		private DevComponents.DotNetBar.LabelX labelX1;
		private System.Windows.Forms.Timer timer1;
		private string stPath;      
        private Thread thread;                                                    
        /// <summary>
        /// Written by the worker thread and polled by the UI timer. It is the only signal that
        /// loading has ended.
        /// </summary>
        private bool bEnd = false;                             
        private UserControl_ZoomView m_view;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Filled by the worker; stays null when getLogoData returns null or throws.
        /// </summary>
        public List<List<PointF>> DotsArray;

		/// <summary>
		/// 初始化
		/// </summary>
		public LoadWaitingForm()
		{
			InitializeComponent();
		}

        public LoadWaitingForm(UserControl_ZoomView _view,string stFilePath)
		{
            InitializeComponent();                  
            m_view = _view;
            stPath = stFilePath;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		#region 
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadWaitingForm));
			this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// progressBarX1
			// 
			resources.ApplyResources(this.progressBarX1, "progressBarX1");
			// 
			// 
			// 
			this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.progressBarX1.Name = "progressBarX1";
			// 
			// labelX1
			// 
			resources.ApplyResources(this.labelX1, "labelX1");
			// 
			// 
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Name = "labelX1";
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// LoadWaitingForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelX1);
			this.Controls.Add(this.progressBarX1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "LoadWaitingForm";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WaitingForm_FormClosing);
			this.Load += new System.EventHandler(this.WaitingForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        #region

        private void WaitingForm_Load(object sender, EventArgs e)
        {
            // Step is set to 5, but timer1_Tick adds 1 itself and does not use Step.
            progressBarX1.Step = 5;
            progressBarX1.Minimum = 0;
            progressBarX1.Maximum = 100;
            timer1.Enabled = true;                   
            timer1.Interval = 50;         
            thread = new Thread(GetValue);                                   
            thread.Start();
            this.CenterToScreen();
        }

        private void GetValue()
        {            
            try
            {
                float MaxX = 0.0f;
                float MaxY = 0.0f;
                // MaxX and MaxY receive the extents by reference but are discarded here.
                DotsArray = m_view.getLogoData(stPath, ref MaxX, ref MaxY);

                // A null result and a successful one both end the wait. The caller tells them
                // apart by whether DotsArray is null.
                if (DotsArray == null)
                {
                    bEnd = true;    
                    return;
                }

                bEnd = true;
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception)
            {
                // Close has to run on the UI thread, so it is marshalled there through Invoke.
                this.Invoke(new EventHandler(delegate{
                    this.Close();
                 }));
            }
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Advances 1 per 50 ms tick and wraps from 100 back to 0, so one sweep takes 101
            // ticks, about 5 seconds.
            if (progressBarX1.Value < progressBarX1.Maximum)
            {
                progressBarX1.Value += 1;
            }
            else
            {
                progressBarX1.Value = 0;
            }
            if (bEnd)
            {
                if (thread.ThreadState != System.Threading.ThreadState.Aborted)                     
                    thread.Abort();
                this.Close();
            }
        }
        private void WaitingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Enabled = false;
            // The null check covers a form that closes before Load has created the thread.
            if ((thread != null) && (thread.ThreadState != System.Threading.ThreadState.Aborted))
                thread.Abort();
        }


		#endregion

	}
}
