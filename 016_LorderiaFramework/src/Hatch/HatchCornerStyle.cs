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
        SmoothWithArcs = 3,
        // The corner choices of the fill editor (011), under its own names: the same corner where
        // the name says it, a value of its own otherwise.
        Curve = Smooth,
        Round = Smooth,
        CornerRound = Smooth,
        CornerSharp = Sharp,
        NotRounded = Sharp,
        Bevel = SmoothWithLines,
        CornerBevel = SmoothWithLines,
        Circular = SmoothWithArcs,
        Free = 4,
        None = 5
    }
}
