/*
 * One entry of a PDF dictionary: its PdfName key and the PdfObject value. Readers elsewhere look
 * the entry up by key and then take the value through Object.
 */
namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    using System;

    internal sealed class PdfDictionaryNode
    {
        private PdfName name;
        private PdfObject pdfObject;

        public PdfName Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public PdfObject Object
        {
            get
            {
                return pdfObject;
            }
            set
            {
                pdfObject = value;
            }
        }

        public PdfDictionaryNode()
        {
        }
    }
}
