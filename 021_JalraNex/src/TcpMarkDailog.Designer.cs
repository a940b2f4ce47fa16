namespace JalraNex
{
    partial class TcpMark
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TcpMark));
            this.button_Stop = new DevComponents.DotNetBar.ButtonX();
            this.button_Mark = new DevComponents.DotNetBar.ButtonX();
            this.timer_ExecProcess = new System.Windows.Forms.Timer(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel7 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxX_SerialPortControl = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_TcpControl = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ipAddressInput1 = new DevComponents.Editors.IpAddressInput();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx_Com = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX_Message = new DevComponents.DotNetBar.LabelX();
            this.labelX_ConnectStatue = new DevComponents.DotNetBar.LabelX();
            this.buttonX_ConnectTest = new DevComponents.DotNetBar.ButtonX();
            this.numericTextBox_ServerPort = new NumericTextBox.NumericTextBox();
            this.labelX29 = new DevComponents.DotNetBar.LabelX();
            this.labelX28 = new DevComponents.DotNetBar.LabelX();
            this.button_Exit = new DevComponents.DotNetBar.ButtonX();
            this.button_RedPreview = new DevComponents.DotNetBar.ButtonX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.groupPanel6 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBox_Sort = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.numeric_WaitTime = new NumericTextBox.NumericTextBox();
            this.checkBox_Trigger = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_Select = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_Repeat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_refreshView = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel5 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.comboBox_DocList = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.textBox_Info = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_MarkStatue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX_ReSet = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textBoxX_PerTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_MarkCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxXTotalTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxXMarkTotalCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.timer_ServerConnectStatue = new System.Windows.Forms.Timer(this.components);
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.panelEx1.SuspendLayout();
            this.groupPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput1)).BeginInit();
            this.groupPanel6.SuspendLayout();
            this.groupPanel5.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Stop
            // 
            this.button_Stop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Stop.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_Stop, "button_Stop");
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // button_Mark
            // 
            this.button_Mark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Mark.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_Mark, "button_Mark");
            this.button_Mark.Name = "button_Mark";
            this.button_Mark.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.button_Mark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Mark.Click += new System.EventHandler(this.button_Mark_Click);
            // 
            // timer_ExecProcess
            // 
            this.timer_ExecProcess.Tick += new System.EventHandler(this.timer_ExeProcess_Tick);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.groupPanel7);
            this.panelEx1.Controls.Add(this.button_Exit);
            this.panelEx1.Controls.Add(this.button_RedPreview);
            this.panelEx1.Controls.Add(this.progressBarX1);
            this.panelEx1.Controls.Add(this.groupPanel6);
            this.panelEx1.Controls.Add(this.button_Mark);
            this.panelEx1.Controls.Add(this.groupPanel5);
            this.panelEx1.Controls.Add(this.button_Stop);
            this.panelEx1.Controls.Add(this.groupPanel1);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // groupPanel7
            // 
            this.groupPanel7.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel7.Controls.Add(this.checkBoxX_SerialPortControl);
            this.groupPanel7.Controls.Add(this.checkBoxX_TcpControl);
            this.groupPanel7.Controls.Add(this.ipAddressInput1);
            this.groupPanel7.Controls.Add(this.labelX3);
            this.groupPanel7.Controls.Add(this.comboBoxEx_Com);
            this.groupPanel7.Controls.Add(this.labelX2);
            this.groupPanel7.Controls.Add(this.labelX_Message);
            this.groupPanel7.Controls.Add(this.labelX_ConnectStatue);
            this.groupPanel7.Controls.Add(this.buttonX_ConnectTest);
            this.groupPanel7.Controls.Add(this.numericTextBox_ServerPort);
            this.groupPanel7.Controls.Add(this.labelX29);
            this.groupPanel7.Controls.Add(this.labelX28);
            resources.ApplyResources(this.groupPanel7, "groupPanel7");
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
            // checkBoxX_SerialPortControl
            // 
            resources.ApplyResources(this.checkBoxX_SerialPortControl, "checkBoxX_SerialPortControl");
            this.checkBoxX_SerialPortControl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_SerialPortControl.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_SerialPortControl.Name = "checkBoxX_SerialPortControl";
            this.checkBoxX_SerialPortControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_SerialPortControl.CheckedChanged += new System.EventHandler(this.checkBoxX_SerialPortControl_CheckedChanged);
            // 
            // checkBoxX_TcpControl
            // 
            resources.ApplyResources(this.checkBoxX_TcpControl, "checkBoxX_TcpControl");
            this.checkBoxX_TcpControl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_TcpControl.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_TcpControl.Name = "checkBoxX_TcpControl";
            this.checkBoxX_TcpControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_TcpControl.CheckedChanged += new System.EventHandler(this.checkBoxX_TcpControl_CheckedChanged);
            // 
            // ipAddressInput1
            // 
            this.ipAddressInput1.AutoOverwrite = true;
            this.ipAddressInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ipAddressInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ipAddressInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.ipAddressInput1.ButtonFreeText.Visible = true;
            resources.ApplyResources(this.ipAddressInput1, "ipAddressInput1");
            this.ipAddressInput1.Name = "ipAddressInput1";
            this.ipAddressInput1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ipAddressInput1.Click += new System.EventHandler(this.ipAddressInput1_Click);
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Name = "labelX3";
            // 
            // comboBoxEx_Com
            // 
            this.comboBoxEx_Com.DisplayMember = "Text";
            this.comboBoxEx_Com.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_Com.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_Com.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxEx_Com, "comboBoxEx_Com");
            this.comboBoxEx_Com.Name = "comboBoxEx_Com";
            this.comboBoxEx_Com.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // labelX_Message
            // 
            resources.ApplyResources(this.labelX_Message, "labelX_Message");
            this.labelX_Message.BackColor = System.Drawing.Color.Transparent;
            this.labelX_Message.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_Message.Name = "labelX_Message";
            // 
            // labelX_ConnectStatue
            // 
            this.labelX_ConnectStatue.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelX_ConnectStatue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_ConnectStatue.ForeColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.labelX_ConnectStatue, "labelX_ConnectStatue");
            this.labelX_ConnectStatue.Name = "labelX_ConnectStatue";
            this.labelX_ConnectStatue.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // buttonX_ConnectTest
            // 
            this.buttonX_ConnectTest.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_ConnectTest.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_ConnectTest, "buttonX_ConnectTest");
            this.buttonX_ConnectTest.Name = "buttonX_ConnectTest";
            this.buttonX_ConnectTest.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_ConnectTest.Click += new System.EventHandler(this.buttonX_ConnectTest_Click);
            // 
            // numericTextBox_ServerPort
            // 
            this.numericTextBox_ServerPort.AllowEmptyText = false;
            this.numericTextBox_ServerPort.AllowEqualToMaximumLimit = true;
            this.numericTextBox_ServerPort.AllowEqualToMinimumLimit = true;
            this.numericTextBox_ServerPort.AllowIntegersOnly = true;
            this.numericTextBox_ServerPort.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_ServerPort.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_ServerPort, "numericTextBox_ServerPort");
            this.numericTextBox_ServerPort.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_ServerPort.MinimumAllowed = 0F;
            this.numericTextBox_ServerPort.Name = "numericTextBox_ServerPort";
            this.numericTextBox_ServerPort.NegativeNotAllowed = true;
            this.numericTextBox_ServerPort.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_ServerPort.ShowScientificNotations = false;
            this.numericTextBox_ServerPort.ShowWatermarkText = true;
            this.numericTextBox_ServerPort.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_ServerPort.TextBoxValue = 0F;
            this.numericTextBox_ServerPort.TextFormat = "g5";
            this.numericTextBox_ServerPort.Tooltip = "";
            this.numericTextBox_ServerPort.WatermarkText = "";
            this.numericTextBox_ServerPort.ZeroNotAllowed = false;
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
            // button_Exit
            // 
            this.button_Exit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Exit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_Exit, "button_Exit");
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            // 
            // button_RedPreview
            // 
            this.button_RedPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_RedPreview.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_RedPreview, "button_RedPreview");
            this.button_RedPreview.Name = "button_RedPreview";
            this.button_RedPreview.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_RedPreview.Click += new System.EventHandler(this.button_RedPreview_Click);
            // 
            // progressBarX1
            // 
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.Name = "progressBarX1";
            // 
            // groupPanel6
            // 
            this.groupPanel6.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel6.Controls.Add(this.checkBox_Sort);
            this.groupPanel6.Controls.Add(this.numeric_WaitTime);
            this.groupPanel6.Controls.Add(this.checkBox_Trigger);
            this.groupPanel6.Controls.Add(this.checkBox_Select);
            this.groupPanel6.Controls.Add(this.checkBox_Repeat);
            this.groupPanel6.Controls.Add(this.checkBox_refreshView);
            this.groupPanel6.Controls.Add(this.labelX8);
            this.groupPanel6.Controls.Add(this.labelX9);
            resources.ApplyResources(this.groupPanel6, "groupPanel6");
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
            // checkBox_Sort
            // 
            resources.ApplyResources(this.checkBox_Sort, "checkBox_Sort");
            this.checkBox_Sort.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Sort.Name = "checkBox_Sort";
            this.checkBox_Sort.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // numeric_WaitTime
            // 
            this.numeric_WaitTime.AllowEmptyText = false;
            this.numeric_WaitTime.AllowEqualToMaximumLimit = true;
            this.numeric_WaitTime.AllowEqualToMinimumLimit = true;
            this.numeric_WaitTime.AllowIntegersOnly = true;
            this.numeric_WaitTime.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.numeric_WaitTime, "numeric_WaitTime");
            this.numeric_WaitTime.ErrorMessageShowingDelay = 500;
            this.numeric_WaitTime.MaximumAllowed = 3.4028E+38F;
            this.numeric_WaitTime.MinimumAllowed = 0F;
            this.numeric_WaitTime.Name = "numeric_WaitTime";
            this.numeric_WaitTime.NegativeNotAllowed = false;
            this.numeric_WaitTime.ShowErrorMessageAtTextChange = true;
            this.numeric_WaitTime.ShowScientificNotations = false;
            this.numeric_WaitTime.ShowWatermarkText = true;
            this.numeric_WaitTime.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_WaitTime.TextBoxValue = 0F;
            this.numeric_WaitTime.TextFormat = "g5";
            this.numeric_WaitTime.Tooltip = "";
            this.numeric_WaitTime.WatermarkText = "";
            this.numeric_WaitTime.ZeroNotAllowed = false;
            // 
            // checkBox_Trigger
            // 
            resources.ApplyResources(this.checkBox_Trigger, "checkBox_Trigger");
            this.checkBox_Trigger.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Trigger.Name = "checkBox_Trigger";
            this.checkBox_Trigger.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Trigger.CheckedChanged += new System.EventHandler(this.checkBox_Trigger_CheckedChanged);
            // 
            // checkBox_Select
            // 
            resources.ApplyResources(this.checkBox_Select, "checkBox_Select");
            this.checkBox_Select.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Select.Name = "checkBox_Select";
            this.checkBox_Select.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBox_Repeat
            // 
            resources.ApplyResources(this.checkBox_Repeat, "checkBox_Repeat");
            this.checkBox_Repeat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Repeat.Name = "checkBox_Repeat";
            this.checkBox_Repeat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Repeat.CheckedChanged += new System.EventHandler(this.checkBox_Repeat_CheckedChanged);
            // 
            // checkBox_refreshView
            // 
            resources.ApplyResources(this.checkBox_refreshView, "checkBox_refreshView");
            this.checkBox_refreshView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_refreshView.Name = "checkBox_refreshView";
            this.checkBox_refreshView.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Name = "labelX8";
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Name = "labelX9";
            // 
            // groupPanel5
            // 
            this.groupPanel5.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel5.Controls.Add(this.comboBox_DocList);
            this.groupPanel5.Controls.Add(this.labelX7);
            this.groupPanel5.Controls.Add(this.textBox_Info);
            this.groupPanel5.Controls.Add(this.textBoxX_MarkStatue);
            this.groupPanel5.Controls.Add(this.buttonX_ReSet);
            resources.ApplyResources(this.groupPanel5, "groupPanel5");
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
            // comboBox_DocList
            // 
            this.comboBox_DocList.DisplayMember = "Text";
            this.comboBox_DocList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_DocList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DocList.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_DocList, "comboBox_DocList");
            this.comboBox_DocList.Name = "comboBox_DocList";
            this.comboBox_DocList.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBox_DocList.SelectedIndexChanged += new System.EventHandler(this.comboBox_DocList_SelectedIndexChanged);
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Name = "labelX7";
            // 
            // textBox_Info
            // 
            this.textBox_Info.Border.Class = "TextBoxBorder";
            this.textBox_Info.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBox_Info, "textBox_Info");
            this.textBox_Info.Name = "textBox_Info";
            // 
            // textBoxX_MarkStatue
            // 
            this.textBoxX_MarkStatue.BackColor = System.Drawing.Color.Orange;
            this.textBoxX_MarkStatue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_MarkStatue, "textBoxX_MarkStatue");
            this.textBoxX_MarkStatue.Name = "textBoxX_MarkStatue";
            this.textBoxX_MarkStatue.ReadOnly = true;
            // 
            // buttonX_ReSet
            // 
            this.buttonX_ReSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX_ReSet, "buttonX_ReSet");
            this.buttonX_ReSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_ReSet.Name = "buttonX_ReSet";
            this.buttonX_ReSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.textBoxX_PerTime);
            this.groupPanel1.Controls.Add(this.textBoxX_MarkCount);
            this.groupPanel1.Controls.Add(this.textBoxXTotalTime);
            this.groupPanel1.Controls.Add(this.textBoxXMarkTotalCount);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.labelX5);
            this.groupPanel1.Controls.Add(this.labelX6);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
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
            // textBoxX_PerTime
            // 
            this.textBoxX_PerTime.Border.Class = "TextBoxBorder";
            this.textBoxX_PerTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_PerTime, "textBoxX_PerTime");
            this.textBoxX_PerTime.Name = "textBoxX_PerTime";
            this.textBoxX_PerTime.ReadOnly = true;
            // 
            // textBoxX_MarkCount
            // 
            this.textBoxX_MarkCount.Border.Class = "TextBoxBorder";
            this.textBoxX_MarkCount.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_MarkCount, "textBoxX_MarkCount");
            this.textBoxX_MarkCount.Name = "textBoxX_MarkCount";
            this.textBoxX_MarkCount.ReadOnly = true;
            // 
            // textBoxXTotalTime
            // 
            this.textBoxXTotalTime.Border.Class = "TextBoxBorder";
            this.textBoxXTotalTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxXTotalTime, "textBoxXTotalTime");
            this.textBoxXTotalTime.Name = "textBoxXTotalTime";
            this.textBoxXTotalTime.ReadOnly = true;
            // 
            // textBoxXMarkTotalCount
            // 
            this.textBoxXMarkTotalCount.Border.Class = "TextBoxBorder";
            this.textBoxXMarkTotalCount.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxXMarkTotalCount, "textBoxXMarkTotalCount");
            this.textBoxXMarkTotalCount.Name = "textBoxXMarkTotalCount";
            this.textBoxXMarkTotalCount.ReadOnly = true;
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Name = "labelX4";
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Name = "labelX5";
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Name = "labelX6";
            // 
            // timer_ServerConnectStatue
            // 
            this.timer_ServerConnectStatue.Interval = 500;
            this.timer_ServerConnectStatue.Tick += new System.EventHandler(this.timer_ServerConnectStatue_Tick);
            // 
            // TcpMark
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TcpMark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TcpMark_FormClosing);
            this.panelEx1.ResumeLayout(false);
            this.groupPanel7.ResumeLayout(false);
            this.groupPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput1)).EndInit();
            this.groupPanel6.ResumeLayout(false);
            this.groupPanel6.PerformLayout();
            this.groupPanel5.ResumeLayout(false);
            this.groupPanel5.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.ButtonX button_Stop;
        private DevComponents.DotNetBar.ButtonX button_Mark;
        private System.Windows.Forms.Timer timer_ExecProcess;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_PerTime;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkCount;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXTotalTime;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXMarkTotalCount;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_DocList;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Info;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkStatue;
        private DevComponents.DotNetBar.ButtonX buttonX_ReSet;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel6;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Sort;
        private NumericTextBox.NumericTextBox numeric_WaitTime;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Trigger;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Select;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Repeat;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_refreshView;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.ButtonX button_RedPreview;
        private DevComponents.DotNetBar.ButtonX button_Exit;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel7;
        private DevComponents.DotNetBar.LabelX labelX_ConnectStatue;
        private DevComponents.DotNetBar.ButtonX buttonX_ConnectTest;
        private NumericTextBox.NumericTextBox numericTextBox_ServerPort;
        private DevComponents.DotNetBar.LabelX labelX29;
        private DevComponents.DotNetBar.LabelX labelX28;
        private System.Windows.Forms.Timer timer_ServerConnectStatue;
        private DevComponents.DotNetBar.LabelX labelX_Message;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.Editors.IpAddressInput ipAddressInput1;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_Com;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_TcpControl;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_SerialPortControl;
        private System.IO.Ports.SerialPort serialPort1;
    }
}
