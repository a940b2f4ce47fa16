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

    /// <summary>
    /// The array kind the Arrange tab hands to ShapeArray, as 018's ShapeArrayForm reads it (0
    /// rectangular, 1 circular; 2, the ring, has no button).
    /// </summary>
    public enum ENUM_HM_ShapeArrayType
    {
        HMARRAYSHAPE_RECTANGULARARRAYEDSHAPE = 0,
        HMARRAYSHAPE_POLARARRAYEDSHAPE = 1
    }
}
