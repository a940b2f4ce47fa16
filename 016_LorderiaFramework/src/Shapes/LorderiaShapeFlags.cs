using System;

namespace Lorderia.Framework.Shapes
{
    /// <summary>
    /// Same bits as LorderiaLayerFlags, so the same bit tests work on both.
    /// </summary>
    [Flags]
    public enum LorderiaShapeFlags
    {
        None = 0,
        Hidden = 1,
        Disabled = 2,
        NotSelectable = 8,
        Locked = 4,
        NotMarkable = 16,
    }
}
