/*
 * Copies the shared system parameters into the preferences dialog's controls and checks what the
 * user types into its numeric text boxes. setSystemParamToControl reads HM_GlobalData._SystemParam
 * and HM_GlobalData.BDisplay3DPicTo2DView and sets check boxes, a slider, combo boxes and text
 * boxes from them; it writes nothing back to those globals. Each numeric box has a pair of
 * handlers: a KeyPress handler that drops unwanted keystrokes before they reach the text, and a
 * TextChanged handler that parses the result, range-checks it and shows or clears a message
 * through errorProvider1. The mark width and height handlers copy a valid value into each other's
 * box. Is_PreferenceFile_Exist reports whether SystemConfig.xml sits in the application base
 * directory.
 */
using System;
using System.Drawing;
using System.IO;

using DevComponents.DotNetBar.Controls;

using GlobalManager;

namespace EvdeVio.Object.Dialog
{
	/// <summary>
	/// PreferencesForm의 요약 설명입니다.
	/// </summary>
    public partial class PreferencesForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Fills the dialog in a fixed order from the global parameter object. Setting Checked,
        /// Text or SelectedIndex here raises the same change events a user edit would, so any
        /// handler attached to those events runs while the form is being filled.
        /// </summary>
        private void setSystemParamToControl()
        {
            // For each pair of option boxes, only the box that matches the stored value is set to
            // checked; nothing in this method unchecks the other box of the pair.
            if (GlobalManager.HM_GlobalData._SystemParam.bUnit == true)
            {
                checkBox_MmUnit.Checked = true;
            }
            else
            {
                checkBox_InchUnit.Checked = true;
            }
            this.checkBoxX_AutoStart.Checked = GlobalManager.HM_GlobalData._SystemParam.bAutoStartEnable;

            // The stored error value goes straight into the slider with no range check in this
            // method.
            slider_SelectSenseValue.Value = GlobalManager.HM_GlobalData._SystemParam.m_fError;

            // 0 selects the Card box; every other value selects Tordarex.
            if (GlobalManager.HM_GlobalData._SystemParam.m_Version == 0)
                checkBoxX_Card.Checked = true;
            else
                checkBoxX_Tordarex.Checked = true;

            // m_UDMSaveMode maps 0 to 2D, 1 to 2.5D and 2 to 3D; any other value, for example 5,
            // falls back to the 2D box.
            if (GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode == 0)
                checkBoxX_2D.Checked = true;
            else if (GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode == 1)
                checkBoxX2_5D.Checked = true;
            else if (GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode == 2)
                checkBoxX_3D.Checked = true;
            else
                checkBoxX_2D.Checked = true;
            
            
            // A null laser object is treated as the name "IPG Laser", so the search below always
            // has a name to look for.
            bool IsHere = false;
            string laserName = "";
            if (GlobalManager.HM_GlobalData._SystemParam.m_laserSet.m_laser == null)
            {
                laserName = "IPG Laser";
            }
            else
            {
                laserName = GlobalManager.HM_GlobalData._SystemParam.m_laserSet.m_laser.laserName;
            }
            // Compares every item's ToString with the name and does not stop at a match, so if two
            // items share the name, the later index ends up selected.
            for (int i=0; i<comboBox_lasertype.Items.Count; i++)
            {
                if (comboBox_lasertype.Items[i].ToString() == laserName)
                {
                    comboBox_lasertype.Text = laserName;
                    comboBox_lasertype.SelectedIndex = i;
                    IsHere = true;
                }
            }
            // When no item matches, the box text is forced to "IPG Laser" and m_laserList is
            // searched by that name. Each matching laser becomes m_CurrectLaser and is passed to
            // Add_Display_Control, so the last match wins. If nothing matches, m_CurrectLaser
            // keeps its earlier value.
            if (!IsHere)
            {
                comboBox_lasertype.Text = "IPG Laser";
                foreach (Laser laser in m_laserList)
                {
                    if (laser.laserName == comboBox_lasertype.Text)
                    {
                        m_CurrectLaser = laser;
                        Add_Display_Control(laser);
                    }
                }
            }

            // The check box ends up equal to bAutoAxisXYZjumpSpeed in both branches.
            if (GlobalManager.HM_GlobalData._SystemParam.bAutoAxisXYZjumpSpeed)
                checkBox_AutoAxisXYZjumpSpeed.Checked = true;
            else
                checkBox_AutoAxisXYZjumpSpeed.Checked = false;

            // "F1" gives one decimal place, so 150 is shown as 150.0. If
            // textBox_MarkWidth_TextChanged is attached to this box, a width from 1 to 3000 is
            // also copied into the height box before the next line sets the height from its own
            // field.
            this.textBox_MarkWidth.Text = GlobalManager.HM_GlobalData._SystemParam.m_MarkWidth.ToString("F1");
            // If the height handler is attached, a valid height is copied back into the width box,
            // so after both lines the two boxes show the stored height whenever it is in range.
            this.textBox_MarkHeight.Text = GlobalManager.HM_GlobalData._SystemParam.m_MarkHeight.ToString("F1");

            // The grid counts go straight into the integer inputs.
            this.integerInput_GridCountX.Value = GlobalManager.HM_GlobalData._SystemParam.m_Horizontal;
            this.integerInput_GridCountY.Value = GlobalManager.HM_GlobalData._SystemParam.m_Vertical;
            
            // Setting Checked runs checkBox_TransformEnable_CheckedChanged if it is attached,
            // which enables or disables the three transform group panels to match.
            this.checkBox_TransformEnable.Checked = GlobalManager.HM_GlobalData._SystemParam.m_TransformEnable;
            // The offsets and rotation values use the default ToString with no fixed format. The
            // KeyPress filters do not apply here, so a negative stored value such as -5 still
            // appears, and the matching TextChanged handler then flags it as out of range.
            this.textBox_OffsetX.Text = GlobalManager.HM_GlobalData._SystemParam.m_X_Offset.ToString();
            this.textBox_OffsetY.Text = GlobalManager.HM_GlobalData._SystemParam.m_Y_Offset.ToString();
            this.textBox_OffsetZ.Text = GlobalManager.HM_GlobalData._SystemParam.m_Z_Offset.ToString();
            this.textBox_RotationAngle.Text = GlobalManager.HM_GlobalData._SystemParam.m_RotationAngle.ToString();
            this.textBox_RotationRefX.Text = GlobalManager.HM_GlobalData._SystemParam.m_RotationRefX.ToString();
            this.textBox_RotationRefY.Text = GlobalManager.HM_GlobalData._SystemParam.m_RotationRefY.ToString();

            // The stored integer is used directly as an index. As with a standard ComboBox, a
            // value below -1 or not less than the item count would throw
            // ArgumentOutOfRangeException.
            this.comboBoxEx_SaveDoor.SelectedIndex = GlobalManager.HM_GlobalData._SystemParam.m_SafeDoor_Save;

            this.numericTextBox_OutDelay.Text = GlobalManager.HM_GlobalData._SystemParam.m_OutSignalStand.ToString();

            this.textBoxX_TrimmingStep.Text = GlobalManager.HM_GlobalData._SystemParam.m_TrimmingStep.ToString();

            this.numericTextBox_3DStep.Text = GlobalManager.HM_GlobalData._SystemParam.m_3DStep.ToString();

            this.numericTextBox_GridGap.Text = GlobalManager.HM_GlobalData._SystemParam.m_3DGridGap.ToString();

            this.numericTextBox_WaitTimeZ.Text = GlobalManager.HM_GlobalData._SystemParam.m_WaitTimeZ.ToString();

            this.checkBoxX_BoxCalibZ.Checked = GlobalManager.HM_GlobalData._SystemParam.bBoxCalibZ;

            this.textBoxX_TouchNumValid.Text = GlobalManager.HM_GlobalData._SystemParam.m_TouchNumValid.ToString();

            this.textBoxX_TouchDelayms.Text = GlobalManager.HM_GlobalData._SystemParam.m_TouchDelayms.ToString();

            // Same direct index use as the safe-door box: the stored touch mode must be a valid
            // item index or -1.
            this.comboBoxEx_TouchMode.SelectedIndex = GlobalManager.HM_GlobalData._SystemParam.m_TouchMode;

            //增加协议选择：0、std协议；1、kct协议；2、kct2协议       2012.07.16
            this.comboBox_Treaty.SelectedIndex = GlobalManager.HM_GlobalData._SystemParam.m_TreatySelect;

            //设置分段激光线长度，此处只是临时变量，真正的值在线点台中输入，以实际参考值为准
            this.TextBox_LineLength.Text = GlobalManager.HM_GlobalData._SystemParam.m_LineLength.ToString();           //设置误差输入框的值 2013.6.28
            // The accepted error is shown with the default ToString and is not checked in this
            // method.
            this.TextBox_Accept_error.Text = GlobalManager.HM_GlobalData._SystemParam.m_Accept_error.ToString();
            //增加f-theta镜头平场校正        2012.08.23
            this.checkBox_FTheta.Checked = GlobalManager.HM_GlobalData._SystemParam.bUseFtheta;

            //增加绝对基准高度Z轴标刻的跳转   2014.03.18   不加时，跳转轨迹全是按基准高度跳  适用于板材
            //                                                  加了后，在工程文件中指定有Z轴标刻的图元，跳转时自动计算到Z坐标的该高度，适用于立体件的标刻
            this.checkBoxX_JumpBasePosZ.Checked = GlobalManager.HM_GlobalData._SystemParam.bJumpBasePosZ;

            //增加立体六面图选项，在二维视图中显示立体六面图  2014.05.26
            this.checkBox_Display3D.Checked = GlobalManager.HM_GlobalData.BDisplay3DPicTo2DView;

            //Mark Point 选项界面刷新
            this.checkBoxX_MarkPoint.Checked = GlobalManager.HM_GlobalData._SystemParam.MarkPointEnable;
            // The mark point time is shown with the default ToString.
            this.numericTextBox_MarkPointTime.Text = GlobalManager.HM_GlobalData._SystemParam.MarkPointTime.ToString();
            // nSysFreeTime is assigned to Text as it is, so the stored value is a string rather
            // than an index into the list.
            this.comboBoxEx_FreeTime.Text = GlobalManager.HM_GlobalData._SystemParam.nSysFreeTime;

            //增加振镜停止位置选择参数设置 2016/3/23
            if (GlobalManager.HM_GlobalData._SystemParam.m_stopLocation == 0)
                checkBoxX_StopCenter.Checked = true;
            else if(GlobalManager.HM_GlobalData._SystemParam.m_stopLocation == 1)
                checkBoxX_StopEnd.Checked = true;

        }
        /// <summary>
        /// The Enabled state of group panels 7, 8 and 9 always follows the transform check box:
        /// checked enables all three and unchecked disables all three.
        /// </summary>
        private void checkBox_TransformEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBox_TransformEnable.Checked == true)
            {
                groupPanel7.Enabled = true;
                groupPanel8.Enabled = true;
                groupPanel9.Enabled = true;
            }
            else
            {
                groupPanel7.Enabled = false;
                groupPanel8.Enabled = false;
                groupPanel9.Enabled = false;
            }
        }
        /// <summary>
        /// Lists only the top-level files of the application base directory and compares each full
        /// path with the base path plus "SystemConfig.xml" using string ==. That is an exact,
        /// case-sensitive match, and it depends on ApplicationBase ending with a path separator.
        /// Returns false when no listed path matches.
        /// </summary>
        private bool Is_PreferenceFile_Exist()
        {
            //寻找同文件目录的所有文件
            string tempDir = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string[] fileList = System.IO.Directory.GetFiles(tempDir);

            foreach (string fileName in fileList)
            {
                if (fileName == tempDir + "SystemConfig.xml")
                {
                    return true;
                }
            }
            return false;
        }

		/// <summary>
		/// Keystroke filter for the mark width box. Once the text is longer than 7 characters,
		/// every key except Backspace is dropped. For example, with "1234.567" (8 characters) a
		/// further digit is rejected.
		/// </summary>
		private void textBox_MarkWidth_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int nCount = 0;
			nCount = textBox_MarkWidth.Text.Length;

			if( nCount > 7 )
			{
				if(e.KeyChar != (char)System.Windows.Forms.Keys.Back)
				{
					e.Handled = true;
					return;
				}
			}
			// Only digits, '.' and Backspace get past this test; (char)46 and '.' are the same
			// character. Everything else is rejected, including '-', so a negative number cannot
			// be typed. char.IsNumber also accepts non-ASCII numerals.
			if ( (char.IsNumber(e.KeyChar))|| (e.KeyChar==(char)46) || (e.KeyChar == (char)System.Windows.Forms.Keys.Back)|| (e.KeyChar == '.')) 
			{
				e.Handled = false; 
				int nPoint = 0;
				int nLimit = 0;
				int index = -1;
				bool bPoint = false;
				// Scans the current text. nPoint counts dots, bPoint turns on at the first dot,
				// and nLimit counts digits from the dot onward, but only when the key is neither
				// Backspace nor '.'. For empty text the loop does not run, so any allowed key is
				// accepted.
				for(int i = 0;i<this.textBox_MarkWidth.Text.Length;i++)
				{
					if(this.textBox_MarkWidth.Text[i] == '.')
					{
						nPoint++;
						bPoint = true;
						index = i;
					}
					if(bPoint)
					{
						if(char.IsNumber(this.textBox_MarkWidth.Text[i])&&(e.KeyChar != (char)System.Windows.Forms.Keys.Back && e.KeyChar != 46))
						{
							nLimit++;
						}
					

					}


					// A second dot is refused unless the current selection contains the existing
					// dot, which will be replaced.
					if(nPoint >=1)
					{
						if(e.KeyChar == (char)46)
						{
							if(this.textBox_MarkWidth.SelectedText.IndexOf('.') == -1)
								e.Handled = true;
						}

					}
					// Runs for positions before the first dot, or for every position when there is
					// no dot. A typed dot is refused if more than 2 characters would follow it.
					// For "12345" with the caret at 1, 5-1-0=4 is greater than 2, so the dot is
					// refused; with the caret at 3, 5-3=2, so the dot is accepted and the text
					// becomes "123.45".
					if(!bPoint)
					{
						if(e.KeyChar == (char)46)
						{
							if(this.textBox_MarkWidth.Text.Length - this.textBox_MarkWidth.SelectionStart - this.textBox_MarkWidth.SelectedText.Length>2)
								e.Handled = true;
						}
					}
					// When the scan has reached four digits after the dot, a digit typed after the
					// dot with no selection is refused. For "1.2345" with the caret at the end,
					// '6' is dropped, while "1.23" still accepts '4'.
					if(nLimit ==4 )
					{
						if(this.textBox_MarkWidth.SelectionStart>this.textBox_MarkWidth.Text.IndexOf('.') && this.textBox_MarkWidth.SelectedText.Length ==0 && e.KeyChar != (char)46 && e.KeyChar != (char)System.Windows.Forms.Keys.Back)
							e.Handled = true;
					}
                }

			}
			else
				e.Handled = true;

		}

		/// <summary>
		/// A value is valid only when it is non-empty, does not start or end with '.', parses with
		/// double.TryParse in the current culture, and lies between 1 and 3000 inclusive after
		/// conversion to float. A valid value clears the error and is copied into the height box.
		/// For example, "0.5" shows the range message and "150" clears it and sets the height to
		/// "150".
		/// </summary>
		private void textBox_MarkWidth_TextChanged(object sender, System.EventArgs e)
		{
			bool bTag ;

			//小数点不能放在开头或者结束

			if(this.textBox_MarkWidth.Text.Length != 0 && !this.textBox_MarkWidth.Text[this.textBox_MarkWidth.Text.Length-1].Equals('.')&& !this.textBox_MarkWidth.Text[0].Equals('.'))
            {
                bTag = true;
            }
			else
                bTag = false;

			//有效性检查
			if( !bTag )
			{
                errorProvider1.SetError(this.textBox_MarkWidth, "Input not valid...");
			}
            else
            {
                double d;
                if (!double.TryParse(this.textBox_MarkWidth.Text, out d))
                {
                    errorProvider1.SetError(this.textBox_MarkWidth, "Input not valid...");
                    return;
                }
                float f = (float)d;

                if (f < 1 || f > 3000)
                {
                    errorProvider1.SetError(this.textBox_MarkWidth, "value should be greater than or equal to 1 and less than or equals to 3000...");
                }
                else
                {
                    errorProvider1.SetError(this.textBox_MarkWidth, null);
                    this.textBox_MarkHeight.Text = this.textBox_MarkWidth.Text;
                }
            }
		}

		/// <summary>
		/// Same keystroke rules as the mark width box: a 7-character cap, only digits, '.' and
		/// Backspace, one dot with at most 2 characters after it when typed, and at most 4 decimal
		/// digits.
		/// </summary>
		private void textBox_MarkHeight_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int nCount = 0;
			nCount = textBox_MarkHeight.Text.Length;

			if( nCount > 7 )
			{
				if(e.KeyChar != (char)System.Windows.Forms.Keys.Back)
				{
					e.Handled = true;
					return;
				}
			}
			if ( (char.IsNumber(e.KeyChar))|| (e.KeyChar==(char)46) || (e.KeyChar == (char)System.Windows.Forms.Keys.Back)|| (e.KeyChar == '.')) 
			{
				e.Handled = false; 
				int nPoint = 0;
				int nLimit = 0;
				int index = -1;
				bool bPoint = false;
				for(int i = 0;i<this.textBox_MarkHeight.Text.Length;i++)
				{
					if(this.textBox_MarkHeight.Text[i] == '.')
					{
						nPoint++;
						bPoint = true;
						index = i;
					}
					if(bPoint)
					{
						if(char.IsNumber(this.textBox_MarkHeight.Text[i])&&(e.KeyChar != (char)System.Windows.Forms.Keys.Back && e.KeyChar != 46))
						{
							nLimit++;
						}
					

					}


					if(nPoint >=1)
					{
						if(e.KeyChar == (char)46)
						{
							if(this.textBox_MarkHeight.SelectedText.IndexOf('.') == -1)
								e.Handled = true;
						}

					}
					if(!bPoint)
					{
						if(e.KeyChar == (char)46)
						{
							if(this.textBox_MarkHeight.Text.Length - this.textBox_MarkHeight.SelectionStart - this.textBox_MarkHeight.SelectedText.Length>2)
								e.Handled = true;
						}
					}
					if(nLimit ==4 )
					{
						if(this.textBox_MarkHeight.SelectionStart>this.textBox_MarkHeight.Text.IndexOf('.') && this.textBox_MarkHeight.SelectedText.Length ==0 && e.KeyChar != (char)46 && e.KeyChar != (char)System.Windows.Forms.Keys.Back)
							e.Handled = true;
					}
                }

			}
			else
				e.Handled = true;
		}

		/// <summary>
		/// Same checks as the width box (non-empty, no leading or trailing dot, parseable, 1 to
		/// 3000). A valid height is copied into the width box, so the two boxes track each other.
		/// </summary>
		private void textBox_MarkHeight_TextChanged(object sender, System.EventArgs e)
		{
			bool bTag ;

			//小数点不能放在开头或者结束

			if(this.textBox_MarkHeight.Text.Length != 0 && !this.textBox_MarkHeight.Text[this.textBox_MarkHeight.Text.Length-1].Equals('.')&& !this.textBox_MarkHeight.Text[0].Equals('.'))
				bTag = true;
			else
				bTag = false;

			//有效性检查
			if( !bTag )
			{
                errorProvider1.SetError(this.textBox_MarkHeight, "Input not valid...");
			}
            else
            {
                double d;
                if (!double.TryParse(this.textBox_MarkHeight.Text, out d))
                {
                    errorProvider1.SetError(this.textBox_MarkHeight, "Input not valid...");
                    return;
                }
                float f = (float)d;

                if (f < 1 || f > 3000)
                {
                    errorProvider1.SetError(this.textBox_MarkHeight, "value should be greater than or equal to 1 and less than or equals to 3000...");
                }
                else
                {
                    errorProvider1.SetError(this.textBox_MarkHeight, null);
                    this.textBox_MarkWidth.Text = this.textBox_MarkHeight.Text;
                }
            }
		}

		/// <summary>
		/// Same keystroke filter as the mark size boxes, with the same 7-character cap.
		/// </summary>
		private void textBox_OffsetX_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int nCount = 0;
			nCount = textBox_OffsetX.Text.Length;

			if( nCount > 7 )
			{
				if(e.KeyChar != (char)System.Windows.Forms.Keys.Back)
				{
					e.Handled = true;
					return;
				}
			}
			if ( (char.IsNumber(e.KeyChar))|| (e.KeyChar==(char)46) || (e.KeyChar == (char)System.Windows.Forms.Keys.Back)|| (e.KeyChar == '.')) 
			{
				e.Handled = false; 
				int nPoint = 0;
				int nLimit = 0;
				int index = -1;
				bool bPoint = false;
				for(int i = 0;i<this.textBox_OffsetX.Text.Length;i++)
				{
					if(this.textBox_OffsetX.Text[i] == '.')
					{
						nPoint++;
						bPoint = true;
						index = i;
					}
					if(bPoint)
					{
						if(char.IsNumber(this.textBox_OffsetX.Text[i])&&(e.KeyChar != (char)System.Windows.Forms.Keys.Back && e.KeyChar != 46))
						{
							nLimit++;
						}
					

					}


					if(nPoint >=1)
					{
						if(e.KeyChar == (char)46)
						{
							if(this.textBox_OffsetX.SelectedText.IndexOf('.') == -1)
								e.Handled = true;
						}

					}
					if(!bPoint)
					{
						if(e.KeyChar == (char)46)
						{
							if(this.textBox_OffsetX.Text.Length - this.textBox_OffsetX.SelectionStart - this.textBox_OffsetX.SelectedText.Length>2)
								e.Handled = true;
						}
					}
					if(nLimit ==4 )
					{
						if(this.textBox_OffsetX.SelectionStart>this.textBox_OffsetX.Text.IndexOf('.') && this.textBox_OffsetX.SelectedText.Length ==0 && e.KeyChar != (char)46 && e.KeyChar != (char)System.Windows.Forms.Keys.Back)
							e.Handled = true;
					}
                }

			}
			else
				e.Handled = true;
		}

		/// <summary>
		/// Same format checks as the mark size boxes, but 0 is accepted, giving a range of 0 to
		/// 3000 inclusive. For example, "0" clears the error and "3000.5" sets it. No other box is
		/// changed.
		/// </summary>
		private void textBox_OffsetX_TextChanged(object sender, System.EventArgs e)
		{
			bool bTag ;

			//小数点不能放在开头或者结束

			if(this.textBox_OffsetX.Text.Length != 0 && !this.textBox_OffsetX.Text[this.textBox_OffsetX.Text.Length-1].Equals('.')&& !this.textBox_OffsetX.Text[0].Equals('.'))
				bTag = true;
			else
				bTag = false;

			//有效性检查
			if( !bTag )
			{
                errorProvider1.SetError(this.textBox_OffsetX, "Input not valid...");
			}
            else
            {
                double d;
                if (!double.TryParse(this.textBox_OffsetX.Text, out d))
                {
                    errorProvider1.SetError(this.textBox_OffsetX, "Input not valid...");
                    return;
                }
                float f = (float)d;

                if (f < 0 || f > 3000)
                {
                    errorProvider1.SetError(this.textBox_OffsetX, "value should be greater than or equal to 1 and less than or equals to 3000...");
                }
                else
                {
                    errorProvider1.SetError(this.textBox_OffsetX, null);
                }
            }
		}

		/// <summary>
		/// Same keystroke filter, but the length cap is 20 characters instead of 7.
		/// </summary>
		private void textBox_OffsetY_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int nCount = 0;
			nCount = textBox_OffsetY.Text.Length;

			if( nCount > 20 )
			{
				if(e.KeyChar != (char)System.Windows.Forms.Keys.Back)
				{
					e.Handled = true;
					return;
				}
			}
			if ( (char.IsNumber(e.KeyChar))|| (e.KeyChar==(char)46) || (e.KeyChar == (char)System.Windows.Forms.Keys.Back)|| (e.KeyChar == '.')) 
			{
				e.Handled = false; 
				int nPoint = 0;
				int nLimit = 0;
				int index = -1;
				bool bPoint = false;
				for(int i = 0;i<this.textBox_OffsetY.Text.Length;i++)
				{
					if(this.textBox_OffsetY.Text[i] == '.')
					{
						nPoint++;
						bPoint = true;
						index = i;
					}
					if(bPoint)
					{
						if(char.IsNumber(this.textBox_OffsetY.Text[i])&&(e.KeyChar != (char)System.Windows.Forms.Keys.Back && e.KeyChar != 46))
						{
							nLimit++;
						}
					

					}


					if(nPoint >=1)
					{
						if(e.KeyChar == (char)46)
						{
							if(this.textBox_OffsetY.SelectedText.IndexOf('.') == -1)
								e.Handled = true;
						}

					}
					if(!bPoint)
					{
						if(e.KeyChar == (char)46)
						{
							if(this.textBox_OffsetY.Text.Length - this.textBox_OffsetY.SelectionStart - this.textBox_OffsetY.SelectedText.Length>2)
								e.Handled = true;
						}
					}
					if(nLimit ==4 )
					{
						if(this.textBox_OffsetY.SelectionStart>this.textBox_OffsetY.Text.IndexOf('.') && this.textBox_OffsetY.SelectedText.Length ==0 && e.KeyChar != (char)46 && e.KeyChar != (char)System.Windows.Forms.Keys.Back)
							e.Handled = true;
					}
                }

			}
			else
				e.Handled = true;
		}

		/// <summary>
		/// Same format checks with a range of 0 to 3000 inclusive; only the error indicator on this
		/// box changes.
		/// </summary>
		private void textBox_OffsetY_TextChanged(object sender, System.EventArgs e)
		{
			bool bTag ;

			//小数点不能放在开头或者结束

			if(this.textBox_OffsetY.Text.Length != 0 && !this.textBox_OffsetY.Text[this.textBox_OffsetY.Text.Length-1].Equals('.')&& !this.textBox_OffsetY.Text[0].Equals('.'))
				bTag = true;
			else
				bTag = false;

			//有效性检查
			if( !bTag )
			{
                errorProvider1.SetError(this.textBox_OffsetY, "Input not valid...");
			}
            else
            {
                double d;
                if (!double.TryParse(this.textBox_OffsetY.Text, out d))
                {
                    errorProvider1.SetError(this.textBox_OffsetY, "Input not valid...");
                    return;
                }
                float f = (float)d;

                if (f < 0 || f > 3000)
                {
                    errorProvider1.SetError(this.textBox_OffsetY, "value should be greater than or equal to 1 and less than or equals to 3000...");
                }
                else
                {
                    errorProvider1.SetError(this.textBox_OffsetY, null);
                }
            }
		}

		/// <summary>
		/// Same keystroke filter as the Y offset box, with the 20-character cap.
		/// </summary>
		private void textBox_OffsetZ_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int nCount = 0;
			nCount = textBox_OffsetZ.Text.Length;

			if( nCount > 20 )
			{
				if(e.KeyChar != (char)System.Windows.Forms.Keys.Back)
				{
					e.Handled = true;
					return;
				}
			}
			if ( (char.IsNumber(e.KeyChar))|| (e.KeyChar==(char)46) || (e.KeyChar == (char)System.Windows.Forms.Keys.Back)|| (e.KeyChar == '.')) 
			{
				e.Handled = false; 
				int nPoint = 0;
				int nLimit = 0;
				int index = -1;
				bool bPoint = false;
				for(int i = 0;i<this.textBox_OffsetZ.Text.Length;i++)
				{
					if(this.textBox_OffsetZ.Text[i] == '.')
					{
						nPoint++;
						bPoint = true;
						index = i;
					}
					if(bPoint)
					{
						if(char.IsNumber(this.textBox_OffsetZ.Text[i])&&(e.KeyChar != (char)System.Windows.Forms.Keys.Back && e.KeyChar != 46))
						{
							nLimit++;
						}
					

					}


					if(nPoint >=1)
					{
						if(e.KeyChar == (char)46)
						{
							if(this.textBox_OffsetZ.SelectedText.IndexOf('.') == -1)
								e.Handled = true;
						}

					}
					if(!bPoint)
					{
						if(e.KeyChar == (char)46)
						{
							if(this.textBox_OffsetZ.Text.Length - this.textBox_OffsetZ.SelectionStart - this.textBox_OffsetZ.SelectedText.Length>2)
								e.Handled = true;
						}
					}
					if(nLimit ==4 )
					{
						if(this.textBox_OffsetZ.SelectionStart>this.textBox_OffsetZ.Text.IndexOf('.') && this.textBox_OffsetZ.SelectedText.Length ==0 && e.KeyChar != (char)46 && e.KeyChar != (char)System.Windows.Forms.Keys.Back)
							e.Handled = true;
					}
                }

			}
			else
				e.Handled = true;
		}

		/// <summary>
		/// Same format checks with a range of 0 to 3000 inclusive; only the error indicator on this
		/// box changes.
		/// </summary>
		private void textBox_OffsetZ_TextChanged(object sender, System.EventArgs e)
		{
			bool bTag ;

			//小数点不能放在开头或者结束

			if(this.textBox_OffsetZ.Text.Length != 0 && !this.textBox_OffsetZ.Text[this.textBox_OffsetZ.Text.Length-1].Equals('.')&& !this.textBox_OffsetZ.Text[0].Equals('.'))
				bTag = true;
			else
				bTag = false;

			//有效性检查
			if( !bTag )
			{
                errorProvider1.SetError(this.textBox_OffsetZ, "Input not valid...");
			}
            else
            {
                double d;
                if (!double.TryParse(this.textBox_OffsetZ.Text, out d))
                {
                    errorProvider1.SetError(this.textBox_OffsetZ, "Input not valid...");
                    return;
                }
                float f = (float)d;

                if (f < 0 || f > 3000)
                {
                    errorProvider1.SetError(this.textBox_OffsetZ, "value should be greater than or equal to 1 and less than or equals to 3000...");
                }
                else
                {
                    errorProvider1.SetError(this.textBox_OffsetZ, null);
                }
            }
		}

		/// <summary>
		/// Same keystroke filter with the 20-character cap. Because '-' is refused, only
		/// non-negative angles can be typed.
		/// </summary>
		private void textBox_RotationAngle_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int nCount = 0;
			nCount = textBox_RotationAngle.Text.Length;

			if( nCount > 20 )
			{
				if(e.KeyChar != (char)System.Windows.Forms.Keys.Back)
				{
					e.Handled = true;
					return;
				}
			}
			if ( (char.IsNumber(e.KeyChar))|| (e.KeyChar==(char)46) || (e.KeyChar == (char)System.Windows.Forms.Keys.Back)|| (e.KeyChar == '.')) 
			{
				e.Handled = false; 
				int nPoint = 0;
				int nLimit = 0;
				int index = -1;
				bool bPoint = false;
				for(int i = 0;i<this.textBox_RotationAngle.Text.Length;i++)
				{
					if(this.textBox_RotationAngle.Text[i] == '.')
					{
						nPoint++;
						bPoint = true;
						index = i;
					}
					if(bPoint)
					{
						if(char.IsNumber(this.textBox_RotationAngle.Text[i])&&(e.KeyChar != (char)System.Windows.Forms.Keys.Back && e.KeyChar != 46))
						{
							nLimit++;
						}
					

					}


					if(nPoint >=1)
					{
						if(e.KeyChar == (char)46)
						{
							if(this.textBox_RotationAngle.SelectedText.IndexOf('.') == -1)
								e.Handled = true;
						}

					}
					if(!bPoint)
					{
						if(e.KeyChar == (char)46)
						{
							if(this.textBox_RotationAngle.Text.Length - this.textBox_RotationAngle.SelectionStart - this.textBox_RotationAngle.SelectedText.Length>2)
								e.Handled = true;
						}
					}
					if(nLimit ==4 )
					{
						if(this.textBox_RotationAngle.SelectionStart>this.textBox_RotationAngle.Text.IndexOf('.') && this.textBox_RotationAngle.SelectedText.Length ==0 && e.KeyChar != (char)46 && e.KeyChar != (char)System.Windows.Forms.Keys.Back)
							e.Handled = true;
					}
                }

			}
			else
				e.Handled = true;
		}

		/// <summary>
		/// Same format checks with a range of 1 to 3000 inclusive, so "0" sets the error and "90"
		/// clears it.
		/// </summary>
		private void textBox_RotationAngle_TextChanged(object sender, System.EventArgs e)
		{
			bool bTag ;

			//小数点不能放在开头或者结束

			if(this.textBox_RotationAngle.Text.Length != 0 && !this.textBox_RotationAngle.Text[this.textBox_RotationAngle.Text.Length-1].Equals('.')&& !this.textBox_RotationAngle.Text[0].Equals('.'))
				bTag = true;
			else
				bTag = false;

			//有效性检查
			if( !bTag )
			{
                errorProvider1.SetError(this.textBox_RotationAngle, "Input not valid...");
			}
            else
            {
                double d;
                if (!double.TryParse(this.textBox_RotationAngle.Text, out d))
                {
                    errorProvider1.SetError(this.textBox_RotationAngle, "Input not valid...");
                    return;
                }
                float f = (float)d;

                if (f < 1 || f > 3000)
                {
                    errorProvider1.SetError(this.textBox_RotationAngle, "value should be greater than or equal to 1 and less than or equals to 3000...");
                }
                else
                {
                    errorProvider1.SetError(this.textBox_RotationAngle, null);
                }
            }
		}

		/// <summary>
		/// Same keystroke filter with the 20-character cap.
		/// </summary>
		private void textBox_RotationRefX_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int nCount = 0;
			nCount = textBox_RotationRefX.Text.Length;

			if( nCount > 20 )
			{
				if(e.KeyChar != (char)System.Windows.Forms.Keys.Back)
				{
					e.Handled = true;
					return;
				}
			}
			if ( (char.IsNumber(e.KeyChar))|| (e.KeyChar==(char)46) || (e.KeyChar == (char)System.Windows.Forms.Keys.Back)|| (e.KeyChar == '.')) 
			{
				e.Handled = false; 
				int nPoint = 0;
				int nLimit = 0;
				int index = -1;
				bool bPoint = false;
				for(int i = 0;i<this.textBox_RotationRefX.Text.Length;i++)
				{
					if(this.textBox_RotationRefX.Text[i] == '.')
					{
						nPoint++;
						bPoint = true;
						index = i;
					}
					if(bPoint)
					{
						if(char.IsNumber(this.textBox_RotationRefX.Text[i])&&(e.KeyChar != (char)System.Windows.Forms.Keys.Back && e.KeyChar != 46))
						{
							nLimit++;
						}
					

					}


					if(nPoint >=1)
					{
						if(e.KeyChar == (char)46)
						{
							if(this.textBox_RotationRefX.SelectedText.IndexOf('.') == -1)
								e.Handled = true;
						}

					}
					if(!bPoint)
					{
						if(e.KeyChar == (char)46)
						{
							if(this.textBox_RotationRefX.Text.Length - this.textBox_RotationRefX.SelectionStart - this.textBox_RotationRefX.SelectedText.Length>2)
								e.Handled = true;
						}
					}
					if(nLimit ==4 )
					{
						if(this.textBox_RotationRefX.SelectionStart>this.textBox_RotationRefX.Text.IndexOf('.') && this.textBox_RotationRefX.SelectedText.Length ==0 && e.KeyChar != (char)46 && e.KeyChar != (char)System.Windows.Forms.Keys.Back)
							e.Handled = true;
					}
                }

			}
			else
				e.Handled = true;
		}

		/// <summary>
		/// Same format checks with a range of 1 to 3000 inclusive; a reference of "0" sets the
		/// error on this box.
		/// </summary>
		private void textBox_RotationRefX_TextChanged(object sender, System.EventArgs e)
		{
			bool bTag ;

			//小数点不能放在开头或者结束

			if(this.textBox_RotationRefX.Text.Length != 0 && !this.textBox_RotationRefX.Text[this.textBox_RotationRefX.Text.Length-1].Equals('.')&& !this.textBox_RotationRefX.Text[0].Equals('.'))
				bTag = true;
			else
				bTag = false;

			//有效性检查
			if( !bTag )
			{
                errorProvider1.SetError(this.textBox_RotationRefX, "Input not valid...");
			}
            else
            {
                double d;
                if (!double.TryParse(this.textBox_RotationRefX.Text, out d))
                {
                    errorProvider1.SetError(this.textBox_RotationRefX, "Input not valid...");
                    return;
                }
                float f = (float)d;

                if (f < 1 || f > 3000)
                {
                    errorProvider1.SetError(this.textBox_RotationRefX, "value should be greater than or equal to 1 and less than or equals to 3000...");
                }
                else
                {
                    errorProvider1.SetError(this.textBox_RotationRefX, null);
                }
            }
		}
    }
}
