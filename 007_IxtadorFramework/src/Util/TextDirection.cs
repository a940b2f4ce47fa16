/*
 * Text flow is horizontal, vertical or along a path, with codes 0 to 2.
 */
namespace Ixtador.Framework.Util
{
    public enum TextDirection
    {
        Horizontal = 0,
        Vertical = 1,
        Path = 2
    }
}
