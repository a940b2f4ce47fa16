/*
 * Turns TrueType glyf-table data into GlyphCollection outlines with horizontal metrics.
 * GlyphLocator supplies one record per glyph that has outline data: the glyph index plus absolute
 * start and end offsets. A lookup by index, byte code or character resolves to a record, seeks the
 * shared FontTableReader there, and parses either a simple glyph or a composite whose components
 * are read recursively. Per-glyph state (flags, coordinates, end points and the current component
 * matrix) is kept in fields, so a builder parses one glyph at a time.
 */
using System;
using System.Collections.Generic;
using Ixtador.Conversion.Files.Readers;
using Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts.TtfTables;
using Ixtador.Framework.Shapes;

/// <summary>Builds glyph outlines from the glyf table of a TrueType font.</summary>
internal sealed class GlyphBuilder
{
    /// <summary>
    /// Shared positioned reader; every parse seeks it, so its position is meaningful only within
    /// one call.
    /// </summary>
    private FontTableReader reader;

    private int[] endPoints;

    private int instructionLength;

    private int[] instructions;

    private List<int> flags;

    private int[] xCoordinates;

    private int[] yCoordinates;

    private IList<IndexTriple> glyphRecords;

    /// <summary>
    /// Current component transform. BuildGlyph resets it, and each composite component overwrites
    /// it before that component's outline is read.
    /// </summary>
    private TransformationMatrix matrix;

    private HorizontalMetrics metrics;

    /// <summary>
    /// Stays 1 when the font has no loca table, as reported by GlyphLocator.
    /// </summary>
    private int unitsPerEm = 1;

    public GlyphBuilder(FontTableReader reader)
    {
        this.glyphRecords = new List<IndexTriple>();
        this.matrix = new TransformationMatrix();
        GlyphLocator locator = new GlyphLocator(reader);
        this.glyphRecords = locator.GetGlyphRecords();
        this.unitsPerEm = locator.GetUnitsPerEm();
        this.reader = reader;
        this.metrics = new HorizontalMetrics(reader);
    }

    /// <summary>
    /// Only glyphs with outline data appear, because GlyphLocator skips glyphs whose loca offsets
    /// are equal.
    /// </summary>
    public IList<int> GetGlyphIndexes()
    {
        List<int> indexes = new List<int>();
        foreach (IndexTriple record in this.glyphRecords)
        {
            indexes.Add(record.GetFirstIndex());
        }
        return indexes;
    }

    public GlyphCollection GetGlyphByIndex(int index)
    {
        GlyphCollection glyph = this.BuildGlyph(index, ' ');
        return glyph;
    }

    /// <summary>
    /// code goes through the cmap byte lookup. The glyph's code is set to a space because no
    /// character is known.
    /// </summary>
    public GlyphCollection GetGlyphByCode(int code)
    {
        CmapTable cmap = new CmapTable(this.reader);
        int glyphIndex = cmap.GetByteGlyph(code);
        GlyphCollection glyph = this.BuildGlyph(glyphIndex, ' ');
        return glyph;
    }

    public GlyphCollection GetGlyphByChar(char character)
    {
        CmapTable cmap = new CmapTable(this.reader);
        int glyphIndex = cmap.GetGlyph(character);
        GlyphCollection glyph = this.BuildGlyph(glyphIndex, character);
        return glyph;
    }

    /// <summary>
    /// Reads every located glyph with no point offset and passes them all to PathConverter with a
    /// fixed advance of 1500.
    /// </summary>
    public void WriteGlyphs()
    {
        IxtadorPoint offset = null;
        ShapeList shapes = new ShapeList();
        for (int index = 0; index < this.glyphRecords.Count; index++)
        {
            GlyphCollection glyph = this.ReadGlyph(this.glyphRecords[index].GetSecondIndex(), this.glyphRecords[index].GetThirdIndex(), offset);
            shapes.AddShape(glyph);
        }
        PathConverter converter = new PathConverter();
        converter.SetAdvance(1500d);
        converter.ConvertAll(shapes);
    }

    public int GetUnitsPerEm()
    {
        return this.unitsPerEm;
    }

