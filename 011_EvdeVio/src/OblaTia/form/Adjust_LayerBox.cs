/*
 * Runs a box-size calibration at several Z heights and can drive the marking device for test
 * marks. The grid lists Z heights around a read-only middle row at z = 0, and the user enters the
 * measured X and Y lengths for each. exportCalib turns the measured rows into scale ratios, fits
 * curves of order nFitNum against Z, and writes layerBoxStruct followed by one structUdmPos per
 * row to a binary file, which importCalib reads back. layerBoxStruct is shared by the text boxes,
 * the grid builder and the import and export code. A mark raises MarkAction and downloads udm.bin,
 * and the device's window messages (progress, stream end, debug halt) then move the run forward,
 * repeating it while cycle marking is checked and Stop has not been pressed.
 */
using HM_CSComm;
using NumericTextBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using System.Threading;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using EvdeVio.Object.Dialog;

namespace OblaTia.form
{
    public partial class Adjust_LayerBox : Office2007Form
    {
        public event ObjectMarkAction MarkAction;

        public delegate void ObjectMarkAction(object sender, OptionMarkEventArgs e);

        public void DoEvenAction(float _zHeight, float _boxSize)
        {
            OptionMarkEventArgs onMarkAction = new OptionMarkEventArgs(_zHeight, _boxSize);
            MarkAction(this, onMarkAction);
        }

        public class OptionMarkEventArgs : EventArgs
        {
            public float zHeight;
            public float boxSize;

            public OptionMarkEventArgs(float _zHeight, float _boxSize)
            {
                zHeight = _zHeight;
                boxSize = _boxSize;
            }
        }


        /// <summary>
        /// Default calibration file in the application folder. Load and GetLayerBoxParam read it,
        /// and the Apply button overwrites it.
        /// </summary>
        private string filePath = AppDomain.CurrentDomain.BaseDirectory + "layerBoxZ.crtB";
        /// <summary>
        /// Rebuilt on each export: X ratio, Y ratio and Z for every measured row, in grid order,
        /// fed to the curve fit.
        /// </summary>
        private List<float> testListX = new List<float>();
        private List<float> testListY = new List<float>();
        private List<float> testListZ = new List<float>();
        /// <summary>
        /// Acts as the file header and the form's live settings: increment, height span, box size,
        /// fit order and fitted coefficients. Importing a file replaces all of it.
        /// </summary>
        private LayerBoxStruct layerBoxStruct = new LayerBoxStruct();

        /// <summary>
        /// Replaced by SetDeviceManager when a shared instance is handed in.
        /// </summary>
        private clsDeviceManager m_clsDeviceManager = new clsDeviceManager();

        /// <summary>
        /// Cleared when a mark starts and set by Stop, Close and _processStopMark. The debug-halt
        /// handler checks it to end a cycle-marking loop.
        /// </summary>
        private bool stopMark = false;

        /// <summary>
        /// Stream file sent to the device on every marking pass, including each repeat in cycle
        /// mode.
        /// </summary>
        private string binfileStr = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";

        public Adjust_LayerBox()
        {
            InitializeComponent();
            this.CenterToScreen();
        }

        /// <summary>
        /// Restores the last applied calibration if the default file exists, otherwise builds a
        /// default grid. The global calibrating flag set here is cleared by Close and by
        /// FormClosed.
        /// </summary>
        private void Adjust_LayerBox_Load(object sender, EventArgs e)
        {
            if (File.Exists(filePath))
            {
                importCalib(filePath);
            }
            else
            {
                formInitinal();
            }
            GlobalManager.HM_GlobalData.bLayerBoxCalibing = true;
        }

        /// <summary>
        /// These defaults match the designer's initial text box values (1, 10, 100), so the grid
        /// agrees with what is shown. Combo index 0 corresponds to nFitNum 2 through the index + 2
        /// mapping.
        /// </summary>
        private void formInitinal()
        {
            layerBoxStruct.fIncre = 1;
            layerBoxStruct.heightZ = 10;
            layerBoxStruct.boxSize = 100;
            comboBoxEx_FitNum.SelectedIndex = 0;
            layerBoxStruct.nFitNum = 2;
            dataGridInitinal();
        }


        ///*****************序列化
        public Byte[] StructToBytes(object structObj)
        {
            //获取结构大小
            int size = Marshal.SizeOf(structObj);
            //创建byte数组
            byte[] bytes = new byte[size];
            //分配结构大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            //将结构copy到内存空间
            Marshal.StructureToPtr(structObj, structPtr, false);
            //从内存空间拷贝到byte数组
            Marshal.Copy(structPtr, bytes, 0, size);
            // 释放内存空间
            Marshal.FreeHGlobal(structPtr);
            //返回byte数组
            return bytes;
        }

