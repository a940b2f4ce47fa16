namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// The error correction levels of QR code.
    /// </summary>
    public enum QRCodeErrorCorrectionLevel
    {
        /// <summary>
        /// L
        /// </summary>
        L,
        /// <summary>
        /// M
        /// </summary>
        M,
        /// <summary>
        /// Q
        /// </summary>
        Q,
        /// <summary>
        /// H
        /// </summary>
        H
    }
}
