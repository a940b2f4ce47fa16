/*
 * Drives an offline marking session that downloads one or more UDM bin files to a connected
 * device, one after another. The caller hands over the device manager with setDevicemange and the
 * work with one of the setFileList overloads before the form loads: CAD documents are first turned
 * into udm<i>.bin files, while a list of paths is sent as given. Load clears the device task
 * slots, starts the solid background thread and sends the first file. The device then posts stream
 * messages to the form handle, and the stream-end handler flashes the task and sets solidFlag so
 * the thread sends the next file. The form closes once downloadIndex reaches the number of files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using DevComponents.DotNetBar;

namespace JalraNex
{
    public class ManyOutMachineMarkForm : DevComponents.DotNetBar.Office2007Form
    {
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.ComponentModel.IContainer components = null;

        List<frmCadDoc> m_DocList = new List<frmCadDoc>();
        /// <summary>
        /// Never read or written in this form.
        /// </summary>
        private GlobalManager.FootTouchParameter m_FootTouchParameter = new GlobalManager.FootTouchParameter();
        private HM_CSComm.clsDeviceManager m_clsDeviceManager = null;
        /// <summary>
        /// Counts the files already flashed, so it is also the position of the next file in
        /// m_DocIndexList or udmList and the device task index written for it.
        /// </summary>
        private int downloadIndex = 0;
        /// <summary>
        /// Position in m_DocList of the document that processCommonMarkMode converts; StartMark
        /// sets it before each call.
        /// </summary>
        private int currentDocIndex = 0;
        /// <summary>
        /// Indices into m_DocList of the documents whose bin files were generated; failed documents
        /// are left out, so file names keep the original document index.
        /// </summary>
        private List<int> m_DocIndexList = new List<int>();
        private int udmLength = 35000;    //试图的宽度  换算至 200 120     一个像素对应 600um
        private int nOutMachineMode = 0;       //脱机模式 0- 脱机文档， 1-udmlist
        private List<string> udmList = new List<string>();   //udmlist
        /// <summary>
        /// True only when the last non-empty setFileList call received more than one entry; Load
        /// then refuses to run while the device running status reads 0.
        /// </summary>
        private bool bManyOut = false;
        /// <summary>
        /// 控制下载线程，需要外部insert操作
        /// </summary>
        private volatile int solidFlag = 1;
        /// <summary>
        /// bin文件名字符串
        /// </summary>
        private string binFileNameStr = null;
        private Thread solidThread = null;

        /// <summary>
        /// Saves the global UDM length and enlarges it 100 times for the whole session, for example
        /// 35000 becomes 3500000; FormClosing writes the saved value back.
        /// </summary>
        public ManyOutMachineMarkForm()
        {
            InitializeComponent();
            getUDMLength();
            setUDMLength(100);
            this.CenterToScreen();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManyOutMachineMarkForm));
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // progressBarX1
            // 
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.Name = "progressBarX1";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // ManyOutMachineMarkForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.progressBarX1);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ManyOutMachineMarkForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManyOutMachineMarkForm_FormClosing);
            this.Load += new System.EventHandler(this.ManyOutMachineMarkForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void setUDMLength(int nScale)
        {
            GlobalManager.UDM_BinSet.UDM_Length = udmLength * nScale;
        }
        private void getUDMLength()
        {
            udmLength = GlobalManager.UDM_BinSet.UDM_Length;
        }

        /// <summary>
        /// Stream messages arrive here because DownLoadUdmAndRun passes this form's handle to the
        /// device manager.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd:
                    Console.WriteLine("脱机下载： " + downloadIndex.ToString());
                    _processStreamEndMsg();
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamProgress:
                    // The stream download fills only the first half of the bar, so a progress
                    // value of 100 shows as 50; the flash wait in _processStreamEndMsg fills the
                    // rest.
                    progressBarX1.Value = (int)m.LParam / 2;
                    break;
            }
            base.DefWndProc(ref m);
        }

        #region 消息处理函数
        /// <summary>
        /// 下载任务完成处理
        /// </summary>
        private void _processStreamEndMsg()
        {
            // A lost connection ends the whole session, not just this file.
            if (m_clsDeviceManager._CheckConnectionState() != HM_Common.enumResult.HM_OK)
            {
                this.Close();

                return;
            }



            int status = 0;
            m_clsDeviceManager.RegRead_Int32(CommandDefine.LSYSTEM_RUNNING_STATUS, ref status);
            // The running status chooses the task flag value: 1 when it reads 0, otherwise 2.
            if (status == 0)
            {
                m_clsDeviceManager.RegWrite_Int32(CommandDefine.LSYSTEM_MARKTASK_FLAG, 1);
            }
            else
            {
                m_clsDeviceManager.RegWrite_Int32(CommandDefine.LSYSTEM_MARKTASK_FLAG, 2);    // 双头标配
            }

            m_clsDeviceManager.RegWrite_Int32(CommandDefine.SYSTEM_MARKTASK_WRITING_FLAG, 1);
            m_clsDeviceManager.RegWrite_Int32(CommandDefine.SYSTEM_MARKTASK_INDEX, downloadIndex);

            // In list mode binFileNameStr is set only in Load, so this size check reads the file
            // set there.
            FileInfo fi = new FileInfo(binFileNameStr);
            long ft = fi.Length;

            // With running status 0, a file larger than 2 MiB (2097152 bytes) stops the session
            // before it is written to flash.
            if (status == 0 && ft > 2 * 1024 * 1024)
            {
                System.Windows.Forms.MessageBox.Show(TalteNex._109);
                this.Close();
                return;
            }

            m_clsDeviceManager.HM_SystemUDMWriteToFlash(true);
            // Incremented before the completion check below, so after the last file it equals the
            // count.
            downloadIndex++;
            int flagg = 1;
            int i = 0;
            // Polls the writing flag until the device clears it, but only while status is 1; with
            // status 0 the body runs once and the loop ends.
            do
            {
                m_clsDeviceManager.RegRead_Int32(CommandDefine.SYSTEM_MARKTASK_WRITING_FLAG, ref flagg);
                i++;
                progressBarX1.Value = 50 + (i / 2);
            }
            while (flagg == 1 && status == 1);
            progressBarX1.Value = 100;

            // Wakes the solid thread, which starts the next download if any files remain.
            solidFlag = 0; //trigger a new brun
            Console.WriteLine("OK");
            if (nOutMachineMode == 0)
            {
                if (downloadIndex == m_DocIndexList.Count)
                {
                    System.Windows.Forms.MessageBox.Show("OK");
                    this.Close();
                }
            }
            else
            {
                if (downloadIndex == udmList.Count)
                {
                    System.Windows.Forms.MessageBox.Show("OK");
                    this.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs on a background thread and spins constantly, waiting for _processStreamEndMsg to
        /// set solidFlag to 0. It resets the flag first so each stream end starts at most one
        /// download. The progress bar is reset through Invoke because this is not the UI thread.
        /// </summary>
        private void solid()
        {

            while (true)
            {
                if (solidFlag == 0) //线程控制
                {
                    solidFlag = 1;
                    if (nOutMachineMode == 0 && m_DocIndexList.Count > downloadIndex)
                    {
                        binFileNameStr = null;
                        binFileNameStr = AppDomain.CurrentDomain.BaseDirectory + "udm" + m_DocIndexList[downloadIndex].ToString() + ".bin";
                        this.Invoke(new MethodInvoker(delegate() { progressBarX1.Value = 0; }));
                        DownLoadUdmAndRun(binFileNameStr);
                        Console.WriteLine("DownLoadUdmAndRun : " + binFileNameStr);
                    }
                    else if (nOutMachineMode == 1 && udmList.Count > downloadIndex)
                    {
                        DownLoadUdmAndRun(udmList[downloadIndex]);
                    }
                }
            }
        }
        /// <summary>
        /// 标记开始
        /// </summary>
        /// <returns></returns>
        public int StartMark()
        {
            // A disconnected device or an empty document list makes this a no-op; the return value
            // is 0 in every case.
            if (m_clsDeviceManager._CheckConnectionState() == HM_Common.enumResult.HM_OK)
            {
                if (m_DocList.Count == 0) return 0;
                m_clsDeviceManager.HM_RegWrite_AsInt(CommandDefine.LSYSTEM_MARKTASK_FLAG, 0, 4);

                for (int i = 0; i < m_DocList.Count; ++i)
                {
                    currentDocIndex = i;
                    // This local shadows the field; the field is set only afterwards, for the
                    // first file sent.
                    string binFileNameStr = AppDomain.CurrentDomain.BaseDirectory + "udm" + i.ToString() + ".bin";
                    bool bb = processCommonMarkMode(1, binFileNameStr);
                    if (bb == true)
                    {
                        m_DocIndexList.Add(i);
                    }
                }
                // Example: with three documents where document 1 fails, the list is [0, 2],
                // udm0.bin is sent now and udm2.bin after the first stream end, and the session
                // finishes when downloadIndex reaches 2.
                if (m_DocIndexList.Count > 0)
                {
                    binFileNameStr = AppDomain.CurrentDomain.BaseDirectory + "udm" + m_DocIndexList[0].ToString() + ".bin";
                    DownLoadUdmAndRun(binFileNameStr);//开启线程写材料头
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds one bin file from the document at currentDocIndex and returns false, after
        /// showing a message, if the document is outside the valid area or has no mark entities.
        /// The file is deleted first and then rebuilt: the main program opens with an output pin
        /// write, writes the document's default parameters, disables fly marking, writes shape data
        /// in the format chosen by m_UDMSaveMode, jumps to the origin, writes the stand-by output
        /// signal value and closes before saving. A save mode other than 0, 1 or 2 writes no shape
        /// data.
        /// </summary>
        private bool processCommonMarkMode(int nMode, string binfileStr)
        {
            //清理此前设置
            foreach (frmCadDoc item in m_DocList)
            {
                // Called on every document, not just the one being converted.
                item.ReBackIndex();
            }
            frmCadDoc cadDoc = m_DocList[currentDocIndex];
            Console.WriteLine("当前文档 " + currentDocIndex.ToString());

            if (!cadDoc.MarkInValidArea())
            {
                MessageBox.Show(TalteNex._7);
                return false;
            }

            if (cadDoc.GetMarkEntityCount() == 0)
            {
                MessageBox.Show(TalteNex._8);
                return false;
            }

            if (System.IO.File.Exists(binfileStr))
            {
                System.IO.File.Delete(binfileStr);
            }

            LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator dalUdmBuffer = new LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator(binfileStr);

            dalUdmBuffer.Gen_Main();

            dalUdmBuffer.Gen_OutPutPinValue_Card(0,0);  //第一次运行电压 0v
            cadDoc.UDMGenBin_DefaultParameter(nMode, cadDoc.MarkType(), ref dalUdmBuffer);
            cadDoc.UnEnableFlyMark(ref dalUdmBuffer);
            int ret_CountNumber = 0;
            int ret_DuplicationNumber = 0;
            if (GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode == 0)
            {
                ret_CountNumber = cadDoc.writeShapeMarkData_bin(ref dalUdmBuffer, ret_DuplicationNumber, false);
            }
            else if (GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode == 1)
            {
                ret_CountNumber = cadDoc.write3DSlicedData_bin_UDM(ref dalUdmBuffer);
            }
            else if (GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode == 2)
            {
                ret_CountNumber = cadDoc.write3DShapeMarkData_bin(ref dalUdmBuffer, false);
            }
            dalUdmBuffer.Gen_Jump(0.0f, 0.0f, 0.0f);

            // 脱机状态返回电压
            dalUdmBuffer.Gen_OutPutPinValue_Card(1, (uint)GlobalManager.HM_GlobalData._SystemParam.m_OutSignalStand);

            dalUdmBuffer.End_Main();
            //写入文件
            dalUdmBuffer.SaveToFile(binfileStr);

            return true;
        }

        /// <summary>
        /// Called from the UI thread and from the solid thread, so the window handle is read
        /// through Invoke. Returns 0 when the device manager accepts the download and -1 otherwise;
        /// the callers in this form ignore the result.
        /// </summary>
        public int DownLoadUdmAndRun(string binFileStr)
        {
            int result = -1;
            int ret;
            IntPtr hdl = IntPtr.Zero;

            this.Invoke(new MethodInvoker(delegate()
            {
                hdl = this.Handle;
            }));

            ret = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileStr, 0, hdl, 0);

            if (0 != ret)
            {
                result = -1;
            }
            else
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Cancels any running stream, waits 100 ms, then goes through task indices 0 to 15,
        /// selecting each and calling the flash write with false, before the first new download.
        /// </summary>
        private void clear()
        {
            int i;
            m_clsDeviceManager.HM_StreamDownloadCancel();
            Thread.Sleep(100);
            for (i = 0; i < 16; i++)
            {
                m_clsDeviceManager.RegWrite_Int32(CommandDefine.SYSTEM_MARKTASK_INDEX, i);
                m_clsDeviceManager.HM_SystemUDMWriteToFlash(false);
            }
        }

        /// <summary>
        /// Must run before the form loads, because Load reads from this manager straight away.
        /// Returns 0 when the connection check passes and 1 otherwise, but keeps the reference in
        /// both cases.
        /// </summary>
        public int setDevicemange(ref HM_CSComm.clsDeviceManager _clsDeviceManager)
        {
            int result = 0;
            m_clsDeviceManager = _clsDeviceManager;
            if (m_clsDeviceManager._CheckConnectionState() == HM_Common.enumResult.HM_OK)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
        }

        private void ManyOutMachineMarkForm_Load(object sender, EventArgs e)
        {
            int status = 0;
            m_clsDeviceManager.RegRead_Int32(CommandDefine.LSYSTEM_RUNNING_STATUS, ref status);
            if (bManyOut && status == 0)
            {
                System.Windows.Forms.MessageBox.Show(TalteNex._113);
                this.Close();
                return;
            }

            // Runs before the solid thread starts and before the first download, so the new files
            // go to a cleared device.
            clear();   //清除设备上一记录

            solidThread = new Thread(solid);   //处理下载线程
            solidThread.Start();

            // Only the first file is sent here; every later one is started by the solid thread
            // after a stream end.
            if (nOutMachineMode == 0)
            {
                this.StartMark();
            }
            else
            {
                if (udmList.Count > 0)
                {
                    binFileNameStr = udmList[0];
                    this.DownLoadUdmAndRun(binFileNameStr);
                }
            }

        }


        private void ManyOutMachineMarkForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Restores the UDM length saved by the constructor.
            setUDMLength(1);
            if (solidThread != null)
            {
                if (solidThread.IsAlive)
                {
                    // The solid thread never leaves its loop by itself, so it is aborted here.
                    solidThread.Abort();
                }
            }
        }

        /// <summary>
        /// Clears only the document list. An empty or null argument leaves the mode and bManyOut as
        /// they were.
        /// </summary>
        public void setFileList(List<frmCadDoc> docList)
        {
            m_DocList.Clear();
            if (docList != null && docList.Count > 0)
            {
                nOutMachineMode = 0;
                int filecount = docList.Count;
                if (filecount > 1)
                {
                    bManyOut = true;
                }
                else
                {
                    bManyOut = false;
                }
                for (int i = 0; i < filecount; i++)
                {
                    m_DocList.Add(docList[i]);
                }
            }
        }

        /// <summary>
        /// Path list for list mode; each path is sent unchanged and never regenerated. Like the
        /// document overload, an empty or null list leaves the mode and bManyOut unchanged.
        /// </summary>
        public void setFileList(List<string> fileList)
        {
            udmList.Clear();
            if (fileList != null && fileList.Count > 0)
            {
                nOutMachineMode = 1;
                int filecount = fileList.Count;
                if (filecount > 1)
                {
                    bManyOut = true;
                }
                else
                {
                    bManyOut = false;
                }
                for (int i = 0; i < filecount; i++)
                {
                    udmList.Add(fileList[i]);
                }
            }
        }
    }
}
