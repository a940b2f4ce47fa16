/*
 * Four alignment references for path text: baseline, ascender, descender and center.
 */
namespace Ixtador.Framework.Util
{
    public enum PathTextAlign
    {
        Baseline = 0,
        Ascender = 1,
        Descender = 2,
        Center = 3
    }
}
