/*
 * Vertical text alignment codes: top 0, center 1, bottom 2.
 */
namespace Ixtador.Framework.Util
{
    public enum TextVerticalAlign
    {
        Top = 0,
        Center = 1,
        Bottom = 2
    }
}
