/*
 * Tags a piece of path as a line, a curve or a circle, with fixed values 0, 1 and 2.
 */
using Lorderia.Framework.Util;

namespace AlviRia.Shapes
{
    public enum LineStyle
    {
        Line=0,
        Curve = 1,
        Circle = 2
    }
}
