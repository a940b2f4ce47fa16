/*
 * Builds and applies a 3D focal calibration table. A grid pairs motor positions with measured
 * focal distances, and the table is saved to and loaded from a binary .crt3 file: one marshaled
 * CalibrateParameter3D block, then one structUdmPos record per grid row. On export, the measured
 * rows are curve-fitted to produce factors and a seven-term parameter array. Marking raises
 * MarkAction with the selected Z, point and radius, then streams udm.bin to the device; progress,
 * stream-end and debug-halt window messages then drive the progress bar, execution and cyclic
 * repeats. In trigger mode a timer polls a device register and starts one mark each time a status
 * bit is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using DevComponents.DotNetBar;

namespace OblaTia.form
{
	public class Adjust_3D : Office2007Form
	{
        /// <summary>
        /// Export feeds only rows whose focal distance is strictly greater than this value into the
        /// curve fit, so rows left at 0 never take part.
        /// </summary>
        private const float YMirrorToMarbleDistance = 10.0f; //镜像光阑到工作面的距离

        /// <summary>
        /// Set by _processStopMark and cleared at the start of each Mark click;
        /// _processDebugHaltMsg reads it to decide whether a cyclic run downloads the job again.
        /// </summary>
        private bool stopMark = false;
        /// <summary>
        /// The same job file is streamed by the Mark button, by each cyclic repeat and by the
        /// foot-trigger timer; it is resolved against the application base directory.
        /// </summary>
        private string binfileStr = AppDomain.CurrentDomain.BaseDirectory + "udm.bin";

        /// <summary>
        /// SetDeviceManager replaces this instance. Every download, reset, exec-mode call and
        /// register read goes through whichever instance is current at that moment.
        /// </summary>
        HM_CSComm.clsDeviceManager m_clsDeviceManager = new HM_CSComm.clsDeviceManager();

        /// <summary>
        /// Written only by importCalibrate, from the row whose focal distance matches the base
        /// focal distance.
        /// </summary>
        public float m_BaseZ = 0;

        // 绑定事件（鼠标点、半径毫米为单位）
        public event ObjectMarkAction MarkAction;

        // 传值（鼠标点、半径毫米为单位）
        public void DoEvenAction(float _zCoord, PointF point, float radius)
        {
            // Subscribers are invoked synchronously, so every handler has returned before the
            // caller goes on to download the job.
            OptionMarkEventArgs e = new OptionMarkEventArgs(_zCoord, point, radius);
            MarkAction(this, e);
        }
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_RecycleMark;
        private ButtonX button_Mark;
        private ButtonX button_Stop;
        private ButtonX button_Close;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
        private ButtonX button_Export;
        private ButtonX button_Import;
        private ButtonX button_OK;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private NumericTextBox.NumericTextBox TextBox_BaseFocalDistance;
        private NumericTextBox.NumericTextBox TextBox_Increment;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_MotorPosition;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_FocalDistance;
		private ButtonX button_BuildCali;
		private LabelX labelX8;
		private LabelX labelX7;
        private NumericTextBox.NumericTextBox numericTextBox_Y;
        private NumericTextBox.NumericTextBox numericTextBox_X;
        private LabelX labelX10;
        private LabelX labelX9;
        private NumericTextBox.NumericTextBox numericTextBox_radius;
        private LabelX labelX12;
        private NumericTextBox.NumericTextBox numericTextBox_XYLensSpace;
        private LabelX labelX11;
        private NumericTextBox.NumericTextBox numericTextBox_FocusVal;
        private ButtonX buttonX_Clear;
        private PanelEx panelEx1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LabelX labelX16;
        private LabelX labelX15;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_CorrectWidth;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.Editors.ComboItem comboItem7;
        private DevComponents.Editors.ComboItem comboItem8;
        private DevComponents.Editors.ComboItem comboItem9;
        private DevComponents.Editors.ComboItem comboItem10;
        private DevComponents.Editors.ComboItem comboItem11;
        private DevComponents.Editors.ComboItem comboItem12;
        private DevComponents.Editors.ComboItem comboItem13;
        private DevComponents.Editors.ComboItem comboItem14;
        private DevComponents.Editors.ComboItem comboItem15;
        private DevComponents.Editors.ComboItem comboItem16;
        private LabelX labelX14;
        private LabelX labelX13;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_MotorSetting;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private LabelX labelX18;
        private NumericTextBox.NumericTextBox numericTextBox_WorkSpace;
        private LabelX labelX17;
        /// <summary>
        /// Shared calibration state. BytesToStruct replaces it as a whole on import, the increment
        /// and OK handlers change single fields, and exportCalibrate serializes it as the file
        /// header.
        /// </summary>
        private EvdeVio.Object.Dialog.CalibrateParameter3D parameterCalibrate3D;
        private System.Windows.Forms.Timer timer_Foot;
        /// <summary>
        /// Taken from the motor-position cell of the last clicked grid row; it is the Z sent with
        /// every mark.
        /// </summary>
        private float currentMotorZ;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Trigger;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Adjust_3D));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.checkBox_RecycleMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_Mark = new DevComponents.DotNetBar.ButtonX();
            this.button_Stop = new DevComponents.DotNetBar.ButtonX();
            this.button_Close = new DevComponents.DotNetBar.ButtonX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.numericTextBox_WorkSpace = new NumericTextBox.NumericTextBox();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx_CorrectWidth = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.comboItem8 = new DevComponents.Editors.ComboItem();
            this.comboItem9 = new DevComponents.Editors.ComboItem();
            this.comboItem10 = new DevComponents.Editors.ComboItem();
            this.comboItem11 = new DevComponents.Editors.ComboItem();
            this.comboItem12 = new DevComponents.Editors.ComboItem();
            this.comboItem13 = new DevComponents.Editors.ComboItem();
            this.comboItem14 = new DevComponents.Editors.ComboItem();
            this.comboItem15 = new DevComponents.Editors.ComboItem();
            this.comboItem16 = new DevComponents.Editors.ComboItem();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx_MotorSetting = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.numericTextBox_FocusVal = new NumericTextBox.NumericTextBox();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.numericTextBox_XYLensSpace = new NumericTextBox.NumericTextBox();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.numericTextBox_radius = new NumericTextBox.NumericTextBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.numericTextBox_Y = new NumericTextBox.NumericTextBox();
            this.numericTextBox_X = new NumericTextBox.NumericTextBox();
            this.button_BuildCali = new DevComponents.DotNetBar.ButtonX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.button_Export = new DevComponents.DotNetBar.ButtonX();
            this.button_Import = new DevComponents.DotNetBar.ButtonX();
            this.button_OK = new DevComponents.DotNetBar.ButtonX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.TextBox_BaseFocalDistance = new NumericTextBox.NumericTextBox();
            this.TextBox_Increment = new NumericTextBox.NumericTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dataGridViewX1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.Column_MotorPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_FocalDistance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonX_Clear = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxX_Trigger = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.timer_Foot = new System.Windows.Forms.Timer(this.components);
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox_RecycleMark
            // 
            resources.ApplyResources(this.checkBox_RecycleMark, "checkBox_RecycleMark");
            // 
            // 
            // 
            this.checkBox_RecycleMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_RecycleMark.Name = "checkBox_RecycleMark";
            this.checkBox_RecycleMark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // button_Mark
            // 
            this.button_Mark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Mark.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.button_Mark, "button_Mark");
            this.button_Mark.Name = "button_Mark";
            this.button_Mark.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Mark.Click += new System.EventHandler(this.button_Mark_Click);
            // 
            // button_Stop
            // 
            this.button_Stop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Stop.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.button_Stop, "button_Stop");
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // button_Close
            // 
            this.button_Close.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Close.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.button_Close, "button_Close");
            this.button_Close.Name = "button_Close";
            this.button_Close.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // progressBarX1
            // 
            // 
            // 
            // 
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.TextVisible = true;
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.labelX18);
            this.groupPanel1.Controls.Add(this.numericTextBox_WorkSpace);
            this.groupPanel1.Controls.Add(this.labelX17);
            this.groupPanel1.Controls.Add(this.labelX16);
            this.groupPanel1.Controls.Add(this.labelX15);
            this.groupPanel1.Controls.Add(this.comboBoxEx_CorrectWidth);
            this.groupPanel1.Controls.Add(this.labelX14);
            this.groupPanel1.Controls.Add(this.labelX13);
            this.groupPanel1.Controls.Add(this.comboBoxEx_MotorSetting);
            this.groupPanel1.Controls.Add(this.numericTextBox_FocusVal);
            this.groupPanel1.Controls.Add(this.labelX12);
            this.groupPanel1.Controls.Add(this.numericTextBox_XYLensSpace);
            this.groupPanel1.Controls.Add(this.labelX11);
            this.groupPanel1.Controls.Add(this.labelX10);
            this.groupPanel1.Controls.Add(this.labelX9);
            this.groupPanel1.Controls.Add(this.numericTextBox_radius);
            this.groupPanel1.Controls.Add(this.labelX8);
            this.groupPanel1.Controls.Add(this.labelX7);
            this.groupPanel1.Controls.Add(this.numericTextBox_Y);
            this.groupPanel1.Controls.Add(this.numericTextBox_X);
            this.groupPanel1.Controls.Add(this.button_BuildCali);
            this.groupPanel1.Controls.Add(this.labelX5);
            this.groupPanel1.Controls.Add(this.labelX6);
            this.groupPanel1.Controls.Add(this.button_Export);
            this.groupPanel1.Controls.Add(this.button_Import);
            this.groupPanel1.Controls.Add(this.button_OK);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.TextBox_BaseFocalDistance);
            this.groupPanel1.Controls.Add(this.TextBox_Increment);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.labelX1);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelX18
            // 
            resources.ApplyResources(this.labelX18, "labelX18");
           
            // 
            // 
            // 
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.Name = "labelX18";
            // 
            // numericTextBox_WorkSpace
            // 
            this.numericTextBox_WorkSpace.AllowEmptyText = false;
            this.numericTextBox_WorkSpace.AllowEqualToMaximumLimit = true;
            this.numericTextBox_WorkSpace.AllowEqualToMinimumLimit = true;
            this.numericTextBox_WorkSpace.AllowIntegersOnly = false;
            this.numericTextBox_WorkSpace.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.numericTextBox_WorkSpace, "numericTextBox_WorkSpace");
            this.numericTextBox_WorkSpace.ErrorMessageShowingDelay = 500;
            this.numericTextBox_WorkSpace.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_WorkSpace.MinimumAllowed = -3.4028E+38F;
            this.numericTextBox_WorkSpace.Name = "numericTextBox_WorkSpace";
            this.numericTextBox_WorkSpace.NegativeNotAllowed = false;
            this.numericTextBox_WorkSpace.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_WorkSpace.ShowScientificNotations = false;
            this.numericTextBox_WorkSpace.ShowWatermarkText = true;
            this.numericTextBox_WorkSpace.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_WorkSpace.TextBoxValue = 290.3F;
            this.numericTextBox_WorkSpace.TextFormat = "g5";
            this.numericTextBox_WorkSpace.Tooltip = "";
            this.numericTextBox_WorkSpace.WatermarkText = "";
            this.numericTextBox_WorkSpace.ZeroNotAllowed = false;
            // 
            // labelX17
            // 
            this.labelX17.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX17, "labelX17");
            this.labelX17.Name = "labelX17";
            // 
            // labelX16
            // 
            resources.ApplyResources(this.labelX16, "labelX16");
            this.labelX16.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Name = "labelX16";
            // 
            // labelX15
            // 
            resources.ApplyResources(this.labelX15, "labelX15");
            this.labelX15.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Name = "labelX15";
            // 
            // comboBoxEx_CorrectWidth
            // 
            this.comboBoxEx_CorrectWidth.DisplayMember = "Text";
            this.comboBoxEx_CorrectWidth.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_CorrectWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_CorrectWidth.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxEx_CorrectWidth, "comboBoxEx_CorrectWidth");
            this.comboBoxEx_CorrectWidth.Items.AddRange(new object[] {
            this.comboItem4,
            this.comboItem5,
            this.comboItem6,
            this.comboItem7,
            this.comboItem8,
            this.comboItem9,
            this.comboItem10,
            this.comboItem11,
            this.comboItem12,
            this.comboItem13,
            this.comboItem14,
            this.comboItem15,
            this.comboItem16});
            this.comboBoxEx_CorrectWidth.Name = "comboBoxEx_CorrectWidth";
            this.comboBoxEx_CorrectWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_CorrectWidth.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_CorrectWidth_SelectedIndexChanged);
            // 
            // comboItem4
            // 
            resources.ApplyResources(this.comboItem4, "comboItem4");
            // 
            // comboItem5
            // 
            resources.ApplyResources(this.comboItem5, "comboItem5");
            // 
            // comboItem6
            // 
            resources.ApplyResources(this.comboItem6, "comboItem6");
            // 
            // comboItem7
            // 
            resources.ApplyResources(this.comboItem7, "comboItem7");
            // 
            // comboItem8
            // 
            resources.ApplyResources(this.comboItem8, "comboItem8");
            // 
            // comboItem9
            // 
            resources.ApplyResources(this.comboItem9, "comboItem9");
            // 
            // comboItem10
            // 
            resources.ApplyResources(this.comboItem10, "comboItem10");
            // 
            // comboItem11
            // 
            resources.ApplyResources(this.comboItem11, "comboItem11");
            // 
            // comboItem12
            // 
            resources.ApplyResources(this.comboItem12, "comboItem12");
            // 
            // comboItem13
            // 
            resources.ApplyResources(this.comboItem13, "comboItem13");
            // 
            // comboItem14
            // 
            resources.ApplyResources(this.comboItem14, "comboItem14");
            // 
            // comboItem15
            // 
            resources.ApplyResources(this.comboItem15, "comboItem15");
            // 
            // comboItem16
            // 
            resources.ApplyResources(this.comboItem16, "comboItem16");
            // 
            // labelX14
            // 
            this.labelX14.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX14, "labelX14");
            this.labelX14.Name = "labelX14";
            // 
            // labelX13
            // 
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX13, "labelX13");
            this.labelX13.Name = "labelX13";
            // 
            // comboBoxEx_MotorSetting
            // 
            this.comboBoxEx_MotorSetting.DisplayMember = "Text";
            this.comboBoxEx_MotorSetting.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_MotorSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_MotorSetting.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxEx_MotorSetting, "comboBoxEx_MotorSetting");
            this.comboBoxEx_MotorSetting.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3});
            this.comboBoxEx_MotorSetting.Name = "comboBoxEx_MotorSetting";
            this.comboBoxEx_MotorSetting.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_MotorSetting.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx_MotorSetting_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            resources.ApplyResources(this.comboItem1, "comboItem1");
            // 
            // comboItem2
            // 
            resources.ApplyResources(this.comboItem2, "comboItem2");
            // 
            // comboItem3
            // 
            resources.ApplyResources(this.comboItem3, "comboItem3");
            // 
            // numericTextBox_FocusVal
            // 
            this.numericTextBox_FocusVal.AllowEmptyText = false;
            this.numericTextBox_FocusVal.AllowEqualToMaximumLimit = true;
            this.numericTextBox_FocusVal.AllowEqualToMinimumLimit = true;
            this.numericTextBox_FocusVal.AllowIntegersOnly = false;
            this.numericTextBox_FocusVal.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_FocusVal.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_FocusVal, "numericTextBox_FocusVal");
            this.numericTextBox_FocusVal.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_FocusVal.MinimumAllowed = 0F;
            this.numericTextBox_FocusVal.Name = "numericTextBox_FocusVal";
            this.numericTextBox_FocusVal.NegativeNotAllowed = true;
            this.numericTextBox_FocusVal.ReadOnly = true;
            this.numericTextBox_FocusVal.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_FocusVal.ShowScientificNotations = false;
            this.numericTextBox_FocusVal.ShowWatermarkText = true;
            this.numericTextBox_FocusVal.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_FocusVal.TextBoxValue = 0F;
            this.numericTextBox_FocusVal.TextFormat = "g6";
            this.numericTextBox_FocusVal.Tooltip = "";
            this.numericTextBox_FocusVal.WatermarkText = "";
            this.numericTextBox_FocusVal.ZeroNotAllowed = false;
            // 
            // labelX12
            // 
            resources.ApplyResources(this.labelX12, "labelX12");
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            
            // 
            // 
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Name = "labelX12";
            // 
            // numericTextBox_XYLensSpace
            // 
            this.numericTextBox_XYLensSpace.AllowEmptyText = false;
            this.numericTextBox_XYLensSpace.AllowEqualToMaximumLimit = true;
            this.numericTextBox_XYLensSpace.AllowEqualToMinimumLimit = true;
            this.numericTextBox_XYLensSpace.AllowIntegersOnly = false;
            this.numericTextBox_XYLensSpace.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_XYLensSpace.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_XYLensSpace, "numericTextBox_XYLensSpace");
            this.numericTextBox_XYLensSpace.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_XYLensSpace.MinimumAllowed = -3.4028E+38F;
            this.numericTextBox_XYLensSpace.Name = "numericTextBox_XYLensSpace";
            this.numericTextBox_XYLensSpace.NegativeNotAllowed = false;
            this.numericTextBox_XYLensSpace.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_XYLensSpace.ShowScientificNotations = false;
            this.numericTextBox_XYLensSpace.ShowWatermarkText = true;
            this.numericTextBox_XYLensSpace.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_XYLensSpace.TextBoxValue = 25.25F;
            this.numericTextBox_XYLensSpace.TextFormat = "g5";
            this.numericTextBox_XYLensSpace.Tooltip = "";
            this.numericTextBox_XYLensSpace.WatermarkText = "";
            this.numericTextBox_XYLensSpace.ZeroNotAllowed = false;
            // 
            // labelX11
            // 
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.Name = "labelX11";
            // 
            // labelX10
            // 
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Name = "labelX10";
            // 
            // labelX9
            // 
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.Name = "labelX9";
            // 
            // numericTextBox_radius
            // 
            this.numericTextBox_radius.AllowEmptyText = false;
            this.numericTextBox_radius.AllowEqualToMaximumLimit = true;
            this.numericTextBox_radius.AllowEqualToMinimumLimit = true;
            this.numericTextBox_radius.AllowIntegersOnly = false;
            this.numericTextBox_radius.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_radius.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_radius, "numericTextBox_radius");
            this.numericTextBox_radius.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_radius.MinimumAllowed = -3.4028E+38F;
            this.numericTextBox_radius.Name = "numericTextBox_radius";
            this.numericTextBox_radius.NegativeNotAllowed = false;
            this.numericTextBox_radius.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_radius.ShowScientificNotations = false;
            this.numericTextBox_radius.ShowWatermarkText = true;
            this.numericTextBox_radius.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_radius.TextBoxValue = 3F;
            this.numericTextBox_radius.TextFormat = "g5";
            this.numericTextBox_radius.Tooltip = "";
            this.numericTextBox_radius.WatermarkText = "";
            this.numericTextBox_radius.ZeroNotAllowed = false;
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            // 
            // numericTextBox_Y
            // 
            this.numericTextBox_Y.AllowEmptyText = false;
            this.numericTextBox_Y.AllowEqualToMaximumLimit = true;
            this.numericTextBox_Y.AllowEqualToMinimumLimit = true;
            this.numericTextBox_Y.AllowIntegersOnly = false;
            this.numericTextBox_Y.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_Y.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_Y, "numericTextBox_Y");
            this.numericTextBox_Y.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_Y.MinimumAllowed = -3.4028E+38F;
            this.numericTextBox_Y.Name = "numericTextBox_Y";
            this.numericTextBox_Y.NegativeNotAllowed = false;
            this.numericTextBox_Y.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_Y.ShowScientificNotations = false;
            this.numericTextBox_Y.ShowWatermarkText = true;
            this.numericTextBox_Y.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_Y.TextBoxValue = 0F;
            this.numericTextBox_Y.TextFormat = "g5";
            this.numericTextBox_Y.Tooltip = "";
            this.numericTextBox_Y.WatermarkText = "";
            this.numericTextBox_Y.ZeroNotAllowed = false;
            this.numericTextBox_Y.TextChanged += new System.EventHandler(this.numericTextBox_Y_TextChanged);
            // 
            // numericTextBox_X
            // 
            this.numericTextBox_X.AllowEmptyText = false;
            this.numericTextBox_X.AllowEqualToMaximumLimit = true;
            this.numericTextBox_X.AllowEqualToMinimumLimit = true;
            this.numericTextBox_X.AllowIntegersOnly = false;
            this.numericTextBox_X.BackColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_X.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.numericTextBox_X, "numericTextBox_X");
            this.numericTextBox_X.MaximumAllowed = 3.4028E+38F;
            this.numericTextBox_X.MinimumAllowed = -3.4028E+38F;
            this.numericTextBox_X.Name = "numericTextBox_X";
            this.numericTextBox_X.NegativeNotAllowed = false;
            this.numericTextBox_X.ShowErrorMessageAtTextChange = true;
            this.numericTextBox_X.ShowScientificNotations = false;
            this.numericTextBox_X.ShowWatermarkText = true;
            this.numericTextBox_X.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numericTextBox_X.TextBoxValue = 0F;
            this.numericTextBox_X.TextFormat = "g5";
            this.numericTextBox_X.Tooltip = "";
            this.numericTextBox_X.WatermarkText = "";
            this.numericTextBox_X.ZeroNotAllowed = false;
            this.numericTextBox_X.TextChanged += new System.EventHandler(this.numericTextBox_X_TextChanged);
            // 
            // button_BuildCali
            // 
            this.button_BuildCali.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_BuildCali.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.button_BuildCali, "button_BuildCali");
            this.button_BuildCali.Name = "button_BuildCali";
            this.button_BuildCali.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_BuildCali.Click += new System.EventHandler(this.button_BuildCali_Click);
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Name = "labelX5";
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            // 
            // button_Export
            // 
            this.button_Export.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Export.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.button_Export, "button_Export");
            this.button_Export.Name = "button_Export";
            this.button_Export.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Export.Click += new System.EventHandler(this.button_Export_Click);
            // 
            // button_Import
            // 
            this.button_Import.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Import.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.button_Import, "button_Import");
            this.button_Import.Name = "button_Import";
            this.button_Import.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_Import.Click += new System.EventHandler(this.button_Import_Click);
            // 
            // button_OK
            // 
            this.button_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Name = "labelX4";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Name = "labelX3";
            // 
            // TextBox_BaseFocalDistance
            // 
            this.TextBox_BaseFocalDistance.AllowEmptyText = false;
            this.TextBox_BaseFocalDistance.AllowEqualToMaximumLimit = true;
            this.TextBox_BaseFocalDistance.AllowEqualToMinimumLimit = true;
            this.TextBox_BaseFocalDistance.AllowIntegersOnly = false;
            this.TextBox_BaseFocalDistance.BackColor = System.Drawing.SystemColors.Window;
            this.TextBox_BaseFocalDistance.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.TextBox_BaseFocalDistance, "TextBox_BaseFocalDistance");
            this.TextBox_BaseFocalDistance.MaximumAllowed = 3.4028E+38F;
            this.TextBox_BaseFocalDistance.MinimumAllowed = -3.4028E+38F;
            this.TextBox_BaseFocalDistance.Name = "TextBox_BaseFocalDistance";
            this.TextBox_BaseFocalDistance.NegativeNotAllowed = false;
            this.TextBox_BaseFocalDistance.ShowErrorMessageAtTextChange = true;
            this.TextBox_BaseFocalDistance.ShowScientificNotations = false;
            this.TextBox_BaseFocalDistance.ShowWatermarkText = true;
            this.TextBox_BaseFocalDistance.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.TextBox_BaseFocalDistance.TextBoxValue = 290.3F;
            this.TextBox_BaseFocalDistance.TextFormat = "g5";
            this.TextBox_BaseFocalDistance.Tooltip = "";
            this.TextBox_BaseFocalDistance.WatermarkText = "";
            this.TextBox_BaseFocalDistance.ZeroNotAllowed = false;
            this.TextBox_BaseFocalDistance.TextChanged += new System.EventHandler(this.TextBox_BaseFocalDistance_TextChanged);
            // 
            // TextBox_Increment
            // 
            this.TextBox_Increment.AllowEmptyText = false;
            this.TextBox_Increment.AllowEqualToMaximumLimit = true;
            this.TextBox_Increment.AllowEqualToMinimumLimit = true;
            this.TextBox_Increment.AllowIntegersOnly = false;
            this.TextBox_Increment.BackColor = System.Drawing.SystemColors.Window;
            this.TextBox_Increment.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(this.TextBox_Increment, "TextBox_Increment");
            this.TextBox_Increment.MaximumAllowed = 1F;
            this.TextBox_Increment.MinimumAllowed = 0F;
            this.TextBox_Increment.Name = "TextBox_Increment";
            this.TextBox_Increment.NegativeNotAllowed = true;
            this.TextBox_Increment.ShowErrorMessageAtTextChange = true;
            this.TextBox_Increment.ShowScientificNotations = false;
            this.TextBox_Increment.ShowWatermarkText = true;
            this.TextBox_Increment.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.TextBox_Increment.TextBoxValue = 0.1F;
            this.TextBox_Increment.TextFormat = "g5";
            this.TextBox_Increment.Tooltip = "";
            this.TextBox_Increment.WatermarkText = "";
            this.TextBox_Increment.ZeroNotAllowed = true;
            this.TextBox_Increment.TextChanged += new System.EventHandler(this.TextBox_Increment_TextChanged);
            this.TextBox_Increment.Leave += new System.EventHandler(this.TextBox_Increment_Leave);
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
           
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // dataGridViewX1
            // 
            this.dataGridViewX1.AllowUserToAddRows = false;
            this.dataGridViewX1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewX1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewX1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewX1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewX1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_MotorPosition,
            this.Column_FocalDistance});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.dataGridViewX1, "dataGridViewX1");
            this.dataGridViewX1.EnableHeadersVisualStyles = false;
            this.dataGridViewX1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(232)))), ((int)(((byte)(252)))));
            this.dataGridViewX1.Name = "dataGridViewX1";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewX1.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewX1.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewX1.RowTemplate.Height = 23;
            this.dataGridViewX1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewX1_CellClick);
            // 
            // Column_MotorPosition
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column_MotorPosition.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.Column_MotorPosition, "Column_MotorPosition");
            this.Column_MotorPosition.Name = "Column_MotorPosition";
            this.Column_MotorPosition.ReadOnly = true;
            // 
            // Column_FocalDistance
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column_FocalDistance.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.Column_FocalDistance, "Column_FocalDistance");
            this.Column_FocalDistance.Name = "Column_FocalDistance";
            // 
            // buttonX_Clear
            // 
            this.buttonX_Clear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Clear.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonX_Clear, "buttonX_Clear");
            this.buttonX_Clear.Name = "buttonX_Clear";
            this.buttonX_Clear.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_Clear.Click += new System.EventHandler(this.buttonX_Clear_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.buttonX_Clear);
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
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
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dataGridViewX1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // checkBoxX_Trigger
            // 
            resources.ApplyResources(this.checkBoxX_Trigger, "checkBoxX_Trigger");
            // 
            // 
            // 
            this.checkBoxX_Trigger.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_Trigger.Name = "checkBoxX_Trigger";
            this.checkBoxX_Trigger.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_Trigger.CheckedChanged += new System.EventHandler(this.checkBoxX_Trigger_CheckedChanged);
            // 
            // timer_Foot
            // 
            this.timer_Foot.Interval = 50;
            this.timer_Foot.Tick += new System.EventHandler(this.timer_Foot_Tick);
            // 
            // Adjust_3D
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxX_Trigger);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.progressBarX1);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.button_Stop);
            this.Controls.Add(this.button_Mark);
            this.Controls.Add(this.checkBox_RecycleMark);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Adjust_3D";
            this.Load += new System.EventHandler(this.Adjust_3D_Load);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region Constructor
        /// <summary>
        /// The controls must exist before either branch runs, because both branches fill the grid
        /// and the text boxes.
        /// </summary>
        public Adjust_3D()
		{
            InitializeComponent();
            // Loading default.crt3 restores the grid rows, the combo selections and the numeric
            // fields that Build Calibration last wrote.
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "default.crt3"))
            {
                importCalibrate(AppDomain.CurrentDomain.BaseDirectory + "default.crt3"); //导入校正面文件
            }
            else
            {
                // With no default file the grid starts empty, so initializeControls has no
                // measured rows to keep and only generates the position range.
                initializeControls();
            }

        }
        #endregion

		#region Button Event Handlers

        /// <summary>
        /// In cyclic mode the controls are disabled here for the whole run. For a single shot they
        /// are disabled later, when the stream-end message arrives.
        /// </summary>
        private void button_Mark_Click(object sender, System.EventArgs e)
        {
            #region Code 打标
            // 鼠标点的坐标，X->毫米为单位的平面坐标
            stopMark = false;
            if (checkBox_RecycleMark.Checked== true)
            {
                setCompentDisable();
            }
            // This is 0 if no row has been clicked yet or the clicked row's position cell was
            // empty.
            float motorZ = currentMotorZ;
            // The X and Y values are read from the raw text of the boxes, in millimetres.
            PointF point = new PointF(Convert.ToSingle(numericTextBox_X.Text), Convert.ToSingle(numericTextBox_Y.Text));
            float radius = Convert.ToSingle(numericTextBox_radius.Text);

            // Event handlers run before the job download begins.
            DoEvenAction(motorZ, point, radius);

 
            // A failed download has already shown its own message box, so the return code is not
            // checked here.
            DownLoadUdmAndRun(binfileStr);

            #endregion
        }

        private void button_Stop_Click(object sender, System.EventArgs e)
        {
            // Resets the device, cancels any stream in progress and restores the controls; see
            // _processStopMark.
            _processStopMark();
        }

        private void button_Close_Click(object sender, System.EventArgs e)
        {
            // The running job is stopped before DialogResult is set, because setting DialogResult
            // closes a modally shown form.
            _processStopMark();
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// After this call, downloads, resets and register polls target the caller's device rather
        /// than the instance this form created.
        /// </summary>
        public void SetDeviceManager(HM_CSComm.clsDeviceManager pclsDeviceManager)
        {
            m_clsDeviceManager = pclsDeviceManager;
        }

        #endregion

        #region 消息处理
        /// <summary>
        /// These messages arrive at the handle passed to the download call. Every message, handled
        /// or not, still reaches base.DefWndProc.
        /// </summary>
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                case HM_Common.clsEnumMessageDef.HM_MSG_QueryExecProcess:
                    OnMsg_StreamProgress(m.WParam, m.LParam);
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_StreamEnd:
                    _processStreamEndMsg();
                    break;
                case HM_Common.clsEnumMessageDef.HM_MSG_DebugHalt:
                    _processDebugHaltMsg();
                    break;
            }
            base.DefWndProc(ref m);
        }

        private void OnMsg_StreamProgress(IntPtr wParam, IntPtr lParam)
        {
            // The device's progress fills the upper half of the bar. For example, a wParam of 40
            // gives 50 + 20 = 70; integer division makes 41 also give 70.
            this.progressBarX1.Value = 50 + (int)wParam / 2;
        }

        private void _processDebugHaltMsg()
        {
            // A cyclic run keeps its controls disabled between repeats. setCompentEnable itself
            // does nothing while trigger mode is on.
            if (checkBox_RecycleMark.Checked == false)
            {
                setCompentEnable();
            }

            //脱机
            if (checkBoxX_Trigger.Checked == true)
            {
                // timer_Foot_Tick turns the timer off when it fires, so it is switched back on
                // here to wait for the next trigger.
                timer_Foot.Enabled = true;
            }
            
            this.progressBarX1.Text = "打标完成...";
            this.progressBarX1.Value = 100;

            // Blocks the UI thread for 50 ms before any repeat download.
            System.Threading.Thread.Sleep(50);

            // Repeats continue until Stop or Close sets stopMark. The bar is reset so each cycle's
            // progress starts from zero.
            if (checkBox_RecycleMark.Checked == true && stopMark == false)
            {
                progressBarX1.Value = 0;

                DownLoadUdmAndRun(binfileStr);
            }
        }

        private void _processStreamEndMsg()
        {
            // If the device is not connected, the method returns without entering exec mode, so
            // the downloaded job is not run.
            if (HM_Common.enumResult.HM_OK != m_clsDeviceManager._CheckConnectionState())
            {
                return;
            }

            // Covers single shots and trigger-started marks; a cyclic run already disabled these
            // controls in button_Mark_Click.
            if (checkBox_RecycleMark.Checked == false)
            {
                setCompentDisable();
            }
            this.progressBarX1.Text = "正在打标...";

            // Starts execution of the streamed job. Completion is reported later by the debug-halt
            // message.
            m_clsDeviceManager.HM_DebugEnterExecMode();
        }

        /// <summary>
        /// Returns 0 when the stream starts and -1 after showing an error. The window handle lets
        /// the device manager post progress and stream-end messages back to DefWndProc.
        /// </summary>
        public int DownLoadUdmAndRun(string binFileNameStr)
        {
            int nRet = -1;
            int iError = 0;

            //传送单文件udm bin到DDR SDRAM
            iError = m_clsDeviceManager.HM_StreamDownloadStart_DDR_UDM(binFileNameStr, 0, this.Handle, 0);
            if (0 != iError)
            {
                System.Windows.Forms.MessageBox.Show(DialogResource._22);
                return nRet = -1;
            }
            return nRet = 0;
        }

        //停止打标
        private void _processStopMark()
        {
            // Unchecking the box fires checkBoxX_Trigger_CheckedChanged, which stops the timer and
            // re-enables Mark. This must happen first, because setCompentEnable returns early
            // while trigger mode is still checked.
            checkBoxX_Trigger.Checked = false;
            progressBarX1.Text = "";
            this.stopMark = true;
            // The device is reset first and then any pending stream is cancelled.
            m_clsDeviceManager.HM_DebugReset();
            m_clsDeviceManager.HM_StreamDownloadCancel();
            setCompentEnable();
            // Ensures no pending trigger poll can start another mark after the stop.
            timer_Foot.Enabled = false;
        }
        #endregion

        #region 界面委托

        /// <summary>
        /// Only Stop stays usable while a job runs. Nothing in this form disables Stop again.
        /// </summary>
        public void setCompentDisable()
        {
            this.checkBox_RecycleMark.Enabled = false;
            this.button_Mark.Enabled = false;
            this.button_BuildCali.Enabled = false;
            this.button_Stop.Enabled = true;
        }

        public void setCompentEnable()
        {
            // In trigger mode checkBoxX_Trigger_CheckedChanged controls Mark and the cycle
            // checkbox, so this method leaves them unchanged.
            if (checkBoxX_Trigger.Checked == true)
            {
                return;
            }
            this.checkBox_RecycleMark.Enabled = true;
            this.button_Mark.Enabled = true;
            this.button_BuildCali.Enabled = true;
        }

        private void button_BuildCali_Click(object sender, EventArgs e)
        {
            // Writes to the same default file that the constructor and Get3DCalibrateParameter
            // read.
            exportCalibrate(System.AppDomain.CurrentDomain.BaseDirectory + "default.crt3"); //导出校正面文件
        }

        public EvdeVio.Object.Dialog.CalibrateParameter3D Get3DCalibrateParameter()
        {
            // Re-reads the file on every call, so the result reflects the last save and not
            // unsaved grid edits. It also refreshes the grid and text boxes. If the read fails, a
            // message box is shown and the previous parameters are returned.
            importCalibrate(System.AppDomain.CurrentDomain.BaseDirectory + "default.crt3"); //导入校正面文件
            return this.parameterCalibrate3D;
        }


		#endregion

		#region 导出、导出校正面

        // 校正参数
        private void initializeControls()
        {
            //初始化校正参数
            parameterCalibrate3D.m_MaxPosition = 4;
            // The range is reset to -4..4 on every call, replacing any range loaded from a file.
            parameterCalibrate3D.m_MinPosition = -4;

            // A zero or negative increment would make the row count below infinite or negative, so
            // it falls back to 0.1.
            if (parameterCalibrate3D.m_Increment <= 0)
            {
                parameterCalibrate3D.m_Increment = 0.1F;
            }
            

            //读取当前dataGridView上数据
            List<PointF> ptList = new List<PointF>();
            PointF point = new PointF();
            // Collects each measured row as (position, focal distance) so its value survives the
            // rebuild of the grid.
            for (int i = 0; i < dataGridViewX1.RowCount; i++)
            {
                // A focal distance of 0 marks a row as unmeasured, and such rows are not kept.
                if (float.Parse(dataGridViewX1[1, i].Value.ToString()) == 0)
                {
                    continue;
                }

                point.X = float.Parse(dataGridViewX1[0,i].Value.ToString());
                point.Y = float.Parse(dataGridViewX1[1, i].Value.ToString());

                ptList.Add(point);
            }
           
            // The grid is cleared only after the measured values have been saved in ptList.
            dataGridViewX1.Rows.Clear();

            //记录高度值

                float count = (parameterCalibrate3D.m_MaxPosition - parameterCalibrate3D.m_MinPosition) / parameterCalibrate3D.m_Increment;
                // Gives about range/increment + 1 rows. With increment 0.3 the count is about
                // 26.67, so i runs 0..27. At i = 27, temp is about 4.1, which is at least 4, so a
                // final row with exactly 4 is written and the loop stops: 28 rows in total.
                for (int i = 0; i < (count + 1); i++)
                {
                    float temp = (float)(parameterCalibrate3D.m_MinPosition + i * parameterCalibrate3D.m_Increment);
                    // Clamps the last row to exactly the maximum, so float drift cannot produce a
                    // position past the end of the range.
                    if (temp >= parameterCalibrate3D.m_MaxPosition)
                    {
                        this.dataGridViewX1.Rows.Add();

                        this.dataGridViewX1.Rows[i].HeaderCell.Value = i.ToString();
                        this.dataGridViewX1.Rows[i].Cells[0].Value = parameterCalibrate3D.m_MaxPosition;
                        this.dataGridViewX1.Rows[i].Cells[1].Value = 0;
                        break;
                    }
                    this.dataGridViewX1.Rows.Add();

                    this.dataGridViewX1.Rows[i].HeaderCell.Value = i.ToString();
                    // Positions are rounded to two decimals, away from zero, so restored values
                    // can match them by their parsed text.
                    this.dataGridViewX1.Rows[i].Cells[0].Value = Math.Round(temp, 2, MidpointRounding.AwayFromZero);
                    this.dataGridViewX1.Rows[i].Cells[1].Value = 0;
                }

                // Each saved value goes to the first row whose position equals its own. Values at
                // positions that no longer exist, such as 0.1 after the increment changes to 0.2,
                // are dropped.
                for (int i = 0; i < ptList.Count; i++)
                {
                    for (int j = 0; j < dataGridViewX1.RowCount; j++)
                    {
                        if (ptList[i].X == float.Parse(dataGridViewX1[0, j].Value.ToString()))
                        {
                            dataGridViewX1[1, j].Value = ptList[i].Y;
                            break;
                        }
                    }
                    
                }
        }

        private void dataGridViewX1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int i = e.RowIndex;
            int j = e.ColumnIndex;

            // Clicks on row or column headers report index -1 and are ignored.
            if (i < 0 || j < 0)
            {
                return;
            }

            object motorPosition = this.dataGridViewX1.Rows[e.RowIndex].Cells["Column_MotorPosition"].Value;
            object focalDistance = this.dataGridViewX1.Rows[e.RowIndex].Cells["Column_FocalDistance"].Value;

            if (motorPosition!=null)
            {
                // The clicked row's position becomes the Z used by the next mark or trigger.
                currentMotorZ = float.Parse(motorPosition.ToString());
            }
            else
            {
                // An empty position cell selects Z = 0.
                currentMotorZ = 0;
            }

          
            
        }

        // 确定按钮
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            // Both boxes are validated together. If either fails, none of the three values are
            // stored.
            bool valueIsOk = NumericTextBox.NumericTextBox.ValidateTextBoxesAndShowError(new NumericTextBox.NumericTextBox[] { this.TextBox_Increment 
                                                                                                , this.TextBox_BaseFocalDistance });
            if (valueIsOk == true)
            {
                // 继续

                this.parameterCalibrate3D.m_Increment = TextBox_Increment.TextBoxValue;  
                // Only the in-memory parameters change here. The grid is not rebuilt and no file
                // is written until Export or Build Calibration runs.
                this.parameterCalibrate3D.m_BaseFocalDistance = TextBox_BaseFocalDistance.TextBoxValue;
                this.parameterCalibrate3D.m_XYLensSpace = this.numericTextBox_XYLensSpace.TextBoxValue;
            }
        }

        private void button_Export_Click(object sender, System.EventArgs e)
        {
            #region 导出校正面文件
            // This default name is replaced by the dialog's choice; if the dialog is cancelled,
            // nothing is written.
            string sFileName = "Cali_3D.crt3";
            SaveFileDialog dlgSave = new SaveFileDialog();
            dlgSave.Title = "保存3D校正文件";
            dlgSave.Filter = "Calibrate3DFile(*.crt3)|*.crt3";

            if (dlgSave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                sFileName = dlgSave.FileName;

                exportCalibrate(sFileName);
            }
            dlgSave.Dispose();
            #endregion
        }

        private void button_Import_Click(object sender, System.EventArgs e)
        {
            #region 读取导入校正面文件
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.Multiselect = false;
            dlgOpen.Filter = "Calibrate3DFile(*.crt3)|*.crt3";
            dlgOpen.Title = "打开3D校正文件";
            if (dlgOpen.ShowDialog() == DialogResult.OK)      //弹出打开文件夹选择框
            {
                string sFileName = dlgOpen.FileName;

                // Loads the chosen file, replacing the grid and the parameter fields.
                importCalibrate(sFileName);
            }
            #endregion
        }

        private void exportCalibrate(string strPath)
        {
            try
            {
                // FileMode.Create truncates an existing file. A failure part-way can leave a
                // partial file; the catch below reports the error to the operator.
                System.IO.FileStream fsNodes = new System.IO.FileStream(strPath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);

                // One record is written per grid row, in display order, including unmeasured rows.
                int count = dataGridViewX1.Rows.Count;

                EvdeVio.Object.Dialog.structUdmPos[] lineData = new EvdeVio.Object.Dialog.structUdmPos[count];

                List<float> listX = new List<float>();
                List<float> listY = new List<float>();   //记录焦距值大于零的数据x,y

                for (int i = 0; i < count; i++)
                {
                    // Empty cells are written back into the grid as 0, so they show zeros after
                    // export as well as being saved as zeros.
                    if (dataGridViewX1.Rows[i].Cells[0].Value == null)
                    {
                        dataGridViewX1.Rows[i].Cells[0].Value = 0;
                    }
                    if (dataGridViewX1.Rows[i].Cells[1].Value == null)
                    {
                        dataGridViewX1.Rows[i].Cells[1].Value = 0;
                    }

                    lineData[i].x = float.Parse(dataGridViewX1.Rows[i].Cells[0].Value.ToString());
                    lineData[i].y = float.Parse(dataGridViewX1.Rows[i].Cells[1].Value.ToString());
                    // The z and a fields are always written as 0.
                    lineData[i].z = 0;
                    lineData[i].a = 0;

                    if (lineData[i].y > YMirrorToMarbleDistance)
                    {
                        listX.Add(lineData[i].x);
                        listY.Add(lineData[i].y);
                    }
                }

                //求出a,b
                float A = CurveFitting.GetFactorA(listX.Count, listY.ToArray(), listX.ToArray());
                float B = CurveFitting.GetFactorB(listX.Count, listY.ToArray(), listX.ToArray(), A);

                parameterCalibrate3D.m_FactorA = A;
                parameterCalibrate3D.m_FactorB = B;
                // The header takes the current text boxes and combo indexes at export time,
                // whether or not OK was pressed.
                parameterCalibrate3D.m_BaseFocalDistance = TextBox_BaseFocalDistance.TextBoxValue;
                parameterCalibrate3D.m_XYLensSpace = Convert.ToSingle(numericTextBox_XYLensSpace.Text);
                parameterCalibrate3D.m_CorrectWidth = this.comboBoxEx_CorrectWidth.SelectedIndex;
                parameterCalibrate3D.m_MotorSet = this.comboBoxEx_MotorSetting.SelectedIndex;

                // A fresh seven-element array is created on each export. It stays all zeros when
                // no row passes the threshold.
                parameterCalibrate3D.m_parameterArray = new double[7];
                if(listX.Count>0)
                {
                    CurveFitting.CalculateCurveParameter(listY.ToArray(), listX.ToArray(), 7, listX.Count, parameterCalibrate3D.m_parameterArray);
                }

                    //写入参数
                    byte[] bpara = null;
                // The header goes first and the records follow. BytesToStruct depends on this
                // order and on the same marshaled sizes.
                bpara = StructToBytes(parameterCalibrate3D);
                fsNodes.Write(bpara, 0, bpara.Length);

                
                
                for (int i = 0; i < lineData.Length; i++)
                {
                    byte[] b = null;
                    b = StructToBytes(lineData[i]);
                    fsNodes.Write(b, 0, b.Length);
                }

                fsNodes.Close();            //写文件结束
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            
                
        }

        private void importCalibrate(string strPath)
        {
            try
            {
                EvdeVio.Object.Dialog.structUdmPos[] lineData;

                BytesToStruct(strPath,out lineData);

                // Changing these indexes can fire their SelectedIndexChanged handlers, which
                // overwrite the lens spacing and base focal text. The file values are assigned
                // after that, so they win.
                comboBoxEx_CorrectWidth.SelectedIndex = parameterCalibrate3D.m_CorrectWidth;
                comboBoxEx_MotorSetting.SelectedIndex = parameterCalibrate3D.m_MotorSet;
                
                this.numericTextBox_XYLensSpace.TextBoxValue = parameterCalibrate3D.m_XYLensSpace;
                this.TextBox_BaseFocalDistance.TextBoxValue = parameterCalibrate3D.m_BaseFocalDistance;
                this.TextBox_Increment.TextBoxValue = parameterCalibrate3D.m_Increment;
                // The grid is rebuilt from the file records alone, so its row count follows the
                // file and not the -4..4 range.
                this.dataGridViewX1.Rows.Clear();

                for (int i = 0; i < lineData.Length; i++)
                {
                    this.dataGridViewX1.Rows.Add();

                    this.dataGridViewX1.Rows[i].HeaderCell.Value = i.ToString();
                    this.dataGridViewX1.Rows[i].Cells[0].Value = lineData[i].x;
                    this.dataGridViewX1.Rows[i].Cells[1].Value = lineData[i].y;
                    // m_BaseZ is the motor position of the row whose focal distance is within 0.001
                    // of the base focal distance. If no row matches, it keeps its previous value.
                    if (Math.Abs(parameterCalibrate3D.m_BaseFocalDistance -lineData[i].y)<0.001)
                    {
                        m_BaseZ = lineData[i].x;
                    }
                    
                }

            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }

        private void calculateFocus()
        {
            float x = this.numericTextBox_X.TextBoxValue;
            float y = this.numericTextBox_Y.TextBoxValue;
            float z = this.TextBox_BaseFocalDistance.TextBoxValue;
            // This is the straight-line distance to the point. For example, x = 3, y = 4 and base
            // 12 give 13, shown as "13.000".
            double focus = Math.Sqrt(x * x + y * y + z * z);
            this.numericTextBox_FocusVal.Text = focus.ToString("F3");
        }

        #region 结构体与Byte数组的转换

        /// <summary>
        /// 结构体转byte数组
        /// </summary>
        /// <param name="structObj">要转换的结构体</param>
        /// <returns>转换后的byte数组</returns>
        public byte[] StructToBytes(object structObj)
        {
            //得到结构体的大小
            int size = Marshal.SizeOf(structObj);
            //创建byte数组
            byte[] bytes = new byte[size];
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            //将结构体拷到分配好的内存空间
            Marshal.StructureToPtr(structObj, structPtr, false);
            //从内存空间拷到byte数组
            Marshal.Copy(structPtr, bytes, 0, size);
            //释放内存空间
            Marshal.FreeHGlobal(structPtr);
            //返回byte数组
            return bytes;
        }

        /// <summary>
        /// 从文件获得校正参数和校正数据
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="StructObj">矫正数构体组</param>
        private void BytesToStruct(String filePath, out EvdeVio.Object.Dialog.structUdmPos[] StructObj)
        {
            
            // The whole file is read: first the parameter header, then fixed-size position
            // records.
            System.IO.FileStream fsNodes1 = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            int nLength = (int)fsNodes1.Length;
            int structPosLength = Marshal.SizeOf(typeof(EvdeVio.Object.Dialog.structUdmPos));
            int calibrate3DParameterLength = Marshal.SizeOf(typeof(EvdeVio.Object.Dialog.CalibrateParameter3D));
            // Integer division drops any trailing partial record. For example, a 64-byte header
            // with 16-byte records in a 117-byte file gives (117 − 64) / 16 = 3 records.
            int StructObjLength = (nLength - calibrate3DParameterLength) / structPosLength;

            StructObj = new EvdeVio.Object.Dialog.structUdmPos[StructObjLength];

            byte[] bLength = new byte[nLength];

            fsNodes1.Read(bLength, 0, nLength);

            byte[] bytesCalibrate3DParameterLength = new byte[calibrate3DParameterLength];

            System.Array.Copy(bLength, 0, bytesCalibrate3DParameterLength, 0, calibrate3DParameterLength);


            // The header replaces parameterCalibrate3D as a whole, including the fitted factors
            // and the parameter array.
            parameterCalibrate3D = (EvdeVio.Object.Dialog.CalibrateParameter3D)BytesToStruct(bytesCalibrate3DParameterLength, typeof(EvdeVio.Object.Dialog.CalibrateParameter3D));

            byte[] bytesStructPosLength = new byte[structPosLength];

            for (int i = 0; i < StructObj.Length; i++)
            {
                // Record i starts right after the header, at byte offset header size + i × record
                // size.
                System.Array.Copy(bLength, i * structPosLength + calibrate3DParameterLength, bytesStructPosLength, 0, structPosLength);
                StructObj[i] = (EvdeVio.Object.Dialog.structUdmPos)BytesToStruct(bytesStructPosLength, typeof(EvdeVio.Object.Dialog.structUdmPos));

            }
            fsNodes1.Close();
        }

        /// <summary>
        ///  将一个byte数组转换成结构
        /// </summary>
        /// <param name="bytes">byte数组</param>
        /// <param name="strType">结构类型</param>
        /// <returns>转换后的结构</returns>
        public object BytesToStruct(byte[] bytes, Type strType)
        {
            
            //得到结构体的大小
            int size = Marshal.SizeOf(strType);
            //byte数组长度小于结构体的大小
            if (size > bytes.Length)
            {
                //返回空
                return null;
            }
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            //将byte数组拷到分配好的内存空间
            Marshal.Copy(bytes, 0, structPtr, size);
            //将内存空间转换为目标结构体
            object obj = Marshal.PtrToStructure(structPtr, strType);
            //释放内存空间
            Marshal.FreeHGlobal(structPtr);
            //返回结构体
            return obj;
        }


        #endregion

        #endregion

        #region 修改底焦距或增量触发重新计算

        private void TextBox_Increment_TextChanged(object sender, EventArgs e)
        {
            // Runs on every valid edit, so each accepted keystroke rebuilds the grid while keeping
            // measured values at positions that still exist.
            bool valueIsOk = NumericTextBox.NumericTextBox.ValidateTextBoxesAndShowError(new NumericTextBox.NumericTextBox[] { this.TextBox_Increment });

            if (valueIsOk == true)
            {
                this.parameterCalibrate3D.m_Increment = TextBox_Increment.TextBoxValue;

                this.initializeControls();
            }

        }

        private void TextBox_Increment_Leave(object sender, EventArgs e)
        {
            // Repeats the rebuild when the box loses focus, so the grid matches the final value.
            bool valueIsOk = NumericTextBox.NumericTextBox.ValidateTextBoxesAndShowError(new NumericTextBox.NumericTextBox[] { this.TextBox_Increment });

            if (valueIsOk == true)
            {
                this.parameterCalibrate3D.m_Increment = TextBox_Increment.TextBoxValue;

                this.initializeControls();
            }

        }

        private void TextBox_BaseFocalDistance_TextChanged(object sender, EventArgs e)
        {
            bool valueIsOk = NumericTextBox.NumericTextBox.ValidateTextBoxesAndShowError(new NumericTextBox.NumericTextBox[] {this.TextBox_BaseFocalDistance });

            // The focus value is refreshed only for valid input. The working-distance box below is
            // updated either way.
            if (valueIsOk == true)
            {
                calculateFocus();
            }

            //填充工作距离显示框信息

            switch(this.comboBoxEx_MotorSetting.SelectedIndex)
            {
                case 0:
                     // Working distance is the base focal distance minus a fixed offset for each
                     // motor setting. For example, 290.3 with setting 0 shows "220.200". The
                     // offsets must stay in step with
                     // comboBoxEx_MotorSetting_SelectedIndexChanged.
                     numericTextBox_WorkSpace.Text = (Convert.ToSingle(TextBox_BaseFocalDistance.Text) - 70.1).ToString("F3");
                    break;
                case 1:
                       numericTextBox_WorkSpace.Text = (Convert.ToSingle(TextBox_BaseFocalDistance.Text) - 62.85).ToString("F3");
                    break;
                case 2:
                      numericTextBox_WorkSpace.Text = (Convert.ToSingle(TextBox_BaseFocalDistance.Text) - 68.46).ToString("F3");
                    break;
            }

        }

        private void Adjust_3D_Load(object sender, EventArgs e)
        {
            // Shows the focus value for the initial X, Y and base values once the form is loaded.
            this.calculateFocus();
        }

        private void numericTextBox_Y_TextChanged(object sender, EventArgs e)
        {
            this.calculateFocus();
        }

        private void numericTextBox_X_TextChanged(object sender, EventArgs e)
        {
            this.calculateFocus();
        }


        #endregion

        private void buttonX_Clear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确认清零？", "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                // After confirmation only the focal column is zeroed; the positions stay. Zeroed
                // rows then count as unmeasured in initializeControls and in the export fit.
                for (int i = 0; i < dataGridViewX1.RowCount; i++)
                {

                    dataGridViewX1[1, i].Value = 0;
                }
            }
        }

        private void comboBoxEx_MotorSetting_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each setting fixes the lens spacing and recomputes the working distance, using the
            // same offsets as TextBox_BaseFocalDistance_TextChanged. Any other index changes
            // nothing.
            switch(this.comboBoxEx_MotorSetting.SelectedIndex)
            {
                case 0:
                    numericTextBox_XYLensSpace.Text = "16.99";
                    numericTextBox_WorkSpace.Text = (Convert.ToSingle(TextBox_BaseFocalDistance.Text) - 70.1).ToString("F3");
                    

                    break;
                case 1:
                    numericTextBox_XYLensSpace.Text = "26.14";
                    numericTextBox_WorkSpace.Text = (Convert.ToSingle(TextBox_BaseFocalDistance.Text) - 62.85).ToString("F3");
                    break;
                case 2:
                    numericTextBox_XYLensSpace.Text = "36.85";
                    numericTextBox_WorkSpace.Text = (Convert.ToSingle(TextBox_BaseFocalDistance.Text) - 68.46).ToString("F3");
                    break;
            }
        }

        private void comboBoxEx_CorrectWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevComponents.Editors.ComboItem item = (DevComponents.Editors.ComboItem)this.comboBoxEx_CorrectWidth.SelectedItem;

          
            // The base focal distance is half the selected width divided by the tangent of a fixed
            // angle constant.
            double zValue = Convert.ToDouble(item.Text)/2/Math.Tan(0.3839724354387525);
            
            //MaxDim为校正视野
            TextBox_BaseFocalDistance.Text = zValue.ToString("F3");
        }

        private void checkBoxX_Trigger_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Trigger.Checked == true)
            {
                // Trigger mode starts only after the prompt is confirmed.
                if (MessageBox.Show("请确认是否已清除脱机数据！", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    timer_Foot.Enabled = true;
                    this.checkBox_RecycleMark.Enabled = false;
                    this.button_Mark.Enabled = false;
                }
                else
                {
                    // Unchecking runs this handler again through the else branch, which stops the
                    // timer and re-enables Mark.
                    this.checkBoxX_Trigger.Checked = false;
                }
            }
            else
            {
                // Leaving trigger mode re-enables Mark and cyclic marking directly, without going
                // through setCompentEnable.
                timer_Foot.Enabled = false;
                this.checkBox_RecycleMark.Enabled = true;
                this.button_Mark.Enabled = true;
            }

        }

        private void timer_Foot_Tick(object sender, EventArgs e)
        {
            // 读取状态寄存器
            uint regValue = 0;
            // Runs every 50 ms. A failed register read is ignored and polling simply continues.
            if (m_clsDeviceManager.HM_RegRead_AsUInt(0x7c620008, 6, ref regValue) == 0)
            {
                // Only bit 0x02 of the status value starts a mark.
                if ((regValue & 0x02) == 0x02)
                {
                    // The timer is stopped before the download so later ticks cannot start a
                    // second job. _processDebugHaltMsg turns it back on when the job finishes.
                    timer_Foot.Enabled = false;

                    float motorZ = currentMotorZ;
                    PointF point = new PointF(Convert.ToSingle(numericTextBox_X.Text), Convert.ToSingle(numericTextBox_Y.Text));
                    float radius = Convert.ToSingle(numericTextBox_radius.Text);

                    DoEvenAction(motorZ, point, radius);

                    DownLoadUdmAndRun(binfileStr);



                }
            }
        }




        #region 鼠标是否定义的变量

        // 传送定义

        [Serializable] //对事件自定义参数类
        public class OptionMarkEventArgs : EventArgs
        {
            /// <summary>
            /// These public fields carry the values unchanged from DoEvenAction to each MarkAction
            /// handler.
            /// </summary>
            public float zCoord;
            public PointF tempPoint;
            public float radius;
            public OptionMarkEventArgs(float _zCoord,PointF point ,float radius)
            {
                zCoord = _zCoord;
                tempPoint = point;
                this.radius = radius;
            }
        }

        // 定义一个可以用于绑定事件的委托
        public delegate void ObjectMarkAction(object sender, OptionMarkEventArgs e);

        #endregion
    }
}
