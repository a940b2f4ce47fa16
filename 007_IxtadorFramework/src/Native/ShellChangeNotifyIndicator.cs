/*
 * Tells SHChangeNotify how to read its item pointers; the Flush bits are ORed onto one type value.
 */
namespace Ixtador.Framework.Native
{
    public enum ShellChangeNotifyIndicator
    {
        IdList = 0x0000,
        PathA = 0x0001,
        PrintAreaA = 0x0002,
        DoubleWord = 0x0003,
        PathW = 0x0005,
        PrintAreaW = 0x0006,
        Flush = 0x1000,
        FlushNoWait = 0x2000
    }
}
