/*
 * Defines the binary-serialisable settings of one laser. laser_Parameter groups the light-source
 * settings and mark_Parameter the marking-motion settings, mostly as Base_Parameter entries
 * carrying a float Value and display or mode flags. Laser owns one of each and exposes their
 * entries as flat properties that read and write straight through to them. Its public constructor
 * fills a fresh pair field by field from given parameters. Through ISerializable it stores only
 * its name, the NoChange flag and the two parameter objects under fixed keys, and rebuilds itself
 * from those keys when read back.
 */
using System;
using System.Text;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
namespace GlobalManager
{
    /// <summary>
    /// Since this class does not implement ISerializable, the binary formatter stores it field by
    /// field, so renaming or retyping a field changes what saved profiles must contain.
    /// </summary>
    [Serializable()]
    public class laser_Parameter
    {
        public Base_Parameter m_laserOnDelay;
        public Base_Parameter m_laserOffDelay;
        public Base_Parameter m_pulsePeriod;
        public Base_Parameter m_pulseWidth;
        public Base_Parameter m_power;
        public Base_Parameter m_cwMode;
        public Base_Parameter m_current_FPS_Mode; //FPS参数
        public Base_Parameter m_digital_FPK_Mode; //数字FPK参数
        public Base_Parameter m_Powerdependsondutycycl;
        public Base_Parameter m_FPS_Current;//FPS电流
        public Base_Parameter m_FPKLength;  //FPK长度
        public Base_Parameter m_FPKDelay;   //FPK延时
        public Base_Parameter m_IdlePower;
        public Base_Parameter m_ModDelay;
        //快速内调Q参数
        public Base_Parameter m_StandbyPulsePeriod;
        public Base_Parameter m_StandbyPulseWidth;
        public Base_Parameter m_SimmerCurrent;
        public Base_Parameter m_QControlMode;
        /// <summary>
        /// These two are a plain int and bool rather than Base_Parameter entries; Laser exposes
        /// them as m_nOutLightLevel and bMP_ModeEnable.
        /// </summary>
        public int m_OutLightLevel;
        public bool m_bMpEnable;
        public Base_Parameter EmitTime;
        public Base_Parameter Bump;

        public Base_Parameter m_FPSTime;//FPS时间
        public Base_Parameter m_FPSDelay;//FPS延时
        /// <summary>
        /// Only these two fields have initial values, so a new laser_Parameter starts with a 0 to
        /// 100 range until the Laser constructor copies the source's values over them.
        /// </summary>
        public float m_fMinDutyCycle = 0;	//最小可用占空比，变频光源程序使用范围
        public float m_fMaxDutyCycle = 100;	//最大可用占空比，变频光源程序使用范围
        public float m_fMinWorkCurrent;
        public float m_fMaxWorkCurrent;
        public float m_fMinFrequency;
        public float m_fMaxFrequency;
        public int m_Waveform;

    }

    /// <summary>
    /// Marking-motion settings, serialised by field just like laser_Parameter. Lead and extension
    /// times and the per-axis jump speeds are plain ints, while the other entries are
    /// Base_Parameter values that Laser exposes as floats.
    /// </summary>
    [Serializable()]
    public class mark_Parameter
    {
        public Base_Parameter m_markSpeed;
        public Base_Parameter m_repeatCount;
        public int m_leadTime;
        public int m_extensionTime;
        public Base_Parameter m_jumpDelay;
        public Base_Parameter m_markDelay;
        public Base_Parameter m_polyDelay;

        public int m_AxisXjumpSpeed;
        public int m_AxisYjumpSpeed;
        public int m_AxisZjumpSpeed;
        public Base_Parameter m_jumpSpeed;
        public bool m_bSkyWriting;


    }

    /// <summary>
    /// Only the four values added in GetObjectData are stored; every other member is a view onto
    /// the two parameter objects.
    /// </summary>
    [Serializable()]
    public class Laser : ISerializable
    {
        public string laserName;
        /// <summary>
        /// Saved and restored with the laser, but not read anywhere in this class.
        /// </summary>
        public bool NoChange = false;

