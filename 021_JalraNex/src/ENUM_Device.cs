namespace JalraNex
{
    /// <summary>
    /// The card's state as HM_GetDeviceStatusByIndex reports it (0 connected, 1 disconnected, 2
    /// offline, as the device tree shows them).
    /// </summary>
    public enum ENUM_DeviceStatus
    {
        DEV_STATUS_LIASED = 0
    }

    /// <summary>
    /// The card register that takes the open-loop (high-speed) setting of the preferences; the code
    /// gives no address for it.
    /// </summary>
    public enum ENUM_DeviceReg : uint
    {
        HRT_LASER_DEPTH = 0
    }
}
