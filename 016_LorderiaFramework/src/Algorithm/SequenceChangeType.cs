/*
 * Lists three kinds of sequence change: a layer's index moves, a shape's index moves, or a shape
 * is reversed.
 */
namespace Lorderia.Framework.Algorithm
{
    public enum SequenceChangeType
    {
        LayerIndexChange,
        ShapeIndexChange,
        ShapeReverse
    }
}
