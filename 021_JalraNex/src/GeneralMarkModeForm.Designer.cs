namespace JalraNex
{
    partial class GeneralMarkModeForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralMarkModeForm));
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textBoxX_MarkTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_FreeTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_PerTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxXTotalTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxXMarkTotalCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_MarkCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBox_sort = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonSingleFrame = new System.Windows.Forms.RadioButton();
            this.radioButtonFrame = new System.Windows.Forms.RadioButton();
            this.radioButtonRedLight = new System.Windows.Forms.RadioButton();
            this.radioButtonMark = new System.Windows.Forms.RadioButton();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxX_triggerMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_SelectMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxXRecycleMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXUpdateView = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_TimeInterveals = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.textBoxX_Warning = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.button_Exit = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_StopMark = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Pause = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_StartMark = new DevComponents.DotNetBar.ButtonX();
            this.button_RedLight = new DevComponents.DotNetBar.ButtonX();
            this.timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.timer_WorkStatue = new System.Windows.Forms.Timer(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.timerCount = new System.Windows.Forms.Timer(this.components);
            this.timer_FootTouch = new System.Windows.Forms.Timer(this.components);
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.groupPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.textBoxX_MarkTime);
            this.groupPanel1.Controls.Add(this.labelX6);
            this.groupPanel1.Controls.Add(this.textBoxX_FreeTime);
            this.groupPanel1.Controls.Add(this.textBoxX_PerTime);
            this.groupPanel1.Controls.Add(this.textBoxXTotalTime);
            this.groupPanel1.Controls.Add(this.textBoxXMarkTotalCount);
            this.groupPanel1.Controls.Add(this.textBoxX_MarkCount);
            this.groupPanel1.Controls.Add(this.labelX5);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.labelX3);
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
            // textBoxX_MarkTime
            // 
            this.textBoxX_MarkTime.Border.Class = "TextBoxBorder";
            this.textBoxX_MarkTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_MarkTime, "textBoxX_MarkTime");
            this.textBoxX_MarkTime.Name = "textBoxX_MarkTime";
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            // 
            // textBoxX_FreeTime
            // 
            this.textBoxX_FreeTime.Border.Class = "TextBoxBorder";
            this.textBoxX_FreeTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_FreeTime, "textBoxX_FreeTime");
            this.textBoxX_FreeTime.Name = "textBoxX_FreeTime";
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // 
            // textBoxX_PerTime
            // 
            this.textBoxX_PerTime.Border.Class = "TextBoxBorder";
            this.textBoxX_PerTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_PerTime, "textBoxX_PerTime");
            this.textBoxX_PerTime.Name = "textBoxX_PerTime";
            // 
            // textBoxXTotalTime
            // 
            this.textBoxXTotalTime.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxXTotalTime.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxXTotalTime.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxXTotalTime.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxXTotalTime.Border.Class = "TextBoxBorder";
            this.textBoxXTotalTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxXTotalTime, "textBoxXTotalTime");
            this.textBoxXTotalTime.Name = "textBoxXTotalTime";
            // 
            // textBoxXMarkTotalCount
            // 
            this.textBoxXMarkTotalCount.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxXMarkTotalCount.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxXMarkTotalCount.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxXMarkTotalCount.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxXMarkTotalCount.Border.Class = "TextBoxBorder";
            this.textBoxXMarkTotalCount.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxXMarkTotalCount, "textBoxXMarkTotalCount");
            this.textBoxXMarkTotalCount.Name = "textBoxXMarkTotalCount";
            // 
            // textBoxX_MarkCount
            // 
            this.textBoxX_MarkCount.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_MarkCount.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_MarkCount.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_MarkCount.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_MarkCount.Border.Class = "TextBoxBorder";
            this.textBoxX_MarkCount.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_MarkCount, "textBoxX_MarkCount");
            this.textBoxX_MarkCount.Name = "textBoxX_MarkCount";
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // groupPanel2
            // 
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.checkBox_sort);
            this.groupPanel2.Controls.Add(this.radioButtonSingleFrame);
            this.groupPanel2.Controls.Add(this.radioButtonFrame);
            this.groupPanel2.Controls.Add(this.radioButtonRedLight);
            this.groupPanel2.Controls.Add(this.radioButtonMark);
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
            // checkBox_sort
            // 
            resources.ApplyResources(this.checkBox_sort, "checkBox_sort");
            this.checkBox_sort.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_sort.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_sort.FocusCuesEnabled = false;
            this.checkBox_sort.Name = "checkBox_sort";
            this.checkBox_sort.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // radioButtonSingleFrame
            // 
            this.radioButtonSingleFrame.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider1.SetIconAlignment(this.radioButtonSingleFrame, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButtonSingleFrame.IconAlignment"))));
            resources.ApplyResources(this.radioButtonSingleFrame, "radioButtonSingleFrame");
            this.radioButtonSingleFrame.Name = "radioButtonSingleFrame";
            this.radioButtonSingleFrame.UseVisualStyleBackColor = false;
            this.radioButtonSingleFrame.CheckedChanged += new System.EventHandler(this.radioButtonSingleFrame_CheckedChanged);
            // 
            // radioButtonFrame
            // 
            resources.ApplyResources(this.radioButtonFrame, "radioButtonFrame");
            this.radioButtonFrame.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonFrame.Name = "radioButtonFrame";
            this.radioButtonFrame.UseVisualStyleBackColor = false;
            this.radioButtonFrame.CheckedChanged += new System.EventHandler(this.radioButtonFrame_CheckedChanged);
            // 
            // radioButtonRedLight
            // 
            resources.ApplyResources(this.radioButtonRedLight, "radioButtonRedLight");
            this.radioButtonRedLight.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonRedLight.Name = "radioButtonRedLight";
            this.radioButtonRedLight.UseVisualStyleBackColor = false;
            this.radioButtonRedLight.CheckedChanged += new System.EventHandler(this.radioButtonRedLight_CheckedChanged);
            // 
            // radioButtonMark
            // 
            resources.ApplyResources(this.radioButtonMark, "radioButtonMark");
            this.radioButtonMark.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonMark.Checked = true;
            this.radioButtonMark.Name = "radioButtonMark";
            this.radioButtonMark.TabStop = true;
            this.radioButtonMark.UseVisualStyleBackColor = false;
            this.radioButtonMark.CheckedChanged += new System.EventHandler(this.radioButtonMark_CheckedChanged);
            // 
            // groupPanel3
            // 
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.checkBoxX_triggerMark);
            this.groupPanel3.Controls.Add(this.checkBoxX_SelectMark);
            this.groupPanel3.Controls.Add(this.labelX8);
            this.groupPanel3.Controls.Add(this.checkBoxXRecycleMark);
            this.groupPanel3.Controls.Add(this.checkBoxXUpdateView);
            this.groupPanel3.Controls.Add(this.labelX7);
            this.groupPanel3.Controls.Add(this.textBoxX_TimeInterveals);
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
            // 
            // checkBoxX_triggerMark
            // 
            resources.ApplyResources(this.checkBoxX_triggerMark, "checkBoxX_triggerMark");
            this.checkBoxX_triggerMark.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_triggerMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_triggerMark.FocusCuesEnabled = false;
            this.checkBoxX_triggerMark.Name = "checkBoxX_triggerMark";
            this.checkBoxX_triggerMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_triggerMark.CheckedChanged += new System.EventHandler(this.checkBoxX_triggerMark_CheckedChanged);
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
            this.checkBoxX_SelectMark.CheckedChanged += new System.EventHandler(this.checkBoxX_SelectMark_CheckedChanged);
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            // 
            // checkBoxXRecycleMark
            // 
            resources.ApplyResources(this.checkBoxXRecycleMark, "checkBoxXRecycleMark");
            this.checkBoxXRecycleMark.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxXRecycleMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXRecycleMark.FocusCuesEnabled = false;
            this.checkBoxXRecycleMark.Name = "checkBoxXRecycleMark";
            this.checkBoxXRecycleMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXRecycleMark.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.checkBoxXRecycleMark_CheckedChanging);
            this.checkBoxXRecycleMark.CheckedChanged += new System.EventHandler(this.checkBoxXRecycleMark_CheckedChanged);
            // 
            // checkBoxXUpdateView
            // 
            resources.ApplyResources(this.checkBoxXUpdateView, "checkBoxXUpdateView");
            this.checkBoxXUpdateView.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxXUpdateView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXUpdateView.FocusCuesEnabled = false;
            this.checkBoxXUpdateView.Name = "checkBoxXUpdateView";
            this.checkBoxXUpdateView.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXUpdateView.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.checkBoxXUpdateView_CheckedChanging);
            this.checkBoxXUpdateView.CheckedChanged += new System.EventHandler(this.checkBoxXUpdateView_CheckedChanged);
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Name = "labelX7";
            // 
            // textBoxX_TimeInterveals
            // 
            this.textBoxX_TimeInterveals.Border.Class = "TextBoxBorder";
            this.textBoxX_TimeInterveals.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_TimeInterveals, "textBoxX_TimeInterveals");
            this.textBoxX_TimeInterveals.Name = "textBoxX_TimeInterveals";
            this.textBoxX_TimeInterveals.TextChanged += new System.EventHandler(this.textBoxX_TimeInterveals_TextChanged);
            this.textBoxX_TimeInterveals.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_TimeInterveals_KeyPress);
            // 
            // progressBarX1
            // 
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.Name = "progressBarX1";
            // 
            // textBoxX_Warning
            // 
            this.textBoxX_Warning.Border.Class = "TextBoxBorder";
            this.textBoxX_Warning.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_Warning, "textBoxX_Warning");
            this.textBoxX_Warning.Name = "textBoxX_Warning";
            // 
            // groupPanel4
            // 
            this.groupPanel4.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel4.Controls.Add(this.button_Exit);
            this.groupPanel4.Controls.Add(this.buttonX_StopMark);
            this.groupPanel4.Controls.Add(this.buttonX_Pause);
            this.groupPanel4.Controls.Add(this.buttonX_StartMark);
            this.groupPanel4.Controls.Add(this.button_RedLight);
            resources.ApplyResources(this.groupPanel4, "groupPanel4");
            this.groupPanel4.Name = "groupPanel4";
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
            // buttonX_StopMark
            // 
            this.buttonX_StopMark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_StopMark.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_StopMark, "buttonX_StopMark");
            this.buttonX_StopMark.Name = "buttonX_StopMark";
            this.buttonX_StopMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_StopMark.Click += new System.EventHandler(this.buttonX_StopMark_Click);
            // 
            // buttonX_Pause
            // 
            this.buttonX_Pause.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Pause.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_Pause, "buttonX_Pause");
            this.buttonX_Pause.Name = "buttonX_Pause";
            this.buttonX_Pause.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Pause.Click += new System.EventHandler(this.buttonX_Pause_Click);
            // 
            // buttonX_StartMark
            // 
            this.buttonX_StartMark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_StartMark.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_StartMark, "buttonX_StartMark");
            this.buttonX_StartMark.Name = "buttonX_StartMark";
            this.buttonX_StartMark.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.buttonX_StartMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_StartMark.Click += new System.EventHandler(this.buttonX_StartMark_Click);
            // 
            // button_RedLight
            // 
            this.button_RedLight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_RedLight.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_RedLight, "button_RedLight");
            this.button_RedLight.Name = "button_RedLight";
            this.button_RedLight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_RedLight.Click += new System.EventHandler(this.button_RedLight_Click);
            // 
            // timer_Delay
            // 
            this.timer_Delay.Tick += new System.EventHandler(this.timer_Delay_Tick);
            // 
            // timer_WorkStatue
            // 
            this.timer_WorkStatue.Tick += new System.EventHandler(this.timer_WorkStatue_Tick);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // timerCount
            // 
            this.timerCount.Interval = 1000;
            this.timerCount.Tick += new System.EventHandler(this.timerCount_Tick);
            // 
            // timer_FootTouch
            // 
            this.timer_FootTouch.Interval = 10;
            this.timer_FootTouch.Tick += new System.EventHandler(this.timer_FootTouch_Tick);
            // 
            // GeneralMarkModeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupPanel4);
            this.Controls.Add(this.textBoxX_Warning);
            this.Controls.Add(this.progressBarX1);
            this.Controls.Add(this.groupPanel3);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GeneralMarkModeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GeneralMarkModeForm_FormClosed);
            this.Load += new System.EventHandler(this.GeneralMarkModeForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GeneralMarkModeForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GeneralMarkModeForm_KeyUp);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            this.groupPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkTime;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_FreeTime;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_PerTime;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkCount;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private System.Windows.Forms.RadioButton radioButtonFrame;
        private System.Windows.Forms.RadioButton radioButtonRedLight;
        private System.Windows.Forms.RadioButton radioButtonMark;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_TimeInterveals;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXRecycleMark;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXUpdateView;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Warning;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
        private DevComponents.DotNetBar.ButtonX buttonX_StopMark;
        private DevComponents.DotNetBar.ButtonX buttonX_Pause;
        private DevComponents.DotNetBar.ButtonX buttonX_StartMark;
        private DevComponents.DotNetBar.ButtonX button_RedLight;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXTotalTime;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXMarkTotalCount;
        private System.Windows.Forms.Timer timer_Delay;
        private System.Windows.Forms.Timer timer_WorkStatue;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_SelectMark;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Timer timerCount;
        private System.Windows.Forms.Timer timer_FootTouch;
        private DevComponents.DotNetBar.ButtonX button_Exit;
        private System.Windows.Forms.RadioButton radioButtonSingleFrame;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_triggerMark;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_sort;
    }
}
