/*
 * Moves calibration settings between this form, files on disk and the connected device. Settings
 * arrive from a JSON file or from a binary .crt file the device uploads. The binary file is parsed
 * into a 64-byte header, a 64-byte common-data block and a list of per-grade parameter records,
 * then shown in text boxes and in a grid with one row per parameter and one column per grade.
 * SolidifyBaseArea goes the other way: it writes the current values into a 2048-byte block,
 * appends another file and downloads the result to flash. Transfers block the UI thread in
 * DoEvents loops that wait on m_bUpload or m_nUploadStatue. m_adjustList, m_CurrentGradeStrArr and
 * the d* fields are shared by all of these paths.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using DevComponents.DotNetBar;
using HM_Common;
using Newtonsoft.Json;
using OblaTia;
namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// 校正窗口类
    /// </summary>
    public partial class AdjustSetForm : Office2007Form
    {
        #region  打开校正文件
        /// <summary>
        /// 打开校正文件
        /// </summary>
        private void Open_Carlibate_JSON(string stFileName)
        {
            string strFileName = stFileName;             
            // A missing file is ignored: no message is shown and the grid keeps its current
            // contents.
            if (File.Exists(strFileName))
            {
                // Set for the whole refill and cleared at the end, so every control update below
                // happens while it is true.
                m_bUserChange = true;
                string strJSON="";
                // The existence check above means OpenOrCreate finds the file. The whole text is
                // read and both streams are disposed before it is parsed.
                using (FileStream fileStream = File.Open(strFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                {
                    using (StreamReader streamReader = new StreamReader(fileStream))
                    {
                        strJSON = streamReader.ReadToEnd();
                    }
                }                
                AdjustFormData afd=null;
                if (strJSON!=null)
                {
                    // m_adjustArea is used directly as the combo's SelectedIndex, so it must be -1
                    // or a valid item index.
                    afd = JsonConvert.DeserializeObject<AdjustFormData>(strJSON);
                    comboBoxEx_RegionSize.SelectedIndex = afd.m_adjustArea;
                    textBoxX_MarkSpace.Text = afd.m_markArea.ToString();
                    // The stored integer is cast to PositionEnum without a range check, and
                    // ChangeDisplayPosition then applies it to the display.
                    m_positionStyle = (PositionEnum)afd.m_positionIndex;
                    ChangeDisplayPosition(m_positionStyle);
                    textBoxX_RotateAngle.Text = afd.m_rotateAngle.ToString();
                    textBoxX_OffsetX.Text = afd.m_offsetX.ToString();
                    textBoxX_OffsetY.Text = afd.m_offsetY.ToString();
                    // The d* fields are reparsed from the text just written, so they hold what the
                    // boxes show. double.Parse uses the current culture, which matches the
                    // ToString calls above.
                    nCalibrationAreaIndex = comboBoxEx_RegionSize.SelectedIndex;
                    // With no selected item (-1), dRegionSize keeps its previous value rather than
                    // parsing the combo's text.
                    if (comboBoxEx_RegionSize.SelectedIndex != -1)
                    {
                        dRegionSize = double.Parse(comboBoxEx_RegionSize.Text);
                    }
                    dMarkArea = double.Parse(textBoxX_MarkSpace.Text);
                    dSpinAngle = double.Parse(textBoxX_RotateAngle.Text);
                    dX_Offset = double.Parse(textBoxX_OffsetX.Text);
                    dY_Offset = double.Parse(textBoxX_OffsetY.Text);

                    // The grid loops below read this list's Count, so the JSON must contain an
                    // adjustList.
                    m_adjustList = afd.adjustList;
                }
                
                // Clearing the columns also empties the rows. The grid is rebuilt as one "L1"
                // column plus one row per parameter name.
                dataGridViewX1.Columns.Clear();
                DataGridViewTextBoxColumn col_ = new DataGridViewTextBoxColumn();
                col_.HeaderText = "L1";
                dataGridViewX1.Columns.Add(col_);
                // Counts grid columns, one per calibration grade, and gives the index of the
                // column to clone next.
                m_TotaladjustGrade = 1;
                for (int nAdjustLoop = 0; nAdjustLoop < m_adjustParaTotalNumbers; nAdjustLoop++)
                {
                    // Rows start empty, so each added row gets the index nAdjustLoop, and its
                    // header shows the matching entry of m_paraNameArr.
                    int index = dataGridViewX1.Rows.Add();
                    dataGridViewX1.Rows[nAdjustLoop].HeaderCell.Value = m_paraNameArr[nAdjustLoop];
                }

                // Adds Count-1 columns so the total equals the number of grades. For 3 grades, L2
                // and L3 follow L1. An empty list leaves L1 alone and writes no values.
                for (int nLoop = 0; nLoop < m_adjustList.Count - 1; nLoop++)
                {
                    // Each clone copies the last column's settings. The header number is taken
                    // before Add, so with one column present the new one becomes "L2".
                    DataGridViewColumn newColumn = (DataGridViewColumn)dataGridViewX1.Columns[m_TotaladjustGrade - 1].Clone();
                    newColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    newColumn.HeaderText = "L" + (dataGridViewX1.Columns.Count + 1);
                    int id = dataGridViewX1.Columns.Add(newColumn);
                    m_TotaladjustGrade++;
                }
                // Each grade fills one column. m_CurrentGradeStrArr is indexed by EnumParaIndex,
                // so those values must equal the grid row order. Scale fields are shown as
                // percentages, e.g. 1.0 becomes "100".
                for (int nLoop = 0; nLoop < m_adjustList.Count; nLoop++)
                {
                    AdjustParameterStruct calibrationParameter = m_adjustList[nLoop];
                    m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.CalibrationArea] = calibrationParameter.m_boxArea.ToString();
                    m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.FactorX] = (calibrationParameter.m_ScalsX * 100).ToString();
                    m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.FactorY] = (calibrationParameter.m_ScalsY * 100).ToString();
                    m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.ConcaveX] = calibrationParameter.m_ConcaveX.ToString();
                    m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.ConcaveY] = calibrationParameter.m_ConcaveY.ToString();
                    m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.TrapeziumX] = calibrationParameter.m_trapeziumX.ToString();
                    m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.TrapeziumY] = calibrationParameter.m_trapeziumY.ToString();
                    m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.PolarX] = calibrationParameter.m_polarX.ToString();
                    m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.PolarY] = calibrationParameter.m_polarY.ToString();
                    m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.PositiveScaleX] = (calibrationParameter.m_PositiveScaleX * 100).ToString();
                    m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.NegativeScaleX] = (calibrationParameter.m_NegativeScaleX * 100).ToString();
                    m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.PositiveScaleY] = (calibrationParameter.m_PositiveScaleY * 100).ToString();
                    m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.NegativeScaleY] = (calibrationParameter.m_NegativeScaleY * 100).ToString();
                    // The last row is the new-row line and is left blank. Row r of column nLoop
                    // receives m_CurrentGradeStrArr[r].
                    int nCount = dataGridViewX1.Rows.Count - 1;
                    for (int nLoop1 = 0; nLoop1 < nCount; nLoop1++)
                    {
                        dataGridViewX1.Rows[nLoop1].Cells[nLoop].Value = m_CurrentGradeStrArr[nLoop1];
                    }
                    // Repaints after each column is filled.
                    this.Refresh();
                }
                m_bUserChange = false;
            }
        }
        #endregion

        #region 获取基础数据
        /// <summary>
        /// 获取基础数据
        /// </summary>
        private void buttonX_GetBaseModel_Click(object sender, EventArgs e)
        {
           
            // Aborts with the error dialog when the device is not connected.
            if (m_clsDeviceManager._CheckConnectionState() != enumResult.HM_OK)
            {
                languageErrorMessage();
                return;
            }

            // Fetches only when Default.crt is absent. The relative path resolves against the
            // current directory, not against the base directory used for User.crt.
            if (!File.Exists("Default.crt"))
            {
                DefaultUpLoadAnalysis("Default.crt");
                SendStatue = 2;
                m_bUpload = false;
                // Keeps pumping window messages on the UI thread and returns only once m_bUpload
                // is true.
                while (!m_bUpload)
                {
                    System.Windows.Forms.Application.DoEvents();
                }

            }
        
        }

        /// <summary>
        /// Reads the user calibration from the device through UpLoad and shows it.
        /// </summary>
        private void button_ReadPara_Click(object sender, EventArgs e)
        {
            UpLoad();
        }
        #endregion  

        #region 上传
        /// <summary>
        /// 上传
        /// </summary>
        private void UpLoad()
        {
            // Unlike the other device actions, this returns silently without a message when the
            // device is not connected.
            if (m_clsDeviceManager._CheckConnectionState() != enumResult.HM_OK)
            { return; }
            structCrtCommonData commonData = new structCrtCommonData();
            List<AdjustParameterStruct> CalibrationParameterList = new List<AdjustParameterStruct>();
            // Index 0 selects the user-data transfer into User.crt.
            if (!UpLoadAnalysis(0, ref commonData, ref CalibrationParameterList))
            {
                return;
            }
            // An empty parameter list leaves both m_adjustList and the form unchanged.
            if (CalibrationParameterList.Count == 0)
            {
                return;
            }
            // The list is stored before the display refresh so that a later SolidifyBaseArea
            // writes exactly these grades.
            m_adjustList = CalibrationParameterList;    
            refreshData(commonData, CalibrationParameterList);
        }
        #endregion 
       
        #region 清除,恢复默认按钮
        /// <summary>
        /// 清除参数   恢复默认
        /// </summary>
        private void button_Restore_Click(object sender, EventArgs e)
        {
            if (m_clsDeviceManager._CheckConnectionState() != enumResult.HM_OK)
            {
                languageErrorMessage();
                return;
            }
           
            structCrtCommonData commonData = new structCrtCommonData();
            List<AdjustParameterStruct> CalibrationParameterList = new List<AdjustParameterStruct>();
            // Index 1 reads the default data from flash into Default.crt.
            if (!UpLoadAnalysis(1, ref commonData, ref CalibrationParameterList))
            {
                return;
            }
            // Unlike UpLoad, an empty list is accepted here: m_adjustList is emptied and the grid
            // keeps only a blank L1 column.
            m_adjustList = CalibrationParameterList;
            refreshData(commonData, CalibrationParameterList);          
        }
        #endregion
        /// <summary>
        /// Transfers a .crt file from the device according to nIndex, waits for it, then parses it
        /// into commonData and the parameter list. Any nIndex other than 0 or 1 leaves strFile
        /// empty and starts no transfer. File.Exists("") is false, so the call then shows the
        /// message and returns false.
        /// </summary>
        private bool UpLoadAnalysis(int nIndex,  ref structCrtCommonData commonData, ref List<AdjustParameterStruct> CalibrationParameterList)
        {
            string strFile = "";
            switch (nIndex)
            {
                case 0:
                    strFile = AppDomain.CurrentDomain.BaseDirectory + "User.crt";
                    if (File.Exists(strFile))
                    {
                        // Deleting the old copy first means the existence check below only
                        // succeeds if this transfer produced the file.
                        File.Delete(strFile);
                    }
                    UserUpLoadAnalysis(strFile);
                    break;
                case 1:
                    strFile = "Default.crt";
                    DefaultUpLoadAnalysis(strFile);
                    break;

            }
            // Waits until m_bUpload becomes true, handling window messages meanwhile.
            SendStatue = 2;
            m_bUpload=false;
            while (!m_bUpload)
            {
                Application.DoEvents();
            }
            if (File.Exists(strFile))
            {
                // FileShare.ReadWrite allows the file to stay open elsewhere, and the whole file
                // is loaded into bytFile.
                FileStream fileStream = new FileStream(strFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                BinaryReader binReader = new BinaryReader(fileStream);
                binReader.BaseStream.Seek(0, SeekOrigin.Begin);
                byte[] bytFile = binReader.ReadBytes((int)binReader.BaseStream.Length);
                int nReadStartPos = 0;

                // File layout: bytes 0–63 are the header, 64–127 the common-data block, and the
                // parameter records start at 128.
                byte[] bytTemp = new byte[64];
                System.Array.Copy(bytFile, 0, bytTemp, 0, 64);
                nReadStartPos += 64;
                structCrtFileHeader crtFileHeader = (structCrtFileHeader)BytesToStruct(bytTemp, typeof(structCrtFileHeader));

                byte[] bytStruct = new byte[64];
                System.Array.Copy(bytFile, nReadStartPos, bytStruct, 0, 64);            
                commonData = (structCrtCommonData)BytesToStruct(bytStruct, typeof(structCrtCommonData));               
                nReadStartPos += 64;
                int nStructLength =  System.Runtime.InteropServices.Marshal.SizeOf(new AdjustParameterStruct());
                CalibrationParameterList = new List<AdjustParameterStruct>();
                byte[] bytParam = new byte[nStructLength];
                // The length field is four bytes, least significant first. For bytes E8 00 00 00
                // it is 232, and (232-64)/56 gives 3 records.
                int nFileLength = crtFileHeader.nFileLength[0] + (crtFileHeader.nFileLength[1] << 8) + (crtFileHeader.nFileLength[2] << 16) + (crtFileHeader.nFileLength[3] << 24);
                // The count assumes 56-byte records, while the loop steps by the marshalled struct
                // size. AdjustParameterStruct must marshal to 56 bytes for the two to agree, and
                // the file must hold that many record bytes after offset 128.
                int nCalibrationParamCount = (nFileLength - 64) / 56;
                for (int nLoop = 0; nLoop < nCalibrationParamCount; nLoop++)
                {
                    System.Array.Copy(bytFile, nReadStartPos, bytParam, 0, nStructLength);
                    AdjustParameterStruct calibrationParam = (AdjustParameterStruct)BytesToStruct(bytParam, typeof(AdjustParameterStruct));                  
                    CalibrationParameterList.Add(calibrationParam);
                    nReadStartPos += nStructLength;
                }
                nReadStartPos = 2048;
                fileStream.Close();                                       
                return true;
            }
            else
            {
                // Shown when no file exists after the transfer.
                MessageBox.Show(DialogResource._26);
                return false;
            }       
        }

        /// <summary>
        /// Starts the device-to-PC transfer of the user calibration into strFile, passing this
        /// form's window handle. Callers wait on m_bUpload after calling it.
        /// </summary>
        private void UserUpLoadAnalysis(string strFile)
        {
            int nStapuOffset = 1024 * 25;
            int nLen = 69648;
            m_clsDeviceManager.HM_StreamUploadStart_DDR_CrtFile(strFile, base.Handle, 0);
        }

        /// <summary>
        /// Reads 69648 bytes of flash starting at offset 28160, the same offset SolidifyBaseArea
        /// downloads to. Restore therefore reads back what the solidify button last stored.
        /// </summary>
        private void DefaultUpLoadAnalysis(string strFile)
        {
            int nFlashOffset = 28160;
            int nLen = 69648;
            m_clsDeviceManager.HM_UploadStart_QSPIFlash(strFile, nFlashOffset, nLen, this.Handle, 0);
        }

        /// <summary>
        /// Shows uploaded data. It follows the same grid steps as Open_Carlibate_JSON, but takes
        /// its values from the device's common-data block and also sets the multi-stage check box.
        /// </summary>
        private void refreshData(structCrtCommonData commonData, List<AdjustParameterStruct> CalibrationParameterList)
        {
            m_bUserChange = true;
            checkBoxX1.Checked = commonData.bUse_MultiStage;
            m_positionStyle = (PositionEnum)commonData.Coordinate_Type;
            ChangeDisplayPosition(m_positionStyle);
            // Setting Text selects a combo item only when one matches. nCalibrationAreaIndex can
            // therefore be -1, while dRegionSize is still parsed from the text.
            comboBoxEx_RegionSize.Text = commonData.fCalibration_Area.ToString();
            textBoxX_MarkSpace.Text = commonData.fMark_Area.ToString();
            textBoxX_OffsetX.Text = commonData.fX_Offset.ToString();
            textBoxX_OffsetY.Text = commonData.fY_Offset.ToString();
            textBoxX_RotateAngle.Text = commonData.fRotate_Angle.ToString();
            nCalibrationAreaIndex = comboBoxEx_RegionSize.SelectedIndex;
            // Float values round-trip through text into doubles, e.g. 100f becomes "100" and then
            // 100.0.
            dRegionSize = double.Parse(comboBoxEx_RegionSize.Text);
            dMarkArea = double.Parse(textBoxX_MarkSpace.Text);
            dSpinAngle = double.Parse(textBoxX_RotateAngle.Text);
            dX_Offset = double.Parse(textBoxX_OffsetX.Text);
            dY_Offset = double.Parse(textBoxX_OffsetY.Text);
            // The grid is rebuilt with no current cell: under Mono, one left on the new-row line (where Enter in
            // the last row puts it) keeps the rebuilt grid from getting that line, which the loops below skip.
            dataGridViewX1.CurrentCell = null;
            dataGridViewX1.Columns.Clear();
            DataGridViewTextBoxColumn col_ = new DataGridViewTextBoxColumn();
            // Set here so that every column cloned from this one starts non-sortable as well.
            col_.SortMode = DataGridViewColumnSortMode.NotSortable; 
            col_.HeaderText = "L1";
            dataGridViewX1.Columns.Add(col_);
            m_TotaladjustGrade = 1;

            for (int nAdjustLoop = 0; nAdjustLoop < m_adjustParaTotalNumbers; nAdjustLoop++)
            {
                int index = dataGridViewX1.Rows.Add();
                dataGridViewX1.Rows[nAdjustLoop].HeaderCell.Value = m_paraNameArr[nAdjustLoop];//第一列 参数名称
            }           
            // Adds Count-1 clones, so one grade gives only L1 and three grades give L1 to L3.
            for (int nLoop = 0; nLoop < CalibrationParameterList.Count - 1; nLoop++)
            {
                DataGridViewColumn newColumn = (DataGridViewColumn)dataGridViewX1.Columns[m_TotaladjustGrade - 1].Clone(); 
                newColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                newColumn.HeaderText = "L" + (dataGridViewX1.Columns.Count + 1);

                int id = dataGridViewX1.Columns.Add(newColumn);
                m_TotaladjustGrade++;
            }
            for (int nLoop = 0; nLoop < CalibrationParameterList.Count; nLoop++)
            {
                // Percent conversion and row order match the JSON path: factor 1.0 is shown as
                // "100".
                AdjustParameterStruct calibrationParameter = CalibrationParameterList[nLoop];
                m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.CalibrationArea] = calibrationParameter.m_boxArea.ToString();
                m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.FactorX] = (calibrationParameter.m_ScalsX * 100).ToString();
                m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.FactorY] = (calibrationParameter.m_ScalsY * 100).ToString();
                m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.ConcaveX] = calibrationParameter.m_ConcaveX.ToString();
                m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.ConcaveY] = calibrationParameter.m_ConcaveY.ToString();
                m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.TrapeziumX] = calibrationParameter.m_trapeziumX.ToString();
                m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.TrapeziumY] = calibrationParameter.m_trapeziumY.ToString();
                m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.PolarX] = calibrationParameter.m_polarX.ToString();
                m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.PolarY] = calibrationParameter.m_polarY.ToString();

                m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.PositiveScaleX] = (calibrationParameter.m_PositiveScaleX * 100).ToString();
                m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.NegativeScaleX] = (calibrationParameter.m_NegativeScaleX * 100).ToString();
                m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.PositiveScaleY] = (calibrationParameter.m_PositiveScaleY * 100).ToString();
                m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.NegativeScaleY] = (calibrationParameter.m_NegativeScaleY * 100).ToString();

                // Leaves out the trailing new-row line, which has no parameter.
                int nCount = dataGridViewX1.Rows.Count - 1;
                for (int nLoop1 = 0; nLoop1 < nCount; nLoop1++)
                {
                    dataGridViewX1.Rows[nLoop1].Cells[nLoop].Value = m_CurrentGradeStrArr[nLoop1];
                }

                this.Refresh();
                m_bUserChange = false;
            }
        }

        /// <summary>
        /// 固化基本方案
        /// </summary>
        private void SolidifyBaseArea()
        {
            // The whole of 50_50CRT.crt is read into memory and appended after the 2048-byte
            // calibration block.
            FileStream FS = new FileStream("50_50CRT.crt", FileMode.Open, FileAccess.Read);
            BinaryReader BR = new BinaryReader(FS);
            BR.BaseStream.Seek(0, SeekOrigin.Begin);
            byte[] BR_byteArray = BR.ReadBytes((int)BR.BaseStream.Length);
            BR.Close();
            FS.Close();

            // 1.crt is created or overwritten in the current directory and holds the image sent to
            // flash.
            FileStream fileStream = new FileStream("1.crt", FileMode.Create, FileAccess.ReadWrite);
            int len = 0;
            byte[] byteBuffer = null;
            structCrtFileHeader crtFileHeader;
            crtFileHeader = new structCrtFileHeader { };
            // The stored length is 64 plus 56 per grade. For 2 grades that is 176, written least
            // significant byte first as B0 00 00 00, the form UpLoadAnalysis decodes.
            int nFileLength = 64 + 56 * m_adjustList.Count;
            crtFileHeader.nFileLength = new byte[4];
            crtFileHeader.nFileLength[0] = (byte)nFileLength;
            crtFileHeader.nFileLength[1] = (byte)(nFileLength >> 8);
            crtFileHeader.nFileLength[2] = (byte)(nFileLength >> 16);
            crtFileHeader.nFileLength[3] = (byte)(nFileLength >> 24);
            byteBuffer = StructToBytes(crtFileHeader);
            fileStream.Write(byteBuffer, 0, byteBuffer.Length);
            len = byteBuffer.Length;

            structCrtCommonData commonData;
            commonData = new structCrtCommonData { };
            // The common block takes its values from the d* fields, not from the text boxes, so it
            // reflects the last parse of those boxes.
            commonData.fCalibration_Area = (float)dRegionSize;
            commonData.fMark_Area = (float)dMarkArea;
            commonData.Coordinate_Type = (byte)m_positionStyle;
            commonData.fX_Offset = (float)dX_Offset;
            commonData.fY_Offset = (float)dY_Offset;
            commonData.fRotate_Angle = (float)dSpinAngle;
            commonData.bUse_MultiStage = checkBoxX1.Checked;
            commonData.bLockState = m_lockFlag;
            byte[] byteBufferForStruct = null;
            byteBufferForStruct = StructToBytes(commonData);
            fileStream.Write(byteBufferForStruct, 0, byteBufferForStruct.Length);
            // The block is padded with zeros to 64 bytes. At 64 bytes or more no padding is added
            // and the message is shown, but writing continues and len still advances by 64.
            if(byteBufferForStruct.Length<64)
            {
                int n = 64 - byteBufferForStruct.Length;
                byte[] bytTemp = new byte[n];
                for (int nLoop = 0; nLoop < n; nLoop++)
                {
                    bytTemp[nLoop] = 0;
                }
                fileStream.Write(bytTemp, 0, bytTemp.Length);             
            }
            else
            {
                MessageBox.Show(DialogResource.OutOfNumber);
            }
            len += 64;
            byte[] byteBufferForCalibrationParam = null;
            // Each grade's record is appended in list order, and len tracks the bytes written so
            // far.
            for (int nLoop = 0; nLoop < m_adjustList.Count; nLoop++)
            {               
                byteBufferForCalibrationParam = StructToBytes(m_adjustList[nLoop]);
                fileStream.Write(byteBufferForCalibrationParam, 0, byteBufferForCalibrationParam.Length);
                len += byteBufferForCalibrationParam.Length;
            }
            // Pads the block to 2048 bytes. With 2 grades, 64+64+2×56 = 240, so 1808 zero bytes
            // follow. Above 34 grades (128+35×56 = 2088) the size goes negative and the array
            // allocation throws.
            int nFillLength = 2048-len;
            byte[] bytFill = new byte[nFillLength];
            for (int nLoop = 0; nLoop < nFillLength; nLoop++)
            {
                bytFill[nLoop] = 0;
            }
            fileStream.Write(bytFill,0, bytFill.Length);
            // The bytes read from 50_50CRT.crt follow immediately after offset 2048.
            fileStream.Write(BR_byteArray, 0, BR_byteArray.Length);
            fileStream.Close();
            int nFlashOffset = 0;
            int nLen = 0;
            nFlashOffset = 28160;
            // Downloads to flash offset 28160, where DefaultUpLoadAnalysis reads from.
            m_clsDeviceManager.HM_StreamDownloadStart_QSPIFlash("1.crt", nFlashOffset, nLen, this.Handle,0);//第一个参数是文件名

             // OnMsg_StreamProgress sets this counter from the progress messages, and the loop
             // exits once it reaches 100.
             m_nUploadStatue = 0;
		     while (m_nUploadStatue<100)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            // Runs only after the download has reported 100.
            m_clsDeviceManager.HM_SystemParaWriteToFlash();
        }
        #region 报错图形界面切换
        /// <summary>
        /// 处理不同语言报错信息
        /// </summary>
        private void languageErrorMessage()
        {            
            MessageBox.Show(DialogResource.ErrorMessage);          
        }
        #endregion

        /// <summary>
        /// wParam carries the transfer progress. It drives both the progress bar and the completion
        /// wait in SolidifyBaseArea.
        /// </summary>
        private void OnMsg_StreamProgress(IntPtr wParam, IntPtr lParam)
        {
            m_nUploadStatue = (int)wParam;
            progressBarX1.Value = (int)wParam;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // Writes the current grades and settings to the device's flash.
            this.SolidifyBaseArea();
        }

        /// <summary>
        /// Resets the grid and m_adjustList to a single default grade whose box area comes from
        /// selectIndex. For example, 3 gives 250, and unknown indexes give 60. Scale fields are set
        /// to 1.0 and shown as "100"; all other fields are 0.
        /// </summary>
        private void initializationDefaultDataGridView(int selectIndex)
        {
            int TotalWidth = 0;
            m_bUserChange = true;
            switch (selectIndex)
            {
                case 0:
                    TotalWidth = 60;
                    break;
                case 1:
                    TotalWidth = 100;
                    break;
                case 2:
                    TotalWidth = 160;
                    break;
                case 3:
                    TotalWidth = 250;
                    break;
                case 4:
                    TotalWidth = 300;
                    break;
                case 5:
                    TotalWidth = 400;
                    break;
                case 6:
                    TotalWidth = 500;
                    break;
                case 7:
                    TotalWidth = 600;
                    break;
                case 8:
                    TotalWidth = 700;
                    break;
                case 9:
                    TotalWidth = 800;
                    break;
                case 10:
                    TotalWidth = 900;
                    break;
                case 11:
                    TotalWidth = 1000;
                    break;
                case 12:
                    TotalWidth = 1200;
                    break;
                case 13:
                    TotalWidth = 1500;
                    break;
                case 14:
                    TotalWidth = 2000;
                    break;
                default:
                    TotalWidth = 60;
                    break;
            }

            // Clearing the columns also clears the rows, so the parameter rows are added again
            // below.
            dataGridViewX1.Columns.Clear();
            DataGridViewTextBoxColumn col_ = new DataGridViewTextBoxColumn();
            col_.HeaderText = "L1";
            dataGridViewX1.Columns.Add(col_);

            for (int nAdjustLoop = 0; nAdjustLoop < m_adjustParaTotalNumbers; nAdjustLoop++)
            {
                int index = dataGridViewX1.Rows.Add();
                dataGridViewX1.Rows[nAdjustLoop].HeaderCell.Value = m_paraNameArr[nAdjustLoop];
            }
            AdjustParameterStruct calibrationParameter = new AdjustParameterStruct();
            calibrationParameter.m_GradeNum = 1; 
            calibrationParameter.m_boxArea = TotalWidth;
            calibrationParameter.m_ConcaveX = (float)0.0;
            calibrationParameter.m_ConcaveY = (float)0.0;
            calibrationParameter.m_NegativeScaleX = (float)1.0;
            calibrationParameter.m_NegativeScaleY = (float)1.0;
            calibrationParameter.m_polarX = (float)0.0;
            calibrationParameter.m_polarY = (float)0.000000;
            calibrationParameter.m_ScalsX = (float)1.0;
            calibrationParameter.m_ScalsY = (float)1.0;
            calibrationParameter.m_trapeziumX = (float)0.0;
            calibrationParameter.m_trapeziumY = (float)0.0;
            calibrationParameter.m_PositiveScaleX = (float)1.0;
            calibrationParameter.m_PositiveScaleY = (float)1.0;
            m_TotaladjustGrade = 1;
            // Afterwards m_adjustList holds exactly one grade, matching the single L1 column.
            m_adjustList.Clear();
            m_adjustList.Add(calibrationParameter);
            m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.CalibrationArea] = calibrationParameter.m_boxArea.ToString();
            m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.FactorX] = (calibrationParameter.m_ScalsX * 100).ToString();
            m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.FactorY] = (calibrationParameter.m_ScalsY * 100).ToString();
            m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.ConcaveX] = calibrationParameter.m_ConcaveX.ToString();
            m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.ConcaveY] = calibrationParameter.m_ConcaveY.ToString();
            m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.TrapeziumX] = calibrationParameter.m_trapeziumX.ToString();
            m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.TrapeziumY] = calibrationParameter.m_trapeziumY.ToString();
            m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.PolarX] = calibrationParameter.m_polarX.ToString();
            m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.PolarY] = calibrationParameter.m_polarY.ToString();
            m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.PositiveScaleX] = (calibrationParameter.m_PositiveScaleX * 100).ToString();
            m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.NegativeScaleX] = (calibrationParameter.m_NegativeScaleX * 100).ToString();
            m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.PositiveScaleY] = (calibrationParameter.m_PositiveScaleY * 100).ToString();
            m_CurrentGradeStrArr[(int)AdjustParameterStruct.EnumParaIndex.NegativeScaleY] = (calibrationParameter.m_NegativeScaleY * 100).ToString();
            // Fills only column 0 and leaves out the trailing new-row line.
            int nCount = dataGridViewX1.Rows.Count - 1;
            for (int nLoop1 = 0; nLoop1 < nCount; nLoop1++)
            {
                dataGridViewX1.Rows[nLoop1].Cells[0].Value = m_CurrentGradeStrArr[nLoop1];
            }

            m_bUserChange = false;

            // These resets come after m_bUserChange is cleared, so they happen with the flag
            // false, unlike the grid fill.
            textBoxX_RotateAngle.Text = "0";
            textBoxX_OffsetX.Text = "0";
            textBoxX_OffsetY.Text = "0";
            checkBoxX1.Checked = false;
           
        }

        #region  获取版本信息
        /// <summary>
        /// 获取版本信息
        /// </summary>
        public string GetVisionInfo(uint uData)
        {
            // uData is read as a 20-digit binary string, most significant bit first, and a
            // 19-digit string gets a leading zero. Digits 0–3 each choose one of two words, and
            // digits 4–11 form an 8-bit number that picks a type from 0 to 6. Other values add
            // nothing, and the reads need at least 12 digits.
            string strVisionInfo = "版本详细信息为：";
            string strData = "";
            string strtemp = Convert.ToString(uData, 2);
            if (strtemp.Length == 19)
            {
                strData = "0" + strtemp;
            }
            else
            {
                strData = strtemp;
            }
            if (strData[0] == '0')
            {
                strVisionInfo = strVisionInfo + "震镜 ";
            }
            else
            {
                strVisionInfo = strVisionInfo + "音圈 ";
            }

            if (strData[1] == '0')
            {
                strVisionInfo = strVisionInfo + "光栅传感器 ";
            }
            else
            {
                strVisionInfo = strVisionInfo + "光电传感器 ";
            }

            if (strData[2] == '0')
            {
                strVisionInfo = strVisionInfo + "spatan6 LX25 ";
            }
            else
            {
                strVisionInfo = strVisionInfo + "Zynq7010 ";
            }
            if (strData[3] == '0')
            {
                strVisionInfo = strVisionInfo + "分开的zynq板 ";
            }
            else
            {
                strVisionInfo = strVisionInfo + "一体化的zynq板 ";
            }

            string LaserType = "";
            for (int i = 4; i < 12; i++)
            {
                LaserType = LaserType + strData[i];
            }
            // Example: uData 525056 is binary 10000000001100000000. Digit 0 is '1', digits 1–3 are
            // '0', and digits 4–11 are 00000011, which is 3.
            switch (Convert.ToInt32(LaserType, 2))
            {
                case 0: strVisionInfo = strVisionInfo + "莫廷三轴 "; break;
                case 1: strVisionInfo = strVisionInfo + "美容振镜 "; break;
                case 2: strVisionInfo = strVisionInfo + "端泵 "; break;
                case 3: strVisionInfo = strVisionInfo + "光纤 "; break;
                case 4: strVisionInfo = strVisionInfo + "光纤飞行 "; break;
                case 5: strVisionInfo = strVisionInfo + "co2飞行 "; break;
                case 6: strVisionInfo = strVisionInfo + "FiberMP "; break;
            }

            return strVisionInfo;
        }

        #endregion

        private void button_StopMark_Click(object sender, EventArgs e)
        {
            // Resets the device's debug state and re-enables the mark button.
            m_clsDeviceManager.HM_DebugReset();
            buttonX_Mark.Enabled = true;
        }

        /// <summary>
        /// Designer components are disposed only on an explicit Dispose (disposing true); the base
        /// form is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing && ( components != null ))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

    }

}
