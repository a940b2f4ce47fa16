/*
 * Pairs an indirect reference with the indirect object it resolves to. Both are set once in the
 * constructor, and PdfObjectList matches entries on the reference's number and generation.
 */
namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    using System;

    internal sealed class PdfObjectListNode
    {
        private PdfIndirectReference indRef;
        private PdfIndirectObject pdfObject;

        public PdfIndirectReference IndirectReference
        {
            get
            {
                return indRef;
            }
        }

        public PdfIndirectObject Object
        {
            get
            {
                return pdfObject;
            }
        }

        public PdfObjectListNode(PdfIndirectReference indirectRef, PdfIndirectObject objectValue)
        {
            pdfObject = objectValue;
            indRef = indirectRef;
        }
    }
}
