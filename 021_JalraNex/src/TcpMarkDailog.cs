/*
 * Runs one marking dialog that turns the selected CAD document into a binary file, downloads it to
 * the device through clsDeviceManager, and also lets a remote controller trigger actions over TCP
 * or a serial port. startMark builds and downloads the first file. The device then posts window
 * messages to this form, which DefWndProc passes to downLoadOver, OnMsg_StreamProgress and
 * markOver. When one file cannot hold the whole job, downLoadOver starts ContinueMark on a worker
 * thread to build and download the next one. Text received on either link is split on ';' by
 * HandleCommand, which clicks the form's buttons, switches documents, or edits layers and shapes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using FenneLin;
using System.IO.Ports;
using System.Text;
using EvdeVio.Object.Dialog;
using HM_CSComm;
using HM_Common;
using Dradefen.Barcodes;
using Lorderia.Framework.Shapes;
using DrataTix;
using HM_PropertyGridView;
using LORDERIA.ObjectLibrary;

namespace JalraNex
{
    public partial class TcpMark : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Running sum of every completed cycle's duration, added to in calculateMarkInfo and shown
        /// in textBoxXTotalTime; nothing in this class resets it.
        /// </summary>
        private TimeSpan markTotalTime = TimeSpan.Zero;
        /// <summary>
        /// Worker thread that runs ContinueMark; stopMark and downLoadOver abort it and set it to
        /// null before a new one is started.
        /// </summary>
        private System.Threading.Thread thread = null;
        /// <summary>
        /// False while the current job still has data that did not fit in the file just built;
        /// processCommonMarkMode sets it and downLoadOver reads it to decide whether ContinueMark
        /// must run.
        /// </summary>
        private bool udmBuildOver = true;
        /// <summary>
        /// Index of the file being built for the current job. Zero means the first file, which is
        /// the only one that gets the Gen_Main header and default parameters and the only one after
        /// whose download exec mode is entered. It is reset to zero by markOver and stopMark.
        /// </summary>
        private uint m_nCreateMarkPackerCount = 0;
        /// <summary>
        /// 1 for a normal mark (button_Mark) and 2 for the laser-pointer preview
        /// (button_RedPreview); it is passed to UDMGenBin_DefaultParameter while the first file is
        /// built.
        /// </summary>
        private int m_workMode = 1;
        /// <summary>
        /// Lets markOver start the next cycle when checkBox_Repeat is checked. startMark sets it,
        /// stopMark clears it, and the Repeat checkbox sets or clears it.
        /// </summary>
        private bool isRecycleMark = false;
        private int markCount = 0;
        /// <summary>
        /// Device link used by every download, query and reset; it stays null until setDevicemange
        /// is called, so that call must come before any marking or timer tick.
        /// </summary>
        private clsDeviceManager m_clsDeviceManager = null;
        private DateTime starkMarkTime;
        private DateTime endMarkTime;
        private List<frmCadDoc> m_DocList;
        /// <summary>
        /// Document that is validated, converted to binary and edited by remote commands;
        /// comboBox_DocList_SelectedIndexChanged replaces it.
        /// </summary>
        private frmCadDoc m_CurrectMarkDoc;
        /// <summary>
        /// TCP变量
        /// </summary>
        private Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        /// <summary>
        /// 通讯接收字符串
        /// </summary>
        private string m_ReceiveMsg = "";
        /// <summary>
        /// 串口号
        /// </summary>
        private string m_SerialPortCOM = "";

        /// <summary>
        /// Set to true after a TCP connect succeeds and set back to false by the status timer when
        /// the TCP client or serial port is found closed.
        /// </summary>
        public bool m_ServerConnectStatue = false;


        /// <summary>
        /// Order matters here: the port list must be filled before ReadFlyMarkXML, so it can select
        /// the configured port, and ReadFlyMarkXML must check one of the mode boxes before the
        /// auto-connect below reads them.
        /// </summary>
        public TcpMark(frmMain _doc)
        {
            InitializeComponent();

            // Same mapping as in processCommonMarkMode and checkBox_Trigger_CheckedChanged: touch
            // mode 0 gives trigger level 0, and any other value gives 1.
            if (GlobalManager.HM_GlobalData._SystemParam.m_TouchMode == 0)
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 0;
            }
            else
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 1;
            }

            m_DocList = new List<frmCadDoc>();
            // Keeps m_DocList and the combo items in the same order, so combo index n is document
            // n; the SwitchFromMultiFiles command relies on this when it selects by index.
            for (int i = 0; i < _doc.GetDocmomentList().Count; i++)
            {
                m_DocList.Add(_doc.GetDocmomentList()[i]);
                this.comboBox_DocList.Items.Add(_doc.GetDocmomentList()[i].Doc_Name);
            }

            m_CurrectMarkDoc = _doc.GetCurrentDoc();

            this.comboBox_DocList.SelectedItem = m_CurrectMarkDoc.Doc_Name;

            string[] ports = SerialPort.GetPortNames();
            foreach (string port in ports)
            {
                Console.WriteLine("发现串口：{0}", port);
                comboBoxEx_Com.Items.Add(port);
            }
            // Selects the first port found as the default; ReadFlyMarkXML may replace it with the
            // configured port.
            if (comboBoxEx_Com.Items.Count != 0)
            {
                comboBoxEx_Com.SelectedIndex = 0;
            }

            ReadFlyMarkXML();

            // Only one of the two mode boxes is normally checked after ReadFlyMarkXML, so only one
            // of these connection attempts runs, and its outcome is written to
            // labelX_ConnectStatue.
            if (this.checkBoxX_SerialPortControl.Checked)
            {
                //串口连接
                if (ConnectSerialPort() == true)
                {
                    this.labelX_ConnectStatue.Text = "串口已连接";
                    this.labelX_ConnectStatue.BackColor = System.Drawing.Color.Green;
                }
                else
                {
                    this.labelX_ConnectStatue.Text = "串口连接失败";
                    this.labelX_ConnectStatue.BackColor = System.Drawing.Color.Red;
                }
            }
            if (this.checkBoxX_TcpControl.Checked)
            {
                //TCP连接
                if (ConnectTCPServer() == true)
                {
                    this.labelX_ConnectStatue.Text = "TCP已连接";
                    this.labelX_ConnectStatue.BackColor = System.Drawing.Color.Green;
                }
                else
                {
                    this.labelX_ConnectStatue.Text = "TCP连接失败";
                    this.labelX_ConnectStatue.BackColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Loads the connection settings from SystemConfig, using the defaults given here when a
        /// key is missing, and copies them into the controls. An unknown mode string falls back to
        /// TCP.
        /// </summary>
        private void ReadFlyMarkXML()
        {
            string connectModeStr = SystemConfig.GetConfigData("m_ConnectMode", "TCP");
            switch (connectModeStr)
            {
                case "TCP":
                    m_ConnectMode = ConnectMode.TCP;
                    break;
                case "SerialPort":
                    m_ConnectMode = ConnectMode.SerialPort;
                    break;
                default:
                    m_ConnectMode = ConnectMode.TCP;
                    break;
            }
            m_SerialPortCOM = SystemConfig.GetConfigData("m_SerialPortCOM", "COM1");
            m_PLCServerIP = SystemConfig.GetConfigData("m_PLCServerIP", "192.168.0.1");
            // Convert.ToInt32 throws if the stored port text is not a whole number, and this
            // happens inside the constructor.
            m_PLCServerPort = Convert.ToInt32(SystemConfig.GetConfigData("m_PLCServerPort", "5000"));
            // Setting Checked raises CheckedChanged whenever the value changes, so the mode
            // checkbox handlers below run here and may set m_ConnectMode again.
            if (m_ConnectMode == ConnectMode.TCP)
            {
                this.checkBoxX_TcpControl.Checked = true;
                this.checkBoxX_SerialPortControl.Checked = false;
            }
            else
            {
                this.checkBoxX_SerialPortControl.Checked = true;
                this.checkBoxX_TcpControl.Checked = false;
            }

            this.ipAddressInput1.Value = m_PLCServerIP;
            this.numericTextBox_ServerPort.Text = m_PLCServerPort.ToString();

            // FindString matches the start of an item's text; when the configured port is not in
            // the list, the default selection from the constructor is kept.
            int index = comboBoxEx_Com.FindString(m_SerialPortCOM);
            if (index != -1)
            {
                comboBoxEx_Com.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Stores the caller's device manager; all download and query calls in this form use it.
        /// </summary>
        public void setDevicemange(ref clsDeviceManager _clsDeviceManager)
        {
            m_clsDeviceManager = _clsDeviceManager;
        }

        public void SetCurrentDoc(frmCadDoc currectMarkDoc)
        {
        }

        #region MSG消息反馈
        private const int MSG_DOWNLOAD_OVER = 6012;
        private const int MSG_MARK_CURVE_COMPLETE = 6035;
        private const int MSG_DOWNLOAD_FAIL = 6036;
        private const int MSG_STREAM_PROGRESS = 6037;

        /// <summary>
        /// Messages sent by the device manager are handled here and then still passed to
        /// base.DefWndProc. This form's Handle is given to the download call, so the device's
        /// notifications arrive on the UI thread.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case MSG_DOWNLOAD_OVER:
                    downLoadOver();
                    break;
                case MSG_MARK_CURVE_COMPLETE:
                    markOver();
                    break;
                case MSG_STREAM_PROGRESS:
                    OnMsg_StreamProgress(m.WParam, m.LParam);
                    break;
                case MSG_DOWNLOAD_FAIL:
                    break;
            }
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// Handles the end of one file download. After a connection check it starts the progress
        /// timer and locks the mark buttons. Exec mode is entered only after the first file; if
        /// more data remains, a fresh ContinueMark thread builds the next file.
        /// </summary>
        private void downLoadOver()
        {
            // When the device is not connected, nothing below runs: the timer is not started and
            // no later file is built.
            if (enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
                return;

            this.starkMarkTime = DateTime.Now;
            this.textBox_Info.Text = "下载完成";
            this.textBoxX_MarkStatue.BackColor = System.Drawing.Color.Lime;
            timer_ExecProcess.Enabled = true;
            button_Mark.Enabled = false;
            button_RedPreview.Enabled = false;

            this.textBox_Info.Text = EvdeVioResource._89;

            if (0 == m_nCreateMarkPackerCount)
            {
                Console.WriteLine("下载完成,开始打标");
                m_clsDeviceManager.HM_DebugEnterExecMode();
            }
            if (false == udmBuildOver)
            {
                if (thread != null)
                {
                    // Only a thread that is still running is aborted; in any case the field is
                    // replaced by the new thread below.
                    if (thread.ThreadState == ThreadState.Running)
                    {
                        thread.Abort();
                        thread = null;
                    }
                }
                this.Invoke((EventHandler)delegate(object sender, EventArgs e)
                {
                    thread = new System.Threading.Thread(new ThreadStart(ContinueMark));
                    thread.Start();
                });
            }
        }

        /// <summary>
        /// Handles the device's completion message. It unlocks the buttons, records the end time
        /// for calculateMarkInfo, and resets the document index, the file counter and the global
        /// UDM packet counters, so the next startMark begins again with a first file.
        /// </summary>
        private void markOver()
        {
            timer_ExecProcess.Enabled = false;
            button_Mark.Enabled = true;
            button_RedPreview.Enabled = true;
            this.progressBarX1.Value = 0;
            this.endMarkTime = DateTime.Now;
            this.textBox_Info.Text = EvdeVioResource._100; 
            this.textBoxX_MarkStatue.BackColor = System.Drawing.Color.Orange;
            calculateMarkInfo();
            this.m_CurrectMarkDoc.ReBackIndex();
            udmBuildOver = true;
            m_nCreateMarkPackerCount = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;

            // Redraws the document and unlocks its zoom control image only when
            // checkBox_refreshView is checked.
            if (checkBox_refreshView.Checked)
            {
                this.m_CurrectMarkDoc.Invalidate(true);
                m_CurrectMarkDoc.m_HansZoomCtrl.UnlockCurrectImage();
            }

            // Starts again only if Repeat is checked and isRecycleMark is still set; a stopMark in
            // between clears the flag and stops the loop.
            if (checkBox_Repeat.Checked)
            {
                if (isRecycleMark)
                {
                    // Waits for numeric_WaitTime milliseconds, truncated to int, on the UI thread
                    // and then calls startMark again.
                    System.Threading.Thread.Sleep((int)this.numeric_WaitTime.TextBoxValue);
                    startMark();
                }
            }
        }

        /// <summary>
        /// Increments the cycle counter and shows the last cycle time and the total time.
        /// Milliseconds are padded to only two digits: a cycle of 1.234 s shows as "00:01:234",
        /// while one of 1.005 s shows as "00:01:05".
        /// </summary>
        private void calculateMarkInfo()
        {
            markCount++;
            textBoxX_MarkCount.Text = markCount.ToString();

            // starkMarkTime is set when the first download finishes, not when startMark runs, so
            // file building and the first download are not counted.
            TimeSpan perMarkTime = endMarkTime - starkMarkTime;
            string perMarkTimeStr = "";
            perMarkTimeStr += perMarkTime.Minutes.ToString().PadLeft(2, '0') + ":";
            perMarkTimeStr += perMarkTime.Seconds.ToString().PadLeft(2, '0') + ":";
            perMarkTimeStr += perMarkTime.Milliseconds.ToString().PadLeft(2, '0');
            textBoxX_PerTime.Text = perMarkTimeStr;

            markTotalTime += perMarkTime;
            string totalTimeStr = "";
            // Shows only the Hours component, so a total of 25 h shows "01" in the hours field.
            totalTimeStr += markTotalTime.Hours.ToString().PadLeft(2, '0') + ":";
            totalTimeStr += markTotalTime.Minutes.ToString().PadLeft(2, '0') + ":";
            totalTimeStr += markTotalTime.Seconds.ToString().PadLeft(2, '0') + ":";
            totalTimeStr += markTotalTime.Milliseconds.ToString().PadLeft(2, '0');
            textBoxXTotalTime.Text = totalTimeStr;
        }

        /// <summary>
        /// Starts the stream download of the given file, giving it this form's Handle and the
        /// current file index. It returns 0 on success, or -1 after showing an error box.
        /// Completion is reported later through DefWndProc, not by this return value.
        /// </summary>
        public int DownLoadUdmAndRun(string binFileNameStr)
        {
            int nResult = -1;

            int _result = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, m_nCreateMarkPackerCount);
            if (_result != 0)
            {
                nResult = -1;
                MessageBox.Show(EvdeVioResource._9);
            }
            else
            {
                nResult = 0;
            }
            return nResult;
        }

        /// <summary>
        /// WParam carries the progress value. If the exec timer is off, no mark is running and the
        /// bar is set to 100. A value of 0 or less is shown as 60.
        /// </summary>
        private void OnMsg_StreamProgress(IntPtr wParam, IntPtr lParam)
        {
            if (!this.timer_ExecProcess.Enabled)
            {
                this.progressBarX1.Value = 100;
            }
            else
            {
                int nValue = (int)(wParam);
                if (nValue <= 0)
                {
                    nValue = 60;
                }
                this.progressBarX1.Value = nValue;
                this.textBox_Info.Text = "当前打标进度：" + nValue.ToString() + "%";
            }
        }

        #endregion

        /// <summary>
        /// Polls the device for execution progress; the answer is expected to arrive as a progress
        /// message handled by OnMsg_StreamProgress.
        /// </summary>
        private void timer_ExeProcess_Tick(object sender, EventArgs e)
        {
            m_clsDeviceManager.HM_QueryExecProcess();
        }

        /// <summary>
        /// The laser pointer is turned off for a real mark and turned on for the preview;
        /// m_workMode tells the file builder which of the two it is.
        /// </summary>
        private void button_Mark_Click(object sender, EventArgs e)
        {
            m_clsDeviceManager.HM_LaserPointerEnable(false);
            m_workMode = 1;
            startMark();
        }

        private void button_RedPreview_Click(object sender, EventArgs e)
        {
            m_clsDeviceManager.HM_LaserPointerEnable(true);
            m_workMode = 2;
            startMark();
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            stopMark();
        }

        /// <summary>
        /// Aborts a running ContinueMark thread, resets the same counters that markOver resets,
        /// then resets the device and cancels any download. Clearing isRecycleMark stops a repeat
        /// loop.
        /// </summary>
        private void stopMark()
        {
            if (thread != null)
            {
                thread.Abort();
                thread = null;
            }

            this.m_CurrectMarkDoc.ReBackIndex();
            udmBuildOver = true;
            m_nCreateMarkPackerCount = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;

            m_clsDeviceManager.HM_DebugReset();
            m_clsDeviceManager.HM_StreamDownloadCancel();
            timer_ExecProcess.Enabled = false;
            this.isRecycleMark = false;

            this.progressBarX1.Value = 0;

            button_Mark.Enabled = true;
            button_RedPreview.Enabled = true;
            this.textBox_Info.Text = EvdeVioResource._90;
            this.textBoxX_MarkStatue.BackColor = System.Drawing.Color.Orange;
        }

        /// <summary>
        /// Every run starts from the document's index reset and a deleted udm.bin. If the selected
        /// shapes (with Select checked) or the whole document are not in the valid area, it shows a
        /// message and returns before any file is written.
        /// </summary>
        private void startMark()
        {
            this.m_CurrectMarkDoc.ReBackIndex();
            // This is set before the area check, so a failed check still leaves repeat enabled.
            isRecycleMark = true;

            if (this.checkBox_Select.Checked)
            {
                if (!this.m_CurrectMarkDoc.MarkSelectInValidArea())
                {
                    MessageBox.Show(EvdeVioResource._7);
                    return;
                }
            }
            else
            {
                if (!this.m_CurrectMarkDoc.MarkInValidArea())
                {
                    MessageBox.Show(EvdeVioResource._7);
                    return;
                }
            }

            string binfileStr = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
            if (System.IO.File.Exists(binfileStr))
            {
                System.IO.File.Delete(binfileStr);
            }

            // Building runs synchronously on the UI thread; later files are built on the
            // ContinueMark thread into udm1.bin instead.
            processCommonMarkMode(m_workMode, binfileStr);
            DownLoadUdmAndRun(binfileStr);
        }

        /// <summary>
        /// Writes one device file. The header and default parameters are written only for the first
        /// file (counter 0). An optional IO-trigger block comes next, then the shape data. A writer
        /// result of -1 means the data did not all fit: a next-file address is written and
        /// udmBuildOver is set to false. Any other result closes the program with a jump back to
        /// the start.
        /// </summary>
        private void processCommonMarkMode(int nMode, string binfileStr)
        {
            LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator udm_Generator = new LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator(binfileStr);
            if (0 == m_nCreateMarkPackerCount)
            {
                udm_Generator.Gen_Main();
                this.m_CurrectMarkDoc.UDMGenBin_DefaultParameter(m_workMode, this.m_CurrectMarkDoc.MarkType(), ref udm_Generator);
                this.m_CurrectMarkDoc.UnEnableFlyMark(ref udm_Generator);
            }

            // The trigger level is set again here from the current touch mode, in case it changed
            // since the checkbox was last toggled.
            int _IOTrigger = 0;
            if (this.checkBox_Trigger.Checked)
            {
                if (GlobalManager.HM_GlobalData._SystemParam.m_TouchMode == 0)
                {
                    GlobalManager.FlyMarkData.m_nIOTrigger = 0;
                }
                else
                {
                    GlobalManager.FlyMarkData.m_nIOTrigger = 1;
                }

                _IOTrigger = udm_Generator.SetFoot_Card(GlobalManager.FlyMarkData.n_TriggerDelayTime);//跳转到IO等待触发矫正包

            }


            int nResult = 0;
            // MarkType 0 uses the 2D writer, which handles the selected-only case itself; any
            // other type uses one of the two 3D writers.
            if (this.m_CurrectMarkDoc.MarkType() == 0)
            {
                nResult = this.m_CurrectMarkDoc.writeShapeMarkData_bin(ref udm_Generator, 0, this.checkBox_Select.Checked);
            }
            else
            {
                if (this.checkBox_Select.Checked)//打标选中图形
                {
                    nResult = this.m_CurrectMarkDoc.write3DSelectShapeMarkData_bin(ref udm_Generator, 0);
                }
                else//打标所有图形
                {
                    nResult = this.m_CurrectMarkDoc.write3DShapeMarkData_bin(ref udm_Generator, false);
                }
            }

            if (-1 != nResult)
            {
                udm_Generator.Gen_Jump(0, 0, 0);
                // The extra jump is added only when the IO-trigger block was written above.
                if (this.checkBox_Trigger.Checked)
                {
                    udm_Generator.Gen_Jmp(8);
                }


                udm_Generator.End_Main();
                this.udmBuildOver = true;
            }
            else
            {
                // Points the device at the next file by its number, counter + 1. For example,
                // while file 0 is built the link is 1, and ContinueMark then builds file 1.
                this.m_CurrectMarkDoc.writeNextAddr(ref udm_Generator, (byte)(m_nCreateMarkPackerCount + 1));
                udm_Generator.End_Main();
                this.udmBuildOver = false;
            }


            udm_Generator.SaveToFile(binfileStr);
        }

        /// <summary>
        /// Runs on a worker thread. It advances both the local and the global file counters before
        /// building, so processCommonMarkMode skips the header. The download is marshalled to the
        /// UI thread because it uses this.Handle and may show a message box.
        /// </summary>
        private void ContinueMark()
        {
            m_nCreateMarkPackerCount++;
            GlobalManager.UDM_BinSet.UDM_PacketIndex++;

            int nResult = -1;
            string binfileStr = AppDomain.CurrentDomain.BaseDirectory + "udm1.bin";


            processCommonMarkMode(m_workMode, binfileStr);

            this.Invoke((EventHandler)delegate(object sender, EventArgs e)
            {

                nResult = this.DownLoadUdmAndRun(binfileStr);
                Console.WriteLine("Next DownLoad!");
            });
        }

        /// <summary>
        /// Enables the wait-time box only while repeat is on, and mirrors the checkbox into
        /// isRecycleMark.
        /// </summary>
        private void checkBox_Repeat_CheckedChanged(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Writes the trigger state into the global FlyMarkData. Unchecking forces trigger level 0
        /// whatever the touch mode.
        /// </summary>
        private void checkBox_Trigger_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_Trigger.Checked)
            {
                GlobalManager.FlyMarkData.m_bIOTriggerEnable = true;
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
                GlobalManager.FlyMarkData.m_bIOTriggerEnable = false;
            }


        }



        /// <summary>
        /// Saves the fly-mark configuration, closes the socket and ends the dialog with Cancel.
        /// FormClosing also saves and closes.
        /// </summary>
        private void button_Exit_Click(object sender, EventArgs e)
        {
            saveParaToXML();
            if (null != client)
                client.Close();

            this.DialogResult = DialogResult.Cancel;
        }

        private void saveParaToXML()
        {
            GlobalManager.FlyMarkData.SaveFlyConfig();
        }

        /// <summary>
        /// Matches by display name. If two documents share a name, the last one in the list is
        /// chosen; if none matches, the current document stays.
        /// </summary>
        private void comboBox_DocList_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (frmCadDoc doc in m_DocList)
            {
                if (doc.Doc_Name == this.comboBox_DocList.Text)
                {
                    m_CurrectMarkDoc = doc;
                }
            }
        }

        /// <summary>
        /// The action depends on the button's text, which timer_ServerConnectStatue_Tick switches
        /// between "连接" and "断开" as the link opens or closes. A press right after connecting can
        /// therefore see the old text.
        /// </summary>
        private void buttonX_ConnectTest_Click(object sender, EventArgs e)
        {
            if (checkBoxX_TcpControl.Checked)
            {
                if (buttonX_ConnectTest.Text == "连接")
                {
                    //连接服务器
                    if (ConnectTCPServer() == true)
                    {
                        this.labelX_ConnectStatue.Text = "TCP已连接";
                        this.labelX_ConnectStatue.BackColor = System.Drawing.Color.Green;
                    }
                    else
                    {
                        this.labelX_ConnectStatue.Text = "TCP连接失败";
                        this.labelX_ConnectStatue.BackColor = System.Drawing.Color.Red;
                    }
                }
                if (buttonX_ConnectTest.Text == "断开")
                {
                    //断开连接
                    DisconnectTCPServer();
                }
            }
            if (checkBoxX_SerialPortControl.Checked)
            {
                if (buttonX_ConnectTest.Text == "连接")
                {
                    //串口连接
                    if (ConnectSerialPort() == true)
                    {
                        this.labelX_ConnectStatue.Text = "串口已连接";
                        this.labelX_ConnectStatue.BackColor = System.Drawing.Color.Green;
                    }
                    else
                    {
                        this.labelX_ConnectStatue.Text = "串口连接失败";
                        this.labelX_ConnectStatue.BackColor = System.Drawing.Color.Red;
                    }
                }
                if (buttonX_ConnectTest.Text == "断开")
                {
                    //断开连接
                    DisconnectSerialPort();
                }
            }
        }

        /// <summary>
        /// Opens the selected port at 19200 baud, 8 data bits, no parity and one stop bit, only if
        /// it is not already open. Removing the handler before adding it keeps reconnects from
        /// receiving each message twice. Starting the status timer lets the button text follow the
        /// port state.
        /// </summary>
        private bool ConnectSerialPort()
        {
            if (serialPort1.IsOpen == false)
            {
                m_SerialPortCOM = comboBoxEx_Com.SelectedItem.ToString();
                serialPort1.PortName = m_SerialPortCOM;
                serialPort1.BaudRate = 19200;
                serialPort1.DataBits = 8;
                serialPort1.Parity = Parity.None;
                serialPort1.StopBits = StopBits.One;
                serialPort1.DataReceived -= new SerialDataReceivedEventHandler(port_DataReceived);
                serialPort1.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived);
                serialPort1.Open();
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                timer_ServerConnectStatue.Enabled = true;
            }
            return serialPort1.IsOpen;
        }

        /// <summary>
        /// Returns IsOpen after closing, so false means the port is closed.
        /// </summary>
        private bool DisconnectSerialPort()
        {
            serialPort1.Close();
            return serialPort1.IsOpen;
        }

        /// <summary>
        /// Runs on the serial port's own thread. ReadExisting returns whatever has arrived so far,
        /// so one command may be split across calls or several may arrive together.
        /// </summary>
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort sp = sender as SerialPort;
            m_ReceiveMsg = (string)sp.ReadExisting().Clone();
            Console.WriteLine(m_ReceiveMsg);

            HandleCommand(m_ReceiveMsg);
        }

        /// <summary>
        /// Creates a new socket on each call, reads the address and port from the controls, and
        /// first checks reachability by ping. It makes one 1000 ms ping, then up to five more 200
        /// ms pings with a 200 ms pause between them, and gives up if the last one fails. Any parse
        /// or ping exception gives false.
        /// </summary>
        private bool ConnectTCPServer()
        {
            try
            {
                client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                m_PLCServerIP = this.ipAddressInput1.Value;
                m_PLCServerPort = Convert.ToInt32(this.numericTextBox_ServerPort.TextBoxValue);
                IPAddress ip = IPAddress.Parse(m_PLCServerIP);
                IPEndPoint point = new IPEndPoint(ip, m_PLCServerPort);


                //PingReply 直接引用的命名空间：System.Net.NetworkInformation
                Ping ping = new Ping();
                PingReply pr = ping.Send(ip, 1000);


                int j = 0;
                //循环。连接状态不等于成功且ping循环小于5次
                while (pr.Status != IPStatus.Success && j < 5)
                {
                    pr = ping.Send(ip, 200);
                    Thread.Sleep(200);
                    j++;
                }

                if (pr.Status != IPStatus.Success)
                {
                    return false;
                }

                try
                {
                    // On success it starts the status timer and a background thread that reads
                    // from the new socket.
                    client.Connect(point);
                    timer_ServerConnectStatue.Enabled = true;
                    Console.WriteLine("连接成功");
                    m_ServerConnectStatue = true;

                    Console.WriteLine("服务器" + client.RemoteEndPoint.ToString());
                    Console.WriteLine("客户端:" + client.LocalEndPoint.ToString());
                    tcpReceiveMsgThread = new Thread(ReceiveMsg);
                    tcpReceiveMsgThread.IsBackground = true;
                    tcpReceiveMsgThread.Start();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("连接错误:" + ex.Message);
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Aborts the receive thread, pauses briefly, and closes the socket; the status timer then
        /// sees the closed client and updates the controls.
        /// </summary>
        private bool DisconnectTCPServer()
        {
            tcpReceiveMsgThread.Abort();
            Thread.Sleep(10);
            client.Close();
            return true;
        }

        /// <summary>
        /// Loops while the socket is connected. Receive returning 0 means the remote side closed,
        /// so the socket is closed and the loop ends. Exceptions are ignored and Connected is
        /// checked again.
        /// </summary>
        private void ReceiveMsg()
        {
            while (client.Connected)
            {
                try
                {
                    byte[] recbytes = new byte[1048576];
                    int r = client.Receive(recbytes);
                    if (r == 0)
                    {
                        client.Close();
                        break;
                    }
                    // Each chunk is decoded by itself as UTF-8 and handled as a whole command.
                    string received = Encoding.UTF8.GetString(recbytes, 0, r);
                    m_ReceiveMsg = (string)received.Clone();
                    HandleCommand(m_ReceiveMsg);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Parses a command string split on ';' with empty fields removed. The first field selects
        /// the action: "Mark;", "StopMark;", "SwitchFromMultiFiles;2",
        /// "SetLaserPara_Power;idx;power", "SetRotate;idx;angle;x;y", "SetOffset;idx;angle;x;y" or
        /// "ChangeText;uid;text". Button and combo actions are posted to the UI thread. Layer and
        /// shape edits run on the calling thread. Unknown or malformed commands are ignored.
        /// </summary>
        private void HandleCommand(string msg)
        {
            this.BeginInvoke(new System.Action(() =>
            {
                this.labelX_Message.Text = (string)msg.Clone();
            }));

            string[] strs = msg.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (strs.Length == 0)
                return;

            // Matching is exact and case-sensitive, and only the first field is used, so "Mark;"
            // and "Mark;anything" both press the mark button.
            switch (strs[0])
            {
                case ("Mark"):
                    System.Action act_Mark = delegate
                    {
                        button_Mark.PerformClick();
                    };
                    this.BeginInvoke(act_Mark);
                    break;
                case ("StopMark"):
                    System.Action act_StopMark = delegate
                    {
                        button_Stop.PerformClick();
                    };
                    this.BeginInvoke(act_StopMark);
                    break;
                // The index is checked against the combo item count before it is posted, for
                // example "SwitchFromMultiFiles;1" selects the second document; setting
                // SelectedIndex raises SelectedIndexChanged, which changes m_CurrectMarkDoc.
                case ("SwitchFromMultiFiles"):
                    int comboIndex;
                    if (strs.Length < 2 || !int.TryParse(strs[1], out comboIndex))
                        break;
                    if ((comboIndex < 0) || (comboIndex >= this.comboBox_DocList.Items.Count))
                        break;
                    System.Action act_SwitchMultiFiles = delegate
                    {
                        this.comboBox_DocList.SelectedIndex = comboIndex;
                    };
                    this.BeginInvoke(act_SwitchMultiFiles);
                    break;
                case ("LoadMarkFile"):
                    if (strs.Length < 2)
                        break;
                    string markFileName = strs[1];
                    break;
                // Counts layers in list order from 0 and sets the power on the first layer whose
                // position equals the index. An index past the last layer changes nothing.
                case ("SetLaserPara_Power"):
                    {
                        int entityIndex;
                        double laserPowerValue;
                        if (strs.Length < 3 || !int.TryParse(strs[1], out entityIndex) || !double.TryParse(strs[2], out laserPowerValue))
                            break;
                        float laserPower = (float)laserPowerValue;
                        int j = 0;
                        foreach (LorderiaLayer tempLayer in m_CurrectMarkDoc.m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER))
                        {
                            LorderiaLayer entity = tempLayer;

                            if (entityIndex == j)
                            {
                                entity.SetLaserPower(laserPower);
                                break;
                            }
                            ++j;
                        }
                    }
                    break;

                // Parses angle, X and Y from fields 2 to 4 and stores them on the indexed layer as
                // LorderiaPoint(x, y, angle); for example "SetRotate;0;90;5;5" stores (5, 5, 90)
                // on layer 0.
                case ("SetRotate"):
                    {
                        int j = 0;
                        int entityIndex;
                        double rotateAngleValue, rotateXValue, rotateYValue;
                        if (strs.Length < 5 || !int.TryParse(strs[1], out entityIndex)
                            || !double.TryParse(strs[2], out rotateAngleValue)
                            || !double.TryParse(strs[3], out rotateXValue)
                            || !double.TryParse(strs[4], out rotateYValue))
                            break;
                        float rotateAngle = (float)rotateAngleValue;
                        float rotateX = (float)rotateXValue;
                        float rotateY = (float)rotateYValue;
                        foreach (LorderiaLayer tempLayer in m_CurrectMarkDoc.m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER))
                        {
                            LorderiaLayer entity = tempLayer;

                            if (entityIndex == j)
                            {
                                entity.m_RotateStruct = new LorderiaPoint(rotateX, rotateY, rotateAngle);
                                break;
                            }
                            ++j;
                        }
                    }
                    break;
                // Parses the same three fields as SetRotate, but passes them to LorderiaPoint in
                // the order angle, X, Y.
                case ("SetOffset"):
                    {
                        int j = 0;
                        int entityIndex;
                        double offsetAngleValue, offsetXValue, offsetYValue;
                        if (strs.Length < 5 || !int.TryParse(strs[1], out entityIndex)
                            || !double.TryParse(strs[2], out offsetAngleValue)
                            || !double.TryParse(strs[3], out offsetXValue)
                            || !double.TryParse(strs[4], out offsetYValue))
                            break;
                        float offsetAngle = (float)offsetAngleValue;
                        float offsetX = (float)offsetXValue;
                        float offsetY = (float)offsetYValue;
                        foreach (LorderiaLayer tempLayer in m_CurrectMarkDoc.m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER))
                        {
                            LorderiaLayer entity = tempLayer;

                            if (entityIndex == j)
                            {
                                entity.m_OffsetStruct = new LorderiaPoint(offsetAngle, offsetX, offsetY);
                                break;
                            }
                            ++j;
                        }
                    }
                    break;
                // Finds shapes by their m_uID, not by position. The break leaves only the shape
                // loop of the current layer, so later layers are still searched. Barcodes get new
                // encode data, are rebuilt and update the barcode property grid if one is shown;
                // text shapes get new edit text and are updated.
                case ("ChangeText"):
                    {
                        int shapeIndex;
                        if (strs.Length < 3 || !int.TryParse(strs[1], out shapeIndex))
                            break;
                        string text = strs[2];
                        foreach (LorderiaLayer tempLayer in m_CurrectMarkDoc.m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER))
                        {
                            LorderiaLayer entity = tempLayer;
                            foreach (LorderiaShape shape in entity.ShapeList)
                            {
                                if (shapeIndex == shape.m_uID)
                                {
                                    if (shape.ShapeType == LorderiaShapeType.Barcode)
                                    {
                                        EncodeData data = ((HM_Barcode)shape).GetEncodeData();
                                        data.szString = text;
                                        ((HM_Barcode)shape).BarCodeText = text;

                                        ((HM_Barcode)shape).SetEncodeData(data);
                                        ((HM_Barcode)shape).CreateBarcode();
                                        ((HM_Barcode)shape).RefreshTextData();
                                        try
                                        {
                                            if (m_CurrectMarkDoc.GetCurrectGrid() != null && m_CurrectMarkDoc.GetCurrectGrid().getobject() != null)
                                            {
                                                ((Barcode_propertyGrid)m_CurrectMarkDoc.GetCurrectGrid()).SetTextBoxStr(text);
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else if (shape.ShapeType == LorderiaShapeType.Text)
                                    {
                                        ((HM_Text2D)shape).ttfInfo.strEdit = text;
                                        ((HM_Text2D)shape).UpdateText();
                                    }
                                    break;
                                }
                            }

                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sends the string as UTF-8 over the TCP client. It returns false when the client is not
        /// connected or Send throws.
        /// </summary>
        private bool SendMsg(string msg)
        {
            if ((this.client != null) && (this.client.Connected))
            {
                try
                {
                    byte[] buffer = Encoding.UTF8.GetBytes(msg);
                    this.client.Send(buffer);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Saves the configuration and closes the socket on every close path, including the
        /// window's close button.
        /// </summary>
        private void TcpMark_FormClosing(object sender, FormClosingEventArgs e)
        {
            saveParaToXML();
            if (null != client)
                client.Close();
        }

        /// <summary>
        /// Runs every 500 ms once a link is opened. It shows a failure and unlocks the mode,
        /// address and port controls when the link is closed, and locks them while it is open. It
        /// also sets the connect button's text, which buttonX_ConnectTest_Click reads.
        /// </summary>
        private void timer_ServerConnectStatue_Tick(object sender, EventArgs e)
        {
            if (m_ConnectMode == ConnectMode.TCP)
            {
                if (client.Connected == false)
                {
                    this.labelX_ConnectStatue.Text = "TCP连接失败";
                    this.labelX_ConnectStatue.BackColor = System.Drawing.Color.Red;
                    m_ServerConnectStatue = false;
                    buttonX_ConnectTest.Text = "连接";
                    checkBoxX_SerialPortControl.Enabled = true;
                    checkBoxX_TcpControl.Enabled = true;
                    ipAddressInput1.Enabled = true;
                    numericTextBox_ServerPort.Enabled = true;
                }
                else
                {
                    buttonX_ConnectTest.Text = "断开";
                    checkBoxX_SerialPortControl.Enabled = false;
                    checkBoxX_TcpControl.Enabled = false;
                    ipAddressInput1.Enabled = false;
                    numericTextBox_ServerPort.Enabled = false;
                }
            }
            if (m_ConnectMode == ConnectMode.SerialPort)
            {
                if (serialPort1.IsOpen == false)
                {
                    this.labelX_ConnectStatue.Text = "串口打开失败";
                    this.labelX_ConnectStatue.BackColor = System.Drawing.Color.Red;
                    m_ServerConnectStatue = false;
                    buttonX_ConnectTest.Text = "连接";
                    checkBoxX_SerialPortControl.Enabled = true;
                    checkBoxX_TcpControl.Enabled = true;
                    comboBoxEx_Com.Enabled = true;
                }
                else
                {
                    buttonX_ConnectTest.Text = "断开";
                    checkBoxX_SerialPortControl.Enabled = false;
                    checkBoxX_TcpControl.Enabled = false;
                    comboBoxEx_Com.Enabled = false;
                }
            }
        }

        private void ipAddressInput1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Selects which link the status timer checks; it is set by ReadFlyMarkXML and by the two
        /// mode checkbox handlers.
        /// </summary>
        ConnectMode m_ConnectMode;
        enum ConnectMode
        {
            TCP = 0,
            SerialPort = 1,
        }

        string m_PLCServerIP;
        int m_PLCServerPort;
        private Thread tcpReceiveMsgThread;

        /// <summary>
        /// Sets TCP mode every time this box's Checked value changes, including when it is
        /// unchecked. It only warns if the serial port is still open.
        /// </summary>
        private void checkBoxX_TcpControl_CheckedChanged(object sender, EventArgs e)
        {
            m_ConnectMode = ConnectMode.TCP;
            if (checkBoxX_TcpControl.Checked == true && serialPort1.IsOpen == true)
            {
                MessageBox.Show("请先断开当前串口连接!");
            }
            else if (checkBoxX_SerialPortControl.Checked == true)
            {
                return;
            }
        }

        /// <summary>
        /// Switches to serial mode unless a TCP connection is live, in which case it only warns and
        /// keeps TCP mode.
        /// </summary>
        private void checkBoxX_SerialPortControl_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ConnectMode == ConnectMode.TCP && client.Connected == true)
            {
                MessageBox.Show("请先断开当前TCP连接!");
            }
            else
            {
                m_ConnectMode = ConnectMode.SerialPort;
            }
        }
    }
}
