/*
 * Runs rotary-axis laser marking for the current document. Load copies the saved rotation
 * parameters from GlobalManager.FlyMarkData into the inputs, and FormClosing writes them back. A
 * mark click builds a UDM binary from the document's enabled shapes. The shapes are cut into
 * strips PartSize wide along X, with a rotation step before each strip, and the file is streamed
 * to the device. The device answers through window messages handled in DefWndProc. Stream end
 * enters exec mode, and if udmBuildOver is false a worker thread builds and downloads the next
 * packet. Debug halt ends the run, updates the statistics and, when looping, restarts after a
 * delay. setDevicemange and setDoc must be called before any button is used, and udmBuildOver,
 * m_nCreateMarkPackerCount and the GlobalManager.UDM_BinSet counters are reset together at start,
 * stop and end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using HM_Common;
using System.IO.Ports;//串口类
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using System.Threading;
using HM_CSComm;
using System.IO;
namespace JalraNex
{
    public partial class RotateMark : DevComponents.DotNetBar.Office2007Form
    {     
        /// <summary>
        /// Count of completed runs since the form opened; calculateMarkInfo increments it once per
        /// debug-halt message.
        /// </summary>
        private int markCount = 0;                         //打标次数
        /// <summary>
        /// Sum of every run's duration, shown as H:M:S:MS.
        /// </summary>
        private TimeSpan markTotalTime = new TimeSpan(0);       //打标总时间
        private clsDeviceManager m_clsDeviceManager = null;     //设备管理
        /// <summary>
        /// Document whose shapes are marked; every mark, stop and end path dereferences it, so
        /// setDoc must run first.
        /// </summary>
        private frmCadDoc m_CurrectMarkDoc = null;

        /// <summary>
        /// Loop flag. commonMark sets it on every start, and the Repeat checkbox sets or clears it.
        /// stopMark clears it. markOver restarts only when this flag and the checkbox are both
        /// true.
        /// </summary>
        private bool isRecycleMark = false;                     //循环打标

        /// <summary>
        /// 1 from the mark button, 2 from the red preview button; it is passed to
        /// UDMGenBin_DefaultParameter for the first packet.
        /// </summary>
        private int m_workMode = 1;                     //工作模式：正常打标、红光预览、图形打点
        /// <summary>
        /// Repeat argument handed to every stream download.
        /// </summary>
        const int ControlRepeat = 0;
        /// <summary>
        /// True when the last generated packet ended the program with End_Main after the final
        /// jump; false makes downLoadOver launch ContinueMark for another packet.
        /// </summary>
        bool udmBuildOver = true;

        /// <summary>
        /// Index of the packet being built. 0 means the first packet, which alone gets the main
        /// header, default parameters and foot trigger. ContinueMark increments it.
        /// </summary>
        private uint m_nCreateMarkPackerCount = 0;      //调用的次数

        /// <summary>
        /// Worker running ContinueMark; it is aborted by stopMark or when a new continuation
        /// starts.
        /// </summary>
        Thread thread = null;

        /// <summary>
        /// Set when the download completes, so the per-run time excludes UDM generation and
        /// download.
        /// </summary>
        private DateTime starkMarkTime;
        /// <summary>
        /// Set in markOver just before calculateMarkInfo reads it.
        /// </summary>
        private DateTime endMarkTime;
        
        public RotateMark()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Fills the inputs from the shared rotatePara. RotateMark_FormClosing writes the same
        /// eight values back, so the two lists must stay in step.
        /// </summary>
        private void RotateMark_Load(object sender, EventArgs e)
        {
            numeric_RotateSpeed.TextBoxValue = GlobalManager.FlyMarkData.rotatePara.RotateSpeed;
            numeric_PulseNum.TextBoxValue = GlobalManager.FlyMarkData.rotatePara.PulseNum;
            numeric_Accelera.TextBoxValue = GlobalManager.FlyMarkData.rotatePara.AcceleraSpeed;
            numeric_PartSize.TextBoxValue = GlobalManager.FlyMarkData.rotatePara.PartSize;
            numeric_Diameter.TextBoxValue = GlobalManager.FlyMarkData.rotatePara.Diameter;
            checkBox_MoveZero.Checked = GlobalManager.FlyMarkData.rotatePara.MoveZeroEnable;
            checkBox_Reserve.Checked = GlobalManager.FlyMarkData.rotatePara.ReverseEnable;
            numeric_WaitDelay.TextBoxValue = GlobalManager.FlyMarkData.rotatePara.WaitDelay;
        }

        //串口管理接口
        public void setDevicemange(ref clsDeviceManager _clsDeviceManager)
        {
            // Keeps the caller's device manager; nearly every handler calls through it.
            m_clsDeviceManager = _clsDeviceManager;
        }
        //当前打标文档
        public void setDoc(frmCadDoc _doc)
        {
            m_CurrectMarkDoc = _doc;
        }
        //处理打标进度
        protected override void DefWndProc(ref Message m)
        {
            // The device posts to this.Handle, which DownLoadUdmAndRun passes with each download.
            // Stream end goes to downLoadOver, debug halt to markOver, and a QueryExecProcess
            // reply carries the progress percent in WParam. DebugINChange is ignored.
            switch (m.Msg)
            {
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd:     //下载完成
                    downLoadOver();
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt: //打标结束
                     markOver();
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_QueryExecProcess: //IO开始
                    OnMsg_StreamProgress(m.WParam);
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugINChange:     //打标状态
                    break;
                default:
                    break;
            }
            // Each message, handled or not, still reaches the default processing.
            base.DefWndProc(ref m);
        }
        //下载完成
        private void downLoadOver()
        {
            // Without a good connection it returns before entering exec mode, so the buttons and
            // timers stay unchanged.
            if (enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }
            m_clsDeviceManager.HM_DebugEnterExecMode();

            // The run is timed from here, when the program starts executing.
            starkMarkTime = DateTime.Now;
            textBox_Info.Text = "下载完成";
            textBoxX_MarkStatue.BackColor = System.Drawing.Color.Lime;
            //启用状态进度查询
            timer_ExecProcess.Enabled = true;
            //更改按钮状态
            button_Mark.Enabled = false;
            button_RedPreview.Enabled = false;
            // Replaces the text set a few lines above.
            textBox_Info.Text = EvdeVioResource._89;
            // For the first packet HM_DebugEnterExecMode is called a second time.
            if (m_nCreateMarkPackerCount == 0)
            {
                System.Console.WriteLine("下载完成,开始打标");
                m_clsDeviceManager.HM_DebugEnterExecMode();
            }
            // More packets are pending. Any still-running continuation is aborted, then a new
            // ContinueMark thread is started from the UI thread.
            if (udmBuildOver == false)
            {
                if (null != thread)
                {
                    if (thread.ThreadState == ThreadState.Running)
                    {
                        thread.Abort();
                        thread = null;
                    }
                }

                // Invoke runs this lambda synchronously on the UI thread. DefWndProc already runs
                // there, so the lambda runs inline before Invoke returns.
                System.Action action = () =>
                {
                    System.Console.WriteLine("进入ContinueMark m_nCreateMarkPackerCount = " + m_nCreateMarkPackerCount.ToString());
                    thread = new Thread(ContinueMark);
                    thread.Start();
                };
                this.Invoke(action);
            }
        }
        //打标结束
        private void markOver()
        {
            // Stopping the timers ends progress polling; the buttons come back so the next run can
            // start.
            timer_ExecProcess.Enabled = false;
            timer_WorkStatue.Enabled = false;
            button_Mark.Enabled = true;
            button_RedPreview.Enabled = true;

            // Must be set before calculateMarkInfo, which subtracts starkMarkTime from it.
            endMarkTime = DateTime.Now;
            progressBarX1.Value = 0;
            textBox_Info.Text = EvdeVioResource._100;
            textBoxX_MarkStatue.BackColor = System.Drawing.Color.Orange;
            calculateMarkInfo();
           
            // ReBackIndex runs here as in commonMark, StartMark and stopMark, so every run begins
            // from the same document state.
            m_CurrectMarkDoc.ReBackIndex();

            // Resets the packet state so the next StartMark begins again with packet 0 and the
            // full header.
            udmBuildOver = true;
            m_nCreateMarkPackerCount = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;
            //刷新界面
            if (true == checkBox_refreshView.Checked)
            {
                m_CurrectMarkDoc.Invalidate(true);
                m_CurrectMarkDoc.m_HansZoomCtrl.UnlockCurrectImage();
            }
            //计时循环
            if (true == checkBox_Repeat.Checked && true == isRecycleMark)
            {
                // Loop marking waits WaitTime ms on a one-shot UI timer and then restarts. stopMark
                // clears isRecycleMark, and that ends the loop.
                System.Windows.Forms.Timer waitTimer = new System.Windows.Forms.Timer();
                // A Windows Forms timer rejects intervals below 1, so a WaitTime of 0 becomes 1
                // ms. A value of 250 waits 250 ms before the next StartMark.
                waitTimer.Interval = Math.Max(1, (int)numeric_WaitTime.TextBoxValue);
                waitTimer.Tick += (s, ev) =>
                {
                    // Stopping and disposing first makes the timer fire once. The loop test is
                    // repeated because Stop or unchecking Repeat may have happened during the
                    // wait.
                    waitTimer.Stop();
                    waitTimer.Dispose();
                    if (true == checkBox_Repeat.Checked && true == isRecycleMark)
                    {
                        StartMark();    //循环
                    }
                };
                waitTimer.Start();
            }
        }
        //计算次数与时间
        private void calculateMarkInfo()
        {
            //---------打标次数统计-------------
            markCount++;
            // Only the Minutes, Seconds and Milliseconds components are shown, so a run of 62.045
            // s reads "01:02:45". PadLeft(2) leaves 3-digit milliseconds unpadded, so 5 ms shows
            // as "05" and 123 ms as "123".
            textBoxX_MarkCount.Text = markCount.ToString();
            //--------打标时间统计--------------
            TimeSpan currect = endMarkTime - starkMarkTime;
            string perTime = "";
            perTime += currect.Minutes.ToString().PadLeft(2, '0') + ":";
            perTime += currect.Seconds.ToString().PadLeft(2, '0') + ":";
            perTime += currect.Milliseconds.ToString().PadLeft(2, '0');
            textBoxX_PerTime.Text = perTime;
            //打标总时间 
            markTotalTime += currect;
            // Hours is the hour component only, so days in a very long total are dropped from the
            // display.
            string totalTime = "";
            totalTime += markTotalTime.Hours.ToString().PadLeft(2, '0') + ":";
            totalTime += markTotalTime.Minutes.ToString().PadLeft(2, '0') + ":";
            totalTime += markTotalTime.Seconds.ToString().PadLeft(2, '0') + ":";
            totalTime += markTotalTime.Milliseconds.ToString().PadLeft(2, '0');
            textBoxXTotalTime.Text = totalTime;
        }
        //加载并执行
        public int DownLoadUdmAndRun(string binFileNameStr)
        {
            // Starts a DDR UDM stream of the file and passes this.Handle so progress and end
            // messages come to DefWndProc. The current packet count goes with it. A nonzero result
            // shows an error box and gives -1.
            Int32 ret = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, ControlRepeat, 
                                                                                    this.Handle, m_nCreateMarkPackerCount);
            if (ret != 0)
            {
                MessageBox.Show(EvdeVioResource._9);
                return -1;
            }  
            return 0; 
        }       
        //接受下载状态
        void OnMsg_StreamProgress(IntPtr wParam)
        {
            // WParam carries the percent. A value of 0 or below is shown as 60.
            int progressVlaue = (int)wParam;

            if (progressVlaue <= 0)
            {
                progressVlaue = 60;
            }
            //显示进度条
            progressBarX1.Value = progressVlaue;
            textBox_Info.Text = "当前打标进度：" + progressVlaue.ToString() + "%";

            // If the exec timer is already off, the run has ended or been stopped, so the bar and
            // text are cleared.
            if (!timer_ExecProcess.Enabled)
            {
                //清除状态
                progressBarX1.Value = 0;
                textBox_Info.Text = EvdeVioResource._100;
            }

        }

        #region 打标相关代码
        //正常打标
        private void button_Mark_Click(object sender, EventArgs e)
        {
            // Normal marking turns the red pointer off and uses mode 1; red preview turns it on
            // and uses mode 2.
            m_clsDeviceManager.HM_LaserPointerEnable(false);
            m_workMode = 1;
            commonMark();
        }
        //红光预览
        private void button_RedPreview_Click(object sender, EventArgs e)
        {
            m_clsDeviceManager.HM_LaserPointerEnable(true);  
            m_workMode = 2;
            commonMark();
        }
        //停止打标
        private void button_Stop_Click(object sender, EventArgs e)
        {
            stopMark();
        }
        /// <summary>
        /// 正常打标与红光
        /// </summary>
        void commonMark()
        {
            // isRecycleMark is set here whether or not Repeat is checked; markOver also tests the
            // checkbox before looping.
            m_CurrectMarkDoc.ReBackIndex();
            //---- 将当前选择对象生成UDM
            isRecycleMark = true;
            // This branch compares the connection state with 0 where the other handlers use
            // enumResult.HM_OK. When not connected, nothing happens and no message is shown.
            if (m_clsDeviceManager._CheckConnectionState() == 0)
            {
                
                // Bit 0 of the status word read from 0x7C600064 decides the outcome. If it is
                // clear the run starts; if it is set the status goes red and the 振镜报警 box appears.
                // timer_WorkStatue_Tick and buttonX_ReSet_Click test the same bit.
                UInt32 val = 0;
                m_clsDeviceManager.HM_RegRead_AsUInt(0x7C600064, HM_Common.clsEnumDataType.ENUM_DataType_INT32, ref val);
                if (((val & 0x01) != 0x01))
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
        //停止打标
        void stopMark()
        {
            // Aborts any continuation worker first so it cannot download a packet after the cancel
            // below.
            if (null != thread)
            {
                thread.Abort();
                thread = null;
            }
            m_CurrectMarkDoc.ReBackIndex(); 
            udmBuildOver = true;
            m_nCreateMarkPackerCount = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;
            // Resets the device and cancels the stream. Clearing isRecycleMark keeps a pending
            // loop timer from restarting the run.
            m_clsDeviceManager.HM_DebugReset();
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
        /// Builds the first packet as udm.bin in the application folder and downloads it. Follow-up
        /// packets go to udm1.bin in ContinueMark.
        /// </summary>
        void StartMark()
        {
            m_CurrectMarkDoc.ReBackIndex();

            udmBuildOver = true;
            m_nCreateMarkPackerCount = 0; //开始全部图形生成前，打包次数设置为0
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;

            String binFileNameStr = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";

            processCommonMarkMode(m_workMode, binFileNameStr);


            int bRet = DownLoadUdmAndRun(binFileNameStr);
        }

        /// <summary>
        /// 处理打标模式，正常 红光
        /// </summary>
        /// <param name="nMode"></param>
        private void processCommonMarkMode(int nMode, String binfileStr)
        {
            // Deletes any old file before a new generator is opened on the same path.
            if (File.Exists(binfileStr))      //检测指定文件是否存在
            {
                File.Delete(binfileStr);  
            }
            HM_DAL_UdmGenerator  theUDM = new HM_DAL_UdmGenerator (binfileStr);           

            // Only packet 0 gets the main header, the document's default parameters for the
            // current mode and mark type, fly marking turned off and, if checked, the foot
            // trigger.
            if (m_nCreateMarkPackerCount == 0)
            {
                    theUDM.Gen_Main(); 
                    m_CurrectMarkDoc.UDMGenBin_DefaultParameter(m_workMode,
                        m_CurrectMarkDoc.MarkType(),
                        ref theUDM);
                    m_CurrectMarkDoc.UnEnableFlyMark(ref theUDM);
                    if (true == checkBox_Trigger.Checked)  
                    {
                        theUDM.SetFoot_Card(GlobalManager.FlyMarkData.n_TriggerDelayTime);
                    }
            }
            // The same Gen_Irmove(0x1FE10000, 0x80) call precedes every group of Gen_Immove writes
            // in this file. Here it is followed by the direction flag (1 reversed, 0 forward),
            // then speed, acceleration and pulses per revolution, each truncated to UInt32.
            theUDM.Gen_Irmove(0x1FE10000, 0x80);
            if (checkBox_Reserve.Checked)
            {
                theUDM.Gen_Immove(1, 0x730);
            }
            else
            {
                theUDM.Gen_Immove(0, 0x730);
            }
            theUDM.Gen_Immove((UInt32)numeric_RotateSpeed.TextBoxValue, 0x738);
            theUDM.Gen_Immove((UInt32)numeric_Accelera.TextBoxValue, 0x73C);
            theUDM.Gen_Immove((UInt32)numeric_PulseNum.TextBoxValue, 0x78C);

            // A return of -1 means another packet is needed; any other value finishes the program.
            int iRet = creatUdm(ref theUDM); //工件分割生成

            if (-1 != iRet)
            {
                // When the run is finishing, the MoveZero checkbox sets two registers both to 1 or
                // both to 0. A jump to the origin follows, then the main block closes.
                theUDM.Gen_Irmove(0x1FE10000, 0x80);
                if (checkBox_MoveZero.Checked)
                {
                    theUDM.Gen_Immove(1, 0x788);
                    theUDM.Gen_Immove(1, 0x784);
                }
                else
                {
                    theUDM.Gen_Immove(0, 0x788);
                    theUDM.Gen_Immove(0, 0x784);
                }
                theUDM.Gen_Jump(0.000f, 0.000f, 0.000f);
                theUDM.End_Main();
                udmBuildOver = true;
            }
            else

            {
                // When the run continues, the next packet number is written before End_Main, and
                // udmBuildOver goes false so downLoadOver starts ContinueMark.
                m_CurrectMarkDoc.writeNextAddr(ref theUDM, (byte)(m_nCreateMarkPackerCount + 1));
                theUDM.End_Main();
                udmBuildOver = false;
            }
            theUDM.SaveToFile(binfileStr);


            
        }

        /// <summary>
        /// 继续生成并下载下一包
        /// </summary>
        private void ContinueMark()
        {
            // Runs on a worker thread. It bumps both packet counters before generating, so the new
            // file carries the next index.
            m_nCreateMarkPackerCount++;
            GlobalManager.UDM_BinSet.UDM_PacketIndex++;
            String binfileStr = AppDomain.CurrentDomain.BaseDirectory + "udm1.bin";
            processCommonMarkMode(m_workMode, binfileStr);
            int nResult = -1;
            // The download goes through Invoke because it passes this.Handle and may show a
            // MessageBox.
            System.Action action = () =>
            {
                nResult = DownLoadUdmAndRun(binfileStr);
                System.Console.WriteLine("Next DownLoad!");
            };
            this.Invoke(action);
        }

        /// <summary>
        /// 创建打标UDM
        /// </summary>
        private int creatUdm( ref HM_DAL_UdmGenerator  theUDM)
        {
            // With Select checked only selected shapes are used. Shapes with EnableMarking off are
            // always skipped.
            bool selectOnly = checkBox_Select.Checked;
            List<LorderiaLayer> objectList = m_CurrectMarkDoc.m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);//整个文档的ShapeList都装到一起了
            // Writes the current layer's marking parameters before the loop head.
            m_CurrectMarkDoc.m_core.GetCurrentLayer().UDMGenMarkParaBin(ref theUDM,
                                                                      ref m_CurrectMarkDoc.m_CurrentMarkParameterStruct);

            // The whole strip sequence is wrapped in a hardware loop that repeats it the current
            // layer's repeat count. Gen_RecycleTail closes the loop with the head address and
            // packet index.
            UInt32 repeatCount = (UInt32)m_CurrectMarkDoc.m_core.GetCurrentLayer().MarkParameters.m_LaserPropritesStruct.m_repeatCount;
            uint indexTopAdd = (uint)theUDM.Gen_RecycleHead(repeatCount, 10);
            byte indexTop = GlobalManager.UDM_BinSet.UDM_PacketIndex;

            List<PointF> lines = new List<PointF>();
            foreach (LorderiaLayer layer in objectList)
            {
                foreach (LorderiaShape shap in layer.ShapeList)
                {
                    if (shap.EnableMarking == false)        //打标使能
                    {
                        continue;
                    }
                    if (selectOnly && shap.bSelect == false)    //选择打标
                    {
                        continue;
                    }
                    if (shap.ShapeType == LorderiaShapeType.Text)
                    {
                        // Text shapes get jumpNumForText before their points are collected.
                        m_CurrectMarkDoc.jumpNumForText(shap);
                    }
                        // Points are appended as start/end pairs; cutPart reads them two at a
                        // time, so every shape must add an even number.
                        lines.AddRange(shap.Get2DdataTo3DModel());
                }
            }
         
            List<List<PointF>> lineList = cutPart(lines);
            // jumpNum is the pulses needed to turn the part by one strip width: PartSize /
            // (π·Diameter) × PulseNum. With the defaults, 5 / 314.16 × 50000 ≈ 795.8, truncated to
            // 795.
            double circumference = Math.PI * numeric_Diameter.TextBoxValue;
            int jumpNum = (int)(numeric_PartSize.TextBoxValue / circumference * numeric_PulseNum.TextBoxValue);
           

            for (int i = 0; i < lineList.Count; i++)
            {
                List<PointF> line2 = lineList[i];
                // For each strip the code writes the reset flag and the step count, jumps to the
                // strip's first point, waits, then marks the strip.
                if (line2 != null && line2.Count > 1)
                {
                    theUDM.Gen_Irmove(0x1FE10000, 0x80);
                    theUDM.Gen_Immove(1, 0x788);     //复位   
                    theUDM.Gen_Immove((uint)jumpNum, 0x740);
                    theUDM.Gen_Jump(line2[0].X, line2[0].Y, 0);
                    // The ms setting is multiplied by 100 for Gen_Waitt, so 5 becomes 500; the
                    // cast drops any fraction left after scaling.
                    theUDM.Gen_Waitt((uint)(numeric_WaitDelay.TextBoxValue * 100));
                    lineToPolyline(line2, ref theUDM);
                }
                else
                {
                    // Strips with one point or none still write the step and jump to the origin,
                    // so the axis advances by one strip and the spacing holds.
                    theUDM.Gen_Irmove(0x1FE10000, 0x80);
                    theUDM.Gen_Immove(1, 0x788);     //复位   
                    theUDM.Gen_Immove((uint)jumpNum, 0x740);
                    theUDM.Gen_Jump(0, 0, 0);
                }
            }           
            theUDM.Gen_RecycleTail(10, indexTopAdd, indexTop);
            return 0;
        }

        private List<List<PointF>> cutPart(List<PointF> lines)
        {
            // The X extent of all points decides the strip grid, which starts at the leftmost X.
            float xLeft = float.MaxValue;
            float xRight = float.MinValue;
            foreach (PointF item in lines)
            {
                PointF point = item;
                xLeft = Math.Min(xLeft, point.X);
                xRight = Math.Max(xRight, point.X);
            }

            float step = (float)(numeric_PartSize.TextBoxValue);

            // Strip count is (width / step + 1) truncated. With X from -12 to 13 and step 5 that
            // gives 25/5+1 = 6 strips: [-12,-7), [-7,-2) and on up to [13,18).
            int stepCount = (int)((xRight - xLeft) / step + 1);
            List<List<PointF>> cutLineList = new List<List<PointF>>();
            for (int i = 0; i < stepCount; i++)
            {
                cutLineList.Add(new List<PointF>());
            }
            for (int i = 0; i < stepCount; i++)
            {
                float xleft = xLeft + i * step;
                float xright = xLeft + (i + 1) * step;
                // Each pair is put in left-to-right order for clipping, and bToReserve records the
                // swap so the piece keeps its original drawing direction.
                for (int j = 0; j < lines.Count; j += 2)
                {
                    bool bToReserve = false;
                    PointF start = lines[j];
                    PointF end = lines[j + 1];
                    if (start.X > end.X)
                    {
                        bToReserve = true;
                        start = lines[j + 1];
                        end = lines[j];
                    }
                  
                    // A segment ending exactly at xleft is kept, while one starting exactly at
                    // xright goes to the next strip.
                    if (start.X < xright && end.X >= xleft)
                    {
                       List<PointF> lines2 = processCrocessLine(start, end, xleft, xright, bToReserve);
                        foreach (PointF item in lines2)
                        {
                            PointF point = item;
                            // Points are shifted so the strip centre sits at X=0, where the galvo
                            // marks after each rotation. In the strip [-12,-7], centred at -9.5,
                            // X=-10 becomes -0.5.
                            PointF path = new PointF(point.X - (xright + xleft) / 2, point.Y);
                            cutLineList[i].Add(path);
                        }
                    }
                }

            }
            return cutLineList;
        }
        //转换为Polyline，传入一帧的点
        private void lineToPolyline(List<PointF> lines, ref HM_DAL_UdmGenerator theUDM)
        {
            
            // Walks the pairs, joining a segment to the previous one when its start lies within
            // 0.001 of the previous end. Points A,B,B,C,D,E give the polyline A-B-C and the line
            // D-E.
            List<PointF> lineTemp = new List<PointF>();
            List<List<PointF>> polyline = new List<List<PointF>>();
            lineTemp.Add(lines[0]);
            for (int i = 1; i < lines.Count - 1; i+=2)
            {
                float x = Math.Abs(lines[i].X - lines[i + 1].X);
                float y = Math.Abs(lines[i].Y - lines[i + 1].Y);
                float width = (float)(Math.Sqrt((double)(x * x + y * y)));
                if (width < 0.001f)
                {
                    // On a join only the shared point is kept; the duplicate start lines[i+1] is
                    // dropped.
                    lineTemp.Add(lines[i]);
                }
                else
                {
                    lineTemp.Add(lines[i]);
                    polyline.Add(lineTemp);
                    lineTemp = new List<PointF>();
                    lineTemp.Add(lines[i + 1]);
                }
            }
            // Adds the last end point, which the loop never reaches, and closes the final run.
            lineTemp.Add(lines[lines.Count - 1]);
            polyline.Add(lineTemp);         


            foreach (List<PointF> line in polyline)
            {
                // Runs of more than two points become polylines and runs of exactly two become
                // single lines. A run of one point emits nothing.
                if (line.Count > 2)
                {
                    theUDM.Gen_Polyline2D(line);
                }
                else if (line.Count == 2)
                {
                    theUDM.Gen_Line2D(line);
                } 
            }
        }
        //线段分割 start,end线段起始点，xleft分割线左边，xright分割线右边，bReserve线段反向
        private List<PointF> processCrocessLine(PointF start, PointF end, float xLeft, float xRight,bool bReserve)
        {
            // Callers pass start.X ≤ end.X and a segment that overlaps [xLeft, xRight]. Ends
            // outside the band are moved onto its edges with Y interpolated. Clipping
            // (0,0)-(10,10) to [2,7] gives (2,2)-(7,7).
            PointF pointStart = new PointF(start.X, start.Y);
            PointF pointEnd = new PointF(end.X, end.Y);
            float x = xLeft;
            // A vertical segment inside the band always lands in this first branch, so
            // getCrossPoint never divides by a zero X span.
            if ((start.X >= xLeft) && (end.X <= xRight))//全部x大于左边，全部小于右边
            {
            }
            else if ((start.X >= xLeft) && (end.X >= xRight))//起点在左边，终点在右边
            {
                x = xRight;
                pointEnd.X = x;
                pointEnd.Y = getCrossPoint(start, end, x);
            }
            else if ((start.X <= xLeft) && (end.X <= xRight))//起点在左，终点在右
            {
                x = xLeft;
                pointStart.X = x;
                pointStart.Y = getCrossPoint(start, end, x);
            }
            else if ((start.X <= xLeft) && (end.X >= xRight))//起点终点都在边界外
            {
                x = xLeft;
                pointStart.X = x;
                pointStart.Y = getCrossPoint(start, end, x);
                x = xRight;
                pointEnd.X = x;
                pointEnd.Y = getCrossPoint(start, end, x);
            }
            List<PointF> line = new List<PointF>();
            // Restores the direction the caller reversed, so strokes are marked in their drawn
            // order.
            if (bReserve)
            {
                line.Add(pointEnd);
                line.Add(pointStart);
            }
            else
            {
                line.Add(pointStart);
                line.Add(pointEnd);
            }

            return line;
        }
        //计算交点
        private float getCrossPoint(PointF start, PointF end, float x)
        {
            // Linear interpolation of Y at x along the segment: for (0,0)-(10,20) at x=5 the
            // result is 10.
            float value = 0;
            double molecule = x - start.X;
            double denominator = end.X - start.X;
            double bottom = end.Y - start.Y;
            value = (float)((molecule / denominator) * bottom + start.Y);
            return value;
        }


        /// <summary>
        /// Like cutPart, but it also splits each column into rows PartSize high, starting at the
        /// lowest Y. It returns the cells column by column with no recentring.
        /// </summary>
        private List<List<PointF>> cutPartGrid(List<PointF> lines)
        {
            float xLeft = float.MaxValue;
            float xRight = float.MinValue;
            float yBottom = float.MaxValue;
            float yTop = float.MinValue;
            foreach (PointF item in lines)
            {
                PointF point = item;
                xLeft = Math.Min(xLeft, point.X);
                xRight = Math.Max(xRight, point.X);
                yBottom = Math.Min(yBottom, point.Y);
                yTop = Math.Max(yTop, point.Y);
            }

            float xStep = (float)(numeric_PartSize.TextBoxValue);
            float yStep = (float)(numeric_PartSize.TextBoxValue);

            int xStepCount = (int)((xRight - xLeft) / xStep + 1);
            int yStepCount = (int)((yTop - yBottom) / yStep + 1);
            List<List<PointF>> cutLineListX = new List<List<PointF>>();
            //列分割
            for (int i = 0; i < xStepCount; i++)
            {
                cutLineListX.Add(new List<PointF>());
            }
            for (int i = 0; i < xStepCount; i++)
            {
                float xleft = xLeft + i * xStep;
                float xright = xLeft + (i + 1) * xStep;
                // Column clipping is the same as in cutPart, without the X shift.
                for (int j = 0; j < lines.Count; j += 2)
                {
                    bool bToReserve = false;
                    PointF start = lines[j];
                    PointF end = lines[j + 1];
                    if (start.X > end.X)
                    {
                        bToReserve = true;
                        start = lines[j + 1];
                        end = lines[j];
                    }

                    if (start.X < xright && end.X >= xleft)
                    {
                        List<PointF> lines2 = processCrocessLine(start, end, xleft, xright, bToReserve);
                        foreach (PointF item in lines2)
                        {
                            PointF point = item;
                            cutLineListX[i].Add(point);
                        }
                    }
                }
            }
            //行分割
            List<List<List<PointF>>> cutLineListXY1 = new List<List<List<PointF>>>();
            for (int i = 0; i < xStepCount; i++)
            {
                List<List<PointF>> lineY = new List<List<PointF>>();
                for (int j = 0; j < yStepCount; j++)
                {
                    List<PointF> l1 = new List<PointF>();
                    lineY.Add(l1);
                }
                cutLineListXY1.Add(lineY);
            }
            for (int i = 0; i < cutLineListX.Count; i++)
            {
                List<List<PointF>> cutLineListXY = new List<List<PointF>>();
                for (int h = 0; h < yStepCount; h++)
                {
                    cutLineListXY.Add(new List<PointF>());
                }
                List<PointF> linesY = cutLineListX[i];
                for (int j = 0; j < yStepCount; j++)
                {
                    float yDown = yBottom + j * yStep;
                    float yTop2 = yBottom + (j + 1) * yStep;
                    // Each column's pieces are read again as pairs and clipped in Y by
                    // processCrocessLineY.
                    for (int h = 0; h < linesY.Count; h += 2)
                    {
                        bool bToReserve = false;
                        PointF start = linesY[h];
                        PointF end = linesY[h + 1];
                        if (start.Y > end.Y)
                        {
                            bToReserve = true;
                            start = linesY[h + 1];
                            end = linesY[h];
                        }

                        if (start.Y < yTop2 && end.Y >= yDown)
                        {
                            List<PointF> lines2 = processCrocessLineY(start, end, yDown, yTop2, bToReserve);
                            foreach (PointF item in lines2)
                            {
                                PointF point = item;
                                cutLineListXY[j].Add(point);
                                cutLineListXY1[i][j].Add(point);
                            }
                        }
                    }
                }
            }
            cutLineListX = new List<List<PointF>>();
            // Flattening gives column 0's rows first, then column 1's, and so on.
            foreach (List<List<PointF>> lineX in cutLineListXY1)
            {
                cutLineListX.AddRange(lineX);
            }
            return cutLineListX;
        }
        //线段分割 start,end线段起始点，yDown分割线下边，yTop分割线上边，bReserve线段反向
        private List<PointF> processCrocessLineY(PointF start, PointF end, float yDown, float yTop, bool bReserve)
        {
            // Mirrors processCrocessLine on the Y axis: callers pass start.Y ≤ end.Y, and X is
            // interpolated at the yDown/yTop edges.
            PointF pointStart = new PointF(start.X, start.Y);
            PointF pointEnd = new PointF(end.X, end.Y);
            float y = yDown;
            if ((start.Y >= yDown) && (end.Y <= yTop))//全部y大于下边，全部小于上边
            {
            }
            else if ((start.Y >= yDown) && (end.Y >= yTop))//起点在下边，终点在上边
            {
                y = yTop;
                pointEnd.X = getCrossPointX(start, end, y);
                pointEnd.Y = y;
            }
            else if ((start.Y <= yDown) && (end.Y <= yTop))//起点在下，终点在上
            {
                y = yDown;
                pointStart.X = getCrossPointX(start, end, y);
                pointStart.Y = y;
            }
            else if ((start.Y <= yDown) && (end.Y >= yTop))//起点终点都在边界外
            {
                y = yDown;
                pointStart.X = getCrossPointX(start, end, y);
                pointStart.Y = y;
                y = yTop;
                pointEnd.X = getCrossPointX(start, end, y);
                pointEnd.Y = y;
            }
            List<PointF> line = new List<PointF>();
            if (bReserve)
            {
                line.Add(pointEnd);
                line.Add(pointStart);
            }
            else
            {
                line.Add(pointStart);
                line.Add(pointEnd);
            }
            return line;
        }
        //计算交点
        private float getCrossPointX(PointF start, PointF end, float y)
        {
            // Interpolates X at height y: for (0,0)-(20,10) at y=5 the result is 10.
            float value = 0;
            double molecule = y - start.Y;
            double denominator = end.Y - start.Y;
            double bottom = end.X - start.X;
            value = (float)((molecule / denominator) * bottom + start.X);
            return value;
        }
        #endregion

        #region 在线 更新状态 进度

        /// <summary>
        /// 定时查询工作状态
        /// </summary>
        private void timer_WorkStatue_Tick(object sender, EventArgs e)
        {
          
            // The timer stays off during the register read and is turned back on afterwards.
            timer_WorkStatue.Enabled = false;

            UInt32 val = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(0x7C600064, HM_Common.clsEnumDataType.ENUM_DataType_INT32, ref val);
            // A set bit 0 means an alarm: the device is reset and the status turns red.
            if ((val & 0x01) == 0x01)
            {
                m_clsDeviceManager.HM_DebugReset();
                textBoxX_MarkStatue.BackColor = System.Drawing.Color.Red;
                textBox_Info.Text = EvdeVioResource._38;
            }
            timer_WorkStatue.Enabled = true;
        }       
       
        //复位
        private void buttonX_ReSet_Click(object sender, EventArgs e)
        {
            if (m_clsDeviceManager._CheckConnectionState() == enumResult.HM_OK)
            {
                UInt32 val = 0;
                // DoEvents pumps pending messages between the reset and the motor re-enable.
                m_clsDeviceManager.HM_DebugReset();
                Application.DoEvents();
                //解锁伺服电机使能
                m_clsDeviceManager.HM_MotorReEnable();               
                m_clsDeviceManager.HM_RegRead_AsUInt(0x7C600064, HM_Common.clsEnumDataType.ENUM_DataType_INT32, ref val);              
                // A clear bit 0 after re-enabling means the reset worked; a set bit shows the
                // failure text.
                if (false == ((val & 0x01) == 0x01))
                {
                    MessageBox.Show(EvdeVioResource._17);
                    textBoxX_MarkStatue.BackColor = System.Drawing.Color.Orange;
                    textBox_Info.Text = EvdeVioResource._17;
                }
                else
                {
                    MessageBox.Show(EvdeVioResource._18);
                }
            }
        }

        private void timer_ExecProcess_Tick(object sender, EventArgs e)
        {
            // The device answers with HM_MSG_QueryExecProcess, which DefWndProc turns into
            // progress.
            m_clsDeviceManager.HM_QueryExecProcess();
        }

        #endregion

        #region 选项
        //循环时间控制使能
        private void checkBox_Repeat_CheckedChanged(object sender, EventArgs e)
        {
            // Checking Repeat mid-run also sets isRecycleMark, so the current run will loop when
            // it ends. WaitTime can be edited only while repeating.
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
        //脚踏触发
        private void checkBox_Trigger_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_Trigger.Checked == true)
            {
                // Sets the shared trigger flags: the input is 0 when the system touch mode is 0
                // and 1 otherwise. processCommonMarkMode separately reads the checkbox to add the
                // foot trigger.
                GlobalManager.FlyMarkData.m_bIOTriggerEnable = true;
                if(0 == GlobalManager.HM_GlobalData._SystemParam.m_TouchMode)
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

        #endregion

        private void RotateMark_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Integer settings are truncated on save, so a PartSize of 2.5 is stored as 2;
            // WaitDelay is saved unchanged.
            GlobalManager.FlyMarkData.rotatePara.RotateSpeed = (int)numeric_RotateSpeed.TextBoxValue;
            GlobalManager.FlyMarkData.rotatePara.PulseNum = (int)numeric_PulseNum.TextBoxValue;
            GlobalManager.FlyMarkData.rotatePara.AcceleraSpeed = (int)numeric_Accelera.TextBoxValue;
            GlobalManager.FlyMarkData.rotatePara.PartSize = (int)numeric_PartSize.TextBoxValue;
            GlobalManager.FlyMarkData.rotatePara.Diameter = (int)numeric_Diameter.TextBoxValue;
            GlobalManager.FlyMarkData.rotatePara.MoveZeroEnable = checkBox_MoveZero.Checked;
            GlobalManager.FlyMarkData.rotatePara.ReverseEnable = checkBox_Reserve.Checked;
            GlobalManager.FlyMarkData.rotatePara.WaitDelay = numeric_WaitDelay.TextBoxValue;
            GlobalManager.FlyMarkData.SaveFlyConfig();
            // stopMark runs on every close, resetting the device and cancelling any stream even
            // when idle.
            stopMark();
        }
        //退出按键
        private void button_Exit_Click(object sender, EventArgs e)
        {
            // For a modal form, setting DialogResult closes it, which runs RotateMark_FormClosing
            // and saves the settings.
            this.DialogResult = DialogResult.Cancel;
        }

    }
}
