namespace Lorderia.Framework.Shapes
{
    /// <summary>
    /// Defines the SubpathType.
    /// </summary>
    public enum SubpathType
    {
        /// <summary>
        /// Explicit values are kept stable for stored subpaths.
        /// </summary>
        Polyline = 0,
        EllipticalArc = 1,
        BezierPath = 2,
    }
}