        /// <summary>
        /// 读取指定路径文件的指定结构的内容
        /// </summary>
        /// <param name="StructObj"></param>
        private void BytesToStruct(string filePath, out structUdmPos[] StructObj)
        {
            // The file is one LayerBoxStruct header followed by structUdmPos records. Integer
            // division drops any trailing partial record. For example, with a 100-byte header and
            // 16-byte records, a 265-byte file gives 10 records.
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            int fileLen = (int)(fs.Length);
            int structLen = Marshal.SizeOf(typeof(structUdmPos));
            int structHeaderLen = Marshal.SizeOf(typeof(LayerBoxStruct));

            int recordCount = (fileLen - structHeaderLen) / structLen;
            StructObj = new structUdmPos[recordCount];
            byte[] bytes = new byte[fileLen];
            fs.Read(bytes, 0, fileLen);
            byte[] bytesHeader = new byte[structHeaderLen];
            Array.Copy(bytes, 0, bytesHeader, 0, structHeaderLen);
            // The whole header, including fit order and coefficients, replaces layerBoxStruct
            // here. A file shorter than the header throws before this point, and importCalib's
            // catch shows the message.
            layerBoxStruct = (LayerBoxStruct)BytesToStruct(bytesHeader, typeof(LayerBoxStruct));

            byte[] bytesTest = new byte[structLen];

            for (int i = 0; i < StructObj.Length; i++)
            {
                // Record i starts just past the header at offset i * structLen. The buffer can be
                // reused because each record is converted into a new struct value.
                Array.Copy(bytes, i * structLen + structHeaderLen, bytesTest, 0, structLen);

                StructObj[i] = (structUdmPos)BytesToStruct(bytesTest, typeof(structUdmPos));
            }
            fs.Close();
        }

        // 从一个Byte[] 中获取一个结构体
        public object BytesToStruct(Byte[] bytes, Type strType)
        {
            // Returns null rather than throwing when the bytes are fewer than the struct size. The
            // bytes go through an unmanaged buffer of exactly that size, which is freed before
            // returning.
            int size = Marshal.SizeOf(strType);
            if (size > bytes.Length)
            {
                return null;
            }
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            //将byte数组拷贝到分配好的内存空间
            Marshal.Copy(bytes, 0, structPtr, size);
            //将内存空间转换为目标结构体
            object obj = Marshal.PtrToStructure(structPtr, strType);
            //释放内存空间
            Marshal.FreeHGlobal(structPtr);
            //返回结构体
            return obj;
        }

        /// <summary>
        /// Writing to the default path makes this calibration the one that Load and
        /// GetLayerBoxParam pick up next.
        /// </summary>
        private void buttonX_Apply_Click(object sender, EventArgs e)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            exportCalib(filePath);
        }

        /// <summary>
        /// Invalid text leaves the stored increment and the grid unchanged. A valid change rebuilds
        /// the grid but keeps the measured values that still line up (see refreshDataGrid). The two
        /// handlers below work the same way.
        /// </summary>
        private void numericTextBox_IncreDis_TextChanged(object sender, EventArgs e)
        {
            bool valid = NumericTextBox.NumericTextBox.ValidateTextBoxesAndShowError(numericTextBox_IncreDis);
            if (valid)
            {
                layerBoxStruct.fIncre = numericTextBox_IncreDis.TextBoxValue;
                refreshDataGrid();
            }
        }

        private void numericTextBox_HeightZ_TextChanged(object sender, EventArgs e)
        {
            bool validZ = NumericTextBox.NumericTextBox.ValidateTextBoxesAndShowError(numericTextBox_HeightZ);
            if (validZ)
            {
                layerBoxStruct.heightZ = numericTextBox_HeightZ.TextBoxValue;
                refreshDataGrid();
            }
        }

        private void numericTextBox_BoxSize_TextChanged(object sender, EventArgs e)
        {
            bool valid = NumericTextBox.NumericTextBox.ValidateTextBoxesAndShowError(numericTextBox_BoxSize);
            if (valid)
            {
                layerBoxStruct.boxSize = numericTextBox_BoxSize.TextBoxValue;
                refreshDataGrid();
            }
        }

