/*
 * Drives multi-axis laser marking of the current document from a tool window. Opening the form
 * copies the saved platform settings from GlobalManager.FlyMarkData into the controls, and most
 * control handlers write changes straight back. A mark or red-light preview runs commonMark, then
 * StartMark, which writes the document into udm.bin and starts a download that names this window
 * as the message target. The device then reports back through DefWndProc: stream end runs
 * downLoadOver, progress replies update the bar, and halt runs markOver. When the document does
 * not fit one packet, downLoadOver starts a worker thread that builds and downloads the next
 * packet. m_nCreateMarkPackerCount, udmBuildOver and the UDM_BinSet counters are shared by all of
 * these steps, and every start, stop or finish resets them; setDevicemange and setDoc must be
 * called before any button is used.
 */
using OblaTia;
using LORDERIA.ObjectLibrary;
using HM_CSComm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Lorderia.Framework.Shapes;
namespace JalraNex
{
    public partial class MultiAxisMark : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Count of finished runs for this form instance, raised by calculateMarkInfo; nothing in
        /// the form resets it.
        /// </summary>
        private int markCount = 0;
        /// <summary>
        /// Sum of the per-run durations, shown as the total time.
        /// </summary>
        private TimeSpan markTotalTime = TimeSpan.Zero;
        /// <summary>
        /// Set in downLoadOver once the first download completes, so a run's time leaves out
        /// building and downloading the first bin.
        /// </summary>
        private DateTime starkMarkTime;
        private DateTime endMarkTime;
        /// <summary>
        /// Null until setDevicemange is called; nearly every handler dereferences it.
        /// </summary>
        HM_CSComm.clsDeviceManager m_clsDeviceManager = null;
        frmCadDoc m_CurrectMarkDoc = null;
        /// <summary>
        /// markOver schedules another run only while this flag and checkBox_Repeat are both true;
        /// stopMark and unchecking Repeat clear it.
        /// </summary>
        bool isRecycleMark = false;
        /// <summary>
        /// 1 for marking and 2 for red-light preview. It is passed to bin generation for every
        /// packet of a run.
        /// </summary>
        int m_workMode = 1;
        /// <summary>
        /// Becomes false when the document data did not fit the current packet, which tells
        /// downLoadOver to start ContinueMark for the next one.
        /// </summary>
        bool udmBuildOver = true;
        /// <summary>
        /// Zero for the first packet, which alone gets the header section. ContinueMark raises it,
        /// and it is passed to the download start.
        /// </summary>
        uint m_nCreateMarkPackerCount = 0;
        /// <summary>
        /// Worker that runs ContinueMark. stopMark and downLoadOver abort it.
        /// </summary>
        Thread thread = null;

