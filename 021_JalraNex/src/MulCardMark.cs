/*
 * Runs one marking job across several laser control devices at once, giving each device a document
 * in round-robin order: the device at list position i gets document i modulo the document count.
 * For each device a udm binary is generated from its document, downloaded, and then run, while
 * window messages from the device manager drive the rest of the job. A stream-end message puts
 * that device into exec mode and starts progress polling, and a halt message updates the counters
 * and, in recycle mode, runs the device again. Handlers share m_runningDevices, deviceIndex,
 * bStopFlag and the two timers. setDevicemange must be called before the form loads, because Load
 * connects every device through m_clsDeviceManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using DevComponents.DotNetBar;

using DrataTix;
using GlobalManager;
using LORDERIA.ObjectLibrary;

namespace JalraNex
{
    public class MulCardMark : DevComponents.DotNetBar.Office2007Form
    {

        #region "初始化设置"
        public MulCardMark()
        {
            InitializeComponent();
            

        }
        /// <summary>
        /// Copies the device and document references into lists owned by this form, so moving or
        /// removing documents here leaves the caller's lists unchanged. The trigger setting follows
        /// the system touch mode: 0 stays 0, and any other value becomes 1.
        /// </summary>
        public MulCardMark(frmMain _doc, List<GlobalManager.DeviceInfo> lstDeviceInfo)
        {
            InitializeComponent();
            doc = _doc;
            for(int i=0;i< lstDeviceInfo.Count;i++)
            {
                m_lstDeviceInfo.Add(lstDeviceInfo[i]);
            }
            refreshListView_IP();

            m_DocList = new List<frmCadDoc>();
            for(int i=0;i<_doc.GetDocmomentList().Count;i++)
            {
                m_DocList.Add(_doc.GetDocmomentList()[i]);
            }
            refreshListView();

            if(GlobalManager.HM_GlobalData._SystemParam.m_TouchMode ==0)
                GlobalManager.FlyMarkData.m_nIOTrigger = 0;
            else
                GlobalManager.FlyMarkData.m_nIOTrigger = 1;
        }

        /// <summary>
        /// Has to run before the form is shown, because MulCardMark_Load and every timer tick call
        /// into m_clsDeviceManager, which starts out null.
        /// </summary>
        public void setDevicemange( ref HM_CSComm.clsDeviceManager _clsDeviceManager)
        {
            m_clsDeviceManager = new HM_CSComm.clsDeviceManager();
            m_clsDeviceManager = _clsDeviceManager;
        }

        public void SetCurrentDoc(frmCadDoc currectMarkDoc)
        {
            CurrectMarkDoc = currectMarkDoc;
        }

        #endregion

        #region 消息响应区

        /// <summary>
        /// The device manager posts these messages to this window because DownLoadUdmAndRun passes
        /// this.Handle to it. The base handler runs after every case.
        /// </summary>
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {

            switch (m.Msg)
            {
                // For stream-end and halt messages, LParam carries the device index, not the list
                // position.
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd://下载udm成功，开启机器执行
                    _processStreamEndMsg((int)m.LParam);
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt:
                    _processDebugHaltMsg((int)m.LParam);//执行完成，停止Timer&更改button状态
                    break;

                // Poll replies and download progress share one handler, so both move the same
                // progress bar.
                case HM_Common.clsEnumMessageDef.HM_MSG_QueryExecProcess:
                    OnMsg_StreamProgress(m.WParam, m.LParam);
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamProgress:
                    OnMsg_StreamProgress(m.WParam, m.LParam);
                    break;

                case HM_Common.clsEnumMessageDef.HM_MSG_DebugINChange:
                    break;

                default:
                    break;
            }
            base.DefWndProc(ref m);
        }
        /// <summary>
        /// 消息函数——至，下载完成开始运行
        /// </summary>
        /// <param name="ipIndex"></param>

        private void _processStreamEndMsg(int ipIndex)//开始标刻消息函数
        {
            // When the connection check fails, the device is not added to the running set and the
            // timer is not started, so no halt is expected from it.
            if (HM_Common.enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }


            // startTime is in ticks of 100 ns and is shared by all devices, so the mark time shown
            // runs from the most recent stream end.
            startTime = System.DateTime.Now.Ticks;
            timer_ExeProcess.Enabled = true;
            m_runningDevices.Add(ipIndex);

            m_clsDeviceManager.HM_DebugEnterExecMode_Index(ipIndex); //下载完成准备开始标刻

        }

        //停止标刻消息函数
        private void _processStopMark()
        {
            // Setting the flag first keeps the recycle branch in _processDebugHaltMsg from
            // restarting devices that halt after this reset.
            bStopFlag = true;
            for (int i = 0; i < m_lstDeviceInfo.Count; i++)
            {
                m_clsDeviceManager.HM_DebugReset_index(m_lstDeviceInfo[i].Index);
                m_clsDeviceManager.HM_StreamDownloadCancel_index(m_lstDeviceInfo[i].Index);
            }
        }

        /// <summary>
        /// 消息函数——执行完成，跟新打数等
        /// </summary>
        /// <param name="ipIndex"></param>
        private void _processDebugHaltMsg(int ipIndex)
        {
            endTime = System.DateTime.Now.Ticks;

            refreshScreen();
            // Polling stops only when the last running device has halted; a HashSet keeps repeated
            // messages for one device from counting twice.
            m_runningDevices.Remove(ipIndex);
            if (m_runningDevices.Count == 0)
                timer_ExeProcess.Enabled = false;

            progressBarX1.Value = 0;

            if (!checkBox_RecycleMark.Checked)
            {
                button_Mark.Enabled = true;
            }

            // A recycle run only re-enters exec mode on the same device, so the binary already on
            // it runs again without a new download.
            if (checkBox_RecycleMark.Checked && !bStopFlag)
            {
                _processStreamEndMsg(ipIndex);//下载完成，开始执行
            }

            // deviceIndex holds whatever StartMark's loop or the last list click left there, so
            // the highlighted document may not belong to the device that halted.
            int showIndex = deviceIndex % m_DocList.Count;
            listViewEx1.Items[showIndex].Selected = true;

        }


        /// <summary>
        /// 标刻完成后，跟新时间，累计打数等数据
        /// </summary>

        private void refreshScreen()
        {
            // The total time runs from startTime_total, which StartMark sets once per Mark click.
            calculateTotalTime();

            totalMarkCount++;
            textBoxX_HitNum.Text = totalMarkCount.ToString();

            // Example: a difference of 754,300,000 ticks is 75.43 s, so minute 1, second 15 and
            // about 430 ms, shown as "1:15:430" with no zero padding.
            float fTimeValue = (endTime - startTime) / 10000000f;
            int minute = (int)(fTimeValue / 60f);
            int second = (int)(fTimeValue - (minute * 60));
            int millisecond = (int)((fTimeValue - (int)fTimeValue) * 1000f);
            textBox_MarkTime.Text = minute.ToString() + ":" + second.ToString() + ":" + millisecond.ToString();

        }

        #endregion

        #region "下载udm及执行标刻"

        /// <summary>
        /// 下载udm至红旗设备，并回调进度条进度
        /// </summary>
        /// <param name="binFileNameStr"></param>
        /// <param name="ipIndex"></param>
        /// <returns></returns>

        public int DownLoadUdmAndRun(string binFileNameStr, int ipIndex)
        {

            // Returns 0 when the manager accepts the download and -1 otherwise. StartMark ignores
            // the result, and progress and completion arrive later as window messages.
            int ret = -1;
            int m_lastError = 0;
            m_lastError = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM_Index(ipIndex, binFileNameStr, 0, this.Handle, 0);
            if (0 != m_lastError)
            {
                ret = -1;

            }
            else
            {
                ret = 0;
            }

            return ret;
        }

        private void OnMsg_StreamProgress(IntPtr wParam, IntPtr lParam)
        {
            // wParam is taken directly as the bar value, and lParam is the device index. The
            // matching position i selects device row i and document row i modulo the document
            // count, the same mapping StartMark uses. With 3 devices and 2 documents, position 2
            // shows document 0.
            progressBarX1.Value = (int)wParam;
            int ipIndex = (int)lParam;
            for (int i = 0; i < m_lstDeviceInfo.Count; i++)
            {
                if (m_lstDeviceInfo[i].Index == ipIndex)
                {
                    nShowIPIndex = i;
                    listViewEx_IP.Items[i].Selected = true;
                    int index = i % m_DocList.Count;
                    listViewEx1.Items[index].Selected = true;
                    Console.WriteLine(listViewEx_IP.Items[i].Text+" , "+listViewEx1.Items[index].Text);
                    break;
                }
            }
        }

       


        /// <summary>
        /// Asks every listed device for its progress; the replies come back as
        /// HM_MSG_QueryExecProcess messages.
        /// </summary>
        private void timer_ExeProcess_Tick(object sender, EventArgs e)
        {
            for (int i = 0; i < m_lstDeviceInfo.Count; i++)
            {
                m_clsDeviceManager.HM_QueryExecProcess_Index(m_lstDeviceInfo[i].Index);
            }

        }
        #endregion

        private void checkBoxX_Hit_CheckedChanged(object sender, EventArgs e)
        {
            // The mode is passed to processCommonMarkMode as nMode when the binary is built; mode
            // 1 also switches the pointer off.
            m_workMode = 1;
            m_clsDeviceManager.HM_LaserPointerEnable(false); //关闭红光
        }

        private void checkBoxX_RedRight_Preview_CheckedChanged(object sender, EventArgs e)
        {
            // Mode 2 switches the pointer on, and the next binary is built for preview rather than
            // normal marking.
            m_workMode = 2;
            m_clsDeviceManager.HM_LaserPointerEnable(true); //开启红光
        }

        private void button_Mark_Click(object sender, EventArgs e)
        {
            button_Mark.Enabled = false;
            // Clears the same register that StartMark then clears on each device.
            m_clsDeviceManager.HM_RegWrite_AsInt(0x1FE10654, 0, 4); 

            bStopFlag = false;
            StartMark();

        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            // Resets every listed device and cancels its download, whether or not it is running.
            _processStopMark();//复位红旗

            calculateTotalTime();

            progressBarX1.Value = 0;
            timer_ExeProcess.Enabled = false;
            // Emptying the running set means later halt messages only remove nothing, and
            // bStopFlag keeps them from restarting anything.
            m_runningDevices.Clear();

            button_Mark.Enabled = true;
        }


        private void calculateTotalTime()
        {
            endTime_total = System.DateTime.Now;
            TimeSpan ts = TimeSpan.Zero;
            ts = endTime_total - startTime_total;
            string total_time = null;

            // Formats the span as DD:HH:MM:SS with each part padded to two digits; 1 h 2 min 5 s
            // gives "00:01:02:05".
            total_time += ts.Days.ToString().PadLeft(2, '0') + ":";
            total_time += ts.Hours.ToString().PadLeft(2, '0') + ":";
            total_time += ts.Minutes.ToString().PadLeft(2, '0') + ":";
            total_time += ts.Seconds.ToString().PadLeft(2, '0');
            textBoxX_TotalTime.Text = total_time;

        }


        /// <summary>
        /// Nothing is generated or sent when the connection check fails, but startTime_total is
        /// still reset.
        /// </summary>
        private void StartMark()
        {
            if (HM_Common.enumResult.HM_OK == m_clsDeviceManager._CheckConnectionState())
            {
                button_Mark.Enabled = false;
                for (int i = 0; i < m_lstDeviceInfo.Count; i++)
                {
                    // processCommonMarkMode picks its document from deviceIndex, so this
                    // assignment must come before the call.
                    deviceIndex = i;
                    m_clsDeviceManager.RegWrite_DataOut_index(m_lstDeviceInfo[i].Index, 0x1FE10654, 0, 4);
                    // One file per device position, udm0.bin, udm1.bin and so on, placed in the
                    // application directory.
                    string binFileNameStr = AppDomain.CurrentDomain.BaseDirectory + "udm" + i.ToString() + ".bin";
                    bool bMarkMode = processCommonMarkMode(m_workMode, binFileNameStr); //处理默认参数

                    // A device whose binary could not be built is skipped, and the loop goes on to
                    // the next device.
                    if (bMarkMode)
                    {
                        DownLoadUdmAndRun(binFileNameStr, m_lstDeviceInfo[i].Index);     //下载生成的bin文件
                    }
                }

            }

            startTime_total = System.DateTime.Now;

        }



        /// <summary>
        /// Builds a udm binary from one document and returns true only once it is saved. It returns
        /// false, sometimes after a message box, when there are no documents, the shapes lie
        /// outside the area, or there is nothing to mark.
        /// </summary>
        private bool processCommonMarkMode(int nMode, string binfileStr)
        {
            foreach (frmCadDoc doc in m_DocList)
            {
                // Every document has its index reset, not only the one being marked.
                doc.ReBackIndex();
            }

            if (m_DocList.Count == 0)
            {
                return false;
            }

            // Example: with 5 devices and 2 documents, positions 0 to 4 get documents 0, 1, 0, 1,
            // 0.
            int index = deviceIndex % m_DocList.Count;
            frmCadDoc Doc_Mark = m_DocList[index];

            Console.WriteLine("当前文档 " + index);


            if (!Doc_Mark.MarkInValidArea())
            {
                System.Windows.Forms.MessageBox.Show(EvdeVioResource._7);//"图形超出范围，无法执行标刻操作！"
                return false;
            }
            if (Doc_Mark.GetMarkEntityCount() == 0)
            {
                System.Windows.Forms.MessageBox.Show(EvdeVioResource._8);//"图形为空，无法执行标刻操作！"
                return false;
            }

            // Any existing file at this path is removed before the new binary is generated.
            if (System.IO.File.Exists(binfileStr))
            {
                System.IO.File.Delete(binfileStr);

            }

            HM_DAL_UdmGenerator udmGenObj = new HM_DAL_UdmGenerator(binfileStr);

            udmGenObj.Gen_Main();


            Doc_Mark.UDMGenBin_DefaultParameter(nMode, Doc_Mark.MarkType(), ref udmGenObj);
            Doc_Mark.UnEnableFlyMark(ref udmGenObj); //清除飞行标记


            int footPos = 0;
            // In trigger mode the IO trigger is refreshed from the current touch mode, and
            // SetFoot_Card, given the trigger delay, returns a position that the code jumps back
            // to after the shape data.
            if (checkBoxX_triggerMark.Checked)
            {
                if (GlobalManager.HM_GlobalData._SystemParam.m_TouchMode == 0)
                    GlobalManager.FlyMarkData.m_nIOTrigger = 0;
                else
                    GlobalManager.FlyMarkData.m_nIOTrigger = 1;

                footPos = udmGenObj.SetFoot_Card(GlobalManager.FlyMarkData.n_TriggerDelayTime);//标记足部地址，计算跳转的地址
            }

            int nRet = 0;
            int nStep = 0;//步数

            // MarkType 0 writes plain shape data starting at step 0; any other type writes 3D
            // shape data.
            if (Doc_Mark.MarkType() == 0)//Convention Doc
            {
                nRet = Doc_Mark.writeShapeMarkData_bin(ref udmGenObj, nStep, false);
            }
            else //stl Doc
            {
                nRet = Doc_Mark.write3DShapeMarkData_bin(ref udmGenObj, false);
            }
            udmGenObj.Gen_Jump(0, 0, 0);

            if (checkBoxX_triggerMark.Checked)//跳转标记足
                udmGenObj.Gen_Jmp((uint)footPos);

            // End_Main closes the program opened by Gen_Main, and only then is the file written.
            udmGenObj.End_Main();

            udmGenObj.SaveToFile(binfileStr);
            return true;
        }


        #region "listView调整布局"
        /// <summary>
        /// 刷新Doc列表，更新显示内容
        /// </summary>

        
        private void refreshListView()
        {
            if (m_DocList == null || m_DocList.Count < 0)
            { return; }
            listViewEx1.Clear();

            ListViewItem item = null;
            foreach (frmCadDoc doc in m_DocList)
            {
                item = new ListViewItem();

                listViewEx1.BeginUpdate();
                item.Text = doc.Doc_Name;
                listViewEx1.Items.Add(item);
                listViewEx1.EndUpdate();
            }

            if (listViewEx1.Items.Count > 0)
            {
                listViewEx1.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Runs on every status tick and restores the device row last highlighted by progress
        /// messages, as long as nShowIPIndex is still within range.
        /// </summary>
        private void refreshListView_IP()
        {
            listViewEx_IP.Clear();
            if (m_lstDeviceInfo == null || m_lstDeviceInfo.Count < 0)
            { return; }

            DeviceInfo deviceInfo = null;
            for (int i = 0; i < m_lstDeviceInfo.Count; i++)
            {
                deviceInfo = new DeviceInfo();
                deviceInfo = m_lstDeviceInfo[i];

                ListViewItem item = new ListViewItem();

                listViewEx_IP.BeginUpdate();
                item.Text = deviceInfo.DeviceName;
                listViewEx_IP.Items.Add(item);
                listViewEx_IP.EndUpdate();

            }
            if (listViewEx_IP.Items.Count > 0 && nShowIPIndex < listViewEx_IP.Items.Count)
            {
                listViewEx_IP.Items[nShowIPIndex].Selected = true;
            }
        }


        /// <summary>
        /// Moves the selected document up one place, which changes which device receives it. The
        /// loop starts at 1, so the first document cannot move. Selection is restored by name after
        /// the rebuild.
        /// </summary>
        private void button_up_Click(object sender, EventArgs e)
        {
            if (m_DocList == null || m_DocList.Count < 0)
            { return; }

            string name = "";

            foreach (ListViewItem item in listViewEx1.SelectedItems)
            {
                name = item.Text;
                for (int i = 1; i < m_DocList.Count; i++)
                {
                    if (m_DocList[i].Doc_Name == item.Text)
                    {
                        frmCadDoc doc = m_DocList[i];
                        m_DocList.RemoveAt(i);
                        m_DocList.Insert(i - 1, doc);
                        break;
                    }
                }
            }
            listViewEx1.Clear();

            refreshListView();

            setListViewItem(name);

        }

        /// <summary>
        /// Moves the selected document down one place; the loop stops before the last document, so
        /// the last one cannot move.
        /// </summary>
        private void button_down_Click(object sender, EventArgs e)
        {
            if (m_DocList == null || m_DocList.Count < 0)
            { return; }
            string name = "";

            foreach (ListViewItem item in listViewEx1.SelectedItems)
            {
                name = item.Text;
                for (int i = 0; i < m_DocList.Count - 1; i++)
                {
                    if (m_DocList[i].Doc_Name == item.Text)
                    {
                        frmCadDoc doc = m_DocList[i];
                        m_DocList.RemoveAt(i);
                        m_DocList.Insert(i + 1, doc);
                        break;
                    }
                }
            }
            listViewEx1.Clear();

            refreshListView();

            setListViewItem(name);


        }


        /// <summary>
        /// Removes the first document with the selected name from this form's list only.
        /// </summary>
        private void button_reMove_Click(object sender, EventArgs e)
        {
            if (m_DocList == null || m_DocList.Count < 0)
            { return; }
            foreach (ListViewItem item in listViewEx1.SelectedItems)
            {
                for (int i = 0; i < m_DocList.Count; i++)
                {
                    if (m_DocList[i].Doc_Name == item.Text)
                    {
                        m_DocList.RemoveAt(i);
                        break;
                    }
                }
            }

            listViewEx1.Clear();

            refreshListView();
        }

        /// <summary>
        /// 设置listView当前选项
        /// </summary>
        /// <param name="name"></param>
        private void setListViewItem(string name)
        {
            foreach (ListViewItem item in listViewEx1.Items)
            {
                if (name == item.Text)
                {
                    item.Selected = true;
                }
            }
        }

        /// <summary>
        /// Makes the clicked document the one shown by _processDebugHaltMsg. With duplicate names,
        /// the last match wins.
        /// </summary>
        private void listViewEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_DocList == null || m_DocList.Count < 0)
            { return; }

            foreach (ListViewItem item in listViewEx1.SelectedItems)
            {
                for (int i = 0; i < m_DocList.Count; i++)
                {
                    if (m_DocList[i].Doc_Name == item.Text)
                    {
                        deviceIndex = i;
                    }
                }
            }
        }

        #endregion
        
        /// <summary>
        /// Status polling runs every 100 ms, and all devices are connected before the first tick.
        /// </summary>
        private void MulCardMark_Load(object sender, EventArgs e)
        {
            timer_Status.Enabled = true;
            timer_Status.Interval = 100;

            DeviceListConnect();
        }

        DevComponents.DotNetBar.PanelEx panel_jumpNum;
        DevComponents.DotNetBar.Controls.ListViewEx listViewEx1;

        DevComponents.DotNetBar.ButtonX button_up;
        DevComponents.DotNetBar.ButtonX button_down;

        DevComponents.DotNetBar.ButtonX button_Stop;
        private DevComponents.DotNetBar.ButtonX button_Mark;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_triggerMark;
        private System.Windows.Forms.Timer timer_ExeProcess;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_HitNum;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_MarkTime;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_RedRight_Preview;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Hit;
        private DevComponents.DotNetBar.ButtonX button_reMove;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_RecycleMark;
        private DevComponents.DotNetBar.PanelEx panelEx_IP;
        private DevComponents.DotNetBar.Controls.ListViewEx listViewEx_IP;


        private frmMain doc;
        private frmCadDoc CurrectMarkDoc;

        private DateTime startTime_total;
        private DateTime endTime_total;

        /// <summary>
        /// Raised on every status tick with the current device list.
        /// </summary>
        public event GlobalManager.updateDeviceList m_updateDeviceListEvent;
        List<DeviceInfo> m_lstDeviceInfo = new List<DeviceInfo>();
        private int m_workMode = 1;//标刻模式（0-调试；1-常规标刻模式；2-红光预览模式；3-当前机器红色红光预览模式；）

        int totalMarkCount = 0;
        /// <summary>
        /// The document position used by processCommonMarkMode and _processDebugHaltMsg, set by
        /// StartMark's loop and by list clicks.
        /// </summary>
        int deviceIndex = 0;

        long startTime = 0;
        long endTime = 0;
        private System.Windows.Forms.Timer timer_Status;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_TotalTime;
        private DevComponents.DotNetBar.LabelX labelX1;
        HM_CSComm.clsDeviceManager m_clsDeviceManager = null;

        List<frmCadDoc> m_DocList = new List<frmCadDoc>();

        bool bStopFlag = false;//标记是否是停止打标
        /// <summary>
        /// Indexes of devices that have begun executing and have not yet halted; polling runs while
        /// this set is non-empty.
        /// </summary>
        HashSet<int> m_runningDevices = new HashSet<int>();
        /// <summary>
        /// The device row last reported by a progress message, restored after each rebuild of the
        /// device list.
        /// </summary>
        private int nShowIPIndex = 0;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Each tick notifies listeners, rebuilds the device list, and calls connect on every
        /// device again.
        /// </summary>
        private void timer_Status_Tick(object sender, EventArgs e)
        {
            UpdateDeviceListEventArgs updateDeviceListEventArgs = new UpdateDeviceListEventArgs(m_lstDeviceInfo); //自定义的传递参数的类
            m_updateDeviceListEvent(this, updateDeviceListEventArgs); //事件触发

            refreshListView_IP();

            DeviceListConnect();

        }

        /// <summary>
        /// After the loop, the active device is the last one in the list.
        /// </summary>
        private void DeviceListConnect()
        {
            for (int i = 0; i < m_lstDeviceInfo.Count; i++)
            {
                int ipIndex = m_lstDeviceInfo[i].Index;
                m_clsDeviceManager.HM_Connect(ipIndex);
                m_clsDeviceManager.SetActiveDeviceIndex(ipIndex);
            }
        }

        /// <summary>
        /// Disposes the designer container, and with it both timers created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout, where resources supply the text and positions. checkBoxX_Hit starts
        /// checked, which matches the initial m_workMode of 1, and the Mark button also answers F5.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MulCardMark));
            this.panel_jumpNum = new DevComponents.DotNetBar.PanelEx();
            this.button_reMove = new DevComponents.DotNetBar.ButtonX();
            this.button_up = new DevComponents.DotNetBar.ButtonX();
            this.listViewEx1 = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.button_down = new DevComponents.DotNetBar.ButtonX();
            this.button_Stop = new DevComponents.DotNetBar.ButtonX();
            this.button_Mark = new DevComponents.DotNetBar.ButtonX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.checkBoxX_triggerMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.timer_ExeProcess = new System.Windows.Forms.Timer(this.components);
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_HitNum = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.textBox_MarkTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxX_RedRight_Preview = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Hit = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_RecycleMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelEx_IP = new DevComponents.DotNetBar.PanelEx();
            this.listViewEx_IP = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.timer_Status = new System.Windows.Forms.Timer(this.components);
            this.textBoxX_TotalTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.panel_jumpNum.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.panelEx_IP.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_jumpNum
            // 
            resources.ApplyResources(this.panel_jumpNum, "panel_jumpNum");
            this.panel_jumpNum.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel_jumpNum.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel_jumpNum.Controls.Add(this.button_reMove);
            this.panel_jumpNum.Controls.Add(this.button_up);
            this.panel_jumpNum.Controls.Add(this.listViewEx1);
            this.panel_jumpNum.Controls.Add(this.button_down);
            this.panel_jumpNum.Name = "panel_jumpNum";
            this.panel_jumpNum.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel_jumpNum.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel_jumpNum.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panel_jumpNum.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel_jumpNum.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel_jumpNum.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel_jumpNum.Style.GradientAngle = 90;
            // 
            // button_reMove
            // 
            resources.ApplyResources(this.button_reMove, "button_reMove");
            this.button_reMove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_reMove.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_reMove.Name = "button_reMove";
            this.button_reMove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_reMove.Click += new System.EventHandler(this.button_reMove_Click);
            // 
            // button_up
            // 
            resources.ApplyResources(this.button_up, "button_up");
            this.button_up.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_up.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_up.Name = "button_up";
            this.button_up.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_up.Click += new System.EventHandler(this.button_up_Click);
            // 
            // listViewEx1
            // 
            resources.ApplyResources(this.listViewEx1, "listViewEx1");
            this.listViewEx1.Border.Class = "ListViewBorder";
            this.listViewEx1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewEx1.HideSelection = false;
            this.listViewEx1.MultiSelect = false;
            this.listViewEx1.Name = "listViewEx1";
            this.listViewEx1.TileSize = new System.Drawing.Size(128, 20);
            this.listViewEx1.UseCompatibleStateImageBehavior = false;
            this.listViewEx1.View = System.Windows.Forms.View.Tile;
            this.listViewEx1.SelectedIndexChanged += new System.EventHandler(this.listViewEx1_SelectedIndexChanged);
            // 
            // button_down
            // 
            resources.ApplyResources(this.button_down, "button_down");
            this.button_down.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_down.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_down.Name = "button_down";
            this.button_down.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_down.Click += new System.EventHandler(this.button_down_Click);
            // 
            // button_Stop
            // 
            resources.ApplyResources(this.button_Stop, "button_Stop");
            this.button_Stop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Stop.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // button_Mark
            // 
            resources.ApplyResources(this.button_Mark, "button_Mark");
            this.button_Mark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Mark.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_Mark.Name = "button_Mark";
            this.button_Mark.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.button_Mark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Mark.Click += new System.EventHandler(this.button_Mark_Click);
            // 
            // progressBarX1
            // 
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.Name = "progressBarX1";
            // 
            // checkBoxX_triggerMark
            // 
            resources.ApplyResources(this.checkBoxX_triggerMark, "checkBoxX_triggerMark");
            this.checkBoxX_triggerMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_triggerMark.Name = "checkBoxX_triggerMark";
            this.checkBoxX_triggerMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // timer_ExeProcess
            // 
            this.timer_ExeProcess.Tick += new System.EventHandler(this.timer_ExeProcess_Tick);
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Name = "labelX3";
            // 
            // textBoxX_HitNum
            // 
            resources.ApplyResources(this.textBoxX_HitNum, "textBoxX_HitNum");
            this.textBoxX_HitNum.Border.Class = "TextBoxBorder";
            this.textBoxX_HitNum.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_HitNum.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_HitNum.ButtonCustom.DisplayPosition")));
            this.textBoxX_HitNum.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_HitNum.ButtonCustom.Image")));
            this.textBoxX_HitNum.ButtonCustom.Text = resources.GetString("textBoxX_HitNum.ButtonCustom.Text");
            this.textBoxX_HitNum.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_HitNum.ButtonCustom2.DisplayPosition")));
            this.textBoxX_HitNum.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_HitNum.ButtonCustom2.Image")));
            this.textBoxX_HitNum.ButtonCustom2.Text = resources.GetString("textBoxX_HitNum.ButtonCustom2.Text");
            this.textBoxX_HitNum.Name = "textBoxX_HitNum";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // textBox_MarkTime
            // 
            resources.ApplyResources(this.textBox_MarkTime, "textBox_MarkTime");
            this.textBox_MarkTime.Border.Class = "TextBoxBorder";
            this.textBox_MarkTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBox_MarkTime.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBox_MarkTime.ButtonCustom.DisplayPosition")));
            this.textBox_MarkTime.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBox_MarkTime.ButtonCustom.Image")));
            this.textBox_MarkTime.ButtonCustom.Text = resources.GetString("textBox_MarkTime.ButtonCustom.Text");
            this.textBox_MarkTime.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBox_MarkTime.ButtonCustom2.DisplayPosition")));
            this.textBox_MarkTime.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBox_MarkTime.ButtonCustom2.Image")));
            this.textBox_MarkTime.ButtonCustom2.Text = resources.GetString("textBox_MarkTime.ButtonCustom2.Text");
            this.textBox_MarkTime.Name = "textBox_MarkTime";
            // 
            // groupPanel2
            // 
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.checkBoxX_RedRight_Preview);
            this.groupPanel2.Controls.Add(this.checkBoxX_Hit);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxX_RedRight_Preview
            // 
            resources.ApplyResources(this.checkBoxX_RedRight_Preview, "checkBoxX_RedRight_Preview");
            this.checkBoxX_RedRight_Preview.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_RedRight_Preview.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_RedRight_Preview.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_RedRight_Preview.Name = "checkBoxX_RedRight_Preview";
            this.checkBoxX_RedRight_Preview.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_RedRight_Preview.CheckedChanged += new System.EventHandler(this.checkBoxX_RedRight_Preview_CheckedChanged);
            // 
            // checkBoxX_Hit
            // 
            resources.ApplyResources(this.checkBoxX_Hit, "checkBoxX_Hit");
            this.checkBoxX_Hit.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Hit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Hit.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_Hit.Checked = true;
            this.checkBoxX_Hit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX_Hit.CheckValue = "Y";
            this.checkBoxX_Hit.Name = "checkBoxX_Hit";
            this.checkBoxX_Hit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Hit.CheckedChanged += new System.EventHandler(this.checkBoxX_Hit_CheckedChanged);
            // 
            // checkBox_RecycleMark
            // 
            resources.ApplyResources(this.checkBox_RecycleMark, "checkBox_RecycleMark");
            this.checkBox_RecycleMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_RecycleMark.Name = "checkBox_RecycleMark";
            this.checkBox_RecycleMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelEx_IP
            // 
            resources.ApplyResources(this.panelEx_IP, "panelEx_IP");
            this.panelEx_IP.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx_IP.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx_IP.Controls.Add(this.listViewEx_IP);
            this.panelEx_IP.Name = "panelEx_IP";
            this.panelEx_IP.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx_IP.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx_IP.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx_IP.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx_IP.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx_IP.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx_IP.Style.GradientAngle = 90;
            // 
            // listViewEx_IP
            // 
            resources.ApplyResources(this.listViewEx_IP, "listViewEx_IP");
            this.listViewEx_IP.Border.Class = "ListViewBorder";
            this.listViewEx_IP.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewEx_IP.HideSelection = false;
            this.listViewEx_IP.MultiSelect = false;
            this.listViewEx_IP.Name = "listViewEx_IP";
            this.listViewEx_IP.TileSize = new System.Drawing.Size(128, 20);
            this.listViewEx_IP.UseCompatibleStateImageBehavior = false;
            this.listViewEx_IP.View = System.Windows.Forms.View.Tile;
            // 
            // timer_Status
            // 
            this.timer_Status.Tick += new System.EventHandler(this.timer_Status_Tick);
            // 
            // textBoxX_TotalTime
            // 
            resources.ApplyResources(this.textBoxX_TotalTime, "textBoxX_TotalTime");
            this.textBoxX_TotalTime.Border.Class = "TextBoxBorder";
            this.textBoxX_TotalTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_TotalTime.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_TotalTime.ButtonCustom.DisplayPosition")));
            this.textBoxX_TotalTime.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_TotalTime.ButtonCustom.Image")));
            this.textBoxX_TotalTime.ButtonCustom.Text = resources.GetString("textBoxX_TotalTime.ButtonCustom.Text");
            this.textBoxX_TotalTime.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_TotalTime.ButtonCustom2.DisplayPosition")));
            this.textBoxX_TotalTime.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_TotalTime.ButtonCustom2.Image")));
            this.textBoxX_TotalTime.ButtonCustom2.Text = resources.GetString("textBoxX_TotalTime.ButtonCustom2.Text");
            this.textBoxX_TotalTime.Name = "textBoxX_TotalTime";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // MulCardMark
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxX_TotalTime);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.panelEx_IP);
            this.Controls.Add(this.checkBox_RecycleMark);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.textBox_MarkTime);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.textBoxX_HitNum);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.checkBoxX_triggerMark);
            this.Controls.Add(this.progressBarX1);
            this.Controls.Add(this.button_Stop);
            this.Controls.Add(this.button_Mark);
            this.Controls.Add(this.panel_jumpNum);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MulCardMark";
            this.Load += new System.EventHandler(this.MulCardMark_Load);
            this.panel_jumpNum.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.panelEx_IP.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
