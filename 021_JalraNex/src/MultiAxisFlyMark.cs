using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GlobalManager;
using System.Threading;
using System.IO;

namespace JalraNex
{
    public partial class MultiAxisFlyMark : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Each tick runs timer_WorkStatue_Tick, which checks the alarm bit. markOver and stopMark
        /// switch this timer off.
        /// </summary>
        private System.Windows.Forms.Timer timer_WorkStatue;
        private DevComponents.DotNetBar.ButtonX button_Stop;
        private DevComponents.DotNetBar.ButtonX button_Mark;

        private DevComponents.DotNetBar.ButtonX buttonX_ReSet;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;             //打标状态+进度条

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_PerTime;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkCount;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXTotalTime;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXMarkTotalCount;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX5;

        /// <summary>
        /// Polls the device every 20 ms while a run executes. It is enabled in downLoadOver and
        /// disabled in markOver and stopMark, and OnMsg_StreamProgress uses its Enabled state to
        /// tell a live run from a finished one.
        /// </summary>
        private System.Windows.Forms.Timer timer_ExecProcess;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Info;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkStatue;


        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Repeat;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_refreshView;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Trigger;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Select;

        private DevComponents.DotNetBar.ButtonX button_Exit;
        private NumericTextBox.NumericTextBox numeric_WaitTime;
        private DevComponents.DotNetBar.ButtonX button_MoveZero;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
        private DevComponents.DotNetBar.LabelX labelX1;
        private NumericTextBox.NumericTextBox numeric_scaleX;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_motoEnable;
        private DevComponents.DotNetBar.ButtonX button_RedPreview;
        private DevComponents.DotNetBar.LabelX labelX6;
        private NumericTextBox.NumericTextBox numeric_DelayCompensate;
        private DevComponents.DotNetBar.LabelX labelX9;
        private NumericTextBox.NumericTextBox numeric_MmTopluse;
        private DevComponents.DotNetBar.LabelX labelX10;
        private NumericTextBox.NumericTextBox numeric_scaleY;
        /// <summary>
        /// Started by the three homing buttons and polled every 20 ms until timer_MoveZero_Tick
        /// sees both homing bits set.
        /// </summary>
        private System.Windows.Forms.Timer timer_MoveZero;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_YReserve;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_XReserve;
        private DevComponents.DotNetBar.ButtonX button_YMoveZero;
        private DevComponents.DotNetBar.ButtonX button_XMoveZero;

        /// <summary>
        /// starkMarkTime is set on every download completion in downLoadOver, so with several
        /// packets the measured time starts at the last completed download; endMarkTime is taken in
        /// markOver, and calculateMarkInfo subtracts the two.
        /// </summary>
        private DateTime starkMarkTime;
        private DateTime endMarkTime;
        /// <summary>
        /// Number of finished runs since the form opened; calculateMarkInfo increments it, and
        /// markTotalTime sums the durations of those same runs.
        /// </summary>
        private int markCount = 0;
        private TimeSpan markTotalTime = TimeSpan.Zero;

        /// <summary>
        /// Set through setDevicemange. The handlers call it directly, so it must be set before the
        /// form is used.
        /// </summary>
        private HM_CSComm.clsDeviceManager m_clsDeviceManager = null;
        private frmCadDoc m_CurrectMarkDoc = null;
        /// <summary>
        /// Armed by commonMark and by checking checkBox_Repeat. It is cleared by stopMark and by
        /// unchecking repeat, and markOver schedules another run only while this flag and
        /// checkBox_Repeat are both true.
        /// </summary>
        private bool isRecycleMark = false;

        /// <summary>
        /// 1 for a real mark (button_Mark_Click) and 2 for the button_RedPreview run. It is passed
        /// to UDMGenBin_DefaultParameter when a packet header is built.
        /// </summary>
        private int m_workMode = 1;

        /// <summary>
        /// False only after processCommonMarkMode has written a packet that links to a further one;
        /// downLoadOver then builds and downloads the next packet on a worker thread. Every reset
        /// path in this form sets it back to true.
        /// </summary>
        private bool udmBuildOver = true;
        /// <summary>
        /// Index of the packet being built. 0 means the first packet, which carries the full
        /// parameter header; ContinueMark increments it together with UDM_BinSet.UDM_PacketIndex,
        /// and DownLoadUdmAndRun passes it to the download.
        /// </summary>
        private UInt32 m_nCreateMarkPackerCount = 0;
        /// <summary>
        /// Worker running ContinueMark; downLoadOver and stopMark abort it and drop the reference
        /// before a new run or packet.
        /// </summary>
        private Thread thread = null;
        private NumericTextBox.NumericTextBox numeric_Region;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_YFanXiang;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_XFanXiang;
        private DevComponents.DotNetBar.LabelX labelX12;
        private NumericTextBox.NumericTextBox numeric_Recycle;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_YFirst;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_XFirst;
        private DevComponents.DotNetBar.LabelX labelX13;
        private NumericTextBox.NumericTextBox numeric_AxisFlyMarkV;
        private DevComponents.DotNetBar.LabelX labelX8;
        private NumericTextBox.NumericTextBox numeric_AxisJumpV;
        private DevComponents.DotNetBar.LabelX labelX14;
        private NumericTextBox.NumericTextBox numeric_AxisFlyJumpV;
        private DevComponents.DotNetBar.ButtonX button_AxisDebug;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Cut;
        private DevComponents.DotNetBar.LabelX labelX15;
        private NumericTextBox.NumericTextBox numeric_Acceleration;
        private DevComponents.DotNetBar.LabelX labelX16;
        private NumericTextBox.NumericTextBox numeric_ChangeLineSpeed;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_TotalFly;