    /// <summary>
    /// Linear search by glyph index; null means the glyph has no outline data or is out of range.
    /// </summary>
    private IndexTriple FindRecord(int glyphIndex)
    {
        foreach (IndexTriple record in this.glyphRecords)
        {
            if (record.GetFirstIndex() == glyphIndex)
            {
                return record;
            }
        }
        return null;
    }

    /// <summary>
    /// start and end are absolute offsets of the glyph data, and a start of 0 yields an empty
    /// collection. The header is a signed contour count followed by four 16-bit values, which are
    /// passed to GetBounds as xMin, yMin, xMax and yMax.
    /// </summary>
    private GlyphCollection ReadGlyph(int start, int end, IxtadorPoint offset)
    {
        GlyphCollection glyph = new GlyphCollection();
        this.flags = new List<int>();
        if (start != 0)
        {
            this.reader.SetPosition(start);
            int contourCount = this.reader.ReadInt16();
            glyph.SetIndex(this.reader.ReadInt16Value());
            glyph.SetVariant(this.reader.ReadInt16Value());
            glyph.SetKerning(this.reader.ReadInt16Value());
            glyph.SetMarker(this.reader.ReadInt16Value());
            // A positive count means a simple glyph and -1 means a composite. Zero or any other
            // negative count leaves the collection empty.
            if (contourCount > 0)
            {
                int[] bounds = GetBounds(glyph.GetIndex(), glyph.GetVariant(), glyph.GetKerning(), glyph.GetMarker());
                glyph.AddContour(this.ReadSimpleGlyph(contourCount, end, bounds, offset));
            }
            else if (contourCount == -1)
            {
                glyph.AppendContours(this.ReadCompositeGlyph());
            }
        }
        return glyph;
    }

    private GlyphContour ReadSimpleGlyph(int contourCount, int end, int[] bounds, IxtadorPoint offset)
    {
        // endPoints hold the last point index of each contour, so the point count is the final
        // entry plus one. End points 3 and 7 give 8 points in two contours.
        this.endPoints = new int[contourCount];
        for (int index = 0; index < contourCount; index++)
        {
            this.endPoints[index] = this.reader.ReadUInt16();
        }

        // Hinting instructions are read and kept, but they are not interpreted here.
        this.instructionLength = this.reader.ReadUInt16();
        this.instructions = new int[this.instructionLength];
        for (int index = 0; index < this.instructionLength; index++)
        {
            this.instructions[index] = this.reader.ReadUnsignedByte();
        }

        this.flags = new List<int>();
        int pointCount = this.endPoints[this.endPoints.Length - 1] + 1;
        for (int point = 0; point < pointCount; point++)
        {
            int flag = this.reader.ReadUnsignedByte();
            this.flags.Add(flag);
            // Flag bit 3 means the next byte is a repeat count. Flag 0x09 followed by 2 stands for
            // three points, so point advances by the extra two.
            if ((flag & 8) == 8)
            {
                int repeatCount = this.reader.ReadUnsignedByte();
                for (int repeat = 0; repeat < repeatCount; repeat++)
                {
                    this.flags.Add(flag);
                }
                point += repeatCount;
            }
        }

        List<bool> onCurve = new List<bool>();
        for (int index = 0; index < this.flags.Count; index++)
        {
            int flag = this.flags[index];
            // Bit 0 marks an on-curve point; points without it are quadratic control points.
            bool isOnCurve = (flag & 1) == 1;
            onCurve.Add(isOnCurve);
        }

        if (object.ReferenceEquals(offset, null))
        {
            this.xCoordinates = new int[this.flags.Count];
            this.yCoordinates = new int[this.flags.Count];
        }
        else
        {
            // With a component offset, each array gets one extra slot, which is filled after
            // reading with the offset's x and y, so that point comes last in the outline.
            this.xCoordinates = new int[this.flags.Count + 1];
            this.yCoordinates = new int[this.flags.Count + 1];
        }
        this.ReadXCoordinates(this.xCoordinates);
        this.ReadYCoordinates(this.yCoordinates);
        if (!object.ReferenceEquals(offset, null))
        {
            this.xCoordinates[this.xCoordinates.Length - 1] = (int)offset.X;
            this.yCoordinates[this.yCoordinates.Length - 1] = (int)offset.Y;
        }

        int position = this.reader.GetPosition();
        // Reading past end means the flag or coordinate counts disagree with the record, and it
        // raises FileReadingException. Stopping short of end only writes a console message.
        if (position > end)
        {
            throw new FileReadingException(EmbeddedStrings.DecodeString(-668384267));
        }
        if (position != end)
        {
            Console.WriteLine(EmbeddedStrings.DecodeString(-668384302));
        }
        return new GlyphContour(bounds, this.xCoordinates, this.yCoordinates, onCurve, this.endPoints, this.matrix.Clone());
    }