        /// <summary>
        /// Both start as empty instances. The public constructor fills in their fields, while the
        /// deserialising constructor replaces them with the stored objects.
        /// </summary>
        public laser_Parameter m_laserParameter = new laser_Parameter();
        public mark_Parameter m_markParameter = new mark_Parameter();

        /// <summary>
        /// Each property from here on reads and writes straight through to a field of
        /// m_laserParameter or m_markParameter. Laser keeps no copy, so GetObjectData saves
        /// whatever was last set through them.
        /// </summary>
        public float m_fIdlePower
        {
            get { return m_laserParameter.m_IdlePower.Value; }
            set { m_laserParameter.m_IdlePower.Value = value; }
        }

        public int m_nOutLightLevel
        {
            get { return m_laserParameter.m_OutLightLevel; }
            set { m_laserParameter.m_OutLightLevel = value; }
        }

        public float m_fMinWorkCurrent
        {
            get { return m_laserParameter.m_fMinWorkCurrent; }
            set { m_laserParameter.m_fMinWorkCurrent = value; }
        }

        public float m_fMaxWorkCurrent
        {
            get { return m_laserParameter.m_fMaxWorkCurrent; }
            set { m_laserParameter.m_fMaxWorkCurrent = value; }
        }

        public float m_fMinFrequency
        {
            get { return m_laserParameter.m_fMinFrequency; }
            set { m_laserParameter.m_fMinFrequency = value; }
        }

        public float m_fMaxFrequency
        {
            get { return m_laserParameter.m_fMaxFrequency; }
            set { m_laserParameter.m_fMaxFrequency = value; }
        }

        /// <summary>
        /// The *Enable properties toggle the DisplayEnable flag of one Base_Parameter entry and
        /// leave its Value untouched.
        /// </summary>
        public bool laserOnDelayEnable
        {
            get { return m_laserParameter.m_laserOnDelay.DisplayEnable; }
            set { m_laserParameter.m_laserOnDelay.DisplayEnable = value; }
        }

        public bool laserOffDelayEnable
        {
            get { return m_laserParameter.m_laserOffDelay.DisplayEnable; }
            set { m_laserParameter.m_laserOffDelay.DisplayEnable = value; }
        }

        public bool pulsePeriodEnable
        {
            get { return m_laserParameter.m_pulsePeriod.DisplayEnable; }
            set { m_laserParameter.m_pulsePeriod.DisplayEnable = value; }
        }

        public bool pulseWidthEnable
        {
            get { return m_laserParameter.m_pulseWidth.DisplayEnable; }
            set { m_laserParameter.m_pulseWidth.DisplayEnable = value; }
        }

        public bool powerEnable
        {
            get { return m_laserParameter.m_power.DisplayEnable; }
            set { m_laserParameter.m_power.DisplayEnable = value; }
        }
        /// <summary>
        /// Backed by the same m_repeatCount.DisplayEnable flag as repeatCountEnable, so setting
        /// either one changes both.
        /// </summary>
        public bool markTimeEnable
        {
            get { return m_markParameter.m_repeatCount.DisplayEnable; }
            set { m_markParameter.m_repeatCount.DisplayEnable = value; }
        }

        public bool cwModeEnable
        {
            get { return m_laserParameter.m_cwMode.DisplayEnable; }
            set { m_laserParameter.m_cwMode.DisplayEnable = value; }
        }

        public bool current_FPS_ModeEnable
        {
            get { return m_laserParameter.m_current_FPS_Mode.DisplayEnable; }
            set { m_laserParameter.m_current_FPS_Mode.DisplayEnable = value; }
        }

