/*
 * Provides a WinForms panel for editing the parameters of a line hatch fill, and turns those
 * parameters into a HatchPatternLine or a _stLineHatchData record. KeyPress handlers filter what
 * can be typed into each box. TextChanged and CheckedChanged handlers check the value, mark bad
 * boxes through errorProvider1, and write accepted values into m_HatchPatternLine, so that field
 * mirrors the last accepted input. RefreshUI pushes a pattern into the controls, and that fires
 * the same handlers. GetLineHatchData, GetHatchPatternLine and the string getters read the panel
 * back out. bitmapList must be assigned before the fill pattern selection first changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Lorderia.Framework;
using Lorderia.Framework.Hatch;

namespace EvdeVio.Object.Dialog
{
	/// <summary>
	/// Panel state is split in two: the controls hold the text that the export methods parse, and
	/// m_HatchPatternLine plus two flag fields hold what the handlers have accepted.
	/// </summary>
	public class UserControl1 : UserControl
	{
		private IContainer components = null;

		/// <summary>
		/// Mirrors checkBoxX_WithOffset, which the designer starts checked, so this starts true. It
		/// is copied into m_HatchPatternLine.WithOffset and into the exported struct.
		/// </summary>
		private bool m_bWithOffset = true;

		/// <summary>
		/// Mirrors checkBoxX_EqualDistance, which starts unchecked. It reaches callers only through
		/// GetLineHatchData.
		/// </summary>
		private bool m_bEqualDistance = false;

		private TextBoxDropDown textBoxDropDown2;

		private LabelX labelX_Gap;

		private LabelX labelX_Angle;

		private LabelX labelX_fillStyle;

		/// <summary>
		/// Holds five items in the order comboItem1, 7, 8, 9 and 10. GetHatchLineStyle maps by
		/// index and bitmapList is indexed the same way, so item order, the style mapping and
		/// bitmap order must change together.
		/// </summary>
		private ComboBoxEx comboBox_fillPattern;

		private ComboItem comboItem1;

		private LabelX BaseX;

		private LabelX BaseY;

		private TextBoxX textBox_baseX;

		private TextBoxX textBox_BaseY;

		private LabelX labelX3;

		private LabelX labelX6;

		private LabelX label_beginOffset;

		private LabelX label_LineReduction;

		private LabelX labelX10;

		private LabelX labelX_boardDirection;

		private LabelX labelX_cornerStyle;

		private CheckBoxX checkBoxX_WithOffset;

		/// <summary>
		/// Index 0 is read as Left and index 1 as Right by GetHatchDirection, and
		/// SetOffsetDirectionText writes them back in the same order.
		/// </summary>
		private ComboBoxEx comboBox_OffsetDirection;

		/// <summary>
		/// Index 0 is read as Curve and index 1 as Sharp. An empty selection is read as Bevel.
		/// </summary>
		private ComboBoxEx comboBox_TurnStyle;

		private TextBoxX textBox_StartOffset;

		private TextBoxX textBox_endOffset;

		private LabelX label_endOffset;

		private CheckBoxX checkBoxX_EqualDistance;

		private ComboItem comboItem3;

		private ComboItem comboItem4;

		private ComboItem comboItem5;

		private ComboItem comboItem6;

		private TextBoxX textBox_LineReduction;

		/// <summary>
		/// Acts as the validation state: handlers set a message on a bad box and clear it on a good
		/// one, and IsTextempty reads those messages back.
		/// </summary>
		private ErrorProvider errorProvider1;

		private ComboItem comboItem7;

		private ComboItem comboItem8;

		private ComboItem comboItem9;

		private ComboItem comboItem10;

		private PictureBox pictureBox1;

		private LabelX labelX_FirstLineOffset;

		private LabelX labelX_EndLineOffset;

		private LabelX labelX_fillTimes;

		private TextBoxX textBoxX_firstLineOffset;

		private TextBoxX textBoxX_endLineOffset;

		private TextBoxX textBoxX_inwardScale;

		private TextBoxX textBoxX_FillTimes;

		private LabelX labelX_inwardScale;

		private TextBoxX textBoxX_offsetAngle;

		private LabelX labelX_offsetAngle;

		private CheckBoxX checkBoxX_3D;

		private CheckBoxX checkBoxX_connectFrame;

		private CheckBoxX checkBoxX_globalCal;

		private CheckBoxX checkBoxX_UniformLine;

		/// <summary>
		/// These NumericTextBox controls carry their own limits, set in InitializeComponent. Their
		/// TextChanged handlers copy TextBoxValue straight into the pattern without touching
		/// errorProvider1.
		/// </summary>
		private NumericTextBox.NumericTextBox textBoxX_BorderGap;

		private NumericTextBox.NumericTextBox textBoxAngle;

		private NumericTextBox.NumericTextBox textBoxGap;

		/// <summary>
		/// Reused buffer that GetLineHatchData overwrites field by field on each call before
		/// returning it.
		/// </summary>
		private _stLineHatchData m_stLineHatchData;

		/// <summary>
		/// Working pattern that every change handler writes into. GetLineHatchData and
		/// GetHatchPatternLine take line style, direction and corner style from here, not from the
		/// combos. TransPatternLine replaces it.
		/// </summary>
		private HatchPatternLine m_HatchPatternLine = new HatchPatternLine();

		/// <summary>
		/// Preview images indexed by the fill pattern selection. It stays null until a caller
		/// assigns it, and the selection handler indexes it with no check, so it needs one bitmap
		/// per combo item before the selection first changes.
		/// </summary>
		public List<Bitmap> bitmapList = null;

		/// <summary>
		/// Disposes the designer container, which owns errorProvider1 because the provider was
		/// created with components. Child controls are disposed by base.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the child controls and wires every handler below. Text, positions and per-control
		/// error settings come from the resource file keyed by each control's Name, so renaming a
		/// control also means renaming its resource keys. It sets the start state the fields
		/// assume: with offset, connect frame, global calc and uniform line checked, 3D unchecked,
		/// gap 2, angle 0 and border gap 0.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControl1));
			textBoxDropDown2 = new DevComponents.DotNetBar.Controls.TextBoxDropDown();
			labelX_Gap = new DevComponents.DotNetBar.LabelX();
			labelX_Angle = new DevComponents.DotNetBar.LabelX();
			labelX_fillStyle = new DevComponents.DotNetBar.LabelX();
			comboBox_fillPattern = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			comboItem1 = new DevComponents.Editors.ComboItem();
			comboItem7 = new DevComponents.Editors.ComboItem();
			comboItem8 = new DevComponents.Editors.ComboItem();
			comboItem9 = new DevComponents.Editors.ComboItem();
			comboItem10 = new DevComponents.Editors.ComboItem();
			BaseX = new DevComponents.DotNetBar.LabelX();
			textBox_baseX = new DevComponents.DotNetBar.Controls.TextBoxX();
			BaseY = new DevComponents.DotNetBar.LabelX();
			textBox_BaseY = new DevComponents.DotNetBar.Controls.TextBoxX();
			labelX3 = new DevComponents.DotNetBar.LabelX();
			labelX6 = new DevComponents.DotNetBar.LabelX();
			label_beginOffset = new DevComponents.DotNetBar.LabelX();
			label_LineReduction = new DevComponents.DotNetBar.LabelX();
			labelX10 = new DevComponents.DotNetBar.LabelX();
			labelX_boardDirection = new DevComponents.DotNetBar.LabelX();
			labelX_cornerStyle = new DevComponents.DotNetBar.LabelX();
			checkBoxX_WithOffset = new DevComponents.DotNetBar.Controls.CheckBoxX();
			comboBox_OffsetDirection = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			comboItem3 = new DevComponents.Editors.ComboItem();
			comboItem4 = new DevComponents.Editors.ComboItem();
			comboBox_TurnStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			comboItem5 = new DevComponents.Editors.ComboItem();
			comboItem6 = new DevComponents.Editors.ComboItem();
			textBox_StartOffset = new DevComponents.DotNetBar.Controls.TextBoxX();
			textBox_endOffset = new DevComponents.DotNetBar.Controls.TextBoxX();
			label_endOffset = new DevComponents.DotNetBar.LabelX();
			checkBoxX_EqualDistance = new DevComponents.DotNetBar.Controls.CheckBoxX();
			textBox_LineReduction = new DevComponents.DotNetBar.Controls.TextBoxX();
			errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
			labelX_fillTimes = new DevComponents.DotNetBar.LabelX();
			textBoxX_FillTimes = new DevComponents.DotNetBar.Controls.TextBoxX();
			labelX_offsetAngle = new DevComponents.DotNetBar.LabelX();
			textBoxX_offsetAngle = new DevComponents.DotNetBar.Controls.TextBoxX();
			labelX_inwardScale = new DevComponents.DotNetBar.LabelX();
			textBoxX_inwardScale = new DevComponents.DotNetBar.Controls.TextBoxX();
			textBoxX_firstLineOffset = new DevComponents.DotNetBar.Controls.TextBoxX();
			labelX_FirstLineOffset = new DevComponents.DotNetBar.LabelX();
			textBoxX_endLineOffset = new DevComponents.DotNetBar.Controls.TextBoxX();
			labelX_EndLineOffset = new DevComponents.DotNetBar.LabelX();
			checkBoxX_3D = new DevComponents.DotNetBar.Controls.CheckBoxX();
			pictureBox1 = new System.Windows.Forms.PictureBox();
			checkBoxX_connectFrame = new DevComponents.DotNetBar.Controls.CheckBoxX();
			checkBoxX_globalCal = new DevComponents.DotNetBar.Controls.CheckBoxX();
			checkBoxX_UniformLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
			textBoxGap = new NumericTextBox.NumericTextBox();
			textBoxAngle = new NumericTextBox.NumericTextBox();
			textBoxX_BorderGap = new NumericTextBox.NumericTextBox();
			((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
			SuspendLayout();
			resources.ApplyResources(textBoxDropDown2, "textBoxDropDown2");
			textBoxDropDown2.BackgroundStyle.Class = "TextBoxBorder";
			textBoxDropDown2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			textBoxDropDown2.ButtonClear.DisplayPosition = (int)resources.GetObject("textBoxDropDown2.ButtonClear.DisplayPosition");
			textBoxDropDown2.ButtonClear.Image = (System.Drawing.Image)resources.GetObject("textBoxDropDown2.ButtonClear.Image");
			textBoxDropDown2.ButtonClear.Text = resources.GetString("textBoxDropDown2.ButtonClear.Text");
			textBoxDropDown2.ButtonCustom.DisplayPosition = (int)resources.GetObject("textBoxDropDown2.ButtonCustom.DisplayPosition");
			textBoxDropDown2.ButtonCustom.Image = (System.Drawing.Image)resources.GetObject("textBoxDropDown2.ButtonCustom.Image");
			textBoxDropDown2.ButtonCustom.Text = resources.GetString("textBoxDropDown2.ButtonCustom.Text");
			textBoxDropDown2.ButtonCustom2.DisplayPosition = (int)resources.GetObject("textBoxDropDown2.ButtonCustom2.DisplayPosition");
			textBoxDropDown2.ButtonCustom2.Image = (System.Drawing.Image)resources.GetObject("textBoxDropDown2.ButtonCustom2.Image");
			textBoxDropDown2.ButtonCustom2.Text = resources.GetString("textBoxDropDown2.ButtonCustom2.Text");
			textBoxDropDown2.ButtonDropDown.DisplayPosition = (int)resources.GetObject("textBoxDropDown2.ButtonDropDown.DisplayPosition");
			textBoxDropDown2.ButtonDropDown.Image = (System.Drawing.Image)resources.GetObject("textBoxDropDown2.ButtonDropDown.Image");
			textBoxDropDown2.ButtonDropDown.Text = resources.GetString("textBoxDropDown2.ButtonDropDown.Text");
			textBoxDropDown2.ButtonDropDown.Visible = true;
			errorProvider1.SetError(textBoxDropDown2, resources.GetString("textBoxDropDown2.Error"));
			errorProvider1.SetIconAlignment(textBoxDropDown2, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("textBoxDropDown2.IconAlignment"));
			errorProvider1.SetIconPadding(textBoxDropDown2, (int)resources.GetObject("textBoxDropDown2.IconPadding"));
			textBoxDropDown2.Name = "textBoxDropDown2";
			textBoxDropDown2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(labelX_Gap, "labelX_Gap");
			labelX_Gap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(labelX_Gap, resources.GetString("labelX_Gap.Error"));
			errorProvider1.SetIconAlignment(labelX_Gap, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("labelX_Gap.IconAlignment"));
			errorProvider1.SetIconPadding(labelX_Gap, (int)resources.GetObject("labelX_Gap.IconPadding"));
			labelX_Gap.Name = "labelX_Gap";
			resources.ApplyResources(labelX_Angle, "labelX_Angle");
			labelX_Angle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(labelX_Angle, resources.GetString("labelX_Angle.Error"));
			errorProvider1.SetIconAlignment(labelX_Angle, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("labelX_Angle.IconAlignment"));
			errorProvider1.SetIconPadding(labelX_Angle, (int)resources.GetObject("labelX_Angle.IconPadding"));
			labelX_Angle.Name = "labelX_Angle";
			resources.ApplyResources(labelX_fillStyle, "labelX_fillStyle");
			labelX_fillStyle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(labelX_fillStyle, resources.GetString("labelX_fillStyle.Error"));
			errorProvider1.SetIconAlignment(labelX_fillStyle, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("labelX_fillStyle.IconAlignment"));
			errorProvider1.SetIconPadding(labelX_fillStyle, (int)resources.GetObject("labelX_fillStyle.IconPadding"));
			labelX_fillStyle.Name = "labelX_fillStyle";
			resources.ApplyResources(comboBox_fillPattern, "comboBox_fillPattern");
			comboBox_fillPattern.DisplayMember = "Text";
			comboBox_fillPattern.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			comboBox_fillPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			errorProvider1.SetError(comboBox_fillPattern, resources.GetString("comboBox_fillPattern.Error"));
			comboBox_fillPattern.FormattingEnabled = true;
			errorProvider1.SetIconAlignment(comboBox_fillPattern, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("comboBox_fillPattern.IconAlignment"));
			errorProvider1.SetIconPadding(comboBox_fillPattern, (int)resources.GetObject("comboBox_fillPattern.IconPadding"));
			comboBox_fillPattern.Items.AddRange(new object[5] { comboItem1, comboItem7, comboItem8, comboItem9, comboItem10 });
			comboBox_fillPattern.Name = "comboBox_fillPattern";
			comboBox_fillPattern.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			comboBox_fillPattern.SelectedIndexChanged += comboBox_fillPattern_SelectedIndexChanged;
			comboItem1.FontSize = 16f;
			resources.ApplyResources(comboItem1, "comboItem1");
			comboItem7.FontSize = 16f;
			resources.ApplyResources(comboItem7, "comboItem7");
			comboItem8.FontSize = 16f;
			resources.ApplyResources(comboItem8, "comboItem8");
			comboItem9.FontSize = 16f;
			resources.ApplyResources(comboItem9, "comboItem9");
			comboItem10.FontSize = 16f;
			resources.ApplyResources(comboItem10, "comboItem10");
			resources.ApplyResources(BaseX, "BaseX");
			BaseX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(BaseX, resources.GetString("BaseX.Error"));
			errorProvider1.SetIconAlignment(BaseX, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("BaseX.IconAlignment"));
			errorProvider1.SetIconPadding(BaseX, (int)resources.GetObject("BaseX.IconPadding"));
			BaseX.Name = "BaseX";
			resources.ApplyResources(textBox_baseX, "textBox_baseX");
			textBox_baseX.Border.Class = "TextBoxBorder";
			textBox_baseX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			textBox_baseX.ButtonCustom.DisplayPosition = (int)resources.GetObject("textBox_baseX.ButtonCustom.DisplayPosition");
			textBox_baseX.ButtonCustom.Image = (System.Drawing.Image)resources.GetObject("textBox_baseX.ButtonCustom.Image");
			textBox_baseX.ButtonCustom.Text = resources.GetString("textBox_baseX.ButtonCustom.Text");
			textBox_baseX.ButtonCustom2.DisplayPosition = (int)resources.GetObject("textBox_baseX.ButtonCustom2.DisplayPosition");
			textBox_baseX.ButtonCustom2.Image = (System.Drawing.Image)resources.GetObject("textBox_baseX.ButtonCustom2.Image");
			textBox_baseX.ButtonCustom2.Text = resources.GetString("textBox_baseX.ButtonCustom2.Text");
			errorProvider1.SetError(textBox_baseX, resources.GetString("textBox_baseX.Error"));
			errorProvider1.SetIconAlignment(textBox_baseX, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("textBox_baseX.IconAlignment"));
			errorProvider1.SetIconPadding(textBox_baseX, (int)resources.GetObject("textBox_baseX.IconPadding"));
			textBox_baseX.Name = "textBox_baseX";
			textBox_baseX.TextChanged += textBox_baseX_TextChanged;
			textBox_baseX.KeyPress += textBox_baseX_KeyPress;
			resources.ApplyResources(BaseY, "BaseY");
			BaseY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(BaseY, resources.GetString("BaseY.Error"));
			errorProvider1.SetIconAlignment(BaseY, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("BaseY.IconAlignment"));
			errorProvider1.SetIconPadding(BaseY, (int)resources.GetObject("BaseY.IconPadding"));
			BaseY.Name = "BaseY";
			resources.ApplyResources(textBox_BaseY, "textBox_BaseY");
			textBox_BaseY.Border.Class = "TextBoxBorder";
			textBox_BaseY.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			textBox_BaseY.ButtonCustom.DisplayPosition = (int)resources.GetObject("textBox_BaseY.ButtonCustom.DisplayPosition");
			textBox_BaseY.ButtonCustom.Image = (System.Drawing.Image)resources.GetObject("textBox_BaseY.ButtonCustom.Image");
			textBox_BaseY.ButtonCustom.Text = resources.GetString("textBox_BaseY.ButtonCustom.Text");
			textBox_BaseY.ButtonCustom2.DisplayPosition = (int)resources.GetObject("textBox_BaseY.ButtonCustom2.DisplayPosition");
			textBox_BaseY.ButtonCustom2.Image = (System.Drawing.Image)resources.GetObject("textBox_BaseY.ButtonCustom2.Image");
			textBox_BaseY.ButtonCustom2.Text = resources.GetString("textBox_BaseY.ButtonCustom2.Text");
			errorProvider1.SetError(textBox_BaseY, resources.GetString("textBox_BaseY.Error"));
			errorProvider1.SetIconAlignment(textBox_BaseY, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("textBox_BaseY.IconAlignment"));
			errorProvider1.SetIconPadding(textBox_BaseY, (int)resources.GetObject("textBox_BaseY.IconPadding"));
			textBox_BaseY.Name = "textBox_BaseY";
			textBox_BaseY.TextChanged += textBox_BaseY_TextChanged;
			textBox_BaseY.KeyPress += textBox_BaseY_KeyPress;
			resources.ApplyResources(labelX3, "labelX3");
			labelX3.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(labelX3, resources.GetString("labelX3.Error"));
			errorProvider1.SetIconAlignment(labelX3, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("labelX3.IconAlignment"));
			errorProvider1.SetIconPadding(labelX3, (int)resources.GetObject("labelX3.IconPadding"));
			labelX3.Name = "labelX3";
			resources.ApplyResources(labelX6, "labelX6");
			labelX6.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(labelX6, resources.GetString("labelX6.Error"));
			errorProvider1.SetIconAlignment(labelX6, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("labelX6.IconAlignment"));
			errorProvider1.SetIconPadding(labelX6, (int)resources.GetObject("labelX6.IconPadding"));
			labelX6.Name = "labelX6";
			resources.ApplyResources(label_beginOffset, "label_beginOffset");
			label_beginOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(label_beginOffset, resources.GetString("label_beginOffset.Error"));
			errorProvider1.SetIconAlignment(label_beginOffset, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("label_beginOffset.IconAlignment"));
			errorProvider1.SetIconPadding(label_beginOffset, (int)resources.GetObject("label_beginOffset.IconPadding"));
			label_beginOffset.Name = "label_beginOffset";
			resources.ApplyResources(label_LineReduction, "label_LineReduction");
			label_LineReduction.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(label_LineReduction, resources.GetString("label_LineReduction.Error"));
			errorProvider1.SetIconAlignment(label_LineReduction, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("label_LineReduction.IconAlignment"));
			errorProvider1.SetIconPadding(label_LineReduction, (int)resources.GetObject("label_LineReduction.IconPadding"));
			label_LineReduction.Name = "label_LineReduction";
			resources.ApplyResources(labelX10, "labelX10");
			labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(labelX10, resources.GetString("labelX10.Error"));
			errorProvider1.SetIconAlignment(labelX10, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("labelX10.IconAlignment"));
			errorProvider1.SetIconPadding(labelX10, (int)resources.GetObject("labelX10.IconPadding"));
			labelX10.Name = "labelX10";
			resources.ApplyResources(labelX_boardDirection, "labelX_boardDirection");
			labelX_boardDirection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(labelX_boardDirection, resources.GetString("labelX_boardDirection.Error"));
			errorProvider1.SetIconAlignment(labelX_boardDirection, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("labelX_boardDirection.IconAlignment"));
			errorProvider1.SetIconPadding(labelX_boardDirection, (int)resources.GetObject("labelX_boardDirection.IconPadding"));
			labelX_boardDirection.Name = "labelX_boardDirection";
			resources.ApplyResources(labelX_cornerStyle, "labelX_cornerStyle");
			labelX_cornerStyle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(labelX_cornerStyle, resources.GetString("labelX_cornerStyle.Error"));
			errorProvider1.SetIconAlignment(labelX_cornerStyle, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("labelX_cornerStyle.IconAlignment"));
			errorProvider1.SetIconPadding(labelX_cornerStyle, (int)resources.GetObject("labelX_cornerStyle.IconPadding"));
			labelX_cornerStyle.Name = "labelX_cornerStyle";
			resources.ApplyResources(checkBoxX_WithOffset, "checkBoxX_WithOffset");
			checkBoxX_WithOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			checkBoxX_WithOffset.Checked = true;
			checkBoxX_WithOffset.CheckState = System.Windows.Forms.CheckState.Checked;
			checkBoxX_WithOffset.CheckValue = "Y";
			errorProvider1.SetError(checkBoxX_WithOffset, resources.GetString("checkBoxX_WithOffset.Error"));
			errorProvider1.SetIconAlignment(checkBoxX_WithOffset, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("checkBoxX_WithOffset.IconAlignment"));
			errorProvider1.SetIconPadding(checkBoxX_WithOffset, (int)resources.GetObject("checkBoxX_WithOffset.IconPadding"));
			checkBoxX_WithOffset.Name = "checkBoxX_WithOffset";
			checkBoxX_WithOffset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			checkBoxX_WithOffset.CheckedChanged += checkBoxX_WithOffset_CheckedChanged;
			resources.ApplyResources(comboBox_OffsetDirection, "comboBox_OffsetDirection");
			comboBox_OffsetDirection.DisplayMember = "Text";
			comboBox_OffsetDirection.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			comboBox_OffsetDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			errorProvider1.SetError(comboBox_OffsetDirection, resources.GetString("comboBox_OffsetDirection.Error"));
			comboBox_OffsetDirection.FormattingEnabled = true;
			errorProvider1.SetIconAlignment(comboBox_OffsetDirection, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("comboBox_OffsetDirection.IconAlignment"));
			errorProvider1.SetIconPadding(comboBox_OffsetDirection, (int)resources.GetObject("comboBox_OffsetDirection.IconPadding"));
			comboBox_OffsetDirection.Items.AddRange(new object[2] { comboItem3, comboItem4 });
			comboBox_OffsetDirection.Name = "comboBox_OffsetDirection";
			comboBox_OffsetDirection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			comboBox_OffsetDirection.SelectedIndexChanged += comboBox_OffsetDirection_SelectedIndexChanged;
			resources.ApplyResources(comboItem3, "comboItem3");
			resources.ApplyResources(comboItem4, "comboItem4");
			resources.ApplyResources(comboBox_TurnStyle, "comboBox_TurnStyle");
			comboBox_TurnStyle.DisplayMember = "Text";
			comboBox_TurnStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			comboBox_TurnStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			errorProvider1.SetError(comboBox_TurnStyle, resources.GetString("comboBox_TurnStyle.Error"));
			comboBox_TurnStyle.FormattingEnabled = true;
			errorProvider1.SetIconAlignment(comboBox_TurnStyle, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("comboBox_TurnStyle.IconAlignment"));
			errorProvider1.SetIconPadding(comboBox_TurnStyle, (int)resources.GetObject("comboBox_TurnStyle.IconPadding"));
			comboBox_TurnStyle.Items.AddRange(new object[2] { comboItem5, comboItem6 });
			comboBox_TurnStyle.Name = "comboBox_TurnStyle";
			comboBox_TurnStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			comboBox_TurnStyle.SelectedIndexChanged += comboBox_TurnStyle_SelectedIndexChanged;
			resources.ApplyResources(comboItem5, "comboItem5");
			resources.ApplyResources(comboItem6, "comboItem6");
			resources.ApplyResources(textBox_StartOffset, "textBox_StartOffset");
			textBox_StartOffset.Border.Class = "TextBoxBorder";
			textBox_StartOffset.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			textBox_StartOffset.ButtonCustom.DisplayPosition = (int)resources.GetObject("textBox_StartOffset.ButtonCustom.DisplayPosition");
			textBox_StartOffset.ButtonCustom.Image = (System.Drawing.Image)resources.GetObject("textBox_StartOffset.ButtonCustom.Image");
			textBox_StartOffset.ButtonCustom.Text = resources.GetString("textBox_StartOffset.ButtonCustom.Text");
			textBox_StartOffset.ButtonCustom2.DisplayPosition = (int)resources.GetObject("textBox_StartOffset.ButtonCustom2.DisplayPosition");
			textBox_StartOffset.ButtonCustom2.Image = (System.Drawing.Image)resources.GetObject("textBox_StartOffset.ButtonCustom2.Image");
			textBox_StartOffset.ButtonCustom2.Text = resources.GetString("textBox_StartOffset.ButtonCustom2.Text");
			errorProvider1.SetError(textBox_StartOffset, resources.GetString("textBox_StartOffset.Error"));
			errorProvider1.SetIconAlignment(textBox_StartOffset, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("textBox_StartOffset.IconAlignment"));
			errorProvider1.SetIconPadding(textBox_StartOffset, (int)resources.GetObject("textBox_StartOffset.IconPadding"));
			textBox_StartOffset.Name = "textBox_StartOffset";
			textBox_StartOffset.TextChanged += textBox_StartOffset_TextChanged;
			textBox_StartOffset.KeyPress += textBox_StartOffset_KeyPress;
			resources.ApplyResources(textBox_endOffset, "textBox_endOffset");
			textBox_endOffset.Border.Class = "TextBoxBorder";
			textBox_endOffset.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			textBox_endOffset.ButtonCustom.DisplayPosition = (int)resources.GetObject("textBox_endOffset.ButtonCustom.DisplayPosition");
			textBox_endOffset.ButtonCustom.Image = (System.Drawing.Image)resources.GetObject("textBox_endOffset.ButtonCustom.Image");
			textBox_endOffset.ButtonCustom.Text = resources.GetString("textBox_endOffset.ButtonCustom.Text");
			textBox_endOffset.ButtonCustom2.DisplayPosition = (int)resources.GetObject("textBox_endOffset.ButtonCustom2.DisplayPosition");
			textBox_endOffset.ButtonCustom2.Image = (System.Drawing.Image)resources.GetObject("textBox_endOffset.ButtonCustom2.Image");
			textBox_endOffset.ButtonCustom2.Text = resources.GetString("textBox_endOffset.ButtonCustom2.Text");
			errorProvider1.SetError(textBox_endOffset, resources.GetString("textBox_endOffset.Error"));
			errorProvider1.SetIconAlignment(textBox_endOffset, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("textBox_endOffset.IconAlignment"));
			errorProvider1.SetIconPadding(textBox_endOffset, (int)resources.GetObject("textBox_endOffset.IconPadding"));
			textBox_endOffset.Name = "textBox_endOffset";
			textBox_endOffset.TextChanged += textBox_endOffset_TextChanged;
			textBox_endOffset.KeyPress += textBox_endOffset_KeyPress;
			resources.ApplyResources(label_endOffset, "label_endOffset");
			label_endOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(label_endOffset, resources.GetString("label_endOffset.Error"));
			errorProvider1.SetIconAlignment(label_endOffset, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("label_endOffset.IconAlignment"));
			errorProvider1.SetIconPadding(label_endOffset, (int)resources.GetObject("label_endOffset.IconPadding"));
			label_endOffset.Name = "label_endOffset";
			resources.ApplyResources(checkBoxX_EqualDistance, "checkBoxX_EqualDistance");
			checkBoxX_EqualDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(checkBoxX_EqualDistance, resources.GetString("checkBoxX_EqualDistance.Error"));
			errorProvider1.SetIconAlignment(checkBoxX_EqualDistance, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("checkBoxX_EqualDistance.IconAlignment"));
			errorProvider1.SetIconPadding(checkBoxX_EqualDistance, (int)resources.GetObject("checkBoxX_EqualDistance.IconPadding"));
			checkBoxX_EqualDistance.Name = "checkBoxX_EqualDistance";
			checkBoxX_EqualDistance.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			checkBoxX_EqualDistance.CheckedChanged += checkBoxX_EqualDistance_CheckedChanged;
			resources.ApplyResources(textBox_LineReduction, "textBox_LineReduction");
			textBox_LineReduction.Border.Class = "TextBoxBorder";
			textBox_LineReduction.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			textBox_LineReduction.ButtonCustom.DisplayPosition = (int)resources.GetObject("textBox_LineReduction.ButtonCustom.DisplayPosition");
			textBox_LineReduction.ButtonCustom.Image = (System.Drawing.Image)resources.GetObject("textBox_LineReduction.ButtonCustom.Image");
			textBox_LineReduction.ButtonCustom.Text = resources.GetString("textBox_LineReduction.ButtonCustom.Text");
			textBox_LineReduction.ButtonCustom2.DisplayPosition = (int)resources.GetObject("textBox_LineReduction.ButtonCustom2.DisplayPosition");
			textBox_LineReduction.ButtonCustom2.Image = (System.Drawing.Image)resources.GetObject("textBox_LineReduction.ButtonCustom2.Image");
			textBox_LineReduction.ButtonCustom2.Text = resources.GetString("textBox_LineReduction.ButtonCustom2.Text");
			errorProvider1.SetError(textBox_LineReduction, resources.GetString("textBox_LineReduction.Error"));
			errorProvider1.SetIconAlignment(textBox_LineReduction, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("textBox_LineReduction.IconAlignment"));
			errorProvider1.SetIconPadding(textBox_LineReduction, (int)resources.GetObject("textBox_LineReduction.IconPadding"));
			textBox_LineReduction.Name = "textBox_LineReduction";
			textBox_LineReduction.TextChanged += textBox_LineReduction_TextChanged;
			textBox_LineReduction.KeyPress += textBox_LineReduction_KeyPress;
			errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
			errorProvider1.ContainerControl = this;
			resources.ApplyResources(errorProvider1, "errorProvider1");
			resources.ApplyResources(labelX_fillTimes, "labelX_fillTimes");
			labelX_fillTimes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(labelX_fillTimes, resources.GetString("labelX_fillTimes.Error"));
			errorProvider1.SetIconAlignment(labelX_fillTimes, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("labelX_fillTimes.IconAlignment"));
			errorProvider1.SetIconPadding(labelX_fillTimes, (int)resources.GetObject("labelX_fillTimes.IconPadding"));
			labelX_fillTimes.Name = "labelX_fillTimes";
			resources.ApplyResources(textBoxX_FillTimes, "textBoxX_FillTimes");
			textBoxX_FillTimes.Border.Class = "TextBoxBorder";
			textBoxX_FillTimes.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			textBoxX_FillTimes.ButtonCustom.DisplayPosition = (int)resources.GetObject("textBoxX_FillTimes.ButtonCustom.DisplayPosition");
			textBoxX_FillTimes.ButtonCustom.Image = (System.Drawing.Image)resources.GetObject("textBoxX_FillTimes.ButtonCustom.Image");
			textBoxX_FillTimes.ButtonCustom.Text = resources.GetString("textBoxX_FillTimes.ButtonCustom.Text");
			textBoxX_FillTimes.ButtonCustom2.DisplayPosition = (int)resources.GetObject("textBoxX_FillTimes.ButtonCustom2.DisplayPosition");
			textBoxX_FillTimes.ButtonCustom2.Image = (System.Drawing.Image)resources.GetObject("textBoxX_FillTimes.ButtonCustom2.Image");
			textBoxX_FillTimes.ButtonCustom2.Text = resources.GetString("textBoxX_FillTimes.ButtonCustom2.Text");
			errorProvider1.SetError(textBoxX_FillTimes, resources.GetString("textBoxX_FillTimes.Error"));
			errorProvider1.SetIconAlignment(textBoxX_FillTimes, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("textBoxX_FillTimes.IconAlignment"));
			errorProvider1.SetIconPadding(textBoxX_FillTimes, (int)resources.GetObject("textBoxX_FillTimes.IconPadding"));
			textBoxX_FillTimes.Name = "textBoxX_FillTimes";
			textBoxX_FillTimes.TextChanged += textBoxX_FillTimes_TextChanged;
			textBoxX_FillTimes.KeyPress += textBoxX_FillTimes_KeyPress;
			resources.ApplyResources(labelX_offsetAngle, "labelX_offsetAngle");
			labelX_offsetAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(labelX_offsetAngle, resources.GetString("labelX_offsetAngle.Error"));
			errorProvider1.SetIconAlignment(labelX_offsetAngle, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("labelX_offsetAngle.IconAlignment"));
			errorProvider1.SetIconPadding(labelX_offsetAngle, (int)resources.GetObject("labelX_offsetAngle.IconPadding"));
			labelX_offsetAngle.Name = "labelX_offsetAngle";
			resources.ApplyResources(textBoxX_offsetAngle, "textBoxX_offsetAngle");
			textBoxX_offsetAngle.Border.Class = "TextBoxBorder";
			textBoxX_offsetAngle.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			textBoxX_offsetAngle.ButtonCustom.DisplayPosition = (int)resources.GetObject("textBoxX_offsetAngle.ButtonCustom.DisplayPosition");
			textBoxX_offsetAngle.ButtonCustom.Image = (System.Drawing.Image)resources.GetObject("textBoxX_offsetAngle.ButtonCustom.Image");
			textBoxX_offsetAngle.ButtonCustom.Text = resources.GetString("textBoxX_offsetAngle.ButtonCustom.Text");
			textBoxX_offsetAngle.ButtonCustom2.DisplayPosition = (int)resources.GetObject("textBoxX_offsetAngle.ButtonCustom2.DisplayPosition");
			textBoxX_offsetAngle.ButtonCustom2.Image = (System.Drawing.Image)resources.GetObject("textBoxX_offsetAngle.ButtonCustom2.Image");
			textBoxX_offsetAngle.ButtonCustom2.Text = resources.GetString("textBoxX_offsetAngle.ButtonCustom2.Text");
			errorProvider1.SetError(textBoxX_offsetAngle, resources.GetString("textBoxX_offsetAngle.Error"));
			errorProvider1.SetIconAlignment(textBoxX_offsetAngle, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("textBoxX_offsetAngle.IconAlignment"));
			errorProvider1.SetIconPadding(textBoxX_offsetAngle, (int)resources.GetObject("textBoxX_offsetAngle.IconPadding"));
			textBoxX_offsetAngle.Name = "textBoxX_offsetAngle";
			textBoxX_offsetAngle.TextChanged += textBoxX_offsetAngle_TextChanged;
			textBoxX_offsetAngle.KeyPress += textBoxX_offsetAngle_KeyPress;
			resources.ApplyResources(labelX_inwardScale, "labelX_inwardScale");
			labelX_inwardScale.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(labelX_inwardScale, resources.GetString("labelX_inwardScale.Error"));
			errorProvider1.SetIconAlignment(labelX_inwardScale, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("labelX_inwardScale.IconAlignment"));
			errorProvider1.SetIconPadding(labelX_inwardScale, (int)resources.GetObject("labelX_inwardScale.IconPadding"));
			labelX_inwardScale.Name = "labelX_inwardScale";
			resources.ApplyResources(textBoxX_inwardScale, "textBoxX_inwardScale");
			textBoxX_inwardScale.Border.Class = "TextBoxBorder";
			textBoxX_inwardScale.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			textBoxX_inwardScale.ButtonCustom.DisplayPosition = (int)resources.GetObject("textBoxX_inwardScale.ButtonCustom.DisplayPosition");
			textBoxX_inwardScale.ButtonCustom.Image = (System.Drawing.Image)resources.GetObject("textBoxX_inwardScale.ButtonCustom.Image");
			textBoxX_inwardScale.ButtonCustom.Text = resources.GetString("textBoxX_inwardScale.ButtonCustom.Text");
			textBoxX_inwardScale.ButtonCustom2.DisplayPosition = (int)resources.GetObject("textBoxX_inwardScale.ButtonCustom2.DisplayPosition");
			textBoxX_inwardScale.ButtonCustom2.Image = (System.Drawing.Image)resources.GetObject("textBoxX_inwardScale.ButtonCustom2.Image");
			textBoxX_inwardScale.ButtonCustom2.Text = resources.GetString("textBoxX_inwardScale.ButtonCustom2.Text");
			errorProvider1.SetError(textBoxX_inwardScale, resources.GetString("textBoxX_inwardScale.Error"));
			errorProvider1.SetIconAlignment(textBoxX_inwardScale, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("textBoxX_inwardScale.IconAlignment"));
			errorProvider1.SetIconPadding(textBoxX_inwardScale, (int)resources.GetObject("textBoxX_inwardScale.IconPadding"));
			textBoxX_inwardScale.Name = "textBoxX_inwardScale";
			textBoxX_inwardScale.TextChanged += textBoxX_inwardScale_TextChanged;
			textBoxX_inwardScale.KeyPress += textBoxX_inwardScale_KeyPress;
			resources.ApplyResources(textBoxX_firstLineOffset, "textBoxX_firstLineOffset");
			textBoxX_firstLineOffset.Border.Class = "TextBoxBorder";
			textBoxX_firstLineOffset.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			textBoxX_firstLineOffset.ButtonCustom.DisplayPosition = (int)resources.GetObject("textBoxX_firstLineOffset.ButtonCustom.DisplayPosition");
			textBoxX_firstLineOffset.ButtonCustom.Image = (System.Drawing.Image)resources.GetObject("textBoxX_firstLineOffset.ButtonCustom.Image");
			textBoxX_firstLineOffset.ButtonCustom.Text = resources.GetString("textBoxX_firstLineOffset.ButtonCustom.Text");
			textBoxX_firstLineOffset.ButtonCustom2.DisplayPosition = (int)resources.GetObject("textBoxX_firstLineOffset.ButtonCustom2.DisplayPosition");
			textBoxX_firstLineOffset.ButtonCustom2.Image = (System.Drawing.Image)resources.GetObject("textBoxX_firstLineOffset.ButtonCustom2.Image");
			textBoxX_firstLineOffset.ButtonCustom2.Text = resources.GetString("textBoxX_firstLineOffset.ButtonCustom2.Text");
			errorProvider1.SetError(textBoxX_firstLineOffset, resources.GetString("textBoxX_firstLineOffset.Error"));
			errorProvider1.SetIconAlignment(textBoxX_firstLineOffset, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("textBoxX_firstLineOffset.IconAlignment"));
			errorProvider1.SetIconPadding(textBoxX_firstLineOffset, (int)resources.GetObject("textBoxX_firstLineOffset.IconPadding"));
			textBoxX_firstLineOffset.Name = "textBoxX_firstLineOffset";
			textBoxX_firstLineOffset.TextChanged += textBoxX_firstLineOffset_TextChanged;
			textBoxX_firstLineOffset.KeyPress += textBoxX_firstLineOffset_KeyPress;
			resources.ApplyResources(labelX_FirstLineOffset, "labelX_FirstLineOffset");
			labelX_FirstLineOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(labelX_FirstLineOffset, resources.GetString("labelX_FirstLineOffset.Error"));
			errorProvider1.SetIconAlignment(labelX_FirstLineOffset, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("labelX_FirstLineOffset.IconAlignment"));
			errorProvider1.SetIconPadding(labelX_FirstLineOffset, (int)resources.GetObject("labelX_FirstLineOffset.IconPadding"));
			labelX_FirstLineOffset.Name = "labelX_FirstLineOffset";
			resources.ApplyResources(textBoxX_endLineOffset, "textBoxX_endLineOffset");
			textBoxX_endLineOffset.Border.Class = "TextBoxBorder";
			textBoxX_endLineOffset.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			textBoxX_endLineOffset.ButtonCustom.DisplayPosition = (int)resources.GetObject("textBoxX_endLineOffset.ButtonCustom.DisplayPosition");
			textBoxX_endLineOffset.ButtonCustom.Image = (System.Drawing.Image)resources.GetObject("textBoxX_endLineOffset.ButtonCustom.Image");
			textBoxX_endLineOffset.ButtonCustom.Text = resources.GetString("textBoxX_endLineOffset.ButtonCustom.Text");
			textBoxX_endLineOffset.ButtonCustom2.DisplayPosition = (int)resources.GetObject("textBoxX_endLineOffset.ButtonCustom2.DisplayPosition");
			textBoxX_endLineOffset.ButtonCustom2.Image = (System.Drawing.Image)resources.GetObject("textBoxX_endLineOffset.ButtonCustom2.Image");
			textBoxX_endLineOffset.ButtonCustom2.Text = resources.GetString("textBoxX_endLineOffset.ButtonCustom2.Text");
			errorProvider1.SetError(textBoxX_endLineOffset, resources.GetString("textBoxX_endLineOffset.Error"));
			errorProvider1.SetIconAlignment(textBoxX_endLineOffset, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("textBoxX_endLineOffset.IconAlignment"));
			errorProvider1.SetIconPadding(textBoxX_endLineOffset, (int)resources.GetObject("textBoxX_endLineOffset.IconPadding"));
			textBoxX_endLineOffset.Name = "textBoxX_endLineOffset";
			textBoxX_endLineOffset.TextChanged += textBoxX_endLineOffset_TextChanged;
			textBoxX_endLineOffset.KeyPress += textBoxX_endLineOffset_KeyPress;
			resources.ApplyResources(labelX_EndLineOffset, "labelX_EndLineOffset");
			labelX_EndLineOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(labelX_EndLineOffset, resources.GetString("labelX_EndLineOffset.Error"));
			errorProvider1.SetIconAlignment(labelX_EndLineOffset, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("labelX_EndLineOffset.IconAlignment"));
			errorProvider1.SetIconPadding(labelX_EndLineOffset, (int)resources.GetObject("labelX_EndLineOffset.IconPadding"));
			labelX_EndLineOffset.Name = "labelX_EndLineOffset";
			resources.ApplyResources(checkBoxX_3D, "checkBoxX_3D");
			checkBoxX_3D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			errorProvider1.SetError(checkBoxX_3D, resources.GetString("checkBoxX_3D.Error"));
			errorProvider1.SetIconAlignment(checkBoxX_3D, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("checkBoxX_3D.IconAlignment"));
			errorProvider1.SetIconPadding(checkBoxX_3D, (int)resources.GetObject("checkBoxX_3D.IconPadding"));
			checkBoxX_3D.Name = "checkBoxX_3D";
			checkBoxX_3D.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			checkBoxX_3D.CheckedChanged += checkBoxX_3D_CheckedChanged;
			resources.ApplyResources(pictureBox1, "pictureBox1");
			errorProvider1.SetError(pictureBox1, resources.GetString("pictureBox1.Error"));
			errorProvider1.SetIconAlignment(pictureBox1, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("pictureBox1.IconAlignment"));
			errorProvider1.SetIconPadding(pictureBox1, (int)resources.GetObject("pictureBox1.IconPadding"));
			pictureBox1.Name = "pictureBox1";
			pictureBox1.TabStop = false;
			resources.ApplyResources(checkBoxX_connectFrame, "checkBoxX_connectFrame");
			checkBoxX_connectFrame.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			checkBoxX_connectFrame.Checked = true;
			checkBoxX_connectFrame.CheckState = System.Windows.Forms.CheckState.Checked;
			checkBoxX_connectFrame.CheckValue = "Y";
			errorProvider1.SetError(checkBoxX_connectFrame, resources.GetString("checkBoxX_connectFrame.Error"));
			errorProvider1.SetIconAlignment(checkBoxX_connectFrame, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("checkBoxX_connectFrame.IconAlignment"));
			errorProvider1.SetIconPadding(checkBoxX_connectFrame, (int)resources.GetObject("checkBoxX_connectFrame.IconPadding"));
			checkBoxX_connectFrame.Name = "checkBoxX_connectFrame";
			checkBoxX_connectFrame.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			checkBoxX_connectFrame.CheckedChanged += checkBoxX_connectFrame_CheckedChanged;
			resources.ApplyResources(checkBoxX_globalCal, "checkBoxX_globalCal");
			checkBoxX_globalCal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			checkBoxX_globalCal.Checked = true;
			checkBoxX_globalCal.CheckState = System.Windows.Forms.CheckState.Checked;
			checkBoxX_globalCal.CheckValue = "Y";
			errorProvider1.SetError(checkBoxX_globalCal, resources.GetString("checkBoxX_globalCal.Error"));
			errorProvider1.SetIconAlignment(checkBoxX_globalCal, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("checkBoxX_globalCal.IconAlignment"));
			errorProvider1.SetIconPadding(checkBoxX_globalCal, (int)resources.GetObject("checkBoxX_globalCal.IconPadding"));
			checkBoxX_globalCal.Name = "checkBoxX_globalCal";
			checkBoxX_globalCal.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			checkBoxX_globalCal.CheckedChanged += checkBoxX_globalCal_CheckedChanged;
			resources.ApplyResources(checkBoxX_UniformLine, "checkBoxX_UniformLine");
			checkBoxX_UniformLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			checkBoxX_UniformLine.Checked = true;
			checkBoxX_UniformLine.CheckState = System.Windows.Forms.CheckState.Checked;
			checkBoxX_UniformLine.CheckValue = "Y";
			errorProvider1.SetError(checkBoxX_UniformLine, resources.GetString("checkBoxX_UniformLine.Error"));
			errorProvider1.SetIconAlignment(checkBoxX_UniformLine, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("checkBoxX_UniformLine.IconAlignment"));
			errorProvider1.SetIconPadding(checkBoxX_UniformLine, (int)resources.GetObject("checkBoxX_UniformLine.IconPadding"));
			checkBoxX_UniformLine.Name = "checkBoxX_UniformLine";
			checkBoxX_UniformLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			checkBoxX_UniformLine.CheckedChanged += checkBoxX_UniformLine_CheckedChanged;
			resources.ApplyResources(textBoxGap, "textBoxGap");
			textBoxGap.AllowEmptyText = false;
			textBoxGap.AllowEqualToMaximumLimit = true;
			textBoxGap.AllowEqualToMinimumLimit = true;
			textBoxGap.AllowIntegersOnly = false;
			textBoxGap.BackColor = System.Drawing.SystemColors.Window;
			errorProvider1.SetError(textBoxGap, resources.GetString("textBoxGap.Error"));
			textBoxGap.ErrorMessageShowingDelay = 500;
			errorProvider1.SetIconAlignment(textBoxGap, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("textBoxGap.IconAlignment"));
			errorProvider1.SetIconPadding(textBoxGap, (int)resources.GetObject("textBoxGap.IconPadding"));
			textBoxGap.MaximumAllowed = 3.4028E+38f;
			textBoxGap.MinimumAllowed = 0.0001f;
			textBoxGap.Name = "textBoxGap";
			textBoxGap.NegativeNotAllowed = true;
			textBoxGap.ShowErrorMessageAtTextChange = true;
			textBoxGap.ShowScientificNotations = false;
			textBoxGap.ShowWatermarkText = true;
			textBoxGap.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
			textBoxGap.TextBoxValue = 2f;
			textBoxGap.TextFormat = "g5";
			textBoxGap.Tooltip = "";
			textBoxGap.WatermarkText = "";
			textBoxGap.ZeroNotAllowed = true;
			textBoxGap.TextChanged += textBoxGap_TextChanged;
			resources.ApplyResources(textBoxAngle, "textBoxAngle");
			textBoxAngle.AllowEmptyText = false;
			textBoxAngle.AllowEqualToMaximumLimit = true;
			textBoxAngle.AllowEqualToMinimumLimit = true;
			textBoxAngle.AllowIntegersOnly = false;
			textBoxAngle.BackColor = System.Drawing.SystemColors.Window;
			errorProvider1.SetError(textBoxAngle, resources.GetString("textBoxAngle.Error"));
			textBoxAngle.ErrorMessageShowingDelay = 500;
			errorProvider1.SetIconAlignment(textBoxAngle, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("textBoxAngle.IconAlignment"));
			errorProvider1.SetIconPadding(textBoxAngle, (int)resources.GetObject("textBoxAngle.IconPadding"));
			textBoxAngle.MaximumAllowed = 3.4028E+38f;
			textBoxAngle.MinimumAllowed = -3.4028E+38f;
			textBoxAngle.Name = "textBoxAngle";
			textBoxAngle.NegativeNotAllowed = false;
			textBoxAngle.ShowErrorMessageAtTextChange = true;
			textBoxAngle.ShowScientificNotations = false;
			textBoxAngle.ShowWatermarkText = true;
			textBoxAngle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
			textBoxAngle.TextBoxValue = 0f;
			textBoxAngle.TextFormat = "g5";
			textBoxAngle.Tooltip = "";
			textBoxAngle.WatermarkText = "";
			textBoxAngle.ZeroNotAllowed = false;
			textBoxAngle.TextChanged += textBoxAngle_TextChanged;
			resources.ApplyResources(textBoxX_BorderGap, "textBoxX_BorderGap");
			textBoxX_BorderGap.AllowEmptyText = false;
			textBoxX_BorderGap.AllowEqualToMaximumLimit = true;
			textBoxX_BorderGap.AllowEqualToMinimumLimit = true;
			textBoxX_BorderGap.AllowIntegersOnly = false;
			textBoxX_BorderGap.BackColor = System.Drawing.SystemColors.Window;
			errorProvider1.SetError(textBoxX_BorderGap, resources.GetString("textBoxX_BorderGap.Error"));
			textBoxX_BorderGap.ErrorMessageShowingDelay = 500;
			errorProvider1.SetIconAlignment(textBoxX_BorderGap, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("textBoxX_BorderGap.IconAlignment"));
			errorProvider1.SetIconPadding(textBoxX_BorderGap, (int)resources.GetObject("textBoxX_BorderGap.IconPadding"));
			textBoxX_BorderGap.MaximumAllowed = 3.4028E+38f;
			textBoxX_BorderGap.MinimumAllowed = -3.4028E+38f;
			textBoxX_BorderGap.Name = "textBoxX_BorderGap";
			textBoxX_BorderGap.NegativeNotAllowed = true;
			textBoxX_BorderGap.ShowErrorMessageAtTextChange = true;
			textBoxX_BorderGap.ShowScientificNotations = false;
			textBoxX_BorderGap.ShowWatermarkText = true;
			textBoxX_BorderGap.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
			textBoxX_BorderGap.TextBoxValue = 0f;
			textBoxX_BorderGap.TextFormat = "g5";
			textBoxX_BorderGap.Tooltip = "";
			textBoxX_BorderGap.WatermarkText = "";
			textBoxX_BorderGap.ZeroNotAllowed = false;
			textBoxX_BorderGap.TextChanged += textBoxX_BorderGap_TextChanged;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.Transparent;
			Controls.Add(textBoxX_BorderGap);
			Controls.Add(textBoxAngle);
			Controls.Add(textBoxGap);
			Controls.Add(checkBoxX_UniformLine);
			Controls.Add(checkBoxX_globalCal);
			Controls.Add(checkBoxX_connectFrame);
			Controls.Add(checkBoxX_3D);
			Controls.Add(labelX_FirstLineOffset);
			Controls.Add(labelX_EndLineOffset);
			Controls.Add(labelX_fillTimes);
			Controls.Add(pictureBox1);
			Controls.Add(checkBoxX_EqualDistance);
			Controls.Add(textBox_LineReduction);
			Controls.Add(textBox_endOffset);
			Controls.Add(label_endOffset);
			Controls.Add(textBox_StartOffset);
			Controls.Add(comboBox_TurnStyle);
			Controls.Add(comboBox_OffsetDirection);
			Controls.Add(checkBoxX_WithOffset);
			Controls.Add(labelX6);
			Controls.Add(labelX3);
			Controls.Add(comboBox_fillPattern);
			Controls.Add(BaseY);
			Controls.Add(labelX_cornerStyle);
			Controls.Add(labelX_boardDirection);
			Controls.Add(labelX10);
			Controls.Add(label_LineReduction);
			Controls.Add(label_beginOffset);
			Controls.Add(BaseX);
			Controls.Add(labelX_fillStyle);
			Controls.Add(textBox_baseX);
			Controls.Add(textBox_BaseY);
			Controls.Add(textBoxX_firstLineOffset);
			Controls.Add(textBoxX_endLineOffset);
			Controls.Add(textBoxX_inwardScale);
			Controls.Add(textBoxX_FillTimes);
			Controls.Add(labelX_inwardScale);
			Controls.Add(textBoxX_offsetAngle);
			Controls.Add(labelX_offsetAngle);
			Controls.Add(labelX_Angle);
			Controls.Add(labelX_Gap);
			errorProvider1.SetError(this, resources.GetString("$this.Error"));
			errorProvider1.SetIconAlignment(this, (System.Windows.Forms.ErrorIconAlignment)resources.GetObject("$this.IconAlignment"));
			errorProvider1.SetIconPadding(this, (int)resources.GetObject("$this.IconPadding"));
			Name = "UserControl1";
			((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
			((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Runs the designer setup, then disables the five 3D boxes to match checkBoxX_3D starting
		/// unchecked. The checkbox handler only runs when the box changes, so without these lines
		/// the 3D boxes would start enabled.
		/// </summary>
		public UserControl1()
		{
			InitializeComponent();
			textBoxX_FillTimes.Enabled = false;
			textBoxX_offsetAngle.Enabled = false;
			textBoxX_inwardScale.Enabled = false;
			textBoxX_firstLineOffset.Enabled = false;
			textBoxX_endLineOffset.Enabled = false;
		}

		/// <summary>
		/// Swaps in the given pattern as the working pattern, so later handler writes go to it. The
		/// cast needs a HatchPatternLine at run time; any other HatchPattern makes it throw
		/// InvalidCastException.
		/// </summary>
		public void TransPatternLine(HatchPattern aHatchLine)
		{
			m_HatchPatternLine = (HatchPatternLine)aHatchLine;
		}

		/// <summary>
		/// Snapshots the panel into m_stLineHatchData. Numeric fields are parsed from box text,
		/// combo-driven fields come from m_HatchPatternLine, the two offset flags come from the
		/// fields, and the other flags come from the checkboxes. The parsing ignores
		/// errorProvider1, so a box that is empty or holds only "-" or "." makes float.Parse throw
		/// FormatException. Callers can check IsTextempty first. The 3D boxes are parsed even while
		/// they are disabled.
		/// </summary>
		public _stLineHatchData GetLineHatchData()
		{
			m_stLineHatchData._LineHatchSpace = float.Parse(textBoxGap.Text);
			m_stLineHatchData._LineHatchAngle = float.Parse(textBoxAngle.Text);
			m_stLineHatchData._LineHatchBaseX = float.Parse(textBox_baseX.Text);
			m_stLineHatchData._LineHatchBaseY = float.Parse(textBox_BaseY.Text);
			m_stLineHatchData._LineHatchStartOffset = float.Parse(textBox_StartOffset.Text);
			m_stLineHatchData._LineHatchEndOffset = float.Parse(textBox_endOffset.Text);
			m_stLineHatchData._LineHatchReduction = float.Parse(textBox_LineReduction.Text);
			// These three come from the working pattern, which the combo handlers keep in step
			// with the current selections.
			m_stLineHatchData._LineHatchTurnType = m_HatchPatternLine.CornerStyle;
			m_stLineHatchData._LineHatchDirection = m_HatchPatternLine.BorderGapDirection;
			m_stLineHatchData._LineHatchLineStyle = m_HatchPatternLine.LineStyle;
			m_stLineHatchData._lineHatchBorderGap = float.Parse(textBoxX_BorderGap.Text);
			m_stLineHatchData._lineHatchWithOffset = m_bWithOffset;
			m_stLineHatchData._lineHatchEqualDistance = m_bEqualDistance;
			// Fill times goes through int.Parse, so that box must hold whole-number text here.
			m_stLineHatchData._nFillTimes = int.Parse(textBoxX_FillTimes.Text);
			m_stLineHatchData._nOffsetAngle = float.Parse(textBoxX_offsetAngle.Text);
			m_stLineHatchData._nFirstLineOffset = float.Parse(textBoxX_firstLineOffset.Text);
			m_stLineHatchData._nInwardScale = float.Parse(textBoxX_inwardScale.Text);
			m_stLineHatchData._nEndLineOffset = float.Parse(textBoxX_endLineOffset.Text);
			m_stLineHatchData._b3Dstyle = checkBoxX_3D.Checked;
			m_stLineHatchData._nConnectFrame = checkBoxX_connectFrame.Checked;
			m_stLineHatchData._nGlobal = checkBoxX_globalCal.Checked;
			m_stLineHatchData._nUniformLine = checkBoxX_UniformLine.Checked;
			return m_stLineHatchData;
		}

		/// <summary>
		/// Returns a fresh HatchPatternLine that copies the listed properties of the argument. It
		/// neither reads nor changes any control or m_HatchPatternLine.
		/// </summary>
		public HatchPatternLine SetHatchPatternLine(HatchPatternLine aHatchPatternLine)
		{
			return new HatchPatternLine
			{
				Spacing = aHatchPatternLine.Spacing,
				Angle = aHatchPatternLine.Angle,
				LineStyle = aHatchPatternLine.LineStyle,
				BaseX = aHatchPatternLine.BaseX,
				BaseY = aHatchPatternLine.BaseY,
				BorderGap = aHatchPatternLine.BorderGap,
				BorderGapDirection = aHatchPatternLine.BorderGapDirection,
				CornerStyle = aHatchPatternLine.CornerStyle,
				WithOffset = aHatchPatternLine.WithOffset,
				ConnectFrame = aHatchPatternLine.ConnectFrame,
				GlobalCal = aHatchPatternLine.GlobalCal,
				UniformLine = aHatchPatternLine.UniformLine,
				FillTimes = aHatchPatternLine.FillTimes,
				OffsetAngle = aHatchPatternLine.OffsetAngle,
				FirstLineOffset = aHatchPatternLine.FirstLineOffset,
				InwardScale = aHatchPatternLine.InwardScale,
				EndLineOffset = aHatchPatternLine.EndLineOffset,
				Mark3DStyle = aHatchPatternLine.Mark3DStyle
			};
		}

		/// <summary>
		/// Builds a new pattern from the panel. Spacing, angle, base point and border gap are
		/// parsed from box text, and style, direction, corner style and the flags come from
		/// m_HatchPatternLine. Any of those boxes without numeric text makes float.Parse throw.
		/// </summary>
		public HatchPatternLine GetHatchPatternLine(HatchPatternLine aHatchPatternLine)
		{
			return new HatchPatternLine
			{
				Spacing = float.Parse(textBoxGap.Text),
				Angle = float.Parse(textBoxAngle.Text),
				LineStyle = m_HatchPatternLine.LineStyle,
				BaseX = float.Parse(textBox_baseX.Text),
				BaseY = float.Parse(textBox_BaseY.Text),
				BorderGap = float.Parse(textBoxX_BorderGap.Text),
				BorderGapDirection = m_HatchPatternLine.BorderGapDirection,
				CornerStyle = m_HatchPatternLine.CornerStyle,
				WithOffset = m_HatchPatternLine.WithOffset,
				ConnectFrame = m_HatchPatternLine.ConnectFrame,
				GlobalCal = m_HatchPatternLine.GlobalCal,
				UniformLine = m_HatchPatternLine.UniformLine
			};
		}

		/// <summary>
		/// Index 0 gives Left and index 1 gives Right. Any other index, including -1 when nothing
		/// is selected, falls to the default and also reads as Left.
		/// </summary>
		public HatchLineBorderGapDirection GetHatchDirection()
		{
			switch (comboBox_OffsetDirection.SelectedIndex)
			{
			case 0:
				return HatchLineBorderGapDirection.Left;
			case 1:
				return HatchLineBorderGapDirection.Right;
			default:
				return HatchLineBorderGapDirection.Left;
			}
		}

		/// <summary>
		/// Index 0 is Curve and index 1 is Sharp. Any other index, including -1 for no selection,
		/// yields Bevel. That is how the null text from SetOffsetCornerStyleText comes back as
		/// Bevel.
		/// </summary>
		public HatchCornerStyle GetConnerStyle()
		{
			switch (comboBox_TurnStyle.SelectedIndex)
			{
			case 0:
				return HatchCornerStyle.Curve;
			case 1:
				return HatchCornerStyle.Sharp;
			default:
				return HatchCornerStyle.Bevel;
			}
		}

		/// <summary>
		/// Maps the fill pattern index to a style, with Line for any index not listed, including -1
		/// when nothing is selected.
		/// </summary>
		public HatchLineStyle GetHatchLineStyle()
		{
			int selectedIndex = comboBox_fillPattern.SelectedIndex;
			HatchLineStyle result = HatchLineStyle.Line;
			switch (selectedIndex)
			{
			case 0:
				result = HatchLineStyle.Line;
				break;
			case 1:
				result = HatchLineStyle.Honeycomb;
				break;
			case 2:
				result = HatchLineStyle.Disperse;
				break;
			case 3:
				result = HatchLineStyle.Grid;
				break;
			case 4:
				result = HatchLineStyle.Sine;
				break;
			case 5:
				result = HatchLineStyle.ComplexHoneycomb;
				break;
			default:
				result = HatchLineStyle.Line;
				break;
			}
			// Disperse forces these two boxes on. Setting Checked fires their CheckedChanged
			// handlers, so m_HatchPatternLine.GlobalCal and ConnectFrame also become true and
			// calling this getter changes the panel.
			if (selectedIndex == 2)
			{
				checkBoxX_globalCal.Checked = true;
				checkBoxX_connectFrame.Checked = true;
			}
			return result;
		}

		/// <summary>
		/// This getter and the ones below return the raw control text with no parsing and no look
		/// at errorProvider1, so the text may be empty, partial or out of range.
		/// </summary>
		public string GetHatchSpace()
		{
			return textBoxGap.Text;
		}

		public string GetHatchAngle()
		{
			return textBoxAngle.Text;
		}

		/// <summary>
		/// Returns the selected item's display text, not a HatchLineStyle.
		/// </summary>
		public string GetHatchType()
		{
			return comboBox_fillPattern.Text;
		}

		public string GetLineHatchBaseX()
		{
			return textBox_baseX.Text;
		}

		public string GetLineHatchBaseY()
		{
			return textBox_BaseY.Text;
		}

		public string GetHatchStartOffset()
		{
			return textBox_StartOffset.Text;
		}

		public string GetHatchEndOffset()
		{
			return textBox_endOffset.Text;
		}

		public string GetHatchLineReduction()
		{
			return textBox_LineReduction.Text;
		}

		/// <summary>
		/// Limits typing to a signed decimal of at most eight characters: once the text is longer
		/// than seven characters, only backspace gets through. When the whole text is selected,
		/// which is also true of an empty box, a digit, point, minus or backspace passes unchanged
		/// and replaces the selection. In every other case, characters outside that set are
		/// refused.
		/// </summary>
		private void textBox_baseX_KeyPress(object sender, KeyPressEventArgs e)
		{
			int length = textBox_baseX.Text.Length;
			if (length > 7 && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
			else
			{
				if (textBox_baseX.SelectedText.Length == length && ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b' || e.KeyChar == '.' || e.KeyChar == '-'))
				{
					return;
				}
				if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-')
				{
					e.Handled = true;
				}
				// A minus never lands inside existing text. With no minus present, the whole text
				// is replaced by "-" and the caret moves to the end, and the next check then
				// swallows the key because the text is no longer empty. With a minus already
				// present, the key is simply refused. Example: "12" plus '-' becomes "-", and the
				// digits have to be typed again.
				if (e.KeyChar == '-' && ((TextBox)sender).Text.IndexOf('-') == -1)
				{
					textBox_baseX.Text = e.KeyChar.ToString();
					int selectionStart = (textBox_baseX.SelectionStart = textBox_baseX.Text.Length);
				}
				if (e.KeyChar == '-')
				{
					if (textBox_baseX.Text != "")
					{
						e.Handled = true;
						return;
					}
					textBox_baseX.Text = e.KeyChar.ToString();
					int selectionStart = (textBox_baseX.SelectionStart = textBox_baseX.Text.Length);
				}
				// A second point is refused, and so is a point right after a lone minus, so the
				// text cannot become "1.2.3" or "-.".
				if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') != -1)
				{
					e.Handled = true;
				}
				if (e.KeyChar == '.' && ((TextBox)sender).Text == "")
				{
					e.Handled = true;
				}
				if (((TextBox)sender).Text == "0" && ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-' && e.KeyChar != '\b'))
				{
					e.Handled = true;
				}
				if (((TextBox)sender).Text == "-" && e.KeyChar == '.')
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Validates on every change. Empty text gets an error, and so does a single non-digit such
		/// as "-" or "."; anything else is converted and must lie between -1049 and 1049. Only an
		/// in-range value clears the error and is stored as BaseX, so after a bad entry the pattern
		/// keeps the last good value while the box shows the bad one. Example: "1050" flags the box
		/// and BaseX keeps its earlier value.
		/// </summary>
		private void textBox_baseX_TextChanged(object sender, EventArgs e)
		{
			if (textBox_baseX.Text.Length == 0)
			{
				errorProvider1.SetError(textBox_baseX, "Input not valid...");
			}
			else if (!char.IsNumber(textBox_baseX.Text[0]) && textBox_baseX.Text.Length == 1)
			{
				errorProvider1.SetError(textBox_baseX, "value should be decimal number");
			}
			else
			{
				double inputValue = Convert.ToDouble(textBox_baseX.Text);
				if (inputValue < -1049.0 || inputValue > 1049.0)
				{
					errorProvider1.SetError(textBox_baseX, "value should be between -1049 and 1049...");
				}
				else
				{
					errorProvider1.SetError(textBox_baseX, "");
					m_HatchPatternLine.BaseX = float.Parse(textBox_baseX.Text);
				}
			}
		}

		/// <summary>
		/// Same character filter as textBox_baseX_KeyPress, applied to the Y box.
		/// </summary>
		private void textBox_BaseY_KeyPress(object sender, KeyPressEventArgs e)
		{
			int length = textBox_BaseY.Text.Length;
			if (length > 7 && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
			else
			{
				if (textBox_BaseY.SelectedText.Length == length && ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b' || e.KeyChar == '.' || e.KeyChar == '-'))
				{
					return;
				}
				if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-')
				{
					e.Handled = true;
				}
				if (e.KeyChar == '-' && ((TextBox)sender).Text.IndexOf('-') == -1)
				{
					textBox_BaseY.Text = e.KeyChar.ToString();
					int selectionStart = (textBox_BaseY.SelectionStart = textBox_BaseY.Text.Length);
				}
				if (e.KeyChar == '-')
				{
					if (textBox_BaseY.Text != "")
					{
						e.Handled = true;
						return;
					}
					textBox_BaseY.Text = e.KeyChar.ToString();
					int selectionStart = (textBox_BaseY.SelectionStart = textBox_BaseY.Text.Length);
				}
				if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') != -1)
				{
					e.Handled = true;
				}
				if (e.KeyChar == '.' && ((TextBox)sender).Text == "")
				{
					e.Handled = true;
				}
				if (((TextBox)sender).Text == "0" && ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-' && e.KeyChar != '\b'))
				{
					e.Handled = true;
				}
				if (((TextBox)sender).Text == "-" && e.KeyChar == '.')
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Same checks and the same -1049 to 1049 range as the X box, storing into BaseY.
		/// </summary>
		private void textBox_BaseY_TextChanged(object sender, EventArgs e)
		{
			if (textBox_BaseY.Text.Length == 0)
			{
				errorProvider1.SetError(textBox_BaseY, "Input not valid...");
			}
			else if (!char.IsNumber(textBox_BaseY.Text[0]) && textBox_BaseY.Text.Length == 1)
			{
				errorProvider1.SetError(textBox_BaseY, "value should be decimal number");
			}
			else
			{
				double inputValue = Convert.ToDouble(textBox_BaseY.Text);
				if (inputValue < -1049.0 || inputValue > 1049.0)
				{
					errorProvider1.SetError(textBox_BaseY, "value should be between -1049 and 1049...");
				}
				else
				{
					errorProvider1.SetError(textBox_BaseY, "");
					m_HatchPatternLine.BaseY = float.Parse(textBox_BaseY.Text);
				}
			}
		}

		/// <summary>
		/// Same character filter as the base X box.
		/// </summary>
		private void textBox_StartOffset_KeyPress(object sender, KeyPressEventArgs e)
		{
			int length = textBox_StartOffset.Text.Length;
			if (length > 7 && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
			else
			{
				if (textBox_StartOffset.SelectedText.Length == length && ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b' || e.KeyChar == '.' || e.KeyChar == '-'))
				{
					return;
				}
				if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-')
				{
					e.Handled = true;
				}
				if (e.KeyChar == '-' && ((TextBox)sender).Text.IndexOf('-') == -1)
				{
					textBox_StartOffset.Text = e.KeyChar.ToString();
					int selectionStart = (textBox_StartOffset.SelectionStart = textBox_StartOffset.Text.Length);
				}
				if (e.KeyChar == '-')
				{
					if (textBox_StartOffset.Text != "")
					{
						e.Handled = true;
						return;
					}
					textBox_StartOffset.Text = e.KeyChar.ToString();
					int selectionStart = (textBox_StartOffset.SelectionStart = textBox_StartOffset.Text.Length);
				}
				if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') != -1)
				{
					e.Handled = true;
				}
				if (e.KeyChar == '.' && ((TextBox)sender).Text == "")
				{
					e.Handled = true;
				}
				if (((TextBox)sender).Text == "0" && ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-' && e.KeyChar != '\b'))
				{
					e.Handled = true;
				}
				if (((TextBox)sender).Text == "-" && e.KeyChar == '.')
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Same checks as the base boxes, with a range of -20.108 to 20.108. Example: "20.2" flags
		/// the box and StartOffset keeps its previous value; "-20" is stored.
		/// </summary>
		private void textBox_StartOffset_TextChanged(object sender, EventArgs e)
		{
			if (textBox_StartOffset.Text.Length == 0)
			{
				errorProvider1.SetError(textBox_StartOffset, "Input not valid...");
			}
			else if (!char.IsNumber(textBox_StartOffset.Text[0]) && textBox_StartOffset.Text.Length == 1)
			{
				errorProvider1.SetError(textBox_StartOffset, "value should be decimal number");
			}
			else
			{
				double inputValue = Convert.ToDouble(textBox_StartOffset.Text);
				if (inputValue < -20.108 || inputValue > 20.108)
				{
					errorProvider1.SetError(textBox_StartOffset, "value should be between -20.108 and 20.108...");
				}
				else
				{
					errorProvider1.SetError(textBox_StartOffset, "");
					m_HatchPatternLine.StartOffset = float.Parse(textBox_StartOffset.Text);
				}
			}
		}

		/// <summary>
		/// Same character filter as the base X box.
		/// </summary>
		private void textBox_endOffset_KeyPress(object sender, KeyPressEventArgs e)
		{
			int length = textBox_endOffset.Text.Length;
			if (length > 7 && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
			else
			{
				if (textBox_endOffset.SelectedText.Length == length && ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b' || e.KeyChar == '.' || e.KeyChar == '-'))
				{
					return;
				}
				if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-')
				{
					e.Handled = true;
				}
				if (e.KeyChar == '-' && ((TextBox)sender).Text.IndexOf('-') == -1)
				{
					textBox_endOffset.Text = e.KeyChar.ToString();
					int selectionStart = (textBox_endOffset.SelectionStart = textBox_endOffset.Text.Length);
				}
				if (e.KeyChar == '-')
				{
					if (textBox_endOffset.Text != "")
					{
						e.Handled = true;
						return;
					}
					textBox_endOffset.Text = e.KeyChar.ToString();
					int selectionStart = (textBox_endOffset.SelectionStart = textBox_endOffset.Text.Length);
				}
				if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') != -1)
				{
					e.Handled = true;
				}
				if (e.KeyChar == '.' && ((TextBox)sender).Text == "")
				{
					e.Handled = true;
				}
				if (((TextBox)sender).Text == "0" && ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-' && e.KeyChar != '\b'))
				{
					e.Handled = true;
				}
				if (((TextBox)sender).Text == "-" && e.KeyChar == '.')
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Same checks and the same -20.108 to 20.108 range as the start offset, storing EndOffset.
		/// </summary>
		private void textBox_endOffset_TextChanged(object sender, EventArgs e)
		{
			if (textBox_endOffset.Text.Length == 0)
			{
				errorProvider1.SetError(textBox_endOffset, "Input not valid...");
			}
			else if (!char.IsNumber(textBox_endOffset.Text[0]) && textBox_endOffset.Text.Length == 1)
			{
				errorProvider1.SetError(textBox_endOffset, "value should be decimal number");
			}
			else
			{
				double inputValue = Convert.ToDouble(textBox_endOffset.Text);
				if (inputValue < -20.108 || inputValue > 20.108)
				{
					errorProvider1.SetError(textBox_endOffset, "value should be between -20.108 and 20.108...");
				}
				else
				{
					errorProvider1.SetError(textBox_endOffset, "");
					m_HatchPatternLine.EndOffset = float.Parse(textBox_endOffset.Text);
				}
			}
		}

		/// <summary>
		/// Same character filter as the base X box.
		/// </summary>
		private void textBox_LineReduction_KeyPress(object sender, KeyPressEventArgs e)
		{
			int length = textBox_LineReduction.Text.Length;
			if (length > 7 && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
			else
			{
				if (textBox_LineReduction.SelectedText.Length == length && ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b' || e.KeyChar == '.' || e.KeyChar == '-'))
				{
					return;
				}
				if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-')
				{
					e.Handled = true;
				}
				if (e.KeyChar == '-' && ((TextBox)sender).Text.IndexOf('-') == -1)
				{
					textBox_LineReduction.Text = e.KeyChar.ToString();
					int selectionStart = (textBox_LineReduction.SelectionStart = textBox_LineReduction.Text.Length);
				}
				if (e.KeyChar == '-')
				{
					if (textBox_LineReduction.Text != "")
					{
						e.Handled = true;
						return;
					}
					textBox_LineReduction.Text = e.KeyChar.ToString();
					int selectionStart = (textBox_LineReduction.SelectionStart = textBox_LineReduction.Text.Length);
				}
				if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') != -1)
				{
					e.Handled = true;
				}
				if (e.KeyChar == '.' && ((TextBox)sender).Text == "")
				{
					e.Handled = true;
				}
				if (((TextBox)sender).Text == "0" && ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '-' && e.KeyChar != '\b'))
				{
					e.Handled = true;
				}
				if (((TextBox)sender).Text == "-" && e.KeyChar == '.')
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Same checks as the offset boxes, with a range of -23.548 to 23.548. Example: "-23.5" is
		/// stored as LineReduction, while "-24" is flagged and ignored.
		/// </summary>
		private void textBox_LineReduction_TextChanged(object sender, EventArgs e)
		{
			if (textBox_LineReduction.Text.Length == 0)
			{
				errorProvider1.SetError(textBox_LineReduction, "Input not valid...");
			}
			else if (!char.IsNumber(textBox_LineReduction.Text[0]) && textBox_LineReduction.Text.Length == 1)
			{
				errorProvider1.SetError(textBox_LineReduction, "value should be decimal number");
			}
			else
			{
				double inputValue = Convert.ToDouble(textBox_LineReduction.Text);
				if (inputValue < -23.548 || inputValue > 23.548)
				{
					errorProvider1.SetError(textBox_LineReduction, "value should be between -23.548 and 23.548...");
				}
				else
				{
					errorProvider1.SetError(textBox_LineReduction, "");
					m_HatchPatternLine.LineReduction = float.Parse(textBox_LineReduction.Text);
				}
			}
		}

		/// <summary>
		/// Keeps the flag field and the pattern property in step. GetLineHatchData exports the
		/// field, and GetHatchPatternLine copies the pattern property.
		/// </summary>
		private void checkBoxX_WithOffset_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxX_WithOffset.Checked)
			{
				m_bWithOffset = true;
			}
			else
			{
				m_bWithOffset = false;
			}
			m_HatchPatternLine.WithOffset = m_bWithOffset;
		}

		/// <summary>
		/// Only the field changes here; the value reaches callers through GetLineHatchData.
		/// </summary>
		private void checkBoxX_EqualDistance_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxX_EqualDistance.Checked)
			{
				m_bEqualDistance = true;
			}
			else
			{
				m_bEqualDistance = false;
			}
		}

		/// <summary>
		/// Updates the line style, which may force the Disperse checkboxes, and then swaps the
		/// preview. The lookup uses the raw index, so it throws if bitmapList is still null or
		/// shorter than the item list, and an index of -1 is out of range too.
		/// </summary>
		private void comboBox_fillPattern_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_HatchPatternLine.LineStyle = GetHatchLineStyle();
			pictureBox1.Image = bitmapList[comboBox_fillPattern.SelectedIndex];
		}

		/// <summary>
		/// Returns true when at least one TextBoxX among the direct children in Controls carries a
		/// non-empty error message. Disabled boxes count as well, because the loop does not check
		/// Enabled.
		/// </summary>
		public bool IsTextempty()
		{
			bool result = false;
			foreach (Control control in Controls)
			{
				if (control is TextBoxX)
				{
					errorProvider1.GetError(control);
					if (errorProvider1.GetError(control) != "")
					{
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Left gives the first item's text and any other direction gives the second. This matches
		/// the index order in GetHatchDirection, so the combo round-trips.
		/// </summary>
		private string SetOffsetDirectionText(HatchLineBorderGapDirection LineBorderGapDirection)
		{
			HatchLineBorderGapDirection hatchLineBorderGapDirection = LineBorderGapDirection;
			if (hatchLineBorderGapDirection == HatchLineBorderGapDirection.Left)
			{
				return comboItem3.Text.ToString();
			}
			return comboItem4.Text.ToString();
		}

		private string SetOffsetCornerStyleText(HatchCornerStyle CornerStyle)
		{
			// Bevel clears the selection, which reads back as Bevel. Any other corner style
			// than Curve shows as the second item.
			HatchCornerStyle hatchCornerStyle = CornerStyle;
			if (hatchCornerStyle == HatchCornerStyle.Curve)
			{
				return comboItem5.Text.ToString();
			}
			if (hatchCornerStyle == HatchCornerStyle.Bevel)
			{
				return null;
			}
			return comboItem6.Text.ToString();
		}

		/// <summary>
		/// Maps a style to an item's text for RefreshUI. Both honeycomb styles map to the second
		/// item, and every unlisted style, Sine included, maps to the fifth. When the selection is
		/// read back, GetHatchLineStyle gives Honeycomb for the second item and Sine for the fifth.
		/// </summary>
		private string SetfillPatternText(HatchLineStyle HatchStyle)
		{
			return HatchStyle switch
			{
				HatchLineStyle.Line => comboItem1.Text.ToString(), 
				HatchLineStyle.ComplexHoneycomb => comboItem7.Text.ToString(), 
				HatchLineStyle.Honeycomb => comboItem7.Text.ToString(), 
				HatchLineStyle.Disperse => comboItem8.Text.ToString(), 
				HatchLineStyle.Grid => comboItem9.Text.ToString(), 
				_ => comboItem10.Text.ToString(), 
			};
		}

		/// <summary>
		/// Pushes a pattern into the controls. Each assignment that changes a control fires its
		/// handler, so accepted values are also written into m_HatchPatternLine and rejected ones
		/// set error marks. Setting the fill pattern also needs bitmapList in place for the
		/// preview.
		/// </summary>
		public void RefreshUI(HatchPatternLine apatten)
		{
			textBoxGap.Text = apatten.Spacing.ToString();
			textBoxAngle.Text = apatten.Angle.ToString();
			// The fill pattern is set before the checkboxes. If it selects Disperse,
			// GetHatchLineStyle forces global calc and connect frame on, and the later assignments
			// then restore the pattern's own values for both.
			comboBox_fillPattern.Text = SetfillPatternText(apatten.LineStyle);
			textBox_baseX.Text = apatten.BaseX.ToString();
			textBox_BaseY.Text = apatten.BaseY.ToString();
			textBox_StartOffset.Text = apatten.StartOffset.ToString();
			textBox_endOffset.Text = apatten.EndOffset.ToString();
			textBoxX_BorderGap.Text = apatten.BorderGap.ToString();
			checkBoxX_WithOffset.Checked = apatten.WithOffset;
			comboBox_OffsetDirection.Text = SetOffsetDirectionText(apatten.BorderGapDirection);
			comboBox_TurnStyle.Text = SetOffsetCornerStyleText(apatten.CornerStyle);
			textBox_LineReduction.Text = apatten.LineReduction.ToString();
			textBoxX_FillTimes.Text = apatten.FillTimes.ToString();
			textBoxX_offsetAngle.Text = apatten.OffsetAngle.ToString();
			textBoxX_inwardScale.Text = apatten.InwardScale.ToString();
			textBoxX_firstLineOffset.Text = apatten.FirstLineOffset.ToString();
			textBoxX_endLineOffset.Text = apatten.EndLineOffset.ToString();
			// Changing this box also enables or disables the five 3D boxes through its handler.
			// Their text has already been filled above either way.
			checkBoxX_3D.Checked = apatten.Mark3DStyle;
			checkBoxX_connectFrame.Checked = apatten.ConnectFrame;
			checkBoxX_globalCal.Checked = apatten.GlobalCal;
			checkBoxX_UniformLine.Checked = apatten.UniformLine;
		}

		/// <summary>
		/// Keeps the working pattern in step with the combo, since the export methods read the
		/// corner style from the pattern.
		/// </summary>
		private void comboBox_TurnStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_HatchPatternLine.CornerStyle = GetConnerStyle();
		}

		/// <summary>
		/// Keeps the working pattern's direction in step with the combo for the same reason.
		/// </summary>
		private void comboBox_OffsetDirection_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_HatchPatternLine.BorderGapDirection = GetHatchDirection();
		}

		/// <summary>
		/// Accepts digits and backspace only, so neither a sign nor a point can be typed. Once six
		/// characters are present, further digits are refused. Example: "123456" plus '7' is
		/// blocked, so typed values stay at or below 999999.
		/// </summary>
		private void textBoxX_FillTimes_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (char.IsNumber(e.KeyChar) || e.KeyChar == '\b')
			{
				int length = textBoxX_FillTimes.Text.Length;
				if (length > 5 && e.KeyChar != '\b')
				{
					e.Handled = true;
				}
				else
				{
					e.Handled = false;
				}
			}
			else
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Empty text is flagged and leaves FillTimes unchanged. Otherwise the value must lie
		/// between 0 and 999999999, and only then is it parsed as an int, stored, and the error
		/// cleared.
		/// </summary>
		private void textBoxX_FillTimes_TextChanged(object sender, EventArgs e)
		{
			if (textBoxX_FillTimes.Text.Length == 0)
			{
				errorProvider1.SetError(textBoxX_FillTimes, "Input not valid...");
				return;
			}
			double inputValue = Convert.ToDouble(textBoxX_FillTimes.Text);
			if (inputValue < 0.0 || inputValue > 999999999.0)
			{
				errorProvider1.SetError(textBoxX_FillTimes, "value should be greater than or equal to 0 and less than or equals to 999999999...");
				return;
			}
			m_HatchPatternLine.FillTimes = int.Parse(textBoxX_FillTimes.Text);
			errorProvider1.SetError(textBoxX_FillTimes, null);
		}

		/// <summary>
		/// Same first two checks as the other boxes, then a range of 0 to 100000. Example: "." is
		/// flagged as not decimal, "100001" as out of range, and only valid values reach
		/// OffsetAngle.
		/// </summary>
		private void textBoxX_offsetAngle_TextChanged(object sender, EventArgs e)
		{
			if (textBoxX_offsetAngle.Text.Length == 0)
			{
				errorProvider1.SetError(textBoxX_offsetAngle, "Input not valid...");
			}
			else if (!char.IsNumber(textBoxX_offsetAngle.Text[0]) && textBoxX_offsetAngle.Text.Length == 1)
			{
				errorProvider1.SetError(textBoxX_offsetAngle, "value should be decimal number");
			}
			else
			{
				double inputValue = Convert.ToDouble(textBoxX_offsetAngle.Text);
				if (inputValue < 0.0 || inputValue > 100000.0)
				{
					errorProvider1.SetError(textBoxX_offsetAngle, "value should be greater than or equal to 0 and less than or equals to 100000...");
				}
				else
				{
					errorProvider1.SetError(textBoxX_offsetAngle, null);
					m_HatchPatternLine.OffsetAngle = float.Parse(textBoxX_offsetAngle.Text);
				}
			}
		}

		/// <summary>
		/// Filters typing for a non-negative decimal: only digits, point and backspace pass, and
		/// text longer than seven characters accepts only backspace. The loop then scans the
		/// current text, counting points and the digits after a point, to decide on the key.
		/// </summary>
		private void textBoxX_offsetAngle_KeyPress(object sender, KeyPressEventArgs e)
		{
			int length = textBoxX_offsetAngle.Text.Length;
			if (length > 7 && e.KeyChar != '\b')
			{
				e.Handled = true;
				return;
			}
			int pointNum = 0;
			int decimalNum = 0;
			int pointIndex = -1;
			bool bPointFound = false;
			if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == '\b' || e.KeyChar == '.')
			{
				e.Handled = false;
				for (int i = 0; i < textBoxX_offsetAngle.Text.Length; i++)
				{
					if (textBoxX_offsetAngle.Text[i] == '.')
					{
						pointNum++;
						bPointFound = true;
						pointIndex = i;
					}
					if (bPointFound && char.IsNumber(textBoxX_offsetAngle.Text[i]) && e.KeyChar != '\b' && e.KeyChar != '.')
					{
						decimalNum++;
					}
					// A second point is refused unless the selection being replaced contains the
					// existing point.
					if (pointNum >= 1 && e.KeyChar == '.' && textBoxX_offsetAngle.SelectedText.IndexOf('.') == -1)
					{
						e.Handled = true;
					}
					// While the scan has met no point, a new point is refused if more than two
					// characters would follow it. Example: "12345" with the caret after "1" would
					// leave four characters after the point and is refused; with the caret after
					// "123" it gives "123.45".
					if (!bPointFound && e.KeyChar == '.' && textBoxX_offsetAngle.Text.Length - textBoxX_offsetAngle.SelectionStart - textBoxX_offsetAngle.SelectedText.Length > 2)
					{
						e.Handled = true;
					}
					// Once four digits follow the point, a further digit typed with the caret past
					// the point and nothing selected is refused. So "1.2345" takes no fifth
					// decimal, while typing before the point still works.
					if (decimalNum == 4 && !(textBoxX_offsetAngle.SelectionStart <= textBoxX_offsetAngle.Text.IndexOf('.')) && textBoxX_offsetAngle.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != '\b')
					{
						e.Handled = true;
					}
				}
			}
			else
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Same filter as textBoxX_offsetAngle_KeyPress, applied to the inward scale box.
		/// </summary>
		private void textBoxX_inwardScale_KeyPress(object sender, KeyPressEventArgs e)
		{
			int length = textBoxX_inwardScale.Text.Length;
			if (length > 7 && e.KeyChar != '\b')
			{
				e.Handled = true;
				return;
			}
			int pointNum = 0;
			int decimalNum = 0;
			int pointIndex = -1;
			bool bPointFound = false;
			if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == '\b' || e.KeyChar == '.')
			{
				e.Handled = false;
				for (int i = 0; i < textBoxX_inwardScale.Text.Length; i++)
				{
					if (textBoxX_inwardScale.Text[i] == '.')
					{
						pointNum++;
						bPointFound = true;
						pointIndex = i;
					}
					if (bPointFound && char.IsNumber(textBoxX_inwardScale.Text[i]) && e.KeyChar != '\b' && e.KeyChar != '.')
					{
						decimalNum++;
					}
					if (pointNum >= 1 && e.KeyChar == '.' && textBoxX_inwardScale.SelectedText.IndexOf('.') == -1)
					{
						e.Handled = true;
					}
					if (!bPointFound && e.KeyChar == '.' && textBoxX_inwardScale.Text.Length - textBoxX_inwardScale.SelectionStart - textBoxX_inwardScale.SelectedText.Length > 2)
					{
						e.Handled = true;
					}
					if (decimalNum == 4 && !(textBoxX_inwardScale.SelectionStart <= textBoxX_inwardScale.Text.IndexOf('.')) && textBoxX_inwardScale.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != '\b')
					{
						e.Handled = true;
					}
				}
			}
			else
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Same checks and the same 0 to 100000 range as the offset angle, storing InwardScale.
		/// </summary>
		private void textBoxX_inwardScale_TextChanged(object sender, EventArgs e)
		{
			if (textBoxX_inwardScale.Text.Length == 0)
			{
				errorProvider1.SetError(textBoxX_inwardScale, "Input not valid...");
			}
			else if (!char.IsNumber(textBoxX_inwardScale.Text[0]) && textBoxX_inwardScale.Text.Length == 1)
			{
				errorProvider1.SetError(textBoxX_inwardScale, "value should be decimal number");
			}
			else
			{
				double inputValue = Convert.ToDouble(textBoxX_inwardScale.Text);
				if (inputValue < 0.0 || inputValue > 100000.0)
				{
					errorProvider1.SetError(textBoxX_inwardScale, "value should be greater than or equal to 0 and less than or equals to 100000...");
				}
				else
				{
					errorProvider1.SetError(textBoxX_inwardScale, null);
					m_HatchPatternLine.InwardScale = float.Parse(textBoxX_inwardScale.Text);
				}
			}
		}

		/// <summary>
		/// Same checks and the same 0 to 100000 range as the offset angle, storing FirstLineOffset.
		/// </summary>
		private void textBoxX_firstLineOffset_TextChanged(object sender, EventArgs e)
		{
			if (textBoxX_firstLineOffset.Text.Length == 0)
			{
				errorProvider1.SetError(textBoxX_firstLineOffset, "Input not valid...");
			}
			else if (!char.IsNumber(textBoxX_firstLineOffset.Text[0]) && textBoxX_firstLineOffset.Text.Length == 1)
			{
				errorProvider1.SetError(textBoxX_firstLineOffset, "value should be decimal number");
			}
			else
			{
				double inputValue = Convert.ToDouble(textBoxX_firstLineOffset.Text);
				if (inputValue < 0.0 || inputValue > 100000.0)
				{
					errorProvider1.SetError(textBoxX_firstLineOffset, "value should be greater than or equal to 0 and less than or equals to 100000...");
				}
				else
				{
					errorProvider1.SetError(textBoxX_firstLineOffset, null);
					m_HatchPatternLine.FirstLineOffset = float.Parse(textBoxX_firstLineOffset.Text);
				}
			}
		}

		/// <summary>
		/// Same filter as textBoxX_offsetAngle_KeyPress, applied to the first line offset box.
		/// </summary>
		private void textBoxX_firstLineOffset_KeyPress(object sender, KeyPressEventArgs e)
		{
			int length = textBoxX_firstLineOffset.Text.Length;
			if (length > 7 && e.KeyChar != '\b')
			{
				e.Handled = true;
				return;
			}
			int pointNum = 0;
			int decimalNum = 0;
			int pointIndex = -1;
			bool bPointFound = false;
			if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == '\b' || e.KeyChar == '.')
			{
				e.Handled = false;
				for (int i = 0; i < textBoxX_firstLineOffset.Text.Length; i++)
				{
					if (textBoxX_firstLineOffset.Text[i] == '.')
					{
						pointNum++;
						bPointFound = true;
						pointIndex = i;
					}
					if (bPointFound && char.IsNumber(textBoxX_firstLineOffset.Text[i]) && e.KeyChar != '\b' && e.KeyChar != '.')
					{
						decimalNum++;
					}
					if (pointNum >= 1 && e.KeyChar == '.' && textBoxX_firstLineOffset.SelectedText.IndexOf('.') == -1)
					{
						e.Handled = true;
					}
					if (!bPointFound && e.KeyChar == '.' && textBoxX_firstLineOffset.Text.Length - textBoxX_firstLineOffset.SelectionStart - textBoxX_firstLineOffset.SelectedText.Length > 2)
					{
						e.Handled = true;
					}
					if (decimalNum == 4 && !(textBoxX_firstLineOffset.SelectionStart <= textBoxX_firstLineOffset.Text.IndexOf('.')) && textBoxX_firstLineOffset.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != '\b')
					{
						e.Handled = true;
					}
				}
			}
			else
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Enables the five 3D boxes only while 3D is checked and mirrors the state into
		/// Mark3DStyle. GetLineHatchData reads the checkbox itself rather than the pattern.
		/// </summary>
		private void checkBoxX_3D_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxX_3D.Checked)
			{
				textBoxX_FillTimes.Enabled = true;
				textBoxX_offsetAngle.Enabled = true;
				textBoxX_inwardScale.Enabled = true;
				textBoxX_firstLineOffset.Enabled = true;
				textBoxX_endLineOffset.Enabled = true;
				m_HatchPatternLine.Mark3DStyle = true;
			}
			else
			{
				textBoxX_FillTimes.Enabled = false;
				textBoxX_offsetAngle.Enabled = false;
				textBoxX_inwardScale.Enabled = false;
				textBoxX_firstLineOffset.Enabled = false;
				textBoxX_endLineOffset.Enabled = false;
				m_HatchPatternLine.Mark3DStyle = false;
			}
		}

		/// <summary>
		/// Same filter as textBoxX_offsetAngle_KeyPress, applied to the end line offset box.
		/// </summary>
		private void textBoxX_endLineOffset_KeyPress(object sender, KeyPressEventArgs e)
		{
			int length = textBoxX_endLineOffset.Text.Length;
			if (length > 7 && e.KeyChar != '\b')
			{
				e.Handled = true;
				return;
			}
			int pointNum = 0;
			int decimalNum = 0;
			int pointIndex = -1;
			bool bPointFound = false;
			if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == '\b' || e.KeyChar == '.')
			{
				e.Handled = false;
				for (int i = 0; i < textBoxX_endLineOffset.Text.Length; i++)
				{
					if (textBoxX_endLineOffset.Text[i] == '.')
					{
						pointNum++;
						bPointFound = true;
						pointIndex = i;
					}
					if (bPointFound && char.IsNumber(textBoxX_endLineOffset.Text[i]) && e.KeyChar != '\b' && e.KeyChar != '.')
					{
						decimalNum++;
					}
					if (pointNum >= 1 && e.KeyChar == '.' && textBoxX_endLineOffset.SelectedText.IndexOf('.') == -1)
					{
						e.Handled = true;
					}
					if (!bPointFound && e.KeyChar == '.' && textBoxX_endLineOffset.Text.Length - textBoxX_endLineOffset.SelectionStart - textBoxX_endLineOffset.SelectedText.Length > 2)
					{
						e.Handled = true;
					}
					if (decimalNum == 4 && !(textBoxX_endLineOffset.SelectionStart <= textBoxX_endLineOffset.Text.IndexOf('.')) && textBoxX_endLineOffset.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != '\b')
					{
						e.Handled = true;
					}
				}
			}
			else
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Same checks and the same 0 to 100000 range as the offset angle, storing EndLineOffset.
		/// </summary>
		private void textBoxX_endLineOffset_TextChanged(object sender, EventArgs e)
		{
			if (textBoxX_endLineOffset.Text.Length == 0)
			{
				errorProvider1.SetError(textBoxX_endLineOffset, "Input not valid...");
			}
			else if (!char.IsNumber(textBoxX_endLineOffset.Text[0]) && textBoxX_endLineOffset.Text.Length == 1)
			{
				errorProvider1.SetError(textBoxX_endLineOffset, "value should be decimal number");
			}
			else
			{
				double inputValue = Convert.ToDouble(textBoxX_endLineOffset.Text);
				if (inputValue < 0.0 || inputValue > 100000.0)
				{
					errorProvider1.SetError(textBoxX_endLineOffset, "value should be greater than or equal to 0 and less than or equals to 100000...");
				}
				else
				{
					errorProvider1.SetError(textBoxX_endLineOffset, null);
					m_HatchPatternLine.EndLineOffset = float.Parse(textBoxX_endLineOffset.Text);
				}
			}
		}

		/// <summary>
		/// Mirrors the box into ConnectFrame. GetHatchPatternLine reads this property, while
		/// GetLineHatchData reads the checkbox directly.
		/// </summary>
		private void checkBoxX_connectFrame_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxX_connectFrame.Checked)
			{
				m_HatchPatternLine.ConnectFrame = true;
			}
			else
			{
				m_HatchPatternLine.ConnectFrame = false;
			}
		}

		/// <summary>
		/// Mirrors the box into GlobalCal. This also runs when GetHatchLineStyle forces the box on
		/// for Disperse.
		/// </summary>
		private void checkBoxX_globalCal_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxX_globalCal.Checked)
			{
				m_HatchPatternLine.GlobalCal = true;
			}
			else
			{
				m_HatchPatternLine.GlobalCal = false;
			}
		}

		/// <summary>
		/// Mirrors the box into UniformLine for GetHatchPatternLine; GetLineHatchData reads the
		/// checkbox directly.
		/// </summary>
		private void checkBoxX_UniformLine_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxX_UniformLine.Checked)
			{
				m_HatchPatternLine.UniformLine = true;
			}
			else
			{
				m_HatchPatternLine.UniformLine = false;
			}
		}

		/// <summary>
		/// Copies the box's TextBoxValue on every text change. The box's own limits are set in
		/// InitializeComponent: a minimum of 0.0001, with zero and negatives disallowed.
		/// </summary>
		private void textBoxGap_TextChanged(object sender, EventArgs e)
		{
			m_HatchPatternLine.Spacing = textBoxGap.TextBoxValue;
		}

		/// <summary>
		/// Copies the angle value on every text change. This box allows any sign and zero.
		/// </summary>
		private void textBoxAngle_TextChanged(object sender, EventArgs e)
		{
			m_HatchPatternLine.Angle = textBoxAngle.TextBoxValue;
		}

		/// <summary>
		/// Copies the border gap value on every text change. This box disallows negatives but
		/// allows zero.
		/// </summary>
		private void textBoxX_BorderGap_TextChanged(object sender, EventArgs e)
		{
			m_HatchPatternLine.BorderGap = textBoxX_BorderGap.TextBoxValue;
		}
	}
}
