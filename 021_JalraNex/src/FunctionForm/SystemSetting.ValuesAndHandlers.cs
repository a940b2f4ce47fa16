/*
 * Moves system settings between the form's controls and shared parameter objects:
 * HM_GlobalData._SystemParam, FlyMarkData and currentLaser, which is chosen from laserList. The
 * set* methods load controls from stored values, and the matching get* methods write the same
 * fields back. getValueFromControls gathers every page, and the OK handler then saves preferences
 * and the laser and writes speed and power factors to device registers. Checkbox and laser-type
 * handlers decide which inputs are editable, and some of them write values into the controls. The
 * auto-start handler acts on shared data at once rather than waiting for OK.
 */
using CGlobalDataManager;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using GlobalManager;
using OblaTia;
using HM_CSComm;
using CalvaLio;
using HM_PropertyGridView;
using DrataTix;
using NumericTextBox;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalraNex.FunctionForm
{
	/// <summary>
	/// 系统参数设置界面
	/// </summary>
	 public partial class SystemSetting : Office2007Form
	{
		#region ControlBoxs
		// 硬件配置界面的控件值
	/// <summary>
	/// 获取硬件的配置，其中的几个变量与振镜和激光器无关
	/// </summary>
		private void getHardControlsValue()
		{
			// 适配器1通道1为安全门配置通道
			HM_GlobalData._SystemParam.m_SafeDoor_Save = comboBoxEx_SaveDoor.SelectedIndex;

			// 加工完成后延迟时间（s）
			HM_GlobalData._SystemParam.m_OutSignalStand = (int)this.numeric_OutDelay.TextBoxValue;

			// 加工停止位置
			if (this.checkBoxX_StopCenter.Checked == true)
			{
				// Stop location changes only when one of the two boxes is checked; with neither
				// checked, m_stopLocation keeps its earlier value. Center is tested first, so if
				// both were checked, 0 would win.
				HM_GlobalData._SystemParam.m_stopLocation = 0;
			}
			else if (this.checkBoxX_StopEnd.Checked == true)
			{
				HM_GlobalData._SystemParam.m_stopLocation = 1;
			}

			// Numeric box values are floats, and the int casts here and below truncate them toward
			// zero, so 2.9 is stored as 2.
			HM_GlobalData._SystemParam.m_TouchNumValid = (int)(this.numeric_TouchNumValid.TextBoxValue);//端口有效位数

			HM_GlobalData._SystemParam.m_TouchDelayms = (int)(this.numeric_TouchDelayms.TextBoxValue);//延迟时间
			HM_GlobalData._SystemParam.m_TouchMode = comboBoxEx_TouchMode.SelectedIndex;//端口有效电平
		}

		//3D参数界面控件值

		private void set3DControlsValue()
		{
			// Loads the 3D page from the shared parameters; get3DControlsValue writes the same
			// fields back in the same pairing, so a field added here needs a matching line there.
			checkBox_FTheta.Checked = HM_GlobalData._SystemParam.bUseFtheta;
			checkBoxX_BoxCalibZ.Checked = HM_GlobalData._SystemParam.bBoxCalibZ;
			checkBox_Display3D.Checked = HM_GlobalData.BDisplay3DPicTo2DView;
			checkBoxX_MarkPoint.Checked = HM_GlobalData._SystemParam.MarkPointEnable;

			numeric_WaitTimeZ.TextBoxValue = HM_GlobalData._SystemParam.m_WaitTimeZ;
			numeric_3DStep.TextBoxValue = HM_GlobalData._SystemParam.m_3DStep;
			numeric_GridGap.TextBoxValue = HM_GlobalData._SystemParam.m_3DGridGap;
			numeric_MarkPointTime.TextBoxValue = HM_GlobalData._SystemParam.MarkPointTime;
			checkBoxX_JumpBasePosZ.Checked = HM_GlobalData._SystemParam.bJumpBasePosZ;

			checkBox_SpeedChange.Checked = HM_GlobalData._SystemParam.SpeedChangeEnable;
			numeric_SpeedK.TextBoxValue = HM_GlobalData._SystemParam.SpeedChangeK;
			checkBox_PowerChange.Checked = HM_GlobalData._SystemParam.PowerChangeEnable;
			numeric_PowerK.TextBoxValue = HM_GlobalData._SystemParam.PowerChangeLen;
		}

		/// <summary>
		/// Reverses set3DControlsValue. m_WaitTimeZ and MarkPointTime are truncated to int, while
		/// step, grid gap and the two change factors are assigned without a cast.
		/// </summary>
		private void get3DControlsValue()
		{
			HM_GlobalData._SystemParam.bUseFtheta = checkBox_FTheta.Checked;
			HM_GlobalData._SystemParam.bBoxCalibZ = checkBoxX_BoxCalibZ.Checked;
			HM_GlobalData.BDisplay3DPicTo2DView = checkBox_Display3D.Checked;
			HM_GlobalData._SystemParam.MarkPointEnable = checkBoxX_MarkPoint.Checked;
			HM_GlobalData._SystemParam.m_WaitTimeZ = (int)numeric_WaitTimeZ.TextBoxValue;
			HM_GlobalData._SystemParam.m_3DStep = numeric_3DStep.TextBoxValue;
			HM_GlobalData._SystemParam.m_3DGridGap = numeric_GridGap.TextBoxValue;
			HM_GlobalData._SystemParam.MarkPointTime = (int)numeric_MarkPointTime.TextBoxValue;
			HM_GlobalData._SystemParam.bJumpBasePosZ = checkBoxX_JumpBasePosZ.Checked;

			HM_GlobalData._SystemParam.SpeedChangeEnable = checkBox_SpeedChange.Checked;
			HM_GlobalData._SystemParam.SpeedChangeK = numeric_SpeedK.TextBoxValue;
			HM_GlobalData._SystemParam.PowerChangeEnable = checkBox_PowerChange.Checked;
			HM_GlobalData._SystemParam.PowerChangeLen = numeric_PowerK.TextBoxValue;
		}

		//在飞行界面的控件值
		private void setFlyControlsValue()
		{
			// Each integer flag maps to a checkbox: 0 means unchecked and any other value means
			// checked. getFlyControlsValue writes the flags back only as 0 or 1.
			if (FlyMarkData.m_nFlyMarkMode == 0)
			{
				checkBoxXConstSpeed.Checked = false;
			}
			else
			{
				checkBoxXConstSpeed.Checked = true;
			}
			if (FlyMarkData.m_nFlyMarkDirec == 0)
			{
				checkBoxSpeedReverse.Checked = false;
			}
			else
			{
				checkBoxSpeedReverse.Checked = true;
			}
			if (FlyMarkData.m_nCoordinateReserve == 0)
			{
				checkBoxCoordReserve.Checked = false;
			}
			else
			{
				checkBoxCoordReserve.Checked = true;
			}

			// If the stored mode is neither of these two, neither box is touched and both keep
			// whatever state they already had.
			if (FlyMarkData.m_MarkModeSelect == MarkMode.GeneralMarkMode)
			{
				checkBox_Normal.Checked = true;
			}
			else if (FlyMarkData.m_MarkModeSelect == MarkMode.OverlongContentMarkMode)
			{
				checkBox_Overlong.Checked = true;
			}

			//同步速度
			numeric_ConstantSpeed.TextBoxValue = FlyMarkData.m_fPipelineSpeed * 60f / 1000f;
			//编码器直径
			numeric_EncordDiameter.TextBoxValue = FlyMarkData.m_fEncorderDiameter;
			//编码器线数
			numeric_EncordLineNum.TextBoxValue = FlyMarkData.m_nEncordLineCount;
			//导前量
			numeric_LeadLength.TextBoxValue = FlyMarkData.m_leadLength;

			// PlusMode 0 checks the pulse/direction box and any other value checks the A/B box, so
			// exactly one of the two ends up checked.
			if (FlyMarkData.FourAxis.PlusMode == 0)//脉冲/方向+双脉冲
			{
				checkBox_pulseDirec.Checked = true;
				checkBox_ABPulse.Checked = false;
			}
			else//A/B相位
			{
				checkBox_pulseDirec.Checked = false;
				checkBox_ABPulse.Checked = true;
			}
		}

		private void getFlyControlsValue()
		{
			// Speed is shown as stored × 60 / 1000 and stored back as shown × 1000 / 60, so a
			// stored 50 shows as 3 and a typed 3 returns 50.
			FlyMarkData.m_fPipelineSpeed = numeric_ConstantSpeed.TextBoxValue * 1000f / 60f;
			FlyMarkData.m_fEncorderDiameter = numeric_EncordDiameter.TextBoxValue;
			// Adding 0.5 before the cast rounds the line count to the nearest whole number: 1023.6
			// becomes 1024 and 1023.4 becomes 1023.
			FlyMarkData.m_nEncordLineCount = (int)(numeric_EncordLineNum.TextBoxValue + 0.5f);
			FlyMarkData.m_nFlyMarkMode = checkBoxXConstSpeed.Checked ? 1 : 0;
			FlyMarkData.m_nFlyMarkDirec = checkBoxSpeedReverse.Checked ? 1 : 0;
			FlyMarkData.m_nCoordinateReserve = checkBoxCoordReserve.Checked ? 1 : 0;
			// With neither mode box checked, the previous m_MarkModeSelect is kept.
			if (checkBox_Normal.Checked)
			{
				FlyMarkData.m_MarkModeSelect = MarkMode.GeneralMarkMode;
			}
			else if (checkBox_Overlong.Checked)
			{
				FlyMarkData.m_MarkModeSelect = MarkMode.OverlongContentMarkMode;
			}
			FlyMarkData.m_leadLength = numeric_LeadLength.TextBoxValue;

			// Only the pulse/direction box is consulted; if it is unchecked, PlusMode becomes 1
			// whatever the A/B box shows.
			if (checkBox_pulseDirec.Checked)
				FlyMarkData.FourAxis.PlusMode = 0;
			else
				FlyMarkData.FourAxis.PlusMode = 1;

			// Fly settings are persisted here, during the gather step, not by the save calls in
			// the OK handler.
			FlyMarkData.SaveFlyConfig();
		}


		//获取参数界面控件的值
		private void getValueFromControls()
		{

			// Copies every page into its shared target. This must run before the saves in
			// button_OK_Click, because those persist what these calls wrote. getTreaty runs last
			// and also stores m_TreatyValue.
			getNormalControlsValue();
			getLaserControlsValue();
			getGalvoControlsValue();

			getHardControlsValue();
			get3DControlsValue();

			getFlyControlsValue();

			getTreaty();
		}

		/// <summary>
		/// 协议的值的产生以 23 4 2 2 为4中成分构成，
		/// 分别是SPI/XY2-100/SL2协议分配
		/// 场镜内外扫场选择
		/// 测量值校正输入
		/// 是否强行设定DA输出为0（非编码器同步模式时）编码器同步模式下深入饱和计算有效
		/// </summary>
		private int getTreaty()
		{
			// Line length feeds par1 as the count of whole 9.71 steps above 4.85. For 20, (20 -
			// 4.85) / 9.71 ≈ 1.56, so par1 = 1; any length at or below 4.85 gives 0.
			float linelength = numeric_LineLength.TextBoxValue;
			int treaty = 0;
			int par1 = 0;
			if (linelength > 4.85)
			{
				par1 = (int)((linelength - 4.85) / 9.71);

			}

			int par2 = (int)numeric_AcceptError.TextBoxValue;
			int par3 = 0;
			int par4 = 1;

			// Protocol text is matched by substring in this order; if none matches, treaty stays
			// 0, the same code as SPI.
			if (comboBox_Treaty.Text.Contains("SPI"))//协议分配
			{
				treaty = 0;
			}
			else if (comboBox_Treaty.Text.Contains("XY2"))
			{
				treaty = 1;
			}
			else if (comboBox_Treaty.Text.Contains("SL2"))
			{
				treaty = 2;
			}

			// The scan-field choice is read from the same combo box text by matching resource
			// strings; with no match, par3 stays 0.
			if (comboBox_Treaty.Text.Contains(EvdeVioResource._116))//场镜内外扫场选择
			{
				par3 = 0;
			}
			else if (comboBox_Treaty.Text.Contains(EvdeVioResource._117))
			{
				par3 = 1;
			}
			else if (comboBox_Treaty.Text.Contains(EvdeVioResource._118))
			{
				par3 = 2;
			}

			// Fields are packed by shift and addition: treaty in bits 0–1, par1 from bit 2, par2
			// from bit 6, par3 from bit 20 and the constant par4 = 1 at bit 24. A field stays
			// within its own bits only while it fits below the next shift, so par1 must be under
			// 16 and par2 under 16384. For example, XY2 (1), par1 1, par2 3 and par3 1 give 1 + 4
			// + 192 + 1048576 + 16777216 = 17825989.
			int par1_offset = par1 << 2;//测量值校正输入
			int par2_offset = par2 << 6;
			int par3_offset = par3 << 20;
			int par4_offset = par4 << 24;

			int treatyValue = treaty + par1_offset + par2_offset + par3_offset + par4_offset;

			// The result is both stored in the shared parameters and returned;
			// getValueFromControls ignores the returned value.
			HM_GlobalData._SystemParam.m_TreatyValue = treatyValue;
			return treatyValue;
		}

		//根据激光器的类型设置MPQ脉冲宽度下拉菜单选项
		private void mpPulseWidthComboxIni()
		{
			// Only the two SL2 types get a rebuilt list and MP mode turned on; every other type
			// clears bMP_ModeEnable and leaves the combo's items as they are.
			if (currentLaser.m_laserType == LaserType.HM_SL2_RF_MAX || currentLaser.m_laserType == LaserType.HM_SL2_BIN)
			{
				comboBox_MPQWidth.Items.Clear();
				int[] MPQ_CO2_Pulse = new int[8];
				MPQ_CO2_Pulse[0] = 4;
				MPQ_CO2_Pulse[1] = 8;
				MPQ_CO2_Pulse[2] = 14;
				MPQ_CO2_Pulse[3] = 20;
				MPQ_CO2_Pulse[4] = 30;
				MPQ_CO2_Pulse[5] = 50;
				MPQ_CO2_Pulse[6] = 100;
				MPQ_CO2_Pulse[7] = 200;
				int[] MPQ_Fiber_Pulse = new int[23];
				MPQ_Fiber_Pulse[0] = 1;
				MPQ_Fiber_Pulse[1] = 2;
				MPQ_Fiber_Pulse[2] = 4;
				MPQ_Fiber_Pulse[3] = 6;
				MPQ_Fiber_Pulse[4] = 8;
				MPQ_Fiber_Pulse[5] = 9;
				MPQ_Fiber_Pulse[6] = 10;
				MPQ_Fiber_Pulse[7] = 12;
				MPQ_Fiber_Pulse[8] = 13;
				MPQ_Fiber_Pulse[9] = 15;
				MPQ_Fiber_Pulse[10] = 20;
				MPQ_Fiber_Pulse[11] = 30;
				MPQ_Fiber_Pulse[12] = 40;
				MPQ_Fiber_Pulse[13] = 45;
				MPQ_Fiber_Pulse[14] = 50;
				MPQ_Fiber_Pulse[15] = 60;
				MPQ_Fiber_Pulse[16] = 80;
				MPQ_Fiber_Pulse[17] = 100;
				MPQ_Fiber_Pulse[18] = 150;
				MPQ_Fiber_Pulse[19] = 200;
				MPQ_Fiber_Pulse[20] = 250;
				MPQ_Fiber_Pulse[21] = 350;
				MPQ_Fiber_Pulse[22] = 500;
				// HM_SL2_BIN uses the 8-entry MPQ_CO2_Pulse list and HM_SL2_RF_MAX uses the
				// 23-entry MPQ_Fiber_Pulse list.
				int[] MPQ_selectPulse = MPQ_CO2_Pulse;
				if (currentLaser.m_laserType == LaserType.HM_SL2_BIN)
				{
					MPQ_selectPulse = MPQ_CO2_Pulse;
				}
				else if (currentLaser.m_laserType == LaserType.HM_SL2_RF_MAX)
				{
					MPQ_selectPulse = MPQ_Fiber_Pulse;
				}
				for (int i = 0; i < MPQ_selectPulse.Length; i++)
				{
					// Each width becomes a centred combo item whose text is the number itself.
					ComboItem item = new ComboItem();
					item.Text = MPQ_selectPulse[i].ToString();
					item.TextAlignment = StringAlignment.Center;
					comboBox_MPQWidth.Items.Add(item);
				}
				// The combo text is set from the laser's m_nEmitTime only after the items are
				// filled, so 20 becomes the text "20".
				comboBox_MPQWidth.Text = currentLaser.m_LaserPropritesStruct.m_nEmitTime.ToString();
				currentLaser.m_LaserPropritesStruct.bMP_ModeEnable = true;
			}
			else
				currentLaser.m_LaserPropritesStruct.bMP_ModeEnable = false;
		}
		#endregion



		#region EventHandles


		private void button_OK_Click(object sender, EventArgs e)
		{
			// Gathers all pages first so that the preference save below includes them, then saves
			// the laser itself.
			getValueFromControls();
			SystemParamClass.Save_PreferenceData(HM_GlobalData._SystemParam);
			DefaultMarkParemeterStruct.saveLaser(currentLaser);

			// The edited laser replaces the first list entry of the same type; any later entries
			// of that type are left alone.
			for (int i = 0; i < laserList.Count; ++i)
			{
				if (laserList[i].m_laserType == currentLaser.m_laserType)
				{
					laserList[i] = currentLaser;
					break;
				}
			}

			// The sky-writing Umax is sent to the device only when sky writing is on; with it off,
			// nothing is sent.
			if (checkBox_SkyWriting.Checked)
			{
				m_clsDeviceManager.HM_SetSkyWritingUmax(numeric_SkyUmax.TextBoxValue);
			}
			if (checkBox_SpeedChange.Checked)
			{
				// With speed change on, the flag register gets 1 and the factor is sent as text
				// with three decimals (1.25 becomes "1.250"); with it off, the flag gets 0 and the
				// text "0.00".
				m_clsDeviceManager.HM_RegWrite_AsInt(534841436u, 0x00, 1);
				m_clsDeviceManager.HM_RegWrite_AsString(534841440u, 6, numeric_SpeedK.TextBoxValue.ToString("F3"));
			}
			else
			{
				m_clsDeviceManager.HM_RegWrite_AsInt(534841436u, 0x00, 0);
				m_clsDeviceManager.HM_RegWrite_AsString(534841440u, 6, "0.00");//修改标刻速度系数
			}

			if (checkBox_PowerChange.Checked)
			{
				// Power change follows the same pattern with its own register, but there is no
				// separate flag write.
				m_clsDeviceManager.HM_RegWrite_AsString(534840952u, 6, numeric_PowerK.TextBoxValue.ToString("F3"));//修改标刻功率系数
			}
			else
			{
				m_clsDeviceManager.HM_RegWrite_AsString(534840952u, 6, "0.00");//修改标刻功率系数
			}
			// Setting DialogResult closes a modal dialog and hands the result to the caller; the
			// Cancel handler below writes no settings.
			DialogResult = DialogResult.OK;
		}

		private void button_Cancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}



		/// <summary>
		/// 激光器类型的变化会引起一些官
		/// </summary>
		private void comboBox_lasertype_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Picks the laser by the combo's index, so the combo items must stay in the same order
			// as laserList. The laser and galvo pages are reloaded before controls are enabled for
			// the type.
			currentLaser = laserList[comboBox_lasertype.SelectedIndex];
			setLaserControlsValue();
			setGalvoControlsValue();

			// Each branch sets which laser fields are editable and forces the analog and PWM
			// checkboxes. Types not listed fall into the last branch, which enables everything and
			// clears both boxes.
			if (currentLaser.m_laserType == LaserType.HM_LASER_YAG)
			{
				this.comboBox_MPQWidth.Enabled = false;
				this.numeric_Bump.Enabled = false;
				this.numeric_Waveform.Enabled = false;
				this.numeric_SimmerCurrent.Enabled = false;
				this.numeric_IdlePower.Enabled = false;
				this.numeric_FPS_Current.Enabled = false;
				this.numeric_FPK_Length.Enabled = false;
				this.numeric_FPK_Delay.Enabled = false;
				this.comboBox_ModeSelect.Enabled = false;

				this.checkBox_AnalogMode.Checked = false;
				this.checkBox_PWM.Checked = false;
			}
			else if (currentLaser.m_laserType == LaserType.HM_SL2_RF)
			{
				this.comboBox_MPQWidth.Enabled = false;
				this.numeric_Bump.Enabled = false;
				this.numeric_Waveform.Enabled = false;
				this.numeric_SimmerCurrent.Enabled = false;
				this.numeric_IdlePower.Enabled = false;
				this.numeric_FPS_Current.Enabled = false;
				this.numeric_FPK_Length.Enabled = true;
				this.numeric_FPK_Delay.Enabled = true;
				this.comboBox_ModeSelect.Enabled = false;

				this.checkBox_AnalogMode.Checked = false;
				this.checkBox_PWM.Checked = true;
			}
			else if (currentLaser.m_laserType == LaserType.HM_MOPA_YAG)
			{
				this.comboBox_MPQWidth.Enabled = false;
				this.numeric_Bump.Enabled = false;
				this.numeric_Waveform.Enabled = false;
				this.numeric_SimmerCurrent.Enabled = false;
				this.numeric_IdlePower.Enabled = false;
				this.numeric_FPS_Current.Enabled = false;
				this.numeric_FPK_Length.Enabled = true;
				this.numeric_FPK_Delay.Enabled = true;
				this.comboBox_ModeSelect.Enabled = false;

				this.checkBox_AnalogMode.Checked = true;
				this.checkBox_PWM.Checked = false;
				// Only this MOPA_YAG branch sets m_pulseWidthEnable; the other branches leave it
				// unchanged.
				currentLaser.m_LaserPropritesStruct.m_pulseWidthEnable = true; // 表示这是MOPA
			}
			else if (currentLaser.m_laserType == LaserType.HM_MOPA_PALSE)
			{
				this.comboBox_MPQWidth.Enabled = false;
				this.numeric_Bump.Enabled = false;
				this.numeric_Waveform.Enabled = true;
				this.numeric_SimmerCurrent.Enabled = false;
				this.numeric_IdlePower.Enabled = false;
				this.numeric_FPS_Current.Enabled = false;
				this.numeric_FPK_Length.Enabled = true;
				this.numeric_FPK_Delay.Enabled = true;
				this.comboBox_ModeSelect.Enabled = false;
				// Mode select is set to index 3 while it is disabled, so for this type the user
				// cannot change it.
				this.comboBox_ModeSelect.SelectedIndex = 3;

				this.checkBox_AnalogMode.Checked = true;
				this.checkBox_PWM.Checked = false;
			}
			else if (currentLaser.m_laserType == LaserType.HM_SL2_RF_MAX)
			{
				this.comboBox_MPQWidth.Enabled = true;
				this.numeric_Bump.Enabled = false;
				this.numeric_Waveform.Enabled = false;
				this.numeric_SimmerCurrent.Enabled = false;
				this.numeric_IdlePower.Enabled = false;
				this.numeric_FPS_Current.Enabled = false;
				this.numeric_FPK_Length.Enabled = false;
				this.numeric_FPK_Delay.Enabled = false;
				this.comboBox_ModeSelect.Enabled = false;

				this.checkBox_AnalogMode.Checked = false;
				this.checkBox_PWM.Checked = false;
			}
			else if (currentLaser.m_laserType == LaserType.HM_SL2_BIN)
			{
				this.comboBox_MPQWidth.Enabled = true;
				this.numeric_Bump.Enabled = true;
				this.numeric_Waveform.Enabled = false;
				this.numeric_SimmerCurrent.Enabled = false;
				this.numeric_IdlePower.Enabled = false;
				this.numeric_FPS_Current.Enabled = false;
				this.numeric_FPK_Length.Enabled = false;
				this.numeric_FPK_Delay.Enabled = false;
				this.comboBox_ModeSelect.Enabled = false;

				this.checkBox_AnalogMode.Checked = false;
				this.checkBox_PWM.Checked = false;
			}
			else
			{
				this.comboBox_MPQWidth.Enabled = true;
				this.numeric_Bump.Enabled = true;
				this.numeric_Waveform.Enabled = true;
				this.numeric_SimmerCurrent.Enabled = true;
				this.numeric_IdlePower.Enabled = true;
				this.numeric_FPS_Current.Enabled = true;
				this.numeric_FPK_Length.Enabled = true;
				this.numeric_FPK_Delay.Enabled = true;
				this.comboBox_ModeSelect.Enabled = true;

				this.checkBox_AnalogMode.Checked = false;
				this.checkBox_PWM.Checked = false;
			}

		}

		private void checkBoxX_AutoStart_CheckedChanged(object sender, EventArgs e)
		{
			// Auto start takes effect as soon as the box changes, not on OK, so Cancel does not
			// undo it.
			if (checkBoxX_AutoStart.Checked)
			{
				HM_GlobalData.EnableAutoStart();
			}
			else
			{
				HM_GlobalData.DisableAutoStart();
			}
		}

		private void checkBoxX_MarkPoint_CheckedChanged(object sender, EventArgs e)
		{
			// Mark point time is editable only while mark point is checked.
			if (checkBoxX_MarkPoint.Checked == true)
			{
				numeric_MarkPointTime.Enabled = true;
			}
			else
			{
				numeric_MarkPointTime.Enabled = false;
			}
		}

		private void checkBoxXConstSpeed_CheckedChanged(object sender, EventArgs e)
		{
			// Constant-speed mode uses the typed speed, so the encoder diameter and line count are
			// disabled; with it off, the reverse applies.
			if (checkBoxXConstSpeed.Checked == true)
			{
				numeric_ConstantSpeed.Enabled = true;
				numeric_EncordDiameter.Enabled = false;
				numeric_EncordLineNum.Enabled = false;
			}
			else
			{
				numeric_ConstantSpeed.Enabled = false;
				numeric_EncordDiameter.Enabled = true;
				numeric_EncordLineNum.Enabled = true;
			}
		}

		/// <summary>
		/// Callers get the result of currentLaser.DeepCopy() rather than the form's own
		/// currentLaser reference.
		/// </summary>
		public DefaultMarkParemeterStruct CurrentLaser
		{
			get
			{ return currentLaser.DeepCopy(); }
		}
		#endregion

		private void checkBox_SkyWriting_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox_SkyWriting.Checked)
			{
				// Turning sky writing on overwrites the three gate values with 1000, and turning
				// it off overwrites them with 10000, discarding any typed values. Umax is editable
				// only while sky writing is on.
				numeric_XMarkVGate.TextBoxValue = 1000f;
				numeric_YMarkVGate.TextBoxValue = 1000f;
				numeric_ZMarkVGate.TextBoxValue = 1000f;
				numeric_SkyUmax.Enabled = true;
			}
			else
			{
				numeric_XMarkVGate.TextBoxValue = 10000f;
				numeric_YMarkVGate.TextBoxValue = 10000f;
				numeric_ZMarkVGate.TextBoxValue = 10000f;
				numeric_SkyUmax.Enabled = false;
			}
		}

		private void checkBox_SpeedChange_CheckedChanged(object sender, EventArgs e)
		{
			// Keeps the factor box editable only while its checkbox is checked; button_OK_Click
			// reads the same checkbox to choose the register values.
			numeric_SpeedK.Enabled = checkBox_SpeedChange.Checked;
		}

		private void checkBox_PowerChange_CheckedChanged(object sender, EventArgs e)
		{
			numeric_PowerK.Enabled = checkBox_PowerChange.Checked;
		}

		/// <summary>
		/// Disposes the designer-created components only when disposing is true and components
		/// exist, then always runs the base Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
