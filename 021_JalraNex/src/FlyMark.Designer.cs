namespace JalraNex
{
    partial class FlyMark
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlyMark));
            this.timer_WorkStatue = new System.Windows.Forms.Timer(this.components);
            this.timer_Speed = new System.Windows.Forms.Timer(this.components);
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.textBoxX_MarkStatue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX_ReSet = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Speed = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxX_triggerMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX_LineSpeed = new DevComponents.DotNetBar.LabelX();
            this.button_Stop = new DevComponents.DotNetBar.ButtonX();
            this.button_Mark = new DevComponents.DotNetBar.ButtonX();
            this.numericTextBox_MarkSpace = new NumericTextBox.NumericTextBox();
            this.checkBox_recycle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_SameSpaceMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel5 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.numericTextBox_delayTime = new NumericTextBox.NumericTextBox();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel6 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel7 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textBox_TcpInfo = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ipAddressInput1 = new DevComponents.Editors.IpAddressInput();
            this.checkBox_OffsetEnable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.numeric_ServerPort = new NumericTextBox.NumericTextBox();
            this.labelX29 = new DevComponents.DotNetBar.LabelX();
            this.labelX28 = new DevComponents.DotNetBar.LabelX();
            this.textBox_Info = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textBoxX_PerTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_MarkCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxXTotalTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxXMarkTotalCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.numericTextBox_recycleTime = new NumericTextBox.NumericTextBox();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.timer_Trigger = new System.Windows.Forms.Timer(this.components);
            this.groupPanel5.SuspendLayout();
            this.groupPanel6.SuspendLayout();
            this.groupPanel7.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput1)).BeginInit();
            this.groupPanel2.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer_WorkStatue
            // 
            this.timer_WorkStatue.Tick += new System.EventHandler(this.timer_WorkStatue_Tick);
            // 
            // timer_Speed
            // 
            this.timer_Speed.Tick += new System.EventHandler(this.timer_Speed_Tick);
            // 
            // progressBarX1
            // 
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.Name = "progressBarX1";
            // 
            // textBoxX_MarkStatue
            // 
            resources.ApplyResources(this.textBoxX_MarkStatue, "textBoxX_MarkStatue");
            this.textBoxX_MarkStatue.BackColor = System.Drawing.Color.Lime;
            this.textBoxX_MarkStatue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_MarkStatue.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_MarkStatue.ButtonCustom.DisplayPosition")));
            this.textBoxX_MarkStatue.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MarkStatue.ButtonCustom.Image")));
            this.textBoxX_MarkStatue.ButtonCustom.Text = resources.GetString("textBoxX_MarkStatue.ButtonCustom.Text");
            this.textBoxX_MarkStatue.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_MarkStatue.ButtonCustom2.DisplayPosition")));
            this.textBoxX_MarkStatue.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MarkStatue.ButtonCustom2.Image")));
            this.textBoxX_MarkStatue.ButtonCustom2.Text = resources.GetString("textBoxX_MarkStatue.ButtonCustom2.Text");
            this.textBoxX_MarkStatue.Name = "textBoxX_MarkStatue";
            this.textBoxX_MarkStatue.ReadOnly = true;
            // 
            // buttonX_ReSet
            // 
            resources.ApplyResources(this.buttonX_ReSet, "buttonX_ReSet");
            this.buttonX_ReSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_ReSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_ReSet.Name = "buttonX_ReSet";
            this.buttonX_ReSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_ReSet.Click += new System.EventHandler(this.buttonX_ReSet_Click);
            // 
            // buttonX_Speed
            // 
            resources.ApplyResources(this.buttonX_Speed, "buttonX_Speed");
            this.buttonX_Speed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Speed.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Speed.Name = "buttonX_Speed";
            this.buttonX_Speed.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Speed.Click += new System.EventHandler(this.buttonX_Speed_Click);
            // 
            // checkBoxX_triggerMark
            // 
            resources.ApplyResources(this.checkBoxX_triggerMark, "checkBoxX_triggerMark");
            this.checkBoxX_triggerMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_triggerMark.Name = "checkBoxX_triggerMark";
            this.checkBoxX_triggerMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_triggerMark.CheckedChanged += new System.EventHandler(this.checkBoxX_triggerMark_CheckedChanged);
            // 
            // labelX_LineSpeed
            // 
            resources.ApplyResources(this.labelX_LineSpeed, "labelX_LineSpeed");
            this.labelX_LineSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_LineSpeed.Name = "labelX_LineSpeed";
            // 
            // button_Stop
            // 
            resources.ApplyResources(this.button_Stop, "button_Stop");
            this.button_Stop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Stop.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // button_Mark
            // 
            resources.ApplyResources(this.button_Mark, "button_Mark");
            this.button_Mark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Mark.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_Mark.Name = "button_Mark";
            this.button_Mark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Mark.Click += new System.EventHandler(this.button_Mark_Click);
            // 
            // numericTextBox_MarkSpace
            // 
            resources.ApplyResources(this.numericTextBox_MarkSpace, "numericTextBox_MarkSpace");
            this.numericTextBox_MarkSpace.AllowEmptyText = false;
            this.numericTextBox_MarkSpace.AllowEqualToMaximumLimit = true;
            this.numericTextBox_MarkSpace.AllowEqualToMinimumLimit = true;
            this.numericTextBox_MarkSpace.AllowIntegersOnly = false;
            this.numericTextBox_MarkSpace.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_MarkSpace.ErrorMessageShowingDelay = 500;
            this.numericTextBox_MarkSpace.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_MarkSpace.MinimumAllowed = -3.4028E+38F;
            this.numericTextBox_MarkSpace.Name = "numericTextBox_MarkSpace";
            this.numericTextBox_MarkSpace.NegativeNotAllowed = false;
            this.numericTextBox_MarkSpace.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_MarkSpace.ShowScientificNotations = false;
            this.numericTextBox_MarkSpace.ShowWatermarkText = true;
            this.numericTextBox_MarkSpace.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_MarkSpace.TextBoxValue = 100F;
            this.numericTextBox_MarkSpace.TextFormat = "g5";
            this.numericTextBox_MarkSpace.Tooltip = "";
            this.numericTextBox_MarkSpace.WatermarkText = "";
            this.numericTextBox_MarkSpace.ZeroNotAllowed = false;
            this.numericTextBox_MarkSpace.TextChanged += new System.EventHandler(this.numericTextBox_MarkSpace_TextChanged);
            // 
            // checkBox_recycle
            // 
            resources.ApplyResources(this.checkBox_recycle, "checkBox_recycle");
            this.checkBox_recycle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_recycle.Name = "checkBox_recycle";
            this.checkBox_recycle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_recycle.CheckedChanged += new System.EventHandler(this.checkBox_recycle_CheckedChanged);
            // 
            // checkBoxX_SameSpaceMark
            // 
            resources.ApplyResources(this.checkBoxX_SameSpaceMark, "checkBoxX_SameSpaceMark");
            this.checkBoxX_SameSpaceMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_SameSpaceMark.Name = "checkBoxX_SameSpaceMark";
            this.checkBoxX_SameSpaceMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_SameSpaceMark.CheckedChanged += new System.EventHandler(this.checkBoxX_SameSpaceMark_CheckedChanged);
            // 
            // groupPanel5
            // 
            resources.ApplyResources(this.groupPanel5, "groupPanel5");
            this.groupPanel5.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel5.Controls.Add(this.numericTextBox_delayTime);
            this.groupPanel5.Controls.Add(this.labelX16);
            this.groupPanel5.Controls.Add(this.checkBoxX_triggerMark);
            this.groupPanel5.Name = "groupPanel5";
            this.groupPanel5.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel5.Style.BackColorGradientAngle = 90;
            this.groupPanel5.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel5.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderBottomWidth = 1;
            this.groupPanel5.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel5.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderLeftWidth = 1;
            this.groupPanel5.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderRightWidth = 1;
            this.groupPanel5.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel5.Style.BorderTopWidth = 1;
            this.groupPanel5.Style.CornerDiameter = 4;
            this.groupPanel5.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel5.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel5.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel5.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel5.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel5.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // numericTextBox_delayTime
            // 
            resources.ApplyResources(this.numericTextBox_delayTime, "numericTextBox_delayTime");
            this.numericTextBox_delayTime.AllowEmptyText = false;
            this.numericTextBox_delayTime.AllowEqualToMaximumLimit = true;
            this.numericTextBox_delayTime.AllowEqualToMinimumLimit = true;
            this.numericTextBox_delayTime.AllowIntegersOnly = true;
            this.numericTextBox_delayTime.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_delayTime.ErrorMessageShowingDelay = 500;
            this.numericTextBox_delayTime.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_delayTime.MinimumAllowed = 0F;
            this.numericTextBox_delayTime.Name = "numericTextBox_delayTime";
            this.numericTextBox_delayTime.NegativeNotAllowed = true;
            this.numericTextBox_delayTime.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_delayTime.ShowScientificNotations = false;
            this.numericTextBox_delayTime.ShowWatermarkText = true;
            this.numericTextBox_delayTime.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_delayTime.TextBoxValue = 0F;
            this.numericTextBox_delayTime.TextFormat = "g5";
            this.numericTextBox_delayTime.Tooltip = "";
            this.numericTextBox_delayTime.WatermarkText = "";
            this.numericTextBox_delayTime.ZeroNotAllowed = false;
            this.numericTextBox_delayTime.TextChanged += new System.EventHandler(this.numericTextBox_delayTime_TextChanged);
            // 
            // labelX16
            // 
            resources.ApplyResources(this.labelX16, "labelX16");
            this.labelX16.BackColor = System.Drawing.Color.Transparent;
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Name = "labelX16";
            // 
            // groupPanel6
            // 
            resources.ApplyResources(this.groupPanel6, "groupPanel6");
            this.groupPanel6.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel6.Controls.Add(this.labelX1);
            this.groupPanel6.Controls.Add(this.checkBoxX_SameSpaceMark);
            this.groupPanel6.Controls.Add(this.numericTextBox_MarkSpace);
            this.groupPanel6.Name = "groupPanel6";
            this.groupPanel6.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel6.Style.BackColorGradientAngle = 90;
            this.groupPanel6.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel6.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderBottomWidth = 1;
            this.groupPanel6.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel6.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderLeftWidth = 1;
            this.groupPanel6.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderRightWidth = 1;
            this.groupPanel6.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel6.Style.BorderTopWidth = 1;
            this.groupPanel6.Style.CornerDiameter = 4;
            this.groupPanel6.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel6.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel6.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel6.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel6.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel6.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // groupPanel7
            // 
            resources.ApplyResources(this.groupPanel7, "groupPanel7");
            this.groupPanel7.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel7.Controls.Add(this.labelX_LineSpeed);
            this.groupPanel7.Controls.Add(this.buttonX_Speed);
            this.groupPanel7.Name = "groupPanel7";
            this.groupPanel7.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel7.Style.BackColorGradientAngle = 90;
            this.groupPanel7.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel7.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel7.Style.BorderBottomWidth = 1;
            this.groupPanel7.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel7.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel7.Style.BorderLeftWidth = 1;
            this.groupPanel7.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel7.Style.BorderRightWidth = 1;
            this.groupPanel7.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel7.Style.BorderTopWidth = 1;
            this.groupPanel7.Style.CornerDiameter = 4;
            this.groupPanel7.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel7.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel7.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel7.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel7.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel7.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // groupPanel1
            // 
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.textBox_TcpInfo);
            this.groupPanel1.Controls.Add(this.ipAddressInput1);
            this.groupPanel1.Controls.Add(this.checkBox_OffsetEnable);
            this.groupPanel1.Controls.Add(this.numeric_ServerPort);
            this.groupPanel1.Controls.Add(this.labelX29);
            this.groupPanel1.Controls.Add(this.labelX28);
            this.groupPanel1.Controls.Add(this.textBox_Info);
            this.groupPanel1.Controls.Add(this.textBoxX_MarkStatue);
            this.groupPanel1.Controls.Add(this.buttonX_ReSet);
            this.groupPanel1.Name = "groupPanel1";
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
            // 
            // textBox_TcpInfo
            // 
            resources.ApplyResources(this.textBox_TcpInfo, "textBox_TcpInfo");
            this.textBox_TcpInfo.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_TcpInfo.Border.Class = "TextBoxBorder";
            this.textBox_TcpInfo.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBox_TcpInfo.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBox_TcpInfo.ButtonCustom.DisplayPosition")));
            this.textBox_TcpInfo.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBox_TcpInfo.ButtonCustom.Image")));
            this.textBox_TcpInfo.ButtonCustom.Text = resources.GetString("textBox_TcpInfo.ButtonCustom.Text");
            this.textBox_TcpInfo.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBox_TcpInfo.ButtonCustom2.DisplayPosition")));
            this.textBox_TcpInfo.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBox_TcpInfo.ButtonCustom2.Image")));
            this.textBox_TcpInfo.ButtonCustom2.Text = resources.GetString("textBox_TcpInfo.ButtonCustom2.Text");
            this.textBox_TcpInfo.Name = "textBox_TcpInfo";
            this.textBox_TcpInfo.ReadOnly = true;
            // 
            // ipAddressInput1
            // 
            resources.ApplyResources(this.ipAddressInput1, "ipAddressInput1");
            this.ipAddressInput1.AutoOverwrite = true;
            this.ipAddressInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ipAddressInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ipAddressInput1.ButtonClear.DisplayPosition = ((int)(resources.GetObject("ipAddressInput1.ButtonClear.DisplayPosition")));
            this.ipAddressInput1.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput1.ButtonClear.Image")));
            this.ipAddressInput1.ButtonClear.Text = resources.GetString("ipAddressInput1.ButtonClear.Text");
            this.ipAddressInput1.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("ipAddressInput1.ButtonCustom.DisplayPosition")));
            this.ipAddressInput1.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput1.ButtonCustom.Image")));
            this.ipAddressInput1.ButtonCustom.Text = resources.GetString("ipAddressInput1.ButtonCustom.Text");
            this.ipAddressInput1.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("ipAddressInput1.ButtonCustom2.DisplayPosition")));
            this.ipAddressInput1.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput1.ButtonCustom2.Image")));
            this.ipAddressInput1.ButtonCustom2.Text = resources.GetString("ipAddressInput1.ButtonCustom2.Text");
            this.ipAddressInput1.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("ipAddressInput1.ButtonDropDown.DisplayPosition")));
            this.ipAddressInput1.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput1.ButtonDropDown.Image")));
            this.ipAddressInput1.ButtonDropDown.Text = resources.GetString("ipAddressInput1.ButtonDropDown.Text");
            this.ipAddressInput1.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("ipAddressInput1.ButtonFreeText.DisplayPosition")));
            this.ipAddressInput1.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput1.ButtonFreeText.Image")));
            this.ipAddressInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.ipAddressInput1.ButtonFreeText.Text = resources.GetString("ipAddressInput1.ButtonFreeText.Text");
            this.ipAddressInput1.ButtonFreeText.Visible = true;
            this.ipAddressInput1.Name = "ipAddressInput1";
            this.ipAddressInput1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBox_OffsetEnable
            // 
            resources.ApplyResources(this.checkBox_OffsetEnable, "checkBox_OffsetEnable");
            this.checkBox_OffsetEnable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_OffsetEnable.Name = "checkBox_OffsetEnable";
            this.checkBox_OffsetEnable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_OffsetEnable.CheckedChanged += new System.EventHandler(this.checkBox_OffsetEnable_CheckedChanged);
            // 
            // numeric_ServerPort
            // 
            resources.ApplyResources(this.numeric_ServerPort, "numeric_ServerPort");
            this.numeric_ServerPort.AllowEmptyText = false;
            this.numeric_ServerPort.AllowEqualToMaximumLimit = true;
            this.numeric_ServerPort.AllowEqualToMinimumLimit = true;
            this.numeric_ServerPort.AllowIntegersOnly = true;
            this.numeric_ServerPort.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_ServerPort.ErrorMessageShowingDelay = 500;
            this.numeric_ServerPort.MaximumAllowed = 3.4028E+38F;
            this.numeric_ServerPort.MinimumAllowed = 0F;
            this.numeric_ServerPort.Name = "numeric_ServerPort";
            this.numeric_ServerPort.NegativeNotAllowed = true;
            this.numeric_ServerPort.ShowErrorMessageAtTextChange = true;
            this.numeric_ServerPort.ShowScientificNotations = false;
            this.numeric_ServerPort.ShowWatermarkText = true;
            this.numeric_ServerPort.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_ServerPort.TextBoxValue = 0F;
            this.numeric_ServerPort.TextFormat = "g5";
            this.numeric_ServerPort.Tooltip = "";
            this.numeric_ServerPort.WatermarkText = "";
            this.numeric_ServerPort.ZeroNotAllowed = false;
            // 
            // labelX29
            // 
            resources.ApplyResources(this.labelX29, "labelX29");
            this.labelX29.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX29.Name = "labelX29";
            // 
            // labelX28
            // 
            resources.ApplyResources(this.labelX28, "labelX28");
            this.labelX28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX28.Name = "labelX28";
            // 
            // textBox_Info
            // 
            resources.ApplyResources(this.textBox_Info, "textBox_Info");
            this.textBox_Info.Border.Class = "TextBoxBorder";
            this.textBox_Info.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBox_Info.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBox_Info.ButtonCustom.DisplayPosition")));
            this.textBox_Info.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBox_Info.ButtonCustom.Image")));
            this.textBox_Info.ButtonCustom.Text = resources.GetString("textBox_Info.ButtonCustom.Text");
            this.textBox_Info.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBox_Info.ButtonCustom2.DisplayPosition")));
            this.textBox_Info.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBox_Info.ButtonCustom2.Image")));
            this.textBox_Info.ButtonCustom2.Text = resources.GetString("textBox_Info.ButtonCustom2.Text");
            this.textBox_Info.Name = "textBox_Info";
            // 
            // groupPanel2
            // 
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.textBoxX_PerTime);
            this.groupPanel2.Controls.Add(this.textBoxX_MarkCount);
            this.groupPanel2.Controls.Add(this.textBoxXTotalTime);
            this.groupPanel2.Controls.Add(this.textBoxXMarkTotalCount);
            this.groupPanel2.Controls.Add(this.labelX3);
            this.groupPanel2.Controls.Add(this.labelX4);
            this.groupPanel2.Controls.Add(this.labelX2);
            this.groupPanel2.Controls.Add(this.labelX5);
            this.groupPanel2.Name = "groupPanel2";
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
            // 
            // textBoxX_PerTime
            // 
            resources.ApplyResources(this.textBoxX_PerTime, "textBoxX_PerTime");
            this.textBoxX_PerTime.Border.Class = "TextBoxBorder";
            this.textBoxX_PerTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_PerTime.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_PerTime.ButtonCustom.DisplayPosition")));
            this.textBoxX_PerTime.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_PerTime.ButtonCustom.Image")));
            this.textBoxX_PerTime.ButtonCustom.Text = resources.GetString("textBoxX_PerTime.ButtonCustom.Text");
            this.textBoxX_PerTime.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_PerTime.ButtonCustom2.DisplayPosition")));
            this.textBoxX_PerTime.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_PerTime.ButtonCustom2.Image")));
            this.textBoxX_PerTime.ButtonCustom2.Text = resources.GetString("textBoxX_PerTime.ButtonCustom2.Text");
            this.textBoxX_PerTime.Name = "textBoxX_PerTime";
            this.textBoxX_PerTime.ReadOnly = true;
            // 
            // textBoxX_MarkCount
            // 
            resources.ApplyResources(this.textBoxX_MarkCount, "textBoxX_MarkCount");
            this.textBoxX_MarkCount.Border.Class = "TextBoxBorder";
            this.textBoxX_MarkCount.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_MarkCount.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_MarkCount.ButtonCustom.DisplayPosition")));
            this.textBoxX_MarkCount.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MarkCount.ButtonCustom.Image")));
            this.textBoxX_MarkCount.ButtonCustom.Text = resources.GetString("textBoxX_MarkCount.ButtonCustom.Text");
            this.textBoxX_MarkCount.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_MarkCount.ButtonCustom2.DisplayPosition")));
            this.textBoxX_MarkCount.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MarkCount.ButtonCustom2.Image")));
            this.textBoxX_MarkCount.ButtonCustom2.Text = resources.GetString("textBoxX_MarkCount.ButtonCustom2.Text");
            this.textBoxX_MarkCount.Name = "textBoxX_MarkCount";
            this.textBoxX_MarkCount.ReadOnly = true;
            // 
            // textBoxXTotalTime
            // 
            resources.ApplyResources(this.textBoxXTotalTime, "textBoxXTotalTime");
            this.textBoxXTotalTime.Border.Class = "TextBoxBorder";
            this.textBoxXTotalTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXTotalTime.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxXTotalTime.ButtonCustom.DisplayPosition")));
            this.textBoxXTotalTime.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxXTotalTime.ButtonCustom.Image")));
            this.textBoxXTotalTime.ButtonCustom.Text = resources.GetString("textBoxXTotalTime.ButtonCustom.Text");
            this.textBoxXTotalTime.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxXTotalTime.ButtonCustom2.DisplayPosition")));
            this.textBoxXTotalTime.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxXTotalTime.ButtonCustom2.Image")));
            this.textBoxXTotalTime.ButtonCustom2.Text = resources.GetString("textBoxXTotalTime.ButtonCustom2.Text");
            this.textBoxXTotalTime.Name = "textBoxXTotalTime";
            this.textBoxXTotalTime.ReadOnly = true;
            // 
            // textBoxXMarkTotalCount
            // 
            resources.ApplyResources(this.textBoxXMarkTotalCount, "textBoxXMarkTotalCount");
            this.textBoxXMarkTotalCount.Border.Class = "TextBoxBorder";
            this.textBoxXMarkTotalCount.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXMarkTotalCount.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxXMarkTotalCount.ButtonCustom.DisplayPosition")));
            this.textBoxXMarkTotalCount.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxXMarkTotalCount.ButtonCustom.Image")));
            this.textBoxXMarkTotalCount.ButtonCustom.Text = resources.GetString("textBoxXMarkTotalCount.ButtonCustom.Text");
            this.textBoxXMarkTotalCount.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxXMarkTotalCount.ButtonCustom2.DisplayPosition")));
            this.textBoxXMarkTotalCount.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxXMarkTotalCount.ButtonCustom2.Image")));
            this.textBoxXMarkTotalCount.ButtonCustom2.Text = resources.GetString("textBoxXMarkTotalCount.ButtonCustom2.Text");
            this.textBoxXMarkTotalCount.Name = "textBoxXMarkTotalCount";
            this.textBoxXMarkTotalCount.ReadOnly = true;
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Name = "labelX3";
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Name = "labelX4";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Name = "labelX5";
            // 
            // groupPanel3
            // 
            resources.ApplyResources(this.groupPanel3, "groupPanel3");
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.numericTextBox_recycleTime);
            this.groupPanel3.Controls.Add(this.labelX6);
            this.groupPanel3.Controls.Add(this.checkBox_recycle);
            this.groupPanel3.Name = "groupPanel3";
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
            // 
            // numericTextBox_recycleTime
            // 
            resources.ApplyResources(this.numericTextBox_recycleTime, "numericTextBox_recycleTime");
            this.numericTextBox_recycleTime.AllowEmptyText = false;
            this.numericTextBox_recycleTime.AllowEqualToMaximumLimit = true;
            this.numericTextBox_recycleTime.AllowEqualToMinimumLimit = true;
            this.numericTextBox_recycleTime.AllowIntegersOnly = true;
            this.numericTextBox_recycleTime.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_recycleTime.ErrorMessageShowingDelay = 500;
            this.numericTextBox_recycleTime.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_recycleTime.MinimumAllowed = 0F;
            this.numericTextBox_recycleTime.Name = "numericTextBox_recycleTime";
            this.numericTextBox_recycleTime.NegativeNotAllowed = true;
            this.numericTextBox_recycleTime.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_recycleTime.ShowScientificNotations = false;
            this.numericTextBox_recycleTime.ShowWatermarkText = true;
            this.numericTextBox_recycleTime.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_recycleTime.TextBoxValue = 0F;
            this.numericTextBox_recycleTime.TextFormat = "g5";
            this.numericTextBox_recycleTime.Tooltip = "";
            this.numericTextBox_recycleTime.WatermarkText = "";
            this.numericTextBox_recycleTime.ZeroNotAllowed = false;
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Name = "labelX6";
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.groupPanel1);
            this.panelEx1.Controls.Add(this.groupPanel3);
            this.panelEx1.Controls.Add(this.button_Mark);
            this.panelEx1.Controls.Add(this.groupPanel2);
            this.panelEx1.Controls.Add(this.button_Stop);
            this.panelEx1.Controls.Add(this.progressBarX1);
            this.panelEx1.Controls.Add(this.groupPanel5);
            this.panelEx1.Controls.Add(this.groupPanel6);
            this.panelEx1.Controls.Add(this.groupPanel7);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // timer_Trigger
            // 
            this.timer_Trigger.Interval = 1;
            this.timer_Trigger.Tick += new System.EventHandler(this.timer_Trigger_Tick);
            // 
            // FlyMark
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FlyMark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FlyMark_FormClosing);
            this.groupPanel5.ResumeLayout(false);
            this.groupPanel5.PerformLayout();
            this.groupPanel6.ResumeLayout(false);
            this.groupPanel6.PerformLayout();
            this.groupPanel7.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput1)).EndInit();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timer_WorkStatue;
        private System.Windows.Forms.Timer timer_Speed;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkStatue;
        private DevComponents.DotNetBar.ButtonX buttonX_ReSet;
        private DevComponents.DotNetBar.ButtonX buttonX_Speed;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_triggerMark;
        private DevComponents.DotNetBar.LabelX labelX_LineSpeed;
        private DevComponents.DotNetBar.ButtonX button_Stop;
        private DevComponents.DotNetBar.ButtonX button_Mark;
        private NumericTextBox.NumericTextBox numericTextBox_MarkSpace;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_recycle;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_SameSpaceMark;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
        private NumericTextBox.NumericTextBox numericTextBox_delayTime;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel6;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel7;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_PerTime;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkCount;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXTotalTime;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXMarkTotalCount;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private NumericTextBox.NumericTextBox numericTextBox_recycleTime;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Info;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OffsetEnable;
        private NumericTextBox.NumericTextBox numeric_ServerPort;
        private DevComponents.DotNetBar.LabelX labelX29;
        private DevComponents.DotNetBar.LabelX labelX28;
        private DevComponents.Editors.IpAddressInput ipAddressInput1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_TcpInfo;
        private System.Windows.Forms.Timer timer_Trigger;
    }
}
