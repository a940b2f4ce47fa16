/*
 * Builds the laser-parameter page of the preferences dialog on tabControlPanel6 from a
 * GlobalManager.Laser. Each enabled parameter flag on the laser adds one row: a transparent label
 * at the point returned by Cal_DisPosition, with an input control shifted right by x_offset. Each
 * input control gets the laser's current value and its TextChanged, KeyPress or
 * SelectedIndexChanged handler. After the rows come a set of fixed text boxes and mutually
 * exclusive check-box pairs. The method then resets the layout fields count, x and y. It lowers
 * bUserChange while the paired check boxes are set from the laser's units.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GlobalManager;
using System.Media;
using Newtonsoft.Json.Linq;
using System.Drawing;
using OblaTia;

namespace EvdeVio.Object.Dialog
{
    public partial class PreferencesForm : Office2007Form
    {
        /// <summary>
        /// Adds one label/input row to tabControlPanel6 for each parameter the laser enables, in a
        /// fixed order. Rows are placed by calling Cal_DisPosition once per row, so the order of
        /// the if blocks below sets the on-screen order. It then fills the always-present controls
        /// and syncs the unit and level check boxes. The laser object is read throughout, and it
        /// can also be written: in the pulse period block its period values are converted to kHz.
        /// Layout state is reset at the end, so a later call starts again from count 0 and x, y of
        /// 40.
        /// </summary>
        private void Add_Control_Value(GlobalManager.Laser laser)
        {
            // Holds the current row position; each block overwrites it with a fresh
            // Cal_DisPosition result before use, then moves X right by x_offset for the input
            // control beside the label.
            System.Drawing.Point point = new System.Drawing.Point();
            if (laser.laserOnDelayEnable == true)
            {
                //label
                point = Cal_DisPosition();
                // Every row below follows this pattern: name, text, position and transparent
                // background for the label, then an input box x_offset to the right. The input box
                // is 73 by 21 pixels, centered and square-bordered. Both controls are added to
                // tabControlPanel6.
                this.label_laserOnDelay.Name = @"label_laserOnDelay";
                this.label_laserOnDelay.Text = DialogResource._44;
                this.label_laserOnDelay.Location = point;
                this.label_laserOnDelay.AutoSize = true;
                this.label_laserOnDelay.Visible = true;
                this.label_laserOnDelay.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_laserOnDelay);
                //textBox
                point.X += x_offset;
                this.textBox_laserOnDelay.Name = @"textBox_laserOnDelay";
                // "F1" gives exactly one decimal place, so a stored 2.35 shows as "2.4" (rounded)
                // and 5 shows as "5.0".
                this.textBox_laserOnDelay.Text = laser.laserOnDelayValue.ToString("F1");
                this.textBox_laserOnDelay.Location = point;
                this.textBox_laserOnDelay.Size = new System.Drawing.Size(73, 21);
                this.textBox_laserOnDelay.Visible = true;
                this.textBox_laserOnDelay.TextAlign = HorizontalAlignment.Center;
                this.textBox_laserOnDelay.Border.Class = "TextBoxBorder";
                this.textBox_laserOnDelay.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.tabControlPanel6.Controls.Add(this.textBox_laserOnDelay);
                // The handlers are attached after Text has been written above, so filling in the
                // initial value does not reach them through this subscription.
                this.textBox_laserOnDelay.TextChanged += new System.EventHandler(this.textBox_laserOnDelay_TextChanged);
                this.textBox_laserOnDelay.KeyPress += new KeyPressEventHandler(this.textBox_laserOnDelay_KeyPress);
            }
            // Same layout as the on-delay row; it gets its own Cal_DisPosition position, so it
            // appears below the on-delay row only when both flags are set.
            if (laser.laserOffDelayEnable == true)
            {
                //label
                point = Cal_DisPosition();
                this.label_laserOffDelay.Name = @"label_laserOffDelay";
                this.label_laserOffDelay.Text = DialogResource._45;
                this.label_laserOffDelay.Location = point;
                this.label_laserOffDelay.AutoSize = true;
                this.label_laserOffDelay.Visible = true;
                this.label_laserOffDelay.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_laserOffDelay);
                //textBox
                point.X += x_offset;
                this.textBox_laserOffDelay.Name = @"textBox_laserOffDelay";
                this.textBox_laserOffDelay.Text = laser.laserOffDelayValue.ToString("F1");
                this.textBox_laserOffDelay.Location = point;
                this.textBox_laserOffDelay.Size = new System.Drawing.Size(73, 21);
                this.textBox_laserOffDelay.Visible = true;
                this.textBox_laserOffDelay.TextAlign = HorizontalAlignment.Center;
                this.textBox_laserOffDelay.Border.Class = "TextBoxBorder";
                this.textBox_laserOffDelay.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.tabControlPanel6.Controls.Add(this.textBox_laserOffDelay);
                this.textBox_laserOffDelay.TextChanged += new System.EventHandler(this.textBox_laserOffDelay_TextChanged);
                this.textBox_laserOffDelay.KeyPress += new KeyPressEventHandler(this.textBox_laserOffDelay_KeyPress);
            }
            if (laser.pulsePeriodEnable == true)
            {
                //label
                point = Cal_DisPosition();
                this.label_pulsePeriod.Name = @"label_pulsePeriod";
                // The unit string is compared exactly with "kHz"; any other value, including a
                // differently cased one, selects the period texts. This choice also sets the
                // caption of labelX_StandbyQPeriod, which is a separate control from this row.
                if (laser.pulsePeriodUint == "kHz")
                {
                    this.label_pulsePeriod.Text = DialogResource._46;
                    this.labelX_StandbyQPeriod.Text = DialogResource._56;
                }
                else
                {
                    this.label_pulsePeriod.Text = DialogResource._57;
                    this.labelX_StandbyQPeriod.Text = DialogResource._58;
                }
                this.label_pulsePeriod.Location = point;
                this.label_pulsePeriod.AutoSize = true;
                this.label_pulsePeriod.Visible = true;
                this.label_pulsePeriod.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_pulsePeriod);
                //textBox
                point.X += x_offset;
                this.textBox_pulsePeriod.Name = @"textBox_pulsePeriod";
                // Reads checkBoxX_ShowAsFrequency as it stands on entry, before the end of this
                // method sets it from m_laserParameter.m_pulsePeriod._uint. The unit tested here
                // is laser.pulsePeriodUint, a different field.
                if (this.checkBoxX_ShowAsFrequency.Checked == true)
                {
                    if (laser.pulsePeriodUint != "kHz")
                    {
                        laser.pulsePeriodUint = "kHz";
                        // Converts a period in microseconds to a frequency in kHz and stores it
                        // back on the laser. Example: 20 gives 1 / 20 * 1000000 / 1000 = 50, shown
                        // as "50.0". The unit is switched to "kHz" first, so a later call with the
                        // box still checked skips the conversion.
                        laser.pulsePeriodValue = 1 / laser.pulsePeriodValue * 1000000 / 1000;
                        // The standby period gets the same conversion. Its converted value is what
                        // textBoxX_standbyPulsePeriod shows further down.
                        laser.StandbyPulsePeriodValue = 1 / laser.StandbyPulsePeriodValue * 1000000 / 1000;
                        this.textBox_pulsePeriod.Text = laser.pulsePeriodValue.ToString("F1");
                    }
                    else
                        this.textBox_pulsePeriod.Text = laser.pulsePeriodValue.ToString("F1");
                }
                else
                    this.textBox_pulsePeriod.Text = laser.pulsePeriodValue.ToString("F1");
                this.textBox_pulsePeriod.Location = point;
                this.textBox_pulsePeriod.Size = new System.Drawing.Size(73, 21);
                this.textBox_pulsePeriod.Visible = true;
                this.textBox_pulsePeriod.TextAlign = HorizontalAlignment.Center;
                this.textBox_pulsePeriod.Border.Class = "TextBoxBorder";
                this.textBox_pulsePeriod.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.tabControlPanel6.Controls.Add(this.textBox_pulsePeriod);
                this.textBox_pulsePeriod.TextChanged += new System.EventHandler(this.textBox_pulsePeriod_TextChanged);
                this.textBox_pulsePeriod.KeyPress += new KeyPressEventHandler(this.textBox_pulsePeriod_KeyPress);
            }
            if (laser.powerEnable == true)
            {
                //label
                point = Cal_DisPosition();
                this.label_power.Name = @"label_LaserPower";
                this.label_power.Text = DialogResource._48;
                // Appends the unit to the power caption: "(%)" when the power unit string is
                // exactly "%", otherwise "(A)".
                if (laser.m_laserParameter.m_power._uint == "%")
                {
                    this.label_power.Text += "(%)";
                }
                else
                {
                    this.label_power.Text += "(A)";
                }
                this.label_power.Location = point;
                this.label_power.AutoSize = true;
                this.label_power.Visible = true;
                this.label_power.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_power);
                //textBox
                point.X += x_offset;
                this.textBox_power.Name = @"textBox_power";
                this.textBox_power.Text = laser.powerValue.ToString("F1");
                this.textBox_power.Location = point;
                this.textBox_power.Size = new System.Drawing.Size(73, 21);
                this.textBox_power.Visible = true;
                this.textBox_power.TextAlign = HorizontalAlignment.Center;
                this.textBox_power.Border.Class = "TextBoxBorder";
                this.textBox_power.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.tabControlPanel6.Controls.Add(this.textBox_power);
                this.textBox_power.TextChanged += new System.EventHandler(this.textBox_power_TextChanged);
                this.textBox_power.KeyPress += new KeyPressEventHandler(this.textBox_power_KeyPress);
            }
            // Speeds and delays below use "F0" except JumpSpeed. F0 rounds to a whole number, so
            // 12.6 shows as "13".
            if (laser.MarkSpeedEnable == true)
            {
                //label
                point = Cal_DisPosition();
                this.label_MarkSpeed.Name = @"label_ModDelay";
                this.label_MarkSpeed.Text = DialogResource._49;
                this.label_MarkSpeed.Location = point;
                this.label_MarkSpeed.AutoSize = true;
                this.label_MarkSpeed.Visible = true;
                this.label_MarkSpeed.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_MarkSpeed);
                //textBox
                point.X += x_offset;
                this.textBox_MarkSpeed.Name = @"textBox_MarkSpeed";
                this.textBox_MarkSpeed.Text = laser.MarkSpeed.ToString("F0");
                this.textBox_MarkSpeed.Location = point;
                this.textBox_MarkSpeed.Size = new System.Drawing.Size(73, 21);
                this.textBox_MarkSpeed.Visible = true;
                this.textBox_MarkSpeed.TextAlign = HorizontalAlignment.Center;
                this.textBox_MarkSpeed.Border.Class = "TextBoxBorder";
                this.textBox_MarkSpeed.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.tabControlPanel6.Controls.Add(this.textBox_MarkSpeed);
                this.textBox_MarkSpeed.TextChanged += new System.EventHandler(this.textBox_MarkSpeed_TextChanged);
                this.textBox_MarkSpeed.KeyPress += new KeyPressEventHandler(this.textBox_MarkSpeed_KeyPress);
            }
            if (laser.JumpSpeedEnable == true)
            {
                //label
                point = Cal_DisPosition();
                this.label_JumpSpeed.Name = @"label_JumpSpeed";
                this.label_JumpSpeed.Text = DialogResource._64;
                this.label_JumpSpeed.Location = point;
                this.label_JumpSpeed.AutoSize = true;
                this.label_JumpSpeed.Visible = true;
                this.label_JumpSpeed.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_JumpSpeed);
                //textBox
                point.X += x_offset;
                this.textBox_JumpSpeed.Name = @"textBox_JumpSpeed";
                // JumpSpeed is shown with one decimal, unlike MarkSpeed, which uses F0.
                this.textBox_JumpSpeed.Text = laser.JumpSpeed.ToString("F1");
                this.textBox_JumpSpeed.Location = point;
                this.textBox_JumpSpeed.Size = new System.Drawing.Size(73, 21);
                this.textBox_JumpSpeed.Visible = true;
                this.textBox_JumpSpeed.TextAlign = HorizontalAlignment.Center;
                this.textBox_JumpSpeed.Border.Class = "TextBoxBorder";
                this.textBox_JumpSpeed.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.tabControlPanel6.Controls.Add(this.textBox_JumpSpeed);
                this.textBox_JumpSpeed.TextChanged += new System.EventHandler(this.textBox_JumpSpeed_TextChanged);
                this.textBox_JumpSpeed.KeyPress += new KeyPressEventHandler(this.textBox_JumpSpeed_KeyPress);
            }
            //MarkDelay
            if (laser.MarkDelayEnable == true)
            {
                //label
                point = Cal_DisPosition();
                // Mark delay row. Its value is formatted with F0 like the other delay values that
                // follow.
                this.label_MarkDelay.Name = @"label_MarkDelay";
                this.label_MarkDelay.Text = DialogResource._50;
                this.label_MarkDelay.Location = point;
                this.label_MarkDelay.AutoSize = true;
                this.label_MarkDelay.Visible = true;
                this.label_MarkDelay.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_MarkDelay);
                //textBox
                point.X += x_offset;
                this.textBox_MarkDelay.Name = @"textBox_MarkDelay";
                this.textBox_MarkDelay.Text = laser.MarkDelay.ToString("F0");
                this.textBox_MarkDelay.Location = point;
                this.textBox_MarkDelay.Size = new System.Drawing.Size(73, 21);
                this.textBox_MarkDelay.Visible = true;
                this.textBox_MarkDelay.TextAlign = HorizontalAlignment.Center;
                this.textBox_MarkDelay.Border.Class = "TextBoxBorder";
                this.textBox_MarkDelay.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.tabControlPanel6.Controls.Add(this.textBox_MarkDelay);
                this.textBox_MarkDelay.TextChanged += new System.EventHandler(this.textBoxMarkDelay_TextChanged);
                // Key filtering for this box uses the same KeyPress handler as the PolyDelay box.
                // TextChanged goes to its own MarkDelay handler.
                this.textBox_MarkDelay.KeyPress += new KeyPressEventHandler(this.textBoxPolyDelay_KeyPress);
            }
            //PolyDelay
            if (laser.PolyDelayEnable == true)
            {
                //label
                point = Cal_DisPosition();
                this.label_PolyDelay.Name = @"label_PolyDelay";
                this.label_PolyDelay.Text = DialogResource._51;
                this.label_PolyDelay.Location = point;
                this.label_PolyDelay.AutoSize = true;
                this.label_PolyDelay.Visible = true;
                this.label_PolyDelay.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_PolyDelay);
                //textBox
                point.X += x_offset;
                // The Name string given here is what Controls lookups by key will match, not the
                // field name textBox_PolyDelay.
                this.textBox_PolyDelay.Name = @"textBox_StandbyPulseWidth";
                this.textBox_PolyDelay.Text = laser.PolyDelay.ToString("F0");
                this.textBox_PolyDelay.Location = point;
                this.textBox_PolyDelay.Size = new System.Drawing.Size(73, 21);
                this.textBox_PolyDelay.Visible = true;
                this.textBox_PolyDelay.TextAlign = HorizontalAlignment.Center;
                this.textBox_PolyDelay.Border.Class = "TextBoxBorder";
                this.textBox_PolyDelay.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.tabControlPanel6.Controls.Add(this.textBox_PolyDelay);
                this.textBox_PolyDelay.TextChanged += new System.EventHandler(this.textBoxPolyDelay_TextChanged);
                this.textBox_PolyDelay.KeyPress += new KeyPressEventHandler(this.textBoxPolyDelay_KeyPress);
            }
            if (laser.JumpDelayEnable == true)
            {
                //label
                point = Cal_DisPosition();
                this.label_JumpDelay.Name = @"label_JumpDelay";
                this.label_JumpDelay.Text = DialogResource._52;
                this.label_JumpDelay.Location = point;
                this.label_JumpDelay.AutoSize = true;
                this.label_JumpDelay.Visible = true;
                this.label_JumpDelay.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_JumpDelay);
                //textBox
                point.X += x_offset;
                this.textBox_JumpDelay.Name = @"textBox_JumpDelay";
                this.textBox_JumpDelay.Text = laser.JumpDelay.ToString("F0");
                this.textBox_JumpDelay.Location = point;
                this.textBox_JumpDelay.Size = new System.Drawing.Size(73, 21);
                this.textBox_JumpDelay.Visible = true;
                this.textBox_JumpDelay.TextAlign = HorizontalAlignment.Center;
                this.textBox_JumpDelay.Border.Class = "TextBoxBorder";
                this.textBox_JumpDelay.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.tabControlPanel6.Controls.Add(this.textBox_JumpDelay);
                this.textBox_JumpDelay.TextChanged += new System.EventHandler(this.textBoxJumpDelay_TextChanged);
                this.textBox_JumpDelay.KeyPress += new KeyPressEventHandler(this.textBoxJumpDelay_KeyPress);
            }
            // The markTimeEnable flag controls the row bound to RepeatCount. Both controls carry
            // "MarkTime" names, and the value is shown with F0.
            if (laser.markTimeEnable == true)
            {
                //label
                point = Cal_DisPosition();
                this.label_RepeatCount.Name = @"label_MarkTime";
                this.label_RepeatCount.Text = DialogResource._54;
                this.label_RepeatCount.Location = point;
                this.label_RepeatCount.AutoSize = true;
                this.label_RepeatCount.Visible = true;
                this.label_RepeatCount.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_RepeatCount);
                //textBox
                point.X += x_offset;
                this.textBox_RepeatCount.Name = @"textBox_MarkTime";
                // RepeatCount is written into the text box with F0, so a stored 3 shows as "3".
                this.textBox_RepeatCount.Text = laser.RepeatCount.ToString("F0");
                this.textBox_RepeatCount.Location = point;
                this.textBox_RepeatCount.Size = new System.Drawing.Size(73, 21);
                this.textBox_RepeatCount.Visible = true;
                this.textBox_RepeatCount.TextAlign = HorizontalAlignment.Center;
                this.textBox_RepeatCount.Border.Class = "TextBoxBorder";
                this.textBox_RepeatCount.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.tabControlPanel6.Controls.Add(this.textBox_RepeatCount);
                this.textBox_RepeatCount.TextChanged += new System.EventHandler(this.textBox_RepeatCount_TextChanged);
                this.textBox_RepeatCount.KeyPress += new KeyPressEventHandler(this.textBox_RepeatCount_KeyPress);
            }
            if (laser.pulseWidthEnable == true)
            {
                //label
                point = Cal_DisPosition();
                this.label_pulseWidth.Name = @"label_pulseWidth";
                this.label_pulseWidth.Text = DialogResource._47;
                this.label_pulseWidth.Location = point;
                this.label_pulseWidth.AutoSize = true;
                this.label_pulseWidth.Visible = true;
                this.label_pulseWidth.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_pulseWidth);
                //textBox
                point.X += x_offset;
                this.textBox_pulseWidth.Name = @"textBox_pulseWidth";
                // Uses the value's default ToString with no fixed format. Unlike the other rows,
                // its number of decimals depends on the stored value.
                this.textBox_pulseWidth.Text = laser.pulseWidthValue.ToString();
                this.textBox_pulseWidth.Location = point;
                this.textBox_pulseWidth.Size = new System.Drawing.Size(73, 21);
                this.textBox_pulseWidth.Visible = true;
                this.textBox_pulseWidth.TextAlign = HorizontalAlignment.Center;
                this.textBox_pulseWidth.Border.Class = "TextBoxBorder";
                this.textBox_pulseWidth.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.tabControlPanel6.Controls.Add(this.textBox_pulseWidth);
                this.textBox_pulseWidth.TextChanged += new System.EventHandler(this.textBox_pulseWidth_TextChanged);
                this.textBox_pulseWidth.KeyPress += new KeyPressEventHandler(this.textBox_pulseWidth_KeyPress);
            }
            // In MP mode the row uses a combo box instead of a text box. With DropDownList style,
            // the user can only pick one of the listed items.
            if (laser.bMP_ModeEnable == true)
            {
                //label
                point = Cal_DisPosition();
                this.label_pulseWidth2_MP.Name = @"label_EmitTime";
                this.label_pulseWidth2_MP.Text = DialogResource._91;
                this.label_pulseWidth2_MP.Location = point;
                this.label_pulseWidth2_MP.AutoSize = true;
                this.label_pulseWidth2_MP.Visible = true;
                this.label_pulseWidth2_MP.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_pulseWidth2_MP);
                //ComboBox
                point.X += x_offset;
                this.comboBoxEx_pulseWidth_MP.Name = @"comboBoxEx_pulseWidth";
                // The items are filled for this laser name before Text is assigned. With
                // DropDownList style, the assigned text can then select a matching item. If no
                // item matches, nothing is selected.
                this.AddComboxItemPulse(laser.laserName);
                this.comboBoxEx_pulseWidth_MP.Text = laser.nEmitTime.ToString("F0");
                this.comboBoxEx_pulseWidth_MP.Location = point;
                this.comboBoxEx_pulseWidth_MP.Visible = true;
                this.comboBoxEx_pulseWidth_MP.DropDownStyle = ComboBoxStyle.DropDownList;
                this.comboBoxEx_pulseWidth_MP.DrawMode = DrawMode.OwnerDrawFixed;
                this.comboBoxEx_pulseWidth_MP.Size = new System.Drawing.Size(73, 21);
                this.tabControlPanel6.Controls.Add(this.comboBoxEx_pulseWidth_MP);
                // SelectedIndexChanged is attached after the initial Text assignment, so the
                // selection made above does not reach it through this subscription.
                this.comboBoxEx_pulseWidth_MP.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_pulseWidth_SelectedIndexChanged);
            }
            // Chosen by exact, case-sensitive comparison of laserName, not by an enable flag. This
            // box gets no TextChanged or KeyPress handler here.
            if (laser.laserName == "MP Laser")
            {
                //label
                point = Cal_DisPosition();
                this.label_Bump_MP.Name = @"label_Bump";
                this.label_Bump_MP.Text = DialogResource._92;
                this.label_Bump_MP.Location = point;
                this.label_Bump_MP.AutoSize = true;
                this.label_Bump_MP.Visible = true;
                this.label_Bump_MP.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_Bump_MP);
                //textBox
                point.X += x_offset;
                this.textBox_Bump.Name = @"text_Bump";
                this.textBox_Bump.Text = laser.nBump.ToString();
                this.textBox_Bump.Location = point;
                this.textBox_Bump.Size = new System.Drawing.Size(73, 21);
                this.textBox_Bump.Visible = true;
                this.textBox_Bump.TextAlign = HorizontalAlignment.Center;
                this.textBox_Bump.NegativeNotAllowed = false;
                // This box is limited to whole numbers from 815 to 1150, using the validation
                // properties of its own control type.
                this.textBox_Bump.MinimumAllowed = 815f;
                this.textBox_Bump.MaximumAllowed = 1150f;
                this.textBox_Bump.AllowIntegersOnly = true;
                this.tabControlPanel6.Controls.Add(this.textBox_Bump);
            }
            // Also chosen by the exact laser name. The waveform box below is limited to whole
            // numbers from 0 to 63 and gets no event handlers here.
            if (laser.laserName == "SPI")
            {
                //label
                point = Cal_DisPosition();
                this.label_Waveform.Name = @"label_Bump";
                this.label_Waveform.Text = DialogResource._97;
                this.label_Waveform.Location = point;
                this.label_Waveform.AutoSize = true;
                this.label_Waveform.Visible = true;
                this.label_Waveform.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_Waveform);
                //textBox
                point.X += x_offset;
                this.textBox_Waveform.Name = @"text_Waveform";
                // The waveform number comes from m_laserParameter, not from a top-level field on
                // the laser.
                this.textBox_Waveform.Text = laser.m_laserParameter.m_Waveform.ToString();
                this.textBox_Waveform.Location = point;
                this.textBox_Waveform.Size = new System.Drawing.Size(73, 21);
                this.textBox_Waveform.Visible = true;
                this.textBox_Waveform.TextAlign = HorizontalAlignment.Center;
                this.textBox_Waveform.NegativeNotAllowed = false;
                this.textBox_Waveform.MinimumAllowed = 0;
                this.textBox_Waveform.MaximumAllowed = 63;
                this.textBox_Waveform.AllowIntegersOnly = true;
                this.tabControlPanel6.Controls.Add(this.textBox_Waveform);
            }
            // The FPS current, FPK length and FPK delay rows follow the standard text-box pattern.
            // Each has its own TextChanged and KeyPress handlers and F1 formatting.
            if (laser.FPSCurrentEnable == true)
            {
                //label
                point = Cal_DisPosition();
                this.label_FPS_Current.Name = @"label_FPS_Current";
                this.label_FPS_Current.Text = DialogResource._59;
                this.label_FPS_Current.Location = point;
                this.label_FPS_Current.AutoSize = true;
                this.label_FPS_Current.Visible = true;
                this.label_FPS_Current.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_FPS_Current);
                //textBox
                point.X += x_offset;
                this.textBox_FPS_Current.Name = @"textBox_FPS_Current";
                this.textBox_FPS_Current.Text = laser.FPSCurrentValue.ToString("F1");
                this.textBox_FPS_Current.Location = point;
                this.textBox_FPS_Current.Size = new System.Drawing.Size(73, 21);
                this.textBox_FPS_Current.Visible = true;
                this.textBox_FPS_Current.TextAlign = HorizontalAlignment.Center;
                this.textBox_FPS_Current.Border.Class = "TextBoxBorder";
                this.textBox_FPS_Current.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.tabControlPanel6.Controls.Add(this.textBox_FPS_Current);
                this.textBox_FPS_Current.TextChanged += new System.EventHandler(this.textBox_FPS_Current_TextChanged);
                this.textBox_FPS_Current.KeyPress += new KeyPressEventHandler(this.textBox_FPS_Current_KeyPress);
            }
            if (laser.FPKLengthEnable == true)
            {
                //label
                point = Cal_DisPosition();
                this.label_FPKLength.Name = @"label_FPKLength";
                this.label_FPKLength.Text = DialogResource._60;
                this.label_FPKLength.Location = point;
                this.label_FPKLength.AutoSize = true;
                this.label_FPKLength.Visible = true;
                this.label_FPKLength.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_FPKLength);
                //textBox
                point.X += x_offset;
                this.textBox_FPKLength.Name = @"textBox_FPKLength";
                this.textBox_FPKLength.Text = laser.FPKLengthValue.ToString("F1");
                this.textBox_FPKLength.Location = point;
                this.textBox_FPKLength.Size = new System.Drawing.Size(73, 21);
                this.textBox_FPKLength.Visible = true;
                this.textBox_FPKLength.TextAlign = HorizontalAlignment.Center;
                this.textBox_FPKLength.Border.Class = "TextBoxBorder";
                this.textBox_FPKLength.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.tabControlPanel6.Controls.Add(this.textBox_FPKLength);
                this.textBox_FPKLength.TextChanged += new System.EventHandler(this.textBox_FPKLength_TextChanged);
                this.textBox_FPKLength.KeyPress += new KeyPressEventHandler(this.textBox_FPKLength_KeyPress);
            }
            if (laser.FPKDelayEnable == true)
            {
                //label
                point = Cal_DisPosition();
                this.label_FPKDelay.Name = @"label_FPKDelay";
                this.label_FPKDelay.Text = DialogResource._61;
                this.label_FPKDelay.Location = point;
                this.label_FPKDelay.AutoSize = true;
                this.label_FPKDelay.Visible = true;
                this.label_FPKDelay.BackColor = System.Drawing.Color.Transparent;
                this.tabControlPanel6.Controls.Add(this.label_FPKDelay);
                //textBox
                point.X += x_offset;
                this.textBox_FPKDelay.Name = @"textBox_FPKDelay";
                this.textBox_FPKDelay.Text = laser.FPKDelayValue.ToString("F1");
                this.textBox_FPKDelay.Location = point;
                this.textBox_FPKDelay.Size = new System.Drawing.Size(73, 21);
                this.textBox_FPKDelay.Visible = true;
                this.textBox_FPKDelay.TextAlign = HorizontalAlignment.Center;
                this.textBox_FPKDelay.Border.Class = "TextBoxBorder";
                this.textBox_FPKDelay.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                this.tabControlPanel6.Controls.Add(this.textBox_FPKDelay);
                this.textBox_FPKDelay.TextChanged += new System.EventHandler(this.textBox_FPKDelay_TextChanged);
                this.textBox_FPKDelay.KeyPress += new KeyPressEventHandler(this.textBox_FPKDelay_KeyPress);
            }
            // Exactly one mode check box is added, chosen by priority. CW mode wins, then current
            // FPS mode, then digital FPK mode; otherwise continuous mode is shown. For example, a
            // laser with cwModeEnable false and both other flags true shows only the current FPS
            // box.
            if (laser.cwModeEnable == true)
            {
                point = Cal_DisPosition();
                this.checkBox_CwMode.Name = @"checkBox_CwMode";
                this.checkBox_CwMode.Text = DialogResource._55;
                this.checkBox_CwMode.Location = point;
                this.checkBox_CwMode.AutoSize = true;
                this.checkBox_CwMode.Visible = true;
                this.checkBox_CwMode.BackColor = System.Drawing.Color.Transparent;
                // Each mode box is checked and disabled, so it only shows which mode applies and
                // cannot be changed here.
                this.checkBox_CwMode.Checked = true;
                this.checkBox_CwMode.Enabled = false;
                this.tabControlPanel6.Controls.Add(this.checkBox_CwMode);
                point.X += x_offset;
            }
            else if (laser.current_FPS_ModeEnable == true)
            {
                point = Cal_DisPosition();
                this.checkBox_CurrentPFSMode.Name = @"checkBox_CurrentPFSMode";
                this.checkBox_CurrentPFSMode.Text = DialogResource._90;
                this.checkBox_CurrentPFSMode.Location = point;
                this.checkBox_CurrentPFSMode.AutoSize = true;
                this.checkBox_CurrentPFSMode.Visible = true;
                this.checkBox_CurrentPFSMode.BackColor = System.Drawing.Color.Transparent;
                this.checkBox_CurrentPFSMode.Checked = true;
                this.checkBox_CurrentPFSMode.Enabled = false;
                this.tabControlPanel6.Controls.Add(this.checkBox_CurrentPFSMode);
                point.X += x_offset;
            }
            else if (laser.Digital_FPKModeEnable == true)
            {
                point = Cal_DisPosition();
                this.checkBox_DigitalFPKMode.Name = @"checkBox_DigitalFPKMode";
                this.checkBox_DigitalFPKMode.Text = DialogResource._63;
                this.checkBox_DigitalFPKMode.Location = point;
                this.checkBox_DigitalFPKMode.AutoSize = true;
                this.checkBox_DigitalFPKMode.Visible = true;
                this.checkBox_DigitalFPKMode.BackColor = System.Drawing.Color.Transparent;
                this.checkBox_DigitalFPKMode.Checked = true;
                this.checkBox_DigitalFPKMode.Enabled = false;
                this.tabControlPanel6.Controls.Add(this.checkBox_DigitalFPKMode);
                point.X += x_offset;
            }
            else
            {
                // This fallback row needs no flag: continuous mode is shown whenever none of the
                // three flags above is set.
                point = Cal_DisPosition();
                this.checkBox_ContinuousMode.Name = @"checkBox_ContinuousMode";
                this.checkBox_ContinuousMode.Text = DialogResource._62;
                this.checkBox_ContinuousMode.Location = point;
                this.checkBox_ContinuousMode.AutoSize = true;
                this.checkBox_ContinuousMode.Visible = true;
                this.checkBox_ContinuousMode.BackColor = System.Drawing.Color.Transparent;
                this.checkBox_ContinuousMode.Checked = true;
                this.checkBox_ContinuousMode.Enabled = false;
                this.tabControlPanel6.Controls.Add(this.checkBox_ContinuousMode);
                point.X += x_offset;
            }

            // These controls are filled on every call, whatever the enable flags. Their placement
            // does not use Cal_DisPosition.
            this.textBoxX_ModDelay.Text = laser.ModDelayValue.ToString("F1");
            // If the pulse period block converted the standby period to kHz, this box shows the
            // converted number.
            this.textBoxX_standbyPulsePeriod.Text = laser.StandbyPulsePeriodValue.ToString("F1");
            this.textBoxX_standbyPulseWidth.Text = laser.StandbyPulseWidthValue.ToString("F1");
            this.textBoxX_SimmerCurrent.Text = laser.SimmerCurrentValue.ToString("F1");
            // The axis jump speeds, lead time and extension time use F0; the idle power below uses
            // F1.
            this.textBoxAxisXSpeed.Text = laser.AxisXjumpSpeed.ToString("F0");
            this.textBoxAxisYSpeed.Text = laser.AxisYjumpSpeed.ToString("F0");
            this.textBoxAxisZSpeed.Text = laser.AxisZjumpSpeed.ToString("F0");
            this.textBoxLeadTime.Text = laser.LeadTime.ToString("F0");
            this.textBoxExtendTime.Text = laser.ExtensionTime.ToString("F0");
            this.textBoxX_IdlePower.Text = laser.m_fIdlePower.ToString("F1");
            // Resets the layout fields to 0 and 40, 40, so the next build of this page starts
            // placing rows from the same origin.
            count = 0;
            x = 40;
            y = 40;
            // bUserChange stays false while the paired check boxes below are set and goes back to
            // true at the end. Code that consults the flag can tell these programmatic changes
            // from the user's.
            bUserChange = false;
            // The percent and ampere boxes are always set to opposite states. Only the exact unit
            // "%" checks percent; any other unit checks ampere.
            if (laser.m_laserParameter.m_power._uint == "%")
            {
                this.checkBoxX_ShowAsPercent.Checked = true;
                this.checkBoxX_ShowAsAmpere.Checked = false;
            }
            else
            {
                this.checkBoxX_ShowAsPercent.Checked = false;
                this.checkBoxX_ShowAsAmpere.Checked = true;
            }
            // Level 0 checks the low-level box; any other value, including negatives, checks the
            // high-level box.
            if (laser.m_nOutLightLevel == 0)
            {
                this.checkBoxX_LowLevel.Checked = true;
                this.checkBoxX_HighLevel.Checked = false;
            }
            else
            {
                this.checkBoxX_LowLevel.Checked = false;
                this.checkBoxX_HighLevel.Checked = true;
            }
            // The exact unit "us" checks the period box; any other unit, such as "kHz", checks
            // frequency. This is the state the pulse period block reads on the next call.
            if (laser.m_laserParameter.m_pulsePeriod._uint == "us")
            {
                this.checkBoxX_ShowAsFrequency.Checked = false;
                this.checkBoxX_ShowAsPeriod.Checked = true;
            }
            else
            {
                this.checkBoxX_ShowAsFrequency.Checked = true;
                this.checkBoxX_ShowAsPeriod.Checked = false;
            }
            // Raised only after all three pairs are set, so user clicks from now on run with the
            // flag true.
            bUserChange = true;
        }
    }
}