        /// <summary>
        /// Reads and writes ModeEnable rather than DisplayEnable, unlike most neighbouring *Enable
        /// properties; PowerdependsondutycyclMode uses ModeEnable as well.
        /// </summary>
        public bool Digital_FPKModeEnable
        {
            get { return m_laserParameter.m_digital_FPK_Mode.ModeEnable; }
            set { m_laserParameter.m_digital_FPK_Mode.ModeEnable = value; }
        }

        public bool FPKLengthEnable
        {
            get { return m_laserParameter.m_FPKLength.DisplayEnable; }
            set { m_laserParameter.m_FPKLength.DisplayEnable = value; }
        }

        public bool FPKDelayEnable
        {
            get { return m_laserParameter.m_FPKDelay.DisplayEnable; }
            set { m_laserParameter.m_FPKDelay.DisplayEnable = value; }
        }

        public bool FPSCurrentEnable
        {
            get { return m_laserParameter.m_FPS_Current.DisplayEnable; }
            set { m_laserParameter.m_FPS_Current.DisplayEnable = value; }
        }

        public bool ModDelayEnable
        {
            get { return m_laserParameter.m_ModDelay.DisplayEnable; }
            set { m_laserParameter.m_ModDelay.DisplayEnable = value; }
        }

        /// <summary>
        /// Exposes the float Value as an int, and the getter truncates toward zero, so a stored 2.9
        /// reads as 2 and -1.5 reads as -1.
        /// </summary>
        public int nQControlMode
        {
            get { return (int)m_laserParameter.m_QControlMode.Value; }
            set { m_laserParameter.m_QControlMode.Value = value; }
        }
        /// <summary>
        /// MP模式
        /// </summary>
        public bool bMP_ModeEnable
        {
            // Maps to a plain bool in laser_Parameter rather than to a Base_Parameter entry.
            get
            {
                return m_laserParameter.m_bMpEnable;
            }
            set
            {
                m_laserParameter.m_bMpEnable = value;
            }
        }
        /// <summary>
        /// 出光时间
        /// </summary>
        public int nEmitTime
        {
            // Uses the same truncating cast as nQControlMode. The setter widens int to float,
            // which is exact only up to 16777216, so 16777217 is stored as 16777216.
            get
            {
                return (int)m_laserParameter.EmitTime.Value;
            }
            set
            {
                m_laserParameter.EmitTime.Value = value;
            }
        }
        /// <summary>
        /// 凸点
        /// </summary>
        public int nBump
        {
            // Stored in Bump.Value and read back truncated to int, as with nEmitTime.
            get
            {
                return (int)m_laserParameter.Bump.Value;
            }
            set
            {
                m_laserParameter.Bump.Value = value;
            }
        }

        public bool StandbyPulsePeriodEnable
        {
            get { return m_laserParameter.m_StandbyPulsePeriod.DisplayEnable; }
            set { m_laserParameter.m_StandbyPulsePeriod.DisplayEnable = value; }
        }

        public bool StandbyPulseWidthEnable
        {
            get { return m_laserParameter.m_StandbyPulseWidth.DisplayEnable; }
            set { m_laserParameter.m_StandbyPulseWidth.DisplayEnable = value; }
        }

        public bool SimmerCurrentEnable
        {
            get { return m_laserParameter.m_SimmerCurrent.DisplayEnable; }
            set { m_laserParameter.m_SimmerCurrent.DisplayEnable = value; }
        }

        public bool MarkSpeedEnable
        {
            get { return m_markParameter.m_markSpeed.DisplayEnable; }
            set { m_markParameter.m_markSpeed.DisplayEnable = value; }
        }

        public bool JumpSpeedEnable
        {
            get { return m_markParameter.m_jumpSpeed.DisplayEnable; }
            set { m_markParameter.m_jumpSpeed.DisplayEnable = value; }
        }

        public bool MarkDelayEnable
        {
            get { return m_markParameter.m_markDelay.DisplayEnable; }
            set { m_markParameter.m_markDelay.DisplayEnable = value; }
        }