        /// <summary>
        /// Saves the measured rows, rebuilds the grid from the current settings, then copies X and
        /// Y back into any new row whose Z exactly equals a saved Z. For example, with heightZ 10
        /// and the increment changed from 1 to 2, the rows become 6, 4, 2, 0, −2, −4, −6, so a
        /// measurement at z = 4 survives and one at z = 3 is dropped.
        /// </summary>
        private void refreshDataGrid()
        {
            List<float> testZ= new List<float>();
            List<float> testX = new List<float>();
            List<float> testY = new List<float>();
            for (int i = 0; i < dataGridViewX1.RowCount; i++)
            {
                // Only the X cell decides whether a row counts as measured, so a row with Y set
                // and X still 0 is lost on rebuild.
                if (float.Parse(dataGridViewX1[1, i].Value.ToString()) != 0)
                {
                    testZ.Add(float.Parse(dataGridViewX1.Rows[i].Cells[0].Value.ToString()));
                    testX.Add(float.Parse(dataGridViewX1.Rows[i].Cells[1].Value.ToString()));
                    testY.Add(float.Parse(dataGridViewX1.Rows[i].Cells[2].Value.ToString()));
                }
            }
            dataGridInitinal();
            for (int i = 0; i < testZ.Count; i++)
            {
                for (int j = 0; j < dataGridViewX1.RowCount; j++)
                {
                    // The middle row is collected too, because its X holds boxSize. Skipping it
                    // here stops the old box size from overwriting the new one written by
                    // dataGridInitinal.
                    if (testZ[i] == float.Parse(dataGridViewX1.Rows[j].Cells[0].Value.ToString()) 
                        && j != (dataGridViewX1.RowCount - 1) / 2)
                    {
                        dataGridViewX1.Rows[j].Cells[1].Value = testX[i];
                        dataGridViewX1.Rows[j].Cells[2].Value = testY[i];
                        break;
                    }
                }
 
            }
        }


        private void dataGridInitinal()
        {
            dataGridViewX1.Rows.Clear();
 
            // Grid size. The grid holds 2*halfRows+1 rows, running from +halfRows*fIncre down to
            // -halfRows*fIncre, so the middle row is z = 0. For example, heightZ 10 and fIncre 1 give
            // halfRows = ceil(5) = 5, which is 11 rows from 5 to -5. With heightZ 3 and fIncre 1, halfRows =
            // ceil(1.5) = 2, so the table covers ±2 rather than ±1.5.
            int halfRows = (int)Math.Ceiling(layerBoxStruct.heightZ / layerBoxStruct.fIncre * 0.5);
            for (int i = halfRows; i >= -halfRows; i--)
            {
                dataGridViewX1.Rows.Add();

                // Row index is halfRows − i, so the top row holds the largest z and header numbers
                // run from 0 downward through the table.
                dataGridViewX1.Rows[halfRows - i].HeaderCell.Value = (halfRows - i).ToString();
                dataGridViewX1.Rows[halfRows - i].Cells[0].Value = i * layerBoxStruct.fIncre;
                dataGridViewX1.Rows[halfRows - i].Cells[1].Value = 0f;
                dataGridViewX1.Rows[halfRows - i].Cells[2].Value = 0f;
                // The z = 0 row is the reference: both lengths equal boxSize and the row is
                // locked, so its ratio in export is exactly 1.
                if (i == 0)
                {
                    dataGridViewX1.Rows[halfRows - i].Cells[1].Value = layerBoxStruct.boxSize;
                    dataGridViewX1.Rows[halfRows - i].Cells[2].Value = layerBoxStruct.boxSize;
                    dataGridViewX1.Rows[halfRows - i].ReadOnly = true;
                }
            }
            dataGridViewX1.Rows[0].Selected = true;
        }

