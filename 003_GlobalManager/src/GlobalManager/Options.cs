/*
 * Plain data shapes for interop and parameter storage: a message payload whose text is marshalled
 * as a pointer to an ANSI string, a serializable parameter record tagged by MyType, and a
 * two-field struct.
 */
using System.Runtime.InteropServices;
using System;

namespace GlobalManager
{
    #region SENDDATASTRUCT

    public struct SENDDATASTRUCT
    {
        public UInt32 dwData;
        public int DataLength;
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }

    #endregion

    #region GetBaseParameter
    /// <summary>
    /// Base_Parameter
    /// </summary>
    [Serializable]
    public struct Base_Parameter
    {
        public MyType type;     //参数标识  
        public float Value;  //参数值   
        public bool DisplayEnable;  //显示参数查找  
        public bool ModeEnable;   //调试参数修改  

        public string _uint;

    };

    /// <summary>
    /// 类型
    /// </summary>
    [Serializable]
    public enum MyType
    {
        /// <summary>
        /// Numbering starts at 1, so Mode is 2 and Default is 3.
        /// </summary>
        Value = 0x01,
        Mode,
        Default
    }

    #endregion

    #region 设备ID

    public struct paraInfoStruct
    {
        public UInt32 a; //参数标识  
        public int b;  //参数值   
    }
    #endregion
}
