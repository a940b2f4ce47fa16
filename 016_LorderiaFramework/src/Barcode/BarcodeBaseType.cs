/*
 * Lists twelve base barcode families. Ean, Upca and Upce each appear once here, while BarcodeType
 * splits out their variants.
 */
namespace Lorderia.Framework.Barcode
{
    public enum BarcodeBaseType
    {
        Codabar,
        Code11,
        Code128,
        Code2Of5Interleaved,
        Code39,
        Code93,
        DataMatrix,
        Ean,
        Upca,
        Upce,
        Msi,
        QRCode
    }
}
