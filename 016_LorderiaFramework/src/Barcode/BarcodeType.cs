using System;

namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// Supported barcode types.
    /// </summary>
    public enum BarcodeType
    {
        /// <summary>
        /// Codabar barcode.
        /// </summary>
        Codabar,
        /// <summary>
        /// Code 39 barcode.
        /// </summary>
        Code39,
        /// <summary>
        /// Code 93 barcode, Type A Chars	:	43 bar units (">1 Alphanumeric Char/Inch), Data escpet "*"
        /// </summary>
        Code93,
        /// <summary>
        /// EAN 13 barcode. 12 Chars:	113 bar units (1.05 Alphanumeric Char/Inch), Digits 0-9 only
        /// </summary>
        Ean13,
        /// <summary>
        /// MSI barcode.
        /// </summary>
        Msi,
        /// <summary>
        /// Code 128 barcode.Code 128:	84 bar units(23 Data Chars/23 cm) All Upper and Lowercase Ascii chars
        /// </summary>
        Code128,
        /// <summary>
        /// Code 128 auto barcode in display.
        /// </summary>
        Code128A,
        /// <summary>
        /// Code 128 auto barcode in display.
        /// </summary>
        Code128B,
        /// <summary>
        /// Code 128 auto barcode in display.
        /// </summary>
        Code128C,
        /// <summary>
        /// UPCA barcode.	12 Chars	:	115 bar units	(1 Alphanumeric Char/Inch), Digits 0 - 9 only 
        /// </summary>
        Upca,
        /// <summary>
        /// UPCE barcode.	6 Chars 	:	60 bar units	(1 Alphanumeric Char/Inch), Digits 0-9 only
        /// </summary>
        Upce,
        /// <summary>
        /// Code 11 barcode.
        /// </summary>
        Code11,
        /// <summary>
        /// EAN 8 barcode.Normal EAN 8	:	65 bar units(1.83 Alphanumeric Char/Inch), Digits 0 - 9 only
        /// </summary>
        Ean8,
        /// <summary>
        /// UPCA barcode. 2 suffix chars.	14 Chars	:	149 bar units	(0.75 Alphanumeric Char/Inch), Digits 0-9 only
        /// </summary>
        UpcaP2,
        /// <summary>
        /// UPCA barcode.	5 suffix chars	17 Chars	:	178 bar units	(0.62 Alphanumeric Char/Inch), Digits 0-9 only
        /// </summary>
        UpcaP5,
        /// <summary>
        /// EAN 13 barcode, 2 suffix chars	15 Chars	:	150 bar units	(0.80 Alphanumeric Char/Inch), Digits 0-9 only
        /// </summary>
        Ean13P2,
        /// <summary>
        /// EAN 13 barcode, 5 suffix chars	18 Chars	:	178 bar units	(0.67 Alphanumeric Char/Inch), Digits 0-9 only
        /// </summary>
        Ean13P5,
        /// <summary>
        /// EAN 8 barcode, 2 suffix chars.Max. EAN 8 w / 2 char:	80 bar units	(1.48 Alphanumeric Char/Inch), Digits 0 - 9 only
        /// </summary>
        Ean8P2,
        /// <summary>
        /// EAN 8 barcode, 5 suffix chars.Max. EAN 8 w / 5 char :	100 bar units	(1.07 Alphanumeric Char/Inch), Digits 0 - 9 only
        /// </summary>
        Ean8P5,
        /// <summary>
        /// UPC_E barcode, 2 suffix chars.Max. UPC E w / 5 char	:	80 bar units	(0.6 Alphanumeric Char/Inch), Digits 0 - 9 only
        /// </summary>
        UpceP2,
        /// <summary>
        /// UPC_E barcode, 5 suffix chars.Max. UPC E w / 2 char	:	60 bar units	(0.5 Alphanumeric Char/Inch), Digits 0 - 9 only
        /// </summary>
        UpceP5,
        /// <summary>
        /// 2 of 5 interleaved barcode.120 Numbers	: 206	bar units,	(3.25 Digits/Inch), Digits 0 - 9 only
        /// </summary>
        Code2Of5Interleaved,
        /// <summary>
        /// Code 93 full ascii check character barcode
        /// </summary>
        Code93FullAscii,

        /// <summary>
        /// The 2D kinds come after the 1D kinds. Members are numbered by position, so inserting one
        /// above shifts these.
        /// </summary>
        DataMatrix,
        QRCode,
        MicroQRCode
    }
}
