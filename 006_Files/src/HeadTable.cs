using System;
using Ixtador.Framework;
using Ixtador.Conversion.Files;
using Ixtador.Conversion.Files.Readers.PS;

/// <summary>
/// Reads the TrueType 'head' table. If the table is not found, the values stay at their defaults:
/// units per em 1, a zero bounding box and index format 0.
/// </summary>
internal sealed class HeadTable
{
    #region Fields

    int mintIndexToLocFormat;
    int[] mintBoundingBox;
    int mintFlags;
    int mintUnitsPerEm;

    #endregion Fields

    #region Methods

    public HeadTable(FontTableReader reader)
    {
        mintBoundingBox = new int[4];

        // Initialize the units per em to a default value.
        mintUnitsPerEm = 1;

        // Determine if the table we are about to parse is of type HEAD.
        int result = reader.SeekTable(TableType.Head);

        // A zero result means the table was not found, and nothing is read.
        if (result != 0)
        {
            reader.ReadUInt32();   // Version
            reader.ReadUInt32();   // Font revision
            reader.ReadUInt32();   // Checksum adjustment
            reader.ReadUInt32();   // Magic number
            mintFlags = reader.ReadUInt16();        // Flags
            // Units per em is at byte offset 18, after four 32-bit fields and the flags.
            mintUnitsPerEm = reader.ReadUInt16();   // Units per em
            for (int i = 0; i < 2; i++)
            {
                reader.ReadUInt64();   // Created and modified dates
            }
            for (int i = 0; i < 4; i++)
            {
                // The box is read in the order xMin, yMin, xMax, yMax.
                mintBoundingBox[i] = reader.ReadInt16Alt();
            }
            for (int i = 0; i < 3; i++ )
            {
                // Skips macStyle, lowestRecPPEM and fontDirectionHint.
                reader.ReadUInt16();
            }
            // In this format, 0 means short loca offsets and 1 means long offsets.
            mintIndexToLocFormat = reader.ReadUInt16();

        }
    }

    public int GetIndexToLocFormat()
    {
        return mintIndexToLocFormat;
    }

    public int[] GetBoundingBox()
    {
        return mintBoundingBox;
    }

    public int GetUnitsPerEm()
    {
        return mintUnitsPerEm;
    }

    #endregion Methods
}
