/*
 * Holds one PDF numeric value as a double. Its string form uses the invariant culture, so the
 * decimal separator is always a period whatever the locale.
 */
using System.Globalization;
using Ixtador.Conversion.Files.Readers.PS;
using Ixtador.Conversion.Files.Readers.PS.Pdf;

sealed class PdfNumber : PdfObject
{
    #region attributes
    readonly double _Value;
    #endregion

    public PdfNumber(double value)
        : base(PdfObjectType.Number)
    {
        _Value = value;
    }

    public double GetValue()
    {
        return _Value;
    }

    #region overloaded
    public override string ToString()
    {
        return _Value.ToString(CultureInfo.InvariantCulture);
    }
    #endregion
}