    /// <summary>
    /// Swaps each pair if it is reversed, so bounds are always {xMin, yMin, xMax, yMax} with each
    /// min no greater than its max. For example, (10, 5, -2, 20) becomes (-2, 5, 10, 20).
    /// </summary>
    private static int[] GetBounds(int xMin, int yMin, int xMax, int yMax)
    {
        int[] bounds = new int[4];
        Order(ref xMin, ref xMax);
        Order(ref yMin, ref yMax);
        bounds[0] = xMin;
        bounds[1] = yMin;
        bounds[2] = xMax;
        bounds[3] = yMax;
        return bounds;
    }

    private static void Order(ref int low, ref int high)
    {
        if (low > high)
        {
            int temp = low;
            low = high;
            high = temp;
        }
    }

    /// <summary>
    /// For each flag: bit 1 set reads one unsigned byte whose sign comes from bit 4 (set means
    /// positive); bit 1 clear with bit 4 set stores 0; both clear reads a signed 16-bit word.
    /// previous is zero at every step, so each slot holds the value as read, for example flag 0x12
    /// then byte 5 gives +5.
    /// </summary>
    private void ReadXCoordinates(int[] values)
    {
        int previous = 0;
        for (int index = 0; index < this.flags.Count; index++)
        {
            int flag = this.flags[index];
            bool isShort = (flag & 2) != 0;
            bool isSameOrPositive = (flag & 16) != 0;
            if (isShort)
            {
                if (isSameOrPositive)
                {
                    values[index] = this.reader.ReadUnsignedByte();
                }
                else
                {
                    values[index] = -this.reader.ReadUnsignedByte();
                }
            }
            else if (isSameOrPositive)
            {
                values[index] = 0;
            }
            else
            {
                values[index] = previous + this.reader.ReadInt16();
            }
            previous = 0;
        }
    }

    /// <summary>
    /// Uses the same scheme as ReadXCoordinates, with bits 2 and 5 in place of bits 1 and 4.
    /// </summary>
    private void ReadYCoordinates(int[] values)
    {
        int previous = 0;
        for (int index = 0; index < this.flags.Count; index++)
        {
            int flag = this.flags[index];
            bool isShort = (flag & 4) != 0;
            bool isSameOrPositive = (flag & 32) != 0;
            int value = 0;
            if (isShort)
            {
                if (isSameOrPositive)
                {
                    value = this.reader.ReadUnsignedByte();
                }
                else
                {
                    value = -this.reader.ReadUnsignedByte();
                }
            }
            else if (isSameOrPositive)
            {
                value = 0;
            }
            else
            {
                value = previous + this.reader.ReadInt16();
            }
            values[index] = value;
            previous = 0;
        }
    }

