using System.Runtime.InteropServices;
using System.Text;

namespace AxisControlLibrary.Configuration
{
    /// <summary>
    /// The Windows INI file calls that ConfigEntry reads and writes AxisConfig.cfg with.
    /// </summary>
    internal static class SafeNativeMethods
    {
        [DllImport("kernel32")]
        internal static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        [DllImport("kernel32")]
        internal static extern int WritePrivateProfileString(string section, string key, string value, string filePath);
    }
}
