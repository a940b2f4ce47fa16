namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// OneLevel, DotsAndLines, DotsLinesAndArcs, DotsLinesPolylinesAndArcs, DotsAndPolylines
    /// </summary>
    public enum ExplodeOption
    {
        /// <summary>
        /// How far compound shapes are broken down into simpler primitives.
        /// </summary>
        OneLevel = 0,
        DotsAndLines = 1,
        DotsLinesAndArcs = 2,
        DotsLinesPolylinesAndArcs = 3,
        DotsAndPolylines = 4
    }
}
