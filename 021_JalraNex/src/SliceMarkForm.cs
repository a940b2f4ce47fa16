/*
 * Drives laser marking of sliced 3D model data. It builds a UDM binary from m_doc's shapes with
 * HM_DAL_UdmGenerator, downloads it through m_clsDeviceManager, and then reacts to the messages
 * the device posts to this form's handle. Work mode 1 marks normally and mode 2 runs a red-light
 * preview; both share the same generate, download and halt path. When the data does not fit one
 * packet, the stream-end message starts ContinueMark on a worker thread, which generates and
 * downloads udm1.bin. At each process end, recycle and trigger modes either wait the delay and
 * re-download or re-arm foot polling. setDevicemange must be called before any marking action, and
 * Load must run before pause or stop, because both dereference m_progressTimer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using HM_Common;
using HM_CSComm;
using EvdeVio.Object.Dialog;
using FenneLin.Shapes3D;
using LORDERIA.ObjectLibrary;

namespace JalraNex
{
    public partial class SliceMarkForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// 1 = normal marking, 2 = red-light preview; the two radio-style check boxes set it, and
        /// it chooses the generator and which controls get locked during a run.
        /// </summary>
        private int m_workMode = 1;
        /// <summary>
        /// Message ids compared with m.Msg in DefWndProc; only the _EX stream end, process end and
        /// mark step ids have handlers, the other two are matched and ignored.
        /// </summary>
        private const int WM_STREAMEND = 6011;
        private const int WM_STREAMEND_EX = 6012;
        private const int WM_PROCESSEND = 6035;
        private const int WM_PROHALTPOINT = 6036;
        private const int WM_PROMARKSTEP = 6037;

        /// <summary>
        /// Source of the shape list and of every UDM writing helper used below.
        /// </summary>
        private frmCadDoc m_doc;
        /// <summary>
        /// Stays null until setDevicemange; most handlers dereference it without a check, only
        /// button_RedLight_Click tests for null.
        /// </summary>
        private clsDeviceManager m_clsDeviceManager = null;

        private bool m_bRedLight = false;

        private dateStruct m_totalTimeStruct = new dateStruct();
        private dateStruct m_freeTimeStruct = new dateStruct();
        private dateStruct m_markTimeStruct = new dateStruct();
        private dateStruct m_singleTimeStruct = new dateStruct();
        private bool m_bRunFreeTime = true;
        private System.Windows.Forms.Timer m_freeTimer = null;

        /// <summary>
        /// Grows on every mode-1 download including recycled ones, while m_MarkShapeCount only
        /// grows when StartMark or EnterStartMark starts a run.
        /// </summary>
        private int m_MarkTotalCount = 0;
        private int m_MarkShapeCount = 0;
        /// <summary>
        /// True while the machine is idle; CalculateCountTime adds to m_FreeTime only while it is
        /// set.
        /// </summary>
        private bool m_bFreeTimeCountEnable = true;

        private double m_PerTime = 0.0;

        private System.Diagnostics.Stopwatch m_watch = null;
        private int MarkTime = 0;

        /// <summary>
        /// Created in SliceMarkForm_Load; its Enabled state is what RefreshProgerssBar checks to
        /// decide whether a run is in progress.
        /// </summary>
        private System.Windows.Forms.Timer m_progressTimer = null;

        private int m_tickCount = 0;
        private int m_totalTick = 0;

        private int m_gabTime = 0;
        private int m_MarkCount = 0;
        private long m_lastMarkTime = 0;
        private long m_everyMarkTime = 0;
        private int m_lastTickCount = 0;
        /// <summary>
        /// Base directory string that file names are appended to directly, with no separator added.
        /// </summary>
        private string m_exePathStr = "";
        /// <summary>
        /// Decides in _processDebugHaltMsg whether a finished run is started again; pause and stop
        /// clear it, and the recycle and trigger check boxes set it.
        /// </summary>
        private bool m_isRecycleMark = false;
        private bool m_isNeedFreshView = false;

        /// <summary>
        /// True while paused; _processDebugHaltMsg will not re-enable controls or restart while it
        /// is set.
        /// </summary>
        private bool m_bPauseSta = false;
        /// <summary>
        /// Ends the busy wait in _processDebugHaltMsg; timer_Delay_Tick sets it, and pause and stop
        /// set it too so the wait ends early.
        /// </summary>
        private bool m_bDelayEnd = true;
        /// <summary>
        /// Gate for DefWndProc: pause, stop and error stop clear it so device messages that arrive
        /// late are ignored.
        /// </summary>
        private bool m_bReciveEnable = true;
        private bool m_bChangeProgressEnable = false;

        private int m_nJumpNumCount = 0;
        private int nVersion = 0;
        /// <summary>
        /// 0 = running or idle, 1 = paused; _processPauseMark toggles it and setCompentEnable
        /// resets it.
        /// </summary>
        private int m_pauseFlag = 0;

        /// <summary>
        /// Makes button_RedLight a toggle between starting and stopping the preview.
        /// </summary>
        private bool bRedLightPreview = false;

        /// <summary>
        /// 0 means the first packet (udm.bin) is in use; ContinueMark increments it, and
        /// DownLoadUdmAndRun uses it to choose the size check and passes it to the device.
        /// </summary>
        private uint m_nCreateMarkPackerCount = 0;
        /// <summary>
        /// Only _processStreamEndMsg reads it: a value of -1 there starts ContinueMark for the next
        /// packet.
        /// </summary>
        private int m_nMarkDataCreateStatue = 0;       //处理workMode=1时多包数据生成挂起的类型（0=无打标多包数据问题，1=多包数据分包连续生成时需要处理，-1=有多包数据连续生成问题需要处理）

        /// <summary>
        /// Refilled before every generation, either with the single current shape or with the whole
        /// model list, depending on checkBoxX_SelectMark.
        /// </summary>
        public List<LorderiaShape3D> shapeList3D = new List<LorderiaShape3D>();
        /// <summary>
        /// Start and end points of the current marking interval; CalculateTime and
        /// _processPauseMark turn their difference into m_OneShapeTimeMark.
        /// </summary>
        private DateTime m_TimeStartMark = DateTime.Now;
        private DateTime m_TimeEndMark = DateTime.Now;

        /// <summary>
        /// m_FreeStartTime opens the idle interval; StartMark, resume and CalculateCountTime close
        /// it by adding now minus this value to m_FreeTime.
        /// </summary>
        private DateTime m_FreeStartTime = DateTime.Now;
        private DateTime m_FreeEndTime = DateTime.Now;

        private DateTime m_TotalStartTime = DateTime.Now;
        private DateTime m_TotalEndTime = DateTime.Now;

        /// <summary>
        /// Set once a recycled run has started; ContinueMark then skips regeneration and downloads
        /// the udm1.bin already on disk.
        /// </summary>
        private bool bRecycleMarkEnable = false;
        private byte cProcessIndex = 0;
        private bool m_bProcessEnd = false;
        /// <summary>
        /// Worker running ContinueMark; stop and a new stream end abort it before it is replaced.
        /// </summary>
        private System.Threading.Thread thread = null;

        //单次打标完成时间
        private TimeSpan m_OneShapeTimeMark = new TimeSpan(0);
        //单次图纸总的打标时间
        private TimeSpan m_TotalMarkTime = new TimeSpan(0);
        //自由时间
        private TimeSpan m_FreeTime = new TimeSpan(0);
        //总时间
        private TimeSpan m_TotalTime = new TimeSpan(0);

        public bool bChoiceMarkEnable { get { return m_bChoiceMarkEnable; } set { m_bChoiceMarkEnable = value; } }
        private bool m_bChoiceMarkEnable = false;

        /// <summary>
        /// Set while Space is held; checkBoxXRecycleMark_CheckedChanging cancels one check change
        /// while it is set, so the Space key does not toggle recycling.
        /// </summary>
        bool m_bSpacePress = false;     
        /// <summary>
        /// CalculateTime does nothing unless this is true, so each run's marking time is added
        /// once, even when stop follows a process end.
        /// </summary>
        private bool m_bStartMarkFlag = false;
        /// <summary>
        /// Mode 1 matches the designer default, where checkBoxX_Mark starts checked.
        /// </summary>
        public SliceMarkForm(frmCadDoc _doc)
        {
            InitializeComponent();
            this.CenterToScreen();
            m_workMode = 1;
            m_exePathStr = System.AppDomain.CurrentDomain.BaseDirectory;
            m_doc = _doc;
        }

        /// <summary>
        /// Called from Load so the list is filled before the first generation replaces it.
        /// </summary>
        public void InitShape3DList()
        {
            shapeList3D = m_doc.from3D.GetModelShapeList();
        }

        /// <summary>
        /// The ref parameter is only read; the form keeps the same manager reference the caller
        /// passed.
        /// </summary>
        public void setDevicemange(ref clsDeviceManager _clsDeviceManager)
        {
            m_clsDeviceManager = _clsDeviceManager;
        }

        /// <summary>
        /// Starts one run: it resets the packet state, generates udm.bin for the current mode,
        /// downloads it, locks the controls on success, and closes the idle-time interval. Both the
        /// Start button and the foot-trigger poll call it.
        /// </summary>
        public void StartMark()
        {
            textBoxX_Warning.Text = "";

            int nResult = 0;
            string strFile = m_exePathStr + "shapedata.txt";
            string strBinFile = System.AppDomain.CurrentDomain.BaseDirectory + "udm.bin";


            m_nCreateMarkPackerCount = 0;   //多包数据生成初始化
            //已使用包为0
            GlobalManager.UDM_BinSet.UDM_Count = 0;
            // Packet index 0 and a zero count make the first download be handled as a single,
            // first packet.
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            cProcessIndex = 0;

            m_bChangeProgressEnable = true;
            // Called every time the packet state is reset (start, stop, halt and save), before any
            // data is written again.
            m_doc.ReBackIndex();



            // Trigger mode is treated as recycling too, so _processDebugHaltMsg re-arms the foot
            // poll after each run.
            if (checkBoxXRecycleMark.Checked || checkBoxX_triggerMark.Checked)
            {
                m_isRecycleMark = true;
            }
            else
            {
                m_isRecycleMark = false;
            }

            m_bReciveEnable = true;
            // Start Mark
            switch (m_workMode)
            {
                case 1://normal
                    // Mode 1 turns the pointer off here; mode 2 relies on the pointer already
                    // having been turned on by button_RedLight_Click.
                    m_clsDeviceManager.HM_LaserPointerEnable(false);
                    processCommonMarkMode(m_workMode, strBinFile, m_nJumpNumCount);
                    break;
                case 2: //RedLight Preview
                    processRedLightPriviewWorkMode(m_workMode, strBinFile, m_nJumpNumCount);
                    break;
                default:
                    break;
            }

            int downloadResult = -1;

            // Returns 0 on success and -1 on a size or download failure; on failure the controls
            // stay as they were and no count is added.
            downloadResult = DownLoadUdmAndRun(strBinFile);
            System.Console.WriteLine("Start DownLoad!");

            if (downloadResult == 0)
            {
                if (m_workMode == 1)
                {
                    // DisenableControl
                    setCompentDisable();
                }
                else
                {
                    RedLightdisEnable();	//红光打标
                }

                // 只下载Udm包的时候不计那块时间
                if (m_workMode == 1)
                {
                    // Only mode 1 counts runs; a preview is not a mark.
                    m_MarkShapeCount++;
                    m_MarkTotalCount++;
                    textBoxXMarkTotalCount.Text = m_MarkTotalCount.ToString();
                    textBoxX_MarkCount.Text = m_MarkShapeCount.ToString();
                }
            }

            // The free interval closes even when the download failed. Example: loaded at 10:00:00
            // and no CalculateCountTime tick since then, Start at 10:00:30, so m_FreeTime grows by
            // 30 s.
            m_bFreeTimeCountEnable = false;
            m_TimeStartMark = DateTime.Now;
            m_FreeTime = m_FreeTime + (m_TimeStartMark - m_FreeStartTime);
            m_bStartMarkFlag = true;
        }

        //红光打标
        private void RedLightEnable()
        {
            checkBoxX_Mark.Enabled = true;
            checkBoxX_RedLight.Enabled = true;
            checkBoxXRecycleMark.Enabled = true;

            buttonX_StartMark.Enabled = false;
            buttonX_Pause.Enabled = false;
            buttonX_StopMark.Enabled = false;
        }

        //标记Enable
        private void RedLightdisEnable()
        {
            checkBoxX_Mark.Enabled = false;
            checkBoxX_RedLight.Enabled = false;
            checkBoxXRecycleMark.Enabled = false;

            buttonX_Pause.Enabled = false;
            buttonX_StopMark.Enabled = false;
            buttonX_StopMark.Enabled = false;
        }

        /// <summary>
        /// Writes the header only for the first packet (count 0), so a continuation packet holds
        /// just the following shape data. If write3DSlicedData_bin returns -1 the shapes did not
        /// all fit, so a jump to packet count+1 is written and the state becomes -1 for
        /// _processStreamEndMsg. Otherwise the packet is closed with an optional return to the
        /// origin and the output-pin value.
        /// </summary>
        private void processCommonMarkMode(int nMode, string binfileStr, int nMarkCount)
        {
            HM_DAL_UdmGenerator _UdmGeneator = new HM_DAL_UdmGenerator(binfileStr);

            int nResult = 0;
            string strNotValidInfo = "";

            if (m_nCreateMarkPackerCount == 0)
            {
                _UdmGeneator.Gen_Main();
                m_doc.UDMGenBin_DefaultParameter(nMode, m_doc.MarkType(), ref _UdmGeneator);
                m_doc.UnEnableFlyMark(ref _UdmGeneator);
                _UdmGeneator.Gen_OutPutPinValue_Card(0, 0);
            }

            int writeResult = 0;
            //打标选择功能
            if (checkBoxX_SelectMark.Checked)
            {
                shapeList3D.Clear();
                shapeList3D.Add(m_doc.from3D.GetCurrentModelShape());
            }
            else
            {
                shapeList3D = m_doc.from3D.GetModelShapeList();
            }
            writeResult = m_doc.write3DSlicedData_bin(ref _UdmGeneator, shapeList3D, false);

            if (writeResult != -1)
            {
                // m_stopLocation 0 adds a jump to (0,0,0) at the end; any other value leaves the
                // head where the last shape ended.
                if (GlobalManager.HM_GlobalData._SystemParam.m_stopLocation == 0)
                {
                    _UdmGeneator.Gen_Jump(0, 0, 0);
                }
                _UdmGeneator.Gen_OutPutPinValue_Card(1, (uint)GlobalManager.HM_GlobalData._SystemParam.m_OutSignalStand);
                _UdmGeneator.End_Main();
                m_nMarkDataCreateStatue = 0;
            }
            else
            {
                m_doc.writeNextAddr(ref _UdmGeneator, (byte)(m_nCreateMarkPackerCount + 1));   //跳转到结尾 等待按键进行下一包数据的生成
                _UdmGeneator.End_Main();
                m_nMarkDataCreateStatue = -1;
            }

            // Ticks are 100 ns units, so a difference of 250000 printed below is 25 ms of
            // SaveToFile.
            long startTicks = System.DateTime.Now.Ticks;
            _UdmGeneator.SaveToFile(binfileStr);
            long endTicks = System.DateTime.Now.Ticks;
            System.Console.WriteLine("生成>>>>>>>>>>>>>>>>>>" + (endTicks - startTicks).ToString());
        }

        /// <summary>
        /// Preview version of the generator: it deletes the old file first and always writes the
        /// header, and it never sets output pins. It always ends with a jump to (0,0,0), whatever
        /// m_stopLocation holds.
        /// </summary>
        private void processRedLightPriviewWorkMode(int nMode, string binfileStr, int nMarkCount)
        {
            if (System.IO.File.Exists(binfileStr))
            {
                System.IO.File.Delete(binfileStr);
            }

            HM_DAL_UdmGenerator _UdmGeneator = new HM_DAL_UdmGenerator(binfileStr);

            int nResult = 0;
            string strNotValidInfo = "";
           
            _UdmGeneator.Gen_Main();
            m_doc.UDMGenBin_DefaultParameter(nMode, m_doc.MarkType(), ref _UdmGeneator);
            m_doc.UnEnableFlyMark(ref _UdmGeneator);
            int writeResult = 0;
            //打标选择功能
            if (checkBoxX_SelectMark.Checked)
            {
                shapeList3D.Clear();
                shapeList3D.Add(m_doc.from3D.GetCurrentModelShape());
            }
            else
            {
                shapeList3D = m_doc.from3D.GetModelShapeList();
            }
            writeResult = m_doc.write3DSlicedData_bin(ref _UdmGeneator, shapeList3D, false);

            if (writeResult != -1)
            {
                _UdmGeneator.Gen_Jump(0, 0, 0);
                _UdmGeneator.End_Main();
                m_nMarkDataCreateStatue = 0;
            }
            else
            {
                m_doc.writeNextAddr(ref _UdmGeneator, (byte)(m_nCreateMarkPackerCount + 1));   //跳转到结尾 等待按键进行下一包数据的生成
                _UdmGeneator.End_Main();
                m_nMarkDataCreateStatue = -1;
            }

            _UdmGeneator.SaveToFile(binfileStr);
        }

        /// <summary>
        /// 通过图纸打标按键进行打标操作
        /// </summary>
        private void EnterMark()
        {
            if (errorProvider1.GetError(textBoxX_TimeInterveals) != "")
            {
                MessageBox.Show(EvdeVioResource._83);
            }
            else
            {
                if (m_clsDeviceManager._CheckConnectionState() == (int)enumResult.HM_OK)
                {
                    switch (IsMotorEnable())
                    {
                        case 1:
                            MessageBox.Show("X " + EvdeVioResource._23);
                            return;
                        case 2:
                            MessageBox.Show("Y " + EvdeVioResource._23);
                            return;
                    }

                    EnterStartMark();
                }
            }
        }

        /// <summary>
        /// Same sequence as StartMark, except that m_isRecycleMark is forced false and the laser
        /// pointer is not switched, so the Enter key always gives a single run.
        /// </summary>
        private void EnterStartMark()
        {
            int nResult = 0;
            string strFile = m_exePathStr + "shapedata.txt";
            string strBinFile = System.AppDomain.CurrentDomain.BaseDirectory + "udm.bin";


            m_nCreateMarkPackerCount = 0;   //多包数据生成初始化
            //已使用包为0
            GlobalManager.UDM_BinSet.UDM_Count = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            cProcessIndex = 0;

            m_bChangeProgressEnable = true;
            m_doc.ReBackIndex();

            m_isRecycleMark = false;

            m_bReciveEnable = true;
            // Start Mark
            switch (m_workMode)
            {
                case 1://normal
                    processCommonMarkMode(m_workMode, strBinFile, m_nJumpNumCount);
                    break;
                case 2: //RedLight Preview
                    processRedLightPriviewWorkMode(m_workMode, strBinFile, m_nJumpNumCount);
                    break;
                default:
                    break;
            }

            int downloadResult = -1;

            downloadResult = DownLoadUdmAndRun(strBinFile);
            System.Console.WriteLine("Start DownLoad!");

            if (downloadResult == 0)
            {
                if (m_workMode == 1)
                {
                    // DisenableControl
                    setCompentDisable();
                }
                else
                {
                    RedLightdisEnable();	//红光打标
                }

                // 只下载Udm包的时候不计那块时间
                if (m_workMode == 1)
                {
                    m_MarkShapeCount++;
                    m_MarkTotalCount++;
                    textBoxXMarkTotalCount.Text = m_MarkTotalCount.ToString();
                    textBoxX_MarkCount.Text = m_MarkShapeCount.ToString();
                }
            }

            m_bFreeTimeCountEnable = false;
            m_TimeStartMark = DateTime.Now;
            m_FreeTime = m_FreeTime + (m_TimeStartMark - m_FreeStartTime);
            m_bStartMarkFlag = true;
        }

        /// <summary>
        /// Reads two device registers: bit 0 of the first gives 1 (X), otherwise bit 1 of the
        /// second gives 2 (Y), otherwise 0. The first match wins, so a first value of 3 returns 1
        /// without the second being tested against its bit.
        /// </summary>
        private int IsMotorEnable()
        {
            int value = 0;

            m_clsDeviceManager.HM_RegRead_AsInt(2086797342, 0, ref value);
            if ((value & 0x01) == 1)
            {
                return 1;
            }

            m_clsDeviceManager.HM_RegRead_AsInt(2086797374, 0, ref value);
            if ((value & 0x02) == 2)
            {
                return 2;
            }

            return 0;
        }

        /// <summary>
        /// Running state for mode 1: mode and recycle choices locked, Start off, Pause on; Stop is
        /// left as it was so the run can be ended.
        /// </summary>
        public void setCompentDisable()
        {
            checkBoxX_Mark.Enabled = false;
            checkBoxX_RedLight.Enabled = false;
            checkBoxXRecycleMark.Enabled = false;

            buttonX_StartMark.Enabled = false;
            buttonX_Pause.Enabled = true;
        }

        /// <summary>
        /// Returns to idle and clears every pause flag, so the next Pause click pauses again
        /// instead of resuming.
        /// </summary>
        public void setCompentEnable()
        {
            checkBoxX_Mark.Enabled = true;
            checkBoxX_RedLight.Enabled = true;
            buttonX_StartMark.Enabled = true;
            buttonX_Pause.Enabled = false;
            checkBoxXRecycleMark.Enabled = true;
            buttonX_Pause.Text = EvdeVioResource._86;

            m_bPauseSta = false;
            m_bDelayEnd = true;
            m_pauseFlag = 0;
            textBoxX_Warning.Text = null;
        }

        /// <summary>
        /// Toggles pause by m_pauseFlag. Pausing stops recycling and message handling, pauses the
        /// device, closes the mark interval into m_OneShapeTimeMark and opens a free interval.
        /// Resuming restores recycling from the recycle box only, continues the device, reopens the
        /// mark interval and adds the paused time to m_FreeTime.
        /// </summary>
        private void _processPauseMark()
        {
            if (0 == m_pauseFlag)
            {
                m_isRecycleMark = false;
                m_bPauseSta = true;
                // Setting m_bDelayEnd ends a delay wait already running in _processDebugHaltMsg,
                // which then sees the pause and returns without restarting.
                m_bDelayEnd = true;
                m_bReciveEnable = false;
                m_pauseFlag = 1;
                m_doc.PauseMark();
                m_progressTimer.Stop();

                m_FreeStartTime = System.DateTime.Now;
                m_TimeEndMark = System.DateTime.Now;
                // Accumulates instead of assigning, so a run paused twice still reports its full
                // marking time in CalculateTime.
                m_OneShapeTimeMark = m_OneShapeTimeMark + (m_TimeEndMark - m_TimeStartMark);
                m_bFreeTimeCountEnable = true;

                textBoxX_Warning.Text = EvdeVioResource._88;
                buttonX_Pause.Text = EvdeVioResource._87;
            }
            else if (1 == m_pauseFlag)
            {
                // The trigger box is not consulted, so a trigger run resumed here does not re-arm
                // after it finishes.
                if (checkBoxXRecycleMark.Checked)
                {
                    m_isRecycleMark = true;
                }
                else
                {
                    m_isRecycleMark = false;
                }

                m_bPauseSta = false;
                m_bReciveEnable = true;
                m_bDelayEnd = false;

                m_clsDeviceManager.HM_DebugContinueRun();
                textBoxX_Warning.Text = EvdeVioResource._89;
                buttonX_Pause.Text = EvdeVioResource._86;
                m_pauseFlag = 0;
                m_progressTimer.Start();

                m_bFreeTimeCountEnable = false;
                m_TimeStartMark = System.DateTime.Now;
                m_FreeEndTime = System.DateTime.Now;
                m_FreeTime = m_FreeTime + (m_FreeEndTime - m_FreeStartTime);
            }
        }
        /// <summary>
        /// Full stop: the flags are cleared first so the delay wait and DefWndProc stop acting,
        /// then the trigger poll and continuation worker end, the packet state and UI reset, times
        /// are finalised, and, only if connected, the device is told to stop. Stop, the red-light
        /// toggle and FormClosed all call it.
        /// </summary>
        private void _processStopMark()
        {
            m_isRecycleMark = false;
            m_bDelayEnd = true;
            m_bReciveEnable = false;
            bRecycleMarkEnable = false;

            if (checkBoxX_triggerMark.Checked)
            {
                timer_Foot.Enabled = false;
            }

            if (thread != null)
            {
                thread.Abort();
                thread = null;
            }

            m_progressTimer.Stop();
            textBoxX_Warning.Text = EvdeVioResource._90;

            m_nJumpNumCount = 0;

            m_nCreateMarkPackerCount = 0;
            m_nMarkDataCreateStatue = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;
            m_doc.ReBackIndex();
            cProcessIndex = 0;
            RefreshProgerssBar(0);
            m_bChangeProgressEnable = false;

            if (m_workMode == 1)
            {
                setCompentEnable();
            }
            else
            {
                RedLightEnable();
            }

            // Must run before m_bStartMarkFlag is cleared, since CalculateTime only records time
            // while the flag is true.
            CalculateTime();

            m_bStartMarkFlag = false;

            if ((int)enumResult.HM_OK == m_clsDeviceManager._CheckConnectionState())
            {

                m_doc.stopMark();
                // The same register write is repeated five times, then a second register is
                // written; both go through HM_RegWrite_AsUInt.
                for (int i = 0; i < 5; i++)
                {
                    m_clsDeviceManager.HM_RegWrite_AsUInt(534841632, 1, 0x00000001);
                }
                int nm = m_clsDeviceManager.HM_RegWrite_AsUInt(2086797312, 1, 0x30003000);
                timer_WorkStatue.Enabled = false;
            }
        }

        /// <summary>
        /// Reset used when a follow-up packet fails in DownLoadUdmAndRun; unlike _processStopMark
        /// it leaves the trigger timer, the worker thread and the device registers alone.
        /// </summary>
        private void ErrorStopMark()
        {
            m_isRecycleMark = false;
            m_bDelayEnd = true;
            m_bReciveEnable = false;
            bRecycleMarkEnable = false;

            m_doc.stopMark();
            m_progressTimer.Stop();
            textBoxX_Warning.Text = EvdeVioResource._90;

            m_nJumpNumCount = 0;

            m_nCreateMarkPackerCount = 0;
            m_nMarkDataCreateStatue = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;
            m_doc.ReBackIndex();
            cProcessIndex = 0;
            RefreshProgerssBar(0);

            if (m_workMode == 1)
            {
                setCompentEnable();
            }
            else
            {
                RedLightEnable();
            }

            CalculateTime();

            m_bStartMarkFlag = false;
        }
        #region three new method
        /// <summary>
        /// Adds now minus m_TimeStartMark to m_OneShapeTimeMark (which may hold time from before a
        /// pause) and then adds that sum to m_TotalMarkTime. Example: 65.25 s gives per-shape text
        /// "00:00:01:5.250" (seconds unpadded, milliseconds padded to 3) and, for a first run,
        /// total text "00:00:01:05".
        /// </summary>
        private void CalculateTime()
        {
            if (m_bStartMarkFlag == true)
            {
                m_TimeEndMark = System.DateTime.Now;
                // Opens the next free interval at the same instant the mark interval closes, so no
                // time is counted twice or lost.
                m_FreeStartTime = m_TimeEndMark;
                m_OneShapeTimeMark = m_OneShapeTimeMark + (m_TimeEndMark - m_TimeStartMark);
                //单次图纸打标时间

                String perShapeTimeText = null;
                m_TotalMarkTime = m_TotalMarkTime + m_OneShapeTimeMark;
                perShapeTimeText = perShapeTimeText + m_OneShapeTimeMark.Days.ToString().PadLeft(2, '0') + ":";
                perShapeTimeText = perShapeTimeText + m_OneShapeTimeMark.Hours.ToString().PadLeft(2, '0') + ":";
                perShapeTimeText = perShapeTimeText + m_OneShapeTimeMark.Minutes.ToString().PadLeft(2, '0') + ":";
                perShapeTimeText = perShapeTimeText + (m_OneShapeTimeMark.Seconds.ToString()+"."+
                    m_OneShapeTimeMark.Milliseconds.ToString("F0").PadLeft(3, '0'));
                textBoxX_PerTime.Text = perShapeTimeText;
                //整个图纸打标总时间
                string totalMarkTimeText = null;
                totalMarkTimeText = totalMarkTimeText + m_TotalMarkTime.Days.ToString().PadLeft(2, '0') + ":";
                totalMarkTimeText = totalMarkTimeText + m_TotalMarkTime.Hours.ToString().PadLeft(2, '0') + ":";
                totalMarkTimeText = totalMarkTimeText + m_TotalMarkTime.Minutes.ToString().PadLeft(2, '0') + ":";
                totalMarkTimeText = totalMarkTimeText + (m_TotalMarkTime.Seconds.ToString().PadLeft(2, '0'));
                textBoxX_MarkTime.Text = totalMarkTimeText;
                //时间归零，保证下一次是一个从零开始的时间计数点
                m_OneShapeTimeMark = TimeSpan.Zero;
                m_bFreeTimeCountEnable = true;

            }
        }
        #endregion

        /// <summary>
        /// Handles the device's process-end message on the UI thread. It resets packet state and
        /// records time, then decides whether to run again: in mode 2, or when recycling, it waits
        /// the interval and either re-downloads udm.bin or re-arms the foot poll. Otherwise it
        /// leaves the form idle.
        /// </summary>
        private void _processDebugHaltMsg()
        {
            m_progressTimer.Stop();
            // The progress timer is already stopped, so RefreshProgerssBar shows 100 whatever
            // value is passed.
            RefreshProgerssBar(100);
            System.Threading.Thread.Sleep(50);

            if (m_isRecycleMark == false && m_bPauseSta == false && m_workMode == 1)
            {
                setCompentEnable();
            }

            if (m_workMode != 1)
            {
                RedLightEnable();
            }

            m_doc.ReBackIndex();
            // A run that used more than one packet leaves the state at -1, so a re-download of
            // udm.bin again hands off to ContinueMark at stream end, which reuses udm1.bin because
            // bRecycleMarkEnable is set below.
            if (m_nCreateMarkPackerCount != 0)
            {
                m_nMarkDataCreateStatue = -1;
            }
            else
            {
                m_nMarkDataCreateStatue = 0;
            }

            m_nCreateMarkPackerCount = 0;

            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;

            bRecycleMarkEnable = false;

            cProcessIndex = 0;

            CalculateTime();

            RefreshProgerssBar(0);
            m_bChangeProgressEnable = false;
            textBoxX_Warning.Text = EvdeVioResource._91;
            m_bStartMarkFlag = false;

            if (m_isRecycleMark || m_workMode != 1)
            {

                try
                {
                    textBoxX_Warning.Text = "";
                    // Empty or non-numeric text throws here and the empty catch swallows it, so no
                    // rerun happens; 0 skips the wait and reruns at once.
                    int nResult = Convert.ToInt32(textBoxX_TimeInterveals.Text);
                    if (nResult > 0)
                    {
                        // 延时时间
                        m_bDelayEnd = false;
                        // Pumps messages until timer_Delay_Tick, pause or stop sets m_bDelayEnd;
                        // the pumping is what lets the Stop and Pause clicks run during the wait.
                        // Example: 500 in the box waits about 500 ms.
                        timer_Delay.Interval = nResult;
                        timer_Delay.Enabled = true;
                        while (!m_bDelayEnd)
                        {
                            System.Windows.Forms.Application.DoEvents();
                        }
                        timer_Delay.Enabled = false;

                        // After the wait, a stop (reception off) or a cleared recycle flag ends
                        // the cycle here unless the form is paused.
                        if (((!m_isRecycleMark && m_workMode == 1) || !m_bReciveEnable) && !m_bPauseSta)
                        {
                            this.Invoke(new EventHandler(delegate
                            {
                            }));

                            return;
                        }

                        // A pause during the wait also ends the cycle without a rerun.
                        if ((m_isRecycleMark == false) && (m_bPauseSta == true))
                        {
                            return;
                        }
                    }

                    string strUdm = System.AppDomain.CurrentDomain.BaseDirectory + "udm.bin";

                    // Tells ContinueMark to reuse the existing udm1.bin instead of regenerating
                    // it.
                    bRecycleMarkEnable = true;


                    // Trigger mode does not download here; timer_Foot_Tick calls StartMark on the
                    // next foot signal, which regenerates and counts the run itself.
                    if(checkBoxX_triggerMark.Checked==false)
                    {
                        DownLoadUdmAndRun(strUdm);
                    }
                    else
                    {
                        timer_Foot.Enabled = true;
                    }
                    System.Console.WriteLine("Recycle DownLoad!");

                    if (m_workMode != 1)
                    {
                        RedLightdisEnable();
                    }
                    else
                    {// DisenableControl
                        setCompentDisable();
                    }

                    // Only a direct mode-1 rerun adds to the total here; m_MarkShapeCount stays
                    // unchanged because the same drawing is marked again.
                    if (m_workMode == 1 && checkBoxX_triggerMark.Checked == false)
                    {
                        m_MarkTotalCount++;
                        textBoxXMarkTotalCount.Text = m_MarkTotalCount.ToString();
                        textBoxX_MarkCount.Text = m_MarkShapeCount.ToString();
                    }

                    m_TimeStartMark = System.DateTime.Now;
                    m_bFreeTimeCountEnable = false;

                    m_bStartMarkFlag = true;
                    m_bChangeProgressEnable = true;
                }
                catch (Exception ee)
                { }
            }
            else
            {

            }
        }

        /// <summary>
        /// Runs on the device's extended stream-end message. The first packet switches the device
        /// into execution mode and starts progress polling. If the generator left state -1, a fresh
        /// worker is started for ContinueMark; an older worker that is still running is aborted
        /// first.
        /// </summary>
        private void _processStreamEndMsg()
        {
            if ((int)enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }


            if (m_nCreateMarkPackerCount == 0)
            {
                m_clsDeviceManager.HM_DebugEnterExecMode();
                m_progressTimer.Enabled = true;
                textBoxX_Warning.Text = EvdeVioResource._92;
            }

            if (m_nMarkDataCreateStatue == -1)  //workmode=1 需要进行后续的多包数据的转移执行问题
            {
                if (thread != null)
                {
                    if (thread.ThreadState == System.Threading.ThreadState.Running)
                    {
                        thread.Abort();
                        thread = null;

                    }
                }
                // DefWndProc already runs on the UI thread, so this Invoke runs the delegate at
                // once; the worker is created and started before the method returns.
                this.Invoke(new EventHandler(delegate
                    {
                        thread = new System.Threading.Thread(ContinueMark);
                        thread.Start();
                    }));
            }
        }

        /// <summary>
        /// Worker body for the next packet. Counter and packet index grow before generation, so
        /// processCommonMarkMode skips the header and writeNextAddr targets count+1 (first
        /// continuation: count 1, next jump 2). Output goes to udm1.bin. The download and control
        /// changes are marshalled to the UI thread because the download needs this.Handle and the
        /// controls belong to that thread.
        /// </summary>
        private void ContinueMark()
        {
            int nResult = 0;
            string strFile;
            m_nCreateMarkPackerCount++;
            GlobalManager.UDM_BinSet.UDM_PacketIndex++;	//第二个位置
            strFile = m_exePathStr + "shapedata.txt";

            String binfileStr = System.AppDomain.CurrentDomain.BaseDirectory + "udm1.bin";
            // In a recycled run, generation is skipped and the udm1.bin from the first pass is
            // downloaded again.
            if (!bRecycleMarkEnable)
            {
                switch (m_workMode)
                {
                    case 1://normal
                        processCommonMarkMode(m_workMode, binfileStr, m_nJumpNumCount);
                        break;
                    case 2: //RedLight Preview
                        processRedLightPriviewWorkMode(m_workMode, binfileStr, m_nJumpNumCount);
                        break;
                    default:
                        break;
                }
            }

            nResult = -1;
            this.Invoke(new EventHandler(delegate
            {

                nResult = DownLoadUdmAndRun(binfileStr);
                System.Console.WriteLine("Next DownLoad!");
            }));

            // A recycled continuation resets the state to 0, so no further continuation follows
            // it; a fresh run keeps whatever state the generator set.
            if (bRecycleMarkEnable)
                m_nMarkDataCreateStatue = 0;
            this.Invoke(new EventHandler(delegate
            {

                if (nResult == 0)
                {
                    if (m_workMode == 1)
                    {
                        // DisenableControl
                        setCompentDisable();
                    }
                    else
                    {
                        RedLightdisEnable();	//红光打标
                    }
                }
            }));
        }

        /// <summary>
        /// The device posts its messages to the handle passed in DownLoadUdmAndRun; they are acted
        /// on only while m_bReciveEnable is true. Every message, handled or not, still goes on to
        /// the base handler.
        /// </summary>
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            if (m_bReciveEnable == true)
            {
                switch (m.Msg)
                {
                    case WM_STREAMEND_EX:
                        _processStreamEndMsg();
                        break;

                    case WM_PROCESSEND:
                        _processDebugHaltMsg();
                        break;

                    case WM_PROMARKSTEP:
                        // WParam carries the step value that RefreshProgerssBar shows.
                        RefreshProgerssBar((int)m.WParam);
                        System.Console.WriteLine("打标进度条" + ((int)m.WParam).ToString());

                        break;
                    case WM_STREAMEND:
                        break;
                    case WM_PROHALTPOINT:
                        break;
                }
            }

            base.DefWndProc(ref m);
        }

        /// <summary>
        /// With the progress timer off the bar shows 100; otherwise it shows nStep, with 0 or less
        /// replaced by 60. Example: 45 shows 45, 0 shows 60.
        /// </summary>
        private void RefreshProgerssBar(int nStep)
        {
            if (m_progressTimer.Enabled == false)
            {
                this.progressBarX1.Value = 100;
                return;
            }

            int nMinProValue = nStep;
            if (nMinProValue <= 0)
                nMinProValue = 60;

            this.progressBarX1.Value = nMinProValue;
        }

        private void DoQueryProgress(object sender, EventArgs e)
        {
            int nCurrentStep = 0;

            nCurrentStep = m_clsDeviceManager.HM_QueryExecProcess();

            return;
        }

        /// <summary>
        /// Checks size, then starts the stream download and returns 0 or -1. The first packet alone
        /// must fit UDMMax; a continuation is checked together with udm.bin. Example: with UDMMax
        /// 1000000, 600000 + 500000 bytes is rejected. FileInfo.Length throws if the file does not
        /// exist.
        /// </summary>
        public int DownLoadUdmAndRun(string binFileNameStr)
        {

                System.IO.FileInfo fi;

                if (m_nCreateMarkPackerCount == 0)
                {//对单包数据进行大小判断
                    fi = new System.IO.FileInfo(binFileNameStr);
                    long fileLength = fi.Length;
                    if (fileLength > GlobalManager.UDM_BinSet.UDMMax)
                    {
                        MessageBox.Show(EvdeVioResource._14);
                        return -1;
                    }
                }
                else
                {
                    fi = new System.IO.FileInfo(System.AppDomain.CurrentDomain.BaseDirectory + "udm.bin");
                    long fileLength = fi.Length;

                    System.IO.FileInfo fiNext = new System.IO.FileInfo(binFileNameStr);
                    long fileLengthNext = fiNext.Length;

                    if ((fileLength + fileLengthNext) > GlobalManager.UDM_BinSet.UDMMax)
                    {
                        // The error stop runs only once a packet index beyond the first is in use;
                        // a first-packet failure just shows the message.
                        if (GlobalManager.UDM_BinSet.UDM_PacketIndex != 0)
                        {
                            ErrorStopMark();
                        }

                        MessageBox.Show(EvdeVioResource._14);
                        return -1;
                    }
                }

                int nResult = -1;
                int downloadResult;
                bool bDownFirstArea = false;

                downloadResult = 0;

                // The form handle is how stream-end, process-end and progress messages reach
                // DefWndProc; the packet count tells the device which packet this is.
                downloadResult = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, m_nCreateMarkPackerCount);

                if (downloadResult != (int)enumResult.HM_OK)
                {
                    if (GlobalManager.UDM_BinSet.UDM_PacketIndex != 0)
                    {
                        ErrorStopMark();
                    }

                    MessageBox.Show(EvdeVioResource._9);
                    nResult = -1;
                    // Closing raises FormClosed, which runs _processStopMark.
                    this.Close();
                    return nResult;
                }
                else
                {
                    nResult = 0;
                }

            return nResult;
        }

        /// <summary>
        /// Refreshes the total time as now minus m_TotalStartTime. While idle it also adds now
        /// minus m_FreeStartTime to m_FreeTime and moves the start forward, so each slice is
        /// counted once. Example: start at 10:00:00, calls at 10:00:01 and 10:00:02 add 1 s each.
        /// </summary>
        private void CalculateCountTime()
        {

            m_FreeEndTime = System.DateTime.Now;
            m_TotalTime = m_FreeEndTime - m_TotalStartTime;

            String freeTimeText;

            if (m_bFreeTimeCountEnable)
            {
                m_FreeTime = m_FreeTime + (m_FreeEndTime - m_FreeStartTime);
                m_FreeStartTime = m_FreeEndTime;

                //自由时间
                freeTimeText = null;
                freeTimeText = freeTimeText + m_FreeTime.Days.ToString().PadLeft(2, '0') + ":";
                freeTimeText = freeTimeText + m_FreeTime.Hours.ToString().PadLeft(2, '0') + ":";
                freeTimeText = freeTimeText + m_FreeTime.Minutes.ToString().PadLeft(2, '0') + ":";
                freeTimeText = freeTimeText + m_FreeTime.Seconds.ToString().PadLeft(2, '0');
                textBoxX_FreeTime.Text = freeTimeText;
            }

            //总时间
            String totalTimeText = null;
            totalTimeText = totalTimeText+m_TotalTime.Days.ToString().PadLeft(2, '0') + ":";
            totalTimeText = totalTimeText + m_TotalTime.Hours.ToString().PadLeft(2, '0') + ":";
            totalTimeText = totalTimeText + m_TotalTime.Minutes.ToString().PadLeft(2, '0') + ":";
            totalTimeText = totalTimeText + m_TotalTime.Seconds.ToString().PadLeft(2, '0');
            textBoxXTotalTime.Text = totalTimeText;
        }

        /// <summary>
        /// Any exception from stopping the device is shown instead of being thrown out of the
        /// closing form.
        /// </summary>
        private void SliceMarkForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                _processStopMark();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Enter starts a single run through EnterMark, but only while the Start button is enabled,
        /// so not during a run or in preview mode. Space is marked handled and sets m_bSpacePress
        /// for the recycle check box guard.
        /// </summary>
        private void SliceMarkForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    break;
                case Keys.Enter:
                    {
                        try
                        {
                            if (buttonX_StartMark.Enabled)
                            {
                                if (errorProvider1.GetError(textBoxX_TimeInterveals) != "")
                                {
                                    MessageBox.Show(EvdeVioResource._83);
                                    return;
                                }

                                if (m_clsDeviceManager._CheckConnectionState() == (int)enumResult.HM_OK)
                                {
                                    EnterMark();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    break;
                default:
                    break;
            }

            if (e.KeyCode == Keys.Space)
            {
                m_bSpacePress = true;
                e.Handled = true;
            }
        }

        private void SliceMarkForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                m_bSpacePress = false;
            }
        }

        /// <summary>
        /// Sets the starting points for free and total time, then starts the 1 s count timer. The
        /// 20 ms progress poller is created here but left stopped until _processStreamEndMsg
        /// enables it.
        /// </summary>
        private void SliceMarkForm_Load(object sender, EventArgs e)
        {
            m_FreeStartTime = System.DateTime.Now;
            m_TotalStartTime = System.DateTime.Now;
            timerCount.Interval = 1000;
            timerCount.Enabled = true;

            m_progressTimer = new System.Windows.Forms.Timer();
            m_progressTimer.Interval = 20;
            m_progressTimer.Tick += new EventHandler(DoQueryProgress);

            InitShape3DList();
        }

        /// <summary>
        /// Accepts only number characters and backspace (char 8). Once the text holds 8 or more
        /// characters, only backspace gets through. Example: with "12345678" typed, a further digit
        /// is rejected.
        /// </summary>
        private void textBoxX_TimeInterveals_KeyPress(object sender, KeyPressEventArgs e)
        {
            int nCount = 0;

            if (Char.IsNumber(e.KeyChar) || e.KeyChar == (char)8)
            {
                nCount = textBoxX_TimeInterveals.Text.Length;

                if (nCount > 7)
                {
                    if (e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                        return;
                    }
                }

                e.Handled = false;
                return;
            }

            e.Handled = true;
        }

        /// <summary>
        /// An error text on the box blocks every start path, since each one checks GetError against
        /// the empty string. Empty text, or a value outside 0..1000000, sets the error; a valid
        /// value clears it.
        /// </summary>
        private void textBoxX_TimeInterveals_TextChanged(object sender, EventArgs e)
        {
            if (textBoxX_TimeInterveals.Text.Length == 0)
            {
                errorProvider1.SetError(textBoxX_TimeInterveals, EvdeVioResource._39);
                return;
            }

            double dValue = Convert.ToDouble(textBoxX_TimeInterveals.Text);

            if (dValue < 0 || dValue > 1000000)
            {
                errorProvider1.SetError(textBoxX_TimeInterveals, EvdeVioResource._43 + " 0 " + EvdeVioResource._44 + " 1000000...");
                return;
            }

            errorProvider1.SetError(textBoxX_TimeInterveals, null);
        }

        /// <summary>
        /// One-shot: the timer disables itself after ending the delay wait.
        /// </summary>
        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            m_bDelayEnd = true;
            timer_Delay.Enabled = false;
        }

        /// <summary>
        /// When the form was shown with ShowDialog, setting DialogResult closes it, which then runs
        /// the FormClosed stop.
        /// </summary>
        private void button_Exit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Toggles preview. Starting turns the pointer on and either runs StartMark at once (mode 2
        /// uses the preview generator) or, in trigger mode, locks the controls and waits for the
        /// foot signal. Stopping runs the full stop.
        /// </summary>
        private void button_RedLight_Click(object sender, EventArgs e)
        {
            if (m_clsDeviceManager != null)
            {
                if (errorProvider1.GetError(textBoxX_TimeInterveals) != "")
                {
                    MessageBox.Show(EvdeVioResource._83);
                    return;
                }

                if (m_clsDeviceManager._CheckConnectionState() == (int)enumResult.HM_OK)
                {
                    if (bRedLightPreview)
                    {
                        bRedLightPreview = false;
                        button_RedLight.Text = EvdeVioResource._84;

                        _processStopMark();

                    }
                    else
                    {
                        m_clsDeviceManager.HM_LaserPointerEnable(true);
                        bRedLightPreview = true;
                        button_RedLight.Text = EvdeVioResource._85;
                        if (checkBoxX_triggerMark.Checked == false)
                        {
                            StartMark();
                        }
                        else
                        {
                            RedLightdisEnable();
                            timer_Foot.Enabled = true;
                        }
                    }
                }
            }
        }

        private void buttonX_Pause_Click(object sender, EventArgs e)
        {
            _processPauseMark();
        }

        /// <summary>
        /// Validates the interval and connection, refuses while IsMotorEnable reports an axis, and
        /// then tries to clear the status register. Afterwards it starts directly or arms foot
        /// polling.
        /// </summary>
        private void buttonX_StartMark_Click(object sender, EventArgs e)
        {
            try
            {
                if (errorProvider1.GetError(textBoxX_TimeInterveals) != "")
                {
                    MessageBox.Show(EvdeVioResource._83);
                    return;
                }

                if (m_clsDeviceManager._CheckConnectionState() == (int)enumResult.HM_OK)
                {
                    switch (IsMotorEnable())
                    {
                        case 1:
                            MessageBox.Show("X " + EvdeVioResource._23);
                            return;
                        case 2:
                            MessageBox.Show("Y " + EvdeVioResource._23);
                            return;
                    }

                    uint nValue = 0;
                    int nNum = 0;

                    //检测工作状态寄存器的各个参数显示是否正常
                    m_clsDeviceManager.HM_RegRead_AsUInt(2086797312, 1, ref nValue);
                    // While the status register reads non-zero, another register is written and
                    // the status is read again, at most 5 times. The start continues even if the
                    // status never reaches 0.
                    while ((nValue != 0) && (nNum < 5))
                    {
                        m_clsDeviceManager.HM_RegWrite_AsUInt(2086797320, 1, 0X00000001);
                        m_clsDeviceManager.HM_RegRead_AsUInt(2086797312, 1, ref nValue);
                        nNum++;
                    }

                    if (checkBoxX_triggerMark.Checked == false)
                    {
                        StartMark();
                    }
                    else
                    {
                        timer_Foot.Enabled = true;
                        // In trigger mode the locked control set follows the mode radio, because
                        // StartMark has not run yet to lock it.
                        if (checkBoxX_Mark.Checked)
                        {
                            setCompentDisable();
                        }
                        else
                        {
                            RedLightdisEnable();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonX_StopMark_Click(object sender, EventArgs e)
        {
            _processStopMark();
        }

        /// <summary>
        /// The interval box is editable only while recycling, since only recycled runs use the
        /// delay.
        /// </summary>
        private void checkBoxXRecycleMark_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxXRecycleMark.Checked)
            {
                m_isRecycleMark = true;
                textBoxX_TimeInterveals.Enabled = true;
            }
            else
            {
                m_isRecycleMark = false;
                textBoxX_TimeInterveals.Enabled = false;
            }
        }

        /// <summary>
        /// Cancels exactly one check change while Space is held and clears the flag.
        /// </summary>
        private void checkBoxXRecycleMark_CheckedChanging(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
        {
            if (m_bSpacePress == true)
            {
                m_bSpacePress = false;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck, and this handler sets mode 1 and turns
        /// the pointer off whatever the new Checked value is.
        /// </summary>
        private void checkBoxX_Mark_CheckedChanged(object sender, EventArgs e)
        {
            m_workMode = 1;
            this.m_clsDeviceManager.HM_LaserPointerEnable(false);
            this.button_RedLight.Enabled = false;
            this.buttonX_StartMark.Enabled = true;
            this.buttonX_Pause.Enabled = true;
            this.buttonX_StopMark.Enabled = true;
            checkBoxXRecycleMark.Enabled = true;
        }

        /// <summary>
        /// Likewise sets mode 2 and turns the pointer on regardless of Checked; Start, Pause, Stop
        /// and recycle are locked because button_RedLight drives the preview.
        /// </summary>
        private void checkBoxX_RedLight_CheckedChanged(object sender, EventArgs e)
        {
            m_workMode = 2;
            this.m_clsDeviceManager.HM_LaserPointerEnable(true);
            this.button_RedLight.Enabled = true;
            this.buttonX_StartMark.Enabled = false;
            this.buttonX_Pause.Enabled = false;
            this.buttonX_StopMark.Enabled = false;
            checkBoxXRecycleMark.Enabled = false;
        }

        /// <summary>
        /// Polls every 10 ms; bit 1 (mask 0x2) of the register starts a run. Example: a value of
        /// 0x6 starts one, 0x4 does not. Polling stops before StartMark, so a held input does not
        /// start a second run.
        /// </summary>
        private void timer_Foot_Tick(object sender, EventArgs e)
        {
            UInt32 uiFootValue = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(2086797320, 1, ref uiFootValue);
            bool bValue = ((uiFootValue & 0x2) == 0x2);
            if (bValue)
            {
                timer_Foot.Enabled = false;
                StartMark();
            }
        }

        /// <summary>
        /// The boolean result of saveUdm is not checked; a failure has already been reported inside
        /// it.
        /// </summary>
        private void buttonX_SaveUdm_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveBinDialog = new SaveFileDialog();
            saveBinDialog.DefaultExt = "bin";
            saveBinDialog.Title = "Save as .bin";
            saveBinDialog.Filter = "save files (*.bin)|*.bin|All files (*.*)|*.*";
            if (saveBinDialog.ShowDialog() == DialogResult.OK)
            {
                string strPathBin = saveBinDialog.FileName;
                bool bUser = saveUdm(strPathBin);
            }
        }

        /// <summary>
        /// Writes the whole drawing to the chosen file using the normal-mode header, m_UDMSaveMode
        /// as mark type, and write3DSlicedData_bin_UDM. UDM_Length is raised to int.MaxValue for
        /// the generation and restored on both return paths. Nothing is written when m_doc reports
        /// the marks are outside the valid area.
        /// </summary>
        private bool saveUdm(string path)
        {
            int nUdmSize = GlobalManager.UDM_BinSet.UDM_Length;
            GlobalManager.UDM_BinSet.UDM_Length = int.MaxValue;
            m_doc.ReBackIndex();
            if (!(m_doc.MarkInValidArea()))
            {
                GlobalManager.UDM_BinSet.UDM_Length = nUdmSize;
                MessageBox.Show(EvdeVioResource._7);

                return false;
            }

            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }

            HM_DAL_UdmGenerator _UdmGeneator = new HM_DAL_UdmGenerator(path);
            _UdmGeneator.Gen_Main();
            m_doc.UDMGenBin_DefaultParameter(1, GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode, ref _UdmGeneator);
            m_doc.UnEnableFlyMark(ref _UdmGeneator);
            int nResult = 0;
            int writeResult = 0;
            _UdmGeneator.Gen_OutPutPinValue_Card(0, 0);
            writeResult = m_doc.write3DSlicedData_bin_UDM(ref _UdmGeneator);
            if (GlobalManager.HM_GlobalData._SystemParam.m_stopLocation == 0)
            {
                _UdmGeneator.Gen_Jump(0, 0, 0);
            }
            _UdmGeneator.Gen_OutPutPinValue_Card(1, (uint)GlobalManager.HM_GlobalData._SystemParam.m_OutSignalStand);
            _UdmGeneator.End_Main();
            _UdmGeneator.SaveToFile(path);
            GlobalManager.UDM_BinSet.UDM_Length = nUdmSize;
            return true;
        }

        /// <summary>
        /// Trigger mode unchecks and locks the recycle box, but still sets m_isRecycleMark so each
        /// run re-arms the foot poll. The assignment comes after the uncheck, so it ends true even
        /// if the recycle box's own handler cleared it. Unchecking trigger restores the flag from
        /// the recycle box.
        /// </summary>
        private void checkBoxX_triggerMark_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_triggerMark.Checked)
            {
                checkBoxXRecycleMark.Enabled = false;
                checkBoxXRecycleMark.Checked = false;
                m_isRecycleMark = true;
            }
            else
            {
                checkBoxXRecycleMark.Enabled = true;
                if (checkBoxXRecycleMark.Checked)
                {
                    m_isRecycleMark = true;
                }
                else
                {
                    m_isRecycleMark = false;
                }
            }
        }
    }
}
