/*
 * Decodes CCITT fax-compressed image data into a MemoryStream of packed 1-bit rows. Image width,
 * row count, height and K are read from static InlineImage fields, so those fields must hold the
 * current image's values before Decode is called.
 */
using System;
using System.IO;
using Ixtador.Conversion.Files.Readers.PS.Pdf.Filters;
using Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts.TtfTables;

/// <summary>To decode the data using ccitt group scheme.</summary>
internal sealed class CcittDecodeFilter : StreamFilter
{
    /// <summary>Decodes ccitt fax compressed data.</summary>
    /// <param name="inputData">Input data stream</param>
    /// <returns>Decoded values in a stream</returns>
    public MemoryStream Decode(byte[] inputData)
    {
        int columns = Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts.TtfTables.InlineImage.Columns;
        int rows = Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts.TtfTables.InlineImage.Rows;
        int height = Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts.TtfTables.InlineImage.Height;
        int kValue = Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts.TtfTables.InlineImage.Kvalue;

        int byteLine = 0;

        MemoryStream pdfData = null;
        MemoryStream decodedData = null;

        long tiffOption = 0;
        try
        {
            pdfData = new MemoryStream();

            // Rows is capped by height when both are positive; otherwise the larger of the two is
            // used. Rows 100 with height 80 gives 80, and rows 0 with height 80 also gives 80.
            if (rows > 0 && height > 0)
                rows = Math.Min(rows, height);
            else
                rows = Math.Max(rows, height);

            // Each row is rounded up to whole bytes, so 1728 columns take 216 bytes and 80 rows
            // need 17280.
            byteLine = ((columns + 7) / 8) * rows;

            byte[] data = new byte[byteLine];
            TIFFFaxDecoder tiffDecoder = new TIFFFaxDecoder(1, columns, rows);

            // K follows the PDF CCITTFaxDecode rule: 0 selects one-dimensional Group 3, a positive
            // value selects mixed 2D Group 3, and a negative value selects Group 4.
            if (kValue == 0)
                tiffDecoder.Decode1D(data, inputData, 0, rows);
            else if (kValue > 0)
                tiffDecoder.Decode2D(data, inputData, 0, rows, tiffOption);
            else if (kValue < 0)
                tiffDecoder.DecodeT6(data, inputData, 0, rows, tiffOption);

            // The returned stream is left positioned at its end, so readers must seek back to
            // zero.
            pdfData.Write(data, 0, data.Length);
            decodedData = pdfData;
            pdfData = null;
        }
        finally
        {
            if (pdfData != null) pdfData.Close();
        }

        return decodedData;
    }
}
