/*
 * Runs a marking job over an ordered list of CAD documents or previously built .bin files, one
 * entry per run, on a device reached through clsDeviceManager. A run starts from the Mark button,
 * or from timer_Foot once a device register bit is seen set. StartMark then downloads one stream:
 * either a udm.bin built from the current document by processCommonMarkMode, or a loaded file. The
 * device answers through window messages in DefWndProc. Stream end starts execution and progress
 * polling, and a halt stops polling, updates the counters and selects the next entry. markCount is
 * the shared cursor into whichever list the hsd/Bin radio pair makes active.
 */
using HM_CSComm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using LORDERIA.ObjectLibrary;
using OblaTia;

namespace JalraNex
{
    public partial class ManyDocMark : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Mode passed to UDMGenBin_DefaultParameter: 1 when the Hit radio is chosen (laser pointer
        /// off), 2 for the red-light preview radio (pointer on).
        /// </summary>
        private int m_workMode = 1;
        /// <summary>
        /// Number of halts seen by this window, shown in textBoxX_HitNum; it is never reset here.
        /// </summary>
        private int totalMarkCount = 0;
        /// <summary>
        /// Cursor into the active list; every reader takes it modulo the list count, so it may grow
        /// past the end and wrap.
        /// </summary>
        private int markCount = 0;
        /// <summary>
        /// DateTime ticks (100 ns each) at stream end; endTime is set at halt, and their difference
        /// is the displayed mark time.
        /// </summary>
        private long startTime = 0;
        private long endTime = 0;
        private clsDeviceManager m_clsDeviceManager = null;
        private List<frmCadDoc> m_DocList = new List<frmCadDoc>();
        private List<string> m_UDMList = new List<string>();
        /// <summary>
        /// Parameterless form; it starts with empty lists and no device manager.
        /// </summary>
        public ManyDocMark()
        {
            InitializeComponent();
        }
        public ManyDocMark(frmMain _doc)
        {
            InitializeComponent();
            checkBoxX_hsd.Checked = true;
            // Copies the main form's documents into this form's own list, so reordering or
            // removing here changes only this window's order.
            m_DocList = new List<frmCadDoc>(); for (int i = 0; i < _doc.GetDocmomentList().Count; i++)
            {
                m_DocList.Add(_doc.GetDocmomentList()[i]);
            }
            refreshListView();
            checkBoxX_hsd.Checked = true;
            // Starts in document mode: path box and load button off, 3D option on.
            controlEnable(false);
        }

        /// <summary>
        /// Must be called before marking or before the laser-mode radios change, because those
        /// paths call m_clsDeviceManager directly.
        /// </summary>
        public void setDevicemange(ref clsDeviceManager _clsDeviceManager)
        {
            m_clsDeviceManager = _clsDeviceManager;
        }

        /// <summary>
        /// Device notifications arrive as window messages because this.Handle is passed to the
        /// stream download; each is handled before the default processing still runs.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd:
                    _processStreamEndMsg();
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt:
                    _processDebugHaltMsg();
                    break;
                // Query replies and stream progress both carry the percentage in WParam, so they
                // share one handler.
                case HM_Common.clsEnumMessageDef.HM_MSG_QueryExecProcess:
                    OnMsg_StreamProgress(m.WParam, m.LParam);
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamProgress:
                    OnMsg_StreamProgress(m.WParam, m.LParam);
                    break;

                default:
                    break;
            }

