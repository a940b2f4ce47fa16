using System.Windows.Forms;

namespace HM_PropertyGridView.HM_PropertyGrid
{
    partial class InputText
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
        private DevComponents.DotNetBar.ButtonX buttonX_OK;
        private DevComponents.DotNetBar.ButtonX buttonX_Browser;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Path;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_InputText;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputText));
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Browser = new DevComponents.DotNetBar.ButtonX();
            this.textBoxX_Path = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxX_InputText = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // buttonX_Cancel
            // 
            this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_Cancel, "buttonX_Cancel");
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.buttonX_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Cancel.Click += new System.EventHandler(this.buttonX_Cancel_Click);
            // 
            // buttonX_OK
            // 
            this.buttonX_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_OK, "buttonX_OK");
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_OK.Click += new System.EventHandler(this.buttonX_OK_Click);
            // 
            // buttonX_Browser
            // 
            this.buttonX_Browser.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Browser.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_Browser, "buttonX_Browser");
            this.buttonX_Browser.Name = "buttonX_Browser";
            this.buttonX_Browser.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Browser.Click += new System.EventHandler(this.buttonX_Browser_Click);

            // 
            // textBoxX_Path
            // 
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
            resources.ApplyResources(this.textBoxX_Path, "textBoxX_Path");
            this.textBoxX_Path.Name = "textBoxX_Path";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // checkBoxX_InputText
            // 
            this.checkBoxX_InputText.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxX_InputText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_InputText.FocusCuesEnabled = false;
            resources.ApplyResources(this.checkBoxX_InputText, "checkBoxX_InputText");
            this.checkBoxX_InputText.Name = "checkBoxX_InputText";
            this.checkBoxX_InputText.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_InputText.CheckedChanged += new System.EventHandler(this.checkBoxX_InputText_CheckedChanged);
            // 
            // InputText
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Controls.Add(this.buttonX_Cancel);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.buttonX_Browser);
            this.Controls.Add(this.textBoxX_Path);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.checkBoxX_InputText);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputText";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
