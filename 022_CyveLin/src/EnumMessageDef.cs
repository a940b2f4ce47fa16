/*
 * Integer codes shared with the native scanner DLL: window-message numbers, data-type codes for
 * single register reads, and selectors for the single-field mark and laser setters. Every member
 * is a compile-time constant, so each code is fixed in the code that uses it.
 */
using System;

namespace CyveLin
{
    /// <summary>
    /// Each message number is 1023 plus an offset. That gives 5991 for the status broadcast, 6011
    /// and 6012 for the stream pair, then 6031, 6032, 6034, 6035, 6036 and 6037; 6033 is not
    /// assigned here. The numbers must stay distinct, because a window procedure tells messages
    /// apart only by this value.
    /// </summary>
    public class clsEnumMessageDef
    {
        //设备状态广播
        public const int HM_MSG_DeviceStatusUpdate = 1023 + 4968;
        //上传进度
        public const int HM_MSG_StreamProgress = (1023 + 4988);
        //上传结束
        public const int HM_MSG_StreamEnd = (1023 + 4989);
        //下载进度
        public const int HM_MSG_DaqProgress = (1023 + 5008);
        //刷新图像
        public const int HM_MSG_RefreshChart = ((1023 + 5008) + 1);
        //下载结束
        public const int HM_MSG_DaqEnd = ((1023 + 5008) + 3);
        //完成加工
        public const int HM_MSG_MarkOver = ((1023 + 5008) + 4);
        //FPGA寄存器刷新
        public const int HM_MSG_DebugINChange = ((1023 + 5008) + 5);
        //执行进度
        public const int HM_MSG_QueryExecProcess = ((1023 + 5008) + 6);
    }
    /// <summary>
    /// Type codes run from 0 to 11, one per scalar kind. HM_RegRead_Single takes such a code in its
    /// Int16 eDataType argument, and the Byte constant widens to it implicitly.
    /// </summary>
    public class clsEnumDataType
    {
        public const Byte ENUM_DataType_INT32 = 0;
        public const Byte ENUM_DataType_UINT32 = 1;
        public const Byte ENUM_DataType_INT16 = 2;
        public const Byte ENUM_DataType_UINT16 = 3;
        public const Byte ENUM_DataType_INT8 = 4;
        public const Byte ENUM_DataType_UINT8 = 5;
        public const Byte ENUM_DataType_FP32 = 6;
        public const Byte ENUM_DataType_FP64 = 7;
        public const Byte ENUM_DataType_INT64 = 8;
        public const Byte ENUM_DataType_UINT64 = 9;
        public const Byte ENUM_DataType_BOOL = 10;
        public const Byte ENUM_DataType_STRING = 11;
    }
    /// <summary>
    /// 加工参数列么那
    /// </summary>
    public class ENUM_Mark
    {
        /// <summary>
        /// The selectors rise by 4 from 0 to 32, one per mark setting. The class matches the
        /// nENUM_Mark parameter of HM_SetSingleMarkPara.
        /// </summary>
        public const int    MarkV               = 0;
        public const int    LeadTime            = 4;
        public const int    ExtendTime          = 8;
        public const int    PolygonDelay        = 12;
        public const int    XMarkVGate          = 16;
        public const int    YMarkVGate          = 20;
        public const int    ZMarkVGate          = 24;
        public const int    JumpDelay           = 28;
        public const int    MarkDelay           = 32;

    };

    /// <summary>
    /// Laser selectors run from 31 to 48 but skip 38, 41 and 47, so a new entry cannot be placed by
    /// counting. The class matches the nENUM_Laser parameter of HM_SetSingleLaserPara.
    /// </summary>
    public class ENUM_Laser
    {
        //针对LPC1788控制板扩展射频控制
        public const int LaserTotalDelay        = 31; //激光触发的总延时
        public const int LaserOnDelay           = 32; //使能激光器200us优化延时，0-150：延时100-15000
        public const int LaserOffDelay          = 33;//关闭激光器32us优化延时，0-150：延时100-15000
        public const int FPSDelay               = 34;
        public const int FPSLength              = 35;
        public const int QDelay                 = 36;
        public const int QWidth                 = 37;
        public const int QPeriod                = 39;
        public const int QStandbyWidth          = 40;
        public const int QStandbyPeriod         = 42;
        public const int LaserPower             = 43;
        public const int FPSMode                = 44;
        public const int FPSPower               = 45;
        public const int UnitePara              = 46;
        public const int LaserEnable            = 48;
    };
}
