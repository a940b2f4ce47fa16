/*
 * Defines the variable-text kinds and one serializable settings struct for each kind other than
 * eNormal: a jump-number counter, a date-time format and a file-line source. The matching
 * ChangeTextTpye value decides which struct applies.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EvdeVio.Object.Dialog
{
    [Serializable]
    public enum ChangeTextTpye
    {
        /// <summary>
        /// The values are explicit, so stored or serialized numbers keep their meaning even if
        /// members are reordered.
        /// </summary>
        eNormal = 0, eJumpNumber = 1, eDataAndTime = 2, eFileLoad = 3,
    };

    /// <summary>
    /// eJumpNumber类型的变量属性结构体
    /// </summary>
    [Serializable]
     public struct stJumpNumParameter
     {
         /// <summary>
         /// Counters are unsigned 64-bit values: they cannot go negative, and subtracting past zero
         /// wraps in unchecked code.
         /// </summary>
         public UInt64 m_nCurrentMarkTimes;
         public UInt64 m_nStartPoint;
         public UInt64 m_nEndPoint;
         public String  m_prifixStr;
         public String m_suffixStr;
         public UInt64 m_nStepLength;
         public UInt64 m_nGapDistance;
         public Int32  m_nJumpTotalLength;
         public Boolean m_bNeedAppend;   //是否添加  ‘0’填充
         public String m_appendPreStr;   // 添加的填充字符串
         public String m_jumpNumberStr;   //跳数结果字符串
        /// <summary>
        /// 暂时用到两维数组的顺序字符串
        /// </summary>
         public Int32 m_orderForArray;
         public Boolean m_isReset;      //是否为复位
         public DateTime m_resetTime;
     };

    /// <summary>
    /// eDataAndTime类型的变量属性结构体
    /// </summary>
    [Serializable]
     public struct stDataAndTime
     {
         public Int32 m_selectIndex;
         public String   m_DateFormatTypeStr;
         public String m_strDataTime;
         public SelfDefineDate m_selfDefDate;
     }

    /// <summary>
    /// eFileLoad类型的变量属性结构体
    /// </summary>
    [Serializable]
    public struct stFileLoad
    {
        /// <summary>
        /// This is a reference field, so a default instance holds null and copies of the struct
        /// share one list.
        /// </summary>
        public List<String> m_fileStringList;
        public Int32 m_nLineNumber;
        public Int32 m_nOffsetNumber;
        public String m_sFilePath;
        public UInt64 m_nCurrentMarkTimes;
    };
}