        public MultiAxisMark()
        {
            InitializeComponent();
            // m_nIOTrigger follows the touch mode here even when triggering is off. If the stored
            // enable flag is true, setting checkBox_Trigger below raises its handler, which
            // computes the same value again.
            if (GlobalManager.HM_GlobalData._SystemParam.m_TouchMode == 0)
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 0;
            }
            else
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 1;
            }
            numeric_scaleX.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionX;
            numeric_scaleY.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionY;
            numeric_DelayCompensate.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.m_DelayCompensate;
            numeric_MmTopluse.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.m_mmToPulse;
            numeric_Region.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.SortRegion;
            numeric_FilterF.TextBoxValue = GlobalManager.FlyMarkData.FourAxis.FilteringF;
            // Setting Checked raises each checkbox's CheckedChanged handler when the value
            // changes, and that handler writes the same 0 or 1 back to the global setting.
            if(GlobalManager.FlyMarkData.FourAxis.XFeedBackEnable == 0)
            {
                checkBox_XReserve.Checked = false;
            }
            else
            {
                checkBox_XReserve.Checked = true;
            }
            if (GlobalManager.FlyMarkData.FourAxis.YFeedBackEnable == 0)
            {
                checkBox_YReserve.Checked = false;
            }
            else
            {
                checkBox_YReserve.Checked = true;
            }
            if (GlobalManager.FlyMarkData.FourAxis.XDirectionReverse == 0)
            {
                checkBox_XFanXiang.Checked = false;
            }
            else
            {
                checkBox_XFanXiang.Checked = true;
            }
            if(GlobalManager.FlyMarkData.FourAxis.YDirectionReverse == 0)
            {
                checkBox_YFanXiang.Checked = false;
            }
            else
            {
                checkBox_YFanXiang.Checked = true;
            }
            checkBox_Trigger.Checked = GlobalManager.FlyMarkData.m_bIOTriggerEnable;
            // -1 clears both sort boxes, 0 checks Sort1 and 1 checks Sort2. Any other value leaves
            // both unchecked and keeps the stored value.
            if(GlobalManager.FlyMarkData.FourAxis.SortStyle == -1)
            {
                checkBox_Sort1.Checked = false;
                checkBox_Sort2.Checked = false;
            }
            else if(GlobalManager.FlyMarkData.FourAxis.SortStyle == 0)
            {
                checkBox_Sort1.Checked = true;
            }
            else if (GlobalManager.FlyMarkData.FourAxis.SortStyle == 1)
            {
                checkBox_Sort2.Checked = true;
            }
            // Exactly one of the two radio-style boxes ends up checked, and either handler stores
            // the same SortXFirst value.
            if(GlobalManager.FlyMarkData.FourAxis.SortXFirst)
            {
                checkBox_XFirst.Checked = true;
            }
            else
            {
                checkBox_YFirst.Checked = true;
            }
            // This box's handler is empty, so its state reaches the global settings only through
            // SaveFlyMarkXML.
            checkBox_XYAxisChange.Checked = GlobalManager.FlyMarkData.FourAxis.XYAxisChange;
        }
        /// <summary>
        /// Stores the caller's manager reference; the ref parameter is only read.
        /// </summary>
        public void setDevicemange(ref clsDeviceManager _clsDeviceManager)
        {
            m_clsDeviceManager = _clsDeviceManager;
        }
        public void setDoc(frmCadDoc _doc)
        {
            m_CurrectMarkDoc = _doc;
        }
        //消息重定义
        protected override void DefWndProc(ref Message m)
        {
            // These messages arrive because DownLoadUdmAndRun passes this.Handle to the device
            // manager. Every message, handled or not, still reaches base.DefWndProc.
            switch (m.Msg)
            {
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd:
                    downLoadOver();
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt:
                    markOver();
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_QueryExecProcess:
                    OnMsg_StreamProgress(m.WParam);
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugINChange:
                    break;
                default:
                    break;
            }
            base.DefWndProc(ref m);
        }
        /// <summary>
        /// Called on the UI thread when a packet download ends. If the connection check returns
        /// non-zero, it does nothing, so no run starts and no timing begins.
        /// </summary>
        void downLoadOver()
        {
            //下载完成后需要进行的操作
            if (!(0 == m_clsDeviceManager._CheckConnectionState()))
                return;
            //--激活缓冲区的数据--
            m_clsDeviceManager.HM_DebugEnterExecMode();
            starkMarkTime = System.DateTime.Now;
            textBox_Info.Text = "下载完成";
            textBoxX_MarkStatue.BackColor = System.Drawing.Color.Lime;
            timer_ExecProcess.Enabled = true;
            button_Mark.Enabled = false;
            button_RedPreview.Enabled = false;
            // This replaces the text set a few lines above before the window can repaint.
            textBox_Info.Text = EvdeVioResource._89;
            if (m_nCreateMarkPackerCount == 0)
            {
                Console.WriteLine("下载完成,开始打标");
            }
            // More packets remain. Any worker still running from the previous packet is aborted
            // before a new one is started to build the next bin.
            if (!udmBuildOver)
            {
                if (thread != null)
                {
                    if (thread.ThreadState == System.Threading.ThreadState.Running)
                    {
                        thread.Abort();
                        thread = null;
                    }
                }
                this.Invoke(new EventHandler((a, c) =>
                {
                    Console.WriteLine("进入ContinueMark m_nCreateMarkPackerCount = " + m_nCreateMarkPackerCount.ToString());
                    thread = new Thread(new ThreadStart(ContinueMark));
                    thread.Start();
                }));
            }
        }
        /// <summary>
        /// Runs when the device reports a halt. It first polls a status register until it reads 1
        /// or about 3 seconds have passed; this loop blocks the UI thread while it polls.
        /// </summary>
        void markOver()
        {
            int ri1 = 0;
            m_clsDeviceManager.HM_RegRead_AsInt(0x1FE10840, 0, ref ri1);
            DateTime start = DateTime.Now;
            DateTime end = DateTime.Now;
            double usedTime = 0;
            while (ri1 != 1 && usedTime <= 3)
            {
                m_clsDeviceManager.HM_RegRead_AsInt(0x1FE10840, 0, ref ri1);
                end = DateTime.Now;
                usedTime = (end - start).TotalSeconds;
            }
            // Stopping the progress timer makes any late progress message reset the bar instead of
            // showing a percentage.
            timer_ExecProcess.Enabled = false;
            timer_WorkStatue.Enabled = false;
            button_Mark.Enabled = true;
            button_RedPreview.Enabled = true;
            {
                endMarkTime = System.DateTime.Now;
                progressBarX1.Value = 0;
                textBox_Info.Text = EvdeVioResource._100;
                textBoxX_MarkStatue.BackColor = System.Drawing.Color.Orange;
            }
            calculateMarkInfo();
            m_CurrectMarkDoc.ReBackIndex();
            // Packet state is cleared here, so a repeat run starts again from the first packet
            // with the header section.
            udmBuildOver = true;
            m_nCreateMarkPackerCount = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;
            // In the designer this box is hidden and unchecked, so this branch runs only when
            // something else checks it.
            if (this.checkBox_refreshView.Checked == true)
            {
                this.m_CurrectMarkDoc.Invalidate(true);
                m_CurrectMarkDoc.m_HansZoomCtrl.UnlockCurrectImage();
            }
            //显示结果与循环打标
            if (checkBox_Repeat.Checked == true && isRecycleMark == true)
            {
                // Waits the set number of milliseconds on a one-shot UI timer before the next run.
                System.Windows.Forms.Timer waitTimer = new System.Windows.Forms.Timer();
                // Timer.Interval must be positive, so a wait time of 0 becomes 1 ms. The tick
                // checks both flags again, so pressing Stop during the wait cancels the next run.
                waitTimer.Interval = Math.Max(1, (int)numeric_WaitTime.TextBoxValue);
                waitTimer.Tick += (s, ev) =>
                {
                    waitTimer.Stop();
                    waitTimer.Dispose();
                    if (checkBox_Repeat.Checked == true && isRecycleMark == true)
                    {
                        StartMark();
                    }
                };
                waitTimer.Start();
            } 
        }
        /// <summary>
        /// Adds one run and formats its time as M:S:MS and the running total as H:M:S:MS. Each part
        /// is padded to two digits, so 1 min 5 s 7 ms shows "01:05:07" and 123 ms stays "123".
        /// Hours of a single run are dropped, so a 65-minute run shows "05" minutes.
        /// </summary>
        void calculateMarkInfo()
        {
            //计算打标统计信息
            markCount++;
            textBoxX_MarkCount.Text = markCount.ToString();

            TimeSpan tp  = endMarkTime - starkMarkTime;
            string tpStr = "";
            tpStr = tpStr + tp.Minutes.ToString().PadLeft(2, '0') + ":";
            tpStr = tpStr + tp.Seconds.ToString().PadLeft(2, '0') + ":";
            tpStr = tpStr + tp.Milliseconds.ToString().PadLeft(2, '0');
            textBoxX_PerTime.Text = tpStr;
            markTotalTime = markTotalTime + tp;
            string tmTotalStr = "";
            tmTotalStr = tmTotalStr + markTotalTime.Hours.ToString().PadLeft(2, '0') + ":";
            tmTotalStr = tmTotalStr + markTotalTime.Minutes.ToString().PadLeft(2, '0') + ":";
            tmTotalStr = tmTotalStr + markTotalTime.Seconds.ToString().PadLeft(2, '0') + ":";
            tmTotalStr = tmTotalStr + markTotalTime.Milliseconds.ToString().PadLeft(2, '0');
            textBoxXTotalTime.Text = tmTotalStr;
        }
        /// <summary>
        /// Only starts the stream download. Completion comes later as HM_MSG_StreamEnd. A non-zero
        /// start result shows a message and returns -1.
        /// </summary>
        public int DownLoadUdmAndRun(string binFileNameStr)
        {
            int nResult = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, m_nCreateMarkPackerCount);
            if (nResult != 0)
            {
                System.Windows.Forms.MessageBox.Show(EvdeVioResource._9);
                return -1;
            }
            return 0;
        }
        //进度反馈
        private void OnMsg_StreamProgress(IntPtr wParam)
        {
            // A percentage of zero or less is shown as 60.
            int Percent = (int)wParam;
            if (!(Percent > 0))
                Percent = 60;
            progressBarX1.Value = Percent;
            textBox_Info.Text = "当前打标进度：" + Percent.ToString()+"%";
            // A reply that arrives after markOver or stopMark has stopped the timer clears the bar
            // instead of moving it.
            if (timer_ExecProcess.Enabled == false)
            {
                progressBarX1.Value = 0;
                textBox_Info.Text = EvdeVioResource._100;
            }
        }

        private void button_Mark_Click(object sender, EventArgs e)
        {
            // The sort region from the form is stored in the settings only here, right before
            // marking.
            GlobalManager.FlyMarkData.FourAxis.SortRegion = numeric_Region.TextBoxValue;
            m_clsDeviceManager.HM_LaserPointerEnable(false);
            m_workMode = 1;//标刻模式
            commonMark();
        }
        private void button_RedPreview_Click(object sender, EventArgs e)
        {
            m_clsDeviceManager.HM_LaserPointerEnable(true);
            m_workMode = 2;//红光模式
            commonMark();
        }
        /// <summary>
        /// Sets isRecycleMark even when no device is connected. Marking starts only when bit 0 of
        /// the alarm register is clear; otherwise the status turns red and a message box is shown.
        /// </summary>
        private void commonMark()
        {
            m_CurrectMarkDoc.ReBackIndex();
            isRecycleMark = true;
            if (m_clsDeviceManager._CheckConnectionState() == 0)
            {
                uint alarmStatus = 0;
                m_clsDeviceManager.HM_RegRead_AsUInt(0x7C600064, 6, ref alarmStatus);
                if ((alarmStatus & 0x01) != 0x01)
                {
                    StartMark();
                }
                else
                {
                    textBoxX_MarkStatue.BackColor = System.Drawing.Color.Red;
                    MessageBox.Show("振镜报警");
                }
            }
        }
        private void button_Stop_Click(object sender, EventArgs e)
        {
            stopMark();
        }

        /// <summary>
        /// Used by the Stop button and on form close. It aborts the worker, clears packet state,
        /// resets the device, cancels any download in progress, stops both timers and re-enables
        /// the buttons.
        /// </summary>
        void stopMark()
        {
            if (thread != null)
            {
                thread.Abort();
                thread = null;
            }
            m_CurrectMarkDoc.ReBackIndex();
            udmBuildOver = true;
            m_nCreateMarkPackerCount = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;
            HM_CSComm.dllComm.HM_DebugReset(m_clsDeviceManager.GetActiveDeviceIndex());
            m_clsDeviceManager.HM_StreamDownloadCancel();
            timer_ExecProcess.Enabled = false;
            timer_WorkStatue.Enabled = false;
            isRecycleMark = false;
            progressBarX1.Value = 0;
            button_Mark.Enabled = true;
            button_RedPreview.Enabled = true;
            textBox_Info.Text = EvdeVioResource._90;
            textBoxX_MarkStatue.BackColor = System.Drawing.Color.Orange;
        }
        /// <summary>
        /// Resets packet state, checks preconditions, writes run settings to device registers, then
        /// builds and downloads the first packet.
        /// </summary>
        void StartMark()
        {
            m_CurrectMarkDoc.ReBackIndex();
            udmBuildOver = true;
            m_nCreateMarkPackerCount = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;

            // The valid-area check runs only when servo linkage is off. It tests either the
            // selected shapes or all shapes, matching checkBox_Select.
            if (!checkBox_motoEnable.Checked)
            {
                if (checkBox_Select.Checked)
                {
                    if (!m_CurrectMarkDoc.MarkSelectInValidArea())
                    {
                        MessageBox.Show(EvdeVioResource._7);
                        return;
                    }
                }
                else
                {
                    if (!m_CurrectMarkDoc.MarkInValidArea())
                    {
                        MessageBox.Show(EvdeVioResource._7);
                        return;
                    }
                }
            }
            //是否回零完成
            int nRe = 0;
            // Unless platform debug mode is on, both bits of mask 0xC must be set; for example,
            // 0x4 alone fails with "平台回零未完成".
            if (!GlobalManager.HM_GlobalData.MulAxisDebugEnable)
            {
                nRe = 0;
                m_clsDeviceManager.HM_RegRead_AsInt(0x7C620008, 0, ref nRe);
                if ((nRe & 0xC) != 12)
                {
                    MessageBox.Show("平台回零未完成");
                    return;
                }
            }
            m_clsDeviceManager.HM_RegWrite_AsString(0x1FE10874, 6, "500.0");
            //带入XY调换设置
            if (checkBox_XYAxisChange.Checked)
            {
                m_clsDeviceManager.HM_RegWrite_AsInt(0x1FE1066C, 0, 1);
            }
            else
            {
                m_clsDeviceManager.HM_RegWrite_AsInt(0x1FE1066C, 0, 0);
            }
            string binfileStr = System.AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
            processCommonMarkMode(m_workMode, binfileStr);
            // The returned status is not checked here; on failure DownLoadUdmAndRun has already
            // shown a message.
            this.DownLoadUdmAndRun(binfileStr);
        }        
        /// <summary>
        /// Rebuilds the bin file from scratch. The header section is written only for the first
        /// packet, and every packet then gets a start jump, a slice of shape data, and either a
        /// closing block or a link to the next packet.
        /// </summary>
        void processCommonMarkMode(int nMode, string binfileStr)
        {
            // 生成 Bin 文件
            if (System.IO.File.Exists(binfileStr))
            {
                System.IO.File.Delete(binfileStr);
            }
            LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM = new HM_DAL_UdmGenerator(binfileStr);
            if (m_nCreateMarkPackerCount == 0)
            {
                theUDM.Gen_Main();
                m_CurrectMarkDoc.UDMGenBin_DefaultParameter(m_workMode, m_CurrectMarkDoc.MarkType(), ref theUDM);
                // The precision boxes hold micrometres and are converted to millimetres, so 2
                // becomes 0.002.
                double dScaleX = (double)numeric_scaleX.TextBoxValue / 1000;
                double dScaleY = (double)numeric_scaleY.TextBoxValue / 1000;
                m_CurrectMarkDoc.UDMGenBin_FlyMarkParameter_MulAxis(ref theUDM, dScaleX, dScaleY, (int)numeric_DelayCompensate.TextBoxValue, (int)numeric_MmTopluse.TextBoxValue, checkBox_motoEnable.Checked);
                theUDM.Gen_StartFly_IxvaRia(0);
                theUDM.Gen_Irmove(0x1FE10000, 0x80);
                theUDM.Gen_Immove(0, 1872);//Y轴方向
                theUDM.Gen_Immove(1, 1916);//X轴方向
                // Bit 0 holds the X reverse flag and bit 1 the Y reverse flag. For example, X=1
                // and Y=1 give 3, and X=0 and Y=1 give 2.
                uint fanxiang = (uint)(GlobalManager.FlyMarkData.FourAxis.XDirectionReverse + (GlobalManager.FlyMarkData.FourAxis.YDirectionReverse << 1));
                theUDM.Gen_Immove(fanxiang, 1840);
                theUDM.Gen_Immovefp32(GlobalManager.FlyMarkData.FourAxis.FilteringF, 2172);
            }
            //加工起始位置
            firstJumpPosition(ref theUDM);

            // A result of -1 means data remains after this packet. In that case writeNextAddr
            // links packet count+1 and udmBuildOver goes false, so downLoadOver continues with
            // ContinueMark.
            int result = m_CurrectMarkDoc.writeMultiAxisDataBin(ref theUDM, checkBox_Select.Checked);
            if (result != -1)//data end
            {
                theUDM.Gen_Irmove(0x1FE10000, 0x80);
                theUDM.Gen_Immove(1, 2348);
                theUDM.Gen_Immove(0, 1916);
                theUDM.Gen_Jump(0.0f, 0.0f, 0.0f);
                theUDM.End_Main();
                udmBuildOver = true;
            }
            else
            {
                m_CurrectMarkDoc.writeNextAddr(ref theUDM, (byte)(m_nCreateMarkPackerCount + 1));
                theUDM.End_Main();
                udmBuildOver = false;
            }
            theUDM.SaveToFile(binfileStr);
        }
        /// <summary>
        /// Collects the points of every markable shape on enabled layers, in list order, keeping
        /// only selected shapes in selected mode. It then emits one jump before the shape data.
        /// With neither option checked the jump goes to (0,0); ShapeEnd picks the last point, and
        /// Skywriting with at least two points picks the point computed by skyWriting from the
        /// first two points and the set length. If no points are collected, no jump is written.
        /// </summary>
        void firstJumpPosition(ref LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator theUDM)
        {
            //跳转到首末图形
            List<PointF> pointList = new List<PointF>();
            foreach (LorderiaLayer layer in m_CurrectMarkDoc.m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER))
            {
                if (layer.EnableMarking == false)
                    continue;
                if (!m_CurrectMarkDoc.LayerEnableMark(layer))
                    continue;
                foreach (LorderiaShape theShape in layer.ShapeList)
                {//过滤图形
                    if (theShape.EnableMarking == false)
                        continue;
                    if (checkBox_Select.Checked == true && theShape.bSelect == false)
                        continue;
                    pointList.AddRange(theShape.Get2DdataTo3DModel());
                }
            }
            PointF pt = new PointF();
            if (pointList.Count>0)
            {
                if (checkBox_ShapeEnd.Checked)
                {
                    pt = pointList[pointList.Count - 1];
                }
                if (checkBox_Skywriting.Checked && pointList.Count > 1)
                {
                    pt = m_CurrectMarkDoc.skyWriting(pointList[0], pointList[1], numeric_SkywritingLength.TextBoxValue);
                }
                theUDM.Gen_Jump(pt.X, pt.Y, 0);
            }
        }
      
        /// <summary>
        /// Runs on the worker thread and writes udm1.bin, separate from the first packet's udm.bin.
        /// The download is marshalled to the UI thread because it passes this.Handle and may show a
        /// message box.
        /// </summary>
        void ContinueMark()
        {
            m_nCreateMarkPackerCount++;
            GlobalManager.UDM_BinSet.UDM_PacketIndex++;
            string binfileStr = System.AppDomain.CurrentDomain.BaseDirectory + "udm1.bin";
            processCommonMarkMode(m_workMode,binfileStr);
            int nResult = -1;
            this.Invoke(new EventHandler((sender, e)=> {
                nResult = this.DownLoadUdmAndRun(binfileStr);
                Console.WriteLine("Next DownLoad!");
            }));
        }        
        /// <summary>
        /// Disables itself while reading the alarm register so ticks cannot overlap. If bit 0 is
        /// set, it resets the device and shows the alarm.
        /// </summary>
        private void timer_WorkStatue_Tick(object sender, EventArgs e)
        {
            timer_WorkStatue.Enabled = false;

            //在打标状态下才取
            uint ui = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(0x7C600064, 6, ref ui);
            if ((ui & 0x01) == 0x1)
            {
                m_clsDeviceManager.HM_DebugReset();
                this.textBoxX_MarkStatue.BackColor = System.Drawing.Color.Red;
                this.textBox_Info.Text = EvdeVioResource._38;
            }
            timer_WorkStatue.Enabled = true;
        }
        /// <summary>
        /// Resets the device, lets pending UI messages run, and re-enables the motors, then reads
        /// the alarm bit again. The bit being clear reports success; otherwise the failure message
        /// from resource 18 is shown.
        /// </summary>
        private void buttonX_ReSet_Click(object sender, EventArgs e)
        {
            if (m_clsDeviceManager._CheckConnectionState() == 0)
            {
                uint ui = 0;
                m_clsDeviceManager.HM_DebugReset();
                Application.DoEvents();
                m_clsDeviceManager.HM_MotorReEnable();
                m_clsDeviceManager.HM_RegRead_AsUInt(0x7C600064, 6, ref ui);
                if ((ui & 0x01) != 0x1)
                {
                    System.Windows.Forms.MessageBox.Show(EvdeVioResource._17);
                    this.textBoxX_MarkStatue.BackColor = System.Drawing.Color.Orange;
                    this.textBox_Info.Text = EvdeVioResource._17;
                }
                else
                    System.Windows.Forms.MessageBox.Show(EvdeVioResource._18);
            }
        }

        /// <summary>
        /// Runs every 20 ms while a run is active. The device answers with HM_MSG_QueryExecProcess,
        /// which DefWndProc passes to OnMsg_StreamProgress.
        /// </summary>
        private void timer_ExecProcess_Tick(object sender, EventArgs e)
        {
            m_clsDeviceManager.HM_QueryExecProcess();
        }
        private void checkBox_Repeat_CheckedChanged(object sender, EventArgs e)
        {
            // The wait-time box is editable only while repeat marking is on.
            if (checkBox_Repeat.Checked == true)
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
        private void checkBox_Trigger_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling derives m_nIOTrigger from the touch mode, as the constructor does.
            // Disabling clears both values.
            if (checkBox_Trigger.Checked == true)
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
        private void button_Exit_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the dialog, which then raises FormClosed.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        private void MultiAxisMark_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves the settings before stopMark, so the values from the form are stored even if
            // stopping fails.
            SaveFlyMarkXML();
            stopMark();
        }
        private void button_MoveZero_Click(object sender, EventArgs e)
        {
            // The same two register writes start homing; the value is 3 for both axes, 2 for X and
            // 1 for Y. timer_MoveZero then polls until homing is done.
            m_clsDeviceManager.HM_RegWrite_AsInt(0x7C60006E, 4, 0);
            m_clsDeviceManager.HM_RegWrite_AsInt(0x1FE10848, 0, 3);
            timer_MoveZero.Enabled = true;
        }
        private void button_XMoveZero_Click(object sender, EventArgs e)
        {
            m_clsDeviceManager.HM_RegWrite_AsInt(0x7C60006E, 4, 0);
            m_clsDeviceManager.HM_RegWrite_AsInt(0x1FE10848, 0, 2);
            timer_MoveZero.Enabled = true;
        }
        private void button_YMoveZero_Click(object sender, EventArgs e)
        {
            m_clsDeviceManager.HM_RegWrite_AsInt(0x7C60006E, 4, 0);
            m_clsDeviceManager.HM_RegWrite_AsInt(0x1FE10848, 0, 1);
            timer_MoveZero.Enabled = true;
        }
        private void timer_MoveZero_Tick(object sender, EventArgs e)
        {
            int nRe = 0;
            m_clsDeviceManager.HM_RegRead_AsInt(0x7C620008, 0, ref nRe);
            // Waits for both bits of mask 0xC, whichever button started homing, then writes 0 back
            // to the homing command register.
            if ((nRe & 0xC) == 0xC)
            {
                timer_MoveZero.Enabled = false;
                m_clsDeviceManager.HM_RegWrite_AsInt(0x1FE10848, 0, 0);
                MessageBox.Show("回零完成，可以开始打标");
            }
        }
        /// <summary>
        /// Copies the numeric settings into the global settings and persists them. Integer fields
        /// are truncated, so 11.7 becomes 11. Sort and flag settings are already written live by
        /// their handlers.
        /// </summary>
        private void SaveFlyMarkXML()
        {
            GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionX = numeric_scaleX.TextBoxValue;
            GlobalManager.FlyMarkData.FourAxis.m_MulAxiSprecisionY = numeric_scaleY.TextBoxValue;
            GlobalManager.FlyMarkData.FourAxis.m_DelayCompensate = (int)numeric_DelayCompensate.TextBoxValue;
            GlobalManager.FlyMarkData.FourAxis.m_mmToPulse = (int)numeric_MmTopluse.TextBoxValue;
            GlobalManager.FlyMarkData.FourAxis.FilteringF = numeric_FilterF.TextBoxValue;
            GlobalManager.FlyMarkData.FourAxis.XYAxisChange = checkBox_XYAxisChange.Checked;
            GlobalManager.FlyMarkData.SaveFlyConfig();
        }
        
        /// <summary>
        /// Maps the box to 0 or 1 in the global setting the constructor reads back.
        /// </summary>
        private void checkBox_XReserve_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBox_XReserve.Checked)
            {
                GlobalManager.FlyMarkData.FourAxis.XFeedBackEnable = 1;
            }
            else
            {
                GlobalManager.FlyMarkData.FourAxis.XFeedBackEnable = 0;
            }
        }
        private void checkBox_YReserve_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_YReserve.Checked)
            {
                GlobalManager.FlyMarkData.FourAxis.YFeedBackEnable = 1;
            }
            else
            {
                GlobalManager.FlyMarkData.FourAxis.YFeedBackEnable = 0;
            }
        }
        /// <summary>
        /// This flag feeds bit 0 of the direction mask built in processCommonMarkMode.
        /// </summary>
        private void checkBox_XFanXiang_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_XFanXiang.Checked)
            {
                GlobalManager.FlyMarkData.FourAxis.XDirectionReverse = 1;
            }
            else
            {
                GlobalManager.FlyMarkData.FourAxis.XDirectionReverse = 0;
            }
        }
        /// <summary>
        /// This flag feeds bit 1 of the direction mask built in processCommonMarkMode.
        /// </summary>
        private void checkBox_YFanXiang_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_YFanXiang.Checked)
            {
                GlobalManager.FlyMarkData.FourAxis.YDirectionReverse = 1;
            }
            else
            {
                GlobalManager.FlyMarkData.FourAxis.YDirectionReverse = 0;
            }
        }
        /// <summary>
        /// Writes on every edit, so bin generation always reads the current value.
        /// </summary>
        private void numeric_FilterF_TextChanged(object sender, EventArgs e)
        {
            GlobalManager.FlyMarkData.FourAxis.FilteringF = numeric_FilterF.TextBoxValue;
        }
        /// <summary>
        /// Checking one sort box unchecks the other. The other box's handler then sees this box
        /// still checked and keeps the new style. For example, checking Sort1 while Sort2 is on
        /// ends with SortStyle 0. The style becomes -1 only when both boxes are clear.
        /// </summary>
        private void checkBox_Sort1_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBox_Sort1.Checked)
            {
                GlobalManager.FlyMarkData.FourAxis.SortStyle = 0;
                checkBox_Sort2.Checked = false;
            }
            if(checkBox_Sort1.Checked == false && checkBox_Sort2.Checked == false)
            {
                GlobalManager.FlyMarkData.FourAxis.SortStyle = -1;
            }
        }
        private void checkBox_Sort2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_Sort2.Checked)
            {
                GlobalManager.FlyMarkData.FourAxis.SortStyle = 1;
                checkBox_Sort1.Checked = false;
            }
            if (checkBox_Sort1.Checked == false && checkBox_Sort2.Checked == false)
            {
                GlobalManager.FlyMarkData.FourAxis.SortStyle = -1;
            }
        }
        /// <summary>
        /// Switching radios raises both handlers, and both write the same SortXFirst value.
        /// </summary>
        private void checkBox_XFirst_CheckedChanged(object sender, EventArgs e)
        {
            GlobalManager.FlyMarkData.FourAxis.SortXFirst = checkBox_XFirst.Checked;
        }
        private void checkBox_YFirst_CheckedChanged(object sender, EventArgs e)
        {
            GlobalManager.FlyMarkData.FourAxis.SortXFirst = !checkBox_YFirst.Checked;
        }
        //平台调试
        private void button_AxisDebug_Click(object sender, EventArgs e)
        {
            // Saves first so the test dialog, which shares this device manager and document, reads
            // the current settings from the globals.
            SaveFlyMarkXML(); 
            FunctionForm.MultiAxisPrecisionTest tempForm = new FunctionForm.MultiAxisPrecisionTest();
            tempForm.setDevicemange(ref m_clsDeviceManager);
            tempForm.setDoc(m_CurrectMarkDoc);
            tempForm.ShowDialog();
            tempForm.Dispose();
        }

        private void checkBox_XYAxisChange_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Start-at-end and first-point extension exclude each other; checking either one unchecks
        /// the other.
        /// </summary>
        private void checkBox_ShapeEnd_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBox_ShapeEnd.Checked)
            {
                checkBox_Skywriting.Checked = false;
            }
        }

        private void checkBox_Skywriting_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBox_Skywriting.Checked)
            {
                checkBox_ShapeEnd.Checked = false;
            }
        }
    }
}
