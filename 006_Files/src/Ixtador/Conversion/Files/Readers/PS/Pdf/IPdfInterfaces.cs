/*
 * Declares two contracts: one resolving PDF objects by dictionary key or indirect reference, one
 * decoding bytes into a stream.
 */
using System.IO;

namespace Ixtador.Conversion.Files.Readers.PS.Pdf
{
  interface IPdfDataExposer
  {
    PdfObject GetKnownDirectObject(PdfDictionary parentDictionary, string key);

    PdfObject GetIndirectObject(PdfIndirectReference indirectReference);
  }

  interface IPdfFilter
  {
    MemoryStream Decode(byte[] dataArray);

  }
}
