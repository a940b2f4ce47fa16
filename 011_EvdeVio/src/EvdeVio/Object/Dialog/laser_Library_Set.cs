/*
 * Edits a library of Laser records for an owning PreferencesForm. The constructor passes
 * m_laserList to the owner's loading calls, and the list view then shows the laser names.
 * Selecting a name binds that laser to save_laser, and Display_Check_Enable copies its flags and
 * limits into the controls. Every control handler writes straight back into save_laser, so edits
 * reach the in-memory object as they are made. Add, delete and rename go through the owner's
 * Add_Laser and Del_Exist_File. FormClosing rewrites the owner's laser set from m_laserList and
 * reloads the owner's list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GlobalManager;
using CalvaLio;
using System.Collections.Generic;
using OblaTia;

namespace EvdeVio.Object.Dialog
{
    /// <summary>
    /// Form that binds one Laser at a time to its editors. A usable instance needs the two-argument
    /// constructor, and a name from SetUseLaserName before it is shown, because Load and del_Click
    /// read m_stLaserName.
    /// </summary>
    public class laser_Library_Set : Office2007Form
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Designer container holding styleManager1 and errorProvider1; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Owning preferences form that does all file and list work through calls such as
        /// Add_Laser, Del_Exist_File and LaserParameter_File_Ini. It stays null with the
        /// parameterless constructor.
        /// </summary>
        private PreferencesForm father_win = null;
        /// <summary>
        /// Lasers shown in the list view and edited here. List view items are matched to these
        /// entries only by laserName, so the name is the link between the two.
        /// </summary>
        private List<Laser> m_laserList = new List<Laser>();
        /// <summary>
        /// Copy of the list given to the constructor. It is passed to General_Laser_Exist on open
        /// and on close, and its first entry supplies the parameter objects for every laser created
        /// by add_Click.
        /// </summary>
        private List<Laser> m_solidify_Laserlist = new List<Laser>();

        private int Newlaser_Count = 1;
        /// <summary>
        /// Name of the laser in use, set by SetUseLaserName. Load selects it, and del_Click refuses
        /// to delete it.
        /// </summary>
        private string m_stLaserName = null;

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.Controls.ListViewEx listViewEx1;
        private PanelEx panelEx4;
        private TextBoxX textBox_laserName;
        private LabelX labelX7;
        private LabelX labelX8;
        private ButtonX buttonX3;
        private Bar bar1;
        private ButtonItem add;
        private ButtonItem del;
        private StyleManager styleManager1;
        private LabelX labelX4;
        private CheckBoxX checkBoxX_Powerdependsondutycycl;
        private CheckBoxX checkBoxX_FPK_Delay;
        private ComboBoxEx comboBox_ModeSelect;
        private CheckBoxX checkBox_FPK_Length;
        private CheckBoxX checkBox_FPS_CurrentEnable;
        private CheckBoxX ModeEnable;
        private DevComponents.Editors.ComboItem CW_Mode;
        private DevComponents.Editors.ComboItem Current_Fps_Mode;
        private ButtonX button_LaserChange;
        private LabelX File_Position;
        private CheckBoxX checkBoxX_PulseWidth;
        private DevComponents.Editors.ComboItem Digital_FPK_Mode;
        private ButtonX buttonX_Close;
        private TextBoxX textBoxX_MaxFrequency;
        private TextBoxX textBoxX_MinFrequency;
        private LabelX labelX9;
        private TextBoxX textBoxX_MaxWorkCurrent;
        private TextBoxX textBoxX_MinWorkCurrent;
        private LabelX labelX6;
        private LabelX labelX5;
        private LabelX labelX3;
        private LabelX labelX1;
        private LabelX labelX2;
        private ErrorProvider errorProvider1;
        private CheckBoxX checkBoxX_QControl;
        private CheckBoxX checkBoxX_MpModeEnable;
        private DevComponents.Editors.ComboItem comboItem1;
        /// <summary>
        /// Text of textBox_laserName at the moment buttonX3 is clicked. GetLaserName returns it,
        /// and it stays null if the form is closed any other way.
        /// </summary>
        private string m_strLaserName;
        private bool m_bCycleOne, m_bCycleTwo, m_bCWMode, m_bPusleWave, m_bPowerDepends;
        private float m_fPowerMin, m_fPowerMax, m_fFreqMin, m_fFreqMax;
        private float m_fCycleMin, m_fCycleMax;
        private LabelX labelX10;
        private NumericTextBox.NumericTextBox numeric_DutyCycleMax;
        private NumericTextBox.NumericTextBox numeric_DutyCycleMin;
        /// <summary>
        /// Laser currently bound to the editors. Every CheckedChanged, TextChanged and
        /// SelectedIndexChanged handler writes into this object, so it must point at the selected
        /// entry before any control value changes.
        /// </summary>
        private Laser save_laser;
        /// <summary>
        /// Releases the designer container before the base form disposes itself.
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(laser_Library_Set));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonX_Close = new DevComponents.DotNetBar.ButtonX();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.File_Position = new DevComponents.DotNetBar.LabelX();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.add = new DevComponents.DotNetBar.ButtonItem();
            this.del = new DevComponents.DotNetBar.ButtonItem();
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.numeric_DutyCycleMax = new NumericTextBox.NumericTextBox();
            this.numeric_DutyCycleMin = new NumericTextBox.NumericTextBox();
            this.checkBoxX_MpModeEnable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_QControl = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.textBoxX_MaxFrequency = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_MinFrequency = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_MaxWorkCurrent = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_MinWorkCurrent = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxX_PulseWidth = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_LaserChange = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxX_Powerdependsondutycycl = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_FPK_Delay = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.comboBox_ModeSelect = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.CW_Mode = new DevComponents.Editors.ComboItem();
            this.Current_Fps_Mode = new DevComponents.Editors.ComboItem();
            this.Digital_FPK_Mode = new DevComponents.Editors.ComboItem();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_FPK_Length = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_FPS_CurrentEnable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ModeEnable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.textBox_laserName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.listViewEx1 = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.buttonX_Close);
            this.panelEx1.Controls.Add(this.buttonX3);
            this.panelEx1.Controls.Add(this.panelEx2);
            this.errorProvider1.SetError(this.panelEx1, resources.GetString("panelEx1.Error"));
            this.errorProvider1.SetIconAlignment(this.panelEx1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelEx1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panelEx1, ((int)(resources.GetObject("panelEx1.IconPadding"))));
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.Click += new System.EventHandler(this.panelEx1_Click);
            // 
            // buttonX_Close
            // 
            resources.ApplyResources(this.buttonX_Close, "buttonX_Close");
            this.buttonX_Close.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_Close.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.errorProvider1.SetError(this.buttonX_Close, resources.GetString("buttonX_Close.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX_Close, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX_Close.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX_Close, ((int)(resources.GetObject("buttonX_Close.IconPadding"))));
            this.buttonX_Close.Name = "buttonX_Close";
            this.buttonX_Close.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX_Close.Click += new System.EventHandler(this.buttonX_Close_Click);
            // 
            // buttonX3
            // 
            resources.ApplyResources(this.buttonX3, "buttonX3");
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.errorProvider1.SetError(this.buttonX3, resources.GetString("buttonX3.Error"));
            this.errorProvider1.SetIconAlignment(this.buttonX3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonX3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.buttonX3, ((int)(resources.GetObject("buttonX3.IconPadding"))));
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX3.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panelEx2
            // 
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx2.Controls.Add(this.File_Position);
            this.panelEx2.Controls.Add(this.bar1);
            this.panelEx2.Controls.Add(this.panelEx4);
            this.panelEx2.Controls.Add(this.listViewEx1);
            this.errorProvider1.SetError(this.panelEx2, resources.GetString("panelEx2.Error"));
            this.errorProvider1.SetIconAlignment(this.panelEx2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelEx2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panelEx2, ((int)(resources.GetObject("panelEx2.IconPadding"))));
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            // 
            // File_Position
            // 
            resources.ApplyResources(this.File_Position, "File_Position");
            // 
            // 
            // 
            this.File_Position.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.File_Position, resources.GetString("File_Position.Error"));
            this.errorProvider1.SetIconAlignment(this.File_Position, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("File_Position.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.File_Position, ((int)(resources.GetObject("File_Position.IconPadding"))));
            this.File_Position.Name = "File_Position";
            this.File_Position.WordWrap = true;
            // 
            // bar1
            // 
            resources.ApplyResources(this.bar1, "bar1");
            this.bar1.AntiAlias = true;
            this.errorProvider1.SetError(this.bar1, resources.GetString("bar1.Error"));
            this.errorProvider1.SetIconAlignment(this.bar1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bar1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.bar1, ((int)(resources.GetObject("bar1.IconPadding"))));
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.add,
            this.del});
            this.bar1.Name = "bar1";
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar1.TabStop = false;
            // 
            // add
            // 
            resources.ApplyResources(this.add, "add");
            this.add.Icon = ((System.Drawing.Icon)(resources.GetObject("add.Icon")));
            this.add.Name = "add";
            this.add.Click += new System.EventHandler(this.add_Click);
            // 
            // del
            // 
            resources.ApplyResources(this.del, "del");
            this.del.Icon = ((System.Drawing.Icon)(resources.GetObject("del.Icon")));
            this.del.Name = "del";
            this.del.Click += new System.EventHandler(this.del_Click);
            // 
            // panelEx4
            // 
            resources.ApplyResources(this.panelEx4, "panelEx4");
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx4.Controls.Add(this.labelX10);
            this.panelEx4.Controls.Add(this.numeric_DutyCycleMax);
            this.panelEx4.Controls.Add(this.numeric_DutyCycleMin);
            this.panelEx4.Controls.Add(this.checkBoxX_MpModeEnable);
            this.panelEx4.Controls.Add(this.checkBoxX_QControl);
            this.panelEx4.Controls.Add(this.textBoxX_MaxFrequency);
            this.panelEx4.Controls.Add(this.textBoxX_MinFrequency);
            this.panelEx4.Controls.Add(this.labelX9);
            this.panelEx4.Controls.Add(this.textBoxX_MaxWorkCurrent);
            this.panelEx4.Controls.Add(this.textBoxX_MinWorkCurrent);
            this.panelEx4.Controls.Add(this.labelX6);
            this.panelEx4.Controls.Add(this.labelX5);
            this.panelEx4.Controls.Add(this.labelX3);
            this.panelEx4.Controls.Add(this.labelX1);
            this.panelEx4.Controls.Add(this.labelX2);
            this.panelEx4.Controls.Add(this.checkBoxX_PulseWidth);
            this.panelEx4.Controls.Add(this.button_LaserChange);
            this.panelEx4.Controls.Add(this.checkBoxX_Powerdependsondutycycl);
            this.panelEx4.Controls.Add(this.checkBoxX_FPK_Delay);
            this.panelEx4.Controls.Add(this.comboBox_ModeSelect);
            this.panelEx4.Controls.Add(this.labelX4);
            this.panelEx4.Controls.Add(this.checkBox_FPK_Length);
            this.panelEx4.Controls.Add(this.checkBox_FPS_CurrentEnable);
            this.panelEx4.Controls.Add(this.ModeEnable);
            this.panelEx4.Controls.Add(this.textBox_laserName);
            this.panelEx4.Controls.Add(this.labelX7);
            this.panelEx4.Controls.Add(this.labelX8);
            this.errorProvider1.SetError(this.panelEx4, resources.GetString("panelEx4.Error"));
            this.errorProvider1.SetIconAlignment(this.panelEx4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelEx4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panelEx4, ((int)(resources.GetObject("panelEx4.IconPadding"))));
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx4.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            // 
            // labelX10
            // 
            resources.ApplyResources(this.labelX10, "labelX10");
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX10, resources.GetString("labelX10.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX10.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX10, ((int)(resources.GetObject("labelX10.IconPadding"))));
            this.labelX10.Name = "labelX10";
            // 
            // numeric_DutyCycleMax
            // 
            resources.ApplyResources(this.numeric_DutyCycleMax, "numeric_DutyCycleMax");
            this.numeric_DutyCycleMax.AllowEmptyText = false;
            this.numeric_DutyCycleMax.AllowEqualToMaximumLimit = true;
            this.numeric_DutyCycleMax.AllowEqualToMinimumLimit = true;
            this.numeric_DutyCycleMax.AllowIntegersOnly = false;
            this.numeric_DutyCycleMax.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.numeric_DutyCycleMax, resources.GetString("numeric_DutyCycleMax.Error"));
            this.numeric_DutyCycleMax.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.numeric_DutyCycleMax, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numeric_DutyCycleMax.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.numeric_DutyCycleMax, ((int)(resources.GetObject("numeric_DutyCycleMax.IconPadding"))));
            this.numeric_DutyCycleMax.MaximumAllowed = 100F;
            this.numeric_DutyCycleMax.MinimumAllowed = 0F;
            this.numeric_DutyCycleMax.Name = "numeric_DutyCycleMax";
            this.numeric_DutyCycleMax.NegativeNotAllowed = true;
            this.numeric_DutyCycleMax.ShowErrorMessageAtTextChange = true;
            this.numeric_DutyCycleMax.ShowScientificNotations = false;
            this.numeric_DutyCycleMax.ShowWatermarkText = true;
            this.numeric_DutyCycleMax.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_DutyCycleMax.TextBoxValue = 100F;
            this.numeric_DutyCycleMax.TextFormat = "g5";
            this.numeric_DutyCycleMax.Tooltip = "";
            this.numeric_DutyCycleMax.WatermarkText = "";
            this.numeric_DutyCycleMax.ZeroNotAllowed = false;
            this.numeric_DutyCycleMax.TextChanged += new System.EventHandler(this.numeric_DutyCycleMax_TextChanged);
            // 
            // numeric_DutyCycleMin
            // 
            resources.ApplyResources(this.numeric_DutyCycleMin, "numeric_DutyCycleMin");
            this.numeric_DutyCycleMin.AllowEmptyText = false;
            this.numeric_DutyCycleMin.AllowEqualToMaximumLimit = true;
            this.numeric_DutyCycleMin.AllowEqualToMinimumLimit = true;
            this.numeric_DutyCycleMin.AllowIntegersOnly = false;
            this.numeric_DutyCycleMin.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider1.SetError(this.numeric_DutyCycleMin, resources.GetString("numeric_DutyCycleMin.Error"));
            this.numeric_DutyCycleMin.ErrorMessageShowingDelay = 500;
            this.errorProvider1.SetIconAlignment(this.numeric_DutyCycleMin, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numeric_DutyCycleMin.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.numeric_DutyCycleMin, ((int)(resources.GetObject("numeric_DutyCycleMin.IconPadding"))));
            this.numeric_DutyCycleMin.MaximumAllowed = 100F;
            this.numeric_DutyCycleMin.MinimumAllowed = 0F;
            this.numeric_DutyCycleMin.Name = "numeric_DutyCycleMin";
            this.numeric_DutyCycleMin.NegativeNotAllowed = true;
            this.numeric_DutyCycleMin.ShowErrorMessageAtTextChange = true;
            this.numeric_DutyCycleMin.ShowScientificNotations = false;
            this.numeric_DutyCycleMin.ShowWatermarkText = true;
            this.numeric_DutyCycleMin.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            this.numeric_DutyCycleMin.TextBoxValue = 0F;
            this.numeric_DutyCycleMin.TextFormat = "g5";
            this.numeric_DutyCycleMin.Tooltip = "";
            this.numeric_DutyCycleMin.WatermarkText = "";
            this.numeric_DutyCycleMin.ZeroNotAllowed = false;
            this.numeric_DutyCycleMin.TextChanged += new System.EventHandler(this.numeric_DutyCycleMin_TextChanged);
            // 
            // checkBoxX_MpModeEnable
            // 
            resources.ApplyResources(this.checkBoxX_MpModeEnable, "checkBoxX_MpModeEnable");
            // 
            // 
            // 
            this.checkBoxX_MpModeEnable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBoxX_MpModeEnable, resources.GetString("checkBoxX_MpModeEnable.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBoxX_MpModeEnable, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxX_MpModeEnable.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBoxX_MpModeEnable, ((int)(resources.GetObject("checkBoxX_MpModeEnable.IconPadding"))));
            this.checkBoxX_MpModeEnable.Name = "checkBoxX_MpModeEnable";
            this.checkBoxX_MpModeEnable.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxX_MpModeEnable.CheckedChanged += new System.EventHandler(this.checkBoxX_MpModeEnable_CheckedChanged);
            // 
            // checkBoxX_QControl
            // 
            resources.ApplyResources(this.checkBoxX_QControl, "checkBoxX_QControl");
            // 
            // 
            // 
            this.checkBoxX_QControl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBoxX_QControl, resources.GetString("checkBoxX_QControl.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBoxX_QControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxX_QControl.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBoxX_QControl, ((int)(resources.GetObject("checkBoxX_QControl.IconPadding"))));
            this.checkBoxX_QControl.Name = "checkBoxX_QControl";
            this.checkBoxX_QControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxX_QControl.CheckedChanged += new System.EventHandler(this.checkBoxX_QControl_CheckedChanged);
            // 
            // textBoxX_MaxFrequency
            // 
            // 
            // 
            // 
            this.textBoxX_MaxFrequency.Border.Class = "TextBoxBorder";
            this.textBoxX_MaxFrequency.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_MaxFrequency, "textBoxX_MaxFrequency");
            // 
            // 
            // 
            this.textBoxX_MaxFrequency.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_MaxFrequency.ButtonCustom.DisplayPosition")));
            this.textBoxX_MaxFrequency.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MaxFrequency.ButtonCustom.Image")));
            this.textBoxX_MaxFrequency.ButtonCustom.Text = resources.GetString("textBoxX_MaxFrequency.ButtonCustom.Text");
            // 
            // 
            // 
            this.textBoxX_MaxFrequency.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_MaxFrequency.ButtonCustom2.DisplayPosition")));
            this.textBoxX_MaxFrequency.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MaxFrequency.ButtonCustom2.Image")));
            this.textBoxX_MaxFrequency.ButtonCustom2.Text = resources.GetString("textBoxX_MaxFrequency.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_MaxFrequency, resources.GetString("textBoxX_MaxFrequency.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_MaxFrequency, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_MaxFrequency.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_MaxFrequency, ((int)(resources.GetObject("textBoxX_MaxFrequency.IconPadding"))));
            this.textBoxX_MaxFrequency.Name = "textBoxX_MaxFrequency";
            this.textBoxX_MaxFrequency.TextChanged += new System.EventHandler(this.textBoxX_MaxFrequency_TextChanged);
            this.textBoxX_MaxFrequency.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_MaxFrequency_KeyPress);
            // 
            // textBoxX_MinFrequency
            // 
            // 
            // 
            // 
            this.textBoxX_MinFrequency.Border.Class = "TextBoxBorder";
            this.textBoxX_MinFrequency.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_MinFrequency, "textBoxX_MinFrequency");
            // 
            // 
            // 
            this.textBoxX_MinFrequency.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_MinFrequency.ButtonCustom.DisplayPosition")));
            this.textBoxX_MinFrequency.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MinFrequency.ButtonCustom.Image")));
            this.textBoxX_MinFrequency.ButtonCustom.Text = resources.GetString("textBoxX_MinFrequency.ButtonCustom.Text");
            // 
            // 
            // 
            this.textBoxX_MinFrequency.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_MinFrequency.ButtonCustom2.DisplayPosition")));
            this.textBoxX_MinFrequency.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MinFrequency.ButtonCustom2.Image")));
            this.textBoxX_MinFrequency.ButtonCustom2.Text = resources.GetString("textBoxX_MinFrequency.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_MinFrequency, resources.GetString("textBoxX_MinFrequency.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_MinFrequency, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_MinFrequency.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_MinFrequency, ((int)(resources.GetObject("textBoxX_MinFrequency.IconPadding"))));
            this.textBoxX_MinFrequency.Name = "textBoxX_MinFrequency";
            this.textBoxX_MinFrequency.TextChanged += new System.EventHandler(this.textBoxX_MinFrequency_TextChanged);
            this.textBoxX_MinFrequency.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_MinFrequency_KeyPress);
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX9, resources.GetString("labelX9.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX9.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX9, ((int)(resources.GetObject("labelX9.IconPadding"))));
            this.labelX9.Name = "labelX9";
            // 
            // textBoxX_MaxWorkCurrent
            // 
            // 
            // 
            // 
            this.textBoxX_MaxWorkCurrent.Border.Class = "TextBoxBorder";
            this.textBoxX_MaxWorkCurrent.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_MaxWorkCurrent, "textBoxX_MaxWorkCurrent");
            // 
            // 
            // 
            this.textBoxX_MaxWorkCurrent.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_MaxWorkCurrent.ButtonCustom.DisplayPosition")));
            this.textBoxX_MaxWorkCurrent.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MaxWorkCurrent.ButtonCustom.Image")));
            this.textBoxX_MaxWorkCurrent.ButtonCustom.Text = resources.GetString("textBoxX_MaxWorkCurrent.ButtonCustom.Text");
            // 
            // 
            // 
            this.textBoxX_MaxWorkCurrent.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_MaxWorkCurrent.ButtonCustom2.DisplayPosition")));
            this.textBoxX_MaxWorkCurrent.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MaxWorkCurrent.ButtonCustom2.Image")));
            this.textBoxX_MaxWorkCurrent.ButtonCustom2.Text = resources.GetString("textBoxX_MaxWorkCurrent.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_MaxWorkCurrent, resources.GetString("textBoxX_MaxWorkCurrent.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_MaxWorkCurrent, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_MaxWorkCurrent.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_MaxWorkCurrent, ((int)(resources.GetObject("textBoxX_MaxWorkCurrent.IconPadding"))));
            this.textBoxX_MaxWorkCurrent.Name = "textBoxX_MaxWorkCurrent";
            this.textBoxX_MaxWorkCurrent.TextChanged += new System.EventHandler(this.textBoxX_MaxWorkCurrent_TextChanged);
            this.textBoxX_MaxWorkCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_MaxWorkCurrent_KeyPress);
            // 
            // textBoxX_MinWorkCurrent
            // 
            // 
            // 
            // 
            this.textBoxX_MinWorkCurrent.Border.Class = "TextBoxBorder";
            this.textBoxX_MinWorkCurrent.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX_MinWorkCurrent, "textBoxX_MinWorkCurrent");
            // 
            // 
            // 
            this.textBoxX_MinWorkCurrent.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX_MinWorkCurrent.ButtonCustom.DisplayPosition")));
            this.textBoxX_MinWorkCurrent.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MinWorkCurrent.ButtonCustom.Image")));
            this.textBoxX_MinWorkCurrent.ButtonCustom.Text = resources.GetString("textBoxX_MinWorkCurrent.ButtonCustom.Text");
            // 
            // 
            // 
            this.textBoxX_MinWorkCurrent.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX_MinWorkCurrent.ButtonCustom2.DisplayPosition")));
            this.textBoxX_MinWorkCurrent.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX_MinWorkCurrent.ButtonCustom2.Image")));
            this.textBoxX_MinWorkCurrent.ButtonCustom2.Text = resources.GetString("textBoxX_MinWorkCurrent.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBoxX_MinWorkCurrent, resources.GetString("textBoxX_MinWorkCurrent.Error"));
            this.errorProvider1.SetIconAlignment(this.textBoxX_MinWorkCurrent, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxX_MinWorkCurrent.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxX_MinWorkCurrent, ((int)(resources.GetObject("textBoxX_MinWorkCurrent.IconPadding"))));
            this.textBoxX_MinWorkCurrent.Name = "textBoxX_MinWorkCurrent";
            this.textBoxX_MinWorkCurrent.TextChanged += new System.EventHandler(this.textBoxX_MinWorkCurrent_TextChanged);
            this.textBoxX_MinWorkCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX_MinWorkCurrent_KeyPress);
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX6, resources.GetString("labelX6.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX6.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX6, ((int)(resources.GetObject("labelX6.IconPadding"))));
            this.labelX6.Name = "labelX6";
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX5, resources.GetString("labelX5.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX5, ((int)(resources.GetObject("labelX5.IconPadding"))));
            this.labelX5.Name = "labelX5";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX3, resources.GetString("labelX3.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX3, ((int)(resources.GetObject("labelX3.IconPadding"))));
            this.labelX3.Name = "labelX3";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX1, resources.GetString("labelX1.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX1, ((int)(resources.GetObject("labelX1.IconPadding"))));
            this.labelX1.Name = "labelX1";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX2, resources.GetString("labelX2.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX2, ((int)(resources.GetObject("labelX2.IconPadding"))));
            this.labelX2.Name = "labelX2";
            // 
            // checkBoxX_PulseWidth
            // 
            resources.ApplyResources(this.checkBoxX_PulseWidth, "checkBoxX_PulseWidth");
            // 
            // 
            // 
            this.checkBoxX_PulseWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBoxX_PulseWidth, resources.GetString("checkBoxX_PulseWidth.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBoxX_PulseWidth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxX_PulseWidth.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBoxX_PulseWidth, ((int)(resources.GetObject("checkBoxX_PulseWidth.IconPadding"))));
            this.checkBoxX_PulseWidth.Name = "checkBoxX_PulseWidth";
            this.checkBoxX_PulseWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxX_PulseWidth.CheckedChanged += new System.EventHandler(this.checkBoxX_PulseWidth_CheckedChanged);
            // 
            // button_LaserChange
            // 
            resources.ApplyResources(this.button_LaserChange, "button_LaserChange");
            this.button_LaserChange.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_LaserChange.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.errorProvider1.SetError(this.button_LaserChange, resources.GetString("button_LaserChange.Error"));
            this.errorProvider1.SetIconAlignment(this.button_LaserChange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button_LaserChange.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.button_LaserChange, ((int)(resources.GetObject("button_LaserChange.IconPadding"))));
            this.button_LaserChange.Name = "button_LaserChange";
            this.button_LaserChange.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.button_LaserChange.Click += new System.EventHandler(this.button_LaserChange_Click);
            // 
            // checkBoxX_Powerdependsondutycycl
            // 
            resources.ApplyResources(this.checkBoxX_Powerdependsondutycycl, "checkBoxX_Powerdependsondutycycl");
            // 
            // 
            // 
            this.checkBoxX_Powerdependsondutycycl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBoxX_Powerdependsondutycycl, resources.GetString("checkBoxX_Powerdependsondutycycl.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBoxX_Powerdependsondutycycl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxX_Powerdependsondutycycl.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBoxX_Powerdependsondutycycl, ((int)(resources.GetObject("checkBoxX_Powerdependsondutycycl.IconPadding"))));
            this.checkBoxX_Powerdependsondutycycl.Name = "checkBoxX_Powerdependsondutycycl";
            this.checkBoxX_Powerdependsondutycycl.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxX_Powerdependsondutycycl.CheckedChanged += new System.EventHandler(this.checkBoxX_Power_depends_on_duty_cycle_CheckedChanged);
            // 
            // checkBoxX_FPK_Delay
            // 
            resources.ApplyResources(this.checkBoxX_FPK_Delay, "checkBoxX_FPK_Delay");
            // 
            // 
            // 
            this.checkBoxX_FPK_Delay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBoxX_FPK_Delay, resources.GetString("checkBoxX_FPK_Delay.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBoxX_FPK_Delay, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxX_FPK_Delay.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBoxX_FPK_Delay, ((int)(resources.GetObject("checkBoxX_FPK_Delay.IconPadding"))));
            this.checkBoxX_FPK_Delay.Name = "checkBoxX_FPK_Delay";
            this.checkBoxX_FPK_Delay.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxX_FPK_Delay.CheckedChanged += new System.EventHandler(this.checkBoxX_FPK_Delay_CheckedChanged);
            // 
            // comboBox_ModeSelect
            // 
            resources.ApplyResources(this.comboBox_ModeSelect, "comboBox_ModeSelect");
            this.comboBox_ModeSelect.DisplayMember = "Text";
            this.comboBox_ModeSelect.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_ModeSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.comboBox_ModeSelect, resources.GetString("comboBox_ModeSelect.Error"));
            this.comboBox_ModeSelect.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.comboBox_ModeSelect, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox_ModeSelect.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.comboBox_ModeSelect, ((int)(resources.GetObject("comboBox_ModeSelect.IconPadding"))));
            this.comboBox_ModeSelect.Items.AddRange(new object[] {
            this.comboItem1,
            this.CW_Mode,
            this.Current_Fps_Mode,
            this.Digital_FPK_Mode});
            this.comboBox_ModeSelect.Name = "comboBox_ModeSelect";
            this.comboBox_ModeSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.comboBox_ModeSelect.SelectedIndexChanged += new System.EventHandler(this.comboBox_ModeSelect_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            resources.ApplyResources(this.comboItem1, "comboItem1");
            // 
            // CW_Mode
            // 
            resources.ApplyResources(this.CW_Mode, "CW_Mode");
            // 
            // Current_Fps_Mode
            // 
            resources.ApplyResources(this.Current_Fps_Mode, "Current_Fps_Mode");
            // 
            // Digital_FPK_Mode
            // 
            resources.ApplyResources(this.Digital_FPK_Mode, "Digital_FPK_Mode");
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX4, resources.GetString("labelX4.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX4, ((int)(resources.GetObject("labelX4.IconPadding"))));
            this.labelX4.Name = "labelX4";
            // 
            // checkBox_FPK_Length
            // 
            resources.ApplyResources(this.checkBox_FPK_Length, "checkBox_FPK_Length");
            // 
            // 
            // 
            this.checkBox_FPK_Length.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBox_FPK_Length, resources.GetString("checkBox_FPK_Length.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBox_FPK_Length, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBox_FPK_Length.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBox_FPK_Length, ((int)(resources.GetObject("checkBox_FPK_Length.IconPadding"))));
            this.checkBox_FPK_Length.Name = "checkBox_FPK_Length";
            this.checkBox_FPK_Length.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBox_FPK_Length.CheckedChanged += new System.EventHandler(this.checkBox_FPK_Length_CheckedChanged);
            // 
            // checkBox_FPS_CurrentEnable
            // 
            resources.ApplyResources(this.checkBox_FPS_CurrentEnable, "checkBox_FPS_CurrentEnable");
            // 
            // 
            // 
            this.checkBox_FPS_CurrentEnable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.checkBox_FPS_CurrentEnable, resources.GetString("checkBox_FPS_CurrentEnable.Error"));
            this.errorProvider1.SetIconAlignment(this.checkBox_FPS_CurrentEnable, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBox_FPS_CurrentEnable.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.checkBox_FPS_CurrentEnable, ((int)(resources.GetObject("checkBox_FPS_CurrentEnable.IconPadding"))));
            this.checkBox_FPS_CurrentEnable.Name = "checkBox_FPS_CurrentEnable";
            this.checkBox_FPS_CurrentEnable.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBox_FPS_CurrentEnable.CheckedChanged += new System.EventHandler(this.checkBox_FPS_CurrentEnable_CheckedChanged);
            // 
            // ModeEnable
            // 
            resources.ApplyResources(this.ModeEnable, "ModeEnable");
            // 
            // 
            // 
            this.ModeEnable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.ModeEnable, resources.GetString("ModeEnable.Error"));
            this.errorProvider1.SetIconAlignment(this.ModeEnable, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ModeEnable.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.ModeEnable, ((int)(resources.GetObject("ModeEnable.IconPadding"))));
            this.ModeEnable.Name = "ModeEnable";
            this.ModeEnable.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ModeEnable.CheckedChanged += new System.EventHandler(this.ModeEnable_CheckedChanged);
            // 
            // textBox_laserName
            // 
            // 
            // 
            // 
            this.textBox_laserName.Border.Class = "TextBoxBorder";
            this.textBox_laserName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBox_laserName, "textBox_laserName");
            // 
            // 
            // 
            this.textBox_laserName.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBox_laserName.ButtonCustom.DisplayPosition")));
            this.textBox_laserName.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBox_laserName.ButtonCustom.Image")));
            this.textBox_laserName.ButtonCustom.Text = resources.GetString("textBox_laserName.ButtonCustom.Text");
            // 
            // 
            // 
            this.textBox_laserName.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBox_laserName.ButtonCustom2.DisplayPosition")));
            this.textBox_laserName.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBox_laserName.ButtonCustom2.Image")));
            this.textBox_laserName.ButtonCustom2.Text = resources.GetString("textBox_laserName.ButtonCustom2.Text");
            this.errorProvider1.SetError(this.textBox_laserName, resources.GetString("textBox_laserName.Error"));
            this.errorProvider1.SetIconAlignment(this.textBox_laserName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox_laserName.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBox_laserName, ((int)(resources.GetObject("textBox_laserName.IconPadding"))));
            this.textBox_laserName.Name = "textBox_laserName";
            this.textBox_laserName.TextChanged += new System.EventHandler(this.textBox_laserName_TextChanged);
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX7, resources.GetString("labelX7.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX7.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX7, ((int)(resources.GetObject("labelX7.IconPadding"))));
            this.labelX7.Name = "labelX7";
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.labelX8, resources.GetString("labelX8.Error"));
            this.errorProvider1.SetIconAlignment(this.labelX8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelX8.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelX8, ((int)(resources.GetObject("labelX8.IconPadding"))));
            this.labelX8.Name = "labelX8";
            // 
            // listViewEx1
            // 
            resources.ApplyResources(this.listViewEx1, "listViewEx1");
            // 
            // 
            // 
            this.listViewEx1.Border.Class = "ListViewBorder";
            this.listViewEx1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.errorProvider1.SetError(this.listViewEx1, resources.GetString("listViewEx1.Error"));
            this.listViewEx1.HideSelection = false;
            this.errorProvider1.SetIconAlignment(this.listViewEx1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listViewEx1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.listViewEx1, ((int)(resources.GetObject("listViewEx1.IconPadding"))));
            this.listViewEx1.MultiSelect = false;
            this.listViewEx1.Name = "listViewEx1";
            this.listViewEx1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewEx1.TileSize = new System.Drawing.Size(128, 18);
            this.listViewEx1.UseCompatibleStateImageBehavior = false;
            this.listViewEx1.View = System.Windows.Forms.View.Tile;
            this.listViewEx1.SelectedIndexChanged += new System.EventHandler(this.listViewEx1_SelectedIndexChanged);
            this.listViewEx1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewEx1_MouseUp);
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerColorTint = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2007Blue;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(163)))), ((int)(((byte)(26))))));
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // laser_Library_Set
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(233)))), ((int)(((byte)(254)))));
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "laser_Library_Set";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.laser_Library_Set_FormClosing);
            this.Load += new System.EventHandler(this.laser_Library_Set_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        /// <summary>
        /// Designer constructor. father_win and save_laser stay null here, and the handlers that
        /// use them depend on the other constructor.
        /// </summary>
        public laser_Library_Set()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the library through the owner in a fixed order: LaserParameter_Ducument_Exist,
        /// then General_Laser_Exist with the copied list, then LaserParameter_File_Ini with
        /// m_laserList. FormClosing repeats the same sequence.
        /// </summary>
        public laser_Library_Set(List<Laser> listLaser, PreferencesForm ft)
        {
            InitializeComponent();

            // Copies the entries into a separate list, so later adds or removes on the caller's
            // list do not change m_solidify_Laserlist's membership.
            foreach(Laser laser in listLaser)
            {
                m_solidify_Laserlist.Add(laser);
            }
            father_win = ft;
            father_win.LaserParameter_Ducument_Exist();
            father_win.General_Laser_Exist(m_solidify_Laserlist);
            father_win.LaserParameter_File_Ini(m_laserList);

            // Needs at least one laser after loading, because an empty m_laserList throws here.
            // This is only a starting value: selecting item 0 below raises SelectedIndexChanged,
            // which rebinds save_laser by name.
            save_laser = m_laserList[0];
            Refresh_Listview();

            // The list view sorts ascending, so item 0 is the alphabetically first name and need
            // not be m_laserList[0]. Selecting it shows that laser in the editors.
            listViewEx1.Items[0].Selected = true;
            listViewEx1.Items[0].Focused = true;
            listViewEx1.Items[0].EnsureVisible();
        }

        /// <summary>
        /// Must be called before the form loads. The name is looked up in Load and guarded in
        /// del_Click.
        /// </summary>
        public void SetUseLaserName(string stLaserName)
        {
            m_stLaserName = stLaserName;
        }

        /// <summary>
        /// Attaches drag handling to the form's own mouse events. It runs from panelEx1_Click, so
        /// dragging becomes available only after that panel has been clicked.
        /// </summary>
        private void InitializeEasyMove()
        {
            isInMove = false;
            this.MouseDown += new MouseEventHandler(EasyMove_MouseDown);
            this.MouseUp += new MouseEventHandler(EasyMove_MouseUp);
            this.MouseMove += new MouseEventHandler(EasyMove_MouseMove);
        }
        /// <summary>
        /// Drags the window by the mouse offset in screen coordinates. For example, a press at
        /// (100,50) and a move to (110,60) shift the form by (10,10). A move that changes neither X
        /// nor Y returns before oldPoint is updated.
        /// </summary>
        private void EasyMove_MouseMove(object sender, MouseEventArgs e)
        {
            if (isInMove == false)
                return;

            Point poPoint = this.PointToScreen(e.Location);
            if (poPoint.X == oldPoint.X && poPoint.Y == oldPoint.Y)
                return;

            // Both points are in screen coordinates because the form moves under the cursor;
            // client coordinates would shift with the form and give wrong offsets.
            this.Location = new Point(this.Location.X + poPoint.X - oldPoint.X, this.Location.Y + poPoint.Y - oldPoint.Y);
            oldPoint = poPoint;
        }

        private void EasyMove_MouseUp(object sender, MouseEventArgs e)
        {
            isInMove = false;
        }

        /// <summary>
        /// Records the press point in screen coordinates as the base for the first move.
        /// </summary>
        private void EasyMove_MouseDown(object sender, MouseEventArgs e)
        {
            isInMove = true;
            oldPoint = this.PointToScreen(e.Location);

        }

        /// <summary>
        /// Last cursor position in screen coordinates during a drag. isInMove is true between
        /// MouseDown and MouseUp.
        /// </summary>
        private Point oldPoint;
        private bool isInMove;
        private void panelEx1_Click(object sender, EventArgs e)
        {
            InitializeEasyMove();
        }

        /// <summary>
        /// Close runs FormClosing, which writes the laser set back through the owner, before the
        /// typed name is captured. Setting DialogResult to OK afterwards is what separates this
        /// button from buttonX_Close, which does not set OK and leaves the name null.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
            m_strLaserName = textBox_laserName.Text;

            DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Mode selection is editable only when ModeEnable is checked. Otherwise index 0 is forced,
        /// and the SelectedIndexChanged handler ignores it because ModeEnable is unchecked.
        /// </summary>
        private void laser_Library_Set_Load(object sender, EventArgs e)
        {
            if (!ModeEnable.Checked)
            {
                comboBox_ModeSelect.SelectedIndex = 0;
                comboBox_ModeSelect.Enabled = false;
            }

            this.CenterToParent();

            // FindItemWithText returns the first item whose text starts with m_stLaserName. If
            // nothing matches, IndexOf gives -1 and the indexer below throws, so the in-use name
            // has to be in the list.
            ListViewItem fiList = listViewEx1.FindItemWithText(m_stLaserName);
            int nIndex = listViewEx1.Items.IndexOf(fiList);
            listViewEx1.Items[nIndex].Selected = true;
            listViewEx1.FocusedItem = fiList;
        }

        /// <summary>
        /// Returns the name captured by buttonClose_Click, or null when the form was closed by
        /// another path.
        /// </summary>
        public string GetLaserName()
        {
            return m_strLaserName;
        }

        public bool GeCycleOne()
        {
            return m_bCycleOne;
        }

        public bool GetCycleTwo()
        {
            return m_bCycleTwo;
        }

        public bool GetCWMode()
        {
            return m_bCWMode;
        }

        public bool GetPusleWave()
        {
            return m_bPusleWave;
        }

        public bool GetPowerDepends()
        {
            return m_bPowerDepends;
        }

        public float GetPowerMin()
        {
            return m_fPowerMin;
        }

        public float GetPowerMax()
        {
            return m_fPowerMax;
        }

        public float GetFreqMin()
        {
            return m_fFreqMin;
        }

        public float GetFreqMax()
        {
            return m_fFreqMax;
        }

        public float GetCycleMin()
        {
            return m_fCycleMin;
        }

        public float GetCycleMax()
        {
            return m_fCycleMax;
        }

        /// <summary>
        /// Like the other checkbox handlers, this copies the check state into save_laser.
        /// Display_Check_Enable sets these boxes too, so showing a laser can raise these handlers,
        /// which write that laser's own values back.
        /// </summary>
        private void checkBox_FPS_CurrentEnable_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBox_FPS_CurrentEnable.Checked)
            {
                save_laser.FPSCurrentEnable = true;
            }
            else
            {
               save_laser.FPSCurrentEnable = false;
            }
            
        }

        private void checkBox_FPK_Length_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_FPK_Length.Checked)
            {
                save_laser.FPKLengthEnable = true;
            }
            else
            {
                save_laser.FPKLengthEnable = false;
            }
        }

        private void checkBoxX_FPK_Delay_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_FPK_Delay.Checked)
            {
                save_laser.FPKDelayEnable = true;
            }
            else
            {
                save_laser.FPKDelayEnable = false;
            }
        }

        /// <summary>
        /// Unchecking clears all three mode flags, so a laser with ModeEnable off keeps no CW, FPS
        /// or FPK mode. Checking only enables the combo and leaves the flags to
        /// comboBox_ModeSelect.
        /// </summary>
        private void ModeEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (ModeEnable.Checked)
            {
                comboBox_ModeSelect.Enabled = true;
            }
            else
            {
                comboBox_ModeSelect.Enabled = false;

                save_laser.current_FPS_ModeEnable = false;
                save_laser.cwModeEnable = false;
                save_laser.Digital_FPKModeEnable = false;
            }
            
        }

        /// <summary>
        /// Index 0 clears every mode, 1 sets cwModeEnable, 2 sets current_FPS_ModeEnable and 3 sets
        /// Digital_FPKModeEnable. Indexes 1 to 3 set exactly one flag. Changes are ignored while
        /// ModeEnable is unchecked.
        /// </summary>
        private void comboBox_ModeSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(ModeEnable.Checked)
            {
                if(comboBox_ModeSelect.SelectedIndex == 0)
                {
                    save_laser.cwModeEnable = false;
                    save_laser.current_FPS_ModeEnable = false;
                    save_laser.Digital_FPKModeEnable = false;
                }
                else if (comboBox_ModeSelect.SelectedIndex == 1)
                {
                    save_laser.cwModeEnable = true;
                    save_laser.current_FPS_ModeEnable = false;
                    save_laser.Digital_FPKModeEnable = false;
                }
                else if (comboBox_ModeSelect.SelectedIndex == 2)
                {
                    save_laser.cwModeEnable = false;
                    save_laser.current_FPS_ModeEnable = true;
                    save_laser.Digital_FPKModeEnable = false;
                }
                else if (comboBox_ModeSelect.SelectedIndex == 3)
                {
                    save_laser.cwModeEnable = false;
                    save_laser.current_FPS_ModeEnable = false;
                    save_laser.Digital_FPKModeEnable = true;
                }
            }
        }

        private void checkBoxX_Power_depends_on_duty_cycle_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_Powerdependsondutycycl.Checked)
            {
                save_laser.PowerdependsondutycyclMode = true;
            }
            else
            {
                save_laser.PowerdependsondutycyclMode = false;
            }

        }

        private void checkBoxX_PulseWidth_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_PulseWidth.Checked)
            {
                save_laser.pulseWidthEnable = true;
            }
            else
            {
                save_laser.pulseWidthEnable = false;
            }
        }

        private void checkBoxX_Standby_PulsePeriod_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBoxX_Standby_PulseWidth_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBoxX_Simmer_Current_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Binds the selected item to save_laser by comparing its text with each laserName.
        /// Deselection also raises this event with no selected items, and then nothing changes.
        /// With duplicate names each match is displayed in turn, and the last one stays bound.
        /// </summary>
        private void listViewEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            try
            {
                if (listViewEx1.SelectedItems.Count > 0)
                {
                    foreach (Laser laser in m_laserList)
                    {
                        if (laser.laserName == listViewEx1.Items[listViewEx1.SelectedItems[0].Index].SubItems[0].Text)
                        {
                            save_laser = laser;
                            Display_Check_Enable(save_laser);
                            textBox_laserName.Clear();
                            textBox_laserName.Text = save_laser.laserName;

                            // Editable lasers show their .Ini path under the application folder;
                            // for example, a laser named NewLaser2 gives LaserInfo\NewLaser2.Ini
                            // there. Lasers marked NoChange show a blank location.
                            if(!save_laser.NoChange)
                            {
                                string FilePosition = "Location:" + AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "LaserInfo\\" + save_laser.laserName + ".Ini";
                                File_Position.Text = FilePosition;
                            }
                            else
                            {
                                File_Position.Text = " ";
                            }
                            

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while binding or displaying is shown in a message box
                // instead of leaving the event.
                MessageBox.Show(ex.Message);
            }
            

        }

        /// <summary>
        /// Enables the name box, the feature checkboxes, ModeEnable and the rename button. The
        /// frequency, current and duty-cycle fields are not switched here, and the mode combo
        /// follows ModeEnable.
        /// </summary>
        private void All_Edit_Enable()
        {

            textBox_laserName.Enabled = true;

            checkBox_FPK_Length.Enabled = true;
            checkBox_FPS_CurrentEnable.Enabled = true;
            checkBoxX_FPK_Delay.Enabled = true;
            checkBoxX_Powerdependsondutycycl.Enabled = true;
            checkBoxX_PulseWidth.Enabled = true;
            ModeEnable.Enabled = true;
            button_LaserChange.Enabled = true;

            checkBoxX_MpModeEnable.Enabled = true;
            checkBoxX_QControl.Enabled = true;
        }
 
        /// <summary>
        /// Disables the same controls that All_Edit_Enable enables. It is used for lasers marked
        /// NoChange and for an empty list after deletion.
        /// </summary>
        private void All_Edit_Disable()
        {
            textBox_laserName.Enabled = false;
            
            checkBox_FPK_Length.Enabled = false;
            checkBox_FPS_CurrentEnable.Enabled = false;
            checkBoxX_FPK_Delay.Enabled = false;
            checkBoxX_Powerdependsondutycycl.Enabled = false;
            checkBoxX_PulseWidth.Enabled = false;
            ModeEnable.Enabled = false;
            button_LaserChange.Enabled = false;

            checkBoxX_MpModeEnable.Enabled = false;
            checkBoxX_QControl.Enabled = false;
        }
        /// <summary>
        /// Copies a laser into the controls. Most controls have change handlers that write into
        /// save_laser, so the caller must bind save_laser to this laser first, as
        /// listViewEx1_SelectedIndexChanged does.
        /// </summary>
        private void Display_Check_Enable(Laser laser)
        {
            if(laser.NoChange)
            {
                All_Edit_Disable();
            }
            else
            {
                All_Edit_Enable();
            }
            
            if (laser.FPKLengthEnable)
            {
                checkBox_FPK_Length.Checked = true;
            }
            else
            {
                checkBox_FPK_Length.Checked = false;
            }

            if (laser.FPSCurrentEnable)
            {
                checkBox_FPS_CurrentEnable.Checked = true;
            }
            else
            {
                checkBox_FPS_CurrentEnable.Checked = false;
            }

            if (laser.FPKDelayEnable)
            {
                checkBoxX_FPK_Delay.Checked = true;
            }
            else
            {
                checkBoxX_FPK_Delay.Checked = false;
            }

            if (laser.PowerdependsondutycyclMode)
            {
                checkBoxX_Powerdependsondutycycl.Checked = true;
            }
            else
            {
                checkBoxX_Powerdependsondutycycl.Checked = false;
            }

            if (laser.pulseWidthEnable)
            {
                checkBoxX_PulseWidth.Checked = true;
            }
            else
            {
                checkBoxX_PulseWidth.Checked = false;
            }

            if (laser.bMP_ModeEnable)
            {
                checkBoxX_MpModeEnable.Checked = true;
            }
            else
            {
                checkBoxX_MpModeEnable.Checked = false;
            }

            // ModeEnable is checked before SelectedIndex is set, because comboBox_ModeSelect's
            // handler acts only while ModeEnable is checked; this way it stores the matching
            // flags. When all three flags are false, ModeEnable is unchecked and its handler
            // clears them again.
            if(laser.current_FPS_ModeEnable || laser.cwModeEnable || laser.Digital_FPKModeEnable)
            {
                ModeEnable.Checked = true;

                if (save_laser.cwModeEnable)
                {
                    comboBox_ModeSelect.SelectedIndex = 1;
                }
                else if (save_laser.current_FPS_ModeEnable)
                {
                    comboBox_ModeSelect.SelectedIndex = 2;
                }
                else if (save_laser.Digital_FPKModeEnable)
                {
                    comboBox_ModeSelect.SelectedIndex = 3;
                }
                else
                {
                    comboBox_ModeSelect.SelectedIndex = 0;
                }
            }
            else
            {
                ModeEnable.Checked = false;
            }

            // Only a stored value of exactly 1 shows as checked; any other value appears
            // unchecked.
            if(laser.nQControlMode == 1)
            {
                checkBoxX_QControl.Checked = true;
            }
            else
            {
                checkBoxX_QControl.Checked = false;
            }

            // Setting Text raises the TextChanged handlers, which parse the text and store it
            // back. So when the text changes, shown values are rounded into the laser: a minimum
            // frequency of 20.6 appears as 21 and is stored as 21, and a current of 12.34 becomes
            // 12.3.
            textBoxX_MinFrequency.Text = laser.m_fMinFrequency.ToString("F0");
            textBoxX_MaxFrequency.Text = laser.m_fMaxFrequency.ToString("F0");
            textBoxX_MinWorkCurrent.Text = laser.m_fMinWorkCurrent.ToString("F1");
            textBoxX_MaxWorkCurrent.Text = laser.m_fMaxWorkCurrent.ToString("F1");

            // The duty-cycle boxes are limited to 0..100 by their designer settings. Their
            // TextChanged handlers copy TextBoxValue back into m_laserParameter.
            numeric_DutyCycleMin.TextBoxValue = laser.m_laserParameter.m_fMinDutyCycle;
            numeric_DutyCycleMax.TextBoxValue = laser.m_laserParameter.m_fMaxDutyCycle;
        }

        /// <summary>
        /// Creates a laser named NewLaserN with the N that the scan finds free, adds it to
        /// m_laserList and to the owner, and selects it.
        /// </summary>
        private void add_Click(object sender, EventArgs e)
        {
            int count = 1;      //自增ID号
            listViewEx1.BeginUpdate();
            
            // Requires the constructor's list to be non-empty; the new laser is built from that
            // list's first entry's parameter objects.
            Laser laser = new Laser(m_solidify_Laserlist[0].m_laserParameter, m_solidify_Laserlist[0].m_markParameter);
            // Restarts the scan whenever the candidate name is taken. Example with items A,
            // NewLaser1, NewLaser2: NewLaser1 matches, so count becomes 2. The next pass finds
            // NewLaser2, so count becomes 3. A final pass finds no NewLaser3, and that becomes the
            // name.
            for (int i = 0; i < listViewEx1.Items.Count; i++)
            {
                if (listViewEx1.Items[i].SubItems[0].Text == "NewLaser" + (count).ToString())
                {
                    count++;
                    i = 0;
                }
            }
            laser.laserName = "NewLaser" + (count).ToString();
            m_laserList.Add(laser);
            ListViewItem newItem = listViewEx1.Items.Add(laser.laserName);
            listViewEx1.EndUpdate();
            // Selects the item just added, wherever sorting placed it in the list view.
            newItem.Selected = true;
            newItem.Focused = true;
            newItem.EnsureVisible();
            Newlaser_Count++;

            // The owner learns of the laser at once; FormClosing later rewrites the whole set
            // again from m_laserList.
            father_win.Add_Laser(laser);

        }


        /// <summary>
        /// Rebuilds the items from m_laserList. The selection is lost, and the list view's
        /// ascending sort decides the item order.
        /// </summary>
        private void Refresh_Listview()
        {
            
            listViewEx1.Items.Clear();

            foreach (Laser laser in m_laserList)
            {
                listViewEx1.Items.Add(laser.laserName);
            }
        }

        /// <summary>
        /// Deletes the selected laser's file through the owner and removes it from m_laserList and
        /// the list view, unless it is the laser in use.
        /// </summary>
        private void del_Click(object sender, EventArgs e)
        {
            int Index;

            if (listViewEx1.SelectedItems.Count > 0)
            {
                
                foreach (Laser laser in m_laserList)
                {
                    if (laser.laserName == listViewEx1.Items[listViewEx1.SelectedItems[0].Index].SubItems[0].Text)
                    {
                        if(laser.laserName == m_stLaserName)
                        {
                            MessageBox.Show(DialogResource.CanNotDeleteTheLaser);
                            return;
                        }

                        // The index is taken before removal so a neighbouring item can be selected
                        // afterwards.
                        Index = listViewEx1.SelectedItems[0].Index;
                        father_win.Del_Exist_File(listViewEx1.Items[Index].SubItems[0].Text);
                        // The break below is required, since m_laserList is modified inside its
                        // own foreach and continuing the loop would throw.
                        m_laserList.Remove(laser);
                        listViewEx1.Items.Remove(listViewEx1.Items[listViewEx1.SelectedItems[0].Index]);

                        if (listViewEx1.Items.Count > 0)
                        {
                            // If the last item was removed, the previous one is selected;
                            // otherwise the item that moved into the same slot is selected.
                            // Example: with three items, deleting index 2 leaves two, 2 >= 2, so
                            // index 1 is selected. Deleting index 0 selects the new index 0.
                            // Selection rebinds save_laser.
                            if (Index >= listViewEx1.Items.Count)
                            {
                                listViewEx1.Items[Index - 1].Selected = true;
                                listViewEx1.Items[Index - 1].Focused = true;
                            }
                            else
                            {
                                listViewEx1.Items[Index].Selected = true;
                                listViewEx1.Items[Index].Focused = true;
                            }

                        }
                        else
                        {
                            // With no lasers left, the name box is cleared and editing is turned
                            // off.
                            textBox_laserName.Clear();
                            All_Edit_Disable();
                        }

                        break;
                    }
                }
            }
            else
            {
                MessageBox.Show(DialogResource.PleaseSelectLaserToDelete);
            }
        }

        /// <summary>
        /// Deletes only the owner's file for the selected laser, found by the name shown in the
        /// list view; m_laserList and the list view stay unchanged.
        /// </summary>
        private void RemoveCurrect_Laser()
        {
            int Index;
            if (listViewEx1.SelectedItems.Count > 0)
            {

                foreach (Laser laser in m_laserList)
                {
                    if (laser.laserName == listViewEx1.Items[listViewEx1.SelectedItems[0].Index].SubItems[0].Text)
                    {
                        Index = listViewEx1.SelectedItems[0].Index;
                        father_win.Del_Exist_File(listViewEx1.Items[Index].SubItems[0].Text);
                        break;
                    }
                }
            }
            
        }

        /// <summary>
        /// Pushes m_laserList to the owner, empties the owner's list and reloads it with the
        /// constructor's sequence, then lets the owner refresh its combo box. It runs for both
        /// close buttons and any other way the form closes.
        /// </summary>
        private void laser_Library_Set_FormClosing(object sender, FormClosingEventArgs e)
        {
            Refresh_SaveIni();
            List<Laser> m_record_LaserList = father_win.GetLaserList();
            int nCount = m_record_LaserList.Count;
            // Removes entries from the end; at each step i is the last valid index, so after
            // nCount steps the owner's list is empty. That same list instance is then passed to
            // LaserParameter_File_Ini.
            for(int i = nCount - 1;i > -1;i--)
            {
                m_record_LaserList.Remove(m_record_LaserList[i]);
            }
            

            father_win.LaserParameter_Ducument_Exist();
            father_win.General_Laser_Exist(m_solidify_Laserlist);
            father_win.LaserParameter_File_Ini(m_record_LaserList);
            father_win.Reback_ComboBox();
            
        }

        private void textBox_laserName_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Order matters: RemoveCurrect_Laser finds the laser by the old name shown in the list
        /// view, so the file must be deleted before laserName changes. The renamed laser is then
        /// added to the owner, and the list is rebuilt, which clears the selection.
        /// </summary>
        private void button_LaserChange_Click(object sender, EventArgs e)
        {
            RemoveCurrect_Laser();
            save_laser.laserName = textBox_laserName.Text;
            father_win.Add_Laser(save_laser);

            Refresh_Listview();
        }

        /// <summary>
        /// Replaces the owner's whole laser set with m_laserList: Del_All_Laser first, then one
        /// Add_Laser per entry. Deletions and renames made here therefore carry over.
        /// </summary>
        private void Refresh_SaveIni()
        {
            father_win.Del_All_Laser();
            foreach(Laser laser in m_laserList)
            {
                father_win.Add_Laser(laser);
            }
        }

        /// <summary>
        /// A click on empty space clears the selection, so this reselects the focused item to keep
        /// one item selected and bound. Clicks that land on an item are left to the list view.
        /// </summary>
        private void listViewEx1_MouseUp(object sender, MouseEventArgs e)
        {
            
            if(listViewEx1.Items.Count > 0)
            {
                if(listViewEx1.SelectedItems.Count == 0)
                {
                    if(listViewEx1.FocusedItem != null && !listViewEx1.FocusedItem.Selected)
                    {
                        ListViewItem Select_Item = listViewEx1.GetItemAt(e.X, e.Y);
                        if(Select_Item == null)
                        {
                            listViewEx1.FocusedItem.Selected = true;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Closes without capturing the name or setting DialogResult to OK; FormClosing still saves
        /// the set.
        /// </summary>
        private void buttonX_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Key filter for the minimum current box; the other three numeric KeyPress handlers repeat
        /// it for their own boxes. Backspace always passes the length check. Once the text holds 8
        /// or more characters, every other key is rejected. Only digits, '.' (code 46) and
        /// Backspace get past the second check.
        /// </summary>
        private void textBoxX_MinWorkCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            int count = 0;
            count = textBoxX_MinWorkCurrent.Text.Length;                                 //判断输入数据
            if (count > 7 && e.KeyChar != (char)Keys.Back)                                       //数据上限
            {
                e.Handled = true;
                return;
            }
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == 46 || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int nCount = 0;
                int frontCount = 0;
                int frontStart = -1;
                bool bDot = false;

                // Scans the current text. nCount counts dots, and frontCount counts digits after
                // the first dot when the pressed key is a digit.
                for (int n = 0; n < textBoxX_MinWorkCurrent.Text.Length; n++)
                {
                    if (textBoxX_MinWorkCurrent.Text[n] == '.')
                    {
                        nCount = nCount + 1;           //检查小数点输入重复性
                        bDot = true;
                        frontStart = n;
                    }

                    if (bDot)                //小数点后最多位数
                    {
                        if (Char.IsNumber(textBoxX_MinWorkCurrent.Text[n]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            frontCount = frontCount + 1;
                        }
                    }

                    // A second dot is refused unless the selection it replaces contains the
                    // existing dot.
                    if (nCount >= 1)          //检查小数点输入重复性
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBoxX_MinWorkCurrent.SelectedText.IndexOf('.') == (-1))
                                e.Handled = true;
                        }
                    }

                    // While no dot has been seen, a dot is refused if more than 2 characters would
                    // follow it. For text 12345 with the caret at 1, 5-1-0=4 blocks it; with the
                    // caret at 3 the result is 2, which allows 123.45.
                    if (!bDot)              //小数点前最多位数
                    {
                        if (e.KeyChar == '.')          //输入小数点后
                        {
                            if ((textBoxX_MinWorkCurrent.Text.Length - textBoxX_MinWorkCurrent.SelectionStart - textBoxX_MinWorkCurrent.SelectedText.Length) > 2)
                                e.Handled = true;                  //只能输入2位小数
                        }
                    }

                    // Once 4 digits follow the dot, further digits typed after the dot with no
                    // selection are refused; 1.2345 accepts no fifth decimal.
                    if (frontCount == 4)
                    {
                        if (textBoxX_MinWorkCurrent.SelectionStart > textBoxX_MinWorkCurrent.Text.IndexOf('.') && textBoxX_MinWorkCurrent.SelectedText.Length == 0
                            && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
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
        /// Stores the text only if it is non-empty, neither starts nor ends with '.', parses as a
        /// double and lies in 0..127000. Any failure sets an errorProvider1 message and keeps the
        /// previous value in save_laser. For example, 12. is rejected and 12.5 stores 12.5.
        /// </summary>
        private void textBoxX_MinWorkCurrent_TextChanged(object sender, EventArgs e)
        {
            if (textBoxX_MinWorkCurrent.Text.Length != 0 && (!textBoxX_MinWorkCurrent.Text[textBoxX_MinWorkCurrent.Text.Length - 1].Equals('.')) && !textBoxX_MinWorkCurrent.Text[0].Equals('.'))
            {
            }
            else
            {
                errorProvider1.SetError(textBoxX_MinWorkCurrent, "Input not valid...");
                return;
            }
            double i;
            if (!double.TryParse(textBoxX_MinWorkCurrent.Text, out i))
            {
                errorProvider1.SetError(textBoxX_MinWorkCurrent, "Input not valid...");
                return;
            }
            // Both bounds are inclusive: 0 and 127000 pass, while -0.1 and 127000.5 fail.
            if (i < 0 || i > 127000)
            {
                errorProvider1.SetError(textBoxX_MinWorkCurrent, "value should be greater than or equal to 0 and less than or equals to 127000...");
                return;
            }
            else
            {
                errorProvider1.SetError(textBoxX_MinWorkCurrent, null);
            }
            // Reparses text that already passed TryParse, then narrows it to float.
            save_laser.m_fMinWorkCurrent = (float)Convert.ToDouble(textBoxX_MinWorkCurrent.Text);

        }

        /// <summary>
        /// Same key filter as textBoxX_MinWorkCurrent_KeyPress, applied to the minimum frequency
        /// box.
        /// </summary>
        private void textBoxX_MinFrequency_KeyPress(object sender, KeyPressEventArgs e)
        {
            int count = 0;
            count = textBoxX_MinFrequency.Text.Length;                                 //判断输入数据
            if (count > 7 && e.KeyChar != (char)Keys.Back)                                       //数据上限
            {
                e.Handled = true;
                return;
            }
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == 46 || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int nCount = 0;
                int frontCount = 0;
                int frontStart = -1;
                bool bDot = false;

                for (int n = 0; n < textBoxX_MinFrequency.Text.Length; n++)
                {
                    if (textBoxX_MinFrequency.Text[n] == '.')
                    {
                        nCount = nCount + 1;           //检查小数点输入重复性
                        bDot = true;
                        frontStart = n;
                    }

                    if (bDot)                //小数点后最多位数
                    {
                        if (Char.IsNumber(textBoxX_MinFrequency.Text[n]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            frontCount = frontCount + 1;
                        }
                    }

                    if (nCount >= 1)          //检查小数点输入重复性
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBoxX_MinFrequency.SelectedText.IndexOf('.') == (-1))
                                e.Handled = true;
                        }
                    }

                    if (!bDot)              //小数点前最多位数
                    {
                        if (e.KeyChar == '.')          //输入小数点后
                        {
                            if ((textBoxX_MinFrequency.Text.Length - textBoxX_MinFrequency.SelectionStart - textBoxX_MinFrequency.SelectedText.Length) > 2)
                                e.Handled = true;                  //只能输入2位小数
                        }
                    }

                    if (frontCount == 4)
                    {
                        if (textBoxX_MinFrequency.SelectionStart > textBoxX_MinFrequency.Text.IndexOf('.') && textBoxX_MinFrequency.SelectedText.Length == 0
                            && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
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
        /// Same validation as textBoxX_MinWorkCurrent_TextChanged; a valid value goes to
        /// m_fMinFrequency.
        /// </summary>
        private void textBoxX_MinFrequency_TextChanged(object sender, EventArgs e)
        {

            if (textBoxX_MinFrequency.Text.Length != 0 && (!textBoxX_MinFrequency.Text[textBoxX_MinFrequency.Text.Length - 1].Equals('.')) && !textBoxX_MinFrequency.Text[0].Equals('.'))
            {
            }
            else
            {
                errorProvider1.SetError(textBoxX_MinFrequency, "Input not valid...");
                return;
            }
            double i;
            if (!double.TryParse(textBoxX_MinFrequency.Text, out i))
            {
                errorProvider1.SetError(textBoxX_MinFrequency, "Input not valid...");
                return;
            }
            if (i < 0 || i > 127000)
            {
                errorProvider1.SetError(textBoxX_MinFrequency, "value should be greater than or equal to 0 and less than or equals to 127000...");
                return;
            }
            else
            {
                errorProvider1.SetError(textBoxX_MinFrequency, null);
            }
            save_laser.m_fMinFrequency = (float)Convert.ToDouble(textBoxX_MinFrequency.Text);
        }

        /// <summary>
        /// Same key filter as textBoxX_MinWorkCurrent_KeyPress, applied to the maximum current box.
        /// </summary>
        private void textBoxX_MaxWorkCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            int count = 0;
            count = textBoxX_MaxWorkCurrent.Text.Length;                                 //判断输入数据
            if (count > 7 && e.KeyChar != (char)Keys.Back)                                       //数据上限
            {
                e.Handled = true;
                return;
            }
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == 46 || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int nCount = 0;
                int frontCount = 0;
                int frontStart = -1;
                bool bDot = false;

                for (int n = 0; n < textBoxX_MaxWorkCurrent.Text.Length; n++)
                {
                    if (textBoxX_MaxWorkCurrent.Text[n] == '.')
                    {
                        nCount = nCount + 1;           //检查小数点输入重复性
                        bDot = true;
                        frontStart = n;
                    }

                    if (bDot)                //小数点后最多位数
                    {
                        if (Char.IsNumber(textBoxX_MaxWorkCurrent.Text[n]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            frontCount = frontCount + 1;
                        }
                    }

                    if (nCount >= 1)          //检查小数点输入重复性
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBoxX_MaxWorkCurrent.SelectedText.IndexOf('.') == (-1))
                                e.Handled = true;
                        }
                    }

                    if (!bDot)              //小数点前最多位数
                    {
                        if (e.KeyChar == '.')          //输入小数点后
                        {
                            if ((textBoxX_MaxWorkCurrent.Text.Length - textBoxX_MaxWorkCurrent.SelectionStart - textBoxX_MaxWorkCurrent.SelectedText.Length) > 2)
                                e.Handled = true;                  //只能输入2位小数
                        }
                    }

                    if (frontCount == 4)
                    {
                        if (textBoxX_MaxWorkCurrent.SelectionStart > textBoxX_MaxWorkCurrent.Text.IndexOf('.') && textBoxX_MaxWorkCurrent.SelectedText.Length == 0
                            && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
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
        /// Same validation as textBoxX_MinWorkCurrent_TextChanged; a valid value goes to
        /// m_fMaxWorkCurrent.
        /// </summary>
        private void textBoxX_MaxWorkCurrent_TextChanged(object sender, EventArgs e)
        {

            if (textBoxX_MaxWorkCurrent.Text.Length != 0 && (!textBoxX_MaxWorkCurrent.Text[textBoxX_MaxWorkCurrent.Text.Length - 1].Equals('.')) && !textBoxX_MaxWorkCurrent.Text[0].Equals('.'))
            {
            }
            else
            {
                errorProvider1.SetError(textBoxX_MaxWorkCurrent, "Input not valid...");
                return;
            }
            double i;
            if (!double.TryParse(textBoxX_MaxWorkCurrent.Text, out i))
            {
                errorProvider1.SetError(textBoxX_MaxWorkCurrent, "Input not valid...");
                return;
            }
            if (i < 0 || i > 127000)
            {
                errorProvider1.SetError(textBoxX_MaxWorkCurrent, "value should be greater than or equal to 0 and less than or equals to 127000...");
                return;
            }
            else
            {
                errorProvider1.SetError(textBoxX_MaxWorkCurrent, null);
            }
            save_laser.m_fMaxWorkCurrent = (float)Convert.ToDouble(textBoxX_MaxWorkCurrent.Text);
        }

        /// <summary>
        /// Same key filter as textBoxX_MinWorkCurrent_KeyPress, applied to the maximum frequency
        /// box.
        /// </summary>
        private void textBoxX_MaxFrequency_KeyPress(object sender, KeyPressEventArgs e)
        {
            int count = 0;
            count = textBoxX_MaxFrequency.Text.Length;
            if (count > 7 && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
                return;
            }
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == 46 || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int nCount = 0;
                int frontCount = 0;
                int frontStart = -1;
                bool bDot = false;

                for (int n = 0; n < textBoxX_MaxFrequency.Text.Length; n++)
                {
                    if (textBoxX_MaxFrequency.Text[n] == '.')
                    {
                        nCount = nCount + 1;           //检查小数点输入重复性
                        bDot = true;
                        frontStart = n;
                    }

                    if (bDot)                //小数点后最多位数
                    {
                        if (Char.IsNumber(textBoxX_MaxFrequency.Text[n]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        {
                            frontCount = frontCount + 1;
                        }
                    }

                    if (nCount >= 1)          //检查小数点输入重复性
                    {
                        if (e.KeyChar == '.')
                        {
                            if (textBoxX_MaxFrequency.SelectedText.IndexOf('.') == (-1))
                                e.Handled = true;
                        }
                    }

                    if (!bDot)              //小数点前最多位数
                    {
                        if (e.KeyChar == '.')          //输入小数点后
                        {
                            if ((textBoxX_MaxFrequency.Text.Length - textBoxX_MaxFrequency.SelectionStart - textBoxX_MaxFrequency.SelectedText.Length) > 2)
                                e.Handled = true;                  //只能输入2位小数
                        }
                    }

                    if (frontCount == 4)
                    {
                        if (textBoxX_MaxFrequency.SelectionStart > textBoxX_MaxFrequency.Text.IndexOf('.') && textBoxX_MaxFrequency.SelectedText.Length == 0
                            && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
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
        /// Same validation as textBoxX_MinWorkCurrent_TextChanged; a valid value goes to
        /// m_fMaxFrequency.
        /// </summary>
        private void textBoxX_MaxFrequency_TextChanged(object sender, EventArgs e)
        {

            if (textBoxX_MaxFrequency.Text.Length != 0 && (!textBoxX_MaxFrequency.Text[textBoxX_MaxFrequency.Text.Length - 1].Equals('.')) && !textBoxX_MaxFrequency.Text[0].Equals('.'))
            {
            }
            else
            {
                errorProvider1.SetError(textBoxX_MaxFrequency, "Input not valid...");
                return;
            }
            double i;
            if (!double.TryParse(textBoxX_MaxFrequency.Text, out i))
            {
                errorProvider1.SetError(textBoxX_MaxFrequency, "Input not valid...");
                return;
            }
            if (i < 0 || i > 127000)
            {
                errorProvider1.SetError(textBoxX_MaxFrequency, "value should be greater than or equal to 0 and less than or equals to 127000...");
                return;
            }
            else
            {
                errorProvider1.SetError(textBoxX_MaxFrequency, null);
            }
            save_laser.m_fMaxFrequency = (float)Convert.ToDouble(textBoxX_MaxFrequency.Text);
        }

        /// <summary>
        /// Stores 1 for checked and 0 for unchecked, which matches the == 1 test in
        /// Display_Check_Enable.
        /// </summary>
        private void checkBoxX_QControl_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_QControl.Checked)
            {
                save_laser.nQControlMode = 1;
            }
            else
            {
                save_laser.nQControlMode = 0;
            }
        }

        /// <summary>
        /// Copies the check state into bMP_ModeEnable of the bound laser.
        /// </summary>
        private void checkBoxX_MpModeEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_MpModeEnable.Checked)
            {
                save_laser.bMP_ModeEnable = true;
            }
            else
            {
                save_laser.bMP_ModeEnable = false;
            }
        }

        /// <summary>
        /// Copies the box's numeric value into the bound laser's parameter object on every text
        /// change; the maximum box does the same for m_fMaxDutyCycle.
        /// </summary>
        private void numeric_DutyCycleMin_TextChanged(object sender, EventArgs e)
        {
            save_laser.m_laserParameter.m_fMinDutyCycle = numeric_DutyCycleMin.TextBoxValue;
        }

        private void numeric_DutyCycleMax_TextChanged(object sender, EventArgs e)
        {
            save_laser.m_laserParameter.m_fMaxDutyCycle = numeric_DutyCycleMax.TextBoxValue;
        }


    }

}
