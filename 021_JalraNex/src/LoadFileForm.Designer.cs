namespace JalraNex
{
    partial class LoadFileForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadFileForm));
            this.listViewEx1 = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.button_reMove = new DevComponents.DotNetBar.ButtonX();
            this.button_up = new DevComponents.DotNetBar.ButtonX();
            this.button_down = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxX_hsd = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_Bin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_Path = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX_LoadFile = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_ReadSDFile = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_SDFileNums = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.panelEx1.SuspendLayout();
            this.groupPanel4.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.SuspendLayout();
            this.listViewEx1.Border.Class = "ListViewBorder";
            this.listViewEx1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.listViewEx1, "listViewEx1");
            this.listViewEx1.FullRowSelect = true;
            this.listViewEx1.HideSelection = false;
            this.listViewEx1.MultiSelect = false;
            this.listViewEx1.Name = "listViewEx1";
            this.listViewEx1.TileSize = new System.Drawing.Size(128, 20);
            this.listViewEx1.UseCompatibleStateImageBehavior = false;
            this.listViewEx1.View = System.Windows.Forms.View.List;
            this.button_reMove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_reMove.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_reMove, "button_reMove");
            this.button_reMove.Name = "button_reMove";
            this.button_reMove.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.button_reMove.Click += new System.EventHandler(this.button_reMove_Click);
            this.button_up.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_up.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_up, "button_up");
            this.button_up.Name = "button_up";
            this.button_up.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.button_up.Click += new System.EventHandler(this.button_up_Click);
            this.button_down.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_down.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_down, "button_down");
            this.button_down.Name = "button_down";
            this.button_down.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.button_down.Click += new System.EventHandler(this.button_down_Click);
            this.buttonX_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_OK, "buttonX_OK");
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX_OK.Click += new System.EventHandler(this.buttonX_OK_Click);
            this.buttonX_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_Cancel, "buttonX_Cancel");
            this.buttonX_Cancel.Name = "buttonX_Cancel";
            this.buttonX_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX_Cancel.Click += new System.EventHandler(this.buttonX_Cancel_Click);
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.panelEx1.Controls.Add(this.listViewEx1);
            this.panelEx1.Controls.Add(this.button_up);
            this.panelEx1.Controls.Add(this.button_down);
            this.panelEx1.Controls.Add(this.button_reMove);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.groupPanel4.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel4.Controls.Add(this.checkBoxX_hsd);
            this.groupPanel4.Controls.Add(this.checkBoxX_Bin);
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
            this.checkBoxX_hsd.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_hsd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_hsd.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.checkBoxX_hsd, "checkBoxX_hsd");
            this.checkBoxX_hsd.Name = "checkBoxX_hsd";
            this.checkBoxX_hsd.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.checkBoxX_hsd.TabStop = false;
            this.checkBoxX_hsd.CheckedChanged += new System.EventHandler(this.checkBoxX_hsd_CheckedChanged);
            this.checkBoxX_Bin.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Bin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Bin.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_Bin.Checked = true;
            this.checkBoxX_Bin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX_Bin.CheckValue = "Y";
            resources.ApplyResources(this.checkBoxX_Bin, "checkBoxX_Bin");
            this.checkBoxX_Bin.Name = "checkBoxX_Bin";
            this.checkBoxX_Bin.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.checkBoxX_Bin.CheckedChanged += new System.EventHandler(this.checkBoxX_Bin_CheckedChanged);
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.panelEx3.Controls.Add(this.labelX5);
            this.panelEx3.Controls.Add(this.textBoxX_Path);
            this.panelEx3.Controls.Add(this.buttonX_LoadFile);
            resources.ApplyResources(this.panelEx3, "panelEx3");
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            this.textBoxX_Path.Border.Class = "TextBoxBorder";
            this.textBoxX_Path.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_Path, "textBoxX_Path");
            this.textBoxX_Path.Name = "textBoxX_Path";
            this.textBoxX_Path.ReadOnly = true;
            this.buttonX_LoadFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_LoadFile.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_LoadFile, "buttonX_LoadFile");
            this.buttonX_LoadFile.Name = "buttonX_LoadFile";
            this.buttonX_LoadFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX_LoadFile.Click += new System.EventHandler(this.buttonX_LoadFile_Click);
            this.buttonX_ReadSDFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_ReadSDFile.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_ReadSDFile, "buttonX_ReadSDFile");
            this.buttonX_ReadSDFile.Name = "buttonX_ReadSDFile";
            this.buttonX_ReadSDFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX_ReadSDFile.Click += new System.EventHandler(this.buttonX_ReadSDFile_Click);
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.textBoxX_SDFileNums.Border.Class = "TextBoxBorder";
            this.textBoxX_SDFileNums.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_SDFileNums, "textBoxX_SDFileNums");
            this.textBoxX_SDFileNums.Name = "textBoxX_SDFileNums";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxX_SDFileNums);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.buttonX_ReadSDFile);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.groupPanel4);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.buttonX_Cancel);
            this.Controls.Add(this.buttonX_OK);
            this.DoubleBuffered = true;
            this.Name = "LoadFileForm";
            this.panelEx1.ResumeLayout(false);
            this.groupPanel4.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        private DevComponents.DotNetBar.Controls.ListViewEx listViewEx1;
        private DevComponents.DotNetBar.ButtonX button_reMove;
        private DevComponents.DotNetBar.ButtonX button_up;
        private DevComponents.DotNetBar.ButtonX button_down;
        private DevComponents.DotNetBar.ButtonX buttonX_OK;
        private DevComponents.DotNetBar.ButtonX buttonX_Cancel;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_hsd;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Bin;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Path;
        private DevComponents.DotNetBar.ButtonX buttonX_LoadFile;
        private DevComponents.DotNetBar.ButtonX buttonX_ReadSDFile;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_SDFileNums;
    }
}
