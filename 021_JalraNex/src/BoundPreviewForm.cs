/*
 * Runs a boundary preview on a connected device and shows its progress in a borderless window.
 * StartMark checks the drawing, writes udm.bin through the UDM generator and downloads it with
 * this form's window handle, so the device's messages come back to this form's DefWndProc. A
 * debug-halt message downloads the same file again, which repeats the run, and progress messages
 * drive the bar. Three timers poll the device; one of them stops the run and closes the form once
 * a register bit is set again after having cleared, or once Space or Escape is pressed. Call
 * setDevicemange after construction, because it supplies the device manager and starts both the
 * run and the timers.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;



namespace JalraNex
{
    public class BoundPreviewForm : DevComponents.DotNetBar.Office2007Form
    {
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private System.Windows.Forms.Timer m_progressTimer;
        private System.Windows.Forms.Timer timer_Process;
        private System.Windows.Forms.Timer timer_CheckFootUp;
        private System.ComponentModel.IContainer components = null;

        private frmCadDoc m_doc = null;
        private HM_CSComm.clsDeviceManager m_clsDeviceManager = null;
        /// <summary>
        /// Passed to the download call and chooses the progress mapping in RefreshProgerssBar; no
        /// code in this form assigns it, so it stays 0.
        /// </summary>
        private UInt32 m_nCreateMarkPackerCount = 0;
        private int m_nMarkDataCreateStatue = 0;
        private bool m_bReciveEnable = true;
        bool m_bChoiceMarkEnable = false;

        bool m_bStopFlag = false;
        /// <summary>
        /// 0 while the first pass fills the lower half of the bar, and 1 once the bar has moved to
        /// the upper half.
        /// </summary>
        byte cProcessIndex = 0;
        bool m_bProcessEnd = false;
        bool m_bFootUp = false;

        bool m_bClose = false;
       

        public BoundPreviewForm(frmCadDoc doc)
        {
            InitializeComponent();
            m_doc = doc;

            this.CenterToScreen();
        }

        public bool bChoiceMarkEnable
        {
            get { return m_bChoiceMarkEnable; }
            set { m_bChoiceMarkEnable = value; }
        }

        #region 开始打标
        /// <summary>
        /// Returns -1 if the drawing lies outside the valid area or has no entities, otherwise the
        /// download result. In selection mode only the selected shapes are counted, otherwise all
        /// mark entities are counted.
        /// </summary>
        public int StartMark()
        {
            String binFileNameStr = System.AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
            // Runs before the area check, so the index is reset even when the method returns
            // early.
            m_doc.ReBackIndex();
            if (m_doc.MarkInValidArea() == false)
            {
                MessageBox.Show(EvdeVioResource._7);//"图形幅面超出有效打标范围!"
                return -1;
            }

            #region
            if (m_bChoiceMarkEnable)
            {
                //获取有效实体列表
                if (m_doc.m_HansZoomCtrl.Get_Select_Count() == 0)
                {
                    MessageBox.Show(EvdeVioResource._8);//"无边界实体!"
                    return -1;
                }
            }
            else
            {
                if (m_doc.GetMarkEntityCount() == 0)
                {
                    MessageBox.Show(EvdeVioResource._8);//"无边界实体!"
                    return -1;
                }
            }
            #endregion

            //非标准模式在这边配置
            processBoundPriviewWorkMode(3, binFileNameStr, 0);
            int nRes = -1;
            nRes = DownLoadUdmAndRun(binFileNameStr);

            if (nRes != 0)
            {
                return nRes;
            }


            return 0;
        }

        /// <summary>
        /// Returns 0 without starting anything when the manager is null or not connected. The three
        /// timers start in every case, and the 50 ms interval replaces the designer's 1000 ms on
        /// the progress timer.
        /// </summary>
        public int setDevicemange(ref HM_CSComm.clsDeviceManager _clsDeviceManager)
        {
            int n = 0;
            m_clsDeviceManager = _clsDeviceManager;

            if (m_clsDeviceManager != null)
            {
                if (m_clsDeviceManager._CheckConnectionState() == HM_Common.enumResult.HM_OK)
                {
                    n = StartMark();
                }
            }

            // 开始轮扫，轮询标志
            timer_CheckFootUp.Interval = 50;
            timer_CheckFootUp.Enabled = true;//启动时间处理响应
            // 做标同时读取已经打标的进度
            m_progressTimer.Interval = 50;
            m_progressTimer.Enabled = true;
            // 开始轮扫轮询是否为结束数据流标志
            timer_Process.Interval = 200;
            timer_Process.Enabled = true;

            return n;
        }

        public int DownLoadUdmAndRun(String binFileNameStr)
        {
            int nRes = -1;
            int nDownloadRes = 0;

            // Invoke runs the download on the UI thread that owns Handle. When the call already
            // comes from DefWndProc, it runs at once on that thread.
            this.Invoke(new EventHandler(delegate
            {
                nDownloadRes = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, m_nCreateMarkPackerCount);
            }));

            // On failure the document's mark is stopped before the message box appears, and the
            // method returns -1.
            if (nDownloadRes != 0)
            {
                m_doc.stopMark();
                MessageBox.Show(EvdeVioResource._9);//"下载数据失败!"
                nRes = -1;
            }
            else
            {
                nRes = 0;
            }
            return nRes;
        }

        #endregion


        #region 消息重载处理
        protected override void DefWndProc(ref Message m)
        {
            // Once _processStopMark clears this flag, late device messages are ignored, but they
            // still reach the base handler below.
            if (m_bReciveEnable)
            {
                switch (m.Msg)
                {
                    case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd:
                        _processStreamEndMsg();
                        break;
                    case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt:
                        _processDebugHaltMsg();
                        break;
                    case HM_Common.clsEnumMessageDef.HM_MSG_StreamProgress:
                        RefreshProgerssBar((int)m.WParam);
                        break;
                    default:
                        break;
                }
            }
            base.DefWndProc(ref m);
        }

        void _processStreamEndMsg()
        {
            m_clsDeviceManager.HM_DebugEnterExecMode();
        }

        #region 生成UDM文件
        /// <summary>
        /// Any old file is deleted first, so a failed build cannot leave a previous job behind.
        /// Gen_Main and End_Main bracket the job, and the final jump returns to 0,0 before the file
        /// is saved.
        /// </summary>
        void processBoundPriviewWorkMode(int nMode, string binfileStr, int nMarkCount)
        {
            // step 1
            if (File.Exists(binfileStr))
            {
                File.Delete(binfileStr);
            }
            LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator udmFileGen2 = new LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator(binfileStr);
            udmFileGen2.Gen_Main();
            //'start main job
            m_doc.UDMGenBin_DefaultParameter(nMode, 0, ref udmFileGen2);
            m_doc.UnEnableFlyMark(ref udmFileGen2);
            int nRet = 0;
            // The same selection rule as in StartMark picks which shapes' border data is written.
            if (m_bChoiceMarkEnable)
            {
                nRet = m_doc.writeSelectShapeBorderData_bin(ref udmFileGen2, nMarkCount);
            }
            else
            {
                nRet = m_doc.writeShapeBorderData_bin(ref udmFileGen2, nMarkCount);
            }

            udmFileGen2.Gen_Jump(0.0f, 0.0f, (float)0.0);
            udmFileGen2.End_Main();

            udmFileGen2.SaveToFile(binfileStr);
        }

        #endregion


        void _processDebugHaltMsg()
        {
            String binFileNameStr = System.AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
            DownLoadUdmAndRun(binFileNameStr);
        }

        // 更新进度条
        void RefreshProgerssBar(int nStep)
        {
            if (m_nCreateMarkPackerCount > 0)
            {
                if (cProcessIndex == 0)
                {
                    if (nStep >= 99)
                    {
                        m_bProcessEnd = true;
                        progressBarX1.Value = nStep / 2;
                    }
                    else
                    {
                        if (m_bProcessEnd)
                        {
                            cProcessIndex = 1;
                            m_bProcessEnd = false;
                            return;
                        }
                        else
                        {
                            progressBarX1.Value = nStep / 2;
                        }
                    }
                    Console.WriteLine(nStep.ToString());
                }
                else
                {
                    progressBarX1.Value = 50 + nStep / 2;
                }
            }
            else
            {
                progressBarX1.Value = nStep;
            }
        }

        /// <summary>
        /// Receiving is disabled first, so messages that arrive while the device stops cannot
        /// restart a download.
        /// </summary>
        void _processStopMark()
        {
            m_bReciveEnable = false;
            m_doc.stopMark();
            m_doc.ReBackIndex();
        }
        #endregion


        #region 消息响应
        /// <summary>
        /// Runs every 200 ms. Once m_bFootUp is latched, a set bit 1 in the register, or a key
        /// stop, shows the ending text, stops the run and closes the form. Refresh repaints the
        /// label before the stop call blocks.
        /// </summary>
        private void timer_Process_Tick(object sender, EventArgs e)
        {
            if (m_bFootUp)
            {
                UInt32 value = 0;
                m_clsDeviceManager.HM_RegRead_AsUInt(0x7C620008, 1, ref value);
                if ((value & 2) == 2 || m_bStopFlag)
                {
                    //添加结束标志
                    labelX1.Text = EvdeVioResource._10;//"正在结束";
                    this.Refresh();
                    _processStopMark();
                    this.Close();
                }
            }

            if (m_bStopFlag)
            {
                //添加结束标志
                labelX1.Text = EvdeVioResource._10;//"正在结束"
                this.Refresh();
                // 停止
                _processStopMark();
                this.Close();
            }

        }

        private void m_progressTimer_Tick(object sender, EventArgs e)
        {
            if (m_clsDeviceManager == null)
                return;
            // The device answers with progress messages that DefWndProc sends to
            // RefreshProgerssBar.
            m_clsDeviceManager.HM_QueryExecProcess();
        }

        /// <summary>
        /// Waits until bit 1 of the register reads clear, then latches m_bFootUp and disables
        /// itself. timer_Process only acts on that bit after this has happened.
        /// </summary>
        private void timer_CheckFootUp_Tick(object sender, EventArgs e)
        {
            if (m_clsDeviceManager == null)
                return;
            UInt32 value = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(0x7C620008, 1, ref value);
            if ((value & 2) != 2)
            {
                m_bFootUp = true;
                timer_CheckFootUp.Enabled = false;
            }
        }

        /// <summary>
        /// KeyPreview routes keys here whatever control has focus. Only the flag is set, and
        /// timer_Process performs the stop on its next tick.
        /// </summary>
        private void BoundPreviewForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Space:
                    m_bStopFlag = true;
                    break;
                case Keys.Escape:
                    m_bStopFlag = true;
                    break;
                default:
                    break;
            }
        }


        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// None of the timers is enabled here; setDevicemange starts them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoundPreviewForm));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.m_progressTimer = new System.Windows.Forms.Timer(this.components);
            this.timer_Process = new System.Windows.Forms.Timer(this.components);
            this.timer_CheckFootUp = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // progressBarX1
            // 
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.Name = "progressBarX1";
            // 
            // m_progressTimer
            // 
            this.m_progressTimer.Interval = 1000;
            this.m_progressTimer.Tick += new System.EventHandler(this.m_progressTimer_Tick);
            // 
            // timer_Process
            // 
            this.timer_Process.Tick += new System.EventHandler(this.timer_Process_Tick);
            // 
            // timer_CheckFootUp
            // 
            this.timer_CheckFootUp.Tick += new System.EventHandler(this.timer_CheckFootUp_Tick);
            // 
            // BoundPreviewForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.progressBarX1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "BoundPreviewForm";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BoundPreviewForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
