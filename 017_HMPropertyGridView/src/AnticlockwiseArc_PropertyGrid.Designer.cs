using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using DrataTix;
using Lorderia.Framework.Hatch;

using HM_BLL_Action;
using CGlobalDataManager;
using OblaTia.Interface;

namespace HM_PropertyGridView
{
    public class AnticlockwiseArc_PropertyGrid : HM_PropertyGridView.PropertyGrid
    {
        private DevComponents.DotNetBar.LabelX labelX4_Radius;
        private DevComponents.DotNetBar.LabelX labelX1_CenterX;
        private DevComponents.DotNetBar.LabelX labelX5_StartAngle;
        private DevComponents.DotNetBar.LabelX labelX6_SweepAngle;
        private DevComponents.DotNetBar.LabelX labelX8_ArcProperty;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX1_CenterY;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX button_DeleHatch;
        private DevComponents.DotNetBar.ButtonX buttonHatch;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OutLine;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_HatchLine;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_HatchFirst;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OutLineFirst;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItem_VisionTemplateProperty;
        private System.Windows.Forms.ListView listView_VisionTemplateList;
        private DevComponents.DotNetBar.ButtonX buttonX_SetPos;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonX_SetPosStyle;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnticlockwiseArc_PropertyGrid));
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.listView_VisionTemplateList = new System.Windows.Forms.ListView();
            this.tabItem_VisionTemplateProperty = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.numeric_SweepAngle = new NumericTextBox.NumericTextBox();
            this.numeric_StartAngle = new NumericTextBox.NumericTextBox();
            this.numeric_Radius = new NumericTextBox.NumericTextBox();
            this.numeric_Y = new NumericTextBox.NumericTextBox();
            this.numeric_CentryX = new NumericTextBox.NumericTextBox();
            this.buttonX_SetPosStyle = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_SetPos = new DevComponents.DotNetBar.ButtonX();
            this.checkBox_HatchFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1_CenterY = new DevComponents.DotNetBar.LabelX();
            this.checkBox_OutLineFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1_CenterX = new DevComponents.DotNetBar.LabelX();
            this.checkBox_HatchLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_OutLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_DeleHatch = new DevComponents.DotNetBar.ButtonX();
            this.buttonHatch = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX4_Radius = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX5_StartAngle = new DevComponents.DotNetBar.LabelX();
            this.labelX8_ArcProperty = new DevComponents.DotNetBar.LabelX();
            this.labelX6_SweepAngle = new DevComponents.DotNetBar.LabelX();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.listView_VisionTemplateList);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.tabItem_VisionTemplateProperty;
            // 
            // listView_VisionTemplateList
            // 
            this.listView_VisionTemplateList.CheckBoxes = true;
            resources.ApplyResources(this.listView_VisionTemplateList, "listView_VisionTemplateList");
            this.listView_VisionTemplateList.MultiSelect = false;
            this.listView_VisionTemplateList.Name = "listView_VisionTemplateList";
            this.listView_VisionTemplateList.UseCompatibleStateImageBehavior = false;
            this.listView_VisionTemplateList.View = System.Windows.Forms.View.List;
            this.listView_VisionTemplateList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_VisionTemplateList_ItemChecked);
            this.listView_VisionTemplateList.SelectedIndexChanged += new System.EventHandler(this.listView_VisionTemplateList_SelectedIndexChanged);
            // 
            // tabItem_VisionTemplateProperty
            // 
            this.tabItem_VisionTemplateProperty.AttachedControl = this.tabControlPanel2;
            this.tabItem_VisionTemplateProperty.Name = "tabItem_VisionTemplateProperty";
            resources.ApplyResources(this.tabItem_VisionTemplateProperty, "tabItem_VisionTemplateProperty");
            this.tabItem_VisionTemplateProperty.Visible = false;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.Transparent;
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItem1);
            this.tabControl1.Tabs.Add(this.tabItem_VisionTemplateProperty);
            // 
            // tabControlPanel1
            // 
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Controls.Add(this.numeric_SweepAngle);
            this.tabControlPanel1.Controls.Add(this.numeric_StartAngle);
            this.tabControlPanel1.Controls.Add(this.numeric_Radius);
            this.tabControlPanel1.Controls.Add(this.numeric_Y);
            this.tabControlPanel1.Controls.Add(this.numeric_CentryX);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPosStyle);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPos);
            this.tabControlPanel1.Controls.Add(this.checkBox_HatchFirst);
            this.tabControlPanel1.Controls.Add(this.labelX1_CenterY);
            this.tabControlPanel1.Controls.Add(this.checkBox_OutLineFirst);
            this.tabControlPanel1.Controls.Add(this.labelX1_CenterX);
            this.tabControlPanel1.Controls.Add(this.checkBox_HatchLine);
            this.tabControlPanel1.Controls.Add(this.checkBox_OutLine);
            this.tabControlPanel1.Controls.Add(this.button_DeleHatch);
            this.tabControlPanel1.Controls.Add(this.buttonHatch);
            this.tabControlPanel1.Controls.Add(this.labelX1);
            this.tabControlPanel1.Controls.Add(this.labelX4_Radius);
            this.tabControlPanel1.Controls.Add(this.labelX7);
            this.tabControlPanel1.Controls.Add(this.labelX5_StartAngle);
            this.tabControlPanel1.Controls.Add(this.labelX8_ArcProperty);
            this.tabControlPanel1.Controls.Add(this.labelX6_SweepAngle);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabItem1;
            // 
            // numeric_SweepAngle
            // 
            this.numeric_SweepAngle.AllowEmptyText = false;
            this.numeric_SweepAngle.AllowEqualToMaximumLimit = true;
            this.numeric_SweepAngle.AllowEqualToMinimumLimit = true;
            this.numeric_SweepAngle.AllowIntegersOnly = false;
            this.numeric_SweepAngle.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_SweepAngle.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_SweepAngle, "numeric_SweepAngle");
            this.numeric_SweepAngle.MaximumAllowed = 3.4028E+38F;
            this.numeric_SweepAngle.MinimumAllowed = -3.4028E+38F;
            this.numeric_SweepAngle.Name = "numeric_SweepAngle";
            this.numeric_SweepAngle.NegativeNotAllowed = false;
            this.numeric_SweepAngle.ShowErrorMessageAtTextChange = true;
            this.numeric_SweepAngle.ShowScientificNotations = false;
            this.numeric_SweepAngle.ShowWatermarkText = true;
            this.numeric_SweepAngle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_SweepAngle.TextBoxValue = 0F;
            this.numeric_SweepAngle.TextFormat = "g5";
            this.numeric_SweepAngle.Tooltip = "";
            this.numeric_SweepAngle.WatermarkText = "";
            this.numeric_SweepAngle.ZeroNotAllowed = false;
            // 
            // numeric_StartAngle
            // 
            this.numeric_StartAngle.AllowEmptyText = false;
            this.numeric_StartAngle.AllowEqualToMaximumLimit = true;
            this.numeric_StartAngle.AllowEqualToMinimumLimit = true;
            this.numeric_StartAngle.AllowIntegersOnly = false;
            this.numeric_StartAngle.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_StartAngle.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_StartAngle, "numeric_StartAngle");
            this.numeric_StartAngle.MaximumAllowed = 3.4028E+38F;
            this.numeric_StartAngle.MinimumAllowed = -3.4028E+38F;
            this.numeric_StartAngle.Name = "numeric_StartAngle";
            this.numeric_StartAngle.NegativeNotAllowed = false;
            this.numeric_StartAngle.ShowErrorMessageAtTextChange = true;
            this.numeric_StartAngle.ShowScientificNotations = false;
            this.numeric_StartAngle.ShowWatermarkText = true;
            this.numeric_StartAngle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_StartAngle.TextBoxValue = 0F;
            this.numeric_StartAngle.TextFormat = "g5";
            this.numeric_StartAngle.Tooltip = "";
            this.numeric_StartAngle.WatermarkText = "";
            this.numeric_StartAngle.ZeroNotAllowed = false;
            // 
            // numeric_Radius
            // 
            this.numeric_Radius.AllowEmptyText = false;
            this.numeric_Radius.AllowEqualToMaximumLimit = true;
            this.numeric_Radius.AllowEqualToMinimumLimit = true;
            this.numeric_Radius.AllowIntegersOnly = false;
            this.numeric_Radius.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Radius.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_Radius, "numeric_Radius");
            this.numeric_Radius.MaximumAllowed = 3.4028E+38F;
            this.numeric_Radius.MinimumAllowed = -3.4028E+38F;
            this.numeric_Radius.Name = "numeric_Radius";
            this.numeric_Radius.NegativeNotAllowed = true;
            this.numeric_Radius.ShowErrorMessageAtTextChange = true;
            this.numeric_Radius.ShowScientificNotations = false;
            this.numeric_Radius.ShowWatermarkText = true;
            this.numeric_Radius.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Radius.TextBoxValue = 1F;
            this.numeric_Radius.TextFormat = "g5";
            this.numeric_Radius.Tooltip = "";
            this.numeric_Radius.WatermarkText = "";
            this.numeric_Radius.ZeroNotAllowed = true;
            // 
            // numeric_Y
            // 
            this.numeric_Y.AllowEmptyText = false;
            this.numeric_Y.AllowEqualToMaximumLimit = true;
            this.numeric_Y.AllowEqualToMinimumLimit = true;
            this.numeric_Y.AllowIntegersOnly = false;
            this.numeric_Y.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Y.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_Y, "numeric_Y");
            this.numeric_Y.MaximumAllowed = 3.4028E+38F;
            this.numeric_Y.MinimumAllowed = -3.4028E+38F;
            this.numeric_Y.Name = "numeric_Y";
            this.numeric_Y.NegativeNotAllowed = false;
            this.numeric_Y.ShowErrorMessageAtTextChange = true;
            this.numeric_Y.ShowScientificNotations = false;
            this.numeric_Y.ShowWatermarkText = true;
            this.numeric_Y.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Y.TextBoxValue = 0F;
            this.numeric_Y.TextFormat = "g5";
            this.numeric_Y.Tooltip = "";
            this.numeric_Y.WatermarkText = "";
            this.numeric_Y.ZeroNotAllowed = false;
            // 
            // numeric_CentryX
            // 
            this.numeric_CentryX.AllowEmptyText = false;
            this.numeric_CentryX.AllowEqualToMaximumLimit = true;
            this.numeric_CentryX.AllowEqualToMinimumLimit = true;
            this.numeric_CentryX.AllowIntegersOnly = false;
            this.numeric_CentryX.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_CentryX.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_CentryX, "numeric_CentryX");
            this.numeric_CentryX.MaximumAllowed = 3.4028E+38F;
            this.numeric_CentryX.MinimumAllowed = -3.4028E+38F;
            this.numeric_CentryX.Name = "numeric_CentryX";
            this.numeric_CentryX.NegativeNotAllowed = false;
            this.numeric_CentryX.ShowErrorMessageAtTextChange = true;
            this.numeric_CentryX.ShowScientificNotations = false;
            this.numeric_CentryX.ShowWatermarkText = true;
            this.numeric_CentryX.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_CentryX.TextBoxValue = 0F;
            this.numeric_CentryX.TextFormat = "g5";
            this.numeric_CentryX.Tooltip = "";
            this.numeric_CentryX.WatermarkText = "";
            this.numeric_CentryX.ZeroNotAllowed = false;
            // 
            // buttonX_SetPosStyle
            // 
            this.buttonX_SetPosStyle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPosStyle.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX_SetPosStyle, "buttonX_SetPosStyle");
            this.buttonX_SetPosStyle.Name = "buttonX_SetPosStyle";
            this.buttonX_SetPosStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_SetPosStyle.Click += new System.EventHandler(this.buttonX_SetPosStyle_Click);
            // 
            // buttonX_SetPos
            // 
            this.buttonX_SetPos.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPos.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_SetPos.Image = ((System.Drawing.Image)(resources.GetObject("buttonX_SetPos.Image")));
            resources.ApplyResources(this.buttonX_SetPos, "buttonX_SetPos");
            this.buttonX_SetPos.Name = "buttonX_SetPos";
            this.buttonX_SetPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_SetPos.Click += new System.EventHandler(this.buttonX_SetPos_Click);
            // 
            // checkBox_HatchFirst
            // 
            resources.ApplyResources(this.checkBox_HatchFirst, "checkBox_HatchFirst");
            this.checkBox_HatchFirst.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_HatchFirst.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_HatchFirst.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBox_HatchFirst.Name = "checkBox_HatchFirst";
            this.checkBox_HatchFirst.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_HatchFirst.CheckedChanged += new System.EventHandler(this.checkBox_HatchFirst_CheckedChanged);
            // 
            // labelX1_CenterY
            // 
            resources.ApplyResources(this.labelX1_CenterY, "labelX1_CenterY");
            this.labelX1_CenterY.BackColor = System.Drawing.Color.Transparent;
            this.labelX1_CenterY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1_CenterY.Name = "labelX1_CenterY";
            // 
            // checkBox_OutLineFirst
            // 
            resources.ApplyResources(this.checkBox_OutLineFirst, "checkBox_OutLineFirst");
            this.checkBox_OutLineFirst.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_OutLineFirst.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_OutLineFirst.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBox_OutLineFirst.Name = "checkBox_OutLineFirst";
            this.checkBox_OutLineFirst.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_OutLineFirst.CheckedChanged += new System.EventHandler(this.checkBox_OutLineFirst_CheckedChanged);
            // 
            // labelX1_CenterX
            // 
            resources.ApplyResources(this.labelX1_CenterX, "labelX1_CenterX");
            this.labelX1_CenterX.BackColor = System.Drawing.Color.Transparent;
            this.labelX1_CenterX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1_CenterX.Name = "labelX1_CenterX";
            // 
            // checkBox_HatchLine
            // 
            resources.ApplyResources(this.checkBox_HatchLine, "checkBox_HatchLine");
            this.checkBox_HatchLine.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_HatchLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_HatchLine.FocusCuesEnabled = false;
            this.checkBox_HatchLine.Name = "checkBox_HatchLine";
            this.checkBox_HatchLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_HatchLine.CheckedChanged += new System.EventHandler(this.checkBox_HatchLine_CheckedChanged);
            // 
            // checkBox_OutLine
            // 
            resources.ApplyResources(this.checkBox_OutLine, "checkBox_OutLine");
            this.checkBox_OutLine.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_OutLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_OutLine.FocusCuesEnabled = false;
            this.checkBox_OutLine.Name = "checkBox_OutLine";
            this.checkBox_OutLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_OutLine.CheckedChanged += new System.EventHandler(this.checkBox_OutLine_CheckedChanged);
            // 
            // button_DeleHatch
            // 
            this.button_DeleHatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_DeleHatch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_DeleHatch, "button_DeleHatch");
            this.button_DeleHatch.Name = "button_DeleHatch";
            this.button_DeleHatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_DeleHatch.Click += new System.EventHandler(this.button_DeleHatch_Click);
            // 
            // buttonHatch
            // 
            this.buttonHatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonHatch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonHatch, "buttonHatch");
            this.buttonHatch.Name = "buttonHatch";
            this.buttonHatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonHatch.Click += new System.EventHandler(this.buttonHatch_Click);
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // labelX4_Radius
            // 
            resources.ApplyResources(this.labelX4_Radius, "labelX4_Radius");
            this.labelX4_Radius.BackColor = System.Drawing.Color.Transparent;
            this.labelX4_Radius.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4_Radius.Name = "labelX4_Radius";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            // 
            // labelX5_StartAngle
            // 
            resources.ApplyResources(this.labelX5_StartAngle, "labelX5_StartAngle");
            this.labelX5_StartAngle.BackColor = System.Drawing.Color.Transparent;
            this.labelX5_StartAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5_StartAngle.Name = "labelX5_StartAngle";
            // 
            // labelX8_ArcProperty
            // 
            resources.ApplyResources(this.labelX8_ArcProperty, "labelX8_ArcProperty");
            this.labelX8_ArcProperty.BackColor = System.Drawing.Color.Transparent;
            this.labelX8_ArcProperty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8_ArcProperty.Name = "labelX8_ArcProperty";
            this.labelX8_ArcProperty.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX6_SweepAngle
            // 
            resources.ApplyResources(this.labelX6_SweepAngle, "labelX6_SweepAngle");
            this.labelX6_SweepAngle.BackColor = System.Drawing.Color.Transparent;
            this.labelX6_SweepAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6_SweepAngle.Name = "labelX6_SweepAngle";
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "AnticlockwiseArc_PropertyGrid";
            this.tabControlPanel2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        NumericTextBox.NumericTextBox numeric_SweepAngle;
        NumericTextBox.NumericTextBox numeric_StartAngle;
        NumericTextBox.NumericTextBox numeric_Radius;
        NumericTextBox.NumericTextBox numeric_Y;
        NumericTextBox.NumericTextBox numeric_CentryX;
        LorderiaShape anticlockwiseArc;
        private LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new LorderiaShape.strVisionTemplateData();
        private List<LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>();
        private Point BackImageLocPoint = new Point(0, 0);    //图象找到相对与初试给予的定位点的偏移
        private double dBackImageLocAngle = 0;
        Bitmap CapImageDlg;  //实际照片的格式
        public AnticlockwiseArc_PropertyGrid()
        {
            InitializeComponent();

            //如果是视觉用户，初始化视觉模板列表属性页面
            if (GlobalManager.VisionModuleData.bAuthorty_Vision)
            {
                tabItem_VisionTemplateProperty.Visible = true;                 
            }
            else
            {
                tabItem_VisionTemplateProperty.Visible = false;
            }
        }
        public override LorderiaShape getobject()
        {
            #region 获取数值
            return anticlockwiseArc;
            #endregion
        }
        public override void setobject(LorderiaShape lorderia)
        {
            anticlockwiseArc = lorderia;
            ((HM_Arc2D)anticlockwiseArc).RefreshLocationSystem();           
            
            if(GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_CentryX.TextBoxValue = (float)(((HM_Arc2D)anticlockwiseArc).LocationX);
                numeric_Y.TextBoxValue = (float)(((HM_Arc2D)anticlockwiseArc).LocationY);
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_Y.TextBoxValue = 0;
                numeric_CentryX.TextBoxValue = 0;
            }
         
            numeric_Radius.TextBoxValue = (float)(((HM_Arc2D)anticlockwiseArc).Radius);
            numeric_StartAngle.TextBoxValue = ((HM_Arc2D)anticlockwiseArc).StartAngle;
            numeric_SweepAngle.TextBoxValue = ((HM_Arc2D)anticlockwiseArc).SweepAngle;
            checkBox_OutLine.Checked = anticlockwiseArc.OutLine;
            checkBox_HatchLine.Checked = anticlockwiseArc.HatchLine;

            checkBox_OutLineFirst.Checked = anticlockwiseArc.bMarkOutLineFirst;
            checkBox_HatchFirst.Checked = !anticlockwiseArc.bMarkOutLineFirst;

            this.listView_VisionTemplateList.Clear();
            if (anticlockwiseArc.VisionTemplateDataList.Count > 0)
            {

                this.listView_VisionTemplateList.BeginUpdate();

                for (int m = 0; m < anticlockwiseArc.VisionTemplateDataList.Count; m++)
                {
                    System.Windows.Forms.ListViewItem li = new System.Windows.Forms.ListViewItem(anticlockwiseArc.VisionTemplateDataList[m].strTemplateName);

                    li.Selected = anticlockwiseArc.VisionTemplateDataList[m].bSelected;
                    li.Checked = anticlockwiseArc.VisionTemplateDataList[m].bSelected;

                    this.listView_VisionTemplateList.Items.Add(li);
                }

                this.listView_VisionTemplateList.EndUpdate();
            }
          
        }
        public override void SetValue()
        {
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                ((HM_Arc2D)anticlockwiseArc).LocationX = numeric_CentryX.TextBoxValue;
                ((HM_Arc2D)anticlockwiseArc).LocationY = numeric_Y.TextBoxValue;
            }
            else
            {
                ((HM_Arc2D)anticlockwiseArc).LocationX = ((HM_Arc2D)anticlockwiseArc).LocationX + numeric_CentryX.TextBoxValue;
                ((HM_Arc2D)anticlockwiseArc).LocationY = ((HM_Arc2D)anticlockwiseArc).LocationY + numeric_Y.TextBoxValue;
            }

            ((HM_Arc2D)anticlockwiseArc).Radius = numeric_Radius.TextBoxValue;
            ((HM_Arc2D)anticlockwiseArc).StartAngle = numeric_StartAngle.TextBoxValue;
            ((HM_Arc2D)anticlockwiseArc).SweepAngle = numeric_SweepAngle.TextBoxValue;
            anticlockwiseArc.FindExtents(new LORDERIAPointEx(), new LORDERIAPointEx());
            
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_CentryX.TextBoxValue = (float)(((HM_Arc2D)anticlockwiseArc).LocationX);
                numeric_Y.TextBoxValue = (float)(((HM_Arc2D)anticlockwiseArc).LocationY);
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_CentryX.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
            }

            anticlockwiseArc.IsCalHatchDate = true;

            if (listView_VisionTemplateList.Items.Count > 0)
            {
                if (temp_VisionTemplateList.Count > 0)
                {
                    temp_VisionTemplateList.Clear();
                }
                for (int m = 0; m < listView_VisionTemplateList.Items.Count; m++)
                {
                    temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.Items[m].Text;
                    temp_strVisionTemplateData.bSelected = listView_VisionTemplateList.Items[m].Checked;
                    temp_strVisionTemplateData.nTemplateIndex = m;
                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }
                anticlockwiseArc.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
            }
        }
      
        private void buttonHatch_Click(object sender, EventArgs e)
        {
            List<HatchPattern> patternlist = new List<HatchPattern>();
            I_UI_FillForm filldlg = new I_UI_FillForm();
            patternlist = anticlockwiseArc.PatternDataList;
            for (int i = 0; i < patternlist.Count; i++)
            {
                filldlg.PatternList.Add(patternlist[i]);
            }
            int result = 1;
            if (0 == patternlist.Count)
            {
                result = filldlg.ShowDialog(1);
            }
            else
            {
                result = filldlg.ShowDialog(0);
            }
            if (1 == result)
            {
                return;
            }
            else
            {
                List<LorderiaShape> LineList = new List<LorderiaShape>();
                LineList.Add(anticlockwiseArc);
                Action_Hatch action = new Action_Hatch();
                action.SetOldState(LineList);
                anticlockwiseArc.ClearHatchPatternList();
                //进行局部数据更新
                anticlockwiseArc.PatternDataList = filldlg.PatternList;
                anticlockwiseArc.IsCalHatchDate = true;
                action.SetNewState(LineList);
                Action_Base action_Base = action;
                action_Base.SetView(m_view);
                m_view.GetActionManager().AddAction(ref action_Base);
            }
        }
        private void button_DeleHatch_Click(object sender, EventArgs e)
        {
            List<LorderiaShape> LineList = new List<LorderiaShape>();

            LineList.Add(anticlockwiseArc);
            Action_Hatch action = new Action_Hatch();
            action.SetOldState(LineList);
            anticlockwiseArc.ClearHatchPatternList();
            anticlockwiseArc.PatternDataList = new List<HatchPattern>();
            action.SetNewState(LineList);
            Action_Base action_Base = action;
            action_Base.SetView(m_view);
            m_view.GetActionManager().AddAction(ref action_Base);
            m_view.Refresh();
        }
        private void checkBox_OutLine_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_OutLine.Checked)
            {
                anticlockwiseArc.OutLine = true;
            }
            else
            {
                anticlockwiseArc.OutLine = false;
            }
        }
        private void checkBox_HatchLine_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_HatchLine.Checked)
            {
                anticlockwiseArc.HatchLine = true;
            }
            else
            {
                anticlockwiseArc.HatchLine=false;
            }
        }


        private void checkBox_OutLineFirst_CheckedChanged(object sender, EventArgs e)
        {
            anticlockwiseArc.bMarkOutLineFirst = checkBox_OutLineFirst.Checked;
        }

        private void checkBox_HatchFirst_CheckedChanged(object sender, EventArgs e)
        {
            anticlockwiseArc.bMarkOutLineFirst = !checkBox_HatchFirst.Checked;
        }

        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView_VisionTemplateList.SelectedItems.Count > 0 && !listView_VisionTemplateList.MultiSelect)
            {
                listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
            }
        }

        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked == true)
            {
                try
                {

                    foreach (ListViewItem theChecked in listView_VisionTemplateList.CheckedItems)
                    {
                        if (theChecked != e.Item)
                        {
                            theChecked.Checked = false;
                            theChecked.Selected = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                e.Item.Selected = true;

                if (dlgCameraSetting != null && m_InterfaceVisionMatch != null)
                {
                    CapImageDlg = dlgCameraSetting.CatchBitmap();
                    Point BackCatchLocPoint = new Point(0, 0);
                    m_InterfaceVisionMatch.DoMatchProcess(anticlockwiseArc.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);
                }

            }
            else
            {
                e.Item.Selected = false;
            }


            if (temp_VisionTemplateList.Count != anticlockwiseArc.VisionTemplateDataList.Count)
            {
                temp_VisionTemplateList.Clear();
                temp_VisionTemplateList.AddRange(anticlockwiseArc.VisionTemplateDataList);
            }

            if (listView_VisionTemplateList.CheckedItems.Count > 0)
            {
                for (int k = 0; k < listView_VisionTemplateList.CheckedItems.Count; k++)
                {
                    for (int i = 0; i < anticlockwiseArc.VisionTemplateDataList.Count; i++)
                    {
                        if (listView_VisionTemplateList.CheckedItems[k].Text != anticlockwiseArc.VisionTemplateDataList[i].strTemplateName)
                        {
                            temp_strVisionTemplateData.strTemplateName = anticlockwiseArc.VisionTemplateDataList[i].strTemplateName;
                            temp_strVisionTemplateData.bSelected = false;
                            temp_strVisionTemplateData.nTemplateIndex = i;
                            temp_VisionTemplateList.RemoveAt(i);
                            temp_VisionTemplateList.Insert(i, temp_strVisionTemplateData);
                        }
                        else
                        {
                            temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.CheckedItems[k].Text;
                            temp_strVisionTemplateData.bSelected = true;
                            temp_strVisionTemplateData.nTemplateIndex = i;
                            temp_VisionTemplateList.RemoveAt(i);
                            temp_VisionTemplateList.Insert(i, temp_strVisionTemplateData);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < anticlockwiseArc.VisionTemplateDataList.Count; i++)
                {
                    temp_strVisionTemplateData.strTemplateName = anticlockwiseArc.VisionTemplateDataList[i].strTemplateName;
                    temp_strVisionTemplateData.bSelected = false;
                    temp_strVisionTemplateData.nTemplateIndex = i;
                    if (temp_VisionTemplateList.Count == listView_VisionTemplateList.Items.Count)
                    {
                        temp_VisionTemplateList.RemoveAt(i);
                        temp_VisionTemplateList.Insert(i, temp_strVisionTemplateData);
                    }
                    else
                    {
                        temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                    }
                }
            }
            anticlockwiseArc.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);

        }

        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
           HM_PropertyGrid.SetPosSystem  m_SetPosSystemForm = new HM_PropertyGrid.SetPosSystem();

            if (m_SetPosSystemForm.ShowDialog() == DialogResult.OK)
            {
                //重新计算数值
                ((HM_Arc2D)anticlockwiseArc).RefreshLocationSystem();

                //如果数值进行了更新
                if (buttonX_SetPosStyle.Text == PropertyResource._2)
                {
                    numeric_CentryX.TextBoxValue = (float)(((HM_Arc2D)anticlockwiseArc).LocationX);
                    numeric_Y.TextBoxValue = (float)(((HM_Arc2D)anticlockwiseArc).LocationY);
                }
                else
                {
                    numeric_CentryX.TextBoxValue = 0;
                    numeric_Y.TextBoxValue = 0;
                }
            }
                
        } 

        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_CentryX.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;

                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;                
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_CentryX.TextBoxValue = (float)(((HM_Arc2D)anticlockwiseArc).LocationX);
                numeric_Y.TextBoxValue = (float)(((HM_Arc2D)anticlockwiseArc).LocationY);

                GlobalManager.HM_GlobalData.m_SetPosStyle = 0; 
            }        
        }

    }
}
