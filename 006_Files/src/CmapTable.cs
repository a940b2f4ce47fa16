using System;
using Ixtador.Conversion.Files.Readers;
using Ixtador.Conversion.Files.Readers.PS;

internal sealed class CmapTable
{
  private int[ , ] m_cidFontcmap0;
  private int[] m_cmapFormat;
  private int[] m_platformId;
  private int[] m_encodingIds;

  private int[] m_endCount;
  private int[] m_startCount;
  private int[] m_deltas;
  private int[] m_idRangeOffsets;
  private int[] m_segmentOffsets;
  private int[] m_glyphIndexArray;

  private int m_cmapTableOffset;
  private int m_segCount;
  private int m_cmapIndexToUse;
  private FontTableReader m_reader;

  public CmapTable( FontTableReader reader )
  {
    m_reader = reader;

    int cmap = reader.SeekTable( TableType.Cmap );

    if ( cmap != 0 )
    {
      reader.ReadUInt16( );

      int nbTable = reader.ReadUInt16( );

      int[] offsets = new int[ nbTable ];
      m_platformId = new int[ nbTable ];

      m_encodingIds = new int[ nbTable ];
      m_cmapFormat = new int[ nbTable ];

      m_cidFontcmap0 = new int[ nbTable , 256 ];

      for ( int i = 0; i < nbTable; i++ )
      {
        m_platformId[ i ] = reader.ReadUInt16( );
        m_encodingIds[ i ] = reader.ReadUInt16( );
        offsets[ i ] = reader.ReadUInt32( );
      }


      for ( int i = 0; i < nbTable; i++ )
      {
        reader.SeekTable( TableType.Cmap );
        reader.Skip( offsets[ i ] );

        m_cmapTableOffset = reader.GetPosition( );
        m_cmapFormat[ i ] = reader.ReadUInt16( );

        int length = 0;

        if ( m_cmapFormat[ i ] == 0 || m_cmapFormat[ i ] == 2 || m_cmapFormat[ i ] == 4 || m_cmapFormat[ i ] == 6 )
        {
          length = reader.ReadUInt16( );
          reader.ReadUInt16( );
        }
        else
        {
          reader.ReadUInt16( );
          length = reader.ReadUInt32( );
          reader.ReadUInt32( );
        }

        if ( m_cmapFormat[ i ] == 0 && length == 262 )
        {
          ReadCmapFormat0( i , reader );
        }
        else if ( m_cmapFormat[ i ] == 2 )
        {
          throw new FileReadingException( "CMAP format2 cannot be handled" );
        }
        else if ( m_cmapFormat[ i ] == 4 )
        {
          if ( m_glyphIndexArray == null )
            ReadCmapFormat4( length , reader );
        }
        else if ( m_cmapFormat[ i ] == 6 )
        {
          if ( m_glyphIndexArray == null )
            ReadCmapFormat6( i , reader );
        }
        else if ( m_cmapFormat[ i ] == 12 )
        {
          ReadCmapFormat12( i , reader );
        }
        else
        {
          throw new FileReadingException( "CMAP value unknown" );
        }
      }
    }
  }

  public int GetByteGlyph( int iChar )
  {
    int cmapPlatform = GetCmapToUse( );

    if ( iChar > 255 || iChar < 0 ) // Max size for cidFontTrueTypecmap0 fields
    {
      iChar = 0; //0 is always .notdef glyph;
    }

    int idGindex = 0;

    if ( cmapPlatform == 0 && m_cidFontcmap0 != null )
    {
      idGindex = m_cidFontcmap0[ m_cmapIndexToUse , iChar ];
    }

    return idGindex;
  }

  public int GetGlyph( char bch16 )
  {
    int charCode = bch16;

    int idGindex = 0;

    int cmapPlatform = GetCmapToUse( );

    if ( charCode < 255 )
    {
      if ( cmapPlatform == 0 )
      {
        // if for some reason we don't have cidFontTrueTypecmap0 we will simply return 0
        idGindex = 0;

        if ( m_cidFontcmap0 != null )
          idGindex = m_cidFontcmap0[ m_cmapIndexToUse , charCode ];

        return idGindex;
      }
    }

    if ( idGindex == 0 || cmapPlatform == 4 )
    {
      if ( cmapPlatform != 6 )
      {
        //Search on array
        for ( int i = 0; i < m_segCount; i++ )
        {
          if ( m_endCount[ i ] >= charCode && m_startCount[ i ] <= charCode )
          {
            if ( m_idRangeOffsets[ i ] == 0 )
            {
              idGindex = ( m_deltas[ i ] + charCode ) % 65536;
            }
            else
            {
              int pos = m_segmentOffsets[ i ] + ( charCode - m_startCount[ i ] );
              if ( m_glyphIndexArray != null && pos >= 0 && pos < m_glyphIndexArray.Length )
                idGindex = m_glyphIndexArray[ pos ];
              else
                idGindex = 0;
            }

            break;
          }
        }
      }
    }

    if ( cmapPlatform == 6 )
    {
      if ( m_glyphIndexArray == null || charCode < 0 || charCode >= m_glyphIndexArray.Length )
      {
        idGindex = 0;
      }
      else
      {
        idGindex = m_glyphIndexArray[ charCode ];
      }
    }

    return idGindex;
  }

  /// <summary>
  /// Returns the max value for render Id.
  /// ie. the max number of glyphs registered.
  /// </summary>
  public int GlyphIdCount( )
  {
    return m_glyphIndexArray.Length;
  }

  private void ReadCmapFormat0( int i , FontTableReader reader )
  {
    for ( int j = 0; j < 256; j++ )
    {
      int bId = reader.ReadUnsignedByte( );
      m_cidFontcmap0[ i , j ] = bId;
    }
  }

