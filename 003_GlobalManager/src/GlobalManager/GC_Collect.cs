/*
 * Forces a full garbage collection, waits for finalizers, and then asks Windows to shrink this
 * process's working set.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;

using System.Runtime.InteropServices;

using System.Windows.Forms;

namespace GlobalManager
{
    /// <summary>
    /// 通过调用系统Win32 Api函数库释放内存
    /// </summary>
    [Serializable]
    public class GC_Collect
    {
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]  //移动指定进程的页面到内存
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        [DllImport("psapi.dll", EntryPoint = "EmptyWorkingSet")] //清除进程的内存
        public static extern int EmptyWorkingSet(IntPtr hwProc);

        /// <summary>
        /// 释放内存
        /// </summary>
        public static void ClearMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Sets the working-set bounds with -1 as minimum and a maximum of 200 * 1024 *
                // 1024 = 209,715,200 bytes; only NT-family platforms reach this call.
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, 200 * 1024 * 1024);
            }
            // Runs on every platform, after the finalizers queued by the collection have finished.
            EmptyWorkingSet(Process.GetCurrentProcess().Handle);
        }
    }
}
