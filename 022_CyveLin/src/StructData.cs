/*
 * Holds the parameter objects of a laser-marking program and the small helpers around them.
 * LaserParameter and MarkParameter keep laser and galvo values in user units. LaserGalvoParameter
 * bundles them, scales them into the STLaserSetting and STMarkSetting control structures, and
 * deep-copies itself through binary serialization. GlobalData keeps process-wide settings in
 * static fields and persists them to SystemConfig.dat through a GlobalDataSave snapshot; reads go
 * through a binder that limits the types allowed. The other types are calibration parameter
 * containers, a table of calibration area sizes, and a daily text log writer.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;

namespace CyveLin
{
    /// <summary>
    /// Value type with three floats; ToString joins them with commas and adds a percent sign after
    /// the last two, so (1, 50, 80) prints as "1,50%,80%".
    /// </summary>
    [Serializable]
    public struct PowerWave
    {
        public float RealDis;
        public float Distance;
        public float Power;

        public PowerWave(float realDis, float distance, float power)
        {
            RealDis = realDis;
            Distance = distance;
            Power = power;
        }
        

        public override string ToString()
        {
            return RealDis.ToString()+","+Distance.ToString() + "%,"+Power.ToString()+"%";
        }
    }

    ///  <summary>
    ///  定义激光器参数
    ///  <para> nLaserOnDelay /100:1m,/1000:1ms </para>
    ///  <para> nLaserOffDelay / 100:1m,/1000:1ms </para>
    ///  <para> nQDelay / 100d:0.01 us </para>
    ///  <para> Frequency : KHz</para>
    ///  </summary>
    [Serializable]
    public class LaserParameter
    {
        /// <summary>
        /// Delay fields here are in microseconds. ConventSTLaserParameter multiplies them by 100 to
        /// get the 0.01 us units named in the summary.
        /// </summary>
        public float nLaserTotalDelay = 0;
        public float nLaserOnDelay = 150;   // *1 us
        public float nLaserOffDelay = 150;   // *1 us
        public float nFPSLength = 0;
        public float nFPSDelay = 0;
        public float nQDelay = 0;       // *1 us
        public float DutyCycle = 0.5f;          // 占空比
        public float Frequency = 50;          // kHz
        public float StandbyFrequency = 50f;
        public float StandbyDutyCycle = 0.5f;
        /// <summary>
        /// MaxFrequency and MinFrequency are not carried into STLaserSetting by
        /// ConventSTLaserParameter. MaxFrequency also has no initializer, so it starts at 0.
        /// </summary>
        public float MaxFrequency;
        public float MinFrequency = 1;
        public float nLaserPower = 50;

        public int nFPSStart = 0;
        public int nFPSMode = 0;
        public int nQControlMode = 0;
        public int nAnalogMode = 1;
        public int nWaveform = 0;
        public int nFPSTime = 0;
        public int nFPSPower = 0;

        public bool bLaserEnable = true;

        public LaserParameter()
        {
        }

        /// <summary>
        /// Lists eight of the fields as "name=value;" pairs with no separator between pairs. The
        /// FPS, mode and enable fields are left out.
        /// </summary>
        public override string ToString()
        {
            String info = "";
            info += "nLaserOnDelay=" + this.nLaserOnDelay.ToString()+ ";";
            info += "nLaserOffDelay=" + this.nLaserOffDelay.ToString()+ ";";
            info += "nQDelay=" + this.nQDelay.ToString()+ ";";
            info += "DutyCycle=" + this.DutyCycle.ToString()+ ";";
            info += "Frequency=" + this.Frequency.ToString()+ ";";
            info += "StandbyFrequency=" + this.StandbyFrequency.ToString()+ ";";
            info += "StandbyDutyCycle=" + this.StandbyDutyCycle.ToString()+ ";";
            info += "nLaserPower=" + this.nLaserPower.ToString()+ ";";
            return info;
        }
    }

    /// <summary>
    /// 振镜控制相关参数
    /// </summary>
    [Serializable]
    public class MarkParameter
    {
        // 镜头参数
        public int MarkCount = 1;      
        /// <summary>
        /// MarkCount and MaxMarkV stay in this class; ConventSTMarkParameter copies only the other
        /// ten fields.
        /// </summary>
        public int MaxMarkV = 10000;
        public int nMarkV = 500;
        public int nMarkDelay = 0;
        public int nJumpDelay = 0;
        public int nPolygonDelay = 0;
        public int nLeadTime = 0;
        public int nExtendTime = 0;
        public int nXMarkVGate = 10000;
        public int nYMarkVGate = 10000;
        public int nZMarkVGate = 10000;
        public int nJumpSpeed = 1000;

        public MarkParameter()
        {
        }

        /// <summary>
        /// Reports only MarkCount, nMarkV and nJumpSpeed, in the same "name=value;" form as
        /// LaserParameter.ToString.
        /// </summary>
        public override string ToString()
        {
            String info = "";
            info += "MarkCount=" + this.MarkCount.ToString() + ";";
            info += "nMarkV=" + this.nMarkV.ToString() + ";";
            info += "nJumpSpeed=" + this.nJumpSpeed.ToString() + ";";
            return info;
        }
    }


    /// <summary>
    /// 记录矢量打标使用的所有参数
    /// </summary>
    [Serializable]
    public class LaserGalvoParameter : ISerializable
    {
        public string LaserName;
        
        public LaserParameter LaserPara;
        public MarkParameter MarkPara;

        /// <summary>
        /// Creates fresh LaserParameter and MarkParameter objects, so a default instance starts
        /// with the field initializers of those classes.
        /// </summary>
        public LaserGalvoParameter()
        {
            LaserName = "IPG";
            LaserPara = new LaserParameter();
            MarkPara = new MarkParameter();
           
        }

        /// <summary>
        /// Stores both references as given, without copying, and sets no LaserName, so that field
        /// stays null.
        /// </summary>
        public LaserGalvoParameter(
            LaserParameter laserPara,
            MarkParameter markPara
            )
        {
            LaserPara = laserPara;
            MarkPara = markPara;
        }

        /// <summary>
        /// 转换到激光控制结构体
        /// </summary>
        /// <returns></returns>
        public STLaserSetting ConventSTLaserParameter()
        {
            // Builds the laser control structure. Float delays are scaled by 100 and truncated
            // toward zero by the int cast.
            STLaserSetting setting = new STLaserSetting();
            setting.nLaserTotalDelay = (int)(LaserPara.nLaserTotalDelay * 100);
            // With the default 150 us, nLaserOnDelay becomes 15000 in 0.01 us units.
            setting.nLaserOnDelay = (int)(LaserPara.nLaserOnDelay * 100);
            setting.nLaserOffDelay = (int)(LaserPara.nLaserOffDelay * 100);
            setting.nFPSLength = (int)(LaserPara.nFPSLength * 100);
            setting.nFPSDelay = (int)(LaserPara.nFPSDelay * 100);
            setting.nQDelay = (int)(LaserPara.nQDelay * 100);
            // Pulse width is the duty cycle times the period, in 0.01 us units. At 50 kHz and duty
            // 0.5 this is 100000 * 0.5 / 50 = 1000, half of the period of 2000. Frequency and
            // StandbyFrequency must be non-zero for these divisions to give a usable integer.
            setting.nQWidth = (int)(100000 * LaserPara.DutyCycle / LaserPara.Frequency);
            // 100000 / kHz gives the period in 0.01 us units: 50 kHz is a 20 us period, which
            // becomes 2000.
            setting.nQPeriod = (int)(100000 / LaserPara.Frequency);
            setting.nQStandbyWidth = (int)(100000 * LaserPara.StandbyDutyCycle / LaserPara.StandbyFrequency);
            setting.nQStandbyPeriod = (int)(100000 / LaserPara.StandbyFrequency);
            // Maps a 0–100 power value onto 0–1023. The default 50 gives 50 * 1023 / 100 = 511.5,
            // which the cast truncates to 511.
            setting.nLaserPower = (int)(LaserPara.nLaserPower * 1023 / 100);

            // The integer modes and the enable flag are copied unchanged, without scaling.
            setting.nFPSStart = LaserPara.nFPSStart;
            setting.nFPSMode = LaserPara.nFPSMode;
            setting.nQControlMode = LaserPara.nQControlMode;
            setting.nAnalogMode = LaserPara.nAnalogMode;
            setting.nWaveform = LaserPara.nWaveform;
            setting.nFPSTime = LaserPara.nFPSTime;
            setting.nFPSPower = LaserPara.nFPSPower;

            setting.bLaserEnable = LaserPara.bLaserEnable;
            return setting;
        }

        /// <summary>
        /// 转换到振镜控制结构体
        /// </summary>
        /// <returns></returns>
        public STMarkSetting ConventSTMarkParameter()
        {
            // Copies the galvo values one to one with no unit conversion.
            STMarkSetting setting = new STMarkSetting();

            setting.nMarkV = MarkPara.nMarkV;
            setting.nMarkDelay = MarkPara.nMarkDelay;
            setting.nJumpDelay = MarkPara.nJumpDelay;
            setting.nPolygonDelay = MarkPara.nPolygonDelay;
            setting.nLeadTime = MarkPara.nLeadTime;
            setting.nExtendTime = MarkPara.nExtendTime;
            setting.nXMarkVGate = MarkPara.nXMarkVGate;
            setting.nYMarkVGate = MarkPara.nYMarkVGate;
            setting.nZMarkVGate = MarkPara.nZMarkVGate;
            setting.nJumpSpeed = MarkPara.nJumpSpeed;

            return setting;
        }

        /// <summary>
        /// Produces an independent copy by serializing this object into memory and reading it back.
        /// The nested LaserParameter and MarkParameter objects are rebuilt as well, so changing the
        /// copy does not affect the source. The instance created on the first line is replaced by
        /// the deserialized one.
        /// </summary>
        public LaserGalvoParameter DeepCopy()
        {
            LaserGalvoParameter ret = new LaserGalvoParameter();
            MemoryStream memStream = new MemoryStream();
            // The Clone context flag marks this round trip as a copy, not a file save.
            // GetObjectData and the protected constructor handle both cases in the same way.
            BinaryFormatter binFormatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Clone));
            binFormatter.Serialize(memStream, this);
            // Rewinding to the start is required before Deserialize, because Serialize leaves the
            // position at the end of the stream.
            memStream.Seek(0, SeekOrigin.Begin);
            ret = (LaserGalvoParameter)binFormatter.Deserialize(memStream);
            memStream.Close();
            return ret;
        }

        /// <summary>
        /// Deserialization constructor paired with GetObjectData. The three key strings must match
        /// the ones written there, or reading saved data and DeepCopy both fail.
        /// </summary>
        protected LaserGalvoParameter(SerializationInfo info, StreamingContext context)
        {
            LaserName = info.GetString("LaserName");
            LaserPara = (LaserParameter)info.GetValue("LaserPara", typeof(LaserParameter));
            MarkPara = (MarkParameter)info.GetValue("MarkPara", typeof(MarkParameter));
        }
        /// <summary>
        /// Writes exactly three entries. A new field that must survive a copy or save needs a
        /// matching AddValue here and a read in the protected constructor.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("LaserName", LaserName);
            info.AddValue("LaserPara", LaserPara);
            info.AddValue("MarkPara", MarkPara);
        }

        /// <summary>
        /// Returns the name alone, so displaying an instance shows LaserName rather than its
        /// parameters.
        /// </summary>
        public override string ToString()
        {
            return this.LaserName;
        }
    }

    /// <summary>
    /// Process-wide settings held in static fields. Binary serialization does not store static
    /// fields, so saving and loading go through a GlobalDataSave instance that mirrors every field
    /// here.
    /// </summary>
    [Serializable]
    public class GlobalData
    {
        public static int Error = 3;
        public static int MarkArea = 110;
        public static int LineGap = 10;
        public static float MinStep = 1.0f;
        public static float LaserOnAlarmTime = 10.0f;
        public static bool PowerWaveEnable = false;
        public static bool CCDOffsetEnable = true;
        public static String PLCServerIP = "127.0.0.1";
        public static int PLCServerPort = 8001;
        public static int WaitTime = 200;
        public static bool ReRequestEnable = true;
        public static int RequestErrorStyle = 0;            // 0-全消息,1-网络错误,2-内容错误
        public static int DataRequestTimes = 5;
        public static bool RequestAllOffsetData = true;
        public static DateTime LastRenewFilter = new DateTime(2021, 1, 1);
        public static DateTime NextRenewFilter = new DateTime(2021, 1, 1);
        public static bool SkyWritingEnable = false;
        public static float SkyUmax = 0.5f;
        public static bool LowPowerEnable = false;
        public static int EndPositionStyle = 0;
        public static PointF EndPosition = new PointF();

        /// <summary>
        /// Copies the statics into a snapshot, then writes it to SystemConfig.dat in the
        /// application base directory. Any exception is shown in a message box instead of being
        /// rethrown.
        /// </summary>
        public static void SaveSystemConfig()
        {
            try
            {
                 GlobalDataSave globalData = new GlobalDataSave();
                 globalData.SetValue();
                 string filePath = AppDomain.CurrentDomain.BaseDirectory + "SystemConfig.dat";
                 // The existing file is deleted before FileMode.Create opens a new one.
                 if (File.Exists(filePath))
                 {
                     File.Delete(filePath);
                 }
                 Stream stream = File.Open(filePath, FileMode.Create);
                 BinaryFormatter bin = new BinaryFormatter();
                 bin.Serialize(stream, globalData);
                 stream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Reads SystemConfig.dat and copies its values back into the statics. If the file is
        /// missing or cannot be read, the exception is shown in a message box. GetValue is never
        /// reached in that case, so the statics keep their current values.
        /// </summary>
        public static void OpenSystemConfig()
        {
            try
            {
                string filePath = AppDomain.CurrentDomain.BaseDirectory + "SystemConfig.dat";
                Stream stream = File.Open(filePath, FileMode.Open);
                BinaryFormatter bin = new BinaryFormatter();
                // Every type met during Deserialize is resolved through SystemConfigBinder, so the
                // file can only produce the types that binder lists.
                bin.Binder = new SystemConfigBinder();
                GlobalDataSave globalData = (GlobalDataSave)bin.Deserialize(stream);
                // GetValue runs only after Deserialize has succeeded and the cast to
                // GlobalDataSave has worked.
                globalData.GetValue();
                stream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Restricts deserialization of the config file to GlobalDataSave, PointF and DateTime.
        /// </summary>
        private sealed class SystemConfigBinder : SerializationBinder
        {
            /// <summary>
            /// Matches on the full type name only; the assembly name is ignored.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(GlobalDataSave).FullName)
                    return typeof(GlobalDataSave);
                if (typeName == typeof(PointF).FullName)
                    return typeof(PointF);
                if (typeName == typeof(DateTime).FullName)
                    return typeof(DateTime);
                // Any other type name aborts deserialization. OpenSystemConfig catches the
                // exception and shows it.
                throw new SerializationException("Unexpected type in system config: " + typeName);
            }
        }
    }

    /// <summary>
    /// Serializable snapshot of GlobalData. Its private field names are the member names stored in
    /// SystemConfig.dat, so renaming one stops older files from loading that value. A new setting
    /// needs a field here, a static in GlobalData, and a line in both SetValue and GetValue.
    /// </summary>
    [Serializable]
    public class GlobalDataSave
    {
        private int Error = 3;
        private int MarkArea = 110;
        private int LineGap = 10;
        private float MinStep = 1.0f;
        private float LaserOnAlarmTime = 10.0f;
        private bool PowerWaveEnable = false;
        private bool CCDOffsetEnable = true;
        private String PLCServerIP = "127.0.0.1";
        private int PLCServerPort = 8001;
        private int WaitTime = 200;
        private bool ReRequestEnable = true;
        private int RequestErrorStyle = 0;            // 0-全消息,1-网络错误,2-内容错误
        private int DataRequestTimes = 5;
        private bool RequestAllOffsetData = true;
        private DateTime LastRenewFilter = new DateTime(2021, 1, 1);
        private DateTime NextRenewFilter = new DateTime(2021, 1, 1);
        private bool SkyWritingEnable = false;
        private float SkyUmax = 0.5f;
        private bool LowPowerEnable = false;
        private int EndPositionStyle = 0;
        private PointF EndPosition = new PointF();

        public GlobalDataSave()
        {
        }

        /// <summary>
        /// Copies every GlobalData static into this snapshot. SaveSystemConfig calls it just before
        /// serializing.
        /// </summary>
        public void SetValue()
        {
            Error = GlobalData.Error;         
            MarkArea = GlobalData.MarkArea;
            LineGap = GlobalData.LineGap;
            MinStep = GlobalData.MinStep;
            LaserOnAlarmTime = GlobalData.LaserOnAlarmTime;
            PowerWaveEnable = GlobalData.PowerWaveEnable;
            CCDOffsetEnable = GlobalData.CCDOffsetEnable;
            PLCServerIP = GlobalData.PLCServerIP;
            PLCServerPort = GlobalData.PLCServerPort;
            WaitTime = GlobalData.WaitTime;
            ReRequestEnable = GlobalData.ReRequestEnable;
            RequestErrorStyle = GlobalData.RequestErrorStyle;
            DataRequestTimes = GlobalData.DataRequestTimes;
            RequestAllOffsetData = GlobalData.RequestAllOffsetData;
            LastRenewFilter = GlobalData.LastRenewFilter;
            NextRenewFilter = GlobalData.NextRenewFilter;
            SkyWritingEnable = GlobalData.SkyWritingEnable;
            SkyUmax = GlobalData.SkyUmax;
            LowPowerEnable = GlobalData.LowPowerEnable;
            EndPositionStyle = GlobalData.EndPositionStyle;
            EndPosition = GlobalData.EndPosition;
        }

        /// <summary>
        /// Reverse of SetValue: writes every snapshot field back into the GlobalData statics.
        /// </summary>
        public void GetValue()
        {
            GlobalData.Error = Error;
            GlobalData.MarkArea = MarkArea;
            GlobalData.LineGap = LineGap;
            GlobalData.MinStep = MinStep;
            GlobalData.LaserOnAlarmTime = LaserOnAlarmTime;
            GlobalData.PowerWaveEnable = PowerWaveEnable;
            GlobalData.CCDOffsetEnable = CCDOffsetEnable;
            GlobalData.PLCServerIP = PLCServerIP;
            GlobalData.PLCServerPort = PLCServerPort;
            GlobalData.WaitTime = WaitTime;
            GlobalData.ReRequestEnable = ReRequestEnable;
            GlobalData.RequestErrorStyle = RequestErrorStyle;
            GlobalData.DataRequestTimes = DataRequestTimes;
            GlobalData.RequestAllOffsetData = RequestAllOffsetData;
            GlobalData.LastRenewFilter = LastRenewFilter;
            GlobalData.NextRenewFilter = NextRenewFilter;
            GlobalData.SkyWritingEnable = SkyWritingEnable;
            GlobalData.SkyUmax = SkyUmax;
            GlobalData.LowPowerEnable = LowPowerEnable;
            GlobalData.EndPositionStyle = EndPositionStyle;
            GlobalData.EndPosition = EndPosition;
        }
    }

    /// <summary>
    /// 记录矢量标定使用的所有参数
    /// </summary>
    [Serializable]
    public class CalibParameter
    {
        public CalibParam_All _CalibParam_All;
        
        /// <summary>
        /// Fills all four members of CalibParam_All with fresh default objects, so none of them
        /// starts unset.
        /// </summary>
        public CalibParameter()
        {
            _CalibParam_All = new CalibParam_All();
            _CalibParam_All.laserParam = new STLaserSetting();
            _CalibParam_All.markParam = new STMarkSetting();
            _CalibParam_All.otherParam = new OtherMarkParameter();
            _CalibParam_All.treatyParam = new TreatyParameter();
        }

        /// <summary>
        /// Stores the given CalibParam_All as it is, without filling in any of its members.
        /// </summary>
        public CalibParameter(CalibParam_All calibParam)
        {
            _CalibParam_All = calibParam;
        }
    }
    [Serializable]
    public class TreatyParameter
    {
        public int nTreaty = 1;
        public int nStatus = 0;
        public float lineLength = 2;
        public int accept_error = 20;
        public TreatyParameter()
        {
        }
    }
    [Serializable]
    public class OtherMarkParameter
    {
        public int nMode = 0;
        public int waitTimeZ = 0;
        public int nLaserType = 0;
        public int nRecycleCount = 1;
        public OtherMarkParameter()
        {
        }
    }


    public class calibFormRegionData
    {
        /// <summary>
        /// Two 15-entry tables of equal length, so an index found in calibAreaArray is also a valid
        /// index into markAreaArray.
        /// </summary>
        public static int[] calibAreaArray = new int[15] { 64,128,192,256,320,448,512,640,768,832,960,1024,1280,1536,2048 };
        public static int[] markAreaArray = new int[15] { 60,100,160,250,300,400,500,600,700,800,900,1000,1200,1500,2000 };


        /// <summary>
        /// Linear search of calibAreaArray for an exact match. For example, 256 returns 3, and a
        /// value not in the table, such as 300, returns -1.
        /// </summary>
        public static int GetSelectIndex(int num)
        {
            int index = -1;
            for(int i=0;i< calibAreaArray.Count();i++)
            {
                if(num == calibAreaArray[i])
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
    }

    public class Loginfo
    {
        /// <summary>
        /// Appends one timestamped line to a per-day file in a Log folder under the application
        /// base, creating the folder if needed.
        /// </summary>
        public static void WriteLoginfo(string info)
        {
            String strdocpath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Log";
            if (!Directory.Exists(strdocpath))
            {
                Directory.CreateDirectory(strdocpath);
            }
            // Year, month and day are not zero-padded, so month 3 gives "_3_" in the file name.
            // DateTime.Now is read separately for each part.
            String path = strdocpath + "\\Log_" + DateTime.Now.Year.ToString() + "_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Day + ".TXT";
            // The date and time come from the current culture's format. Milliseconds follow a dot,
            // are not padded, and end in "ms ".
            string timestr = DateTime.Now.ToLocalTime() + "." + DateTime.Now.Millisecond.ToString() + "ms ";
            // Append mode adds to the day's file. FileShare.ReadWrite lets other handles read or
            // write the file while it is open here.
            FileStream fs = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            StreamWriter sw = new StreamWriter(fs);
            sw.WriteLine(timestr + info);
            sw.Close();
        }

        /// <summary>
        /// Builds the same timestamp prefix as WriteLoginfo and adds CRLF, but writes nothing to
        /// disk.
        /// </summary>
        public static string InfoAppendLocalTime(string info)
        {
            String timestr = DateTime.Now.ToLocalTime() + "." + DateTime.Now.Millisecond.ToString() + "ms ";
            return timestr + info + "\r\n";
        }
    }
}
