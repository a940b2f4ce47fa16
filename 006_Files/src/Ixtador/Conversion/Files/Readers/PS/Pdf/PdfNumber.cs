/*
 * Immutable PDF numeric object stored as a double and tagged Number. ToString uses the invariant
 * culture, so 1.5 always prints as "1.5".
 */
namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    using System.Globalization;

    internal sealed class PdfNumber : PdfObject
    {
        private double value;

        public double Value
        {
            get
            {
                return value;
            }
        }

        public PdfNumber(double value)
            : base(PdfObjectType.Number)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
