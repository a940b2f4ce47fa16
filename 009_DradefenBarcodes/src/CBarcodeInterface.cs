/*
 * Wraps the exports of the native barcode engine through P/Invoke. Each public method forwards its
 * arguments and a by-value EncodeData copy, so the engine sees the settings as they were at that
 * call. The class keeps no fields of its own. CreateBarcode copies the engine's element buffer
 * into a managed array and then hands the native buffer back through BC_ClearResults, while
 * GetLastBarcodeError and GetCheckSum read length-delimited ANSI text from pointers the engine
 * returns.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Dradefen.Barcodes
{
   public class CBarcodeInterface
    {
        /// <summary>
        /// The [In, Out] arrays are copied back after the call, so values the engine writes become
        /// visible in the caller's arrays; the arrays must therefore be allocated first.
        /// </summary>
        [DllImport("Dradefen.BarcodeEngine.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool BC_GetDefaultBarSizes([In, Out] double[] BarSizes, [In, Out] double[] SpaceSizes, ref Int32 BarSizeCount, ref Int32 SpaceSizeCount, EncodeData stEncodeData);
        [DllImport("Dradefen.BarcodeEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool BC_GetCodeWidth(ref double CodeWidth, EncodeData stEncodeData);
        [DllImport("Dradefen.BarcodeEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool BC_GetCodeHeight(ref double CodeHeight, EncodeData stEncodeData);
        [DllImport("Dradefen.BarcodeEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool BC_GetNarrowBarWidth(ref double dNarrowBarWidth, EncodeData stEncodeData);
        [DllImport("Dradefen.BarcodeEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool BC_GetCodeSize(ref Int32 RowCount, ref Int32 ColumnCount, EncodeData stEncodeData);
        [DllImport("Dradefen.BarcodeEngine.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr BC_CreateBarcode(ref Int32 ElementCount, EncodeData stEncodeData);
        [DllImport("Dradefen.BarcodeEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void BC_ClearResults(IntPtr pData);
        [DllImport("Dradefen.BarcodeEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr BC_GetHRText([In, Out] string[] zHRText, ref Int32 HRTextCount, EncodeData stEncodeData);
        [DllImport("Dradefen.BarcodeEngine.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern bool BC_GetCDText(out IntPtr zCDText, out Int32 size, EncodeData stEncodeData);
        [DllImport("Dradefen.BarcodeEngine.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool BC_GetLastBCError(StringBuilder zError, UInt32 nLength);
        [DllImport("Dradefen.BarcodeEngine.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr BC_GetLastError(out IntPtr errorMsg, out Int32 size);

        /// <summary>
        /// The engine returns the message through the out pointer together with its length.
        /// PtrToStringAnsi then reads exactly errorLen bytes from that pointer instead of stopping
        /// at a null.
        /// </summary>
        public string GetLastBarcodeError()
        {
            System.IntPtr zError = IntPtr.Zero;
            System.IntPtr zName = IntPtr.Zero;
            string err;
            int errorLen;
            zError = BC_GetLastError(out zName, out errorLen);
            err = Marshal.PtrToStringAnsi(zName, errorLen);
            return err;
        }

        public bool GetDefaultBarSizes(ref double[] BarSizes, ref double[] SpaceSizes, ref Int32 BarCount, ref Int32 SpaceCount, EncodeData stEncodeData)
        {
            return BC_GetDefaultBarSizes(BarSizes, SpaceSizes, ref BarCount, ref SpaceCount, stEncodeData);
        }

        /// <summary>
        /// The engine returns a pointer to a native run of doubles and reports its count in nSize.
        /// For example, nSize = 4 allocates double[4] and copies 32 bytes. When nSize is zero or
        /// negative, BCElements is left as the caller passed it and the method returns false.
        /// </summary>
        public bool CreateBarcode(ref double[] BCElements, ref Int32 nSize, EncodeData stEncodeData)
        {
            bool bResult = false;
            IntPtr ptr = BC_CreateBarcode(ref nSize, stEncodeData);
            if (nSize > 0)
            {
                BCElements = new double[nSize];
                // The values are copied before BC_ClearResults runs, so the managed array owns its
                // data before the native results are cleared.
                Marshal.Copy(ptr, BCElements, 0, nSize);
                BC_ClearResults(ptr);
                bResult = true;
            }
            return bResult;
        }


        /// <summary>
        /// The engine passes back a pointer and a byte count, and the text is read by that count.
        /// The returned string is what the caller receives, whatever the engine's bool result was.
        /// </summary>
        public string GetCheckSum(EncodeData stEncodeData)
        {
            IntPtr zCDText = IntPtr.Zero;
            Int32 size = 0;
            bool bValue = false;
            string ret = string.Empty;
            bValue = BC_GetCDText(out zCDText, out size, stEncodeData);
            ret = Marshal.PtrToStringAnsi(zCDText, size);
            return ret;
        }

        /// <summary>
        /// The result is written through the ref argument, and the bool from the engine is passed
        /// straight back.
        /// </summary>
        public bool GetCodeWidth(ref double CodeWidth, EncodeData stEncodeData)
        {
            return BC_GetCodeWidth(ref CodeWidth, stEncodeData);
        }

        public bool GetCodeHeight(ref double CodeHeight, EncodeData stEncodeData)
        {
            return BC_GetCodeHeight(ref CodeHeight, stEncodeData);
        }

        public bool GetNarrowBarWidth(ref double dNarrowBarWidth, EncodeData stEncodeData)
        {
            return BC_GetNarrowBarWidth(ref dNarrowBarWidth, stEncodeData);
        }

        /// <summary>
        /// Row and column counts come back together through the two ref arguments in a single call.
        /// </summary>
        public bool GetCodeSize(ref Int32 RowCount, ref Int32 ColumnCount, EncodeData stEncodeData)
        {
            return BC_GetCodeSize(ref RowCount, ref ColumnCount, stEncodeData);
        }


        /// <summary>
        /// The list has 27 display names, starting with "None" at index 0, and its length equals
        /// NOFBCDCDMETHODS.
        /// </summary>
        public static string[] CheckDigitTypes = new string[] {
            "None",
            "Standard", "Modulo 10", "Modulo 43",
            "Modulo 47", "DP Leitcode", "DP Identcode",
            "Code11 - 1 digit", "Code11 - 2 digits", "USPS Postnet",
            "MSI - 1 digit", "MSI - 2 digits", "Plessey",
            "EAN 8", "EAN 13", "UPC A",
            "UPC E", "EAN 128 - Modulo 103", "Code 128 - Modulo 103",
             "Royal Mail 4 State", "Modulo 11 - PZN", "Modulo 11 - W7",
             "EAN 14", "Korean Post - Modulo 10", "Planet - Modulo 10", "Italian Postal 2/5", "Modulo 36 - ISO/IES 7064"
        };
    }
}
