using System;
using System.Runtime.InteropServices;
using Lorderia.Framework.Barcode;

namespace Lorderia.Framework.Native
{
    // The blocks that BarcodeNativeMethods hands to Lorderia.Barcode.dll and reads back from it,
    // laid out in field order (C int for enums and bools, float, pointer). DataString points to the
    // text as 16-bit characters ending in 0; FilledArray to BufferLength doubles.

    [StructLayout(LayoutKind.Sequential)]
    public class LinearBarcodeInfo
    {
        public IntPtr DataString;
        public float Height;
        public float Width;
        public BarcodeType BarType;
        public BarcodeHatchStyle HatchingType;
        public float LineGap;
        public bool InvertImage;
        public float PrintRatio;
        public bool QuietZone;
        public float QuietZoneWidth;
        public float BorderWidth;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class DataMatrixBarcodeInfo
    {
        public IntPtr DataString;
        public float Height;
        public DataMatrixFormat Format;
        public BarcodeHatchStyle HatchingType;
        public float LineGap;
        public bool InvertImage;
        public DataMatrixSize MatrixSize;
        public bool AutoExpand;
        public bool QuietZone;
        public float QuietZoneWidth;
        public float BorderWidth;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class QRCodeInfo
    {
        public IntPtr DataString;
        public float Height;
        public BarcodeHatchStyle HatchingType;
        public float LineGap;
        public bool InvertImage;
        public bool AutoExpand;
        public QRCodeSize QRCodeSize;
        public QRCodeErrorCorrectionLevel ErrorCorrectionLevel;
        public QRCodeEncodingMode EncodingMode;
        public QRCodeMaskPattern MaskPattern;
        public bool QuietZone;
        public float QuietZoneWidth;
        public float BorderWidth;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FillBufferInfo
    {
        public BarcodeFilledDataType FillingShapeType;
        public int BufferLength;
        public IntPtr FilledArray;
    }
}
