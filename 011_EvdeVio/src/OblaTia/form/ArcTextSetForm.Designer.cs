namespace OblaTia.form
{
    partial class ArcTextSetForm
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArcTextSetForm));
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2_cancel = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxX1_Anticlock = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX2_inner = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.textBox_startAngle = new NumericTextBox.NumericTextBox();
            this.textBox_endAngle = new NumericTextBox.NumericTextBox();
            this.textBox_radius = new NumericTextBox.NumericTextBox();
            this.SuspendLayout();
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
            // buttonX2_cancel
            // 
            this.buttonX2_cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2_cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX2_cancel, "buttonX2_cancel");
            this.buttonX2_cancel.Name = "buttonX2_cancel";
            this.buttonX2_cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2_cancel.Click += new System.EventHandler(this.buttonX2_cancel_Click);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // 
            // checkBoxX1_Anticlock
            // 
            this.checkBoxX1_Anticlock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxX1_Anticlock, "checkBoxX1_Anticlock");
            this.checkBoxX1_Anticlock.Name = "checkBoxX1_Anticlock";
            this.checkBoxX1_Anticlock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxX2_inner
            // 
            this.checkBoxX2_inner.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxX2_inner, "checkBoxX2_inner");
            this.checkBoxX2_inner.Name = "checkBoxX2_inner";
            this.checkBoxX2_inner.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // textBox_startAngle
            // 
            this.textBox_startAngle.AllowEmptyText = false;
            this.textBox_startAngle.AllowEqualToMaximumLimit = true;
            this.textBox_startAngle.AllowEqualToMinimumLimit = true;
            this.textBox_startAngle.AllowIntegersOnly = false;
            this.textBox_startAngle.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.textBox_startAngle, "textBox_startAngle");
            this.textBox_startAngle.MaximumAllowed = 3.402823E+38F;
            this.textBox_startAngle.MinimumAllowed = -3.402823E+38F;
            this.textBox_startAngle.Name = "textBox_startAngle";
            this.textBox_startAngle.NegativeNotAllowed = false;
            this.textBox_startAngle.ShowErrorMessageAtTextChange = true;
            this.textBox_startAngle.ShowScientificNotations = false;
            this.textBox_startAngle.ShowWatermarkText = true;
            this.textBox_startAngle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.textBox_startAngle.TextBoxValue = 0F;
            this.textBox_startAngle.TextFormat = "g5";
            this.textBox_startAngle.Tooltip = "";
            this.textBox_startAngle.WatermarkText = "";
            this.textBox_startAngle.ZeroNotAllowed = false;
            // 
            // textBox_endAngle
            // 
            this.textBox_endAngle.AllowEmptyText = false;
            this.textBox_endAngle.AllowEqualToMaximumLimit = true;
            this.textBox_endAngle.AllowEqualToMinimumLimit = true;
            this.textBox_endAngle.AllowIntegersOnly = false;
            this.textBox_endAngle.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.textBox_endAngle, "textBox_endAngle");
            this.textBox_endAngle.MaximumAllowed = 3.402823E+38F;
            this.textBox_endAngle.MinimumAllowed = -3.402823E+38F;
            this.textBox_endAngle.Name = "textBox_endAngle";
            this.textBox_endAngle.NegativeNotAllowed = false;
            this.textBox_endAngle.ShowErrorMessageAtTextChange = true;
            this.textBox_endAngle.ShowScientificNotations = false;
            this.textBox_endAngle.ShowWatermarkText = true;
            this.textBox_endAngle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.textBox_endAngle.TextBoxValue = 0F;
            this.textBox_endAngle.TextFormat = "g5";
            this.textBox_endAngle.Tooltip = "";
            this.textBox_endAngle.WatermarkText = "";
            this.textBox_endAngle.ZeroNotAllowed = false;
            // 
            // textBox_radius
            // 
            this.textBox_radius.AllowEmptyText = false;
            this.textBox_radius.AllowEqualToMaximumLimit = true;
            this.textBox_radius.AllowEqualToMinimumLimit = true;
            this.textBox_radius.AllowIntegersOnly = false;
            this.textBox_radius.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.textBox_radius, "textBox_radius");
            this.textBox_radius.MaximumAllowed = 3.402823E+38F;
            this.textBox_radius.MinimumAllowed = 0F;
            this.textBox_radius.Name = "textBox_radius";
            this.textBox_radius.NegativeNotAllowed = true;
            this.textBox_radius.ShowErrorMessageAtTextChange = true;
            this.textBox_radius.ShowScientificNotations = false;
            this.textBox_radius.ShowWatermarkText = true;
            this.textBox_radius.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.textBox_radius.TextBoxValue = 0F;
            this.textBox_radius.TextFormat = "g5";
            this.textBox_radius.Tooltip = "";
            this.textBox_radius.WatermarkText = "";
            this.textBox_radius.ZeroNotAllowed = false;
            // 
            // ArcTextSetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox_radius);
            this.Controls.Add(this.textBox_endAngle);
            this.Controls.Add(this.textBox_startAngle);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.checkBoxX2_inner);
            this.Controls.Add(this.checkBoxX1_Anticlock);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.buttonX2_cancel);
            this.Controls.Add(this.buttonX_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArcTextSetForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ArcTextSetForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.ButtonX buttonX_OK;
        private DevComponents.DotNetBar.ButtonX buttonX2_cancel;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1_Anticlock;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX2_inner;
        private DevComponents.DotNetBar.LabelX labelX2;
        private NumericTextBox.NumericTextBox textBox_startAngle;
        private NumericTextBox.NumericTextBox textBox_endAngle;
        private NumericTextBox.NumericTextBox textBox_radius;
    }
}
