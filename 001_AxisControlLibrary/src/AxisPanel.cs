/*
 * A WinForms user control for one motion axis: the operator can jog while a button is held, index
 * by a step, move to an absolute value, and switch hardware jog on or off. The panel does no
 * motion itself. The host injects delegates through the Set methods, and each button handler
 * passes the stored axis, the entered value and the radio-button state to them.
 * SetupControllerPanel picks the axis, which sets the label and button images and uses Config to
 * show or hide the HW buttons. All delegates must be set before the user clicks, because the
 * handlers call them directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxisControlLibrary.Configuration;
using AxisControlLibrary.Properties;

namespace AxisControlLibrary
{
    internal class AxisPanel : UserControl
    {
        private Label positionLabel;
        private Button jogPlusButton;
        private Button jogMinusButton;
        private GroupBox groupBox1;
        private RadioButton radioButton2;
        private RadioButton normalIndexRadioButton;
        private Button indexPositiveButton;
        private NumericUpDown indexNumericUpDown;
        private Button indexNegativeButton;
        private NumericUpDown moveNumericUpDown;
        private Button moveToButton;
        private GroupBox groupBox2;
        private RadioButton radioButton4;
        private RadioButton normalSpeedRadioButton;
        private Label axisTypeLabel;
        private Label controllerTypeLabel;
        private GroupBox groupBox3;
        private Button hwOnButton;
        private Button hwOffButton;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Motion callbacks supplied by the host. The bool arguments carry the Fast-speed flag and,
        /// for index moves, the Normal-steps flag.
        /// </summary>
        private Action<AxisType, decimal, bool> moveAbsolute;
        private Action<AxisType, decimal, bool, bool> moveIncrementalPositive;
        private Action<AxisType, decimal, bool, bool> moveIncrementalNegative;
        private Action<AxisType, bool, bool> jog;
        private Action<AxisType, bool, bool> enableHWJog;
        private Action<AxisType> halt;
        /// <summary>
        /// Converts a configured inch value to display units. Only
        /// NormalIndexRadioButton_CheckedChanged uses it, and only for axes other than R.
        /// </summary>
        private Func<double, decimal> inchToUnits;
        /// <summary>
        /// Holds the enum's default value until SetupControllerPanel assigns the real axis, and
        /// every handler reads it.
        /// </summary>
        private AxisType axisType;

        public AxisPanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The move box allows -500 to 500 and the index box allows 0 to 500, both with 3 decimals.
        /// In the decimal int-array form, int.MinValue in the flags word sets the sign bit, so {
        /// 500, 0, 0, int.MinValue } means -500.
        /// </summary>
        private void InitializeComponent()
        {
            this.positionLabel = new Label();
            this.jogPlusButton = new Button();
            this.jogMinusButton = new Button();
            this.groupBox1 = new GroupBox();
            this.indexNegativeButton = new Button();
            this.indexPositiveButton = new Button();
            this.indexNumericUpDown = new NumericUpDown();
            this.radioButton2 = new RadioButton();
            this.normalIndexRadioButton = new RadioButton();
            this.moveNumericUpDown = new NumericUpDown();
            this.moveToButton = new Button();
            this.groupBox2 = new GroupBox();
            this.radioButton4 = new RadioButton();
            this.normalSpeedRadioButton = new RadioButton();
            this.axisTypeLabel = new Label();
            this.controllerTypeLabel = new Label();
            this.groupBox3 = new GroupBox();
            this.hwOnButton = new Button();
            this.hwOffButton = new Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.indexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moveNumericUpDown)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // positionLabel
            // 
            this.positionLabel.BackColor = Color.Black;
            this.positionLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.positionLabel.ForeColor = Color.White;
            this.positionLabel.Location = new Point(57, 20);
            this.positionLabel.Name = "positionLabel";
            this.positionLabel.Size = new Size(96, 28);
            this.positionLabel.TabIndex = 0;
            this.positionLabel.Text = "0.00";
            this.positionLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // jogPlusButton
            // 
            this.jogPlusButton.Image = Resources.RightOrange;
            this.jogPlusButton.Location = new Point(108, 51);
            this.jogPlusButton.Name = "jogPlusButton";
            this.jogPlusButton.Size = new Size(45, 45);
            this.jogPlusButton.TabIndex = 1;
            this.jogPlusButton.UseVisualStyleBackColor = true;
            this.jogPlusButton.MouseDown += new MouseEventHandler(this.JogPlusButton_MouseDown);
            this.jogPlusButton.MouseUp += new MouseEventHandler(this.JogPlusButton_MouseUp);
            // 
            // jogMinusButton
            // 
            this.jogMinusButton.Image = Resources.LeftOrange;
            this.jogMinusButton.Location = new Point(57, 51);
            this.jogMinusButton.Name = "jogMinusButton";
            this.jogMinusButton.Size = new Size(45, 45);
            this.jogMinusButton.TabIndex = 0;
            this.jogMinusButton.UseVisualStyleBackColor = true;
            this.jogMinusButton.MouseDown += new MouseEventHandler(this.JogMinusButton_MouseDown);
            this.jogMinusButton.MouseUp += new MouseEventHandler(this.JogMinusButton_MouseUp);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.indexNegativeButton);
            this.groupBox1.Controls.Add(this.indexPositiveButton);
            this.groupBox1.Controls.Add(this.indexNumericUpDown);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.normalIndexRadioButton);
            this.groupBox1.Location = new Point(3, 102);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(200, 103);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Index By";
            // 
            // indexNegativeButton
            // 
            this.indexNegativeButton.Image = Resources.DownOrange1;
            this.indexNegativeButton.Location = new Point(158, 61);
            this.indexNegativeButton.Name = "indexNegativeButton";
            this.indexNegativeButton.Size = new Size(36, 36);
            this.indexNegativeButton.TabIndex = 4;
            this.indexNegativeButton.UseVisualStyleBackColor = true;
            this.indexNegativeButton.Click += new EventHandler(this.IndexNegativeButton_Click);
            // 
            // indexPositiveButton
            // 
            this.indexPositiveButton.Image = Resources.UpOrange1;
            this.indexPositiveButton.Location = new Point(158, 19);
            this.indexPositiveButton.Name = "indexPositiveButton";
            this.indexPositiveButton.Size = new Size(36, 36);
            this.indexPositiveButton.TabIndex = 3;
            this.indexPositiveButton.UseVisualStyleBackColor = true;
            this.indexPositiveButton.Click += new EventHandler(this.IndexPositiveButton_Click);
            // 
            // indexNumericUpDown
            // 
            this.indexNumericUpDown.DecimalPlaces = 3;
            this.indexNumericUpDown.Location = new Point(67, 41);
            this.indexNumericUpDown.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.indexNumericUpDown.Name = "indexNumericUpDown";
            this.indexNumericUpDown.Size = new Size(67, 20);
            this.indexNumericUpDown.TabIndex = 2;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(6, 71);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(75, 17);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "Fine Steps";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // normalIndexRadioButton
            // 
            this.normalIndexRadioButton.AutoSize = true;
            this.normalIndexRadioButton.Checked = true;
            this.normalIndexRadioButton.Location = new Point(6, 19);
            this.normalIndexRadioButton.Name = "normalIndexRadioButton";
            this.normalIndexRadioButton.Size = new Size(88, 17);
            this.normalIndexRadioButton.TabIndex = 0;
            this.normalIndexRadioButton.TabStop = true;
            this.normalIndexRadioButton.Text = "Normal Steps";
            this.normalIndexRadioButton.UseVisualStyleBackColor = true;
            this.normalIndexRadioButton.CheckedChanged += new EventHandler(this.NormalIndexRadioButton_CheckedChanged);
            // 
            // moveNumericUpDown
            // 
            this.moveNumericUpDown.DecimalPlaces = 3;
            this.moveNumericUpDown.Location = new Point(67, 21);
            this.moveNumericUpDown.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.moveNumericUpDown.Minimum = new decimal(new int[] { 500, 0, 0, int.MinValue });
            this.moveNumericUpDown.Name = "moveNumericUpDown";
            this.moveNumericUpDown.Size = new Size(67, 20);
            this.moveNumericUpDown.TabIndex = 0;
            // 
            // moveToButton
            // 
            this.moveToButton.Image = Resources.RightOrange1;
            this.moveToButton.Location = new Point(158, 13);
            this.moveToButton.Name = "moveToButton";
            this.moveToButton.Size = new Size(36, 36);
            this.moveToButton.TabIndex = 1;
            this.moveToButton.UseVisualStyleBackColor = true;
            this.moveToButton.Click += new EventHandler(this.MoveToButton_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton4);
            this.groupBox2.Controls.Add(this.normalSpeedRadioButton);
            this.groupBox2.Location = new Point(3, 279);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(200, 62);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Speed";
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new Point(121, 23);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new Size(48, 17);
            this.radioButton4.TabIndex = 1;
            this.radioButton4.Text = "Slow";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // normalSpeedRadioButton
            // 
            this.normalSpeedRadioButton.AutoSize = true;
            this.normalSpeedRadioButton.Checked = true;
            this.normalSpeedRadioButton.Location = new Point(25, 23);
            this.normalSpeedRadioButton.Name = "normalSpeedRadioButton";
            this.normalSpeedRadioButton.Size = new Size(45, 17);
            this.normalSpeedRadioButton.TabIndex = 0;
            this.normalSpeedRadioButton.TabStop = true;
            this.normalSpeedRadioButton.Text = "Fast";
            this.normalSpeedRadioButton.UseVisualStyleBackColor = true;
            // 
            // axisTypeLabel
            // 
            this.axisTypeLabel.AutoSize = true;
            this.axisTypeLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.axisTypeLabel.Location = new Point(95, 0);
            this.axisTypeLabel.Name = "axisTypeLabel";
            this.axisTypeLabel.Size = new Size(21, 20);
            this.axisTypeLabel.TabIndex = 8;
            this.axisTypeLabel.Text = "X";
            // 
            // controllerTypeLabel
            // 
            this.controllerTypeLabel.AutoSize = true;
            this.controllerTypeLabel.Location = new Point(3, 344);
            this.controllerTypeLabel.Name = "controllerTypeLabel";
            this.controllerTypeLabel.Size = new Size(16, 13);
            this.controllerTypeLabel.TabIndex = 9;
            this.controllerTypeLabel.Text = "...";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.moveNumericUpDown);
            this.groupBox3.Controls.Add(this.moveToButton);
            this.groupBox3.Location = new Point(3, 211);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(200, 62);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Move To";
            // 
            // hwOnButton
            // 
            this.hwOnButton.BackColor = SystemColors.Control;
            this.hwOnButton.Location = new Point(6, 20);
            this.hwOnButton.Name = "hwOnButton";
            this.hwOnButton.Size = new Size(45, 76);
            this.hwOnButton.TabIndex = 10;
            this.hwOnButton.Text = "HW On";
            this.hwOnButton.UseVisualStyleBackColor = false;
            this.hwOnButton.Click += new EventHandler(this.HWOnButton_Click);
            // 
            // hwOffButton
            // 
            this.hwOffButton.Location = new Point(159, 20);
            this.hwOffButton.Name = "hwOffButton";
            this.hwOffButton.Size = new Size(45, 76);
            this.hwOffButton.TabIndex = 11;
            this.hwOffButton.Text = "HW Off";
            this.hwOffButton.UseVisualStyleBackColor = true;
            this.hwOffButton.Click += new EventHandler(this.HWOffButton_Click);
            // 
            // AxisPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.hwOffButton);
            this.Controls.Add(this.hwOnButton);
            this.Controls.Add(this.positionLabel);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.controllerTypeLabel);
            this.Controls.Add(this.axisTypeLabel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.jogMinusButton);
            this.Controls.Add(this.jogPlusButton);
            this.Name = "AxisPanel";
            this.Size = new Size(211, 377);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.indexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moveNumericUpDown)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void SetInchToUnits(Func<double, decimal> inchToUnits)
        {
            this.inchToUnits = inchToUnits;
        }

        public void SetMoveAbsAction(Action<AxisType, decimal, bool> moveAbsolute)
        {
            this.moveAbsolute = moveAbsolute;
        }
        public void SetMoveIncrementPositive(Action<AxisType, decimal, bool, bool> moveIncrementalPositive)
        {
            this.moveIncrementalPositive = moveIncrementalPositive;
        }
        public void SetEnableHWJog(Action<AxisType, bool, bool> enableHWJog)
        {
            this.enableHWJog = enableHWJog;
        }
        public void SetMoveIncrementNegative(Action<AxisType, decimal, bool, bool> moveIncrementalNegative)
        {
            this.moveIncrementalNegative = moveIncrementalNegative;
        }

        public void SetJog(Action<AxisType, bool, bool> jog)
        {
            this.jog = jog;
        }

        public void SetHalt(Action<AxisType> halt)
        {
            this.halt = halt;
        }

        /// <summary>
        /// Shows the given name in the small label at the bottom of the panel.
        /// </summary>
        public void SetControllerName(string name)
        {
            controllerTypeLabel.Text = name;
        }

        /// <summary>
        ///     sets up the control panel for a target axis
        /// </summary>
        /// <param name="axisType"></param>
        public void SetupControllerPanel(AxisType axisType)
        {
            // Stored first because the switch, the Config lookup below and every later handler
            // read this field.
            this.axisType = axisType;

            // An axis value not listed here leaves the previous label text and images in place.
            switch (this.axisType)
            {
                case AxisType.X:
                    axisTypeLabel.Text = "X";
                    jogMinusButton.Image = Resources.LeftOrange;
                    jogPlusButton.Image = Resources.RightOrange;
                    indexPositiveButton.Image = Resources.UpOrange1;
                    indexNegativeButton.Image = Resources.DownOrange1;
                    moveToButton.Image = Resources.RightOrange1;
                    break;
                case AxisType.Y:
                    axisTypeLabel.Text = "Y";
                    jogMinusButton.Image = Resources.DownOrange;
                    jogPlusButton.Image = Resources.UpOrange;
                    indexPositiveButton.Image = Resources.UpOrange1;
                    indexNegativeButton.Image = Resources.DownOrange1;
                    moveToButton.Image = Resources.RightOrange1;
                    break;
                case AxisType.Z:
                    axisTypeLabel.Text = "Z";
                    jogMinusButton.Image = Resources.DownBlue;
                    jogPlusButton.Image = Resources.UpBlue;
                    indexPositiveButton.Image = Resources.UpBlue1;
                    indexNegativeButton.Image = Resources.DownBlue1;
                    moveToButton.Image = Resources.RightBlue;
                    break;
                case AxisType.R:
                    axisTypeLabel.Text = "R";
                    jogMinusButton.Image = Resources.RotateCCW;
                    jogPlusButton.Image = Resources.RotateCW;
                    indexPositiveButton.Image = Resources.RotateUp;
                    indexNegativeButton.Image = Resources.RotateDown;
                    moveToButton.Image = Resources.RotateRight;
                    break;
            }

            // The HW On and HW Off buttons appear only when this axis's configuration enables
            // hardware jog.
            var isDigitalInput = (bool)Config.Instance[this.axisType].IsHWJogEnabled;
            hwOffButton.Visible = isDigitalInput;
            hwOnButton.Visible = isDigitalInput;
        }

        public void SetIncrement(decimal increment)
        {
            // Sets the spin step for both boxes, so an up-arrow press with 0.1 turns 1.000 into
            // 1.100.
            indexNumericUpDown.Increment = increment;
            moveNumericUpDown.Increment = increment;
        }

        /// <summary>
        /// Setting Value outside Minimum..Maximum throws ArgumentOutOfRangeException. For example,
        /// indexBy = -1 fails because the index box's minimum is 0, while moveTo = -1 is accepted.
        /// </summary>
        public void SetIndexValues(decimal indexBy, decimal moveTo)
        {
            indexNumericUpDown.Value = indexBy;
            moveNumericUpDown.Value = moveTo;
        }

        public void SetPosition(string position)
        {
            // The text is assigned inside a lambda passed to ThreadSafeText rather than set
            // directly.
            positionLabel.ThreadSafeText(() => positionLabel.Text = position);
        }

        /// <summary>
        /// Returns the label text exactly as shown, which is "0.00" before SetPosition is first
        /// called.
        /// </summary>
        public string GetDisplayedPosition() { return positionLabel.Text; }

        public void ResetMoveWarning()
        {
            positionLabel.BackColor = Color.Black;
        }

        /// <summary>
        /// Goldenrod marks a commanded move. Jog release resets it here, but after index and
        /// move-to clicks only a host call to ResetMoveWarning turns it back to black.
        /// </summary>
        public void SetMoveWarning()
        {
            positionLabel.BackColor = Color.Goldenrod;
        }

        private void IndexPositiveButton_Click(object sender, EventArgs e)
        {
            SetMoveWarning();
            // Passes the axis, the step size, whether Fast is selected and whether Normal Steps is
            // selected.
            moveIncrementalPositive(axisType, indexNumericUpDown.Value, normalSpeedRadioButton.Checked, normalIndexRadioButton.Checked);
        }

        private void IndexNegativeButton_Click(object sender, EventArgs e)
        {
            SetMoveWarning();
            moveIncrementalNegative(axisType, indexNumericUpDown.Value, normalSpeedRadioButton.Checked, normalIndexRadioButton.Checked);
        }

        private void MoveToButton_Click(object sender, EventArgs e)
        {
            SetMoveWarning();
            // Sends the absolute target from the move box. It has no step-mode argument.
            moveAbsolute(axisType, moveNumericUpDown.Value, normalSpeedRadioButton.Checked);
        }

        /// <summary>
        /// Jogging starts on mouse press and is stopped by the matching MouseUp handler, which
        /// calls halt.
        /// </summary>
        private void JogPlusButton_MouseDown(object sender, MouseEventArgs e)
        {
            SetMoveWarning();
            // The value true selects the positive direction; JogMinus passes false.
            jog(axisType, true, normalSpeedRadioButton.Checked);
        }

        private void JogPlusButton_MouseUp(object sender, MouseEventArgs e)
        {
            // Halt is called before the warning colour is cleared, so the label stays goldenrod
            // until the stop has been requested.
            halt(axisType);
            ResetMoveWarning();
        }

        private void JogMinusButton_MouseDown(object sender, MouseEventArgs e)
        {
            SetMoveWarning();
            jog(axisType, false, normalSpeedRadioButton.Checked);
        }

        private void JogMinusButton_MouseUp(object sender, MouseEventArgs e)
        {
            halt(axisType);
            ResetMoveWarning();
        }

        /// <summary>
        /// This fires both when Normal Steps becomes checked and when it becomes unchecked because
        /// Fine Steps was picked. The else branch therefore loads the fine index value.
        /// </summary>
        private void NormalIndexRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (normalIndexRadioButton.Checked)
            {
                if (axisType == AxisType.R)
                {
                    // For the R axis the coarse value is used as is, cast to decimal without inch
                    // conversion.
                    indexNumericUpDown.Value = (decimal)(double)Config.Instance[axisType].CoarseIndex.Value;
                }
                else
                {
                    // For linear axes the configured inch value is converted, so a coarse value of
                    // 1 inch with a converter multiplying by 25.4 gives 25.400.
                    indexNumericUpDown.Value = inchToUnits(Config.Instance[axisType].CoarseIndex.Value);
                }
            }
            else
            {
                if (axisType == AxisType.R)
                {
                    indexNumericUpDown.Value = (decimal)(double)Config.Instance[axisType].FineIndex.Value;
                }
                else
                {
                    indexNumericUpDown.Value = inchToUnits(Config.Instance[axisType].FineIndex.Value);
                }
            }
        }

        private void HWOnButton_Click(object sender, EventArgs e)
        {
            // Turns hardware jog on for this axis and passes the current Fast selection along. HW
            // Off sends false instead.
            enableHWJog(axisType, true, normalSpeedRadioButton.Checked);
        }

        private void HWOffButton_Click(object sender, EventArgs e)
        {
            enableHWJog(axisType, false, normalSpeedRadioButton.Checked);
        }
    }
}
