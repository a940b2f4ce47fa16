/*
 * Selects the line spacing style, Factor 0 or Exactly 1, as fixed codes.
 */
namespace Ixtador.Framework.Util
{
    public enum TextLineSpaceStyle
    {
        Factor = 0,
        Exactly = 1
    }
}
