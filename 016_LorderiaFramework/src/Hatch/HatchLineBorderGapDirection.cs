using System;

namespace Lorderia.Framework.Hatch
{
    /// <summary>
    /// HatchLineBorderGapDirection.
    /// </summary>
    [Serializable]
    public enum HatchLineBorderGapDirection
    {
        /// <summary>
        /// Gap toward inward.
        /// </summary>
        Inward = 0,
        /// <summary>
        /// Gap toward outward.
        /// </summary>
        Outward = 1,
        // The fill editor's (011) gap directions, values of their own.
        Left = 2,
        Right = 3
    }
}
