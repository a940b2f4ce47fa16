/*
 * Runs electronic supervision code marking. Start loads unmarked codes from GlobalManager.DataBase
 * into BarCodeList. Each trigger, either bit 0x2 of a polled register or the Space key, calls
 * StartMark, which builds udm.bin from the document's barcode and text shapes plus the next
 * nReadRecordNum codes and downloads it. DefWndProc then handles HM_MSG_StreamEnd by entering
 * execution mode, and HM_MSG_DebugHalt by flagging those codes in the database and dropping them
 * from BarCodeList. m_bMarkStatue, m_bMarking and m_bStartMarkFlag are shared by both paths and
 * admit one cycle at a time. setDevicemange must run before Load, which already queries the
 * device.
 */
using System;
using System.Windows.Forms;
using HM_CSComm;
using HM_Common;
using System.Threading;
using System.Data;
using Dradefen.Barcodes;
using Lorderia.Framework.Shapes;
using System.IO;
using System.Drawing;
using LORDERIA.ObjectLibrary;
using System.Collections.Generic;
using OblaTia.form;

namespace JalraNex
{
    public partial class DrugElectronicSupervisionCodeMarkForm : DevComponents.DotNetBar.Office2007Form
    {
        #region 申明
        /// <summary>
        /// Lamp state for one stage in DisplayWorkStatue: free leaves that stage's box at the
        /// default background, normal turns it green and error turns it red.
        /// </summary>
        public enum Statue
        {
            free,
            normal,
            error,
        }

        /// <summary>
        /// Stage being reported. DisplayWorkStatue treats DataSend and MarkIndicate as coming after
        /// a good connection, so for both it paints the connection box green.
        /// </summary>
        public enum Action
        {
            Connect,
            DataSend,
            MarkIndicate,
        }


        /// <summary>
        /// Pairs a stage with its state; a fresh value is built for each DisplayWorkStatue call.
        /// </summary>
        public struct WorkStatue
        {
            public Action e_Action;
            public Statue e_Statue;
        }

        /// <summary>
        /// Document whose shapes are marked. It also supplies the area and entity checks, the UDM
        /// parameter generation and stopMark.
        /// </summary>
        private frmCadDoc m_doc;
        bool m_bFreeTimeCountEnable = true;

        /// <summary>
        /// Start of the current cycle, taken at the end of StartMark; CalculateTime subtracts it
        /// from m_TimeEndMark when the halt message arrives.
        /// </summary>
        DateTime m_TimeStartMark;
        DateTime m_TimeEndMark;
        DateTime m_FreeStartTime;
        DateTime m_FreeEndTime;
        /// <summary>
        /// Set once in Load; CalculateCountTime measures the elapsed run time from it.
        /// </summary>
        DateTime m_TotalStartTime;
        DateTime m_TotalEndTime;


        /// <summary>
        /// Receives one cycle's duration and is reset to zero right after it is displayed, so the
        /// shown value is the last cycle alone.
        /// </summary>
        TimeSpan m_OneShapeTimeMark = new TimeSpan(0);
        TimeSpan m_TotalMarkTime = new TimeSpan(0);
        TimeSpan m_FreeTime = new TimeSpan(0);
        TimeSpan m_TotalTime = new TimeSpan(0);

        /// <summary>
        /// m_MarkTotalCount counts runs and m_MarkShapeCount counts cycles. For example, two Start
        /// presses with three triggers each give 2 and 6.
        /// </summary>
        int m_MarkTotalCount = 0;
        int m_MarkShapeCount = 0;


        /// <summary>
        /// Armed by Start and cleared by the first StartMark that reaches the counters, so
        /// m_MarkTotalCount rises once per run.
        /// </summary>
        bool m_bMarkCountEnable = false;
        /// <summary>
        /// Passed to the download call and used by DownLoadUdmAndRun to choose its size check;
        /// ErrorStopMark resets it to zero.
        /// </summary>
        UInt32 m_nCreateMarkPackerCount = 0;
        Int32 m_nMarkDataCreateStatue = 0;

        /// <summary>
        /// Device connection supplied through setDevicemange. Every register read, reset,
        /// connection check and download goes through it.
        /// </summary>
        clsDeviceManager m_clsDeviceManager = null;

        /// <summary>
        /// 启动标记标志
        /// </summary>
        bool m_bStartMarkFlag = false;
        Thread thread = null;

        bool bRecycleMarkEnable = false;
        #endregion
        /// <summary>
        /// Keeps the document only; the device manager must be set separately through
        /// setDevicemange before the form loads.
        /// </summary>
        public DrugElectronicSupervisionCodeMarkForm(frmCadDoc doc)
        {
            InitializeComponent();
            this.CenterToScreen();
            this.m_doc = doc;
        }

        /// <summary>
        /// 启动标记控制电子监管码标记
        /// </summary>
        /// <param name="_clsDeviceManager"></param>
        public void setDevicemange(ref clsDeviceManager _clsDeviceManager)
        {
            // Only the reference is stored, so the form works on the caller's device manager
            // object.
            this.m_clsDeviceManager = _clsDeviceManager;
        }

