namespace HM_PropertyGridView
{
    partial class IO_Output_PropertyGrid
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IO_Output_PropertyGrid));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxX_Set8 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Set15 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Set14 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Set13 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Set12 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Set11 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Set10 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Set9 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Set0 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Set7 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Set6 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Set5 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Set4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Set3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Set2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Set1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxX_Valid8 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Valid15 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Valid14 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Valid13 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Valid12 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Valid11 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Valid10 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Valid9 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Valid0 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Valid7 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Valid6 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Valid5 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Valid4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Valid3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Valid2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Valid1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.numeric_Time = new NumericTextBox.NumericTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.panelEx1.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // panelEx1
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.groupPanel1);
            this.panelEx1.Controls.Add(this.groupPanel3);
            this.panelEx1.Controls.Add(this.groupPanel2);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // groupPanel2
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel2.CanvasColor = System.Drawing.Color.Transparent;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.checkBoxX_Set8);
            this.groupPanel2.Controls.Add(this.checkBoxX_Set15);
            this.groupPanel2.Controls.Add(this.checkBoxX_Set14);
            this.groupPanel2.Controls.Add(this.checkBoxX_Set13);
            this.groupPanel2.Controls.Add(this.checkBoxX_Set12);
            this.groupPanel2.Controls.Add(this.checkBoxX_Set11);
            this.groupPanel2.Controls.Add(this.checkBoxX_Set10);
            this.groupPanel2.Controls.Add(this.checkBoxX_Set9);
            this.groupPanel2.Controls.Add(this.checkBoxX_Set0);
            this.groupPanel2.Controls.Add(this.checkBoxX_Set7);
            this.groupPanel2.Controls.Add(this.checkBoxX_Set6);
            this.groupPanel2.Controls.Add(this.checkBoxX_Set5);
            this.groupPanel2.Controls.Add(this.checkBoxX_Set4);
            this.groupPanel2.Controls.Add(this.checkBoxX_Set3);
            this.groupPanel2.Controls.Add(this.checkBoxX_Set2);
            this.groupPanel2.Controls.Add(this.checkBoxX_Set1);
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
            // checkBoxX_Set8
            resources.ApplyResources(this.checkBoxX_Set8, "checkBoxX_Set8");
            this.checkBoxX_Set8.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set8.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set8.FocusCuesEnabled = false;
            this.checkBoxX_Set8.Name = "checkBoxX_Set8";
            this.checkBoxX_Set8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set8.CheckedChanged += new System.EventHandler(this.checkBoxX_Set8_CheckedChanged);
            // checkBoxX_Set15
            resources.ApplyResources(this.checkBoxX_Set15, "checkBoxX_Set15");
            this.checkBoxX_Set15.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set15.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set15.FocusCuesEnabled = false;
            this.checkBoxX_Set15.Name = "checkBoxX_Set15";
            this.checkBoxX_Set15.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set15.CheckedChanged += new System.EventHandler(this.checkBoxX_Set15_CheckedChanged);
            // checkBoxX_Set14
            resources.ApplyResources(this.checkBoxX_Set14, "checkBoxX_Set14");
            this.checkBoxX_Set14.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set14.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set14.FocusCuesEnabled = false;
            this.checkBoxX_Set14.Name = "checkBoxX_Set14";
            this.checkBoxX_Set14.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set14.CheckedChanged += new System.EventHandler(this.checkBoxX_Set14_CheckedChanged);
            // checkBoxX_Set13
            resources.ApplyResources(this.checkBoxX_Set13, "checkBoxX_Set13");
            this.checkBoxX_Set13.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set13.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set13.FocusCuesEnabled = false;
            this.checkBoxX_Set13.Name = "checkBoxX_Set13";
            this.checkBoxX_Set13.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set13.CheckedChanged += new System.EventHandler(this.checkBoxX_Set13_CheckedChanged);
            // checkBoxX_Set12
            resources.ApplyResources(this.checkBoxX_Set12, "checkBoxX_Set12");
            this.checkBoxX_Set12.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set12.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set12.FocusCuesEnabled = false;
            this.checkBoxX_Set12.Name = "checkBoxX_Set12";
            this.checkBoxX_Set12.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set12.CheckedChanged += new System.EventHandler(this.checkBoxX_Set12_CheckedChanged);
            // checkBoxX_Set11
            resources.ApplyResources(this.checkBoxX_Set11, "checkBoxX_Set11");
            this.checkBoxX_Set11.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set11.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set11.FocusCuesEnabled = false;
            this.checkBoxX_Set11.Name = "checkBoxX_Set11";
            this.checkBoxX_Set11.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set11.CheckedChanged += new System.EventHandler(this.checkBoxX_Set11_CheckedChanged);
            // checkBoxX_Set10
            resources.ApplyResources(this.checkBoxX_Set10, "checkBoxX_Set10");
            this.checkBoxX_Set10.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set10.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set10.FocusCuesEnabled = false;
            this.checkBoxX_Set10.Name = "checkBoxX_Set10";
            this.checkBoxX_Set10.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set10.CheckedChanged += new System.EventHandler(this.checkBoxX_Set10_CheckedChanged);
            // checkBoxX_Set9
            resources.ApplyResources(this.checkBoxX_Set9, "checkBoxX_Set9");
            this.checkBoxX_Set9.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set9.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set9.FocusCuesEnabled = false;
            this.checkBoxX_Set9.Name = "checkBoxX_Set9";
            this.checkBoxX_Set9.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set9.CheckedChanged += new System.EventHandler(this.checkBoxX_Set9_CheckedChanged);
            // checkBoxX_Set0
            resources.ApplyResources(this.checkBoxX_Set0, "checkBoxX_Set0");
            this.checkBoxX_Set0.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set0.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set0.FocusCuesEnabled = false;
            this.checkBoxX_Set0.Name = "checkBoxX_Set0";
            this.checkBoxX_Set0.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set0.CheckedChanged += new System.EventHandler(this.checkBoxX_Set0_CheckedChanged);
            // checkBoxX_Set7
            resources.ApplyResources(this.checkBoxX_Set7, "checkBoxX_Set7");
            this.checkBoxX_Set7.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set7.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set7.FocusCuesEnabled = false;
            this.checkBoxX_Set7.Name = "checkBoxX_Set7";
            this.checkBoxX_Set7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set7.CheckedChanged += new System.EventHandler(this.checkBoxX_Set7_CheckedChanged);
            // checkBoxX_Set6
            resources.ApplyResources(this.checkBoxX_Set6, "checkBoxX_Set6");
            this.checkBoxX_Set6.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set6.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set6.FocusCuesEnabled = false;
            this.checkBoxX_Set6.Name = "checkBoxX_Set6";
            this.checkBoxX_Set6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set6.CheckedChanged += new System.EventHandler(this.checkBoxX_Set6_CheckedChanged);
            // checkBoxX_Set5
            resources.ApplyResources(this.checkBoxX_Set5, "checkBoxX_Set5");
            this.checkBoxX_Set5.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set5.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set5.FocusCuesEnabled = false;
            this.checkBoxX_Set5.Name = "checkBoxX_Set5";
            this.checkBoxX_Set5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set5.CheckedChanged += new System.EventHandler(this.checkBoxX_Set5_CheckedChanged);
            // checkBoxX_Set4
            resources.ApplyResources(this.checkBoxX_Set4, "checkBoxX_Set4");
            this.checkBoxX_Set4.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set4.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set4.FocusCuesEnabled = false;
            this.checkBoxX_Set4.Name = "checkBoxX_Set4";
            this.checkBoxX_Set4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set4.CheckedChanged += new System.EventHandler(this.checkBoxX_Set4_CheckedChanged);
            // checkBoxX_Set3
            resources.ApplyResources(this.checkBoxX_Set3, "checkBoxX_Set3");
            this.checkBoxX_Set3.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set3.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set3.FocusCuesEnabled = false;
            this.checkBoxX_Set3.Name = "checkBoxX_Set3";
            this.checkBoxX_Set3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set3.CheckedChanged += new System.EventHandler(this.checkBoxX_Set3_CheckedChanged);
            // checkBoxX_Set2
            resources.ApplyResources(this.checkBoxX_Set2, "checkBoxX_Set2");
            this.checkBoxX_Set2.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set2.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set2.FocusCuesEnabled = false;
            this.checkBoxX_Set2.Name = "checkBoxX_Set2";
            this.checkBoxX_Set2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set2.CheckedChanged += new System.EventHandler(this.checkBoxX_Set2_CheckedChanged);
            // checkBoxX_Set1
            resources.ApplyResources(this.checkBoxX_Set1, "checkBoxX_Set1");
            this.checkBoxX_Set1.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set1.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set1.FocusCuesEnabled = false;
            this.checkBoxX_Set1.Name = "checkBoxX_Set1";
            this.checkBoxX_Set1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set1.CheckedChanged += new System.EventHandler(this.checkBoxX_Set1_CheckedChanged);
            // groupPanel1
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.Color.Transparent;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid8);
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid15);
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid14);
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid13);
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid12);
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid11);
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid10);
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid9);
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid0);
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid7);
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid6);
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid5);
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid4);
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid3);
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid2);
            this.groupPanel1.Controls.Add(this.checkBoxX_Valid1);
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
            // checkBoxX_Valid8
            resources.ApplyResources(this.checkBoxX_Valid8, "checkBoxX_Valid8");
            this.checkBoxX_Valid8.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid8.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid8.FocusCuesEnabled = false;
            this.checkBoxX_Valid8.Name = "checkBoxX_Valid8";
            this.checkBoxX_Valid8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid8.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid8_CheckedChanged);
            // checkBoxX_Valid15
            resources.ApplyResources(this.checkBoxX_Valid15, "checkBoxX_Valid15");
            this.checkBoxX_Valid15.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid15.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid15.FocusCuesEnabled = false;
            this.checkBoxX_Valid15.Name = "checkBoxX_Valid15";
            this.checkBoxX_Valid15.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid15.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid15_CheckedChanged);
            // checkBoxX_Valid14
            resources.ApplyResources(this.checkBoxX_Valid14, "checkBoxX_Valid14");
            this.checkBoxX_Valid14.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid14.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid14.FocusCuesEnabled = false;
            this.checkBoxX_Valid14.Name = "checkBoxX_Valid14";
            this.checkBoxX_Valid14.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid14.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid14_CheckedChanged);
            // checkBoxX_Valid13
            resources.ApplyResources(this.checkBoxX_Valid13, "checkBoxX_Valid13");
            this.checkBoxX_Valid13.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid13.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid13.FocusCuesEnabled = false;
            this.checkBoxX_Valid13.Name = "checkBoxX_Valid13";
            this.checkBoxX_Valid13.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid13.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid13_CheckedChanged);
            // checkBoxX_Valid12
            resources.ApplyResources(this.checkBoxX_Valid12, "checkBoxX_Valid12");
            this.checkBoxX_Valid12.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid12.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid12.FocusCuesEnabled = false;
            this.checkBoxX_Valid12.Name = "checkBoxX_Valid12";
            this.checkBoxX_Valid12.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid12.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid12_CheckedChanged);
            // checkBoxX_Valid11
            resources.ApplyResources(this.checkBoxX_Valid11, "checkBoxX_Valid11");
            this.checkBoxX_Valid11.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid11.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid11.FocusCuesEnabled = false;
            this.checkBoxX_Valid11.Name = "checkBoxX_Valid11";
            this.checkBoxX_Valid11.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid11.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid11_CheckedChanged);
            // checkBoxX_Valid10
            resources.ApplyResources(this.checkBoxX_Valid10, "checkBoxX_Valid10");
            this.checkBoxX_Valid10.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid10.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid10.FocusCuesEnabled = false;
            this.checkBoxX_Valid10.Name = "checkBoxX_Valid10";
            this.checkBoxX_Valid10.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid10.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid10_CheckedChanged);
            // checkBoxX_Valid9
            resources.ApplyResources(this.checkBoxX_Valid9, "checkBoxX_Valid9");
            this.checkBoxX_Valid9.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid9.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid9.FocusCuesEnabled = false;
            this.checkBoxX_Valid9.Name = "checkBoxX_Valid9";
            this.checkBoxX_Valid9.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid9.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid9_CheckedChanged);
            // checkBoxX_Valid0
            resources.ApplyResources(this.checkBoxX_Valid0, "checkBoxX_Valid0");
            this.checkBoxX_Valid0.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid0.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid0.FocusCuesEnabled = false;
            this.checkBoxX_Valid0.Name = "checkBoxX_Valid0";
            this.checkBoxX_Valid0.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid0.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid0_CheckedChanged);
            // checkBoxX_Valid7
            resources.ApplyResources(this.checkBoxX_Valid7, "checkBoxX_Valid7");
            this.checkBoxX_Valid7.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid7.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid7.FocusCuesEnabled = false;
            this.checkBoxX_Valid7.Name = "checkBoxX_Valid7";
            this.checkBoxX_Valid7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid7.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid7_CheckedChanged);
            // checkBoxX_Valid6
            resources.ApplyResources(this.checkBoxX_Valid6, "checkBoxX_Valid6");
            this.checkBoxX_Valid6.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid6.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid6.FocusCuesEnabled = false;
            this.checkBoxX_Valid6.Name = "checkBoxX_Valid6";
            this.checkBoxX_Valid6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid6.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid6_CheckedChanged);
            // checkBoxX_Valid5
            resources.ApplyResources(this.checkBoxX_Valid5, "checkBoxX_Valid5");
            this.checkBoxX_Valid5.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid5.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid5.FocusCuesEnabled = false;
            this.checkBoxX_Valid5.Name = "checkBoxX_Valid5";
            this.checkBoxX_Valid5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid5.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid5_CheckedChanged);
            // checkBoxX_Valid4
            resources.ApplyResources(this.checkBoxX_Valid4, "checkBoxX_Valid4");
            this.checkBoxX_Valid4.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid4.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid4.FocusCuesEnabled = false;
            this.checkBoxX_Valid4.Name = "checkBoxX_Valid4";
            this.checkBoxX_Valid4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid4.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid4_CheckedChanged);
            // checkBoxX_Valid3
            resources.ApplyResources(this.checkBoxX_Valid3, "checkBoxX_Valid3");
            this.checkBoxX_Valid3.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid3.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid3.FocusCuesEnabled = false;
            this.checkBoxX_Valid3.Name = "checkBoxX_Valid3";
            this.checkBoxX_Valid3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid3.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid3_CheckedChanged);
            // checkBoxX_Valid2
            resources.ApplyResources(this.checkBoxX_Valid2, "checkBoxX_Valid2");
            this.checkBoxX_Valid2.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid2.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid2.FocusCuesEnabled = false;
            this.checkBoxX_Valid2.Name = "checkBoxX_Valid2";
            this.checkBoxX_Valid2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid2.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid2_CheckedChanged);
            // checkBoxX_Valid1
            resources.ApplyResources(this.checkBoxX_Valid1, "checkBoxX_Valid1");
            this.checkBoxX_Valid1.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Valid1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Valid1.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Valid1.FocusCuesEnabled = false;
            this.checkBoxX_Valid1.Name = "checkBoxX_Valid1";
            this.checkBoxX_Valid1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Valid1.CheckedChanged += new System.EventHandler(this.checkBoxX_Valid1_CheckedChanged);
            // groupPanel3
            resources.ApplyResources(this.groupPanel3, "groupPanel3");
            this.groupPanel3.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.numeric_Time);
            this.groupPanel3.Controls.Add(this.labelX2);
            this.groupPanel3.Controls.Add(this.labelX1);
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
            // numeric_Time
            this.numeric_Time.AllowEmptyText = false;
            this.numeric_Time.AllowEqualToMaximumLimit = true;
            this.numeric_Time.AllowEqualToMinimumLimit = true;
            this.numeric_Time.AllowIntegersOnly = false;
            this.numeric_Time.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Time.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_Time, "numeric_Time");
            this.numeric_Time.MaximumAllowed = 3.402823E+38F;
            this.numeric_Time.MinimumAllowed = -3.402823E+38F;
            this.numeric_Time.Name = "numeric_Time";
            this.numeric_Time.NegativeNotAllowed = true;
            this.numeric_Time.ShowErrorMessageAtTextChange = true;
            this.numeric_Time.ShowScientificNotations = false;
            this.numeric_Time.ShowWatermarkText = true;
            this.numeric_Time.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Time.TextBoxValue = 0F;
            this.numeric_Time.TextFormat = "g5";
            this.numeric_Time.Tooltip = "";
            this.numeric_Time.WatermarkText = "";
            this.numeric_Time.ZeroNotAllowed = false;
            // labelX2
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.WordWrap = true;
            // labelX1
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // IO_Output_PropertyGrid
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "IO_Output_PropertyGrid";
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set8;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set15;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set14;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set13;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set12;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set11;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set10;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set9;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set0;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set7;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set6;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set5;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set4;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Set1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid8;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid15;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid14;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid13;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid12;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid11;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid10;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid9;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid0;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid7;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid6;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid5;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid4;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Valid1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private NumericTextBox.NumericTextBox numeric_Time;

    }
}
