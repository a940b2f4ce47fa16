/*
 * Horizontal text alignment codes: left 0, center 1, right 2.
 */
namespace Ixtador.Framework.Util
{
    public enum TextHorizontalAlign
    {
        Left = 0,
        Center = 1,
        Right = 2
    }
}
