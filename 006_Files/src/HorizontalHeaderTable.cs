/*
 * Reads the hhea table field by field in file order through the shared FontTableReader, exposing
 * only the count of horizontal metrics. If the table is absent, every field stays zero.
 */
using Ixtador.Conversion.Files.Readers.PS;

/// <summary>Reads the hhea table of a TrueType font.</summary>
internal sealed class HorizontalHeaderTable
{
    private int version;

    private short ascender;

    private short descender;

    private short lineGap;

    private short advanceWidthMax;

    private short minLeftSideBearing;

    private short minRightSideBearing;

    private short xMaxExtent;

    private short caretSlopeRise;

    private short caretSlopeRun;

    private short caretOffset;

    private short metricDataFormat;

    private int numberOfHMetrics;

    public HorizontalHeaderTable(FontTableReader reader)
    {
        int offset = reader.SeekTable(TableType.Hhea);
        if (offset != 0)
        {
            // These reads must keep this order, because the reader advances on each one.
            this.version = reader.ReadUInt32();
            this.ascender = reader.ReadInt16Value();
            this.descender = reader.ReadInt16Value();
            this.lineGap = reader.ReadInt16Value();
            this.advanceWidthMax = reader.ReadShortFromUnsigned();
            this.minLeftSideBearing = reader.ReadInt16Value();
            this.minRightSideBearing = reader.ReadInt16Value();
            this.xMaxExtent = reader.ReadInt16Value();
            this.caretSlopeRise = reader.ReadInt16();
            this.caretSlopeRun = reader.ReadInt16();
            this.caretOffset = reader.ReadInt16Value();
            // Four reserved 16-bit words lie between caretOffset and metricDataFormat and are
            // skipped here.
            for (int index = 0; index < 4; index++)
            {
                reader.ReadUInt16();
            }
            this.metricDataFormat = reader.ReadInt16();
            // Number of advance-width and left-bearing pairs at the start of hmtx.
            this.numberOfHMetrics = reader.ReadUInt16();
        }
    }

    public int GetNumberOfHMetrics()
    {
        return this.numberOfHMetrics;
    }
}
