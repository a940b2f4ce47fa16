/*
 * Checks and stores the laser and group-tab settings typed into the preferences form. Each input
 * box has a KeyPress handler that filters keys before they reach the box, and a TextChanged
 * handler that checks the whole text, sets or clears an error icon on errorProvider1, and writes
 * an accepted value into the matching member of m_CurrectLaser. A rejected or incomplete entry
 * only shows the error icon, so the last accepted value stays stored. Decimal boxes share one
 * filter: eight characters at most, a single dot, and at most four digits typed after it. The
 * delay and jump-speed boxes also allow one leading minus sign, while the axis-speed and time
 * boxes take digits only and store integers. The two pulse-period boxes check against
 * m_CurrectLaser's frequency limits, either directly or converted to period limits, depending on
 * its unit string.
 */
using System;
using System.Windows.Forms;

using EvdeVio.Object;
using GlobalManager;
using DevComponents.DotNetBar;


namespace EvdeVio.Object.Dialog
{
    public partial class PreferencesForm : DevComponents.DotNetBar.Office2007Form
    {
        #region Laser parameter events

        /// <summary>
        /// System vector text changed events
        /// </summary>
        private void textBox_pulsePeriod_TextChanged(object sender, EventArgs e)
        {
            //Verify that there is no point in the end or at the beginning
            if (textBox_pulsePeriod.Text.Length != 0 && !textBox_pulsePeriod.Text[textBox_pulsePeriod.Text.Length - 1].Equals('.') && !textBox_pulsePeriod.Text[0].Equals('.'))
            {
                // maxPeriod and minPeriod are only assigned in the "us" branch; the other branch
                // compares the input against the frequency limits directly.
                float maxPeriod,minPeriod;
                float inputValue = (float)Convert.ToDouble(textBox_pulsePeriod.Text);
                // The unit string picks the check. For any unit other than "us", the number is
                // compared to m_fMinFrequency..m_fMaxFrequency. For "us", those limits are first
                // turned into period limits.
                if (m_CurrectLaser.pulsePeriodUint != "us")
                {
                    // Both ends are inclusive. With limits 20 and 200, the values 20 and 200 pass,
                    // while 19.9 or 200.5 set the error.
                    if (inputValue < m_CurrectLaser.m_fMinFrequency || inputValue>m_CurrectLaser.m_fMaxFrequency)
                    {
                        // F0 rounds the limits shown in the message to whole numbers, so a limit
                        // of 20.6 is shown as 21 even though the check uses 20.6.
                        errorProvider1.SetError(textBox_pulsePeriod, "value should be greater than or equal to" + m_CurrectLaser.m_fMinFrequency.ToString("F0") + "and less than or equals to" + m_CurrectLaser.m_fMaxFrequency.ToString("F0") + "...");
                    }
                    else
                    {
                        // Passing null removes any icon left by an earlier bad entry. The stored
                        // value changes only on this path, so out-of-range text never reaches
                        // m_CurrectLaser.
                        errorProvider1.SetError(textBox_pulsePeriod, null);
                        m_CurrectLaser.pulsePeriodValue = (float)Convert.ToDouble(textBox_pulsePeriod.Text);
                    }
                }
                else
                {
                    // The period bounds come from the frequency limits as 1/f/1000*1000000, which
                    // equals 1000/f. With a minimum frequency of 20 and a maximum of 200 this
                    // gives 50 and 5. The lowest frequency yields the longest period, so
                    // maxPeriod ends up as the upper bound. A zero frequency gives float
                    // infinity here rather than an exception.
                    maxPeriod = 1 / m_CurrectLaser.m_fMinFrequency / 1000 * 1000000;
                    minPeriod = 1 / m_CurrectLaser.m_fMaxFrequency /1000 * 1000000;

                    // Because of that inversion the accepted range is minPeriod to
                    // maxPeriod inclusive. In the example above that is 5 to 50.
                    if (inputValue < minPeriod || inputValue>maxPeriod)
                    {
                        // The message shows rounded bounds here as well. Limits of 20 and 300 give
                        // a period range of about 3.33 to 50, which is shown as 3 and 50.
                        errorProvider1.SetError(textBox_pulsePeriod, "value should be greater than or equal to" + minPeriod.ToString("F0") + "and less than or equals to" + maxPeriod.ToString("F0") + "...");
                    }
                    else
                    {
                        errorProvider1.SetError(textBox_pulsePeriod, null);
                        // Stored in the same pulsePeriodValue field as the frequency branch, so
                        // what the number means depends on the unit string at the time it is read.
                        m_CurrectLaser.pulsePeriodValue = (float)Convert.ToDouble(textBox_pulsePeriod.Text);
                    }
                }
            }
            else
            {
                errorProvider1.SetError(textBox_pulsePeriod, "Input not valid...");
            }
        }

