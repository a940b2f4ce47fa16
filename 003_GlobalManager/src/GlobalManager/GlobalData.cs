/*
 * Holds the program's shared settings and records: laser parameter sets saved one per file and
 * reloaded with a backup fallback, fly-mark settings kept in static fields and saved through a
 * serializable snapshot, and static flags for vision, testing, devices and coded marking. Every
 * load and save here runs BinaryFormatter over files under the application base directory.
 * FlyMarkData keeps the live values in statics. FlyMarkDataSave copies them in with SetValue
 * before FlyConfig.dat is written, and copies them back out with GetValue after it is read.
 * StatusMessage turns a SafetyStatus value into display text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;


namespace GlobalManager
{
    #region DefaultMarkParemeterStruct
    /// <summary>
    /// Marked serializable because saveLaser, openExistsLaser and DeepCopy all pass instances
    /// through BinaryFormatter, which needs every field type, LaserPropritesStruct and LaserType
    /// included, to be serializable as well.
    /// </summary>
    [Serializable]//将类可以序列化
    public class DefaultMarkParemeterStruct
    {
        /// <summary>
        /// One lock shared by saveLaser and openExistsLaser across all instances, so a save and a
        /// load in this process never overlap; being static, it is not part of the serialized data.
        /// </summary>
        static object obj = new object();

        public string m_unitName;//坐标系名称
        public string m_laserName;//激光器名称
        public string m_materialString;//材质名称
        public string m_processString;//加工
        public string m_profileName;//轮廓名称
        public string m_imageByteString;//轮廓图片
        public string m_descriptionString;//加工描述
        public System.Drawing.Color m_penColor;//笔颜色
        public bool m_bUseParentSetting;//子图形使用父轮廓设置
        public bool m_bUseProfileSetting;//图形使用轮廓设置
        public LaserPropritesStruct m_LaserPropritesStruct;//激光器参数设置
        /// <summary>
        /// The constructor does not set this, so it holds the enum's zero value until assigned;
        /// saveLaser names the file after it, so two sets with the same type share one file and the
        /// later save replaces the earlier one.
        /// </summary>
        public LaserType m_laserType;//激光类型

        /// <summary>
        /// Sets every string to empty rather than null, the unit to millimetres and the pen to
        /// opaque black, and creates a fresh laser parameter object so a new instance never has a
        /// null nested field.
        /// </summary>
        public DefaultMarkParemeterStruct()
        {
            m_unitName = "毫米";
            m_laserName = "";
            m_materialString = "";
            m_processString = "";
            m_profileName = "";
            m_imageByteString = "";
            m_descriptionString = "";
            m_penColor = System.Drawing.Color.FromArgb(0, 0, 0);//将颜色设为黑色
            m_bUseParentSetting = false;
            m_bUseProfileSetting = false;
            m_LaserPropritesStruct = new LaserPropritesStruct();
        }

        /// <summary>
        /// Writes one parameter set to LaserInfo\T.laser under the base directory, where T is what
        /// m_laserType prints as; failures are logged and shown in a message box, not thrown, so
        /// the caller gets no signal that the save failed.
        /// </summary>
        static public void saveLaser(DefaultMarkParemeterStruct laser)
        {
            lock (obj)
            {
                FileStream fs = null;
                try
                {
                    // The LaserInfo folder must already exist; FileStream does not create folders,
                    // so a missing folder ends in the catch block.
                    string name = AppDomain.CurrentDomain.BaseDirectory + @"LaserInfo\" + laser.m_laserType.ToString() + ".laser";

                    if (File.Exists(name))
                    {
                        File.Delete(name);
                    }
                    // WriteThrough together with Flush(true) asks the OS to write through its
                    // cache to the device before the stream is closed.
                    fs = new FileStream(name, FileMode.Create, FileAccess.Write, FileShare.None, 10240, FileOptions.WriteThrough);
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(fs, laser);
                    fs.Flush(true);
                    fs.Close();

                }
                catch (Exception err)
                {
                    // The stream is still null when the failure came before it opened, for example
                    // from a missing folder.
                    if (fs != null)
                        fs.Close();
                    CGlobalDataManager.Loginfo.WriteLoginfo("saveLaser Error:" + err.ToString());
                    MessageBox.Show("saveLaser Error:" + err.ToString());
                }
            }
        }

        /// <summary>
        /// Loads every .laser file in LaserInfo in the order Directory.GetFiles returns them; after
        /// each good read it copies that file to a backup beside it, so a later unreadable copy can
        /// fall back on the last one that read correctly. If the folder cannot be listed, an empty
        /// list comes back.
        /// </summary>
        static public List<DefaultMarkParemeterStruct> openExistsLaser()
        {
            lock (obj)
            {
                List<DefaultMarkParemeterStruct> list = new List<DefaultMarkParemeterStruct>();
                Stream stream = null;
                try
                {
                    string path = AppDomain.CurrentDomain.BaseDirectory + "LaserInfo";
                    string[] files = Directory.GetFiles(path);
                    foreach (string name in files)
                    {
                        // Lowercasing lets .LASER match too; backups end in .laser1, which
                        // Path.GetExtension returns as is, so they are never loaded as entries of
                        // their own.
                        string fileExtension = Path.GetExtension(name).ToLower();
                        if (fileExtension == ".laser")
                        {
                            try
                            {
                                // File.Open with only a mode asks for read-write access and no
                                // sharing, so a file another process holds open fails here and
                                // goes to the backup path.
                                stream = File.Open(name, FileMode.Open);
                                BinaryFormatter bf = new BinaryFormatter();
                                DefaultMarkParemeterStruct file = (DefaultMarkParemeterStruct)bf.Deserialize(stream);
                                // Closed before the copy below, so File.Copy reads a file this
                                // method no longer holds open.
                                stream.Close();
                                list.Add(file);

                                // The backup name is the full name plus 1, e.g. LaserInfo\T.laser
                                // becomes LaserInfo\T.laser1; it is refreshed only after the main
                                // file deserialized, so it holds the last version that read
                                // correctly.
                                string backupName = name + "1";
                                if (File.Exists(backupName))
                                {
                                    File.Delete(backupName);
                                }
                                File.Copy(name, backupName);

                                Thread.Sleep(1);
                            }
                            catch (Exception err)
                            {
                                if (stream != null)
                                    stream.Close();
                                // Falls back to the backup; if that is missing or unreadable too,
                                // the exception leaves the loop for the outer catch, so the list
                                // returned holds only the sets read before it.
                                string backupName = name + "1";
                                stream = File.Open(backupName, FileMode.Open);
                                BinaryFormatter bf = new BinaryFormatter();
                                DefaultMarkParemeterStruct file = (DefaultMarkParemeterStruct)bf.Deserialize(stream);
                                stream.Close();
                                list.Add(file);
                            }
                        }
                    }

                }
                catch (Exception err)
                {
                    // Shows the error and still returns whatever was loaded so far; unlike
                    // saveLaser, nothing is written to the log here.
                    if (stream != null)
                        stream.Close();
                    MessageBox.Show("openExistsLaser error:" + err.ToString());
                }
                return list;
            }
        }

        /// <summary>
        /// Returns the laser name, so any text conversion of a set, such as string concatenation,
        /// shows that name instead of the type name.
        /// </summary>
        public override string ToString()
        {
            return m_laserName;
        }
        ///<summary>
        ///深复制所有数据到类DefaultMarkParemeterStruct。
        ///</summary>
        public DefaultMarkParemeterStruct DeepCopy()
        {

            DefaultMarkParemeterStruct rs = new DefaultMarkParemeterStruct();
            // Round-trips the whole object graph through an in-memory BinaryFormatter, so the
            // nested LaserPropritesStruct is copied too and edits to the copy do not reach this
            // instance.
            MemoryStream mem = new MemoryStream();
            // The null selector means no serialization surrogates; the Clone context tells any
            // serialization callbacks that this pass is an in-memory copy.
            BinaryFormatter ser = new BinaryFormatter(null,
            new System.Runtime.Serialization.StreamingContext
            (System.Runtime.Serialization.StreamingContextStates.Clone));
            ser.Serialize(mem, this);
            // Rewinds to the start; without it Deserialize would read from the end of the stream
            // and fail.
            mem.Seek(0, SeekOrigin.Begin);
            rs = (DefaultMarkParemeterStruct)ser.Deserialize(mem);
            mem.Close();
            return rs;
        }
    }
    #endregion

    #region 脚踏输入参数
    /// <summary>
    /// Foot-pedal trigger settings; a new instance triggers once, with no delay, on the left pedal
    /// (0).
    /// </summary>
    public class FootTouchParameter
    {
        public uint nTimesValid = 1;//触发次数
        public uint nDelay = 0; //触发后延时输出时间
        public int nIOTrigger = 0;// IO触发  0左脚踏 1右脚踏
    }
    #endregion

    #region 设备设置
    /// <summary>
    /// Plain holder for one device's IP value, index and name; none of them is checked on set.
    /// </summary>
    public class DeviceInfo
    {
        private uint m_nIPValue;
        private int m_nIndex;
        private string m_sDeviceName;

        public uint IPValue
        {
            get { return m_nIPValue; }
            set { m_nIPValue = value; }
        }
        public int Index
        {
            get { return m_nIndex; }
            set { m_nIndex = value; }
        }
        public string DeviceName
        {
            get { return m_sDeviceName; }
            set { m_sDeviceName = value; }
        }
    }

    #endregion

    #region 设备列表事件类
    public class UpdateDeviceListEventArgs : EventArgs
    {
        public List<DeviceInfo> m_DeviceInfo;
        /// <summary>
        /// Keeps the caller's list reference without copying, so handlers see any later change made
        /// to that list.
        /// </summary>
        public UpdateDeviceListEventArgs(List<DeviceInfo> info)
        {
            this.m_DeviceInfo = info;
        }
    }
    #endregion

    #region 视觉管理
    //视觉矫正
    public class VisionModuleData
    {
        /// <summary>
        /// Public as well as wrapped by SetVisionAuthority and GetVisionAuthority, so it can also
        /// be changed directly; both paths touch this one process-wide flag.
        /// </summary>
        public static bool bAuthorty_Vision = false;
        public static bool m_GetTemplate = false;
        public VisionModuleData()
        {
        }
        public static void SetVisionAuthority(bool bTransVisionAuthority)
        {
            bAuthorty_Vision = bTransVisionAuthority;
        }
        public static bool GetVisionAuthority()
        {
            return bAuthorty_Vision;
        }
        //视觉矫正（模拟定位）数据
        public static System.Drawing.RectangleF Rect_Template = new RectangleF();
        /// <summary>
        /// Both stay null until some code assigns a bitmap, so readers need a null check first.
        /// </summary>
        public static System.Drawing.Bitmap tmp_Template1 = null;
        public static System.Drawing.Bitmap tmp_Capture1 = null;
    }
    #endregion

    #region 测试使用
    /// <summary>
    /// Process-wide flags and counters, starting at false and zero.
    /// </summary>
    public class TestData
    {
        public static bool bAuthory_SavePic = false;
        public static UInt32 ReNum = 0;
        public static UInt32 BgNum = 0;
        public static bool isSavePic = false;
        public static UInt32 PicNum = 0;
    }
    #endregion
    #region GlobalData数据
    public class StatusMessage
    {
        /// <summary>
        /// Maps each listed SafetyStatus to its display text; any value without a case, including
        /// one added to the enum later, falls through to the empty string.
        /// </summary>
        public static string GetMessage(SafetyStatus status)
        {
            string retMessage = "";
            switch (status)
            {
                case SafetyStatus.Default:
                    retMessage = "系统正常";
                    break;
                case SafetyStatus.EmergencyStop:
                    retMessage = "急停报警";
                    break;
                case SafetyStatus.SafetyDoor:
                    retMessage = "安全门打开";
                    break;
                case SafetyStatus.LockLaserOn:
                    retMessage = "锁光";
                    break;
                case SafetyStatus.LaserOn:
                    retMessage = "出光中";
                    break;
                case SafetyStatus.LaserOnError:
                    retMessage = "定点出光报警";
                    break;
                case SafetyStatus.XInitializeAlarm:
                    retMessage = "X电机初始化报警";
                    break;
                case SafetyStatus.YInitializeAlarm:
                    retMessage = "Y电机初始化报警";
                    break;
                case SafetyStatus.XEncoderAlarm:
                    retMessage = "X电机编码器报警";
                    break;
                case SafetyStatus.YEncoderAlarm:
                    retMessage = "Y电机编码器报警";
                    break;
                case SafetyStatus.XConnectAlarm:
                    retMessage = "X电机拔线报警";
                    break;
                case SafetyStatus.YConnectAlarm:
                    retMessage = "Y电机拔线报警";
                    break;
                case SafetyStatus.XHomeAlarm:
                    retMessage = "X电机回零报警";
                    break;
                case SafetyStatus.XFollowAlarm:
                    retMessage = "X电机跟随误差报警";
                    break;
                case SafetyStatus.YHomeAlarm:
                    retMessage = "Y电机回零报警";
                    break;
                case SafetyStatus.XTemperAlarm:
                    retMessage = "X电机温度报警";
                    break;
                case SafetyStatus.YTemperAlarm:
                    retMessage = "Y电机温度报警";
                    break;
                case SafetyStatus.XCurrentAlarm:
                    retMessage = "X电机电流报警";
                    break;
                case SafetyStatus.YCurrentAlarm:
                    retMessage = "Y电机电流报警";
                    break;
                case SafetyStatus.YFollowAlarm:
                    retMessage = "Y电机跟随误差报警";
                    break;
                case SafetyStatus.FollowAlarm:
                    retMessage = "电机跟随误差报警";
                    break;
                case SafetyStatus.GalvoInitializeAlarm:
                    retMessage = "振镜初始化失败";
                    break;
                case SafetyStatus.GalvoStatusNoConnect:
                    retMessage = "方头状态线未连接";
                    break;
                case SafetyStatus.SystemAlarm:
                    retMessage = "系统内部报警";
                    break;
                case SafetyStatus.TransferAlarm:
                    retMessage = "传输异常";
                    break;

            }
            return retMessage;
        }
    }
    #endregion
        #region 转台信息
    /// <summary>
    /// Serializable because FlyMarkDataSave holds one as a field, and BinaryFormatter fails on any
    /// field type that is not.
    /// </summary>
    [Serializable]
    public class RotatePara
    {
        public int PulseNum = 10000;
        public int RotateSpeed = 50;
        public int AcceleraSpeed = 1000;
        public float PartSize = 5;
        public float Diameter = 100;
        public bool MoveZeroEnable = true;
        public bool ReverseEnable = false;
        public float WaitDelay = 0.0f;
    }
    #endregion
    #region 外部设备
    /// <summary>
    /// Serializable for the same reason as RotatePara: FlyMarkDataSave stores it and goes through
    /// BinaryFormatter.
    /// </summary>
    [Serializable]
    public class OutDevicePara
    {
        public int Type = 0;
        public string IPAdress = "127.0.0.1";
        public int ServerPort = 8001;
    }
    #endregion
    #region 四轴参数
    /// <summary>
    /// Serializable so FlyMarkDataSave can store it; the initial values are defaults for a new
    /// instance, and OpenFlyConfig replaces the whole object with the one read from FlyConfig.dat.
    /// </summary>
    [Serializable]
    public class FourAxisPara
    {
        public float m_MulAxiSprecisionX = 2.0f;
        public float m_MulAxiSprecisionY = 2.0f;
        public int m_DelayCompensate = 11;
        public int m_mmToPulse = 500;
        public int m_mmToPulseZ = 500;
        public int XFeedBackEnable = 0;
        public int YFeedBackEnable = 0;
        public int PlusMode = 0;
        public int ZPlusMode = 0;
        public int XDirectionReverse = 0;
        public int YDirectionReverse = 0;
        public float FilteringF = 3.0f;
        public float SortRegion = 20.0f;
        public float SortRegionY = 20.0f;
        public int SortStyle = -1;
        public bool SortXFirst = true;
        public int AxisJumpV = 200;
        public int AxisFlyMarkV = 100;
        public int AxisFlyJumpV = 100;
        public bool XYAxisChange = false;
        public int ChangeLineSpeed = 200;
        public int Acceleration = 200;
        public int JumpAcceleration = 200;
        public int AxisStartSpeed = 100;
        public int AxisJumpPluseSpeed = 500;
        public float PSOPowerK = 0.0f;
        public int PSOLength = 10;
        public float CutError = 0.0f;
        public bool CutEnable = false;
        public float JumpFirstLength = 0.0f;
        public float MarkFirstLength = 0.0f;
        public bool DoubleFlyEnable = true;
        public bool AxisMoveZero = true;
        public float FlyLen = 0.0f;
        public bool SortEnable = false;
        public float FlyBuffLen = 0.5f;
        public int RowCut = 1;
        public int ColumCut = 1;
        public int TypeS = 0;
        public float Dislocation = 0;
        public int Z1DirectionReverse = 0;
        public int Z2DirectionReverse = 0;
        public int SplitCount = 1;
        public float MarkLineStartLen = 0.0f;
        public float MarkLineLen = 0.0f;
        public float MarkLineAngle = 0.0f;
        public float MarkLineOffX = 0.0f;
        public float MarkLineOffY = 0.0f;
        public bool MarkLineMoveY = true;
    }
    #endregion
    #region 飞行打标数据
    /// <summary>
    /// Live fly-mark settings kept in statics, so one copy is shared by the whole process;
    /// BinaryFormatter writes no statics, which is why saving and loading go through
    /// FlyMarkDataSave.
    /// </summary>
    public class FlyMarkData
    {
        public static int m_nFlyMarkMode = 0;
        public static int m_nFlyMarkDirec = 0;
        public static int m_nCoordinateReserve = 0;
        public static int m_nIOTrigger = 0;
        public static float m_fPipelineSpeed = 0.0f;
        public static float m_fEncorderDiameter = 0.0f;
        public static int m_nEncordLineCount = 0;
        public static UInt32 m_nEncordPosition = 0;
        public static float m_fMarkSpace = 0.0f;
        public static int m_nStatue = 0;
        public static MarkMode m_MarkModeSelect = MarkMode.GeneralMarkMode;
        public static bool m_bIOTriggerEnable = false;
        public static double dAngle = 0.0;
        public static bool m_OutMachineEnable = false;
        public static bool m_SameDistanceMarkEnable = false;
        public static bool m_bRealRefresh = false;
        public static UInt32 n_TriggerDelayTime = 0;
        public static float m_leadLength = 0.5f;
        public static float m_SpeedLimit = 0.5f;

        /// <summary>
        /// GetValue swaps in the deserialized objects, so code that kept an earlier reference still
        /// holds the old object after OpenFlyConfig.
        /// </summary>
        public static RotatePara rotatePara = new RotatePara();
        public static OutDevicePara OutDevice = new OutDevicePara();
        public static FourAxisPara FourAxis = new FourAxisPara();

        /// <summary>
        /// Snapshots the statics, then writes FlyConfig.dat under the base directory; any error is
        /// only shown in a message box.
        /// </summary>
        public static void SaveFlyConfig()
        {
            try
            {
                FlyMarkDataSave save = new FlyMarkDataSave();
                // Must run before Serialize; otherwise the snapshot's field defaults, not the
                // current settings, are written.
                save.SetValue();

                string name = AppDomain.CurrentDomain.BaseDirectory + @"FlyConfig.dat";

                if (File.Exists(name))
                {
                    File.Delete(name);
                }
                FileStream fs = new FileStream(name, FileMode.Create, FileAccess.Write, FileShare.None, 10240, FileOptions.WriteThrough);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, save);
                fs.Flush(true);
                fs.Close();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString());
            }
        }

        /// <summary>
        /// Reads FlyConfig.dat and pushes its values into the statics with GetValue; if the file is
        /// missing or cannot be deserialized, GetValue is never reached, the statics keep their
        /// current values and a message box shows the error.
        /// </summary>
        public static void OpenFlyConfig()
        {
            try
            {
                string name = AppDomain.CurrentDomain.BaseDirectory + @"FlyConfig.dat";
                Stream stream = File.Open(name, FileMode.Open);
                BinaryFormatter bf = new BinaryFormatter();
                FlyMarkDataSave file = (FlyMarkDataSave)bf.Deserialize(stream);
                file.GetValue();
                stream.Close();

            }
            catch (Exception err)
            {
                MessageBox.Show("OpenFlyConfig Error" + err.ToString());
            }
        }
    }

    /// <summary>
    /// Instance mirror of each FlyMarkData static, so the settings can pass through
    /// BinaryFormatter; a new static needs a matching field here and a line in both SetValue and
    /// GetValue, or it is neither saved nor restored.
    /// </summary>
    [Serializable]
    public class FlyMarkDataSave
    {
        private int m_nFlyMarkMode = 0;
        private int m_nFlyMarkDirec = 0;
        private int m_nCoordinateReserve = 0;
        private int m_nIOTrigger = 0;
        private float m_fPipelineSpeed = 0.0f;
        private float m_fEncorderDiameter = 0.0f;
        private int m_nEncordLineCount = 0;
        private UInt32 m_nEncordPosition = 0;
        private float m_fMarkSpace = 0.0f;
        private int m_nStatue = 0;
        private MarkMode m_MarkModeSelect = MarkMode.GeneralMarkMode;
        private bool m_bIOTriggerEnable = false;
        private double dAngle = 0.0;
        private bool m_OutMachineEnable = false;
        private bool m_SameDistanceMarkEnable = false;
        private bool m_bRealRefresh = false;
        private UInt32 n_TriggerDelayTime = 0;
        private float m_leadLength = 0.5f;
        private float m_SpeedLimit = 0.5f;

        private RotatePara rotatePara = new RotatePara();
        private OutDevicePara outDevice = new OutDevicePara();
        private FourAxisPara fourAxis = new FourAxisPara();

        /// <summary>
        /// Copies each static into its matching field, one to one.
        /// </summary>
        public void SetValue()
        {
            m_nFlyMarkMode = FlyMarkData.m_nFlyMarkMode;
            m_nFlyMarkDirec = FlyMarkData.m_nFlyMarkDirec;
            m_nCoordinateReserve = FlyMarkData.m_nCoordinateReserve;
            m_nIOTrigger = FlyMarkData.m_nIOTrigger;
            m_fPipelineSpeed = FlyMarkData.m_fPipelineSpeed;
            m_fEncorderDiameter = FlyMarkData.m_fEncorderDiameter;
            m_nEncordLineCount = FlyMarkData.m_nEncordLineCount;
            m_nEncordPosition = FlyMarkData.m_nEncordPosition;
            m_fMarkSpace = FlyMarkData.m_fMarkSpace;
            m_nStatue = FlyMarkData.m_nStatue;
            m_MarkModeSelect = FlyMarkData.m_MarkModeSelect;
            m_bIOTriggerEnable = FlyMarkData.m_bIOTriggerEnable;
            dAngle = FlyMarkData.dAngle;
            m_OutMachineEnable = FlyMarkData.m_OutMachineEnable;
            m_SameDistanceMarkEnable = FlyMarkData.m_SameDistanceMarkEnable;
            m_bRealRefresh = FlyMarkData.m_bRealRefresh;
            n_TriggerDelayTime = FlyMarkData.n_TriggerDelayTime;
            m_leadLength = FlyMarkData.m_leadLength;
            m_SpeedLimit = FlyMarkData.m_SpeedLimit;
            // Reference copies: the snapshot shares these three objects with FlyMarkData, so
            // serialization writes their state as it is when Serialize runs.
            rotatePara = FlyMarkData.rotatePara;
            outDevice = FlyMarkData.OutDevice;
            fourAxis = FlyMarkData.FourAxis;
        }

        /// <summary>
        /// Writes each field back into its static, the reverse of SetValue; call it only on a
        /// snapshot that came from a load or from SetValue.
        /// </summary>
        public void GetValue()
        {
            FlyMarkData.m_nFlyMarkMode = m_nFlyMarkMode;
            FlyMarkData.m_nFlyMarkDirec = m_nFlyMarkDirec;
            FlyMarkData.m_nCoordinateReserve = m_nCoordinateReserve;
            FlyMarkData.m_nIOTrigger = m_nIOTrigger;
            FlyMarkData.m_fPipelineSpeed = m_fPipelineSpeed;
            FlyMarkData.m_fEncorderDiameter = m_fEncorderDiameter;
            FlyMarkData.m_nEncordLineCount = m_nEncordLineCount;
            FlyMarkData.m_nEncordPosition = m_nEncordPosition;
            FlyMarkData.m_fMarkSpace = m_fMarkSpace;
            FlyMarkData.m_nStatue = m_nStatue;
            FlyMarkData.m_MarkModeSelect = m_MarkModeSelect;
            FlyMarkData.m_bIOTriggerEnable = m_bIOTriggerEnable;
            FlyMarkData.dAngle = dAngle;
            FlyMarkData.m_OutMachineEnable = m_OutMachineEnable;
            FlyMarkData.m_SameDistanceMarkEnable = m_SameDistanceMarkEnable;
            FlyMarkData.m_bRealRefresh = m_bRealRefresh;
            FlyMarkData.n_TriggerDelayTime = n_TriggerDelayTime;
            FlyMarkData.m_leadLength = m_leadLength;
            FlyMarkData.m_SpeedLimit = m_SpeedLimit;
            // A null stored for any of the three parameter objects is replaced with defaults, so a
            // load never leaves FlyMarkData with a null rotatePara, OutDevice or FourAxis.
            if (rotatePara == null)
                rotatePara = new RotatePara();
            FlyMarkData.rotatePara = rotatePara;
            if (outDevice == null)
                outDevice = new OutDevicePara();
            FlyMarkData.OutDevice = outDevice;
            if (fourAxis == null)
                fourAxis = new FourAxisPara();
            FlyMarkData.FourAxis = fourAxis;
        }
    }
    #endregion
    
    #region 电子监管码数据
    /// <summary>
    /// Process-wide settings for the coded-marking data source, database login and code list, all
    /// held in statics and starting from the values below.
    /// </summary>
    public class ElectronicSupervisionCodeMark
    {
        public static DataBaseType eType = DataBaseType.Access2003;
        public static string stFilePath=null;
        public static string stPath = null;
        public static string stImportTxtLoad=null;
        public static string stServer = "127.0.0.1";
        public static string stUserName = "sa";
        public static string stPasswd = "<password>";
        public static int nLimitBitLength = 0;
        public static int nReadRecordNum = 0;

        public static string stCurrectProductCode="80000";
        /// <summary>
        /// Created once when the type loads and starts empty; being static, the same list is seen
        /// by every caller that reads it.
        /// </summary>
        public static List<string> MarkBarCodeList = new List<string>();
        public static int nLimitRecordNum = 0;
        public static bool bLimitRecordEnable = false;

    }
    #endregion 
}
