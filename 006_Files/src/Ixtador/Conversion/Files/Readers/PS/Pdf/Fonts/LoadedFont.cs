using System;
using System.Collections;
namespace Ixtador.Conversion.Files.Readers.PS.Pdf.Fonts
{
    /// <remarks>
    /// Loaded font.
    /// 
    /// </remarks>
    /// <summary> This class holds the various properties of a pdf font.
    /// </summary>
    /// <RefClassDiagram>
    /// <Path>1</Path> 
    /// <Level>1</Level>
    /// <Side>L</Side>
    /// </RefClassDiagram>
    internal sealed class LoadedFont
    {
        /// <summary>
        /// CMAP table.
        /// </summary>
        private Hashtable cMapTable;

        /// <summary>
        /// Number of bytes in CMAP table variable.
        /// </summary>
        private int noOfBytesInCMapTable;

        /// <summary>
        /// Current FontFIle2.
        /// </summary>
        private FontFile2 currentFontFile2;

        /// <summary>
        /// Base font name.
        /// </summary>
        private System.String baseFontName;

        /// <summary>
        /// Glyps widths array.
        /// </summary>
        private double[] glyphsWidthsArray;

        /// <summary>
        /// Width start.
        /// </summary>
        private int widthStart;

        /// <summary>
        /// Width end.
        /// </summary>
        private int widthEnd;

        /// <summary>
        /// Differences.
        /// </summary>
        private System.String[] differences;

        /// <summary>
        /// Font encoding information.
        /// </summary>
        private PdfFontEncoding fontEncoding;

        /// <summary>
        /// Tag name.
        /// </summary>
        private System.String tagName;

        /// <summary>
        /// Font subtype.
        /// </summary>
        private PdfFontSubType fontSubType;

        /// <summary>
        /// Is identity CMAP table.
        /// </summary>
        private bool isIdentityCMap;
        /// <summary>
        /// CharProcs.
        /// </summary>
        private Hashtable charProcs;
        /// <summary>
        /// Gets and Set CharProcs.
        /// </summary>
        public Hashtable CharProcs
        {
            get
            {
                return charProcs;
            }
            set
            {
                charProcs = value;
            }
        }
        /// <summary>
        /// Gets and sets CMapTable.
        /// </summary>
        public Hashtable CMapTable
        {
            get
            {
                return cMapTable;
            }
            set
            {
                cMapTable = value;
            }
        }

        /// <summary>
        /// Gets and sets NoOfBytesInCMapTable.
        /// </summary>
        public int NoOfBytesInCMapTable
        {
            get
            {
                return noOfBytesInCMapTable;
            }
            set
            {
                noOfBytesInCMapTable = value;
            }
        }

        /// <summary>
        /// Gets and sets CurrentFontFile.
        /// </summary>
        public FontFile2 CurrentFontFile2
        {
            get
            {
                return currentFontFile2;
            }
            set
            {
                currentFontFile2 = value;
            }
        }

        /// <summary>
        /// Gets and sets BaseFontName.
        /// </summary>
        public System.String BaseFontName
        {
            get
            {
                return baseFontName;
            }
            set
            {
                baseFontName = value;
            }
        }

        /// <summary>
        /// Gets and sets GlyphsWidtshArray.
        /// </summary>
        public double[] GlyphsWidthsArray
        {
            get
            {
                return glyphsWidthsArray;
            }
            set
            {
                glyphsWidthsArray = value;
            }
        }

        /// <summary>
        /// Gets and sets WidthStart.
        /// </summary>
        public int WidthStart
        {
            get
            {
                return widthStart;
            }
            set
            {
                widthStart = value;
            }
        }

        /// <summary>
        /// Gets and sets WidthEnd.
        /// </summary>
        public int WidthEnd
        {
            get
            {
                return widthEnd;
            }
            set
            {
                widthEnd = value;
            }
        }

        /// <summary>
        /// Gets and Sets Differences.
        /// </summary>
        public System.String[] Differences
        {
            get
            {
                return differences;
            }
            set
            {
                differences = value;
            }
        }

        /// <summary>
        /// Gets and Sets FontEncoding.
        /// </summary>
        public PdfFontEncoding FontEncoding
        {
            get
            {
                return fontEncoding;
            }
            set
            {
                fontEncoding = value;
            }
        }

        /// <summary>
        /// Gets and Sets TagName.
        /// </summary>
        public System.String TagName
        {
            get
            {
                return tagName;
            }
            set
            {
                tagName = value;
            }
        }

        /// <summary>
        /// Gets and Sets FontSubType.
        /// </summary>
        public PdfFontSubType FontSubType
        {
            get
            {
                return fontSubType;
            }
            set
            {
                fontSubType = value;
            }
        }

        /// <summary>
        /// Gets and Sets IsIdentityCMap
        /// </summary>
        public bool IsIdentityCMap
        {
            get
            {
                return isIdentityCMap;
            }
            set
            {
                isIdentityCMap = value;
            }
        }
    }
}
