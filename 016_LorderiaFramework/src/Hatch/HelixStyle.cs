using System;

namespace Lorderia.Framework.Hatch
{
    /// <summary>
    /// Numbered the same as HatchOffsetStyle, with 0 meaning outside to inside.
    /// </summary>
    [Serializable]
    public enum HelixStyle
    {
        OutToInward = 0,
        InwardToOut = 1,
        // The fill editor's (011) turning directions, values of their own.
        Clockwise = 2,
        CounterClockwise = 3
    }
}
