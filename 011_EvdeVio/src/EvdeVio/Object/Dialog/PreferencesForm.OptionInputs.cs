/*
 * Handles keyboard and value events for the numeric fields of the preferences dialog. KeyPress
 * handlers run before a character is inserted and drop unwanted keys by setting e.Handled, so the
 * text that the TextChanged and ValueChanged validators later parse is already limited to digits
 * and at most one point. The validators show or clear an errorProvider1 message and write accepted
 * values into m_CurrectLaser. Check-box handlers enable or disable the matching text box. The unit
 * check boxes convert the stored laser values between period and frequency or between amperes and
 * percent, then redraw through Add_Display_Control. The two GridCount inputs keep each other equal
 * by copying their value across.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Windows.Forms;

namespace EvdeVio.Object.Dialog
{
	public partial class PreferencesForm : DevComponents.DotNetBar.Office2007Form
	{
        /// <summary>
        /// Filters keystrokes for the standby pulse period box; setting e.Handled to true discards
        /// the key. Handling starts at "accept", and each rule in the scan below that fires sets
        /// Handled to true. Nothing sets it back afterwards, so one rejecting rule is enough. No
        /// rule ever rejects Backspace.
        /// </summary>
        private void textBoxX_standbyPulsePeriod_KeyPress(object sender, KeyPressEventArgs e)
        {
            int tmpPosition = 0;
            tmpPosition = this.textBoxX_standbyPulsePeriod.Text.Length;
            // Once the text holds 8 or more characters, every key except Backspace is dropped,
            // even when a selection would be replaced. For example, "1234.567" (8 characters)
            // accepts only Backspace, so typing stops when the text reaches 8 characters.
            if (tmpPosition > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            // Any key outside this set, such as a letter, a minus sign or a space, falls to the
            // else branch and is rejected.
            if ((char.IsNumber(e.KeyChar)) || (e.KeyChar == '.') || (e.KeyChar == ((char)Keys.Back)) || (e.KeyChar == Convert.ToChar(46)))
            {
                e.Handled = false;
                int Dot = 0;
                int Num = 0;
                int Dot_Pos = -1;
                bool bIsDot = false;
                // Scans the current text, without the pending key, tracking whether a point has
                // been seen so far. The rules inside are re-evaluated on every character, so each
                // one fires as soon as its condition first holds during the scan.
                for (int i = 0; i < textBoxX_standbyPulsePeriod.Text.Length; i++)
                {
                    if (textBoxX_standbyPulsePeriod.Text[i] == '.')
                    {
                        Dot++;
                        bIsDot = true;
                        Dot_Pos = i;
                    }
                    if (bIsDot)
                    {
                        // Num counts digits from the first point onward, but only while the key
                        // itself is neither Backspace nor Convert.ToChar(46), so it measures the
                        // fractional part only when a digit is being typed.
                        if ((char.IsNumber(textBoxX_standbyPulsePeriod.Text[i])) && e.KeyChar != (char)Keys.Back && e.KeyChar != Convert.ToChar(46))
                        {
                            Num++;
                        }
                    }
                    // A second point is refused unless the selection the key will replace contains
                    // the existing one. Text "1.5" with nothing selected rejects '.', but with
                    // ".5" selected a typed '.' is allowed.
                    if (Dot >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBoxX_standbyPulsePeriod.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    // Before any point has been seen, typing one is allowed only if at most two
                    // characters would follow it, counted from the selection's end. For "12345"
                    // with the caret at 3, 5-3-0 = 2, so "123.45" is allowed; with the caret at 1
                    // the count is 4 and the key is refused. On empty text the loop does not run,
                    // so a leading '.' gets through here and is flagged later by the TextChanged
                    // check.
                    if (bIsDot == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (this.textBoxX_standbyPulsePeriod.Text.Length - this.textBoxX_standbyPulsePeriod.SelectionStart - this.textBoxX_standbyPulsePeriod.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    // With four digits after the point, further typing is refused only when the
                    // caret is after the point and nothing is selected. Trace "1.2345" with the
                    // caret at 6 and key '6': Num reaches 4 at index 5 and 6 > 1, so the key is
                    // dropped. With the caret at 0, 0 > 1 is false, so "91.2345" is accepted.
                    if (Num == 4)
                    {
                        if (this.textBoxX_standbyPulsePeriod.SelectionStart > textBoxX_standbyPulsePeriod.Text.IndexOf('.') && this.textBoxX_standbyPulsePeriod.SelectedText.Length == 0)
                        {
                            if (e.KeyChar != '.')
                            {
                                if (e.KeyChar != (char)Keys.Back)
                                {
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Rejected keys never reach the text, so TextChanged does not fire for them.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Validates the standby pulse width after each text change. Text that is empty or begins
        /// or ends with a point shows "Input not valid..." and returns before parsing. The laser
        /// therefore keeps its previous width while a value such as "12." is still being typed.
        /// </summary>
        private void textBoxX_standbyPulseWidth_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxX_standbyPulseWidth.Text.Length == 0 || this.textBoxX_standbyPulseWidth.Text[this.textBoxX_standbyPulseWidth.Text.Length - 1].Equals('.') || this.textBoxX_standbyPulseWidth.Text[0].Equals('.'))
            {
                this.errorProvider1.SetError(this.textBoxX_standbyPulseWidth, "Input not valid...");
                return;
            }
            // The accepted range is 0 through m_CurrectLaser.StandbyPulsePeriodValue, inclusive.
            // The bound is whatever that field holds at the moment, and
            // checkBoxX_ShowAsFrequency_CheckedChanged rewrites it when units switch. Out-of-range
            // text, such as 25 against a period of 20, shows the message and leaves the stored
            // width unchanged.
            if (Convert.ToSingle(textBoxX_standbyPulseWidth.Text) < 0 || Convert.ToSingle(textBoxX_standbyPulseWidth.Text) > m_CurrectLaser.StandbyPulsePeriodValue)
            {
                this.errorProvider1.SetError(this.textBoxX_standbyPulseWidth, "value should be greater than or equal to 0 and less than or equals to " + Convert.ToString(m_CurrectLaser.StandbyPulsePeriodValue) + "...");
            }
            else
            {
                // Passing null clears the error icon, and only this path updates the model.
                this.errorProvider1.SetError(this.textBoxX_standbyPulseWidth, null);
                m_CurrectLaser.StandbyPulseWidthValue = Convert.ToSingle(textBoxX_standbyPulseWidth.Text);
            }
        }

        /// <summary>
        /// Same keystroke filter as textBoxX_standbyPulsePeriod_KeyPress: digits, one point and
        /// Backspace; typing stops at 8 characters; at most two characters may follow a newly typed
        /// point; and a fifth digit cannot be typed after the point.
        /// </summary>
        private void textBoxX_standbyPulseWidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            int tmpPosition = 0;
            tmpPosition = this.textBoxX_standbyPulseWidth.Text.Length;
            if (tmpPosition > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            if ((char.IsNumber(e.KeyChar)) || (e.KeyChar == '.') || (e.KeyChar == ((char)Keys.Back)) || (e.KeyChar == Convert.ToChar(46)))
            {
                e.Handled = false;
                int Dot = 0;
                int Num = 0;
                int Dot_Pos = -1;
                bool bIsDot = false;
                for (int i = 0; i < textBoxX_standbyPulseWidth.Text.Length; i++)
                {
                    if (textBoxX_standbyPulseWidth.Text[i] == '.')
                    {
                        Dot++;
                        bIsDot = true;
                        Dot_Pos = i;
                    }
                    if (bIsDot)
                    {
                        if ((char.IsNumber(textBoxX_standbyPulseWidth.Text[i])) && e.KeyChar != (char)Keys.Back && e.KeyChar != Convert.ToChar(46))
                        {
                            Num++;
                        }
                    }
                    if (Dot >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBoxX_standbyPulseWidth.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (bIsDot == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (this.textBoxX_standbyPulseWidth.Text.Length - this.textBoxX_standbyPulseWidth.SelectionStart - this.textBoxX_standbyPulseWidth.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (Num == 4)
                    {
                        if (this.textBoxX_standbyPulseWidth.SelectionStart > textBoxX_standbyPulseWidth.Text.IndexOf('.') && this.textBoxX_standbyPulseWidth.SelectedText.Length == 0)
                        {
                            if (e.KeyChar != '.')
                            {
                                if (e.KeyChar != (char)Keys.Back)
                                {
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Validates the simmer current against m_CurrectLaser's m_fMinWorkCurrent through
        /// m_fMaxWorkCurrent, inclusive at both ends. It first applies the same incomplete-text
        /// check as the width box.
        /// </summary>
        private void textBoxX_SimmerCurrent_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxX_SimmerCurrent.Text.Length == 0 || this.textBoxX_SimmerCurrent.Text[this.textBoxX_SimmerCurrent.Text.Length - 1].Equals('.') || this.textBoxX_SimmerCurrent.Text[0].Equals('.'))
            {
                this.errorProvider1.SetError(this.textBoxX_SimmerCurrent, "Input not valid...");
                return;
            }
            if (Convert.ToSingle(textBoxX_SimmerCurrent.Text) < m_CurrectLaser.m_fMinWorkCurrent || Convert.ToSingle(textBoxX_SimmerCurrent.Text) > m_CurrectLaser.m_fMaxWorkCurrent)
            {
                // The bounds are formatted with "F0", so the message shows them as whole numbers;
                // a maximum of 40.0 appears as 40.
                this.errorProvider1.SetError(this.textBoxX_SimmerCurrent, "value should be greater than or equal to" + Convert.ToString(m_CurrectLaser.m_fMinWorkCurrent.ToString("F0")) + "and less than or equals to" + Convert.ToString(m_CurrectLaser.m_fMaxWorkCurrent.ToString("F0")) + "...");
            }
            else
            {
                this.errorProvider1.SetError(this.textBoxX_SimmerCurrent, null);
                // Only in-range values reach SimmerCurrentValue; out-of-range text leaves the
                // previous value in place.
                m_CurrectLaser.SimmerCurrentValue = Convert.ToSingle(textBoxX_SimmerCurrent.Text);
            }
        }

        /// <summary>
        /// Same decimal keystroke filter as textBoxX_standbyPulsePeriod_KeyPress, applied to the
        /// simmer current box.
        /// </summary>
        private void textBoxX_SimmerCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            int tmpPosition = 0;
            tmpPosition = this.textBoxX_SimmerCurrent.Text.Length;
            if (tmpPosition > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            if ((char.IsNumber(e.KeyChar)) || (e.KeyChar == '.') || (e.KeyChar == ((char)Keys.Back)) || (e.KeyChar == Convert.ToChar(46)))
            {
                e.Handled = false;
                int Dot = 0;
                int Num = 0;
                int Dot_Pos = -1;
                bool bIsDot = false;
                for (int i = 0; i < textBoxX_SimmerCurrent.Text.Length; i++)
                {
                    if (textBoxX_SimmerCurrent.Text[i] == '.')
                    {
                        Dot++;
                        bIsDot = true;
                        Dot_Pos = i;
                    }
                    if (bIsDot)
                    {
                        if ((char.IsNumber(textBoxX_SimmerCurrent.Text[i])) && e.KeyChar != (char)Keys.Back && e.KeyChar != Convert.ToChar(46))
                        {
                            Num++;
                        }
                    }
                    if (Dot >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBoxX_SimmerCurrent.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (bIsDot == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            // Same two-characters-after-the-point rule. With "100" and the caret
                            // at 0, three characters would follow, so '.' is refused; with the
                            // caret at 1, two would follow and "1.00" is allowed.
                            if (this.textBoxX_SimmerCurrent.Text.Length - this.textBoxX_SimmerCurrent.SelectionStart - this.textBoxX_SimmerCurrent.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (Num == 4)
                    {
                        if (this.textBoxX_SimmerCurrent.SelectionStart > textBoxX_SimmerCurrent.Text.IndexOf('.') && this.textBoxX_SimmerCurrent.SelectedText.Length == 0)
                        {
                            if (e.KeyChar != '.')
                            {
                                if (e.KeyChar != (char)Keys.Back)
                                {
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enables the lead time box only while its check box is ticked. The box's text is not
        /// touched, so it reappears unchanged when the box is re-enabled.
        /// </summary>
        private void checkBoxX_Leadtime_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Leadtime.Checked == true)
            {
                this.textBoxLeadTime.Enabled = true;
            }
            else
            {
                this.textBoxLeadTime.Enabled = false;
            }
        }

        /// <summary>
        /// Same enable/disable pattern for the extend time box.
        /// </summary>
        private void checkBoxX_Extendtime_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_Extendtime.Checked == true)
            {
                this.textBoxExtendTime.Enabled = true;
            }
            else
            {
                this.textBoxExtendTime.Enabled = false;
            }
        }

        /// <summary>
        /// Each of the three axis speed boxes follows its own check box independently of the other
        /// two.
        /// </summary>
        private void checkBoxX_AxisXSpeed_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_AxisXSpeed.Checked == true)
            {
                this.textBoxAxisXSpeed.Enabled = true;
            }
            else
            {
                this.textBoxAxisXSpeed.Enabled = false;
            }
        }

        private void checkBoxX_AxisYSpeed_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_AxisYSpeed.Checked == true)
            {
                this.textBoxAxisYSpeed.Enabled = true;
            }
            else
            {
                this.textBoxAxisYSpeed.Enabled = false;
            }

        }

        private void checkBoxX_AxisZSpeed_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_AxisZSpeed.Checked == true)
            {
                this.textBoxAxisZSpeed.Enabled = true;
            }
            else
            {
                this.textBoxAxisZSpeed.Enabled = false;
            }

        }

        /// <summary>
        /// Toggles the modulation delay box with its check box.
        /// </summary>
        private void checkBoxX_ModDelay_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_ModDelay.Checked == true)
            {
                this.textBoxX_ModDelay.Enabled = true;
            }
            else
            {
                this.textBoxX_ModDelay.Enabled = false;
            }
        }

        /// <summary>
        /// While the period box is disabled it takes no keyboard input, so its KeyPress filter does
        /// not run.
        /// </summary>
        private void checkBoxX_StandbyPulsePeriod_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_StandbyPulsePeriod.Checked == true)
            {
                this.textBoxX_standbyPulsePeriod.Enabled = true;
            }
            else
            {
                this.textBoxX_standbyPulsePeriod.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles the standby pulse width box; its validator still holds the last value it stored.
        /// </summary>
        private void checkBoxX_StandbyPulseWidth_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_StandbyPulseWidth.Checked == true)
            {
                this.textBoxX_standbyPulseWidth.Enabled = true;
            }
            else
            {
                this.textBoxX_standbyPulseWidth.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles the simmer current box.
        /// </summary>
        private void checkBoxX_SimmerCurrent_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_SimmerCurrent.Checked == true)
            {
                this.textBoxX_SimmerCurrent.Enabled = true;
            }
            else
            {
                this.textBoxX_SimmerCurrent.Enabled = false;
            }
        }

        /// <summary>
        /// Switches the stored main and standby pulse period values between microseconds and
        /// kilohertz, then rebuilds the display with Add_Display_Control. It acts only when
        /// bUserChange is true, so setting Checked while that flag is false leaves the laser's
        /// values alone.
        /// </summary>
        private void checkBoxX_ShowAsFrequency_CheckedChanged(object sender, EventArgs e)
        {
            if (bUserChange)
            {
                if (this.checkBoxX_ShowAsFrequency.Checked == true)
                {
                    // The unit string prevents a double conversion. If the laser already stores
                    // "kHz", the values are left as they are and only the display is refreshed.
                    if (m_CurrectLaser.pulsePeriodUint != "kHz")
                    {
                        m_CurrectLaser.pulsePeriodUint = "kHz";
                        // f[kHz] = 1 / T[us] × 1e6 / 1000; for example, 20 us gives 0.05 × 1e6 /
                        // 1000 = 50 kHz. A period of 0 yields positive infinity under float
                        // division rather than an exception.
                        m_CurrectLaser.pulsePeriodValue = 1.0f / m_CurrectLaser.pulsePeriodValue * 1000000.0f / 1000.0f;
                        m_CurrectLaser.StandbyPulsePeriodValue = 1.0f / m_CurrectLaser.StandbyPulsePeriodValue * 1000000.0f / 1000.0f;
                    }
                    Add_Display_Control(m_CurrectLaser);
                }
                else
                {
                    if (m_CurrectLaser.pulsePeriodUint != "us")
                    {
                        m_CurrectLaser.pulsePeriodUint = "us";
                        // This reverses the step above: 50 kHz gives 1/50 / 1000 × 1e6 = 20 us, so
                        // a round trip returns the original value up to float rounding.
                        m_CurrectLaser.pulsePeriodValue = 1.0f / m_CurrectLaser.pulsePeriodValue / 1000.0f * 1000000.0f;
                        m_CurrectLaser.StandbyPulsePeriodValue = 1.0f / m_CurrectLaser.StandbyPulsePeriodValue / 1000.0f * 1000000.0f;
                    }
                    // The display refresh runs in both branches, even when no conversion happened.
                    Add_Display_Control(m_CurrectLaser);
                }
            }
        }

        /// <summary>
        /// Idle power is checked against the same m_fMinWorkCurrent through m_fMaxWorkCurrent range
        /// as the simmer current. It is stored in m_fIdlePower only when in range.
        /// </summary>
        private void textBoxX_IdlePower_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxX_IdlePower.Text.Length == 0 || this.textBoxX_IdlePower.Text[this.textBoxX_IdlePower.Text.Length - 1].Equals('.') || this.textBoxX_IdlePower.Text[0].Equals('.'))
            {
                this.errorProvider1.SetError(this.textBoxX_IdlePower, "Input not valid...");
                return;
            }
            if (Convert.ToSingle(textBoxX_IdlePower.Text) < m_CurrectLaser.m_fMinWorkCurrent || Convert.ToSingle(textBoxX_IdlePower.Text) > m_CurrectLaser.m_fMaxWorkCurrent)
            {
                this.errorProvider1.SetError(this.textBoxX_IdlePower, "value should be greater than or equal to" + Convert.ToString(m_CurrectLaser.m_fMinWorkCurrent.ToString("F0")) + "and less than or equals to" + Convert.ToString(m_CurrectLaser.m_fMaxWorkCurrent.ToString("F0")) + "...");
            }
            else
            {
                this.errorProvider1.SetError(this.textBoxX_IdlePower, null);
                m_CurrectLaser.m_fIdlePower = Convert.ToSingle(textBoxX_IdlePower.Text);
            }
        }

        /// <summary>
        /// Same decimal keystroke filter as the other decimal boxes, applied to the idle power box.
        /// </summary>
        private void textBoxX_IdlePower_KeyPress(object sender, KeyPressEventArgs e)
        {
            int tmpPosition = 0;
            tmpPosition = this.textBoxX_IdlePower.Text.Length;
            if (tmpPosition > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            if ((char.IsNumber(e.KeyChar)) || (e.KeyChar == '.') || (e.KeyChar == ((char)Keys.Back)) || (e.KeyChar == Convert.ToChar(46)))
            {
                e.Handled = false;
                int Dot = 0;
                int Num = 0;
                int Dot_Pos = -1;
                bool bIsDot = false;
                for (int i = 0; i < textBoxX_IdlePower.Text.Length; i++)
                {
                    if (textBoxX_IdlePower.Text[i] == '.')
                    {
                        Dot++;
                        bIsDot = true;
                        Dot_Pos = i;
                    }
                    if (bIsDot)
                    {
                        if ((char.IsNumber(textBoxX_IdlePower.Text[i])) && e.KeyChar != (char)Keys.Back && e.KeyChar != Convert.ToChar(46))
                        {
                            Num++;
                        }
                    }
                    if (Dot >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBoxX_IdlePower.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (bIsDot == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            // The count uses the caret and selection, not the loop index.
                            // Replacing "34" in "1234" (start 2, length 2) leaves 0 characters
                            // after the point, so '.' is allowed.
                            if (this.textBoxX_IdlePower.Text.Length - this.textBoxX_IdlePower.SelectionStart - this.textBoxX_IdlePower.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (Num == 4)
                    {
                        if (this.textBoxX_IdlePower.SelectionStart > textBoxX_IdlePower.Text.IndexOf('.') && this.textBoxX_IdlePower.SelectedText.Length == 0)
                        {
                            if (e.KeyChar != '.')
                            {
                                if (e.KeyChar != (char)Keys.Back)
                                {
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enables the idle power box only while its check box is ticked.
        /// </summary>
        private void checkBoxX_IdlePower_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxX_IdlePower.Checked == true)
            {
                this.textBoxX_IdlePower.Enabled = true;
            }
            else
            {
                this.textBoxX_IdlePower.Enabled = false;
            }
        }

        /// <summary>
        /// Maps the check box to m_nOutLightLevel, 1 when ticked and 0 otherwise, but only while
        /// bUserChange is true.
        /// </summary>
        private void checkBoxX_HighLevel_CheckedChanged(object sender, EventArgs e)
        {
            if (bUserChange)
            {
                if (this.checkBoxX_HighLevel.Checked == true)
                {
                    m_CurrectLaser.m_nOutLightLevel = 1;
                }
                else
                {
                    m_CurrectLaser.m_nOutLightLevel = 0;
                }
            }
        }

        /// <summary>
        /// Switches the stored power between amperes and percent of m_fMaxWorkCurrent, guarded by
        /// the unit string like the frequency toggle. Unlike that toggle, it calls
        /// Add_Display_Control only when a conversion actually happens.
        /// </summary>
        private void checkBoxX_ShowAsPercent_CheckedChanged(object sender, EventArgs e)
        {
            if (bUserChange)
            {
                if (this.checkBoxX_ShowAsPercent.Checked == true)
                {
                    if (m_CurrectLaser.m_laserParameter.m_power._uint != "%")
                    {
                        m_CurrectLaser.m_laserParameter.m_power._uint = "%";
                        // Converting A to %, 20 A with a maximum of 40 gives 20 / 40 × 100 = 50. A
                        // maximum of 0 yields infinity or NaN under float division.
                        m_CurrectLaser.powerValue = m_CurrectLaser.powerValue / m_CurrectLaser.m_fMaxWorkCurrent * 100;
                        Add_Display_Control(m_CurrectLaser);
                    }
                }
                else
                {
                    if (m_CurrectLaser.m_laserParameter.m_power._uint != "A")
                    {
                        m_CurrectLaser.m_laserParameter.m_power._uint = "A";
                        // Converting % to A, 50 / 100 × 40 gives 20, which reverses the step
                        // above.
                        m_CurrectLaser.powerValue = m_CurrectLaser.powerValue / 100 * m_CurrectLaser.m_fMaxWorkCurrent;
                        Add_Display_Control(m_CurrectLaser);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the slider's numeric value into its own Text, so the caption shows the current
        /// number.
        /// </summary>
        private void slider_SelectSenseValue_ValueChanged(object sender, EventArgs e)
        {
            this.slider_SelectSenseValue.Text = slider_SelectSenseValue.Value.ToString();
        }

        /// <summary>
        /// Accepts 1 through 20000. A valid X is copied into integerInput_GridCountY, whose handler
        /// copies it back, which keeps both counts equal. An out-of-range value only shows the
        /// error, so the two can then differ; X at 25000 leaves Y at its last valid value.
        /// </summary>
        private void integerInput_GridCountX_ValueChanged(object sender, EventArgs e)
        {
            if (integerInput_GridCountX.Value < 1 || integerInput_GridCountX.Value > 20000)
            {
                this.errorProvider1.SetError(this.integerInput_GridCountX, "value should be greater than or equal to 0 and less than or equals to 20000...");
            }
            else
            {
                // An empty string clears the error just as null does in the text-box validators.
                this.errorProvider1.SetError(this.integerInput_GridCountX, "");
                this.integerInput_GridCountY.Value = this.integerInput_GridCountX.Value;
            }
        }

        /// <summary>
        /// Mirror of the X handler: a valid Y is copied into X.
        /// </summary>
        private void integerInput_GridCountY_ValueChanged(object sender, EventArgs e)
        {
            if (integerInput_GridCountY.Value < 1 || integerInput_GridCountY.Value > 20000)
            {
                this.errorProvider1.SetError(this.integerInput_GridCountY, "value should be greater than or equal to 0 and less than or equals to 20000...");
            }
            else
            {
                this.errorProvider1.SetError(this.integerInput_GridCountY, "");
                this.integerInput_GridCountX.Value = this.integerInput_GridCountY.Value;
            }
        }

        /// <summary>
        /// Integer-only filter that allows digits and Backspace and no point. The length check
        /// applies only to allowed keys, so typing stops once the text reaches 8 characters.
        /// </summary>
        private void integerInput_GridCountX_KeyPress(object sender, KeyPressEventArgs e)
        {
            int tmpPosition = 0;
            if ((char.IsNumber(e.KeyChar)) || (e.KeyChar == ((char)Keys.Back)))
            {
                tmpPosition = this.integerInput_GridCountX.Text.Length;
                if (tmpPosition > 7)
                {
                    if (e.KeyChar != (char)Keys.Back)
                    {
                        e.Handled = true;
                        return;
                    }
                }
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same integer filter for the Y count.
        /// </summary>
        private void integerInput_GridCountY_KeyPress(object sender, KeyPressEventArgs e)
        {
            int tmpPosition = 0;
            if ((char.IsNumber(e.KeyChar)) || (e.KeyChar == ((char)Keys.Back)))
            {
                tmpPosition = this.integerInput_GridCountY.Text.Length;
                if (tmpPosition > 7)
                {
                    if (e.KeyChar != (char)Keys.Back)
                    {
                        e.Handled = true;
                        return;
                    }
                }
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Validates the trimming step but writes nothing to m_CurrectLaser; it only sets or clears
        /// the error icon.
        /// </summary>
        private void textBoxX_TrimmingStep_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxX_TrimmingStep.Text.Length == 0)
            {
                this.errorProvider1.SetError(this.textBoxX_TrimmingStep, "Input not valid...");
                return;
            }
            if ((char.IsNumber(this.textBoxX_TrimmingStep.Text[0]) == false) && (this.textBoxX_TrimmingStep.Text.Length == 1))
            {
                this.errorProvider1.SetError(this.textBoxX_TrimmingStep, "value should be decimal number");
                return;
            }
            double tmp = Convert.ToDouble(this.textBoxX_TrimmingStep.Text);
            // The valid range excludes 0 and includes 100, so 0.5 and 100 pass while 0 and 100.01
            // fail.
            if (tmp <= 0 || tmp > 100)
            {
                this.errorProvider1.SetError(this.textBoxX_TrimmingStep, "value should be greater than 0 and less than or equals to 100...");
            }
            else
            {
                this.errorProvider1.SetError(this.textBoxX_TrimmingStep, "");
            }
        }

        /// <summary>
        /// Same decimal keystroke filter as the other decimal boxes, applied to the trimming step
        /// box.
        /// </summary>
        private void textBoxX_TrimmingStep_KeyPress(object sender, KeyPressEventArgs e)
        {
            int tmpPosition = 0;
            tmpPosition = this.textBoxX_TrimmingStep.Text.Length;
            if (tmpPosition > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            if ((char.IsNumber(e.KeyChar)) || (e.KeyChar == '.') || (e.KeyChar == ((char)Keys.Back)) || (e.KeyChar == Convert.ToChar(46)))
            {
                e.Handled = false;
                int Dot = 0;
                int Num = 0;
                int Dot_Pos = -1;
                bool bIsDot = false;
                for (int i = 0; i < textBoxX_TrimmingStep.Text.Length; i++)
                {
                    if (textBoxX_TrimmingStep.Text[i] == '.')
                    {
                        Dot++;
                        bIsDot = true;
                        Dot_Pos = i;
                    }
                    if (bIsDot)
                    {
                        if ((char.IsNumber(textBoxX_TrimmingStep.Text[i])) && e.KeyChar != (char)Keys.Back && e.KeyChar != Convert.ToChar(46))
                        {
                            Num++;
                        }
                    }
                    if (Dot >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBoxX_TrimmingStep.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (bIsDot == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (this.textBoxX_TrimmingStep.Text.Length - this.textBoxX_TrimmingStep.SelectionStart - this.textBoxX_TrimmingStep.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    // Num is compared with exactly 4 inside the loop, so the check fires at the
                    // character where the fourth fractional digit is counted; "0.1234" reaches 4
                    // at index 5.
                    if (Num == 4)
                    {
                        if (this.textBoxX_TrimmingStep.SelectionStart > textBoxX_TrimmingStep.Text.IndexOf('.') && this.textBoxX_TrimmingStep.SelectedText.Length == 0)
                        {
                            if (e.KeyChar != '.')
                            {
                                if (e.KeyChar != (char)Keys.Back)
                                {
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Uses the same range check as the simmer current box and stores a valid value in
        /// m_CurrectLaser.SimmerCurrentValue. textBoxX_SimmerCurrent_TextChanged writes that same
        /// field, so whichever box changed last determines it.
        /// </summary>
        private void textBoxX_CustomizeX_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxX_CustomizeX.Text.Length == 0 || this.textBoxX_CustomizeX.Text[this.textBoxX_CustomizeX.Text.Length - 1].Equals('.') || this.textBoxX_CustomizeX.Text[0].Equals('.'))
            {
                this.errorProvider1.SetError(this.textBoxX_CustomizeX, "Input not valid...");
                return;
            }
            if (Convert.ToSingle(textBoxX_CustomizeX.Text) < m_CurrectLaser.m_fMinWorkCurrent || Convert.ToSingle(textBoxX_CustomizeX.Text) > m_CurrectLaser.m_fMaxWorkCurrent)
            {
                this.errorProvider1.SetError(this.textBoxX_CustomizeX, "value should be greater than or equal to" + Convert.ToString(m_CurrectLaser.m_fMinWorkCurrent.ToString("F0")) + "and less than or equals to" + Convert.ToString(m_CurrectLaser.m_fMaxWorkCurrent.ToString("F0")) + "...");
            }
            else
            {
                this.errorProvider1.SetError(this.textBoxX_CustomizeX, null);
                m_CurrectLaser.SimmerCurrentValue = Convert.ToSingle(textBoxX_CustomizeX.Text);
            }
        }

        /// <summary>
        /// Same decimal keystroke filter as the other decimal boxes, applied to the CustomizeX box.
        /// </summary>
        private void textBoxX_CustomizeX_KeyPress(object sender, KeyPressEventArgs e)
        {
            int tmpPosition = 0;
            tmpPosition = this.textBoxX_CustomizeX.Text.Length;
            if (tmpPosition > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            if ((char.IsNumber(e.KeyChar)) || (e.KeyChar == '.') || (e.KeyChar == ((char)Keys.Back)) || (e.KeyChar == Convert.ToChar(46)))
            {
                e.Handled = false;
                int Dot = 0;
                int Num = 0;
                int Dot_Pos = -1;
                bool bIsDot = false;
                for (int i = 0; i < textBoxX_CustomizeX.Text.Length; i++)
                {
                    if (textBoxX_CustomizeX.Text[i] == '.')
                    {
                        Dot++;
                        bIsDot = true;
                        Dot_Pos = i;
                    }
                    if (bIsDot)
                    {
                        if ((char.IsNumber(textBoxX_CustomizeX.Text[i])) && e.KeyChar != (char)Keys.Back && e.KeyChar != Convert.ToChar(46))
                        {
                            Num++;
                        }
                    }
                    if (Dot >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBoxX_CustomizeX.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (bIsDot == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (this.textBoxX_CustomizeX.Text.Length - this.textBoxX_CustomizeX.SelectionStart - this.textBoxX_CustomizeX.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (Num == 4)
                    {
                        // With a selection the fifth-digit rule does not apply, so selecting the
                        // last "4" in "1.2344" lets a typed digit replace it.
                        if (this.textBoxX_CustomizeX.SelectionStart > textBoxX_CustomizeX.Text.IndexOf('.') && this.textBoxX_CustomizeX.SelectedText.Length == 0)
                        {
                            if (e.KeyChar != '.')
                            {
                                if (e.KeyChar != (char)Keys.Back)
                                {
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same validity check, range and target field as textBoxX_CustomizeX_TextChanged, applied
        /// to the CustomizeY box.
        /// </summary>
        private void textBoxX_CustomizeY_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxX_CustomizeY.Text.Length == 0 || this.textBoxX_CustomizeY.Text[this.textBoxX_CustomizeY.Text.Length - 1].Equals('.') || this.textBoxX_CustomizeY.Text[0].Equals('.'))
            {
                this.errorProvider1.SetError(this.textBoxX_CustomizeY, "Input not valid...");
                return;
            }
            if (Convert.ToSingle(textBoxX_CustomizeY.Text) < m_CurrectLaser.m_fMinWorkCurrent || Convert.ToSingle(textBoxX_CustomizeY.Text) > m_CurrectLaser.m_fMaxWorkCurrent)
            {
                this.errorProvider1.SetError(this.textBoxX_CustomizeY, "value should be greater than or equal to" + Convert.ToString(m_CurrectLaser.m_fMinWorkCurrent.ToString("F0")) + "and less than or equals to" + Convert.ToString(m_CurrectLaser.m_fMaxWorkCurrent.ToString("F0")) + "...");
            }
            else
            {
                this.errorProvider1.SetError(this.textBoxX_CustomizeY, null);
                m_CurrectLaser.SimmerCurrentValue = Convert.ToSingle(textBoxX_CustomizeY.Text);
            }
        }
    }
}
