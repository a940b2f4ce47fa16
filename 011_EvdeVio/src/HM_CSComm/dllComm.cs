/*
 * Declares managed entry points into three native libraries. HM_Comm.dll covers device connection,
 * file streaming, register and memory access, debug control and data acquisition.
 * HM_ConfigData.dll covers float/u32 conversion, and HM_TordarexScan.dll covers I/O channels, card
 * outputs and two upload calls. Every member is static extern, so the class keeps no state and
 * each call goes straight to the named export with the declared calling convention and marshaling.
 * Most HM_Comm.dll calls take a device index first, and nothing here checks that index or the
 * order of calls. All of them return an int, except the two conversions, and no return value is
 * interpreted here.
 */
using System;
using System.Runtime.InteropServices;

namespace HM_CSComm
{
    /// <summary>
    /// The DllImport on each member picks the library and the export, and binding happens on the
    /// first call. A missing DLL or export therefore surfaces at that call as DllNotFoundException
    /// or EntryPointNotFoundException, not at startup.
    /// </summary>
    public class dllComm
    {
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_CommGetLocalIP();

        /// <summary>
        /// The IntPtr and UInt32 pass through unchanged, so the handle must belong to a window that
        /// still exists whenever the native side uses it.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_CommInit(IntPtr hWnd_DeviceStatusUpdate, UInt32 uMsg_DeviceStatusUpdate);

        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_CommDeInit();
        
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_Connect(int nIndex);
        
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_DisConnect(int nIndex);

        /// <summary>
        /// The count is written into the caller's variable through ref, which C# requires to be
        /// initialised first. The int return is separate from the count.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_CommGetDeviceCount(ref UInt32 nCount);
        
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_GetDeviceStatusByIndex(int nIndex);

        /// <summary>
        /// The string goes out as a null-terminated ANSI buffer, the C# DllImport default, so
        /// characters outside the ANSI code page do not survive.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_ScanDevice(string pIP);

        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SendSoftwareShutDown(int nIndex);

        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_StreamDownloadCancel(int nIndex);
        
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_StreamDownloadStart_SDHC(int nIndex, string strLocalFilePath, string strDeviceFilePath, IntPtr hWnd, UInt32 uMsg);

        /// <summary>
        /// The caller passes the byte total and page count along with the path, and nothing here
        /// checks that they agree with the file.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_StreamDownloadStart_QSPIFlash(int nIndex, string strLocalFilePath, int nTotalBytes, int nPageCount, IntPtr hWnd, UInt32 uMsg);
        
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_StreamDownloadStart_QSPIFlash_Correction(int nIndex, string strLocalFilePath, IntPtr hWnd, UInt32 uMsg);
        
        /// <summary>
        /// uAddr is unsigned 32-bit, so addresses above 0x7FFFFFFF fit without casting, while nLen
        /// is a signed int.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_StreamDownloadStart_DDR_Common(int nIndex, string strLocalFilePath, UInt32 uAddr, int nLen, IntPtr hWnd, UInt32 uMsg);

        /// <summary>
        /// Here the final UInt32 is named as a block index rather than a message number, even
        /// though it follows hWnd where uMsg sits in other calls. bDebug is passed as an int, not a
        /// bool.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_StreamDownloadStart_DDR_UDM(int nIndex, string strLocalFilePath, int bDebug, IntPtr hWnd, UInt32 uBinBlockIndex);
        
        /// <summary>
        /// Same parameters as the call above; only the export name differs.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_StreamDownloadStart_DDR_UDM_SingleDevice(int nIndex, string strLocalFilePath, int bDebug, IntPtr hWnd, UInt32 uBinBlockIndex);
        
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_StreamDownloadStart_DDR_Correction(int nIndex, string strLocalFilePath, IntPtr hWnd, UInt32 uMsg);

        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_StreamDownloadStart_PL(int nIndex, string strLocalFilePath, IntPtr hWnd, UInt32 uMsg);
        
        /// <summary>
        /// EntryPoint defaults to the method name, so this export has no HM_ prefix, and renaming
        /// the C# method breaks the binding.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StreamUploadCancel(int nIndex);

        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_StreamUploadStart_DDR_GlavoParam(int nIndex, string strLocalFilePath, IntPtr hWnd, UInt32 uMsg);

