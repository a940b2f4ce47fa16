/*
 * Runs a laser-marking session from a dialog. It checks the drawing held by m_doc, builds a
 * udm.bin program with HM_DAL_UdmGenerator for the selected work mode, and streams that program to
 * the control card through m_clsDeviceManager. The card reports back with window messages that
 * DefWndProc receives. On StreamEnd the card enters exec mode, and if the drawing did not fit in
 * one package, ContinueMark is started on a thread to build and send udm1.bin. On DebugHalt a pass
 * is closed, and in recycle or preview modes the form waits the set interval and starts again. The
 * pause, stop and error paths reset the shared package counters in GlobalManager.UDM_BinSet and
 * restore the controls. Timers track total, idle and per-shape marking time and poll the card for
 * progress, the safety door and the foot pedal. setDevicemange has to be called before the form is
 * used, because many handlers use m_clsDeviceManager without a null check.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.IO;
using LORDERIA.ObjectLibrary;
using System.Diagnostics;
using HM_Common;
namespace JalraNex
{
    /// <summary>
    /// 通用标刻模式。
    /// </summary>
    public partial class GeneralMarkModeForm : Office2007Form
    {
        #region 变量声明
        /// <summary>
        /// Selected mode: 1 is marking, 2 is red-light preview, 3 is the radioButtonFrame preview
        /// (processBoundPriviewWorkMode) and 4 is single frame. The radio-button handlers write it.
        /// StartMark, EnterStartMark, ContinueMark and _processDebugHaltMsg all switch on it to
        /// pick the generator and the set of controls to lock or unlock.
        /// </summary>
        int m_workMode = 1; //当前工作模式
        /// <summary>
        /// The drawing document. It supplies the validity checks, the entity counts and all the
        /// write*_bin methods that fill the generator.
        /// </summary>
        private frmCadDoc m_doc;	// CAD绘画区
        /// <summary>
        /// Stays null until setDevicemange is called. Only StartMark and button_RedLight_Click
        /// check it for null before use.
        /// </summary>
        HM_CSComm.clsDeviceManager m_clsDeviceManager = null;	// 设备管理类 
        bool m_bRedLight = false;	 //用于判断当前预览状态。

        /// <summary>
        /// GeneralMarkModeForm_Load copies this value into checkBoxX_SelectMark. The owner must set
        /// it before the form loads, because setting it afterwards does not change the check box.
        /// </summary>
        public bool bChoiceMarkEnable
        {
            get { return m_bChoiceMarkEnable; }
            set { m_bChoiceMarkEnable = value; }
        }
        /// <summary>
        /// Goes up once for every mode-1 pass, including passes that _processDebugHaltMsg restarts
        /// in a recycle, and is shown in textBoxXMarkTotalCount.
        /// </summary>
        private int m_MarkTotalCount;//标刻总个数
        /// <summary>
        /// Goes up only on passes the user starts, through StartMark or EnterStartMark. Recycled
        /// passes leave it unchanged, so it can lag behind m_MarkTotalCount.
        /// </summary>
        private int m_MarkShapeCount;//单次标刻个数
        
        //时间变量
        EvdeVio.Object.Dialog.dateStruct m_totalTimeStruct = new EvdeVio.Object.Dialog.dateStruct();
        /// <summary>
        /// Tick-based day/hour/minute/second counter for idle time. It is advanced only by
        /// FreeTimer_Tick and timerCD_Tick, which count 60 ticks as one second.
        /// </summary>
        EvdeVio.Object.Dialog.dateStruct m_freeTimeStruct = new EvdeVio.Object.Dialog.dateStruct();
        EvdeVio.Object.Dialog.dateStruct m_markTimeStruct = new EvdeVio.Object.Dialog.dateStruct();
        EvdeVio.Object.Dialog.dateStruct m_singleTimeStruct = new EvdeVio.Object.Dialog.dateStruct();
        private double m_PerTime;
        private int MarkTime;
        private int m_gabTime;//断开时间值
        bool m_isNeedFreshView;
        bool m_isRecycleMark;
        private bool m_bRunFreeTime = true;
        /// <summary>
        /// m_TimeStartMark is set again at every start and resume. Each pause or end adds (now
        /// minus it) to m_OneShapeTimeMark. m_FreeStartTime marks the start of the idle slice that
        /// has not yet been counted.
        /// </summary>
        DateTime m_TimeStartMark;
        DateTime m_TimeEndMark;
        DateTime m_FreeStartTime;
        DateTime m_FreeEndTime;
        DateTime m_TotalStartTime;
        DateTime m_TotalEndTime;

        System.Windows.Forms.Timer m_freeTimer = null;//时间计数器
        /// <summary>
        /// While this flag is true, CalculateCountTime adds the elapsed slice to m_FreeTime every
        /// second. Starting or resuming clears it, and pause or CalculateTime sets it, so idle time
        /// and marking time never count the same interval.
        /// </summary>
        private	bool m_bFreeTimeCountEnable = true;		//是否进行空闲时间计时
        Stopwatch	m_watch = null;//秒表
        /// <summary>
        /// Created in GeneralMarkModeForm_Load with a 20 ms interval. Its tick asks the card for
        /// progress. Pause, stop, halt and error stop it, and _processStreamEndMsg starts it.
        /// </summary>
        System.Windows.Forms.Timer m_progressTimer = null;	//用于执行查询速度的计数器

        /// <summary>
        /// m_tickCount feeds the idle counters in FreeTimer_Tick and timerCD_Tick. m_totalTick
        /// feeds the total counter in timerCD_Tick. Each wraps to 0 every 60 ticks.
        /// </summary>
        int m_tickCount = 0;		//计时器以下用到的计数变量	 
        int m_totalTick = 0;
        int m_MarkCount = 0;
        long m_lastMarkTime = 0;
        long m_everyMarkTime = 0;
        int m_lastTickCount = 0;
        /// <summary>
        /// Application base directory. Every shapedata.txt path is built by plain concatenation
        /// onto it.
        /// </summary>
        string m_exePathStr = "";//路径

        /// <summary>
        /// True from a pause until the next resume. _processDebugHaltMsg reads it so that it
        /// neither unlocks the controls nor restarts a recycle while paused.
        /// </summary>
        private bool m_bPauseSta = false;	//暂停状态变量
        /// <summary>
        /// Exit condition of the busy wait in _processDebugHaltMsg. timer_Delay_Tick sets it to end
        /// the wait normally. Pause, stop, error stop and setCompentEnable also set it, which ends
        /// the wait early.
        /// </summary>
        bool m_bDelayEnd = true;		//设定断开间隔后的结束 状态值

        /// <summary>
        /// DefWndProc handles card messages only while this is true. Pause and stop clear it, so
        /// any StreamEnd, DebugHalt or progress message that arrives afterwards goes straight to
        /// the base handler.
        /// </summary>
        bool m_bReciveEnable = true;	// 是否允许消息的响应：避免迭代启动 
        /// <summary>
        /// Set true when a pass begins. Stop and halt set it back to false.
        /// </summary>
        bool m_bChangeProgressEnable = false;		//设置进度条刷新状态
        /// <summary>
        /// Pass index handed to the write*_bin methods as nMarkCount. After each successful mode-1
        /// pass with jump text it goes up by one, so the passes use 0, 1, 2 and so on. Stop and
        /// error stop reset it to 0.
        /// </summary>
        int m_nJumpNumCount = 0;	//每次标刻次数 用于 改变 跳转号 的值
        int nVersion = 0;						// 加密狗检测版本

        /// <summary>
        /// 0 means running or idle and 1 means paused. It decides whether the next press of
        /// buttonX_Pause pauses or resumes.
        /// </summary>
        int m_pauseFlag = 0;			// 暂停标志

        /// <summary>
        /// Toggled by button_RedLight_Click so that one button both starts and stops the preview.
        /// StartMark clears it when preview generation returns -1.
        /// </summary>
        bool bRedLightPreview = false; //判断是否正在红光预览。

        //安全门状态
        int m_SafeDoor = 0; //0为停用 1 为启动 界面上退出时 2 为启动 界面上停止时

        /// <summary>
        /// Public. When true, mode-1 passes advance m_nJumpNumCount and refresh the view, and
        /// recycled mode-1 passes rebuild udm.bin instead of resending it.
        /// </summary>
        public bool m_JumpTextExist = false;//记录是否具有跳转文本

        //------------------------------------------------------
        //分包标刻 使用的变量
        uint m_nCreateMarkPackerCount = 0;        //提示分包标刻的时生成的包数量
        /// <summary>
        /// The generators set this to 0 when all the data fit in the current package and to -1 when
        /// more remains. On -1, _processStreamEndMsg starts ContinueMark to build and send the next
        /// package.
        /// </summary>
        int m_nMarkDataCreateStatue = 0;          //记录当前的标刻模式 0 为 标准标刻， -1 为 分包标刻

        /// <summary>
        /// Set true by _processDebugHaltMsg just before a recycle. If it is still true when
        /// ContinueMark runs, the existing udm1.bin is sent again without rebuilding. The
        /// mode-1-with-jump-text and mode-2 paths clear it after rebuilding.
        /// </summary>
        bool bRecycleMarkEnable = false;      //循环标刻是否打开

        byte cProcessIndex = 0;	//用于记录 执行进度
        bool m_bProcessEnd = false;

        /// <summary>
        /// Worker that runs ContinueMark. Stop, and any new StreamEnd that arrives while it is
        /// running, abort it and set the field to null.
        /// </summary>
        Thread thread = null;

        /// <summary>
        /// Marking time of the current pass, added up across pauses. CalculateTime adds it into
        /// m_TotalMarkTime and then sets it back to zero.
        /// </summary>
        TimeSpan m_OneShapeTimeMark = TimeSpan.Zero;   //单次标刻时间
        TimeSpan m_TotalMarkTime = TimeSpan.Zero;      //累计标刻时间
        TimeSpan m_FreeTime = TimeSpan.Zero;           //空闲时间
        TimeSpan m_TotalTime = TimeSpan.Zero;          //总时间
        /// <summary>
        /// Set when a pass begins and cleared when it ends. CalculateTime works only while it is
        /// set, so a pass is added to the totals once, even if both stop and halt happen.
        /// </summary>
        bool m_bStartMarkFlag = false;                 //标刻状态
        bool m_bChoiceMarkEnable = false;              //是否标刻选中对象
        bool FootTouchStatue = false;
        /// <summary>
        /// 1 means the card handles the pedal: processCommonMarkMode writes SetFoot_Card into the
        /// program and timer_FootTouch_Tick does nothing. Any other value makes
        /// timer_FootTouch_Tick poll the pedal bit itself.
        /// </summary>
        int footType = 1;                              //脚踏方式 1 为控制卡处理
        #endregion
        #region 空格键控制
        /// <summary>
        /// Set by a Space key-down. Each of the three CheckedChanging handlers cancels one toggle
        /// while it is set and then clears it, and KeyUp clears it too. Together these stop Space
        /// from flipping the focused check box.
        /// </summary>
        private bool m_bSpacePress = false;
        #endregion
        #region 初始化函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public GeneralMarkModeForm(frmCadDoc _doc)
        {
            InitializeComponent();

            // Matches radioButtonMark, which InitializeComponent checks before attaching its
            // CheckedChanged handler, so that handler does not run at construction.
            m_workMode = 1;

            m_exePathStr = AppDomain.CurrentDomain.BaseDirectory;

            m_doc = _doc;
        }

        /// <summary>
        /// Only the reference is stored. The ref modifier is never used to write back to the
        /// caller.
        /// </summary>
        public void setDevicemange(ref HM_CSComm.clsDeviceManager _clsDeviceManager)
        {
            m_clsDeviceManager = _clsDeviceManager;
        }

        /// <summary>
        /// 启动安全门 监测
        /// </summary>
        /// <returns></returns>
        private int StartSafeDoorCheck()
        {
            // Returns 0. EnterMark and the resume branch of _processPauseMark treat 0 as success
            // and carry on.
            return 0;
        }

        /// <summary>
        /// 关闭安全门监视
        /// </summary>
        private void StopSafeDoorCheck()
        {
            // The status timer is turned off only when the card still reports HM_OK. If the
            // connection is gone, timer_WorkStatue keeps whatever state it had.
            if (enumResult.HM_OK == m_clsDeviceManager._CheckConnectionState())
            {
                timer_WorkStatue.Enabled = false;
                return;
            }
        }
        #endregion

        #region 用户界面响应函数
        /// <summary>
        /// 红光预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_RedLight_Click(object sender, EventArgs e)
        {
            if (null != m_clsDeviceManager)
            {
                // ErrorProvider.GetError returns an empty string when no error is set. Any message
                // left by textBoxX_TimeInterveals_TextChanged therefore blocks the preview.
                if (errorProvider1.GetError(textBoxX_TimeInterveals) != "")
                {
                    MessageBox.Show(EvdeVioResource._83);
                    return;
                }

                if (enumResult.HM_OK == m_clsDeviceManager._CheckConnectionState())
                {
                    // A second click stops the preview. The button text is restored here, and
                    // _processStopMark resets the run state and tells the card to stop.
                    if (bRedLightPreview)
                    {
                        bRedLightPreview = false;
                        button_RedLight.Text = EvdeVioResource._84;
                        _processStopMark();
                    }
                    else
                    {
                        //红光激光器 开始。
                        m_clsDeviceManager.HM_LaserPointerEnable(true);
                        // The flag and the text are set before StartMark so that StartMark can
                        // undo both when mode-2 generation returns -1.
                        bRedLightPreview = true;
                        button_RedLight.Text = EvdeVioResource._85;
                        StartMark();
                    }
                }
            }
        }
        /// <summary>
        /// 开始标刻
        /// </summary>
        public void StartMark()
        {
            // Checks that the marking area is valid and the drawing is not empty, builds udm.bin
            // for m_workMode, downloads it, and on success locks the controls and counts the pass.
            // Each failed check shows a message and returns before anything is sent.
            int fileLength = 0;
            string txtfileStr = "";

            txtfileStr = m_exePathStr + "shapedata.txt";
            // udm.bin always holds the first package. ContinueMark writes any later package to
            // udm1.bin.
            string binfileStr = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";

            //------------------------
            if (null != m_clsDeviceManager)
            {
                #region 变量的初始化。
                //------------------  赋值初始化 -------------------------------------
                m_nCreateMarkPackerCount = 0;              //首先置生成的 包的个数 位 0
                // These resets, together with m_nCreateMarkPackerCount = 0, make the next build
                // write a full program header and make DownLoadUdmAndRun size-check udm.bin on its
                // own as the first package.
                GlobalManager.UDM_BinSet.UDM_Count = 0;
                GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
                cProcessIndex = 0;

                m_bChangeProgressEnable = true;
                m_doc.ReBackIndex();
                // The recycle flag is read from the check box at every start, so
                // _processDebugHaltMsg repeats the pass only if the box was checked at start time
                // or at the last resume.
                if (checkBoxXRecycleMark.Checked)
                {
                    m_isRecycleMark = true;
                }
                else
                {
                    m_isRecycleMark = false;
                }

                // Lets DefWndProc react to the StreamEnd, DebugHalt and progress messages that
                // belong to this run.
                m_bReciveEnable = true;
                #endregion

                //--------------是否在有效的标刻区域------------------              
                if (checkBoxX_SelectMark.Checked)
                {
                    // With checkBoxX_SelectMark checked, only the selected shapes must lie in the
                    // valid area. Otherwise the whole drawing must.
                    if (false == m_doc.MarkSelectInValidArea())
                    {
                        MessageBox.Show(EvdeVioResource._7);
                        return;
                    }
                }
                else
                {
                    if (false == m_doc.MarkInValidArea())
                    {
                        MessageBox.Show(EvdeVioResource._7);
                        return;
                    }
                }
                //---------------------是否有对象-----------------
                if (checkBoxX_SelectMark.Checked)
                {
                    // The same choice of checked selection versus whole drawing decides which
                    // count must be non-zero.
                    if (0 == m_doc.m_HansZoomCtrl.Get_Select_Count())
                    {
                        MessageBox.Show(EvdeVioResource._8);
                        return;
                    }
                }
                else
                {
                    if (0 == m_doc.GetMarkEntityCount())
                    {
                        MessageBox.Show(EvdeVioResource._8);
                        return;
                    }
                }


                //根据 相应的模式 加载 跳转序列号 标刻的图元等相关信息
                int nResult = 1;
                switch (m_workMode)
                {
                    case 1:
                        //关闭红光预览
                        m_clsDeviceManager.HM_LaserPointerEnable(false);
                        // Before building a marking program, the pointer is turned off on the line
                        // above.
                        nResult = processCommonMarkMode(m_workMode, binfileStr, m_nJumpNumCount);
                        break;
                    case 2:
                        nResult = processRedLightPriviewWorkMode(m_workMode, binfileStr, m_nJumpNumCount);
                        // On -1, the preview state and the button text go back to the
                        // not-previewing values, so the next click starts the preview again.
                        if (-1 == nResult)
                        {
                            bRedLightPreview = false;
                            button_RedLight.Text = EvdeVioResource._84;
                        }
                        break;
                    case 3:
                        // Modes 3 and 4 return nothing, so nResult stays 1 and the download always
                        // goes ahead for them.
                        processBoundPriviewWorkMode(m_workMode, binfileStr, m_nJumpNumCount);
                        break;
                    case 4:
                        ProcessSingleFrameWorkMode(m_workMode, binfileStr, m_nJumpNumCount);
                        break;
                    default:
                        break;
                }

                // -1 comes only from modes 1 and 2 when the data contain a shape that is not a
                // closed curve. Nothing is downloaded and the timing fields are left alone.
                if (-1 == nResult)
                {
                }
                else
                {
                    int nStatue = -1;
                    //下载标刻方案 执行
                    nStatue = DownLoadUdmAndRun(binfileStr);
                    Console.WriteLine("Start DownLoad!");
                    if (0 == nStatue)
                    {
                        // Mode 1 locks the options and enables Pause. Preview modes lock only the
                        // options.
                        if (m_workMode == 1)
                        {
                            //将程序 暂停按钮 打开 暂停按钮
                            //将一系列物理按钮 激光器脚踏 等按钮禁用。
                            setCompentDisable();
                        }
                        else
                        {
                            RedLightdisEnable();
                        }

                        if (m_JumpTextExist && m_workMode == 1)
                        {
                            // The index goes up after a successful download, so the pass just sent
                            // used the old value. For example, the first run writes index 0 and
                            // leaves 1 for the next run.
                            m_nJumpNumCount++;
                        }

                        if (checkBoxXUpdateView.Checked && m_JumpTextExist) //windows窗体刷新。
                        {
                            m_doc.Invalidate(true);
                            m_doc.m_HansZoomCtrl.UnlockCurrectImage();
                            this.Invalidate(true);
                        }

                        if(m_workMode == 1)
                        {
                            m_MarkShapeCount++;
                            m_MarkTotalCount++;
                            textBoxXMarkTotalCount.Text = m_MarkTotalCount.ToString();
                            textBoxX_MarkCount.Text = m_MarkShapeCount.ToString();
                            
                        }
                    }
                    //停止计算空闲时间 并且重新赋值 计算每个图形的标刻时间
                    m_bFreeTimeCountEnable = false;
                    m_TimeStartMark = DateTime.Now;
                    // While the form is idle, CalculateCountTime moves m_FreeStartTime forward
                    // every second. This addition therefore covers only the slice since the last
                    // tick, for example 0.4 s, and not the whole idle period.
                    m_FreeTime += (m_TimeStartMark - m_FreeStartTime);
                    //开标刻状态。
                    m_bStartMarkFlag = true;
                }
            }
        }
        /// <summary>
        /// Unlocks the option controls after a preview pass. Start, Pause and Stop stay disabled
        /// because preview modes are driven by button_RedLight.
        /// </summary>
        private void RedLightEnable()
        {
            radioButtonFrame.Enabled = true;
            radioButtonMark.Enabled = true;
            radioButtonRedLight.Enabled = true;
            checkBoxX_SelectMark.Enabled = true;
            checkBoxXRecycleMark.Enabled = true;
            checkBoxXUpdateView.Enabled = true;

            buttonX_StartMark.Enabled = false;
            buttonX_Pause.Enabled = false;
            buttonX_StopMark.Enabled = false;
        }
        /// <summary>
        /// Locks the option controls during a preview. Start is left as it is because the
        /// preview-mode radio handlers already disabled it.
        /// </summary>
        private void RedLightdisEnable()
        {
            radioButtonFrame.Enabled = false;
            radioButtonMark.Enabled = false;
            radioButtonRedLight.Enabled = false;
            checkBoxX_SelectMark.Enabled = false;
            checkBoxXRecycleMark.Enabled = false;
            checkBoxXUpdateView.Enabled = false;

            buttonX_Pause.Enabled = false;
            buttonX_StopMark.Enabled = false;
        }

        /// <summary>
        /// 通用标刻 处理模式
        /// </summary>
        /// <param name="nMode">工作模式</param>
        /// <param name="binfileStr">要处理的 路径+文件名</param>
        /// <param name="nMarkCount">标刻次数</param>
        /// <returns>1 处理成功， -1 处理失败</returns>
        private int processCommonMarkMode(int nMode, string binfileStr, int nMarkCount)
        {
            // A new generator is made on every call. The finished program is written only by
            // SaveToFile at the end.
            HM_DAL_UdmGenerator myudmGen = new HM_DAL_UdmGenerator(binfileStr);
            int nRetLength = 0;
            string retStr = "";
            // The program header, default parameters and fly-mark switch-off are written only for
            // the first package. ContinueMark increments m_nCreateMarkPackerCount before calling
            // this method, so udm1.bin is built without them.
            if (0 == m_nCreateMarkPackerCount)
            {
                myudmGen.Gen_Main();					//生成主程序
                m_doc.UDMGenBin_DefaultParameter(nMode, m_doc.MarkType(), ref myudmGen);		//加载默认参数及变量

                //关闭动态加工
                m_doc.UnEnableFlyMark(ref myudmGen);

            }

            // When pedal triggering is on and footType is 1, the value SetFoot_Card returns is
            // passed to Gen_Jmp just before End_Main.
            int safefootCall = 0;
            if (checkBoxX_triggerMark.Checked)
            {
                // m_TouchMode 0 maps to IO trigger 0, and every other value maps to 1.
                // GeneralMarkModeForm_Load applies the same mapping.
                if (0 == GlobalManager.HM_GlobalData._SystemParam.m_TouchMode)
                {
                    GlobalManager.FlyMarkData.m_nIOTrigger = 0;
                }
                else
                {
                    GlobalManager.FlyMarkData.m_nIOTrigger = 1;
                }

                if (1 == footType)
                {
                    safefootCall = myudmGen.SetFoot_Card(GlobalManager.FlyMarkData.n_TriggerDelayTime);
                }
            }

            myudmGen.Gen_OutPutPinValue_Card(0, 0);

            //获取 当前 数据生成的 状态。
            int nDataStatue = 0;
            // MarkType 0 uses the 2D writer, which takes the selection flag as an argument. Any
            // other MarkType uses a 3D writer: the select-only writer or the full one, depending
            // on the check box.
            if (0 == m_doc.MarkType())
            {
                nDataStatue = m_doc.writeShapeMarkData_bin(ref myudmGen, nMarkCount, checkBoxX_SelectMark.Checked);
            }
            else
            {
                if (checkBoxX_SelectMark.Checked)
                {
                    nDataStatue = m_doc.write3DSelectShapeMarkData_bin(ref myudmGen, nMarkCount);
                }
                else
                {
                    nDataStatue = m_doc.write3DShapeMarkData_bin(ref myudmGen, false);
                }

            }
            // -2 means the data contain a curve that is not closed. The method returns -1 without
            // saving, so the caller does not download anything.
            if (-2 == nDataStatue)
            {
                //有不是封闭曲线的 数据
                m_nMarkDataCreateStatue = 0;
                return -1;
            }
            //当前活动区域内的 有标刻对象
            if (-1 != nDataStatue)
            {
                // With m_stopLocation 0, a Gen_Jump(0, 0, 0) is added after the data.
                if (0 == GlobalManager.HM_GlobalData._SystemParam.m_stopLocation)
                {
                    myudmGen.Gen_Jump(0, 0, 0);
                }
                myudmGen.Gen_OutPutPinValue_Card(1, (uint)GlobalManager.HM_GlobalData._SystemParam.m_OutSignalStand);
                if (checkBoxX_triggerMark.Checked && (1 == footType))
                {
                    myudmGen.Gen_Jmp((uint)safefootCall);
                }
                myudmGen.End_Main();						//结束 主程序文件					
                m_nMarkDataCreateStatue = 0;
            }
            else
            {
                //设置下一个包的 数据
                m_doc.writeNextAddr(ref myudmGen, (byte)(m_nCreateMarkPackerCount + 1));
                // -1 from the writer means the data did not fit. writeNextAddr receives the next
                // package number, for example 1 while building the first package (count 0). The
                // status -1 then makes _processStreamEndMsg start ContinueMark.
                myudmGen.End_Main();						//结束 主程序文件	
                m_nMarkDataCreateStatue = -1;
            }

            //保存 包
            myudmGen.SaveToFile(binfileStr);
            
            // Returns 1 for a complete program and for a partial first package alike. The two
            // cases are told apart only through m_nMarkDataCreateStatue.
            return 1;
        }

        /// <summary>
        /// 红光预览处理
        /// </summary>
        /// <param name="nMode">工作模式</param>
        /// <param name="binfileStr">要处理的 路径+文件名</param>
        /// <param name="nMarkCount">标刻的次数</param>
        /// <returns>1 处理成功， -1 处理失败</returns>
        private int processRedLightPriviewWorkMode(int nMode, string binfileStr, int nMarkCount)
        {
            //生成 udm 文件 数据 保存下面的数据

            if (File.Exists(binfileStr))
            {
                // Any earlier file at this path is deleted before the new generator is created.
                File.Delete(binfileStr);
            }

            HM_DAL_UdmGenerator myudmGen = new HM_DAL_UdmGenerator(binfileStr);
            int nRetLength = 0;
            string retStr = "";

            myudmGen.Gen_Main();					//生成主程序
            // Unlike processCommonMarkMode, this writes the header on every call, including the
            // packages that ContinueMark builds.
            m_doc.UDMGenBin_DefaultParameter(nMode, m_doc.MarkType(), ref myudmGen);		//加载默认参数及变量
            //关闭动态加工
            m_doc.UnEnableFlyMark(ref myudmGen);

            int nResult = 0;
            // In 3D mode the whole drawing is written and checkBoxX_SelectMark is not consulted.
            if (0 == m_doc.MarkType())
            {
                nResult = m_doc.writeShapeMarkDataRedLightPriview_bin(ref myudmGen, nMarkCount, checkBoxX_SelectMark.Checked);
            }
            else
            {
                nResult = m_doc.write3DShapeMarkData_bin(ref myudmGen, false);
            }

            if (-2 == nResult)
            {
                //无封闭曲线 不支持红光预览
                m_nMarkDataCreateStatue = 0;
                return -1;

            }
            //当前活动区域内的 有标刻对象
            if (-1 != nResult)
            {
                // The preview always ends with Gen_Jump(0, 0, 0), whatever m_stopLocation is set
                // to.
                myudmGen.Gen_Jump(0, 0, 0);
                myudmGen.End_Main();						//结束 主程序文件					
                m_nMarkDataCreateStatue = 0;
            }
            else
            {
                //设置下一个包的 数据
                m_doc.writeNextAddr(ref myudmGen, (byte)(m_nCreateMarkPackerCount + 1));
                myudmGen.End_Main();						//结束 主程序文件	
                m_nMarkDataCreateStatue = -1;
            }

            myudmGen.SaveToFile(binfileStr);
            return 1;


        }

        /// <summary>
        /// Builds the frame preview from the border data of the selected shapes or of all shapes.
        /// It has no -2 case and returns nothing, so callers always download the result.
        /// </summary>
        private void processBoundPriviewWorkMode(int nMode, string binfileStr, int nMarkCount)
        {
            //生成 udm 文件 数据 保存下面的数据

            if (File.Exists(binfileStr))
            {
                File.Delete(binfileStr);
            }

            HM_DAL_UdmGenerator myudmGen = new HM_DAL_UdmGenerator(binfileStr);
            int nRetLength = 0;
            string retStr = "";

            myudmGen.Gen_Main();					//生成主程序
            m_doc.UDMGenBin_DefaultParameter(nMode, m_doc.MarkType(), ref myudmGen);		//加载默认参数及变量
            //关闭动态加工
            m_doc.UnEnableFlyMark(ref myudmGen);

            int nDataStatue = 0;
            if (checkBoxX_SelectMark.Checked)
            {
                nDataStatue = m_doc.writeSelectShapeBorderData_bin(ref myudmGen, nMarkCount);
            }
            else
            {
                nDataStatue = m_doc.writeShapeBorderData_bin(ref myudmGen, nMarkCount);
            }

            if (-1 != nDataStatue)
            {
                myudmGen.Gen_Jump(0, 0, 0);
                myudmGen.End_Main();						//结束 主程序文件					
                m_nMarkDataCreateStatue = 0;
            }
            else
            {
                //设置下一个包的 数据
                m_doc.writeNextAddr(ref myudmGen, (byte)(m_nCreateMarkPackerCount + 1));
                myudmGen.End_Main();						//结束 主程序文件	
                m_nMarkDataCreateStatue = -1;
            }

            myudmGen.SaveToFile(binfileStr);
        }

        /// <summary>
        /// 处理单层绘制模式
        /// </summary>
        /// <param name="nMode">绘制模式</param>
        /// <param name="binfileStr">要绘制的文件路径</param>
        /// <param name="nMarkCount">跳转次数</param>
        private void ProcessSingleFrameWorkMode(int nMode,string binfileStr,int nMarkCount)
        {
            if (File.Exists(binfileStr))
            {
                File.Delete(binfileStr);
            }

            HM_DAL_UdmGenerator myudmGen = new HM_DAL_UdmGenerator(binfileStr);
            int nRetLength = 0;
            string retStr = "";

            myudmGen.Gen_Main();					//生成主程序
            // Mark type 0 is passed for the default parameters, whatever m_doc.MarkType() returns.
            m_doc.UDMGenBin_DefaultParameter(nMode, 0, ref myudmGen);//加载默认参数及变量
            //关闭动态加工
            m_doc.UnEnableFlyMark(ref myudmGen);
            int nDataStatue = 0;
            if (checkBoxX_SelectMark.Checked)
            {
                nDataStatue = m_doc.WriteSelectSingleFrameDataBin(ref myudmGen, nMarkCount);
            }
            else
            {
                nDataStatue = m_doc.WriteSingleFrameDataBin(ref myudmGen, nMarkCount);
            }

            if (-1 != nDataStatue)
            {
                myudmGen.Gen_Jump(0, 0, 0);
                myudmGen.End_Main();						//结束 主程序文件					
                m_nMarkDataCreateStatue = 0;
            }
            else
            {
                //设置下一个包的 数据
                m_doc.writeNextAddr(ref myudmGen, (byte)(m_nCreateMarkPackerCount + 1));
                myudmGen.End_Main();						//结束 主程序文件	
                m_nMarkDataCreateStatue = -1;
            }

            myudmGen.SaveToFile(binfileStr);
        }

        private void buttonX_StartMark_Click(object sender, EventArgs e)
        {
            // Any exception thrown while starting is shown in a message box and does not escape
            // the click handler.
            try
            {
                if (errorProvider1.GetError(textBoxX_TimeInterveals) != "")
                {
                    MessageBox.Show(EvdeVioResource._83);
                    return;
                }
                if (enumResult.HM_OK == m_clsDeviceManager._CheckConnectionState())
                {
                    //判断是否已经被使能
                    uint nMotorValue = 0;
                    // Reads one card register. While the value is non-zero, it writes 1 to a
                    // second register and reads again, up to 5 times. After that, StartMark runs
                    // whatever the last value was.
                    int nloop = 0;
                    m_clsDeviceManager.HM_RegRead_AsUInt(2086797312u, 1, ref nMotorValue);
                    while ((nMotorValue != 0) && (nloop < 5))
                    {
                        m_clsDeviceManager.HM_RegWrite_AsUInt(2086797320u, 1, 1);
                        m_clsDeviceManager.HM_RegRead_AsUInt(2086797312u, 1, ref nMotorValue);
                        nloop++;
                    }
                    StartMark();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Start path used by the Enter key. It repeats the interval and connection checks, applies
        /// the safety-door and motor checks, and then hands over to EnterStartMark.
        /// </summary>
        private void EnterMark()
        {
            if (errorProvider1.GetError(textBoxX_TimeInterveals) != "")
            {
                MessageBox.Show(EvdeVioResource._83);
                return;
            }
            if (enumResult.HM_OK == m_clsDeviceManager._CheckConnectionState())
            {
                //判断是否需要开始安全门监视
                if (m_SafeDoor != 0)
                {
                    if (StartSafeDoorCheck() != 0)
                    {
                        return;
                    }
                }
                // 1 shows resource message _23 prefixed with X and 2 shows it prefixed with Y.
                // Both return without marking.
                switch (IsMotorEnable())
                {
                    case 1:
                        MessageBox.Show("X " + EvdeVioResource._23);
                        return;
                    case 2:
                        MessageBox.Show("Y " + EvdeVioResource._23);
                        return;
                }


                //continue execute start mark
                EnterStartMark();
            }
        }

        private void EnterStartMark()
        {
            // A variant of StartMark for the Enter key. The differences: recycle is forced off,
            // the laser pointer is not switched off, only modes 1 to 3 build a program, and a -1
            // result returns before the timing fields change.
            int fileLength = 0;
            string txtfileStr = "";
            #region 准备标刻数据
            txtfileStr = m_exePathStr + "shapedata.txt";
            string binfileStr = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";

            //------------------  赋值初始化 -------------------------------------
            m_nCreateMarkPackerCount = 0;              //首先置生成的 包的个数 位 0
            GlobalManager.UDM_BinSet.UDM_Count = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            cProcessIndex = 0;

            m_bChangeProgressEnable = true;
            m_doc.ReBackIndex();
            // A start made with Enter never recycles, whatever checkBoxXRecycleMark shows.
            m_isRecycleMark = false;

            m_bReciveEnable = true;
            //--------------是否在有效的标刻区域------------------              
            if (checkBoxX_SelectMark.Checked)
            {
                if (false == m_doc.MarkSelectInValidArea())
                {
                    MessageBox.Show(EvdeVioResource._7);
                    return;
                }
            }
            else
            {
                if (false == m_doc.MarkInValidArea())
                {
                    MessageBox.Show(EvdeVioResource._7);
                    return;
                }
            }
            
            //---------------------是否有对象-----------------
            if (checkBoxX_SelectMark.Checked)
            {
                if(0 == m_doc.m_HansZoomCtrl.Get_Select_Count())
                {
                    MessageBox.Show(EvdeVioResource._8);
                    return;
                }
            }
            else
            {
                if (0 == m_doc.GetMarkEntityCount())
                {
                    MessageBox.Show(EvdeVioResource._8);
                    return;
                }
            }

            int nResult = 1;
            switch (m_workMode)
            {
                case 1:
                    nResult = processCommonMarkMode(m_workMode, binfileStr, m_nJumpNumCount);
                    break;
                case 2:
                    nResult = processRedLightPriviewWorkMode(m_workMode, binfileStr, m_nJumpNumCount);
                    break;
                case 3:
                    processBoundPriviewWorkMode(m_workMode, binfileStr, m_nJumpNumCount);
                    break;
            }

            // On -1 nothing is downloaded, and the idle-time and start-flag fields keep their
            // values.
            if (-1 == nResult)
            {
                return;
            }

            int nStatue = -1;
            //下载标刻方案 执行
            nStatue = DownLoadUdmAndRun(binfileStr);
            Console.WriteLine("Start DownLoad!");
            if (0 == nStatue)
            {
                if (m_workMode == 1)
                {
                    //将程序 暂停按钮 打开 暂停按钮
                    //将一系列物理按钮 激光器脚踏 等按钮禁用。
                    setCompentDisable();
                }
                else
                {
                    RedLightdisEnable();
                }

                if (m_JumpTextExist && m_workMode == 1)
                {
                    m_nJumpNumCount++;
                }

                if (checkBoxXUpdateView.Checked && m_JumpTextExist) //windows窗体刷新。
                {
                    m_doc.Invalidate(true);
                    m_doc.m_HansZoomCtrl.UnlockCurrectImage();
                    this.Invalidate(true);
                }

                if (m_workMode == 1)
                {
                    m_MarkShapeCount++;
                    m_MarkTotalCount++;
                    textBoxXMarkTotalCount.Text = m_MarkTotalCount.ToString();
                    textBoxX_MarkCount.Text = m_MarkShapeCount.ToString();
                }
            }
            //停止计算空闲时间 并且重新赋值 计算每个图形的标刻时间
            m_bFreeTimeCountEnable = false;
            m_TimeStartMark = DateTime.Now;
            m_FreeTime += (m_TimeStartMark - m_FreeStartTime);
            //开标刻状态。
            m_bStartMarkFlag = true;
            #endregion
        }
        /// <summary>
        /// Returns 1 when bit 0 of the first register is set, 2 when bit 1 of the second register
        /// is set, and 0 otherwise. The first register wins: a first read of 3 returns 1 and the
        /// second register is never read.
        /// </summary>
        private int IsMotorEnable()
        {
            int motorValue = 0;
            m_clsDeviceManager.HM_RegRead_AsInt(2086797342u, 0, ref motorValue);
            if ((motorValue & 1) == 1)
            {
                return 1;
            }

            m_clsDeviceManager.HM_RegRead_AsInt(2086797374u, 0, ref motorValue);
            if ((motorValue & 2) == 2)
            {
                return 2;
            }

            return 0;
        }
    
        /// <summary>
        /// Lock state for a running mode-1 pass. The options and Start are disabled, Pause is
        /// enabled, and Stop keeps its current state.
        /// </summary>
        public void setCompentDisable()
        {
            radioButtonMark.Enabled = false;
            radioButtonRedLight.Enabled = false;
            radioButtonFrame.Enabled = false;
            radioButtonSingleFrame.Enabled = false;
            checkBoxXRecycleMark.Enabled = false;
            checkBoxXUpdateView.Enabled = false;
            checkBoxX_SelectMark.Enabled = false;
            buttonX_StartMark.Enabled = false;
            buttonX_Pause.Enabled = true;
        }

        /// <summary>
        /// Besides unlocking the controls, this clears the pause state and sets m_bDelayEnd. A
        /// recycle delay that is still waiting therefore ends, and the next pause click pauses
        /// again.
        /// </summary>
        public void setCompentEnable()
        {
            radioButtonMark.Enabled = true;
            radioButtonRedLight.Enabled = true;
            radioButtonFrame.Enabled = true;
            radioButtonSingleFrame.Enabled = true;
            checkBoxXRecycleMark.Enabled = true;
            buttonX_StartMark.Enabled = true;
            buttonX_Pause.Enabled = false;
            checkBoxXUpdateView.Enabled = true;
            checkBoxX_SelectMark.Enabled = true;
            buttonX_Pause.Text = EvdeVioResource._86;

            m_bPauseSta = false;
            m_bDelayEnd = true;
            m_pauseFlag = 0;
            textBoxX_Warning.Text = null;
        }

        private void _processPauseMark()
        {
            // A pause tells the card to pause, freezes the progress timer, adds the marking time
            // so far to the current pass, and switches on idle counting.
            if (0 == m_pauseFlag) //再次点击暂停按钮 按暂停处理 执行暂停操作
            {
                // Pausing also cancels recycling until the resume branch reads the check box
                // again.
                StopSafeDoorCheck(); //关闭安全门监视
                m_isRecycleMark = false;
                m_bPauseSta = true;
                m_bDelayEnd = true;         //设定标志 让其 不再进入 断开处理等操作。            
                m_bReciveEnable = false;	//不处理 数据返回响应	
                m_pauseFlag = 1;
                //执行暂停操作
                m_doc.PauseMark();
                //暂停进度条
                m_progressTimer.Stop();

                //设置暂停状态
                m_FreeStartTime = DateTime.Now;
                //统计 暂停 前 的 标刻时间
                m_TimeEndMark = DateTime.Now;
                // Example: marking started at 10:00:00 and paused at 10:00:12 adds 12 s. The
                // resume branch sets m_TimeStartMark again, so the paused period is not counted as
                // marking time.
                m_OneShapeTimeMark = m_OneShapeTimeMark + (m_TimeEndMark - m_TimeStartMark);
                //记录 空闲 时间 在挂起时 应该进行 空闲时间 的统计
                m_bFreeTimeCountEnable = true;
                textBoxX_Warning.Text = EvdeVioResource._88;
                buttonX_Pause.Text = EvdeVioResource._87;
            }
            else if (1 == m_pauseFlag)	//第二次点击 暂停按钮 按 继续按钮处理 执行继续操作
            {
                // The resume branch continues the same card program with HM_DebugContinueRun.
                // Nothing is generated or downloaded again.
                if (m_SafeDoor != 0)
                {
                    if (StartSafeDoorCheck() != 0)
                    {
                        return;
                    }
                }
                // The recycle choice is read again here, so changing the check box during a pause
                // takes effect.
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

                // Cleared so that a delay wait started after this resume can run until timer_Delay
                // fires.
                m_bDelayEnd = false;
                m_clsDeviceManager.HM_DebugContinueRun();
                textBoxX_Warning.Text = EvdeVioResource._89;
                buttonX_Pause.Text = EvdeVioResource._86;
                m_pauseFlag = 0;
                m_progressTimer.Start();
                //统计 空闲 时间 在继续时 应该进行 空闲时间 的统计
                m_bFreeTimeCountEnable = false;
                m_TimeStartMark = DateTime.Now;
                m_FreeEndTime = DateTime.Now;
                // While paused, CalculateCountTime keeps adding whole slices. This adds only the
                // remainder since its last tick.
                m_FreeTime = m_FreeTime + (m_FreeEndTime - m_FreeStartTime);
            }
        }

        private void buttonX_Pause_Click(object sender, EventArgs e)
        {
            _processPauseMark();
        }
        private void _processStopMark()
        {
            // The pedal poll is turned back on so that a pedal press can start the next pass.
            // timer_FootTouch_Tick acts only when footType is not 1 and checkBoxX_triggerMark is
            // checked.
            timer_FootTouch.Enabled = true;

            m_isRecycleMark = false;
            m_bDelayEnd = true;
            // Set before the card is stopped, so that a late DebugHalt or StreamEnd from this run
            // is not handled.
            m_bReciveEnable = false;
            bRecycleMarkEnable = false;
            // A ContinueMark worker still building or sending the next package is aborted before
            // the package counters are reset.
            if (null != thread)
            {
                thread.Abort();
                thread = null;
            }

            // The timer is stopped first, so RefreshProgerssBar(0) below sets the bar to 100, not
            // 60.
            m_progressTimer.Stop();
            textBoxX_Warning.Text = EvdeVioResource._90;

            m_nJumpNumCount = 0;
            //停止时需要 还原多包参数
            m_nCreateMarkPackerCount = 0;
            m_nMarkDataCreateStatue = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;
            m_doc.ReBackIndex();			//重新 备份一次上次已加工图形位置索引 

            cProcessIndex = 0;
            //取消按钮 禁用状态
            RefreshProgerssBar(0);

            m_bChangeProgressEnable = false;

            // Mode 1 returns to the full idle layout. Preview modes unlock only their option
            // controls.
            if (m_workMode == 1)
            {
                setCompentEnable();
            }
            else
            {
                RedLightEnable();
            }

            //在这停止所有的时间计时。
            CalculateTime();

            //将标记位清零
            m_bStartMarkFlag = false;

            // All the state and UI resets above run even when the card is disconnected. The card
            // commands below are sent only while it reports HM_OK.
            if (enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }

            //关闭加工开始
            m_doc.stopMark();	//停止标刻
            StopSafeDoorCheck();//安全门停止监视

            //停止写入下轮执行脚本 地址
            int nLoop = 0;
            // Writes 1 to this card register five times in a row.
            for (nLoop = 0; nLoop < 5; nLoop++)
            {
                m_clsDeviceManager.HM_RegWrite_AsUInt(534841632u, 1, 1);
            }

            int nRet = m_clsDeviceManager.HM_RegWrite_AsUInt(2086797312u, 1, 805318656u);
            // Status polling ends together with the run.
            timer_WorkStatue.Enabled = false;
        }

        /// <summary>
        /// Used by DownLoadUdmAndRun when a later package fails. Compared with _processStopMark, it
        /// calls m_doc.stopMark without a connection check, writes no registers, leaves the worker
        /// thread and the foot timer alone, and keeps the current button text.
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
            //停止时需要 还原多包参数
            m_nCreateMarkPackerCount = 0;
            m_nMarkDataCreateStatue = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;
            m_doc.ReBackIndex();			//重新 备份一次上次已加工图形位置索引 

            cProcessIndex = 0;
            //取消按钮 禁用状态
            RefreshProgerssBar(0);

            if (m_workMode == 1)
            {
                setCompentEnable();
            }
            else
            {
                RedLightEnable();
            }

            //停止所有的时间计时。
            CalculateTime();

            //将标记位清零
            m_bStartMarkFlag = false;
        }

        private void buttonX_StopMark_Click(object sender, EventArgs e)
        {
            _processStopMark();
        }

        /// <summary>
        /// 根据是否需要刷新画面来进行相应的刷新
        /// </summary>
        private void checkBoxXUpdateView_CheckedChanged(object sender, EventArgs e)
        {
            // Refreshing is needed only when the drawing has jump text, because only then does a
            // pass change what is drawn.
            if (checkBoxXUpdateView.Checked && m_JumpTextExist) //windows窗体刷新。
            {
                m_doc.Refresh();
                m_doc.m_HansZoomCtrl.UnlockCurrectImage();

                this.Invalidate(true);
            }
        }

        private void checkBoxXRecycleMark_CheckedChanged(object sender, EventArgs e)
        {
            // The interval box is editable only while recycling is chosen. _processDebugHaltMsg
            // reads it in recycle and preview modes.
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
        /// This handler does not look at Checked, so it also runs when radioButtonMark becomes
        /// unchecked. The same holds for the other three radio handlers.
        /// </summary>
        private void radioButtonMark_CheckedChanged(object sender, EventArgs e)
        {
            m_workMode = 1;
            // Marking mode turns the laser pointer off and disables button_RedLight. The three
            // preview modes turn the pointer on and use only button_RedLight.
            m_clsDeviceManager.HM_LaserPointerEnable(false);
            button_RedLight.Enabled = false;

            buttonX_StartMark.Enabled = true;
            buttonX_Pause.Enabled = true;
            buttonX_StopMark.Enabled = true;

            checkBoxXUpdateView.Enabled = true;
            checkBoxXRecycleMark.Enabled = true;
        }

        private void radioButtonRedLight_CheckedChanged(object sender, EventArgs e)
        {
            m_workMode = 2;
            m_clsDeviceManager.HM_LaserPointerEnable(true);
            button_RedLight.Enabled = true;

            buttonX_StartMark.Enabled = false;
            buttonX_Pause.Enabled = false;
            buttonX_StopMark.Enabled = false;

            checkBoxXUpdateView.Enabled = false;
            checkBoxXRecycleMark.Enabled = false;
        }

        private void radioButtonFrame_CheckedChanged(object sender, EventArgs e)
        {
            m_workMode = 3;
            m_clsDeviceManager.HM_LaserPointerEnable(true);
            button_RedLight.Enabled = true;

            buttonX_StartMark.Enabled = false;
            buttonX_Pause.Enabled = false;
            buttonX_StopMark.Enabled = false;

            checkBoxXUpdateView.Enabled = false;
            checkBoxXRecycleMark.Enabled = false;
        }

        private void radioButtonSingleFrame_CheckedChanged(object sender, EventArgs e)
        {
            m_workMode = 4;
            m_clsDeviceManager.HM_LaserPointerEnable(true);
            button_RedLight.Enabled = true;

            buttonX_StartMark.Enabled = false;
            buttonX_Pause.Enabled = false;
            buttonX_StopMark.Enabled = false;

            checkBoxXUpdateView.Enabled = false;
            checkBoxXRecycleMark.Enabled = false;
        }

        private void CalculateTime()
        {
            // Works only while a pass is flagged as running, so calling it from both stop and halt
            // adds the pass once.
            if (m_bStartMarkFlag == true)
            {
                //计算 中断 之前的 标刻时间
                m_TimeEndMark = DateTime.Now;
                // Idle time starts counting from the moment marking ended.
                m_FreeStartTime = m_TimeEndMark;
                m_OneShapeTimeMark = m_OneShapeTimeMark + (m_TimeEndMark - m_TimeStartMark);

                //计算 本次标刻时间
                string perShapeTimeText = default(string);

                //计算总的标刻时间
                m_TotalMarkTime = m_TotalMarkTime + m_OneShapeTimeMark;

                //单次标刻时间 计时
                perShapeTimeText = perShapeTimeText + m_OneShapeTimeMark.Days.ToString().PadLeft(2, '0') + ":";
                perShapeTimeText = perShapeTimeText + m_OneShapeTimeMark.Hours.ToString().PadLeft(2, '0') + ":";
                perShapeTimeText = perShapeTimeText + m_OneShapeTimeMark.Minutes.ToString().PadLeft(2, '0') + ":";
                // Example: 1 min 5.03 s is shown as "00:00:01:5.030". Seconds are not padded, and
                // milliseconds are padded to three digits.
                perShapeTimeText = perShapeTimeText + m_OneShapeTimeMark.Seconds.ToString() + "." + m_OneShapeTimeMark.Milliseconds.ToString("F0").PadLeft(3, '0');
                this.textBoxX_PerTime.Text = perShapeTimeText;//单次标刻时间

                //累计 标刻时间计时
                string totalMarkTimeText = default(string);
                totalMarkTimeText = totalMarkTimeText + m_TotalMarkTime.Days.ToString().PadLeft(2, '0') + ":";
                totalMarkTimeText = totalMarkTimeText + m_TotalMarkTime.Hours.ToString().PadLeft(2, '0') + ":";
                totalMarkTimeText = totalMarkTimeText + m_TotalMarkTime.Minutes.ToString().PadLeft(2, '0') + ":";
                // The running total has no milliseconds and pads seconds, so 1 min 5 s is shown as
                // "00:00:01:05".
                totalMarkTimeText = totalMarkTimeText + m_TotalMarkTime.Seconds.ToString().PadLeft(2, '0'); ;
                this.textBoxX_MarkTime.Text = totalMarkTimeText;//总标记时间

                m_OneShapeTimeMark = new TimeSpan(0);

                // Idle counting starts again now that the pass has been added to the totals.
                m_bFreeTimeCountEnable = true;
            }
        }


        #endregion
        #region 消息响应函数
        /// <summary>
        /// Handles the end of a card program run. It finishes the bar and the timing, resets the
        /// package counters, and then either goes idle or waits the interval and starts the next
        /// pass.
        /// </summary>
        private void _processDebugHaltMsg()
        {

            // Pedal polling resumes as soon as the card stops.
            timer_FootTouch.Enabled = true;
            // With the timer stopped, RefreshProgerssBar sets the bar to 100 whatever its
            // argument.
            m_progressTimer.Stop();
            RefreshProgerssBar(100);
            Thread.Sleep(50);  //延时50毫秒，让progressbar画完成.
            // Controls are unlocked only for a single mode-1 pass. During a recycle they stay
            // locked because another pass follows.
            if (false == m_isRecycleMark && false == m_bPauseSta && 1 == m_workMode)//单次加工。
            {
                setCompentEnable();
            }
            if (1 != m_workMode)
            {
                RedLightEnable();
            }

            m_doc.ReBackIndex();			//重新 备份一次上次已加工图形位置索引 
            // Example: a drawing split into two packages ends with the count at 1, so the status
            // becomes -1. When a recycle resends udm.bin without rebuilding, the next StreamEnd
            // again runs ContinueMark, which resends udm1.bin.
            if (0 != m_nCreateMarkPackerCount)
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
            // The recycle branch below sets it to true again before any rebuild, so ContinueMark
            // can tell whether it is handling a resend.
            bRecycleMarkEnable = false;

            //循环标刻需要还原进度条
            cProcessIndex = 0;
            //计算标刻时间
            CalculateTime();
            RefreshProgerssBar(0);
            m_bChangeProgressEnable = false;
            textBoxX_Warning.Text = EvdeVioResource._91; //温馨提示 标刻结束。

            // Cleared before any restart, so CalculateTime has already added this pass and cannot
            // add it twice.
            m_bStartMarkFlag = false;
            //处理当前标刻是否需要 重复进行。
            if ((true == m_isRecycleMark) || (1 != m_workMode))
            {
                // Exceptions here are swallowed. An empty or non-numeric interval makes
                // Convert.ToInt32 throw, so no restart happens and no message is shown.
                try
                {
                    textBoxX_Warning.Text = "";         //保证不会重复提示
                    // The value is in milliseconds, because it becomes the Timer.Interval. "500"
                    // waits half a second. 0 skips the wait and both checks below and restarts at
                    // once.
                    int nTimeInterveal = Convert.ToInt32(textBoxX_TimeInterveals.Text);
                    if (nTimeInterveal > 0)
                    {
                        m_bDelayEnd = false;
                        timer_Delay.Interval = nTimeInterveal;
                        timer_Delay.Enabled = true;
                        // Busy wait that keeps the UI responsive through DoEvents. Pause, stop or
                        // unchecking recycle can therefore run inside this loop and change the
                        // flags tested next.
                        while (false == m_bDelayEnd)
                        {
                            Application.DoEvents();
                        }
                        timer_Delay.Enabled = false;

                        // After the wait, a run that is no longer recycling and not paused ends
                        // here. In a preview mode this happens unless recycle was checked at
                        // start. A paused run also ends here, and resuming later continues the
                        // card program without a new download.
                        if ((false == m_isRecycleMark) && (false == m_bPauseSta))
                        {
                            this.Invoke(new EventHandler(delegate
                            {
                            }));
                            return;
                        }
                        else if ((false == m_isRecycleMark) && (true == m_bPauseSta))
                        {
                            return;
                        }

                    }
                    //1:重新生成 数据 并下载运行
                    string binfileStr = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
                    bRecycleMarkEnable = true;
                    // Mode 1 rebuilds only when there is jump text, so that numbers advance. Mode
                    // 2 always rebuilds. Every other case downloads the existing udm.bin again.
                    if (1 == m_workMode && m_JumpTextExist)
                    {
                        processCommonMarkMode(m_workMode, binfileStr, m_nJumpNumCount);
                        m_nJumpNumCount++;
                        bRecycleMarkEnable = false;
                    }
                    else if (2 == m_workMode)
                    {
                        processRedLightPriviewWorkMode(m_workMode, binfileStr, m_nJumpNumCount);
                        bRecycleMarkEnable = false;
                    }

                    //2：下载 文件
                    DownLoadUdmAndRun(binfileStr);
                    // The download result is not checked. DownLoadUdmAndRun still closes the form
                    // if the card refuses the stream.
                    Console.WriteLine("Recycle DownLoad!");
                    if (1 != m_workMode)
                    {
                        RedLightdisEnable();
                    }
                    else
                    {
                        setCompentDisable();
                    }

                    if (checkBoxXUpdateView.Checked && m_JumpTextExist) //windows窗体刷新。
                    {
                        m_doc.Invalidate(true);
                        m_doc.m_HansZoomCtrl.UnlockCurrectImage();
                        this.Invalidate(true);
                    }
                    //统计总的标刻次数
                    if (1 == m_workMode)
                    {
                        // Recycled passes add only to the total. The per-start count is shown
                        // again unchanged.
                        m_MarkTotalCount++;
                        textBoxXMarkTotalCount.Text = m_MarkTotalCount.ToString();
                        textBoxX_MarkCount.Text = m_MarkShapeCount.ToString();
                    }
                    //记录循环标刻时 的标刻时间。
                    m_TimeStartMark = DateTime.Now;
                    // The new pass starts its marking time now, and idle counting stops.
                    m_bFreeTimeCountEnable = false;
                    m_bStartMarkFlag = true;
                    m_bChangeProgressEnable = true;
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // A single pass has finished, so door monitoring ends with it.
                StopSafeDoorCheck();
            }
        }
        private void _processStreamEndMsg()
        {
            // Nothing happens when the card is disconnected. The progress timer stays off and no
            // further package is sent.
            if (enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }

            // Only the first package switches the card into exec mode and starts progress polling.
            // Later packages are appended to a run that is already executing.
            if (0 == m_nCreateMarkPackerCount)
            {
                m_clsDeviceManager.HM_DebugEnterExecMode();

                //开启 查询执行进度的计时器
                m_progressTimer.Enabled = true;
                textBoxX_Warning.Text = EvdeVioResource._92;		//开始标刻	
            }

            // More data remain, so the next package is built on a worker thread. Any worker that
            // is still Running is aborted first.
            if (m_nMarkDataCreateStatue == -1)
            {
                if (null != thread)
                {
                    if (thread.ThreadState == System.Threading.ThreadState.Running)
                    {
                        thread.Abort();
                        thread = null;
                    }
                }

                // DefWndProc runs on the UI thread, so this Invoke runs the delegate at once and
                // the thread is created and started from the UI thread.
                this.Invoke(new EventHandler(delegate
                {
                    thread = new Thread(ContinueMark);
                    thread.Start();
                }));
            }
        }

        /// <summary>
        /// Runs on the worker thread. The package counters go up before building, so
        /// processCommonMarkMode skips the header and writeNextAddr receives the following number.
        /// For example, count 0 becomes 1 and the next address written is 2.
        /// </summary>
        private void ContinueMark()
        {
            //生成第二个包的数据
            string txtfileStr = "";
            //增加包的个数
            m_nCreateMarkPackerCount++;
            GlobalManager.UDM_BinSet.UDM_PacketIndex++;

            txtfileStr = m_exePathStr + "shapedata.txt";
            // Every later package uses this single file, so each one overwrites the previous one.
            string binfileStr = AppDomain.CurrentDomain.BaseDirectory + "udm1.bin";

            // When a repeat reuses the files of the previous run, bRecycleMarkEnable is true and
            // the existing udm1.bin is sent again without rebuilding. Otherwise the file is
            // rebuilt for the current mode.
            if (false == bRecycleMarkEnable)
            {
                //根据 相应的模式 加载 跳转序列号 标刻的图元等相关信息
                switch (m_workMode)
                {
                    case 1:
                        processCommonMarkMode(m_workMode, binfileStr, m_nJumpNumCount);
                        break;
                    case 2:
                        processRedLightPriviewWorkMode(m_workMode, binfileStr, m_nJumpNumCount);
                        break;
                    case 3:
                        processBoundPriviewWorkMode(m_workMode, binfileStr, m_nJumpNumCount);
                        break;
                    case 4:
                        ProcessSingleFrameWorkMode(m_workMode, binfileStr, m_nJumpNumCount);
                        break;
                    default:
                        break;
                }
            }

            int nResult = -1;
            // The download runs on the UI thread through Invoke, because it reads this.Handle and
            // can show message boxes or close the form.
            this.Invoke(new EventHandler(delegate
            {
                nResult = DownLoadUdmAndRun(binfileStr);
                Console.WriteLine("Next DownLoad!");
            }));

            //主要用于 处理 单次标刻时 多包发送的按钮状态处理。
            if (bRecycleMarkEnable)
            {
                // A resend does not continue the package chain. The status goes back to 0 so that
                // the StreamEnd for this package does not start another worker.
                m_nMarkDataCreateStatue = 0;
            }
            if (0 == nResult)
            {
                if (m_workMode == 1)
                {
                    //将程序 暂停按钮 打开 暂停按钮
                    //将一系列物理按钮 激光器脚踏 等按钮禁用。
                    setCompentDisable();
                }
                else
                {
                    RedLightdisEnable();
                }
            }
        }

        protected override void DefWndProc(ref Message m)
        {
                // The card posts these messages to the handle passed to
                // HM_StreamDownloadStart_DDR_UDM. base.DefWndProc still runs for every message,
                // whether it was handled or not.
                if (true == m_bReciveEnable)
                {
                    switch (m.Msg)
                    {
                        case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd:      //数据流下载结束
                            _processStreamEndMsg();
                            break;
                        case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt:      //控制卡程序执行结束
                            _processDebugHaltMsg();
                            break;
                        //查询执行进度 的响应。如果 有进度信息的话 则 更新进度条
                        case HM_Common.clsEnumMessageDef.HM_MSG_QueryExecProcess:
                            // WParam carries the progress value, which goes straight to the bar.
                            RefreshProgerssBar((int)m.WParam);
                            break;
                        default:
                            break;
                    }
                }
                base.DefWndProc(ref m);       
        }
        #endregion
            
        #region 设置进度条位置函数
        private void RefreshProgerssBar(int nStep)
        {
            // Example: with the timer off the bar shows 100. With it on, 0 or a negative value
            // shows 60, and 35 shows 35.
            if (!m_progressTimer.Enabled) //计时器未开启时直接显示为 值100 无须进一步计算
            {
                progressBarX1.Value = 100;
            }
            else  //计时器开启 根据值进行设置 0 显示 60 值 其余显示 其值
            {
                int nValue = nStep;
                if (0 >= nValue)
                {
                    nValue = 60;
                }
                progressBarX1.Value = nValue;
            }

        }
        #endregion

        #region 窗体初始化函数 和 关闭函数
        /// <summary>
        /// 窗体关闭函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GeneralMarkModeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Closing always goes through the stop path. Any exception it raises is shown to
                // the user and does not stop the close.
                this._processStopMark();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// 窗体加载函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GeneralMarkModeForm_Load(object sender, EventArgs e)
        {
            #region  时间赋值初始化
            //处理时间 变量初始化
            m_FreeStartTime = DateTime.Now;
            // Total time counts from this moment. Idle time also starts counting here, because
            // m_bFreeTimeCountEnable starts as true.
            m_TotalStartTime = DateTime.Now;
            timerCount.Interval = 1000;     //一秒计时
            timerCount.Enabled = true;
            #endregion

            // Created here and not in the constructor, so m_progressTimer is null until the form
            // has loaded.
            m_progressTimer = new System.Windows.Forms.Timer();
            m_progressTimer.Interval = 20;
            m_progressTimer.Tick += new System.EventHandler(DoQueryProgress);
            // Copies the owner's choice into the check box. Its CheckedChanged handler then brings
            // the 3D data in line.
            checkBoxX_SelectMark.Checked = m_bChoiceMarkEnable;
            if (0 == GlobalManager.HM_GlobalData._SystemParam.m_TouchMode)
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 0;
            }
            else
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 1;
            }
            // The same call that checkBoxX_SelectMark_CheckedChanged makes when the box is
            // cleared.
            if (!m_doc._GetCurrentModel())
            {
                m_doc.SetValueTo3D(false);
            }
        }

        /// <summary>
        /// The return value is discarded. The bar moves only when HM_MSG_QueryExecProcess messages
        /// reach DefWndProc.
        /// </summary>
        private void DoQueryProgress(object sender, EventArgs e)
        {
            int nIndex = 0;

            //查询当前执行进度
            nIndex = m_clsDeviceManager.HM_QueryExecProcess();
        }
        /// <summary>
        /// 计数器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FreeTimer_Tick(object sender, EventArgs e)
        {
            // Counts 60 ticks as one second and carries over into minutes, hours and days.
            // Example: second 59 plus one becomes 0 with one more minute. The result is shown
            // zero-padded, such as "00:01:00:05".
            if (m_freeTimer.Enabled)
            {

                string secondStr = "";
                string minuteStr = "";
                string hourStr = "";
                string dayStr = "";
                string tmpStr = "";

                m_tickCount++;
                if (m_tickCount % 60 == 0)
                {
                    m_tickCount = 0;
                    m_freeTimeStruct.m_second++;
                    if (m_freeTimeStruct.m_second % 60 == 0)
                    {
                        m_freeTimeStruct.m_second = 0;
                        m_freeTimeStruct.m_miniute++;
                        if (m_freeTimeStruct.m_miniute % 60 == 0)
                        {
                            m_freeTimeStruct.m_miniute = 0;
                            m_freeTimeStruct.m_hour++;
                            if (m_freeTimeStruct.m_hour % 24 == 0)
                            {
                                m_freeTimeStruct.m_hour = 0;
                                m_freeTimeStruct.m_day++;
                            }
                        }
                    }
                    if (m_freeTimeStruct.m_second < 10)
                    {
                        secondStr = "0" + m_freeTimeStruct.m_second.ToString();
                    }
                    else
                    {
                        secondStr = m_freeTimeStruct.m_second.ToString();
                    }
                    if (m_freeTimeStruct.m_miniute < 10)
                    {
                        minuteStr = "0" + m_freeTimeStruct.m_miniute.ToString();
                    }
                    else
                    {
                        minuteStr = m_freeTimeStruct.m_miniute.ToString();
                    }
                    if (m_freeTimeStruct.m_hour < 10)
                    {
                        hourStr = "0" + m_freeTimeStruct.m_hour.ToString();
                    }
                    else
                    {
                        hourStr = m_freeTimeStruct.m_hour.ToString();
                    }
                    if (m_freeTimeStruct.m_day < 10)
                    {
                        dayStr = "0" + m_freeTimeStruct.m_day.ToString();
                    }
                    else
                    {
                        dayStr = m_freeTimeStruct.m_day.ToString();
                    }

                    tmpStr += dayStr + ":";
                    tmpStr += hourStr + ":";
                    tmpStr += minuteStr + ":";
                    tmpStr += secondStr;
                    textBoxX_FreeTime.Text = tmpStr;
                }


            }
        }

        /// <summary>
        /// The tick-based counterpart of CalculateCountTime. It advances the total counter every 60
        /// ticks, advances the idle counter the same way while idle counting is on, and then pumps
        /// messages.
        /// </summary>
        private void timerCD_Tick(object sender, EventArgs e)
        {
            string secondStr = "";
            string minuteStr = "";
            string hourStr = "";
            string dayStr = "";
            string tmpStr = "";
            //总计时
            m_totalTick++;
            // The display changes only when a whole counted second passes. In between, the text is
            // left as it was.
            if (m_totalTick % 60 == 0)
            {
                m_totalTick = 0;
                m_totalTimeStruct.m_second++;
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
                    secondStr = "0" + m_totalTimeStruct.m_second.ToString();
                }
                else
                {
                    secondStr = m_totalTimeStruct.m_second.ToString();
                }
                if (m_totalTimeStruct.m_miniute < 10)
                {
                    minuteStr = "0" + m_totalTimeStruct.m_miniute.ToString();
                }
                else
                {
                    minuteStr = m_totalTimeStruct.m_miniute.ToString();
                }
                if (m_totalTimeStruct.m_hour < 10)
                {
                    hourStr = "0" + m_totalTimeStruct.m_hour.ToString();
                }
                else
                {
                    hourStr = m_totalTimeStruct.m_hour.ToString();
                }
                if (m_totalTimeStruct.m_day < 10)
                {
                    dayStr = "0" + m_totalTimeStruct.m_day.ToString();
                }
                else
                {
                    dayStr = m_totalTimeStruct.m_day.ToString();
                }

                tmpStr += dayStr + ":";
                tmpStr += hourStr + ":";
                tmpStr += minuteStr + ":";
                tmpStr += secondStr;
                textBoxXTotalTime.Text = tmpStr;
            }
            //空闲时间计时
            if (m_bFreeTimeCountEnable == true)
            {
                string secondStr1 = "";
                string minuteStr1 = "";
                string hourStr1 = "";
                string dayStr1 = "";
                string tmpStr1 = "";

                m_tickCount++;
                if (m_tickCount % 60 == 0)
                {
                    m_tickCount = 0;
                    m_freeTimeStruct.m_second++;
                    if (m_freeTimeStruct.m_second % 60 == 0)
                    {
                        m_freeTimeStruct.m_second = 0;
                        m_freeTimeStruct.m_miniute++;
                        if (m_freeTimeStruct.m_miniute % 60 == 0)
                        {
                            m_freeTimeStruct.m_miniute = 0;
                            m_freeTimeStruct.m_hour++;
                            if (m_freeTimeStruct.m_hour % 24 == 0)
                            {
                                m_freeTimeStruct.m_hour = 0;
                                m_freeTimeStruct.m_day++;
                            }
                        }
                    }
                    if (m_freeTimeStruct.m_second < 10)
                    {
                        secondStr1 = "0" + m_freeTimeStruct.m_second.ToString();
                    }
                    else
                    {
                        secondStr1 = m_freeTimeStruct.m_second.ToString();
                    }
                    if (m_freeTimeStruct.m_miniute < 10)
                    {
                        minuteStr1 = "0" + m_freeTimeStruct.m_miniute.ToString();
                    }
                    else
                    {
                        minuteStr1 = m_freeTimeStruct.m_miniute.ToString();
                    }
                    if (m_freeTimeStruct.m_hour < 10)
                    {
                        hourStr1 = "0" + m_freeTimeStruct.m_hour.ToString();
                    }
                    else
                    {
                        hourStr1 = m_freeTimeStruct.m_hour.ToString();
                    }
                    if (m_freeTimeStruct.m_day < 10)
                    {
                        dayStr1 = "0" + m_freeTimeStruct.m_day.ToString();
                    }
                    else
                    {
                        dayStr1 = m_freeTimeStruct.m_day.ToString();
                    }

                    tmpStr1 += dayStr1 + ":";
                    tmpStr1 += hourStr1 + ":";
                    tmpStr1 += minuteStr1 + ":";
                    tmpStr1 += secondStr1;
                    textBoxX_FreeTime.Text = tmpStr1;
                }
            }

            Application.DoEvents(); //因为导致发送响应时间过长的情况下 进度条没法显示的问题
        }

        #endregion

        #region 参数定义
        /// <summary>
        ///  下载数据并执行 
        /// </summary>
        /// <param name="binFileNameStr">要下载的udm文件名 包括 路径</param>
        /// <returns>0 正常 -1 非正常</returns>
        public int DownLoadUdmAndRun(string binFileNameStr)
        {
            // The first package is checked on its own against UDMMax. A later package is checked
            // together with udm.bin. Example: with a maximum of 1000, a udm.bin of 600 and a
            // udm1.bin of 500 add up to 1100, and the package is rejected.
            if (m_nCreateMarkPackerCount == 0)
            {
                FileInfo fi = new FileInfo(binFileNameStr);

                long lengthtemp = fi.Length;

                if (lengthtemp > GlobalManager.UDM_BinSet.UDMMax)
                {
                    //长度 超过最大值 进行提示
                    MessageBox.Show(EvdeVioResource._14);
                    return -1;
                }
            }
            else
            {//包含包序列号
                // This later-package branch always reads the size of udm.bin from the base
                // directory, whatever file name was passed in.
                FileInfo fi = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "udm.bin");

                long lengthtemp = fi.Length;
                //对第二个包进行长度判断 合在一起不能超过最大范围要求 注意：udm.bin已在之前加载好了 而 udm1.bin 是刚生成的。
                FileInfo fi1 = new FileInfo(binFileNameStr);
                long lengthtemp1 = fi1.Length;

                if ((lengthtemp + lengthtemp1) > GlobalManager.UDM_BinSet.UDMMax)
                {
                    //长度 超过最大值 进行提示
                    if (0 != GlobalManager.UDM_BinSet.UDM_PacketIndex)
                    {
                        //设置为错误状态
                        this.ErrorStopMark();
                    }
                    // When the first package is too large, only the message is shown. The run
                    // state is left alone because nothing has been sent yet.
                    MessageBox.Show(EvdeVioResource._14);
                    return -1;
                }
            }

            int nResult = -1;
            int nRet = 0;
            // Passing this.Handle routes the card's StreamEnd, DebugHalt and progress messages to
            // DefWndProc. The package count tells the card which package this is.
            nRet = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, m_nCreateMarkPackerCount);
            if (nRet != 0)
            {
                //非第一个包的 情况下需要 将加载 标记 过的包 进行 加载 复位 
                if (0 != GlobalManager.UDM_BinSet.UDM_PacketIndex)
                {
                    //设置为错误状态
                    this.ErrorStopMark();

                }

                MessageBox.Show(EvdeVioResource._9);
                nResult = -1;
                // Closing raises FormClosed, which runs _processStopMark. The -1 is still returned
                // to the caller.
                this.Close();
            }
            else
            {
                nResult = 0;
            }
            return nResult;
        }
        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            // Ends the wait loop in _processDebugHaltMsg and stops the timer, so it fires once per
            // wait.
            m_bDelayEnd = true;
            timer_Delay.Enabled = false;
        }

        /// <summary>
        /// 判断安全门开关状态 0为停用 1 为启动 界面上退出时 2 为启动 界面上停止时
        /// </summary>
        public int SetSafeDoorStatue
        {
            get
            {
                // 0 means door monitoring is off, 1 means pause on an open door, and 2 means stop
                // on an open door.
                return m_SafeDoor;
            }
            set
            {
                m_SafeDoor = value;
            }
        }
        /// <summary>
        /// 工作状态及安全门查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_WorkStatue_Tick(object sender, EventArgs e)
        {
            //先暂停计时
            timer_WorkStatue.Enabled = false;
            // The timer is re-enabled only by the branches below. Any failed read, card error or
            // open door leaves it off, except in the cases where the code explicitly turns it on
            // again.
            if (enumResult.HM_OK == m_clsDeviceManager._CheckConnectionState())
            {
                uint nOPCode = 0;
                if (0 == m_clsDeviceManager.HM_RegRead_AsUInt(2086666340u, 6, ref nOPCode))
                {
                    timer_WorkStatue.Enabled = true;
                    // Bit 0 of the first status register leads to a card reset, a message, and the
                    // end of polling.
                    if ((nOPCode & 1) == 1) //发现数据接收错误
                    {
                        m_clsDeviceManager.HM_DebugReset();					//复位控制卡			                    
                        timer_WorkStatue.Enabled = false;
                        MessageBox.Show(EvdeVioResource._7);
                    }
                }
                else
                {
                    //查询 失败 停止计时
                    timer_WorkStatue.Enabled = false;
                }

                //这部分做 安全门 判定
                uint dwDMAReg = 0;
                if (0 == m_clsDeviceManager.HM_RegRead_AsUInt(2086797320u, 6, ref dwDMAReg))
                {
                    timer_WorkStatue.Enabled = true;
                    // A clear bit 2 in the second register is treated as an open door. With
                    // monitoring off, polling simply continues.
                    if ((dwDMAReg & 4) != 4)
                    {
                        timer_WorkStatue.Enabled = false;
                        if (0 == m_SafeDoor)
                        {
                            //安全门监视停用
                            timer_WorkStatue.Enabled = true;
                        }
                        else if (1 == m_SafeDoor)
                        {
                            //安全门打开 暂停标刻 并提示用户
                            if (enumResult.HM_OK == m_clsDeviceManager._CheckConnectionState())
                            {
                                // Only mode-1 runs are paused, and only if not already paused. In
                                // preview modes, settings 1 and 2 leave the timer off and show no
                                // message.
                                if (1 == m_workMode)
                                {
                                    if (0 == m_pauseFlag)
                                    {
                                        // PerformClick runs _processPauseMark through the normal
                                        // button path.
                                        buttonX_Pause.PerformClick();
                                    }
                                    MessageBox.Show(EvdeVioResource._22);
                                    this.timer_WorkStatue.Enabled = true;
                                }
                            }
                        }
                        else if (2 == m_SafeDoor)
                        {
                            //安全门打开 则 标刻 立即停止
                            if (enumResult.HM_OK == m_clsDeviceManager._CheckConnectionState())
                            {
                                if (1 == m_workMode)
                                {
                                    // PerformClick runs _processStopMark. That switches
                                    // timer_WorkStatue off, and the line after the message turns
                                    // it on again.
                                    buttonX_StopMark.PerformClick();
                                    MessageBox.Show(EvdeVioResource._22);
                                    timer_WorkStatue.Enabled = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    timer_WorkStatue.Enabled = false;
                }
            }
            else//通知用户连接状态 已经丢失
            {
                timer_WorkStatue.Enabled = false;
                // A lost connection runs the stop path. The card commands in that path are skipped
                // because the connection check fails.
                this._processStopMark();	//停止标刻操作
            }

        }

        /// <summary>
        /// 响应键盘按下 事件
        /// </summary>
        private void GeneralMarkModeForm_KeyDown(object sender, KeyEventArgs e)
        {

            // KeyPreview is on, so the form sees keys before the focused control does. Enter
            // starts marking only while buttonX_StartMark is enabled, which is the idle mode-1
            // state.
            switch (e.KeyCode)
            {
                case Keys.Return:
                    try
                    {
                        //检查当前按钮是否可用 如果 处于可用状态则 启动加工操作
                        if (buttonX_StartMark.Enabled)
                        {
                            if (errorProvider1.GetError(textBoxX_TimeInterveals) != "")
                            {
                                MessageBox.Show(EvdeVioResource._83);
                                return;
                            }
                            if (enumResult.HM_OK == m_clsDeviceManager._CheckConnectionState())
                            {
                                this.EnterMark();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }

                    break;
            }

            if (e.KeyCode == Keys.Space)
            {
                // Marking the key as handled and setting the flag together keep Space from
                // toggling the focused check box.
                m_bSpacePress = true;
                e.Handled = true;
            }
        }

        #endregion

        #region 设置间隔时间相关时间
        private void textBoxX_TimeInterveals_TextChanged(object sender, EventArgs e)
        {
            // An empty box sets error _39, and that error blocks both the Start and the preview
            // buttons.
            if (textBoxX_TimeInterveals.Text.Length == 0)
            {
                errorProvider1.SetError(textBoxX_TimeInterveals, EvdeVioResource._39);
            }
            else
            {
                double dValue = Convert.ToDouble(textBoxX_TimeInterveals.Text);
                // Allowed range is 0 to 1000000. For example, "1500000" sets the range error and
                // "2000" clears it.
                if (dValue < 0 || dValue > 1000000)
                {
                    errorProvider1.SetError(textBoxX_TimeInterveals, EvdeVioResource._43 + " 0 " + EvdeVioResource._44 + " 1000000...");
                }
                else
                {
                    errorProvider1.SetError(textBoxX_TimeInterveals, null);
                }
            }
        }

        private void textBoxX_TimeInterveals_KeyPress(object sender, KeyPressEventArgs e)
        {
            int nTextLen = 0;
            // Only digits and backspace (char 8) are accepted. Once the text is 8 characters long,
            // further digits are refused, so "12345678" cannot be extended.
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == (char)8)
            {
                nTextLen = textBoxX_TimeInterveals.Text.Length;
                if ((nTextLen > 7) && (e.KeyChar != (char)8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        private void checkBoxXUpdateView_CheckedChanging(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
        {
            // The toggle is cancelled once for each Space press. The flag is then cleared, so a
            // later mouse click toggles normally.
            if (m_bSpacePress)
            {
                m_bSpacePress = false;
                e.Cancel = true;
            }
        }

        private void checkBoxXRecycleMark_CheckedChanging(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
        {
            // Same Space guard, applied to the recycle check box.
            if (m_bSpacePress)
            {
                m_bSpacePress = false;
                e.Cancel = true;
            }
            
        }

        private void checkBoxX_SelectMark_CheckedChanging(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
        {
            // Same Space guard, applied to the selection check box.
            if (m_bSpacePress)
            {
                m_bSpacePress = false;
                e.Cancel = true;
            }
        }

        private void GeneralMarkModeForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                // Releasing Space clears the flag, in case no check box consumed it.
                m_bSpacePress = false;
            }
        }
        #endregion

        #region 标刻时间计时
        private void timerCount_Tick(object sender, EventArgs e)
        {
            // Runs every 1000 ms from Load onward, refreshing the idle and total displays.
            CalculateCountTime();
        }

        private void CalculateCountTime()
        {
            // m_FreeEndTime is reused here as the current time for both calculations.
            m_FreeEndTime = DateTime.Now;
            m_TotalTime = m_FreeEndTime - m_TotalStartTime;

            //计算空闲时间
            if (m_bFreeTimeCountEnable == true)
            {
                // Example: idle since 10:00:00 and a tick at 10:00:01.002 adds 1.002 s. The start
                // is then moved up to the tick, so the next tick adds only its own slice.
                m_FreeTime = m_FreeTime + (m_FreeEndTime - m_FreeStartTime); ;
                m_FreeStartTime = m_FreeEndTime;

                string freeTimeText = default(string);
                freeTimeText = freeTimeText + m_FreeTime.Days.ToString().PadLeft(2, '0') + ":";
                freeTimeText = freeTimeText + m_FreeTime.Hours.ToString().PadLeft(2, '0') + ":";
                freeTimeText = freeTimeText + m_FreeTime.Minutes.ToString().PadLeft(2, '0') + ":";
                freeTimeText += m_FreeTime.Seconds.ToString().PadLeft(2, '0');
                this.textBoxX_FreeTime.Text = freeTimeText;
            }

            {
                string totalTimeText = default(string);
                totalTimeText = totalTimeText + m_TotalTime.Days.ToString().PadLeft(2, '0') + ":";
                totalTimeText = totalTimeText + m_TotalTime.Hours.ToString().PadLeft(2, '0') + ":";
                totalTimeText = totalTimeText + m_TotalTime.Minutes.ToString().PadLeft(2, '0') + ":";
                // Always refreshed. One day, 2 h, 3 min and 4 s are shown as "01:02:03:04".
                totalTimeText += m_TotalTime.Seconds.ToString().PadLeft(2, '0');
                this.textBoxXTotalTime.Text = totalTimeText;
            }

        }
        #endregion

        /// <summary>
        /// 脚踏开关
        /// </summary>
        private void timer_FootTouch_Tick(object sender, EventArgs e)
        {
            // With footType 1 the card handles the pedal itself, so this tick does nothing.
            if (footType == 1)
            {
                return;
            }
            else
            {//如果是软件获取 踩踏开关 查询信息
                if (!checkBoxX_triggerMark.Checked)
                {
                    return;
                }
                uint footValue = 0;
                // When bit 1 of this register is set, Start is clicked once and polling stops.
                // Stop and DebugHalt turn it back on.
                if (0 == m_clsDeviceManager.HM_RegRead_AsUInt(2086797320u, 1, ref footValue))
                {
                    if ((footValue & 2) == 2)
                    {
                        this.buttonX_StartMark.PerformClick();
                        timer_FootTouch.Enabled = false;
                    }
                }
            }

        }

        /// <summary>
        /// 退出操作 退出该处标刻
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Exit_Click(object sender, EventArgs e)
        {
            // Setting DialogResult ends a modal ShowDialog with Cancel. The form then closes, and
            // FormClosed stops any running mark.
            this.DialogResult = DialogResult.Cancel;

        }

        /// <summary>
        /// 是否启用脚踏触发标刻 开启或关闭脚踏查询计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxX_triggerMark_CheckedChanged(object sender, EventArgs e)
        {
            // Turning pedal triggering on or off starts or stops the poll timer directly.
            timer_FootTouch.Enabled = checkBoxX_triggerMark.Checked;
        }

        /// <summary>
        /// 当改变了为 是否对选中对象进行操作时 同步更新到3D 模型里去
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxX_SelectMark_CheckedChanged(object sender, EventArgs e)
        {
            // Only when _GetCurrentModel returns false does the selection choice change the 3D
            // data. Checking the box refreshes the selected shapes, and clearing it calls
            // SetValueTo3D(false).
            if (!m_doc._GetCurrentModel())
            {
                if (checkBoxX_SelectMark.Checked)
                {
                    m_doc.Refresh3DSelectShapeData();
                }
                else
                {
                    m_doc.SetValueTo3D(false);
                }
            }
        }

    }
}