        /// <summary>
        /// 显示工作状态
        /// </summary>
        /// <param name="workstatue"></param>
        public void DisplayWorkStatue(WorkStatue workstatue)
        {
            // Each branch sets all three boxes, so a later call fully overrides an earlier one;
            // for example, Connect with free clears every lamp.
            if (workstatue.e_Action == Action.Connect)
            {
                switch (workstatue.e_Statue)
                {
                    case Statue.free:
                        textBoxX_ConnectStatue.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        textBoxX_SendStatue.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        textBoxX_MarkStatue.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        break;
                    case Statue.normal:
                        textBoxX_ConnectStatue.BackColor = System.Drawing.Color.Green;
                        textBoxX_SendStatue.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        textBoxX_MarkStatue.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        break;
                    case Statue.error:
                        textBoxX_ConnectStatue.BackColor = System.Drawing.Color.Red;
                        textBoxX_SendStatue.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        textBoxX_MarkStatue.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        break;
                }
            }
            else if (workstatue.e_Action == Action.DataSend)
            {
                switch (workstatue.e_Statue)
                {
                    case Statue.free:
                        textBoxX_ConnectStatue.BackColor = System.Drawing.Color.Green;
                        textBoxX_SendStatue.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        textBoxX_MarkStatue.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        break;
                    case Statue.normal:
                        textBoxX_ConnectStatue.BackColor = System.Drawing.Color.Green;
                        textBoxX_SendStatue.BackColor = System.Drawing.Color.Green;
                        textBoxX_MarkStatue.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        break;
                    case Statue.error:
                        textBoxX_ConnectStatue.BackColor = System.Drawing.Color.Green;
                        textBoxX_SendStatue.BackColor = System.Drawing.Color.Red;
                        textBoxX_MarkStatue.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        break;
                }
            }
            else if (workstatue.e_Action == Action.MarkIndicate)
            {
                switch (workstatue.e_Statue)
                {
                    case Statue.free:
                        textBoxX_ConnectStatue.BackColor = System.Drawing.Color.Green;
                        textBoxX_SendStatue.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        textBoxX_MarkStatue.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        break;
                    case Statue.normal:
                        textBoxX_ConnectStatue.BackColor = System.Drawing.Color.Green;
                        textBoxX_SendStatue.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        textBoxX_MarkStatue.BackColor = System.Drawing.Color.Green;
                        break;
                    case Statue.error:
                        textBoxX_ConnectStatue.BackColor = System.Drawing.Color.Green;
                        textBoxX_SendStatue.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                        textBoxX_MarkStatue.BackColor = System.Drawing.Color.Red;
                        break;
                }
            }
        }

        /// <summary>
        /// Invoke runs the update on the UI thread, so this can be called from any thread. Error
        /// text is set in red and everything else in black, and the Text assignment replaces the
        /// previous message rather than appending.
        /// </summary>
        private void ShowMessage(string txt, Statue statue)
        {
            if (statue == Statue.error)
            {
                this.Invoke(new EventHandler(delegate
                {
                    richTextBoxEx_Message.SelectionColor = Color.Red;
                    richTextBoxEx_Message.Text = txt;
                }));

            }
            else
            {
                this.Invoke(new EventHandler(delegate
                {
                    richTextBoxEx_Message.SelectionColor = Color.Black;
                    richTextBoxEx_Message.Text = txt;
                }));
            }
        }
        #region 按钮事件

        /// <summary>
        /// 数据库配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_DataBaseSet_Click(object sender, EventArgs e)
        {
            // Modal dialog, disposed right after it closes because a form shown with ShowDialog is
            // not disposed when it closes.
            DataBaseSet set = new DataBaseSet();
            set.ShowDialog();
            set.Dispose();
        }

        /// <summary>
        /// 数据导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_Import_Click(object sender, EventArgs e)
        {
            ElectronicSupervisionCodeImport import = new ElectronicSupervisionCodeImport();
            import.ShowDialog();
            import.Dispose();
        }

        /// <summary>
        /// 数据管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_DataManage_Click(object sender, EventArgs e)
        {
            DataBaseManage manager = new DataBaseManage();
            manager.ShowDialog();
            manager.Dispose();
        }



