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
        Hatch3Times = 5
    }
}
