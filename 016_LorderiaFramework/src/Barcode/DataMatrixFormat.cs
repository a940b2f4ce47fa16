namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// Encapsule the different formats of DataMatrix standard.
    /// </summary>
    public enum DataMatrixFormat
    {
        /// <summary>
        /// Default format.
        /// </summary>
        Default = 0,
        /// <summary>
        /// Format 1
        /// </summary>
        Industry = 1,
        /// <summary>
        /// Format 05
        /// </summary>
        Macro05 = 2,
        /// <summary>
        /// Format 06
        /// </summary>
        Macro06 = 3
    }
}