        /// <summary>
        /// 启动标记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_StartMark_Click(object sender, EventArgs e)
        {
            try
            {
                // The database stays open for the whole run. Stop closes it, and
                // _processDebugHaltMsg checks bStatue to open it per update when needed.
                GlobalManager.DataBase.OpenDataBase();
                // The list is cleared so that a restart reloads the current unmarked set instead
                // of adding to the old one.
                BarCodeList.Clear();
                // SelectData(false) supplies the codes to mark. Column 0 of each row is read as a
                // string and trimmed, and the table's row order becomes the order in which codes
                // are taken from the head of BarCodeList.
                DataSet data = GlobalManager.DataBase.SelectData(false);
                DataTable table = data.Tables[0];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    BarCodeList.Add(((string)table.Rows[i][0]).Trim());
                }
                // The trigger is polled every 100 ms; m_bMarking additionally lets the Space key
                // start a cycle.
                timer_CheckTouchSign.Interval = 100;
                timer_CheckTouchSign.Enabled = true;
                m_bMarkCountEnable = true;
                m_bMarking = true;
                StartStatueEnable();
                NotMarkNumDisplay();
                ShowMessage("Marking...", Statue.normal);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        /// <summary>
        /// Shows how many codes are still queued in BarCodeList.
        /// </summary>
        private void NotMarkNumDisplay()
        {
            textBoxX_NotMarkCount.Text = BarCodeList.Count.ToString();
        }

        /// <summary>
        /// 停止
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_Stop_Click(object sender, EventArgs e)
        {
            // Clears every run flag so that neither the trigger poll nor Space can start a cycle.
            // m_nLimitMarkCount is reset so the mark limit counts each run afresh.
            timer_CheckTouchSign.Enabled = false;
            m_bStartMarkFlag = false;
            m_bMarkStatue = false;
            m_bMarking = false;

            m_bDataProcessError = false;
            m_nLimitMarkCount = 0;
            // Pairs with the OpenDataBase in Start.
            GlobalManager.DataBase.CloseDataBase();
            StopStatueEnable();
            // Stop sets the Connect lamp to normal without checking the connection again, and
            // turns off the status watch, which Load and CheckMotorStatue turn on.
            WorkStatue ws = new WorkStatue();
            ws.e_Action = Action.Connect;
            ws.e_Statue = Statue.normal;
            DisplayWorkStatue(ws);
            timer_WorkStatue.Enabled = false;
            m_doc.stopMark();
            ShowMessage(EvdeVioResource._11, Statue.normal);
        }


        /// <summary>
        /// 启动标记时界面按钮可用性设定
        /// </summary>
        private void StartStatueEnable()
        {
            // Disables the database, import, select and limit controls while a run is active;
            // StopStatueEnable sets the same controls back the other way.
            buttonX_Stop.Enabled = true;
            buttonX_StartMark.Enabled = false;
            buttonX_DataBaseSet.Enabled = false;
            buttonX_Import.Enabled = false;
            buttonX_DataManage.Enabled = false;
            buttonX_Select.Enabled = false;
            checkBoxX_LimitMarkNum.Enabled = false;
            textBoxX_MaxMarkNum.Enabled = false;

        }

        /// <summary>
        /// 停止标记时界面按钮可用性设定
        /// </summary>
        private void StopStatueEnable()
        {
            buttonX_Stop.Enabled = false;
            buttonX_StartMark.Enabled = true;
            buttonX_DataBaseSet.Enabled = true;
            buttonX_Import.Enabled = true;
            buttonX_DataManage.Enabled = true;
            buttonX_Select.Enabled = true;
            checkBoxX_LimitMarkNum.Enabled = true;
            textBoxX_MaxMarkNum.Enabled = true;
        }

        /// <summary>
        /// 检测触发信号，有信号时启动标记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_CheckTouchSign_Tick(object sender, EventArgs e)
        {
            if (!m_bMarkStatue)
            {
                UInt32 uRegVal = 0;
                // Bit 0x2 of this register is polled as the trigger input. m_bMarkStatue stays set
                // once StartMark has started a cycle, so later ticks skip polling until the 6035
                // message clears it again.
                if ((int)enumResult.HM_OK == m_clsDeviceManager.HM_RegRead_AsUInt(0x7C620008, 1, ref uRegVal))
                {
                    if ((uRegVal & 0x2) == 0x2)
                    {
                        // Set before StartMark so that Space cannot start a second cycle
                        // meanwhile. Afterwards it copies m_bStartMarkFlag, which is still false
                        // when StartMark returned early, so the next tick polls again.
                        m_bMarkStatue = true;
                        StartMark();
                        m_bMarkStatue = m_bStartMarkFlag;
                    }
                }
                //等待触发信号释放
                while ((int)enumResult.HM_OK == m_clsDeviceManager.HM_RegRead_AsUInt(0x7C620008, 1, ref uRegVal))
                {
                    // The enclosing loop spins on the UI thread with no pause, so the form does
                    // not respond while the input stays high. It ends when the bit drops or a read
                    // fails; on a tick with no trigger it ends on the first read.
                    if ((uRegVal & 0x2) != 0x2)
                    {
                        break;
                    }
                }
            }
        }

        private void timer_FreeCount_Tick(object sender, EventArgs e)
        {
            // Fires every 1000 ms from Load onward, whether or not marking is active.
            CalculateCountTime();
        }

        /// <summary>
        /// 计算并显示总运行时间
        /// </summary>
        private void CalculateCountTime()
        {
            // Total time elapsed since Load, shown as days:hours:minutes:seconds; for example, 1
            // day plus 3725 s reads 01:01:02:05.
            m_FreeEndTime = DateTime.Now;
            m_TotalTime = m_FreeEndTime - m_TotalStartTime;
            string msg = null;
            msg = msg + m_TotalTime.Days.ToString().PadLeft(2, '0') + ":";
            msg = msg + m_TotalTime.Hours.ToString().PadLeft(2, '0') + ":";
            msg = msg + m_TotalTime.Minutes.ToString().PadLeft(2, '0') + ":";
            msg += m_TotalTime.Seconds.ToString().PadLeft(2, '0');
            textBoxX_TotalTime.Text = msg;
        }

        private void DrugElectronicSupervisionCodeMarkForm_Load(object sender, EventArgs e)
        {
            // Both clocks start when the form loads. timer_FreeCount ticks every second and
            // timer_WorkStatue watches the device every 200 ms.
            m_FreeStartTime = DateTime.Now;
            m_TotalStartTime = DateTime.Now;
            timer_FreeCount.Interval = 1000;
            timer_FreeCount.Enabled = true;
            timer_WorkStatue.Interval = 200;
            timer_WorkStatue.Enabled = true;
            WorkStatue ws = new WorkStatue();
            ws.e_Action = Action.Connect;
            // Needs m_clsDeviceManager already set; the Connect lamp shows the result of this
            // single check.
            if (enumResult.HM_OK == m_clsDeviceManager._CheckConnectionState())
            {
                ws.e_Statue = Statue.normal;
            }
            else
            {
                ws.e_Statue = Statue.error;
            }
            DisplayWorkStatue(ws);
            // Loads the saved settings, which FormClosing writes back. Filling the limit box and
            // checkbox from them can fire their change handlers, which write the same values back
            // into GlobalManager.
            OblaTia.form.ElectronicSupervisionCode.ReadXml();
            textBoxX_MaxMarkNum.Text = GlobalManager.ElectronicSupervisionCodeMark.nLimitRecordNum.ToString();
            checkBoxX_LimitMarkNum.Checked = GlobalManager.ElectronicSupervisionCodeMark.bLimitRecordEnable;
            // Narrows the form by panelEx2's width so the manual barcode entry panel lies outside
            // the visible area until checkBoxX_Remark widens the form again.
            int width = this.Size.Width - panelEx2.Width;
            int height = this.Size.Height;
            this.Size = new Size(width, height);
            this.MaximizeBox = false;
        }


        /// <summary>
        /// 启动标记
        /// </summary>
        private void StartMark()
        {
            Int32 nRetVal = 0;
            // udm.bin in the application folder is rebuilt for every cycle, and the UDM_BinSet
            // counters are zeroed before each build.
            string binfileStr = System.AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
            GlobalManager.UDM_BinSet.UDM_Count = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            // Each guard that fails returns with m_bStartMarkFlag still false. The caller's
            // m_bMarkStatue is then reset and the next trigger is accepted.
            if (!this.m_doc.MarkInValidArea())
            {
                MessageBox.Show(EvdeVioResource._7);
                return;
            }
            if (this.m_doc.GetMarkEntityCount() == 0)
            {
                MessageBox.Show(EvdeVioResource._8);
                return;
            }
            // The limit applies only when the box is checked and the limit is non-zero. With a
            // limit of 3, the fourth trigger of a run sees m_nLimitMarkCount at 3 and stops the
            // run.
            if (checkBoxX_LimitMarkNum.Checked)
            {
                if (GlobalManager.ElectronicSupervisionCodeMark.nLimitRecordNum != 0)
                {
                    if (m_nLimitMarkCount >= GlobalManager.ElectronicSupervisionCodeMark.nLimitRecordNum)
                    {
                        MessageBox.Show(EvdeVioResource._12);
                        // Stop is pressed in code so that its full reset runs before returning.
                        buttonX_Stop.PerformClick();
                        return;
                    }
                }
            }
            // The queue becomes empty once the halt handler has consumed every code; that handler
            // also presses Stop in that case.
            if (!(BarCodeList.Count > 0))
            {
                MessageBox.Show(EvdeVioResource._13);
                return;
            }

            // Writes udm.bin. When shapes and data do not fit, processCommonMarkMode sets
            // m_bDataProcessError, which is reset here before Stop so the next run starts clear.
            this.processCommonMarkMode(1, binfileStr, 0);
            if (this.m_bDataProcessError)
            {
                m_bDataProcessError = false;
                buttonX_Stop.PerformClick();
                return;
            }
            Int32 ret = -1;
            // The result here only chooses the DataSend lamp colour; on failure DownLoadUdmAndRun
            // has already shown its message.
            ret = this.DownLoadUdmAndRun(binfileStr);
            if (ret == 0)
            {
                WorkStatue ws = new WorkStatue();
                ws.e_Action = Action.DataSend;
                ws.e_Statue = Statue.normal;
                DisplayWorkStatue(ws);
            }
            else
            {
                WorkStatue ws = new WorkStatue();
                ws.e_Action = Action.DataSend;
                ws.e_Statue = Statue.error;
                DisplayWorkStatue(ws);
            }

            // Counts a run only at its first cycle; m_bMarkCountEnable is armed again by the next
            // Start.
            if (m_bMarkCountEnable)
            {
                m_MarkTotalCount++;
                textBoxX_TotalMarkCount.Text = m_MarkTotalCount.ToString();
                m_bMarkCountEnable = false;
            }

            m_MarkShapeCount++;
            textBoxX_PerMarkCount.Text = m_MarkShapeCount.ToString();

            // Compared with nLimitRecordNum by the limit guard above when the next trigger
            // arrives.
            m_nLimitMarkCount++;

            // CalculateTime reads this timestamp later, and it only runs while m_bStartMarkFlag,
            // set next, is true.
            m_TimeStartMark = DateTime.Now;
            //启动标记
            this.m_bStartMarkFlag = true;

            m_doc.m_HansZoomCtrl.UnlockCurrectImage();
            m_doc.m_HansZoomCtrl.ReFresh_ZoomViewBound();
            m_doc.m_HansZoomCtrl.Refresh();//刷新一下

        }

        public Int32 DownLoadUdmAndRun(string binFileNameStr)
        {
            //首次上传时文件大于40M则提示；否则判断上传文件和原脉冲包的大小相加是否大于40M，如果大于40M则提示。
            FileInfo myFile;
            long udmsize;
            // 41943040 bytes is 40 × 1024 × 1024. When m_nCreateMarkPackerCount is zero only the
            // given file is checked; otherwise udm.bin and the given file together must stay
            // within that size.
            if (m_nCreateMarkPackerCount == 0)
            {
                myFile = new FileInfo(binFileNameStr);
                udmsize = myFile.Length;
                if (udmsize > 41943040)
                {
                    MessageBox.Show(EvdeVioResource._14);
                    return -1;
                }
            }
            else
            {
                myFile = new FileInfo(System.AppDomain.CurrentDomain.BaseDirectory + "udm.bin");
                udmsize = myFile.Length;
                FileInfo myFile2 = new FileInfo(binFileNameStr);
                long udmsize2 = myFile2.Length;
                if ((udmsize + udmsize2) > 41943040)
                {
                    // ErrorStopMark runs only when a packet index has been recorded; it resets the
                    // counters and the start flag.
                    if (GlobalManager.UDM_BinSet.UDM_PacketIndex != 0)
                    {
                        ErrorStopMark();
                    }
                    MessageBox.Show(EvdeVioResource._14);
                    return -1;
                }
            }

            Int32 nRetVal = -1;
            Int32 ret;
            string errmessage;

            bool isRunInDspMem = false;
            ret = 0;

            // The form's own Handle is passed here; this window's DefWndProc handles
            // HM_MSG_StreamEnd and HM_MSG_DebugHalt. A non-zero result shows a message, closes
            // this form and returns -1.
            ret = this.m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, this.m_nCreateMarkPackerCount);
            if (ret != 0)
            {
                if (GlobalManager.UDM_BinSet.UDM_PacketIndex != 0)
                {
                    ErrorStopMark();
                }
                MessageBox.Show(EvdeVioResource._9);
                nRetVal = -1;
                this.Close();
                return nRetVal;
            }
            nRetVal = 0;

            return nRetVal;
        }


