/*
 * Declares P/Invoke entry points into the native HM_ConfigData.dll, used to configure the
 * communication data between the host and the lower machine. Each call goes straight to the
 * exported function of the same name with the stdcall convention. The file calls select, save and
 * load a configuration file, the typed setters and getters write and read a value at an integer
 * offset, and two helpers convert between a 32-bit float and an unsigned 32-bit integer. Every
 * method except those two helpers returns an int result from the native side.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace HM_CSComm
{
    public class dllConfigData  //配置上下位机通讯协议
    {
        /// <summary>
        /// The DLL is located by the normal native search on the first call to any of these
        /// methods; if it is missing, that call throws DllNotFoundException, and a missing export
        /// throws EntryPointNotFoundException.
        /// </summary>
        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_Init", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_Init();

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_SetBaseAddr", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_SetBaseAddr(UInt32 uBaseAddr);

        /// <summary>
        /// With no CharSet given, strFile is marshalled as a null-terminated ANSI string in the
        /// system code page.
        /// </summary>
        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_SetConfigDataFile", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_SetConfigDataFile(string strFile);

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_SaveConfigDataFile", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_SaveConfigDataFile();

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_LoadConfigDataFile", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_LoadConfigDataFile();

        /// <summary>
        /// These two return the converted value itself, so unlike the other calls there is no int
        /// result to check.
        /// </summary>
        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_fp32_to_u32", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 HM_DataConfig_fp32_to_u32(float fData);

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_u32_to_fp32", CallingConvention = CallingConvention.StdCall)]
        public static extern float HM_DataConfig_u32_to_fp32(UInt32 uData);

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_SetConfigData_s8", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_SetConfigData_s8(int nOffSet, byte cData);

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_SetConfigData_u8", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_SetConfigData_u8(int nOffSet, sbyte cData);

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_SetConfigData_s16", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_SetConfigData_s16(int nOffSet, Int16 cData);

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_SetConfigData_u16", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_SetConfigData_u16(int nOffSet, UInt16 cData);

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_SetConfigData_s32", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_SetConfigData_s32(int nOffSet, int cData);

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_SetConfigData_u32", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_SetConfigData_u32(int nOffSet, UInt32 cData);

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_SetConfigData_fp32", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_SetConfigData_fp32( float cData);

        /// <summary>
        /// nLen is passed as given, not taken from pData.Length, so the caller has to keep the two
        /// in step.
        /// </summary>
        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_SetConfigData_string", CallingConvention = CallingConvention.StdCall)]
	    public static extern int HM_DataConfig_SetConfigData_string(int nOffSet, sbyte[] pData, int nLen);

        /// <summary>
        /// The ref parameters are passed by address, so the native side writes the value straight
        /// into the caller's variable.
        /// </summary>
        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_GetConfigData_s8", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_GetConfigData_s8(int nOffSet, ref sbyte cData);

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_GetConfigData_u8", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_GetConfigData_u8(int nOffSet, ref byte cData);

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_GetConfigData_s16", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_GetConfigData_s16(int nOffSet, ref Int16 cData);

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_GetConfigData_u16", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_GetConfigData_u16(int nOffSet, ref UInt16 cData);

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_GetConfigData_s32", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_GetConfigData_s32(int nOffSet, ref int cData);

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_GetConfigData_u32", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_GetConfigData_u32(int nOffSet, ref UInt32 cData);

        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_GetConfigData_fp32", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_GetConfigData_fp32( int nOffSet, ref float cData);

        /// <summary>
        /// The marshaller hands the native side a buffer sized from the StringBuilder's capacity,
        /// so give it a capacity of at least nLen before the call; the text is read back as ANSI.
        /// </summary>
        [DllImport("HM_ConfigData.dll", EntryPoint = "HM_DataConfig_GetConfigData_string", CallingConvention = CallingConvention.StdCall)]
        public static extern int HM_DataConfig_GetConfigData_string(int nOffSet, StringBuilder pData, int nLen);
    }
}
