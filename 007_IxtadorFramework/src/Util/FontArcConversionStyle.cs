namespace Ixtador.Framework.Util
{
    /// <summary>
    /// Defines settings for arc conversion, used when converting text to shapes.
    /// </summary>
    public enum FontArcConversionStyle
    {
        /// <summary>
        /// An image shape is created for arcing text; no shape conversion is done.
        /// </summary>
        None = 0,

        /// <summary>
        /// Arcs are converted to elliptical arc shapes, while lines are converted to
        /// polyline shapes.
        /// </summary>
        ArcsAsArcs = 1,

        /// <summary>
        /// Arcs are converted to short, linear polyline shapes.
        /// </summary>
        ArcsAsLines = 2
    }
}
