#region Using directives

using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar;

#endregion

namespace HM_PropertyGridView.HM_PropertyGrid {
    public partial class OutputText {
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputText));
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Browser = new DevComponents.DotNetBar.ButtonX();
            this.textBoxX_Path = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxX_CheckMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_OutputTime = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_OutputText = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // buttonX_Cancel
            // 
            resources.ApplyResources(this.buttonX_Cancel, "buttonX_Cancel");
            this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.buttonX_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Cancel.Click += new System.EventHandler(this.buttonX_Cancel_Click);
            // 
            // buttonX_OK
            // 
            resources.ApplyResources(this.buttonX_OK, "buttonX_OK");
            this.buttonX_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_OK.Click += new System.EventHandler(this.buttonX_OK_Click);
            // 
            // buttonX_Browser
            // 
            resources.ApplyResources(this.buttonX_Browser, "buttonX_Browser");
            this.buttonX_Browser.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Browser.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX_Browser.Name = "buttonX_Browser";
            this.buttonX_Browser.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Browser.Click += new System.EventHandler(this.buttonX_Browser_Click);
            // 
            // textBoxX_Path
            // 
            resources.ApplyResources(this.textBoxX_Path, "textBoxX_Path");
            // 
            // 
            // 
            this.textBoxX_Path.Border.Class = "TextBoxBorder";
            this.textBoxX_Path.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.textBoxX_Path.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_Path.ButtonCustom.DisplayPosition")));
            this.textBoxX_Path.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Path.ButtonCustom.Image")));
            this.textBoxX_Path.ButtonCustom.Text = resources.GetString("textBoxX_Path.ButtonCustom.Text");
            // 
            // 
            // 
            this.textBoxX_Path.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_Path.ButtonCustom2.DisplayPosition")));
            this.textBoxX_Path.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Path.ButtonCustom2.Image")));
            this.textBoxX_Path.ButtonCustom2.Text = resources.GetString("textBoxX_Path.ButtonCustom2.Text");
            this.textBoxX_Path.Name = "textBoxX_Path";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            // 
            // 
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // checkBoxX_CheckMark
            // 
            resources.ApplyResources(this.checkBoxX_CheckMark, "checkBoxX_CheckMark");
            // 
            // 
            // 
            this.checkBoxX_CheckMark.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_CheckMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_CheckMark.FocusCuesEnabled = false;
            this.checkBoxX_CheckMark.Name = "checkBoxX_CheckMark";
            this.checkBoxX_CheckMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_CheckMark.CheckedChanged += new System.EventHandler(this.checkBoxX_CheckMark_CheckedChanged);
            // 
            // checkBoxX_OutputTime
            // 
            resources.ApplyResources(this.checkBoxX_OutputTime, "checkBoxX_OutputTime");
            // 
            // 
            // 
            this.checkBoxX_OutputTime.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_OutputTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_OutputTime.FocusCuesEnabled = false;
            this.checkBoxX_OutputTime.Name = "checkBoxX_OutputTime";
            this.checkBoxX_OutputTime.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_OutputTime.CheckedChanged += new System.EventHandler(this.checkBoxX_OutputTime_CheckedChanged);
            // 
            // checkBoxX_OutputText
            // 
            resources.ApplyResources(this.checkBoxX_OutputText, "checkBoxX_OutputText");
            // 
            // 
            // 
            this.checkBoxX_OutputText.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_OutputText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_OutputText.FocusCuesEnabled = false;
            this.checkBoxX_OutputText.Name = "checkBoxX_OutputText";
            this.checkBoxX_OutputText.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_OutputText.CheckedChanged += new System.EventHandler(this.checkBoxX_OutputText_CheckedChanged);
            // 
            // OutputText
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonX_Cancel);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.buttonX_Browser);
            this.Controls.Add(this.textBoxX_Path);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.checkBoxX_CheckMark);
            this.Controls.Add(this.checkBoxX_OutputTime);
            this.Controls.Add(this.checkBoxX_OutputText);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutputText";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.ComponentModel.IContainer components = null;

        #region Variables

        // Mount controls
        #region Control

        private ButtonX buttonX_Cancel;
        private ButtonX buttonX_OK;
        private ButtonX buttonX_Browser;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Path;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_CheckMark;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_OutputTime;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_OutputText;

        #endregion

        #endregion
    }
}
