/*
 * Edits a line shape in a property panel. setobject casts the shape to HM_Line2D and copies its
 * start point, end point and length into numeric boxes. SetValue writes the boxes back to the
 * shape and then calls setobject again to refresh the view. A second tab lists the shape's vision
 * templates with check boxes; it is visible only when
 * GlobalManager.VisionModuleData.bAuthorty_Vision is set. When an item is checked, the ItemChecked
 * handler unchecks every other item, runs a match on a captured image if the matching objects are
 * present, and rebuilds the shape's template list from temp_VisionTemplateList. setobject must run
 * before SetValue or any handler, because they all read Line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorderia.Framework.Shapes;
using DrataTix;
namespace HM_PropertyGridView
{
    public class Line_PropertyGrid : PropertyGrid
    {
        private DevComponents.DotNetBar.LabelX labelX2_StartY;
        private DevComponents.DotNetBar.LabelX labelX1_StartX;
        private DevComponents.DotNetBar.LabelX labelX4_Location;
        private DevComponents.DotNetBar.LabelX labelX7_EndY;
        private DevComponents.DotNetBar.LabelX labelX8_EndX;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItem_VisionTemplateProperty;
        private System.Windows.Forms.ListView listView_VisionTemplateList;
        private DevComponents.DotNetBar.ButtonX buttonX_SetPos;

        private DevComponents.DotNetBar.PanelEx panelEx1;

        private DevComponents.DotNetBar.ButtonX buttonX_SetPosStyle;
        private NumericTextBox.NumericTextBox numeric_Length;
        private NumericTextBox.NumericTextBox numeric_EndY;
        private NumericTextBox.NumericTextBox numeric_EndX;
        private NumericTextBox.NumericTextBox numeric_StartY;
        private NumericTextBox.NumericTextBox numeric_StartX;

        /// <summary>
        /// Holds the bitmap captured in the ItemChecked handler, which is then passed to
        /// DoMatchProcess.
        /// </summary>
        private Bitmap CapImageDlg = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Scratch record that is filled field by field before each Add or Insert into
        /// temp_VisionTemplateList.
        /// </summary>
        Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new LorderiaShape.strVisionTemplateData(); 
        /// <summary>
        /// Working copy of the template list; SetValue and the ItemChecked handler rebuild it and
        /// then copy it into Line.VisionTemplateDataList.
        /// </summary>
        List<LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>(); 
        /// <summary>
        /// This field and dBackImageLocAngle receive the out location and angle from
        /// DoMatchProcess.
        /// </summary>
        Point BackImageLocPoint = new Point(0, 0);
        double dBackImageLocAngle = 0;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Line_PropertyGrid));
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.listView_VisionTemplateList = new System.Windows.Forms.ListView();
            this.tabItem_VisionTemplateProperty = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.numeric_Length = new NumericTextBox.NumericTextBox();
            this.numeric_EndY = new NumericTextBox.NumericTextBox();
            this.numeric_EndX = new NumericTextBox.NumericTextBox();
            this.numeric_StartY = new NumericTextBox.NumericTextBox();
            this.numeric_StartX = new NumericTextBox.NumericTextBox();
            this.buttonX_SetPosStyle = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_SetPos = new DevComponents.DotNetBar.ButtonX();
            this.labelX1_StartX = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX2_StartY = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX4_Location = new DevComponents.DotNetBar.LabelX();
            this.labelX8_EndX = new DevComponents.DotNetBar.LabelX();
            this.labelX7_EndY = new DevComponents.DotNetBar.LabelX();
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
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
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
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.SingleLineFit;
            this.tabControl1.Tabs.Add(this.tabItem1);
            this.tabControl1.Tabs.Add(this.tabItem_VisionTemplateProperty);
            // 
            // tabControlPanel1
            // 
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Controls.Add(this.numeric_Length);
            this.tabControlPanel1.Controls.Add(this.numeric_EndY);
            this.tabControlPanel1.Controls.Add(this.numeric_EndX);
            this.tabControlPanel1.Controls.Add(this.numeric_StartY);
            this.tabControlPanel1.Controls.Add(this.numeric_StartX);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPosStyle);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPos);
            this.tabControlPanel1.Controls.Add(this.labelX1_StartX);
            this.tabControlPanel1.Controls.Add(this.labelX2);
            this.tabControlPanel1.Controls.Add(this.labelX2_StartY);
            this.tabControlPanel1.Controls.Add(this.labelX1);
            this.tabControlPanel1.Controls.Add(this.labelX4_Location);
            this.tabControlPanel1.Controls.Add(this.labelX8_EndX);
            this.tabControlPanel1.Controls.Add(this.labelX7_EndY);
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
            // numeric_Length
            // 
            this.numeric_Length.AllowEmptyText = false;
            this.numeric_Length.AllowEqualToMaximumLimit = true;
            this.numeric_Length.AllowEqualToMinimumLimit = true;
            this.numeric_Length.AllowIntegersOnly = false;
            this.numeric_Length.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Length.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_Length, "numeric_Length");
            this.numeric_Length.MaximumAllowed = 3.402823E+38F;
            this.numeric_Length.MinimumAllowed = 0F;
            this.numeric_Length.Name = "numeric_Length";
            this.numeric_Length.NegativeNotAllowed = true;
            this.numeric_Length.ShowErrorMessageAtTextChange = true;
            this.numeric_Length.ShowScientificNotations = false;
            this.numeric_Length.ShowWatermarkText = true;
            this.numeric_Length.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Length.TextBoxValue = 0F;
            this.numeric_Length.TextFormat = "g5";
            this.numeric_Length.Tooltip = "";
            this.numeric_Length.WatermarkText = "";
            this.numeric_Length.ZeroNotAllowed = false;
            // 
            // numeric_EndY
            // 
            this.numeric_EndY.AllowEmptyText = false;
            this.numeric_EndY.AllowEqualToMaximumLimit = true;
            this.numeric_EndY.AllowEqualToMinimumLimit = true;
            this.numeric_EndY.AllowIntegersOnly = false;
            this.numeric_EndY.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_EndY.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_EndY, "numeric_EndY");
            this.numeric_EndY.MaximumAllowed = 3.402823E+38F;
            this.numeric_EndY.MinimumAllowed = -3.402823E+38F;
            this.numeric_EndY.Name = "numeric_EndY";
            this.numeric_EndY.NegativeNotAllowed = false;
            this.numeric_EndY.ShowErrorMessageAtTextChange = true;
            this.numeric_EndY.ShowScientificNotations = false;
            this.numeric_EndY.ShowWatermarkText = true;
            this.numeric_EndY.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_EndY.TextBoxValue = 0F;
            this.numeric_EndY.TextFormat = "g5";
            this.numeric_EndY.Tooltip = "";
            this.numeric_EndY.WatermarkText = "";
            this.numeric_EndY.ZeroNotAllowed = false;
            // 
            // numeric_EndX
            // 
            this.numeric_EndX.AllowEmptyText = false;
            this.numeric_EndX.AllowEqualToMaximumLimit = true;
            this.numeric_EndX.AllowEqualToMinimumLimit = true;
            this.numeric_EndX.AllowIntegersOnly = false;
            this.numeric_EndX.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_EndX.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_EndX, "numeric_EndX");
            this.numeric_EndX.MaximumAllowed = 3.402823E+38F;
            this.numeric_EndX.MinimumAllowed = -3.402823E+38F;
            this.numeric_EndX.Name = "numeric_EndX";
            this.numeric_EndX.NegativeNotAllowed = false;
            this.numeric_EndX.ShowErrorMessageAtTextChange = true;
            this.numeric_EndX.ShowScientificNotations = false;
            this.numeric_EndX.ShowWatermarkText = true;
            this.numeric_EndX.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_EndX.TextBoxValue = 0F;
            this.numeric_EndX.TextFormat = "g5";
            this.numeric_EndX.Tooltip = "";
            this.numeric_EndX.WatermarkText = "";
            this.numeric_EndX.ZeroNotAllowed = false;
            // 
            // numeric_StartY
            // 
            this.numeric_StartY.AllowEmptyText = false;
            this.numeric_StartY.AllowEqualToMaximumLimit = true;
            this.numeric_StartY.AllowEqualToMinimumLimit = true;
            this.numeric_StartY.AllowIntegersOnly = false;
            this.numeric_StartY.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_StartY.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_StartY, "numeric_StartY");
            this.numeric_StartY.MaximumAllowed = 3.402823E+38F;
            this.numeric_StartY.MinimumAllowed = -3.402823E+38F;
            this.numeric_StartY.Name = "numeric_StartY";
            this.numeric_StartY.NegativeNotAllowed = false;
            this.numeric_StartY.ShowErrorMessageAtTextChange = true;
            this.numeric_StartY.ShowScientificNotations = false;
            this.numeric_StartY.ShowWatermarkText = true;
            this.numeric_StartY.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_StartY.TextBoxValue = 0F;
            this.numeric_StartY.TextFormat = "g5";
            this.numeric_StartY.Tooltip = "";
            this.numeric_StartY.WatermarkText = "";
            this.numeric_StartY.ZeroNotAllowed = false;
            // 
            // numeric_StartX
            // 
            this.numeric_StartX.AllowEmptyText = false;
            this.numeric_StartX.AllowEqualToMaximumLimit = true;
            this.numeric_StartX.AllowEqualToMinimumLimit = true;
            this.numeric_StartX.AllowIntegersOnly = false;
            this.numeric_StartX.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_StartX.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_StartX, "numeric_StartX");
            this.numeric_StartX.MaximumAllowed = 3.402823E+38F;
            this.numeric_StartX.MinimumAllowed = -3.402823E+38F;
            this.numeric_StartX.Name = "numeric_StartX";
            this.numeric_StartX.NegativeNotAllowed = false;
            this.numeric_StartX.ShowErrorMessageAtTextChange = true;
            this.numeric_StartX.ShowScientificNotations = false;
            this.numeric_StartX.ShowWatermarkText = true;
            this.numeric_StartX.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_StartX.TextBoxValue = 0F;
            this.numeric_StartX.TextFormat = "g5";
            this.numeric_StartX.Tooltip = "";
            this.numeric_StartX.WatermarkText = "";
            this.numeric_StartX.ZeroNotAllowed = false;
            // 
            // buttonX_SetPosStyle
            // 
            this.buttonX_SetPosStyle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPosStyle.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonX_SetPosStyle, "buttonX_SetPosStyle");
            this.buttonX_SetPosStyle.Name = "buttonX_SetPosStyle";
            this.buttonX_SetPosStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX_SetPosStyle.Click += new System.EventHandler(this.buttonX_SetPosStyle_Click);
            // 
            // buttonX_SetPos
            // 
            this.buttonX_SetPos.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPos.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX_SetPos.Image = ((System.Drawing.Image)(resources.GetObject("buttonX_SetPos.Image")));
            resources.ApplyResources(this.buttonX_SetPos, "buttonX_SetPos");
            this.buttonX_SetPos.Name = "buttonX_SetPos";
            this.buttonX_SetPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX_SetPos.Click += new System.EventHandler(this.buttonX_SetPos_Click);
            // 
            // labelX1_StartX
            // 
            resources.ApplyResources(this.labelX1_StartX, "labelX1_StartX");
            this.labelX1_StartX.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1_StartX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1_StartX.Name = "labelX1_StartX";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // labelX2_StartY
            // 
            resources.ApplyResources(this.labelX2_StartY, "labelX2_StartY");
            this.labelX2_StartY.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2_StartY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2_StartY.Name = "labelX2_StartY";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // labelX4_Location
            // 
            resources.ApplyResources(this.labelX4_Location, "labelX4_Location");
            this.labelX4_Location.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX4_Location.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4_Location.Name = "labelX4_Location";
            this.labelX4_Location.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX8_EndX
            // 
            resources.ApplyResources(this.labelX8_EndX, "labelX8_EndX");
            this.labelX8_EndX.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX8_EndX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8_EndX.Name = "labelX8_EndX";
            // 
            // labelX7_EndY
            // 
            resources.ApplyResources(this.labelX7_EndY, "labelX7_EndY");
            this.labelX7_EndY.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX7_EndY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7_EndY.Name = "labelX7_EndY";
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // Line_PropertyGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "Line_PropertyGrid";
            this.tabControlPanel2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// The shape being edited, set by setobject; every other member casts it to HM_Line2D or
        /// reads its template data, so a null or non-line shape makes them throw.
        /// </summary>
        private Lorderia.Framework.Shapes.LorderiaShape Line;
        public Line_PropertyGrid()
        {
            InitializeComponent();
            // The template tab's visibility is decided once, here, from the global flag.
            if (GlobalManager.VisionModuleData.bAuthorty_Vision)
            {
                this.tabItem_VisionTemplateProperty.Visible = true;
            }
            else
            {
                this.tabItem_VisionTemplateProperty.Visible = false;
            }
        }
        public override Lorderia.Framework.Shapes.LorderiaShape getobject()
        {
            return Line;
        }

        public override void setobject(Lorderia.Framework.Shapes.LorderiaShape lorderia)
        {
            Line = lorderia;

            // Each value is cast to float because the boxes hold float values.
            this.numeric_StartX.TextBoxValue = (float)((HM_Line2D)Line).StartX;
            this.numeric_StartY.TextBoxValue = (float)((HM_Line2D)Line).StartY;
            this.numeric_EndX.TextBoxValue = (float)((HM_Line2D)Line).EndX;
            this.numeric_EndY.TextBoxValue = (float)((HM_Line2D)Line).EndY;
            this.numeric_Length.TextBoxValue = (float)((HM_Line2D)Line).LineLength;
          
            // Any m_SetPosStyle other than 0 shows PropertyResource._3, matching the 0/1 toggle in
            // buttonX_SetPosStyle_Click.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
            }

            //显示视觉匹配相关信息
            listView_VisionTemplateList.Clear();
            // The ListView.Clear call above also removes columns; with zero templates the list
            // simply stays empty.
            if (Line.VisionTemplateDataList.Count > 0)
            {
                listView_VisionTemplateList.ItemChecked -= listView_VisionTemplateList_ItemChecked;
                // BeginUpdate and EndUpdate suppress repainting while the items are added.
                listView_VisionTemplateList.BeginUpdate();
                for (int i = 0; i < Line.VisionTemplateDataList.Count; i++)
                {
                    System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(Line.VisionTemplateDataList[i].strTemplateName);
                    // Selected and Checked both come from bSelected, so a stored selection shows
                    // as a checked, highlighted item.
                    item.Selected = Line.VisionTemplateDataList[i].bSelected;
                    // Setting Checked would raise ItemChecked, so that handler is detached while
                    // this list is being filled.
                    item.Checked = Line.VisionTemplateDataList[i].bSelected;
                    listView_VisionTemplateList.Items.Add(item);
                }
                listView_VisionTemplateList.EndUpdate();
                // The handler is reattached only inside this branch, where it was also detached,
                // so it stays subscribed exactly once.
                listView_VisionTemplateList.ItemChecked += listView_VisionTemplateList_ItemChecked;
            }
        }

        private void button_SetValue_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Writes the boxes back only when the endpoints differ in X or Y and the length is
        /// nonzero; for example, start (0,0) with end (0,0), or any Length of 0, returns without
        /// touching the shape or the template list.
        /// </summary>
        public override void SetValue()
        {
            if ((numeric_StartX.TextBoxValue != numeric_EndX.TextBoxValue)
                || (numeric_StartY.TextBoxValue != numeric_EndY.TextBoxValue))
            {
            }
            else
            {
                return;
            }
            if (numeric_Length.TextBoxValue == 0)
            {
                return;
            }
            ((HM_Line2D)Line).StartX = numeric_StartX.TextBoxValue;
            ((HM_Line2D)Line).StartY = numeric_StartY.TextBoxValue;
            ((HM_Line2D)Line).EndX = numeric_EndX.TextBoxValue;
            ((HM_Line2D)Line).EndY = numeric_EndY.TextBoxValue;
            ((HM_Line2D)Line).LineLength = numeric_Length.TextBoxValue;
            // setobject reloads the boxes and rebuilds the list items from
            // Line.VisionTemplateDataList, so the loop below reads those rebuilt items, including
            // check changes the ItemChecked handler already stored there.
            setobject(Line);

            //保存视觉模板列表
            if (listView_VisionTemplateList.Items.Count > 0)
            {
                // Clearing first leaves one entry per list item, with nTemplateIndex 0, 1, 2 and
                // so on in display order.
                if (temp_VisionTemplateList.Count > 0)
                {
                    temp_VisionTemplateList.Clear();
                }
                for (int i = 0; i < listView_VisionTemplateList.Items.Count; i++)
                {
                    temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.Items[i].Text;
                    // The saved flag comes from the item's check box. The index
                    // is the item's position in the list.
                    temp_strVisionTemplateData.bSelected = listView_VisionTemplateList.Items[i].Checked;
                    temp_strVisionTemplateData.nTemplateIndex = i;
                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }
                // A new list is assigned so Line does not share the working list that later edits
                // change.
                Line.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
            }
        }

        #region 视觉模板相关
        /// <summary>
        /// Because SelectedItems[0].Selected is true, this checks the newly selected item, and
        /// setting Checked raises ItemChecked.
        /// </summary>
        void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            //单选时保持选中项与勾选状态一致
            if (listView_VisionTemplateList.SelectedItems.Count > 0 && !listView_VisionTemplateList.MultiSelect)
            {
                listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
            }
        }
        void listView_VisionTemplateList_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                try
                {
                    // Unchecking another item raises this handler again with Checked false, which
                    // deselects that item and rebuilds the template list once more.
                    foreach (System.Windows.Forms.ListViewItem item in listView_VisionTemplateList.CheckedItems)
                    {
                        if (item != e.Item)
                        {
                            item.Checked = false;
                            item.Selected = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                e.Item.Selected = true;//单选
                // The match runs only when both the camera dialog and the match interface are set;
                // the new capture replaces CapImageDlg.
                if (dlgCameraSetting != null && m_InterfaceVisionMatch != null)
                {
                    CapImageDlg = dlgCameraSetting.CatchBitmap();
                    m_InterfaceVisionMatch.DoMatchProcess(Line.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);
                }
            }
            else
            {
                e.Item.Selected = false;//全部不选
            }
      
            // Each checked item is compared by name with every stored template and written at that
            // template's index i; for example, with templates A, B and C and only B checked, the
            // working list becomes [A false, B true, C false].
            if (listView_VisionTemplateList.CheckedItems.Count > 0)
            {
                for (int j = 0; j < listView_VisionTemplateList.CheckedItems.Count; j++)
                {
                    for (int i = 0; i < Line.VisionTemplateDataList.Count; i++)
                    {
                        if (listView_VisionTemplateList.CheckedItems[j].Text != Line.VisionTemplateDataList[i].strTemplateName)
                        {
                            temp_strVisionTemplateData.strTemplateName = Line.VisionTemplateDataList[i].strTemplateName;
                            temp_strVisionTemplateData.bSelected = false;
                            temp_strVisionTemplateData.nTemplateIndex = i;
                            // On a first pass the working list grows by one entry per i, so
                            // nothing is removed and Insert at i equal to Count appends.
                            if (i < temp_VisionTemplateList.Count)
                            {
                                temp_VisionTemplateList.RemoveAt(i);
                            }
                            temp_VisionTemplateList.Insert(i, temp_strVisionTemplateData);
                        }
                        else
                        {
                            //保存勾选状态
                            temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.CheckedItems[j].Text;
                            temp_strVisionTemplateData.bSelected = true;
                            temp_strVisionTemplateData.nTemplateIndex = i;
                            if (i < temp_VisionTemplateList.Count)
                            {
                                temp_VisionTemplateList.RemoveAt(i);
                            }
                            // The model data below is taken from m_listVisionShapeModelData at the
                            // same index i, so that list must follow the template order.
                            temp_VisionTemplateList.Insert(i, temp_strVisionTemplateData);
                            //保存对应模板信息
                            if (m_InterfaceVisionMatch != null)
                                Line.m_visionShapeModelData = m_InterfaceVisionMatch.m_listVisionShapeModelData[i];
                        }
                    }
                }
            }
            else//全部没有勾选
            {
                // With nothing checked, every template is stored as unselected; entries are
                // replaced in place when the working list's size matches the list view item count,
                // and appended otherwise.
                int nTemplateCount = Line.VisionTemplateDataList.Count;
                for (int i = 0; i < nTemplateCount; i++)
                {
                    temp_strVisionTemplateData.strTemplateName = Line.VisionTemplateDataList[i].strTemplateName;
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
            // Copied into a new list, as in SetValue, so Line and the working list stay separate.
            Line.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
        }
        #endregion
        /// <summary>
        /// Opens the SetPosSystem dialog modally.
        /// </summary>
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            HM_PropertyGridView.HM_PropertyGrid.SetPosSystem SetPos_Dlg = new HM_PropertyGridView.HM_PropertyGrid.SetPosSystem();
            if (SetPos_Dlg.ShowDialog() == DialogResult.OK)
            {
            }
        }

        /// <summary>
        /// The button's current text, not the global value, decides the direction of the toggle; 0
        /// or 1 is written to the shared m_SetPosStyle, which setobject reads to choose the button
        /// text.
        /// </summary>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }
        }
    }
}