        public bool PolyDelayEnable
        {
            get { return m_markParameter.m_polyDelay.DisplayEnable; }
            set { m_markParameter.m_polyDelay.DisplayEnable = value; }
        }

        public bool JumpDelayEnable
        {
            get { return m_markParameter.m_jumpDelay.DisplayEnable; }
            set { m_markParameter.m_jumpDelay.DisplayEnable = value; }
        }

        /// <summary>
        /// The *Value properties get and set the float Value of one Base_Parameter entry and leave
        /// its DisplayEnable and ModeEnable flags alone.
        /// </summary>
        public float laserOnDelayValue
        {
            get { return m_laserParameter.m_laserOnDelay.Value; }
            set { m_laserParameter.m_laserOnDelay.Value = value; }
        }

        public float laserOffDelayValue
        {
            get { return m_laserParameter.m_laserOffDelay.Value; }
            set { m_laserParameter.m_laserOffDelay.Value = value; }
        }

        public float pulsePeriodValue
        {
            get { return m_laserParameter.m_pulsePeriod.Value; }
            set { m_laserParameter.m_pulsePeriod.Value = value; }
        }

        /// <summary>
        /// Exposes the string _uint of the pulse-period entry; the number itself is read through
        /// pulsePeriodValue.
        /// </summary>
        public string pulsePeriodUint
        {
            get { return m_laserParameter.m_pulsePeriod._uint; }
            set { m_laserParameter.m_pulsePeriod._uint = value; }
        }

        public float pulseWidthValue
        {
            get { return m_laserParameter.m_pulseWidth.Value; }
            set { m_laserParameter.m_pulseWidth.Value = value; }
        }

        public float powerValue
        {
            get { return m_laserParameter.m_power.Value; }
            set { m_laserParameter.m_power.Value = value; }
        }

        public float cwModeValue
        {
            get { return m_laserParameter.m_cwMode.Value; }
            set { m_laserParameter.m_cwMode.Value = value; }
        }

        public float current_FPS_ModeValue
        {
            get { return m_laserParameter.m_current_FPS_Mode.Value; }
            set { m_laserParameter.m_current_FPS_Mode.Value = value; }
        }

        /// <summary>
        /// Another ModeEnable flag, here on m_Powerdependsondutycycl, named as a Mode rather than
        /// an Enable property.
        /// </summary>
        public bool PowerdependsondutycyclMode
        {
            get { return m_laserParameter.m_Powerdependsondutycycl.ModeEnable; }
            set { m_laserParameter.m_Powerdependsondutycycl.ModeEnable = value; }
        }

        public float FPKLengthValue
        {
            get { return m_laserParameter.m_FPKLength.Value; }
            set { m_laserParameter.m_FPKLength.Value = value; }
        }

        public float FPKDelayValue
        {
            get { return m_laserParameter.m_FPKDelay.Value; }
            set { m_laserParameter.m_FPKDelay.Value = value; }
        }

        public float FPSCurrentValue
        {
            get { return m_laserParameter.m_FPS_Current.Value; }
            set { m_laserParameter.m_FPS_Current.Value = value; }
        }

        public float ModDelayValue
        {
            get { return m_laserParameter.m_ModDelay.Value; }
            set { m_laserParameter.m_ModDelay.Value = value; }
        }

        public float StandbyPulsePeriodValue
        {
            get { return m_laserParameter.m_StandbyPulsePeriod.Value; }
            set { m_laserParameter.m_StandbyPulsePeriod.Value = value; }
        }

        public float StandbyPulseWidthValue
        {
            get { return m_laserParameter.m_StandbyPulseWidth.Value; }
            set { m_laserParameter.m_StandbyPulseWidth.Value = value; }
        }

        public float SimmerCurrentValue
        {
            get { return m_laserParameter.m_SimmerCurrent.Value; }
            set { m_laserParameter.m_SimmerCurrent.Value = value; }
        }

