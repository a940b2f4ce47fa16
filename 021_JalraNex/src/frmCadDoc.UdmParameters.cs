/*
 * Turns the document's laser and scanner settings, plus the global fly-mark settings, into
 * instruction sequences on an HM_DAL_UdmGenerator, and rebuilds jump-number text and barcodes.
 * UDMGenBin_DefaultParameter reads m_rootParameterStruct and scales each value to an integer. It
 * then either adds the value to a WordAddr base or passes it with a WordAddr, issues it through
 * theUDM, and records the setting in m_CurrentMarkParameterStruct. The fly-mark methods read
 * GlobalManager.FlyMarkData for the old, IxvaRia, 3D and multi-axis paths, and the two
 * UnEnableFlyMark methods write FLY_EN back to 0. jumpNumForText and jumpNumForBarcode rebuild a
 * shape from its TextChangeList through getJumpNumberStr and redraw it.
 */
using DevComponents.DotNetBar;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using EvdeVio.Object.Dialog;
using HM_PropertyGridView;
using DrataTix;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

namespace JalraNex
{
    public partial class frmCadDoc : Office2007Form, ISerializable
    {
        #region  UDMGenBin
        /// <summary>
        /// 生成默认内存数据，此内存区为共用内存区，主流程的其他部分可能会覆盖此部分内存数据，雕刻前必须调用此函数
        /// </summary>
        /// <param name="theUDM">UDM指针</param>
        /// <returns>返回0正常，小于0为失败，其他数据可能负责不同功能</returns>
        public int UDMGenBin_DefaultParameter(int workmode, int m_nZ, ref HM_DAL_UdmGenerator theUDM)
        {
            // Workmode is published to the global data before any instruction is generated. The
            // same value later zeroes the pulse fields and picks the laser enable state.
            GlobalManager.HM_GlobalData.workmode = workmode;

            int size = theUDM.GetInsSegmentLength();

            float t;
            int n;
            int inData1;
            int wordAddr;
            int laserWord;
            int inData4;

            float f;
            int inData5;
            int inData6;
            int inData7;
            int inData8;
            int inData9;
            int inData10;
            int inData11;
            int inData12;
            int inData13;
            int inData14;
            int inData15;
            float nLaserOnDelay;

            theUDM.Gen_Irmove(0x7C620000u, 128);

            //老硬件要写的参数放这，开机配置时先写一次
            if (GlobalManager.HM_GlobalData._SystemParam.m_Version == (int)GlobalManager.HardMode.HardMode_Old)
            {
                //激光延时时间
                m_rootParameterStruct.m_LaserPropritesStruct.m_laserTotalDelay = Math.Min(m_rootParameterStruct.m_LaserPropritesStruct.m_laserOnDelay, m_rootParameterStruct.m_LaserPropritesStruct.m_laserOffDelay);
                // On old hardware only, the smaller of the on and off delays becomes a shared
                // total delay, which is sent once in LASER_DELAY_TIME1 with an offset of 320.
                // Example: on 100 and off 150 give a total of 100 and t = 420.
                t = m_rootParameterStruct.m_LaserPropritesStruct.m_laserTotalDelay + 320;
                // A t that is a whole multiple of 10 gets 0.5 added, so 420 becomes 420.5. This
                // only changes the fraction field n below.
                if (Math.Abs((t % 10)) < 0.01)
                    t += 0.5f;

                // t is split into two fields: n keeps the last three digits of t*100, and the tens
                // of t are shifted left by 10. For t = 420.5, t*100 = 42050 gives n = 50, and
                // (int)(420.5/10) = 42 gives 42 << 10 = 43008.
                n = (int)(t * 100 % 1000);
                inData1 = ((int)(t / 10)) << 10;
                wordAddr = (int)GlobalManager.WordAddr.LASER_DELAY_TIME1;
                // The address and both fields are summed into one word, e.g. LASER_DELAY_TIME1 +
                // 50 + 43008. These packed words are all passed with a second argument of 0.
                laserWord = wordAddr + n + inData1;

                theUDM.Gen_Immove((UInt32)laserWord, 0);
                // The shared delay has already been sent, so no extra offset is added to the
                // individual on and off delays on old hardware.
                m_nTotalDelay = 0;
            }
            else
            {
                // Newer hardware gets no shared delay word, so the total is cleared and the 320
                // offset goes into each individual delay instead.
                m_rootParameterStruct.m_LaserPropritesStruct.m_laserTotalDelay = 0;
                m_nTotalDelay = 320;
            }

            //激光开延时
            nLaserOnDelay = m_rootParameterStruct.m_LaserPropritesStruct.m_laserOnDelay + m_nTotalDelay - m_rootParameterStruct.m_LaserPropritesStruct.m_laserTotalDelay;
            // The on delay is shifted by the offset and reduced by the shared delay. Old hardware
            // with on 100 and total 100 gives 0; newer hardware with on 100 gives 420, written as
            // 42000. A negative result sends no LASER_ON_DELAY word at all.
            if (nLaserOnDelay < 0)
                nLaserOnDelay = 0;
            else
            {
                inData4 = (int)((nLaserOnDelay) * 100);
                wordAddr = (int)GlobalManager.WordAddr.LASER_ON_DELAY;
                laserWord = wordAddr + inData4;
                theUDM.Gen_Immove((UInt32)laserWord, 0);
            }
            // The current struct records the configured on delay, not the shifted value that was
            // sent.
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_laserOnDelay = m_rootParameterStruct.m_LaserPropritesStruct.m_laserOnDelay;


            //激光关延时
            inData5 = (int)((m_rootParameterStruct.m_LaserPropritesStruct.m_laserOffDelay + m_nTotalDelay - m_rootParameterStruct.m_LaserPropritesStruct.m_laserTotalDelay) * 100);
            // The off delay uses the same shift, with no check for a negative result. Old hardware
            // with off 150 and total 100 gives (150 + 0 - 100) * 100 = 5000, which is added to
            // LASER_OFF_DELAY.
            wordAddr = (int)GlobalManager.WordAddr.LASER_OFF_DELAY;
            laserWord = wordAddr + inData5;

            theUDM.Gen_Immove((UInt32)laserWord, 0);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_laserOffDelay = m_rootParameterStruct.m_LaserPropritesStruct.m_laserOffDelay;

            //FPK激光打开提前时间
            nLaserOnDelay = m_rootParameterStruct.m_LaserPropritesStruct.m_FPKDelay;
            // nLaserOnDelay is reused here for the FPK advance. As with the on delay, a negative
            // value sends nothing; otherwise the value is sent in hundredths, so 1.5 becomes 150.
            if (nLaserOnDelay < 0)
                nLaserOnDelay = 0;
            else
            {
                inData6 = (int)(nLaserOnDelay * 100);
                wordAddr = (int)GlobalManager.WordAddr.FPKLASER_ON_ADVANCE;
                laserWord = inData6 + wordAddr;

                theUDM.Gen_Immove((UInt32)laserWord, 0);
            }
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_FPKDelay = m_rootParameterStruct.m_LaserPropritesStruct.m_FPKDelay;

            //FPK有效长度
            inData7 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_FPKLength * 100);
            // FPK length and MOD width follow the plain pattern: the value times 100 is added to
            // its word address, and the configured value is then recorded in the current struct.
            wordAddr = (int)GlobalManager.WordAddr.FPK_LENGTH;
            laserWord = wordAddr + inData7;

