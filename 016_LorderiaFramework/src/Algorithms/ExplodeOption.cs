/*
 * Sets how far an explode goes: one level only, or down to the named kinds of shape.
 */
namespace Lorderia.Framework.Algorithms
{
    public enum ExplodeOption
    {
        OneLevel,
        Lines,
        LinesAndArcs,
        LinesPolylinesAndArcs,
        Polylines,
    }
}
