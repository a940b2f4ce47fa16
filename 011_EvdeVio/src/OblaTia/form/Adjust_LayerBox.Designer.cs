using HM_CSComm;
using NumericTextBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace OblaTia.form
{
    partial class Adjust_LayerBox
    {
        private IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.dataGridViewX1 = new DataGridViewX();
            this.labelX1 = new LabelX();
            this.numericTextBox_IncreDis = new NumericTextBox.NumericTextBox();
            this.buttonX_Apply = new ButtonX();
            this.labelX2 = new LabelX();
            this.numericTextBox_HeightZ = new NumericTextBox.NumericTextBox();
            this.panelEx1 = new PanelEx();
            this.Column_ZPos = new DataGridViewDoubleInputColumn();
            this.Column_RealX = new DataGridViewDoubleInputColumn();
            this.Column_RealY = new DataGridViewDoubleInputColumn();
            this.comboBoxEx_FitNum = new ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.labelX4 = new LabelX();
            this.buttonX_exportCalib = new ButtonX();
            this.buttonX_ImportCalib = new ButtonX();
            this.numericTextBox_BoxSize = new NumericTextBox.NumericTextBox();
            this.labelX3 = new LabelX();
            this.progressBarX1 = new ProgressBarX();
            this.button_Close = new ButtonX();
            this.button_Stop = new ButtonX();
            this.button_Mark = new ButtonX();
            this.checkBox_RecycleMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewX1
            // 
            this.dataGridViewX1.AllowUserToAddRows = false;
            this.dataGridViewX1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewX1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewX1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewX1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_ZPos,
            this.Column_RealX,
            this.Column_RealY});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewX1.EnableHeadersVisualStyles = false;
            this.dataGridViewX1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewX1.Location = new System.Drawing.Point(0, 1);
            this.dataGridViewX1.MultiSelect = false;
            this.dataGridViewX1.Name = "dataGridViewX1";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewX1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewX1.RowHeadersWidth = 50;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewX1.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewX1.RowTemplate.Height = 23;
            this.dataGridViewX1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewX1.Size = new System.Drawing.Size(328, 290);
            this.dataGridViewX1.TabIndex = 0;
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(12, 20);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "Z平面递增量";
            // 
            // numericTextBox_IncreDis
            // 
            // 
            // 
            // 
            this.numericTextBox_IncreDis.AllowEmptyText = false;
            this.numericTextBox_IncreDis.AllowEqualToMaximumLimit = true;
            this.numericTextBox_IncreDis.AllowEqualToMinimumLimit = true;
            this.numericTextBox_IncreDis.AllowIntegersOnly = false;
            this.numericTextBox_IncreDis.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_IncreDis.ErrorMessageShowingDelay = 500;
            this.numericTextBox_IncreDis.Location = new System.Drawing.Point(93, 20);
            this.numericTextBox_IncreDis.MaximumAllowed = 3.402823E+38F;
            this.numericTextBox_IncreDis.MaxLength = 8;
            this.numericTextBox_IncreDis.MinimumAllowed = 1E-06F;
            this.numericTextBox_IncreDis.Name = "numericTextBox_IncreDis";
            this.numericTextBox_IncreDis.NegativeNotAllowed = true;
            this.numericTextBox_IncreDis.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_IncreDis.ShowScientificNotations = false;
            this.numericTextBox_IncreDis.ShowWatermarkText = true;
            this.numericTextBox_IncreDis.Size = new System.Drawing.Size(88, 21);
            this.numericTextBox_IncreDis.TabIndex = 2;
            this.numericTextBox_IncreDis.Text = "1";
            this.numericTextBox_IncreDis.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericTextBox_IncreDis.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_IncreDis.TextBoxValue = 1F;
            this.numericTextBox_IncreDis.TextFormat = "g5";
            this.numericTextBox_IncreDis.Tooltip = "";
            this.numericTextBox_IncreDis.WatermarkText = "";
            this.numericTextBox_IncreDis.ZeroNotAllowed = false;
            this.numericTextBox_IncreDis.TextChanged += new System.EventHandler(this.numericTextBox_IncreDis_TextChanged);
            // 
            // buttonX_Apply
            // 
            this.buttonX_Apply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Apply.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX_Apply.Location = new System.Drawing.Point(46, 161);
            this.buttonX_Apply.Name = "buttonX_Apply";
            this.buttonX_Apply.Size = new System.Drawing.Size(93, 28);
            this.buttonX_Apply.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX_Apply.TabIndex = 3;
            this.buttonX_Apply.Text = "生成校正表";
            this.buttonX_Apply.Click += new System.EventHandler(this.buttonX_Apply_Click);
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(12, 53);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 4;
            this.labelX2.Text = "Z平面高度";
            // 
            // numericTextBox_HeightZ
            // 
            // 
            // 
            // 
            this.numericTextBox_HeightZ.AllowEmptyText = false;
            this.numericTextBox_HeightZ.AllowEqualToMaximumLimit = true;
            this.numericTextBox_HeightZ.AllowEqualToMinimumLimit = true;
            this.numericTextBox_HeightZ.AllowIntegersOnly = false;
            this.numericTextBox_HeightZ.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_HeightZ.ErrorMessageShowingDelay = 500;
            this.numericTextBox_HeightZ.Location = new System.Drawing.Point(93, 53);
            this.numericTextBox_HeightZ.MaximumAllowed = 3.402823E+38F;
            this.numericTextBox_HeightZ.MaxLength = 8;
            this.numericTextBox_HeightZ.MinimumAllowed = -3.402823E+38F;
            this.numericTextBox_HeightZ.Name = "numericTextBox_HeightZ";
            this.numericTextBox_HeightZ.NegativeNotAllowed = true;
            this.numericTextBox_HeightZ.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_HeightZ.ShowScientificNotations = false;
            this.numericTextBox_HeightZ.ShowWatermarkText = true;
            this.numericTextBox_HeightZ.Size = new System.Drawing.Size(88, 21);
            this.numericTextBox_HeightZ.TabIndex = 5;
            this.numericTextBox_HeightZ.Text = "10";
            this.numericTextBox_HeightZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericTextBox_HeightZ.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_HeightZ.TextBoxValue = 10F;
            this.numericTextBox_HeightZ.TextFormat = "g5";
            this.numericTextBox_HeightZ.Tooltip = "";
            this.numericTextBox_HeightZ.WatermarkText = "";
            this.numericTextBox_HeightZ.ZeroNotAllowed = false;
            this.numericTextBox_HeightZ.TextChanged += new System.EventHandler(this.numericTextBox_HeightZ_TextChanged);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.comboBoxEx_FitNum);
            this.panelEx1.Controls.Add(this.labelX4);
            this.panelEx1.Controls.Add(this.buttonX_exportCalib);
            this.panelEx1.Controls.Add(this.buttonX_ImportCalib);
            this.panelEx1.Controls.Add(this.numericTextBox_BoxSize);
            this.panelEx1.Controls.Add(this.labelX3);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Controls.Add(this.buttonX_Apply);
            this.panelEx1.Controls.Add(this.numericTextBox_HeightZ);
            this.panelEx1.Controls.Add(this.numericTextBox_IncreDis);
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Location = new System.Drawing.Point(334, 1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(209, 290);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 6;
            // 
            // Column_ZPos
            // 
            // 
            // 
            // 
            this.Column_ZPos.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.Column_ZPos.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.Column_ZPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Column_ZPos.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column_ZPos.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column_ZPos.HeaderText = "Z平面高度";
            this.Column_ZPos.Increment = 1D;
            this.Column_ZPos.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.Column_ZPos.Name = "Column_ZPos";
            this.Column_ZPos.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_ZPos.Width = 90;
            // 
            // Column_RealX
            // 
            // 
            // 
            // 
            this.Column_RealX.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.Column_RealX.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.Column_RealX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Column_RealX.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.Column_RealX.HeaderText = "实际X长度";
            this.Column_RealX.Increment = 1D;
            this.Column_RealX.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.Column_RealX.Name = "Column_RealX";
            this.Column_RealX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_RealX.Width = 90;
            // 
            // Column_RealY
            // 
            // 
            // 
            // 
            this.Column_RealY.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.Column_RealY.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.Column_RealY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Column_RealY.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
            this.Column_RealY.HeaderText = "实际Y长度";
            this.Column_RealY.Increment = 1D;
            this.Column_RealY.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.Column_RealY.Name = "Column_RealY";
            this.Column_RealY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_RealY.Width = 90;
            // 
            // comboBoxEx_FitNum
            // 
            this.comboBoxEx_FitNum.DisplayMember = "Text";
            this.comboBoxEx_FitNum.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_FitNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_FitNum.FormattingEnabled = true;
            this.comboBoxEx_FitNum.ItemHeight = 15;
            this.comboBoxEx_FitNum.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5,
            this.comboItem6});
            this.comboBoxEx_FitNum.Location = new System.Drawing.Point(93, 119);
            this.comboBoxEx_FitNum.Name = "comboBoxEx_FitNum";
            this.comboBoxEx_FitNum.Size = new System.Drawing.Size(96, 21);
            this.comboBoxEx_FitNum.Style = eDotNetBarStyle.Office2007;
            this.comboBoxEx_FitNum.TabIndex = 11;
            this.comboBoxEx_FitNum.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxEx_FitNum_DrawItem);
            this.comboBoxEx_FitNum.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_FitNum_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.ImagePosition = System.Windows.Forms.HorizontalAlignment.Center;
            this.comboItem1.Text = "1";
            this.comboItem1.TextAlignment = System.Drawing.StringAlignment.Center;
            this.comboItem1.TextLineAlignment = System.Drawing.StringAlignment.Center;
            // 
            // comboItem2
            // 
            this.comboItem2.ImagePosition = System.Windows.Forms.HorizontalAlignment.Center;
            this.comboItem2.Text = "2";
            this.comboItem2.TextAlignment = System.Drawing.StringAlignment.Center;
            this.comboItem2.TextLineAlignment = System.Drawing.StringAlignment.Center;
            // 
            // comboItem3
            // 
            this.comboItem3.ImagePosition = System.Windows.Forms.HorizontalAlignment.Center;
            this.comboItem3.Text = "3";
            this.comboItem3.TextAlignment = System.Drawing.StringAlignment.Center;
            this.comboItem3.TextLineAlignment = System.Drawing.StringAlignment.Center;
            // 
            // comboItem4
            // 
            this.comboItem4.ImagePosition = System.Windows.Forms.HorizontalAlignment.Center;
            this.comboItem4.Text = "4";
            this.comboItem4.TextAlignment = System.Drawing.StringAlignment.Center;
            this.comboItem4.TextLineAlignment = System.Drawing.StringAlignment.Center;
            // 
            // comboItem5
            // 
            this.comboItem5.ImagePosition = System.Windows.Forms.HorizontalAlignment.Center;
            this.comboItem5.Text = "5";
            this.comboItem5.TextAlignment = System.Drawing.StringAlignment.Center;
            this.comboItem5.TextLineAlignment = System.Drawing.StringAlignment.Center;
            // 
            // comboItem6
            // 
            this.comboItem6.ImagePosition = System.Windows.Forms.HorizontalAlignment.Center;
            this.comboItem6.Text = "6";
            this.comboItem6.TextAlignment = System.Drawing.StringAlignment.Center;
            this.comboItem6.TextLineAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(12, 119);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(75, 23);
            this.labelX4.TabIndex = 10;
            this.labelX4.Text = "校正阶数";
            // 
            // buttonX_exportCalib
            // 
            this.buttonX_exportCalib.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_exportCalib.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX_exportCalib.Location = new System.Drawing.Point(46, 247);
            this.buttonX_exportCalib.Name = "buttonX_exportCalib";
            this.buttonX_exportCalib.Size = new System.Drawing.Size(93, 28);
            this.buttonX_exportCalib.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX_exportCalib.TabIndex = 9;
            this.buttonX_exportCalib.Text = "导出校正表";
            this.buttonX_exportCalib.Click += new System.EventHandler(this.buttonX_exportCalib_Click);
            // 
            // buttonX_ImportCalib
            // 
            this.buttonX_ImportCalib.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_ImportCalib.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX_ImportCalib.Location = new System.Drawing.Point(46, 204);
            this.buttonX_ImportCalib.Name = "buttonX_ImportCalib";
            this.buttonX_ImportCalib.Size = new System.Drawing.Size(93, 28);
            this.buttonX_ImportCalib.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX_ImportCalib.TabIndex = 8;
            this.buttonX_ImportCalib.Text = "导入校正表";
            this.buttonX_ImportCalib.Click += new System.EventHandler(this.buttonX_ImportCalib_Click);
            // 
            // numericTextBox_BoxSize
            // 
            // 
            // 
            // 
            this.numericTextBox_BoxSize.AllowEmptyText = false;
            this.numericTextBox_BoxSize.AllowEqualToMaximumLimit = true;
            this.numericTextBox_BoxSize.AllowEqualToMinimumLimit = true;
            this.numericTextBox_BoxSize.AllowIntegersOnly = true;
            this.numericTextBox_BoxSize.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_BoxSize.ErrorMessageShowingDelay = 500;
            this.numericTextBox_BoxSize.Location = new System.Drawing.Point(93, 86);
            this.numericTextBox_BoxSize.MaximumAllowed = 3.402823E+38F;
            this.numericTextBox_BoxSize.MaxLength = 8;
            this.numericTextBox_BoxSize.MinimumAllowed = 1F;
            this.numericTextBox_BoxSize.Name = "numericTextBox_BoxSize";
            this.numericTextBox_BoxSize.NegativeNotAllowed = false;
            this.numericTextBox_BoxSize.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_BoxSize.ShowScientificNotations = false;
            this.numericTextBox_BoxSize.ShowWatermarkText = true;
            this.numericTextBox_BoxSize.Size = new System.Drawing.Size(88, 21);
            this.numericTextBox_BoxSize.TabIndex = 7;
            this.numericTextBox_BoxSize.Text = "100";
            this.numericTextBox_BoxSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericTextBox_BoxSize.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_BoxSize.TextBoxValue = 100F;
            this.numericTextBox_BoxSize.TextFormat = "g5";
            this.numericTextBox_BoxSize.Tooltip = "";
            this.numericTextBox_BoxSize.WatermarkText = "";
            this.numericTextBox_BoxSize.ZeroNotAllowed = false;
            this.numericTextBox_BoxSize.TextChanged += new System.EventHandler(this.numericTextBox_BoxSize_TextChanged);
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(12, 86);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 23);
            this.labelX3.TabIndex = 6;
            this.labelX3.Text = "box大小";
            // 
            // progressBarX1
            // 
            // 
            // 
            // 
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.Location = new System.Drawing.Point(4, 310);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new System.Drawing.Size(539, 30);
            this.progressBarX1.TabIndex = 27;
            this.progressBarX1.TextVisible = true;
            // 
            // button_Close
            // 
            this.button_Close.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Close.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.button_Close.Location = new System.Drawing.Point(380, 367);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.button_Close.TabIndex = 26;
            this.button_Close.Text = "退出";
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // button_Stop
            // 
            this.button_Stop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Stop.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.button_Stop.Location = new System.Drawing.Point(274, 367);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size(75, 23);
            this.button_Stop.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.button_Stop.TabIndex = 25;
            this.button_Stop.Text = "停止";
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // button_Mark
            // 
            this.button_Mark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Mark.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.button_Mark.Location = new System.Drawing.Point(168, 367);
            this.button_Mark.Name = "button_Mark";
            this.button_Mark.Size = new System.Drawing.Size(75, 23);
            this.button_Mark.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.button_Mark.TabIndex = 24;
            this.button_Mark.Text = "打标";
            this.button_Mark.Click += new System.EventHandler(this.button_Mark_Click);
            // 
            // checkBox_RecycleMark
            // 
            this.checkBox_RecycleMark.AutoSize = true;
            // 
            // 
            // 
            this.checkBox_RecycleMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_RecycleMark.Location = new System.Drawing.Point(46, 367);
            this.checkBox_RecycleMark.Name = "checkBox_RecycleMark";
            this.checkBox_RecycleMark.Size = new System.Drawing.Size(76, 18);
            this.checkBox_RecycleMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBox_RecycleMark.TabIndex = 23;
            this.checkBox_RecycleMark.Text = "循环打标";
            // 
            // Adjust_LayerBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 402);
            this.Controls.Add(this.progressBarX1);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.button_Stop);
            this.Controls.Add(this.button_Mark);
            this.Controls.Add(this.checkBox_RecycleMark);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.dataGridViewX1);
            this.DoubleBuffered = true;
            this.Name = "Adjust_LayerBox";
            this.Text = "不同高度下BOX校正";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Adjust_LayerBox_FormClosed);
            this.Load += new System.EventHandler(this.Adjust_LayerBox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DataGridViewX dataGridViewX1;
        private LabelX labelX1;
        private NumericTextBox.NumericTextBox numericTextBox_IncreDis;
        private ButtonX buttonX_Apply;
        private LabelX labelX2;
        private NumericTextBox.NumericTextBox numericTextBox_HeightZ;
        private PanelEx panelEx1;
        private NumericTextBox.NumericTextBox numericTextBox_BoxSize;
        private LabelX labelX3;
        private ButtonX buttonX_exportCalib;
        private ButtonX buttonX_ImportCalib;
        private ProgressBarX progressBarX1;
        private ButtonX button_Close;
        private ButtonX button_Stop;
        private ButtonX button_Mark;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_RecycleMark;
        private ComboBoxEx comboBoxEx_FitNum;
        private LabelX labelX4;
        private DataGridViewDoubleInputColumn Column_ZPos;
        private DataGridViewDoubleInputColumn Column_RealX;
        private DataGridViewDoubleInputColumn Column_RealY;

        private ComboItem comboItem1;
        private ComboItem comboItem2;
        private ComboItem comboItem3;
        private ComboItem comboItem4;
        private ComboItem comboItem5;
        private ComboItem comboItem6;
    }
}
