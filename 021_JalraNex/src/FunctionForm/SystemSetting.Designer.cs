using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalraNex.FunctionForm
{
    public partial class SystemSetting : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(JalraNex.FunctionForm.SystemSetting));
            tabControl1 = new DevComponents.DotNetBar.TabControl();
            tabControlPanel_Galvo = new DevComponents.DotNetBar.TabControlPanel();
            numeric_SkyUmax = new NumericTextBox.NumericTextBox();
            labelX36 = new DevComponents.DotNetBar.LabelX();
            checkBox_SkyWriting = new DevComponents.DotNetBar.Controls.CheckBoxX();
            numeric_MaxSpeed = new NumericTextBox.NumericTextBox();
            labelX10 = new DevComponents.DotNetBar.LabelX();
            numeric_ZMarkVGate = new NumericTextBox.NumericTextBox();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            numeric_YMarkVGate = new NumericTextBox.NumericTextBox();
            labelX17 = new DevComponents.DotNetBar.LabelX();
            numeric_XMarkVGate = new NumericTextBox.NumericTextBox();
            labelX18 = new DevComponents.DotNetBar.LabelX();
            numeric_ExtendTime = new NumericTextBox.NumericTextBox();
            labelX4 = new DevComponents.DotNetBar.LabelX();
            numeric_LeadTime = new NumericTextBox.NumericTextBox();
            labelX6 = new DevComponents.DotNetBar.LabelX();
            numeric_PolygonDelay = new NumericTextBox.NumericTextBox();
            labelX7 = new DevComponents.DotNetBar.LabelX();
            numeric_JumpDelay = new NumericTextBox.NumericTextBox();
            labelX14 = new DevComponents.DotNetBar.LabelX();
            numeric_MarkDelay = new NumericTextBox.NumericTextBox();
            labelX16 = new DevComponents.DotNetBar.LabelX();
            numeric_JumpSpeed = new NumericTextBox.NumericTextBox();
            labelX27 = new DevComponents.DotNetBar.LabelX();
            numeric_MarkSpeed = new NumericTextBox.NumericTextBox();
            labelX28 = new DevComponents.DotNetBar.LabelX();
            numeric_MarkCount = new NumericTextBox.NumericTextBox();
            labelX29 = new DevComponents.DotNetBar.LabelX();
            tabItem_Galvo = new DevComponents.DotNetBar.TabItem(components);
            tabControlPanel_HardCard = new DevComponents.DotNetBar.TabControlPanel();
            numeric_TouchDelayms = new NumericTextBox.NumericTextBox();
            comboBoxEx_TouchMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            comboItem_BorderRise = new DevComponents.Editors.ComboItem();
            comboItem_LevelRise = new DevComponents.Editors.ComboItem();
            labelX41 = new DevComponents.DotNetBar.LabelX();
            numeric_TouchNumValid = new NumericTextBox.NumericTextBox();
            checkBoxX_StopEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();
            numeric_OutDelay = new NumericTextBox.NumericTextBox();
            labelX47 = new DevComponents.DotNetBar.LabelX();
            checkBoxX_StopCenter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            labelX40 = new DevComponents.DotNetBar.LabelX();
            labelX48 = new DevComponents.DotNetBar.LabelX();
            comboBoxEx_SaveDoor = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            comboItem_SaveDoorUndoor = new DevComponents.Editors.ComboItem();
            comboItem_SaveDoor = new DevComponents.Editors.ComboItem();
            labelX44 = new DevComponents.DotNetBar.LabelX();
            labelX49 = new DevComponents.DotNetBar.LabelX();
            tabItem_HardCard = new DevComponents.DotNetBar.TabItem(components);
            tabControlPanel_Normal = new DevComponents.DotNetBar.TabControlPanel();
            checkBoxX_AutoConnect = new DevComponents.DotNetBar.Controls.CheckBoxX();
            labelX8 = new DevComponents.DotNetBar.LabelX();
            comboBox_Treaty = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            labelX5 = new DevComponents.DotNetBar.LabelX();
            labelX2 = new DevComponents.DotNetBar.LabelX();
            numeric_AcceptError = new NumericTextBox.NumericTextBox();
            numeric_LineLength = new NumericTextBox.NumericTextBox();
            checkBox_DebugEnable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            checkBoxX_AutoStart = new DevComponents.DotNetBar.Controls.CheckBoxX();
            comboBoxEx_FreeTime = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            comboItem_Time1 = new DevComponents.Editors.ComboItem();
            comboItem_Time2 = new DevComponents.Editors.ComboItem();
            comboItem_Time3 = new DevComponents.Editors.ComboItem();
            comboItem_Time4 = new DevComponents.Editors.ComboItem();
            comboItem_Time5 = new DevComponents.Editors.ComboItem();
            comboItem_Time6 = new DevComponents.Editors.ComboItem();
            comboItem_Time7 = new DevComponents.Editors.ComboItem();
            comboItem_Time8 = new DevComponents.Editors.ComboItem();
            labelX38 = new DevComponents.DotNetBar.LabelX();
            panelEx4 = new DevComponents.DotNetBar.PanelEx();
            checkBoxX_3D = new DevComponents.DotNetBar.Controls.CheckBoxX();
            checkBoxX2_5D = new DevComponents.DotNetBar.Controls.CheckBoxX();
            checkBoxX_2D = new DevComponents.DotNetBar.Controls.CheckBoxX();
            labelX9 = new DevComponents.DotNetBar.LabelX();
            panelEx3 = new DevComponents.DotNetBar.PanelEx();
            checkBoxX_Tordarex = new DevComponents.DotNetBar.Controls.CheckBoxX();
            checkBoxX_Card = new DevComponents.DotNetBar.Controls.CheckBoxX();
            numeric_MinStep = new NumericTextBox.NumericTextBox();
            numeric_LineGap = new NumericTextBox.NumericTextBox();
            labelX3 = new DevComponents.DotNetBar.LabelX();
            labelX_trimmingStep = new DevComponents.DotNetBar.LabelX();
            numeric_MarkArea = new NumericTextBox.NumericTextBox();
            labelX11 = new DevComponents.DotNetBar.LabelX();
            labelX_HorizontalUint = new DevComponents.DotNetBar.LabelX();
            slider_SelectSenseValue = new DevComponents.DotNetBar.Controls.Slider();
            labelX_HorizontalSpace = new DevComponents.DotNetBar.LabelX();
            labelX13 = new DevComponents.DotNetBar.LabelX();
            labelX15 = new DevComponents.DotNetBar.LabelX();
            tabItem_Normal = new DevComponents.DotNetBar.TabItem(components);
            tabControlPanel_Laser = new DevComponents.DotNetBar.TabControlPanel();
            checkBox_PWM = new DevComponents.DotNetBar.Controls.CheckBoxX();
            numeric_Bump = new NumericTextBox.NumericTextBox();
            labelX39 = new DevComponents.DotNetBar.LabelX();
            numeric_Waveform = new NumericTextBox.NumericTextBox();
            labelX37 = new DevComponents.DotNetBar.LabelX();
            comboBox_MPQWidth = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            labelX35 = new DevComponents.DotNetBar.LabelX();
            comboBox_ModeSelect = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            AllLaserOn_Mode = new DevComponents.Editors.ComboItem();
            CW_Mode = new DevComponents.Editors.ComboItem();
            Current_Fps_Mode = new DevComponents.Editors.ComboItem();
            Digital_FPK_Mode = new DevComponents.Editors.ComboItem();
            numeric_FPK_Delay = new NumericTextBox.NumericTextBox();
            labelX34 = new DevComponents.DotNetBar.LabelX();
            numeric_FPK_Length = new NumericTextBox.NumericTextBox();
            labelX32 = new DevComponents.DotNetBar.LabelX();
            numeric_FPS_Current = new NumericTextBox.NumericTextBox();
            labelX33 = new DevComponents.DotNetBar.LabelX();
            numeric_IdlePower = new NumericTextBox.NumericTextBox();
            labelX30 = new DevComponents.DotNetBar.LabelX();
            numeric_SimmerCurrent = new NumericTextBox.NumericTextBox();
            labelX31 = new DevComponents.DotNetBar.LabelX();
            checkBox_AnalogMode = new DevComponents.DotNetBar.Controls.CheckBoxX();
            numeric_StandbyDutyCycle = new NumericTextBox.NumericTextBox();
            labelX25 = new DevComponents.DotNetBar.LabelX();
            numeric_StandbyFrequency = new NumericTextBox.NumericTextBox();
            labelX26 = new DevComponents.DotNetBar.LabelX();
            numeric_DutyCycle = new NumericTextBox.NumericTextBox();
            labelX24 = new DevComponents.DotNetBar.LabelX();
            numeric_Frequency = new NumericTextBox.NumericTextBox();
            labelX23 = new DevComponents.DotNetBar.LabelX();
            numeric_Power = new NumericTextBox.NumericTextBox();
            labelX22 = new DevComponents.DotNetBar.LabelX();
            numeric_QDelay = new NumericTextBox.NumericTextBox();
            labelX21 = new DevComponents.DotNetBar.LabelX();
            numeric_LaserOffDelay = new NumericTextBox.NumericTextBox();
            labelX20 = new DevComponents.DotNetBar.LabelX();
            numeric_LaserOnDelay = new NumericTextBox.NumericTextBox();
            labelX19 = new DevComponents.DotNetBar.LabelX();
            comboBox_lasertype = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            labelX12 = new DevComponents.DotNetBar.LabelX();
            tabItem_Laser = new DevComponents.DotNetBar.TabItem(components);
            tabControlPanel_Fly = new DevComponents.DotNetBar.TabControlPanel();
            groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            checkBox_ABPulse = new DevComponents.DotNetBar.Controls.CheckBoxX();
            checkBox_pulseDirec = new DevComponents.DotNetBar.Controls.CheckBoxX();
            numeric_ConstantSpeed = new NumericTextBox.NumericTextBox();
            numeric_EncordLineNum = new NumericTextBox.NumericTextBox();
            numeric_EncordDiameter = new NumericTextBox.NumericTextBox();
            numeric_LeadLength = new NumericTextBox.NumericTextBox();
            labelX56 = new DevComponents.DotNetBar.LabelX();
            labelX55 = new DevComponents.DotNetBar.LabelX();
            labelX57 = new DevComponents.DotNetBar.LabelX();
            labelX54 = new DevComponents.DotNetBar.LabelX();
            groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
            checkBox_Overlong = new DevComponents.DotNetBar.Controls.CheckBoxX();
            checkBox_Normal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            groupPanel8 = new DevComponents.DotNetBar.Controls.GroupPanel();
            checkBoxCoordReserve = new DevComponents.DotNetBar.Controls.CheckBoxX();
            checkBoxSpeedReverse = new DevComponents.DotNetBar.Controls.CheckBoxX();
            checkBoxXConstSpeed = new DevComponents.DotNetBar.Controls.CheckBoxX();
            tabItem_Fly = new DevComponents.DotNetBar.TabItem(components);
            tabControlPanel_3D = new DevComponents.DotNetBar.TabControlPanel();
            labelX43 = new DevComponents.DotNetBar.LabelX();
            checkBox_PowerChange = new DevComponents.DotNetBar.Controls.CheckBoxX();
            numeric_PowerK = new NumericTextBox.NumericTextBox();
            labelX42 = new DevComponents.DotNetBar.LabelX();
            checkBox_SpeedChange = new DevComponents.DotNetBar.Controls.CheckBoxX();
            numeric_SpeedK = new NumericTextBox.NumericTextBox();
            numeric_MarkPointTime = new NumericTextBox.NumericTextBox();
            labelX50 = new DevComponents.DotNetBar.LabelX();
            checkBoxX_MarkPoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            numeric_GridGap = new NumericTextBox.NumericTextBox();
            labelX51 = new DevComponents.DotNetBar.LabelX();
            checkBox_Display3D = new DevComponents.DotNetBar.Controls.CheckBoxX();
            checkBoxX_BoxCalibZ = new DevComponents.DotNetBar.Controls.CheckBoxX();
            numeric_3DStep = new NumericTextBox.NumericTextBox();
            numeric_WaitTimeZ = new NumericTextBox.NumericTextBox();
            labelX52 = new DevComponents.DotNetBar.LabelX();
            checkBoxX_JumpBasePosZ = new DevComponents.DotNetBar.Controls.CheckBoxX();
            checkBox_FTheta = new DevComponents.DotNetBar.Controls.CheckBoxX();
            labelX53 = new DevComponents.DotNetBar.LabelX();
            tabItem_3D = new DevComponents.DotNetBar.TabItem(components);
            button_OK = new DevComponents.DotNetBar.ButtonX();
            button_Cancel = new DevComponents.DotNetBar.ButtonX();
            panelEx1 = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(tabControl1)).BeginInit();
            tabControl1.SuspendLayout();
            tabControlPanel_Galvo.SuspendLayout();
            tabControlPanel_HardCard.SuspendLayout();
            tabControlPanel_Normal.SuspendLayout();
            panelEx4.SuspendLayout();
            panelEx3.SuspendLayout();
            tabControlPanel_Laser.SuspendLayout();
            tabControlPanel_Fly.SuspendLayout();
            groupPanel1.SuspendLayout();
            groupPanel4.SuspendLayout();
            groupPanel8.SuspendLayout();
            tabControlPanel_3D.SuspendLayout();
            panelEx1.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
            tabControl1.CanReorderTabs = true;
            tabControl1.Controls.Add(tabControlPanel_Laser);
            tabControl1.Controls.Add(tabControlPanel_Normal);
            tabControl1.Controls.Add(tabControlPanel_Galvo);
            tabControl1.Controls.Add(tabControlPanel_HardCard);
            tabControl1.Controls.Add(tabControlPanel_Fly);
            tabControl1.Controls.Add(tabControlPanel_3D);
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedTabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            tabControl1.SelectedTabIndex = 0;
            tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            tabControl1.Tabs.Add(tabItem_Normal);
            tabControl1.Tabs.Add(tabItem_Laser);
            tabControl1.Tabs.Add(tabItem_Galvo);
            tabControl1.Tabs.Add(tabItem_HardCard);
            tabControl1.Tabs.Add(tabItem_3D);
            tabControl1.Tabs.Add(tabItem_Fly);
            // 
            // tabControlPanel_Galvo
            // 
            tabControlPanel_Galvo.Controls.Add(numeric_SkyUmax);
            tabControlPanel_Galvo.Controls.Add(labelX36);
            tabControlPanel_Galvo.Controls.Add(checkBox_SkyWriting);
            tabControlPanel_Galvo.Controls.Add(numeric_MaxSpeed);
            tabControlPanel_Galvo.Controls.Add(labelX10);
            tabControlPanel_Galvo.Controls.Add(numeric_ZMarkVGate);
            tabControlPanel_Galvo.Controls.Add(labelX1);
            tabControlPanel_Galvo.Controls.Add(numeric_YMarkVGate);
            tabControlPanel_Galvo.Controls.Add(labelX17);
            tabControlPanel_Galvo.Controls.Add(numeric_XMarkVGate);
            tabControlPanel_Galvo.Controls.Add(labelX18);
            tabControlPanel_Galvo.Controls.Add(numeric_ExtendTime);
            tabControlPanel_Galvo.Controls.Add(labelX4);
            tabControlPanel_Galvo.Controls.Add(numeric_LeadTime);
            tabControlPanel_Galvo.Controls.Add(labelX6);
            tabControlPanel_Galvo.Controls.Add(numeric_PolygonDelay);
            tabControlPanel_Galvo.Controls.Add(labelX7);
            tabControlPanel_Galvo.Controls.Add(numeric_JumpDelay);
            tabControlPanel_Galvo.Controls.Add(labelX14);
            tabControlPanel_Galvo.Controls.Add(numeric_MarkDelay);
            tabControlPanel_Galvo.Controls.Add(labelX16);
            tabControlPanel_Galvo.Controls.Add(numeric_JumpSpeed);
            tabControlPanel_Galvo.Controls.Add(labelX27);
            tabControlPanel_Galvo.Controls.Add(numeric_MarkSpeed);
            tabControlPanel_Galvo.Controls.Add(labelX28);
            tabControlPanel_Galvo.Controls.Add(numeric_MarkCount);
            tabControlPanel_Galvo.Controls.Add(labelX29);
            resources.ApplyResources(tabControlPanel_Galvo, "tabControlPanel_Galvo");
            tabControlPanel_Galvo.Name = "tabControlPanel_Galvo";
            tabControlPanel_Galvo.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            tabControlPanel_Galvo.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            tabControlPanel_Galvo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            tabControlPanel_Galvo.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            tabControlPanel_Galvo.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            tabControlPanel_Galvo.Style.GradientAngle = 90;
            tabControlPanel_Galvo.TabItem = tabItem_Galvo;
            // 
            // numeric_SkyUmax
            // 
            numeric_SkyUmax.AllowEmptyText = false;
            numeric_SkyUmax.AllowEqualToMaximumLimit = true;
            numeric_SkyUmax.AllowEqualToMinimumLimit = true;
            numeric_SkyUmax.AllowIntegersOnly = false;
            numeric_SkyUmax.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(numeric_SkyUmax, "numeric_SkyUmax");
            numeric_SkyUmax.ErrorMessageShowingDelay = 500;
            numeric_SkyUmax.MaximumAllowed = 1000F;
            numeric_SkyUmax.MinimumAllowed = 0F;
            numeric_SkyUmax.Name = "numeric_SkyUmax";
            numeric_SkyUmax.NegativeNotAllowed = true;
            numeric_SkyUmax.ShowErrorMessageAtTextChange = true;
            numeric_SkyUmax.ShowScientificNotations = false;
            numeric_SkyUmax.ShowWatermarkText = true;
            numeric_SkyUmax.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_SkyUmax.TextBoxValue = 0.5F;
            numeric_SkyUmax.TextFormat = "g5";
            numeric_SkyUmax.Tooltip = "值越小绕花越远，效果越好，但打标时间变长";
            numeric_SkyUmax.WatermarkText = "";
            numeric_SkyUmax.ZeroNotAllowed = true;
            // 
            // labelX36
            // 
            resources.ApplyResources(labelX36, "labelX36");
            labelX36.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX36.BackColor = System.Drawing.Color.Transparent;
            labelX36.Name = "labelX36";
            // 
            // checkBox_SkyWriting
            // 
            resources.ApplyResources(checkBox_SkyWriting, "checkBox_SkyWriting");
            checkBox_SkyWriting.BackColor = System.Drawing.Color.Transparent;
            checkBox_SkyWriting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBox_SkyWriting.Name = "checkBox_SkyWriting";
            checkBox_SkyWriting.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.checkBox_SkyWriting.CheckedChanged += new System.EventHandler(this.checkBox_SkyWriting_CheckedChanged);
            // 
            // numeric_MaxSpeed
            // 
            numeric_MaxSpeed.AllowEmptyText = false;
            numeric_MaxSpeed.AllowEqualToMaximumLimit = true;
            numeric_MaxSpeed.AllowEqualToMinimumLimit = true;
            numeric_MaxSpeed.AllowIntegersOnly = true;
            numeric_MaxSpeed.BackColor = System.Drawing.SystemColors.Window;
            numeric_MaxSpeed.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_MaxSpeed, "numeric_MaxSpeed");
            numeric_MaxSpeed.MaximumAllowed = 3.4028E+38F;
            numeric_MaxSpeed.MinimumAllowed = 1F;
            numeric_MaxSpeed.Name = "numeric_MaxSpeed";
            numeric_MaxSpeed.NegativeNotAllowed = true;
            numeric_MaxSpeed.ShowErrorMessageAtTextChange = true;
            numeric_MaxSpeed.ShowScientificNotations = false;
            numeric_MaxSpeed.ShowWatermarkText = true;
            numeric_MaxSpeed.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_MaxSpeed.TextBoxValue = 100000F;
            numeric_MaxSpeed.TextFormat = "g5";
            numeric_MaxSpeed.Tooltip = "";
            numeric_MaxSpeed.WatermarkText = "";
            numeric_MaxSpeed.ZeroNotAllowed = true;
            // 
            // labelX10
            // 
            resources.ApplyResources(labelX10, "labelX10");
            labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX10.BackColor = System.Drawing.Color.Transparent;
            labelX10.Name = "labelX10";
            // 
            // numeric_ZMarkVGate
            // 
            numeric_ZMarkVGate.AllowEmptyText = false;
            numeric_ZMarkVGate.AllowEqualToMaximumLimit = true;
            numeric_ZMarkVGate.AllowEqualToMinimumLimit = true;
            numeric_ZMarkVGate.AllowIntegersOnly = true;
            numeric_ZMarkVGate.BackColor = System.Drawing.SystemColors.Window;
            numeric_ZMarkVGate.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_ZMarkVGate, "numeric_ZMarkVGate");
            numeric_ZMarkVGate.MaximumAllowed = 3.4028E+38F;
            numeric_ZMarkVGate.MinimumAllowed = 1F;
            numeric_ZMarkVGate.Name = "numeric_ZMarkVGate";
            numeric_ZMarkVGate.NegativeNotAllowed = true;
            numeric_ZMarkVGate.ShowErrorMessageAtTextChange = true;
            numeric_ZMarkVGate.ShowScientificNotations = false;
            numeric_ZMarkVGate.ShowWatermarkText = true;
            numeric_ZMarkVGate.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_ZMarkVGate.TextBoxValue = 10000F;
            numeric_ZMarkVGate.TextFormat = "g5";
            numeric_ZMarkVGate.Tooltip = "";
            numeric_ZMarkVGate.WatermarkText = "";
            numeric_ZMarkVGate.ZeroNotAllowed = true;
            // 
            // labelX1
            // 
            resources.ApplyResources(labelX1, "labelX1");
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.BackColor = System.Drawing.Color.Transparent;
            labelX1.Name = "labelX1";
            // 
            // numeric_YMarkVGate
            // 
            numeric_YMarkVGate.AllowEmptyText = false;
            numeric_YMarkVGate.AllowEqualToMaximumLimit = true;
            numeric_YMarkVGate.AllowEqualToMinimumLimit = true;
            numeric_YMarkVGate.AllowIntegersOnly = true;
            numeric_YMarkVGate.BackColor = System.Drawing.SystemColors.Window;
            numeric_YMarkVGate.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_YMarkVGate, "numeric_YMarkVGate");
            numeric_YMarkVGate.MaximumAllowed = 3.4028E+38F;
            numeric_YMarkVGate.MinimumAllowed = 1F;
            numeric_YMarkVGate.Name = "numeric_YMarkVGate";
            numeric_YMarkVGate.NegativeNotAllowed = true;
            numeric_YMarkVGate.ShowErrorMessageAtTextChange = true;
            numeric_YMarkVGate.ShowScientificNotations = false;
            numeric_YMarkVGate.ShowWatermarkText = true;
            numeric_YMarkVGate.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_YMarkVGate.TextBoxValue = 10000F;
            numeric_YMarkVGate.TextFormat = "g5";
            numeric_YMarkVGate.Tooltip = "";
            numeric_YMarkVGate.WatermarkText = "";
            numeric_YMarkVGate.ZeroNotAllowed = true;
            // 
            // labelX17
            // 
            resources.ApplyResources(labelX17, "labelX17");
            labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX17.BackColor = System.Drawing.Color.Transparent;
            labelX17.Name = "labelX17";
            // 
            // numeric_XMarkVGate
            // 
            numeric_XMarkVGate.AllowEmptyText = false;
            numeric_XMarkVGate.AllowEqualToMaximumLimit = true;
            numeric_XMarkVGate.AllowEqualToMinimumLimit = true;
            numeric_XMarkVGate.AllowIntegersOnly = true;
            numeric_XMarkVGate.BackColor = System.Drawing.SystemColors.Window;
            numeric_XMarkVGate.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_XMarkVGate, "numeric_XMarkVGate");
            numeric_XMarkVGate.MaximumAllowed = 3.4028E+38F;
            numeric_XMarkVGate.MinimumAllowed = 1F;
            numeric_XMarkVGate.Name = "numeric_XMarkVGate";
            numeric_XMarkVGate.NegativeNotAllowed = true;
            numeric_XMarkVGate.ShowErrorMessageAtTextChange = true;
            numeric_XMarkVGate.ShowScientificNotations = false;
            numeric_XMarkVGate.ShowWatermarkText = true;
            numeric_XMarkVGate.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_XMarkVGate.TextBoxValue = 10000F;
            numeric_XMarkVGate.TextFormat = "g5";
            numeric_XMarkVGate.Tooltip = "";
            numeric_XMarkVGate.WatermarkText = "";
            numeric_XMarkVGate.ZeroNotAllowed = true;
            // 
            // labelX18
            // 
            resources.ApplyResources(labelX18, "labelX18");
            labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX18.BackColor = System.Drawing.Color.Transparent;
            labelX18.Name = "labelX18";
            // 
            // numeric_ExtendTime
            // 
            numeric_ExtendTime.AllowEmptyText = false;
            numeric_ExtendTime.AllowEqualToMaximumLimit = true;
            numeric_ExtendTime.AllowEqualToMinimumLimit = true;
            numeric_ExtendTime.AllowIntegersOnly = true;
            numeric_ExtendTime.BackColor = System.Drawing.SystemColors.Window;
            numeric_ExtendTime.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_ExtendTime, "numeric_ExtendTime");
            numeric_ExtendTime.MaximumAllowed = 3.4028E+38F;
            numeric_ExtendTime.MinimumAllowed = 0F;
            numeric_ExtendTime.Name = "numeric_ExtendTime";
            numeric_ExtendTime.NegativeNotAllowed = true;
            numeric_ExtendTime.ShowErrorMessageAtTextChange = true;
            numeric_ExtendTime.ShowScientificNotations = false;
            numeric_ExtendTime.ShowWatermarkText = true;
            numeric_ExtendTime.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_ExtendTime.TextBoxValue = 0F;
            numeric_ExtendTime.TextFormat = "g5";
            numeric_ExtendTime.Tooltip = "";
            numeric_ExtendTime.WatermarkText = "";
            numeric_ExtendTime.ZeroNotAllowed = false;
            // 
            // labelX4
            // 
            resources.ApplyResources(labelX4, "labelX4");
            labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX4.BackColor = System.Drawing.Color.Transparent;
            labelX4.Name = "labelX4";
            // 
            // numeric_LeadTime
            // 
            numeric_LeadTime.AllowEmptyText = false;
            numeric_LeadTime.AllowEqualToMaximumLimit = true;
            numeric_LeadTime.AllowEqualToMinimumLimit = true;
            numeric_LeadTime.AllowIntegersOnly = true;
            numeric_LeadTime.BackColor = System.Drawing.SystemColors.Window;
            numeric_LeadTime.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_LeadTime, "numeric_LeadTime");
            numeric_LeadTime.MaximumAllowed = 3.4028E+38F;
            numeric_LeadTime.MinimumAllowed = 0F;
            numeric_LeadTime.Name = "numeric_LeadTime";
            numeric_LeadTime.NegativeNotAllowed = true;
            numeric_LeadTime.ShowErrorMessageAtTextChange = true;
            numeric_LeadTime.ShowScientificNotations = false;
            numeric_LeadTime.ShowWatermarkText = true;
            numeric_LeadTime.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_LeadTime.TextBoxValue = 0F;
            numeric_LeadTime.TextFormat = "g5";
            numeric_LeadTime.Tooltip = "";
            numeric_LeadTime.WatermarkText = "";
            numeric_LeadTime.ZeroNotAllowed = false;
            // 
            // labelX6
            // 
            resources.ApplyResources(labelX6, "labelX6");
            labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX6.BackColor = System.Drawing.Color.Transparent;
            labelX6.Name = "labelX6";
            // 
            // numeric_PolygonDelay
            // 
            numeric_PolygonDelay.AllowEmptyText = false;
            numeric_PolygonDelay.AllowEqualToMaximumLimit = true;
            numeric_PolygonDelay.AllowEqualToMinimumLimit = true;
            numeric_PolygonDelay.AllowIntegersOnly = true;
            numeric_PolygonDelay.BackColor = System.Drawing.SystemColors.Window;
            numeric_PolygonDelay.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_PolygonDelay, "numeric_PolygonDelay");
            numeric_PolygonDelay.MaximumAllowed = 3.4028E+38F;
            numeric_PolygonDelay.MinimumAllowed = 0F;
            numeric_PolygonDelay.Name = "numeric_PolygonDelay";
            numeric_PolygonDelay.NegativeNotAllowed = true;
            numeric_PolygonDelay.ShowErrorMessageAtTextChange = true;
            numeric_PolygonDelay.ShowScientificNotations = false;
            numeric_PolygonDelay.ShowWatermarkText = true;
            numeric_PolygonDelay.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_PolygonDelay.TextBoxValue = 0F;
            numeric_PolygonDelay.TextFormat = "g5";
            numeric_PolygonDelay.Tooltip = "";
            numeric_PolygonDelay.WatermarkText = "";
            numeric_PolygonDelay.ZeroNotAllowed = false;
            // 
            // labelX7
            // 
            resources.ApplyResources(labelX7, "labelX7");
            labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX7.BackColor = System.Drawing.Color.Transparent;
            labelX7.Name = "labelX7";
            // 
            // numeric_JumpDelay
            // 
            numeric_JumpDelay.AllowEmptyText = false;
            numeric_JumpDelay.AllowEqualToMaximumLimit = true;
            numeric_JumpDelay.AllowEqualToMinimumLimit = true;
            numeric_JumpDelay.AllowIntegersOnly = true;
            numeric_JumpDelay.BackColor = System.Drawing.SystemColors.Window;
            numeric_JumpDelay.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_JumpDelay, "numeric_JumpDelay");
            numeric_JumpDelay.MaximumAllowed = 3.4028E+38F;
            numeric_JumpDelay.MinimumAllowed = 0F;
            numeric_JumpDelay.Name = "numeric_JumpDelay";
            numeric_JumpDelay.NegativeNotAllowed = true;
            numeric_JumpDelay.ShowErrorMessageAtTextChange = true;
            numeric_JumpDelay.ShowScientificNotations = false;
            numeric_JumpDelay.ShowWatermarkText = true;
            numeric_JumpDelay.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_JumpDelay.TextBoxValue = 0F;
            numeric_JumpDelay.TextFormat = "g5";
            numeric_JumpDelay.Tooltip = "";
            numeric_JumpDelay.WatermarkText = "";
            numeric_JumpDelay.ZeroNotAllowed = false;
            // 
            // labelX14
            // 
            resources.ApplyResources(labelX14, "labelX14");
            labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX14.BackColor = System.Drawing.Color.Transparent;
            labelX14.Name = "labelX14";
            // 
            // numeric_MarkDelay
            // 
            numeric_MarkDelay.AllowEmptyText = false;
            numeric_MarkDelay.AllowEqualToMaximumLimit = true;
            numeric_MarkDelay.AllowEqualToMinimumLimit = true;
            numeric_MarkDelay.AllowIntegersOnly = true;
            numeric_MarkDelay.BackColor = System.Drawing.SystemColors.Window;
            numeric_MarkDelay.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_MarkDelay, "numeric_MarkDelay");
            numeric_MarkDelay.MaximumAllowed = 3.4028E+38F;
            numeric_MarkDelay.MinimumAllowed = 0F;
            numeric_MarkDelay.Name = "numeric_MarkDelay";
            numeric_MarkDelay.NegativeNotAllowed = true;
            numeric_MarkDelay.ShowErrorMessageAtTextChange = true;
            numeric_MarkDelay.ShowScientificNotations = false;
            numeric_MarkDelay.ShowWatermarkText = true;
            numeric_MarkDelay.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_MarkDelay.TextBoxValue = 0F;
            numeric_MarkDelay.TextFormat = "g5";
            numeric_MarkDelay.Tooltip = "";
            numeric_MarkDelay.WatermarkText = "";
            numeric_MarkDelay.ZeroNotAllowed = false;
            // 
            // labelX16
            // 
            resources.ApplyResources(labelX16, "labelX16");
            labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX16.BackColor = System.Drawing.Color.Transparent;
            labelX16.Name = "labelX16";
            // 
            // numeric_JumpSpeed
            // 
            numeric_JumpSpeed.AllowEmptyText = false;
            numeric_JumpSpeed.AllowEqualToMaximumLimit = true;
            numeric_JumpSpeed.AllowEqualToMinimumLimit = true;
            numeric_JumpSpeed.AllowIntegersOnly = true;
            numeric_JumpSpeed.BackColor = System.Drawing.SystemColors.Window;
            numeric_JumpSpeed.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_JumpSpeed, "numeric_JumpSpeed");
            numeric_JumpSpeed.MaximumAllowed = 3.4028E+38F;
            numeric_JumpSpeed.MinimumAllowed = 1F;
            numeric_JumpSpeed.Name = "numeric_JumpSpeed";
            numeric_JumpSpeed.NegativeNotAllowed = true;
            numeric_JumpSpeed.ShowErrorMessageAtTextChange = true;
            numeric_JumpSpeed.ShowScientificNotations = false;
            numeric_JumpSpeed.ShowWatermarkText = true;
            numeric_JumpSpeed.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_JumpSpeed.TextBoxValue = 5000F;
            numeric_JumpSpeed.TextFormat = "g5";
            numeric_JumpSpeed.Tooltip = "";
            numeric_JumpSpeed.WatermarkText = "";
            numeric_JumpSpeed.ZeroNotAllowed = true;
            // 
            // labelX27
            // 
            resources.ApplyResources(labelX27, "labelX27");
            labelX27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX27.BackColor = System.Drawing.Color.Transparent;
            labelX27.Name = "labelX27";
            // 
            // numeric_MarkSpeed
            // 
            numeric_MarkSpeed.AllowEmptyText = false;
            numeric_MarkSpeed.AllowEqualToMaximumLimit = true;
            numeric_MarkSpeed.AllowEqualToMinimumLimit = true;
            numeric_MarkSpeed.AllowIntegersOnly = true;
            numeric_MarkSpeed.BackColor = System.Drawing.SystemColors.Window;
            numeric_MarkSpeed.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_MarkSpeed, "numeric_MarkSpeed");
            numeric_MarkSpeed.MaximumAllowed = 3.4028E+38F;
            numeric_MarkSpeed.MinimumAllowed = 1F;
            numeric_MarkSpeed.Name = "numeric_MarkSpeed";
            numeric_MarkSpeed.NegativeNotAllowed = true;
            numeric_MarkSpeed.ShowErrorMessageAtTextChange = true;
            numeric_MarkSpeed.ShowScientificNotations = false;
            numeric_MarkSpeed.ShowWatermarkText = true;
            numeric_MarkSpeed.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_MarkSpeed.TextBoxValue = 2000F;
            numeric_MarkSpeed.TextFormat = "g5";
            numeric_MarkSpeed.Tooltip = "";
            numeric_MarkSpeed.WatermarkText = "";
            numeric_MarkSpeed.ZeroNotAllowed = true;
            // 
            // labelX28
            // 
            resources.ApplyResources(labelX28, "labelX28");
            labelX28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX28.BackColor = System.Drawing.Color.Transparent;
            labelX28.Name = "labelX28";
            // 
            // numeric_MarkCount
            // 
            numeric_MarkCount.AllowEmptyText = false;
            numeric_MarkCount.AllowEqualToMaximumLimit = true;
            numeric_MarkCount.AllowEqualToMinimumLimit = true;
            numeric_MarkCount.AllowIntegersOnly = true;
            numeric_MarkCount.BackColor = System.Drawing.SystemColors.Window;
            numeric_MarkCount.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_MarkCount, "numeric_MarkCount");
            numeric_MarkCount.MaximumAllowed = 3.4028E+38F;
            numeric_MarkCount.MinimumAllowed = 1F;
            numeric_MarkCount.Name = "numeric_MarkCount";
            numeric_MarkCount.NegativeNotAllowed = true;
            numeric_MarkCount.ShowErrorMessageAtTextChange = true;
            numeric_MarkCount.ShowScientificNotations = false;
            numeric_MarkCount.ShowWatermarkText = true;
            numeric_MarkCount.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_MarkCount.TextBoxValue = 1F;
            numeric_MarkCount.TextFormat = "g5";
            numeric_MarkCount.Tooltip = "";
            numeric_MarkCount.WatermarkText = "";
            numeric_MarkCount.ZeroNotAllowed = true;
            // 
            // labelX29
            // 
            resources.ApplyResources(labelX29, "labelX29");
            labelX29.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX29.BackColor = System.Drawing.Color.Transparent;
            labelX29.Name = "labelX29";
            // 
            // tabItem_Galvo
            // 
            tabItem_Galvo.AttachedControl = tabControlPanel_Galvo;
            tabItem_Galvo.Name = "tabItem_Galvo";
            resources.ApplyResources(tabItem_Galvo, "tabItem_Galvo");
            // 
            // tabControlPanel_HardCard
            // 
            tabControlPanel_HardCard.Controls.Add(numeric_TouchDelayms);
            tabControlPanel_HardCard.Controls.Add(comboBoxEx_TouchMode);
            tabControlPanel_HardCard.Controls.Add(labelX41);
            tabControlPanel_HardCard.Controls.Add(numeric_TouchNumValid);
            tabControlPanel_HardCard.Controls.Add(checkBoxX_StopEnd);
            tabControlPanel_HardCard.Controls.Add(numeric_OutDelay);
            tabControlPanel_HardCard.Controls.Add(labelX47);
            tabControlPanel_HardCard.Controls.Add(checkBoxX_StopCenter);
            tabControlPanel_HardCard.Controls.Add(labelX40);
            tabControlPanel_HardCard.Controls.Add(labelX48);
            tabControlPanel_HardCard.Controls.Add(comboBoxEx_SaveDoor);
            tabControlPanel_HardCard.Controls.Add(labelX44);
            tabControlPanel_HardCard.Controls.Add(labelX49);
            resources.ApplyResources(tabControlPanel_HardCard, "tabControlPanel_HardCard");
            tabControlPanel_HardCard.Name = "tabControlPanel_HardCard";
            tabControlPanel_HardCard.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            tabControlPanel_HardCard.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            tabControlPanel_HardCard.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            tabControlPanel_HardCard.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            tabControlPanel_HardCard.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            tabControlPanel_HardCard.Style.GradientAngle = 90;
            tabControlPanel_HardCard.TabItem = tabItem_HardCard;
            // 
            // numeric_TouchDelayms
            // 
            numeric_TouchDelayms.AllowEmptyText = false;
            numeric_TouchDelayms.AllowEqualToMaximumLimit = true;
            numeric_TouchDelayms.AllowEqualToMinimumLimit = true;
            numeric_TouchDelayms.AllowIntegersOnly = true;
            numeric_TouchDelayms.BackColor = System.Drawing.SystemColors.Window;
            numeric_TouchDelayms.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_TouchDelayms, "numeric_TouchDelayms");
            numeric_TouchDelayms.MaximumAllowed = 3.4028E+38F;
            numeric_TouchDelayms.MinimumAllowed = 0F;
            numeric_TouchDelayms.Name = "numeric_TouchDelayms";
            numeric_TouchDelayms.NegativeNotAllowed = true;
            numeric_TouchDelayms.ShowErrorMessageAtTextChange = true;
            numeric_TouchDelayms.ShowScientificNotations = false;
            numeric_TouchDelayms.ShowWatermarkText = true;
            numeric_TouchDelayms.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_TouchDelayms.TextBoxValue = 0F;
            numeric_TouchDelayms.TextFormat = "g5";
            numeric_TouchDelayms.Tooltip = "";
            numeric_TouchDelayms.WatermarkText = "";
            numeric_TouchDelayms.ZeroNotAllowed = false;
            // 
            // comboBoxEx_TouchMode
            // 
            comboBoxEx_TouchMode.DisplayMember = "Text";
            comboBoxEx_TouchMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            comboBoxEx_TouchMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxEx_TouchMode.FormattingEnabled = true;
            resources.ApplyResources(comboBoxEx_TouchMode, "comboBoxEx_TouchMode");
            comboBoxEx_TouchMode.Items.AddRange(new object[] {
            comboItem_BorderRise,
            comboItem_LevelRise});
            comboBoxEx_TouchMode.Name = "comboBoxEx_TouchMode";
            comboBoxEx_TouchMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            resources.ApplyResources(comboItem_BorderRise, "comboItem_BorderRise");
            resources.ApplyResources(comboItem_LevelRise, "comboItem_LevelRise");
            // 
            // labelX41
            // 
            resources.ApplyResources(labelX41, "labelX41");
            labelX41.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX41.BackColor = System.Drawing.Color.Transparent;
            labelX41.Name = "labelX41";
            // 
            // numeric_TouchNumValid
            // 
            numeric_TouchNumValid.AllowEmptyText = false;
            numeric_TouchNumValid.AllowEqualToMaximumLimit = true;
            numeric_TouchNumValid.AllowEqualToMinimumLimit = true;
            numeric_TouchNumValid.AllowIntegersOnly = true;
            numeric_TouchNumValid.BackColor = System.Drawing.SystemColors.Window;
            numeric_TouchNumValid.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_TouchNumValid, "numeric_TouchNumValid");
            numeric_TouchNumValid.MaximumAllowed = 3.4028E+38F;
            numeric_TouchNumValid.MinimumAllowed = 0F;
            numeric_TouchNumValid.Name = "numeric_TouchNumValid";
            numeric_TouchNumValid.NegativeNotAllowed = true;
            numeric_TouchNumValid.ShowErrorMessageAtTextChange = true;
            numeric_TouchNumValid.ShowScientificNotations = false;
            numeric_TouchNumValid.ShowWatermarkText = true;
            numeric_TouchNumValid.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_TouchNumValid.TextBoxValue = 1F;
            numeric_TouchNumValid.TextFormat = "g5";
            numeric_TouchNumValid.Tooltip = "";
            numeric_TouchNumValid.WatermarkText = "";
            numeric_TouchNumValid.ZeroNotAllowed = true;
            // 
            // checkBoxX_StopEnd
            // 
            resources.ApplyResources(checkBoxX_StopEnd, "checkBoxX_StopEnd");
            checkBoxX_StopEnd.BackColor = System.Drawing.Color.Transparent;
            checkBoxX_StopEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX_StopEnd.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            checkBoxX_StopEnd.Name = "checkBoxX_StopEnd";
            checkBoxX_StopEnd.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // numeric_OutDelay
            // 
            numeric_OutDelay.AllowEmptyText = false;
            numeric_OutDelay.AllowEqualToMaximumLimit = true;
            numeric_OutDelay.AllowEqualToMinimumLimit = true;
            numeric_OutDelay.AllowIntegersOnly = true;
            numeric_OutDelay.BackColor = System.Drawing.SystemColors.Window;
            numeric_OutDelay.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_OutDelay, "numeric_OutDelay");
            numeric_OutDelay.MaximumAllowed = 3.4028E+38F;
            numeric_OutDelay.MinimumAllowed = 0F;
            numeric_OutDelay.Name = "numeric_OutDelay";
            numeric_OutDelay.NegativeNotAllowed = true;
            numeric_OutDelay.ShowErrorMessageAtTextChange = true;
            numeric_OutDelay.ShowScientificNotations = false;
            numeric_OutDelay.ShowWatermarkText = true;
            numeric_OutDelay.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_OutDelay.TextBoxValue = 100F;
            numeric_OutDelay.TextFormat = "g5";
            numeric_OutDelay.Tooltip = "";
            numeric_OutDelay.WatermarkText = "";
            numeric_OutDelay.ZeroNotAllowed = false;
            // 
            // labelX47
            // 
            resources.ApplyResources(labelX47, "labelX47");
            labelX47.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX47.BackColor = System.Drawing.Color.Transparent;
            labelX47.Name = "labelX47";
            // 
            // checkBoxX_StopCenter
            // 
            resources.ApplyResources(checkBoxX_StopCenter, "checkBoxX_StopCenter");
            checkBoxX_StopCenter.BackColor = System.Drawing.Color.Transparent;
            checkBoxX_StopCenter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX_StopCenter.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            checkBoxX_StopCenter.Checked = true;
            checkBoxX_StopCenter.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxX_StopCenter.CheckValue = "Y";
            checkBoxX_StopCenter.Name = "checkBoxX_StopCenter";
            checkBoxX_StopCenter.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // labelX40
            // 
            resources.ApplyResources(labelX40, "labelX40");
            labelX40.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX40.BackColor = System.Drawing.Color.Transparent;
            labelX40.Name = "labelX40";
            // 
            // labelX48
            // 
            resources.ApplyResources(labelX48, "labelX48");
            labelX48.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX48.BackColor = System.Drawing.Color.Transparent;
            labelX48.Name = "labelX48";
            // 
            // comboBoxEx_SaveDoor
            // 
            comboBoxEx_SaveDoor.DisplayMember = "Text";
            comboBoxEx_SaveDoor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            comboBoxEx_SaveDoor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxEx_SaveDoor.FormattingEnabled = true;
            resources.ApplyResources(comboBoxEx_SaveDoor, "comboBoxEx_SaveDoor");
            comboBoxEx_SaveDoor.Items.AddRange(new object[] {
            comboItem_SaveDoorUndoor,
            comboItem_SaveDoor});
            comboBoxEx_SaveDoor.Name = "comboBoxEx_SaveDoor";
            comboBoxEx_SaveDoor.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            resources.ApplyResources(comboItem_SaveDoorUndoor, "comboItem_SaveDoorUndoor");
            resources.ApplyResources(comboItem_SaveDoor, "comboItem_SaveDoor");
            // 
            // labelX44
            // 
            resources.ApplyResources(labelX44, "labelX44");
            labelX44.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX44.BackColor = System.Drawing.Color.Transparent;
            labelX44.Name = "labelX44";
            // 
            // labelX49
            // 
            resources.ApplyResources(labelX49, "labelX49");
            labelX49.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX49.BackColor = System.Drawing.Color.Transparent;
            labelX49.Name = "labelX49";
            // 
            // tabItem_HardCard
            // 
            tabItem_HardCard.AttachedControl = tabControlPanel_HardCard;
            tabItem_HardCard.Name = "tabItem_HardCard";
            resources.ApplyResources(tabItem_HardCard, "tabItem_HardCard");
            // 
            // tabControlPanel_Normal
            // 
            tabControlPanel_Normal.Controls.Add(checkBoxX_AutoConnect);
            tabControlPanel_Normal.Controls.Add(labelX8);
            tabControlPanel_Normal.Controls.Add(comboBox_Treaty);
            tabControlPanel_Normal.Controls.Add(labelX5);
            tabControlPanel_Normal.Controls.Add(labelX2);
            tabControlPanel_Normal.Controls.Add(numeric_AcceptError);
            tabControlPanel_Normal.Controls.Add(numeric_LineLength);
            tabControlPanel_Normal.Controls.Add(checkBox_DebugEnable);
            tabControlPanel_Normal.Controls.Add(checkBoxX_AutoStart);
            tabControlPanel_Normal.Controls.Add(comboBoxEx_FreeTime);
            tabControlPanel_Normal.Controls.Add(labelX38);
            tabControlPanel_Normal.Controls.Add(panelEx4);
            tabControlPanel_Normal.Controls.Add(panelEx3);
            tabControlPanel_Normal.Controls.Add(numeric_MinStep);
            tabControlPanel_Normal.Controls.Add(numeric_LineGap);
            tabControlPanel_Normal.Controls.Add(labelX3);
            tabControlPanel_Normal.Controls.Add(labelX_trimmingStep);
            tabControlPanel_Normal.Controls.Add(numeric_MarkArea);
            tabControlPanel_Normal.Controls.Add(labelX11);
            tabControlPanel_Normal.Controls.Add(labelX_HorizontalUint);
            tabControlPanel_Normal.Controls.Add(slider_SelectSenseValue);
            tabControlPanel_Normal.Controls.Add(labelX_HorizontalSpace);
            tabControlPanel_Normal.Controls.Add(labelX13);
            tabControlPanel_Normal.Controls.Add(labelX15);
            resources.ApplyResources(tabControlPanel_Normal, "tabControlPanel_Normal");
            tabControlPanel_Normal.Name = "tabControlPanel_Normal";
            tabControlPanel_Normal.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            tabControlPanel_Normal.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            tabControlPanel_Normal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            tabControlPanel_Normal.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            tabControlPanel_Normal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            tabControlPanel_Normal.Style.GradientAngle = 90;
            tabControlPanel_Normal.TabItem = tabItem_Normal;
            // 
            // checkBoxX_AutoConnect
            // 
            resources.ApplyResources(checkBoxX_AutoConnect, "checkBoxX_AutoConnect");
            checkBoxX_AutoConnect.BackColor = System.Drawing.Color.Transparent;
            checkBoxX_AutoConnect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX_AutoConnect.Name = "checkBoxX_AutoConnect";
            checkBoxX_AutoConnect.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // labelX8
            // 
            resources.ApplyResources(labelX8, "labelX8");
            labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX8.BackColor = System.Drawing.Color.Transparent;
            labelX8.Name = "labelX8";
            // 
            // comboBox_Treaty
            // 
            comboBox_Treaty.DisplayMember = "Text";
            comboBox_Treaty.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            comboBox_Treaty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox_Treaty.FormattingEnabled = true;
            resources.ApplyResources(comboBox_Treaty, "comboBox_Treaty");
            comboBox_Treaty.Name = "comboBox_Treaty";
            comboBox_Treaty.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // labelX5
            // 
            resources.ApplyResources(labelX5, "labelX5");
            labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX5.BackColor = System.Drawing.Color.Transparent;
            labelX5.Name = "labelX5";
            // 
            // labelX2
            // 
            resources.ApplyResources(labelX2, "labelX2");
            labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX2.BackColor = System.Drawing.Color.Transparent;
            labelX2.Name = "labelX2";
            // 
            // numeric_AcceptError
            // 
            numeric_AcceptError.AllowEmptyText = false;
            numeric_AcceptError.AllowEqualToMaximumLimit = true;
            numeric_AcceptError.AllowEqualToMinimumLimit = true;
            numeric_AcceptError.AllowIntegersOnly = false;
            numeric_AcceptError.BackColor = System.Drawing.SystemColors.Window;
            numeric_AcceptError.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_AcceptError, "numeric_AcceptError");
            numeric_AcceptError.MaximumAllowed = 3.4028E+38F;
            numeric_AcceptError.MinimumAllowed = 0F;
            numeric_AcceptError.Name = "numeric_AcceptError";
            numeric_AcceptError.NegativeNotAllowed = true;
            numeric_AcceptError.ShowErrorMessageAtTextChange = true;
            numeric_AcceptError.ShowScientificNotations = false;
            numeric_AcceptError.ShowWatermarkText = true;
            numeric_AcceptError.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_AcceptError.TextBoxValue = 20F;
            numeric_AcceptError.TextFormat = "g5";
            numeric_AcceptError.Tooltip = "";
            numeric_AcceptError.WatermarkText = "";
            numeric_AcceptError.ZeroNotAllowed = false;
            // 
            // numeric_LineLength
            // 
            numeric_LineLength.AllowEmptyText = false;
            numeric_LineLength.AllowEqualToMaximumLimit = true;
            numeric_LineLength.AllowEqualToMinimumLimit = true;
            numeric_LineLength.AllowIntegersOnly = false;
            numeric_LineLength.BackColor = System.Drawing.SystemColors.Window;
            numeric_LineLength.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_LineLength, "numeric_LineLength");
            numeric_LineLength.MaximumAllowed = 30F;
            numeric_LineLength.MinimumAllowed = 0F;
            numeric_LineLength.Name = "numeric_LineLength";
            numeric_LineLength.NegativeNotAllowed = true;
            numeric_LineLength.ShowErrorMessageAtTextChange = true;
            numeric_LineLength.ShowScientificNotations = false;
            numeric_LineLength.ShowWatermarkText = true;
            numeric_LineLength.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_LineLength.TextBoxValue = 2F;
            numeric_LineLength.TextFormat = "g5";
            numeric_LineLength.Tooltip = "";
            numeric_LineLength.WatermarkText = "";
            numeric_LineLength.ZeroNotAllowed = false;
            // 
            // checkBox_DebugEnable
            // 
            resources.ApplyResources(checkBox_DebugEnable, "checkBox_DebugEnable");
            checkBox_DebugEnable.BackColor = System.Drawing.Color.Transparent;
            checkBox_DebugEnable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBox_DebugEnable.Name = "checkBox_DebugEnable";
            checkBox_DebugEnable.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // checkBoxX_AutoStart
            // 
            resources.ApplyResources(checkBoxX_AutoStart, "checkBoxX_AutoStart");
            checkBoxX_AutoStart.BackColor = System.Drawing.Color.Transparent;
            checkBoxX_AutoStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX_AutoStart.Name = "checkBoxX_AutoStart";
            checkBoxX_AutoStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.checkBoxX_AutoStart.CheckedChanged += new System.EventHandler(this.checkBoxX_AutoStart_CheckedChanged);
            // 
            // comboBoxEx_FreeTime
            // 
            comboBoxEx_FreeTime.DisplayMember = "Text";
            comboBoxEx_FreeTime.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            comboBoxEx_FreeTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxEx_FreeTime.FormattingEnabled = true;
            resources.ApplyResources(comboBoxEx_FreeTime, "comboBoxEx_FreeTime");
            comboBoxEx_FreeTime.Items.AddRange(new object[] {
            comboItem_Time1,
            comboItem_Time2,
            comboItem_Time3,
            comboItem_Time4,
            comboItem_Time5,
            comboItem_Time6,
            comboItem_Time7,
            comboItem_Time8});
            comboBoxEx_FreeTime.Name = "comboBoxEx_FreeTime";
            comboBoxEx_FreeTime.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            resources.ApplyResources(comboItem_Time1, "comboItem_Time1");
            resources.ApplyResources(comboItem_Time2, "comboItem_Time2");
            resources.ApplyResources(comboItem_Time3, "comboItem_Time3");
            resources.ApplyResources(comboItem_Time4, "comboItem_Time4");
            resources.ApplyResources(comboItem_Time5, "comboItem_Time5");
            resources.ApplyResources(comboItem_Time6, "comboItem_Time6");
            resources.ApplyResources(comboItem_Time7, "comboItem_Time7");
            resources.ApplyResources(comboItem_Time8, "comboItem_Time8");
            // 
            // labelX38
            // 
            labelX38.BackColor = System.Drawing.Color.Transparent;
            labelX38.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX38, "labelX38");
            labelX38.Name = "labelX38";
            // 
            // panelEx4
            // 
            panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            panelEx4.Controls.Add(checkBoxX_3D);
            panelEx4.Controls.Add(checkBoxX2_5D);
            panelEx4.Controls.Add(checkBoxX_2D);
            panelEx4.Controls.Add(labelX9);
            resources.ApplyResources(panelEx4, "panelEx4");
            panelEx4.Name = "panelEx4";
            panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx4.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx4.Style.GradientAngle = 90;
            // 
            // checkBoxX_3D
            // 
            checkBoxX_3D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX_3D.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(checkBoxX_3D, "checkBoxX_3D");
            checkBoxX_3D.Name = "checkBoxX_3D";
            checkBoxX_3D.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // checkBoxX2_5D
            // 
            checkBoxX2_5D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX2_5D.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(checkBoxX2_5D, "checkBoxX2_5D");
            checkBoxX2_5D.Name = "checkBoxX2_5D";
            checkBoxX2_5D.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // checkBoxX_2D
            // 
            checkBoxX_2D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX_2D.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            checkBoxX_2D.Checked = true;
            checkBoxX_2D.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxX_2D.CheckValue = "Y";
            resources.ApplyResources(checkBoxX_2D, "checkBoxX_2D");
            checkBoxX_2D.Name = "checkBoxX_2D";
            checkBoxX_2D.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // labelX9
            // 
            labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX9, "labelX9");
            labelX9.Name = "labelX9";
            // 
            // panelEx3
            // 
            panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            panelEx3.Controls.Add(checkBoxX_Tordarex);
            panelEx3.Controls.Add(checkBoxX_Card);
            resources.ApplyResources(panelEx3, "panelEx3");
            panelEx3.Name = "panelEx3";
            panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx3.Style.GradientAngle = 90;
            // 
            // checkBoxX_Tordarex
            // 
            checkBoxX_Tordarex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX_Tordarex.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(checkBoxX_Tordarex, "checkBoxX_Tordarex");
            checkBoxX_Tordarex.Name = "checkBoxX_Tordarex";
            checkBoxX_Tordarex.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // checkBoxX_Card
            // 
            checkBoxX_Card.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX_Card.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(checkBoxX_Card, "checkBoxX_Card");
            checkBoxX_Card.Name = "checkBoxX_Card";
            checkBoxX_Card.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // numeric_MinStep
            // 
            numeric_MinStep.AllowEmptyText = false;
            numeric_MinStep.AllowEqualToMaximumLimit = true;
            numeric_MinStep.AllowEqualToMinimumLimit = false;
            numeric_MinStep.AllowIntegersOnly = false;
            numeric_MinStep.BackColor = System.Drawing.SystemColors.Window;
            numeric_MinStep.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_MinStep, "numeric_MinStep");
            numeric_MinStep.MaximumAllowed = 3.4028E+38F;
            numeric_MinStep.MinimumAllowed = 0F;
            numeric_MinStep.Name = "numeric_MinStep";
            numeric_MinStep.NegativeNotAllowed = true;
            numeric_MinStep.ShowErrorMessageAtTextChange = true;
            numeric_MinStep.ShowScientificNotations = false;
            numeric_MinStep.ShowWatermarkText = true;
            numeric_MinStep.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_MinStep.TextBoxValue = 1F;
            numeric_MinStep.TextFormat = "g5";
            numeric_MinStep.Tooltip = "";
            numeric_MinStep.WatermarkText = "";
            numeric_MinStep.ZeroNotAllowed = true;
            // 
            // numeric_LineGap
            // 
            numeric_LineGap.AllowEmptyText = false;
            numeric_LineGap.AllowEqualToMaximumLimit = true;
            numeric_LineGap.AllowEqualToMinimumLimit = false;
            numeric_LineGap.AllowIntegersOnly = true;
            numeric_LineGap.BackColor = System.Drawing.SystemColors.Window;
            numeric_LineGap.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_LineGap, "numeric_LineGap");
            numeric_LineGap.MaximumAllowed = 3.4028E+38F;
            numeric_LineGap.MinimumAllowed = 0F;
            numeric_LineGap.Name = "numeric_LineGap";
            numeric_LineGap.NegativeNotAllowed = true;
            numeric_LineGap.ShowErrorMessageAtTextChange = true;
            numeric_LineGap.ShowScientificNotations = false;
            numeric_LineGap.ShowWatermarkText = true;
            numeric_LineGap.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_LineGap.TextBoxValue = 10F;
            numeric_LineGap.TextFormat = "g5";
            numeric_LineGap.Tooltip = "";
            numeric_LineGap.WatermarkText = "";
            numeric_LineGap.ZeroNotAllowed = false;
            // 
            // labelX3
            // 
            resources.ApplyResources(labelX3, "labelX3");
            labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX3.BackColor = System.Drawing.Color.Transparent;
            labelX3.Name = "labelX3";
            // 
            // labelX_trimmingStep
            // 
            resources.ApplyResources(labelX_trimmingStep, "labelX_trimmingStep");
            labelX_trimmingStep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX_trimmingStep.BackColor = System.Drawing.Color.Transparent;
            labelX_trimmingStep.Name = "labelX_trimmingStep";
            // 
            // numeric_MarkArea
            // 
            numeric_MarkArea.AllowEmptyText = false;
            numeric_MarkArea.AllowEqualToMaximumLimit = true;
            numeric_MarkArea.AllowEqualToMinimumLimit = false;
            numeric_MarkArea.AllowIntegersOnly = true;
            numeric_MarkArea.BackColor = System.Drawing.SystemColors.Window;
            numeric_MarkArea.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_MarkArea, "numeric_MarkArea");
            numeric_MarkArea.MaximumAllowed = 3.4028E+38F;
            numeric_MarkArea.MinimumAllowed = 0F;
            numeric_MarkArea.Name = "numeric_MarkArea";
            numeric_MarkArea.NegativeNotAllowed = true;
            numeric_MarkArea.ShowErrorMessageAtTextChange = true;
            numeric_MarkArea.ShowScientificNotations = false;
            numeric_MarkArea.ShowWatermarkText = true;
            numeric_MarkArea.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_MarkArea.TextBoxValue = 110F;
            numeric_MarkArea.TextFormat = "g5";
            numeric_MarkArea.Tooltip = "";
            numeric_MarkArea.WatermarkText = "";
            numeric_MarkArea.ZeroNotAllowed = false;
            // 
            // labelX11
            // 
            labelX11.BackColor = System.Drawing.Color.Transparent;
            labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(labelX11, "labelX11");
            labelX11.Name = "labelX11";
            // 
            // labelX_HorizontalUint
            // 
            resources.ApplyResources(labelX_HorizontalUint, "labelX_HorizontalUint");
            labelX_HorizontalUint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX_HorizontalUint.BackColor = System.Drawing.Color.Transparent;
            labelX_HorizontalUint.Name = "labelX_HorizontalUint";
            // 
            // slider_SelectSenseValue
            // 
            slider_SelectSenseValue.BackColor = System.Drawing.Color.Transparent;
            slider_SelectSenseValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(slider_SelectSenseValue, "slider_SelectSenseValue");
            slider_SelectSenseValue.Maximum = 10;
            slider_SelectSenseValue.Name = "slider_SelectSenseValue";
            slider_SelectSenseValue.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            slider_SelectSenseValue.Value = 5;
            // 
            // labelX_HorizontalSpace
            // 
            resources.ApplyResources(labelX_HorizontalSpace, "labelX_HorizontalSpace");
            labelX_HorizontalSpace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX_HorizontalSpace.BackColor = System.Drawing.Color.Transparent;
            labelX_HorizontalSpace.Name = "labelX_HorizontalSpace";
            // 
            // labelX13
            // 
            resources.ApplyResources(labelX13, "labelX13");
            labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX13.BackColor = System.Drawing.Color.Transparent;
            labelX13.Name = "labelX13";
            // 
            // labelX15
            // 
            resources.ApplyResources(labelX15, "labelX15");
            labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX15.BackColor = System.Drawing.Color.Transparent;
            labelX15.Name = "labelX15";
            // 
            // tabItem_Normal
            // 
            tabItem_Normal.AttachedControl = tabControlPanel_Normal;
            tabItem_Normal.Name = "tabItem_Normal";
            resources.ApplyResources(tabItem_Normal, "tabItem_Normal");
            // 
            // tabControlPanel_Laser
            // 
            tabControlPanel_Laser.Controls.Add(checkBox_PWM);
            tabControlPanel_Laser.Controls.Add(numeric_Bump);
            tabControlPanel_Laser.Controls.Add(labelX39);
            tabControlPanel_Laser.Controls.Add(numeric_Waveform);
            tabControlPanel_Laser.Controls.Add(labelX37);
            tabControlPanel_Laser.Controls.Add(comboBox_MPQWidth);
            tabControlPanel_Laser.Controls.Add(labelX35);
            tabControlPanel_Laser.Controls.Add(comboBox_ModeSelect);
            tabControlPanel_Laser.Controls.Add(numeric_FPK_Delay);
            tabControlPanel_Laser.Controls.Add(labelX34);
            tabControlPanel_Laser.Controls.Add(numeric_FPK_Length);
            tabControlPanel_Laser.Controls.Add(labelX32);
            tabControlPanel_Laser.Controls.Add(numeric_FPS_Current);
            tabControlPanel_Laser.Controls.Add(labelX33);
            tabControlPanel_Laser.Controls.Add(numeric_IdlePower);
            tabControlPanel_Laser.Controls.Add(labelX30);
            tabControlPanel_Laser.Controls.Add(numeric_SimmerCurrent);
            tabControlPanel_Laser.Controls.Add(labelX31);
            tabControlPanel_Laser.Controls.Add(checkBox_AnalogMode);
            tabControlPanel_Laser.Controls.Add(numeric_StandbyDutyCycle);
            tabControlPanel_Laser.Controls.Add(labelX25);
            tabControlPanel_Laser.Controls.Add(numeric_StandbyFrequency);
            tabControlPanel_Laser.Controls.Add(labelX26);
            tabControlPanel_Laser.Controls.Add(numeric_DutyCycle);
            tabControlPanel_Laser.Controls.Add(labelX24);
            tabControlPanel_Laser.Controls.Add(numeric_Frequency);
            tabControlPanel_Laser.Controls.Add(labelX23);
            tabControlPanel_Laser.Controls.Add(numeric_Power);
            tabControlPanel_Laser.Controls.Add(labelX22);
            tabControlPanel_Laser.Controls.Add(numeric_QDelay);
            tabControlPanel_Laser.Controls.Add(labelX21);
            tabControlPanel_Laser.Controls.Add(numeric_LaserOffDelay);
            tabControlPanel_Laser.Controls.Add(labelX20);
            tabControlPanel_Laser.Controls.Add(numeric_LaserOnDelay);
            tabControlPanel_Laser.Controls.Add(labelX19);
            tabControlPanel_Laser.Controls.Add(comboBox_lasertype);
            tabControlPanel_Laser.Controls.Add(labelX12);
            resources.ApplyResources(tabControlPanel_Laser, "tabControlPanel_Laser");
            tabControlPanel_Laser.Name = "tabControlPanel_Laser";
            tabControlPanel_Laser.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            tabControlPanel_Laser.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            tabControlPanel_Laser.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            tabControlPanel_Laser.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            tabControlPanel_Laser.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            tabControlPanel_Laser.Style.GradientAngle = 90;
            tabControlPanel_Laser.TabItem = tabItem_Laser;
            // 
            // checkBox_PWM
            // 
            resources.ApplyResources(checkBox_PWM, "checkBox_PWM");
            checkBox_PWM.BackColor = System.Drawing.Color.Transparent;
            checkBox_PWM.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBox_PWM.Name = "checkBox_PWM";
            checkBox_PWM.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // numeric_Bump
            // 
            numeric_Bump.AllowEmptyText = false;
            numeric_Bump.AllowEqualToMaximumLimit = true;
            numeric_Bump.AllowEqualToMinimumLimit = true;
            numeric_Bump.AllowIntegersOnly = false;
            numeric_Bump.BackColor = System.Drawing.SystemColors.Window;
            numeric_Bump.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_Bump, "numeric_Bump");
            numeric_Bump.MaximumAllowed = 1150F;
            numeric_Bump.MinimumAllowed = 0F;
            numeric_Bump.Name = "numeric_Bump";
            numeric_Bump.NegativeNotAllowed = true;
            numeric_Bump.ShowErrorMessageAtTextChange = true;
            numeric_Bump.ShowScientificNotations = false;
            numeric_Bump.ShowWatermarkText = true;
            numeric_Bump.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_Bump.TextBoxValue = 1150F;
            numeric_Bump.TextFormat = "g5";
            numeric_Bump.Tooltip = "";
            numeric_Bump.WatermarkText = "";
            numeric_Bump.ZeroNotAllowed = false;
            // 
            // labelX39
            // 
            resources.ApplyResources(labelX39, "labelX39");
            labelX39.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX39.BackColor = System.Drawing.Color.Transparent;
            labelX39.Name = "labelX39";
            // 
            // numeric_Waveform
            // 
            numeric_Waveform.AllowEmptyText = false;
            numeric_Waveform.AllowEqualToMaximumLimit = true;
            numeric_Waveform.AllowEqualToMinimumLimit = true;
            numeric_Waveform.AllowIntegersOnly = false;
            numeric_Waveform.BackColor = System.Drawing.SystemColors.Window;
            numeric_Waveform.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_Waveform, "numeric_Waveform");
            numeric_Waveform.MaximumAllowed = 63F;
            numeric_Waveform.MinimumAllowed = 0F;
            numeric_Waveform.Name = "numeric_Waveform";
            numeric_Waveform.NegativeNotAllowed = true;
            numeric_Waveform.ShowErrorMessageAtTextChange = true;
            numeric_Waveform.ShowScientificNotations = false;
            numeric_Waveform.ShowWatermarkText = true;
            numeric_Waveform.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_Waveform.TextBoxValue = 0F;
            numeric_Waveform.TextFormat = "g5";
            numeric_Waveform.Tooltip = "";
            numeric_Waveform.WatermarkText = "";
            numeric_Waveform.ZeroNotAllowed = false;
            // 
            // labelX37
            // 
            resources.ApplyResources(labelX37, "labelX37");
            labelX37.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX37.BackColor = System.Drawing.Color.Transparent;
            labelX37.Name = "labelX37";
            // 
            // comboBox_MPQWidth
            // 
            comboBox_MPQWidth.DisplayMember = "Text";
            comboBox_MPQWidth.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            comboBox_MPQWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox_MPQWidth.FormattingEnabled = true;
            resources.ApplyResources(comboBox_MPQWidth, "comboBox_MPQWidth");
            comboBox_MPQWidth.Name = "comboBox_MPQWidth";
            comboBox_MPQWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // labelX35
            // 
            resources.ApplyResources(labelX35, "labelX35");
            labelX35.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX35.BackColor = System.Drawing.Color.Transparent;
            labelX35.Name = "labelX35";
            // 
            // comboBox_ModeSelect
            // 
            comboBox_ModeSelect.DisplayMember = "Text";
            comboBox_ModeSelect.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            comboBox_ModeSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox_ModeSelect.FormattingEnabled = true;
            resources.ApplyResources(comboBox_ModeSelect, "comboBox_ModeSelect");
            comboBox_ModeSelect.Items.AddRange(new object[] {
            AllLaserOn_Mode,
            CW_Mode,
            Current_Fps_Mode,
            Digital_FPK_Mode});
            comboBox_ModeSelect.Name = "comboBox_ModeSelect";
            comboBox_ModeSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            resources.ApplyResources(AllLaserOn_Mode, "AllLaserOn_Mode");
            resources.ApplyResources(CW_Mode, "CW_Mode");
            resources.ApplyResources(Current_Fps_Mode, "Current_Fps_Mode");
            resources.ApplyResources(Digital_FPK_Mode, "Digital_FPK_Mode");
            // 
            // numeric_FPK_Delay
            // 
            numeric_FPK_Delay.AllowEmptyText = false;
            numeric_FPK_Delay.AllowEqualToMaximumLimit = true;
            numeric_FPK_Delay.AllowEqualToMinimumLimit = true;
            numeric_FPK_Delay.AllowIntegersOnly = false;
            numeric_FPK_Delay.BackColor = System.Drawing.SystemColors.Window;
            numeric_FPK_Delay.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_FPK_Delay, "numeric_FPK_Delay");
            numeric_FPK_Delay.MaximumAllowed = 3.4028E+38F;
            numeric_FPK_Delay.MinimumAllowed = 0F;
            numeric_FPK_Delay.Name = "numeric_FPK_Delay";
            numeric_FPK_Delay.NegativeNotAllowed = true;
            numeric_FPK_Delay.ShowErrorMessageAtTextChange = true;
            numeric_FPK_Delay.ShowScientificNotations = false;
            numeric_FPK_Delay.ShowWatermarkText = true;
            numeric_FPK_Delay.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_FPK_Delay.TextBoxValue = 0F;
            numeric_FPK_Delay.TextFormat = "g5";
            numeric_FPK_Delay.Tooltip = "";
            numeric_FPK_Delay.WatermarkText = "";
            numeric_FPK_Delay.ZeroNotAllowed = false;
            // 
            // labelX34
            // 
            resources.ApplyResources(labelX34, "labelX34");
            labelX34.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX34.BackColor = System.Drawing.Color.Transparent;
            labelX34.Name = "labelX34";
            // 
            // numeric_FPK_Length
            // 
            numeric_FPK_Length.AllowEmptyText = false;
            numeric_FPK_Length.AllowEqualToMaximumLimit = true;
            numeric_FPK_Length.AllowEqualToMinimumLimit = true;
            numeric_FPK_Length.AllowIntegersOnly = false;
            numeric_FPK_Length.BackColor = System.Drawing.SystemColors.Window;
            numeric_FPK_Length.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_FPK_Length, "numeric_FPK_Length");
            numeric_FPK_Length.MaximumAllowed = 3.4028E+38F;
            numeric_FPK_Length.MinimumAllowed = 0F;
            numeric_FPK_Length.Name = "numeric_FPK_Length";
            numeric_FPK_Length.NegativeNotAllowed = true;
            numeric_FPK_Length.ShowErrorMessageAtTextChange = true;
            numeric_FPK_Length.ShowScientificNotations = false;
            numeric_FPK_Length.ShowWatermarkText = true;
            numeric_FPK_Length.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_FPK_Length.TextBoxValue = 0F;
            numeric_FPK_Length.TextFormat = "g5";
            numeric_FPK_Length.Tooltip = "";
            numeric_FPK_Length.WatermarkText = "";
            numeric_FPK_Length.ZeroNotAllowed = false;
            // 
            // labelX32
            // 
            resources.ApplyResources(labelX32, "labelX32");
            labelX32.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX32.BackColor = System.Drawing.Color.Transparent;
            labelX32.Name = "labelX32";
            // 
            // numeric_FPS_Current
            // 
            numeric_FPS_Current.AllowEmptyText = false;
            numeric_FPS_Current.AllowEqualToMaximumLimit = true;
            numeric_FPS_Current.AllowEqualToMinimumLimit = true;
            numeric_FPS_Current.AllowIntegersOnly = false;
            numeric_FPS_Current.BackColor = System.Drawing.SystemColors.Window;
            numeric_FPS_Current.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_FPS_Current, "numeric_FPS_Current");
            numeric_FPS_Current.MaximumAllowed = 3.4028E+38F;
            numeric_FPS_Current.MinimumAllowed = 0F;
            numeric_FPS_Current.Name = "numeric_FPS_Current";
            numeric_FPS_Current.NegativeNotAllowed = true;
            numeric_FPS_Current.ShowErrorMessageAtTextChange = true;
            numeric_FPS_Current.ShowScientificNotations = false;
            numeric_FPS_Current.ShowWatermarkText = true;
            numeric_FPS_Current.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_FPS_Current.TextBoxValue = 0F;
            numeric_FPS_Current.TextFormat = "g5";
            numeric_FPS_Current.Tooltip = "";
            numeric_FPS_Current.WatermarkText = "";
            numeric_FPS_Current.ZeroNotAllowed = false;
            // 
            // labelX33
            // 
            resources.ApplyResources(labelX33, "labelX33");
            labelX33.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX33.BackColor = System.Drawing.Color.Transparent;
            labelX33.Name = "labelX33";
            // 
            // numeric_IdlePower
            // 
            numeric_IdlePower.AllowEmptyText = false;
            numeric_IdlePower.AllowEqualToMaximumLimit = true;
            numeric_IdlePower.AllowEqualToMinimumLimit = true;
            numeric_IdlePower.AllowIntegersOnly = false;
            numeric_IdlePower.BackColor = System.Drawing.SystemColors.Window;
            numeric_IdlePower.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_IdlePower, "numeric_IdlePower");
            numeric_IdlePower.MaximumAllowed = 3.4028E+38F;
            numeric_IdlePower.MinimumAllowed = 0F;
            numeric_IdlePower.Name = "numeric_IdlePower";
            numeric_IdlePower.NegativeNotAllowed = true;
            numeric_IdlePower.ShowErrorMessageAtTextChange = true;
            numeric_IdlePower.ShowScientificNotations = false;
            numeric_IdlePower.ShowWatermarkText = true;
            numeric_IdlePower.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_IdlePower.TextBoxValue = 0F;
            numeric_IdlePower.TextFormat = "g5";
            numeric_IdlePower.Tooltip = "";
            numeric_IdlePower.WatermarkText = "";
            numeric_IdlePower.ZeroNotAllowed = false;
            // 
            // labelX30
            // 
            resources.ApplyResources(labelX30, "labelX30");
            labelX30.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX30.BackColor = System.Drawing.Color.Transparent;
            labelX30.Name = "labelX30";
            // 
            // numeric_SimmerCurrent
            // 
            numeric_SimmerCurrent.AllowEmptyText = false;
            numeric_SimmerCurrent.AllowEqualToMaximumLimit = true;
            numeric_SimmerCurrent.AllowEqualToMinimumLimit = true;
            numeric_SimmerCurrent.AllowIntegersOnly = false;
            numeric_SimmerCurrent.BackColor = System.Drawing.SystemColors.Window;
            numeric_SimmerCurrent.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_SimmerCurrent, "numeric_SimmerCurrent");
            numeric_SimmerCurrent.MaximumAllowed = 45F;
            numeric_SimmerCurrent.MinimumAllowed = 0F;
            numeric_SimmerCurrent.Name = "numeric_SimmerCurrent";
            numeric_SimmerCurrent.NegativeNotAllowed = true;
            numeric_SimmerCurrent.ShowErrorMessageAtTextChange = true;
            numeric_SimmerCurrent.ShowScientificNotations = false;
            numeric_SimmerCurrent.ShowWatermarkText = true;
            numeric_SimmerCurrent.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_SimmerCurrent.TextBoxValue = 0F;
            numeric_SimmerCurrent.TextFormat = "g5";
            numeric_SimmerCurrent.Tooltip = "";
            numeric_SimmerCurrent.WatermarkText = "";
            numeric_SimmerCurrent.ZeroNotAllowed = false;
            // 
            // labelX31
            // 
            resources.ApplyResources(labelX31, "labelX31");
            labelX31.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX31.BackColor = System.Drawing.Color.Transparent;
            labelX31.Name = "labelX31";
            // 
            // checkBox_AnalogMode
            // 
            resources.ApplyResources(checkBox_AnalogMode, "checkBox_AnalogMode");
            checkBox_AnalogMode.BackColor = System.Drawing.Color.Transparent;
            checkBox_AnalogMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBox_AnalogMode.Name = "checkBox_AnalogMode";
            checkBox_AnalogMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // numeric_StandbyDutyCycle
            // 
            numeric_StandbyDutyCycle.AllowEmptyText = false;
            numeric_StandbyDutyCycle.AllowEqualToMaximumLimit = true;
            numeric_StandbyDutyCycle.AllowEqualToMinimumLimit = true;
            numeric_StandbyDutyCycle.AllowIntegersOnly = false;
            numeric_StandbyDutyCycle.BackColor = System.Drawing.SystemColors.Window;
            numeric_StandbyDutyCycle.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_StandbyDutyCycle, "numeric_StandbyDutyCycle");
            numeric_StandbyDutyCycle.MaximumAllowed = 1F;
            numeric_StandbyDutyCycle.MinimumAllowed = 0F;
            numeric_StandbyDutyCycle.Name = "numeric_StandbyDutyCycle";
            numeric_StandbyDutyCycle.NegativeNotAllowed = true;
            numeric_StandbyDutyCycle.ShowErrorMessageAtTextChange = true;
            numeric_StandbyDutyCycle.ShowScientificNotations = false;
            numeric_StandbyDutyCycle.ShowWatermarkText = true;
            numeric_StandbyDutyCycle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_StandbyDutyCycle.TextBoxValue = 0.5F;
            numeric_StandbyDutyCycle.TextFormat = "g5";
            numeric_StandbyDutyCycle.Tooltip = "";
            numeric_StandbyDutyCycle.WatermarkText = "";
            numeric_StandbyDutyCycle.ZeroNotAllowed = false;
            // 
            // labelX25
            // 
            resources.ApplyResources(labelX25, "labelX25");
            labelX25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX25.BackColor = System.Drawing.Color.Transparent;
            labelX25.Name = "labelX25";
            // 
            // numeric_StandbyFrequency
            // 
            numeric_StandbyFrequency.AllowEmptyText = false;
            numeric_StandbyFrequency.AllowEqualToMaximumLimit = true;
            numeric_StandbyFrequency.AllowEqualToMinimumLimit = true;
            numeric_StandbyFrequency.AllowIntegersOnly = false;
            numeric_StandbyFrequency.BackColor = System.Drawing.SystemColors.Window;
            numeric_StandbyFrequency.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_StandbyFrequency, "numeric_StandbyFrequency");
            numeric_StandbyFrequency.MaximumAllowed = 3.4028E+38F;
            numeric_StandbyFrequency.MinimumAllowed = 0F;
            numeric_StandbyFrequency.Name = "numeric_StandbyFrequency";
            numeric_StandbyFrequency.NegativeNotAllowed = true;
            numeric_StandbyFrequency.ShowErrorMessageAtTextChange = true;
            numeric_StandbyFrequency.ShowScientificNotations = false;
            numeric_StandbyFrequency.ShowWatermarkText = true;
            numeric_StandbyFrequency.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_StandbyFrequency.TextBoxValue = 25F;
            numeric_StandbyFrequency.TextFormat = "g5";
            numeric_StandbyFrequency.Tooltip = "";
            numeric_StandbyFrequency.WatermarkText = "";
            numeric_StandbyFrequency.ZeroNotAllowed = false;
            // 
            // labelX26
            // 
            resources.ApplyResources(labelX26, "labelX26");
            labelX26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX26.BackColor = System.Drawing.Color.Transparent;
            labelX26.Name = "labelX26";
            // 
            // numeric_DutyCycle
            // 
            numeric_DutyCycle.AllowEmptyText = false;
            numeric_DutyCycle.AllowEqualToMaximumLimit = true;
            numeric_DutyCycle.AllowEqualToMinimumLimit = true;
            numeric_DutyCycle.AllowIntegersOnly = false;
            numeric_DutyCycle.BackColor = System.Drawing.SystemColors.Window;
            numeric_DutyCycle.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_DutyCycle, "numeric_DutyCycle");
            numeric_DutyCycle.MaximumAllowed = 1F;
            numeric_DutyCycle.MinimumAllowed = 0F;
            numeric_DutyCycle.Name = "numeric_DutyCycle";
            numeric_DutyCycle.NegativeNotAllowed = true;
            numeric_DutyCycle.ShowErrorMessageAtTextChange = true;
            numeric_DutyCycle.ShowScientificNotations = false;
            numeric_DutyCycle.ShowWatermarkText = true;
            numeric_DutyCycle.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_DutyCycle.TextBoxValue = 0.5F;
            numeric_DutyCycle.TextFormat = "g5";
            numeric_DutyCycle.Tooltip = "";
            numeric_DutyCycle.WatermarkText = "";
            numeric_DutyCycle.ZeroNotAllowed = false;
            // 
            // labelX24
            // 
            resources.ApplyResources(labelX24, "labelX24");
            labelX24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX24.BackColor = System.Drawing.Color.Transparent;
            labelX24.Name = "labelX24";
            // 
            // numeric_Frequency
            // 
            numeric_Frequency.AllowEmptyText = false;
            numeric_Frequency.AllowEqualToMaximumLimit = true;
            numeric_Frequency.AllowEqualToMinimumLimit = true;
            numeric_Frequency.AllowIntegersOnly = false;
            numeric_Frequency.BackColor = System.Drawing.SystemColors.Window;
            numeric_Frequency.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_Frequency, "numeric_Frequency");
            numeric_Frequency.MaximumAllowed = 3.4028E+38F;
            numeric_Frequency.MinimumAllowed = 0F;
            numeric_Frequency.Name = "numeric_Frequency";
            numeric_Frequency.NegativeNotAllowed = true;
            numeric_Frequency.ShowErrorMessageAtTextChange = true;
            numeric_Frequency.ShowScientificNotations = false;
            numeric_Frequency.ShowWatermarkText = true;
            numeric_Frequency.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_Frequency.TextBoxValue = 25F;
            numeric_Frequency.TextFormat = "g5";
            numeric_Frequency.Tooltip = "";
            numeric_Frequency.WatermarkText = "";
            numeric_Frequency.ZeroNotAllowed = false;
            // 
            // labelX23
            // 
            resources.ApplyResources(labelX23, "labelX23");
            labelX23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX23.BackColor = System.Drawing.Color.Transparent;
            labelX23.Name = "labelX23";
            // 
            // numeric_Power
            // 
            numeric_Power.AllowEmptyText = false;
            numeric_Power.AllowEqualToMaximumLimit = true;
            numeric_Power.AllowEqualToMinimumLimit = true;
            numeric_Power.AllowIntegersOnly = false;
            numeric_Power.BackColor = System.Drawing.SystemColors.Window;
            numeric_Power.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_Power, "numeric_Power");
            numeric_Power.MaximumAllowed = 100F;
            numeric_Power.MinimumAllowed = 0F;
            numeric_Power.Name = "numeric_Power";
            numeric_Power.NegativeNotAllowed = true;
            numeric_Power.ShowErrorMessageAtTextChange = true;
            numeric_Power.ShowScientificNotations = false;
            numeric_Power.ShowWatermarkText = true;
            numeric_Power.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_Power.TextBoxValue = 0F;
            numeric_Power.TextFormat = "g5";
            numeric_Power.Tooltip = "";
            numeric_Power.WatermarkText = "";
            numeric_Power.ZeroNotAllowed = false;
            // 
            // labelX22
            // 
            resources.ApplyResources(labelX22, "labelX22");
            labelX22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX22.BackColor = System.Drawing.Color.Transparent;
            labelX22.Name = "labelX22";
            // 
            // numeric_QDelay
            // 
            numeric_QDelay.AllowEmptyText = false;
            numeric_QDelay.AllowEqualToMaximumLimit = true;
            numeric_QDelay.AllowEqualToMinimumLimit = true;
            numeric_QDelay.AllowIntegersOnly = false;
            numeric_QDelay.BackColor = System.Drawing.SystemColors.Window;
            numeric_QDelay.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_QDelay, "numeric_QDelay");
            numeric_QDelay.MaximumAllowed = 3.4028E+38F;
            numeric_QDelay.MinimumAllowed = 0F;
            numeric_QDelay.Name = "numeric_QDelay";
            numeric_QDelay.NegativeNotAllowed = true;
            numeric_QDelay.ShowErrorMessageAtTextChange = true;
            numeric_QDelay.ShowScientificNotations = false;
            numeric_QDelay.ShowWatermarkText = true;
            numeric_QDelay.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_QDelay.TextBoxValue = 0F;
            numeric_QDelay.TextFormat = "g5";
            numeric_QDelay.Tooltip = "";
            numeric_QDelay.WatermarkText = "";
            numeric_QDelay.ZeroNotAllowed = false;
            // 
            // labelX21
            // 
            resources.ApplyResources(labelX21, "labelX21");
            labelX21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX21.BackColor = System.Drawing.Color.Transparent;
            labelX21.Name = "labelX21";
            // 
            // numeric_LaserOffDelay
            // 
            numeric_LaserOffDelay.AllowEmptyText = false;
            numeric_LaserOffDelay.AllowEqualToMaximumLimit = true;
            numeric_LaserOffDelay.AllowEqualToMinimumLimit = true;
            numeric_LaserOffDelay.AllowIntegersOnly = false;
            numeric_LaserOffDelay.BackColor = System.Drawing.SystemColors.Window;
            numeric_LaserOffDelay.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_LaserOffDelay, "numeric_LaserOffDelay");
            numeric_LaserOffDelay.MaximumAllowed = 3.4028E+38F;
            numeric_LaserOffDelay.MinimumAllowed = -320F;
            numeric_LaserOffDelay.Name = "numeric_LaserOffDelay";
            numeric_LaserOffDelay.NegativeNotAllowed = false;
            numeric_LaserOffDelay.ShowErrorMessageAtTextChange = true;
            numeric_LaserOffDelay.ShowScientificNotations = false;
            numeric_LaserOffDelay.ShowWatermarkText = true;
            numeric_LaserOffDelay.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_LaserOffDelay.TextBoxValue = 110F;
            numeric_LaserOffDelay.TextFormat = "g5";
            numeric_LaserOffDelay.Tooltip = "";
            numeric_LaserOffDelay.WatermarkText = "";
            numeric_LaserOffDelay.ZeroNotAllowed = false;
            // 
            // labelX20
            // 
            resources.ApplyResources(labelX20, "labelX20");
            labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX20.BackColor = System.Drawing.Color.Transparent;
            labelX20.Name = "labelX20";
            // 
            // numeric_LaserOnDelay
            // 
            numeric_LaserOnDelay.AllowEmptyText = false;
            numeric_LaserOnDelay.AllowEqualToMaximumLimit = true;
            numeric_LaserOnDelay.AllowEqualToMinimumLimit = true;
            numeric_LaserOnDelay.AllowIntegersOnly = false;
            numeric_LaserOnDelay.BackColor = System.Drawing.SystemColors.Window;
            numeric_LaserOnDelay.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_LaserOnDelay, "numeric_LaserOnDelay");
            numeric_LaserOnDelay.MaximumAllowed = 3.4028E+38F;
            numeric_LaserOnDelay.MinimumAllowed = -320F;
            numeric_LaserOnDelay.Name = "numeric_LaserOnDelay";
            numeric_LaserOnDelay.NegativeNotAllowed = false;
            numeric_LaserOnDelay.ShowErrorMessageAtTextChange = true;
            numeric_LaserOnDelay.ShowScientificNotations = false;
            numeric_LaserOnDelay.ShowWatermarkText = true;
            numeric_LaserOnDelay.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_LaserOnDelay.TextBoxValue = 110F;
            numeric_LaserOnDelay.TextFormat = "g5";
            numeric_LaserOnDelay.Tooltip = "";
            numeric_LaserOnDelay.WatermarkText = "";
            numeric_LaserOnDelay.ZeroNotAllowed = false;
            // 
            // labelX19
            // 
            resources.ApplyResources(labelX19, "labelX19");
            labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX19.BackColor = System.Drawing.Color.Transparent;
            labelX19.Name = "labelX19";
            // 
            // comboBox_lasertype
            // 
            comboBox_lasertype.DisplayMember = "Text";
            comboBox_lasertype.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            comboBox_lasertype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox_lasertype.FormattingEnabled = true;
            resources.ApplyResources(comboBox_lasertype, "comboBox_lasertype");
            comboBox_lasertype.Name = "comboBox_lasertype";
            comboBox_lasertype.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.comboBox_lasertype.SelectedIndexChanged += new System.EventHandler(this.comboBox_lasertype_SelectedIndexChanged);
            // 
            // labelX12
            // 
            resources.ApplyResources(labelX12, "labelX12");
            labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX12.BackColor = System.Drawing.Color.Transparent;
            labelX12.Name = "labelX12";
            // 
            // tabItem_Laser
            // 
            tabItem_Laser.AttachedControl = tabControlPanel_Laser;
            tabItem_Laser.Name = "tabItem_Laser";
            resources.ApplyResources(tabItem_Laser, "tabItem_Laser");
            // 
            // tabControlPanel_Fly
            // 
            tabControlPanel_Fly.Controls.Add(groupPanel1);
            tabControlPanel_Fly.Controls.Add(numeric_ConstantSpeed);
            tabControlPanel_Fly.Controls.Add(numeric_EncordLineNum);
            tabControlPanel_Fly.Controls.Add(numeric_EncordDiameter);
            tabControlPanel_Fly.Controls.Add(numeric_LeadLength);
            tabControlPanel_Fly.Controls.Add(labelX56);
            tabControlPanel_Fly.Controls.Add(labelX55);
            tabControlPanel_Fly.Controls.Add(labelX57);
            tabControlPanel_Fly.Controls.Add(labelX54);
            tabControlPanel_Fly.Controls.Add(groupPanel4);
            tabControlPanel_Fly.Controls.Add(groupPanel8);
            resources.ApplyResources(tabControlPanel_Fly, "tabControlPanel_Fly");
            tabControlPanel_Fly.Name = "tabControlPanel_Fly";
            tabControlPanel_Fly.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            tabControlPanel_Fly.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            tabControlPanel_Fly.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            tabControlPanel_Fly.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            tabControlPanel_Fly.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            tabControlPanel_Fly.Style.GradientAngle = 90;
            tabControlPanel_Fly.TabItem = tabItem_Fly;
            // 
            // groupPanel1
            // 
            groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel1.Controls.Add(checkBox_ABPulse);
            groupPanel1.Controls.Add(checkBox_pulseDirec);
            resources.ApplyResources(groupPanel1, "groupPanel1");
            groupPanel1.Name = "groupPanel1";
            groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel1.Style.BackColorGradientAngle = 90;
            groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderBottomWidth = 1;
            groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderLeftWidth = 1;
            groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderRightWidth = 1;
            groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderTopWidth = 1;
            groupPanel1.Style.CornerDiameter = 4;
            groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBox_ABPulse
            // 
            resources.ApplyResources(checkBox_ABPulse, "checkBox_ABPulse");
            checkBox_ABPulse.BackColor = System.Drawing.Color.Transparent;
            checkBox_ABPulse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBox_ABPulse.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            checkBox_ABPulse.Checked = true;
            checkBox_ABPulse.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox_ABPulse.CheckValue = "Y";
            checkBox_ABPulse.Name = "checkBox_ABPulse";
            checkBox_ABPulse.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // checkBox_pulseDirec
            // 
            resources.ApplyResources(checkBox_pulseDirec, "checkBox_pulseDirec");
            checkBox_pulseDirec.BackColor = System.Drawing.Color.Transparent;
            checkBox_pulseDirec.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBox_pulseDirec.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            checkBox_pulseDirec.Name = "checkBox_pulseDirec";
            checkBox_pulseDirec.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            checkBox_pulseDirec.TabStop = false;
            // 
            // numeric_ConstantSpeed
            // 
            numeric_ConstantSpeed.AllowEmptyText = false;
            numeric_ConstantSpeed.AllowEqualToMaximumLimit = true;
            numeric_ConstantSpeed.AllowEqualToMinimumLimit = true;
            numeric_ConstantSpeed.AllowIntegersOnly = false;
            numeric_ConstantSpeed.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(numeric_ConstantSpeed, "numeric_ConstantSpeed");
            numeric_ConstantSpeed.ErrorMessageShowingDelay = 500;
            numeric_ConstantSpeed.MaximumAllowed = 3.4028E+38F;
            numeric_ConstantSpeed.MinimumAllowed = -3.4028E+38F;
            numeric_ConstantSpeed.Name = "numeric_ConstantSpeed";
            numeric_ConstantSpeed.NegativeNotAllowed = false;
            numeric_ConstantSpeed.ShowErrorMessageAtTextChange = true;
            numeric_ConstantSpeed.ShowScientificNotations = false;
            numeric_ConstantSpeed.ShowWatermarkText = true;
            numeric_ConstantSpeed.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_ConstantSpeed.TextBoxValue = 5F;
            numeric_ConstantSpeed.TextFormat = "g5";
            numeric_ConstantSpeed.Tooltip = "";
            numeric_ConstantSpeed.WatermarkText = "";
            numeric_ConstantSpeed.ZeroNotAllowed = false;
            // 
            // numeric_EncordLineNum
            // 
            numeric_EncordLineNum.AllowEmptyText = false;
            numeric_EncordLineNum.AllowEqualToMaximumLimit = true;
            numeric_EncordLineNum.AllowEqualToMinimumLimit = true;
            numeric_EncordLineNum.AllowIntegersOnly = true;
            numeric_EncordLineNum.BackColor = System.Drawing.SystemColors.Window;
            numeric_EncordLineNum.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_EncordLineNum, "numeric_EncordLineNum");
            numeric_EncordLineNum.MaximumAllowed = 3.4028E+38F;
            numeric_EncordLineNum.MinimumAllowed = 1F;
            numeric_EncordLineNum.Name = "numeric_EncordLineNum";
            numeric_EncordLineNum.NegativeNotAllowed = true;
            numeric_EncordLineNum.ShowErrorMessageAtTextChange = true;
            numeric_EncordLineNum.ShowScientificNotations = false;
            numeric_EncordLineNum.ShowWatermarkText = true;
            numeric_EncordLineNum.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_EncordLineNum.TextBoxValue = 2000F;
            numeric_EncordLineNum.TextFormat = "g5";
            numeric_EncordLineNum.Tooltip = "";
            numeric_EncordLineNum.WatermarkText = "";
            numeric_EncordLineNum.ZeroNotAllowed = true;
            // 
            // numeric_EncordDiameter
            // 
            numeric_EncordDiameter.AllowEmptyText = false;
            numeric_EncordDiameter.AllowEqualToMaximumLimit = true;
            numeric_EncordDiameter.AllowEqualToMinimumLimit = true;
            numeric_EncordDiameter.AllowIntegersOnly = false;
            numeric_EncordDiameter.BackColor = System.Drawing.SystemColors.Window;
            numeric_EncordDiameter.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_EncordDiameter, "numeric_EncordDiameter");
            numeric_EncordDiameter.MaximumAllowed = 3.4028E+38F;
            numeric_EncordDiameter.MinimumAllowed = -3.4028E+38F;
            numeric_EncordDiameter.Name = "numeric_EncordDiameter";
            numeric_EncordDiameter.NegativeNotAllowed = false;
            numeric_EncordDiameter.ShowErrorMessageAtTextChange = true;
            numeric_EncordDiameter.ShowScientificNotations = false;
            numeric_EncordDiameter.ShowWatermarkText = true;
            numeric_EncordDiameter.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_EncordDiameter.TextBoxValue = 70F;
            numeric_EncordDiameter.TextFormat = "g5";
            numeric_EncordDiameter.Tooltip = "";
            numeric_EncordDiameter.WatermarkText = "";
            numeric_EncordDiameter.ZeroNotAllowed = false;
            // 
            // numeric_LeadLength
            // 
            numeric_LeadLength.AllowEmptyText = false;
            numeric_LeadLength.AllowEqualToMaximumLimit = true;
            numeric_LeadLength.AllowEqualToMinimumLimit = true;
            numeric_LeadLength.AllowIntegersOnly = false;
            numeric_LeadLength.BackColor = System.Drawing.SystemColors.Window;
            numeric_LeadLength.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_LeadLength, "numeric_LeadLength");
            numeric_LeadLength.MaximumAllowed = 3.4028E+38F;
            numeric_LeadLength.MinimumAllowed = 0F;
            numeric_LeadLength.Name = "numeric_LeadLength";
            numeric_LeadLength.NegativeNotAllowed = true;
            numeric_LeadLength.ShowErrorMessageAtTextChange = true;
            numeric_LeadLength.ShowScientificNotations = false;
            numeric_LeadLength.ShowWatermarkText = true;
            numeric_LeadLength.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_LeadLength.TextBoxValue = 0.5F;
            numeric_LeadLength.TextFormat = "g5";
            numeric_LeadLength.Tooltip = "";
            numeric_LeadLength.WatermarkText = "";
            numeric_LeadLength.ZeroNotAllowed = false;
            // 
            // labelX56
            // 
            resources.ApplyResources(labelX56, "labelX56");
            labelX56.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX56.BackColor = System.Drawing.Color.Transparent;
            labelX56.Name = "labelX56";
            labelX56.WordWrap = true;
            // 
            // labelX55
            // 
            resources.ApplyResources(labelX55, "labelX55");
            labelX55.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX55.BackColor = System.Drawing.Color.Transparent;
            labelX55.Name = "labelX55";
            labelX55.WordWrap = true;
            // 
            // labelX57
            // 
            resources.ApplyResources(labelX57, "labelX57");
            labelX57.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX57.BackColor = System.Drawing.Color.Transparent;
            labelX57.Name = "labelX57";
            labelX57.WordWrap = true;
            // 
            // labelX54
            // 
            resources.ApplyResources(labelX54, "labelX54");
            labelX54.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX54.BackColor = System.Drawing.Color.Transparent;
            labelX54.Name = "labelX54";
            labelX54.WordWrap = true;
            // 
            // groupPanel4
            // 
            groupPanel4.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel4.Controls.Add(checkBox_Overlong);
            groupPanel4.Controls.Add(checkBox_Normal);
            resources.ApplyResources(groupPanel4, "groupPanel4");
            groupPanel4.Name = "groupPanel4";
            groupPanel4.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel4.Style.BackColorGradientAngle = 90;
            groupPanel4.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel4.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel4.Style.BorderBottomWidth = 1;
            groupPanel4.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel4.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel4.Style.BorderLeftWidth = 1;
            groupPanel4.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel4.Style.BorderRightWidth = 1;
            groupPanel4.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel4.Style.BorderTopWidth = 1;
            groupPanel4.Style.CornerDiameter = 4;
            groupPanel4.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel4.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel4.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel4.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanel4.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel4.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBox_Overlong
            // 
            resources.ApplyResources(checkBox_Overlong, "checkBox_Overlong");
            checkBox_Overlong.BackColor = System.Drawing.Color.Transparent;
            checkBox_Overlong.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBox_Overlong.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            checkBox_Overlong.Name = "checkBox_Overlong";
            checkBox_Overlong.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // checkBox_Normal
            // 
            resources.ApplyResources(checkBox_Normal, "checkBox_Normal");
            checkBox_Normal.BackColor = System.Drawing.Color.Transparent;
            checkBox_Normal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBox_Normal.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            checkBox_Normal.Checked = true;
            checkBox_Normal.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox_Normal.CheckValue = "Y";
            checkBox_Normal.Name = "checkBox_Normal";
            checkBox_Normal.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // groupPanel8
            // 
            groupPanel8.CanvasColor = System.Drawing.SystemColors.Control;
            groupPanel8.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel8.Controls.Add(checkBoxCoordReserve);
            groupPanel8.Controls.Add(checkBoxSpeedReverse);
            groupPanel8.Controls.Add(checkBoxXConstSpeed);
            resources.ApplyResources(groupPanel8, "groupPanel8");
            groupPanel8.Name = "groupPanel8";
            groupPanel8.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel8.Style.BackColorGradientAngle = 90;
            groupPanel8.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel8.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel8.Style.BorderBottomWidth = 1;
            groupPanel8.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel8.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel8.Style.BorderLeftWidth = 1;
            groupPanel8.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel8.Style.BorderRightWidth = 1;
            groupPanel8.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel8.Style.BorderTopWidth = 1;
            groupPanel8.Style.CornerDiameter = 4;
            groupPanel8.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel8.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel8.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel8.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            groupPanel8.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel8.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxCoordReserve
            // 
            resources.ApplyResources(checkBoxCoordReserve, "checkBoxCoordReserve");
            checkBoxCoordReserve.BackColor = System.Drawing.Color.Transparent;
            checkBoxCoordReserve.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxCoordReserve.Checked = true;
            checkBoxCoordReserve.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxCoordReserve.CheckValue = "Y";
            checkBoxCoordReserve.Name = "checkBoxCoordReserve";
            checkBoxCoordReserve.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // checkBoxSpeedReverse
            // 
            resources.ApplyResources(checkBoxSpeedReverse, "checkBoxSpeedReverse");
            checkBoxSpeedReverse.BackColor = System.Drawing.Color.Transparent;
            checkBoxSpeedReverse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxSpeedReverse.Name = "checkBoxSpeedReverse";
            checkBoxSpeedReverse.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // checkBoxXConstSpeed
            // 
            resources.ApplyResources(checkBoxXConstSpeed, "checkBoxXConstSpeed");
            checkBoxXConstSpeed.BackColor = System.Drawing.Color.Transparent;
            checkBoxXConstSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxXConstSpeed.Name = "checkBoxXConstSpeed";
            checkBoxXConstSpeed.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.checkBoxXConstSpeed.CheckedChanged += new System.EventHandler(this.checkBoxXConstSpeed_CheckedChanged);
            // 
            // tabItem_Fly
            // 
            tabItem_Fly.AttachedControl = tabControlPanel_Fly;
            tabItem_Fly.Name = "tabItem_Fly";
            resources.ApplyResources(tabItem_Fly, "tabItem_Fly");
            // 
            // tabControlPanel_3D
            // 
            tabControlPanel_3D.Controls.Add(labelX43);
            tabControlPanel_3D.Controls.Add(checkBox_PowerChange);
            tabControlPanel_3D.Controls.Add(numeric_PowerK);
            tabControlPanel_3D.Controls.Add(labelX42);
            tabControlPanel_3D.Controls.Add(checkBox_SpeedChange);
            tabControlPanel_3D.Controls.Add(numeric_SpeedK);
            tabControlPanel_3D.Controls.Add(numeric_MarkPointTime);
            tabControlPanel_3D.Controls.Add(labelX50);
            tabControlPanel_3D.Controls.Add(checkBoxX_MarkPoint);
            tabControlPanel_3D.Controls.Add(numeric_GridGap);
            tabControlPanel_3D.Controls.Add(labelX51);
            tabControlPanel_3D.Controls.Add(checkBox_Display3D);
            tabControlPanel_3D.Controls.Add(checkBoxX_BoxCalibZ);
            tabControlPanel_3D.Controls.Add(numeric_3DStep);
            tabControlPanel_3D.Controls.Add(numeric_WaitTimeZ);
            tabControlPanel_3D.Controls.Add(labelX52);
            tabControlPanel_3D.Controls.Add(checkBoxX_JumpBasePosZ);
            tabControlPanel_3D.Controls.Add(checkBox_FTheta);
            tabControlPanel_3D.Controls.Add(labelX53);
            resources.ApplyResources(tabControlPanel_3D, "tabControlPanel_3D");
            tabControlPanel_3D.Name = "tabControlPanel_3D";
            tabControlPanel_3D.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            tabControlPanel_3D.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            tabControlPanel_3D.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            tabControlPanel_3D.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            tabControlPanel_3D.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            tabControlPanel_3D.Style.GradientAngle = 90;
            tabControlPanel_3D.TabItem = tabItem_3D;
            // 
            // labelX43
            // 
            resources.ApplyResources(labelX43, "labelX43");
            labelX43.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX43.BackColor = System.Drawing.Color.Transparent;
            labelX43.Name = "labelX43";
            // 
            // checkBox_PowerChange
            // 
            resources.ApplyResources(checkBox_PowerChange, "checkBox_PowerChange");
            checkBox_PowerChange.BackColor = System.Drawing.Color.Transparent;
            checkBox_PowerChange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBox_PowerChange.Name = "checkBox_PowerChange";
            checkBox_PowerChange.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.checkBox_PowerChange.CheckedChanged += new System.EventHandler(this.checkBox_PowerChange_CheckedChanged);
            // 
            // numeric_PowerK
            // 
            numeric_PowerK.AllowEmptyText = false;
            numeric_PowerK.AllowEqualToMaximumLimit = true;
            numeric_PowerK.AllowEqualToMinimumLimit = true;
            numeric_PowerK.AllowIntegersOnly = false;
            numeric_PowerK.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(numeric_PowerK, "numeric_PowerK");
            numeric_PowerK.ErrorMessageShowingDelay = 500;
            numeric_PowerK.MaximumAllowed = 1F;
            numeric_PowerK.MinimumAllowed = 0F;
            numeric_PowerK.Name = "numeric_PowerK";
            numeric_PowerK.NegativeNotAllowed = true;
            numeric_PowerK.ShowErrorMessageAtTextChange = true;
            numeric_PowerK.ShowScientificNotations = false;
            numeric_PowerK.ShowWatermarkText = true;
            numeric_PowerK.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_PowerK.TextBoxValue = 0F;
            numeric_PowerK.TextFormat = "g5";
            numeric_PowerK.Tooltip = "the small value the small power at polygon";
            numeric_PowerK.WatermarkText = "";
            numeric_PowerK.ZeroNotAllowed = false;
            // 
            // labelX42
            // 
            resources.ApplyResources(labelX42, "labelX42");
            labelX42.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX42.BackColor = System.Drawing.Color.Transparent;
            labelX42.Name = "labelX42";
            // 
            // checkBox_SpeedChange
            // 
            resources.ApplyResources(checkBox_SpeedChange, "checkBox_SpeedChange");
            checkBox_SpeedChange.BackColor = System.Drawing.Color.Transparent;
            checkBox_SpeedChange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBox_SpeedChange.Name = "checkBox_SpeedChange";
            checkBox_SpeedChange.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.checkBox_SpeedChange.CheckedChanged += new System.EventHandler(this.checkBox_SpeedChange_CheckedChanged);
            // 
            // numeric_SpeedK
            // 
            numeric_SpeedK.AllowEmptyText = false;
            numeric_SpeedK.AllowEqualToMaximumLimit = true;
            numeric_SpeedK.AllowEqualToMinimumLimit = true;
            numeric_SpeedK.AllowIntegersOnly = false;
            numeric_SpeedK.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(numeric_SpeedK, "numeric_SpeedK");
            numeric_SpeedK.ErrorMessageShowingDelay = 500;
            numeric_SpeedK.MaximumAllowed = 0F;
            numeric_SpeedK.MinimumAllowed = -1000F;
            numeric_SpeedK.Name = "numeric_SpeedK";
            numeric_SpeedK.NegativeNotAllowed = false;
            numeric_SpeedK.ShowErrorMessageAtTextChange = true;
            numeric_SpeedK.ShowScientificNotations = false;
            numeric_SpeedK.ShowWatermarkText = true;
            numeric_SpeedK.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_SpeedK.TextBoxValue = 0F;
            numeric_SpeedK.TextFormat = "g5";
            numeric_SpeedK.Tooltip = "the small value the small speed borderline";
            numeric_SpeedK.WatermarkText = "";
            numeric_SpeedK.ZeroNotAllowed = false;
            // 
            // numeric_MarkPointTime
            // 
            numeric_MarkPointTime.AllowEmptyText = false;
            numeric_MarkPointTime.AllowEqualToMaximumLimit = true;
            numeric_MarkPointTime.AllowEqualToMinimumLimit = true;
            numeric_MarkPointTime.AllowIntegersOnly = true;
            numeric_MarkPointTime.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(numeric_MarkPointTime, "numeric_MarkPointTime");
            numeric_MarkPointTime.ErrorMessageShowingDelay = 500;
            numeric_MarkPointTime.MaximumAllowed = 3.4028E+38F;
            numeric_MarkPointTime.MinimumAllowed = 1F;
            numeric_MarkPointTime.Name = "numeric_MarkPointTime";
            numeric_MarkPointTime.NegativeNotAllowed = true;
            numeric_MarkPointTime.ShowErrorMessageAtTextChange = true;
            numeric_MarkPointTime.ShowScientificNotations = false;
            numeric_MarkPointTime.ShowWatermarkText = true;
            numeric_MarkPointTime.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_MarkPointTime.TextBoxValue = 1000F;
            numeric_MarkPointTime.TextFormat = "g5";
            numeric_MarkPointTime.Tooltip = "";
            numeric_MarkPointTime.WatermarkText = "";
            numeric_MarkPointTime.ZeroNotAllowed = true;
            // 
            // labelX50
            // 
            resources.ApplyResources(labelX50, "labelX50");
            labelX50.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX50.BackColor = System.Drawing.Color.Transparent;
            labelX50.Name = "labelX50";
            // 
            // checkBoxX_MarkPoint
            // 
            resources.ApplyResources(checkBoxX_MarkPoint, "checkBoxX_MarkPoint");
            checkBoxX_MarkPoint.BackColor = System.Drawing.Color.Transparent;
            checkBoxX_MarkPoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX_MarkPoint.Name = "checkBoxX_MarkPoint";
            checkBoxX_MarkPoint.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.checkBoxX_MarkPoint.CheckedChanged += new System.EventHandler(this.checkBoxX_MarkPoint_CheckedChanged);
            // 
            // numeric_GridGap
            // 
            numeric_GridGap.AllowEmptyText = false;
            numeric_GridGap.AllowEqualToMaximumLimit = true;
            numeric_GridGap.AllowEqualToMinimumLimit = true;
            numeric_GridGap.AllowIntegersOnly = false;
            numeric_GridGap.BackColor = System.Drawing.SystemColors.Window;
            numeric_GridGap.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_GridGap, "numeric_GridGap");
            numeric_GridGap.MaximumAllowed = 3.4028E+38F;
            numeric_GridGap.MinimumAllowed = 0.001F;
            numeric_GridGap.Name = "numeric_GridGap";
            numeric_GridGap.NegativeNotAllowed = true;
            numeric_GridGap.ShowErrorMessageAtTextChange = true;
            numeric_GridGap.ShowScientificNotations = false;
            numeric_GridGap.ShowWatermarkText = true;
            numeric_GridGap.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_GridGap.TextBoxValue = 1F;
            numeric_GridGap.TextFormat = "g5";
            numeric_GridGap.Tooltip = "";
            numeric_GridGap.WatermarkText = "";
            numeric_GridGap.ZeroNotAllowed = true;
            // 
            // labelX51
            // 
            resources.ApplyResources(labelX51, "labelX51");
            labelX51.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX51.BackColor = System.Drawing.Color.Transparent;
            labelX51.Name = "labelX51";
            // 
            // checkBox_Display3D
            // 
            resources.ApplyResources(checkBox_Display3D, "checkBox_Display3D");
            checkBox_Display3D.BackColor = System.Drawing.Color.Transparent;
            checkBox_Display3D.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBox_Display3D.Name = "checkBox_Display3D";
            checkBox_Display3D.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // checkBoxX_BoxCalibZ
            // 
            resources.ApplyResources(checkBoxX_BoxCalibZ, "checkBoxX_BoxCalibZ");
            checkBoxX_BoxCalibZ.BackColor = System.Drawing.Color.Transparent;
            checkBoxX_BoxCalibZ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX_BoxCalibZ.Name = "checkBoxX_BoxCalibZ";
            checkBoxX_BoxCalibZ.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // numeric_3DStep
            // 
            numeric_3DStep.AllowEmptyText = false;
            numeric_3DStep.AllowEqualToMaximumLimit = true;
            numeric_3DStep.AllowEqualToMinimumLimit = true;
            numeric_3DStep.AllowIntegersOnly = false;
            numeric_3DStep.BackColor = System.Drawing.SystemColors.Window;
            numeric_3DStep.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_3DStep, "numeric_3DStep");
            numeric_3DStep.MaximumAllowed = 3.4028E+38F;
            numeric_3DStep.MinimumAllowed = 0.001F;
            numeric_3DStep.Name = "numeric_3DStep";
            numeric_3DStep.NegativeNotAllowed = true;
            numeric_3DStep.ShowErrorMessageAtTextChange = true;
            numeric_3DStep.ShowScientificNotations = false;
            numeric_3DStep.ShowWatermarkText = true;
            numeric_3DStep.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_3DStep.TextBoxValue = 1F;
            numeric_3DStep.TextFormat = "g5";
            numeric_3DStep.Tooltip = "";
            numeric_3DStep.WatermarkText = "";
            numeric_3DStep.ZeroNotAllowed = true;
            // 
            // numeric_WaitTimeZ
            // 
            numeric_WaitTimeZ.AllowEmptyText = false;
            numeric_WaitTimeZ.AllowEqualToMaximumLimit = true;
            numeric_WaitTimeZ.AllowEqualToMinimumLimit = true;
            numeric_WaitTimeZ.AllowIntegersOnly = true;
            numeric_WaitTimeZ.BackColor = System.Drawing.SystemColors.Window;
            numeric_WaitTimeZ.ErrorMessageShowingDelay = 500;
            resources.ApplyResources(numeric_WaitTimeZ, "numeric_WaitTimeZ");
            numeric_WaitTimeZ.MaximumAllowed = 3.4028E+38F;
            numeric_WaitTimeZ.MinimumAllowed = 0F;
            numeric_WaitTimeZ.Name = "numeric_WaitTimeZ";
            numeric_WaitTimeZ.NegativeNotAllowed = true;
            numeric_WaitTimeZ.ShowErrorMessageAtTextChange = true;
            numeric_WaitTimeZ.ShowScientificNotations = false;
            numeric_WaitTimeZ.ShowWatermarkText = true;
            numeric_WaitTimeZ.TextBoxBackgroundColor = System.Drawing.SystemColors.Window;
            numeric_WaitTimeZ.TextBoxValue = 0F;
            numeric_WaitTimeZ.TextFormat = "g5";
            numeric_WaitTimeZ.Tooltip = "";
            numeric_WaitTimeZ.WatermarkText = "";
            numeric_WaitTimeZ.ZeroNotAllowed = false;
            // 
            // labelX52
            // 
            resources.ApplyResources(labelX52, "labelX52");
            labelX52.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX52.BackColor = System.Drawing.Color.Transparent;
            labelX52.Name = "labelX52";
            // 
            // checkBoxX_JumpBasePosZ
            // 
            resources.ApplyResources(checkBoxX_JumpBasePosZ, "checkBoxX_JumpBasePosZ");
            checkBoxX_JumpBasePosZ.BackColor = System.Drawing.Color.Transparent;
            checkBoxX_JumpBasePosZ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBoxX_JumpBasePosZ.Name = "checkBoxX_JumpBasePosZ";
            checkBoxX_JumpBasePosZ.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // checkBox_FTheta
            // 
            resources.ApplyResources(checkBox_FTheta, "checkBox_FTheta");
            checkBox_FTheta.BackColor = System.Drawing.Color.Transparent;
            checkBox_FTheta.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkBox_FTheta.Name = "checkBox_FTheta";
            checkBox_FTheta.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // labelX53
            // 
            resources.ApplyResources(labelX53, "labelX53");
            labelX53.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX53.BackColor = System.Drawing.Color.Transparent;
            labelX53.Name = "labelX53";
            // 
            // tabItem_3D
            // 
            tabItem_3D.AttachedControl = tabControlPanel_3D;
            tabItem_3D.Name = "tabItem_3D";
            resources.ApplyResources(tabItem_3D, "tabItem_3D");
            // 
            // button_OK
            // 
            button_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            button_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(button_OK, "button_OK");
            button_OK.Name = "button_OK";
            button_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            button_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            button_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(button_Cancel, "button_Cancel");
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // panelEx1
            // 
            panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            panelEx1.Controls.Add(button_OK);
            panelEx1.Controls.Add(tabControl1);
            panelEx1.Controls.Add(button_Cancel);
            resources.ApplyResources(panelEx1, "panelEx1");
            panelEx1.Name = "panelEx1";
            panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelEx1);
            DoubleBuffered = true;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SystemSetting";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new System.EventHandler(this.SystemSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(tabControl1)).EndInit();
            tabControl1.ResumeLayout(false);
            tabControlPanel_Galvo.ResumeLayout(false);
            tabControlPanel_Galvo.PerformLayout();
            tabControlPanel_HardCard.ResumeLayout(false);
            tabControlPanel_HardCard.PerformLayout();
            tabControlPanel_Normal.ResumeLayout(false);
            tabControlPanel_Normal.PerformLayout();
            panelEx4.ResumeLayout(false);
            panelEx4.PerformLayout();
            panelEx3.ResumeLayout(false);
            panelEx3.PerformLayout();
            tabControlPanel_Laser.ResumeLayout(false);
            tabControlPanel_Laser.PerformLayout();
            tabControlPanel_Fly.ResumeLayout(false);
            tabControlPanel_Fly.PerformLayout();
            groupPanel1.ResumeLayout(false);
            groupPanel1.PerformLayout();
            groupPanel4.ResumeLayout(false);
            groupPanel4.PerformLayout();
            groupPanel8.ResumeLayout(false);
            groupPanel8.PerformLayout();
            tabControlPanel_3D.ResumeLayout(false);
            tabControlPanel_3D.PerformLayout();
            panelEx1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
