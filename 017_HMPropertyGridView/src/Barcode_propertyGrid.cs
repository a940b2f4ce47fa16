/*
 * Property panel for a barcode shape: setobject loads an HM_Barcode into the position, size, text,
 * jump-number and vision-template controls, and SetValue writes the edited values back, rebuilds
 * the barcode and redraws it. setobject must run before any handler, because every handler casts
 * the held shape to HM_Barcode. The position fields work in one of two modes, chosen by the
 * SetPosStyle button and kept in a global setting: absolute coordinates, or offsets added to the
 * current location. Jump-number segments are edited through a dialog into a list shared with the
 * barcode, and each edit rebuilds the barcode text from the segments and reloads the panel through
 * setobject. Checking a vision template keeps at most one checked, may run a match on a captured
 * image, and rewrites the shape's template list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using EvdeVio.Object.Dialog;
using DrataTix;

using System.Drawing.Imaging;
using Lorderia.Framework.Shapes;
using CGlobalDataManager;
using Dradefen.Barcodes;

namespace HM_PropertyGridView
{
    /// <summary>
    /// Hidden from the designer toolbox. The panel holds no barcode of its own: until setobject
    /// assigns one, ety is null and any handler that uses it throws.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class Barcode_propertyGrid : PropertyGrid
    {
        private DevComponents.DotNetBar.LabelX labelX7_Width;
        private DevComponents.DotNetBar.LabelX labelX6_Height;
        private DevComponents.DotNetBar.LabelX labelX5_Angle;
        private DevComponents.DotNetBar.LabelX labelX3_LocationY;
        private DevComponents.DotNetBar.LabelX labelX2_LocationX;
        private DevComponents.DotNetBar.LabelX labelX1_BarcodeProperty;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox__Text;
        private DevComponents.DotNetBar.ButtonX button_down;
        private DevComponents.DotNetBar.ButtonX button_up;
        private DevComponents.DotNetBar.ButtonX button_Edit;
        private DevComponents.DotNetBar.ButtonX button_Delete;
        private DevComponents.DotNetBar.ButtonX button_Add;
        private DevComponents.DotNetBar.Controls.ListViewEx listViewEx1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_jumpNum;
        private DevComponents.DotNetBar.LabelX label_Text;
        private DevComponents.DotNetBar.PanelEx panel_jumpNum;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItem2;
        private System.Windows.Forms.ListView listView_VisionTemplateList;
        private DevComponents.DotNetBar.ButtonX buttonX_SetPos;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonX_SetPosStyle;
        private DevComponents.DotNetBar.ButtonX buttonX_Advance;
        private DevComponents.DotNetBar.ButtonX OutputText;
        private NumericTextBox.NumericTextBox numeric_Width;
        private NumericTextBox.NumericTextBox numeric_Height;
        private NumericTextBox.NumericTextBox numeric_Angle;
        private NumericTextBox.NumericTextBox numeric_Y;
        private NumericTextBox.NumericTextBox numeric_X;
        private NumericTextBox.NumericTextBox numeric_PointMarkTime;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OutLine;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_HatchLine;

        /// <summary>
        /// Latest image taken from the camera dialog when a vision template is checked. It is
        /// passed to the matcher.
        /// </summary>
        private Bitmap CapImageDlg;
        /// <summary>
        /// Shape being edited. It is set only by setobject. Every barcode-specific access casts it
        /// to HM_Barcode, so passing any other shape type throws InvalidCastException.
        /// </summary>
        private Lorderia.Framework.Shapes.LorderiaShape ety;
        /// <summary>
        /// Jump-number segments in display order. After setobject it is the same list object as the
        /// barcode's TextChangeList, so Delete, Edit, up and down change the barcode's list
        /// directly. It is null while jump numbering is off.
        /// </summary>
        private List<CTextChange> textChangeList;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Scratch value that is refilled and added to temp_VisionTemplateList each time a template
        /// entry is rebuilt.
        /// </summary>
        private Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new LorderiaShape.strVisionTemplateData();
        /// <summary>
        /// Working list of vision templates. It is seeded from the shape in setobject, patched by
        /// the ItemChecked handler and SetValue, and then copied back into
        /// ety.VisionTemplateDataList.
        /// </summary>
        private List<Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData>();

        /// <summary>
        /// Location and angle returned by the vision matcher through out parameters when a template
        /// is checked.
        /// </summary>
        private Point BackImageLocPoint = new Point(0, 0);
        private double dBackImageLocAngle = 0;
        
        /// <summary>
        /// Set by KeyPress on the width or height box, these flags mark which of the two the user
        /// is typing in, so only that box's TextChanged drives the other one.
        /// </summary>
        bool m_WidthChange = false;
        bool m_HeightChange = false;

        /// <summary>
        /// Next ID for a new jump segment. The ID is stored in the list item's Tag and is how
        /// Delete, Edit, up and down find the segment that matches a row.
        /// </summary>
        private int changeTextID = 0;

        /// <summary>
        /// Releases the designer components container before the base dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two tabs. The second tab, the vision template list, starts hidden. Width,
        /// height and mark time reject negatives, while X, Y and angle accept them. The handlers
        /// for the size boxes, buttons, check boxes and template list are hooked up here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Barcode_propertyGrid));
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.checkBox_OutLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_HatchLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.numeric_PointMarkTime = new NumericTextBox.NumericTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.numeric_Width = new NumericTextBox.NumericTextBox();
            this.numeric_Height = new NumericTextBox.NumericTextBox();
            this.numeric_Angle = new NumericTextBox.NumericTextBox();
            this.numeric_Y = new NumericTextBox.NumericTextBox();
            this.numeric_X = new NumericTextBox.NumericTextBox();
            this.buttonX_Advance = new DevComponents.DotNetBar.ButtonX();
            this.OutputText = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_SetPosStyle = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_SetPos = new DevComponents.DotNetBar.ButtonX();
            this.labelX1_BarcodeProperty = new DevComponents.DotNetBar.LabelX();
            this.labelX2_LocationX = new DevComponents.DotNetBar.LabelX();
            this.labelX3_LocationY = new DevComponents.DotNetBar.LabelX();
            this.labelX5_Angle = new DevComponents.DotNetBar.LabelX();
            this.labelX6_Height = new DevComponents.DotNetBar.LabelX();
            this.labelX7_Width = new DevComponents.DotNetBar.LabelX();
            this.panel_jumpNum = new DevComponents.DotNetBar.PanelEx();
            this.listViewEx1 = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.button_Add = new DevComponents.DotNetBar.ButtonX();
            this.button_Delete = new DevComponents.DotNetBar.ButtonX();
            this.button_Edit = new DevComponents.DotNetBar.ButtonX();
            this.button_up = new DevComponents.DotNetBar.ButtonX();
            this.button_down = new DevComponents.DotNetBar.ButtonX();
            this.label_Text = new DevComponents.DotNetBar.LabelX();
            this.checkBox_jumpNum = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.textBox__Text = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.listView_VisionTemplateList = new System.Windows.Forms.ListView();
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.panel_jumpNum.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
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
            this.tabControl1.Tabs.Add(this.tabItem2);
            // 
            // tabControlPanel1
            // 
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Controls.Add(this.checkBox_OutLine);
            this.tabControlPanel1.Controls.Add(this.checkBox_HatchLine);
            this.tabControlPanel1.Controls.Add(this.numeric_PointMarkTime);
            this.tabControlPanel1.Controls.Add(this.labelX1);
            this.tabControlPanel1.Controls.Add(this.numeric_Width);
            this.tabControlPanel1.Controls.Add(this.numeric_Height);
            this.tabControlPanel1.Controls.Add(this.numeric_Angle);
            this.tabControlPanel1.Controls.Add(this.numeric_Y);
            this.tabControlPanel1.Controls.Add(this.numeric_X);
            this.tabControlPanel1.Controls.Add(this.buttonX_Advance);
            this.tabControlPanel1.Controls.Add(this.OutputText);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPosStyle);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPos);
            this.tabControlPanel1.Controls.Add(this.labelX1_BarcodeProperty);
            this.tabControlPanel1.Controls.Add(this.labelX2_LocationX);
            this.tabControlPanel1.Controls.Add(this.labelX3_LocationY);
            this.tabControlPanel1.Controls.Add(this.labelX5_Angle);
            this.tabControlPanel1.Controls.Add(this.labelX6_Height);
            this.tabControlPanel1.Controls.Add(this.labelX7_Width);
            this.tabControlPanel1.Controls.Add(this.panel_jumpNum);
            this.tabControlPanel1.Controls.Add(this.label_Text);
            this.tabControlPanel1.Controls.Add(this.checkBox_jumpNum);
            this.tabControlPanel1.Controls.Add(this.textBox__Text);
            this.tabControlPanel1.Controls.Add(this.labelX10);
            this.tabControlPanel1.Controls.Add(this.labelX8);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabItem1;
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
            // numeric_PointMarkTime
            // 
            resources.ApplyResources(this.numeric_PointMarkTime, "numeric_PointMarkTime");
            this.numeric_PointMarkTime.AllowEmptyText = false;
            this.numeric_PointMarkTime.AllowEqualToMaximumLimit = true;
            this.numeric_PointMarkTime.AllowEqualToMinimumLimit = true;
            this.numeric_PointMarkTime.AllowIntegersOnly = false;
            this.numeric_PointMarkTime.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_PointMarkTime.ErrorMessageShowingDelay = 500;
            this.numeric_PointMarkTime.MaximumAllowed = 3.4028E+38F;
            this.numeric_PointMarkTime.MinimumAllowed = 0F;
            this.numeric_PointMarkTime.Name = "numeric_PointMarkTime";
            this.numeric_PointMarkTime.NegativeNotAllowed = true;
            this.numeric_PointMarkTime.ShowErrorMessageAtTextChange = true;
            this.numeric_PointMarkTime.ShowScientificNotations = false;
            this.numeric_PointMarkTime.ShowWatermarkText = true;
            this.numeric_PointMarkTime.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_PointMarkTime.TextBoxValue = 0F;
            this.numeric_PointMarkTime.TextFormat = "g5";
            this.numeric_PointMarkTime.Tooltip = "";
            this.numeric_PointMarkTime.WatermarkText = "";
            this.numeric_PointMarkTime.ZeroNotAllowed = false;
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // numeric_Width
            // 
            resources.ApplyResources(this.numeric_Width, "numeric_Width");
            this.numeric_Width.AllowEmptyText = false;
            this.numeric_Width.AllowEqualToMaximumLimit = true;
            this.numeric_Width.AllowEqualToMinimumLimit = true;
            this.numeric_Width.AllowIntegersOnly = false;
            this.numeric_Width.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Width.ErrorMessageShowingDelay = 500;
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
            resources.ApplyResources(this.numeric_Height, "numeric_Height");
            this.numeric_Height.AllowEmptyText = false;
            this.numeric_Height.AllowEqualToMaximumLimit = true;
            this.numeric_Height.AllowEqualToMinimumLimit = true;
            this.numeric_Height.AllowIntegersOnly = false;
            this.numeric_Height.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Height.ErrorMessageShowingDelay = 500;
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
            // buttonX_Advance
            // 
            resources.ApplyResources(this.buttonX_Advance, "buttonX_Advance");
            this.buttonX_Advance.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Advance.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_Advance.Name = "buttonX_Advance";
            this.buttonX_Advance.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Advance.Click += new System.EventHandler(this.buttonX_Advance_Click);
            // 
            // OutputText
            // 
            resources.ApplyResources(this.OutputText, "OutputText");
            this.OutputText.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.OutputText.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.OutputText.Name = "OutputText";
            this.OutputText.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.OutputText.Click += new System.EventHandler(this.buttonX_OutputText_Click);
            // 
            // buttonX_SetPosStyle
            // 
            resources.ApplyResources(this.buttonX_SetPosStyle, "buttonX_SetPosStyle");
            this.buttonX_SetPosStyle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPosStyle.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_SetPosStyle.Name = "buttonX_SetPosStyle";
            this.buttonX_SetPosStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_SetPosStyle.Click += new System.EventHandler(this.buttonX_SetPosStyle_Click);
            // 
            // buttonX_SetPos
            // 
            resources.ApplyResources(this.buttonX_SetPos, "buttonX_SetPos");
            this.buttonX_SetPos.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SetPos.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_SetPos.Image = ((System.Drawing.Image)(resources.GetObject("buttonX_SetPos.Image")));
            this.buttonX_SetPos.Name = "buttonX_SetPos";
            this.buttonX_SetPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_SetPos.Click += new System.EventHandler(this.buttonX_SetPos_Click);
            // 
            // labelX1_BarcodeProperty
            // 
            resources.ApplyResources(this.labelX1_BarcodeProperty, "labelX1_BarcodeProperty");
            this.labelX1_BarcodeProperty.BackColor = System.Drawing.Color.Transparent;
            this.labelX1_BarcodeProperty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1_BarcodeProperty.Name = "labelX1_BarcodeProperty";
            this.labelX1_BarcodeProperty.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX2_LocationX
            // 
            resources.ApplyResources(this.labelX2_LocationX, "labelX2_LocationX");
            this.labelX2_LocationX.BackColor = System.Drawing.Color.Transparent;
            this.labelX2_LocationX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2_LocationX.Name = "labelX2_LocationX";
            // 
            // labelX3_LocationY
            // 
            resources.ApplyResources(this.labelX3_LocationY, "labelX3_LocationY");
            this.labelX3_LocationY.BackColor = System.Drawing.Color.Transparent;
            this.labelX3_LocationY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3_LocationY.Name = "labelX3_LocationY";
            // 
            // labelX5_Angle
            // 
            resources.ApplyResources(this.labelX5_Angle, "labelX5_Angle");
            this.labelX5_Angle.BackColor = System.Drawing.Color.Transparent;
            this.labelX5_Angle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5_Angle.Name = "labelX5_Angle";
            // 
            // labelX6_Height
            // 
            resources.ApplyResources(this.labelX6_Height, "labelX6_Height");
            this.labelX6_Height.BackColor = System.Drawing.Color.Transparent;
            this.labelX6_Height.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6_Height.Name = "labelX6_Height";
            // 
            // labelX7_Width
            // 
            resources.ApplyResources(this.labelX7_Width, "labelX7_Width");
            this.labelX7_Width.BackColor = System.Drawing.Color.Transparent;
            this.labelX7_Width.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7_Width.Name = "labelX7_Width";
            // 
            // panel_jumpNum
            // 
            resources.ApplyResources(this.panel_jumpNum, "panel_jumpNum");
            this.panel_jumpNum.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel_jumpNum.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel_jumpNum.Controls.Add(this.listViewEx1);
            this.panel_jumpNum.Controls.Add(this.button_Add);
            this.panel_jumpNum.Controls.Add(this.button_Delete);
            this.panel_jumpNum.Controls.Add(this.button_Edit);
            this.panel_jumpNum.Controls.Add(this.button_up);
            this.panel_jumpNum.Controls.Add(this.button_down);
            this.panel_jumpNum.Name = "panel_jumpNum";
            this.panel_jumpNum.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel_jumpNum.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel_jumpNum.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panel_jumpNum.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel_jumpNum.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel_jumpNum.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel_jumpNum.Style.GradientAngle = 90;
            // 
            // listViewEx1
            // 
            resources.ApplyResources(this.listViewEx1, "listViewEx1");
            this.listViewEx1.Border.Class = "ListViewBorder";
            this.listViewEx1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewEx1.HideSelection = false;
            this.listViewEx1.MultiSelect = false;
            this.listViewEx1.Name = "listViewEx1";
            this.listViewEx1.TileSize = new System.Drawing.Size(128, 20);
            this.listViewEx1.UseCompatibleStateImageBehavior = false;
            this.listViewEx1.View = System.Windows.Forms.View.Tile;
            // 
            // button_Add
            // 
            resources.ApplyResources(this.button_Add, "button_Add");
            this.button_Add.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Add.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_Add.Name = "button_Add";
            this.button_Add.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // button_Delete
            // 
            resources.ApplyResources(this.button_Delete, "button_Delete");
            this.button_Delete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Delete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_Delete.Name = "button_Delete";
            this.button_Delete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // button_Edit
            // 
            resources.ApplyResources(this.button_Edit, "button_Edit");
            this.button_Edit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Edit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_Edit.Name = "button_Edit";
            this.button_Edit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Edit.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_up
            // 
            resources.ApplyResources(this.button_up, "button_up");
            this.button_up.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_up.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_up.Name = "button_up";
            this.button_up.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_up.Click += new System.EventHandler(this.button_up_Click);
            // 
            // button_down
            // 
            resources.ApplyResources(this.button_down, "button_down");
            this.button_down.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_down.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button_down.Name = "button_down";
            this.button_down.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_down.Click += new System.EventHandler(this.button_down_Click);
            // 
            // label_Text
            // 
            resources.ApplyResources(this.label_Text, "label_Text");
            this.label_Text.BackColor = System.Drawing.Color.Transparent;
            this.label_Text.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label_Text.Name = "label_Text";
            // 
            // checkBox_jumpNum
            // 
            resources.ApplyResources(this.checkBox_jumpNum, "checkBox_jumpNum");
            this.checkBox_jumpNum.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_jumpNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_jumpNum.Name = "checkBox_jumpNum";
            this.checkBox_jumpNum.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_jumpNum.CheckedChanged += new System.EventHandler(this.checkBox_jumpNum_CheckedChanged);
            // 
            // textBox__Text
            // 
            resources.ApplyResources(this.textBox__Text, "textBox__Text");
            this.textBox__Text.Border.Class = "TextBoxBorder";
            this.textBox__Text.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBox__Text.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBox__Text.ButtonCustom.DisplayPosition")));
            this.textBox__Text.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBox__Text.ButtonCustom.Image")));
            this.textBox__Text.ButtonCustom.Text = resources.GetString("textBox__Text.ButtonCustom.Text");
            this.textBox__Text.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBox__Text.ButtonCustom2.DisplayPosition")));
            this.textBox__Text.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBox__Text.ButtonCustom2.Image")));
            this.textBox__Text.ButtonCustom2.Text = resources.GetString("textBox__Text.ButtonCustom2.Text");
            this.textBox__Text.Name = "textBox__Text";
            // 
            // labelX10
            // 
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Name = "labelX10";
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Name = "labelX8";
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // tabControlPanel2
            // 
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Controls.Add(this.listView_VisionTemplateList);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.tabItem2;
            // 
            // listView_VisionTemplateList
            // 
            resources.ApplyResources(this.listView_VisionTemplateList, "listView_VisionTemplateList");
            this.listView_VisionTemplateList.CheckBoxes = true;
            this.listView_VisionTemplateList.MultiSelect = false;
            this.listView_VisionTemplateList.Name = "listView_VisionTemplateList";
            this.listView_VisionTemplateList.UseCompatibleStateImageBehavior = false;
            this.listView_VisionTemplateList.View = System.Windows.Forms.View.List;
            this.listView_VisionTemplateList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_VisionTemplateList_ItemChecked);
            this.listView_VisionTemplateList.SelectedIndexChanged += new System.EventHandler(this.listView_VisionTemplateList_SelectedIndexChanged);
            // 
            // tabItem2
            // 
            this.tabItem2.AttachedControl = this.tabControlPanel2;
            this.tabItem2.Name = "tabItem2";
            resources.ApplyResources(this.tabItem2, "tabItem2");
            this.tabItem2.Visible = false;
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tabControl1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // Barcode_propertyGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "Barcode_propertyGrid";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.panel_jumpNum.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// After the controls are built, the vision template tab is shown only when the global
        /// vision authority flag is set.
        /// </summary>
        public Barcode_propertyGrid()
        {
            InitializeComponent();

            if (GlobalManager.VisionModuleData.bAuthorty_Vision)
            {
                tabItem2.Visible = true;
            }
            else
            {
                tabItem2.Visible = false;
            }
        }
        /// <summary>
        /// Stores the zoom view before building the controls. This constructor never changes
        /// tabItem2, so the template tab stays at the hidden state InitializeComponent gave it.
        /// </summary>
        public Barcode_propertyGrid(UserControl_ZoomView _view)
        {
            m_view = _view;

            InitializeComponent();
        }

        /// <summary>
        /// Returns the shape last passed to setobject, or null if setobject has not run.
        /// </summary>
        public override Lorderia.Framework.Shapes.LorderiaShape getobject()
        {
            return ety;
        }

        /// <summary>
        /// Loads every control from the barcode. Handlers here and in the rest of the panel call it
        /// again through refreshTextString to resync the UI after a jump-number edit.
        /// </summary>
        public override void setobject(Lorderia.Framework.Shapes.LorderiaShape lorderia)
        {
            ety = lorderia;

            ((DrataTix.HM_Barcode)ety).RefreshLocationSystem();

            // Mode 0 is absolute: the fields show the current location and angle. Any other mode
            // is relative: the fields start at 0, because SetValue adds them as offsets.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = (float)((DrataTix.HM_Barcode)ety).NewLocationX;
                numeric_Y.TextBoxValue = (float)((DrataTix.HM_Barcode)ety).NewLocationY;
                numeric_Angle.TextBoxValue = (float)((DrataTix.HM_Barcode)ety).Angle;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
                numeric_Angle.TextBoxValue = 0;
            }
            numeric_Height.TextBoxValue = (float)((DrataTix.HM_Barcode)ety).Height;
            numeric_Width.TextBoxValue = (float)((DrataTix.HM_Barcode)ety).Width;
            // This value is overwritten two lines down by the encode data string, so the text box
            // ends up showing szString.
            textBox__Text.Text = ((DrataTix.HM_Barcode)ety).BarCodeText.ToString();
       
            EncodeData encodeData = ((DrataTix.HM_Barcode)ety).GetEncodeData();
            textBox__Text.Text = encodeData.szString;

            numeric_PointMarkTime.TextBoxValue = ((DrataTix.HM_Barcode)ety).MarkPointTime;

            // Takes the barcode's own list reference, so later segment edits change the barcode's
            // list directly.
            textChangeList = ((DrataTix.HM_Barcode)ety).TextChangeList;
            checkBox_jumpNum.Checked = ((DrataTix.HM_Barcode)ety).IsJumpNumber;

            checkBox_OutLine.Checked = ety.OutLine;
            checkBox_HatchLine.Checked = ety.HatchLine;

            // Rebuilt before the jump panel's visibility is set. If textChangeList is null,
            // refreshListView returns without touching the list view.
            refreshListView();

            if (checkBox_jumpNum.Checked)
            {
                panel_jumpNum.Show();
                buttonX_Advance.Show();
            }
            else
            {
                panel_jumpNum.Hide();
                buttonX_Advance.Hide();
            }

            // The working template list starts as a copy of the shape's list, so editing it leaves
            // the shape's list unchanged until it is copied back.
            temp_VisionTemplateList = new List<Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData>(ety.VisionTemplateDataList);
            listView_VisionTemplateList.Clear();

            if (ety.VisionTemplateDataList.Count > 0)
            {
                listView_VisionTemplateList.Clear();

                listView_VisionTemplateList.BeginUpdate();

                for (int i = 0; i < ety.VisionTemplateDataList.Count; i++)
                {
                    // A row shows the template name. Both its selection and its check box reflect
                    // bSelected.
                    ListViewItem item = new ListViewItem(ety.VisionTemplateDataList[i].strTemplateName);
                    item.Selected = ety.VisionTemplateDataList[i].bSelected;
                    item.Checked = ety.VisionTemplateDataList[i].bSelected;

                    listView_VisionTemplateList.Items.Add(item);
                }

                listView_VisionTemplateList.EndUpdate();
            }
        }

        /// <summary>
        /// Applies the fields to the barcode. Position, angle, size, encoded text, jump flag and
        /// mark time are written, the barcode is regenerated twice with the location set around
        /// each rebuild, the caption text is redrawn, the position fields are refreshed for the
        /// current mode, and the template list is rebuilt from the list view.
        /// </summary>
        public override void SetValue()
        {
            double dRotateX;
            double dRotateY;

            double x;
            double y;

            double dRadius;

            // Absolute mode. The move offset is the field minus the current location: if
            // NewLocationX is 10 and the field is 15, then x is 5 and NewLocationX becomes 15. The
            // angle is replaced.
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                x = numeric_X.TextBoxValue - ((DrataTix.HM_Barcode)ety).NewLocationX;
                y = numeric_Y.TextBoxValue - ((DrataTix.HM_Barcode)ety).NewLocationY;

                ((DrataTix.HM_Barcode)ety).NewLocationX = numeric_X.TextBoxValue;
                ((DrataTix.HM_Barcode)ety).NewLocationY = numeric_Y.TextBoxValue;

                dRotateX = ((DrataTix.HM_Barcode)ety).NewLocationX;
                dRotateY = ((DrataTix.HM_Barcode)ety).NewLocationY;

                ((DrataTix.HM_Barcode)ety).Angle = numeric_Angle.TextBoxValue;
            }
            else
            {
                // Relative mode. The fields are offsets: if NewLocationX is 10 and the field is 3,
                // then NewLocationX becomes 13 and x is 3. The angle is increased by the field.
                x = numeric_X.TextBoxValue;
                y = numeric_Y.TextBoxValue;

                ((DrataTix.HM_Barcode)ety).NewLocationX += numeric_X.TextBoxValue;
                ((DrataTix.HM_Barcode)ety).NewLocationY += numeric_Y.TextBoxValue;

                dRotateX = ((DrataTix.HM_Barcode)ety).NewLocationX;
                dRotateY = ((DrataTix.HM_Barcode)ety).NewLocationY;

                ((DrataTix.HM_Barcode)ety).Angle += numeric_Angle.TextBoxValue;
            }
            // Scale factor from the old width to the new width, applied to the lattice bar radius
            // so the bars grow with the barcode. With Width 10, a new width of 20 and a radius of
            // 0.1, the factor is 2 and the radius becomes 0.2.
            dRadius = numeric_Width.TextBoxValue / ((DrataTix.HM_Barcode)ety).Width;

            EncodeData encodeData = ((DrataTix.HM_Barcode)ety).GetEncodeData();

            encodeData.dLatticeBarRadius = encodeData.dLatticeBarRadius * dRadius;

            ((DrataTix.HM_Barcode)ety).SetEncodeData(encodeData);

            ((DrataTix.HM_Barcode)ety).Width = numeric_Width.TextBoxValue;
            ((DrataTix.HM_Barcode)ety).Height = numeric_Height.TextBoxValue;

            ((DrataTix.HM_Barcode)ety).BarCodeText = textBox__Text.Text;

            ((DrataTix.HM_Barcode)ety).IsJumpNumber = checkBox_jumpNum.Checked;
            ((DrataTix.HM_Barcode)ety).MarkPointTime = numeric_PointMarkTime.TextBoxValue;

            // Marks the shape so its hatch data is recalculated.
            ety.IsCalHatchDate = true;
            ((DrataTix.HM_Barcode)ety).SetLocation(x, y);

            changeEncodeData();



            // Second positioning pass after the barcode is rebuilt. Absolute mode recomputes the
            // offset against whatever NewLocation now holds. Relative mode restores the target
            // saved in dRotateX and dRotateY, so any location change made by the rebuild is moved
            // back.
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                x = numeric_X.TextBoxValue - ((DrataTix.HM_Barcode)ety).NewLocationX;
                y = numeric_Y.TextBoxValue - ((DrataTix.HM_Barcode)ety).NewLocationY;

                ((DrataTix.HM_Barcode)ety).NewLocationX = numeric_X.TextBoxValue;
                ((DrataTix.HM_Barcode)ety).NewLocationY = numeric_Y.TextBoxValue;
            }
            else
            {
                x = dRotateX - ((DrataTix.HM_Barcode)ety).NewLocationX;
                y = dRotateY - ((DrataTix.HM_Barcode)ety).NewLocationY;

                ((DrataTix.HM_Barcode)ety).NewLocationX = dRotateX;
                ((DrataTix.HM_Barcode)ety).NewLocationY = dRotateY;
            }

            ((DrataTix.HM_Barcode)ety).SetLocation(x, y);

            changeEncodeData();

            ((DrataTix.HM_Barcode)ety).RefreshView();


            // Reloads the fields. Absolute mode shows the final location and angle. Relative mode
            // resets them to 0 so the next SetValue does not apply the same offset again.
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                numeric_X.TextBoxValue = (float)((DrataTix.HM_Barcode)ety).NewLocationX;
                numeric_Y.TextBoxValue = (float)((DrataTix.HM_Barcode)ety).NewLocationY;
                numeric_Angle.TextBoxValue = (float)((DrataTix.HM_Barcode)ety).Angle;
            }
            else
            {
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
                numeric_Angle.TextBoxValue = 0;
            }

            refreshBarcodeText();



            // The template list is rebuilt from the list view. bSelected is taken from Checked,
            // and nTemplateIndex is the row position.
            if (listView_VisionTemplateList.Items.Count > 0)
            {
                // The rebuilt list replaces the working list only when the list view has rows.
                // With no rows, the shape's template list is left as it was.
                if (temp_VisionTemplateList.Count > 0)
                {
                    temp_VisionTemplateList.Clear();
                }

                for (int i = 0; i < listView_VisionTemplateList.Items.Count; i++)
                {
                    temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.Items[i].Text;
                    temp_strVisionTemplateData.bSelected = listView_VisionTemplateList.Items[i].Checked;
                    temp_strVisionTemplateData.nTemplateIndex = i;

                    temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }

                ety.VisionTemplateDataList = new List<Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
            }
        }

        /// <summary>
        /// Puts the text box content into both the encode data and BarCodeText, hands the encode
        /// data back to the barcode, and then regenerates the barcode symbol from it.
        /// </summary>
        private void changeEncodeData()
        {
            EncodeData encodeData = ((DrataTix.HM_Barcode)ety).GetEncodeData();

            encodeData.szString = textBox__Text.Text;
            ((DrataTix.HM_Barcode)ety).BarCodeText = textBox__Text.Text;

            ((DrataTix.HM_Barcode)ety).SetEncodeData(encodeData);

            ((DrataTix.HM_Barcode)ety).CreateBarcode();
        }

        /// <summary>
        /// Copies the text box into the barcode's caption text, regenerates the text data and
        /// redraws, separately from the symbol itself.
        /// </summary>
        private void refreshBarcodeText()
        {
            ((DrataTix.HM_Barcode)ety).barcodeTextInfo.ttfInfo.strEdit = textBox__Text.Text;
            ((DrataTix.HM_Barcode)ety).CreateTextData();

            ((DrataTix.HM_Barcode)ety).RefreshView();
        }


        /// <summary>
        /// Marks width as the field being typed in, so that width drives height and not the other
        /// way round.
        /// </summary>
        private void numeric_Width_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_WidthChange = true;
            m_HeightChange = false;
        }
        /// <summary>
        /// Only for DataMatrix and QR codes, the height follows a typed width at the barcode's
        /// current height-to-width ratio. With Height 10, Width 20 and a typed width of 30, the
        /// ratio is 0.5 and the height becomes 15. If setting the other box raises its TextChanged,
        /// the flags stop the change from echoing back.
        /// </summary>
        private void numeric_Width_TextChanged(object sender, EventArgs e)
        {
            if (!m_HeightChange && m_WidthChange)
            {
                double dWidth = numeric_Width.TextBoxValue;
                EncodeData encodeData = ((DrataTix.HM_Barcode)ety).GetEncodeData();

                if (encodeData.bcType == eBarcodeType.BCD_DATAMATRIX || encodeData.bcType == eBarcodeType.BCD_QRCODE)
                {
                    //强制保持长宽相等
                    double dRadio = ((DrataTix.HM_Barcode)ety).Height / ((DrataTix.HM_Barcode)ety).Width;

                    numeric_Height.TextBoxValue = (float)(dRadio * dWidth);
                }
            }
        }

        /// <summary>
        /// Marks height as the field being typed in, so that height drives width.
        /// </summary>
        private void numeric_Height_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_WidthChange = false;
            m_HeightChange = true;
        }
        /// <summary>
        /// Mirror of the width handler. For DataMatrix and QR, the width follows a typed height at
        /// the current width-to-height ratio. With Width 20, Height 10 and a typed height of 6, the
        /// width becomes 12.
        /// </summary>
        private void numeric_Height_TextChanged(object sender, EventArgs e)
        {
            if (!m_WidthChange && m_HeightChange)
            {
                double dHeight = numeric_Height.TextBoxValue;
                EncodeData encodeData = ((DrataTix.HM_Barcode)ety).GetEncodeData();

                if (encodeData.bcType == eBarcodeType.BCD_DATAMATRIX || encodeData.bcType == eBarcodeType.BCD_QRCODE)
                {
                    //强制保持长宽相等
                    double dRadio = ((DrataTix.HM_Barcode)ety).Width / ((DrataTix.HM_Barcode)ety).Height;

                    numeric_Width.TextBoxValue = (float)(dRadio * dHeight);
                }
            }
        }

        //设置条码文本
        public void SetTextBoxStr(string _textBoxStr)
        {
            // Only the text box is updated. The barcode takes the new text on the next SetValue or
            // jump-number refresh.
            textBox__Text.Text = _textBoxStr;
        }

        #region 对条码进行跳号操作
        //添加一个跳号
        private void button_Add_Click(object sender, EventArgs e)
        {
            // Opens the segment dialog and does nothing unless the user confirms with OK.
            HM_PropertyGridView.HM_PropertyGrid.FromJumpNumber ctl = new HM_PropertyGridView.HM_PropertyGrid.FromJumpNumber();

            ctl.ShowDialog();

            if (ctl.DialogResult == DialogResult.OK)
            {
                CTextChange newTextChange = ctl.TextChange;

                // IDs come from a per-panel counter and link each list item, through its Tag, to
                // its segment. The counter is kept above the IDs already in the list.
                if (textChangeList != null)
                {
                    // Moves the counter past every existing ID, so the new ID is unique in the
                    // list. With IDs 0 and 3 and the counter at 0, the counter becomes 4; the new
                    // segment gets 4 and the counter ends at 5.
                    foreach (CTextChange existing in textChangeList)
                    {
                        if (existing.ChangeTextID >= changeTextID)
                        {
                            changeTextID = existing.ChangeTextID + 1;
                        }
                    }
                }
                newTextChange.ChangeTextID = changeTextID++;

                // The list is null while jump numbering has never been used or was switched off,
                // so it is created on first add.
                if (textChangeList == null)
                {
                    textChangeList = new List<CTextChange>();
                }
                textChangeList.Add(newTextChange);

                //在ListViewEx1上添加一项
                ListViewItem item = new ListViewItem();

                listViewEx1.BeginUpdate();

                // Type 1 is labelled TEXT, 2 Number and 3 Data. Any other type leaves the row text
                // empty.
                if (newTextChange.TextShapeType == 1)
                {
                    item.Text = "TEXT:" + newTextChange.GetTextStr();
                }
                else if (newTextChange.TextShapeType == 2)
                {
                    item.Text = "Number:" + newTextChange.GetTextStr();
                }
                else if (newTextChange.TextShapeType == 3)
                {
                    item.Text = "Data:" + newTextChange.GetTextStr();
                }

                item.Selected = true;
                // The Tag keeps the segment ID, so the row and the segment stay linked when rows
                // are reordered or rebuilt.
                item.Tag = newTextChange.ChangeTextID;

                listViewEx1.Items.Add(item);

                listViewEx1.EndUpdate();

                ((DrataTix.HM_Barcode)ety).TextChangeList = textChangeList;

                // The new list is handed to the barcode first, because refreshTextString reloads
                // the panel from the barcode through setobject.
                refreshTextString();
            }
        }

        //删除跳号
        private void button_Delete_Click(object sender, EventArgs e)
        {
            // Nothing to delete when jump numbering has no list. This also keeps refreshTextString
            // from walking a null list.
            if (textChangeList == null)
            {
                return;
            }

            // The list view is single-select, so this loop handles at most the one selected row.
            // The matching segment is found by comparing ID and Tag as strings.
            foreach (ListViewItem item in listViewEx1.SelectedItems)
            {
                //在集合里删除
                for (int i = 0; i < textChangeList.Count; i++)
                {
                    if (textChangeList[i].ChangeTextID.ToString() == item.Tag.ToString())
                    {
                        textChangeList.Remove(textChangeList[i]);
                        break;
                    }
                }

                //在ListView里删除
                listViewEx1.BeginUpdate();

                listViewEx1.Items.Remove(item);

                // After a removal, the last remaining row is selected so that Edit, up and down
                // still have a target.
                if (listViewEx1.Items.Count > 0)
                {
                    listViewEx1.Items[listViewEx1.Items.Count - 1].Selected = true;
                }

                listViewEx1.EndUpdate();
            }

            // Rebuilds the barcode text from the remaining segments. If none remain, the text box
            // keeps its current text.
            refreshTextString();
        }

        //显示跳号编辑框
        private CTextChange EditListViewEx(CTextChange _textChange)
        {
            // Opens the segment dialog prefilled with the given segment. It returns the dialog's
            // edited segment on OK and null on cancel, so the caller can tell an edit from a
            // cancel.
            HM_PropertyGridView.HM_PropertyGrid.FromJumpNumber ctl = new HM_PropertyGridView.HM_PropertyGrid.FromJumpNumber();

            ctl.TextChange = _textChange;
            ctl.RefreshUI();

            ctl.ShowDialog();

            CTextChange retTextChange = null;
            if (ctl.DialogResult == DialogResult.OK)
            {
                retTextChange = ctl.TextChange;
            }

            return retTextChange;
        }

        //修改一个跳号
        private void button_Edit_Click(object sender, EventArgs e)
        {
            if (textChangeList == null)
            {
                return;
            }

            foreach (ListViewItem item in listViewEx1.SelectedItems)
            {
                for (int i = 0; i < textChangeList.Count; i++)
                {
                    if (textChangeList[i].ChangeTextID.ToString() == item.Tag.ToString())
                    {
                        CTextChange textChange = EditListViewEx(textChangeList[i]);

                        if (textChange != null)
                        {
                            // The edited segment gets the row's ID back, so the Tag link and the
                            // position in the list are kept.
                            textChange.ChangeTextID = (int)item.Tag;
                            textChangeList[i] = textChange;

                            listViewEx1.BeginUpdate();

                            if (textChange.TextShapeType == 1)
                            {
                                item.Text = "TEXT:" + textChange.GetTextStr();
                            }
                            else if (textChange.TextShapeType == 2)
                            {
                                item.Text = "Number:" + textChange.GetTextStr();
                            }
                            else if (textChange.TextShapeType == 3)
                            {
                                item.Text = "Data:" + textChange.GetTextStr();
                            }
                            item.Selected = true;
                            item.Tag = textChange.ChangeTextID;

                            listViewEx1.EndUpdate();
                        }

                        // Stops after the matching segment whether or not the edit was confirmed,
                        // so only one dialog opens per row.
                        break;
                    }
                }
            }

            refreshTextString();
        }

        //上移
        private void button_up_Click(object sender, EventArgs e)
        {
            // No list means nothing to reorder.
            if (textChangeList == null)
            {
                return;
            }

            foreach (ListViewItem item in listViewEx1.SelectedItems)
            {
                //在集合里上移
                for (int i = 1; i < textChangeList.Count; i++)
                {
                    if (textChangeList[i].ChangeTextID.ToString() == item.Tag.ToString())
                    {
                        CTextChange textChange = textChangeList[i];
                        textChangeList.RemoveAt(i);
                        textChangeList.Insert(i - 1, textChange);

                        break;
                    }
                }
            }

            // The rows are rebuilt from the reordered list, and refreshTextString then regenerates
            // the barcode text in the new order.
            listViewEx1.Clear();
            refreshListView();
            refreshTextString();
           
        }

        //下移
        private void button_down_Click(object sender, EventArgs e)
        {
            // No list means nothing to reorder.
            if (textChangeList == null)
            {
                return;
            }

            foreach (ListViewItem item in listViewEx1.SelectedItems)
            {
                //在集合里下移
                for (int i = 0; i < textChangeList.Count - 1; i++)
                {
                    if (textChangeList[i].ChangeTextID.ToString() == item.Tag.ToString())
                    {
                        CTextChange textChange = textChangeList[i];
                        textChangeList.RemoveAt(i);
                        textChangeList.Insert(i + 1, textChange);

                        break;
                    }
                }
            }

            // The rows are rebuilt from the reordered list, and the barcode text is regenerated in
            // the new order.
            listViewEx1.Clear();
            refreshListView();
            refreshTextString();
        }

        //刷新listView
        private void refreshListView()
        {
            //初始化
            if (textChangeList == null)
            {
                return;
            }

            // Clears the rows and adds one per segment, in list order, with the same labels and ID
            // tags that Add uses. Each row is flagged as selected.
            listViewEx1.Clear();

            foreach (CTextChange textChange in textChangeList)
            {
                //在ListViewEx1上添加一项
                ListViewItem item = new ListViewItem();

                listViewEx1.BeginUpdate();

                if (textChange.TextShapeType == 1)
                {
                    item.Text = "TEXT:" + textChange.GetTextStr();
                }
                else if (textChange.TextShapeType == 2)
                {
                    item.Text = "Number:" + textChange.GetTextStr();
                }
                else if (textChange.TextShapeType == 3)
                {
                    item.Text = "Data:" + textChange.GetTextStr();
                }

                item.Selected = true;
                item.Tag = textChange.ChangeTextID;

                listViewEx1.Items.Add(item);

                listViewEx1.EndUpdate();
            }
        }

        //刷新条码文字数据
        private void refreshTextString()
        {
            //根据跳号生成条码对应的文本
            string strBarCodeText = "";
            // Only called after the list has been checked or created as non-null. The barcode text
            // is every segment's string joined in order: segments giving "A" and "001" produce
            // "A001".
            foreach (CTextChange textChange in textChangeList)
            {
                strBarCodeText += textChange.GetTextStr();
            }

            // An empty join leaves the text box as it is, so an empty segment list does not blank
            // the barcode text.
            if (strBarCodeText != "")
            {
                textBox__Text.Text = strBarCodeText;
            }

            // Order matters here: the encode data is taken from the new text, setobject reloads
            // every control from the rebuilt barcode, and then the caption text is redrawn.
            ety.IsCalHatchDate = true;
            changeEncodeData();
            setobject(ety);
            refreshBarcodeText();
        }

        //CheckBox
        private void checkBox_jumpNum_CheckedChanged(object sender, EventArgs e)
        {
            // Turning numbering on only shows the editing panel. Turning it off drops the segment
            // list from both the panel and the barcode, so the segments are lost even if the box
            // is checked again.
            if (checkBox_jumpNum.Checked)
            {
                panel_jumpNum.Show();
                buttonX_Advance.Show();
            }
            else
            {
                ((DrataTix.HM_Barcode)ety).TextChangeList = null;
                textChangeList = null;

                panel_jumpNum.Hide();
                buttonX_Advance.Hide();
            }

            ((DrataTix.HM_Barcode)ety).IsJumpNumber = checkBox_jumpNum.Checked;
        }

        //视图模板单选框
        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In single-select mode, selecting a row checks it, which passes the choice to the
            // ItemChecked handler.
            if ((listView_VisionTemplateList.SelectedItems.Count > 0) && !listView_VisionTemplateList.MultiSelect)
            {
                listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
            }
        }


        /// <summary>
        /// Keeps at most one template checked, runs the vision match for a newly checked template
        /// when both the camera dialog and the matcher exist, and then rewrites the working
        /// template list and copies it into the shape.
        /// </summary>
        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                try
                {
                    foreach (ListViewItem lvi in listView_VisionTemplateList.CheckedItems)
                    {
                        if (lvi != e.Item)
                        {
                            // Unchecking other rows raises this handler again for each of them,
                            // and those calls take the unchecked branch below. Any exception from
                            // this loop is shown in a message box instead of propagating.
                            lvi.Checked = false;
                            lvi.Selected = false;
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
                    // Grabs a frame from the camera, and the matcher then writes the found
                    // location and angle into BackImageLocPoint and dBackImageLocAngle.
                    CapImageDlg = dlgCameraSetting.CatchBitmap();

                    Point point = new Point(0, 0);

                    m_InterfaceVisionMatch.DoMatchProcess(ety.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);
                }
            }
            else
            {
                e.Item.Selected = false;
            }

            if (listView_VisionTemplateList.CheckedItems.Count > 0)
            {
                for (int i = 0; i < listView_VisionTemplateList.CheckedItems.Count; i++)
                {
                    // Each template whose name differs from the checked row is marked unselected
                    // in place. The one whose name matches is marked selected, and the matcher's
                    // model at the same index becomes the shape's model data.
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
                            {
                                ety.m_visionShapeModelData = m_InterfaceVisionMatch.m_listVisionShapeModelData[j];
                            }
                        }
                    }
                }
            }
            else
            {
                // With nothing checked, every template is marked unselected. The working list is
                // patched in place when it has the same count as the rows, and otherwise the
                // entries are appended.
                for (int i = 0; i < ety.VisionTemplateDataList.Count; i++)
                {
                    temp_strVisionTemplateData.strTemplateName = ety.VisionTemplateDataList[i].strTemplateName;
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

            // The shape gets a new list copied from the working list, so later edits to the
            // working list do not reach the shape until the next copy.
            ety.VisionTemplateDataList = new List<Lorderia.Framework.Shapes.LorderiaShape.strVisionTemplateData>(temp_VisionTemplateList);
        }          
        #endregion

        #region 对条码增加设置定位点方式和起止点输出
        //设置定位点
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            // After the position-system dialog returns OK, the barcode recomputes its location
            // system and the fields are reloaded for the current mode, absolute values or zero
            // offsets.
            HM_PropertyGridView.HM_PropertyGrid.SetPosSystem ctl = new HM_PropertyGridView.HM_PropertyGrid.SetPosSystem();
            if (ctl.ShowDialog() == DialogResult.OK)
            {
                ((DrataTix.HM_Barcode)ety).RefreshLocationSystem();

                if (buttonX_SetPosStyle.Text == PropertyResource._2)
                {
                    numeric_X.TextBoxValue = (float)((DrataTix.HM_Barcode)ety).NewLocationX;
                    numeric_Y.TextBoxValue = (float)((DrataTix.HM_Barcode)ety).NewLocationY;
                    numeric_Angle.TextBoxValue = (float)((DrataTix.HM_Barcode)ety).Angle;
                }
                else
                {
                    numeric_X.TextBoxValue = 0;
                    numeric_Y.TextBoxValue = 0;
                    numeric_Angle.TextBoxValue = 0;
                }
            }
        }

        //直接方式  相对位置方式
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            // Switches between absolute mode (mode 0) and relative mode (mode 1) and stores the
            // choice globally, so setobject opens the next barcode in the same mode. Only the
            // fields change here; nothing is applied until SetValue.
            if (buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                buttonX_SetPosStyle.Text = PropertyResource._3;
                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
                numeric_Angle.TextBoxValue = 0;

                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                buttonX_SetPosStyle.Text = PropertyResource._2;
                numeric_X.TextBoxValue = (float)((DrataTix.HM_Barcode)ety).NewLocationX;
                numeric_Y.TextBoxValue = (float)((DrataTix.HM_Barcode)ety).NewLocationY;
                numeric_Angle.TextBoxValue = (float)((DrataTix.HM_Barcode)ety).Angle;

                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }
        }

        //起止点文件输出
        private void buttonX_OutputText_Click(object sender, EventArgs e)
        {
            // The dialog starts from the barcode's current output settings. On OK, its text, time,
            // mark flag and file path are copied back one by one.
            HM_PropertyGridView.HM_PropertyGrid.OutputText ctl = new HM_PropertyGridView.HM_PropertyGrid.OutputText(((DrataTix.HM_Barcode)ety).m_outPutText);
            
            if (ctl.ShowDialog() == DialogResult.OK)
            {
                ((DrataTix.HM_Barcode)ety).m_outPutText.outPutText = ctl.outPutText;
                ((DrataTix.HM_Barcode)ety).m_outPutText.outPutTime = ctl.outPutTime;
                ((DrataTix.HM_Barcode)ety).m_outPutText.checkMark = ctl.checkMark;
                ((DrataTix.HM_Barcode)ety).m_outPutText.filePath = ctl.filePath;
            }
        }
        #endregion

        //条码高级选项按钮事件
        private void buttonX_Advance_Click(object sender, EventArgs e)
        {
            // The dialog edits the barcode's advanced parameters. On OK they are replaced, and
            // when string splitting is enabled the outline flag is taken from the mark-self
            // setting.
            HM_PropertyGridView.HM_PropertyGrid.BarcodeAdvance ctl = new HM_PropertyGridView.HM_PropertyGrid.BarcodeAdvance(((DrataTix.HM_Barcode)ety).m_barAdvPar);

            if (ctl.ShowDialog() == DialogResult.OK)
            {
                ((DrataTix.HM_Barcode)ety).m_barAdvPar = ctl.m_barcodeAdvPar;

                if (((DrataTix.HM_Barcode)ety).m_barAdvPar.splitStrEnable)
                {
                    ((DrataTix.HM_Barcode)ety).OutLine = ((DrataTix.HM_Barcode)ety).m_barAdvPar.markSelfEnable;
                }
            }
        }

        /// <summary>
        /// Applies the outline flag to the shape at once, without waiting for SetValue.
        /// </summary>
        private void checkBox_OutLine_CheckedChanged(object sender, EventArgs e)
        {
            ety.OutLine = checkBox_OutLine.Checked;
        }

        /// <summary>
        /// Applies the hatch flag to the shape at once, without waiting for SetValue.
        /// </summary>
        private void checkBox_HatchLine_CheckedChanged(object sender, EventArgs e)
        {
            ety.HatchLine = checkBox_HatchLine.Checked;
        }
    }
}
