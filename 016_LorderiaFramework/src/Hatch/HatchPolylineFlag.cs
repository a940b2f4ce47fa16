/*
 * Marks a hatch polyline as open (0) or closed (1).
 */
using System;

namespace Lorderia.Framework.Hatch
{
    [Serializable]
    public enum HatchPolylineFlag
    {
        Open = 0,
        Closed = 1
    }
}