        /// <summary>
        /// Declared StdCall while its neighbours are Cdecl. The convention must match the export:
        /// on 32-bit x86 a mismatch leaves the stack unbalanced, while on 64-bit both map to the
        /// single platform convention.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_StreamUploadStart_DDR_CrtFile(int nIndex, string strLocalFilePath, IntPtr hWnd, UInt32 uMsg);

        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StreamUploadStart_SDHC(int nIndex, string strLocalFilePath, string strDeviceFilePath, IntPtr hWnd, UInt32 uMsg);
        
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StreamUploadStart_QSPIFlash(int nIndex, string strLocalFilePath, int nStartPage, int nTotalBytes, IntPtr hWnd, UInt32 uMsg);

        /// <summary>
        /// Bound to HM_TordarexScan.dll rather than HM_Comm.dll, and takes no device index, unlike
        /// StreamUploadStart_QSPIFlash.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_UploadStart_QSPIFlash(string strLocalFilePath, int nStartPage, int nTotalBytes, IntPtr hWnd, UInt32 uMsg);

        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StreamUploadStart_DDR_UDM(int nIndex, string strLocalFilePath, int bDebug, IntPtr hWnd, UInt32 uMsg);
        
        /// <summary>
        /// eDataType is passed as Int16 in both single-register calls, so only values in Int16
        /// range can be sent.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegWrite_Single(int nIndex, UInt32 uAddr, UInt32 udData, Int16 eDataType);
        
        /// <summary>
        /// The read value comes back through ref udData, separate from the int return.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegRead_Single(int nIndex, UInt32 uAddr, ref UInt32 udData, Int16 eDataType);        
        
        /// <summary>
        /// bUseCT is a UInt32 rather than a bool, so the flag goes out as a full 32-bit value.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_UseCorrectTable(int nIndex, UInt32 bUseCT);
        
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_CoordinateMode(int nIndex, UInt32 nCSMode);
        
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SystemReBoot(int nIndex);
        
        /// <summary>
        /// Each byte array goes out as a pointer to its first element with no length. Each array
        /// must be at least as long as the native side reads, because the marshaler does not check
        /// sizes.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetDeviceIPMaskGatewayMac(int nIndex, byte[] ip, byte[] mask, byte[] gateway);
        
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SystemSelfTest(int nIndex);
        
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SystemParaWriteToFlash(int nIndex);
        
        /// <summary>
        /// A bool without MarshalAs marshals as a 4-byte Win32 BOOL (1 or 0), unlike the int and
        /// UInt32 flags used elsewhere here.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SystemUDMWriteToFlash(int nIndex, bool bEnable);
        
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_LaserPointerEnable(int nIndex, bool bEnable);
        
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetUDMOffset(int nIndex, float offsetX, float offsetY, float offsetZ);
        
        /// <summary>
        /// The ushort array is passed as a pointer with no length argument, so it must hold at
        /// least as many entries as the native side reads.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetGrayEnergyTable(int nIndex, [MarshalAs(UnmanagedType.LPArray)] ushort [] uPower);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_MotorReEnable(int nIndex);
        /// <summary>
        /// The three chirp calls are StdCall, unlike the Cdecl calls around them.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_CMD_ChirpStart(int nIndex);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_CMD_ChirpStop(int nIndex);
        /// <summary>
        /// The int array goes out as a bare pointer with no count, so its size must match what the
        /// export expects.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_CMD_ChirpConfig(int nIndex, [MarshalAs(UnmanagedType.LPArray)] int[] pData);

        /// <summary>
        /// Byte is blittable, so the array is pinned rather than copied, and bytes the native code
        /// writes land directly in pData. It must be at least as large as the length nLen requests.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int HM_MemoryRead(int nIndex, UInt32 uAddr, [MarshalAs(UnmanagedType.LPArray)] Byte[] pData, UInt32 nLen);
        /// <summary>
        /// Without MarshalAs a byte[] still marshals as a pointer to its first element.
        /// CharSet.Ansi has no effect on these calls because none carries text.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int HM_MemoryWrite(int nIndex, UInt32 uAddr, Byte[] pData, UInt32 nLen);
        /// <summary>
        /// nRegCount is a register count, not a byte count, so the byte buffer has to be sized for
        /// that many registers at the width the native side uses.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int HM_RegDataRead(int nIndex, UInt32 nStartReg, [MarshalAs(UnmanagedType.LPArray)] Byte[] pData, UInt32 nRegCount);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int HM_RegDataWrite(int nIndex, UInt32 nStartReg, [MarshalAs(UnmanagedType.LPArray)] Byte[] pData, UInt32 nRegCount);

