/*
 * Validates and stores the calibration dialog's inputs, saves them as JSON and starts device
 * transfers from this form. KeyPress handlers filter keystrokes for the spacing, angle and offset
 * boxes. TextChanged handlers run only while m_bUserChange is false; they parse the text into
 * dMarkArea, dSpinAngle, dX_Offset and dY_Offset and flag bad values through errorProvider1. Both
 * save routines then write those fields with m_adjustList. Export, and closing with OK, start a
 * stream transfer and pump messages until DefWndProc, steered by SendStatue, sees the stream-end
 * message and sets the flag the loop waits on. Two routines also build point grids and write them
 * to a tab-separated file.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using HM_CSComm;
using HM_Common;
using OblaTia;
using Newtonsoft.Json;
using System.Collections.Generic;
namespace EvdeVio.Object.Dialog
{
    public partial class AdjustSetForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Writes the current settings as indented JSON, not XML, to AdjustForm.json in the
        /// application base directory, using the same field mapping as Save_Carlibate_JSON.
        /// </summary>
        private void Save_Carlibate_Xml()
        {
            // Create the save path
            string strNewPath = AppDomain.CurrentDomain.BaseDirectory + @"AdjustForm.json";
            // The old file is deleted first because FileMode.OpenOrCreate below does not truncate.
            // Without the delete, a shorter JSON text would leave the tail of the previous file
            // behind it and make the file unreadable.
            if (File.Exists(strNewPath))
            {
                File.Delete(strNewPath);
            }
            AdjustFormData jdata = null;
            jdata = new AdjustFormData();
            // The loaded-file name is stored empty, and the two flags are fixed values, whatever
            // the dialog shows.
            jdata.m_stFileLoad = "";
            jdata.m_bUseAdjustFileEnable = true;//init value
            jdata.m_adjustArea = nCalibrationAreaIndex;
            // The double fields are narrowed to float, so digits beyond float precision (about
            // seven significant digits) do not reach the file.
            jdata.m_markArea = (float)dMarkArea;
            // The position style is stored as its integer value.
            jdata.m_positionIndex = (int)m_positionStyle;
            jdata.m_rotateAngle = (float)dSpinAngle;
            jdata.m_offsetX = (float)dX_Offset;
            jdata.m_offsetY = (float)dY_Offset;
            jdata.m_bUseMultiAdjust = false;
            // m_adjustList is serialized as it stands at the moment of saving.
            jdata.adjustList = m_adjustList;

            // The nested usings dispose the JSON writer, the StreamWriter and the stream in that
            // order, which flushes the buffered text before the file is closed.
            using (var fs = File.Open(strNewPath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                using (var sw = new StreamWriter(fs))
                {
                    using (JsonWriter writer = new JsonTextWriter(sw))
                    {
                        writer.Formatting = Formatting.Indented;
                        JsonSerializer serializer = new JsonSerializer();
                        serializer.Serialize(writer, jdata);
                    }
                }
            }   
        }
        /// <summary>
        /// Builds a grid of points row by row, with rows that shrink as the row index rises, so the
        /// points form a triangular outline centred on X = 0. It then hands them to writePoint.
        /// </summary>
        private void sanjiaoxing1()
        {
            List<PointF> listPoint = new List<PointF>();
            PointF pPoint = new PointF();

            // R sets the size of the outline. z is the step both between points in a row and
            // between rows.
            float R = 10;
            float z = 2;
             
            int i, j = 0, t = 0, ii, count = 0;
            // t is the top row index and j the bottom one. With R = 10 and z = 2: t = (int)(5.77 /
            // 2) = 2 and j = -(int)1.44 = -1, so rows 2, 1, 0 and -1 are generated.
            t = (int)((Math.Sqrt(3) * R / 3) / z);
            j = -(int)(Math.Sqrt(3) * R / 6 / z);
             

            ii = t;
            for (; ii >= j; ii--)
            {
                // tt + 1 is the number of points in row ii. Traced: ii = 2 gives (int)1.02 = 1 (2
                // points), ii = 1 gives 2, ii = 0 gives 3 and ii = -1 gives 4, for 14 points in
                // all.
                int tt = (int)(2 * (R / 3 - Math.Sqrt(3) * ii * z / 3) / z);
                // Row direction alternates so the list runs serpentine. In C#, -1 % 2 is -1, so
                // row -1 takes the ascending branch like the other odd rows.
                if (ii % 2 == 0)
                {
                    for (i = tt; i >= 0; i--)
                    {
                        // Subtracting tt * z / 2 centres the row. For tt = 1 and z = 2, X = 2i -
                        // 1, giving 1 then -1 in this descending branch.
                        pPoint.X = i * z - tt * z / 2;
                        pPoint.Y = ii * z;
                        count++;
                        listPoint.Add(pPoint);
                    }
                }
                else
                {
                    for (i = 0; i <= tt; i++)
                    {
                        pPoint.X = i * z - tt * z / 2;
                        pPoint.Y = ii * z;
                        count++;
                        listPoint.Add(pPoint);
                    }
                }

            }
            
            writePoint(listPoint);
        }
        /// <summary>
        /// Builds a triangular point grid like sanjiaoxing1, but steps rows one unit apart in Y
        /// while points in a row stay z = 3 apart. It then writes them with writePoint.
        /// </summary>
        private void sanjiaoxing()
        {
            List<PointF> listPoint = new List<PointF>();
            PointF pPoint = new PointF();

            float R = 10;
            float z = 3;
             

            int i, j = 0, t = 0;
            t = (int)((Math.Sqrt(3) * R / 3) / z);
            j = -(int)(Math.Sqrt(3) * R / 6 / z);
            t = (int)((Math.Sqrt(3) * R / 2) / z);
            j = 0;


            int iiii = 0;
            // ii starts at sqrt(3) * R / 2 ≈ 8.66 and drops by 1 while it is not negative: 8.66,
            // 7.66 … 0.66, which is nine rows.
            for (float ii = (float)((Math.Sqrt(3) * R / 2)); ii >= 0; ii--)
            {
                
                // iiii counts rows from 1, so the first row runs ascending and direction then
                // alternates, independent of ii's fractional value.
                iiii ++;
                // tt comes from the triangle's width at height ii, divided by the step. At ii ≈
                // 8.66 the width is about 0, so tt = 0 and there is a single point at X = 0. At ii
                // ≈ 0.66 it is (int)(9.24 / 3) = 3, so there are 4 points at X = -4.5, -1.5, 1.5
                // and 4.5.
                int tt = (int)((R - 2 * ii / Math.Sqrt(3)) / z);
                if ( iiii % 2 == 0)
                {
                    for (i = tt; i >= 0; i--)
                    {
                        pPoint.X = i * z - tt * z / 2;
                        pPoint.Y = ii;
                        j++;
                        listPoint.Add(pPoint);
                    }
                }
                else
                {
                    for (i = 0; i <= tt; i++)
                    {
                        pPoint.X = i * z - tt * z / 2;
                        pPoint.Y = ii;
                        j++;
                        listPoint.Add(pPoint);
                    }
                }

            }

            writePoint(listPoint);
        }
        /// <summary>
        /// Writes each point as "X&lt;tab&gt;Y&lt;tab&gt;" plus "\n" to Point.xls. The path is
        /// relative, so the file lands in the current working directory and replaces any earlier
        /// file there.
        /// </summary>
        private void writePoint(List<PointF> listPoint)
        {
            string path = "Point.xls";
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            // The file was just deleted, so FileMode.Append creates it new and writing starts at
            // offset zero.
            FileStream fs = new FileStream(path, FileMode.Append);
            StreamWriter sw = new StreamWriter(fs);
            for (int i = 0; i < listPoint.Count; i++)
            {
                // float.ToString uses the current culture, so under a comma-decimal culture 1.5 is
                // written as "1,5".
                string stX = listPoint[i].X.ToString();
                string stY = listPoint[i].Y.ToString();

                sw.Write(stX + '\t');
                sw.Write(stY + '\t');
                sw.Write("\n");
                sw.Flush();
            }

            sw.Close();
            fs.Close();

        }
 
         /// <summary>
         /// Apply only delegates to calibrateApply, the same routine that runs after a .crt file is
         /// imported.
         /// </summary>
         private void buttonX_Apply_Click(object sender, EventArgs e)
        {
            calibrateApply();
        }

        private void buttonXCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Filters keys for the mark spacing box. Once the text has 6 or more characters, only
        /// Backspace passes. Otherwise only digits, '.' and Backspace are accepted, subject to the
        /// dot rules in the loop. Any other key is rejected.
        /// </summary>
        private void textBoxX_MarkSpace_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            DevComponents.DotNetBar.Controls.TextBoxX txtBox = textBoxX_MarkSpace;
            int TextLen = txtBox.Text.Length;
            if (TextLen > 5)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }

            // Char.IsNumber also accepts Unicode numeric characters outside 0–9. Those are caught
            // later, when the TextChanged parse fails.
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int textCount = 0, temp = 0, DotIndex = -1;
                bool IsHaveDot = false;
                // The scan counts dots and the digits after the first dot (temp). Digits are not
                // counted when the key is Backspace or '.', so those keys never hit the
                // four-decimal limit.
                for (int i = 0; i < textBoxX_MarkSpace.Text.Length; i++)
                {
                    if (textBoxX_MarkSpace.Text[i] == '.')
                    {
                        textCount++;
                        IsHaveDot = true;
                        DotIndex = i;
                    }

                    if (IsHaveDot)
                    {
                        if (Char.IsNumber(textBoxX_MarkSpace.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            temp++;
                        }
                    }
                    // A second dot is refused unless the selection contains the existing dot and
                    // typing replaces it.
                    if (textCount >= 1)
                    {
                        if (e.KeyChar == '.')
                            if (textBoxX_MarkSpace.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                    }
                    // Before any dot, a dot may only go where at most two characters follow the
                    // caret and selection. With "1234" and the caret at 1, three characters follow
                    // and the dot is refused; at 2 it is allowed, giving "12.34". With empty text
                    // the loop does not run, so a dot passes.
                    if (!IsHaveDot)
                    {
                        if (e.KeyChar == '.')
                            if (textBoxX_MarkSpace.Text.Length - textBoxX_MarkSpace.SelectionStart - textBoxX_MarkSpace.SelectedText.Length > 2)
                                e.Handled = true;
                    }

                    // With four digits already after the dot, a digit typed after the dot without
                    // a selection is refused. For "0.1234", typing '5' at the end is rejected.
                    if (temp == 4)
                    {
                        if (textBoxX_MarkSpace.SelectionStart > textBoxX_MarkSpace.Text.IndexOf('.') && textBoxX_MarkSpace.SelectedText.Length == 0
                                && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Checks the spacing text. It must not be empty and must not begin or end with '.';
        /// otherwise DialogResource._27 is shown. A number passing that check must lie strictly
        /// between min and the region size divided by 1.016.
        /// </summary>
        private void textBoxX_MarkSpace_TextChanged(object sender, System.EventArgs e)
        {
            if (!m_bUserChange)
            {
                if (!(textBoxX_MarkSpace.Text.Length != 0 && !textBoxX_MarkSpace.Text[textBoxX_MarkSpace.Text.Length - 1].Equals('.') && !textBoxX_MarkSpace.Text[0].Equals('.')))
                {
                    errorProvider1.SetError(textBoxX_MarkSpace, DialogResource._27);
                }
                else
                {
                    // The parse uses the current culture, like every Convert and Parse call in
                    // these handlers.
                    double spacing = Convert.ToDouble(textBoxX_MarkSpace.Text);
                    int input = Convert.ToInt32(comboBoxEx_RegionSize.Text);
                    // The lower bound is the first cell of the grid's first row, so the grid must
                    // already be filled when this runs.
                    int min = Convert.ToInt32(dataGridViewX1.Rows[0].Cells[0].Value);
                    // Example: region 100 and min 5 give an upper bound of 98.425, shown as "98"
                    // by F0. A spacing of 98.5 or 5 is flagged, while 50 is accepted.
                    if (spacing <= min || spacing >= input / 1.016)
                    {
                        errorProvider1.SetError(textBoxX_MarkSpace, DialogResource._28 + "" + (input / 1.016).ToString("F0") + ""
                                    + DialogResource._29 + "(" + min.ToString("F0") + ")");
                    }
                    else
                    {
                        errorProvider1.SetError(textBoxX_MarkSpace, null);
                        // dMarkArea changes only on success, so after an error it keeps the last
                        // accepted spacing. The offset handlers take their ±30% range from this
                        // value.
                        dMarkArea = spacing;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the chosen .crt path in strCaliPath and applies it right away. Cancelling leaves
        /// strCaliPath unchanged.
        /// </summary>
        private void buttonImportFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = "Calibrate";
            openFileDialog.Title = "Load Calibrate";
            openFileDialog.Filter = "frame files (*.crt)|*.crt";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.strCaliPath = openFileDialog.FileName;
                calibrateApply();
            }
            openFileDialog.Dispose();
        }

        /// <summary>
        /// Uploads a fixed flash range, start 0x6400 and length 0x11010, from the device into the
        /// chosen .crt file.
        /// </summary>
        private void buttonExportFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = "Calibrate";
            sfd.Title = "Save as Calibrate";
            sfd.Filter = "save files (*.crt)|*.crt";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string sPath = sfd.FileName;
                int tPtr = 0x6400;
                int length = 0x11010;

                this.m_clsDeviceManager.HM_UploadStart_QSPIFlash(sPath, tPtr, length, this.Handle, 0u);
                // SendStatue = 2 makes the stream-end message in DefWndProc set m_bUpload. The
                // loop pumps messages until then, because otherwise that message would never be
                // handled. The wait also ends if the device connection is lost.
                SendStatue = 2;
                // m_bUpload is cleared so a true left over from an earlier export cannot end the
                // wait at once.
                m_bUpload = false;
                while(!m_bUpload && m_clsDeviceManager._CheckConnectionState() == enumResult.HM_OK)
                    {
                        Application.DoEvents();
                    }  

            }
            sfd.Dispose();
        }

        /// <summary>
        /// Checks the rotate angle text with the same empty-text and dot rules as the spacing box,
        /// then requires -360 to 360 inclusive before it stores the value in dSpinAngle.
        /// </summary>
        private void textBoxX_RotateAngle_TextChanged(object sender, EventArgs e)
        {
            if (!m_bUserChange)
            {
                if (!(textBoxX_RotateAngle.Text.Length != 0 && !textBoxX_RotateAngle.Text[textBoxX_RotateAngle.Text.Length - 1].Equals('.') && !textBoxX_RotateAngle.Text[0].Equals('.')))
                {
                    errorProvider1.SetError(textBoxX_RotateAngle, DialogResource._27);
                }
                else if (textBoxX_RotateAngle.Text[0].Equals('-') && textBoxX_RotateAngle.Text.Length == 1)
                {
                    errorProvider1.SetError(textBoxX_RotateAngle, DialogResource._27);
                }
                else
                {
                    double spacing = Convert.ToDouble(textBoxX_RotateAngle.Text);
                    if (spacing < -360 || spacing > 360)
                    {
                        errorProvider1.SetError(textBoxX_RotateAngle, DialogResource._30);
                    }
                    else
                    {
                        errorProvider1.SetError(textBoxX_RotateAngle, "");
                        dSpinAngle = spacing;
                    }
                }
            }
        }

        /// <summary>
        /// Filters keys for the angle box. It has the same 6-character cap and dot rules as the
        /// spacing box, plus handling for a leading minus sign.
        /// </summary>
        private void textBoxX_RotateAngle_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            DevComponents.DotNetBar.Controls.TextBoxX txtBox = textBoxX_RotateAngle;
            int TextLen = txtBox.Text.Length;
            if (TextLen > 5)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }

            // '-' is accepted at once when the text would become empty (nothing left outside the
            // selection) or when the caret is at 0 before text that lacks a minus. An empty text
            // short-circuits before Text[0] is read. A '-' anywhere else falls through to the
            // digit filter and is refused.
            if (textBoxX_RotateAngle.Text.Length - textBoxX_RotateAngle.SelectedText.Length == 0 || (textBoxX_RotateAngle.SelectionStart == 0 && textBoxX_RotateAngle.Text[0] != '-'))
            {
                if (e.KeyChar == '-')
                {
                    return;
                }
            }
            // With a minus already in front, nothing except Backspace may be typed at position 0,
            // so no digit can end up ahead of the sign.
            if (textBoxX_RotateAngle.SelectionStart == 0 && textBoxX_RotateAngle.SelectedText.Length == 0 &&
                textBoxX_RotateAngle.Text.Length > 0 && textBoxX_RotateAngle.Text[0] == '-' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }

            if (Char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int textCount = 0, temp = 0, DotIndex = -1;
                bool IsHaveDot = false;
                for (int i = 0; i < textBoxX_RotateAngle.Text.Length; i++)
                {
                    if (textBoxX_RotateAngle.Text[i] == '.')
                    {
                        textCount++;
                        IsHaveDot = true;
                        DotIndex = i;
                    }

                    if (IsHaveDot)
                    {
                        if (Char.IsNumber(textBoxX_RotateAngle.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            temp++;
                        }
                    }
                    if (textCount >= 1)
                    {
                        if (e.KeyChar == '.')
                            if (textBoxX_RotateAngle.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                    }
                    if (!IsHaveDot)
                    {
                        if (e.KeyChar == '.')
                            if (textBoxX_RotateAngle.Text.Length - textBoxX_RotateAngle.SelectionStart - textBoxX_RotateAngle.SelectedText.Length > 2)
                                e.Handled = true;
                    }

                    if (temp == 4)
                    {
                        if (textBoxX_RotateAngle.SelectionStart > textBoxX_RotateAngle.Text.IndexOf('.') && textBoxX_RotateAngle.SelectedText.Length == 0
                                && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Checks the X offset text. The accepted range is ±30% of dMarkArea; with dMarkArea 50
        /// that is -15 to 15, so 16 is flagged.
        /// </summary>
        private void textBoxX_OffsetX_TextChanged(object sender, EventArgs e)
        {
            if (!m_bUserChange)
            {
                if (!(textBoxX_OffsetX.Text.Length != 0 && !textBoxX_OffsetX.Text[textBoxX_OffsetX.Text.Length - 1].Equals('.') && !textBoxX_OffsetX.Text[0].Equals('.')))
                {
                    errorProvider1.SetError(textBoxX_OffsetX, DialogResource._27);
                }
                else if (textBoxX_OffsetX.Text[0].Equals('-') && textBoxX_OffsetX.Text.Length == 1)
                {
                    errorProvider1.SetError(textBoxX_OffsetX, DialogResource._27);
                }
                else
                {
                    // dX_Offset takes the parsed value before the range test, so it holds the
                    // value even while the error is shown.
                    dX_Offset = Double.Parse(textBoxX_OffsetX.Text);
                    if ((-dMarkArea * 0.3) > dX_Offset || dMarkArea * 0.3 < dX_Offset)
                    {

                        errorProvider1.SetError(textBoxX_OffsetX, DialogResource._31 + (-dMarkArea * 0.3).ToString() + DialogResource._32 + (dMarkArea * 0.3).ToString() + "...");
                    }
                    else
                        errorProvider1.SetError(textBoxX_OffsetX, "");
                }
            }
        }

        /// <summary>
        /// Filters keys for the X offset box with the same sign and dot rules as the angle box. The
        /// length cap is higher: only Backspace passes once the text has 8 or more characters.
        /// </summary>
        private void textBoxX_OffsetX_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            int TextLen =0;
            TextLen = textBoxX_OffsetX.Text.Length;
            if (TextLen > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }

            if (textBoxX_OffsetX.Text.Length - textBoxX_OffsetX.SelectedText.Length == 0 || (textBoxX_OffsetX.SelectionStart == 0 && textBoxX_OffsetX.Text[0] != '-'))
            {
                if (e.KeyChar == '-')
                {
                    return;
                }
            }
            if (textBoxX_OffsetX.SelectionStart == 0 && textBoxX_OffsetX.SelectedText.Length == 0 &&
                textBoxX_OffsetX.Text.Length > 0 && textBoxX_OffsetX.Text[0] == '-' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }

            if (Char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int textCount = 0, temp = 0, DotIndex = -1;
                bool IsHaveDot = false;
                for (int i = 0; i < textBoxX_OffsetX.Text.Length; i++)
                {
                    if (textBoxX_OffsetX.Text[i] == '.')
                    {
                        textCount++;
                        IsHaveDot = true;
                        DotIndex = i;
                    }

                    if (IsHaveDot)
                    {
                        if (Char.IsNumber(textBoxX_OffsetX.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            temp++;
                        }
                    }
                    if (textCount >= 1)
                    {
                        if (e.KeyChar == '.')
                            if (textBoxX_OffsetX.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                    }
                    if (!IsHaveDot)
                    {
                        if (e.KeyChar == '.')
                            if (textBoxX_OffsetX.Text.Length - textBoxX_OffsetX.SelectionStart - textBoxX_OffsetX.SelectedText.Length > 2)
                                e.Handled = true;
                    }

                    if (temp == 4)
                    {
                        if (textBoxX_OffsetX.SelectionStart > textBoxX_OffsetX.Text.IndexOf('.') && textBoxX_OffsetX.SelectedText.Length == 0
                                && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Checks the Y offset text with the same rules and ±30% of dMarkArea range as the X
        /// offset. The error is cleared before the range test decides whether to set it again.
        /// </summary>
        private void textBoxX_OffsetY_TextChanged(object sender, EventArgs e)
        {
            if (!m_bUserChange)
            {
                if (!(textBoxX_OffsetY.Text.Length != 0 && !textBoxX_OffsetY.Text[textBoxX_OffsetY.Text.Length - 1].Equals('.') && !textBoxX_OffsetY.Text[0].Equals('.')))
                {
                    errorProvider1.SetError(textBoxX_OffsetY, DialogResource._27);
                }
                else if (textBoxX_OffsetY.Text[0].Equals('-') && textBoxX_OffsetY.Text.Length == 1)
                {
                    errorProvider1.SetError(textBoxX_OffsetY, DialogResource._27);
                }
                else
                {
                    errorProvider1.SetError(textBoxX_OffsetY, "");
                    // As with X, dY_Offset is stored before the range test.
                    dY_Offset = Double.Parse(textBoxX_OffsetY.Text);
                    if ((-dMarkArea * 0.3) > dY_Offset || dMarkArea * 0.3 < dY_Offset)
                    {
                        errorProvider1.SetError(textBoxX_OffsetY, DialogResource._31 + (-dMarkArea * 0.3).ToString() + DialogResource._32 + (dMarkArea * 0.3).ToString() + "...");
                    }
                    else
                        errorProvider1.SetError(textBoxX_OffsetY, "");
                }
            }
        }

        /// <summary>
        /// Filters keys for the Y offset box and mirrors the X offset filter, including the
        /// 8-character cap.
        /// </summary>
        private void textBoxX_OffsetY_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            int TextLen =0;
            TextLen = textBoxX_OffsetY.Text.Length;
            if (TextLen > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }

            if (textBoxX_OffsetY.Text.Length - textBoxX_OffsetY.SelectedText.Length == 0 || (textBoxX_OffsetY.SelectionStart == 0 && textBoxX_OffsetY.Text[0] != '-'))
            {
                if (e.KeyChar == '-')
                {
                    return;
                }
            }
            if (textBoxX_OffsetY.SelectionStart == 0 && textBoxX_OffsetY.SelectedText.Length == 0 &&
                textBoxX_OffsetY.Text.Length > 0 && textBoxX_OffsetY.Text[0] == '-' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }

            if (Char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int textCount = 0, temp = 0, DotIndex = -1;
                bool IsHaveDot = false;
                for (int i = 0; i < textBoxX_OffsetY.Text.Length; i++)
                {
                    if (textBoxX_OffsetY.Text[i] == '.')
                    {
                        textCount++;
                        IsHaveDot = true;
                        DotIndex = i;
                    }

                    if (IsHaveDot)
                    {
                        if (Char.IsNumber(textBoxX_OffsetY.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            temp++;
                        }
                    }
                    if (textCount >= 1)
                    {
                        if (e.KeyChar == '.')
                            if (textBoxX_OffsetY.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                    }
                    if (!IsHaveDot)
                    {
                        if (e.KeyChar == '.')
                            if (textBoxX_OffsetY.Text.Length - textBoxX_OffsetY.SelectionStart - textBoxX_OffsetY.SelectedText.Length > 2)
                                e.Handled = true;
                    }

                    if (temp == 4)
                    {
                        if (textBoxX_OffsetY.SelectionStart > textBoxX_OffsetY.Text.IndexOf('.') && textBoxX_OffsetY.SelectedText.Length == 0
                                && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The three style items only record 1, 2 or 3 in m_nMarkStyle. Nothing else happens on
        /// click.
        /// </summary>
        private void buttonItem_Style1_Click(object sender, EventArgs e)
        {
            m_nMarkStyle = 1;
        }

        private void buttonItem_Style2_Click(object sender, EventArgs e)
        {
            m_nMarkStyle = 2;
        }

        private void buttonItem_Style3_Click(object sender, EventArgs e)
        {
            m_nMarkStyle = 3;
        }

        private void checkBoxXUseFile_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBoxX1_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Filters keys typed into the grid against the selected cell's current value. Digits and
        /// Backspace pass. '.' is refused whenever that value has any text, because the !IsHaveDot
        /// branch runs on the first character. Other keys are refused.
        /// </summary>
        private void dataGridViewX1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int textCount = 0, temp = 0, DotIndex = -1;
                bool IsHaveDot = false;
                string str = dataGridViewX1.SelectedCells[0].Value.ToString();
                for (int i = 0; i < str.Length; i++)
                {
                    if (IsHaveDot)
                    {
                        if (Char.IsNumber(str[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            temp++;
                        }
                    }
                    if (textCount >= 1)
                    {
                        if (e.KeyChar == '.')
                            e.Handled = true;
                    }
                    if (!IsHaveDot)
                    {
                        if (e.KeyChar == '.')
                            e.Handled = true;
                    }

                    if (temp == 4)
                    {
                        e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Intercepts device messages posted to this window's handle and then always passes each
        /// message on to base.DefWndProc.
        /// </summary>
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd:
                    // SendStatue selects who consumes stream-end. With 0 the device enters exec
                    // mode. With 1 the flash download wait in FormClosing ends. Any other value,
                    // such as the 2 set by export, sets both m_bDownLoadEnd and m_bUpload.
                    if (SendStatue == 0)
                    {
                        _processStreamEndMsg();
                    }
                    else if (SendStatue == 1)
                    {
                        m_bDownLoadEnd = true;
                    }
                    else
                    {
                        m_bDownLoadEnd = true;
                        this.m_bUpload = true;
                    }
                    break;
                // HM_MSG_DebugHalt re-enables the Mark button, which FormClosing turns off during a flash
                // download.
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt:
                    this.buttonX_Mark.Enabled = true;
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamProgress:
                    // HM_MSG_StreamProgress carries stream progress in WParam and LParam.
                    OnMsg_StreamProgress(m.WParam, m.LParam);
                    break;
            }
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// Switches the device to exec mode after a stream ends, but only while the connection
        /// check reports HM_OK. Otherwise it does nothing.
        /// </summary>
        private void _processStreamEndMsg()
        {
            if (enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }

            m_clsDeviceManager.HM_DebugEnterExecMode();
        }

        /// <summary>
        /// Resets the device's debug state, then, if m_bApplicationEnable is set and the device is
        /// connected, sends strCaliApply to the device. OK writes it to QSPI flash and waits for
        /// completion. Cancel sends it to DDR without waiting.
        /// </summary>
        private void AdjustSetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                m_clsDeviceManager.HM_DebugReset();

                if (m_bApplicationEnable)
                {
                    if (m_clsDeviceManager._CheckConnectionState() == enumResult.HM_OK)
                    {
                        // SendStatue = 1 makes the stream-end message set only m_bDownLoadEnd, so
                        // the wait below can end.
                        SendStatue = 1;
                        string stPath = this.strCaliApply;
                        // The area is taken from dRegionSize before the prompt and passed to
                        // Father once the flash write is done.
                        float area = Convert.ToSingle(dRegionSize);
                        string strInfo = DialogResource._35;
                        if (System.Windows.Forms.DialogResult.OK == System.Windows.Forms.MessageBox.Show(strInfo, DialogResource._36, System.Windows.Forms.MessageBoxButtons.OKCancel))
                        {
                            // The flag is cleared before the download starts, so a true from an
                            // earlier transfer cannot end the wait at once.
                            m_bDownLoadEnd = false;
                            this.buttonX_Mark.Enabled = false;
                            this.m_clsDeviceManager.HM_StreamDownloadStart_QSPIFlash_Correction(stPath, this.Handle, 0u);

                            // Messages are pumped so DefWndProc can receive the stream-end
                            // message. Only after that are the system parameters written to flash.
                            while (!m_bDownLoadEnd)
                            {
                                Application.DoEvents();
                            }
                            this.m_clsDeviceManager.HM_SystemParaWriteToFlash();
                            //update box area
                            Father.DoChangeBoxArea(area);
                        }
                        else
                        {
                            this.m_clsDeviceManager.HM_StreamDownloadStart_DDR_Correction(stPath, this.Handle, 0u);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is only shown. e.Cancel is not set, so the form still closes.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Stores the new region index and size, rebuilds the grid defaults for that index, and
        /// then sets a default spacing.
        /// </summary>
        private void comboBoxEx_RegionSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bUserChange)
            {
                nCalibrationAreaIndex = comboBoxEx_RegionSize.SelectedIndex;
                dRegionSize = int.Parse(comboBoxEx_RegionSize.Text);
                // The grid is rebuilt before the spacing text is set, because setting the text
                // fires the spacing TextChanged handler, which reads row 0 of the grid as its
                // lower bound.
                initializationDefaultDataGridView(comboBoxEx_RegionSize.SelectedIndex);
                // The default spacing is region / 1.016, truncated: region 100 gives 98.425 and
                // then 98, which is just inside the strict upper bound of 98.425.
                textBoxX_MarkSpace.Text = ((int)((float)dRegionSize / 1.016)).ToString("F0");
            }
        }

        /// <summary>
        /// Saves the current settings as JSON to a path the user picks. Cancelling writes nothing.
        /// </summary>
        private void buttonX_Save_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = "Json";
            sfd.Title = "Save as Json";
            sfd.Filter = "save files (*.Json)|*.Json|All files (*.*)|*.*";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                Save_Carlibate_JSON(sfd.FileName);
            }
            sfd.Dispose();
        }

        /// <summary>
        /// Passes the chosen JSON file to Open_Carlibate_JSON. Cancelling loads nothing.
        /// </summary>
        private void buttonX_Open_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = "Json";
            openFileDialog.Title = "Load Json";
            openFileDialog.Filter = "frame files (*.Json)|*.Json|All files (*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Open_Carlibate_JSON(openFileDialog.FileName);
            }
            openFileDialog.Dispose();
        }

        /// <summary>
        /// Writes the same JSON as Save_Carlibate_Xml, but to the caller's path instead of the
        /// fixed file.
        /// </summary>
        private void Save_Carlibate_JSON(string stFileName)
        {
            // Create the save path
            string strNewPath = stFileName;
            // SaveFileDialog asks before overwriting by default. The delete is still needed,
            // because OpenOrCreate would keep old bytes past the end of a shorter new text.
            if (File.Exists(strNewPath))
            {
                File.Delete(strNewPath);
            }
            AdjustFormData jdata = null;
            jdata = new AdjustFormData();
            jdata.m_stFileLoad = "";
            jdata.m_bUseAdjustFileEnable = true;//init value
            jdata.m_adjustArea = nCalibrationAreaIndex;
            jdata.m_markArea = (float)dMarkArea;
            jdata.m_positionIndex = (int)m_positionStyle;
            jdata.m_rotateAngle = (float)dSpinAngle;
            jdata.m_offsetX = (float)dX_Offset;
            jdata.m_offsetY = (float)dY_Offset;
            jdata.m_bUseMultiAdjust = false;
            jdata.adjustList = m_adjustList;

            using (var fs = File.Open(strNewPath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                using (var sw = new StreamWriter(fs))
                {
                    using (JsonWriter writer = new JsonTextWriter(sw))
                    {
                        writer.Formatting = Formatting.Indented;
                        JsonSerializer serializer = new JsonSerializer();
                        serializer.Serialize(writer, jdata);
                    }
                }
            }   
        }
    }
}