        public float MarkSpeed
        {
            get { return m_markParameter.m_markSpeed.Value; }
            set { m_markParameter.m_markSpeed.Value = value; }
        }

        /// <summary>
        /// This is a float because it is the Value of m_repeatCount, so a stored 3.7 comes back as
        /// 3.7 and callers needing a whole count convert it themselves.
        /// </summary>
        public float RepeatCount
        {
            get { return m_markParameter.m_repeatCount.Value; }
            set { m_markParameter.m_repeatCount.Value = value; }
        }

        /// <summary>
        /// LeadTime and ExtensionTime are plain ints in mark_Parameter with no Base_Parameter
        /// wrapper, so they carry no display or mode flags.
        /// </summary>
        public int LeadTime
        {
            get { return m_markParameter.m_leadTime; }
            set { m_markParameter.m_leadTime = value; }
        }
        public int ExtensionTime
        {
            get { return m_markParameter.m_extensionTime; }
            set { m_markParameter.m_extensionTime = value; }
        }

        public bool repeatCountEnable
        {
            get { return m_markParameter.m_repeatCount.DisplayEnable; }
            set { m_markParameter.m_repeatCount.DisplayEnable = value; }
        }

        public float JumpDelay
        {
            get { return m_markParameter.m_jumpDelay.Value; }
            set { m_markParameter.m_jumpDelay.Value = value; }
        }

        public float MarkDelay
        {
            get { return m_markParameter.m_markDelay.Value; }
            set { m_markParameter.m_markDelay.Value = value; }
        }

        public float PolyDelay
        {
            get { return m_markParameter.m_polyDelay.Value; }
            set { m_markParameter.m_polyDelay.Value = value; }
        }

        /// <summary>
        /// The per-axis jump speeds are ints stored separately from JumpSpeed below, which is the
        /// float Value of a Base_Parameter entry.
        /// </summary>
        public int AxisXjumpSpeed
        {
            get { return m_markParameter.m_AxisXjumpSpeed; }
            set { m_markParameter.m_AxisXjumpSpeed = value; }
        }

        public int AxisYjumpSpeed
        {
            get { return m_markParameter.m_AxisYjumpSpeed; }
            set { m_markParameter.m_AxisYjumpSpeed = value; }
        }

        public int AxisZjumpSpeed
        {
            get { return m_markParameter.m_AxisZjumpSpeed; }
            set { m_markParameter.m_AxisZjumpSpeed = value; }
        }

        public float JumpSpeed
        {
            get { return m_markParameter.m_jumpSpeed.Value; }
            set { m_markParameter.m_jumpSpeed.Value = value; }
        }

