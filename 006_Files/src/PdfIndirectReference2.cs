/*
 * Holds the object and generation numbers of a PDF indirect object, with a slot for the resolved
 * object that stays null until SetReferencedObject is called.
 */
using System.Globalization;
using Ixtador.Conversion.Files.Readers.PS;
using Ixtador.Conversion.Files.Readers.PS.Pdf;

internal sealed class PdfIndirectReference2 : PdfObject
{
    private int objectNumber;
    private int revNumber;
    private PdfObject obj;

    public PdfIndirectReference2(int objectNum, int revNum)
        : base(PdfObjectType.IndirectObject)
    {
        this.objectNumber = objectNum;
        this.revNumber = revNum;
    }

    public int GetObjectNumber()
    {
        return this.objectNumber;
    }

    public int GetGeneration()
    {
        return this.revNumber;
    }

    public PdfObject GetReferencedObject()
    {
        return this.obj;
    }

    public void SetReferencedObject(PdfObject value)
    {
        this.obj = value;
    }

    public override string ToString()
    {
        // Renders in PDF object-header form with invariant digits, for example '12 0 obj'.
        string str = this.objectNumber.ToString(CultureInfo.InvariantCulture.NumberFormat) + " " +
                     this.revNumber.ToString(CultureInfo.InvariantCulture.NumberFormat) + " " + "obj";
        return str;
    }
}