        /// <summary> 
        /// Verify that the last input is valid
        /// </summary>
        private void textBox_pulsePeriod_KeyPress(object sender, KeyPressEventArgs e)
        {

            // The length is read before the key takes effect. Once the box holds eight characters,
            // every key except Backspace is refused, so "1234.567" accepts no more typing.
            int maxlenght = 0;
            maxlenght = textBox_pulsePeriod.Text.Length;
            if (maxlenght > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    // Setting Handled keeps the character out of the box, and returning skips the
                    // character and dot checks below.
                    e.Handled = true;
                    return;
                }
            }
            // Digits, the dot and Backspace go on to the checks below. Any other key, including a
            // minus sign, reaches the else branch and is refused.
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar=='.')
            {
                // Handled starts false, so the key is accepted unless a rule in the loop sets it
                // to true. No later rule resets it to false.
                e.Handled = false;
                // TelNumEspace counts dots, isHaveEspace turns true at the first dot, and
                // NumberCount counts digits from that dot onward. NumEspace holds the index of the
                // last dot seen.
                int TelNumEspace = 0;
                int NumberCount = 0;
                int NumEspace = -1;
                bool isHaveEspace = false;
                // The loop walks the text as it is before the key is applied, and checks each rule
                // at every index.
                for (int i = 0; i < textBox_pulsePeriod.Text.Length; i++)
                {
                    if (textBox_pulsePeriod.Text[i] == '.')
                    {
                        TelNumEspace++;
                        isHaveEspace = true;
                        NumEspace = i;
                    }
                    if (isHaveEspace)
                    {
                        // Digits after the dot are counted only when the key itself is a digit, so
                        // Backspace or a dot never triggers the four-digit rule.
                        if (char.IsNumber(textBox_pulsePeriod.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            NumberCount++;
                        }
                    }

                    // With a dot already present, another dot is refused unless the selection
                    // being replaced contains the dot. Selecting ".5" in "12.5" and typing "." is
                    // therefore allowed.
                    if (TelNumEspace >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_pulsePeriod.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }

                    // This runs while no dot has been seen yet. SelectionStart plus the selection
                    // length marks the end of the typed span, so the subtraction counts the
                    // characters that would follow a new dot. In "12345" with the caret after
                    // "123", two follow and the dot is allowed. With the caret after "12", three
                    // follow and it is refused.
                    if (!isHaveEspace)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_pulsePeriod.Text.Length - textBox_pulsePeriod.SelectionStart - textBox_pulsePeriod.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }

                    // Once four digits follow the dot, a digit typed after the dot with nothing
                    // selected is refused. In "1.2345" a digit at the end is blocked, while one
                    // typed in front of the dot, giving "91.2345", is allowed.
                    if (NumberCount == 4)
                    {
                        if (textBox_pulsePeriod.SelectionStart > textBox_pulsePeriod.Text.IndexOf('.') && textBox_pulsePeriod.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }

            }
            else
            {
                // A refused key never changes the text, so TextChanged does not fire for it.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Laser shutdown delay parameter change Events
        /// </summary>
        private void textBox_laserOffDelay_TextChanged(object sender, EventArgs e)
        {
            //Verify that there is no point in the end or at the beginning
            if (textBox_laserOffDelay.Text.Length == 0 || textBox_laserOffDelay.Text[textBox_laserOffDelay.Text.Length - 1].Equals('.') || textBox_laserOffDelay.Text[0].Equals('.'))
            {
                // This is the same empty and dot-at-either-end test as the pulse period box,
                // written as the positive condition. It also covers the empty text left after
                // deleting everything.
                errorProvider1.SetError(textBox_laserOffDelay, "Input not valid...");
            }
            else if(textBox_laserOffDelay.Text[0].Equals('-')&&textBox_laserOffDelay.Text.Length==1)
            {
                // A lone minus sign is incomplete and is caught before parsing. Text such as "-5"
                // goes on to the range check.
                errorProvider1.SetError(textBox_laserOffDelay, "Input not valid...");
            }
            else
            {
                // The accepted range is symmetric, from -127000 to 127000 inclusive, so a negative
                // delay such as -300 is stored. Text like "-.5" is not caught by the dot test
                // because it starts with '-', and it parses as -0.5.
                float inputValue = (float)Convert.ToDouble(textBox_laserOffDelay.Text);
                if (inputValue < -127 * 1000 || inputValue > 127 * 1000)
                {
                    errorProvider1.SetError(textBox_laserOffDelay, "value should be greater than or equal to 0 and less than or equals to 127000...");
                }
                else
                {
                    // Only a value that passes the range check reaches laserOffDelayValue. An
                    // out-of-range entry keeps the previous delay.
                    errorProvider1.SetError(textBox_laserOffDelay, null);
                    m_CurrectLaser.laserOffDelayValue = (float)Convert.ToDouble(textBox_laserOffDelay.Text);
                }
            }
        }

        /// <summary>
        /// Laser shutdown delay input box keypress events
        /// </summary>
        private void textBox_laserOffDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // This is the same eight-character cap, and a minus sign counts toward it, so
            // "-1234.56" is already full.
            int maxlenght = 0;
            maxlenght = textBox_laserOffDelay.Text.Length;
            if (maxlenght > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            // A minus sign is allowed only where it would become the first character. That means
            // the box is empty or fully selected, or the caret is at the start and the text does
            // not already begin with '-'. The first test short-circuits, so an empty box is never
            // indexed through Text[0].
            if (textBox_laserOffDelay.Text.Length - textBox_laserOffDelay.SelectedText.Length == 0 || (textBox_laserOffDelay.SelectionStart == 0 && textBox_laserOffDelay.Text[0] != '-'))
            {
                if (e.KeyChar == '-')
                { 
                    
                    // Returning leaves Handled at its default of false, so the minus sign is
                    // inserted. Anywhere else, a '-' falls through to the character test below and
                    // is refused.
                    return;
                }
            }
            // With the caret just in front of an existing minus sign and nothing selected, every
            // key but Backspace is refused. Nothing, not even a second minus, can be typed ahead
            // of it.
            if (textBox_laserOffDelay.SelectionStart == 0 && textBox_laserOffDelay.SelectedText.Length == 0 &&
                textBox_laserOffDelay.Text.Length > 0 && textBox_laserOffDelay.Text[0] == '-' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }
            // From here the filter works like the pulse period box. The minus sign is neither a
            // dot nor a digit, so it never changes the counts in the loop.
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar=='.')
            {
                e.Handled = false;
                int TelNumEspace = 0;
                int NumberCount = 0;
                int NumEspace = -1;
                bool isHaveEspace = false;
                for (int i = 0; i < textBox_laserOffDelay.Text.Length; i++)
                {
                    if (textBox_laserOffDelay.Text[i] == '.')
                    {
                        TelNumEspace++;
                        isHaveEspace = true;
                        NumEspace = i;
                    }
                    if (isHaveEspace)
                    {
                        if (char.IsNumber(textBox_laserOffDelay.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            NumberCount++;
                        }
                    }

                    if (TelNumEspace >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_laserOffDelay.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }

                    if (!isHaveEspace)
                    {
                        if (e.KeyChar == '.')
                        {
                            // The count covers only characters after the insertion point. For
                            // "-12" with the caret at the end, nothing follows, so a dot is
                            // allowed and gives "-12.".
                            if (textBox_laserOffDelay.Text.Length - textBox_laserOffDelay.SelectionStart - textBox_laserOffDelay.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }

                    // In "-3.1415" the caret at the end blocks a fifth decimal digit. The minus
                    // sign is not counted because it comes before the dot.
                    if (NumberCount == 4)
                    {
                        if (textBox_laserOffDelay.SelectionStart > textBox_laserOffDelay.Text.IndexOf('.') && textBox_laserOffDelay.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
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
        /// Laser open delay parameter change event
        /// </summary>
        private void textBox_laserOnDelay_TextChanged(object sender, EventArgs e)
        {
            //Verify that there is no point in the end or at the beginning
            if (textBox_laserOnDelay.Text.Length == 0 || textBox_laserOnDelay.Text[textBox_laserOnDelay.Text.Length - 1].Equals('.') || textBox_laserOnDelay.Text[0].Equals('.'))
            {
                // This mirrors the off-delay check, with the result going to laserOnDelayValue
                // instead.
                errorProvider1.SetError(textBox_laserOnDelay, "Input not valid...");
            }
            else if (textBox_laserOnDelay.Text[0].Equals('-') && textBox_laserOnDelay.Text.Length == 1)
            {
                // A lone "-" is left unparsed, so typing a minus first shows the error until a
                // digit follows.
                errorProvider1.SetError(textBox_laserOnDelay, "Input not valid...");
            }
            else
            {
                // The range is again from -127000 to 127000. For example, "-127000" is accepted
                // and "127001" is flagged.
                float inputValue = (float)Convert.ToDouble(textBox_laserOnDelay.Text);
                if (inputValue <  -127 * 1000 || inputValue > 127 * 1000)
                {
                    errorProvider1.SetError(textBox_laserOnDelay, "value should be greater than or equal to 0 and less than or equals to 127000...");
                }
                else
                {
                    errorProvider1.SetError(textBox_laserOnDelay, null);
                    // Only this branch changes laserOnDelayValue. The on-delay and off-delay boxes
                    // update separate fields.
                    m_CurrectLaser.laserOnDelayValue = (float)Convert.ToDouble(textBox_laserOnDelay.Text);
                }
            }
        }

        /// <summary>
        ///Laser turn on the delay input box keypress events
        /// </summary>
        private void textBox_laserOnDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typing stops at eight characters, with Backspace still allowed so the user can
            // shorten the text.
            int maxlenght = 0;
            maxlenght = textBox_laserOnDelay.Text.Length;
            bool isReal = true;
            if (maxlenght > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            // When the box is fully selected, the text length minus the selection length is zero,
            // so typing '-' replaces everything with a minus sign.
            if (textBox_laserOnDelay.Text.Length - textBox_laserOnDelay.SelectedText.Length == 0 || (textBox_laserOnDelay.SelectionStart == 0 && textBox_laserOnDelay.Text[0] != '-'))
            {
                if (e.KeyChar == '-')
                {
                    
                    return;
                }
            }
            // This keeps digits and dots from landing in front of an existing minus sign, which
            // would turn "-5" into text such as "3-5".
            if (textBox_laserOnDelay.SelectionStart == 0 && textBox_laserOnDelay.SelectedText.Length == 0 &&
                textBox_laserOnDelay.Text.Length > 0 && textBox_laserOnDelay.Text[0] == '-' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }
            // Keys other than digits, the dot and Backspace are refused in the else branch. A '-'
            // only gets this far when the minus rules above did not accept it.
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar=='.')
            {
                e.Handled = false;
                int TelNumEspace = 0;
                int NumberCount = 0;
                int NumEspace = -1;
                bool isHaveEspace = false;
                for (int i = 0; i < textBox_laserOnDelay.Text.Length; i++)
                {
                    if (textBox_laserOnDelay.Text[i] == '.')
                    {
                        TelNumEspace++;
                        isHaveEspace = true;
                        NumEspace = i;
                    }
                    if (isHaveEspace)
                    {
                        if (char.IsNumber(textBox_laserOnDelay.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            NumberCount++;
                        }
                    }

                    if (TelNumEspace >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_laserOnDelay.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }

                    if (!isHaveEspace)
                    {
                        if (e.KeyChar == '.')
                        {
                            // A dot is allowed only if at most two characters would follow it.
                            // With "-1234" and the caret after "-12", two follow, giving "-12.34".
                            if (textBox_laserOnDelay.Text.Length - textBox_laserOnDelay.SelectionStart - textBox_laserOnDelay.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }

                    if (NumberCount == 4)
                    {
                        // After four digits follow the dot, further digits there need a selection
                        // to replace. Selecting one digit in "0.1234" and typing another is
                        // allowed.
                        if (textBox_laserOnDelay.SelectionStart > textBox_laserOnDelay.Text.IndexOf('.') && textBox_laserOnDelay.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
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
        /// Changes in the parameters of laser positioning speed input box VALUE
        /// </summary>
        private void textBox_JumpSpeed_TextChanged(object sender, EventArgs e)
        {
            //Verify that there is no point in the end or at the beginning
            if (textBox_JumpSpeed.Text.Length == 0 || textBox_JumpSpeed.Text[textBox_JumpSpeed.Text.Length - 1].Equals('.') || textBox_JumpSpeed.Text[0].Equals('.'))
            {
                // An empty box or a dot at either end is reported without parsing, and JumpSpeed
                // keeps its previous value.
                errorProvider1.SetError(textBox_JumpSpeed, "Input not valid...");
            }
            else if (textBox_JumpSpeed.Text[0].Equals('-') && textBox_JumpSpeed.Text.Length == 1)
            {
                // A minus sign typed on its own is flagged until a digit follows it.
                errorProvider1.SetError(textBox_JumpSpeed, "Input not valid...");
            }
            else
            {
                // The jump speed uses the same symmetric range as the delays, from -127000 to
                // 127000 inclusive, and accepts fractional values such as 250.5.
                float inputValue = (float)Convert.ToDouble(textBox_JumpSpeed.Text);
                if (inputValue < -127 * 1000 || inputValue > 127 * 1000)
                {
                    errorProvider1.SetError(textBox_JumpSpeed, "value should be greater than or equal to 0 and less than or equals to 127000...");
                }
                else
                {
                    errorProvider1.SetError(textBox_JumpSpeed, null);
                    // The accepted text is parsed again and stored as a float in JumpSpeed.
                    m_CurrectLaser.JumpSpeed = (float)Convert.ToDouble(textBox_JumpSpeed.Text);
                }
            }
        }

        /// <summary>
        /// Changes in the parameters of laser positioning speed input box keypress event
        /// </summary>
        private void textBox_JumpSpeed_KeyPress(object sender, KeyPressEventArgs e)
        {

            // This applies the same eight-character cap as the delay boxes.
            int maxlenght = 0;
            maxlenght = textBox_JumpSpeed.Text.Length;
            bool isReal = true;
            if (maxlenght > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            // The minus sign is allowed only as the first character, under the same conditions as
            // the delay boxes.
            if (textBox_JumpSpeed.Text.Length - textBox_JumpSpeed.SelectedText.Length == 0 || (textBox_JumpSpeed.SelectionStart == 0 && textBox_JumpSpeed.Text[0] != '-'))
            {
                if (e.KeyChar == '-')
                {
                   
                    return;
                }
            }
            // Any key but Backspace is refused when the caret sits in front of a leading minus
            // with nothing selected.
            if (textBox_JumpSpeed.SelectionStart == 0 && textBox_JumpSpeed.SelectedText.Length == 0 &&
                textBox_JumpSpeed.Text.Length > 0 && textBox_JumpSpeed.Text[0] == '-' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }
            // The decimal rules below match the other decimal boxes: one dot, at most two
            // characters after a newly inserted dot, and at most four typed decimal digits.
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar=='.')
            {
                e.Handled = false;
                int TelNumEspace = 0;
                int NumberCount = 0;
                int NumEspace = -1;
                bool isHaveEspace = false;
                for (int i = 0; i < textBox_JumpSpeed.Text.Length; i++)
                {
                    if (textBox_JumpSpeed.Text[i] == '.')
                    {
                        TelNumEspace++;
                        isHaveEspace = true;
                        NumEspace = i;
                    }
                    if (isHaveEspace)
                    {
                        if (char.IsNumber(textBox_JumpSpeed.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            NumberCount++;
                        }
                    }

                    if (TelNumEspace >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            // Typing a dot over a selection that contains the existing dot is
                            // allowed, because the old dot disappears along with the selection.
                            if (textBox_JumpSpeed.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }
                    }

                    if (!isHaveEspace)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBox_JumpSpeed.Text.Length - textBox_JumpSpeed.SelectionStart - textBox_JumpSpeed.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }

                    // "12.5000" with the caret at the end refuses another digit, and Backspace is
                    // still allowed.
                    if (NumberCount == 4)
                    {
                        if (textBox_JumpSpeed.SelectionStart > textBox_JumpSpeed.Text.IndexOf('.') && textBox_JumpSpeed.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }

            }
            else
            {
                e.Handled = true;
            }
          
        }

        #endregion

        #region Group tab Parameter settings

            #region Vector parameters

            /// <summary>
            /// Changes in the value of the input box of the vector axis X
            /// </summary>
            private void textBoxAxisXSpeed_TextChanged(object sender, EventArgs e)
            {
                // Only emptiness is checked here, because the KeyPress filter lets only digits and
                // Backspace in, so there is no dot or minus to test.
                if (textBoxAxisXSpeed.Text.Length == 0)
                {
                    errorProvider1.SetError(textBoxAxisXSpeed, "Input not valid...");
                }
                else
                {
                    // The text is parsed as a double only for the range check: "20000" passes and
                    // "20001" sets the error.
                    float inputValue = (float)Convert.ToDouble(textBoxAxisXSpeed.Text);
                    if (inputValue < 0 || inputValue > 20000)
                    {
                        errorProvider1.SetError(textBoxAxisXSpeed, "value should be greater than or equal to 0 and less than or equals to 20000...");
                    }
                    else
                    {
                        errorProvider1.SetError(textBoxAxisXSpeed, null);

                        // A value that reaches this line is a whole number from 0 to 20000, so
                        // int.Parse stores it as an int in AxisXjumpSpeed.
                        m_CurrectLaser.AxisXjumpSpeed =int.Parse(textBoxAxisXSpeed.Text);
                    }
                }
            }

            /// <summary>
            /// Changes in the value of the input box of the vector axis X  events
            /// </summary>
            private void textBoxAxisXSpeed_KeyPress(object sender, KeyPressEventArgs e)
            {
                // The key test comes before the length test, so any other key is refused even in a
                // full box, and Backspace is always allowed.
                int maxlenght = 0;
                if (char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
                {
                    maxlenght = textBoxAxisXSpeed.Text.Length;
                    // This is the same eight-character cap as the decimal boxes. With the 20000
                    // ceiling, any text longer than five digits is already out of range in
                    // TextChanged.
                    if (maxlenght > 7)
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
            /// Changes in Y vector axis input box VALUE
            /// </summary>
            private void textBoxAxisYSpeed_TextChanged(object sender, EventArgs e)
            {
                if (textBoxAxisYSpeed.Text.Length == 0)
                {
                    errorProvider1.SetError(textBoxAxisYSpeed, "Input not valid...");
                }
                else
                {
                    // This is the same 0 to 20000 range as the X axis, with the result going to
                    // AxisYjumpSpeed.
                    float inputValue = (float)Convert.ToDouble(textBoxAxisYSpeed.Text);
                    if (inputValue < 0 || inputValue > 20000)
                    {
                        errorProvider1.SetError(textBoxAxisYSpeed, "value should be greater than or equal to 0 and less than or equals to 20000...");
                    }
                    else
                    {
                        errorProvider1.SetError(textBoxAxisYSpeed, null);

                        m_CurrectLaser.AxisYjumpSpeed = int.Parse(textBoxAxisYSpeed.Text);
                    }
                }
            }

            /// <summary>
            /// Changes in Y vector axis input box keypress event
            /// </summary>
            private void textBoxAxisYSpeed_KeyPress(object sender, KeyPressEventArgs e)
            {
                int maxlenght = 0;
                // Only digits and Backspace pass, so neither a dot nor a minus sign can be typed
                // into this box.
                if (char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
                {
                    maxlenght = textBoxAxisYSpeed.Text.Length;
                    if (maxlenght > 7)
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
            /// Changes in Z vector axis input box VALUE value
            /// </summary>
            private void textBoxAxisZSpeed_TextChanged(object sender, EventArgs e)
            {
                if (textBoxAxisZSpeed.Text.Length == 0)
                {
                    errorProvider1.SetError(textBoxAxisZSpeed, "Input not valid...");
                }
                else
                {
                    // The Z axis uses the same inclusive range of 0 to 20000.
                    float inputValue = (float)Convert.ToDouble(textBoxAxisZSpeed.Text);
                    if (inputValue < 0 || inputValue > 20000)
                    {
                        errorProvider1.SetError(textBoxAxisZSpeed, "value should be greater than or equal to 0 and less than or equals to 20000...");
                    }
                    else
                    {
                        errorProvider1.SetError(textBoxAxisZSpeed, null);

                        // Clearing the error before storing keeps the icon and the stored value in
                        // step for each box.
                        m_CurrectLaser.AxisZjumpSpeed = int.Parse(textBoxAxisZSpeed.Text);
                    }
                }
            }

            /// <summary>
            /// Changes in Z vector axis input box keypress event
            /// </summary>
            private void textBoxAxisZSpeed_KeyPress(object sender, KeyPressEventArgs e)
            {
                int maxlenght = 0;
                if (char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back)
                {
                    maxlenght = textBoxAxisZSpeed.Text.Length;
                    if (maxlenght > 7)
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

            #endregion

            #region Time parameters
            /// <summary>
            /// Change the parameter of the input box -- guide time
            /// </summary>
            private void textBoxLeadTime_TextChanged(object sender, EventArgs e)
            {
                // An emptied box shows the error and leaves LeadTime at its last accepted value.
                if (textBoxLeadTime.Text.Length == 0)
                {
                    errorProvider1.SetError(textBoxLeadTime, "Input not valid...");
                }
                else
                {
                    float inputValue = (float)Convert.ToDouble(textBoxLeadTime.Text);
                    // The lead time accepts 0 to 10000 inclusive. For example, "10000" is stored
                    // and "10001" is flagged.
                    if (inputValue < 0 || inputValue > 10000)
                    {
                        errorProvider1.SetError(textBoxLeadTime, "value should be greater than or equal to 0 and less than or equals to 10000...");
                    }
                    else
                    {
                        errorProvider1.SetError(textBoxLeadTime, null);
                        // The digit-only filter makes the text a whole number, so int.Parse stores
                        // it directly.
                        m_CurrectLaser.LeadTime = int.Parse(textBoxLeadTime.Text);
                    }
                }
            }

            /// <summary>
            /// Change the parameter of the input box - guide time event
            /// </summary>
            private void textBoxLeadTime_KeyPress(object sender, KeyPressEventArgs e)
            {
                int maxlenght = 0;
                // Only digits and Backspace are accepted, which limits the lead time to
                // non-negative whole numbers.
                if ((char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back))
                {
                    maxlenght = textBoxLeadTime.Text.Length;
                    if (maxlenght > 7)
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
            /// Extended time input box change parameter value
            /// </summary>
            private void textBoxExtendTime_TextChanged(object sender, EventArgs e)
            {
                // This is the same emptiness check as the lead time box.
                if (textBoxExtendTime.Text.Length == 0)
                {
                    errorProvider1.SetError(textBoxExtendTime, "Input not valid...");
                }
                else
                {
                    float inputValue = (float)Convert.ToDouble(textBoxExtendTime.Text);
                    // The extension time shares the 0 to 10000 range of the lead time.
                    if (inputValue < 0 || inputValue > 10000)
                    {
                        errorProvider1.SetError(textBoxExtendTime, "value should be greater than or equal to 0 and less than or equals to 10000...");
                    }
                    else
                    {
                        errorProvider1.SetError(textBoxExtendTime, null);
                        // Stored in ExtensionTime as an int, which matches the digits-only filter.
                        m_CurrectLaser.ExtensionTime =int.Parse(textBoxExtendTime.Text);
                    }
                }
            }

            /// <summary>
            /// Extended time input box change parameter event
            /// </summary>
            private void textBoxExtendTime_KeyPress(object sender, KeyPressEventArgs e)
            {
                int maxlenght = 0;
                // The key test comes first and the length cap second, so Backspace always works
                // here.
                if ((char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back))
                {
                    maxlenght = textBoxExtendTime.Text.Length;
                    if (maxlenght > 7)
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
            #endregion

            #region laser parameters
            /// <summary>
            /// LASER -- When the input box parameter value changes
            /// </summary>
            private void textBoxX_ModDelay_TextChanged(object sender, EventArgs e)
            {
                //Verify that there is no point in the end or at the beginning
                if (textBoxX_ModDelay.Text.Length != 0 && !textBoxX_ModDelay.Text[textBoxX_ModDelay.Text.Length - 1].Equals('.') && !textBoxX_ModDelay.Text[0].Equals('.'))
                {
                    // The text is non-empty and has no dot at either end, so it parses. There is
                    // no minus branch, because the KeyPress filter refuses '-'.
                    float inputValue = (float)Convert.ToDouble(textBoxX_ModDelay.Text);
                    // Unlike the on and off delays, the lower bound here is 0, giving an inclusive
                    // range of 0 to 127000.
                    if (inputValue < 0 || inputValue > 127 * 1000)
                    {
                        errorProvider1.SetError(textBoxX_ModDelay, "value should be greater than or equal to 0 and less than or equals to 127000...");
                    }
                    else
                    {
                        errorProvider1.SetError(textBoxX_ModDelay, null);
                        // Only an in-range value replaces ModDelayValue.
                        m_CurrectLaser.ModDelayValue = (float)Convert.ToDouble(textBoxX_ModDelay.Text);
                    }
                }
                else
                {
                    errorProvider1.SetError(textBoxX_ModDelay, "Input not valid...");
                }
            }
            
            /// <summary>
            /// LASER -- When the input box parameter value changes
            /// </summary>
            private void textBoxX_ModDelay_KeyPress(object sender, KeyPressEventArgs e)
            {

                // Typing stops once the box holds eight characters.
                int maxlenght = 0;
                maxlenght = textBoxX_ModDelay.Text.Length;
                if (maxlenght > 7)
                {
                    if (e.KeyChar != (char)Keys.Back)
                    {
                        e.Handled = true;
                        return;
                    }
                }
                // There is no minus-sign handling before this test, so '-' is refused by the else
                // branch and the value stays non-negative.
                if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar=='.')
                {
                    e.Handled = false;
                    int TelNumEspace = 0;
                    int NumberCount = 0;
                    int NumEspace=-1;
                    bool isHaveEspace = false;
                    // The loop applies the shared rules for a single dot, the dot's position and
                    // the four-digit limit to the current text.
                    for (int i = 0; i < textBoxX_ModDelay.Text.Length; i++)
                    {
                        if (textBoxX_ModDelay.Text[i] == '.')
                        {
                            TelNumEspace++;
                            isHaveEspace = true;
                            NumEspace = i;
                        }
                        if (isHaveEspace)
                        {
                            if (char.IsNumber(textBoxX_ModDelay.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                            {
                                NumberCount++;
                            }
                        }

                        if (TelNumEspace >= 1)
                        {
                            if (e.KeyChar == '.')
                            {
                                // Only a selection that includes the existing dot lets a second
                                // dot through, since the old one is replaced.
                                if (textBoxX_ModDelay.SelectedText.IndexOf('.')==-1)
                                    e.Handled = true;
                            }
                        }

                        if (!isHaveEspace)
                        {
                            if (e.KeyChar == '.')
                            {
                                // For "500" with the caret at the start, three characters would
                                // follow, so the dot is refused. With the caret after "5", it is
                                // allowed and gives "5.00".
                                if (textBoxX_ModDelay.Text.Length - textBoxX_ModDelay.SelectionStart - textBoxX_ModDelay.SelectedText.Length >2)
                                    e.Handled = true;
                            }
                        }

                        if (NumberCount == 4)
                        {
                            // In "7.0001" a digit typed at the end is refused, while a digit typed
                            // in front of the dot is still accepted.
                            if (textBoxX_ModDelay.SelectionStart > textBoxX_ModDelay.Text.IndexOf('.') && textBoxX_ModDelay.SelectedText.Length==0 && e.KeyChar !='.' && e.KeyChar != (char)Keys.Back)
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
            /// LASER -- When the input box parameter value changes
            /// </summary>
            private void textBoxX_standbyPulsePeriod_TextChanged(object sender, EventArgs e)
            {
                //Verify that there is no point in the end or at the beginning
                if (textBoxX_standbyPulsePeriod.Text.Length != 0 && !textBoxX_standbyPulsePeriod.Text[textBoxX_standbyPulsePeriod.Text.Length - 1].Equals('.') && !textBoxX_standbyPulsePeriod.Text[0].Equals('.'))
                {
                    // This uses the same structure as the main pulse period check, applied to the
                    // standby box.
                    float maxPeriod, minPeriod;
                    float inputValue = (float)Convert.ToDouble(textBoxX_standbyPulsePeriod.Text);
                    // The standby value reads the same unit string and frequency limits as the
                    // main pulse period, so changing the unit changes the meaning of both boxes.
                    if (m_CurrectLaser.pulsePeriodUint != "us")
                    {
                        // Inclusive frequency check: with limits 20 and 200, the value 200 passes
                        // and 201 sets the error.
                        if (inputValue < m_CurrectLaser.m_fMinFrequency || inputValue > m_CurrectLaser.m_fMaxFrequency)
                        {
                            errorProvider1.SetError(textBoxX_standbyPulsePeriod, "value should be greater than or equal to" + m_CurrectLaser.m_fMinFrequency.ToString("F0") + "and less than or equals to" + m_CurrectLaser.m_fMaxFrequency.ToString("F0") + "...");
                        }
                        else
                        {
                            errorProvider1.SetError(textBoxX_standbyPulsePeriod, null);
                            // Only an accepted value reaches StandbyPulsePeriodValue, which is
                            // separate from pulsePeriodValue.
                            m_CurrectLaser.StandbyPulsePeriodValue = (float)Convert.ToDouble(textBoxX_standbyPulsePeriod.Text);
                        }
                    }
                    else
                    {
                        // This is the same inversion as the main pulse period: the minimum
                        // frequency gives the longest period, so maxPeriod is the upper
                        // bound.
                        maxPeriod = 1 / m_CurrectLaser.m_fMinFrequency / 1000 * 1000000;
                        minPeriod = 1 / m_CurrectLaser.m_fMaxFrequency / 1000 * 1000000;

                        // This is an inclusive period check. Limits of 25 and 100 give a range of
                        // 10 to 40.
                        if (inputValue < minPeriod || inputValue > maxPeriod)
                        {
                            // Unlike the main pulse period message, the bounds use ToString() with
                            // no format, so a bound derived from 300 shows its fractional digits
                            // instead of being rounded.
                            errorProvider1.SetError(textBoxX_standbyPulsePeriod, "value should be greater than or equal to " + minPeriod.ToString() + "and less than or equals to " + maxPeriod.ToString() + "...");
                        }
                        else
                        {
                            errorProvider1.SetError(textBoxX_standbyPulsePeriod, null);
                            // The parsed text is stored as a float, so a period such as 12.5 keeps
                            // its fraction.
                            m_CurrectLaser.StandbyPulsePeriodValue = (float)Convert.ToDouble(textBoxX_standbyPulsePeriod.Text);
                        }
                    }
                }
                else
                {
                    // Empty text or a dot at either end is reported here without parsing, and the
                    // standby value is left unchanged.
                    errorProvider1.SetError(textBoxX_standbyPulsePeriod, "Input not valid...");
                }

            }
            #endregion
        #endregion
    }
}
