/*
 * Declares static P/Invoke entry points into the native HM_Comm.dll so that managed code can reach
 * devices through it. They cover setup and scanning, file stream transfers in both directions,
 * single register and raw memory access, chirp commands, and a step debugger with data
 * acquisition. Each method is a StdCall extern that goes straight to a native export, and the
 * class holds no state of its own. Most calls take a device index first, and no call order is
 * enforced here. Strings are marshalled as null-terminated ANSI text and arrays as pointers to
 * their first element.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;    //to use DLLImport

using HM_CSComm.DebugSys;
using HM_CSComm.MemoryData;

namespace HM_CSComm
{
    /// <summary>
    /// Holds only static extern members, so an instance carries nothing and callers use
    /// dllComm.Method directly.
    /// </summary>
    public class dllComm
    {
        #region Common Function
        /// <summary>
        /// No EntryPoint is set, so the runtime binds each method in this class to the export whose
        /// name matches the C# method name. Renaming any of them breaks the binding at its first
        /// call with an EntryPointNotFoundException.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_CommGetLocalIP();

        /// <summary>
        /// The window handle travels as an IntPtr and the message number as a 32-bit uint; a
        /// WinForms Control.Handle is already an IntPtr and fits the first parameter directly.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_CommInit(IntPtr hWnd_DeviceStatusUpdate, uint uMsg_DeviceStatusUpdate);

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_CommDeInit();

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_Connect(int nIndex);

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_DisConnect(int nIndex);

        /// <summary>
        /// The count comes back through the ref parameter, which is marshalled as a pointer to a
        /// 32-bit unsigned value; C# requires the variable to be assigned before the call, e.g.
        /// uint n = 0; HM_CommGetDeviceCount(ref n);.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_CommGetDeviceCount(ref uint nCount);

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_GetDeviceStatusByIndex(int nIndex);

        /// <summary>
        /// The IP string is converted to a null-terminated ANSI buffer that exists only for the
        /// duration of the call.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_ScanDevice(string pIP);

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_SendSoftwareShutDown(int nIndex);


        #endregion


        #region Stream Download
        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_StreamDownloadCancel(int nIndex);

        /// <summary>
        /// Both paths are marshalled as ANSI strings, so characters outside the current ANSI code
        /// page may be replaced during conversion and the native side would then see a different
        /// path.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_StreamDownloadStart_SDHC(int nIndex, string strLocalFilePath, string strDeviceFilePath, IntPtr hWnd, uint uMsg);

        /// <summary>
        /// Byte total and page count are passed separately as plain ints; nothing on the managed
        /// side checks that they agree with the size of the local file.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_StreamDownloadStart_QSPIFlash(int nIndex, string strLocalFilePath, int nTotalBytes, int nPageCount, IntPtr hWnd, uint uMsg);

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_StreamDownloadStart_QSPIFlash_Correction(int nIndex, string strLocalFilePath, IntPtr hWnd, uint uMsg);

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_StreamDownloadStart_DDR_Common(int nIndex, string strLocalFilePath, uint uAddr, int nLen, IntPtr hWnd, uint uMsg);

        /// <summary>
        /// Here the debug flag is an int rather than a bool, and the final uint parameter is named
        /// uBinBlockIndex where the sibling calls take uMsg.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_StreamDownloadStart_DDR_UDM(int nIndex, string strLocalFilePath, int bDebug, IntPtr hWnd, uint uBinBlockIndex);

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_StreamDownloadStart_DDR_Correction(int nIndex, string strLocalFilePath, IntPtr hWnd, uint uMsg);

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_StreamDownloadStart_PL(int nIndex, string strLocalFilePath, IntPtr hWnd, uint uMsg);


        #endregion

        #region Stream Upload
        /// <summary>
        /// This export and StreamUploadStart_SDHC, StreamUploadStart_QSPIFlash and
        /// StreamUploadStart_DDR_UDM lack the HM_ prefix. Because binding goes by method name, the
        /// prefix cannot be added on the C# side without also setting EntryPoint.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int StreamUploadCancel(int nIndex);

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_StreamUploadStart_DDR_GlavoParam(int nIndex, string strLocalFilePath, IntPtr hWnd, uint uMsg);

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int StreamUploadStart_SDHC(int nIndex, string strLocalFilePath, string strDeviceFilePath, IntPtr hWnd, uint uMsg);

        /// <summary>
        /// Start page and byte count are signed ints, so negative values are handed to the native
        /// side unchanged.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int StreamUploadStart_QSPIFlash(int nIndex, string strLocalFilePath, int nStartPage, int nTotalBytes, IntPtr hWnd, uint uMsg);

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int StreamUploadStart_DDR_UDM(int nIndex, string strLocalFilePath, int bDebug, IntPtr hWnd, uint uMsg);

            
        #endregion

        #region Reg Function
        /// <summary>
        /// udData goes by value as 32 bits and eDataType as a 16-bit value, so no single call here
        /// writes more than 32 bits of data.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_RegWrite_Single(int nIndex, uint uAddr, uint udData, Int16 eDataType);

        /// <summary>
        /// The read value returns through the ref uint; ref marshals as an in/out pointer, so
        /// whatever the variable held before the call is visible to the native side too.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_RegRead_Single(int nIndex, uint uAddr, ref uint udData, Int16 eDataType);

        /// <summary>
        /// The flag is declared as uint rather than bool, so no BOOL conversion happens and the
        /// exact value given reaches the native side.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_UseCorrectTable(int nIndex, uint bUseCT);

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_CoordinateMode(int nIndex, uint nCSMode);

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_SystemReBoot(int nIndex);

        /// <summary>
        /// The three byte arrays go over as pointers to their first bytes with no length, so each
        /// must be at least as long as the native function reads.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_SetDeviceIPMaskGatewayMac(int nIndex, byte[] ip, byte[] mask, byte[] gateway);

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_SystemSelfTest(int nIndex);

        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_SystemParaWriteToFlash(int nIndex);

        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_SystemUDMWriteToFlash(int nIndex);

        /// <summary>
        /// With default marshalling a C# bool becomes a 4-byte Win32 BOOL, 1 for true and 0 for
        /// false.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int HM_LaserPointerEnable(int nIndex, bool bEnable);

        /// <summary>
        /// The offsets are passed by value as 32-bit floats.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_SetUDMOffset(int nIndex, float offsetX, float offsetY, float offsetZ);


        /// <summary>
        /// Only a pointer to the first UInt16 is passed, with no count, so the array must hold at
        /// least as many entries as the native side reads.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_SetGrayEnergyTable(int nIndex, [MarshalAs(UnmanagedType.LPArray)] UInt16[] uPower);

        #endregion

        #region CHIRP

        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_MotorReEnable(int nIndex);

        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_CMD_ChirpStart(int nIndex);

        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_CMD_ChirpStop(int nIndex);

        /// <summary>
        /// As with the gray energy table, only a pointer to the first int is passed, so the array
        /// length has to match what the native side expects.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_CMD_ChirpConfig(int nIndex, [MarshalAs(UnmanagedType.LPArray)] int[] pData);

        #endregion


        #region Memory data read write

        /// <region name="Memory Data">
        /// Memory Data Read
        /// </region>
        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_MemoryRead(int nIndex, uint uAddr, [MarshalAs(UnmanagedType.LPArray)] byte[] pData, uint nLen);


        /// <region name="Memory Data">
        /// Memory Data Write
        /// </region>
        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_MemoryWrite(int nIndex, uint uAddr, byte[] pData, uint nLen);

        /// <region name="Memory Data">
        /// Register data read
        /// </region>
        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_RegDataRead(int nIndex, uint nStartReg, [MarshalAs(UnmanagedType.LPArray)] byte[] pData, uint nRegCount);

        /// <region name="Memory Data">
        /// Register data write
        /// </region>
        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_RegDataWrite(int nIndex, uint nStartReg, [MarshalAs(UnmanagedType.LPArray)] byte[] pData, uint nRegCount);


        #endregion

        #region Debug UDM
        /// <summary>
        /// The five delegates are turned into native function pointers that stay valid only while
        /// the delegate objects live. Keep references to them, for example in fields, or the
        /// garbage collector may reclaim them while native code can still call them.
        /// </summary>
        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugServerSetCallBack(int nIndex, IntPtr m_hWnd, FUN_UDM_DebugCallBack_RunningCtrlHandler pFUN_UDM_DebugCallBack_RunningCtrlHandler,
                                                                                FUN_UDM_DebugCallBack_BreakPointHandler pFUN_UDM_DebugCallBack_BreakPointHandler, 
                                                                                FUN_UDM_DebugCallBack_MemorySpecHandler pFUN_UDM_DebugCallBack_MemorySpecHandler,
                                                                                FUN_UDM_DebugCallBack_DebugFeedBackInfoHandler pFUN_UDM_DebugCallBack_DebugFeedBackInfoHandler,
                                                                                FUN_UDM_DebugCallBack_RegSpecHandler pFUN_UDM_DebugCallBack_RegSpecHandler);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugLoadC2dParam(int nIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugEnterDebugMode(int nIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugEnterExecMode(int nIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugExitDebugMode(int nIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugStep(int nIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugStepIn(int nIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugStepOut(int nIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugContinueRun(int nIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugEnableBreakPoint(int nIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugDisableBreakPoint(int nIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugDeleteAllBreakPoint(int nIndex);

        /// <summary>
        /// A breakpoint is identified by a 32-bit unsigned instruction index, the same kind of
        /// value that HM_DebugDeleteBreakPoint takes.
        /// </summary>
        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugAddBreakPoint(int nIndex, uint nInstructionIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugDeleteBreakPoint(int nIndex, uint nInstructionIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugReset(int nIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DebugPause(int nIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_QueryExecProcess(int nIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DAQForcedStart(int nIndex);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DAQForcedEnd(int nIndex);

        /// <summary>
        /// The loop flag is an int rather than a bool, and nWaitTime is a plain int whose units are
        /// set by the native side.
        /// </summary>
        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DAQSetLoop(int nIndex, int bLoop, int nWaitTime);

        /// <summary>
        /// The config struct goes by reference, so its managed layout must match the native struct
        /// field for field. The data callback is a raw IntPtr, so the caller must obtain it, for
        /// instance with Marshal.GetFunctionPointerForDelegate, and keep the source delegate alive
        /// while acquisition may still call it.
        /// </summary>
        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DAQThreadStart(int nIndex, ref cs_struct_DAQConfig pstructComm_DAQConfig, IntPtr pFun_DaqDataCallBack, IntPtr hDaqMsgHandler);

        [DllImport("HM_Comm.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DAQThreadEnd(int nIndex);

        #endregion
    }
}
