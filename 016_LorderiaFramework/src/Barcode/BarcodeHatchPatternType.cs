namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// Types of BarcodeHatchPattern.
    /// </summary>
    public enum BarcodeHatchPatternType
    {
        /// <summary>
        /// Line type hatch.
        /// </summary>
        Line,
        /// <summary>
        /// Helix type.
        /// </summary> 
        Helix,
        /// <summary>
        /// Dot type.
        /// </summary> 
        Dot
    }
}
