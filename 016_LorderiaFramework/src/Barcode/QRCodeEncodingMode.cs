using System;

namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// The encoding mode of QR code.
    /// </summary>
    public enum QRCodeEncodingMode
    {
        /// <summary>
        /// Auto select
        /// </summary>
        DefaultEncodingMode = 0,
        /// <summary>
        /// Numeric mode
        /// </summary>
        Numeric = 1,        // N
        /// <summary>
        /// AlphaNumeric mode
        /// </summary>
        AlphaNumeric = 2,    // AN
        /// <summary>
        /// Byte mode
        /// </summary>
        Byte = 3,             // B
        /// <summary>
        /// Kanji mode
        /// </summary>
        Kanji = 4            // K
    }
}
