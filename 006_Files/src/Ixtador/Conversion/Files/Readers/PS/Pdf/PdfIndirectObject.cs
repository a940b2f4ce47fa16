/*
 * Wraps a PDF indirect object. Its object number and generation are fixed at construction, while
 * the contained PdfObject can be set later.
 */
namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    using System;
    using System.Globalization;

    internal sealed class PdfIndirectObject : PdfObject
    {
        private int number;
        private int generation;
        private PdfObject pdfObject;

        public int Number
        {
            get
            {
                return this.number;
            }
        }

        public int Generation
        {
            get
            {
                return this.generation;
            }
        }

        public PdfObject Object
        {
            get
            {
                return this.pdfObject;
            }

            set
            {
                this.pdfObject = value;
            }
        }

        /// <summary>
        /// The base constructor tags the instance as IndirectObject, which callers check through
        /// TypeOfPdfObject before casting.
        /// </summary>
        public PdfIndirectObject(int number, int generation)
            : base(PdfObjectType.IndirectObject)
        {
            this.number = number;
            this.generation = generation;
        }

        /// <summary>
        /// Gives the object header; number 12 and generation 0 become "12 0 obj". The invariant
        /// culture keeps the digits unaffected by the machine's locale.
        /// </summary>
        public override string ToString()
        {
            string result = this.number.ToString(CultureInfo.InvariantCulture.NumberFormat) + " " +
                this.generation.ToString(CultureInfo.InvariantCulture.NumberFormat) + " obj";

            return result;
        }
    }
}
