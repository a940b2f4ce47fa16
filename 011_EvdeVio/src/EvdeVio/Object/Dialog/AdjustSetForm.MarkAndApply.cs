/*
 * Runs the dialog's Mark and Apply actions and the helpers behind them: coordinate-mode selection,
 * conversion of 65×65 grids of structUdmPos to and from bytes, and a builder that writes a
 * correction grid file. Mark and Apply each check that no TextBoxX in groupPanel2 or groupPanel4
 * has an error in errorProvider1 before touching the device. Mark writes the region size to a
 * device register, hands box areas from m_adjustList to Father.DoEvenAction and then downloads
 * udm.bin. Apply saves settings, sets the coordinate mode from m_positionStyle, generates a
 * correction file at strCaliApply, writes two registers and downloads that file when the device is
 * connected. SendStatue is set to 0 by Mark and to 1 by Apply.
 */
#region using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using System.Runtime.InteropServices;
using System.IO;
using HM_Common;
using OblaTia.Interface;
using CGlobalDataManager;
using HM_CSComm;
#endregion

namespace EvdeVio.Object.Dialog
{
    public partial class AdjustSetForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Selecting the eighth position entry stores Y_N_X_N in m_positionStyle, which
        /// ChangeMirrorStatue reads later, and copies that entry's image onto the position
        /// drop-down button.
        /// </summary>
        private void buttonItem8_Click(object sender, EventArgs e)
        {
            m_positionStyle = PositionEnum.Y_N_X_N;
            buttonX_PositionXY.Image = this.buttonItem8.Image;
        }

        /// <summary>
        /// Shows the image of the drop-down entry that matches position on buttonX_PositionXY; it
        /// does not change m_positionStyle. There is no default case, so a value outside the eight
        /// listed cases leaves the current image in place.
        /// </summary>
        private void ChangeDisplayPosition(PositionEnum position)
        {
            switch (position)
            {
                case PositionEnum.X_P_Y_P:
                    buttonX_PositionXY.Image = this.buttonItem1.Image;
                    break;
                case PositionEnum.X_P_Y_N:
                    buttonX_PositionXY.Image = this.buttonItem2.Image;
                    break;
                case PositionEnum.X_N_Y_P:
                    buttonX_PositionXY.Image = this.buttonItem3.Image;
                    break;
                case PositionEnum.X_N_Y_N:
                    buttonX_PositionXY.Image = this.buttonItem4.Image;
                    break;
                case PositionEnum.Y_P_X_P:
                    buttonX_PositionXY.Image = this.buttonItem5.Image;
                    break;
                case PositionEnum.Y_P_X_N:
                    buttonX_PositionXY.Image = this.buttonItem6.Image;
                    break;
                case PositionEnum.Y_N_X_P:
                    buttonX_PositionXY.Image = this.buttonItem7.Image;
                    break;
                case PositionEnum.Y_N_X_N:
                    buttonX_PositionXY.Image = this.buttonItem8.Image;
                    break;
            }
        }

        /// <summary>
        /// mark
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX_Mark_Click(object sender, EventArgs e)
        {
            // ErrorProvider.GetError returns an empty string for a control with no error set, so
            // an empty result means the mark-spacing box passed validation. If that box has an
            // error, only message _18 is shown and the Mark button is left as it is.
            if (errorProvider1.GetError(this.textBoxX_MarkSpace) == "")
            {
                bool bResgister = false;
                // Checks every TextBoxX in both group panels; a single non-empty error string is
                // enough to block marking. Controls of other types are not checked.
                foreach (Control c in this.groupPanel2.Controls)
                {
                    if (c is DevComponents.DotNetBar.Controls.TextBoxX)
                    {
                        string sErrMsg = errorProvider1.GetError(c);
                        if (this.errorProvider1.GetError(c) != "")
                        {
                            bResgister = true;
                        }
                    }
                }
                foreach (Control c in this.groupPanel4.Controls)
                {
                    if (c is DevComponents.DotNetBar.Controls.TextBoxX)
                    {
                        if (this.errorProvider1.GetError(c) != "")
                        {
                            bResgister = true;
                        }
                    }
                }

                // A validation error stops the mark before any register write or download, and the
                // Mark button is re-enabled so the user can correct the input and try again.
                if (bResgister)
                {
                    MessageBox.Show(OblaTia.DialogResource._18);
                    buttonX_Mark.Enabled = true;
                    return;

                }
                else
                {
                    // SendStatue is set to 0 before StartMark runs. The Mark button is disabled
                    // only after StartMark returns, because StartMark runs on the UI thread;
                    // calibrateApply re-enables it.
                    SendStatue = 0;
                    this.Focus();
                    StartMark();
                    buttonX_Mark.Enabled = false;
                }
            }
            else
            {
                MessageBox.Show(OblaTia.DialogResource._18);
            }
        }

