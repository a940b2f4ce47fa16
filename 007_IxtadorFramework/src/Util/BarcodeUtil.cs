/*
 * Returns the marking order stored in a barcode's settings, reading it from the settings subclass
 * that matches the barcode type.
 */
namespace Ixtador.Framework.Util
{
    using Ixtador.Framework;
    using Ixtador.Framework.Barcode;
    using Ixtador.Framework.Shapes;

    public sealed class BarcodeUtil
    {
        /// <summary>
        /// Each listed type is cast with as to its own settings class, and every other type is read
        /// as LinearBarcodeSettings. If the settings object is not of that class, the cast gives
        /// null and reading MarkingOrder throws NullReferenceException. The HatchOnly start value
        /// is overwritten on every path.
        /// </summary>
        public static MarkingOrder GetMarkingOrder(IxtadorBarcode barcode)
        {
            MarkingOrder order = MarkingOrder.HatchOnly;
            if (barcode.BarcodeSettings.BarcodeType == BarcodeType.DataMatrix)
            {
                order = (barcode.BarcodeSettings as DataMatrixSettings).MarkingOrder;
                return order;
            }
            if (barcode.BarcodeSettings.BarcodeType == BarcodeType.QRCode)
            {
                order = (barcode.BarcodeSettings as QRCodeSettings).MarkingOrder;
                return order;
            }
            if (barcode.BarcodeSettings.BarcodeType == BarcodeType.MicroQRCode)
            {
                order = (barcode.BarcodeSettings as MicroQRCodeSettings).MarkingOrder;
                return order;
            }
            if (barcode.BarcodeSettings.BarcodeType == BarcodeType.PDF417)
            {
                order = (barcode.BarcodeSettings as PDF417BarcodeSetting).MarkingOrder;
                return order;
            }
            if (barcode.BarcodeSettings.BarcodeType == BarcodeType.MacroPDF417)
            {
                order = (barcode.BarcodeSettings as MacroPDF417BarcodeSetting).MarkingOrder;
                return order;
            }
            order = (barcode.BarcodeSettings as LinearBarcodeSettings).MarkingOrder;
            return order;
        }
    }
}
