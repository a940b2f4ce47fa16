/*
 * Event identifiers for SHChangeNotify, each a single bit, so several can be ORed into one mask
 * even without a Flags attribute.
 */
namespace Ixtador.Framework.Native
{
    public enum ShellChangeNotifyEventId
    {
        RenameItem = 0x00000001,
        CreateItem = 0x00000002,
        DeleteItem = 0x00000004,
        MakeDirectory = 0x00000008,
        RemoveDirectory = 0x00000010,
        MediaInserted = 0x00000020,
        MediaRemoved = 0x00000040,
        DriverRemoved = 0x00000080,
        DriverAdded = 0x00000100,
        NetShare = 0x00000200,
        NetUNShare = 0x00000400,
        Attributes = 0x00000800,
        UpdateDirectory = 0x00001000,
        ServerDisconnected = 0x00004000,
        UpdateImage = 0x00008000,
        DriverAddGui = 0x00010000,
        RenameFolder = 0x00020000,
        FreeSpace = 0x00040000,
        ExtendedEvent = 0x04000000,        
        AssociationChanged = 0x08000000,
        /// <summary>
        /// 0x7FFFFFFF sets all 31 low bits, so it matches every event listed above.
        /// </summary>
        AllEvents = 0x7FFFFFFF
    }
}
