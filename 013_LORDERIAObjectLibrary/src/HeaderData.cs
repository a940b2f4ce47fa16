/*
 * Fixed-size binary layouts for a UDM header, its global section and a segment, marshalled between
 * managed and unmanaged memory. Every field is an inline byte array of fixed length, so each
 * struct has a set byte size. Each 4-byte header field is kept as raw bytes, and the caller must
 * convert it to a number.
 */
namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// Sequential layout with Pack = 4 keeps the fields in declaration order. Ten 4-byte fields
    /// plus 216 reserved bytes make 40 + 216 = 256 bytes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,
        CharSet = System.Runtime.InteropServices.CharSet.Ansi, Pack = 4)]
    internal struct structUDMHeader
    {
        /// <summary>
        /// ByValArray puts the bytes inline in the struct rather than behind a pointer. When
        /// marshalling, the array's length must match SizeConst, or Marshal throws
        /// ArgumentException.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] VerifyCode;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] nFileLength;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] UDMVersion;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Reserved;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] uInstSectionAddr;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] uInstSectionLen; 
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] uDataSectionAddr; 
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] uDataSectionLen; 
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] uGlobalSectionAddr; 
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] uGlobalSectionLen; 
        /// <summary>
        /// This padding keeps the header at 256 bytes, so Marshal.SizeOf returns 256.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 216)]
        public byte[] ReservedData; 
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,
        CharSet = System.Runtime.InteropServices.CharSet.Ansi, Pack = 4)]
    internal struct structUDMGlobalSection
    {
        /// <summary>
        /// This is the same 256-byte size as the header.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] data;
    }
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,
        CharSet = System.Runtime.InteropServices.CharSet.Ansi, Pack = 4)]
    public struct structUDMSegment
    {
        /// <summary>
        /// A segment is one 8-byte record. Unlike the other two structs, it is public.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] data; 
    }

    
}
