/*
 * Represents a PDF array and parses one from a character buffer, delegating each element to
 * PdfObject.CreateObject and keeping the elements in order.
 */
namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
    using System;
    using System.Collections.Generic;

    internal sealed class PdfArray: PdfObject
    {
        private List<PdfObject> objectList;

        public IList<PdfObject> ObjectList
        {
            get
            {
                return objectList;
            }
        }

        public PdfArray()
            : base()
        {
            this.TypeOfPdfObject = PdfObjectType.Array;
            objectList = new List<PdfObject>();
        }

        /// <summary>
        /// Begins at beginIndex, just after the opening bracket, and skips plain spaces only. After
        /// each element the index moves by CreateObject's reported length and then once more by the
        /// loop. Without a closing ']', it reads to the end of the buffer.
        /// </summary>
        public static PdfArray CreateArray(char[] cData, int beginIndex, out int charLength)
        {
            PdfArray pdfArray = new PdfArray();
            int charCounter = beginIndex;

            for (; charCounter < cData.Length; charCounter++)
            {
                char c = cData[charCounter];

                if (c == ' ')
                {
                    continue;
                }

                if (c == ']')
                {
                    // Counts the ']' as consumed, so charLength lets the caller resume right after
                    // the array.
                    charCounter++;
                    break;
                }

                int nCharLen;
                PdfObject pdfObject = PdfObject.CreateObject(cData, charCounter, out nCharLen);

                charCounter += nCharLen;

                pdfArray.objectList.Add(pdfObject);
            }

            charLength = charCounter - beginIndex;
            return pdfArray;
        }
    }
}
