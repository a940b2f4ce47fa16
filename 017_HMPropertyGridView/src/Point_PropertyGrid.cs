/*
 * Edits a 2D point shape in a tabbed panel: setobject loads the shape's location, mark time and
 * vision template list into numeric boxes and a checkable list view, and SetValue writes the
 * edited values back into the shape. The position-style button switches between absolute mode and
 * offset mode. In absolute mode the boxes show the point's coordinates and SetValue overwrites
 * them. In offset mode the boxes start at 0 and SetValue adds them to the current coordinates. The
 * chosen mode is kept in a global setting that setobject reads. The template list allows one
 * checked entry, and each check change rebuilds temp_VisionTemplateList and copies it into the
 * point.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;
using Lorderia.Framework.Shapes;
using DevComponents.DotNetBar;

using Dradefen.Barcodes;

using DrataTix;
using NumericTextBox;

namespace HM_PropertyGridView
{
    /// <summary>
    /// Derives from PropertyGrid; getobject, setobject and SetValue are overrides.
    /// </summary>
    public class Point_PropertyGrid : PropertyGrid
    {
        private DevComponents.DotNetBar.LabelX labelX1_PositionX;
        private DevComponents.DotNetBar.LabelX labelX2_PositionY;

        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX4_PointProperty;


        private DevComponents.DotNetBar.LabelX labelX_DurationTime;//持续时间

        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItem_VisionTemplateProperty;

        private TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem1;//基础属性

        private System.Windows.Forms.ListView listView_VisionTemplateList;

        private DevComponents.DotNetBar.ButtonX buttonX_SetPos;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonX_SetPosStyle;

        private NumericTextBox.NumericTextBox numeric_Time;
        private NumericTextBox.NumericTextBox numeric_Y;
        private NumericTextBox.NumericTextBox numeric_X;


        /// <summary>
        /// The shape being edited. Only setobject assigns it, and SetValue, the list handlers and
        /// the style toggle all read it, so setobject must run before any of them.
        /// </summary>
        LorderiaShape point;

        /// <summary>
        /// Holds the bitmap captured when a template is checked; its only use is as input to the
        /// match call.
        /// </summary>
        private Bitmap CapImageDlg;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Point_PropertyGrid));
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.numeric_Time = new NumericTextBox.NumericTextBox();
            this.numeric_Y = new NumericTextBox.NumericTextBox();
            this.numeric_X = new NumericTextBox.NumericTextBox();
            this.buttonX_SetPosStyle = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_SetPos = new DevComponents.DotNetBar.ButtonX();
            this.labelX4_PointProperty = new DevComponents.DotNetBar.LabelX();
            this.labelX1_PositionX = new DevComponents.DotNetBar.LabelX();
            this.labelX_DurationTime = new DevComponents.DotNetBar.LabelX();
            this.labelX2_PositionY = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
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
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItem1);
            this.tabControl1.Tabs.Add(this.tabItem_VisionTemplateProperty);
            // 
            // tabControlPanel1
            // 
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Controls.Add(this.numeric_Time);
            this.tabControlPanel1.Controls.Add(this.numeric_Y);
            this.tabControlPanel1.Controls.Add(this.numeric_X);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPosStyle);
            this.tabControlPanel1.Controls.Add(this.buttonX_SetPos);
            this.tabControlPanel1.Controls.Add(this.labelX4_PointProperty);
            this.tabControlPanel1.Controls.Add(this.labelX1_PositionX);
            this.tabControlPanel1.Controls.Add(this.labelX_DurationTime);
            this.tabControlPanel1.Controls.Add(this.labelX2_PositionY);
            this.tabControlPanel1.Controls.Add(this.labelX9);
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
            // numeric_Time
            // 
            this.numeric_Time.AllowEmptyText = false;
            this.numeric_Time.AllowEqualToMaximumLimit = true;
            this.numeric_Time.AllowEqualToMinimumLimit = true;
            this.numeric_Time.AllowIntegersOnly = false;
            this.numeric_Time.BackColor = System.Drawing.SystemColors.Window;
            this.numeric_Time.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numeric_Time, "numeric_Time");
            this.numeric_Time.MaximumAllowed = float.MaxValue;
            this.numeric_Time.MinimumAllowed = float.MinValue;
            this.numeric_Time.Name = "numeric_Time";
            this.numeric_Time.NegativeNotAllowed = true;
            this.numeric_Time.ShowErrorMessageAtTextChange = true;
            this.numeric_Time.ShowScientificNotations = false;
            this.numeric_Time.ShowWatermarkText = true;
            this.numeric_Time.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_Time.TextBoxValue = 0F;
            this.numeric_Time.TextFormat = "g5";
            this.numeric_Time.Tooltip = "";
            this.numeric_Time.WatermarkText = "";
            this.numeric_Time.ZeroNotAllowed = false;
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
            this.numeric_Y.MaximumAllowed = float.MaxValue;
            this.numeric_Y.MinimumAllowed = float.MinValue;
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
            this.numeric_X.MaximumAllowed = float.MaxValue;
            this.numeric_X.MinimumAllowed = float.MinValue;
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
            // labelX4_PointProperty
            // 
            this.labelX4_PointProperty.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX4_PointProperty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4_PointProperty, "labelX4_PointProperty");
            this.labelX4_PointProperty.Name = "labelX4_PointProperty";
            this.labelX4_PointProperty.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX1_PositionX
            // 
            resources.ApplyResources(this.labelX1_PositionX, "labelX1_PositionX");
            this.labelX1_PositionX.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1_PositionX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1_PositionX.Name = "labelX1_PositionX";
            // 
            // labelX_DurationTime
            // 
            resources.ApplyResources(this.labelX_DurationTime, "labelX_DurationTime");
            this.labelX_DurationTime.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX_DurationTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX_DurationTime.Name = "labelX_DurationTime";
            // 
            // labelX2_PositionY
            // 
            resources.ApplyResources(this.labelX2_PositionY, "labelX2_PositionY");
            this.labelX2_PositionY.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2_PositionY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2_PositionY.Name = "labelX2_PositionY";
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
            // Point_PropertyGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "Point_PropertyGrid";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.tabControlPanel2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

#endregion




        /// <summary>
        /// A single scratch entry reused each time an entry is built, in SetValue and in the check
        /// handler; its fields are overwritten before every add or insert.
        /// </summary>
        LorderiaShape.strVisionTemplateData temp_strVisionTemplateData = new LorderiaShape.strVisionTemplateData();

        /// <summary>
        /// The working copy of the template entries, kept in list view order. setobject fills it
        /// from the point, and the check handler replaces entries in place by index.
        /// </summary>
        List<LorderiaShape.strVisionTemplateData> temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>();

        /// <summary>
        /// Receives the location from DoMatchProcess.
        /// </summary>
        Point BackImageLocPoint = new Point(0, 0);
        /// <summary>
        /// Receives the angle from DoMatchProcess.
        /// </summary>
        double dBackImageLocAngle = 0.0;


        /// <summary>
        /// Template tab visibility comes from the global authority flag, read once here at
        /// construction.
        /// </summary>
        public Point_PropertyGrid()
        {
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


        public override LorderiaShape getobject()
        {
            return point;
        }

        /// <summary>
        /// Every cast to HM_Point2D below assumes lorderia is one; any other shape makes the cast null
        /// and the first member access throws.
        /// </summary>
        public override void setobject(LorderiaShape lorderia)
        {
            point = lorderia;

            // Style 0 is absolute mode: the boxes show the current coordinates. Any other value is
            // offset mode, and the boxes start at 0.
            if (GlobalManager.HM_GlobalData.m_SetPosStyle == 0)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._2;


                numeric_X.TextBoxValue = (float)(point as DrataTix.HM_Point2D).LocationX;
                numeric_Y.TextBoxValue = (float)(point as DrataTix.HM_Point2D).LocationY;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._3;

                numeric_X.TextBoxValue = 0;
                numeric_Y.TextBoxValue = 0;
            }

            // MarkTime is shown as a float; SetValue casts it back to uint.
            numeric_Time.TextBoxValue = (float)(point as DrataTix.HM_Point2D).MarkTime;


            // The list view and the working list are reset for every point, so an empty template
            // list leaves both empty.
            this.temp_VisionTemplateList = new List<LorderiaShape.strVisionTemplateData>(point.VisionTemplateDataList);
            this.listView_VisionTemplateList.Clear();
            if (point.VisionTemplateDataList.Count > 0)
            {
                // The point's list is walked in order, so the list view row index matches the
                // index of each stored entry.
                this.listView_VisionTemplateList.BeginUpdate();
                for (int i = 0; i < point.VisionTemplateDataList.Count; i++)
                {
                    ListViewItem item = new ListViewItem(point.VisionTemplateDataList[i].strTemplateName);
                    // Both Selected and Checked come from the same stored flag.
                    item.Selected = point.VisionTemplateDataList[i].bSelected;
                    item.Checked = point.VisionTemplateDataList[i].bSelected;
                    this.listView_VisionTemplateList.Items.Add(item);
                }
                this.listView_VisionTemplateList.EndUpdate();
            }
        }///void setobject(LorderiaShape lorderia)

        public override void SetValue()
        {

            // The mode is read from the button text, not the global setting. In offset mode, with
            // LocationX 10 and 2.5 in the box, LocationX becomes 12.5.
            if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                (point as DrataTix.HM_Point2D).LocationX = numeric_X.TextBoxValue;
                (this.point as DrataTix.HM_Point2D).LocationY = numeric_Y.TextBoxValue;
            }
            else
            {
                (this.point as DrataTix.HM_Point2D).LocationX = (point as DrataTix.HM_Point2D).LocationX + numeric_X.TextBoxValue;
                (this.point as DrataTix.HM_Point2D).LocationY = (point as DrataTix.HM_Point2D).LocationY + numeric_Y.TextBoxValue;
            }


            (point as DrataTix.HM_Point2D).MarkTime = (uint)numeric_Time.TextBoxValue;


            // Rebuilds the working list from the list view rows. Each entry's nTemplateIndex is
            // its row position, and its flag is the row's Checked state. With no rows, the point's
            // list is left as it was.
            if (this.listView_VisionTemplateList.Items.Count > 0)
            {
                if (temp_VisionTemplateList.Count > 0)
                    temp_VisionTemplateList.Clear();

                for (int i = 0; i < listView_VisionTemplateList.Items.Count; i++)
                {
                    temp_strVisionTemplateData.strTemplateName = listView_VisionTemplateList.Items[i].Text;
                    // Checked is stored as the template's chosen flag; the handlers below keep
                    // Selected and Checked in step.
                    temp_strVisionTemplateData.bSelected = listView_VisionTemplateList.Items[i].Checked;
                    temp_strVisionTemplateData.nTemplateIndex = i;

                    this.temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                }
                // The point takes a copy of this list, so later edits to
                // temp_VisionTemplateList are not seen through the point.
                this.point.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(this.temp_VisionTemplateList);
            }
        }///public override void SetValue()





        #region 视觉模板选择项自定义设置

        /// <summary>
        /// With MultiSelect off, selecting a row checks it. That raises ItemChecked, which then
        /// unchecks every other row.
        /// </summary>
        private void listView_VisionTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listView_VisionTemplateList.SelectedItems.Count > 0 && !this.listView_VisionTemplateList.MultiSelect)
                listView_VisionTemplateList.SelectedItems[0].Checked = listView_VisionTemplateList.SelectedItems[0].Selected;
        }



        /// <summary>
        /// Keeps at most one row checked. Unchecking the other rows re-enters this handler for each
        /// of them with Checked false. Any exception raised while unchecking is shown in a message
        /// box, and the rest of the handler still runs.
        /// </summary>
        private void listView_VisionTemplateList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                try
                {
                    foreach (ListViewItem tempitem in listView_VisionTemplateList.CheckedItems)
                    {
                        if (tempitem != e.Item)
                        {
                            tempitem.Checked = false;
                            tempitem.Selected = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                // A checked row is also made the selected row.
                e.Item.Selected = true;


                // Runs only when both the camera dialog and the match interface are set. It
                // captures a bitmap and matches it against the point's VisionShapeModelData.
                if (dlgCameraSetting != null && m_InterfaceVisionMatch != null)
                {
                    CapImageDlg = dlgCameraSetting.CatchBitmap();
                    m_InterfaceVisionMatch.DoMatchProcess(this.point.VisionShapeModelData, CapImageDlg, out BackImageLocPoint, out dBackImageLocAngle);
                }
            }
            else
            {
                e.Item.Selected = false;
            }




            // For each checked row, every entry of the point's list is rewritten at its own index:
            // the entry whose name matches is marked true, and all others false. The working list
            // must be at least as long as the point's list. For example, with templates A, B and C
            // and B checked, the flags become false, true, false. If the match interface is set,
            // m_visionShapeModelData then becomes m_listVisionShapeModelData[1].
            if (listView_VisionTemplateList.CheckedItems.Count > 0)
            {
                for (int i = 0; i < listView_VisionTemplateList.CheckedItems.Count; i++)
                {
                    for (int j = 0; j < point.VisionTemplateDataList.Count; j++)
                    {
                        if (this.listView_VisionTemplateList.CheckedItems[i].Text != point.VisionTemplateDataList[j].strTemplateName)
                        {
                            temp_strVisionTemplateData.strTemplateName = point.VisionTemplateDataList[j].strTemplateName;
                            temp_strVisionTemplateData.bSelected = false;
                            temp_strVisionTemplateData.nTemplateIndex = j;
                            this.temp_VisionTemplateList.RemoveAt(j);
                            this.temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);
                        }
                        else
                        {
                            temp_strVisionTemplateData.strTemplateName = this.listView_VisionTemplateList.CheckedItems[i].Text;
                            temp_strVisionTemplateData.bSelected = true;
                            temp_strVisionTemplateData.nTemplateIndex = j;
                            this.temp_VisionTemplateList.RemoveAt(j);
                            this.temp_VisionTemplateList.Insert(j, temp_strVisionTemplateData);

                            if (m_InterfaceVisionMatch != null)
                                point.m_visionShapeModelData = m_InterfaceVisionMatch.m_listVisionShapeModelData[j];
                        }
                    }
                }

            }
            else
            {
                // With no checked rows, every entry is marked false. Entries are replaced in place
                // when the working list has as many entries as the list view has rows; otherwise
                // each entry is appended.
                for (int i = 0; i < point.VisionTemplateDataList.Count; i++)
                {
                    temp_strVisionTemplateData.strTemplateName = point.VisionTemplateDataList[i].strTemplateName;
                    temp_strVisionTemplateData.bSelected = false;
                    temp_strVisionTemplateData.nTemplateIndex = i;

                    if (this.temp_VisionTemplateList.Count == this.listView_VisionTemplateList.Items.Count)
                    {
                        this.temp_VisionTemplateList.RemoveAt(i);
                        this.temp_VisionTemplateList.Insert(i, temp_strVisionTemplateData);
                    }
                    else
                    {
                        this.temp_VisionTemplateList.Add(temp_strVisionTemplateData);
                    }
                }
            }
            // The point receives a copy, so later edits to the working list do not reach it until
            // this runs again.
            this.point.VisionTemplateDataList = new List<LorderiaShape.strVisionTemplateData>(this.temp_VisionTemplateList);
        }

        #endregion


        #region 扫描位置操作

        /// <summary>
        /// Opens the SetPosSystem dialog modally; an OK result leads to no further action here.
        /// </summary>
        private void buttonX_SetPos_Click(object sender, EventArgs e)
        {
            HM_PropertyGridView.HM_PropertyGrid.SetPosSystem dlgPosSystem = new HM_PropertyGridView.HM_PropertyGrid.SetPosSystem();
            if (dlgPosSystem.ShowDialog() == DialogResult.OK)
            {
                ;
            }
        }

        /// <summary>
        /// Switching to offset mode zeroes both boxes, and switching back reloads the point's
        /// current coordinates. The global setting is updated so the next setobject starts in the
        /// same mode.
        /// </summary>
        private void buttonX_SetPosStyle_Click(object sender, EventArgs e)
        {
            if (this.buttonX_SetPosStyle.Text == PropertyResource._2)
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._3;
                this.numeric_X.TextBoxValue = 0;
                this.numeric_Y.TextBoxValue = 0;

                GlobalManager.HM_GlobalData.m_SetPosStyle = 1;
            }
            else
            {
                this.buttonX_SetPosStyle.Text = PropertyResource._2;

                this.numeric_X.TextBoxValue = (float)(point as DrataTix.HM_Point2D).LocationX;
                this.numeric_Y.TextBoxValue = (float)(point as DrataTix.HM_Point2D).LocationY;

                GlobalManager.HM_GlobalData.m_SetPosStyle = 0;
            }
        }
        #endregion

    }
}
