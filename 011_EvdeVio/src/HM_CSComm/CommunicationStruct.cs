/*
 * Fixes the byte layout of two settings structures exchanged with native code, and the signatures
 * of native Cdecl callbacks that deliver sampled data and debug events. Both structs are
 * sequential with Pack = 1, so fields sit back to back with no padding, and the trigger struct is
 * embedded at the end of the config struct. Native code holding a callback needs the managed
 * delegate kept referenced, or the garbage collector can reclaim it. Array parameters marked
 * SizeConst 2048 reach managed code as 2048-element arrays, whatever the length argument says. The
 * two breakpoint and feedback delegates share one signature, as do the memory and register ones.
 */
using System;
using System.Runtime.InteropServices;

namespace HM_CSComm
{
    ///////////////////////////////////////////
    #region 文件功能：定义CS通信DAQ Trigger 配置的参数

    /// <summary>
    /// 采集触发属性
    /// <remarks>【uint】: 无符号32位整型数据</remarks>
    /// <remarks>【uint&[]】: 无符号32位整型数组</remarks>
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cs_structComm_DAQTrig
    {
        /// <summary>
        /// With Pack = 1 the size is 4 bytes + 4 ushorts (8) + 3 uints (12) = 24 bytes; reordering
        /// or retyping any field shifts the offsets native code reads.
        /// </summary>
        public byte bTrigEnable;
        public byte eTrigType;
        public byte eTrigCondition;
        public byte eDataType;

        public ushort nStatus;
        public ushort nReserved;
        public ushort nReserved1;
        public ushort nPreSamplePercent;

        public uint uAddr;
        public uint udData_PreValue;
        public uint udData_PostValue;
    };
    #endregion
    ///////////////////////////////////////////
    #region 文件功能：定义CS通信DAQ Config 配置的参数

    /// <summary>
    /// 数据采集属性
    /// <remarks>【uint】: 无符号32位整型数据</remarks>
    /// <remarks>【uint&[]】: 无符号32位整型数组</remarks>
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cs_struct_DAQConfig
    {
        /// <summary>
        /// Packed size: 16 bytes of scalars, then 16 + 16 bytes of codes, then 16 uints (64), then
        /// the 24-byte trigger, for 136 bytes in all.
        /// </summary>
        public uint nSamplePeriod;

        public uint nSampleTime;

        public ushort nStatus;

        public ushort nReserved;

        public uint nChannelCount;

        /// <summary>
        /// Each of these three arrays is laid out inline as 16 entries; a default instance leaves
        /// them null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] nDataFormat;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] nDataType;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public uint[] uAddr;

        /// <summary>
        /// Embedded by value, so its 24 packed bytes follow uAddr directly.
        /// </summary>
        public cs_structComm_DAQTrig m_structComm_DAQTrig;
    };
    #endregion
    ///////////////////////////////////////////
    #region 文件功能：定义DAQ 数据的回调函数定义

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 FUN_DaqDataCallBack(IntPtr hWnd,
        [MarshalAs(UnmanagedType.LPArray, SizeConst = 2048)] IntPtr[] pData, Int32 nChannelCount);
    #endregion
    ///////////////////////////////////////////
    #region 文件功能：定义调试时断点处理回调函数的定义

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 FUN_UDM_DebugCallBack_BreakPointHandler(IntPtr hWnd, Int32 nDebugEvent, Int32 nLineIndex, IntPtr pFileName);
    #endregion
    ///////////////////////////////////////////
    #region 文件功能：定义调试时返回调试反馈信息的回调函数定义

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 FUN_UDM_DebugCallBack_DebugFeedBackInfoHandler(IntPtr hWnd, Int32 nDebugEvent, Int32 nLineIndex, IntPtr pFileName);
    #endregion
    ///////////////////////////////////////////
    #region 文件功能：定义调试时返回振镜数据(非寄存器类型)

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 FUN_UDM_DebugCallBack_MemorySpecHandler(IntPtr hWnd, Int32 nDebugEvent, UInt32 uAddr,
        [MarshalAs(UnmanagedType.LPArray, SizeConst = 2048)] byte[] pData, Int32 nLen);
    #endregion
    ///////////////////////////////////////////
    #region 文件功能：定义调试时返回振镜数据(寄存器类型)

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 FUN_UDM_DebugCallBack_RegSpecHandler(IntPtr hWnd, Int32 nDebugEvent, UInt32 uAddr,
        [MarshalAs(UnmanagedType.LPArray, SizeConst = 2048)] byte[] pData, Int32 nLen);
    #endregion
    ///////////////////////////////////////////
    #region 文件功能：定义调试时返回运行状态

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 FUN_UDM_DebugCallBack_RunningCtrlHandler(IntPtr hWnd, Int32 nDebugEvent);
    #endregion
}
