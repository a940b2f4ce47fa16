namespace HM_PropertyGridView
{
    partial class IO_Input_PropertyGird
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IO_Input_PropertyGird));
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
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
            this.checkBoxX_valid8 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_valid15 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_valid14 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_valid13 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_valid12 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_valid11 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_valid10 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_valid9 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_valid0 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_valid7 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_valid6 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_valid5 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_valid4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_valid3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_valid2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_valid1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelEx1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabItem1
            // 
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // tabItem2
            // 
            this.tabItem2.Name = "tabItem2";
            resources.ApplyResources(this.tabItem2, "tabItem2");
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.groupPanel2);
            this.panelEx1.Controls.Add(this.groupPanel1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // groupPanel2
            // 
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
            // 
            // checkBoxX_Set8
            // 
            resources.ApplyResources(this.checkBoxX_Set8, "checkBoxX_Set8");
            this.checkBoxX_Set8.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set8.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set8.FocusCuesEnabled = false;
            this.checkBoxX_Set8.Name = "checkBoxX_Set8";
            this.checkBoxX_Set8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set8.CheckedChanged += new System.EventHandler(this.checkBoxX_Set8_CheckedChanged);
            // 
            // checkBoxX_Set15
            // 
            resources.ApplyResources(this.checkBoxX_Set15, "checkBoxX_Set15");
            this.checkBoxX_Set15.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set15.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set15.FocusCuesEnabled = false;
            this.checkBoxX_Set15.Name = "checkBoxX_Set15";
            this.checkBoxX_Set15.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set15.CheckedChanged += new System.EventHandler(this.checkBoxX_Set15_CheckedChanged);
            // 
            // checkBoxX_Set14
            // 
            resources.ApplyResources(this.checkBoxX_Set14, "checkBoxX_Set14");
            this.checkBoxX_Set14.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set14.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set14.FocusCuesEnabled = false;
            this.checkBoxX_Set14.Name = "checkBoxX_Set14";
            this.checkBoxX_Set14.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set14.CheckedChanged += new System.EventHandler(this.checkBoxX_Set14_CheckedChanged);
            // 
            // checkBoxX_Set13
            // 
            resources.ApplyResources(this.checkBoxX_Set13, "checkBoxX_Set13");
            this.checkBoxX_Set13.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set13.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set13.FocusCuesEnabled = false;
            this.checkBoxX_Set13.Name = "checkBoxX_Set13";
            this.checkBoxX_Set13.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set13.CheckedChanged += new System.EventHandler(this.checkBoxX_Set13_CheckedChanged);
            // 
            // checkBoxX_Set12
            // 
            resources.ApplyResources(this.checkBoxX_Set12, "checkBoxX_Set12");
            this.checkBoxX_Set12.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set12.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set12.FocusCuesEnabled = false;
            this.checkBoxX_Set12.Name = "checkBoxX_Set12";
            this.checkBoxX_Set12.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set12.CheckedChanged += new System.EventHandler(this.checkBoxX_Set12_CheckedChanged);
            // 
            // checkBoxX_Set11
            // 
            resources.ApplyResources(this.checkBoxX_Set11, "checkBoxX_Set11");
            this.checkBoxX_Set11.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set11.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set11.FocusCuesEnabled = false;
            this.checkBoxX_Set11.Name = "checkBoxX_Set11";
            this.checkBoxX_Set11.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set11.CheckedChanged += new System.EventHandler(this.checkBoxX_Set11_CheckedChanged);
            // 
            // checkBoxX_Set10
            // 
            resources.ApplyResources(this.checkBoxX_Set10, "checkBoxX_Set10");
            this.checkBoxX_Set10.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set10.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set10.FocusCuesEnabled = false;
            this.checkBoxX_Set10.Name = "checkBoxX_Set10";
            this.checkBoxX_Set10.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set10.CheckedChanged += new System.EventHandler(this.checkBoxX_Set10_CheckedChanged);
            // 
            // checkBoxX_Set9
            // 
            resources.ApplyResources(this.checkBoxX_Set9, "checkBoxX_Set9");
            this.checkBoxX_Set9.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set9.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set9.FocusCuesEnabled = false;
            this.checkBoxX_Set9.Name = "checkBoxX_Set9";
            this.checkBoxX_Set9.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set9.CheckedChanged += new System.EventHandler(this.checkBoxX_Set9_CheckedChanged);
            // 
            // checkBoxX_Set0
            // 
            resources.ApplyResources(this.checkBoxX_Set0, "checkBoxX_Set0");
            this.checkBoxX_Set0.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set0.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set0.FocusCuesEnabled = false;
            this.checkBoxX_Set0.Name = "checkBoxX_Set0";
            this.checkBoxX_Set0.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set0.CheckedChanged += new System.EventHandler(this.checkBoxX_Set0_CheckedChanged);
            // 
            // checkBoxX_Set7
            // 
            resources.ApplyResources(this.checkBoxX_Set7, "checkBoxX_Set7");
            this.checkBoxX_Set7.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set7.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set7.FocusCuesEnabled = false;
            this.checkBoxX_Set7.Name = "checkBoxX_Set7";
            this.checkBoxX_Set7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set7.CheckedChanged += new System.EventHandler(this.checkBoxX_Set7_CheckedChanged);
            // 
            // checkBoxX_Set6
            // 
            resources.ApplyResources(this.checkBoxX_Set6, "checkBoxX_Set6");
            this.checkBoxX_Set6.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set6.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set6.FocusCuesEnabled = false;
            this.checkBoxX_Set6.Name = "checkBoxX_Set6";
            this.checkBoxX_Set6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set6.CheckedChanged += new System.EventHandler(this.checkBoxX_Set6_CheckedChanged);
            // 
            // checkBoxX_Set5
            // 
            resources.ApplyResources(this.checkBoxX_Set5, "checkBoxX_Set5");
            this.checkBoxX_Set5.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set5.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set5.FocusCuesEnabled = false;
            this.checkBoxX_Set5.Name = "checkBoxX_Set5";
            this.checkBoxX_Set5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set5.CheckedChanged += new System.EventHandler(this.checkBoxX_Set5_CheckedChanged);
            // 
            // checkBoxX_Set4
            // 
            resources.ApplyResources(this.checkBoxX_Set4, "checkBoxX_Set4");
            this.checkBoxX_Set4.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set4.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set4.FocusCuesEnabled = false;
            this.checkBoxX_Set4.Name = "checkBoxX_Set4";
            this.checkBoxX_Set4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set4.CheckedChanged += new System.EventHandler(this.checkBoxX_Set4_CheckedChanged);
            // 
            // checkBoxX_Set3
            // 
            resources.ApplyResources(this.checkBoxX_Set3, "checkBoxX_Set3");
            this.checkBoxX_Set3.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set3.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set3.FocusCuesEnabled = false;
            this.checkBoxX_Set3.Name = "checkBoxX_Set3";
            this.checkBoxX_Set3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set3.CheckedChanged += new System.EventHandler(this.checkBoxX_Set3_CheckedChanged);
            // 
            // checkBoxX_Set2
            // 
            resources.ApplyResources(this.checkBoxX_Set2, "checkBoxX_Set2");
            this.checkBoxX_Set2.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set2.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set2.FocusCuesEnabled = false;
            this.checkBoxX_Set2.Name = "checkBoxX_Set2";
            this.checkBoxX_Set2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set2.CheckedChanged += new System.EventHandler(this.checkBoxX_Set2_CheckedChanged);
            // 
            // checkBoxX_Set1
            // 
            resources.ApplyResources(this.checkBoxX_Set1, "checkBoxX_Set1");
            this.checkBoxX_Set1.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Set1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Set1.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_Set1.FocusCuesEnabled = false;
            this.checkBoxX_Set1.Name = "checkBoxX_Set1";
            this.checkBoxX_Set1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Set1.CheckedChanged += new System.EventHandler(this.checkBoxX_Set1_CheckedChanged);
            // 
            // groupPanel1
            // 
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.Color.Transparent;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.checkBoxX_valid8);
            this.groupPanel1.Controls.Add(this.checkBoxX_valid15);
            this.groupPanel1.Controls.Add(this.checkBoxX_valid14);
            this.groupPanel1.Controls.Add(this.checkBoxX_valid13);
            this.groupPanel1.Controls.Add(this.checkBoxX_valid12);
            this.groupPanel1.Controls.Add(this.checkBoxX_valid11);
            this.groupPanel1.Controls.Add(this.checkBoxX_valid10);
            this.groupPanel1.Controls.Add(this.checkBoxX_valid9);
            this.groupPanel1.Controls.Add(this.checkBoxX_valid0);
            this.groupPanel1.Controls.Add(this.checkBoxX_valid7);
            this.groupPanel1.Controls.Add(this.checkBoxX_valid6);
            this.groupPanel1.Controls.Add(this.checkBoxX_valid5);
            this.groupPanel1.Controls.Add(this.checkBoxX_valid4);
            this.groupPanel1.Controls.Add(this.checkBoxX_valid3);
            this.groupPanel1.Controls.Add(this.checkBoxX_valid2);
            this.groupPanel1.Controls.Add(this.checkBoxX_valid1);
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
            // checkBoxX_valid8
            // 
            resources.ApplyResources(this.checkBoxX_valid8, "checkBoxX_valid8");
            this.checkBoxX_valid8.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid8.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid8.FocusCuesEnabled = false;
            this.checkBoxX_valid8.Name = "checkBoxX_valid8";
            this.checkBoxX_valid8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid8.CheckedChanged += new System.EventHandler(this.checkBoxX_valid8_CheckedChanged);
            // 
            // checkBoxX_valid15
            // 
            resources.ApplyResources(this.checkBoxX_valid15, "checkBoxX_valid15");
            this.checkBoxX_valid15.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid15.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid15.FocusCuesEnabled = false;
            this.checkBoxX_valid15.Name = "checkBoxX_valid15";
            this.checkBoxX_valid15.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid15.CheckedChanged += new System.EventHandler(this.checkBoxX_valid15_CheckedChanged);
            // 
            // checkBoxX_valid14
            // 
            resources.ApplyResources(this.checkBoxX_valid14, "checkBoxX_valid14");
            this.checkBoxX_valid14.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid14.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid14.FocusCuesEnabled = false;
            this.checkBoxX_valid14.Name = "checkBoxX_valid14";
            this.checkBoxX_valid14.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid14.CheckedChanged += new System.EventHandler(this.checkBoxX_valid14_CheckedChanged);
            // 
            // checkBoxX_valid13
            // 
            resources.ApplyResources(this.checkBoxX_valid13, "checkBoxX_valid13");
            this.checkBoxX_valid13.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid13.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid13.FocusCuesEnabled = false;
            this.checkBoxX_valid13.Name = "checkBoxX_valid13";
            this.checkBoxX_valid13.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid13.CheckedChanged += new System.EventHandler(this.checkBoxX_valid13_CheckedChanged);
            // 
            // checkBoxX_valid12
            // 
            resources.ApplyResources(this.checkBoxX_valid12, "checkBoxX_valid12");
            this.checkBoxX_valid12.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid12.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid12.FocusCuesEnabled = false;
            this.checkBoxX_valid12.Name = "checkBoxX_valid12";
            this.checkBoxX_valid12.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid12.CheckedChanged += new System.EventHandler(this.checkBoxX_valid12_CheckedChanged);
            // 
            // checkBoxX_valid11
            // 
            resources.ApplyResources(this.checkBoxX_valid11, "checkBoxX_valid11");
            this.checkBoxX_valid11.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid11.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid11.FocusCuesEnabled = false;
            this.checkBoxX_valid11.Name = "checkBoxX_valid11";
            this.checkBoxX_valid11.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid11.CheckedChanged += new System.EventHandler(this.checkBoxX_valid11_CheckedChanged);
            // 
            // checkBoxX_valid10
            // 
            resources.ApplyResources(this.checkBoxX_valid10, "checkBoxX_valid10");
            this.checkBoxX_valid10.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid10.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid10.FocusCuesEnabled = false;
            this.checkBoxX_valid10.Name = "checkBoxX_valid10";
            this.checkBoxX_valid10.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid10.CheckedChanged += new System.EventHandler(this.checkBoxX_valid10_CheckedChanged);
            // 
            // checkBoxX_valid9
            // 
            resources.ApplyResources(this.checkBoxX_valid9, "checkBoxX_valid9");
            this.checkBoxX_valid9.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid9.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid9.FocusCuesEnabled = false;
            this.checkBoxX_valid9.Name = "checkBoxX_valid9";
            this.checkBoxX_valid9.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid9.CheckedChanged += new System.EventHandler(this.checkBoxX_valid9_CheckedChanged);
            // 
            // checkBoxX_valid0
            // 
            resources.ApplyResources(this.checkBoxX_valid0, "checkBoxX_valid0");
            this.checkBoxX_valid0.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid0.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid0.FocusCuesEnabled = false;
            this.checkBoxX_valid0.Name = "checkBoxX_valid0";
            this.checkBoxX_valid0.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid0.CheckedChanged += new System.EventHandler(this.checkBoxX_valid0_CheckedChanged);
            // 
            // checkBoxX_valid7
            // 
            resources.ApplyResources(this.checkBoxX_valid7, "checkBoxX_valid7");
            this.checkBoxX_valid7.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid7.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid7.FocusCuesEnabled = false;
            this.checkBoxX_valid7.Name = "checkBoxX_valid7";
            this.checkBoxX_valid7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid7.CheckedChanged += new System.EventHandler(this.checkBoxX_valid7_CheckedChanged);
            // 
            // checkBoxX_valid6
            // 
            resources.ApplyResources(this.checkBoxX_valid6, "checkBoxX_valid6");
            this.checkBoxX_valid6.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid6.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid6.FocusCuesEnabled = false;
            this.checkBoxX_valid6.Name = "checkBoxX_valid6";
            this.checkBoxX_valid6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid6.CheckedChanged += new System.EventHandler(this.checkBoxX_valid6_CheckedChanged);
            // 
            // checkBoxX_valid5
            // 
            resources.ApplyResources(this.checkBoxX_valid5, "checkBoxX_valid5");
            this.checkBoxX_valid5.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid5.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid5.FocusCuesEnabled = false;
            this.checkBoxX_valid5.Name = "checkBoxX_valid5";
            this.checkBoxX_valid5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid5.CheckedChanged += new System.EventHandler(this.checkBoxX_valid5_CheckedChanged);
            // 
            // checkBoxX_valid4
            // 
            resources.ApplyResources(this.checkBoxX_valid4, "checkBoxX_valid4");
            this.checkBoxX_valid4.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid4.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid4.FocusCuesEnabled = false;
            this.checkBoxX_valid4.Name = "checkBoxX_valid4";
            this.checkBoxX_valid4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid4.CheckedChanged += new System.EventHandler(this.checkBoxX_valid4_CheckedChanged);
            // 
            // checkBoxX_valid3
            // 
            resources.ApplyResources(this.checkBoxX_valid3, "checkBoxX_valid3");
            this.checkBoxX_valid3.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid3.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid3.FocusCuesEnabled = false;
            this.checkBoxX_valid3.Name = "checkBoxX_valid3";
            this.checkBoxX_valid3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid3.CheckedChanged += new System.EventHandler(this.checkBoxX_valid3_CheckedChanged);
            // 
            // checkBoxX_valid2
            // 
            resources.ApplyResources(this.checkBoxX_valid2, "checkBoxX_valid2");
            this.checkBoxX_valid2.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid2.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid2.FocusCuesEnabled = false;
            this.checkBoxX_valid2.Name = "checkBoxX_valid2";
            this.checkBoxX_valid2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid2.CheckedChanged += new System.EventHandler(this.checkBoxX_valid2_CheckedChanged);
            // 
            // checkBoxX_valid1
            // 
            resources.ApplyResources(this.checkBoxX_valid1, "checkBoxX_valid1");
            this.checkBoxX_valid1.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_valid1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_valid1.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
            this.checkBoxX_valid1.FocusCuesEnabled = false;
            this.checkBoxX_valid1.Name = "checkBoxX_valid1";
            this.checkBoxX_valid1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_valid1.CheckedChanged += new System.EventHandler(this.checkBoxX_valid1_CheckedChanged);
            // 
            // IO_Input_PropertyGird
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelEx1);
            this.Name = "IO_Input_PropertyGird";
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);            
        }

        #endregion

        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.TabItem tabItem2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid0;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid7;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid6;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid5;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid4;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid1;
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
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid8;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid15;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid14;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid13;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid12;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid11;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid10;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_valid9;
        private DevComponents.DotNetBar.PanelEx panelEx1;
    }
}
