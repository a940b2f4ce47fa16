namespace Ixtador.Framework.Shapes
{
    using System;

    /// <summary>
    /// A bit set that can be combined. Its bit values are the same as IxtadorLayerFlags, so keep
    /// the two enums in step.
    /// </summary>
    [Flags]
    public enum IxtadorShapeFlags
    {
        /// <summary>
        /// A value of zero means no restrictions apply to the shape.
        /// </summary>
        None = 0,
        /// <summary>
        /// to flag if the shape is visible
        /// </summary>
        Hidden = 0x01,
        /// <summary>
        /// to flag if the shape is disabled 
        /// </summary>
        Disabled = 0x02,
        /// <summary>
        /// to flag if the shape is locked
        /// </summary>
        Locked = 0x04,
        /// <summary>
        /// to flag if the shape is not selectable
        /// </summary>
        NotSelectable = 0x08,
        /// <summary>
        /// to flag to not accept mark
        /// </summary>
        NotMarkable = 0x10                     
    }
}
