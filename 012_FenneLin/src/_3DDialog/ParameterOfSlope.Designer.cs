namespace FenneLin._3DDialog
{
    partial class ParameterOfSlope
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterOfSlope));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_surroundX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_surroundY = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.txt_SlopeX0 = new NumericTextBox.NumericTextBox();
            this.txt_SlopeY0 = new NumericTextBox.NumericTextBox();
            this.txt_SlopeZ0 = new NumericTextBox.NumericTextBox();
            this.txt_SlopeX1 = new NumericTextBox.NumericTextBox();
            this.txt_SlopeY1 = new NumericTextBox.NumericTextBox();
            this.txt_SlopeZ1 = new NumericTextBox.NumericTextBox();
            this.checkBox_method2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_method1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.TextBox_Angle = new NumericTextBox.NumericTextBox();
            this.TextBox_Width = new NumericTextBox.NumericTextBox();
            this.Text_Length = new NumericTextBox.NumericTextBox();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.label_Width = new DevComponents.DotNetBar.LabelX();
            this.label_Length = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX1, resources.GetString("labelX1.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX1, ((int)(resources.GetObject("labelX1.IconPadding"))));
            this.labelX1.Name = "labelX1";
            this.labelX1.WordWrap = true;
            // 
            // checkBox_surroundX
            // 
            resources.ApplyResources(this.checkBox_surroundX, "checkBox_surroundX");
            // 
            // 
            // 
            this.checkBox_surroundX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_surroundX.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBox_surroundX.Checked = true;
            this.checkBox_surroundX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_surroundX.CheckValue = "Y";
            this.errorProvider1.SetError(this.checkBox_surroundX, resources.GetString("checkBox_surroundX.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBox_surroundX, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBox_surroundX.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBox_surroundX, ((int)(resources.GetObject("checkBox_surroundX.IconPadding"))));
            this.checkBox_surroundX.Name = "checkBox_surroundX";
            this.checkBox_surroundX.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_surroundX.CheckedChanged += new System.EventHandler(this.checkBox_surroundX_CheckedChanged);
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX2, resources.GetString("labelX2.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX2, ((int)(resources.GetObject("labelX2.IconPadding"))));
            this.labelX2.Name = "labelX2";
            this.labelX2.WordWrap = true;
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX3, resources.GetString("labelX3.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX3, ((int)(resources.GetObject("labelX3.IconPadding"))));
            this.labelX3.Name = "labelX3";
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX4, resources.GetString("labelX4.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX4, ((int)(resources.GetObject("labelX4.IconPadding"))));
            this.labelX4.Name = "labelX4";
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX5, resources.GetString("labelX5.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX5, ((int)(resources.GetObject("labelX5.IconPadding"))));
            this.labelX5.Name = "labelX5";
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX6, resources.GetString("labelX6.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX6.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX6, ((int)(resources.GetObject("labelX6.IconPadding"))));
            this.labelX6.Name = "labelX6";
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX7, resources.GetString("labelX7.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX7.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX7, ((int)(resources.GetObject("labelX7.IconPadding"))));
            this.labelX7.Name = "labelX7";
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX8, resources.GetString("labelX8.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX8.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX8, ((int)(resources.GetObject("labelX8.IconPadding"))));
            this.labelX8.Name = "labelX8";
            // 
            // checkBox_surroundY
            // 
            resources.ApplyResources(this.checkBox_surroundY, "checkBox_surroundY");
            // 
            // 
            // 
            this.checkBox_surroundY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_surroundY.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.errorProvider1.SetError(this.checkBox_surroundY, resources.GetString("checkBox_surroundY.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBox_surroundY, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBox_surroundY.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBox_surroundY, ((int)(resources.GetObject("checkBox_surroundY.IconPadding"))));
            this.checkBox_surroundY.Name = "checkBox_surroundY";
            this.checkBox_surroundY.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_surroundY.CheckedChanged += new System.EventHandler(this.checkBox_surroundY_CheckedChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // txt_SlopeX0
            // 
            resources.ApplyResources(this.txt_SlopeX0, "txt_SlopeX0");
            this.txt_SlopeX0.AllowEmptyText = false;
            this.txt_SlopeX0.AllowEqualToMaximumLimit = true;
            this.txt_SlopeX0.AllowEqualToMinimumLimit = true;
            this.txt_SlopeX0.AllowIntegersOnly = false;
            this.txt_SlopeX0.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.txt_SlopeX0, resources.GetString("txt_SlopeX0.Error"));
            this.txt_SlopeX0.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.txt_SlopeX0, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txt_SlopeX0.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txt_SlopeX0, ((int)(resources.GetObject("txt_SlopeX0.IconPadding"))));
            this.txt_SlopeX0.MaximumAllowed = 3.402823E+38F;
            this.txt_SlopeX0.MinimumAllowed = -3.402823E+38F;
            this.txt_SlopeX0.Name = "txt_SlopeX0";
            this.txt_SlopeX0.NegativeNotAllowed = false;
            this.txt_SlopeX0.ShowErrorMessageAtTextChange = true;
            this.txt_SlopeX0.ShowScientificNotations = false;
            this.txt_SlopeX0.ShowWatermarkText = true;
            this.txt_SlopeX0.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.txt_SlopeX0.TextBoxValue = 0F;
            this.txt_SlopeX0.TextFormat = "g5";
            this.txt_SlopeX0.Tooltip = "";
            this.txt_SlopeX0.WatermarkText = "";
            this.txt_SlopeX0.ZeroNotAllowed = false;
            this.txt_SlopeX0.TextChanged += new System.EventHandler(this.txt_SlopeX0_TextChanged);
            // 
            // txt_SlopeY0
            // 
            resources.ApplyResources(this.txt_SlopeY0, "txt_SlopeY0");
            this.txt_SlopeY0.AllowEmptyText = false;
            this.txt_SlopeY0.AllowEqualToMaximumLimit = true;
            this.txt_SlopeY0.AllowEqualToMinimumLimit = true;
            this.txt_SlopeY0.AllowIntegersOnly = false;
            this.txt_SlopeY0.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.txt_SlopeY0, resources.GetString("txt_SlopeY0.Error"));
            this.txt_SlopeY0.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.txt_SlopeY0, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txt_SlopeY0.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txt_SlopeY0, ((int)(resources.GetObject("txt_SlopeY0.IconPadding"))));
            this.txt_SlopeY0.MaximumAllowed = 3.402823E+38F;
            this.txt_SlopeY0.MinimumAllowed = -3.402823E+38F;
            this.txt_SlopeY0.Name = "txt_SlopeY0";
            this.txt_SlopeY0.NegativeNotAllowed = false;
            this.txt_SlopeY0.ShowErrorMessageAtTextChange = true;
            this.txt_SlopeY0.ShowScientificNotations = false;
            this.txt_SlopeY0.ShowWatermarkText = true;
            this.txt_SlopeY0.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.txt_SlopeY0.TextBoxValue = 0F;
            this.txt_SlopeY0.TextFormat = "g5";
            this.txt_SlopeY0.Tooltip = "";
            this.txt_SlopeY0.WatermarkText = "";
            this.txt_SlopeY0.ZeroNotAllowed = false;
            this.txt_SlopeY0.TextChanged += new System.EventHandler(this.txt_SlopeY0_TextChanged);
            // 
            // txt_SlopeZ0
            // 
            resources.ApplyResources(this.txt_SlopeZ0, "txt_SlopeZ0");
            this.txt_SlopeZ0.AllowEmptyText = false;
            this.txt_SlopeZ0.AllowEqualToMaximumLimit = true;
            this.txt_SlopeZ0.AllowEqualToMinimumLimit = true;
            this.txt_SlopeZ0.AllowIntegersOnly = false;
            this.txt_SlopeZ0.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.txt_SlopeZ0, resources.GetString("txt_SlopeZ0.Error"));
            this.txt_SlopeZ0.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.txt_SlopeZ0, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txt_SlopeZ0.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txt_SlopeZ0, ((int)(resources.GetObject("txt_SlopeZ0.IconPadding"))));
            this.txt_SlopeZ0.MaximumAllowed = 3.402823E+38F;
            this.txt_SlopeZ0.MinimumAllowed = -3.402823E+38F;
            this.txt_SlopeZ0.Name = "txt_SlopeZ0";
            this.txt_SlopeZ0.NegativeNotAllowed = false;
            this.txt_SlopeZ0.ShowErrorMessageAtTextChange = true;
            this.txt_SlopeZ0.ShowScientificNotations = false;
            this.txt_SlopeZ0.ShowWatermarkText = true;
            this.txt_SlopeZ0.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.txt_SlopeZ0.TextBoxValue = 0F;
            this.txt_SlopeZ0.TextFormat = "g5";
            this.txt_SlopeZ0.Tooltip = "";
            this.txt_SlopeZ0.WatermarkText = "";
            this.txt_SlopeZ0.ZeroNotAllowed = false;
            this.txt_SlopeZ0.TextChanged += new System.EventHandler(this.txt_SlopeZ0_TextChanged);
            // 
            // txt_SlopeX1
            // 
            resources.ApplyResources(this.txt_SlopeX1, "txt_SlopeX1");
            this.txt_SlopeX1.AllowEmptyText = false;
            this.txt_SlopeX1.AllowEqualToMaximumLimit = true;
            this.txt_SlopeX1.AllowEqualToMinimumLimit = true;
            this.txt_SlopeX1.AllowIntegersOnly = false;
            this.txt_SlopeX1.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.txt_SlopeX1, resources.GetString("txt_SlopeX1.Error"));
            this.txt_SlopeX1.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.txt_SlopeX1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txt_SlopeX1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txt_SlopeX1, ((int)(resources.GetObject("txt_SlopeX1.IconPadding"))));
            this.txt_SlopeX1.MaximumAllowed = 3.402823E+38F;
            this.txt_SlopeX1.MinimumAllowed = -3.402823E+38F;
            this.txt_SlopeX1.Name = "txt_SlopeX1";
            this.txt_SlopeX1.NegativeNotAllowed = false;
            this.txt_SlopeX1.ShowErrorMessageAtTextChange = true;
            this.txt_SlopeX1.ShowScientificNotations = false;
            this.txt_SlopeX1.ShowWatermarkText = true;
            this.txt_SlopeX1.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.txt_SlopeX1.TextBoxValue = 0F;
            this.txt_SlopeX1.TextFormat = "g5";
            this.txt_SlopeX1.Tooltip = "";
            this.txt_SlopeX1.WatermarkText = "";
            this.txt_SlopeX1.ZeroNotAllowed = false;
            this.txt_SlopeX1.TextChanged += new System.EventHandler(this.txt_SlopeX1_TextChanged);
            // 
            // txt_SlopeY1
            // 
            resources.ApplyResources(this.txt_SlopeY1, "txt_SlopeY1");
            this.txt_SlopeY1.AllowEmptyText = false;
            this.txt_SlopeY1.AllowEqualToMaximumLimit = true;
            this.txt_SlopeY1.AllowEqualToMinimumLimit = true;
            this.txt_SlopeY1.AllowIntegersOnly = false;
            this.txt_SlopeY1.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.txt_SlopeY1, resources.GetString("txt_SlopeY1.Error"));
            this.txt_SlopeY1.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.txt_SlopeY1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txt_SlopeY1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txt_SlopeY1, ((int)(resources.GetObject("txt_SlopeY1.IconPadding"))));
            this.txt_SlopeY1.MaximumAllowed = 3.402823E+38F;
            this.txt_SlopeY1.MinimumAllowed = -3.402823E+38F;
            this.txt_SlopeY1.Name = "txt_SlopeY1";
            this.txt_SlopeY1.NegativeNotAllowed = false;
            this.txt_SlopeY1.ShowErrorMessageAtTextChange = true;
            this.txt_SlopeY1.ShowScientificNotations = false;
            this.txt_SlopeY1.ShowWatermarkText = true;
            this.txt_SlopeY1.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.txt_SlopeY1.TextBoxValue = 0F;
            this.txt_SlopeY1.TextFormat = "g5";
            this.txt_SlopeY1.Tooltip = "";
            this.txt_SlopeY1.WatermarkText = "";
            this.txt_SlopeY1.ZeroNotAllowed = false;
            this.txt_SlopeY1.TextChanged += new System.EventHandler(this.txt_SlopeY1_TextChanged);
            // 
            // txt_SlopeZ1
            // 
            resources.ApplyResources(this.txt_SlopeZ1, "txt_SlopeZ1");
            this.txt_SlopeZ1.AllowEmptyText = false;
            this.txt_SlopeZ1.AllowEqualToMaximumLimit = true;
            this.txt_SlopeZ1.AllowEqualToMinimumLimit = true;
            this.txt_SlopeZ1.AllowIntegersOnly = false;
            this.txt_SlopeZ1.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.txt_SlopeZ1, resources.GetString("txt_SlopeZ1.Error"));
            this.txt_SlopeZ1.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.txt_SlopeZ1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txt_SlopeZ1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txt_SlopeZ1, ((int)(resources.GetObject("txt_SlopeZ1.IconPadding"))));
            this.txt_SlopeZ1.MaximumAllowed = 3.402823E+38F;
            this.txt_SlopeZ1.MinimumAllowed = -3.402823E+38F;
            this.txt_SlopeZ1.Name = "txt_SlopeZ1";
            this.txt_SlopeZ1.NegativeNotAllowed = false;
            this.txt_SlopeZ1.ShowErrorMessageAtTextChange = true;
            this.txt_SlopeZ1.ShowScientificNotations = false;
            this.txt_SlopeZ1.ShowWatermarkText = true;
            this.txt_SlopeZ1.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.txt_SlopeZ1.TextBoxValue = 0F;
            this.txt_SlopeZ1.TextFormat = "g5";
            this.txt_SlopeZ1.Tooltip = "";
            this.txt_SlopeZ1.WatermarkText = "";
            this.txt_SlopeZ1.ZeroNotAllowed = false;
            this.txt_SlopeZ1.TextChanged += new System.EventHandler(this.txt_SlopeZ1_TextChanged);
            // 
            // checkBox_method2
            // 
            resources.ApplyResources(this.checkBox_method2, "checkBox_method2");
            // 
            // 
            // 
            this.checkBox_method2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBox_method2, resources.GetString("checkBox_method2.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBox_method2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBox_method2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBox_method2, ((int)(resources.GetObject("checkBox_method2.IconPadding"))));
            this.checkBox_method2.Name = "checkBox_method2";
            this.checkBox_method2.CheckedChanged += new System.EventHandler(this.checkBox_method2_CheckedChanged);
            // 
            // checkBox_method1
            // 
            resources.ApplyResources(this.checkBox_method1, "checkBox_method1");
            // 
            // 
            // 
            this.checkBox_method1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBox_method1, resources.GetString("checkBox_method1.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBox_method1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBox_method1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBox_method1, ((int)(resources.GetObject("checkBox_method1.IconPadding"))));
            this.checkBox_method1.Name = "checkBox_method1";
            this.checkBox_method1.CheckedChanged += new System.EventHandler(this.checkBox_method1_CheckedChanged);
            // 
            // TextBox_Angle
            // 
            resources.ApplyResources(this.TextBox_Angle, "TextBox_Angle");
            this.TextBox_Angle.AllowEmptyText = false;
            this.TextBox_Angle.AllowEqualToMaximumLimit = true;
            this.TextBox_Angle.AllowEqualToMinimumLimit = true;
            this.TextBox_Angle.AllowIntegersOnly = false;
            this.TextBox_Angle.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.TextBox_Angle, resources.GetString("TextBox_Angle.Error"));
            this.TextBox_Angle.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.TextBox_Angle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("TextBox_Angle.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.TextBox_Angle, ((int)(resources.GetObject("TextBox_Angle.IconPadding"))));
            this.TextBox_Angle.MaximumAllowed = 360F;
            this.TextBox_Angle.MinimumAllowed = 0F;
            this.TextBox_Angle.Name = "TextBox_Angle";
            this.TextBox_Angle.NegativeNotAllowed = true;
            this.TextBox_Angle.ShowErrorMessageAtTextChange = true;
            this.TextBox_Angle.ShowScientificNotations = false;
            this.TextBox_Angle.ShowWatermarkText = true;
            this.TextBox_Angle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.TextBox_Angle.TextBoxValue = 0F;
            this.TextBox_Angle.TextFormat = "g5";
            this.TextBox_Angle.Tooltip = "";
            this.TextBox_Angle.WatermarkText = "";
            this.TextBox_Angle.ZeroNotAllowed = false;
            this.TextBox_Angle.TextChanged += new System.EventHandler(this.TextBox_Angle_TextChanged);
            // 
            // TextBox_Width
            // 
            resources.ApplyResources(this.TextBox_Width, "TextBox_Width");
            this.TextBox_Width.AllowEmptyText = false;
            this.TextBox_Width.AllowEqualToMaximumLimit = true;
            this.TextBox_Width.AllowEqualToMinimumLimit = false;
            this.TextBox_Width.AllowIntegersOnly = false;
            this.TextBox_Width.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.TextBox_Width, resources.GetString("TextBox_Width.Error"));
            this.TextBox_Width.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.TextBox_Width, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("TextBox_Width.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.TextBox_Width, ((int)(resources.GetObject("TextBox_Width.IconPadding"))));
            this.TextBox_Width.MaximumAllowed = 3.402823E+38F;
            this.TextBox_Width.MinimumAllowed = 0F;
            this.TextBox_Width.Name = "TextBox_Width";
            this.TextBox_Width.NegativeNotAllowed = true;
            this.TextBox_Width.ShowErrorMessageAtTextChange = true;
            this.TextBox_Width.ShowScientificNotations = false;
            this.TextBox_Width.ShowWatermarkText = true;
            this.TextBox_Width.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.TextBox_Width.TextBoxValue = 1F;
            this.TextBox_Width.TextFormat = "g5";
            this.TextBox_Width.Tooltip = "";
            this.TextBox_Width.WatermarkText = "";
            this.TextBox_Width.ZeroNotAllowed = true;
            this.TextBox_Width.TextChanged += new System.EventHandler(this.TextBox_Width_TextChanged);
            // 
            // Text_Length
            // 
            resources.ApplyResources(this.Text_Length, "Text_Length");
            this.Text_Length.AllowEmptyText = false;
            this.Text_Length.AllowEqualToMaximumLimit = true;
            this.Text_Length.AllowEqualToMinimumLimit = false;
            this.Text_Length.AllowIntegersOnly = false;
            this.Text_Length.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.Text_Length, resources.GetString("Text_Length.Error"));
            this.Text_Length.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.Text_Length, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("Text_Length.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.Text_Length, ((int)(resources.GetObject("Text_Length.IconPadding"))));
            this.Text_Length.MaximumAllowed = 3.402823E+38F;
            this.Text_Length.MinimumAllowed = 0F;
            this.Text_Length.Name = "Text_Length";
            this.Text_Length.NegativeNotAllowed = true;
            this.Text_Length.ShowErrorMessageAtTextChange = true;
            this.Text_Length.ShowScientificNotations = false;
            this.Text_Length.ShowWatermarkText = true;
            this.Text_Length.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.Text_Length.TextBoxValue = 1F;
            this.Text_Length.TextFormat = "g5";
            this.Text_Length.Tooltip = "";
            this.Text_Length.WatermarkText = "";
            this.Text_Length.ZeroNotAllowed = true;
            this.Text_Length.TextChanged += new System.EventHandler(this.Text_Length_TextChanged);
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX9, resources.GetString("labelX9.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX9.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX9, ((int)(resources.GetObject("labelX9.IconPadding"))));
            this.labelX9.Name = "labelX9";
            // 
            // label_Width
            // 
            resources.ApplyResources(this.label_Width, "label_Width");
            // 
            // 
            // 
            this.label_Width.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.label_Width, resources.GetString("label_Width.Error"));
            this.errorProvider1.SetIconAlignment(this.label_Width, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label_Width.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label_Width, ((int)(resources.GetObject("label_Width.IconPadding"))));
            this.label_Width.Name = "label_Width";
            // 
            // label_Length
            // 
            resources.ApplyResources(this.label_Length, "label_Length");
            // 
            // 
            // 
            this.label_Length.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.label_Length, resources.GetString("label_Length.Error"));
            this.errorProvider1.SetIconAlignment(this.label_Length, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label_Length.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label_Length, ((int)(resources.GetObject("label_Length.IconPadding"))));
            this.label_Length.Name = "label_Length";
            // 
            // ParameterOfSlope
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TextBox_Angle);
            this.Controls.Add(this.TextBox_Width);
            this.Controls.Add(this.Text_Length);
            this.Controls.Add(this.labelX9);
            this.Controls.Add(this.label_Width);
            this.Controls.Add(this.label_Length);
            this.Controls.Add(this.checkBox_method2);
            this.Controls.Add(this.checkBox_method1);
            this.Controls.Add(this.txt_SlopeZ1);
            this.Controls.Add(this.txt_SlopeY1);
            this.Controls.Add(this.txt_SlopeX1);
            this.Controls.Add(this.txt_SlopeZ0);
            this.Controls.Add(this.txt_SlopeY0);
            this.Controls.Add(this.txt_SlopeX0);
            this.Controls.Add(this.checkBox_surroundY);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.labelX6);
            this.Controls.Add(this.labelX7);
            this.Controls.Add(this.labelX8);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.checkBox_surroundX);
            this.Controls.Add(this.labelX1);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ParameterOfSlope";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_surroundX;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_surroundY;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private NumericTextBox.NumericTextBox txt_SlopeZ1;
        private NumericTextBox.NumericTextBox txt_SlopeY1;
        private NumericTextBox.NumericTextBox txt_SlopeX1;
        private NumericTextBox.NumericTextBox txt_SlopeZ0;
        private NumericTextBox.NumericTextBox txt_SlopeY0;
        private NumericTextBox.NumericTextBox txt_SlopeX0;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_method2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_method1;
        private NumericTextBox.NumericTextBox TextBox_Angle;
        private NumericTextBox.NumericTextBox TextBox_Width;
        private NumericTextBox.NumericTextBox Text_Length;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX label_Width;
        private DevComponents.DotNetBar.LabelX label_Length;
    }
}
