/*
 * Declares the shared types of the barcode library: enumerations for symbologies, check digit
 * methods, units, 2D symbol options and fill patterns, a callback delegate that reports a boolean
 * outcome, and two plain data structs. None of these types holds logic. Enum members without an
 * explicit value take the previous value plus one, so a member's position fixes its number.
 */
using System;




using System.Drawing.Drawing2D;


namespace Dradefen.Barcodes
{
// Define enumerated type
	public enum eBarcodeType
	{
		/// <summary>
		/// BCD_NONE is zero, so it is also the default of any unset field of this type. Later
		/// members count up from here: BCD_CODE11 is 1 and BCD_2OF5 is 2. Inserting a member shifts
		/// every value after it.
		/// </summary>
		BCD_NONE = 0,
		BCD_CODE11, 
		BCD_2OF5,
		BCD_2OF5IL, 
		BCD_2OF5IATA, 
		BCD_2OF5M, 
		BCD_2OF5DL, 
		BCD_2OF5IND,  
		BCD_3OF9,
		BCD_3OF9A, 
		BCD_EAN8, 
		BCD_EAN8P2, 
		BCD_EAN8P5, 
		BCD_EAN13, 
		BCD_EAN13P2, 
		BCD_EAN13P5, 
		BCD_EAN128,  
		BCD_UPC12, 
		BCD_CODABAR2, 
		BCD_EZCODE, 
		BCD_CODE128, 
		BCD_DPLEIT, 
		BCD_DPIDENT, 
		BCD_9OF3, 
		BCD_FLATTERMARKEN, 
		BCD_RSS14, 
		BCD_RSSLTD, 
		BCD_RSSEXP, 
		BCD_TELEPENALPHA,
		BCD_UCC128, 
		BCD_UPCA, 
		BCD_UPCAP2, 
		BCD_UPCAP5, 
		BCD_UPCE, 
		BCD_UPCEP2, 
		BCD_UPCEP5, 
		BCD_POSTNET5, 
		BCD_POSTNET6, 
		BCD_POSTNET9,  
		BCD_POSTNET10, 
		BCD_POSTNET11, 
		BCD_POSTNET12, 
		/// <summary>
		/// Two members on one line still take consecutive values, BCD_PLESSEY first and BCD_MSI
		/// next.
		/// </summary>
		BCD_PLESSEY, BCD_MSI,  
		BCD_SSCC18, BCD_LOGMARS, 
		BCD_PHARAMA1, 
		BCD_PZN, 
		BCD_PHARAMA2,
        BCD_PDF417, 
		BCD_PDF417TRUNC, 
		BCD_MAXICODE,
        BCD_QRCODE, 
		BCD_CODE128A, 
		BCD_CODE128B, 
		BCD_CODE128C, 
		BCD_9OF3A,
		// Australian Post Barcodes	
		BCD_AUSPOSTCUSTOM,
        BCD_AUSPOSTCUSTOM2,
		BCD_AUSPOSTCUSTOM3,
        BCD_AUSPOSTREPLYPAID,
		BCD_AUSPOSTROUTING,
		BCD_AUSPOSTREDIRECT,
        BCD_ISBN,
		BCD_RM4SCC , 
		BCD_DATAMATRIX , 
		BCD_EAN14 ,
		BCD_CODABLOCK_E ,
		BCD_CODABLOCK_F ,
		BCD_NVE18 ,
		BCD_JAPANESEPOSTAL ,	
		BCD_KOREANPOSTALAUTH ,
		BCD_RSS14TRUNC ,
		BCD_RSS14STACKED ,
		BCD_RSS14STACKEDOMNI ,
		BCD_RSSExpSTACKED ,
		BCD_PLANEL12 ,
		BCD_PLANEL14 ,
		BCD_MICROPDF417 ,
		BCD_USPSONOCODE4CB ,
		BCD_PLESSEYBIDIR ,
		BCD_MICROQRCODE
	};
   
	public enum eBarcodeSubType
	{
		/// <summary>
		/// This is the only member, so every value of this type is zero unless an out-of-range
		/// integer is cast to it.
		/// </summary>
		BCD_SUBTYPE_NONE = 0
    };
    
