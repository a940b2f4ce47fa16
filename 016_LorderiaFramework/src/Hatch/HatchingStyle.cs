using System;

namespace Lorderia.Framework.Hatch
{
    /// <summary>
    /// HatchingStyle.
    /// </summary>
    [Serializable]
    public enum HatchingStyle
    {
        /// <summary>
        /// None Hatching Style.
        /// </summary>
        None = 0,
        /// <summary>
        /// Line.
        /// </summary>
        Line = 1,
        /// <summary>
        /// OffsetFill.
        /// </summary>
        OffsetFill = 2,
        /// <summary>
        /// OffsetInOut.
        /// </summary>
        OffsetInOut = 3,
        /// <summary>
        /// Helix.
        /// </summary>
        Helix = 4
    }
}
