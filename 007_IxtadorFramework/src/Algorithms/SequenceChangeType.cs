/*
 * Lists three kinds of change: layer index, shape index and shape reversal.
 */
namespace Ixtador.Framework.Algorithms
{
    public enum SequenceChangeType
    {
        LayerIndexChange,
        ShapeIndexChange,
        ShapeReverse,
    }
}