        /// <summary>
        /// Writes the region size register, then sends box areas to Father.DoEvenAction and
        /// downloads udm.bin. The box areas are either every entry in m_adjustList or the single
        /// entry that matches the selected grid column.
        /// </summary>
        private void StartMark()
        {
            // The register address is parsed from a hex string. Convert.ToUInt32 on the combo box
            // text throws FormatException if the text is not a plain unsigned number. The return
            // code is stored but not checked.
            int ret2 = m_clsDeviceManager.HM_RegWrite_AsUInt(Convert.ToUInt32("1FE10718", 16), 1, Convert.ToUInt32(comboBoxEx_RegionSize.Text));

            // This check repeats the one in buttonX_Mark_Click. If the mark-spacing box has an
            // error, message _21 is shown and nothing is sent or downloaded.
            if (errorProvider1.GetError(this.textBoxX_MarkSpace) == "")
            {
                double nGraphicSize=0.0f;
                AdjustParameterStruct sturct;
                // Grid columns are zero-based while m_GradeNum counts from 1, so column 0 selects
                // the entry with m_GradeNum 1.
                int j=dataGridViewX1.SelectedCells[0].ColumnIndex+1;
                // When m_adjustList is empty the loop does not run and nGraphicSize stays 0.0.
                for (int i = 0; i < m_adjustList.Count; i++)
                {
                    // Find searches the whole list and returns the first match, so the loop stops
                    // after its first pass on a match. If nothing matches, nGraphicSize stays 0.
                    sturct = m_adjustList.Find(am => am.m_GradeNum == j);
                    if (sturct.m_GradeNum == j)
                    {
                        nGraphicSize = sturct.m_boxArea;
                        break;
                    }
                }
                // udm.bin is taken from the application's base directory, the same path for every
                // mark.
                string sFileName = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";
                List<double> lData = new List<double>();
                // When the box is checked, every box area is passed in list order; for example,
                // areas 100, 60 and 30 give the list {100, 60, 30}. Otherwise the list holds only
                // the matched area, or 0.0 if there was no match.
                if (checkBoxX1.Checked)
                {
                    for (int nIndex = 0; nIndex < this.m_adjustList.Count; nIndex++)
                    {
                        lData.Add(m_adjustList[nIndex].m_boxArea);                      
                    }
                    Father.DoEvenAction(lData, m_nMarkStyle);
                }
                else
                {
                    lData.Add(nGraphicSize);
                    Father.DoEvenAction(lData, m_nMarkStyle);
                }
                 // The download starts only after Father.DoEvenAction returns. Its return code is
                 // not used here; a failed download shows its own message inside
                 // DownLoadUdmAndRun.
                 DownLoadUdmAndRun(sFileName);
            }
            else
            {
                MessageBox.Show(OblaTia.DialogResource._21);
            }
             
            
        }
        /// <summary>
        /// Starts a stream download of the given file into DDR through the device manager and
        /// reports the outcome: 0 on success, -1 after showing message _22 on any non-zero result.
        /// </summary>
        public int DownLoadUdmAndRun(string binFileNameStr)
        {
            int rtcTCPCode = -1;
            int ret;
            string tempStr;
            bool isTLR = false;

            //下载UDM
            ret = 0;
            // The form's window handle is passed to the download call, along with two zero
            // arguments.
            ret = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, 0x0);
            if (ret != 0)
            {
                MessageBox.Show(OblaTia.DialogResource._22);
                rtcTCPCode = -1;
            }
            else
            {
                rtcTCPCode = 0;
            }