    public enum eCheckDigitMethod
	{
		/// <summary>
		/// Values follow reading order, left to right and then down a row: BCD_CDNONE is 0,
		/// BCD_CDSTANDARD 1, BCD_CDMOD10 2 and BCD_CDMOD43 3.
		/// </summary>
		BCD_CDNONE = 0,       		BCD_CDSTANDARD,   			BCD_CDMOD10,  
		BCD_CDMOD43,   				BCD_CD2MOD47,     			BCD_CDDPLEIT, 
		BCD_CDDPIDENT,				BCD_CD1CODE11,    			BCD_CD2CODE11, 
		BCD_CDPOSTNET, 				BCD_CDMSI1,       			BCD_CDMSI2,
		BCD_CDPLESSEY, 				BCD_CDEAN8,       			BCD_CDEAN13,   
		BCD_CDUPCA,    				BCD_CDUPCE,       			BCD_CDEAN128, 
		BCD_CDCODE128, 				BCD_CDRM4SCC,       		CDPZN,
		CDMOD11W7,					CDEAN14,					CDMOD10KOR,
		CDMOD10PLA,					CDMOD10ITLPST25,			CDMOD36
    };

	public enum eBarcodeUnits 
	{	
		/// <summary>
		/// Both members have explicit values, so reordering them does not change their numbers.
		/// </summary>
		BCD_ENGLISH = 0,			BCD_METRIC = 1
	};

	public enum eQRECLevel
	{
		QREC_LOW = 0,				QREC_MEDIUM,			QREC_QUARTIL,			QREC_HIGH
	};

	public enum eFillMethods
	{
		FILL_NONE = 0,
		FILL_HORIZONTAL,
		FILL_VERTICAL,
		FILL_SERPENTINE_H,
		FILL_SERPENTINE_V,
		FILL_CROSS,
		FILL_RACETRACK,
		FILL_SPIRAL,
		FILL_RASTER
	};

	public enum eQRMask
	{
		 /// <summary>
		 /// Setting the default to -1 leaves QRMSK_0 through QRMSK_7 equal to 0 through 7. A mask
		 /// member can then be cast straight to its index, and the default stays outside that
		 /// range.
		 /// </summary>
		 QRMSK_DEFAULT = -1, 
		 QRMSK_0 = 0,
		QRMSK_1,
		QRMSK_2,
		QRMSK_3,
		QRMSK_4,
		QRMSK_5,
		QRMSK_6,
		QRMSK_7
	}

	public enum ePDF417ECLevel 
	{
		/// <summary>
		/// Each member's value matches its number, from EC0 = 0 to EC8 = 8.
		/// </summary>
		BCD_PDF417EC0 = 0, BCD_PDF417EC1, BCD_PDF417EC2, BCD_PDF417EC3, BCD_PDF417EC4, BCD_PDF417EC5,
		BCD_PDF417EC6, BCD_PDF417EC7, BCD_PDF417EC8
	}

	public enum eQRFormat
	{
		BCD_QRFRMT_DEFAULT = 0,
		BCD_QRFRMT_UCCEAN,
		BCD_QRFRMT_INDUSTRY
	}

	public enum eQRSizes
	{
		/// <summary>
		/// After BCD_QRSZ_DEFAULT = 0, BCD_QRSZ_21x21 is 1, and each next member adds 1 while its
		/// name grows by 4 per side.
		/// </summary>
		BCD_QRSZ_DEFAULT = 0, BCD_QRSZ_21x21, BCD_QRSZ_25x25, BCD_QRSZ_29x29, BCD_QRSZ_33x33, BCD_QRSZ_37x37,
		BCD_QRSZ_41x41, BCD_QRSZ_45x45, BCD_QRSZ_49x49, BCD_QRSZ_53x53, BCD_QRSZ_57x57, BCD_QRSZ_61x61, BCD_QRSZ_65x65,
		BCD_QRSZ_69x69, BCD_QRSZ_73x73, BCD_QRSZ_77x77, BCD_QRSZ_81x81, BCD_QRSZ_85x85, BCD_QRSZ_89x89,
		BCD_QRSZ_93x93, BCD_QRSZ_97x97, BCD_QRSZ_101x101, BCD_QRSZ_105x105, BCD_QRSZ_109x109, BCD_QRSZ_113x113,
		BCD_QRSZ_117x117, BCD_QRSZ_121x121, BCD_QRSZ_125x125, BCD_QRSZ_129x129, BCD_QRSZ_133x133,
		BCD_QRSZ_137x127, BCD_QRSZ_141x141, BCD_QRSZ_145x145, BCD_QRSZ_149x149, BCD_QRSZ_153x153,
		BCD_QRSZ_157x157, BCD_QRSZ_161x161, BCD_QRSZ_165x165, BCD_QRSZ_169x169, BCD_QRSZ_173x173, BCD_QRSZ_177x177
	}

