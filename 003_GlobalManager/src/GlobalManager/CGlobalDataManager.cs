#region  引用

using System;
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

    public enum UserType
    {
        Administrator = 0,
        NomalUser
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
            Int64 SecondTime = lTime / 1000;
            return SecondTime;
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
}
