#region  引用

using System;
using System.Globalization;
using System.Runtime.InteropServices;

#endregion

namespace GlobalManager
{
    #region 枚举

    /// <summary>
    /// After EmergencyStop, each value is one more than the one before it, so SafetyDoor is 2.
    /// Inserting a member shifts every value after it.
    /// </summary>
    public enum SafetyStatus
    {
        Default = 0,
        EmergencyStop = 1,
        SafetyDoor,
        LockLaserOn,
        LaserOn,
        LaserOnError,
        XInitializeAlarm,
        YInitializeAlarm,
        XEncoderAlarm,
        YEncoderAlarm,
        XConnectAlarm,
        YConnectAlarm,
        XHomeAlarm,
        YHomeAlarm,
        XTemperAlarm,
        YTemperAlarm,
        XCurrentAlarm,
        YCurrentAlarm,
        GalvoInitializeAlarm,
        GalvoStatusNoConnect,
        SystemAlarm,
        XFollowAlarm,
        YFollowAlarm,
        FollowAlarm,
        TransferAlarm
    }

    /// <summary>
    /// free: nobody has signed in to the main window; Normal and Developer: the main window's
    /// sign-in (Developer shows the hardware settings).
    /// </summary>
    public enum UserType
    {
        Administrator = 0,
        NomalUser,
        free,
        Normal,
        Developer
    }

    public enum LaserType
    {
        IPG = 0,
        CO2 = 1,
        DracoUV,
        SPI,
        JPT,
        MOPA,
        MFPT,
        Custom,
        HM_SL2_BIN,
        HM_SL2_RF_MAX,
        HM_LASER_YAG,
        HM_SL2_RF,
        HM_MOPA_YAG,
        HM_MOPA_PALSE,
    }

    /// <summary>
    /// Values run from 0 in declaration order, so reordering the members changes any value that has
    /// been stored.
    /// </summary>
    public enum MarkMode//标刻模式
    {
        GeneralMarkMode = 0,                     //普通标刻模式
        SectionRangingMarkMode,                   //区段非等距标刻模式
        OverlongContentMarkMode,                       //超长内容标刻模式
        CommunicationFlightMarkTobaccoMode,       //传送带飞行卷烟模式
        CommunicationFlightMarkTobaccoPartMode    //传送带飞行卷烟局部标刻模式
    }

    /// <summary>
    /// The card generation: 1 is the older card, which takes one shared laser delay and the galvo
    /// word (SystemParam.m_Version, 0 being the current card).
    /// </summary>
    public enum HardMode
    {
        HardMode_Old = 1
    }

    /// <summary>
    /// The job's dimensionality as the UDM writer is given it: 0 is a flat (2D) job.
    /// </summary>
    public enum CadDimensionality
    {
        CadLowDimensionality = 0
    }

    /// <summary>
    /// Where the UDM writer puts the mark parameters. A laser word carries its address in the top
    /// byte and its value below (the layer's writer in Lorderia.Framework sends the same words as
    /// 31..47 shifted by 24); a scanner or fly word is an offset in the register block the job has
    /// selected before it (0x1FE10000: 0x600 mark speed, 0x604 lead time, 0x608 post time, 0x60C
    /// polygon delay, 0x61C jump delay, 0x620 mark delay, 0x624 jump speed, as that writer sends
    /// them; 0x938 turns fly tracking on and off, as the UDM generator's fly start and end do).
    /// The jump speeds per axis take the three words between polygon delay and jump delay. For the
    /// members set to 0 the code gives no address.
    /// </summary>
    public enum WordAddr
    {
        LASER_DELAY_TIME1 = 31 << 24,
        LASER_ON_DELAY = 32 << 24,
        LASER_OFF_DELAY = 33 << 24,
        FPKLASER_ON_ADVANCE = 34 << 24,
        FPK_LENGTH = 35 << 24,
        MOD_LENGTH = 36 << 24,
        PULSE_WIDTH = 37 << 24,
        Q2_WIDTH = 38 << 24,
        PULSE_PERIOD = 39 << 24,
        STANDBY_PULSE_WIDTH = 40 << 24,
        Q2_WIDTH_STANDBY = 41 << 24,
        STANDBY_PULSE_PERIOD = 42 << 24,
        LASER_POWER = 43 << 24,
        LASER_FPS_CON1 = 44 << 24,
        LASER_FPS_CON2 = 45 << 24,
        LASER_SCUR_PDR = 46 << 24,
        LASER_WAVEFORM = 47 << 24,
        MARK_SPEED = 0x600,
        MARK_LEAD_TIME = 0x604,
        MARK_POST_TIME = 0x608,
        MARK_POLY_DELAY = 0x60C,
        X_JUMP_SPEED = 0x610,
        Y_JUMP_SPEED = 0x614,
        Z_JUMP_SPEED = 0x618,
        JUMP_DELAY = 0x61C,
        MARK_DELAY = 0x620,
        JUMP_SPEED = 0x624,
        FLY_EN = 0x938,
        JUMP_ADVANCE_EN = 0,
        LASER_FPS_CON0 = 0,
        ENCODER_ADJUST_ERADIO = 0,
        CATCH_TIME = 0,
        ENCODER_LINE_NUM = 0,
        EFFECTIVE_AREA = 0,
    }

