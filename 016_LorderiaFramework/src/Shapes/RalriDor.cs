/*
 * A two-value choice between Inch, 0, and mm, 1.
 */
using Lorderia.Framework;
namespace Lorderia.Framework.Shapes
{
    public enum RalriDor
    {
        Inch = 0,
        mm = 1
    }
}
