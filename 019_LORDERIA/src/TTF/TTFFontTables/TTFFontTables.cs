using System.Drawing;
using System.Runtime.InteropServices;
namespace LORDERIA.TTF.TTFFontTables
{
    /// <summary>
    /// A font file's names and style, as FNameMapper reads them from the file.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FONT_PROPERTIES
    {
        public string csName;
        public string psName;
        public string fileName;
        public FontStyle style;
    }

    /// <summary>
    /// The offset table at the start of a TrueType file (big-endian in the file).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class TTF_OFFSET_TABLE
    {
        public ushort uMajorVersion;
        public ushort uMinorVersion;
        public ushort uNumOfTables;
        public ushort uSearchRange;
        public ushort uEntrySelector;
        public ushort uRangeShift;
    }

    /// <summary>
    /// One entry of the table directory that follows the offset table.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class TTF_TABLE_DIRECTORY
    {
        public char[] szTag = new char[4];
        public ulong uCheckSum;
        public ulong uOffset;
        public ulong uLength;
    }

    /// <summary>
    /// The header of the "name" table.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class TTF_NAME_TABLE_HEADER
    {
        public ushort uFSelector;
        public ushort uNRCount;
        public ushort uStorageOffset;
    }

    /// <summary>
    /// One record of the "name" table.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class TTF_NAME_RECORD
    {
        public ushort uPlatformID;
        public ushort uEncodingID;
        public ushort uLanguageID;
        public ushort uNameID;
        public ushort uStringLength;
        public ushort uStringOffset;
    }
}
