using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using DrataTix;




namespace HM_PropertyGridView
{
    partial class Spiral_propertyGrid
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Spiral_propertyGrid));
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.listView_VisionTemplateList = new System.Windows.Forms.ListView();
            this.tabItem_VisionTemplateProperty = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.checkBox_Circle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.numeric_Out = new NumericTextBox.NumericTextBox();
            this.numeric_Pitch = new NumericTextBox.NumericTextBox();
            this.numeric_Inner = new NumericTextBox.NumericTextBox();
            this.numeric_Angle = new NumericTextBox.NumericTextBox();
            this.numeric_Y = new NumericTextBox.NumericTextBox();
            this.numeric_X = new NumericTextBox.NumericTextBox();
            this.checkBox_Out = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_Inner = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonX_SetPosStyle = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_SetPos = new DevComponents.DotNetBar.ButtonX();
            this.labelX1_SpiralProperty = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX2_CenterX = new DevComponents.DotNetBar.LabelX();
            this.labelX3_CenterY = new DevComponents.DotNetBar.LabelX();
            this.labelX9_Angle = new DevComponents.DotNetBar.LabelX();
            this.labelX5_InnerRadius = new DevComponents.DotNetBar.LabelX();
            this.labelX6_Pitch = new DevComponents.DotNetBar.LabelX();
            this.Lable7_Radius = new DevComponents.DotNetBar.LabelX();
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
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Controls.Add(this.listView_VisionTemplateList);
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
            resources.ApplyResources(this.listView_VisionTemplateList, "listView_VisionTemplateList");
            this.listView_VisionTemplateList.CheckBoxes = true;
            this.listView_VisionTemplateList.LabelEdit = true;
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
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackColor = System.Drawing.Color.Transparent;
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItem1);
            this.tabControl1.Tabs.Add(this.tabItem_VisionTemplateProperty);
            // 
            // tabControlPanel1
            // 
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Controls.Add(this.checkBox_Circle);
            this.tabControlPanel1.Controls.Add(this.numeric_Out);
            this.tabControlPanel1.Controls.Add(this.numeric_Pitch);
            this.tabControlPanel1.Controls.Add(this.numeric_Inner);
            this.tabControlPanel1.Controls.Add(this.numeric_Angle);
            this.tabControlPanel1.Controls.Add(this.numeric_Y);
            this.tabControlPanel1.Controls.Add(this.numeric_X);
            this.tabControlPanel1.Controls.Add(this.checkBox_Out);
            this.tabControlPanel1.Controls.Add(this.checkBox_Inner);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPosStyle);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPos);
            this.tabControlPanel1.Controls.Add(this.labelX1_SpiralProperty);
            this.tabControlPanel1.Controls.Add(this.labelX8);
            this.tabControlPanel1.Controls.Add(this.labelX2_CenterX);
            this.tabControlPanel1.Controls.Add(this.labelX3_CenterY);
            this.tabControlPanel1.Controls.Add(this.labelX9_Angle);
            this.tabControlPanel1.Controls.Add(this.labelX5_InnerRadius);
            this.tabControlPanel1.Controls.Add(this.labelX6_Pitch);
            this.tabControlPanel1.Controls.Add(this.Lable7_Radius);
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
            // checkBox_Circle
            // 
            resources.ApplyResources(this.checkBox_Circle, "checkBox_Circle");
            // 
            // 
            // 
            this.checkBox_Circle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Circle.Name = "checkBox_Circle";
            this.checkBox_Circle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // numeric_Out
            // 
            resources.ApplyResources(this.numeric_Out, "numeric_Out");
            this.numeric_Out.AllowEmptyText = false;
            this.numeric_Out.AllowEqualToMaximumLimit = true;
            this.numeric_Out.AllowEqualToMinimumLimit = true;
            this.numeric_Out.AllowIntegersOnly = false;
            this.numeric_Out.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Out.ErrorMessageShowingDelay = 500;
            this.numeric_Out.MaximumAllowed = 3.4028E+38F;
            this.numeric_Out.MinimumAllowed = -3.4028E+38F;
            this.numeric_Out.Name = "numeric_Out";
            this.numeric_Out.NegativeNotAllowed = true;
            this.numeric_Out.ShowErrorMessageAtTextChange = true;
            this.numeric_Out.ShowScientificNotations = false;
            this.numeric_Out.ShowWatermarkText = true;
            this.numeric_Out.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Out.TextBoxValue = 1F;
            this.numeric_Out.TextFormat = "g5";
            this.numeric_Out.Tooltip = "";
            this.numeric_Out.WatermarkText = "";
            this.numeric_Out.ZeroNotAllowed = true;
            // 
            // numeric_Pitch
            // 
            resources.ApplyResources(this.numeric_Pitch, "numeric_Pitch");
            this.numeric_Pitch.AllowEmptyText = false;
            this.numeric_Pitch.AllowEqualToMaximumLimit = true;
            this.numeric_Pitch.AllowEqualToMinimumLimit = true;
            this.numeric_Pitch.AllowIntegersOnly = false;
            this.numeric_Pitch.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Pitch.ErrorMessageShowingDelay = 500;
            this.numeric_Pitch.MaximumAllowed = 3.4028E+38F;
            this.numeric_Pitch.MinimumAllowed = 1E-05F;
            this.numeric_Pitch.Name = "numeric_Pitch";
            this.numeric_Pitch.NegativeNotAllowed = true;
            this.numeric_Pitch.ShowErrorMessageAtTextChange = true;
            this.numeric_Pitch.ShowScientificNotations = false;
            this.numeric_Pitch.ShowWatermarkText = true;
            this.numeric_Pitch.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Pitch.TextBoxValue = 0.1F;
            this.numeric_Pitch.TextFormat = "g5";
            this.numeric_Pitch.Tooltip = "";
            this.numeric_Pitch.WatermarkText = "";
            this.numeric_Pitch.ZeroNotAllowed = true;
            // 
            // numeric_Inner
            // 
            resources.ApplyResources(this.numeric_Inner, "numeric_Inner");
            this.numeric_Inner.AllowEmptyText = false;
            this.numeric_Inner.AllowEqualToMaximumLimit = true;
            this.numeric_Inner.AllowEqualToMinimumLimit = true;
            this.numeric_Inner.AllowIntegersOnly = false;
            this.numeric_Inner.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Inner.ErrorMessageShowingDelay = 500;
            this.numeric_Inner.MaximumAllowed = 3.4028E+38F;
            this.numeric_Inner.MinimumAllowed = -3.4028E+38F;
            this.numeric_Inner.Name = "numeric_Inner";
            this.numeric_Inner.NegativeNotAllowed = true;
            this.numeric_Inner.ShowErrorMessageAtTextChange = true;
            this.numeric_Inner.ShowScientificNotations = false;
            this.numeric_Inner.ShowWatermarkText = true;
            this.numeric_Inner.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Inner.TextBoxValue = 0F;
            this.numeric_Inner.TextFormat = "g5";
            this.numeric_Inner.Tooltip = "";
            this.numeric_Inner.WatermarkText = "";
            this.numeric_Inner.ZeroNotAllowed = false;
            // 
            // numeric_Angle
            // 
            resources.ApplyResources(this.numeric_Angle, "numeric_Angle");
            this.numeric_Angle.AllowEmptyText = false;
            this.numeric_Angle.AllowEqualToMaximumLimit = true;
            this.numeric_Angle.AllowEqualToMinimumLimit = true;
            this.numeric_Angle.AllowIntegersOnly = false;
            this.numeric_Angle.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Angle.ErrorMessageShowingDelay = 500;
            this.numeric_Angle.MaximumAllowed = 3.4028E+38F;
            this.numeric_Angle.MinimumAllowed = -3.4028E+38F;
            this.numeric_Angle.Name = "numeric_Angle";
            this.numeric_Angle.NegativeNotAllowed = false;
            this.numeric_Angle.ShowErrorMessageAtTextChange = true;
            this.numeric_Angle.ShowScientificNotations = false;
            this.numeric_Angle.ShowWatermarkText = true;
            this.numeric_Angle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Angle.TextBoxValue = 0F;
            this.numeric_Angle.TextFormat = "g5";
            this.numeric_Angle.Tooltip = "";
            this.numeric_Angle.WatermarkText = "";
            this.numeric_Angle.ZeroNotAllowed = false;
            // 
            // numeric_Y
            // 
            resources.ApplyResources(this.numeric_Y, "numeric_Y");
            this.numeric_Y.AllowEmptyText = false;
            this.numeric_Y.AllowEqualToMaximumLimit = true;
            this.numeric_Y.AllowEqualToMinimumLimit = true;
            this.numeric_Y.AllowIntegersOnly = false;
            this.numeric_Y.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Y.ErrorMessageShowingDelay = 500;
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
            // numeric_X
            // 
            resources.ApplyResources(this.numeric_X, "numeric_X");
            this.numeric_X.AllowEmptyText = false;
            this.numeric_X.AllowEqualToMaximumLimit = true;
            this.numeric_X.AllowEqualToMinimumLimit = true;
            this.numeric_X.AllowIntegersOnly = false;
            this.numeric_X.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_X.ErrorMessageShowingDelay = 500;
            this.numeric_X.MaximumAllowed = 3.4028E+38F;
            this.numeric_X.MinimumAllowed = -3.4028E+38F;
            this.numeric_X.Name = "numeric_X";
            this.numeric_X.NegativeNotAllowed = false;
            this.numeric_X.ShowErrorMessageAtTextChange = true;
            this.numeric_X.ShowScientificNotations = false;
            this.numeric_X.ShowWatermarkText = true;
            this.numeric_X.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_X.TextBoxValue = 0F;
            this.numeric_X.TextFormat = "g5";
            this.numeric_X.Tooltip = "";
            this.numeric_X.WatermarkText = "";
            this.numeric_X.ZeroNotAllowed = false;
            // 
            // checkBox_Out
            // 
            resources.ApplyResources(this.checkBox_Out, "checkBox_Out");
            // 
            // 
            // 
            this.checkBox_Out.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Out.Name = "checkBox_Out";
            this.checkBox_Out.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBox_Inner
            // 
            resources.ApplyResources(this.checkBox_Inner, "checkBox_Inner");
            // 
            // 
            // 
            this.checkBox_Inner.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_Inner.Name = "checkBox_Inner";
            this.checkBox_Inner.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonX_SetPosStyle
            // 
            resources.ApplyResources(this.buttonX_SetPosStyle, "buttonX_SetPosStyle");
            this.buttonX_SetPosStyle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPosStyle.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX_SetPosStyle.Name = "buttonX_SetPosStyle";
            this.buttonX_SetPosStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_SetPosStyle.Click += new System.EventHandler(this.buttonX_SetPosStyle_Click);
            // 
            // buttonX_SetPos
            // 
            resources.ApplyResources(this.buttonX_SetPos, "buttonX_SetPos");
            this.buttonX_SetPos.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPos.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX_SetPos.Image = ((System.Drawing.Image)(resources.GetObject("buttonX_SetPos.Image")));
            this.buttonX_SetPos.Name = "buttonX_SetPos";
            this.buttonX_SetPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_SetPos.Click += new System.EventHandler(this.buttonX_SetPos_Click);
            // 
            // labelX1_SpiralProperty
            // 
            resources.ApplyResources(this.labelX1_SpiralProperty, "labelX1_SpiralProperty");
            this.labelX1_SpiralProperty.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1_SpiralProperty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1_SpiralProperty.Name = "labelX1_SpiralProperty";
            this.labelX1_SpiralProperty.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Name = "labelX8";
            // 
            // labelX2_CenterX
            // 
            resources.ApplyResources(this.labelX2_CenterX, "labelX2_CenterX");
            this.labelX2_CenterX.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2_CenterX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2_CenterX.Name = "labelX2_CenterX";
            // 
            // labelX3_CenterY
            // 
            resources.ApplyResources(this.labelX3_CenterY, "labelX3_CenterY");
            this.labelX3_CenterY.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3_CenterY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3_CenterY.Name = "labelX3_CenterY";
            // 
            // labelX9_Angle
            // 
            resources.ApplyResources(this.labelX9_Angle, "labelX9_Angle");
            this.labelX9_Angle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX9_Angle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9_Angle.Name = "labelX9_Angle";
            // 
            // labelX5_InnerRadius
            // 
            resources.ApplyResources(this.labelX5_InnerRadius, "labelX5_InnerRadius");
            this.labelX5_InnerRadius.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX5_InnerRadius.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5_InnerRadius.Name = "labelX5_InnerRadius";
            // 
            // labelX6_Pitch
            // 
            resources.ApplyResources(this.labelX6_Pitch, "labelX6_Pitch");
            this.labelX6_Pitch.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX6_Pitch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6_Pitch.Name = "labelX6_Pitch";
            // 
            // Lable7_Radius
            // 
            resources.ApplyResources(this.Lable7_Radius, "Lable7_Radius");
            this.Lable7_Radius.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.Lable7_Radius.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Lable7_Radius.Name = "Lable7_Radius";
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // Spiral_propertyGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "Spiral_propertyGrid";
            this.tabControlPanel2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion





        #region private member 


        private DevComponents.DotNetBar.LabelX labelX9_Angle;
        private DevComponents.DotNetBar.LabelX Lable7_Radius;
        private DevComponents.DotNetBar.LabelX labelX6_Pitch;
        private DevComponents.DotNetBar.LabelX labelX5_InnerRadius;
        private DevComponents.DotNetBar.LabelX labelX3_CenterY;
        private DevComponents.DotNetBar.LabelX labelX2_CenterX;
        private DevComponents.DotNetBar.LabelX labelX1_SpiralProperty;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItem_VisionTemplateProperty;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private System.Windows.Forms.ListView listView_VisionTemplateList;
        private DevComponents.DotNetBar.ButtonX buttonX_SetPos;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonX_SetPosStyle;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Out;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Inner;
        private NumericTextBox.NumericTextBox numeric_Out;
        private NumericTextBox.NumericTextBox numeric_Pitch;
        private NumericTextBox.NumericTextBox numeric_Inner;
        private NumericTextBox.NumericTextBox numeric_Angle;
        private NumericTextBox.NumericTextBox numeric_Y;
        private NumericTextBox.NumericTextBox numeric_X;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Circle;


        #endregion

    }


}