	public enum eDataMatrixSizes
	{
		/// <summary>
		/// The square sizes come first, then the rectangular ones starting at BCD_DMSZ_8x18. Code
		/// that relies on ordinal ranges must keep this split.
		/// </summary>
		BCD_DMSZ_DEFAULT = 0, BCD_DMSZ_10x10, BCD_DMSZ_12x12, BCD_DMSZ_14x14, BCD_DMSZ_16x16, BCD_DMSZ_18x18, 
		BCD_DMSZ_20x20, BCD_DMSZ_22x22, BCD_DMSZ_24x24, BCD_DMSZ_26x26, BCD_DMSZ_32x32, BCD_DMSZ_36x36, BCD_DMSZ_40x40,
		BCD_DMSZ_44x44, BCD_DMSZ_48x48, BCD_DMSZ_52x52, BCD_DMSZ_64x64, BCD_DMSZ_72x72, BCD_DMSZ_80x80, BCD_DMSZ_88x88,
		BCD_DMSZ_96x96, BCD_DMSZ_104x104, BCD_DMSZ_120x120, BCD_DMSZ_132x132, BCD_DMSZ_144x144,
		BCD_DMSZ_8x18, BCD_DMSZ_8x32, BCD_DMSZ_12x26, BCD_DMSZ_12x36, BCD_DMSZ_16x36, BCD_DMSZ_16x48

	}

	public enum eDataMatrixFormat
	{
		BCD_DMFRMT_DEFAULT = 0,
		BCD_DMFRMT_UCCEAN,
		BCD_DMFRMT_INDUSTRY,		
		BCD_DMFRMT_MACRO_05,
		BCD_DMFRMT_MACRO_06
	}

	public enum eBarcodeFormat
	{
		BCD_FORMAT_CODEDWIDTH = 0,
		BCD_FORMAT_CODEDHEIGHT_2,
		BCD_FORMAT_CODEDHEIGHT_4
	}

	/// <summary>
	/// This enum is internal. Its three values match eCheckDigitMethod: BCD_CDNONE 0,
	/// BCD_CDSTANDARD 1 and BCD_CDMOD43 3. Casting between the two enums therefore keeps these
	/// meanings, and the skipped value 2 avoids BCD_CDMOD10.
	/// </summary>
	enum e39CDMethod
	{
		BCD_CDNONE = 0,
		BCD_CDSTANDARD,
		BCD_CDMOD43 = 3
	}

	public delegate void BarCodeValidate(bool success);
	

	/// <summary>
	/// BarcodeData is a value type. Assigning it copies the counts and strings, but the array
	/// fields still refer to the same arrays. A default instance has zero counts, null arrays and
	/// strings, and dataFormat BCD_FORMAT_CODEDWIDTH.
	/// </summary>
	public struct BarcodeData
	{
		public eBarcodeFormat	dataFormat;			// Data Format
		public uint nRows;							// Number of rows
		public uint nCols;							// Number of columns
		public uint nCheckDigits;					// Number of check digits
		public uint nBarSizeCount;					// Number of barsizes
		public uint nSpaceCount;					// Number of spaces
		public string [] zData;						// Rows of data
		public double [] dBarSizes;                 // Bar sizes
		public double [] dSpaceSizes;
		public string szBCText;						// Barcode text
		public string szCDText;						// Check digit text
		public string szRatios;						// Barcode ratios
		public string szLastError;					// Error string
	};


	/// <summary>
	/// In a default instance every flag is false, nIncrBy is 0 and every string and the list are
	/// null.
	/// </summary>
	public struct VariableProps
	{
		// Text Format
		public bool   bVariable;			// use variable (True / False)
		public string[] VariableList;
		public String   zVariableName;	// variable name
		public String	zSeed;			// variable seed
		/// <summary>
		/// Because this is a signed int, a negative step is possible, in line with the increment or
		/// decrement noted beside it.
		/// </summary>
		public int      nIncrBy;		// variable incr / decr by
		public String   zMask;			// variable mask
		public String zFileName;		// variable filename

		public bool   bAutoIncr;			// autoincrement / decrement (True / False) 
		public bool   bAutoIncEnable;		// allow or disable autoincrement attributes
		public string zVariableOut;		// Output string for variable edits
	};
	
}
