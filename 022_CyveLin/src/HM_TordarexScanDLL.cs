/*
 * Declares P/Invoke entry points into HM_TordarexScan.dll and HM_Comm.dll, all using the cdecl
 * convention and mostly returning an int status. Most operations come in two forms: one without a
 * device index, and a _ByIndex form that names the device explicitly. OutputOn and OutputOff keep
 * process-wide shadow copies of three output registers in static fields and rewrite a whole
 * register on every change, so bits written to those registers by other means are overwritten on
 * the next call. GetInputValue reads three input registers and packs them into one integer.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CyveLin
{
    public class HM_TordarexScanDLL
    {
        /// <summary>
        /// The DLL is handed a window handle and a message number, for instance a WinForms
        /// Control.Handle. clsEnumMessageDef.HM_MSG_DeviceStatusUpdate is the constant named for
        /// this parameter.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public  static extern int HM_InitComm(IntPtr hWnd_DeviceStatusUpdate, UInt32 uMsg_DeviceStatusUpdate);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_GetDllVersion();
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_DeInitComm();
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SearchDevice(String pIP);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_GetIndexByIpAddr(String strIP);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_GetIndexByIpAddr2(UInt32 nIP);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_GetIpAddrByIndex(UInt32 nDeviceIndex);
        /// <summary>
        /// The count comes back through the ref argument, while the int return is a separate
        /// status. The count must therefore be read from nCount, not from the return value.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_GetDeviceCount(ref Int32 nCount);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_ConnectTo(int nIndex);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_ConnectByIp(UInt32 nIp);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_ConnectByIpStr(String pIp);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_Disconnect();
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_DisconnectByIndex(int nDeviceIndex);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_GetDeviceStatus(int nDeviceIndex);
        //----------------------------多卡寄存器读写函数-------------------------
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegWrite8(UInt32 uAddr, byte cDate);
        /// <summary>
        /// Each _ByIndex variant performs the same register access as the call above it, but on the
        /// device whose index comes first; the plain form takes no index.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegWrite8_ByIndex(UInt32 nDeviceIndex, UInt32 uAddr, byte cDate);
        /// <summary>
        /// Int16 is signed, so 16-bit values from 0x8000 to 0xFFFF must be passed as negatives; for
        /// example, unchecked((short)0xFFFF) is -1. HM_RegWrite32 has the same rule for values from
        /// 0x80000000 up.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegWrite16(UInt32 uAddr, Int16 tDate);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegWrite16_ByIndex(UInt32 nDeviceIndex, UInt32 uAddr, Int16 tDate);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegWrite32(UInt32 uAddr, Int32 nDate);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegWrite32_ByIndex(UInt32 nDeviceIndex, UInt32 uAddr, Int32 nDate);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegWritefp32(UInt32 uAddr, float fDate);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegWritefp32_ByIndex(UInt32 nDeviceIndex, UInt32 uAddr, float fDate);
        //--------------------------------------------------------------------
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegRead8(UInt32 uAddr, ref byte pcDate);
        /// <summary>
        /// The result buffer here is a ref byte, as in HM_RegRead8.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegRead8_ByIndex(UInt32 nDeviceIndex, UInt32 uAddr, ref byte pcDate);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegRead16(UInt32 uAddr, ref Int16 ptDate);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegRead16_ByIndex(UInt32 nDeviceIndex, UInt32 uAddr, ref Int16 ptDate);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegRead32(UInt32 uAddr, ref Int32 pnDate);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegRead32_ByIndex(UInt32 nDeviceIndex, UInt32 uAddr, ref Int32 pnDate);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegReadfp32(UInt32 uAddr, ref float pfDate);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegReadfp32_ByIndex(UInt32 nDeviceIndex, UInt32 uAddr, ref float pfDate);
        //--------------------------------------------------------------------
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetMarkSpace(int nCSMode, int bUseCTable);
        /// <summary>
        /// Each byte array is marshalled as a pointer to its first element, and no length is
        /// passed. The arrays must therefore be at least as long as the native side reads.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetDeviceIPMaskGateway(byte[] ip, byte[] mask, byte[] gateway);
        //文件下载函数
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_DownloadStart_DDR_UDM(string strLocalFilePath, int bDebug, IntPtr hWnd, int nBlockIndex);
        /// <summary>
        /// With no CharSet given, DllImport marshals string arguments as null-terminated ANSI
        /// copies. Characters outside the system code page are therefore replaced before the DLL
        /// sees them.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_DownloadStart_DDR_UDM_Index(string strLocalFilePath, int bDebug, IntPtr hWnd, int nBlockIndex, int nDeviceIndex);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_DownloadStart_DDR_UDMBuff(string pUDMBuff, int nBytesCount, IntPtr hWnd, int nBlockIndex);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_DownloadCancel();
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_DownloadCancel_ByIndex(int nDeviceIndex);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_DownloadStart_DDR_Correction(string strLocalFilePath, IntPtr hWnd, int uMsg);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_DownloadStart_DDR_Correction_ByIndex(int nDeviceIndex, string strLocalFilePath, IntPtr hWnd, int uMsg);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_DownloadStart_QSPIFlash_Correction(string strLocalFilePath, IntPtr hWnd, int uMsg);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_DownloadStart_QSPIFlash_Correction_ByIndex(int nDeviceIndex, string strLocalFilePath, IntPtr hWnd, int uMsg);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_DownloadStart_QSPIFlash(string strLocalFilePath, int nStartPage, int nTotalBytes, IntPtr hWnd, uint uMsg);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_DownloadStart_QSPIFlash_ByIndex(int nDeviceIndex, string strLocalFilePath, int nStartPage, int nTotalBytes, IntPtr hWnd, uint uMsg);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_UploadStart_QSPIFlash(string strLocalFilePath, int nStartPage, int nTotalBytes, IntPtr hWnd, uint uMsg);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_UploadStart_QSPIFlash_ByIndex(int nDeviceIndex, string strLocalFilePath, int nStartPage, int nTotalBytes, IntPtr hWnd, uint uMsg);
        //文件读取函数
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_UploadStar_DDR_CrtFile(int nIndex, string strLocalFilePath, IntPtr hWnd, UInt32 uMsg);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_MarkStart();
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_MarkStart_ByIndex(int nDeviceIndex);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_MarkStop();
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_MarkStop_ByIndex(int nDeviceIndex);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_MarkPause();
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_MarkContinue();
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetOriginOffset(float offsetX, float offsetY, float offsetZ);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetOriginOffset_ByIndex(int nDeviceIndex, float offsetX, float offsetY, float offsetZ);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetRotate(float angle, float centryX, float centryY);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetRotate_ByIndex(int nDeviceIndex, float angle, float centryX, float centryY);
        /// <summary>
        /// A C# bool is marshalled by default as a 4-byte Win32 BOOL, so true reaches the DLL as 1
        /// and false as 0.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetLaserPointer(bool bEnable);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetLaserOn(bool bEnable);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_ParaWriteToFlash();
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_UDMWriteToFlash(bool bEnable);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_ParaWriteToFlash_ByIndex(int nDeviceIndex);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_WriteUDMReg(UInt32 nReg, ref int pData);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_WriteUDMMem(UInt32 uAddr, string pData, int nLen);
        /// <summary>
        /// The struct is passed by reference, so the DLL receives a pointer to the caller's copy.
        /// Its field layout must agree with what the native function reads.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetMarkPara(ref STMarkSetting pMarkPara);
        /// <summary>
        /// nENUM_Mark takes one of the ENUM_Mark constants, 0 to 32 in steps of 4.
        /// HM_SetSingleLaserPara pairs the same way with ENUM_Laser.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetSingleMarkPara(ref STMarkSetting pMarkPara, int nENUM_Mark);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetLaserPara(ref STLaserSetting pLaserPara);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetSingleLaserPara(ref STLaserSetting pLaserPara, int nENUM_Laser);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetMarkArea(int nDeviceIndex, int nMarkArea);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_GetMarkArea(int nDeviceIndex, ref int nMarkArea);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_GetLaserStatus(int nDeviceIndex);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_GetCardInPutStatus(int nDeviceIndex, int nChannel);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetCardOutPutAll(int nDeviceIndex, int nOutPutValue);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetCardOutPutOn(int nDeviceIndex, int nOutIndex);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetCardOutPutOff(int nDeviceIndex, int nOutIndex);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetDA(int nChannel, UInt32 uData);
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int UDM_Main();
        /// <summary>
        /// This entry lives in HM_Comm.dll, not HM_TordarexScan.dll; both must be loadable.
        /// </summary>
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_RegRead_Single(int nDeviceIndex, UInt32 uAddr, ref UInt32 udData, Int16 eDataType);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int HM_QueryExecProcess(int nDeviceIndex);
        /// <summary>
        /// Unlike most entries, this one returns the float itself, with no separate status code.
        /// </summary>
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float HM_GetPosZ();

        //-----------------------3D振镜旋转控制参数--------------------------------
        [DllImport("HM_TordarexScan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_SetSkyWritingUmax(int nDeviceIndex, float Umax);
        //------------------用于兼容旧DLL  CRT DDR加载-------------------
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_StreamUploadStart_DDR_CrtFile(int nIndex, string strLocalFilePath, IntPtr hWnd, UInt32 uMsg);
        [DllImport("HM_Comm.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HM_CoordinateMode(int nIndex, UInt32 nCSMode);
        /// <summary>
        /// Shadow copies of three output registers: outputStatus0 for 0x7C620004, outputStatus1 for
        /// 0x7C600000 and outputStatus2 for 0x7C600004. They are static and shared by every caller
        /// in the process. They start at 0 without being read from the device, so the first write
        /// clears every bit not yet set through OutputOn.
        /// </summary>
        private static int outputStatus0 = 0;
        private static int outputStatus1 = 0;
        private static int outputStatus2 = 0;
        /// <summary>
        /// Switches one output on by setting its bit in the cached word, then writing the whole
        /// word back with the register writers that take no device index. Indexes 1 to 3 land in
        /// outputStatus0, indexes 4 to 7 in outputStatus1 as bits 0 to 3, and indexes 8 and up in
        /// outputStatus2. Starting from zero, OutputOn(5) writes 2 to 0x7C600000, and a following
        /// OutputOn(7) writes 10 (binary 1010).
        /// </summary>
        public static void OutputOn(int index)
        {
            // The low range is not in order: index 2 is bit 0, index 3 is bit 1 and index 1 is bit
            // 2. Index 0 or a negative index also enters here, matches none of the tests and just
            // rewrites the current cached value.
            if (index <= 3)
            {
                if (index == 2)
                    outputStatus0 |= 1;
                else if (index == 3)
                    outputStatus0 |= 2;
                else if (index == 1)
                    outputStatus0 |= 4;

                HM_RegWrite32(0x7C620004, outputStatus0);
            }
            else if (index >= 4 && index <= 7)
            {
                // Rebasing turns indexes 4 to 7 into bit numbers 0 to 3; for example, index 6
                // becomes 1 << 2 = 4.
                index -= 4;
                outputStatus1 |= 1 << index;
                HM_RegWrite32(0x7C600000, outputStatus1);
            }
            else
            {
                // Any index from 8 up lands here as bit index - 8. The cache is an int but is
                // written as one byte, so only indexes 8 to 15 reach the register; higher bits
                // change only the cache. C# masks the shift count to five bits, so index 40 sets
                // the same bit as index 8.
                index -= 8;
                outputStatus2 |= 1 << index;
                HM_RegWrite8(0x7C600004, (byte)outputStatus2);
            }
        }
        /// <summary>
        /// Mirrors OutputOn with the same index-to-bit mapping, but clears the bit instead of
        /// setting it. Continuing the example above, OutputOff(5) leaves 8 in outputStatus1 and
        /// writes 8. Clearing a bit that is already clear still rewrites the register.
        /// </summary>
        public static void OutputOff(int index)
        {
            if (index <= 3)
            {
                if (index == 2)
                    outputStatus0 &= ~1;
                else if (index == 3)
                    outputStatus0 &= ~2;
                else if (index == 1)
                    outputStatus0 &= ~4;

                HM_RegWrite32(0x7C620004, outputStatus0);
            }
            else if (index >= 4 && index <= 7)
            {
                index -= 4;
                // The parentheses matter: ~(1 << index) is all ones except the target bit, whereas
                // ~1 << index would also clear every bit below it.
                outputStatus1 &= ~(1 << index);
                HM_RegWrite32(0x7C600000, outputStatus1);
            }
            else
            {
                index -= 8;
                outputStatus2 &= ~(1 << index);
                HM_RegWrite8(0x7C600004, (byte)outputStatus2);
            }

        }
        /// <summary>
        /// Builds one input mask from three registers. Eight bits from 0x7C620008 become bits 0 to
        /// 7, six bits from 0x7C620009 become bits 8 to 13, and the value at 0x1FE1084C is placed
        /// from bit 14 upward. The read return codes are not checked. Example: a 32-bit read of 6
        /// gives 3, a byte read of 5 gives 2, and an extra read of 1 gives 3 + (2 &lt;&lt; 8) + (1
        /// &lt;&lt; 14) = 16899.
        /// </summary>
        public static int GetInputValue()
        {
            int value = 0;
            byte b = 0;

            int nValue = 0;

            HM_RegRead32(0x7C620008, ref value);
            // The shift drops the register's bit 0 and the mask keeps the next eight, so register
            // bits 1 to 8 become result bits 0 to 7.
            value = value >> 1;
            value = value & 0xff;

            HM_RegRead8(0x7C620009, ref b);
            // The same pattern on the byte drops bit 0 and keeps bits 1 to 6, giving a value from
            // 0 to 63.
            b = (byte)(b >> 1);
            b = (byte)(b & 0x3f);

            // The two fields occupy bits 0 to 7 and 8 to 13 and cannot overlap, so the addition
            // gives the same result as a bitwise OR.
            nValue = value + (b << 8);

            int nExDI = 0;
            HM_RegRead32(0x1FE1084C, ref nExDI);
            // Shifting by 14 keeps these bits clear of the 14 already filled. The shift is
            // unchecked, so bits 18 and above of nExDI are lost, and bit 17 lands in the sign bit
            // and makes the result negative.
            nValue = nValue + (nExDI << 14);

            return nValue;
        }
    }
}
