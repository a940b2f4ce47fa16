namespace JalraNex
{
    partial class FlyMarkForm
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlyMarkForm));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textBoxX_PerTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_MarkCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxXTotalTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxXMarkTotalCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonX_ReSet = new DevComponents.DotNetBar.ButtonX();
            this.textBoxX_DataManagerStatue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_ConnectStatue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_AlarmPrompt = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_NewPrompt = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX_Declare = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_MarkStatue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_DataSendStatue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_WorkStatue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxX_OutMachine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonX_JumpNumClear = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxX_SelectMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonX_ModeSet = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxX_RealTime_Refresh = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.comboBoxEx_MarkDoc = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_HandMark = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_StopMark = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_CountClear = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Close = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_RedLight = new DevComponents.DotNetBar.ButtonX();
            this.timer_WorkStatue = new System.Windows.Forms.Timer(this.components);
            this.timer_SpeedStatus = new System.Windows.Forms.Timer(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupPanel7 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_EncordTest = new DevComponents.DotNetBar.ButtonX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.labelX_EncordPosition = new DevComponents.DotNetBar.LabelX();
            this.labelX_LineSpeed = new DevComponents.DotNetBar.LabelX();
            this.groupPanel6 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxX_SameSpaceMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_MarkDistance = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.groupPanel5 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxX_triggerMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.textBoxX_WaitTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.timer_SafeDoorStatue = new System.Windows.Forms.Timer(this.components);
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.groupPanel7.SuspendLayout();
            this.groupPanel6.SuspendLayout();
            this.groupPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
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
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.labelX1);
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
            // groupPanel2
            // 
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.buttonX_ReSet);
            this.groupPanel2.Controls.Add(this.textBoxX_DataManagerStatue);
            this.groupPanel2.Controls.Add(this.labelX5);
            this.groupPanel2.Controls.Add(this.textBoxX_ConnectStatue);
            this.groupPanel2.Controls.Add(this.textBoxX_AlarmPrompt);
            this.groupPanel2.Controls.Add(this.textBoxX_NewPrompt);
            this.groupPanel2.Controls.Add(this.labelX11);
            this.groupPanel2.Controls.Add(this.labelX10);
            this.groupPanel2.Controls.Add(this.labelX_Declare);
            this.groupPanel2.Controls.Add(this.labelX9);
            this.groupPanel2.Controls.Add(this.labelX8);
            this.groupPanel2.Controls.Add(this.labelX7);
            this.groupPanel2.Controls.Add(this.labelX6);
            this.groupPanel2.Controls.Add(this.textBoxX_MarkStatue);
            this.groupPanel2.Controls.Add(this.textBoxX_DataSendStatue);
            this.groupPanel2.Controls.Add(this.textBoxX_WorkStatue);
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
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
            // buttonX_ReSet
            // 
            this.buttonX_ReSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX_ReSet, "buttonX_ReSet");
            this.buttonX_ReSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_ReSet.Name = "buttonX_ReSet";
            this.buttonX_ReSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_ReSet.Click += new System.EventHandler(this.buttonX_ReSet_Click);
            this.buttonX_ReSet.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonX_ReSet_KeyPress);
            // 
            // textBoxX_DataManagerStatue
            // 
            this.textBoxX_DataManagerStatue.BackColor = System.Drawing.Color.Lime;
            this.textBoxX_DataManagerStatue.Border.Class = "TextBoxBorder";
            this.textBoxX_DataManagerStatue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_DataManagerStatue, "textBoxX_DataManagerStatue");
            this.textBoxX_DataManagerStatue.Name = "textBoxX_DataManagerStatue";
            this.textBoxX_DataManagerStatue.ReadOnly = true;
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Name = "labelX5";
            // 
            // textBoxX_ConnectStatue
            // 
            this.textBoxX_ConnectStatue.BackColor = System.Drawing.Color.Lime;
            this.textBoxX_ConnectStatue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_ConnectStatue, "textBoxX_ConnectStatue");
            this.textBoxX_ConnectStatue.Name = "textBoxX_ConnectStatue";
            this.textBoxX_ConnectStatue.ReadOnly = true;
            // 
            // textBoxX_AlarmPrompt
            // 
            this.textBoxX_AlarmPrompt.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_AlarmPrompt, "textBoxX_AlarmPrompt");
            this.textBoxX_AlarmPrompt.Name = "textBoxX_AlarmPrompt";
            this.textBoxX_AlarmPrompt.ReadOnly = true;
            // 
            // textBoxX_NewPrompt
            // 
            this.textBoxX_NewPrompt.Border.Class = "TextBoxBorder";
            this.textBoxX_NewPrompt.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_NewPrompt, "textBoxX_NewPrompt");
            this.textBoxX_NewPrompt.Name = "textBoxX_NewPrompt";
            this.textBoxX_NewPrompt.ReadOnly = true;
            // 
            // labelX11
            // 
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Name = "labelX11";
            // 
            // labelX10
            // 
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Name = "labelX10";
            // 
            // labelX_Declare
            // 
            resources.ApplyResources(this.labelX_Declare, "labelX_Declare");
            this.labelX_Declare.BackColor = System.Drawing.Color.Transparent;
            this.labelX_Declare.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_Declare.Name = "labelX_Declare";
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Name = "labelX9";
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Name = "labelX8";
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Name = "labelX7";
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Name = "labelX6";
            // 
            // textBoxX_MarkStatue
            // 
            this.textBoxX_MarkStatue.BackColor = System.Drawing.Color.Lime;
            this.textBoxX_MarkStatue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_MarkStatue, "textBoxX_MarkStatue");
            this.textBoxX_MarkStatue.Name = "textBoxX_MarkStatue";
            this.textBoxX_MarkStatue.ReadOnly = true;
            // 
            // textBoxX_DataSendStatue
            // 
            this.textBoxX_DataSendStatue.BackColor = System.Drawing.Color.Lime;
            this.textBoxX_DataSendStatue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_DataSendStatue, "textBoxX_DataSendStatue");
            this.textBoxX_DataSendStatue.Name = "textBoxX_DataSendStatue";
            this.textBoxX_DataSendStatue.ReadOnly = true;
            // 
            // textBoxX_WorkStatue
            // 
            this.textBoxX_WorkStatue.BackColor = System.Drawing.Color.Lime;
            this.textBoxX_WorkStatue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_WorkStatue, "textBoxX_WorkStatue");
            this.textBoxX_WorkStatue.Name = "textBoxX_WorkStatue";
            this.textBoxX_WorkStatue.ReadOnly = true;
            // 
            // groupPanel3
            // 
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.checkBoxX_OutMachine);
            this.groupPanel3.Controls.Add(this.buttonX_JumpNumClear);
            this.groupPanel3.Controls.Add(this.checkBoxX_SelectMark);
            this.groupPanel3.Controls.Add(this.buttonX_ModeSet);
            this.groupPanel3.Controls.Add(this.checkBoxX_RealTime_Refresh);
            this.groupPanel3.Controls.Add(this.comboBoxEx_MarkDoc);
            this.groupPanel3.Controls.Add(this.labelX12);
            resources.ApplyResources(this.groupPanel3, "groupPanel3");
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
            this.groupPanel3.Click += new System.EventHandler(this.groupPanel3_Click);
            // 
            // checkBoxX_OutMachine
            // 
            this.checkBoxX_OutMachine.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_OutMachine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_OutMachine.FocusCuesEnabled = false;
            resources.ApplyResources(this.checkBoxX_OutMachine, "checkBoxX_OutMachine");
            this.checkBoxX_OutMachine.Name = "checkBoxX_OutMachine";
            this.checkBoxX_OutMachine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_OutMachine.CheckedChanged += new System.EventHandler(this.checkBoxX_OutMachine_CheckedChanged);
            // 
            // buttonX_JumpNumClear
            // 
            this.buttonX_JumpNumClear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX_JumpNumClear, "buttonX_JumpNumClear");
            this.buttonX_JumpNumClear.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_JumpNumClear.Name = "buttonX_JumpNumClear";
            this.buttonX_JumpNumClear.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_JumpNumClear.Click += new System.EventHandler(this.buttonX_JumpNumClear_Click);
            // 
            // checkBoxX_SelectMark
            // 
            resources.ApplyResources(this.checkBoxX_SelectMark, "checkBoxX_SelectMark");
            this.checkBoxX_SelectMark.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_SelectMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_SelectMark.FocusCuesEnabled = false;
            this.checkBoxX_SelectMark.Name = "checkBoxX_SelectMark";
            this.checkBoxX_SelectMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_SelectMark.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.checkBoxX_SelectMark_CheckedChanging);
            // 
            // buttonX_ModeSet
            // 
            this.buttonX_ModeSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_ModeSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_ModeSet, "buttonX_ModeSet");
            this.buttonX_ModeSet.Name = "buttonX_ModeSet";
            this.buttonX_ModeSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_ModeSet.Click += new System.EventHandler(this.buttonX_ModeSet_Click);
            // 
            // checkBoxX_RealTime_Refresh
            // 
            this.checkBoxX_RealTime_Refresh.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_RealTime_Refresh.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_RealTime_Refresh.FocusCuesEnabled = false;
            resources.ApplyResources(this.checkBoxX_RealTime_Refresh, "checkBoxX_RealTime_Refresh");
            this.checkBoxX_RealTime_Refresh.Name = "checkBoxX_RealTime_Refresh";
            this.checkBoxX_RealTime_Refresh.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_RealTime_Refresh.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.checkBoxX_RealTime_Refresh_CheckedChanging);
            this.checkBoxX_RealTime_Refresh.CheckedChanged += new System.EventHandler(this.checkBoxX_RealTime_Refresh_CheckedChanged);
            // 
            // comboBoxEx_MarkDoc
            // 
            this.comboBoxEx_MarkDoc.DisplayMember = "Text";
            this.comboBoxEx_MarkDoc.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_MarkDoc.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxEx_MarkDoc, "comboBoxEx_MarkDoc");
            this.comboBoxEx_MarkDoc.Name = "comboBoxEx_MarkDoc";
            this.comboBoxEx_MarkDoc.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_MarkDoc.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_MarkDoc_SelectedIndexChanged);
            // 
            // labelX12
            // 
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX12, "labelX12");
            this.labelX12.Name = "labelX12";
            // 
            // buttonX_HandMark
            // 
            this.buttonX_HandMark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX_HandMark, "buttonX_HandMark");
            this.buttonX_HandMark.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_HandMark.Name = "buttonX_HandMark";
            this.buttonX_HandMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_HandMark.Click += new System.EventHandler(this.buttonX_HandMark_Click);
            // 
            // buttonX_StopMark
            // 
            this.buttonX_StopMark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX_StopMark, "buttonX_StopMark");
            this.buttonX_StopMark.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_StopMark.Name = "buttonX_StopMark";
            this.buttonX_StopMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_StopMark.Click += new System.EventHandler(this.buttonX_StopMark_Click);
            // 
            // buttonX_CountClear
            // 
            this.buttonX_CountClear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX_CountClear, "buttonX_CountClear");
            this.buttonX_CountClear.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_CountClear.Name = "buttonX_CountClear";
            this.buttonX_CountClear.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_CountClear.Click += new System.EventHandler(this.buttonX_CountClear_Click);
            // 
            // buttonX_Close
            // 
            this.buttonX_Close.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX_Close, "buttonX_Close");
            this.buttonX_Close.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Close.Name = "buttonX_Close";
            this.buttonX_Close.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Close.Click += new System.EventHandler(this.buttonX_Close_Click);
            // 
            // buttonX_RedLight
            // 
            this.buttonX_RedLight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX_RedLight, "buttonX_RedLight");
            this.buttonX_RedLight.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_RedLight.Name = "buttonX_RedLight";
            this.buttonX_RedLight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_RedLight.Click += new System.EventHandler(this.buttonX_RedLight_Click);
            // 
            // timer_WorkStatue
            // 
            this.timer_WorkStatue.Tick += new System.EventHandler(this.timer_WorkStatue_Tick);
            // 
            // timer_SpeedStatus
            // 
            this.timer_SpeedStatus.Tick += new System.EventHandler(this.timer_SpeedStatus_Tick_1);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // groupPanel7
            // 
            this.groupPanel7.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel7.Controls.Add(this.labelX13);
            this.groupPanel7.Controls.Add(this.buttonX_EncordTest);
            this.groupPanel7.Controls.Add(this.labelX14);
            this.groupPanel7.Controls.Add(this.labelX_EncordPosition);
            this.groupPanel7.Controls.Add(this.labelX_LineSpeed);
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
            // labelX13
            // 
            resources.ApplyResources(this.labelX13, "labelX13");
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Name = "labelX13";
            // 
            // buttonX_EncordTest
            // 
            this.buttonX_EncordTest.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_EncordTest.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_EncordTest, "buttonX_EncordTest");
            this.buttonX_EncordTest.Name = "buttonX_EncordTest";
            this.buttonX_EncordTest.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_EncordTest.Click += new System.EventHandler(this.buttonX_EncordTest_Click);
            // 
            // labelX14
            // 
            resources.ApplyResources(this.labelX14, "labelX14");
            this.labelX14.BackColor = System.Drawing.Color.Transparent;
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Name = "labelX14";
            // 
            // labelX_EncordPosition
            // 
            resources.ApplyResources(this.labelX_EncordPosition, "labelX_EncordPosition");
            this.labelX_EncordPosition.BackColor = System.Drawing.Color.Transparent;
            this.labelX_EncordPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_EncordPosition.Name = "labelX_EncordPosition";
            // 
            // labelX_LineSpeed
            // 
            resources.ApplyResources(this.labelX_LineSpeed, "labelX_LineSpeed");
            this.labelX_LineSpeed.BackColor = System.Drawing.Color.Transparent;
            this.labelX_LineSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_LineSpeed.Name = "labelX_LineSpeed";
            // 
            // groupPanel6
            // 
            this.groupPanel6.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel6.Controls.Add(this.checkBoxX_SameSpaceMark);
            this.groupPanel6.Controls.Add(this.labelX15);
            this.groupPanel6.Controls.Add(this.textBoxX_MarkDistance);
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
            // checkBoxX_SameSpaceMark
            // 
            resources.ApplyResources(this.checkBoxX_SameSpaceMark, "checkBoxX_SameSpaceMark");
            this.checkBoxX_SameSpaceMark.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_SameSpaceMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_SameSpaceMark.Name = "checkBoxX_SameSpaceMark";
            this.checkBoxX_SameSpaceMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_SameSpaceMark.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.checkBoxX_SameSpaceMark_CheckedChanging);
            this.checkBoxX_SameSpaceMark.CheckedChanged += new System.EventHandler(this.checkBoxX_SameSpaceMark_CheckedChanged);
            // 
            // labelX15
            // 
            resources.ApplyResources(this.labelX15, "labelX15");
            this.labelX15.BackColor = System.Drawing.Color.Transparent;
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Name = "labelX15";
            // 
            // textBoxX_MarkDistance
            // 
            this.textBoxX_MarkDistance.Border.Class = "TextBoxBorder";
            this.textBoxX_MarkDistance.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_MarkDistance, "textBoxX_MarkDistance");
            this.textBoxX_MarkDistance.Name = "textBoxX_MarkDistance";
            this.textBoxX_MarkDistance.TextChanged += new System.EventHandler(this.textBoxX_MarkDistance_TextChanged);
            this.textBoxX_MarkDistance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_MarkDistance_KeyPress);
            // 
            // groupPanel5
            // 
            this.groupPanel5.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel5.Controls.Add(this.checkBoxX_triggerMark);
            this.groupPanel5.Controls.Add(this.textBoxX_WaitTime);
            this.groupPanel5.Controls.Add(this.labelX16);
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
            // checkBoxX_triggerMark
            // 
            resources.ApplyResources(this.checkBoxX_triggerMark, "checkBoxX_triggerMark");
            this.checkBoxX_triggerMark.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_triggerMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_triggerMark.FocusCuesEnabled = false;
            this.checkBoxX_triggerMark.Name = "checkBoxX_triggerMark";
            this.checkBoxX_triggerMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_triggerMark.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.checkBoxX_triggerMark_CheckedChanging);
            this.checkBoxX_triggerMark.CheckedChanged += new System.EventHandler(this.checkBoxX_triggerMark_CheckedChanged);
            // 
            // textBoxX_WaitTime
            // 
            this.textBoxX_WaitTime.Border.Class = "TextBoxBorder";
            this.textBoxX_WaitTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_WaitTime, "textBoxX_WaitTime");
            this.textBoxX_WaitTime.Name = "textBoxX_WaitTime";
            this.textBoxX_WaitTime.TextChanged += new System.EventHandler(this.textBoxX_WaitTime_TextChanged);
            this.textBoxX_WaitTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_WaitTime_KeyPress);
            // 
            // labelX16
            // 
            resources.ApplyResources(this.labelX16, "labelX16");
            this.labelX16.BackColor = System.Drawing.Color.Transparent;
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Name = "labelX16";
            // 
            // timer_SafeDoorStatue
            // 
            this.timer_SafeDoorStatue.Tick += new System.EventHandler(this.timer_SafeDoorStatue_Tick);
            // 
            // FlyMarkForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupPanel7);
            this.Controls.Add(this.groupPanel6);
            this.Controls.Add(this.groupPanel5);
            this.Controls.Add(this.buttonX_RedLight);
            this.Controls.Add(this.buttonX_Close);
            this.Controls.Add(this.buttonX_CountClear);
            this.Controls.Add(this.buttonX_StopMark);
            this.Controls.Add(this.buttonX_HandMark);
            this.Controls.Add(this.groupPanel3);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlyMarkForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FlyMarkForm_FormClosing);
            this.Load += new System.EventHandler(this.FlyMarkForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FlyMarkForm_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FlyMarkForm_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FlyMarkForm_KeyUp);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.groupPanel7.ResumeLayout(false);
            this.groupPanel7.PerformLayout();
            this.groupPanel6.ResumeLayout(false);
            this.groupPanel6.PerformLayout();
            this.groupPanel5.ResumeLayout(false);
            this.groupPanel5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_PerTime;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkCount;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXTotalTime;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXMarkTotalCount;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.LabelX labelX_Declare;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkStatue;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_DataSendStatue;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_WorkStatue;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_AlarmPrompt;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_NewPrompt;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_MarkDoc;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_RealTime_Refresh;
        private DevComponents.DotNetBar.ButtonX buttonX_HandMark;
        private DevComponents.DotNetBar.ButtonX buttonX_StopMark;
        private DevComponents.DotNetBar.ButtonX buttonX_CountClear;
        private DevComponents.DotNetBar.ButtonX buttonX_Close;
        private DevComponents.DotNetBar.ButtonX buttonX_ModeSet;
        private DevComponents.DotNetBar.ButtonX buttonX_RedLight;
        private System.Windows.Forms.Timer timer_WorkStatue;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_ConnectStatue;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_DataManagerStatue;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevComponents.DotNetBar.ButtonX buttonX_ReSet;
        private DevComponents.DotNetBar.ButtonX buttonX_JumpNumClear;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_SelectMark;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel7;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.ButtonX buttonX_EncordTest;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.LabelX labelX_EncordPosition;
        private DevComponents.DotNetBar.LabelX labelX_LineSpeed;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel6;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_SameSpaceMark;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkDistance;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_triggerMark;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_WaitTime;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_OutMachine;
    }
}
