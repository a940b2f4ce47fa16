namespace EvdeVio.Object.Dialog
{
    partial class EditTextForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private OblaTia.Interface.TTF_Info ttfInfo = new OblaTia.Interface.TTF_Info();
        public System.Collections.Generic.List<Lorderia.Framework.Hatch.HatchPattern> PatternList = new System.Collections.Generic.List<Lorderia.Framework.Hatch.HatchPattern>();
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditTextForm));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panelEx1_TTF = new DevComponents.DotNetBar.PanelEx();
            this.label_font = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx1_TTFType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.checkBoxX_Bold = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_Italic = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label3_SHX_CHN = new DevComponents.DotNetBar.LabelX();
            this.label2_SHX_ENG = new DevComponents.DotNetBar.LabelX();
            this.comboBox_fontStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboBoxEx3_SHX_CHN = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX3_fontStyle = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx2_SHX_ENG = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.button_Arc = new DevComponents.DotNetBar.ButtonX();
            this.comboBox_Align = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem31 = new DevComponents.Editors.ComboItem();
            this.comboItem32 = new DevComponents.Editors.ComboItem();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.button_Hatch = new DevComponents.DotNetBar.ButtonX();
            this.checkBox_widthInvariant = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.textBox_LineSpace = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_CharGap = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx_FontSize = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem33 = new DevComponents.Editors.ComboItem();
            this.comboItem34 = new DevComponents.Editors.ComboItem();
            this.comboItem35 = new DevComponents.Editors.ComboItem();
            this.comboItem36 = new DevComponents.Editors.ComboItem();
            this.comboItem37 = new DevComponents.Editors.ComboItem();
            this.comboItem38 = new DevComponents.Editors.ComboItem();
            this.comboItem39 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.comboItem8 = new DevComponents.Editors.ComboItem();
            this.comboItem9 = new DevComponents.Editors.ComboItem();
            this.comboItem10 = new DevComponents.Editors.ComboItem();
            this.comboItem11 = new DevComponents.Editors.ComboItem();
            this.comboItem12 = new DevComponents.Editors.ComboItem();
            this.comboItem13 = new DevComponents.Editors.ComboItem();
            this.comboItem14 = new DevComponents.Editors.ComboItem();
            this.comboItem15 = new DevComponents.Editors.ComboItem();
            this.comboItem16 = new DevComponents.Editors.ComboItem();
            this.comboItem17 = new DevComponents.Editors.ComboItem();
            this.comboItem18 = new DevComponents.Editors.ComboItem();
            this.comboItem21 = new DevComponents.Editors.ComboItem();
            this.comboItem19 = new DevComponents.Editors.ComboItem();
            this.comboItem20 = new DevComponents.Editors.ComboItem();
            this.comboItem22 = new DevComponents.Editors.ComboItem();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Ok = new DevComponents.DotNetBar.ButtonX();
            this.textBoxX_Input = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.panelEx1.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.panelEx1_TTF.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.groupPanel1);
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Controls.Add(this.button_Arc);
            this.panelEx1.Controls.Add(this.comboBox_Align);
            this.panelEx1.Controls.Add(this.groupPanel3);
            this.panelEx1.Controls.Add(this.buttonX_Cancel);
            this.panelEx1.Controls.Add(this.buttonX_Ok);
            this.panelEx1.Controls.Add(this.textBoxX_Input);
            this.panelEx1.Location = new System.Drawing.Point(0, -1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(703, 252);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.panelEx1_TTF);
            this.groupPanel1.Controls.Add(this.label3_SHX_CHN);
            this.groupPanel1.Controls.Add(this.label2_SHX_ENG);
            this.groupPanel1.Controls.Add(this.comboBox_fontStyle);
            this.groupPanel1.Controls.Add(this.comboBoxEx3_SHX_CHN);
            this.groupPanel1.Controls.Add(this.labelX3_fontStyle);
            this.groupPanel1.Controls.Add(this.comboBoxEx2_SHX_ENG);
            this.groupPanel1.Location = new System.Drawing.Point(35, 82);
            this.groupPanel1.Size = new System.Drawing.Size(172, 162);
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
            this.groupPanel1.TabIndex = 1;
            this.groupPanel1.Text = "字体";
            // 
            // panelEx1_TTF
            // 
            this.panelEx1_TTF.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1_TTF.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1_TTF.Controls.Add(this.label_font);
            this.panelEx1_TTF.Controls.Add(this.comboBoxEx1_TTFType);
            this.panelEx1_TTF.Controls.Add(this.checkBoxX_Bold);
            this.panelEx1_TTF.Controls.Add(this.checkBox_Italic);
            this.panelEx1_TTF.Location = new System.Drawing.Point(5, 58);
            this.panelEx1_TTF.Name = "panelEx1_TTF";
            this.panelEx1_TTF.Size = new System.Drawing.Size(160, 100);
            this.panelEx1_TTF.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1_TTF.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1_TTF.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1_TTF.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1_TTF.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1_TTF.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1_TTF.Style.GradientAngle = 90;
            this.panelEx1_TTF.TabIndex = 54;
            // 
            // label_font
            // 
            // 
            // 
            // 
            this.label_font.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label_font.Location = new System.Drawing.Point(9, 9);
            this.label_font.Name = "label_font";
            this.label_font.Size = new System.Drawing.Size(42, 23);
            this.label_font.TabIndex = 51;
            this.label_font.Text = "字体：";
            // 
            // comboBoxEx1_TTFType
            // 
            this.comboBoxEx1_TTFType.DisplayMember = "Text";
            this.comboBoxEx1_TTFType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx1_TTFType.FocusCuesEnabled = false;
            this.comboBoxEx1_TTFType.FormattingEnabled = true;
            this.comboBoxEx1_TTFType.ItemHeight = 15;
            this.comboBoxEx1_TTFType.Location = new System.Drawing.Point(50, 8);
            this.comboBoxEx1_TTFType.Name = "comboBoxEx1_TTFType";
            this.comboBoxEx1_TTFType.Size = new System.Drawing.Size(100, 21);
            this.comboBoxEx1_TTFType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx1_TTFType.TabIndex = 50;
            this.comboBoxEx1_TTFType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_TTFType_SelectedIndexChanged);
            // 
            // checkBoxX_Bold
            // 
            // 
            // 
            // 
            this.checkBoxX_Bold.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Bold.Location = new System.Drawing.Point(15, 41);
            this.checkBoxX_Bold.Name = "checkBoxX_Bold";
            this.checkBoxX_Bold.Size = new System.Drawing.Size(45, 23);
            this.checkBoxX_Bold.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Bold.TabIndex = 48;
            this.checkBoxX_Bold.Text = "加粗";
            this.checkBoxX_Bold.CheckedChanged += new System.EventHandler(this.checkBoxX_Bold_CheckedChanged);
            // 
            // checkBox_Italic
            // 
            // 
            // 
            // 
            this.checkBox_Italic.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Italic.Location = new System.Drawing.Point(79, 42);
            this.checkBox_Italic.Name = "checkBox_Italic";
            this.checkBox_Italic.Size = new System.Drawing.Size(51, 23);
            this.checkBox_Italic.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Italic.TabIndex = 46;
            this.checkBox_Italic.Text = "倾斜";
            this.checkBox_Italic.CheckedChanged += new System.EventHandler(this.checkBox_Italic_CheckedChanged);
            // 
            // label3_SHX_CHN
            // 
            // 
            // 
            // 
            this.label3_SHX_CHN.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label3_SHX_CHN.Location = new System.Drawing.Point(8, 58);
            this.label3_SHX_CHN.Name = "label3_SHX_CHN";
            this.label3_SHX_CHN.Size = new System.Drawing.Size(78, 23);
            this.label3_SHX_CHN.TabIndex = 54;
            this.label3_SHX_CHN.Text = "CHN字体名称：";
            // 
            // label2_SHX_ENG
            // 
            // 
            // 
            // 
            this.label2_SHX_ENG.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label2_SHX_ENG.Location = new System.Drawing.Point(15, 31);
            this.label2_SHX_ENG.Name = "label2_SHX_ENG";
            this.label2_SHX_ENG.Size = new System.Drawing.Size(78, 23);
            this.label2_SHX_ENG.TabIndex = 53;
            this.label2_SHX_ENG.Text = "ENG字体名称：";
            // 
            // comboBox_fontStyle
            // 
            this.comboBox_fontStyle.DisplayMember = "Text";
            this.comboBox_fontStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_fontStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_fontStyle.FormattingEnabled = true;
            this.comboBox_fontStyle.ItemHeight = 15;
            this.comboBox_fontStyle.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3});
            this.comboBox_fontStyle.Location = new System.Drawing.Point(72, 6);
            this.comboBox_fontStyle.Name = "comboBox_fontStyle";
            this.comboBox_fontStyle.Size = new System.Drawing.Size(75, 21);
            this.comboBox_fontStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBox_fontStyle.TabIndex = 52;
            this.comboBox_fontStyle.SelectedIndexChanged += new System.EventHandler(this.comboBox_fontStyle_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "TTF";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "SHX";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "点阵字";
            // 
            // comboBoxEx3_SHX_CHN
            // 
            this.comboBoxEx3_SHX_CHN.DisplayMember = "Text";
            this.comboBoxEx3_SHX_CHN.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx3_SHX_CHN.FocusCuesEnabled = false;
            this.comboBoxEx3_SHX_CHN.FormattingEnabled = true;
            this.comboBoxEx3_SHX_CHN.ItemHeight = 15;
            this.comboBoxEx3_SHX_CHN.Location = new System.Drawing.Point(85, 60);
            this.comboBoxEx3_SHX_CHN.Name = "comboBoxEx3_SHX_CHN";
            this.comboBoxEx3_SHX_CHN.Size = new System.Drawing.Size(76, 21);
            this.comboBoxEx3_SHX_CHN.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx3_SHX_CHN.TabIndex = 58;
            this.comboBoxEx3_SHX_CHN.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx3_SHX_CHN_SelectedIndexChanged);
            // 
            // labelX3_fontStyle
            // 
            // 
            // 
            // 
            this.labelX3_fontStyle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3_fontStyle.Location = new System.Drawing.Point(9, 6);
            this.labelX3_fontStyle.Name = "labelX3_fontStyle";
            this.labelX3_fontStyle.Size = new System.Drawing.Size(65, 23);
            this.labelX3_fontStyle.TabIndex = 57;
            this.labelX3_fontStyle.Text = "字体类型：";
            // 
            // comboBoxEx2_SHX_ENG
            // 
            this.comboBoxEx2_SHX_ENG.DisplayMember = "Text";
            this.comboBoxEx2_SHX_ENG.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx2_SHX_ENG.FocusCuesEnabled = false;
            this.comboBoxEx2_SHX_ENG.FormattingEnabled = true;
            this.comboBoxEx2_SHX_ENG.ItemHeight = 15;
            this.comboBoxEx2_SHX_ENG.Location = new System.Drawing.Point(84, 33);
            this.comboBoxEx2_SHX_ENG.Name = "comboBoxEx2_SHX_ENG";
            this.comboBoxEx2_SHX_ENG.Size = new System.Drawing.Size(77, 21);
            this.comboBoxEx2_SHX_ENG.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx2_SHX_ENG.TabIndex = 55;
            this.comboBoxEx2_SHX_ENG.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx2_SHX_ENG_SelectedIndexChanged);
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(358, 41);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(39, 23);
            this.labelX2.TabIndex = 72;
            this.labelX2.Text = "排列：";
            // 
            // button_Arc
            // 
            this.button_Arc.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Arc.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.button_Arc.Location = new System.Drawing.Point(486, 40);
            this.button_Arc.Name = "button_Arc";
            this.button_Arc.Size = new System.Drawing.Size(65, 23);
            this.button_Arc.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Arc.TabIndex = 70;
            this.button_Arc.Text = "文字属性";
            this.button_Arc.Click += new System.EventHandler(this.button_Arc_Click);
            // 
            // comboBox_Align
            // 
            this.comboBox_Align.DisplayMember = "Text";
            this.comboBox_Align.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_Align.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Align.FormattingEnabled = true;
            this.comboBox_Align.ItemHeight = 15;
            this.comboBox_Align.Items.AddRange(new object[] {
            this.comboItem31,
            this.comboItem32});
            this.comboBox_Align.Location = new System.Drawing.Point(403, 42);
            this.comboBox_Align.Name = "comboBox_Align";
            this.comboBox_Align.Size = new System.Drawing.Size(75, 21);
            this.comboBox_Align.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBox_Align.TabIndex = 71;
            this.comboBox_Align.SelectedIndexChanged += new System.EventHandler(this.comboBox_Align_SelectedIndexChanged);
            // 
            // comboItem31
            // 
            this.comboItem31.Text = "横向";
            // 
            // comboItem32
            // 
            this.comboItem32.Text = "弧形";
            // 
            // groupPanel3
            // 
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.button_Hatch);
            this.groupPanel3.Controls.Add(this.checkBox_widthInvariant);
            this.groupPanel3.Controls.Add(this.textBox_LineSpace);
            this.groupPanel3.Controls.Add(this.labelX3);
            this.groupPanel3.Controls.Add(this.textBoxX_CharGap);
            this.groupPanel3.Controls.Add(this.labelX1);
            this.groupPanel3.Controls.Add(this.labelX6);
            this.groupPanel3.Controls.Add(this.comboBoxEx_FontSize);
            this.groupPanel3.Location = new System.Drawing.Point(214, 101);
            this.groupPanel3.Size = new System.Drawing.Size(480, 60);
            this.groupPanel3.Name = "groupPanel3";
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
            this.groupPanel3.TabIndex = 69;
            this.groupPanel3.Text = "文字属性";
            // 
            // button_Hatch
            // 
            this.button_Hatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Hatch.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.button_Hatch.Location = new System.Drawing.Point(198, 4);
            this.button_Hatch.Name = "button_Hatch";
            this.button_Hatch.Size = new System.Drawing.Size(65, 23);
            this.button_Hatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Hatch.TabIndex = 76;
            this.button_Hatch.Text = "图案填充";
            this.button_Hatch.Click += new System.EventHandler(this.button_Hatch_Click);
            // 
            // checkBox_widthInvariant
            // 
            // 
            // 
            // 
            this.checkBox_widthInvariant.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_widthInvariant.Location = new System.Drawing.Point(199, 29);
            this.checkBox_widthInvariant.Name = "checkBox_widthInvariant";
            this.checkBox_widthInvariant.Size = new System.Drawing.Size(66, 23);
            this.checkBox_widthInvariant.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_widthInvariant.TabIndex = 74;
            this.checkBox_widthInvariant.Text = "保持字宽";
            this.checkBox_widthInvariant.CheckedChanged += new System.EventHandler(this.checkBox_widthInvariant_CheckedChanged);
            // 
            // textBox_LineSpace
            // 
            // 
            // 
            // 
            this.textBox_LineSpace.Border.Class = "TextBoxBorder";
            this.textBox_LineSpace.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBox_LineSpace.ButtonCustom.DisplayPosition = 0;
            this.textBox_LineSpace.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBox_LineSpace.ButtonCustom.Image")));
            this.textBox_LineSpace.ButtonCustom.Text = resources.GetString("textBox_LineSpace.ButtonCustom.Text");
            this.textBox_LineSpace.ButtonCustom2.DisplayPosition = 0;
            this.textBox_LineSpace.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBox_LineSpace.ButtonCustom2.Image")));
            this.textBox_LineSpace.ButtonCustom2.Text = resources.GetString("textBox_LineSpace.ButtonCustom2.Text");
            this.textBox_LineSpace.Location = new System.Drawing.Point(98, 33);
            this.textBox_LineSpace.Name = "textBox_LineSpace";
            this.textBox_LineSpace.Size = new System.Drawing.Size(83, 21);
            this.textBox_LineSpace.TabIndex = 75;
            this.textBox_LineSpace.Text = "0.20";
            this.textBox_LineSpace.TextChanged += new System.EventHandler(this.textBox_LineSpace_TextChanged);
            this.textBox_LineSpace.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_LineSpace_KeyPress);
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(6, 32);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(89, 23);
            this.labelX3.TabIndex = 74;
            this.labelX3.Text = "文字行间距：";
            // 
            // textBoxX_CharGap
            // 
            // 
            // 
            // 
            this.textBoxX_CharGap.Border.Class = "TextBoxBorder";
            this.textBoxX_CharGap.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_CharGap.ButtonCustom.DisplayPosition = 0;
            this.textBoxX_CharGap.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_CharGap.ButtonCustom.Image")));
            this.textBoxX_CharGap.ButtonCustom.Text = resources.GetString("textBoxX_CharGap.ButtonCustom.Text");
            this.textBoxX_CharGap.ButtonCustom2.DisplayPosition = 0;
            this.textBoxX_CharGap.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_CharGap.ButtonCustom2.Image")));
            this.textBoxX_CharGap.ButtonCustom2.Text = resources.GetString("textBoxX_CharGap.ButtonCustom2.Text");
            this.textBoxX_CharGap.Location = new System.Drawing.Point(101, 3);
            this.textBoxX_CharGap.Name = "textBoxX_CharGap";
            this.textBoxX_CharGap.Size = new System.Drawing.Size(82, 21);
            this.textBoxX_CharGap.TabIndex = 60;
            this.textBoxX_CharGap.Text = "0";
            this.textBoxX_CharGap.TextChanged += new System.EventHandler(this.textBoxX_CharGap_TextChanged);
            this.textBoxX_CharGap.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_CharGap_KeyPress);
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(6, 4);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(89, 23);
            this.labelX1.TabIndex = 59;
            this.labelX1.Text = "文字间距因子：";
            // 
            // labelX6
            // 
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(319, 2);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(78, 23);
            this.labelX6.TabIndex = 55;
            this.labelX6.Text = "文字高度：";
            // 
            // comboBoxEx_FontSize
            // 
            this.comboBoxEx_FontSize.DisplayMember = "Text";
            this.comboBoxEx_FontSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_FontSize.FocusCuesEnabled = false;
            this.comboBoxEx_FontSize.FormattingEnabled = true;
            this.comboBoxEx_FontSize.ItemHeight = 15;
            this.comboBoxEx_FontSize.Items.AddRange(new object[] {
            this.comboItem33,
            this.comboItem34,
            this.comboItem35,
            this.comboItem36,
            this.comboItem37,
            this.comboItem38,
            this.comboItem39,
            this.comboItem4,
            this.comboItem5,
            this.comboItem6,
            this.comboItem7,
            this.comboItem8,
            this.comboItem9,
            this.comboItem10,
            this.comboItem11,
            this.comboItem12,
            this.comboItem13,
            this.comboItem14,
            this.comboItem15,
            this.comboItem16,
            this.comboItem17,
            this.comboItem18,
            this.comboItem21,
            this.comboItem19,
            this.comboItem20,
            this.comboItem22});
            this.comboBoxEx_FontSize.Location = new System.Drawing.Point(399, 4);
            this.comboBoxEx_FontSize.Name = "comboBoxEx_FontSize";
            this.comboBoxEx_FontSize.Size = new System.Drawing.Size(75, 21);
            this.comboBoxEx_FontSize.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_FontSize.TabIndex = 51;
            this.comboBoxEx_FontSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_FontSize_SelectedIndexChanged);
            this.comboBoxEx_FontSize.TextChanged += new System.EventHandler(this.comboBoxEx_FontSize_TextChanged);
            this.comboBoxEx_FontSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxEx_FontSize_KeyPress);
            // 
            // comboItem33
            // 
            this.comboItem33.Text = "0.1";
            // 
            // comboItem34
            // 
            this.comboItem34.Text = "0.2";
            // 
            // comboItem35
            // 
            this.comboItem35.Text = "0.25";
            // 
            // comboItem36
            // 
            this.comboItem36.Text = "0.3";
            // 
            // comboItem37
            // 
            this.comboItem37.Text = "0.4";
            // 
            // comboItem38
            // 
            this.comboItem38.Text = "0.5";
            // 
            // comboItem39
            // 
            this.comboItem39.Text = "0.6";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "0.7";
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "0.8";
            // 
            // comboItem6
            // 
            this.comboItem6.Text = "0.9";
            // 
            // comboItem7
            // 
            this.comboItem7.Text = "1";
            // 
            // comboItem8
            // 
            this.comboItem8.Text = "2";
            // 
            // comboItem9
            // 
            this.comboItem9.Text = "3";
            // 
            // comboItem10
            // 
            this.comboItem10.Text = "4";
            // 
            // comboItem11
            // 
            this.comboItem11.Text = "5";
            // 
            // comboItem12
            // 
            this.comboItem12.Text = "6";
            // 
            // comboItem13
            // 
            this.comboItem13.Text = "7";
            // 
            // comboItem14
            // 
            this.comboItem14.Text = "8";
            // 
            // comboItem15
            // 
            this.comboItem15.Text = "9";
            // 
            // comboItem16
            // 
            this.comboItem16.Text = "10";
            // 
            // comboItem17
            // 
            this.comboItem17.Text = "12";
            // 
            // comboItem18
            // 
            this.comboItem18.Text = "18";
            // 
            // comboItem21
            // 
            this.comboItem21.Text = "24";
            // 
            // comboItem19
            // 
            this.comboItem19.Text = "36";
            // 
            // comboItem20
            // 
            this.comboItem20.Text = "48";
            // 
            // comboItem22
            // 
            this.comboItem22.Text = "72";
            // 
            // buttonX_Cancel
            // 
            this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX_Cancel.Location = new System.Drawing.Point(403, 6);
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.buttonX_Cancel.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Cancel.TabIndex = 20;
            this.buttonX_Cancel.Text = "取消";
            this.buttonX_Cancel.Click += new System.EventHandler(this.buttonX_Cancel_Click);
            // 
            // buttonX_Ok
            // 
            this.buttonX_Ok.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Ok.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX_Ok.Location = new System.Drawing.Point(291, 6);
            this.buttonX_Ok.Name = "buttonX_Ok";
            this.buttonX_Ok.Size = new System.Drawing.Size(75, 23);
            this.buttonX_Ok.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Ok.TabIndex = 19;
            this.buttonX_Ok.Text = "确定";
            this.buttonX_Ok.Click += new System.EventHandler(this.buttonX_Ok_Click);
            // 
            // textBoxX_Input
            // 
            this.textBoxX_Input.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textBoxX_Input.Border.Class = "TextBoxBorder";
            this.textBoxX_Input.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_Input.ButtonCustom.DisplayPosition = 0;
            this.textBoxX_Input.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Input.ButtonCustom.Image")));
            this.textBoxX_Input.ButtonCustom.Text = resources.GetString("textBoxX_Input.ButtonCustom.Text");
            this.textBoxX_Input.ButtonCustom2.DisplayPosition = 0;
            this.textBoxX_Input.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_Input.ButtonCustom2.Image")));
            this.textBoxX_Input.ButtonCustom2.Text = resources.GetString("textBoxX_Input.ButtonCustom2.Text");
            this.textBoxX_Input.ForeColor = System.Drawing.Color.Black;
            this.textBoxX_Input.Location = new System.Drawing.Point(13, 7);
            this.textBoxX_Input.Name = "textBoxX_Input";
            this.textBoxX_Input.Size = new System.Drawing.Size(264, 21);
            this.textBoxX_Input.TabIndex = 17;
            this.textBoxX_Input.TextChanged += new System.EventHandler(this.textBoxX_Input_TextChanged);
            // 
            // EditTextForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 250);
            this.Controls.Add(this.panelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditTextForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编辑文字";
            this.Load += new System.EventHandler(this.EditTextForm_Load);
            this.panelEx1.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.panelEx1_TTF.ResumeLayout(false);
            this.groupPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
        private DevComponents.DotNetBar.ButtonX buttonX_Ok;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Italic;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Bold;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_FontSize;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx3_SHX_CHN;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx2_SHX_ENG;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1_TTFType;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Input;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.Editors.ComboItem comboItem7;
        private DevComponents.Editors.ComboItem comboItem8;
        private DevComponents.Editors.ComboItem comboItem9;
        private DevComponents.Editors.ComboItem comboItem10;
        private DevComponents.Editors.ComboItem comboItem11;
        private DevComponents.Editors.ComboItem comboItem12;
        private DevComponents.Editors.ComboItem comboItem13;
        private DevComponents.Editors.ComboItem comboItem14;
        private DevComponents.Editors.ComboItem comboItem15;
        private DevComponents.Editors.ComboItem comboItem16;
        private DevComponents.Editors.ComboItem comboItem17;
        private DevComponents.Editors.ComboItem comboItem18;
        private DevComponents.Editors.ComboItem comboItem19;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_CharGap;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.Editors.ComboItem comboItem21;
        private DevComponents.Editors.ComboItem comboItem20;
        private DevComponents.Editors.ComboItem comboItem22;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_Align;
        private DevComponents.Editors.ComboItem comboItem31;
        private DevComponents.Editors.ComboItem comboItem32;
        private DevComponents.DotNetBar.ButtonX button_Arc;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.Editors.ComboItem comboItem33;
        private DevComponents.Editors.ComboItem comboItem34;
        private DevComponents.Editors.ComboItem comboItem35;
        private DevComponents.Editors.ComboItem comboItem36;
        private DevComponents.Editors.ComboItem comboItem37;
        private DevComponents.Editors.ComboItem comboItem38;
        private DevComponents.Editors.ComboItem comboItem39;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_LineSpace;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.PanelEx panelEx1_TTF;
        private DevComponents.DotNetBar.LabelX label_font;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_fontStyle;
        private DevComponents.DotNetBar.LabelX labelX3_fontStyle;
        private DevComponents.DotNetBar.LabelX label3_SHX_CHN;
        private DevComponents.DotNetBar.LabelX label2_SHX_ENG;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_widthInvariant;
        private DevComponents.DotNetBar.ButtonX button_Hatch;
    }
}
