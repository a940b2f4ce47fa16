/*
 * A dialog that collects X, Y and Z values plus an absolute or relative choice. X and Y are
 * prefilled from the last values stored in GlobalManager.HM_GlobalData. OK parses the three boxes
 * into public fields and writes X and Y back, so the next instance opens with them. Z is not
 * remembered. Callers read locationX, locationY, locationZ and IsAbs only after ShowDialog returns
 * OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevComponents.DotNetBar;
using CalvaLio;

namespace OblaTia.form
{
    public class CopyAgain : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Set only by the OK handler; they keep their default of zero after Cancel.
        /// </summary>
        public float locationX;
        public float locationY;
        public float locationZ;
        public bool IsAbs;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
        private DevComponents.DotNetBar.ButtonX buttonX_OK;
        private System.Windows.Forms.RadioButton radioButton_Rel;
        private System.Windows.Forms.RadioButton radioButton_Abs;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_LocationZ;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_LocationY;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_LocationX;
        private DevComponents.DotNetBar.LabelX labelX9;
        private System.ComponentModel.IContainer components = null;
        
        public CopyAgain()
        {
            this.InitializeComponent();
            // Shows the X and Y values stored by the last OK.
            textBoxX_LocationX.Text = GlobalManager.HM_GlobalData.nCopyAgainX.ToString();
            textBoxX_LocationY.Text = GlobalManager.HM_GlobalData.nCopyAgainY.ToString();
        }

        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            // Convert.ToSingle parses with the current culture. Empty or non-numeric text throws
            // FormatException before DialogResult is assigned, so the form does not close with OK.
            locationX = System.Convert.ToSingle(textBoxX_LocationX.Text);
            locationY = System.Convert.ToSingle(textBoxX_LocationY.Text);
            locationZ = System.Convert.ToSingle(textBoxX_LocationZ.Text);
            // Assigning DialogResult closes the modal form only after this handler returns, so the
            // lines below still run.
            this.DialogResult = DialogResult.OK;

            // The relative button starts checked, so IsAbs is false unless the user picks
            // absolute.
            if (radioButton_Abs.Checked)
                IsAbs = true;
            else
                IsAbs = false;

            // Parses the text a second time rather than reusing locationX and locationY; Z is not
            // saved.
            GlobalManager.HM_GlobalData.nCopyAgainX = System.Convert.ToSingle(textBoxX_LocationX.Text);
            GlobalManager.HM_GlobalData.nCopyAgainY = System.Convert.ToSingle(textBoxX_LocationY.Text);



        }

        private void buttonX_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyAgain));
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.radioButton_Rel = new System.Windows.Forms.RadioButton();
            this.radioButton_Abs = new System.Windows.Forms.RadioButton();
            this.textBoxX_LocationZ = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_LocationY = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_LocationX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // buttonX_Cancel
            this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_Cancel, "buttonX_Cancel");
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.buttonX_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Cancel.Click += new System.EventHandler(this.buttonX_Cancel_Click);
            // buttonX_OK
            this.buttonX_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_OK, "buttonX_OK");
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_OK.Click += new System.EventHandler(this.buttonX_OK_Click);
            // radioButton_Rel
            resources.ApplyResources(this.radioButton_Rel, "radioButton_Rel");
            this.radioButton_Rel.Checked = true;
            this.radioButton_Rel.Name = "radioButton_Rel";
            this.radioButton_Rel.TabStop = true;
            this.radioButton_Rel.UseVisualStyleBackColor = true;
            // radioButton_Abs
            resources.ApplyResources(this.radioButton_Abs, "radioButton_Abs");
            this.radioButton_Abs.Name = "radioButton_Abs";
            this.radioButton_Abs.UseVisualStyleBackColor = true;
            // textBoxX_LocationZ
            this.textBoxX_LocationZ.Border.Class = "TextBoxBorder";
            this.textBoxX_LocationZ.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_LocationZ, "textBoxX_LocationZ");
            this.textBoxX_LocationZ.Name = "textBoxX_LocationZ";
            // labelX2
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // textBoxX_LocationY
            this.textBoxX_LocationY.Border.Class = "TextBoxBorder";
            this.textBoxX_LocationY.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_LocationY, "textBoxX_LocationY");
            this.textBoxX_LocationY.Name = "textBoxX_LocationY";
            // labelX1
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // textBoxX_LocationX
            this.textBoxX_LocationX.Border.Class = "TextBoxBorder";
            this.textBoxX_LocationX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_LocationX, "textBoxX_LocationX");
            this.textBoxX_LocationX.Name = "textBoxX_LocationX";
            // labelX9
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.Name = "labelX9";
            // CopyAgain
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonX_Cancel);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.radioButton_Rel);
            this.Controls.Add(this.radioButton_Abs);
            this.Controls.Add(this.textBoxX_LocationZ);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.textBoxX_LocationY);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.textBoxX_LocationX);
            this.Controls.Add(this.labelX9);
            this.DoubleBuffered = true;
            this.Name = "CopyAgain";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
