namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// Hatch styles of BarcodeHatchPattern.
    /// </summary>
    public enum BarcodeHatchStyle
    {
        /// <summary>
        /// Horizontal style.
        /// </summary>
        Horizontal,
        /// <summary>
        /// Vertical style.
        /// </summary>
        Vertical,
        /// <summary>
        /// Serpentine horizontal style.
        /// </summary>
        SerpentineHorizontal,
        /// <summary>
        /// Serpentine vertical style.
        /// </summary>
        SerpentineVertical,
        /// <summary>
        /// Cross style.
        /// </summary>
        Cross,
        /// <summary>
        /// Helix style.
        /// </summary>
        Helix,
        /// <summary>
        /// Dot style.
        /// </summary>
        Dot
    }
}
