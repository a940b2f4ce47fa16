/*
 * Connects to an RTC5 scanner card through RTC5Wrap, shows the card's version data, and sends the
 * markable shapes of a CAD document's layers to the card. Loading the form runs the card setup.
 * The Mark button starts a worker thread that collects each layer's point pairs, joins them into
 * polylines, and loads the layer's laser settings and then each polyline into list 1. Before each
 * load it busy-waits until load_list(1, 0) returns nonzero, and gives up if a stop was requested.
 * Stop, Exit or closing sets the shared stop flag. markOver updates the counters and, when Repeat
 * is checked, starts the next run.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Lorderia.Framework.Shapes;
using RTC5Import;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace JalraNex.FunctionForm
{
    public class RTC5Mark : Office2007Form
    {
        private PanelEx panelEx1;
        private ButtonX button_Exit;
        private GroupPanel groupPanel3;
        private NumericTextBox.NumericTextBox numeric_WaitTime;
        private CheckBoxX checkBox_Select;
        private CheckBoxX checkBox_Repeat;
        private LabelX labelX7;
        private GroupPanel groupPanel1;
        private TextBoxX textBoxX_PerTime;
        private TextBoxX textBoxX_MarkCount;
        private TextBoxX textBoxXTotalTime;
        private TextBoxX textBoxXMarkTotalCount;
        private LabelX labelX3;
        private LabelX labelX4;
        private LabelX labelX2;
        private LabelX labelX5;
        private ButtonX button_Mark;
        private ProgressBarX progressBarX1;
        private ButtonX button_Stop;
        private GroupPanel groupPanel2;
        private TextBoxX textBox_Info;
        private TextBoxX textBoxX_MarkStatue;
        private ButtonX buttonX_ReSet;
        private NumericTextBox.NumericTextBox numeric_MarkArea;
        private LabelX labelX1;
        private LabelX labelX8;
        private LabelX labelX6;
        private GroupPanel groupPanel4;
        private TextBoxX textBox_SecondScan;
        private LabelX labelX12;
        private TextBoxX textBox_3D;
        private LabelX labelX11;
        private TextBoxX textBox_Fly;
        private LabelX labelX10;
        private TextBoxX textBox_Firmware;
        private LabelX labelX9;
        private TextBoxX textBox_DSP_ProgramFile;
        private TextBoxX textBox_DLLVersion;
        private TextBoxX textBox_SerialNumber;
        private LabelX labelX13;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Correction file read from the RTC5 folder under the application's base directory.
        /// </summary>
        string strCor = AppDomain.CurrentDomain.BaseDirectory + "RTC5\\" + "Cor_1to1.ct5";
        /// <summary>
        /// Directory passed to load_program_file.
        /// </summary>
        string strProgramFile = AppDomain.CurrentDomain.BaseDirectory + "RTC5\\";
        /// <summary>
        /// Multiplier from shape coordinates to the integers sent to jump_abs and mark_abs. It is
        /// 400 for the default 128 mark area, so a point at 12.5 becomes 5000.
        /// numeric_MarkArea_TextChanged recomputes it.
        /// </summary>
        float areaScale = 400;
        /// <summary>
        /// Multiplier applied to each layer's jump and mark speeds; it is rescaled together with
        /// areaScale.
        /// </summary>
        float speedScale = 0.4f;
        /// <summary>
        /// laserMode and laserControl are passed unchanged to set_laser_mode and set_laser_control
        /// for every layer.
        /// </summary>
        uint laserMode = 0;
        uint laserControl = 0;
        //打标功能，需要操作打标层接口
        frmCadDoc m_CurrectMarkDoc = null;
        /// <summary>
        /// Worker running startMark. Each click of Mark creates a new thread and replaces this
        /// reference, so stopMark can only abort the latest thread.
        /// </summary>
        Thread threadMark = null;
        public RTC5Mark()
        {
            InitializeComponent();
        }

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
            this.panelEx1 = new PanelEx();
            this.numeric_MarkArea = new NumericTextBox.NumericTextBox();
            this.labelX1 = new LabelX();
            this.button_Exit = new ButtonX();
            this.groupPanel3 = new GroupPanel();
            this.numeric_WaitTime = new NumericTextBox.NumericTextBox();
            this.checkBox_Select = new CheckBoxX();
            this.checkBox_Repeat = new CheckBoxX();
            this.labelX7 = new LabelX();
            this.groupPanel1 = new GroupPanel();
            this.textBoxX_PerTime = new TextBoxX();
            this.textBoxX_MarkCount = new TextBoxX();
            this.textBoxXTotalTime = new TextBoxX();
            this.textBoxXMarkTotalCount = new TextBoxX();
            this.labelX3 = new LabelX();
            this.labelX4 = new LabelX();
            this.labelX2 = new LabelX();
            this.labelX5 = new LabelX();
            this.button_Mark = new ButtonX();
            this.progressBarX1 = new ProgressBarX();
            this.button_Stop = new ButtonX();
            this.groupPanel2 = new GroupPanel();
            this.textBox_Info = new TextBoxX();
            this.textBoxX_MarkStatue = new TextBoxX();
            this.buttonX_ReSet = new ButtonX();
            this.labelX6 = new LabelX();
            this.labelX8 = new LabelX();
            this.groupPanel4 = new GroupPanel();
            this.textBox_DLLVersion = new TextBoxX();
            this.textBox_DSP_ProgramFile = new TextBoxX();
            this.textBox_Firmware = new TextBoxX();
            this.labelX9 = new LabelX();
            this.textBox_Fly = new TextBoxX();
            this.labelX10 = new LabelX();
            this.textBox_3D = new TextBoxX();
            this.labelX11 = new LabelX();
            this.textBox_SecondScan = new TextBoxX();
            this.labelX12 = new LabelX();
            this.textBox_SerialNumber = new TextBoxX();
            this.labelX13 = new LabelX();
            this.panelEx1.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.Windows7;
            this.panelEx1.Controls.Add(this.groupPanel4);
            this.panelEx1.Controls.Add(this.button_Exit);
            this.panelEx1.Controls.Add(this.groupPanel3);
            this.panelEx1.Controls.Add(this.groupPanel1);
            this.panelEx1.Controls.Add(this.button_Mark);
            this.panelEx1.Controls.Add(this.progressBarX1);
            this.panelEx1.Controls.Add(this.button_Stop);
            this.panelEx1.Controls.Add(this.groupPanel2);
            this.panelEx1.Dock = DockStyle.Fill;
            this.panelEx1.Location = new Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new Size(442, 401);
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 25;
            // 
            // numeric_MarkArea
            // 
            this.numeric_MarkArea.AllowEmptyText = false;
            this.numeric_MarkArea.AllowEqualToMaximumLimit = true;
            this.numeric_MarkArea.AllowEqualToMinimumLimit = true;
            this.numeric_MarkArea.AllowIntegersOnly = true;
            this.numeric_MarkArea.BackColor = SystemColors.Window;
            this.numeric_MarkArea.ErrorMessageShowingDelay = 500;
            this.numeric_MarkArea.Location = new Point(376, 3);
            this.numeric_MarkArea.MaximumAllowed = 3.4028E+38F;
            this.numeric_MarkArea.MaxLength = 8;
            this.numeric_MarkArea.MinimumAllowed = 0F;
            this.numeric_MarkArea.Name = "numeric_MarkArea";
            this.numeric_MarkArea.NegativeNotAllowed = true;
            this.numeric_MarkArea.ShowErrorMessageAtTextChange = true;
            this.numeric_MarkArea.ShowScientificNotations = false;
            this.numeric_MarkArea.ShowWatermarkText = true;
            this.numeric_MarkArea.Size = new Size(52, 21);
            this.numeric_MarkArea.TabIndex = 26;
            this.numeric_MarkArea.Text = "128";
            this.numeric_MarkArea.TextAlign = HorizontalAlignment.Center;
            this.numeric_MarkArea.TextBoxBackgroundColor = SystemColors.Window;
            this.numeric_MarkArea.TextBoxValue = 128F;
            this.numeric_MarkArea.TextFormat = "g5";
            this.numeric_MarkArea.Tooltip = "";
            this.numeric_MarkArea.WatermarkText = "";
            this.numeric_MarkArea.ZeroNotAllowed = false;
            this.numeric_MarkArea.TextChanged += new EventHandler(this.numeric_MarkArea_TextChanged);
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(291, 4);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(81, 18);
            this.labelX1.TabIndex = 25;
            this.labelX1.Text = "打标范围(mm)";
            // 
            // button_Exit
            // 
            this.button_Exit.AccessibleRole = AccessibleRole.PushButton;
            this.button_Exit.ColorTable = eButtonColor.BlueWithBackground;
            this.button_Exit.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.button_Exit.Location = new Point(318, 347);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new Size(109, 43);
            this.button_Exit.Style = eDotNetBarStyle.StyleManagerControlled;
            this.button_Exit.TabIndex = 24;
            this.button_Exit.Text = "退出";
            this.button_Exit.Click += new EventHandler(this.button_Exit_Click);
            // 
            // groupPanel3
            // 
            this.groupPanel3.CanvasColor = SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.numeric_WaitTime);
            this.groupPanel3.Controls.Add(this.checkBox_Select);
            this.groupPanel3.Controls.Add(this.checkBox_Repeat);
            this.groupPanel3.Controls.Add(this.labelX7);
            this.groupPanel3.Controls.Add(this.labelX1);
            this.groupPanel3.Controls.Add(this.numeric_MarkArea);
            this.groupPanel3.Location = new Point(0, 174);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new Size(439, 55);
            this.groupPanel3.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel3.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel3.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = eCornerType.Rounded;
            this.groupPanel3.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel3.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel3.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel3.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel3.StyleMouseOver.CornerType = eCornerType.Square;
            this.groupPanel3.TabIndex = 23;
            this.groupPanel3.Text = "打标方式";
            // 
            // numeric_WaitTime
            // 
            this.numeric_WaitTime.AllowEmptyText = false;
            this.numeric_WaitTime.AllowEqualToMaximumLimit = true;
            this.numeric_WaitTime.AllowEqualToMinimumLimit = true;
            this.numeric_WaitTime.AllowIntegersOnly = true;
            this.numeric_WaitTime.BackColor = SystemColors.Window;
            this.numeric_WaitTime.Enabled = false;
            this.numeric_WaitTime.ErrorMessageShowingDelay = 500;
            this.numeric_WaitTime.Location = new Point(251, 3);
            this.numeric_WaitTime.MaximumAllowed = 3.4028E+38F;
            this.numeric_WaitTime.MaxLength = 8;
            this.numeric_WaitTime.MinimumAllowed = 0F;
            this.numeric_WaitTime.Name = "numeric_WaitTime";
            this.numeric_WaitTime.NegativeNotAllowed = true;
            this.numeric_WaitTime.ShowErrorMessageAtTextChange = true;
            this.numeric_WaitTime.ShowScientificNotations = false;
            this.numeric_WaitTime.ShowWatermarkText = true;
            this.numeric_WaitTime.Size = new Size(36, 21);
            this.numeric_WaitTime.TabIndex = 7;
            this.numeric_WaitTime.Text = "0";
            this.numeric_WaitTime.TextAlign = HorizontalAlignment.Center;
            this.numeric_WaitTime.TextBoxBackgroundColor = SystemColors.Window;
            this.numeric_WaitTime.TextBoxValue = 0F;
            this.numeric_WaitTime.TextFormat = "g5";
            this.numeric_WaitTime.Tooltip = "";
            this.numeric_WaitTime.WatermarkText = "";
            this.numeric_WaitTime.ZeroNotAllowed = false;
            // 
            // checkBox_Select
            // 
            this.checkBox_Select.AutoSize = true;
            this.checkBox_Select.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox_Select.Location = new Point(86, 4);
            this.checkBox_Select.Name = "checkBox_Select";
            this.checkBox_Select.Size = new Size(76, 18);
            this.checkBox_Select.Style = eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Select.TabIndex = 5;
            this.checkBox_Select.Text = "选中打标";
            // 
            // checkBox_Repeat
            // 
            this.checkBox_Repeat.AutoSize = true;
            this.checkBox_Repeat.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox_Repeat.Location = new Point(6, 4);
            this.checkBox_Repeat.Name = "checkBox_Repeat";
            this.checkBox_Repeat.Size = new Size(76, 18);
            this.checkBox_Repeat.Style = eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Repeat.TabIndex = 4;
            this.checkBox_Repeat.Text = "循环打标";
            // 
            // labelX7
            // 
            this.labelX7.AutoSize = true;
            this.labelX7.BackColor = Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX7.Location = new Point(166, 4);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new Size(81, 18);
            this.labelX7.TabIndex = 0;
            this.labelX7.Text = "时间间隔(ms)";
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.textBoxX_PerTime);
            this.groupPanel1.Controls.Add(this.textBoxX_MarkCount);
            this.groupPanel1.Controls.Add(this.textBoxXTotalTime);
            this.groupPanel1.Controls.Add(this.textBoxXMarkTotalCount);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.labelX5);
            this.groupPanel1.Dock = DockStyle.Top;
            this.groupPanel1.Location = new Point(0, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new Size(442, 89);
            this.groupPanel1.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
            this.groupPanel1.TabIndex = 22;
            this.groupPanel1.Text = "打标统计";
            // 
            // textBoxX_PerTime
            // 
            this.textBoxX_PerTime.Border.Class = "TextBoxBorder";
            this.textBoxX_PerTime.Border.CornerType = eCornerType.Square;
            this.textBoxX_PerTime.Enabled = false;
            this.textBoxX_PerTime.Location = new Point(321, 39);
            this.textBoxX_PerTime.Name = "textBoxX_PerTime";
            this.textBoxX_PerTime.ReadOnly = true;
            this.textBoxX_PerTime.Size = new Size(109, 21);
            this.textBoxX_PerTime.TabIndex = 7;
            this.textBoxX_PerTime.Text = "0:0.000";
            this.textBoxX_PerTime.TextAlign = HorizontalAlignment.Center;
            // 
            // textBoxX_MarkCount
            // 
            this.textBoxX_MarkCount.Border.Class = "TextBoxBorder";
            this.textBoxX_MarkCount.Border.CornerType = eCornerType.Square;
            this.textBoxX_MarkCount.Enabled = false;
            this.textBoxX_MarkCount.Location = new Point(94, 39);
            this.textBoxX_MarkCount.Name = "textBoxX_MarkCount";
            this.textBoxX_MarkCount.ReadOnly = true;
            this.textBoxX_MarkCount.Size = new Size(100, 21);
            this.textBoxX_MarkCount.TabIndex = 6;
            this.textBoxX_MarkCount.Text = "0";
            this.textBoxX_MarkCount.TextAlign = HorizontalAlignment.Center;
            // 
            // textBoxXTotalTime
            // 
            this.textBoxXTotalTime.Border.Class = "TextBoxBorder";
            this.textBoxXTotalTime.Border.CornerType = eCornerType.Square;
            this.textBoxXTotalTime.Enabled = false;
            this.textBoxXTotalTime.Location = new Point(321, 5);
            this.textBoxXTotalTime.Name = "textBoxXTotalTime";
            this.textBoxXTotalTime.ReadOnly = true;
            this.textBoxXTotalTime.Size = new Size(109, 21);
            this.textBoxXTotalTime.TabIndex = 5;
            this.textBoxXTotalTime.Text = "00:00:00:00";
            this.textBoxXTotalTime.TextAlign = HorizontalAlignment.Center;
            // 
            // textBoxXMarkTotalCount
            // 
            this.textBoxXMarkTotalCount.Border.Class = "TextBoxBorder";
            this.textBoxXMarkTotalCount.Border.CornerType = eCornerType.Square;
            this.textBoxXMarkTotalCount.Enabled = false;
            this.textBoxXMarkTotalCount.Location = new Point(94, 5);
            this.textBoxXMarkTotalCount.Name = "textBoxXMarkTotalCount";
            this.textBoxXMarkTotalCount.ReadOnly = true;
            this.textBoxXMarkTotalCount.Size = new Size(100, 21);
            this.textBoxXMarkTotalCount.TabIndex = 4;
            this.textBoxXMarkTotalCount.Text = "0";
            this.textBoxXMarkTotalCount.TextAlign = HorizontalAlignment.Center;
            // 
            // labelX3
            // 
            this.labelX3.AutoSize = true;
            this.labelX3.BackColor = Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX3.Location = new Point(212, 40);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new Size(93, 18);
            this.labelX3.TabIndex = 3;
            this.labelX3.Text = "单个时间M:S:MS";
            // 
            // labelX4
            // 
            this.labelX4.AutoSize = true;
            this.labelX4.BackColor = Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX4.Location = new Point(212, 6);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new Size(93, 18);
            this.labelX4.TabIndex = 2;
            this.labelX4.Text = "总时间H:M:S:MS";
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX2.Location = new Point(6, 40);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(93, 18);
            this.labelX2.TabIndex = 1;
            this.labelX2.Text = "本次打标总数：";
            // 
            // labelX5
            // 
            this.labelX5.AutoSize = true;
            this.labelX5.BackColor = Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX5.Location = new Point(6, 6);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new Size(93, 18);
            this.labelX5.TabIndex = 0;
            this.labelX5.Text = "文档打标总数：";
            // 
            // button_Mark
            // 
            this.button_Mark.AccessibleRole = AccessibleRole.PushButton;
            this.button_Mark.ColorTable = eButtonColor.BlueWithBackground;
            this.button_Mark.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.button_Mark.Location = new Point(18, 347);
            this.button_Mark.Name = "button_Mark";
            this.button_Mark.Shortcuts.Add(eShortcut.F5);
            this.button_Mark.Size = new Size(109, 43);
            this.button_Mark.Style = eDotNetBarStyle.StyleManagerControlled;
            this.button_Mark.TabIndex = 7;
            this.button_Mark.Text = "打标(F5)";
            this.button_Mark.Click += new EventHandler(this.button_Mark_Click);
            // 
            // progressBarX1
            // 
            this.progressBarX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.progressBarX1.Location = new Point(0, 148);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new Size(439, 23);
            this.progressBarX1.TabIndex = 18;
            this.progressBarX1.Text = "progressBarX1";
            // 
            // button_Stop
            // 
            this.button_Stop.AccessibleRole = AccessibleRole.PushButton;
            this.button_Stop.ColorTable = eButtonColor.BlueWithBackground;
            this.button_Stop.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.button_Stop.Location = new Point(168, 347);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new Size(109, 43);
            this.button_Stop.Style = eDotNetBarStyle.StyleManagerControlled;
            this.button_Stop.TabIndex = 8;
            this.button_Stop.Text = "停止打标";
            this.button_Stop.Click += new EventHandler(this.button_Stop_Click);
            // 
            // groupPanel2
            // 
            this.groupPanel2.CanvasColor = SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.textBox_Info);
            this.groupPanel2.Controls.Add(this.textBoxX_MarkStatue);
            this.groupPanel2.Controls.Add(this.buttonX_ReSet);
            this.groupPanel2.Location = new Point(0, 93);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new Size(439, 55);
            this.groupPanel2.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = eCornerType.Square;
            this.groupPanel2.TabIndex = 6;
            this.groupPanel2.Text = "工作状态";
            // 
            // textBox_Info
            // 
            this.textBox_Info.Border.Class = "TextBoxBorder";
            this.textBox_Info.Border.CornerType = eCornerType.Square;
            this.textBox_Info.Enabled = false;
            this.textBox_Info.Location = new Point(254, 5);
            this.textBox_Info.Name = "textBox_Info";
            this.textBox_Info.Size = new Size(132, 21);
            this.textBox_Info.TabIndex = 20;
            this.textBox_Info.Text = "设备正常...";
            this.textBox_Info.TextAlign = HorizontalAlignment.Center;
            // 
            // textBoxX_MarkStatue
            // 
            this.textBoxX_MarkStatue.BackColor = Color.Orange;
            this.textBoxX_MarkStatue.Border.CornerType = eCornerType.Square;
            this.textBoxX_MarkStatue.Enabled = false;
            this.textBoxX_MarkStatue.Location = new Point(0, 5);
            this.textBoxX_MarkStatue.Multiline = true;
            this.textBoxX_MarkStatue.Name = "textBoxX_MarkStatue";
            this.textBoxX_MarkStatue.ReadOnly = true;
            this.textBoxX_MarkStatue.Size = new Size(248, 21);
            this.textBoxX_MarkStatue.TabIndex = 19;
            // 
            // buttonX_ReSet
            // 
            this.buttonX_ReSet.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX_ReSet.AutoSize = true;
            this.buttonX_ReSet.ColorTable = eButtonColor.BlueWithBackground;
            this.buttonX_ReSet.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.buttonX_ReSet.Location = new Point(393, 4);
            this.buttonX_ReSet.Name = "buttonX_ReSet";
            this.buttonX_ReSet.Size = new Size(35, 23);
            this.buttonX_ReSet.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_ReSet.TabIndex = 15;
            this.buttonX_ReSet.Text = "重连";
            this.buttonX_ReSet.Click += new EventHandler(this.buttonX_ReSet_Click);
            // 
            // labelX6
            // 
            this.labelX6.AutoSize = true;
            this.labelX6.BackColor = Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX6.Location = new Point(153, 11);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new Size(75, 16);
            this.labelX6.TabIndex = 27;
            this.labelX6.Text = "DLL Version";
            // 
            // labelX8
            // 
            this.labelX8.AutoSize = true;
            this.labelX8.BackColor = Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX8.Location = new Point(288, 11);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new Size(81, 16);
            this.labelX8.TabIndex = 29;
            this.labelX8.Text = "Program File";
            // 
            // groupPanel4
            // 
            this.groupPanel4.CanvasColor = SystemColors.Control;
            this.groupPanel4.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPanel4.Controls.Add(this.textBox_SerialNumber);
            this.groupPanel4.Controls.Add(this.labelX13);
            this.groupPanel4.Controls.Add(this.textBox_SecondScan);
            this.groupPanel4.Controls.Add(this.labelX12);
            this.groupPanel4.Controls.Add(this.textBox_3D);
            this.groupPanel4.Controls.Add(this.labelX11);
            this.groupPanel4.Controls.Add(this.textBox_Fly);
            this.groupPanel4.Controls.Add(this.labelX10);
            this.groupPanel4.Controls.Add(this.textBox_Firmware);
            this.groupPanel4.Controls.Add(this.labelX9);
            this.groupPanel4.Controls.Add(this.textBox_DSP_ProgramFile);
            this.groupPanel4.Controls.Add(this.textBox_DLLVersion);
            this.groupPanel4.Controls.Add(this.labelX8);
            this.groupPanel4.Controls.Add(this.labelX6);
            this.groupPanel4.Location = new Point(3, 234);
            this.groupPanel4.Name = "groupPanel4";
            this.groupPanel4.Size = new Size(436, 96);
            this.groupPanel4.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel4.Style.BackColorGradientAngle = 90;
            this.groupPanel4.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel4.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderBottomWidth = 1;
            this.groupPanel4.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel4.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderLeftWidth = 1;
            this.groupPanel4.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderRightWidth = 1;
            this.groupPanel4.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel4.Style.BorderTopWidth = 1;
            this.groupPanel4.Style.CornerDiameter = 4;
            this.groupPanel4.Style.CornerType = eCornerType.Rounded;
            this.groupPanel4.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel4.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel4.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel4.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel4.StyleMouseOver.CornerType = eCornerType.Square;
            this.groupPanel4.TabIndex = 31;
            this.groupPanel4.Text = "RTC5 Information";
            // 
            // textBox_DLLVersion
            // 
            this.textBox_DLLVersion.Border.Class = "TextBoxBorder";
            this.textBox_DLLVersion.Border.CornerType = eCornerType.Square;
            this.textBox_DLLVersion.Location = new Point(231, 9);
            this.textBox_DLLVersion.Name = "textBox_DLLVersion";
            this.textBox_DLLVersion.ReadOnly = true;
            this.textBox_DLLVersion.Size = new Size(50, 21);
            this.textBox_DLLVersion.TabIndex = 30;
            this.textBox_DLLVersion.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox_DSP_ProgramFile
            // 
            this.textBox_DSP_ProgramFile.Border.Class = "TextBoxBorder";
            this.textBox_DSP_ProgramFile.Border.CornerType = eCornerType.Square;
            this.textBox_DSP_ProgramFile.Location = new Point(372, 9);
            this.textBox_DSP_ProgramFile.Name = "textBox_DSP_ProgramFile";
            this.textBox_DSP_ProgramFile.ReadOnly = true;
            this.textBox_DSP_ProgramFile.Size = new Size(50, 21);
            this.textBox_DSP_ProgramFile.TabIndex = 31;
            this.textBox_DSP_ProgramFile.TextAlign = HorizontalAlignment.Center;
            // 
            // textBox_Firmware
            // 
            this.textBox_Firmware.Border.Class = "TextBoxBorder";
            this.textBox_Firmware.Border.CornerType = eCornerType.Square;
            this.textBox_Firmware.Location = new Point(64, 44);
            this.textBox_Firmware.Name = "textBox_Firmware";
            this.textBox_Firmware.ReadOnly = true;
            this.textBox_Firmware.Size = new Size(50, 21);
            this.textBox_Firmware.TabIndex = 33;
            this.textBox_Firmware.TextAlign = HorizontalAlignment.Center;
            // 
            // labelX9
            // 
            this.labelX9.AutoSize = true;
            this.labelX9.BackColor = Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX9.Location = new Point(3, 46);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new Size(56, 16);
            this.labelX9.TabIndex = 32;
            this.labelX9.Text = "Firmware";
            // 
            // textBox_Fly
            // 
            this.textBox_Fly.Border.Class = "TextBoxBorder";
            this.textBox_Fly.Border.CornerType = eCornerType.Square;
            this.textBox_Fly.Location = new Point(154, 44);
            this.textBox_Fly.Name = "textBox_Fly";
            this.textBox_Fly.ReadOnly = true;
            this.textBox_Fly.Size = new Size(50, 21);
            this.textBox_Fly.TabIndex = 35;
            this.textBox_Fly.TextAlign = HorizontalAlignment.Center;
            // 
            // labelX10
            // 
            this.labelX10.AutoSize = true;
            this.labelX10.BackColor = Color.Transparent;
            this.labelX10.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX10.Location = new Point(126, 46);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new Size(25, 16);
            this.labelX10.TabIndex = 34;
            this.labelX10.Text = "Fly";
            // 
            // textBox_3D
            // 
            this.textBox_3D.Border.Class = "TextBoxBorder";
            this.textBox_3D.Border.CornerType = eCornerType.Square;
            this.textBox_3D.Location = new Point(372, 44);
            this.textBox_3D.Name = "textBox_3D";
            this.textBox_3D.ReadOnly = true;
            this.textBox_3D.Size = new Size(50, 21);
            this.textBox_3D.TabIndex = 37;
            this.textBox_3D.TextAlign = HorizontalAlignment.Center;
            // 
            // labelX11
            // 
            this.labelX11.AutoSize = true;
            this.labelX11.BackColor = Color.Transparent;
            this.labelX11.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX11.Location = new Point(349, 46);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new Size(19, 16);
            this.labelX11.TabIndex = 36;
            this.labelX11.Text = "3D";
            // 
            // textBox_SecondScan
            // 
            this.textBox_SecondScan.Border.Class = "TextBoxBorder";
            this.textBox_SecondScan.Border.CornerType = eCornerType.Square;
            this.textBox_SecondScan.Location = new Point(289, 44);
            this.textBox_SecondScan.Name = "textBox_SecondScan";
            this.textBox_SecondScan.ReadOnly = true;
            this.textBox_SecondScan.Size = new Size(50, 21);
            this.textBox_SecondScan.TabIndex = 39;
            this.textBox_SecondScan.TextAlign = HorizontalAlignment.Center;
            // 
            // labelX12
            // 
            this.labelX12.AutoSize = true;
            this.labelX12.BackColor = Color.Transparent;
            this.labelX12.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX12.Location = new Point(211, 46);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new Size(75, 16);
            this.labelX12.TabIndex = 38;
            this.labelX12.Text = "Second Scan";
            // 
            // textBox_SerialNumber
            // 
            this.textBox_SerialNumber.Border.Class = "TextBoxBorder";
            this.textBox_SerialNumber.Border.CornerType = eCornerType.Square;
            this.textBox_SerialNumber.Location = new Point(87, 9);
            this.textBox_SerialNumber.Name = "textBox_SerialNumber";
            this.textBox_SerialNumber.ReadOnly = true;
            this.textBox_SerialNumber.Size = new Size(60, 21);
            this.textBox_SerialNumber.TabIndex = 41;
            this.textBox_SerialNumber.TextAlign = HorizontalAlignment.Center;
            // 
            // labelX13
            // 
            this.labelX13.AutoSize = true;
            this.labelX13.BackColor = Color.Transparent;
            this.labelX13.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX13.Location = new Point(3, 11);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new Size(81, 16);
            this.labelX13.TabIndex = 40;
            this.labelX13.Text = "SerialNumber";
            // 
            // RTC5Mark
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(442, 401);
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RTC5Mark";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "RTC5Mark";
            this.FormClosing += new FormClosingEventHandler(this.RTC5Mark_FormClosing);
            this.Load += new EventHandler(this.RTC5Mark_Load);
            this.panelEx1.ResumeLayout(false);
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.groupPanel4.ResumeLayout(false);
            this.groupPanel4.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Must be called before Mark is pressed, because startMark dereferences m_CurrectMarkDoc
        /// with no null check.
        /// </summary>
        public void setDoc(frmCadDoc _doc)
        {
            m_CurrectMarkDoc = _doc;
        }

        private void RTC5Mark_Load(object sender, EventArgs e)
        {
            // initializeRTC5 returns 0 on success or the number (1 to 4) of the setup step that
            // failed.
            int state = initializeRTC5();
            if (state == 0)
            {
                showInfo("RTC5连接成功...", Color.Orange);
                getVision();
            }
            else
            {
                showInfo("RTC5连接失败! " + state.ToString(), Color.Red);
                button_Mark.Enabled = false;
                // On failure the DLL is released here; FormClosing releases it again.
                RTC5Wrap.free_rtc5_dll();
            }
        }
        private int initializeRTC5()
        {
            rtcConnect = false;
            // Return codes 0 and 2 both count as success here; any other code aborts with state 1.
            uint rc = RTC5Wrap.init_rtc5_dll();
            if (rc != 0 && rc != 2)
            {
                Console.WriteLine("RTC5 DLL初始化失败");
                return 1;
            }
            RTC5Wrap.set_rtc4_mode();

            //选择第一张RTC5设备卡
            if (!(RTC5Wrap.select_rtc(1) == 1))
            {
                Console.WriteLine("选择第一张RTC5卡失败");
                return 2;
            }
            //加载校正表并选择激光头
            rc = RTC5Wrap.load_correction_file(strCor, 1, 2);
            if (rc != 0)
            {
                Console.WriteLine("加载校正表失败");
                return 3;
            }
            //选择当前使用的校正表
            RTC5Wrap.select_cor_table(1, 0);
            // Passes a mask with all bits set to reset_error.
            RTC5Wrap.reset_error(0xFFFFFFFF);
            rc = RTC5Wrap.load_program_file(strProgramFile);
            if (rc != 0)
            {
                Console.WriteLine("Program file 加载失败" + rc.ToString());
                return 4;
            }
            RTC5Wrap.config_list(0xFFFFFFFF, 0);

            // rtcConnect becomes true only after every step succeeded. While it is false, stopMark
            // does nothing.
            rtcConnect = true;
            return 0;
        }

        private void getVision()
        {
            uint serial_number = RTC5Wrap.get_serial_number();
            uint dll_version = RTC5Wrap.get_dll_version();
            uint hex_version = RTC5Wrap.get_hex_version();
            uint rtc_version = RTC5Wrap.get_rtc_version();

            //解析RTC版本信息
            uint Firmware = (rtc_version >> 0) & 0xff;
            uint Fly = (rtc_version >> 8) & 0x01;
            uint SecondScan = (rtc_version >> 9) & 0x01;
            uint _3D = (rtc_version >> 10) & 0x01;

            textBox_SerialNumber.Text = serial_number.ToString();
            textBox_DLLVersion.Text = dll_version.ToString();
            textBox_DSP_ProgramFile.Text = hex_version.ToString();
            textBox_Firmware.Text = Firmware.ToString();
            textBox_Fly.Text = Fly == 1 ? "YES" : "NO";
            textBox_SecondScan.Text = SecondScan == 1 ? "YES" : "NO";
            textBox_3D.Text = _3D == 1 ? "YES" : "NO";

            double xScale = RTC5Wrap.get_table_para(1, 0);
            double yScale = RTC5Wrap.get_table_para(1, 1);
            double angle = RTC5Wrap.get_table_para(1, 2);
        }

        private void showInfo(string info, Color color)
        {
            textBox_Info.Text = info;
            textBoxX_MarkStatue.BackColor = color;
        }

        private void button_Mark_Click(object sender, EventArgs e)
        {
            // The marking work runs off the UI thread so the form stays responsive and Stop can be
            // pressed.
            threadMark = new Thread(startMark);
            threadMark.Start();
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            stopMark();
        }

        private void RTC5Mark_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Marking is stopped before the DLL is freed, so no list is still running when the
            // library is released.
            stopMark();
            RTC5Wrap.free_rtc5_dll();
        }

        private void button_Exit_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was shown with ShowDialog, which then
            // triggers FormClosing.
            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Counts finished runs for this form instance. markOver increments it, including after a
        /// stop.
        /// </summary>
        int markCount = 0;

        DateTime starkMarkTime;
        DateTime endMarkTime;

        /// <summary>
        /// Sum of all run durations, shown in textBoxXTotalTime.
        /// </summary>
        TimeSpan markTotalTime = TimeSpan.Zero;
        private void startMark()
        {
            // The flag is cleared first so that a stop from an earlier run does not cancel this
            // one at once.
            stopMarkEnable = false;
            // The form's controls are set on the window's thread, unless a stop handled there
            // first has already set them back.
            this.Invoke(new EventHandler(delegate(object a, EventArgs c)
            {
                if (!stopMarkEnable)
                {
                    button_Mark.Enabled = false;
                    showInfo("正在打标...", Color.Lime);
                }
            }));
            starkMarkTime = DateTime.Now;
            // The document and checkBox_Select are read from the worker thread.
            List<LorderiaLayer> layerList = m_CurrectMarkDoc.m_core.GetEntityDocument().GetObjectList(LORDERIA.ObjectLibrary.EN_ListType.LAYER);
            foreach (LorderiaLayer layer in layerList)
            {
                List<PointF> _3DLines = new List<PointF>();
                // A layer contributes points only when both its own flag and the document's
                // LayerEnableMark allow it. Shapes that are disabled, or unselected while Select
                // is checked, are skipped.
                if (layer.EnableMarking && m_CurrectMarkDoc.LayerEnableMark(layer))
                {
                    foreach (LorderiaShape shape in layer.ShapeList)
                    {
                        if (!shape.EnableMarking)
                        {
                            continue;
                        }
                        if (checkBox_Select.Checked)
                        {
                            if (!shape.bSelect)
                            {
                                continue;
                            }
                        }
                        _3DLines.AddRange(shape.Get2DdataTo3DModel());
                    }
                }
                // A layer needs at least two points (one segment). Layers with fewer points,
                // including disabled ones, send nothing to the card.
                if (_3DLines != null && _3DLines.Count >= 2)
                {
                    List<List<PointF>> polylines = lineToPolyline(_3DLines);
                    // A nonzero result means a stop was requested while waiting, so the remaining
                    // layers are skipped.
                    int rc = setDataToRTC5(polylines, layer.MarkParameters.m_LaserPropritesStruct);
                    if (rc != 0)
                    {
                        break;
                    }
                }
            }

            //等待任务链表执行完毕
            while (RTC5Wrap.load_list(1, 0) == 0)
            {
                // After the last layer, this waits for load_list to return nonzero so that the
                // run's end time is taken only after the last list. It halts execution on stop.
                if (stopMarkEnable)
                {
                    RTC5Wrap.stop_execution();
                    break;
                }
            }
            // markOver touches controls, so it is marshalled to the UI thread with Invoke.
            this.Invoke(new EventHandler(delegate(object a, EventArgs c)
            {
                markOver();
            }));
        }
        /// <summary>
        /// Shared between the UI thread and the worker without a lock. The worker polls it in every
        /// wait loop.
        /// </summary>
        bool stopMarkEnable = false;

        bool rtcConnect = false;
        private void stopMark()
        {
            if (rtcConnect)
            {
                button_Mark.Enabled = true;
                stopMarkEnable = true;
                // stopMark aborts the worker and then calls markOver itself. markOver sees
                // stopMarkEnable set, so Repeat does not restart marking.
                if (threadMark != null && threadMark.ThreadState != ThreadState.Aborted)
                {
                    threadMark.Abort();
                }
                RTC5Wrap.stop_execution();
                markOver();
            }

        }
        /// <summary>
        /// Input holds consecutive segment endpoints (p0,p1), (p2,p3) and so on. When a segment's
        /// end lies within 0.001 of the next segment's start, the two are merged into one polyline.
        /// For example, A,B,B,C,D,E gives [A,B,C] and [D,E]. The caller guarantees at least two
        /// points.
        /// </summary>
        private List<List<PointF>> lineToPolyline(List<PointF> lines)
        {
            List<PointF> subLines = new List<PointF>();
            List<List<PointF>> pls = new List<List<PointF>>();
            subLines.Add(lines[0]);
            for (int i = 1; i < lines.Count - 1; i += 2)
            {
                var subX = Math.Abs(lines[i].X - lines[i + 1].X);
                var subY = Math.Abs(lines[i].Y - lines[i + 1].Y);
                var len = (float)Math.Sqrt(subX * subX + subY * subY);

                if (len < 0.001f)
                {
                    subLines.Add(lines[i]);
                }
                else
                {
                    // A gap ends the current polyline at lines[i], and a new polyline starts at
                    // lines[i+1].
                    subLines.Add(lines[i]);
                    pls.Add(subLines);
                    subLines = new List<PointF>();
                    subLines.Add(lines[i + 1]);
                }
            }
            // The final endpoint is never reached by the loop, so it is appended here.
            subLines.Add(lines[lines.Count - 1]);
            pls.Add(subLines);//获取到首尾中间的点
            return pls;
        }
        /// <summary>
        /// Returns 0 after every polyline is queued, or 1 when a stop was requested during a wait.
        /// The laser settings go into their own list, which is executed before any vector list.
        /// </summary>
        private int setDataToRTC5(List<List<PointF>> polylines, GlobalManager.LaserPropritesStruct _laserPara)
        {
            GlobalManager.LaserPropritesStruct laserParas = _laserPara;
            while (RTC5Wrap.load_list(1, 0) == 0)
            {
                if (stopMarkEnable)
                {
                    RTC5Wrap.stop_execution();
                    return 1;
                }
            }
            RTC5Wrap.set_laser_mode(laserMode);
            RTC5Wrap.set_laser_control(laserControl);
            // Periods are multiplied by 4 and widths by 8, then truncated to uint. For example, a
            // period of 20 becomes 80.
            RTC5Wrap.set_standby((uint)(laserParas.m_standbyPulsePeriod * 4), (uint)(laserParas.m_standbyPulseWidth * 8));

            RTC5Wrap.set_start_list(1);

            RTC5Wrap.set_laser_pulses((uint)(laserParas.m_PulsePeriod * 4), (uint)(laserParas.m_PulseWidth * 8));
            // Each delay is multiplied by 0.1 and truncated, so 100 becomes 10 and values below 10
            // become 0.
            RTC5Wrap.set_scanner_delays((uint)(laserParas.m_jumpDelay * 0.1), (uint)(laserParas.m_markDelay * 0.1), (uint)(laserParas.m_polyDelay * 0.1));
            RTC5Wrap.set_laser_delays((int)laserParas.m_laserOnDelay, (uint)laserParas.m_laserOffDelay);
            RTC5Wrap.set_jump_speed(laserParas.m_jumpSpeed * speedScale);
            RTC5Wrap.set_mark_speed(laserParas.m_markSpeed * speedScale);
            // Maps the power percentage to 0 to 255; for example, 50 becomes 127.
            RTC5Wrap.write_8bit_port((uint)(laserParas.m_power * 255 / 100));
            //通道1/2能量，0-1023
            RTC5Wrap.write_da_x(1, (uint)(laserParas.m_power * 1023 / 100));//通道1能量
            RTC5Wrap.write_da_x(2, (uint)(laserParas.m_power * 1023 / 100));//通道2能量
            RTC5Wrap.set_end_of_list();
            RTC5Wrap.execute_list(1);

            //设置跳转打标到X/Y振镜头数据
            foreach (List<PointF> line in polylines)
            {
                // Null polylines and single-point polylines have nothing to mark and are skipped.
                if (line == null || line.Count <= 1)
                {
                    continue;
                }
                while (RTC5Wrap.load_list(1, 0) == 0)
                {
                    if (stopMarkEnable)
                    {
                        RTC5Wrap.stop_execution();
                        return 1;
                    }
                }
                // Jumps to the first point, then marks to each following point. Every polyline is
                // closed and executed as its own list.
                RTC5Wrap.jump_abs((int)(line[0].X * areaScale), (int)(line[0].Y * areaScale));
                for (int n = 1; n < line.Count; n++)
                {
                    int x = (int)(line[n].X * areaScale);//输入的曲线X
                    int y = (int)(line[n].Y * areaScale);//输入的曲线Y
                    RTC5Wrap.mark_abs(x, y);
                }
                RTC5Wrap.set_end_of_list();
                RTC5Wrap.execute_list(1);
            }
            return 0;//返回的int值，大于0为异常信息值，等于0表示一切正常
        }

        /// <summary>
        /// Runs the full card setup again. On failure, Mark is disabled.
        /// </summary>
        private void buttonX_ReSet_Click(object sender, EventArgs e)
        {
            int state = initializeRTC5();
            if (state == 0)
            {
                showInfo("RTC5连接成功", Color.Orange);
            }
            else
            {
                showInfo("RTC5连接失败" + state.ToString(), Color.Red);
                button_Mark.Enabled = false;
            }
        }
        /// <summary>
        /// Runs on the UI thread, called either from the worker through Invoke or directly from
        /// stopMark.
        /// </summary>
        private void markOver()
        {
            button_Mark.Enabled = true;
            showInfo("打标完成...", Color.Orange);

            markCount++;

            endMarkTime = DateTime.Now;

            //本次打标次数
            textBoxX_MarkCount.Text = markCount.ToString();

            TimeSpan ts = endMarkTime - starkMarkTime;
            string timeStr = null;
            // Each field is padded to at least two digits. For example, 1 min 5.042 s shows as
            // "01:05:42", and 420 ms shows as "420".
            timeStr += ts.Minutes.ToString().PadLeft(2, '0') + ":";
            timeStr += ts.Seconds.ToString().PadLeft(2, '0') + ":";
            timeStr += ts.Milliseconds.ToString().PadLeft(2, '0');
            textBoxX_PerTime.Text = timeStr;

            //累计打标时间
            markTotalTime += ts;

            timeStr = null;
            // Hours here is the hours component only, so whole days in the total are not shown.
            timeStr += markTotalTime.Hours.ToString().PadLeft(2, '0') + ":";
            timeStr += markTotalTime.Minutes.ToString().PadLeft(2, '0') + ":";
            timeStr += markTotalTime.Seconds.ToString().PadLeft(2, '0') + ":";
            timeStr += markTotalTime.Milliseconds.ToString().PadLeft(2, '0');
            textBoxXTotalTime.Text = timeStr;

            // Repeat mode starts the next run by clicking Mark again, unless this run ended
            // through a stop.
            if (checkBox_Repeat.Checked && !stopMarkEnable)
            {
                button_Mark.PerformClick();
            }
        }

        private void numeric_MarkArea_TextChanged(object sender, EventArgs e)
        {
            // The area is taken relative to 128. For example, 256 gives ratioW 2, areaScale 200
            // and speedScale 0.2, so the same shape covers half as many card units.
            int sw = (int)numeric_MarkArea.TextBoxValue;//整幅宽度
            float ratioW = sw / 128f;
            areaScale = 400 / ratioW;
            speedScale = 0.4f / ratioW;
        }
    }
}