            return rtcTCPCode;
        }




        #region UDM download

        /// <summary>
        /// Marshals a boxed structure into a new byte array of Marshal.SizeOf bytes: the structure
        /// is copied into unmanaged memory and from there into the array, and the memory is then
        /// released. The byte layout follows the type's marshalling attributes, not its managed
        /// layout.
        /// </summary>
        public static byte[] StructToBytes(object structObj)
        {
            int size = Marshal.SizeOf(structObj);
            byte[] bytes = new byte[size];
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(structObj, structPtr, false);
            Marshal.Copy(structPtr, bytes, 0, size);
            Marshal.FreeHGlobal(structPtr);
            return bytes;
        }
        /// <summary>
        /// Fills a 65×65 grid from records that begin at byte 0 of the file. StructObj must have at
        /// least 65×65 elements, or the indexing throws.
        /// </summary>
        private void BytesToStruct_Old(string filePath, ref structUdmPos[,] StructObj)
        {
            int X = 65;
            int Y = 65;
            int structCount = 32;
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            int structSize = Marshal.SizeOf(typeof(structUdmPos));
            // Reads one record for each element of StructObj; a 65×65 array gives 4225 records.
            int dataLength = structSize * StructObj.Length;
            byte[] bytesData = new byte[dataLength];
            fs.Read(bytesData, 0, dataLength);
            byte[] byteStructUdmPos = new byte[structSize];
            for (int i = 0; i < X; i++)
            {
                for (int j = 0; j < Y; j++)
                {
                    // Offset i·65·size + j·size walks the records in row-major order. For example,
                    // i=1 and j=2 starts at record 67. Each record is converted with
                    // BytesToStruct, not the _Old overload.
                    Array.Copy(bytesData, i * X * structSize + structSize * j, byteStructUdmPos, 0, structSize);
                    StructObj[i, j] = (structUdmPos)BytesToStruct(byteStructUdmPos, typeof(structUdmPos));
                }
            }
            fs.Close();
        }
        /// <summary>
        /// Converts the first Marshal.SizeOf(strType) bytes into a boxed object of strType, with
        /// the same steps as BytesToStruct below. It returns null when the array is shorter than
        /// that size; extra bytes are ignored.
        /// </summary>
        public static object BytesToStruct_Old(byte[] bytes, Type strType)
        {
            int size = Marshal.SizeOf(strType);
            if (size > bytes.Length)
            {
                return null;
            }


            //Allocate  some  memory  and  copy  the  bytes  from  the  byte[]  array  into  this  memory.  
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            Marshal.Copy(bytes, 0, structPtr, size);
            //Architecture-dependent  conversion.Converts the  unmanaged type of  structPtr  in strType.
            object obj = Marshal.PtrToStructure(structPtr, strType);
            // End  copy  to  memory  and  return.
            Marshal.FreeHGlobal(structPtr);
            return obj;
        }
        /// <summary>
        /// Loads a 65×65 grid from the file, skipping its first 2048 bytes. _generateCorrection1
        /// uses this to read the base grid from m_stFileLoad.
        /// </summary>
        private void BytesToStruct(string filePath, ref structUdmPos[,] StructObj)
        {
            int X = 65;
            int Y = 65;
            int structCount = 32;
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            br.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
             // Reads the whole file into memory. The cast to int limits the length to int.MaxValue
             // bytes.
             byte[] FileArray = br.ReadBytes((int)br.BaseStream.Length);//计算出该长度的空间，用以保存文件内容

            byte[] bytesData = new byte[67600];
            // Array.Copy throws ArgumentException if the file is shorter than 2048 + 67600 bytes.
            // Any bytes after that block are ignored.
            System.Array.Copy(FileArray, 2048, bytesData, 0, bytesData.Length);
            int structSize = Marshal.SizeOf(typeof(structUdmPos));
            // Size of a boxed array element, used as the record stride. It is the same marshalled
            // size as structSize.
            int structSize2 = Marshal.SizeOf(StructObj[0, 0]);
            byte[] byteStructUdmPos = new byte[structSize2];
            int nPosFrom = 0;
            for (int i = 0; i < X; i++)
            {
                for (int j = 0; j < Y; j++)
                {
                    // Records are taken one after another from the 67600-byte block, so
                    // StructObj[i, j] receives record i·65 + j. If 4225 records of this size do
                    // not fit in the block, Array.Copy throws.
                    Array.Copy(bytesData, nPosFrom, byteStructUdmPos, 0, structSize2);
                    structUdmPos newstruct = (structUdmPos)BytesToStruct(byteStructUdmPos, typeof(structUdmPos));
                    StructObj[i, j] = newstruct;
                    nPosFrom += structSize2;
                }
            }
            fs.Close();
        }

        //先转byte[]类型，后转object  

        public static object BytesToStruct(byte[] bytes, Type strType)
        {
            // Copies the bytes into unmanaged memory and lets Marshal.PtrToStructure build the
            // boxed value, then frees the memory.
            int size = Marshal.SizeOf(strType);
            // Too short an array gives null rather than an exception. BytesToStruct(string, ref)
            // always passes a buffer of exactly this size, so it does not reach this branch.
            if (size > bytes.Length)
            {
                return null;
            }


            //Allocate  some  memory  and  copy  the  bytes  from  the  byte[]  array  into  this  memory.  
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            Marshal.Copy(bytes, 0, structPtr, size);
            //Architecture-dependent  conversion.Converts the  unmanaged type of  structPtr  in strType.
            object obj = Marshal.PtrToStructure(structPtr, strType);
            // End  copy  to  memory  and  return.
            Marshal.FreeHGlobal(structPtr);
            return obj;
        }

        
        #endregion UDM download
        #region 

        /// <summary>
        /// Maps the eight position styles to device coordinate mode codes 0 to 7 in enum-case
        /// order; for example, X_N_Y_P gives 2. Any other value of m_positionStyle gives 8.
        /// </summary>
        private uint Select_CoordinateMode()
        {
            switch (this.m_positionStyle)
            {
                case PositionEnum.X_P_Y_P:
                    return 0;
                case PositionEnum.X_P_Y_N:
                    return 1;
                case PositionEnum.X_N_Y_P:
                    return 2;
                case PositionEnum.X_N_Y_N:
                    return 3;
                case PositionEnum.Y_P_X_P:
                    return 4;
                case PositionEnum.Y_P_X_N:
                    return 5;
                case PositionEnum.Y_N_X_P:
                    return 6;
                case PositionEnum.Y_N_X_N:
                    return 7;
                default:
                    return 8;
            }
        }

       


        /// <summary>
        /// Sends the coordinate mode for m_positionStyle to the device, but only when the
        /// connection check returns HM_OK; otherwise nothing is shown or sent.
        /// </summary>
        private void ChangeMirrorStatue()
        {
            if (this.m_clsDeviceManager._CheckConnectionState() == enumResult.HM_OK)
            {
                uint nIndex = Select_CoordinateMode();
                // A code above 7 shows message _23, but the call below still runs and passes that
                // code to HM_CoordinateMode. A non-zero result from the call shows _24.
                if (nIndex > 7)
                {
                    MessageBox.Show(OblaTia.DialogResource._23);
                }
                if (this.m_clsDeviceManager.HM_CoordinateMode(nIndex) != 0)
                {
                    MessageBox.Show(OblaTia.DialogResource._24);
                }
            }

        }

        /// <summary>
        /// 第一种校正表生成方式
        /// </summary>
        public bool _generateCorrection1(string strPath)    //生成校正表的二进制文件
        {
            // Builds a 65×65 correction grid from the base grid in m_stFileLoad and the parameters
            // in m_adjustList, and writes it to strPath. It returns false after a message if an
            // entry has a zero scale or box area. FieldCorrData_id holds the rotated, offset base
            // points; FieldCorrData holds the output.
            structUdmPos[,] FieldCorrData = new structUdmPos[65, 65];
            structUdmPos[,] FieldCorrData_id = new structUdmPos[65, 65];
            float fScaleX, fScaleY;
            float ScalsX_pre, ScalsX_post, ScalsX_yx;
            float ScalsY_pre, ScalsY_post, ScalsY_yx;
            float PositiveScaleX_pre, PositiveScaleX_post, PositiveScaleX_yx;
            float NegativeScaleX_pre, NegativeScaleX_post, NegativeScaleX_yx;
            float polarX_pre, polarX_post, polarX_yx;
            float trapeziumX_pre, trapeziumX_post, trapeziumX_yx;
            float PositiveScaleY_pre, PositiveScaleY_post, PositiveScaleY_yx;
            float NegativeScaleY_pre, NegativeScaleY_post, NegativeScaleY_yx;
            float polarY_pre, polarY_post, polarY_yx;
            float trapeziumY_pre, trapeziumY_post, trapeziumY_yx;
            float concavePosX_pre, concavePosX_post, concavePosX_yx;
            float concaveNegX_pre, concaveNegX_post, concaveNegX_yx;
            float concavePosY_pre, concavePosY_post, concavePosY_yx;
            float concaveNegY_pre, concaveNegY_post, concaveNegY_yx;
            float fConcaveX, fConcaveY, fPolarX, fPolarY, fTrapeziumX, fTrapeziumY;
            float fOriginX, fOriginY, fBendX, fBendY;
            int nIndexGraphics = 0;
            int nSkipSize = 0;
            int i = 0, j = 0;
            float X = 0;
            float nRegionSize = (float)dRegionSize;
            // Cells to leave alone around the centre are sized from the region size: sizes up to
            // 128 give 2, larger ones give the truncated quotient by 64. For example, 200 gives 3
            // and 640 gives 10.
            int nNoCorrectionSize = (nRegionSize <= 128 ? 2 : (int)(nRegionSize / 64));
            float LMax, Lmax2, fMaxScale;
            FileStream fs;
            byte[] bytesData;
            bool error = false;

            // Loads the base grid; a missing or short file throws here, before strPath is touched.
            BytesToStruct(m_stFileLoad, ref FieldCorrData_id);

            // strPath is removed before the parameters are checked, so a false return below leaves
            // no output file.
            if (File.Exists(strPath))
            {
                File.Delete(strPath);
            }

            //assignment 
            float spin_angle_x = (float)(dSpinAngle / 180 * Math.PI);
            float off_X = (float)dX_Offset;
            float off_Y = (float)dY_Offset;
            float cos_x = (float)Math.Cos(spin_angle_x);
            float sin_x = (float)Math.Sin(spin_angle_x);
            float nsin_x = (float)(-Math.Sin(spin_angle_x));
            float cos_x2 = (float)Math.Cos(spin_angle_x);
            // Rotates every base point by dSpinAngle, converted from degrees to radians, and then
            // shifts it by the offsets. For example, 90° turns (10, 0) into about (0, 10) before
            // the offsets are added. FieldCorrData only holds the un-shifted rotation until the
            // passes below overwrite it.
            for (i = 0; i < 65; i++)
            {
                for (j = 0; j < 65; j++)
                {
                    FieldCorrData[i, j].x = FieldCorrData_id[i, j].x * cos_x + FieldCorrData_id[i, j].y * nsin_x;
                    FieldCorrData[i, j].y = FieldCorrData_id[i, j].x * sin_x + FieldCorrData_id[i, j].y * cos_x2;
                    FieldCorrData_id[i, j].x = FieldCorrData[i, j].x + off_X;
                    FieldCorrData_id[i, j].y = FieldCorrData[i, j].y + off_Y;
                }
            }


            // Each fitted curve is held as three terms: _post for the square term, _yx for the
            // linear term and _pre for the constant. They are evaluated as post·t² + yx·t + pre,
            // where t is a distance from the centre.
            ScalsX_post = 0; ScalsX_yx = 0;
            ScalsY_post = 0; ScalsY_yx = 0;
            PositiveScaleX_post = 0; PositiveScaleX_yx = 0;
            NegativeScaleX_post = 0; NegativeScaleX_yx = 0;
            polarX_post = 0; polarX_yx = 0;
            trapeziumX_post = 0; trapeziumX_yx = 0;
            PositiveScaleY_post = 0; PositiveScaleY_yx = 0;
            NegativeScaleY_post = 0; NegativeScaleY_yx = 0;
            polarY_post = 0; polarY_yx = 0;
            trapeziumY_post = 0; trapeziumY_yx = 0;
            concavePosX_post = 0; concavePosX_yx = 0;
            concaveNegX_post = 0; concaveNegX_yx = 0;
            concavePosY_post = 0; concavePosY_yx = 0;
            concaveNegY_post = 0; concaveNegY_yx = 0;

            // Entries are processed from last to first, so the last entry writes the whole grid
            // first. Each earlier entry then overwrites everything outside a central square sized
            // from the entry after it.
            for (nIndexGraphics = this.m_adjustList.Count - 1; nIndexGraphics >= 0; nIndexGraphics--)
            {
                fScaleX = 0;
                fScaleY = 0;

                LMax = m_adjustList[nIndexGraphics].m_boxArea;
                X = m_adjustList[nIndexGraphics].m_ConcaveX / LMax;
                float Y = m_adjustList[nIndexGraphics].m_ConcaveX / LMax;
                float Y2 = m_adjustList[nIndexGraphics].m_ConcaveY / LMax;
                float Y3 = m_adjustList[nIndexGraphics].m_ConcaveY / LMax;
                // Float division by a zero LMax above does not throw, so this check still runs;
                // any zero here ends the build with message _65.
                if (m_adjustList[nIndexGraphics].m_ScalsX == 0 || m_adjustList[nIndexGraphics].m_ScalsY == 0 || LMax == 0)
                {
                    MessageBox.Show(OblaTia.DialogResource._65);
                    return false;
                }
                float X3;
                // The last entry gets flat curves: the constant is the entry's value and both
                // slope terms are zero. Positive and negative scales are the base scale times the
                // signed factor.
                if (nIndexGraphics == m_adjustList.Count - 1)
                {
                    ScalsX_post = 0;
                    ScalsX_yx = 0;
                    ScalsX_pre = m_adjustList[nIndexGraphics].m_ScalsX;
                    ScalsY_post = 0;
                    ScalsY_yx = 0;
                    ScalsY_pre = m_adjustList[nIndexGraphics].m_ScalsY;
                    PositiveScaleX_post = 0;
                    PositiveScaleX_yx = 0;
                    PositiveScaleX_pre = m_adjustList[nIndexGraphics].m_ScalsX * m_adjustList[nIndexGraphics].m_PositiveScaleX;
                    NegativeScaleX_post = 0;
                    NegativeScaleX_yx = 0;
                    NegativeScaleX_pre = m_adjustList[nIndexGraphics].m_ScalsX * m_adjustList[nIndexGraphics].m_NegativeScaleX;
                    polarX_post = 0;
                    polarX_yx = 0;
                    polarX_pre = m_adjustList[nIndexGraphics].m_polarX;
                    trapeziumX_post = 0;
                    trapeziumX_yx = 0;
                    trapeziumX_pre = m_adjustList[nIndexGraphics].m_trapeziumX;
                    PositiveScaleY_post = 0;
                    PositiveScaleY_yx = 0;
                    PositiveScaleY_pre = m_adjustList[nIndexGraphics].m_ScalsY * m_adjustList[nIndexGraphics].m_PositiveScaleY;
                    NegativeScaleY_post = 0;
                    NegativeScaleY_yx = 0;
                    NegativeScaleY_pre = m_adjustList[nIndexGraphics].m_ScalsY * m_adjustList[nIndexGraphics].m_NegativeScaleY;
                    polarY_post = 0;
                    polarY_yx = 0;
                    polarY_pre = m_adjustList[nIndexGraphics].m_polarY;
                    trapeziumY_post = 0;
                    trapeziumY_yx = 0;
                    trapeziumY_pre = m_adjustList[nIndexGraphics].m_trapeziumY;
                    concavePosX_post = 0;
                    concavePosX_yx = 0;
                    concavePosX_pre = m_adjustList[nIndexGraphics].m_ConcaveX;
                    concaveNegX_post = 0;
                    concaveNegX_yx = 0;
                    concaveNegX_pre = m_adjustList[nIndexGraphics].m_ConcaveX;
                    concavePosY_post = 0;
                    concavePosY_yx = 0;
                    concavePosY_pre = m_adjustList[nIndexGraphics].m_ConcaveY;
                    concaveNegY_post = 0;
                    concaveNegY_yx = 0;
                    concaveNegY_pre = m_adjustList[nIndexGraphics].m_ConcaveY;

                    // -1 makes the skip test below false for every cell, so the first pass fills
                    // all 65×65 cells.
                    nSkipSize = -1;
                }
                else
                {
                    X3 = m_adjustList[nIndexGraphics + 1].m_boxArea;
                    float g1, g2, g3;
                    // g1 equals (LMax − X3)/2. Equal box areas in neighbouring entries therefore
                    // give a zero divisor, and the terms become infinite or NaN.
                    g1 = (LMax / 2 * (LMax / 2) - X3 / 2 * (X3 / 2)) * 2 / (LMax - X3) - X3;
                    // Each segment curve passes through this entry's value at LMax/2 and the next
                    // entry's value at X3/2. Its slope at X3/2 equals the previous curve's slope
                    // there. Example: ScalsX 1.2 at box 100 after 1.0 at box 50 with a flat curve
                    // gives g1 25, post 0.00032, yx −0.016 and pre 1.2. That is 1.0 at t=25 and
                    // 1.2 at t=50.
                    g2 = ((m_adjustList[nIndexGraphics].m_ScalsX - m_adjustList[nIndexGraphics + 1].m_ScalsX) * 2 / (LMax - X3) - (ScalsX_post * X3 + ScalsX_yx)) / g1;
                    // previous post·X3 + previous yx is the previous curve's slope at X3/2; the
                    // new linear term is chosen so the new curve has that same slope there.
                    g3 = ScalsX_post * X3 + ScalsX_yx - g2 * X3;
                    ScalsX_pre = m_adjustList[nIndexGraphics].m_ScalsX - g2 * (LMax / 2) * (LMax / 2) - g3 * (LMax / 2);
                    ScalsX_post = g2; ScalsX_yx = g3;

                    g2 = ((m_adjustList[nIndexGraphics].m_ScalsY - m_adjustList[nIndexGraphics + 1].m_ScalsY) * 2 / (LMax - X3) - (ScalsY_post * X3 + ScalsY_yx)) / g1;
                    g3 = ScalsY_post * X3 + ScalsY_yx - g2 * X3;
                    ScalsY_pre = m_adjustList[nIndexGraphics].m_ScalsY - g2 * (LMax / 2) * (LMax / 2) - g3 * (LMax / 2);
                    ScalsY_post = g2; ScalsY_yx = g3;

                    g2 = ((m_adjustList[nIndexGraphics].m_ScalsX * m_adjustList[nIndexGraphics].m_PositiveScaleX - m_adjustList[nIndexGraphics + 1].m_ScalsX * m_adjustList[nIndexGraphics + 1].m_PositiveScaleX) * 2 / (LMax - X3) - (PositiveScaleX_post * X3 + PositiveScaleX_yx)) / g1;
                    g3 = PositiveScaleX_post * X3 + PositiveScaleX_yx - g2 * X3;
                    PositiveScaleX_pre = m_adjustList[nIndexGraphics].m_ScalsX * m_adjustList[nIndexGraphics].m_PositiveScaleX - g2 * (LMax / 2) * (LMax / 2) - g3 * (LMax / 2);
                    PositiveScaleX_post = g2; PositiveScaleX_yx = g3;

                    g2 = ((m_adjustList[nIndexGraphics].m_ScalsX * m_adjustList[nIndexGraphics].m_NegativeScaleX - m_adjustList[nIndexGraphics + 1].m_ScalsX * m_adjustList[nIndexGraphics + 1].m_NegativeScaleX) * 2 / (LMax - X3) - (NegativeScaleX_post * X3 + NegativeScaleX_yx)) / g1;
                    g3 = NegativeScaleX_post * X3 + NegativeScaleX_yx - g2 * X3;
                    NegativeScaleX_pre = m_adjustList[nIndexGraphics].m_ScalsX * m_adjustList[nIndexGraphics].m_NegativeScaleX - g2 * (LMax / 2) * (LMax / 2) - g3 * (LMax / 2);
                    NegativeScaleX_post = g2; NegativeScaleX_yx = g3;

                    g2 = ((m_adjustList[nIndexGraphics].m_polarX - m_adjustList[nIndexGraphics + 1].m_polarX) * 2 / (LMax - X3) - (polarX_post * X3 + polarX_yx)) / g1;
                    g3 = polarX_post * X3 + polarX_yx - g2 * X3;
                    polarX_pre = m_adjustList[nIndexGraphics].m_polarX - g2 * (LMax / 2) * (LMax / 2) - g3 * (LMax / 2);
                    polarX_post = g2; polarX_yx = g3;

                    g2 = ((m_adjustList[nIndexGraphics].m_trapeziumX - m_adjustList[nIndexGraphics + 1].m_trapeziumX) * 2 / (LMax - X3) - (trapeziumX_post * X3 + trapeziumX_yx)) / g1;
                    g3 = trapeziumX_post * X3 + trapeziumX_yx - g2 * X3;
                    trapeziumX_pre = m_adjustList[nIndexGraphics].m_trapeziumX - g2 * (LMax / 2) * (LMax / 2) - g3 * (LMax / 2);
                    trapeziumX_post = g2; trapeziumX_yx = g3;

                    g2 = ((m_adjustList[nIndexGraphics].m_ScalsY * m_adjustList[nIndexGraphics].m_PositiveScaleY - m_adjustList[nIndexGraphics + 1].m_ScalsY * m_adjustList[nIndexGraphics + 1].m_PositiveScaleY) * 2 / (LMax - X3) - (PositiveScaleY_post * X3 + PositiveScaleY_yx)) / g1;
                    g3 = PositiveScaleY_post * X3 + PositiveScaleY_yx - g2 * X3;
                    PositiveScaleY_pre = m_adjustList[nIndexGraphics].m_ScalsY * m_adjustList[nIndexGraphics].m_PositiveScaleY - g2 * (LMax / 2) * (LMax / 2) - g3 * (LMax / 2);
                    PositiveScaleY_post = g2; PositiveScaleY_yx = g3;

                    g2 = ((m_adjustList[nIndexGraphics].m_ScalsY * m_adjustList[nIndexGraphics].m_NegativeScaleY - m_adjustList[nIndexGraphics + 1].m_ScalsY * m_adjustList[nIndexGraphics + 1].m_NegativeScaleY) * 2 / (LMax - X3) - (NegativeScaleY_post * X3 + NegativeScaleY_yx)) / g1;
                    g3 = NegativeScaleY_post * X3 + NegativeScaleY_yx - g2 * X3;
                    NegativeScaleY_pre = m_adjustList[nIndexGraphics].m_ScalsY * m_adjustList[nIndexGraphics].m_NegativeScaleY - g2 * (LMax / 2) * (LMax / 2) - g3 * (LMax / 2);
                    NegativeScaleY_post = g2; NegativeScaleY_yx = g3;

                    g2 = ((m_adjustList[nIndexGraphics].m_polarY - m_adjustList[nIndexGraphics + 1].m_polarY) * 2 / (LMax - X3) - (polarY_post * X3 + polarY_yx)) / g1;
                    g3 = polarY_post * X3 + polarY_yx - g2 * X3;
                    polarY_pre = m_adjustList[nIndexGraphics].m_polarY - g2 * (LMax / 2) * (LMax / 2) - g3 * (LMax / 2);
                    polarY_post = g2; polarY_yx = g3;

                    g2 = ((m_adjustList[nIndexGraphics].m_trapeziumY - m_adjustList[nIndexGraphics + 1].m_trapeziumY) * 2 / (LMax - X3) - (trapeziumY_post * X3 + trapeziumY_yx)) / g1;
                    g3 = trapeziumY_post * X3 + trapeziumY_yx - g2 * X3;
                    trapeziumY_pre = m_adjustList[nIndexGraphics].m_trapeziumY - g2 * (LMax / 2) * (LMax / 2) - g3 * (LMax / 2);
                    trapeziumY_post = g2; trapeziumY_yx = g3;

                    g2 = ((m_adjustList[nIndexGraphics].m_ConcaveX - m_adjustList[nIndexGraphics + 1].m_ConcaveX) * 2 / (LMax - X3) - (concavePosX_post * X3 + concavePosX_yx)) / g1;
                    g3 = concavePosX_post * X3 + concavePosX_yx - g2 * X3;
                    concavePosX_pre = m_adjustList[nIndexGraphics].m_ConcaveX - g2 * (LMax / 2) * (LMax / 2) - g3 * (LMax / 2);
                    concavePosX_post = g2; concavePosX_yx = g3;

                    // Both the positive and negative concave X curves are fitted from m_ConcaveX,
                    // so they get identical terms; the two concave Y curves likewise both use
                    // m_ConcaveY.
                    g2 = ((m_adjustList[nIndexGraphics].m_ConcaveX - m_adjustList[nIndexGraphics + 1].m_ConcaveX) * 2 / (LMax - X3) - (concaveNegX_post * X3 + concaveNegX_yx)) / g1;
                    g3 = concaveNegX_post * X3 + concaveNegX_yx - g2 * X3;
                    concaveNegX_pre = m_adjustList[nIndexGraphics].m_ConcaveX - g2 * (LMax / 2) * (LMax / 2) - g3 * (LMax / 2);
                    concaveNegX_post = g2; concaveNegX_yx = g3;

                    g2 = ((m_adjustList[nIndexGraphics].m_ConcaveY - m_adjustList[nIndexGraphics + 1].m_ConcaveY) * 2 / (LMax - X3) - (concavePosY_post * X3 + concavePosY_yx)) / g1;
                    g3 = concavePosY_post * X3 + concavePosY_yx - g2 * X3;
                    concavePosY_pre = m_adjustList[nIndexGraphics].m_ConcaveY - g2 * (LMax / 2) * (LMax / 2) - g3 * (LMax / 2);
                    concavePosY_post = g2; concavePosY_yx = g3;

                    g2 = ((m_adjustList[nIndexGraphics].m_ConcaveY - m_adjustList[nIndexGraphics + 1].m_ConcaveY) * 2 / (LMax - X3) - (concaveNegY_post * X3 + concaveNegY_yx)) / g1;
                    g3 = concaveNegY_post * X3 + concaveNegY_yx - g2 * X3;
                    concaveNegY_pre = m_adjustList[nIndexGraphics].m_ConcaveY - g2 * (LMax / 2) * (LMax / 2) - g3 * (LMax / 2);
                    concaveNegY_post = g2; concaveNegY_yx = g3;

                    // Half-width of the square of cells this pass leaves unchanged. Example: next
                    // box area 60 with nNoCorrectionSize 2 gives 15, so cells with i and j both in
                    // 17..47 keep the later entry's values.
                    nSkipSize = (int)(m_adjustList[nIndexGraphics + 1].m_boxArea / nNoCorrectionSize / 2f);
                }

                // Lmax2 is a fixed divisor of 100 that scales the concave, polar and trapezium
                // terms and the bend.
                fMaxScale = 0;
                Lmax2 = 100.0f;
                for (i = 0; i < 65; i++)
                {
                    for (j = 0; j < 65; j++)
                    {
                        // The skip square is centred on grid index 32, the middle of 0..64, and
                        // uses indices, not coordinates.
                        if (Math.Abs(i - 32) <= nSkipSize && Math.Abs(j - 32) <= nSkipSize)
                            continue;
                     
                        // The last entry's curves are flat, so the distance used there does not
                        // change the result. Other entries are evaluated at the larger of |x| and
                        // |y| of the base point, which gives square contours.
                        if (nIndexGraphics == m_adjustList.Count - 1)
                        {
                            fMaxScale = LMax / 2;
                        }
                        else
                        {
                            if (Math.Abs(FieldCorrData_id[i, j].y) >= Math.Abs(FieldCorrData_id[i, j].x))
                                fMaxScale = Math.Abs(FieldCorrData_id[i, j].y);
                            else
                                fMaxScale = Math.Abs(FieldCorrData_id[i, j].x);
                        }

                        // The side is chosen by grid index: columns j below 32 use the negative Y
                        // curves and rows i below 32 the negative X curves, whatever the sign of
                        // the point's coordinate.
                        if (j < 32)
                        {
                            fConcaveY = -(concaveNegY_post * fMaxScale * fMaxScale + concaveNegY_yx * fMaxScale + concaveNegY_pre) / (Lmax2 * Lmax2);
                            fScaleY = NegativeScaleY_post * fMaxScale * fMaxScale + NegativeScaleY_yx * fMaxScale + NegativeScaleY_pre;
                        }
                        else
                        {
                            fConcaveY = -(concavePosY_post * fMaxScale * fMaxScale + concavePosY_yx * fMaxScale + concavePosY_pre) / (Lmax2 * Lmax2);
                            fScaleY = PositiveScaleY_post * fMaxScale * fMaxScale + PositiveScaleY_yx * fMaxScale + PositiveScaleY_pre;
                        }

                        if (i < 32)
                        {
                            fConcaveX = -(concaveNegX_post * fMaxScale * fMaxScale + concaveNegX_yx * fMaxScale + concaveNegX_pre) / (Lmax2 * Lmax2);
                            fScaleX = NegativeScaleX_post * fMaxScale * fMaxScale + NegativeScaleX_yx * fMaxScale + NegativeScaleX_pre;
                        }
                        else
                        {
                            fConcaveX = -(concavePosX_post * fMaxScale * fMaxScale + concavePosX_yx * fMaxScale + concavePosX_pre) / (Lmax2 * Lmax2);
                            fScaleX = PositiveScaleX_post * fMaxScale * fMaxScale + PositiveScaleX_yx * fMaxScale + PositiveScaleX_pre;
                        }

                        // Polar values are divided by 100, and trapezium values by 100 and then
                        // again by 100.
                        fPolarY = (polarY_post * fMaxScale * fMaxScale + polarY_yx * fMaxScale + polarY_pre) / Lmax2;
                        fTrapeziumY = (trapeziumY_post * fMaxScale * fMaxScale + trapeziumY_yx * fMaxScale + trapeziumY_pre) / Lmax2 * 0.01f;
                        fPolarX = (polarX_post * fMaxScale * fMaxScale + polarX_yx * fMaxScale + polarX_pre) / Lmax2;
                        fTrapeziumX = (trapeziumX_post * fMaxScale * fMaxScale + trapeziumX_yx * fMaxScale + trapeziumX_pre) / Lmax2 * 0.01f;

                        fOriginY = FieldCorrData_id[i, j].y;
                        fOriginX = FieldCorrData_id[i, j].x;
                        // The bend is the point's own coordinate plus a term in the other
                        // coordinate squared. Below, y becomes y − x²·fConcaveY·y/100 times the
                        // scale.
                        fBendY = FieldCorrData_id[i, j].x * FieldCorrData_id[i, j].x * fConcaveY * FieldCorrData_id[i, j].y / Lmax2 + fOriginY;
                        fBendX = FieldCorrData_id[i, j].y * FieldCorrData_id[i, j].y * fConcaveX * FieldCorrData_id[i, j].x / Lmax2 + fOriginX;

                        // Example: at (10, 20) with fConcaveY −0.0001, fScaleY 1 and zero polar
                        // and trapezium, the bend term is −0.002 and the new y is 20.002.
                        FieldCorrData[i, j].y = ((FieldCorrData_id[i, j].y) - (fBendY - FieldCorrData_id[i, j].y)) * fScaleY;
                        FieldCorrData[i, j].y = FieldCorrData[i, j].y * (1 + fTrapeziumY * FieldCorrData_id[i, j].x) + fPolarY * FieldCorrData_id[i, j].x;
                        FieldCorrData[i, j].x = ((FieldCorrData_id[i, j].x) - (fBendX - FieldCorrData_id[i, j].x)) * fScaleX;
                        FieldCorrData[i, j].x = FieldCorrData[i, j].x * (1 + fTrapeziumX * FieldCorrData_id[i, j].y) + fPolarX * FieldCorrData_id[i, j].y;

                    }

                }
            }

            // The grid is written from byte 0 with no leading block, in the same i-outer, j-inner
            // order that BytesToStruct reads. FileMode.Create replaces any file of that name.
            fs = new FileStream(strPath, FileMode.Create, FileAccess.ReadWrite);
            for (i = 0; i < 65; i++)
            {
                for (j = 0; j < 65; j++)
                {
                    FieldCorrData[i, j].x = (float)FieldCorrData[i, j].x;
                    FieldCorrData[i, j].y = (float)FieldCorrData[i, j].y;
                    bytesData = null;
                    // Each cell becomes a record of its marshalled size, so the file holds 4225
                    // records back to back.
                    bytesData = StructToBytes(FieldCorrData[i, j]);
                    fs.Write(bytesData, 0, bytesData.Length);
                }
            }
            fs.Close();

            // True only after every cell is written; the parameter check above is the only path
            // that returns false.
            return true;
        }



        /// <summary>
        /// 应用参数后，生成校正表 (手动点击AdjustSetForm中的Apply触发)
        /// </summary>
        private void calibrateApply()
        {

            try
            {
                // Runs the Apply action: validate the inputs, save them, set the coordinate mode,
                // build the correction file at strCaliApply, write the registers and download the
                // file. Both buttons are disabled while it runs.
                bool bResigister = false;
                m_bDownLoadEnd = false;
                // The buttons are disabled before validation. An exception later in the try leaves
                // both disabled, because they are re-enabled only at its end.
                buttonX_Apply.Enabled = false;
                buttonX_Mark.Enabled = false;

                SendStatue = 1;

                foreach (Control c in this.groupPanel2.Controls)
                {
                    if (c is DevComponents.DotNetBar.Controls.TextBoxX)
                    {
                        string sErrMsg = errorProvider1.GetError(c);
                        if (this.errorProvider1.GetError(c) != "")
                        {
                            bResigister = true;

                        }
                    }
                }
                foreach (Control c in this.groupPanel4.Controls)
                {
                    if (c is DevComponents.DotNetBar.Controls.TextBoxX)
                    {
                        if (this.errorProvider1.GetError(c) != "")
                        {
                            bResigister = true;

                        }
                    }
                }

                // On a validation error only Apply is re-enabled; Mark stays disabled until an
                // Apply gets past validation.
                if (bResigister)
                {
                    MessageBox.Show(OblaTia.DialogResource._18);
                    buttonX_Apply.Enabled = true;
                    return;
                }


                // The settings are saved and the coordinate mode is sent before the correction
                // file is generated; the mode call does nothing if the device is not connected.
                Save_Carlibate_Xml();
                ChangeMirrorStatue();

                SendStatue = 1;

                // The generator's return value is not checked, so the registers are written and
                // the download runs even if generation reports a problem.
                _generateCorrection_new(strCaliApply);

                string binFileNameStr;
                binFileNameStr = strCaliApply;

                float gSizeMax = Convert.ToSingle(dRegionSize);
                int ret, ret2;
                // Writes the region size, truncated to uint, to the same register that StartMark
                // sets, then writes 0 to a second register. Neither return code is checked.
                ret2 = m_clsDeviceManager.HM_RegWrite_AsUInt(Convert.ToUInt32("1FE10718", 16), 1, (uint)dRegionSize);
                ret = m_clsDeviceManager.HM_RegWrite_AsUInt(Convert.ToUInt32("1FE100E4", 16), 1, Convert.ToUInt32(0));

                // The correction file is downloaded only while the connection check returns HM_OK;
                // otherwise Apply still completes and re-enables the buttons.
                if (this.m_clsDeviceManager._CheckConnectionState() == HM_Common.enumResult.HM_OK)
                {
                    this.m_clsDeviceManager.HM_StreamDownloadStart_DDR_Correction(binFileNameStr, this.Handle, 0x0);
                }

                // m_bApplicationEnable is set and both buttons are re-enabled even when the
                // download was skipped.
                m_bApplicationEnable = true;
                buttonX_Apply.Enabled = true;
                buttonX_Mark.Enabled = true;
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }              
        #endregion
    }
}
