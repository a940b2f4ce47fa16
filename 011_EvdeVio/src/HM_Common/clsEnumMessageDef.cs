/*
 * Defines numeric codes used across the program: message IDs, data types, read/write access,
 * parameter groups and display formats. It also provides helpers that turn a code into display
 * text and fill a DevComponents ComboBoxEx with that text. Each lookup maps a byte through a
 * switch or an array index. Each *_FillComboBox clears the box, inserts its entries in a fixed
 * order, applies the requested default index if it is below the item count, and returns the count.
 * The insertion order decides which combo position stands for which code, so any caller that turns
 * a selected index back into a code must follow the same order used here.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace HM_Common
{
    /// <summary>
    /// Message identifiers are held as int constants in a plain class, so they compare directly
    /// with int message codes without casts.
    /// </summary>
    public class clsEnumMessageDef
    {
        #region 消息ID定义

        public const int HM_MSG_DeviceStatusUpdate = 5991;

        public const int HM_MSG_StreamProgress = 6011;

        public const int HM_MSG_StreamEnd = 6012;

        public const int HM_MSG_DaqProgress = 6031;

        public const int HM_MSG_RefreshChart = 6032;

        public const int HM_MSG_DaqEnd = 6034;

        public const int HM_MSG_DebugHalt = 6035;

        public const int HM_MSG_DebugINChange = 6036;

        public const int HM_MSG_QueryExecProcess = 6037;
        #endregion
    }



    /// <summary>
    /// Data type codes run from 0 to 11 with no gaps, which lets DataType_FillComboBox use each
    /// code as its own combo position.
    /// </summary>
    public class clsEnumDataType
    {
        #region 数据类型枚举定义和字符串转义

        public const byte ENUM_DataType_INT32 = 0;  //“INT32”
        public const byte ENUM_DataType_UINT32 = 1;  //“UINT32”
        public const byte ENUM_DataType_INT16 = 2;  //“INT16”
        public const byte ENUM_DataType_UINT16 = 3;  //“UINT16”
        public const byte ENUM_DataType_INT8 = 4;  //“INT8”
        public const byte ENUM_DataType_UINT8 = 5;  //“UINT8”
        public const byte ENUM_DataType_FP32 = 6;  //“FP32”
        public const byte ENUM_DataType_FP64 = 7;  //“FP64”
        public const byte ENUM_DataType_INT64 = 8;  //“INT64”
        public const byte ENUM_DataType_UINT64 = 9;  //“UINT64”
        public const byte ENUM_DataType_BOOL = 10; // “BOOL”
        public const byte ENUM_DataType_STRING = 11; // “STRING”


        /// <summary>
        /// Returns the upper-case type name through a switch. Any byte outside 0–11 reaches the
        /// default branch and keeps the initial "?", so 12 gives "?".
        /// </summary>
        public static string DataType_GetString(byte nDataType)
        {
            string stRetVal = "?";

            switch (nDataType)
            {
                case ENUM_DataType_INT32:
                    stRetVal = "INT32";
                    break;

                case ENUM_DataType_UINT32:
                    stRetVal = "UINT32";
                    break;

                case ENUM_DataType_INT16:
                    stRetVal = "INT16";
                    break;

                case ENUM_DataType_UINT16:
                    stRetVal = "UINT16";
                    break;

                case ENUM_DataType_INT8:
                    stRetVal = "INT8";
                    break;

                case ENUM_DataType_UINT8:
                    stRetVal = "UINT8";
                    break;

                case ENUM_DataType_FP32:
                    stRetVal = "FP32";
                    break;

                case ENUM_DataType_FP64:
                    stRetVal = "FP64";
                    break;

                case ENUM_DataType_INT64:
                    stRetVal = "INT64";
                    break;

                case ENUM_DataType_UINT64:
                    stRetVal = "UINT64";
                    break;

                case ENUM_DataType_BOOL:
                    stRetVal = "BOOL";
                    break;

                case ENUM_DataType_STRING:
                    stRetVal = "STRING";
                    break;
                default:
                    break;
            }
            return stRetVal;
        }

        /// <summary>
        /// 将 变量类型 填充到combobox中
        /// </summary>
        /// <param name="pComboBox"></param>
        /// <param name="nDefaultSelection"></param>
        /// <returns></returns>
        public static int DataType_FillComboBox(ComboBoxEx pComboBox, int nDefaultSelection)
        {
            // Clearing first means repeated calls leave exactly twelve entries instead of adding
            // duplicates.
            pComboBox.Items.Clear();

            // Item position equals type code, so SelectedIndex 6 shows "FP32" and can be cast
            // straight back to ENUM_DataType_FP32.
            pComboBox.Items.Insert(0, DataType_GetString(0));
            pComboBox.Items.Insert(1, DataType_GetString(1));
            pComboBox.Items.Insert(2, DataType_GetString(2));
            pComboBox.Items.Insert(3, DataType_GetString(3));
            pComboBox.Items.Insert(4, DataType_GetString(4));
            pComboBox.Items.Insert(5, DataType_GetString(5));
            pComboBox.Items.Insert(6, DataType_GetString(6));
            pComboBox.Items.Insert(7, DataType_GetString(7));
            pComboBox.Items.Insert(8, DataType_GetString(8));
            pComboBox.Items.Insert(9, DataType_GetString(9));
            pComboBox.Items.Insert(10, DataType_GetString(10));
            pComboBox.Items.Insert(11, DataType_GetString(11));

            // Only a default below the item count is applied, so 12 or more leaves the box without
            // a new selection; a negative value is passed to SelectedIndex unchecked.
            if (nDefaultSelection < pComboBox.Items.Count)
            {
                pComboBox.SelectedIndex = nDefaultSelection;
            }

            // Returns the number of entries, 12 after this fill, so a caller can compare indexes
            // against it.
            return pComboBox.Items.Count;
        }

        #endregion
    }


    /// <summary>
    /// Access codes are 0, 3 and 6, not consecutive, so a code cannot be used as a combo position
    /// directly.
    /// </summary>
    public class clsRWCtrl
    {
        #region 读写权限枚举定义和字符串转义

        public const byte ENUM_RWCtrl_RW = 0;  // “R/W”
        public const byte ENUM_RWCtrl_R = 3;  // “R”
        public const byte ENUM_RWCtrl_W = 6;  // “W”


        /// <summary>
        /// Maps 0, 3 and 6 to "R/W", "R" and "W". Any other byte, such as 1, yields "?" through the
        /// default branch.
        /// </summary>
        public static string RWCtrl_GetString(byte nRW)
        {
            string stRetVal = "?";

            switch (nRW)
            {
                case ENUM_RWCtrl_RW:
                    stRetVal = "R/W";
                    break;

                case ENUM_RWCtrl_R:
                    stRetVal = "R";
                    break;


                case ENUM_RWCtrl_W:
                    stRetVal = "W";
                    break;

                default:
                    stRetVal = "?";
                    break;
            }

            return stRetVal;
        }

        /// <summary>
        /// 将 读写权限 填充到combobox中
        /// </summary>
        /// <param name="pComboBox"></param>
        /// <param name="nDefaultSelection"></param>
        /// <returns></returns>
        public static int RWCtrl_FillComboBox(ComboBoxEx pComboBox, int nDefaultSelection)
        {
            pComboBox.Items.Clear();

            // Positions 0, 1 and 2 hold codes 0, 3 and 6, so combo index i corresponds to code i *
            // 3; for example, index 2 shows "W", which is code 6.
            pComboBox.Items.Insert(0, RWCtrl_GetString(0));
            pComboBox.Items.Insert(1, RWCtrl_GetString(3));
            pComboBox.Items.Insert(2, RWCtrl_GetString(6));


            // nDefaultSelection is a combo position, not an access code. Passing ENUM_RWCtrl_W (6)
            // is not below the count of 3 and is ignored, while 2 selects "W".
            if (nDefaultSelection < pComboBox.Items.Count)
            {
                pComboBox.SelectedIndex = nDefaultSelection;
            }

            return pComboBox.Items.Count;
        }

        #endregion
    }


    /// <summary>
    /// Group codes 0–3 are consecutive and follow the insertion order of ParamGroup_FillComboBox.
    /// </summary>
    public class clsParamGroup
    {
        #region 参数分组枚举定义和字符串转义

        public const byte ENUM_ParamGroup_System = 0;  // “系统参数”
        public const byte ENUM_ParamGroup_Galvo = 1;  // “振镜参数”
        public const byte ENUM_ParamGroup_PlatForm = 2;  // “平台参数”

        public const byte ENUM_ParamGroup_Others = 3;  // “其它参数”

        /// <summary>
        /// 根据组代号获取对应的字符串表示
        /// </summary>
        /// <param name="nGroup"></param>
        /// <returns></returns>
        public static string ParamGroup_GetGroupString(byte nGroup)
        {
            string stRetVal = "?";
            switch (nGroup)
            {
                case ENUM_ParamGroup_System:
                    stRetVal = "系统参数";
                    break;

                case ENUM_ParamGroup_Galvo:
                    stRetVal = "振镜参数";
                    break;


                case ENUM_ParamGroup_PlatForm:
                    stRetVal = "平台参数";
                    break;

                default:
                    stRetVal = "其它参数";
                    break;

            }
            return stRetVal;
        }

        /// <summary>
        /// 将 参数类型 填充到combobox中
        /// </summary>
        /// <param name="pComboBox"></param>
        /// <param name="nDefaultSelection"></param>
        /// <returns></returns>
        public static int ParamGroup_FillComboBox(ComboBoxEx pComboBox, int nDefaultSelection)
        {
            pComboBox.Items.Clear();

            // Literal texts are inserted in code order, so index equals group code. They must stay
            // identical to the strings in ParamGroup_GetGroupString for a looked-up name to match
            // a combo entry.
            pComboBox.Items.Insert(0, "系统参数");
            pComboBox.Items.Insert(1, "振镜参数");
            pComboBox.Items.Insert(2, "平台参数");
            pComboBox.Items.Insert(3, "其它参数");

            if (nDefaultSelection < pComboBox.Items.Count)
            {
                pComboBox.SelectedIndex = nDefaultSelection;
            }

            return pComboBox.Items.Count;
        }

        #endregion
    }




    /// <summary>
    /// Format codes 0–11 index the two parallel arrays below directly, so both arrays must keep
    /// twelve entries in the same order as these constants.
    /// </summary>
    public class clsDataFormat
    {
        #region 数据格式化显示枚举定义和字符串转对应显示样例


        public const byte ENUM_DataFormat_Auto = 0;
        public const byte ENUM_DataFormat_c = 1;

        public const byte ENUM_DataFormat_d = 2;
        public const byte ENUM_DataFormat_u = 3;

        public const byte ENUM_DataFormat_f = 4;
        public const byte ENUM_DataFormat_2f = 5;
        public const byte ENUM_DataFormat_4f = 6;
        public const byte ENUM_DataFormat_6f = 7;


        public const byte ENUM_DataFormat_s = 8;

        public const byte ENUM_DataFormat_x = 9;
        public const byte ENUM_DataFormat_0x02X = 10;
        public const byte ENUM_DataFormat_0x08X = 11;

        /// <summary>
        /// 显示数据的格式化字符串
        /// </summary>
        private static string[] m_arrFormatString = new string[]{
            "{0:d}",        
            "{0:d}",    
            "{0:d}",
            "{0:d}", 
            "{0:d}", 
            "{0:d}", 
            
            "{0:d}",     
            "{0:d}",      
            "0x{0:X8}",
            "0x{0:X8}",
            "0x{0:X8}", 
            "0x{0:X8}"
        };

        /// <summary>
        /// 显示数据的样例字符串
        /// </summary>
        private static string[] m_arrExampleString = new string[]{
            "+/-123",                  
            "'A'", 
            "+/-123",
            "123", 
            "123.4567", 
            "123.45", 
            "123.4567",
            "123.456789", 
            "ABC", 
            "0x1234ABCD",
            "0X8A",
            "0X1234ABCD"
        };



        /// <summary>
        /// Indexes the array with the code without a range check, so a byte of 12 or more throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string DataFormat_GetFormatString(byte eFormat)
        {
            return m_arrFormatString[eFormat];
        }

        /// <summary>
        /// Returns the sample text shown to the user for a format; code 5 gives "123.45". It uses
        /// the same unchecked indexing as DataFormat_GetFormatString.
        /// </summary>
        public static string DataFormat_GetExampleString(byte eFormat)
        {
            return m_arrExampleString[eFormat];
        }


        /// <summary>
        /// 根据数据类型获取默认的数据格式 字符串格式（显示应用的级别）
        /// </summary>
        /// <param name="eDataType"></param>
        /// <returns></returns>
        public static string DataFormat_GetDefaultFormatExampleStringByDataType(byte eDataType)
        {
            // Resolves to entry 0 of the example array, "+/-123".
            return DataFormat_GetExampleString( clsDataFormat.ENUM_DataFormat_Auto);

        }

        /// <summary>
        /// 根据数据类型获取默认的数据格式 index格式（存储存储级别）
        /// </summary>
        /// <param name="eDataType"></param>
        /// <returns></returns>
        public static byte DataFormat_GetDefaultFormatIndexByDataType(byte eDataType)
        {
            // Returns code 0, ENUM_DataFormat_Auto. This is the same entry whose example
            // DataFormat_GetDefaultFormatExampleStringByDataType returns, so the stored index and
            // the shown text agree.
            return clsDataFormat.ENUM_DataFormat_Auto;

        }

        /// <summary>
        /// 将 数据格式 填充到combobox中
        /// </summary>
        /// <param name="pComboBox"></param>
        /// <param name="nDefaultSelection"></param>
        /// <returns></returns>
        public static int DataFormat_FillComboBox(ComboBoxEx pComboBox, int nDefaultSelection)
        {
            pComboBox.Items.Clear();

            // Items are inserted in code order, so combo index equals format code and a selection
            // can be passed back to DataFormat_GetFormatString unchanged.
            pComboBox.Items.Insert(0, DataFormat_GetExampleString(clsDataFormat.ENUM_DataFormat_Auto));
            pComboBox.Items.Insert(1, DataFormat_GetExampleString(clsDataFormat.ENUM_DataFormat_c));
            pComboBox.Items.Insert(2, DataFormat_GetExampleString(clsDataFormat.ENUM_DataFormat_d));
            pComboBox.Items.Insert(3, DataFormat_GetExampleString(clsDataFormat.ENUM_DataFormat_u));
            pComboBox.Items.Insert(4, DataFormat_GetExampleString(clsDataFormat.ENUM_DataFormat_f));
            pComboBox.Items.Insert(5, DataFormat_GetExampleString(clsDataFormat.ENUM_DataFormat_2f));
            pComboBox.Items.Insert(6, DataFormat_GetExampleString(clsDataFormat.ENUM_DataFormat_4f));
            pComboBox.Items.Insert(7, DataFormat_GetExampleString(clsDataFormat.ENUM_DataFormat_6f));
            pComboBox.Items.Insert(8, DataFormat_GetExampleString(clsDataFormat.ENUM_DataFormat_s));
            pComboBox.Items.Insert(9, DataFormat_GetExampleString(clsDataFormat.ENUM_DataFormat_x));
            pComboBox.Items.Insert(10, DataFormat_GetExampleString(clsDataFormat.ENUM_DataFormat_0x02X));
            pComboBox.Items.Insert(11, DataFormat_GetExampleString(clsDataFormat.ENUM_DataFormat_0x08X));
            

            // A default of 12 or more is skipped and leaves the box without a new selection.
            if (nDefaultSelection < pComboBox.Items.Count)
            {
                pComboBox.SelectedIndex = nDefaultSelection;
            }

            return pComboBox.Items.Count;
        }
        #endregion
    }
}
