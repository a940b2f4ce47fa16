/*
 * A modal dialog for slicing settings: slice by count or by height, slice order, slice type,
 * target layer and hatch layer, a slice model with a last height, hatch and edge switches, a hatch
 * angle step and a hatch pattern list. The two-argument constructor fills both layer lists first
 * and then loads a SliceProperty into the controls. InitData relies on that order, because its
 * fall back to the first layer only works once items exist. The Apply button copies the controls
 * back into public fields and properties and sets DialogResult to OK. The Hatch button edits the
 * pattern list through a separate fill dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Lorderia.Framework.Hatch;
using Lorderia.Framework.Shapes;
using OblaTia.Interface;
using FenneLin.Action3D;

namespace FenneLin
{
	public class SliceSetting : Office2007Form
	{
		/// <summary>
		/// Each value equals the slice-order combo index. Apply maps index 0 to DownToUp and any
		/// other index to UpToDown, and InitData writes a stored sliceSort straight back as the
		/// index.
		/// </summary>
		public enum SliceSort
		{
			UpToDown = 1,
			DownToUp = 0
		}

		private IContainer components = null;

		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_SliceNum;

		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_SliceHeight;

		private NumericTextBox.NumericTextBox numericTextBox_SliceNum;

		private NumericTextBox.NumericTextBox numericTextBox_height;

		private DevComponents.DotNetBar.ButtonX buttonX_Apply;

		private DevComponents.DotNetBar.PanelEx panelEx1;

		private DevComponents.DotNetBar.ButtonX buttonX_Hatch;

		private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_SliceSort;

		private ComboItem comboItem1;

		private ComboItem comboItem2;

		private DevComponents.DotNetBar.LabelX labelX3;

		private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_SliceSet;

		private ComboItem comboItem3;

		private ComboItem comboItem4;

		private DevComponents.DotNetBar.LabelX labelX1;

		private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_LayerSet;

		private DevComponents.DotNetBar.LabelX labelX2;

		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;

		private DevComponents.DotNetBar.LabelX labelX5;

		private NumericTextBox.NumericTextBox numericTextBox_LastHeight;

		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Normal;

		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_LadderModel;

		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_SpringModel;

		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_HatchEnable;

		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_EdgeEnable;

		private DevComponents.DotNetBar.LabelX labelX4;

		private NumericTextBox.NumericTextBox numericTextBox_IncreAngle;

		private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_HatchLayerSet;

		private DevComponents.DotNetBar.LabelX labelX6;

		public SliceSort sliceSort;

		/// <summary>
		/// Holds the slice-type combo index. On Apply, index 1 clears the pattern list; in the
		/// handler, index 0 alone enables the Hatch button.
		/// </summary>
		public int sliceType;

		public string layerName;

		public string hatchLayerName;

		public int sliceNumber;

		private bool m_SliceEnable;

		private int m_nSliceNum = 1;

		private float m_nSliceHeight = 1f;

		private List<HatchPattern> m_PatternList = new List<HatchPattern>();

		/// <summary>
		/// Kept current by the TextChanged handler, but Apply parses the text box again, so the
		/// stored SliceNum does not come from this copy.
		/// </summary>
		private int m_nSliceNumTemp = 1;

		private float m_nSliceHeightTemp = 1f;

		private float m_nSlicePerHeightTemp = 0.1f;

		/// <summary>
		/// 0 means slicing by count and 1 by height. The default of 1 matches the height radio
		/// being checked in the designer.
		/// </summary>
		public int selectFlag = 1;

		public float m_LastHeight = 1f;

		/// <summary>
		/// 0 is normal, 1 is spring and 2 is ladder, set by Apply from whichever model radio is
		/// checked.
		/// </summary>
		public int m_SliceModel = 0;

		public bool bHatchEnable = true;

		public bool bEdgeEnable = true;

		public float m_hatchAngleIncre = 0f;

		public int SliceNum
		{
			get
			{
				return m_nSliceNum;
			}
			set
			{
				m_nSliceNum = value;
			}
		}

		public float SliceHeight
		{
			get
			{
				return m_nSliceHeight;
			}
			set
			{
				m_nSliceHeight = value;
			}
		}

		public List<HatchPattern> PatternList
		{
			get
			{
				return m_PatternList;
			}
			set
			{
				m_PatternList = value;
			}
		}

		public bool SliceEnable
		{
			get
			{
				return m_SliceEnable;
			}
			set
			{
				m_SliceEnable = value;
			}
		}

		public SliceSetting()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Layers must be added before InitData runs, so that setting the layer combo text can
		/// match an existing item.
		/// </summary>
		public SliceSetting(SliceProperty sliceProperty, List<LorderiaLayer> layerlist)
		{
			InitializeComponent();
			InitLayer(layerlist);
			InitData(sliceProperty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The numeric boxes enforce their own limits: the slice count is integer-only with a
		/// minimum of 1, the height must be non-zero with a minimum of 0.001, and the last height
		/// has a minimum of 0.0001.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SliceSetting));
			checkBoxX_SliceNum = new DevComponents.DotNetBar.Controls.CheckBoxX();
			checkBoxX_SliceHeight = new DevComponents.DotNetBar.Controls.CheckBoxX();
			buttonX_Apply = new DevComponents.DotNetBar.ButtonX();
			panelEx1 = new DevComponents.DotNetBar.PanelEx();
			comboBox_HatchLayerSet = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			labelX6 = new DevComponents.DotNetBar.LabelX();
			labelX4 = new DevComponents.DotNetBar.LabelX();
			numericTextBox_IncreAngle = new NumericTextBox.NumericTextBox();
			checkBoxX_EdgeEnable = new DevComponents.DotNetBar.Controls.CheckBoxX();
			checkBoxX_HatchEnable = new DevComponents.DotNetBar.Controls.CheckBoxX();
			groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			labelX5 = new DevComponents.DotNetBar.LabelX();
			numericTextBox_LastHeight = new NumericTextBox.NumericTextBox();
			checkBoxX_Normal = new DevComponents.DotNetBar.Controls.CheckBoxX();
			checkBoxX_LadderModel = new DevComponents.DotNetBar.Controls.CheckBoxX();
			checkBoxX_SpringModel = new DevComponents.DotNetBar.Controls.CheckBoxX();
			comboBoxEx_LayerSet = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			labelX2 = new DevComponents.DotNetBar.LabelX();
			comboBoxEx_SliceSet = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			comboItem3 = new ComboItem();
			comboItem4 = new ComboItem();
			labelX1 = new DevComponents.DotNetBar.LabelX();
			comboBoxEx_SliceSort = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			comboItem1 = new ComboItem();
			comboItem2 = new ComboItem();
			labelX3 = new DevComponents.DotNetBar.LabelX();
			buttonX_Hatch = new DevComponents.DotNetBar.ButtonX();
			numericTextBox_height = new NumericTextBox.NumericTextBox();
			numericTextBox_SliceNum = new NumericTextBox.NumericTextBox();
			panelEx1.SuspendLayout();
			groupPanel1.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(checkBoxX_SliceNum, "checkBoxX_SliceNum");
			checkBoxX_SliceNum.BackgroundStyle.CornerType = eCornerType.Square;
			checkBoxX_SliceNum.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			checkBoxX_SliceNum.Name = "checkBoxX_SliceNum";
			checkBoxX_SliceNum.Style = eDotNetBarStyle.StyleManagerControlled;
			checkBoxX_SliceNum.TabStop = false;
			checkBoxX_SliceNum.CheckedChanged += checkBoxX_SliceNum_CheckedChanged;
			resources.ApplyResources(checkBoxX_SliceHeight, "checkBoxX_SliceHeight");
			checkBoxX_SliceHeight.BackgroundStyle.CornerType = eCornerType.Square;
			checkBoxX_SliceHeight.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			checkBoxX_SliceHeight.Checked = true;
			checkBoxX_SliceHeight.CheckState = CheckState.Checked;
			checkBoxX_SliceHeight.CheckValue = "Y";
			checkBoxX_SliceHeight.Name = "checkBoxX_SliceHeight";
			checkBoxX_SliceHeight.Style = eDotNetBarStyle.StyleManagerControlled;
			checkBoxX_SliceHeight.CheckedChanged += checkBoxX_SliceHeight_CheckedChanged;
			resources.ApplyResources(buttonX_Apply, "buttonX_Apply");
			buttonX_Apply.AccessibleRole = AccessibleRole.PushButton;
			buttonX_Apply.ColorTable = eButtonColor.BlueWithBackground;
			buttonX_Apply.Name = "buttonX_Apply";
			buttonX_Apply.Style = eDotNetBarStyle.StyleManagerControlled;
			buttonX_Apply.Click += buttonX_Apply_Click;
			resources.ApplyResources(panelEx1, "panelEx1");
			panelEx1.CanvasColor = SystemColors.Control;
			panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelEx1.Controls.Add(comboBox_HatchLayerSet);
			panelEx1.Controls.Add(labelX6);
			panelEx1.Controls.Add(labelX4);
			panelEx1.Controls.Add(numericTextBox_IncreAngle);
			panelEx1.Controls.Add(checkBoxX_EdgeEnable);
			panelEx1.Controls.Add(checkBoxX_HatchEnable);
			panelEx1.Controls.Add(groupPanel1);
			panelEx1.Controls.Add(comboBoxEx_LayerSet);
			panelEx1.Controls.Add(labelX2);
			panelEx1.Controls.Add(comboBoxEx_SliceSet);
			panelEx1.Controls.Add(labelX1);
			panelEx1.Controls.Add(comboBoxEx_SliceSort);
			panelEx1.Controls.Add(labelX3);
			panelEx1.Controls.Add(buttonX_Hatch);
			panelEx1.Controls.Add(checkBoxX_SliceNum);
			panelEx1.Controls.Add(buttonX_Apply);
			panelEx1.Controls.Add(checkBoxX_SliceHeight);
			panelEx1.Controls.Add(numericTextBox_height);
			panelEx1.Controls.Add(numericTextBox_SliceNum);
			panelEx1.Name = "panelEx1";
			panelEx1.Style.Alignment = StringAlignment.Center;
			panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			panelEx1.Style.Border = eBorderType.SingleLine;
			panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelEx1.Style.GradientAngle = 90;
			resources.ApplyResources(comboBox_HatchLayerSet, "comboBox_HatchLayerSet");
			comboBox_HatchLayerSet.DisplayMember = "Text";
			comboBox_HatchLayerSet.DrawMode = DrawMode.OwnerDrawFixed;
			comboBox_HatchLayerSet.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_HatchLayerSet.FormattingEnabled = true;
			comboBox_HatchLayerSet.Name = "comboBox_HatchLayerSet";
			comboBox_HatchLayerSet.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(labelX6, "labelX6");
			labelX6.BackgroundStyle.CornerType = eCornerType.Square;
			labelX6.Name = "labelX6";
			resources.ApplyResources(labelX4, "labelX4");
			labelX4.BackgroundStyle.CornerType = eCornerType.Square;
			labelX4.Name = "labelX4";
			resources.ApplyResources(numericTextBox_IncreAngle, "numericTextBox_IncreAngle");
			numericTextBox_IncreAngle.AllowEmptyText = false;
			numericTextBox_IncreAngle.AllowEqualToMaximumLimit = true;
			numericTextBox_IncreAngle.AllowEqualToMinimumLimit = true;
			numericTextBox_IncreAngle.AllowIntegersOnly = false;
			numericTextBox_IncreAngle.BackColor = SystemColors.Window;
			numericTextBox_IncreAngle.ErrorMessageShowingDelay = 500;
			numericTextBox_IncreAngle.MaximumAllowed = 3.4028e+38f;
			numericTextBox_IncreAngle.MinimumAllowed = -3.4028e+38f;
			numericTextBox_IncreAngle.Name = "numericTextBox_IncreAngle";
			numericTextBox_IncreAngle.NegativeNotAllowed = false;
			numericTextBox_IncreAngle.ShowErrorMessageAtTextChange = true;
			numericTextBox_IncreAngle.ShowScientificNotations = false;
			numericTextBox_IncreAngle.ShowWatermarkText = true;
			numericTextBox_IncreAngle.TextBoxBackgroundColor = SystemColors.Window;
			numericTextBox_IncreAngle.TextBoxValue = 0f;
			numericTextBox_IncreAngle.TextFormat = "g5";
			numericTextBox_IncreAngle.Tooltip = "";
			numericTextBox_IncreAngle.WatermarkText = "";
			numericTextBox_IncreAngle.ZeroNotAllowed = false;
			numericTextBox_IncreAngle.TextChanged += numericTextBox_IncreAngle_TextChanged;
			resources.ApplyResources(checkBoxX_EdgeEnable, "checkBoxX_EdgeEnable");
			checkBoxX_EdgeEnable.BackgroundStyle.CornerType = eCornerType.Square;
			checkBoxX_EdgeEnable.Checked = true;
			checkBoxX_EdgeEnable.CheckState = CheckState.Checked;
			checkBoxX_EdgeEnable.CheckValue = "Y";
			checkBoxX_EdgeEnable.Name = "checkBoxX_EdgeEnable";
			checkBoxX_EdgeEnable.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(checkBoxX_HatchEnable, "checkBoxX_HatchEnable");
			checkBoxX_HatchEnable.BackgroundStyle.CornerType = eCornerType.Square;
			checkBoxX_HatchEnable.Checked = true;
			checkBoxX_HatchEnable.CheckState = CheckState.Checked;
			checkBoxX_HatchEnable.CheckValue = "Y";
			checkBoxX_HatchEnable.Name = "checkBoxX_HatchEnable";
			checkBoxX_HatchEnable.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(groupPanel1, "groupPanel1");
			groupPanel1.CanvasColor = SystemColors.Control;
			groupPanel1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			groupPanel1.Controls.Add(labelX5);
			groupPanel1.Controls.Add(numericTextBox_LastHeight);
			groupPanel1.Controls.Add(checkBoxX_Normal);
			groupPanel1.Controls.Add(checkBoxX_LadderModel);
			groupPanel1.Controls.Add(checkBoxX_SpringModel);
			groupPanel1.Name = "groupPanel1";
			groupPanel1.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			groupPanel1.Style.BackColorGradientAngle = 90;
			groupPanel1.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
			groupPanel1.Style.BorderBottomWidth = 1;
			groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
			groupPanel1.Style.BorderLeftWidth = 1;
			groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
			groupPanel1.Style.BorderRightWidth = 1;
			groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
			groupPanel1.Style.BorderTopWidth = 1;
			groupPanel1.Style.CornerDiameter = 4;
			groupPanel1.Style.CornerType = eCornerType.Rounded;
			groupPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
			groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
			groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
			groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
			resources.ApplyResources(labelX5, "labelX5");
			labelX5.BackgroundStyle.CornerType = eCornerType.Square;
			labelX5.Name = "labelX5";
			resources.ApplyResources(numericTextBox_LastHeight, "numericTextBox_LastHeight");
			numericTextBox_LastHeight.AllowEmptyText = false;
			numericTextBox_LastHeight.AllowEqualToMaximumLimit = true;
			numericTextBox_LastHeight.AllowEqualToMinimumLimit = true;
			numericTextBox_LastHeight.AllowIntegersOnly = false;
			numericTextBox_LastHeight.BackColor = SystemColors.Window;
			numericTextBox_LastHeight.ErrorMessageShowingDelay = 500;
			numericTextBox_LastHeight.MaximumAllowed = 3.4028e+38f;
			numericTextBox_LastHeight.MinimumAllowed = 0.0001f;
			numericTextBox_LastHeight.Name = "numericTextBox_LastHeight";
			numericTextBox_LastHeight.NegativeNotAllowed = true;
			numericTextBox_LastHeight.ShowErrorMessageAtTextChange = true;
			numericTextBox_LastHeight.ShowScientificNotations = false;
			numericTextBox_LastHeight.ShowWatermarkText = true;
			numericTextBox_LastHeight.TextBoxBackgroundColor = SystemColors.Window;
			numericTextBox_LastHeight.TextBoxValue = 0.1f;
			numericTextBox_LastHeight.TextFormat = "g5";
			numericTextBox_LastHeight.Tooltip = "";
			numericTextBox_LastHeight.WatermarkText = "";
			numericTextBox_LastHeight.ZeroNotAllowed = false;
			resources.ApplyResources(checkBoxX_Normal, "checkBoxX_Normal");
			checkBoxX_Normal.BackgroundStyle.CornerType = eCornerType.Square;
			checkBoxX_Normal.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			checkBoxX_Normal.Checked = true;
			checkBoxX_Normal.CheckState = CheckState.Checked;
			checkBoxX_Normal.CheckValue = "Y";
			checkBoxX_Normal.Name = "checkBoxX_Normal";
			checkBoxX_Normal.Style = eDotNetBarStyle.StyleManagerControlled;
			checkBoxX_Normal.CheckedChanged += checkBoxX_Normal_CheckedChanged;
			resources.ApplyResources(checkBoxX_LadderModel, "checkBoxX_LadderModel");
			checkBoxX_LadderModel.BackgroundStyle.CornerType = eCornerType.Square;
			checkBoxX_LadderModel.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			checkBoxX_LadderModel.Name = "checkBoxX_LadderModel";
			checkBoxX_LadderModel.Style = eDotNetBarStyle.StyleManagerControlled;
			checkBoxX_LadderModel.CheckedChanged += checkBoxX_LadderModel_CheckedChanged;
			resources.ApplyResources(checkBoxX_SpringModel, "checkBoxX_SpringModel");
			checkBoxX_SpringModel.BackgroundStyle.CornerType = eCornerType.Square;
			checkBoxX_SpringModel.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			checkBoxX_SpringModel.Name = "checkBoxX_SpringModel";
			checkBoxX_SpringModel.Style = eDotNetBarStyle.StyleManagerControlled;
			checkBoxX_SpringModel.CheckedChanged += checkBoxX_SpringModel_CheckedChanged;
			resources.ApplyResources(comboBoxEx_LayerSet, "comboBoxEx_LayerSet");
			comboBoxEx_LayerSet.DisplayMember = "Text";
			comboBoxEx_LayerSet.DrawMode = DrawMode.OwnerDrawFixed;
			comboBoxEx_LayerSet.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxEx_LayerSet.FormattingEnabled = true;
			comboBoxEx_LayerSet.Name = "comboBoxEx_LayerSet";
			comboBoxEx_LayerSet.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(labelX2, "labelX2");
			labelX2.BackgroundStyle.CornerType = eCornerType.Square;
			labelX2.Name = "labelX2";
			resources.ApplyResources(comboBoxEx_SliceSet, "comboBoxEx_SliceSet");
			comboBoxEx_SliceSet.DisplayMember = "Text";
			comboBoxEx_SliceSet.DrawMode = DrawMode.OwnerDrawFixed;
			comboBoxEx_SliceSet.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxEx_SliceSet.FormattingEnabled = true;
			comboBoxEx_SliceSet.Items.AddRange(new object[] { comboItem3, comboItem4 });
			comboBoxEx_SliceSet.Name = "comboBoxEx_SliceSet";
			comboBoxEx_SliceSet.Style = eDotNetBarStyle.StyleManagerControlled;
			comboBoxEx_SliceSet.SelectedIndexChanged += comboBoxEx_SliceSet_SelectedIndexChanged;
			resources.ApplyResources(comboItem3, "comboItem3");
			resources.ApplyResources(comboItem4, "comboItem4");
			resources.ApplyResources(labelX1, "labelX1");
			labelX1.BackColor = Color.Transparent;
			labelX1.BackgroundStyle.CornerType = eCornerType.Square;
			labelX1.Name = "labelX1";
			resources.ApplyResources(comboBoxEx_SliceSort, "comboBoxEx_SliceSort");
			comboBoxEx_SliceSort.DisplayMember = "Text";
			comboBoxEx_SliceSort.DrawMode = DrawMode.OwnerDrawFixed;
			comboBoxEx_SliceSort.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxEx_SliceSort.FormattingEnabled = true;
			comboBoxEx_SliceSort.Items.AddRange(new object[] { comboItem1, comboItem2 });
			comboBoxEx_SliceSort.Name = "comboBoxEx_SliceSort";
			comboBoxEx_SliceSort.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(comboItem1, "comboItem1");
			resources.ApplyResources(comboItem2, "comboItem2");
			resources.ApplyResources(labelX3, "labelX3");
			labelX3.BackColor = Color.Transparent;
			labelX3.BackgroundStyle.CornerType = eCornerType.Square;
			labelX3.Name = "labelX3";
			resources.ApplyResources(buttonX_Hatch, "buttonX_Hatch");
			buttonX_Hatch.AccessibleRole = AccessibleRole.PushButton;
			buttonX_Hatch.ColorTable = eButtonColor.BlueWithBackground;
			buttonX_Hatch.Name = "buttonX_Hatch";
			buttonX_Hatch.Style = eDotNetBarStyle.StyleManagerControlled;
			buttonX_Hatch.Click += buttonX_Hatch_Click;
			resources.ApplyResources(numericTextBox_height, "numericTextBox_height");
			numericTextBox_height.AllowEmptyText = false;
			numericTextBox_height.AllowEqualToMaximumLimit = true;
			numericTextBox_height.AllowEqualToMinimumLimit = true;
			numericTextBox_height.AllowIntegersOnly = false;
			numericTextBox_height.BackColor = SystemColors.Window;
			numericTextBox_height.ErrorMessageShowingDelay = 500;
			numericTextBox_height.MaximumAllowed = 3.4028e+38f;
			numericTextBox_height.MinimumAllowed = 0.001f;
			numericTextBox_height.Name = "numericTextBox_height";
			numericTextBox_height.NegativeNotAllowed = true;
			numericTextBox_height.ShowErrorMessageAtTextChange = true;
			numericTextBox_height.ShowScientificNotations = false;
			numericTextBox_height.ShowWatermarkText = true;
			numericTextBox_height.TextBoxBackgroundColor = SystemColors.Window;
			numericTextBox_height.TextBoxValue = 1f;
			numericTextBox_height.TextFormat = "g5";
			numericTextBox_height.Tooltip = "";
			numericTextBox_height.WatermarkText = "";
			numericTextBox_height.ZeroNotAllowed = true;
			numericTextBox_height.TextChanged += numericTextBox_height_TextChanged;
			resources.ApplyResources(numericTextBox_SliceNum, "numericTextBox_SliceNum");
			numericTextBox_SliceNum.AllowEmptyText = false;
			numericTextBox_SliceNum.AllowEqualToMaximumLimit = true;
			numericTextBox_SliceNum.AllowEqualToMinimumLimit = true;
			numericTextBox_SliceNum.AllowIntegersOnly = true;
			numericTextBox_SliceNum.BackColor = SystemColors.Window;
			numericTextBox_SliceNum.ErrorMessageShowingDelay = 500;
			numericTextBox_SliceNum.MaximumAllowed = 3.4028e+38f;
			numericTextBox_SliceNum.MinimumAllowed = 1f;
			numericTextBox_SliceNum.Name = "numericTextBox_SliceNum";
			numericTextBox_SliceNum.NegativeNotAllowed = true;
			numericTextBox_SliceNum.ShowErrorMessageAtTextChange = true;
			numericTextBox_SliceNum.ShowScientificNotations = false;
			numericTextBox_SliceNum.ShowWatermarkText = true;
			numericTextBox_SliceNum.TextBoxBackgroundColor = SystemColors.Window;
			numericTextBox_SliceNum.TextBoxValue = 3f;
			numericTextBox_SliceNum.TextFormat = "g5";
			numericTextBox_SliceNum.Tooltip = "";
			numericTextBox_SliceNum.WatermarkText = "";
			numericTextBox_SliceNum.ZeroNotAllowed = true;
			numericTextBox_SliceNum.TextChanged += numericTextBox_SliceNum_TextChanged;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panelEx1);
			DoubleBuffered = true;
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SliceSetting";
			Load += SliceSetting_Load;
			panelEx1.ResumeLayout(false);
			panelEx1.PerformLayout();
			groupPanel1.ResumeLayout(false);
			groupPanel1.PerformLayout();
			ResumeLayout(false);
		}

		/// <summary>
		/// Only the active mode's value is stored. For example, in height mode SliceNum keeps
		/// whatever value it had before.
		/// </summary>
		private void buttonX_Apply_Click(object sender, EventArgs e)
		{
			if (checkBoxX_SliceNum.Checked)
			{
				m_nSliceNumTemp = int.Parse(numericTextBox_SliceNum.Text.ToString());
				m_nSliceNum = m_nSliceNumTemp;
				selectFlag = 0;
			}
			else
			{
				m_nSliceHeightTemp = float.Parse(numericTextBox_height.Text.ToString());
				m_nSliceHeight = m_nSliceHeightTemp;
				selectFlag = 1;
			}
			if (comboBoxEx_SliceSort.SelectedIndex == 0)
			{
				sliceSort = SliceSort.DownToUp;
			}
			else
			{
				sliceSort = SliceSort.UpToDown;
			}
			sliceType = comboBoxEx_SliceSet.SelectedIndex;
			// Slice type 1 has no hatch button, so any patterns chosen earlier are dropped.
			if (comboBoxEx_SliceSet.SelectedIndex == 1)
			{
				m_PatternList.Clear();
			}
			SliceEnable = true;
			layerName = comboBoxEx_LayerSet.Text;
			hatchLayerName = comboBox_HatchLayerSet.Text;
			// An empty hatch layer falls back to the slicing layer, so hatchLayerName is never
			// left empty while a layer is chosen.
			if (hatchLayerName == null || hatchLayerName.Length == 0)
			{
				hatchLayerName = layerName;
			}
			// The last height is read only for the spring and ladder models; in normal mode
			// m_LastHeight keeps its previous value.
			if (checkBoxX_Normal.Checked)
			{
				m_SliceModel = 0;
			}
			else if (checkBoxX_SpringModel.Checked)
			{
				m_LastHeight = float.Parse(numericTextBox_LastHeight.Text.ToString());
				m_SliceModel = 1;
			}
			else if (checkBoxX_LadderModel.Checked)
			{
				m_LastHeight = float.Parse(numericTextBox_LastHeight.Text.ToString());
				m_SliceModel = 2;
			}
			if (checkBoxX_HatchEnable.Checked)
			{
				bHatchEnable = true;
			}
			else
			{
				bHatchEnable = false;
			}
			if (checkBoxX_EdgeEnable.Checked)
			{
				bEdgeEnable = true;
			}
			else
			{
				bEdgeEnable = false;
			}
			// Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
			// caller.
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Parse errors are ignored while the user is typing, so the field keeps the last value
		/// that parsed.
		/// </summary>
		private void numericTextBox_SliceNum_TextChanged(object sender, EventArgs e)
		{
			try
			{
				m_nSliceNumTemp = int.Parse(numericTextBox_SliceNum.Text.ToString());
			}
			catch (Exception)
			{
			}
		}

		private void numericTextBox_height_TextChanged(object sender, EventArgs e)
		{
			try
			{
				m_nSliceHeightTemp = float.Parse(numericTextBox_height.Text.ToString());
			}
			catch (Exception)
			{
			}
		}

		private void checkBoxX_SliceNum_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxX_SliceNum.Checked)
			{
				numericTextBox_height.Enabled = false;
				numericTextBox_SliceNum.Enabled = true;
			}
			else
			{
				numericTextBox_height.Enabled = true;
				numericTextBox_SliceNum.Enabled = false;
			}
		}

		/// <summary>
		/// The slice-model group is enabled only in height mode, and the two radios swap which
		/// value box is editable.
		/// </summary>
		private void checkBoxX_SliceHeight_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxX_SliceHeight.Checked)
			{
				numericTextBox_SliceNum.Enabled = false;
				numericTextBox_height.Enabled = true;
				groupPanel1.Enabled = true;
			}
			else
			{
				numericTextBox_SliceNum.Enabled = true;
				numericTextBox_height.Enabled = false;
				groupPanel1.Enabled = false;
			}
		}

		private void SliceSetting_Load(object sender, EventArgs e)
		{
			CenterToScreen();
		}

		/// <summary>
		/// Patterns are copied into the fill form's own list, so a cancelled dialog leaves
		/// m_PatternList untouched. The argument passed to ShowDialog depends on whether any
		/// patterns exist yet.
		/// </summary>
		private void buttonX_Hatch_Click(object sender, EventArgs e)
		{
			I_UI_FillForm i_UI_FillForm = new I_UI_FillForm();
			for (int i = 0; i < PatternList.Count; i++)
			{
				i_UI_FillForm.PatternList.Add(PatternList[i]);
			}
			int result;
			if (0 == PatternList.Count)
			{
				result = i_UI_FillForm.ShowDialog(1);
			}
			else
			{
				result = i_UI_FillForm.ShowDialog(0);
			}
			// A result of 1 discards the edits; any other result adopts the form's list.
			if (1 == result)
			{
				return;
			}
			m_PatternList = i_UI_FillForm.PatternList;
		}

		private void comboBoxEx_SliceSet_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxEx_SliceSet.SelectedIndex == 0)
			{
				buttonX_Hatch.Enabled = true;
			}
			else
			{
				buttonX_Hatch.Enabled = false;
			}
		}

		/// <summary>
		/// Assigning SelectedIndex and Checked here fires the change handlers, which set the
		/// enabled state of the Hatch button and the value boxes.
		/// </summary>
		private void InitData(SliceProperty sliceProperty)
		{
			numericTextBox_SliceNum.Text = sliceProperty.sliceNum.ToString();
			numericTextBox_height.Text = sliceProperty.sliceHeight.ToString();
			comboBoxEx_SliceSort.SelectedIndex = sliceProperty.sliceSort;
			comboBoxEx_SliceSet.SelectedIndex = sliceProperty.sliceType;
			selectFlag = sliceProperty.selectFlag;
			if (selectFlag == 0)
			{
				checkBoxX_SliceNum.Checked = true;
			}
			else
			{
				checkBoxX_SliceHeight.Checked = true;
			}
			m_PatternList = sliceProperty.PatternList;
			// On a drop-down list, setting Text selects the item with matching text. When no item
			// matches, SelectedItem stays null and the first layer is chosen instead.
			comboBoxEx_LayerSet.Text = sliceProperty.layerName;
			if (comboBoxEx_LayerSet.SelectedItem == null && comboBoxEx_LayerSet.Items.Count > 0)
			{
				comboBoxEx_LayerSet.SelectedIndex = 0;
			}
			if (sliceProperty.hatchLayerName == null || sliceProperty.hatchLayerName.Length == 0)
			{
				comboBox_HatchLayerSet.Text = sliceProperty.layerName;
			}
			else
			{
				comboBox_HatchLayerSet.Text = sliceProperty.hatchLayerName;
			}
			if (comboBox_HatchLayerSet.SelectedItem == null && comboBox_HatchLayerSet.Items.Count > 0)
			{
				comboBox_HatchLayerSet.SelectedIndex = 0;
			}
			numericTextBox_LastHeight.Text = sliceProperty.lastHeight.ToString();
			// The normal radio starts out checked, so checking it again raises no CheckedChanged
			// event. That is why each case sets the last-height box's enabled state itself.
			switch (sliceProperty.sliceModel)
			{
			case 0:
				checkBoxX_Normal.Checked = true;
				numericTextBox_LastHeight.Enabled = false;
				break;
			case 1:
				checkBoxX_SpringModel.Checked = true;
				numericTextBox_LastHeight.Enabled = true;
				break;
			case 2:
				checkBoxX_LadderModel.Checked = true;
				numericTextBox_LastHeight.Enabled = true;
				break;
			default:
				checkBoxX_Normal.Checked = true;
				numericTextBox_LastHeight.Enabled = false;
				break;
			}
			if (sliceProperty.bHatchEnable)
			{
				checkBoxX_HatchEnable.Checked = true;
			}
			else
			{
				checkBoxX_HatchEnable.Checked = false;
			}
			if (sliceProperty.bEdgeEnable)
			{
				checkBoxX_EdgeEnable.Checked = true;
			}
			else
			{
				checkBoxX_EdgeEnable.Checked = false;
			}
			numericTextBox_IncreAngle.TextBoxValue = sliceProperty.hatchAngleIncre;
		}

		/// <summary>
		/// Each layer gets one ComboItem with a 12×12 swatch, all 144 pixels set to the layer
		/// colour. The same item instance is added to both the layer list and the hatch-layer list.
		/// </summary>
		private void InitLayer(List<LorderiaLayer> layerlist)
		{
			foreach (LorderiaLayer layer in layerlist)
			{
				ComboItem comboItem = new ComboItem();
				comboItem.Text = layer.LayerName;
				Bitmap bitmap = new Bitmap(12, 12);
				for (int i = 0; i < 12; i++)
				{
					for (int j = 0; j < 12; j++)
					{
						bitmap.SetPixel(i, j, layer.ColorRGB);
					}
				}
				comboItem.Image = bitmap;
				comboBoxEx_LayerSet.Items.Add(comboItem);
				comboBox_HatchLayerSet.Items.Add(comboItem);
			}
		}

		/// <summary>
		/// The model handlers act only on the radio that becomes checked, and they ignore the one
		/// that is unchecked.
		/// </summary>
		private void checkBoxX_Normal_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxX_Normal.Checked)
			{
				numericTextBox_LastHeight.Enabled = false;
			}
		}

		private void checkBoxX_SpringModel_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxX_SpringModel.Checked)
			{
				numericTextBox_LastHeight.Enabled = true;
			}
		}

		private void checkBoxX_LadderModel_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxX_LadderModel.Checked)
			{
				numericTextBox_LastHeight.Enabled = true;
			}
		}

		/// <summary>
		/// The angle step follows every text change, and Apply does not read it again.
		/// </summary>
		private void numericTextBox_IncreAngle_TextChanged(object sender, EventArgs e)
		{
			try
			{
				m_hatchAngleIncre = numericTextBox_IncreAngle.TextBoxValue;
			}
			catch (Exception)
			{
			}
		}
	}
}
