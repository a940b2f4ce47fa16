namespace JalraNex
{
    partial class DrugElectronicSupervisionCodeMarkForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrugElectronicSupervisionCodeMarkForm));
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.textBoxX_PerTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_PerMarkCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_TotalTime = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_TotalMarkCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonX_ReSet = new DevComponents.DotNetBar.ButtonX();
            this.textBoxX_NotMarkCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.richTextBoxEx_Message = new DevComponents.DotNetBar.Controls.RichTextBoxEx();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_MarkStatue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_SendStatue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_ConnectStatue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonX_Select = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_DataManage = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Import = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_DataBaseSet = new DevComponents.DotNetBar.ButtonX();
            this.textBoxX_MaxMarkNum = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxX_LimitMarkNum = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonX_Stop = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Close = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_StartMark = new DevComponents.DotNetBar.ButtonX();
            this.timer_CheckTouchSign = new System.Windows.Forms.Timer(this.components);
            this.timer_FreeCount = new System.Windows.Forms.Timer(this.components);
            this.timer_WorkStatue = new System.Windows.Forms.Timer(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.checkBoxX_Remark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.listBox_InsertBarCode = new System.Windows.Forms.ListBox();
            this.buttonX_AffirmImport = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Delete = new DevComponents.DotNetBar.ButtonX();
            this.textBoxX_BarCode = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX_Insert = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            // 
            // groupPanel1
            // 
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.textBoxX_PerTime);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.textBoxX_PerMarkCount);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.textBoxX_TotalTime);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.textBoxX_TotalMarkCount);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.errorProvider1.SetError(this.groupPanel1, resources.GetString("groupPanel1.Error"));
            this.errorProvider1.SetIconAlignment(this.groupPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupPanel1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.groupPanel1, ((int)(resources.GetObject("groupPanel1.IconPadding"))));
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
            // textBoxX_PerTime
            // 
            resources.ApplyResources(this.textBoxX_PerTime, "textBoxX_PerTime");
            this.textBoxX_PerTime.Border.Class = "TextBoxBorder";
            this.textBoxX_PerTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_PerTime.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_PerTime.ButtonCustom.DisplayPosition")));
            this.textBoxX_PerTime.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_PerTime.ButtonCustom.Image")));
            this.textBoxX_PerTime.ButtonCustom.Text = resources.GetString("textBoxX_PerTime.ButtonCustom.Text");
            this.textBoxX_PerTime.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_PerTime.ButtonCustom2.DisplayPosition")));
            this.textBoxX_PerTime.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_PerTime.ButtonCustom2.Image")));
            this.textBoxX_PerTime.ButtonCustom2.Text = resources.GetString("textBoxX_PerTime.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_PerTime, resources.GetString("textBoxX_PerTime.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_PerTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_PerTime.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_PerTime, ((int)(resources.GetObject("textBoxX_PerTime.IconPadding"))));
            this.textBoxX_PerTime.Name = "textBoxX_PerTime";
            this.textBoxX_PerTime.ReadOnly = true;
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX4, resources.GetString("labelX4.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX4, ((int)(resources.GetObject("labelX4.IconPadding"))));
            this.labelX4.Name = "labelX4";
            // 
            // textBoxX_PerMarkCount
            // 
            resources.ApplyResources(this.textBoxX_PerMarkCount, "textBoxX_PerMarkCount");
            this.textBoxX_PerMarkCount.Border.Class = "TextBoxBorder";
            this.textBoxX_PerMarkCount.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_PerMarkCount.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_PerMarkCount.ButtonCustom.DisplayPosition")));
            this.textBoxX_PerMarkCount.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_PerMarkCount.ButtonCustom.Image")));
            this.textBoxX_PerMarkCount.ButtonCustom.Text = resources.GetString("textBoxX_PerMarkCount.ButtonCustom.Text");
            this.textBoxX_PerMarkCount.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_PerMarkCount.ButtonCustom2.DisplayPosition")));
            this.textBoxX_PerMarkCount.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_PerMarkCount.ButtonCustom2.Image")));
            this.textBoxX_PerMarkCount.ButtonCustom2.Text = resources.GetString("textBoxX_PerMarkCount.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_PerMarkCount, resources.GetString("textBoxX_PerMarkCount.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_PerMarkCount, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_PerMarkCount.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_PerMarkCount, ((int)(resources.GetObject("textBoxX_PerMarkCount.IconPadding"))));
            this.textBoxX_PerMarkCount.Name = "textBoxX_PerMarkCount";
            this.textBoxX_PerMarkCount.ReadOnly = true;
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX3, resources.GetString("labelX3.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX3, ((int)(resources.GetObject("labelX3.IconPadding"))));
            this.labelX3.Name = "labelX3";
            // 
            // textBoxX_TotalTime
            // 
            resources.ApplyResources(this.textBoxX_TotalTime, "textBoxX_TotalTime");
            this.textBoxX_TotalTime.Border.Class = "TextBoxBorder";
            this.textBoxX_TotalTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_TotalTime.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_TotalTime.ButtonCustom.DisplayPosition")));
            this.textBoxX_TotalTime.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_TotalTime.ButtonCustom.Image")));
            this.textBoxX_TotalTime.ButtonCustom.Text = resources.GetString("textBoxX_TotalTime.ButtonCustom.Text");
            this.textBoxX_TotalTime.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_TotalTime.ButtonCustom2.DisplayPosition")));
            this.textBoxX_TotalTime.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_TotalTime.ButtonCustom2.Image")));
            this.textBoxX_TotalTime.ButtonCustom2.Text = resources.GetString("textBoxX_TotalTime.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_TotalTime, resources.GetString("textBoxX_TotalTime.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_TotalTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_TotalTime.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_TotalTime, ((int)(resources.GetObject("textBoxX_TotalTime.IconPadding"))));
            this.textBoxX_TotalTime.Name = "textBoxX_TotalTime";
            this.textBoxX_TotalTime.ReadOnly = true;
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX2, resources.GetString("labelX2.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX2, ((int)(resources.GetObject("labelX2.IconPadding"))));
            this.labelX2.Name = "labelX2";
            // 
            // textBoxX_TotalMarkCount
            // 
            resources.ApplyResources(this.textBoxX_TotalMarkCount, "textBoxX_TotalMarkCount");
            this.textBoxX_TotalMarkCount.Border.Class = "TextBoxBorder";
            this.textBoxX_TotalMarkCount.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_TotalMarkCount.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_TotalMarkCount.ButtonCustom.DisplayPosition")));
            this.textBoxX_TotalMarkCount.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_TotalMarkCount.ButtonCustom.Image")));
            this.textBoxX_TotalMarkCount.ButtonCustom.Text = resources.GetString("textBoxX_TotalMarkCount.ButtonCustom.Text");
            this.textBoxX_TotalMarkCount.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_TotalMarkCount.ButtonCustom2.DisplayPosition")));
            this.textBoxX_TotalMarkCount.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_TotalMarkCount.ButtonCustom2.Image")));
            this.textBoxX_TotalMarkCount.ButtonCustom2.Text = resources.GetString("textBoxX_TotalMarkCount.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_TotalMarkCount, resources.GetString("textBoxX_TotalMarkCount.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_TotalMarkCount, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_TotalMarkCount.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_TotalMarkCount, ((int)(resources.GetObject("textBoxX_TotalMarkCount.IconPadding"))));
            this.textBoxX_TotalMarkCount.Name = "textBoxX_TotalMarkCount";
            this.textBoxX_TotalMarkCount.ReadOnly = true;
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX1, resources.GetString("labelX1.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX1, ((int)(resources.GetObject("labelX1.IconPadding"))));
            this.labelX1.Name = "labelX1";
            // 
            // groupPanel2
            // 
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.buttonX_ReSet);
            this.groupPanel2.Controls.Add(this.textBoxX_NotMarkCount);
            this.groupPanel2.Controls.Add(this.labelX9);
            this.groupPanel2.Controls.Add(this.richTextBoxEx_Message);
            this.groupPanel2.Controls.Add(this.labelX8);
            this.groupPanel2.Controls.Add(this.textBoxX_MarkStatue);
            this.groupPanel2.Controls.Add(this.labelX7);
            this.groupPanel2.Controls.Add(this.textBoxX_SendStatue);
            this.groupPanel2.Controls.Add(this.labelX6);
            this.groupPanel2.Controls.Add(this.textBoxX_ConnectStatue);
            this.groupPanel2.Controls.Add(this.labelX5);
            this.errorProvider1.SetError(this.groupPanel2, resources.GetString("groupPanel2.Error"));
            this.errorProvider1.SetIconAlignment(this.groupPanel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupPanel2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.groupPanel2, ((int)(resources.GetObject("groupPanel2.IconPadding"))));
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
            // buttonX_ReSet
            // 
            resources.ApplyResources(this.buttonX_ReSet, "buttonX_ReSet");
            this.buttonX_ReSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_ReSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_ReSet, resources.GetString("buttonX_ReSet.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_ReSet, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_ReSet.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_ReSet, ((int)(resources.GetObject("buttonX_ReSet.IconPadding"))));
            this.buttonX_ReSet.Name = "buttonX_ReSet";
            this.buttonX_ReSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_ReSet.Click += new System.EventHandler(this.buttonX_ReSet_Click);
            // 
            // textBoxX_NotMarkCount
            // 
            resources.ApplyResources(this.textBoxX_NotMarkCount, "textBoxX_NotMarkCount");
            this.textBoxX_NotMarkCount.Border.Class = "TextBoxBorder";
            this.textBoxX_NotMarkCount.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_NotMarkCount.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_NotMarkCount.ButtonCustom.DisplayPosition")));
            this.textBoxX_NotMarkCount.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_NotMarkCount.ButtonCustom.Image")));
            this.textBoxX_NotMarkCount.ButtonCustom.Text = resources.GetString("textBoxX_NotMarkCount.ButtonCustom.Text");
            this.textBoxX_NotMarkCount.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_NotMarkCount.ButtonCustom2.DisplayPosition")));
            this.textBoxX_NotMarkCount.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_NotMarkCount.ButtonCustom2.Image")));
            this.textBoxX_NotMarkCount.ButtonCustom2.Text = resources.GetString("textBoxX_NotMarkCount.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_NotMarkCount, resources.GetString("textBoxX_NotMarkCount.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_NotMarkCount, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_NotMarkCount.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_NotMarkCount, ((int)(resources.GetObject("textBoxX_NotMarkCount.IconPadding"))));
            this.textBoxX_NotMarkCount.Name = "textBoxX_NotMarkCount";
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX9, resources.GetString("labelX9.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX9.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX9, ((int)(resources.GetObject("labelX9.IconPadding"))));
            this.labelX9.Name = "labelX9";
            // 
            // richTextBoxEx_Message
            // 
            resources.ApplyResources(this.richTextBoxEx_Message, "richTextBoxEx_Message");
            this.richTextBoxEx_Message.BackgroundStyle.Class = "RichTextBoxBorder";
            this.richTextBoxEx_Message.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.richTextBoxEx_Message, resources.GetString("richTextBoxEx_Message.Error"));
            this.errorProvider1.SetIconAlignment(this.richTextBoxEx_Message, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("richTextBoxEx_Message.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.richTextBoxEx_Message, ((int)(resources.GetObject("richTextBoxEx_Message.IconPadding"))));
            this.richTextBoxEx_Message.Name = "richTextBoxEx_Message";
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX8, resources.GetString("labelX8.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX8.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX8, ((int)(resources.GetObject("labelX8.IconPadding"))));
            this.labelX8.Name = "labelX8";
            // 
            // textBoxX_MarkStatue
            // 
            resources.ApplyResources(this.textBoxX_MarkStatue, "textBoxX_MarkStatue");
            this.textBoxX_MarkStatue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_MarkStatue.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_MarkStatue.ButtonCustom.DisplayPosition")));
            this.textBoxX_MarkStatue.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MarkStatue.ButtonCustom.Image")));
            this.textBoxX_MarkStatue.ButtonCustom.Text = resources.GetString("textBoxX_MarkStatue.ButtonCustom.Text");
            this.textBoxX_MarkStatue.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_MarkStatue.ButtonCustom2.DisplayPosition")));
            this.textBoxX_MarkStatue.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MarkStatue.ButtonCustom2.Image")));
            this.textBoxX_MarkStatue.ButtonCustom2.Text = resources.GetString("textBoxX_MarkStatue.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_MarkStatue, resources.GetString("textBoxX_MarkStatue.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_MarkStatue, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_MarkStatue.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_MarkStatue, ((int)(resources.GetObject("textBoxX_MarkStatue.IconPadding"))));
            this.textBoxX_MarkStatue.Name = "textBoxX_MarkStatue";
            this.textBoxX_MarkStatue.ReadOnly = true;
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX7, resources.GetString("labelX7.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX7.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX7, ((int)(resources.GetObject("labelX7.IconPadding"))));
            this.labelX7.Name = "labelX7";
            // 
            // textBoxX_SendStatue
            // 
            resources.ApplyResources(this.textBoxX_SendStatue, "textBoxX_SendStatue");
            this.textBoxX_SendStatue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_SendStatue.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_SendStatue.ButtonCustom.DisplayPosition")));
            this.textBoxX_SendStatue.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_SendStatue.ButtonCustom.Image")));
            this.textBoxX_SendStatue.ButtonCustom.Text = resources.GetString("textBoxX_SendStatue.ButtonCustom.Text");
            this.textBoxX_SendStatue.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_SendStatue.ButtonCustom2.DisplayPosition")));
            this.textBoxX_SendStatue.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_SendStatue.ButtonCustom2.Image")));
            this.textBoxX_SendStatue.ButtonCustom2.Text = resources.GetString("textBoxX_SendStatue.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_SendStatue, resources.GetString("textBoxX_SendStatue.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_SendStatue, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_SendStatue.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_SendStatue, ((int)(resources.GetObject("textBoxX_SendStatue.IconPadding"))));
            this.textBoxX_SendStatue.Name = "textBoxX_SendStatue";
            this.textBoxX_SendStatue.ReadOnly = true;
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX6, resources.GetString("labelX6.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX6.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX6, ((int)(resources.GetObject("labelX6.IconPadding"))));
            this.labelX6.Name = "labelX6";
            // 
            // textBoxX_ConnectStatue
            // 
            resources.ApplyResources(this.textBoxX_ConnectStatue, "textBoxX_ConnectStatue");
            this.textBoxX_ConnectStatue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_ConnectStatue.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_ConnectStatue.ButtonCustom.DisplayPosition")));
            this.textBoxX_ConnectStatue.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_ConnectStatue.ButtonCustom.Image")));
            this.textBoxX_ConnectStatue.ButtonCustom.Text = resources.GetString("textBoxX_ConnectStatue.ButtonCustom.Text");
            this.textBoxX_ConnectStatue.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_ConnectStatue.ButtonCustom2.DisplayPosition")));
            this.textBoxX_ConnectStatue.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_ConnectStatue.ButtonCustom2.Image")));
            this.textBoxX_ConnectStatue.ButtonCustom2.Text = resources.GetString("textBoxX_ConnectStatue.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_ConnectStatue, resources.GetString("textBoxX_ConnectStatue.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_ConnectStatue, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_ConnectStatue.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_ConnectStatue, ((int)(resources.GetObject("textBoxX_ConnectStatue.IconPadding"))));
            this.textBoxX_ConnectStatue.Name = "textBoxX_ConnectStatue";
            this.textBoxX_ConnectStatue.ReadOnly = true;
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX5, resources.GetString("labelX5.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX5, ((int)(resources.GetObject("labelX5.IconPadding"))));
            this.labelX5.Name = "labelX5";
            // 
            // groupPanel3
            // 
            resources.ApplyResources(this.groupPanel3, "groupPanel3");
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.buttonX_Select);
            this.groupPanel3.Controls.Add(this.buttonX_DataManage);
            this.groupPanel3.Controls.Add(this.buttonX_Import);
            this.groupPanel3.Controls.Add(this.buttonX_DataBaseSet);
            this.groupPanel3.Controls.Add(this.textBoxX_MaxMarkNum);
            this.groupPanel3.Controls.Add(this.labelX10);
            this.groupPanel3.Controls.Add(this.checkBoxX_LimitMarkNum);
            this.errorProvider1.SetError(this.groupPanel3, resources.GetString("groupPanel3.Error"));
            this.errorProvider1.SetIconAlignment(this.groupPanel3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupPanel3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.groupPanel3, ((int)(resources.GetObject("groupPanel3.IconPadding"))));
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
            // buttonX_Select
            // 
            resources.ApplyResources(this.buttonX_Select, "buttonX_Select");
            this.buttonX_Select.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Select.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_Select, resources.GetString("buttonX_Select.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_Select, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_Select.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_Select, ((int)(resources.GetObject("buttonX_Select.IconPadding"))));
            this.buttonX_Select.Name = "buttonX_Select";
            this.buttonX_Select.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Select.Click += new System.EventHandler(this.buttonX_Select_Click);
            // 
            // buttonX_DataManage
            // 
            resources.ApplyResources(this.buttonX_DataManage, "buttonX_DataManage");
            this.buttonX_DataManage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_DataManage.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_DataManage, resources.GetString("buttonX_DataManage.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_DataManage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_DataManage.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_DataManage, ((int)(resources.GetObject("buttonX_DataManage.IconPadding"))));
            this.buttonX_DataManage.Name = "buttonX_DataManage";
            this.buttonX_DataManage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_DataManage.Click += new System.EventHandler(this.buttonX_DataManage_Click);
            // 
            // buttonX_Import
            // 
            resources.ApplyResources(this.buttonX_Import, "buttonX_Import");
            this.buttonX_Import.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Import.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_Import, resources.GetString("buttonX_Import.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_Import, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_Import.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_Import, ((int)(resources.GetObject("buttonX_Import.IconPadding"))));
            this.buttonX_Import.Name = "buttonX_Import";
            this.buttonX_Import.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Import.Click += new System.EventHandler(this.buttonX_Import_Click);
            // 
            // buttonX_DataBaseSet
            // 
            resources.ApplyResources(this.buttonX_DataBaseSet, "buttonX_DataBaseSet");
            this.buttonX_DataBaseSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_DataBaseSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_DataBaseSet, resources.GetString("buttonX_DataBaseSet.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_DataBaseSet, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_DataBaseSet.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_DataBaseSet, ((int)(resources.GetObject("buttonX_DataBaseSet.IconPadding"))));
            this.buttonX_DataBaseSet.Name = "buttonX_DataBaseSet";
            this.buttonX_DataBaseSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_DataBaseSet.Click += new System.EventHandler(this.buttonX_DataBaseSet_Click);
            // 
            // textBoxX_MaxMarkNum
            // 
            resources.ApplyResources(this.textBoxX_MaxMarkNum, "textBoxX_MaxMarkNum");
            this.textBoxX_MaxMarkNum.Border.Class = "TextBoxBorder";
            this.textBoxX_MaxMarkNum.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_MaxMarkNum.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_MaxMarkNum.ButtonCustom.DisplayPosition")));
            this.textBoxX_MaxMarkNum.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MaxMarkNum.ButtonCustom.Image")));
            this.textBoxX_MaxMarkNum.ButtonCustom.Text = resources.GetString("textBoxX_MaxMarkNum.ButtonCustom.Text");
            this.textBoxX_MaxMarkNum.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_MaxMarkNum.ButtonCustom2.DisplayPosition")));
            this.textBoxX_MaxMarkNum.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MaxMarkNum.ButtonCustom2.Image")));
            this.textBoxX_MaxMarkNum.ButtonCustom2.Text = resources.GetString("textBoxX_MaxMarkNum.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_MaxMarkNum, resources.GetString("textBoxX_MaxMarkNum.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_MaxMarkNum, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_MaxMarkNum.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_MaxMarkNum, ((int)(resources.GetObject("textBoxX_MaxMarkNum.IconPadding"))));
            this.textBoxX_MaxMarkNum.Name = "textBoxX_MaxMarkNum";
            this.textBoxX_MaxMarkNum.TextChanged += new System.EventHandler(this.textBoxX_MaxMarkNum_TextChanged);
            this.textBoxX_MaxMarkNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_MaxMarkNum_KeyPress);
            // 
            // labelX10
            // 
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX10, resources.GetString("labelX10.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX10.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX10, ((int)(resources.GetObject("labelX10.IconPadding"))));
            this.labelX10.Name = "labelX10";
            // 
            // checkBoxX_LimitMarkNum
            // 
            resources.ApplyResources(this.checkBoxX_LimitMarkNum, "checkBoxX_LimitMarkNum");
            this.checkBoxX_LimitMarkNum.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_LimitMarkNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBoxX_LimitMarkNum, resources.GetString("checkBoxX_LimitMarkNum.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBoxX_LimitMarkNum, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxX_LimitMarkNum.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBoxX_LimitMarkNum, ((int)(resources.GetObject("checkBoxX_LimitMarkNum.IconPadding"))));
            this.checkBoxX_LimitMarkNum.Name = "checkBoxX_LimitMarkNum";
            this.checkBoxX_LimitMarkNum.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_LimitMarkNum.CheckedChanged += new System.EventHandler(this.checkBoxX_LimitMarkNum_CheckedChanged);
            // 
            // buttonX_Stop
            // 
            resources.ApplyResources(this.buttonX_Stop, "buttonX_Stop");
            this.buttonX_Stop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Stop.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_Stop, resources.GetString("buttonX_Stop.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_Stop, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_Stop.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_Stop, ((int)(resources.GetObject("buttonX_Stop.IconPadding"))));
            this.buttonX_Stop.Name = "buttonX_Stop";
            this.buttonX_Stop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Stop.Click += new System.EventHandler(this.buttonX_Stop_Click);
            // 
            // buttonX_Close
            // 
            resources.ApplyResources(this.buttonX_Close, "buttonX_Close");
            this.buttonX_Close.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Close.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_Close, resources.GetString("buttonX_Close.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_Close, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_Close.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_Close, ((int)(resources.GetObject("buttonX_Close.IconPadding"))));
            this.buttonX_Close.Name = "buttonX_Close";
            this.buttonX_Close.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Close.Click += new System.EventHandler(this.buttonX_Close_Click);
            // 
            // buttonX_StartMark
            // 
            resources.ApplyResources(this.buttonX_StartMark, "buttonX_StartMark");
            this.buttonX_StartMark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_StartMark.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_StartMark, resources.GetString("buttonX_StartMark.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_StartMark, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_StartMark.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_StartMark, ((int)(resources.GetObject("buttonX_StartMark.IconPadding"))));
            this.buttonX_StartMark.Name = "buttonX_StartMark";
            this.buttonX_StartMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_StartMark.Click += new System.EventHandler(this.buttonX_StartMark_Click);
            // 
            // timer_CheckTouchSign
            // 
            this.timer_CheckTouchSign.Tick += new System.EventHandler(this.timer_CheckTouchSign_Tick);
            // 
            // timer_FreeCount
            // 
            this.timer_FreeCount.Tick += new System.EventHandler(this.timer_FreeCount_Tick);
            // 
            // timer_WorkStatue
            // 
            this.timer_WorkStatue.Tick += new System.EventHandler(this.timer_WorkStatue_Tick);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.checkBoxX_Remark);
            this.panelEx1.Controls.Add(this.groupPanel1);
            this.panelEx1.Controls.Add(this.buttonX_StartMark);
            this.panelEx1.Controls.Add(this.groupPanel2);
            this.panelEx1.Controls.Add(this.buttonX_Close);
            this.panelEx1.Controls.Add(this.groupPanel3);
            this.panelEx1.Controls.Add(this.buttonX_Stop);
            this.errorProvider1.SetError(this.panelEx1, resources.GetString("panelEx1.Error"));
            this.errorProvider1.SetIconAlignment(this.panelEx1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelEx1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panelEx1, ((int)(resources.GetObject("panelEx1.IconPadding"))));
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // checkBoxX_Remark
            // 
            resources.ApplyResources(this.checkBoxX_Remark, "checkBoxX_Remark");
            this.checkBoxX_Remark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBoxX_Remark, resources.GetString("checkBoxX_Remark.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBoxX_Remark, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxX_Remark.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBoxX_Remark, ((int)(resources.GetObject("checkBoxX_Remark.IconPadding"))));
            this.checkBoxX_Remark.Name = "checkBoxX_Remark";
            this.checkBoxX_Remark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Remark.CheckedChanged += new System.EventHandler(this.checkBoxX_Remark_CheckedChanged);
            this.checkBoxX_Remark.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkBoxX_Remark_KeyDown);
            this.checkBoxX_Remark.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.checkBoxX_Remark_KeyPress);
            // 
            // panelEx2
            // 
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.listBox_InsertBarCode);
            this.panelEx2.Controls.Add(this.buttonX_AffirmImport);
            this.panelEx2.Controls.Add(this.buttonX_Delete);
            this.panelEx2.Controls.Add(this.textBoxX_BarCode);
            this.panelEx2.Controls.Add(this.buttonX_Insert);
            this.errorProvider1.SetError(this.panelEx2, resources.GetString("panelEx2.Error"));
            this.errorProvider1.SetIconAlignment(this.panelEx2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelEx2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panelEx2, ((int)(resources.GetObject("panelEx2.IconPadding"))));
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            // 
            // listBox_InsertBarCode
            // 
            resources.ApplyResources(this.listBox_InsertBarCode, "listBox_InsertBarCode");
            this.errorProvider1.SetError(this.listBox_InsertBarCode, resources.GetString("listBox_InsertBarCode.Error"));
            this.listBox_InsertBarCode.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.listBox_InsertBarCode, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listBox_InsertBarCode.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.listBox_InsertBarCode, ((int)(resources.GetObject("listBox_InsertBarCode.IconPadding"))));
            this.listBox_InsertBarCode.Name = "listBox_InsertBarCode";
            // 
            // buttonX_AffirmImport
            // 
            resources.ApplyResources(this.buttonX_AffirmImport, "buttonX_AffirmImport");
            this.buttonX_AffirmImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_AffirmImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_AffirmImport, resources.GetString("buttonX_AffirmImport.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_AffirmImport, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_AffirmImport.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_AffirmImport, ((int)(resources.GetObject("buttonX_AffirmImport.IconPadding"))));
            this.buttonX_AffirmImport.Name = "buttonX_AffirmImport";
            this.buttonX_AffirmImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_AffirmImport.Click += new System.EventHandler(this.buttonX_AffirmImport_Click);
            // 
            // buttonX_Delete
            // 
            resources.ApplyResources(this.buttonX_Delete, "buttonX_Delete");
            this.buttonX_Delete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Delete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_Delete, resources.GetString("buttonX_Delete.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_Delete, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_Delete.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_Delete, ((int)(resources.GetObject("buttonX_Delete.IconPadding"))));
            this.buttonX_Delete.Name = "buttonX_Delete";
            this.buttonX_Delete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Delete.Click += new System.EventHandler(this.buttonX_Delete_Click);
            // 
            // textBoxX_BarCode
            // 
            resources.ApplyResources(this.textBoxX_BarCode, "textBoxX_BarCode");
            this.textBoxX_BarCode.Border.Class = "TextBoxBorder";
            this.textBoxX_BarCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_BarCode.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_BarCode.ButtonCustom.DisplayPosition")));
            this.textBoxX_BarCode.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_BarCode.ButtonCustom.Image")));
            this.textBoxX_BarCode.ButtonCustom.Text = resources.GetString("textBoxX_BarCode.ButtonCustom.Text");
            this.textBoxX_BarCode.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_BarCode.ButtonCustom2.DisplayPosition")));
            this.textBoxX_BarCode.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_BarCode.ButtonCustom2.Image")));
            this.textBoxX_BarCode.ButtonCustom2.Text = resources.GetString("textBoxX_BarCode.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_BarCode, resources.GetString("textBoxX_BarCode.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_BarCode, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_BarCode.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_BarCode, ((int)(resources.GetObject("textBoxX_BarCode.IconPadding"))));
            this.textBoxX_BarCode.Name = "textBoxX_BarCode";
            // 
            // buttonX_Insert
            // 
            resources.ApplyResources(this.buttonX_Insert, "buttonX_Insert");
            this.buttonX_Insert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Insert.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.errorProvider1.SetError(this.buttonX_Insert, resources.GetString("buttonX_Insert.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_Insert, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_Insert.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_Insert, ((int)(resources.GetObject("buttonX_Insert.IconPadding"))));
            this.buttonX_Insert.Name = "buttonX_Insert";
            this.buttonX_Insert.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Insert.Click += new System.EventHandler(this.buttonX_Insert_Click);
            // 
            // DrugElectronicSupervisionCodeMarkForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "DrugElectronicSupervisionCodeMarkForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DrugElectronicSupervisionCodeMarkForm_FormClosing);
            this.Load += new System.EventHandler(this.DrugElectronicSupervisionCodeMarkForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DrugElectronicSupervisionCodeMarkForm_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DrugElectronicSupervisionCodeMarkForm_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.ButtonX buttonX_Close;
        private DevComponents.DotNetBar.ButtonX buttonX_Stop;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MaxMarkNum;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_LimitMarkNum;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_NotMarkCount;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.Controls.RichTextBoxEx richTextBoxEx_Message;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MarkStatue;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_SendStatue;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_ConnectStatue;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_PerTime;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_PerMarkCount;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_TotalTime;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_TotalMarkCount;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX buttonX_DataManage;
        private DevComponents.DotNetBar.ButtonX buttonX_Import;
        private DevComponents.DotNetBar.ButtonX buttonX_DataBaseSet;
        private DevComponents.DotNetBar.ButtonX buttonX_StartMark;
        private System.Windows.Forms.Timer timer_CheckTouchSign;
        private System.Windows.Forms.Timer timer_FreeCount;
        private System.Windows.Forms.Timer timer_WorkStatue;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevComponents.DotNetBar.ButtonX buttonX_ReSet;
        private DevComponents.DotNetBar.ButtonX buttonX_Select;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Remark;
        private DevComponents.DotNetBar.ButtonX buttonX_Delete;
        private System.Windows.Forms.ListBox listBox_InsertBarCode;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_BarCode;
        private DevComponents.DotNetBar.ButtonX buttonX_Insert;
        private DevComponents.DotNetBar.ButtonX buttonX_AffirmImport;
    }
}
