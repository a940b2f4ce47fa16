/*
 * Names each primitive and array type with a fixed integer code, from Boolean 0 through UShort 15,
 * with Unknown as 16.
 */
namespace Ixtador.Framework.Serialize
{
    public enum PrimitiveDataType
    {
        Boolean = 0,
        Byte = 1,
        ByteArray = 2,
        Char = 3,
        CharArray = 4,
        Decimal = 5,
        Double = 6,
        Float = 7,
        Integer = 8,
        Long = 9,
        SByte = 10,
        Short = 11,
        String = 12,
        UInteger = 13,
        ULong = 14,
        UShort = 15,
        Unknown = 16
    }
}