        /// <summary>
        /// Aborts a cycle: it stops the document, zeroes the packet counters and records the cycle
        /// time. CalculateTime must run before m_bStartMarkFlag is cleared, because it does nothing
        /// once the flag is false.
        /// </summary>
        void ErrorStopMark()
        {
            m_doc.stopMark();
            this.m_nCreateMarkPackerCount = 0;
            this.m_nMarkDataCreateStatue = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;

            CalculateTime();
            this.m_bStartMarkFlag = false;
        }

        /// <summary>
        /// True from the moment a cycle starts until DebugHalt; both the register poll and the
        /// Space key check it before starting a cycle.
        /// </summary>
        private bool m_bMarkStatue = false;      //标记状态标志位
        /// <summary>
        /// True between Start and Stop; the Space key only starts a cycle while it is set.
        /// </summary>
        private bool m_bMarking = false;         //标志正在等待标记作用

        /// <summary>
        /// Set by processCommonMarkMode when the shapes and the data do not fit; StartMark and Stop
        /// reset it.
        /// </summary>
        private bool m_bDataProcessError = false;//数据处理错误
        #endregion
        #region 实现重载的Definition的消息处理过程
        /// <summary>
        /// Both device messages arrive as window messages on the UI thread, and base.DefWndProc
        /// still runs for them and for every other message.
        /// </summary>
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd:
                    // _processStreamEndMsg switches the device into execution mode. The mark lamp
                    // is set to normal afterwards, whether or not that succeeded.
                    _processStreamEndMsg();
                    WorkStatue ws = new WorkStatue();
                    ws.e_Action = Action.MarkIndicate;
                    ws.e_Statue = Statue.normal;
                    DisplayWorkStatue(ws);
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt:
                    // Halt closes the cycle. Bookkeeping runs first, then m_bMarkStatue is cleared
                    // so the poll and Space can start the next cycle, and CheckMotorStatue decides
                    // whether timer_WorkStatue resumes.
                    _processDebugHaltMsg();
                    ws = new WorkStatue();
                    ws.e_Action = Action.MarkIndicate;
                    ws.e_Statue = Statue.free;
                    DisplayWorkStatue(ws);
                    m_bMarkStatue = false;
                    timer_WorkStatue.Enabled = false;
                    CheckMotorStatue();
                    break;
            }

