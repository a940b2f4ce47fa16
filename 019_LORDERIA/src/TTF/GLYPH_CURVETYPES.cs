namespace LORDERIA.TTF
{
    /// <summary>
    /// The curve record types in a GGO_NATIVE glyph outline (TTPOLYCURVEHEADER.wType): a polyline,
    /// or a quadratic spline.
    /// </summary>
    public enum GLYPH_CURVETYPES
    {
        TT_PRIM_LINE = 1,
        TT_PRIM_QSPLINE = 2
    }
}
