namespace DrataTix
{
    partial class ShapeArrayForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShapeArrayForm));
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.checkBox_Circle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_Combina = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.comboBox_Direc = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItemDefault = new DevComponents.Editors.ComboItem();
            this.comboItem_S = new DevComponents.Editors.ComboItem();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.comboBox_Sort = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem_hor = new DevComponents.Editors.ComboItem();
            this.comboItem_Ver = new DevComponents.Editors.ComboItem();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.button_RectCancel = new DevComponents.DotNetBar.ButtonX();
            this.numeric_columnGap = new NumericTextBox.NumericTextBox();
            this.numeric_rowGap = new NumericTextBox.NumericTextBox();
            this.button_RectOK = new DevComponents.DotNetBar.ButtonX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.numeric_column = new NumericTextBox.NumericTextBox();
            this.numeric_row = new NumericTextBox.NumericTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tabItem_Rectangle = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.checkBoxX_CircleCombine2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_S = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_OutToIn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_BoundaryGap = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_CentryGap = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.numeric_RingGap = new NumericTextBox.NumericTextBox();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.numeric_RingRadius = new NumericTextBox.NumericTextBox();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.button_RingCancel = new DevComponents.DotNetBar.ButtonX();
            this.button_RingOk = new DevComponents.DotNetBar.ButtonX();
            this.tabItem_Ring = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.checkBoxX_CirleCombine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_CircleCancel = new DevComponents.DotNetBar.ButtonX();
            this.button_CircleOk = new DevComponents.DotNetBar.ButtonX();
            this.checkBox_CCW = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_ShapeRotate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_Uniform = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.numeric_OffsetAngle = new NumericTextBox.NumericTextBox();
            this.numeric_StartAngle = new NumericTextBox.NumericTextBox();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.numeric_Count = new NumericTextBox.NumericTextBox();
            this.numeric_Radius = new NumericTextBox.NumericTextBox();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.tabItem_Circle = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(233)))), ((int)(((byte)(254)))));
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel3);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItem_Rectangle);
            this.tabControl1.Tabs.Add(this.tabItem_Circle);
            this.tabControl1.Tabs.Add(this.tabItem_Ring);
            this.tabControl1.TabsVisible = false;
            // 
            // tabControlPanel1
            // 
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Controls.Add(this.panelEx2);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(213)))), ((int)(((byte)(251)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(194)))), ((int)(((byte)(242)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabItem_Rectangle;
            // 
            // panelEx2
            // 
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.checkBox_Circle);
            this.panelEx2.Controls.Add(this.checkBox_Combina);
            this.panelEx2.Controls.Add(this.checkBoxX2);
            this.panelEx2.Controls.Add(this.checkBoxX1);
            this.panelEx2.Controls.Add(this.comboBox_Direc);
            this.panelEx2.Controls.Add(this.labelX6);
            this.panelEx2.Controls.Add(this.comboBox_Sort);
            this.panelEx2.Controls.Add(this.labelX5);
            this.panelEx2.Controls.Add(this.button_RectCancel);
            this.panelEx2.Controls.Add(this.numeric_columnGap);
            this.panelEx2.Controls.Add(this.numeric_rowGap);
            this.panelEx2.Controls.Add(this.button_RectOK);
            this.panelEx2.Controls.Add(this.labelX4);
            this.panelEx2.Controls.Add(this.labelX3);
            this.panelEx2.Controls.Add(this.numeric_column);
            this.panelEx2.Controls.Add(this.numeric_row);
            this.panelEx2.Controls.Add(this.labelX2);
            this.panelEx2.Controls.Add(this.labelX1);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            // 
            // checkBox_Circle
            // 
            resources.ApplyResources(this.checkBox_Circle, "checkBox_Circle");
            this.checkBox_Circle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Circle.Name = "checkBox_Circle";
            this.checkBox_Circle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBox_Combina
            // 
            resources.ApplyResources(this.checkBox_Combina, "checkBox_Combina");
            this.checkBox_Combina.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Combina.Checked = true;
            this.checkBox_Combina.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Combina.CheckValue = "Y";
            this.checkBox_Combina.Name = "checkBox_Combina";
            this.checkBox_Combina.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxX2
            // 
            resources.ApplyResources(this.checkBoxX2, "checkBoxX2");
            this.checkBoxX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX2.Name = "checkBoxX2";
            this.checkBoxX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxX1
            // 
            resources.ApplyResources(this.checkBoxX1, "checkBoxX1");
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX1.Checked = true;
            this.checkBoxX1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX1.CheckValue = "Y";
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // comboBox_Direc
            // 
            resources.ApplyResources(this.comboBox_Direc, "comboBox_Direc");
            this.comboBox_Direc.DisplayMember = "Text";
            this.comboBox_Direc.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_Direc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Direc.FormattingEnabled = true;
            this.comboBox_Direc.Items.AddRange(new object[] {
            this.comboItemDefault,
            this.comboItem_S});
            this.comboBox_Direc.Name = "comboBox_Direc";
            this.comboBox_Direc.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // comboItemDefault
            // 
            this.comboItemDefault.Image = global::DrataTix.Properties.Resources.ArrayDefault;
            resources.ApplyResources(this.comboItemDefault, "comboItemDefault");
            this.comboItemDefault.TextAlignment = System.Drawing.StringAlignment.Center;
            this.comboItemDefault.TextLineAlignment = System.Drawing.StringAlignment.Center;
            // 
            // comboItem_S
            // 
            this.comboItem_S.Image = global::DrataTix.Properties.Resources.ArrayS;
            resources.ApplyResources(this.comboItem_S, "comboItem_S");
            this.comboItem_S.TextAlignment = System.Drawing.StringAlignment.Center;
            this.comboItem_S.TextLineAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Name = "labelX6";
            // 
            // comboBox_Sort
            // 
            resources.ApplyResources(this.comboBox_Sort, "comboBox_Sort");
            this.comboBox_Sort.DisplayMember = "Text";
            this.comboBox_Sort.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_Sort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Sort.FormattingEnabled = true;
            this.comboBox_Sort.Items.AddRange(new object[] {
            this.comboItem_hor,
            this.comboItem_Ver});
            this.comboBox_Sort.Name = "comboBox_Sort";
            this.comboBox_Sort.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // comboItem_hor
            // 
            this.comboItem_hor.Image = global::DrataTix.Properties.Resources.horArray;
            resources.ApplyResources(this.comboItem_hor, "comboItem_hor");
            this.comboItem_hor.TextAlignment = System.Drawing.StringAlignment.Center;
            this.comboItem_hor.TextLineAlignment = System.Drawing.StringAlignment.Center;
            // 
            // comboItem_Ver
            // 
            this.comboItem_Ver.Image = global::DrataTix.Properties.Resources.VerArray;
            resources.ApplyResources(this.comboItem_Ver, "comboItem_Ver");
            this.comboItem_Ver.TextAlignment = System.Drawing.StringAlignment.Center;
            this.comboItem_Ver.TextLineAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Name = "labelX5";
            // 
            // button_RectCancel
            // 
            resources.ApplyResources(this.button_RectCancel, "button_RectCancel");
            this.button_RectCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_RectCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_RectCancel.Name = "button_RectCancel";
            this.button_RectCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_RectCancel.Click += new System.EventHandler(this.button_RectCancel_Click);
            // 
            // numeric_columnGap
            // 
            resources.ApplyResources(this.numeric_columnGap, "numeric_columnGap");
            this.numeric_columnGap.AllowEmptyText = false;
            this.numeric_columnGap.AllowEqualToMaximumLimit = true;
            this.numeric_columnGap.AllowEqualToMinimumLimit = true;
            this.numeric_columnGap.AllowIntegersOnly = false;
            this.numeric_columnGap.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_columnGap.ErrorMessageShowingDelay = 500;
            this.numeric_columnGap.MaximumAllowed = 3.4028E+38F;
            this.numeric_columnGap.MinimumAllowed = 0F;
            this.numeric_columnGap.Name = "numeric_columnGap";
            this.numeric_columnGap.NegativeNotAllowed = true;
            this.numeric_columnGap.ShowErrorMessageAtTextChange = true;
            this.numeric_columnGap.ShowScientificNotations = false;
            this.numeric_columnGap.ShowWatermarkText = true;
            this.numeric_columnGap.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_columnGap.TextBoxValue = 1F;
            this.numeric_columnGap.TextFormat = "g6";
            this.numeric_columnGap.Tooltip = "";
            this.numeric_columnGap.WatermarkText = "";
            this.numeric_columnGap.ZeroNotAllowed = false;
            // 
            // numeric_rowGap
            // 
            resources.ApplyResources(this.numeric_rowGap, "numeric_rowGap");
            this.numeric_rowGap.AllowEmptyText = false;
            this.numeric_rowGap.AllowEqualToMaximumLimit = true;
            this.numeric_rowGap.AllowEqualToMinimumLimit = true;
            this.numeric_rowGap.AllowIntegersOnly = false;
            this.numeric_rowGap.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_rowGap.ErrorMessageShowingDelay = 500;
            this.numeric_rowGap.MaximumAllowed = 3.4028E+38F;
            this.numeric_rowGap.MinimumAllowed = 0F;
            this.numeric_rowGap.Name = "numeric_rowGap";
            this.numeric_rowGap.NegativeNotAllowed = true;
            this.numeric_rowGap.ShowErrorMessageAtTextChange = true;
            this.numeric_rowGap.ShowScientificNotations = false;
            this.numeric_rowGap.ShowWatermarkText = true;
            this.numeric_rowGap.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_rowGap.TextBoxValue = 1F;
            this.numeric_rowGap.TextFormat = "g6";
            this.numeric_rowGap.Tooltip = "";
            this.numeric_rowGap.WatermarkText = "";
            this.numeric_rowGap.ZeroNotAllowed = false;
            // 
            // button_RectOK
            // 
            resources.ApplyResources(this.button_RectOK, "button_RectOK");
            this.button_RectOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_RectOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_RectOK.Name = "button_RectOK";
            this.button_RectOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_RectOK.Click += new System.EventHandler(this.button_RectOK_Click);
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Name = "labelX4";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Name = "labelX3";
            // 
            // numeric_column
            // 
            resources.ApplyResources(this.numeric_column, "numeric_column");
            this.numeric_column.AllowEmptyText = false;
            this.numeric_column.AllowEqualToMaximumLimit = true;
            this.numeric_column.AllowEqualToMinimumLimit = true;
            this.numeric_column.AllowIntegersOnly = true;
            this.numeric_column.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_column.ErrorMessageShowingDelay = 500;
            this.numeric_column.MaximumAllowed = 3.4028E+38F;
            this.numeric_column.MinimumAllowed = 1F;
            this.numeric_column.Name = "numeric_column";
            this.numeric_column.NegativeNotAllowed = true;
            this.numeric_column.ShowErrorMessageAtTextChange = true;
            this.numeric_column.ShowScientificNotations = false;
            this.numeric_column.ShowWatermarkText = true;
            this.numeric_column.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_column.TextBoxValue = 3F;
            this.numeric_column.TextFormat = "g6";
            this.numeric_column.Tooltip = "";
            this.numeric_column.WatermarkText = "";
            this.numeric_column.ZeroNotAllowed = true;
            // 
            // numeric_row
            // 
            resources.ApplyResources(this.numeric_row, "numeric_row");
            this.numeric_row.AllowEmptyText = false;
            this.numeric_row.AllowEqualToMaximumLimit = true;
            this.numeric_row.AllowEqualToMinimumLimit = true;
            this.numeric_row.AllowIntegersOnly = true;
            this.numeric_row.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_row.ErrorMessageShowingDelay = 500;
            this.numeric_row.MaximumAllowed = 3.4028E+38F;
            this.numeric_row.MinimumAllowed = 1F;
            this.numeric_row.Name = "numeric_row";
            this.numeric_row.NegativeNotAllowed = true;
            this.numeric_row.ShowErrorMessageAtTextChange = true;
            this.numeric_row.ShowScientificNotations = false;
            this.numeric_row.ShowWatermarkText = true;
            this.numeric_row.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_row.TextBoxValue = 3F;
            this.numeric_row.TextFormat = "g6";
            this.numeric_row.Tooltip = "";
            this.numeric_row.WatermarkText = "";
            this.numeric_row.ZeroNotAllowed = true;
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // tabItem_Rectangle
            // 
            this.tabItem_Rectangle.AttachedControl = this.tabControlPanel1;
            this.tabItem_Rectangle.Name = "tabItem_Rectangle";
            resources.ApplyResources(this.tabItem_Rectangle, "tabItem_Rectangle");
            // 
            // tabControlPanel3
            // 
            resources.ApplyResources(this.tabControlPanel3, "tabControlPanel3");
            this.tabControlPanel3.Controls.Add(this.panelEx1);
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(213)))), ((int)(((byte)(251)))));
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(194)))), ((int)(((byte)(242)))));
            this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel3.Style.GradientAngle = 90;
            this.tabControlPanel3.TabItem = this.tabItem_Ring;
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.checkBoxX_CircleCombine2);
            this.panelEx1.Controls.Add(this.checkBox_S);
            this.panelEx1.Controls.Add(this.checkBox_OutToIn);
            this.panelEx1.Controls.Add(this.checkBox_BoundaryGap);
            this.panelEx1.Controls.Add(this.checkBox_CentryGap);
            this.panelEx1.Controls.Add(this.numeric_RingGap);
            this.panelEx1.Controls.Add(this.labelX12);
            this.panelEx1.Controls.Add(this.numeric_RingRadius);
            this.panelEx1.Controls.Add(this.labelX11);
            this.panelEx1.Controls.Add(this.button_RingCancel);
            this.panelEx1.Controls.Add(this.button_RingOk);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // checkBoxX_CircleCombine2
            // 
            resources.ApplyResources(this.checkBoxX_CircleCombine2, "checkBoxX_CircleCombine2");
            this.checkBoxX_CircleCombine2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_CircleCombine2.Checked = true;
            this.checkBoxX_CircleCombine2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX_CircleCombine2.CheckValue = "Y";
            this.checkBoxX_CircleCombine2.Name = "checkBoxX_CircleCombine2";
            this.checkBoxX_CircleCombine2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBox_S
            // 
            resources.ApplyResources(this.checkBox_S, "checkBox_S");
            this.checkBox_S.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_S.Name = "checkBox_S";
            this.checkBox_S.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBox_OutToIn
            // 
            resources.ApplyResources(this.checkBox_OutToIn, "checkBox_OutToIn");
            this.checkBox_OutToIn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_OutToIn.Name = "checkBox_OutToIn";
            this.checkBox_OutToIn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBox_BoundaryGap
            // 
            resources.ApplyResources(this.checkBox_BoundaryGap, "checkBox_BoundaryGap");
            this.checkBox_BoundaryGap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_BoundaryGap.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBox_BoundaryGap.Checked = true;
            this.checkBox_BoundaryGap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_BoundaryGap.CheckValue = "Y";
            this.checkBox_BoundaryGap.Name = "checkBox_BoundaryGap";
            this.checkBox_BoundaryGap.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBox_CentryGap
            // 
            resources.ApplyResources(this.checkBox_CentryGap, "checkBox_CentryGap");
            this.checkBox_CentryGap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_CentryGap.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBox_CentryGap.Name = "checkBox_CentryGap";
            this.checkBox_CentryGap.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_CentryGap.TabStop = false;
            // 
            // numeric_RingGap
            // 
            resources.ApplyResources(this.numeric_RingGap, "numeric_RingGap");
            this.numeric_RingGap.AllowEmptyText = false;
            this.numeric_RingGap.AllowEqualToMaximumLimit = true;
            this.numeric_RingGap.AllowEqualToMinimumLimit = true;
            this.numeric_RingGap.AllowIntegersOnly = false;
            this.numeric_RingGap.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_RingGap.ErrorMessageShowingDelay = 500;
            this.numeric_RingGap.MaximumAllowed = 3.4028E+38F;
            this.numeric_RingGap.MinimumAllowed = 0F;
            this.numeric_RingGap.Name = "numeric_RingGap";
            this.numeric_RingGap.NegativeNotAllowed = true;
            this.numeric_RingGap.ShowErrorMessageAtTextChange = true;
            this.numeric_RingGap.ShowScientificNotations = false;
            this.numeric_RingGap.ShowWatermarkText = true;
            this.numeric_RingGap.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_RingGap.TextBoxValue = 1F;
            this.numeric_RingGap.TextFormat = "g6";
            this.numeric_RingGap.Tooltip = "";
            this.numeric_RingGap.WatermarkText = "";
            this.numeric_RingGap.ZeroNotAllowed = false;
            // 
            // labelX12
            // 
            resources.ApplyResources(this.labelX12, "labelX12");
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Name = "labelX12";
            // 
            // numeric_RingRadius
            // 
            resources.ApplyResources(this.numeric_RingRadius, "numeric_RingRadius");
            this.numeric_RingRadius.AllowEmptyText = false;
            this.numeric_RingRadius.AllowEqualToMaximumLimit = true;
            this.numeric_RingRadius.AllowEqualToMinimumLimit = true;
            this.numeric_RingRadius.AllowIntegersOnly = false;
            this.numeric_RingRadius.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_RingRadius.ErrorMessageShowingDelay = 500;
            this.numeric_RingRadius.MaximumAllowed = 3.4028E+38F;
            this.numeric_RingRadius.MinimumAllowed = 1F;
            this.numeric_RingRadius.Name = "numeric_RingRadius";
            this.numeric_RingRadius.NegativeNotAllowed = true;
            this.numeric_RingRadius.ShowErrorMessageAtTextChange = true;
            this.numeric_RingRadius.ShowScientificNotations = false;
            this.numeric_RingRadius.ShowWatermarkText = true;
            this.numeric_RingRadius.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_RingRadius.TextBoxValue = 30F;
            this.numeric_RingRadius.TextFormat = "g6";
            this.numeric_RingRadius.Tooltip = "";
            this.numeric_RingRadius.WatermarkText = "";
            this.numeric_RingRadius.ZeroNotAllowed = true;
            // 
            // labelX11
            // 
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Name = "labelX11";
            // 
            // button_RingCancel
            // 
            resources.ApplyResources(this.button_RingCancel, "button_RingCancel");
            this.button_RingCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_RingCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_RingCancel.Name = "button_RingCancel";
            this.button_RingCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_RingCancel.Click += new System.EventHandler(this.button_RingCancel_Click);
            // 
            // button_RingOk
            // 
            resources.ApplyResources(this.button_RingOk, "button_RingOk");
            this.button_RingOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_RingOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_RingOk.Name = "button_RingOk";
            this.button_RingOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_RingOk.Click += new System.EventHandler(this.button_RingOk_Click);
            // 
            // tabItem_Ring
            // 
            this.tabItem_Ring.AttachedControl = this.tabControlPanel3;
            this.tabItem_Ring.Name = "tabItem_Ring";
            resources.ApplyResources(this.tabItem_Ring, "tabItem_Ring");
            // 
            // tabControlPanel2
            // 
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Controls.Add(this.panelEx3);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(213)))), ((int)(((byte)(251)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(194)))), ((int)(((byte)(242)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.tabItem_Circle;
            // 
            // panelEx3
            // 
            resources.ApplyResources(this.panelEx3, "panelEx3");
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.checkBoxX_CirleCombine);
            this.panelEx3.Controls.Add(this.button_CircleCancel);
            this.panelEx3.Controls.Add(this.button_CircleOk);
            this.panelEx3.Controls.Add(this.checkBox_CCW);
            this.panelEx3.Controls.Add(this.checkBox_ShapeRotate);
            this.panelEx3.Controls.Add(this.checkBox_Uniform);
            this.panelEx3.Controls.Add(this.numeric_OffsetAngle);
            this.panelEx3.Controls.Add(this.numeric_StartAngle);
            this.panelEx3.Controls.Add(this.labelX7);
            this.panelEx3.Controls.Add(this.labelX8);
            this.panelEx3.Controls.Add(this.numeric_Count);
            this.panelEx3.Controls.Add(this.numeric_Radius);
            this.panelEx3.Controls.Add(this.labelX9);
            this.panelEx3.Controls.Add(this.labelX10);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            // 
            // checkBoxX_CirleCombine
            // 
            resources.ApplyResources(this.checkBoxX_CirleCombine, "checkBoxX_CirleCombine");
            this.checkBoxX_CirleCombine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_CirleCombine.Checked = true;
            this.checkBoxX_CirleCombine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX_CirleCombine.CheckValue = "Y";
            this.checkBoxX_CirleCombine.Name = "checkBoxX_CirleCombine";
            this.checkBoxX_CirleCombine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // button_CircleCancel
            // 
            resources.ApplyResources(this.button_CircleCancel, "button_CircleCancel");
            this.button_CircleCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_CircleCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_CircleCancel.Name = "button_CircleCancel";
            this.button_CircleCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_CircleCancel.Click += new System.EventHandler(this.button_CircleCancel_Click);
            // 
            // button_CircleOk
            // 
            resources.ApplyResources(this.button_CircleOk, "button_CircleOk");
            this.button_CircleOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_CircleOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_CircleOk.Name = "button_CircleOk";
            this.button_CircleOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_CircleOk.Click += new System.EventHandler(this.button_CircleOk_Click);
            // 
            // checkBox_CCW
            // 
            resources.ApplyResources(this.checkBox_CCW, "checkBox_CCW");
            this.checkBox_CCW.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_CCW.Name = "checkBox_CCW";
            this.checkBox_CCW.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBox_ShapeRotate
            // 
            resources.ApplyResources(this.checkBox_ShapeRotate, "checkBox_ShapeRotate");
            this.checkBox_ShapeRotate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_ShapeRotate.Checked = true;
            this.checkBox_ShapeRotate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_ShapeRotate.CheckValue = "Y";
            this.checkBox_ShapeRotate.Name = "checkBox_ShapeRotate";
            this.checkBox_ShapeRotate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBox_Uniform
            // 
            resources.ApplyResources(this.checkBox_Uniform, "checkBox_Uniform");
            this.checkBox_Uniform.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Uniform.Checked = true;
            this.checkBox_Uniform.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Uniform.CheckValue = "Y";
            this.checkBox_Uniform.Name = "checkBox_Uniform";
            this.checkBox_Uniform.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_Uniform.CheckedChanged += new System.EventHandler(this.checkBox_Uniform_CheckedChanged);
            // 
            // numeric_OffsetAngle
            // 
            resources.ApplyResources(this.numeric_OffsetAngle, "numeric_OffsetAngle");
            this.numeric_OffsetAngle.AllowEmptyText = false;
            this.numeric_OffsetAngle.AllowEqualToMaximumLimit = true;
            this.numeric_OffsetAngle.AllowEqualToMinimumLimit = true;
            this.numeric_OffsetAngle.AllowIntegersOnly = false;
            this.numeric_OffsetAngle.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_OffsetAngle.ErrorMessageShowingDelay = 500;
            this.numeric_OffsetAngle.MaximumAllowed = 360F;
            this.numeric_OffsetAngle.MinimumAllowed = 0F;
            this.numeric_OffsetAngle.Name = "numeric_OffsetAngle";
            this.numeric_OffsetAngle.NegativeNotAllowed = true;
            this.numeric_OffsetAngle.ShowErrorMessageAtTextChange = true;
            this.numeric_OffsetAngle.ShowScientificNotations = false;
            this.numeric_OffsetAngle.ShowWatermarkText = true;
            this.numeric_OffsetAngle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_OffsetAngle.TextBoxValue = 10F;
            this.numeric_OffsetAngle.TextFormat = "g6";
            this.numeric_OffsetAngle.Tooltip = "";
            this.numeric_OffsetAngle.WatermarkText = "";
            this.numeric_OffsetAngle.ZeroNotAllowed = false;
            // 
            // numeric_StartAngle
            // 
            resources.ApplyResources(this.numeric_StartAngle, "numeric_StartAngle");
            this.numeric_StartAngle.AllowEmptyText = false;
            this.numeric_StartAngle.AllowEqualToMaximumLimit = true;
            this.numeric_StartAngle.AllowEqualToMinimumLimit = true;
            this.numeric_StartAngle.AllowIntegersOnly = false;
            this.numeric_StartAngle.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_StartAngle.ErrorMessageShowingDelay = 500;
            this.numeric_StartAngle.MaximumAllowed = 360F;
            this.numeric_StartAngle.MinimumAllowed = 0F;
            this.numeric_StartAngle.Name = "numeric_StartAngle";
            this.numeric_StartAngle.NegativeNotAllowed = true;
            this.numeric_StartAngle.ShowErrorMessageAtTextChange = true;
            this.numeric_StartAngle.ShowScientificNotations = false;
            this.numeric_StartAngle.ShowWatermarkText = true;
            this.numeric_StartAngle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_StartAngle.TextBoxValue = 0F;
            this.numeric_StartAngle.TextFormat = "g6";
            this.numeric_StartAngle.Tooltip = "";
            this.numeric_StartAngle.WatermarkText = "";
            this.numeric_StartAngle.ZeroNotAllowed = false;
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Name = "labelX7";
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Name = "labelX8";
            // 
            // numeric_Count
            // 
            resources.ApplyResources(this.numeric_Count, "numeric_Count");
            this.numeric_Count.AllowEmptyText = false;
            this.numeric_Count.AllowEqualToMaximumLimit = true;
            this.numeric_Count.AllowEqualToMinimumLimit = true;
            this.numeric_Count.AllowIntegersOnly = true;
            this.numeric_Count.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Count.ErrorMessageShowingDelay = 500;
            this.numeric_Count.MaximumAllowed = 3.4028E+38F;
            this.numeric_Count.MinimumAllowed = 1F;
            this.numeric_Count.Name = "numeric_Count";
            this.numeric_Count.NegativeNotAllowed = true;
            this.numeric_Count.ShowErrorMessageAtTextChange = true;
            this.numeric_Count.ShowScientificNotations = false;
            this.numeric_Count.ShowWatermarkText = true;
            this.numeric_Count.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Count.TextBoxValue = 5F;
            this.numeric_Count.TextFormat = "g6";
            this.numeric_Count.Tooltip = "";
            this.numeric_Count.WatermarkText = "";
            this.numeric_Count.ZeroNotAllowed = true;
            // 
            // numeric_Radius
            // 
            resources.ApplyResources(this.numeric_Radius, "numeric_Radius");
            this.numeric_Radius.AllowEmptyText = false;
            this.numeric_Radius.AllowEqualToMaximumLimit = true;
            this.numeric_Radius.AllowEqualToMinimumLimit = true;
            this.numeric_Radius.AllowIntegersOnly = false;
            this.numeric_Radius.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Radius.ErrorMessageShowingDelay = 500;
            this.numeric_Radius.MaximumAllowed = 3.4028E+38F;
            this.numeric_Radius.MinimumAllowed = 1F;
            this.numeric_Radius.Name = "numeric_Radius";
            this.numeric_Radius.NegativeNotAllowed = true;
            this.numeric_Radius.ShowErrorMessageAtTextChange = true;
            this.numeric_Radius.ShowScientificNotations = false;
            this.numeric_Radius.ShowWatermarkText = true;
            this.numeric_Radius.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Radius.TextBoxValue = 30F;
            this.numeric_Radius.TextFormat = "g6";
            this.numeric_Radius.Tooltip = "";
            this.numeric_Radius.WatermarkText = "";
            this.numeric_Radius.ZeroNotAllowed = true;
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Name = "labelX9";
            // 
            // labelX10
            // 
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Name = "labelX10";
            // 
            // tabItem_Circle
            // 
            this.tabItem_Circle.AttachedControl = this.tabControlPanel2;
            this.tabItem_Circle.Name = "tabItem_Circle";
            resources.ApplyResources(this.tabItem_Circle, "tabItem_Circle");
            // 
            // ShapeArrayForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ShapeArrayForm";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.tabControlPanel3.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.tabControlPanel2.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem_Rectangle;
        private DevComponents.DotNetBar.ButtonX button_RectOK;
        private DevComponents.DotNetBar.ButtonX button_RectCancel;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItem_Circle;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private NumericTextBox.NumericTextBox numeric_column;
        private NumericTextBox.NumericTextBox numeric_row;
        private NumericTextBox.NumericTextBox numeric_columnGap;
        private NumericTextBox.NumericTextBox numeric_rowGap;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_Sort;
        private DevComponents.Editors.ComboItem comboItem_hor;
        private DevComponents.Editors.ComboItem comboItem_Ver;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_Direc;
        private DevComponents.Editors.ComboItem comboItemDefault;
        private DevComponents.Editors.ComboItem comboItem_S;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
        private DevComponents.DotNetBar.ButtonX button_CircleCancel;
        private DevComponents.DotNetBar.ButtonX button_CircleOk;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_CCW;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_ShapeRotate;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Uniform;
        private NumericTextBox.NumericTextBox numeric_OffsetAngle;
        private NumericTextBox.NumericTextBox numeric_StartAngle;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX8;
        private NumericTextBox.NumericTextBox numeric_Count;
        private NumericTextBox.NumericTextBox numeric_Radius;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Combina;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Circle;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_BoundaryGap;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_CentryGap;
        private NumericTextBox.NumericTextBox numeric_RingGap;
        private DevComponents.DotNetBar.LabelX labelX12;
        private NumericTextBox.NumericTextBox numeric_RingRadius;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.ButtonX button_RingCancel;
        private DevComponents.DotNetBar.ButtonX button_RingOk;
        private DevComponents.DotNetBar.TabItem tabItem_Ring;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OutToIn;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_S;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_CircleCombine2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_CirleCombine;
    }
}
