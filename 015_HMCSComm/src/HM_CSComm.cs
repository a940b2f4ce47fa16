using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HM_CSComm
{
    /// <summary>
    /// Pack = 1 leaves no padding, so this layout is 24 bytes and must match the native struct
    /// field for field. Reserved fields hold later offsets in place and must stay.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]  //设置字节对齐方式
    public struct cs_structComm_DAQTrig  //不带字符串结构体
    {
        public byte bTrigEnable;     //触发器使能 0：禁止  1：允许
        public byte eTrigType;       //触发类型  0：输入触发  1：寄存器地址触发  2：变量地址触发
        public byte eTrigCondition;  //触发条件  0：大于 1：小于 2：等于 3：不等于 4：跳变
        public byte eDataType;       //触发变量的数据类型  0：byte  1：sbyte  2:ushort 3：short  4：uint  5：int  6: fp32
        public UInt16 nStatus;       //工作状态  0：Idle   1：采集中
        public UInt16 nReserved;       //保留
        public UInt16 nReserved1;        //保留
        /// <summary>
        /// Worked example: 25 with 2000 total samples gives 500 samples before the trigger point.
        /// </summary>
        public UInt16 nPreSamplePercent; //预触发的点数1~100%  PreSampleCount/TotalSampleCount

        public UInt32 uAddr;        // 触发地址可能值  8224：触发时间的低32位  8232：触发时间的高32位  8200：工位号   8740：10000ms中断计数  8744：1000ms中断计数 其他：变量地址
        public UInt32 udData_PreValue;        //pre触发情况下：P1点的前值
        public UInt32 udData_PostValue;        //pre触发情况下：P2点的后值
    }

    /// <summary>
    /// With Pack = 1 this struct is 136 bytes: 16 bytes of scalars, 16 + 16 + 64 bytes of arrays,
    /// then the 24-byte trigger block at offset 112.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]  //设置字节对齐方式
    public struct cs_struct_DAQConfig  //DAQ采集配置
    {
        /// <summary>
        /// The codes are not linear past 10: 20 means 100 ms, not 20 ms. A 2000 ms run at code 10
        /// spans 200 periods.
        /// </summary>
        public UInt32 nSamplePeriod;         //采集周期  0~1：1ms，2：2ms…，10：10ms，20：100ms，30：1000ms
        public UInt32 nSampleTime;           //一次采集的时长 最大2s（2000）
        public UInt16 nStatus;               //状态 0：空闲  1：运行采集中
        public UInt16 nReserved;               //保留
        public UInt32 nChannelCount;              //一揽子数据配置已经配置的实例数量，即当前已经配置的变量的数量

        /// <summary>
        /// ByValArray needs exactly 16 elements when marshalled, and an array of another length
        /// throws ArgumentException. Allocate new byte[16] before passing the struct.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] nDataFormat;           //变量i的数据采集格式（经过换算后的） 0: byte  1: sbyte  2: ushort  3: short  4: uint 5: int  6: fp32
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] nDataType;             //变量i的数据原始类型          0: byte  1: sbyte  2: ushort  3: short  4: uint 5: int  6: fp32
        /// <summary>
        /// Likewise, this must be new UInt32[16].
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 16)]
        public UInt32[] uAddr;               // 变量i的地址 首部最高1位是标识位，MSB=1：软件变量管理区内   MSB=0：32位暂存器区标识位在设置地址和接收数据两端增加	
        //bit31 MSB=1：软件变量管理区内   MSB=0：32位暂存器区(保留)
        public cs_structComm_DAQTrig m_structComm_DAQTrig;   //触发器参数
    }

	
	
	/// <summary>
	/// The native side keeps only a raw function pointer. Keep the delegate instance referenced for
	/// as long as it is registered, or the garbage collector may free it and the next callback will
	/// crash.
	/// </summary>
	[UnmanagedFunctionPointerAttribute(CallingConvention.StdCall)]//C#中delegate相当于C++中函数指针
	public delegate int FUN_UDM_DebugCallBack_BreakPointHandler(IntPtr hWnd, int nDebugEvent,int nLineIndex,IntPtr pFileName);//注意复杂传参一定要加入fixed(IntPtr)，参考：https://docs.microsoft.com/en-us/dotnet/framework/interop/how-to-pass-and-return-arrays-of-structures
	
	[UnmanagedFunctionPointerAttribute(CallingConvention.StdCall)]//C#中delegate相当于C++中函数指针
	public delegate int FUN_UDM_DebugCallBack_DebugFeedBackInfoHandler(IntPtr hWnd, int nDebugEvent,int nLineIndex,IntPtr pFileName);//注意复杂传参一定要加入fixed(IntPtr)，参考：https://docs.microsoft.com/en-us/dotnet/framework/interop/how-to-pass-and-return-arrays-of-structures
	
	/// <summary>
	/// The marshaller always builds a 2048-element array from the native pointer, whatever nLen is.
	/// The native buffer must hold at least 2048 bytes, and only nLen of them are reported.
	/// </summary>
	[UnmanagedFunctionPointerAttribute(CallingConvention.StdCall)]//C#中delegate相当于C++中函数指针
	public delegate int FUN_UDM_DebugCallBack_RegSpecHandler(IntPtr hWnd, int nDebugEvent,UInt32 uAddr,[MarshalAs(UnmanagedType.LPArray, SizeConst = 2048)]byte[] pData,int nLen);//注意复杂传参一定要加入fixed(IntPtr)，参考：https://docs.microsoft.com/en-us/dotnet/framework/interop/how-to-pass-and-return-arrays-of-structures
	
	[UnmanagedFunctionPointerAttribute(CallingConvention.StdCall)]//C#中delegate相当于C++中函数指针
	public delegate int FUN_UDM_DebugCallBack_MemorySpecHandler(IntPtr hWnd, int nDebugEvent,UInt32 uAddr,[MarshalAs(UnmanagedType.LPArray, SizeConst = 2048)]byte[] pData,int nLen);//注意复杂传参一定要加入fixed(IntPtr)，参考：https://docs.microsoft.com/en-us/dotnet/framework/interop/how-to-pass-and-return-arrays-of-structures
	
	[UnmanagedFunctionPointerAttribute(CallingConvention.StdCall)]//C#中delegate相当于C++中函数指针
	public delegate int FUN_UDM_DebugCallBack_RunningCtrlHandler(IntPtr hWnd, int nDebugEvent);//注意复杂传参一定要加入fixed(IntPtr)，参考：https://docs.microsoft.com/en-us/dotnet/framework/interop/how-to-pass-and-return-arrays-of-structures
	
	/// <summary>
	/// The array always has 2048 entries regardless of nChannelCount, so read only the first
	/// nChannelCount.
	/// </summary>
	[UnmanagedFunctionPointerAttribute(CallingConvention.StdCall)]//C#中delegate相当于C++中函数指针
	public delegate int FUN_DaqDataCallBack(IntPtr hWnd, [MarshalAs(UnmanagedType.LPArray, SizeConst = 2048)]IntPtr[] pData, int nChannelCount);////数据接收回调  //注意复杂传参一定要加入fixed(IntPtr)，参考：https://docs.microsoft.com/en-us/dotnet/framework/interop/how-to-pass-and-return-arrays-of-structures
}
