/*
 * Says how Bezier segments meet at a point: as a cusp, smoothly, or symmetrically, with values 0
 * to 2.
 */
namespace Lorderia.Framework.Shapes
{
    public enum BezierConnectionMode
    {
        Cusp = 0,
        Smooth = 1,
        Symmetrical = 2
    }
}
