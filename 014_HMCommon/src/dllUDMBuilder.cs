/*
 * Exposes the native HM_UDMBuild export as a static method using stdcall and ANSI strings. It
 * returns an int and writes a length back through nActualBinLen.
 */
using System;
using System.Runtime.InteropServices ;


namespace HM_Common
{
    /// <summary>
    /// HM_UDMBuilder.dll包装类
    /// </summary>
    public class dllUDMBuilder
    {
        [DllImport("HM_UDMBuilder.dll", EntryPoint = "HM_UDMBuild", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int HM_UDMBuild(String strAsmCode, String strBinFile,ref int  nActualBinLen);
    }
}
