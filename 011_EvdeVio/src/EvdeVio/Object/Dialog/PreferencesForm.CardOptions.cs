/*
 * Handles the card and general options in the preferences dialog. KeyPress filters limit what can
 * be typed into numeric text boxes, and TextChanged validators report range errors through
 * errorProvider1. The simmer-current validator also writes accepted values to m_CurrectLaser.
 * Checkbox handlers enable or disable related controls and write global flags in HM_GlobalData.
 * getTreaty packs the protocol label, line length and accept error into a single integer and
 * stores it in HM_GlobalData._SystemParam.
 */
using DevComponents.DotNetBar;
using GlobalManager;
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using OblaTia;

namespace EvdeVio.Object.Dialog
{
	public partial class PreferencesForm : Office2007Form
	{
		public delegate void VersionControl();

		#region 控件传值事件

		/// <summary>
		/// Accepts only digits (Char.IsNumber, which also matches non-ASCII numerals), '.' and
		/// backspace. Setting e.Handled to true drops the key.
		/// </summary>
		private void textBoxX_CustomizeY_KeyPress(object sender, KeyPressEventArgs e)
		{
			int textNumValue;
			textNumValue = textBoxX_CustomizeY.Text.Length;

			// Once the box already holds 8 or more characters, only backspace gets through, even
			// if a selection would be replaced.
			if (textNumValue > 7)
			{
				if ((e.KeyChar != (char)Keys.Back))
				{
					e.Handled = true;
					return;
				}
			}

			if (Char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
			{
				e.Handled = false;
				int pointNum = 0;
				int decimalNum = 0;
				int DotPosition = -1;
				bool DotExit = false;
				for (int i = 0; i < textBoxX_CustomizeY.Text.Length; i++)
				{
					if (textBoxX_CustomizeY.Text[i] == '.')
					{
						pointNum++;
						DotExit = true;
						DotPosition = i;
					}
					if (DotExit)
					{
						if (Char.IsNumber(textBoxX_CustomizeY.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
						{
							decimalNum++;
						}
					}

					// A second dot is rejected unless the current selection contains the existing
					// dot, because replacing that selection keeps the count at one.
					if (pointNum >= 1)
					{
						if (e.KeyChar == '.')
						{
							if (textBoxX_CustomizeY.SelectedText.IndexOf('.') == -1)
								e.Handled = true;
						}
					}

					if (DotPosition == -1)
					{
						if (e.KeyChar == '.')
						{
							// A first dot is allowed only with at most 2 characters after the
							// selection end. For text "12345" with the caret at 1, 5-1-0=4, so the
							// dot is dropped; with the caret at the end, 0 passes.
							if (textBoxX_CustomizeY.Text.Length - textBoxX_CustomizeY.SelectionStart - textBoxX_CustomizeY.SelectedText.Length > 2)
								e.Handled = true;
						}
					}

					// decimalNum counts digits after the dot, so entry stops at 4 decimal places while
					// the caret is past the dot. These checks run inside the loop, so on empty
					// text every key that passes the filter is accepted.
					if (decimalNum == 4)
					{
						// This blocks a fifth decimal digit only when the caret is right of the
						// dot and nothing is selected. Typing left of the dot is still allowed.
						if (textBoxX_CustomizeY.SelectionStart > textBoxX_CustomizeY.Text.IndexOf('.') && textBoxX_CustomizeY.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
							e.Handled = true;
					}
				}
				return;
			}
			else
			{
				e.Handled = true;
				return;
			}
		}

		/// <summary>
		/// Empty text and text that starts or ends with '.' are flagged before parsing, so a
		/// half-typed value like "12." shows "Input not valid" instead of being converted. Valid
		/// numbers must lie in 0–1000 inclusive.
		/// </summary>
		private void textBoxX_TouchNumValid_TextChanged(object sender, EventArgs e)
		{
			double number;
			if (!((textBoxX_TouchNumValid.Text.Length != 0 && !textBoxX_TouchNumValid.Text[textBoxX_TouchNumValid.Text.Length - 1].Equals('.')) && !textBoxX_TouchNumValid.Text[0].Equals('.')))
			{
				errorProvider1.SetError(textBoxX_TouchNumValid, "Input not valid...");
				return;
			}

			number = (float)Convert.ToDouble(textBoxX_TouchNumValid.Text);
			if (number < 0 || number > 1000)
			{
				errorProvider1.SetError(textBoxX_TouchNumValid, "value should be greater than or equal to 0and less than or equals to 1000!");
			}
			else
			{
				errorProvider1.SetError(textBoxX_TouchNumValid, null);
			}
		}


		/// <summary>
		/// Accepts only digits and backspace. With 4 or more characters present, a new key is
		/// dropped unless it replaces a selection. Up to 4 digits can be typed, so values up to
		/// 9999 can be entered, and the TextChanged check flags anything above 1000.
		/// </summary>
		private void textBoxX_TouchNumValid_KeyPress(object sender, KeyPressEventArgs e)
		{
			int textNumValue;
			textNumValue = textBoxX_TouchNumValid.Text.Length;

			if (textNumValue > 3)
			{
				if ((e.KeyChar != (char)Keys.Back) && (textBoxX_TouchNumValid.SelectedText.Length == 0))
				{
					e.Handled = true;
					return;
				}
			}

			if (Char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
			{
				e.Handled = false;
			}
			else
				e.Handled = true;
			return;
		}

		/// <summary>
		/// Uses the same shape check as the touch-count box, with a range of 0–100000. The KeyPress
		/// cap lets 7 digits through, so "9999999" can be typed and is reported as out of range.
		/// </summary>
		private void textBoxX_TouchDelayms_TextChanged(object sender, EventArgs e)
		{
			float number;
			if (!((textBoxX_TouchDelayms.Text.Length != 0 && !textBoxX_TouchDelayms.Text[textBoxX_TouchDelayms.Text.Length - 1].Equals('.')) && !textBoxX_TouchDelayms.Text[0].Equals('.')))
			{
				errorProvider1.SetError(textBoxX_TouchDelayms, "Input not valid...");
				return;
			}

			number = (float)System.Convert.ToDouble(textBoxX_TouchDelayms.Text);
			if (number < 0 || number > 100000)
			{
				errorProvider1.SetError(textBoxX_TouchDelayms, "value should be greater than or equal to 0and less than or equals to 100000!");
			}
			else
			{
				errorProvider1.SetError(textBoxX_TouchDelayms, null);
			}
		}

		private void textBoxX_TouchDelayms_KeyPress(object sender, KeyPressEventArgs e)
		{
			int textNumValue;
			textNumValue = textBoxX_TouchDelayms.Text.Length;

			if (textNumValue > 6)
			{
				if ((e.KeyChar != (char)Keys.Back) && (textBoxX_TouchDelayms.SelectedText.Length == 0))
				{
					e.Handled = true;
					return;
				}
			}

			if (Char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
			{
				e.Handled = false;
			}
			else
				e.Handled = true;
			return;
		}


		/// <summary>
		/// Bounds come from the current laser's min and max work current and are shown with F0,
		/// with no decimals. Only an in-range value is written to SimmerCurrentValue, so an
		/// out-of-range entry leaves the previous value in place.
		/// </summary>
		private void textBoxX_DocSignal_TextChanged(object sender, EventArgs e)
		{
			float number;
			if (!((textBoxX_DocSignal.Text.Length != 0 && !textBoxX_DocSignal.Text[textBoxX_DocSignal.Text.Length - 1].Equals('.')) && !textBoxX_DocSignal.Text[0].Equals('.')))
			{
				errorProvider1.SetError(textBoxX_DocSignal, "Input not valid...");
				return;
			}

			number = (float)System.Convert.ToDouble(textBoxX_DocSignal.Text);
			if (number < m_CurrectLaser.m_fMinWorkCurrent || number > m_CurrectLaser.m_fMaxWorkCurrent)
			{
				errorProvider1.SetError(textBoxX_DocSignal, "value should be greater than or equal to" + m_CurrectLaser.m_fMinWorkCurrent.ToString("F0") + "and less than or equals to" + m_CurrectLaser.m_fMaxWorkCurrent.ToString("F0") + "...");
			}
			else
			{
				errorProvider1.SetError(textBoxX_DocSignal, null);
				m_CurrectLaser.SimmerCurrentValue = (float)Convert.ToDouble(textBoxX_DocSignal.Text);
			}
		}



		/// <summary>
		/// Uses the same filtering as textBoxX_CustomizeY_KeyPress: an 8-character cap, one dot, at
		/// most 2 characters after a newly typed dot, and 4 decimal places.
		/// </summary>
		private void textBoxX_DocSignal_KeyPress(object sender, KeyPressEventArgs e)
		{
			int textNumValue;
			textNumValue = textBoxX_DocSignal.Text.Length;

			if (textNumValue > 7)
			{
				if (!(e.KeyChar == (char)Keys.Back))
				{
					e.Handled = true;
					return;
				}
			}

			if (Char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
			{
				e.Handled = false;
				int pointNum = 0;
				int decimalNum = 0;
				int DotPosition = -1;
				bool DotExit = false;
				for (int i = 0; i < textBoxX_DocSignal.Text.Length; i++)
				{
					if (textBoxX_DocSignal.Text[i] == '.')
					{
						pointNum++;
						DotExit = true;
						DotPosition = i;
					}
					if (DotExit)
					{
						if (Char.IsNumber(textBoxX_DocSignal.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
						{
							decimalNum++;
						}
					}

					if (pointNum >= 1)
					{
						if (e.KeyChar == '.')
						{
							if (textBoxX_DocSignal.SelectedText.IndexOf('.') == -1)
								e.Handled = true;
						}
					}

					if (DotPosition == -1)
					{
						if (e.KeyChar == '.')
						{
							if (textBoxX_DocSignal.Text.Length - textBoxX_DocSignal.SelectionStart - textBoxX_DocSignal.SelectedText.Length > 2)
								e.Handled = true;
						}
					}

					if (decimalNum == 4)
					{
						if (textBoxX_DocSignal.SelectionStart > textBoxX_DocSignal.Text.IndexOf('.') && textBoxX_DocSignal.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
							e.Handled = true;
					}
				}
				return;
			}
			else
			{
				e.Handled = true;
				return;
			}
		}
		#endregion

		#region 部件内事件

		private void comboBoxEx_SaveDoor_SelectedIndexChanged(object sender, EventArgs e)
		{

		}
		#endregion

		#region 控件事件

		#region 复选框事件
		private void checkBoxX_AutoStart_CheckedChanged(object sender, EventArgs e)
		{
			// Autostart is changed only while m_bInitFlag is true. Otherwise toggling the box has
			// no effect outside the form.
			if (m_bInitFlag)
			{
				if (checkBoxX_AutoStart.Checked == true)
				{
					HM_GlobalData.EnableAutoStart();
				}
				else
				{
					HM_GlobalData.DisableAutoStart();
				}
			}
		}
		private void checkBox_AutoAxisXYZjumpSpeed_CheckedChanged(object sender, EventArgs e)
		{
			// In auto mode, the X and Y boxes show 1000 if either axis jump speed exceeds 1000;
			// otherwise they show the laser's own values. The Z box is disabled, but its text is
			// left unchanged.
			if (checkBox_AutoAxisXYZjumpSpeed.Checked == true)
			{
				textBoxAxisXSpeed.Enabled = false;
				textBoxAxisYSpeed.Enabled = false;
				textBoxAxisZSpeed.Enabled = false;

				if (m_CurrectLaser.AxisXjumpSpeed > 1000 || m_CurrectLaser.AxisYjumpSpeed > 1000)
				{
					textBoxAxisXSpeed.Text = "1000";
					textBoxAxisYSpeed.Text = "1000";
				}
				else
				{
					textBoxAxisXSpeed.Text = m_CurrectLaser.AxisXjumpSpeed.ToString();
					textBoxAxisYSpeed.Text = m_CurrectLaser.AxisYjumpSpeed.ToString();
				}
			}
			else
			{
				// Manual mode re-enables all three boxes and resets X and Y to 10000, discarding
				// what auto mode displayed.
				textBoxAxisXSpeed.Enabled = true;
				textBoxAxisYSpeed.Enabled = true;
				textBoxAxisZSpeed.Enabled = true;
				textBoxAxisXSpeed.Text = "10000";
				textBoxAxisYSpeed.Text = "10000";
			}
		}
		#endregion

		/// <summary>
		/// Copies the 3D-display checkbox into the global flag. It always returns 0.
		/// </summary>
		private int UpdateValue()
		{
			HM_GlobalData.BDisplay3DPicTo2DView = checkBox_Display3D.Checked;
			return 0;
		}

		/// <summary>
		/// Layout: port in bits 0–1, gap from bit 2, accept error from bit 6, display mode from bit
		/// 20, and card fixed at 1 in bit 24. The parts are added, so they stay separate only while
		/// second_Gap &lt; 16 and third_AcceptError &lt; 16384. For example, SPI with gap 30 and
		/// accept error 3 gives 0 + (2&lt;&lt;2) + (3&lt;&lt;6) + 0 + 16777216 = 16777416.
		/// </summary>
		private int getTreaty()
		{
			float gap = TextBox_LineLength.TextBoxValue;
			int first_Port = 0;
			int second_Gap = 0;
			// Line lengths up to 4.85 give a gap step of 0. Longer ones count whole steps of 9.71
			// beyond 4.85: (30-4.85)/9.71 = 2.59, truncated to 2.
			if (gap > 4.85)
			{
				second_Gap = (int)((gap - 4.85) / 9.71);
			}

			int third_AcceptError = (int)TextBox_Accept_error.TextBoxValue;
			int fouth_Display = 0;
			int fifth_Card = 1;

			// If no protocol name matches, first_Port stays 0, the same as SPI.
			if (comboBox_Treaty.Text.Contains("SPI"))
			{
				first_Port = 0;
			}
			else if (comboBox_Treaty.Text.Contains("XY2"))
			{
				first_Port = 1;
			}
			else if (comboBox_Treaty.Text.Contains("SL2"))
			{
				first_Port = 2;
			}

			// Display labels are tested in this order, and the first one contained in the text
			// wins.
			if (comboBox_Treaty.Text.Contains(DialogResource.Normal))
			{
				fouth_Display = 0;
			}
			else if (comboBox_Treaty.Text.Contains(DialogResource.Abnormal))
			{
				fouth_Display = 1;
			}
			else if (comboBox_Treaty.Text.Contains(DialogResource.AbnormalFullLight))
			{
				fouth_Display = 2;
			}

			int second_Num = (second_Gap << 2);
			int third_Num = (third_AcceptError << 6);
			int fouth_Num = (fouth_Display << 20);
			int fifth_Num = (fifth_Card << 24);
			int val_Treaty = first_Port + second_Num + third_Num + fouth_Num + fifth_Num;
			HM_GlobalData._SystemParam.m_TreatyValue = val_Treaty;
			return val_Treaty;
		}

		/// <summary>
		/// Returns 1 only when the selected index is 0, 3 or 6. Any other index, including -1 when
		/// nothing is selected, returns 0.
		/// </summary>
		public int KaiHuan()
		{
			switch (comboBox_Treaty.SelectedIndex)
			{
				case 0:
				case 3:
				case 6:
					return 1;
				default:
					return 0;
			}
		}

		private void checkBoxX_Card_CheckedChanged(object sender, EventArgs e)
		{
			// Checking shows tabItem7 and sets version 0. Unchecking hides the tab and sets
			// version 1. checkBoxX_Tordarex also toggles the same tab, so whichever handler runs
			// last decides whether it is visible.
			if (checkBoxX_Card.Checked)
			{
				tabItem7.Visible = true;
				HM_GlobalData._SystemParam.m_Version = 0;
			}
			else
			{
				tabItem7.Visible = false;
				HM_GlobalData._SystemParam.m_Version = 1;
			}
		}

		private void checkBoxX_Tordarex_CheckedChanged(object sender, EventArgs e)
		{
			// Sets the tab's visibility opposite to this box but leaves m_Version unchanged.
			if (checkBoxX_Tordarex.Checked)
			{
				tabItem7.Visible = false;
			}
			else
			{
				tabItem7.Visible = true;
			}
		}

		private void tabControl1_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Adds one entry per protocol, each labelled Normal, so getTreaty maps any of them to
		/// display mode 0. Items are appended, so a second call adds duplicates.
		/// </summary>
		private void AddTreatyInitial()
		{
			comboBox_Treaty.Items.Add("XY2-100 " + DialogResource.Normal + " " + DialogResource.LowCurrrent);
			comboBox_Treaty.Items.Add("SPI " + DialogResource.Normal + " " + DialogResource.LowCurrrent);
			comboBox_Treaty.Items.Add("SL2-100 " + DialogResource.Normal + " " + DialogResource.LowCurrrent);
		}

		private void textBoxX_3DGap_TextChanged(object sender, EventArgs e)
		{

		}

		private void checkBoxX_2D_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void checkBoxX2_5D_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void checkBoxX3D_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void checkBox_DebugEnable_CheckedChanged(object sender, EventArgs e)
		{
			// The debug flag follows the checkbox directly, with no m_bInitFlag guard.
			HM_GlobalData.MulAxisDebugEnable = checkBox_DebugEnable.Checked;
		}

		private void checkBoxX_MarkPoint_CheckedChanged(object sender, EventArgs e)
		{
			// The mark-point time box can be edited only while mark points are enabled.
			if (checkBoxX_MarkPoint.Checked == true)
			{
				numericTextBox_MarkPointTime.Enabled = true;
			}
			else
			{
				numericTextBox_MarkPointTime.Enabled = false;
			}
		}
		#endregion
	}
}
