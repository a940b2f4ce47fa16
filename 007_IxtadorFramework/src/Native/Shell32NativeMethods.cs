/*
 * Declares the shell's SHChangeNotify through platform invoke; the event id says what changed, and
 * the indicator says how the two pointer arguments are to be read.
 */
namespace Ixtador.Framework.Native
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public static class Shell32NativeMethods
    {
        public const string Shell32Library = "shell32.dll";

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern void SHChangeNotify
            (
                ShellChangeNotifyEventId eventId, 
                ShellChangeNotifyIndicator indicators,
                IntPtr doubleWordItem1, 
                IntPtr doubleWordItem2
            );
    }
}
