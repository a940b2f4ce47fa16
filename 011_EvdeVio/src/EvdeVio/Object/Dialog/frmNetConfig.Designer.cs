namespace EvdeVio.Object.Dialog
{
    partial class frmNetConfig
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNetConfig));
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.ipAddressInput_GateWay = new DevComponents.Editors.IpAddressInput();
            this.ipAddressInput_NetMask = new DevComponents.Editors.IpAddressInput();
            this.ipAddressInput_IP = new DevComponents.Editors.IpAddressInput();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textBoxX1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.ipAddressInput4 = new DevComponents.Editors.IpAddressInput();
            this.ipAddressInput5 = new DevComponents.Editors.IpAddressInput();
            this.ipAddressInput6 = new DevComponents.Editors.IpAddressInput();
            this.buttonX_NetConfig_Write = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_NetConfig_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput_GateWay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput_NetMask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput_IP)).BeginInit();
            this.groupPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput6)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.ipAddressInput_GateWay);
            this.groupPanel1.Controls.Add(this.ipAddressInput_NetMask);
            this.groupPanel1.Controls.Add(this.ipAddressInput_IP);
            this.groupPanel1.Name = "groupPanel1";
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
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            // 
            // 
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Name = "labelX3";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            // 
            // 
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            // 
            // 
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // ipAddressInput_GateWay
            // 
            resources.ApplyResources(this.ipAddressInput_GateWay, "ipAddressInput_GateWay");
            // 
            // 
            // 
            this.ipAddressInput_GateWay.AutoOverwrite = true;
            this.ipAddressInput_GateWay.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ipAddressInput_GateWay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ipAddressInput_GateWay.ButtonClear.DisplayPosition = ((int)(resources.GetObject("ipAddressInput_GateWay.ButtonClear.DisplayPosition")));
            this.ipAddressInput_GateWay.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput_GateWay.ButtonClear.Image")));
            this.ipAddressInput_GateWay.ButtonClear.Text = resources.GetString("ipAddressInput_GateWay.ButtonClear.Text");
            // 
            // 
            // 
            this.ipAddressInput_GateWay.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("ipAddressInput_GateWay.ButtonCustom.DisplayPosition")));
            this.ipAddressInput_GateWay.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput_GateWay.ButtonCustom.Image")));
            this.ipAddressInput_GateWay.ButtonCustom.Text = resources.GetString("ipAddressInput_GateWay.ButtonCustom.Text");
            // 
            // 
            // 
            this.ipAddressInput_GateWay.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("ipAddressInput_GateWay.ButtonCustom2.DisplayPosition")));
            this.ipAddressInput_GateWay.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput_GateWay.ButtonCustom2.Image")));
            this.ipAddressInput_GateWay.ButtonCustom2.Text = resources.GetString("ipAddressInput_GateWay.ButtonCustom2.Text");
            // 
            // 
            // 
            this.ipAddressInput_GateWay.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("ipAddressInput_GateWay.ButtonDropDown.DisplayPosition")));
            this.ipAddressInput_GateWay.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput_GateWay.ButtonDropDown.Image")));
            this.ipAddressInput_GateWay.ButtonDropDown.Text = resources.GetString("ipAddressInput_GateWay.ButtonDropDown.Text");
            // 
            // 
            // 
            this.ipAddressInput_GateWay.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("ipAddressInput_GateWay.ButtonFreeText.DisplayPosition")));
            this.ipAddressInput_GateWay.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput_GateWay.ButtonFreeText.Image")));
            this.ipAddressInput_GateWay.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.CtrlI;
            this.ipAddressInput_GateWay.ButtonFreeText.Text = resources.GetString("ipAddressInput_GateWay.ButtonFreeText.Text");
            this.ipAddressInput_GateWay.ButtonFreeText.Visible = true;
            this.ipAddressInput_GateWay.Name = "ipAddressInput_GateWay";
            // 
            // 
            // 
            this.ipAddressInput_GateWay.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ipAddressInput_GateWay.Value = "172.18.34.1";
            // 
            // ipAddressInput_NetMask
            // 
            resources.ApplyResources(this.ipAddressInput_NetMask, "ipAddressInput_NetMask");
            // 
            // 
            // 
            this.ipAddressInput_NetMask.AutoOverwrite = true;
            this.ipAddressInput_NetMask.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ipAddressInput_NetMask.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ipAddressInput_NetMask.ButtonClear.DisplayPosition = ((int)(resources.GetObject("ipAddressInput_NetMask.ButtonClear.DisplayPosition")));
            this.ipAddressInput_NetMask.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput_NetMask.ButtonClear.Image")));
            this.ipAddressInput_NetMask.ButtonClear.Text = resources.GetString("ipAddressInput_NetMask.ButtonClear.Text");
            // 
            // 
            // 
            this.ipAddressInput_NetMask.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("ipAddressInput_NetMask.ButtonCustom.DisplayPosition")));
            this.ipAddressInput_NetMask.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput_NetMask.ButtonCustom.Image")));
            this.ipAddressInput_NetMask.ButtonCustom.Text = resources.GetString("ipAddressInput_NetMask.ButtonCustom.Text");
            // 
            // 
            // 
            this.ipAddressInput_NetMask.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("ipAddressInput_NetMask.ButtonCustom2.DisplayPosition")));
            this.ipAddressInput_NetMask.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput_NetMask.ButtonCustom2.Image")));
            this.ipAddressInput_NetMask.ButtonCustom2.Text = resources.GetString("ipAddressInput_NetMask.ButtonCustom2.Text");
            // 
            // 
            // 
            this.ipAddressInput_NetMask.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("ipAddressInput_NetMask.ButtonDropDown.DisplayPosition")));
            this.ipAddressInput_NetMask.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput_NetMask.ButtonDropDown.Image")));
            this.ipAddressInput_NetMask.ButtonDropDown.Text = resources.GetString("ipAddressInput_NetMask.ButtonDropDown.Text");
            // 
            // 
            // 
            this.ipAddressInput_NetMask.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("ipAddressInput_NetMask.ButtonFreeText.DisplayPosition")));
            this.ipAddressInput_NetMask.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput_NetMask.ButtonFreeText.Image")));
            this.ipAddressInput_NetMask.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.CtrlI;
            this.ipAddressInput_NetMask.ButtonFreeText.Text = resources.GetString("ipAddressInput_NetMask.ButtonFreeText.Text");
            this.ipAddressInput_NetMask.ButtonFreeText.Visible = true;
            this.ipAddressInput_NetMask.Name = "ipAddressInput_NetMask";
            // 
            // 
            // 
            this.ipAddressInput_NetMask.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ipAddressInput_NetMask.Value = "255.255.255.0";
            // 
            // ipAddressInput_IP
            // 
            resources.ApplyResources(this.ipAddressInput_IP, "ipAddressInput_IP");
            // 
            // 
            // 
            this.ipAddressInput_IP.AutoOverwrite = true;
            this.ipAddressInput_IP.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ipAddressInput_IP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ipAddressInput_IP.ButtonClear.DisplayPosition = ((int)(resources.GetObject("ipAddressInput_IP.ButtonClear.DisplayPosition")));
            this.ipAddressInput_IP.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput_IP.ButtonClear.Image")));
            this.ipAddressInput_IP.ButtonClear.Text = resources.GetString("ipAddressInput_IP.ButtonClear.Text");
            // 
            // 
            // 
            this.ipAddressInput_IP.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("ipAddressInput_IP.ButtonCustom.DisplayPosition")));
            this.ipAddressInput_IP.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput_IP.ButtonCustom.Image")));
            this.ipAddressInput_IP.ButtonCustom.Text = resources.GetString("ipAddressInput_IP.ButtonCustom.Text");
            // 
            // 
            // 
            this.ipAddressInput_IP.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("ipAddressInput_IP.ButtonCustom2.DisplayPosition")));
            this.ipAddressInput_IP.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput_IP.ButtonCustom2.Image")));
            this.ipAddressInput_IP.ButtonCustom2.Text = resources.GetString("ipAddressInput_IP.ButtonCustom2.Text");
            // 
            // 
            // 
            this.ipAddressInput_IP.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("ipAddressInput_IP.ButtonDropDown.DisplayPosition")));
            this.ipAddressInput_IP.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput_IP.ButtonDropDown.Image")));
            this.ipAddressInput_IP.ButtonDropDown.Text = resources.GetString("ipAddressInput_IP.ButtonDropDown.Text");
            // 
            // 
            // 
            this.ipAddressInput_IP.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("ipAddressInput_IP.ButtonFreeText.DisplayPosition")));
            this.ipAddressInput_IP.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput_IP.ButtonFreeText.Image")));
            this.ipAddressInput_IP.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.CtrlI;
            this.ipAddressInput_IP.ButtonFreeText.Text = resources.GetString("ipAddressInput_IP.ButtonFreeText.Text");
            this.ipAddressInput_IP.ButtonFreeText.Visible = true;
            this.ipAddressInput_IP.Name = "ipAddressInput_IP";
            // 
            // 
            // 
            this.ipAddressInput_IP.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ipAddressInput_IP.Value = "172.18.34.227";
            // 
            // groupPanel2
            // 
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            // 
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.textBoxX1);
            this.groupPanel2.Controls.Add(this.labelX4);
            this.groupPanel2.Controls.Add(this.labelX7);
            this.groupPanel2.Controls.Add(this.labelX5);
            this.groupPanel2.Controls.Add(this.labelX6);
            this.groupPanel2.Controls.Add(this.ipAddressInput4);
            this.groupPanel2.Controls.Add(this.ipAddressInput5);
            this.groupPanel2.Controls.Add(this.ipAddressInput6);
            this.groupPanel2.Name = "groupPanel2";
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
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // textBoxX1
            // 
            resources.ApplyResources(this.textBoxX1, "textBoxX1");
            // 
            // 
            // 
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.textBoxX1.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX1.ButtonCustom.DisplayPosition")));
            this.textBoxX1.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX1.ButtonCustom.Image")));
            this.textBoxX1.ButtonCustom.Text = resources.GetString("textBoxX1.ButtonCustom.Text");
            // 
            // 
            // 
            this.textBoxX1.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX1.ButtonCustom2.DisplayPosition")));
            this.textBoxX1.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX1.ButtonCustom2.Image")));
            this.textBoxX1.ButtonCustom2.Text = resources.GetString("textBoxX1.ButtonCustom2.Text");
            this.textBoxX1.Name = "textBoxX1";
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            // 
            // 
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Name = "labelX4";
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            // 
            // 
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Name = "labelX7";
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            // 
            // 
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Name = "labelX5";
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            // 
            // 
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Name = "labelX6";
            // 
            // ipAddressInput4
            // 
            resources.ApplyResources(this.ipAddressInput4, "ipAddressInput4");
            // 
            // 
            // 
            this.ipAddressInput4.AutoOverwrite = true;
            this.ipAddressInput4.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ipAddressInput4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ipAddressInput4.ButtonClear.DisplayPosition = ((int)(resources.GetObject("ipAddressInput4.ButtonClear.DisplayPosition")));
            this.ipAddressInput4.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput4.ButtonClear.Image")));
            this.ipAddressInput4.ButtonClear.Text = resources.GetString("ipAddressInput4.ButtonClear.Text");
            // 
            // 
            // 
            this.ipAddressInput4.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("ipAddressInput4.ButtonCustom.DisplayPosition")));
            this.ipAddressInput4.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput4.ButtonCustom.Image")));
            this.ipAddressInput4.ButtonCustom.Text = resources.GetString("ipAddressInput4.ButtonCustom.Text");
            // 
            // 
            // 
            this.ipAddressInput4.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("ipAddressInput4.ButtonCustom2.DisplayPosition")));
            this.ipAddressInput4.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput4.ButtonCustom2.Image")));
            this.ipAddressInput4.ButtonCustom2.Text = resources.GetString("ipAddressInput4.ButtonCustom2.Text");
            // 
            // 
            // 
            this.ipAddressInput4.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("ipAddressInput4.ButtonDropDown.DisplayPosition")));
            this.ipAddressInput4.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput4.ButtonDropDown.Image")));
            this.ipAddressInput4.ButtonDropDown.Text = resources.GetString("ipAddressInput4.ButtonDropDown.Text");
            // 
            // 
            // 
            this.ipAddressInput4.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("ipAddressInput4.ButtonFreeText.DisplayPosition")));
            this.ipAddressInput4.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput4.ButtonFreeText.Image")));
            this.ipAddressInput4.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.CtrlI;
            this.ipAddressInput4.ButtonFreeText.Text = resources.GetString("ipAddressInput4.ButtonFreeText.Text");
            this.ipAddressInput4.ButtonFreeText.Visible = true;
            this.ipAddressInput4.Name = "ipAddressInput4";
            // 
            // 
            // 
            this.ipAddressInput4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ipAddressInput4.Value = "255.255.255.255";
            // 
            // ipAddressInput5
            // 
            resources.ApplyResources(this.ipAddressInput5, "ipAddressInput5");
            // 
            // 
            // 
            this.ipAddressInput5.AutoOverwrite = true;
            this.ipAddressInput5.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ipAddressInput5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ipAddressInput5.ButtonClear.DisplayPosition = ((int)(resources.GetObject("ipAddressInput5.ButtonClear.DisplayPosition")));
            this.ipAddressInput5.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput5.ButtonClear.Image")));
            this.ipAddressInput5.ButtonClear.Text = resources.GetString("ipAddressInput5.ButtonClear.Text");
            // 
            // 
            // 
            this.ipAddressInput5.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("ipAddressInput5.ButtonCustom.DisplayPosition")));
            this.ipAddressInput5.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput5.ButtonCustom.Image")));
            this.ipAddressInput5.ButtonCustom.Text = resources.GetString("ipAddressInput5.ButtonCustom.Text");
            // 
            // 
            // 
            this.ipAddressInput5.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("ipAddressInput5.ButtonCustom2.DisplayPosition")));
            this.ipAddressInput5.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput5.ButtonCustom2.Image")));
            this.ipAddressInput5.ButtonCustom2.Text = resources.GetString("ipAddressInput5.ButtonCustom2.Text");
            // 
            // 
            // 
            this.ipAddressInput5.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("ipAddressInput5.ButtonDropDown.DisplayPosition")));
            this.ipAddressInput5.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput5.ButtonDropDown.Image")));
            this.ipAddressInput5.ButtonDropDown.Text = resources.GetString("ipAddressInput5.ButtonDropDown.Text");
            // 
            // 
            // 
            this.ipAddressInput5.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("ipAddressInput5.ButtonFreeText.DisplayPosition")));
            this.ipAddressInput5.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput5.ButtonFreeText.Image")));
            this.ipAddressInput5.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.CtrlI;
            this.ipAddressInput5.ButtonFreeText.Text = resources.GetString("ipAddressInput5.ButtonFreeText.Text");
            this.ipAddressInput5.ButtonFreeText.Visible = true;
            this.ipAddressInput5.Name = "ipAddressInput5";
            // 
            // 
            // 
            this.ipAddressInput5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ipAddressInput5.Value = "255.255.255.255";
            // 
            // ipAddressInput6
            // 
            resources.ApplyResources(this.ipAddressInput6, "ipAddressInput6");
            // 
            // 
            // 
            this.ipAddressInput6.AutoOverwrite = true;
            this.ipAddressInput6.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ipAddressInput6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ipAddressInput6.ButtonClear.DisplayPosition = ((int)(resources.GetObject("ipAddressInput6.ButtonClear.DisplayPosition")));
            this.ipAddressInput6.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput6.ButtonClear.Image")));
            this.ipAddressInput6.ButtonClear.Text = resources.GetString("ipAddressInput6.ButtonClear.Text");
            // 
            // 
            // 
            this.ipAddressInput6.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("ipAddressInput6.ButtonCustom.DisplayPosition")));
            this.ipAddressInput6.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput6.ButtonCustom.Image")));
            this.ipAddressInput6.ButtonCustom.Text = resources.GetString("ipAddressInput6.ButtonCustom.Text");
            // 
            // 
            // 
            this.ipAddressInput6.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("ipAddressInput6.ButtonCustom2.DisplayPosition")));
            this.ipAddressInput6.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput6.ButtonCustom2.Image")));
            this.ipAddressInput6.ButtonCustom2.Text = resources.GetString("ipAddressInput6.ButtonCustom2.Text");
            // 
            // 
            // 
            this.ipAddressInput6.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("ipAddressInput6.ButtonDropDown.DisplayPosition")));
            this.ipAddressInput6.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput6.ButtonDropDown.Image")));
            this.ipAddressInput6.ButtonDropDown.Text = resources.GetString("ipAddressInput6.ButtonDropDown.Text");
            // 
            // 
            // 
            this.ipAddressInput6.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("ipAddressInput6.ButtonFreeText.DisplayPosition")));
            this.ipAddressInput6.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("ipAddressInput6.ButtonFreeText.Image")));
            this.ipAddressInput6.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.CtrlI;
            this.ipAddressInput6.ButtonFreeText.Text = resources.GetString("ipAddressInput6.ButtonFreeText.Text");
            this.ipAddressInput6.ButtonFreeText.Visible = true;
            this.ipAddressInput6.Name = "ipAddressInput6";
            // 
            // 
            // 
            this.ipAddressInput6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ipAddressInput6.Value = "255.255.255.255";
            // 
            // buttonX_NetConfig_Write
            // 
            resources.ApplyResources(this.buttonX_NetConfig_Write, "buttonX_NetConfig_Write");
            this.buttonX_NetConfig_Write.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_NetConfig_Write.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX_NetConfig_Write.Name = "buttonX_NetConfig_Write";
            this.buttonX_NetConfig_Write.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_NetConfig_Write.Click += new System.EventHandler(this.buttonX_NetConfig_Write_Click);
            // 
            // buttonX_NetConfig_Cancel
            // 
            resources.ApplyResources(this.buttonX_NetConfig_Cancel, "buttonX_NetConfig_Cancel");
            this.buttonX_NetConfig_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_NetConfig_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX_NetConfig_Cancel.Name = "buttonX_NetConfig_Cancel";
            this.buttonX_NetConfig_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_NetConfig_Cancel.Click += new System.EventHandler(this.buttonX_NetConfig_Cancel_Click);
            // 
            // frmNetConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonX_NetConfig_Cancel);
            this.Controls.Add(this.buttonX_NetConfig_Write);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNetConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput_GateWay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput_NetMask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput_IP)).EndInit();
            this.groupPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipAddressInput6)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private HM_CSComm.clsDeviceManager m_clsDeviceManager = new HM_CSComm.clsDeviceManager();
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.Editors.IpAddressInput ipAddressInput_GateWay;
        private DevComponents.Editors.IpAddressInput ipAddressInput_NetMask;
        private DevComponents.Editors.IpAddressInput ipAddressInput_IP;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.Editors.IpAddressInput ipAddressInput5;
        private DevComponents.Editors.IpAddressInput ipAddressInput6;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.Editors.IpAddressInput ipAddressInput4;
        private DevComponents.DotNetBar.ButtonX buttonX_NetConfig_Write;
        private DevComponents.DotNetBar.ButtonX buttonX_NetConfig_Cancel;
        private DevComponents.DotNetBar.LabelX labelX3;
    }
}