  private void ReadCmapFormat4( int length , FontTableReader reader )
  {
    m_segCount = reader.ReadUInt16( ) / 2;
    int searchRange = reader.ReadUInt16( );
    int entrySelector = reader.ReadUInt16( );
    int rangeShift = reader.ReadUInt16( );

    CheckSearchRange( m_segCount , searchRange , entrySelector , rangeShift );

    m_endCount = new int[ m_segCount ];
    //the endCount array is an array of unsigned two-byte integers, sorted in increasing order
    //that give the ending character code for each segment.The last segment must have the value 0xFFFF.
    for ( int i = 0; i < m_segCount; i++ )
    {
      m_endCount[ i ] = reader.ReadUInt16( );
    }

    reader.ReadUInt16( );

    m_startCount = new int[ m_segCount ];
    //The startCount array is an array of unsigned two - byte integers, sorted in increasing order that give the starting character code for each segment.
    for ( int i = 0; i < m_segCount; i++ )
    {
      m_startCount[ i ] = reader.ReadUInt16( );
    }

    m_deltas = new int[ m_segCount ];
    //The idDelta array is an array of signed two - byte integers that contains the delta for each segment.
    for ( int i = 0; i < m_segCount; i++ )
    {
      m_deltas[ i ] = reader.ReadInt16( );
    }

    m_idRangeOffsets = new int[ m_segCount ];
    //The idRangeOffset array is an array of unsigned two - byte integers that give the offset(in bytes) into the glyphIdArray.If the idRangeOffset value for the segment is not 0,
    //the mapping of character codes relies on the glyphIdArray.If the idRangeOffset value for the segment is 0,
    //the CID for all charCode values in that segment is charCode + idDelta.
    for ( int i = 0; i < m_segCount; i++ )
    {
      m_idRangeOffsets[ i ] = reader.ReadUInt16( );
    }

    m_segmentOffsets = new int[ m_segCount ];
    int startArrayPos = 0;
    for ( int i = 0; i < m_segCount; i++ )
    {
      if ( m_idRangeOffsets[ i ] != 0 )
      {
        m_segmentOffsets[ i ] = startArrayPos;
        startArrayPos += m_endCount[ i ] - m_startCount[ i ] + 1;
      }
    }

    //The remaining elements make up the glyphIdArray.To determine the glyph index,
    //the idRangeOffset array is searched for the endCount range that contains the character code.
    //The corresponding idRangeOffset value, divided by 2 (since the values are two-byte quantities),
    //is used as an index into the glyphIdArray. The idDelta value for the range is added to this value,
    //resulting in an index into the glyphIdArray, which contains glyph index values.


    int end = reader.GetPosition( );
    int nbreadValues = end - m_cmapTableOffset;
    int nbvalueremaining = length - nbreadValues;
    int max = Math.Max( 0 , nbvalueremaining / 2 ); // 2 for size of Uint16
    m_glyphIndexArray = new int[ max ];
    for ( int i = 0; i < max; i++ )
    {
      m_glyphIndexArray[ i ] = reader.ReadUInt16( );
    }
  }

  private void ReadCmapFormat6( int i , FontTableReader reader )
  {
    int firstCode = reader.ReadUInt16( );
    int entryCount = reader.ReadUInt16( );
    m_glyphIndexArray = new int[ firstCode + entryCount ];
    for ( int j = 0; j < entryCount; j++ )
    {
      int glyphindex = reader.ReadUInt16( );
      m_glyphIndexArray[ j + firstCode ] = glyphindex;
    }
  }

  private static void ReadCmapFormat12( int i , FontTableReader reader )
  {
    int nbgroupe = reader.ReadUInt32( );

    for ( int j = 0; j < nbgroupe; j++ )
    {
      reader.ReadUInt32( );
      reader.ReadUInt32( );
      reader.ReadUInt32( );
    }
  }

  private static void CheckSearchRange( int nbpower , int searchRange , int entrySelector , int rangeShift )
  {
    double log2 = Math.Log( nbpower , 2 );
    int powerof2 = (int) Math.Floor( log2 );
    double testedPower = 2 * Math.Pow( 2 , powerof2 );
    if ( searchRange != (int) testedPower )
    {
      throw new FileReadingException( "error in conversion with Cmap2" );
    }
    testedPower = Math.Log( searchRange / 2d , 2 );
    if ( entrySelector != (int) testedPower )
    {
      throw new FileReadingException( "error in conversion with Cmap2" );
    }

    testedPower = ( 2 * nbpower ) - searchRange;
    if ( rangeShift != (int) testedPower )
    {
      throw new FileReadingException( "error in conversion with Cmap2" );
    }
  }

  private int GetCmapToUse( )
  {
    if ( m_cmapFormat == null )
      return 0;

    int iCmapIndex = 0;
    int max = 0;
    if ( m_platformId != null )
      max = m_platformId.Length;

    for ( int i = 0; i < max; i++ )
    {
      if ( m_platformId[ i ] == 3 && m_encodingIds[ i ] == 1 )
      {
        iCmapIndex = i;
        break;
      }
      else if ( m_platformId[ i ] == 1 && m_cmapFormat[ i ] == 0 )
      {
        iCmapIndex = i;
        break;
      }
      else if ( m_cmapFormat[ i ] == 6 || m_cmapFormat[ i ] == 4 )
      {
        iCmapIndex = i;
        break;
      }
    }

    m_cmapIndexToUse = iCmapIndex;
    return m_cmapFormat[ iCmapIndex ];
  }
}
