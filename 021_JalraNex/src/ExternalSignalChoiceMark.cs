/*
 * Lets an operator choose which mark job runs: either one of the open CAD documents, turned into
 * udm.bin at run time, or one of a set of loaded .bin files. A job can be started by the Mark
 * button or by polled card inputs. In trigger mode, button_Mark_Click arms timer_Foot. Each tick
 * reads the input word, maps its selection bits to a list index (index-as-bits, or bindings read
 * from ioInfo.txt), selects that entry and calls StartMark. StartMark then builds or picks the
 * .bin file, and DownLoadUdmAndRun starts a download addressed to this window. The device answers
 * with window messages handled in DefWndProc: download end starts execution and progress polling,
 * and halt records time and count, pulses output 0 and re-arms trigger polling. timer_IO runs
 * separately for the safe-door interlock, the stop input and the input lights. setDevicemange must
 * be called before the timers or the Load handler run, because all of them use m_clsDeviceManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Threading;
using System.Linq;

using HM_CSComm;
namespace JalraNex
{
    public partial class ExternalSignalChoiceMark : Office2007Form
    {
        #region 参数声明
        /// <summary>
        /// Loaded from the icon folder by the main constructor; DisplayLight shows greenStatue for
        /// a set input bit and redStatue for a clear one.
        /// </summary>
        Bitmap greenStatue;
        Bitmap redStatue;
        List<String> IOList = new List<string>();
        /// <summary>
        /// File names without their .bin extension, in list-view order while bin mode is active;
        /// StartMark rebuilds a full path as textBoxX_Path.Text + name + ".bin".
        /// </summary>
        List<String> udmList = new List<string>();
        /// <summary>
        /// Value 1 turns on the safe-door interlock in timer_IO, button_Mark_Click and the Load
        /// handler; any other value leaves the door unchecked.
        /// </summary>
        private int m_SafeDoor = 0;
        /// <summary>
        /// Each line of this file is a list item name, a tab, then the bit string bound to it.
        /// </summary>
        String ioInfoPath= AppDomain.CurrentDomain.BaseDirectory + "ioInfo.txt";  
        /// <summary>
        /// One binding: ioInfo is the bit string as typed and padded to at least four characters;
        /// markFileInfo is the list item text it selects.
        /// </summary>
        public struct BindStruct
        { 
            public String ioInfo;
            public String markFileInfo;
        }

        /// <summary>
        /// Only bindings whose names are in the current list go here, and getSelectDoc searches
        /// only these; lines for other names go to noUseInfoList so that saveIOinfo writes them
        /// back instead of dropping them.
        /// </summary>
        List<BindStruct> bindInfoList = new List<BindStruct>();
        List<BindStruct> noUseInfoList = new List<BindStruct>();

        /// <summary>
        /// 1 is normal marking with the laser pointer off, and 2 is preview with it on; StartMark
        /// re-applies the pointer state from this value, and it is also passed to UDM generation.
        /// </summary>
        private int m_workMode = 1;
        public int SetSafeDoorStatue
        {
            set { m_SafeDoor = value; }
            get { return m_SafeDoor; }
        }
        /// <summary>
        /// totalMarkCount grows on every halt message and is shown as the hit count; markCount
        /// grows only on manual starts in document mode and picks the next document round-robin.
        /// </summary>
        private int totalMarkCount = 0;
        private int markCount = 0;

        /// <summary>
        /// Ids of the messages the device posts to this form's handle, which DownLoadUdmAndRun
        /// passes in; DefWndProc also treats WM_STREAMDOWNMSG - 1 as a progress message.
        /// </summary>
        private const int WM_STREAMDOWNMSG = 0x177C;
        private const int WM_EXECPROCEND = 0x1794;
        private const int WM_EXEDEBUGHALT = 0x1793;
        private const int Msg_StreamProgress = 0x1795;//(Stream Progress Message,WParam:Progress(0~100),LParam:None) 
        /// <summary>
        /// DateTime ticks of 100 ns; startTime is taken when the download ends and endTime when the
        /// halt message arrives.
        /// </summary>
        private long startTime = 0; 
        private long endTime = 0;

        /// <summary>
        /// Stays null until setDevicemange is called.
        /// </summary>
        clsDeviceManager m_clsDeviceManager = null;
        /// <summary>
        /// The main form's documents are copied into this list, so reordering or removing entries
        /// here does not change the main form's list object.
        /// </summary>
        List<frmCadDoc> m_DocList = new List<frmCadDoc>();

        /// <summary>
        /// Builds the controls only; no images, documents or bindings are loaded, and timer_IO
        /// stays off.
        /// </summary>
        public ExternalSignalChoiceMark()
        {
            InitializeComponent(); 
        }

        public ExternalSignalChoiceMark(frmMain _doc)
        {
            InitializeComponent();
            // timer_IO ticks on the UI message loop, so the device manager must be set through
            // setDevicemange before the form starts handling messages.
            timer_IO.Enabled = true;
            String appPath = AppDomain.CurrentDomain.BaseDirectory;
            String imgPath = appPath + "icon/GreenStatueLight.png";
            String imgPath2 = appPath + "icon/RedStatueLight.png";
            greenStatue = new Bitmap(imgPath);
            redStatue = new Bitmap(imgPath2);
            // All nine lights start red until timer_IO reads real inputs.
            DisplayLight(0);
             
            m_DocList = new List<frmCadDoc>();
            for (int i = 0; i < _doc.GetDocmomentList().Count; i++)
            {
                m_DocList.Add(_doc.GetDocmomentList()[i]);
            }

            // The list view is still empty here, so every file line lands in noUseInfoList;
            // refreshListView reads the file again once the names are listed.
            readIOinfo(ioInfoPath);
            refreshListView();

            checkBoxX_hsd.Checked = true;
            // Document mode needs no folder path, so the path box and load button are disabled.
            controlEnable(false);
        }
        #endregion

        /// <summary>
        /// Only stores the reference; every device call in this form goes through it.
        /// </summary>
        public void setDevicemange(ref clsDeviceManager _clsDeviceManager)
        {
            m_clsDeviceManager = _clsDeviceManager;
        }


        #region 消息处理函数
        /// <summary>
        /// Handles the device's notification messages and then always passes the message on to the
        /// base handler.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                //断电或USB连接断开时发总线将 WM_STREAMDOWNMSG 消息回传给应用软件(lParam: 传输结果 0 -成功,其他-失败; wParam: 传输的字节数)
                case WM_STREAMDOWNMSG:
                    this._processStreamEndMsg();
                    break;
                //暂停或停止至超时时间未点击继续按钮时,总线将 WM_EXEDEBUGHALT 消息回传给应用软件
                case WM_EXEDEBUGHALT:
                    this._processDebugHaltMsg();
                    // Holds output 0 high for the kept-signal time in milliseconds (default 100,
                    // whole numbers, minimum 0); Thread.Sleep blocks the UI thread for that whole
                    // time.
                    m_clsDeviceManager.HM_SetCardOutPutOn(0);
                    Thread.Sleep( (int)numericTextBox_SingalKeep.TextBoxValue);
                    m_clsDeviceManager.HM_SetCardOutPutOff(0);
                    break;
                //进度消息处理
                case Msg_StreamProgress:
                    this.OnMsg_StreamProgress(m.WParam, m.LParam);
                    break;
                //进度消息处理
                case WM_STREAMDOWNMSG - 1:
                    this.OnMsg_StreamProgress(m.WParam, m.LParam);
                    break;
                //执行程序结束后总线将 WM_EXECPROCEND 消息回传给应用程序
                case WM_EXECPROCEND:
                    // The end-of-program message is received but causes no action.
                    break;
            }
            base.DefWndProc(ref m);
        }


        /// <summary>
        /// 流文件下载结束消息处理
        /// </summary> 
        private void _processStreamEndMsg()
        {
            // If the connection is not OK, nothing follows: execution is not entered and the Mark
            // button stays as StartMark left it.
            if (HM_Common.enumResult.HM_OK != this.m_clsDeviceManager._CheckConnectionState())
            {
                
            }
            else
            {
                // The start time is taken before execution begins, so the shown duration covers
                // execution up to the halt message.
                startTime = DateTime.Now.Ticks;  
                // The timer keeps its default interval and asks for execution progress on each
                // tick until halt or stop turns it off.
                this.timer_ExeProcess.Enabled = true;
                this.m_clsDeviceManager.HM_DebugEnterExecMode();
            }
        }

        /// <summary>
        /// Resets the device and cancels any download; it is called by Stop, by an open safe door
        /// and by input 0x100.
        /// </summary>
        private void _processStopMark()
        {
            this.m_clsDeviceManager.HM_DebugReset();
            this.m_clsDeviceManager.HM_StreamDownloadCancel();
            this.progressBarX1.Value = 0;
        }

        /// <summary>
        /// 暂停或停止至超时时间未点击继续按钮时,总线将 WM_EXEDEBUGHALT 消息回传给应用软件
        /// </summary>
        private void _processDebugHaltMsg()
        {
            // endTime must be set before refreshScreen, which computes the duration from it.
            endTime = DateTime.Now.Ticks;
            refreshScreen();
            this.timer_ExeProcess.Enabled = false;
            this.progressBarX1.Value = 0;
            // In manual mode the Mark button comes back; in trigger mode it stays disabled and
            // polling resumes for the next signal.
            if (!checkBoxX_triggerMark.Checked)
            {
                button_Mark.Enabled = true;
            }
            if (checkBoxX_triggerMark.Checked)
            {
                timer_Foot.Enabled = true; 
            }
            else
            {
                // markCount has already been increased by StartMark, so this selects the next
                // document; with 3 documents and markCount 4 it selects index 1. With no documents
                // the value is -1 and nothing is selected.
                int nValue = m_DocList.Count > 0 ? markCount % m_DocList.Count : -1;
                if (nValue >= 0 && nValue < listViewEx1.Items.Count)
                {
                    listViewEx1.Items[nValue].Selected = true;
                }
            }
            
        }

        private void refreshScreen()
        {
            totalMarkCount++;
            this.textBoxX_HitNum.Text = totalMarkCount.ToString();
            // Ticks divided by 10,000,000 give seconds. For example, 905,000,000 ticks is 90.5 s,
            // shown as "1:30:500". Fields are not zero-padded, so 65.007 s shows as "1:5:7".
            float time = ((endTime - startTime) / 10000000F);
            int minute = (int)(time / 60);
            int second = (int)(time - minute*60);
            int millionSecond = (int)(((time - (int)time))*1000);
            textBox_MarkTime.Text = minute.ToString() + ":" + second.ToString() + ":" + millionSecond.ToString();

        }
        /// <summary>
        /// 下载UDM并运行
        /// </summary>
        /// <returns></returns>
        public int DownLoadUdmAndRun(string binFileNameStr)
        {
            // Returns 0 if the download was started and -1 if the start call failed; completion
            // arrives later as WM_STREAMDOWNMSG, which then starts execution.
            int iRet = -1;
            int nRes = 0;
            //UDM普通升级模式
            uint nBeginAddr = 0; //从UDM首地址开始下载 //hardware 
            uint dwReserved = 0; //保留(置0)
            nRes = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, (int)nBeginAddr, this.Handle, dwReserved);

            if (nRes != 0)
            {
                iRet = -1;
            }
            else
            {
                iRet = 0;
            }
            return iRet;
        }
        /// <summary>
        /// 更新UDM执行进度
        /// </summary>
        /// <param name="wParam">Progress(0~100)</param>
        /// <param name="lParam">SubLoopPath(UDM路径),SubLoopPath[0]为'\0'则不是子菜单UDM程序</param>
        private void OnMsg_StreamProgress(IntPtr wParam, IntPtr lParam)
        {         
            // wParam holds a percentage from 0 to 100 and is written straight into the progress
            // bar.
            this.progressBarX1.Value = (int)wParam;
        }
        #endregion

        #region 定时器回调函数

        private void timer_ExeProcess_Tick(object sender, EventArgs e)
        {
            this.m_clsDeviceManager.HM_QueryExecProcess();
        }
        #endregion

        private void checkBoxX_Hit_CheckedChanged(object sender, EventArgs e)
        {
            // Sets normal marking and turns the pointer off at once; StartMark turns it off again
            // before each run.
            m_workMode = 1;
            m_clsDeviceManager.HM_LaserPointerEnable(false);
        }

        private void checkBoxX_RedRight_Preview_CheckedChanged(object sender, EventArgs e)
        {
            // Sets preview mode and turns the pointer on at once; StartMark turns it on again
            // before each run.
            m_workMode = 2;
            m_clsDeviceManager.HM_LaserPointerEnable(true);
        }

        private void button_Mark_Click(object sender, EventArgs e)
        {
            // With the interlock on, a click while the door is not reported closed does nothing,
            // and the button stays enabled.
            if (m_SafeDoor == 1)
            {
                if (!bSafeDoorClose)
                {
                    return;
                }
            }
            button_Mark.Enabled = false;
            // Writes 0 to the same device register that StartMark and the Load handler write
            // before a run.
            uint Addr = 0x1FE10654;//地址
            byte offset = 0x00;
            m_clsDeviceManager.HM_RegWrite_AsInt(Addr, offset, 4);

            // In trigger mode the click only arms input polling; the job starts when timer_Foot
            // sees the start bit.
            if (checkBoxX_triggerMark.Checked)
            {
                timer_Foot.Enabled = true;
            }
            else
            {
                StartMark(); 
            }
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            // Stops the device first, then both timers, so no further polling or progress query
            // follows the stop.
            _processStopMark();
            timer_Foot.Enabled = false;
            timer_ExeProcess.Enabled = false;
            button_Mark.Enabled = true;
        }

        private void StartMark()
        {
            // If the device is not connected, nothing is started and button states are left
            // unchanged.
            if (m_clsDeviceManager._CheckConnectionState() == HM_Common.enumResult.HM_OK)
            {
                if (m_workMode == 1)
                {
                    m_clsDeviceManager.HM_LaserPointerEnable(false);
                }
                else
                {
                    m_clsDeviceManager.HM_LaserPointerEnable(true);
                }

                uint Addr = 0x1FE10654;//地址
                byte offset = 0x00;
                m_clsDeviceManager.HM_RegWrite_AsInt(Addr, offset, 4);
                button_Mark.Enabled = false;
                //当前文档加工UDM程序
                String strBinFile = "";
                // Document mode regenerates udm.bin in the program folder for every run, and
                // downloads it only if generation succeeded.
                if (checkBoxX_hsd.Checked)
                {
                    strBinFile = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
                    bool bReValue = processCommonMarkMode(m_workMode, strBinFile);
                    if (bReValue)
                    {
                        DownLoadUdmAndRun(strBinFile);
                        // Trigger mode picks its document from the inputs, so only manual starts
                        // advance the round-robin counter.
                        if (!checkBoxX_triggerMark.Checked)
                        {
                            this.markCount++;
                        }
                    }

                }
                else
                {
                    // Bin mode uses udmSelectIndex, which only timer_Foot sets; a manual start
                    // here reuses the last triggered index (0 at first), not the list selection.
                    String filePath = textBoxX_Path.Text + udmList[udmSelectIndex] + ".bin";
                    DownLoadUdmAndRun(filePath);
                }
            }
        }
        private bool processCommonMarkMode(int nMode, String binfileStr)
        {
            foreach (frmCadDoc wlmDoc in m_DocList)
            {
                // Every document's index is reset before one of them is written out.
                wlmDoc.ReBackIndex();
            }

            // Round-robin choice; for example, markCount 5 with 2 documents gives index 1. Trigger
            // mode replaces it with the index decoded from the inputs.
            int nValue = markCount % m_DocList.Count;
            if (checkBoxX_triggerMark.Checked)
            {
                nValue = this.selectDoc_IO;
                listViewEx1.Items[nValue].Selected = true; 
            }
            frmCadDoc wlmdoc = m_DocList[nValue];
            Console.WriteLine("当前文档 " + nValue.ToString());
            // A document that fails either check produces a message box and no file, so StartMark
            // downloads nothing.
            if (!wlmdoc.MarkInValidArea())
            {
                 
                MessageBox.Show( EvdeVioResource._7);
                return false;
            }
            if (wlmdoc.GetMarkEntityCount() == 0)
            {  
                MessageBox.Show( EvdeVioResource._8);
                return false;
            }

            // The old udm.bin is deleted before a generator is created on the same path.
            if (File.Exists(binfileStr))
            {
                File.Delete(binfileStr);
            }
            // The generator calls follow this order: open the main program, apply default
            // parameters for the mode and mark type, disable fly marking, write 2D or 3D shape
            // data, jump back to 0,0,0, close the main program, then save.
            LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator m_udmGen = new LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator(binfileStr);
            m_udmGen.Gen_Main();
            wlmdoc.UDMGenBin_DefaultParameter(nMode, wlmdoc.MarkType(), ref m_udmGen);
            // Disable fly mark 
            wlmdoc.UnEnableFlyMark( ref m_udmGen);
            int nCount = 0;
            int nPid = 0; 
            // The 3D checkbox chooses which writer serialises the shapes.
            if (!checkBoxX_3DModel.Checked)
            {
                nCount = wlmdoc.writeShapeMarkData_bin( ref m_udmGen, nPid, false);   
            }
            else
            {
                nCount = wlmdoc.write3DShapeMarkData_bin(ref m_udmGen, true);   
            }
            
            m_udmGen.Gen_Jump(0, 0, 0);
            m_udmGen.End_Main();
            m_udmGen.SaveToFile(binfileStr); 
            return true;
            
        }

        private void timer_Foot_Tick(object sender, EventArgs e)
        {
            // timer_Foot polls this every 50 ms while armed; bit 0 is the start signal and bits 1
            // to 4 choose the entry.
            int cardInput = m_clsDeviceManager.HM_GetCardInPutStatus();
            // Convert.ToString with base 2 has no leading zeros, so only the last five characters
            // (bits 0 to 4) are kept; for example, input 0x123 gives "100100011", and its last
            // five characters give 3.
            string str =  Convert.ToString(cardInput, 2);
            int ilength = str.Length;
            string reStr = "";
            if (ilength >= 5)
            { 
                reStr = str.Substring(ilength - 5, 5);
            }
            else
            {
                reStr = str;
            }
            int nData = Convert.ToInt32(reStr, 2);


            // The last character is bit 0; input 0 gives "0", so no start is seen.
            char isLaserOpen = str[ilength - 1];
            if (isLaserOpen == '1') {


                if (checkBoxX_UseDefaultIO.Checked)
                {
                    // Index-as-bits mapping: input 23 ("10111") has bit 0 set and gives 23 >> 1 =
                    // 11, so entry 11 is chosen.
                    this.selectDoc_IO = (nData >> 1);
                }
                else
                {
                    // Bindings mapping: the four selection bits are matched against the stored bit
                    // strings, so 11 finds a binding whose value is 1011 in binary.
                    this.selectDoc_IO = getSelectDoc(nData >> 1);
                }

                // No matching binding ends trigger mode: polling stops and the Mark button
                // returns.
                if (this.selectDoc_IO < 0)
                {
                    timer_Foot.Enabled = false;
                    button_Mark.Enabled = true;
                    return;
                }
                // The index must exist in the list of the active mode; otherwise trigger mode ends
                // with a warning.
                if (!(checkBoxX_hsd.Checked && selectDoc_IO < m_DocList.Count) && !(checkBoxX_Bin.Checked && selectDoc_IO < udmList.Count))
                {
                    timer_Foot.Enabled = false;
                    button_Mark.Enabled = true;
                    MessageBox.Show(EvdeVioResource._104);
                    return;
                }
                // Bin mode reads udmSelectIndex. Polling stops before the run and is re-armed by
                // the halt message or by input 0x100.
                udmSelectIndex = selectDoc_IO;
                listViewEx1.Items[selectDoc_IO].Selected = true;
                timer_Foot.Enabled = false;
                StartMark(); 
            }

        }

        /// <summary>
        /// Parses each stored bit string as binary and takes the first binding with the same value.
        /// It then returns the list position of that binding's name, or -1 if either lookup fails.
        /// The match is numeric, so "11" and "0011" both match input 3.
        /// </summary>
        private int getSelectDoc(int nIO)
        {
            int filePosition = -1;
            for (int i = 0; i < bindInfoList.Count; i++)
            {
                int nSerachValue = Convert.ToInt32(bindInfoList[i].ioInfo, 2);
                if (nSerachValue == nIO)
                {
                    for (int j = 0; j < listViewEx1.Items.Count; j++)
                    {
                        if (bindInfoList[i].markFileInfo.Equals(listViewEx1.Items[j].Text))
                        {
                            filePosition = j;
                            break;
                        }
                    }
                    break;
                }
            }
            return filePosition;
        }
        //IO指示灯
        private void DisplayLight(ushort Value)
        {
            if ((Value & 0x1) != 0)
            {
                this.pictureBox0.Image = greenStatue;
            }
            else
            {
                this.pictureBox0.Image = redStatue;
            }

            if ((Value & 0x2) != 0)
            {
                this.pictureBox1.Image = greenStatue;
            }
            else
            {
                this.pictureBox1.Image = redStatue;
            }
            if ((Value & 0x4) != 0)
            {
                this.pictureBox2.Image = greenStatue;
            }
            else
            {
                this.pictureBox2.Image = redStatue;
            }

            if ((Value & 0x8) != 0)
            {
                this.pictureBox3.Image = greenStatue;
            }
            else
            {
                this.pictureBox3.Image = redStatue;
            }
            if ((Value & 0x10) != 0)
            {
                this.pictureBox4.Image = greenStatue;
            }
            else
            {
                this.pictureBox4.Image = redStatue;
            }
            if ((Value & 0x20) != 0)
            {
                this.pictureBox5.Image = greenStatue;
            }
            else
            {
                this.pictureBox5.Image = redStatue;
            }
            if ((Value & 0x40) != 0)
            {
                this.pictureBox6.Image = greenStatue;
            }
            else
            {
                this.pictureBox6.Image = redStatue;
            }
            if ((Value & 0x80) != 0)
            {
                this.pictureBox7.Image = greenStatue;
            }
            else
            {
                this.pictureBox7.Image = redStatue;
            }
            if ((Value & 0x100) != 0)
            {
                this.pictureBox8.Image = greenStatue;
            }
            else
            {
                this.pictureBox8.Image = redStatue;
            }


        }

        /// <summary>
        /// 刷新文件列表
        /// </summary>
        private void refreshListView()
        {
            // Rebuilds the list from the active source. In bindings mode it then reads ioInfo.txt
            // again, so bindings are split against the new names.
            listViewEx1.Clear();
            if (checkBoxX_hsd.Checked)
            {
                if (m_DocList == null || m_DocList.Count <= 0)
                {
                    return;
                }
                listViewEx1.Clear();
                foreach (frmCadDoc doc in m_DocList)
                {
                    ListViewItem itemAdd = new ListViewItem();
                    this.listViewEx1.BeginUpdate();
                    itemAdd.Text = doc.Doc_Name;
                    this.listViewEx1.Items.Add(itemAdd);
                    this.listViewEx1.EndUpdate();
                }
            }
            else
            {
                if (checkBoxX_Bin.Checked)
                {
                    if (udmList == null || udmList.Count == 0)
                    {
                        return;
                    }

                    for (int i = 0; i < udmList.Count; i++)
                    {
                        listViewEx1.Items.Add(udmList[i]);
                    }

                }
            }

            // Selecting the first entry raises SelectedIndexChanged, which shows that entry's bit
            // string.
            listViewEx1.Items[0].Selected = true;
            if (!checkBoxX_UseDefaultIO.Checked)
            {
                readIOinfo(ioInfoPath);
            }
        }

        /// <summary>
        /// 向上选择文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_up_Click(object sender, EventArgs e)
        {
            // Moves the selected entry one place earlier in its backing list; the loop starts at
            // 1, so the first entry stays put. Matching is by name, so with duplicate names the
            // first match after position 0 moves.
            String item = "";
            if (checkBoxX_hsd.Checked)
            {
                if (m_DocList == null || m_DocList.Count <= 0)
                {
                    return;
                }
                foreach (ListViewItem itemInListView in listViewEx1.SelectedItems)
                {
                    item = itemInListView.Text;
                    for (int i = 1; i < m_DocList.Count; i++)
                    {
                        if (m_DocList[i].Doc_Name == itemInListView.Text)
                        {
                            frmCadDoc temp = m_DocList[i];
                            m_DocList.RemoveAt(i);
                            m_DocList.Insert(i - 1, temp);
                            break;
                        }
                    }
                }
            }
            else
            {
                if (udmList == null || udmList.Count == 0)
                {
                    return;
                }
                foreach (ListViewItem itemInListView in listViewEx1.SelectedItems)
                {
                    item = itemInListView.Text;
                    for (int i = 1; i < udmList.Count; i++)
                    {
                        if (udmList[i] == itemInListView.Text)
                        {
                            String temp = udmList[i];
                            udmList.RemoveAt(i);
                            udmList.Insert(i-1,temp);
                            break;
                        }
                    }
                }
            }

            listViewEx1.Clear();
            refreshListView();
            // Rebuilding selects item 0, so the moved entry is then selected again by name.
            setListViewItem(item); 
            return;
        }
        /// <summary>
        /// 向下选择文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_down_Click(object sender, EventArgs e)
        {

            // Moves the selected entry one place later; the loop stops before the last index, so
            // the last entry stays put.
            String item = "";
            if (checkBoxX_hsd.Checked)
            {
                if (m_DocList == null || m_DocList.Count <= 0)
                {
                    return;
                }
                foreach (ListViewItem itemInListView in listViewEx1.SelectedItems)
                {
                    item = itemInListView.Text;
                    for (int i = 0; i < m_DocList.Count - 1; i++)
                    {
                        if (m_DocList[i].Doc_Name == itemInListView.Text)
                        {
                            frmCadDoc temp = m_DocList[i];
                            m_DocList.RemoveAt(i);
                            m_DocList.Insert(i + 1, temp);
                            break;
                        }
                    }
                }
            }
            else
            {
                if (udmList == null || udmList.Count == 0)
                {
                    return;
                }
                foreach (ListViewItem itemInListView in listViewEx1.SelectedItems)
                {
                    item = itemInListView.Text;
                    for (int i = 0; i < udmList.Count - 1; i++)
                    {
                        if (udmList[i] == itemInListView.Text)
                        {
                            String temp = udmList[i];
                            udmList.RemoveAt(i);
                            udmList.Insert(i + 1, temp);
                            break;
                        }
                    }
                }
            }

            listViewEx1.Clear();
            refreshListView();
            setListViewItem(item); 
            return;
        }

        /// <summary>
        /// Removes the first entry whose name matches the selection. Removing a document here only
        /// drops it from this form's list.
        /// </summary>
        private void button_reMove_Click(object sender, EventArgs e)
        {
            if (checkBoxX_hsd.Checked)
            {
                if (m_DocList == null || m_DocList.Count <= 0)
                {
                    return;
                }
                foreach (ListViewItem itemInListView in listViewEx1.SelectedItems)
                {
                    for (int i = 0; i < m_DocList.Count; i++)
                    {
                        if (m_DocList[i].Doc_Name == itemInListView.Text)
                        {
                            m_DocList.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            else
            {
                if (udmList == null || udmList.Count == 0)
                {
                    return;
                }
                foreach (ListViewItem itemInListView in listViewEx1.SelectedItems)
                {
                    for (int i = 0; i < udmList.Count; i++)
                    {
                        if (udmList[i] == itemInListView.Text)
                        {
                            udmList.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            // After the rebuild the first entry is selected, not the neighbour of the removed one.
            listViewEx1.Clear();
            refreshListView();
        }

        private void setListViewItem(String name)
        {
            // Every item whose text equals name is selected, not only the first.
            foreach (ListViewItem item in listViewEx1.Items)
            {
                if (name == item.Text)
                {
                    item.Selected = true;
                }
            }
        }

        private void listViewEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when a selection is cleared; an empty active list skips the IO
            // refresh.
            if (checkBoxX_hsd.Checked)
            {
                if (m_DocList == null || m_DocList.Count <= 0)
                {
                    return;
                }
            }
            else
            {
                if (udmList == null || udmList.Count == 0)
                {
                    return;
                }
            }
            RefreshInfo_IO();
        }


        /// <summary>
        /// Shows the bit string for the selected entry: its computed default or its stored binding.
        /// </summary>
        private void RefreshInfo_IO()
        {
            if (checkBoxX_UseDefaultIO.Checked)
            {
                // If the name is not found, index 0 is shown.
                int respIndex = 0 ; 
                foreach (ListViewItem itemInListView in listViewEx1.SelectedItems)
                {
                    if (checkBoxX_hsd.Checked)
                    {
                        for (int i = 0; i < m_DocList.Count; i++)
                        {
                            if (m_DocList[i].Doc_Name == itemInListView.Text)
                            {
                                respIndex = i; 
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < udmList.Count; i++)
                        {
                            if (udmList[i] == itemInListView.Text)
                            {
                                respIndex = i;
                                break;
                            }
                        }
                    }
                    // Index 5 gives "101", which is padded to "0101"; an index of 16 or more gives
                    // five or more digits.
                    String str = Convert.ToString(respIndex, 2);
                    String outStr = str;
                    if (str.Length < 4)
                    {
                        for (int i = 0; i < (4 - str.Length); i++)
                        {
                            outStr = "0" + outStr;
                        } 
                    }
                    textBoxX_IOInfo.Text = outStr;
                }
            }
            else
            {
                 foreach (ListViewItem itemInListView in listViewEx1.SelectedItems)
                {
                    bool bRet = false;
                    for (int i = 0; i < bindInfoList.Count; i++)
                    {
                        if (itemInListView.Text.Equals(bindInfoList[i].markFileInfo))
                        { 
                            textBoxX_IOInfo.Text = bindInfoList[i].ioInfo.ToString(); 
                            bRet = true; 
                            break;
                        }
                    }

                    // An entry without a binding shows an empty box.
                    if (!bRet )  
                    {  
                        textBoxX_IOInfo.Text = "";
                    }
                    
                } 

            }
            



        }

        private void timer_IO_Tick(object sender, EventArgs e)
        {
            // Runs every 10 ms from construction. The raw input word drives the interlock, the
            // stop input and the lights.
            int cardInput = m_clsDeviceManager.HM_GetCardInPutStatus();
            if (m_SafeDoor == 1)
            {
                // With the interlock on, a set bit 0x20 counts as door closed. The Mark button is
                // re-enabled only on the change from open to closed, so it is not forced on during
                // a run.
                if ((cardInput & 0x20) != 0)
                {
                    textBoxX_AlarmInfo.ForeColor = Color.Green;
                    textBoxX_AlarmInfo.Text = EvdeVioResource._106;
                    if (!bSafeDoorClose)
                    {
                        button_Mark.Enabled = true;
                    }
                    bSafeDoorClose = true;

                }
                else
                {
                    // Door open: stop the device, both timers and the Mark button on every tick
                    // until the bit returns.
                    _processStopMark();
                    this.timer_Foot.Enabled = false;
                    this.timer_ExeProcess.Enabled = false; 
                    button_Mark.Enabled = false;
                    bSafeDoorClose = false;
                    textBoxX_AlarmInfo.ForeColor = Color.Red;
                    textBoxX_AlarmInfo.Text = EvdeVioResource._105;
                }
            }

            // Input 0x100 stops the running job whatever the interlock setting. In trigger mode,
            // polling is re-armed for the next signal unless the interlock reports the door open.
            if ((cardInput & 0x100) != 0)
            {
                _processStopMark();
                this.timer_ExeProcess.Enabled = false; 
                if (checkBoxX_triggerMark.Checked && (m_SafeDoor != 1 || bSafeDoorClose))
                {
                    timer_Foot.Enabled = true; 
                }
            }

            // The input word is cut to 16 bits; DisplayLight shows only the low nine.
            DisplayLight((ushort)cardInput);
        }


        /// <summary>
        /// 启动函数检测安全门状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExternalSignalChoiceMark_Load(object sender, EventArgs e)
        {

            // bSafeDoorClose starts false, so with the interlock on, loading returns before
            // arming; the Mark button then waits for timer_IO to see the door closed.
            if (m_SafeDoor == 1)
            {
                if (!bSafeDoorClose)
                {
                    return;
                }
            } 
            button_Mark.Enabled = false;
            uint Addr = 0x1FE10654;//地址
            byte offset = 0x00;
            m_clsDeviceManager.HM_RegWrite_AsInt(Addr, offset, 4);
            // Input polling is armed at load whether or not trigger marking is checked.
            timer_Foot.Enabled = true;

            // Switches to index-as-bits mapping; its CheckedChanged handler disables manual
            // binding and refreshes the shown bits.
            checkBoxX_UseDefaultIO.Checked = true;
        }

        private void buttonX_LoadFile_Click(object sender, EventArgs e)
        {

            // New names come first; readIOinfo then sorts bindings against them, and the first
            // entry is selected.
            LoadUDMFile();
            readIOinfo( ioInfoPath);
            if (listViewEx1.Items.Count > 0)
            {
                listViewEx1.Items[0].Selected = true;
            }
        }
        private void LoadUDMFile()
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();

                ofd.Multiselect = true;
                ofd.DefaultExt = ".bin";
                ofd.Title = "Load UMD File";
                ofd.Filter = "frame files (*.bin)|*.bin";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // The folder of the first chosen file, with a trailing backslash; all files
                    // from one dialog share it.
                    String file = Path.GetDirectoryName(ofd.FileNames[0]) + "\\";
                    textBoxX_Path.Text = file;
                    listViewEx1.Items.Clear();
                    // A new selection replaces the whole bin list; it is not appended.
                    udmList.Clear();
                    for(int i =0;i<ofd.SafeFileNames.Count();i++)
                    { 
                        // Drops the last four characters, the ".bin" extension: "part01.bin"
                        // becomes "part01".
                        string addText = ofd.SafeFileNames[i].Substring(0, ofd.SafeFileNames[i].Length - 4);

                        udmList.Add(addText);
                        listViewEx1.Items.Add(addText); 
                    }
                    
                     
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception:" + ex.ToString(), "Load error:");
            }
        }

        /// <summary>
        /// Rewrites the whole file: unused lines first, then current bindings, one name-tab-bits
        /// line each, so line order can change on every save.
        /// </summary>
        private void saveIOinfo(String path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            FileStream fs = new FileStream(path, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);

            for (int i = 0; i < noUseInfoList.Count; i++)
            {
                sw.WriteLine(noUseInfoList[i].markFileInfo + "\t" + noUseInfoList[i].ioInfo ); 
            }

            for(int i=0;i<bindInfoList.Count;i++)
            {
                sw.WriteLine(bindInfoList[i].markFileInfo + "\t" + bindInfoList[i].ioInfo ); 
            }

            
            sw.Flush();
            fs.Flush();
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// 读取ioInfo.txt文件（每行：文件名\t4位二进制IO）。
        /// 名称在当前列表中的记录放入 bindInfoList，其余放入 noUseInfoList，之后重新保存文件。
        /// </summary>
        /// <param name="path"></param>
        private void readIOinfo(String path)
        {
            // Both lists are replaced even when the file is missing, so earlier bindings are
            // discarded.
            bindInfoList = new List<BindStruct>();
            noUseInfoList = new List<BindStruct>();

            if (!File.Exists(path))
            {
                return;
            }
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
            StreamReader sr = new StreamReader(fs);
            BindStruct job = new BindStruct();
            while (!sr.EndOfStream)
            {
                job = new BindStruct();
                string str = sr.ReadLine();
                string[] strLine = str.Split('\t');
                job.markFileInfo = strLine[0];
                job.ioInfo = strLine[1];
                bool bRet = false;
             
                for (int i = 0; i < listViewEx1.Items.Count; i++)
                {
                    // Names are classified against the list view's items at the time of the call,
                    // so calling this before the list is filled puts every line in noUseInfoList.
                    if (strLine[0].Equals(listViewEx1.Items[i].Text))
                    {
                        bRet = true;
                        break;
                    }
                }

                if (bRet)
                {
                    bindInfoList.Add(job);
                }
                else
                {
                   noUseInfoList.Add(job);
                }
                
            } 
            fs.Flush();
            sr.Close();
            fs.Close();

            // The file is rewritten right after reading, in saveIOinfo's order.
            saveIOinfo( ioInfoPath);
        }

        /// <summary>
        /// udmSelectIndex and selectDoc_IO are written by timer_Foot; bSafeDoorClose is written
        /// only by timer_IO, and only while the interlock is on.
        /// </summary>
        private int udmSelectIndex = 0;
        private int selectDoc_IO = 0;
        private bool bSafeDoorClose = false;
        private void ExternalSignalChoiceMark_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Outputs 0 and 1 are both turned off when the form closes.
            m_clsDeviceManager.HM_SetCardOutPutOff(0);
            m_clsDeviceManager.HM_SetCardOutPutOff(1); 
        }

        private void checkBoxX_hsd_CheckedChanged(object sender, EventArgs e)
        {
            // Only the checked event acts, so a radio switch rebuilds the list once and not again
            // for the unchecked box.
            if (checkBoxX_hsd.Checked)
            {
                controlEnable(false);
                refreshListView();
            }
        }

        private void checkBoxX_Bin_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Bin.Checked)
            {
                controlEnable(true);
                refreshListView();
            }
        }
        private void controlEnable(bool bEnable)
        {
            // The folder path and load button are used only in bin mode.
            textBoxX_Path.Enabled = bEnable;
            buttonX_LoadFile.Enabled = bEnable;
        }

        private void buttonX_IOBind_Click(object sender, EventArgs e)
        {
            if (listViewEx1.SelectedItems.Count == 0)
            {
                return;
            }
            // Binds the first selected entry; MultiSelect is off, so that is the only one.
            string markStr = listViewEx1.SelectedItems[0].Text;
            int ioLength = 4;//二进制长  
            string str = textBoxX_IOInfo.Text.Trim();
            int strlength = str.Length;
            //不足4位缺0
            if (strlength < ioLength)
            {
                string zeroPadding = "";
                for (int i = 0; i < ioLength - strlength; i++)
                {
                    zeroPadding += "0";
                }
                textBoxX_IOInfo.Text = zeroPadding + str;
            }
            //判断该IO是否存在
            BindStruct job = new BindStruct();
            job.ioInfo = textBoxX_IOInfo.Text.Trim();
            job.markFileInfo = markStr;
            // The entry's old binding is removed first, so each name keeps at most one binding.
            int positionMark = ismarkFileExist(markStr.Trim());
            if (positionMark >= 0)
            {
                bindInfoList.RemoveAt(positionMark);
            }
            int positionIO = isIOExist(textBoxX_IOInfo.Text.Trim());
            // If another entry already uses these bits, OK replaces that binding in place with
            // this one; Cancel leaves the current entry unbound, because its old binding is
            // already gone.
            if (positionIO >= 0)
            { 
                if (MessageBox.Show("绑定", "IO信息已存在", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    bindInfoList.RemoveAt(positionIO);
                    bindInfoList.Insert(positionIO, job);
                }
            }
            else
            {
                bindInfoList.Add(job);
            }

            //保存参数
            saveIOinfo( ioInfoPath);

        }

        /// <summary>
        /// Returns the first index with exactly this name, or -1.
        /// </summary>
        private int ismarkFileExist(String strName)
        {
            int nPosition = -1;
            for (int i = 0; i < bindInfoList.Count; i++)
            {
                if (bindInfoList[i].markFileInfo.Equals(strName))
                {
                    nPosition = i;
                    break;
                }
            }
            return nPosition;
        }
        /// <summary>
        /// Compares the bit strings as text, unlike the numeric match in getSelectDoc; padding to
        /// four characters keeps the two consistent.
        /// </summary>
        private int isIOExist(String ioStr)
        {
            int nPosition = -1;
            for (int i = 0; i < bindInfoList.Count; i++)
            {
                if (bindInfoList[i].ioInfo.Equals(ioStr))
                {
                    nPosition = i;
                    break;
                }
            }
            return nPosition;
        }
 
        private void buttonX_ClearAllBind_Click(object sender, EventArgs e)
        {
            clearAllBind();
        }

        private void clearAllBind()
        {
            // Unused lines are cleared too, so the saved file becomes empty.
            bindInfoList.Clear();
            noUseInfoList.Clear();
            textBoxX_IOInfo.Text = ""; 
            saveIOinfo( ioInfoPath);
        }

        private void textBoxX_IOInfo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Below four characters only '0' and '1' are accepted. Backspace passes at any
            // length, and every other key is swallowed. Pasted text does not go through this
            // handler.
            if ((this.textBoxX_IOInfo.Text.Length >= 4) || !Char.IsNumber(e.KeyChar))    //判断是否是数字
            {
                if (e.KeyChar == (char)8)   //判断是否是删除键
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            else
            {
                if ((e.KeyChar == '0') || (e.KeyChar == '1'))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;//不接受键入的字符
                }
            }
        
        }

        private void checkBoxX_UseDefaultIO_CheckedChanged(object sender, EventArgs e)
        {
            // Index-as-bits mapping needs no stored bindings, so the bind button and bits box are
            // disabled.
            if (checkBoxX_UseDefaultIO.Checked)
            {
                setIOControlEnable(false);
            }
            else
            {
                setIOControlEnable(true);
            }

            // The shown bits switch to the source that is now active.
            RefreshInfo_IO();

        }

        private void setIOControlEnable(bool bEnable)
        {
            // Both controls are used only for manual binding.
            buttonX_IOBind.Enabled = bEnable;
            textBoxX_IOInfo.Enabled = bEnable;
        }
    }
}