        /// <summary>
        /// Fills the fresh parameter instances by assigning each listed field from the given ones.
        /// Because the copy is written out field by field, a field added to laser_Parameter or
        /// mark_Parameter needs its own line here, or it keeps its default. laserName is not set
        /// and stays null until it is assigned.
        /// </summary>
        public Laser(laser_Parameter lasrParameter, mark_Parameter markParameter)
        {
            m_laserParameter.m_laserOnDelay = lasrParameter.m_laserOnDelay;
            m_laserParameter.m_laserOffDelay = lasrParameter.m_laserOffDelay;
            m_laserParameter.m_pulsePeriod = lasrParameter.m_pulsePeriod;
            m_laserParameter.m_pulseWidth = lasrParameter.m_pulseWidth;
            m_laserParameter.m_power = lasrParameter.m_power;
            m_laserParameter.m_cwMode = lasrParameter.m_cwMode;
            m_laserParameter.m_current_FPS_Mode = lasrParameter.m_current_FPS_Mode;
            m_laserParameter.m_FPS_Current = lasrParameter.m_FPS_Current;
            m_laserParameter.m_digital_FPK_Mode = lasrParameter.m_digital_FPK_Mode;
            m_laserParameter.m_FPKLength = lasrParameter.m_FPKLength;
            m_laserParameter.m_FPKDelay = lasrParameter.m_FPKDelay;
            m_laserParameter.m_Powerdependsondutycycl = lasrParameter.m_Powerdependsondutycycl;
            m_laserParameter.m_ModDelay = lasrParameter.m_ModDelay;
            m_laserParameter.m_StandbyPulsePeriod = lasrParameter.m_StandbyPulsePeriod;
            m_laserParameter.m_StandbyPulseWidth = lasrParameter.m_StandbyPulseWidth;
            m_laserParameter.m_SimmerCurrent = lasrParameter.m_SimmerCurrent;
            m_laserParameter.m_QControlMode = lasrParameter.m_QControlMode;

            m_laserParameter.m_IdlePower = lasrParameter.m_IdlePower;
            m_laserParameter.m_OutLightLevel = lasrParameter.m_OutLightLevel;
            m_laserParameter.EmitTime = lasrParameter.EmitTime;
            m_laserParameter.m_bMpEnable=lasrParameter.m_bMpEnable;
            m_laserParameter.Bump = lasrParameter.Bump;
            // The float limits are copied by value, which replaces the 0 and 100 duty-cycle
            // defaults of the fresh laser_Parameter with the source's values.
            m_laserParameter.m_fMinFrequency = lasrParameter.m_fMinFrequency;
            m_laserParameter.m_fMaxFrequency = lasrParameter.m_fMaxFrequency;
            m_laserParameter.m_fMinWorkCurrent = lasrParameter.m_fMinWorkCurrent;
            m_laserParameter.m_fMaxWorkCurrent = lasrParameter.m_fMaxWorkCurrent;
            m_laserParameter.m_fMinDutyCycle = lasrParameter.m_fMinDutyCycle;
            m_laserParameter.m_fMaxDutyCycle = lasrParameter.m_fMaxDutyCycle;

            m_markParameter.m_markSpeed = markParameter.m_markSpeed;
            m_markParameter.m_repeatCount = markParameter.m_repeatCount;
            m_markParameter.m_leadTime = markParameter.m_leadTime;
            m_markParameter.m_extensionTime = markParameter.m_extensionTime;
            m_markParameter.m_jumpDelay = markParameter.m_jumpDelay;
            m_markParameter.m_markDelay = markParameter.m_markDelay;
            m_markParameter.m_polyDelay = markParameter.m_polyDelay;

            m_markParameter.m_AxisXjumpSpeed = markParameter.m_AxisXjumpSpeed;
            m_markParameter.m_AxisYjumpSpeed = markParameter.m_AxisYjumpSpeed;
            m_markParameter.m_AxisZjumpSpeed = markParameter.m_AxisZjumpSpeed;
            m_markParameter.m_jumpSpeed = markParameter.m_jumpSpeed;
        }
        /// <summary>
        /// The formatter calls this when reading a Laser back. Each key must match one written in
        /// GetObjectData, and the SerializationInfo getters throw on a missing key, so renaming a
        /// key stops existing files from loading. The field initialisers run first, and the stored
        /// parameter objects then replace those instances.
        /// </summary>
        protected Laser(SerializationInfo info, StreamingContext context)
        {
            this.laserName = info.GetString("Laser_Name");
            this.NoChange = info.GetBoolean("NoChange");
            this.m_laserParameter = (laser_Parameter)info.GetValue("laserparameter", typeof(laser_Parameter));
            this.m_markParameter = (mark_Parameter)info.GetValue("markparameter", typeof(mark_Parameter));
        }
        /// <summary>
        /// Writes exactly four entries. The two parameter objects are stored whole and serialised
        /// by their own fields, so the flat properties add nothing of their own to the file.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Laser_Name", this.laserName);
            info.AddValue("NoChange", this.NoChange);
            info.AddValue("laserparameter", this.m_laserParameter);
            info.AddValue("markparameter", this.m_markParameter);
        }
    }
}
