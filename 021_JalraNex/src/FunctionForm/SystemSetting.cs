/*
 * Loads and edits machine settings in a tabbed dialog: general system parameters held in
 * GlobalManager.HM_GlobalData._SystemParam, and the laser and galvo values of one laser profile
 * held in currentLaser. The constructor reads the saved laser profiles, sorts them by laser type,
 * fills the laser-type combo box in that order and selects the entry matching the profile passed
 * in. On Load, setAllControlsValue copies the stored values into the controls tab by tab. The get
 * methods do the reverse, writing control values back into the same global parameters and into
 * currentLaser. Some values are converted on the way, such as pulse period to frequency and back,
 * and many float boxes are truncated to int when read back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HM_CSComm;
using DevComponents.DotNetBar;
using NumericTextBox;
using OblaTia;
using System.Xml.Serialization;
namespace JalraNex.FunctionForm
{
    public partial class SystemSetting : Office2007Form
    {
        /// <summary>
        /// Stays null until setDevicemange is called.
        /// </summary>
        HM_CSComm.clsDeviceManager m_clsDeviceManager = null;

        /// <summary>
        /// Saved laser profiles, sorted by laser type in the constructor so that index i here
        /// matches item i of comboBox_lasertype.
        /// </summary>
        List<GlobalManager.DefaultMarkParemeterStruct> laserList;
        /// <summary>
        /// Profile whose values the laser and galvo tabs show and edit; the set methods read from
        /// it and the get methods write into its m_LaserPropritesStruct.
        /// </summary>
        GlobalManager.DefaultMarkParemeterStruct currentLaser;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel_Normal;
        private DevComponents.DotNetBar.TabItem tabItem_Normal;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel_Laser;
        private DevComponents.DotNetBar.TabItem tabItem_Laser;
        private DevComponents.DotNetBar.ButtonX button_OK;
        private DevComponents.DotNetBar.ButtonX button_Cancel;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private NumericTextBox.NumericTextBox numeric_MinStep;
        private NumericTextBox.NumericTextBox numeric_LineGap;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX_trimmingStep;
        private NumericTextBox.NumericTextBox numeric_MarkArea;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX_HorizontalUint;
        private DevComponents.DotNetBar.Controls.Slider slider_SelectSenseValue;
        private DevComponents.DotNetBar.LabelX labelX_HorizontalSpace;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel_3D;
        private DevComponents.DotNetBar.TabItem tabItem_3D;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel_HardCard;
        private DevComponents.DotNetBar.TabItem tabItem_HardCard;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel_Galvo;
        private DevComponents.DotNetBar.TabItem tabItem_Galvo;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Tordarex;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Card;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_3D;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX2_5D;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_2D;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_FreeTime;
        private DevComponents.DotNetBar.LabelX labelX38;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_DebugEnable;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_AutoStart;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_Treaty;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX2;
        private NumericTextBox.NumericTextBox numeric_AcceptError;
        private NumericTextBox.NumericTextBox numeric_LineLength;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_AnalogMode;
        private NumericTextBox.NumericTextBox numeric_StandbyDutyCycle;
        private DevComponents.DotNetBar.LabelX labelX25;
        private NumericTextBox.NumericTextBox numeric_StandbyFrequency;
        private DevComponents.DotNetBar.LabelX labelX26;
        private NumericTextBox.NumericTextBox numeric_DutyCycle;
        private DevComponents.DotNetBar.LabelX labelX24;
        private NumericTextBox.NumericTextBox numeric_Frequency;
        private DevComponents.DotNetBar.LabelX labelX23;
        private NumericTextBox.NumericTextBox numeric_Power;
        private DevComponents.DotNetBar.LabelX labelX22;
        private NumericTextBox.NumericTextBox numeric_QDelay;
        private DevComponents.DotNetBar.LabelX labelX21;
        private NumericTextBox.NumericTextBox numeric_LaserOffDelay;
        private DevComponents.DotNetBar.LabelX labelX20;
        private NumericTextBox.NumericTextBox numeric_LaserOnDelay;
        private DevComponents.DotNetBar.LabelX labelX19;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_lasertype;
        private DevComponents.DotNetBar.LabelX labelX12;
        private NumericTextBox.NumericTextBox numeric_IdlePower;
        private DevComponents.DotNetBar.LabelX labelX30;
        private NumericTextBox.NumericTextBox numeric_SimmerCurrent;
        private DevComponents.DotNetBar.LabelX labelX31;
        private NumericTextBox.NumericTextBox numeric_SkyUmax;
        private DevComponents.DotNetBar.LabelX labelX36;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_SkyWriting;
        private NumericTextBox.NumericTextBox numeric_MaxSpeed;
        private DevComponents.DotNetBar.LabelX labelX10;
        private NumericTextBox.NumericTextBox numeric_ZMarkVGate;
        private DevComponents.DotNetBar.LabelX labelX1;
        private NumericTextBox.NumericTextBox numeric_YMarkVGate;
        private DevComponents.DotNetBar.LabelX labelX17;
        private NumericTextBox.NumericTextBox numeric_XMarkVGate;
        private DevComponents.DotNetBar.LabelX labelX18;
        private NumericTextBox.NumericTextBox numeric_ExtendTime;
        private DevComponents.DotNetBar.LabelX labelX4;
        private NumericTextBox.NumericTextBox numeric_LeadTime;
        private DevComponents.DotNetBar.LabelX labelX6;
        private NumericTextBox.NumericTextBox numeric_PolygonDelay;
        private DevComponents.DotNetBar.LabelX labelX7;
        private NumericTextBox.NumericTextBox numeric_JumpDelay;
        private DevComponents.DotNetBar.LabelX labelX14;
        private NumericTextBox.NumericTextBox numeric_MarkDelay;
        private DevComponents.DotNetBar.LabelX labelX16;
        private NumericTextBox.NumericTextBox numeric_JumpSpeed;
        private DevComponents.DotNetBar.LabelX labelX27;
        private NumericTextBox.NumericTextBox numeric_MarkSpeed;
        private DevComponents.DotNetBar.LabelX labelX28;
        private NumericTextBox.NumericTextBox numeric_MarkCount;
        private DevComponents.DotNetBar.LabelX labelX29;
        private NumericTextBox.NumericTextBox numeric_FPK_Delay;
        private DevComponents.DotNetBar.LabelX labelX34;
        private NumericTextBox.NumericTextBox numeric_FPK_Length;
        private DevComponents.DotNetBar.LabelX labelX32;
        private NumericTextBox.NumericTextBox numeric_FPS_Current;
        private DevComponents.DotNetBar.LabelX labelX33;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_ModeSelect;
        private DevComponents.Editors.ComboItem AllLaserOn_Mode;
        private DevComponents.Editors.ComboItem CW_Mode;
        private DevComponents.Editors.ComboItem Current_Fps_Mode;
        private DevComponents.Editors.ComboItem Digital_FPK_Mode;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox_MPQWidth;
        private DevComponents.DotNetBar.LabelX labelX35;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_PWM;
        private NumericTextBox.NumericTextBox numeric_Bump;
        private DevComponents.DotNetBar.LabelX labelX39;
        private NumericTextBox.NumericTextBox numeric_Waveform;
        private DevComponents.DotNetBar.LabelX labelX37;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_StopEnd;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_StopCenter;
        private NumericTextBox.NumericTextBox numeric_OutDelay;
        private DevComponents.DotNetBar.LabelX labelX40;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_SaveDoor;
        private DevComponents.Editors.ComboItem comboItem_SaveDoorUndoor;
        private DevComponents.Editors.ComboItem comboItem_SaveDoor;
        private DevComponents.DotNetBar.LabelX labelX44;
        private NumericTextBox.NumericTextBox numeric_TouchDelayms;
        private NumericTextBox.NumericTextBox numeric_TouchNumValid;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_TouchMode;
        private DevComponents.Editors.ComboItem comboItem_BorderRise;
        private DevComponents.Editors.ComboItem comboItem_LevelRise;
        private DevComponents.DotNetBar.LabelX labelX47;
        private DevComponents.DotNetBar.LabelX labelX48;
        private DevComponents.DotNetBar.LabelX labelX49;
        private NumericTextBox.NumericTextBox numeric_MarkPointTime;
        private DevComponents.DotNetBar.LabelX labelX50;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_MarkPoint;
        private NumericTextBox.NumericTextBox numeric_GridGap;
        private DevComponents.DotNetBar.LabelX labelX51;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Display3D;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_BoxCalibZ;
        private NumericTextBox.NumericTextBox numeric_3DStep;
        private NumericTextBox.NumericTextBox numeric_WaitTimeZ;
        private DevComponents.DotNetBar.LabelX labelX52;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_JumpBasePosZ;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_FTheta;
        private DevComponents.DotNetBar.LabelX labelX53;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel_Fly;
        private DevComponents.DotNetBar.TabItem tabItem_Fly;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Overlong;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_Normal;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel8;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCoordReserve;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxSpeedReverse;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXConstSpeed;
        private NumericTextBox.NumericTextBox numeric_LeadLength;
        private DevComponents.DotNetBar.LabelX labelX56;
        private DevComponents.DotNetBar.LabelX labelX55;
        private DevComponents.DotNetBar.LabelX labelX57;
        private DevComponents.DotNetBar.LabelX labelX54;
        private NumericTextBox.NumericTextBox numeric_ConstantSpeed;
        private NumericTextBox.NumericTextBox numeric_EncordLineNum;
        private NumericTextBox.NumericTextBox numeric_EncordDiameter;
        private DevComponents.DotNetBar.LabelX labelX41;
        private DevComponents.Editors.ComboItem comboItem_Time1;
        private DevComponents.Editors.ComboItem comboItem_Time2;
        private DevComponents.Editors.ComboItem comboItem_Time3;
        private DevComponents.Editors.ComboItem comboItem_Time4;
        private DevComponents.Editors.ComboItem comboItem_Time5;
        private DevComponents.Editors.ComboItem comboItem_Time6;
        private DevComponents.Editors.ComboItem comboItem_Time7;
        private DevComponents.Editors.ComboItem comboItem_Time8;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_ABPulse;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_pulseDirec;
        private DevComponents.DotNetBar.LabelX labelX43;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_PowerChange;
        private NumericTextBox.NumericTextBox numeric_PowerK;
        private DevComponents.DotNetBar.LabelX labelX42;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_SpeedChange;
        private NumericTextBox.NumericTextBox numeric_SpeedK;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_AutoConnect;

        /// <summary>
        /// InitializeComponent must run first so the combo box exists before items are added. The
        /// profile list is then loaded and sorted before the combo is filled, because the selection
        /// is found by index in that same list.
        /// </summary>
        public SystemSetting(GlobalManager.DefaultMarkParemeterStruct defaultPara)
        {
            InitializeComponent();

            laserList = GlobalManager.DefaultMarkParemeterStruct.openExistsLaser();
            // Sorting by m_laserType gives the combo box items the same order as the enum values.
            // List.Sort is not stable, so two profiles with the same type may come out in either
            // order.
            laserList.Sort(delegate(GlobalManager.DefaultMarkParemeterStruct laser1, GlobalManager.DefaultMarkParemeterStruct laser2)
            {
                return laser1.m_laserType.CompareTo(laser2.m_laserType);
            });
            //先加载默认状态
            foreach (GlobalManager.DefaultMarkParemeterStruct laser in laserList)
            {
                // Each item's text is the enum name from ToString, such as the member name of the
                // laser type, so the displayed list follows the sorted profile order.
                comboBox_lasertype.Items.Add(laser.m_laserType.ToString());
            }
            // The profile passed in is kept here; the profiles read from disk are only used to
            // build the combo list and find the selection.
            currentLaser = defaultPara;
            // The entry is found by matching the laser type in laserList, whose order matches
            // comboBox_lasertype. When no profile has that type, nothing is selected.
            comboBox_lasertype.SelectedIndex = laserList.FindIndex(l => l.m_laserType == currentLaser.m_laserType);
        }

        /// <summary>
        /// Controls are filled at Load rather than in the constructor, so the combo items added
        /// there come after InitializeComponent and after the laser list is set.
        /// </summary>
        private void SystemSetting_Load(object sender, EventArgs e)
        {

            setAllControlsValue();
        }

        /// <summary>
        /// Only the object reference is stored. Assigning a new manager to the caller's variable
        /// later does not change this field, even though the parameter is passed by ref.
        /// </summary>
        public void setDevicemange(ref HM_CSComm.clsDeviceManager _clsDeviceManager)
        {
            m_clsDeviceManager = _clsDeviceManager;
        }

        /// <summary>
        /// Fills every tab in a fixed order, general settings first, then laser, galvo, hard card,
        /// 3D and fly. The laser and galvo tabs both read from currentLaser.
        /// </summary>
        private void setAllControlsValue()
        {
            setNormalControlsValue();
            setLaserControlsValue();
            setGalvoControlsValue();
            setHardCardControlsValue();
            set3DControlsValue();
            setFlyControlsValue();
        }
        private void setNormalControlsValue() // Normal  Control value set to UI
        {
            // Items are appended, not replaced, so after one call the combo holds exactly these
            // three entries. The stored m_TreatySelect index 0, 1 or 2 maps to XY2-100, SPI and
            // SL2-100 in this order.
            comboBox_Treaty.Items.Add("XY2-100 " + EvdeVioResource._116 + " " + EvdeVioResource._119);
            comboBox_Treaty.Items.Add("SPI " + EvdeVioResource._116 + " " + EvdeVioResource._119);
            comboBox_Treaty.Items.Add("SL2-100 " + EvdeVioResource._116 + " " + EvdeVioResource._119);

            // One mark-area box shows the width only; the matching getter writes the same value
            // back to both width and height.
            numeric_MarkArea.TextBoxValue = (float)GlobalManager.HM_GlobalData._SystemParam.m_MarkWidth;
            numeric_LineGap.TextBoxValue = GlobalManager.HM_GlobalData._SystemParam.m_Horizontal;
            // m_Version 0 checks the Card box and any other value checks Tordarex. The box not set
            // here keeps its designer state.
            if (GlobalManager.HM_GlobalData._SystemParam.m_Version == 0)
            {
                checkBoxX_Card.Checked = true;
            }
            else
            {
                checkBoxX_Tordarex.Checked = true;
            }
            slider_SelectSenseValue.Value = GlobalManager.HM_GlobalData._SystemParam.m_fError;
            numeric_MinStep.TextBoxValue = GlobalManager.HM_GlobalData._SystemParam.m_TrimmingStep;

            // Setting Text selects the item whose text matches the stored string. When no item
            // matches, SelectedItem stays null and the last item is chosen instead. For example, a
            // saved value not in the list shows as the final entry.
            comboBoxEx_FreeTime.Text = GlobalManager.HM_GlobalData._SystemParam.nSysFreeTime;
            // Having an item selected matters because getNormalControlsValue calls
            // SelectedItem.ToString() without a null check.
            if(comboBoxEx_FreeTime.SelectedItem == null)
            {
                comboBoxEx_FreeTime.SelectedIndex = comboBoxEx_FreeTime.Items.Count-1;
            }

            // Only the values 0, 1 and 2 check a box (2D, 2.5D, 3D). Any other stored value leaves
            // all three boxes in their designer state.
            if (GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode == 0)
            {
                checkBoxX_2D.Checked = true;
            }
            else if (GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode == 1)
            {
                checkBoxX2_5D.Checked = true;
            }
            else if (GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode == 2)
            {
                checkBoxX_3D.Checked = true;
            }
            checkBoxX_AutoStart.Checked = GlobalManager.HM_GlobalData._SystemParam.bAutoStartEnable;
            checkBoxX_AutoConnect.Checked = GlobalManager.HM_GlobalData._SystemParam.AutoConnectCard;

            checkBox_DebugEnable.Checked = GlobalManager.HM_GlobalData.MulAxisDebugEnable;


            // The stored index must be 0 to 2, the three entries just added, or -1 for no
            // selection. A larger value is rejected by the combo box.
            comboBox_Treaty.SelectedIndex = GlobalManager.HM_GlobalData._SystemParam.m_TreatySelect;
            numeric_LineLength.TextBoxValue = GlobalManager.HM_GlobalData._SystemParam.m_LineLength;
            numeric_AcceptError.TextBoxValue = GlobalManager.HM_GlobalData._SystemParam.m_Accept_error;
        }
        /// <summary>
        /// Inverse of setNormalControlsValue. It writes straight into the global parameters, so the
        /// values take effect as soon as it runs, with no separate commit step.
        /// </summary>
        private void getNormalControlsValue() // Normal Control value get form UI
        {
            // Width and height both take the single mark-area value, so the marking field is
            // always square; for example, an entry of 110 gives a 110 by 110 area.
            GlobalManager.HM_GlobalData._SystemParam.m_MarkWidth = numeric_MarkArea.TextBoxValue;
            GlobalManager.HM_GlobalData._SystemParam.m_MarkHeight = numeric_MarkArea.TextBoxValue;
            // Line gap feeds three fields at once: horizontal, vertical and grid spacing. The int
            // cast truncates toward zero, so 2.7 is stored as 2.
            GlobalManager.HM_GlobalData._SystemParam.m_Horizontal = (int)numeric_LineGap.TextBoxValue;
            GlobalManager.HM_GlobalData._SystemParam.m_Vertical = (int)numeric_LineGap.TextBoxValue;
            GlobalManager.HM_GlobalData._SystemParam.m_GridSpace = (int)numeric_LineGap.TextBoxValue;
            // Derived from the width just written, so it must follow that line. For a width of
            // 110, the draw box area becomes 55.
            GlobalManager.HM_GlobalData.m_fDrawBoxArea = GlobalManager.HM_GlobalData._SystemParam.m_MarkWidth / 2d;
            // Anything other than the Card box being checked stores 1, so if neither box is
            // checked the version becomes 1.
            if (checkBoxX_Card.Checked)
            {
                GlobalManager.HM_GlobalData._SystemParam.m_Version = 0;
            }
            else
            {
                GlobalManager.HM_GlobalData._SystemParam.m_Version = 1;
            }
            GlobalManager.HM_GlobalData._SystemParam.m_fError = slider_SelectSenseValue.Value;
            GlobalManager.HM_GlobalData._SystemParam.m_TrimmingStep = numeric_MinStep.TextBoxValue;

            // The stored text is the selected item's ToString. This relies on an item being
            // selected, which setNormalControlsValue ensures at load.
            GlobalManager.HM_GlobalData._SystemParam.nSysFreeTime = comboBoxEx_FreeTime.SelectedItem.ToString();

            // When none of the three boxes is checked, m_UDMSaveMode keeps its previous value
            // instead of being reset.
            if (checkBoxX_2D.Checked )
            {
                GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = 0;
            }
            else if (checkBoxX2_5D.Checked)
            {
                GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = 1;
            }
            else if (checkBoxX_3D.Checked)
            {
                GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = 2;
            }
            GlobalManager.HM_GlobalData._SystemParam.bAutoStartEnable = checkBoxX_AutoStart.Checked;
            GlobalManager.HM_GlobalData._SystemParam.AutoConnectCard = checkBoxX_AutoConnect.Checked;

            GlobalManager.HM_GlobalData.MulAxisDebugEnable = checkBox_DebugEnable.Checked;

            // SelectedIndex is -1 when nothing is selected, and that value is stored as is.
            GlobalManager.HM_GlobalData._SystemParam.m_TreatySelect = comboBox_Treaty.SelectedIndex;
            GlobalManager.HM_GlobalData._SystemParam.m_LineLength = numeric_LineLength.TextBoxValue;
            GlobalManager.HM_GlobalData._SystemParam.m_Accept_error = numeric_AcceptError.TextBoxValue;
        }


        /// <summary>
        /// Reads only currentLaser, so the values shown are those of the profile given to the
        /// constructor, whichever entry the laser-type combo shows.
        /// </summary>
        private void setLaserControlsValue()//Laser Control value set to UI
        {
            numeric_Power.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_power;
            numeric_LaserOnDelay.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_laserOnDelay;
            numeric_LaserOffDelay.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_laserOffDelay;
            numeric_QDelay.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_ModDelay;

            // The period guard avoids division by zero. A zero or negative period shows 0 for both
            // frequency and duty cycle.
            if (currentLaser.m_LaserPropritesStruct.m_PulsePeriod > 0)
            {
                // Frequency is 1000 divided by the period, and duty cycle is width divided by
                // period, a fraction rather than a percent. For example, period 50 and width 25
                // display frequency 20 and duty 0.5.
                numeric_Frequency.TextBoxValue = 1000 / currentLaser.m_LaserPropritesStruct.m_PulsePeriod;
                numeric_DutyCycle.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_PulseWidth / currentLaser.m_LaserPropritesStruct.m_PulsePeriod;
            }
            else
            {
                numeric_Frequency.TextBoxValue = 0;
                numeric_DutyCycle.TextBoxValue = 0;
            }

            // Same conversion as the main pulse, applied to the standby period and width with the
            // same zero guard.
            if (currentLaser.m_LaserPropritesStruct.m_standbyPulsePeriod > 0)
            {
                numeric_StandbyFrequency.TextBoxValue = 1000 / currentLaser.m_LaserPropritesStruct.m_standbyPulsePeriod;
                numeric_StandbyDutyCycle.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_standbyPulseWidth / currentLaser.m_LaserPropritesStruct.m_standbyPulsePeriod;
            }
            else
            {
                numeric_StandbyFrequency.TextBoxValue = 0;
                numeric_StandbyDutyCycle.TextBoxValue = 0;
            }
            // Any nonzero m_AnalogMode checks the box. The getter stores only 0 or 1, so other
            // values are normalized on the next save.
            if (currentLaser.m_LaserPropritesStruct.m_AnalogMode == 0)
            {
                checkBox_AnalogMode.Checked = false;
            }
            else
            {
                checkBox_AnalogMode.Checked = true;
            }
            mpPulseWidthComboxIni();

            numeric_Bump.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_nBump;
            numeric_Waveform.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_Waveform;
            numeric_SimmerCurrent.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_SimmerCurrent;
            numeric_IdlePower.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_IdlePower;
            numeric_FPS_Current.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_FPSCurrent;
            numeric_FPK_Length.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_FPKLength;
            numeric_FPK_Delay.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_FPKDelay;

            comboBox_ModeSelect.SelectedIndex = currentLaser.m_LaserPropritesStruct.m_FPSMode;

            // Any nonzero value checks the PWM box, and the getter writes back only 0 or 1.
            if (currentLaser.m_LaserPropritesStruct.m_PowerDependsOnDutyCycle == 0)
            {
                checkBox_PWM.Checked = false;
            }
            else
            {
                checkBox_PWM.Checked = true;
            }

        }

        /// <summary>
        /// Inverse of setLaserControlsValue, writing every laser-tab control into
        /// currentLaser.m_LaserPropritesStruct.
        /// </summary>
        private void getLaserControlsValue() //Laser Control value get form UI
        {
            currentLaser.m_LaserPropritesStruct.m_power = numeric_Power.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_laserOnDelay = numeric_LaserOnDelay.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_laserOffDelay = numeric_LaserOffDelay.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_ModDelay = numeric_QDelay.TextBoxValue;
            // Period is 1000 divided by frequency, the reverse of the setter. A frequency of 20
            // gives a period of 50. A zero or negative frequency stores period 0 rather than
            // dividing by it.
            if (numeric_Frequency.TextBoxValue > 0)
            {
                currentLaser.m_LaserPropritesStruct.m_PulsePeriod = 1000 / numeric_Frequency.TextBoxValue;
            }
            else
            {
                currentLaser.m_LaserPropritesStruct.m_PulsePeriod = 0;
            }
            // Width is derived from the period just computed and the duty fraction, so it must
            // follow the period line. Period 50 with duty 0.5 gives width 25, the same values the
            // setter started from. When the period is 0, the width is 0 whatever the duty shows.
            currentLaser.m_LaserPropritesStruct.m_PulseWidth = currentLaser.m_LaserPropritesStruct.m_PulsePeriod * numeric_DutyCycle.TextBoxValue;

            if (numeric_StandbyFrequency.TextBoxValue > 0)
            {
                currentLaser.m_LaserPropritesStruct.m_standbyPulsePeriod = 1000 / numeric_StandbyFrequency.TextBoxValue;
            }
            else
            {
                currentLaser.m_LaserPropritesStruct.m_standbyPulsePeriod = 0;
            }
            // Same derivation for standby: the standby period times the standby duty fraction, and
            // 0 when the standby frequency is not positive.
            currentLaser.m_LaserPropritesStruct.m_standbyPulseWidth = currentLaser.m_LaserPropritesStruct.m_standbyPulsePeriod * numeric_StandbyDutyCycle.TextBoxValue;

            if (checkBox_AnalogMode.Checked)
            {
                currentLaser.m_LaserPropritesStruct.m_AnalogMode = 1;
            }
            else
            {
                currentLaser.m_LaserPropritesStruct.m_AnalogMode = 0;
            }

            // With no pulse-width item selected, m_nEmitTime keeps its previous value.
            if (comboBox_MPQWidth.SelectedItem != null)
            {
                // The item text must be an integer string; int.Parse throws FormatException
                // otherwise.
                currentLaser.m_LaserPropritesStruct.m_nEmitTime = int.Parse(comboBox_MPQWidth.SelectedItem.ToString());
            }
            // Bump and waveform are truncated to int, so fractional entries lose their decimals;
            // the remaining current, power and FPK values stay as floats.
            currentLaser.m_LaserPropritesStruct.m_nBump = (int)numeric_Bump.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_Waveform = (int)numeric_Waveform.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_SimmerCurrent = numeric_SimmerCurrent.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_IdlePower = numeric_IdlePower.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_FPSCurrent = numeric_FPS_Current.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_FPKLength = numeric_FPK_Length.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_FPKDelay = numeric_FPK_Delay.TextBoxValue;

            // SelectedIndex is stored directly, so -1 is saved when no mode is selected.
            currentLaser.m_LaserPropritesStruct.m_FPSMode = comboBox_ModeSelect.SelectedIndex;

            if (checkBox_PWM.Checked)
            {
                currentLaser.m_LaserPropritesStruct.m_PowerDependsOnDutyCycle = 1;
            }
            else
            {
                currentLaser.m_LaserPropritesStruct.m_PowerDependsOnDutyCycle = 0;
            }
        }
        /// <summary>
        /// Galvo values live in the same m_LaserPropritesStruct as the laser tab, so they belong to
        /// currentLaser, not to the global system parameters.
        /// </summary>
        private void setGalvoControlsValue() // Galvo Control value set to UI
        {
            numeric_MarkCount.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_repeatCount;
            numeric_MarkSpeed.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_markSpeed;
            numeric_JumpSpeed.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_jumpSpeed;
            numeric_MarkDelay.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_markDelay;
            numeric_JumpDelay.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_jumpDelay;
            numeric_PolygonDelay.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_polyDelay;
            numeric_LeadTime.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_LeadTime;
            numeric_ExtendTime.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_ExtendTime;
            numeric_XMarkVGate.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_AxisXjumpSpeed;
            numeric_YMarkVGate.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_AxisYjumpSpeed;
            numeric_ZMarkVGate.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_AxisZjumpSpeed;
            numeric_MaxSpeed.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_MaxSpeed;
            // Sky-writing state is a plain bool that goes straight to the check box, with no 0 or
            // 1 conversion as the laser tab uses.
            checkBox_SkyWriting.Checked = currentLaser.m_LaserPropritesStruct.m_bSkyWriting;
            numeric_SkyUmax.TextBoxValue = currentLaser.m_LaserPropritesStruct.m_SkyUmax;
        }
        /// <summary>
        /// Inverse of setGalvoControlsValue. Every numeric field except the maximum speed and the
        /// sky-writing limit is truncated to int, so 12.9 becomes 12.
        /// </summary>
        private void getGalvoControlsValue()//Galvo Control value get form UI
        {
            currentLaser.m_LaserPropritesStruct.m_repeatCount = (int)numeric_MarkCount.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_markSpeed = (int)numeric_MarkSpeed.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_jumpSpeed = (int)numeric_JumpSpeed.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_markDelay = (int)numeric_MarkDelay.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_jumpDelay = (int)numeric_JumpDelay.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_polyDelay = (int)numeric_PolygonDelay.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_LeadTime = (int)numeric_LeadTime.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_ExtendTime = (int)numeric_ExtendTime.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_AxisXjumpSpeed = (int)numeric_XMarkVGate.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_AxisYjumpSpeed = (int)numeric_YMarkVGate.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_AxisZjumpSpeed = (int)numeric_ZMarkVGate.TextBoxValue;
            // Maximum speed and the sky-writing value are kept as floats, unlike the speeds and
            // delays above.
            currentLaser.m_LaserPropritesStruct.m_MaxSpeed = numeric_MaxSpeed.TextBoxValue;
            currentLaser.m_LaserPropritesStruct.m_bSkyWriting = checkBox_SkyWriting.Checked;
            currentLaser.m_LaserPropritesStruct.m_SkyUmax = numeric_SkyUmax.TextBoxValue;
        }
        /// <summary>
        /// Reads only global system parameters; none of these values depend on the selected laser
        /// profile.
        /// </summary>
        private void setHardCardControlsValue() // HardCard Control value set to UI
        {
            // The stored value is used as an index into the two save-door items in their combo
            // order.
            comboBoxEx_SaveDoor.SelectedIndex = GlobalManager.HM_GlobalData._SystemParam.m_SafeDoor_Save;
            numeric_OutDelay.TextBoxValue = GlobalManager.HM_GlobalData._SystemParam.m_OutSignalStand;

            // m_stopLocation 0 checks the center box and any other value checks the end box. The
            // box not set here keeps its designer state.
            if (GlobalManager.HM_GlobalData._SystemParam.m_stopLocation == 0)
            {
                checkBoxX_StopCenter.Checked = true;
            }
            else
            {
                checkBoxX_StopEnd.Checked = true;
            }

            numeric_TouchNumValid.TextBoxValue = GlobalManager.HM_GlobalData._SystemParam.m_TouchNumValid;
            numeric_TouchDelayms.TextBoxValue = GlobalManager.HM_GlobalData._SystemParam.m_TouchDelayms;
            // The touch mode index selects between the two touch-mode items in their combo order;
            // a value outside that range is rejected by the combo box.
            comboBoxEx_TouchMode.SelectedIndex = GlobalManager.HM_GlobalData._SystemParam.m_TouchMode;
        }
    }
}
