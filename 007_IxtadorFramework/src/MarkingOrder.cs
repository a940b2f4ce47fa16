namespace Ixtador.Framework
{
    /// <summary>
    /// HatchOnly, OutlineOnly, HatchBeforeOutline, OutlineBeforeHatch
    /// </summary>
    public enum MarkingOrder
    {
        /// <summary>
        /// Says whether the hatch, the outline or both are marked, and in what order.
        /// </summary>
        HatchOnly = 0,
        OutlineOnly = 1,
        HatchBeforeOutline = 2,
        OutlineBeforeHatch = 3
    }
}
