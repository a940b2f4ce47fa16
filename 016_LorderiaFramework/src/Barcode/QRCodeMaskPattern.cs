namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// The mask patterns of QR code.
    /// </summary>
    public enum QRCodeMaskPattern
    {
        /// <summary>
        /// Mask pattern 0
        /// </summary>
        Mask0 = 0,
        /// <summary>
        /// Mask pattern 1
        /// </summary>
        Mask1 = 1,
        /// <summary>
        /// Mask pattern 2
        /// </summary>
        Mask2 = 2,
        /// <summary>
        /// Mask pattern 3
        /// </summary>
        Mask3 = 3,
        /// <summary>
        /// Mask pattern 4
        /// </summary>
        Mask4 = 4,
        /// <summary>
        /// Mask pattern 5
        /// </summary>
        Mask5 = 5,
        /// <summary>
        /// Mask pattern 6
        /// </summary>
        Mask6 = 6,
        /// <summary>
        /// Mask pattern 7
        /// </summary>
        Mask7 = 7,
        /// <summary>
        /// DefaultMaskPattern: Add this settings for default setting. If set this value, the most suitable mask pattern is selected according to the encoded contents
        /// </summary>
        DefaultMaskPattern = 8
    }
}
