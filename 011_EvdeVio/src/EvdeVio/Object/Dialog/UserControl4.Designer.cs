namespace EvdeVio.Object.Dialog
{
    partial class UserControl4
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControl4));
            this.comboBox_TurnStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboBox_OffsetDirection = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.textBox_HelixGap = new NumericTextBox.NumericTextBox();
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
            // comboBox_OffsetDirection
            // 
            resources.ApplyResources(this.comboBox_OffsetDirection, "comboBox_OffsetDirection");
            this.comboBox_OffsetDirection.DisplayMember = "Text";
            this.comboBox_OffsetDirection.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_OffsetDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.comboBox_OffsetDirection, resources.GetString("comboBox_OffsetDirection.Error"));
            this.comboBox_OffsetDirection.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.comboBox_OffsetDirection, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox_OffsetDirection.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.comboBox_OffsetDirection, ((int)(resources.GetObject("comboBox_OffsetDirection.IconPadding"))));
            this.comboBox_OffsetDirection.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2});
            this.comboBox_OffsetDirection.Name = "comboBox_OffsetDirection";
            this.comboBox_OffsetDirection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBox_OffsetDirection.SelectedIndexChanged += new System.EventHandler(this.comboBox_OffsetDirection_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            resources.ApplyResources(this.comboItem1, "comboItem1");
            // 
            // comboItem2
            // 
            resources.ApplyResources(this.comboItem2, "comboItem2");
            // 
            // labelX12
            // 
            resources.ApplyResources(this.labelX12, "labelX12");
            // 
            // 
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX12, resources.GetString("labelX12.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX12, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX12.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX12, ((int)(resources.GetObject("labelX12.IconPadding"))));
            this.labelX12.Name = "labelX12";
            // 
            // labelX11
            // 
            resources.ApplyResources(this.labelX11, "labelX11");
            // 
            // 
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX11, resources.GetString("labelX11.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX11, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX11.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX11, ((int)(resources.GetObject("labelX11.IconPadding"))));
            this.labelX11.Name = "labelX11";
            // 
            // labelX10
            // 
            resources.ApplyResources(this.labelX10, "labelX10");
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX10, resources.GetString("labelX10.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX10.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX10, ((int)(resources.GetObject("labelX10.IconPadding"))));
            this.labelX10.Name = "labelX10";
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // textBox_HelixGap
            // 
            resources.ApplyResources(this.textBox_HelixGap, "textBox_HelixGap");
            this.textBox_HelixGap.AllowEmptyText = false;
            this.textBox_HelixGap.AllowEqualToMaximumLimit = true;
            this.textBox_HelixGap.AllowEqualToMinimumLimit = true;
            this.textBox_HelixGap.AllowIntegersOnly = false;
            this.textBox_HelixGap.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.textBox_HelixGap, resources.GetString("textBox_HelixGap.Error"));
            this.textBox_HelixGap.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.textBox_HelixGap, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox_HelixGap.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBox_HelixGap, ((int)(resources.GetObject("textBox_HelixGap.IconPadding"))));
            this.textBox_HelixGap.MaximumAllowed = 3.402823E+38F;
            this.textBox_HelixGap.MinimumAllowed = 0.0001F;
            this.textBox_HelixGap.Name = "textBox_HelixGap";
            this.textBox_HelixGap.NegativeNotAllowed = true;
            this.textBox_HelixGap.ShowErrorMessageAtTextChange = true;
            this.textBox_HelixGap.ShowScientificNotations = false;
            this.textBox_HelixGap.ShowWatermarkText = true;
            this.textBox_HelixGap.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.textBox_HelixGap.TextBoxValue = 0.2F;
            this.textBox_HelixGap.TextFormat = "g5";
            this.textBox_HelixGap.Tooltip = "";
            this.textBox_HelixGap.WatermarkText = "";
            this.textBox_HelixGap.ZeroNotAllowed = true;
            this.textBox_HelixGap.TextChanged += new System.EventHandler(this.textBox_HelixGap_TextChanged);
            // 
            // UserControl4
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.textBox_HelixGap);
            this.Controls.Add(this.comboBox_TurnStyle);
            this.Controls.Add(this.comboBox_OffsetDirection);
            this.Controls.Add(this.labelX12);
            this.Controls.Add(this.labelX11);
            this.Controls.Add(this.labelX10);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "UserControl4";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_TurnStyle;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_OffsetDirection;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX10;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private NumericTextBox.NumericTextBox textBox_HelixGap;
    }
}
