/*
 * Holds process-wide state as public static fields that any code reads and writes directly, and
 * defines the serializable settings classes. _SystemParam is the shared SystemParamStruct
 * instance. SystemParamClass saves and loads that type as one binary file, so all its fields,
 * nested objects included, travel together. The two static methods add or remove the executable
 * under the machine-wide Run registry key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.IO; //数据流操作
using Microsoft.Win32; //获取注册表信息

namespace GlobalManager
{
    [Serializable]
    public class HM_GlobalData
    {
        /// <summary>
        /// Binary serialization does not write static fields, so these counters and the other
        /// statics restart from their initial values on each run instead of being saved with the
        /// settings.
        /// </summary>
        public static UInt32 m_uShapeID = 0;
        public static UInt32 m_uObjectIDCounter = 0;

        /// <summary>
        /// Created with the parameterless constructor, which leaves m_laserSet null in this
        /// instance.
        /// </summary>
        public static SystemParamStruct _SystemParam = new SystemParamStruct();//声明一个结构体

        public static double m_fDrawBoxArea = 65;//机器行程可绘制区域

        public static bool bLayerBoxCalibing = false;//是否在标刻区域校正

        public static int m_SetPosStyle = 0;//设置图形参考点模式 （0 文字对象中心，机器原点 0；1 文字左下角，机器原点 0；2 文字对象中心 ，机器中心；3 文字对象左下角 ，机器中心）

        public static bool m_bOpenNewDoc = false;//是否加载图形文件

        public static bool m_bIsFlyModel = false;//是否是飞行打标模式,即使用振镜头进行标刻图形（FALSE 飞行振镜头；TRUE 振镜头）

        public static int nWorkMdel = 0;//工作模式（0 在线操作模式；1 离线操作模式；2 网络操作模式()）

        public static bool bProximityPoints = false;//设置闭合图形标刻结束点 （TRUE 将图形标刻的终点设为相邻点；FALSE 将图形标刻终点设为图形起点）

        public static float fSoftwareVision = 1; //系统版本

        public static uint nDradefenMpMaxPower = 65535;
        public static uint nNormalMaxPower = 1023;

        public static bool bUseDog = false; //是否使用加密锁

        public static int workmode = 1;//打标机工作模式（1代表激光笔模式存在过板传送带，0表示内置光源二维码扫描存在过板传送带、2表示视觉定位振镜扫描不存在过板机构）

        public static float nCopyAgainX = 0;//二次拷贝偏移距离
        public static float nCopyAgainY = 0;

        public static bool bMap = false;
        public static bool bMapFinished = false;
        public static PointF[] MapPoos_2D = new PointF[2];
        public static PointF[] MapPoos_3D = new PointF[2];
        public static bool BDisplay3DPicTo2DView = true;
        public static bool MulAxisDebugEnable = false;


        public static float nArrayX = 0;//二次拷贝偏移距离
        public static float nArrayY = 0;
        public static int nArrayRow = 1;
        public static int nArrayColumn = 1;
        public static float nArrayAngle = 0;


        /// <summary>
        /// Writes the executable path as a value under the Run key of HKEY_LOCAL_MACHINE, which
        /// Windows reads at logon to start programs. CreateSubKey opens the key if it exists and
        /// creates it otherwise. Writing to that hive needs administrator rights, so for a standard
        /// user the call throws.
        /// </summary>
        public static void EnableAutoStart()
        {
            string path = Application.ExecutablePath;
            RegistryKey rk = Registry.LocalMachine;
            RegistryKey rk2 = rk.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
            rk2.SetValue("JcShutdown", path);
            rk2.Close();
            rk.Close();
        }

        //关闭开启启动
        public static void DisableAutoStart()
        {
            string path = Application.ExecutablePath;
            RegistryKey rk = Registry.LocalMachine;
            RegistryKey rk2 = rk.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
            // false means no exception when the value is already absent, so disabling twice is
            // harmless.
            rk2.DeleteValue("JcShutdown", false);
            rk2.Close();
            rk.Close();
        }
    }

    /// <summary>
    /// Every instance field is saved by binary serialization. Field initializers and the
    /// constructor do not run when an object is deserialized, so a loaded object takes its values
    /// only from the file. A field added later is missing from older files, and binary
    /// deserialization rejects missing fields unless they are marked optional. Read_PreferenceData
    /// then falls back to the backup and, failing that, to defaults.
    /// </summary>
    [Serializable]
    public class SystemParamStruct
    {
        /// <summary>
        /// Not initialised here. Read_PreferenceData sets it on the defaults it builds, while a
        /// loaded file supplies its own value.
        /// </summary>
        public Laser_Set m_laserSet;

        //打开时首先加载此界面
        public bool bUnit = true; //true 公制，false英制
        public bool bAutoStartEnable = false;//开机启动
        public int m_fError = 5; //对点保护位置误差

        public float m_TrimmingStep = 1f;//步进偏移距离
        public SystemParamStruct()
        {

        }

        //标刻区尺寸校正界面
        public double m_MarkWidth = 110; // 图形标刻区域长度  锁定区域大小  X mm
        public double m_MarkHeight = 110; // 图形标刻区域宽度  锁定区域大小  Y mm
        public int m_Horizontal = 10;    // 图形绘制边界格线 行列数
        public int m_Vertical = 10;     //

        public double m_3DArea = 110;
        public int m_Horizontal3D = 10;

        public float m_GridSpace = 10;//鼠标带磁性间距


        //绘图环境设置界面

        public bool bUintCheck = true;
        public bool bOutLightLevel = true; //能量显示
        public bool bPowerUnit = true; //能量显示单位
        public bool m_TransformEnable = false;  //图形变换计算，为FALSE时不进行图形变形处理
        public float m_X_Offset = 0;//图形X方向偏移
        public float m_Y_Offset = 0;//系统Y方向偏移
        public float m_Z_Offset = 0;//系统Z方向偏移
        public float m_RotationAngle = 0;//图形旋转角度
        public float m_RotationRefX = 0;//图形旋转轴心X
        public float m_RotationRefY = 0;//图形旋转轴心Y

        public int m_SafeDoor_Save = 0;//红蓝激光点开关（0表示关，1开）

        public int m_TouchNumValid = 1;//O触发电平控制标志（最高 4位）
        public int m_TouchDelayms = 0;//接触检测延时(MS)，小于0表示不使用触位响应
        public int m_TouchMode = 1;//触碰识别方式（0关闭、1触位响应、2驱动器报警触发响应、3外部输入要求）

        public bool bAutoAxisXYZjumpSpeed = false;//轴独(联)立跳转运动速率

        public int m_TreatySelect = 0;//协议号（最低字节）10
        public float m_LineLength = 2;//最小标刻线段长度
        public float m_Accept_error = 20f;//坐标验收的误差
        public int m_TreatyValue = 16778497;//绘制的图形颜色转协议转换

        public int m_Waveform = 0;//波形

        public int m_Version = 0;//软件版本

        public float m_3DStep = 1;//3D轨迹的步进偏移距离
        public int m_WaitTimeZ = 0;//到达软件原点的时间间隔

        public bool bUseFtheta = false; //5X、10X镜头使用Ftheta,减少失真

        public bool bJumpBasePosZ = false;//Z轴回机械或软件原点


        public int m_location = 4;//A定原点，最先上机械原点

        public int m_UDMSaveMode = 2; //UDM保存模式 m_UDMSaveMode;//2 流畅模式，3 兼容模式
        public bool bBoxCalibZ = false;  //标刻区校正不开沿切深度校正

        public int m_OutSignalStand = 10;//信号电平读取脉宽阈值 10us以上算高电平
        public int m_stopLocation = 0;

        public float m_3DGridGap = 0.5f;//三维绘制网格间距
        public bool CutOverrange3DPoint = false;//超幅面标刻


        #region 激光电源配置
        public bool MarkPointEnable = false;
        public float MarkPointTime = 1;
        #endregion

        public string nSysFreeTime = "";

        #region  脉冲尖峰辅助功能
        public bool SpeedChangeEnable = false;
        public float SpeedChangeK = 0;
        #endregion


        #region 电源设备
        public bool AutoConnectCard = true;
        public bool MarkRecycleByLayer = true;
        public LaserType CurrentLaserType = LaserType.IPG;
        public bool TriggerEnable = false;
        public bool SelectMarkEnable = false;
        public float IdlePower = 0;
        public string IPAdress = "172.18.34.227";
        public float MarkExtendLen = 0;
        public float JumpExtendLen = 2;
        public bool PowerChangeEnable = false;
        public float PowerChangeDelay = 0;
        public float PowerChangeLen = 0;
        public float PolygonPower = 0;
        #endregion

        #region 配置管理
        /// <summary>
        /// Color is a serializable struct, so it is saved with the rest of the settings.
        /// </summary>
        public Color Cur3DShapeColor = Color.FromArgb(234, 234, 255);
        public bool SignalMarkDefaultIO = true;
        public float bDisResolution = 1;
        public bool LaserAlarmEnable = false;
        public int LaserStatusValue = 0;
        #endregion

        #region 振镜参数
        public bool GalvoCloseEnable = false;
        public int GalvoType = 0;
        public int FollowErrorMax = 200;
        public int FollowErrorCount = 1000;
        #endregion

        #region 传输设备
        public bool PltConnectEnable = false;
        #endregion

        public int PowerDelay = 0;
        #region 泊松设备
        public bool PsoEnable = false;
        public int PsoPulseCount = 0;
        public int PackLineCount = 15000;
        public bool VariablePolygonDelay = false;
        public bool VariablePolygonDelayLaserOff = false;
        public int PolygonDelayMinLaserOnTime = 10;// 变延时拐角的最短出光时间
        #endregion

        #region 最小跳转
        public int MinJumpDelayTime = 0;
        public float MinJumpLen = 0;
        public bool FourQuadCalEnable = false;
        #endregion

        #region MOPA激光装备
        public bool SkyWritingNewEnable = false;
        public int SkyMode = 1;
        public float SkyUniformLen = 0;
        public float SkyAccLen = 0;
        public float SkyAngleLimit = 150;
        public int SkyDelay = 0;

        public bool SkyWritingEnableRTC = false;
        public int SkyModeRTC = 1;
        #endregion

        #region 首脉宽设备
        public int Nprev = 0;
        public int Npost = 0;
        #endregion

        #region 拉丝设备
        public float GuidScaleX = 100;
        public float GuidScaleY = 100;
        public float GuidOffsetX = 0;
        public float GuidOffsetY = 0;
        #endregion
        public bool ReadStopInput = false;
        #region 激光装备
        public bool TxtRepeatEnable = false;

        public bool FirstPulseWidthEnable = false;
        public float FirstPulseWidth = 0.01F;
        public float FirstPulseWidthIncrement = 0.01F;
        public float PolygonAngleLimit = 0.88F;
        #endregion


        /// <summary>
        /// Created by the initializer for new objects. Every object reachable from this class is
        /// serialized with it, so the nested class must also carry [Serializable].
        /// </summary>
        public EZCADPara EzcadPara = new EZCADPara();

        public int DisplayMode3D = 0;//3D显示模式



    }
    /// <summary>
    /// Saved as part of SystemParamStruct; all three flags default to false.
    /// </summary>
    [Serializable]
    public class EZCADPara
    {
        public bool ShowMarkDlgEnable = false;
        public bool StopMarkEnable = false;
        public bool ResetMarkCountEnable = false;
    }
}
