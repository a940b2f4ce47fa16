using System;

namespace Lorderia.Framework.Hatch
{
    /// <summary>
    /// Serializable, so member numbers are part of the stored format.
    /// </summary>
    [Serializable]
    public enum HatchLineStyle
    {
        Unidirectional = 0,
        DoubleFill = 1,
        Serpentine = 2,
        SerpentineConnected = 3,
        Hatch2Times = 4,
        Hatch3Times = 5,
        // The fill patterns of the fill editor (011): plain lines are the unidirectional hatch; the
        // others are values of their own, which the hatch algorithms here don't draw.
        Line = Unidirectional,
        Honeycomb = 6,
        Disperse = 7,
        Grid = 8,
        Sine = 9,
        ComplexHoneycomb = 10
    }
}
