/*
 * Loads laser parameter sets and system preferences into this dialog and writes the edited values
 * back to disk. On load it makes sure a LaserInfo folder exists under the application base,
 * deserializes every .Ini file there into m_laserList, fills the combo boxes, then pushes the
 * stored system parameters into the controls. On OK it checks the error provider's marks, copies
 * control text into m_CurrectLaser and HM_GlobalData._SystemParam, and saves the preferences. It
 * then deletes every .Ini file and serializes each laser in m_laserList again, one file per
 * laserName. m_laserList, m_CurrectLaser and m_SelectName are the state these methods share.
 */
namespace EvdeVio.Object.Dialog
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using GlobalManager;
    using OblaTia;
    using OblaTia.Interface;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;

    public partial class PreferencesForm : Office2007Form
    {
        public PreferencesForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Refills the pulse width combo with one centered item per value of a fixed table chosen
        /// by laser name. Clearing first keeps repeated calls from stacking items, so after a call
        /// the combo holds 8 or 17 entries.
        /// </summary>
        private void AddComboxItemPulse(string laserName)
        {
            comboBoxEx_pulseWidth_MP.Items.Clear();
            int[] mpPulseWidths = new int[] { 
                4, 8, 14, 20, 30, 50, 100, 200
             };
            int[] jptPulseWidths = new int[] {
                1,2,4,6,8,12,20,30,45,60,80,100,150,200,250,350,500
            };
            // Starts from the first table so that any name other than the two compared below still
            // gets a list, the same one "MP Laser" gets.
            int[] pulseWidths = mpPulseWidths;
            if (laserName == "MP Laser")
            {
                pulseWidths = mpPulseWidths;
            }
            else if (laserName == "JPT")
            {
                pulseWidths = jptPulseWidths;
            }
            for (int i = 0; i < pulseWidths.Length; i++)
            {
                ComboItem newItem = new ComboItem();
                newItem.Text = pulseWidths[i].ToString();
                newItem.TextAlignment = StringAlignment.Center;
                this.comboBoxEx_pulseWidth_MP.Items.Add(newItem);
            }
        }

        /// <summary>
        /// Scans the direct children of several containers for text boxes, and in groupPanel4 also
        /// integer inputs, that carry a non-empty error-provider message. One such control is
        /// enough to block the save and show a message instead. Controls nested deeper than one
        /// level are not visited.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            bool bHasError = false;
            foreach (Control control in this.tabItem6.AttachedControl.Controls)
            {
                if (((control is DevComponents.DotNetBar.Controls.TextBoxX) && (this.errorProvider1.GetError(control) != "")) && (this.errorProvider1.GetError(control) != ""))
                {
                    bHasError = true;
                }
            }
            foreach (Control control in this.groupPanel7.Controls)
            {
                if (((control is DevComponents.DotNetBar.Controls.TextBoxX) && (this.errorProvider1.GetError(control) != "")) && (this.errorProvider1.GetError(control) != ""))
                {
                    bHasError = true;
                }
            }
            foreach (Control control in this.groupPanel8.Controls)
            {
                if (((control is DevComponents.DotNetBar.Controls.TextBoxX) && (this.errorProvider1.GetError(control) != "")) && (this.errorProvider1.GetError(control) != ""))
                {
                    bHasError = true;
                }
            }
            foreach (Control control in this.groupPanel15.Controls)
            {
                this.textBoxX_DocSignal.Text = "0.1";
                if (((control is DevComponents.DotNetBar.Controls.TextBoxX) && (this.errorProvider1.GetError(control) != "")) && (this.errorProvider1.GetError(control) != ""))
                {
                    bHasError = true;
                }
            }
            foreach (Control control in this.tabItem4.AttachedControl.Controls)
            {
                if (((control is DevComponents.DotNetBar.Controls.TextBoxX) && (this.errorProvider1.GetError(control) != "")) && (this.errorProvider1.GetError(control) != ""))
                {
                    bHasError = true;
                }
            }
            foreach (Control control in this.groupPanel4.Controls)
            {
                if (((((control is DevComponents.DotNetBar.Controls.TextBoxX) || (control is IntegerInput)) && (this.errorProvider1.GetError(control) != "")) && (this.errorProvider1.GetError(control) != "")) && (this.errorProvider1.GetError(control) != ""))
                {
                    bHasError = true;
                }
            }
            foreach (Control control in this.groupPanel15.Controls)
            {
                if (((control is DevComponents.DotNetBar.Controls.TextBoxX) && (this.errorProvider1.GetError(control) != "")) && (this.errorProvider1.GetError(control) != ""))
                {
                    bHasError = true;
                }
            }
            // The order is needed. Get_TextBox_Value writes edits into m_CurrectLaser before
            // Save_PreferenceData stores that laser in the system parameters. Deleting the .Ini
            // files comes only after all parsing, so a parse exception leaves the files untouched.
            // Rewriting from m_laserList then makes the folder match the list.
            if (!bHasError)
            {
                // Setting DialogResult on a form shown modally closes it once this handler
                // returns.
                base.DialogResult = DialogResult.OK;
                this.Get_TextBox_Value();
                this.Save_PreferenceData();
                this.UpdateValue();
                this.Del_All_Laser();
                this.Save_Laserlist(this.m_laserList);
                this.errorProvider1.Clear();
            }
            else
            {
                MessageBox.Show(DialogResource._86);
            }
        }

        /// <summary>
        /// Closes without copying anything, so neither m_CurrectLaser nor the .Ini files see the
        /// edits.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void buttonX3_Click(object sender, EventArgs e)
        {
            // Opens the tools window modeless; this dialog stays usable meanwhile.
            new External_Tools().Show();
        }

        /// <summary>
        /// Remembers the selected laser name in m_SelectName, which Reback_ComboBox later uses to
        /// find and reselect that laser. The library dialog is shown modally with this form as
        /// owner.
        /// </summary>
        private void buttonX5_Click(object sender, EventArgs e)
        {
            this.m_SelectName = this.comboBox_lasertype.Text;
            I_UI_LaserLibrarySet set = new I_UI_LaserLibrarySet();
            set.SetUseLaserName(this.m_SelectName);
            set.ShowDialog(this);
        }

        private void ChangeFrmShow()
        {
            this.ad.Invoke();
        }

        /// <summary>
        /// Disposes the tracked controls, then every child of tabControlPanel6. The second loop
        /// always disposes index 0 because disposing a control removes it from its parent's
        /// Controls collection and the rest shift down. The count is captured first, so the loop
        /// runs once per original child.
        /// </summary>
        private void Clear_Control()
        {
            int count = this.m_controlList.Count;
            for (int i = 0; i < count; i++)
            {
                this.m_controlList[i].Dispose();
            }
            count = this.tabControlPanel6.Controls.Count;
            for (int j = 0; j < count; j++)
            {
                this.tabControlPanel6.Controls[0].Dispose();
            }
        }

        /// <summary>
        /// Finds LaserInfo by exact string match against each top-level subdirectory of the
        /// application base. The match only succeeds when ApplicationBase ends with a path
        /// separator. If the folder is absent nothing happens; if present, every .Ini file in it is
        /// deleted.
        /// </summary>
        public void Del_All_Laser()
        {
            string baseDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string[] directories = Directory.GetDirectories(baseDirectory);
            foreach (string directory in directories)
            {
                if (Directory.Exists(directory) && (directory == (baseDirectory + @"LaserInfo")))
                {
                    DirectoryInfo info = new DirectoryInfo(directory);
                    foreach (FileInfo file in info.GetFiles("*.Ini"))
                    {
                        file.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same folder lookup but deletes only the file whose name equals filename plus
        /// ".Ini". For example "CO2 Laser" removes "CO2 Laser.Ini". The name comparison is an
        /// exact, case-sensitive string match.
        /// </summary>
        public void Del_Exist_File(string filename)
        {
            string baseDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string[] directories = Directory.GetDirectories(baseDirectory);
            foreach (string directory in directories)
            {
                if (Directory.Exists(directory) && (directory == (baseDirectory + @"LaserInfo")))
                {
                    DirectoryInfo info = new DirectoryInfo(directory);
                    foreach (FileInfo file in info.GetFiles("*.Ini"))
                    {
                        if (file.Name == (filename + ".Ini"))
                        {
                            file.Delete();
                        }
                    }
                }
            }
        }

        public string GetLaserMarkHeight()
        {
            return this.textBox_MarkHeight.Text;
        }

        public GlobalManager.Laser GetCurrectlaser()
        {
            return this.m_CurrectLaser;
        }

        /// <summary>
        /// Returns the list instance itself, so changes a caller makes to it are what the OK button
        /// later writes to disk.
        /// </summary>
        public List<GlobalManager.Laser> GetLaserList()
        {
            return this.m_laserList;
        }

        public List<GlobalManager.Laser> GetSolidifyLaserList()
        {
            return this.m_solidify_Laserlist;
        }

        public string GetLaserMarkWidth()
        {
            return this.textBox_MarkWidth.Text;
        }

        /// <summary>
        /// Copies control values into the global system parameters. The Parse and Convert calls
        /// throw on empty or non-numeric text, and nothing here catches that, so the error-provider
        /// check in the OK handler is the only guard.
        /// </summary>
        private void GetSystemParam()
        {
            GlobalManager.HM_GlobalData._SystemParam.bUnit = this.checkBox_MmUnit.Checked;//单位
            GlobalManager.HM_GlobalData._SystemParam.bAutoStartEnable = this.checkBoxX_AutoStart.Checked;//自动开机
            GlobalManager.HM_GlobalData._SystemParam.m_fError = this.slider_SelectSenseValue.Value;
            GlobalManager.HM_GlobalData._SystemParam.m_TrimmingStep = float.Parse(this.textBoxX_TrimmingStep.Text);
            GlobalManager.HM_GlobalData._SystemParam.m_3DStep = this.numericTextBox_3DStep.TextBoxValue;
            GlobalManager.HM_GlobalData._SystemParam.m_3DGridGap = this.numericTextBox_GridGap.TextBoxValue;
            GlobalManager.HM_GlobalData._SystemParam.m_WaitTimeZ = (int)this.numericTextBox_WaitTimeZ.TextBoxValue;

            GlobalManager.HM_GlobalData._SystemParam.bUseFtheta = this.checkBox_FTheta.Checked;
            GlobalManager.HM_GlobalData._SystemParam.bJumpBasePosZ = this.checkBoxX_JumpBasePosZ.Checked;
            GlobalManager.HM_GlobalData._SystemParam.bBoxCalibZ = this.checkBoxX_BoxCalibZ.Checked;
            // A checked card box stores 0 and an unchecked one stores 1.
            GlobalManager.HM_GlobalData._SystemParam.m_Version = this.checkBoxX_Card.Checked ? 0 : 1;
            GlobalManager.HM_GlobalData._SystemParam.m_laserSet.m_laser = this.m_CurrectLaser;
            GlobalManager.HM_GlobalData._SystemParam.m_laserSet.m_laser.laserName = this.comboBox_lasertype.Text;
            // Saves the combo position as well as its text, so both must still refer to the same
            // entry when they are read back.
            GlobalManager.HM_GlobalData._SystemParam.m_laserSet.m_Index = this.comboBox_lasertype.SelectedIndex;
            GlobalManager.HM_GlobalData._SystemParam.m_laserSet.bFrequencyShowEnable = this.checkBoxX_ShowAsFrequency.Checked;
            GlobalManager.HM_GlobalData._SystemParam.m_laserSet.bLevel = this.checkBoxX_HighLevel.Checked;
            GlobalManager.HM_GlobalData._SystemParam.m_laserSet.bPercentShowEnable = this.checkBoxX_ShowAsPercent.Checked;
            // Trimming lets surrounding spaces through. double.Parse uses the current culture's
            // decimal separator.
            GlobalManager.HM_GlobalData._SystemParam.m_MarkWidth = double.Parse(this.textBox_MarkWidth.Text.Trim());
            GlobalManager.HM_GlobalData._SystemParam.m_MarkHeight = double.Parse(this.textBox_MarkHeight.Text.Trim());
            GlobalManager.HM_GlobalData._SystemParam.m_Horizontal = this.integerInput_GridCountX.Value;
            GlobalManager.HM_GlobalData._SystemParam.m_Vertical = this.integerInput_GridCountY.Value;
            GlobalManager.HM_GlobalData._SystemParam.m_GridSpace = this.integerInput_GridCountX.Value;
            GlobalManager.HM_GlobalData._SystemParam.bUintCheck = this.checkBoxX_ShowAsPeriod.Checked;
            GlobalManager.HM_GlobalData._SystemParam.bOutLightLevel = this.checkBoxX_HighLevel.Checked;
            GlobalManager.HM_GlobalData._SystemParam.bPowerUnit = this.checkBoxX_ShowAsPercent.Checked;
            GlobalManager.HM_GlobalData._SystemParam.m_TransformEnable = this.checkBox_TransformEnable.Checked;
            GlobalManager.HM_GlobalData._SystemParam.m_X_Offset = float.Parse(this.textBox_OffsetX.Text.Trim());
            GlobalManager.HM_GlobalData._SystemParam.m_Y_Offset = float.Parse(this.textBox_OffsetY.Text.Trim());
            GlobalManager.HM_GlobalData._SystemParam.m_Z_Offset = float.Parse(this.textBox_OffsetZ.Text.Trim());
            GlobalManager.HM_GlobalData._SystemParam.m_RotationAngle = float.Parse(this.textBox_RotationAngle.Text.Trim());
            GlobalManager.HM_GlobalData._SystemParam.m_RotationRefX = float.Parse(this.textBox_RotationRefX.Text.Trim());
            GlobalManager.HM_GlobalData._SystemParam.m_RotationRefY = float.Parse(this.textBox_RotationRefY.Text.Trim());
            GlobalManager.HM_GlobalData._SystemParam.m_SafeDoor_Save = this.comboBoxEx_SaveDoor.SelectedIndex;

            GlobalManager.HM_GlobalData._SystemParam.m_OutSignalStand = (int)this.numericTextBox_OutDelay.TextBoxValue;

            GlobalManager.HM_GlobalData._SystemParam.m_TouchNumValid = int.Parse(this.textBoxX_TouchNumValid.Text.Trim());
            GlobalManager.HM_GlobalData._SystemParam.m_TouchDelayms = int.Parse(this.textBoxX_TouchDelayms.Text.Trim());
            GlobalManager.HM_GlobalData._SystemParam.m_TouchMode = this.comboBoxEx_TouchMode.SelectedIndex;
            GlobalManager.HM_GlobalData._SystemParam.bAutoAxisXYZjumpSpeed = this.checkBox_AutoAxisXYZjumpSpeed.Checked;
            GlobalManager.HM_GlobalData._SystemParam.m_TreatySelect = this.comboBox_Treaty.SelectedIndex;
            GlobalManager.HM_GlobalData._SystemParam.m_LineLength = float.Parse(this.TextBox_LineLength.Text.Trim());
            GlobalManager.HM_GlobalData._SystemParam.m_Accept_error = float.Parse(this.TextBox_Accept_error.Text.Trim());
            GlobalManager.HM_GlobalData._SystemParam.m_TreatyValue = this.getTreaty();
            GlobalManager.HM_GlobalData._SystemParam.m_Waveform = (int)this.textBox_Waveform.TextBoxValue;

            // The first checked box wins in the order 2D=0, 2.5D=1, 3D=2. If none is checked,
            // m_UDMSaveMode keeps its previous value.
            if (this.checkBoxX_2D.Checked)
            {
                GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = 0;
            }
            else if (this.checkBoxX2_5D.Checked)
            {
                GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = 1;
            }
            else if (this.checkBoxX_3D.Checked)
            {
                GlobalManager.HM_GlobalData._SystemParam.m_UDMSaveMode = 2;
            }

            // Center gives 0 and end gives 1. With neither checked, the earlier m_stopLocation is
            // kept.
            if (this.checkBoxX_StopCenter.Checked)
            {
                GlobalManager.HM_GlobalData._SystemParam.m_stopLocation = 0;
            }
            else if (this.checkBoxX_StopEnd.Checked)
            {
                GlobalManager.HM_GlobalData._SystemParam.m_stopLocation = 1;
            }
            GlobalManager.HM_GlobalData._SystemParam.MarkPointEnable = this.checkBoxX_MarkPoint.Checked;
            // Convert.ToInt16 throws OverflowException for text outside -32768 to 32767.
            GlobalManager.HM_GlobalData._SystemParam.MarkPointTime = Convert.ToInt16(this.numericTextBox_MarkPointTime.Text);

            // Stores the displayed text of the idle-time choice rather than its index.
            GlobalManager.HM_GlobalData._SystemParam.nSysFreeTime = this.comboBoxEx_FreeTime.Text;
        }

        /// <summary>
        /// Each enable flag on the current laser decides whether its text box is read. When a flag
        /// is off, the field keeps its previous value and whatever the box shows is ignored. The
        /// values after the JumpSpeed block are copied without any flag check.
        /// </summary>
        private void Get_TextBox_Value()
        {
            if (this.m_CurrectLaser.laserOnDelayEnable)
            {
                this.m_CurrectLaser.laserOnDelayValue = (float)Convert.ToDouble(this.textBox_laserOnDelay.Text);
            }
            if (this.m_CurrectLaser.laserOffDelayEnable)
            {
                this.m_CurrectLaser.laserOffDelayValue = (float)Convert.ToDouble(this.textBox_laserOffDelay.Text);
            }
            if (this.m_CurrectLaser.pulsePeriodEnable)
            {
                this.m_CurrectLaser.pulsePeriodValue = (float)Convert.ToDouble(this.textBox_pulsePeriod.Text);
            }
            if (this.m_CurrectLaser.powerEnable)
            {
                this.m_CurrectLaser.powerValue = (float)Convert.ToDouble(this.textBox_power.Text);
            }
            if (this.m_CurrectLaser.pulseWidthEnable)
            {
                this.m_CurrectLaser.pulseWidthValue = (float)Convert.ToDouble(this.textBox_pulseWidth.Text);
            }
            if (this.m_CurrectLaser.FPKLengthEnable)
            {
                this.m_CurrectLaser.FPKLengthValue = (float)Convert.ToDouble(this.textBox_FPKLength.Text);
            }
            if (this.m_CurrectLaser.FPKDelayEnable)
            {
                this.m_CurrectLaser.FPKDelayValue = (float)Convert.ToDouble(this.textBox_FPKDelay.Text);
            }
            if (this.m_CurrectLaser.FPSCurrentEnable)
            {
                this.m_CurrectLaser.FPSCurrentValue = (float)Convert.ToDouble(this.textBox_FPS_Current.Text);
            }
            if (this.m_CurrectLaser.MarkSpeedEnable)
            {
                this.m_CurrectLaser.MarkSpeed = (float)Convert.ToDouble(this.textBox_MarkSpeed.Text);
            }
            if (this.m_CurrectLaser.MarkDelayEnable)
            {
                this.m_CurrectLaser.MarkDelay = (float)Convert.ToDouble(this.textBox_MarkDelay.Text);
            }
            if (this.m_CurrectLaser.PolyDelayEnable)
            {
                this.m_CurrectLaser.PolyDelay = (float)Convert.ToDouble(this.textBox_PolyDelay.Text);
            }
            if (this.m_CurrectLaser.JumpDelayEnable)
            {
                this.m_CurrectLaser.JumpDelay = (float)Convert.ToDouble(this.textBox_JumpDelay.Text);
            }
            if (this.m_CurrectLaser.bMP_ModeEnable)
            {
                // The emit time is parsed from the combo text, which holds one of
                // AddComboxItemPulse's table values; for example "14" becomes 14.
                this.m_CurrectLaser.nEmitTime = Convert.ToInt32(this.comboBoxEx_pulseWidth_MP.Text);
                this.m_CurrectLaser.nBump = (int)this.textBox_Bump.TextBoxValue;
            }
            if (this.m_CurrectLaser.repeatCountEnable)
            {
                this.m_CurrectLaser.RepeatCount = (float)Convert.ToDouble(this.textBox_RepeatCount.Text);
            }

            if (this.m_CurrectLaser.JumpSpeedEnable)
            {
                this.m_CurrectLaser.JumpSpeed = (float)Convert.ToDouble(this.textBox_JumpSpeed.Text);
            }
            this.m_CurrectLaser.ModDelayValue = (float)Convert.ToDouble(this.textBoxX_ModDelay.Text);
            this.m_CurrectLaser.StandbyPulsePeriodValue = (float)Convert.ToDouble(this.textBoxX_standbyPulsePeriod.Text);
            this.m_CurrectLaser.StandbyPulseWidthValue = (float)Convert.ToDouble(this.textBoxX_standbyPulseWidth.Text);
            this.m_CurrectLaser.SimmerCurrentValue = (float)Convert.ToDouble(this.textBoxX_SimmerCurrent.Text);
            this.m_CurrectLaser.AxisXjumpSpeed = Convert.ToInt32(this.textBoxAxisXSpeed.Text);
            this.m_CurrectLaser.AxisYjumpSpeed = Convert.ToInt32(this.textBoxAxisYSpeed.Text);
            this.m_CurrectLaser.AxisZjumpSpeed = Convert.ToInt32(this.textBoxAxisZSpeed.Text);
            this.m_CurrectLaser.LeadTime = Convert.ToInt32(this.textBoxLeadTime.Text);
            this.m_CurrectLaser.ExtensionTime = Convert.ToInt32(this.textBoxExtendTime.Text);
            this.m_CurrectLaser.m_fIdlePower = (float)Convert.ToDouble(this.textBoxX_IdlePower.Text);
            // This is the same control GetSystemParam reads for m_Waveform, so the laser and the
            // system parameters get the same value.
            this.m_CurrectLaser.m_laserParameter.m_Waveform = (int)this.textBox_Waveform.TextBoxValue;
            // The sky-writing flag comes from the same checkbox that GetSystemParam stores as
            // bAutoAxisXYZjumpSpeed.
            this.m_CurrectLaser.m_markParameter.m_bSkyWriting = this.checkBox_AutoAxisXYZjumpSpeed.Checked;
        }

        /// <summary>
        /// Closes this form first and then calls DoEvenAction on Father.
        /// </summary>
        private void FrmMainReStart()
        {
            base.Close();
            this.Father.DoEvenAction();
        }

        /// <summary>
        /// Returns true only if LaserInfo already exists as a direct subfolder. Otherwise it
        /// creates the folder and returns false, so on a first run the caller sees false even
        /// though the folder exists afterwards.
        /// </summary>
        public bool LaserParameter_Ducument_Exist()
        {
            string baseDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string[] directories = Directory.GetDirectories(baseDirectory);
            foreach (string directory in directories)
            {
                if (Directory.Exists(directory) && (directory == (baseDirectory + @"LaserInfo")))
                {
                    return true;
                }
            }
            Directory.CreateDirectory(baseDirectory + @"LaserInfo");
            return false;
        }

        /// <summary>
        /// Deserializes each .Ini file in LaserInfo into a Laser and appends it to laserlist. The
        /// list is not cleared first, so a second call adds duplicates. Entry order follows
        /// GetFiles, which is not guaranteed to be sorted. Returns false without creating the
        /// folder when it is absent.
        /// </summary>
        public bool LaserParameter_File_Ini(List<GlobalManager.Laser> laserlist)
        {
            string baseDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string[] directories = Directory.GetDirectories(baseDirectory);
            foreach (string directory in directories)
            {
                if (Directory.Exists(directory) && (directory == (baseDirectory + @"LaserInfo")))
                {
                    DirectoryInfo info = new DirectoryInfo(baseDirectory + "LaserInfo");
                    FileInfo[] files = info.GetFiles("*.Ini");
                    for (int i = 0; i < files.Length; i++)
                    {
                        FileInfo file = files[i];
                        // The path is joined with a backslash, so it assumes a Windows directory
                        // layout.
                        Stream serializationStream = File.Open(baseDirectory + @"LaserInfo\" + file.Name, FileMode.Open);
                        BinaryFormatter formatter = new BinaryFormatter();
                        GlobalManager.Laser item = (GlobalManager.Laser)formatter.Deserialize(serializationStream);
                        serializationStream.Close();
                        laserlist.Add(item);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes default lasers for the four fixed file names that are missing from LaserInfo.
        /// Indexes 0 to 3 of laserlist pair with the flags tested below in that order, so the list
        /// must hold at least four entries whenever a file is missing. Add_Laser names the file
        /// from the entry's laserName, so an entry whose name differs from the checked file name is
        /// written under its own name, and the check still finds its file missing the next time.
        /// </summary>
        public void General_Laser_Exist(List<GlobalManager.Laser> laserlist)
        {
            string baseDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string[] directories = Directory.GetDirectories(baseDirectory);
            // Turns sorting off so the laser combo keeps the order in which names are added.
            this.comboBox_lasertype.Sorted = false;
            bool bCO2Exists = false;
            bool bIPGExists = false;
            bool bYAGExists = false;
            bool bMPExists = false;
            foreach (string directory in directories)
            {
                if (Directory.Exists(directory) && (directory == (baseDirectory + @"LaserInfo")))
                {
                    DirectoryInfo info = new DirectoryInfo(directory);
                    foreach (FileInfo file in info.GetFiles("*.Ini"))
                    {
                        if (file.Name == "CO2 Laser.Ini")
                        {
                            bCO2Exists = true;
                        }
                        if (file.Name == "MP Laser.Ini")
                        {
                            bMPExists = true;
                        }
                        if (file.Name == "IPG Laser.Ini")
                        {
                            bIPGExists = true;
                        }
                        if (file.Name == "YAG Laser.Ini")
                        {
                            bYAGExists = true;
                        }
                    }
                }
            }
            if (!bIPGExists)
            {
                this.Add_Laser(laserlist[0]);
            }
            if (!bMPExists)
            {
                this.Add_Laser(laserlist[1]);
            }
            if (!bCO2Exists)
            {
                this.Add_Laser(laserlist[2]);
            }
            if (!bYAGExists)
            {
                this.Add_Laser(laserlist[3]);
            }
        }

        /// <summary>
        /// Serializes one laser to LaserInfo under its laserName plus ".Ini", creating the folder
        /// first if needed. FileMode.Create overwrites an existing file, so two lasers with the
        /// same name end up in one file and the last one written wins.
        /// </summary>
        public void Add_Laser(GlobalManager.Laser laser)
        {
            string filePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"LaserInfo\" + laser.laserName + ".Ini";
            this.LaserParameter_Ducument_Exist();
            Stream serializationStream = File.Open(filePath, FileMode.Create);
            new BinaryFormatter().Serialize(serializationStream, laser);
            serializationStream.Close();
        }

        /// <summary>
        /// Writes one file per entry. Called right after Del_All_Laser, this leaves the folder
        /// holding exactly the lasers in the list.
        /// </summary>
        public void Save_Laserlist(List<GlobalManager.Laser> laserlist)
        {
            foreach (GlobalManager.Laser laser in laserlist)
            {
                this.Add_Laser(laser);
            }
        }

        /// <summary>
        /// Rebuilds the laser-type combo from m_laserList in list order. The idle-time choices are
        /// appended after it without clearing that combo first.
        /// </summary>
        public void Refresh_ComboBox()
        {
            this.comboBox_lasertype.Items.Clear();
            foreach (GlobalManager.Laser laser in this.m_laserList)
            {
                this.comboBox_lasertype.Items.Add(laser.laserName);
            }
            this.comboBoxEx_FreeTime.Items.Add("30秒");
            this.comboBoxEx_FreeTime.Items.Add("1分钟");
            this.comboBoxEx_FreeTime.Items.Add("2分钟");
            this.comboBoxEx_FreeTime.Items.Add("5分钟");
            this.comboBoxEx_FreeTime.Items.Add("10分钟");
            this.comboBoxEx_FreeTime.Items.Add("1小时");
            this.comboBoxEx_FreeTime.Items.Add("2小时");
            this.comboBoxEx_FreeTime.Items.Add("永不");
        }

        /// <summary>
        /// Rebuilds the laser names and reselects m_SelectName. On a match it builds the display
        /// controls for that laser and makes it m_CurrectLaser. The loop does not stop at the first
        /// match, so with duplicate names the last one is kept both here and for SelectedIndex
        /// below.
        /// </summary>
        public void Reback_ComboBox()
        {
            this.comboBox_lasertype.Items.Clear();
            bool bSelectMissing = true;
            for (int i = 0; i < this.m_laserList.Count; i++)
            {
                this.comboBox_lasertype.Items.Add(this.m_laserList[i].laserName);
                if (this.m_laserList[i].laserName == this.m_SelectName)
                {
                    bSelectMissing = false;
                    this.Add_Display_Control(this.m_laserList[i]);
                    this.m_CurrectLaser = this.m_laserList[i];
                }
            }
            if (!bSelectMissing)
            {
                for (int j = 0; j < this.comboBox_lasertype.Items.Count; j++)
                {
                    if (this.comboBox_lasertype.Items[j].ToString() == this.m_SelectName)
                    {
                        this.comboBox_lasertype.SelectedIndex = j;
                    }
                }
            }
            else
            {
                // When the remembered name is gone, index 0 is selected. This throws if
                // m_laserList is empty.
                this.comboBox_lasertype.Text = null;
                this.comboBox_lasertype.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills and persists the system parameters, then sets the draw box area to half the mark
        /// width; for example, a width of 110 gives 55.
        /// </summary>
        private void Save_PreferenceData()
        {
            this.GetSystemParam();
            GlobalManager.SystemParamClass.Save_PreferenceData(GlobalManager.HM_GlobalData._SystemParam);
            GlobalManager.HM_GlobalData.m_fDrawBoxArea = GlobalManager.HM_GlobalData._SystemParam.m_MarkWidth / 2.0;
        }

        /// <summary>
        /// Replaces the global parameters with the stored ones before writing them into the
        /// controls. Anything not yet saved in the global object is overwritten.
        /// </summary>
        private void Read_PreferenceData()
        {
            GlobalManager.HM_GlobalData._SystemParam = GlobalManager.SystemParamClass.Read_PreferenceData();
            this.setSystemParamToControl();
        }

        /// <summary>
        /// Laser files are read only when the folder already existed; on a first run the list stays
        /// as it was and the folder is just created. The combo boxes are filled before the stored
        /// preferences are applied to the controls, and m_bInitFlag is set only after all of this
        /// has run.
        /// </summary>
        private void PreferencesForm_Load(object sender, EventArgs e)
        {
            this.AddTreatyInitial();
            if (this.LaserParameter_Ducument_Exist())
            {
                this.LaserParameter_File_Ini(this.m_laserList);
            }
            this.Refresh_ComboBox();
            this.Read_PreferenceData();
            this.m_bInitFlag = true;
        }
    }
}
