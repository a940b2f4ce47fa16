namespace Ixtador.Framework.Shapes
{
    using System;

    /// <summary>
    /// A bit set that can be combined. Layers and shapes use the same bit values, so the two enums
    /// stay in line.
    /// </summary>
    [Flags]
    public enum IxtadorLayerFlags
    {
        /// <summary>
        /// A value of zero means no flag is set, so the layer is visible, enabled, unlocked,
        /// selectable and markable.
        /// </summary>
        None = 0,
        /// <summary>
        /// to flag if the layer is visible
        /// </summary>
        Hidden = 0x01,
        /// <summary>
        /// to flag if the layer is disabled 
        /// </summary>
        Disabled = 0x02,
        /// <summary>
        /// to flag if the layer is locked
        /// </summary>
        Locked = 0x04,
        /// <summary>
        /// to flag if the layer is not selectable
        /// </summary>
        NotSelectable = 0x08,
        /// <summary>
        /// to flag to not accept mark
        /// </summary>
        NotMarkable = 0x10
    }
}
