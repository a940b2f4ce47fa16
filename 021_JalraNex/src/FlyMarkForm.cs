/*
 * Runs a fly-marking session against a connected marking card. The selected CAD document is turned
 * into a UDM binary (udm.bin or flyudm.bin), the binary is downloaded through the device manager,
 * and the device messages that follow arrive in DefWndProc. Depending on the checkboxes,
 * DefWndProc either re-arms the device, chains the next mark with a new jump number, or returns
 * the window to idle. The constructor fills the document combo and restores settings from
 * GlobalManager.FlyMarkData, and Load applies the document angle and zeroes the card's count and
 * time registers. Five Statue fields feed DisplayStatue, which recolours the status boxes, while
 * several timers poll work status, safe door and encoder speed. The check and text handlers write
 * their values straight into GlobalManager.FlyMarkData, which is saved when the window closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using LORDERIA.ObjectLibrary;
using EvdeVio.Object;
using DevComponents.DotNetBar.Controls;
namespace JalraNex
{
    public partial class FlyMarkForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Incremented after each successful download in StartMark, ContinueStartMark and
        /// _processDebugHaltMsg, and reset by buttonX_CountClear_Click. The total box itself is
        /// rewritten from the card's count register by MarkStatue.
        /// </summary>
        private int m_MarkTotalCount = 0;
        /// <summary>
        /// Shown in textBoxX_MarkCount after each successful StartMark or ContinueStartMark
        /// download. buttonX_CountClear_Click resets m_MarkCount and m_MarkTotalCount, not this
        /// field.
        /// </summary>
        private int m_MarkShapeCount = 0;	     //has mark Shape count
        private double m_PerTime = 0.0;
        /// <summary>
        /// Created in FlyMarkForm_Load and started in _processStreamEndMsg, so Load must have run
        /// before the first stream-end message arrives.
        /// </summary>
        private Stopwatch m_watch = null;        
        private long m_TotalTime = 0;
        private int m_FreeTime = 0;
        private int MarkTime = 0;                //no use
        private int m_gabTime = 0;
        private System.Windows.Forms.Timer m_freeTimer = null;
        /// <summary>
        /// Elapsed day, hour, minute and second counters that timerCD_Tick advances and formats
        /// into textBoxXTotalTime.
        /// </summary>
        private EvdeVio.Object.Dialog.dateStruct m_totalTimeStruct = new EvdeVio.Object.Dialog.dateStruct();

        private bool m_isNeedFreshView = false;              //need Fresh View flag  no use

        /// <summary>
        /// Passed as nMode to both UDM builders. It starts at 1 and nothing in this class changes
        /// it.
        /// </summary>
        private int m_workMode = 1;                       //Work Mode
        /// <summary>
        /// Gate checked at the top of DefWndProc. StartMark and ContinueStartMark set it, and both
        /// stop paths clear it, so device messages that arrive after a stop fall straight through
        /// to the base handler.
        /// </summary>
        private bool m_bReciveEnable = true;             //message





        /// <summary>
        /// Same order as the combo items, which the constructor adds one per document. Index 0
        /// becomes the first current document.
        /// </summary>
        private List<frmCadDoc> m_DocList = null;
        /// <summary>
        /// Document whose shapes are written into the UDM file. Its fly-mark angle is applied while
        /// it is current and removed again when the selection changes or the window closes.
        /// </summary>
        private frmCadDoc m_CurrectMarkDoc = null;

        private HM_CSComm.clsDeviceManager m_clsDeviceManager = null;

        /// <summary>
        /// Local record of the laser pointer state, flipped on each button press. It is not read
        /// back from the device.
        /// </summary>
        private bool m_bRedLight = false;

        /// <summary>
        /// Cleared by _processStopMark and _processStop. _processDebugHaltMsg downloads the next
        /// program only while it is true.
        /// </summary>
        private bool m_isRecycleMark = true;//cyclic mark

        /// <summary>
        /// Copied into m_lastTickCount in _processStreamEndMsg. Nothing in this class changes it.
        /// </summary>
        private int m_tickCount = 0;

        /// <summary>
        /// Counts cdTimer ticks and returns to 0 every 60 ticks, when one second is added to
        /// m_totalTimeStruct.
        /// </summary>
        private int m_totalTick = 0;

        private int m_MarkCount = 0;
        private long m_lastMarkTime = 0;
        private long m_everyMarkTime = 0;
        private int m_lastTickCount = 0;

        private string m_exePathStr = "";

        int m_nHeadPosition = 0;
        int m_nTrailPosition = 0;
        /// <summary>
        /// Safe-door mode set through SetSafeDoorStatue. 0 skips the door check; 1 and 2 both stop
        /// marking and show a message when bit 2 of register 0x7C620008 is clear.
        /// </summary>
        int m_stSafeDoor = 0;

        /// <summary>
        /// Jump-number index passed as nMarkCount to writeShapeFlyMarkData_bin. It advances after
        /// each build when m_JumpTextExist is true and goes back to 0 through
        /// buttonX_JumpNumClear_Click.
        /// </summary>
        private int m_nJumpNumCount = 0;
        private float fSpeed = 0;
        /// <summary>
        /// Set from outside this class. When true, DefWndProc chains marks on the host, rebuilding
        /// the program with a new jump number. When false, the generated program gets a looping
        /// tail instead (see processCommonMarkMode).
        /// </summary>
        public bool m_JumpTextExist = false;
        /// <summary>
        /// Last card mark count seen by MarkStatue. The per-mark time register is re-read only when
        /// the count differs from this value.
        /// </summary>
        private uint m_nMarkNumCount = 0;
        //状态
        private Statue m_ConnectStatue = Statue.free;
        /// <summary>
        /// Each Statue field is read only by its own case in DisplayStatue: connect, ready, data
        /// manager, data send and mark indicate.
        /// </summary>
        private Statue m_ReadyStatue = Statue.free;
        private Statue m_DataManagerStatue = Statue.free;
        private Statue m_DataSendStatue = Statue.free;
        private Statue m_MarkIndicateStatue = Statue.free;

        //错误信息
        private string m_stDeviceConnectErrorMessage = EvdeVioResource._25;
        /// <summary>
        /// Each of these texts is put in textBoxX_NewPrompt by DisplayStatue when the matching
        /// status is error. m_stDeviceConnectErrorMessage is also written into the alarm box on
        /// disconnect.
        /// </summary>
        private string m_stWorkErrorMessage = EvdeVioResource._26;
        private string m_stDataManagerErrorMessage = EvdeVioResource._27;
        private string m_stDataSendErrorMessage = EvdeVioResource._28;
        private string m_stMarkIndicateErrorMessage = EvdeVioResource._29;

        //正常信息 
        private string m_stDeviceConnectNormalMessage = EvdeVioResource._30;
        /// <summary>
        /// Shown in textBoxX_NewPrompt by DisplayStatue when the matching status is normal. The
        /// free state clears the prompt instead.
        /// </summary>
        private string m_stWorkNormalMessage = EvdeVioResource._31;
        private string m_stDataManagerNormalMessage = EvdeVioResource._32;
        private string m_stDataSendNormalMessage = EvdeVioResource._33;
        private string m_stMarkIndicateNormalMessage = EvdeVioResource._34;
        int markcount = 0;//nouse
        /// <summary>
        /// Last valid value from the wait-time box. It is mirrored into
        /// FlyMarkData.n_TriggerDelayTime, which processCommonMarkMode passes to Gen_StartFly.
        /// </summary>
        private uint m_nWaitTime = 0;
        /// <summary>
        /// Computed when the encoder test starts as PI times diameter divided by four times the
        /// line count. For example, diameter 50 and 1000 lines gives 157.08 / 4000 ≈ 0.03927 per
        /// count.
        /// </summary>
        double EncorderFactor = 0;    //编码器一个脉冲 表示的距离
        public frmMain father = null;
        /// <summary>
        /// Set by ProcessCmdKey when Space is pressed. The first of the four CheckedChanging
        /// handlers to run consumes it and cancels that change. FlyMarkForm_KeyUp clears it when
        /// Space is released.
        /// </summary>
        private bool m_bSpacePress = false;            //空格键动作标记
        /// <summary>
        /// Board index handed to dllComm.HM_RegRead_Single by RegRead_DataIn. It stays 0 here.
        /// </summary>
        private int m_nActiveIndex = 0;
        private System.Windows.Forms.Timer timer_SpeedStatus;
        private DevComponents.DotNetBar.LabelX labelX5;
        private System.Windows.Forms.Timer timer_SafeDoorStatue;
        /// <summary>
        /// Container that the designer adds the timers and errorProvider1 to. Dispose releases it
        /// together with them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Construct
        /// <summary>
        /// Builds only the controls and the declaration label. With no document list or device
        /// manager, any handler that touches m_DocList, m_CurrectMarkDoc or m_clsDeviceManager
        /// needs the other constructor.
        /// </summary>
        public FlyMarkForm()                          //No Doc Start
        {
            InitializeComponent();


            labelX_Declare.Text = EvdeVioResource._35;
            this.CenterToScreen();
        }
        /// <summary>
        /// Write-only. Setting Checked raises CheckedChanging, which is cancelled if a Space press
        /// is still pending.
        /// </summary>
        public bool SelectCheckEnable { set { this.checkBoxX_SelectMark.Checked = value; } }
        /// <summary>
        /// Main constructor. It needs a non-empty document list, because m_DocList[0] is read, and
        /// a device manager, because the connection state is queried at once.
        /// </summary>
        public FlyMarkForm(List<frmCadDoc> docList, HM_CSComm.clsDeviceManager deviceManager)   //initial
        {
            InitializeComponent();
           
            labelX_Declare.Text = EvdeVioResource._35;
            m_DocList = docList;
            // The combo items are added in list order so that combo index i names m_DocList[i].
            foreach (frmCadDoc doc in m_DocList)
            {
                comboBoxEx_MarkDoc.Items.Add(doc.Text);
            }
            if (m_DocList != null)
            {
                // m_CurrectMarkDoc is set before SelectedIndex, so the SelectedIndexChanged this
                // raises finds the same document and applies no angle. FlyMarkForm_Load applies
                // the angle later.
                m_CurrectMarkDoc = m_DocList[0];
                comboBoxEx_MarkDoc.SelectedIndex = 0;
            }

            m_clsDeviceManager = deviceManager;
            buttonX_HandMark.Enabled = true;        //置能
            // The 1 ms interval drives timerCD_Tick. The clock adds a second every 60 ticks, so
            // the displayed time follows the tick rate the Windows Forms timer actually delivers.
            // The timer is disposed when the form closes.
            System.Windows.Forms.Timer cdTimer = new System.Windows.Forms.Timer();
            cdTimer.Enabled = true;
            cdTimer.Interval = 1;
            cdTimer.Tick += new EventHandler(timerCD_Tick);
            this.FormClosed += (s, args) => cdTimer.Dispose();
            this.CenterToScreen();
            // Restores the controls from FlyMarkData. Setting each Checked raises its
            // CheckedChanged handler, which writes the same value back, and setting the text boxes
            // runs their TextChanged validation.
            textBoxX_MarkDistance.Text = GlobalManager.FlyMarkData.m_fMarkSpace.ToString("F1");
            checkBoxX_SameSpaceMark.Checked = GlobalManager.FlyMarkData.m_SameDistanceMarkEnable;
            checkBoxX_OutMachine.Checked = GlobalManager.FlyMarkData.m_OutMachineEnable;
            checkBoxX_RealTime_Refresh.Checked = GlobalManager.FlyMarkData.m_bRealRefresh;
            textBoxX_WaitTime.Text = GlobalManager.FlyMarkData.n_TriggerDelayTime.ToString();
            checkBoxX_triggerMark.Checked = GlobalManager.FlyMarkData.m_bIOTriggerEnable;
            // Decides which status row is shown first: work normal when the connection check
            // returns HM_OK, connect error otherwise.
            if (m_clsDeviceManager._CheckConnectionState() == HM_Common.enumResult.HM_OK)
            {
                m_ReadyStatue = Statue.normal;
                DisplayStatue(Action.Ready);
            }
            else
            {
                m_ConnectStatue = Statue.error;
                DisplayStatue(Action.Connect);
            }
            // Starting m_nIOTrigger value, taken from the system touch mode. processCommonMarkMode
            // recomputes it on every build, also taking the trigger checkbox into account.
            if (GlobalManager.HM_GlobalData._SystemParam.m_TouchMode == 0)
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 0;
            }
            else
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 1;
            }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Selects a document by its Text. Setting the combo Text raises SelectedIndexChanged,
        /// which moves the fly angle to that document. If no name matches, nothing changes.
        /// </summary>
        public void SetCurrectDoc(frmCadDoc doc)                    //Set Current Doc
        {
            foreach (frmCadDoc document in this.m_DocList)
            {
                if (document.Text == doc.Text)
                {
                    comboBoxEx_MarkDoc.Text = doc.Text;
                    break;
                }
            }
        }
        /// <summary>
        /// SafeDoorCheck on
        /// </summary>
        /// <returns></returns>
        private int StartSafeDoorCheck()
        {
            uint u32Data = 0;
            if (m_clsDeviceManager.HM_RegRead_AsUInt(0x7C620008, (byte)HM_CSComm.clsDeviceManager.enumRegDataType.HMREG_UINT, ref u32Data) == 0)
            {
                if ((u32Data & 0x04) != 4)
                {
                    MessageBox.Show(EvdeVioResource._22);
                    return 1;
                }
            }

            // Once started, timer_SafeDoorStatue_Tick re-reads the same bit every 200 ms during
            // marking.
            timer_SafeDoorStatue.Interval = 200;
            timer_SafeDoorStatue.Enabled = true;
            return 0;
        }
        /// <summary>
        /// SafeDoorCheck off
        /// </summary>
        private void StopSafeDoorCheck()
        {
            // The timer is turned off only when _CheckConnectionState returns 0. Otherwise it
            // keeps running.
            if (m_clsDeviceManager._CheckConnectionState() == 0)
            {
                timer_SafeDoorStatue.Enabled = false;
            }
        }
        /// <summary>
        /// Disables the three upper panels and every mark-related button in one step, leaving only
        /// the remaining controls usable.
        /// </summary>
        private void ConnectError_ControlDisable()			//Connect Error free
        {
            groupPanel1.Enabled = false;
            groupPanel2.Enabled = false;
            groupPanel3.Enabled = false;
            buttonX_RedLight.Enabled = false;
            buttonX_StopMark.Enabled = false;
            buttonX_HandMark.Enabled = false;
            buttonX_CountClear.Enabled = false;
            buttonX_ReSet.Enabled = false;
        }
        #endregion

        #region Event Respond

        private void buttonX_SpeedSet_Click(object sender, EventArgs e)
        {
        }
        private void speedSet_AlterAngleAction(object sender, OblaTia.form.AlterAngleMarkEventArgs e)
        {
            // Applies the angle carried by the event to the current document through the same
            // AlterFlyMarkAngle call used for the saved angle.
            m_CurrectMarkDoc.AlterFlyMarkAngle(e.m_dAngle);
        }
        private void buttonX_ModeSet_Click(object sender, EventArgs e)
        {
            // Modal work-mode dialog. It is disposed right after it closes, so it holds no handles
            // between uses.
            OblaTia.form.FlyMarkWorkMode mode = new OblaTia.form.FlyMarkWorkMode();
            mode.ShowDialog();
            mode.Dispose();
        }
        /// <summary>
        /// Mirrors the checkbox into FlyMarkData.m_bRealRefresh, which is saved on closing.
        /// </summary>
        private void checkBoxX_RealTime_Refresh_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_RealTime_Refresh.Checked)
            {
                GlobalManager.FlyMarkData.m_bRealRefresh = true;
            }
            else
            {
                GlobalManager.FlyMarkData.m_bRealRefresh = false;
            }
        }
        /// <summary>
        /// The loop does not break. If two documents share a name, each match swaps again, so the
        /// last matching document ends up current.
        /// </summary>
        private void comboBoxEx_MarkDoc_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (frmCadDoc doc in this.m_DocList)
            {
                if (doc.Text == comboBoxEx_MarkDoc.Text)
                {
                    if (this.m_CurrectMarkDoc != doc)
                    {
                        // Swaps the angle by removing it from the old document and applying it to
                        // the new one. With dAngle 5, the old document gets -5 and the new one +5,
                        // so only one document carries the angle at a time.
                        m_CurrectMarkDoc.AlterFlyMarkAngle(-GlobalManager.FlyMarkData.dAngle);//关闭以前角度
                        m_CurrectMarkDoc = doc;
                        m_CurrectMarkDoc.AlterFlyMarkAngle(GlobalManager.FlyMarkData.dAngle);
                    }
                }
            }
        }
        /// <summary>
        /// control on 
        /// </summary>
        private void displayEnable()
        {
            // Idle layout: mark controls and settings enabled, stop disabled. displayDisable below
            // is the exact mirror for the running state.
            buttonX_HandMark.Enabled = true;
            buttonX_StopMark.Enabled = false;
            comboBoxEx_MarkDoc.Enabled = true;
            checkBoxX_RealTime_Refresh.Enabled = true;
            checkBoxX_SameSpaceMark.Enabled = true;
            checkBoxX_triggerMark.Enabled = true;
            buttonX_ModeSet.Enabled = true;
            textBoxX_MarkDistance.Enabled = true;
        }
        /// <summary>
        /// control off
        /// </summary>
        private void displayDisable()
        {
            buttonX_HandMark.Enabled = false;
            buttonX_StopMark.Enabled = true;
            comboBoxEx_MarkDoc.Enabled = false;
            checkBoxX_RealTime_Refresh.Enabled = false;
            checkBoxX_SameSpaceMark.Enabled = false;
            checkBoxX_triggerMark.Enabled = false;
            buttonX_ModeSet.Enabled = false;
            textBoxX_MarkDistance.Enabled = false;
        }


        /// <summary>
        /// Single-shot or trigger start for the hand-mark button. It checks that there is something
        /// to mark, builds udm.bin, downloads it, and updates the counters. The card's run then
        /// reports back through DefWndProc.
        /// </summary>
        private void StartMark()        //begin Mark Fly
        {
            int nRet = 0;
            string dataTxtStr = this.m_exePathStr + "shapedata.txt";
            string binFileNameStr = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";

            m_bReciveEnable = true;
            m_isRecycleMark = true;
            displayDisable();                    //control off
            // With selection marking on, only the zoom control's selected shapes count. Otherwise
            // every mark entity of the document counts. Zero shows a message and stops before
            // anything is built.
            if (this.checkBoxX_SelectMark.Checked)
            {
                if (this.m_CurrectMarkDoc.m_HansZoomCtrl.Get_Select_Count() == 0)
                {
                    MessageBox.Show(EvdeVioResource._8);      //have none obj
                    return;
                }
            }
            else if (this.m_CurrectMarkDoc.GetMarkEntityCount() == 0)
            {
                MessageBox.Show(EvdeVioResource._8);                  //have none obj
                return;
            }
            // Shows the data-manager step before building unless a connection error is already
            // displayed.
            if (m_ConnectStatue != Statue.error)
            {
                m_DataSendStatue = Statue.normal;
                DisplayStatue(Action.DataManager);
            }
            // Builds udm.bin with the current jump index. The index is advanced below only after
            // the download succeeds.
            processCommonMarkMode(this.m_workMode, binFileNameStr, this.m_nJumpNumCount);
            int nReturn = -1;
            nReturn = DownLoadUdmAndRun(binFileNameStr);
            if (nReturn == 0)
            {
                m_MarkShapeCount++;
                m_MarkTotalCount++;
                if (this.m_JumpTextExist)
                {
                    this.m_nJumpNumCount++;
                }
                // Repaints the document only when real-time refresh is on and the document has
                // jump text, so the view shows the next number.
                if ((this.checkBoxX_RealTime_Refresh.Checked) && (this.m_JumpTextExist))
                {
                    this.m_CurrectMarkDoc.m_HansZoomCtrl.UnlockCurrectImage();
                    this.m_CurrectMarkDoc.Invalidate(true);
                    this.Invalidate(true);
                }
                this.textBoxX_MarkCount.Text = m_MarkShapeCount.ToString();
                // A download error sets the send status to error, which DisplayStatue paints red
                // in the connect, work and send boxes.
                if (m_ConnectStatue != Statue.error)
                {
                    m_DataSendStatue = Statue.normal;
                    DisplayStatue(Action.DataSend);
                }
            }
            else
            {
                m_DataSendStatue = Statue.error;
                DisplayStatue(Action.DataSend);
            }
        }

        //Continue Extent
        private void ContinueStartMark()           //Continue Start Mark
        {
            int nRet = 0;
            string dataTxtStr = this.m_exePathStr + "shapedata.txt";
            string binFileNameStr = AppDomain.CurrentDomain.BaseDirectory + "flyudm.bin";

            m_bReciveEnable = true;
            m_isRecycleMark = true;
            this.buttonX_HandMark.Enabled = false;            //control
            this.buttonX_StopMark.Enabled = true;
            this.comboBoxEx_MarkDoc.Enabled = false;
            // Clears the mark indication before the new program is built.
            m_MarkIndicateStatue = Statue.free;
            DisplayStatue(Action.MarkIndicate);
            if (m_ConnectStatue != Statue.error)
            {
                m_DataManagerStatue = Statue.normal;
                DisplayStatue(Action.DataManager);
            }
            if (this.m_JumpTextExist)
            {
                ContinueFlyMarkMode(this.m_workMode, binFileNameStr, this.m_nJumpNumCount);
                this.m_nJumpNumCount++;
            }
            else
            {
                // Without jump text, index 0 is always written, so every continued program carries
                // the same content.
                ContinueFlyMarkMode(this.m_workMode, binFileNameStr, 0);
            }
            int nReturn = -1;
            nReturn = DownLoadUdmAndRun(binFileNameStr);
            if (nReturn == 0)
            {
                m_MarkShapeCount++;
                m_MarkTotalCount++;
                if ((this.checkBoxX_RealTime_Refresh.Checked) && (this.m_JumpTextExist))
                {
                    this.m_CurrectMarkDoc.m_HansZoomCtrl.UnlockCurrectImage();
                    this.m_CurrectMarkDoc.Invalidate(true);
                    this.Invalidate(true);
                }
                this.textBoxX_MarkCount.Text = m_MarkShapeCount.ToString();
                if (m_ConnectStatue != Statue.error)
                {
                    m_DataSendStatue = Statue.normal;
                    DisplayStatue(Action.DataSend);
                }
            }
            else
            {
                m_DataSendStatue = Statue.error;
                DisplayStatue(Action.DataSend);
            }
        }
        /// <summary>
        /// Order matters: Gen_Main, the document's default and fly parameters, Gen_StartFly, the
        /// shape data, Gen_EndFly_Card, an optional tail, End_Main, and finally SaveToFile. The
        /// tail depends on the mode. Same-distance without jump text waits for the space end and
        /// jumps back to continue. Trigger-only without jump text adds Gen_Jump(0,0,0) and
        /// Gen_Jmp(8). With jump text no tail is added, and the next program is built by the
        /// DefWndProc halt handling.
        /// </summary>
        private void processCommonMarkMode(int nMode, string binfileStr, int nMarkCount)    //Start Mark Fly We Enable It
        {
                // Removes any previous file at this path before the generator is created for it.
                if (File.Exists(binfileStr))
                {
                    File.Delete(binfileStr);
                }
                HM_DAL_UdmGenerator udmGen = new HM_DAL_UdmGenerator(binfileStr);
                udmGen.Gen_Main();
            m_CurrectMarkDoc.UDMGenBin_DefaultParameter(nMode, m_CurrectMarkDoc.MarkType(), ref udmGen);
            m_CurrectMarkDoc.UDMGenBin_FlyMarkParameter_old(nMode, ref udmGen, false, true);
            // Recomputes m_nIOTrigger before Gen_StartFly. An unchecked trigger box forces 0; a
            // checked one follows the touch mode (0 stays 0, anything else gives 1).
            if (checkBoxX_triggerMark.Checked == true)
            {
                if (GlobalManager.HM_GlobalData._SystemParam.m_TouchMode == 0)
                {
                    GlobalManager.FlyMarkData.m_nIOTrigger = 0;
                }
                else
                {
                    GlobalManager.FlyMarkData.m_nIOTrigger = 1;
                }
            }
            else
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 0;
            }
            // The trigger delay written here is whatever textBoxX_WaitTime last validated into
            // FlyMarkData.
            udmGen.Gen_StartFly(GlobalManager.FlyMarkData.n_TriggerDelayTime);
            m_CurrectMarkDoc.writeShapeFlyMarkData_bin(ref udmGen, nMarkCount, this.checkBoxX_SelectMark.Checked);
            udmGen.Gen_EndFly_Card();
            if ((this.checkBoxX_SameSpaceMark.Checked) && (this.m_JumpTextExist == false))
            {
                udmGen.Gen_WaitSpaceEnd();
                udmGen.Gen_ContinueJumpAddr();
            }
            else if ((this.checkBoxX_SameSpaceMark.Checked == false) && (this.checkBoxX_triggerMark.Checked) && (this.m_JumpTextExist == false))
            {
                udmGen.Gen_Jump(0, 0, 0);
                udmGen.Gen_Jmp(8);
            }

            udmGen.End_Main();
            udmGen.SaveToFile(binfileStr);
        }
        /// <summary>
        /// Leaner builder for continued fly marking. It writes default parameters with mark type 0,
        /// a continue-fly section holding the shape data, and no fly parameters or tail.
        /// </summary>
        private void ContinueFlyMarkMode(int nMode, string binfileStr, int nMarkCount)     //Continue Fly Mode
        {
            if (File.Exists(binfileStr))
            {
                File.Delete(binfileStr);
            }
            HM_DAL_UdmGenerator udmGen = new HM_DAL_UdmGenerator(binfileStr);
            int nSpeedValue = 0;
            string dataTxtStr = "";
            udmGen.Gen_Main();
            m_CurrectMarkDoc.UDMGenBin_DefaultParameter(nMode, 0, ref udmGen);
            udmGen.Gen_StartContinueFly();
            m_CurrectMarkDoc.writeShapeFlyMarkData_bin(ref udmGen, nMarkCount, this.checkBoxX_SelectMark.Checked);
            udmGen.Gen_EndContinueFly();
            udmGen.End_Main();
            udmGen.SaveToFile(binfileStr);
        }
        /// <summary>
        /// Laser Pointer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_RedLight_Click(object sender, EventArgs e)
        {
            if (m_bRedLight)
            {
                m_clsDeviceManager.HM_LaserPointerEnable(false);
                m_bRedLight = false;
                MessageBox.Show(EvdeVioResource._36);
            }
            else
            {
                m_clsDeviceManager.HM_LaserPointerEnable(true);
                m_bRedLight = true;
                MessageBox.Show(EvdeVioResource._37);
            }
        }

        //Download UDM File
        public int DownLoadUdmAndRun(string binFileNameStr)
        {
            FileInfo fileInfo = new FileInfo(binFileNameStr);

            // FileInfo.Length throws if the file does not exist, so callers must build the file
            // first.
            long length = fileInfo.Length;

            if (length > 41943040)//40*1024*1024
            {
                //文件大于40M
                MessageBox.Show(EvdeVioResource._14);
                return -1;
            }

            int nRet = -1;
            bool bSendFinshed = false;
            int nReceiveRet = 0;

            //UDM装载
            nReceiveRet = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, 0);
            if (nReceiveRet != 0)
            {
                MessageBox.Show(EvdeVioResource._9);
                // On a failed start the buttons are left in the running layout (hand mark off,
                // stop on).
                this.buttonX_HandMark.Enabled = false;
                this.buttonX_StopMark.Enabled = true;
                nRet = -1;
            }
            else
            {
                nRet = 0;
            }
            return nRet;
        }

        /// <summary>
        /// Acts only while the connection check returns HM_OK. It reads the status register
        /// 0x7C600064, runs the optional safe-door check, then requires bit 0 clear and both axis
        /// checks in IsMotorEnable to pass before starting the work-status timer and StartMark.
        /// </summary>
        private void buttonX_HandMark_Click(object sender, EventArgs e)
        {
            if (m_clsDeviceManager._CheckConnectionState() == HM_Common.enumResult.HM_OK)
            {
                uint u32Data = 0;
                // The read result is ignored. If the read fails, u32Data stays 0 and the code
                // proceeds as if bit 0 were clear.
                if (m_clsDeviceManager.HM_RegRead_AsUInt(0x7C600064, (byte)HM_CSComm.clsDeviceManager.enumRegDataType.HMREG_UINT, ref u32Data) != 0)
                {
                }
                if (m_stSafeDoor != 0)
                {
                    if (StartSafeDoorCheck() != 0)
                    {
                        return;
                    }
                }
                // Bit 0 set writes the alarm text and marks the indication as error. DisplayStatue
                // also stops the work-status timer then.
                if ((u32Data & 0x01) != 0x01)
                {
                    switch (IsMotorEnable())
                    {
                        case 1:
                            {
                                MessageBox.Show("X " + EvdeVioResource._23);

                            }
                            break;
                        case 2:
                            {
                                MessageBox.Show("Y " + EvdeVioResource._23);

                            }
                            break;
                        default:
                            {
                                EnableCheckWorkStatue();
                                StartMark();
                            }
                            break;
                    }

                }
                else
                {
                    this.textBoxX_AlarmPrompt.Text = EvdeVioResource._38;
                    m_MarkIndicateStatue = Statue.error;
                    DisplayStatue(Action.MarkIndicate);


                }
            }
        }
        /// <summary>
        /// Returns 1 when bit 0 of register 0x7C62001E is set and 2 when bit 1 of register
        /// 0x7C62003E is set. X is tested first, so both set gives 1. Read results are ignored, and
        /// a failed read leaves SpeedValue at its previous value.
        /// </summary>
        private int IsMotorEnable()
        {
            int SpeedValue = 0;
            // X Axis
            m_clsDeviceManager.HM_RegRead_AsInt(0x7C62001E, (byte)HM_CSComm.clsDeviceManager.enumRegDataType.HMREG_INT, ref SpeedValue);

            if ((SpeedValue & 0x01) == 0x01)
                return 1;

            // Y Axis
            m_clsDeviceManager.HM_RegRead_AsInt(0x7C62003E, (byte)HM_CSComm.clsDeviceManager.enumRegDataType.HMREG_INT, ref SpeedValue);

            if ((SpeedValue & 0x02) == 0x02)
                return 2;


            return 0;
        }

        /// <summary>
        /// Uses a 1 ms interval. timer_WorkStatue_Tick switches itself off while it polls and back
        /// on afterwards.
        /// </summary>
        private void EnableCheckWorkStatue()
        {
            timer_WorkStatue.Interval = 1;
            timer_WorkStatue.Enabled = true;
        }
        private void DisableCheckWorkStatue()
        {
            timer_WorkStatue.Enabled = false;
        }
        /// <summary>
        /// Receives the messages the device posts to this window's handle. They are handled only
        /// while m_bReciveEnable is true, and base.DefWndProc always runs afterwards.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            //非绝对安全
            if (m_bReciveEnable)
            {
                switch (m.Msg)
                {

                    case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd:

                        // A finished stream download moves on to execution through
                        // _processStreamEndMsg.
                        _processStreamEndMsg();

                        break;

                    case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt:

                        // Halt handling is skipped while the mark indication is in error.
                        // Same-distance with jump text chains ContinueStartMark, and trigger with
                        // jump text goes to _processDebugHaltMsg. With neither box checked, this
                        // halt ends a single mark. Other combinations do nothing here.
                        if (m_MarkIndicateStatue != Statue.error) //标记正常
                        {
                            //Fly Mark Processing

                            if (checkBoxX_SameSpaceMark.Checked && this.m_JumpTextExist)
                            {
                                ContinueStartMark();//continue                        
                            }
                            else if ((checkBoxX_triggerMark.Checked == true) && (this.m_JumpTextExist))
                            {
                                _processDebugHaltMsg();
                            }
                            else if (checkBoxX_triggerMark.Checked == false && checkBoxX_SameSpaceMark.Checked == false)
                            {
                                // Ends the single mark: idle layout, cleared prompt and ready
                                // status unless the connection is in error.
                                displayEnable();
                                textBoxX_NewPrompt.Clear();
                                if (m_ConnectStatue != Statue.error)
                                {
                                    m_ReadyStatue = Statue.normal;
                                    DisplayStatue(Action.Ready);
                                }
                                uint u32Data = 0;
                                // Re-reads the status register. Bit 0 set resets the debug state
                                // and reports an alarm. The work-status timer turned on here is
                                // switched off again by DisableCheckWorkStatue a few lines below.
                                if (m_clsDeviceManager.HM_RegRead_AsUInt(0x7C600064, (byte)HM_CSComm.clsDeviceManager.enumRegDataType.HMREG_UINT, ref u32Data) == 0)
                                {
                                    this.timer_WorkStatue.Enabled = true;
                                    if ((u32Data & 0x01) != 0x01)
                                    {
                                        this.timer_WorkStatue.Enabled = true;
                                    }
                                    else
                                    {
                                        m_clsDeviceManager.HM_DebugReset();
                                        this.textBoxX_AlarmPrompt.Text = EvdeVioResource._7;
                                        m_MarkIndicateStatue = Statue.error;
                                        DisplayStatue(Action.MarkIndicate);
                                    }
                                }
                                StopSafeDoorCheck();
                                DisableCheckWorkStatue();
                                uint u32Time = 0;
                                // Reads the card's per-mark time register, which MarkTimeSolve
                                // treats as milliseconds, and shows it.
                                m_clsDeviceManager.HM_RegRead_AsUInt(0x1FE10710, (byte)HM_CSComm.clsDeviceManager.enumRegDataType.HMREG_UINT, ref u32Time);
                                MarkTimeSolve(u32Time);
                            }
                        }

                        break;

                    default:
                        break;
                }
            }
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// adress change
        /// </summary>
        private void _processStreamEndMsg()
        {
            while ((uint)Environment.TickCount < 200000) Application.DoEvents();
            // If the connection is gone, returns without touching the device. Otherwise it shows
            // the mark indication as normal, calls HM_DebugEnterExecMode so the downloaded program
            // runs, and starts m_watch, which FlyMarkForm_Load must have created.
            if (HM_Common.enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
                return;
            m_MarkIndicateStatue = Statue.normal;
            DisplayStatue(Action.MarkIndicate);
            m_clsDeviceManager.HM_DebugEnterExecMode();
            m_lastTickCount = m_tickCount;
            m_watch.Start();             //begin sw
        }
        /// <summary>
        /// Trigger-mode step for documents with jump text. While recycling is on, it downloads
        /// udm.bin again, first rebuilding it with the next jump index when real-time refresh is
        /// on. Without refresh, the existing file is sent unchanged.
        /// </summary>
        private void _processDebugHaltMsg()
        {
            m_MarkIndicateStatue = Statue.free;
            DisplayStatue(Action.MarkIndicate);
            while ((uint)Environment.TickCount < 20000)
                Application.DoEvents();
            if (m_isRecycleMark)
            {
                string binFileNameStr = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
                if ((this.checkBoxX_RealTime_Refresh.Checked) && (this.m_JumpTextExist))
                {
                    m_DataManagerStatue = Statue.normal;
                    DisplayStatue(Action.DataManager);
                    processCommonMarkMode(this.m_workMode, binFileNameStr, this.m_nJumpNumCount);
                    this.m_nJumpNumCount++;
                    this.m_CurrectMarkDoc.m_HansZoomCtrl.UnlockCurrectImage();
                    this.m_CurrectMarkDoc.m_HansZoomCtrl.Invalidate();
                }
                m_DataSendStatue = Statue.normal;
                DisplayStatue(Action.DataSend);
                DownLoadUdmAndRun(binFileNameStr);
                // Only the total counter advances on this path. The shape count box is rewritten
                // with m_MarkShapeCount, which this method does not change.
                m_MarkTotalCount++;
                this.textBoxX_MarkCount.Text = m_MarkShapeCount.ToString();
            }
        }

        private void RefreshProgerssBar(int nStep)
        {
        }
        private void buttonX_StopMark_Click(object sender, EventArgs e)
        {
            _processStopMark();
        }
        /// <summary>
        /// Clears the recycle and receive flags first, so DefWndProc ignores any halt that is still
        /// pending. It then stops the document's marking, restores the idle layout, and turns off
        /// both polling timers.
        /// </summary>
        private void _processStopMark()
        {
            m_isRecycleMark = false;
            m_bReciveEnable = false;
            m_CurrectMarkDoc.stopMark();
            displayEnable();
            if (m_ConnectStatue != Statue.error)
            {
                m_ReadyStatue = Statue.normal;
                DisplayStatue(Action.Ready);
            }
            StopSafeDoorCheck();
            DisableCheckWorkStatue();
        }

        /// <summary>
        /// One case per Action, each reading its own Statue field. Free, normal and error set all
        /// five box colours and the prompt. For example, MarkIndicate with error paints the mark
        /// box red, shows the mark error text, and stops the work-status timer.
        /// </summary>
        private void DisplayStatue(Action statue)
        {
            switch (statue)
            {
                case Action.Connect:
                    if (m_ConnectStatue == Statue.free)
                    {
                        textBoxX_ConnectStatue.BackColor = SystemColors.Control;
                        textBoxX_WorkStatue.BackColor = SystemColors.Control;
                        textBoxX_DataManagerStatue.BackColor = SystemColors.Control;
                        textBoxX_DataSendStatue.BackColor = SystemColors.Control;
                        textBoxX_MarkStatue.BackColor = SystemColors.Control;
                        textBoxX_NewPrompt.Text = null;
                    }
                    else if (m_ConnectStatue == Statue.normal)
                    {
                        // Connect normal paints connect and work green and resets the other three
                        // boxes to the control colour.
                        textBoxX_ConnectStatue.BackColor = Color.Green;
                        textBoxX_WorkStatue.BackColor = Color.Green;
                        textBoxX_DataManagerStatue.BackColor = SystemColors.Control;
                        textBoxX_DataSendStatue.BackColor = SystemColors.Control;
                        textBoxX_MarkStatue.BackColor = SystemColors.Control;
                        textBoxX_NewPrompt.Text = m_stDeviceConnectNormalMessage;

                    }
                    else if (m_ConnectStatue == Statue.error)
                    {
                        textBoxX_ConnectStatue.BackColor = Color.Red;
                        textBoxX_WorkStatue.BackColor = Color.Red;
                        textBoxX_DataManagerStatue.BackColor = SystemColors.Control;
                        textBoxX_DataSendStatue.BackColor = SystemColors.Control;
                        textBoxX_MarkStatue.BackColor = SystemColors.Control;
                        textBoxX_NewPrompt.Text = m_stDeviceConnectErrorMessage;
                    }
                    break;
                case Action.Ready:
                    if (m_ReadyStatue == Statue.free)
                    {
                        textBoxX_ConnectStatue.BackColor = Color.Green;
                        textBoxX_WorkStatue.BackColor = SystemColors.Control;
                        textBoxX_DataManagerStatue.BackColor = SystemColors.Control;
                        textBoxX_DataSendStatue.BackColor = SystemColors.Control;
                        textBoxX_MarkStatue.BackColor = SystemColors.Control;
                        textBoxX_NewPrompt.Text = null;
                    }
                    else if (m_ReadyStatue == Statue.normal)
                    {
                        textBoxX_ConnectStatue.BackColor = Color.Green;
                        textBoxX_WorkStatue.BackColor = Color.Green;
                        textBoxX_DataManagerStatue.BackColor = SystemColors.Control;
                        textBoxX_DataSendStatue.BackColor = SystemColors.Control;
                        textBoxX_MarkStatue.BackColor = SystemColors.Control;
                        textBoxX_NewPrompt.Text = m_stWorkNormalMessage;

                    }
                    else if (m_ReadyStatue == Statue.error)
                    {

                        textBoxX_ConnectStatue.BackColor = Color.Green;
                        textBoxX_WorkStatue.BackColor = Color.Red;
                        textBoxX_DataManagerStatue.BackColor = SystemColors.Control;
                        textBoxX_DataSendStatue.BackColor = SystemColors.Control;
                        textBoxX_MarkStatue.BackColor = SystemColors.Control;
                        textBoxX_NewPrompt.Text = m_stWorkErrorMessage;
                    }
                    break;
                case Action.DataManager:
                    if (m_DataManagerStatue == Statue.free)
                    {
                        textBoxX_ConnectStatue.BackColor = Color.Green;
                        textBoxX_WorkStatue.BackColor = Color.Green;
                        textBoxX_DataManagerStatue.BackColor = SystemColors.Control;
                        textBoxX_DataSendStatue.BackColor = SystemColors.Control;
                        textBoxX_MarkStatue.BackColor = SystemColors.Control;
                        textBoxX_NewPrompt.Text = null;
                    }
                    else if (m_DataManagerStatue == Statue.normal)
                    {
                        textBoxX_ConnectStatue.BackColor = Color.Green;
                        textBoxX_WorkStatue.BackColor = Color.Green;
                        textBoxX_DataManagerStatue.BackColor = Color.Green;
                        textBoxX_DataSendStatue.BackColor = SystemColors.Control;
                        textBoxX_MarkStatue.BackColor = SystemColors.Control;
                        textBoxX_NewPrompt.Text = m_stDataManagerNormalMessage;

                    }
                    else if (m_DataManagerStatue == Statue.error)
                    {
                        textBoxX_ConnectStatue.BackColor = Color.Green;
                        textBoxX_WorkStatue.BackColor = Color.Green;
                        textBoxX_DataManagerStatue.BackColor = Color.Red;
                        textBoxX_DataSendStatue.BackColor = SystemColors.Control;
                        textBoxX_MarkStatue.BackColor = SystemColors.Control;
                        textBoxX_NewPrompt.Text = m_stDataManagerErrorMessage;
                    }
                    break;
                case Action.DataSend:
                    if (m_DataSendStatue == Statue.free)
                    {
                        textBoxX_ConnectStatue.BackColor = Color.Green;
                        textBoxX_WorkStatue.BackColor = Color.Green;
                        textBoxX_DataManagerStatue.BackColor = SystemColors.Control;
                        textBoxX_DataSendStatue.BackColor = SystemColors.Control;
                        textBoxX_MarkStatue.BackColor = SystemColors.Control;
                        textBoxX_NewPrompt.Text = null;
                    }
                    else if (m_DataSendStatue == Statue.normal)
                    {
                        textBoxX_ConnectStatue.BackColor = Color.Green;
                        textBoxX_WorkStatue.BackColor = Color.Green;
                        textBoxX_DataManagerStatue.BackColor = SystemColors.Control;
                        textBoxX_DataSendStatue.BackColor = Color.Green;
                        textBoxX_MarkStatue.BackColor = SystemColors.Control;
                        textBoxX_NewPrompt.Text = m_stDataSendNormalMessage;
                    }
                    else if (m_DataSendStatue == Statue.error)
                    {
                        // A send error also paints the connect and work boxes red, not just the
                        // send box.
                        textBoxX_ConnectStatue.BackColor = Color.Red;
                        textBoxX_WorkStatue.BackColor = Color.Red;
                        textBoxX_DataManagerStatue.BackColor = SystemColors.Control;
                        textBoxX_DataSendStatue.BackColor = Color.Red;
                        textBoxX_MarkStatue.BackColor = SystemColors.Control;
                        textBoxX_NewPrompt.Text = m_stDataSendErrorMessage;
                    }
                    break;
                case Action.MarkIndicate:
                    if (m_MarkIndicateStatue == Statue.free)
                    {
                        textBoxX_ConnectStatue.BackColor = Color.Green;
                        textBoxX_WorkStatue.BackColor = Color.Green;
                        textBoxX_DataManagerStatue.BackColor = SystemColors.Control;
                        textBoxX_DataSendStatue.BackColor = SystemColors.Control;
                        textBoxX_MarkStatue.BackColor = SystemColors.Control;
                        textBoxX_NewPrompt.Text = null;
                    }
                    else if (m_MarkIndicateStatue == Statue.normal)
                    {
                        textBoxX_ConnectStatue.BackColor = Color.Green;
                        textBoxX_WorkStatue.BackColor = Color.Green;
                        textBoxX_DataManagerStatue.BackColor = SystemColors.Control;
                        textBoxX_DataSendStatue.BackColor = SystemColors.Control;
                        textBoxX_MarkStatue.BackColor = Color.Green;
                        textBoxX_NewPrompt.Text = m_stMarkIndicateNormalMessage;
                    }
                    else if (m_MarkIndicateStatue == Statue.error)
                    {
                        textBoxX_ConnectStatue.BackColor = Color.Green;
                        textBoxX_WorkStatue.BackColor = Color.Green;
                        textBoxX_DataManagerStatue.BackColor = SystemColors.Control;
                        textBoxX_DataSendStatue.BackColor = SystemColors.Control;
                        textBoxX_MarkStatue.BackColor = Color.Red;
                        textBoxX_NewPrompt.Text = m_stMarkIndicateErrorMessage;
                        // timer_WorkStatue_Tick also tests the red mark box to decide whether to
                        // re-enable itself, so an alarm stops polling until reset or a new mark
                        // restarts it.
                        DisableCheckWorkStatue();
                    }
                    break;
                default:
                    break;
            }
        }

        //Read
        private int RegRead_DataIn(uint uAddr, byte eDataType, ref uint u32Data)
        {
            // Reads a register directly through dllComm for board m_nActiveIndex, bypassing
            // m_clsDeviceManager.
            return HM_CSComm.dllComm.HM_RegRead_Single(m_nActiveIndex, uAddr, ref u32Data, eDataType);
        }

        #region CkknergyProgress

        //recording workingtime   as shape line speed calculate parameter   single thread 1s
        private void timer_SpeedStatus_Tick_1(object sender, EventArgs e)
        {
            // Reads the 24-bit speed value at 0x7C600060 once per tick. The 1 s interval is set
            // when the encoder test starts.
            m_clsDeviceManager.HM_RegRead_AsInt(0x7C600060, 0, ref m_nTrailPosition);
            int nPositionValue = (int)(m_nTrailPosition | 0xff000000L);

            // Sign-extends bit 23. When it is clear, the low 23 bits are kept. When it is set, the
            // top byte is filled with ones, so 0xFFFC00 becomes -1024.
            if ((m_nTrailPosition & 0x800000) == 0)				//符号位判断

            {

                nPositionValue = m_nTrailPosition & 0x7fffff;

            }

            else
            {

                nPositionValue = (int)(m_nTrailPosition | 0xff000000L);

            }
            // nPositionValue * 1000 is integer arithmetic before the float divisions, so the label
            // shows value × 60 / 1024. A value of 1024 shows "60.0", and fSpeed below becomes
            // 1000.
            labelX_LineSpeed.Text = (nPositionValue * 1000 / 1024f / 1000f * 60f).ToString("F1");
            fSpeed = nPositionValue * 1000 / 1024f;
        }

        /// <summary>
        /// Counts ticks and, on every 60th, adds one second with carries into minutes, hours and
        /// days. Only then does it rewrite the text as dd:hh:mm:ss.
        /// </summary>
        private void timerCD_Tick(object sender, EventArgs e)
        {
            string secStr = "";
            string minStr = "";
            string houStr = "";
            string dayStr = "";
            string gabTimeStr = "";
            m_totalTick++;
            if (m_totalTick % 60 == 0)
            {
                m_totalTick = 0;
                m_totalTimeStruct.m_second++;
                // Each field wraps to 0 when it reaches its limit. Second 59 becoming 60 gives 0
                // with the minute advanced, and the same happens at 60 minutes and 24 hours.
                if (m_totalTimeStruct.m_second % 60 == 0)
                {
                    m_totalTimeStruct.m_second = 0;
                    m_totalTimeStruct.m_miniute++;
                    if (m_totalTimeStruct.m_miniute % 60 == 0)
                    {
                        m_totalTimeStruct.m_miniute = 0;
                        m_totalTimeStruct.m_hour++;
                        if (m_totalTimeStruct.m_hour % 24 == 0)
                        {
                            m_totalTimeStruct.m_hour = 0;
                            m_totalTimeStruct.m_day++;
                        }
                    }
                }
                if (m_totalTimeStruct.m_second < 10)
                {
                    secStr = "0" + m_totalTimeStruct.m_second.ToString();
                }
                else
                {
                    secStr = m_totalTimeStruct.m_second.ToString();
                }
                if (m_totalTimeStruct.m_miniute < 10)
                {
                    minStr = "0" + m_totalTimeStruct.m_miniute.ToString();
                }
                else
                {
                    minStr = m_totalTimeStruct.m_miniute.ToString();
                }
                if (m_totalTimeStruct.m_hour < 10)
                {
                    houStr = "0" + m_totalTimeStruct.m_hour.ToString();
                }
                else
                {
                    houStr = m_totalTimeStruct.m_hour.ToString();
                }
                // Days are never reset, so past 99 the day field prints three digits.
                if (m_totalTimeStruct.m_day < 10)
                {
                    dayStr = "0" + m_totalTimeStruct.m_day.ToString();
                }
                else
                {
                    dayStr = m_totalTimeStruct.m_day.ToString();
                }
                gabTimeStr = gabTimeStr + dayStr + ":";
                gabTimeStr = gabTimeStr + houStr + ":";
                gabTimeStr = gabTimeStr + minStr + ":";
                gabTimeStr = gabTimeStr + secStr;
                this.textBoxXTotalTime.Text = gabTimeStr;
            }
            //UI响应
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion
        /// <summary>
        /// Resets the host counters and shows "0" in both boxes. The Clear calls are overwritten
        /// right away, and MarkStatue fills the total box from the card register again on its next
        /// tick.
        /// </summary>
        private void buttonX_CountClear_Click(object sender, EventArgs e)
        {


            m_MarkCount = 0;
            m_MarkTotalCount = 0;
            textBoxX_MarkCount.Clear();
            textBoxXMarkTotalCount.Clear();
            //refresh the end
            this.textBoxX_MarkCount.Text = m_MarkCount.ToString();
            this.textBoxXMarkTotalCount.Text = m_MarkTotalCount.ToString();   
        }
        private void buttonX_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Saves the fly settings first. The session is stopped only when out-machine is unchecked.
        /// The laser pointer, the work timer and the current document's angle are always undone.
        /// </summary>
        private void FlyMarkForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            GlobalManager.FlyMarkData.SaveFlyConfig();
            if (checkBoxX_OutMachine.Checked == false)
            {
                _processStopMark();
            }
            m_clsDeviceManager.HM_LaserPointerEnable(false);
            timer_WorkStatue.Enabled = false;
            m_CurrectMarkDoc.AlterFlyMarkAngle(-GlobalManager.FlyMarkData.dAngle);
        }
        //安全门
        public int SetSafeDoorStatue { set { m_stSafeDoor = value; } get { return m_stSafeDoor; } }


        /// <summary>
        /// Debug reset, a message pump, then motor re-enable, after which the status register is
        /// read once more. Bit 0 clear restarts polling and returns the window to ready. A failed
        /// read leaves u32Data at 0 and takes the same success path.
        /// </summary>
        private void buttonX_ReSet_Click(object sender, EventArgs e)
        {
            if (m_clsDeviceManager._CheckConnectionState() == HM_Common.enumResult.HM_OK)
            {
                uint u32Data = 0;
                m_clsDeviceManager.HM_DebugReset();
                Application.DoEvents();
                m_clsDeviceManager.HM_MotorReEnable();
                m_clsDeviceManager.HM_RegRead_AsUInt(0x7C600064, (byte)HM_CSComm.clsDeviceManager.enumRegDataType.HMREG_UINT, ref u32Data);
                if ((u32Data & 0x01) != 0x01)
                {
                    MessageBox.Show(EvdeVioResource._17);
                    timer_WorkStatue.Enabled = true;
                    textBoxX_AlarmPrompt.Clear();
                    m_ReadyStatue = Statue.normal;
                    DisplayStatue(Action.Ready);
                    displayEnable();
                }
                else
                {
                    MessageBox.Show(EvdeVioResource._18);
                }
            }
        }
        //Set IO
        private void checkBoxX_triggerMark_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the checkbox into m_bIOTriggerEnable. The value actually written into the
            // program is m_nIOTrigger, which processCommonMarkMode recomputes.
            if (checkBoxX_triggerMark.Checked == true)
            {
                GlobalManager.FlyMarkData.m_bIOTriggerEnable = true;
            }
            else
            {
                GlobalManager.FlyMarkData.m_bIOTriggerEnable = false;
            }
        }
        private void buttonX_JumpNumClear_Click(object sender, EventArgs e)
        {
            // The next build starts again from jump index 0.
            m_nJumpNumCount = 0;
            MessageBox.Show(EvdeVioResource._42);
        }
        #endregion


        private void labelX15_Click(object sender, EventArgs e)
        {

        }

        private void labelX16_Click(object sender, EventArgs e)
        {

        }
        private void textBoxX_WaitTime_TextChanged(object sender, EventArgs e)
        {

            // Validates on every change. An empty box shows the required-value error. Text that
            // fails UInt32.TryParse maps to -1 and gets the range error, as does anything above
            // 10000. For example, "12000" is rejected while "250" stores 250 into m_nWaitTime and
            // FlyMarkData.
            if (this.textBoxX_WaitTime.Text.Length == 0)
            {
                this.errorProvider1.SetError(this.textBoxX_WaitTime, EvdeVioResource._39);
            }
            else
            {
                uint uTemp;
                double dTemp = UInt32.TryParse(this.textBoxX_WaitTime.Text, out uTemp) ? uTemp : -1.0;
                if ((dTemp < 0.0) || (dTemp > 10000.0))
                {

                    errorProvider1.SetError(this.textBoxX_WaitTime, EvdeVioResource._43 + " 0 " + EvdeVioResource._44 + "10000...");
                }
                else
                {
                    errorProvider1.SetError(this.textBoxX_WaitTime, null);
                    m_nWaitTime = UInt32.Parse(textBoxX_WaitTime.Text);
                    GlobalManager.FlyMarkData.n_TriggerDelayTime = m_nWaitTime;
                }
            }
        }

        private void textBoxX_WaitTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            int nLen = 0;
            // Lets only number characters and backspace through. Once the box holds 8 or more
            // characters, only backspace is accepted. Char.IsNumber also accepts non-ASCII
            // numerals, which then fail TryParse in the TextChanged check.
            if ((Char.IsNumber(e.KeyChar)) || (e.KeyChar == '\b'))
            {
                nLen = this.textBoxX_WaitTime.Text.Length;    //获取文本框里字符长度
                if (nLen > 7)
                {
                    if (e.KeyChar != '\b')          //允许退格键
                    {
                        e.Handled = true;
                        return;
                    }
                }
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        //Encoder test
        private void buttonX_EncordTest_Click(object sender, EventArgs e)
        {
            // Toggles the encoder test. Stopping only halts the speed timer. Starting programs the
            // card and begins the 1 s speed polling.
            if (timer_SpeedStatus.Enabled == true)
            {
                timer_SpeedStatus.Enabled = false;
                buttonX_EncordTest.Text = EvdeVioResource._45; ;
            }
            else
            {
                EncorderFactor = System.Math.PI * GlobalManager.FlyMarkData.m_fEncorderDiameter / (GlobalManager.FlyMarkData.m_nEncordLineCount * 4);
                timer_SpeedStatus.Enabled = true;
                timer_SpeedStatus.Interval = 1000;
                m_clsDeviceManager.HM_RegRead_AsInt(0x7C600060, 0, ref m_nHeadPosition);//编码器数值刷新
                // Scale is PI × diameter × 1,000,000 × 1024 / (4 × lines), truncated to int. For
                // diameter 50 and 1000 lines, that is 40212385.
                int Scale = (int)((System.Math.PI * GlobalManager.FlyMarkData.m_fEncorderDiameter * 1000000 * 1024) / (GlobalManager.FlyMarkData.m_nEncordLineCount * 4));
                m_clsDeviceManager.HM_RegWrite_AsInt(0x7C600068, 0, Scale);
                // Only bit 1 is forced on; the other bits come from m_nFlyMarkMode.
                int finalValue = GlobalManager.FlyMarkData.m_nFlyMarkMode | 0x02;   //  m_nFlyMarkMode编码器开始工作
                m_clsDeviceManager.HM_RegWrite_AsInt(0x7C60006E, 0x04, finalValue);
                buttonX_EncordTest.Text = EvdeVioResource._46; ;
            }
        }
        private void groupPanel3_Click(object sender, EventArgs e)
        {

        }
        //Load
        private void FlyMarkForm_Load(object sender, EventArgs e)
        {
            // The stopwatch has to exist before any stream-end message, because
            // _processStreamEndMsg starts it.
            m_watch = new Stopwatch();                      //initial res
            m_CurrectMarkDoc.AlterFlyMarkAngle(GlobalManager.FlyMarkData.dAngle);        //Doc setting file angle
             uint u32MarkCount = 0;
            uint u32MarkTime = 0;
            // Zeroes the count and per-mark time registers that MarkStatue and the halt handler
            // read later, so both start from 0 for this window.
            m_clsDeviceManager.HM_RegWrite_AsUInt(0x1FE10708, 6, u32MarkCount);
            m_clsDeviceManager.HM_RegWrite_AsUInt(0x1FE10710, 6, u32MarkTime);      
        }
        private void FlyMarkForm_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void checkBoxX_RealTime_Refresh_CheckedChanging(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
        {
            // Each of the four CheckedChanging handlers consumes a pending Space flag by
            // cancelling this one change.
            if(m_bSpacePress == true)
            {
                m_bSpacePress = false;
                e.Cancel = true;
            }
        }
        private void checkBoxX_SelectMark_CheckedChanging(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
        {
            if (m_bSpacePress == true)
            {
                m_bSpacePress = false;
                e.Cancel = true;
            }
        }
        private void checkBoxX_triggerMark_CheckedChanging(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
        {
            if (m_bSpacePress == true)
            {
                m_bSpacePress = false;
                e.Cancel = true;
            }
        }
        private void checkBoxX_SameSpaceMark_CheckedChanging(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
        {
            if(m_bSpacePress == true)
            {
                m_bSpacePress = false;
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Clears the Space flag on release, so a press that never reached a checkbox cannot cancel
        /// a later change.
        /// </summary>
        private void FlyMarkForm_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Space:
                    {
                        if (m_bSpacePress == true)
                        {
                            m_bSpacePress = false;
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        #region SafeDoor
        /// <summary>
        /// Every 200 ms the timer pauses itself while reading the door bit, so no further tick runs
        /// while a message box is open. It is switched on again afterwards. A failed read leaves it
        /// running without a check.
        /// </summary>
        private void timer_SafeDoorStatue_Tick(object sender, EventArgs e)
        {
            uint u32Data = 0;
            Console.WriteLine("SafeDoorStatue_");
            if (m_clsDeviceManager._CheckConnectionState() == 0)
            {
                if (m_clsDeviceManager.HM_RegRead_AsUInt(0x7C620008, (byte)HM_CSComm.clsDeviceManager.enumRegDataType.HMREG_UINT, ref u32Data) == 0)
                {
                    timer_SafeDoorStatue.Enabled = false;
                    // Bit 2 clear counts as an open door. Mode 0 ignores it; modes 1 and 2 both
                    // press stop, while still connected, and show the door message.
                    if ((u32Data & 0x04) != 4)
                    {
                        if (m_stSafeDoor == 0)
                        {
                           
                        }
                        else
                        {
                            if (m_stSafeDoor == 1)
                            {
                                //停止标记
                                if (m_clsDeviceManager._CheckConnectionState() == 0)
                                {
                                    buttonX_StopMark.PerformClick();
                                }
                                MessageBox.Show(EvdeVioResource._22);
                            }
                            else if (m_stSafeDoor == 2)
                            {
                                //是否停止标记
                                if (m_clsDeviceManager._CheckConnectionState() == 0)
                                {
                                    buttonX_StopMark.PerformClick();
                                }
                                MessageBox.Show(EvdeVioResource._22);
                            }
                        }
                    }
                    timer_SafeDoorStatue.Enabled = true;
                }
            }
            else//设备断开
            {
                // Without a connection, marking stops through _processStop and the connect error
                // is shown in the status and alarm boxes.
                _processStop();
                m_ConnectStatue = Statue.error;
                DisplayStatue(Action.Connect);
                textBoxX_AlarmPrompt.Text = m_stDeviceConnectErrorMessage;
            }
        }
        #endregion
        private void checkBoxX_OutMachine_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the checkbox into m_OutMachineEnable. FlyMarkForm_FormClosing reads the
            // checkbox to decide whether to stop marking.
            if (checkBoxX_OutMachine.Checked == true)
            {
                GlobalManager.FlyMarkData.m_OutMachineEnable = true;
            }
            else
            {
                GlobalManager.FlyMarkData.m_OutMachineEnable = false;
            }
        }


        private void FlyMarkForm_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void buttonX_ReSet_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        /// <summary>
        /// Space is swallowed here, so focused controls never receive it, and it only raises the
        /// flag the CheckedChanging handlers consume. Enter clicks hand mark when that button is
        /// enabled and is swallowed either way. All other keys go to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Space)
            {
                m_bSpacePress = true;
                return true;
            }
            else if (keyData == Keys.Enter)
            {
                if (buttonX_HandMark.Enabled == true)
                {
                    buttonX_HandMark.PerformClick();
                }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void textBoxX_MarkDistance_TextChanged(object sender, EventArgs e)
        {
            // Text starting or ending with '.' or left empty shows the required-value error and
            // stores nothing. So "12." is rejected until a digit follows.
            if (this.textBoxX_MarkDistance.Text.Length != 0 && !this.textBoxX_MarkDistance.Text[this.textBoxX_MarkDistance.Text.Length - 1].Equals('.') && !this.textBoxX_MarkDistance.Text[0].Equals('.'))
            {
                double dTemp = 0;
                // A single non-digit character gets its own error. Anything longer is converted
                // with the current culture. Values outside 0 to 10000 are flagged, while "12.5" is
                // stored as 12.5f.
                if (Char.IsNumber(this.textBoxX_MarkDistance.Text[0]) || this.textBoxX_MarkDistance.Text.Length > 1)
                {
                    dTemp = Convert.ToDouble(this.textBoxX_MarkDistance.Text);
                    if ((dTemp < 0.0) || (dTemp > 10000.0))
                    {

                        errorProvider1.SetError(this.textBoxX_MarkDistance, EvdeVioResource._41);
                    }
                    else
                    {
                        errorProvider1.SetError(this.textBoxX_MarkDistance, null);
                        GlobalManager.FlyMarkData.m_fMarkSpace = (float)Convert.ToDouble(this.textBoxX_MarkDistance.Text);
                    }
                }
                else
                {
                    errorProvider1.SetError(this.textBoxX_MarkDistance, EvdeVioResource._40);
                    return;
                }
            }
            else
            {
                errorProvider1.SetError(this.textBoxX_MarkDistance, EvdeVioResource._39);
            }
        }

        /// <summary>
        /// Filters keys for the distance box. Past 7 characters only backspace is accepted.
        /// Otherwise only digits, '.' and backspace pass, and the loop below enforces a single dot
        /// and the decimal limits.
        /// </summary>
        private void textBoxX_MarkDistance_KeyPress(object sender, KeyPressEventArgs e)
        {
            int nLen = 0;
            bool bJudge = false;
            nLen = this.textBoxX_MarkDistance.Text.Length;    //获取文本框里字符长度
            if (nLen > 7)
            {
                if (e.KeyChar != '\b')          //允许退格键
                {
                    e.Handled = true;
                    return;
                }
            }
            if ((Char.IsNumber(e.KeyChar)) || (e.KeyChar == '.') || (e.KeyChar == '\b') || (e.KeyChar == '.'))
            {
                e.Handled = false;
                int nCount = 0, nDecimalCount = 0;                                  //小数点个数，小数位数
                int nDian = -1;                                  //小数点的位置
                // Walks the current text. nCount counts dots, nDian records where the dot is, and
                // after the first dot the digits are counted as decimals, unless the key is
                // backspace or '.'.
                for (int i = 0; i < this.textBoxX_MarkDistance.Text.Length; i++)
                {

                    if (this.textBoxX_MarkDistance.Text[i] == '.')            //'.'位置，不同语言格式
                    {
                        nCount++;                               //小数点个数
                        bJudge = true;
                        nDian = i;                              //小数点的位置

                    }
                    if (bJudge == true)
                    {
                        if ((Char.IsNumber(this.textBoxX_MarkDistance.Text[i])) && (e.KeyChar != '\b') && (e.KeyChar != '.'))//获取小数位数
                        {
                            nDecimalCount++;
                        }
                    }
                    //不允许输入多个小数点'.'
                    if (nCount >= 1)
                    {
                        // A second dot is refused unless the selection being replaced contains the
                        // existing dot.
                        if (e.KeyChar == '.')
                        {
                            if (this.textBoxX_MarkDistance.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    // When no dot has been seen, a typed dot is refused if more than 2 characters
                    // would follow it. In "12345" a dot at position 1 (4 after) is refused, and at
                    // position 3 it gives "123.45".
                    if (!bJudge)
                    {
                        if ((e.KeyChar == '.') && (this.textBoxX_MarkDistance.Text.Length - this.textBoxX_MarkDistance.SelectionStart - this.textBoxX_MarkDistance.SelectedText.Length > 2))//2为小数位数
                            e.Handled = true;
                    }
                    // At 4 decimals, a digit typed after the dot with nothing selected is refused,
                    // so "1.2345" cannot grow further.
                    if (nDecimalCount == 4)
                    {
                        if ((this.textBoxX_MarkDistance.SelectionStart > this.textBoxX_MarkDistance.Text.IndexOf('.')) && this.textBoxX_MarkDistance.SelectedText.Length == 0 && (e.KeyChar != '.') && (e.KeyChar != '\b'))
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        private void checkBoxX_SameSpaceMark_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, stores the box value if it parses and turns the mode on. When
            // unchecked, rewrites the box from the stored value with one decimal. That raises
            // TextChanged, so 12.345 becomes "12.3" and 12.3 is stored back.
            if (checkBoxX_SameSpaceMark.Checked == true)
            {
                double dSpace;
                if (double.TryParse(this.textBoxX_MarkDistance.Text, out dSpace))
                    GlobalManager.FlyMarkData.m_fMarkSpace = (float)dSpace;
                GlobalManager.FlyMarkData.m_SameDistanceMarkEnable = true;
            }
            else
            {
                this.textBoxX_MarkDistance.Text = GlobalManager.FlyMarkData.m_fMarkSpace.ToString("F1");
                GlobalManager.FlyMarkData.m_SameDistanceMarkEnable = false;
            }
        }
        #region Workstatue
        //the alarm function  工作状态
        private void timer_WorkStatue_Tick(object sender, EventArgs e)
        {
            // Switches itself off while MarkStatue reads the card, then turns back on only if the
            // mark box is not red. After an alarm, polling stays off until reset or a new mark.
            if (m_clsDeviceManager._CheckConnectionState() == HM_Common.enumResult.HM_OK)
            {
                timer_WorkStatue.Enabled = false;
                MarkStatue();
                timer_WorkStatue.Enabled = textBoxX_MarkStatue.BackColor != Color.Red;
            }
            else
            {
                timer_WorkStatue.Enabled = false;
                // A lost connection stops marking through _processStop and shows the connect
                // error.
                _processStop();
                m_ConnectStatue = Statue.error; DisplayStatue(Action.Connect);
                textBoxX_AlarmPrompt.Text = m_stDeviceConnectErrorMessage;
                timer_WorkStatue.Enabled = false;
            }
        }
        /// <summary>
        /// Checks the status bits in order: bit 0 resets and reports an alarm, otherwise bit 3
        /// gives normal, otherwise bit 2 gives free, and none of them leaves the state alone. So
        /// 0x09 is handled as an alarm.
        /// </summary>
        private void MarkStatue()
        {
            uint u32Data = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(0x7C600064, (byte)HM_CSComm.clsDeviceManager.enumRegDataType.HMREG_UINT, ref u32Data);
            if ((u32Data & 0x01) == 0x01)
            {     
                    m_clsDeviceManager.HM_DebugReset();
                    textBoxX_AlarmPrompt.Text = EvdeVioResource._7;
                    m_MarkIndicateStatue = Statue.error;
                    DisplayStatue(Action.MarkIndicate);
            }
            else if ((u32Data & 0x08) == 0x08)
            {
                m_MarkIndicateStatue = Statue.normal;
                DisplayStatue(Action.MarkIndicate);
            }
            else if((u32Data & 0x04)== 0x04)
            {
                m_MarkIndicateStatue = Statue.free;
                DisplayStatue(Action.MarkIndicate);
            }
            uint MarkCount = 0;

            // The total box always shows the card's count register. The per-mark time is re-read
            // only when that count has moved.
            m_clsDeviceManager.HM_RegRead_AsUInt(0x1FE10708, (byte)HM_CSComm.clsDeviceManager.enumRegDataType.HMREG_UINT, ref MarkCount);
            textBoxXMarkTotalCount.Text = MarkCount.ToString();
            if (m_nMarkNumCount != MarkCount)
            {
                uint u32Time = 0;
                m_clsDeviceManager.HM_RegRead_AsUInt(0x1FE10710, (byte)HM_CSComm.clsDeviceManager.enumRegDataType.HMREG_UINT, ref u32Time);
                MarkTimeSolve(u32Time);
                m_nMarkNumCount = MarkCount;
            }
        }
        /// <summary>
        /// Splits milliseconds into hours, minutes and seconds with three decimals. For example,
        /// 125500 gives 500 ms and 125 s, which becomes 2 min 5 s and shows as "0:2:5.500".
        /// </summary>
        private void MarkTimeSolve(uint time)
        {
            uint xMS = time % 1000;
            uint xS = 0;
            uint xM = 0;
            uint xH = 0;
            xS = time / 1000;
            if (xS > 60)
            {
                xM = xS / 60;
                xS = xS % 60;
            }

            if (xM > 60)
            {
                xH = xM / 60;
                xM = xM % 60;
            }
           textBoxX_PerTime.Text = xH.ToString() + ":" + xM.ToString() + ":" + (xS + (float)xMS/1000).ToString("F3");
        }
        /// <summary>
        /// Lighter stop used when the connection drops. It clears both flags, resets the hand-mark,
        /// stop and combo controls, and turns off the work timer. It does not call the document's
        /// stopMark or StopSafeDoorCheck.
        /// </summary>
        private void _processStop()
        {
            m_isRecycleMark = false;
            m_bReciveEnable = false;
            buttonX_HandMark.Enabled = true;
            buttonX_StopMark.Enabled = false;
            comboBoxEx_MarkDoc.Enabled = true;
            timer_WorkStatue.Enabled = false;
            if (m_ConnectStatue != Statue.error)
            {
                m_ReadyStatue = Statue.normal;
                DisplayStatue(Action.Ready);
            }
        }
        #endregion

        private void checkBoxX_SelectMark_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
