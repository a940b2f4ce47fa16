/*
 * Tells where a point lies against a shape: inside, outside, on the shape, or not decidable.
 */
namespace Lorderia.Framework.Shapes
{
    public enum PointLocation
    {
        Inside = 0,
        Outside = 1,
        OnTheShape = 2,
        Nondeterministic = 3
    }
}
