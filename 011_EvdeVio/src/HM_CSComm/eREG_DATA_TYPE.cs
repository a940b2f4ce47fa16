/*
 * Gives register data types the same codes as clsEnumDataType; with a byte base, each of those
 * constants must lie in 0 to 255 or this won't compile.
 */
using HM_Common;

namespace HMCS
{
    /// <summary>
    /// 寄存器数据类型，代号与 HM_Common.clsEnumDataType 相同
    /// </summary>
    public enum eREG_DATA_TYPE : byte
    {
        dINT32 = clsEnumDataType.ENUM_DataType_INT32,
        dUINT32 = clsEnumDataType.ENUM_DataType_UINT32,
        dINT16 = clsEnumDataType.ENUM_DataType_INT16,
        dUINT16 = clsEnumDataType.ENUM_DataType_UINT16,
        dINT8 = clsEnumDataType.ENUM_DataType_INT8,
        dUINT8 = clsEnumDataType.ENUM_DataType_UINT8,
        dSTRING = clsEnumDataType.ENUM_DataType_STRING
    }
}
