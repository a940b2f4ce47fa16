/*
 * Binds the C runtime memcpy through platform invoke, copying count bytes from source to
 * destination and returning destination; Cdecl matches the runtime's calling convention.
 */
namespace Ixtador.Framework.Native
{
    using System;
    using System.Runtime.InteropServices;

    public static class MsvcrtNativeMethods
    {
        public const string MsvcrtLibrary = "msvcrt.dll";

        [DllImport("msvcrt.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern IntPtr Memcpy(IntPtr destination, IntPtr source, int count);
    }
}
