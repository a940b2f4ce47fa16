namespace JalraNex
{
    partial class RotateMark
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.button_RedPreview = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.numeric_Diameter = new NumericTextBox.NumericTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.numeric_PartSize = new NumericTextBox.NumericTextBox();
            this.checkBox_MoveZero = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.numeric_Accelera = new NumericTextBox.NumericTextBox();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.numeric_PulseNum = new NumericTextBox.NumericTextBox();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.numeric_RotateSpeed = new NumericTextBox.NumericTextBox();
            this.checkBox_Reserve = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_Exit = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.numeric_WaitTime = new NumericTextBox.NumericTextBox();
            this.checkBox_Trigger = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_Select = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_Repeat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textBoxX_PerTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_MarkCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxXTotalTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxXMarkTotalCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_refreshView = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.button_Mark = new DevComponents.DotNetBar.ButtonX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.button_Stop = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textBox_Info = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_MarkStatue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX_ReSet = new DevComponents.DotNetBar.ButtonX();
            this.timer_ExecProcess = new System.Windows.Forms.Timer(this.components);
            this.timer_WorkStatue = new System.Windows.Forms.Timer(this.components);
            this.timer_MoveZero = new System.Windows.Forms.Timer(this.components);
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.numeric_WaitDelay = new NumericTextBox.NumericTextBox();
            this.panelEx1.SuspendLayout();
            this.groupPanel4.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.panelEx1.Controls.Add(this.button_RedPreview);
            this.panelEx1.Controls.Add(this.groupPanel4);
            this.panelEx1.Controls.Add(this.button_Exit);
            this.panelEx1.Controls.Add(this.groupPanel3);
            this.panelEx1.Controls.Add(this.groupPanel1);
            this.panelEx1.Controls.Add(this.button_Mark);
            this.panelEx1.Controls.Add(this.progressBarX1);
            this.panelEx1.Controls.Add(this.button_Stop);
            this.panelEx1.Controls.Add(this.groupPanel2);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(498, 394);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 24;
            // 
            // button_RedPreview
            // 
            this.button_RedPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_RedPreview.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_RedPreview.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_RedPreview.Location = new System.Drawing.Point(131, 340);
            this.button_RedPreview.Name = "button_RedPreview";
            this.button_RedPreview.Size = new System.Drawing.Size(109, 43);
            this.button_RedPreview.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_RedPreview.TabIndex = 29;
            this.button_RedPreview.Text = "红光预览";
            this.button_RedPreview.Click += new System.EventHandler(this.button_RedPreview_Click);
            // 
            // groupPanel4
            // 
            this.groupPanel4.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel4.Controls.Add(this.labelX11);
            this.groupPanel4.Controls.Add(this.numeric_WaitDelay);
            this.groupPanel4.Controls.Add(this.labelX8);
            this.groupPanel4.Controls.Add(this.numeric_Diameter);
            this.groupPanel4.Controls.Add(this.labelX1);
            this.groupPanel4.Controls.Add(this.numeric_PartSize);
            this.groupPanel4.Controls.Add(this.checkBox_MoveZero);
            this.groupPanel4.Controls.Add(this.labelX10);
            this.groupPanel4.Controls.Add(this.numeric_Accelera);
            this.groupPanel4.Controls.Add(this.labelX9);
            this.groupPanel4.Controls.Add(this.numeric_PulseNum);
            this.groupPanel4.Controls.Add(this.labelX6);
            this.groupPanel4.Controls.Add(this.numeric_RotateSpeed);
            this.groupPanel4.Controls.Add(this.checkBox_Reserve);
            this.groupPanel4.Location = new System.Drawing.Point(0, 228);
            this.groupPanel4.Name = "groupPanel4";
            this.groupPanel4.Size = new System.Drawing.Size(494, 101);
            this.groupPanel4.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel4.Style.BackColorGradientAngle = 90;
            this.groupPanel4.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel4.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderBottomWidth = 1;
            this.groupPanel4.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel4.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderLeftWidth = 1;
            this.groupPanel4.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderRightWidth = 1;
            this.groupPanel4.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderTopWidth = 1;
            this.groupPanel4.Style.CornerDiameter = 4;
            this.groupPanel4.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel4.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel4.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel4.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel4.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel4.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel4.TabIndex = 28;
            this.groupPanel4.Text = "平台参数";
            // 
            // labelX8
            // 
            this.labelX8.AutoSize = true;
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(6, 44);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(68, 18);
            this.labelX8.TabIndex = 40;
            this.labelX8.Text = "工件直径mm";
            // 
            // numeric_Diameter
            // 
            this.numeric_Diameter.AllowEmptyText = false;
            this.numeric_Diameter.AllowEqualToMaximumLimit = true;
            this.numeric_Diameter.AllowEqualToMinimumLimit = true;
            this.numeric_Diameter.AllowIntegersOnly = false;
            this.numeric_Diameter.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Diameter.ErrorMessageShowingDelay = 500;
            this.numeric_Diameter.Location = new System.Drawing.Point(79, 43);
            this.numeric_Diameter.MaximumAllowed = 3.402823E+38F;
            this.numeric_Diameter.MaxLength = 8;
            this.numeric_Diameter.MinimumAllowed = 0F;
            this.numeric_Diameter.Name = "numeric_Diameter";
            this.numeric_Diameter.NegativeNotAllowed = true;
            this.numeric_Diameter.ShowErrorMessageAtTextChange = true;
            this.numeric_Diameter.ShowScientificNotations = false;
            this.numeric_Diameter.ShowWatermarkText = true;
            this.numeric_Diameter.Size = new System.Drawing.Size(45, 21);
            this.numeric_Diameter.TabIndex = 39;
            this.numeric_Diameter.Text = "100";
            this.numeric_Diameter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_Diameter.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Diameter.TextBoxValue = 100F;
            this.numeric_Diameter.TextFormat = "g5";
            this.numeric_Diameter.Tooltip = "";
            this.numeric_Diameter.WatermarkText = "";
            this.numeric_Diameter.ZeroNotAllowed = true;
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(136, 44);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(68, 18);
            this.labelX1.TabIndex = 38;
            this.labelX1.Text = "分割尺寸mm";
            // 
            // numeric_PartSize
            // 
            this.numeric_PartSize.AllowEmptyText = false;
            this.numeric_PartSize.AllowEqualToMaximumLimit = true;
            this.numeric_PartSize.AllowEqualToMinimumLimit = true;
            this.numeric_PartSize.AllowIntegersOnly = false;
            this.numeric_PartSize.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_PartSize.ErrorMessageShowingDelay = 500;
            this.numeric_PartSize.Location = new System.Drawing.Point(207, 43);
            this.numeric_PartSize.MaximumAllowed = 3.402823E+38F;
            this.numeric_PartSize.MaxLength = 8;
            this.numeric_PartSize.MinimumAllowed = 0F;
            this.numeric_PartSize.Name = "numeric_PartSize";
            this.numeric_PartSize.NegativeNotAllowed = true;
            this.numeric_PartSize.ShowErrorMessageAtTextChange = true;
            this.numeric_PartSize.ShowScientificNotations = false;
            this.numeric_PartSize.ShowWatermarkText = true;
            this.numeric_PartSize.Size = new System.Drawing.Size(45, 21);
            this.numeric_PartSize.TabIndex = 37;
            this.numeric_PartSize.Text = "5";
            this.numeric_PartSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_PartSize.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_PartSize.TextBoxValue = 5F;
            this.numeric_PartSize.TextFormat = "g5";
            this.numeric_PartSize.Tooltip = "";
            this.numeric_PartSize.WatermarkText = "";
            this.numeric_PartSize.ZeroNotAllowed = true;
            // 
            // checkBox_MoveZero
            // 
            this.checkBox_MoveZero.AutoSize = true;
            this.checkBox_MoveZero.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_MoveZero.Location = new System.Drawing.Point(432, 44);
            this.checkBox_MoveZero.Name = "checkBox_MoveZero";
            this.checkBox_MoveZero.Size = new System.Drawing.Size(51, 18);
            this.checkBox_MoveZero.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_MoveZero.TabIndex = 36;
            this.checkBox_MoveZero.Text = "回零";
            // 
            // labelX10
            // 
            this.labelX10.AutoSize = true;
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(136, 8);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(44, 18);
            this.labelX10.TabIndex = 34;
            this.labelX10.Text = "加速度";
            // 
            // numeric_Accelera
            // 
            this.numeric_Accelera.AllowEmptyText = false;
            this.numeric_Accelera.AllowEqualToMaximumLimit = true;
            this.numeric_Accelera.AllowEqualToMinimumLimit = true;
            this.numeric_Accelera.AllowIntegersOnly = false;
            this.numeric_Accelera.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Accelera.ErrorMessageShowingDelay = 500;
            this.numeric_Accelera.Location = new System.Drawing.Point(207, 7);
            this.numeric_Accelera.MaximumAllowed = 3.402823E+38F;
            this.numeric_Accelera.MaxLength = 8;
            this.numeric_Accelera.MinimumAllowed = 0F;
            this.numeric_Accelera.Name = "numeric_Accelera";
            this.numeric_Accelera.NegativeNotAllowed = true;
            this.numeric_Accelera.ShowErrorMessageAtTextChange = true;
            this.numeric_Accelera.ShowScientificNotations = false;
            this.numeric_Accelera.ShowWatermarkText = true;
            this.numeric_Accelera.Size = new System.Drawing.Size(45, 21);
            this.numeric_Accelera.TabIndex = 33;
            this.numeric_Accelera.Text = "1000";
            this.numeric_Accelera.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_Accelera.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Accelera.TextBoxValue = 1000F;
            this.numeric_Accelera.TextFormat = "g5";
            this.numeric_Accelera.Tooltip = "";
            this.numeric_Accelera.WatermarkText = "";
            this.numeric_Accelera.ZeroNotAllowed = true;
            // 
            // labelX9
            // 
            this.labelX9.AutoSize = true;
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(6, 8);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(68, 18);
            this.labelX9.TabIndex = 32;
            this.labelX9.Text = "每圈脉冲数";
            // 
            // numeric_PulseNum
            // 
            this.numeric_PulseNum.AllowEmptyText = false;
            this.numeric_PulseNum.AllowEqualToMaximumLimit = true;
            this.numeric_PulseNum.AllowEqualToMinimumLimit = true;
            this.numeric_PulseNum.AllowIntegersOnly = true;
            this.numeric_PulseNum.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_PulseNum.ErrorMessageShowingDelay = 500;
            this.numeric_PulseNum.Location = new System.Drawing.Point(79, 7);
            this.numeric_PulseNum.MaximumAllowed = 3.402823E+38F;
            this.numeric_PulseNum.MaxLength = 8;
            this.numeric_PulseNum.MinimumAllowed = 0F;
            this.numeric_PulseNum.Name = "numeric_PulseNum";
            this.numeric_PulseNum.NegativeNotAllowed = true;
            this.numeric_PulseNum.ShowErrorMessageAtTextChange = true;
            this.numeric_PulseNum.ShowScientificNotations = false;
            this.numeric_PulseNum.ShowWatermarkText = true;
            this.numeric_PulseNum.Size = new System.Drawing.Size(45, 21);
            this.numeric_PulseNum.TabIndex = 31;
            this.numeric_PulseNum.Text = "50000";
            this.numeric_PulseNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_PulseNum.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_PulseNum.TextBoxValue = 50000F;
            this.numeric_PulseNum.TextFormat = "g5";
            this.numeric_PulseNum.Tooltip = "";
            this.numeric_PulseNum.WatermarkText = "";
            this.numeric_PulseNum.ZeroNotAllowed = true;
            // 
            // labelX6
            // 
            this.labelX6.AutoSize = true;
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(268, 8);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(112, 18);
            this.labelX6.TabIndex = 30;
            this.labelX6.Text = "旋转速度(转/分钟)";
            // 
            // numeric_RotateSpeed
            // 
            this.numeric_RotateSpeed.AllowEmptyText = false;
            this.numeric_RotateSpeed.AllowEqualToMaximumLimit = true;
            this.numeric_RotateSpeed.AllowEqualToMinimumLimit = true;
            this.numeric_RotateSpeed.AllowIntegersOnly = true;
            this.numeric_RotateSpeed.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_RotateSpeed.ErrorMessageShowingDelay = 500;
            this.numeric_RotateSpeed.Location = new System.Drawing.Point(381, 7);
            this.numeric_RotateSpeed.MaximumAllowed = 3.402823E+38F;
            this.numeric_RotateSpeed.MaxLength = 8;
            this.numeric_RotateSpeed.MinimumAllowed = 0F;
            this.numeric_RotateSpeed.Name = "numeric_RotateSpeed";
            this.numeric_RotateSpeed.NegativeNotAllowed = true;
            this.numeric_RotateSpeed.ShowErrorMessageAtTextChange = true;
            this.numeric_RotateSpeed.ShowScientificNotations = false;
            this.numeric_RotateSpeed.ShowWatermarkText = true;
            this.numeric_RotateSpeed.Size = new System.Drawing.Size(45, 21);
            this.numeric_RotateSpeed.TabIndex = 29;
            this.numeric_RotateSpeed.Text = "50";
            this.numeric_RotateSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_RotateSpeed.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_RotateSpeed.TextBoxValue = 50F;
            this.numeric_RotateSpeed.TextFormat = "g5";
            this.numeric_RotateSpeed.Tooltip = "";
            this.numeric_RotateSpeed.WatermarkText = "";
            this.numeric_RotateSpeed.ZeroNotAllowed = true;
            // 
            // checkBox_Reserve
            // 
            this.checkBox_Reserve.AutoSize = true;
            this.checkBox_Reserve.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Reserve.Location = new System.Drawing.Point(432, 8);
            this.checkBox_Reserve.Name = "checkBox_Reserve";
            this.checkBox_Reserve.Size = new System.Drawing.Size(51, 18);
            this.checkBox_Reserve.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Reserve.TabIndex = 28;
            this.checkBox_Reserve.Text = "反转";
            // 
            // button_Exit
            // 
            this.button_Exit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Exit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_Exit.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Exit.Location = new System.Drawing.Point(369, 340);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(109, 43);
            this.button_Exit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Exit.TabIndex = 24;
            this.button_Exit.Text = "退出";
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            // 
            // groupPanel3
            // 
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.numeric_WaitTime);
            this.groupPanel3.Controls.Add(this.checkBox_Trigger);
            this.groupPanel3.Controls.Add(this.checkBox_Select);
            this.groupPanel3.Controls.Add(this.checkBox_Repeat);
            this.groupPanel3.Controls.Add(this.labelX7);
            this.groupPanel3.Location = new System.Drawing.Point(0, 174);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(494, 50);
            this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.TabIndex = 23;
            this.groupPanel3.Text = "打标方式";
            // 
            // numeric_WaitTime
            // 
            this.numeric_WaitTime.AllowEmptyText = false;
            this.numeric_WaitTime.AllowEqualToMaximumLimit = true;
            this.numeric_WaitTime.AllowEqualToMinimumLimit = true;
            this.numeric_WaitTime.AllowIntegersOnly = true;
            this.numeric_WaitTime.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_WaitTime.Enabled = false;
            this.numeric_WaitTime.ErrorMessageShowingDelay = 500;
            this.numeric_WaitTime.Location = new System.Drawing.Point(440, 3);
            this.numeric_WaitTime.MaximumAllowed = 3.402823E+38F;
            this.numeric_WaitTime.MaxLength = 8;
            this.numeric_WaitTime.MinimumAllowed = 0F;
            this.numeric_WaitTime.Name = "numeric_WaitTime";
            this.numeric_WaitTime.NegativeNotAllowed = true;
            this.numeric_WaitTime.ShowErrorMessageAtTextChange = true;
            this.numeric_WaitTime.ShowScientificNotations = false;
            this.numeric_WaitTime.ShowWatermarkText = true;
            this.numeric_WaitTime.Size = new System.Drawing.Size(36, 21);
            this.numeric_WaitTime.TabIndex = 7;
            this.numeric_WaitTime.Text = "0";
            this.numeric_WaitTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_WaitTime.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_WaitTime.TextBoxValue = 0F;
            this.numeric_WaitTime.TextFormat = "g5";
            this.numeric_WaitTime.Tooltip = "";
            this.numeric_WaitTime.WatermarkText = "";
            this.numeric_WaitTime.ZeroNotAllowed = false;
            // 
            // checkBox_Trigger
            // 
            this.checkBox_Trigger.AutoSize = true;
            this.checkBox_Trigger.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Trigger.Location = new System.Drawing.Point(220, 4);
            this.checkBox_Trigger.Name = "checkBox_Trigger";
            this.checkBox_Trigger.Size = new System.Drawing.Size(101, 18);
            this.checkBox_Trigger.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Trigger.TabIndex = 6;
            this.checkBox_Trigger.Text = "启用脚踏触发";
            this.checkBox_Trigger.CheckedChanged += new System.EventHandler(this.checkBox_Trigger_CheckedChanged);
            // 
            // checkBox_Select
            // 
            this.checkBox_Select.AutoSize = true;
            this.checkBox_Select.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Select.Location = new System.Drawing.Point(116, 4);
            this.checkBox_Select.Name = "checkBox_Select";
            this.checkBox_Select.Size = new System.Drawing.Size(76, 18);
            this.checkBox_Select.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Select.TabIndex = 5;
            this.checkBox_Select.Text = "选中打标";
            // 
            // checkBox_Repeat
            // 
            this.checkBox_Repeat.AutoSize = true;
            this.checkBox_Repeat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Repeat.Location = new System.Drawing.Point(12, 4);
            this.checkBox_Repeat.Name = "checkBox_Repeat";
            this.checkBox_Repeat.Size = new System.Drawing.Size(76, 18);
            this.checkBox_Repeat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Repeat.TabIndex = 4;
            this.checkBox_Repeat.Text = "循环打标";
            this.checkBox_Repeat.CheckedChanged += new System.EventHandler(this.checkBox_Repeat_CheckedChanged);
            // 
            // labelX7
            // 
            this.labelX7.AutoSize = true;
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(349, 4);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(81, 18);
            this.labelX7.TabIndex = 0;
            this.labelX7.Text = "时间间隔(ms)";
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.textBoxX_PerTime);
            this.groupPanel1.Controls.Add(this.textBoxX_MarkCount);
            this.groupPanel1.Controls.Add(this.textBoxXTotalTime);
            this.groupPanel1.Controls.Add(this.textBoxXMarkTotalCount);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.checkBox_refreshView);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.labelX5);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupPanel1.Location = new System.Drawing.Point(0, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(498, 89);
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 22;
            this.groupPanel1.Text = "打标统计";
            // 
            // textBoxX_PerTime
            // 
            this.textBoxX_PerTime.Border.Class = "TextBoxBorder";
            this.textBoxX_PerTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_PerTime.Enabled = false;
            this.textBoxX_PerTime.Location = new System.Drawing.Point(367, 39);
            this.textBoxX_PerTime.Name = "textBoxX_PerTime";
            this.textBoxX_PerTime.ReadOnly = true;
            this.textBoxX_PerTime.Size = new System.Drawing.Size(109, 21);
            this.textBoxX_PerTime.TabIndex = 7;
            this.textBoxX_PerTime.Text = "0:0.000";
            this.textBoxX_PerTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxX_MarkCount
            // 
            this.textBoxX_MarkCount.Border.Class = "TextBoxBorder";
            this.textBoxX_MarkCount.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_MarkCount.Enabled = false;
            this.textBoxX_MarkCount.Location = new System.Drawing.Point(100, 39);
            this.textBoxX_MarkCount.Name = "textBoxX_MarkCount";
            this.textBoxX_MarkCount.ReadOnly = true;
            this.textBoxX_MarkCount.Size = new System.Drawing.Size(100, 21);
            this.textBoxX_MarkCount.TabIndex = 6;
            this.textBoxX_MarkCount.Text = "0";
            this.textBoxX_MarkCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxXTotalTime
            // 
            this.textBoxXTotalTime.Border.Class = "TextBoxBorder";
            this.textBoxXTotalTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXTotalTime.Enabled = false;
            this.textBoxXTotalTime.Location = new System.Drawing.Point(367, 5);
            this.textBoxXTotalTime.Name = "textBoxXTotalTime";
            this.textBoxXTotalTime.ReadOnly = true;
            this.textBoxXTotalTime.Size = new System.Drawing.Size(109, 21);
            this.textBoxXTotalTime.TabIndex = 5;
            this.textBoxXTotalTime.Text = "00:00:00:00";
            this.textBoxXTotalTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxXMarkTotalCount
            // 
            this.textBoxXMarkTotalCount.Border.Class = "TextBoxBorder";
            this.textBoxXMarkTotalCount.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXMarkTotalCount.Enabled = false;
            this.textBoxXMarkTotalCount.Location = new System.Drawing.Point(100, 5);
            this.textBoxXMarkTotalCount.Name = "textBoxXMarkTotalCount";
            this.textBoxXMarkTotalCount.ReadOnly = true;
            this.textBoxXMarkTotalCount.Size = new System.Drawing.Size(100, 21);
            this.textBoxXMarkTotalCount.TabIndex = 4;
            this.textBoxXMarkTotalCount.Text = "0";
            this.textBoxXMarkTotalCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelX3
            // 
            this.labelX3.AutoSize = true;
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(258, 40);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(93, 18);
            this.labelX3.TabIndex = 3;
            this.labelX3.Text = "单个时间M:S:MS";
            // 
            // checkBox_refreshView
            // 
            this.checkBox_refreshView.AutoSize = true;
            this.checkBox_refreshView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_refreshView.Location = new System.Drawing.Point(198, 16);
            this.checkBox_refreshView.Name = "checkBox_refreshView";
            this.checkBox_refreshView.Size = new System.Drawing.Size(76, 18);
            this.checkBox_refreshView.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_refreshView.TabIndex = 3;
            this.checkBox_refreshView.Text = "刷新界面";
            this.checkBox_refreshView.Visible = false;
            // 
            // labelX4
            // 
            this.labelX4.AutoSize = true;
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(258, 6);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(93, 18);
            this.labelX4.TabIndex = 2;
            this.labelX4.Text = "总时间H:M:S:MS";
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(12, 40);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(93, 18);
            this.labelX2.TabIndex = 1;
            this.labelX2.Text = "本次打标总数：";
            // 
            // labelX5
            // 
            this.labelX5.AutoSize = true;
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(12, 6);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(93, 18);
            this.labelX5.TabIndex = 0;
            this.labelX5.Text = "文档打标总数：";
            // 
            // button_Mark
            // 
            this.button_Mark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Mark.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_Mark.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Mark.Location = new System.Drawing.Point(12, 340);
            this.button_Mark.Name = "button_Mark";
            this.button_Mark.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.button_Mark.Size = new System.Drawing.Size(109, 43);
            this.button_Mark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Mark.TabIndex = 7;
            this.button_Mark.Text = "打标(F5)";
            this.button_Mark.Click += new System.EventHandler(this.button_Mark_Click);
            // 
            // progressBarX1
            // 
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.Location = new System.Drawing.Point(0, 148);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new System.Drawing.Size(494, 23);
            this.progressBarX1.TabIndex = 18;
            this.progressBarX1.Text = "progressBarX1";
            // 
            // button_Stop
            // 
            this.button_Stop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Stop.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_Stop.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Stop.Location = new System.Drawing.Point(250, 340);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size(109, 43);
            this.button_Stop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Stop.TabIndex = 8;
            this.button_Stop.Text = "停止打标";
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // groupPanel2
            // 
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.textBox_Info);
            this.groupPanel2.Controls.Add(this.textBoxX_MarkStatue);
            this.groupPanel2.Controls.Add(this.buttonX_ReSet);
            this.groupPanel2.Location = new System.Drawing.Point(0, 93);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(494, 55);
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 6;
            this.groupPanel2.Text = "工作状态";
            // 
            // textBox_Info
            // 
            this.textBox_Info.Border.Class = "TextBoxBorder";
            this.textBox_Info.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBox_Info.Enabled = false;
            this.textBox_Info.Location = new System.Drawing.Point(302, 5);
            this.textBox_Info.Name = "textBox_Info";
            this.textBox_Info.Size = new System.Drawing.Size(132, 21);
            this.textBox_Info.TabIndex = 20;
            this.textBox_Info.Text = "设备正常...";
            this.textBox_Info.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxX_MarkStatue
            // 
            this.textBoxX_MarkStatue.BackColor = System.Drawing.Color.Orange;
            this.textBoxX_MarkStatue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_MarkStatue.Enabled = false;
            this.textBoxX_MarkStatue.Location = new System.Drawing.Point(0, 5);
            this.textBoxX_MarkStatue.Multiline = true;
            this.textBoxX_MarkStatue.Name = "textBoxX_MarkStatue";
            this.textBoxX_MarkStatue.ReadOnly = true;
            this.textBoxX_MarkStatue.Size = new System.Drawing.Size(296, 21);
            this.textBoxX_MarkStatue.TabIndex = 19;
            // 
            // buttonX_ReSet
            // 
            this.buttonX_ReSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_ReSet.AutoSize = true;
            this.buttonX_ReSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_ReSet.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonX_ReSet.Location = new System.Drawing.Point(441, 4);
            this.buttonX_ReSet.Name = "buttonX_ReSet";
            this.buttonX_ReSet.Size = new System.Drawing.Size(35, 23);
            this.buttonX_ReSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_ReSet.TabIndex = 15;
            this.buttonX_ReSet.Text = "复位";
            this.buttonX_ReSet.Click += new System.EventHandler(this.buttonX_ReSet_Click);
            // 
            // timer_ExecProcess
            // 
            this.timer_ExecProcess.Interval = 20;
            this.timer_ExecProcess.Tick += new System.EventHandler(this.timer_ExecProcess_Tick);
            // 
            // timer_WorkStatue
            // 
            this.timer_WorkStatue.Tick += new System.EventHandler(this.timer_WorkStatue_Tick);
            // 
            // timer_MoveZero
            // 
            this.timer_MoveZero.Interval = 20;
            // 
            // labelX11
            // 
            this.labelX11.AutoSize = true;
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(268, 44);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(105, 18);
            this.labelX11.TabIndex = 42;
            this.labelX11.Text = "旋转轴到位延时ms";
            // 
            // numeric_WaitDelay
            // 
            this.numeric_WaitDelay.AllowEmptyText = false;
            this.numeric_WaitDelay.AllowEqualToMaximumLimit = true;
            this.numeric_WaitDelay.AllowEqualToMinimumLimit = true;
            this.numeric_WaitDelay.AllowIntegersOnly = false;
            this.numeric_WaitDelay.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_WaitDelay.ErrorMessageShowingDelay = 500;
            this.numeric_WaitDelay.Location = new System.Drawing.Point(382, 43);
            this.numeric_WaitDelay.MaximumAllowed = 3.402823E+38F;
            this.numeric_WaitDelay.MaxLength = 8;
            this.numeric_WaitDelay.MinimumAllowed = 0F;
            this.numeric_WaitDelay.Name = "numeric_WaitDelay";
            this.numeric_WaitDelay.NegativeNotAllowed = true;
            this.numeric_WaitDelay.ShowErrorMessageAtTextChange = true;
            this.numeric_WaitDelay.ShowScientificNotations = false;
            this.numeric_WaitDelay.ShowWatermarkText = true;
            this.numeric_WaitDelay.Size = new System.Drawing.Size(45, 21);
            this.numeric_WaitDelay.TabIndex = 41;
            this.numeric_WaitDelay.Text = "0";
            this.numeric_WaitDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_WaitDelay.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_WaitDelay.TextBoxValue = 0F;
            this.numeric_WaitDelay.TextFormat = "g5";
            this.numeric_WaitDelay.Tooltip = "";
            this.numeric_WaitDelay.WatermarkText = "";
            this.numeric_WaitDelay.ZeroNotAllowed = false;
            // 
            // RotateMark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(498, 394);
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RotateMark";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "旋转打标";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RotateMark_FormClosing);
            this.Load += new System.EventHandler(this.RotateMark_Load);
            this.panelEx1.ResumeLayout(false);
            this.groupPanel4.ResumeLayout(false);
            this.groupPanel4.PerformLayout();
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX button_RedPreview;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_MoveZero;
        private DevComponents.DotNetBar.LabelX labelX10;
        private NumericTextBox.NumericTextBox numeric_Accelera;
        private DevComponents.DotNetBar.LabelX labelX9;
        private NumericTextBox.NumericTextBox numeric_PulseNum;
        private DevComponents.DotNetBar.LabelX labelX6;
        private NumericTextBox.NumericTextBox numeric_RotateSpeed;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Reserve;
        private DevComponents.DotNetBar.ButtonX button_Exit;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private NumericTextBox.NumericTextBox numeric_WaitTime;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Trigger;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Select;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Repeat;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_PerTime;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkCount;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXTotalTime;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXMarkTotalCount;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_refreshView;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.ButtonX button_Mark;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.ButtonX button_Stop;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Info;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkStatue;
        private DevComponents.DotNetBar.ButtonX buttonX_ReSet;
        private System.Windows.Forms.Timer timer_ExecProcess;
        private System.Windows.Forms.Timer timer_WorkStatue;
        private System.Windows.Forms.Timer timer_MoveZero;
        private DevComponents.DotNetBar.LabelX labelX1;
        private NumericTextBox.NumericTextBox numeric_PartSize;
        private DevComponents.DotNetBar.LabelX labelX8;
        private NumericTextBox.NumericTextBox numeric_Diameter;
        private DevComponents.DotNetBar.LabelX labelX11;
        private NumericTextBox.NumericTextBox numeric_WaitDelay;
    }
}
