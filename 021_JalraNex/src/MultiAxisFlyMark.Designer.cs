namespace JalraNex
{
    partial class MultiAxisFlyMark
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer_WorkStatue = new System.Windows.Forms.Timer(this.components);
            this.button_Stop = new DevComponents.DotNetBar.ButtonX();
            this.button_Mark = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_ReSet = new DevComponents.DotNetBar.ButtonX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textBox_Info = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_MarkStatue = new DevComponents.DotNetBar.Controls.TextBoxX();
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
            this.timer_ExecProcess = new System.Windows.Forms.Timer(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel5 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBox_Cut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_XFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_YFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.numeric_Region = new NumericTextBox.NumericTextBox();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.button_RedPreview = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBox_TotalFly = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.numeric_Acceleration = new NumericTextBox.NumericTextBox();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.numeric_ChangeLineSpeed = new NumericTextBox.NumericTextBox();
            this.button_AxisDebug = new DevComponents.DotNetBar.ButtonX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.numeric_AxisFlyJumpV = new NumericTextBox.NumericTextBox();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.numeric_AxisFlyMarkV = new NumericTextBox.NumericTextBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.numeric_AxisJumpV = new NumericTextBox.NumericTextBox();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.numeric_Recycle = new NumericTextBox.NumericTextBox();
            this.checkBox_YFanXiang = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_XFanXiang = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_YMoveZero = new DevComponents.DotNetBar.ButtonX();
            this.button_XMoveZero = new DevComponents.DotNetBar.ButtonX();
            this.checkBox_YReserve = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_XReserve = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.numeric_scaleY = new NumericTextBox.NumericTextBox();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.numeric_MmTopluse = new NumericTextBox.NumericTextBox();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.numeric_DelayCompensate = new NumericTextBox.NumericTextBox();
            this.checkBox_motoEnable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.button_MoveZero = new DevComponents.DotNetBar.ButtonX();
            this.numeric_scaleX = new NumericTextBox.NumericTextBox();
            this.button_Exit = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.numeric_WaitTime = new NumericTextBox.NumericTextBox();
            this.checkBox_Trigger = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_Select = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_Repeat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.timer_MoveZero = new System.Windows.Forms.Timer(this.components);
            this.groupPanel2.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.groupPanel5.SuspendLayout();
            this.groupPanel4.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer_WorkStatue
            // 
            this.timer_WorkStatue.Tick += new System.EventHandler(this.timer_WorkStatue_Tick);
            // 
            // button_Stop
            // 
            this.button_Stop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Stop.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.button_Stop.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Stop.Location = new System.Drawing.Point(250, 489);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size(109, 43);
            this.button_Stop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Stop.TabIndex = 8;
            this.button_Stop.Text = "停止打标";
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // button_Mark
            // 
            this.button_Mark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Mark.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.button_Mark.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Mark.Location = new System.Drawing.Point(12, 489);
            this.button_Mark.Name = "button_Mark";
            this.button_Mark.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.button_Mark.Size = new System.Drawing.Size(109, 43);
            this.button_Mark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Mark.TabIndex = 7;
            this.button_Mark.Text = "打标(F5)";
            this.button_Mark.Click += new System.EventHandler(this.button_Mark_Click);
            // 
            // buttonX_ReSet
            // 
            this.buttonX_ReSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_ReSet.AutoSize = true;
            this.buttonX_ReSet.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonX_ReSet.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonX_ReSet.Location = new System.Drawing.Point(441, -2);
            this.buttonX_ReSet.Name = "buttonX_ReSet";
            this.buttonX_ReSet.Size = new System.Drawing.Size(35, 23);
            this.buttonX_ReSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_ReSet.TabIndex = 15;
            this.buttonX_ReSet.Text = "复位";
            this.buttonX_ReSet.Click += new System.EventHandler(this.buttonX_ReSet_Click);
            // 
            // progressBarX1
            // 
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.Location = new System.Drawing.Point(0, 139);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new System.Drawing.Size(494, 23);
            this.progressBarX1.TabIndex = 18;
            this.progressBarX1.Text = "progressBarX1";
            // 
            // groupPanel2
            // 
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.textBox_Info);
            this.groupPanel2.Controls.Add(this.textBoxX_MarkStatue);
            this.groupPanel2.Controls.Add(this.buttonX_ReSet);
            this.groupPanel2.Location = new System.Drawing.Point(0, 92);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(494, 43);
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 6;
            this.groupPanel2.Text = "工作状态";
            // 
            // textBox_Info
            // 
            // 
            // 
            // 
            this.textBox_Info.Border.Class = "TextBoxBorder";
            this.textBox_Info.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBox_Info.Enabled = false;
            this.textBox_Info.Location = new System.Drawing.Point(302, -1);
            this.textBox_Info.Name = "textBox_Info";
            this.textBox_Info.Size = new System.Drawing.Size(132, 21);
            this.textBox_Info.TabIndex = 20;
            this.textBox_Info.Text = "设备正常...";
            this.textBox_Info.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxX_MarkStatue
            // 
            this.textBoxX_MarkStatue.BackColor = System.Drawing.Color.Orange;
            // 
            // 
            // 
            this.textBoxX_MarkStatue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_MarkStatue.Enabled = false;
            this.textBoxX_MarkStatue.Location = new System.Drawing.Point(12, -1);
            this.textBoxX_MarkStatue.Multiline = true;
            this.textBoxX_MarkStatue.Name = "textBoxX_MarkStatue";
            this.textBoxX_MarkStatue.ReadOnly = true;
            this.textBoxX_MarkStatue.Size = new System.Drawing.Size(284, 21);
            this.textBoxX_MarkStatue.TabIndex = 19;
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
            this.groupPanel1.Size = new System.Drawing.Size(494, 89);
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 22;
            this.groupPanel1.Text = "打标统计";
            // 
            // textBoxX_PerTime
            // 
            // 
            // 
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
            // 
            // 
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
            // 
            // 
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
            // 
            // 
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
            // 
            // 
            // 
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
            // 
            // 
            // 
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
            // 
            // 
            // 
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
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(12, 6);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(93, 18);
            this.labelX5.TabIndex = 0;
            this.labelX5.Text = "文档打标总数：";
            // 
            // timer_ExecProcess
            // 
            this.timer_ExecProcess.Interval = 20;
            this.timer_ExecProcess.Tick += new System.EventHandler(this.timer_ExecProcess_Tick);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.panelEx1.Controls.Add(this.groupPanel5);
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
            this.panelEx1.Size = new System.Drawing.Size(494, 537);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 23;
            // 
            // groupPanel5
            // 
            this.groupPanel5.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel5.Controls.Add(this.checkBox_Cut);
            this.groupPanel5.Controls.Add(this.checkBox_XFirst);
            this.groupPanel5.Controls.Add(this.checkBox_YFirst);
            this.groupPanel5.Controls.Add(this.numeric_Region);
            this.groupPanel5.Controls.Add(this.labelX11);
            this.groupPanel5.Location = new System.Drawing.Point(0, 217);
            this.groupPanel5.Name = "groupPanel5";
            this.groupPanel5.Size = new System.Drawing.Size(494, 48);
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupPanel5.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel5.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel5.TabIndex = 30;
            this.groupPanel5.Text = "飞行方向";
            // 
            // checkBox_Cut
            // 
            this.checkBox_Cut.AutoSize = true;
            // 
            // 
            // 
            this.checkBox_Cut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Cut.Location = new System.Drawing.Point(12, 3);
            this.checkBox_Cut.Name = "checkBox_Cut";
            this.checkBox_Cut.Size = new System.Drawing.Size(76, 18);
            this.checkBox_Cut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Cut.TabIndex = 40;
            this.checkBox_Cut.Text = "图形分割";
            // 
            // checkBox_XFirst
            // 
            this.checkBox_XFirst.AutoSize = true;
            // 
            // 
            // 
            this.checkBox_XFirst.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_XFirst.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBox_XFirst.Location = new System.Drawing.Point(133, 3);
            this.checkBox_XFirst.Name = "checkBox_XFirst";
            this.checkBox_XFirst.Size = new System.Drawing.Size(82, 18);
            this.checkBox_XFirst.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_XFirst.TabIndex = 12;
            this.checkBox_XFirst.Text = "X轴方向飞";
            this.checkBox_XFirst.CheckedChanged += new System.EventHandler(this.checkBox_XFirst_CheckedChanged);
            // 
            // checkBox_YFirst
            // 
            this.checkBox_YFirst.AutoSize = true;
            // 
            // 
            // 
            this.checkBox_YFirst.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_YFirst.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBox_YFirst.Location = new System.Drawing.Point(260, 3);
            this.checkBox_YFirst.Name = "checkBox_YFirst";
            this.checkBox_YFirst.Size = new System.Drawing.Size(82, 18);
            this.checkBox_YFirst.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_YFirst.TabIndex = 13;
            this.checkBox_YFirst.Text = "Y轴方向飞";
            this.checkBox_YFirst.CheckedChanged += new System.EventHandler(this.checkBox_YFirst_CheckedChanged);
            // 
            // numeric_Region
            // 
            this.numeric_Region.AllowEmptyText = false;
            this.numeric_Region.AllowEqualToMaximumLimit = true;
            this.numeric_Region.AllowEqualToMinimumLimit = true;
            this.numeric_Region.AllowIntegersOnly = true;
            this.numeric_Region.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Region.ErrorMessageShowingDelay = 500;
            this.numeric_Region.Location = new System.Drawing.Point(445, 2);
            this.numeric_Region.MaximumAllowed = 3.402823E+38F;
            this.numeric_Region.MaxLength = 8;
            this.numeric_Region.MinimumAllowed = 0F;
            this.numeric_Region.Name = "numeric_Region";
            this.numeric_Region.NegativeNotAllowed = false;
            this.numeric_Region.ShowErrorMessageAtTextChange = true;
            this.numeric_Region.ShowScientificNotations = false;
            this.numeric_Region.ShowWatermarkText = true;
            this.numeric_Region.Size = new System.Drawing.Size(36, 21);
            this.numeric_Region.TabIndex = 10;
            this.numeric_Region.Text = "20";
            this.numeric_Region.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_Region.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Region.TextBoxValue = 20F;
            this.numeric_Region.TextFormat = "g5";
            this.numeric_Region.Tooltip = "";
            this.numeric_Region.WatermarkText = "";
            this.numeric_Region.ZeroNotAllowed = false;
            this.numeric_Region.TextChanged += new System.EventHandler(this.numeric_Region_TextChanged);
            // 
            // labelX11
            // 
            this.labelX11.AutoSize = true;
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(387, 3);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(56, 18);
            this.labelX11.TabIndex = 9;
            this.labelX11.Text = "分区大小";
            // 
            // button_RedPreview
            // 
            this.button_RedPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_RedPreview.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.button_RedPreview.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_RedPreview.Location = new System.Drawing.Point(131, 489);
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
            this.groupPanel4.Controls.Add(this.checkBox_TotalFly);
            this.groupPanel4.Controls.Add(this.labelX15);
            this.groupPanel4.Controls.Add(this.numeric_Acceleration);
            this.groupPanel4.Controls.Add(this.labelX16);
            this.groupPanel4.Controls.Add(this.numeric_ChangeLineSpeed);
            this.groupPanel4.Controls.Add(this.button_AxisDebug);
            this.groupPanel4.Controls.Add(this.labelX14);
            this.groupPanel4.Controls.Add(this.numeric_AxisFlyJumpV);
            this.groupPanel4.Controls.Add(this.labelX13);
            this.groupPanel4.Controls.Add(this.numeric_AxisFlyMarkV);
            this.groupPanel4.Controls.Add(this.labelX8);
            this.groupPanel4.Controls.Add(this.numeric_AxisJumpV);
            this.groupPanel4.Controls.Add(this.labelX12);
            this.groupPanel4.Controls.Add(this.numeric_Recycle);
            this.groupPanel4.Controls.Add(this.checkBox_YFanXiang);
            this.groupPanel4.Controls.Add(this.checkBox_XFanXiang);
            this.groupPanel4.Controls.Add(this.button_YMoveZero);
            this.groupPanel4.Controls.Add(this.button_XMoveZero);
            this.groupPanel4.Controls.Add(this.checkBox_YReserve);
            this.groupPanel4.Controls.Add(this.checkBox_XReserve);
            this.groupPanel4.Controls.Add(this.labelX10);
            this.groupPanel4.Controls.Add(this.numeric_scaleY);
            this.groupPanel4.Controls.Add(this.labelX9);
            this.groupPanel4.Controls.Add(this.numeric_MmTopluse);
            this.groupPanel4.Controls.Add(this.labelX6);
            this.groupPanel4.Controls.Add(this.numeric_DelayCompensate);
            this.groupPanel4.Controls.Add(this.checkBox_motoEnable);
            this.groupPanel4.Controls.Add(this.labelX1);
            this.groupPanel4.Controls.Add(this.button_MoveZero);
            this.groupPanel4.Controls.Add(this.numeric_scaleX);
            this.groupPanel4.Location = new System.Drawing.Point(0, 267);
            this.groupPanel4.Name = "groupPanel4";
            this.groupPanel4.Size = new System.Drawing.Size(494, 205);
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupPanel4.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel4.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel4.TabIndex = 28;
            this.groupPanel4.Text = "平台参数";
            // 
            // checkBox_TotalFly
            // 
            this.checkBox_TotalFly.AutoSize = true;
            // 
            // 
            // 
            this.checkBox_TotalFly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_TotalFly.Checked = true;
            this.checkBox_TotalFly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_TotalFly.CheckValue = "Y";
            this.checkBox_TotalFly.Location = new System.Drawing.Point(330, 159);
            this.checkBox_TotalFly.Name = "checkBox_TotalFly";
            this.checkBox_TotalFly.Size = new System.Drawing.Size(76, 18);
            this.checkBox_TotalFly.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_TotalFly.TabIndex = 54;
            this.checkBox_TotalFly.Text = "整体飞行";
            this.checkBox_TotalFly.CheckedChanged += new System.EventHandler(this.checkBox_TotalFly_CheckedChanged);
            // 
            // labelX15
            // 
            this.labelX15.AutoSize = true;
            this.labelX15.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Location = new System.Drawing.Point(159, 159);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(68, 18);
            this.labelX15.TabIndex = 53;
            this.labelX15.Text = "平台加速度";
            // 
            // numeric_Acceleration
            // 
            this.numeric_Acceleration.AllowEmptyText = false;
            this.numeric_Acceleration.AllowEqualToMaximumLimit = true;
            this.numeric_Acceleration.AllowEqualToMinimumLimit = true;
            this.numeric_Acceleration.AllowIntegersOnly = true;
            this.numeric_Acceleration.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Acceleration.ErrorMessageShowingDelay = 500;
            this.numeric_Acceleration.Location = new System.Drawing.Point(267, 158);
            this.numeric_Acceleration.MaximumAllowed = 3.402823E+38F;
            this.numeric_Acceleration.MaxLength = 8;
            this.numeric_Acceleration.MinimumAllowed = 0F;
            this.numeric_Acceleration.Name = "numeric_Acceleration";
            this.numeric_Acceleration.NegativeNotAllowed = true;
            this.numeric_Acceleration.ShowErrorMessageAtTextChange = true;
            this.numeric_Acceleration.ShowScientificNotations = false;
            this.numeric_Acceleration.ShowWatermarkText = true;
            this.numeric_Acceleration.Size = new System.Drawing.Size(43, 21);
            this.numeric_Acceleration.TabIndex = 52;
            this.numeric_Acceleration.Text = "100";
            this.numeric_Acceleration.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_Acceleration.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Acceleration.TextBoxValue = 100F;
            this.numeric_Acceleration.TextFormat = "g5";
            this.numeric_Acceleration.Tooltip = "";
            this.numeric_Acceleration.WatermarkText = "";
            this.numeric_Acceleration.ZeroNotAllowed = true;
            // 
            // labelX16
            // 
            this.labelX16.AutoSize = true;
            this.labelX16.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Location = new System.Drawing.Point(10, 157);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(56, 18);
            this.labelX16.TabIndex = 51;
            this.labelX16.Text = "换行速度";
            // 
            // numeric_ChangeLineSpeed
            // 
            this.numeric_ChangeLineSpeed.AllowEmptyText = false;
            this.numeric_ChangeLineSpeed.AllowEqualToMaximumLimit = true;
            this.numeric_ChangeLineSpeed.AllowEqualToMinimumLimit = true;
            this.numeric_ChangeLineSpeed.AllowIntegersOnly = true;
            this.numeric_ChangeLineSpeed.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_ChangeLineSpeed.ErrorMessageShowingDelay = 500;
            this.numeric_ChangeLineSpeed.Location = new System.Drawing.Point(94, 156);
            this.numeric_ChangeLineSpeed.MaximumAllowed = 3.402823E+38F;
            this.numeric_ChangeLineSpeed.MaxLength = 8;
            this.numeric_ChangeLineSpeed.MinimumAllowed = 0F;
            this.numeric_ChangeLineSpeed.Name = "numeric_ChangeLineSpeed";
            this.numeric_ChangeLineSpeed.NegativeNotAllowed = true;
            this.numeric_ChangeLineSpeed.ShowErrorMessageAtTextChange = true;
            this.numeric_ChangeLineSpeed.ShowScientificNotations = false;
            this.numeric_ChangeLineSpeed.ShowWatermarkText = true;
            this.numeric_ChangeLineSpeed.Size = new System.Drawing.Size(43, 21);
            this.numeric_ChangeLineSpeed.TabIndex = 50;
            this.numeric_ChangeLineSpeed.Text = "200";
            this.numeric_ChangeLineSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_ChangeLineSpeed.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_ChangeLineSpeed.TextBoxValue = 200F;
            this.numeric_ChangeLineSpeed.TextFormat = "g5";
            this.numeric_ChangeLineSpeed.Tooltip = "";
            this.numeric_ChangeLineSpeed.WatermarkText = "";
            this.numeric_ChangeLineSpeed.ZeroNotAllowed = true;
            // 
            // button_AxisDebug
            // 
            this.button_AxisDebug.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_AxisDebug.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.button_AxisDebug.Location = new System.Drawing.Point(372, 94);
            this.button_AxisDebug.Name = "button_AxisDebug";
            this.button_AxisDebug.Size = new System.Drawing.Size(75, 23);
            this.button_AxisDebug.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_AxisDebug.TabIndex = 49;
            this.button_AxisDebug.Text = "平台调试";
            this.button_AxisDebug.Click += new System.EventHandler(this.button_AxisDebug_Click);
            // 
            // labelX14
            // 
            this.labelX14.AutoSize = true;
            this.labelX14.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(330, 133);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(105, 18);
            this.labelX14.TabIndex = 48;
            this.labelX14.Text = "平台飞行跳转速度";
            // 
            // numeric_AxisFlyJumpV
            // 
            this.numeric_AxisFlyJumpV.AllowEmptyText = false;
            this.numeric_AxisFlyJumpV.AllowEqualToMaximumLimit = true;
            this.numeric_AxisFlyJumpV.AllowEqualToMinimumLimit = true;
            this.numeric_AxisFlyJumpV.AllowIntegersOnly = true;
            this.numeric_AxisFlyJumpV.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_AxisFlyJumpV.ErrorMessageShowingDelay = 500;
            this.numeric_AxisFlyJumpV.Location = new System.Drawing.Point(441, 132);
            this.numeric_AxisFlyJumpV.MaximumAllowed = 3.402823E+38F;
            this.numeric_AxisFlyJumpV.MaxLength = 8;
            this.numeric_AxisFlyJumpV.MinimumAllowed = 0F;
            this.numeric_AxisFlyJumpV.Name = "numeric_AxisFlyJumpV";
            this.numeric_AxisFlyJumpV.NegativeNotAllowed = true;
            this.numeric_AxisFlyJumpV.ShowErrorMessageAtTextChange = true;
            this.numeric_AxisFlyJumpV.ShowScientificNotations = false;
            this.numeric_AxisFlyJumpV.ShowWatermarkText = true;
            this.numeric_AxisFlyJumpV.Size = new System.Drawing.Size(43, 21);
            this.numeric_AxisFlyJumpV.TabIndex = 47;
            this.numeric_AxisFlyJumpV.Text = "100";
            this.numeric_AxisFlyJumpV.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_AxisFlyJumpV.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_AxisFlyJumpV.TextBoxValue = 100F;
            this.numeric_AxisFlyJumpV.TextFormat = "g5";
            this.numeric_AxisFlyJumpV.Tooltip = "";
            this.numeric_AxisFlyJumpV.WatermarkText = "";
            this.numeric_AxisFlyJumpV.ZeroNotAllowed = true;
            // 
            // labelX13
            // 
            this.labelX13.AutoSize = true;
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(159, 131);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(105, 18);
            this.labelX13.TabIndex = 46;
            this.labelX13.Text = "平台飞行打标速度";
            // 
            // numeric_AxisFlyMarkV
            // 
            this.numeric_AxisFlyMarkV.AllowEmptyText = false;
            this.numeric_AxisFlyMarkV.AllowEqualToMaximumLimit = true;
            this.numeric_AxisFlyMarkV.AllowEqualToMinimumLimit = true;
            this.numeric_AxisFlyMarkV.AllowIntegersOnly = true;
            this.numeric_AxisFlyMarkV.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_AxisFlyMarkV.ErrorMessageShowingDelay = 500;
            this.numeric_AxisFlyMarkV.Location = new System.Drawing.Point(267, 130);
            this.numeric_AxisFlyMarkV.MaximumAllowed = 3.402823E+38F;
            this.numeric_AxisFlyMarkV.MaxLength = 8;
            this.numeric_AxisFlyMarkV.MinimumAllowed = 0F;
            this.numeric_AxisFlyMarkV.Name = "numeric_AxisFlyMarkV";
            this.numeric_AxisFlyMarkV.NegativeNotAllowed = true;
            this.numeric_AxisFlyMarkV.ShowErrorMessageAtTextChange = true;
            this.numeric_AxisFlyMarkV.ShowScientificNotations = false;
            this.numeric_AxisFlyMarkV.ShowWatermarkText = true;
            this.numeric_AxisFlyMarkV.Size = new System.Drawing.Size(43, 21);
            this.numeric_AxisFlyMarkV.TabIndex = 45;
            this.numeric_AxisFlyMarkV.Text = "100";
            this.numeric_AxisFlyMarkV.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_AxisFlyMarkV.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_AxisFlyMarkV.TextBoxValue = 100F;
            this.numeric_AxisFlyMarkV.TextFormat = "g5";
            this.numeric_AxisFlyMarkV.Tooltip = "";
            this.numeric_AxisFlyMarkV.WatermarkText = "";
            this.numeric_AxisFlyMarkV.ZeroNotAllowed = true;
            // 
            // labelX8
            // 
            this.labelX8.AutoSize = true;
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(10, 129);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(81, 18);
            this.labelX8.TabIndex = 44;
            this.labelX8.Text = "平台跳转速度";
            // 
            // numeric_AxisJumpV
            // 
            this.numeric_AxisJumpV.AllowEmptyText = false;
            this.numeric_AxisJumpV.AllowEqualToMaximumLimit = true;
            this.numeric_AxisJumpV.AllowEqualToMinimumLimit = true;
            this.numeric_AxisJumpV.AllowIntegersOnly = true;
            this.numeric_AxisJumpV.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_AxisJumpV.ErrorMessageShowingDelay = 500;
            this.numeric_AxisJumpV.Location = new System.Drawing.Point(94, 128);
            this.numeric_AxisJumpV.MaximumAllowed = 3.402823E+38F;
            this.numeric_AxisJumpV.MaxLength = 8;
            this.numeric_AxisJumpV.MinimumAllowed = 0F;
            this.numeric_AxisJumpV.Name = "numeric_AxisJumpV";
            this.numeric_AxisJumpV.NegativeNotAllowed = true;
            this.numeric_AxisJumpV.ShowErrorMessageAtTextChange = true;
            this.numeric_AxisJumpV.ShowScientificNotations = false;
            this.numeric_AxisJumpV.ShowWatermarkText = true;
            this.numeric_AxisJumpV.Size = new System.Drawing.Size(43, 21);
            this.numeric_AxisJumpV.TabIndex = 43;
            this.numeric_AxisJumpV.Text = "200";
            this.numeric_AxisJumpV.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_AxisJumpV.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_AxisJumpV.TextBoxValue = 200F;
            this.numeric_AxisJumpV.TextFormat = "g5";
            this.numeric_AxisJumpV.Tooltip = "";
            this.numeric_AxisJumpV.WatermarkText = "";
            this.numeric_AxisJumpV.ZeroNotAllowed = true;
            // 
            // labelX12
            // 
            this.labelX12.AutoSize = true;
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(372, 66);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(56, 18);
            this.labelX12.TabIndex = 42;
            this.labelX12.Text = "打标次数";
            // 
            // numeric_Recycle
            // 
            this.numeric_Recycle.AllowEmptyText = false;
            this.numeric_Recycle.AllowEqualToMaximumLimit = true;
            this.numeric_Recycle.AllowEqualToMinimumLimit = true;
            this.numeric_Recycle.AllowIntegersOnly = true;
            this.numeric_Recycle.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Recycle.ErrorMessageShowingDelay = 500;
            this.numeric_Recycle.Location = new System.Drawing.Point(430, 65);
            this.numeric_Recycle.MaximumAllowed = 3.402823E+38F;
            this.numeric_Recycle.MaxLength = 8;
            this.numeric_Recycle.MinimumAllowed = 0F;
            this.numeric_Recycle.Name = "numeric_Recycle";
            this.numeric_Recycle.NegativeNotAllowed = true;
            this.numeric_Recycle.ShowErrorMessageAtTextChange = true;
            this.numeric_Recycle.ShowScientificNotations = false;
            this.numeric_Recycle.ShowWatermarkText = true;
            this.numeric_Recycle.Size = new System.Drawing.Size(43, 21);
            this.numeric_Recycle.TabIndex = 41;
            this.numeric_Recycle.Text = "3";
            this.numeric_Recycle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_Recycle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Recycle.TextBoxValue = 3F;
            this.numeric_Recycle.TextFormat = "g5";
            this.numeric_Recycle.Tooltip = "";
            this.numeric_Recycle.WatermarkText = "";
            this.numeric_Recycle.ZeroNotAllowed = false;
            this.numeric_Recycle.TextChanged += new System.EventHandler(this.numeric_FilterF_TextChanged);
            // 
            // checkBox_YFanXiang
            // 
            this.checkBox_YFanXiang.AutoSize = true;
            // 
            // 
            // 
            this.checkBox_YFanXiang.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_YFanXiang.Location = new System.Drawing.Point(119, 94);
            this.checkBox_YFanXiang.Name = "checkBox_YFanXiang";
            this.checkBox_YFanXiang.Size = new System.Drawing.Size(82, 18);
            this.checkBox_YFanXiang.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_YFanXiang.TabIndex = 40;
            this.checkBox_YFanXiang.Text = "Y平台反向";
            this.checkBox_YFanXiang.CheckedChanged += new System.EventHandler(this.checkBox_YFanXiang_CheckedChanged);
            // 
            // checkBox_XFanXiang
            // 
            this.checkBox_XFanXiang.AutoSize = true;
            // 
            // 
            // 
            this.checkBox_XFanXiang.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_XFanXiang.Location = new System.Drawing.Point(10, 94);
            this.checkBox_XFanXiang.Name = "checkBox_XFanXiang";
            this.checkBox_XFanXiang.Size = new System.Drawing.Size(82, 18);
            this.checkBox_XFanXiang.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_XFanXiang.TabIndex = 39;
            this.checkBox_XFanXiang.Text = "X平台反向";
            this.checkBox_XFanXiang.CheckedChanged += new System.EventHandler(this.checkBox_XFanXiang_CheckedChanged);
            // 
            // button_YMoveZero
            // 
            this.button_YMoveZero.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_YMoveZero.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.button_YMoveZero.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_YMoveZero.Location = new System.Drawing.Point(232, 92);
            this.button_YMoveZero.Name = "button_YMoveZero";
            this.button_YMoveZero.Size = new System.Drawing.Size(75, 23);
            this.button_YMoveZero.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_YMoveZero.TabIndex = 38;
            this.button_YMoveZero.Text = "Y平台回零";
            this.button_YMoveZero.Click += new System.EventHandler(this.button_YMoveZero_Click);
            // 
            // button_XMoveZero
            // 
            this.button_XMoveZero.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_XMoveZero.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.button_XMoveZero.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_XMoveZero.Location = new System.Drawing.Point(232, 64);
            this.button_XMoveZero.Name = "button_XMoveZero";
            this.button_XMoveZero.Size = new System.Drawing.Size(75, 23);
            this.button_XMoveZero.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_XMoveZero.TabIndex = 37;
            this.button_XMoveZero.Text = "X平台回零";
            this.button_XMoveZero.Click += new System.EventHandler(this.button_XMoveZero_Click);
            // 
            // checkBox_YReserve
            // 
            this.checkBox_YReserve.AutoSize = true;
            // 
            // 
            // 
            this.checkBox_YReserve.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_YReserve.Location = new System.Drawing.Point(119, 66);
            this.checkBox_YReserve.Name = "checkBox_YReserve";
            this.checkBox_YReserve.Size = new System.Drawing.Size(107, 18);
            this.checkBox_YReserve.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_YReserve.TabIndex = 36;
            this.checkBox_YReserve.Text = "Y平台反馈调转";
            this.checkBox_YReserve.CheckedChanged += new System.EventHandler(this.checkBox_YReserve_CheckedChanged);
            // 
            // checkBox_XReserve
            // 
            this.checkBox_XReserve.AutoSize = true;
            // 
            // 
            // 
            this.checkBox_XReserve.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_XReserve.Location = new System.Drawing.Point(10, 66);
            this.checkBox_XReserve.Name = "checkBox_XReserve";
            this.checkBox_XReserve.Size = new System.Drawing.Size(107, 18);
            this.checkBox_XReserve.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_XReserve.TabIndex = 35;
            this.checkBox_XReserve.Text = "X平台反馈调转";
            this.checkBox_XReserve.CheckedChanged += new System.EventHandler(this.checkBox_XReserve_CheckedChanged);
            // 
            // labelX10
            // 
            this.labelX10.AutoSize = true;
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(10, 35);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(93, 18);
            this.labelX10.TabIndex = 34;
            this.labelX10.Text = "Y平台精度(um):";
            // 
            // numeric_scaleY
            // 
            this.numeric_scaleY.AllowEmptyText = false;
            this.numeric_scaleY.AllowEqualToMaximumLimit = true;
            this.numeric_scaleY.AllowEqualToMinimumLimit = true;
            this.numeric_scaleY.AllowIntegersOnly = false;
            this.numeric_scaleY.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_scaleY.ErrorMessageShowingDelay = 500;
            this.numeric_scaleY.Location = new System.Drawing.Point(119, 34);
            this.numeric_scaleY.MaximumAllowed = 3.402823E+38F;
            this.numeric_scaleY.MaxLength = 8;
            this.numeric_scaleY.MinimumAllowed = 0F;
            this.numeric_scaleY.Name = "numeric_scaleY";
            this.numeric_scaleY.NegativeNotAllowed = false;
            this.numeric_scaleY.ShowErrorMessageAtTextChange = true;
            this.numeric_scaleY.ShowScientificNotations = false;
            this.numeric_scaleY.ShowWatermarkText = true;
            this.numeric_scaleY.Size = new System.Drawing.Size(43, 21);
            this.numeric_scaleY.TabIndex = 33;
            this.numeric_scaleY.Text = "2";
            this.numeric_scaleY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_scaleY.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_scaleY.TextBoxValue = 2F;
            this.numeric_scaleY.TextFormat = "g5";
            this.numeric_scaleY.Tooltip = "";
            this.numeric_scaleY.WatermarkText = "";
            this.numeric_scaleY.ZeroNotAllowed = false;
            // 
            // labelX9
            // 
            this.labelX9.AutoSize = true;
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(198, 35);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(112, 18);
            this.labelX9.TabIndex = 32;
            this.labelX9.Text = "每毫米对应脉冲数:";
            // 
            // numeric_MmTopluse
            // 
            this.numeric_MmTopluse.AllowEmptyText = false;
            this.numeric_MmTopluse.AllowEqualToMaximumLimit = true;
            this.numeric_MmTopluse.AllowEqualToMinimumLimit = true;
            this.numeric_MmTopluse.AllowIntegersOnly = true;
            this.numeric_MmTopluse.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_MmTopluse.ErrorMessageShowingDelay = 500;
            this.numeric_MmTopluse.Location = new System.Drawing.Point(309, 34);
            this.numeric_MmTopluse.MaximumAllowed = 3.402823E+38F;
            this.numeric_MmTopluse.MaxLength = 8;
            this.numeric_MmTopluse.MinimumAllowed = 0F;
            this.numeric_MmTopluse.Name = "numeric_MmTopluse";
            this.numeric_MmTopluse.NegativeNotAllowed = false;
            this.numeric_MmTopluse.ShowErrorMessageAtTextChange = true;
            this.numeric_MmTopluse.ShowScientificNotations = false;
            this.numeric_MmTopluse.ShowWatermarkText = true;
            this.numeric_MmTopluse.Size = new System.Drawing.Size(43, 21);
            this.numeric_MmTopluse.TabIndex = 31;
            this.numeric_MmTopluse.Text = "500";
            this.numeric_MmTopluse.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_MmTopluse.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_MmTopluse.TextBoxValue = 500F;
            this.numeric_MmTopluse.TextFormat = "g5";
            this.numeric_MmTopluse.Tooltip = "";
            this.numeric_MmTopluse.WatermarkText = "";
            this.numeric_MmTopluse.ZeroNotAllowed = false;
            // 
            // labelX6
            // 
            this.labelX6.AutoSize = true;
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(198, -1);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(56, 18);
            this.labelX6.TabIndex = 30;
            this.labelX6.Text = "延时补偿";
            // 
            // numeric_DelayCompensate
            // 
            this.numeric_DelayCompensate.AllowEmptyText = false;
            this.numeric_DelayCompensate.AllowEqualToMaximumLimit = true;
            this.numeric_DelayCompensate.AllowEqualToMinimumLimit = true;
            this.numeric_DelayCompensate.AllowIntegersOnly = true;
            this.numeric_DelayCompensate.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_DelayCompensate.ErrorMessageShowingDelay = 500;
            this.numeric_DelayCompensate.Location = new System.Drawing.Point(309, -2);
            this.numeric_DelayCompensate.MaximumAllowed = 3.402823E+38F;
            this.numeric_DelayCompensate.MaxLength = 8;
            this.numeric_DelayCompensate.MinimumAllowed = 0F;
            this.numeric_DelayCompensate.Name = "numeric_DelayCompensate";
            this.numeric_DelayCompensate.NegativeNotAllowed = false;
            this.numeric_DelayCompensate.ShowErrorMessageAtTextChange = true;
            this.numeric_DelayCompensate.ShowScientificNotations = false;
            this.numeric_DelayCompensate.ShowWatermarkText = true;
            this.numeric_DelayCompensate.Size = new System.Drawing.Size(43, 21);
            this.numeric_DelayCompensate.TabIndex = 29;
            this.numeric_DelayCompensate.Text = "11";
            this.numeric_DelayCompensate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_DelayCompensate.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_DelayCompensate.TextBoxValue = 11F;
            this.numeric_DelayCompensate.TextFormat = "g5";
            this.numeric_DelayCompensate.Tooltip = "";
            this.numeric_DelayCompensate.WatermarkText = "";
            this.numeric_DelayCompensate.ZeroNotAllowed = false;
            // 
            // checkBox_motoEnable
            // 
            this.checkBox_motoEnable.AutoSize = true;
            // 
            // 
            // 
            this.checkBox_motoEnable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_motoEnable.Checked = true;
            this.checkBox_motoEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_motoEnable.CheckValue = "Y";
            this.checkBox_motoEnable.Location = new System.Drawing.Point(372, -1);
            this.checkBox_motoEnable.Name = "checkBox_motoEnable";
            this.checkBox_motoEnable.Size = new System.Drawing.Size(101, 18);
            this.checkBox_motoEnable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_motoEnable.TabIndex = 28;
            this.checkBox_motoEnable.Text = "伺服平台联动";
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(10, -1);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(93, 18);
            this.labelX1.TabIndex = 27;
            this.labelX1.Text = "X平台精度(um):";
            // 
            // button_MoveZero
            // 
            this.button_MoveZero.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_MoveZero.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.button_MoveZero.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_MoveZero.Location = new System.Drawing.Point(372, 30);
            this.button_MoveZero.Name = "button_MoveZero";
            this.button_MoveZero.Size = new System.Drawing.Size(101, 23);
            this.button_MoveZero.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_MoveZero.TabIndex = 25;
            this.button_MoveZero.Text = "XY平台同时回零";
            this.button_MoveZero.Click += new System.EventHandler(this.button_MoveZero_Click);
            // 
            // numeric_scaleX
            // 
            this.numeric_scaleX.AllowEmptyText = false;
            this.numeric_scaleX.AllowEqualToMaximumLimit = true;
            this.numeric_scaleX.AllowEqualToMinimumLimit = true;
            this.numeric_scaleX.AllowIntegersOnly = false;
            this.numeric_scaleX.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_scaleX.ErrorMessageShowingDelay = 500;
            this.numeric_scaleX.Location = new System.Drawing.Point(119, -2);
            this.numeric_scaleX.MaximumAllowed = 3.402823E+38F;
            this.numeric_scaleX.MaxLength = 8;
            this.numeric_scaleX.MinimumAllowed = 0F;
            this.numeric_scaleX.Name = "numeric_scaleX";
            this.numeric_scaleX.NegativeNotAllowed = false;
            this.numeric_scaleX.ShowErrorMessageAtTextChange = true;
            this.numeric_scaleX.ShowScientificNotations = false;
            this.numeric_scaleX.ShowWatermarkText = true;
            this.numeric_scaleX.Size = new System.Drawing.Size(43, 21);
            this.numeric_scaleX.TabIndex = 26;
            this.numeric_scaleX.Text = "2";
            this.numeric_scaleX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_scaleX.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_scaleX.TextBoxValue = 2F;
            this.numeric_scaleX.TextFormat = "g5";
            this.numeric_scaleX.Tooltip = "";
            this.numeric_scaleX.WatermarkText = "";
            this.numeric_scaleX.ZeroNotAllowed = false;
            // 
            // button_Exit
            // 
            this.button_Exit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Exit.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.button_Exit.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Exit.Location = new System.Drawing.Point(369, 489);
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
            this.groupPanel3.Location = new System.Drawing.Point(0, 165);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(494, 50);
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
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
            this.numeric_WaitTime.Location = new System.Drawing.Point(440, 0);
            this.numeric_WaitTime.MaximumAllowed = 3.402823E+38F;
            this.numeric_WaitTime.MaxLength = 8;
            this.numeric_WaitTime.MinimumAllowed = 0F;
            this.numeric_WaitTime.Name = "numeric_WaitTime";
            this.numeric_WaitTime.NegativeNotAllowed = false;
            this.numeric_WaitTime.ShowErrorMessageAtTextChange = true;
            this.numeric_WaitTime.ShowScientificNotations = false;
            this.numeric_WaitTime.ShowWatermarkText = true;
            this.numeric_WaitTime.Size = new System.Drawing.Size(36, 21);
            this.numeric_WaitTime.TabIndex = 7;
            this.numeric_WaitTime.Text = "2";
            this.numeric_WaitTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numeric_WaitTime.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_WaitTime.TextBoxValue = 2F;
            this.numeric_WaitTime.TextFormat = "g5";
            this.numeric_WaitTime.Tooltip = "";
            this.numeric_WaitTime.WatermarkText = "";
            this.numeric_WaitTime.ZeroNotAllowed = false;
            // 
            // checkBox_Trigger
            // 
            this.checkBox_Trigger.AutoSize = true;
            // 
            // 
            // 
            this.checkBox_Trigger.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Trigger.Location = new System.Drawing.Point(220, 1);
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
            // 
            // 
            // 
            this.checkBox_Select.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Select.Location = new System.Drawing.Point(116, 1);
            this.checkBox_Select.Name = "checkBox_Select";
            this.checkBox_Select.Size = new System.Drawing.Size(76, 18);
            this.checkBox_Select.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Select.TabIndex = 5;
            this.checkBox_Select.Text = "选中打标";
            // 
            // checkBox_Repeat
            // 
            this.checkBox_Repeat.AutoSize = true;
            // 
            // 
            // 
            this.checkBox_Repeat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Repeat.Location = new System.Drawing.Point(12, 1);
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
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(349, 1);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(81, 18);
            this.labelX7.TabIndex = 0;
            this.labelX7.Text = "时间间隔(ms)";
            // 
            // timer_MoveZero
            // 
            this.timer_MoveZero.Interval = 20;
            this.timer_MoveZero.Tick += new System.EventHandler(this.timer_MoveZero_Tick);
            // 
            // MultiAxisFlyMark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 537);
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiAxisFlyMark";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "四轴飞行打标";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MultiAxisMark_FormClosed);
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.groupPanel5.ResumeLayout(false);
            this.groupPanel5.PerformLayout();
            this.groupPanel4.ResumeLayout(false);
            this.groupPanel4.PerformLayout();
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion



    }
}
