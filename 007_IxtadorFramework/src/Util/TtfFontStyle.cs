/*
 * Font style codes, where BoldItalic 3 equals Bold 1 plus Italic 2.
 */
namespace Ixtador.Framework.Util
{
    public enum TtfFontStyle
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3
    }
}
