namespace DrataTix
{
    partial class DrawSprialForm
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrawSprialForm));
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.PitchText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.InnerRadiustext = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // buttonX1
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // buttonX2
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // labelX1
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // labelX2
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // PitchText
            this.PitchText.Border.Class = "TextBoxBorder";
            this.PitchText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            resources.ApplyResources(this.PitchText, "PitchText");
            this.PitchText.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("PitchText.ButtonCustom.DisplayPosition")));
            this.PitchText.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("PitchText.ButtonCustom.Image")));
            this.PitchText.ButtonCustom.Text = resources.GetString("PitchText.ButtonCustom.Text");
            this.PitchText.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("PitchText.ButtonCustom2.DisplayPosition")));
            this.PitchText.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("PitchText.ButtonCustom2.Image")));
            this.PitchText.ButtonCustom2.Text = resources.GetString("PitchText.ButtonCustom2.Text");
            this.PitchText.Name = "PitchText";
            this.PitchText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PitchText_KeyPress);
            // InnerRadiustext
            this.InnerRadiustext.Border.Class = "TextBoxBorder";
            this.InnerRadiustext.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            resources.ApplyResources(this.InnerRadiustext, "InnerRadiustext");
            this.InnerRadiustext.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("InnerRadiustext.ButtonCustom.DisplayPosition")));
            this.InnerRadiustext.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("InnerRadiustext.ButtonCustom.Image")));
            this.InnerRadiustext.ButtonCustom.Text = resources.GetString("InnerRadiustext.ButtonCustom.Text");
            this.InnerRadiustext.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("InnerRadiustext.ButtonCustom2.DisplayPosition")));
            this.InnerRadiustext.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("InnerRadiustext.ButtonCustom2.Image")));
            this.InnerRadiustext.ButtonCustom2.Text = resources.GetString("InnerRadiustext.ButtonCustom2.Text");
            this.InnerRadiustext.Name = "InnerRadiustext";
            this.InnerRadiustext.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InnerRadiustext_KeyPress);
            // radioButton1
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            // radioButton2
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            // DrawSprialForm
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.InnerRadiustext);
            this.Controls.Add(this.PitchText);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.buttonX1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DrawSprialForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DrawSprialForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX PitchText;
        private DevComponents.DotNetBar.Controls.TextBoxX InnerRadiustext;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
    }
}
