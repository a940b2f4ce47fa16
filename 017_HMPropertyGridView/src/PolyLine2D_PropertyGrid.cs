/*
 * Provides a property panel for editing one polyline shape: setobject loads the shape's position,
 * size, lock, outline, hatch and template states into the controls, and SetValue writes the
 * position and size back, refreshes the shape and reloads the boxes. The check boxes, the lock
 * button and the template list write into the shape as soon as they change. The hatch buttons
 * replace the shape's patterns between an old-state and a new-state snapshot that is pushed to the
 * view's action manager. The field ety is shared by every handler and is only set by setobject, so
 * setobject must run before any control is used. The global m_SetPosStyle value decides whether
 * the X and Y boxes hold an absolute location or an offset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Hatch;
using OblaTia.Interface;
using NumericTextBox;
using System.Threading;


using OblaTia;

//图片匹配
using DrataTix;
using HM_BLL_Action;

using CGlobalDataManager;

namespace HM_PropertyGridView
{
    /// <summary>
    /// PolyLine2D PropertyGrid
    /// </summary>
    public class PolyLine2D_PropertyGrid : PropertyGrid
    {
        /// <summary>
        /// Holds the tab items created with it in InitializeComponent, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null; 

        private DevComponents.DotNetBar.LabelX labelX1_Polyline2DProperty;
        private DevComponents.DotNetBar.ButtonX button_DeleHatch;
        private DevComponents.DotNetBar.ButtonX buttonHatch;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OutLine;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_HatchLine;
        private DevComponents.DotNetBar.ButtonX buttonX_Lock;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX7_Width;
        private DevComponents.DotNetBar.LabelX labelX6_Height;
        private LabelX labelX3_LocationY;
        private LabelX labelX2_LocationX;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_HatchFirst;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OutLineFirst;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private TabControlPanel tabControlPanel2;
        private TabItem tabItem_VisionTemplateProperty;
        private TabControlPanel tabControlPanel1;
        private TabItem tabItem1;
        private ListView listView_VisionTemplateList;
        private ButtonX buttonX_SetPos;
        private PanelEx panelEx1;
        private ButtonX buttonX_SetPosStyle;
        private NumericTextBox.NumericTextBox numeric_Width;
        private NumericTextBox.NumericTextBox numeric_Height;
        private NumericTextBox.NumericTextBox numeric_Y;
        private NumericTextBox.NumericTextBox numeric_X;
        /// <summary>
        /// Set only by the KeyPress handlers to record which size box was typed in last. Each
        /// TextChanged handler rescales the other box only when its own box was typed in, so the
        /// rescale it causes does not bounce back.
        /// </summary>
        private bool m_HeightChange = false;
        private bool m_WidthChange = false;
        /// <summary>
        /// Frame captured when a template is checked, then handed to the matching call.
        /// </summary>
        private Bitmap CapImageDlg = null;
        /// <summary>
        /// Shape being edited, assigned in setobject; the handlers cast it to HM_PolyLine2D
        /// wherever position, size or the lock flag are used.
        /// </summary>
        private LorderiaShape ety;

        /// <summary>
        /// One scratch value, refilled field by field before each entry is added to or inserted
        /// into the working list.
        /// </summary>
        LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new LorderiaShape.strVisionTemplateData();
        /// <summary>
        /// Working list of template names, selection flags and indexes; the shape always receives a
        /// new list copied from it, not the list itself.
        /// </summary>
        List<LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>();

        /// <summary>
        /// Together with dBackImageLocAngle, receives the location and angle returned by
        /// DoMatchProcess; only written in this class.
        /// </summary>
        private Point BackImageLocPoint = new Point(0, 0);
        private double dBackImageLocAngle = 0.0;

        /// <summary>
        /// 初始化 PolyLine2D PropertyGrid 类的新实例。
        /// </summary>
        public PolyLine2D_PropertyGrid()
        {
            // The designer creates the template tab hidden; the global flag is read once here, so
            // the tab's visibility is fixed when the panel is built.
            InitializeComponent();

            if (GlobalManager.VisionModuleData.bAuthorty_Vision)
            {
                this.tabItem_VisionTemplateProperty.Visible = true;
            }
            else
            {
                this.tabItem_VisionTemplateProperty.Visible = false;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit dispose, then lets the base
            // class release the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Designer layout: the width and height boxes reject negatives while X and Y allow them,
        /// only the size boxes get TextChanged and KeyPress handlers, and the template list has
        /// check boxes with MultiSelect off, which the selection handler tests.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolyLine2D_PropertyGrid));
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.numeric_Width = new NumericTextBox.NumericTextBox();
            this.numeric_Height = new NumericTextBox.NumericTextBox();
            this.numeric_Y = new NumericTextBox.NumericTextBox();
            this.numeric_X = new NumericTextBox.NumericTextBox();
            this.buttonX_SetPosStyle = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_SetPos = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_Lock = new DevComponents.DotNetBar.ButtonX();
            this.checkBox_HatchFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1_Polyline2DProperty = new DevComponents.DotNetBar.LabelX();
            this.checkBox_OutLineFirst = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonHatch = new DevComponents.DotNetBar.ButtonX();
            this.button_DeleHatch = new DevComponents.DotNetBar.ButtonX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_OutLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_HatchLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2_LocationX = new DevComponents.DotNetBar.LabelX();
            this.labelX3_LocationY = new DevComponents.DotNetBar.LabelX();
            this.labelX6_Height = new DevComponents.DotNetBar.LabelX();
            this.labelX7_Width = new DevComponents.DotNetBar.LabelX();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.listView_VisionTemplateList = new System.Windows.Forms.ListView();
            this.tabItem_VisionTemplateProperty = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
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
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Flat;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItem1);
            this.tabControl1.Tabs.Add(this.tabItem_VisionTemplateProperty);
            // 
            // tabControlPanel1
            // 
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Controls.Add(this.numeric_Width);
            this.tabControlPanel1.Controls.Add(this.numeric_Height);
            this.tabControlPanel1.Controls.Add(this.numeric_Y);
            this.tabControlPanel1.Controls.Add(this.numeric_X);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPosStyle);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPos);
            this.tabControlPanel1.Controls.Add(this.buttonX_Lock);
            this.tabControlPanel1.Controls.Add(this.checkBox_HatchFirst);
            this.tabControlPanel1.Controls.Add(this.labelX1_Polyline2DProperty);
            this.tabControlPanel1.Controls.Add(this.checkBox_OutLineFirst);
            this.tabControlPanel1.Controls.Add(this.buttonHatch);
            this.tabControlPanel1.Controls.Add(this.button_DeleHatch);
            this.tabControlPanel1.Controls.Add(this.labelX9);
            this.tabControlPanel1.Controls.Add(this.checkBox_OutLine);
            this.tabControlPanel1.Controls.Add(this.labelX8);
            this.tabControlPanel1.Controls.Add(this.checkBox_HatchLine);
            this.tabControlPanel1.Controls.Add(this.labelX2_LocationX);
            this.tabControlPanel1.Controls.Add(this.labelX3_LocationY);
            this.tabControlPanel1.Controls.Add(this.labelX6_Height);
            this.tabControlPanel1.Controls.Add(this.labelX7_Width);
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
            // numeric_Width
            // 
            this.numeric_Width.AllowEmptyText = false;
            this.numeric_Width.AllowEqualToMaximumLimit = true;
            this.numeric_Width.AllowEqualToMinimumLimit = true;
            this.numeric_Width.AllowIntegersOnly = false;
            this.numeric_Width.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Width.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_Width, "numeric_Width");
            this.numeric_Width.MaximumAllowed = 3.4028E+38F;
            this.numeric_Width.MinimumAllowed = -3.4028E+38F;
            this.numeric_Width.Name = "numeric_Width";
            this.numeric_Width.NegativeNotAllowed = true;
            this.numeric_Width.ShowErrorMessageAtTextChange = true;
            this.numeric_Width.ShowScientificNotations = false;
            this.numeric_Width.ShowWatermarkText = true;
            this.numeric_Width.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Width.TextBoxValue = 0F;
            this.numeric_Width.TextFormat = "g5";
            this.numeric_Width.Tooltip = "";
            this.numeric_Width.WatermarkText = "";
            this.numeric_Width.ZeroNotAllowed = false;
            this.numeric_Width.TextChanged += new System.EventHandler(this.numeric_Width_TextChanged);
            this.numeric_Width.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numeric_Width_KeyPress);
            // 
            // numeric_Height
            // 
            this.numeric_Height.AllowEmptyText = false;
            this.numeric_Height.AllowEqualToMaximumLimit = true;
            this.numeric_Height.AllowEqualToMinimumLimit = true;
            this.numeric_Height.AllowIntegersOnly = false;
            this.numeric_Height.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Height.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_Height, "numeric_Height");
            this.numeric_Height.MaximumAllowed = 3.4028E+38F;
            this.numeric_Height.MinimumAllowed = -3.4028E+38F;
            this.numeric_Height.Name = "numeric_Height";
            this.numeric_Height.NegativeNotAllowed = true;
            this.numeric_Height.ShowErrorMessageAtTextChange = true;
            this.numeric_Height.ShowScientificNotations = false;
            this.numeric_Height.ShowWatermarkText = true;
            this.numeric_Height.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Height.TextBoxValue = 0F;
            this.numeric_Height.TextFormat = "g5";
            this.numeric_Height.Tooltip = "";
            this.numeric_Height.WatermarkText = "";
            this.numeric_Height.ZeroNotAllowed = false;
            this.numeric_Height.TextChanged += new System.EventHandler(this.numeric_Height_TextChanged);
            this.numeric_Height.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numeric_Height_KeyPress);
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
            // numeric_X
            // 
            this.numeric_X.AllowEmptyText = false;
            this.numeric_X.AllowEqualToMaximumLimit = true;
            this.numeric_X.AllowEqualToMinimumLimit = true;
            this.numeric_X.AllowIntegersOnly = false;
            this.numeric_X.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_X.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_X, "numeric_X");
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
            // buttonX_SetPosStyle
            // 
            this.buttonX_SetPosStyle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPosStyle.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.buttonX_SetPosStyle, "buttonX_SetPosStyle");
            this.buttonX_SetPosStyle.Name = "buttonX_SetPosStyle";
            this.buttonX_SetPosStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_SetPosStyle.Click += new System.EventHandler(this.buttonX_SetPosStyle_Click);
            // 
            // buttonX_SetPos
            // 
            this.buttonX_SetPos.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPos.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX_SetPos.Image = ((System.Drawing.Image)(resources.GetObject("buttonX_SetPos.Image")));
            resources.ApplyResources(this.buttonX_SetPos, "buttonX_SetPos");
            this.buttonX_SetPos.Name = "buttonX_SetPos";
            this.buttonX_SetPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_SetPos.Click += new System.EventHandler(this.buttonX_SetPos_Click);
            // 
            // buttonX_Lock
            // 
            this.buttonX_Lock.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Lock.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.buttonX_Lock, "buttonX_Lock");
            this.buttonX_Lock.Name = "buttonX_Lock";
            this.buttonX_Lock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Lock.Click += new System.EventHandler(this.buttonX_Lock_Click);
            // 
            // checkBox_HatchFirst
            // 
            resources.ApplyResources(this.checkBox_HatchFirst, "checkBox_HatchFirst");
            this.checkBox_HatchFirst.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBox_HatchFirst.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_HatchFirst.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBox_HatchFirst.Name = "checkBox_HatchFirst";
            this.checkBox_HatchFirst.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_HatchFirst.CheckedChanged += new System.EventHandler(this.checkBox_HatchFirst_CheckedChanged);
            // 
            // labelX1_Polyline2DProperty
            // 
            resources.ApplyResources(this.labelX1_Polyline2DProperty, "labelX1_Polyline2DProperty");
            this.labelX1_Polyline2DProperty.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1_Polyline2DProperty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1_Polyline2DProperty.Name = "labelX1_Polyline2DProperty";
            this.labelX1_Polyline2DProperty.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // checkBox_OutLineFirst
            // 
            resources.ApplyResources(this.checkBox_OutLineFirst, "checkBox_OutLineFirst");
            this.checkBox_OutLineFirst.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBox_OutLineFirst.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_OutLineFirst.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBox_OutLineFirst.Name = "checkBox_OutLineFirst";
            this.checkBox_OutLineFirst.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_OutLineFirst.CheckedChanged += new System.EventHandler(this.checkBox_OutLineFirst_CheckedChanged);
            // 
            // buttonHatch
            // 
            this.buttonHatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonHatch.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.buttonHatch, "buttonHatch");
            this.buttonHatch.Name = "buttonHatch";
            this.buttonHatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonHatch.Click += new System.EventHandler(this.buttonHatch_Click);
            // 
            // button_DeleHatch
            // 
            this.button_DeleHatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_DeleHatch.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.button_DeleHatch, "button_DeleHatch");
            this.button_DeleHatch.Name = "button_DeleHatch";
            this.button_DeleHatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_DeleHatch.Click += new System.EventHandler(this.button_DeleHatch_Click);
            // 
            // labelX9
            // 
            this.labelX9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.Name = "labelX9";
            // 
            // checkBox_OutLine
            // 
            resources.ApplyResources(this.checkBox_OutLine, "checkBox_OutLine");
            this.checkBox_OutLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBox_OutLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_OutLine.FocusCuesEnabled = false;
            this.checkBox_OutLine.Name = "checkBox_OutLine";
            this.checkBox_OutLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_OutLine.CheckedChanged += new System.EventHandler(this.checkBox_OutLine_CheckedChanged);
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            // 
            // checkBox_HatchLine
            // 
            resources.ApplyResources(this.checkBox_HatchLine, "checkBox_HatchLine");
            this.checkBox_HatchLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBox_HatchLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_HatchLine.FocusCuesEnabled = false;
            this.checkBox_HatchLine.Name = "checkBox_HatchLine";
            this.checkBox_HatchLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_HatchLine.CheckedChanged += new System.EventHandler(this.checkBox_HatchLine_CheckedChanged);
            // 
            // labelX2_LocationX
            // 
            resources.ApplyResources(this.labelX2_LocationX, "labelX2_LocationX");
            this.labelX2_LocationX.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2_LocationX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2_LocationX.Name = "labelX2_LocationX";
            // 
            // labelX3_LocationY
            // 
            resources.ApplyResources(this.labelX3_LocationY, "labelX3_LocationY");
            this.labelX3_LocationY.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3_LocationY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3_LocationY.Name = "labelX3_LocationY";
            this.labelX3_LocationY.Click += new System.EventHandler(this.labelX3_LocationY_Click);
            // 
            // labelX6_Height
            // 
            resources.ApplyResources(this.labelX6_Height, "labelX6_Height");
            this.labelX6_Height.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX6_Height.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6_Height.Name = "labelX6_Height";
            // 
            // labelX7_Width
            // 
            resources.ApplyResources(this.labelX7_Width, "labelX7_Width");
            this.labelX7_Width.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX7_Width.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7_Width.Name = "labelX7_Width";
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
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
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "PolyLine2D_PropertyGrid";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.tabControlPanel2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 初始化属性

        /// <summary>
        /// 获取当前编辑的图形对象。
        /// </summary>
        /// <returns>LorderiaShape</returns>
        public override LorderiaShape getobject()
        {
            // Returns null until setobject has run.
            return ety;
        }

        /// <summary>
        /// 设置 PolyLine2D PropertyGrid 类的属性。
        /// </summary>
        /// <param name="lorderia">LorderiaShape</param>
        public override void setobject(LorderiaShape lorderia)
        {
            // RefreshLocationSystem is called before LocationX and LocationY are read for display.
            ety = lorderia;
            (ety as HM_PolyLine2D).RefreshLocationSystem();

            //设置位置
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                // Style 0 shows the shape's own location; any other style shows zero offsets that
                // SetValue adds to the location.
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = (float)(ety as HM_PolyLine2D).LocationX;
                numeric_Y.TextBoxValue = (float)(ety as HM_PolyLine2D).LocationY;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
            }

            //设置大小
            numeric_Height.TextBoxValue = (float)(ety as HM_PolyLine2D).Height;
            // Assigning a size box raises its TextChanged handler; width is set after height, so
            // if the lock rescales width from the height it is still overwritten with the shape's
            // stored width.
            numeric_Width.TextBoxValue = (float)(ety as HM_PolyLine2D).Width;

            //设置锁的锁定状态
            if ((ety as HM_PolyLine2D).EqualFlag == false)
            {
                // The lock icon mirrors EqualFlag, which the size handlers read to keep the aspect
                // ratio.
                buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Unlock;
            }
            else
            {
                buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Lock;
            }

            //线条级优先级设置
            checkBox_OutLineFirst.Checked = ety.bMarkOutLineFirst;
            // The two radio-style boxes are set to opposite values, and their CheckedChanged
            // handlers write the same value back into bMarkOutLineFirst.
            checkBox_HatchFirst.Checked = !ety.bMarkOutLineFirst;

            //绘制外轮廓线
            checkBox_OutLine.Checked = ety.OutLine;
            //绘制内填充
            checkBox_HatchLine.Checked = ety.HatchLine;

            // Cleared even when the new shape has no templates, so items from a previously shown
            // shape do not remain.
            this.listView_VisionTemplateList.Clear();
            if (ety.VisionTemplateDataList.Count > 0)
            {
                //Vision视觉模板列表显示
                this.listView_VisionTemplateList.Clear();
                this.listView_VisionTemplateList.BeginUpdate();
                for (int i = 0; i < ety.VisionTemplateDataList.Count; i++)
                {
                    // Each template name becomes one item, with both selection and check mark
                    // taken from bSelected.
                    ListViewItem item = new ListViewItem(ety.VisionTemplateDataList[i].strTemplateName);
                    item.Selected = ety.VisionTemplateDataList[i].bSelected;
                    item.Checked = ety.VisionTemplateDataList[i].bSelected;
                    this.listView_VisionTemplateList.Items.Add(item);
                }
                this.listView_VisionTemplateList.EndUpdate();
            }

        }
        #endregion

        /// <summary>
        /// SetValue
        /// </summary>
        public override void SetValue()
        {
            //设置位置
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                (ety as HM_PolyLine2D).LocationX = numeric_X.TextBoxValue;
                (ety as HM_PolyLine2D).LocationY = numeric_Y.TextBoxValue;
            }
            else
            {
                (ety as HM_PolyLine2D).LocationX = (ety as HM_PolyLine2D).LocationX + numeric_X.TextBoxValue;
                (ety as HM_PolyLine2D).LocationY = (ety as HM_PolyLine2D).LocationY + numeric_Y.TextBoxValue;
            }

            //设置大小
            (ety as HM_PolyLine2D).Height = numeric_Height.TextBoxValue;
            (ety as HM_PolyLine2D).Width = numeric_Width.TextBoxValue;

            (ety as HM_PolyLine2D).RefreshData();

            //重新显示
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                // After RefreshData the boxes are reloaded; in offset mode X and Y go back to 0.
                // For example, LocationX 10 with offset 5 becomes 15, and the box returns to 0 so
                // a second SetValue does not add 5 again.
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = (float)(ety as HM_PolyLine2D).LocationX;
                numeric_Y.TextBoxValue = (float)(ety as HM_PolyLine2D).LocationY;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
            }

            // Size boxes show what the shape holds after RefreshData, not the typed values.
            numeric_Height.TextBoxValue = (float)(ety as HM_PolyLine2D).Height;
            numeric_Width.TextBoxValue = (float)(ety as HM_PolyLine2D).Width;

            // Set after the geometry change, as the hatch handlers also set it after changing
            // patterns.
            ety.IsCalHatchDate = true;


            // Vision视觉模板项目列表选择
            if (this.listView_VisionTemplateList.Items.Count > 0)
            {
                // Rebuilds the working list from the list view: item i gives the name, its check
                // mark gives bSelected, and i becomes nTemplateIndex.
                if (temp_VisionTemplateList.Count > 0)
                {
                    temp_VisionTemplateList.Clear();
                }

                for (int i = 0; i < this.listView_VisionTemplateList.Items.Count; i++)
                {
                    temp_strVisionTemplateData.strTemplateName = this.listView_VisionTemplateList.Items[i].Text;
                    temp_strVisionTemplateData.bSelected = this.listView_VisionTemplateList.Items[i].Checked;
                    temp_strVisionTemplateData.nTemplateIndex = i;
                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }

                // The shape is given a copy of this panel's list.
                ety.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
            }
            
        }

        /// <summary>
        /// “填充/编辑”按钮的鼠标单击事件处理程序
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件数据</param>
        private void buttonHatch_Click(object sender, EventArgs e)
        {
            List<HatchPattern> tPatterns = new List<HatchPattern>();
            I_UI_FillForm filldlg = new I_UI_FillForm();
            tPatterns = ety.PatternDataList;
            for (int i = 0; i < tPatterns.Count; i++)
            {
                // Copies the shape's patterns into the dialog's own list one by one before it
                // opens.
                filldlg.PatternList.Add(tPatterns[i]);
            }
            // The dialog opens with 1 when the shape has no patterns yet and with 0 when existing
            // patterns are being edited. Only a result of 0 (OK) applies the change.
            int bTestOK = 1;
            if (0 == tPatterns.Count)
            {
                bTestOK = (int)filldlg.ShowDialog(1);
            }
            else
            {
                bTestOK = (int)filldlg.ShowDialog(0);
            }
            if (0 == bTestOK)
            {
                // 添加动态操作
                List<LorderiaShape> Currshapes = new List<LorderiaShape>();
                // The same list holding ety is passed to SetOldState before the change and to
                // SetNewState after it; calling both on the same side of the change would record
                // two identical states.
                Currshapes.Add(ety);
                Action_Hatch temp = new Action_Hatch();
                temp.SetOldState(Currshapes);

                #region 敏捷拆分代码
                // Existing patterns are cleared before the dialog's list is assigned in their
                // place.
                ety.ClearHatchPatternList();
                ety.PatternDataList = filldlg.PatternList;
                ety.IsCalHatchDate = true;
                #endregion

                temp.SetNewState(Currshapes);
                Action_Base action = temp;
                // The action must be bound to the view before it is added to that view's action
                // manager.
                action.SetView(m_view);
                m_view.GetActionManager().AddAction(ref action);
            }
        }

        /// <summary>
        /// “清除”按钮的鼠标单击事件处理程序
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件数据</param>
        private void button_DeleHatch_Click(object sender, EventArgs e)
        {
            // Same old-state and new-state sequence as the hatch button, but with no dialog, so
            // the patterns are always replaced by an empty list.
            List<LorderiaShape> Currshapes = new List<LorderiaShape>();
            Currshapes.Add(ety);
            Action_Hatch temp = new Action_Hatch();
            temp.SetOldState(Currshapes);

            #region 敏捷项目拆解
            ety.ClearHatchPatternList();
            ety.PatternDataList = new List<HatchPattern>();
            #endregion

            temp.SetNewState(Currshapes);
            Action_Base action = temp;
            action.SetView(m_view);
            m_view.GetActionManager().AddAction(ref action);
            // The view is redrawn here, which the hatch button handler does not do.
            m_view.Refresh();
        }

        /// <summary>
        ///  外轮廓线复选框状态值 发生改变时触发
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件数据</param>
        private void checkBox_OutLine_CheckedChanged(object sender, EventArgs e)
        {
            // Fires both when the user clicks and when setobject assigns Checked, writing OutLine
            // each time.
            if (checkBox_OutLine.Checked)
            {
                ety.OutLine = true;
            }
            else
            {
                ety.OutLine = false;
            }
        }

        /// <summary>
        /// 内填充复选框状态值 发生改变时触发
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件数据</param>
        private void checkBox_HatchLine_CheckedChanged(object sender, EventArgs e)
        {
            // Writes HatchLine from the box on every change, including the assignment in
            // setobject.
            if (checkBox_HatchLine.Checked)
            {
                ety.HatchLine = true;
            }
            else
            {
                ety.HatchLine = false;
            }
        }

        /// <summary>
        /// 锁定按钮状态值 发生改变时触发
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件数据</param>
        private void buttonX_Lock_Click(object sender, EventArgs e)
        {
            // Toggles EqualFlag and the icon together, so the icon always shows the state the size
            // handlers will read.
            if ((ety as HM_PolyLine2D).EqualFlag == false)
            {
                buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Lock;
                (ety as HM_PolyLine2D).EqualFlag = true;
            }
            else
            {
                buttonX_Lock.Image = HM_PropertyGridView.Properties.Resources.Unlock;
                (ety as HM_PolyLine2D).EqualFlag = false;
            }
        }


        /// <summary>
        /// Rescales width only when height was typed last and the lock is on, using the shape's
        /// stored ratio rather than the box values. For example, a 40 by 20 shape with height typed
        /// as 30 gives scale 2 and width 60; the width handler then skips, since m_WidthChange is
        /// false.
        /// </summary>
        private void numeric_Height_TextChanged(object sender, EventArgs e)
        {
            double WHScale;
            if ((m_WidthChange != true) && (m_HeightChange == true))
            {
                if ((ety as HM_PolyLine2D).EqualFlag == true)
                {
                    WHScale = ((ety as HM_PolyLine2D).Width / (ety as HM_PolyLine2D).Height);
                    numeric_Width.TextBoxValue = (float)(WHScale * numeric_Height.TextBoxValue);
                }
            }
        }

        /// <summary>
        /// Mirror of the height case: for a 40 by 20 shape, typing width 10 gives scale 0.5 and
        /// height 5.
        /// </summary>
        private void numeric_Width_TextChanged(object sender, EventArgs e)
        {
            double WHScale;
            if ((m_HeightChange != true) && (m_WidthChange == true))
            {

                if ((ety as HM_PolyLine2D).EqualFlag == true)
                {
                    WHScale = ((ety as HM_PolyLine2D).Height / (ety as HM_PolyLine2D).Width);
                    numeric_Height.TextBoxValue = (float)(WHScale * numeric_Width.TextBoxValue);
                }
                
            }
        }

        /// <summary>
        /// Raised for each key pressed in the box, before TextChanged, so the flag is in place when
        /// the rescale check runs.
        /// </summary>
        private void numeric_Height_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_WidthChange = false;
            m_HeightChange = true;
        }

        private void numeric_Width_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_WidthChange = true;
            m_HeightChange = false;
        }

        /// <summary>
        /// Each radio box writes the same flag; when one is checked the other is unchecked, and
        /// both handlers agree on the result.
        /// </summary>
        private void checkBox_OutLineFirst_CheckedChanged(object sender, EventArgs e)
        {
            ety.bMarkOutLineFirst = this.checkBox_OutLineFirst.Checked;
        }

        private void checkBox_HatchFirst_CheckedChanged(object sender, EventArgs e)
        {
            ety.bMarkOutLineFirst = !this.checkBox_HatchFirst.Checked;
        }

        /// <summary>
        /// Selecting an item checks it; clearing the selection leaves SelectedItems empty, so
        /// nothing is unchecked here.
        /// </summary>
        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (listView_VisionTemplateList.SelectedItems.Count > 0 && !listView_VisionTemplateList.MultiSelect)
            {
                listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
            }
        }

        /// <summary>
        /// Keeps at most one template checked, runs matching when one is checked, then rebuilds the
        /// shape's template list from the check marks.
        /// </summary>
        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                //只有一个被Check
                try
                {
                    // Unchecking another item re-enters this handler through its unchecked branch;
                    // any exception from the loop is shown in a message box and the handler
                    // carries on.
                    foreach (ListViewItem item in listView_VisionTemplateList.CheckedItems)
                    {
                        if (item != e.Item)
                        {
                            item.Checked = false;
                            item.Selected = false;
                        }
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message);
                }

                // The checked item also becomes the selected one.
                e.Item.Selected = true;

                // Matching runs only when both the camera dialog and the match interface are
                // present: a frame is captured, then matched against the shape's model data,
                // giving a location and angle.
                if (dlgCameraSetting != null && m_InterfaceVisionMatch != null)
                {
                    CapImageDlg = dlgCameraSetting.CatchBitmap();

                    //正逆匹配
                    m_InterfaceVisionMatch.DoMatchProcess(ety.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);
                }
            }
            else
            {
                e.Item.Selected = false;
            }

            if (listView_VisionTemplateList.CheckedItems.Count > 0)
            {

                // The working list is recopied from the shape when the two counts differ, so index
                // j addresses the same template in both.
                if (temp_VisionTemplateList.Count != ety.VisionTemplateDataList.Count)
                {
                    temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>(ety.VisionTemplateDataList);
                }
                // Every shape template is rewritten by index; the one whose name equals the
                // checked item becomes selected and takes the model at the same index. For
                // templates A, B, C with B checked, the result is A false, B true, C false, and
                // model index 1.
                for (int i = 0; i < listView_VisionTemplateList.CheckedItems.Count; i++)
                {
                    for (int j = 0; j < ety.VisionTemplateDataList.Count; j++)
                    {
                        if (listView_VisionTemplateList.CheckedItems[i].Text != ety.VisionTemplateDataList[j].strTemplateName)
                        {
                            temp_strVisionTemplateData.strTemplateName = ety.VisionTemplateDataList[j].strTemplateName;
                            temp_strVisionTemplateData.bSelected = false;
                            temp_strVisionTemplateData.nTemplateIndex = j;
                            temp_VisionTemplateList.RemoveAt(j);
                            temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);
                        }
                        else
                        {
                            temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.CheckedItems[i].Text;
                            temp_strVisionTemplateData.bSelected = true;
                            temp_strVisionTemplateData.nTemplateIndex = j;
                            temp_VisionTemplateList.RemoveAt(j);
                            temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);

                            if (m_InterfaceVisionMatch != null)
                                ety.m_visionShapeModelData = m_InterfaceVisionMatch.m_listVisionShapeModelData[j];
                        }

                    }
                }
            }
            else// 除去CheckBox状态 Check的状态
            {
                // With nothing checked, every template is rewritten as unselected, replaced in
                // place when the working list matches the list view's item count and appended
                // otherwise.
                for (int j = 0; j < ety.VisionTemplateDataList.Count; j++)
                {
                    temp_strVisionTemplateData.strTemplateName = ety.VisionTemplateDataList[j].strTemplateName;
                    temp_strVisionTemplateData.bSelected = false;
                    temp_strVisionTemplateData.nTemplateIndex = j;

                    if (temp_VisionTemplateList.Count == listView_VisionTemplateList.Items.Count)
                    {
                        temp_VisionTemplateList.RemoveAt(j);
                        temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);
                    }
                    else
                    {
                        temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                    }

                }
            }

            // The shape receives a new list copied from the working list.
            ety.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
        }

        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            // On OK, RefreshLocationSystem is called and the X and Y boxes are reloaded.
            HM_PropertyGridView.HM_PropertyGrid.SetPosSystem posDlg = new HM_PropertyGridView.HM_PropertyGrid.SetPosSystem();

            if (posDlg.ShowDialog() == DialogResult.OK)
            {
                (ety as HM_PolyLine2D).RefreshLocationSystem();

                //设置位置
                if (buttonX_SetPosStyle.Text == PropertyResource._2)
                {
                    // The button text, not the global style, decides between showing the location
                    // and showing zero offsets.
                    numeric_X.TextBoxValue = (float)(ety as HM_PolyLine2D).LocationX;
                    numeric_Y.TextBoxValue = (float)(ety as HM_PolyLine2D).LocationY;
                }
                else
                {
                    numeric_X.TextBoxValue = 0;
                    numeric_Y.TextBoxValue = 0;
                }
            }
        }

        /// <summary>
        /// Switches between location mode and offset mode and stores the choice in the global
        /// m_SetPosStyle, which setobject reads, so the next shape opens in the same mode.
        /// </summary>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;

                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = (float)(ety as HM_PolyLine2D).LocationX;
                numeric_Y.TextBoxValue = (float)(ety as HM_PolyLine2D).LocationY;
                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }
        }

        /// <summary>
        /// Hooked to the Y label's click, with an empty body.
        /// </summary>
        private void labelX3_LocationY_Click(object sender, EventArgs e)
        {

        }

    }
}
