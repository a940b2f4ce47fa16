/*
 * A panel that edits the parameters of a rectangular array: row and column counts, two offsets, an
 * angle and a delete-source flag. The constructor fills the five numeric boxes from
 * GlobalManager.HM_GlobalData. GetRectArrayData copies the box values into m_stRectArrayData and
 * also back into that global data, so the next instance opens with the last values used. The
 * checkbox handler keeps the flag in the same record current, and IsTextempty lets a caller block
 * submission while any TextBoxX child shows an error.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace EvdeVio.Object.Dialog
{
	public class UserControl5 : UserControl
	{
		public UserControl5()
		{
			this.InitializeComponent();
			// Matches the checkbox, which InitializeComponent checks before subscribing the
			// handler, so the handler does not run at startup.
			this.m_stRectArrayData._bDelete_Source_Enable = true;
			this.textBox_rArrayRows.TextBoxValue = GlobalManager.HM_GlobalData.nArrayRow;
			this.textBox_rArrayColum.TextBoxValue = GlobalManager.HM_GlobalData.nArrayColumn;
			this.textBox_rArrayRowOffset.TextBoxValue = GlobalManager.HM_GlobalData.nArrayX;
			this.textBox_rArrayColumOffset.TextBoxValue = GlobalManager.HM_GlobalData.nArrayY;
			this.textBox_rArrayAngle.TextBoxValue = GlobalManager.HM_GlobalData.nArrayAngle;
		}

		public _stRectArrayData GetRectArrayData()
		{
			// Convert.ToInt32 rounds a float to the nearest even whole number: 2.5 becomes 2 and
			// 3.5 becomes 4.
			this.m_stRectArrayData._nRectArrayRows = Convert.ToInt32(this.textBox_rArrayRows.TextBoxValue);
			this.m_stRectArrayData._nRectArrayColum = Convert.ToInt32(this.textBox_rArrayColum.TextBoxValue);
			this.m_stRectArrayData._fRectArrayRowOffset = this.textBox_rArrayRowOffset.TextBoxValue;
			this.m_stRectArrayData._fRectArrayColumOffset = this.textBox_rArrayColumOffset.TextBoxValue;
			this.m_stRectArrayData._fRectArrayAngle = this.textBox_rArrayAngle.TextBoxValue;
			// Writing back here is what carries the values into the next constructor call.
			GlobalManager.HM_GlobalData.nArrayRow = Convert.ToInt32(this.textBox_rArrayRows.TextBoxValue);
			GlobalManager.HM_GlobalData.nArrayColumn = Convert.ToInt32(this.textBox_rArrayColum.TextBoxValue);
			GlobalManager.HM_GlobalData.nArrayX = this.textBox_rArrayRowOffset.TextBoxValue;
			GlobalManager.HM_GlobalData.nArrayY = this.textBox_rArrayColumOffset.TextBoxValue;
			GlobalManager.HM_GlobalData.nArrayAngle = this.textBox_rArrayAngle.TextBoxValue;
			return this.m_stRectArrayData;
		}

		public bool IsTextempty()
		{
			bool result = false;
			foreach (object obj in base.Controls)
			{
				if (obj is DevComponents.DotNetBar.Controls.TextBoxX)
				{
					// An empty string from GetError means no error. Only direct children are
					// checked, not nested controls.
					if (this.errorProvider1.GetError((Control)obj) != "")
					{
						result = true;
					}
				}
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void checkBoxX1_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.checkBoxX1.Checked)
			{
				this.m_stRectArrayData._bDelete_Source_Enable = false;
				return;
			}
			this.m_stRectArrayData._bDelete_Source_Enable = true;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(UserControl5));
			this.LabelX1 = new DevComponents.DotNetBar.LabelX();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.labelX5 = new DevComponents.DotNetBar.LabelX();
			this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.textBox_rArrayRows = new NumericTextBox.NumericTextBox();
			this.textBox_rArrayColum = new NumericTextBox.NumericTextBox();
			this.textBox_rArrayRowOffset = new NumericTextBox.NumericTextBox();
			this.textBox_rArrayColumOffset = new NumericTextBox.NumericTextBox();
			this.textBox_rArrayAngle = new NumericTextBox.NumericTextBox();
			((System.ComponentModel.ISupportInitialize)this.errorProvider1).BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.LabelX1, "LabelX1");
			this.LabelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.errorProvider1.SetError(this.LabelX1, componentResourceManager.GetString("LabelX1.Error"));
			this.errorProvider1.SetIconAlignment(this.LabelX1, (ErrorIconAlignment)componentResourceManager.GetObject("LabelX1.IconAlignment"));
			this.errorProvider1.SetIconPadding(this.LabelX1, (int)componentResourceManager.GetObject("LabelX1.IconPadding"));
			this.LabelX1.Name = "LabelX1";
			componentResourceManager.ApplyResources(this.labelX2, "labelX2");
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.errorProvider1.SetError(this.labelX2, componentResourceManager.GetString("labelX2.Error"));
			this.errorProvider1.SetIconAlignment(this.labelX2, (ErrorIconAlignment)componentResourceManager.GetObject("labelX2.IconAlignment"));
			this.errorProvider1.SetIconPadding(this.labelX2, (int)componentResourceManager.GetObject("labelX2.IconPadding"));
			this.labelX2.Name = "labelX2";
			componentResourceManager.ApplyResources(this.labelX3, "labelX3");
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.errorProvider1.SetError(this.labelX3, componentResourceManager.GetString("labelX3.Error"));
			this.errorProvider1.SetIconAlignment(this.labelX3, (ErrorIconAlignment)componentResourceManager.GetObject("labelX3.IconAlignment"));
			this.errorProvider1.SetIconPadding(this.labelX3, (int)componentResourceManager.GetObject("labelX3.IconPadding"));
			this.labelX3.Name = "labelX3";
			componentResourceManager.ApplyResources(this.labelX4, "labelX4");
			this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.errorProvider1.SetError(this.labelX4, componentResourceManager.GetString("labelX4.Error"));
			this.errorProvider1.SetIconAlignment(this.labelX4, (ErrorIconAlignment)componentResourceManager.GetObject("labelX4.IconAlignment"));
			this.errorProvider1.SetIconPadding(this.labelX4, (int)componentResourceManager.GetObject("labelX4.IconPadding"));
			this.labelX4.Name = "labelX4";
			componentResourceManager.ApplyResources(this.labelX5, "labelX5");
			this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.errorProvider1.SetError(this.labelX5, componentResourceManager.GetString("labelX5.Error"));
			this.errorProvider1.SetIconAlignment(this.labelX5, (ErrorIconAlignment)componentResourceManager.GetObject("labelX5.IconAlignment"));
			this.errorProvider1.SetIconPadding(this.labelX5, (int)componentResourceManager.GetObject("labelX5.IconPadding"));
			this.labelX5.Name = "labelX5";
			componentResourceManager.ApplyResources(this.checkBoxX1, "checkBoxX1");
			this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.checkBoxX1.Checked = true;
			this.checkBoxX1.CheckState = CheckState.Checked;
			this.checkBoxX1.CheckValue = "Y";
			this.errorProvider1.SetError(this.checkBoxX1, componentResourceManager.GetString("checkBoxX1.Error"));
			this.errorProvider1.SetIconAlignment(this.checkBoxX1, (ErrorIconAlignment)componentResourceManager.GetObject("checkBoxX1.IconAlignment"));
			this.errorProvider1.SetIconPadding(this.checkBoxX1, (int)componentResourceManager.GetObject("checkBoxX1.IconPadding"));
			this.checkBoxX1.Name = "checkBoxX1";
			this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.checkBoxX1.CheckedChanged += new EventHandler(this.checkBoxX1_CheckedChanged);
			this.errorProvider1.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;
			this.errorProvider1.ContainerControl = this;
			componentResourceManager.ApplyResources(this.errorProvider1, "errorProvider1");
			componentResourceManager.ApplyResources(this.textBox_rArrayRows, "textBox_rArrayRows");
			this.textBox_rArrayRows.AllowEmptyText = false;
			this.textBox_rArrayRows.AllowEqualToMaximumLimit = true;
			this.textBox_rArrayRows.AllowEqualToMinimumLimit = true;
			this.textBox_rArrayRows.AllowIntegersOnly = true;
			this.textBox_rArrayRows.BackColor = SystemColors.Window;
			this.errorProvider1.SetError(this.textBox_rArrayRows, componentResourceManager.GetString("textBox_rArrayRows.Error"));
			this.textBox_rArrayRows.ErrorMessageShowingDelay = 500;
			this.errorProvider1.SetIconAlignment(this.textBox_rArrayRows, (ErrorIconAlignment)componentResourceManager.GetObject("textBox_rArrayRows.IconAlignment"));
			this.errorProvider1.SetIconPadding(this.textBox_rArrayRows, (int)componentResourceManager.GetObject("textBox_rArrayRows.IconPadding"));
			this.textBox_rArrayRows.MaximumAllowed = 3.4028E+38f;
			this.textBox_rArrayRows.MinimumAllowed = 0f;
			this.textBox_rArrayRows.Name = "textBox_rArrayRows";
			this.textBox_rArrayRows.NegativeNotAllowed = true;
			this.textBox_rArrayRows.ShowErrorMessageAtTextChange = true;
			this.textBox_rArrayRows.ShowScientificNotations = false;
			this.textBox_rArrayRows.ShowWatermarkText = true;
			this.textBox_rArrayRows.TextBoxBackgroundColor = SystemColors.Window;
			this.textBox_rArrayRows.TextBoxValue = 2f;
			this.textBox_rArrayRows.TextFormat = "g5";
			this.textBox_rArrayRows.Tooltip = "";
			this.textBox_rArrayRows.WatermarkText = "";
			this.textBox_rArrayRows.ZeroNotAllowed = false;
			componentResourceManager.ApplyResources(this.textBox_rArrayColum, "textBox_rArrayColum");
			this.textBox_rArrayColum.AllowEmptyText = false;
			this.textBox_rArrayColum.AllowEqualToMaximumLimit = true;
			this.textBox_rArrayColum.AllowEqualToMinimumLimit = true;
			this.textBox_rArrayColum.AllowIntegersOnly = true;
			this.textBox_rArrayColum.BackColor = SystemColors.Window;
			this.errorProvider1.SetError(this.textBox_rArrayColum, componentResourceManager.GetString("textBox_rArrayColum.Error"));
			this.textBox_rArrayColum.ErrorMessageShowingDelay = 500;
			this.errorProvider1.SetIconAlignment(this.textBox_rArrayColum, (ErrorIconAlignment)componentResourceManager.GetObject("textBox_rArrayColum.IconAlignment"));
			this.errorProvider1.SetIconPadding(this.textBox_rArrayColum, (int)componentResourceManager.GetObject("textBox_rArrayColum.IconPadding"));
			this.textBox_rArrayColum.MaximumAllowed = 3.4028E+38f;
			this.textBox_rArrayColum.MinimumAllowed = -3.4028E+38f;
			this.textBox_rArrayColum.Name = "textBox_rArrayColum";
			this.textBox_rArrayColum.NegativeNotAllowed = true;
			this.textBox_rArrayColum.ShowErrorMessageAtTextChange = true;
			this.textBox_rArrayColum.ShowScientificNotations = false;
			this.textBox_rArrayColum.ShowWatermarkText = true;
			this.textBox_rArrayColum.TextBoxBackgroundColor = SystemColors.Window;
			this.textBox_rArrayColum.TextBoxValue = 2f;
			this.textBox_rArrayColum.TextFormat = "g5";
			this.textBox_rArrayColum.Tooltip = "";
			this.textBox_rArrayColum.WatermarkText = "";
			this.textBox_rArrayColum.ZeroNotAllowed = false;
			componentResourceManager.ApplyResources(this.textBox_rArrayRowOffset, "textBox_rArrayRowOffset");
			this.textBox_rArrayRowOffset.AllowEmptyText = false;
			this.textBox_rArrayRowOffset.AllowEqualToMaximumLimit = true;
			this.textBox_rArrayRowOffset.AllowEqualToMinimumLimit = true;
			this.textBox_rArrayRowOffset.AllowIntegersOnly = false;
			this.textBox_rArrayRowOffset.BackColor = SystemColors.Window;
			this.errorProvider1.SetError(this.textBox_rArrayRowOffset, componentResourceManager.GetString("textBox_rArrayRowOffset.Error"));
			this.textBox_rArrayRowOffset.ErrorMessageShowingDelay = 500;
			this.errorProvider1.SetIconAlignment(this.textBox_rArrayRowOffset, (ErrorIconAlignment)componentResourceManager.GetObject("textBox_rArrayRowOffset.IconAlignment"));
			this.errorProvider1.SetIconPadding(this.textBox_rArrayRowOffset, (int)componentResourceManager.GetObject("textBox_rArrayRowOffset.IconPadding"));
			this.textBox_rArrayRowOffset.MaximumAllowed = 3.4028E+38f;
			this.textBox_rArrayRowOffset.MinimumAllowed = -3.4028E+38f;
			this.textBox_rArrayRowOffset.Name = "textBox_rArrayRowOffset";
			this.textBox_rArrayRowOffset.NegativeNotAllowed = false;
			this.textBox_rArrayRowOffset.ShowErrorMessageAtTextChange = true;
			this.textBox_rArrayRowOffset.ShowScientificNotations = false;
			this.textBox_rArrayRowOffset.ShowWatermarkText = true;
			this.textBox_rArrayRowOffset.TextBoxBackgroundColor = SystemColors.Window;
			this.textBox_rArrayRowOffset.TextBoxValue = 1f;
			this.textBox_rArrayRowOffset.TextFormat = "g5";
			this.textBox_rArrayRowOffset.Tooltip = "";
			this.textBox_rArrayRowOffset.WatermarkText = "";
			this.textBox_rArrayRowOffset.ZeroNotAllowed = false;
			componentResourceManager.ApplyResources(this.textBox_rArrayColumOffset, "textBox_rArrayColumOffset");
			this.textBox_rArrayColumOffset.AllowEmptyText = false;
			this.textBox_rArrayColumOffset.AllowEqualToMaximumLimit = true;
			this.textBox_rArrayColumOffset.AllowEqualToMinimumLimit = true;
			this.textBox_rArrayColumOffset.AllowIntegersOnly = false;
			this.textBox_rArrayColumOffset.BackColor = SystemColors.Window;
			this.errorProvider1.SetError(this.textBox_rArrayColumOffset, componentResourceManager.GetString("textBox_rArrayColumOffset.Error"));
			this.textBox_rArrayColumOffset.ErrorMessageShowingDelay = 500;
			this.errorProvider1.SetIconAlignment(this.textBox_rArrayColumOffset, (ErrorIconAlignment)componentResourceManager.GetObject("textBox_rArrayColumOffset.IconAlignment"));
			this.errorProvider1.SetIconPadding(this.textBox_rArrayColumOffset, (int)componentResourceManager.GetObject("textBox_rArrayColumOffset.IconPadding"));
			this.textBox_rArrayColumOffset.MaximumAllowed = 3.4028E+38f;
			this.textBox_rArrayColumOffset.MinimumAllowed = -3.4028E+38f;
			this.textBox_rArrayColumOffset.Name = "textBox_rArrayColumOffset";
			this.textBox_rArrayColumOffset.NegativeNotAllowed = false;
			this.textBox_rArrayColumOffset.ShowErrorMessageAtTextChange = true;
			this.textBox_rArrayColumOffset.ShowScientificNotations = false;
			this.textBox_rArrayColumOffset.ShowWatermarkText = true;
			this.textBox_rArrayColumOffset.TextBoxBackgroundColor = SystemColors.Window;
			this.textBox_rArrayColumOffset.TextBoxValue = 1f;
			this.textBox_rArrayColumOffset.TextFormat = "g5";
			this.textBox_rArrayColumOffset.Tooltip = "";
			this.textBox_rArrayColumOffset.WatermarkText = "";
			this.textBox_rArrayColumOffset.ZeroNotAllowed = false;
			componentResourceManager.ApplyResources(this.textBox_rArrayAngle, "textBox_rArrayAngle");
			this.textBox_rArrayAngle.AllowEmptyText = false;
			this.textBox_rArrayAngle.AllowEqualToMaximumLimit = true;
			this.textBox_rArrayAngle.AllowEqualToMinimumLimit = true;
			this.textBox_rArrayAngle.AllowIntegersOnly = false;
			this.textBox_rArrayAngle.BackColor = SystemColors.Window;
			this.errorProvider1.SetError(this.textBox_rArrayAngle, componentResourceManager.GetString("textBox_rArrayAngle.Error"));
			this.textBox_rArrayAngle.ErrorMessageShowingDelay = 500;
			this.errorProvider1.SetIconAlignment(this.textBox_rArrayAngle, (ErrorIconAlignment)componentResourceManager.GetObject("textBox_rArrayAngle.IconAlignment"));
			this.errorProvider1.SetIconPadding(this.textBox_rArrayAngle, (int)componentResourceManager.GetObject("textBox_rArrayAngle.IconPadding"));
			this.textBox_rArrayAngle.MaximumAllowed = 3.4028E+38f;
			this.textBox_rArrayAngle.MinimumAllowed = -3.4028E+38f;
			this.textBox_rArrayAngle.Name = "textBox_rArrayAngle";
			this.textBox_rArrayAngle.NegativeNotAllowed = false;
			this.textBox_rArrayAngle.ShowErrorMessageAtTextChange = true;
			this.textBox_rArrayAngle.ShowScientificNotations = false;
			this.textBox_rArrayAngle.ShowWatermarkText = true;
			this.textBox_rArrayAngle.TextBoxBackgroundColor = SystemColors.Window;
			this.textBox_rArrayAngle.TextBoxValue = 0f;
			this.textBox_rArrayAngle.TextFormat = "g5";
			this.textBox_rArrayAngle.Tooltip = "";
			this.textBox_rArrayAngle.WatermarkText = "";
			this.textBox_rArrayAngle.ZeroNotAllowed = false;
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			base.Controls.Add(this.textBox_rArrayAngle);
			base.Controls.Add(this.textBox_rArrayColumOffset);
			base.Controls.Add(this.textBox_rArrayRowOffset);
			base.Controls.Add(this.textBox_rArrayColum);
			base.Controls.Add(this.textBox_rArrayRows);
			base.Controls.Add(this.checkBoxX1);
			base.Controls.Add(this.labelX3);
			base.Controls.Add(this.labelX5);
			base.Controls.Add(this.labelX2);
			base.Controls.Add(this.labelX4);
			base.Controls.Add(this.LabelX1);
			this.errorProvider1.SetError(this, componentResourceManager.GetString("$this.Error"));
			this.errorProvider1.SetIconAlignment(this, (ErrorIconAlignment)componentResourceManager.GetObject("$this.IconAlignment"));
			this.errorProvider1.SetIconPadding(this, (int)componentResourceManager.GetObject("$this.IconPadding"));
			base.Name = "UserControl5";
			((System.ComponentModel.ISupportInitialize)this.errorProvider1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private LabelX LabelX1;

		private LabelX labelX2;

		private LabelX labelX3;

		private LabelX labelX4;

		private LabelX labelX5;

		public CheckBoxX checkBoxX1;

		private ErrorProvider errorProvider1;

		/// <summary>
		/// The delete flag is changed only by the constructor and the checkbox handler.
		/// GetRectArrayData refreshes every other member on each call.
		/// </summary>
		private _stRectArrayData m_stRectArrayData;

		private NumericTextBox.NumericTextBox textBox_rArrayAngle;

		private NumericTextBox.NumericTextBox textBox_rArrayColumOffset;

		private NumericTextBox.NumericTextBox textBox_rArrayRowOffset;

		private NumericTextBox.NumericTextBox textBox_rArrayColum;

		private NumericTextBox.NumericTextBox textBox_rArrayRows;

		private IContainer components = null;
	}
}
