using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace EvdeVio.Object.Dialog
{
    public partial class PreferencesForm : Office2007Form
    {
        private ButtonX buttonX3;

        /// <summary>
        /// Lays the controls out in rows, left to right, from nTop down, and adds them to parent.
        /// A group is made tall and wide enough for its rows.
        /// </summary>
        private static void PlaceRows(Control parent, int nTop, params Control[][] rows)
        {
            int y = nTop, nWidth = parent.Width;
            foreach (Control[] row in rows)
            {
                int x = 8, nHeight = 0;
                foreach (Control control in row)
                {
                    control.Location = new Point(x, y);
                    parent.Controls.Add(control);
                    x += control.Width + 6;
                    nHeight = Math.Max(nHeight, control.Height);
                }
                nWidth = Math.Max(nWidth, x + 4);
                y += nHeight + 6;
            }
            if (parent is GroupPanel || parent is PanelEx)
                parent.Size = new Size(nWidth, y + 4);
        }

        private static Control[] Row(params Control[] controls)
        {
            return controls;
        }

        private static T Named<T>(T control, string strName, string strText, int nWidth) where T : Control
        {
            control.Name = strName;
            control.Text = strText;
            control.Size = new Size(nWidth, 22);
            return control;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.panelEx1 = new PanelEx();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.buttonX1 = new ButtonX();
            this.buttonX2 = new ButtonX();
            this.buttonX3 = new ButtonX();
            this.buttonX5 = new ButtonX();
            this.button_ResetLayout = new ButtonX();

            // tabs: each TabItem shows its TabControlPanel
            TabItem[] tabs = { this.tabItem1 = new TabItem(this.components), this.tabItem2 = new TabItem(this.components), this.tabItem3 = new TabItem(this.components), this.tabItem4 = new TabItem(this.components), this.tabItem5 = new TabItem(this.components), this.tabItem6 = new TabItem(this.components), this.tabItem7 = new TabItem(this.components), this.tabItem8 = new TabItem(this.components), this.tabItem_3DParam = new TabItem(this.components) };
            TabControlPanel[] panels = { this.tabControlPanel1 = new TabControlPanel(), this.tabControlPanel2 = new TabControlPanel(), this.tabControlPanel3 = new TabControlPanel(), this.tabControlPanel4 = new TabControlPanel(), this.tabControlPanel5 = new TabControlPanel(), this.tabControlPanel6 = new TabControlPanel(), this.tabControlPanel7 = new TabControlPanel(), this.tabControlPanel8 = new TabControlPanel(), this.tabControlPanel9 = new TabControlPanel() };
            string[] tabTexts = { "System", "Work area", "Transform", "Laser extra", "IO", "Laser parameters", "Card", "Laser", "3D" };
            for (int i = 0; i < tabs.Length; i++)
            {
                tabs[i].Name = "tabItem" + (i + 1);
                tabs[i].Text = tabTexts[i];
                tabs[i].AttachedControl = panels[i];
                panels[i].Name = "tabControlPanel" + (i + 1);
                panels[i].TabItem = tabs[i];
                panels[i].AutoScroll = true;
                this.tabControl1.Controls.Add(panels[i]);
                this.tabControl1.Tabs.Add(tabs[i]);
            }
            this.tabItem_3DParam.Name = "tabItem_3DParam";
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Click += new EventHandler(this.tabControl1_Click);

            // System
            this.labelX12 = Named(new LabelX(), "labelX12", "Laser", 60);
            this.comboBox_lasertype = Named(new ComboBoxEx(), "comboBox_lasertype", "", 160);
            this.comboBox_lasertype.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_lasertype.SelectedIndexChanged += new EventHandler(this.comboBox_lasertype_SelectedIndexChanged);
            Named(this.buttonX5, "buttonX5", "Laser library", 100).Click += new EventHandler(this.buttonX5_Click);
            Named(this.buttonX3, "buttonX3", "External tools", 100).Click += new EventHandler(this.buttonX3_Click);
            this.groupPanel1 = Named(new GroupPanel(), "groupPanel1", "Unit", 100);
            this.checkBox_MmUnit = Named(new CheckBoxX(), "checkBox_MmUnit", "mm", 60);
            this.checkBox_InchUnit = Named(new CheckBoxX(), "checkBox_InchUnit", "inch", 60);
            Named(this.button_ResetLayout, "button_ResetLayout", "Reset layout", 100).Click += new EventHandler(this.button_ResetLayout_Click);
            PlaceRows(this.groupPanel1, 4, Row(this.checkBox_MmUnit, this.checkBox_InchUnit, this.button_ResetLayout));
            this.checkBoxX_AutoStart = Named(new CheckBoxX(), "checkBoxX_AutoStart", "Start with Windows", 150);
            this.checkBoxX_AutoStart.CheckedChanged += new EventHandler(this.checkBoxX_AutoStart_CheckedChanged);
            this.checkBox_DebugEnable = Named(new CheckBoxX(), "checkBox_DebugEnable", "Debug", 80);
            this.checkBox_DebugEnable.CheckedChanged += new EventHandler(this.checkBox_DebugEnable_CheckedChanged);
            this.checkBox_Display3D = Named(new CheckBoxX(), "checkBox_Display3D", "3D picture in 2D view", 160);
            this.labelX11 = Named(new LabelX(), "labelX11", "Point error", 80);
            this.slider_SelectSenseValue = Named(new Slider(), "slider_SelectSenseValue", "", 200);
            this.slider_SelectSenseValue.Maximum = 100;
            this.slider_SelectSenseValue.ValueChanged += new EventHandler(this.slider_SelectSenseValue_ValueChanged);
            this.panelEx3 = Named(new PanelEx(), "panelEx3", "", 100);
            this.checkBoxX_Card = Named(new CheckBoxX(), "checkBoxX_Card", "Card", 80);
            this.checkBoxX_Card.CheckedChanged += new EventHandler(this.checkBoxX_Card_CheckedChanged);
            this.checkBoxX_Tordarex = Named(new CheckBoxX(), "checkBoxX_Tordarex", "Tordarex", 90);
            this.checkBoxX_Tordarex.CheckedChanged += new EventHandler(this.checkBoxX_Tordarex_CheckedChanged);
            PlaceRows(this.panelEx3, 4, Row(this.checkBoxX_Card, this.checkBoxX_Tordarex));
            this.panelEx4 = Named(new PanelEx(), "panelEx4", "", 100);
            this.labelX9 = Named(new LabelX(), "labelX9", "Job", 40);
            this.checkBoxX_2D = Named(new CheckBoxX(), "checkBoxX_2D", "2D", 50);
            this.checkBoxX_2D.CheckedChanged += new EventHandler(this.checkBoxX_2D_CheckedChanged);
            this.checkBoxX2_5D = Named(new CheckBoxX(), "checkBoxX2_5D", "2.5D", 60);
            this.checkBoxX2_5D.CheckedChanged += new EventHandler(this.checkBoxX2_5D_CheckedChanged);
            this.checkBoxX_3D = Named(new CheckBoxX(), "checkBoxX_3D", "3D", 50);
            this.checkBoxX_3D.CheckedChanged += new EventHandler(this.checkBoxX3D_CheckedChanged);
            PlaceRows(this.panelEx4, 4, Row(this.labelX9, this.checkBoxX_2D, this.checkBoxX2_5D, this.checkBoxX_3D));
            this.groupPanel16 = Named(new GroupPanel(), "groupPanel16", "Power", 100);
            this.checkBoxX_ShowAsPercent = Named(new CheckBoxX(), "checkBoxX_ShowAsPercent", "%", 60);
            this.checkBoxX_ShowAsPercent.CheckedChanged += new EventHandler(this.checkBoxX_ShowAsPercent_CheckedChanged);
            this.checkBoxX_ShowAsAmpere = Named(new CheckBoxX(), "checkBoxX_ShowAsAmpere", "A", 60);
            PlaceRows(this.groupPanel16, 4, Row(this.checkBoxX_ShowAsPercent, this.checkBoxX_ShowAsAmpere));
            this.groupPanel5 = Named(new GroupPanel(), "groupPanel5", "Pulse", 100);
            this.checkBoxX_ShowAsPeriod = Named(new CheckBoxX(), "checkBoxX_ShowAsPeriod", "Period", 80);
            this.checkBoxX_ShowAsFrequency = Named(new CheckBoxX(), "checkBoxX_ShowAsFrequency", "Frequency", 90);
            this.checkBoxX_ShowAsFrequency.CheckedChanged += new EventHandler(this.checkBoxX_ShowAsFrequency_CheckedChanged);
            PlaceRows(this.groupPanel5, 4, Row(this.checkBoxX_ShowAsPeriod, this.checkBoxX_ShowAsFrequency));
            this.groupPanel6 = Named(new GroupPanel(), "groupPanel6", "Out level", 100);
            this.checkBoxX_HighLevel = Named(new CheckBoxX(), "checkBoxX_HighLevel", "High", 70);
            this.checkBoxX_HighLevel.CheckedChanged += new EventHandler(this.checkBoxX_HighLevel_CheckedChanged);
            this.checkBoxX_LowLevel = Named(new CheckBoxX(), "checkBoxX_LowLevel", "Low", 70);
            PlaceRows(this.groupPanel6, 4, Row(this.checkBoxX_HighLevel, this.checkBoxX_LowLevel));
            PlaceRows(this.tabControlPanel1, 10,
                Row(this.labelX12, this.comboBox_lasertype, this.buttonX5, this.buttonX3),
                Row(this.groupPanel1), Row(this.checkBoxX_AutoStart, this.checkBox_DebugEnable, this.checkBox_Display3D),
                Row(this.labelX11, this.slider_SelectSenseValue), Row(this.panelEx3, this.panelEx4),
                Row(this.groupPanel16, this.groupPanel5, this.groupPanel6));

            // Work area
            this.groupPanel4 = Named(new GroupPanel(), "groupPanel4", "Work area", 100);
            this.labelX13 = Named(new LabelX(), "labelX13", "Width", 100);
            this.textBox_MarkWidth = Named(new TextBoxX(), "textBox_MarkWidth", "", 80);
            this.textBox_MarkWidth.TextChanged += new EventHandler(this.textBox_MarkWidth_TextChanged);
            this.textBox_MarkWidth.KeyPress += new KeyPressEventHandler(this.textBox_MarkWidth_KeyPress);
            this.labelX_HorizontalUint = Named(new LabelX(), "labelX_HorizontalUint", "mm", 40);
            this.labelX14 = Named(new LabelX(), "labelX14", "Height", 100);
            this.textBox_MarkHeight = Named(new TextBoxX(), "textBox_MarkHeight", "", 80);
            this.textBox_MarkHeight.TextChanged += new EventHandler(this.textBox_MarkHeight_TextChanged);
            this.textBox_MarkHeight.KeyPress += new KeyPressEventHandler(this.textBox_MarkHeight_KeyPress);
            this.labelX_VerticalUnit = Named(new LabelX(), "labelX_VerticalUnit", "mm", 40);
            this.labelX15 = Named(new LabelX(), "labelX15", "Grid X", 100);
            this.integerInput_GridCountX = Named(new IntegerInput(), "integerInput_GridCountX", "", 80);
            this.integerInput_GridCountX.ValueChanged += new EventHandler(this.integerInput_GridCountX_ValueChanged);
            this.integerInput_GridCountX.KeyPress += new KeyPressEventHandler(this.integerInput_GridCountX_KeyPress);
            this.labelX_HorizontalSpace = Named(new LabelX(), "labelX_HorizontalSpace", "", 40);
            this.labelX16 = Named(new LabelX(), "labelX16", "Grid Y", 100);
            this.integerInput_GridCountY = Named(new IntegerInput(), "integerInput_GridCountY", "", 80);
            this.integerInput_GridCountY.ValueChanged += new EventHandler(this.integerInput_GridCountY_ValueChanged);
            this.integerInput_GridCountY.KeyPress += new KeyPressEventHandler(this.integerInput_GridCountY_KeyPress);
            this.labelX_VerticalSpace = Named(new LabelX(), "labelX_VerticalSpace", "", 40);
            this.labelX_trimmingStep = Named(new LabelX(), "labelX_trimmingStep", "Trimming step", 100);
            this.textBoxX_TrimmingStep = Named(new TextBoxX(), "textBoxX_TrimmingStep", "", 80);
            this.textBoxX_TrimmingStep.TextChanged += new EventHandler(this.textBoxX_TrimmingStep_TextChanged);
            this.textBoxX_TrimmingStep.KeyPress += new KeyPressEventHandler(this.textBoxX_TrimmingStep_KeyPress);
            this.labelX3 = Named(new LabelX(), "labelX3", "mm", 40);
            PlaceRows(this.groupPanel4, 4,
                Row(this.labelX13, this.textBox_MarkWidth, this.labelX_HorizontalUint), Row(this.labelX14, this.textBox_MarkHeight, this.labelX_VerticalUnit),
                Row(this.labelX15, this.integerInput_GridCountX, this.labelX_HorizontalSpace), Row(this.labelX16, this.integerInput_GridCountY, this.labelX_VerticalSpace),
                Row(this.labelX_trimmingStep, this.textBoxX_TrimmingStep, this.labelX3));
            PlaceRows(this.tabControlPanel2, 10, Row(this.groupPanel4));

            // Transform
            this.groupPanel7 = Named(new GroupPanel(), "groupPanel7", "Offset", 100);
            this.labelX17 = Named(new LabelX(), "labelX17", "Offset X", 80);
            this.textBox_OffsetX = Named(new TextBoxX(), "textBox_OffsetX", "", 80);
            this.textBox_OffsetX.TextChanged += new EventHandler(this.textBox_OffsetX_TextChanged);
            this.textBox_OffsetX.KeyPress += new KeyPressEventHandler(this.textBox_OffsetX_KeyPress);
            this.labelX18 = Named(new LabelX(), "labelX18", "Offset Y", 80);
            this.textBox_OffsetY = Named(new TextBoxX(), "textBox_OffsetY", "", 80);
            this.textBox_OffsetY.TextChanged += new EventHandler(this.textBox_OffsetY_TextChanged);
            this.textBox_OffsetY.KeyPress += new KeyPressEventHandler(this.textBox_OffsetY_KeyPress);
            this.labelX19 = Named(new LabelX(), "labelX19", "Offset Z", 80);
            this.textBox_OffsetZ = Named(new TextBoxX(), "textBox_OffsetZ", "", 80);
            this.textBox_OffsetZ.TextChanged += new EventHandler(this.textBox_OffsetZ_TextChanged);
            this.textBox_OffsetZ.KeyPress += new KeyPressEventHandler(this.textBox_OffsetZ_KeyPress);
            PlaceRows(this.groupPanel7, 4, Row(this.labelX17, this.textBox_OffsetX), Row(this.labelX18, this.textBox_OffsetY), Row(this.labelX19, this.textBox_OffsetZ));
            this.groupPanel9 = Named(new GroupPanel(), "groupPanel9", "Rotation", 100);
            this.labelX20 = Named(new LabelX(), "labelX20", "Centre X", 80);
            this.textBox_RotationRefX = Named(new TextBoxX(), "textBox_RotationRefX", "", 80);
            this.textBox_RotationRefX.TextChanged += new EventHandler(this.textBox_RotationRefX_TextChanged);
            this.textBox_RotationRefX.KeyPress += new KeyPressEventHandler(this.textBox_RotationRefX_KeyPress);
            this.labelX21 = Named(new LabelX(), "labelX21", "Centre Y", 80);
            this.textBox_RotationRefY = Named(new TextBoxX(), "textBox_RotationRefY", "", 80);
            this.textBox_RotationRefY.TextChanged += new EventHandler(this.textBox_RotationRefY_TextChanged);
            this.textBox_RotationRefY.KeyPress += new KeyPressEventHandler(this.textBox_RotationRefY_KeyPress);
            this.labelX22 = Named(new LabelX(), "labelX22", "Angle", 80);
            this.textBox_RotationAngle = Named(new TextBoxX(), "textBox_RotationAngle", "", 80);
            this.textBox_RotationAngle.TextChanged += new EventHandler(this.textBox_RotationAngle_TextChanged);
            this.textBox_RotationAngle.KeyPress += new KeyPressEventHandler(this.textBox_RotationAngle_KeyPress);
            PlaceRows(this.groupPanel9, 4, Row(this.labelX20, this.textBox_RotationRefX), Row(this.labelX21, this.textBox_RotationRefY), Row(this.labelX22, this.textBox_RotationAngle));
            this.groupPanel8 = Named(new GroupPanel(), "groupPanel8", "Mirror", 100);
            this.checkBox_InvertX = Named(new CheckBoxX(), "checkBox_InvertX", "Invert X", 90);
            this.checkBox_InvertY = Named(new CheckBoxX(), "checkBox_InvertY", "Invert Y", 90);
            PlaceRows(this.groupPanel8, 4, Row(this.checkBox_InvertX, this.checkBox_InvertY));
            this.checkBox_TransformEnable = Named(new CheckBoxX(), "checkBox_TransformEnable", "Transform", 120);
            this.checkBox_TransformEnable.CheckedChanged += new EventHandler(this.checkBox_TransformEnable_CheckedChanged);
            PlaceRows(this.tabControlPanel3, 10, Row(this.checkBox_TransformEnable), Row(this.groupPanel7, this.groupPanel9), Row(this.groupPanel8));

            // Laser extra: enable box, label, value
            this.checkBoxX_AxisXSpeed = Named(new CheckBoxX(), "checkBoxX_AxisXSpeed", "", 24);
            this.checkBoxX_AxisXSpeed.CheckedChanged += new EventHandler(this.checkBoxX_AxisXSpeed_CheckedChanged);
            this.labelX_AxisX_Speed = Named(new LabelX(), "labelX_AxisX_Speed", "Axis X speed", 140);
            this.textBoxAxisXSpeed = Named(new TextBoxX(), "textBoxAxisXSpeed", "", 80);
            this.textBoxAxisXSpeed.TextChanged += new EventHandler(this.textBoxAxisXSpeed_TextChanged);
            this.textBoxAxisXSpeed.KeyPress += new KeyPressEventHandler(this.textBoxAxisXSpeed_KeyPress);
            this.checkBoxX_AxisYSpeed = Named(new CheckBoxX(), "checkBoxX_AxisYSpeed", "", 24);
            this.checkBoxX_AxisYSpeed.CheckedChanged += new EventHandler(this.checkBoxX_AxisYSpeed_CheckedChanged);
            this.labelX_AxisY_Speed = Named(new LabelX(), "labelX_AxisY_Speed", "Axis Y speed", 140);
            this.textBoxAxisYSpeed = Named(new TextBoxX(), "textBoxAxisYSpeed", "", 80);
            this.textBoxAxisYSpeed.TextChanged += new EventHandler(this.textBoxAxisYSpeed_TextChanged);
            this.textBoxAxisYSpeed.KeyPress += new KeyPressEventHandler(this.textBoxAxisYSpeed_KeyPress);
            this.checkBoxX_AxisZSpeed = Named(new CheckBoxX(), "checkBoxX_AxisZSpeed", "", 24);
            this.checkBoxX_AxisZSpeed.CheckedChanged += new EventHandler(this.checkBoxX_AxisZSpeed_CheckedChanged);
            this.labelX_AxisZ_Speed = Named(new LabelX(), "labelX_AxisZ_Speed", "Axis Z speed", 140);
            this.textBoxAxisZSpeed = Named(new TextBoxX(), "textBoxAxisZSpeed", "", 80);
            this.textBoxAxisZSpeed.TextChanged += new EventHandler(this.textBoxAxisZSpeed_TextChanged);
            this.textBoxAxisZSpeed.KeyPress += new KeyPressEventHandler(this.textBoxAxisZSpeed_KeyPress);
            this.checkBoxX_Leadtime = Named(new CheckBoxX(), "checkBoxX_Leadtime", "", 24);
            this.checkBoxX_Leadtime.CheckedChanged += new EventHandler(this.checkBoxX_Leadtime_CheckedChanged);
            this.labelX_LeadTime = Named(new LabelX(), "labelX_LeadTime", "Lead time", 140);
            this.textBoxLeadTime = Named(new TextBoxX(), "textBoxLeadTime", "", 80);
            this.textBoxLeadTime.TextChanged += new EventHandler(this.textBoxLeadTime_TextChanged);
            this.textBoxLeadTime.KeyPress += new KeyPressEventHandler(this.textBoxLeadTime_KeyPress);
            this.checkBoxX_Extendtime = Named(new CheckBoxX(), "checkBoxX_Extendtime", "", 24);
            this.checkBoxX_Extendtime.CheckedChanged += new EventHandler(this.checkBoxX_Extendtime_CheckedChanged);
            this.labelX_ExtendTime = Named(new LabelX(), "labelX_ExtendTime", "Extend time", 140);
            this.textBoxExtendTime = Named(new TextBoxX(), "textBoxExtendTime", "", 80);
            this.textBoxExtendTime.TextChanged += new EventHandler(this.textBoxExtendTime_TextChanged);
            this.textBoxExtendTime.KeyPress += new KeyPressEventHandler(this.textBoxExtendTime_KeyPress);
            this.checkBoxX_SimmerCurrent = Named(new CheckBoxX(), "checkBoxX_SimmerCurrent", "", 24);
            this.checkBoxX_SimmerCurrent.CheckedChanged += new EventHandler(this.checkBoxX_SimmerCurrent_CheckedChanged);
            this.labelX1 = Named(new LabelX(), "labelX1", "Simmer current", 140);
            this.textBoxX_SimmerCurrent = Named(new TextBoxX(), "textBoxX_SimmerCurrent", "", 80);
            this.textBoxX_SimmerCurrent.TextChanged += new EventHandler(this.textBoxX_SimmerCurrent_TextChanged);
            this.textBoxX_SimmerCurrent.KeyPress += new KeyPressEventHandler(this.textBoxX_SimmerCurrent_KeyPress);
            this.checkBoxX_StandbyPulseWidth = Named(new CheckBoxX(), "checkBoxX_StandbyPulseWidth", "", 24);
            this.checkBoxX_StandbyPulseWidth.CheckedChanged += new EventHandler(this.checkBoxX_StandbyPulseWidth_CheckedChanged);
            this.labelX4 = Named(new LabelX(), "labelX4", "Standby pulse width", 140);
            this.textBoxX_standbyPulseWidth = Named(new TextBoxX(), "textBoxX_standbyPulseWidth", "", 80);
            this.textBoxX_standbyPulseWidth.TextChanged += new EventHandler(this.textBoxX_standbyPulseWidth_TextChanged);
            this.textBoxX_standbyPulseWidth.KeyPress += new KeyPressEventHandler(this.textBoxX_standbyPulseWidth_KeyPress);
            this.checkBoxX_StandbyPulsePeriod = Named(new CheckBoxX(), "checkBoxX_StandbyPulsePeriod", "", 24);
            this.checkBoxX_StandbyPulsePeriod.CheckedChanged += new EventHandler(this.checkBoxX_StandbyPulsePeriod_CheckedChanged);
            this.labelX_StandbyQPeriod = Named(new LabelX(), "labelX_StandbyQPeriod", "Standby pulse period", 140);
            this.textBoxX_standbyPulsePeriod = Named(new TextBoxX(), "textBoxX_standbyPulsePeriod", "", 80);
            this.textBoxX_standbyPulsePeriod.TextChanged += new EventHandler(this.textBoxX_standbyPulsePeriod_TextChanged);
            this.textBoxX_standbyPulsePeriod.KeyPress += new KeyPressEventHandler(this.textBoxX_standbyPulsePeriod_KeyPress);
            this.checkBoxX_ModDelay = Named(new CheckBoxX(), "checkBoxX_ModDelay", "", 24);
            this.checkBoxX_ModDelay.CheckedChanged += new EventHandler(this.checkBoxX_ModDelay_CheckedChanged);
            this.labelX6 = Named(new LabelX(), "labelX6", "Mod delay", 140);
            this.textBoxX_ModDelay = Named(new TextBoxX(), "textBoxX_ModDelay", "", 80);
            this.textBoxX_ModDelay.TextChanged += new EventHandler(this.textBoxX_ModDelay_TextChanged);
            this.textBoxX_ModDelay.KeyPress += new KeyPressEventHandler(this.textBoxX_ModDelay_KeyPress);
            this.checkBoxX_IdlePower = Named(new CheckBoxX(), "checkBoxX_IdlePower", "", 24);
            this.checkBoxX_IdlePower.CheckedChanged += new EventHandler(this.checkBoxX_IdlePower_CheckedChanged);
            this.labelX7 = Named(new LabelX(), "labelX7", "Idle power", 140);
            this.textBoxX_IdlePower = Named(new TextBoxX(), "textBoxX_IdlePower", "", 80);
            this.textBoxX_IdlePower.TextChanged += new EventHandler(this.textBoxX_IdlePower_TextChanged);
            this.textBoxX_IdlePower.KeyPress += new KeyPressEventHandler(this.textBoxX_IdlePower_KeyPress);
            PlaceRows(this.tabControlPanel4, 10,
                Row(this.checkBoxX_AxisXSpeed, this.labelX_AxisX_Speed, this.textBoxAxisXSpeed), Row(this.checkBoxX_AxisYSpeed, this.labelX_AxisY_Speed, this.textBoxAxisYSpeed),
                Row(this.checkBoxX_AxisZSpeed, this.labelX_AxisZ_Speed, this.textBoxAxisZSpeed), Row(this.checkBoxX_Leadtime, this.labelX_LeadTime, this.textBoxLeadTime),
                Row(this.checkBoxX_Extendtime, this.labelX_ExtendTime, this.textBoxExtendTime), Row(this.checkBoxX_SimmerCurrent, this.labelX1, this.textBoxX_SimmerCurrent),
                Row(this.checkBoxX_StandbyPulseWidth, this.labelX4, this.textBoxX_standbyPulseWidth), Row(this.checkBoxX_StandbyPulsePeriod, this.labelX_StandbyQPeriod, this.textBoxX_standbyPulsePeriod),
                Row(this.checkBoxX_ModDelay, this.labelX6, this.textBoxX_ModDelay), Row(this.checkBoxX_IdlePower, this.labelX7, this.textBoxX_IdlePower));

            // IO
            this.groupPanel13 = Named(new GroupPanel(), "groupPanel13", "Customize", 100);
            this.labelX31 = Named(new LabelX(), "labelX31", "X", 100);
            this.textBoxX_CustomizeX = Named(new TextBoxX(), "textBoxX_CustomizeX", "", 80);
            this.textBoxX_CustomizeX.TextChanged += new EventHandler(this.textBoxX_CustomizeX_TextChanged);
            this.textBoxX_CustomizeX.KeyPress += new KeyPressEventHandler(this.textBoxX_CustomizeX_KeyPress);
            this.labelX30 = Named(new LabelX(), "labelX30", "Y", 100);
            this.textBoxX_CustomizeY = Named(new TextBoxX(), "textBoxX_CustomizeY", "", 80);
            this.textBoxX_CustomizeY.TextChanged += new EventHandler(this.textBoxX_CustomizeY_TextChanged);
            this.textBoxX_CustomizeY.KeyPress += new KeyPressEventHandler(this.textBoxX_CustomizeY_KeyPress);
            this.labelX28 = Named(new LabelX(), "labelX28", "Shake position", 100);
            this.textBoxX_ShakePosition = Named(new TextBoxX(), "textBoxX_ShakePosition", "", 80);
            this.labelX29 = Named(new LabelX(), "labelX29", "mm", 40);
            PlaceRows(this.groupPanel13, 4, Row(this.labelX31, this.textBoxX_CustomizeX), Row(this.labelX30, this.textBoxX_CustomizeY), Row(this.labelX28, this.textBoxX_ShakePosition, this.labelX29));
            this.groupPanel15 = Named(new GroupPanel(), "groupPanel15", "Trigger", 100);
            this.labelX35 = Named(new LabelX(), "labelX35", "Valid count", 100);
            this.textBoxX_TouchNumValid = Named(new TextBoxX(), "textBoxX_TouchNumValid", "", 80);
            this.textBoxX_TouchNumValid.TextChanged += new EventHandler(this.textBoxX_TouchNumValid_TextChanged);
            this.textBoxX_TouchNumValid.KeyPress += new KeyPressEventHandler(this.textBoxX_TouchNumValid_KeyPress);
            this.labelX37 = Named(new LabelX(), "labelX37", "Delay", 100);
            this.textBoxX_TouchDelayms = Named(new TextBoxX(), "textBoxX_TouchDelayms", "", 80);
            this.textBoxX_TouchDelayms.TextChanged += new EventHandler(this.textBoxX_TouchDelayms_TextChanged);
            this.textBoxX_TouchDelayms.KeyPress += new KeyPressEventHandler(this.textBoxX_TouchDelayms_KeyPress);
            this.labelX39 = Named(new LabelX(), "labelX39", "ms", 40);
            this.labelX43 = Named(new LabelX(), "labelX43", "Document signal", 100);
            this.textBoxX_DocSignal = Named(new TextBoxX(), "textBoxX_DocSignal", "", 80);
            this.textBoxX_DocSignal.TextChanged += new EventHandler(this.textBoxX_DocSignal_TextChanged);
            this.textBoxX_DocSignal.KeyPress += new KeyPressEventHandler(this.textBoxX_DocSignal_KeyPress);
            this.labelX40 = Named(new LabelX(), "labelX40", "s", 40);
            this.comboBoxEx_TouchMode = Named(new ComboBoxEx(), "comboBoxEx_TouchMode", "", 120);
            this.comboItem_BorderRise = new ComboItem { Text = "Rising edge" };
            this.comboItem_LevelRise = new ComboItem { Text = "High level" };
            this.comboBoxEx_TouchMode.Items.AddRange(new object[] { this.comboItem_BorderRise, this.comboItem_LevelRise });
            PlaceRows(this.groupPanel15, 4, Row(this.labelX35, this.textBoxX_TouchNumValid), Row(this.labelX37, this.textBoxX_TouchDelayms, this.labelX39), Row(this.labelX43, this.textBoxX_DocSignal, this.labelX40), Row(this.comboBoxEx_TouchMode));
            this.comboBoxEx_OutMachineLoopMark = Named(new ComboBoxEx(), "comboBoxEx_OutMachineLoopMark", "", 120);
            this.comboItem_Work = new ComboItem { Text = "Loop mark" };
            this.comboItem_UnWork = new ComboItem { Text = "No loop mark" };
            this.comboBoxEx_OutMachineLoopMark.Items.AddRange(new object[] { this.comboItem_Work, this.comboItem_UnWork });
            this.comboBoxEx_SaveDoor = Named(new ComboBoxEx(), "comboBoxEx_SaveDoor", "", 120);
            this.comboItem_SaveDoorUndoor = new ComboItem { Text = "No safety door" };
            this.comboItem_SaveDoor = new ComboItem { Text = "Safety door" };
            this.comboBoxEx_SaveDoor.Items.AddRange(new object[] { this.comboItem_SaveDoorUndoor, this.comboItem_SaveDoor });
            this.comboBoxEx_SaveDoor.SelectedIndexChanged += new EventHandler(this.comboBoxEx_SaveDoor_SelectedIndexChanged);
            this.labelX33 = Named(new LabelX(), "labelX33", "Out signal time", 100);
            this.numericTextBox_OutDelay = Named(new NumericTextBox.NumericTextBox(), "numericTextBox_OutDelay", "0", 80);
            PlaceRows(this.tabControlPanel5, 10, Row(this.groupPanel13, this.groupPanel15), Row(this.comboBoxEx_OutMachineLoopMark, this.comboBoxEx_SaveDoor), Row(this.labelX33, this.numericTextBox_OutDelay));

            // Card
            this.panelEx2 = Named(new PanelEx(), "panelEx2", "", 100);
            this.labelX8 = Named(new LabelX(), "labelX8", "Protocol", 100);
            this.comboBox_Treaty = Named(new ComboBoxEx(), "comboBox_Treaty", "", 220);
            this.comboBox_Treaty.DropDownStyle = ComboBoxStyle.DropDownList;
            this.labelX2 = Named(new LabelX(), "labelX2", "Line length", 100);
            this.TextBox_LineLength = Named(new NumericTextBox.NumericTextBox(), "TextBox_LineLength", "0", 80);
            this.labelX5 = Named(new LabelX(), "labelX5", "Accept error", 100);
            this.TextBox_Accept_error = Named(new NumericTextBox.NumericTextBox(), "TextBox_Accept_error", "0", 80);
            PlaceRows(this.panelEx2, 4, Row(this.labelX8, this.comboBox_Treaty), Row(this.labelX2, this.TextBox_LineLength), Row(this.labelX5, this.TextBox_Accept_error));
            PlaceRows(this.tabControlPanel7, 10, Row(this.panelEx2));

            // Laser
            this.groupPanel10 = Named(new GroupPanel(), "groupPanel10", "Standby", 100);
            this.labelX23 = Named(new LabelX(), "labelX23", "Keep pulse frequency", 130);
            this.textBoxX_KeepPulseFrequency = Named(new TextBoxX(), "textBoxX_KeepPulseFrequency", "", 80);
            this.labelX24 = Named(new LabelX(), "labelX24", "Free time", 130);
            this.textBoxX_Freetime = Named(new TextBoxX(), "textBoxX_Freetime", "", 80);
            PlaceRows(this.groupPanel10, 4, Row(this.labelX23, this.textBoxX_KeepPulseFrequency), Row(this.labelX24, this.textBoxX_Freetime));
            this.groupPanel11 = Named(new GroupPanel(), "groupPanel11", "MO", 100);
            this.labelX25 = Named(new LabelX(), "labelX25", "MO delay", 130);
            this.textBoxX_MoDelay = Named(new TextBoxX(), "textBoxX_MoDelay", "", 80);
            PlaceRows(this.groupPanel11, 4, Row(this.labelX25, this.textBoxX_MoDelay));
            this.groupPanel12 = Named(new GroupPanel(), "groupPanel12", "Current", 100);
            this.labelX26 = Named(new LabelX(), "labelX26", "Work current", 130);
            this.textBoxX_WorkCurrent = Named(new TextBoxX(), "textBoxX_WorkCurrent", "", 80);
            this.labelX27 = Named(new LabelX(), "labelX27", "Read current", 130);
            this.textBoxX_GetCurrent = Named(new TextBoxX(), "textBoxX_GetCurrent", "", 80);
            PlaceRows(this.groupPanel12, 4, Row(this.labelX26, this.textBoxX_WorkCurrent), Row(this.labelX27, this.textBoxX_GetCurrent));
            this.groupPanel2 = Named(new GroupPanel(), "groupPanel2", "Stop at", 100);
            this.checkBoxX_StopCenter = Named(new CheckBoxX(), "checkBoxX_StopCenter", "Centre", 80);
            this.checkBoxX_StopEnd = Named(new CheckBoxX(), "checkBoxX_StopEnd", "End", 80);
            PlaceRows(this.groupPanel2, 4, Row(this.checkBoxX_StopCenter, this.checkBoxX_StopEnd));
            this.checkBoxX_MarkPoint = Named(new CheckBoxX(), "checkBoxX_MarkPoint", "Mark points", 110);
            this.checkBoxX_MarkPoint.CheckedChanged += new EventHandler(this.checkBoxX_MarkPoint_CheckedChanged);
            this.labelX36 = Named(new LabelX(), "labelX36", "Point time", 80);
            this.numericTextBox_MarkPointTime = Named(new NumericTextBox.NumericTextBox(), "numericTextBox_MarkPointTime", "0", 80);
            this.checkBox_AutoAxisXYZjumpSpeed = Named(new CheckBoxX(), "checkBox_AutoAxisXYZjumpSpeed", "Sky writing", 120);
            this.checkBox_AutoAxisXYZjumpSpeed.CheckedChanged += new EventHandler(this.checkBox_AutoAxisXYZjumpSpeed_CheckedChanged);
            this.labelX38 = Named(new LabelX(), "labelX38", "Idle logout", 80);
            this.comboBoxEx_FreeTime = Named(new ComboBoxEx(), "comboBoxEx_FreeTime", "", 100);
            PlaceRows(this.tabControlPanel8, 10, Row(this.groupPanel10, this.groupPanel11), Row(this.groupPanel12, this.groupPanel2),
                Row(this.checkBoxX_MarkPoint, this.labelX36, this.numericTextBox_MarkPointTime), Row(this.checkBox_AutoAxisXYZjumpSpeed), Row(this.labelX38, this.comboBoxEx_FreeTime));

            // 3D
            this.labelX10 = Named(new LabelX(), "labelX10", "3D step", 100);
            this.numericTextBox_3DStep = Named(new NumericTextBox.NumericTextBox(), "numericTextBox_3DStep", "0", 80);
            this.labelX34 = Named(new LabelX(), "labelX34", "Grid gap", 100);
            this.numericTextBox_GridGap = Named(new NumericTextBox.NumericTextBox(), "numericTextBox_GridGap", "0", 80);
            this.labelX32 = Named(new LabelX(), "labelX32", "Z wait time", 100);
            this.numericTextBox_WaitTimeZ = Named(new NumericTextBox.NumericTextBox(), "numericTextBox_WaitTimeZ", "0", 80);
            this.checkBoxX_JumpBasePosZ = Named(new CheckBoxX(), "checkBoxX_JumpBasePosZ", "Jump at base Z", 130);
            this.checkBox_FTheta = Named(new CheckBoxX(), "checkBox_FTheta", "F-theta", 90);
            this.checkBoxX_BoxCalibZ = Named(new CheckBoxX(), "checkBoxX_BoxCalibZ", "Box Z calibration", 140);
            PlaceRows(this.tabControlPanel9, 10, Row(this.labelX10, this.numericTextBox_3DStep), Row(this.labelX34, this.numericTextBox_GridGap), Row(this.labelX32, this.numericTextBox_WaitTimeZ),
                Row(this.checkBoxX_JumpBasePosZ, this.checkBox_FTheta, this.checkBoxX_BoxCalibZ));

            // the check boxes of one choice behave as radio buttons
            foreach (CheckBoxX box in new CheckBoxX[] { this.checkBox_MmUnit, this.checkBox_InchUnit, this.checkBoxX_Card, this.checkBoxX_Tordarex, this.checkBoxX_2D, this.checkBoxX2_5D, this.checkBoxX_3D,
                this.checkBoxX_ShowAsPercent, this.checkBoxX_ShowAsAmpere, this.checkBoxX_ShowAsPeriod, this.checkBoxX_ShowAsFrequency, this.checkBoxX_HighLevel, this.checkBoxX_LowLevel, this.checkBoxX_StopCenter, this.checkBoxX_StopEnd })
                box.CheckBoxStyle = eCheckBoxStyle.RadioButton;

            // buttons
            Named(this.buttonX1, "buttonX1", "OK", 90).Click += new EventHandler(this.buttonX1_Click);
            Named(this.buttonX2, "buttonX2", "Close", 90).Click += new EventHandler(this.buttonX2_Click);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Dock = DockStyle.Bottom;
            this.panelEx1.Height = 40;
            this.buttonX1.Location = new Point(500, 8);
            this.buttonX2.Location = new Point(600, 8);
            this.panelEx1.Controls.Add(this.buttonX1);
            this.panelEx1.Controls.Add(this.buttonX2);

            this.Name = "PreferencesForm";
            this.Text = "Preferences";
            this.ClientSize = new Size(700, 520);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panelEx1);
            this.Load += new EventHandler(this.PreferencesForm_Load);
        }
    }
}
