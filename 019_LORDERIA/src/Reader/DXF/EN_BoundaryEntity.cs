namespace LORDERIA.Reader.DXF
{
    /// <summary>
    /// Edge types of a hatch boundary path as the DXF group 72 gives them (also the types that
    /// LORDERIAHatchBoundary.addEdge makes), and POLY for a polyline boundary path.
    /// </summary>
    public static class EN_BoundaryEntity
    {
        public const int LINE = 1;
        public const int ARC = 2;
        public const int ELLIPSE = 3;
        public const int SPLINE = 4;
        public const int POLY = 6;
    }
}
