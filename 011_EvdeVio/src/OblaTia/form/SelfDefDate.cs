/*
 * Modal dialog that collects two strings: a whole-number entry of up to 8 characters with
 * negatives rejected, and a free-text string. The OK handler copies both boxes' text into the
 * public fields inputStr and defStr before closing, and Cancel closes without touching them.
 * Callers should check for DialogResult.OK before reading the fields.
 */
using NumericTextBox;using DevComponents.DotNetBar;using DevComponents.DotNetBar.Controls;using System;using System.Drawing;using System.Windows.Forms;

namespace OblaTia.form
{
    public class SelfDefDate : Form
    {
        private NumericTextBox.NumericTextBox textBoxX_inputStr;

        private ButtonX buttonX_Cancel;

        private ButtonX buttonX_OK;

        private TextBoxX textBoxX_defStr;

        private LabelX labelX1;

        private LabelX labelX_Contents;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stays "" until OK is pressed. The empty text box is allowed, so it can still be "" after
        /// OK.
        /// </summary>
        public string inputStr = "";

        public string defStr = "";

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBoxX_inputStr = new NumericTextBox.NumericTextBox();
            this.buttonX_Cancel = new ButtonX();
            this.buttonX_OK = new ButtonX();
            this.textBoxX_defStr = new TextBoxX();
            this.labelX1 = new LabelX();
            this.labelX_Contents = new LabelX();
            base.SuspendLayout();
            this.textBoxX_inputStr.AllowEmptyText = true;
            this.textBoxX_inputStr.AllowEqualToMaximumLimit = true;
            this.textBoxX_inputStr.AllowEqualToMinimumLimit = true;
            this.textBoxX_inputStr.AllowIntegersOnly = true;
            this.textBoxX_inputStr.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxX_inputStr.ErrorMessageShowingDelay = 500;
            this.textBoxX_inputStr.Location = new System.Drawing.Point(151, 27);
            this.textBoxX_inputStr.MaximumAllowed = 3.40282347E+38f;
            this.textBoxX_inputStr.MaxLength = 8;
            this.textBoxX_inputStr.MinimumAllowed = -3.40282347E+38f;
            this.textBoxX_inputStr.Name = "textBoxX_inputStr";
            this.textBoxX_inputStr.NegativeNotAllowed = true;
            this.textBoxX_inputStr.ShowErrorMessageAtTextChange = true;
            this.textBoxX_inputStr.ShowScientificNotations = false;
            this.textBoxX_inputStr.ShowWatermarkText = true;
            this.textBoxX_inputStr.Size = new System.Drawing.Size(102, 21);
            this.textBoxX_inputStr.TabIndex = 25;
            this.textBoxX_inputStr.Text = "0";
            this.textBoxX_inputStr.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.textBoxX_inputStr.TextBoxValue = 0f;
            this.textBoxX_inputStr.TextFormat = "g5";
            this.textBoxX_inputStr.Tooltip = "";
            this.textBoxX_inputStr.WatermarkText = "";
            this.textBoxX_inputStr.ZeroNotAllowed = false;
            this.buttonX_Cancel.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = eButtonColor.Orange;
            this.buttonX_Cancel.Location = new System.Drawing.Point(160, 106);
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.buttonX_Cancel.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Cancel.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Cancel.TabIndex = 24;
            this.buttonX_Cancel.Text = "取消";
            this.buttonX_Cancel.Click += new System.EventHandler(buttonX_Cancel_Click);
            this.buttonX_OK.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = eButtonColor.Orange;
            this.buttonX_OK.Location = new System.Drawing.Point(61, 106);
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Size = new System.Drawing.Size(75, 23);
            this.buttonX_OK.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_OK.TabIndex = 23;
            this.buttonX_OK.Text = "确定";
            this.buttonX_OK.Click += new System.EventHandler(buttonX_OK_Click);
            this.textBoxX_defStr.Border.Class = "TextBoxBorder";
            this.textBoxX_defStr.Border.CornerType = eCornerType.Square;
            this.textBoxX_defStr.Location = new System.Drawing.Point(151, 58);
            this.textBoxX_defStr.Name = "textBoxX_defStr";
            this.textBoxX_defStr.Size = new System.Drawing.Size(102, 21);
            this.textBoxX_defStr.TabIndex = 22;
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(41, 58);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(95, 23);
            this.labelX1.TabIndex = 21;
            this.labelX1.Text = "自定义字符串：";
            this.labelX_Contents.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX_Contents.Location = new System.Drawing.Point(41, 27);
            this.labelX_Contents.Name = "labelX_Contents";
            this.labelX_Contents.Size = new System.Drawing.Size(83, 23);
            this.labelX_Contents.TabIndex = 20;
            this.labelX_Contents.Text = "输入字符串：";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(305, 156);
            base.Controls.Add(this.textBoxX_inputStr);
            base.Controls.Add(this.buttonX_Cancel);
            base.Controls.Add(this.buttonX_OK);
            base.Controls.Add(this.textBoxX_defStr);
            base.Controls.Add(this.labelX1);
            base.Controls.Add(this.labelX_Contents);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SelfDefDate";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自定义字符串";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public SelfDefDate()
        {
            this.InitializeComponent();
        }

        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            // The dialog result is set before Close, so a ShowDialog caller sees OK.
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.inputStr = this.textBoxX_inputStr.Text;
            this.defStr = this.textBoxX_defStr.Text;
            base.Close();
        }

        private void buttonX_Cancel_Click(object sender, EventArgs e)
        {
            // Leaves inputStr and defStr at their earlier values.
            base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            base.Close();
        }
    }
}
