namespace JalraNex
{
    partial class ManyDocMark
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManyDocMark));
            this.panel_jumpNum = new DevComponents.DotNetBar.PanelEx();
            this.button_reMove = new DevComponents.DotNetBar.ButtonX();
            this.button_up = new DevComponents.DotNetBar.ButtonX();
            this.listViewEx1 = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.button_down = new DevComponents.DotNetBar.ButtonX();
            this.button_Stop = new DevComponents.DotNetBar.ButtonX();
            this.button_Mark = new DevComponents.DotNetBar.ButtonX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.checkBoxX_triggerMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.timer_ExeProcess = new System.Windows.Forms.Timer(this.components);
            this.timer_Foot = new System.Windows.Forms.Timer(this.components);
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_HitNum = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.textBox_MarkTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxX_RedRight_Preview = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Hit = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Bin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_hsd = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_3D = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_Path = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX_LoadFile = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panel_jumpNum.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_jumpNum
            // 
            resources.ApplyResources(this.panel_jumpNum, "panel_jumpNum");
            this.panel_jumpNum.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel_jumpNum.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel_jumpNum.Controls.Add(this.button_reMove);
            this.panel_jumpNum.Controls.Add(this.button_up);
            this.panel_jumpNum.Controls.Add(this.listViewEx1);
            this.panel_jumpNum.Controls.Add(this.button_down);
            this.panel_jumpNum.Name = "panel_jumpNum";
            this.panel_jumpNum.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel_jumpNum.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel_jumpNum.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panel_jumpNum.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel_jumpNum.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel_jumpNum.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel_jumpNum.Style.GradientAngle = 90;
            // 
            // button_reMove
            // 
            resources.ApplyResources(this.button_reMove, "button_reMove");
            this.button_reMove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_reMove.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_reMove.Name = "button_reMove";
            this.button_reMove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_reMove.Click += new System.EventHandler(this.button_reMove_Click);
            // 
            // button_up
            // 
            resources.ApplyResources(this.button_up, "button_up");
            this.button_up.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_up.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_up.Name = "button_up";
            this.button_up.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_up.Click += new System.EventHandler(this.button_up_Click);
            // 
            // listViewEx1
            // 
            resources.ApplyResources(this.listViewEx1, "listViewEx1");
            this.listViewEx1.Border.Class = "ListViewBorder";
            this.listViewEx1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewEx1.HideSelection = false;
            this.listViewEx1.MultiSelect = false;
            this.listViewEx1.Name = "listViewEx1";
            this.listViewEx1.TileSize = new System.Drawing.Size(128, 20);
            this.listViewEx1.UseCompatibleStateImageBehavior = false;
            this.listViewEx1.View = System.Windows.Forms.View.Tile;
            this.listViewEx1.SelectedIndexChanged += new System.EventHandler(this.listViewEx1_SelectedIndexChanged);
            // 
            // button_down
            // 
            resources.ApplyResources(this.button_down, "button_down");
            this.button_down.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_down.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_down.Name = "button_down";
            this.button_down.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_down.Click += new System.EventHandler(this.button_down_Click);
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
            this.button_Mark.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.button_Mark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Mark.Click += new System.EventHandler(this.button_Mark_Click);
            // 
            // progressBarX1
            // 
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.Name = "progressBarX1";
            // 
            // checkBoxX_triggerMark
            // 
            resources.ApplyResources(this.checkBoxX_triggerMark, "checkBoxX_triggerMark");
            this.checkBoxX_triggerMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_triggerMark.Name = "checkBoxX_triggerMark";
            this.checkBoxX_triggerMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // timer_ExeProcess
            // 
            this.timer_ExeProcess.Tick += new System.EventHandler(this.timer_ExeProcess_Tick);
            // 
            // timer_Foot
            // 
            this.timer_Foot.Interval = 50;
            this.timer_Foot.Tick += new System.EventHandler(this.timer_Foot_Tick);
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Name = "labelX3";
            // 
            // textBoxX_HitNum
            // 
            resources.ApplyResources(this.textBoxX_HitNum, "textBoxX_HitNum");
            this.textBoxX_HitNum.Border.Class = "TextBoxBorder";
            this.textBoxX_HitNum.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_HitNum.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_HitNum.ButtonCustom.DisplayPosition")));
            this.textBoxX_HitNum.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_HitNum.ButtonCustom.Image")));
            this.textBoxX_HitNum.ButtonCustom.Text = resources.GetString("textBoxX_HitNum.ButtonCustom.Text");
            this.textBoxX_HitNum.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_HitNum.ButtonCustom2.DisplayPosition")));
            this.textBoxX_HitNum.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_HitNum.ButtonCustom2.Image")));
            this.textBoxX_HitNum.ButtonCustom2.Text = resources.GetString("textBoxX_HitNum.ButtonCustom2.Text");
            this.textBoxX_HitNum.Name = "textBoxX_HitNum";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // textBox_MarkTime
            // 
            resources.ApplyResources(this.textBox_MarkTime, "textBox_MarkTime");
            this.textBox_MarkTime.Border.Class = "TextBoxBorder";
            this.textBox_MarkTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBox_MarkTime.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBox_MarkTime.ButtonCustom.DisplayPosition")));
            this.textBox_MarkTime.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBox_MarkTime.ButtonCustom.Image")));
            this.textBox_MarkTime.ButtonCustom.Text = resources.GetString("textBox_MarkTime.ButtonCustom.Text");
            this.textBox_MarkTime.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBox_MarkTime.ButtonCustom2.DisplayPosition")));
            this.textBox_MarkTime.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBox_MarkTime.ButtonCustom2.Image")));
            this.textBox_MarkTime.ButtonCustom2.Text = resources.GetString("textBox_MarkTime.ButtonCustom2.Text");
            this.textBox_MarkTime.Name = "textBox_MarkTime";
            // 
            // groupPanel2
            // 
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.checkBoxX_RedRight_Preview);
            this.groupPanel2.Controls.Add(this.checkBoxX_Hit);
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
            // checkBoxX_RedRight_Preview
            // 
            resources.ApplyResources(this.checkBoxX_RedRight_Preview, "checkBoxX_RedRight_Preview");
            this.checkBoxX_RedRight_Preview.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_RedRight_Preview.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_RedRight_Preview.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_RedRight_Preview.Name = "checkBoxX_RedRight_Preview";
            this.checkBoxX_RedRight_Preview.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_RedRight_Preview.CheckedChanged += new System.EventHandler(this.checkBoxX_RedRight_Preview_CheckedChanged);
            // 
            // checkBoxX_Hit
            // 
            resources.ApplyResources(this.checkBoxX_Hit, "checkBoxX_Hit");
            this.checkBoxX_Hit.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Hit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Hit.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_Hit.Checked = true;
            this.checkBoxX_Hit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX_Hit.CheckValue = "Y";
            this.checkBoxX_Hit.Name = "checkBoxX_Hit";
            this.checkBoxX_Hit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Hit.CheckedChanged += new System.EventHandler(this.checkBoxX_Hit_CheckedChanged);
            // 
            // checkBoxX_Bin
            // 
            resources.ApplyResources(this.checkBoxX_Bin, "checkBoxX_Bin");
            this.checkBoxX_Bin.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Bin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Bin.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_Bin.Name = "checkBoxX_Bin";
            this.checkBoxX_Bin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Bin.CheckedChanged += new System.EventHandler(this.checkBoxX_Bin_CheckedChanged);
            // 
            // checkBoxX_hsd
            // 
            resources.ApplyResources(this.checkBoxX_hsd, "checkBoxX_hsd");
            this.checkBoxX_hsd.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_hsd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_hsd.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_hsd.Checked = true;
            this.checkBoxX_hsd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX_hsd.CheckValue = "Y";
            this.checkBoxX_hsd.Name = "checkBoxX_hsd";
            this.checkBoxX_hsd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_hsd.CheckedChanged += new System.EventHandler(this.checkBoxX_hsd_CheckedChanged);
            // 
            // checkBoxX_3D
            // 
            resources.ApplyResources(this.checkBoxX_3D, "checkBoxX_3D");
            this.checkBoxX_3D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_3D.Name = "checkBoxX_3D";
            this.checkBoxX_3D.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelEx3
            // 
            resources.ApplyResources(this.panelEx3, "panelEx3");
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.labelX5);
            this.panelEx3.Controls.Add(this.textBoxX_Path);
            this.panelEx3.Controls.Add(this.buttonX_LoadFile);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Name = "labelX5";
            // 
            // textBoxX_Path
            // 
            resources.ApplyResources(this.textBoxX_Path, "textBoxX_Path");
            this.textBoxX_Path.Border.Class = "TextBoxBorder";
            this.textBoxX_Path.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_Path.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_Path.ButtonCustom.DisplayPosition")));
            this.textBoxX_Path.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Path.ButtonCustom.Image")));
            this.textBoxX_Path.ButtonCustom.Text = resources.GetString("textBoxX_Path.ButtonCustom.Text");
            this.textBoxX_Path.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_Path.ButtonCustom2.DisplayPosition")));
            this.textBoxX_Path.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Path.ButtonCustom2.Image")));
            this.textBoxX_Path.ButtonCustom2.Text = resources.GetString("textBoxX_Path.ButtonCustom2.Text");
            this.textBoxX_Path.Name = "textBoxX_Path";
            // 
            // buttonX_LoadFile
            // 
            resources.ApplyResources(this.buttonX_LoadFile, "buttonX_LoadFile");
            this.buttonX_LoadFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_LoadFile.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_LoadFile.Name = "buttonX_LoadFile";
            this.buttonX_LoadFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_LoadFile.Click += new System.EventHandler(this.buttonX_LoadFile_Click);
            // 
            // groupPanel1
            // 
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.checkBoxX_Bin);
            this.groupPanel1.Controls.Add(this.checkBoxX_hsd);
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
            // ManyDocMark
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.checkBoxX_3D);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.textBox_MarkTime);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.textBoxX_HitNum);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.checkBoxX_triggerMark);
            this.Controls.Add(this.progressBarX1);
            this.Controls.Add(this.button_Stop);
            this.Controls.Add(this.button_Mark);
            this.Controls.Add(this.panel_jumpNum);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManyDocMark";
            this.panel_jumpNum.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.PanelEx panel_jumpNum;
        private DevComponents.DotNetBar.ButtonX button_up;
        private DevComponents.DotNetBar.Controls.ListViewEx listViewEx1;
        private DevComponents.DotNetBar.ButtonX button_down;
        private DevComponents.DotNetBar.ButtonX button_Stop;
        private DevComponents.DotNetBar.ButtonX button_Mark;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_triggerMark;
        private System.Windows.Forms.Timer timer_ExeProcess;
        private System.Windows.Forms.Timer timer_Foot;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_HitNum;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_MarkTime;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_RedRight_Preview;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Hit;
        private DevComponents.DotNetBar.ButtonX button_reMove;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Bin;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_hsd;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_3D;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Path;
        private DevComponents.DotNetBar.ButtonX buttonX_LoadFile;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
    }
}
