/*
 * Bit flags for layer state, combined with OR: Hidden | Locked gives 1 | 4 = 5.
 */
using System;

namespace Lorderia.Framework.Shapes
{
    [Flags]
    public enum LorderiaLayerFlags
    {
        None = 0,
        Hidden = 1,
        Disabled = 2,
        NotSelectable = 8,
        Locked = 4,
        NotMarkable = 16,
    }
}
