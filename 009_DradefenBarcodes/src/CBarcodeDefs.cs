/*
 * Defines the settings block that callers fill in and hand to the native barcode engine.
 * CBarcodeDefs supplies fixed counts, and EncodeData is laid out field by field for unmanaged
 * marshaling, so adding, removing or reordering fields changes the layout the engine receives.
 * Callers run Init on a fresh EncodeData, set the fields a symbology needs, and pass the struct by
 * value to the CBarcodeInterface wrappers; each call marshals a fresh copy.
 */
using System;
using System.Runtime.InteropServices;

namespace Dradefen.Barcodes
{
    /// <summary>
    /// Holds only constants. Because they are const, their values are compiled into every assembly
    /// that reads them, so changing one takes effect elsewhere only after those assemblies are
    /// rebuilt.
    /// </summary>
    [System.Serializable]
    public class CBarcodeDefs
    {
        public const int MAXROWSIZE = 255;
        public const int MAXCOLSIZE = 10000;
        /// <summary>
        /// NOFBCDCDMETHODS (27) equals the number of entries in CBarcodeInterface.CheckDigitTypes,
        /// so the two should change together.
        /// </summary>
        public const int NOFBCDTYPES = 86;
        public const int NOFBCDCDMETHODS = 27;
        public const int NOFDMSIZES = 31;
        public const int NOFDMFRMTS = 5;
    }
    /// <summary>
    /// Sequential layout keeps declaration order in unmanaged memory. The Ansi charset makes every
    /// ByValTStr field an inline single-byte buffer of SizeConst bytes, which also holds the
    /// terminating null.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    [System.Serializable]
    public struct EncodeData
    {
        public double dBCHeight;
        public double dBCWidth;
        public double dNarrowBarWidth;
        public double dNarrowSpaceWidth;
        public double dModuleHeight;
        public double dNotchHeight;
        public double dBorderWidth;
        /// <summary>
        /// Spare fields still take space in the layout; deleting one shifts the offset of every
        /// field after it.
        /// </summary>
        public double dSpare2;
        public double dSpare3;
        public double dSpare4;
        public double dSpare5;
        public double dSpare6;
        public double dSpare7;
        public double dSpare8;
        public int nVariable;
        public int nSpare2;
        public int nSpare3;
        public int nSpare4;
        public int nSpare5;
        public int nSpare6;
        public int nSpare7;
        public int nSpare8;
        /// <summary>
        /// These flags are ints rather than bools, so each marshals as four bytes, with zero for
        /// off.
        /// </summary>
        public int nNegativePolarity;
        public int nQuiteZones;
        public int nFillType;
        public double dBeamDiameter;
        public double dPercentageOverlap;
        /// <summary>
        /// Enum fields marshal as their underlying integral type, so the numeric values of the enum
        /// members are what the engine receives.
        /// </summary>
        public eBarcodeType bcType;
        public eBarcodeSubType bcSubType;
        public eCheckDigitMethod bcCDMethod;
        public eDataMatrixSizes nDataMatrixSize;
        public eDataMatrixFormat nDataMatrixFormat;
        public int nDataMatrixrectangular;
        public int nTranslateEsc;
        public int nPDF417Rows;
        public int nPDF417Cols;
        public int nPDF417ECLevel;
        public int nPDF417SegmentIndex;
        public int nPDF417LastSymbol;
        public int nPDF417SegmentCount;
        public int nPDF417TimeStamp;
        public int nPDF417FileSize;
        public int nPDF417Checksum;
        public int nPDF417MacroUsed;
        public eQRSizes nQRCodeSize;
        public eQRFormat nQRFormat;
        public eQRECLevel nQRECLevel;
        public eQRMask nQRMask;
        public int nStructAppendIndex;
        public int nStructAppendTotal;
        public int nStructAppendFileID;
        public int nStructuredAppendUsed;
        /// <summary>
        /// A single byte placed just before the inline double arrays, so the marshaler may insert
        /// alignment padding after it under default packing.
        /// </summary>
        public sbyte nParityByte;
        /// <summary>
        /// Marshals inline as 26 doubles, and Init allocates exactly that many.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
        public double[] dBarSizes;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
        public double[] dSpaceSizes;
        /// <summary>
        /// With a 4096-byte inline buffer and the terminating null, the data string can carry at
        /// most 4095 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
        public string szString;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string szPDF417FileID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string szPDF417FileName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string szPDF417Sender;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string szAddressee;
        /// <summary>
        /// A SizeConst of 3 leaves room for at most two characters plus the null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string szQRFmtAppIndicator;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string szVariableName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string szAutoIncMask;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 500)]
        public string szAutoIncFileName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string szEIDNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string szPartNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string szSerialNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string szEIDNumberDI;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string szPartNumberDI;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string szSerialNumberDI;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string szSerialNumberOutVar;
        /// <summary>
        /// The six field groups are matched by their numeric suffix: FieldNData, FieldNDI,
        /// FieldNVariable and AutoIncrementN all describe field N.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string Field1Data;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string Field2Data;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string Field3Data;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string Field4Data;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string Field5Data;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string Field6Data;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string Field1DI;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string Field2DI;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string Field3DI;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string Field4DI;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string Field5DI;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string Field6DI;
        public int nAutoIncrement;
        public int AutoIncrement1;
        public int AutoIncrement2;
        public int AutoIncrement3;
        public int AutoIncrement4;
        public int AutoIncrement5;
        public int AutoIncrement6;
        public int nIncrementBy;
        public int nIsUIDCode;
        public int nUIDConstruct;
        public int nUIDFormat;
        public int nEIDVariable;
        public int nPartNumberVariable;
        public int nSerialNumberVariable;
        public int Field1Variable;
        public int Field2Variable;
        public int Field3Variable;
        public int Field4Variable;
        public int Field5Variable;
        public int Field6Variable;

        /// <summary>
        /// Fields from here on follow the earlier block in memory, so new fields must be appended
        /// at the end to keep existing offsets unchanged.
        /// </summary>
        public double dTopBorderDis;
        public double dLeftBorderDis;
        public double dLineDistance;
        public double dLatticeBarRadius;
        public int nMatrixBarType;
        public int nHatchType;
        public int nLatticeBarNegativePolarityLineNum;
        public int bBarCodeDirect;
        public int bHatchLineConnectEnable;
        public int bHatchEnable;
        public int bSerpentineHatchEnable;
        public int bDotMatrixBarCodeEnable;
        public int bDefalutSize;
        public double dNegativeMatrixBorderWidth;           
        public double dNegativeMatrixBorderHeight;         

        public double LocationX;
        public double LocationY;
        public double LocationZ;
        public double Angle;
        public double LayerId;
        public UInt32 ShapeId;

        /// <summary>
        /// A default EncodeData has null arrays and all-zero values. Because EncodeData is a
        /// struct, Init changes only the variable it is called on; calling it on a copy leaves the
        /// original uninitialized.
        /// </summary>
        public void Init()
        {
            dBarSizes = new double[26];
            dSpaceSizes = new double[26];

            // These three fields default to 1 rather than the zero a struct otherwise gives.
            nFillType = 1;
            nUIDFormat = 1;
            nUIDConstruct = 1;
        }

    }
}
