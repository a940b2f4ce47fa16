namespace DrataTix.FuncForm
{
    partial class RenameForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenameForm));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.button_OK = new DevComponents.DotNetBar.ButtonX();
            this.textBox_Name = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.button_OK);
            this.panelEx1.Controls.Add(this.textBox_Name);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Name = "panelEx1";
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.button_OK.Name = "button_OK";
            this.button_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // textBox_Name
            // 
            // 
            // 
            // 
            this.textBox_Name.Border.Class = "TextBoxBorder";
            this.textBox_Name.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBox_Name, "textBox_Name");
            // 
            // 
            // 
            this.textBox_Name.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBox_Name.ButtonCustom.DisplayPosition")));
            this.textBox_Name.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBox_Name.ButtonCustom.Image")));
            this.textBox_Name.ButtonCustom.Text = resources.GetString("textBox_Name.ButtonCustom.Text");
            // 
            // 
            // 
            this.textBox_Name.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBox_Name.ButtonCustom2.DisplayPosition")));
            this.textBox_Name.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBox_Name.ButtonCustom2.Image")));
            this.textBox_Name.ButtonCustom2.Text = resources.GetString("textBox_Name.ButtonCustom2.Text");
            this.textBox_Name.Name = "textBox_Name";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // RenameForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenameForm";
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX button_OK;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Name;
    }
}
