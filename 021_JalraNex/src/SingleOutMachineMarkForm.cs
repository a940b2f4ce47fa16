/*
 * Borderless progress window that sends a generated mark program to a device and then has the
 * device store it in flash. setDevicemange must supply the device manager, and the frmCadDoc
 * constructor must supply the document, before the form is shown, because Load clears flash
 * addresses and starts downloading udm.bin at once. The device reports download progress and the
 * end of each stream as window messages. At stream end, if the previous generated packet was
 * flagged incomplete, a worker thread builds udm1.bin as the next packet and downloads it;
 * otherwise the flash write runs and the form closes.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.IO;

namespace JalraNex
{
    public partial class SingleOutMachineMarkForm : Office2007Form
    {
        /// <summary>
        /// Message numbers the device posts to this form's Handle during a stream download;
        /// DefWndProc dispatches on them.
        /// </summary>
        const int WM_UDM_DOWNLOAD = 6011;
        const int WM_STREAM_END = 6012;
        /// <summary>
        /// Device register addresses, read and written through m_clsDeviceManager.
        /// </summary>
        const uint REG_UDM_WRITED_UI = 0x1FE1063C;
        const uint REG_CURRENT_FLASH_ADDR = 0x1FE10640;
        const uint REG_SYS_CMD_OEM_MODE = 0x1FE10650;
        const uint REG_UDM_CONTROL_SAVE_MODE = 0x1FE10654;

        frmCadDoc m_doc = null;
        HM_CSComm.clsDeviceManager m_clsDeviceManager = null;
        /// <summary>
        /// Index of the current generated packet; 0 marks the first packet, which carries the main
        /// header and default parameters.
        /// </summary>
        uint m_nCreateMarkPackerCount = 0;
        /// <summary>
        /// Set to -1 when a generated packet ended before all shape data was written, so the next
        /// stream-end message builds another packet instead of finishing.
        /// </summary>
        int m_nMarkDataCreateStatue = 0;
        /// <summary>
        /// When false, DefWndProc passes the custom messages straight to the base without handling
        /// them.
        /// </summary>
        bool m_bReciveEnable = true;
        bool m_bStopFlag = false;
        /// <summary>
        /// Worker that runs ContinueMark; a new worker is started for each follow-up packet.
        /// </summary>
        System.Threading.Thread thread = null;

        GlobalManager.FootTouchParameter m_FootTouchParameter = new GlobalManager.FootTouchParameter();

        public SingleOutMachineMarkForm()
        {
            InitializeComponent();
        }
        public SingleOutMachineMarkForm(frmCadDoc doc)
        {
            InitializeComponent();
            m_doc = doc;

            m_FootTouchParameter.nDelay = (uint)GlobalManager.HM_GlobalData._SystemParam.m_TouchDelayms;
            m_FootTouchParameter.nTimesValid = (uint)GlobalManager.HM_GlobalData._SystemParam.m_TouchNumValid;
            // Touch mode 0 maps to trigger 0, and any other mode maps to 1.
            if (GlobalManager.HM_GlobalData._SystemParam.m_TouchMode == 0)
            {
                m_FootTouchParameter.nIOTrigger = 0;
            }
            else
            {
                m_FootTouchParameter.nIOTrigger = 1;
            }
            this.CenterToScreen();
        }

        /// <summary>
        /// Downloads udm.bin from the application's base directory; the result of DownLoadUdmAndRun
        /// is not passed on, and StartMark returns 0.
        /// </summary>
        public int StartMark()
        {
            string strDirPath = AppDomain.CurrentDomain.BaseDirectory;
            string strFilePath = strDirPath + "udm.bin";
            int m_value = -1;
            m_value = DownLoadUdmAndRun(strFilePath);
            return 0;
        }
        /// <summary>
        /// Stores the reference whatever the outcome, then returns 0 when the connection check
        /// reports HM_OK and 1 otherwise.
        /// </summary>
        public int setDevicemange(ref HM_CSComm.clsDeviceManager _clsDeviceManager)
        {
            int nRes = 0;
            m_clsDeviceManager = _clsDeviceManager;
            if (m_clsDeviceManager._CheckConnectionState() == HM_Common.enumResult.HM_OK)
            {
                nRes = 0;
            }
            else
            {
                nRes = 1;
            }
            return nRes;
        }
        public int DownLoadUdmAndRun(string binFileNameStr)
        {
            FileInfo fInfo = new FileInfo(binFileNameStr);
            long file_size = fInfo.Length;
            // 41943040 bytes is 40 MiB; a larger file shows message _14 and returns -1 before any
            // device call. FileInfo.Length throws FileNotFoundException when the file is absent.
            if (file_size > 41943040)
            {
                MessageBox.Show(EvdeVioResource._14);
                return -1;
            }

            int value = -1;
            bool bUsbCardFlag = false;
            int nRes = 0;

            // Invoke runs the call on the UI thread, because ContinueMark calls this method from a
            // worker thread; passing Handle lets the device post its messages back to this form.
            this.Invoke(new EventHandler((s, ex) =>
            {
                nRes = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, Handle, m_nCreateMarkPackerCount);
            }));

            if (nRes != (int)HM_Common.enumResult.HM_OK)
            {
                MessageBox.Show(EvdeVioResource._9);
                value = -1;
                this.Invoke(new EventHandler((s, ex) =>
                {
                    this.Close();
                }));
            }
            else
            {
                value = 0;
            }
            return value;
        }

        protected override void DefWndProc(ref Message m)
        {
            if (m_bReciveEnable)
            {
                switch (m.Msg)
                {
                    case WM_STREAM_END:
                        _processStreamEndMsg();
                        break;
                    case WM_UDM_DOWNLOAD:
                        {
                            // LParam carries the percentage: a value of 42 sets the bar to 42 and
                            // the label to "42%".
                            progressBarX1.Value = (int)m.LParam;
                            labelX_DownLoadPercent.Text = ((int)m.LParam).ToString() + "%";
                        }
                        break;
                    default:
                        break;
                }
            }
            // Base handling runs for every message, the custom ones included.
            base.DefWndProc(ref m);
        }

        private void _processStreamEndMsg()
        {
            if (HM_Common.enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }
            else
            {
                // -1 means shape data remains, so a worker thread builds and downloads the next
                // packet instead of writing to flash.
                if (m_nMarkDataCreateStatue == -1)
                {
                    if (thread != null)
                    {
                        thread.Abort();
                        thread = null;
                    }
                    this.Invoke(new EventHandler((s, ex) =>
                    {
                        thread = new System.Threading.Thread(ContinueMark);
                        thread.Start();
                    }));
                    return;
                }
                DownLoadSaveAndRun();
                return;
            }

        }

        private void ContinueMark()
        {
            // The counter is incremented before generation, so processCommonMarkMode skips the
            // header part; UDM_PacketIndex advances with it.
            m_nCreateMarkPackerCount++;
            GlobalManager.UDM_BinSet.UDM_PacketIndex++;
            string strDir = AppDomain.CurrentDomain.BaseDirectory;
            string strSetFilePath = strDir + "udm1.bin";
            m_nMarkDataCreateStatue = 0;
            processCommonMarkMode(1, strSetFilePath, 0);
            int m_value = -1;
            m_value = DownLoadUdmAndRun(strSetFilePath);
        }
        private void processCommonMarkMode(int nMode, string binfileStr, int nMarkCount)
        {
            if (File.Exists(binfileStr))
            {
                File.Delete(binfileStr);
            }

            LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator UDMGenerater = new LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator(binfileStr);
            // Only the first packet gets the main header, the default parameters and the fly-mark
            // disable.
            if (m_nCreateMarkPackerCount == 0)
            {
                UDMGenerater.Gen_Main();
                m_doc.UDMGenBin_DefaultParameter(nMode, m_doc.MarkType(), ref UDMGenerater);
                m_doc.UnEnableFlyMark(ref UDMGenerater);
            }

            int nCurIndex = 0;
            // MarkType 0 uses the 2D shape writer; any other type uses the 3D writer.
            if (m_doc.MarkType() == 0)
            {
                nCurIndex = m_doc.writeShapeMarkData_bin(ref UDMGenerater, nMarkCount, false);
            }
            else
            {
                nCurIndex = m_doc.write3DShapeMarkData_bin(ref UDMGenerater, false);
            }

            if (nCurIndex != -1)
            {
                m_nMarkDataCreateStatue = 0;
                UDMGenerater.Gen_Jump(0, 0, 0);
                UDMGenerater.End_Main();
            }
            else
            {
                // A -1 return ends the packet with a link to packet count+1 (packet 1 links to 2,
                // for example) and sets the status to -1.
                m_doc.writeNextAddr(ref UDMGenerater, (byte)(m_nCreateMarkPackerCount + 1));
                UDMGenerater.End_Main();
                m_nMarkDataCreateStatue = -1;
            }

            UDMGenerater.SaveToFile(binfileStr);
        }

        private void DownLoadSaveAndRun()
        {
            // Resets the packet state so the next job starts again from packet 0.
            m_nMarkDataCreateStatue = 0;
            m_nCreateMarkPackerCount = 0;
            GlobalManager.UDM_BinSet.UDM_PacketIndex = 0;
            int nCoaxMode = 0;
            m_clsDeviceManager.RegRead_Int32(REG_SYS_CMD_OEM_MODE, ref nCoaxMode);

            // OEM mode 0 selects save mode 1 together with a 2 MiB (2097152-byte) limit on
            // udm.bin; any other mode selects save mode 2.
            if (nCoaxMode == 0)
            {
                m_clsDeviceManager.RegWrite_Int32(REG_UDM_CONTROL_SAVE_MODE, 1);
            }
            else
            {
                m_clsDeviceManager.RegWrite_Int32(REG_UDM_CONTROL_SAVE_MODE, 2);
            }

            m_clsDeviceManager.RegWrite_Int32(REG_CURRENT_FLASH_ADDR, 0);
            string strDir = AppDomain.CurrentDomain.BaseDirectory;
            string strBinFilePath = strDir + "udm.bin";
            FileInfo fInfo = new FileInfo(strBinFilePath);
            long file_size = fInfo.Length;
            if ((nCoaxMode == 0) && (file_size > 2097152))
            {
                MessageBox.Show(EvdeVioResource._109);
                this.Close();
            }
            else
            {
                m_clsDeviceManager.HM_SystemUDMWriteToFlash(true);
                uint n_UI_WRITED_UDM = 1;
                int nIndex = 0;
                // When nCoaxMode is 1, this polls REG_UDM_WRITED_UI until it reads a value other
                // than 1; in any other mode the body runs once. The bar shows the read count
                // modulo 100, so 150 reads show 50.
                do
                {
                    m_clsDeviceManager.RegRead_Uint32(REG_UDM_WRITED_UI, ref n_UI_WRITED_UDM);
                    nIndex++;
                    progressBarX1.Value = nIndex % 100;
                }
                while ((n_UI_WRITED_UDM == 1) && (nCoaxMode == 1));

                MessageBox.Show("OK");
                this.Close();
            }
        }

        /// <summary>
        /// Calls clear and then StartMark, so m_clsDeviceManager must already be set when the form
        /// loads.
        /// </summary>
        private void SingleOutMachineMarkForm_Load(object sender, EventArgs e)
        {
            clear();
            StartMark();
        }

        private void clear()
        {
            // Writes flash addresses 0 through 14 in turn, calling HM_SystemUDMWriteToFlash(false)
            // after each one, before any new data is downloaded.
            for (int k = 0; k < 15; k++)
            {
                m_clsDeviceManager.RegWrite_Int32(REG_CURRENT_FLASH_ADDR, k);
                m_clsDeviceManager.HM_SystemUDMWriteToFlash(false);
            }
        }
    }
}