            base.DefWndProc(ref m);
        }

        /// <summary>
        /// Second stage of a run: once the downloaded stream has ended, execution starts and
        /// timer_ExeProcess begins polling for progress; nothing happens if the device is not
        /// connected.
        /// </summary>
        private void _processStreamEndMsg()
        {
            if (HM_Common.enumResult.HM_OK != this.m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }

            this.startTime = DateTime.Now.Ticks;
            this.timer_ExeProcess.Enabled = true;
            this.m_clsDeviceManager.HM_DebugEnterExecMode();
        }

        /// <summary>
        /// Stops every document's marking, then resets the device and cancels any download in
        /// progress.
        /// </summary>
        private void _processStopMark()
        {
            foreach (frmCadDoc doc in m_DocList)
            {
                doc.stopMark();
            }
            this.m_clsDeviceManager.HM_DebugReset();
            this.m_clsDeviceManager.HM_StreamDownloadCancel();
        }

        /// <summary>
        /// Last stage of a run. It records the end time and updates the count and time, then stops
        /// polling. It also re-arms the foot timer when trigger mode is on, so the next pedal press
        /// starts the next entry.
        /// </summary>
        private void _processDebugHaltMsg()
        {
            this.endTime = DateTime.Now.Ticks;

            this.refreshScreen();

            this.timer_ExeProcess.Enabled = false;
            this.progressBarX1.Value = 0;
            this.button_Mark.Enabled = true;
            if (checkBoxX_triggerMark.Checked)
            {
                timer_Foot.Enabled = true;
            }
            // Example: with 3 entries and markCount 3 after marking entry 2, index 3 % 3 = 0 is
            // selected. The selection event then sets markCount back to 0, so the cursor wraps.
            int _index = markCount % (listViewEx1.Items.Count);
            listViewEx1.Items[_index].Selected = true;
        }

        /// <summary>
        /// Example: a difference of 754,300,000 ticks gives fSec 75.43, so iMin 1, iSec 15 and
        /// about 430 ms, shown as "1:15:430" with no zero padding.
        /// </summary>
        private void refreshScreen()
        {
            {
                this.totalMarkCount++;
                this.textBoxX_HitNum.Text = this.totalMarkCount.ToString();

                {
                    float fSec = 0.0f;
                    int iMin = 0;
                    int iSec = 0;
                    int iNSec = 0;
                    // 获取当前时间戳数量                   
                    fSec = (this.endTime - this.startTime) / 10000000.0f;// 单位换算为 秒
                    iMin = (int)(fSec / 60.0f);//得到 分钟
                    iSec = (int)(fSec - (iMin * 60));
                    iNSec = (int)((fSec - (int)(fSec)) * 1000); //得到 毫秒

                    // 以分显示

                    this.textBox_MarkTime.Text = iMin.ToString() + ":" + iSec.ToString() + ":" + iNSec.ToString();
                }
            }
        }

        /// <summary>
        /// Starts a DDR UDM stream download of the given file to the device, with notifications
        /// sent to this window; returns 0 when the call returns 0, otherwise -1.
        /// </summary>
        public int DownLoadUdmAndRun(string binFileNameStr)
        {
            int iResult = -1;

            int nRet = 0;
            nRet = this.m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, 0u);
            if (0 != nRet)
            {
                iResult = -1;
            }
            else
            {
                iResult = 0;
            }

            return iResult;
        }

        /// <summary>
        /// The raw WParam value becomes the bar value, so it is expected within the bar's range.
        /// </summary>
        private void OnMsg_StreamProgress(IntPtr wParam, IntPtr lParam)
        {
            this.progressBarX1.Value = (int)wParam;
        }

        /// <summary>
        /// Each tick asks the device for execution progress, which comes back as
        /// HM_MSG_QueryExecProcess.
        /// </summary>
        private void timer_ExeProcess_Tick(object sender, EventArgs e)
        {
            this.m_clsDeviceManager.HM_QueryExecProcess();
        }

        /// <summary>
        /// Radio pair with the preview box: the handler runs on each checked-state change.
        /// </summary>
        private void checkBoxX_Hit_CheckedChanged(object sender, EventArgs e)
        {
            m_workMode = 1;
            this.m_clsDeviceManager.HM_LaserPointerEnable(false);
        }
        private void checkBoxX_RedRight_Preview_CheckedChanged(object sender, EventArgs e)
        {
            m_workMode = 2;
            this.m_clsDeviceManager.HM_LaserPointerEnable(true);
        }

        /// <summary>
        /// Entry point of a run: an empty list does nothing; with trigger mode on, marking waits
        /// for timer_Foot, otherwise it starts at once.
        /// </summary>
        private void button_Mark_Click(object sender, EventArgs e)
        {
            if (listViewEx1.Items.Count == 0) return;
            this.button_Mark.Enabled = false;
            //清除加工完成标志
            m_clsDeviceManager.HM_RegWrite_AsInt(534840916u, 0, 4);
            if (checkBoxX_triggerMark.Checked)
            {
                timer_Foot.Enabled = true;
            }
            else
            {
                StartMark();
            }
        }

        /// <summary>
        /// Aborts the device job and both timers, then lets the user mark again.
        /// </summary>
        private void button_Stop_Click(object sender, EventArgs e)
        {
            _processStopMark();
            timer_Foot.Enabled = false;
            timer_ExeProcess.Enabled = false;
            button_Mark.Enabled = true;
        }

        /// <summary>
        /// First stage of a run: only when connected does it download the current entry and advance
        /// markCount. In document mode the current document is compiled into udm.bin in the
        /// application folder and sent only if compiling succeeded. In file mode the chosen file is
        /// sent as is.
        /// </summary>
        private void StartMark()
        {
            if (HM_Common.enumResult.HM_OK == this.m_clsDeviceManager._CheckConnectionState())
            {
                //清除加工完成标志
                m_clsDeviceManager.HM_RegWrite_AsInt(534840916u, 0, 4);

                this.button_Mark.Enabled = false;
                if (checkBoxX_hsd.Checked)
                {
                    string binFileNameStr = AppDomain.CurrentDomain.BaseDirectory + "udm" + ".bin";

                    bool success = processCommonMarkMode(m_workMode, binFileNameStr);
                    if (success)
                        DownLoadUdmAndRun(binFileNameStr);
                }
                else
                {
                    // In file mode the list holds names only, as returned by SafeFileNames; the
                    // files are sent from the folder they were loaded from, in the path box.
                    int _index = markCount % m_UDMList.Count;
                    DownLoadUdmAndRun(textBoxX_Path.Text + m_UDMList[_index]);
                }
                markCount++;
            }

        }

        /// <summary>
        /// Compiles the document at markCount % count into a UDM binary at binfileStr. It returns
        /// false after a message if that document lies outside the valid area or has nothing to
        /// mark. Any old file is deleted first, so a failed run cannot resend stale data.
        /// </summary>
        private bool processCommonMarkMode(int nMode, string binfileStr)
        {
            foreach (frmCadDoc doc in m_DocList)
            {
                // Every document's ReBackIndex is called before one is chosen.
                doc.ReBackIndex();
            }
            //当前使用的文档
            int _index = markCount % m_DocList.Count;
            frmCadDoc lastDoc = m_DocList[_index];
            Console.WriteLine("当前文档 "+ _index.ToString());
            if (lastDoc.MarkInValidArea() == false)
            {
                MessageBox.Show(EvdeVioResource._7);
                return false;
            }

            if (lastDoc.GetMarkEntityCount() == 0)
            {
                MessageBox.Show(EvdeVioResource._8);
                return false;
            }

            if (System.IO.File.Exists(binfileStr))
            {
                System.IO.File.Delete(binfileStr);
            }

            // Generation order is fixed: Gen_Main opens the program, parameters and shape data
            // follow, and End_Main closes it before SaveToFile writes it out.
            LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator dal_UdmBinGenerator = new LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator(binfileStr);
            dal_UdmBinGenerator.Gen_Main();
            lastDoc.UDMGenBin_DefaultParameter(nMode, lastDoc.MarkType(), ref dal_UdmBinGenerator);
            lastDoc.UnEnableFlyMark(ref dal_UdmBinGenerator);
            int iCount = 0, nCircleCount = 0;

            // The 3D checkbox chooses between the 2D and 3D shape writers; it can only be changed
            // in document mode.
            if (!checkBoxX_3D.Checked)
            {
                iCount = lastDoc.writeShapeMarkData_bin(ref dal_UdmBinGenerator, nCircleCount, false);
            }
            else
            {
                iCount = lastDoc.write3DShapeMarkData_bin(ref dal_UdmBinGenerator, true);
            }


            // After the shapes, a jump to (0, 0, 0) and the configured output-pin value from the
            // system parameters are appended.
            dal_UdmBinGenerator.Gen_Jump(0, 0, 0);
            dal_UdmBinGenerator.Gen_OutPutPinValue_Card(1, (uint)GlobalManager.HM_GlobalData._SystemParam.m_OutSignalStand);
            dal_UdmBinGenerator.End_Main();
            dal_UdmBinGenerator.SaveToFile(binfileStr);
            return true;
        }

        /// <summary>
        /// 脚踏事件
        /// </summary>
        private void timer_Foot_Tick(object sender, EventArgs e)
        {
            // Polls the register every 50 ms; a failed read (non-zero return) is ignored and
            // polling continues.
            uint uiValue = 0;
            int iRet = m_clsDeviceManager.HM_RegRead_AsUInt(2086797320u, 6, ref uiValue);
            if (iRet == 0)
            {
                // When bit 0x2 of the value is set, polling stops and one mark starts.
                // _processDebugHaltMsg turns polling back on when trigger mode is still checked.
                if ((uiValue & 0x00000002) == 0x00000002)
                {
                    timer_Foot.Enabled = false;
                    StartMark();
                }
            }
        }
        /// <summary>
        /// Rebuilds the list view from whichever list the mode radios make active; when that list
        /// is empty it leaves the view cleared and returns before selecting anything.
        /// </summary>
        private void refreshListView()
        {
            listViewEx1.Clear();
            if (!isCanProcess()) return;
            if (checkBoxX_hsd.Checked)
            {
                foreach (frmCadDoc doc in m_DocList)
                {
                    ListViewItem item = new ListViewItem();

                    listViewEx1.BeginUpdate();
                    item.Text = doc.Doc_Name;
                    listViewEx1.Items.Add(item);
                    listViewEx1.EndUpdate();
                }
            }
            else
            {
                for (int i = 0; i < m_UDMList.Count; i++)
                {
                    ListViewItem item = new ListViewItem();
                    listViewEx1.BeginUpdate();
                    item.Text = m_UDMList[i];
                    listViewEx1.Items.Add(item);
                    listViewEx1.EndUpdate();
                }
            }
            // Selecting the first item fires SelectedIndexChanged, which moves markCount to 0.
            listViewEx1.Items[0].Selected = true;
        }
        /// <summary>
        /// Moves the selected entry one place earlier by matching its text. The loop starts at 1,
        /// so the first entry cannot move, and only the first entry with that name is moved.
        /// </summary>
        private void button_up_Click(object sender, EventArgs e)
        {
            if (!isCanProcess()) return;
            string name = "";
            foreach (ListViewItem item in listViewEx1.SelectedItems)
            {
                name = item.Text;
                if (checkBoxX_hsd.Checked)
                {
                    for (int i = 1; i < m_DocList.Count; i++)
                    {
                        if (m_DocList[i].Doc_Name == item.Text)
                        {
                            frmCadDoc temp = m_DocList[i];
                            m_DocList.RemoveAt(i);
                            m_DocList.Insert(i - 1, temp);
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 1; i < m_UDMList.Count; i++)
                    {
                        if (m_UDMList[i] == item.Text)
                        {
                            string temp = m_UDMList[i];
                            m_UDMList.RemoveAt(i);
                            m_UDMList.Insert(i - 1, temp);
                            break;
                        }
                    }
                }

            }
            listViewEx1.Clear();
            refreshListView();
            // The rebuild selects item 0, so the moved entry is selected again by name, which also
            // sets markCount to its new index.
            setListViewItem(name);
        }

        /// <summary>
        /// Mirror of button_up_Click: the loop stops before the last entry, so it cannot move
        /// further down.
        /// </summary>
        private void button_down_Click(object sender, EventArgs e)
        {
            if (!isCanProcess()) return;
            string name = "";
            foreach (ListViewItem item in listViewEx1.SelectedItems)
            {
                name = item.Text;
                if (checkBoxX_hsd.Checked)
                {
                    for (int i = 0; i < m_DocList.Count - 1; i++)
                    {
                        if (m_DocList[i].Doc_Name == item.Text)
                        {
                            frmCadDoc temp = m_DocList[i];
                            m_DocList.RemoveAt(i);
                            m_DocList.Insert(i + 1, temp);
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < m_UDMList.Count - 1; i++)
                    {
                        if (m_UDMList[i] == item.Text)
                        {
                            string temp = m_UDMList[i];
                            m_UDMList.RemoveAt(i);
                            m_UDMList.Insert(i + 1, temp);
                            break;
                        }
                    }
                }
            }
            listViewEx1.Clear();
            refreshListView();
            setListViewItem(name);

        }

        /// <summary>
        /// Removes, for each selected item, the first entry of the active list whose name matches.
        /// </summary>
        private void button_reMove_Click(object sender, EventArgs e)
        {
            if (!isCanProcess()) return;
            {
                foreach (ListViewItem item in listViewEx1.SelectedItems)
                {
                    if (checkBoxX_hsd.Checked)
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
                    else
                    {
                        for (int i = 0; i < m_UDMList.Count; i++)
                        {
                            if (m_UDMList[i] == item.Text)
                            {
                                m_UDMList.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }
            }
            listViewEx1.Clear();
            refreshListView();
        }
        /// <summary>
        /// Selects every item whose text equals name.
        /// </summary>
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
        /// Keeps markCount on the selected entry, so the next run marks what the user selected.
        /// With duplicate names the last match wins, since the loop does not break.
        /// </summary>
        private void listViewEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewEx1.SelectedItems)
            {
                if (checkBoxX_hsd.Checked)
                {
                    for (int i = 0; i < m_DocList.Count; i++)
                    {
                        if (m_DocList[i].Doc_Name == item.Text)
                        {
                            markCount = i;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < m_UDMList.Count; i++)
                    {
                        if (m_UDMList[i] == item.Text)
                        {
                            markCount = i;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// True only when the list for the current mode exists and has at least one entry.
        /// </summary>
        private bool isCanProcess()
        {
            if (checkBoxX_hsd.Checked)
            {
                if (m_DocList == null || m_DocList.Count <= 0)
                {
                    return false;
                }
                return true;
            }
            else
            {
                if (m_UDMList == null || m_UDMList.Count <= 0)
                {
                    return false;
                }
                return true;
            }
        }

        private void buttonX_LoadFile_Click(object sender, EventArgs e)
        {
            LoadUDMFile();
        }
        /// <summary>
        /// Replaces the file list with the .bin files picked in the dialog. Only names are kept, as
        /// SafeFileNames gives them, and their common folder (taken from the first file, with a
        /// trailing backslash) goes into the path box; StartMark joins the two.
        /// </summary>
        private void LoadUDMFile()
        {
            try
            {
                OpenFileDialog Load_MulUDM = new OpenFileDialog();
                Load_MulUDM.Multiselect = true;
                Load_MulUDM.DefaultExt = ".bin";
                Load_MulUDM.Title = "Load UMD File";
                Load_MulUDM.Filter = "frame files (*.bin)|*.bin";
                if (Load_MulUDM.ShowDialog() == DialogResult.OK)
                {
                    string path = System.IO.Path.GetDirectoryName(Load_MulUDM.FileNames[0]) + "\\";
                    this.textBoxX_Path.Text = path;
                    listViewEx1.Items.Clear();
                    m_UDMList.Clear();
                    for (int i = 0; i < Load_MulUDM.SafeFileNames.Count<string>(); i++)
                    {
                        m_UDMList.Add(Load_MulUDM.SafeFileNames[i]);
                        listViewEx1.Items.Add(Load_MulUDM.SafeFileNames[i]);
                    }
                    // Selecting item 0 fires SelectedIndexChanged, which sets markCount to 0 when
                    // file mode is active.
                    if (listViewEx1.Items.Count > 0)
                        listViewEx1.Items[0].Selected = true;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("Exception:" + err.ToString(), "Load error:");
            }
        }

        /// <summary>
        /// Radio pair with checkBoxX_Bin: only the box becoming checked does the switch, so each
        /// change is handled once.
        /// </summary>
        private void checkBoxX_hsd_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_hsd.Checked)
            {
                controlEnable(false);
                refreshListView();
                markCount = 0;
            }

        }


        private void checkBoxX_Bin_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Bin.Checked)
            {
                controlEnable(true);
                refreshListView();
                // The cursor restarts at the first entry of the newly active list.
                markCount = 0;
            }
        }
        /// <summary>
        /// True for file mode: the path box and load button are usable, and the 3D option, used
        /// only when compiling documents, is turned off.
        /// </summary>
        private void controlEnable(bool bEnable)
        {
            this.textBoxX_Path.Enabled = bEnable;
            this.buttonX_LoadFile.Enabled = bEnable;
            this.checkBoxX_3D.Enabled = !bEnable;
        }
    }
}
