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
        Outward = 1
    }
}
