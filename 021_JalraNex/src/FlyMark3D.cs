/*
 * Runs a 3D fly-marking session from a tool window: it builds a UDM job file from the current
 * document, streams it to the device through m_clsDeviceManager, and starts execution. Download
 * end, halt and progress come back as window messages in DefWndProc, which calls downLoadOver to
 * enter execution mode and markOver to record timing and possibly start the next run. Timers poll
 * device registers for the fault bit, the input trigger, the finish flag and the encoder position.
 * setDevicemange and setDoc must be called before the timers tick, because timer_WorkStatue is
 * enabled in the constructor and reads m_clsDeviceManager on every tick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using HM_CSComm;
using LORDERIA.ObjectLibrary;
using System.IO;

namespace JalraNex
{
    public partial class FlyMark3D : Office2007Form
    {
        /// <summary>
        /// Running sum of every per-run interval, added to in calculateMarkInfo and never reset
        /// here.
        /// </summary>
        System.TimeSpan markTotalTime = new TimeSpan(0);
        int markCount = 0;

        HM_CSComm.clsDeviceManager m_clsDeviceManager = null;
        /// <summary>
        /// Document whose shapes are turned into the job file and whose view is unlocked and
        /// redrawn after each run.
        /// </summary>
        frmCadDoc m_CurrectMarkDoc = null; 

        /// <summary>
        /// Set in downLoadOver, just before execution mode is entered, so the per-run time leaves
        /// out the download but includes any recycle wait.
        /// </summary>
        System.DateTime starkMarkTime;
        System.DateTime endMarkTime;

        /// <summary>
        /// Copied from checkBox_recycle each time a run passes the status check; button_Stop_Click
        /// clears it so markOver stops restarting on this flag alone.
        /// </summary>
        bool m_isRecycleMark = false;
        /// <summary>
        /// Only timer_WorkStatue_Tick copies this text into textBox_Info, so other methods change
        /// the info box by assigning it here.
        /// </summary>
        string statusInfo = EvdeVioResource._97;
        //脚踏类型：0-外部触发。1-编码器
        int footType = 1;

        //毫秒级速度测量
        int lastPosition = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FlyMark3D()
        {
            // m_nIOTrigger is derived from the touch mode here and set again in
            // processCommonMarkMode whenever a job is built.
            InitializeComponent();
            if (GlobalManager.HM_GlobalData._SystemParam.m_TouchMode == 0)
            {
                //若是External触发，则是低触发,若是IO触发，则是高触发
                GlobalManager.FlyMarkData.m_nIOTrigger = 0;
            }
            else
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 1;
            }

            // Loads the saved fly-mark settings into the controls; their change handlers write the
            // same values back into GlobalManager.FlyMarkData.
            numericTextBox_MarkSpace.TextBoxValue = GlobalManager.FlyMarkData.m_fMarkSpace;
            checkBoxX_SameSpaceMark.Checked = GlobalManager.FlyMarkData.m_SameDistanceMarkEnable;
            checkBoxX_triggerMark.Checked = GlobalManager.FlyMarkData.m_bIOTriggerEnable;
            numericTextBox_delayTime.TextBoxValue = GlobalManager.FlyMarkData.n_TriggerDelayTime;

            // Starts status polling at the Windows Forms default interval of 100 ms.
            timer_WorkStatue.Enabled = true;

            numeric_SpeedLimit.TextBoxValue = GlobalManager.FlyMarkData.m_SpeedLimit;
        }

        /// <summary>
        /// 设置设备管理
        /// </summary>
        /// <param name="_clsDeviceManager"></param>
        public void setDevicemange(ref clsDeviceManager _clsDeviceManager)
        {
            m_clsDeviceManager = _clsDeviceManager;
        }

        /// <summary>
        /// 设置Document的值
        /// </summary>
        /// <param name="_doc"></param>
        public void setDoc(frmCadDoc _doc)
        {
            m_CurrectMarkDoc = _doc;
        }

        /// <summary>
        /// 重载Windows消息处理函数
        /// </summary>
        /// <param name="m"></param>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // A finished download moves on to execution; the device manager posts here because
                // DownLoadUdmAndRun passes this.Handle.
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd:
                    downLoadOver();
                    break;
                // A halt ends one run; markOver records its statistics and decides whether to
                // start another.
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt:
                    markOver();
                    break;
                // The answer to the query sent from timer_WorkStatue_Tick goes to the same
                // progress handler as download progress.
                case HM_Common.clsEnumMessageDef.HM_MSG_QueryExecProcess:
                    OnMsg_StreamProgress(m.WParam);
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamProgress:
                    OnMsg_StreamProgress(m.WParam);
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugINChange:
                    break;
                default:
                    break;
            }
            // Every message still reaches the base handler, including those handled above.
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// 传输数据结束
        /// </summary>
        void downLoadOver()
        {
            starkMarkTime = System.DateTime.Now;
            statusInfo = EvdeVioResource._98;
            // With no device connection the start time and status are updated but execution is not
            // entered.
            if (HM_Common.enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }
            if (checkBox_recycle.Checked)
            {
                // Sleeps recycleTime milliseconds on the UI thread between runs, so the window
                // does not respond during the wait.
                System.Threading.Thread.Sleep((int)numericTextBox_recycleTime.TextBoxValue);
            }
            m_clsDeviceManager.HM_DebugEnterExecMode();
        }

        /// <summary>
        /// 停止打标
        /// </summary>
        void stopMark()
        {
            // Resets the active device and cancels any download; used on form closing and after a
            // failed download.
            dllComm.HM_DebugReset(m_clsDeviceManager.GetActiveDeviceIndex());
            m_clsDeviceManager.HM_StreamDownloadCancel();
            statusInfo = EvdeVioResource._99;
            return;
        }

        /// <summary>
        /// 打标完成
        /// </summary>
        void markOver()
        {
            endMarkTime = System.DateTime.Now;
            calculateMarkInfo();
            this.button_Mark.Enabled = true;
            // Re-arms trigger polling; timer_Start_Tick turns it off when a trigger fires.
            timer_Start.Enabled = true;
            statusInfo = EvdeVioResource._100;

            progressBarX1.Value = 0;
            m_CurrectMarkDoc.Invalidate(true);
            m_CurrectMarkDoc.m_HansZoomCtrl.UnlockCurrectImage();
            this.m_CurrectMarkDoc.m_HansZoomCtrl.Invalidate();

            // With footType 0 only recycle mode restarts, and by rebuilding and downloading the
            // job; with footType 1 the job already on the device is run again if either trigger
            // mode or recycle mode is on.
            if (footType == 0)
            {
                //如果是循环打标，一次打标完成后，再次启动打标
                if (m_isRecycleMark == true)
                {
                    StartMark();
                }
            }
            else
            {
                //如果是循环打标，一次打标完成后，再次启动打标
                if (checkBoxX_triggerMark.Checked || m_isRecycleMark == true)
                {
                    startMarkNoDownload();
                }
            }
        }

        /// <summary>
        /// 计算标刻信息
        /// </summary>
        void calculateMarkInfo()
        {
            this.markCount++;
            this.textBoxX_MarkCount.Text = markCount.ToString();
            // Example: a run of 1 min 5.042 s gives 01:05:42, because milliseconds are padded to
            // only two digits; the hour part of a single run is not shown.
            TimeSpan markinterveal = endMarkTime - starkMarkTime;
            string strMarkTime = null;
            strMarkTime = strMarkTime + markinterveal.Minutes.ToString().PadLeft(2, '0') + ":";
            strMarkTime = strMarkTime + markinterveal.Seconds.ToString().PadLeft(2, '0') + ":";
            strMarkTime = strMarkTime + markinterveal.Milliseconds.ToString().PadLeft(2, '0');
            this.textBoxX_PerTime.Text = strMarkTime;
            markTotalTime = markTotalTime + markinterveal;
            string strTotalTime = null;
            // The total does show hours, but not days, so it wraps after 24 hours.
            strTotalTime = strTotalTime + markTotalTime.Hours.ToString().PadLeft(2, '0') + ":";
            strTotalTime = strTotalTime + markTotalTime.Minutes.ToString().PadLeft(2, '0') + ":";
            strTotalTime = strTotalTime + markTotalTime.Seconds.ToString().PadLeft(2, '0') + ":";
            strTotalTime = strTotalTime + markTotalTime.Milliseconds.ToString().PadLeft(2, '0');
            this.textBoxXTotalTime.Text = strTotalTime;
        }

        /// <summary>
        /// 下载数据到设备
        /// </summary>
        /// <param name="binFileNameStr"></param>
        public int DownLoadUdmAndRun(string binFileNameStr)
        {
            statusInfo = EvdeVioResource._101;
            // Starts an asynchronous download; the device manager reports progress and the end of
            // the stream to this window through DefWndProc.
            int downloadResult = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, 0);
            if (downloadResult != 0)
            {
                // On failure the device is reset and -1 is returned; 0 means the download started.
                MessageBox.Show(EvdeVioResource._9);
                stopMark();
                return -1;
            }
            return 0;
        }

        #region 与线程通信机制


        /// <summary>
        /// 当DevManager发送信息期间，更新UI界面
        /// </summary>
        /// <param name="wParam"></param>
        void OnMsg_StreamProgress(IntPtr wParam)
        {
            // The message's WParam is taken as the progress bar value as it is.
            this.progressBarX1.Value = (int)wParam;
        }
        #endregion

        #region 界面控件相应
        /// <summary>
        /// 点击打标按钮的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Mark_Click(object sender, System.EventArgs e)
        {
            if (m_clsDeviceManager._CheckConnectionState() != HM_Common.enumResult.HM_OK)
            {
                return;
            }
            // In trigger mode the input-trigger poll is re-armed; with footType 0 marking is left
            // to the input trigger, so the button only shows a message.
            if (checkBoxX_triggerMark.Checked == true)
            {
                timer_Start.Enabled = true;
                if (footType == 0)
                {
                    MessageBox.Show("请使用外部触发IN0进行打标");
                    return;
                }
            }
            StartMark();
        }

        /// <summary>
        /// 停止标刻
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Stop_Click(object sender, EventArgs e)
        {
            // Trigger polling is re-armed and recycling cleared before the connection check, so
            // both happen even with no device connected.
            timer_Start.Enabled = true;
            m_isRecycleMark = false;
            if (HM_Common.enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }
            dllComm.HM_DebugReset(m_clsDeviceManager.GetActiveDeviceIndex());
            m_clsDeviceManager.HM_StreamDownloadCancel();
            this.progressBarX1.Value = 0;
            this.button_Mark.Enabled = true;
        }

        /// <summary>
        /// 使用已经下载的内容继续标刻
        /// </summary>
        void startMarkNoDownload()
        {

            uint workStatue = 0;
            // Bit 0 of the word read from register 0x1FE10844 is treated as a fault: while it is
            // set, no run starts and the status box turns red.
            m_clsDeviceManager.HM_RegRead_AsUInt(0x1FE10844, 6, ref workStatue);

            if ((workStatue & 0x0001) != 0x0001)
            {
                m_isRecycleMark = checkBox_recycle.Checked;
            }
            else
            {
                this.textBoxX_MarkStatue.BackColor = Color.Red;
                MessageBox.Show(EvdeVioResource._25);
                return;
            }
            this.button_Mark.Enabled = false;
            // The job already on the device is reused, so this goes straight to downLoadOver
            // instead of downloading again.
            downLoadOver();

        }
        /// <summary>
        /// 执行当前标刻任务
        /// </summary>
        void StartMark()
        {
            // Stops whatever the document is marking before this form starts its own job.
            m_CurrectMarkDoc.stopMark();
            uint workStatue = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(0x1FE10844, 6, ref workStatue);

            if ((workStatue & 0x0001) != 0x0001)
            {
                m_isRecycleMark = checkBox_recycle.Checked;
            }
            else
            {
                this.textBoxX_MarkStatue.BackColor = Color.Red;
                MessageBox.Show(EvdeVioResource._25);
                return;
            }

            //生成UDM文件
            string binStr = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";

            m_clsDeviceManager.HM_LaserPointerEnable(false);
            int type = 1;

            // The mode register is written only for the two listed mark modes; any other mode
            // leaves it unchanged.
            if (GlobalManager.FlyMarkData.m_MarkModeSelect == GlobalManager.MarkMode.GeneralMarkMode)
            {
                m_clsDeviceManager.HM_RegWrite_AsInt(0x1FE10760, 0, 0);
            }
            else if (GlobalManager.FlyMarkData.m_MarkModeSelect == GlobalManager.MarkMode.OverlongContentMarkMode)
            {
                m_clsDeviceManager.HM_RegWrite_AsInt(0x1FE10760, 0, 1);
            }
            // Example: 30 m/min gives 30 × 1000 / 60 = 500 um/ms, truncated to an int when
            // written.
            float speedLimit = (this.numeric_SpeedLimit.TextBoxValue * 1000) / 60; //将参数速度换算为设备需要的单位 um/ms
            m_clsDeviceManager.HM_RegWrite_AsInt(0x1FE10764, 0, (int)speedLimit);

            //使用默认方式标刻
            processCommonMarkMode(type, binStr);
            DownLoadUdmAndRun(binStr);
            this.button_Mark.Enabled = false;
        }
        /// <summary>
        /// 处理常规打标方式
        /// </summary>
        /// <param name="nMode"></param>
        /// <param name="binfileStr"></param>
        void processCommonMarkMode(int nMode, string binfileStr)
        {
            // Removes the old file so the saved job is built only from this call's content.
            if (File.Exists(binfileStr))
            {
                File.Delete(binfileStr);
            }

            // Build order matters: Gen_Main opens the main section, parameters and trigger setup
            // come before the shape data, and End_Main closes it before saving.
            var udmClass = new HM_DAL_UdmGenerator(binfileStr);
            udmClass.Gen_Main();
            m_CurrectMarkDoc.UDMGenBin_DefaultParameter(nMode, 1, ref udmClass);
            m_CurrectMarkDoc.UDMGenBin_FlyMarkParameter3D(ref udmClass);

            // With trigger mode on, the trigger delay is written into the job and the trigger
            // level follows the touch mode: 0 for touch mode 0, otherwise 1; with trigger mode off
            // the level is set to 0.
            if (footType == 1)
            {
                if (checkBoxX_triggerMark.Checked == true)
                {
                    if (GlobalManager.HM_GlobalData._SystemParam.m_TouchMode == 0)
                    {
                        //若是External触发，则是低触发,若是IO触发，则是高触发
                        GlobalManager.FlyMarkData.m_nIOTrigger = 0;
                    }
                    else
                    {
                        GlobalManager.FlyMarkData.m_nIOTrigger = 1;
                    }
                    udmClass.SetFoot_Card(GlobalManager.FlyMarkData.n_TriggerDelayTime);
                }
                else
                {
                    GlobalManager.FlyMarkData.m_nIOTrigger = 0;
                }
            }

            m_CurrectMarkDoc.writeShapeFlyMarkData_bin_3D(ref udmClass, 0, false, checkBoxX_SameSpaceMark.Checked);

            // Ends the job with a jump to the origin.
            udmClass.Gen_Jump(0, 0, 0);
            udmClass.End_Main();
            udmClass.SaveToFile(binfileStr);
        }

        #endregion
        /// <summary>
        /// 监视当前设备标刻状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_WorkStatue_Tick(object sender, EventArgs e)
        {
            uint workStatue = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(0x1FE10844, 6, ref workStatue);
            // If the fault bit is set, the device is reset on every tick while the bit stays set,
            // and the status box turns red.
            if ((workStatue & 0x0001) == 0x0001)
            {
                m_clsDeviceManager.HM_DebugReset();
                this.textBoxX_MarkStatue.BackColor = Color.Red;
                statusInfo = EvdeVioResource._7;
            }
            this.textBox_Info.Text = statusInfo;
            // Asks for execution progress; the answer arrives as HM_MSG_QueryExecProcess in
            // DefWndProc.
            m_clsDeviceManager.HM_QueryExecProcess();
        }

        /// <summary>
        /// 监视当前设备种子速度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_Speed_Click(object sender, System.EventArgs e)
        {
            // Toggles the 500 ms encoder-speed poll and switches the button text to match.
            if (timer_Speed.Enabled == true)
            {
                timer_Speed.Enabled = false;
                this.buttonX_Speed.Text = EvdeVioResource._102;
            }
            else
            {
                timer_Speed.Enabled = true;
                this.buttonX_Speed.Text = EvdeVioResource._103;
            }
        }

        private void timer_Speed_Tick(object sender, EventArgs e)
        {
            int curPositon = 0;
            m_clsDeviceManager.HM_RegRead_AsInt(0x7C600060, 0, ref curPositon);
            double dPerimeter = GlobalManager.FlyMarkData.m_fEncorderDiameter * Math.PI;
            // Distance per encoder count is the roller circumference divided by line count and by
            // 4 counts per line.
            double dPerLinePerimeter = dPerimeter / (GlobalManager.FlyMarkData.m_nEncordLineCount) / 4;
            int speed = curPositon - lastPosition;
            // Multiplying by 2 scales the counts gained in one 500 ms tick to one second. Example:
            // diameter 50, 1000 lines, 2000 counts per tick: 157.08 / 1000 / 4 ≈ 0.03927 per
            // count, × 2000 × 2 ≈ 157.08, shown as 157.08 / 1000 × 60 ≈ 9.42 (m/min).
            double um_ms = (speed * dPerLinePerimeter * 2);
            this.labelX_LineSpeed.Text = um_ms.ToString();

            lastPosition = curPositon;
            this.labelX_LineSpeed.Text = ((um_ms / 1000) * 60).ToString("F2") + "(m/min)";

        }

        private void buttonX_ReSet_Click(object sender, EventArgs e)
        {
            if (m_clsDeviceManager._CheckConnectionState() != HM_Common.enumResult.HM_OK)
            {
                return;
            }
            uint workStatue = 0;
            m_clsDeviceManager.HM_DebugReset();

            // Lets pending window messages, such as a halt notice from the reset, run before the
            // motor is re-enabled.
            System.Windows.Forms.Application.DoEvents();
            m_clsDeviceManager.HM_MotorReEnable();
            // Clears the status register, then reads it back; the mark button is enabled again
            // only if bit 0 is now clear.
            m_clsDeviceManager.HM_RegWrite_AsInt(0x1FE10844, 0, 0);
            m_clsDeviceManager.HM_RegRead_AsUInt(0x1FE10844, 6, ref workStatue);

            if ((workStatue & 0x0001) != 0x0001)
            {
                MessageBox.Show(EvdeVioResource._17);
                this.textBoxX_MarkStatue.BackColor = Color.Lime;
                statusInfo = EvdeVioResource._17;
                this.button_Mark.Enabled = true;

            }
            else
            {
                MessageBox.Show(EvdeVioResource._18);
                statusInfo = EvdeVioResource._18;
            }
        }

        private void checkBoxX_triggerMark_CheckedChanged(object sender, EventArgs e)
        {
            GlobalManager.FlyMarkData.m_bIOTriggerEnable = this.checkBoxX_triggerMark.Checked;
            // With footType 0, trigger mode and recycle mode are kept apart: turning trigger mode
            // on unchecks and disables recycling.
            if (footType == 0)
            {
                if (checkBoxX_triggerMark.Checked == true)
                {
                    this.checkBox_recycle.Checked = false;
                    this.checkBox_recycle.Enabled = false;
                }
                else
                {
                    this.checkBox_recycle.Enabled = true;
                }
            }
        }

        private void checkBox_recycle_CheckedChanged(object sender, EventArgs e)
        {


        }

        private void numericTextBox_MarkSpace_TextChanged(object sender, EventArgs e)
        {
            GlobalManager.FlyMarkData.m_fMarkSpace = this.numericTextBox_MarkSpace.TextBoxValue;
        }

        private void checkBoxX_SameSpaceMark_CheckedChanged(object sender, EventArgs e)
        {
            GlobalManager.FlyMarkData.m_SameDistanceMarkEnable = this.checkBoxX_SameSpaceMark.Checked;
        }


        private void numericTextBox_delayTime_TextChanged(object sender, EventArgs e)
        {
            // The cast to uint drops any fraction; the designer limits this box to non-negative
            // integers.
            GlobalManager.FlyMarkData.n_TriggerDelayTime = (uint)this.numericTextBox_delayTime.TextBoxValue;
        }

        private void FlyMark_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the device and saves the speed limit and fly-mark settings before the status
            // poll is turned off.
            stopMark();
            GlobalManager.FlyMarkData.m_SpeedLimit = this.numeric_SpeedLimit.TextBoxValue;
            GlobalManager.FlyMarkData.SaveFlyConfig();
            timer_WorkStatue.Enabled = false;
        }

        /// <summary>
        /// 触发开始启动打标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Start_Tick(object sender, EventArgs e)
        {
            // Polling for the input trigger only applies with footType 0 and trigger mode on; with
            // footType 1 the trigger is handled inside the job by SetFoot_Card.
            if (footType == 1)
            {
                return;
            }
            if (checkBoxX_triggerMark.Checked == false)
            {
                return;
            }
            uint timer = 0;

            // Bit 1 of the word read from 0x7C620008 starts a run only when the read returns 0;
            // the timers then swap so no second trigger is taken before the finish flag is seen.
            if (m_clsDeviceManager.HM_RegRead_AsUInt(0x7C620008, 1, ref timer) == 0) //中断服务程序的状态
            {
                if ((timer & 0x00000002) == 0x00000002)
                {
                    timer_Start.Enabled = false;
                    timer_Stop.Enabled = true;
                    // The trigger delay is waited out on the UI thread before the job is built and
                    // downloaded.
                    System.Threading.Thread.Sleep((int)numericTextBox_delayTime.TextBoxValue);
                    StartMark();
                }
            }
        }


        /// <summary>
        /// 标刻完成后停止
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Stop_Tick(object sender, EventArgs e)
        {
            int markFinish = 0;
            m_clsDeviceManager.HM_RegRead_AsInt(0x1FE1084C, 0, ref markFinish);
            // When register 0x1FE1084C reads 1, trigger polling resumes and the stop path runs
            // through button_Stop_Click, so recycling is cleared too.
            if (markFinish == 1)
            {
                timer_Start.Enabled = true;
                timer_Stop.Enabled = false;
                this.button_Stop.PerformClick();
            }
        }

        private void button_Apply_Click(object sender, EventArgs e)
        {
            // Same conversion as in StartMark, so the new limit reaches the device without waiting
            // for a run.
            float speedLimit = (this.numeric_SpeedLimit.TextBoxValue * 1000) / 60; //将参数速度换算为设备需要的单位 um/ms
            m_clsDeviceManager.HM_RegWrite_AsInt(0x1FE10764, 0, (int)speedLimit);
            GlobalManager.FlyMarkData.m_SpeedLimit = this.numeric_SpeedLimit.TextBoxValue;
            GlobalManager.FlyMarkData.SaveFlyConfig();
        }
    }
}