        /// <summary>
        /// The five delegates become native function pointers, and the marshaler keeps them alive
        /// only for the duration of this call. The caller must hold references to them for as long
        /// as the native side may invoke them, or the garbage collector can free them.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugServerSetCallBack(int nIndex, IntPtr m_hWnd, FUN_UDM_DebugCallBack_RunningCtrlHandler pFUN_UDM_DebugCallBack_RunningCtrlHandler, FUN_UDM_DebugCallBack_BreakPointHandler pFUN_UDM_DebugCallBack_BreakPointHandler, FUN_UDM_DebugCallBack_MemorySpecHandler pFUN_UDM_DebugCallBack_MemorySpecHandler, FUN_UDM_DebugCallBack_DebugFeedBackInfoHandler pFUN_UDM_DebugCallBack_DebugFeedBackInfoHandler, FUN_UDM_DebugCallBack_RegSpecHandler pFUN_UDM_DebugCallBack_RegSpecHandler);

        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugLoadC2dParam(int nIndex);
        /// <summary>
        /// Each debug control call takes only the device index, and none of them returns data
        /// through a parameter.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugEnterDebugMode(int nIndex);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugEnterExecMode(int nIndex);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugExitDebugMode(int nIndex);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugStep(int nIndex);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugStepIn(int nIndex);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugStepOut(int nIndex);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugContinueRun(int nIndex);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugEnableBreakPoint(int nIndex);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugDisableBreakPoint(int nIndex);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugDeleteAllBreakPoint(int nIndex);
        /// <summary>
        /// nInstructionIndex is unsigned 32-bit, and the add and delete calls take the same
        /// parameter type.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugAddBreakPoint(int nIndex, UInt32 nInstructionIndex);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugDeleteBreakPoint(int nIndex, UInt32 nInstructionIndex);        
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugReset(int nIndex);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_DebugPause(int nIndex);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_QueryExecProcess(int nIndex);

        #region Daq相关接口

        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int HM_DAQForcedStart(int nIndex);

        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int HM_DAQForcedEnd(int nIndex);

        /// <summary>
        /// bLoop is an int flag and nWaitTime a plain int, and the declaration gives no unit for
        /// the wait.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int HM_DAQSetLoop(int nIndex, int bLoop, int nWaitTime);

        /// <summary>
        /// The config struct is passed by reference, so the native side receives a pointer to the
        /// caller's value. The data callback is a raw IntPtr rather than a delegate, so whatever
        /// produced that pointer must keep its target valid while the acquisition thread can call
        /// it.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int HM_DAQThreadStart(int nIndex, ref cs_struct_DAQConfig pstructComm_DAQConfig, IntPtr pFun_DaqDataCallBack, IntPtr hDaqMsgHandler);
                
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int HM_DAQThreadEnd(int nIndex);
        #endregion
               
        #region 数据转换

        /// <summary>
        /// Returns the converted UInt32 itself rather than a status; HM_DataConfig_u32_to_fp32
        /// below is its counterpart.
        /// </summary>
        [DllImport("HM_ConfigData.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 HM_DataConfig_fp32_to_u32(float fData);

        [DllImport("HM_ConfigData.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float HM_DataConfig_u32_to_fp32(UInt32 fData);
        #endregion
        
        #region 外部输入输出控制

        /// <summary>
        /// These channel calls take a channel number but no device index, unlike the card calls
        /// further down that take nDeviceIndex.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetOutPut(int nChannel, UInt32 uData);

        /// <summary>
        /// The input value is written into the caller's int through ref, apart from the int return.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_GetInPut(int nChannel, ref int pData);

        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetDA(int nChannel, UInt32 uData);
        #endregion

        /// <summary>
        /// Lives in HM_TordarexScan.dll and uses StdCall. The name must stay exactly as written, since
        /// it is the export looked up.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_UploadStar_DDR_CrtFile(int nIndex, string strLocalFilePath, IntPtr hWnd, UInt32 uMsg);

        /// <summary>
        /// Hands back its result directly as the int return, with no ref parameter, unlike
        /// HM_GetInPut.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_GetCardInPutStatus(int nDeviceIndex, int nChannel);

        //设置输出值
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetCardOutPutAll(int nDeviceIndex, int nOutPutValue);
        //设置输出ON
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetCardOutPutOn(int nDeviceIndex, int nOutIndex);
        //设置输出OFF
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetCardOutPutOff(int nDeviceIndex, int nOutIndex);
        
    }
}
