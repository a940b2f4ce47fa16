namespace EvdeVio.Object.Dialog
{
    partial class UserControl2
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvdeVio.Object.Dialog.UserControl2));
            this.comboBox_Turnstyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboBox_OffsetDirection = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.textBox_OffsetSpace = new NumericTextBox.NumericTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBox_Turnstyle
            // 
            resources.ApplyResources(this.comboBox_Turnstyle, "comboBox_Turnstyle");
            this.comboBox_Turnstyle.DisplayMember = "Text";
            this.comboBox_Turnstyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_Turnstyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.comboBox_Turnstyle, resources.GetString("comboBox_Turnstyle.Error"));
            this.comboBox_Turnstyle.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.comboBox_Turnstyle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox_Turnstyle.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.comboBox_Turnstyle, ((int)(resources.GetObject("comboBox_Turnstyle.IconPadding"))));
            this.comboBox_Turnstyle.Items.AddRange(new object[] {
            this.comboItem3,
            this.comboItem4});
            this.comboBox_Turnstyle.Name = "comboBox_Turnstyle";
            this.comboBox_Turnstyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBox_Turnstyle.SelectedIndexChanged += new System.EventHandler(this.comboBox_Turnstyle_SelectedIndexChanged);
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
            // textBox_OffsetSpace
            // 
            resources.ApplyResources(this.textBox_OffsetSpace, "textBox_OffsetSpace");
            this.textBox_OffsetSpace.AllowEmptyText = false;
            this.textBox_OffsetSpace.AllowEqualToMaximumLimit = true;
            this.textBox_OffsetSpace.AllowEqualToMinimumLimit = true;
            this.textBox_OffsetSpace.AllowIntegersOnly = false;
            this.textBox_OffsetSpace.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.textBox_OffsetSpace, resources.GetString("textBox_OffsetSpace.Error"));
            this.textBox_OffsetSpace.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.textBox_OffsetSpace, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox_OffsetSpace.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBox_OffsetSpace, ((int)(resources.GetObject("textBox_OffsetSpace.IconPadding"))));
            this.textBox_OffsetSpace.MaximumAllowed = 3.402823E+38F;
            this.textBox_OffsetSpace.MinimumAllowed = 0.0001F;
            this.textBox_OffsetSpace.Name = "textBox_OffsetSpace";
            this.textBox_OffsetSpace.NegativeNotAllowed = true;
            this.textBox_OffsetSpace.ShowErrorMessageAtTextChange = true;
            this.textBox_OffsetSpace.ShowScientificNotations = false;
            this.textBox_OffsetSpace.ShowWatermarkText = true;
            this.textBox_OffsetSpace.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.textBox_OffsetSpace.TextBoxValue = 0.2F;
            this.textBox_OffsetSpace.TextFormat = "g5";
            this.textBox_OffsetSpace.Tooltip = "";
            this.textBox_OffsetSpace.WatermarkText = "";
            this.textBox_OffsetSpace.ZeroNotAllowed = true;
            this.textBox_OffsetSpace.TextChanged += new System.EventHandler(this.textBox_OffsetSpace_TextChanged);
            // 
            // UserControl2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.textBox_OffsetSpace);
            this.Controls.Add(this.comboBox_Turnstyle);
            this.Controls.Add(this.comboBox_OffsetDirection);
            this.Controls.Add(this.labelX12);
            this.Controls.Add(this.labelX11);
            this.Controls.Add(this.labelX10);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "UserControl2";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_Turnstyle;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_OffsetDirection;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private NumericTextBox.NumericTextBox textBox_OffsetSpace;
        private Lorderia.Framework.Hatch.HatchPatternOffset m_OffsetPattern = new Lorderia.Framework.Hatch.HatchPatternOffset();
        private _stOffsetHatchData m_stOffsetHatchData;

    }
}