    /// <summary>
    /// Byte offsets in the 0x7C600000 register block that a fly job moves values to: 0x6E takes the
    /// fly mode and direction bits (as the UDM generator's fly end sets them). ZMIASValue is a card
    /// register the flat job writes its Z offset to. For the members set to 0 the code gives no
    /// address.
    /// </summary>
    public enum ArmAddr
    {
        SPEED_CAL_EN_REG = 0x6E,
        PIPELINE_SPEED_REG = 0,
        CATCH_SPACE_REG = 0,
        ZMIASValue = 0,
    }

    #endregion

    #region 委托

    public delegate void updateDeviceList(object sender, UpdateDeviceListEventArgs e);

    #endregion
}

namespace CGlobalDataManager
{
    #region 枚举

    public enum UserLevel
    {
        Administrator = 0,
        Engineer,
        NomalUser
    }

    #endregion

    #region 检测电脑当前是否处于空闲状态

    public static class CheckComputerFreeState
    {
        /// <summary> 
        /// The GetLastInputInfo function retrieves the time of the last input event. 
        /// </summary> 
        /// <param name="plii">A pointer to the structure that receives the last input information.</param> 
        /// <returns>If the function succeeds, the return value is true. If the function fails, the return value is false.</returns> 
        [DllImport("user32.dll")]
        private static extern bool GetLastInputInfo(ref LastInputInfo plii);

        /// <summary> 
        /// Contains the time of the last input. 
        /// It is used with the GetLastInputInfo function. 
        /// </summary> 
        public struct LastInputInfo
        {
            /// <summary> 
            /// The size of the structure, in bytes. 
            /// This member must be set to cbSize. 
            /// </summary> 
            [MarshalAs(UnmanagedType.U4)]
            public Int32 cbSize;

            /// <summary> 
            /// The tick count when the last input event was received. 
            /// </summary> 
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dwTime;
        }

        /// <returns>lTime/1000 电脑处于空闲状态的时间 单位秒</returns> 
        public static Int64 GetLastInputTime()
        {
            LastInputInfo vLastInputInfo = new LastInputInfo();
            // The API rejects the call unless cbSize holds the struct size, which is 8 bytes here.
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);

            // If you do not want to use the API: 
            // most of the time Environment.TickCount should be sufficient. 
            // But be aware that Environment.TickCount can wrap around, 
            // therefore it is not reliable to keep uptime for more than  
            // 24 days, if you do not want to use the API to ask the last input time. 
            if (!GetLastInputInfo(ref vLastInputInfo))
                return 0;
            // Both values are 32-bit tick counts. The unchecked uint subtraction gives the right
            // gap even after TickCount wraps. For example, 5 - 4294967000 gives 301 ms.
            Int64 lTime = unchecked((uint)Environment.TickCount - vLastInputInfo.dwTime);
            // Whole seconds, rounded down. 0 is also returned when the API call fails.
            return lTime / 1000;
        }
    }

    #endregion

    #region 密码保护

    public struct SecretGuard
    {
        public string telPhone;
        public string birthPlace;
        public string birthDay;
    }

    #endregion

    #region 用户权限

    public struct UserPermission
    {
        public bool networkSet;
        public bool systemSet;
        public bool adjustSet;
        public bool adjustSet3D;
        public bool updateBoot;
        public bool otherHard;
        public bool onlineMark;
        public bool outlineMark;
        public bool modifyParam;
    }

    #endregion

    #region 界面语言

    /// <summary>
    /// CultureLanguageString is the specific culture of the UI culture that the program starts in:
    /// the Chinese that Language ▸ Chinese saves ("zh-Hans") reads "zh-CN", "en-US" stays "en-US".
    /// </summary>
    public static class CGlobalDataManager
    {
        public static string CultureLanguageString
        {
            get { return CultureInfo.CreateSpecificCulture(CultureInfo.CurrentUICulture.Name).Name; }
        }
    }

    #endregion
}
