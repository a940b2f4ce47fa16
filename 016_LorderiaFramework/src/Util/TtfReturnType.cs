namespace Lorderia.Framework.Util
{
    /// <summary>
    /// TtfReturnType.
    /// </summary>
    public enum TtfReturnType
    {
        /// <summary>
        /// Only for outline.
        /// </summary>
        OutlineOnly = 0,
        /// <summary>
        /// Only for hatch.
        /// </summary>
        HatchOnly = 1,
        /// <summary>
        /// Only for offset.
        /// </summary>
        OffsetOnly = 2,
        /// <summary>
        /// For outline and hatch.
        /// </summary>
        OutlineAndHatch = 3,
        /// <summary>
        /// For hatch and outline.
        /// </summary>
        HatchAndOutline = 4,
        /// <summary>
        /// For outline, offset and hatch.
        /// </summary>
        OutlineOffsetHatch = 5
    }
}
