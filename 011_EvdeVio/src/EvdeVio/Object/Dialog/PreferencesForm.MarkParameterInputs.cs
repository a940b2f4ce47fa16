/*
 * Filters keystrokes and checks the text of the numeric boxes on PreferencesForm, copying each
 * accepted value into the current laser object m_CurrectLaser. Each box has a KeyPress handler
 * that discards unwanted characters before they reach the text, and a TextChanged handler that
 * parses the resulting text. That handler then shows or clears an errorProvider1 message and
 * writes the laser field only when the value is in range, so out-of-range text leaves the previous
 * value in place. Integer boxes take digits only, decimal boxes share one filter, and the FPKDelay
 * box also takes a leading minus. Choosing a laser type swaps m_CurrectLaser and rebuilds its
 * controls through Add_Display_Control while bUserChange is false.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using CalvaLio;
using GlobalManager;
using System.Xml.Serialization;

namespace EvdeVio.Object.Dialog
{
    public partial class PreferencesForm : Office2007Form
    {
        /// <summary>
        /// Decides per keystroke whether the character reaches textBox_RotationRefY; setting
        /// e.Handled to true discards it. Only digits, '.' and Backspace can pass, and every check
        /// looks at the text, caret and selection as they are before the key is applied.
        /// </summary>
        private void textBox_RotationRefY_KeyPress(object sender, KeyPressEventArgs e)
        {
            int txtlength = 0;
            // Length is measured before the key lands, so a 21st character still gets in and only
            // the one after is blocked; Backspace always passes so an over-long text can be
            // shortened.
            txtlength = textBox_RotationRefY.Text.Length;
            if (txtlength > 20)
            {
                if (!(e.KeyChar == (char)Keys.Back))
                {
                    e.Handled = true;
                    return;
                }
            }
            // The '.' test appears twice in the condition; any other character, '-' included, goes
            // to the else branch and is discarded.
            if ((Char.IsNumber(e.KeyChar) || (e.KeyChar == '.') || e.KeyChar == (char)Keys.Back) || e.KeyChar == '.')
            {
                // The key starts out accepted. Nothing in the loop sets e.Handled back to false,
                // so once any rule blocks the key that decision holds for the rest of the scan.
                e.Handled = false;

                int pointNum = 0;    //.点的数量
                int decimalNum = 0;    //小数点位数
                int pointIndex = -1;
                bool bPointFound = false;
                // The rules depend on how far the scan has got: bPointFound turns true and
                // decimalNum starts counting only after the existing point has been passed, so
                // positions before and after the point are judged differently.
                for (int i = 0; i < textBox_RotationRefY.Text.Length; i++)
                {
                    if (textBox_RotationRefY.Text[i] == '.')
                    {
                        pointNum++;
                        bPointFound = true;
                        pointIndex = i;
                    }
                    if (bPointFound == true)
                    {
                        // Digits after the point are counted only when the key is neither
                        // Backspace nor '.', so decimalNum stays 0 for those keys and the
                        // four-decimal rule can never block them.
                        if (Char.IsNumber(textBox_RotationRefY.Text[i]) && (e.KeyChar != (char)Keys.Back) && e.KeyChar != '.')
                        {
                            decimalNum++;
                        }
                    }
                    if (pointNum >= 1)//只允许有一个点
                    {
                        if (e.KeyChar == '.')
                        {
                            // A second point is blocked unless the selection contains the existing
                            // one, since typing then replaces it; with "1.5" and ".5" selected,
                            // '.' is accepted and the text becomes "1.".
                            if (textBox_RotationRefY.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (bPointFound == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            // While no point has been seen, a new point is allowed only where at
                            // most two characters follow the selection end. With "12345" and the
                            // caret at 2, three follow and '.' is blocked; at caret 3 it yields
                            // "123.45". With empty text the loop never runs, so a lone '.' gets in
                            // and TextChanged then flags it.
                            if (textBox_RotationRefY.Text.Length - textBox_RotationRefY.SelectionStart - textBox_RotationRefY.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalNum == 4)
                    {
                        // Fires when the fourth digit after the point is reached: a further digit
                        // is blocked if the caret is past the point and nothing is selected. With
                        // "1.2345" and the caret at the end '6' is discarded, while a digit typed
                        // before the point, as in "91.2345", is still accepted.
                        if (textBox_RotationRefY.SelectionStart > textBox_RotationRefY.Text.IndexOf('.') && textBox_RotationRefY.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                // Letters, signs, spaces and control characters such as Enter all end here.
                e.Handled = true;
            }
        }

        private void textBox_RotationRefY_TextChanged(object sender, EventArgs e)
        {

            if (textBox_RotationRefY.Text.Length == 0 || textBox_RotationRefY.Text[textBox_RotationRefY.Text.Length - 1].Equals('.') || textBox_RotationRefY.Text[0].Equals('.'))
                errorProvider1.SetError(textBox_RotationRefY, "Input not valid...");
            else
            {
                // Parsed with the current culture's number format. The value only drives the error
                // icon: nothing is written to m_CurrectLaser, and 1 through 3000 inclusive clears
                // the error.
                float inputValue = (float)Convert.ToDouble(textBox_RotationRefY.Text);
                if (inputValue < 1 || inputValue > 3000)
                {
                    errorProvider1.SetError(textBox_RotationRefY, "value should be greater than or equal to 1 and less than or equals to 3000...");
                }
                else
                {
                    errorProvider1.SetError(textBox_RotationRefY, null);
                }
            }
        }

        private void button_ResetLayout_Click(object sender, EventArgs e)
        {
            // The caption and buttons are fixed here; the answer alone decides whether a restart
            // happens.
            DialogResult result = MessageBox.Show("Application needs to be restarted to apply the changes."
                    + "Restart now?", "EvdeVio", MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question);
            // Only Yes restarts through FrmMainReStart; No and Cancel both leave the form as it
            // is.
            if (result == DialogResult.Yes)
            {
                FrmMainReStart();
            }
        }

        private void comboBox_lasertype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // bUserChange stays false while Add_Display_Control refills the controls, so any
            // handler that checks it during that refill sees false; if Add_Display_Control throws,
            // the flag is not set back to true.
            bUserChange = false;
            // Every match is processed, so with duplicate names Add_Display_Control runs once per
            // match and the last one stays in m_CurrectLaser; with no match the previous laser
            // remains current.
            foreach (var laser in m_laserList)
            {
                if (laser.laserName == comboBox_lasertype.Text)
                {
                    m_CurrectLaser = laser;
                    Add_Display_Control(laser);
                }
            }
            bUserChange = true;
        }

        /// <summary>
        /// 重复次数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_RepeatCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            int txtlength = 0;
            // Integer filter used by the repeat count, delay and speed boxes: only digits and
            // Backspace pass, so neither sign nor point can be typed.
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                txtlength = textBox_RepeatCount.Text.Length;
                // Blocking above 7 characters, measured before the key, caps typed input at 8
                // digits; Backspace is still allowed so the text can shrink.
                if (txtlength > 7)
                {
                    if (!(e.KeyChar == (char)Keys.Back))
                    {
                        e.Handled = true;
                        return;
                    }
                }
                // Set explicitly so a digit that passed the length check is let through.
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void textBox_RepeatCount_TextChanged(object sender, EventArgs e)
        {
            // Empty text only shows the error; RepeatCount keeps its last valid value until the
            // box holds a number in range again.
            if (textBox_RepeatCount.Text.Length == 0)
                errorProvider1.SetError(textBox_RepeatCount, "Input not valid...");
            else
            {
                double inputValue = Convert.ToDouble(textBox_RepeatCount.Text);
                // Range 0 to 65535 inclusive is checked on the parsed double; 65536 shows the
                // error and RepeatCount is not touched.
                if (inputValue < 0 || inputValue > 65535)
                {
                    errorProvider1.SetError(textBox_RepeatCount, "value should be greater than or equal to 0 and less than or equals to 65535...");
                }
                else
                {
                    errorProvider1.SetError(textBox_RepeatCount, null);
                    // The text is parsed a second time, now as int. Typed text holds digits only,
                    // which int.Parse accepts, and eight digits always fit in an int.
                    m_CurrectLaser.RepeatCount = int.Parse(textBox_RepeatCount.Text);
                }
            }
        }

        /// <summary>
        /// 跳转延时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxJumpDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            int txtlength = 0;
            // Same 8-digit, digits-only filter as the repeat count box, applied to
            // textBox_JumpDelay.
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                txtlength = textBox_JumpDelay.Text.Length;
                if (txtlength > 7)
                {
                    if (!(e.KeyChar == (char)Keys.Back))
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

        private void textBoxJumpDelay_TextChanged(object sender, EventArgs e)
        {
            // An empty box shows the error and keeps JumpDelay at its previous value.
            if (textBox_JumpDelay.Text.Length == 0)
                errorProvider1.SetError(textBox_JumpDelay, "Input not valid...");
            else
            {
                float inputValue = (float)Convert.ToDouble(textBox_JumpDelay.Text);
                // Accepts 0 to 100000 inclusive: 250 is stored as JumpDelay 250, while 100001
                // shows the error and JumpDelay keeps its previous value.
                if (inputValue < 0 || inputValue > 100000)
                {
                    errorProvider1.SetError(textBox_JumpDelay, "value should be greater than or equal to 0 and less than or equals to 100000...");
                }
                else
                {
                    errorProvider1.SetError(textBox_JumpDelay, null);
                    // Written only after the error is cleared, so JumpDelay always holds the last
                    // in-range entry.
                    m_CurrectLaser.JumpDelay = int.Parse(textBox_JumpDelay.Text);
                }
            }
        }

        /// <summary>
        /// 打标延时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxMarkDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            int txtlength = 0;
            // Same digits-only filter with the 8-character cap, applied to textBox_MarkDelay.
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                txtlength = textBox_MarkDelay.Text.Length;
                if (txtlength > 7)
                {
                    if (!(e.KeyChar == (char)Keys.Back))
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

        private void textBoxMarkDelay_TextChanged(object sender, EventArgs e)
        {
            if (textBox_MarkDelay.Text.Length == 0)
                errorProvider1.SetError(textBox_MarkDelay, "Input not valid...");
            else
            {
                float inputValue = (float)Convert.ToDouble(textBox_MarkDelay.Text);
                // Same 0 to 100000 inclusive check as the jump delay; only an in-range value
                // reaches MarkDelay.
                if (inputValue < 0 || inputValue > 100000)
                {
                    errorProvider1.SetError(textBox_MarkDelay, "value should be greater than or equal to 0 and less than or equals to 100000...");
                }
                else
                {
                    errorProvider1.SetError(textBox_MarkDelay, null);
                    m_CurrectLaser.MarkDelay = int.Parse(textBox_MarkDelay.Text);
                }
            }
        }

        /// <summary>
        /// 拐角延时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxPolyDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            int txtlength = 0;
            // Same digits-only filter with the 8-character cap, applied to textBox_PolyDelay.
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                txtlength = textBox_PolyDelay.Text.Length;
                if (txtlength > 7)
                {
                    if (!(e.KeyChar == (char)Keys.Back))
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

        private void textBoxPolyDelay_TextChanged(object sender, EventArgs e)
        {
            if (textBox_PolyDelay.Text.Length == 0)
                errorProvider1.SetError(textBox_PolyDelay, "Input not valid...");
            else
            {
                float inputValue = (float)Convert.ToDouble(textBox_PolyDelay.Text);
                // Same 0 to 100000 inclusive check; the accepted value lands in PolyDelay.
                if (inputValue < 0 || inputValue > 100000)
                {
                    errorProvider1.SetError(textBox_PolyDelay, "value should be greater than or equal to 0 and less than or equals to 100000...");
                }
                else
                {
                    errorProvider1.SetError(textBox_PolyDelay, null);
                    m_CurrectLaser.PolyDelay = int.Parse(textBox_PolyDelay.Text);
                }
            }
        }

        /// <summary>
        /// 打标速度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_MarkSpeed_KeyPress(object sender, KeyPressEventArgs e)
        {
            int txtlength = 0;
            // Same digits-only filter with the 8-character cap, applied to textBox_MarkSpeed.
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                txtlength = textBox_MarkSpeed.Text.Length;
                if (txtlength > 7)
                {
                    if (!(e.KeyChar == (char)Keys.Back))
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

        private void textBox_MarkSpeed_TextChanged(object sender, EventArgs e)
        {
            if (textBox_MarkSpeed.Text.Length == 0)
                errorProvider1.SetError(textBox_MarkSpeed, "Input not valid...");
            else
            {
                float inputValue = (float)Convert.ToDouble(textBox_MarkSpeed.Text);
                // For whole-number text, rejecting values at or above 100001 accepts 0 through
                // 100000 inclusive, the same span as the delay boxes.
                if (inputValue < 0 || inputValue >= 100001)
                {
                    errorProvider1.SetError(textBox_MarkSpeed, "打标速度应小于100000...");
                }
                else
                {
                    errorProvider1.SetError(textBox_MarkSpeed, null);
                    // MarkSpeed changes only on in-range input; out-of-range text leaves the
                    // earlier speed in place.
                    m_CurrectLaser.MarkSpeed = int.Parse(textBox_MarkSpeed.Text);
                }
            }
        }

        /// <summary>
        /// 电流
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_FPS_Current_TextChanged(object sender, EventArgs e)
        {
            // Same emptiness and leading or trailing point checks as the other decimal boxes, done
            // before any parsing.
            if (textBox_FPS_Current.Text.Length == 0 || textBox_FPS_Current.Text[textBox_FPS_Current.Text.Length - 1].Equals('.') || textBox_FPS_Current.Text[0].Equals('.'))
                errorProvider1.SetError(textBox_FPS_Current, "Input not valid...");
            else
            {
                float inputValue = (float)Convert.ToDouble(textBox_FPS_Current.Text);
                // The bounds come from the current laser, so the same text can pass for one laser
                // type and fail for another; the message rounds both limits to whole numbers
                // through F0.
                if (inputValue < m_CurrectLaser.m_fMinWorkCurrent || inputValue > m_CurrectLaser.m_fMaxWorkCurrent)
                {
                    errorProvider1.SetError(textBox_FPS_Current, "value should be greater than or equal to" + m_CurrectLaser.m_fMinWorkCurrent.ToString("F0")
                    + "and less than or equals to" + m_CurrectLaser.m_fMaxWorkCurrent.ToString("F0") + "...");
                }
                else
                {
                    errorProvider1.SetError(textBox_FPS_Current, null);
                    // FPSCurrentValue is only written when the value lies within the laser's
                    // work-current limits.
                    m_CurrectLaser.FPSCurrentValue = (float)Convert.ToDouble(textBox_FPS_Current.Text);
                }
            }
        }

        /// <summary>
        /// Same decimal filter as textBox_RotationRefY but with the 8-character cap of the laser
        /// boxes: one point, at most two characters after a newly typed point, and at most four
        /// decimals.
        /// </summary>
        private void textBox_FPS_Current_KeyPress(object sender, KeyPressEventArgs e)
        {
            int txtlength = 0;
            txtlength = textBox_FPS_Current.Text.Length;
            if (txtlength > 7)
            {
                if (!(e.KeyChar == (char)Keys.Back))
                {
                    e.Handled = true;
                    return;
                }
            }
            if ((Char.IsNumber(e.KeyChar) || (e.KeyChar == '.') || e.KeyChar == (char)Keys.Back) || e.KeyChar == '.')
            {
                e.Handled = false;

                int pointNum = 0;    //.点的数量
                int decimalNum = 0;    //小数点位数
                int pointIndex = -1;
                bool bPointFound = false;
                for (int i = 0; i < textBox_FPS_Current.Text.Length; i++)
                {
                    if (textBox_FPS_Current.Text[i] == '.')
                    {
                        pointNum++;
                        bPointFound = true;
                        pointIndex = i;
                    }
                    if (bPointFound == true)
                    {
                        if (Char.IsNumber(textBox_FPS_Current.Text[i]) && (e.KeyChar != (char)Keys.Back) && e.KeyChar != '.')
                        {
                            decimalNum++;
                        }
                    }
                    if (pointNum >= 1)//只允许有一个点
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_FPS_Current.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (bPointFound == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_FPS_Current.Text.Length - textBox_FPS_Current.SelectionStart - textBox_FPS_Current.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalNum == 4)
                    {
                        if (textBox_FPS_Current.SelectionStart > textBox_FPS_Current.Text.IndexOf('.') && textBox_FPS_Current.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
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
        /// 填充开启延时中的值
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_FPKDelay_TextChanged(object sender, EventArgs e)
        {
            // Same incomplete-text checks as the other decimal boxes, run first.
            if (textBox_FPKDelay.Text.Length == 0 || textBox_FPKDelay.Text[textBox_FPKDelay.Text.Length - 1].Equals('.') || textBox_FPKDelay.Text[0].Equals('.'))
                errorProvider1.SetError(textBox_FPKDelay, "Input not valid...");
            else if (textBox_FPKDelay.Text[0].Equals('-') && textBox_FPKDelay.Text.Length == 1)
            {
                errorProvider1.SetError(textBox_FPKDelay, "Input not valid...");
            }
            else
            {
                float inputValue = (float)Convert.ToDouble(textBox_FPKDelay.Text);
                // The upper limit follows the current laser and is recomputed on every change:
                // with laserOnDelayValue 100 the accepted range is -127000 to 420 inclusive.
                if (inputValue < -127000 || inputValue > m_CurrectLaser.laserOnDelayValue + 320)
                {
                    errorProvider1.SetError(textBox_FPKDelay, "value should be greater than or equal to -127000 " +
                    "and less than or equals to " + (m_CurrectLaser.laserOnDelayValue + 320).ToString("F0"));
                }
                else
                {
                    errorProvider1.SetError(textBox_FPKDelay, null);
                    // FPKDelayValue may be negative, down to -127000, unlike the other laser
                    // values written in this file.
                    m_CurrectLaser.FPKDelayValue = (float)Convert.ToDouble(textBox_FPKDelay.Text);
                }
            }
        }

        /// <summary>
        /// Decimal filter extended with a sign: a '-' is accepted only at the start of the text,
        /// and nothing else can be typed in front of an existing minus.
        /// </summary>
        private void textBox_FPKDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            int txtlength = 0;
            txtlength = textBox_FPKDelay.Text.Length;
            bool bInputMinus = true;
            if (txtlength > 7)
            {
                if (!(e.KeyChar == (char)Keys.Back))
                {
                    e.Handled = true;
                    return;
                }
            }

            // && binds tighter than ||, so this reads: the text would be empty after replacing the
            // selection, or the caret is at 0 and the text does not already start with '-'. On
            // empty text the first part is true and Text[0] is never read.
            if (textBox_FPKDelay.Text.Length - textBox_FPKDelay.SelectedText.Length == 0 ||
                textBox_FPKDelay.SelectionStart == 0 && textBox_FPKDelay.Text[0] != '-')
            {
                if (e.KeyChar == '-')
                {
                    // Returning with e.Handled still false accepts the minus and skips the filter
                    // below, which would otherwise discard it.
                    return;
                }
            }
            // At caret 0 with no selection and a leading '-', every key except Backspace is
            // blocked, so no digit or point can land before the sign; a selection starting at 0
            // escapes this rule.
            if (textBox_FPKDelay.SelectionStart == 0 && textBox_FPKDelay.SelectedText.Length == 0 &&
                textBox_FPKDelay.Text.Length > 0 && textBox_FPKDelay.Text[0] == '-' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }
            // From here on '-' is treated like any other non-numeric key and discarded, so the
            // early return above is the only way a minus gets in.
            if ((Char.IsNumber(e.KeyChar) || (e.KeyChar == '.') || e.KeyChar == (char)Keys.Back) || e.KeyChar == '.')
            {
                e.Handled = false;

                int pointNum = 0;    //.点的数量
                int decimalNum = 0;    //小数点位数
                int pointIndex = -1;
                bool bPointFound = false;
                for (int i = 0; i < textBox_FPKDelay.Text.Length; i++)
                {
                    if (textBox_FPKDelay.Text[i] == '.')
                    {
                        pointNum++;
                        bPointFound = true;
                        pointIndex = i;
                    }
                    if (bPointFound == true)
                    {
                        if (Char.IsNumber(textBox_FPKDelay.Text[i]) && (e.KeyChar != (char)Keys.Back) && e.KeyChar != '.')
                        {
                            decimalNum++;
                        };
                    }
                    if (pointNum >= 1)//只允许有一个点
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_FPKDelay.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (bPointFound == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            // The minus counts as a character here: for "-123" with the caret at
                            // 2, two characters follow, so '.' is allowed and gives "-1.23".
                            if (textBox_FPKDelay.Text.Length - textBox_FPKDelay.SelectionStart - textBox_FPKDelay.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalNum == 4)
                    {
                        if (textBox_FPKDelay.SelectionStart > textBox_FPKDelay.Text.IndexOf('.') && textBox_FPKDelay.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        private void textBox_FPKLength_TextChanged(object sender, EventArgs e)
        {
            // Same incomplete-text checks as the other decimal boxes.
            if (textBox_FPKLength.Text.Length == 0 || textBox_FPKLength.Text[textBox_FPKLength.Text.Length - 1].Equals('.') || textBox_FPKLength.Text[0].Equals('.'))
                errorProvider1.SetError(textBox_FPKLength, "Input not valid...");
            else
            {
                float inputValue = (float)Convert.ToDouble(textBox_FPKLength.Text);
                // Accepts 0 to 200 inclusive with up to four decimals: 200 is stored, 200.5 shows
                // the error and FPKLengthValue keeps its old value.
                if (inputValue < 0 || inputValue > 200)
                {
                    errorProvider1.SetError(textBox_FPKLength, "value should be greater than or equal to 0 and less than or equals to 200...");
                }
                else
                {
                    errorProvider1.SetError(textBox_FPKLength, null);
                    m_CurrectLaser.FPKLengthValue = (float)Convert.ToDouble(textBox_FPKLength.Text);
                }
            }
        }

        /// <summary>
        /// Same decimal filter and 8-character cap as the FPS current box, applied to
        /// textBox_FPKLength.
        /// </summary>
        private void textBox_FPKLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            int txtlength = 0;
            txtlength = textBox_FPKLength.Text.Length;
            if (txtlength > 7)
            {
                if (!(e.KeyChar == (char)Keys.Back))
                {
                    e.Handled = true;
                    return;
                }
            }
            if ((Char.IsNumber(e.KeyChar) || (e.KeyChar == '.') || e.KeyChar == (char)Keys.Back) || e.KeyChar == '.')
            {
                e.Handled = false;

                int pointNum = 0;    //.点的数量
                int decimalNum = 0;    //小数点位数
                int pointIndex = -1;
                bool bPointFound = false;
                for (int i = 0; i < textBox_FPKLength.Text.Length; i++)
                {
                    if (textBox_FPKLength.Text[i] == '.')
                    {
                        pointNum++;
                        bPointFound = true;
                        pointIndex = i;
                    }
                    if (bPointFound == true)
                    {
                        if (Char.IsNumber(textBox_FPKLength.Text[i]) && (e.KeyChar != (char)Keys.Back) && e.KeyChar != '.')
                        {
                            decimalNum++;
                        }
                    }
                    if (pointNum >= 1)//只允许有一个点
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_FPKLength.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (bPointFound == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_FPKLength.Text.Length - textBox_FPKLength.SelectionStart - textBox_FPKLength.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalNum == 4)
                    {
                        if (textBox_FPKLength.SelectionStart > textBox_FPKLength.Text.IndexOf('.') && textBox_FPKLength.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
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
        /// 功率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_power_TextChanged(object sender, EventArgs e)
        {
            // Same incomplete-text checks as the other decimal boxes.
            if (textBox_power.Text.Length == 0 || textBox_power.Text[textBox_power.Text.Length - 1].Equals('.') || textBox_power.Text[0].Equals('.'))
                errorProvider1.SetError(textBox_power, "Input not valid...");
            else
            {
                float inputValue = 0f;
                inputValue = (float)Convert.ToDouble(textBox_power.Text);
                // The accepted range depends on the power unit in the current laser's parameters:
                // "%" means 0 to 100 inclusive; any other unit uses the laser's work-current
                // limits, as the FPS current box does.
                if (m_CurrectLaser.m_laserParameter.m_power._uint == "%")
                {
                    if (inputValue < 0 || inputValue > 100)
                    {
                        errorProvider1.SetError(textBox_power, "value should be greater than or equal to 0 and less than or equals to 100...");
                    }
                    else
                    {
                        errorProvider1.SetError(textBox_power, null);
                        m_CurrectLaser.powerValue = (float)Convert.ToDouble(textBox_power.Text);
                    }
                }
                else
                {
                    if (inputValue < m_CurrectLaser.m_fMinWorkCurrent || inputValue > m_CurrectLaser.m_fMaxWorkCurrent)
                    {
                        // These limits are printed with the default ToString, so fractional limits
                        // keep their decimals, unlike the F0 formatting in the FPS current
                        // message.
                        errorProvider1.SetError(textBox_power, "value should be greater than or equal to" + m_CurrectLaser.m_fMinWorkCurrent.ToString()
                        + "and less than or equals to" + m_CurrectLaser.m_fMaxWorkCurrent.ToString() + "...");
                    }
                    else
                    {
                        errorProvider1.SetError(textBox_power, null);
                        // Both branches write the same powerValue field; only the range they check
                        // differs.
                        m_CurrectLaser.powerValue = (float)Convert.ToDouble(textBox_power.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Same decimal filter and 8-character cap as the other laser boxes, applied to
        /// textBox_power.
        /// </summary>
        private void textBox_power_KeyPress(object sender, KeyPressEventArgs e)
        {
            int txtlength = 0;
            txtlength = textBox_power.Text.Length;
            if (txtlength > 7)
            {
                if (!(e.KeyChar == (char)Keys.Back))
                {
                    e.Handled = true;
                    return;
                }
            }
            if ((Char.IsNumber(e.KeyChar) || (e.KeyChar == '.') || e.KeyChar == (char)Keys.Back) || e.KeyChar == '.')
            {
                e.Handled = false;

                int pointNum = 0;    //.点的数量
                int decimalNum = 0;    //小数点位数
                int pointIndex = -1;
                bool bPointFound = false;
                for (int i = 0; i < textBox_power.Text.Length; i++)
                {
                    if (textBox_power.Text[i] == '.')
                    {
                        pointNum++;
                        bPointFound = true;
                        pointIndex = i;
                    }
                    if (bPointFound == true)
                    {
                        if (Char.IsNumber(textBox_power.Text[i]) && (e.KeyChar != (char)Keys.Back) && e.KeyChar != '.')
                        {
                            decimalNum++;
                        }
                    }
                    if (pointNum >= 1)//只允许有一个点
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_power.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (bPointFound == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_power.Text.Length - textBox_power.SelectionStart - textBox_power.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalNum == 4)
                    {
                        if (textBox_power.SelectionStart > textBox_power.Text.IndexOf('.') && textBox_power.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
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
        /// 脉宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_pulseWidth_TextChanged(object sender, EventArgs e)
        {
            // After the usual incomplete-text checks, the limit is chosen in three ways: from the
            // pulse period when its unit is "us", a fixed range for the laser named "MP Laser",
            // and a limit derived from the period value for every other laser.
            if (textBox_pulseWidth.Text.Length == 0 || textBox_pulseWidth.Text[textBox_pulseWidth.Text.Length - 1].Equals('.') || textBox_pulseWidth.Text[0].Equals('.'))
                errorProvider1.SetError(textBox_pulseWidth, "Input not valid...");
            else
            {
                float inputValue = (float)Convert.ToDouble(textBox_pulseWidth.Text);
                if (m_CurrectLaser.pulsePeriodUint == "us")
                {
                    // Both ends are exclusive here: with pulsePeriodValue 100, 0 and 100 are
                    // rejected and 0.5 through 99.9999 are accepted.
                    if (inputValue <= 0 || inputValue >= m_CurrectLaser.pulsePeriodValue)
                    {
                        errorProvider1.SetError(textBox_pulseWidth, "value should be greater than or equal to 0"
                        + "and less than or equals to " + m_CurrectLaser.pulsePeriodValue.ToString("F0") + "...");
                    }
                    else
                    {
                        errorProvider1.SetError(textBox_pulseWidth, null);
                        m_CurrectLaser.pulseWidthValue = (float)Convert.ToDouble(textBox_pulseWidth.Text);
                    }
                }
                else
                {
                    // For this laser the period plays no part; 0 to 127000 inclusive is accepted.
                    if (m_CurrectLaser.laserName == "MP Laser")
                    {
                        if (inputValue < 0 || inputValue > 127000)
                        {
                            errorProvider1.SetError(textBox_pulseWidth, "value should be greater than or equal to 0 and less than or equals to 127000...");
                        }
                        else
                        {
                            errorProvider1.SetError(textBox_pulseWidth, null);
                            m_CurrectLaser.pulseWidthValue = (float)Convert.ToDouble(textBox_pulseWidth.Text);
                        }
                    }
                    else
                    {
                        // fu reduces to 1000 divided by pulsePeriodValue: with pulsePeriodValue 20
                        // the limit is 50, so 50 passes and 50.1 does not. A pulsePeriodValue of 0
                        // makes fu positive infinity under float division, which lets any positive
                        // width through.
                        float fu = 1.0f / m_CurrectLaser.pulsePeriodValue / 1000 * 1000000;//ns~kHz
                        if (inputValue <= 0 || inputValue > fu)
                        {
                            errorProvider1.SetError(textBox_pulseWidth, "value should be greater than or equal to 0" + "and less than or equals to"
                            + fu.ToString("F0") + "...");
                        }
                        else
                        {
                            // Also clears the error on textBox_pulsePeriod, so an error shown
                            // there disappears once the width fits this limit; string.Empty clears
                            // an ErrorProvider message just as null does.
                            errorProvider1.SetError(textBox_pulseWidth, string.Empty);
                            errorProvider1.SetError(textBox_pulsePeriod, string.Empty);
                            m_CurrectLaser.pulseWidthValue = (float)Convert.ToDouble(textBox_pulseWidth.Text);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same decimal filter and 8-character cap as the other laser boxes, applied to
        /// textBox_pulseWidth.
        /// </summary>
        private void textBox_pulseWidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            int txtlength = 0;
            txtlength = textBox_pulseWidth.Text.Length;
            if (txtlength > 7)
            {
                if (!(e.KeyChar == (char)Keys.Back))
                {
                    e.Handled = true;
                    return;
                }
            }
            if ((Char.IsNumber(e.KeyChar) || (e.KeyChar == '.') || e.KeyChar == (char)Keys.Back) || e.KeyChar == '.')
            {
                e.Handled = false;

                int pointNum = 0;    //.点的数量
                int decimalNum = 0;    //小数点位数
                int pointIndex = -1;
                bool bPointFound = false;
                for (int i = 0; i < textBox_pulseWidth.Text.Length; i++)
                {
                    if (textBox_pulseWidth.Text[i] == '.')
                    {
                        pointNum++;
                        bPointFound = true;
                        pointIndex = i;
                    }
                    if (bPointFound == true)
                    {
                        if (Char.IsNumber(textBox_pulseWidth.Text[i]) && (e.KeyChar != (char)Keys.Back) && e.KeyChar != '.')
                        {
                            decimalNum++;
                        }
                    }
                    if (pointNum >= 1)//只允许有一个点
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_pulseWidth.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }
                    if (bPointFound == false)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_pulseWidth.Text.Length - textBox_pulseWidth.SelectionStart - textBox_pulseWidth.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (decimalNum == 4)
                    {
                        if (textBox_pulseWidth.SelectionStart > textBox_pulseWidth.Text.IndexOf('.') && textBox_pulseWidth.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        // MP的单脉冲FSine波形参数；
        private void comboBoxEx_pulseWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reads comboBoxEx_pulseWidth_MP, not a control named after this handler; int.Parse
            // throws if its text is empty or not a whole number, and nEmitTime then keeps its
            // previous value.
            m_CurrectLaser.nEmitTime = int.Parse(comboBoxEx_pulseWidth_MP.Text);
        }
    }
}
