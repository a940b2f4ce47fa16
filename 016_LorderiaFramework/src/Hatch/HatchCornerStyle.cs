using System;

namespace Lorderia.Framework.Hatch
{
    /// <summary>
    /// Values are explicit and the enum is serializable, so they must stay fixed.
    /// </summary>
    [Serializable]
    public enum HatchCornerStyle
    {
        Sharp = 0,
        Smooth = 1,
        SmoothWithLines = 2,
        SmoothWithArcs = 3
    }
}