            base.DefWndProc(ref m);
        }

        /// <summary>
        /// Reads bit 0x1 of register 0x7C600064. If the bit is clear, timer_WorkStatue keeps
        /// running; if it is set, the device is reset, the error is reported and Stop is pressed. A
        /// failed read leaves the timer as it was.
        /// </summary>
        private void CheckMotorStatue()
        {
            UInt32 uRegVal = 0;
            if ((int)enumResult.HM_OK == m_clsDeviceManager.HM_RegRead_AsUInt(0x7C600064, 6, ref uRegVal))
            {
                timer_WorkStatue.Enabled = true;
                if ((uRegVal & 0x1) != 0x1)
                {
                    timer_WorkStatue.Enabled = true;
                }
                else
                {
                    m_clsDeviceManager.HM_DebugReset();
                    ShowMessage(EvdeVioResource._7, Statue.error);
                    WorkStatue ws = new WorkStatue();
                    ws.e_Action = Action.MarkIndicate;
                    ws.e_Statue = Statue.error;
                    DisplayWorkStatue(ws);
                    timer_WorkStatue.Enabled = false;
                    // Stop also disables the trigger poll and closes the database.
                    buttonX_Stop.PerformClick();
                }
            }
        }

        private void _processStreamEndMsg()
        {
            enumResult ret;
            //继续等待200ms, 确保第一个视频触发信号电平上升到高电平
            int waitStart = Environment.TickCount;
            while (Environment.TickCount - waitStart < 200) Application.DoEvents();

            //检查连接
            ret = m_clsDeviceManager._CheckConnectionState();
            // The 200 ms wait pumps messages with DoEvents, so timer ticks and other messages can
            // run in between. If the connection check then fails, execution mode is not entered.
            if (enumResult.HM_OK != ret)
            {
                return;
            }
            WorkStatue ws = new WorkStatue();
            ws.e_Action = Action.DataSend;
            ws.e_Statue = Statue.free;
            DisplayWorkStatue(ws);
            // Reached only with a live connection; the DataSend free state just before leaves only
            // the connection box lit.
            m_clsDeviceManager.HM_DebugEnterExecMode();
        }
        #endregion

        /// <summary>
        /// 启动标记电子监管码
        /// </summary>
        /// <param name="nMode"></param>
        /// <param name="binfileStr"></param>
        /// <param name="nMarkCount"></param>
        private void processCommonMarkMode(int nMode, string binfileStr, int nMarkCount)
        {
            if (File.Exists(binfileStr))
            {
                File.Delete(binfileStr);
            }
            HM_DAL_UdmGenerator udmGtr = new HM_DAL_UdmGenerator(binfileStr);
            string tmpMsgStr = "";
            // Generation follows a fixed order: Gen_Main, the document's default and fly
            // parameters, Gen_StartFly, the code data, then Gen_EndFly, a jump to 0,0,0, End_Main
            // and SaveToFile.
            udmGtr.Gen_Main();
            this.m_doc.UDMGenBin_DefaultParameter(nMode, this.m_doc.MarkType(), ref udmGtr);
            this.m_doc.UDMGenBin_FlyMarkParameter_old(nMode, ref udmGtr, false, true);

            // m_nIOTrigger is 0 for touch mode 0 and 1 for any other touch mode.
            if (GlobalManager.HM_GlobalData._SystemParam.m_TouchMode == 0)//软件同步
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 0;
            }
            else//硬件同步
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 1;
            }
            udmGtr.Gen_StartFly(GlobalManager.FlyMarkData.n_TriggerDelayTime);

            List<LorderiaShape> LorderiaShapeList = new List<LorderiaShape>();
            List<LorderiaShape> BarCodeShapeList = new List<LorderiaShape>();
            List<LorderiaShape> TextShapeList = new List<LorderiaShape>();
            List<frmCadDoc.ElectronicSupervisionCodeData> ESData = new List<frmCadDoc.ElectronicSupervisionCodeData>();
            // Only Barcode and Text shapes are collected; shapes of any other type are ignored.
            m_doc.m_core.GetAllEntities(ref LorderiaShapeList);

            foreach (LorderiaShape tmp in LorderiaShapeList)
            {
                LorderiaShape es = tmp;
                if (es.ShapeType == LorderiaShapeType.Barcode)
                {
                    BarCodeShapeList.Add(es);
                }
                else if (es.ShapeType == LorderiaShapeType.Text)
                {
                    TextShapeList.Add(es);

                }
            }

            // A cycle needs at least nReadRecordNum barcode shapes. For example, with 4 codes per
            // cycle and 3 barcode shapes, the error flag is set and StartMark stops the run.
            if (BarCodeShapeList.Count< GlobalManager.ElectronicSupervisionCodeMark.nReadRecordNum )
            {
                MessageBox.Show(EvdeVioResource._15);
                m_bDataProcessError = true;
                return;
            }
            // Bubble sort by Id in ascending order; barcode shapes with Ids 7, 2 and 5 end up in
            // ESData as 2, 5, 7.
            for (int i = 0; i < BarCodeShapeList.Count; ++i)
            {
                for (int j = 0; j < BarCodeShapeList.Count - 1 - i; j++)
                {
                    if (BarCodeShapeList[j].Id > BarCodeShapeList[j + 1].Id)
                    {
                        LorderiaShape tempESD = BarCodeShapeList[j + 1];
                        BarCodeShapeList[j + 1] = BarCodeShapeList[j];
                        BarCodeShapeList[j] = tempESD;
                    }
                }
            }
            for (int i = 0; i < BarCodeShapeList.Count; ++i)
            {
                frmCadDoc.ElectronicSupervisionCodeData es = new frmCadDoc.ElectronicSupervisionCodeData();
                es.BarCodeShape = (DrataTix.HM_Barcode)BarCodeShapeList[i];
                // Each barcode takes the first text with the same ChangeTextID, and the matched
                // text is removed so it cannot be paired twice. A barcode without a match is added
                // with no TextShape assigned.
                for (int j = 0; j < TextShapeList.Count; ++j)
                {


                    if (((DrataTix.HM_Barcode)BarCodeShapeList[i]).ChangeTextID == ((DrataTix.HM_Text2D)TextShapeList[j]).ChangeTextID)
                    {
                        es.TextShape = (DrataTix.HM_Text2D)TextShapeList[j];
                        TextShapeList.RemoveAt(j);
                        break;
                    }
                }
                ESData.Add(es);
            }

            // Any text left over has no barcode partner, which is treated as a data error.
            if (TextShapeList.Count > 0)
            {
                MessageBox.Show(EvdeVioResource._16);
                m_bDataProcessError = true;
                return;
            }

            List<string> BarCodeManageList = new List<string>();
            // Takes the first nReadRecordNum codes, or fewer if BarCodeList is shorter; these are
            // the same head entries that _processDebugHaltMsg later flags and removes. For
            // example, with 5 queued and nReadRecordNum 2, the first two go into this cycle.
            for (int i = 0; i < GlobalManager.ElectronicSupervisionCodeMark.nReadRecordNum; ++i)
            {
                if (!(BarCodeList.Count > i))
                {
                    break;
                }
                BarCodeManageList.Add(BarCodeList[i]);
            }
            // ESData holds one entry per barcode shape, so the else branch is reached only when
            // there are no barcode shapes at all.
            if (ESData.Count > 0)
            {
                m_doc.barcodeElectronicSupervisionCodeCreateUdmBin(ref udmGtr, BarCodeManageList, ESData);
            }
            else
            {
                MessageBox.Show(EvdeVioResource._8);
                WorkStatue ws = new WorkStatue();
                ws.e_Action = Action.MarkIndicate;
                ws.e_Statue = Statue.error;
                buttonX_Stop.PerformClick();
                return;
            }
            udmGtr.Gen_EndFly();
            udmGtr.Gen_Jump(0f, 0f, 0f);
            udmGtr.End_Main();
            udmGtr.SaveToFile(binfileStr);

        }

        void _processDebugHaltMsg()
        {
            // CalculateTime needs m_bStartMarkFlag still true, so it runs before the flag is
            // cleared.
            CalculateTime();
            this.m_bStartMarkFlag = false;
            #region 读取寄存器停止安全门检测
            StopSafeDoorCheck();
            #endregion
            #region 将标记过的条码写入管理的数据库中
            // Flags and drops the head of BarCodeList once per code sent in this cycle; with 5
            // queued and nReadRecordNum 2, codes 1 and 2 are flagged and 3 remain. When bStatue is
            // false, the database is opened and closed around each single update.
            for (int i = 0; i < GlobalManager.ElectronicSupervisionCodeMark.nReadRecordNum; ++i)
            {
                if (!(BarCodeList.Count > 0))
                {
                    break;
                }
                if (!GlobalManager.DataBase.bStatue)
                {
                    GlobalManager.DataBase.OpenDataBase();
                    GlobalManager.DataBase.UpdataFlag(BarCodeList[0]);
                    GlobalManager.DataBase.CloseDataBase();
                }
                else
                {
                    GlobalManager.DataBase.UpdataFlag(BarCodeList[0]);
                }
                BarCodeList.RemoveAt(0);
            }
            NotMarkNumDisplay();
            // An empty queue ends the run through Stop.
            if (BarCodeList.Count == 0)
            {
                buttonX_Stop.PerformClick();
            }
            #endregion
        }

        /// <summary>
        /// With a live connection this only pauses timer_WorkStatue; the CheckMotorStatue call in
        /// the halt handler can turn it back on.
        /// </summary>
        private void StopSafeDoorCheck()
        {
            enumResult ret;
            if (enumResult.HM_OK != (ret = m_clsDeviceManager._CheckConnectionState()))
            {
                return;
            }
            else
            {
                timer_WorkStatue.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the cycle time as days:hours:minutes:seconds.milliseconds with unpadded seconds,
        /// so a 1.25 s cycle shows 00:00:00:1.250. It also adds the cycle to m_TotalMarkTime and
        /// restarts the idle clock at the end time.
        /// </summary>
        private void CalculateTime()
        {
            if (m_bStartMarkFlag)
            {
                m_TimeEndMark = DateTime.Now;
                m_FreeStartTime = m_TimeEndMark;
                m_OneShapeTimeMark += ((m_TimeEndMark - m_TimeStartMark));
                string msg = null;
                m_TotalMarkTime += m_OneShapeTimeMark;
                msg = msg + m_OneShapeTimeMark.Days.ToString().PadLeft(2, '0') + ":";
                msg = msg + m_OneShapeTimeMark.Hours.ToString().PadLeft(2, '0') + ":";
                msg = msg + m_OneShapeTimeMark.Minutes.ToString().PadLeft(2, '0') + ":";
                msg = msg + m_OneShapeTimeMark.Seconds.ToString() + "." + m_OneShapeTimeMark.Milliseconds.ToString("F0").PadLeft(3, '0');
                textBoxX_PerTime.Text = msg;
                m_OneShapeTimeMark = new TimeSpan(0);
            }
        }

        private void DrugElectronicSupervisionCodeMarkForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the settings read in Load, including the limit values written by the limit
            // controls.
            OblaTia.form.ElectronicSupervisionCode.WriteXml();
        }

        private void buttonX_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void checkBoxX_Select_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checking the box stores the text box value as the limit if it parses. Unchecking only
        /// clears the enable flag and keeps the stored number.
        /// </summary>
        private void checkBoxX_LimitMarkNum_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_LimitMarkNum.Checked)
            {

                int nLimit;
                if (int.TryParse(textBoxX_MaxMarkNum.Text, out nLimit))
                {
                    GlobalManager.ElectronicSupervisionCodeMark.nLimitRecordNum = nLimit;
                }
                GlobalManager.ElectronicSupervisionCodeMark.bLimitRecordEnable = true;
            }
            else
            {
                GlobalManager.ElectronicSupervisionCodeMark.bLimitRecordEnable = false;
            }
        }

        /// <summary>
        /// Allows only digits and backspace (char 8). Once the box holds 8 characters further
        /// digits are refused but backspace still works, which keeps typed values below the 1e9
        /// bound checked in TextChanged.
        /// </summary>
        private void textBoxX_MaxMarkNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            int nlen = 0;
            if (char.IsNumber(e.KeyChar) || e.KeyChar == (char)8)
            {
                nlen = textBoxX_MaxMarkNum.Text.Length;
                if (nlen > 7)
                {
                    if (e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                }
                else
                    e.Handled = false;
            }
            else
                e.Handled = true;

        }

        /// <summary>
        /// Empty text is flagged and leaves the stored limit unchanged. A value from 0 up to but
        /// not including 1e9 clears the error and becomes nLimitRecordNum.
        /// </summary>
        private void textBoxX_MaxMarkNum_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxX_MaxMarkNum.Text.Length == 0)
            {
                this.errorProvider1.SetError(textBoxX_MaxMarkNum, "Input not valid...");
                return;
            }
            double x = System.Convert.ToDouble(this.textBoxX_MaxMarkNum.Text);
            if (x < 0 || x >= 1e9)
            {
                this.errorProvider1.SetError(textBoxX_MaxMarkNum, "value should be greater than or equal to 0 and less than or equals to 1000000000...");
            }
            else
            {
                this.errorProvider1.SetError(textBoxX_MaxMarkNum, "");
                GlobalManager.ElectronicSupervisionCodeMark.nLimitRecordNum = int.Parse(textBoxX_MaxMarkNum.Text);
            }
        }

        private void DrugElectronicSupervisionCodeMarkForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Space reaches the form first. It starts a cycle only during a
            // run and when no cycle is in progress, with the same flag handling as the trigger
            // poll.
            if (e.KeyCode == Keys.Space)
            {
                e.Handled = true;
                if (!m_bMarkStatue && m_bMarking)
                {
                    m_bMarkStatue = true;
                    this.StartMark();
                    m_bMarkStatue = m_bStartMarkFlag;
                }
            }
        }
        private void DrugElectronicSupervisionCodeMarkForm_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private int NotMarkNum = 0;
        /// <summary>
        /// Queue of codes still to mark. Start and AffirmImport fill it, and _processDebugHaltMsg
        /// consumes it from the front.
        /// </summary>
        private List<string> BarCodeList = new List<string>();
        /// <summary>
        /// Cycles started in the current run; Stop zeroes it.
        /// </summary>
        private int m_nLimitMarkCount = 0;
        /// <summary>
        /// Fires every 200 ms while enabled.
        /// </summary>
        private void timer_WorkStatue_Tick(object sender, EventArgs e)
        {
            CheckMotorStatue();
        }

        /// <summary>
        /// Acts only with a live connection. It resets the device, pumps messages once, re-enables
        /// the motors and reads bit 0x1 of 0x7C600064 again, then shows resource _17 if the bit is
        /// clear and _18 if it is set.
        /// </summary>
        private void buttonX_ReSet_Click(object sender, EventArgs e)
        {
            UInt32 uRegVal = 0;
            enumResult ret;
            if (enumResult.HM_OK != (ret = m_clsDeviceManager._CheckConnectionState()))
            {
                return;
            }
            m_clsDeviceManager.HM_DebugReset();
            Application.DoEvents();
            m_clsDeviceManager.HM_MotorReEnable();
            m_clsDeviceManager.HM_RegRead_AsUInt(0x7C600064, 6, ref uRegVal);

            if ((uRegVal & 0x1) != 0x1)
            {
                MessageBox.Show(EvdeVioResource._17);
            }
            else
            {
                MessageBox.Show(EvdeVioResource._18);
            }
        }

        private void buttonX_Select_Click(object sender, EventArgs e)
        {
            // The database is open only while the dialog is shown; an exception skips the close
            // and its message is shown instead.
            try
            {
                GlobalManager.DataBase.OpenDataBase();
                SelectDataBase select= new SelectDataBase();
                select.ShowDialog();
                select.Dispose();
                
                GlobalManager.DataBase.CloseDataBase();

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        /// <summary>
        /// Widens the form by panelEx2's width before showing the panel, and hides the panel before
        /// narrowing the form, which undoes the shrink applied in Load.
        /// </summary>
        private void checkBoxX_Remark_CheckedChanged(object sender, EventArgs e)
        {
            int height = 0;
            int width = 0;
            if (checkBoxX_Remark.Checked)
            {
                width = this.Size.Width + panelEx2.Width;
                height = this.Size.Height;
                this.Size = new Size(width, height);
                panelEx2.Visible = true;
            }
            else
            {
                panelEx2.Visible = false;
                width = this.Size.Width - panelEx2.Width;
                height = this.Size.Height;
                this.Size = new Size(width, height);
            }
        }

        private void buttonX_Insert_Click(object sender, EventArgs e)
        {
            
            // Accepts a code of at least 20 characters whose first 5 characters equal
            // stCurrectProductCode and for which CheckSameOutSideBarCodeData returns 0. An
            // accepted code is only staged in the list box until AffirmImport.
            string stBarCode = this.textBoxX_BarCode.Text;
            if (!(stBarCode.Length < 20))
            {
                string st = stBarCode.Substring(0, 5);
                if (st.Equals(GlobalManager.ElectronicSupervisionCodeMark.stCurrectProductCode))
                {
                    GlobalManager.DataBase.OpenDataBase();
                    if (GlobalManager.DataBase.CheckSameOutSideBarCodeData(stBarCode) == 0)
                    {
                        this.listBox_InsertBarCode.Items.Add(stBarCode);
                    }
                    else
                        MessageBox.Show(EvdeVioResource._19);
                    GlobalManager.DataBase.CloseDataBase();

                }
                else
                    MessageBox.Show(EvdeVioResource._20);
            }
            else
                MessageBox.Show(EvdeVioResource._20);

        }

        private void buttonX_Delete_Click(object sender, EventArgs e)
        {
            // Removes the selected staged code; nothing is written to the database.
            this.listBox_InsertBarCode.Items.Remove(this.listBox_InsertBarCode.SelectedItem);
        }

        private void buttonX_AffirmImport_Click(object sender, EventArgs e)
        {
            // Each staged code is inserted into the database and appended to the end of
            // BarCodeList, so during a run it is marked after the codes already queued. The list
            // box is then cleared.
            GlobalManager.DataBase.OpenDataBase();
            for (int i = 0; i < listBox_InsertBarCode.Items.Count; ++i)
            {
                GlobalManager.DataBase.InsertOutSideBarCodeData(listBox_InsertBarCode.Items[i].ToString());
                this.BarCodeList.Add(listBox_InsertBarCode.Items[i].ToString());

            }
            GlobalManager.DataBase.CloseDataBase();
            listBox_InsertBarCode.Items.Clear();
            MessageBox.Show(EvdeVioResource._21);
        }

        private void checkBoxX_Remark_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void checkBoxX_Remark_KeyDown(object sender, KeyEventArgs e)
        {


        }

    }
}
