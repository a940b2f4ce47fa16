/*
 * Runs one marking job from a frmCadDoc on a device reached through clsDeviceManager, and shows
 * its progress in a borderless window until the job stops. The caller sets bChoiceMarkEnable and
 * SetSafeDoorStatue and then calls setDevicemange, which may check the safe door, calls StartMark
 * when the device is connected, and starts the polling timers. StartMark validates the document,
 * writes the first UDM packet to udm.bin through processCommonMarkMode, and downloads it. When
 * writeShapeMarkData_bin reports that data remains, a stream-end message handled in DefWndProc
 * starts ContinueMark on a worker thread, which writes the next packet to udm1.bin and downloads
 * it. The packet counter, the generation status and GlobalManager.UDM_BinSet are reset by
 * StartMark and _processStopMark, and each Close in the class comes after a call to
 * _processStopMark.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using HM_CSComm;
using LORDERIA.ObjectLibrary;
using HM_Common;

namespace JalraNex
{
    public class QuickMarkForm : Office2007Form
    {
        /// <summary>
        /// Owns the four timers, so disposing it in Dispose also disposes them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;

        /// <summary>
        /// Stays null when the parameterless constructor is used, yet StartMark, ContinueMark and
        /// _processStopMark all call into it, so the constructor that takes a document is the one
        /// that can run a job.
        /// </summary>
        frmCadDoc m_doc = null;
        /// <summary>
        /// Assigned only in setDevicemange; every timer tick and message handler dereferences it.
        /// </summary>
        clsDeviceManager m_clsDeviceManager = null;
      

        // 生成的码包索引
        uint m_nCreateMarkPackerCount = 0;
        // 数码包状态
        int m_nMarkDataCreateStatue = 0;
        // 是否可以处理消息
        bool m_bReciveEnable = true;
        // 停止标志
        bool m_bStopFlag = false;
        // 加码线程
        Thread thread = null;
        // 当前进程索引 0：生成批处理数据 1：下传 2：运行
        byte cProcessIndex = 0;
        // 批处理结束，准备下传
        bool m_bProcessEnd = false;
         // 是否抬脚
        bool m_bFootUp = false;
       
        // 是否关闭
        bool m_bClose = false;
        // 是否是从选中打标
        bool m_bChoiceMarkEnable = false;
        /// <summary>
        /// When true, StartMark requires at least one selected object and writeShapeMarkData_bin is
        /// told to write only the selection; it must be set before setDevicemange, because that
        /// call may run StartMark at once.
        /// </summary>
        public bool bChoiceMarkEnable
        {
            get
            {
                return this.m_bChoiceMarkEnable;
            }
            set
            {
                this.m_bChoiceMarkEnable = value;
            }
        }
        // 安全门开关控制
        int m_SafeDoor = 0;
        /// <summary>
        /// Read by setDevicemange and timer_WorkStatue_Tick: 0 skips the start-up door check, and
        /// any other value runs StartSafeDoorCheck. Values 1 and 2 both stop the job when the door
        /// bit clears during polling; with 0 the polling only re-arms.
        /// </summary>
        public int SetSafeDoorStatue
        {
            get
            {
                return this.m_SafeDoor;
            }
            set
            {
                this.m_SafeDoor = value;
            }
        }

        /// <summary>
        /// Intervals are set in setDevicemange: 50 ms for progress queries and foot-release
        /// polling, and 200 ms for the stop checks and the safe-door polling. The 1000 ms set in
        /// InitializeComponent for m_progressTimer is overwritten there.
        /// </summary>
        System.Windows.Forms.Timer m_progressTimer;
        System.Windows.Forms.Timer timer_Process;
        System.Windows.Forms.Timer timer_CheckFootUp;
        System.Windows.Forms.Timer timer_WorkStatue;

        /// <summary>
        /// Leaves m_doc null, so an instance built this way cannot start or stop a job.
        /// </summary>
        public QuickMarkForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The document is kept for packet generation, validation and stopping.
        /// </summary>
        public QuickMarkForm(frmCadDoc doc)
        {
            InitializeComponent();
            this.m_doc = doc;;
            this.CenterToScreen();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code; text and sizes come from the form's resources. KeyPreview makes
        /// the form see Space and Escape before its child controls do, and all four timer Tick
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickMarkForm));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.m_progressTimer = new System.Windows.Forms.Timer(this.components);
            this.timer_Process = new System.Windows.Forms.Timer(this.components);
            this.timer_CheckFootUp = new System.Windows.Forms.Timer(this.components);
            this.timer_WorkStatue = new System.Windows.Forms.Timer(this.components);
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Controls.Add(this.progressBarX1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.Click += new System.EventHandler(this.panelEx1_Click);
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
            // timer_WorkStatue
            // 
            this.timer_WorkStatue.Tick += new System.EventHandler(this.timer_WorkStatue_Tick);
            // 
            // QuickMarkForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "QuickMarkForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuickMarkForm_FormClosing);
            this.Load += new System.EventHandler(this.QuickMarkForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QuickMarkForm_KeyDown);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns -1 after showing a message on the first failed check, in this order: objects
        /// outside the mark area, no objects (or no selection in selection mode), then an X or Y
        /// motor flag. Otherwise it returns DownLoadUdmAndRun's result. For example, with selection
        /// mode off and GetMarkEntityCount returning 0, resource message _8 is shown and -1 is
        /// returned before any file is written.
        /// </summary>
        public int StartMark()
        {
            string binFileNameStr = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";

            // 计数器置0
            m_nCreateMarkPackerCount = 0;
            // The packet index is also read by DownLoadUdmAndRun, which calls stopMark on failure
            // only when it is non-zero, so it has to be cleared before the first packet.
            GlobalManager.UDM_BinSet.UDM_Count = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            // 重置索引并提取数据
            m_doc.ReBackIndex();
            // 是否所有对象都在标刻范围内

            if (!m_doc.MarkInValidArea())
            {
                System.Windows.Forms.MessageBox.Show(EvdeVioResource._7);
                return -1;
            }
            else {
                // 采用选中打标时，判断是否选中了对象
                if (bChoiceMarkEnable)
                {
                    if (m_doc.m_HansZoomCtrl.Get_Select_Count() == 0)
                    {
                        System.Windows.Forms.MessageBox.Show(EvdeVioResource._8);
                        return -1;
                    }

                }
                else {
                    if (m_doc.GetMarkEntityCount() == 0) {
                        System.Windows.Forms.MessageBox.Show(EvdeVioResource._8);
                        return -1;
                    }
                }
            }

            // The motor check runs after document validation, so an empty document reports that
            // problem even when a motor flag is set.
            int retVal = IsMotorEnable();
            if (retVal == 1) 
            {
                System.Windows.Forms.MessageBox.Show("X " + EvdeVioResource._23);
                return -1;
            }
            else if (retVal == 2)
            {
                System.Windows.Forms.MessageBox.Show("Y " + EvdeVioResource._23);
                return -1;
            }

            // 生成UDM数据
            processCommonMarkMode(1, binFileNameStr, 0);

            // udm 从主机下传至设备
            int errorCode = -1;
            // Because the packet counter was just zeroed, processCommonMarkMode writes the UDM
            // header and default parameters into udm.bin before the shapes.
            errorCode = DownLoadUdmAndRun(binFileNameStr);
            if (errorCode != 0)
            {
                return errorCode;
            }

            return 0;
        }


        #region 电机是否可用
        /// <summary>
        /// Tests bit 0x0001 of the first register, then bit 0x0002 of the second; the first match
        /// decides, so 1 is returned when both are set, and 0 when neither is.
        /// </summary>
        private int IsMotorEnable()
        {
            int val = 0;
            m_clsDeviceManager.HM_RegRead_AsInt(0x7C62001E, 0, ref val);

            if ((val & 0x0001) == 0x0001)
            {
                return 1;
            }

            m_clsDeviceManager.HM_RegRead_AsInt(0x7C62003E, 0, ref val);

            if ((val & 0x0002) == 0x0002)
            {
                return 2;
            }

            return 0;
        }
        #endregion


        #region 启动定时器
        /// <summary>
        /// Returns 1 when the safe-door check refuses to start, and in that case no timers run.
        /// Otherwise it returns StartMark's result, or 0 when the device is not connected. The
        /// timers are started after StartMark even when it returned -1.
        /// </summary>
        public int setDevicemange(ref clsDeviceManager _clsDeviceManager)
        {
            int retVal = 0;
            
            m_clsDeviceManager = _clsDeviceManager;

            if (m_clsDeviceManager != null)
            {
                // 检测安全门按键
                if (m_SafeDoor != 0)
                {
                    if (StartSafeDoorCheck() != 0)
                    {
                        // 取消标识
                        retVal = 1;
                        return retVal;
                    }

                }

                // 检测是否已经连接
                if (m_clsDeviceManager._CheckConnectionState() == enumResult.HM_OK)
                {
                    // 下传udm
                    retVal = StartMark();
                }

                // 检测定时器
                timer_CheckFootUp.Interval = 50;
                timer_CheckFootUp.Enabled = true;

                // 查询进度条
                m_progressTimer.Interval = 50;
                m_progressTimer.Enabled = true;

                // 下传和标刻过程中，定时器
                timer_Process.Interval = 200;
                timer_Process.Enabled = true;

            }

            return retVal;
        }
        #endregion

        #region 开启安全门状态
        /// <summary>
        /// Returns 1 only when the register read succeeds (returns 0) and bit 0x0004 is clear. A
        /// failed read falls through and still starts the polling timer.
        /// </summary>
        int StartSafeDoorCheck()
        {
            uint statueValue = 0;
            if (m_clsDeviceManager.HM_RegRead_AsUInt(0x7C620008, 6, ref statueValue) == 0)
            {
                if ((statueValue & 0x0004) != 0x0004)
                {
                    MessageBox.Show(EvdeVioResource._22);
                    return 1;
                }
            }

            // 开启安全门状态检测定时器
            timer_WorkStatue.Interval = 200;
            timer_WorkStatue.Enabled = true;

            return 0;
        }

        // 停止安全门状态判断
        void StopSafeDoorCheck()
        {
            // The polling timer is disabled only while the connection check reports HM_OK.
            if (m_clsDeviceManager._CheckConnectionState() == HM_Common.enumResult.HM_OK)
            {
                // 关闭安全门状态检测定时器
                timer_WorkStatue.Enabled = false;
            }
        }
        #endregion


        #region 下载udm到主卡DDR
        /*-------------------------------------------------------------
         * ++　下载udm至DDR并运行。
         * + 输入参数：binFileNameStr：udm文件名称
         * + 输出参数：int  0           ：下载成功
         * +                -1          ：udm文件过大或下载失败
         * ++ --------------------------------------------------------------*/
        public int DownLoadUdmAndRun(string binFileNameStr)
        {
          
            // The packet file is expected to exist here, since processCommonMarkMode saves it just
            // before. Packets larger than 41943040 bytes (40 × 1024 × 1024) are refused. The card
            // is told to stop only when an earlier packet (index non-zero) is already on it.
            FileInfo fi = new FileInfo(binFileNameStr);
            long nsize = fi.Length;
            // udm文件过大
            if (nsize > 41943040)
            {
                if (GlobalManager.UDM_BinSet.UDM_PacketIndex != 0)
                {
                    // 控制卡停止标刻
                    m_doc.stopMark();
                }

                MessageBox.Show(EvdeVioResource._14);
                return -1;
            }

            int retValue = -1;

            // 下载udm至DDR
            this.Invoke(new EventHandler(delegate(object a, EventArgs c)
            {
                // Invoke runs the download on the form's thread, both from StartMark (already on
                // that thread, so it runs directly) and from the ContinueMark worker. The form
                // handle and the packet counter are passed along.
                retValue = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, m_nCreateMarkPackerCount);
            }));

            // Any non-zero download result is reported as -1 after the message, so callers see
            // only 0 or -1 from this path.
            if (retValue != 0)
            {
                if (GlobalManager.UDM_BinSet.UDM_PacketIndex != 0)
                {
                    // 控制卡停止标刻
                    m_doc.stopMark();
                }

                MessageBox.Show(EvdeVioResource._9);
                retValue = -1;
            }
            else
            {
                retValue = 0;
            }
            
            return retValue;
        }
        #endregion

        #region 消息处理函数
        /// <summary>
        /// Messages are dispatched only while m_bReciveEnable is true; _processStopMark clears it,
        /// so reports that arrive during or after stopping are ignored. base.DefWndProc is called
        /// for every message.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            if (m_bReciveEnable)
            {
                switch (m.Msg)
                {
                    // 码流结束
                    case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd:
                        {
                            _processStreamEndMsg();
                            break;
                        }
                    // 调试中断消息
                    case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt:
                        {
                            _processDebugHaltMsg();
                            break;
                        }
                    // 进度消息 WPARAM为进度值
                    case HM_Common.clsEnumMessageDef.HM_MSG_QueryExecProcess:
                        {
                            // WParam carries the progress step.
                            RefreshProgerssBar((int)m.WParam);
                            break;
                        }
                    // 命令执行反馈消息
                    case HM_Common.clsEnumMessageDef.HM_MSG_DebugINChange:
                        {
                            break;
                        }
                }
            }

            base.DefWndProc(ref m);
        }
        #endregion

        #region 检测到码流结束消息

        /// <summary>
        /// Nothing is done unless the device is connected. Exec mode is entered only when the first
        /// packet has just finished. A new packet is generated only when the last generation left
        /// data (status -1); the previous worker is aborted first, and the new one is created
        /// through Invoke so the thread field is assigned on the form's thread.
        /// </summary>
        private void _processStreamEndMsg()
        {
            //判断设置是否已经连接
            if (m_clsDeviceManager._CheckConnectionState() != enumResult.HM_OK)
            {
                return;
            }

            // 生成第一个udm后，下传时执行调试模式
            // 其他情况可不执行该命令
            if (m_nCreateMarkPackerCount == 0)
            {
                m_clsDeviceManager.HM_DebugEnterExecMode();
            }

            if (m_nMarkDataCreateStatue == -1)
            {
                if (thread != null)
                {
                    thread.Abort();
                    thread = null;
                }

                // 继续生成临时udm
                this.Invoke(new EventHandler(delegate(object a, EventArgs c)
                {
                    thread = new Thread(new ThreadStart(ContinueMark));
                    thread.Start();
                }));
            }
        }
        #endregion
        #region 继续标刻
        /// <summary>
        /// Both counters are incremented before generation, so processCommonMarkMode skips the
        /// header and writeNextAddr can point past this packet. A failed download sets m_bClose
        /// instead of closing here, because this runs on a worker; timer_Process performs the stop
        /// and close on its next 200 ms tick.
        /// </summary>
        private void ContinueMark()
        {
            ++m_nCreateMarkPackerCount;
            ++GlobalManager.UDM_BinSet.UDM_PacketIndex;

            // 生成标刻UDM数据
            string binFileNameStr = AppDomain.CurrentDomain.BaseDirectory + "udm1.bin";

            processCommonMarkMode(1, binFileNameStr, 0);

            // udm 从主机下传至设备
            int errorCode = -1;
            errorCode = DownLoadUdmAndRun(binFileNameStr);
            
            if (errorCode == -1)
            {
                // 停止标刻
                m_bClose = true;
            }
        }
        #endregion

        #region 生成标刻数据
        /*-------------------------------------------------------------
         * + 功能：生成标刻的Udm数据
         * + 参数：int   nMode : 标刻模式
         *         string binfileStr : 文件名称
         *         int nMarkCount : 标刻计数
         * + 返回值：无
         * ++ --------------------------------------------------------------*/
        void processCommonMarkMode(int nMode, string binfileStr, int nMarkCount)
        {
            // 判断文件是否已经存在,如果存在直接删除
            if (File.Exists(binfileStr))
            {
                File.Delete(binfileStr);
            }
            // Any old file was deleted first, so SaveToFile writes only this packet.
            HM_DAL_UdmGenerator udm = new HM_DAL_UdmGenerator(binfileStr);

            //主包发送前要复位机器
            if (m_nCreateMarkPackerCount == 0)
            {
                   // 生成UDM头数据
                udm.Gen_Main();

                    // UDM公共参数
                    m_doc.UDMGenBin_DefaultParameter(nMode, m_doc.MarkType(), ref udm);

                    // 关闭飞行标刻
                    m_doc.UnEnableFlyMark(ref udm);
            }

            // 写入对象数据
            int axisZero = 0;
            // A return of -1 means more objects remain for a later packet; any other value means
            // all were written. Example for three packets: packets 0 and 1 each return -1 and link
            // to next addresses 1 and 2; packet 2 returns another value and ends with Gen_Jump(0,
            // 0, 0).
            axisZero = m_doc.writeShapeMarkData_bin(ref udm, nMarkCount, m_bChoiceMarkEnable);

            // 全部写入文件后才能退出
            if (axisZero != -1)
            {
                // 清空主卡需要跳转的数据
                udm.Gen_Jump(0, 0, 0);
                // 结束数据标记
                udm.End_Main();

                // Status 0 tells _processStreamEndMsg not to start another packet.
                m_nMarkDataCreateStatue = 0; // 下载正常结束

            }
            else
            {
                // 跳转地址写在倒数第一位
                m_doc.writeNextAddr(ref udm, (byte)(m_nCreateMarkPackerCount + 1));

                // 结束数据标记
                udm.End_Main();

                // The next address is cast to byte, so only the low 8 bits of counter + 1 are
                // written; a counter of 255 writes 0.
                m_nMarkDataCreateStatue = -1;  // 继续下载
            }

            // 生成main文件
            udm.SaveToFile(binfileStr);
        }
        #endregion


        #region 调试中断处理函数
        /// <summary>
        /// A debug halt ends the job: counters are cleared, foot-release polling and safe-door
        /// polling stop, the card is stopped through _processStopMark, and the window closes.
        /// </summary>
        void _processDebugHaltMsg()
        {
            // 生成标刻结束
            m_nMarkDataCreateStatue = 0;
            // 计数器置零
            m_nCreateMarkPackerCount = 0;
            // 索引置零
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            // 关闭其他定时器
            this.timer_CheckFootUp.Enabled = false;
            StopSafeDoorCheck();
            _processStopMark();
            this.Close();
        }
        #endregion

        #region 刷新进度条
        /// <summary>
        /// With a single packet (counter 0) the step is shown as is. With several packets, phase 0
        /// shows half the step; a step of 99 or more marks the batch done, and the next lower step
        /// switches to phase 1 and is dropped. Phase 1 shows 50 plus half. Example: 40 → 20, 99 →
        /// 49, 3 → switch (not shown), 60 → 80.
        /// </summary>
        void RefreshProgerssBar(int nStep)
        {
            // 只用来进度条演示，取实际值的一半
            if (m_nCreateMarkPackerCount != 0)
            {
                if (cProcessIndex == 0)
                {
                    // 批处理
                    if (nStep >= 99)
                    {
                        m_bProcessEnd = true;
                        this.progressBarX1.Value = nStep / 2;
                    }
                    else
                    {
                        if (m_bProcessEnd)
                        {
                            cProcessIndex = 1;
                            m_bProcessEnd = false;
                            return;
                        }
                        this.progressBarX1.Value = nStep / 2;
                    }

                    Console.WriteLine(nStep.ToString());
                }
                else
                {
                    this.progressBarX1.Value = 50 + nStep / 2;
                }
            }
            else
            {
                this.progressBarX1.Value = nStep;
            }
        }
        #endregion

        #region 停止标刻

        // 点击按钮和收到命令执行端设置中断消息后执行
        void _processStopMark()
        {
            // 屏蔽所有中断消息
            m_bReciveEnable = false;
            // 停止加码线程
            if (thread != null)
            {
                // Stopping first blocks messages, then aborts the worker only if its state is
                // exactly Running. It then clears both counters and the status, stops the card,
                // and rewinds the document index so a later StartMark begins from the start.
                if (thread.ThreadState == ThreadState.Running)
                {
                    thread.Abort();
                    thread = null;

                }
            }

            // udm计数器
            GlobalManager.UDM_BinSet.UDM_Count = 0;
            // udm 计数器
            m_nCreateMarkPackerCount = 0;
            // 生成下一个udm的状态
            m_nMarkDataCreateStatue = 0;
            // udm索引
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            // 控制卡停止标刻
            m_doc.stopMark();

            // 重置索引
            m_doc.ReBackIndex();
        }
        #endregion


        private void QuickMarkForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This tick only issues the progress query; its return value is ignored, and the bar is
        /// updated from HM_MSG_QueryExecProcess in DefWndProc.
        /// </summary>
        private void m_progressTimer_Tick(object sender, EventArgs e)
        {
            m_clsDeviceManager.HM_QueryExecProcess();
        }
        // 检测停止
        private void timer_Process_Tick(object sender, EventArgs e)
        {
            // Stop checks start only after timer_CheckFootUp has seen bit 0x0002 clear, so an
            // input that is still held when the job starts does not stop it. The bit must clear
            // and then set again, and Space or Escape also count only after that release.
            if (m_bFootUp)
            {
                // 检测停止标刻
                uint btStatue = 0;
                m_clsDeviceManager.HM_RegRead_AsUInt(0x7C620008, 1, ref btStatue);
                if ((btStatue & 0x0002) == 0x0002||m_bStopFlag)
                {
                    // 停止结束
                    this.labelX1.Text = EvdeVioResource._93;
                    // Refresh paints the label before the stop calls run.
                    this.Refresh();
                    _processStopMark();
                    this.Close();
                }
            }

            // Set by ContinueMark on its worker thread, and handled here on the form's thread.
            if (m_bClose)
            {
                // 停止结束
                this.labelX1.Text = EvdeVioResource._93;
                this.Refresh();
                _processStopMark();
                this.Close();
            }
        }

        /// <summary>
        /// Space and Escape only raise the flag; timer_Process acts on it once the foot release has
        /// been seen.
        /// </summary>
        private void QuickMarkForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Space:
                        m_bStopFlag = true;
                        break;
                case Keys.Escape:
                        m_bStopFlag = true;
                    break;
            }
        }

        private void QuickMarkForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Polls until bit 0x0002 reads clear, then records the release and disables itself; the
        /// result of the register read is not checked, so a failed read leaves btStatue at 0 and
        /// counts as a release.
        /// </summary>
        private void timer_CheckFootUp_Tick(object sender, EventArgs e)
        {
            uint btStatue = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(0x7C620008, 1, ref btStatue);
            if ((btStatue & 0x0002) != 0x0002)
            {
                m_bFootUp = true;
                timer_CheckFootUp.Enabled = false;
            }
        }

        private void panelEx1_Click(object sender, EventArgs e)
        {

        }

        // 检测安全门的开关状态
        private void timer_WorkStatue_Tick(object sender, EventArgs e)
        {
            // 关闭定时器
            timer_WorkStatue.Enabled = false;

            // The timer is disabled on entry and re-enabled only after a successful read, so a
            // message box shown inside the tick cannot trigger it again. A failed read ends the
            // polling. A lost connection ends the polling and stops the job but leaves the window
            // open.
            if (m_clsDeviceManager._CheckConnectionState() == enumResult.HM_OK)
            {
                uint statueValue = 0;
                if (m_clsDeviceManager.HM_RegRead_AsUInt(0x7C620008, 6, ref statueValue) == 0)
                {
                    // 重置定时器
                    timer_WorkStatue.Enabled = true;

                    // 判断安全门状态
                    if (((statueValue & (0x0004)) != 0x0004))
                    {
                        // 停止定时器
                        timer_WorkStatue.Enabled = false;

                        // 初始化为未触发
                        if (m_SafeDoor == 0)
                        {
                            // Mode 0 only resumes polling when the door bit is clear.
                            timer_WorkStatue.Enabled = true;
                        }
                        else if (m_SafeDoor == 1)
                        {
                            // 判断是否连接成功
                            if (m_clsDeviceManager._CheckConnectionState() == enumResult.HM_OK)
                            {
                                // 停止状态检测
                                StopSafeDoorCheck();

                                // 停止标刻
                                _processStopMark();
                                // The card is stopped before the modal message box, so the job
                                // does not keep running while the box waits.
                                MessageBox.Show(EvdeVioResource._22);
                                this.Close();
                            }
                          
                        }
                        else if (m_SafeDoor == 2)
                        {
                            // 判断是否连接成功
                            if (m_clsDeviceManager._CheckConnectionState() == enumResult.HM_OK)
                            {
                                // 停止状态检测
                                StopSafeDoorCheck();

                                // 停止标刻
                                _processStopMark();
                                MessageBox.Show(EvdeVioResource._22);
                                this.Close();
                            }
                        }

                    }
                }
                else
                {
                    timer_WorkStatue.Enabled = false;
                }
            }
            else
            {
                timer_WorkStatue.Enabled = false;
                _processStopMark();
            }
        }
    }
}
