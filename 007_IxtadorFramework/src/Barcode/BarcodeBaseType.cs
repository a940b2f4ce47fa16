namespace Ixtador.Framework.Barcode
{
    /// <summary>
    ///   Match the order of the Cbnsource.  Do not change these without changing the underlying dlls.
    ///   
    /// 2D codes = DataMatrix, QRCode, MicroQRCode, PDF417, MacroPDF417
    /// linear codes = everything else
    ///  
    /// </summary>
    public enum BarcodeBaseType
    {
        /// <summary>
        /// The numeric values are passed to native code. Inserting or renumbering members would
        /// send the wrong barcode type.
        /// </summary>
        Codabar = 0,
        Code11 = 1,
        Code128 = 2,
        Code2Of5Interleaved = 3,
        Code39 = 4,
        Code93 = 5,
        DataMatrix = 6,
        Ean = 7,
        Upca = 8,
        Upce = 9,
        Msi = 10,
        QRCode = 11,
        MicroQRCode = 12,
        PDF417 = 13,
        MacroPDF417 = 14
    }
}