    /// <summary>
    /// Reads component records until one lacks flag bit 5. Bits 0 and 1 choose between 16-bit and
    /// 8-bit arguments, and between x/y offsets (kept in matrix.E and F) and a point pair passed on
    /// as offset. Bits 3, 6 and 7 choose a uniform scale, separate x and y scales, or a full 2x2
    /// matrix, each read as F2Dot14.
    /// </summary>
    private GlyphCollection ReadCompositeGlyph()
    {
        GlyphCollection glyph = new GlyphCollection();
        bool moreComponents = false;
        IxtadorPoint offset = null;
        do
        {
            offset = null;
            int componentFlags = this.reader.ReadUInt16();
            int glyphIndex = this.reader.ReadUInt16();
            bool argumentsAreWords = (componentFlags & 1) == 1;
            bool argumentsAreXY = (componentFlags & 2) == 2;
            bool hasScale = (componentFlags & 8) == 8;
            moreComponents = (componentFlags & 32) == 32;
            bool hasXYScale = (componentFlags & 64) == 64;
            bool hasTwoByTwo = (componentFlags & 128) == 128;
            int x = 0;
            int y = 0;
            if (argumentsAreWords && argumentsAreXY)
            {
                this.matrix.E = this.reader.ReadInt16();
                this.matrix.F = this.reader.ReadInt16();
            }
            else if (!argumentsAreWords && argumentsAreXY)
            {
                this.matrix.E = this.reader.ReadByte();
                this.matrix.F = this.reader.ReadByte();
            }
            else if (argumentsAreWords && !argumentsAreXY)
            {
                x = this.reader.ReadInt16();
                y = this.reader.ReadInt16();
                offset = new IxtadorPoint(x, y);
            }
            else if (!argumentsAreWords && !argumentsAreXY)
            {
                x = this.reader.ReadByte();
                y = this.reader.ReadByte();
                offset = new IxtadorPoint(x, y);
            }

            // The linear part starts from identity for every component, so a previous component's
            // scale does not carry over. If more than one scale flag is set, none of the branches
            // match and identity stays.
            this.matrix.A = 1f;
            this.matrix.B = 0f;
            this.matrix.C = 0f;
            this.matrix.D = 1f;
            if (!hasScale && !hasXYScale && !hasTwoByTwo)
            {
                this.matrix.A = 1f;
                this.matrix.B = 0f;
                this.matrix.C = 0f;
                this.matrix.D = 1f;
            }
            else if (hasScale && !hasXYScale && !hasTwoByTwo)
            {
                this.matrix.A = this.reader.ReadF2Dot14();
                this.matrix.B = 0f;
                this.matrix.C = 0f;
                this.matrix.D = this.matrix.A;
            }
            else if (!hasScale && hasXYScale && !hasTwoByTwo)
            {
                this.matrix.A = this.reader.ReadF2Dot14();
                this.matrix.B = 0f;
                this.matrix.C = 0f;
                this.matrix.D = this.reader.ReadF2Dot14();
            }
            else if (!hasScale && !hasXYScale && hasTwoByTwo)
            {
                this.matrix.A = this.reader.ReadF2Dot14();
                this.matrix.B = this.reader.ReadF2Dot14();
                this.matrix.C = this.reader.ReadF2Dot14();
                this.matrix.D = this.reader.ReadF2Dot14();
            }

            // ReadGlyph seeks to the component's own data, so the position after this record is
            // saved and then restored to read the next component. Components without a record add
            // nothing.
            int position = this.reader.GetPosition();
            IndexTriple componentRecord = this.FindRecord(glyphIndex);
            if (componentRecord != null)
            {
                glyph.AppendContours(this.ReadGlyph(componentRecord.GetSecondIndex(), componentRecord.GetThirdIndex(), offset));
            }
            this.reader.SetPosition(position);
        }
        while (moreComponents);
        return glyph;
    }

    private GlyphCollection BuildGlyph(int glyphIndex, char character)
    {
        GlyphCollection glyph = new GlyphCollection();
        // An unmapped lookup result of -1 falls back to glyph 0.
        if (glyphIndex == -1)
        {
            glyphIndex = 0;
        }
        // A fresh matrix stops a transform left over from an earlier composite from reaching this
        // glyph.
        this.matrix = new TransformationMatrix();
        IndexTriple record = this.FindRecord(glyphIndex);
        if (record != null)
        {
            glyph = this.ReadGlyph(record.GetSecondIndex(), record.GetThirdIndex(), null);
        }
        // Metrics are set even when the glyph has no outline record, so a blank glyph still
        // advances. Origin X comes from GetAdvanceWidth and advance width comes from
        // GetAdvanceMinusBearing.
        glyph.SetOriginX(this.metrics.GetAdvanceWidth(glyphIndex));
        glyph.SetAdvanceWidth(this.metrics.GetAdvanceMinusBearing(glyphIndex));
        glyph.SetLeftSideBearing(this.metrics.GetLeftSideBearing(glyphIndex));
        glyph.SetCode(character);
        return glyph;
    }
}
