/*
 * Runs a dialog that marks 3D slice data layer by layer on a device through clsDeviceManager. The
 * constructor copies the main form's documents, loads 3D calibration and, when enabled, layer-box
 * calibration, then gathers the slice layers to mark into layer3DList. Mark or red preview sets a
 * work mode and calls startMark, which checks the extent, writes the layer at markCount into
 * udm.bin through processCommonMarkMode and creatUdm, and downloads it. The device answers with
 * window messages handled in DefWndProc: stream end starts execution and timer polling, progress
 * messages update both bars, and halt starts the next layer until every layer is done. markCount,
 * m_nCreateMarkPackerCount, udmBuildOver and GlobalManager.UDM_BinSet packet fields are shared by
 * these paths and are reset together after each layer and on stop. setDevicemange must run before
 * any marking, because m_clsDeviceManager starts null.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using HM_CSComm;
using HM_Common;
using LORDERIA.ObjectLibrary;
using FenneLin.Shapes3D;
using FenneLin.Action3D;
using EvdeVio.Object.Dialog;
using OblaTia.form;
using Lorderia.Framework;
using Lorderia.Framework.Shapes;
using FenneLin;
using DevComponents.DotNetBar;


namespace JalraNex
{
    /// <summary>
    /// 切片打标.
    /// </summary>
    public class SliceMark : DevComponents.DotNetBar.Office2007Form
    {
        #region  变量
        /// <summary>
        /// 开始打标时间
        /// </summary>
        DateTime starkMarkTime;
        /// <summary>
        /// 结束打标时间
        /// </summary>
        DateTime endMarkTime;

        /// <summary>
        /// 由于总打标时间
        /// </summary>
        TimeSpan markTotalTime = new TimeSpan();

        /// <summary>
        /// Copy of the main form's document list, kept so the combo box selection can be mapped
        /// back to a document by name.
        /// </summary>
        List<frmCadDoc> m_DocList;
        /// <summary>
        /// Document whose 3D shapes and UDM builders are used for marking; the constructor sets it
        /// from the main form's current document.
        /// </summary>
        frmCadDoc m_CurrectMarkDoc;


        /// <summary>
        /// 新建一个线程
        /// </summary>
        Thread thread = null;


        private DevComponents.DotNetBar.ButtonX button_Stop;
        private DevComponents.DotNetBar.ButtonX button_Mark;
        private System.Windows.Forms.Timer timer_ExecProcess;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_PerTime;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkCount;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXTotalTime;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXMarkTotalCount;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_DocList;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Info;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkStatue;

        /// <summary>
        /// Index of the UDM packet being built for the current layer; 0 means the first packet,
        /// which alone gets the main header and the enter-exec-mode call.
        /// </summary>
        uint m_nCreateMarkPackerCount = 0;

        /// <summary>
        /// 1 for real marking and 2 for red preview, set by the two buttons and passed on to the
        /// UDM parameter builder.
        /// </summary>
        int m_workMode = 1;

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel6;
        private NumericTextBox.NumericTextBox numeric_WaitTime;

        /// <summary>
        /// Allows repeat marking; startMark and the Repeat box set it, and stopMark clears it so a
        /// stopped run does not restart.
        /// </summary>
        private bool isRecycleMark = false;
        /// <summary>
        /// Number of layers finished in this pass, which is also the index of the next layer to
        /// build in creatUdm.
        /// </summary>
        private int markCount = 0;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Trigger;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Repeat;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBar_Total;
        private DevComponents.DotNetBar.ButtonX button_RedPreview;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_CurrentProcess;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBar_currentLayer;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_TotalProcess;
        private DevComponents.DotNetBar.ButtonX button_Pause;

        /// <summary>
        /// 切边3D校正
        /// </summary>
        CalibrateParameter3D calibrateParameter3D;

        /// <summary>
        /// 切边层盒校正
        /// </summary>
        LayerBoxStruct layerboxParam;

        /// <summary>
        /// Slice settings of the last matching shape seen in initSliceData; on closing they are
        /// assigned back to every shape.
        /// </summary>
        SliceProperty sliceProperty;

        /// <summary>
        /// 切片数据
        /// </summary>
        List<Layer3D> layer3DList;

        /// <summary>
        /// 切片图层数据
        /// </summary>
        LorderiaLayer currentLayer;
        /// <summary>
        /// 3D模型数据列表
        /// </summary>
        List<LorderiaShape3D> shape3DList;

        /// <summary>
        /// udm 组包是否完成 ,现在是分包的状态下 默认情况 是完成
        /// </summary>
        bool udmBuildOver = true;
        #endregion

        /// <summary>
        /// Device access for downloads, execution control and register reads; null until
        /// setDevicemange is called.
        /// </summary>
        private clsDeviceManager m_clsDeviceManager = null;

        private System.ComponentModel.IContainer components = null;

        public void setDevicemange(ref clsDeviceManager _clsDeviceManager)
        {
            m_clsDeviceManager = _clsDeviceManager;
        }

        public SliceMark(frmMain _doc)
        {
            InitializeComponent();
            // TouchMode 0 selects trigger value 0 and any other mode selects 1;
            // processCommonMarkMode and the trigger box use the same mapping.
            if (GlobalManager.HM_GlobalData._SystemParam.m_TouchMode == 0)
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 0;
            }
            else
            {
                GlobalManager.FlyMarkData.m_nIOTrigger = 1;
            }
            m_DocList = new List<frmCadDoc>();
            // Fills the list and the combo box in the same order, so an item's position matches
            // its document.
            for (int i = 0; i < _doc.GetDocmomentList().Count; i++)
            {
                m_DocList.Add(_doc.GetDocmomentList()[i]);
                comboBox_DocList.Items.Add(_doc.GetDocmomentList()[i].Doc_Name);
            }
            m_CurrectMarkDoc = _doc.GetCurrentDoc();
            // Selecting the item raises SelectedIndexChanged, which finds the same document again
            // by name.
            comboBox_DocList.SelectedItem = m_CurrectMarkDoc.Doc_Name;
            //切边校正
            open3DCalibrate();
            //初始化切边数据
            initSliceData();
            
        }
        /// <summary>
        /// Reads the 3D calibration from a temporary Adjust_3D form and disposes of it; the
        /// layer-box parameters stay default-constructed unless bBoxCalibZ is set.
        /// </summary>
        private void open3DCalibrate()
        {
            Adjust_3D frmAdjust = new Adjust_3D();
            calibrateParameter3D = frmAdjust.Get3DCalibrateParameter();
            frmAdjust.Dispose();
            
            layerboxParam = new LayerBoxStruct();
            if(GlobalManager.HM_GlobalData._SystemParam.bBoxCalibZ)
            {
                Adjust_LayerBox adjustLayerBox = new Adjust_LayerBox();
                layerboxParam = adjustLayerBox.GetLayerBoxParam();
                adjustLayerBox.Dispose();
            }

        }
        public void SetCurrentDoc(frmCadDoc currectMarkDoc)
        {
        }

        /// <summary>
        /// Handles the device's stream messages for this form, then always passes the message on to
        /// the base handler.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd:
                    downLoadOver();
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt:
                    markOver();
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_QueryExecProcess:
                    OnMsg_StreamProgress(m.WParam, m.LParam);
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugINChange:
                    break;
            }

            base.DefWndProc(ref m);
        }
        /// <summary>
        /// Runs when a packet download ends. It does nothing if the device is not connected,
        /// otherwise it starts the per-layer timer, disables the start buttons and begins timer
        /// polling.
        /// </summary>
        private void downLoadOver()
        {
            if (HM_Common.enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }

            starkMarkTime = DateTime.Now;

            textBox_Info.Text = "下载完成";
            textBoxX_MarkStatue.BackColor = Color.Lime;
            timer_ExecProcess.Enabled = true;
            button_Mark.Enabled = false;
            button_RedPreview.Enabled = false;
            this.textBox_Info.Text = TalteNex._89;
            // Only the first packet switches the device into exec mode; later packets of the same
            // layer are streamed to a device that is already running.
            if (m_nCreateMarkPackerCount == 0)
            {
                Console.WriteLine("下载完成,开始打标");
                m_clsDeviceManager.HM_DebugEnterExecMode();
            }
            // When the packet just built is not the last one, the next packet is built and
            // downloaded by ContinueMark on a new thread, after any running one is aborted.
            if (udmBuildOver == false)
            {
                if (thread != null)
                {
                    if (thread.ThreadState == System.Threading.ThreadState.Running)
                    {
                        thread.Abort();
                        thread = null;
                    }
                }
                Invoke(new EventHandler(delegate
                {
                    thread = new System.Threading.Thread(new System.Threading.ThreadStart(ContinueMark));
                    thread.Start(); 
                }));
            }
        }
        /// <summary>
        /// Runs when the device halts after a layer. It records the end time, updates the counters,
        /// resets the packet state, waits numeric_WaitTime milliseconds, then starts the next
        /// layer.
        /// </summary>
        private void markOver()
        {
            timer_ExecProcess.Enabled = false;
            button_Mark.Enabled = true;
            button_RedPreview.Enabled = true;
            endMarkTime = DateTime.Now;
            textBox_Info.Text = TalteNex._100;
            textBoxX_MarkStatue.BackColor = Color.Orange;
           
            // Must come before the comparisons below, because it increments markCount.
            calculateMarkInfo();

            if (markCount==layer3DList.Count)
            {
                progressBar_Total.Value = 100;
                textBox_TotalProcess.Text = " 总进度:100%";
            }
            this.m_CurrectMarkDoc.ReBackIndex();
            udmBuildOver = true;
            // Clears the packet counters so the next layer starts a fresh file with the main
            // header again.
            m_nCreateMarkPackerCount = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            GlobalManager.UDM_BinSet.UDM_Count = 0;
            // Thread.Sleep takes milliseconds, so the wait box value is the pause between layers
            // in ms.
            System.Threading.Thread.Sleep((int)numeric_WaitTime.TextBoxValue);

            if (markCount < layer3DList.Count)
            {
                startMark();
            }
            // After the last layer, a new pass starts from layer 0 only while Repeat is checked
            // and no stop has cleared isRecycleMark.
            if(markCount==layer3DList.Count)
            {
                if (checkBox_Repeat.Checked&&isRecycleMark)
                {
                    markCount = 0;
                    startMark();
                }
            }
        }
        /// <summary>
        /// 计算打标时间
        /// </summary>
        private void calculateMarkInfo()
        {
            //计算打标数量
            markCount++;
            textBoxX_MarkCount.Text = markCount.ToString();
            // Overwrites the line above with done over total, for example "3/10".
            textBoxX_MarkCount.Text = markCount.ToString() + "/" + layer3DList.Count.ToString();
            //计算单次打标时间
            TimeSpan tempMarkPerTime = endMarkTime - starkMarkTime;
            string endTime = null;
            // Shows minutes, seconds and milliseconds only, padded to two digits: 1 min 5 s 7 ms
            // gives "01:05:07", while 123 ms still shows three digits.
            endTime +=
                tempMarkPerTime.Minutes.ToString().PadLeft(2, '0') + ":" +
                tempMarkPerTime.Seconds.ToString().PadLeft(2, '0') + ":" +
                tempMarkPerTime.Milliseconds.ToString().PadLeft(2, '0');
            textBoxX_PerTime.Text = endTime;

            // Running sum of all per-layer times since the form opened; only this line changes it.
            markTotalTime = markTotalTime + tempMarkPerTime;
            //计算总打标时间
            endTime = null;
            endTime +=
                markTotalTime.Hours.ToString().PadLeft(2, '0') + ":" +
                markTotalTime.Minutes.ToString().PadLeft(2, '0') + ":" +
                markTotalTime.Seconds.ToString().PadLeft(2, '0') + ":" +
                markTotalTime.Milliseconds.ToString().PadLeft(2, '0');
            textBoxXTotalTime.Text = endTime;

        }
        /// <summary>
        /// Starts the stream download of the given file as packet m_nCreateMarkPackerCount and
        /// returns 0 on success or -1 after showing an error box. This form's Handle is passed in,
        /// and DefWndProc is where the stream messages for it are handled.
        /// </summary>
        public int DownLoadUdmAndRun(string binFileNameStr)
        {
            int nRet = -1;

            int retcode = 0;
            retcode = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, Handle, m_nCreateMarkPackerCount);
            if (retcode != 0)
            {
                nRet = -1;
                MessageBox.Show(TalteNex._9);
            }
            else
            {
                nRet = 0;
            }
            return nRet;
        }
        /// <summary>
        /// 打标过程进度条过程
        /// </summary>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        private void OnMsg_StreamProgress(IntPtr wParam, IntPtr lParam)
        {
            // Progress that arrives after the timer has stopped only fills the layer bar and
            // leaves the total alone.
            if (!timer_ExecProcess.Enabled)
            {
                progressBar_currentLayer.Value = 100;
                return;
            }
            int nProgress = (int)wParam;
            // A non-positive progress value is shown as 60.
            if (nProgress <= 0)
            {
                nProgress = 60;
            }

            progressBar_currentLayer.Value = nProgress;
            textBox_CurrentProcess.Text = "当前层:" + ((float)nProgress).ToString("F2") + "%";
            // Total progress is finished layers plus the current layer's share: markCount 2 of 5
            // layers at 50% gives 40 + 20 × 0.5 = 50%.
            float currentLayerProcess = (markCount / (float)layer3DList.Count) * 100;
            currentLayerProcess += (100.0f / layer3DList.Count) * ((float)nProgress / 100);
            progressBar_Total.Value = (int)currentLayerProcess;
            textBox_TotalProcess.Text = " 总进度:" + (currentLayerProcess).ToString("F2") + "%";
          
        }
        private void timer_ExeProcess_Tick(object sender, EventArgs e)
        {
            // Each tick only asks for progress; the answer arrives as a HM_MSG_QueryExecProcess
            // message.
            m_clsDeviceManager.HM_QueryExecProcess();
        }

        /// <summary>
        /// Starts real marking from the first layer with the laser pointer turned off.
        /// </summary>
        private void button_Mark_Click(object sender, EventArgs e)
        {
            markCount = 0;

            m_clsDeviceManager.HM_LaserPointerEnable(false);
            m_workMode = 1;
            startMark();
        }
        /// <summary>
        /// 红光预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_RedPreview_Click(object sender, EventArgs e)
        {
            m_clsDeviceManager.HM_LaserPointerEnable(true);
            m_workMode =2;
            this.startMark();
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            stopMark();
        }
        /// <summary>
        /// 停止打标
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

            isRecycleMark = false ;

            progressBar_currentLayer.Value = 0;
            progressBar_Total.Value = 0;
            button_Mark.Enabled = true;
            button_RedPreview.Enabled = true;

            textBox_Info.Text = TalteNex._90;
            textBoxX_MarkStatue.BackColor = Color.Orange;
        }
        /// <summary>
        /// 开始打标
        /// </summary>
        private void startMark()
        {
            if (shape3DList == null || layer3DList.Count == 0)
            {
                return;
            }
            this.m_CurrectMarkDoc.ReBackIndex();
            // Set before the area check, so a failed check still leaves repeat enabled.
            isRecycleMark = true;//表示能循环打标
            
            if(markInValidArea()==false)
            {
                MessageBox.Show(TalteNex._7);
                return;
            }
            // Marks each shape as previewing only slice markCount before the document redraws its
            // slice view.
            foreach (LorderiaShape3D shape3d in shape3DList )
            {
                shape3d.sliceProperty.slicePrev = true;
                shape3d.sliceProperty.curSlice = true;
                shape3d.sliceProperty.curSliceNum = markCount;
            }
            m_CurrectMarkDoc.Show3DSliceLayerData(false);

            string binfileStr = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
            // Removes the previous file so this layer's packet is written into a new one.
            if (System.IO.File.Exists(binfileStr))
            {
                System.IO.File.Delete(binfileStr);
            }

            processCommonMarkMode(m_workMode, binfileStr);
            DownLoadUdmAndRun(binfileStr);
        }
        /// <summary>
        /// 判断3D模型 是否在有效打标区域内
        /// </summary>
        /// <returns></returns>
        private bool markInValidArea()
        {
            // Reads one value from the given device register and treats half of it as the largest
            // allowed absolute X or Y. For example, 100 allows up to 50, so a vertex at X = -60
            // fails. Z is not checked.
            float maxXY = 0;
            
            uint partLenth = 0;
            m_clsDeviceManager.HM_RegRead_AsUInt(0x1FE10718, 1, ref partLenth);

            foreach (Layer3D layer3d in layer3DList)
            {
                foreach (Polyline3D polyline3d in layer3d.PolylineList)
                {
                    foreach (PointF3D pointf3d in polyline3d.Vertices)
                    {
                        maxXY = Math.Max(maxXY, Math.Abs(pointf3d.X));
                        maxXY = Math.Max(maxXY, Math.Abs(pointf3d.Y));
                    }
                }
            }
            if(maxXY>partLenth/2.0f)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 常规打标
        /// </summary>
        /// <param name="nMode"></param>
        /// <param name="binfileStr"></param>
        private void processCommonMarkMode(int nMode, string binfileStr)
        {
            HM_DAL_UdmGenerator theUDM = new HM_DAL_UdmGenerator(binfileStr);       //协议

            if (m_nCreateMarkPackerCount == 0)
            {
                theUDM.Gen_Main();
                m_CurrectMarkDoc.UDMGenBin_DefaultParameter(m_workMode, m_CurrectMarkDoc.MarkType(), ref theUDM);
                m_CurrectMarkDoc.UnEnableFlyMark(ref theUDM);
            }

            int nRet = 0;
            if(this.checkBox_Trigger.Checked&&markCount == 0)
            {
                if (GlobalManager.HM_GlobalData._SystemParam.m_TouchMode == 0)
                {
                    GlobalManager.FlyMarkData.m_nIOTrigger = 0;
                }
                else
                {
                    GlobalManager.FlyMarkData.m_nIOTrigger = 1;
                }
                nRet = theUDM.SetFoot_Card(GlobalManager.FlyMarkData.n_TriggerDelayTime);
            }

            int nRet2 = 0;
            creatUdm(ref theUDM);

            // The -1 branch ends the packet with a link to packet count + 1 and clears
            // udmBuildOver, so downLoadOver builds the follow-on packet; the other branch ends the
            // layer and marks the build complete.
            if (nRet2 == -1)
            {
                //需要分包
                m_CurrectMarkDoc.writeNextAddr(ref theUDM, (byte)(m_nCreateMarkPackerCount + 1));
                theUDM.End_Main();
                udmBuildOver = false;

            }
            else
            {
                //Gen_Jump 定位一个非加工点是为了保证前一个图元加工结束
                theUDM.Gen_Jump(0, 0, 0);
                theUDM.End_Main();
                udmBuildOver = true;

            }
            theUDM.SaveToFile(binfileStr);
        }
        /// <summary>
        /// 初始化切片数据
        /// </summary>
        private void initSliceData()
        {

            layer3DList = new List<Layer3D>();

            List<LorderiaLayer> layerList = m_CurrectMarkDoc.m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
            shape3DList = this.m_CurrectMarkDoc.Get3DShapeList();
            if(shape3DList == null||shape3DList.Count<1)
            {
                MessageBox.Show("请先导入3D模型进行分层操作");
                return;
            }

            foreach (LorderiaLayer layer in layerList)
            {
                Layer3D tempLayer3d = new Layer3D();
                foreach (LorderiaShape3D shape in shape3DList)
                {
                    if(shape.sliceProperty.layerName == layer.LayerName)
                    {
                        // currentLayer ends up as the last document layer that has a matching
                        // shape, and creatUdm uses its mark parameters for every slice.
                        currentLayer = layer;
                        if (shape.SliceLayers == null)
                        {
                            continue;
                        }
                        sliceProperty = shape.sliceProperty;
                        for (int j = 0; j < shape.SliceLayers.Count; j++)
                        {
                            // With preview and sync both on, curSlice takes only slice
                            // curSliceNum; otherwise slices 0 to curSliceNum are taken, for
                            // example 0 to 3 when curSliceNum is 3. In every other case all slices
                            // are taken.
                            if (shape.sliceProperty.slicePrev&&shape.sliceProperty.syncMarkData)
                            {
                                if (shape.sliceProperty.curSlice)
                                {
                                    if (shape.sliceProperty.curSliceNum == j)
                                    {
                                        layer3DList.Add(shape.SliceLayers[j]);
                                        break;
                                    }
                                }
                                else
                                {
                                    if(j> shape.sliceProperty.curSliceNum)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        layer3DList.Add(shape.SliceLayers[j]);
                                    }
                                }
                            }
                            else
                            {
                                layer3DList.Add(shape.SliceLayers[j]);
                            }
                        }
                    }
                }
                
            }
            if(layer3DList.Count ==0)
            {
                MessageBox.Show("当前3D模型未分层，请先进行分层操作");
                return;
            }
        }

        /// <summary>
        /// 创建UDM 1层数据
        /// </summary>
        private void creatUdm(ref HM_DAL_UdmGenerator theUDM)
        {
            // The modulo keeps the index in range: with 5 layers, markCount 7 selects layer 2.
            int nIndex = markCount % layer3DList.Count;
            Layer3D layer3d = layer3DList[nIndex];
            if (layer3d.PolylineList == null || layer3d.PolylineList.Count <= 0)
            {
                return;
            }
            currentLayer.UDMGenMarkParaBin(ref theUDM, ref this.m_CurrectMarkDoc.m_CurrentMarkParameterStruct);

            uint nProtectDout = (uint)currentLayer.MarkParameters.m_LaserPropritesStruct.m_repeatCount;
            uint nBegAddr = (uint)theUDM.Gen_RecycleHead(nProtectDout, 10);
            // The packet index is read before the geometry is built and is handed, with the start
            // address, to the closing repeat tail.
            byte curPackIndex = GlobalManager.UDM_BinSet.UDM_PacketIndex;
            ////////////////////////////////////////////////////////////////////
            this.m_CurrectMarkDoc.buildCommon3DUDM(ref theUDM, layer3d.PolylineList,this.calibrateParameter3D, this.layerboxParam);
            ////////////////////////////////////////////////////////////////////
            theUDM.Gen_RecycleTail(10, nBegAddr, curPackIndex);
        }
        /// <summary>
        /// udm 分包
        /// </summary>
        private void ContinueMark()
        {
            this.m_nCreateMarkPackerCount++;
            GlobalManager.UDM_BinSet.UDM_PacketIndex++;
            string binfileStr = AppDomain.CurrentDomain.BaseDirectory + "udm1.bin";
            this.processCommonMarkMode(m_workMode, binfileStr);
            int nResult = -1;
            Invoke(new EventHandler(delegate
            {
                nResult = DownLoadUdmAndRun(binfileStr);
                Console.WriteLine("Next DownLoad!");
            }));
        }

        /// <summary>
        /// Keeps isRecycleMark equal to the Repeat box, so checking it again after a stop
        /// re-enables repeating.
        /// </summary>
        private void checkBox_Repeat_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBox_Repeat.Checked)
            {
                isRecycleMark = true;
            }
            else
            {
                isRecycleMark = false;
            }
        }

        /// <summary>
        /// 设置飞行打标trigger
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_Trigger_CheckedChanged(object sender, EventArgs e)
        {
           
            // Unchecking always sets trigger value 0; checking uses the TouchMode mapping also
            // used in the constructor.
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
        /// 关闭声明框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Exit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Switches the document by name, and the last document with that name wins; the layer list
        /// from the constructor is not rebuilt.
        /// </summary>
        private void comboBox_DocList_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            foreach(frmCadDoc frm in m_DocList)
            {
                if(frm.Doc_Name == comboBox_DocList.Text)
                {
                    m_CurrectMarkDoc = frm;
                }
            }
        }

        /// <summary>
        /// Stops any running job, writes the saved slice settings back to every shape, then asks
        /// the document to show its slice data again.
        /// </summary>
        private void TcpMark_FormClosing(object sender, FormClosingEventArgs e)
        {
            stopMark();
            if (shape3DList != null)
            {
                foreach (LorderiaShape3D modShape in shape3DList)
                {
                    modShape.sliceProperty = this.sliceProperty;
                }
            }
            m_CurrectMarkDoc.Show3DSliceLayerData(true);

        }

        /// <summary>
        /// Toggles pause and resume by comparing the button text with the two localized strings;
        /// any other text does nothing.
        /// </summary>
        private void button_Pause_Click(object sender, EventArgs e)
        {
            if (button_Pause.Text == TalteNex._86)
            {
                m_clsDeviceManager.HM_DebugPause();
                button_Pause.Text = TalteNex._87;
            }
            else if (button_Pause.Text == TalteNex._87)
            {
                m_clsDeviceManager.HM_DebugContinueRun();
                button_Pause.Text = TalteNex._86;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the controls, adds F5 as a shortcut for Mark, and wires the
        /// button, check box, combo box, timer and FormClosing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SliceMark));
            this.button_Stop = new DevComponents.DotNetBar.ButtonX();
            this.button_Mark = new DevComponents.DotNetBar.ButtonX();
            this.timer_ExecProcess = new System.Windows.Forms.Timer(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.button_Pause = new DevComponents.DotNetBar.ButtonX();
            this.button_RedPreview = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel6 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.numeric_WaitTime = new NumericTextBox.NumericTextBox();
            this.checkBox_Trigger = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_Repeat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel5 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.comboBox_DocList = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.textBox_CurrentProcess = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.progressBar_currentLayer = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.textBox_Info = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBox_TotalProcess = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_MarkStatue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.progressBar_Total = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textBoxX_PerTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_MarkCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxXTotalTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxXMarkTotalCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.panelEx1.SuspendLayout();
            this.groupPanel6.SuspendLayout();
            this.groupPanel5.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Stop
            // 
            this.button_Stop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Stop.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_Stop, "button_Stop");
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // button_Mark
            // 
            this.button_Mark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Mark.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_Mark, "button_Mark");
            this.button_Mark.Name = "button_Mark";
            this.button_Mark.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.button_Mark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Mark.Click += new System.EventHandler(this.button_Mark_Click);
            // 
            // timer_ExecProcess
            // 
            this.timer_ExecProcess.Tick += new System.EventHandler(this.timer_ExeProcess_Tick);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.button_Pause);
            this.panelEx1.Controls.Add(this.button_RedPreview);
            this.panelEx1.Controls.Add(this.groupPanel6);
            this.panelEx1.Controls.Add(this.button_Mark);
            this.panelEx1.Controls.Add(this.groupPanel5);
            this.panelEx1.Controls.Add(this.button_Stop);
            this.panelEx1.Controls.Add(this.groupPanel1);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // button_Pause
            // 
            this.button_Pause.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Pause.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_Pause, "button_Pause");
            this.button_Pause.Name = "button_Pause";
            this.button_Pause.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Pause.Click += new System.EventHandler(this.button_Pause_Click);
            // 
            // button_RedPreview
            // 
            this.button_RedPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_RedPreview.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_RedPreview, "button_RedPreview");
            this.button_RedPreview.Name = "button_RedPreview";
            this.button_RedPreview.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_RedPreview.Click += new System.EventHandler(this.button_RedPreview_Click);
            // 
            // groupPanel6
            // 
            this.groupPanel6.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel6.Controls.Add(this.numeric_WaitTime);
            this.groupPanel6.Controls.Add(this.checkBox_Trigger);
            this.groupPanel6.Controls.Add(this.checkBox_Repeat);
            this.groupPanel6.Controls.Add(this.labelX8);
            this.groupPanel6.Controls.Add(this.labelX9);
            resources.ApplyResources(this.groupPanel6, "groupPanel6");
            this.groupPanel6.Name = "groupPanel6";
            this.groupPanel6.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel6.Style.BackColorGradientAngle = 90;
            this.groupPanel6.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel6.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderBottomWidth = 1;
            this.groupPanel6.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel6.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderLeftWidth = 1;
            this.groupPanel6.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderRightWidth = 1;
            this.groupPanel6.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderTopWidth = 1;
            this.groupPanel6.Style.CornerDiameter = 4;
            this.groupPanel6.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel6.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel6.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel6.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel6.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel6.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // numeric_WaitTime
            // 
            this.numeric_WaitTime.AllowEmptyText = false;
            this.numeric_WaitTime.AllowEqualToMaximumLimit = true;
            this.numeric_WaitTime.AllowEqualToMinimumLimit = true;
            this.numeric_WaitTime.AllowIntegersOnly = true;
            this.numeric_WaitTime.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_WaitTime.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_WaitTime, "numeric_WaitTime");
            this.numeric_WaitTime.MaximumAllowed = 3.4028E+38F;
            this.numeric_WaitTime.MinimumAllowed = 0F;
            this.numeric_WaitTime.Name = "numeric_WaitTime";
            this.numeric_WaitTime.NegativeNotAllowed = false;
            this.numeric_WaitTime.ShowErrorMessageAtTextChange = true;
            this.numeric_WaitTime.ShowScientificNotations = false;
            this.numeric_WaitTime.ShowWatermarkText = true;
            this.numeric_WaitTime.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_WaitTime.TextBoxValue = 0F;
            this.numeric_WaitTime.TextFormat = "g5";
            this.numeric_WaitTime.Tooltip = "";
            this.numeric_WaitTime.WatermarkText = "";
            this.numeric_WaitTime.ZeroNotAllowed = false;
            // 
            // checkBox_Trigger
            // 
            resources.ApplyResources(this.checkBox_Trigger, "checkBox_Trigger");
            this.checkBox_Trigger.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Trigger.Name = "checkBox_Trigger";
            this.checkBox_Trigger.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Trigger.CheckedChanged += new System.EventHandler(this.checkBox_Trigger_CheckedChanged);
            // 
            // checkBox_Repeat
            // 
            resources.ApplyResources(this.checkBox_Repeat, "checkBox_Repeat");
            this.checkBox_Repeat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Repeat.Name = "checkBox_Repeat";
            this.checkBox_Repeat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Repeat.CheckedChanged += new System.EventHandler(this.checkBox_Repeat_CheckedChanged);
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Name = "labelX8";
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Name = "labelX9";
            // 
            // groupPanel5
            // 
            this.groupPanel5.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel5.Controls.Add(this.comboBox_DocList);
            this.groupPanel5.Controls.Add(this.textBox_CurrentProcess);
            this.groupPanel5.Controls.Add(this.labelX7);
            this.groupPanel5.Controls.Add(this.progressBar_currentLayer);
            this.groupPanel5.Controls.Add(this.textBox_Info);
            this.groupPanel5.Controls.Add(this.textBox_TotalProcess);
            this.groupPanel5.Controls.Add(this.textBoxX_MarkStatue);
            this.groupPanel5.Controls.Add(this.progressBar_Total);
            resources.ApplyResources(this.groupPanel5, "groupPanel5");
            this.groupPanel5.Name = "groupPanel5";
            this.groupPanel5.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel5.Style.BackColorGradientAngle = 90;
            this.groupPanel5.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel5.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderBottomWidth = 1;
            this.groupPanel5.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel5.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderLeftWidth = 1;
            this.groupPanel5.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderRightWidth = 1;
            this.groupPanel5.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderTopWidth = 1;
            this.groupPanel5.Style.CornerDiameter = 4;
            this.groupPanel5.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel5.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel5.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel5.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel5.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel5.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // comboBox_DocList
            // 
            this.comboBox_DocList.DisplayMember = "Text";
            this.comboBox_DocList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_DocList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DocList.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_DocList, "comboBox_DocList");
            this.comboBox_DocList.Name = "comboBox_DocList";
            this.comboBox_DocList.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBox_DocList.SelectedIndexChanged += new System.EventHandler(this.comboBox_DocList_SelectedIndexChanged);
            // 
            // textBox_CurrentProcess
            // 
            this.textBox_CurrentProcess.Border.Class = "TextBoxBorder";
            this.textBox_CurrentProcess.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBox_CurrentProcess, "textBox_CurrentProcess");
            this.textBox_CurrentProcess.Name = "textBox_CurrentProcess";
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Name = "labelX7";
            // 
            // progressBar_currentLayer
            // 
            this.progressBar_currentLayer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.progressBar_currentLayer, "progressBar_currentLayer");
            this.progressBar_currentLayer.Name = "progressBar_currentLayer";
            // 
            // textBox_Info
            // 
            this.textBox_Info.Border.Class = "TextBoxBorder";
            this.textBox_Info.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBox_Info, "textBox_Info");
            this.textBox_Info.Name = "textBox_Info";
            // 
            // textBox_TotalProcess
            // 
            this.textBox_TotalProcess.Border.Class = "TextBoxBorder";
            this.textBox_TotalProcess.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBox_TotalProcess, "textBox_TotalProcess");
            this.textBox_TotalProcess.Name = "textBox_TotalProcess";
            // 
            // textBoxX_MarkStatue
            // 
            this.textBoxX_MarkStatue.BackColor = System.Drawing.Color.Orange;
            this.textBoxX_MarkStatue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_MarkStatue, "textBoxX_MarkStatue");
            this.textBoxX_MarkStatue.Name = "textBoxX_MarkStatue";
            this.textBoxX_MarkStatue.ReadOnly = true;
            // 
            // progressBar_Total
            // 
            this.progressBar_Total.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.progressBar_Total, "progressBar_Total");
            this.progressBar_Total.Name = "progressBar_Total";
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.textBoxX_PerTime);
            this.groupPanel1.Controls.Add(this.textBoxX_MarkCount);
            this.groupPanel1.Controls.Add(this.textBoxXTotalTime);
            this.groupPanel1.Controls.Add(this.textBoxXMarkTotalCount);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.labelX5);
            this.groupPanel1.Controls.Add(this.labelX6);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // textBoxX_PerTime
            // 
            this.textBoxX_PerTime.Border.Class = "TextBoxBorder";
            this.textBoxX_PerTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_PerTime, "textBoxX_PerTime");
            this.textBoxX_PerTime.Name = "textBoxX_PerTime";
            this.textBoxX_PerTime.ReadOnly = true;
            // 
            // textBoxX_MarkCount
            // 
            this.textBoxX_MarkCount.Border.Class = "TextBoxBorder";
            this.textBoxX_MarkCount.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_MarkCount, "textBoxX_MarkCount");
            this.textBoxX_MarkCount.Name = "textBoxX_MarkCount";
            this.textBoxX_MarkCount.ReadOnly = true;
            // 
            // textBoxXTotalTime
            // 
            this.textBoxXTotalTime.Border.Class = "TextBoxBorder";
            this.textBoxXTotalTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxXTotalTime, "textBoxXTotalTime");
            this.textBoxXTotalTime.Name = "textBoxXTotalTime";
            this.textBoxXTotalTime.ReadOnly = true;
            // 
            // textBoxXMarkTotalCount
            // 
            this.textBoxXMarkTotalCount.Border.Class = "TextBoxBorder";
            this.textBoxXMarkTotalCount.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxXMarkTotalCount, "textBoxXMarkTotalCount");
            this.textBoxXMarkTotalCount.Name = "textBoxXMarkTotalCount";
            this.textBoxXMarkTotalCount.ReadOnly = true;
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Name = "labelX4";
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Name = "labelX5";
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Name = "labelX6";
            // 
            // SliceMark
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SliceMark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TcpMark_FormClosing);
            this.panelEx1.ResumeLayout(false);
            this.groupPanel6.ResumeLayout(false);
            this.groupPanel6.PerformLayout();
            this.groupPanel5.ResumeLayout(false);
            this.groupPanel5.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