            theUDM.Gen_Immove((UInt32)laserWord, 0);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_FPKLength = m_rootParameterStruct.m_LaserPropritesStruct.m_FPKLength;

            //MOD有效宽度
            inData8 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_ModDelay * 100);
            wordAddr = (int)GlobalManager.WordAddr.MOD_LENGTH;
            laserWord = wordAddr + inData8;

            theUDM.Gen_Immove((UInt32)laserWord, 0);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_ModDelay = m_rootParameterStruct.m_LaserPropritesStruct.m_ModDelay;


            //激光脉冲宽度
            inData9 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_PulseWidth * 100);

            // The pulse width is chosen in three steps, each later step overriding the earlier
            // ones. It starts as the configured width, becomes half the period when neither
            // duty-cycle power nor pulse width enable is set, and uses the duty-cycle formula when
            // that mode is on. Example: period 10 with both off gives 10 / 2 * 100 = 500.
            if (m_rootParameterStruct.m_LaserPropritesStruct.m_PowerDependsOnDutyCycle != 1 &&
                !m_rootParameterStruct.m_LaserPropritesStruct.m_pulseWidthEnable)
            {
                inData9 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_PulsePeriod / 2 * 100);
            }

            if (m_rootParameterStruct.m_LaserPropritesStruct.m_PowerDependsOnDutyCycle == 1)
            {
                // Duty-cycle mode derives the width from period and power. Period 10 and power 50
                // give f = 10 * 50 / 100 * 100 = 500, and a maximum duty cycle of 80 scales that
                // to 500 * 80 / 100 = 400.
                f = this.m_rootParameterStruct.m_LaserPropritesStruct.m_PulsePeriod * this.m_rootParameterStruct.m_LaserPropritesStruct.m_power / 100 * 100;
                inData9 = (int)(f * this.m_rootParameterStruct.m_LaserPropritesStruct.m_fMaxDutyCycle/100);
            }

            // Only workmode 1 sends real pulse values. In every other mode, this width, Q2 width,
            // period, standby width, standby Q2 width, standby period and power are all sent as 0,
            // while the current struct still records the configured values.
            if (workmode != 1)//标识用
                inData9 = 0;

            wordAddr = (int)GlobalManager.WordAddr.PULSE_WIDTH;
            laserWord = wordAddr + inData9;

            theUDM.Gen_Immove((UInt32)laserWord, 0);
            // The configured width is recorded, not the derived or zeroed value that was sent.
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_PulseWidth = m_rootParameterStruct.m_LaserPropritesStruct.m_PulseWidth;

            //Q2宽度
            inData10 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_Q2_Width * 100);
            // Q2 width is scaled to hundredths like the pulse width, with no mode-dependent
            // override.
            if (workmode != 1)//标识用
                inData10 = 0;

            wordAddr = (int)GlobalManager.WordAddr.Q2_WIDTH;
            laserWord = wordAddr + inData10;

            theUDM.Gen_Immove((UInt32)laserWord, 0);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_Q2_Width = m_rootParameterStruct.m_LaserPropritesStruct.m_Q2_Width;

            //激光脉冲周期
            inData10 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_PulsePeriod * 100);
            if (workmode != 1)//标识用
                inData10 = 0;

            wordAddr = (int)GlobalManager.WordAddr.PULSE_PERIOD;
            laserWord = wordAddr + inData10;
            theUDM.Gen_Immove((UInt32)laserWord, 0);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_PulsePeriod = m_rootParameterStruct.m_LaserPropritesStruct.m_PulsePeriod;


            //激光预关脉宽
            inData11 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_standbyPulseWidth * 100);

            // In MP mode the standby pulse follows the working pulse: standby width becomes half
            // the period, and below, standby period becomes the full period. Period 10 gives 500
            // and 1000.
            if (m_rootParameterStruct.m_LaserPropritesStruct.bMP_ModeEnable)
            {
                inData11 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_PulsePeriod / 2 * 100);
            }

            if (workmode != 1)//标识用
                inData11 = 0;

            wordAddr = (int)GlobalManager.WordAddr.STANDBY_PULSE_WIDTH;
            laserWord = wordAddr + inData11;

            theUDM.Gen_Immove((UInt32)laserWord, 0);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_standbyPulseWidth = m_rootParameterStruct.m_LaserPropritesStruct.m_standbyPulseWidth;


            //预关Q2宽度
            inData11 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_Q2_Width_Standby * 100);
            if (workmode != 1)//标识用
                inData11 = 0;

            wordAddr = (int)GlobalManager.WordAddr.Q2_WIDTH_STANDBY;
            laserWord = wordAddr + inData11;

            theUDM.Gen_Immove((UInt32)laserWord, 0);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_Q2_Width_Standby = m_rootParameterStruct.m_LaserPropritesStruct.m_Q2_Width_Standby;

            //激光预关脉冲周期
            inData10 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_standbyPulsePeriod * 100);
            // Outside MP mode the standby period is the configured standby value in hundredths.
            if (m_rootParameterStruct.m_LaserPropritesStruct.bMP_ModeEnable)
            {
                inData10 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_PulsePeriod * 100);
            }

            if (workmode != 1)
                inData10 = 0;

            wordAddr = (int)GlobalManager.WordAddr.STANDBY_PULSE_PERIOD;
            laserWord = wordAddr + inData10;
            theUDM.Gen_Immove((UInt32)laserWord, 0);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_standbyPulsePeriod = m_rootParameterStruct.m_LaserPropritesStruct.m_standbyPulsePeriod;


            //激光功率（百分比）
            inData12 = 0;
            // Power is sent as a percentage of nNormalMaxPower: a setting of 100 sends
            // nNormalMaxPower itself, and 0 sends 0.
            inData12 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_power / 100 * GlobalManager.HM_GlobalData.nNormalMaxPower);

            if (workmode != 1)
                inData12 = 0;

            wordAddr = (int)GlobalManager.WordAddr.LASER_POWER;
            laserWord = wordAddr + inData12;
            theUDM.Gen_Immove((UInt32)laserWord, 0);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_power = m_rootParameterStruct.m_LaserPropritesStruct.m_power;


            //FPS psc
            wordAddr = (int)GlobalManager.WordAddr.LASER_FPS_CON1;
            // FPS_CON1 packs its fields by addition. FPSStart is scaled by / 5 * 1023, so 5 maps
            // to 1023. FPSMode starts at bit 10 and QControlMode at bit 12.
            inData13 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_FPSStart / 5 * 1023);
            inData14 = (m_rootParameterStruct.m_LaserPropritesStruct.m_QControlMode << 12) + (m_rootParameterStruct.m_LaserPropritesStruct.m_FPSMode << 10) + (inData13);

            //模拟Q等等
            inData6 = 0;
            // inData6 and inData7 are reused as extra FPS_CON1 fields, replacing their earlier FPK
            // values.
            inData7 = 0;

            // Analog mode adds 8 << 10 = 8192. MOPA lasers add Waveform * 4 shifted left by 14, so
            // waveform 3 gives 12 << 14 = 196608.
            if (m_rootParameterStruct.m_LaserPropritesStruct.m_AnalogMode == 1)
            {
                inData6 = 8 << 10;
            }

            if (m_rootParameterStruct.m_laserType == GlobalManager.LaserType.MOPA)
            {
                inData7 = (m_rootParameterStruct.m_LaserPropritesStruct.m_Waveform * 4) << (5 + 5 + 4);
            }


            // The fields are summed, not OR-ed, so each must stay inside its own bits or it
            // carries into the next field.
            laserWord = wordAddr + inData14 + inData6 + inData7;
            theUDM.Gen_Immove((UInt32)laserWord, 0);

            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_FPSMode = m_rootParameterStruct.m_LaserPropritesStruct.m_FPSMode;
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_FPSStart = m_rootParameterStruct.m_LaserPropritesStruct.m_FPSStart;
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_QControlMode = m_rootParameterStruct.m_LaserPropritesStruct.m_QControlMode;

            //fps icur time
            inData13 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_FPSCurrent / m_rootParameterStruct.m_LaserPropritesStruct.m_MaxWorkCurrent * 1023);   //1000*5 vs 5000
            // FPS_CON2 puts the current, scaled so that a current equal to m_MaxWorkCurrent gives
            // 1023, from bit 10 up. FPSTime / 5 goes in the low bits, so FPSTime 100 gives 20.
            inData14 = m_rootParameterStruct.m_LaserPropritesStruct.m_FPSTime / 5;
            inData15 = (inData13 << 10) + inData14;

            wordAddr = (int)GlobalManager.WordAddr.LASER_FPS_CON2;

            laserWord = wordAddr + inData15;
            theUDM.Gen_Immove((UInt32)laserWord, 0);

            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_FPSCurrent = m_rootParameterStruct.m_LaserPropritesStruct.m_FPSCurrent;
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_FPSTime = m_rootParameterStruct.m_LaserPropritesStruct.m_FPSTime;

            //scur pdr
            wordAddr = (int)GlobalManager.WordAddr.LASER_SCUR_PDR;

            // Simmer current and idle power use the same scaling against m_MaxWorkCurrent. Simmer
            // sits from bit 14 and idle power from bit 4.
            inData13 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_SimmerCurrent / m_rootParameterStruct.m_LaserPropritesStruct.m_MaxWorkCurrent * 1023);

            inData14 = (int)(m_rootParameterStruct.m_LaserPropritesStruct.m_IdlePower / m_rootParameterStruct.m_LaserPropritesStruct.m_MaxWorkCurrent * 1023);

            // The low flags are OR-ed together: PowerDependsOnDutyCycle at bit 0, m_nMarkStyle
            // from bit 1, m_OutLightLevel from bit 2. Each should be 0 or 1 to keep to its own
            // bit.
            inData15 = inData13 << 14 | inData14 << 4 | m_rootParameterStruct.m_LaserPropritesStruct.m_PowerDependsOnDutyCycle
                | (m_rootParameterStruct.m_LaserPropritesStruct.m_nMarkStyle << 1) | (m_rootParameterStruct.m_LaserPropritesStruct.m_OutLightLevel << 2);

            laserWord = wordAddr + inData15;

            // In MP mode the SCUR_PDR word is built but not sent, yet the current struct below is
            // still updated.
            if (!m_rootParameterStruct.m_LaserPropritesStruct.bMP_ModeEnable)
            {
                theUDM.Gen_Immove((UInt32)laserWord, 0);
            }

            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_SimmerCurrent = m_rootParameterStruct.m_LaserPropritesStruct.m_SimmerCurrent;
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_nMarkStyle = m_rootParameterStruct.m_LaserPropritesStruct.m_nMarkStyle;
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_IdlePower = m_rootParameterStruct.m_LaserPropritesStruct.m_IdlePower;


            //Fiber三载频 
            if (m_rootParameterStruct.m_laserType == GlobalManager.LaserType.MOPA)
            {
                wordAddr = (int)GlobalManager.WordAddr.LASER_WAVEFORM;

                inData13 = (m_rootParameterStruct.m_LaserPropritesStruct.m_Waveform) * 4;
                inData14 = 1024; //q1    1024（dec）=400（hex）即q1输出的第11个bit为1，表示产生一个q1脉冲；
                laserWord = wordAddr + inData13 + inData14;
            }
            else
            {
                //Q1, Q2, Q
                wordAddr = (int)GlobalManager.WordAddr.LASER_WAVEFORM;
                inData13 = 0;
                inData14 = 0;
                laserWord = wordAddr + inData13 + inData14;
            }


            // Emit time is only recorded here; this method generates no instruction for it.
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_nEmitTime = m_rootParameterStruct.m_LaserPropritesStruct.m_nEmitTime;


            // Workmode picks the laser state. Mode 1 turns the laser on and the pointer off, modes
            // 2 and 3 do the reverse, and 0 or any other value keeps the m_LaserEnable and
            // m_laserPointer left by an earlier call.
            switch (workmode)
            {
                case 0:
                    break;
                case 1:
                    m_LaserEnable = true;
                    m_laserPointer = false;
                    break;
                case 2:
                case 3:    // ld模式
                    m_LaserEnable = false;
                    m_laserPointer = true;
                    break;
            }

            // The enable word depends on m_LaserEnable as it stands after the switch. A
            // Gen_Waitt(800) follows in both cases, before the galvo settings.
            if (m_LaserEnable)
            {
                theUDM.Gen_Immove(0x30001001u, 0);
            }
            else
            {
                theUDM.Gen_Immove(0x30001000u, 0);    //关闭激光
            }
            theUDM.Gen_Waitt(800);


            theUDM.Gen_Irmove(0x1A001AB0u, 128);//非飞标
            theUDM.Gen_Irmove(0x1FE10000u, 128);


            // From here on, the value and its WordAddr are passed as separate arguments, and the
            // values go out unscaled, unlike the packed laser words above.
            theUDM.Gen_Immove((UInt32)m_rootParameterStruct.m_LaserPropritesStruct.m_markSpeed,
                (int)GlobalManager.WordAddr.MARK_SPEED);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_markSpeed = m_rootParameterStruct.m_LaserPropritesStruct.m_markSpeed;

            theUDM.Gen_Immove((UInt32)m_rootParameterStruct.m_LaserPropritesStruct.m_LeadTime,
                (int)GlobalManager.WordAddr.MARK_LEAD_TIME);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_LeadTime = m_rootParameterStruct.m_LaserPropritesStruct.m_LeadTime;

            theUDM.Gen_Immove((UInt32)m_rootParameterStruct.m_LaserPropritesStruct.m_ExtendTime,
                (int)GlobalManager.WordAddr.MARK_POST_TIME);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_ExtendTime = m_rootParameterStruct.m_LaserPropritesStruct.m_ExtendTime;

            theUDM.Gen_Immove((UInt32)m_rootParameterStruct.m_LaserPropritesStruct.m_polyDelay,
                (int)GlobalManager.WordAddr.MARK_POLY_DELAY);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_polyDelay = m_rootParameterStruct.m_LaserPropritesStruct.m_polyDelay;


            //增加轴空跳速度 
            theUDM.Gen_Immove((UInt32)m_rootParameterStruct.m_LaserPropritesStruct.m_AxisXjumpSpeed,
                (int)GlobalManager.WordAddr.X_JUMP_SPEED);

            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_AxisXjumpSpeed = m_rootParameterStruct.m_LaserPropritesStruct.m_AxisXjumpSpeed;

            theUDM.Gen_Immove((UInt32)m_rootParameterStruct.m_LaserPropritesStruct.m_AxisYjumpSpeed,
                (int)GlobalManager.WordAddr.Y_JUMP_SPEED);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_AxisYjumpSpeed = m_rootParameterStruct.m_LaserPropritesStruct.m_AxisYjumpSpeed;

            theUDM.Gen_Immove((UInt32)m_rootParameterStruct.m_LaserPropritesStruct.m_AxisZjumpSpeed,
                (int)GlobalManager.WordAddr.Z_JUMP_SPEED);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_AxisZjumpSpeed = m_rootParameterStruct.m_LaserPropritesStruct.m_AxisZjumpSpeed;

            //增加参数
            if (m_rootParameterStruct.m_LaserPropritesStruct.m_bSkyWriting)
            {
                // Sky writing is sent only as JUMP_ADVANCE_EN set to 1 or 0.
                theUDM.Gen_Immove(1, (int)GlobalManager.WordAddr.JUMP_ADVANCE_EN);
            }
            else
            {
                theUDM.Gen_Immove(0, (int)GlobalManager.WordAddr.JUMP_ADVANCE_EN);
            }

            theUDM.Gen_Immove((UInt32)m_rootParameterStruct.m_LaserPropritesStruct.m_jumpDelay,
                (int)GlobalManager.WordAddr.JUMP_DELAY);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_jumpDelay = m_rootParameterStruct.m_LaserPropritesStruct.m_jumpDelay;

            theUDM.Gen_Immove((UInt32)m_rootParameterStruct.m_LaserPropritesStruct.m_markDelay,
                (int)GlobalManager.WordAddr.MARK_DELAY);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_markDelay = m_rootParameterStruct.m_LaserPropritesStruct.m_markDelay;

            theUDM.Gen_Immove((UInt32)m_rootParameterStruct.m_LaserPropritesStruct.m_jumpSpeed,
                (int)GlobalManager.WordAddr.JUMP_SPEED);
            m_CurrentMarkParameterStruct.m_LaserPropritesStruct.m_jumpSpeed = m_rootParameterStruct.m_LaserPropritesStruct.m_jumpSpeed;

            //老系统Z轴模式
            if (GlobalManager.HM_GlobalData._SystemParam.m_Version == (int)GlobalManager.HardMode.HardMode_Old)
            {
                // Old hardware also sends m_TreatyValue in LASER_FPS_CON0. Bit 12 is set for any
                // CAD dimensionality other than CadLowDimensionality, so such a document adds
                // 4096.
                int Z_State;
                Z_State = 0;
                if (m_nZ != (int)GlobalManager.CadDimensionality.CadLowDimensionality)
                {
                    Z_State = 1;
                }
                else
                {
                    Z_State = 0;
                }

                int inData16 = GlobalManager.HM_GlobalData._SystemParam.m_TreatyValue + (Z_State << 12);

                theUDM.Gen_Immove((UInt32)inData16, (int)GlobalManager.WordAddr.LASER_FPS_CON0);   //震镜参数
            }

            // For low-dimensional documents, ZMIASValue is set to "0.00" through
            // m_clsDeviceManager. This happens outside the generated sequence and on every
            // hardware version.
            if (m_nZ == (int)GlobalManager.CadDimensionality.CadLowDimensionality)
            {
                m_clsDeviceManager.HM_RegWrite_AsString((int)GlobalManager.ArmAddr.ZMIASValue, 6, "0.00");
            }

            //生成400式指令生成
            size = theUDM.Gen_Irmove(0x1A001AB0u, 128);//对脉冲工艺等参数复位
            // The returned size is the result of the final Gen_Irmove, not the segment length read
            // at entry.
            return size;
        }


        /// <summary>
        ///  生成飞标组合指令，进入飞标前需要调用一次
        /// </summary>
        /// <param name="workmode"></param>
        /// <param name="theUDM"></param>
        /// <param name="direc"></param>
        /// <param name="XYReverse"></param>
        /// <returns></returns>
        //老系统里飞标独有
        public int UDMGenBin_FlyMarkParameter_old(int workmode, ref HM_DAL_UdmGenerator theUDM, bool direc, bool XYReverse)
        {
            // Fly-mark setup for old hardware. The caller supplies the direction and XY swap
            // flags; everything else comes from GlobalManager.FlyMarkData.
            theUDM.Gen_Irmove(0x7C600000u, 128);//对脉冲工艺等参数复位

            // The encoder factor is π·D·2^30 divided by four times the line count. Example: D 50
            // and 1000 lines give π·50·1073741824 / 4000 ≈ 42165474. Line count and diameter must
            // be nonzero for this quotient and the later ones.
            double encoderFactor = (Math.PI) * GlobalManager.FlyMarkData.m_fEncorderDiameter * (1 << 20) * (1 << 10) / (GlobalManager.FlyMarkData.m_nEncordLineCount * 4);  //编码器调整系数
            theUDM.Gen_Immove((UInt32)encoderFactor, (int)GlobalManager.WordAddr.ENCODER_ADJUST_ERADIO);//编码器调整系数

            uint reverseX, reverseY;
            // direc sets bit 2 (4) and XYReverse sets bit 3 (8); with both true the sum is 12.
            if (direc)
            {
                reverseY = (1 << 2);
            }
            else
            {
                reverseY = 0;
            }

            if (XYReverse)
            {
                reverseX = (1 << 3);
            }
            else
            {
                reverseX = 0;
            }

            uint totalValue = reverseY + reverseX;

            // The mode word ORs m_nFlyMarkMode with bit 1 and the two flags, so mode 1 with both
            // flags gives 1 | 2 | 12 = 15. Each Gen_Irmove(value, 1) here is followed by a
            // Gen_Rmmove(1, register, n) for its register.
            theUDM.Gen_Irmove((uint)(GlobalManager.FlyMarkData.m_nFlyMarkMode | (1 << 1)) | totalValue, 1);//set Fly mode and dir

            theUDM.Gen_Rmmove(1, (int)GlobalManager.ArmAddr.SPEED_CAL_EN_REG, 1);//Enable speed calculation

            // Pipeline speed is truncated to an unsigned integer before being sent.
            theUDM.Gen_Irmove((UInt32)(GlobalManager.FlyMarkData.m_fPipelineSpeed), 1); //传送带速度，单位mm/s

            theUDM.Gen_Rmmove(1, (int)GlobalManager.ArmAddr.PIPELINE_SPEED_REG, 2); //Set pipeline motion speed (mm/s)

            // The catch space turns the mark spacing into encoder counts. One count is
            // π·D/(4·lines), which is 0.03927 for D 50 and 1000 lines, so a spacing of 10 gives
            // 254.
            theUDM.Gen_Irmove((UInt32)(GlobalManager.FlyMarkData.m_fMarkSpace / (Math.Abs(Math.PI * GlobalManager.FlyMarkData.m_fEncorderDiameter) / (GlobalManager.FlyMarkData.m_nEncordLineCount * 4))), 1);

            theUDM.Gen_Rmmove(1, (int)GlobalManager.ArmAddr.CATCH_SPACE_REG, 2);       //Set catch point space

            // The catch time is spacing divided by speed, times 10^8. A spacing of 10 at 200 gives
            // 0.05 · 10^8 = 5000000. The speed must be nonzero.
            UInt32 reg3a = (uint)(GlobalManager.FlyMarkData.m_fMarkSpace / Math.Abs(GlobalManager.FlyMarkData.m_fPipelineSpeed) * 100000000.0f);
            theUDM.Gen_Immove(reg3a, (int)GlobalManager.WordAddr.CATCH_TIME);              //Set catch point time (10-9 s) 转1000000可基本保障速度为200mm/s的情况下实现，但相对飞边的原意为0.2mm每跳

            // The same two words follow the laser enable step in UDMGenBin_DefaultParameter.
            theUDM.Gen_Irmove(0x1A001AB0u, 128);             //对脉冲工艺等参数复位
            theUDM.Gen_Irmove(0x1FE10000u, 128);             //MMC set cmd

            // Line count times 4000, divided by π and then by D. With 1000 lines and D 50 this
            // gives 4000000 / 3.14159265 / 50 ≈ 25464.
            theUDM.Gen_Immove((UInt32)(GlobalManager.FlyMarkData.m_nEncordLineCount * 4 * 1000 / (3.14159265) / (GlobalManager.FlyMarkData.m_fEncorderDiameter)), (int)GlobalManager.WordAddr.ENCODER_LINE_NUM);
            // m_fDrawBoxArea is truncated to an unsigned integer.
            theUDM.Gen_Immove((UInt32)GlobalManager.HM_GlobalData.m_fDrawBoxArea, (int)GlobalManager.WordAddr.EFFECTIVE_AREA);//震镜走边相关有效区域推测

            //飞标位图和虚拟轨道
            theUDM.Gen_Immove(1, (int)GlobalManager.WordAddr.FLY_EN);

            // Returns 0 in every case; nothing in this method reports failure.
            return (0);
        }

        //老系统里飞标独有
        public int UDMGenBin_FlyMarkParameter_IxvaRia(ref HM_DAL_UdmGenerator theUDM)
        {
            // The IxvaRia variant repeats the encoder and catch setup of the old one, but takes
            // direction and coordinate reserve from FlyMarkData instead of parameters.
            theUDM.Gen_Irmove(0x7C600000u, 128);//?脉冲工艺等参数复位

            double encoderFactor = (Math.PI) * GlobalManager.FlyMarkData.m_fEncorderDiameter * (1 << 20) * (1 << 10) / (GlobalManager.FlyMarkData.m_nEncordLineCount * 4);  //编码器调整系数
            theUDM.Gen_Immove((UInt32)encoderFactor, (int)GlobalManager.WordAddr.ENCODER_ADJUST_ERADIO);//编码器调整系数

            uint flyMode, dirMode, reserveMode;
            flyMode = (uint)GlobalManager.FlyMarkData.m_nFlyMarkMode;
            dirMode = (uint)(GlobalManager.FlyMarkData.m_nFlyMarkDirec << 2);
            reserveMode = (uint)(GlobalManager.FlyMarkData.m_nCoordinateReserve << 3);

            // The fields are summed: mode at bit 0, m_nFlyMarkDirec from bit 2,
            // m_nCoordinateReserve from bit 3. OR-ing with 2 then always sets bit 1, so mode 1,
            // direction 1 and reserve 0 give 2 | 5 = 7.
            uint totalValue = flyMode + dirMode + reserveMode;

            theUDM.Gen_Irmove(2 | totalValue, 1);//set Fly mode and dir && (1 << 1)

            theUDM.Gen_Rmmove(1, (int)GlobalManager.ArmAddr.SPEED_CAL_EN_REG, 1);//Enable speed calculation

            theUDM.Gen_Irmove((UInt32)(GlobalManager.FlyMarkData.m_fPipelineSpeed), 1); //传送带速度，单位mm/s

            theUDM.Gen_Rmmove(1, (int)GlobalManager.ArmAddr.PIPELINE_SPEED_REG, 2); //Set pipeline motion speed (mm/s)

            theUDM.Gen_Irmove((UInt32)(GlobalManager.FlyMarkData.m_fMarkSpace / (Math.Abs(Math.PI * GlobalManager.FlyMarkData.m_fEncorderDiameter) / (GlobalManager.FlyMarkData.m_nEncordLineCount * 4))), 1);

            theUDM.Gen_Rmmove(1, (int)GlobalManager.ArmAddr.CATCH_SPACE_REG, 2);       //Set catch point space

            UInt32 reg3a = (uint)(GlobalManager.FlyMarkData.m_fMarkSpace / Math.Abs(GlobalManager.FlyMarkData.m_fPipelineSpeed) * 100000000.0f);
            theUDM.Gen_Immove(reg3a, (int)GlobalManager.WordAddr.CATCH_TIME);              //Set catch point time (10-9 s) 转1000000可基本保障速度为200mm/s的情况下实现，但相对飞边的原意为0.2mm每跳

            theUDM.Gen_Irmove(0x1A001AB0u, 128);             //对脉冲工艺等参数复位
            theUDM.Gen_Irmove(0x1FE10000u, 128);             //MMC set cmd

            theUDM.Gen_Immove((UInt32)(GlobalManager.FlyMarkData.m_nEncordLineCount * 4 * 1000 / (3.14159265) / (GlobalManager.FlyMarkData.m_fEncorderDiameter)), (int)GlobalManager.WordAddr.ENCODER_LINE_NUM);
            theUDM.Gen_Immove((UInt32)GlobalManager.HM_GlobalData.m_fDrawBoxArea, (int)GlobalManager.WordAddr.EFFECTIVE_AREA);//震镜走边相关有效区域推测


            // Only mode 1 sends 1 at 2320 plus the absolute pipeline speed, truncated, at 2324; a
            // speed of -150.7 sends 150. Every other mode sends 0 at 2320 and nothing at 2324.
            if (GlobalManager.FlyMarkData.m_nFlyMarkMode == 1)
            {
                theUDM.Gen_Immove(1, 2320);

                uint dataSpeed = (uint)Math.Abs(GlobalManager.FlyMarkData.m_fPipelineSpeed);
                theUDM.Gen_Immove(dataSpeed, 2324);//速度
            }
            else
            {
                theUDM.Gen_Immove(0, 2320);
            }

            //飞标位图和虚拟轨道
            theUDM.Gen_Immove(1, (int)GlobalManager.WordAddr.FLY_EN);

            return (0);
        }

        //共用
        public int UDMGenBin_FlyMarkParameter3D(ref HM_DAL_UdmGenerator theUDM)
        {
            // The 3D variant keeps the encoder factor and mode word but sends no pipeline speed,
            // catch space or catch time registers. It writes speed and encoder data to fixed word
            // addresses instead.
            theUDM.Gen_Irmove(0x7C600000u, 128);//?脉冲工艺等参数复位

            double encoderFactor = (Math.PI) * GlobalManager.FlyMarkData.m_fEncorderDiameter * (1 << 20) * (1 << 10) / (GlobalManager.FlyMarkData.m_nEncordLineCount * 4);  //编码器调整系数
            theUDM.Gen_Immove((UInt32)encoderFactor, (int)GlobalManager.WordAddr.ENCODER_ADJUST_ERADIO);//编码器调整系数

            uint flyMode, dirMode, reserveMode;
            flyMode = (uint)GlobalManager.FlyMarkData.m_nFlyMarkMode;
            dirMode = (uint)(GlobalManager.FlyMarkData.m_nFlyMarkDirec << 2);
            reserveMode = (uint)(GlobalManager.FlyMarkData.m_nCoordinateReserve << 3);

            uint totalValue = flyMode + dirMode + reserveMode;

            theUDM.Gen_Irmove(2 | totalValue, 1);//set Fly MODbus(uint)

            theUDM.Gen_Rmmove(1, (int)GlobalManager.ArmAddr.SPEED_CAL_EN_REG, 1);//Enable speed calculation

            theUDM.Gen_Irmove(0x1A001AB0u, 128);             //对脉冲工艺等参数复位
            theUDM.Gen_Irmove(0x1FE10000u, 128);             //MMC set cmd

            // Direction and coordinate reserve are also written as plain values at 1672 and 1932,
            // in addition to their bits in the mode word.
            theUDM.Gen_Immove(1, (int)GlobalManager.WordAddr.FLY_EN);
            theUDM.Gen_Immove((uint)GlobalManager.FlyMarkData.m_nFlyMarkDirec, 1672);
            theUDM.Gen_Immove((uint)GlobalManager.FlyMarkData.m_nCoordinateReserve, 1932);

            // This is the reverse of the IxvaRia variant: mode 1 writes 0 at 2140, and every
            // other mode writes 1.
            if (GlobalManager.FlyMarkData.m_nFlyMarkMode == 1)
            {
                theUDM.Gen_Immove(0, 2140);
            }
            else
            {
                theUDM.Gen_Immove(1, 2140);
            }

            // Speed is sent twice as a 32-bit float: unchanged at 2144 and divided by 100000 at
            // 2160. A speed of 200 also gives 0.002.
            theUDM.Gen_Immovefp32(GlobalManager.FlyMarkData.m_fPipelineSpeed, 2144);  //m/s
            theUDM.Gen_Immovefp32(GlobalManager.FlyMarkData.m_fPipelineSpeed / 100000.0f, 2160);
            // The diameter goes out in ten-thousandths as an integer, so 50 gives 500000. The line
            // count is sent unchanged.
            theUDM.Gen_Immove((uint)(GlobalManager.FlyMarkData.m_fEncorderDiameter * 10000), 2148);
            theUDM.Gen_Immove((uint)(GlobalManager.FlyMarkData.m_nEncordLineCount), 2152);

            return (0);
        }
        //仅5轴系统使用
        public int UDMGenBin_FlyMarkParameter_MulAxis(ref HM_DAL_UdmGenerator theUDM, double mulAxiSprecisionX, double mulAxiSprecisionY,
                                                        int delayCompensate, int mmTopulses, bool motoEnable)
        {
            // The multi-axis variant takes axis precisions, delay compensation, a pulses factor
            // and a motor flag from the caller. It sends no encoder factor and no 0x1A001AB0u
            // word.
            theUDM.Gen_Irmove(0x7C600000u, 128);//?脉冲工艺等参数复位
            theUDM.Gen_Immove((UInt32)delayCompensate, 0);   //飞标头偏移

            // Each precision becomes fixed point with 30 fractional bits, rounded by adding 0.5
            // before truncation: 0.001 gives 1073741.824 + 0.5, which becomes 1073742.
            double xSprecision = mulAxiSprecisionX * (1 << 20) * (1 << 10) + 0.5;  //编码器调整系数
            theUDM.Gen_Immove((UInt32)xSprecision, 4);

            double ySprecision = mulAxiSprecisionY * (1 << 20) * (1 << 10) + 0.5;  //编码器调整系数 
            theUDM.Gen_Immove((UInt32)ySprecision, 104);

            //电机使能
            theUDM.Gen_Irmove(3, 1);
            // Register 0x06c gets 3, then 0 after Gen_Waitt(100); the wait separates the two
            // writes.
            theUDM.Gen_Rmmove(1, 0x06c, 1);

            theUDM.Gen_Waitt(100);
            theUDM.Gen_Irmove(0, 1);
            theUDM.Gen_Rmmove(1, 0x06c, 1);

            // The axis flags pack from bit 0: X direction, Y direction, X feedback, Y feedback,
            // then PlusMode at bit 4. They are summed, so each should be 0 or 1; all set gives 31.
            uint dirX, dirY, XFeedBackEnable, YFeedBackEnable, multipleMode;
            dirX = (uint)GlobalManager.FlyMarkData.FourAxis.XDirectionReverse;
            dirY = (uint)(GlobalManager.FlyMarkData.FourAxis.YDirectionReverse << 1);
            XFeedBackEnable = (uint)(GlobalManager.FlyMarkData.FourAxis.XFeedBackEnable << 2);
            YFeedBackEnable = (uint)(GlobalManager.FlyMarkData.FourAxis.YFeedBackEnable << 3);
            multipleMode = (uint)(GlobalManager.FlyMarkData.FourAxis.PlusMode << 4);


            UInt32 data = dirX + dirY + XFeedBackEnable + YFeedBackEnable + multipleMode;
            theUDM.Gen_Irmove(data, 1);//给工艺号1写对应的二进制值
            theUDM.Gen_Rmmove(1, 0x8, 1);//param 1->参数地址

            //编码器数据
            uint dataFlyMode, dirMode, reserveMode;
            // The fly mode word is built the same way as in the IxvaRia and 3D variants.
            dataFlyMode = (uint)GlobalManager.FlyMarkData.m_nFlyMarkMode;
            dirMode = (uint)(GlobalManager.FlyMarkData.m_nFlyMarkDirec << 2);
            reserveMode = (uint)(GlobalManager.FlyMarkData.m_nCoordinateReserve << 3);

            uint mulAxisValue = dataFlyMode + dirMode + reserveMode;

            theUDM.Gen_Irmove(2 | mulAxisValue, 1);//set Fly MODbus(uint)
            theUDM.Gen_Rmmove(1, (int)GlobalManager.ArmAddr.SPEED_CAL_EN_REG, 1);//Enable speed calculation

            // Only 0x1FE10000u is sent here, without the 0x1A001AB0u word that precedes it in the
            // other setups.
            theUDM.Gen_Irmove(0x1FE10000u, 128);//MMC set cmd

            // Word 2348 is cleared and mmTopulses is sent as given at 2072. Word 1864 holds
            // motoEnable as 1 or 0.
            theUDM.Gen_Immove(0, 2348);
            theUDM.Gen_Immove((uint)(mmTopulses), 2072);

            if (motoEnable)
            {
                theUDM.Gen_Immove(1, 1864);
            }
            else
            {
                theUDM.Gen_Immove(0, 1864);
            }

            return (0);
        }
        //关闭飞标模式
        public int UnEnableFlyMark(ref HM_DAL_UdmGenerator theUDM)
        {
            // Turns fly marking off. The returned size is the segment length read before any of
            // these instructions were generated.
            int size = theUDM.GetInsSegmentLength();
            theUDM.Gen_Irmove(0x7C600000u, 128);//?脉冲工艺等参数复位

            // Register 0x06c is set to 0; the multi-axis setup writes 3 and then 0 to the same
            // register.
            theUDM.Gen_Irmove(0, 1);
            theUDM.Gen_Rmmove(1, 0x06c, 1);

            // The mode word keeps only the coordinate reserve at bit 3, so mode, bit 1 and
            // direction are all cleared; reserve 1 gives 8.
            uint reservePara = (uint)(GlobalManager.FlyMarkData.m_nCoordinateReserve << 3);
            theUDM.Gen_Irmove(reservePara, 1);//set Fly mode and dir
            theUDM.Gen_Rmmove(1, (int)GlobalManager.ArmAddr.SPEED_CAL_EN_REG, 1);


            theUDM.Gen_Irmove(0x1FE10000u, 128);             //MMC set cmd
            theUDM.Gen_Immove(0, (int)GlobalManager.WordAddr.FLY_EN);
            // The reserve is also written plainly at 1932, matching the 3D setup.
            theUDM.Gen_Immove((uint)GlobalManager.FlyMarkData.m_nCoordinateReserve, 1932);

            return (size);
        }

        //关闭飞标模式
        public int UnEnableFlyMark3d(ref HM_DAL_UdmGenerator theUDM)
        {
            // The 3D counterpart runs the same sequence, but forces the reserve to bit 3 (8)
            // whatever FlyMarkData holds, and leaves word 1932 untouched.
            int size = theUDM.GetInsSegmentLength();
            theUDM.Gen_Irmove(0x7C600000u, 128);//?脉冲工艺等参数复位

            theUDM.Gen_Irmove(0, 1);
            theUDM.Gen_Rmmove(1, 0x06c, 1);

            uint reservePara = 1 << 3;
            theUDM.Gen_Irmove(reservePara, 1);//set Fly mode and dir
            theUDM.Gen_Rmmove(1, (int)GlobalManager.ArmAddr.SPEED_CAL_EN_REG, 1);

            theUDM.Gen_Irmove(0x1FE10000u, 128);             //MMC set cmd
            theUDM.Gen_Immove(0, (int)GlobalManager.WordAddr.FLY_EN);


            return (size);
        }

        #endregion
        /// <summary>
        /// Passes cIndex to Gen_Next and returns 0 in every case.
        /// </summary>
        public int writeNextAddr(ref HM_DAL_UdmGenerator theUDM, byte cIndex)
        {
            theUDM.Gen_Next(cIndex);

            return 0;//解析接口
        }
        /// <summary>
        /// 更新跳号点
        /// </summary>
        /// <param name="ety"></param>
        /// <returns></returns>
        public int jumpNumForText(LorderiaShape ety)
        {
            // Returns 1 on every path, so callers cannot tell whether anything changed. The cast
            // throws InvalidCastException if ety is not an HM_Text2D. Text that is not a jump
            // number is left alone.
            int returnMsg = 1;
            HM_Text2D text = (HM_Text2D)ety;
            if (text.IsJumpNumber)
            {
                // Array-enabled text is only refreshed from its array data and redrawn; its change
                // list and TTF data are not touched.
                if (text.arrayRect.m_ArrayEnable)
                {
                    text.GetArrayRectData();
                    text.RefreshView();
                    return returnMsg;
                }
                // A null change list leaves the text unchanged.
                List<CTextChange> textChanges = text.TextChangeList;
                if (textChanges == null)
                {
                    return returnMsg;
                }

                // The new string is stored in the TTF info, then passed again to setJumpStrEdit
                // and Do_TTF_Hatch.
                string jumpNumberText = getJumpNumberStr(textChanges);

                // The info is read, edited and set back, so the new strEdit is stored on the text
                // through setTTFInfo.
                OblaTia.Interface.TTF_Info ttfInfo = text.getTTFInfo();
                ttfInfo.strEdit = jumpNumberText;
                text.setTTFInfo(ttfInfo);

                // IsCalHatchDate is set before hatching. The new HM_TTF is built on m_HansZoomCtrl
                // and receives the text by ref.
                text.IsCalHatchDate = true;
                HM_TTF ttf = new HM_TTF(m_HansZoomCtrl);
                // The current point is set to the stored curPointPosition, and the same
                // coordinates are passed to Do_TTF_Hatch.
                text.setCurrentPoint(new PointF(text.getTTFInfo().curPointPosition.X, text.getTTFInfo().curPointPosition.Y));

                text.setJumpStrEdit(jumpNumberText, true);
                ttf.Do_TTF_Hatch(ref text, jumpNumberText, text.getTTFInfo().curPointPosition.X, text.getTTFInfo().curPointPosition.Y);

                text.RefreshView();
            }
            return returnMsg;
        }

        /// <summary>
        /// 条码和mark中二维码，跳号功能
        /// </summary>
        /// <param name="ety"></param>
        /// <returns></returns>
        private int jumpNumForBarcode(LorderiaShape ety)
        {
            // Same contract as jumpNumForText: always returns 1, and barcodes that are not jump
            // numbers, or have a null change list, are left unchanged. ety must be an HM_Barcode,
            // or the casts throw.
            int returnMsg = 1;
            if (((HM_Barcode)ety).IsJumpNumber)
            {
                List<CTextChange> textChanges = ((HM_Barcode)ety).TextChangeList;
                if (textChanges == null)
                {
                    return returnMsg;
                }
                string jumpNumberText = getJumpNumberStr(textChanges);
                // The encode data is edited and set back before CreateBarcode, so the barcode, the
                // data from getDataForUDMBin and the shown text all use the new string.
                Dradefen.Barcodes.EncodeData encData = ((HM_Barcode)ety).GetEncodeData();
                encData.szString = jumpNumberText;
                ety.IsCalHatchDate = true;
                ((HM_Barcode)ety).SetEncodeData(encData);
                ((HM_Barcode)ety).CreateBarcode();
                ((HM_Barcode)ety).getDataForUDMBin();
                ((HM_Barcode)ety).RefreshTextData();  //设置属性-文本显示框

                // The property grid text box is updated only if a grid exists, holds an object and
                // that object is a barcode; otherwise only the shape changes.
                if (null != mCurrect_Grid && null != mCurrect_Grid.getobject())
                {
                    if (mCurrect_Grid.getobject().ShapeType == LorderiaShapeType.Barcode)
                    {
                        ((Barcode_propertyGrid)this.mCurrect_Grid).SetTextBoxStr(jumpNumberText);
                    }
                }

            }
            return returnMsg;
        }
    }
}
