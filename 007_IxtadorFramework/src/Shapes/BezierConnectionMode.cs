/*
 * Enumerates three connection modes, cusp, smooth and symmetrical, as codes 0 to 2.
 */
namespace Ixtador.Framework.Shapes
{
    public enum BezierConnectionMode
    {
        Cusp = 0,
        Smooth = 1,
        Symmetrical = 2
    }
}
