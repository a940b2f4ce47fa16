namespace EvdeVio.Object.Dialog
{
    partial class UserControl3
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControl3));
            this.comboBox_TurnStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.textBox_InOffsetGap = new NumericTextBox.NumericTextBox();
            this.textBox_InOffsetTimes = new NumericTextBox.NumericTextBox();
            this.textBox_OutOffsetGap = new NumericTextBox.NumericTextBox();
            this.textBox_OutOffsetTimes = new NumericTextBox.NumericTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBox_TurnStyle
            // 
            resources.ApplyResources(this.comboBox_TurnStyle, "comboBox_TurnStyle");
            this.comboBox_TurnStyle.DisplayMember = "Text";
            this.comboBox_TurnStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_TurnStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.comboBox_TurnStyle, resources.GetString("comboBox_TurnStyle.Error"));
            this.comboBox_TurnStyle.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.comboBox_TurnStyle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox_TurnStyle.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.comboBox_TurnStyle, ((int)(resources.GetObject("comboBox_TurnStyle.IconPadding"))));
            this.comboBox_TurnStyle.Items.AddRange(new object[] {
            this.comboItem3,
            this.comboItem4});
            this.comboBox_TurnStyle.Name = "comboBox_TurnStyle";
            this.comboBox_TurnStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBox_TurnStyle.SelectedIndexChanged += new System.EventHandler(this.comboBox_TurnStyle_SelectedIndexChanged);
            // 
            // comboItem3
            // 
            resources.ApplyResources(this.comboItem3, "comboItem3");
            // 
            // comboItem4
            // 
            resources.ApplyResources(this.comboItem4, "comboItem4");
            // 
            // labelX12
            // 
            resources.ApplyResources(this.labelX12, "labelX12");
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX12, resources.GetString("labelX12.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX12, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX12.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX12, ((int)(resources.GetObject("labelX12.IconPadding"))));
            this.labelX12.Name = "labelX12";
            // 
            // labelX10
            // 
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX10, resources.GetString("labelX10.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX10.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX10, ((int)(resources.GetObject("labelX10.IconPadding"))));
            this.labelX10.Name = "labelX10";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX1, resources.GetString("labelX1.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX1, ((int)(resources.GetObject("labelX1.IconPadding"))));
            this.labelX1.Name = "labelX1";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX2, resources.GetString("labelX2.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX2, ((int)(resources.GetObject("labelX2.IconPadding"))));
            this.labelX2.Name = "labelX2";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX3, resources.GetString("labelX3.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX3, ((int)(resources.GetObject("labelX3.IconPadding"))));
            this.labelX3.Name = "labelX3";
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // textBox_InOffsetGap
            // 
            resources.ApplyResources(this.textBox_InOffsetGap, "textBox_InOffsetGap");
            this.textBox_InOffsetGap.AllowEmptyText = false;
            this.textBox_InOffsetGap.AllowEqualToMaximumLimit = true;
            this.textBox_InOffsetGap.AllowEqualToMinimumLimit = true;
            this.textBox_InOffsetGap.AllowIntegersOnly = false;
            this.textBox_InOffsetGap.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.textBox_InOffsetGap, resources.GetString("textBox_InOffsetGap.Error"));
            this.textBox_InOffsetGap.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.textBox_InOffsetGap, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox_InOffsetGap.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBox_InOffsetGap, ((int)(resources.GetObject("textBox_InOffsetGap.IconPadding"))));
            this.textBox_InOffsetGap.MaximumAllowed = 3.4028E+38F;
            this.textBox_InOffsetGap.MinimumAllowed = 0.0001F;
            this.textBox_InOffsetGap.Name = "textBox_InOffsetGap";
            this.textBox_InOffsetGap.NegativeNotAllowed = true;
            this.textBox_InOffsetGap.ShowErrorMessageAtTextChange = true;
            this.textBox_InOffsetGap.ShowScientificNotations = false;
            this.textBox_InOffsetGap.ShowWatermarkText = true;
            this.textBox_InOffsetGap.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.textBox_InOffsetGap.TextBoxValue = 2F;
            this.textBox_InOffsetGap.TextFormat = "g5";
            this.textBox_InOffsetGap.Tooltip = "";
            this.textBox_InOffsetGap.WatermarkText = "";
            this.textBox_InOffsetGap.ZeroNotAllowed = true;
            this.textBox_InOffsetGap.TextChanged += new System.EventHandler(this.textBox_InOffsetGap_TextChanged);
            // 
            // textBox_InOffsetTimes
            // 
            resources.ApplyResources(this.textBox_InOffsetTimes, "textBox_InOffsetTimes");
            this.textBox_InOffsetTimes.AllowEmptyText = false;
            this.textBox_InOffsetTimes.AllowEqualToMaximumLimit = true;
            this.textBox_InOffsetTimes.AllowEqualToMinimumLimit = true;
            this.textBox_InOffsetTimes.AllowIntegersOnly = true;
            this.textBox_InOffsetTimes.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.textBox_InOffsetTimes, resources.GetString("textBox_InOffsetTimes.Error"));
            this.textBox_InOffsetTimes.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.textBox_InOffsetTimes, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox_InOffsetTimes.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBox_InOffsetTimes, ((int)(resources.GetObject("textBox_InOffsetTimes.IconPadding"))));
            this.textBox_InOffsetTimes.MaximumAllowed = 3.4028E+38F;
            this.textBox_InOffsetTimes.MinimumAllowed = 0F;
            this.textBox_InOffsetTimes.Name = "textBox_InOffsetTimes";
            this.textBox_InOffsetTimes.NegativeNotAllowed = true;
            this.textBox_InOffsetTimes.ShowErrorMessageAtTextChange = true;
            this.textBox_InOffsetTimes.ShowScientificNotations = false;
            this.textBox_InOffsetTimes.ShowWatermarkText = true;
            this.textBox_InOffsetTimes.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.textBox_InOffsetTimes.TextBoxValue = 2F;
            this.textBox_InOffsetTimes.TextFormat = "g5";
            this.textBox_InOffsetTimes.Tooltip = "";
            this.textBox_InOffsetTimes.WatermarkText = "";
            this.textBox_InOffsetTimes.ZeroNotAllowed = false;
            this.textBox_InOffsetTimes.TextChanged += new System.EventHandler(this.textBox_InOffsetTimes_TextChanged);
            // 
            // textBox_OutOffsetGap
            // 
            resources.ApplyResources(this.textBox_OutOffsetGap, "textBox_OutOffsetGap");
            this.textBox_OutOffsetGap.AllowEmptyText = false;
            this.textBox_OutOffsetGap.AllowEqualToMaximumLimit = true;
            this.textBox_OutOffsetGap.AllowEqualToMinimumLimit = true;
            this.textBox_OutOffsetGap.AllowIntegersOnly = false;
            this.textBox_OutOffsetGap.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.textBox_OutOffsetGap, resources.GetString("textBox_OutOffsetGap.Error"));
            this.textBox_OutOffsetGap.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.textBox_OutOffsetGap, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox_OutOffsetGap.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBox_OutOffsetGap, ((int)(resources.GetObject("textBox_OutOffsetGap.IconPadding"))));
            this.textBox_OutOffsetGap.MaximumAllowed = 3.4028E+38F;
            this.textBox_OutOffsetGap.MinimumAllowed = 0.0001F;
            this.textBox_OutOffsetGap.Name = "textBox_OutOffsetGap";
            this.textBox_OutOffsetGap.NegativeNotAllowed = true;
            this.textBox_OutOffsetGap.ShowErrorMessageAtTextChange = true;
            this.textBox_OutOffsetGap.ShowScientificNotations = false;
            this.textBox_OutOffsetGap.ShowWatermarkText = true;
            this.textBox_OutOffsetGap.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.textBox_OutOffsetGap.TextBoxValue = 2F;
            this.textBox_OutOffsetGap.TextFormat = "g5";
            this.textBox_OutOffsetGap.Tooltip = "";
            this.textBox_OutOffsetGap.WatermarkText = "";
            this.textBox_OutOffsetGap.ZeroNotAllowed = true;
            this.textBox_OutOffsetGap.TextChanged += new System.EventHandler(this.textBox_OutOffsetGap_TextChanged);
            // 
            // textBox_OutOffsetTimes
            // 
            resources.ApplyResources(this.textBox_OutOffsetTimes, "textBox_OutOffsetTimes");
            this.textBox_OutOffsetTimes.AllowEmptyText = false;
            this.textBox_OutOffsetTimes.AllowEqualToMaximumLimit = true;
            this.textBox_OutOffsetTimes.AllowEqualToMinimumLimit = true;
            this.textBox_OutOffsetTimes.AllowIntegersOnly = true;
            this.textBox_OutOffsetTimes.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.textBox_OutOffsetTimes, resources.GetString("textBox_OutOffsetTimes.Error"));
            this.textBox_OutOffsetTimes.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.textBox_OutOffsetTimes, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox_OutOffsetTimes.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBox_OutOffsetTimes, ((int)(resources.GetObject("textBox_OutOffsetTimes.IconPadding"))));
            this.textBox_OutOffsetTimes.MaximumAllowed = 3.4028E+38F;
            this.textBox_OutOffsetTimes.MinimumAllowed = 0F;
            this.textBox_OutOffsetTimes.Name = "textBox_OutOffsetTimes";
            this.textBox_OutOffsetTimes.NegativeNotAllowed = true;
            this.textBox_OutOffsetTimes.ShowErrorMessageAtTextChange = true;
            this.textBox_OutOffsetTimes.ShowScientificNotations = false;
            this.textBox_OutOffsetTimes.ShowWatermarkText = true;
            this.textBox_OutOffsetTimes.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.textBox_OutOffsetTimes.TextBoxValue = 2F;
            this.textBox_OutOffsetTimes.TextFormat = "g5";
            this.textBox_OutOffsetTimes.Tooltip = "";
            this.textBox_OutOffsetTimes.WatermarkText = "";
            this.textBox_OutOffsetTimes.ZeroNotAllowed = false;
            this.textBox_OutOffsetTimes.TextChanged += new System.EventHandler(this.textBox_OutOffsetTimes_TextChanged);
            // 
            // UserControl3
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.textBox_OutOffsetTimes);
            this.Controls.Add(this.textBox_OutOffsetGap);
            this.Controls.Add(this.textBox_InOffsetTimes);
            this.Controls.Add(this.textBox_InOffsetGap);
            this.Controls.Add(this.comboBox_TurnStyle);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.labelX12);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX10);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "UserControl3";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_TurnStyle;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private NumericTextBox.NumericTextBox textBox_InOffsetGap;
        private NumericTextBox.NumericTextBox textBox_InOffsetTimes;
        private NumericTextBox.NumericTextBox textBox_OutOffsetGap;
        private NumericTextBox.NumericTextBox textBox_OutOffsetTimes;
    }
}