        /// <summary>
        /// Loads the chosen file into the form only. The default file is not changed until Apply is
        /// pressed.
        /// </summary>
        private void buttonX_ImportCalib_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = false;
            dlg.Filter = "LayerBoxFile(*.crtB)|*.crtB";
            dlg.Title = "打开box高度校正文件";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string filePathStr = dlg.FileName;
                importCalib(filePathStr);
            }
        }

        /// <summary>
        /// Nothing is written if the dialog is cancelled, because the preset name is used only
        /// after OK.
        /// </summary>
        private void buttonX_exportCalib_Click(object sender, EventArgs e)
        {
            string PathName = "Cali_LayerBox.crtB";

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "保存box高度校正文件";
            saveFileDialog.Filter = "LayerBoxFile(*.crtB)|*.crtB";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                PathName = saveFileDialog.FileName;
                exportCalib(PathName);
            }
            saveFileDialog.Dispose();
        }

        private void exportCalib(string path)
        {

            // Cleared first so the fit uses only the current grid, not points left over from an
            // earlier export.
            testListX.Clear();
            testListY.Clear();
            testListZ.Clear();
            FileStream fs = new FileStream(path, FileMode.Create, System.IO.FileAccess.ReadWrite);

            int rowNum = dataGridViewX1.Rows.Count;
            structUdmPos[] dataArray = new structUdmPos[rowNum];
            for (int i = 0; i < rowNum; i++)
            {
                // Empty cells are written back as 0 in the grid itself, so after export they show
                // 0 and count as unmeasured.
                if (dataGridViewX1.Rows[i].Cells[0].Value == null)
                {
                    dataGridViewX1.Rows[i].Cells[0].Value = 0;
                }
                if (dataGridViewX1.Rows[i].Cells[1].Value == null)
                {
                    dataGridViewX1.Rows[i].Cells[1].Value = 0;
                }
                if (dataGridViewX1.Rows[i].Cells[2].Value == null)
                {
                    dataGridViewX1.Rows[i].Cells[2].Value = 0;
                }
                dataArray[i].x = float.Parse(dataGridViewX1.Rows[i].Cells[1].Value.ToString());
                dataArray[i].y = float.Parse(dataGridViewX1.Rows[i].Cells[2].Value.ToString());
                dataArray[i].z = float.Parse(dataGridViewX1.Rows[i].Cells[0].Value.ToString());
                dataArray[i].a = 0;

                // Each measured row contributes a scale ratio of nominal size over measured size.
                // For example, boxSize 100 with a measured x of 98 gives 1.0204. Rows where either x
                // or y is still 0 count as unmeasured and are left out of the fit.
                if (dataArray[i].x > 0 && dataArray[i].y > 0)
                {
                    testListX.Add(layerBoxStruct.boxSize / dataArray[i].x);
                    testListY.Add(layerBoxStruct.boxSize / dataArray[i].y);
                    testListZ.Add(dataArray[i].z);
                }
            }
            // Fresh arrays of seven coefficients each. The combo's six items give nFitNum 2 to 7.
            // With no measured rows the fit is skipped and the coefficients stay all zero.
            layerBoxStruct.m_parameterArrayX = new double[7];
            layerBoxStruct.m_parameterArrayY = new double[7];
            if (testListZ.Count > 0)
            {
                // Z is the abscissa and the ratio the ordinate. For example, the reference row
                // gives (0, 1) and a row at z = 5 measured 98 with box 100 gives (5, 1.0204).
                CurveFitting.CalculateCurveParameter(testListZ.ToArray(), testListX.ToArray(), layerBoxStruct.nFitNum, testListZ.Count, layerBoxStruct.m_parameterArrayX);
                CurveFitting.CalculateCurveParameter(testListZ.ToArray(), testListY.ToArray(), layerBoxStruct.nFitNum, testListZ.Count, layerBoxStruct.m_parameterArrayY);
            }

            // The header is written first, then every grid row, unmeasured ones included, so
            // importing restores the whole table. The byte layout matches what BytesToStruct
            // reads.
            Byte[] btHeader = null;
            btHeader = this.StructToBytes(layerBoxStruct);
            fs.Write(btHeader, 0, btHeader.Length);

            for (int i = 0; i < dataArray.Length; i++)
            {
                Byte[] bt = null;
                bt = this.StructToBytes(dataArray[i]);
                fs.Write(bt, 0, bt.Length);
            }
            fs.Close();
        }

        private void importCalib(string path)
        {
            try
            {
                // A missing file also clears the global bBoxCalibZ setting before returning.
                if (!File.Exists(path))
                {
                    MessageBox.Show(DialogResource._99);
                    GlobalManager.HM_GlobalData._SystemParam.bBoxCalibZ = false;
                    return;
                }

                structUdmPos[] DataArray;
                BytesToStruct(path, out DataArray);
                numericTextBox_BoxSize.TextBoxValue = layerBoxStruct.boxSize;
                numericTextBox_HeightZ.TextBoxValue = layerBoxStruct.heightZ;
                numericTextBox_IncreDis.TextBoxValue = layerBoxStruct.fIncre;
                // A header with nFitNum below 2, such as an all-zero one, is raised to 2 so the
                // combo index is not negative. A value above 7 would point past the six items and
                // throw into the catch below.
                if (layerBoxStruct.nFitNum < 2)
                {
                    layerBoxStruct.nFitNum = 2;
                }
                comboBoxEx_FitNum.SelectedIndex = layerBoxStruct.nFitNum - 2;
                // The grid is refilled from the file after the text boxes are set, so the file's
                // rows are what end up shown.
                dataGridViewX1.Rows.Clear();
                for (int i = 0; i < DataArray.Length; i++)
                {
                    dataGridViewX1.Rows.Add();
                    dataGridViewX1.Rows[i].HeaderCell.Value = i.ToString();
                    dataGridViewX1.Rows[i].Cells[0].Value = DataArray[i].z;
                    dataGridViewX1.Rows[i].Cells[1].Value = DataArray[i].x;
                    dataGridViewX1.Rows[i].Cells[2].Value = DataArray[i].y;
                }
                int dataGridRowCount = dataGridViewX1.RowCount;
                // Locks the middle row, as dataGridInitinal does. With zero records the index
                // works out to 0 on an empty grid and throws, which the catch reports.
                dataGridViewX1.Rows[(dataGridRowCount - 1) / 2].ReadOnly = true;

            }
            catch (Exception exp)
            {
                // Any failure only shows its message, and layerBoxStruct may already hold the new
                // header by then.
                System.Windows.Forms.MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// 获取Z轴高度校正参数
        /// </summary>
        /// <returns>Z轴高度校正参数</returns>
        public LayerBoxStruct GetLayerBoxParam()
        {
            // Rereads the default file on every call. If the file is missing, a message is shown
            // and whatever layerBoxStruct already held is returned.
            importCalib(filePath);
            return layerBoxStruct;
        }

        /// <summary>
        /// Height comes from the Z cell of the current row. Box size comes from the text box's
        /// text, not from layerBoxStruct.
        /// </summary>
        private void button_Mark_Click(object sender, EventArgs e)
        {
            if (dataGridViewX1.Rows.Count <= 0)
            {
                return;
            }

            stopMark = false;
            // In cycle mode the controls are locked now. In single mode they are locked later by
            // the stream-end handler.
            if (checkBox_RecycleMark.Checked == true)
            {
                setCompentDisable();
            }

            int indexRow2 = dataGridViewX1.CurrentCell.RowIndex;
            float height = float.Parse(dataGridViewX1.Rows[indexRow2].Cells[0].Value.ToString());

            float boxSize = Convert.ToSingle(numericTextBox_BoxSize.Text);

            // MarkAction is raised before the download starts, so its handlers run before udm.bin
            // is sent.
            DoEvenAction(height, boxSize);
            DownLoadUdmAndRun(binfileStr);
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            _processStopMark();
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            _processStopMark();
            GlobalManager.HM_GlobalData.bLayerBoxCalibing = false;
            // Setting DialogResult closes the form when it was opened with ShowDialog, and
            // FormClosed clears the same global flag again.
            this.DialogResult = DialogResult.Cancel;
        }


        /// <summary>
        /// Returns 0 when the download starts and −1 after showing an error. The form's handle is
        /// passed in, and the progress, end and halt messages are handled in DefWndProc below.
        /// </summary>
        public int DownLoadUdmAndRun(string binFileNameStr)
        {
            int rv = -1;
            int ret = 0;

            ret = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, 0);
            if (ret != 0)
            {
                MessageBox.Show(DialogResource._22);
                rv = -1;
            }
            else
            {
                rv = 0;
            }

            return rv;
        }


        /// <summary>
        /// Setting stopMark before the reset stops a later debug-halt message from starting another
        /// cycle pass.
        /// </summary>
        private void _processStopMark()
        {
            this.progressBarX1.Text = "";
            stopMark = true;
            m_clsDeviceManager.HM_DebugReset();
            m_clsDeviceManager.HM_StreamDownloadCancel();
            this.setCompentEnable();
        }

        /// <summary>
        /// 设置所有界面按键失效
        /// </summary>
        public void setCompentDisable()
        {
            // Stop is turned on here, and setCompentEnable leaves it alone, so it stays clickable.
            // Import and export are never locked.
            this.checkBox_RecycleMark.Enabled = false;
            this.button_Mark.Enabled = false;
            this.buttonX_Apply.Enabled = false;
            this.button_Stop.Enabled = true;
        }

        /// <summary>
        /// 设置所有界面按键有效
        /// </summary>
        public void setCompentEnable()
        {
            this.checkBox_RecycleMark.Enabled = true;
            this.button_Mark.Enabled = true;
            this.buttonX_Apply.Enabled = true;
        }

        //接收设备管理实例
        public void SetDeviceManager(clsDeviceManager pclsDeviceManager)
        {
            m_clsDeviceManager = pclsDeviceManager;
        }

        /// <summary>
        /// One pass runs as download, repeated STREAM_PROGRESS messages, STREAM_END (which enters
        /// exec mode), then DEBUG_HALT when marking ends. Every message is still passed to the base
        /// handler.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case (int)HM_CSComm.clsDeviceManager.HM_CSCOMM_MSGID_ENUM.HM_CSMSG_ENUM_STREAM_END:
                    _processStreamEndMsg();
                    break;

                case (int)HM_CSComm.clsDeviceManager.HM_CSCOMM_MSGID_ENUM.HM_CSMSG_ENUM_DEBUG_HALT:
                    _processDebugHaltMsg();
                    break;

                case (int)HM_CSComm.clsDeviceManager.HM_CSCOMM_MSGID_ENUM.HM_CSMSG_ENUM_STREAM_PROGRESS:
                    OnMsg_StreamProgress(m.WParam, m.LParam);
                    break;
                case (int)HM_CSComm.clsDeviceManager.HM_CSCOMM_MSGID_ENUM.HM_CSMSG_ENUM_CONNECTED_CHANGED:
                    break;
                default:
                    break;
            }
            base.DefWndProc(ref m);
        }

        private void OnMsg_StreamProgress(IntPtr wParam, IntPtr lParam)
        {
            // Device progress fills the upper half of the bar. For example, a wParam of 40 shows
            // 70.
            progressBarX1.Value = 50 + (int)wParam / 2;
        }

        /// <summary>
        /// In single mode the controls are unlocked. In cycle mode they stay locked, and after a 50
        /// ms pause on the UI thread the stream is downloaded again unless Stop was pressed.
        /// </summary>
        private void _processDebugHaltMsg()
        {
            if (checkBox_RecycleMark.Checked == false)
            {
                this.setCompentEnable();
            }

            this.progressBarX1.Text = "打标完成...";
            this.progressBarX1.Value = 100;

            Thread.Sleep(50);
            if (checkBox_RecycleMark.Checked == true && !stopMark)
            {
                progressBarX1.Value = 0;
                DownLoadUdmAndRun(binfileStr);
            }
        }

        //数据流下载完成的msg
        //开始启动第二阶段，下发Debug命令
        private void _processStreamEndMsg()
        {
            // If the device is not connected, exec mode is never entered and the controls stay as
            // they are.
            if (HM_Common.enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }


            if (checkBox_RecycleMark.Checked == false)
            {
                this.setCompentDisable();
            }

            this.progressBarX1.Text = "正在打标...";
            m_clsDeviceManager.HM_DebugEnterExecMode();
        }

        private void Adjust_LayerBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            GlobalManager.HM_GlobalData.bLayerBoxCalibing = false;
        }

        private void comboBoxEx_FitNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes 0 to 5 map to nFitNum 2 to 7. The items read "1" to "6", so the number shown
            // is always nFitNum − 1.
            int selectIndex = comboBoxEx_FitNum.SelectedIndex;
            layerBoxStruct.nFitNum = selectIndex + 2;
        }

        private void comboBoxEx_FitNum_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            if (e.Index < 0)
            {
                e.DrawBackground();
                return;
            }
            SolidBrush brush = new SolidBrush(combo.ForeColor);
            Font font = combo.Font;
            string text = combo.GetItemText(combo.Items[e.Index]);
            SizeF sizeF = e.Graphics.MeasureString(text, combo.Font);
            float w = 0;
            // Centres the text in the item bounds. For example, a 96-pixel-wide item with text 7
            // pixels wide gives an offset of 44.5. Text wider than the item starts at 0.
            w = (float)(e.Bounds.Width - sizeF.Width) / 2;           //横向居中显示         
            if (w < 0)
                w = 0;
            float h = 0;
            h = (float)(e.Bounds.Height - sizeF.Height) / 2;          //纵向居中显示
            if (h <= 0)
                h = 0;
            e.DrawBackground();
            e.Graphics.DrawString(text, font, brush, new RectangleF(e.Bounds.X + w, e.Bounds.Y + h, e.Bounds.Width, e.Bounds.Height), StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }
    }
}
