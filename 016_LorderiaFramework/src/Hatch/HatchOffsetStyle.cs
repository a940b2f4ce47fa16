using System;

namespace Lorderia.Framework.Hatch
{
    /// <summary>
    /// HatchOffsetStyle.
    /// </summary>
    [Serializable]
    public enum HatchOffsetStyle
    {
        /// <summary>
        /// Offset toward specified direction.
        /// </summary>
        OutToInward = 0,
        /// <summary>
        /// Offset toward reversed direction.
        /// </summary>
        InwardToOut = 1,
        // The fill editor's (011) names for the two directions.
        OffsetInward = OutToInward,
        OffsetOutward = InwardToOut
    }
}