        /// <summary>
        /// Selects the flight layout: 1 when checkBox_TotalFly is checked (the designer default)
        /// and 0 otherwise. It changes the correction bits of the control word, the jumps between
        /// rows in creatUdm, the per-row offset in gridMove and the galvo positions in
        /// nextGlavoPosition.
        /// </summary>
        private int vision = 1;
        public MultiAxisFlyMark()
        {
            // InitializeComponent runs first, so the CheckedChanged handlers are already attached
            // below; setting a box here runs its handler, which writes the same 0 or 1 back to
            // FourAxis.
            InitializeComponent();


            // The trigger input follows the system touch mode: mode 0 selects input 0 and any
            // other mode selects 1. checkBox_Trigger_CheckedChanged repeats the same mapping when
            // the trigger is switched on.
            if (GlobalManager.HM_GlobalData._SystemParam.m_TouchMode == 0)
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 0; //0-外部脚踏触发[0-PB5端子，1-DB11端子]
            }
            else
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 1; //0-外部脚踏触发[0-PB5端子，1-DB11端子]
            }
      
            // These values only flow back to FourAxis through SaveFlyMarkXML, except the pass
            // count, whose TextChanged handler writes FilteringF at once.
            numeric_scaleX.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionX;
            numeric_scaleY.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionY;
            numeric_DelayCompensate.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.m_DelayCompensate;
            numeric_MmTopluse.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.m_mmToPulse;
            numeric_Region.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.SortRegion;
            // regionX and regionY are set here and in numeric_Region_TextChanged only, and always
            // to the same value, so every cell used by the grid code is a square of that size.
            regionX = numeric_Region.TextBoxValue;
            regionY = numeric_Region.TextBoxValue;

            numeric_Recycle.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.FilteringF;
            numeric_AxisJumpV.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.AxisJumpV;
            numeric_AxisFlyMarkV.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.AxisFlyMarkV;
            numeric_AxisFlyJumpV.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.AxisFlyJumpV;
            numeric_ChangeLineSpeed.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.ChangeLineSpeed;
            numeric_Acceleration.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.Acceleration;

            if (GlobalManager.FlyMarkData.FourAxis.XFeedBackEnable == 0)
            {
                checkBox_XReserve.Checked = false;
            }
            else
            {
                checkBox_XReserve.Checked = true;
            }

            if (GlobalManager.FlyMarkData.FourAxis.YFeedBackEnable == 0)
            {
                checkBox_YReserve.Checked = false;
            }
            else
            {
                checkBox_YReserve.Checked = true;
            }

            if (GlobalManager.FlyMarkData.FourAxis.XDirectionReverse == 0)
            {
                checkBox_XFanXiang.Checked = false;	
            }
            else
            {
                checkBox_XFanXiang.Checked = true;
            }

            if (GlobalManager.FlyMarkData.FourAxis.YDirectionReverse == 0)
            {
                checkBox_YFanXiang.Checked = false;
            }
            else
            {
                checkBox_YFanXiang.Checked = true;
            }

            // Trigger enable comes straight from FlyMarkData; the touch-mode mapping above is
            // applied whatever its value.
            checkBox_Trigger.Checked = GlobalManager.FlyMarkData.m_bIOTriggerEnable;

            // Only one radio box is set here; the other keeps its designer default of unchecked,
            // and the checked box's handler writes SortXFirst back.
            if (GlobalManager.FlyMarkData.FourAxis.SortXFirst)
            {
                checkBox_XFirst.Checked = true; 
            }
            else
            {
                checkBox_YFirst.Checked = true;
            }
        }

        /// <summary>
        /// 设置设备管理器
        /// </summary>
        /// <param name="_clsDeviceManager"></param>
        public void setDevicemange(ref HM_CSComm.clsDeviceManager _clsDeviceManager)
        {
            // Stores the manager used for register reads, writes, resets and downloads; call
            // before any button is pressed.
            m_clsDeviceManager = _clsDeviceManager;
        }

        /// <summary>
        /// 设置文档
        /// </summary>
        /// <param name="_doc"></param>
        public void setDoc(frmCadDoc _doc)
        {
            // Document whose shapes are marked. refreshBoundary and creatUdm read its layers, and
            // StartMark, markOver and stopMark rewind it with ReBackIndex.
            m_CurrectMarkDoc = _doc;
        }

        /// <summary>
        /// The handle passed to HM_StreamDownloadStart_DDR_UDM makes the device post these messages
        /// to the form. Stream end starts execution or the next packet, debug halt ends the run,
        /// and exec-process carries the progress percent in WParam. DebugINChange is accepted and
        /// ignored, and every message still reaches base.DefWndProc.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd://下载完成
                    downLoadOver();
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt:
                    markOver();
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_QueryExecProcess://更新进度条
                    OnMsg_StreamProgress(m.WParam);
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugINChange://选中打标操作之后没有对象打标
                    break;
            }
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// 当下载完成后，开始执行
        /// </summary>
        private void downLoadOver()
        {
            // Runs when a packet finishes downloading, but only while the device still reports a
            // connection. It stamps the start time, turns the status green, starts
            // timer_ExecProcess polling and locks the mark and preview buttons until markOver or
            // stopMark unlocks them.
            if (m_clsDeviceManager._CheckConnectionState() != HM_Common.enumResult.HM_OK) return;
            m_clsDeviceManager.HM_DebugEnterExecMode();

            starkMarkTime = DateTime.Now;
            textBox_Info.Text = "下载完成";
            textBoxX_MarkStatue.BackColor = System.Drawing.Color.Lime;

            timer_ExecProcess.Enabled = true;
            button_Mark.Enabled = false;
            button_RedPreview.Enabled = false;
            textBox_Info.Text = TalteNex._89;
            // Only the first packet gets this second HM_DebugEnterExecMode call; later packets get
            // only the call at the top.
            if (m_nCreateMarkPackerCount == 0)
            {
                Console.WriteLine("下载完成,开始打标");
                m_clsDeviceManager.HM_DebugEnterExecMode();
            }

            //如没有执行完成继续生成UDM并下载执行
            if (!udmBuildOver)
            {
                // A worker that is still in the Running state is aborted and dropped before the
                // next one is created.
                if (thread != null)
                {
                    if (thread.ThreadState == ThreadState.Running)
                    {
                        thread.Abort();
                        thread = null;
                    }
                }
                // Creating and starting the worker is marshalled to the UI thread with Invoke.
                // ContinueMark then builds the next packet off the UI thread and invokes back for
                // the download itself.
                base.Invoke(new EventHandler((object a, EventArgs c) =>
                {
                    Console.WriteLine("进入ContinueMark m_nCreateMarkPackerCount = " + m_nCreateMarkPackerCount.ToString());
                    thread = new Thread(ContinueMark);
                    thread.Start();
                }));
            }
        }

        private void markOver()
        {
            //等待打标结束状态，最多3秒
            int markState = 0;
            // Reads the end-state register in a tight loop until it returns 1 or about three
            // seconds have passed; the UI thread is held for that time. The rest of the method
            // runs whether or not 1 was seen.
            m_clsDeviceManager.HM_RegRead_AsInt(534841408u, 0, ref markState);
            DateTime waitStart = DateTime.Now;
            double waitSeconds = 0;
            while (markState != 1 && waitSeconds <= 3)
            {
                m_clsDeviceManager.HM_RegRead_AsInt(534841408u, 0, ref markState);
                waitSeconds = (DateTime.Now - waitStart).TotalSeconds;
            }

            // Once timer_ExecProcess is off, OnMsg_StreamProgress resets the bar if a late
            // progress message still arrives.
            timer_ExecProcess.Enabled = false;
            timer_WorkStatue.Enabled = false;

            button_Mark.Enabled = true;
            button_RedPreview.Enabled = true;
            endMarkTime = DateTime.Now;
            progressBarX1.Value = 0;
            textBox_Info.Text = TalteNex._100;
            textBoxX_MarkStatue.BackColor = System.Drawing.Color.Orange;   //橙色

            // Statistics use the endMarkTime just taken. Then the document index, packet counter,
            // udmBuildOver and the shared UDM_BinSet counters return to their start values, the
            // same reset that StartMark and stopMark perform.
            calculateMarkInfo();
            m_CurrectMarkDoc.ReBackIndex();
            udmBuildOver = true;
            m_nCreateMarkPackerCount = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;

            // checkBox_refreshView is invisible and unchecked by designer default, so this redraw
            // and unlock run only when it has been set checked.
            if (checkBox_refreshView.Checked)
            {
                m_CurrectMarkDoc.Invalidate(true);
                m_CurrectMarkDoc.m_HansZoomCtrl.UnlockCurrectImage();
            }

            // Both flags are needed; after stopMark has cleared isRecycleMark, a checked
            // checkBox_Repeat alone does not restart.
            if (checkBox_Repeat.Checked && isRecycleMark)
            {
                // Waits the wait time in ms on a one-shot UI timer before the next run.
                System.Windows.Forms.Timer waitTimer = new System.Windows.Forms.Timer();
                // A Windows Forms timer does not accept an Interval below 1, so a wait of 0 ms
                // becomes 1 ms.
                waitTimer.Interval = Math.Max(1, (int)numeric_WaitTime.TextBoxValue);
                waitTimer.Tick += (s, ev) =>
                {
                    waitTimer.Stop();
                    waitTimer.Dispose();
                    // The flags are read again at tick time, so Stop or unchecking repeat during
                    // the wait prevents the restart. The timer disposes itself inside its handler,
                    // so each finished run leaves no timer behind.
                    if (checkBox_Repeat.Checked && isRecycleMark)
                    {
                        StartMark();
                    }
                };
                waitTimer.Start();
            }
        }

        private void calculateMarkInfo()
        {
            // The per-run time is shown as minutes:seconds:milliseconds with hours dropped and
            // each part padded to at least two digits. For 83.456 s it is 01:23:456; a run of
            // 2.007 s shows 00:02:07.
            markCount++;
            textBoxX_MarkCount.Text = markCount.ToString();

            TimeSpan timeSpan = endMarkTime - starkMarkTime;
            string perTimeStr = null;
            perTimeStr += timeSpan.Minutes.ToString().PadLeft(2, '0') + ":";
            perTimeStr += timeSpan.Seconds.ToString().PadLeft(2, '0') + ":";
            perTimeStr += timeSpan.Milliseconds.ToString().PadLeft(2, '0');
            textBoxX_PerTime.Text = perTimeStr;

            // markTotalTime adds every run and is shown as hours:minutes:seconds:milliseconds with
            // days dropped; 1 h 2 min 3.045 s shows as 01:02:03:45.
            markTotalTime += timeSpan;

            string totalTimeStr = null;
            totalTimeStr += markTotalTime.Hours.ToString().PadLeft(2, '0') + ":";
            totalTimeStr += markTotalTime.Minutes.ToString().PadLeft(2, '0') + ":";
            totalTimeStr += markTotalTime.Seconds.ToString().PadLeft(2, '0') + ":";
            totalTimeStr += markTotalTime.Milliseconds.ToString().PadLeft(2, '0');
            textBoxXTotalTime.Text = totalTimeStr;
        }

        public int DownLoadUdmAndRun(string binFileNameStr)
        {
            // Starts a streamed download of the file with this.Handle as the message target and
            // the current packet number. A non-zero return shows the error text and gives -1; on 0
            // the run continues when DefWndProc receives the stream-end message.
            int Ret = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, m_nCreateMarkPackerCount);
            if (Ret != 0)
            {
                MessageBox.Show(TalteNex._9);
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        ///  更新当前进度条
        /// </summary>
        /// <param name="wParam"></param>
        private void OnMsg_StreamProgress(IntPtr wParam)
        {
            // WParam carries the percentage, and a value of 0 or less is displayed as 60. If
            // timer_ExecProcess has already been switched off by markOver or stopMark, the bar and
            // text are reset instead, so a late report does not leave a stale percentage.
            int nProgress = (int)wParam;
            if (nProgress <= 0)
            {
                nProgress = 60;
            }
            this.progressBarX1.Value = nProgress;
            this.textBox_Info.Text = "当前打标进度：" + nProgress + "%";
            if (!timer_ExecProcess.Enabled)
            {
                progressBarX1.Value = 0;
                textBox_Info.Text = TalteNex._100;
            }
        }

        /// <summary>
        /// Only the mark button stores numeric_Region as SortRegion; preview does not. The laser
        /// pointer is switched off and mode 1 selected before the shared path runs.
        /// </summary>
        private void button_Mark_Click(object sender, EventArgs e)
        {
            GlobalManager.FlyMarkData.FourAxis.SortRegion = numeric_Region.TextBoxValue;
            m_clsDeviceManager.HM_LaserPointerEnable(false);
            m_workMode = 1;
            commonMark();
        }

        /// <summary>
        /// Preview switches the laser pointer on and uses mode 2. The rest of the run is the same
        /// as marking, including repeat handling in markOver.
        /// </summary>
        private void button_RedPreview_Click(object sender, EventArgs e)
        {
            m_clsDeviceManager.HM_LaserPointerEnable(true);
            m_workMode = 2;
            commonMark();
        }

        /// <summary>
        /// 打标
        /// </summary>
        private void commonMark()
        {
            // Rewinds the document and arms isRecycleMark. It starts only when the device is
            // connected and bit 0 of the alarm register is clear; with bit 0 set the status turns
            // red and a message box is shown instead.
            m_CurrectMarkDoc.ReBackIndex();  //恢复起始点
            isRecycleMark = true;
            if (m_clsDeviceManager._CheckConnectionState() == HM_Common.enumResult.HM_OK)
            {
                UInt32 EMIOEnableSignal = 0;
                m_clsDeviceManager.HM_RegRead_AsUInt(2086666340u, 6, ref EMIOEnableSignal);

                if ((EMIOEnableSignal & 1) != 1)
                {
                    StartMark();
                }
                else
                {
                    textBoxX_MarkStatue.BackColor = System.Drawing.Color.Red;
                    MessageBox.Show("振镜报警");
                }
            }
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            stopMark();
        }

        private void stopMark()
        {
            // Shared by the Stop button and FormClosed. It aborts any ContinueMark worker, resets
            // the document index and packet state, resets the device and cancels the download. It
            // then stops both timers and clears isRecycleMark, so a restart scheduled by markOver
            // does not fire.
            if (thread != null)
            {
                thread.Abort();
                thread = null;
            }
            m_CurrectMarkDoc.ReBackIndex();
            udmBuildOver = true;
            m_nCreateMarkPackerCount = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;

            HM_CSComm.dllComm.HM_DebugReset(m_clsDeviceManager.GetActiveDeviceIndex());
            m_clsDeviceManager.HM_StreamDownloadCancel();
            timer_ExecProcess.Enabled = false;
            timer_WorkStatue.Enabled = false;

            isRecycleMark = false;

            progressBarX1.Value = 0;
            button_Mark.Enabled = true;
            button_RedPreview.Enabled = true;
            textBox_Info.Text = TalteNex._90;
            textBoxX_MarkStatue.BackColor = System.Drawing.Color.Orange;   //橙色
        }

        private void StartMark()
        {
            // Every run starts from packet 0 with udmBuildOver true and both shared UDM_BinSet
            // counters cleared, whether it comes from a button or from the repeat timer.
            m_CurrectMarkDoc.ReBackIndex();  //恢复起始点
            udmBuildOver = true;
            m_nCreateMarkPackerCount = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;

            // Without servo linkage only the document's area check runs: MarkSelectInValidArea for
            // selected-only marking and MarkInValidArea otherwise. A false result shows a message
            // and stops before any file is written.
            if (!checkBox_motoEnable.Checked)
            {
                if (checkBox_Select.Checked)
                {
                    if (!m_CurrectMarkDoc.MarkSelectInValidArea())
                    {
                        MessageBox.Show(TalteNex._7);
                        return;
                    }
                }
                else
                {
                    if (!m_CurrectMarkDoc.MarkInValidArea())
                    {
                        MessageBox.Show(TalteNex._7);
                        return;
                    }
                }
            }
            // Both generators write udm.bin in the application directory; later packets go to
            // udm1.bin in ContinueMark.
            string outPath = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
            if (!checkBox_motoEnable.Checked)
            {
                if (processCommonMarkDebug(m_workMode, outPath))   //调试打标
                {
                    DownLoadUdmAndRun(outPath);
                }
            }
            else
            {
                // With linkage on and MulAxisDebugEnable off, both homing bits 0x4 and 0x8 must be
                // set, the same 0xC mask that timer_MoveZero_Tick waits for. A read of 0x8 gives
                // 0x8 & 0xC = 0x8, so marking is refused.
                if (!GlobalManager.HM_GlobalData.MulAxisDebugEnable)
                {
                    int globalFlag = 0;
                    m_clsDeviceManager.HM_RegRead_AsInt(2086797320u, 0, ref globalFlag);
                    if ((globalFlag & 0xC) != 0xC)
                    {
                        MessageBox.Show("平台回零未完成");
                        return;
                    }
                }
                // processCommonMarkMode returns false when refreshBoundary finds no markable
                // points, and then no download is started.
                if (processCommonMarkMode(m_workMode, outPath))    //打标
                {
                    DownLoadUdmAndRun(outPath);
                }
            }

            // This register write runs after the download has been requested, also when generation
            // returned false, and is skipped by every early return above.
            m_clsDeviceManager.HM_RegWrite_AsString(534841460u, 6, "500.0");
        }

        /// <summary>
        /// 调式打标参数
        /// </summary>
        /// <param name="nMode"></param>
        /// <param name="binfileStr"></param>
        /// <returns></returns>
        private bool processCommonMarkDebug(int nMode, string binfileStr)
        {
            // Builds one self-contained packet for marking without platform linkage: header and
            // default parameters, flight disabled on the document side, the multi-axis parameter
            // block with the linkage checkbox state, then the document's data, a final jump to 0,0
            // and the end of the main block. Any old file is deleted first, and the method reports
            // success on every path that returns.
            if (File.Exists(binfileStr))
            {
                File.Delete(binfileStr);
            }
            LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM = new LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator(binfileStr);
            theUDM.Gen_Main();
            m_CurrectMarkDoc.UDMGenBin_DefaultParameter(m_workMode, m_CurrectMarkDoc.MarkType(), ref theUDM);
            m_CurrectMarkDoc.UnEnableFlyMark(ref theUDM);

            // The numeric boxes hold micrometres; dividing by 1000 gives millimetres, so 2 becomes
            // 0.002 before UDMGenBin_FlyMarkParameter_MulAxis turns it into fixed point.
            double mulAxiSprecisionX = numeric_scaleX.TextBoxValue / 1000;
            double mulAxiSprecisionY = numeric_scaleY.TextBoxValue / 1000;
            UDMGenBin_FlyMarkParameter_MulAxis(ref theUDM,mulAxiSprecisionX,mulAxiSprecisionY, (int)numeric_DelayCompensate.TextBoxValue, (int)numeric_MmTopluse.TextBoxValue,checkBox_motoEnable.Checked);
            theUDM.Gen_StartFly_IxvaRia(0x0);

            // Before the document data, 0 is written at 1872 and 1632, the same pair that creatUdm
            // writes before each cell's polylines.
            theUDM.Gen_Irmove(534839296u, 128);
            theUDM.Gen_Immove(0x0u, 1872);
            theUDM.Gen_Immove(0x0u, 1632);

            int iDebugTimesNum = m_CurrectMarkDoc.writeMultiAxisDataBin(ref theUDM, checkBox_Select.Checked);

            theUDM.Gen_Jump(0.0f, 0.0f, 0.0f);
            theUDM.End_Main();
            theUDM.SaveToFile(binfileStr);
            return true;
        }

        /// <summary>
        /// 打标参数
        /// </summary>
        /// <param name="nMode"></param>
        /// <param name="binfileStr"></param>
        /// <returns></returns>
        private bool processCommonMarkMode(int nMode, string binfileStr)
        {
            // Builds one packet for linked platform marking. Packet 0 gets the full header:
            // default parameters, the multi-axis block, platform speeds, scales, acceleration,
            // axis order, direction bits, pass count, half-cell offset and the jump from 0,0 to
            // the centre of the first cell. Later packets contain only the cell data from
            // creatUdm, followed either by a link to the next packet or by the closing writes.
            if (File.Exists(binfileStr))
            {
                File.Delete(binfileStr);
            }
            LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM = new LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator(binfileStr);
            if (m_nCreateMarkPackerCount == 0)
            {
                theUDM.Gen_Main();
                m_CurrectMarkDoc.UDMGenBin_DefaultParameter(m_workMode, m_CurrectMarkDoc.MarkType(), ref theUDM);
                m_CurrectMarkDoc.UnEnableFlyMark(ref theUDM);

                double mulAxiSprecisionX = numeric_scaleX.TextBoxValue / 1000;
                double mulAxiSprecisionY = numeric_scaleY.TextBoxValue / 1000;
                UDMGenBin_FlyMarkParameter_MulAxis(ref theUDM, mulAxiSprecisionX, mulAxiSprecisionY, (int)numeric_DelayCompensate.TextBoxValue, (int)numeric_MmTopluse.TextBoxValue,checkBox_motoEnable.Checked);
                theUDM.Gen_Irmove(534839296u, 128);
                theUDM.Gen_Immove(0x01u, 1916);
                // Speeds and acceleration are cast from float to uint, so any fraction is dropped.
                // The scales at 2176 and 2180 are written as fp32 in micrometres, unlike the
                // fixed-point millimetre copies in the parameter block.
                theUDM.Gen_Immove((uint)numeric_AxisJumpV.TextBoxValue, 2128);
                theUDM.Gen_Immove((uint)numeric_AxisFlyMarkV.TextBoxValue, 1648);
                theUDM.Gen_Immove((uint)numeric_AxisFlyJumpV.TextBoxValue, 1656);
                theUDM.Gen_Immovefp32(numeric_scaleX.TextBoxValue, 2176);
                theUDM.Gen_Immovefp32(numeric_scaleY.TextBoxValue, 2180);
          
                theUDM.Gen_Immove((uint)numeric_ChangeLineSpeed.TextBoxValue, 1660);
                theUDM.Gen_Immove((uint)numeric_Acceleration.TextBoxValue, 2132);
                // Axis order is 1 when X-first is checked and 2 otherwise; the same choice steers
                // sortMul_New_X or sortMul_New_Y, nextAxisPos and the cell start positions in
                // creatUdm.
                if (checkBox_XFirst.Checked)  //X轴优先
                {
                    theUDM.Gen_Immove(0x01u, 1668); 
                }
                else
                {
                    theUDM.Gen_Immove(0x02u, 1668);
                }
                // Reverse flags are packed with X in bit 0 and Y in bit 1, giving 0 to 3; X
                // reversed and Y not gives 1. They come from FourAxis, which the checkbox handlers
                // keep in step with the panel.
                UInt32 axisFlayDirection = 0;
                axisFlayDirection = (UInt32)(GlobalManager.FlyMarkData.FourAxis.XDirectionReverse + (GlobalManager.FlyMarkData.FourAxis.YDirectionReverse << 1));
                theUDM.Gen_Immove(axisFlayDirection, 1840);      //平台反向
                // numeric_Recycle is written here as the pass count; calMarkTime multiplies its
                // estimate by the same value.
                theUDM.Gen_Immove((uint)numeric_Recycle.TextBoxValue, 2172);
                // Half a cell is written as fp32; a region of 20 gives 10.
                theUDM.Gen_Immovefp32(regionX * 0.5f, 2064);                      //标刻区域X轴中心点偏移量
                theUDM.Gen_Immove(0x1u, 1872);                     //回零，平台整体飞行跳转到起始点
                // refreshBoundary must run before creatUdm, because gridMove shifts points by the
                // xMin and yMin fields it sets. With no markable points the method returns false
                // here, after the old file has already been deleted.
                bool valid = refreshBoundary();
                if (!valid)
                {
                    return false;
                }
                // The first point must stay at 0,0. The second is the centre of the first cell:
                // xMin 5, yMin 3 and region 20 give 15,13.
                List<PointF> jumpPoints = new List<PointF>();
                jumpPoints.Add(new PointF(0.0f, 0.0f));            //此处不可改变
                jumpPoints.Add(new PointF(xMin + regionX * 0.5f, yMin + regionY * 0.5f));
                theUDM.Gen_Polyline2D(jumpPoints);                 //平台整体飞行跳转到起始点

                // With vision 1 the parameter block is written twice, first with both correction
                // bits cleared and then, after the jump to the first cell, with bits 16 and 32
                // set. The start jump and the cell marking therefore run under different control
                // words.
                if (vision == 1)
                {
                    UDMGenBin_FlyMarkParameter_MulAxis_Test(ref theUDM, mulAxiSprecisionX, mulAxiSprecisionY, (int)numeric_DelayCompensate.TextBoxValue, (int)numeric_MmTopluse.TextBoxValue, checkBox_motoEnable.Checked);
                }

                theUDM.Gen_StartFly_IxvaRia(0x0u);
            }
            
            // A return of -1 from creatUdm links this packet to packet m_nCreateMarkPackerCount +
            // 1 and clears udmBuildOver, which makes downLoadOver build the next packet. Any other
            // return writes the closing block and sets udmBuildOver.
            int ret = creatUdm(ref theUDM);
            if (ret == -1)
            {
                m_CurrectMarkDoc.writeNextAddr(ref theUDM, (byte)(m_nCreateMarkPackerCount + 1));
                theUDM.End_Main();
                udmBuildOver = false;
            }
            else
            {
                // The closing block writes 1 at 2348, where the parameter block wrote 0, and 0 at
                // 1916, where the header wrote 1, then jumps to 0,0 and ends the main block.
                theUDM.Gen_Irmove(534839296u, 128);
                theUDM.Gen_Immove(0x01u, 2348);
                theUDM.Gen_Immove(0x0u, 1916);
                theUDM.Gen_Jump(0, 0, 0);
                theUDM.End_Main();
                udmBuildOver = true;
            }

            theUDM.SaveToFile(binfileStr);
            return true;
        }

        /// <summary>
        /// 多轴飞行参数
        /// </summary>
        /// <param name="theUDM"></param>
        /// <param name="mulAxiSprecisionX"></param>
        /// <param name="mulAxiSprecisionY"></param>
        /// <param name="delayCompensate"></param>
        /// <param name="mmTopulses"></param>
        /// <param name="motoEnable"></param>
        /// <returns></returns>
        public int UDMGenBin_FlyMarkParameter_MulAxis(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM, double mulAxiSprecisionX, double mulAxiSprecisionY, int delayCompensate, int mmTopulses, Boolean motoEnable)
        {
            // Writes the delay compensation at 0 and the X and Y scales at 4 and 104 as unsigned
            // fixed point with 2^30 as one and round-half-up. 0.002 mm gives 0.002 × 1073741824 +
            // 0.5 = 2147484.148, stored as 2147484.
            theUDM.Gen_Irmove(2086666240u, 128);
            theUDM.Gen_Immove((uint)delayCompensate, 0);

            double fixedPointValue = mulAxiSprecisionX * 1024 * 1024 * 1024 + 0.5;                     //transform from float to int
            theUDM.Gen_Immove((uint)fixedPointValue, 4);

            fixedPointValue = mulAxiSprecisionY * 1024 * 1024 * 1024 + 0.5;
            theUDM.Gen_Immove((uint)fixedPointValue, 104);
           
            // Loads 3 with Gen_Irmove and passes it to 108 with Gen_Rmmove, waits 100, then does
            // the same with 0, so 108 ends at 0 after holding 3 for the wait.
            theUDM.Gen_Irmove(0x3u, 1);
            theUDM.Gen_Rmmove(1, 108u, 1);
            theUDM.Gen_Waitt(100);
            theUDM.Gen_Irmove(0x0u, 1);
            theUDM.Gen_Rmmove(1, 108u, 1);

            // Command word: X reverse in bit 0, Y reverse in bit 1, X feedback in bit 2, Y
            // feedback in bit 3 and PlusMode from bit 4. With X and Y reversed and only Y feedback
            // on, it is 1 + 2 + 0 + 8 = 11. The parts are added rather than ORed, so each flag
            // must be 0 or 1, as the checkbox handlers store them.
            UInt32 XAxisFlayDirection = (UInt32)GlobalManager.FlyMarkData.FourAxis.XDirectionReverse;
            UInt32 YAxisFlayDirection = (UInt32)(GlobalManager.FlyMarkData.FourAxis.YDirectionReverse << 1);
            UInt32 XAxisFeedBackControl = (UInt32)(GlobalManager.FlyMarkData.FourAxis.XFeedBackEnable << 2);
            UInt32 YAxisFeedBackControl = (UInt32)(GlobalManager.FlyMarkData.FourAxis.YFeedBackEnable << 3);
            UInt32 MarkDirectionControl = (UInt32)(GlobalManager.FlyMarkData.FourAxis.PlusMode << 4);
            UInt32 commandValue = XAxisFlayDirection + YAxisFlayDirection +XAxisFeedBackControl + YAxisFeedBackControl + MarkDirectionControl;
            theUDM.Gen_Irmove(commandValue, 1);//正反向，调转、钝化控制、标刻方向
            theUDM.Gen_Rmmove(1, 8u, 1);
       
            // Control word: m_nFlyMarkMode plus the fixed 0x2, fly direction shifted by 2,
            // coordinate flag shifted by 3, and the X-first and Y-first radio states at bits 4 and
            // 5. With vision 1 those two are forced to 0 here. Mode 1, direction 0, flag 0 and
            // X-first checked give 1 + 2 + 16 = 19 with vision 0 and 3 with vision 1.
            UInt32 flyMarkModeValue = (UInt32)GlobalManager.FlyMarkData.m_nFlyMarkMode;               // 1--静态打标/启用  2--飞行打标模式
            UInt32 flyBitParameter = 0x2;       // bit2=1--飞行打标模式
            UInt32 XAxisMarDirectionControl = (UInt32)(GlobalManager.FlyMarkData.m_nFlyMarkDirec << 2);         // bit3=X方向飞行标刻控制
            UInt32 axisCoordinateControl = (UInt32)(GlobalManager.FlyMarkData.m_nCoordinateReserve << 3);       // bit4=坐标同步
            UInt32 XAxisCorrectionCoefficient = (UInt32)((checkBox_XFirst.Checked?1:0) << 4);
            UInt32 YAxisCorrectionCoefficient = (UInt32)((checkBox_YFirst.Checked ? 1 : 0) << 5);
            if (vision == 1)
            {
                XAxisCorrectionCoefficient = 0;
                YAxisCorrectionCoefficient = 0;
            }
            UInt32 controlParameterValue = flyMarkModeValue + flyBitParameter + XAxisMarDirectionControl + axisCoordinateControl + XAxisCorrectionCoefficient + YAxisCorrectionCoefficient;
            theUDM.Gen_Irmove(controlParameterValue, 1);                      // 控制字
            theUDM.Gen_Rmmove(1, 110u, 1);

            // mmToPulse goes to 2072 and the linkage flag, 1 or 0, to 1864, after 0 is written at
            // 2348.
            theUDM.Gen_Irmove(534839296u, 128);
            theUDM.Gen_Immove(0x0u, 2348);
            theUDM.Gen_Immove((UInt32)mmTopulses, 2072);
            if (motoEnable)
            {
                theUDM.Gen_Immove(0x1u, 1864);
            }
            else
            {
                theUDM.Gen_Immove(0x0u, 1864);
            }
            return 0;
        }
        /// <summary>
        /// 提速
        /// </summary>
        /// <param name="theUDM"></param>
        /// <param name="mulAxiSprecisionX"></param>
        /// <param name="mulAxiSprecisionY"></param>
        /// <param name="delayCompensate"></param>
        /// <param name="mmTopulses"></param>
        /// <param name="motoEnable"></param>
        /// <returns></returns>
        private int UDMGenBin_FlyMarkParameter_MulAxis_Test(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM, double mulAxiSprecisionX, double mulAxiSprecisionY, int delayCompensate, int mmTopulses, Boolean motoEnable)
        {
            // Same block as UDMGenBin_FlyMarkParameter_MulAxis except for the correction bits.
            // processCommonMarkMode calls it only when vision is 1, so both bits are always forced
            // on (16 and 32) and the radio state is not used; mode 1 with direction and flag 0
            // gives 1 + 2 + 16 + 32 = 51.
            theUDM.Gen_Irmove(2086666240u, 128);
            theUDM.Gen_Immove((uint)delayCompensate, 0);

            double fixedPointValue = mulAxiSprecisionX * 1024 * 1024 * 1024 + 0.5;                     //transform from float to int
            theUDM.Gen_Immove((uint)fixedPointValue, 4);

            fixedPointValue = mulAxiSprecisionY * 1024 * 1024 * 1024 + 0.5;
            theUDM.Gen_Immove((uint)fixedPointValue, 104);

            theUDM.Gen_Irmove(0x3u, 1);
            theUDM.Gen_Rmmove(1, 108u, 1);
            theUDM.Gen_Waitt(100);
            theUDM.Gen_Irmove(0x0u, 1);
            theUDM.Gen_Rmmove(1, 108u, 1);

            UInt32 XAxisFlayDirection = (UInt32)GlobalManager.FlyMarkData.FourAxis.XDirectionReverse;
            UInt32 YAxisFlayDirection = (UInt32)(GlobalManager.FlyMarkData.FourAxis.YDirectionReverse << 1);
            UInt32 XAxisFeedBackControl = (UInt32)(GlobalManager.FlyMarkData.FourAxis.XFeedBackEnable << 2);
            UInt32 YAxisFeedBackControl = (UInt32)(GlobalManager.FlyMarkData.FourAxis.YFeedBackEnable << 3);
            UInt32 MarkDirectionControl = (UInt32)(GlobalManager.FlyMarkData.FourAxis.PlusMode << 4);
            UInt32 commandValue = XAxisFlayDirection + YAxisFlayDirection + XAxisFeedBackControl + YAxisFeedBackControl + MarkDirectionControl;

            theUDM.Gen_Irmove(commandValue, 1);                          // 正反转
            theUDM.Gen_Rmmove(1, 8u, 1);

            UInt32 flyMarkModeValue = (UInt32)GlobalManager.FlyMarkData.m_nFlyMarkMode;                    // 1--静态打标/启用  2--飞行打标模式
            UInt32 flyBitParameter = 0x2;       // bit2=1--飞行打标模式
            UInt32 XAxisMarDirectionControl = (UInt32)(GlobalManager.FlyMarkData.m_nFlyMarkDirec << 2);         // bit3=X方向飞行标刻控制
            UInt32 axisCoordinateControl = (UInt32)(GlobalManager.FlyMarkData.m_nCoordinateReserve << 3);       // bit4=坐标同步
            UInt32 XAxisCorrectionCoefficient = (UInt32)((checkBox_XFirst.Checked ? 1 : 0) << 4);
            UInt32 YAxisCorrectionCoefficient = (UInt32)((checkBox_YFirst.Checked ? 1 : 0) << 5);
            if (vision == 1)
            {
                XAxisCorrectionCoefficient = 16;
                YAxisCorrectionCoefficient = 32;
            }
            UInt32 controlParameterValue = flyMarkModeValue + flyBitParameter + XAxisMarDirectionControl + axisCoordinateControl + XAxisCorrectionCoefficient + YAxisCorrectionCoefficient;
            theUDM.Gen_Irmove(controlParameterValue, 1);                      // 控制字 
            theUDM.Gen_Rmmove(1, 110u, 1);

            theUDM.Gen_Irmove(534839296u, 128);
            theUDM.Gen_Immove(0x0u, 2348);
            theUDM.Gen_Immove((UInt32)mmTopulses, 2072);
           
            if (motoEnable)
            {
                theUDM.Gen_Immove(0x1u, 1864);     // 伺服平台联动控制
            }
            else
            {
                theUDM.Gen_Immove(0x0u, 1864);
            }
            return 0;
        }

        private void openOrCloseFly(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM,int type)
        {
            theUDM.Gen_Irmove(2086666240u, 128);
            
            UInt32 flyMarkModeValue = (UInt32)GlobalManager.FlyMarkData.m_nFlyMarkMode;               // 1--静态打标/启用  2--飞行打标模式
            UInt32 flyBitParameter = 0x2;       // bit2=1--飞行打标模式
            UInt32 XAxisMarDirectionControl = (UInt32)(GlobalManager.FlyMarkData.m_nFlyMarkDirec << 2);   // bit3=X方向飞行标刻控制
            UInt32 axisCoordinateControl = (UInt32)(GlobalManager.FlyMarkData.m_nCoordinateReserve << 3);  // bit4=坐标同步
            UInt32 XAxisCorrectionCoefficient = (UInt32)(type << 4);
            UInt32 YAxisCorrectionCoefficient = (UInt32)(type << 5);
            UInt32 controlParameterValue = flyMarkModeValue + flyBitParameter + XAxisMarDirectionControl + axisCoordinateControl  + XAxisCorrectionCoefficient + YAxisCorrectionCoefficient;
            theUDM.Gen_Irmove(controlParameterValue, 1);                      // 控制字 
            theUDM.Gen_Rmmove(1, 110u, 1);
            theUDM.Gen_Irmove(534839296u, 128);
        }
       
        private void ContinueMark()
        {
            // Runs on the worker thread that downLoadOver starts. It advances both packet counters
            // before building, so processCommonMarkMode skips the header, and writes udm1.bin
            // rather than udm.bin. The download is marshalled back to the UI thread with Invoke,
            // which holds the worker until it has run.
            m_nCreateMarkPackerCount++;
            GlobalManager.UDM_BinSet.UDM_PacketIndex++;
            string outPath = AppDomain.CurrentDomain.BaseDirectory + "udm1.bin";
            processCommonMarkMode(m_workMode, outPath);

            int nResult = -1;
            this.Invoke(new EventHandler((object a, EventArgs c) =>
            {
                nResult = DownLoadUdmAndRun(outPath);
                Console.WriteLine("Next DownLoad!");
            }));
        }
        /// <summary>
        /// Bounds of the markable points, set by refreshBoundary and again by cutPartGrid. gridMove
        /// subtracts xMin and yMin, and the first jump in processCommonMarkMode is placed relative
        /// to them; the sort methods use locals of the same names and leave these fields unchanged.
        /// </summary>
        float xMin = float.MaxValue;
        float xMax = float.MinValue;
        float yMin = float.MaxValue;
        float yMax = float.MinValue;

        /// <summary>
        /// Galvo positions emitted by nextGlavoPosition during the latest creatUdm; a fresh list is
        /// made at the start of each creatUdm.
        /// </summary>
        List<PointF> glavoPositionList = new List<PointF>();

        /// <summary>
        /// Cell size in document units, always the same in X and Y; set from numeric_Region in the
        /// constructor and on every text change.
        /// </summary>
        private float regionX = 0.0f;
        private float regionY = 0.0f;

        /// <summary>
        /// 计算边界值
        /// </summary>
        /// <returns></returns>
        private bool refreshBoundary()
        {
            // Collects the points of every shape enabled for marking, only the selected ones when
            // checkBox_Select is on, calling jumpNumForText on text shapes first. It then sets the
            // four bound fields from those points; with no points it returns false and leaves the
            // fields as they were.
            bool bSelect = checkBox_Select.Checked;
            List<Lorderia.Framework.Shapes.LorderiaLayer> layerCollect = this.m_CurrectMarkDoc.m_core.GetEntityDocument().GetObjectList(LORDERIA.ObjectLibrary.EN_ListType.LAYER);
            byte PacketIndex = GlobalManager.UDM_BinSet.UDM_PacketIndex;
            List<PointF> pointList = new List<PointF>();

            foreach (var layer in (layerCollect))
            {
                foreach (var shape in (layer.ShapeList))
                {
                    if (!shape.EnableMarking) continue;
                    if (bSelect && !shape.bSelect) continue;
                    if (shape.ShapeType == Lorderia.Framework.Shapes.LorderiaShapeType.Text)
                    {
                        this.m_CurrectMarkDoc.jumpNumForText(shape);
                    }
                    pointList.AddRange(shape.Get2DdataTo3DModel());
                }
            }

            if (pointList.Count == 0)
            {
                return false;
            }

            xMin = float.MaxValue;
            xMax = float.MinValue;
            yMin = float.MaxValue;
            yMax = float.MinValue;

            foreach (var pt in pointList)
            {
                xMin = Math.Min(xMin, pt.X);
                xMax = Math.Max(xMax, pt.X);
                yMin = Math.Min(yMin, pt.Y);
                yMax = Math.Max(yMax, pt.Y);
            }
           
            return true;
        }

        /// <summary>
        /// UDM文件生成
        /// </summary>
        /// <param name="theUDM"></param>
        /// <returns></returns>
        private int creatUdm(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            // Writes the marking body of one packet: the layer's mark parameters, a recycle block
            // opened with the layer repeat count, and the same point set as refreshBoundary
            // grouped into cells. Each cell is written with its time estimate, platform target and
            // galvo position after gridMove shifts it. Gen_RecycleTail closes the block with the
            // address Gen_RecycleHead returned, and the method returns 0.
            glavoPositionList = new List<PointF>();
            bool bSelect = checkBox_Select.Checked;
            List<Lorderia.Framework.Shapes.LorderiaLayer> layerCollect = this.m_CurrectMarkDoc.m_core.GetEntityDocument().GetObjectList(LORDERIA.ObjectLibrary.EN_ListType.LAYER);
            this.m_CurrectMarkDoc.m_core.GetCurrentLayer().UDMGenMarkParaBin(ref theUDM, ref this.m_CurrectMarkDoc.m_CurrentMarkParameterStruct);

            UInt32 waitF = (UInt32)(this.m_CurrectMarkDoc.m_core.GetCurrentLayer().MarkParameters.m_LaserPropritesStruct.m_repeatCount);
            // markAddr from the head must reach Gen_RecycleTail at the end, together with the
            // packet index read just below, so the two calls bracket every cell written in
            // between.
            UInt32 markAddr = (UInt32)theUDM.Gen_RecycleHead(waitF, 10);//reCycleMarkCalc
            byte PacketIndex = GlobalManager.UDM_BinSet.UDM_PacketIndex;
            List<PointF> pointList = new List<PointF>();

            foreach (var layer in (layerCollect))
            {
                foreach (var shape in (layer.ShapeList))
                {
                    if (!shape.EnableMarking) continue;
                    if (bSelect && !shape.bSelect) continue;
                    if (shape.ShapeType == Lorderia.Framework.Shapes.LorderiaShapeType.Text)
                    {
                        this.m_CurrectMarkDoc.jumpNumForText(shape);
                    }
                    pointList.AddRange(shape.Get2DdataTo3DModel());
                }
            }
            //1,网格分并且排序
            List<List<List<MulLines>>> mulGrid = new List<List<List<MulLines>>>();     //   X->Y

            // With cutting, segments are clipped at cell borders and sortGrid snake-orders the
            // cells. Without it, polylines are rebuilt from the segments and placed whole in the
            // cell that holds their lower-left corner. Either way mulGrid[i] is one row (X-first)
            // or one column (Y-first) in marking order.
            if (checkBox_Cut.Checked)
            {
                List<List<List<PointF>>> grid = cutPartGrid(pointList);    //一维分割   
                mulGrid = sortGrid(grid);                                  //sort grid
            }
            else
            {
                List<MulLines> mulPolyline = lineToPolyline(pointList);  //一笔画
                if (checkBox_XFirst.Checked)           //X轴优先
                {
                    mulGrid = sortMul_New_X(mulPolyline);
                }
                else
                {
                    mulGrid = sortMul_New_Y(mulPolyline);
                }
            }
            // gridMove changes the points in place, so every cell written below already carries
            // the shifted coordinates.
            gridMove(ref mulGrid);

            //2处理片区头部坐标信息
            for (int i = 0; i < mulGrid.Count; i++)
            {
                // Between rows or columns, 1 is written at 1872, followed by a two-point polyline.
                // With vision 0 it runs from 0,0 to one region step; with vision 1 and X-first it
                // runs from step i-1 to step i, so i = 2 with region 20 gives 0,20 to 0,40.
                if (i > 0)
                {
                    theUDM.Gen_Irmove(534839296u, 128);
                    theUDM.Gen_Immove(0x1u, 1872);   // 回零
                    List<PointF> jumpPoints = new List<PointF>();
                    jumpPoints.Add(new PointF(0.0f, 0.0f));
                    if (checkBox_XFirst.Checked)
                    {
                        if (vision == 0)
                        jumpPoints.Add(new PointF(0.0f, regionY));
                        else
                        {
                            jumpPoints.Clear();
                            jumpPoints.Add(new PointF(0.0f, regionY * (i-1)));
                            jumpPoints.Add(new PointF(0.0f, regionY * (i)));
                        }
                    }
                    else
                    {
                        if (vision == 0)
                        jumpPoints.Add(new PointF(regionX, 0.0f));
                        else
                        {
                            jumpPoints.Clear();
                            jumpPoints.Add(new PointF(regionY*(i-1), 0.0f));
                            jumpPoints.Add(new PointF(regionY * (i), 0.0f));
                        }
                    }
                    theUDM.Gen_Polyline2D(jumpPoints);
                }
                List<List<MulLines>> cube = mulGrid[i];                 //获取一维分割
                for (int j = 0; j < cube.Count; j++)                          //转到 y方向每个分割
                {
                    // The estimated time of the cell is written as fp32 before anything else of
                    // the cell.
                    float markTime = calMarkTime(cube[j], m_CurrectMarkDoc.m_CurrentMarkParameterStruct);//获取大概的标刻时间   
                    theUDM.Gen_Irmove(534839296u, 128);
                    theUDM.Gen_Immovefp32(markTime, 1692);

                    // Only the first cell of each row gets the direction (1 on even rows, 2 on odd
                    // rows, matching the snake order), 0 at 1680 and the platform start position.
                    if (j == 0)
                    {
                        if (i % 2 == 0)  //    正
                        {
                            theUDM.Gen_Immove(0x01u, 2080);
                        }
                        else
                        {
                            theUDM.Gen_Immove(0x2u, 2080);
                        }
                        theUDM.Gen_Immove(0x0u, 1680);
                        float axisXPositionStart;
                        float axisYPositionStart;
                        // With X-first, even rows start at X = cell count × region and odd rows at
                        // X = 0, with Y = row × region; 3 cells and region 20 give 60,0 for row 0
                        // and 0,20 for row 1. Y-first swaps the roles of X and Y.
                        if (checkBox_XFirst.Checked)            //X轴优先
                        {
                            if (i % 2 == 0)
                            {
                                axisXPositionStart = mulGrid[i].Count * regionX;
                                axisYPositionStart = i * regionY;
                            }
                            else
                            {
                                axisXPositionStart = 0;
                                axisYPositionStart = i*regionY;
                            }
                        }
                        else
                        {
                            if (i % 2 == 0)
                            {
                                axisXPositionStart = i*regionX;
                                axisYPositionStart = mulGrid[i].Count * regionY;
                            }
                            else
                            {
                                axisXPositionStart = i * regionX;
                                axisYPositionStart = 0;
                            }
                        }
                        theUDM.Gen_Immovefp32(axisXPositionStart, 1832);
                        theUDM.Gen_Immovefp32(axisYPositionStart, 1836);
                    }

                    List<MulLines> mulLineList = cube[j];
                    // A cell with no polylines still gets the surrounding writes but no polyline
                    // data; empty point lists are skipped one by one.
                    if (mulLineList != null && mulLineList.Count > 0)
                    {
                        theUDM.Gen_Irmove(534839296u, 128);
                        theUDM.Gen_Immove(0x0u, 1872);
                        theUDM.Gen_Immove(0x0u, 1632);
                        foreach (var pLine in mulLineList)
                        {
                            if (pLine != null && pLine.PointList.Count > 0)
                            {
                                theUDM.Gen_Polyline2D(pLine.PointList);
                            }
                        }
                    }
                    // Fires while writing the second-to-last cell of a row, j = 1 in a row of 3
                    // cells. A row with a single cell never reaches it.
                    if (j == cube.Count - 2)
                    {
                        //闭光
                        theUDM.Gen_Irmove(534839296u, 128);
                        theUDM.Gen_Immove(0x1u, 1680);
                    }
                    // After each cell, the next platform target from nextAxisPos is written as
                    // fp32 X and Y, and nextGlavoPosition adds a galvo point for the same next
                    // cell.
                    theUDM.Gen_Irmove(534839296u, 128);
                    theUDM.Gen_Immove(0x0u, 1872);
                    theUDM.Gen_Immove(0x01u, 1632);
                    PointF AxisPos = nextAxisPos(mulGrid, i, j);
                    theUDM.Gen_Immovefp32(AxisPos.X, 1672);
                    theUDM.Gen_Immovefp32(AxisPos.Y, 1676);
                    nextGlavoPosition(mulGrid, i, j, ref theUDM);
                }
            }
            theUDM.Gen_RecycleTail(10, markAddr, PacketIndex);
            writeExcel();
    
            return 0;
        }

        /// <summary>
        /// 计算标刻时间
        /// </summary>
        /// <param name="cube"></param>
        /// <param name="para"></param>
        /// <returns></returns>
        float calMarkTime(List<MulLines> cube, GlobalManager.DefaultMarkParemeterStruct para)
        {

            // Adds the length of every polyline segment divided by the mark speed and every gap
            // between consecutive polylines divided by the jump speed, then multiplies by the pass
            // count. A polyline from 0,0 to 3,4 (length 5) at mark speed 100 gives 0.05. A next
            // polyline starting at 3,8 adds 4 / 200 = 0.02. With 3 passes the result is 0.21.
            int markSpeed = para.m_LaserPropritesStruct.m_markSpeed;
            int jumpSpeed = para.m_LaserPropritesStruct.m_jumpSpeed;
            float time = 0.0f;

            for (int i = 0; i < cube.Count; i++)
            {
                for (int j = 0; j < cube[i].PointList.Count - 1; j++)
                {
                    double distanceX = cube[i].PointList[j].X - cube[i].PointList[j + 1].X;
                    double distanceY = cube[i].PointList[j].Y - cube[i].PointList[j + 1].Y;
                    double distance = Math.Sqrt(distanceX * distanceX + distanceY * distanceY);
                    time += (float)((distance) / (markSpeed));
                }
            }

            if (cube.Count > 1)
            {
                for (int i = 1; i < cube.Count; i++)
                {
                    int count = cube[i - 1].PointList.Count - 1;
                    double distanceX = cube[i].PointList[0].X - cube[i - 1].PointList[count].X;
                    double distanceY = cube[i].PointList[0].Y - cube[i - 1].PointList[count].Y;
                    double distance = Math.Sqrt(distanceX * distanceX + distanceY * distanceY);
                    time += (float)((distance) / (jumpSpeed));
                }

            }
            time = (int)(numeric_Recycle.TextBoxValue) * time;
            return time;
        }

        /// <summary>
        /// 计算下一个平台位置
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="iStart"></param>
        /// <param name="jStart"></param>
        /// <returns></returns>
        PointF nextAxisPos(List<List<List<MulLines>>> grid, int iStart, int jStart)
        {
            // Returns the platform position of the cell after cell j of row i in snake order. Even
            // rows are indexed from the left and odd rows from the right (j maps to count - 1 -
            // j). At the end of a row the next row is taken with the column index unchanged, and
            // the last cell of the last row returns its own position. X-first puts the column on X
            // and the row on Y; Y-first swaps them.
            PointF pos = new PointF();
            pos.X = 0;
            pos.Y = 0;

            int cur;
            if (checkBox_XFirst.Checked)                                              //X轴优先
            {
                cur = jStart;
                // X-first, 2 rows of 3 cells, region 20: (0,0) gives 20,0; (0,2) moves to row 1 at
                // index 2, giving 40,20; (1,0) maps to index 2 and steps to 1, giving 20,20; (1,2)
                // is the last cell and stays at 0,20.
                if (iStart % 2 == 1)
                {
                    cur = grid[iStart].Count - 1 - jStart;
                    if (cur == 0)
                    {
                        if (iStart == (grid.Count - 1))
                        {

                        }
                        else
                        {
                            ++iStart;
                        }
                    }
                    else
                    {
                        --cur;

                    }
                }
                else
                {
                    if (cur == (grid[iStart].Count - 1))
                    {
                        if (iStart == (grid.Count - 1))
                        {


                        }
                        else
                        {
                            ++iStart;
                        }
                    }
                    else
                    {
                        ++cur;

                    }
                }
                pos.X += (cur) * regionX;
                pos.Y += (iStart )* regionY;
            }
            else
            {
                cur = jStart;
                if (iStart % 2 == 1)
                {
                    cur = grid[iStart].Count - 1 - jStart;
                    if (cur == 0)
                    {
                        if (iStart == (grid.Count - 1))
                        {

                        }
                        else
                        {
                            ++iStart;
                        }
                    }
                    else
                    {
                        --cur;

                    }
                }
                else
                {
                    if (cur == (grid[iStart].Count - 1))
                    {
                        if (iStart == (grid.Count - 1))
                        {


                        }
                        else
                        {
                            ++iStart;
                        }
                    }
                    else
                    {
                        ++cur;

                    }
                }
                pos.X += (iStart) * regionX;
                pos.Y += (cur) * regionY;
            }

            return pos;
        }

        private void nextGlavoPosition(List<List<List<MulLines>>> grid, int iStart, int jStart, ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            // Uses nextAxisPosIndex to find the next cell's row and column, then emits a polyline
            // of two identical points, so only a position is written, and records it in
            // glavoPositionList. With vision 0 it is x = -region/2 + region × column and y =
            // -region/2, with the column moved to y for Y-first; region 20 and column 1 give
            // 10,-10.
            if (vision == 0)
            {
                nextAxisPosIndex(grid, ref iStart, ref jStart);
                float x1 = -regionX / 2 + regionX  * jStart;
                float y1 = -regionY / 2;
               
                if (checkBox_YFirst.Checked)
                {
                    x1 = -regionX / 2;
                    y1 = -regionY / 2 + regionY  * jStart;
                }

                List<PointF> pointPolyline = new List<PointF>();
                pointPolyline.Add(new PointF(x1, y1));
                pointPolyline.Add(new PointF(x1, y1));
                theUDM.Gen_Polyline2D(pointPolyline);
                glavoPositionList.Add(new PointF(x1, y1));
            }
            else if (vision == 1)
            {
                // With vision 1 the position is the next cell's corner, column × region and row ×
                // region; X-first, next cell in row 1 at column 2 with region 20 gives 40,20.
                nextAxisPosIndex(grid, ref iStart, ref jStart);
                float x1 = regionX * jStart;
                float y1 = regionY * iStart;
                if (checkBox_YFirst.Checked)
                {
                    x1 = regionX * iStart;
                    y1 = regionY * jStart;
                }
                List<PointF> pointPolyline = new List<PointF>();
                pointPolyline.Add(new PointF(x1, y1));
                pointPolyline.Add(new PointF(x1, y1));
                theUDM.Gen_Polyline2D(pointPolyline);
                glavoPositionList.Add(new PointF(x1, y1));
            }
        }

        private void writeExcel()
        {
        }

        /// <summary>
        /// Same stepping as nextAxisPos, but hands back the next row in iStart and the next column
        /// index in jStart through the ref parameters.
        /// </summary>
        private void nextAxisPosIndex(List<List<List<MulLines>>> grid, ref int iStart,ref int jStart)
        {
            PointF pos = new PointF();
            pos.X = 0;
            pos.Y = 0;

            int cur;
            if (checkBox_XFirst.Checked)                             //X轴优先
            {
                cur = jStart;
                if (iStart % 2 == 1)
                {
                    cur = grid[iStart].Count - 1 - jStart;
                    if (cur == 0)
                    {
                        if (iStart == (grid.Count - 1))
                        {

                        }
                        else
                        {
                            ++iStart;
                        }
                    }
                    else
                    {
                        --cur;

                    }
                }
                else
                {
                    if (cur == (grid[iStart].Count - 1))
                    {
                        if (iStart == (grid.Count - 1))
                        {


                        }
                        else
                        {
                            ++iStart;
                        }
                    }
                    else
                    {
                        ++cur;

                    }
                }
                pos.X += (cur) * regionX;
                pos.Y += (iStart) * regionY;
                jStart = cur;
            }
            else
            {
                cur = jStart;
                if (iStart % 2 == 1)
                {
                    cur = grid[iStart].Count - 1 - jStart;
                    if (cur == 0)
                    {
                        if (iStart == (grid.Count - 1))
                        {

                        }
                        else
                        {
                            ++iStart;
                        }
                    }
                    else
                    {
                        --cur;

                    }
                }
                else
                {
                    if (cur == (grid[iStart].Count - 1))
                    {
                        if (iStart == (grid.Count - 1))
                        {


                        }
                        else
                        {
                            ++iStart;
                        }
                    }
                    else
                    {
                        ++cur;

                    }
                }
                pos.X += (iStart) * regionX;
                pos.Y += (cur) * regionY;
                jStart = cur;
            }
        }

        #region 分片后优先级重组
        /// <summary>
        /// 重组
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        private List<List<List<MulLines>>> sortGrid(List<List<List<PointF>>> grid)
        {
            // Turns the column-major grid from cutPartGrid (grid[column][row]) into marking order;
            // grid must not be empty. X-first gives one entry per row i, with column indices
            // increasing on even rows and decreasing on odd rows, each cell sorted by sortMul_X in
            // the same direction. Y-first gives one entry per column, row indices increasing on
            // even columns and decreasing on odd ones, sorted by sortMul_Y.
            List<List<List<MulLines>>> resGrid = new List<List<List<MulLines>>>();
            if (checkBox_XFirst.Checked)               //X轴优先
            {
                int yLen = grid.Count;
                int xLen = grid[0].Count;
                for (int i = 0; i < xLen; i++)
                {
                    List<List<MulLines>> gridLine = new List<List<MulLines>>();
                    for (int j = 0; j < yLen; j++)
                    {
                        int curPartY = j;
                        int curPlusModeY = i % 2;
                        if (curPlusModeY == 1)
                        {
                            curPartY = yLen - j - 1;
                        }
                        // lineToPolyline rejoins the clipped segment pairs of the cell into
                        // polylines before they are sorted.
                        List<MulLines> mulYLine = lineToPolyline(grid[curPartY][i]);
                        sortMul_X(ref mulYLine, curPlusModeY);
                        gridLine.Add(mulYLine);
                    }
                    resGrid.Add(gridLine);
                }
            }
            else
            {
                for (int j = 0; j < grid.Count; j++)
                {
                    List<List<MulLines>> gridLine = new List<List<MulLines>>();
                    for (int i = 0; i < grid[j].Count; i++)
                    {
                        int cur = i;
                        int curPlusMode = j % 2;
                        if (curPlusMode == 1)
                        {
                            cur = grid[j].Count - i - 1;
                        }
                        List<MulLines> mulXLine = lineToPolyline(grid[j][cur]);
                        sortMul_Y(ref mulXLine, curPlusMode);

                        gridLine.Add(mulXLine);
                    }
                    resGrid.Add(gridLine);
                }
            }
            return resGrid;
        }

        /// <summary>
        /// Gives each polyline a reference point and sorts by its X. Direction 0 uses the left edge
        /// and sorts ascending; direction 1 uses the right edge and sorts descending, so polylines
        /// follow the direction the row is travelled. The reference Y is the lower edge and does
        /// not affect the order.
        /// </summary>
        private void sortMul_X(ref List<MulLines> mulLineList, int sortDerec)
        {
            float xMin = float.MaxValue;
            float xMax = float.MinValue;
            float yMin = float.MaxValue;
            float yMax = float.MinValue;
            foreach (var poly in mulLineList)
            {
                xMin = float.MaxValue;
                xMax = float.MinValue;
                yMin = float.MaxValue;
                yMax = float.MinValue;
                foreach (var pt in poly.PointList)
                {
                    xMin = Math.Min(xMin, pt.X);
                    xMax = Math.Max(xMax, pt.X);
                    yMin = Math.Min(yMin, pt.Y);
                    yMax = Math.Max(yMax, pt.Y);
                }
                if (sortDerec == 0)
                {
                    poly.BoundaryPoint = new PointF(xMin, yMin);
                }
                else
                {
                    poly.BoundaryPoint = new PointF(xMax, yMin);
                }
            }
            if (sortDerec == 0)
            {
                mulLineList.Sort((MulLines polyline1, MulLines polyline2) =>
                {
                    return polyline1.BoundaryPoint.X.CompareTo(polyline2.BoundaryPoint.X);
                });
            }
            else
            {
                mulLineList.Sort((MulLines polyline1, MulLines polyline2) =>
                {
                    return polyline2.BoundaryPoint.X.CompareTo(polyline1.BoundaryPoint.X);
                });
            }
        }

        /// <summary>
        /// Same as sortMul_X on the other axis: direction 0 sorts ascending by each polyline's
        /// lowest Y, and direction 1 sorts descending by its highest Y.
        /// </summary>
        private void sortMul_Y(ref List<MulLines> mulLineList, int sortDerec)
        {
            float xMin = float.MaxValue;
            float xMax = float.MinValue;
            float yMin = float.MaxValue;
            float yMax = float.MinValue;

            foreach (var poly in mulLineList)
            {
                xMin = float.MaxValue;
                xMax = float.MinValue;
                yMin = float.MaxValue;
                yMax = float.MinValue;
                foreach (var pt in poly.PointList)
                {
                    xMin = Math.Min(xMin, pt.X);
                    xMax = Math.Max(xMax, pt.X);
                    yMin = Math.Min(yMin, pt.Y);
                    yMax = Math.Max(yMax, pt.Y);
                }
                if (sortDerec == 0)
                {
                    poly.BoundaryPoint = new PointF(xMin, yMin);
                }
                else
                {
                    poly.BoundaryPoint = new PointF(xMin, yMax);
                }
            }

            if (sortDerec == 0)
            {
                mulLineList.Sort((MulLines polyline1, MulLines polyline2) =>
                {
                    return polyline1.BoundaryPoint.Y.CompareTo(polyline2.BoundaryPoint.Y);
                });
            }
            else
            {
                mulLineList.Sort((MulLines polyline1, MulLines polyline2) =>
                {
                    return polyline2.BoundaryPoint.Y.CompareTo(polyline1.BoundaryPoint.Y);
                });
            }
        }

        #endregion

        /// <summary>
        /// 通过Z轴大小，转换为连续
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        List<MulLines> lineToPolyline(List<PointF> lines)
        {
            // The input is a flat list of segment pairs (start, end, start, end, ...), and
            // consecutive segments whose end and next start lie within 0.001 are merged into one
            // polyline. (0,0)-(1,0), (1,0)-(1,1), (5,5)-(6,5) give [(0,0),(1,0),(1,1)] and
            // [(5,5),(6,5)]. Fewer than two points give an empty list.
            if (lines == null || lines.Count < 2)
            {
                return new List<MulLines>();
            }
            MulLines poly = new MulLines();
            List<MulLines> polylines = new List<MulLines>();
            poly.Add(lines[0]);
            for (int i = 1; i < lines.Count - 1; i += 2)
            {
                float disX = Math.Abs(lines[i].X - lines[i + 1].X);
                float disY = Math.Abs(lines[i].Y - lines[i + 1].Y);
                float dis = (float)Math.Sqrt(disX * disX + disY * disY);
                if (dis < 0.001f)
                {
                    poly.Add(lines[i]);
                }
                else
                {
                    poly.Add(lines[i]);
                    polylines.Add(poly);
                    poly = new MulLines();
                    poly.Add(lines[i + 1]);
                }
            }
            poly.Add(lines[lines.Count - 1]);
            polylines.Add(poly);

            return polylines;
        }

        #region x轴优先
        /// <summary>
        /// 网格边界偏移
        /// </summary>
        /// <param name="grid"></param>
        private void gridMove(ref List<List<List<MulLines>>> grid)
        {
            // Shifts every point in place by -xMin - regionX and -yMin - regionY, using the fields
            // set by refreshBoundary or cutPartGrid; xMin 5 with region 20 moves x = 12 to -13.
            // With vision 0, each X-first row is also moved back by row index × region in Y, and
            // each Y-first column by column index × region in X.
            bool lshList = true;
            if (checkBox_XFirst.Checked)  // X 轴优先
            {
                for (int i = 0; i < grid.Count; i++)
                {
                    for (int j = 0; j < grid[i].Count; j++)
                    {
                        List<MulLines> cube = grid[i][j];
                        foreach (var lsh in cube)
                        {
                            MulLines poly = lsh;
                            if (poly != null && poly.PointList.Count > 0)
                            {
                                for (int k = 0; k < poly.PointList.Count; k++)
                                {
                                    // PointF is a struct, so the changed copy must be stored back
                                    // into the list for the shift to take effect.
                                    PointF pt = poly.PointList[k];
                                    if (lshList)
                                    {
                                        pt.X += -regionX - xMin;
                                        pt.Y += -regionY - yMin;
                                        if (vision == 0)
                                        pt.Y -=regionY*i;
                                    }
                                    else
                                    {
                                        pt.X += -xMin;
                                        pt.Y += -yMin;
                                        if (vision == 0)
                                        pt.Y -= regionY * i;
                            
                                    }
                                    poly.PointList[k] = pt;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < grid.Count; i++)
                {
                    for (int j = 0; j < grid[i].Count; j++)
                    {
                        List<MulLines> cube = grid[i][j];
                        foreach (var lsh in cube)
                        {
                            MulLines poly = lsh;
                            if (poly != null && poly.PointList.Count > 0)
                            {
                                for (int k = 0; k < poly.PointList.Count; k++)
                                {
                                    PointF pt = poly.PointList[k];
                                    if (lshList)
                                    {
                                        pt.X += -regionX - xMin;
                                        if (vision == 0)
                                        pt.X -= regionX * i;
                                        pt.Y += -regionY - yMin;
                                    }
                                    else
                                    {
                                        pt.X += -xMin;
                                        if (vision == 0)
                                        pt.X -= regionX * i;
                                        pt.Y += -yMin;
                                    }
                                    poly.PointList[k] = pt;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// X轴优先网格划分并排序
        /// </summary>
        /// <param name="mulLineList"></param>
        /// <returns></returns>
        private List<List<List<MulLines>>> sortMul_New_X(List<MulLines> mulLineList)
        {
            // Builds a row-major grid (resGrid[row][column]) of region-sized cells over the bounds
            // of all polylines and places each polyline whole by its lower-left corner. It then
            // snake-orders the rows: even rows are sorted by X ascending, odd rows are sorted
            // descending and reversed. The bounds here are locals, so the xMin..yMax fields are
            // not changed.
            float xMin = float.MaxValue;
            float xMax = float.MinValue;
            float yMin = float.MaxValue;
            float yMax = float.MinValue;
            foreach (var poly in mulLineList)
            {
                xMin = float.MaxValue;
                xMax = float.MinValue;
                yMin = float.MaxValue;
                yMax = float.MinValue;
                foreach (var pt in poly.PointList)
                {
                    xMin = Math.Min(xMin, pt.X);
                    xMax = Math.Max(xMax, pt.X);
                    yMin = Math.Min(yMin, pt.Y);
                    yMax = Math.Max(yMax, pt.Y);
                }
                poly.BoundaryPoint = new PointF(xMin, yMin);
            }

            //整体边界
            xMin = float.MaxValue;
            xMax = float.MinValue;
            yMin = float.MaxValue;
            yMax = float.MinValue;
            foreach (var poly in mulLineList)
            {
                foreach (var pt in poly.PointList)
                {
                    xMin = Math.Min(xMin, pt.X);
                    xMax = Math.Max(xMax, pt.X);
                    yMin = Math.Min(yMin, pt.Y);
                    yMax = Math.Max(yMax, pt.Y);
                }
            }

            // Cell counts round up with a 1e-5 tolerance and are at least 1: a width of 45 with
            // region 20 gives 2.25, so 3 columns; exactly 40 gives 2; 0 gives 1.
            float colRatio = (xMax - xMin) / regionX;
            int colCount = (int)colRatio;
            if (colRatio - colCount > 1e-05f || colCount == 0)
            {
                colCount++;
            }
            float cellWidth = regionX;
            float rowRatio = (yMax - yMin) / regionY;
            int rowCount = (int)rowRatio;
            if (rowRatio - rowCount > 1e-05f || rowCount == 0)
            {
                rowCount++;
            }
            float cellHeight = regionY;

            List<List<List<MulLines>>> resGrid = new List<List<List<MulLines>>>();
            for (int i = 0; i < rowCount; i++)
            {
                List<List<MulLines>> rowCells = new List<List<MulLines>>();
                for (int j = 0; j < colCount; j++)
                {
                    rowCells.Add(new List<MulLines>());
                }
                resGrid.Add(rowCells);
            }

            foreach (var poly in mulLineList)
            {
                // A corner exactly on the far bound would give an index one past the last cell, so
                // it is clamped: height 40 with region 20 gives row 2, clamped to 1.
                int rowIndex = (int)((poly.BoundaryPoint.Y - yMin) / cellHeight);
                if (rowIndex >= rowCount)
                {
                    rowIndex = rowCount - 1;
                }
                int colIndex = (int)((poly.BoundaryPoint.X - xMin) / cellWidth);
                if (colIndex >= colCount)
                {
                    colIndex = colCount - 1;
                }
                resGrid[rowIndex][colIndex].Add(poly);
            }
            // Clears the caller's list; from here on the polylines live only in resGrid.
            mulLineList.Clear();

            //蛇形排序
            for (int i = 0; i < resGrid.Count; i++)
            {
                List<List<MulLines>> rowCells = resGrid[i];
                for (int j = 0; j < rowCells.Count; j++)
                {
                    List<MulLines> cell = rowCells[j];
                    // For odd rows the sort is applied to the cell at the mirrored index, and the
                    // whole row is reversed afterwards, so its first entry is the rightmost cell
                    // and each cell's polylines run right to left.
                    if (i % 2 == 0)
                    {
                        cell.Sort((MulLines polyline1, MulLines polyline2) =>
                        {
                            return polyline1.BoundaryPoint.X.CompareTo(polyline2.BoundaryPoint.X);
                        });
                    }
                    else
                    {
                        cell = rowCells[rowCells.Count - 1 - j];
                        cell.Sort((MulLines polyline1, MulLines polyline2) =>
                        {
                            return polyline2.BoundaryPoint.X.CompareTo(polyline1.BoundaryPoint.X);
                        });
                    }
                }
                if (i % 2 == 1)
                {
                    rowCells.Reverse();
                }
            }

            //去掉最后一行空行
            if (resGrid.Count > 1)
            {
                // The last row is dropped if it holds no polylines at all, but at least one row
                // always remains.
                int lineCount = 0;
                foreach (var cell in resGrid[resGrid.Count - 1])
                {
                    lineCount += cell.Count;
                }
                if (lineCount == 0)
                {
                    resGrid.RemoveAt(resGrid.Count - 1);
                }
            }
            return resGrid;
        }

        /// <summary>
        /// 网格切割
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        private List<List<List<PointF>>> cutPartGrid(List<PointF> lines)
        {
            // Clips every segment (point pairs in lines) at the cell borders, first into columns
            // and then each column into rows. It returns grid[column][row] with the pieces kept as
            // start/end pairs in their original direction. It overwrites the xMin..yMax fields
            // with these points' bounds, and counts are span / region + 1 truncated, so a span of
            // 45 or of 40 with region 20 both give 3.
            xMin = float.MaxValue;
            xMax = float.MinValue;
            yMin = float.MaxValue;
            yMax = float.MinValue;
            foreach (var pt in lines)
            {
                xMin = Math.Min(xMin, pt.X);
                xMax = Math.Max(xMax, pt.X);
                yMin = Math.Min(yMin, pt.Y);
                yMax = Math.Max(yMax, pt.Y);
            }
            float cellWidth = regionX;
            float cellHeight = regionY;
            int colCount = (int)((xMax - xMin) / cellWidth + 1f);
            int rowCount = (int)((yMax - yMin) / cellHeight + 1f);

            //X方向切割
            List<List<PointF>> columns = new List<List<PointF>>();
            for (int i = 0; i < colCount; i++)
            {
                columns.Add(new List<PointF>());
            }
            for (int i = 0; i < colCount; i++)
            {
                float xLeft = xMin + i * cellWidth;
                float xRight = xMin + (i + 1) * cellWidth;
                // A segment enters column i when it starts left of xRight and ends at or right of
                // xLeft. The pair is first swapped so that start.X <= end.X, and bReserve lets
                // processCrocessLineX restore the order. A segment that only touches xLeft gives a
                // zero-length piece at that border.
                for (int j = 0; j < lines.Count; j += 2)
                {
                    bool bReserve = false;
                    PointF start = lines[j];
                    PointF end = lines[j + 1];
                    if (start.X > end.X)
                    {
                        bReserve = true;
                        start = lines[j + 1];
                        end = lines[j];
                    }
                    if (start.X < xRight && end.X >= xLeft)
                    {
                        List<PointF> pts = processCrocessLineX(start, end, xLeft, xRight, bReserve);
                        foreach (var pt in pts)
                        {
                            columns[i].Add(pt);
                        }
                    }
                }
            }

            List<List<List<PointF>>> grid = new List<List<List<PointF>>>();
            for (int i = 0; i < colCount; i++)
            {
                List<List<PointF>> cells = new List<List<PointF>>();
                for (int j = 0; j < rowCount; j++)
                {
                    cells.Add(new List<PointF>());
                }
                grid.Add(cells);
            }

            //Y方向切割
            for (int i = 0; i < columns.Count; i++)
            {
                List<PointF> columnLines = columns[i];
                // Same test on Y for each row, applied to the column's clipped pairs, so every
                // resulting piece lies within one cell's bounds.
                for (int j = 0; j < rowCount; j++)
                {
                    float yDown = yMin + j * cellHeight;
                    float yTop = yMin + (j + 1) * cellHeight;
                    for (int k = 0; k < columnLines.Count; k += 2)
                    {
                        bool bReserve = false;
                        PointF start = columnLines[k];
                        PointF end = columnLines[k + 1];
                        if (start.Y > end.Y)
                        {
                            bReserve = true;
                            start = columnLines[k + 1];
                            end = columnLines[k];
                        }
                        if (start.Y < yTop && end.Y >= yDown)
                        {
                            List<PointF> pts = processCrocessLineY(start, end, yDown, yTop, bReserve);
                            foreach (var pt in pts)
                            {
                                grid[i][j].Add(pt);
                            }
                        }
                    }
                }
            }
            return grid;
        }

        /// <summary>
        /// 分割X轴一条直线段
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="xLeft"></param>
        /// <param name="xRight"></param>
        /// <param name="bReserve"></param>
        /// <returns></returns>
        private List<PointF> processCrocessLineX(PointF start, PointF end, float xLeft, float xRight, bool bReserve)
        {
            // Expects start.X <= end.X and clips the segment to [xLeft, xRight]: kept whole when
            // inside, end moved to xRight, start moved to xLeft, or both, each cut Y found by
            // getCrossPointY. (5,0)-(25,10) in 0..20 becomes (5,0)-(20,7.5). With bReserve the two
            // points are returned end first.
            PointF startPt = new PointF(start.X, start.Y);
            PointF endPt = new PointF(end.X, end.Y);

            float xLine = xLeft;
            if (start.X >= xLeft && end.X <= xRight)          // []
            {

            }
            else if (start.X >= xLeft && end.X >= xRight)     // ]
            {
                xLine = xRight;
                endPt.X = xLine;
                endPt.Y = getCrossPointY(start, end, xLine);
            }
            else if (start.X <= xLeft && end.X <= xRight)     // [
            {
                xLine = xLeft;
                startPt.X = xLine;
                startPt.Y = getCrossPointY(start, end, xLine);
            }
            else if (start.X <= xLeft && end.X >= xRight)     // []
            {
                xLine = xLeft;
                startPt.X = xLine;
                startPt.Y = getCrossPointY(start, end, xLine);

                xLine = xRight;
                endPt.X = xLine;
                endPt.Y = getCrossPointY(start, end, xLine);
            }
            List<PointF> resPoints = new List<PointF>();
            if (bReserve)
            {
                resPoints.Add(endPt);
                resPoints.Add(startPt);
            }
            else
            {
                resPoints.Add(startPt);
                resPoints.Add(endPt);
            }
            return resPoints;
        }
        #endregion

        #region Y轴优先
        /// <summary>
        /// Y轴优先网格划分并排序
        /// </summary>
        /// <param name="mulLineList"></param>
        /// <returns></returns>
        private List<List<List<MulLines>>> sortMul_New_Y(List<MulLines> mulLineList)
        {
            // Column-major counterpart of sortMul_New_X: resGrid[column][row], even columns sorted
            // by Y ascending, odd columns sorted descending and reversed, and an all-empty last
            // column dropped when more than one column exists.
            float xMin = float.MaxValue;
            float xMax = float.MinValue;
            float yMin = float.MaxValue;
            float yMax = float.MinValue;
            foreach (var poly in mulLineList)
            {
                xMin = float.MaxValue;
                xMax = float.MinValue;
                yMin = float.MaxValue;
                yMax = float.MinValue;
                foreach (var pt in poly.PointList)
                {
                    xMin = Math.Min(xMin, pt.X);
                    xMax = Math.Max(xMax, pt.X);
                    yMin = Math.Min(yMin, pt.Y);
                    yMax = Math.Max(yMax, pt.Y);
                }
                poly.BoundaryPoint = new PointF(xMin, yMin);
            }

            //整体边界
            xMin = float.MaxValue;
            xMax = float.MinValue;
            yMin = float.MaxValue;
            yMax = float.MinValue;
            foreach (var poly in mulLineList)
            {
                foreach (var pt in poly.PointList)
                {
                    xMin = Math.Min(xMin, pt.X);
                    xMax = Math.Max(xMax, pt.X);
                    yMin = Math.Min(yMin, pt.Y);
                    yMax = Math.Max(yMax, pt.Y);
                }
            }

            float colRatio = (xMax - xMin) / regionX;
            int colCount = (int)colRatio;
            if (colRatio - colCount > 1e-05f || colCount == 0)
            {
                colCount++;
            }
            float cellWidth = regionX;
            float rowRatio = (yMax - yMin) / regionY;
            int rowCount = (int)rowRatio;
            if (rowRatio - rowCount > 1e-05f || rowCount == 0)
            {
                rowCount++;
            }
            float cellHeight = regionY;

            List<List<List<MulLines>>> resGrid = new List<List<List<MulLines>>>();
            for (int i = 0; i < colCount; i++)
            {
                List<List<MulLines>> colCells = new List<List<MulLines>>();
                for (int j = 0; j < rowCount; j++)
                {
                    colCells.Add(new List<MulLines>());
                }
                resGrid.Add(colCells);
            }

            foreach (var poly in mulLineList)
            {
                int rowIndex = (int)((poly.BoundaryPoint.Y - yMin) / cellHeight);
                if (rowIndex >= rowCount)
                {
                    rowIndex = rowCount - 1;
                }
                int colIndex = (int)((poly.BoundaryPoint.X - xMin) / cellWidth);
                if (colIndex >= colCount)
                {
                    colIndex = colCount - 1;
                }
                resGrid[colIndex][rowIndex].Add(poly);
            }
            mulLineList.Clear();

            //蛇形排序
            for (int i = 0; i < resGrid.Count; i++)
            {
                List<List<MulLines>> colCells = resGrid[i];
                for (int j = 0; j < colCells.Count; j++)
                {
                    List<MulLines> cell = colCells[j];
                    if (i % 2 == 0)
                    {
                        cell.Sort((MulLines polyline1, MulLines polyline2) =>
                        {
                            return polyline1.BoundaryPoint.Y.CompareTo(polyline2.BoundaryPoint.Y);
                        });
                    }
                    else
                    {
                        cell = colCells[colCells.Count - 1 - j];
                        cell.Sort((MulLines polyline1, MulLines polyline2) =>
                        {
                            return polyline2.BoundaryPoint.Y.CompareTo(polyline1.BoundaryPoint.Y);
                        });
                    }
                }
                if (i % 2 == 1)
                {
                    colCells.Reverse();
                }
            }

            //去掉最后一列空列
            if (resGrid.Count > 1)
            {
                int lineCount = 0;
                foreach (var cell in resGrid[resGrid.Count - 1])
                {
                    lineCount += cell.Count;
                }
                if (lineCount == 0)
                {
                    resGrid.RemoveAt(resGrid.Count - 1);
                }
            }
            return resGrid;
        }

        /// <summary>
        /// 分割y轴一条直线段
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="yDown"></param>
        /// <param name="yTop"></param>
        /// <param name="bReserve"></param>
        /// <returns></returns>
        private List<PointF> processCrocessLineY(PointF start, PointF end, float yDown, float yTop, bool bReserve)
        {
            // Y counterpart of processCrocessLineX: expects start.Y <= end.Y and clips to [yDown,
            // yTop] with getCrossPointX. (0,5)-(10,25) in 0..20 becomes (0,5)-(7.5,20), and the
            // points are returned end first when bReserve is set.
            PointF startPt = new PointF(start.X, start.Y);
            PointF endPt = new PointF(end.X, end.Y);

            float yLine = yDown;
            if (start.Y >= yDown && end.Y <= yTop)            // []
            {

            }
            else if (start.Y >= yDown && end.Y >= yTop)       // ]
            {
                yLine = yTop;
                endPt.X = getCrossPointX(start, end, yLine);
                endPt.Y = yLine;
            }
            else if (start.Y <= yDown && end.Y <= yTop)       // [
            {
                yLine = yDown;
                startPt.X = getCrossPointX(start, end, yLine);
                startPt.Y = yLine;
            }
            else if (start.Y <= yDown && end.Y >= yTop)       // []
            {
                yLine = yDown;
                startPt.X = getCrossPointX(start, end, yLine);
                startPt.Y = yLine;

                yLine = yTop;
                endPt.X = getCrossPointX(start, end, yLine);
                endPt.Y = yLine;
            }
            List<PointF> resPoints = new List<PointF>();
            if (bReserve)
            {
                resPoints.Add(endPt);
                resPoints.Add(startPt);
            }
            else
            {
                resPoints.Add(startPt);
                resPoints.Add(endPt);
            }
            return resPoints;
        }
        #endregion

        /// <summary>
        /// 通过X坐标计算Y
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="x"></param>
        /// <returns></returns>
        private float getCrossPointY(PointF start, PointF end, float x)
        {
            // Linear interpolation along the segment: y = start.Y + (x - start.X) / (end.X -
            // start.X) × (end.Y - start.Y). processCrocessLineX calls it only when the segment
            // crosses a border, which with a positive region means end.X > start.X.
            float y = 0;
            double offsetX = x - start.X;
            double spanX = end.X - start.X;
            double ddY = end.Y - start.Y;
            y = (float)(offsetX / spanX * ddY + start.Y);
            return y;
        }
        /// <summary>
        /// 通过Y坐标计算X
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private float getCrossPointX(PointF start, PointF end, float y)
        {
            // Same interpolation with X and Y swapped; (0,5)-(10,25) at y = 20 gives 0 + 15 / 20 ×
            // 10 = 7.5.
            float x = 0;
            double offsetY = y - start.Y;
            double spanY = end.Y - start.Y;
            double dby = end.X - start.X;
            x = (float)(offsetY / spanY * dby + start.X);
            return x;
        }

        private void timer_WorkStatue_Tick(object sender, EventArgs e)
        {
            // Switches itself off while it reads bit 0 of the alarm register and back on
            // afterwards. With the bit set it resets the device and shows the alarm state in red.
            timer_WorkStatue.Enabled = false;

            UInt32 EMIOEnableSignal = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(2086666340u, 6, ref EMIOEnableSignal);
            if ((EMIOEnableSignal & 1) == 1)
            {
                m_clsDeviceManager.HM_DebugReset();
                textBoxX_MarkStatue.BackColor = System.Drawing.Color.Red;
                textBox_Info.Text = TalteNex._38;
            }

            timer_WorkStatue.Enabled = true;
        }

        private void buttonX_ReSet_Click(object sender, EventArgs e)
        {
            // Resets the device, lets pending UI messages run, re-enables the motors, then reads
            // bit 0 of the alarm register. If it is clear, the first message is shown with the
            // orange idle colour; if it is set, the second message is shown. Nothing happens
            // without a connection.
            if (m_clsDeviceManager._CheckConnectionState() == HM_Common.enumResult.HM_OK)
            {
                UInt32 regValue = 0;
                m_clsDeviceManager.HM_DebugReset();
                Application.DoEvents();
                m_clsDeviceManager.HM_MotorReEnable();

                m_clsDeviceManager.HM_RegRead_AsUInt(2086666340u, 6, ref regValue);

                if ((regValue & 1) != 1)
                {
                    MessageBox.Show(TalteNex._17);
                    textBoxX_MarkStatue.BackColor = Color.Orange;
                    textBox_Info.Text = TalteNex._17;
                }
                else
                {
                    MessageBox.Show(TalteNex._18);               
                }
            }
        }


        private void timer_ExecProcess_Tick(object sender, EventArgs e)
        {
            // The result is handled when DefWndProc receives the exec-process message and passes
            // it to OnMsg_StreamProgress.
            m_clsDeviceManager.HM_QueryExecProcess();        //查询此命令
        }

        private void checkBox_Repeat_CheckedChanged(object sender, EventArgs e)
        {
            // Turning repeat on also arms isRecycleMark, so a run already in progress repeats when
            // it ends; turning it off clears the flag and cancels a pending restart.
            if (checkBox_Repeat.Checked)
            {
                isRecycleMark = true;
                numeric_WaitTime.Enabled = true;
            }
            else
            {
                isRecycleMark = false;
                numeric_WaitTime.Enabled = false;
            }
        }

        private void checkBox_Trigger_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling the trigger picks the input from the touch mode as in the constructor;
            // disabling it resets the input to 0.
            if (checkBox_Trigger.Checked)
            {
                GlobalManager.FlyMarkData.m_bIOTriggerEnable = true;
                if (GlobalManager.HM_GlobalData._SystemParam.m_TouchMode == 0)
                {
                    GlobalManager.FlyMarkData.m_nIOTrigger = 0; //0-外部脚踏触发[0-PB5端子，1-DB11端子]
                }
                else
                {
                    GlobalManager.FlyMarkData.m_nIOTrigger = 1; //0-外部脚踏触发[0-PB5端子，1-DB11端子]
                }
            }
            else
            {              
                GlobalManager.FlyMarkData.m_nIOTrigger = 0; //0-外部脚踏触发[0-PB5端子，1-DB11端子]
                GlobalManager.FlyMarkData.m_bIOTriggerEnable = false;
            }
        }

        private void button_Exit_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was opened with ShowDialog;
            // MultiAxisMark_FormClosed then saves and stops.
            DialogResult = DialogResult.Cancel;
        }

        private void MultiAxisMark_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Settings are saved before stopMark resets the device, cancels any download and
            // clears repeat.
            SaveFlyMarkXML();
            stopMark();
        }

        private void button_MoveZero_Click(object sender, EventArgs e)
        {
            // Homing request: 0 goes to the first register and the axis code to the second (3
            // here, 2 for the X button and 1 for the Y button). timer_MoveZero then waits for
            // completion.
            m_clsDeviceManager.HM_RegWrite_AsInt(2086666350u, 4, 0);  // 回零
            m_clsDeviceManager.HM_RegWrite_AsInt(534841416u, 0, 0x3);        //paramr
            timer_MoveZero.Enabled = true;
        }

        private void button_XMoveZero_Click(object sender, EventArgs e)
        {
            m_clsDeviceManager.HM_RegWrite_AsInt(2086666350u, 4, 0);  // 回零
            m_clsDeviceManager.HM_RegWrite_AsInt(534841416u, 0, 0x2);        //paramr
            timer_MoveZero.Enabled = true;
        }

        private void button_YMoveZero_Click(object sender, EventArgs e)
        {
            m_clsDeviceManager.HM_RegWrite_AsInt(2086666350u, 4, 0);  // 回零
            m_clsDeviceManager.HM_RegWrite_AsInt(534841416u, 0, 0x1);        //paramr
            timer_MoveZero.Enabled = true;
        }

        private void timer_MoveZero_Tick(object sender,EventArgs e)
        {
            // Waits until bits 0x4 and 0x8 are both set, whichever homing button started it. It
            // then clears the axis code, writes "0.0" to two further registers and tells the user
            // that marking may start.
            int nResult = 0;
            m_clsDeviceManager.HM_RegRead_AsInt(2086797320u, 0, ref nResult);
            if ((nResult & 0xC) == 0xC)
            {
                timer_MoveZero.Enabled = false;
                m_clsDeviceManager.HM_RegWrite_AsInt(534841416u, 0, 0);
                m_clsDeviceManager.HM_RegWrite_AsString(534841436u, 6, "0.0");
                m_clsDeviceManager.HM_RegWrite_AsString(534841440u, 6, "0.0");
                MessageBox.Show("回零完成，可以开始打标");
            }
        }
        private void SaveFlyMarkXML()
        {
            // Copies the numeric boxes into FourAxis and stores them with SaveFlyConfig. The
            // checkbox-backed values are already in FourAxis through their handlers, and
            // SortRegion is stored only by button_Mark_Click.
            GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionX = numeric_scaleX.TextBoxValue;         //x轴精度
            GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionY = numeric_scaleY.TextBoxValue;         // y轴精度
            GlobalManager.FlyMarkData.FourAxis.m_DelayCompensate = (int)(numeric_DelayCompensate.TextBoxValue);  // 延时补偿
            GlobalManager.FlyMarkData.FourAxis.m_mmToPulse=(int)(numeric_MmTopluse.TextBoxValue);               //一毫米的脉冲数

            GlobalManager.FlyMarkData.FourAxis.FilteringF = numeric_Recycle.TextBoxValue;

            GlobalManager.FlyMarkData.FourAxis.AxisJumpV = (int)(numeric_AxisJumpV.TextBoxValue);
            GlobalManager.FlyMarkData.FourAxis.AxisFlyMarkV = (int)(numeric_AxisFlyMarkV.TextBoxValue);
            GlobalManager.FlyMarkData.FourAxis.AxisFlyJumpV = (int)(numeric_AxisFlyJumpV.TextBoxValue);
            GlobalManager.FlyMarkData.FourAxis.ChangeLineSpeed = (int)numeric_ChangeLineSpeed.TextBoxValue;
            GlobalManager.FlyMarkData.FourAxis.Acceleration = (int)numeric_Acceleration.TextBoxValue;
            GlobalManager.FlyMarkData.SaveFlyConfig();
        }

        private void checkBox_XReserve_CheckedChanged(object sender, EventArgs e)
        {
            // Stores 1 or 0; the parameter block packs XFeedBackEnable into bit 2 of the command
            // word.
            if (checkBox_XReserve.Checked)
            {
                GlobalManager.FlyMarkData.FourAxis.XFeedBackEnable = 1;
            }
            else
            {
                GlobalManager.FlyMarkData.FourAxis.XFeedBackEnable = 0;
            }
        }

        private void checkBox_YReserve_CheckedChanged(object sender, EventArgs e)
        {
            // Stores 1 or 0; the parameter block packs YFeedBackEnable into bit 3 of the command
            // word.
            if (checkBox_YReserve.Checked)
            {
                GlobalManager.FlyMarkData.FourAxis.YFeedBackEnable = 1;
            }
            else
            {
                GlobalManager.FlyMarkData.FourAxis.YFeedBackEnable = 0;
            }
        }

        private void checkBox_XFanXiang_CheckedChanged(object sender, EventArgs e)
        {
            // Stores 1 or 0; XDirectionReverse goes to bit 0 of the command word and of the
            // direction value in the packet header.
            if (checkBox_XFanXiang.Checked)
            {
                GlobalManager.FlyMarkData.FourAxis.XDirectionReverse = 1;
            }
            else
            {
                GlobalManager.FlyMarkData.FourAxis.XDirectionReverse = 0;
            }
        }

        private void checkBox_YFanXiang_CheckedChanged(object sender, EventArgs e)
        {
            // Stores 1 or 0; YDirectionReverse goes to bit 1 of the command word and of the
            // direction value in the packet header.
            if (checkBox_YFanXiang.Checked)
            {
                GlobalManager.FlyMarkData.FourAxis.YDirectionReverse = 1;
            }
            else
            {
                GlobalManager.FlyMarkData.FourAxis.YDirectionReverse = 0;
            }
        }

        private void numeric_FilterF_TextChanged(object sender, EventArgs e)
        {
            // Keeps FilteringF in step with the pass count on every text change; SaveFlyMarkXML
            // stores the same value again.
            GlobalManager.FlyMarkData.FourAxis.FilteringF = numeric_Recycle.TextBoxValue;
        }

        private void checkBox_XFirst_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio handlers write SortXFirst; when one box is checked and the other
            // unchecked, both end with the same value.
            GlobalManager.FlyMarkData.FourAxis.SortXFirst = checkBox_XFirst.Checked;
        }

        private void checkBox_YFirst_CheckedChanged(object sender, EventArgs e)
        {
            GlobalManager.FlyMarkData.FourAxis.SortXFirst = !checkBox_YFirst.Checked;
        }

        private void numeric_Region_TextChanged(object sender, EventArgs e)
        {
            // regionX and regionY always take the same value, and the new size is used by the next
            // code that reads them.
            regionX = numeric_Region.TextBoxValue;
            regionY = numeric_Region.TextBoxValue;
        }

        private void button_AxisDebug_Click(object sender, EventArgs e)
        {
            // Saves first, so FourAxis and the stored configuration match the panel before the
            // test form opens; the test form gets the same device manager and document and runs
            // modally.
            SaveFlyMarkXML();
   
            JalraNex.FunctionForm.MultiAxisFlyTest frm = new JalraNex.FunctionForm.MultiAxisFlyTest();           
            frm.setDevicemange(ref m_clsDeviceManager);
            frm.setDoc(m_CurrectMarkDoc,this);        
            frm.ShowDialog();
            frm.Dispose();
        }

        //整体飞行
        private void checkBox_TotalFly_CheckedChanged(object sender, EventArgs e)
        {
           // vision starts at 1 and the designer checks this box, so the field and the box agree
           // from the start.
           if(checkBox_TotalFly.Checked)
               vision = 1;
           else
               vision = 0;
        }
    }
}
