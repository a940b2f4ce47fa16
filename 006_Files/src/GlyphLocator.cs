/*
 * Builds one record per glyph with outline data, reading maxp for the glyph count, head for the
 * loca format, units per em and bounding box, and loca for the offsets. Each record holds the
 * glyph index and the absolute start and end of its glyf data.
 */
using System.Collections;
using System.Collections.Generic;
using Ixtador.Conversion.Files.Readers.PS;

/// <summary>Locates the glyph records of a TrueType font through its loca table.</summary>
internal sealed class GlyphLocator
{
    private int glyphCount;

    private Hashtable glyphOffsets;

    private List<IndexTriple> glyphRecords;

    private int[] boundingBox;

    private int unitsPerEm;

    public GlyphLocator(FontTableReader reader)
    {
        int locaOffset = reader.SeekTable(TableType.Loca);
        int glyfOffset = reader.GetTableOffset(TableType.Glyf);
        this.unitsPerEm = 1;
        this.glyphOffsets = new Hashtable();
        this.glyphRecords = new List<IndexTriple>();
        // Without a loca table, the record list stays empty and units per em stays 1.
        if (locaOffset != 0)
        {
            int indexToLocFormat;
            MaxProfileTable maxProfile = new MaxProfileTable(reader);
            this.glyphCount = maxProfile.GetGlyphCount();
            HeadTable head = new HeadTable(reader);
            indexToLocFormat = head.GetIndexToLocFormat();
            this.unitsPerEm = head.GetUnitsPerEm();
            this.boundingBox = head.GetBoundingBox();
            LocaTable loca = new LocaTable(reader, this.glyphCount, indexToLocFormat);
            IndexTriple record;
            int[] offsets = loca.GetOffsets();
            // loca has glyphCount + 1 offsets, so offsets[index + 1] ends each glyph, and equal
            // neighbours mean no outline and no record. With glyf at 1000 and offsets 40 and 120
            // for glyph 5, the record is (5, 1040, 1120).
            for (int index = 0; index < this.glyphCount; index++)
            {
                if (offsets[index] != offsets[index + 1])
                {
                    this.glyphOffsets.Add(index, glyfOffset + offsets[index]);
                    record = new IndexTriple(index, glyfOffset + offsets[index], glyfOffset + offsets[index + 1]);
                    this.glyphRecords.Add(record);
                }
            }
        }
    }

    public IList<IndexTriple> GetGlyphRecords()
    {
        return this.glyphRecords;
    }

    public int GetUnitsPerEm()
    {
        return this.unitsPerEm;
    }
}
