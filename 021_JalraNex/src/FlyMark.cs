/*
 * Fly-marking control form that drives a laser marking card through clsDeviceManager and a CAD
 * document supplied after construction. StartMark builds udm.bin from the document with
 * HM_DAL_UdmGenerator and starts a streamed download. The card then reports back through custom
 * window messages handled in DefWndProc: download finished, which starts the run; mark finished,
 * which updates the statistics and may start again; and progress. Timers poll the card's status
 * bit, its trigger input and its encoder speed on the UI thread. An optional TCP client takes
 * "OFFSET:value" messages and replies OK or NG, and the parsed value becomes the Y offset of the
 * next job. Settings are mirrored into GlobalManager.FlyMarkData as they change and saved when the
 * form closes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using NumericTextBox;
using HM_CSComm;
using CGlobalDataManager;
using System.IO;
using DevComponents.DotNetBar;
using HM_Common;
using LORDERIA.ObjectLibrary;
using TCPLibrary;
using TCPLibrary.DefaultImplements;
using TCPLibrary.Abstracts;
using System.Timers;


namespace JalraNex
{
    public partial class FlyMark : Office2007Form
    {
        #region 定义成员对象

        /// <summary>
        /// Supplied by setDevicemange and used for every register access. It must be set before the
        /// first tick of timer_WorkStatue, which the constructor already enables.
        /// </summary>
        clsDeviceManager m_clsDeviceManager = null;
        /// <summary>
        /// Supplied by setDoc; it provides the job geometry and parameters, and markOver redraws
        /// and unlocks its image.
        /// </summary>
        frmCadDoc m_CurrectMarkDoc = null;

        /// <summary>
        /// Totals since the form opened; nothing in this class resets them.
        /// </summary>
        TimeSpan markTotalTime = TimeSpan.Zero;
        int markCount = 0;
        /// <summary>
        /// Shown only when timer_WorkStatue ticks, which copies it into textBox_Info, so an
        /// assignment appears on the next tick rather than at once.
        /// </summary>
        string statusInfo = EvdeVioResource._97;

        /// <summary>
        /// Set in downLoadOver rather than at the button press, so the per-mark time leaves out the
        /// download.
        /// </summary>
        DateTime starkMarkTime;
        DateTime endMarkTime;

        /// <summary>
        /// Taken from checkBox_recycle each time StartMark passes its status check, and cleared by
        /// Stop; while true, markOver starts the next mark.
        /// </summary>
        private bool m_isRecycleMark = false;
        /// <summary>
        /// 0 makes the form poll the trigger input itself through timer_Trigger; 1 makes
        /// timer_Trigger_Tick return at once, and markOver restarts when the trigger box is
        /// checked.
        /// </summary>
        int footType = 1;
        /// <summary>
        /// Written by processReceiveMsg, set to 0 when the offset box is unchecked, and passed to
        /// writeShapeFlyMarkData_bin_JiEr.
        /// </summary>
        float yOffset = 0;

        private bool serverConnectStatue = false;
        /// <summary>
        /// Selects the TCP text encoding in both directions: 0 is UTF-8, and any other value is
        /// Encoding.Unicode (UTF-16 little-endian).
        /// </summary>
        private int byteType = 0;
        private BaseClientSocket client;
        /// <summary>
        /// Set in client_Connected; sendMessage writes through it.
        /// </summary>
        private BaseProxySocket proxySocket;
        private string srtReceiveMsg;

        /// <summary>
        /// The same 1024 divisor appears in both the pulse-width formula and the speed conversion,
        /// so the two stay consistent.
        /// </summary>
        const float TIME_FLY_ENCORDER_PROCESS_SCALE = 1024f;
        #endregion

        public FlyMark()
        {
            InitializeComponent();

            // TouchMode 0 maps to trigger mode 0 and any other value to 1; processCommonMarkMode
            // repeats this mapping.
            if (GlobalManager.HM_GlobalData._SystemParam.m_TouchMode == 0)
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 0;
            }
            else
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 1;
            }

            numericTextBox_MarkSpace.TextBoxValue = GlobalManager.FlyMarkData.m_fMarkSpace;
            checkBoxX_SameSpaceMark.Checked = GlobalManager.FlyMarkData.m_SameDistanceMarkEnable;

            // Assigning Checked can raise the wired CheckedChanged handlers, so setting true here
            // also enables timer_Trigger and unchecks the recycle box.
            checkBoxX_triggerMark.Checked = GlobalManager.FlyMarkData.m_bIOTriggerEnable;
            numericTextBox_delayTime.TextBoxValue = GlobalManager.FlyMarkData.n_TriggerDelayTime;

            timer_WorkStatue.Enabled = true;

            ipAddressInput1.Value = GlobalManager.FlyMarkData.OutDevice.IPAdress;
            numeric_ServerPort.TextBoxValue = GlobalManager.FlyMarkData.OutDevice.ServerPort;
            // With Type 1, setting the box to true can run checkBox_OffsetEnable_CheckedChanged
            // and open the TCP connection while the form is still being built.
            if (GlobalManager.FlyMarkData.OutDevice.Type==1)
            {
                checkBox_OffsetEnable.Checked = true;
            }
            else
            {
                checkBox_OffsetEnable.Checked = false;
            }
        }
        public void setDevicemange(ref clsDeviceManager _clsDeviceManager)
        {
            m_clsDeviceManager = _clsDeviceManager;
        }
        public void setDoc(frmCadDoc _doc )
        {
            m_CurrectMarkDoc = _doc;
        }

        #region tcp通信
        /// <summary>
        /// Each check creates a fresh BaseClientSocket through initializeTcp and records Type 1;
        /// unchecking closes the current client and records Type 0.
        /// </summary>
        private void checkBox_OffsetEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_OffsetEnable.Checked)
            {
                initializeTcp();
                GlobalManager.FlyMarkData.OutDevice.Type = 1;
            }
            else
            {
                client.Close();
                GlobalManager.FlyMarkData.OutDevice.Type = 0;
            }
        }
        /// <summary>
        /// Copies the address and port into the global settings first, so the saved configuration
        /// matches what was used. The outcome arrives later through client_Connected.
        /// </summary>
        private void initializeTcp()
        {
            GlobalManager.FlyMarkData.OutDevice.IPAdress = ipAddressInput1.Value;
            GlobalManager.FlyMarkData.OutDevice.ServerPort = (int)numeric_ServerPort.TextBoxValue;
            client = new BaseClientSocket();
            client.Connected += client_Connected;
            client.DisConnected += client_DisConnected;
            client.MessageReceived += client_MessageReceived;
            client.Connect(GlobalManager.FlyMarkData.OutDevice.IPAdress, GlobalManager.FlyMarkData.OutDevice.ServerPort);
        }
        /// <summary>
        /// Sends as message type 1, which is the same type client_MessageReceived accepts.
        /// </summary>
        void sendMessage(string strMsg)
        {
            proxySocket.SendMessage(new BaseMessage(1, stringToBytes(strMsg)));
        }
        /// <summary>
        /// Runs the whole handler through Invoke because it updates controls. Only type 1 messages
        /// are handled, and each one gets a reply: "OFFSET:1.5" sets yOffset to 1.5, turns the box
        /// lime and sends OK, while "hello" turns it red and sends NG.
        /// </summary>
        void client_MessageReceived(ZProxySocket proxySocket, ZMessage message)
        {
            //显示消息   
            this.Invoke(new System.Action(delegate ()
            {
                BaseMessage bMessage = message as BaseMessage;
                if (bMessage.MsgType == 1)
                {
                    srtReceiveMsg = bytesToString(bMessage.MsgContent);
                    textBox_TcpInfo.Text = srtReceiveMsg;
                    bool isSucceeceOK = this.processReceiveMsg();
                    if (!isSucceeceOK)
                    {
                        textBox_TcpInfo.Text = "失败 " + srtReceiveMsg;
                        textBox_TcpInfo.BackColor = Color.Red;
                        this.sendMessage("NG");
                    }
                    else
                    {
                        textBox_TcpInfo.BackColor = Color.Lime;
                        this.sendMessage("OK");
                    }
                }
            }));
        }
        void client_DisConnected(ZProxySocket proxySocket)
        {
            this.serverConnectStatue = false;
            Console.WriteLine("与服务器断开\r\n");
            this.textBox_TcpInfo.BackColor = SystemColors.Control;
        }
        /// <summary>
        /// A null proxy socket signals a failed connection attempt.
        /// </summary>
        void client_Connected(ZProxySocket tmpProxySocket)
        {
            if (tmpProxySocket == null)
            {
                this.serverConnectStatue = false;
                Console.WriteLine("连接服务器失败");
                this.textBox_TcpInfo.BackColor = Color.Red;
            }
            else
            {
                proxySocket = (tmpProxySocket as BaseProxySocket);
                Console.WriteLine("连接服务器 " + proxySocket.RemoteIP + ":" + proxySocket.RemotePort + " 成功！");
                this.textBox_TcpInfo.BackColor = Color.Lime;
                this.serverConnectStatue = true;
                // The success dialog is modal, so the handler does not return until the user
                // dismisses it.
                MessageBox.Show("连接服务器成功");
            }
        }
        byte[] stringToBytes(string strMsg)
        {
            if (byteType == 0)
            {
                return System.Text.Encoding.UTF8.GetBytes(strMsg);
            }
            else if (byteType == 1)
            {
                return System.Text.Encoding.Unicode.GetBytes(strMsg);
            }
            else
            {
                return System.Text.Encoding.Unicode.GetBytes(strMsg);
            }
        }
        string bytesToString(byte[] byteMsg)
        {
            if (byteType == 0)
            {
                return System.Text.Encoding.UTF8.GetString(byteMsg);
            }
            else if (byteType == 1)
            {
                return System.Text.Encoding.Unicode.GetString(byteMsg);
            }
            else
            {
                return System.Text.Encoding.Unicode.GetString(byteMsg);
            }
        }
        /// <summary>
        /// Matches "OFFSET" anywhere in the text, ignoring case, then parses only the piece after
        /// the first colon. "offset:2.5:9" gives 2.5, and "OFFSET" with no colon returns false and
        /// leaves yOffset as it was. "OFFSET:abc" returns false and sets yOffset to 0, because
        /// TryParse writes 0 on failure; the parse also follows the current culture's decimal
        /// separator.
        /// </summary>
        bool processReceiveMsg()
        {
            //offset:Y值
            if (srtReceiveMsg.ToUpper().Contains("OFFSET"))
            {
                string[] strDataArr = srtReceiveMsg.Split(':');
                if (strDataArr.Length < 2)
                {
                    return false;
                }
                return float.TryParse(strDataArr[1], out yOffset);
            }
            return false;
        }

        /// <summary>
        /// Reuses an existing client for a new Connect, or builds one on first use.
        /// </summary>
        private void button_TcpConnect_Click(object sender, EventArgs e)
        {
            GlobalManager.FlyMarkData.OutDevice.IPAdress = ipAddressInput1.Value;
            GlobalManager.FlyMarkData.OutDevice.ServerPort = (int)numeric_ServerPort.TextBoxValue;
            if (client == null)
                initializeTcp();
            else
                client.Connect(GlobalManager.FlyMarkData.OutDevice.IPAdress, GlobalManager.FlyMarkData.OutDevice.ServerPort);
        }
        #endregion

        /// <summary>
        /// Message numbers handled in DefWndProc; DownLoadUdmAndRun passes this.Handle to the
        /// download call, so the messages are delivered to this window.
        /// </summary>
        const uint MSG_DOWNLOADOVER_ITSELF = 6012;
        const uint MSG_MARKOVER_ITSELF = 6035;
        const uint MSG_PROGRESSCHANGE_ITSELF = 6037;
        const uint MSG_PROGRESSCHANGE2_ITSELF = 6011;

        /// <summary>
        /// Both progress message numbers go to the same handler, and base.DefWndProc still runs
        /// after every case.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {   //此函数定义消息的响应过程，可以将属于这个Form的消息重新定义
            switch (m.Msg)
            {
                case (int)MSG_DOWNLOADOVER_ITSELF:
                    downLoadOver();
                    break;
                case (int)MSG_MARKOVER_ITSELF:
                    markOver();
                    break;
                case (int)MSG_PROGRESSCHANGE_ITSELF:
                    OnMsg_StreamProgress(m.WParam);
                    break;
                case (int)MSG_PROGRESSCHANGE2_ITSELF:
                    OnMsg_StreamProgress(m.WParam);
                    break;
            }

            base.DefWndProc(ref m);
        }

        /// <summary>
        /// Timing starts here. The device is switched with HM_DebugEnterExecMode only when the
        /// connection check returns HM_OK.
        /// </summary>
        private void downLoadOver()
        {
            starkMarkTime = DateTime.Now;
            statusInfo = EvdeVioResource._98;
            if (HM_Common.enumResult.HM_OK == m_clsDeviceManager._CheckConnectionState())
            {
                m_clsDeviceManager.HM_DebugEnterExecMode();
            }
        }
        /// <summary>
        /// Called by Stop and by a failed download. With footType 0 it re-arms trigger polling
        /// before resetting the card and cancelling the stream.
        /// </summary>
        private void stopMark()
        {
            if (footType == 0)
            {
                //触发开始打标标志
                timer_Trigger.Enabled = true;
            }
            m_clsDeviceManager.HM_DebugReset();
            m_clsDeviceManager.HM_StreamDownloadCancel();//取消此前的数据下载操作
            statusInfo = EvdeVioResource._99;
        }
        /// <summary>
        /// Re-enables Mark, clears progress and refreshes the CAD view and its locked image before
        /// it considers a repeat.
        /// </summary>
        private void markOver()
        {
            endMarkTime = DateTime.Now;
            calculateMarkInfo();
            button_Mark.Enabled = true;
            statusInfo = EvdeVioResource._100;
            progressBarX1.Value = 0;    //进度条清零
            m_CurrectMarkDoc.Invalidate(true); //刷新Cad界面
            m_CurrectMarkDoc.m_HansZoomCtrl.UnlockCurrectImage();//图像解锁
            m_CurrectMarkDoc.m_HansZoomCtrl.Invalidate();
            if (footType == 0 )
            {
                //继续检查触发信号
                if (checkBoxX_triggerMark.Checked)
                {
                    timer_Trigger.Enabled = true;
                }
            }
            // Both automatic repeats wait for the recycle time in milliseconds, blocking the UI
            // thread; for example, 500 pauses half a second before StartMark.
            if ((checkBoxX_triggerMark.Checked && footType == 1)||m_isRecycleMark)
            {
                System.Threading.Thread.Sleep(      (int)     numericTextBox_recycleTime.TextBoxValue);
                StartMark();
            }
           
        }
        /// <summary>
        /// Per-mark time is formatted as minutes:seconds:milliseconds without hours, and the total
        /// as hours:minutes:seconds:milliseconds without days. Milliseconds pad only to two digits:
        /// 1 min 5 s 42 ms shows "01:05:42", and a total of 1 h 2 min 5.5 s shows "01:02:05:500".
        /// </summary>
        private void calculateMarkInfo()
        {
            markCount++;
            textBoxX_MarkCount.Text = markCount.ToString( );
            TimeSpan spanTime = endMarkTime - starkMarkTime;
            string strPerTime = null;
            strPerTime += spanTime.Minutes.ToString().PadLeft(2, '0') + ":";
            strPerTime += spanTime.Seconds.ToString().PadLeft(2, '0') + ":";
            strPerTime += spanTime.Milliseconds.ToString().PadLeft(2, '0');
            textBoxX_PerTime.Text = strPerTime;

            markTotalTime = markTotalTime + spanTime;
            strPerTime = null;
            strPerTime += markTotalTime.Hours.ToString().PadLeft(2, '0') + ":";
            strPerTime += markTotalTime.Minutes.ToString().PadLeft(2, '0') + ":";
            strPerTime += markTotalTime.Seconds.ToString().PadLeft(2, '0') + ":";
            strPerTime += markTotalTime.Milliseconds.ToString().PadLeft(2, '0');
            textBoxXTotalTime.Text = strPerTime;
        }
        void OnMsg_StreamProgress(IntPtr wParam)
        {
            progressBarX1.Value = (int)wParam;
        }


        /// <summary>
        /// Only starts the download; the run begins when message 6012 arrives. A nonzero return
        /// shows an error, stops the card and returns -1.
        /// </summary>
        public int DownLoadUdmAndRun(string binFileNameStr)
        {
            statusInfo = EvdeVioResource._101;
            int RetStatus = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, 0);
            if (RetStatus != 0)
            {
                MessageBox.Show(EvdeVioResource._9);
                stopMark();
                return -1;
            }
            return 0;
        }

        private void button_Mark_Click(object sender, EventArgs e)
        {
            if (m_clsDeviceManager._CheckConnectionState() == HM_Common.enumResult.HM_OK)
            {
                // With footType 0 and the trigger box checked, the button only arms polling;
                // otherwise it marks at once.
                if (this.footType == 0 && checkBoxX_triggerMark.Checked)
                {
                    //触发开始打标标志
                    timer_Trigger.Enabled = true;
                    statusInfo = "等待触发信号";
                }
                else
                {
                    StartMark();
                }
            }
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            // Cleared before stopping, so a later markOver does not restart through the recycle
            // path.
            m_isRecycleMark = false;
            stopMark();   
            progressBarX1.Value = 0;    //进度条清零
            button_Mark.Enabled = true;
        }

        private void StartMark()
        {
            UInt32 ret_TCL = 0;

            m_clsDeviceManager.HM_RegRead_AsUInt(0x7C600064, 6, ref ret_TCL);         //查询Debug状态位
            // Bit 0 is the same fault bit that timer_WorkStatue and buttonX_ReSet_Click check;
            // while it is set, nothing is generated or sent.
            if ((ret_TCL & 1) != 1)
            {
                m_isRecycleMark = checkBox_recycle.Checked;
            }
            else
            {
                textBoxX_MarkStatue.BackColor = Color.Red;
                MessageBox.Show(EvdeVioResource._7);
                return;
            }
            GlobalManager.HM_GlobalData._SystemParam.m_Version = 1;
            string binFileNameStr = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
            m_clsDeviceManager.HM_LaserPointerEnable(false);//红光关闭
            int nMode = 1;
            // The mark mode is written to the register as 0 for general and 1 for overlong
            // content; any other mode leaves the register unchanged.
            if (GlobalManager.FlyMarkData.m_MarkModeSelect == GlobalManager.MarkMode.GeneralMarkMode)
            {
                m_clsDeviceManager.HM_RegWrite_AsInt(0x1FE10968, 0, 0);
            }
            else if (GlobalManager.FlyMarkData.m_MarkModeSelect == GlobalManager.MarkMode.OverlongContentMarkMode)
            {
                m_clsDeviceManager.HM_RegWrite_AsInt(0x1FE10968, 0, 1);
            }
            processCommonMarkMode(nMode, binFileNameStr);

           

            DownLoadUdmAndRun(binFileNameStr);
            // Stays disabled until markOver, Stop or a successful reset enables it again.
            button_Mark.Enabled = false;
        }
        /// <summary>
        /// Deletes any old file, then runs the generator calls in a fixed order between Gen_Main
        /// and End_Main: defaults, fly parameters, fly start with the trigger delay, shape data,
        /// fly end, a jump to 0,0. SaveToFile then writes the result to binfileStr.
        /// </summary>
        private void processCommonMarkMode(int nMode, string binfileStr)
        {
            if (File.Exists(binfileStr))
            {
                File.Delete(binfileStr);
            }
            HM_DAL_UdmGenerator pUdmGen = new HM_DAL_UdmGenerator(binfileStr);
            pUdmGen.Gen_Main();
            m_CurrectMarkDoc.UDMGenBin_DefaultParameter(nMode, m_CurrectMarkDoc.MarkType(), ref pUdmGen);
            m_CurrectMarkDoc.UDMGenBin_FlyMarkParameter_IxvaRia(ref pUdmGen);
            if (checkBoxX_triggerMark.Checked)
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
                // An unchecked trigger box forces trigger mode 0 whatever the touch mode.
                GlobalManager.FlyMarkData.m_nIOTrigger = 0;
            }

           // When footType is 0, the trigger flag is cleared only while Gen_StartFly_IxvaRia
           // runs. It is restored right after, so the saved setting and the checkbox stay as the
           // user left them.
           bool isTriggerEnable = GlobalManager.FlyMarkData.m_bIOTriggerEnable;
            if(footType == 0)
            {
                GlobalManager.FlyMarkData.m_bIOTriggerEnable = false;
            }
            //飞打延时几毫秒
            pUdmGen.Gen_StartFly_IxvaRia(GlobalManager.FlyMarkData.n_TriggerDelayTime);
            GlobalManager.FlyMarkData.m_bIOTriggerEnable = isTriggerEnable;


            // Zeroing here keeps an offset received earlier out of jobs built while the offset
            // feature is off.
            if (!checkBox_OffsetEnable.Checked)
            {
                yOffset = 0;
            }
           
            m_CurrectMarkDoc.writeShapeFlyMarkData_bin_JiEr(ref pUdmGen, 0, false, checkBoxX_SameSpaceMark.Checked, yOffset);
            pUdmGen.Gen_EndFly_Card();
            pUdmGen.Gen_Jump(0, 0, 0);
            pUdmGen.End_Main();
            pUdmGen.SaveToFile(binfileStr);
        }

        /// <summary>
        /// On each tick, a set fault bit resets the card, turns the status red and stops trigger
        /// polling. Only a successful reset turns the status green again.
        /// </summary>
        private void timer_WorkStatue_Tick(object sender, EventArgs e)
        {
            UInt32 ret_TCL = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(0x7C600064, 6, ref ret_TCL);         //查询工作状态位
            if ((ret_TCL & 1) == 1)
            {
                m_clsDeviceManager.HM_DebugReset();
                this.textBoxX_MarkStatue.BackColor = System.Drawing.Color.Red;
                statusInfo = EvdeVioResource._7;
                timer_Trigger.Enabled = false;
            }

            textBox_Info.Text = statusInfo;
        }

        /// <summary>
        /// Toggles a once-per-second speed display. Enabling it writes a pulse width of
        /// π·diameter·1e6·1024/(lines·4): diameter 50 with 1000 lines gives 40212385 after
        /// truncation, and the result must stay within int range.
        /// </summary>
        private void buttonX_Speed_Click(object sender, EventArgs e)
        {
            int nTemp = 0;
            int nFlyMarkMode = 0;
            if (this.timer_Speed.Enabled)
            {
                this.timer_Speed.Enabled = false;
                this.buttonX_Speed.Text = EvdeVioResource._102;
            }
            else
            {
                this.timer_Speed.Enabled = true;
                this.timer_Speed.Interval = 1000;

                m_clsDeviceManager.HM_RegRead_AsInt(0x7C600060, 0, ref nTemp);
                int nPulseWidth = (int)((Math.PI * GlobalManager.FlyMarkData.m_fEncorderDiameter * 1000000 * TIME_FLY_ENCORDER_PROCESS_SCALE) / (GlobalManager.FlyMarkData.m_nEncordLineCount * 4));
                m_clsDeviceManager.HM_RegWrite_AsInt(0x7C600068, 0, nPulseWidth);

                nFlyMarkMode = GlobalManager.FlyMarkData.m_nFlyMarkMode;
                nFlyMarkMode = nFlyMarkMode | 0x00000002;//20190723一起推1540的时候，把是全局飞行和内飞行搞错了，只写了FLYER_USE_FLYMARK，内飞行，而没是全局飞行，需要再加FLYER_USEXY
                m_clsDeviceManager.HM_RegWrite_AsInt(0x7C60006E, 4, nFlyMarkMode);

                this.buttonX_Speed.Text = EvdeVioResource._103;
            }
        }

        private void timer_Speed_Tick(object sender, EventArgs e)
        {
            int nTemp = 0;
            m_clsDeviceManager.HM_RegRead_AsInt(0x7C600060, 0, ref nTemp);
            // The register holds a signed 24-bit value. With bit 23 clear, the low 23 bits are
            // used; with it set, the top byte is filled with ones, so 0xFFFC00 becomes -1024.
            int nSpeedValue = (int)(0xFF000000 | nTemp);
            if ((nTemp & 0x800000) == 0)
                nSpeedValue = nTemp & 0x7FFFFF;
            else
                nSpeedValue = (int)(0xFF000000 | nTemp);

            // The value is divided by 1024 and multiplied by 60; for example, 1024 shows
            // "60.0(m/min)" and -1024 shows "-60.0(m/min)".
            float m_nSpeedPerMinute2 = (nSpeedValue * 1000 / TIME_FLY_ENCORDER_PROCESS_SCALE / 1000f) * 60f;
            labelX_LineSpeed.Text = m_nSpeedPerMinute2.ToString("F1") + "(m/min)";
        }

        #region 保险措施二
        /// <summary>
        /// Works only when connected. It resets the card, pumps pending messages, re-enables the
        /// motor, then reads the fault bit again to decide success. On success it re-enables Mark
        /// and re-arms trigger polling.
        /// </summary>
        private void buttonX_ReSet_Click(object sender, EventArgs e)
        {
            if (m_clsDeviceManager._CheckConnectionState() == HM_Common.enumResult.HM_OK)
            {
                UInt32 ret_TCL = 0;
                this.m_clsDeviceManager.HM_DebugReset();
                Application.DoEvents();
                this.m_clsDeviceManager.HM_MotorReEnable();//只复位自己，避免复位其他卡而引起的冲突

                m_clsDeviceManager.HM_RegRead_AsUInt(0x7C600064, 6, ref ret_TCL);         //查询工作状态位
                if ((ret_TCL & 1) == 1)
                {
                    MessageBox.Show(EvdeVioResource._18);
                    statusInfo = EvdeVioResource._18;
                }
                else
                {
                    MessageBox.Show(EvdeVioResource._17);
                    textBoxX_MarkStatue.BackColor = Color.Lime;
                    statusInfo = EvdeVioResource._17;
                    button_Mark.Enabled = true;
                    timer_Trigger.Enabled = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Trigger and recycle exclude each other: checking one unchecks the other. Because the
        /// other box then turns false, its handler does nothing further, so the two do not keep
        /// switching each other.
        /// </summary>
        private void checkBoxX_triggerMark_CheckedChanged(object sender, EventArgs e)
        {
            GlobalManager.FlyMarkData.m_bIOTriggerEnable = checkBoxX_triggerMark.Checked;
            timer_Trigger.Enabled = checkBoxX_triggerMark.Checked;
            if (checkBoxX_triggerMark.Checked)
            {
                checkBox_recycle.Checked = false;
            }
            else
            {
                statusInfo = "";
            }
        }

        private void checkBox_recycle_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_recycle.Checked)
            {
                checkBoxX_triggerMark.Checked = false;
            }
        }

        /// <summary>
        /// These handlers write to GlobalManager.FlyMarkData at once, but the values reach disk
        /// only through SaveFlyConfig in FlyMark_FormClosing.
        /// </summary>
        private void numericTextBox_MarkSpace_TextChanged(object sender, EventArgs e)
        {
            GlobalManager.FlyMarkData.m_fMarkSpace = numericTextBox_MarkSpace.TextBoxValue;
        }

        private void checkBoxX_SameSpaceMark_CheckedChanged(object sender, EventArgs e)
        {
            GlobalManager.FlyMarkData.m_SameDistanceMarkEnable = checkBoxX_SameSpaceMark.Checked;
        }

        private void numericTextBox_delayTime_TextChanged(object sender, EventArgs e)
        {
            // The control allows integers only, with a minimum of 0, so the cast to uint takes the
            // value as entered.
            GlobalManager.FlyMarkData.n_TriggerDelayTime = (uint)numericTextBox_delayTime.TextBoxValue;
        }

        /// <summary>
        /// Writes the TCP settings back from the controls before saving, then stops status polling
        /// and closes any client.
        /// </summary>
        private void FlyMark_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(checkBox_OffsetEnable.Checked)
            {
                GlobalManager.FlyMarkData.OutDevice.Type = 1;
            }
            else
            {
                GlobalManager.FlyMarkData.OutDevice.Type = 0;
            }
            GlobalManager.FlyMarkData.OutDevice.IPAdress = ipAddressInput1.Value;
            GlobalManager.FlyMarkData.OutDevice.ServerPort = (int)numeric_ServerPort.TextBoxValue;
            GlobalManager.FlyMarkData.SaveFlyConfig();
            timer_WorkStatue.Enabled = false;
            if (client != null)
            {
                client.Close();
            }
        }

        /// <summary>
        /// Runs at a 1 ms interval set in InitializeComponent, though the Windows Forms timer's
        /// real resolution is coarser. Bit 1 of the input register read here is taken as the
        /// trigger, and it is tested only when the read returns 0.
        /// </summary>
        private void timer_Trigger_Tick(object sender, EventArgs e)
        {
            if (footType == 1 || !checkBoxX_triggerMark.Checked)
            {
                return;
            }
            statusInfo = "等待触发信号";
            UInt32 ret_porValut = 0;
            int retCode=  m_clsDeviceManager.HM_RegRead_AsUInt(0x7C620008, 1, ref ret_porValut);
            if(retCode == 0)
            {
                //获取输入值
                if ((ret_porValut & 2) ==2)
                {
                    // The timer is switched off before the blocking delay and StartMark, so it
                    // cannot fire again mid-start. markOver, stopMark or a reset turns it back on.
                    timer_Trigger.Enabled = false;                   
                    System.Threading.Thread.Sleep((int)numericTextBox_delayTime.TextBoxValue);
                    //触发打标
                    StartMark();
                }
            }
           
        }
    }
}
