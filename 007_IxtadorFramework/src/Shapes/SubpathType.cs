/*
 * Names the three segment kinds a subpath can be, codes 0 to 2.
 */
namespace Ixtador.Framework.Shapes
{
    public enum SubpathType
    {
        Polyline = 0,
        EllipticalArc = 1,
        BezierPath = 2
    }
}
