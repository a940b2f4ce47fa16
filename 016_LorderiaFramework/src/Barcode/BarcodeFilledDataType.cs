namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// Types for for filled data of Barcode.
    /// </summary>
    public enum BarcodeFilledDataType
    {
        /// <summary>
        /// Line type.
        /// </summary>
        Line,
        /// <summary>
        /// Dot type.
        /// </summary> 
        Dot,
        /// <summary>
        /// Cell as Dot type.
        /// </summary> 
        CellAsDot
    }
}
